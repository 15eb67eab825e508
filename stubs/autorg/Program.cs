// Stand-in for autorg, the Guinier-fit program that WAngler's Guinier window runs (Option >
// ConfigSetting names it) and that is not in this tree. A small working replacement:
//
//   autorg <file.dat> [--mininterval=N] [--format=csv] [--smaxrg=1.3]      autorg --version
//
// It reads one .dat profile as WAngler writes it: '#' header lines, and rows that start with a digit
// and hold q, I and sigma (tab, space or comma apart); points are counted from 1 over those rows.
// It looks for the low-q range of at least N points (default 3), all with I > 0, where ln I against
// q^2 is the Guinier line ln I = ln I0 - Rg^2 q^2 / 3 with a falling slope and q*Rg <= 1.3 at its
// last point: from the first point on, the longest such range is taken; when none starts at a point,
// the next point is tried as start. The range is fitted by least squares, and the standard errors of
// slope and intercept are carried to Rg and I0.
//   Quality: R^2 of that fit, 0..1 (1 for points exactly on the line).
//   Aggregation score: how much steeper the first half of the range falls than the whole range,
//   (slope of the range - slope of its first half) / |slope of the range|, 0 when it is not steeper;
//   an upturn at low q from aggregates raises it.
// Output (csv): the header "File,Rg,Rg StDev,I(0),I(0) StDev,First point,Last point,Quality,Aggregated"
// and one line of values. With no such range it writes a message to stderr and exits with 1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace autorg
{
    static class Program
    {
        static int Main(string[] args)
        {
            string sFile = null;
            int iMin = 3;
            double dSmaxRg = 1.3;
            foreach (string s in args)
            {
                if (s == "--version") { Console.WriteLine("autorg stand-in (WAngler suite, stubs/autorg)"); return 0; }
                if (s.StartsWith("--mininterval=")) iMin = int.Parse(s.Substring(14));
                else if (s.StartsWith("--smaxrg=")) dSmaxRg = double.Parse(s.Substring(9), CultureInfo.InvariantCulture);
                else if (!s.StartsWith("-")) sFile = s;
            }
            if (sFile == null) { Console.Error.WriteLine("usage: autorg <file.dat> [--mininterval=N] [--format=csv]"); return 2; }

            List<double> q = new List<double>(), lnI = new List<double>();
            foreach (string sLine in File.ReadAllLines(sFile))
            {
                string t = sLine.Trim();
                if (t.Length == 0 || !char.IsDigit(t[0])) continue;
                string[] a = t.Split(new[] { '\t', ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                double dQ, dI, dS;
                if (a.Length < 3 || !double.TryParse(a[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dQ)
                    || !double.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dI)
                    || !double.TryParse(a[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dS)) continue;
                q.Add(dQ);
                lnI.Add(dI > 0 ? Math.Log(dI) : double.NaN);
            }

            for (int iFirst = 0; iFirst + iMin <= q.Count; iFirst++)
            {
                double[] best = null;
                int iBestLast = -1;
                for (int iLast = iFirst; iLast < q.Count && !double.IsNaN(lnI[iLast]); iLast++)
                {
                    if (iLast - iFirst + 1 < iMin) continue;
                    double[] f = fit(q, lnI, iFirst, iLast);
                    if (f[0] < 0 && q[iLast] * Math.Sqrt(-3 * f[0]) <= dSmaxRg) { best = f; iBestLast = iLast; }
                }
                if (best == null) continue;

                double dRg = Math.Sqrt(-3 * best[0]), dI0 = Math.Exp(best[1]);
                int iHalf = (iBestLast - iFirst + 1) / 2;
                double dAggr = iHalf >= 2 ? Math.Max(0, (best[0] - fit(q, lnI, iFirst, iFirst + iHalf - 1)[0]) / Math.Abs(best[0])) : 0;
                Console.WriteLine("File,Rg,Rg StDev,I(0),I(0) StDev,First point,Last point,Quality,Aggregated");
                Console.WriteLine(string.Join(",", sFile, str(dRg), str(1.5 * best[2] / dRg), str(dI0), str(dI0 * best[3]),
                    (iFirst + 1).ToString(), (iBestLast + 1).ToString(), str(best[4]), str(dAggr)));
                return 0;
            }
            Console.Error.WriteLine("autorg: no Guinier range of " + iMin + " points or more in " + sFile);
            return 1;
        }

        static string str(double d) { return d.ToString("R", CultureInfo.InvariantCulture); }

        /// <summary>Least squares of y = a + b x^2 over points i0..i1: { b, a, sd(b), sd(a), R^2 }.</summary>
        static double[] fit(List<double> q, List<double> y, int i0, int i1)
        {
            int n = i1 - i0 + 1;
            double mx = 0, my = 0;
            for (int i = i0; i <= i1; i++) { mx += q[i] * q[i] / n; my += y[i] / n; }
            double sxx = 0, sxy = 0, syy = 0;
            for (int i = i0; i <= i1; i++)
            {
                double dx = q[i] * q[i] - mx, dy = y[i] - my;
                sxx += dx * dx; sxy += dx * dy; syy += dy * dy;
            }
            double b = sxy / sxx, a = my - b * mx;
            double sse = Math.Max(0, syy - b * sxy);
            double s2 = n > 2 ? sse / (n - 2) : 0;
            return new[] { b, a, Math.Sqrt(s2 / sxx), Math.Sqrt(s2 * (1.0 / n + mx * mx / sxx)), syy > 0 ? 1 - sse / syy : 1 };
        }
    }
}

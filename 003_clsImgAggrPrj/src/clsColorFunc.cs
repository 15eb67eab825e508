/*
 * Builds a colour lookup table of packed ARGB integers. createColorTable fills one Color per index
 * according to a mode, optionally turns it grey and reverses it, then stores it in
 * m_arrColorIndex, which ColorCount and getColorInfo read back. Single-colour modes split the base
 * colour into HSV or into white, black and colour parts and scale one part by t = i/n. Gradation
 * modes interpolate between anchor colours placed along the table. Every channel passes through
 * toByte.
 */
using System;
using System.Drawing;

namespace clsImgAggrPrj
{
    /// <summary>
    /// 色情報 (アルファ、赤、緑、青 : 0～255)
    /// </summary>
    public class clsColorInfo
    {
        public int Alpha { get; set; }
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsColorInfo(int alpha, int r, int g, int b)
        {
            Alpha = alpha;
            R = r;
            G = g;
            B = b;
        }
    }

    /// <summary>
    /// カラーテーブル作成クラス
    /// </summary>
    public class clsColorFunc
    {
        /// <summary>カラーテーブル (ARGB値、インデックス順)</summary>
        public int[] m_arrColorIndex = new int[0];

        /// <summary>選択されたインデックス (未選択:-1)</summary>
        public int m_iSelectIndex = -1;

        /// <summary>色数</summary>
        public int ColorCount { get { return m_arrColorIndex.Length; } }

        /// <summary>
        /// 色情報を取得
        /// </summary>
        /// <param name="idx">テーブルのインデックス</param>
        public clsColorInfo getColorInfo(int idx)
        {
            // Throws IndexOutOfRangeException when idx is outside 0..ColorCount-1, which includes
            // every index while the table is empty.
            Color c = Color.FromArgb(m_arrColorIndex[idx]);
            return new clsColorInfo(c.A, c.R, c.G, c.B);
        }

        /// <summary>
        /// カラーテーブルを作成
        /// One-colour modes start at cColor1 (index 0) and step away from it: Opacity fades the
        /// alpha, Value darkens, Hue/Isovalents turn the hue round the circle, Isochromes keep the
        /// colour content and trade white for black, Isotints keep the white content and
        /// Isotones the black content while the colour content fades to grey. The gradations run
        /// from cColor1 at index 0 to the last given colour at the last index, cColor2 at
        /// iMidIndex (centre when 0 or out of range).
        /// </summary>
        /// <param name="iCount">色数</param>
        /// <param name="iMidIndex">グラデーションで2色目を置くインデックス</param>
        /// <param name="bReverse">true:テーブルを逆順にする</param>
        /// <param name="bGrayScale">true:グレースケールにする</param>
        public void createColorTable(int iCount, int iMidIndex, clsColorInfo cColor1, clsColorInfo cColor2,
            clsColorInfo cColor3, clsColorInfo cColor4, emColorTableMode emMode, bool bReverse, bool bGrayScale)
        {
            // A negative count gives an empty table instead of failing on the array allocation.
            int n = Math.Max(iCount, 0);
            Color[] arrColor = new Color[n];
            Color cBase = toColor(cColor1);
            double dH, dS, dV;
            toHsv(cBase, out dH, out dS, out dV);

            // Ostwald-style parts of the base colour: white w, black k, colour content c (w+k+c=1)
            double dW = Math.Min(cBase.R, Math.Min(cBase.G, cBase.B)) / 255.0;
            // For orange (255,128,0), the minimum channel 0 gives w = 0 and the maximum 255 gives
            // k = 0, so c = 1, a fully saturated colour.
            double dK = 1.0 - Math.Max(cBase.R, Math.Max(cBase.G, cBase.B)) / 255.0;
            double dC = 1.0 - dW - dK;

            for (int i = 0; i < n; i++)
            {
                // t runs from 0 to (n-1)/n and never reaches 1, so with n = 4 the steps are 0,
                // 0.25, 0.5 and 0.75.
                double t = (double)i / n;
                switch (emMode)
                {
                    case emColorTableMode.Opacity:
                        arrColor[i] = Color.FromArgb(toByte(cBase.A * (1.0 - t)), cBase);
                        break;
                    case emColorTableMode.Hue:
                    case emColorTableMode.Isovalents:
                        // same white and black content = same HSV saturation and value
                        arrColor[i] = fromHsv(cBase.A, dH + 360.0 * t, dS, dV);
                        break;
                    case emColorTableMode.Value:
                        arrColor[i] = fromHsv(cBase.A, dH, dS, dV * (1.0 - t));
                        break;
                    case emColorTableMode.Isochromes:
                        arrColor[i] = fromOstwald(cBase.A, dH, dC, dW * (1.0 - t));
                        break;
                    case emColorTableMode.Isotints:
                        arrColor[i] = fromOstwald(cBase.A, dH, dC * (1.0 - t), dW);
                        break;
                    case emColorTableMode.Isotones:
                        // White is set to 1 - k - c', which keeps black at k while the colour
                        // content c' fades.
                        arrColor[i] = fromOstwald(cBase.A, dH, dC * (1.0 - t), 1.0 - dK - dC * (1.0 - t));
                        break;
                    case emColorTableMode.TwoColorGradation:
                        // With two anchors iMid has no effect: cColor1 sits at index 0 and cColor2
                        // at the last index.
                        arrColor[i] = getGradation(i, n, iMidIndex, new Color[] { cBase, toColor(cColor2) });
                        break;
                    case emColorTableMode.ThreeColorGradation:
                        arrColor[i] = getGradation(i, n, iMidIndex, new Color[] { cBase, toColor(cColor2), toColor(cColor3) });
                        break;
                    case emColorTableMode.FourColorGradation:
                        arrColor[i] = getGradation(i, n, iMidIndex, new Color[] { cBase, toColor(cColor2), toColor(cColor3), toColor(cColor4) });
                        break;
                    default:
                        arrColor[i] = cBase;
                        break;
                }
                if (bGrayScale)
                {
                    // Uses the Rec. 601 luma weights and keeps alpha unchanged.
                    int iY = toByte(0.299 * arrColor[i].R + 0.587 * arrColor[i].G + 0.114 * arrColor[i].B);
                    arrColor[i] = Color.FromArgb(arrColor[i].A, iY, iY, iY);
                }
            }
            if (bReverse)
            {
                // Reversal comes after the grey conversion, so index 0 receives what was built for
                // the last index.
                Array.Reverse(arrColor);
            }

            m_arrColorIndex = new int[n];
            for (int i = 0; i < n; i++)
            {
                m_arrColorIndex[i] = arrColor[i].ToArgb();
            }
        }

        /// <summary>
        /// アンカー色の間を線形補間 (先頭:0、末尾:n-1、2色目:iMid、残りはiMidと末尾の間に等間隔)
        /// </summary>
        private static Color getGradation(int i, int n, int iMid, Color[] arrAnchor)
        {
            int iLast = n - 1;
            int m = arrAnchor.Length;
            // A one-entry table or a single anchor has nothing to interpolate, so the first anchor
            // is returned.
            if (iLast <= 0 || m == 1)
            {
                return arrAnchor[0];
            }
            double[] arrPos = new double[m];
            arrPos[m - 1] = iLast;
            if (m > 2)
            {
                // The second anchor goes to iMid only when it lies strictly inside the table.
                // Otherwise anchors are spread evenly: n = 11 with three anchors and iMid = 0
                // gives positions 0, 5 and 10.
                arrPos[1] = (0 < iMid && iMid < iLast) ? iMid : (double)iLast / (m - 1);
                for (int j = 2; j < m - 1; j++)
                {
                    // Inner anchors after the second split the stretch from arrPos[1] to the end
                    // equally: n = 11 with four anchors and iMid = 3 gives 0, 3, 6.5 and 10.
                    arrPos[j] = arrPos[1] + (iLast - arrPos[1]) * (j - 1) / (m - 2);
                }
            }
            int k = 1;
            // Finds the first segment whose end is at or beyond i and stops at the last segment.
            // For positions 0, 5, 10 and i = 7 it ends with k = 2.
            while (k < m - 1 && i > arrPos[k])
            {
                k++;
            }
            double dSpan = arrPos[k] - arrPos[k - 1];
            // Continuing that case, f = (7 - 5) / 5 = 0.4 of the way from the second anchor to the
            // third. A zero-length segment takes its end colour.
            double f = (dSpan > 0) ? (i - arrPos[k - 1]) / dSpan : 1.0;
            Color c0 = arrAnchor[k - 1];
            Color c1 = arrAnchor[k];
            return Color.FromArgb(toByte(c0.A + (c1.A - c0.A) * f), toByte(c0.R + (c1.R - c0.R) * f),
                toByte(c0.G + (c1.G - c0.G) * f), toByte(c0.B + (c1.B - c0.B) * f));
        }

        /// <summary>
        /// 色相hの純色をc、白をw (残りは黒)で混ぜた色
        /// </summary>
        private static Color fromOstwald(int iAlpha, double dH, double dC, double dW)
        {
            // The pure hue at full saturation and value supplies the colour part, and 255 per unit
            // of w adds white. Whatever c and w leave is black because nothing is added for it.
            Color cPure = fromHsv(255, dH, 1.0, 1.0);
            return Color.FromArgb(iAlpha, toByte(cPure.R * dC + 255 * dW), toByte(cPure.G * dC + 255 * dW),
                toByte(cPure.B * dC + 255 * dW));
        }

        private static void toHsv(Color c, out double dH, out double dS, out double dV)
        {
            int iMax = Math.Max(c.R, Math.Max(c.G, c.B));
            int iMin = Math.Min(c.R, Math.Min(c.G, c.B));
            double dDiff = iMax - iMin;
            dV = iMax / 255.0;
            // Black gives S = 0, and a zero spread leaves the hue at 0, so greys come out with no
            // hue.
            dS = (iMax == 0) ? 0 : dDiff / iMax;
            dH = 0;
            if (dDiff > 0)
            {
                // The hue in degrees depends on which channel is largest. The red case can go
                // negative: (255,0,128) gives about -30, which fromHsv wraps to 330.
                if (iMax == c.R) dH = 60.0 * ((c.G - c.B) / dDiff);
                else if (iMax == c.G) dH = 60.0 * ((c.B - c.R) / dDiff + 2);
                else dH = 60.0 * ((c.R - c.G) / dDiff + 4);
            }
        }

        private static Color fromHsv(int iAlpha, double dH, double dS, double dV)
        {
            // Wraps any hue into the range 0 to 360, including negative hues and the hues above
            // 360 that the Hue mode's rotation produces.
            dH = ((dH % 360.0) + 360.0) % 360.0;
            double dC = dV * dS;
            double dX = dC * (1 - Math.Abs((dH / 60.0) % 2 - 1));
            double dM = dV - dC;
            double r = 0, g = 0, b = 0;
            switch ((int)(dH / 60.0))
            {
                case 0: r = dC; g = dX; break;
                case 1: r = dX; g = dC; break;
                case 2: g = dC; b = dX; break;
                case 3: g = dX; b = dC; break;
                case 4: r = dX; b = dC; break;
                default: r = dC; b = dX; break;
            }
            return Color.FromArgb(iAlpha, toByte((r + dM) * 255), toByte((g + dM) * 255), toByte((b + dM) * 255));
        }

        private static Color toColor(clsColorInfo c)
        {
            return Color.FromArgb(c.Alpha, c.R, c.G, c.B);
        }

        private static int toByte(double d)
        {
            // Math.Round rounds halves to even by default, so 2.5 becomes 2. The result is then
            // clamped to 0..255.
            return (int)Math.Max(0, Math.Min(255, Math.Round(d)));
        }
    }
}

/*
 * Parses the fixed-column text layout of the Axis subtract output, and converts single text lines
 * into numeric rows or header values. loadSubtractDataToAxis sorts each line by the exact
 * whitespace at its start before trimming it. The first line may carry the date, lines shaped like
 * "Conc = ... Mult = ..." carry sample or background factors, indented lines are data rows, and a
 * dashed line names the sample file and switches the parser into a tail mode. In that mode a
 * second dashed line names the background file, and the first output-type header ends the scan.
 * The remaining helpers split delimited rows into numbers and logarithms and track value ranges
 * for the analysis loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using clsImgAggrPrj;

namespace WAngler
{
    public static partial class clsDatUtil
    {
        //0130724　LN_C文書修正依頼
        //------------------------------------------
        //DP 軸 Subtract用読込関数
        //1行目 ※日付622は仮です
        /// <summary>
        /// Axisファイルを読み込む
        /// </summary>
        /// <param name="arrContents"></param>
        /// <param name="retParam"></param>
        /// <param name="retErr"></param>
        /// <returns></returns>
        public static bool loadSubtractDataToAxis(string[] arrContents, ref clsPlotParam retParam, ref string retErr)
        {
            // retErr is never set by this method; it returns true when at least one data row was
            // read.
            bool bRet = false;
            retErr = "";

            List<clsPlotData> lsReuslt = new List<clsPlotData>();
            lsReuslt.Clear();
            List<string> lsImages = new List<string>();
            lsImages.Clear();

            //データ行かどうか
            bool bResulutFlag = false;

            for (int i = 0; i < arrContents.Length; i++)
            {
                // rawLine keeps the leading whitespace that the patterns below depend on; line is
                // the trimmed copy used for values.
                string rawLine = arrContents[i];
                string line = arrContents[i].Trim();
                string sData = "";

                //結果を読み込んだ後の読み込み
                if (bResulutFlag == true)
                {
                    // After the sample separator only these lines are examined; everything else,
                    // including any further data rows, is skipped by the continue.
                    if (Regex.IsMatch(line, @"^-{5,}"))
                    {
                        //Background
                        string sBuf = "";
                        getFileNameToAxis(line, ref sBuf);
                        retParam.BackgroundFile = sBuf;
                    }
                    else if (Regex.IsMatch(line, @"^# OutputType: "))
                    {
                        retParam.Col1st = line.Replace(@"# OutputType: ", "");
                        // The first output-type header in tail mode ends the whole loop, so
                        // nothing after it is read.
                        break;
                    }
                    else if (Regex.IsMatch(line, @"^# X axis OutputType: "))
                    {
                        retParam.Col1st = line.Replace(@"# X axis OutputType: ", "");
                        break;
                    }
                    else if (Regex.IsMatch(line, @"^# 1st. Column: "))
                    {
                        retParam.Col1st = line.Replace(@"# 1st. Column: ", "");
                        break;
                    }
                    continue;
                }

                // Only the first line is tested for a date. If it lacks the leading-space date
                // shape it is ignored entirely and never tried as a data or factor line.
                if (i == 0)
                {
                    // Needs a leading space, so the untrimmed line is tested.
                    if (Regex.IsMatch(rawLine, @"^ \d{1,2}-[a-zA-Z]{3}-\d{4}"))
                    {
                        //622はInts on でこべてて日付がない
                        //1行目-622によると、空白1つから始まり、1～2桁の数字の後[a-zA-Z}3文字の後 - 4桁数字 となる
                        getFirstLineToAxis(line, ref sData);

                        retParam.Date = sData;
                    }
                }
                else if (Regex.IsMatch(rawLine, @"^\S{1}.{11}\s{2}"))
                {
                    //622は2タブ区切り
                    //2行目
                    //"Conc = 10.0    Mult = 1.000000"

                    double dConc = 0;
                    // Reached for a line whose first character is not whitespace and whose 13th
                    // and 14th characters are whitespace. Example: "Conc = 10.0    Mult =
                    // 1.000000" has 'C', then eleven characters ending in a space, then two more
                    // spaces, so it matches and stores SampleConc 10.0 and SampleMulti 1.0.
                    double dMulti = 0;
                    getParamToAxis(line, ref dConc, ref dMulti);
                    retParam.SampleConc = dConc;
                    retParam.SampleMulti = dMulti;
                }
                else if (Regex.IsMatch(rawLine, @"^\s{1}\S.{10}\s{2}"))
                {
                    // Same shape shifted by one leading space; only the Mult value is kept, as
                    // BackgroundMulti, and the Conc value is discarded.
                    double dConc = 0;
                    double dMulti = 0;
                    getParamToAxis(line, ref dConc, ref dMulti);
                    retParam.BackgroundMulti = dMulti;
                }
                else if (Regex.IsMatch(rawLine, @"^\s{2}"))
                {
                    //622によるとスペース8個で始まっているが、誤差がありそうなので2行空白から始まる場合
                    //   1.327420E-002  7.532406E+000  1.404083E+001 -> タブ区切りに変更する(半角スペース1～3つ分？)
                    line = line.Trim();
                    // Runs of two or more spaces become one tab.
                    line = Regex.Replace(line, @" {2,}", @"	");

                    // Example: "   0.0133  7.53  14.04" becomes three tab-separated fields, giving
                    // Col1 0.0133, Col2 7.53 and Se 14.04. Values separated by a single space stay
                    // in one field, and such a row is dropped.
                    clsPlotData result = new clsPlotData();

                    if (getLineDataValue(line, @"	", ref result))
                    {
                        lsReuslt.Add(result);
                    }
                }
                else if (Regex.IsMatch(line, @"^-{5,}"))
                {
                    //サンプル
                    bResulutFlag = true;

                    // The first dashed line names the sample file and turns on tail mode; it is
                    // reached only when none of the whitespace patterns above matched the raw
                    // line.
                    string sBuf = "";
                    getFileNameToAxis(line, ref sBuf);

                    retParam.SampleFile = sBuf;

                }
            }

            // Nothing is committed to PlotFlg, PlotType or the data unless rows were read, but the
            // Date, factors and file names set above stay in retParam either way.
            if (lsImages.Count > 0 || lsReuslt.Count > 0)
            {
                retParam.PlotFlg = true;
                retParam.PlotType = emPlotType.Subtract;
                retParam.setAllFile(lsImages.ToArray());
                retParam.setAllDatas(lsReuslt.ToArray());
                bRet = true;
            }

            return bRet;
        }

        public static bool loadSubtractDataToAxis(string file, ref clsPlotParam retParam, ref string retErr)
        {
            // retErr stays empty even when reading fails, because the reader's message remains in
            // the local sErr; FileName is set only after a successful read.
            bool bRet = false;

            retErr = "";

            string[] arrContents = null;
            string sErr = "";

            //空白行で分割して配列に入れる
            if (clsCommonUtil.getFileContents(file, ref arrContents, ref sErr))
            {
                //--------------------------------
                retParam.FileName = file;
                sErr = "";
                bRet = loadSubtractDataToAxis(arrContents, ref retParam, ref sErr);
            }

            return bRet;
        }

        private static void getParamCenter(string line, ref string retCenterX, ref string retCenterY)
        {
            // Splits on '/' and keeps the text after "X: " and "Y: ". Example: "X: 114.0400 / Y:
            // 191.2300   （単位: pixel）" gives "114.0400" and "191.2300   （単位: pixel）", since only
            // the outer whitespace of each part is trimmed and the unit text stays with Y.
            retCenterX = "";
            retCenterY = "";

            //C/Pixel表示中は”X: 114.0400 / Y: 191.2300   （単位: pixel）”←ここから、 XとYの値を抜きだす
            //mode 中は”X: 114.0400 / Y: 191.2300   （単位: pixel）”←ここから、単位: mmのX とYの値を抜きだす
            string[] arrLine = line.Split('/');

            foreach (string sLine in arrLine)
            {
                string sBuf = sLine.Trim();

                if (Regex.IsMatch(sBuf, @"^X: "))
                {
                    retCenterX = sBuf.Replace(@"X: ", @"");
                }
                else if (Regex.IsMatch(sBuf, @"^Y: "))
                {
                    retCenterY = sBuf.Replace(@"Y: ", @"");
                }
            }
        }

        private static void getParamTilts(string line, ref string retHorizontal, ref string retVertical)
        {
            // Same split as getParamCenter, with "H: " and "V: " labels; a part with neither label
            // is ignored, and a missing value stays empty.
            retHorizontal = "";
            retVertical = "";
            //[-0.0003 / 0.0007]要求：[-  H / V]
            string[] arrLine = line.Split('/');

            foreach (string sLine in arrLine)
            {
                string sBuf = sLine.Trim();

                if (Regex.IsMatch(sBuf, @"^H: "))
                {
                    retHorizontal = sBuf.Replace(@"H: ", @"");
                }
                else if (Regex.IsMatch(sBuf, @"^V: "))
                {
                    retVertical = sBuf.Replace(@"V: ", @"");
                }
            }

        }

        //5.0300002e-002  1.1756799e+001	2.1354851e+001
        //5.2900004e-002  1.1414041e+001	2.0513430e+001
        //5.5500005e-002  1.1051795e+001	1.9682537e+001
        //5.8099999e-002  1.0658215e+001	1.9022030e+001
        public static bool getLineDataValue(string line, string split, ref clsPlotData retData)
        {
            // Fields are cut at any character of split. Fewer than two fields give false;
            // otherwise each of the first two fields that fails to parse makes the result false,
            // but any field that did parse is still stored in retData.
            bool bRet = true;

            char[] delim = split.ToCharArray();
            string[] arrLine = line.Split(delim);

            // retData is replaced with a new instance, so the object the caller passed in is not
            // modified.
            retData = new clsPlotData();

            double x = 0;
            double y = 0;
            double z = 0;

            if (arrLine.Length < 2)
            {
                bRet = false;
            }
            else
            {
                if (double.TryParse(arrLine[0], out x))
                {
                    retData.Col1 = x;
                    // The logarithm is taken for values >= 0, so 0 gives negative infinity from
                    // Math.Log10; a negative value leaves LogCol1 unset by this method.
                    if (x >= 0)
                    {
                        retData.LogCol1 = Math.Log10(x);
                    }
                }
                else
                {
                    bRet = false;
                }

                if (double.TryParse(arrLine[1], out y))
                {
                    retData.Col2 = y;
                    if (y >= 0)
                    {
                        retData.LogCol2 = Math.Log10(y);
                    }
                }
                else
                {
                    bRet = false;
                }
                // The third field is optional; when it is missing or does not parse, Se is not set
                // and the row still counts as valid.
                if (arrLine.Length > 2 && double.TryParse(arrLine[2], out z))
                {
                    retData.Se = z;
                }
            }

            return bRet;
        }

        //622 LnC解析用処理
        //      3.0180001e-002	7.5200994e+000	1.4408667e+001
        //      3.2780000e-002	7.1182578e+000	1.3699037e+001
        //      3.5379999e-002	6.0060527e+000	1.2273652e+001
        //      3.7979997e-002	5.9564532e+000	1.2167048e+001
        private static bool getLineLnAnaDataValue(string line, string split, bool bLog, ref stAnalysisData retData, ref clsDblRange retXMaxMin, ref clsDblRange retXsqMaxMin, ref clsDblRange retIMaxMin, ref clsDblRange retLogMaxMin, ref clsDblRange retIQ2MaxMin, ref clsDblRange retLnMaxMin)
        {
            // Turns one row into an analysis point and widens the six ranges passed in by
            // reference. Example with Q 0.03, I 10 and sigma 1: dFirstSq 0.0009, dLogFirst about
            // -1.523, dIQ2 0.009, dLogI 1, dLnI about 2.303, dIQ2Sigma 0.0009, dLnSigma 0.1 and
            // dLogSigma about 0.0434.
            bool bRet = false;

            char[] delim = split.ToCharArray();
            string[] arrLine = line.Split(delim);

            //最後のデータに空白がある場合は消す
            List<string> lsBuf = new List<string>();
            lsBuf.AddRange(arrLine);
            // Empty fields are removed walking backwards so the indices stay valid; empty fields
            // anywhere are dropped, so consecutive delimiters act as one.
            for (int i = lsBuf.Count - 1; i >= 0; i--)
            {
                if (lsBuf[i].Trim().Length == 0)
                {
                    lsBuf.RemoveAt(i);
                }
            }
            arrLine = lsBuf.ToArray();

            retData = new stAnalysisData();
            double dSinTheta = 0;
            double dI = 0;
            double dSigma = 0;

            //データのみの行の場合
            if (arrLine.Length < 3)
            {
                // Fewer than three non-empty fields, or any of the first three failing to parse,
                // returns false before any range is touched.
                return bRet;
            }

            //単位が変わっても、スペース分割は変わらなそうだから、3つのはずし

            //X
            if (double.TryParse(arrLine[0], out dSinTheta) == false)
            {
                return bRet;
            }
            //I
            if (double.TryParse(arrLine[1], out dI) == false)
            {
                return bRet;
            }
            //σ
            if (double.TryParse(arrLine[2], out dSigma) == false)
            {
                return bRet;
            }

            //値を格納
            retData.dFirst = dSinTheta;
            retData.dFirstSq = Math.Pow(retData.dFirst, 2);

            retData.dLogFirst = double.NaN;
            if ( retData.dFirst > 0)
            {
                retData.dLogFirst = Math.Log10(retData.dFirst);
            }

            //X
            if (!clsCommonUtil.checkDoubleValueEnable(retXMaxMin.Max))
            {
                // A bound that checkDoubleValueEnable rejects is seeded with this row's value, and
                // the comparisons below widen the range for later rows, so the first good row sets
                // both Min and Max.
                retXMaxMin.Max = dSinTheta;
            }
            if (!clsCommonUtil.checkDoubleValueEnable(retXMaxMin.Min))
            {
                retXMaxMin.Min = dSinTheta;
            }

            if (!clsCommonUtil.checkDoubleValueEnable(retXsqMaxMin.Max))
            {
                retXsqMaxMin.Max = retData.dFirstSq;
            }
            if (!clsCommonUtil.checkDoubleValueEnable(retXsqMaxMin.Min))
            {
                retXsqMaxMin.Min = retData.dFirstSq;
            }

            if (retXMaxMin.Max < dSinTheta)
            {
                retXMaxMin.Max = dSinTheta;
            }
            if (retXMaxMin.Min > dSinTheta)
            {
                retXMaxMin.Min = dSinTheta;
            }
            if (retXsqMaxMin.Max < retData.dFirstSq)
            {
                retXsqMaxMin.Max = retData.dFirstSq;
            }
            if (retXsqMaxMin.Min > retData.dFirstSq)
            {
                retXsqMaxMin.Min = retData.dFirstSq;
            }

            retData.dI = dI;
            retData.dIQ2 = 0;
            // I·Q² uses the squared first column, e.g. I 10 at Q 0.03 gives 0.009; its range is
            // updated even when the logarithms below are skipped.
            retData.dIQ2 = retData.dI * retData.dFirstSq;


            if (!clsCommonUtil.checkDoubleValueEnable(retIMaxMin.Max))
            {
                retIMaxMin.Max = dI;
            }
            if (!clsCommonUtil.checkDoubleValueEnable(retIMaxMin.Min))
            {
                retIMaxMin.Min = dI;
            }

            if (retIMaxMin.Max < dI)
            {
                retIMaxMin.Max = dI;
            }
            if (retIMaxMin.Min > dI)
            {
                retIMaxMin.Min = dI;
            }

            retData.dLogI = double.NaN;
            retData.dLnI = double.NaN;
            bool bEnableLog = true;
            if (bLog)
            {
                if (retData.dI <= 0)
                {
                    bEnableLog = false;
                }
            }

            if (bEnableLog)
            {
                retData.dLogI = Math.Log10(retData.dI);
                if (!clsCommonUtil.checkDoubleValueEnable(retLogMaxMin.Max))
                {
                    retLogMaxMin.Max = retData.dLogI;
                }
                if (!clsCommonUtil.checkDoubleValueEnable(retLogMaxMin.Min))
                {
                    retLogMaxMin.Min = retData.dLogI;
                }

                if (retLogMaxMin.Max < retData.dLogI)
                {
                    retLogMaxMin.Max = retData.dLogI;
                }
                if (retLogMaxMin.Min > retData.dLogI)
                {
                    retLogMaxMin.Min = retData.dLogI;
                }

                retData.dLnI = Math.Log(retData.dI);
                if (!clsCommonUtil.checkDoubleValueEnable(retLnMaxMin.Max))
                {
                    retLnMaxMin.Max = retData.dLnI;
                }
                if (!clsCommonUtil.checkDoubleValueEnable(retLnMaxMin.Min))
                {
                    retLnMaxMin.Min = retData.dLnI;
                }

                if (retLnMaxMin.Max < retData.dLnI)
                {
                    retLnMaxMin.Max = retData.dLnI;
                }
                if (retLnMaxMin.Min > retData.dLnI)
                {
                    retLnMaxMin.Min = retData.dLnI;
                }
            }

            if (!clsCommonUtil.checkDoubleValueEnable(retIQ2MaxMin.Max))
            {
                retIQ2MaxMin.Max = retData.dIQ2;
            }
            if (!clsCommonUtil.checkDoubleValueEnable(retIQ2MaxMin.Min))
            {
                retIQ2MaxMin.Min = retData.dIQ2;
            }
            if (retIQ2MaxMin.Max < retData.dIQ2)
            {
                retIQ2MaxMin.Max = retData.dIQ2;
            }
            if (retIQ2MaxMin.Min > retData.dIQ2)
            {
                retIQ2MaxMin.Min = retData.dIQ2;
            }




            retData.dSigma = dSigma;
            retData.dIQ2Sigma = 0;
            // σ·Q² scales the error the same way dIQ2 scales I.
            retData.dIQ2Sigma = retData.dSigma * retData.dFirstSq;

            retData.dLogSigma = double.NaN;
            retData.dLnSigma = double.NaN;

            if (retData.dSigma > 0 && retData.dI > 0)
            {
                retData.dLogSigma = retData.dSigma / (retData.dI * System.Math.Log(10));
                retData.dLnSigma = retData.dSigma / retData.dI;
            }

            bRet = true;

            return bRet;
        }


        //---------------
        //5.0300002e-002  1.1756799e+001	2.1354851e+001
        //5.2900004e-002  1.1414041e+001	2.0513430e+001
        //5.5500005e-002  1.1051795e+001	1.9682537e+001
        //5.8099999e-002  1.0658215e+001	1.9022030e+001
        private static bool getLineAbsSubtractDataValue(string line, string split, ref stPlotParam retData)
        {
            // Uses the same field cleaning and three-number rule as getLineLnAnaDataValue, but
            // fills an stPlotParam and tracks no ranges; a row whose first field is a label, as in
            // the samples below, fails the first parse and returns false.
            bool bRet = false;

            char[] delim = split.ToCharArray();

            string[] arrLine = line.Split(delim);

            //最後のデータに空白がある場合は消す
            List<string> lsBuf = new List<string>();
            lsBuf.AddRange(arrLine);
            for (int i = lsBuf.Count - 1; i >= 0; i--)
            {
                if (lsBuf[i].Trim().Length == 0)
                {
                    lsBuf.RemoveAt(i);
                }
            }
            arrLine = lsBuf.ToArray();


            retData = new stPlotParam();

            double dQ = 0;
            double dI = 0;
            double dSigma = 0;

            //データのみの行の場合
            if (arrLine.Length < 3)
            {
                return bRet;
            }

            //Charge
            //Ch_X - Ch_BKG	0.00001	982.00000	1.18033
            //Ch_X - Ch_BKG	0.00005	1062.00000	1.10635

            //Dir Name
            //LR.000.000.057	0.00001	9.66666	0.00108
            //LR.000.000.057	0.00005	9.66666	0.00108

            //Silver
            //Ag_Water	0.00001	5.29702	0.00094
            //Ag_Water	0.00005	5.18491	0.00095

            if ( double.TryParse(arrLine[0], out dQ) == false)
            {
                return bRet;
            }
            //Iまで
            if ( double.TryParse(arrLine[1], out dI) == false)
            {
                return bRet;
            }

            //σ
            if ( double.TryParse(arrLine[2], out dSigma) == false)
            {
                return bRet;
            }

            retData.dX = dQ;
            retData.dXsq = Math.Pow(retData.dX, 2);
            retData.dY = dI;

            double dVal = double.NaN;
            // dYlog is NaN for a non-positive I, so it can be told apart from a real logarithm.
            if (retData.dY > 0)
            {
                dVal = Math.Log10(retData.dY);
            }
            retData.dYlog = dVal;
            retData.dSigmaY = dSigma;

            bRet = true;

            return bRet;
        }

        //共通----------------------------
        //詳細仕様書-622

        /// <summary>
        /// 詳細仕様書-622にによるとスペースから始まりスペースで区切られた物を処理してくれというので
        /// </summary>
        /// <param name="line"></param>
        /// <param name="retDate"></param>
        private static void getFirstLineToAxis(string line, ref string retDate)
        {
            string sData = line.Trim();

            // Case-insensitive search for one or two digits, three letters and four digits joined
            // by hyphens. The while loop returns on the first match, so it runs at most once, and
            // retDate is left unchanged when nothing matches.
            Regex regex = new Regex(@"\d{1,2}-[A-Z]{3}-\d{4}", RegexOptions.IgnoreCase);
            Match match = regex.Match(sData);
            while (match.Success)
            {
                retDate = match.Value;

                return;
            }

        }

        /// <summary>
        /// 「Conc = 10.0	Mult = 1.000000」
        /// </summary>
        /// <param name="line"></param>
        private static void getParamToAxis(string line, ref double retConc, ref double retMulti)
        {
            retConc = 0;
            retMulti = 0;

            // Each pair of spaces becomes a tab before splitting, so labels separated by two or
            // more spaces or by tabs land in separate fields; the empty fields between them fail
            // both label tests and are skipped.
            string sData = line.Replace("  ", "\t");

            char[] delim = "\t".ToCharArray();
            string[] arrData = sData.Split(delim);

            double dBuf = 0;
            // iWriteCnt adds 1 for Conc and 2 for Mult, so reaching 3 means both have been read
            // and the scan can stop; a value that fails to parse is stored as 0, because TryParse
            // resets dBuf.
            int iWriteCnt = 0;
            for (int i = 0; i < arrData.Length; i++)
            {
                string sLn = arrData[i].Trim();

                if (Regex.IsMatch(sLn, @"^Conc = "))
                {
                    sLn = sLn.Replace(@"Conc = ", "");
                    double.TryParse(sLn, out dBuf);
                    retConc = dBuf;
                    iWriteCnt++;
                }
                else if (Regex.IsMatch(sLn, @"^Mult = "))
                {
                    sLn = sLn.Replace(@"Mult = ", "");
                    double.TryParse(sLn, out dBuf);
                    retMulti = dBuf;
                    iWriteCnt += 2;
                }

                if (iWriteCnt >= 3)
                {
                    return;
                }
            }


        }

        /// <summary>
        /// 「------------------------------------\detdata\LR.000.000.057」等を区分データにする
        /// </summary>
        /// <param name="line"></param>
        /// <param name="retFile"></param>
        private static void getFileNameToAxis(string line, ref string retFile)
        {
            string sData = line.Trim();
            retFile = "";

            // Removes every run of five or more hyphens from the trimmed line, so
            // "------\detdata\run1" yields "\detdata\run1", and a line with nothing after the
            // dashes gives an empty name.
            Regex regex = new Regex(@"-{5,}", RegexOptions.IgnoreCase);
            retFile = regex.Replace(sData, "");

        }
    }
}

/*
 * Holds one loaded .dat file for the analysis plot: identity and display fields, the data as read,
 * a display copy and an optional Guinier result. clsAnalysisData keeps the point list together
 * with per-axis ranges and factors, and it answers range queries on X or X². A query can return
 * the matching points, their first and last indices, or the Y extremes together with the X where
 * each extreme occurs. The two public max/min queries share one private routine, which differs
 * only in whether dFirst or dFirstSq is tested. A query reports no result through NaN values and,
 * where it returns bool, through false.
 */
using System;
using System.Collections.Generic;

using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// 解析プロットに読み込んだ .dat 1ファイルの情報
    /// </summary>
    public class clsAnalysisInfo
    {
        public string sId = "";
        public string sFileName = "";
        public string sDate = "";
        public string sOutputType = "";
        public emAnaPltMode emClass = emAnaPltMode.None;
        public bool bEnable = false;
        public bool bStd = false;
        public int iColor = -1;
        /// <summary>読込んだままのデータ</summary>
        public clsAnalysisData cOrgData = new clsAnalysisData();
        /// <summary>Factor・Conc を掛けた表示用データ</summary>
        public clsAnalysisData cShowData = new clsAnalysisData();
        /// <summary>Guinier 解析結果 (autorg、無ければ null)</summary>
        public clsGuinierResult cGuiResult = null;
    }

    /// <summary>
    /// Guinier 解析結果 (ln I = ln I0 - Rg^2 q^2 / 3)
    /// </summary>
    public class clsGuinierResult
    {
        public double dRg;
        public double dRgSigma;
        public double dI0;
        public double dI0Sigma;
        /// <summary>I0 / Conc</summary>
        public double dI0PerC;
        /// <summary>フィット範囲の最初と最後の点 (1 始まり)</summary>
        public int iFirst;
        public int iLast;
        public double dQuality;
        public double dAggr;
        /// <summary>AUTORG_APP の添字 (1: autorg, 2: autorg_kek)</summary>
        public int iAutorg;
    }

    /// <summary>
    /// 解析データ (点列と各軸の範囲、係数)
    /// </summary>
    public class clsAnalysisData
    {
        /// <summary>
        /// Each point supplies dFirst (X), dFirstSq (X²), dI and dIQ2; the range queries below read
        /// only these four members.
        /// </summary>
        public List<stAnalysisData> arrData = new List<stAnalysisData>();
        /// <summary>
        /// The three coefficients start at 1, so a new object scales nothing until they are set.
        /// </summary>
        public double dFactor = 1;
        public double dConc = 1;
        public double dMulti = 1;
        /// <summary>
        /// Each axis range is its own clsDblRange object. Clone builds fresh ones from Min and Max,
        /// so changing a range on the copy leaves this object's ranges untouched.
        /// </summary>
        public clsDblRange cXMaxMin = new clsDblRange();
        public clsDblRange cXSqMaxMin = new clsDblRange();
        public clsDblRange cIMaxMin = new clsDblRange();
        public clsDblRange cLogMaxMin = new clsDblRange();
        public clsDblRange cLnMaxMin = new clsDblRange();
        public clsDblRange cIQ2MaxMin = new clsDblRange();

        /// <summary>
        /// MemberwiseClone copies the coefficients. The point list and every range object are then
        /// replaced, so the copy and the original share no list or range instance.
        /// </summary>
        public clsAnalysisData Clone()
        {
            clsAnalysisData cClone = (clsAnalysisData)this.MemberwiseClone();
            // A new list built from the old one, so adding or removing points on the clone does
            // not change this list.
            cClone.arrData = new List<stAnalysisData>(this.arrData);
            cClone.cXMaxMin = new clsDblRange(this.cXMaxMin.Min, this.cXMaxMin.Max);
            cClone.cXSqMaxMin = new clsDblRange(this.cXSqMaxMin.Min, this.cXSqMaxMin.Max);
            cClone.cIMaxMin = new clsDblRange(this.cIMaxMin.Min, this.cIMaxMin.Max);
            cClone.cLogMaxMin = new clsDblRange(this.cLogMaxMin.Min, this.cLogMaxMin.Max);
            cClone.cLnMaxMin = new clsDblRange(this.cLnMaxMin.Min, this.cLnMaxMin.Max);
            cClone.cIQ2MaxMin = new clsDblRange(this.cIQ2MaxMin.Min, this.cIQ2MaxMin.Max);
            return cClone;
        }

        /// <summary>
        /// X が範囲内の点の Y (I または I*Q^2) の最大・最小と、その点の X を取得する
        /// </summary>
        /// <param name="cRange">X の範囲 (Min = Max のときは最も近い1点)</param>
        /// <param name="emType">Y の種類</param>
        /// <param name="retX">Min: Y最小点の X、Max: Y最大点の X</param>
        /// <param name="retY">Y の最小・最大</param>
        /// <returns>該当する点があれば true</returns>
        public bool getMaxMinToRangeX(clsDblRange cRange, emMaxMinType emType, ref clsDblRange retX, ref clsDblRange retY)
        {
            // Tests dFirst against the range; see getMaxMinToRange for the nearest-point and tie
            // rules.
            return getMaxMinToRange(cRange, emType, false, ref retX, ref retY);
        }

        /// <summary>
        /// X^2 が範囲内の点の Y の最大・最小と、その点の X^2 を取得する (Guinier)
        /// </summary>
        public bool getMaxMinToRangeXSq(clsDblRange cRange, emMaxMinType emType, ref clsDblRange retX, ref clsDblRange retY)
        {
            // Same search, but compares dFirstSq, and retX receives X² values.
            return getMaxMinToRange(cRange, emType, true, ref retX, ref retY);
        }

        /// <summary>
        /// X が範囲内の点を取得する
        /// </summary>
        public bool getArrDataToRange(clsDblRange cRange, ref List<stAnalysisData> retData)
        {
            // retData is replaced even when the method returns false, so the caller never keeps an
            // earlier list.
            retData = new List<stAnalysisData>();
            // A bound that fails checkDoubleValueEnable gives false with an empty list. A valid
            // range with no matching points still returns true.
            if (!clsCommonUtil.checkDoubleValueEnable(cRange.Min) || !clsCommonUtil.checkDoubleValueEnable(cRange.Max))
            {
                return false;
            }
            foreach (stAnalysisData stData in arrData)
            {
                // Both bounds are inclusive, and the points keep their order in arrData.
                if (stData.dFirst >= cRange.Min && stData.dFirst <= cRange.Max)
                {
                    retData.Add(stData);
                }
            }
            return true;
        }

        /// <summary>
        /// X^2 が範囲内の最初と最後の点の番号を取得する (該当なしは NaN)
        /// </summary>
        public void getIndexRangeToAxisXSqRange(clsDblRange cRange, ref clsDblRange retIndex)
        {
            // Stays (NaN, NaN) when no point matches. The range bounds themselves are not checked
            // here.
            retIndex = new clsDblRange(double.NaN, double.NaN);
            for (int i = 0; i < arrData.Count; i++)
            {
                // Indices are 0-based positions in arrData, stored as doubles.
                if (arrData[i].dFirstSq >= cRange.Min && arrData[i].dFirstSq <= cRange.Max)
                {
                    // Min is written only while it still fails checkDoubleValueEnable after
                    // starting at NaN, so it keeps the first match. Max is overwritten on every
                    // match and ends at the last one.
                    if (!clsCommonUtil.checkDoubleValueEnable(retIndex.Min))
                    {
                        retIndex.Min = i;
                    }
                    retIndex.Max = i;
                }
            }
        }

        /// <summary>
        /// Shared search: collect the in-range indices, fall back to the nearest point for a
        /// single-value range, then scan those points for the Y extremes.
        /// </summary>
        private bool getMaxMinToRange(clsDblRange cRange, emMaxMinType emType, bool bSq, ref clsDblRange retX, ref clsDblRange retY)
        {
            // Both outputs are reset to NaN before any early return, so a false result never
            // leaves values from an earlier call.
            retX = new clsDblRange(double.NaN, double.NaN);
            retY = new clsDblRange(double.NaN, double.NaN);
            // A None type, no points, or an invalid bound stops the search at once.
            if (emType == emMaxMinType.None || arrData.Count == 0
                || !clsCommonUtil.checkDoubleValueEnable(cRange.Min) || !clsCommonUtil.checkDoubleValueEnable(cRange.Max))
            {
                return false;
            }

            List<int> arrIdx = new List<int>();
            for (int i = 0; i < arrData.Count; i++)
            {
                double dX = bSq ? arrData[i].dFirstSq : arrData[i].dFirst;
                // Inclusive bounds. When Min > Max nothing matches, and unless the two are equal
                // no fallback follows.
                if (dX >= cRange.Min && dX <= cRange.Max)
                {
                    arrIdx.Add(i);
                }
            }
            // 1点指定 (ピーク位置) のときは最も近い点
            if (arrIdx.Count == 0 && cRange.Min == cRange.Max)
            {
                // Example: X = 0.1, 0.2, 0.3 and range 0.24–0.24. No point lies in the range, the
                // distances are 0.14, 0.04 and 0.06, so index 1 is chosen.
                int iNear = 0;
                for (int i = 1; i < arrData.Count; i++)
                {
                    double dX = bSq ? arrData[i].dFirstSq : arrData[i].dFirst;
                    double dNear = bSq ? arrData[iNear].dFirstSq : arrData[iNear].dFirst;
                    // Strict comparison: on equal distance the earlier point is kept.
                    if (Math.Abs(dX - cRange.Min) < Math.Abs(dNear - cRange.Min))
                    {
                        iNear = i;
                    }
                }
                arrIdx.Add(iNear);
            }

            foreach (int i in arrIdx)
            {
                double dX = bSq ? arrData[i].dFirstSq : arrData[i].dFirst;
                // IQ2 reads dIQ2; every other non-None type reads dI.
                double dY = (emType == emMaxMinType.IQ2) ? arrData[i].dIQ2 : arrData[i].dI;
                // A point whose Y fails the check is skipped. If every candidate is skipped, retY
                // stays NaN and the method returns false.
                if (!clsCommonUtil.checkDoubleValueEnable(dY))
                {
                    continue;
                }
                // Strict > and < keep the first point on ties. Each X is taken from the same point
                // as its extreme.
                if (!clsCommonUtil.checkDoubleValueEnable(retY.Max) || dY > retY.Max)
                {
                    retY.Max = dY;
                    retX.Max = dX;
                }
                if (!clsCommonUtil.checkDoubleValueEnable(retY.Min) || dY < retY.Min)
                {
                    retY.Min = dY;
                    retX.Min = dX;
                }
            }
            // True only when at least one valid Y was found.
            return clsCommonUtil.checkDoubleValueEnable(retY.Max);
        }
    }
}

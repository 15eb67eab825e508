/*
 * Stores one plotted series of clsData rows and computes statistics over rows whose Col1 lies in
 * an inclusive X range. Loaders fill it through addData, which keeps at most one row per Col1, or
 * through setData, which replaces the whole list. The statistic methods each scan the same row
 * list and choose Col2 or its log from the bLog flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clsImgAggrPrj;
using System.Windows.Forms.DataVisualization.Charting;

namespace PointPickViewer
{
    public class clsPlotData : clsPlotBase
    {
        /// <summary>
        /// Returns a copy of the rows, so callers cannot change the stored list through it.
        /// </summary>
        public clsData[] arrData
        {
            get
            {
                return (m_arrData.ToArray());
            }
        }

        public double Transmittance
        {
            get;
            set;
        }

        private Int32 m_iColor = -1;

        public clsPlotData()
        {
        }

        ~clsPlotData()
        {
            m_arrData.Clear();
            m_arrData = null;
        }

        private List<clsData> m_arrData = new List<clsData>();

        /// <summary>
        /// Sums Y over in-range rows and reports how many were summed. In log mode, only LogCol2
        /// values accepted by clsCommonUtil.checkDoubleValueEnable count; in linear mode, only Col2
        /// above zero counts. With Col2 values 2, 0 and 5 in range, the result is 7 with retCount
        /// 2.
        /// </summary>
        public double getTotalY(bool bLog, clsDblRange cRangeX, ref int retCount)
        {
            int iCount = 0;
            double dRetTotal = 0;
            int i = 0;

            for (i = 0; i < m_arrData.Count; i++)
            {
                if (cRangeX.Min <= m_arrData[i].Col1 && cRangeX.Max >= m_arrData[i].Col1)
                {
                    if (bLog)
                    {
                        if (clsCommonUtil.checkDoubleValueEnable(m_arrData[i].LogCol2))
                        {
                            dRetTotal += m_arrData[i].LogCol2;
                            iCount++;
                        }
                    }
                    else
                    {
                        if (m_arrData[i].Col2 > 0)
                        {
                            dRetTotal += m_arrData[i].Col2;
                            iCount++;
                        }
                    }
                }
            }

            retCount = iCount;
            return (dRetTotal);
        }

        /// <summary>
        /// Unlike getTotalY, every in-range row is summed without filtering, and the count comes
        /// from getCountRangeX. Col2 values 2 and 4 give 3; with no row in range the result is -1.
        /// </summary>
        public double getAverageY(bool bLog, clsDblRange cRangeX)
        {
            int iCount = getCountRangeX(cRangeX);
            double dRetTotal = 0;
            double dRetAverage = -1;

            if (iCount > 0)
            {
                int i = 0;
                for (i = 0; i < m_arrData.Count; i++)
                {
                    if (cRangeX.Min <= m_arrData[i].Col1 && cRangeX.Max >= m_arrData[i].Col1)
                    {
                        if (bLog)
                        {
                            dRetTotal += m_arrData[i].LogCol2;
                        }
                        else
                        {
                            dRetTotal += m_arrData[i].Col2;
                        }
                    }
                }

                dRetAverage = dRetTotal / iCount;
            }

            return(dRetAverage);
        }

        public double getStdDivY(bool bLog, clsDblRange cRangeX)
        {
            //  Formula
            //  i : i indivisual
            //  N : total count
            //  A : average
            //  Stdiv_i = | A - Y_i |
            //  STd     = sqrt(Σ(Stdiv_i^2) / N)

            double dStdDiv = -1;
            int iCount = getCountRangeX(cRangeX);

            if (iCount > 0)
            {
                double dAverage = getAverageY(bLog, cRangeX);
                double dTotal = 0;

                int i = 0;
                for (i = 0; i < m_arrData.Count; i++)
                {
                    if (cRangeX.Min <= m_arrData[i].Col1 && cRangeX.Max >= m_arrData[i].Col1)
                    {
                        double dTempY = 0;
                        if (bLog)
                        {
                            dTempY = m_arrData[i].LogCol2;
                        }
                        else
                        {
                            dTempY = m_arrData[i].Col2;
                        }

                        dTotal += Math.Pow((dAverage - dTempY), 2);
                    }
                }

                // This divides by N, not N - 1. For Col2 values 2 and 4 the average is 3, the
                // squared deviations sum to 2, and the result is sqrt(2 / 2) = 1; with no row in
                // range it stays -1.
                dStdDiv = Math.Sqrt(dTotal / iCount);
            }

            return (dStdDiv);
        }

        /// <summary>
        /// Both bounds are inclusive. If either bound is NaN, every comparison is false and the
        /// count is zero.
        /// </summary>
        public int getCountRangeX(clsDblRange cRangeX)
        {
            int iRetCount = 0;

            int i = 0;
            for (i = 0; i < m_arrData.Count; i++)
            {
                if (cRangeX.Min <= m_arrData[i].Col1 && cRangeX.Max >= m_arrData[i].Col1)
                {
                    iRetCount++;
                }
            }

            return (iRetCount);
        }

        /// <summary>
        /// Finds the largest and smallest X or Y (bX), linear or log (bLog), among rows whose
        /// linear Col1 is in range, even when log values are returned. A bound that
        /// clsCommonUtil.checkDoubleValueEnable rejects becomes the extreme double, which leaves
        /// that side open. Both outputs stay NaN when no accepted value is found.
        /// </summary>
        public void getMaxMinValue(bool bLog, bool bX, clsDblRange cRangeX, ref double retMax, ref double retMin)
        {
            retMax = double.NaN;
            retMin = double.NaN;
            double dMax = double.MinValue;
            double dMin = double.MaxValue;

            double dRangeMax = double.MaxValue;
            double dRangeMin = double.MinValue;
            if (clsCommonUtil.checkDoubleValueEnable(cRangeX.Min))
            {
                dRangeMin = cRangeX.Min;
            }
            if (clsCommonUtil.checkDoubleValueEnable(cRangeX.Max))
            {
                dRangeMax = cRangeX.Max;
            }

            double dGetValue = 0;
            int i = 0;
            for (i = 0; i  < m_arrData.Count; i++)
            {
                if (dRangeMin <= m_arrData[i].Col1 && dRangeMax >= m_arrData[i].Col1)
                {
                    dGetValue = 0;
                    if (bLog)
                    {
                        if (bX)
                        {
                            dGetValue = m_arrData[i].LogCol1;
                        }
                        else
                        {
                            dGetValue = m_arrData[i].LogCol2;
                        }
                    }
                    else
                    {
                        if (bX)
                        {
                            dGetValue = m_arrData[i].Col1;
                        }
                        else
                        {
                            dGetValue = m_arrData[i].Col2;
                        }
                    }

                    // Values the checker rejects are skipped, so they never become the maximum or
                    // minimum.
                    if (clsCommonUtil.checkDoubleValueEnable(dGetValue))
                    {
                        if (dMax < dGetValue)
                        {
                            dMax = dGetValue;
                        }
                        if (dMin > dGetValue)
                        {
                            dMin = dGetValue;
                        }
                    }
                }
            }

            // The start values serve as 'nothing found' markers, and only a changed marker is
            // reported.
            if (!dMax.Equals(double.MinValue))
            {
                retMax = dMax;
            }
            if (!dMin.Equals(double.MaxValue))
            {
                retMin = dMin;
            }
        }

        public void setData(clsData[] arrData)
        {
            // Replaces the list with a copy of arrData as given, so duplicate Col1 values are
            // kept, unlike with addData.
            m_arrData = new List<clsData>(arrData);
        }

        /// <summary>
        /// Keeps one row per Col1: a row whose Col1 exactly equals a stored one replaces it in
        /// place, and any other row is appended. With 0.1, 0.2 and 0.3 stored, adding 0.2 swaps
        /// index 1 and keeps the order. Each call scans the whole list.
        /// </summary>
        public void addData(clsData cData)
        {
            Int32 i = 0;
            Int32 iExist = -1;
            for (i=0; i<m_arrData.Count; i++)
            {
                if (cData.Col1.Equals(m_arrData[i].Col1))
                {
                    iExist = i;
                    break;
                }
            }
            if (iExist>=0)
            {
                m_arrData.RemoveAt(iExist);
                m_arrData.Insert(iExist, cData);
            }
            else
            {
                m_arrData.Add(cData);
            }
        }
    }
}

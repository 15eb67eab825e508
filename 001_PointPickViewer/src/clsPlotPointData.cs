/*
 * Groups clsPlotPointParam items for one Point value, keyed by Id, and reports the range of their
 * values. addData keeps one item per Id. The two range methods consider only items whose PlotFlg
 * is true and report NaN when nothing qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clsImgAggrPrj;

namespace PointPickViewer
{
    public class clsPlotPointData : clsPlotBase
    {
        public double Point
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a copy; addData, setData or clearData change the stored items.
        /// </summary>
        public clsPlotPointParam[] arrData
        {
            get
            {
                return (m_arrData.ToArray());
            }
        }

        public clsPlotPointData()
        {
        }

        ~clsPlotPointData()
        {
            m_arrData.Clear();
            m_arrData = null;
        }

        private List<clsPlotPointParam> m_arrData = new List<clsPlotPointParam>();

        public void setData(clsPlotPointParam[] arrData)
        {
            m_arrData = new List<clsPlotPointParam>(arrData);
        }

        /// <summary>
        /// An item whose Id is already present replaces that item at the same position; otherwise
        /// it is appended. Items left at the default Id of -1 share one slot, so each new one
        /// replaces the previous one.
        /// </summary>
        public void addData(clsPlotPointParam cData)
        {
            Int32 i = 0;
            Int32 iExist = -1;
            for (i = 0; i < m_arrData.Count; i++)
            {
                if (cData.Id.Equals(m_arrData[i].Id))
                {
                    iExist = i;
                    break;
                }
            }
            if (iExist >= 0)
            {
                m_arrData.RemoveAt(iExist);
                m_arrData.Insert(iExist, cData);
            }
            else
            {
                m_arrData.Add(cData);
            }
        }

        public void clearData()
        {
            m_arrData.Clear();
        }

        /// <summary>
        /// Scans flagged items for the largest and smallest Col2, or LogCol2 when bLog is set;
        /// every flagged item must have non-null Data. NaN values never compare greater or smaller,
        /// so they are never chosen, and with no flagged item both outputs stay NaN.
        /// </summary>
        public void getMaxMinValue(bool bLog, ref double retMax, ref double retMin)
        {
            retMax = double.NaN;
            retMin = double.NaN;
            double dMax = double.MinValue;
            double dMin = double.MaxValue;
            int i = 0;
            for (i = 0; i < m_arrData.Count; i++)
            {
                if (m_arrData[i].PlotFlg)
                {
                    double dGetValue = 0;
                    if (bLog)
                    {
                        dGetValue = m_arrData[i].Data.LogCol2;
                    }
                    else
                    {
                        dGetValue = m_arrData[i].Data.Col2;
                    }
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
            if (!dMax.Equals(double.MinValue))
            {
                retMax = dMax;
            }
            if (!dMin.Equals(double.MaxValue))
            {
                retMin = dMin;
            }
        }

        /// <summary>
        /// Runs the same scan over the Transmittance of flagged items. NaN outputs mean no flagged
        /// item had a comparable value.
        /// </summary>
        public void getMaxMinTransmittance(ref double retMax, ref double retMin)
        {
            retMax = double.NaN;
            retMin = double.NaN;
            double dMax = double.MinValue;
            double dMin = double.MaxValue;
            int i = 0;
            for (i = 0; i < m_arrData.Count; i++)
            {
                if (m_arrData[i].PlotFlg)
                {
                    double dGetValue = m_arrData[i].Transmittance;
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
            if (!dMax.Equals(double.MinValue))
            {
                retMax = dMax;
            }
            if (!dMin.Equals(double.MaxValue))
            {
                retMin = dMin;
            }
        }

    }
}

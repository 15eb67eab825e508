/*
 * Holds a plot's list of clsPlotParam entries and string labels, and keeps combined X, Y, log X
 * and log Y ranges across the entries whose PlotFlg is set. addParam and removeParam recompute the
 * ranges through setMaxMin, and clearParam and Clear reset them to NaN through initMaxMin.
 * Changing PlotFlg or the ranges of an entry already in the list does not update them, so
 * setMaxMin has to be called again. Clone gives a new plot whose list shares the same clsPlotParam
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// plot class
    /// </summary>
    public class clsPlot : ICloneable
    {
        /// <summary>
        /// This placeholder fills every label after construction and after Clear.
        /// </summary>
        private const string DEF_STR = @"---";

        /// <summary>
        /// CLass config
        /// </summary>
        #region "CLass config"

        private List<clsPlotParam> m_arrParam;

        /// <summary>
        /// These labels are plain strings holding DEF_STR until set. Clone copies them, and
        /// checkPlotParam compares against Col1st only.
        /// </summary>
        public string Col1st { get; set; }
        public string Col2nd { get; set; }
        public string CenterX { get; set; }
        public string CenterY { get; set; }
        // [2014.08.19]-->
        public string Wavelength { get; set; }
        public string Distance { get; set; }
        public string Horizontal { get; set; }
        public string Vertical { get; set; }
        // [2014.08.19]<--

        // [2014.09.16]    get llmits of max, min for easy use
        // --> [2014.09.16]
        private clsDblRange m_cMaxMinX = new clsDblRange(double.NaN, double.NaN);
        /// <summary>
        /// A range whose ends are both NaN means no usable range. setMaxMin replaces each range
        /// object instead of changing it, so a range a caller got from MaxMinX earlier keeps its
        /// old values.
        /// </summary>
        private clsDblRange m_cMaxMinY = new clsDblRange(double.NaN, double.NaN);
        private clsDblRange m_cLogMaxMinX = new clsDblRange(double.NaN, double.NaN);
        private clsDblRange m_cLogMaxMinY = new clsDblRange(double.NaN, double.NaN);
        // [2014.09.16] <--
        #endregion

        #region "Constructor/Destructor"
        /// <summary>
        /// Constructor
        /// </summary>
        public clsPlot()
        {
            // allocation
            m_arrParam = new List<clsPlotParam>();

            // init 
            init();
            // [2014.09.16]
            initMaxMin();
        }
        /// <summary>
        /// Destructor
        /// </summary>
        ~clsPlot()
        {
            m_arrParam = null;

            System.GC.Collect();    // for debug check
        }
        #endregion

        #region "property"

        // [2014.09.16]
        // for the normal graph
        /// <summary>
        /// max, min for X axis
        /// </summary>
        public clsDblRange MaxMinX { get { return m_cMaxMinX; } }
            
        /// <summary>
        /// max, min for Y axis
        /// </summary>
        public clsDblRange MaxMinY { get { return m_cMaxMinY; } }

        // for log graph

        /// <summary>
        /// max, min for LogX axis
        /// </summary>
        public clsDblRange LogMaxMinX { get { return m_cLogMaxMinX; } }

        /// <summary>
        /// max, min for LogY axis
        /// </summary>
        public clsDblRange LogMaxMinY { get { return m_cLogMaxMinY; } }

        // <-- [2014.09.16]

        public clsPlotParam[] Params { get { return m_arrParam.ToArray(); } }
        #endregion

        #region "operation"
        /// <summary>
        /// The full recompute runs on every add, so adding n entries one by one rescans the list n
        /// times.
        /// </summary>
        public void addParam(clsPlotParam cParam)
        {
            m_arrParam.Add(cParam);
            // [2014.09.16]
            setMaxMin();
        }
        public void removeParam(int iIndex)
        {
            // An index outside the list throws ArgumentOutOfRangeException before the ranges are
            // touched.
            m_arrParam.RemoveAt(iIndex);
            // [2014.09.16]
            setMaxMin();
        }

        public void clearParam()
        {
            // The labels are kept, unlike in Clear. With the list empty, the ranges are simply
            // reset to NaN.
            m_arrParam.Clear();
            // [2014.09.16]
            initMaxMin();
        }

        /// <summary>
        /// clone object
        /// </summary>
        /// <returns></returns>
        public clsPlot Clone()
        {
            // The constructor already sets the placeholder labels and NaN ranges, which are then
            // overwritten from this instance.
            clsPlot cDest = new clsPlot();

            // copy instance first
            cDest.Col1st = this.Col1st;
            cDest.Col2nd = this.Col2nd;
            cDest.CenterX = this.CenterX;
            cDest.CenterY = this.CenterY;
            cDest.Wavelength = this.Wavelength;
            cDest.Distance = this.Distance;
            cDest.Horizontal = this.Horizontal;
            cDest.Vertical = this.Vertical;

            // [2014.09.17]
            cDest.initMaxMin();

            if (m_arrParam != null)
            {
                // This is a new list holding the same clsPlotParam references, so changing an
                // entry through one plot affects the other. setMaxMin then rebuilds the ranges for
                // the copy.
                cDest.m_arrParam = new List<clsPlotParam>(this.m_arrParam);
                // [2014.09.16]
                cDest.setMaxMin();
            }

            return cDest;
        }

        /// <summary>
        /// The explicit interface method routes object-typed cloning to the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
        /// <summary>
        /// clear all
        /// </summary>
        public void Clear()
        {
            // Resets the labels, ranges and list together. clearParam, by contrast, leaves the
            // labels alone.
            this.Col1st = DEF_STR;
            this.Col2nd = DEF_STR;
            this.CenterX = DEF_STR;
            this.CenterY = DEF_STR;
            this.Wavelength = DEF_STR;
            this.Distance = DEF_STR;
            this.Horizontal = DEF_STR;
            this.Vertical = DEF_STR;

            // [2014.09.16]
            initMaxMin();

            m_arrParam.Clear();
        }

        public bool checkPlotParam(string col1)
        {
            // The result is true only when col1 equals Col1st exactly. The comparison is
            // case-sensitive, and a null col1 throws NullReferenceException.
            bool bRet = true;

            if (!col1.Equals(this.Col1st) )
            {
                bRet = false;
            }

            return bRet;
        }
        #endregion

        #region "private"

        /// <summary>
        /// initialize
        /// </summary>
        private void init()
        {
            // Called only from the constructor; the ranges are set separately by initMaxMin.
            this.Col1st = DEF_STR;
            this.Col2nd = DEF_STR;
            this.CenterX = DEF_STR;
            this.CenterY = DEF_STR;
            this.Wavelength = DEF_STR;
            this.Distance = DEF_STR;
            this.Horizontal = DEF_STR;
            this.Vertical = DEF_STR;
        }

        // [2014.09.16] 
        // checking max, min of plot for use of easy way
        // -->
        private void initMaxMin()
        {
            // New objects are created here rather than existing ones being changed.
            m_cMaxMinX = new clsDblRange(double.NaN, double.NaN);
            m_cMaxMinY = new clsDblRange(double.NaN, double.NaN);
            m_cLogMaxMinX = new clsDblRange(double.NaN, double.NaN);
            m_cLogMaxMinY = new clsDblRange(double.NaN, double.NaN);
        }

        /// <summary>
        /// calcurate max, min
        /// </summary>
        public void setMaxMin()
        {
            // plotting value
            double dMaxX = double.MinValue;
            // The running extremes start at the opposite sentinels, so the first plotted entry
            // always replaces them. A comparison with NaN is false, so an entry bound that is NaN
            // never changes a running value.
            double dMinX = double.MaxValue;
            double dMaxY = double.MinValue;
            double dMinY = double.MaxValue;
            // log value
            double dMaxLogX = double.MinValue;
            double dMinLogX = double.MaxValue;
            double dMaxLogY = double.MinValue;
            double dMinLogY = double.MaxValue;
            
            // init member
            initMaxMin();

            for (int i = 0; i < m_arrParam.Count; i++)
            {
                // Only entries with PlotFlg set count. For example, plotted X ranges [1, 5] and
                // [-2, 3] plus an unplotted [-10, 0] give an X range of [-2, 5].
                if (m_arrParam[i].PlotFlg)
                {
                    // plotting data
                    if (dMaxX < m_arrParam[i].MaxMinX.Max)
                    {
                        dMaxX = m_arrParam[i].MaxMinX.Max;
                    }
                    if (dMinX > m_arrParam[i].MaxMinX.Min)
                    {
                        dMinX = m_arrParam[i].MaxMinX.Min;
                    }
                    if (dMaxY < m_arrParam[i].MaxMinY.Max)
                    {
                        dMaxY = m_arrParam[i].MaxMinY.Max;
                    }
                    if (dMinY > m_arrParam[i].MaxMinY.Min)
                    {
                        dMinY = m_arrParam[i].MaxMinY.Min;
                    }
                    // log data
                    if (dMaxLogX < m_arrParam[i].LogMaxMinX.Max)
                    {
                        dMaxLogX = m_arrParam[i].LogMaxMinX.Max;
                    }
                    if (dMinLogX > m_arrParam[i].LogMaxMinX.Min)
                    {
                        dMinLogX = m_arrParam[i].LogMaxMinX.Min;
                    }
                    if (dMaxLogY < m_arrParam[i].LogMaxMinY.Max)
                    {
                        dMaxLogY = m_arrParam[i].LogMaxMinY.Max;
                    }
                    if (dMinLogY > m_arrParam[i].LogMaxMinY.Min)
                    {
                        dMinLogY = m_arrParam[i].LogMaxMinY.Min;
                    }
                }
            }

            // 値不正値ならばdouble.Nanを代入する(2015.01.13)
            if(clsCommonUtil.checkDoubleValueMaxMin( dMinX, true))
            {
                // When no entry is plotted, the sentinels are still in place. Each bound is
                // checked with clsCommonUtil.checkDoubleValueMaxMin, passing true for minima and
                // false for maxima, and any bound it flags becomes NaN.
                dMinX = double.NaN;
            }
            if(clsCommonUtil.checkDoubleValueMaxMin( dMaxX,false))
            {
                dMaxX = double.NaN;
            }
            if(clsCommonUtil.checkDoubleValueMaxMin( dMinY,true))
            {
                dMinY = double.NaN;
            }
            if(clsCommonUtil.checkDoubleValueMaxMin( dMaxY,false))
            {
                dMaxY = double.NaN;
            }
            if(clsCommonUtil.checkDoubleValueMaxMin( dMinLogX,true))
            {
                dMinLogX = double.NaN;
            }
            if(clsCommonUtil.checkDoubleValueMaxMin( dMaxLogX,false))
            {
                dMaxLogX = double.NaN;
            }
            if(clsCommonUtil.checkDoubleValueMaxMin( dMinLogY,true))
            {
                dMinLogY = double.NaN;
            }
            if(clsCommonUtil.checkDoubleValueMaxMin( dMaxLogY, false))
            {
                dMaxLogY = double.NaN;
            }

            // set member
            if( clsCommonUtil.checkDoubleValueEnable( dMinX) && clsCommonUtil.checkDoubleValueEnable( dMaxX)) 
            {
                // A range is stored only when both of its ends pass checkDoubleValueEnable.
                // Otherwise it stays at the NaN pair set by initMaxMin, and each of the four
                // ranges is decided separately.
                m_cMaxMinX = new clsDblRange(dMinX, dMaxX);
            }
            if( clsCommonUtil.checkDoubleValueEnable( dMinY) && clsCommonUtil.checkDoubleValueEnable( dMaxY)) 
            {
                m_cMaxMinY = new clsDblRange(dMinY, dMaxY);
            }
            if( clsCommonUtil.checkDoubleValueEnable( dMinLogX) && clsCommonUtil.checkDoubleValueEnable( dMaxLogX))
            {
                m_cLogMaxMinX = new clsDblRange(dMinLogX, dMaxLogX);
            }
            if( clsCommonUtil.checkDoubleValueEnable( dMinLogY) && clsCommonUtil.checkDoubleValueEnable( dMaxLogY))
            {
                m_cLogMaxMinY = new clsDblRange(dMinLogY, dMaxLogY);
            }
        }
        // <-- [2014.09.16]
        #endregion
    }
}

/*
 * Holds the properties shared by every plotted item: plot flag, Id, file name, plot mode,
 * subtraction type and X-axis OutputType; clsPlotData, clsPlotPointData and clsPlotPointParam
 * derive from it.
 */
using System;
using clsImgAggrPrj;

namespace PointPickViewer
{
    public class clsPlotBase
    {
        public bool PlotFlg
        {
            get;
            set;
        } = false;

        public Int32 Id
        {
            get;
            set;
        } = -1;

        public string FileName
        {
            get;
            set;
        } = "";

        public emPlotMode PlotMode
        {
            get;
            set;
        }

        public emSubtractType SubType
        {
            get;
            set;
        }

        public emOutputType OutputType
        {
            get;
            // -1 matches the value clsDatUtil.getOutputType reports when no output type is found.
            set;
        } = (emOutputType)(-1);

        public clsPlotBase()
        {
        }

        ~clsPlotBase()
        {
            GC.Collect();
        }
    }
}

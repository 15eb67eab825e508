using System.Drawing;
using System.Windows.Forms;
using clsGuiUtil = clsImgAggrPrj.clsGuiUtil;
using Form = System.Windows.Forms.Form;
using RectangleF = System.Drawing.RectangleF;

namespace WAngler
{
    public partial class uclPlot : UserControl
    {
        
        /// <summary>
        /// ChartArea情報
        /// </summary>
        private struct stChartAreaInfo
        {
            /// <summary>変更されているか</summary>
            public bool bDefault;
            /// <summary>操作開始座標</summary>
            public PointF pfStart;
            /// <summary>最終操作座標</summary>
            public PointF pfLast;
        }
    }
}

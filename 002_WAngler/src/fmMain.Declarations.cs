/*
 * Declares constants and small types private to fmMain: a tab selector, a pairing of tab page name
 * with display text, column identifiers for several lists, and a holder for earlier combo box
 * indices. Each enum has implicit values starting at 0 in declaration order, so reordering members
 * changes the number any cast to int produces.
 */
using System.IO;
using System.Security.Cryptography;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace WAngler
{
    public partial class fmMain : clsInvisibleForm
    {
        #region 定数の宣言
        /// <summary>
        /// Nine members with values 0 to 8, from Detector at 0 to AbsGc at 8.
        /// </summary>
        enum emSelectTab
        {
            Detector,
            Mask,
            Calibration,
            Averaging,
            Subtract1,
            Subtract2,
            Analysis,
            AbsW,
            AbsGc
        }
        #endregion

        #region 構造体の宣言
        struct stTabPageItem
        {
            public string sTabPageName;
            public string sDisplay;
            /// <summary>
            /// Assigns both fields, as a struct constructor must.
            /// </summary>
            public stTabPageItem(string value1,string value2)
            {
                sTabPageName = value1;
                sDisplay = value2;
            }
        }
        #endregion

        #region 画像平均化リストの列名
        enum emSubAveListColumn
        {
            No,
            File,
            Name
        }
        #endregion

        #region 減算リストの列名
        /// <summary>
        /// Id is 0 and Multi is 3.
        /// </summary>
        enum emListColumn
        {
            Id,
            File,
            Conc,
            Multi
        }
        #endregion

        #region 画像平均化リストの列名
        /// <summary>
        /// Five values, from No at 0 to Name at 4.
        /// </summary>
        enum emAveRangeListColumn
        {
            No,
            File,
            Indiv,
            Ave,
            Name
        }
        #endregion

        #region マスク範囲設定リスト（DataGridView）の列名
        /// <summary>
        /// Check is 0 and Last is 3.
        /// </summary>
        enum emMskRageColumn
        {
            Check,
            Start,
            Pastern,
            Last
        }
        #endregion

        #region キャリブレーション履歴リスト列名
        /// <summary>
        /// Eight values; Match is 7.
        /// </summary>
        enum emCalParamHistoryColumn
        {
            No,
            CenterX,
            CenterY,
            Wavelength,
            Distance,
            Horizontal,
            Vertical,
            Match
        }
        #endregion

        #region 前回のコンボボックスインデックス値退避用
        /// <summary>
        /// A default instance holds 0 in all three fields.
        /// </summary>
        struct stBeforeCmbValue
        {
            public int iName;
            public int iModel;
            public int iFileType;
        }
        #endregion
    }
}

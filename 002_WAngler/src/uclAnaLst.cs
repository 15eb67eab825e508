/*
 * Shows the analysis plot windows that the main form tracks, lets the user inspect one, and opens
 * or closes plot windows from it. init must run first: it stores the main form and the
 * clsAnalysisPlot list, clears the display, loads the icons and hooks up the events. The list view
 * is rebuilt from clsAnalysisPlot by position, so a list view item's index is also the index used
 * to fetch its clsAnaFrmInfo. Selecting an item fills the detail group, double-clicking brings
 * that plot window to the front, and the right-click menu asks the main form to open a derived
 * plot or closes the selected window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using clsGuiUtil = clsImgAggrPrj.clsGuiUtil;
using clsCommonUtil = clsImgAggrPrj.clsCommonUtil;
using System.Diagnostics;
using Form = System.Windows.Forms.Form;
using RectangleF = System.Drawing.RectangleF;
using System.Runtime.InteropServices;

namespace WAngler
{
    public partial class uclAnaLst : UserControl
    {
        private const string DEF_STR = "---";

        private clsAnalysisPlot CLS_ANAPLT;
        private fmMain FORM_MAIN;
        private bool m_bDebug;

        /// <summary>
        /// Write-only. The flag is read only inside init, so changing it afterwards does not show
        /// or hide the debug labels.
        /// </summary>
        public bool Debug
        {
            set { this.m_bDebug = value; }
        }

        [DllImport("user32.dll")]
        static extern Int32 GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);

        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        static extern bool AttachThreadInput(int idAttach, int idAttachTo, bool fAttach);

        public uclAnaLst()
        {
            InitializeComponent();
        }

        ~uclAnaLst()
        {
            this.CLS_ANAPLT = null;
            this.FORM_MAIN = null;
            GC.Collect();
        }

        #region 初期処理

        public void init(clsAnalysisPlot cPlt, Form frm, bool debug)
        {
            // The cast fails if the form passed in is not an fmMain. It must come before
            // initStringColor, which reads the colour setting from this field.
            this.FORM_MAIN = (fmMain)frm;

            this.initStringColor();
            this.lblAnaName.Text = DEF_STR;
            this.lblAnaClass.Text = DEF_STR;
            // Passing true shows the placeholder text instead of a file count of zero.
            this.lblAnaFileNum_SetText(0, true);
            this.lstFile.Items.Clear();
            this.lstvForm.Items.Clear();

            this.m_bDebug = debug;
            this.CLS_ANAPLT = cPlt;

            // The window handle and ID labels are shown only in debug mode.
            this.lblHwndHeader.Visible = this.m_bDebug;
            this.lblHwnd.Visible = this.m_bDebug;
            this.lblHwnd.Text = DEF_STR;
            this.lblIdHeader.Visible = this.m_bDebug;
            this.lblId.Visible = this.m_bDebug;
            this.lblId.Text = DEF_STR;

            // lstvForm_Set picks an icon with the index emClass minus one, so these icons must
            // stay in the enum's order. For example, an emClass whose value is 1 gets
            // ico_anaLog01.
            ImageList imgLst = new ImageList();
            imgLst.ImageSize = new Size(32, 32);
            imgLst.Images.Add(WAngler.Properties.Resources.ico_anaLog01);
            imgLst.Images.Add(WAngler.Properties.Resources.ico_anaKra01);
            imgLst.Images.Add(WAngler.Properties.Resources.ico_anaGui01);
            this.lstvForm.View = View.LargeIcon;
            this.lstvForm.LargeImageList = imgLst;

            this.initEvent();
        }

        /// <summary>
        /// 表示文字色設定
        /// </summary>
        private void initStringColor()
        {
            this.lblId.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblHwnd.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblAnaClass.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
        }

        /// <summary>
        /// イベント登録
        /// </summary>
        private void initEvent()
        {
            this.lstvForm.SelectedIndexChanged += new EventHandler(this.lstvForm_SelectedIndexChanged);
            this.lstvForm.DoubleClick += new EventHandler(this.lstvForm_DoubleClick);
            this.lstvForm.MouseClick += new MouseEventHandler(this.lstvForm_MouseClick);

            this.plotLogToolStripMenuItem.Click += new EventHandler(this.plotLogToolStripMenuItem_Click);
            this.plotKratkyToolStripMenuItem.Click += new EventHandler(this.plotKratkyToolStripMenuItem_Click);
            this.plotGuinierToolStripMenuItem.Click += new EventHandler(this.plotGuinierToolStripMenuItem_Click);
            this.closePlotToolStripMenuItem.Click += new EventHandler(this.closePlotToolStripMenuItem_Click);
        }

        #endregion 初期処理

        #region フォーム情報の更新

        /// <summary>
        /// 解析プロットリストを更新
        /// </summary>
        /// <param name="cAna">更新データ</param>
        public void updateArrAnaListInfo(clsAnaFrmInfo cAna)
        {
            // The data is changed first and the view is then rebuilt from it. Rebuilding clears
            // the selection, so the details are reset as well.
            this.CLS_ANAPLT.updateArrAnaListInfo(cAna);
            this.updateList();
        }

        /// <summary>
        /// リストを更新
        /// </summary>
        public void updateList()
        {
            this.lstvForm_Set();
            this.resetDetailInfo();
        }


        /// <summary>
        /// フォーム情報をセット
        /// </summary>
        /// <param name="cInfo">フォーム情報</param>
        private void setDetailInfo(clsAnaFrmInfo cInfo)
        {
            this.lblAnaName.Text = cInfo.sName;
            // The false argument is passed straight to getClassName, and its meaning is decided
            // there.
            this.lblAnaClass.Text = this.CLS_ANAPLT.getClassName(cInfo.emClass, false);
            this.lblHwnd.Text = cInfo.hwndFrm.ToString();
            this.lblId.Text = cInfo.iId.ToString();
            // The count is taken from the unsorted file list before sorting, and sorting does not
            // change it.
            this.lblAnaFileNum_SetText(cInfo.arrFile.Count);

            string sDmySort = "";
            List<string> arrSortStr = new List<string>();
            // sortList writes the sorted names into arrSortStr. The string argument is required by
            // the call, but its result is not used here.
            clsCommonUtil.sortList(cInfo.arrFile, ref arrSortStr, ref sDmySort);
            this.lstFile.Items.Clear();
            this.lstFile.Items.AddRange(arrSortStr.ToArray());
        }

        /// <summary>
        /// フォーム情報を初期化
        /// </summary>
        private void resetDetailInfo()
        {
            this.lblAnaName.Text = DEF_STR;
            this.lblAnaClass.Text = DEF_STR;
            this.lblHwnd.Text = DEF_STR;
            this.lblId.Text = DEF_STR;
            this.lblAnaFileNum_SetText(0, true);
            this.lstFile.Items.Clear();
        }

        #endregion フォーム情報の更新

        #region 一覧操作

        /// <summary>
        /// リストビューのデータ可否チェック
        /// </summary>
        /// <returns>リストビューにデータがあり、アイテムを選択できる場合はtrue</returns>
        private bool chkAction_lstvForm()
        {
            // Returns true only when the list has items and one of them is selected. Every action
            // that reads SelectedItems[0] or SelectedIndices[0] checks this first.
            bool bRet = true;

            if (this.lstvForm.Items.Count == 0)
            {
                bRet = false;
            }
            else if (this.lstvForm.SelectedItems.Count == 0)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 選択しているリスト情報を取得
        /// </summary>
        /// <returns>選択している解析リストのメンバー</returns>
        private clsAnaFrmInfo getSelectFrmInfoData()
        {
            clsAnaFrmInfo cRet = null;

            if (this.chkAction_lstvForm())
            {
                // The list view index is used directly as the clsAnalysisPlot index. This works
                // because lstvForm_Set adds the items in the same order as the data.
                int iSelInd = this.lstvForm.SelectedItems[0].Index;

                if (iSelInd >= 0)
                {
                    cRet = this.CLS_ANAPLT.getAnaFrmInfo(iSelInd);
                }
            }

            // Returns null when nothing is selected.
            return cRet;
        }

        /// <summary>
        /// 解析プロットフォームを追加
        /// </summary>
        /// <param name="emCls">追加するクラス</param>
        private void addFrmAnaPlt(emAnaPltMode emCls)
        {
            // This guard makes sure getSelectFrmInfoData returns a non-null item below.
            if (!this.chkAction_lstvForm())
            {
                return;
            }

            clsAnaFrmInfo cSelect = this.getSelectFrmInfoData();
            // The selected entry is cloned, so changing the class and name only affects the new
            // entry. The main form then creates the new plot window from this clone.
            clsAnaFrmInfo cNew = cSelect.Clone();
            cNew.emClass = emCls;
            cNew.sName = this.CLS_ANAPLT.getListName(cNew.emClass);

            this.FORM_MAIN.fAddFrmAnaPlt(cNew);
        }

        #endregion 一覧操作

        #region 一覧選択項目の変更

        /// <summary>
        /// リストビュー選択変更
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void lstvForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no data there is nothing to show, and the detail panel is left as it is.
            if (this.CLS_ANAPLT.getCountData() == 0) return;

            if (this.lstvForm.SelectedIndices.Count == 0)
            {
                // Deselecting an item clears the detail group.
                this.resetDetailInfo();
                return;
            }

            clsAnaFrmInfo cInfo = new clsAnaFrmInfo();
            // getFrmInfoData fills cInfo through the ref parameter.
            this.CLS_ANAPLT.getFrmInfoData(this.lstvForm.SelectedIndices[0], ref cInfo);

            this.setDetailInfo(cInfo);
        }

        /// <summary>
        /// リストビューをセット
        /// </summary>
        private void lstvForm_Set()
        {
            this.lstvForm.Items.Clear();

            // The list is cleared first, so an empty data list leaves an empty view.
            int iMax = this.CLS_ANAPLT.getCountData();
            if (iMax == 0) return;

            for (int i = 0; i < iMax; i++)
            {
                clsAnaFrmInfo cAgg = this.CLS_ANAPLT.getAnaFrmInfo(i);
                // For example, an emClass value of 3 gives an icon index of 2, which is the third
                // icon added in init.
                int iImg = (int)cAgg.emClass - 1;
                ListViewItem lstvItem = new ListViewItem(cAgg.sName, iImg);
                // These subitems follow the Id and File columns. In LargeIcon view only the name
                // and the icon are shown.
                lstvItem.SubItems.Add(cAgg.iId.ToString());
                lstvItem.SubItems.Add(cAgg.arrFile.Count.ToString());
                this.lstvForm.Items.Add(lstvItem);
            }

        }

        #endregion 一覧選択項目の変更

        #region 一覧コントロール操作

        /// <summary>
        /// リストボックスダブルクリック
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void lstvForm_DoubleClick(object sender, EventArgs e)
        {
            if (!this.chkAction_lstvForm())
            {
                return;
            }

            // フォーカス設定
            clsAnaFrmInfo cInfo = new clsAnaFrmInfo();
            this.CLS_ANAPLT.getFrmInfoData(this.lstvForm.SelectedIndices[0], ref cInfo);
            // The window handle stored for the plot is used to bring that window to the front.
            clsGuiUtil.activeForm(cInfo.hwndFrm);
        }

        /// <summary>
        /// 一覧のクリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void lstvForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (!this.chkAction_lstvForm())
            {
                return;
            }

            // Only a right click on a selected item opens the menu. Its entries are enabled or
            // disabled for that item before it is shown.
            if (e.Button.Equals(MouseButtons.Right))
            {
                clsAnaFrmInfo cSelect = this.getSelectFrmInfoData();
                this.cntspAnaMenu_Set(cSelect);

                // Cursor.Position is in screen coordinates, which is what
                // ContextMenuStrip.Show(Point) expects.
                System.Drawing.Point clickPnt = Cursor.Position;
                this.cntspAnaMenu.Show(clickPnt); //Showメソッドを使用してポップアップメニューを表示
            }
        }

        #endregion 一覧コントロール操作

        #region ポップアップメニュー操作

        /// <summary>
        /// リストビュー上のポップアップメニュー可否設定
        /// </summary>
        /// <param name="cSelect">選択しているフォームのメンバー</param>
        private void cntspAnaMenu_Set(clsAnaFrmInfo cSelect)
        {
            bool bIsEnabled = true;

            // Only a Log item turns off "Plot Log". The Kratky and Guinier cases leave it enabled.
            switch (cSelect.emClass)
            {
                case emAnaPltMode.Log:
                    bIsEnabled = false;
                    break;
                
                case emAnaPltMode.Kratky:
                    break;

                case emAnaPltMode.Guinier:
                    break;
            }
            this.plotLogToolStripMenuItem.Enabled = bIsEnabled;
            // The Kratky and Guinier entries are hidden and disabled for every item, whatever its
            // class.
            this.plotKratkyToolStripMenuItem.Visible = false;
            this.plotKratkyToolStripMenuItem.Enabled = false;
            this.plotGuinierToolStripMenuItem.Visible = false;
            this.plotGuinierToolStripMenuItem.Enabled = false;
        }

        private void plotLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.addFrmAnaPlt(emAnaPltMode.Log);
        }

        private void plotKratkyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.addFrmAnaPlt(emAnaPltMode.Kratky);
        }

        private void plotGuinierToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.addFrmAnaPlt(emAnaPltMode.Guinier);
        }

        private void closePlotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clsAnaFrmInfo cSelectInfo = this.getSelectFrmInfoData();
            // The form is found from the stored window handle and then cast to fmAnaPlt before it
            // is closed.
            Form frmCls = clsGuiUtil.getForm(cSelectInfo.hwndFrm);

            ((fmAnaPlt)frmCls).Close();
            frmCls = null;
        }

        /// <summary>
        /// 開いている解析プロットフォームを全て閉じる
        /// </summary>
        public void killAllForm()
        {
            clsAnaFrmInfo cSelectInfo;
            Form frmCls;

            // When the list view is empty, nothing is closed and the data is not cleared.
            if (this.lstvForm.Items.Count > 0)
            {
                // The loop runs over the data count, not the list view count, so every stored plot
                // is closed.
                int iCount = this.CLS_ANAPLT.getCountData();

                for (int i=0; i< iCount; i++)
                {
                    cSelectInfo = this.CLS_ANAPLT.getAnaFrmInfo(i);
                    frmCls = clsGuiUtil.getForm(cSelectInfo.hwndFrm);

                    ((fmAnaPlt)frmCls).Close();
                    frmCls = null;
                }

                // After all the windows are closed, the data and both lists are emptied. The
                // detail labels are not reset here.
                this.CLS_ANAPLT.clearAllArrAnaListInfo();
                this.lstFile.Items.Clear();
                this.lstvForm.Items.Clear();
            }
        }
        #endregion ポップアップメニュー操作

        /// <summary>
        /// ファイル数ラベルのセットテキスト
        /// </summary>
        /// <param name="iNum">表示する数値</param>
        private void lblAnaFileNum_SetText(int iNum, bool bDef = false)
        {
            // When bDef is true, iNum is ignored and the placeholder text is shown.
            string sDisplay = DEF_STR;
            if (!bDef)
            {
                sDisplay = clsCommonUtil.getFileNumStr(iNum);
            }
            this.lblAnaFileNum.Text = sDisplay;

            //枠の右詰で
            this.lblAnaFileNum.Left = this.lstFile.Left + this.lstFile.Width - this.lblAnaFileNum.Width;
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;

using clsImgAggrPrj;


namespace WAngler
{
    public partial class uclSub3Control : UserControl
    {
        #region 定数宣言

        /// <summary>ファイル無しを表示する文字列</summary>
        private const string DEF_STR = "---";
        /// <summary>dat file拡張子</summary>
        private const string EXTENSION_DAT = ".dat";

        #endregion

        #region 列挙型宣言

        /// <summary>DGV Category列インデックス</summary>
        private enum emCategoryColumn
        {
            /// <summary>Category種別</summary>
            Category,
            /// <summary>設定ボタン</summary>
            Button,
            /// <summary>Image file数</summary>
            FileNum,
            /// <summary>CounterFile</summary>
            CounterFile,
            /// <summary>I0</summary>
            I0,
            /// <summary>I1</summary>
            I1,
            /// <summary>Average</summary>
            Average,
            /// <summary>Transmittance</summary>
            Transmittance
        }

        /// <summary>DGV Category行インデックス</summary>
        private enum emCategoryRow
        {
            /// <summary>DARK</summary>
            Dark = 0,
            /// <summary>Air</summary>
            Air,
            /// <summary>Cell</summary>
            Cell,
            /// <summary>Background</summary>
            Background
        }
        /// <summary>Category count</summary>
        private const int CATEGORY_COUNT = 4;

        /// <summary>datファイル設定DGV列インデックス</summary>
        private enum emSampleColumn
        {
            /// <summary>ID</summary>
            Id,
            /// <summary>単位アイコン</summary>
            Unit,
            /// <summary>サンプルファイル名</summary>
            File,
            /// <summary>Conc.</summary>
            Conc,
            /// <summary>Multi.</summary>
            Multi,
            /// <summary>平均CH値</summary>
            Average,
            /// <summary>透過率</summary>
            Trancmittance
        }

        #endregion

        #region メンバ

        /// <summary>メインフォームクラス</summary>
        private fmMain FORM_MAIN = null;
        /// <summary>設定クラス</summary>
        private clsSetup CLS_SETUP = null;
        /// <summary>ログ管理クラス</summary>
        private clsLog CLS_LOG = null;
        /// <summary>プロットユーザーコントロール</summary>
        private uclPlot UCL_PLOT = null;

        /// <summary>CounterFileを管理する</summary>
        private clsCategoryDataAll CategoryData;
        /// <summary>サンプルCategoryデータスト</summary>
        private List<clsCategoryDataInfo> m_arrCategorySample = null;

        /// <summary>Counter fileリスト</summary>
        private List<string> CounterFiles = null;

        /// <summary>Dgv制御チェンジ前内容</summary>
        private double m_dBeforeEnter;

        /// <summary>デバッグフラグ</summary>
        private bool m_bDebug;

        /// <summary>出力時の変換係数種別</summary>
        private emAbsBaseType m_emConversionFactorType;

        /// <summary>Dgv Edit Activeオブジェクト</summary>
        public DataGridView m_dgvActive;

        /// <summary>DGV編集エンターイベントチェンジ前文字列保存</summary>
        private string m_sBeforeEnter = "";
        /// <summary>DGV編集エンターイベント行インデックス保存</summary>
        private int m_iBeforeEnterIndex = -1;
        /// <summary>DGV編集後イベント行インデックス保存</summary>
        private int m_iSubSampleBefIndex = -1;

        /// <summary>Subtraction設定クラス</summary>
        private clsSubtractCondition3Info m_cSubtraction = new clsSubtractCondition3Info();

        /// <summary>減算条件ファイルリスト</summary>
        private List<string> m_arrSubtractSampeErr = new List<string>();
        /// <summary>サンプルList</summary>
        private List<clsSubtractSample> m_arrSubSample = new List<clsSubtractSample>();
        
        /// <summary>mWeightInputコントロールのEnable状態</summary>
        private bool[] m_arrDgvRowEnable = new bool[CATEGORY_COUNT] { true, true, true, true };
        /// <summary>mWeightInputコントロールのResult表示状態</summary>
        private bool[] m_arrDgvRowResultVisible = new bool[CATEGORY_COUNT];

        /// <summary>Counter取得限度</summary>
        private stSetDetector m_stCalibrationDetector = new stSetDetector();

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public uclSub3Control()
        {
            // Only the designer layout is built here; everything that needs the main form, the
            // setup object or the shared category data waits for init.
            this.InitializeComponent();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~uclSub3Control()
        {
            // Runs when the garbage collector finalizes the control. It drops the references to
            // the main form, setup, log, plot control and shared data, then disposes the four
            // grids and the two icon bitmaps drawn in init.
            this.FORM_MAIN = null;
            this.CLS_SETUP = null;
            this.CLS_LOG = null;
            this.UCL_PLOT = null;
            this.CategoryData = null;
            CounterFiles = null;

            this.dgvBackground.Dispose();
            this.dgvBackground = null;
            this.dgvCategory.Dispose();
            this.dgvCategory = null;
            this.dgvCellFile.Dispose();
            this.dgvCellFile = null;
            this.dgvSample.Dispose();
            this.dgvSample = null;
            // The images exist only after init has drawn them, so each one is checked for null
            // before it is disposed.
            if (this.pbxIndiv.Image != null)
            {
                pbxIndiv.Image.Dispose();
                this.pbxIndiv.Image = null;
            }
            if (this.pbxAllAve.Image != null)
            {
                pbxAllAve.Image.Dispose();
                this.pbxAllAve.Image = null;
            }
        }
        #endregion

        #region public メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="frm">メインフォーム</param>
        /// <param name="uclPlt">プロットユーザーコントロールクラス</param>
        /// <param name="cSet">設定クラス</param>
        /// <param name="cLog">ログ管理クラス</param>
        /// <param name="bDebug">デバッグフラグ</param>
        /// <param name="retCatAll">CounterFileクラスオブジェクト</param>
        /// <param name="retCounterFile">カウンターファイルリスト</param>
        public void init(Form frm, uclPlot uclPlt, clsSetup cSet, clsLog cLog, bool bDebug, ref clsCategoryDataAll retCatAll, ref List<string> retCounterFile)
        {
            // The cast throws InvalidCastException if frm is not an fmMain. CategoryData and
            // CounterFiles keep the same objects the caller passed, so changes made through either
            // side are visible to the other until one of them is replaced.
            FORM_MAIN = (fmMain)frm;
            CLS_SETUP = cSet;
            CLS_LOG = cLog;
            UCL_PLOT = uclPlt;
            CategoryData = retCatAll;
            CounterFiles = retCounterFile;
            m_bDebug = bDebug;

            // The control is narrowed from the designer width of 1057 to 575, just wide enough for
            // grpBase (548 wide at x = 7) and the Subtract button.
            this.Width = 575;
            this.grpBase.Width = 548;

            this.txtOutput.Text = "";
            // Each combo box is emptied and shows the "---" placeholder with no selection.
            // cmbFacility is then filled by the setup object, and cmbColI0 and cmbColI1 are filled
            // later when a facility arrives through recieveFacilityToOtherControl.
            this.cmbFacility.Items.Clear();
            this.cmbFacility.Text = DEF_STR;
            this.cmbFacility.SelectedIndex = -1;
            this.cmbColI0.Items.Clear();
            this.cmbColI0.Text = DEF_STR;
            this.cmbColI0.SelectedIndex = -1;
            this.cmbColI1.Items.Clear();
            this.cmbColI1.Text = DEF_STR;
            this.cmbColI1.SelectedIndex = -1;
            this.cmbSampleCounter.Items.Clear();
            this.cmbSampleCounter.Text = DEF_STR;
            this.cmbSampleCounter.SelectedIndex = -1;

            // The counter-file label starts at zero. The third argument of lblFileNum_SetText is
            // true here and on other reset paths, and false once real counts are shown.
            this.CLS_SETUP.setFacilityCmbBox(this.cmbFacility);
            clsGuiUtil.lblFileNum_SetText(lblCounterFileNum, 0, true);

            // Clearing the sample list and replacing m_cSubtraction means a repeated init discards
            // any files picked earlier, before load copies in the saved configuration.
            clsGuiUtil.dgv_Clear(dgvBackground);
            clsGuiUtil.dgv_Clear(dgvSample);
            clsGuiUtil.lblFileNum_SetText(lblSampleNum, dgvSample, 0, true);

            m_arrSubSample.Clear();
            m_cSubtraction = new clsSubtractCondition3Info();

            // dgvCategory_Init creates the four category rows that dgvCategory_SetAll fills below.
            // Of the eight columns, only CounterFile is left editable; it is the combo-box column
            // where the user picks a counter number.
            dgvCategory_Init();
            this.dgvCategory.AutoGenerateColumns = false;
            this.dgvCategory.Columns[(int)emCategoryColumn.Button].Resizable = DataGridViewTriState.False;	// 列幅調整不可
            this.dgvCategory.Columns[(int)emCategoryColumn.Button].ReadOnly = true;							// 編集不可
            this.dgvCategory.Columns[(int)emCategoryColumn.Category].Resizable = DataGridViewTriState.False;   // 列幅調整不可
            this.dgvCategory.Columns[(int)emCategoryColumn.Category].ReadOnly = true;							// 編集不可
            this.dgvCategory.Columns[(int)emCategoryColumn.FileNum].Resizable = DataGridViewTriState.False;	// 列幅調整不可
            this.dgvCategory.Columns[(int)emCategoryColumn.FileNum].ReadOnly = true;							// 編集不可
            this.dgvCategory.Columns[(int)emCategoryColumn.I0].Resizable = DataGridViewTriState.True;			// 列幅調整可
            this.dgvCategory.Columns[(int)emCategoryColumn.I0].ReadOnly = true;                                 // 編集不可
            this.dgvCategory.Columns[(int)emCategoryColumn.I1].Resizable = DataGridViewTriState.True;			// 列幅調整可
            this.dgvCategory.Columns[(int)emCategoryColumn.I1].ReadOnly = true;									// 編集不可
            this.dgvCategory.Columns[(int)emCategoryColumn.Average].Resizable = DataGridViewTriState.True;		// 列幅調整可
            this.dgvCategory.Columns[(int)emCategoryColumn.Average].ReadOnly = true;								// 編集不可
            this.dgvCategory.Columns[(int)emCategoryColumn.Transmittance].Resizable = DataGridViewTriState.True; // 列幅調整可
            this.dgvCategory.Columns[(int)emCategoryColumn.Transmittance].ReadOnly = true;						// 編集不可
            this.dgvCategory.Columns[(int)emCategoryColumn.CounterFile].Resizable = DataGridViewTriState.False; // 列幅調整不可
            this.dgvCategory.Columns[(int)emCategoryColumn.CounterFile].ReadOnly = false;						// 編集可
            // With bDef true, the rows show file counts and counter numbers but no average or
            // transmittance. Any category missing from CategoryData is created as an empty entry
            // here.
            this.dgvCategory_SetAll(true);

            // The current cell is cleared so that no row starts selected. The selection colours
            // set in dgvCategory_Init make a selected row look unselected anyway.
            clsGuiUtil.dgv_ClearSelection(dgvCategory);

            // CounterFiles must be non-null here, since ToArray is called on it. The combo items
            // are built from the current list, and COLOR_DGV_COUNTER_NON is the colour for a cell
            // with no counter chosen.
            string[] arrCmbItem = clsGuiUtil.getCounterCmbItemArr(CounterFiles.ToArray());
            clsGuiUtil.dgv_setCmbItem(this.dgvCategory, arrCmbItem, (int)emCategoryColumn.CounterFile, "CounterFile", 75, FORM_MAIN.COLOR_DGV_COUNTER_NON);

            // The image-file list under the category grid stays empty until a category row becomes
            // current.
            lstImageFile.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblFileNum, 0, true);

            // initStringColor has an empty body, so this call changes nothing.
            this.initStringColor();

            //ツールチップ
            this.ttpCounterFile.InitialDelay = 500;
            // Delays are in milliseconds. The counter-file tooltip appears after 0.5 s and stays
            // for 30 s, which leaves time to read the numbered list of paths built by
            // setCounterFileInTtp. The button tooltip appears after 1 s and stays for 10 s.
            // ShowAlways shows both even when the form is not active.
            this.ttpCounterFile.ReshowDelay = 1000;
            this.ttpCounterFile.AutoPopDelay = 30000;
            this.ttpCounterFile.ShowAlways = true;
            this.ttpBtn.InitialDelay = 1000;
            this.ttpBtn.ReshowDelay = 1000;
            this.ttpBtn.AutoPopDelay = 10000;
            this.ttpBtn.ShowAlways = true;
            this.ttpBtn.SetToolTip(btnOutputBrowse, "Browse");

            // initEvent subscribes every handler each time it runs, so init should run only once
            // per control instance.
            this.setCtrlZOrder();
            this.setTabIndex();
            this.initEvent();

            // The bitmap takes the picture box size, 11 by 11 pixels in the designer. The 14 by 14
            // fill starting at (1,1) is clipped at the bitmap edge, which leaves a transparent
            // one-pixel strip along the top and left of the legend icon.
            pbxIndiv.Image = new Bitmap(pbxIndiv.Width, pbxIndiv.Height);
            using (Graphics g = Graphics.FromImage(pbxIndiv.Image))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.FillRectangle(new SolidBrush(FORM_MAIN.COLOR_INDIV_ICON), 1, 1, 14, 14);
            }

            // Same drawing as the individual-plot icon, with the all-average colour; the two icons
            // sit beside the "Indivisual" and "AllAverage" labels.
            pbxAllAve.Image = new Bitmap(pbxAllAve.Width, pbxAllAve.Height);
            using (Graphics g = Graphics.FromImage(pbxAllAve.Image))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.FillRectangle(new SolidBrush(FORM_MAIN.COLOR_AVEALL_ICON), 1, 1, 14, 14);
            }
            // The Delete button for categories is hidden and disabled, and initEvent gives it no
            // handler.
            this.btnCategoryDelete.Enabled = false;
            this.btnCategoryDelete.Visible = false;
        }

        /// <summary>
        /// 設定内容を画面に読込
        /// </summary>
        public void load()
        {
            // The order matters: setConditionToConfig first loads the saved configuration into
            // m_cSubtraction (and may replace CounterFiles), then setControlToCondition shows that
            // condition. In the reverse order the controls would show the previous condition.
            this.setConditionToConfig();
            this.setControlToCondition();
        }

        #endregion

        #region private メソッド

        #region 画面設定

        /// <summary>
        /// 文字列、コントロールに色設定
        /// </summary>
        private void initStringColor()
        {
        }

        /// <summary>
        /// ZOrder設定
        /// </summary>
        private void setCtrlZOrder()
        {
            // Each BringToFront puts a control at the top of grpBase's z-order, so the last call
            // wins. pnlOutput (y 13, height 25, ending at 38) overlaps grpCounter at y 37, and
            // pnlCategory (y 77, height 194, ending at 271) overlaps grpFile at y 266. Both
            // later-raised controls draw over those five-pixel and one-pixel strips.
            this.grpCounter.BringToFront();
            this.pnlOutput.BringToFront();			// OnFoucs設定コントロール
            this.grpFile.BringToFront();
            this.pnlCategory.BringToFront();
            this.grpSample.BringToFront();
        }

        /// <summary>
        /// TabIndex設定
        /// </summary>
        private void setTabIndex()
        {
            // TabIndex is compared only among controls with the same parent, so the counter
            // restarts at 0 for each container. Here grpBase comes before btnSubtract at the top
            // level.
            int iTabIndex = 0;
            this.grpBase.TabIndex = iTabIndex++;
            this.btnSubtract.TabIndex = iTabIndex++;

            iTabIndex = 0;
            // Inside grpBase the tab order runs top to bottom: output path, counter settings,
            // category grid, Cell and Background files, then samples. The labels get no new index.
            this.pnlOutput.TabIndex = iTabIndex++;
            this.grpCounter.TabIndex = iTabIndex++;
            this.pnlCategory.TabIndex = iTabIndex++;
            this.grpFile.TabIndex = iTabIndex++;
            this.grpSample.TabIndex = iTabIndex++;

            iTabIndex = 0;
            // The nested blocks below give each panel or group its own sequence, for example
            // cmbFacility 0, btnCounterFile 1, cmbColI0 2 and cmbColI1 3 inside grpCounter.
            this.txtOutput.TabIndex = iTabIndex++;
            this.btnOutputBrowse.TabIndex = iTabIndex++;

            iTabIndex = 0;
            this.cmbFacility.TabIndex = iTabIndex++;
            this.btnCounterFile.TabIndex = iTabIndex++;
            this.cmbColI0.TabIndex = iTabIndex++;
            this.cmbColI1.TabIndex = iTabIndex++;

            iTabIndex = 0;
            this.dgvCategory.TabIndex = iTabIndex++;
            this.btnCategoryClear.TabIndex = iTabIndex++;
            this.btnCategoryDelete.TabIndex = iTabIndex++;

            iTabIndex = 0;
            this.dgvCellFile.TabIndex = iTabIndex++;
            this.btnCellFileBrowse.TabIndex = iTabIndex++;
            this.btnCellFileClear.TabIndex = iTabIndex++;
            this.dgvBackground.TabIndex = iTabIndex++;
            this.btnBackgroundBrowse.TabIndex = iTabIndex++;
            this.btnBackgroundClear.TabIndex = iTabIndex++;

            iTabIndex = 0;
            this.cmbSampleCounter.TabIndex = iTabIndex++;
            this.dgvSample.TabIndex = iTabIndex++;
            this.btnSampleBrowse.TabIndex = iTabIndex++;
            this.btnSampleClear.TabIndex = iTabIndex++;
            this.btnSampleDel.TabIndex = iTabIndex++;
        }

        /// <summary>
        /// イベント設定
        /// </summary>
        private void initEvent()
        {
            // Control Event
            this.btnOutputBrowse.Click += new EventHandler(this.btnFolderBrowse_Click);
            // The Cell and Background buttons share one Browse handler and one Clear handler.
            // Those handlers pick the category by the sender's Name string, so the designer names
            // "btnCellFileBrowse", "btnBackgroundBrowse", "btnCellFileClear" and
            // "btnBackgroundClear" must not change.
            this.btnCellFileBrowse.Click += new EventHandler(this.btnCategoryFileBrowse_Click);
            this.btnCellFileClear.Click += new EventHandler(this.btnCategoryFileClear_Click);
            this.btnBackgroundBrowse.Click += new EventHandler(this.btnCategoryFileBrowse_Click);
            this.btnBackgroundClear.Click += new EventHandler(this.btnCategoryFileClear_Click);
            this.btnSampleBrowse.Click += new EventHandler(this.btnSampleBrowse_Click);
            this.btnSampleClear.Click += new EventHandler(this.btnSampleClear_Click);
            this.btnSampleDel.Click += new EventHandler(this.btnSampleDel_Click);
            this.btnSubtract.Click += new EventHandler(this.btnSubtract_Click);
            this.btnCounterFile.Click += new EventHandler(this.btnCounterFile_Click);
            this.btnCategoryClear.Click += new EventHandler(this.btnCategoryClear_Click);

            // The output box uses the shared clsGuiUtil handlers for focus and drag-enter. The
            // drop itself goes to txtDir_DragDrop, which passes the dropped paths to clsGuiUtil.
            this.txtOutput.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.txtOutput.Leave += new EventHandler(clsGuiUtil.control_Leave);
            this.txtOutput.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
            this.txtOutput.DragDrop += new DragEventHandler(this.txtDir_DragDrop);
            // The facility and counter-column combos broadcast their selection to the other tabs
            // through the main form.
            this.cmbFacility.SelectedIndexChanged += new EventHandler(this.cmbFacility_SelectedIndexChanged);
            this.cmbColI0.SelectedIndexChanged += new EventHandler(this.cmbCol_SelectedIndexChanged);
            this.cmbColI1.SelectedIndexChanged += new EventHandler(this.cmbCol_SelectedIndexChanged);
            // dgvCellFile and dgvBackground get the same set of handlers. The grid Name decides
            // the category in the drop, key and value-changed handlers, so "dgvCellFile" and
            // "dgvBackground" are also fixed strings. Multi edits reach m_cSubtraction through
            // dgvCategoryFile_CellValueChanged.
            this.dgvCellFile.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvFile_CellBeginEdit);
            this.dgvCellFile.CellEndEdit += new DataGridViewCellEventHandler(this.dgvFile_CellEndEdit);
            this.dgvCellFile.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvEdit_CellFormatting);
            this.dgvCellFile.CellParsing += new DataGridViewCellParsingEventHandler(this.dgvEdit_CellParsing);
            this.dgvCellFile.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvFile_EditingControlShowing);
            this.dgvCellFile.DragDrop += new DragEventHandler(this.dgvCategoryFile_DragDrop);
            this.dgvCellFile.DragEnter += new DragEventHandler(clsGuiUtil.dgv_DragEnter);
            this.dgvCellFile.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dgvCategoryFile_PreviewKeyDown);
            this.dgvCellFile.CellValueChanged += new DataGridViewCellEventHandler(this.dgvCategoryFile_CellValueChanged);

            // The dgvBackground_... methods further down are not the ones attached here; this grid
            // uses the shared dgvCategoryFile_, dgvEdit_ and dgvFile_ handlers.
            this.dgvBackground.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvFile_CellBeginEdit);
            this.dgvBackground.CellEndEdit += new DataGridViewCellEventHandler(this.dgvFile_CellEndEdit);
            this.dgvBackground.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvEdit_CellFormatting);
            this.dgvBackground.CellParsing += new DataGridViewCellParsingEventHandler(this.dgvEdit_CellParsing);
            this.dgvBackground.CellValueChanged += new DataGridViewCellEventHandler(this.dgvCategoryFile_CellValueChanged);
            this.dgvBackground.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvFile_EditingControlShowing);
            this.dgvBackground.DragDrop += new DragEventHandler(this.dgvCategoryFile_DragDrop);
            this.dgvBackground.DragEnter += new DragEventHandler(clsGuiUtil.dgv_DragEnter);
            this.dgvBackground.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dgvCategoryFile_PreviewKeyDown);

            // dgvSample has no CellValueChanged handler. Its edits reach m_arrSubSample through
            // dgvFile_CellEndEdit and dgvSample_Leave, which both call setArrSubSampleList.
            this.dgvSample.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvFile_CellBeginEdit);
            this.dgvSample.CellEndEdit += new DataGridViewCellEventHandler(this.dgvFile_CellEndEdit);
            this.dgvSample.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvEdit_CellFormatting);
            this.dgvSample.CellParsing += new DataGridViewCellParsingEventHandler(this.dgvEdit_CellParsing);
            this.dgvSample.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvFile_EditingControlShowing);
            this.dgvSample.DragDrop += new DragEventHandler(this.dgvSample_DragDrop);
            this.dgvSample.DragEnter += new DragEventHandler(clsGuiUtil.dgv_DragEnter);
            this.dgvSample.Leave += new EventHandler(this.dgvSample_Leave);
            this.dgvSample.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dgvSample_PreviewKeyDown);

            // The category grid reacts to clicks on its Entry button column, to current-cell moves
            // (which fill the image list), and to value changes in the counter-number column.
            this.dgvCategory.CellContentClick += new DataGridViewCellEventHandler(this.dgvCategory_CellContentClick);
            this.dgvCategory.CurrentCellChanged += new EventHandler(this.dgvCategory_CurrentCellChanged);
            this.dgvCategory.Leave += new EventHandler(clsGuiUtil.dgv_Leave);
            this.dgvCategory.CellValueChanged += new DataGridViewCellEventHandler(this.dgvCategory_CellValueChanged);
        }
        #endregion

        #region File Input Function

        /// <summary>
        /// ファイルダイアログでdatファイル指定処理
        /// </summary>
        /// <param name="sPath">指定パス</param>
        /// <param name="bMulti">複数選択のとき = True　else False</param>
        /// <param name="retFiles">選択ファイル文字配列格納リスト</param>
        /// <param name="retErr">エラー文字列</param>
        /// <returns>True Or False</returns>
        private bool getDatFileToDialogBox(string sPath, bool bMulti, ref string[] retFiles, ref string retErr)
        {
            // On success retFiles holds the chosen path or paths; callers read arrFile[0] only
            // after a true result. In single mode a one-element array is created first so that
            // selectFileOne can write into element 0 by reference.
            bool bRtn = false;
            string sFilter = "dat file(*.dat)|*.dat";

            retFiles = null;
            if (bMulti)
            {
                bRtn = clsGuiUtil.selectFileMulti(sFilter, sPath, ref retFiles, ref retErr);
            }
            else
            {
                retFiles = new string[1];
                bRtn = clsGuiUtil.selectFileOne(sFilter, sPath, ref retFiles[0], ref retErr);
            }

            return bRtn;
        }

        /// <summary>
        /// 名称からCategoryDataInfoを取出す
        /// </summary>
        /// <param name="sUnit">ファイル名 or フォルダ名</param>
        /// <returns>CategoryDataInfoオブジェクト</returns>
        private clsCategoryDataInfo getCategorySampleToUnit(string sUnit)
        {
            // Returns null when no entry matches, including before the first subtraction, while
            // m_arrCategorySample is still null.
            clsCategoryDataInfo item = null;

            int idx = IndexOfSampleToUnit(sUnit);
            if (idx >= 0)
            {
                item = this.m_arrCategorySample[idx];
            }

            return item;
        }

        /// <summary>
        /// 名称からList Indexを求める
        /// </summary>
        /// <param name="sUnit">ファイル名 or フォルダ名</param>
        /// <returns>Index</returns>
        private int IndexOfSampleToUnit(string sUnit)
        {
            // An entry matches when its UnitName equals sUnit, or when the name without extension
            // of any of its Files equals sUnit. Both comparisons are ordinal and case-sensitive. A
            // UnitName match ends the whole scan, but the break after a file-name match leaves
            // only the inner loop, so later entries are still checked and a later match replaces
            // rtn.
            int rtn = -1;

            if (this.m_arrCategorySample != null)
            {
                for (int cnt = 0; cnt < this.m_arrCategorySample.Count; cnt++)
                {
                    if (sUnit.Equals(this.m_arrCategorySample[cnt].UnitName))
                    {
                        rtn = cnt;
                        break;
                    }
                    // 名前ちがうけど、該当するときのため
                    for (int cnt2 = 0; cnt2 < this.m_arrCategorySample[cnt].FileCount; cnt2++)
                    {
                        if (sUnit.Equals(clsCommonUtil.getFileNameWithoutExtension(this.m_arrCategorySample[cnt].Files[cnt2])))
                        {
                            rtn = cnt;
                            break;
                        }
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// サンプルリストに設定
        /// </summary>
        /// <param name="cSmp">追加サンプルクラス</param>
        private void setSubSampleData(clsSubtractSample cSmp)
        {
            // 同じファイルを2重登録しない
            int idx = 0;
            // idx counts entries until the first one with the same File, so it equals Count only
            // when there is no match. Example: three entries and no match gives idx = 3, and the
            // sample is appended. The comparison is ordinal, so paths that differ only in letter
            // case are both kept.
            for (int loopPc = 0; loopPc < m_arrSubSample.Count; loopPc++)
            {
                if (cSmp.File.Equals(m_arrSubSample[loopPc].File))
                {
                    break;
                }
                idx++;
            }
            if (idx >= m_arrSubSample.Count)
            {
                //サンプルファイル追加
                m_arrSubSample.Add(cSmp);
            }
        }

        /// <summary>
        /// CH制限値情報を設定する
        /// </summary>
        /// <param name="stDetecInfo">CH制限値情報</param>
        public void setDetectorInfo(stSetDetector stDetecInfo)
        {
            // The stored value supplies sImgExtension, which checkAddCategoryFile requires to be
            // non-empty and entryCategoryFile uses as the only extension in the image-file dialog.
            m_stCalibrationDetector = stDetecInfo;
        }

        /// <summary>
        /// Category平均データ処理
        /// </summary>
        /// <param name="sender">DoWorkイベントのオブジェクト</param>
        /// <param name="e">DoWorkイベント引数</param>
        /// <param name="bCell">True = cell使用,else = false</param>
        /// <param name="arrCounterFile">カウンター</param>
        /// <param name="cFacility">Facility</param>
        /// <param name="cCount0">カラム0</param>
        /// <param name="cCount1">カラム1</param>
        /// <returns>True or False</returns>
        private bool funcCategoryAverageData(object sender, DoWorkEventArgs e, bool bCell, string[] arrCounterFile, clsFacility cFacility, clsCounterFile cCount0, clsCounterFile cCount1)
        {
            // Runs on the progress dialog's BackgroundWorker thread before any sample is
            // subtracted. It returns false whenever checkRunProcCancel reports a cancel request,
            // and funcSubtract treats that as a cancelled run. It sets the facility on
            // CategoryData only if none is set yet, loads the counter file list, renames the
            // category units, loads channel averages from the Cell and Background dat files, and
            // copies each sample's category data into CategoryData.
            bool bRtn = false;
            string sMsg = "";
            var worker = (BackgroundWorker)sender;		// ProgressChanged発生のためのBackgroungWorker

            //--------------------------------------------------
            // 停止リクエストチェック
            //-------------------------------------------------- 
            if (!clsGuiUtil.checkRunProcCancel(worker, e))
            {
                return bRtn;
            }

            // These hold the chosen counter column names; they stay empty when the counter objects
            // are null.
            string sColName0 = "";
            string sColName1 = "";

            //　facilityセット
            if (!CategoryData.checkFacility())
            {
                CategoryData.setFacility(cFacility);
            }

            //　カウンターファイルセット
            CategoryData.setCounterFileInfo(arrCounterFile);

            if (cCount0 != null)
            {
                sColName0 = cCount0.Name;
            }
            if (cCount1 != null)
            {
                sColName1 = cCount1.Name;
            }

            //--------------------------------------------------
            // 停止リクエストチェック
            //-------------------------------------------------- 
            if (!clsGuiUtil.checkRunProcCancel(worker, e))
            {
                return bRtn;
            }

            #region Category 設定
            // Progress messages are tagged, tab-separated text passed as the worker's user state;
            // the progress dialog reads them.
            sMsg = "<cap>Category Processing...\t<novis>";
            worker.ReportProgress(0, sMsg);

            // カラムインデックス取得
            int iColIndex0 = this.CategoryData.getIndexToFacilityColName(sColName0);
            int iColIndex1 = this.CategoryData.getIndexToFacilityColName(sColName1);

            // Dark
            clsCategoryDataInfo data = this.CategoryData.getCategoryDataInfo(emFileCategory.Dark);
            // Dark and Air only get a unit name, and only when a counter file has been assigned.
            // The changed info is written back through setCategoryDataInfo.
            if (data.CounterFile.Length > 0)
            {
                data.UnitName = "DarkAve";
                this.CategoryData.setCategoryDataInfo(emFileCategory.Dark, data);
            }

            // Air
            data = this.CategoryData.getCategoryDataInfo(emFileCategory.Air);
            if (data.CounterFile.Length > 0)
            {
                data.UnitName = "AirAve";
                this.CategoryData.setCategoryDataInfo(emFileCategory.Air, data);
            }

            // Cell
            data = this.CategoryData.getCategoryDataInfo(emFileCategory.Cell);
            if (data.CounterFile.Length > 0)
            {
                data.UnitName = "CellAve";
                // For Cell, channel column 1 of the chosen dat file replaces the average channel
                // information, but only when that file yields at least one channel. Otherwise the
                // averages already held by the category are kept.
                clsCounterCh ch = clsDatUtil.getChInfoToDatFile(this.m_cSubtraction.Cell.File, 1);
                clsCounterCh ch2 = clsDatUtil.getChInfoToDatFile(this.m_cSubtraction.Cell.File, 2);
                if ((ch != null) && (ch.ChCount > 0))
                {
                    stChCount[] arrData = ch.getChAll();
                    data.setAverageChInfo(arrData);
                }
                this.CategoryData.setCategoryDataInfo(emFileCategory.Cell, data);
            }

            // Background
            data = this.CategoryData.getCategoryDataInfo(emFileCategory.Background);
            if (data.CounterFile.Length > 0)
            {
                data.UnitName = "BackAve";
                clsCounterCh ch = clsDatUtil.getChInfoToDatFile(this.m_cSubtraction.Background.File, 1);
                clsCounterCh ch2 = clsDatUtil.getChInfoToDatFile(this.m_cSubtraction.Background.File, 2);

                if ((ch != null) && (ch.ChCount > 0))
                {
                    stChCount[] arrData = ch.getChAll();
                    data.setAverageChInfo(arrData);
                }
                this.CategoryData.setCategoryDataInfo(emFileCategory.Background, data);
            }

            // sample
            sMsg = "<max>" + this.m_arrCategorySample.Count.ToString() + "\t" + "<cap>Category Processing...\t" + "<vis>";
            // This message sets the progress maximum to the sample count; each later
            // ReportProgress passes the number of samples done, not a percentage.
            worker.ReportProgress(0, sMsg);
            // Index cnt is used for both m_arrCategorySample and m_cSubtraction.Samples.
            // setSubtractionData builds both from m_arrSubSample in the same order, and that
            // alignment must hold whenever this runs.
            for (int cnt = 0; cnt < this.m_arrCategorySample.Count; cnt++)
            {
                //--------------------------------------------------
                // 停止リクエストチェック
                //--------------------------------------------------
                if (!clsGuiUtil.checkRunProcCancel(worker, e))
                {
                    return bRtn;
                }

                data = this.m_arrCategorySample[cnt];
                if (data.CounterFile.Length > 0)
                {
                    // The unit name is the sample's output file name without extension, with every
                    // "_sub" removed. For example "A12_sub" becomes "A12", and "X_sub_sub" becomes
                    // "X".
                    string sSampleName = clsCommonUtil.getFileNameWithoutExtension(this.m_cSubtraction.Samples[cnt].Output);
                    data.UnitName = sSampleName.Replace("_sub", "");
                    clsCounterCh ch = clsDatUtil.getChInfoToDatFile(this.m_cSubtraction.Samples[cnt].File, 1);
                    clsCounterCh ch2 = clsDatUtil.getChInfoToDatFile(this.m_cSubtraction.Samples[cnt].File, 2);
                    if ((ch != null) && (ch.ChCount > 0))
                    {
                        stChCount[] arrData = ch.getChAll();
                        data.setAverageChInfo(arrData);
                    }
                    // The sample slot in CategoryData is addressed by the same index cnt as the
                    // sample list.
                    this.CategoryData.setCategoryDataInfo(emFileCategory.Sample, data, cnt);
                }

                sMsg = "<cap>Category Processing...\t<vis>";
                worker.ReportProgress(cnt + 1, sMsg);
            }
            // The final report passes the full count, so the bar ends at its maximum.
            sMsg = "<cap>Category Process Done !\t<vis>";
            worker.ReportProgress(m_arrCategorySample.Count, sMsg);
            #endregion

            bRtn = true;

            return bRtn;
        }

        /// <summary>
        /// カウンターファイル設定
        /// </summary>
        /// <returns>カウンターファイル名</returns>
        private string[] setCounterFile()
        {
            // Builds the list of distinct counter-file paths used by the four category rows and by
            // the sample combo. A cell holds a one-based number into CounterFiles. Example: rows
            // "02", "02", "" and "01", sample "01", and CounterFiles [a, b] give [b, a]. Blank,
            // non-numeric ("---") and out-of-range values are skipped.
            string[] arrRtn = null;
            string sFile = "";
            int itCountNo = -1;
            List<string> arrCounterFile = new List<string>();

            arrCounterFile.Clear();

            // 平均値計算ファイル
            for (int loopCnt = 0; loopCnt < dgvCategory.Rows.Count; loopCnt++)
            {
                sFile = "";
                // A null cell value counts as blank; the text is trimmed before it is parsed.
                if (dgvCategory.Rows[loopCnt].Cells[(int)emCategoryColumn.CounterFile].Value != null)
                {
                    sFile = dgvCategory.Rows[loopCnt].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                    sFile = sFile.Trim();
                }
                if ((sFile.Length > 0) && (int.TryParse(sFile, out itCountNo)))
                {
                    // The grid shows one-based numbers, so "01" is index 0. The bounds check drops
                    // numbers past the end of the list.
                    itCountNo--;
                    if ((itCountNo >= 0) && (itCountNo < this.CounterFiles.Count))
                    {
                        sFile = this.CounterFiles[itCountNo];
                        int iIndex = arrCounterFile.IndexOf(sFile);
                        if (iIndex < 0)
                        {
                            arrCounterFile.Add(sFile);
                        }
                    }
                }
            }
            // SelectedItem must not be null here. btnSubtract_Click only reaches this through
            // setSubtractionData after checkSubtractionEntry has rejected a sample counter index
            // of -1.
            sFile = this.cmbSampleCounter.SelectedItem.ToString();
            if ((sFile.Length > 0) && (int.TryParse(sFile, out itCountNo)))
            {
                itCountNo--;
                if ((itCountNo >= 0) && (itCountNo < this.CounterFiles.Count))
                {
                    sFile = this.CounterFiles[itCountNo];
                    int iIndex = arrCounterFile.IndexOf(sFile);
                    if (iIndex < 0)
                    {
                        arrCounterFile.Add(sFile);
                    }
                }
            }

            // Array.Copy of the whole list gives the same array that ToArray already produced.
            arrRtn = new string[arrCounterFile.Count];
            System.Array.Copy(arrCounterFile.ToArray(), arrRtn, arrCounterFile.Count);

            return arrRtn;
        }

        /// <summary>
        /// 減算サンプルデータを処理
        /// </summary>
        private void setArrSubSampleList()
        {
            // Rebuilds m_arrSubSample from dgvSample so that typed or pasted Conc and Multi values
            // are kept. Each row becomes a new sample with Id equal to its row index and its unit
            // read again from the dat file.
            this.m_arrSubSample.Clear();
            clsSubtractSample cSmp;
            for (int cnt = 0; cnt < this.dgvSample.Rows.Count; cnt++)
            {
                // Every cell read below uses Value.ToString, so each cell must hold a value;
                // dgvSample_Set fills all seven columns of every row.
                cSmp = new clsSubtractSample();
                cSmp.Id = cnt;
                cSmp.File = this.dgvSample[(int)emSampleColumn.File, cnt].Value.ToString();
                cSmp.Unit = clsDatUtil.getUnitToDatFile(cSmp.File);

                double dConc = 0;
                double dMulti = 0;
                double dAverage = -1;
                double dTrancmitance = -1;
                // double.TryParse sets the out value to 0 when it fails, so a cell that does not
                // parse gives Conc or Multi 0. checkSubtractionEntry rejects 0 before a run.
                double.TryParse(this.dgvSample[(int)emSampleColumn.Conc, cnt].Value.ToString(), out dConc);
                double.TryParse(this.dgvSample[(int)emSampleColumn.Multi, cnt].Value.ToString(), out dMulti);
                if (!double.TryParse(this.dgvSample[(int)emSampleColumn.Average, cnt].Value.ToString(), out dAverage)) dAverage = -1;
                if (!double.TryParse(this.dgvSample[(int)emSampleColumn.Trancmittance, cnt].Value.ToString(), out dTrancmitance)) dTrancmitance = -1;

                string sPath = clsCommonUtil.chkPathEnd(this.txtOutput.Text.Trim());
                // Output here is only the file name, the dat name without its extension plus the
                // setup's subtraction extension. setSubtractionData adds the output folder later.
                string sSubOutput = clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(cSmp.File)) + CLS_SETUP.SubtractFileExtension;
                cSmp.Conc = dConc;
                cSmp.Multi = dMulti;
                cSmp.Output = sSubOutput;

                this.m_arrSubSample.Add(cSmp);
            }
        }

        /// <summary>
        /// 減算画面で管理しているデータを設定
        /// </summary>
        private void setSubtractionData()
        {
            // Copies the controls into m_cSubtraction just before a run and builds
            // m_arrCategorySample for the samples. It expects checkSubtractionEntry to have
            // passed: a facility selected, a Background row present and a sample counter chosen.
            // It returns early if the facility or a counter column cannot be resolved, and the
            // fields assigned before that point stay assigned.
            double dMulti = 0;
            string sFile = "";
            string sPath = clsCommonUtil.chkPathEnd(this.txtOutput.Text.Trim());
            clsFacility cFacility = null;
            clsCounterFile cColCounter0 = null;
            clsCounterFile cColCounter1 = null;
            string sSelectName = "";
            string sInColName0 = "";
            string sInColName1 = "";

            // The facility is looked up by the name shown in the combo.
            sSelectName = this.cmbFacility.SelectedItem.ToString();
            if (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(sSelectName, emFacilitySearch.Name, ref cFacility) == false)
            {
                clsCommonUtil.showMsg("Facility could not be retrieved.");
                return;
            }

            // The facility is stored before the column lookups, which use its Id.
            this.m_cSubtraction.Facility = cFacility;

            // Index 0 of each column combo is treated as no selection here, so the name is read
            // only from index 1 up.
            if (this.cmbColI0.SelectedIndex > 0)
            {
                sInColName0 = this.cmbColI0.SelectedItem.ToString();
            }

            if (this.cmbColI1.SelectedIndex > 0)
            {
                sInColName1 = this.cmbColI1.SelectedItem.ToString();
            }

            // The column name is resolved to its counter definition within the chosen facility; a
            // failed lookup ends the method without a message.
            if (sInColName0.Length > 0)
            {
                if (!CLS_SETUP.CLS_CONF_PRC.getCounterFileInfoToColName(cFacility.Id, sInColName0, ref cColCounter0))
                {
                    return;
                }
                this.m_cSubtraction.ColCounter0 = cColCounter0;
            }
            if (sInColName1.Length > 0)
            {
                if (!CLS_SETUP.CLS_CONF_PRC.getCounterFileInfoToColName(cFacility.Id, sInColName1, ref cColCounter1))
                {
                    return;
                }
                this.m_cSubtraction.ColCounter1 = cColCounter1;
            }

            // The output folder comes from the trimmed text after chkPathEnd, the same form used
            // for the sample output paths below.
            this.m_cSubtraction.Output = clsCommonUtil.chkPathEnd(this.txtOutput.Text.Trim());

            // Every run uses factor 1 with type None, replacing whatever load copied in from the
            // configuration; setConfigToCondition then saves these values.
            this.m_cSubtraction.ConversionFactor = 1;
            this.m_cSubtraction.ConversionFactorType = emAbsBaseType.None;
            // Cell
            bool bIsCell = false;
            sFile = "";
            dMulti = 0;
            // The Cell file is optional. With no Cell row, setCell("", 0) leaves an empty
            // Cell.File, and funcSubtract uses that to run without a cell.
            if (this.dgvCellFile.Rows.Count > 0)
            {
                bIsCell = true;
            }

            if (bIsCell)
            {
                // Row 0 is the only row these one-file grids ever hold (see dgvCategoryFile_Set).
                // A Multi that does not parse becomes 0.
                sFile = this.dgvCellFile.Rows[0].Cells[(int)emSampleColumn.File].Value.ToString().Trim();
                double.TryParse(this.dgvCellFile.Rows[0].Cells[(int)emSampleColumn.Multi].Value.ToString(), out dMulti);
            }
            this.m_cSubtraction.setCell(sFile, dMulti);

            // Background
            sFile = this.dgvBackground.Rows[0].Cells[(int)emSampleColumn.File].Value.ToString().Trim();
            // The Background row must exist; checkSubtractionEntry reports an empty Background
            // grid before this can run.
            double.TryParse(this.dgvBackground.Rows[0].Cells[(int)emSampleColumn.Multi].Value.ToString(), out dMulti);
            this.m_cSubtraction.setBackground(sFile, dMulti);

            // Sample
            this.m_cSubtraction.Samples = null;
            // Each sample gets a fresh copy with Id equal to its list position and a full output
            // path of folder, dat base name and subtraction extension.
            List<clsSubtractSample> arrSmp = new List<clsSubtractSample>();
            arrSmp.Clear();
            List<string> arrSmpFile = new List<string>();
            for (int loopPc = 0; loopPc < this.m_arrSubSample.Count; loopPc++)
            {
                clsSubtractSample cSmp = new clsSubtractSample();
                cSmp.Id = loopPc;
                cSmp.File = this.m_arrSubSample[loopPc].File;
                cSmp.Output = sPath + clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(cSmp.File)) + CLS_SETUP.SubtractFileExtension;
                cSmp.Conc = this.m_arrSubSample[loopPc].Conc;
                cSmp.Multi = this.m_arrSubSample[loopPc].Multi;
                arrSmp.Add(cSmp);
                arrSmpFile.Add(this.m_arrSubSample[loopPc].File);
            }
            // Samples is replaced as a whole, so it never keeps entries from a previous run.
            this.m_cSubtraction.Samples = arrSmp.ToArray();

            // カウンターファイル
            this.m_cSubtraction.setCounterFiles(this.setCounterFile());

            // Category設定
            string sNo = "";
            // For each category already present in CategoryData, the row's counter number and the
            // file it resolves to are stored. The cell must be non-null; dgvCategory_Set and
            // setControlToCounterFileData always write a string there.
            string sCountFile = "";
            if (CategoryData.DarkData != null)
            {
                sNo = this.dgvCategory.Rows[(int)emCategoryRow.Dark].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                sCountFile = getCounterFile(sNo);
                CategoryData.setCounterFile(emFileCategory.Dark, sNo, sCountFile);
            }
            if (CategoryData.AirData != null)
            {
                sNo = this.dgvCategory.Rows[(int)emCategoryRow.Air].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                sCountFile = getCounterFile(sNo);
                CategoryData.setCounterFile(emFileCategory.Air, sNo, sCountFile);
            }
            if (CategoryData.CellData != null)
            {
                sNo = this.dgvCategory.Rows[(int)emCategoryRow.Cell].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                sCountFile = getCounterFile(sNo);
                CategoryData.setCounterFile(emFileCategory.Cell, sNo, sCountFile);
            }
            if (CategoryData.BackgroundData != null)
            {
                sNo = this.dgvCategory.Rows[(int)emCategoryRow.Background].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                sCountFile = getCounterFile(sNo);
                CategoryData.setCounterFile(emFileCategory.Background, sNo, sCountFile);
            }
            // sample
            sNo = this.cmbSampleCounter.SelectedItem.ToString();
            // The sample counter number is kept on the condition for saving, and the per-sample
            // category data is rebuilt from the final m_arrSubSample. That order is needed,
            // because funcCategoryAverageData indexes both lists with the same counter.
            sCountFile = getCounterFile(sNo);
            this.m_cSubtraction.SampleCounterNo = sNo;
            this.setSampleCategoryData(this.m_arrSubSample.ToArray(), sNo, sCountFile);
        }

        /// <summary>
        /// 設定クラスの運用データ
        /// </summary>
        private void setConfigToCondition()
        {
            #region 減算設定
            // Writes the finished condition into the configuration; btnSubtract_Click calls this
            // only after a successful run. Background is assumed non-null. Cell is saved only when
            // present, so an older saved Cell entry survives when the condition has none.
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background = new clsSubtractFile(m_cSubtraction.Background.File, m_cSubtraction.Background.Conc, m_cSubtraction.Background.Multi);
            if (m_cSubtraction.Cell != null)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell = new clsSubtractFile(m_cSubtraction.Cell.File, m_cSubtraction.Cell.Conc, m_cSubtraction.Cell.Multi);
            }
            // The sample list is rebuilt from m_arrSubSample with file, Conc and Multi only. Ids
            // and output paths are not saved; setConditionToConfig works them out again on load.
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3OutputFolder = this.m_cSubtraction.Output;

            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3SampleCounterNo = this.m_cSubtraction.SampleCounterNo;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples = new List<clsSubtractFile>();
            for (int loopPc = 0; loopPc < this.m_arrSubSample.Count; loopPc++)
            {
                clsSubtractFile data = new clsSubtractFile(this.m_arrSubSample[loopPc].File, this.m_arrSubSample[loopPc].Conc, this.m_arrSubSample[loopPc].Multi);
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples.Add(data);
            }
            // The factor and type saved here are the values fixed in setSubtractionData. The
            // facility and column names are then pushed to the main form, so ColCounter0 and
            // ColCounter1 must both be set, as validation ensures.
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor = this.m_cSubtraction.ConversionFactor;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType = (int)this.m_cSubtraction.ConversionFactorType;

            // Facility
            FORM_MAIN.fSetConfigToCommonToControl(this.m_cSubtraction.Facility.Name, this.m_cSubtraction.ColCounter0.Name, this.m_cSubtraction.ColCounter1.Name);
            #endregion
        }

        /// <summary>
        /// 減算条件ファイルからサンプルCategoryデータ作成
        /// </summary>
        /// <param name="arrSample">サンプル条件</param>
        /// <param name="sCounterNo">カウンタ番号</param>
        /// <param name="sCounterFile">カウンタファイル名</param>
        private void setSampleCategoryData(clsSubtractSample[] arrSample, string sCounterNo, string sCounterFile)
        {
            // Builds one category entry per sample. A loadable dat file gives its image files, its
            // counter file (used if CategoryData knows it, else the chosen sample counter) and its
            // stored channel counts. When the dat has no channel block, CategoryData.setChCount
            // computes the counts. If the dat does not load, the sample file itself is the single
            // file with the chosen counter.
            this.m_arrCategorySample = new List<clsCategoryDataInfo>();
            for (int loopPc = 0; loopPc < arrSample.Length; loopPc++)
            {
                // UnitName starts as the full sample path. funcCategoryAverageData later changes
                // it to the output base name without "_sub".
                clsCategoryDataInfo cData = new clsCategoryDataInfo(null);
                cData.Category = emFileCategory.Sample;
                cData.UnitName = arrSample[loopPc].File;

                clsDatFile dat = new clsDatFile();
                if (dat.loadDatFile(arrSample[loopPc].File))
                {
                    cData.setFile(dat.ImageFiles);
                    // The lookup is by counter file name, so a dat written against another counter
                    // list still resolves if that file is in CategoryData.
                    clsCounterFileInfo cInfo = this.CategoryData.getCounterFileInfo(dat.CounterFile, emCounterFileSearch.FileNameToCounterData);
                    if (cInfo != null)
                    {
                        cData.CounterNo = cInfo.No;
                        cData.CounterFile = cInfo.FileName;
                    }
                    else
                    {
                        cData.CounterNo = sCounterNo;
                        cData.CounterFile = sCounterFile;
                    }
                    // Stored counts are used only when at least one channel is present. An empty
                    // but non-null channel block leaves the averages unset and does not fall back
                    // to setChCount.
                    if (dat.Ch != null)
                    {
                        if (dat.Ch.ChCount > 0)
                        {
                            stChCount[] arrCh = dat.Ch.getChAll();
                            cData.setAverageChInfo(arrCh);
                        }
                    }
                    else
                    {
                        // カウント数がない場合には読込
                        cData = this.CategoryData.setChCount(cData);
                    }
                }
                else
                {
                    cData.setFile(new string[] { arrSample[loopPc].File });
                    cData.CounterNo = sCounterNo;
                    cData.CounterFile = sCounterFile;
                    // setChCount returns the entry to keep, so the result is reassigned rather
                    // than assumed to change cData in place.
                    cData = this.CategoryData.setChCount(cData);
                }
                this.m_arrCategorySample.Add(cData);
            }
        }

        /// <summary>
        /// Categoryファイルを設定して、メインフォームに送信
        /// </summary>
        /// <param name="sFile">ファイル名</param>
        /// <param name="dMulti">MultiChi</param>
        /// <param name="emCat">ファイルカテゴリ</param>
        private void setCategoryDataAndSendMainForm(string sFile, double dMulti, emFileCategory emCat)
        {
            // 最初からtrue(ファイル未入力が対象としてfalseにすることはある)
            bool bEnableRow = true;
            // Recomputes whether the category row for a Cell or Background file stays editable,
            // then broadcasts the file and its category data to the other tabs with this tab as
            // the source. Callers pass only Cell or Background; any other category leaves
            // iIndexRow at -1, which is not a valid index for the arrays written below.
            bool bResVisibleRow = false;
            int iIndexRow = -1;

            // 行インデックス取得
            switch (emCat)
            {
                case emFileCategory.Cell:
                    iIndexRow = (int)emCategoryRow.Cell;
                    break;
                case emFileCategory.Background:
                    iIndexRow = (int)emCategoryRow.Background;
                    break;
            }

            // cCat stays null unless the file exists, has the .dat extension and is read by
            // checkCategoryDataEnableRow. A null cCat is still broadcast.
            clsCategoryDataInfo cCat = null;
            if (sFile.Length > 0)
            {
                if (clsCommonUtil.chkFileExists(sFile))
                {
                    if (clsCommonUtil.checkFileExtension(sFile, EXTENSION_DAT))
                    {
                        string sErr = "";
                        // The row is disabled only when the file is an Average-type dat whose
                        // counter file is already in CounterFiles. A dat of another type shows the
                        // error message and leaves the row enabled.
                        bEnableRow = this.checkCategoryDataEnableRow(sFile, emCat, ref cCat, ref sErr);

                        if (sErr.Length > 0)
                        {
                            clsCommonUtil.showMsg(sErr);
                        }
                    }
                }
            }
            else
            {
                // ファイル名がブランクのときは、enable可にしておく
                bEnableRow = true;
            }

            // Results for this row stay hidden until the next successful subtraction sets every
            // flag back to true.
            m_arrDgvRowEnable[iIndexRow] = bEnableRow;
            m_arrDgvRowResultVisible[iIndexRow] = bResVisibleRow;

            // The file and Multi go out first and the category data second. The file grids on this
            // tab are not changed here.
            FORM_MAIN.fSendCategoryFileToOtherControl(sFile, dMulti, emCat, emTabMainIndex.Subtract_3);
            FORM_MAIN.fSendCategoryDataToOtherControl(cCat, emTabMainIndex.Subtract_3);
        }

        /// <summary>
        /// dat ファイル設定、Cell、Background
        /// </summary>
        /// <param name="sFile">ファイル名</param>
        /// <param name="emCategory">カテゴリ</param>
        private bool setCategoryFile(string sFile, emFileCategory emCategory)
        {
            // Supplies the default Conc and Multi for a category and stores the file on the
            // condition. Cell and Background get Multi 1, so any earlier Multi is replaced. The
            // Sample defaults have no effect, because setCategoryFileData handles only Cell and
            // Background.
            bool bRtn = false;
            double dConc = 0;
            double dMulti = 0;
            switch (emCategory)
            {
                case emFileCategory.Cell:
                    dConc = 0;
                    dMulti = 1;
                    break;
                case emFileCategory.Background:
                    dConc = 0;
                    dMulti = 1;
                    break;
                case emFileCategory.Sample:
                    dConc = 1;
                    dMulti = 1;
                    break;
            }
            setCategoryFileData(emCategory, sFile, dConc, dMulti);

            return bRtn;
        }

        /// <summary>
        /// Category Data セット
        /// </summary>
        /// <param name="emCat">setId</param>
        /// <param name="sFile">ファイル名</param>
        /// <param name="dConc">濃度</param>
        /// <param name="dMulti">増幅率</param>
        private void setCategoryFileData(emFileCategory emCat, string sFile, double dConc, double dMulti)
        {
            // Only the file and Multi reach the condition; the Conc argument is not passed on.
            switch (emCat)
            {
                case emFileCategory.Cell:
                    this.m_cSubtraction.setCell(sFile, dMulti);
                    break;
                case emFileCategory.Background:
                    this.m_cSubtraction.setBackground(sFile, dMulti);
                    break;
            }
        }

        /// <summary>
        /// CounterFile Tooltip表示
        /// </summary>
        private void setCounterFileInTtp()
        {
            // Each counter file becomes one line, "[" + one-based number padded by
            // getDisitNumPadding + "] " + path, and lines are joined with CRLF. The numbers match
            // the ones shown in the CounterFile combos, so the tooltip on the entry button shows
            // which path each number stands for.
            string sFiles = "";
            for (int cnt = 0; cnt < this.CounterFiles.Count; cnt++)
            {
                if (sFiles.Length > 0) sFiles += "\r\n";
                sFiles += "[" + clsCommonUtil.getDisitNumPadding((cnt + 1).ToString(), "0", 2) + "] ";
                sFiles += this.CounterFiles[cnt];
            }
            this.ttpCounterFile.SetToolTip(this.btnCounterFile, sFiles);
        }

        /// <summary>
        /// フォームの値を更新
        /// </summary>
        private void setControlToCondition()
        {
            // Shows m_cSubtraction in the controls after load. Combo items are matched by exact
            // text, and a name that is not found selects index -1. The Cell and Background grids
            // and the enable flags are refreshed from the stored files, the sample grid is rebuilt
            // without results, and the category grid is redrawn last.
            int iSelIndex = -1;

            // Facility
            if (m_cSubtraction.Facility != null)
            {
                for (int loopPc = 0; loopPc < this.cmbFacility.Items.Count; loopPc++)
                {
                    if (this.m_cSubtraction.Facility.Name.Equals(this.cmbFacility.Items[loopPc].ToString()))
                    {
                        iSelIndex = loopPc;
                        break;
                    }
                }
                // A facility that is no longer in the list clears the selection rather than
                // keeping the old one.
                this.cmbFacility.SelectedIndex = iSelIndex;
            }
            //検出器1
            iSelIndex = -1;
            if (m_cSubtraction.ColCounter0 != null)
            {
                for (int loopPc = 0; loopPc < this.cmbColI0.Items.Count; loopPc++)
                {
                    if (this.m_cSubtraction.ColCounter0.Name.Equals(this.cmbColI0.Items[loopPc].ToString()))
                    {
                        iSelIndex = loopPc;
                        break;
                    }
                }
                // The column combos must already hold the facility's columns for the saved name to
                // match; otherwise the index becomes -1.
                this.cmbColI0.SelectedIndex = iSelIndex;
            }
            //検出器2
            iSelIndex = -1;
            if (m_cSubtraction.ColCounter1 != null)
            {
                for (int loopPc = 0; loopPc < this.cmbColI1.Items.Count; loopPc++)
                {
                    if (this.m_cSubtraction.ColCounter1.Name.Equals(this.cmbColI1.Items[loopPc].ToString()))
                    {
                        iSelIndex = loopPc;
                        break;
                    }
                }
                this.cmbColI1.SelectedIndex = iSelIndex;
            }

            // The counter combos are refreshed before the category data is compared below, so
            // counter numbers that no longer fit the list are already blanked.
            this.setControlToCounterFileData();
            // Output
            this.txtOutput.Text = this.m_cSubtraction.Output;

            // Cell
            string sErr = "";
            bool bEnableRow = true;
            clsCategoryDataInfo cCat = null;

            // A Cell or Background file is shown and checked only when the condition has a
            // non-empty path. Its enable flag is recomputed from the dat contents.
            if (m_cSubtraction.Cell != null)
            {
                if (this.m_cSubtraction.Cell.File.Length > 0)
                {
                    dgvCategoryFile_Set(this.dgvCellFile, emFileCategory.Cell, this.m_cSubtraction);
                    sErr = "";
                    cCat = null;
                    bEnableRow = this.checkCategoryDataEnableRow(this.m_cSubtraction.Cell.File, emFileCategory.Cell, ref cCat, ref sErr);
                    m_arrDgvRowEnable[(int)emCategoryRow.Cell] = bEnableRow;
                    if (cCat != null)
                    {
                        // The category read from the dat is sent to the other tabs only when
                        // CategoryData's current entry does not equal it. The source tab passed is
                        // Subtract_2.
                        if (!this.CategoryData.getCategoryDataInfo(cCat.Category).Equals(cCat))
                        {
                            FORM_MAIN.fSendCategoryDataToOtherControl(cCat, emTabMainIndex.Subtract_2);
                        }
                    }
                }
            }

            // Background
            if (m_cSubtraction.Background != null)
            {
                if (this.m_cSubtraction.Background.File.Length > 0)
                {
                    dgvCategoryFile_Set(this.dgvBackground, emFileCategory.Background, this.m_cSubtraction);
                    sErr = "";
                    cCat = null;
                    bEnableRow = this.checkCategoryDataEnableRow(this.m_cSubtraction.Background.File, emFileCategory.Background, ref cCat, ref sErr);
                    m_arrDgvRowEnable[(int)emCategoryRow.Background] = bEnableRow;
                    if (cCat != null)
                    {
                        if (!this.CategoryData.getCategoryDataInfo(cCat.Category).Equals(cCat))
                        {
                            FORM_MAIN.fSendCategoryDataToOtherControl(cCat, emTabMainIndex.Subtract_2);
                        }
                    }
                }
            }

            // サンプル
            this.m_arrSubSample.Clear();
            // The list is rebuilt through setSubSampleData, which drops repeated paths. The grid
            // is then filled in default mode with no average or transmittance.
            if (m_cSubtraction.Samples != null)
            {
                for (int cnt = 0; cnt < m_cSubtraction.Samples.Length; cnt++)
                {
                    this.setSubSampleData(m_cSubtraction.Samples[cnt]);
                }
                this.dgvSample_SetAll(true);
                clsGuiUtil.lblFileNum_SetText(lblSampleNum, this.dgvSample, this.m_arrSubSample.Count, false);
            }

            // The saved sample counter number is matched to the combo text; with no match or an
            // empty value the combo ends with no selection.
            int iIdx = -1;
            if (this.m_cSubtraction.SampleCounterNo.Length > 0)
            {
                for (int cnt = 0; cnt < this.cmbSampleCounter.Items.Count; cnt++)
                {
                    if (this.m_cSubtraction.SampleCounterNo.Equals(this.cmbSampleCounter.Items[cnt].ToString()))
                    {
                        iIdx = cnt;
                        break;
                    }
                }
            }
            this.cmbSampleCounter.SelectedIndex = iIdx;

            // The grid is redrawn before the enable colours are applied, because
            // dgvCategory_SetEnable reads the CounterFile cell values that dgvCategory_Set writes.
            dgvCategory_SetAll(true);
            dgvCategory_SetEnable();
        }

        /// <summary>
        /// カウンターファイル決定後に必要な処理を行う
        /// </summary>
        private void setControlToCounterFileData()
        {
            // Runs whenever CounterFiles changes. The combo column and the sample combo get new
            // items, then each row's counter number is read into a snapshot and written back blank
            // if it no longer names a file. Example: with two counter files, "03" becomes "", and
            // "02" is kept.
            clsGuiUtil.BeginUpdate(this.dgvCategory);

            // 種別
            this.dgvCategory_CounterFileSet();
            // サンプルCounter
            this.cmbSampleCounter_SetItem();
            // カウンターファイルを控える
            string[] data = new string[this.dgvCategory.Rows.Count];
            // All values are read before any are written. Each write raises CellValueChanged,
            // whose handler acts only while this tab is selected.
            for (int cnt = 0; cnt < this.dgvCategory.Rows.Count; cnt++)
            {
                data[cnt] = "";
                if (dgvCategory.Rows[cnt].Cells[(int)emCategoryColumn.CounterFile].Value != null)
                {
                    data[cnt] = dgvCategory.Rows[cnt].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                }
            }
            for (int cnt = 0; cnt < this.dgvCategory.Rows.Count; cnt++)
            {
                string sCounterFileNo = "";
                // checkCounterFileNo accepts whole numbers from 1 to the list length.
                if ((data[cnt].Length > 0) && (this.checkCounterFileNo(data[cnt])))
                {
                    sCounterFileNo = data[cnt];
                }
                this.dgvCategory.Rows[cnt].Cells[(int)emCategoryColumn.CounterFile].Value = sCounterFileNo;
            }

            // The label and tooltip are updated after EndUpdate so they show the final list.
            clsGuiUtil.lblFileNum_SetText(lblCounterFileNum, this.CounterFiles.Count, false);
            clsGuiUtil.EndUpdate(this.dgvCategory);
            // Tooltip設定
            this.setCounterFileInTtp();
        }

        /// <summary>
        /// カウンターファイルNoから取得
        /// </summary>
        /// <param name="retNo">カウンターNo</param>
        /// <param name="retFile">カウンターファイル名</param>
        /// <returns>カウンターファイル取得OK/NG</returns>
        private bool getCounterFileInfoToArray(ref string retNo, ref string retFile)
        {
            bool bRtn = false;
            // Fills in whichever of number and file is missing. The number-to-file path treats iNo
            // as one-based, and the file-to-number path gives a one-based "01" form.
            if ((retFile.Length == 0) && (retNo.Length > 0))
            {
                // Example: "03" with five counter files gives CounterFiles[2]. "07", "0" or "ab"
                // leave retFile empty, and the method returns false.
                int iNo = -1;
                if (int.TryParse(retNo, out iNo))
                {
                    if ((iNo > 0) && (iNo <= this.CounterFiles.Count))
                    {
                        retFile = this.CounterFiles[iNo - 1];
                    }
                }
            }

            if ((retFile.Length > 0) && (retNo.Length == 0))
            {
                // The file lookup is ordinal, so a path that differs in letter case gets no
                // number. A file at index 1 gives "02".
                int iNo = Array.IndexOf(CounterFiles.ToArray(), retFile);
                if (iNo >= 0)
                {
                    retNo = string.Format("{0:00}", (iNo + 1));
                }
            }

            // When both values came in non-empty, neither is checked against the other and the
            // result is true.
            if ((retFile.Length > 0) && (retNo.Length > 0))
            {
                bRtn = true;
            }

            return bRtn;
        }

        /// <summary>
        /// カウンターファイル保存
        /// </summary>
        /// <param name="retChange">ファイル名が更新されたか</param>
        /// <param name="retCategory">カテゴリデータ</param>
        /// <returns>保存OK/NG</returns>
        private bool entryCounterFile(ref bool retChange, ref clsCategoryDataInfo retCategory)
        {
            // Completes a category's counter number and file from each other and reports whether
            // either changed. The result is true when both end up non-empty, whether or not
            // anything changed.
            bool bRtn = false;
            retChange = false;
            string sNo = retCategory.CounterNo;
            string sFile = retCategory.CounterFile;

            if (getCounterFileInfoToArray(ref sNo, ref sFile))
            {
                // Only a real difference writes back and sets retChange, so callers can skip
                // broadcasting unchanged data.
                if ((!sNo.Equals(retCategory.CounterNo)) || (!sFile.Equals(retCategory.CounterFile)))
                {
                    retCategory.CounterNo = sNo;
                    retCategory.CounterFile = sFile;
                    retChange = true;
                }
                bRtn = true;
            }

            return bRtn;
        }

        /// <summary>
        /// ImageFileの数だけ設定
        /// </summary>
        /// <param name="retChange">change</param>
        /// <param name="retCat">category</param>
        /// <returns>T or F</returns>
        private bool entryImageFile(ref bool retChange, ref clsCategoryDataInfo retCat)
        {
            // Opens the image-file picker for a category, starting in the folder of its first file
            // when there is one. retChange is true whenever the dialog returns OK, even if the
            // same files were chosen again.
            bool bRtn = false;
            retChange = false;
            List<string> arrFile = new List<string>();
            string sPath = "";
            if ((retCat.Files != null) && retCat.Files.Length > 0)
            {
                if (retCat.Files[0].Length > 0)
                {
                    sPath = clsCommonUtil.getDirectoryName(retCat.Files[0]);
                }
            }
            // bPathChange is true here and is passed on to fmFileList.
            bRtn = entryCategoryFile(retCat.Category, sPath, retCat.Files, true, ref arrFile);
            if (bRtn)
            {
                retCat.setFile(arrFile.ToArray());
                retChange = true;
            }

            return bRtn;
        }

        /// <summary>
        /// categoryデータを入力
        /// </summary>
        /// <param name="emCat">Category</param>
        /// <param name="sPath">pathname</param>
        /// <param name="arrFiles">fileの配列</param>
        /// <param name="bPathChange">起動したpath</param>
        /// <param name="retFiles">イメージファイル名</param>
        /// <returns>OK or NG</returns>
        private bool entryCategoryFile(emFileCategory emCat, string sPath, string[] arrFiles, bool bPathChange, ref List<string> retFiles)
        {
            // Shows fmFileList preloaded with the current files and returns the user's list on OK.
            // The list passed in is cleared first and then replaced by a new list, so the caller's
            // own list object ends empty, and callers must use the returned reference.
            bool bRtn = false;
            retFiles.Clear();
            if ((arrFiles != null) && (arrFiles.Length > 0))
            {
                retFiles = new List<string>(arrFiles);
            }

            // The dialog offers only the detector's image extension; checkAddCategoryFile makes
            // sure it is set before this is reached from the grid.
            string[] arrExtension = new string[] { this.m_stCalibrationDetector.sImgExtension };
            fmFileList fSub = new fmFileList(CLS_LOG, emDatType.Abs, FORM_MAIN.COLOR_BACKGROUND, sPath, arrExtension, m_bDebug, bPathChange);
            // The title uses the enum name, for example "Dark image file select".
            string sTitle = emCat.ToString();
            fSub.Text = sTitle + " image file select";
            fSub.fSetInitOther(retFiles);

            DialogResult dret = fSub.ShowDialog(this);
            if (dret == DialogResult.OK)
            {
                // A new list is built from the dialog's entries, so the caller's data does not
                // share the dialog's collection.
                retFiles = new List<string>(fSub.ARR_LIST_ENTRY);
                bRtn = true;
            }

            // The dialog is disposed on both the OK and cancel paths.
            fSub.Dispose();
            fSub = null;
            return bRtn;
        }

        /// <summary>
        /// clsSubtractSampleクラスのオブジェクトを作成して設定する
        /// </summary>
        /// <param name="sOutputPath">減算出力パス</param>
        /// <param name="sFile">減算入力ファイル名</param>
        /// <param name="dConc">濃度</param>
        /// <param name="dMulti">増幅率</param>
        /// <returns>clsSubtractSampleクラス</returns>
        private clsSubtractSample convSubtractSample(string sOutputPath, string sFile, double dConc, double dMulti)
        {
            // Output is the file name only, the dat base name plus the setup's subtraction
            // extension; setSubtractionData adds the folder.
            string sSubOutput = clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(sFile)) + CLS_SETUP.SubtractFileExtension;

            // Id is the current list count, the position the sample takes if setSubSampleData
            // appends it.
            return new clsSubtractSample() { Id = m_arrSubSample.Count, Unit = clsDatUtil.getUnitToDatFile(sFile), File = sFile, Output = sSubOutput, Conc = dConc, Multi = dMulti };
        }

        /// <summary>
        /// datファイルリストから一括入力
        /// </summary>
        /// <param name="arrFile">選択ファイル</param>
        private void entryDatFileSampleList(string[] arrFile)
        {
            // Adds sample dat files from the browse dialog or a drop. Paths are ordered by
            // clsCommonUtil.sortList first, and a sort error stops the whole entry. Each existing
            // file gets Conc 1 and Multi 1 and skips paths already listed; files that do not exist
            // are collected and reported in one message.
            string sErr = "";
            //  エントリ順に並び替え
            List<string> arrSortFile = new List<string>();
            if (!clsCommonUtil.sortList(arrFile, ref arrSortFile, ref sErr))
            {
                clsCommonUtil.showMsg(sErr);
                return;
            }

            foreach (string sFile in arrSortFile.ToArray())
            {
                // Only existence is checked here, not the extension, so a dropped file of any type
                // that exists is added.
                if (clsCommonUtil.chkFileExists(sFile))
                {
                    string sPath = clsCommonUtil.chkPathEnd(this.txtOutput.Text.Trim());
                    clsSubtractSample item = convSubtractSample(sPath, sFile, 1, 1);
                    this.setSubSampleData(item);
                }
                else
                {
                    sErr += "- " + sFile + "\r\n";
                }
            }
            if (sErr.Length > 0)
            {
                clsCommonUtil.showMsg("Invalid file has been selected.\r\n\r\n" + sErr);
            }

            // The grid is rebuilt in default mode, so new rows show "---" for I1/I0 and
            // transmittance until the next run.
            this.dgvSample_SetAll(true);
            clsGuiUtil.lblFileNum_SetText(lblSampleNum, this.dgvSample, this.m_arrSubSample.Count, false);
        }

        /// <summary>
        /// 出力先を判定
        /// </summary>
        /// <param name="retErr">エラーメッセージ</param>
        /// <returns>True Or False</returns>
        private bool checkSubPath(ref string retErr)
        {
            // A true result means the output path passed checkEntryPath; a false result adds the
            // helper's text tagged "[Subtract output path]".
            retErr = "";

            bool bErrExist = true;
            string strErrBuf = "";
            string sPath = this.txtOutput.Text.Trim();

            sPath = clsCommonUtil.chkPathEnd(sPath);
            if (!clsCommonUtil.checkEntryPath(sPath, ref strErrBuf))
            {
                retErr += strErrBuf + "[Subtract output path]\r\n";
                bErrExist = false;
            }

            return bErrExist;
        }

        /// <summary>
        /// Sub サンプルファイル入力確認
        /// </summary>
        /// <returns>True or False</returns>
        private bool checkSubSample()
        {
            // Deletion needs at least one sample and a selected row. dgvSample uses full-row
            // selection, so SelectedRows follows the user's row choice.
            if (m_arrSubSample.Count == 0)
            {
                return false;
            }
            if (dgvSample.SelectedRows.Count == 0)
            {
                return false;
            }
            // Index is the grid row, which matches the m_arrSubSample position because
            // dgvSample_SetAll adds one row per entry in order.
            int idx = this.dgvSample.SelectedRows[0].Index;
            if (idx == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 減算条件入力判定
        /// </summary>
        /// <param name="retErr">エラー文字列</param>
        /// <returns>True Or False</returns>
        private bool checkSubtractionEntry(ref string retErr)
        {
            // Checks every input needed for a run and gathers all messages into retErr; the result
            // is true only when nothing failed. The output folder must exist, and a Cell file is
            // optional but must exist with a non-zero Multi when present. The Background file and
            // at least one sample are required with non-zero numbers. A facility and both columns,
            // counter numbers for each used category and the samples, and image files for each
            // used category are also required.
            retErr = "";
            bool bErrExist = true;
            string sFile = "";
            double dLength = -1;
            string sColName = "";
            bool bCell = false;

            // 出力先
            sFile = this.txtOutput.Text.Trim();
            // An empty path and a path that does not exist give different messages.
            if (sFile.Length == 0)
            {
                retErr += "- Please enter the [Output path].\r\n";
                bErrExist = false;
            }
            else if (!clsCommonUtil.chkDirExists(sFile))
            {
                bErrExist = false;
                retErr += "- Input the [Output path] is invalid.\r\n";
            }

            // Cell
            if (this.dgvCellFile.Rows.Count > 0)
            {
                bCell = true;
            }

            // The Cell checks run only when the Cell grid has a row; the same flag later skips the
            // Cell row in the counter and image checks.
            if (bCell)
            {
                sFile = this.dgvCellFile.Rows[0].Cells[(int)emSampleColumn.File].Value.ToString();

                if (!clsCommonUtil.chkFileExists(sFile))
                {
                    bErrExist = false;
                    retErr += "- Input the [Cell file] is invalid.\r\n";
                }
                // A Multi that does not parse and a Multi of exactly 0 give the same message.
                // Negative values pass.
                if (!double.TryParse(this.dgvCellFile.Rows[0].Cells[(int)emSampleColumn.Multi].Value.ToString(), out dLength))
                {
                    bErrExist = false;
                    retErr += "- Input the  [Cell Multi] is invalid.\r\n";
                }
                else if (dLength == 0)
                {
                    bErrExist = false;
                    retErr += "- Input the  [Cell Multi] is invalid.\r\n";
                }
            }

            // Bk
            if (this.dgvBackground.Rows.Count == 0)
            {
                bErrExist = false;
                retErr += "- Please entry the [Background file].\r\n";
            }
            else
            {
                sFile = this.dgvBackground.Rows[0].Cells[(int)emSampleColumn.File].Value.ToString();
                if (!clsCommonUtil.chkFileExists(sFile))
                {
                    bErrExist = false;
                    retErr += "- Input the [Background file] is invalid.\r\n";
                }
                if (!double.TryParse(this.dgvBackground.Rows[0].Cells[(int)emSampleColumn.Multi].Value.ToString(), out dLength))
                {
                    bErrExist = false;
                    retErr += "- Input the  [Background Multi] is invalid.\r\n";
                }
                else if (dLength == 0)
                {
                    bErrExist = false;
                    retErr += "- Input the  [Background Multi] is invalid.\r\n";
                }
            }

            // Sample
            if (this.dgvSample.Rows.Count == 0)
            {
                bErrExist = false;
                retErr += "- Please entry the [Sample file].\r\n";
            }
            else
            {
                // Conc and Multi follow the same rules as above.
                for (int cnt = 0; cnt < this.dgvSample.Rows.Count; cnt++)
                {
                    sFile = this.dgvSample.Rows[cnt].Cells[(int)emSampleColumn.File].Value.ToString();
                    if (!clsCommonUtil.chkFileExists(sFile))
                    {
                        bErrExist = false;
                        retErr += "- Input the [Sample file] is invalid.\r\n";
                    }
                    if (!double.TryParse(this.dgvSample.Rows[cnt].Cells[(int)emSampleColumn.Conc].Value.ToString(), out dLength))
                    {
                        bErrExist = false;
                        retErr += "- Input the  [Sample Conc] is invalid.\r\n";
                    }
                    else if (dLength == 0)
                    {
                        bErrExist = false;
                        retErr += "- Input the  [Sample Conc] is invalid.\r\n";
                    }
                    if (!double.TryParse(this.dgvSample.Rows[cnt].Cells[(int)emSampleColumn.Multi].Value.ToString(), out dLength))
                    {
                        bErrExist = false;
                        retErr += "- Input the  [Sample Multi] is invalid.\r\n";
                    }
                    else if (dLength == 0)
                    {
                        bErrExist = false;
                        retErr += "- Input the  [Sample Multi] is invalid.\r\n";
                    }

                    // The loop stops as soon as bErrExist is false. That includes the case where
                    // an earlier section has already failed, so at most one sample row is reported
                    // then.
                    if (!bErrExist)
                    {
                        break;
                    }
                }
            }

            // Facility
            sColName = "";
            sFile = "";
            // sFile is reused as a message buffer for the facility and column check.
            if (!clsGuiUtil.checkFacilityColEntry(this.cmbFacility, this.cmbColI0, this.cmbColI1, ref sFile))
            {
                retErr += sFile;
                bErrExist = false;
            }

            // Counterfile
            sFile = "";
            // Counter numbers in the category grid are checked first; the sample counter combo is
            // checked on its own, since it is not a grid row.
            if (!this.checkCounterFile(bCell, ref sFile))
            {
                bErrExist = false;
                retErr += sFile;
            }
            if (this.cmbSampleCounter.SelectedIndex == -1)
            {
                bErrExist = false;
                retErr += "- Please entry the counter file.[Sample].\r\n";
            }

            // CategoryFile
            sFile = "";
            // Every used category must have at least one image file in CategoryData.
            if (!this.checkCategoryImageFileEntry(bCell, ref sFile))
            {
                bErrExist = false;
                retErr += sFile;
            }

            return bErrExist;
        }

        /// <summary>
        /// カウンターファイル入力チェック
        /// </summary>
        /// <param name="bCell">セル使用のとき = True</param>
        /// <param name="retErr">エラー文字列</param>
        /// <returns>True Or False</returns>
        private bool checkCounterFile(bool bCell, ref string retErr)
        {
            // Checks the counter-number cell of each category row and gathers the category names
            // into two lists: one for entries that are missing or invalid, and one for entries
            // whose counter file does not exist on disk. Example: Dark blank and Air "09" with
            // five files, and Background's file deleted, give "- Please entry the counter
            // file.[Dark, Air]" followed by "- The counter file does not exist.[Background]", with
            // the names taken from getCategoryStr.
            bool bRtn = true;
            retErr = "";
            emFileCategory emCat = emFileCategory.None;
            List<string> arrInputErr = new List<string>();
            List<string> arrExistErr = new List<string>();
            string sNo = "";
            int iNo = -1;
            string sFilePath = "";
            bool bMsg = false;

            for (int rowCnt = 0; rowCnt < dgvCategory.Rows.Count; rowCnt++)
            {
                // Grid rows map to categories through getFileCategoryToDgvRow; the Cell row is
                // skipped when no Cell file is used.
                emCat = this.getFileCategoryToDgvRow(rowCnt);

                if (emCat.Equals(emFileCategory.Cell))
                {
                    if (!bCell)
                    {
                        continue;
                    }
                }

                sFilePath = CategoryData.getCategoryStr(emCat, false, true);

                // Null, empty, non-numeric and out-of-range values all fall into the input-error
                // list, each with continue so a row is reported once.
                if (dgvCategory.Rows[rowCnt].Cells[(int)emCategoryColumn.CounterFile].Value == null)
                {
                    bMsg = true;
                    arrInputErr.Add(sFilePath);
                    continue;
                }

                sNo = dgvCategory.Rows[rowCnt].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();

                if (sNo.Length == 0)
                {
                    bMsg = true;
                    arrInputErr.Add(sFilePath);
                    continue;
                }
                if (!int.TryParse(sNo, out iNo))
                {
                    bMsg = true;
                    arrInputErr.Add(sFilePath);
                    continue;
                }
                // The cell holds a one-based number, so "01" becomes index 0.
                iNo = iNo - 1;
                if ((iNo < 0) || (iNo >= CounterFiles.Count))
                {
                    bMsg = true;
                    arrInputErr.Add(sFilePath);
                    continue;
                }
                sNo = CounterFiles[iNo];
                // Only the file's existence is checked; its contents are not read here.
                if (!clsCommonUtil.chkFileExists(sNo))
                {
                    bMsg = true;
                    arrExistErr.Add(sFilePath);
                    continue;
                }
            }
            if (bMsg)
            {
                string sTx = "";
                // Each non-empty list becomes one line with the names separated by ", ".
                if (arrInputErr.Count > 0)
                {
                    sTx = "- Please entry the counter file.[";
                    for (int cnt = 0; cnt < arrInputErr.Count; cnt++)
                    {
                        if (cnt > 0)
                        {
                            sTx += ", ";
                        }
                        sTx += arrInputErr[cnt];
                    }
                    sTx += "]\r\n";
                }
                retErr += sTx;
                sTx = "";
                if (arrExistErr.Count > 0)
                {
                    sTx = "- The counter file does not exist.[";
                    for (int cnt = 0; cnt < arrExistErr.Count; cnt++)
                    {
                        if (cnt > 0)
                        {
                            sTx += ", ";
                        }
                        sTx += arrExistErr[cnt];
                    }
                    sTx += "]\r\n";
                }
                retErr += sTx;

                bRtn = false;
            }

            return bRtn;
        }

        /// <summary>
        /// Category画像ファイル入力有無判定
        /// </summary>
        /// <param name="bCell">セル使用のとき = True</param>
        /// <param name="retErr">エラーメッセージ</param>
        /// <returns>True Or False</returns>
        private bool checkCategoryImageFileEntry(bool bCell, ref string retErr)
        {
            // Reports every used category whose CategoryData entry has no image files, listing all
            // of them in one message. Cell is skipped when bCell is false.
            bool bRtn = true;
            retErr = "";
            bool bMsg = false;
            string sFilePath = "";
            string sNoInputErr = "";

            for (int cnt = 0; cnt < CATEGORY_COUNT; cnt++)
            {
                emFileCategory emCat = this.getFileCategoryToDgvRow(cnt);
                if (emCat.Equals(emFileCategory.Cell))
                {
                    if (!bCell)
                    {
                        continue;
                    }
                }

                // This relies on CategoryData having an entry for each row's category;
                // dgvCategory_SetAll creates any that are missing.
                clsCategoryDataInfo cFile = CategoryData.getCategoryDataInfo(emCat);
                sFilePath = cFile.getCategoryStr(false, true);
                if (cFile.FileCount == 0)
                {
                    bMsg = true;
                    if (sNoInputErr.Length > 0)
                    {
                        sNoInputErr += ", ";
                    }
                    sNoInputErr += sFilePath;
                }
            }
            if (bMsg)
            {
                retErr += "- Please entry the image file." + "[" + sNoInputErr + "]\r\n";
                bRtn = false;
            }

            return bRtn;
        }

        /// <summary>
        /// カウンターファイル登録Noチェック
        /// </summary>
        /// <param name="sNo">カウンターファイルNo</param>
        /// <returns>True or False</returns>
        private bool checkCounterFileNo(string sNo)
        {
            // True for a whole number from 1 to CounterFiles.Count. int.TryParse allows
            // surrounding spaces and a sign, so " 02" with two files passes, while "0", "3" and
            // "2.0" fail.
            bool bRtn = false;
            int iValue = 0;
            if (int.TryParse(sNo, out iValue))
            {
                if ((iValue > 0) && (CounterFiles.Count >= iValue))
                {
                    bRtn = true;
                }
            }

            return bRtn;
        }

        /// <summary>
        /// Category画像ファイル追加前チェック
        /// </summary>
        /// <param name="retErr">エラーメッセージ</param>
        /// <returns>T or F</returns>
        private bool checkAddCategoryFile(ref string retErr)
        {
            // Image files cannot be added to a category until a detector setting with an image
            // extension has arrived through setDetectorInfo.
            bool bRtn = true;
            retErr = "";

            if (this.m_stCalibrationDetector.sImgExtension.Length == 0)
            {
                bRtn = false;
                retErr += "- Please entry the detector setting.\r\n";
            }

            return bRtn;
        }

        /// <summary>
        /// datファイルが作成済みのもので、重複してないか
        /// </summary>
        /// <param name="sFile">登録ファイル名</param>
        /// <param name="emCat">登録Category</param>
        /// <param name="retCat">登録ファイルのdatファイル情報</param>
        /// <param name="retErr">エラーメッセージ</param>
        /// <returns>True Or False</returns>
        private bool checkCategoryDataEnableRow(string sFile, emFileCategory emCat, ref clsCategoryDataInfo retCat, ref string retErr)
        {
            // Reads a Cell or Background dat file and decides whether its category row stays
            // editable. The row is locked (false) only for an Average-type dat whose counter file
            // is in CounterFiles, because that dat already carries the category's files and
            // averages. For that type retCat gets a new entry with the current Id, category and
            // unit, plus the dat's image files, channel averages and counter file.
            bool bEnabli = true;
            retErr = "";
            retCat = null;

            clsDatFile cDat = new clsDatFile();
            // When the dat does not load, the result is true with a null retCat and no message.
            if (cDat.loadDatFile(sFile))
            {
                if (cDat.Type.Equals(emDatType.Average))
                {
                    clsCategoryDataInfo catData = null;
                    catData = CategoryData.getCategoryDataInfo(emCat);
                    if (catData != null)
                    {
                        retCat = new clsCategoryDataInfo(null);
                        retCat.Id = catData.Id;
                        retCat.Category = catData.Category;
                        retCat.UnitName = catData.UnitName;
                        retCat.setFile(cDat.ImageFiles);
                        retCat.CounterFile = cDat.CounterFile;
                        retCat.setChAveInfo(cDat.Ch);
                        // The counter file is kept on retCat only when CategoryData knows it, and
                        // then its number is copied too. Otherwise the file is blanked.
                        clsCounterFileInfo cInfo = CategoryData.getCounterFileInfo(cDat.CounterFile, emCounterFileSearch.FileNameToCounterData);
                        if (cInfo == null)
                        {
                            retCat.CounterFile = "";
                        }
                        else
                        {
                            retCat.CounterNo = cInfo.No;
                        }
                        int iNo = -1;
                        // The lock test looks at CounterFiles directly, so it can lock the row
                        // even when CategoryData did not know the counter file above.
                        iNo = CounterFiles.IndexOf(cDat.CounterFile);
                        if (iNo >= 0)
                        {
                            bEnabli = false;
                        }
                    }
                }
                else
                {
                    // Any other dat type keeps the row enabled and returns a message naming the
                    // type; callers decide whether to show it.
                    retErr = "This file is [" + cDat.Type.ToString() + "] dat file.";
                }
            }

            return bEnabli;
        }

        /// <summary>
        /// サンプル配列を更新
        /// </summary>
        private void updateArrSubtractSample()
        {
            // Renumbers the sample Ids to 0..n-1 after a removal, so the Ids shown in the grid
            // stay contiguous.
            for (int loopPc = 0; loopPc < this.m_arrSubSample.Count; loopPc++)
            {
                clsSubtractSample data = this.m_arrSubSample[loopPc];
                data.Id = loopPc;
                // Removing and reinserting at the same index stores the entry back into the list.
                // That matters if clsSubtractSample is a value type; for a reference type the Id
                // assignment alone is enough.
                this.m_arrSubSample.RemoveAt(loopPc);
                this.m_arrSubSample.Insert(loopPc, data);
            }
        }

        /// <summary>
        /// ログ文字列を設定する
        /// </summary>
        /// <param name="retArrLog">ログ格納リスト</param>
        private void setSubtractionLog(ref List<string> retArrLog)
        {
            // Writes a readable summary of the condition into retArrLog, which is emptied first.
            // It expects Background, Samples, Facility, both counter columns and the counter file
            // array to be set, as they are after setSubtractionData.
            retArrLog.Clear();
            string sLog = "";

            retArrLog.Add("Subtraction Setting.");
            retArrLog.Add(" - Output: " + this.m_cSubtraction.Output);
            sLog = " - Background: " + this.m_cSubtraction.Background.File;
            // Numbers use the format from getFormatToString(7).
            sLog += " Multi=" + this.m_cSubtraction.Background.Multi.ToString(clsCommonUtil.getFormatToString(7));
            retArrLog.Add(sLog);
            // The sample line shows the count through getFileNumStr, and one line per sample
            // follows with its Conc and Multi.
            retArrLog.Add(" - Sample: " + clsCommonUtil.getFileNumStr(this.m_cSubtraction.Samples.Length));
            for (int loopPc = 0; loopPc < this.m_cSubtraction.Samples.Length; loopPc++)
            {
                sLog = " -- " + this.m_cSubtraction.Samples[loopPc].File;
                sLog += " Conc=" + this.m_cSubtraction.Samples[loopPc].Conc.ToString(clsCommonUtil.getFormatToString(7));
                sLog += " Multi=" + this.m_cSubtraction.Samples[loopPc].Multi.ToString(clsCommonUtil.getFormatToString(7));
                retArrLog.Add(sLog);
            }
            // The Cell file is not logged.
            sLog = " - Facility: " + this.m_cSubtraction.Facility.Name;
            retArrLog.Add(sLog);
            sLog = " - I0: " + this.m_cSubtraction.ColCounter0.Name + ", I1: " + this.m_cSubtraction.ColCounter1.Name;
            retArrLog.Add(sLog);
            // The counter file count line is followed by one line per path.
            sLog = " - CounterFile: " + this.m_cSubtraction.CounterFile.Length.ToString();
            retArrLog.Add(sLog);
            for (int loopPc = 0; loopPc < this.m_cSubtraction.CounterFile.Length; loopPc++)
            {
                sLog = " -- " + this.m_cSubtraction.CounterFile[loopPc];
                retArrLog.Add(sLog);
            }
        }

        /// <summary>
        /// 設定クラスから画面設定へ
        /// </summary>
        private void setConditionToConfig()
        {
            #region 減算設定
            // Despite its name, this reads the saved configuration into m_cSubtraction: the output
            // folder, Cell and Background files, samples, sample counter, conversion factor,
            // facility, counter columns and counter files. setControlToCondition then shows the
            // result.
            this.m_cSubtraction.Output = this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3OutputFolder;

            // Cell and Background are replaced only when the configuration has them, so values
            // already on the condition otherwise remain.
            if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell != null)
            {
                this.m_cSubtraction.Cell = new clsSubtractFileInfo(this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.File, this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.Conc, this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.Multi);
            }
            if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background != null)
            {
                this.m_cSubtraction.Background = new clsSubtractFileInfo(this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.File, this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.Conc, this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.Multi);
            }

            // Samples are replaced only when the saved list has at least one entry; an empty or
            // missing list leaves the current samples.
            if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples != null)
            {
                List<clsSubtractSample> arrSmp = new List<clsSubtractSample>();
                if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples.Count > 0)
                {
                    for (int loopPc = 0; loopPc < this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples.Count; loopPc++)
                    {
                        // Entries with an empty path are skipped, and each Id keeps its
                        // configuration index, so Ids can have gaps; for example entries 0 and 2
                        // become Ids 0 and 2.
                        if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples[loopPc].File.Length > 0)
                        {
                            clsSubtractSample cSmp = new clsSubtractSample();
                            cSmp.Id = loopPc;
                            cSmp.File = this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples[loopPc].File;
                            emProcessUnit eUnit = clsDatUtil.getUnitToDatFile(this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples[loopPc].File);
                            cSmp.Unit = eUnit;
                            cSmp.Conc = this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples[loopPc].Conc;
                            cSmp.Multi = this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples[loopPc].Multi;
                            // Unlike setArrSubSampleList, Output here is a full path: the saved
                            // output folder plus the dat base name plus the subtraction extension.
                            cSmp.Output = clsCommonUtil.chkPathEnd(this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3OutputFolder) + clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples[loopPc].File)) + CLS_SETUP.SubtractFileExtension;
                            arrSmp.Add(cSmp);
                        }
                    }
                    this.m_cSubtraction.Samples = arrSmp.ToArray();
                }
            }

            // The conversion type is stored in the configuration as an int and cast back to the
            // enum.
            this.m_cSubtraction.SampleCounterNo = this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3SampleCounterNo;
            this.m_cSubtraction.ConversionFactor = this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor;
            this.m_cSubtraction.ConversionFactorType = (emAbsBaseType)this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType;

            // The facility is looked up by its saved Id, while the counter columns are looked up
            // by their saved names.
            clsFacility cFacility = null;
            if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId.Length > 0)
            {
                if (this.CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId, emFacilitySearch.Id, ref cFacility))
                {
                    this.m_cSubtraction.Facility = cFacility;
                    clsCounterFile cCounter = null;
                    // 検出器1
                    if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col0.Length > 0)
                    {
                        if (this.CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col0, emCounterFileSearch.Name, ref cCounter))
                        {
                            this.m_cSubtraction.ColCounter0 = cCounter;
                        }
                    }
                    // cCounter is reset so that a failed Col1 lookup cannot reuse the Col0 result.
                    cCounter = null;
                    // 検出器2
                    if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col1.Length > 0)
                    {
                        if (this.CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col1, emCounterFileSearch.Name, ref cCounter))
                        {
                            this.m_cSubtraction.ColCounter1 = cCounter;
                        }
                    }
                }
            }

            // A non-empty saved counter list replaces CounterFiles with a new list. From then on
            // this control no longer shares the list object passed to init.
            if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles != null)
            {
                if (this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count > 0)
                {
                    List<string> arrCFile = new List<string>();
                    for (int loopPc = 0; loopPc < this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count; loopPc++)
                    {
                        arrCFile.Add(this.CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles[loopPc].File);
                    }
                    this.m_cSubtraction.setCounterFiles(arrCFile.ToArray());
                    CounterFiles = new List<string>(arrCFile);
                }
            }
            #endregion
        }

        /// <summary>
        /// 減算処理
        /// </summary>
        /// <returns>True Or False</returns>
        private bool prcSubtract()
        {
            // Runs the subtraction through the modal fmProgress dialog, which drives
            // bwSubtract_DoWork. The result is false when the dialog returns Cancel (interrupted)
            // or Abort (its ErrMsg is shown), and true for any other result. Start and end lines
            // are always logged.
            bool bRtn = true;
            string sErrMsg = "";

            //減算処理
            CLS_LOG.WriteOneLine("-->> Subtraction Start.", true);

            // The empty first argument and the DoWork delegate are passed straight to fmProgress.
            var fCnt = new fmProgress("", bwSubtract_DoWork);

            fCnt.Text = "Subtraction";

            //処理実行
            var dret = fCnt.ShowDialog(this);
            // Cancel and Abort are told apart here; e.Cancel set inside the worker is one of the
            // routes the dialog has to a Cancel result.
            if (dret == DialogResult.Cancel)
            {
                sErrMsg = "Subtracting was interrupted.";
                bRtn = false;
            }
            else if (dret == DialogResult.Abort)
            {
                sErrMsg = fCnt.ErrMsg;
                bRtn = false;
            }
            // The dialog is disposed before any message is shown, so ErrMsg is read first.
            fCnt.Dispose();

            if (!bRtn)
            {
                clsCommonUtil.showMsg(sErrMsg);
                CLS_LOG.WriteOneLine("Err fSubtractionPrc.", true);
            }
            CLS_LOG.WriteOneLine("<<-- Subtraction End.", true);

            return bRtn;
        }

        /// <summary>
        /// 減算処理
        /// </summary>
        /// <param name="sender">DoWorkイベントのオブジェクト</param>
        /// <param name="e">DoWorkイベント引数</param>
        /// <returns>True Or False</returns>
        private bool funcSubtract(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread. The category averages are prepared first; the Cell and
            // Background data are loaded once; then each sample that has all its image files and a
            // usable transmittance is subtracted and written to its output file. A failed category
            // step, empty Cell or Background data, or a failed write sets e.Cancel and ends the
            // run. Samples whose data counts differ are collected in m_arrSubtractSampeErr for the
            // summary after the run.
            bool bRtn = false;
            var worker = (BackgroundWorker)sender;		// ProgressChanged発生のためのBackgroungWorker
            string sMsg = "";
            string strBuf = "";
            List<string> arrLog = new List<string>();
            List<clsPlotParam> arrPlot = new List<clsPlotParam>();

            arrLog.Clear();
            // The start time goes only to the console, not the log.
            strBuf = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " --> Subtraction Start";
            Console.WriteLine(strBuf);

            // The Cell is used only when a Cell file path is set; setSubtractionData leaves it
            // empty when the Cell grid has no row.
            bool bCell = false;
            if (m_cSubtraction.Cell.File.Length > 0)
            {
                bCell = true;
            }
            // A false result covers both a cancel request and any stop inside the category step;
            // either way this run is marked cancelled.
            if (!funcCategoryAverageData(sender, e, bCell, CounterFiles.ToArray(), this.m_cSubtraction.Facility, this.m_cSubtraction.ColCounter0, this.m_cSubtraction.ColCounter1))
            {
                e.Cancel = true;
                return bRtn;
            }

            // A temporary condition loads the data files. Clones are kept and the temporary object
            // is dropped, so the loaded data is read once per run.
            clsSubtractCondition3Info cSub = new clsSubtractCondition3Info();
            clsSubtractFileInfo cSubCell = null;
            clsSubtractFileInfo cSubBack = null;
            if (bCell)
            {
                sMsg = "<cap>CellFile Loading...\t";
                worker.ReportProgress(0, sMsg);
                cSub.setCell(this.m_cSubtraction.Cell.File, this.m_cSubtraction.Cell.Multi);
                // Empty Cell data stops the run without a message from here.
                if (cSub.Cell.Data.Length == 0)
                {
                    cSub = null;
                    e.Cancel = true;
                    return bRtn;
                }
                // The clone is the copy each sample clones again below, so the subtraction for one
                // sample cannot change what the next one starts from.
                cSubCell = cSub.Cell.Clone();
            }

            sMsg = "<cap>BackgroundFile Loading...\t";
            worker.ReportProgress(0, sMsg);
            cSub.setBackground(this.m_cSubtraction.Background.File, this.m_cSubtraction.Background.Multi);
            if (cSub.Background.Data.Length == 0)
            {
                cSub = null;
                e.Cancel = true;
                return bRtn;
            }
            cSubBack = cSub.Background.Clone();
            cSub = null;
            // The progress maximum becomes the sample count.
            sMsg = "<max>" + m_cSubtraction.Samples.Length.ToString() + "\t" + "<cap>Subtracting...\t" + "<vis>";
            worker.ReportProgress(0, sMsg);
            // The error list is cleared per run, so the summary lists only this run's samples.
            this.m_arrSubtractSampeErr.Clear();

            // The counter column names are turned into facility column indices once and used for
            // every transmittance and result below.
            int indexPC0 = this.CategoryData.getIndexToFacilityColName(this.m_cSubtraction.ColCounter0.Name);
            int indexPC1 = this.CategoryData.getIndexToFacilityColName(this.m_cSubtraction.ColCounter1.Name);

            for (int cnt = 0; cnt < m_cSubtraction.Samples.Length; cnt++)
            {
                // サンプルの処理可否を判定
                if (this.m_arrCategorySample[cnt].NoFiles.Length == 0)
                {
                    // Samples whose category lists image files that were not found are skipped
                    // here; getNoCounterFileListCategoryAll reports them after the run.
                    clsSubtract3Func subFunc = null;
                    // The sample transmittance must pass checkDoubleValueEnable; a sample that
                    // fails is skipped without a message.
                    double dSmpTrans = this.CategoryData.getTransmittance(this.m_arrCategorySample[cnt], indexPC0, indexPC1);

                    if (clsCommonUtil.checkDoubleValueEnable(dSmpTrans))
                    {
                        strBuf = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");
                        // Each sample gets its own subtraction object, built from the run's
                        // conversion type and factor and the Background data's output type.
                        subFunc = new clsSubtract3Func(m_cSubtraction.ConversionFactorType, cSubBack.OutputType, m_cSubtraction.ConversionFactor);
                        subFunc.Background = cSubBack.Clone();
                        // The Background transmittance comes from CategoryData, which
                        // funcCategoryAverageData has just refreshed.
                        subFunc.TransmittanceBack = this.CategoryData.getTransmittance(emFileCategory.Background, indexPC0, indexPC1);

                        if (cSubCell != null)
                        {
                            subFunc.UseCell = true;
                            subFunc.Cell = cSubCell.Clone();
                            subFunc.TransmittanceCell = this.CategoryData.getTransmittance(emFileCategory.Cell, indexPC0, indexPC1);
                        }
                        else
                        {
                            // ブランク
                            subFunc.UseCell = false;
                            // Without a Cell the subtraction runs in blank mode with a Cell
                            // transmittance of 0.
                            subFunc.TransmittanceCell = 0;
                        }

                        // Even a true result is checked for the "different number of data"
                        // message; such samples are listed as errors and no output is written for
                        // them.
                        if (subFunc.subtractSample(this.m_cSubtraction.Samples[cnt].File, this.m_cSubtraction.Samples[cnt].Conc, this.m_cSubtraction.Samples[cnt].Multi, dSmpTrans))
                        {
                            if (subFunc.ErrMsg.Equals("The number of data is different."))
                            {
                                this.m_arrSubtractSampeErr.Add(this.m_cSubtraction.Samples[cnt].File);
                            }
                            else
                            {
                                // The writer gets the Cell, Background and sample conditions (Conc
                                // -1 marks categories that have none), the output folder and file,
                                // the factor, the output type of the processed sample, and the
                                // subtracted data.
                                clsOutputSubtract3 outSub = new clsOutputSubtract3(this.FORM_MAIN.AppName, this.FORM_MAIN.Version);
                                outSub.setCategoryCondition(emFileCategory.Cell, this.m_cSubtraction.Cell.File, this.m_cSubtraction.Cell.Multi, -1);
                                outSub.setCategoryCondition(emFileCategory.Background, this.m_cSubtraction.Background.File, this.m_cSubtraction.Background.Multi, -1);
                                outSub.setCategoryCondition(emFileCategory.Sample, this.m_cSubtraction.Samples[cnt].File, this.m_cSubtraction.Samples[cnt].Multi, this.m_cSubtraction.Samples[cnt].Conc);
                                outSub.setOutputFile(this.m_cSubtraction.Output, this.m_cSubtraction.Samples[cnt].File);
                                outSub.ConversionFactor = this.m_cSubtraction.ConversionFactor;
                                outSub.ConversionFactorType = this.m_emConversionFactorType;
                                outSub.OutputType = subFunc.Sample.OutputType;
                                // Facility and column Id and name go into the output header; the
                                // first bool marks the I0 column.
                                outSub.setData(subFunc.Data);

                                outSub.setFacilityInfo(this.m_cSubtraction.Facility.Id, this.m_cSubtraction.Facility.Name);
                                outSub.setColInfo(true, this.m_cSubtraction.ColCounter0.Id, this.m_cSubtraction.ColCounter0.Name);
                                outSub.setColInfo(false, this.m_cSubtraction.ColCounter1.Id, this.m_cSubtraction.ColCounter1.Name);
                                // Dark
                                stCategoryOutputResult cRes = this.CategoryData.getOutputCategoryResult(emFileCategory.Dark, indexPC0, indexPC1);
                                // Category results go in the fixed order Dark, Air, optional Cell,
                                // Background, then the sample with its index; Air, Cell,
                                // Background and sample also get their transmittance.
                                outSub.setOutputCategoryResult(emFileCategory.Dark, cRes, 0);
                                // air
                                cRes = this.CategoryData.getOutputCategoryResult(emFileCategory.Air, indexPC0, indexPC1);
                                outSub.setOutputCategoryResult(emFileCategory.Air, cRes, 0);
                                outSub.TransmittanceAir = this.CategoryData.getTransmittance(emFileCategory.Air, indexPC0, indexPC1);
                                // Cell
                                if (bCell)
                                {
                                    cRes = this.CategoryData.getOutputCategoryResult(emFileCategory.Cell, indexPC0, indexPC1);
                                    outSub.setOutputCategoryResult(emFileCategory.Cell, cRes, 0);
                                    outSub.TransmittanceCell = this.CategoryData.getTransmittance(emFileCategory.Cell, indexPC0, indexPC1);
                                }
                                // Bk
                                cRes = this.CategoryData.getOutputCategoryResult(emFileCategory.Background, indexPC0, indexPC1);
                                outSub.setOutputCategoryResult(emFileCategory.Background, cRes, 0);
                                outSub.TransmittanceBackground = this.CategoryData.getTransmittance(emFileCategory.Background, indexPC0, indexPC1);
                                // Smp
                                cRes = this.CategoryData.getOutputCategoryResult(this.m_arrCategorySample[cnt], indexPC0, indexPC1);
                                outSub.setOutputCategoryResult(emFileCategory.Sample, cRes, cnt);
                                outSub.TransmittanceSample = this.CategoryData.getTransmittance(this.m_arrCategorySample[cnt], indexPC0, indexPC1);

                                // One failed write stops the whole run and marks it cancelled;
                                // samples processed before it keep their files.
                                bool bRet = outSub.outputData();
                                outSub = null;
                                if (!bRet)
                                {
                                    e.Cancel = true;
                                    return bRtn;
                                }

                                string sOutputFile = "";
                                string sErrMsg = "";

                                // After any written output all four rows may show results;
                                // btnSubtract_Click resets the flags to false before each run.
                                this.m_arrDgvRowResultVisible = new bool[CATEGORY_COUNT] { true, true, true, true };
                                // The new output file is loaded into the plot control; a load
                                // error resets the plot data before any parameters are applied.
                                this.UCL_PLOT.setPlotFile(this.m_cSubtraction.Samples[cnt].Output, ref arrPlot, ref sOutputFile, ref sErrMsg);
                                if (sErrMsg.Length > 0)
                                {
                                    this.UCL_PLOT.initPlotData();
                                }
                                // Plot parameters are set only when the file gave any.
                                if (arrPlot.Count > 0)
                                {
                                    this.UCL_PLOT.setPlotDataParam(arrPlot.ToArray());
                                }
                                // Excerpt設定
                                if (this.UCL_PLOT.checkExcerptValueType(emPlotType.Subtract))
                                {
                                    // Excerpt parameters are applied only when the plot control
                                    // reports a subtraction-type excerpt value.
                                    this.UCL_PLOT.setExcerptPlotParam();
                                }

                            }
                        }
                        else
                        {
                            if (subFunc.ErrMsg.Equals("The number of data is different."))
                            {
                                this.m_arrSubtractSampeErr.Add(this.m_cSubtraction.Samples[cnt].File);
                            }
                        }
                    }
                    //--------------------------------------------------
                    // 停止リクエストチェック
                    //-------------------------------------------------- 
                    if (!clsGuiUtil.checkRunProcCancel(worker, e))
                    {
                        // The cancel check runs after each sample that passed the image-file
                        // check; skipped samples do not check it.
                        return bRtn;
                    }
                    // The progress value is the loop index of the sample just handled.
                    sMsg = "<cap>Subtracting...\t<vis>";
                    worker.ReportProgress(cnt, sMsg);

                    subFunc = null;
                }
            }

            // The final report passes the full sample count, and the 250 ms pause keeps the last
            // message visible before the worker returns.
            sMsg = "<cap>All Complete!";
            worker.ReportProgress(this.m_cSubtraction.Samples.Length, sMsg);
            System.Threading.Thread.Sleep(250);

            bRtn = true;

            return bRtn;
        }

        /// <summary>
        /// 減算処理ハンドル
        /// </summary>
        /// <param name="sender">DoWorkイベントのオブジェクト</param>
        /// <param name="e">DoWorkイベント引数</param>
        private void bwSubtract_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The worker only forwards to funcSubtract; the bool result is ignored, and the
            // outcome reaches the dialog through e.Cancel and the worker's completion.
            var worker = (BackgroundWorker)sender;		// ProgressChanged発生のためのBackgroungWorker

            // 減算
            funcSubtract(sender, e);
        }

        /// <summary>
        /// カウンターファイル名取得
        /// </summary>
        /// <param name="sNo">カウンターファイルNo</param>
        /// <returns>カウンターファイル名</returns>
        private string getCounterFile(string sNo)
        {
            // Turns a one-based counter number into its path. Example: "03" with five files gives
            // CounterFiles[2]; blank, non-numeric or out-of-range input gives "".
            string sRtn = "";
            int iNo = -1;
            if (int.TryParse(sNo, out iNo))
            {
                iNo--;
                if ((iNo >= 0) && (iNo < this.CounterFiles.Count))
                {
                    sRtn = this.CounterFiles[iNo];
                }
            }

            return sRtn;
        }

        /// <summary>
        /// 存在しないカウンターファイル名一覧を取得
        /// </summary>
        /// <returns>カウンターファイル名一覧</returns>
        private string[] getNoCounterFileListCategoryAll()
        {
            // Collects the image files recorded as not found for the four categories and for every
            // sample category, keeping duplicates. A null category entry would throw here;
            // dgvCategory_SetAll creates one for each row.
            List<string> files = new List<string>();

            for (int cnt = 0; cnt < CATEGORY_COUNT; cnt++)
            {
                clsCategoryDataInfo catData = this.getCategoryDataToDgvRow(cnt);
                if (catData.NoFiles.Length > 0)
                {
                    files.AddRange(catData.NoFiles);
                }
            }
            // m_arrCategorySample must be non-null; it is built by setSubtractionData before every
            // run that leads here.
            for (int cnt = 0; cnt < m_arrCategorySample.Count; cnt++)
            {
                if (m_arrCategorySample[cnt].NoFiles.Length > 0)
                {
                    files.AddRange(m_arrCategorySample[cnt].NoFiles);
                }
            }

            return files.ToArray();
        }

        /// <summary>
        /// dgvインデックスからCategoryを取得
        /// </summary>
        /// <param name="iIndex">dgvインデックス</param>
        /// <returns>clsCategoryDataInfoクラスオブジェクト</returns>
        private clsCategoryDataInfo getCategoryDataToDgvRow(int iIndex)
        {
            // Combines the row-to-category mapping with CategoryData's lookup; the result can be
            // null when the category has no entry yet.
            emFileCategory emCat = emFileCategory.None;
            emCat = getFileCategoryToDgvRow(iIndex);
            clsCategoryDataInfo catData = null;
            catData = CategoryData.getCategoryDataInfo(emCat);

            return catData;
        }

        /// <summary>
        /// dgvインデックスからFileCategoryを取得
        /// </summary>
        /// <param name="iIndex">dgvインデックス</param>
        /// <returns>FileCategory</returns>
        private emFileCategory getFileCategoryToDgvRow(int iIndex)
        {
            // Rows 0 to 2 cast straight to emFileCategory, which assumes Dark, Air and Cell have
            // those values. Row 3 (Background) and above add one, so row 3 gives emFileCategory
            // value 4. Negative rows give None.
            emFileCategory eFile = emFileCategory.None;
            if (iIndex >= (int)emCategoryRow.Dark && iIndex < (int)emCategoryRow.Background)
            {
                eFile = (emFileCategory)iIndex;
            }
            else if (iIndex >= (int)emCategoryRow.Background)
            {
                eFile = (emFileCategory)(iIndex + 1);
            }
            return eFile;
        }

        #endregion

        #region 他コントロール間データ送受信

        /// <summary>
        /// 他のユーザーコントロールから
        /// カウンターファイル更新
        /// </summary>
        /// <param name="retCounterFile">カウンターファイル一欄</param>
        public void recieveCounterFileToOtherControl(List<string> retCounterFile)
        {
            // The received list replaces CounterFiles by reference and is loaded into CategoryData
            // before the combos, label and tooltip are rebuilt. dgvCategory_SetAll(true) hides any
            // displayed results while the counter numbers may have changed.
            this.CounterFiles = retCounterFile;
            this.CategoryData.setCounterFileInfo(this.CounterFiles.ToArray());
            this.setCounterFileInTtp();
            clsGuiUtil.lblFileNum_SetText(lblCounterFileNum, this.CounterFiles.Count, false);
            this.dgvCategory_CounterFileSet();
            this.dgvCategory_SetAll(true);
            // setControlToCounterFileData rebuilds the combo column again, blanks counter numbers
            // that no longer fit, and refreshes the sample combo.
            this.setControlToCounterFileData();
        }

        /// <summary>
        /// 他のユーザーコントロールから
        /// 各CategoryData情報と更新
        /// </summary>
        /// <param name="retCatAll">Cateoryデータ配列クラス</param>
        public void recieveCategoryDataToOtherControl(clsCategoryDataAll retCatAll)
        {
            // Takes over the category data sent by another tab and redraws the grid. With the
            // Calibration tab selected, bCatFlg is false, so rows whose result flag is set show
            // their averages; otherwise defaults are shown. The image-file list is cleared, and
            // the stored row enable states are applied again.
            bool bCatFlg = true;

            if (FORM_MAIN.SelectTabIndex == (int)emTabMainIndex.Calibration)
            {
                bCatFlg = false;
            }

            // The received object replaces CategoryData by reference, so later edits here act on
            // the sender's data.
            this.CategoryData = retCatAll;
            this.dgvCategory_SetAll(bCatFlg);
            lstImageFile.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblFileNum, 0, true);

            for (int cnt = 0; cnt < this.m_arrDgvRowEnable.Length; cnt++)
            {
                this.dgvCategory_SetEnable(cnt, this.m_arrDgvRowEnable[cnt]);
            }
        }

        /// <summary>
        /// 他のユーザーコントロールから
        /// Facility名を更新
        /// </summary>
        /// <param name="cFacility">Facilityクラス</param>
        public void recieveFacilityToOtherControl(clsFacility cFacility)
        {
            // Selects the received facility by name, then refills both column combos for it and
            // selects their first item. A null facility changes nothing.
            if (cFacility != null)
            {
                int iSelIndex = -1;
                for (int loopPc = 0; loopPc < this.cmbFacility.Items.Count; loopPc++)
                {
                    if (cFacility.Name.Equals(this.cmbFacility.Items[loopPc].ToString()))
                    {
                        iSelIndex = loopPc;
                        break;
                    }
                }

                // The index is assigned only when it differs, so no change event is raised for the
                // same selection.
                if (this.cmbFacility.SelectedIndex != iSelIndex)
                {
                    this.cmbFacility.SelectedIndex = iSelIndex;
                }

                // Clearing the column selections first means a facility that is not in the list
                // leaves both column combos empty.
                this.cmbColI0.SelectedIndex = -1;
                this.cmbColI1.SelectedIndex = -1;
                if (this.cmbFacility.SelectedIndex != -1)
                {
                    string sFacility = this.cmbFacility.SelectedItem.ToString();
                    // The trailing true argument goes to the setup helper that fills the items.
                    // Index 0 is then selected, and the rest of this control reads index 0 as no
                    // column.
                    CLS_SETUP.cmbCol_SetItem(this.cmbColI0, sFacility, true);
                    CLS_SETUP.cmbCol_SetItem(this.cmbColI1, sFacility, true);
                    this.cmbColI0.SelectedIndex = 0;
                    this.cmbColI1.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 他のユーザーコントロールから
        /// Counter名を更新
        /// </summary>
        /// <param name="iColFlg">0 = Count0, else = Count1</param>
        /// <param name="sColName">Count名</param>
        public void recieveColToOtherControl(int iColFlg, string sColName)
        {
            // iColFlg must be 0 or 1; any other value leaves cmb null and the loop below would
            // throw. The name is matched exactly, and no match selects -1.
            ComboBox cmb = null;
            switch (iColFlg)
            {
                case 0:
                    cmb = this.cmbColI0;
                    break;
                case 1:
                    cmb = this.cmbColI1;
                    break;
            }

            int iSelIndex = -1;
            for (int cnt = 0; cnt < cmb.Items.Count; cnt++)
            {
                if (sColName.Equals(cmb.Items[cnt].ToString()))
                {
                    iSelIndex = cnt;
                    break;
                }
            }
            cmb.SelectedIndex = iSelIndex;
            cmb = null;
        }

        /// <summary>
        /// 他のユーザーコントロールから
        /// カテゴリのファイルを更新
        /// </summary>
        /// <param name="sFile">ファイル名</param>
        /// <param name="emCategory">ファイル分類結果</param>
        public void recieveCategoryFileToOtherControl(string sFile, emFileCategory emCategory)
        {
            // Applies a Cell or Background file chosen on another tab: the condition gets the file
            // with the default Multi of 1, the one-row grid is rebuilt, and the row enable flag is
            // recomputed. emCategory must be Cell or Background; otherwise dgv stays null.
            DataGridView dgv = null;
            int iRowIndex = -1;
            switch (emCategory)
            {
                case emFileCategory.Cell:
                    dgv = this.dgvCellFile;

                    iRowIndex = (int)emCategoryRow.Cell;
                    break;
                case emFileCategory.Background:
                    dgv = this.dgvBackground;

                    iRowIndex = (int)emCategoryRow.Background;
                    break;
            }

            // setCategoryFile resets Multi to 1, so a Multi typed here earlier is not kept for the
            // new file.
            this.setCategoryFile(sFile, emCategory);
            dgvCategoryFile_Set(dgv, emCategory, this.m_cSubtraction);

            // The bounds check guards the flag array; checkCategoryDataEnableRow is also what
            // returns true for an empty path that does not load.
            if (iRowIndex >= 0 && iRowIndex < m_arrDgvRowEnable.Length)
            {
                string sErr = "";
                clsCategoryDataInfo cCat = null;
                bool bEnableRow = this.checkCategoryDataEnableRow(sFile, emCategory, ref cCat, ref sErr);
                m_arrDgvRowEnable[iRowIndex] = bEnableRow;
            }
        }

        #endregion

        #region ボタンクリック

        /// <summary>
        /// 出力フォルダ
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnFolderBrowse_Click(object sender, EventArgs e)
        {
            // Opens the folder picker from the directory part of the current text and writes the
            // picker's result back into the box, then returns focus to it.
            string sPath = "";
            string sRtnPath = "";

            sPath = this.txtOutput.Text.Trim();
            if (sPath.Length > 0) { sPath = clsCommonUtil.getDirectoryName(sPath); }
            clsGuiUtil.selectFolder(sPath, ref sRtnPath);

            this.txtOutput.Text = sRtnPath;
            this.txtOutput.Focus();
        }

        /// <summary>
        /// Cell・Background fileを削除
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnCategoryFileClear_Click(object sender, EventArgs e)
        {
            // Clears the Cell or Background file after a Yes/No confirmation. The category comes
            // from the sender's Name; dgvCategoryFile_PreviewKeyDown also calls this with a null
            // e. Nothing happens when the grid already has no row.
            Button btn = (Button)sender;
            emFileCategory emCat = emFileCategory.None;
            DataGridView dgv = null;
            string sDisp = "";
            string sMsg = "";

            switch (btn.Name)
            {
                case "btnCellFileClear":
                    emCat = emFileCategory.Cell;
                    dgv = dgvCellFile;
                    break;
                case "btnBackgroundClear":
                    emCat = emFileCategory.Background;
                    dgv = dgvBackground;
                    break;
            }
            // The display name is fetched before the null check; an unknown button leaves emCat at
            // None.
            sDisp = CategoryData.getCategoryStr(emCat, false, false);

            if (dgv == null) return;

            if (dgv.Rows.Count == 0)
            {
                return;
            }

            sMsg = sDisp + " file clear?";
            if (clsCommonUtil.showMsg(sMsg, 3) == DialogResult.Yes)
            {
                switch (emCat)
                {
                    case emFileCategory.Cell:
                        this.m_cSubtraction.setCell("", 0);
                        break;
                    case emFileCategory.Background:
                        this.m_cSubtraction.setBackground("", 0);
                        break;
                }

                // An empty file re-enables the row and broadcasts the cleared file and a null
                // category to the other tabs.
                this.setCategoryDataAndSendMainForm("", 0, emCat);
            }
        }

        /// <summary>
        /// Cell・Background browse fileを表示
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnCategoryFileBrowse_Click(object sender, EventArgs e)
        {
            // Picks one dat file for Cell or Background, chosen by the sender's Name, and
            // broadcasts it with Multi 1.0. The grid here is not updated directly.
            Button btn = (Button)sender;
            string sErrBuf = "";
            string[] arrFile = null;
            string sPath = "";
            emFileCategory emCat = emFileCategory.None;

            if (getDatFileToDialogBox(sPath, false, ref arrFile, ref sErrBuf))
            {
                switch (btn.Name)
                {
                    case "btnCellFileBrowse":
                        emCat = emFileCategory.Cell;
                        break;
                    case "btnBackgroundBrowse":
                        emCat = emFileCategory.Background;
                        break;
                }
                this.setCategoryDataAndSendMainForm(arrFile[0], 1.0, emCat);
            }
        }

        /// <summary>
        /// Background dat file browse button Click
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnBackgroundBrowse_Click(object sender, EventArgs e)
        {
            // Picks one Background dat file and accepts it only when its path starts with
            // chkPathEnd(sPath). On acceptance the Background is set with Multi 1 and the grid is
            // redrawn.
            string sErrBuf = "";
            string[] arrFile = null;
            string sPath = "";

            if (getDatFileToDialogBox(sPath, false, ref arrFile, ref sErrBuf))
            {
                string sDataPath = clsCommonUtil.chkPathEnd(sPath);

                // データフォルダ出ない場合は登録不可
                if (!arrFile[0].StartsWith(sDataPath))
                {
                    clsCommonUtil.showMsg("Please specify the file in the [Input data path].");
                    return;
                }

                // The unit is read from the dat file and the value is discarded.
                clsDatUtil.getUnitToDatFile(arrFile[0]);
                this.m_cSubtraction.setBackground(arrFile[0], 1);
                dgvBackground_Set();
                dgvBackground.Focus();
            }
        }

        /// <summary>
        /// sample browse button Click
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnSampleBrowse_Click(object sender, EventArgs e)
        {
            // Multi-select picker for samples; the chosen paths go through entryDatFileSampleList,
            // which orders them, removes repeats and refreshes the grid.
            string[] arrFile = null;
            string sErrBuf = "";
            string sPath = "";

            if (getDatFileToDialogBox(sPath, true, ref arrFile, ref sErrBuf))
            {
                this.entryDatFileSampleList(arrFile);
                dgvSample.Focus();
            }
        }
        #endregion

        #region dgv event

        #region dat file drag dropイベント
        /// <summary>
        /// dat file dragan dorop event
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvCategoryFile_DragDrop(object sender, DragEventArgs e)
        {
            // Drops are ignored while the setup's AUTORUN_ON flag is set. Exactly one .dat file is
            // accepted and sent through setCategoryDataAndSendMainForm with Multi 1.0. Dropping
            // the file the grid already shows does nothing.
            if (CLS_SETUP.AUTORUN_ON) return;

            DataGridView dgv = (DataGridView)sender;
            emFileCategory emCat = emFileCategory.None;
            List<string> arrErrBuf = new List<string>();
            arrErrBuf.Clear();

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] sPathFileArray = null;
                string sPath = "";
                //ファイル、フォルダパスをすべて取得する
                sPathFileArray = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                // More than one path ends the drop with a message, before any file is checked.
                if (sPathFileArray.Length > 1)
                {
                    //複数選択はエラー
                    clsCommonUtil.showMsg("Multiple file has been specified.");
                    return;
                }
                foreach (string sPathFile in sPathFileArray)
                {
                    if (clsCommonUtil.checkFileExtension(sPathFile, EXTENSION_DAT))
                    {
                        string sHis = "";
                        // The current file is read from row 0 only when that row exists and holds
                        // a value.
                        if ((dgv.Rows.Count > 0) && (dgv.Rows[0].Cells[(int)emSampleColumn.File].Value!= null))
                        {
                            sHis = dgv.Rows[0].Cells[(int)emSampleColumn.File].Value.ToString();
                        }
                        if (!sHis.Equals(sPathFile))
                        {
                            switch (dgv.Name)
                            {
                                case "dgvCellFile":
                                    emCat = emFileCategory.Cell;
                                    break;
                                case "dgvBackground":
                                    emCat = emFileCategory.Background;
                                    break;
                            }
                            // The category comes from the grid Name; any other name leaves None.
                            this.setCategoryDataAndSendMainForm(sPathFile, 1.0, emCat);
                        }
                    }
                    else
                    {
                        sPath += "- " + sPathFile + "\r\n";
                    }
                }
                // Paths without the .dat extension are listed in one message.
                if (sPath.Length > 0)
                {
                    clsCommonUtil.showMsg("Invalid file has been selected.\r\n\r\n" + sPath);
                }
            }
        }

        /// <summary>
        /// Category・Cell・Background file DataGridView Set Data
        /// </summary>
        /// <param name="dgv">DataGridView</param>
        /// <param name="emCat">category</param>
        /// <param name="cSub">SubtractCondition</param>
        private void dgvCategoryFile_Set(DataGridView dgv, emFileCategory emCat, clsSubtractCondition3Info cSub)
        {
            // Clears a Cell or Background grid and, only when a file is set, adds one row: Id
            // "000", the unit icon, the path, "---" in the Conc column and Multi formatted with
            // getFormatToString(3). The columns follow the emSampleColumn order, so the first five
            // columns of these grids must stay in that order.
            clsGuiUtil.dgv_Clear(dgv);
            string sFile = "";
            string sMulti = "";
            string sMultiHis = "";
            emProcessUnit emUnit = emProcessUnit.None;
            Bitmap bmpUnit;

            switch (emCat)
            {
                case emFileCategory.Cell:
                    sFile = cSub.Cell.File;
                    emUnit = cSub.Cell.Unit;
                    sMulti = DEF_STR;
                    double sValue = cSub.Cell.Multi;
                    sMultiHis = sValue.ToString(clsCommonUtil.getFormatToString(3));
                    break;
                case emFileCategory.Background:
                    sFile = cSub.Background.File;
                    emUnit = cSub.Background.Unit;
                    sMulti = DEF_STR;
                    sMultiHis = cSub.Background.Multi.ToString(clsCommonUtil.getFormatToString(3));
                    break;
            }
            // The icon is 13 by 13 pixels, the size fGetUnitIcon draws into for these grids and
            // for dgvSample.
            bmpUnit = new Bitmap(13, 13);
            if (sFile.Length > 0)
            {
                bmpUnit = FORM_MAIN.fGetUnitIcon(bmpUnit, emUnit);
                dgv.Rows.Add();
                dgv.Rows[0].Cells[(int)emSampleColumn.Id].Value = "000";
                dgv.Rows[0].Cells[(int)emSampleColumn.Unit].Value = bmpUnit;
                dgv.Rows[0].Cells[(int)emSampleColumn.File].Value = sFile;
                dgv.Rows[0].Cells[(int)emSampleColumn.Conc].Value = sMulti;      // ブランク
                // Multi is stored as formatted text; the N3 column format does not change a string
                // value.
                dgv.Rows[0].Cells[(int)emSampleColumn.Multi].Value = sMultiHis;
            }
        }

        /// <summary>
        /// Category Cell, Background 増幅率プロットファイル変更
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvCategoryFile_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Copies an edited Multi from the Cell or Background grid into the condition. It reads
            // the current cell rather than the event's cell, and it applies the value only when
            // row 0 still shows the condition's file and the value differs. A value that does not
            // parse becomes 0.
            DataGridView dgv = (DataGridView)sender;
            if (dgv.CurrentCell == null) return;

            if (e.ColumnIndex == (int)emSampleColumn.Multi)
            {
                double dSt = 0;
                // A null current value would throw here; rows built by dgvCategoryFile_Set always
                // fill the Multi cell.
                double.TryParse(dgv.CurrentCell.Value.ToString(), out dSt);

                string sFile = this.dgvCategoryFile_getData(dgv, 0, (int)emSampleColumn.File);
                switch (dgv.Name)
                {
                    case "dgvCellFile":
                        // The file check keeps a grid showing an older file from changing the
                        // Multi of the file now on the condition.
                        if ((this.m_cSubtraction.Cell.File.Equals(sFile)) && (this.m_cSubtraction.Cell.Multi != dSt))
                        {
                            System.Console.WriteLine("Cell Bef:[Multi]=" + this.m_cSubtraction.Cell.Multi.ToString() + "->" + dSt.ToString());
                            this.m_cSubtraction.setCell(this.m_cSubtraction.Cell.File, dSt);
                        }
                        break;
                    case "dgvBackground":
                        if ((this.m_cSubtraction.Background.File.Equals(sFile)) && (this.m_cSubtraction.Background.Multi != dSt))
                        {
                            System.Console.WriteLine("Bk Bef:[Multi]=" + this.m_cSubtraction.Background.Multi.ToString() + "->" + dSt.ToString());
                            this.m_cSubtraction.setBackground(this.m_cSubtraction.Background.File, dSt);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// DataGridView表示文字列取得
        /// </summary>
        /// <param name="dgv">dgv名称</param>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <returns>file 名称</returns>
        private string dgvCategoryFile_getData(DataGridView dgv, int row, int col)
        {
            // Returns "" when the row or column is out of range. The cell itself must hold a
            // value, because ToString is called on it.
            string sRtn = "";
            if (dgv.Rows.Count <= row)
            {
                return sRtn;
            }
            if (dgv.Columns.Count <= col)
            {
                return sRtn;
            }

            sRtn = dgv.Rows[row].Cells[col].Value.ToString();

            return sRtn;
        }

        #region キー操作関係
        /// <summary>
        /// DataGridView key操作前処理
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvCategoryFile_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The Delete key on the Cell or Background grid acts like that grid's Clear button,
            // including the Yes/No confirmation.
            if (e.KeyCode == Keys.Delete)
            {
                DataGridView dgv = (DataGridView)sender;

                Button btn = null;
                switch (dgv.Name)
                {
                    case "dgvCellFile":
                        btn = btnCellFileClear;
                        break;
                    case "dgvBackground":
                        btn = btnBackgroundClear;
                        break;
                }
                if (btn != null)
                {
                    btnCategoryFileClear_Click(btn, null);
                }
            }
        }
        #endregion

        #endregion

        #region 背景 イベント

        /// <summary>
        /// 背景ファイルにdrag/dropされた時のイベント
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvBackground_DragDrop(object sender, DragEventArgs e)
        {
            // Sets the Background from a single dropped path that checkEntryPath accepts, with
            // Multi 1. Rejected paths are listed and nothing is redrawn. Drops are ignored during
            // auto-run.
            if (CLS_SETUP.AUTORUN_ON) return;

            List<string> arrErrBuf = new List<string>();
            arrErrBuf.Clear();
            string[] sPathFileArray = null;
            string sPath = "";

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string sErr = "";
                //ファイル、フォルダパスをすべて取得する
                sPathFileArray = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                if (sPathFileArray.Length > 1)
                {
                    //複数選択はエラー
                    clsCommonUtil.showMsg("Multiple file has been specified.");
                    return;
                }
                foreach (string sPathFile in sPathFileArray)
                {
                    // checkEntryPath writes its reason into sPath, but only the rejected file
                    // names are shown.
                    if (clsCommonUtil.checkEntryPath(sPathFile, ref sPath))
                    {
                        clsDatUtil.getUnitToDatFile(sPathFile);
                        this.m_cSubtraction.setBackground(sPathFile, 1);
                    }
                    else
                    {
                        sErr += "- " + sPathFile + "\r\n";
                    }
                }
                if (sErr.Length > 0)
                {
                    clsCommonUtil.showMsg("Invalid file has been selected.\r\n\r\n" + sErr);
                    return;
                }

                this.dgvBackground_Set();
                dgvBackground.Focus();
            }
        }

        /// <summary>
        /// 背景ファイル情報表示
        /// </summary>
        public void dgvBackground_Set()
        {
            // Redraws the Background grid as one row from the condition, with no unit icon and
            // "---" for Conc.
            clsGuiUtil.dgv_Clear(dgvBackground);

            dgvBackground.Rows.Add();
            dgvBackground.Rows[0].Cells[(int)emSampleColumn.Id].Value = "000";
            dgvBackground.Rows[0].Cells[(int)emSampleColumn.File].Value = m_cSubtraction.Background.File;
            dgvBackground.Rows[0].Cells[(int)emSampleColumn.Conc].Value = DEF_STR;
            dgvBackground.Rows[0].Cells[(int)emSampleColumn.Multi].Value = m_cSubtraction.Background.Multi.ToString(clsCommonUtil.getFormatToString(3));
        }

        #region 表示値修正関係
        /// <summary>
        /// DataGridView Multiの値を入れる前に修正する
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvBackground_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Before an edited Background Multi is stored, the text is rounded to three decimals
            // and formatted. Example: "2.34567" becomes 2345.67, is rounded to 2346, and is stored
            // as 2.346 in the getFormatToString(3) format. Text that does not parse becomes 0.
            // Math.Round here uses the default round-half-to-even rule.
            DataGridView dgv = (DataGridView)sender;

            if (dgv.Columns[e.ColumnIndex].Name.Equals("clBkMulti"))
            {
                double dValue = 0;
                double.TryParse(e.Value.ToString(), out dValue);
                dValue = Math.Round(dValue * 1000.0) / 1000.0;
                string buffVal = dValue.ToString(clsCommonUtil.getFormatToString(3));
                e.Value = buffVal;
                // ParsingApplied tells the grid to store e.Value as given instead of parsing the
                // text itself.
                e.ParsingApplied = true;
            }
        }

        /// <summary>
        /// DataGridViewのCellをEdit状態にした時 
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvBackground_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one editing TextBox for many cells, so the key filter is always
            // removed first and added back only for the Multi column; otherwise handlers would
            // pile up or carry over to other columns.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dgv = (DataGridView)sender;
                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;

                //先にイベントハンドラを削除しておく
                tb.KeyDown -= new KeyEventHandler(dgTextBox_KeyDown);

                if (dgv.CurrentCell.OwningColumn.Name.Equals("clBkMulti"))
                {
                    tb.KeyDown += new KeyEventHandler(dgTextBox_KeyDown);
                }
            }
        }
        #endregion

        #region キー操作関係
        /// <summary>
        /// DataGridView key操作前処理
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvBackground_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Delete runs the Background clear with its confirmation; the key event arguments are
            // passed in place of click arguments.
            if (e.KeyCode == Keys.Delete)
            {
                btnBackgroundClear_Click(sender, e);
            }
        }

        /// <summary>
        /// Background 増幅率プロットファイル変更
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvBackground_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Same rule as dgvCategoryFile_CellValueChanged, but only for dgvBackground: the Multi
            // is applied when the grid's file is the condition's file and the value differs.
            if (dgvBackground.CurrentCell == null) return;
            if (dgvBackground.CurrentCell.ColumnIndex != (int)emSampleColumn.Multi) return;

            double dSt = 0;
            double.TryParse(dgvBackground.CurrentCell.Value.ToString(), out dSt);

            string sFile = this.dgvBackground_getData(0, (int)emSampleColumn.File);

            if ((this.m_cSubtraction.Background.File.Equals(sFile)) && (this.m_cSubtraction.Background.Multi != dSt))
            {
                System.Console.WriteLine("Bk Bef:[Multi]=" + this.m_cSubtraction.Background.Multi.ToString() + "->" + dSt.ToString());
                this.m_cSubtraction.setBackground(this.m_cSubtraction.Background.File, dSt);
            }
        }

        /// <summary>
        /// dgw表示文字列取得
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <returns>ファイル名</returns>
        private string dgvBackground_getData(int row, int col)
        {
            // Returns "" for an out-of-range row or column; the cell must hold a value.
            string sRtn = "";
            if (dgvBackground.Rows.Count <= row)
            {
                return sRtn;
            }
            if (dgvBackground.Columns.Count <= col)
            {
                return sRtn;
            }

            sRtn = dgvBackground.Rows[row].Cells[col].Value.ToString();

            return sRtn;
        }

        #endregion
        #endregion

        #region 試料ファイル イベント

        /// <summary>
        /// sampleファイルにdrag/dropされた時のイベント
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvSample_DragDrop(object sender, DragEventArgs e)
        {
            // Every dropped path goes to entryDatFileSampleList, which orders the paths, skips
            // ones already listed and reports those that do not exist. The extension is not
            // checked. Drops are ignored during auto-run.
            if (CLS_SETUP.AUTORUN_ON) return;

            List<string> arrErrBuf = new List<string>();
            arrErrBuf.Clear();
            string[] sPathFileArray = null;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //ファイル、フォルダパスをすべて取得する
                sPathFileArray = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                entryDatFileSampleList(sPathFileArray);
            }
        }

        #region グリッドイベント
        /// <summary>
        /// Data DataGridView key操作前処理
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvSample_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Delete removes the selected sample after confirmation. Ctrl+V pastes clipboard lines
            // down the current Conc or Multi column from the current row. Example: current row 2
            // of 4 and three lines set rows 2 and 3, and the third line is dropped. Lines that do
            // not parse become 0.
            if (e.KeyCode == Keys.Delete)
            {
                btnSampleDel_Click(sender, e);
            }
            // cntl + v paste
            if (e.Control && e.KeyCode == Keys.V)
            {
                if (this.dgvSample.CurrentCell != null && (this.dgvSample.CurrentCell.ColumnIndex == (int)emSampleColumn.Conc || this.dgvSample.CurrentCell.ColumnIndex == (int)emSampleColumn.Multi))
                {
                    int iCol = this.dgvSample.CurrentCell.ColumnIndex;
                    if (this.dgvSample.Rows.Count > 0)
                    {
                        int iRow = this.dgvSample.CurrentCell.RowIndex;
                        // getClipboardTextSingle returns the clipboard lines as an array; an empty
                        // array means nothing is pasted.
                        string[] arrBuf = clsGuiUtil.getClipboardTextSingle();
                        if (arrBuf.Length > 0)
                        {

                            clsGuiUtil.BeginUpdate(this.dgvSample);

                            for (int cnt = 0; cnt < arrBuf.Length; cnt++)
                            {
                                if ((iRow + cnt) >= this.dgvSample.Rows.Count) break;
                                double dVal = 0;
                                // Pasted values do not raise CellEndEdit, so they reach
                                // m_arrSubSample only when setArrSubSampleList runs, for example
                                // when focus leaves the grid.
                                double.TryParse(arrBuf[cnt], out dVal);
                                this.dgvSample.Rows[iRow + cnt].Cells[iCol].Value = dVal.ToString(clsCommonUtil.getFormatToString(3));
                            }

                            clsGuiUtil.EndUpdate(this.dgvSample);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 表示値修正関係
        /// DataGridView Concに値が入る前に修正する
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvSample_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Conc and Multi text is rounded to three decimals before it is stored, with the same
            // steps and numbers as dgvBackground_CellParsing.
            if (e.ColumnIndex == (int)emSampleColumn.Conc || e.ColumnIndex == (int)emSampleColumn.Multi)
            {
                double dValue = 0;
                double.TryParse(e.Value.ToString(), out dValue);
                dValue = Math.Round(dValue * 1000.0) / 1000.0;
                string buffVal = dValue.ToString(clsCommonUtil.getFormatToString(3));
                e.Value = buffVal;
                e.ParsingApplied = true;
            }
        }

        /// <summary>
        /// DataGridViewのCellをEdit状態にした時
        /// セル値編集ボックスのKeyDownイベントを作成
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvSample_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing TextBox is shared across cells, so the key filter is removed and
            // re-added only for Conc and Multi.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dgv = (DataGridView)sender;
                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;

                //先にイベントハンドラを削除しておく
                tb.KeyDown -= new KeyEventHandler(dgTextBox_KeyDown);

                if (dgv.CurrentCell.OwningColumn.Index == (int)emSampleColumn.Conc || dgv.CurrentCell.OwningColumn.Index == (int)emSampleColumn.Multi)
                {
                    tb.KeyDown += new KeyEventHandler(dgTextBox_KeyDown);
                }
            }
        }
        #endregion

        /// <summary>
        /// DataGridView Leaveの時
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvSample_Leave(object sender, EventArgs e)
        {
            // Leaving the grid saves typed and pasted values into m_arrSubSample. Clicking
            // Subtract moves focus first, so this runs before btnSubtract_Click reads the list.
            Console.WriteLine("dgSmplFile_Leave");
            this.setArrSubSampleList();
        }

        /// <summary>
        /// Sampleファイル情報表示
        /// </summary>
        /// <param name="iIndex">行引数</param>
        /// <param name="cSubSample">減算サンプル情報クラス</param>
        /// <param name="bDef">セル内情報消去</param>
        private void dgvSample_Set(int iIndex, clsSubtractSample cSubSample, bool bDef = false)
        {
            // Fills one sample row. With bDef true, I1/I0 and Transmittance show "---". Otherwise
            // they show values when a category entry matches the sample's file name and both
            // column combos have a selection past index 0; a negative value keeps "---" centred.
            string DispName = clsCommonUtil.getFileNameWithoutExtension(cSubSample.File);
            clsCategoryDataInfo cCat = this.getCategorySampleToUnit(DispName);

            string dData0 = DEF_STR;
            string dData1 = DEF_STR;
            int iColD = (int)DataGridViewContentAlignment.MiddleCenter;
            int iColA = (int)DataGridViewContentAlignment.MiddleCenter;
            int iIndexPc0 = -1;
            int iIndexPc1 = -1;
            if (!bDef)
            {
                // Index 0 is treated as no column; the category grid instead accepts any index
                // other than -1.
                if (this.cmbColI0.SelectedIndex > 0)
                {
                    iIndexPc0 = this.CategoryData.getIndexToFacilityColName(this.cmbColI0.SelectedItem.ToString());
                }
                if (this.cmbColI1.SelectedIndex > 0)
                {
                    iIndexPc1 = this.CategoryData.getIndexToFacilityColName(this.cmbColI1.SelectedItem.ToString());
                }

                // Both indices must resolve to a facility column; with only one selected, the row
                // keeps its placeholders.
                if (cCat != null && iIndexPc0 >= 0 && iIndexPc1 >= 0)
                {
                    double dD = cCat.getAverageCh(this.CategoryData.DarkData, iIndexPc0, iIndexPc1);
                    if (dD >= 0)
                    {
                        dData0 = dD.ToString(clsCommonUtil.getFormatToString(3));
                        iColD = (int)DataGridViewContentAlignment.MiddleRight;
                    }
                    // Transmittance uses the category data found for this sample's file name.
                    double dValue = this.CategoryData.getTransmittance(cCat, iIndexPc0, iIndexPc1);
                    if (dValue >= 0)
                    {
                        dData1 = dValue.ToString(clsCommonUtil.getFormatToString(5));
                        iColA = (int)DataGridViewContentAlignment.MiddleRight;
                    }
                }
            }
            // The unit icon comes from the main form for the sample's unit, at the same 13 by 13
            // size as the Cell and Background grids.
            Bitmap bmpUnit = new Bitmap(13, 13);
            bmpUnit = FORM_MAIN.fGetUnitIcon(bmpUnit, cSubSample.Unit);

            // Id is shown padded through getDisitNumPadding with "0" to width 3, so Id 7 is
            // displayed as the text getDisitNumPadding returns for "7".
            dgvSample.Rows[iIndex].Cells[(int)emSampleColumn.Id].Value = clsCommonUtil.getDisitNumPadding(cSubSample.Id.ToString(), "0", 3);
            dgvSample.Rows[iIndex].Cells[(int)emSampleColumn.Unit].Value = bmpUnit;
            dgvSample.Rows[iIndex].Cells[(int)emSampleColumn.File].Value = cSubSample.File;
            // Conc and Multi are stored as doubles, so the N3 column style formats them.
            dgvSample.Rows[iIndex].Cells[(int)emSampleColumn.Conc].Value = cSubSample.Conc;
            dgvSample.Rows[iIndex].Cells[(int)emSampleColumn.Multi].Value = cSubSample.Multi;
            dgvSample.Rows[iIndex].Cells[(int)emSampleColumn.Average].Value = dData0;
            dgvSample.Rows[iIndex].Cells[(int)emSampleColumn.Average].Style.Alignment = (DataGridViewContentAlignment)iColD;
            dgvSample.Rows[iIndex].Cells[(int)emSampleColumn.Trancmittance].Value = dData1;
            dgvSample.Rows[iIndex].Cells[(int)emSampleColumn.Trancmittance].Style.Alignment = (DataGridViewContentAlignment)iColA;
        }

        /// <summary>
        /// Sampleファイル格納
        /// </summary>
        /// <param name="bDef">セル内情報消去</param>
        private void dgvSample_SetAll(bool bDef = false)
        {
            // The grid is cleared and rows are added one at a time, so row i always shows
            // m_arrSubSample[i].
            clsGuiUtil.dgv_Clear(dgvSample);
            for (int cnt = 0; cnt < this.m_arrSubSample.Count; cnt++)
            {
                dgvSample.Rows.Add();
                dgvSample_Set(cnt, this.m_arrSubSample[cnt], bDef);
            }
        }

        /// <summary>
        /// 選択サンプルの行を削除する
        /// </summary>
        /// <param name="idx">選択サンプルの行インデックス</param>
        /// <returns>メッセージ出力True or False</returns>
        private bool dgvSample_Delete(int idx)
        {
            // Asks for confirmation, then removes the sample, renumbers the remaining Ids and
            // rebuilds the grid. The result tells whether the sample was removed. The rebuild
            // passes no bDef, so it uses false, and rows can show averages when category data
            // matches.
            bool bRtn = false;
            clsSubtractSample cSub = m_arrSubSample[idx];

            string sFile = "Are you sure you want to delete?" + "\r\n" + "[" + cSub.File + "]";
            if (clsCommonUtil.showMsg(sFile, 3) == DialogResult.Yes)
            {
                m_iSubSampleBefIndex = -1;
                this.m_arrSubSample.RemoveAt(idx);
                updateArrSubtractSample();
                dgvSample_SetAll();
                clsGuiUtil.lblFileNum_SetText(lblSampleNum, this.dgvSample, this.m_arrSubSample.Count, false);
                bRtn = true;
            }

            return bRtn;
        }
        #endregion

        #region 共通ファイル編集

        #region Parsingイベント
        /// <summary>
        /// 表示値修正関係
        /// DataGridView Concに値が入る前に修正する
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvEdit_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Rounds Conc and Multi text to three decimals for the grids that use it. None of the
            // three names in the switch belongs to a grid in this control (dgvCellFile,
            // dgvBackground, dgvSample), so both columns are handled for all of them; the Conc
            // columns of dgvCellFile and dgvBackground are read-only in the designer.
            DataGridView dgv = (DataGridView)sender;

            int iColIndex0 = (int)emSampleColumn.Conc;
            int iColIndex1 = (int)emSampleColumn.Multi;
            switch (dgv.Name)
            {
                case "dgSubBkFile":
                case "dgvSub2CellFile":
                case "dgvSub2BkFile":
                    // Conc なし
                    iColIndex0 = -1;
                    break;
            }

            if (dgv.Columns[e.ColumnIndex].Index == iColIndex0 || dgv.Columns[e.ColumnIndex].Index == iColIndex1)
            {
                double dValue = 0;
                double.TryParse(e.Value.ToString(), out dValue);
                // Example: "0.12345" becomes 123.45, is rounded to 123, and is stored as 0.123.
                // Text that does not parse is stored as 0.
                dValue = Math.Round(dValue * 1000.0) / 1000.0;
                string buffVal = dValue.ToString(clsCommonUtil.getFormatToString(3));
                e.Value = buffVal;
                e.ParsingApplied = true;
            }
        }
        #endregion

        #region CurrntCell書式
        /// <summary>
        /// DataGridViewのCellをEdit状態にした時
        /// セル値編集ボックスのKeyDownイベントを作成
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvEdit_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Same column choice as dgvEdit_CellParsing, applied to the shared editing TextBox:
            // the key filter is removed and then added back only for the Conc or Multi column.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dgv = (DataGridView)sender;

                int iColIndex0 = (int)emSampleColumn.Conc;
                int iColIndex1 = (int)emSampleColumn.Multi;
                switch (dgv.Name)
                {
                    case "dgSubBkFile":
                    case "dgvSub2CellFile":
                    case "dgvSub2BkFile":
                        // Conc なし
                        iColIndex0 = -1;
                        break;
                }

                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;

                //先にイベントハンドラを削除しておく
                tb.KeyDown -= new KeyEventHandler(dgTextBox_KeyDown);

                if (dgv.CurrentCell.OwningColumn.Index == iColIndex0 || dgv.CurrentCell.OwningColumn.Index == iColIndex1)
                {
                    tb.KeyDown += new KeyEventHandler(dgTextBox_KeyDown);
                }
            }
        }
        
        /// <summary>
        /// 模様書き  背景色、文字色
        /// DataGridViewが描画されるとき
        /// 現在セル書式を設定
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvEdit_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Runs for every cell paint. Only the current cell in the Conc or Multi column gets a
            // light yellow selection background with black text, which marks it as the editable
            // value.
            DataGridView dgv = (DataGridView)sender;

            int iColIndex0 = (int)emSampleColumn.Conc;
            int iColIndex1 = (int)emSampleColumn.Multi;
            switch (dgv.Name)
            {
                case "dgSubBkFile":
                case "dgvSub2CellFile":
                case "dgvSub2BkFile":
                    // Conc なし
                    iColIndex0 = -1;
                    break;
            }
            // The grid's indexer returns the cell object, so Equals compares it with CurrentCell
            // to test whether it is the same cell.
            if (dgv[e.ColumnIndex, e.RowIndex].Equals(dgv.CurrentCell))
            {
                if (dgv.CurrentCell.ColumnIndex == iColIndex0 || dgv.CurrentCell.ColumnIndex == iColIndex1)
                {
                    //編集中のセルの背景色と文字色を設定する
                    e.CellStyle.SelectionBackColor = Color.LemonChiffon;
                    e.CellStyle.SelectionForeColor = Color.Black;
                }
            }
        }
        #endregion

        #region 変更イベント
        /// <summary>
        /// TextBoxにKeyDownイベントがあったとき
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvFile_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Records the grid being edited in the public m_dgvActive, which dgvFile_CellEndEdit
            // clears. The shared editing TextBox gets the key filter only for Conc and Multi.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dgv = (DataGridView)sender;
                // Conc 編集対象
                m_dgvActive = dgv;
                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;
                tb.KeyDown -= new KeyEventHandler(dgTextBox_KeyDown);

                if (dgv.CurrentCell.OwningColumn.Index == (int)emSampleColumn.Conc ||
                    dgv.CurrentCell.OwningColumn.Index == (int)emSampleColumn.Multi)
                {
                    tb.KeyDown += new KeyEventHandler(dgTextBox_KeyDown);
                }
            }
        }

        /// <summary>
        /// Cell・Background・Sample file DataGridView Coc Multi編集 Before処理
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        public void dgvFile_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Stores the value before an edit of Conc or Multi so that dgvFile_CellEndEdit can
            // tell whether it changed. When the old text does not parse, m_dBeforeEnter keeps its
            // previous value.
            DataGridView dgv = (DataGridView)sender;
            if ((e.ColumnIndex == (int)emSampleColumn.Conc) || (e.ColumnIndex == (int)emSampleColumn.Multi))
            {
                double dVal = 0;
                if (double.TryParse(dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out dVal))
                {
                    m_dBeforeEnter = dVal;
                }
            }
        }

        /// <summary>
        /// Cell・Background・Sample file DataGridView Coc Multi編集 After処理
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvFile_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After a Conc or Multi edit in dgvSample, a changed numeric value rebuilds
            // m_arrSubSample from the grid. In the Cell and Background grids this changes nothing;
            // their Multi goes through CellValueChanged.
            if (m_dgvActive != null) m_dgvActive = null;
            DataGridView dgv = (DataGridView)sender;
            if ((e.ColumnIndex == (int)emSampleColumn.Conc) || (e.ColumnIndex == (int)emSampleColumn.Multi))
            {
                double dVal = 0;
                if (double.TryParse(dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out dVal))
                {
                    // Because m_dBeforeEnter is reset to NaN after every edit, and NaN never
                    // equals a number, an edit with no stored start value always counts as a
                    // change.
                    if (dVal != m_dBeforeEnter)
                    {
                        if (dgv.Name.Equals("dgvSample"))
                        {
                            // 変更があったので、登録減算サンプルリストを更新
                            this.setArrSubSampleList();
                        }
                    }
                }
            }
            m_dBeforeEnter = double.NaN;
        }
        #endregion

        #region キー編集制限
        /// <summary>
        /// Conc・Multi編集数値入力を制限
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //数字とバックスペース以外の時は、イベントをキャンセルする
            if ((e.KeyChar < '0' || e.KeyChar > '9') &&
                e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-')
            {
                // Blocks any typed character other than digits, backspace, '.' and '-'. Setting
                // Handled in KeyPress keeps the character out of the text box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// conc・multi編集数値データ入力制限
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Marks keys outside a numeric-edit set as handled. With Ctrl only C and V pass; with
            // Shift only Home, End, Left and Right pass. Otherwise the top-row and keypad digits,
            // Backspace, Delete, decimal point, minus and the navigation keys pass. So Ctrl+A,
            // Shift+5 and letters are marked handled.
            bool eh = false;
            // Ctrl is tested before Shift, so Ctrl+Shift combinations follow the Ctrl rule.
            if ((e.Modifiers & Keys.Control) == Keys.Control)
            {
                if (e.KeyCode != Keys.C &&
                    e.KeyCode != Keys.V)
                {
                    eh = true;
                }
            }
            else if ((e.Modifiers & Keys.Shift) == Keys.Shift)
            {
                if (e.KeyCode != Keys.Home &&
                    e.KeyCode != Keys.End &&
                    e.KeyCode != Keys.Left &&
                    e.KeyCode != Keys.Right)
                {
                    eh = true;
                }
            }
            else
            {
                // Digits are range checks on the Keys values, D0 to D9 and NumPad0 to NumPad9.
                if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) &&
                    (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
                {
                    if (e.KeyCode != Keys.Back &&
                        e.KeyCode != Keys.Decimal &&
                        e.KeyCode != Keys.Subtract &&
                        e.KeyCode != Keys.OemPeriod &&
                        e.KeyCode != Keys.OemMinus &&
                        e.KeyCode != Keys.Delete &&
                        e.KeyCode != Keys.Left &&
                        e.KeyCode != Keys.Right &&
                        e.KeyCode != Keys.Home &&
                        e.KeyCode != Keys.End)
                    {

                        eh = true;
                    }
                }
            }

            e.Handled = eh;
        }
        #endregion
        #endregion

        #region Category DataGridView関係
        /// <summary>
        /// カテゴリー初期化
        /// </summary>
        private void dgvCategory_Init()
        {
            // Rebuilds the category grid with exactly CATEGORY_COUNT empty rows, which
            // getFileCategoryToDgvRow maps to Dark, Air, Cell and Background.
            clsGuiUtil.BeginUpdate(dgvCategory);
            clsGuiUtil.dgv_Clear(dgvCategory);
            dgvCategory.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // A transparent selection background with black text makes selected cells look the
            // same as unselected ones.
            dgvCategory.DefaultCellStyle.SelectionBackColor = Color.Transparent;
            dgvCategory.DefaultCellStyle.SelectionForeColor = Color.Black;

            for (int loopPc = 0; loopPc < CATEGORY_COUNT; loopPc++)
            {
                dgvCategory.Rows.Add();
            }
            clsGuiUtil.EndUpdate(dgvCategory);
        }

        /// <summary>
        /// Category カラムクリック
        /// </summary>
        /// <param name="iIndex">行インデックス</param>
        private void dgvCategoryColButton_Click(int iIndex)
        {
            // Handles the Entry button of a category row: opens the image picker, then on OK
            // redraws the row in default mode and lists the chosen files. The category is
            // broadcast in every case. entryImageFile sets its result and the change flag
            // together, so cCat is null only after a cancel, and a null is what gets sent then.
            bool bStatus = false;
            bool bChange = false;
            clsCategoryDataInfo cCat = getCategoryDataToDgvRow(iIndex);

            if (cCat != null)
            {
                bStatus = entryImageFile(ref bChange, ref cCat);
                if (!bChange)
                {
                    cCat = null;
                }
                if (bStatus)
                {
                    // The row is redrawn with bDef true, so new files hide the old results until
                    // the next run.
                    dgvCategory_Set(iIndex, cCat, true);
                    clsGuiUtil.lstFile_SetItem(lstImageFile, cCat.Files, true);
                    clsGuiUtil.lblFileNum_SetText(lblFileNum, cCat.Files.Length, false);
                }
            }
            FORM_MAIN.fSendCategoryDataToOtherControl(cCat, emTabMainIndex.Subtract_3);
        }

        /// <summary>
        /// category DataGridView Column Set Enabled
        /// </summary>
        /// <param name="iRow">指定行</param>
        /// <param name="bEnable">Enable = True, Disable = False</param>
        private void dgvCategory_SetEnable(int iRow, bool bEnable)
        {
            // Colours one category row for its enable state and makes it read-only when disabled.
            // The CounterFile cell uses the Window and Control colours when it holds a number;
            // with no number it uses COLOR_DGV_COUNTER_NON when enabled and ScrollBar when
            // disabled, as chosen by dgv_setBackColorToEnabled.
            Color EnableBackColor = SystemColors.Window;
            Color DisableBackColor = SystemColors.ButtonFace;
            Color EnableForeColor = SystemColors.WindowText;
            Color counterFileBackColor = Color.Empty;
            Color counterFileDisableBackColor = Color.Empty;

            // The Button column uses the second colour, ButtonFace when enabled and ScrollBar when
            // disabled, so the Entry buttons look different from the data cells.
            if (!bEnable)
            {
                EnableBackColor = SystemColors.Control;
                DisableBackColor = SystemColors.ScrollBar;
                EnableForeColor = SystemColors.GrayText;
            }
            counterFileBackColor = FORM_MAIN.COLOR_DGV_COUNTER_NON;
            counterFileDisableBackColor = SystemColors.ScrollBar;

            dgvCategory.Rows[iRow].ReadOnly = !bEnable;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Category].Style.BackColor = EnableBackColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Category].Style.ForeColor = EnableForeColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Button].Style.BackColor = DisableBackColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Button].Style.ForeColor = EnableForeColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.FileNum].Style.BackColor = EnableBackColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.FileNum].Style.ForeColor = EnableForeColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.I0].Style.BackColor = EnableBackColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.I0].Style.ForeColor = EnableForeColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.I1].Style.BackColor = EnableBackColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.I1].Style.ForeColor = EnableForeColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Average].Style.BackColor = EnableBackColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Average].Style.ForeColor = EnableForeColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Transmittance].Style.BackColor = EnableBackColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Transmittance].Style.ForeColor = EnableForeColor;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile].Style.ForeColor = EnableForeColor;
            if (dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile].Value != null)
            {
                string sValue = dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                if (sValue.Length > 0)
                {
                    counterFileBackColor = SystemColors.Window;
                    counterFileDisableBackColor = SystemColors.Control;
                }
            }
            // The helper receives both colours and picks one from bEnable.
            clsGuiUtil.dgv_setBackColorToEnabled(dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile], bEnable, counterFileBackColor, counterFileDisableBackColor);
        }

        /// <summary>
        /// category DataGridView Column SetEnabled
        /// </summary>
        /// <param name="bEnable">Enable = True, Disable = False</param>
        private void dgvCategory_SetEnable(bool bEnable)
        {
            // Enables or disables the whole category grid and colours its background, grid lines
            // and headers. Row colours for the four fixed rows come from the per-row overload.
            Color EnableBackColor = SystemColors.Window;
            Color DisableBackColor = SystemColors.Control;
            Color EnableForeColor = SystemColors.WindowText;

            if (!bEnable)
            {
                EnableBackColor = SystemColors.Control;
                DisableBackColor = SystemColors.ControlLight;
                EnableForeColor = SystemColors.GrayText;
            }

            dgvCategory.Enabled = bEnable;
            // Header colours from ColumnHeadersDefaultCellStyle are applied only when visual
            // styles for headers are turned off.
            dgvCategory.EnableHeadersVisualStyles = false;
            dgvCategory.BackgroundColor = EnableBackColor;
            dgvCategory.GridColor = DisableBackColor;
            dgvCategory.ColumnHeadersDefaultCellStyle.BackColor = EnableBackColor;
            dgvCategory.ColumnHeadersDefaultCellStyle.ForeColor = EnableForeColor;
            dgvCategory_SetEnable(0, bEnable);
            dgvCategory_SetEnable(1, bEnable);
            dgvCategory_SetEnable(2, bEnable);
            dgvCategory_SetEnable(3, bEnable);
        }

        /// <summary>
        /// category DataGridView Column SetEnabled
        /// </summary>
        private void dgvCategory_SetEnable()
        {
            // Applies each stored row flag; the flags come from checkCategoryDataEnableRow or are
            // reset to true by btnCategoryClear_Click.
            for (int cnt = 0; cnt < this.m_arrDgvRowEnable.Length; cnt++)
            {
                this.dgvCategory_SetEnable(cnt, this.m_arrDgvRowEnable[cnt]);
            }
        }

        /// <summary>
        /// DataGridView key操作前処理
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvCategory_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// Category DataGridView 選択セルが変更されたとき
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvCategory_CurrentCellChanged(object sender, EventArgs e)
        {
            // When a category row becomes current, the list box shows that category's image files
            // and the label shows their count. The label gets the reset flag only when the row has
            // no category entry.
            if (dgvCategory.CurrentCell != null)
            {
                lstImageFile.Items.Clear();
                int row = dgvCategory.CurrentCell.RowIndex;
                // The row index is kept in m_iBeforeEnterIndex.
                m_iBeforeEnterIndex = row;
                clsCategoryDataInfo cCat = null;
                cCat = getCategoryDataToDgvRow(row);
                bool bFlg = true;
                int iCount = 0;
                if (cCat != null)
                {
                    bFlg = false;
                    if (cCat.Files != null)
                    {
                        iCount = cCat.Files.Length;

                        clsGuiUtil.lstFile_SetItem(this.lstImageFile, cCat.Files, true);
                    }
                }
                clsGuiUtil.lblFileNum_SetText(lblFileNum, iCount, bFlg);
            }
        }

        /// <summary>
        /// Category・CounterFile・一覧ボタンクリック
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvCategory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the Entry button column of an enabled row open the image picker. A
            // row locked by an Average-type dat ignores them, and a missing detector image
            // extension shows a message instead.
            if (e.ColumnIndex == (int)emCategoryColumn.Button)
            {
                if (this.m_arrDgvRowEnable[e.RowIndex])
                {
                    string sErr = "";
                    if (!this.checkAddCategoryFile(ref sErr))
                    {
                        clsCommonUtil.showMsg(sErr);
                        return;
                    }
                    dgvCategoryColButton_Click(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// Window FigeのDataGridViewコントロールでValueの値が変更したときに発生
        /// trancemitance情報を他のユーザーコントロールに更新
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvCategory_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only while this tab is selected, so counter numbers written during updates on
            // another tab are not sent back out. For the CounterFile column it recolours the cell,
            // then turns a real number into the row's counter assignment.
            if (FORM_MAIN.SelectTabIndex != (int)emTabMainIndex.Subtract_3)
            {
                return;
            }

            Console.WriteLine("-->Sub3.dgvCategory_CellValueChanged()");

            //列ごとにイベントを追加
            int iColIndex = (int)emCategoryColumn.CounterFile;
            if (e.ColumnIndex == iColIndex)
            {
                //数字じゃなかったら、背景色を更新
                clsGuiUtil.dgv_setBackColorToValue(dgvCategory[e.ColumnIndex, e.RowIndex], Color.White, FORM_MAIN.COLOR_DGV_COUNTER_NON);
                // An empty value or the "---" placeholder leaves the category unchanged.
                if (dgvCategory.Rows[e.RowIndex].Cells[(int)emCategoryColumn.CounterFile].Value != null)
                {
                    string sValue = dgvCategory.Rows[e.RowIndex].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                    if ((sValue.Length > 0) && (!sValue.Equals(DEF_STR)))
                    {
                        bool bChg = false;
                        clsCategoryDataInfo cData = this.getCategoryDataToDgvRow(e.RowIndex);

                        // The file is cleared so that entryCounterFile looks it up from the
                        // number. That makes bChg true whenever the number resolves, because the
                        // resolved file differs from the blank it replaced.
                        cData.CounterNo = sValue;
                        cData.CounterFile = "";
                        if (this.entryCounterFile(ref bChg, ref cData))
                        {
                            // Only a resolved, changed assignment is broadcast; a number past the
                            // end of the list is dropped without a message.
                            if (bChg)
                            {
                                FORM_MAIN.fSendCategoryDataToOtherControl(cData, emTabMainIndex.Subtract_3);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Window_FigeのDataGridViewコントロールにカテゴリー設定
        /// </summary>
        /// <param name="iRowIdx">dgvインデックス</param>
        /// <param name="cCategory">カテゴリー</param>
        /// <param name="bDef">初期化状態で表示</param>
        private void dgvCategory_Set(int iRowIdx, clsCategoryDataInfo cCategory, bool bDef = false)
        {
            // Writes one category row. Out-of-range row indices are ignored. The Dark row shows
            // its raw channel averages in the I0 and I1 columns, rounded to whole numbers. Other
            // rows show the average relative to Dark and the transmittance, but only when bDef is
            // false, that row's result flag is set, and the category has files. The counter number
            // cell is always rewritten.
            if (iRowIdx < 0 || iRowIdx >= dgvCategory.Rows.Count) { return; }
            string sCategory = DEF_STR;
            string sUsed = DEF_STR;
            string sGenkai = DEF_STR;
            string sI1 = DEF_STR;
            string sAve = DEF_STR;
            string sTransmitance = DEF_STR;
            string sNo = "";
            int iAlignmentColI0 = (int)DataGridViewContentAlignment.MiddleCenter;
            int iAlignmentColI1 = (int)DataGridViewContentAlignment.MiddleCenter;
            int iAlignmentColAverage = (int)DataGridViewContentAlignment.MiddleCenter;
            int iAlignmentColTranc = (int)DataGridViewContentAlignment.MiddleCenter;

            // The name and file count come from the entry passed in, before the default branch
            // swaps it for the stored entry.
            sCategory = cCategory.getCategoryStr(false, true);
            sUsed = cCategory.FileCount.ToString();

            if (cCategory.CounterNo.Length > 0)
            {
                sNo = cCategory.CounterNo;
            }

            int iIndexPc0 = -1;
            int iIndexPc1 = -1;
            // Any selection other than -1 counts here, including index 0, unlike dgvSample_Set.
            if (cmbColI0.SelectedIndex != -1)
            {
                iIndexPc0 = this.CategoryData.getIndexToFacilityColName(this.cmbColI0.SelectedItem.ToString());
            }
            if (this.cmbColI1.SelectedIndex != -1)
            {
                iIndexPc1 = this.CategoryData.getIndexToFacilityColName(this.cmbColI1.SelectedItem.ToString());
            }
            switch (cCategory.Category)
            {
                case emFileCategory.Dark:
                    // Dark values need files and a channel average; without them I0 and I1 keep
                    // "---".
                    if ((cCategory.Files != null) && (cCategory.Files.Length > 0) && (cCategory.ChAve != null))
                    {
                        if (iIndexPc0 >= 0)
                        {
                            // "#0" rounds to a whole number with no decimals, so 1234.6 is shown
                            // as "1235".
                            double dD = cCategory.ChAve.getCh(iIndexPc0).dCh;
                            sGenkai = dD.ToString("#0");
                            iAlignmentColI0 = (int)DataGridViewContentAlignment.MiddleRight;
                        }
                        if (iIndexPc1 >= 0)
                        {
                            // With only the I1 column chosen, its value is shown in the I0 column
                            // and I1 stays "---".
                            if (iIndexPc0 < 0)
                            {
                                double dD = cCategory.ChAve.getCh(iIndexPc1).dCh;
                                sGenkai = dD.ToString("#0");
                                iAlignmentColI0 = (int)DataGridViewContentAlignment.MiddleRight;
                            }
                            else
                            {
                                double dD = cCategory.ChAve.getCh(iIndexPc1).dCh;
                                sI1 = dD.ToString("#0");
                                iAlignmentColI1 = (int)DataGridViewContentAlignment.MiddleRight;
                            }
                        }
                    }
                    break;
                default:
                    // Non-Dark rows always show the category stored in CategoryData for that row,
                    // not the object the caller passed.
                    cCategory = getCategoryDataToDgvRow(iRowIdx);
                    if ((!bDef) && (m_arrDgvRowResultVisible[iRowIdx]))
                    {
                        if (cCategory.FileCount > 0)
                        {
                            // The average is taken relative to the Dark data for the two chosen
                            // columns and formatted with getFormatToString(3); transmittance uses
                            // getFormatToString(5).
                            double dAve = cCategory.getAverageCh(this.CategoryData.DarkData, iIndexPc0, iIndexPc1);
                            sAve = dAve.ToString(clsCommonUtil.getFormatToString(3));
                            iAlignmentColAverage = (int)DataGridViewContentAlignment.MiddleRight;
                            double dTranc = this.CategoryData.getTransmittance(cCategory.Category, iIndexPc0, iIndexPc1);
                            sTransmitance = dTranc.ToString(clsCommonUtil.getFormatToString(5));
                            iAlignmentColTranc = (int)DataGridViewContentAlignment.MiddleRight;
                        }
                    }
                    break;
            }
            // The button column always reads "Entry", and the display columns are set read-only on
            // every redraw.
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Button].Value = "Entry";
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Category].Value = sCategory;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Category].ReadOnly = true;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.FileNum].Value = sUsed;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.FileNum].ReadOnly = true;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I0].Value = sGenkai;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I0].Style.Alignment = (DataGridViewContentAlignment)iAlignmentColI0;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I0].ReadOnly = true;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I1].Value = sI1;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I1].Style.Alignment = (DataGridViewContentAlignment)iAlignmentColI1;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I1].ReadOnly = true;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Average].Value = sAve;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Average].Style.Alignment = (DataGridViewContentAlignment)iAlignmentColAverage;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Average].ReadOnly = true;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Transmittance].Value = sTransmitance;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Transmittance].Style.Alignment = (DataGridViewContentAlignment)iAlignmentColTranc;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Transmittance].ReadOnly = true;
            // The counter number from the category entry, or "", raises CellValueChanged, which
            // acts only while this tab is selected.
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.CounterFile].Value = sNo;
        }

        /// <summary>
        /// Window_FigeのDataGridViewコントロールに設定されたカテゴリーをColumnに設定
        /// </summary>
        /// <param name="bDef">初期化状態で表示</param>
        private void dgvCategory_SetAll(bool bDef = false)
        {
            // Redraws every category row between BeginUpdate and EndUpdate. A category with no
            // entry yet gets a new empty one, so later code can rely on every row having data. Any
            // exception is shown as a message, and the update still ends.
            clsCategoryDataInfo cCategoryPC0 = null;
            clsGuiUtil.BeginUpdate(dgvCategory);
            try
            {
                for (int cnt = 0; cnt < dgvCategory.Rows.Count; cnt++)
                {
                    cCategoryPC0 = this.getCategoryDataToDgvRow(cnt);
                    if (cCategoryPC0 == null)
                    {
                        // A new entry takes the row's category and an Id built by
                        // getDisitNumPadding from the one-based row number, and it is stored in
                        // CategoryData before it is drawn.
                        emFileCategory tCategory = this.getFileCategoryToDgvRow(cnt);
                        cCategoryPC0 = new clsCategoryDataInfo(null);
                        cCategoryPC0.Category = tCategory;
                        cCategoryPC0.Id = clsCommonUtil.getDisitNumPadding((cnt + 1).ToString(), "0", 2);
                        this.CategoryData.setCategoryDataInfo(tCategory, cCategoryPC0);
                    }
                    this.dgvCategory_Set(cnt, cCategoryPC0, bDef);
                }
            }
            catch (Exception ex)
            {
                clsCommonUtil.showMsg(ex.Message);
            }
            clsGuiUtil.EndUpdate(dgvCategory);
        }

        /// <summary>
        /// カウンターファイルNo欄クリア
        /// </summary>
        private void dgvCategory_ConterFileClear()
        {
            // Sets every row's counter number to "", and each write raises CellValueChanged.
            for (int cnt = 0; cnt < dgvCategory.Rows.Count; cnt++)
            {
                dgvCategory.Rows[cnt].Cells[(int)emCategoryColumn.CounterFile].Value = "";
            }
        }

        /// <summary>
        /// カウンターファイル初期化
        /// </summary>
        private void dgvCategory_CounterFileSet()
        {
            // Rebuilds the counter combo column items from the current CounterFiles, the same call
            // init makes.
            string[] arrCmbItem = clsGuiUtil.getCounterCmbItemArr(CounterFiles.ToArray());
            clsGuiUtil.dgv_setCmbItem(this.dgvCategory, arrCmbItem, (int)emCategoryColumn.CounterFile, "CounterFile", 75, FORM_MAIN.COLOR_DGV_COUNTER_NON);
        }

        #endregion   

        #region button event

        /// <summary>
        /// 背景ファイルリストのクリアボタンClick
        /// - 確認メッセージを表示
        /// - はいボタンクリックで、背景ファイルをクリアし、表示をクリア
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnBackgroundClear_Click(object sender, EventArgs e)
        {
            // Clears the Background file after confirmation and empties the grid. Nothing is
            // broadcast to other tabs, unlike btnCategoryFileClear_Click.
            if (m_cSubtraction.Background.File.Length == 0) { return; }
            if (clsCommonUtil.showMsg("Background file clear?", 3) == DialogResult.Yes)
            {
                this.m_cSubtraction.setBackground("", 0);
                clsGuiUtil.dgv_Clear(dgvBackground);
            }
        }

        /// <summary>
        /// サンプルファイルリストのクリアボタンClick
        /// - 確認メッセージを表示
        /// - はいボタンクリックで、サンプルファイルリストをクリアし、表示をクリア
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnSampleClear_Click(object sender, EventArgs e)
        {
            // Clears all samples after confirmation, including Samples on the condition, so a
            // later save does not keep them. Nothing happens when the list is already empty.
            if (m_arrSubSample.Count == 0) { return; }
            if (clsCommonUtil.showMsg("Sample file list clear?", 3) == DialogResult.Yes)
            {
                m_iSubSampleBefIndex = -1;
                m_arrSubSample.Clear();
                m_cSubtraction.Samples = null;
                clsGuiUtil.dgv_Clear(dgvSample);
            }
        }

        /// <summary>
        /// 試料ファイルのdel buttonクリック
        /// - 選択された行を削除
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnSampleDel_Click(object sender, EventArgs e)
        {
            // Deletes the selected sample and then reselects a row at the same position. Example:
            // deleting the last of three rows (index 2) leaves two rows, so index 0 is selected.
            // When the user answers No, the same row is selected again.
            if (!this.checkSubSample()) { return; }
            int idx = this.dgvSample.SelectedRows[0].Index;

            this.dgvSample_Delete(idx);
            this.dgvSample.Focus();
            if (dgvSample.Rows.Count > 0)
            {
                if (this.dgvSample.Rows.Count <= idx)
                {
                    idx = 0;
                }
                // The current cell is set on the Unit column, and m_iSubSampleBefIndex records the
                // selected row.
                this.dgvSample.CurrentCell = this.dgvSample[(int)emSampleColumn.Unit, idx];
                this.dgvSample.Rows[idx].Selected = true;
                this.m_iSubSampleBefIndex = idx;
            }
        }

        /// <summary>
        /// SubtractionコントロールのsubtractボタンClickイベント
        /// - 減算処理を行う
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnSubtract_Click(object sender, EventArgs e)
        {
            // Runs the whole subtraction: validate, confirm, copy the controls into the condition,
            // log it, lock the main form's buttons and run prcSubtract. On success it saves the
            // configuration, redraws the plots and grids with results, and reports missing files
            // and sample errors. The buttons are unlocked and the status reset whether or not the
            // run succeeded.
            string sErrMsg = "";
            string sMsg = "";
            // All validation messages are shown together, and nothing is changed when any check
            // fails.
            if (!this.checkSubtractionEntry(ref sErrMsg))
            {
                clsCommonUtil.showMsg(sErrMsg);
                return;
            }

            sMsg = "Do you want to start the Subtraction process?";
            if (clsCommonUtil.showMsg(sMsg, 3) == DialogResult.No)
            {
                return;
            }

            // 画面状態をクラスに収納
            this.setSubtractionData();
            // The condition and per-sample category data are ready at this point, so the status
            // text changes only after setSubtractionData.
            FORM_MAIN.fSetStatuslbl("Subtraction...");
            // 表示結果を初期化
            this.m_arrDgvRowResultVisible = new bool[CATEGORY_COUNT] { false, false, false, false };
            // Results stay hidden unless funcSubtract writes at least one output, which sets every
            // row flag back to true.
            List<string> arrLog = new List<string>();
            arrLog.Clear();
            this.setSubtractionLog(ref arrLog);
            CLS_LOG.Write(arrLog.ToArray(), true);
            // The main form's buttons stay locked while the modal progress dialog runs.
            FORM_MAIN.fLockBtn(false, false);
            if (prcSubtract())
            {
                // 処理が成功したとき
                this.setConfigToCondition();
                // Saving to the configuration happens only after a successful run; a cancelled or
                // failed run leaves the saved settings as they were.
                this.UCL_PLOT.setPlotColor();
                this.UCL_PLOT.drawPlotFileList(UCL_PLOT.PlotTabSelectIndex, false);
                // 正しく処理されたとき
                clsGuiUtil.BeginUpdate(this.dgvCategory);
                // bDef false lets rows with results show their averages and transmittance.
                this.dgvCategory_SetAll(false);
                this.dgvSample_SetAll(false);
                clsGuiUtil.EndUpdate(this.dgvCategory);
                // 異常処理
                string[] arrNo = this.getNoCounterFileListCategoryAll();
                // Missing image files found in any category are reported, and the records of them
                // are cleared afterwards so the next run starts clean.
                if (arrNo.Length > 0)
                {
                    this.FORM_MAIN.fSetInformation(emInformationMode.CounterFile, "", arrNo);
                    CategoryData.clearNoEntryAll();
                }
                // The sample error summary is sent even when the list is empty.
                this.FORM_MAIN.fSetInformation(emInformationMode.Subtraction, "", m_arrSubtractSampeErr.ToArray());
            }
            // This runs on both success and failure, so the buttons are never left locked.
            FORM_MAIN.fLockBtn(true, false);
            FORM_MAIN.fSetStatusDone();
        }

        /// <summary>
        /// カテゴリークリアボタン
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnCategoryClear_Click(object sender, EventArgs e)
        {
            // After confirmation, each category entry is replaced by an empty one that keeps only
            // its Id and category, so files, counters and averages are dropped. Row flags are
            // reset, the Cell and Background files are cleared and broadcast, and the grid is
            // redrawn in default mode. Every row must already have an entry, as dgvCategory_SetAll
            // ensures.
            if (clsCommonUtil.showMsg("Clear data all?", 3) == DialogResult.No)
            {
                return;
            }
            // 記憶したファイル名は、保持
            // クリアした項目があったら、対応する項目をクリア
            for (int loopPc = 0; loopPc < CATEGORY_COUNT; loopPc++)
            {
                clsCategoryDataInfo cCat = this.getCategoryDataToDgvRow(loopPc);
                // A fresh object is stored rather than the old one being emptied, so other holders
                // of the old entry keep their data.
                clsCategoryDataInfo cCat2 = new clsCategoryDataInfo(null);
                cCat2.Id = cCat.Id;
                cCat2.Category = cCat.Category;
                this.CategoryData.setCategoryDataInfo(cCat.Category, cCat2);
            }
            // 有効状態を初期化
            m_arrDgvRowEnable = new bool[CATEGORY_COUNT] { true, true, true, true };
            // Result flags go back to false, so no averages show until the next run.
            this.m_arrDgvRowResultVisible = new bool[CATEGORY_COUNT] { false, false, false, false };
            // Blank files re-enable their rows and are sent to the other tabs with Multi 1.
            this.setCategoryDataAndSendMainForm("", 1, emFileCategory.Cell);
            this.setCategoryDataAndSendMainForm("", 1, emFileCategory.Background);
            clsGuiUtil.BeginUpdate(dgvCategory);
            this.dgvCategory_SetAll(true);
            clsGuiUtil.EndUpdate(dgvCategory);
            lstImageFile.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblFileNum, 0, true);
            clsGuiUtil.dgv_ClearSelection(dgvCategory);
            // The whole control is repainted so that the list, the label and the grid appear
            // cleared together.
            this.Refresh();
        }

        /// <summary>
        /// カテゴリー削除ボタン
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnCategoryDelete_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Window_FigeにCounterFile一覧を表示する画面を表示する
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnCounterFile_Click(object sender, EventArgs e)
        {
            // Opens the counter file editor for the selected facility, using the facility's
            // Extension as the file filter, and broadcasts the edited list to the other tabs on
            // OK. Without a facility it only shows a message.
            string sErr = "";
            string sExt = "";
            if (this.cmbFacility.SelectedIndex == -1)
            {
                sErr = "Please select the Facility.";
                clsCommonUtil.showMsg(sErr);
                return;
            }
            // The facility is looked up again by its combo text; a failed lookup closes nothing
            // and shows nothing.
            clsFacility cFacility = new clsFacility();
            // 最初にcmbを決定されているかチェック
            // Facility_idから該当するFacilityデータを検索
            if (!CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(this.cmbFacility.SelectedItem.ToString(), emFacilitySearch.Name, ref cFacility))
            {
                return;
            }
            sExt = cFacility.Extension;

            // The editor starts from a copy of the current list, so cancelling leaves CounterFiles
            // untouched.
            var fSub = new fmCounterFile(sExt, this.CounterFiles.ToArray(), FORM_MAIN.COLOR_BACKGROUND, this.m_bDebug);
            fSub.Text = "Counter file select";
            var dret = fSub.ShowDialog(this);
            if (dret == DialogResult.OK)
            {
                // This tab is named as the source of the new list.
                FORM_MAIN.fSendCounterFileToOtherControl(fSub.CounterFiles.ToArray(), emTabMainIndex.Subtract_3);
            }

            fSub.Dispose();
            fSub = null;
        }
        #endregion

        #region cmb Event

        /// <summary>
        /// カウンター一覧変更した時
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void cmbFacility_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Broadcasts the facility only while this tab is selected, so a selection made while
            // another tab updates this one is not sent back.
            if (FORM_MAIN.SelectTabIndex != (int)emTabMainIndex.Subtract_3)
            {
                return;
            }

            FORM_MAIN.fSendFacilityToOtherControl(this.cmbFacility.SelectedItem.ToString(), emTabMainIndex.Subtract_3);
        }

        /// <summary>
        /// カラム一覧変更した時
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void cmbCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (null item) is not broadcast. The flag is 1 for cmbColI1 and 0
            // for any other sender, matching recieveColToOtherControl.
            ComboBox cmb = (ComboBox)sender;

            if (cmb.SelectedItem != null)
            {
                string sColName = cmb.SelectedItem.ToString();
                int iColFlg = 0;
                if (cmb.Name.Equals("cmbColI1"))
                {
                    iColFlg = 1;
                }

                FORM_MAIN.fSendColToOtherControl(iColFlg, sColName, emTabMainIndex.Subtract_3);
            }
        }

        /// <summary>
        /// サンプルカウンターNoを一覧を参照して設定
        /// </summary>
        private void cmbSampleCounter_SetItem()
        {
            // Refills the sample counter combo from CounterFiles and keeps the previous index when
            // it is still in range. Example: index 4 with a new list of three items becomes -1.
            clsGuiUtil.BeginUpdate(cmbSampleCounter);
            cmbSampleCounter.Text = DEF_STR;
            // The index is read before Items.Clear, because clearing the items also clears the
            // selection.
            int iIndex = cmbSampleCounter.SelectedIndex;
            cmbSampleCounter.Items.Clear();
            string[] arrItem = clsGuiUtil.getCounterCmbItemArr(CounterFiles.ToArray());
            cmbSampleCounter.Items.AddRange(arrItem);
            if (iIndex >= cmbSampleCounter.Items.Count)
            {
                iIndex = -1;
            }
            cmbSampleCounter.SelectedIndex = iIndex;
            clsGuiUtil.EndUpdate(cmbSampleCounter);
        }
        #endregion

        #region File フォルダドラッグドロップ


        /// <summary>
        /// フォルダ、ファイルドラッグドロップ時
        /// </summary>
        /// <param name="sender">呼出しコントロールオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void txtDir_DragDrop(object sender, DragEventArgs e)
        {
            // GetData returns the dropped paths as a string array, or null when the drop holds no
            // files; clsGuiUtil.txtDir_DragDrop decides what goes into the box.
            TextBox tb = (TextBox)sender;
            //ファイルやフォルダがドロップされたか調べる
            string[] sPathFileArray = (String[])e.Data.GetData(DataFormats.FileDrop, false);
            clsGuiUtil.txtDir_DragDrop(tb, sPathFileArray);
        }
        #endregion

        #endregion

        #endregion
    }
}

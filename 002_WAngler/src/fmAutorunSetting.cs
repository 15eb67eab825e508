using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// WAngler / Autorun 用の設定画面
    /// </summary>
    public class fmAutorunSetting : Form
    {
        /// <summary>
        /// The constructor overwrites this from its bDebug argument; it controls whether the
        /// detector model and file type labels are visible and is passed on to the image-file and
        /// counter-file dialogs.
        /// </summary>
        private bool m_bDebug = true;

        /// <summary>
        /// Placeholder text shown where no value exists: the detector model and extension labels,
        /// the unit labels, and the Sample combo text before it is refilled.
        /// </summary>
        private const string DEF_STR = "---";
        /// <summary>
        /// The grid holds CATEGORY_COUNT - 1 rows, i.e. 4, one for each emCategoryRow member; the
        /// row loops in dgvCategory_Init, dgvCategory_SetEnable and fCheckCategoryImageFileEntry
        /// all stop at CATEGORY_COUNT - 1.
        /// </summary>
        private const int CATEGORY_COUNT = 5;

        /// <summary>
        /// [DgvCategory] 列
        /// </summary>
        enum emCategoryColumn : int
        {
            /// <summary>
            /// The values 0 to 3 are used directly as cell indexes, so they must follow the column
            /// order given to Columns.AddRange in InitializeComponent (Type, File button, Num,
            /// Counter file); fSetDataEntry also reads Cells[3] and dgvCategoryColButton_Click
            /// writes Cells[2] by literal number.
            /// </summary>
            Category = 0,
            Button,
            FileNum,
            CounterFile,
        }

        /// <summary>
        /// カテゴリ行
        /// </summary>
        enum emCategoryRow : int
        {
            /// <summary>
            /// fGetFileCategoryToDgvRow maps these row indexes to emFileCategory values; Sample has
            /// no grid row, and its counter file comes from cmbSampleCounter instead.
            /// </summary>
            Dark = 0,
            Air,
            Cell,
            Background,
        }

        #region 公開

        /// <summary>
        /// 動作モード
        /// </summary>
        public emAutorunMode AutorunMode
        {
            // Starts as the constructor's emMode and is replaced by fSetDataEntry: Normal for the
            // Normal radio, PointPick for Monitor without auto subtraction, BackSubtract1 or
            // BackSubtract3 for Monitor with it.
            get { return m_emMode; }
        }

        /// <summary>
        /// AutoSubtract の PickingPoint
        /// </summary>
        public double Point
        {
            // Written from ntbPoint only when the Monitor radio is checked at Set, so it keeps the
            // constructor value after a Normal run.
            get { return m_dPoint; }
        }

        /// <summary>
        /// Background subtraction Outputpath
        /// </summary>
        public string OutputPath
        {
            // After Set with auto subtraction this holds the trimmed text of txtOutputPath passed
            // through chkPathEnd.
            get { return m_sOutputPath; }
        }

        /// <summary>
        /// Cell file path
        /// </summary>
        public string CellFile
        {
            // Rewritten only for Subtract_3, where a blank cell text box leaves it as an empty
            // string.
            get { return m_sCellFile; }
        }

        /// <summary>
        /// CellMulti
        /// </summary>
        public double CellMulti
        {
            get { return m_dCellMulti; }
        }

        /// <summary>
        /// Background file path
        /// </summary>
        public string BackgroundFile
        {
            get { return m_sBackgroundFile; }
        }

        /// <summary>
        /// BackgroundMulti
        /// </summary>
        public double BackgroundMulti
        {
            get { return m_dBackgroundMulti; }
        }

        /// <summary>
        /// Background subtraction coversion factor
        /// </summary>
        public double ConversionFactor
        {
            get { return m_dConversionFactor; }
        }

        /// <summary>
        /// Background subtraction coversion factor type
        /// </summary>
        public clsImgAggrPrj.emAbsBaseType ConversionFactorType
        {
            get { return m_emConversionFactorType; }
        }

        /// <summary>
        /// Refine mode
        /// </summary>
        public emMonitorRefine RefineMode
        {
            get { return m_emRefineMode; }
        }

        /// <summary>
        /// Refine prefix
        /// </summary>
        public string RefinePrefix
        {
            // Trimmed txtPrefix text when the refine checkbox is on; fSetDataEntry empties it when
            // the box is off.
            get { return m_sRefinePrefix; }
        }

        /// <summary>
        /// Text of the item chosen in cmbSampleCounter at Set; fLoad later matches this text
        /// against the combo items to reselect it.
        /// </summary>
        public string SampleCounterNo
        {
            get { return m_sSampleCounterNo; }
        }

        /// <summary>
        /// Counter file パスの配列 
        /// </summary>
        public string[] CounterFiles
        {
            get
            {
                // ToArray hands out a new array, so callers cannot change m_arrCounterFile through
                // this property.
                return m_arrCounterFile.ToArray();
            }
        }

        /// <summary>
        /// カテゴリファイルの配列と Counter File情報
        /// </summary>
        public clsCategoryDataAll CategoryData
        {
            // Returns the result of m_cCategoryData.Clone() rather than the field itself;
            // fCheckCategoryDataEnableRow also reads and writes category data through this
            // property.
            get { return m_cCategoryData.Clone(); }
        }

        /// <summary>
        /// Facility Id
        /// </summary>
        public string FacilityId
        {
            // Resolved at Set by looking the selected facility name up again; fLoad uses it to
            // find the facility name and reselect cmbFacility.
            get { return m_sFacilityId; }
        }

        /// <summary>
        /// I0 Id
        /// </summary>
        public string Col0Id
        {
            // Id of the counter column chosen in cmbColI0, found by getCounterFileId for the
            // selected facility; fLoad maps it back to a name to reselect the combo.
            get { return m_sCol0Id; }
        }

        /// <summary>
        /// I1 Id
        /// </summary>
        public string Col1Id
        {
            // Same as Col0Id but for cmbColI1.
            get { return m_sCol1Id; }
        }

        #endregion


        #region メンバー

        private string m_sBeforeEnter = "";

        /// <summary>
        /// フォーム
        /// </summary>
        private fmMain FORM_MAIN;
        /// <summary>
        /// 設定クラス
        /// </summary>
        private clsSetup CLS_SETUP;
        /// <summary>
        /// ログ
        /// </summary>
        private clsLog CLS_LOG;
        /// <summary>
        /// 検出器情報
        /// </summary>
        private bool m_bDetectorInfo = false;

        /// <summary>
        /// Last value seen by ntbConversionFactor_ValueChanged; comparing against it tells a real
        /// change apart from a repeat of the same value.
        /// </summary>
        private double m_dBeforeEnter = 0.0;

        //---------


        /// <summary>
        /// 動作モード
        /// </summary>
        private emAutorunMode m_emMode = emAutorunMode.PointPick;

        /// <summary>
        /// Refine Files at Monitoring for SEC-SAXS
        /// </summary>
        private emMonitorRefine m_emRefineMode = emMonitorRefine.None;

        /// <summary>
        /// Refine Files at Monitoring for SEC-SAXS
        /// </summary>
        private string m_sRefinePrefix = "";

        /// <summary>
        /// Initial output path from the caller, shown in txtOutputPath by fLoad.
        /// </summary>
        private string m_sOutputPath = "";

        /// <summary>
        /// セットしたオートランの PickingPoint
        /// </summary>
        private double m_dPoint = 0.0;

        private string m_sCellFile = "";

        private double m_dCellMulti = 1.0;

        private string m_sBackgroundFile = "";

        private double m_dBackgroundMulti = 1.0;

        private double m_dConversionFactor = 1.0;
        private clsImgAggrPrj.emAbsBaseType m_emConversionFactorType = emAbsBaseType.None;

        /// <summary>
        /// 表示用カテゴリごとのデータ格納
        /// </summary>
        private clsCategoryDataAll m_cCategoryData = null;

        private string m_sSampleCounterNo = "";

        /// <summary>
        /// カウンターファイルパス配列
        /// </summary>
        private List<string> m_arrCounterFile = new List<string>();

        private string m_sFacilityId = "";

        private string m_sCol0Id = "";
        private string m_sCol1Id = "";

        /// <summary>
        /// The detector's sImgExtension decides two things here: whether Subtract_3 can be chosen
        /// at all, and the only extension the image file dialog offers.
        /// </summary>
        private stSetDetector m_stDetector = new stSetDetector();

        /// <summary>
        /// Grid-wide enable flag combined with the per-row flags in fGetDgvCategoryEnable.
        /// ckb_CheckedChanged, rdbMode_CheckedChanged and rdbSubtract_CheckedChanged each recompute
        /// it with their own formula, so the handler that ran last decides its value.
        /// </summary>
        private bool m_bDgvEnable = false;

        /// <summary>
        /// One flag per emCategoryRow entry. txtFile_TextChanged sets the Air, Cell or Background
        /// flag to false when that row's .dat file names a counter file already in
        /// m_arrCounterFile, and a false flag makes dgvCategory_CellContentClick ignore the Entry
        /// button; the Dark flag is never changed by this class.
        /// </summary>
        private bool[] m_arrDgvRowEnable = new bool[] { true, true, true, true };

        #endregion


        #region イベント定義

        #endregion


        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public fmAutorunSetting(Form frm, clsSetup cSet, clsLog cLog, stSetDetector stDetecInfo, emAutorunMode emMode, clsCategoryDataAll cCatData, double dPoint, string sOutput, string sCellFile, string sBackgroundFile, double dConvFactor, clsImgAggrPrj.emAbsBaseType emCfType, string sPrefix, string sSampleCounterNo, string[] arrCounterFile, string sFacilityId, string sCol0Id, string sCol1Id, bool bDebug)
        {

            // Creates the controls before anything else touches them; fInit at the end of the
            // constructor depends on them.
            InitializeComponent();

            // fmMain supplies the background and counter-cell colours; an argument that is not an
            // fmMain raises InvalidCastException here.
            FORM_MAIN = (fmMain)frm;

            CLS_SETUP = cSet;
            CLS_LOG = cLog;

            // Builds a new struct field by field from the caller's detector info.
            m_stDetector = new stSetDetector(stDetecInfo.sId, stDetecInfo.sModel, stDetecInfo.lWidth,
                                                stDetecInfo.lHeight, stDetecInfo.dPxWidth, stDetecInfo.dPxHeight, stDetecInfo.sImgExtension);

            m_bDebug = bDebug;

            m_emMode = emMode;
            m_sRefinePrefix = sPrefix;

            // A non-empty image extension is taken to mean detector information exists;
            // fSetControl then enables Subtract_3, and fCheckAddCategoryFile lets image entry
            // proceed.
            if (m_stDetector.sImgExtension.Length > 0)
            {
                m_bDetectorInfo = true;
            }

            // Starts from empty category data, so a null cCatData leaves it empty;
            // dgvCategory_SetAll later creates an info object for every row category still
            // missing.
            m_cCategoryData = new clsCategoryDataAll();


            m_dPoint = dPoint;
            m_sOutputPath = sOutput;
            m_sBackgroundFile = sBackgroundFile;
            m_dConversionFactor = dConvFactor;
            m_emConversionFactorType = emCfType;

            if (cCatData != null)
            {
                m_cCategoryData = cCatData.Clone();
            }

            m_sCellFile = sCellFile;

            m_sFacilityId = sFacilityId;
            m_sCol0Id = sCol0Id;
            m_sCol1Id = sCol1Id;

            // A null array leaves the empty list from the field initializer in place.
            if (arrCounterFile != null)
            {
                m_arrCounterFile = new List<string>(arrCounterFile);
            }

            m_sSampleCounterNo = sSampleCounterNo;

            // Runs last because fLoad, reached through fInit, reads every field assigned above.
            fInit(emCfType);

        }


        /// <summary>
        /// 初期処理
        /// </summary>
        private void fInit(clsImgAggrPrj.emAbsBaseType emCfType)
        {
            // The order is significant: fSetControl builds the grid and neutral defaults while no
            // handlers are attached, fInitEvent then wires the handlers, and fLoad sets the real
            // values so that the radio, checkbox, combo and text handlers run and bring the enable
            // states into line.
            this.Text = "Autorun setting";

            fSetControl();
            fSetCtrlTabIndex();

            fInitEvent();


            fLoad();
        }



        /// <summary>
        /// 初期設定
        /// </summary>
        private void fSetControl()
        {
            // Places the checkbox 1 pixel above the group box's top edge and 7 pixels in from its
            // left, so that it sits over the group's border.
            ckbAutoSubtract.Top = grpSubtract.Top - 1;
            ckbAutoSubtract.Left = grpSubtract.Left + 7;

            // Both numeric boxes get a Minimum of 0 so negative values cannot be entered, and they
            // show 7 decimal places; Maximum and Increment are built with decimal's four-integer
            // constructor.
            ntbPoint.Maximum = new decimal(new int[4] { -1, -1, -1, 0 });
            ntbPoint.Minimum = new decimal(0);
            ntbPoint.DecimalPlaces = 7;
            ntbPoint.Increment = new decimal(new int[4] { 1, 0, 0, 196608 });
            // A value of 0 is what fCheckEntry treats as "no picking point entered".
            ntbPoint.Value = new decimal(0);

            ntbConversionFactor.Maximum = new decimal(new int[4] { -1, -1, -1, 0 });
            ntbConversionFactor.Minimum = new decimal(0);
            ntbConversionFactor.DecimalPlaces = 7;
            ntbConversionFactor.Increment = new decimal(new int[4] { 1, 0, 0, 196608 });
            ntbConversionFactor.Value = new decimal(1);
            // Cleared here; fLoad later writes the caller's conversion factor type into this
            // label.
            lblConversionFactorFlg.Text = "";

            //ボタンのToolTipを表示する

            ttpBtn.InitialDelay = 1000;
            // ToolTip delays are in milliseconds: one second before the tip shows or reshows, and
            // ten seconds before it hides.
            ttpBtn.ReshowDelay = 1000;
            ttpBtn.AutoPopDelay = 10000;
            ttpBtn.ShowAlways = true;
            ttpBtn.SetToolTip(this.btnBackgroundBrowse, "Browse");
            ttpBtn.SetToolTip(this.btnCellBrowse, "Browse");
            ttpBtn.SetToolTip(this.btnOutputPathBrowse, "Browse");


            // The Monitor panel stays disabled until rdbMode_CheckedChanged sees the Monitor radio
            // checked.
            pnlMonitor.Enabled = false;

            grpSubtract.Enabled = false;
            // Neither mode radio is checked at this point; fLoad checks one of them once the
            // handlers are wired, which in turn enables the matching panels.
            rdbNormal.Checked = false;
            rdbMonitor.Checked = false;
            ckbAutoSubtract.Checked = false;

            ckbRefinePrefix.Checked = false;
            txtPrefix.Enabled = false;

            // Subtract_1 is the default subtraction mode; fLoad switches to Subtract_3 only when
            // the mode passed in is BackSubtract3.
            rdbSubtract1.Checked = true;
            rdbSubtract3.Checked = false;

            // Creates the four category rows, so the column settings below and dgvCategory_SetAll
            // have rows to work on.
            dgvCategory_Init();

            dgvCategory.Columns[(int)emCategoryColumn.Category].Resizable = DataGridViewTriState.False;
            dgvCategory.Columns[(int)emCategoryColumn.Category].ReadOnly = true;

            dgvCategory.Columns[(int)emCategoryColumn.Button].Resizable = DataGridViewTriState.False;
            dgvCategory.Columns[(int)emCategoryColumn.Button].ReadOnly = true;

            dgvCategory.Columns[(int)emCategoryColumn.FileNum].Resizable = DataGridViewTriState.False;
            dgvCategory.Columns[(int)emCategoryColumn.FileNum].ReadOnly = true;

            dgvCategory.Columns[(int)emCategoryColumn.CounterFile].Resizable = DataGridViewTriState.False;
            // Only the counter-file column is left editable; the other three are filled by code.
            dgvCategory.Columns[(int)emCategoryColumn.CounterFile].ReadOnly = false;

            // Fills each row from m_cCategoryData and creates a default info object for any
            // category that has none.
            dgvCategory_SetAll();

            clsGuiUtil.dgv_ClearSelection(dgvCategory);

            // Writes the detector model and image extension, or DEF_STR for whichever is empty,
            // into the debug labels.
            lblDetectorInfo_SetInfo(m_stDetector);

            // The grid starts disabled. Because no handlers are wired yet,
            // rdbSubtract_CheckedChanged is called directly just after this, so the Subtract_1
            // default disables the Air and Cell panels, the counter group and the category panel.
            m_bDgvEnable = false;
            dgvCategory_SetEnable();
            lstImageFile_SetEnable(false);

            //--------

            rdbSubtract_CheckedChanged(null, null);

            // The image-file count label starts at zero.
            clsGuiUtil.lblFileNum_SetText(lblFileNum, lstImageFile, 0, true);

            clsGuiUtil.lblFileNum_SetText(lblCounterFileNum, 0, true);

            //----------
            CLS_SETUP.setFacilityCmbBox(cmbFacility);

            //Detector情報無しでは Subtract_3 が不可
            rdbSubtract3.Enabled = m_bDetectorInfo;
            // Without detector information the Subtract_3 radio is disabled and the two notice
            // labels explain why; with it, the notices are hidden.
            lblNoticeSubtract1.Visible = !m_bDetectorInfo;
            lblNoticeSubtract2.Visible = !m_bDetectorInfo;

            lblCounterFileNum.Visible = true;

            //-----

            lblDetectorModel.Visible = m_bDebug;
            // The detector model and file type labels are shown only in debug mode.
            lblFileType.Visible = m_bDebug;

            // The unit labels show DEF_STR until txtFile_TextChanged loads a .dat file and reads
            // its unit.
            lblUnit_SetText(lblAirUnit, emProcessUnit.None);
            lblUnit_SetText(lblCellUnit, emProcessUnit.None);
            lblUnit_SetText(lblBackUnit, emProcessUnit.None);

            // The conversion factor controls are hidden, disabled and removed from the tab order,
            // yet fCheckEntry still rejects a value of 0 in them when auto subtraction is on.
            lblHeadConversionFactor.Visible = false;
            lblConversionFactorFlg.Visible = false;
            ntbConversionFactor.Visible = false;
            ntbConversionFactor.Enabled = false;
            ntbConversionFactor.TabStop = false;

        }  // fSetControl()

        /// <summary>
        /// コントロールイベント初期化
        /// </summary>
        private void fInitEvent()
        {

            // レンジ共通
            ntbPoint.Enter += new EventHandler(clsGuiUtil.control_Enter);
            // Shared handlers from clsGuiUtil for focus entry and for leaving a numeric box.
            ntbPoint.Leave += new EventHandler(clsGuiUtil.ntb_Leave);

            // レンジ共通
            ntbConversionFactor.Enter += new EventHandler(clsGuiUtil.control_Enter);
            ntbConversionFactor.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            // Resets the factor type label whenever a valid, different value arrives.
            ntbConversionFactor.ValueChanged += new EventHandler(ntbConversionFactor_ValueChanged);

            txtAirFile.Enter += new EventHandler(clsGuiUtil.control_Enter);
            txtAirFile.Leave += new EventHandler(clsGuiUtil.control_Leave);
            // The three .dat text boxes share the same wiring: drops are filtered to .dat by
            // txtFile_DragDrop, and TextChanged reloads the file and updates the matching grid
            // row.
            txtAirFile.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
            txtAirFile.DragDrop += new DragEventHandler(txtFile_DragDrop);
            txtAirFile.TextChanged += new EventHandler(txtFile_TextChanged);

            txtCellFile.Enter += new EventHandler(clsGuiUtil.control_Enter);
            txtCellFile.Leave += new EventHandler(clsGuiUtil.control_Leave);
            txtCellFile.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
            txtCellFile.DragDrop += new DragEventHandler(txtFile_DragDrop);
            txtCellFile.TextChanged += new EventHandler(txtFile_TextChanged);

            txtBackgroundFile.Enter += new EventHandler(clsGuiUtil.control_Enter);
            txtBackgroundFile.Leave += new EventHandler(clsGuiUtil.control_Leave);
            txtBackgroundFile.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
            txtBackgroundFile.DragDrop += new DragEventHandler(txtFile_DragDrop);
            txtBackgroundFile.TextChanged += new EventHandler(txtFile_TextChanged);

            txtOutputPath.Enter += new EventHandler(clsGuiUtil.control_Enter);
            txtOutputPath.Leave += new EventHandler(clsGuiUtil.control_Leave);
            txtOutputPath.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
            // The output path box accepts a dropped folder through txtDir_DragDrop rather than a
            // file.
            txtOutputPath.DragDrop += new DragEventHandler(txtDir_DragDrop);

            txtPrefix.Enter += new EventHandler(clsGuiUtil.control_Enter);
            txtPrefix.Leave += new EventHandler(clsGuiUtil.control_Leave);


            // Both radios of a pair share one handler, which therefore runs once for the radio
            // being unchecked and once for the radio being checked.
            rdbNormal.CheckedChanged += new System.EventHandler(rdbMode_CheckedChanged);
            rdbMonitor.CheckedChanged += new System.EventHandler(rdbMode_CheckedChanged);

            rdbSubtract1.CheckedChanged += new System.EventHandler(rdbSubtract_CheckedChanged);
            rdbSubtract3.CheckedChanged += new System.EventHandler(rdbSubtract_CheckedChanged);

            // One handler serves both checkboxes and branches on the control's Name.
            ckbAutoSubtract.CheckedChanged += new System.EventHandler(ckb_CheckedChanged);
            ckbRefinePrefix.CheckedChanged += new System.EventHandler(ckb_CheckedChanged);

            cmbFacility.SelectedIndexChanged += new System.EventHandler(cmbFacility_SelectedIndexChanged);

            // The three file browse buttons share btnBrowse_Click, which picks its text box by
            // button Name.
            btnAirBrowse.Click += new System.EventHandler(btnBrowse_Click);
            btnCellBrowse.Click += new System.EventHandler(btnBrowse_Click);
            btnBackgroundBrowse.Click += new System.EventHandler(btnBrowse_Click);
            btnOutputPathBrowse.Click += new System.EventHandler(btnOutputPathBrowse_Click);

            btnSet.Click += new System.EventHandler(btnSet_Click);
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            btnCounterFile.Click += new System.EventHandler(btnCounterFile_Click);

            btnCategoryDelete.Click += new System.EventHandler(btnCategoryDelete_Click);
            btnCategoryClear.Click += new System.EventHandler(btnCategoryClear_Click);

            // CellContentClick is what reports clicks on the button column, and the handler acts
            // only on that column.
            dgvCategory.CellContentClick += new DataGridViewCellEventHandler(dgvCategory_CellContentClick);
            dgvCategory.CurrentCellChanged += new EventHandler(dgvCategory_CurrentCellChanged);
            // The Delete key runs the same path as the Delete button, confirmation prompt
            // included.
            dgvCategory.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvCategory_PreviewKeyDown);
            // Recolours a counter cell whenever its value changes, including when code writes it.
            dgvCategory.CellValueChanged += new DataGridViewCellEventHandler(dgvCategory_CellValueChanged);
        }

        /// <summary>
        /// コントロールのオーダー
        /// </summary>
        private void fSetCtrlTabIndex()
        {
            int iNum;

            // TabIndex only orders controls within the same parent, so the counter restarts at 0
            // for each container below.
            iNum = 0;

            grpBase.TabIndex = iNum++;
            btnSet.TabIndex = iNum++;
            btnCancel.TabIndex = iNum++;

            //--

            iNum = 0;

            // Order inside grpBase: refine checkbox, prefix box, the two mode radios, then the
            // Monitor panel.
            ckbRefinePrefix.TabIndex = iNum++;
            txtPrefix.TabIndex = iNum++;
            rdbNormal.TabIndex = iNum++;
            rdbMonitor.TabIndex = iNum++;
            pnlMonitor.TabIndex = iNum++;

            iNum = 0;

            // Order inside pnlMonitor.
            ntbPoint.TabIndex = iNum++;
            ckbAutoSubtract.TabIndex = iNum++;
            grpSubtract.TabIndex = iNum++;

            //--

            iNum = 0;

            // Order inside grpSubtract: subtraction radios, output path, the Air, Cell and
            // Background panels, counter group, category panel, conversion factor.
            rdbSubtract1.TabIndex = iNum++;
            rdbSubtract3.TabIndex = iNum++;
            pnlOutputPath.TabIndex = iNum++;

            pnlBackAir.TabIndex = iNum++;
            pnlBackCell.TabIndex = iNum++;
            pnlBackground.TabIndex = iNum++;

            grpCounter.TabIndex = iNum++;
            pnlCategory.TabIndex = iNum++;
            ntbConversionFactor.TabIndex = iNum++;

            iNum = 0;

            // The file panels each hold a text box followed by its browse button.
            txtAirFile.TabIndex = iNum++;
            btnAirBrowse.TabIndex = iNum++;

            iNum = 0;

            txtCellFile.TabIndex = iNum++;
            btnCellBrowse.TabIndex = iNum++;

            iNum = 0;

            txtBackgroundFile.TabIndex = iNum++;
            btnBackgroundBrowse.TabIndex = iNum++;

            iNum = 0;

            txtOutputPath.TabIndex = iNum++;
            btnOutputPathBrowse.TabIndex = iNum++;

            iNum = 0;

            // Order inside grpCounter: facility, counter-file entry button, then the I0 and I1
            // column combos.
            cmbFacility.TabIndex = iNum++;
            btnCounterFile.TabIndex = iNum++;

            cmbColI0.TabIndex = iNum++;
            cmbColI1.TabIndex = iNum++;

            iNum = 0;

            // Order inside pnlCategory.
            dgvCategory.TabIndex = iNum++;
            btnCategoryClear.TabIndex = iNum++;
            btnCategoryDelete.TabIndex = iNum++;
            cmbSampleCounter.TabIndex = iNum++;
        }


        /// <summary>
        /// dgvCategory 行毎 Enable スペシャル（txt変更イベントから呼ぶ時用）
        /// </summary>
        private bool fGetDgvCategoryEnable(int iRow)
        {
            // A row counts as enabled only when both the grid-wide flag and its own row flag are
            // true; for example, with m_bDgvEnable true and the Air flag set false by a .dat whose
            // counter file is already registered, the Air row is disabled.
            bool bRet = false;

            // The non-short-circuit & evaluates both sides, which gives the same result as && for
            // two bools here.
            if ((m_bDgvEnable == true) & (m_arrDgvRowEnable[iRow] == true))
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// データセット
        /// </summary>
        private void fLoad()
        {
            // Turns the stored mode into control states: PointPick means Monitor without
            // subtraction, BackSubtract1 means Monitor with subtraction and Subtract_1,
            // BackSubtract3 means Monitor with subtraction and Subtract_3, and any other mode
            // leaves Normal checked.
            bool bNormal = true;

            bool bSubtract = false;

            bool bSubtract1 = true;

            bool bPrefix = false;

            switch (m_emMode)
            {
                case emAutorunMode.PointPick:
                    bNormal = false;
                    break;

                case emAutorunMode.BackSubtract1:
                case emAutorunMode.BackSubtract3:
                    bNormal = false;
                    bSubtract = true;
                    if(m_emMode == emAutorunMode.BackSubtract3)
                    {
                        bSubtract1 = false;
                    }
                    break;
            }

            // A non-empty stored prefix checks the refine box and sets the refine mode to Prefix;
            // an empty one leaves the mode at its None initial value.
            if(m_sRefinePrefix.Length > 0)
            {
                bPrefix = true;
                m_emRefineMode = emMonitorRefine.Prefix;
            }


            // The handlers are wired by now, so these assignments fire rdbMode_CheckedChanged,
            // which enables pnlMonitor for Monitor.
            rdbNormal.Checked = bNormal;
            rdbMonitor.Checked = !bNormal;

            // Fires ckb_CheckedChanged when the state changes, enabling grpSubtract and
            // recomputing the grid flag.
            ckbAutoSubtract.Checked = bSubtract;

            rdbSubtract1.Checked = bSubtract1;
            rdbSubtract3.Checked = !bSubtract1;

            ckbRefinePrefix.Checked = bPrefix;

            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range, so a
            // negative stored point fails here.
            ntbPoint.Value = (decimal)m_dPoint;

            txtOutputPath.Text = m_sOutputPath;

            //--

            int iIndex = -1;
            // -1 means "nothing selected" and is what gets applied when no matching item is found.
            int iCol0Index = -1;
            int iCol1Index = -1;

            // Restoring the facility comes first: the id is looked up to get its name, and setting
            // cmbFacility.SelectedIndex fires cmbFacility_SelectedIndexChanged, which fills
            // cmbColI0 and cmbColI1 before they are searched below.
            if (m_sFacilityId.Length > 0)
            {


                //--

                clsFacility cFacility = new clsFacility();

                // Only when the facility id resolves are the I0/I1 combos searched; otherwise both
                // end up with index -1 below.
                if (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(m_sFacilityId, emFacilitySearch.Id, ref cFacility) == true)
                {
                    for (int i = 0; i < cmbFacility.Items.Count; i++)
                    {
                        if (cFacility.Name.Equals(cmbFacility.Items[i].ToString()) == true)
                        {
                            iIndex = i;
                            break;
                        }
                    }

                    // When the name is not among the items, -1 clears the selection, and the
                    // handler clears both column combos as well.
                    cmbFacility.SelectedIndex = iIndex;

                    //--
                    clsImgAggrPrj.clsCounterFile cTempFile = new clsImgAggrPrj.clsCounterFile();

                    // cTempFile is reused for both column lookups through ref, so each lookup
                    // overwrites the previous result.
                    if (CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(m_sCol0Id, emCounterFileSearch.Id, ref cTempFile) == true)
                    {
                        for (int i = 0; i < cmbColI0.Items.Count; i++)
                        {
                            if (cTempFile.Name.Equals(cmbColI0.Items[i].ToString()) == true)
                            {
                                iCol0Index = i;
                                break;
                            }
                        }
                    }

                    if (CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(m_sCol1Id, emCounterFileSearch.Id, ref cTempFile) == true)
                    {
                        for (int i = 0; i < cmbColI1.Items.Count; i++)
                        {
                            if (cTempFile.Name.Equals(cmbColI1.Items[i].ToString()) == true)
                            {
                                iCol1Index = i;
                                break;
                            }
                        }
                    }
                }

                // Applied even when a lookup failed, which leaves that combo with no selection.
                cmbColI0.SelectedIndex = iCol0Index;
                cmbColI1.SelectedIndex = iCol1Index;

            }

            //---

            if (m_arrCounterFile.Count > 0)
            {
                // With counter files present, the grid's counter column becomes a combo listing
                // them, the Sample combo gets the same choices, and the count label and tooltip
                // are updated.
                dgvCategory_CounterFileSet();

                //カウンターファイルの選択肢を[Sample]に反映
                cmbSampleCounter_SetItem();


                clsGuiUtil.lblFileNum_SetText(lblCounterFileNum, m_arrCounterFile.Count, false);

                fSetEntryCounterFile();

            }


            // Setting Value fires ntbConversionFactor_ValueChanged, which may reset the flag label
            // to None, so the stored factor type has to be written into the label after this line.
            ntbConversionFactor.Value = (decimal)m_dConversionFactor;
            clsGuiUtil.lblConversionFactorFlg_setText(lblConversionFactorFlg, m_emConversionFactorType);
            txtPrefix.Text = m_sRefinePrefix;

            // A second pass now that the counter column has its items, so each row's CounterNo can
            // be shown as a combo choice.
            dgvCategory_SetAll();

            int iIndexDark = -1;

            // Matches the saved Sample counter number by item text; the index stays -1 when
            // nothing matches.
            if (m_sSampleCounterNo != null)
            {
                for (int i = 0; i < cmbSampleCounter.Items.Count; i++)
                {
                    if (m_sSampleCounterNo.Equals(cmbSampleCounter.Items[i].ToString()) == true)
                    {
                        iIndexDark = i;
                        break;
                    }
                }
            }

            cmbSampleCounter.SelectedIndex = iIndexDark;

            //--

            txtCellFile.Text = m_sCellFile;
            // TextBox raises TextChanged only when the text actually changes, so the explicit call
            // makes the handler run even when the assignment leaves the text as it was, for
            // example an empty path.
            txtFile_TextChanged(txtCellFile, null);

            txtBackgroundFile.Text = m_sBackgroundFile;
            txtFile_TextChanged(txtBackgroundFile, null);


        }  // fLoad()


        /// <summary>
        /// Checks a 1-based counter number against the list; with 3 counter files, "3" passes while
        /// "0", "4", "" and "abc" fail.
        /// </summary>
        private bool fCheckCounterFileNo(string sNo)
        {
            bool bRet = false;

            int iNum = 0;

            if (int.TryParse(sNo, out iNum) == true)
            {
                if (iNum > 0 && m_arrCounterFile.Count >= iNum)
                {
                    bRet = true;
                }
            }

            return bRet;
        }


        /// <summary>
        /// For each grid row (the Cell row only when bCell is true), checks that the counter cell
        /// holds a 1-based number within m_arrCounterFile and that the file it points to exists.
        /// Rows that are empty, non-numeric or out of range are listed under one message and rows
        /// whose file is missing under another, e.g. "- Please entry the counter file.[Dark,
        /// Air]\r\n".
        /// </summary>
        private bool fCheckCounterFile(bool bCell, ref string retErr)
        {
            bool bRet = true;
            retErr = "";

            emFileCategory emCategory = emFileCategory.None;

            List<string> arrEmptyMsg = new List<string>();

            List<string> arrRelMsg = new List<string>();

            //---------

            string sIdx = "";

            int iTempIdx = -1;

            string sTemMsg = "";

            bool bAddErr = false;



            for (int i = 0; i < dgvCategory.Rows.Count; i++)
            {

                emCategory = fGetFileCategoryToDgvRow(i);

                //---

                if ((emCategory.Equals(emFileCategory.Cell) == false) || bCell == true)
                {
                    // The category label used in messages, produced by the same getCategoryStr
                    // options as the grid's Type column.
                    sTemMsg = m_cCategoryData.getCategoryStr(emCategory, false, true);

                    // A counter cell that was never assigned holds null, which is treated the same
                    // as an empty entry.
                    if (dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value == null)
                    {
                        bAddErr = true;
                        arrEmptyMsg.Add(sTemMsg);
                    }
                    else
                    {
                        sIdx = dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();

                        if (sIdx.Length == 0)
                        {
                            bAddErr = true;
                            arrEmptyMsg.Add(sTemMsg);
                        }
                        else
                        {
                            if (int.TryParse(sIdx, out iTempIdx) == false)
                            {
                                bAddErr = true;
                                arrEmptyMsg.Add(sTemMsg);
                            }
                            else
                            {
                                // Converts the 1-based cell number to a list index: "2" becomes
                                // index 1, and "0" becomes -1, which the range test rejects.
                                iTempIdx--;

                                if (iTempIdx < 0 || iTempIdx >= m_arrCounterFile.Count)
                                {
                                    bAddErr = true;
                                    arrEmptyMsg.Add(sTemMsg);
                                }
                                else
                                {
                                    sIdx = m_arrCounterFile[iTempIdx];

                                    // The number is in range but the file at that position no
                                    // longer exists, so the row goes into the "does not exist"
                                    // group.
                                    if (clsImgAggrPrj.clsCommonUtil.chkFileExists(sIdx) == false)
                                    {
                                        bAddErr = true;
                                        arrRelMsg.Add(sTemMsg);
                                    }
                                }
                            }
                        }
                    }
                }
            }


            //--

            if (bAddErr == true)
            {
                string sTemp = "";

                // Category labels are joined with ", " inside brackets; for Dark and Cell this
                // gives "[Dark, Cell]".
                if (arrEmptyMsg.Count > 0)
                {
                    sTemp = "- Please entry the counter file.[";

                    for (int i = 0; i < arrEmptyMsg.Count; i++)
                    {
                        if (i > 0)
                        {
                            sTemp += ", ";
                        }

                        sTemp += arrEmptyMsg[i];
                    }

                    sTemp += "]\r\n";
                }

                retErr += sTemp;

                //--

                sTemp = "";

                if (arrRelMsg.Count > 0)
                {
                    sTemp = "- The counter file does not exist.[";

                    for (int i = 0; i < arrRelMsg.Count; i++)
                    {
                        if (i > 0)
                        {
                            sTemp += ", ";
                        }

                        sTemp += arrRelMsg[i];
                    }

                    sTemp += "]\r\n";
                }

                retErr += sTemp;

                // Any entry in either group makes the whole check fail.
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Loads a .dat file; for an Average type it builds a fresh category info for emCat with
        /// the file's image list, counter file and channel averages, keeping the existing Id,
        /// Category and UnitName. It returns false only when the .dat's counter file is already in
        /// m_arrCounterFile, and txtFile_TextChanged stores the result as that row's enable flag. A
        /// load failure returns true with no message; a non-Average type returns true with a
        /// message.
        /// </summary>
        private bool fCheckCategoryDataEnableRow(string sFile, emFileCategory emCat, ref string retErr)
        {
            bool bRet = true;
            retErr = "";

            clsDatFile cDatFile = new clsDatFile();

            if (cDatFile.loadDatFile(sFile) == true)
            {
                if (cDatFile.Type.Equals(emDatType.Average) == true)
                {
                    clsCategoryDataInfo cCat = CategoryData.getCategoryDataInfo(emCat);

                    if (cCat != null)
                    {
                        clsCategoryDataInfo cTemp = new clsCategoryDataInfo();

                        //ファイル非表示なので

                        cTemp.Id = cCat.Id;
                        // Only these three fields are carried over from the existing info; files,
                        // counter file and channel data come from the .dat.
                        cTemp.Category = cCat.Category;
                        cTemp.UnitName = cCat.UnitName;

                        cTemp.setFile(cDatFile.ImageFiles);
                        cTemp.CounterFile = cDatFile.CounterFile;
                        cTemp.setChAveInfo(cDatFile.Ch);

                        //--

                        clsCounterFileInfo cCounter = CategoryData.getCounterFileInfo(cDatFile.CounterFile, emCounterFileSearch.File);

                        // A counter file not found among the registered counter files is cleared;
                        // a registered one supplies its number so the grid can show it.
                        if (cCounter == null)
                        {
                            cTemp.CounterFile = "";
                        }
                        else
                        {
                            cTemp.CounterNo = cCounter.No;
                        }

                        CategoryData.setCategoryDataInfo(emCat, cTemp);

                        //DatファイルのCounterファイルが登録済みの時に再入力は不要
                        int iIndex = -1;

                        // List.IndexOf compares strings exactly, so a path that differs only in
                        // letter case or separators counts as not registered.
                        List<string> arrCounter = new List<string>(m_arrCounterFile);

                        iIndex = arrCounter.IndexOf(cDatFile.CounterFile);

                        // A counter file already registered needs no new choice in the grid, so
                        // the row is reported as not needing entry.
                        if (iIndex >= 0)
                        {
                            bRet = false;
                        }
                    }

                }
                else
                {
                    // Files of any other type are not accepted as category data, and the message
                    // names the type found.
                    retErr = "This file is [" + cDatFile.Type.ToString() + "] dat file.";
                }
            }  //if (cDatFile.loadDatFile(sFile) == true)


            return bRet;
        }

        /// <summary>
        /// Requires at least one image file for each category row, Cell only when bCell is true,
        /// and lists the categories still empty, e.g. "- Please entry the image file.[Dark,
        /// Background]\r\n". It relies on dgvCategory_SetAll having created an info object for
        /// every row category.
        /// </summary>
        private bool fCheckCategoryImageFileEntry(bool bCell, ref string retErr)
        {
            //カテゴリ毎のファイル登録チェック
            bool bRet = true;
            retErr = "";

            bool bAddErr = false;

            //---------

            string sTemMsg = "";
            string sTemErr = "";

            clsCategoryDataInfo cTempCat = null;

            // Walks the four grid rows, 0 to 3.
            for (int i = 0; i < CATEGORY_COUNT - 1; i++)
            {
                emFileCategory emCategory = fGetFileCategoryToDgvRow(i);

                if ((emCategory.Equals(emFileCategory.Cell) == false) || bCell == true)
                {
                    cTempCat = m_cCategoryData.getCategoryDataInfo(emCategory);
                    sTemMsg = cTempCat.getCategoryStr(false, true);

                    if (cTempCat.FileCount == 0)
                    {
                        bAddErr = true;
                        if (sTemErr.Length > 0)
                        {
                            sTemErr += ", ";
                        }
                        sTemErr += sTemMsg;
                    }
                }
            }



            //--

            if (bAddErr == true)
            {
                retErr += "- Please entry the image file.[" + sTemErr + "]\r\n";

                bRet = false;
            }

            return bRet;

        }

        /// <summary>
        /// データ入力チェック
        /// </summary>
        /// <param name="retErr"></param>
        /// <returns></returns>
        private bool fCheckEntry(ref string retErr)
        {
            // All errors are collected rather than stopping at the first, so the user sees every
            // problem at once; the result is false when any check failed.
            retErr = "";
            string sTempMsg = "";

            string sMsg = "";

            bool bRet = true;

            // Trimming makes a prefix consisting only of spaces count as missing.
            if (ckbRefinePrefix.Checked == true)
            {
                sTempMsg = txtPrefix.Text.Trim();

                if (sTempMsg.Length == 0)
                {
                    bRet = false;
                    retErr += "- Please entry the Refine prefix.\r\n";
                }
            }

            //-----

            if (rdbNormal.Checked == false && rdbMonitor.Checked == false)
            {
                bRet = false;
                retErr += "- Please select the [Normal average] or [PointPick and BackSubtract].\r\n";
            }
            else if (rdbMonitor.Checked == true)
            {
                // A picking point of 0 is treated as not entered.
                if (ntbPoint.Value == 0)
                {
                    bRet = false;
                    retErr += "- Please entry the PickingPoint.\r\n";
                }

                //--

                if (ckbAutoSubtract.Checked == true)
                {
                    // Checked only when auto subtraction is on; without it PointPick needs just
                    // the point.
                    if (rdbSubtract1.Checked == false && rdbSubtract3.Checked == false)
                    {
                        bRet = false;
                        retErr += "- Please select the [Subtract_1] or [Subtract_3].\r\n";
                    }

                    //-- OutPath

                    sTempMsg = txtOutputPath.Text.Trim();
                    sMsg = "";

                    // checkEntryPath supplies the message text, and "[OutputPath]" is appended to
                    // it.
                    if (clsImgAggrPrj.clsCommonUtil.checkEntryPath(sTempMsg, ref sMsg) == false)
                    {
                        bRet = false;
                        retErr += sMsg + "[OutputPath]\r\n";
                    }

                    //-- Background file path

                    sTempMsg = txtBackgroundFile.Text.Trim();

                    // The background file is required in both subtraction modes, and it must exist
                    // on disk.
                    if (sTempMsg.Length == 0)
                    {
                        bRet = false;
                        retErr += "- Please entry the Background file.\r\n";
                    }
                    else if (clsImgAggrPrj.clsCommonUtil.chkFileExists(sTempMsg) == false)
                    {
                        bRet = false;
                        retErr += "- Input Background file is invalid.\r\n";
                    }

                    //-- ConversionFactor

                    if (ntbConversionFactor.Value == 0)
                    {
                        bRet = false;
                        retErr += "- Please entry the ConversionFactor.\r\n";
                    }

                    // Subtract_3 adds the checks on cell file, facility, counter files, Sample
                    // counter and image files.
                    if (rdbSubtract3.Checked == true)
                    {
                        //-- Cell file path

                        sMsg = "";
                        // The cell file is optional, but bCell becomes true once an existing cell
                        // file is given, and that makes the Cell row's counter and image entries
                        // mandatory in the checks below.
                        bool bCell = false;

                        if (txtCellFile.Text.Trim().Length > 0)
                        {
                            sTempMsg = txtCellFile.Text.Trim();

                            if (clsImgAggrPrj.clsCommonUtil.chkFileExists(sTempMsg) == false)
                            {
                                bRet = false;
                                retErr += "- Input Cell file is invalid.\r\n";
                            }
                            else
                            {
                                bCell = true;
                            }
                        }

                        //---------------
                        //--Counter file entry check

                        if (clsImgAggrPrj.clsGuiUtil.checkFacilityColEntry(cmbFacility, cmbColI0, cmbColI1, ref sMsg) == false)
                        {
                            retErr += sMsg;
                            bRet = false;
                        }

                        sMsg = "";

                        if (fCheckCounterFile(bCell, ref sMsg) == false)
                        {
                            bRet = false;
                            retErr += sMsg;
                        }

                        //[Sample] は常に入力
                        if(cmbSampleCounter.SelectedIndex == -1)
                        {
                            bRet = false;
                            retErr += "- Please entry the counter file.[Sample].\r\n";
                        }

                        //---------------
                        //--OwnNamed

                        sMsg = "";

                        if (fCheckCategoryImageFileEntry(bCell, ref sMsg) == false)
                        {
                            bRet = false;
                            retErr += sMsg;
                        }

                    }  //if (rdbSubtract3.Checked == true)

                }  //if (ckbAutoSubtract.Checked == true)

            }  // rdbMonitor.Checked == true


            return bRet;
        }

        /// <summary>
        /// フォームからデータ格納
        /// </summary>
        private void fSetDataEntry()
        {
            // Called only after fCheckEntry has passed; for example, cmbSampleCounter with
            // SelectedIndex -1 has already been rejected, so its SelectedItem is set in the
            // Subtract_3 branch.
            string sTempMsg = "";

            //--

            if (ckbRefinePrefix.Checked == true)
            {
                m_emRefineMode = emMonitorRefine.Prefix;
                sTempMsg = txtPrefix.Text.Trim();
            }
            else
            {
                m_emRefineMode = emMonitorRefine.None;
            }

            // With the checkbox off the prefix is cleared and m_emRefineMode is reset to None.
            m_sRefinePrefix = sTempMsg;

            //--

            if (rdbNormal.Checked == true)
            {
                // If neither mode radio is checked, m_emMode keeps its previous value; fCheckEntry
                // rejects that state before this method is reached.
                m_emMode = emAutorunMode.Normal;
            }
            else if (rdbMonitor.Checked == true)
            {
                // Monitor maps to BackSubtract1 or BackSubtract3 with auto subtraction and to
                // PointPick without it.
                if (ckbAutoSubtract.Checked == true)
                {
                    if(rdbSubtract1.Checked == true)
                    {
                        m_emMode = emAutorunMode.BackSubtract1;
                    }
                    else if (rdbSubtract3.Checked == true)
                    {
                        m_emMode = emAutorunMode.BackSubtract3;
                    }
                }
                else
                {
                    m_emMode = emAutorunMode.PointPick;
                }
            }

            // Point and subtraction values are written only in Monitor mode, so a Normal run
            // leaves them as they were.
            if (rdbMonitor.Checked == true)
            {
                m_dPoint = (double)ntbPoint.Value;

                if (ckbAutoSubtract.Checked == true)
                {
                    //--

                    m_sBackgroundFile = txtBackgroundFile.Text.Trim();


                    //--

                    m_sOutputPath = clsImgAggrPrj.clsCommonUtil.chkPathEnd(txtOutputPath.Text.Trim());

                    m_dConversionFactor = 1.0;

                    // Cell file, facility, counter columns and counter assignments are stored only
                    // for Subtract_3.
                    if (rdbSubtract3.Checked == true)
                    {
                        //--

                        m_sCellFile = "";

                        // A blank cell box leaves m_sCellFile as the empty string set just above.
                        if(txtCellFile.Text.Trim().Length > 0)
                        {
                            m_sCellFile = txtCellFile.Text.Trim();
                        }

                        //--

                        sTempMsg = cmbFacility.SelectedItem.ToString();

                        // The facility is found again by its displayed name to get its Id; if the
                        // lookup fails, none of the facility, column, counter or Sample values
                        // below are stored.
                        clsImgAggrPrj.clsFacility cFacility = null;
                        if (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(sTempMsg, emFacilitySearch.Name, ref cFacility) == true)
                        {
                            m_sFacilityId = cFacility.Id;

                            sTempMsg = cmbColI0.SelectedItem.ToString();
                            // Turns the column name shown in the combo into its id within the
                            // chosen facility.
                            m_sCol0Id = CLS_SETUP.CLS_CONF_PRC.getCounterFileId(cFacility.Id, sTempMsg);

                            sTempMsg = cmbColI1.SelectedItem.ToString();
                            m_sCol1Id = CLS_SETUP.CLS_CONF_PRC.getCounterFileId(cFacility.Id, sTempMsg);


                            //----
                            string sIdx = "";
                            string sFile = "";

                            // Only categories that have image files receive a counter assignment:
                            // the cell's 1-based number plus the path getCounterFile resolves from
                            // it, which is "" when the number is out of range. Cells[3] is the
                            // CounterFile column.
                            if (m_cCategoryData.DarkData.FileCount > 0)
                            {
                                sIdx = dgvCategory.Rows[(int)emCategoryRow.Dark].Cells[3].Value.ToString();
                                sFile = getCounterFile(sIdx);
                                m_cCategoryData.setCounterFile(emFileCategory.Dark, sIdx, sFile);
                            }

                            if (m_cCategoryData.AirData.FileCount > 0)
                            {
                                sIdx = dgvCategory.Rows[(int)emCategoryRow.Air].Cells[3].Value.ToString();
                                sFile = getCounterFile(sIdx);
                                m_cCategoryData.setCounterFile(emFileCategory.Air, sIdx, sFile);
                            }

                            if (m_cCategoryData.CellData.FileCount > 0)
                            {
                                sIdx = dgvCategory.Rows[(int)emCategoryRow.Cell].Cells[3].Value.ToString();
                                sFile = getCounterFile(sIdx);
                                m_cCategoryData.setCounterFile(emFileCategory.Cell, sIdx, sFile);
                            }

                            if (m_cCategoryData.BackgroundData.FileCount > 0)
                            {
                                sIdx = dgvCategory.Rows[(int)emCategoryRow.Background].Cells[3].Value.ToString();
                                sFile = getCounterFile(sIdx);
                                m_cCategoryData.setCounterFile(emFileCategory.Background, sIdx, sFile);
                            }

                            //--
                            clsCategoryDataInfo cTemp = new clsCategoryDataInfo();
                            cTemp.Category = emFileCategory.Sample;
                            m_cCategoryData.setCategoryDataInfo(emFileCategory.Sample, cTemp);

                            sIdx = cmbSampleCounter.SelectedItem.ToString();
                            sFile = getCounterFile(sIdx);
                            m_cCategoryData.setCounterFile(emFileCategory.Sample, sIdx, sFile);
                            m_sSampleCounterNo = cmbSampleCounter.SelectedItem.ToString();

                        }

                    }

                }

            }  //if (rdbMonitor.Checked == true)


        }  //private void fSetDataEntry()

        /// <summary>
        /// カウンターファイルエントリの ToolTip 初期化
        /// </summary>
        private void fSetEntryCounterFile()
        {
            // Builds a tooltip with one line per counter file: the 1-based number passed through
            // getDisitNumPadding, in brackets, followed by the path; an empty list gives an empty
            // tooltip.
            string sTemp = "";

            for (int i = 0; i < m_arrCounterFile.Count; i++)
            {
                if (sTemp.Length > 0)
                {
                    sTemp += "\r\n";
                }

                sTemp += "[" + clsCommonUtil.getDisitNumPadding((i + 1).ToString(), "0", 2) + "] ";
                sTemp += m_arrCounterFile[i];
            }
            ttpCounterFile.SetToolTip(this.btnCounterFile, sTemp);
        }

        /// <summary>
        /// dgv - row index からカテゴリファイル情報取得
        /// </summary>
        /// <param name="iIndex"></param>
        /// <returns></returns>
        private clsCategoryDataInfo fGetCategoryDataToDgvRow(int iIndex)
        {
            //--
            emFileCategory emfCat = fGetFileCategoryToDgvRow(iIndex);

            // Row indexes outside 0 to 3 map to emFileCategory.None before the lookup.
            clsCategoryDataInfo cCat = m_cCategoryData.getCategoryDataInfo(emfCat);

            return cCat;
        }

        private emFileCategory fGetFileCategoryToDgvRow(int iIndex)
        {
            //--
            emFileCategory emfCat = emFileCategory.None;

            // Row 0 is Dark, 1 Air, 2 Cell, 3 Background; any other index gives None.
            switch (iIndex)
            {
                case (int)emCategoryRow.Dark:
                    emfCat = emFileCategory.Dark;
                    break;

                case (int)emCategoryRow.Air:
                    emfCat = emFileCategory.Air;
                    break;

                case (int)emCategoryRow.Cell:
                    emfCat = emFileCategory.Cell;
                    break;

                case (int)emCategoryRow.Background:
                    emfCat = emFileCategory.Background;
                    break;
            }

            return emfCat;
        }

        /// <summary>
        /// インデックス番号からカウンターファイルパスを取得
        /// </summary>
        /// <param name="sNo"></param>
        /// <returns></returns>
        private string getCounterFile(string sNo)
        {
            // Turns a 1-based number string into a path: with the list [A, B], "2" gives B, while
            // "3", "0" and non-numeric text give "".
            string sRet = "";
            int iNo = -1;

            if (int.TryParse(sNo, out iNo) == true)
            {
                iNo--;

                if (iNo >= 0 && iNo < m_arrCounterFile.Count)
                {
                    sRet = m_arrCounterFile[iNo];
                }
            }

            return sRet;
        }



        /// <summary>
        /// Image entry needs the detector's image extension because the file dialog filters by it;
        /// it is the only condition checked.
        /// </summary>
        private bool fCheckAddCategoryFile( ref string retErr)
        {
            //カテゴリ毎のファイル追加に必要な諸条件の入力チェック
            bool bRet = true;
            retErr = "";

            //--

            if (m_stDetector.sImgExtension.Length == 0)
            {
                bRet = false;
                retErr += "- Please entry the detector setting.\r\n";
            }

            return bRet;
        }


        /// <summary>
        /// カテゴリ毎のファイルエントリ
        /// </summary>
        private bool fEntryImageFile(int iIndex)
        {
            // Opens the file list for the row's category, starting in the folder of its first
            // stored file, and on OK replaces that category's files with the dialog's list; the
            // result is true only on OK.
            bool bRet = false;
            if (iIndex >= 0 && iIndex < CATEGORY_COUNT)
            {
                List<string> arrFiles = new List<string>();

                string sPath = "";

                //----

                clsCategoryDataInfo cCat = fGetCategoryDataToDgvRow(iIndex);


                if (cCat != null)
                {
                    if (cCat.Files != null && cCat.Files.Length > 0)
                    {
                        if (cCat.Files[0].Length > 0)
                        {
                            // With no stored files, sPath stays "" and the dialog picks its own
                            // start folder.
                            sPath = clsCommonUtil.getDirectoryName(cCat.Files[0]);
                        }
                    }
                }

                bRet = fEntryCategoryFile(cCat.Category, sPath, cCat.Files, true, ref arrFiles);

                //---

                if (bRet == true)
                {

                    // The whole file list is replaced with the dialog's result.
                    m_cCategoryData.setFile(cCat.Category, arrFiles.ToArray());

                }

            }

            return bRet;
        }   //private bool fEntryImageFile(int iIndex)


        /// <summary>
        /// Preloads the dialog with a copy of the existing files, shows it modally with this form
        /// as owner, and on OK hands back the dialog's entry list through retFiles. Because
        /// retFiles is reassigned, the caller's variable ends up pointing at a new list.
        /// </summary>
        private bool fEntryCategoryFile(emFileCategory emCat, string sPath, string[] arrFiles,
                                                                bool bPathChange, ref List<string> retFiles)
        {
            bool bRet = false;
            retFiles.Clear();
            if (arrFiles != null && arrFiles.Length > 0)
            {
                retFiles = new List<string>(arrFiles);
            }

            // The detector's image extension is the only file type offered.
            string[] arrExtType = new string[] { m_stDetector.sImgExtension };

            fmFileList cfrmFileList = new fmFileList(CLS_LOG, emDatType.Abs, FORM_MAIN.COLOR_BACKGROUND,
                                    sPath, arrExtType, m_bDebug, bPathChange);

            string sTemp = emCat.ToString();
            // The title names the category, e.g. "Dark image file select".
            cfrmFileList.Text = sTemp + " image file select";

            cfrmFileList.fSetInitOther(retFiles);

            DialogResult cDialogResult = cfrmFileList.ShowDialog(this);

            //ダイアログ結果で分岐
            if (cDialogResult == DialogResult.OK)
            {
                // The result is copied into a new list before the dialog is disposed below.
                retFiles = new List<string>(cfrmFileList.ARR_LIST_ENTRY);
                bRet = true;
            }


            //--
            cfrmFileList.Dispose();
            cfrmFileList = null;

            return bRet;
        }
        #endregion


        #region ボタンコントロールイベント


        /// <summary>
        /// ボタン：オブジェクトファイルのブラウズ
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs  e)
        {
            //--

            Button btn = (Button)sender;
            // The button's Name selects both the filter title and the target text box; the filter
            // becomes, for example, "Air data file(*.dat)|*.dat".
            string sTitle = "";
            TextBox txtTemp = null;

            switch (btn.Name)
            {
                case "btnAirBrowse":
                    sTitle = "Air";
                    txtTemp = txtAirFile;
                    break;

                case "btnCellBrowse":
                    sTitle = "Cell";
                    txtTemp = txtCellFile;
                    break;

                case "btnBackgroundBrowse":
                    sTitle = "Background";
                    txtTemp = txtBackgroundFile;
                    break;
            }

            string sExt = sTitle + " data file(*.dat)|*.dat";

            //---
            string sPath = "";

            // The dialog starts in the folder of the path currently in the box, if there is one.
            sPath = txtTemp.Text.Trim();

            if(sPath.Length > 0)
            {
                sPath = clsImgAggrPrj.clsCommonUtil.getDirectoryName(sPath);
            }

            //---
            string sRetPath = "";
            string sFileName = "";

            // Writing the chosen path into the box fires txtFile_TextChanged, which loads the .dat
            // and updates the grid row and the unit label.
            if (clsImgAggrPrj.clsGuiUtil.selectFileOne(sExt, sPath, ref sRetPath, ref sFileName) == true)
            {
                txtTemp.Text = sRetPath;
                txtTemp.Focus();
            }

            btn = null;
            txtTemp = null;
        }

        /// <summary>
        /// ボタン：output のフォルダブラウザ
        /// </summary>
        private void btnOutputPathBrowse_Click(object sender, EventArgs e)
        {
            var iniPath = "";
            var retPath = "";

            // An existing path in the box supplies the folder the browser starts from.
            iniPath = txtOutputPath.Text.Trim();
            if (iniPath.Length > 0)
            {
                iniPath = clsImgAggrPrj.clsCommonUtil.getDirectoryName(iniPath);
            }

            clsImgAggrPrj.clsGuiUtil.selectFolder(iniPath, ref retPath);
            txtOutputPath.Text = retPath;
            txtOutputPath.Focus();
        }

        /// <summary>
        /// ボタン：「キャンセル」
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //--
            DialogResult = DialogResult.Cancel;
            // Setting DialogResult before Close lets the caller tell Cancel from Set.
            Close();
        }

        /// <summary>
        /// ボタン：「設定」
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            // Invalid input shows the collected errors and keeps the dialog open; valid input is
            // stored and the dialog closes with OK.
            string sMsg = "";

            //--

            if (fCheckEntry(ref sMsg) == false)
            {
                clsImgAggrPrj.clsCommonUtil.showMsg(sMsg, 0);
                return;
            }

            //--
            fSetDataEntry();

            DialogResult = DialogResult.OK;
            Close();

        }  // private void btnSet_Click()


        /// <summary>
        /// Clears the stored data of the category in the current grid row after a confirmation; the
        /// Delete key reaches here through dgvCategory_PreviewKeyDown.
        /// </summary>
        private void btnCategoryDelete_Click(object sender, EventArgs e)
        {
            DataGridView dgv = dgvCategory;

            if (dgv.CurrentRow == null)
            {
                return;
            }

            int iCtrl = dgv.CurrentRow.Index;

            // Only indexes 0 to CATEGORY_COUNT - 1 are let through.
            if (iCtrl < 0 || iCtrl >= CATEGORY_COUNT)
            {
                return;
            }

            clsCategoryDataInfo cCat = null;

            cCat = fGetCategoryDataToDgvRow(iCtrl);

            string sTempMsg = cCat.getCategoryStr(false, false);
            string sMsg = "Detelte the [" + sTempMsg + "] data?";


            // Message type 3 asks a Yes/No question, and No leaves the data untouched.
            if (clsImgAggrPrj.clsCommonUtil.showMsg(sMsg, 3) == DialogResult.No)
            {
                return;
            }

            // カテゴリ情報クリア

            m_cCategoryData.initCategoryDataInfo(cCat.Category);
            // Fetched again after initCategoryDataInfo, so the row is redrawn from the category's
            // state after the reset.
            cCat = m_cCategoryData.getCategoryDataInfo(cCat.Category);

            dgvCategory_Set(iCtrl, cCat, true);

            // The file list shows the current row's files, so it is emptied along with them.
            lstImageFile.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblFileNum, lstImageFile, 0, true);

            this.Refresh();

        }

        /// <summary>
        /// Replaces all category data with a new empty clsCategoryDataAll after confirmation;
        /// m_arrCounterFile itself is not changed.
        /// </summary>
        private void btnCategoryClear_Click(object sender, EventArgs e)
        {

            if (clsImgAggrPrj.clsCommonUtil.showMsg("Clear data all?", 3) == DialogResult.No)
            {
                return;
            }

            m_cCategoryData = new clsCategoryDataAll();

            clsGuiUtil.BeginUpdate(dgvCategory);
            // dgvCategory_SetAll creates a default info object for each row category the new data
            // lacks and rewrites every row.
            dgvCategory_SetAll(true);
            clsGuiUtil.EndUpdate(dgvCategory);

            lstImageFile.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblFileNum, lstImageFile, 0, true);

            clsGuiUtil.dgv_ClearSelection(dgvCategory);

            this.Refresh();


        }


        /// <summary>
        /// ボタン：「Entry」カウンターファイルのブラウズ
        /// </summary>
        private void btnCounterFile_Click(object sender, EventArgs e)
        {
            // Lets the user edit the counter file list for the selected facility, then rebuilds
            // the grid's counter combos and the Sample combo while keeping each row's previous
            // number where it is still valid.
            string sExt = "";
            string sMsg = "";
            string[] arrTemp = null;

            // A facility must be chosen first, because its Extension is what the counter file
            // dialog filters by.
            if (cmbFacility.SelectedIndex == -1)
            {
                sMsg = "Please select the Facility.";
                clsImgAggrPrj.clsCommonUtil.showMsg(sMsg, 0);
                return;
            }

            clsFacility cFacility = new clsFacility();

            // The facility is found by the name shown in the combo; a failed lookup returns
            // without any message.
            if (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(cmbFacility.SelectedItem.ToString(),
                                                            emFacilitySearch.Name, ref cFacility) == false)
            {
                return;
            }

            sExt = cFacility.Extension;


            // The dialog starts with the current list, so the user edits it rather than starting
            // over.
            fmCounterFile cfrmFileList = new fmCounterFile(sExt, m_arrCounterFile.ToArray(),
                                        FORM_MAIN.COLOR_BACKGROUND, m_bDebug);
            cfrmFileList.Text = "Counter file select";

            DialogResult cDialogResult = cfrmFileList.ShowDialog(this);
            if (cDialogResult == DialogResult.OK)
            {//ダイアログ結果で分岐

                clsImgAggrPrj.clsGuiUtil.BeginUpdate(dgvCategory);

                // Row numbers are saved before dgvCategory_CounterFileSet rebuilds the counter
                // column.
                arrTemp = new string[dgvCategory.Rows.Count];

                for (int i2 = 0; i2 < dgvCategory.Rows.Count; i2++)
                {
                    arrTemp[i2] = "";

                    if (dgvCategory.Rows[i2].Cells[(int)emCategoryColumn.CounterFile].Value != null)
                    {
                        arrTemp[i2] = dgvCategory.Rows[i2].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                    }
                }

                //--
                m_arrCounterFile =new List<string>( cfrmFileList.CounterFiles);

                  //--
                if(m_cCategoryData.checkFacility() == false)
                {
                    // Facility information is set only when the category data does not already
                    // report one.
                    m_cCategoryData.setFacility(cFacility);
                }

                // Registers the new list in the category data, which is where txtFile_TextChanged
                // and fCheckCategoryDataEnableRow later look counter files up.
                m_cCategoryData.setCounterFileInfo(m_arrCounterFile.ToArray());

                // Rebuilds the counter column's choices from the new list.
                dgvCategory_CounterFileSet();

                //--

                cmbSampleCounter_SetItem();

                //---

                for (int i2 = 0; i2 < dgvCategory.Rows.Count; i2++)
                {
                    // A saved number is restored only if it still fits the new list: a row that
                    // had "3" is cleared when the list now holds 2 files.
                    string sTemp = "";

                    if (arrTemp[i2].Length > 0 && fCheckCounterFileNo(arrTemp[i2]) == true)
                    {
                        sTemp = arrTemp[i2];
                    }

                    dgvCategory.Rows[i2].Cells[(int)emCategoryColumn.CounterFile].Value = sTemp;
                }

                // The count label shows the size of the new list.
                clsGuiUtil.lblFileNum_SetText(lblCounterFileNum, m_arrCounterFile.Count, false);

                clsImgAggrPrj.clsGuiUtil.EndUpdate(dgvCategory);
            }

            // The dialog is disposed whether it returned OK or not.
            cfrmFileList.Dispose();
            cfrmFileList = null;


            // The tooltip is rebuilt after every visit to the dialog, even a cancelled one.
            fSetEntryCounterFile();
        }

        #endregion

        #region コンボボックス用のメソッド


        /// <summary>
        /// コンボ：Facility選択
        /// </summary>
        private void cmbFacility_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both column selections are cleared first, so a facility with no selection leaves
            // them empty.
            cmbColI0.SelectedIndex = -1;
            cmbColI1.SelectedIndex = -1;


            if (cmbFacility.SelectedIndex != -1)
            {
                string sTemp = cmbFacility.SelectedItem.ToString();

                // Fills each column combo with the counter columns of the chosen facility and
                // selects the first entry.
                CLS_SETUP.cmbCol_SetItem(cmbColI0, sTemp, true);
                CLS_SETUP.cmbCol_SetItem(cmbColI1, sTemp, true);

                cmbColI0.SelectedIndex = 0;
                cmbColI1.SelectedIndex = 0;

            }

        }


        /// <summary>
        /// サンプルカウンターファイルを厳選し、comboBox設定
        /// </summary>
        private void cmbSampleCounter_SetItem()
        {
            // Refills the Sample combo from m_arrCounterFile and keeps the previous selected index
            // when it still fits: with 2 new items, index 1 stays while index 2 becomes -1.
            // Because the index is kept rather than the text, a reordered list can leave a
            // different file selected.
            clsGuiUtil.BeginUpdate(cmbSampleCounter);
            cmbSampleCounter.Text = DEF_STR;
            int iSelIndex = cmbSampleCounter.SelectedIndex;
            cmbSampleCounter.Items.Clear();

            string[] arrCmbTemp = clsGuiUtil.getCounterCmbItemArr(m_arrCounterFile.ToArray());
            cmbSampleCounter.Items.AddRange(arrCmbTemp);

            // An index past the end of the new list becomes -1, meaning no selection.
            if (iSelIndex >= cmbSampleCounter.Items.Count)
            {
                iSelIndex = -1;
            }

            cmbSampleCounter.SelectedIndex = iSelIndex;
            clsGuiUtil.EndUpdate(cmbSampleCounter);
        }
        #endregion


        #region チェックボックス用のメソッド

        private void ckb_CheckedChanged(object sender, EventArgs e)
        {
            // The sender's Name decides which checkbox changed.
            CheckBox ckb = (CheckBox)sender;

            switch (ckb.Name)
            {
                case "ckbAutoSubtract":
                    grpSubtract.Enabled = ckb.Checked;
                    // The grid is usable only with auto subtraction on and Subtract_3 selected.
                    m_bDgvEnable = ckb.Checked & rdbSubtract3.Checked;
                    dgvCategory_SetEnable();
                    break;

                case "ckbRefinePrefix":
                    // The prefix box can be edited only while refine prefix is checked.
                    txtPrefix.Enabled = ckb.Checked;
                    break;
            }

            ckb = null;
        }

        #endregion


        #region ラジオボタン用のメソッド


        /// <summary>
        /// Normal/MonitorMode チェンジイベント
        /// </summary>
        private void rdbMode_CheckedChanged(object sender, EventArgs e)
        {
            // The Monitor panel follows the Monitor radio, and the grid flag also requires
            // Subtract_3.
            pnlMonitor.Enabled = rdbMonitor.Checked;
            m_bDgvEnable = pnlMonitor.Enabled & rdbSubtract3.Checked;
            dgvCategory_SetEnable();
        }

        private void rdbSubtract_CheckedChanged(object sender, EventArgs e)
        {
            // Subtract_3 alone decides the grid flag and enables the Air and Cell panels, the
            // counter group and the category panel. Running once for each radio of the pair gives
            // the same result both times, and fSetControl calls it directly with null arguments.
            bool bCat = rdbSubtract3.Checked;

            m_bDgvEnable = bCat;
            dgvCategory_SetEnable();

            // The image list is greyed out together with the grid.
            lstImageFile_SetEnable(bCat);

            pnlBackAir.Enabled = bCat;
            pnlBackCell.Enabled = bCat;

            grpCounter.Enabled = bCat;

            pnlCategory.Enabled = bCat;
        }
        #endregion


        #region テキストボックス用のメソッド

        /// <summary>
        /// ConversionFactor 値変更イベント
        /// </summary>
        private void ntbConversionFactor_ValueChanged(object sender, EventArgs e)
        {
            // When a valid value differs from the last one seen, the factor type label is reset to
            // None, since the shown type no longer describes the value; the value just read is
            // always remembered for the next comparison.
            bool bChanged = false;

            double dTemp = 0.0;

            dTemp = (double)ntbConversionFactor.Value;

            // checkDoubleValueEnable decides whether the number counts as valid; an invalid number
            // never resets the label.
            if (clsCommonUtil.checkDoubleValueEnable(dTemp) == true)
            {//数値有効

                //現在値と同じ値の時はそのままにする
                if (m_dBeforeEnter != dTemp)
                {
                    bChanged = true;
                }
            }


            //---

            if (bChanged == true)
            {//値が変化した場合

                //--
                clsGuiUtil.lblConversionFactorFlg_setText(lblConversionFactorFlg, emAbsBaseType.None);
            }

            m_dBeforeEnter = dTemp;
        }


        #endregion



        #region 表示制御
        private void lblDetectorInfo_SetInfo(stSetDetector stDetector)
        {
            // Empty model or extension strings are shown as DEF_STR.
            string sModel = DEF_STR;
            string sExt = DEF_STR;

            if (stDetector.sModel.Length > 0)
            {
                sModel = stDetector.sModel;
            }

            if (stDetector.sImgExtension.Length > 0)
            {
                sExt = stDetector.sImgExtension;
            }

            lblDetectorModel.Text = "Detec model: " + sModel;
            lblFileType.Text = "FileType: " + sExt;
        }

        private void lblUnit_SetText(Label lbl, emProcessUnit emUnit)
        {
            // None is shown as DEF_STR; any other unit is shown by its enum name.
            string sTemp = DEF_STR;
            if (emUnit.Equals(emProcessUnit.None) == false)
            {
                sTemp = emUnit.ToString();
            }
            lbl.Text = sTemp;
        }


        private void lstImageFile_SetEnable(bool bEnable)
        {
            // A disabled list uses the Control colour so it reads as greyed out.
            Color clrBack = System.Drawing.SystemColors.Window;

            if (bEnable == false)
            {
                clrBack = System.Drawing.SystemColors.Control;
            }

            lstImageFile.Enabled = bEnable;
            lstImageFile.BackColor = clrBack;
        }
        #endregion


        #region Dat格納 DataGridView 用のメソッド（Category）

        /// <summary>
        /// DGV 初期化
        /// </summary>
        private void dgvCategory_Init()
        {
            // BeginUpdate and EndUpdate bracket the rebuild so the grid is redrawn once.
            clsGuiUtil.BeginUpdate(dgvCategory);

            clsGuiUtil.dgv_Clear(dgvCategory);

            // Transparent selection back colour with black text keeps a selected cell looking the
            // same as an unselected one.
            dgvCategory.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvCategory.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Transparent;
            dgvCategory.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;

            // Adds one row for each i from 0 to CATEGORY_COUNT - 2, so 4 rows for the value 5.
            for (int i = 0; i < CATEGORY_COUNT; i++)
            {
                if (i < CATEGORY_COUNT - 1)
                {
                    dgvCategory.Rows.Add();
                }
            }

            clsGuiUtil.EndUpdate(dgvCategory);
        }

        /// <summary>
        /// dgvCategory コントロールの Enable
        /// </summary>
        private void dgvCategory_SetEnable(int iRow, bool bEnable)
        {
            // Greys out one row when bEnable is false and makes it read-only. The counter cell
            // gets a pair of colours: COLOR_DGV_COUNTER_NON with ScrollBar while it is empty,
            // Window with Control once it holds a number, and both are passed with bEnable to
            // dgv_setBackColorToEnabled.
            Color clrBack = SystemColors.Window;
            Color clrBtnBack = SystemColors.ButtonFace;
            Color clrFore = SystemColors.WindowText;

            Color clrPairBack0 = Color.Empty;
            Color clrPairBack1 = Color.Empty;

            if (bEnable == false)
            {
                clrBack = SystemColors.Control;
                clrBtnBack = SystemColors.ScrollBar;
                clrFore = SystemColors.GrayText;
            }

            // These defaults are the pair for an empty counter cell; they are replaced below when
            // a number is present.
            clrPairBack0 = FORM_MAIN.COLOR_DGV_COUNTER_NON;
            clrPairBack1 = SystemColors.ScrollBar;

            //---------

            dgvCategory.Rows[iRow].ReadOnly = !bEnable;

            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Category].Style.BackColor = clrBack;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Category].Style.ForeColor = clrFore;

            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Button].Style.BackColor = clrBtnBack;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Button].Style.ForeColor = clrFore;

            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.FileNum].Style.BackColor = clrBack;
            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.FileNum].Style.ForeColor = clrFore;

            dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile].Style.ForeColor = clrFore;


            // A cell never assigned holds null, which takes the empty-cell colours.
            if (dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile].Value != null)
            {
                string sTemp = dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();

                if (sTemp.Length > 0)
                {
                    clrPairBack0 = System.Drawing.SystemColors.Window;
                    clrPairBack1 = System.Drawing.SystemColors.Control;
                }
            }

            clsGuiUtil.dgv_setBackColorToEnabled(dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile], bEnable, clrPairBack0, clrPairBack1);
        }


        /// <summary>
        /// dgvCategory コントロールの Enable
        /// </summary>
        private void dgvCategory_SetEnable()
        {
            // Applies m_bDgvEnable to the whole grid's Enabled state and colours, then refreshes
            // each row through fGetDgvCategoryEnable.
            Color clrBack = SystemColors.Window;
            Color clrRowBack = SystemColors.Control;
            Color clrFore = SystemColors.WindowText;

            if (m_bDgvEnable == false)
            {
                clrBack = SystemColors.Control;
                clrRowBack = SystemColors.ControlLight;
                clrFore = SystemColors.GrayText;
            }

            //---------

            dgvCategory.Enabled = m_bDgvEnable;

            // Header cell styles take effect only when visual styles are turned off for the
            // headers, so this is set before the header colours.
            dgvCategory.EnableHeadersVisualStyles = false;
            dgvCategory.BackgroundColor = clrBack;
            dgvCategory.GridColor = clrRowBack;

            dgvCategory.ColumnHeadersDefaultCellStyle.BackColor = clrBack;
            dgvCategory.ColumnHeadersDefaultCellStyle.ForeColor = clrFore;

            // One pass for each of the four category rows.
            for (int i = 0; i < CATEGORY_COUNT - 1; i++)
            {
                dgvCategory_SetEnable(i, fGetDgvCategoryEnable(i));
            }
        }


        /// <summary>
        /// Redraws every grid row from m_cCategoryData and then reapplies the enable state.
        /// </summary>
        private void dgvCategory_SetAll(bool bDef = false)
        {
            clsCategoryDataInfo cCat = null;

            clsGuiUtil.BeginUpdate(dgvCategory);

            for (int i = 0; i < dgvCategory.Rows.Count; i++)
            {

                cCat = fGetCategoryDataToDgvRow(i);

                // A missing category gets a new info object with its category and an Id derived
                // from the 1-based row number, and it is stored so later lookups find it.
                if(cCat == null)
                {
                    emFileCategory emfCat = fGetFileCategoryToDgvRow(i);

                    cCat = new clsCategoryDataInfo();

                    cCat.Category = emfCat;
                    cCat.Id = clsCommonUtil.getDisitNumPadding((i + 1).ToString(), "0", 2);

                    m_cCategoryData.setCategoryDataInfo(emfCat, cCat);
                }

                dgvCategory_Set(i, cCat, bDef);
            }

            //--
            dgvCategory_SetEnable();

            clsGuiUtil.EndUpdate(dgvCategory);
        }


        /// <summary>
        /// dgvCategory 1行セット
        /// </summary>
        private void dgvCategory_Set(int iRowIdx, clsCategoryDataInfo cCategory, bool bDef = false)
        {
            // Writes one row from a category info: the label, the file count, the counter number,
            // and the Entry caption on the button. Indexes outside the grid are ignored.
            if (iRowIdx < 0 || iRowIdx >= dgvCategory.Rows.Count)
            {
                return;
            }

            string sCategory = DEF_STR;
            string sFileNum = DEF_STR;
            string sCounter = DEF_STR;


            // The Type column uses the same getCategoryStr options as the validation messages, so
            // messages and grid name the categories alike.
            sCategory = cCategory.getCategoryStr(false, true);
            sFileNum = cCategory.FileCount.ToString();
            sCounter = cCategory.CounterNo;

            // The button column shows the caption "Entry" on every row.
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Button].Value = "Entry";        //エントリ

            //--

            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Category].Value = sCategory;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Category].ReadOnly = true;

            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.FileNum].Value = sFileNum;
            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.FileNum].ReadOnly = true;

            //--

            dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.CounterFile].Value = sCounter;
        }

        /// <summary>
        /// ファイルデータグリッドビュー - セル値変更イベント
        /// </summary>
        private void dgvCategory_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only counter-file cells are recoloured: White or COLOR_DGV_COUNTER_NON, picked by
            // dgv_setBackColorToValue from the new value.
            int iColCounter = (int)emCategoryColumn.CounterFile;

            // Counter file
            if (e.ColumnIndex == iColCounter)
            {
                DataGridViewCell cell1 = dgvCategory[e.ColumnIndex, e.RowIndex];

                clsGuiUtil.dgv_setBackColorToValue(cell1, Color.White, FORM_MAIN.COLOR_DGV_COUNTER_NON);
            }
        }


        /// <summary>
        /// AbsDataFileコントロール - セルクリックイベント
        /// </summary>
        private void dgvCategory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Entry button column acts. The row must be a real row with its row flag set;
            // the grid-wide flag is not tested here because the grid's Enabled is false whenever
            // that flag is false.
            DataGridView dgv = (DataGridView)sender;

            int iCtrl = e.RowIndex;
            //操作された列により分岐
            if (e.ColumnIndex == (int)emCategoryColumn.Button)
            {
                if (iCtrl >= 0 && m_arrDgvRowEnable[iCtrl] == true)
                {
                    string sErr = "";
                    // Without a detector image extension the file dialog cannot filter, so the
                    // user gets a message instead.
                    if (fCheckAddCategoryFile(ref sErr) == false)
                    {
                        clsImgAggrPrj.clsCommonUtil.showMsg(sErr, 0);
                        return;
                    }

                    //---
                    dgvCategoryColButton_Click(iCtrl);
                }
            }
        }

        /// <summary>
        /// ボタン：押下イベント
        /// </summary>
        private void dgvCategoryColButton_Click(int iIndex)
        {
            //--
            bool bRet = false;

            // After a confirmed selection, the Num cell (Cells[2], the FileNum column) and the
            // file list are updated to the new files.
            bRet = fEntryImageFile(iIndex);

            clsCategoryDataInfo cCat = fGetCategoryDataToDgvRow(iIndex);

            if (cCat != null)
            {
                if (bRet == true)
                {
                    dgvCategory.Rows[iIndex].Cells[2].Value = cCat.Files.Length.ToString();

                    clsGuiUtil.lstFile_SetItem(lstImageFile, cCat.Files, true);
                    clsGuiUtil.lblFileNum_SetText(lblFileNum, lstImageFile, cCat.Files.Length, false);
                }
            }
        }

        /// <summary>
        /// ConterFileクリア
        /// </summary>
        private void dgvCategory_ConterFileClear()
        {
            for (int i = 0; i < dgvCategory.Rows.Count; i++)
            {
               dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value = "";
            }
        }

        /// <summary>
        /// dgv - CounterFile コンボボックス化
        /// </summary>
        private void dgvCategory_CounterFileSet()
        {
            //--

            string[] arrTemp = clsGuiUtil.getCounterCmbItemArr(m_arrCounterFile.ToArray());

            // Turns the counter-file column into a combo whose items come from
            // getCounterCmbItemArr over the current list, 75 pixels wide, with
            // COLOR_DGV_COUNTER_NON as the empty-cell colour.
            clsGuiUtil.dgv_setCmbItem(dgvCategory, arrTemp, (int)emCategoryColumn.CounterFile, "CounterFile", 75, FORM_MAIN.COLOR_DGV_COUNTER_NON);

        }

        /// <summary>
        /// ファイルデータグリッドビューにて、キーが押された際のイベント
        /// </summary>
        private void dgvCategory_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only the Delete key acts, and it reuses the Delete button's prompt and reset.
            if (e.KeyCode == Keys.Delete)
            {
                btnCategoryDelete_Click(sender, e);
            }
        }


        private void dgvCategory_CurrentCellChanged(object sender, EventArgs e)
        {
            // Shows the files of the category in the newly current row; a null category clears the
            // count label instead.
            if (dgvCategory.CurrentCell != null)
            {
                lstImageFile.Items.Clear();

                int iIndex = dgvCategory.CurrentCell.RowIndex;

                clsCategoryDataInfo cCat = null;
                cCat = fGetCategoryDataToDgvRow(iIndex);

                bool bClear = true;
                int iFileNum = 0;

                if (cCat != null)
                {
                    bClear = false;

                    // A category with no file array keeps the count at 0.
                    if (cCat.Files != null)
                    {
                        iFileNum = cCat.Files.Length;
                        clsGuiUtil.lstFile_SetItem(lstImageFile, cCat.Files, true);
                    }
                }

                clsGuiUtil.lblFileNum_SetText(lblFileNum, lstImageFile, iFileNum, bClear);

            }
        }


        /// <summary>
        /// dgvAbsFile Cell ペイント時のセル背景色の初期化
        /// </summary>
        private void dgv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if (e.RowIndex >= 0)
            {
                dgv.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = e.CellStyle.BackColor;
                dgv.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = e.CellStyle.ForeColor;

            }
        }  //dgv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)


        /// <summary>
        /// dgvAbsFile Cell ペイント時のレイラー描画
        /// </summary>
        private void dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if (dgv.CurrentRow != null && e.RowIndex == dgv.CurrentRow.Index)
            {
                System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Navy, 2);
                int i0 = 0;

                if (dgv.RowHeadersVisible)
                    i0 = dgv.RowHeadersWidth;

                int i1, i2;
                i1 = e.RowBounds.Top + 1;
                i2 = i0 + dgv.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) -
                                dgv.HorizontalScrollingOffset;
                e.Graphics.DrawLine(p, i0, i1, i2, i1);
                e.Graphics.DrawLine(p, i0, i1, i0, i1 + e.RowBounds.Height - 1);
                e.Graphics.DrawLine(p, i2, i1, i2, i1 + e.RowBounds.Height - 1);
                i1 = e.RowBounds.Top + e.RowBounds.Height - 1;
                e.Graphics.DrawLine(p, i0, i1, i2, i1);
            }
        }  //dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)


        #endregion


        #region DragDrop

        private void txtFile_DragDrop(object sender, DragEventArgs e)
        {
            // Takes the dropped file list from the drag data and hands it to clsGuiUtil together
            // with the ".dat" extension.
            TextBox txt = (TextBox)sender;

            string sExt = ".dat";

            //---
            string[] arrCapTemp = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            clsGuiUtil.txtFile_DragDrop(txt, arrCapTemp, sExt);
        }


        private void txtDir_DragDrop(object sender, DragEventArgs e)
        {
            // Same as txtFile_DragDrop but for a folder, with no extension filter.
            TextBox txt = (TextBox)sender;

            //---
            string[] arrCapTemp = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            clsGuiUtil.txtDir_DragDrop(txt, arrCapTemp);
        }

        private void txtFile_TextChanged(object sender, EventArgs e)
        {
            // The sender's Name selects the unit label, grid row and category: txtAirFile,
            // txtCellFile and txtBackgroundFile are the three text boxes wired to this handler.
            TextBox txt = (TextBox)sender;
            Label lbl = null;

            int iIndex = -1;
            emProcessUnit emPsUnit = emProcessUnit.None;
            emFileCategory emf = emFileCategory.None;

            switch (txt.Name)
            {
                case "txtAirFile":
                    lbl = lblAirUnit;
                    iIndex = (int)emCategoryRow.Air;
                    emf = emFileCategory.Air;
                    break;

                case "txtCellFile":
                    lbl = lblCellUnit;
                    iIndex = (int)emCategoryRow.Cell;
                    emf = emFileCategory.Cell;
                    break;

                case "txtBackgroundFile":
                    lbl = lblBackUnit;
                    iIndex = (int)emCategoryRow.Background;
                    emf = emFileCategory.Background;
                    break;
            }

            //--

            string sTemp = txt.Text.Trim();
            string sCounterFile = "";
            // An existing .dat file that loads replaces the category's images with its own, and
            // decides that row's enable flag through fCheckCategoryDataEnableRow. A path that does
            // not exist, blank included, re-enables the row but leaves the category data as it
            // was.
            if (clsImgAggrPrj.clsCommonUtil.chkFileExists(sTemp) == true)
            {
                if (clsImgAggrPrj.clsCommonUtil.chkFileExists(sTemp) == true)
                {
                    // An existing file with another extension changes neither the category data
                    // nor the row flag.
                    if (clsImgAggrPrj.clsCommonUtil.checkFileExtension(sTemp, ".dat") == true)
                    {
                        clsDatFile cTempDat = new clsDatFile();
                        if (cTempDat.loadDatFile(sTemp) == true)
                        {
                            emPsUnit = cTempDat.Unit;

                            //---

                            clsCategoryDataInfo cTempOld = m_cCategoryData.getCategoryDataInfo(emf);
                            // Works on a clone of the current info so that Id and unit are kept
                            // while the files are replaced.
                            clsCategoryDataInfo cTemp = cTempOld.Clone();


                            cTemp.setFile(cTempDat.ImageFiles);

                            // A counter file already stored for the category wins over the one
                            // named in the .dat: with "" stored, the .dat's counter file is used,
                            // and with a value stored, that value is kept.
                            sCounterFile = cTempDat.CounterFile;
                            if (cTemp.CounterFile != null && cTemp.CounterFile.Length > 0)
                            {
                                sCounterFile = cTemp.CounterFile;
                            }
                            cTemp.CounterFile = sCounterFile;

                            // Looks the counter file up among the registered counter files; one
                            // not found is cleared, and one found supplies its number for the
                            // grid.
                            clsCounterFileInfo cCounter = m_cCategoryData.getCounterFileInfo(sCounterFile, emCounterFileSearch.File);


                            if (cCounter == null)
                            {
                                cTemp.CounterFile = "";
                            }
                            else
                            {
                                cTemp.CounterNo = cCounter.No;
                            }

                            m_cCategoryData.setCategoryDataInfo(emf, cTemp);

                        }  //if (cTempDat.loadDatFile(sTemp) == true)

                        string sErr = "";
                        clsCategoryDataInfo cTempDgv = m_cCategoryData.getCategoryDataInfo(emf);

                        // False here disables the row's Entry button and counter cell, because the
                        // .dat's counter file is already registered.
                        m_arrDgvRowEnable[iIndex] = fCheckCategoryDataEnableRow(sTemp, emf, ref sErr);

                        // Redraws the row from the stored info, so the new file count and counter
                        // number appear.
                        dgvCategory_Set(iIndex, cTempDgv, false);

                    }


                }
            }
            else
            {
                m_arrDgvRowEnable[iIndex] = true;
            }

            // Reapplies the enable colours for the row in every case, combining its flag with the
            // grid-wide flag.
            dgvCategory_SetEnable(iIndex, fGetDgvCategoryEnable(iIndex));

            if (lbl != null)
            {
                // The unit from the loaded .dat, or DEF_STR when nothing was loaded.
                lblUnit_SetText(lbl, emPsUnit);
            }

            //--

            txt = null;
            lbl = null;
        }

        #endregion


        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container, which owns the two ToolTips, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls; the order passed to the grid's Columns.AddRange
        /// defines the emCategoryColumn indexes, and several controls set here (the conversion
        /// factor box and label, tab indexes) are changed again by fSetControl and
        /// fSetCtrlTabIndex.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmAutorunSetting));
            this.grpBase = new System.Windows.Forms.GroupBox();
            this.lblFileType = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.lblDetectorModel = new System.Windows.Forms.Label();
            this.ckbRefinePrefix = new System.Windows.Forms.CheckBox();
            this.pnlMonitor = new System.Windows.Forms.Panel();
            this.ntbPoint = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.ckbAutoSubtract = new System.Windows.Forms.CheckBox();
            this.grpSubtract = new System.Windows.Forms.GroupBox();
            this.lblBackUnit = new System.Windows.Forms.Label();
            this.lblNoticeSubtract2 = new System.Windows.Forms.Label();
            this.lblNoticeSubtract1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlBackCell = new System.Windows.Forms.Panel();
            this.lblCellUnit = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlCell = new System.Windows.Forms.Panel();
            this.btnCellBrowse = new System.Windows.Forms.Button();
            this.txtCellFile = new System.Windows.Forms.TextBox();
            this.pnlCategory = new System.Windows.Forms.Panel();
            this.cmbSampleCounter = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCategoryDelete = new System.Windows.Forms.Button();
            this.btnCategoryClear = new System.Windows.Forms.Button();
            this.dgvCategory = new System.Windows.Forms.DataGridView();
            this.dgAbsColCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgAbsColSetBtn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgAbsFileNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgAbsColCounter = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.lblFileNum = new System.Windows.Forms.Label();
            this.lstImageFile = new System.Windows.Forms.ListBox();
            this.lblFileHeader = new System.Windows.Forms.Label();
            this.grpCounter = new System.Windows.Forms.GroupBox();
            this.cmbColI1 = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.cmbColI0 = new System.Windows.Forms.ComboBox();
            this.label71 = new System.Windows.Forms.Label();
            this.lblCounterFileNum = new System.Windows.Forms.Label();
            this.btnCounterFile = new System.Windows.Forms.Button();
            this.label68 = new System.Windows.Forms.Label();
            this.cmbFacility = new System.Windows.Forms.ComboBox();
            this.rdbSubtract3 = new System.Windows.Forms.RadioButton();
            this.rdbSubtract1 = new System.Windows.Forms.RadioButton();
            this.lblConversionFactorFlg = new System.Windows.Forms.Label();
            this.pnlOutputPath = new System.Windows.Forms.Panel();
            this.btnOutputPathBrowse = new System.Windows.Forms.Button();
            this.txtOutputPath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.btnBackgroundBrowse = new System.Windows.Forms.Button();
            this.txtBackgroundFile = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ntbConversionFactor = new System.Windows.Forms.NumericUpDown();
            this.lblHeadConversionFactor = new System.Windows.Forms.Label();
            this.rdbMonitor = new System.Windows.Forms.RadioButton();
            this.rdbNormal = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.ttpBtn = new System.Windows.Forms.ToolTip(this.components);
            this.ttpCounterFile = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBackAir = new System.Windows.Forms.Panel();
            this.lblAirUnit = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlAir = new System.Windows.Forms.Panel();
            this.btnAirBrowse = new System.Windows.Forms.Button();
            this.txtAirFile = new System.Windows.Forms.TextBox();
            this.grpBase.SuspendLayout();
            this.pnlMonitor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbPoint)).BeginInit();
            this.grpSubtract.SuspendLayout();
            this.pnlBackCell.SuspendLayout();
            this.pnlCell.SuspendLayout();
            this.pnlCategory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategory)).BeginInit();
            this.grpCounter.SuspendLayout();
            this.pnlOutputPath.SuspendLayout();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbConversionFactor)).BeginInit();
            this.pnlBackAir.SuspendLayout();
            this.pnlAir.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBase
            // 
            this.grpBase.Controls.Add(this.lblFileType);
            this.grpBase.Controls.Add(this.txtPrefix);
            this.grpBase.Controls.Add(this.lblDetectorModel);
            this.grpBase.Controls.Add(this.ckbRefinePrefix);
            this.grpBase.Controls.Add(this.pnlMonitor);
            this.grpBase.Controls.Add(this.rdbMonitor);
            this.grpBase.Controls.Add(this.rdbNormal);
            this.grpBase.Location = new System.Drawing.Point(7, 7);
            this.grpBase.Name = "grpBase";
            this.grpBase.Size = new System.Drawing.Size(587, 552);
            this.grpBase.TabIndex = 0;
            this.grpBase.TabStop = false;
            // 
            // lblFileType
            // 
            this.lblFileType.AutoSize = true;
            this.lblFileType.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblFileType.Location = new System.Drawing.Point(404, 57);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(51, 12);
            this.lblFileType.TabIndex = 119;
            this.lblFileType.Text = "FileType:";
            // 
            // txtPrefix
            // 
            this.txtPrefix.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrefix.Location = new System.Drawing.Point(175, 14);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(403, 19);
            this.txtPrefix.TabIndex = 4;
            // 
            // lblDetectorModel
            // 
            this.lblDetectorModel.AutoSize = true;
            this.lblDetectorModel.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblDetectorModel.Location = new System.Drawing.Point(404, 43);
            this.lblDetectorModel.Name = "lblDetectorModel";
            this.lblDetectorModel.Size = new System.Drawing.Size(71, 12);
            this.lblDetectorModel.TabIndex = 118;
            this.lblDetectorModel.Text = "Detec model:";
            // 
            // ckbRefinePrefix
            // 
            this.ckbRefinePrefix.AutoSize = true;
            this.ckbRefinePrefix.Location = new System.Drawing.Point(6, 17);
            this.ckbRefinePrefix.Name = "ckbRefinePrefix";
            this.ckbRefinePrefix.Size = new System.Drawing.Size(157, 16);
            this.ckbRefinePrefix.TabIndex = 3;
            this.ckbRefinePrefix.Text = "Refine prefix at averaging";
            this.ckbRefinePrefix.UseVisualStyleBackColor = true;
            // 
            // pnlMonitor
            // 
            this.pnlMonitor.Controls.Add(this.ntbPoint);
            this.pnlMonitor.Controls.Add(this.label1);
            this.pnlMonitor.Controls.Add(this.ckbAutoSubtract);
            this.pnlMonitor.Controls.Add(this.grpSubtract);
            this.pnlMonitor.Location = new System.Drawing.Point(19, 77);
            this.pnlMonitor.Name = "pnlMonitor";
            this.pnlMonitor.Size = new System.Drawing.Size(562, 469);
            this.pnlMonitor.TabIndex = 2;
            // 
            // ntbPoint
            // 
            this.ntbPoint.Location = new System.Drawing.Point(84, 3);
            this.ntbPoint.Name = "ntbPoint";
            this.ntbPoint.Size = new System.Drawing.Size(90, 19);
            this.ntbPoint.TabIndex = 3;
            this.ntbPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "Picking point:";
            // 
            // ckbAutoSubtract
            // 
            this.ckbAutoSubtract.AutoSize = true;
            this.ckbAutoSubtract.Location = new System.Drawing.Point(321, 15);
            this.ckbAutoSubtract.Name = "ckbAutoSubtract";
            this.ckbAutoSubtract.Size = new System.Drawing.Size(173, 16);
            this.ckbAutoSubtract.TabIndex = 1;
            this.ckbAutoSubtract.Text = "Auto Background subtraction";
            this.ckbAutoSubtract.UseVisualStyleBackColor = true;
            // 
            // grpSubtract
            // 
            this.grpSubtract.Controls.Add(this.pnlBackAir);
            this.grpSubtract.Controls.Add(this.lblBackUnit);
            this.grpSubtract.Controls.Add(this.lblNoticeSubtract2);
            this.grpSubtract.Controls.Add(this.lblNoticeSubtract1);
            this.grpSubtract.Controls.Add(this.label6);
            this.grpSubtract.Controls.Add(this.pnlBackCell);
            this.grpSubtract.Controls.Add(this.pnlCategory);
            this.grpSubtract.Controls.Add(this.grpCounter);
            this.grpSubtract.Controls.Add(this.rdbSubtract3);
            this.grpSubtract.Controls.Add(this.rdbSubtract1);
            this.grpSubtract.Controls.Add(this.lblConversionFactorFlg);
            this.grpSubtract.Controls.Add(this.pnlOutputPath);
            this.grpSubtract.Controls.Add(this.label3);
            this.grpSubtract.Controls.Add(this.pnlBackground);
            this.grpSubtract.Controls.Add(this.label16);
            this.grpSubtract.Controls.Add(this.ntbConversionFactor);
            this.grpSubtract.Controls.Add(this.lblHeadConversionFactor);
            this.grpSubtract.Location = new System.Drawing.Point(7, 28);
            this.grpSubtract.Name = "grpSubtract";
            this.grpSubtract.Size = new System.Drawing.Size(548, 435);
            this.grpSubtract.TabIndex = 0;
            this.grpSubtract.TabStop = false;
            // 
            // lblBackUnit
            // 
            this.lblBackUnit.AutoSize = true;
            this.lblBackUnit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBackUnit.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblBackUnit.Location = new System.Drawing.Point(378, 161);
            this.lblBackUnit.Name = "lblBackUnit";
            this.lblBackUnit.Size = new System.Drawing.Size(64, 12);
            this.lblBackUnit.TabIndex = 120;
            this.lblBackUnit.Text = "lblBackUnit";
            // 
            // lblNoticeSubtract2
            // 
            this.lblNoticeSubtract2.AutoSize = true;
            this.lblNoticeSubtract2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNoticeSubtract2.ForeColor = System.Drawing.Color.Tomato;
            this.lblNoticeSubtract2.Location = new System.Drawing.Point(296, 31);
            this.lblNoticeSubtract2.Name = "lblNoticeSubtract2";
            this.lblNoticeSubtract2.Size = new System.Drawing.Size(206, 12);
            this.lblNoticeSubtract2.TabIndex = 118;
            this.lblNoticeSubtract2.Text = "[Subtract_3] can not be selected.";
            // 
            // lblNoticeSubtract1
            // 
            this.lblNoticeSubtract1.AutoSize = true;
            this.lblNoticeSubtract1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNoticeSubtract1.ForeColor = System.Drawing.Color.Tomato;
            this.lblNoticeSubtract1.Location = new System.Drawing.Point(298, 18);
            this.lblNoticeSubtract1.Name = "lblNoticeSubtract1";
            this.lblNoticeSubtract1.Size = new System.Drawing.Size(235, 12);
            this.lblNoticeSubtract1.TabIndex = 117;
            this.lblNoticeSubtract1.Text = "Since Detector information is not set,";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 12);
            this.label6.TabIndex = 116;
            this.label6.Text = "Subtraction mode:";
            // 
            // pnlBackCell
            // 
            this.pnlBackCell.Controls.Add(this.lblCellUnit);
            this.pnlBackCell.Controls.Add(this.label4);
            this.pnlBackCell.Controls.Add(this.pnlCell);
            this.pnlBackCell.Location = new System.Drawing.Point(6, 120);
            this.pnlBackCell.Name = "pnlBackCell";
            this.pnlBackCell.Size = new System.Drawing.Size(535, 41);
            this.pnlBackCell.TabIndex = 3;
            // 
            // lblCellUnit
            // 
            this.lblCellUnit.AutoSize = true;
            this.lblCellUnit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCellUnit.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCellUnit.Location = new System.Drawing.Point(372, 2);
            this.lblCellUnit.Name = "lblCellUnit";
            this.lblCellUnit.Size = new System.Drawing.Size(58, 12);
            this.lblCellUnit.TabIndex = 114;
            this.lblCellUnit.Text = "lblCellUnit";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 12);
            this.label4.TabIndex = 112;
            this.label4.Text = "Cell file (if needed):";
            // 
            // pnlCell
            // 
            this.pnlCell.Controls.Add(this.btnCellBrowse);
            this.pnlCell.Controls.Add(this.txtCellFile);
            this.pnlCell.Location = new System.Drawing.Point(5, 14);
            this.pnlCell.Name = "pnlCell";
            this.pnlCell.Size = new System.Drawing.Size(525, 25);
            this.pnlCell.TabIndex = 111;
            // 
            // btnCellBrowse
            // 
            this.btnCellBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnCellBrowse.Image")));
            this.btnCellBrowse.Location = new System.Drawing.Point(487, 1);
            this.btnCellBrowse.Name = "btnCellBrowse";
            this.btnCellBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnCellBrowse.TabIndex = 2;
            this.btnCellBrowse.UseVisualStyleBackColor = true;
            // 
            // txtCellFile
            // 
            this.txtCellFile.AllowDrop = true;
            this.txtCellFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtCellFile.Location = new System.Drawing.Point(3, 3);
            this.txtCellFile.Name = "txtCellFile";
            this.txtCellFile.Size = new System.Drawing.Size(480, 19);
            this.txtCellFile.TabIndex = 1;
            // 
            // pnlCategory
            // 
            this.pnlCategory.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCategory.Controls.Add(this.cmbSampleCounter);
            this.pnlCategory.Controls.Add(this.label5);
            this.pnlCategory.Controls.Add(this.btnCategoryDelete);
            this.pnlCategory.Controls.Add(this.btnCategoryClear);
            this.pnlCategory.Controls.Add(this.dgvCategory);
            this.pnlCategory.Controls.Add(this.lblFileNum);
            this.pnlCategory.Controls.Add(this.lstImageFile);
            this.pnlCategory.Controls.Add(this.lblFileHeader);
            this.pnlCategory.Location = new System.Drawing.Point(4, 245);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(537, 162);
            this.pnlCategory.TabIndex = 115;
            // 
            // cmbSampleCounter
            // 
            this.cmbSampleCounter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSampleCounter.FormattingEnabled = true;
            this.cmbSampleCounter.Location = new System.Drawing.Point(117, 138);
            this.cmbSampleCounter.Name = "cmbSampleCounter";
            this.cmbSampleCounter.Size = new System.Drawing.Size(75, 20);
            this.cmbSampleCounter.TabIndex = 120;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 142);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(108, 12);
            this.label5.TabIndex = 119;
            this.label5.Text = "Sample Counter file:";
            // 
            // btnCategoryDelete
            // 
            this.btnCategoryDelete.Location = new System.Drawing.Point(144, 113);
            this.btnCategoryDelete.Name = "btnCategoryDelete";
            this.btnCategoryDelete.Size = new System.Drawing.Size(55, 23);
            this.btnCategoryDelete.TabIndex = 118;
            this.btnCategoryDelete.Text = "Detele";
            this.btnCategoryDelete.UseVisualStyleBackColor = true;
            // 
            // btnCategoryClear
            // 
            this.btnCategoryClear.Location = new System.Drawing.Point(86, 113);
            this.btnCategoryClear.Name = "btnCategoryClear";
            this.btnCategoryClear.Size = new System.Drawing.Size(55, 23);
            this.btnCategoryClear.TabIndex = 117;
            this.btnCategoryClear.Text = "Clear";
            this.btnCategoryClear.UseVisualStyleBackColor = true;
            // 
            // dgvCategory
            // 
            this.dgvCategory.AllowUserToAddRows = false;
            this.dgvCategory.AllowUserToDeleteRows = false;
            this.dgvCategory.AllowUserToResizeRows = false;
            this.dgvCategory.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCategory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCategory.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCategory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCategory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgAbsColCategory,
            this.dgAbsColSetBtn,
            this.dgAbsFileNum,
            this.dgAbsColCounter});
            this.dgvCategory.GridColor = System.Drawing.SystemColors.Control;
            this.dgvCategory.Location = new System.Drawing.Point(4, 7);
            this.dgvCategory.MultiSelect = false;
            this.dgvCategory.Name = "dgvCategory";
            this.dgvCategory.RowHeadersVisible = false;
            this.dgvCategory.RowHeadersWidth = 35;
            this.dgvCategory.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvCategory.RowTemplate.Height = 21;
            this.dgvCategory.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dgvCategory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCategory.Size = new System.Drawing.Size(195, 103);
            this.dgvCategory.TabIndex = 116;
            // 
            // dgAbsColCategory
            // 
            this.dgAbsColCategory.HeaderText = "Type";
            this.dgAbsColCategory.Name = "dgAbsColCategory";
            this.dgAbsColCategory.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAbsColCategory.Width = 40;
            // 
            // dgAbsColSetBtn
            // 
            this.dgAbsColSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dgAbsColSetBtn.HeaderText = "File";
            this.dgAbsColSetBtn.Name = "dgAbsColSetBtn";
            this.dgAbsColSetBtn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAbsColSetBtn.Width = 40;
            // 
            // dgAbsFileNum
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dgAbsFileNum.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgAbsFileNum.HeaderText = "Num";
            this.dgAbsFileNum.Name = "dgAbsFileNum";
            this.dgAbsFileNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAbsFileNum.Width = 35;
            // 
            // dgAbsColCounter
            // 
            this.dgAbsColCounter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.dgAbsColCounter.HeaderText = "Counter file";
            this.dgAbsColCounter.Name = "dgAbsColCounter";
            this.dgAbsColCounter.Width = 75;
            // 
            // lblFileNum
            // 
            this.lblFileNum.AutoSize = true;
            this.lblFileNum.Location = new System.Drawing.Point(480, 9);
            this.lblFileNum.Name = "lblFileNum";
            this.lblFileNum.Size = new System.Drawing.Size(50, 12);
            this.lblFileNum.TabIndex = 115;
            this.lblFileNum.Text = "NN Files";
            // 
            // lstImageFile
            // 
            this.lstImageFile.FormattingEnabled = true;
            this.lstImageFile.HorizontalScrollbar = true;
            this.lstImageFile.ItemHeight = 12;
            this.lstImageFile.Location = new System.Drawing.Point(202, 22);
            this.lstImageFile.Name = "lstImageFile";
            this.lstImageFile.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstImageFile.Size = new System.Drawing.Size(329, 88);
            this.lstImageFile.TabIndex = 114;
            this.lstImageFile.TabStop = false;
            // 
            // lblFileHeader
            // 
            this.lblFileHeader.AutoSize = true;
            this.lblFileHeader.Location = new System.Drawing.Point(203, 9);
            this.lblFileHeader.Name = "lblFileHeader";
            this.lblFileHeader.Size = new System.Drawing.Size(26, 12);
            this.lblFileHeader.TabIndex = 113;
            this.lblFileHeader.Text = "File:";
            // 
            // grpCounter
            // 
            this.grpCounter.Controls.Add(this.cmbColI1);
            this.grpCounter.Controls.Add(this.label70);
            this.grpCounter.Controls.Add(this.cmbColI0);
            this.grpCounter.Controls.Add(this.label71);
            this.grpCounter.Controls.Add(this.lblCounterFileNum);
            this.grpCounter.Controls.Add(this.btnCounterFile);
            this.grpCounter.Controls.Add(this.label68);
            this.grpCounter.Controls.Add(this.cmbFacility);
            this.grpCounter.Location = new System.Drawing.Point(4, 205);
            this.grpCounter.Name = "grpCounter";
            this.grpCounter.Size = new System.Drawing.Size(537, 38);
            this.grpCounter.TabIndex = 114;
            this.grpCounter.TabStop = false;
            this.grpCounter.Text = "Counter file";
            // 
            // cmbColI1
            // 
            this.cmbColI1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColI1.FormattingEnabled = true;
            this.cmbColI1.Location = new System.Drawing.Point(456, 13);
            this.cmbColI1.Name = "cmbColI1";
            this.cmbColI1.Size = new System.Drawing.Size(75, 20);
            this.cmbColI1.TabIndex = 96;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(415, 17);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(38, 12);
            this.label70.TabIndex = 95;
            this.label70.Text = "I1 cnt.:";
            // 
            // cmbColI0
            // 
            this.cmbColI0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColI0.FormattingEnabled = true;
            this.cmbColI0.Location = new System.Drawing.Point(337, 13);
            this.cmbColI0.Name = "cmbColI0";
            this.cmbColI0.Size = new System.Drawing.Size(75, 20);
            this.cmbColI0.TabIndex = 94;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(296, 17);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(38, 12);
            this.label71.TabIndex = 93;
            this.label71.Text = "I0 cnt.:";
            // 
            // lblCounterFileNum
            // 
            this.lblCounterFileNum.AutoSize = true;
            this.lblCounterFileNum.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCounterFileNum.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCounterFileNum.Location = new System.Drawing.Point(254, 17);
            this.lblCounterFileNum.Name = "lblCounterFileNum";
            this.lblCounterFileNum.Size = new System.Drawing.Size(40, 12);
            this.lblCounterFileNum.TabIndex = 86;
            this.lblCounterFileNum.Text = "Target:";
            // 
            // btnCounterFile
            // 
            this.btnCounterFile.Location = new System.Drawing.Point(149, 11);
            this.btnCounterFile.Name = "btnCounterFile";
            this.btnCounterFile.Size = new System.Drawing.Size(105, 23);
            this.btnCounterFile.TabIndex = 85;
            this.btnCounterFile.Text = "CounterFile entry";
            this.btnCounterFile.UseVisualStyleBackColor = true;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(3, 17);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(45, 12);
            this.label68.TabIndex = 78;
            this.label68.Text = "Facility:";
            // 
            // cmbFacility
            // 
            this.cmbFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFacility.FormattingEnabled = true;
            this.cmbFacility.Location = new System.Drawing.Point(51, 13);
            this.cmbFacility.Name = "cmbFacility";
            this.cmbFacility.Size = new System.Drawing.Size(95, 20);
            this.cmbFacility.TabIndex = 77;
            // 
            // rdbSubtract3
            // 
            this.rdbSubtract3.AutoSize = true;
            this.rdbSubtract3.Location = new System.Drawing.Point(210, 20);
            this.rdbSubtract3.Name = "rdbSubtract3";
            this.rdbSubtract3.Size = new System.Drawing.Size(76, 16);
            this.rdbSubtract3.TabIndex = 110;
            this.rdbSubtract3.TabStop = true;
            this.rdbSubtract3.Text = "Subtract_3";
            this.rdbSubtract3.UseVisualStyleBackColor = true;
            // 
            // rdbSubtract1
            // 
            this.rdbSubtract1.AutoSize = true;
            this.rdbSubtract1.Location = new System.Drawing.Point(112, 20);
            this.rdbSubtract1.Name = "rdbSubtract1";
            this.rdbSubtract1.Size = new System.Drawing.Size(76, 16);
            this.rdbSubtract1.TabIndex = 109;
            this.rdbSubtract1.TabStop = true;
            this.rdbSubtract1.Text = "Subtract_1";
            this.rdbSubtract1.UseVisualStyleBackColor = true;
            // 
            // lblConversionFactorFlg
            // 
            this.lblConversionFactorFlg.AutoSize = true;
            this.lblConversionFactorFlg.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblConversionFactorFlg.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblConversionFactorFlg.Location = new System.Drawing.Point(210, 414);
            this.lblConversionFactorFlg.Name = "lblConversionFactorFlg";
            this.lblConversionFactorFlg.Size = new System.Drawing.Size(139, 12);
            this.lblConversionFactorFlg.TabIndex = 108;
            this.lblConversionFactorFlg.Text = "Water / GlassyCarbon";
            this.lblConversionFactorFlg.Visible = false;
            // 
            // pnlOutputPath
            // 
            this.pnlOutputPath.Controls.Add(this.btnOutputPathBrowse);
            this.pnlOutputPath.Controls.Add(this.txtOutputPath);
            this.pnlOutputPath.Location = new System.Drawing.Point(10, 53);
            this.pnlOutputPath.Name = "pnlOutputPath";
            this.pnlOutputPath.Size = new System.Drawing.Size(525, 25);
            this.pnlOutputPath.TabIndex = 50;
            // 
            // btnOutputPathBrowse
            // 
            this.btnOutputPathBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnOutputPathBrowse.Image")));
            this.btnOutputPathBrowse.Location = new System.Drawing.Point(487, 1);
            this.btnOutputPathBrowse.Name = "btnOutputPathBrowse";
            this.btnOutputPathBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnOutputPathBrowse.TabIndex = 2;
            this.btnOutputPathBrowse.UseVisualStyleBackColor = true;
            // 
            // txtOutputPath
            // 
            this.txtOutputPath.AllowDrop = true;
            this.txtOutputPath.BackColor = System.Drawing.SystemColors.Window;
            this.txtOutputPath.Location = new System.Drawing.Point(3, 3);
            this.txtOutputPath.Name = "txtOutputPath";
            this.txtOutputPath.Size = new System.Drawing.Size(480, 19);
            this.txtOutputPath.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 12);
            this.label3.TabIndex = 51;
            this.label3.Text = "Output path:";
            // 
            // pnlBackground
            // 
            this.pnlBackground.Controls.Add(this.btnBackgroundBrowse);
            this.pnlBackground.Controls.Add(this.txtBackgroundFile);
            this.pnlBackground.Location = new System.Drawing.Point(10, 176);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(525, 25);
            this.pnlBackground.TabIndex = 48;
            // 
            // btnBackgroundBrowse
            // 
            this.btnBackgroundBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBackgroundBrowse.Image")));
            this.btnBackgroundBrowse.Location = new System.Drawing.Point(487, 1);
            this.btnBackgroundBrowse.Name = "btnBackgroundBrowse";
            this.btnBackgroundBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnBackgroundBrowse.TabIndex = 2;
            this.btnBackgroundBrowse.UseVisualStyleBackColor = true;
            // 
            // txtBackgroundFile
            // 
            this.txtBackgroundFile.AllowDrop = true;
            this.txtBackgroundFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtBackgroundFile.Location = new System.Drawing.Point(3, 3);
            this.txtBackgroundFile.Name = "txtBackgroundFile";
            this.txtBackgroundFile.Size = new System.Drawing.Size(480, 19);
            this.txtBackgroundFile.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 164);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(87, 12);
            this.label16.TabIndex = 49;
            this.label16.Text = "Background file:";
            // 
            // ntbConversionFactor
            // 
            this.ntbConversionFactor.DecimalPlaces = 7;
            this.ntbConversionFactor.Enabled = false;
            this.ntbConversionFactor.Location = new System.Drawing.Point(113, 410);
            this.ntbConversionFactor.Name = "ntbConversionFactor";
            this.ntbConversionFactor.Size = new System.Drawing.Size(90, 19);
            this.ntbConversionFactor.TabIndex = 5;
            this.ntbConversionFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbConversionFactor.Visible = false;
            // 
            // lblHeadConversionFactor
            // 
            this.lblHeadConversionFactor.AutoSize = true;
            this.lblHeadConversionFactor.Location = new System.Drawing.Point(9, 413);
            this.lblHeadConversionFactor.Name = "lblHeadConversionFactor";
            this.lblHeadConversionFactor.Size = new System.Drawing.Size(97, 12);
            this.lblHeadConversionFactor.TabIndex = 4;
            this.lblHeadConversionFactor.Text = "ConversionFactor:";
            this.lblHeadConversionFactor.Visible = false;
            // 
            // rdbMonitor
            // 
            this.rdbMonitor.AutoSize = true;
            this.rdbMonitor.Location = new System.Drawing.Point(7, 61);
            this.rdbMonitor.Name = "rdbMonitor";
            this.rdbMonitor.Size = new System.Drawing.Size(297, 16);
            this.rdbMonitor.TabIndex = 1;
            this.rdbMonitor.TabStop = true;
            this.rdbMonitor.Text = "PointPick and Background subtraction for SEC-SAXS";
            this.rdbMonitor.UseVisualStyleBackColor = true;
            // 
            // rdbNormal
            // 
            this.rdbNormal.AutoSize = true;
            this.rdbNormal.Location = new System.Drawing.Point(7, 39);
            this.rdbNormal.Name = "rdbNormal";
            this.rdbNormal.Size = new System.Drawing.Size(112, 16);
            this.rdbNormal.TabIndex = 0;
            this.rdbNormal.TabStop = true;
            this.rdbNormal.Text = "Normal averaging";
            this.rdbNormal.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(519, 568);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(361, 568);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 23);
            this.btnSet.TabIndex = 2;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            // 
            // pnlBackAir
            // 
            this.pnlBackAir.Controls.Add(this.lblAirUnit);
            this.pnlBackAir.Controls.Add(this.label7);
            this.pnlBackAir.Controls.Add(this.pnlAir);
            this.pnlBackAir.Location = new System.Drawing.Point(6, 77);
            this.pnlBackAir.Name = "pnlBackAir";
            this.pnlBackAir.Size = new System.Drawing.Size(535, 41);
            this.pnlBackAir.TabIndex = 121;
            // 
            // lblAirUnit
            // 
            this.lblAirUnit.AutoSize = true;
            this.lblAirUnit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAirUnit.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblAirUnit.Location = new System.Drawing.Point(372, 2);
            this.lblAirUnit.Name = "lblAirUnit";
            this.lblAirUnit.Size = new System.Drawing.Size(35, 12);
            this.lblAirUnit.TabIndex = 114;
            this.lblAirUnit.Text = "label2";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 2);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 12);
            this.label7.TabIndex = 112;
            this.label7.Text = "Air file:";
            // 
            // pnlAir
            // 
            this.pnlAir.Controls.Add(this.btnAirBrowse);
            this.pnlAir.Controls.Add(this.txtAirFile);
            this.pnlAir.Location = new System.Drawing.Point(5, 14);
            this.pnlAir.Name = "pnlAir";
            this.pnlAir.Size = new System.Drawing.Size(525, 25);
            this.pnlAir.TabIndex = 111;
            // 
            // btnAirBrowse
            // 
            this.btnAirBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnAirBrowse.Image")));
            this.btnAirBrowse.Location = new System.Drawing.Point(487, 1);
            this.btnAirBrowse.Name = "btnAirBrowse";
            this.btnAirBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnAirBrowse.TabIndex = 2;
            this.btnAirBrowse.UseVisualStyleBackColor = true;
            // 
            // txtAirFile
            // 
            this.txtAirFile.AllowDrop = true;
            this.txtAirFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtAirFile.Location = new System.Drawing.Point(3, 3);
            this.txtAirFile.Name = "txtAirFile";
            this.txtAirFile.Size = new System.Drawing.Size(480, 19);
            this.txtAirFile.TabIndex = 1;
            // 
            // fmAutorunSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 597);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "fmAutorunSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "fmAutorunSetting";
            this.grpBase.ResumeLayout(false);
            this.grpBase.PerformLayout();
            this.pnlMonitor.ResumeLayout(false);
            this.pnlMonitor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbPoint)).EndInit();
            this.grpSubtract.ResumeLayout(false);
            this.grpSubtract.PerformLayout();
            this.pnlBackCell.ResumeLayout(false);
            this.pnlBackCell.PerformLayout();
            this.pnlCell.ResumeLayout(false);
            this.pnlCell.PerformLayout();
            this.pnlCategory.ResumeLayout(false);
            this.pnlCategory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategory)).EndInit();
            this.grpCounter.ResumeLayout(false);
            this.grpCounter.PerformLayout();
            this.pnlOutputPath.ResumeLayout(false);
            this.pnlOutputPath.PerformLayout();
            this.pnlBackground.ResumeLayout(false);
            this.pnlBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbConversionFactor)).EndInit();
            this.pnlBackAir.ResumeLayout(false);
            this.pnlBackAir.PerformLayout();
            this.pnlAir.ResumeLayout(false);
            this.pnlAir.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grpBase;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Panel pnlMonitor;
        private System.Windows.Forms.NumericUpDown ntbPoint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckbAutoSubtract;
        private System.Windows.Forms.GroupBox grpSubtract;
        private System.Windows.Forms.NumericUpDown ntbConversionFactor;
        private System.Windows.Forms.Label lblHeadConversionFactor;
        private System.Windows.Forms.RadioButton rdbMonitor;
        private System.Windows.Forms.RadioButton rdbNormal;
        private System.Windows.Forms.Panel pnlOutputPath;
        private System.Windows.Forms.Button btnOutputPathBrowse;
        private System.Windows.Forms.TextBox txtOutputPath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlBackground;
        private System.Windows.Forms.Button btnBackgroundBrowse;
        private System.Windows.Forms.TextBox txtBackgroundFile;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ToolTip ttpBtn;
        private System.Windows.Forms.Label lblConversionFactorFlg;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.CheckBox ckbRefinePrefix;
        private System.Windows.Forms.Panel pnlCell;
        private System.Windows.Forms.Button btnCellBrowse;
        private System.Windows.Forms.TextBox txtCellFile;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rdbSubtract3;
        private System.Windows.Forms.RadioButton rdbSubtract1;
        private System.Windows.Forms.Panel pnlCategory;
        private System.Windows.Forms.Button btnCategoryDelete;
        private System.Windows.Forms.Button btnCategoryClear;
        /// <summary>
        /// Four category rows whose columns follow emCategoryColumn; only the counter-file column
        /// is editable.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvCategory;
        private System.Windows.Forms.Label lblFileNum;
        /// <summary>
        /// Shows the image files of the row selected in dgvCategory; the designer sets
        /// SelectionMode None so items cannot be selected.
        /// </summary>
        private System.Windows.Forms.ListBox lstImageFile;
        private System.Windows.Forms.Label lblFileHeader;
        private System.Windows.Forms.GroupBox grpCounter;
        private System.Windows.Forms.ComboBox cmbColI1;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.ComboBox cmbColI0;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label lblCounterFileNum;
        private System.Windows.Forms.Button btnCounterFile;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.ComboBox cmbFacility;
        /// <summary>
        /// A drop-down list, so only counter file numbers from m_arrCounterFile can be chosen.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSampleCounter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlBackCell;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Carries the numbered counter file list on btnCounterFile, rebuilt by
        /// fSetEntryCounterFile.
        /// </summary>
        private System.Windows.Forms.ToolTip ttpCounterFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAbsColCategory;
        private System.Windows.Forms.DataGridViewButtonColumn dgAbsColSetBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAbsFileNum;
        /// <summary>
        /// Starts as a plain combo column and is refilled with the counter file numbers by
        /// dgvCategory_CounterFileSet.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn dgAbsColCounter;
        private System.Windows.Forms.Label lblFileType;
        private System.Windows.Forms.Label lblDetectorModel;
        private System.Windows.Forms.Label lblNoticeSubtract1;
        private System.Windows.Forms.Label lblNoticeSubtract2;
        private System.Windows.Forms.Label lblBackUnit;
        private System.Windows.Forms.Label lblCellUnit;
        private System.Windows.Forms.Panel pnlBackAir;
        private System.Windows.Forms.Label lblAirUnit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel pnlAir;
        private System.Windows.Forms.Button btnAirBrowse;
        private System.Windows.Forms.TextBox txtAirFile;

        #endregion
    }
}

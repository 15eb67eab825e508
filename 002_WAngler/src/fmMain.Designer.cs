#pragma warning disable 1591

namespace WAngler {
	public partial class fmMain : clsInvisibleForm {
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pointPickViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configCustomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tbpDetector = new System.Windows.Forms.TabPage();
            this.pnlDetcBack = new System.Windows.Forms.Panel();
            this.btnDetcSet = new System.Windows.Forms.Button();
            this.grpDetc = new System.Windows.Forms.GroupBox();
            this.label60 = new System.Windows.Forms.Label();
            this.cmbDetcFileType = new System.Windows.Forms.ComboBox();
            this.lblDetcPxSize = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.cmbDetcName = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.pnlDetcCustom = new System.Windows.Forms.Panel();
            this.label57 = new System.Windows.Forms.Label();
            this.ntbDetcHeight = new System.Windows.Forms.NumericUpDown();
            this.label58 = new System.Windows.Forms.Label();
            this.ntbDetcWidth = new System.Windows.Forms.NumericUpDown();
            this.label59 = new System.Windows.Forms.Label();
            this.cmbDetcModel = new System.Windows.Forms.ComboBox();
            this.tbpMask = new System.Windows.Forms.TabPage();
            this.pnlMskBack = new System.Windows.Forms.Panel();
            this.grpMsk = new System.Windows.Forms.GroupBox();
            this.btnMskDraw = new System.Windows.Forms.Button();
            this.grpMskSetting = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.lblMskDetcFileType = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.lblMskDetcName = new System.Windows.Forms.Label();
            this.lblMskDetcModel = new System.Windows.Forms.Label();
            this.btnMskMaskClear = new System.Windows.Forms.Button();
            this.label47 = new System.Windows.Forms.Label();
            this.pnlMskMsk = new System.Windows.Forms.Panel();
            this.btnMskMaskBrowse = new System.Windows.Forms.Button();
            this.txtMskMaskFile = new System.Windows.Forms.TextBox();
            this.pnlMskImg = new System.Windows.Forms.Panel();
            this.btnMskImgBrowse = new System.Windows.Forms.Button();
            this.txtMskImgFile = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.grpMskValue = new System.Windows.Forms.GroupBox();
            this.btnMskPaint = new System.Windows.Forms.Button();
            this.pnlMskInc = new System.Windows.Forms.Panel();
            this.lblMskIncRight = new System.Windows.Forms.Label();
            this.lblMskIncLeft = new System.Windows.Forms.Label();
            this.ckbMskInclude0 = new System.Windows.Forms.CheckBox();
            this.ntbMskGreater = new System.Windows.Forms.NumericUpDown();
            this.ckbMskGreater = new System.Windows.Forms.CheckBox();
            this.pnlMskRange = new System.Windows.Forms.Panel();
            this.btnMskModRange = new System.Windows.Forms.Button();
            this.dgvMskRange = new System.Windows.Forms.DataGridView();
            this.clCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clPastern = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clLast = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpMskRange = new System.Windows.Forms.GroupBox();
            this.pnlMskRangeLt = new System.Windows.Forms.Panel();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.ntbMskRightY = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.ntbMskRightX = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.pnlMskRangeSt = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ntbMskLeftY = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.ntbMskLeftX = new System.Windows.Forms.NumericUpDown();
            this.pbxMsk = new System.Windows.Forms.PictureBox();
            this.btnMskAddRange = new System.Windows.Forms.Button();
            this.ckbMskRange = new System.Windows.Forms.CheckBox();
            this.ckbMskLess0 = new System.Windows.Forms.CheckBox();
            this.btnMskSet = new System.Windows.Forms.Button();
            this.btnMskSave = new System.Windows.Forms.Button();
            this.tbpCalibration = new System.Windows.Forms.TabPage();
            this.pnlCalBack = new System.Windows.Forms.Panel();
            this.pnlParamHistory = new System.Windows.Forms.Panel();
            this.dgvCalParamHistory = new System.Windows.Forms.DataGridView();
            this.colHisNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHisCenterX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHisCenterY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHisWavelength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHisDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHisHorizontal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHisVertical = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHisMatch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label67 = new System.Windows.Forms.Label();
            this.btnHistoryClear = new System.Windows.Forms.Button();
            this.btnParamSet = new System.Windows.Forms.Button();
            this.grpCalFile = new System.Windows.Forms.GroupBox();
            this.txtCalLoadFile = new System.Windows.Forms.TextBox();
            this.btnCalLoad = new System.Windows.Forms.Button();
            this.pnlRefine = new System.Windows.Forms.Panel();
            this.pbxCalMatch = new System.Windows.Forms.PictureBox();
            this.label49 = new System.Windows.Forms.Label();
            this.lblCalMatch = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.ntbSector = new System.Windows.Forms.NumericUpDown();
            this.btnRefine = new System.Windows.Forms.Button();
            this.btnCalSave = new System.Windows.Forms.Button();
            this.btnRegist = new System.Windows.Forms.Button();
            this.grpCalDetector = new System.Windows.Forms.GroupBox();
            this.lblCalDetcFileType = new System.Windows.Forms.Label();
            this.lblCalDetcName = new System.Windows.Forms.Label();
            this.lblCalDetcModel = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.grpCalSetting = new System.Windows.Forms.GroupBox();
            this.ckbRefSurveyPoint = new System.Windows.Forms.CheckBox();
            this.btnCalMaskClear = new System.Windows.Forms.Button();
            this.btnRefRedraw = new System.Windows.Forms.Button();
            this.ckbRefBC = new System.Windows.Forms.CheckBox();
            this.ckbRefWL = new System.Windows.Forms.CheckBox();
            this.ckbRefTilts = new System.Windows.Forms.CheckBox();
            this.ckbRefDisplay = new System.Windows.Forms.CheckBox();
            this.label51 = new System.Windows.Forms.Label();
            this.btnCalDraw = new System.Windows.Forms.Button();
            this.pnlCalImg = new System.Windows.Forms.Panel();
            this.btnCalImgBrowse = new System.Windows.Forms.Button();
            this.txtCalImgFile = new System.Windows.Forms.TextBox();
            this.pnlCalMask = new System.Windows.Forms.Panel();
            this.btnCalMaskBrowse = new System.Windows.Forms.Button();
            this.txtCalMaskFile = new System.Windows.Forms.TextBox();
            this.grpCalWLSD = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlInput01 = new System.Windows.Forms.Panel();
            this.ntbDistance = new System.Windows.Forms.NumericUpDown();
            this.ntbWaveLength = new System.Windows.Forms.NumericUpDown();
            this.rdbDistance = new System.Windows.Forms.RadioButton();
            this.rdbWavelength = new System.Windows.Forms.RadioButton();
            this.grpRefTilts = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.ntbVertical = new System.Windows.Forms.NumericUpDown();
            this.ntbHorizontal = new System.Windows.Forms.NumericUpDown();
            this.grpCalBC = new System.Windows.Forms.GroupBox();
            this.pnlCalRefBC = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.ntbCenterY = new System.Windows.Forms.NumericUpDown();
            this.ntbCenterX = new System.Windows.Forms.NumericUpDown();
            this.grpCalCalibrant = new System.Windows.Forms.GroupBox();
            this.btnCalibLoad = new System.Windows.Forms.Button();
            this.vsbChb = new System.Windows.Forms.VScrollBar();
            this.pnlCalAdd = new System.Windows.Forms.Panel();
            this.ntbD_AddN = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.ntbD_AddW = new System.Windows.Forms.NumericUpDown();
            this.label31 = new System.Windows.Forms.Label();
            this.ntbD_Add = new System.Windows.Forms.NumericUpDown();
            this.ckbAdd = new System.Windows.Forms.CheckBox();
            this.pnlD = new System.Windows.Forms.Panel();
            this.cmbCalibrant = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tbpAveraging = new System.Windows.Forms.TabPage();
            this.pnlAveBack = new System.Windows.Forms.Panel();
            this.pnlPointPickViewerState = new System.Windows.Forms.Panel();
            this.lblAutoUri = new System.Windows.Forms.Label();
            this.lblH_Uri = new System.Windows.Forms.Label();
            this.lblAutoPid = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpI_pUnit = new System.Windows.Forms.GroupBox();
            this.grpPrcRange = new System.Windows.Forms.GroupBox();
            this.dgvAveRangeList = new System.Windows.Forms.DataGridView();
            this.colAveRangeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAveRangeFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAveRangeIndiv = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colAveRangeAve = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colAveRangeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRangeListDel = new System.Windows.Forms.Button();
            this.btnRangeListClear = new System.Windows.Forms.Button();
            this.lblAveFileNum = new System.Windows.Forms.Label();
            this.lstAveRangeItem = new System.Windows.Forms.ListBox();
            this.btnAddRange = new System.Windows.Forms.Button();
            this.grpPrcAll = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.pnlPrcAllAve = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.txtPrcAllAve = new System.Windows.Forms.TextBox();
            this.ckbPrcAllAve = new System.Windows.Forms.CheckBox();
            this.ckbPrcAllIndiv = new System.Windows.Forms.CheckBox();
            this.btnAveAuto = new System.Windows.Forms.Button();
            this.grpAveOutput = new System.Windows.Forms.GroupBox();
            this.lblAvePitch = new System.Windows.Forms.Label();
            this.cmbAveMulti = new System.Windows.Forms.ComboBox();
            this.lblAvePixcel = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.ckbNormlize = new System.Windows.Forms.CheckBox();
            this.pnlAveOutput = new System.Windows.Forms.Panel();
            this.btnAveOutBrowse = new System.Windows.Forms.Button();
            this.txtAveOutputPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbAveOutCol = new System.Windows.Forms.ComboBox();
            this.grpAveNormlize = new System.Windows.Forms.GroupBox();
            this.rdbUseFile = new System.Windows.Forms.RadioButton();
            this.rdbUseFactor = new System.Windows.Forms.RadioButton();
            this.grpUseFile = new System.Windows.Forms.GroupBox();
            this.cmbAveCounterFile = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lblCounterFileNum = new System.Windows.Forms.Label();
            this.btnCounterFile = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.cmbFacility = new System.Windows.Forms.ComboBox();
            this.pnlAveStdFactor = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.lblAveHSampleThickness = new System.Windows.Forms.Label();
            this.lstImageFile = new System.Windows.Forms.ListBox();
            this.dgvCategory = new System.Windows.Forms.DataGridView();
            this.dgAveColCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgAveColFileBtn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgAveColFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgAveColCounter = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgAveColAverage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label29 = new System.Windows.Forms.Label();
            this.ntbSampleThickness = new System.Windows.Forms.NumericUpDown();
            this.pnlNonOrDark = new System.Windows.Forms.Panel();
            this.rdbNonDark = new System.Windows.Forms.RadioButton();
            this.rdbUseDark = new System.Windows.Forms.RadioButton();
            this.ntbAveAbsAverage = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbSubDark = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.cmbNormCol = new System.Windows.Forms.ComboBox();
            this.ntbMultipleFactor = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.pnlUseFactor = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.ntbUseFactor = new System.Windows.Forms.NumericUpDown();
            this.grpAveInput = new System.Windows.Forms.GroupBox();
            this.grpAveData = new System.Windows.Forms.GroupBox();
            this.pnlAveMaskFile = new System.Windows.Forms.Panel();
            this.btnAveMaskBrowse = new System.Windows.Forms.Button();
            this.txtAveMaskFile = new System.Windows.Forms.TextBox();
            this.ckbAveMask = new System.Windows.Forms.CheckBox();
            this.pnlAveInput = new System.Windows.Forms.Panel();
            this.btnAveInBrowse = new System.Windows.Forms.Button();
            this.txtAveInputPath = new System.Windows.Forms.TextBox();
            this.btnAveRun = new System.Windows.Forms.Button();
            this.tbpSubtract1 = new System.Windows.Forms.TabPage();
            this.uclSub1 = new WAngler.uclSub1Control();
            this.tbpSubtract2 = new System.Windows.Forms.TabPage();
            this.uclSub2 = new WAngler.uclSub2Control();
            this.tbpSubtract3 = new System.Windows.Forms.TabPage();
            this.uclSub3 = new WAngler.uclSub3Control();
            this.tbpAnalysis = new System.Windows.Forms.TabPage();
            this.uclCtrlAna = new WAngler.uclAnaControl();
            this.tmMemory = new System.Windows.Forms.Timer(this.components);
            this.pnlInformation = new System.Windows.Forms.Panel();
            this.dgvInfoItem = new System.Windows.Forms.DataGridView();
            this.clInfoNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clInfoItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.btnInfoClose = new System.Windows.Forms.Button();
            this.pnlAuto = new System.Windows.Forms.Panel();
            this.lblAutoTitle = new System.Windows.Forms.Label();
            this.lblAutoStatus = new System.Windows.Forms.Label();
            this.tmAutoShow = new System.Windows.Forms.Timer(this.components);
            this.tmAuto = new System.Windows.Forms.Timer(this.components);
            this.ttpBtn = new System.Windows.Forms.ToolTip(this.components);
            this.sttStatus = new System.Windows.Forms.StatusStrip();
            this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tsMem = new System.Windows.Forms.ToolStripStatusLabel();
            this.uclAna = new WAngler.uclAnaLst();
            this.tmLinkageInterval = new System.Windows.Forms.Timer(this.components);
            this.tmLinkageTimeout = new System.Windows.Forms.Timer(this.components);
            this.ttpCounterFile = new System.Windows.Forms.ToolTip(this.components);
            this.pbxBack = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tbpDetector.SuspendLayout();
            this.pnlDetcBack.SuspendLayout();
            this.grpDetc.SuspendLayout();
            this.pnlDetcCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbDetcHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbDetcWidth)).BeginInit();
            this.tbpMask.SuspendLayout();
            this.pnlMskBack.SuspendLayout();
            this.grpMsk.SuspendLayout();
            this.grpMskSetting.SuspendLayout();
            this.pnlMskMsk.SuspendLayout();
            this.pnlMskImg.SuspendLayout();
            this.grpMskValue.SuspendLayout();
            this.pnlMskInc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMskGreater)).BeginInit();
            this.pnlMskRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMskRange)).BeginInit();
            this.grpMskRange.SuspendLayout();
            this.pnlMskRangeLt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMskRightY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMskRightX)).BeginInit();
            this.pnlMskRangeSt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMskLeftY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMskLeftX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMsk)).BeginInit();
            this.tbpCalibration.SuspendLayout();
            this.pnlCalBack.SuspendLayout();
            this.pnlParamHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalParamHistory)).BeginInit();
            this.grpCalFile.SuspendLayout();
            this.pnlRefine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCalMatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbSector)).BeginInit();
            this.grpCalDetector.SuspendLayout();
            this.grpCalSetting.SuspendLayout();
            this.pnlCalImg.SuspendLayout();
            this.pnlCalMask.SuspendLayout();
            this.grpCalWLSD.SuspendLayout();
            this.pnlInput01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbWaveLength)).BeginInit();
            this.grpRefTilts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbVertical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbHorizontal)).BeginInit();
            this.grpCalBC.SuspendLayout();
            this.pnlCalRefBC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbCenterY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbCenterX)).BeginInit();
            this.grpCalCalibrant.SuspendLayout();
            this.pnlCalAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbD_AddN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbD_AddW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbD_Add)).BeginInit();
            this.tbpAveraging.SuspendLayout();
            this.pnlAveBack.SuspendLayout();
            this.pnlPointPickViewerState.SuspendLayout();
            this.grpI_pUnit.SuspendLayout();
            this.grpPrcRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAveRangeList)).BeginInit();
            this.grpPrcAll.SuspendLayout();
            this.pnlPrcAllAve.SuspendLayout();
            this.grpAveOutput.SuspendLayout();
            this.pnlAveOutput.SuspendLayout();
            this.grpAveNormlize.SuspendLayout();
            this.grpUseFile.SuspendLayout();
            this.pnlAveStdFactor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbSampleThickness)).BeginInit();
            this.pnlNonOrDark.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbAveAbsAverage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMultipleFactor)).BeginInit();
            this.pnlUseFactor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbUseFactor)).BeginInit();
            this.grpAveInput.SuspendLayout();
            this.grpAveData.SuspendLayout();
            this.pnlAveMaskFile.SuspendLayout();
            this.pnlAveInput.SuspendLayout();
            this.tbpSubtract1.SuspendLayout();
            this.tbpSubtract2.SuspendLayout();
            this.tbpSubtract3.SuspendLayout();
            this.tbpAnalysis.SuspendLayout();
            this.pnlInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfoItem)).BeginInit();
            this.pnlAuto.SuspendLayout();
            this.sttStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBack)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.optionToolStripMenuItem,
            this.aboutToolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1908, 24);
            this.menuStrip1.TabIndex = 12;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.closeToolStripMenuItem.Text = "Close";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pointPickViewerToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // pointPickViewerToolStripMenuItem
            // 
            this.pointPickViewerToolStripMenuItem.Name = "pointPickViewerToolStripMenuItem";
            this.pointPickViewerToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.pointPickViewerToolStripMenuItem.Text = "PointPickViewer";
            // 
            // optionToolStripMenuItem
            // 
            this.optionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configSettingToolStripMenuItem,
            this.configCustomToolStripMenuItem});
            this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
            this.optionToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.optionToolStripMenuItem.Text = "Option";
            // 
            // configSettingToolStripMenuItem
            // 
            this.configSettingToolStripMenuItem.Name = "configSettingToolStripMenuItem";
            this.configSettingToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.configSettingToolStripMenuItem.Text = "ConfigSetting";
            // 
            // configCustomToolStripMenuItem
            // 
            this.configCustomToolStripMenuItem.Name = "configCustomToolStripMenuItem";
            this.configCustomToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.configCustomToolStripMenuItem.Text = "ConfigCustom";
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem1.Text = "About";
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tbpDetector);
            this.tabMain.Controls.Add(this.tbpMask);
            this.tabMain.Controls.Add(this.tbpCalibration);
            this.tabMain.Controls.Add(this.tbpAveraging);
            this.tabMain.Controls.Add(this.tbpSubtract1);
            this.tabMain.Controls.Add(this.tbpSubtract2);
            this.tabMain.Controls.Add(this.tbpSubtract3);
            this.tabMain.Controls.Add(this.tbpAnalysis);
            this.tabMain.Location = new System.Drawing.Point(0, 28);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(1142, UCL_LEFT);
            this.tabMain.TabIndex = 24;
            // 
            // tbpDetector
            // 
            this.tbpDetector.Controls.Add(this.pnlDetcBack);
            this.tbpDetector.Location = new System.Drawing.Point(4, 22);
            this.tbpDetector.Name = "tbpDetector";
            this.tbpDetector.Size = new System.Drawing.Size(1134, 605);
            this.tbpDetector.TabIndex = 5;
            this.tbpDetector.Text = "Detector";
            this.tbpDetector.UseVisualStyleBackColor = true;
            // 
            // pnlDetcBack
            // 
            this.pnlDetcBack.Controls.Add(this.btnDetcSet);
            this.pnlDetcBack.Controls.Add(this.grpDetc);
            this.pnlDetcBack.Location = new System.Drawing.Point(0, 0);
            this.pnlDetcBack.Name = "pnlDetcBack";
            this.pnlDetcBack.Size = new System.Drawing.Size(568, 605);
            this.pnlDetcBack.TabIndex = 7;
            // 
            // btnDetcSet
            // 
            this.btnDetcSet.Location = new System.Drawing.Point(480, 577);
            this.btnDetcSet.Name = "btnDetcSet";
            this.btnDetcSet.Size = new System.Drawing.Size(75, 23);
            this.btnDetcSet.TabIndex = 8;
            this.btnDetcSet.Text = "Set";
            this.btnDetcSet.UseVisualStyleBackColor = true;
            // 
            // grpDetc
            // 
            this.grpDetc.Controls.Add(this.label60);
            this.grpDetc.Controls.Add(this.cmbDetcFileType);
            this.grpDetc.Controls.Add(this.lblDetcPxSize);
            this.grpDetc.Controls.Add(this.label55);
            this.grpDetc.Controls.Add(this.cmbDetcName);
            this.grpDetc.Controls.Add(this.label56);
            this.grpDetc.Controls.Add(this.pnlDetcCustom);
            this.grpDetc.Controls.Add(this.cmbDetcModel);
            this.grpDetc.Location = new System.Drawing.Point(7, 7);
            this.grpDetc.Name = "grpDetc";
            this.grpDetc.Size = new System.Drawing.Size(548, 90);
            this.grpDetc.TabIndex = 7;
            this.grpDetc.TabStop = false;
            this.grpDetc.Text = "Detector";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(332, 22);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(52, 12);
            this.label60.TabIndex = 16;
            this.label60.Text = "File type:";
            // 
            // cmbDetcFileType
            // 
            this.cmbDetcFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDetcFileType.FormattingEnabled = true;
            this.cmbDetcFileType.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cmbDetcFileType.Location = new System.Drawing.Point(388, 19);
            this.cmbDetcFileType.Name = "cmbDetcFileType";
            this.cmbDetcFileType.Size = new System.Drawing.Size(75, 20);
            this.cmbDetcFileType.TabIndex = 15;
            // 
            // lblDetcPxSize
            // 
            this.lblDetcPxSize.AutoSize = true;
            this.lblDetcPxSize.Enabled = false;
            this.lblDetcPxSize.Location = new System.Drawing.Point(177, 22);
            this.lblDetcPxSize.Name = "lblDetcPxSize";
            this.lblDetcPxSize.Size = new System.Drawing.Size(140, 12);
            this.lblDetcPxSize.TabIndex = 14;
            this.lblDetcPxSize.Text = "(9.9999x9.9999[mm]/Pixel)";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(7, 22);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(36, 12);
            this.label55.TabIndex = 13;
            this.label55.Text = "Name:";
            // 
            // cmbDetcName
            // 
            this.cmbDetcName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDetcName.FormattingEnabled = true;
            this.cmbDetcName.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cmbDetcName.Location = new System.Drawing.Point(48, 19);
            this.cmbDetcName.Name = "cmbDetcName";
            this.cmbDetcName.Size = new System.Drawing.Size(125, 20);
            this.cmbDetcName.TabIndex = 1;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(7, 51);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(37, 12);
            this.label56.TabIndex = 6;
            this.label56.Text = "Model:";
            // 
            // pnlDetcCustom
            // 
            this.pnlDetcCustom.Controls.Add(this.label57);
            this.pnlDetcCustom.Controls.Add(this.ntbDetcHeight);
            this.pnlDetcCustom.Controls.Add(this.label58);
            this.pnlDetcCustom.Controls.Add(this.ntbDetcWidth);
            this.pnlDetcCustom.Controls.Add(this.label59);
            this.pnlDetcCustom.Enabled = false;
            this.pnlDetcCustom.Location = new System.Drawing.Point(205, 45);
            this.pnlDetcCustom.Name = "pnlDetcCustom";
            this.pnlDetcCustom.Size = new System.Drawing.Size(271, 28);
            this.pnlDetcCustom.TabIndex = 4;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(219, 5);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(25, 12);
            this.label57.TabIndex = 13;
            this.label57.Text = "[px]";
            // 
            // ntbDetcHeight
            // 
            this.ntbDetcHeight.Location = new System.Drawing.Point(149, 2);
            this.ntbDetcHeight.Name = "ntbDetcHeight";
            this.ntbDetcHeight.Size = new System.Drawing.Size(55, 19);
            this.ntbDetcHeight.TabIndex = 2;
            this.ntbDetcHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(110, 5);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(38, 12);
            this.label58.TabIndex = 2;
            this.label58.Text = "Height";
            // 
            // ntbDetcWidth
            // 
            this.ntbDetcWidth.Location = new System.Drawing.Point(39, 3);
            this.ntbDetcWidth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.ntbDetcWidth.Name = "ntbDetcWidth";
            this.ntbDetcWidth.Size = new System.Drawing.Size(55, 19);
            this.ntbDetcWidth.TabIndex = 1;
            this.ntbDetcWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbDetcWidth.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(5, 5);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(33, 12);
            this.label59.TabIndex = 0;
            this.label59.Text = "Width";
            // 
            // cmbDetcModel
            // 
            this.cmbDetcModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDetcModel.FormattingEnabled = true;
            this.cmbDetcModel.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cmbDetcModel.Location = new System.Drawing.Point(48, 47);
            this.cmbDetcModel.Name = "cmbDetcModel";
            this.cmbDetcModel.Size = new System.Drawing.Size(151, 20);
            this.cmbDetcModel.TabIndex = 3;
            // 
            // tbpMask
            // 
            this.tbpMask.Controls.Add(this.pnlMskBack);
            this.tbpMask.Location = new System.Drawing.Point(4, 22);
            this.tbpMask.Name = "tbpMask";
            this.tbpMask.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMask.Size = new System.Drawing.Size(1134, 605);
            this.tbpMask.TabIndex = 0;
            this.tbpMask.Text = "Mask";
            this.tbpMask.UseVisualStyleBackColor = true;
            // 
            // pnlMskBack
            // 
            this.pnlMskBack.Controls.Add(this.grpMsk);
            this.pnlMskBack.Controls.Add(this.btnMskSave);
            this.pnlMskBack.Location = new System.Drawing.Point(0, 0);
            this.pnlMskBack.Name = "pnlMskBack";
            this.pnlMskBack.Size = new System.Drawing.Size(568, 605);
            this.pnlMskBack.TabIndex = 3;
            // 
            // grpMsk
            // 
            this.grpMsk.Controls.Add(this.btnMskDraw);
            this.grpMsk.Controls.Add(this.grpMskSetting);
            this.grpMsk.Controls.Add(this.btnMskMaskClear);
            this.grpMsk.Controls.Add(this.label47);
            this.grpMsk.Controls.Add(this.pnlMskMsk);
            this.grpMsk.Controls.Add(this.pnlMskImg);
            this.grpMsk.Controls.Add(this.label16);
            this.grpMsk.Controls.Add(this.grpMskValue);
            this.grpMsk.Location = new System.Drawing.Point(7, 7);
            this.grpMsk.Name = "grpMsk";
            this.grpMsk.Size = new System.Drawing.Size(548, 564);
            this.grpMsk.TabIndex = 4;
            this.grpMsk.TabStop = false;
            // 
            // btnMskDraw
            // 
            this.btnMskDraw.Location = new System.Drawing.Point(460, 15);
            this.btnMskDraw.Name = "btnMskDraw";
            this.btnMskDraw.Size = new System.Drawing.Size(75, 23);
            this.btnMskDraw.TabIndex = 1;
            this.btnMskDraw.Text = "Draw";
            this.btnMskDraw.UseVisualStyleBackColor = true;
            // 
            // grpMskSetting
            // 
            this.grpMskSetting.Controls.Add(this.label24);
            this.grpMskSetting.Controls.Add(this.lblMskDetcFileType);
            this.grpMskSetting.Controls.Add(this.label35);
            this.grpMskSetting.Controls.Add(this.label48);
            this.grpMskSetting.Controls.Add(this.lblMskDetcName);
            this.grpMskSetting.Controls.Add(this.lblMskDetcModel);
            this.grpMskSetting.Location = new System.Drawing.Point(6, 39);
            this.grpMskSetting.Name = "grpMskSetting";
            this.grpMskSetting.Size = new System.Drawing.Size(529, 59);
            this.grpMskSetting.TabIndex = 51;
            this.grpMskSetting.TabStop = false;
            this.grpMskSetting.Text = "Detector";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label24.Location = new System.Drawing.Point(303, 17);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(52, 12);
            this.label24.TabIndex = 39;
            this.label24.Text = "File type:";
            // 
            // lblMskDetcFileType
            // 
            this.lblMskDetcFileType.AutoSize = true;
            this.lblMskDetcFileType.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMskDetcFileType.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblMskDetcFileType.Location = new System.Drawing.Point(359, 17);
            this.lblMskDetcFileType.Name = "lblMskDetcFileType";
            this.lblMskDetcFileType.Size = new System.Drawing.Size(61, 13);
            this.lblMskDetcFileType.TabIndex = 38;
            this.lblMskDetcFileType.Text = "File Type:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label35.Location = new System.Drawing.Point(11, 37);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(37, 12);
            this.label35.TabIndex = 37;
            this.label35.Text = "Model:";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label48.Location = new System.Drawing.Point(11, 17);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(36, 12);
            this.label48.TabIndex = 36;
            this.label48.Text = "Name:";
            // 
            // lblMskDetcName
            // 
            this.lblMskDetcName.AutoSize = true;
            this.lblMskDetcName.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMskDetcName.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblMskDetcName.Location = new System.Drawing.Point(54, 17);
            this.lblMskDetcName.Name = "lblMskDetcName";
            this.lblMskDetcName.Size = new System.Drawing.Size(61, 13);
            this.lblMskDetcName.TabIndex = 35;
            this.lblMskDetcName.Text = "File Type:";
            // 
            // lblMskDetcModel
            // 
            this.lblMskDetcModel.AutoSize = true;
            this.lblMskDetcModel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMskDetcModel.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblMskDetcModel.Location = new System.Drawing.Point(54, 37);
            this.lblMskDetcModel.Name = "lblMskDetcModel";
            this.lblMskDetcModel.Size = new System.Drawing.Size(92, 13);
            this.lblMskDetcModel.TabIndex = 34;
            this.lblMskDetcModel.Text = "Detector Type:";
            // 
            // btnMskMaskClear
            // 
            this.btnMskMaskClear.Location = new System.Drawing.Point(478, 190);
            this.btnMskMaskClear.Name = "btnMskMaskClear";
            this.btnMskMaskClear.Size = new System.Drawing.Size(55, 23);
            this.btnMskMaskClear.TabIndex = 50;
            this.btnMskMaskClear.Text = "Clear";
            this.btnMskMaskClear.UseVisualStyleBackColor = true;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(9, 151);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(54, 12);
            this.label47.TabIndex = 49;
            this.label47.Text = "Mask file:";
            // 
            // pnlMskMsk
            // 
            this.pnlMskMsk.Controls.Add(this.btnMskMaskBrowse);
            this.pnlMskMsk.Controls.Add(this.txtMskMaskFile);
            this.pnlMskMsk.Location = new System.Drawing.Point(11, 165);
            this.pnlMskMsk.Name = "pnlMskMsk";
            this.pnlMskMsk.Size = new System.Drawing.Size(525, 25);
            this.pnlMskMsk.TabIndex = 3;
            // 
            // btnMskMaskBrowse
            // 
            this.btnMskMaskBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnMskMaskBrowse.Image")));
            this.btnMskMaskBrowse.Location = new System.Drawing.Point(487, 1);
            this.btnMskMaskBrowse.Name = "btnMskMaskBrowse";
            this.btnMskMaskBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnMskMaskBrowse.TabIndex = 2;
            this.btnMskMaskBrowse.UseVisualStyleBackColor = true;
            // 
            // txtMskMaskFile
            // 
            this.txtMskMaskFile.AllowDrop = true;
            this.txtMskMaskFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtMskMaskFile.Location = new System.Drawing.Point(3, 3);
            this.txtMskMaskFile.Name = "txtMskMaskFile";
            this.txtMskMaskFile.Size = new System.Drawing.Size(480, 19);
            this.txtMskMaskFile.TabIndex = 1;
            // 
            // pnlMskImg
            // 
            this.pnlMskImg.Controls.Add(this.btnMskImgBrowse);
            this.pnlMskImg.Controls.Add(this.txtMskImgFile);
            this.pnlMskImg.Location = new System.Drawing.Point(11, 121);
            this.pnlMskImg.Name = "pnlMskImg";
            this.pnlMskImg.Size = new System.Drawing.Size(525, 25);
            this.pnlMskImg.TabIndex = 2;
            // 
            // btnMskImgBrowse
            // 
            this.btnMskImgBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnMskImgBrowse.Image")));
            this.btnMskImgBrowse.Location = new System.Drawing.Point(487, 1);
            this.btnMskImgBrowse.Name = "btnMskImgBrowse";
            this.btnMskImgBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnMskImgBrowse.TabIndex = 2;
            this.btnMskImgBrowse.UseVisualStyleBackColor = true;
            // 
            // txtMskImgFile
            // 
            this.txtMskImgFile.AllowDrop = true;
            this.txtMskImgFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtMskImgFile.Location = new System.Drawing.Point(3, 3);
            this.txtMskImgFile.Name = "txtMskImgFile";
            this.txtMskImgFile.Size = new System.Drawing.Size(480, 19);
            this.txtMskImgFile.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(9, 109);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(57, 12);
            this.label16.TabIndex = 47;
            this.label16.Text = "Image file:";
            // 
            // grpMskValue
            // 
            this.grpMskValue.Controls.Add(this.btnMskPaint);
            this.grpMskValue.Controls.Add(this.pnlMskInc);
            this.grpMskValue.Controls.Add(this.ntbMskGreater);
            this.grpMskValue.Controls.Add(this.ckbMskGreater);
            this.grpMskValue.Controls.Add(this.pnlMskRange);
            this.grpMskValue.Controls.Add(this.ckbMskRange);
            this.grpMskValue.Controls.Add(this.ckbMskLess0);
            this.grpMskValue.Controls.Add(this.btnMskSet);
            this.grpMskValue.Location = new System.Drawing.Point(6, 215);
            this.grpMskValue.Name = "grpMskValue";
            this.grpMskValue.Size = new System.Drawing.Size(529, 336);
            this.grpMskValue.TabIndex = 4;
            this.grpMskValue.TabStop = false;
            this.grpMskValue.Text = "Mask making";
            // 
            // btnMskPaint
            // 
            this.btnMskPaint.Location = new System.Drawing.Point(5, 243);
            this.btnMskPaint.Name = "btnMskPaint";
            this.btnMskPaint.Size = new System.Drawing.Size(75, 23);
            this.btnMskPaint.TabIndex = 12;
            this.btnMskPaint.Text = "Drawing";
            this.btnMskPaint.UseVisualStyleBackColor = true;
            // 
            // pnlMskInc
            // 
            this.pnlMskInc.Controls.Add(this.lblMskIncRight);
            this.pnlMskInc.Controls.Add(this.lblMskIncLeft);
            this.pnlMskInc.Controls.Add(this.ckbMskInclude0);
            this.pnlMskInc.Location = new System.Drawing.Point(104, 14);
            this.pnlMskInc.Name = "pnlMskInc";
            this.pnlMskInc.Size = new System.Drawing.Size(100, 23);
            this.pnlMskInc.TabIndex = 10;
            // 
            // lblMskIncRight
            // 
            this.lblMskIncRight.AutoSize = true;
            this.lblMskIncRight.Location = new System.Drawing.Point(87, 5);
            this.lblMskIncRight.Name = "lblMskIncRight";
            this.lblMskIncRight.Size = new System.Drawing.Size(9, 12);
            this.lblMskIncRight.TabIndex = 12;
            this.lblMskIncRight.Text = ")";
            // 
            // lblMskIncLeft
            // 
            this.lblMskIncLeft.AutoSize = true;
            this.lblMskIncLeft.Location = new System.Drawing.Point(3, 5);
            this.lblMskIncLeft.Name = "lblMskIncLeft";
            this.lblMskIncLeft.Size = new System.Drawing.Size(9, 12);
            this.lblMskIncLeft.TabIndex = 11;
            this.lblMskIncLeft.Text = "(";
            // 
            // ckbMskInclude0
            // 
            this.ckbMskInclude0.AutoSize = true;
            this.ckbMskInclude0.Location = new System.Drawing.Point(15, 4);
            this.ckbMskInclude0.Name = "ckbMskInclude0";
            this.ckbMskInclude0.Size = new System.Drawing.Size(69, 16);
            this.ckbMskInclude0.TabIndex = 10;
            this.ckbMskInclude0.Text = "0 or less";
            this.ckbMskInclude0.UseVisualStyleBackColor = true;
            // 
            // ntbMskGreater
            // 
            this.ntbMskGreater.Location = new System.Drawing.Point(104, 38);
            this.ntbMskGreater.Name = "ntbMskGreater";
            this.ntbMskGreater.Size = new System.Drawing.Size(75, 19);
            this.ntbMskGreater.TabIndex = 3;
            this.ntbMskGreater.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ckbMskGreater
            // 
            this.ckbMskGreater.AutoSize = true;
            this.ckbMskGreater.Location = new System.Drawing.Point(6, 40);
            this.ckbMskGreater.Name = "ckbMskGreater";
            this.ckbMskGreater.Size = new System.Drawing.Size(88, 16);
            this.ckbMskGreater.TabIndex = 2;
            this.ckbMskGreater.Text = "Greater than";
            this.ckbMskGreater.UseVisualStyleBackColor = true;
            // 
            // pnlMskRange
            // 
            this.pnlMskRange.Controls.Add(this.btnMskModRange);
            this.pnlMskRange.Controls.Add(this.dgvMskRange);
            this.pnlMskRange.Controls.Add(this.grpMskRange);
            this.pnlMskRange.Controls.Add(this.btnMskAddRange);
            this.pnlMskRange.Location = new System.Drawing.Point(10, 81);
            this.pnlMskRange.Name = "pnlMskRange";
            this.pnlMskRange.Size = new System.Drawing.Size(496, 154);
            this.pnlMskRange.TabIndex = 5;
            // 
            // btnMskModRange
            // 
            this.btnMskModRange.Location = new System.Drawing.Point(368, 117);
            this.btnMskModRange.Name = "btnMskModRange";
            this.btnMskModRange.Size = new System.Drawing.Size(55, 23);
            this.btnMskModRange.TabIndex = 17;
            this.btnMskModRange.Text = "Edit";
            this.btnMskModRange.UseVisualStyleBackColor = true;
            // 
            // dgvMskRange
            // 
            this.dgvMskRange.AllowUserToAddRows = false;
            this.dgvMskRange.AllowUserToDeleteRows = false;
            this.dgvMskRange.AllowUserToResizeColumns = false;
            this.dgvMskRange.AllowUserToResizeRows = false;
            this.dgvMskRange.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMskRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMskRange.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMskRange.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMskRange.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMskRange.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clCheck,
            this.clStart,
            this.clPastern,
            this.clLast});
            this.dgvMskRange.GridColor = System.Drawing.SystemColors.Control;
            this.dgvMskRange.Location = new System.Drawing.Point(3, 5);
            this.dgvMskRange.MultiSelect = false;
            this.dgvMskRange.Name = "dgvMskRange";
            this.dgvMskRange.RowHeadersVisible = false;
            this.dgvMskRange.RowTemplate.Height = 21;
            this.dgvMskRange.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMskRange.Size = new System.Drawing.Size(220, 126);
            this.dgvMskRange.TabIndex = 16;
            // 
            // clCheck
            // 
            this.clCheck.HeaderText = "";
            this.clCheck.Name = "clCheck";
            this.clCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clCheck.Width = 25;
            // 
            // clStart
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clStart.DefaultCellStyle = dataGridViewCellStyle2;
            this.clStart.HeaderText = "Start";
            this.clStart.Name = "clStart";
            this.clStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clStart.Width = 75;
            // 
            // clPastern
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clPastern.DefaultCellStyle = dataGridViewCellStyle3;
            this.clPastern.HeaderText = "";
            this.clPastern.Name = "clPastern";
            this.clPastern.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clPastern.Width = 20;
            // 
            // clLast
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clLast.DefaultCellStyle = dataGridViewCellStyle4;
            this.clLast.HeaderText = "Last";
            this.clLast.Name = "clLast";
            this.clLast.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clLast.Width = 75;
            // 
            // grpMskRange
            // 
            this.grpMskRange.Controls.Add(this.pnlMskRangeLt);
            this.grpMskRange.Controls.Add(this.pnlMskRangeSt);
            this.grpMskRange.Controls.Add(this.pbxMsk);
            this.grpMskRange.Location = new System.Drawing.Point(246, 5);
            this.grpMskRange.Name = "grpMskRange";
            this.grpMskRange.Size = new System.Drawing.Size(233, 110);
            this.grpMskRange.TabIndex = 15;
            this.grpMskRange.TabStop = false;
            this.grpMskRange.Text = "Square mask";
            // 
            // pnlMskRangeLt
            // 
            this.pnlMskRangeLt.Controls.Add(this.label22);
            this.pnlMskRangeLt.Controls.Add(this.label19);
            this.pnlMskRangeLt.Controls.Add(this.ntbMskRightY);
            this.pnlMskRangeLt.Controls.Add(this.label12);
            this.pnlMskRangeLt.Controls.Add(this.ntbMskRightX);
            this.pnlMskRangeLt.Controls.Add(this.label13);
            this.pnlMskRangeLt.Location = new System.Drawing.Point(49, 82);
            this.pnlMskRangeLt.Name = "pnlMskRangeLt";
            this.pnlMskRangeLt.Size = new System.Drawing.Size(170, 24);
            this.pnlMskRangeLt.TabIndex = 3;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label22.Location = new System.Drawing.Point(32, 5);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(8, 11);
            this.label22.TabIndex = 19;
            this.label22.Text = "(";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label19.Location = new System.Drawing.Point(158, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(8, 11);
            this.label19.TabIndex = 18;
            this.label19.Text = ")";
            // 
            // ntbMskRightY
            // 
            this.ntbMskRightY.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ntbMskRightY.Location = new System.Drawing.Point(105, 2);
            this.ntbMskRightY.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ntbMskRightY.Name = "ntbMskRightY";
            this.ntbMskRightY.Size = new System.Drawing.Size(50, 18);
            this.ntbMskRightY.TabIndex = 2;
            this.ntbMskRightY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbMskRightY.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label12.Location = new System.Drawing.Point(95, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(7, 11);
            this.label12.TabIndex = 16;
            this.label12.Text = ",";
            // 
            // ntbMskRightX
            // 
            this.ntbMskRightX.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ntbMskRightX.Location = new System.Drawing.Point(42, 2);
            this.ntbMskRightX.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ntbMskRightX.Name = "ntbMskRightX";
            this.ntbMskRightX.Size = new System.Drawing.Size(50, 18);
            this.ntbMskRightX.TabIndex = 1;
            this.ntbMskRightX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbMskRightX.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label13.Location = new System.Drawing.Point(5, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(25, 11);
            this.label13.TabIndex = 14;
            this.label13.Text = "Last";
            // 
            // pnlMskRangeSt
            // 
            this.pnlMskRangeSt.Controls.Add(this.label21);
            this.pnlMskRangeSt.Controls.Add(this.label10);
            this.pnlMskRangeSt.Controls.Add(this.ntbMskLeftY);
            this.pnlMskRangeSt.Controls.Add(this.label11);
            this.pnlMskRangeSt.Controls.Add(this.label14);
            this.pnlMskRangeSt.Controls.Add(this.ntbMskLeftX);
            this.pnlMskRangeSt.Location = new System.Drawing.Point(4, 14);
            this.pnlMskRangeSt.Name = "pnlMskRangeSt";
            this.pnlMskRangeSt.Size = new System.Drawing.Size(170, 23);
            this.pnlMskRangeSt.TabIndex = 2;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label21.Location = new System.Drawing.Point(33, 5);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(8, 11);
            this.label21.TabIndex = 17;
            this.label21.Text = "(";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(158, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(8, 11);
            this.label10.TabIndex = 16;
            this.label10.Text = ")";
            // 
            // ntbMskLeftY
            // 
            this.ntbMskLeftY.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ntbMskLeftY.Location = new System.Drawing.Point(105, 2);
            this.ntbMskLeftY.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ntbMskLeftY.Name = "ntbMskLeftY";
            this.ntbMskLeftY.Size = new System.Drawing.Size(50, 18);
            this.ntbMskLeftY.TabIndex = 2;
            this.ntbMskLeftY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbMskLeftY.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label11.Location = new System.Drawing.Point(95, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(7, 11);
            this.label11.TabIndex = 14;
            this.label11.Text = ",";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label14.Location = new System.Drawing.Point(5, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(UCL_TOP, 11);
            this.label14.TabIndex = 13;
            this.label14.Text = "Start";
            // 
            // ntbMskLeftX
            // 
            this.ntbMskLeftX.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ntbMskLeftX.Location = new System.Drawing.Point(42, 2);
            this.ntbMskLeftX.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ntbMskLeftX.Name = "ntbMskLeftX";
            this.ntbMskLeftX.Size = new System.Drawing.Size(50, 18);
            this.ntbMskLeftX.TabIndex = 1;
            this.ntbMskLeftX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbMskLeftX.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // pbxMsk
            // 
            this.pbxMsk.Location = new System.Drawing.Point(UCL_TOP, 40);
            this.pbxMsk.Name = "pbxMsk";
            this.pbxMsk.Size = new System.Drawing.Size(64, 40);
            this.pbxMsk.TabIndex = 15;
            this.pbxMsk.TabStop = false;
            // 
            // btnMskAddRange
            // 
            this.btnMskAddRange.Location = new System.Drawing.Point(424, 117);
            this.btnMskAddRange.Name = "btnMskAddRange";
            this.btnMskAddRange.Size = new System.Drawing.Size(55, 23);
            this.btnMskAddRange.TabIndex = 4;
            this.btnMskAddRange.Text = "Add";
            this.btnMskAddRange.UseVisualStyleBackColor = true;
            // 
            // ckbMskRange
            // 
            this.ckbMskRange.AutoSize = true;
            this.ckbMskRange.Location = new System.Drawing.Point(6, 62);
            this.ckbMskRange.Name = "ckbMskRange";
            this.ckbMskRange.Size = new System.Drawing.Size(90, 16);
            this.ckbMskRange.TabIndex = 4;
            this.ckbMskRange.Text = "Square mask";
            this.ckbMskRange.UseVisualStyleBackColor = true;
            // 
            // ckbMskLess0
            // 
            this.ckbMskLess0.AutoSize = true;
            this.ckbMskLess0.Location = new System.Drawing.Point(6, 18);
            this.ckbMskLess0.Name = "ckbMskLess0";
            this.ckbMskLess0.Size = new System.Drawing.Size(84, 16);
            this.ckbMskLess0.TabIndex = 1;
            this.ckbMskLess0.Text = "Less then 0";
            this.ckbMskLess0.UseVisualStyleBackColor = true;
            // 
            // btnMskSet
            // 
            this.btnMskSet.Location = new System.Drawing.Point(445, 13);
            this.btnMskSet.Name = "btnMskSet";
            this.btnMskSet.Size = new System.Drawing.Size(75, 23);
            this.btnMskSet.TabIndex = 6;
            this.btnMskSet.Text = "Set";
            this.btnMskSet.UseVisualStyleBackColor = true;
            // 
            // btnMskSave
            // 
            this.btnMskSave.Location = new System.Drawing.Point(480, 577);
            this.btnMskSave.Name = "btnMskSave";
            this.btnMskSave.Size = new System.Drawing.Size(75, 23);
            this.btnMskSave.TabIndex = 3;
            this.btnMskSave.Text = "Save";
            this.btnMskSave.UseVisualStyleBackColor = true;
            // 
            // tbpCalibration
            // 
            this.tbpCalibration.Controls.Add(this.pnlCalBack);
            this.tbpCalibration.Location = new System.Drawing.Point(4, 22);
            this.tbpCalibration.Name = "tbpCalibration";
            this.tbpCalibration.Padding = new System.Windows.Forms.Padding(3);
            this.tbpCalibration.Size = new System.Drawing.Size(1134, 605);
            this.tbpCalibration.TabIndex = 1;
            this.tbpCalibration.Text = "Calibration";
            this.tbpCalibration.UseVisualStyleBackColor = true;
            // 
            // pnlCalBack
            // 
            this.pnlCalBack.Controls.Add(this.pnlParamHistory);
            this.pnlCalBack.Controls.Add(this.grpCalFile);
            this.pnlCalBack.Controls.Add(this.pnlRefine);
            this.pnlCalBack.Controls.Add(this.btnCalSave);
            this.pnlCalBack.Controls.Add(this.btnRegist);
            this.pnlCalBack.Controls.Add(this.grpCalDetector);
            this.pnlCalBack.Controls.Add(this.grpCalSetting);
            this.pnlCalBack.Location = new System.Drawing.Point(0, 0);
            this.pnlCalBack.Name = "pnlCalBack";
            this.pnlCalBack.Size = new System.Drawing.Size(944, 605);
            this.pnlCalBack.TabIndex = 8;
            // 
            // pnlParamHistory
            // 
            this.pnlParamHistory.Controls.Add(this.dgvCalParamHistory);
            this.pnlParamHistory.Controls.Add(this.label67);
            this.pnlParamHistory.Controls.Add(this.btnHistoryClear);
            this.pnlParamHistory.Controls.Add(this.btnParamSet);
            this.pnlParamHistory.Location = new System.Drawing.Point(4, 456);
            this.pnlParamHistory.Name = "pnlParamHistory";
            this.pnlParamHistory.Size = new System.Drawing.Size(566, 122);
            this.pnlParamHistory.TabIndex = 14;
            // 
            // dgvCalParamHistory
            // 
            this.dgvCalParamHistory.AllowUserToAddRows = false;
            this.dgvCalParamHistory.AllowUserToDeleteRows = false;
            this.dgvCalParamHistory.AllowUserToResizeColumns = false;
            this.dgvCalParamHistory.AllowUserToResizeRows = false;
            this.dgvCalParamHistory.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCalParamHistory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCalParamHistory.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCalParamHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvCalParamHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCalParamHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colHisNo,
            this.colHisCenterX,
            this.colHisCenterY,
            this.colHisWavelength,
            this.colHisDistance,
            this.colHisHorizontal,
            this.colHisVertical,
            this.colHisMatch});
            this.dgvCalParamHistory.GridColor = System.Drawing.SystemColors.Control;
            this.dgvCalParamHistory.Location = new System.Drawing.Point(4, 16);
            this.dgvCalParamHistory.MultiSelect = false;
            this.dgvCalParamHistory.Name = "dgvCalParamHistory";
            this.dgvCalParamHistory.ReadOnly = true;
            this.dgvCalParamHistory.RowHeadersVisible = false;
            this.dgvCalParamHistory.RowTemplate.Height = 21;
            this.dgvCalParamHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCalParamHistory.Size = new System.Drawing.Size(545, 80);
            this.dgvCalParamHistory.TabIndex = 4;
            // 
            // colHisNo
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colHisNo.DefaultCellStyle = dataGridViewCellStyle6;
            this.colHisNo.HeaderText = "No";
            this.colHisNo.Name = "colHisNo";
            this.colHisNo.ReadOnly = true;
            this.colHisNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHisNo.Width = 30;
            // 
            // colHisCenterX
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colHisCenterX.DefaultCellStyle = dataGridViewCellStyle7;
            this.colHisCenterX.HeaderText = "CenterX";
            this.colHisCenterX.Name = "colHisCenterX";
            this.colHisCenterX.ReadOnly = true;
            this.colHisCenterX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHisCenterX.Width = 75;
            // 
            // colHisCenterY
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colHisCenterY.DefaultCellStyle = dataGridViewCellStyle8;
            this.colHisCenterY.HeaderText = "CenterY";
            this.colHisCenterY.Name = "colHisCenterY";
            this.colHisCenterY.ReadOnly = true;
            this.colHisCenterY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHisCenterY.Width = 75;
            // 
            // colHisWavelength
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colHisWavelength.DefaultCellStyle = dataGridViewCellStyle9;
            this.colHisWavelength.HeaderText = "Wavelength";
            this.colHisWavelength.Name = "colHisWavelength";
            this.colHisWavelength.ReadOnly = true;
            this.colHisWavelength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHisWavelength.Width = 75;
            // 
            // colHisDistance
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colHisDistance.DefaultCellStyle = dataGridViewCellStyle10;
            this.colHisDistance.FillWeight = 75F;
            this.colHisDistance.HeaderText = "Distance";
            this.colHisDistance.Name = "colHisDistance";
            this.colHisDistance.ReadOnly = true;
            this.colHisDistance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHisDistance.Width = 75;
            // 
            // colHisHorizontal
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colHisHorizontal.DefaultCellStyle = dataGridViewCellStyle11;
            this.colHisHorizontal.HeaderText = "Horizontal";
            this.colHisHorizontal.Name = "colHisHorizontal";
            this.colHisHorizontal.ReadOnly = true;
            this.colHisHorizontal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHisHorizontal.Width = 70;
            // 
            // colHisVertical
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colHisVertical.DefaultCellStyle = dataGridViewCellStyle12;
            this.colHisVertical.FillWeight = 70F;
            this.colHisVertical.HeaderText = "Vertical";
            this.colHisVertical.Name = "colHisVertical";
            this.colHisVertical.ReadOnly = true;
            this.colHisVertical.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHisVertical.Width = 70;
            // 
            // colHisMatch
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colHisMatch.DefaultCellStyle = dataGridViewCellStyle13;
            this.colHisMatch.HeaderText = "Match";
            this.colHisMatch.Name = "colHisMatch";
            this.colHisMatch.ReadOnly = true;
            this.colHisMatch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHisMatch.Width = 50;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(4, 3);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(42, 12);
            this.label67.TabIndex = 3;
            this.label67.Text = "History";
            // 
            // btnHistoryClear
            // 
            this.btnHistoryClear.Location = new System.Drawing.Point(437, 98);
            this.btnHistoryClear.Name = "btnHistoryClear";
            this.btnHistoryClear.Size = new System.Drawing.Size(55, 23);
            this.btnHistoryClear.TabIndex = 2;
            this.btnHistoryClear.Text = "Clear";
            this.btnHistoryClear.UseVisualStyleBackColor = true;
            // 
            // btnParamSet
            // 
            this.btnParamSet.Location = new System.Drawing.Point(495, 98);
            this.btnParamSet.Name = "btnParamSet";
            this.btnParamSet.Size = new System.Drawing.Size(55, 23);
            this.btnParamSet.TabIndex = 1;
            this.btnParamSet.Text = "Set";
            this.btnParamSet.UseVisualStyleBackColor = true;
            // 
            // grpCalFile
            // 
            this.grpCalFile.Controls.Add(this.txtCalLoadFile);
            this.grpCalFile.Controls.Add(this.btnCalLoad);
            this.grpCalFile.Location = new System.Drawing.Point(7, 7);
            this.grpCalFile.Name = "grpCalFile";
            this.grpCalFile.Size = new System.Drawing.Size(548, 50);
            this.grpCalFile.TabIndex = 9;
            this.grpCalFile.TabStop = false;
            this.grpCalFile.Text = "Calibraton file";
            // 
            // txtCalLoadFile
            // 
            this.txtCalLoadFile.AllowDrop = true;
            this.txtCalLoadFile.BackColor = System.Drawing.SystemColors.Control;
            this.txtCalLoadFile.Location = new System.Drawing.Point(63, 20);
            this.txtCalLoadFile.Name = "txtCalLoadFile";
            this.txtCalLoadFile.ReadOnly = true;
            this.txtCalLoadFile.Size = new System.Drawing.Size(469, 19);
            this.txtCalLoadFile.TabIndex = 2;
            this.txtCalLoadFile.TabStop = false;
            // 
            // btnCalLoad
            // 
            this.btnCalLoad.Location = new System.Drawing.Point(6, 18);
            this.btnCalLoad.Name = "btnCalLoad";
            this.btnCalLoad.Size = new System.Drawing.Size(55, 23);
            this.btnCalLoad.TabIndex = 1;
            this.btnCalLoad.Text = "File";
            this.btnCalLoad.UseVisualStyleBackColor = true;
            // 
            // pnlRefine
            // 
            this.pnlRefine.Controls.Add(this.pbxCalMatch);
            this.pnlRefine.Controls.Add(this.label49);
            this.pnlRefine.Controls.Add(this.lblCalMatch);
            this.pnlRefine.Controls.Add(this.label37);
            this.pnlRefine.Controls.Add(this.ntbSector);
            this.pnlRefine.Controls.Add(this.btnRefine);
            this.pnlRefine.Location = new System.Drawing.Point(567, 182);
            this.pnlRefine.Name = "pnlRefine";
            this.pnlRefine.Size = new System.Drawing.Size(412, 25);
            this.pnlRefine.TabIndex = 12;
            // 
            // pbxCalMatch
            // 
            this.pbxCalMatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxCalMatch.Location = new System.Drawing.Point(226, 4);
            this.pbxCalMatch.Name = "pbxCalMatch";
            this.pbxCalMatch.Size = new System.Drawing.Size(30, 15);
            this.pbxCalMatch.TabIndex = 48;
            this.pbxCalMatch.TabStop = false;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(185, 5);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(38, 12);
            this.label49.TabIndex = 47;
            this.label49.Text = "Match:";
            // 
            // lblCalMatch
            // 
            this.lblCalMatch.AutoSize = true;
            this.lblCalMatch.Location = new System.Drawing.Point(261, 5);
            this.lblCalMatch.Name = "lblCalMatch";
            this.lblCalMatch.Size = new System.Drawing.Size(65, 12);
            this.lblCalMatch.TabIndex = 46;
            this.lblCalMatch.Text = "lblCalMatch";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(3, 5);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(70, 12);
            this.label37.TabIndex = 44;
            this.label37.Text = "Num sectors";
            // 
            // ntbSector
            // 
            this.ntbSector.Location = new System.Drawing.Point(79, 3);
            this.ntbSector.Name = "ntbSector";
            this.ntbSector.Size = new System.Drawing.Size(61, 19);
            this.ntbSector.TabIndex = 1;
            this.ntbSector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnRefine
            // 
            this.btnRefine.Location = new System.Drawing.Point(330, 1);
            this.btnRefine.Name = "btnRefine";
            this.btnRefine.Size = new System.Drawing.Size(75, 23);
            this.btnRefine.TabIndex = 2;
            this.btnRefine.Text = "Start";
            this.btnRefine.UseVisualStyleBackColor = true;
            // 
            // btnCalSave
            // 
            this.btnCalSave.Location = new System.Drawing.Point(480, 580);
            this.btnCalSave.Name = "btnCalSave";
            this.btnCalSave.Size = new System.Drawing.Size(75, 23);
            this.btnCalSave.TabIndex = 8;
            this.btnCalSave.Text = "Save";
            this.btnCalSave.UseVisualStyleBackColor = true;
            // 
            // btnRegist
            // 
            this.btnRegist.Location = new System.Drawing.Point(404, 580);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(75, 23);
            this.btnRegist.TabIndex = 13;
            this.btnRegist.Text = "Regist";
            this.btnRegist.UseVisualStyleBackColor = true;
            // 
            // grpCalDetector
            // 
            this.grpCalDetector.Controls.Add(this.lblCalDetcFileType);
            this.grpCalDetector.Controls.Add(this.lblCalDetcName);
            this.grpCalDetector.Controls.Add(this.lblCalDetcModel);
            this.grpCalDetector.Controls.Add(this.label38);
            this.grpCalDetector.Controls.Add(this.label40);
            this.grpCalDetector.Controls.Add(this.label44);
            this.grpCalDetector.Location = new System.Drawing.Point(7, 60);
            this.grpCalDetector.Name = "grpCalDetector";
            this.grpCalDetector.Size = new System.Drawing.Size(548, 50);
            this.grpCalDetector.TabIndex = 11;
            this.grpCalDetector.TabStop = false;
            this.grpCalDetector.Text = "Detector";
            // 
            // lblCalDetcFileType
            // 
            this.lblCalDetcFileType.AutoSize = true;
            this.lblCalDetcFileType.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCalDetcFileType.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCalDetcFileType.Location = new System.Drawing.Point(359, 17);
            this.lblCalDetcFileType.Name = "lblCalDetcFileType";
            this.lblCalDetcFileType.Size = new System.Drawing.Size(61, 13);
            this.lblCalDetcFileType.TabIndex = 41;
            this.lblCalDetcFileType.Text = "File Type:";
            // 
            // lblCalDetcName
            // 
            this.lblCalDetcName.AutoSize = true;
            this.lblCalDetcName.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCalDetcName.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCalDetcName.Location = new System.Drawing.Point(54, 17);
            this.lblCalDetcName.Name = "lblCalDetcName";
            this.lblCalDetcName.Size = new System.Drawing.Size(61, 13);
            this.lblCalDetcName.TabIndex = 40;
            this.lblCalDetcName.Text = "File Type:";
            // 
            // lblCalDetcModel
            // 
            this.lblCalDetcModel.AutoSize = true;
            this.lblCalDetcModel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCalDetcModel.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCalDetcModel.Location = new System.Drawing.Point(54, 33);
            this.lblCalDetcModel.Name = "lblCalDetcModel";
            this.lblCalDetcModel.Size = new System.Drawing.Size(92, 13);
            this.lblCalDetcModel.TabIndex = 39;
            this.lblCalDetcModel.Text = "Detector Type:";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(303, 17);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(52, 12);
            this.label38.TabIndex = 18;
            this.label38.Text = "File type:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(11, 17);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(36, 12);
            this.label40.TabIndex = 13;
            this.label40.Text = "Name:";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(11, 33);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(37, 12);
            this.label44.TabIndex = 6;
            this.label44.Text = "Model:";
            // 
            // grpCalSetting
            // 
            this.grpCalSetting.Controls.Add(this.ckbRefSurveyPoint);
            this.grpCalSetting.Controls.Add(this.btnCalMaskClear);
            this.grpCalSetting.Controls.Add(this.btnRefRedraw);
            this.grpCalSetting.Controls.Add(this.ckbRefBC);
            this.grpCalSetting.Controls.Add(this.ckbRefWL);
            this.grpCalSetting.Controls.Add(this.ckbRefTilts);
            this.grpCalSetting.Controls.Add(this.ckbRefDisplay);
            this.grpCalSetting.Controls.Add(this.label51);
            this.grpCalSetting.Controls.Add(this.btnCalDraw);
            this.grpCalSetting.Controls.Add(this.pnlCalImg);
            this.grpCalSetting.Controls.Add(this.pnlCalMask);
            this.grpCalSetting.Controls.Add(this.grpCalWLSD);
            this.grpCalSetting.Controls.Add(this.grpRefTilts);
            this.grpCalSetting.Controls.Add(this.grpCalBC);
            this.grpCalSetting.Controls.Add(this.grpCalCalibrant);
            this.grpCalSetting.Controls.Add(this.label32);
            this.grpCalSetting.Location = new System.Drawing.Point(7, 114);
            this.grpCalSetting.Name = "grpCalSetting";
            this.grpCalSetting.Size = new System.Drawing.Size(548, 332);
            this.grpCalSetting.TabIndex = 10;
            this.grpCalSetting.TabStop = false;
            this.grpCalSetting.Text = "Setting";
            // 
            // ckbRefSurveyPoint
            // 
            this.ckbRefSurveyPoint.AutoSize = true;
            this.ckbRefSurveyPoint.Location = new System.Drawing.Point(17, 302);
            this.ckbRefSurveyPoint.Name = "ckbRefSurveyPoint";
            this.ckbRefSurveyPoint.Size = new System.Drawing.Size(85, 16);
            this.ckbRefSurveyPoint.TabIndex = 52;
            this.ckbRefSurveyPoint.Text = "SurveyPoint";
            this.ckbRefSurveyPoint.UseVisualStyleBackColor = true;
            // 
            // btnCalMaskClear
            // 
            this.btnCalMaskClear.Location = new System.Drawing.Point(478, 91);
            this.btnCalMaskClear.Name = "btnCalMaskClear";
            this.btnCalMaskClear.Size = new System.Drawing.Size(55, 23);
            this.btnCalMaskClear.TabIndex = 51;
            this.btnCalMaskClear.Text = "Clear";
            this.btnCalMaskClear.UseVisualStyleBackColor = true;
            // 
            // btnRefRedraw
            // 
            this.btnRefRedraw.Location = new System.Drawing.Point(223, 299);
            this.btnRefRedraw.Name = "btnRefRedraw";
            this.btnRefRedraw.Size = new System.Drawing.Size(55, 23);
            this.btnRefRedraw.TabIndex = 49;
            this.btnRefRedraw.Text = "Redraw";
            this.btnRefRedraw.UseVisualStyleBackColor = true;
            // 
            // ckbRefBC
            // 
            this.ckbRefBC.AutoSize = true;
            this.ckbRefBC.BackColor = System.Drawing.Color.White;
            this.ckbRefBC.Location = new System.Drawing.Point(12, 110);
            this.ckbRefBC.Name = "ckbRefBC";
            this.ckbRefBC.Size = new System.Drawing.Size(124, 16);
            this.ckbRefBC.TabIndex = 1;
            this.ckbRefBC.Text = "Refine BeamCenter";
            this.ckbRefBC.UseVisualStyleBackColor = false;
            // 
            // ckbRefWL
            // 
            this.ckbRefWL.AutoSize = true;
            this.ckbRefWL.BackColor = System.Drawing.Color.White;
            this.ckbRefWL.Location = new System.Drawing.Point(12, 164);
            this.ckbRefWL.Name = "ckbRefWL";
            this.ckbRefWL.Size = new System.Drawing.Size(223, 16);
            this.ckbRefWL.TabIndex = 1;
            this.ckbRefWL.Text = "Refine Wavelength or Camera distance";
            this.ckbRefWL.UseVisualStyleBackColor = false;
            // 
            // ckbRefTilts
            // 
            this.ckbRefTilts.AutoSize = true;
            this.ckbRefTilts.BackColor = System.Drawing.Color.White;
            this.ckbRefTilts.Location = new System.Drawing.Point(12, 251);
            this.ckbRefTilts.Name = "ckbRefTilts";
            this.ckbRefTilts.Size = new System.Drawing.Size(84, 16);
            this.ckbRefTilts.TabIndex = 1;
            this.ckbRefTilts.Text = "Refine Tilts";
            this.ckbRefTilts.UseVisualStyleBackColor = false;
            // 
            // ckbRefDisplay
            // 
            this.ckbRefDisplay.AutoSize = true;
            this.ckbRefDisplay.Location = new System.Drawing.Point(148, 302);
            this.ckbRefDisplay.Name = "ckbRefDisplay";
            this.ckbRefDisplay.Size = new System.Drawing.Size(62, 16);
            this.ckbRefDisplay.TabIndex = 48;
            this.ckbRefDisplay.Text = "Display";
            this.ckbRefDisplay.UseVisualStyleBackColor = true;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(9, 72);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(34, 12);
            this.label51.TabIndex = 46;
            this.label51.Text = "Mask:";
            // 
            // btnCalDraw
            // 
            this.btnCalDraw.Location = new System.Drawing.Point(460, 13);
            this.btnCalDraw.Name = "btnCalDraw";
            this.btnCalDraw.Size = new System.Drawing.Size(75, 23);
            this.btnCalDraw.TabIndex = 1;
            this.btnCalDraw.Text = "Draw";
            this.btnCalDraw.UseVisualStyleBackColor = true;
            // 
            // pnlCalImg
            // 
            this.pnlCalImg.Controls.Add(this.btnCalImgBrowse);
            this.pnlCalImg.Controls.Add(this.txtCalImgFile);
            this.pnlCalImg.Location = new System.Drawing.Point(47, 39);
            this.pnlCalImg.Name = "pnlCalImg";
            this.pnlCalImg.Size = new System.Drawing.Size(495, 25);
            this.pnlCalImg.TabIndex = 2;
            // 
            // btnCalImgBrowse
            // 
            this.btnCalImgBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnCalImgBrowse.Image")));
            this.btnCalImgBrowse.Location = new System.Drawing.Point(452, 1);
            this.btnCalImgBrowse.Name = "btnCalImgBrowse";
            this.btnCalImgBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnCalImgBrowse.TabIndex = 2;
            this.btnCalImgBrowse.UseVisualStyleBackColor = true;
            // 
            // txtCalImgFile
            // 
            this.txtCalImgFile.AllowDrop = true;
            this.txtCalImgFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtCalImgFile.Location = new System.Drawing.Point(3, 3);
            this.txtCalImgFile.Name = "txtCalImgFile";
            this.txtCalImgFile.Size = new System.Drawing.Size(445, 19);
            this.txtCalImgFile.TabIndex = 1;
            // 
            // pnlCalMask
            // 
            this.pnlCalMask.Controls.Add(this.btnCalMaskBrowse);
            this.pnlCalMask.Controls.Add(this.txtCalMaskFile);
            this.pnlCalMask.Location = new System.Drawing.Point(47, 65);
            this.pnlCalMask.Name = "pnlCalMask";
            this.pnlCalMask.Size = new System.Drawing.Size(495, 25);
            this.pnlCalMask.TabIndex = 3;
            // 
            // btnCalMaskBrowse
            // 
            this.btnCalMaskBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnCalMaskBrowse.Image")));
            this.btnCalMaskBrowse.Location = new System.Drawing.Point(452, 1);
            this.btnCalMaskBrowse.Name = "btnCalMaskBrowse";
            this.btnCalMaskBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnCalMaskBrowse.TabIndex = 2;
            this.btnCalMaskBrowse.UseVisualStyleBackColor = true;
            // 
            // txtCalMaskFile
            // 
            this.txtCalMaskFile.AllowDrop = true;
            this.txtCalMaskFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtCalMaskFile.Location = new System.Drawing.Point(3, 3);
            this.txtCalMaskFile.Name = "txtCalMaskFile";
            this.txtCalMaskFile.Size = new System.Drawing.Size(445, 19);
            this.txtCalMaskFile.TabIndex = 1;
            // 
            // grpCalWLSD
            // 
            this.grpCalWLSD.Controls.Add(this.label3);
            this.grpCalWLSD.Controls.Add(this.pnlInput01);
            this.grpCalWLSD.Location = new System.Drawing.Point(5, 165);
            this.grpCalWLSD.Name = "grpCalWLSD";
            this.grpCalWLSD.Size = new System.Drawing.Size(273, 83);
            this.grpCalWLSD.TabIndex = 5;
            this.grpCalWLSD.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(203, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "* Choose the value you want to refine.";
            // 
            // pnlInput01
            // 
            this.pnlInput01.Controls.Add(this.ntbDistance);
            this.pnlInput01.Controls.Add(this.ntbWaveLength);
            this.pnlInput01.Controls.Add(this.rdbDistance);
            this.pnlInput01.Controls.Add(this.rdbWavelength);
            this.pnlInput01.Location = new System.Drawing.Point(12, 31);
            this.pnlInput01.Name = "pnlInput01";
            this.pnlInput01.Size = new System.Drawing.Size(255, 47);
            this.pnlInput01.TabIndex = 2;
            // 
            // ntbDistance
            // 
            this.ntbDistance.DecimalPlaces = 5;
            this.ntbDistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbDistance.Location = new System.Drawing.Point(149, 24);
            this.ntbDistance.Name = "ntbDistance";
            this.ntbDistance.Size = new System.Drawing.Size(95, 19);
            this.ntbDistance.TabIndex = 4;
            this.ntbDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ntbWaveLength
            // 
            this.ntbWaveLength.DecimalPlaces = 5;
            this.ntbWaveLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbWaveLength.Location = new System.Drawing.Point(149, 3);
            this.ntbWaveLength.Name = "ntbWaveLength";
            this.ntbWaveLength.Size = new System.Drawing.Size(95, 19);
            this.ntbWaveLength.TabIndex = 2;
            this.ntbWaveLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rdbDistance
            // 
            this.rdbDistance.AutoSize = true;
            this.rdbDistance.Location = new System.Drawing.Point(3, 24);
            this.rdbDistance.Name = "rdbDistance";
            this.rdbDistance.Size = new System.Drawing.Size(139, 16);
            this.rdbDistance.TabIndex = 3;
            this.rdbDistance.TabStop = true;
            this.rdbDistance.Text = "Camera distance [mm]";
            this.rdbDistance.UseVisualStyleBackColor = true;
            // 
            // rdbWavelength
            // 
            this.rdbWavelength.AutoSize = true;
            this.rdbWavelength.Location = new System.Drawing.Point(3, 3);
            this.rdbWavelength.Name = "rdbWavelength";
            this.rdbWavelength.Size = new System.Drawing.Size(101, 16);
            this.rdbWavelength.TabIndex = 1;
            this.rdbWavelength.TabStop = true;
            this.rdbWavelength.Text = "Wavelength [A]";
            this.rdbWavelength.UseVisualStyleBackColor = true;
            // 
            // grpRefTilts
            // 
            this.grpRefTilts.Controls.Add(this.label27);
            this.grpRefTilts.Controls.Add(this.label41);
            this.grpRefTilts.Controls.Add(this.label42);
            this.grpRefTilts.Controls.Add(this.ntbVertical);
            this.grpRefTilts.Controls.Add(this.ntbHorizontal);
            this.grpRefTilts.Location = new System.Drawing.Point(5, 252);
            this.grpRefTilts.Name = "grpRefTilts";
            this.grpRefTilts.Size = new System.Drawing.Size(273, 45);
            this.grpRefTilts.TabIndex = 6;
            this.grpRefTilts.TabStop = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(223, 20);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(47, 12);
            this.label27.TabIndex = 38;
            this.label27.Text = "[degree]";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(120, 20);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(13, 12);
            this.label41.TabIndex = 37;
            this.label41.Text = "V";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(13, 20);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(13, 12);
            this.label42.TabIndex = 36;
            this.label42.Text = "H";
            // 
            // ntbVertical
            // 
            this.ntbVertical.DecimalPlaces = 5;
            this.ntbVertical.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbVertical.Location = new System.Drawing.Point(139, 16);
            this.ntbVertical.Name = "ntbVertical";
            this.ntbVertical.Size = new System.Drawing.Size(75, 19);
            this.ntbVertical.TabIndex = 3;
            this.ntbVertical.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ntbHorizontal
            // 
            this.ntbHorizontal.DecimalPlaces = 5;
            this.ntbHorizontal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbHorizontal.Location = new System.Drawing.Point(32, 16);
            this.ntbHorizontal.Name = "ntbHorizontal";
            this.ntbHorizontal.Size = new System.Drawing.Size(75, 19);
            this.ntbHorizontal.TabIndex = 2;
            this.ntbHorizontal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grpCalBC
            // 
            this.grpCalBC.Controls.Add(this.pnlCalRefBC);
            this.grpCalBC.Location = new System.Drawing.Point(5, 112);
            this.grpCalBC.Name = "grpCalBC";
            this.grpCalBC.Size = new System.Drawing.Size(273, 49);
            this.grpCalBC.TabIndex = 4;
            this.grpCalBC.TabStop = false;
            // 
            // pnlCalRefBC
            // 
            this.pnlCalRefBC.Controls.Add(this.label26);
            this.pnlCalRefBC.Controls.Add(this.label33);
            this.pnlCalRefBC.Controls.Add(this.label34);
            this.pnlCalRefBC.Controls.Add(this.ntbCenterY);
            this.pnlCalRefBC.Controls.Add(this.ntbCenterX);
            this.pnlCalRefBC.Location = new System.Drawing.Point(10, 16);
            this.pnlCalRefBC.Name = "pnlCalRefBC";
            this.pnlCalRefBC.Size = new System.Drawing.Size(263, BACKPANEL_HEIGHT);
            this.pnlCalRefBC.TabIndex = 2;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(227, 6);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(25, 12);
            this.label26.TabIndex = 12;
            this.label26.Text = "[px]";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(114, 6);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(12, 12);
            this.label33.TabIndex = 11;
            this.label33.Text = "Y";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(4, 6);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(12, 12);
            this.label34.TabIndex = 9;
            this.label34.Text = "X";
            // 
            // ntbCenterY
            // 
            this.ntbCenterY.DecimalPlaces = 5;
            this.ntbCenterY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbCenterY.Location = new System.Drawing.Point(131, 3);
            this.ntbCenterY.Name = "ntbCenterY";
            this.ntbCenterY.Size = new System.Drawing.Size(85, 19);
            this.ntbCenterY.TabIndex = 2;
            this.ntbCenterY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ntbCenterX
            // 
            this.ntbCenterX.DecimalPlaces = 5;
            this.ntbCenterX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbCenterX.Location = new System.Drawing.Point(21, 3);
            this.ntbCenterX.Name = "ntbCenterX";
            this.ntbCenterX.Size = new System.Drawing.Size(85, 19);
            this.ntbCenterX.TabIndex = 1;
            this.ntbCenterX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grpCalCalibrant
            // 
            this.grpCalCalibrant.Controls.Add(this.btnCalibLoad);
            this.grpCalCalibrant.Controls.Add(this.vsbChb);
            this.grpCalCalibrant.Controls.Add(this.pnlCalAdd);
            this.grpCalCalibrant.Controls.Add(this.pnlD);
            this.grpCalCalibrant.Controls.Add(this.cmbCalibrant);
            this.grpCalCalibrant.Location = new System.Drawing.Point(284, 112);
            this.grpCalCalibrant.Name = "grpCalCalibrant";
            this.grpCalCalibrant.Size = new System.Drawing.Size(258, 214);
            this.grpCalCalibrant.TabIndex = 7;
            this.grpCalCalibrant.TabStop = false;
            this.grpCalCalibrant.Text = "Calibrant";
            // 
            // btnCalibLoad
            // 
            this.btnCalibLoad.Location = new System.Drawing.Point(177, 15);
            this.btnCalibLoad.Name = "btnCalibLoad";
            this.btnCalibLoad.Size = new System.Drawing.Size(55, 23);
            this.btnCalibLoad.TabIndex = 20;
            this.btnCalibLoad.Text = "Load";
            this.btnCalibLoad.UseVisualStyleBackColor = true;
            // 
            // vsbChb
            // 
            this.vsbChb.Location = new System.Drawing.Point(218, 43);
            this.vsbChb.Name = "vsbChb";
            this.vsbChb.Size = new System.Drawing.Size(14, 136);
            this.vsbChb.TabIndex = 19;
            // 
            // pnlCalAdd
            // 
            this.pnlCalAdd.Controls.Add(this.ntbD_AddN);
            this.pnlCalAdd.Controls.Add(this.label23);
            this.pnlCalAdd.Controls.Add(this.ntbD_AddW);
            this.pnlCalAdd.Controls.Add(this.label31);
            this.pnlCalAdd.Controls.Add(this.ntbD_Add);
            this.pnlCalAdd.Controls.Add(this.ckbAdd);
            this.pnlCalAdd.Location = new System.Drawing.Point(3, 183);
            this.pnlCalAdd.Name = "pnlCalAdd";
            this.pnlCalAdd.Size = new System.Drawing.Size(248, BACKPANEL_HEIGHT);
            this.pnlCalAdd.TabIndex = 3;
            // 
            // ntbD_AddN
            // 
            this.ntbD_AddN.Location = new System.Drawing.Point(151, 4);
            this.ntbD_AddN.Name = "ntbD_AddN";
            this.ntbD_AddN.Size = new System.Drawing.Size(35, 19);
            this.ntbD_AddN.TabIndex = 3;
            this.ntbD_AddN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbD_AddN.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(135, 6);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(17, 12);
            this.label23.TabIndex = 18;
            this.label23.Text = "n=";
            // 
            // ntbD_AddW
            // 
            this.ntbD_AddW.Location = new System.Drawing.Point(209, 4);
            this.ntbD_AddW.Name = "ntbD_AddW";
            this.ntbD_AddW.Size = new System.Drawing.Size(35, 19);
            this.ntbD_AddW.TabIndex = 4;
            this.ntbD_AddW.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbD_AddW.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label31.Location = new System.Drawing.Point(188, 8);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(23, 11);
            this.label31.TabIndex = 3;
            this.label31.Text = "+/-";
            // 
            // ntbD_Add
            // 
            this.ntbD_Add.DecimalPlaces = 5;
            this.ntbD_Add.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbD_Add.Location = new System.Drawing.Point(61, 4);
            this.ntbD_Add.Name = "ntbD_Add";
            this.ntbD_Add.Size = new System.Drawing.Size(70, 19);
            this.ntbD_Add.TabIndex = 2;
            this.ntbD_Add.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ckbAdd
            // 
            this.ckbAdd.AutoSize = true;
            this.ckbAdd.Location = new System.Drawing.Point(3, 5);
            this.ckbAdd.Name = "ckbAdd";
            this.ckbAdd.Size = new System.Drawing.Size(60, 16);
            this.ckbAdd.TabIndex = 1;
            this.ckbAdd.Text = "Add d=";
            this.ckbAdd.UseVisualStyleBackColor = true;
            // 
            // pnlD
            // 
            this.pnlD.BackColor = System.Drawing.SystemColors.Window;
            this.pnlD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlD.Location = new System.Drawing.Point(7, 43);
            this.pnlD.Name = "pnlD";
            this.pnlD.Size = new System.Drawing.Size(210, 136);
            this.pnlD.TabIndex = 2;
            // 
            // cmbCalibrant
            // 
            this.cmbCalibrant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCalibrant.FormattingEnabled = true;
            this.cmbCalibrant.Location = new System.Drawing.Point(7, 17);
            this.cmbCalibrant.Name = "cmbCalibrant";
            this.cmbCalibrant.Size = new System.Drawing.Size(150, 20);
            this.cmbCalibrant.TabIndex = 1;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(9, 43);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(37, 12);
            this.label32.TabIndex = 10;
            this.label32.Text = "Image:";
            // 
            // tbpAveraging
            // 
            this.tbpAveraging.Controls.Add(this.pnlAveBack);
            this.tbpAveraging.Location = new System.Drawing.Point(4, 22);
            this.tbpAveraging.Name = "tbpAveraging";
            this.tbpAveraging.Size = new System.Drawing.Size(1134, 605);
            this.tbpAveraging.TabIndex = 2;
            this.tbpAveraging.Text = "Averaging";
            this.tbpAveraging.UseVisualStyleBackColor = true;
            // 
            // pnlAveBack
            // 
            this.pnlAveBack.Controls.Add(this.pnlPointPickViewerState);
            this.pnlAveBack.Controls.Add(this.grpI_pUnit);
            this.pnlAveBack.Controls.Add(this.btnAveAuto);
            this.pnlAveBack.Controls.Add(this.grpAveOutput);
            this.pnlAveBack.Controls.Add(this.grpAveInput);
            this.pnlAveBack.Controls.Add(this.btnAveRun);
            this.pnlAveBack.Location = new System.Drawing.Point(0, 0);
            this.pnlAveBack.Name = "pnlAveBack";
            this.pnlAveBack.Size = new System.Drawing.Size(579, 605);
            this.pnlAveBack.TabIndex = 5;
            // 
            // pnlPointPickViewerState
            // 
            this.pnlPointPickViewerState.Controls.Add(this.lblAutoUri);
            this.pnlPointPickViewerState.Controls.Add(this.lblH_Uri);
            this.pnlPointPickViewerState.Controls.Add(this.lblAutoPid);
            this.pnlPointPickViewerState.Controls.Add(this.label2);
            this.pnlPointPickViewerState.Location = new System.Drawing.Point(7, 577);
            this.pnlPointPickViewerState.Name = "pnlPointPickViewerState";
            this.pnlPointPickViewerState.Size = new System.Drawing.Size(389, 25);
            this.pnlPointPickViewerState.TabIndex = 10;
            // 
            // lblAutoUri
            // 
            this.lblAutoUri.AutoSize = true;
            this.lblAutoUri.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblAutoUri.Location = new System.Drawing.Point(127, 6);
            this.lblAutoUri.Name = "lblAutoUri";
            this.lblAutoUri.Size = new System.Drawing.Size(26, 12);
            this.lblAutoUri.TabIndex = 81;
            this.lblAutoUri.Text = "URI:";
            // 
            // lblH_Uri
            // 
            this.lblH_Uri.AutoSize = true;
            this.lblH_Uri.Location = new System.Drawing.Point(95, 6);
            this.lblH_Uri.Name = "lblH_Uri";
            this.lblH_Uri.Size = new System.Drawing.Size(26, 12);
            this.lblH_Uri.TabIndex = 80;
            this.lblH_Uri.Text = "URI:";
            // 
            // lblAutoPid
            // 
            this.lblAutoPid.AutoSize = true;
            this.lblAutoPid.Location = new System.Drawing.Point(34, 7);
            this.lblAutoPid.Name = "lblAutoPid";
            this.lblAutoPid.Size = new System.Drawing.Size(41, 12);
            this.lblAutoPid.TabIndex = 1;
            this.lblAutoPid.Text = "999999";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "PID:";
            // 
            // grpI_pUnit
            // 
            this.grpI_pUnit.Controls.Add(this.grpPrcRange);
            this.grpI_pUnit.Controls.Add(this.grpPrcAll);
            this.grpI_pUnit.Location = new System.Drawing.Point(7, 391);
            this.grpI_pUnit.Name = "grpI_pUnit";
            this.grpI_pUnit.Size = new System.Drawing.Size(548, 184);
            this.grpI_pUnit.TabIndex = 6;
            this.grpI_pUnit.TabStop = false;
            this.grpI_pUnit.Text = "Data processing";
            // 
            // grpPrcRange
            // 
            this.grpPrcRange.Controls.Add(this.dgvAveRangeList);
            this.grpPrcRange.Controls.Add(this.btnRangeListDel);
            this.grpPrcRange.Controls.Add(this.btnRangeListClear);
            this.grpPrcRange.Controls.Add(this.lblAveFileNum);
            this.grpPrcRange.Controls.Add(this.lstAveRangeItem);
            this.grpPrcRange.Controls.Add(this.btnAddRange);
            this.grpPrcRange.Location = new System.Drawing.Point(212, 12);
            this.grpPrcRange.Name = "grpPrcRange";
            this.grpPrcRange.Size = new System.Drawing.Size(329, 167);
            this.grpPrcRange.TabIndex = 7;
            this.grpPrcRange.TabStop = false;
            this.grpPrcRange.Text = "Range selection";
            // 
            // dgvAveRangeList
            // 
            this.dgvAveRangeList.AllowUserToAddRows = false;
            this.dgvAveRangeList.AllowUserToDeleteRows = false;
            this.dgvAveRangeList.AllowUserToResizeRows = false;
            this.dgvAveRangeList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvAveRangeList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvAveRangeList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAveRangeList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvAveRangeList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAveRangeList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAveRangeNo,
            this.colAveRangeFile,
            this.colAveRangeIndiv,
            this.colAveRangeAve,
            this.colAveRangeName});
            this.dgvAveRangeList.GridColor = System.Drawing.SystemColors.Control;
            this.dgvAveRangeList.Location = new System.Drawing.Point(6, 14);
            this.dgvAveRangeList.MultiSelect = false;
            this.dgvAveRangeList.Name = "dgvAveRangeList";
            this.dgvAveRangeList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvAveRangeList.RowHeadersVisible = false;
            this.dgvAveRangeList.RowTemplate.Height = 21;
            this.dgvAveRangeList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAveRangeList.Size = new System.Drawing.Size(260, 80);
            this.dgvAveRangeList.TabIndex = 55;
            // 
            // colAveRangeNo
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colAveRangeNo.DefaultCellStyle = dataGridViewCellStyle15;
            this.colAveRangeNo.HeaderText = "No";
            this.colAveRangeNo.Name = "colAveRangeNo";
            this.colAveRangeNo.ReadOnly = true;
            this.colAveRangeNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAveRangeNo.Width = 30;
            // 
            // colAveRangeFile
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAveRangeFile.DefaultCellStyle = dataGridViewCellStyle16;
            this.colAveRangeFile.HeaderText = "File";
            this.colAveRangeFile.Name = "colAveRangeFile";
            this.colAveRangeFile.ReadOnly = true;
            this.colAveRangeFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAveRangeFile.Width = 30;
            // 
            // colAveRangeIndiv
            // 
            this.colAveRangeIndiv.HeaderText = "Indiv.";
            this.colAveRangeIndiv.Name = "colAveRangeIndiv";
            this.colAveRangeIndiv.Width = 40;
            // 
            // colAveRangeAve
            // 
            this.colAveRangeAve.HeaderText = "Ave.";
            this.colAveRangeAve.Name = "colAveRangeAve";
            this.colAveRangeAve.Width = 40;
            // 
            // colAveRangeName
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colAveRangeName.DefaultCellStyle = dataGridViewCellStyle17;
            this.colAveRangeName.HeaderText = "Ave. Name";
            this.colAveRangeName.Name = "colAveRangeName";
            this.colAveRangeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnRangeListDel
            // 
            this.btnRangeListDel.Location = new System.Drawing.Point(268, 37);
            this.btnRangeListDel.Name = "btnRangeListDel";
            this.btnRangeListDel.Size = new System.Drawing.Size(55, 23);
            this.btnRangeListDel.TabIndex = 54;
            this.btnRangeListDel.Text = "Delete";
            this.btnRangeListDel.UseVisualStyleBackColor = true;
            // 
            // btnRangeListClear
            // 
            this.btnRangeListClear.Location = new System.Drawing.Point(268, 14);
            this.btnRangeListClear.Name = "btnRangeListClear";
            this.btnRangeListClear.Size = new System.Drawing.Size(55, 23);
            this.btnRangeListClear.TabIndex = 2;
            this.btnRangeListClear.Text = "Clear";
            this.btnRangeListClear.UseVisualStyleBackColor = true;
            // 
            // lblAveFileNum
            // 
            this.lblAveFileNum.AutoSize = true;
            this.lblAveFileNum.Location = new System.Drawing.Point(241, 100);
            this.lblAveFileNum.Name = "lblAveFileNum";
            this.lblAveFileNum.Size = new System.Drawing.Size(50, 12);
            this.lblAveFileNum.TabIndex = 53;
            this.lblAveFileNum.Text = "NN Files";
            // 
            // lstAveRangeItem
            // 
            this.lstAveRangeItem.FormattingEnabled = true;
            this.lstAveRangeItem.ItemHeight = 12;
            this.lstAveRangeItem.Location = new System.Drawing.Point(6, 97);
            this.lstAveRangeItem.Name = "lstAveRangeItem";
            this.lstAveRangeItem.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstAveRangeItem.Size = new System.Drawing.Size(229, 64);
            this.lstAveRangeItem.TabIndex = 3;
            this.lstAveRangeItem.TabStop = false;
            // 
            // btnAddRange
            // 
            this.btnAddRange.Location = new System.Drawing.Point(268, 138);
            this.btnAddRange.Name = "btnAddRange";
            this.btnAddRange.Size = new System.Drawing.Size(55, 23);
            this.btnAddRange.TabIndex = 4;
            this.btnAddRange.Text = "Add";
            this.btnAddRange.UseVisualStyleBackColor = true;
            // 
            // grpPrcAll
            // 
            this.grpPrcAll.Controls.Add(this.label25);
            this.grpPrcAll.Controls.Add(this.pnlPrcAllAve);
            this.grpPrcAll.Controls.Add(this.ckbPrcAllAve);
            this.grpPrcAll.Controls.Add(this.ckbPrcAllIndiv);
            this.grpPrcAll.Location = new System.Drawing.Point(7, 12);
            this.grpPrcAll.Name = "grpPrcAll";
            this.grpPrcAll.Size = new System.Drawing.Size(199, 167);
            this.grpPrcAll.TabIndex = 6;
            this.grpPrcAll.TabStop = false;
            this.grpPrcAll.Text = "All";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(8, 14);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(142, 12);
            this.label25.TabIndex = 7;
            this.label25.Text = "All files in the input folder.";
            // 
            // pnlPrcAllAve
            // 
            this.pnlPrcAllAve.Controls.Add(this.label20);
            this.pnlPrcAllAve.Controls.Add(this.txtPrcAllAve);
            this.pnlPrcAllAve.Location = new System.Drawing.Point(11, 74);
            this.pnlPrcAllAve.Name = "pnlPrcAllAve";
            this.pnlPrcAllAve.Size = new System.Drawing.Size(183, 43);
            this.pnlPrcAllAve.TabIndex = 6;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(4, 2);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(72, 12);
            this.label20.TabIndex = 1;
            this.label20.Text = "Output name:";
            // 
            // txtPrcAllAve
            // 
            this.txtPrcAllAve.Location = new System.Drawing.Point(4, 16);
            this.txtPrcAllAve.Name = "txtPrcAllAve";
            this.txtPrcAllAve.Size = new System.Drawing.Size(175, 19);
            this.txtPrcAllAve.TabIndex = 1;
            // 
            // ckbPrcAllAve
            // 
            this.ckbPrcAllAve.AutoSize = true;
            this.ckbPrcAllAve.Location = new System.Drawing.Point(9, 57);
            this.ckbPrcAllAve.Name = "ckbPrcAllAve";
            this.ckbPrcAllAve.Size = new System.Drawing.Size(66, 16);
            this.ckbPrcAllAve.TabIndex = 5;
            this.ckbPrcAllAve.Text = "Average";
            this.ckbPrcAllAve.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ckbPrcAllAve.UseVisualStyleBackColor = true;
            // 
            // ckbPrcAllIndiv
            // 
            this.ckbPrcAllIndiv.AutoSize = true;
            this.ckbPrcAllIndiv.Location = new System.Drawing.Point(9, 35);
            this.ckbPrcAllIndiv.Name = "ckbPrcAllIndiv";
            this.ckbPrcAllIndiv.Size = new System.Drawing.Size(72, 16);
            this.ckbPrcAllIndiv.TabIndex = 4;
            this.ckbPrcAllIndiv.Text = "Individual";
            this.ckbPrcAllIndiv.UseVisualStyleBackColor = true;
            // 
            // btnAveAuto
            // 
            this.btnAveAuto.Location = new System.Drawing.Point(402, 577);
            this.btnAveAuto.Name = "btnAveAuto";
            this.btnAveAuto.Size = new System.Drawing.Size(75, 23);
            this.btnAveAuto.TabIndex = 5;
            this.btnAveAuto.Text = "Autorun";
            this.btnAveAuto.UseVisualStyleBackColor = true;
            // 
            // grpAveOutput
            // 
            this.grpAveOutput.Controls.Add(this.lblAvePitch);
            this.grpAveOutput.Controls.Add(this.cmbAveMulti);
            this.grpAveOutput.Controls.Add(this.lblAvePixcel);
            this.grpAveOutput.Controls.Add(this.label30);
            this.grpAveOutput.Controls.Add(this.label17);
            this.grpAveOutput.Controls.Add(this.ckbNormlize);
            this.grpAveOutput.Controls.Add(this.pnlAveOutput);
            this.grpAveOutput.Controls.Add(this.label1);
            this.grpAveOutput.Controls.Add(this.cmbAveOutCol);
            this.grpAveOutput.Controls.Add(this.grpAveNormlize);
            this.grpAveOutput.Location = new System.Drawing.Point(7, 95);
            this.grpAveOutput.Name = "grpAveOutput";
            this.grpAveOutput.Size = new System.Drawing.Size(548, 295);
            this.grpAveOutput.TabIndex = 9;
            this.grpAveOutput.TabStop = false;
            this.grpAveOutput.Text = "Output";
            // 
            // lblAvePitch
            // 
            this.lblAvePitch.AutoSize = true;
            this.lblAvePitch.Location = new System.Drawing.Point(403, 44);
            this.lblAvePitch.Name = "lblAvePitch";
            this.lblAvePitch.Size = new System.Drawing.Size(61, 12);
            this.lblAvePitch.TabIndex = 73;
            this.lblAvePitch.Text = "Pixel pitch:";
            // 
            // cmbAveMulti
            // 
            this.cmbAveMulti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAveMulti.FormattingEnabled = true;
            this.cmbAveMulti.Location = new System.Drawing.Point(341, 40);
            this.cmbAveMulti.Name = "cmbAveMulti";
            this.cmbAveMulti.Size = new System.Drawing.Size(60, 20);
            this.cmbAveMulti.TabIndex = 72;
            // 
            // lblAvePixcel
            // 
            this.lblAvePixcel.AutoSize = true;
            this.lblAvePixcel.Location = new System.Drawing.Point(266, 44);
            this.lblAvePixcel.Name = "lblAvePixcel";
            this.lblAvePixcel.Size = new System.Drawing.Size(23, 12);
            this.lblAvePixcel.TabIndex = 17;
            this.lblAvePixcel.Text = DEF_STR;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(201, 44);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(61, 12);
            this.label30.TabIndex = 16;
            this.label30.Text = "Pixel pitch:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 44);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 12;
            this.label17.Text = "1st Column:";
            // 
            // ckbNormlize
            // 
            this.ckbNormlize.AutoSize = true;
            this.ckbNormlize.BackColor = System.Drawing.Color.White;
            this.ckbNormlize.Location = new System.Drawing.Point(468, 44);
            this.ckbNormlize.Name = "ckbNormlize";
            this.ckbNormlize.Size = new System.Drawing.Size(74, 16);
            this.ckbNormlize.TabIndex = 15;
            this.ckbNormlize.Text = "Normalize";
            this.ckbNormlize.UseVisualStyleBackColor = false;
            // 
            // pnlAveOutput
            // 
            this.pnlAveOutput.Controls.Add(this.btnAveOutBrowse);
            this.pnlAveOutput.Controls.Add(this.txtAveOutputPath);
            this.pnlAveOutput.Location = new System.Drawing.Point(72, 13);
            this.pnlAveOutput.Name = "pnlAveOutput";
            this.pnlAveOutput.Size = new System.Drawing.Size(470, 25);
            this.pnlAveOutput.TabIndex = 14;
            // 
            // btnAveOutBrowse
            // 
            this.btnAveOutBrowse.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAveOutBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnAveOutBrowse.Image")));
            this.btnAveOutBrowse.Location = new System.Drawing.Point(432, 1);
            this.btnAveOutBrowse.Name = "btnAveOutBrowse";
            this.btnAveOutBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnAveOutBrowse.TabIndex = 2;
            this.btnAveOutBrowse.UseVisualStyleBackColor = true;
            // 
            // txtAveOutputPath
            // 
            this.txtAveOutputPath.AllowDrop = true;
            this.txtAveOutputPath.Location = new System.Drawing.Point(3, 3);
            this.txtAveOutputPath.Name = "txtAveOutputPath";
            this.txtAveOutputPath.Size = new System.Drawing.Size(425, 19);
            this.txtAveOutputPath.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "Data path:";
            // 
            // cmbAveOutCol
            // 
            this.cmbAveOutCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAveOutCol.FormattingEnabled = true;
            this.cmbAveOutCol.Location = new System.Drawing.Point(77, 40);
            this.cmbAveOutCol.Name = "cmbAveOutCol";
            this.cmbAveOutCol.Size = new System.Drawing.Size(110, 20);
            this.cmbAveOutCol.TabIndex = 11;
            // 
            // grpAveNormlize
            // 
            this.grpAveNormlize.Controls.Add(this.rdbUseFile);
            this.grpAveNormlize.Controls.Add(this.rdbUseFactor);
            this.grpAveNormlize.Controls.Add(this.grpUseFile);
            this.grpAveNormlize.Controls.Add(this.pnlUseFactor);
            this.grpAveNormlize.Location = new System.Drawing.Point(7, 64);
            this.grpAveNormlize.Name = "grpAveNormlize";
            this.grpAveNormlize.Size = new System.Drawing.Size(534, 226);
            this.grpAveNormlize.TabIndex = 2;
            this.grpAveNormlize.TabStop = false;
            // 
            // rdbUseFile
            // 
            this.rdbUseFile.AutoSize = true;
            this.rdbUseFile.Location = new System.Drawing.Point(448, 18);
            this.rdbUseFile.Name = "rdbUseFile";
            this.rdbUseFile.Size = new System.Drawing.Size(65, 16);
            this.rdbUseFile.TabIndex = 9;
            this.rdbUseFile.TabStop = true;
            this.rdbUseFile.Text = "Use file:";
            this.rdbUseFile.UseVisualStyleBackColor = true;
            // 
            // rdbUseFactor
            // 
            this.rdbUseFactor.AutoSize = true;
            this.rdbUseFactor.Location = new System.Drawing.Point(13, 18);
            this.rdbUseFactor.Name = "rdbUseFactor";
            this.rdbUseFactor.Size = new System.Drawing.Size(108, 16);
            this.rdbUseFactor.TabIndex = 8;
            this.rdbUseFactor.TabStop = true;
            this.rdbUseFactor.Text = "Use input factor:";
            this.rdbUseFactor.UseVisualStyleBackColor = true;
            // 
            // grpUseFile
            // 
            this.grpUseFile.Controls.Add(this.cmbAveCounterFile);
            this.grpUseFile.Controls.Add(this.label8);
            this.grpUseFile.Controls.Add(this.lblCounterFileNum);
            this.grpUseFile.Controls.Add(this.btnCounterFile);
            this.grpUseFile.Controls.Add(this.label36);
            this.grpUseFile.Controls.Add(this.cmbFacility);
            this.grpUseFile.Controls.Add(this.pnlAveStdFactor);
            this.grpUseFile.Location = new System.Drawing.Point(7, 39);
            this.grpUseFile.Name = "grpUseFile";
            this.grpUseFile.Size = new System.Drawing.Size(520, 182);
            this.grpUseFile.TabIndex = 7;
            this.grpUseFile.TabStop = false;
            // 
            // cmbAveCounterFile
            // 
            this.cmbAveCounterFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAveCounterFile.FormattingEnabled = true;
            this.cmbAveCounterFile.Items.AddRange(new object[] {
            "None",
            "I (Dark)"});
            this.cmbAveCounterFile.Location = new System.Drawing.Point(455, 15);
            this.cmbAveCounterFile.Name = "cmbAveCounterFile";
            this.cmbAveCounterFile.Size = new System.Drawing.Size(50, 20);
            this.cmbAveCounterFile.TabIndex = 104;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(361, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 103;
            this.label8.Text = "Use counter file:";
            // 
            // lblCounterFileNum
            // 
            this.lblCounterFileNum.AutoSize = true;
            this.lblCounterFileNum.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCounterFileNum.Location = new System.Drawing.Point(287, 19);
            this.lblCounterFileNum.Name = "lblCounterFileNum";
            this.lblCounterFileNum.Size = new System.Drawing.Size(38, 12);
            this.lblCounterFileNum.TabIndex = 102;
            this.lblCounterFileNum.Text = "I0 cnt.:";
            // 
            // btnCounterFile
            // 
            this.btnCounterFile.Location = new System.Drawing.Point(179, 13);
            this.btnCounterFile.Name = "btnCounterFile";
            this.btnCounterFile.Size = new System.Drawing.Size(105, 23);
            this.btnCounterFile.TabIndex = 101;
            this.btnCounterFile.Text = "CounterFile entry";
            this.btnCounterFile.UseVisualStyleBackColor = true;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(3, 19);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(45, 12);
            this.label36.TabIndex = 74;
            this.label36.Text = "Facility:";
            // 
            // cmbFacility
            // 
            this.cmbFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFacility.FormattingEnabled = true;
            this.cmbFacility.Location = new System.Drawing.Point(55, 15);
            this.cmbFacility.Name = "cmbFacility";
            this.cmbFacility.Size = new System.Drawing.Size(115, 20);
            this.cmbFacility.TabIndex = 73;
            // 
            // pnlAveStdFactor
            // 
            this.pnlAveStdFactor.Controls.Add(this.label9);
            this.pnlAveStdFactor.Controls.Add(this.lblAveHSampleThickness);
            this.pnlAveStdFactor.Controls.Add(this.lstImageFile);
            this.pnlAveStdFactor.Controls.Add(this.dgvCategory);
            this.pnlAveStdFactor.Controls.Add(this.label29);
            this.pnlAveStdFactor.Controls.Add(this.ntbSampleThickness);
            this.pnlAveStdFactor.Controls.Add(this.pnlNonOrDark);
            this.pnlAveStdFactor.Controls.Add(this.label4);
            this.pnlAveStdFactor.Controls.Add(this.cmbSubDark);
            this.pnlAveStdFactor.Controls.Add(this.label5);
            this.pnlAveStdFactor.Controls.Add(this.label6);
            this.pnlAveStdFactor.Controls.Add(this.label7);
            this.pnlAveStdFactor.Controls.Add(this.label66);
            this.pnlAveStdFactor.Controls.Add(this.cmbNormCol);
            this.pnlAveStdFactor.Controls.Add(this.ntbMultipleFactor);
            this.pnlAveStdFactor.Controls.Add(this.label15);
            this.pnlAveStdFactor.Location = new System.Drawing.Point(0, 39);
            this.pnlAveStdFactor.Name = "pnlAveStdFactor";
            this.pnlAveStdFactor.Size = new System.Drawing.Size(519, 139);
            this.pnlAveStdFactor.TabIndex = 71;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(424, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 11);
            this.label9.TabIndex = 91;
            this.label9.Text = "Multiplier";
            // 
            // lblAveHSampleThickness
            // 
            this.lblAveHSampleThickness.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAveHSampleThickness.Location = new System.Drawing.Point(327, 12);
            this.lblAveHSampleThickness.Name = "lblAveHSampleThickness";
            this.lblAveHSampleThickness.Size = new System.Drawing.Size(106, 20);
            this.lblAveHSampleThickness.TabIndex = 90;
            this.lblAveHSampleThickness.Text = "Samp. Thickness (cm)";
            // 
            // lstImageFile
            // 
            this.lstImageFile.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstImageFile.FormattingEnabled = true;
            this.lstImageFile.HorizontalScrollbar = true;
            this.lstImageFile.ItemHeight = 12;
            this.lstImageFile.Location = new System.Drawing.Point(258, 71);
            this.lstImageFile.Name = "lstImageFile";
            this.lstImageFile.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstImageFile.Size = new System.Drawing.Size(258, 64);
            this.lstImageFile.TabIndex = 89;
            this.lstImageFile.TabStop = false;
            // 
            // dgvCategory
            // 
            this.dgvCategory.AllowUserToAddRows = false;
            this.dgvCategory.AllowUserToDeleteRows = false;
            this.dgvCategory.AllowUserToResizeRows = false;
            this.dgvCategory.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCategory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCategory.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCategory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvCategory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgAveColCategory,
            this.dgAveColFileBtn,
            this.dgAveColFile,
            this.dgAveColCounter,
            this.dgAveColAverage});
            this.dgvCategory.GridColor = System.Drawing.SystemColors.Control;
            this.dgvCategory.Location = new System.Drawing.Point(3, 70);
            this.dgvCategory.MultiSelect = false;
            this.dgvCategory.Name = "dgvCategory";
            this.dgvCategory.RowHeadersVisible = false;
            this.dgvCategory.RowHeadersWidth = 35;
            this.dgvCategory.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvCategory.RowTemplate.Height = 21;
            this.dgvCategory.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dgvCategory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCategory.Size = new System.Drawing.Size(253, 58);
            this.dgvCategory.TabIndex = 88;
            // 
            // dgAveColCategory
            // 
            this.dgAveColCategory.HeaderText = "Type";
            this.dgAveColCategory.Name = "dgAveColCategory";
            this.dgAveColCategory.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAveColCategory.Width = 40;
            // 
            // dgAveColFileBtn
            // 
            this.dgAveColFileBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dgAveColFileBtn.HeaderText = "File";
            this.dgAveColFileBtn.Name = "dgAveColFileBtn";
            this.dgAveColFileBtn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAveColFileBtn.Width = 40;
            // 
            // dgAveColFile
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dgAveColFile.DefaultCellStyle = dataGridViewCellStyle19;
            this.dgAveColFile.HeaderText = "Num";
            this.dgAveColFile.Name = "dgAveColFile";
            this.dgAveColFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAveColFile.Width = 35;
            // 
            // dgAveColCounter
            // 
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.White;
            this.dgAveColCounter.DefaultCellStyle = dataGridViewCellStyle20;
            this.dgAveColCounter.HeaderText = "Counter file";
            this.dgAveColCounter.Name = "dgAveColCounter";
            this.dgAveColCounter.Width = 75;
            // 
            // dgAveColAverage
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dgAveColAverage.DefaultCellStyle = dataGridViewCellStyle21;
            this.dgAveColAverage.HeaderText = "Average";
            this.dgAveColAverage.Name = "dgAveColAverage";
            this.dgAveColAverage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAveColAverage.Width = 60;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label29.Location = new System.Drawing.Point(406, 38);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(11, 12);
            this.label29.TabIndex = 87;
            this.label29.Text = "x";
            // 
            // ntbSampleThickness
            // 
            this.ntbSampleThickness.DecimalPlaces = 7;
            this.ntbSampleThickness.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbSampleThickness.Location = new System.Drawing.Point(326, 35);
            this.ntbSampleThickness.Name = "ntbSampleThickness";
            this.ntbSampleThickness.Size = new System.Drawing.Size(75, 19);
            this.ntbSampleThickness.TabIndex = 86;
            this.ntbSampleThickness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlNonOrDark
            // 
            this.pnlNonOrDark.Controls.Add(this.rdbNonDark);
            this.pnlNonOrDark.Controls.Add(this.rdbUseDark);
            this.pnlNonOrDark.Controls.Add(this.ntbAveAbsAverage);
            this.pnlNonOrDark.Location = new System.Drawing.Point(190, 25);
            this.pnlNonOrDark.Name = "pnlNonOrDark";
            this.pnlNonOrDark.Size = new System.Drawing.Size(102, 40);
            this.pnlNonOrDark.TabIndex = 83;
            // 
            // rdbNonDark
            // 
            this.rdbNonDark.AutoSize = true;
            this.rdbNonDark.Location = new System.Drawing.Point(4, 21);
            this.rdbNonDark.Name = "rdbNonDark";
            this.rdbNonDark.Size = new System.Drawing.Size(14, 13);
            this.rdbNonDark.TabIndex = 85;
            this.rdbNonDark.TabStop = true;
            this.rdbNonDark.UseVisualStyleBackColor = true;
            // 
            // rdbUseDark
            // 
            this.rdbUseDark.AutoSize = true;
            this.rdbUseDark.Location = new System.Drawing.Point(4, 1);
            this.rdbUseDark.Name = "rdbUseDark";
            this.rdbUseDark.Size = new System.Drawing.Size(85, 16);
            this.rdbUseDark.TabIndex = 84;
            this.rdbUseDark.TabStop = true;
            this.rdbUseDark.Text = "Dark_counts";
            this.rdbUseDark.UseVisualStyleBackColor = true;
            // 
            // ntbAveAbsAverage
            // 
            this.ntbAveAbsAverage.DecimalPlaces = 7;
            this.ntbAveAbsAverage.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbAveAbsAverage.Location = new System.Drawing.Point(22, 18);
            this.ntbAveAbsAverage.Name = "ntbAveAbsAverage";
            this.ntbAveAbsAverage.Size = new System.Drawing.Size(75, 19);
            this.ntbAveAbsAverage.TabIndex = 83;
            this.ntbAveAbsAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(171, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 12);
            this.label4.TabIndex = 79;
            this.label4.Text = "- [";
            // 
            // cmbSubDark
            // 
            this.cmbSubDark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubDark.FormattingEnabled = true;
            this.cmbSubDark.Items.AddRange(new object[] {
            "None",
            "I (Dark)"});
            this.cmbSubDark.Location = new System.Drawing.Point(148, 2);
            this.cmbSubDark.Name = "cmbSubDark";
            this.cmbSubDark.Size = new System.Drawing.Size(80, 20);
            this.cmbSubDark.TabIndex = 78;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(501, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(9, 12);
            this.label5.TabIndex = 77;
            this.label5.Text = ")";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(294, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(BACKPANEL_HEIGHT, 12);
            this.label6.TabIndex = 76;
            this.label6.Text = "] ) x";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(60, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 12);
            this.label7.TabIndex = 75;
            this.label7.Text = "/ ((";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label66.Location = new System.Drawing.Point(232, 6);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(9, 12);
            this.label66.TabIndex = 72;
            this.label66.Text = ")";
            // 
            // cmbNormCol
            // 
            this.cmbNormCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNormCol.FormattingEnabled = true;
            this.cmbNormCol.Location = new System.Drawing.Point(86, 34);
            this.cmbNormCol.Name = "cmbNormCol";
            this.cmbNormCol.Size = new System.Drawing.Size(80, 20);
            this.cmbNormCol.TabIndex = 71;
            // 
            // ntbMultipleFactor
            // 
            this.ntbMultipleFactor.DecimalPlaces = 7;
            this.ntbMultipleFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbMultipleFactor.Location = new System.Drawing.Point(422, 35);
            this.ntbMultipleFactor.Name = "ntbMultipleFactor";
            this.ntbMultipleFactor.Size = new System.Drawing.Size(75, 19);
            this.ntbMultipleFactor.TabIndex = 2;
            this.ntbMultipleFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label15.Location = new System.Drawing.Point(20, 6);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(127, 12);
            this.label15.TabIndex = 64;
            this.label15.Text = "I (export) = ( I (ORG) - ";
            // 
            // pnlUseFactor
            // 
            this.pnlUseFactor.Controls.Add(this.label18);
            this.pnlUseFactor.Controls.Add(this.ntbUseFactor);
            this.pnlUseFactor.Location = new System.Drawing.Point(128, 15);
            this.pnlUseFactor.Name = "pnlUseFactor";
            this.pnlUseFactor.Size = new System.Drawing.Size(227, 23);
            this.pnlUseFactor.TabIndex = 6;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(5, 6);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(119, 12);
            this.label18.TabIndex = 8;
            this.label18.Text = "I (export) = I (ORG) / ";
            // 
            // ntbUseFactor
            // 
            this.ntbUseFactor.DecimalPlaces = 7;
            this.ntbUseFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ntbUseFactor.Location = new System.Drawing.Point(125, 2);
            this.ntbUseFactor.Name = "ntbUseFactor";
            this.ntbUseFactor.Size = new System.Drawing.Size(85, 19);
            this.ntbUseFactor.TabIndex = 6;
            this.ntbUseFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grpAveInput
            // 
            this.grpAveInput.Controls.Add(this.grpAveData);
            this.grpAveInput.Location = new System.Drawing.Point(7, 7);
            this.grpAveInput.Name = "grpAveInput";
            this.grpAveInput.Size = new System.Drawing.Size(548, 88);
            this.grpAveInput.TabIndex = 8;
            this.grpAveInput.TabStop = false;
            this.grpAveInput.Text = "Input";
            // 
            // grpAveData
            // 
            this.grpAveData.Controls.Add(this.pnlAveMaskFile);
            this.grpAveData.Controls.Add(this.ckbAveMask);
            this.grpAveData.Controls.Add(this.pnlAveInput);
            this.grpAveData.Location = new System.Drawing.Point(7, 13);
            this.grpAveData.Name = "grpAveData";
            this.grpAveData.Size = new System.Drawing.Size(534, 70);
            this.grpAveData.TabIndex = 1;
            this.grpAveData.TabStop = false;
            this.grpAveData.Text = "Data path";
            // 
            // pnlAveMaskFile
            // 
            this.pnlAveMaskFile.Controls.Add(this.btnAveMaskBrowse);
            this.pnlAveMaskFile.Controls.Add(this.txtAveMaskFile);
            this.pnlAveMaskFile.Location = new System.Drawing.Point(53, 40);
            this.pnlAveMaskFile.Name = "pnlAveMaskFile";
            this.pnlAveMaskFile.Size = new System.Drawing.Size(477, 25);
            this.pnlAveMaskFile.TabIndex = 3;
            // 
            // btnAveMaskBrowse
            // 
            this.btnAveMaskBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnAveMaskBrowse.Image")));
            this.btnAveMaskBrowse.Location = new System.Drawing.Point(441, 1);
            this.btnAveMaskBrowse.Name = "btnAveMaskBrowse";
            this.btnAveMaskBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnAveMaskBrowse.TabIndex = 2;
            this.btnAveMaskBrowse.UseVisualStyleBackColor = true;
            // 
            // txtAveMaskFile
            // 
            this.txtAveMaskFile.AllowDrop = true;
            this.txtAveMaskFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtAveMaskFile.Location = new System.Drawing.Point(3, 3);
            this.txtAveMaskFile.Name = "txtAveMaskFile";
            this.txtAveMaskFile.Size = new System.Drawing.Size(435, 19);
            this.txtAveMaskFile.TabIndex = 1;
            // 
            // ckbAveMask
            // 
            this.ckbAveMask.AutoSize = true;
            this.ckbAveMask.Location = new System.Drawing.Point(6, 45);
            this.ckbAveMask.Name = "ckbAveMask";
            this.ckbAveMask.Size = new System.Drawing.Size(51, 16);
            this.ckbAveMask.TabIndex = 2;
            this.ckbAveMask.Text = "Mask";
            this.ckbAveMask.UseVisualStyleBackColor = true;
            // 
            // pnlAveInput
            // 
            this.pnlAveInput.Controls.Add(this.btnAveInBrowse);
            this.pnlAveInput.Controls.Add(this.txtAveInputPath);
            this.pnlAveInput.Location = new System.Drawing.Point(3, 14);
            this.pnlAveInput.Name = "pnlAveInput";
            this.pnlAveInput.Size = new System.Drawing.Size(527, 25);
            this.pnlAveInput.TabIndex = 1;
            // 
            // btnAveInBrowse
            // 
            this.btnAveInBrowse.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAveInBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnAveInBrowse.Image")));
            this.btnAveInBrowse.Location = new System.Drawing.Point(491, 1);
            this.btnAveInBrowse.Name = "btnAveInBrowse";
            this.btnAveInBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnAveInBrowse.TabIndex = 2;
            this.btnAveInBrowse.UseVisualStyleBackColor = true;
            // 
            // txtAveInputPath
            // 
            this.txtAveInputPath.AllowDrop = true;
            this.txtAveInputPath.Location = new System.Drawing.Point(3, 3);
            this.txtAveInputPath.Name = "txtAveInputPath";
            this.txtAveInputPath.Size = new System.Drawing.Size(485, 19);
            this.txtAveInputPath.TabIndex = 1;
            // 
            // btnAveRun
            // 
            this.btnAveRun.Location = new System.Drawing.Point(480, 577);
            this.btnAveRun.Name = "btnAveRun";
            this.btnAveRun.Size = new System.Drawing.Size(75, 23);
            this.btnAveRun.TabIndex = 7;
            this.btnAveRun.Text = "Run";
            this.btnAveRun.UseVisualStyleBackColor = true;
            // 
            // tbpSubtract1
            // 
            this.tbpSubtract1.Controls.Add(this.uclSub1);
            this.tbpSubtract1.Location = new System.Drawing.Point(4, 22);
            this.tbpSubtract1.Name = "tbpSubtract1";
            this.tbpSubtract1.Size = new System.Drawing.Size(1134, 605);
            this.tbpSubtract1.TabIndex = 3;
            this.tbpSubtract1.Text = "Subtraction_1";
            this.tbpSubtract1.UseVisualStyleBackColor = true;
            // 
            // uclSub1
            // 
            this.uclSub1.BackColor = System.Drawing.Color.Transparent;
            this.uclSub1.Location = new System.Drawing.Point(6, 139);
            this.uclSub1.Name = "uclSub1";
            this.uclSub1.Size = new System.Drawing.Size(922, 653);
            this.uclSub1.TabIndex = 3;
            // 
            // tbpSubtract2
            // 
            this.tbpSubtract2.Controls.Add(this.uclSub2);
            this.tbpSubtract2.Location = new System.Drawing.Point(4, 22);
            this.tbpSubtract2.Name = "tbpSubtract2";
            this.tbpSubtract2.Size = new System.Drawing.Size(1134, 605);
            this.tbpSubtract2.TabIndex = 7;
            this.tbpSubtract2.Text = "Subtraction_2";
            this.tbpSubtract2.UseVisualStyleBackColor = true;
            // 
            // uclSub2
            // 
            this.uclSub2.BackColor = System.Drawing.Color.Transparent;
            this.uclSub2.Location = new System.Drawing.Point(8, 139);
            this.uclSub2.Name = "uclSub2";
            this.uclSub2.Size = new System.Drawing.Size(978, 623);
            this.uclSub2.TabIndex = 80;
            // 
            // tbpSubtract3
            // 
            this.tbpSubtract3.Controls.Add(this.uclSub3);
            this.tbpSubtract3.Location = new System.Drawing.Point(4, 22);
            this.tbpSubtract3.Name = "tbpSubtract3";
            this.tbpSubtract3.Size = new System.Drawing.Size(1134, 605);
            this.tbpSubtract3.TabIndex = 9;
            this.tbpSubtract3.Text = "tabPage1";
            this.tbpSubtract3.UseVisualStyleBackColor = true;
            // 
            // uclSub3
            // 
            this.uclSub3.Location = new System.Drawing.Point(44, 64);
            this.uclSub3.Name = "uclSub3";
            this.uclSub3.Size = new System.Drawing.Size(1057, 739);
            this.uclSub3.TabIndex = 0;
            // 
            // tbpAnalysis
            // 
            this.tbpAnalysis.Controls.Add(this.uclCtrlAna);
            this.tbpAnalysis.Location = new System.Drawing.Point(4, 22);
            this.tbpAnalysis.Name = "tbpAnalysis";
            this.tbpAnalysis.Size = new System.Drawing.Size(1134, 605);
            this.tbpAnalysis.TabIndex = 4;
            this.tbpAnalysis.Text = "Analysis";
            this.tbpAnalysis.UseVisualStyleBackColor = true;
            // 
            // uclCtrlAna
            // 
            this.uclCtrlAna.Location = new System.Drawing.Point(8, 130);
            this.uclCtrlAna.Name = "uclCtrlAna";
            this.uclCtrlAna.Size = new System.Drawing.Size(1141, 629);
            this.uclCtrlAna.TabIndex = 57;
            // 
            // pnlInformation
            // 
            this.pnlInformation.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInformation.Controls.Add(this.dgvInfoItem);
            this.pnlInformation.Controls.Add(this.lblInfoTitle);
            this.pnlInformation.Controls.Add(this.btnInfoClose);
            this.pnlInformation.Location = new System.Drawing.Point(1315, UCL_TOP);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(509, 265);
            this.pnlInformation.TabIndex = UCL_TOP;
            // 
            // dgvInfoItem
            // 
            this.dgvInfoItem.AllowUserToAddRows = false;
            this.dgvInfoItem.AllowUserToDeleteRows = false;
            this.dgvInfoItem.AllowUserToResizeRows = false;
            this.dgvInfoItem.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvInfoItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvInfoItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInfoItem.ColumnHeadersVisible = false;
            this.dgvInfoItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clInfoNo,
            this.clInfoItem});
            this.dgvInfoItem.GridColor = System.Drawing.SystemColors.Control;
            this.dgvInfoItem.Location = new System.Drawing.Point(16, 67);
            this.dgvInfoItem.Name = "dgvInfoItem";
            this.dgvInfoItem.ReadOnly = true;
            this.dgvInfoItem.RowHeadersVisible = false;
            this.dgvInfoItem.RowTemplate.Height = 21;
            this.dgvInfoItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInfoItem.Size = new System.Drawing.Size(473, 149);
            this.dgvInfoItem.TabIndex = 3;
            this.dgvInfoItem.TabStop = false;
            // 
            // clInfoNo
            // 
            this.clInfoNo.HeaderText = "No";
            this.clInfoNo.Name = "clInfoNo";
            this.clInfoNo.ReadOnly = true;
            this.clInfoNo.Visible = false;
            this.clInfoNo.Width = 30;
            // 
            // clInfoItem
            // 
            this.clInfoItem.HeaderText = "Item";
            this.clInfoItem.Name = "clInfoItem";
            this.clInfoItem.ReadOnly = true;
            this.clInfoItem.Width = 453;
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblInfoTitle.ForeColor = System.Drawing.SystemColors.Control;
            this.lblInfoTitle.Location = new System.Drawing.Point(13, 10);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(476, 51);
            this.lblInfoTitle.TabIndex = 2;
            this.lblInfoTitle.Text = "label72";
            // 
            // btnInfoClose
            // 
            this.btnInfoClose.Location = new System.Drawing.Point(221, 231);
            this.btnInfoClose.Name = "btnInfoClose";
            this.btnInfoClose.Size = new System.Drawing.Size(75, 23);
            this.btnInfoClose.TabIndex = 1;
            this.btnInfoClose.Text = "Close";
            this.btnInfoClose.UseVisualStyleBackColor = true;
            // 
            // pnlAuto
            // 
            this.pnlAuto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAuto.Controls.Add(this.lblAutoTitle);
            this.pnlAuto.Controls.Add(this.lblAutoStatus);
            this.pnlAuto.Location = new System.Drawing.Point(589, 81);
            this.pnlAuto.Name = "pnlAuto";
            this.pnlAuto.Size = new System.Drawing.Size(375, 74);
            this.pnlAuto.TabIndex = 30;
            // 
            // lblAutoTitle
            // 
            this.lblAutoTitle.AutoSize = true;
            this.lblAutoTitle.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAutoTitle.ForeColor = System.Drawing.Color.Red;
            this.lblAutoTitle.Location = new System.Drawing.Point(104, 3);
            this.lblAutoTitle.Name = "lblAutoTitle";
            this.lblAutoTitle.Size = new System.Drawing.Size(185, 24);
            this.lblAutoTitle.TabIndex = 1;
            this.lblAutoTitle.Text = "[Autorun-mode]";
            // 
            // lblAutoStatus
            // 
            this.lblAutoStatus.AutoSize = true;
            this.lblAutoStatus.Font = new System.Drawing.Font("MS UI Gothic", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAutoStatus.ForeColor = System.Drawing.Color.Red;
            this.lblAutoStatus.Location = new System.Drawing.Point(52, 32);
            this.lblAutoStatus.Name = "lblAutoStatus";
            this.lblAutoStatus.Size = new System.Drawing.Size(196, 35);
            this.lblAutoStatus.TabIndex = 0;
            this.lblAutoStatus.Text = "AutoMode...";
            // 
            // sttStatus
            // 
            this.sttStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatus,
            this.tsProgress,
            this.tsMem});
            this.sttStatus.Location = new System.Drawing.Point(0, 875);
            this.sttStatus.Name = "sttStatus";
            this.sttStatus.Size = new System.Drawing.Size(1908, 23);
            this.sttStatus.TabIndex = 32;
            this.sttStatus.Text = "statusStrip1";
            // 
            // tsStatus
            // 
            this.tsStatus.Name = "tsStatus";
            this.tsStatus.Size = new System.Drawing.Size(39, 18);
            this.tsStatus.Text = "Status";
            // 
            // tsProgress
            // 
            this.tsProgress.Name = "tsProgress";
            this.tsProgress.Size = new System.Drawing.Size(200, 17);
            // 
            // tsMem
            // 
            this.tsMem.Name = "tsMem";
            this.tsMem.Size = new System.Drawing.Size(1652, 18);
            this.tsMem.Spring = true;
            this.tsMem.Text = "TotalMemory:";
            this.tsMem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uclAna
            // 
            this.uclAna.BackColor = System.Drawing.Color.MistyRose;
            this.uclAna.Location = new System.Drawing.Point(735, 802);
            this.uclAna.Name = "uclAna";
            this.uclAna.Size = new System.Drawing.Size(UCL_WIDTH, 660);
            this.uclAna.TabIndex = 31;
            // 
            // pbxBack
            // 
            this.pbxBack.Location = new System.Drawing.Point(1372, 189);
            this.pbxBack.Name = "pbxBack";
            this.pbxBack.Size = new System.Drawing.Size(100, 50);
            this.pbxBack.TabIndex = 33;
            this.pbxBack.TabStop = false;
            // 
            // fmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1908, 898);
            this.Controls.Add(this.pnlInformation);
            this.Controls.Add(this.pbxBack);
            this.Controls.Add(this.sttStatus);
            this.Controls.Add(this.uclAna);
            this.Controls.Add(this.pnlAuto);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "fmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tbpDetector.ResumeLayout(false);
            this.pnlDetcBack.ResumeLayout(false);
            this.grpDetc.ResumeLayout(false);
            this.grpDetc.PerformLayout();
            this.pnlDetcCustom.ResumeLayout(false);
            this.pnlDetcCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbDetcHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbDetcWidth)).EndInit();
            this.tbpMask.ResumeLayout(false);
            this.pnlMskBack.ResumeLayout(false);
            this.grpMsk.ResumeLayout(false);
            this.grpMsk.PerformLayout();
            this.grpMskSetting.ResumeLayout(false);
            this.grpMskSetting.PerformLayout();
            this.pnlMskMsk.ResumeLayout(false);
            this.pnlMskMsk.PerformLayout();
            this.pnlMskImg.ResumeLayout(false);
            this.pnlMskImg.PerformLayout();
            this.grpMskValue.ResumeLayout(false);
            this.grpMskValue.PerformLayout();
            this.pnlMskInc.ResumeLayout(false);
            this.pnlMskInc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMskGreater)).EndInit();
            this.pnlMskRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMskRange)).EndInit();
            this.grpMskRange.ResumeLayout(false);
            this.pnlMskRangeLt.ResumeLayout(false);
            this.pnlMskRangeLt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMskRightY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMskRightX)).EndInit();
            this.pnlMskRangeSt.ResumeLayout(false);
            this.pnlMskRangeSt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMskLeftY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMskLeftX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMsk)).EndInit();
            this.tbpCalibration.ResumeLayout(false);
            this.pnlCalBack.ResumeLayout(false);
            this.pnlParamHistory.ResumeLayout(false);
            this.pnlParamHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalParamHistory)).EndInit();
            this.grpCalFile.ResumeLayout(false);
            this.grpCalFile.PerformLayout();
            this.pnlRefine.ResumeLayout(false);
            this.pnlRefine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCalMatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbSector)).EndInit();
            this.grpCalDetector.ResumeLayout(false);
            this.grpCalDetector.PerformLayout();
            this.grpCalSetting.ResumeLayout(false);
            this.grpCalSetting.PerformLayout();
            this.pnlCalImg.ResumeLayout(false);
            this.pnlCalImg.PerformLayout();
            this.pnlCalMask.ResumeLayout(false);
            this.pnlCalMask.PerformLayout();
            this.grpCalWLSD.ResumeLayout(false);
            this.grpCalWLSD.PerformLayout();
            this.pnlInput01.ResumeLayout(false);
            this.pnlInput01.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbWaveLength)).EndInit();
            this.grpRefTilts.ResumeLayout(false);
            this.grpRefTilts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbVertical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbHorizontal)).EndInit();
            this.grpCalBC.ResumeLayout(false);
            this.pnlCalRefBC.ResumeLayout(false);
            this.pnlCalRefBC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbCenterY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbCenterX)).EndInit();
            this.grpCalCalibrant.ResumeLayout(false);
            this.pnlCalAdd.ResumeLayout(false);
            this.pnlCalAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbD_AddN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbD_AddW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbD_Add)).EndInit();
            this.tbpAveraging.ResumeLayout(false);
            this.pnlAveBack.ResumeLayout(false);
            this.pnlPointPickViewerState.ResumeLayout(false);
            this.pnlPointPickViewerState.PerformLayout();
            this.grpI_pUnit.ResumeLayout(false);
            this.grpPrcRange.ResumeLayout(false);
            this.grpPrcRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAveRangeList)).EndInit();
            this.grpPrcAll.ResumeLayout(false);
            this.grpPrcAll.PerformLayout();
            this.pnlPrcAllAve.ResumeLayout(false);
            this.pnlPrcAllAve.PerformLayout();
            this.grpAveOutput.ResumeLayout(false);
            this.grpAveOutput.PerformLayout();
            this.pnlAveOutput.ResumeLayout(false);
            this.pnlAveOutput.PerformLayout();
            this.grpAveNormlize.ResumeLayout(false);
            this.grpAveNormlize.PerformLayout();
            this.grpUseFile.ResumeLayout(false);
            this.grpUseFile.PerformLayout();
            this.pnlAveStdFactor.ResumeLayout(false);
            this.pnlAveStdFactor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbSampleThickness)).EndInit();
            this.pnlNonOrDark.ResumeLayout(false);
            this.pnlNonOrDark.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbAveAbsAverage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbMultipleFactor)).EndInit();
            this.pnlUseFactor.ResumeLayout(false);
            this.pnlUseFactor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbUseFactor)).EndInit();
            this.grpAveInput.ResumeLayout(false);
            this.grpAveData.ResumeLayout(false);
            this.grpAveData.PerformLayout();
            this.pnlAveMaskFile.ResumeLayout(false);
            this.pnlAveMaskFile.PerformLayout();
            this.pnlAveInput.ResumeLayout(false);
            this.pnlAveInput.PerformLayout();
            this.tbpSubtract1.ResumeLayout(false);
            this.tbpSubtract2.ResumeLayout(false);
            this.tbpSubtract3.ResumeLayout(false);
            this.tbpAnalysis.ResumeLayout(false);
            this.pnlInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfoItem)).EndInit();
            this.pnlAuto.ResumeLayout(false);
            this.pnlAuto.PerformLayout();
            this.sttStatus.ResumeLayout(false);
            this.sttStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}

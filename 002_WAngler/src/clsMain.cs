/*
 * Holds the state, constants and controls of a multi-tab image-processing form, plus its
 * constructor and two configuration helpers. The constructor builds the picture and plot controls,
 * points the process's current directory at the startup folder, and normalises the startup path.
 * It stores the invisible flag as the linkage mode and runs fInitSetting. It then runs either
 * fInitAuto for linkage mode or fInit and form_load for interactive mode, and finally shows the
 * form. fAdjustmentSystemPath and fSetLinkageFlg both read CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO, so
 * CLS_SETUP must be assigned before either is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using clsImgAggrPrj;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;

// ログ用

// 2020-08-04
using System.Threading;

using System.Security.Policy;


using System.Collections;

// 2021-02-16

namespace WAngler
{
    // どの計算を行ったかを見よう
    public enum fuc { FUN_NULL, MASK, CALIB, REF, AVE, Sub1, Sub2, Sub3 };
    /// <summary>
    /// Two choices: None, or the point-pick viewer that the PointPickViewer constants below refer
    /// to.
    /// </summary>
    public enum emToolsExe { None, PointPickViewer };

    /// <summary>
    /// m_emLinkageStatus starts at None; the other four values name the states it can move through
    /// in linkage mode.
    /// </summary>
    public enum emLinkageStatus { None, Idol, Queue, Active, CheckDirectory };

    ///
    /// Form表示クラス
    ///
    public partial class fmMain : clsInvisibleForm
    {
        // アプリケーション名
        private const string APPLICATION = "WAngler";
        // バージョン
        private const string VERSION = "1.0.0";

        // 2021-05-20 add
        public string AppName { get { return APPLICATION; } }
        /// <summary>
        /// Read-only view of the VERSION constant, exposed alongside AppName for other classes to
        /// read.
        /// </summary>
        public string Version { get { return VERSION; } }
        /// <summary>
        /// Plain auto-properties follow: they hold whatever callers assign and apply no checks or
        /// side effects.
        /// </summary>
        public string FacilityName { get; set; }                                        // FacilityName
        public string Col0Name { get; set; }
        public string Col1Name { get; set; }
        /// <summary>
        /// The type comes from the clsImgAggrPrj namespace and is paired with the ConversionFactor
        /// value on the next line.
        /// </summary>
        public clsImgAggrPrj.emAbsBaseType ConversionFactorType { get; set; }                         // Converse factor type
        public double ConversionFactor { get; set; }                                    // Converse factor
        /// <summary>
        /// Cell and Background are set to null by the constructor after fInitSetting has run, so
        /// any value assigned to them during that call is discarded.
        /// </summary>
        public clsSubtractFile Cell { get; set; }
        public clsSubtractFile Background { get; set; }
        /// <summary>
        /// Starts at 0, the default for an int, until a caller assigns it.
        /// </summary>
        public int SelectTabIndex { get; set; }

        // 画像の出力を行う場合は定数を１にする
        // debug用に画像出力を行う場合は定数を１にする
        private const Boolean OUTPUT_IMAGE_DATA = false;

        // 他アプリケーション
        private const string APP_CONFIG_CUSTOM = "ConfigCustom.exe";
        /// <summary>
        /// File name of the external viewer, the process name used with it, a message key and an
        /// interval value, all kept together so the viewer link is set up in one place.
        /// </summary>
        private const string APP_POINTPICKVIEWER = "PointPickViewer.exe";                   // v0.4.0
        private const string POINTPICKVIEWER_PROCESS = "PointPick";                         // v0.4.0
        private const string POINTPICKVIEWER_MARSHAL = "message";                           // v0.4.0
        private const int POINTPICKVIEWER_INTERVAL = 20;                                    // v0.4.0

        // 文字列を定数
        private const string DEF_STR = "---";

        // Form位置定義
        private const int FORM_HEIGHT = 720;   // 720
        /// <summary>
        /// Form size is 1280 x 720.
        /// </summary>
        private const int FORM_WIDTH = 1280;   // 1280

        /// <summary>
        /// UCL_LEFT and UCL_TOP place uclPict in the constructor and UCL_WIDTH sets the width of
        /// uclPlt; uclPict itself gets a fixed 650 x 660 size rather than these constants.
        /// </summary>
        private const int UCL_LEFT = 631;   // 631
        private const int UCL_TOP = 29;     // 29
        private const int UCL_WIDTH = 635;   // 635
        private const int UCL_HEIGHT = 640;

        /// <summary>
        /// The two millisecond-scale constants come in a show/hide pair, like the AUTORUN_SHOW flag
        /// below them.
        /// </summary>
        private const int AUTORUN_STR_SHOW = 4000;
        private const int AUTORUN_STR_HIDE = 500;
        /// <summary>
        /// Unlike the upper-case constants around it, this is a mutable instance flag; it starts
        /// true.
        /// </summary>
        private bool AUTORUN_SHOW = true;

        // 2020-09-17
        private const int TOTALMEMORY_UPDATE = 3000;
        /// <summary>
        /// Pairs a display name with a numeric value. Because it is a class, each element of an
        /// array of it is null until an instance is created and stored there.
        /// </summary>
        private class stComboInfo
        {
            public string sName;
            public double dValue;
        }

        /// <summary>
        /// Starts false; nothing in this constructor changes it.
        /// </summary>
        private bool LOGMODE = false;
        /// <summary>
        /// Array of name/value pairs; null until allocated.
        /// </summary>
        private stComboInfo[] m_stArrAvePixPitch;

        /// <summary>
        /// Starts null, but fAdjustmentSystemPath and fSetLinkageFlg dereference
        /// CLS_SETUP.CLS_CONF_PRC directly, so it must be set before either runs or they throw
        /// NullReferenceException.
        /// </summary>
        private clsSetup CLS_SETUP = null;
        private clsLog CLS_LOG;
        private clsDebugOutput CLS_DEBUG;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool m_bDebug = false;

        /// <summary>
        /// Created empty at construction, so callers can add to it without a null check.
        /// </summary>
        private List<stFacilityInfo> ARR_FACILITY = new List<stFacilityInfo>();

        private const int CALIBRATION_COUNT_TOTAL = 1;
        /// <summary>
        /// CALIBRATION_COUNT_TOTAL is 1 and CALIBRATION_COUNT_MAX is 5.
        /// </summary>
        private const int CALIBRATION_COUNT_MAX = 5;
        private const int CALIBRATION_SECTOR_DEF = 360;
        private const int BACKPANEL_HEIGHT = 27;

        // autorg_kek連携
        private const string APP_AUTORG_KEK = "autorg_kek.exe";
        /// <summary>
        /// APP_AUTORG_KEK_PATH and LIB_AUTORG_KEK end in a backslash, so a file name can be
        /// appended directly: APP_AUTORG_KEK_PATH + APP_AUTORG_KEK gives autorg_kek\autorg_kek.exe.
        /// </summary>
        private const string DAT_AUTORG_KEK = "autorg_kek_client.bat";
        private const string APP_AUTORG_KEK_PATH = "autorg_kek\\";
        private const string LIB_AUTORG_KEK = "lib\\";

        private const int CALIBRANT_SHOW_LOW = 5;

        /// <summary>
        /// Starts as NaN. Any == comparison with NaN is false, even NaN == NaN, so comparing a new
        /// value against this initial state never reports a match.
        /// </summary>
        private double m_dCheckValueBefore = double.NaN;

        /// <summary>
        /// Null until an image viewer is created for it.
        /// </summary>
        private clsShowImg PBX_IMG = null;

        /// <summary>
        /// Both mask buffers are two-dimensional bool arrays that start null; indexing them before
        /// allocation throws.
        /// </summary>
        private bool[,] m_bArrMskTmpValueSet;               // 一時格納用Mask設定値
        private bool[,] m_bArrMskTmpDrawingSet;             // 一時格納用Mask描画有無
        private clsShowImg MSK_MAIN_IMG = null;

        /// <summary>
        /// BTN_ACTIVE and BTN_ACTIVE_STR give the back and text colours of a pressed button, and
        /// the PASSIVE pair gives the normal state.
        /// </summary>
        private Color BTN_ACTIVE = Color.Tomato;  // 押されている時の色
        private Color BTN_PASSIVE = Color.Transparent;                 // 通常の色
        private Color BTN_ACTIVE_STR = Color.White;
        private Color BTN_PASSIVE_STR = Color.Black;

        /// <summary>
        /// Holds the bLinkageAtsas, bLinkageGnuplot and bLinkageAutorgKek flags that fSetLinkageFlg
        /// writes.
        /// </summary>
        private stLinkageExternalExe LINKAGE_EXTERNAL_EXE;

        // refine（補正）時の左右一列ごとのサンプルペア数
        private int REFINE_CALI_SECTOR;

        /// <summary>
        /// Created eagerly, unlike most helper objects here, so it is never null.
        /// </summary>
        private clsAnalysisPlot CLS_ANAPLT = new clsAnalysisPlot();

        // 範囲指定設定
        private List<stRangePoint> ARR_MASK_RANGE = new List<stRangePoint>();

        // 2020-05-13 第一引数で保存パスを受け取りたい
        private string MSK_SAVE_FILE = "";

        #region 初期化メソッド
        //
        // クラスのインスタンスを初期化します
        //
        public fmMain(bool bInvisible, string[] args)
            : base(bInvisible)
        {
            // Must come first. uclAna is not created in this constructor, so it has to exist by
            // the time its BackColor is set below.
            InitializeComponent();

            // The picture and plot controls are built here rather than in the designer, each
            // taking this form as its argument. Adding them to Controls makes them display, and
            // they are disposed with the form.
            uclPict = new uclPictBox(this);
            uclPlt = new uclPlot(this);
            this.Controls.Add(uclPict);
            this.Controls.Add(uclPlt);

            // Both custom controls use the form's background colour so they blend with the tab
            // area.
            uclPict.BackColor = COLOR_BACKGROUND;
            uclPict.Location = new System.Drawing.Point(UCL_LEFT, UCL_TOP);
            uclPict.Name = "uclPict";
            uclPict.RangeRingFlg = false;
            // uclPict is 650 wide, slightly wider than UCL_WIDTH (635).
            uclPict.Size = new System.Drawing.Size(650, 660);
            uclPict.SurveyCircleFlg = false;

            uclPlt.BackColor = COLOR_BACKGROUND;
            // uclPlt is placed at x = 10 and y = 667, with the same 660 height as uclPict.
            uclPlt.Location = new System.Drawing.Point(10, 667);
            uclPlt.Name = "uclPlt";
            uclPlt.Size = new System.Drawing.Size(UCL_WIDTH, 660);

            uclAna.BackColor = COLOR_BACKGROUND;

            // GetFullPath and other relative-path calls resolve against this directory. Setting it
            // to the executable's folder makes relative config paths behave the same however the
            // program was launched.
            Environment.CurrentDirectory = Application.StartupPath;
            string startup = clsCommonUtil.chkPathEnd(Application.StartupPath);
            // Forward slashes are turned into backslashes, so C:/apps/WAngler/ becomes
            // C:\apps\WAngler\ before it is passed to the initialisers.
            startup = startup.Replace("/", @"\");

            // The same bInvisible flag that goes to the base form also switches on linkage mode.
            m_bLinkage = bInvisible;
            // The command-line arguments are kept for later use in linkage processing.
            m_arrArgs = args;
            // Shared setup runs in both modes, before the branch below.
            fInitSetting(startup);

            // 2021-05-20
            Cell = null;
            Background = null;

            // Linkage mode runs only fInitAuto; interactive mode runs fInit and then calls
            // form_load directly rather than waiting for a Load event.
            if (m_bLinkage)
            {
                fInitAuto(startup);
            }
            else
            {
                fInit();
                form_load();
            }

            // Show runs for both branches.
            this.Show();
        }

        /// <summary>
        /// Turns the AutorgExe and SysLogPath settings into absolute paths and writes them back
        /// into the configuration. For example, with the current directory C:\app\, the value
        /// tools\x.exe becomes C:\app\tools\x.exe.
        /// </summary>
        private void fAdjustmentSystemPath()
        {
            string sPath = "";
            sPath = CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe;
            // An empty path is left empty. GetFullPath would throw ArgumentException on an empty
            // string, and a null value would already throw at Length.
            if (sPath.Length > 0)
            {
                // Rooted paths such as D:\bin\x.exe pass through unchanged; only relative ones are
                // expanded.
                if (!Path.IsPathRooted(sPath))
                {
                    sPath = Path.GetFullPath(sPath);
                }
            }
            // The value is written back even when it did not change.
            CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe = sPath;

            // SysLogPath goes through clsCommonUtil.chkPathEnd before the same empty and rooted
            // checks.
            sPath = clsCommonUtil.chkPathEnd(CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogPath);
            if (sPath.Length > 0)
            {
                if (!Path.IsPathRooted(sPath))
                {
                    sPath = Path.GetFullPath(sPath);
                }
            }
            CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogPath = sPath;
        }

        /// <summary>
        /// Recomputes the external-program flags from scratch on every call. bLinkageGnuplot ends
        /// false and bLinkageAutorgKek ends true in every case.
        /// </summary>
        private void fSetLinkageFlg()
        {
            LINKAGE_EXTERNAL_EXE.bLinkageAtsas = false;
            LINKAGE_EXTERNAL_EXE.bLinkageGnuplot = false;
            LINKAGE_EXTERNAL_EXE.bLinkageAutorgKek = true;

            string sPath = "";
            // The AutorgExe path alone decides bLinkageAtsas. It becomes true only when the path
            // is non-empty and clsCommonUtil.chkFileExists accepts it; otherwise the false set
            // above stands.
            sPath = CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe;
            if (sPath.Length > 0)
            {
                if (clsCommonUtil.chkFileExists(sPath))
                {
                    LINKAGE_EXTERNAL_EXE.bLinkageAtsas = true;
                }
            }
            return;
        }
        #endregion

        #region MASK

        #endregion

        #region AVERAGING

        // 入力ファイル群（ファイル名のみの配列）
        stAverageParametor m_stAveParam = new stAverageParametor();

        #endregion

        #region Calibration

        // 前回入力centerX,centerY
        PointF BEFORE_CENTER = new PointF();

        /// <summary>
        /// The BEFORE and AFTER calibration parameter sets start as default-constructed values.
        /// </summary>
        private clsImgAggrPrj.stCalibrationParam BEFORE_CALI_PARAM = new clsImgAggrPrj.stCalibrationParam();
        private clsImgAggrPrj.stCalibrationParam AFTER_CALI_PARAM = new clsImgAggrPrj.stCalibrationParam();

        /// <summary>
        /// Created empty, so calibration parameter sets can be appended without a null check.
        /// </summary>
        private List<clsImgAggrPrj.stCalibrationParam> ARR_PARAM_HISTORY = new List<clsImgAggrPrj.stCalibrationParam>();

        private List<stRefineCalibrantInfo> ARR_REFINE_CALI_D = new List<stRefineCalibrantInfo>();
        private clsImgAggrPrj.stRefineCalibrationFlg REFINE_CALIBRAION = new clsImgAggrPrj.stRefineCalibrationFlg();

        // 有効にするボタン・テキストボックス
        CheckBox[] myD_Ckbs;
        /// <summary>
        /// These control arrays are declared without values and stay null until they are built.
        /// </summary>
        NumericUpDown[] myD_Values;
        NumericUpDown[] myD_Widths;
        Label[] myD_lblWidths;
        Panel[] myD_Backs;

        #endregion

        #region RANGE

        // 前回入力Configファイル名
        private string BEFORE_INPUT_PATH = "";

        // 前回のAgg用パラメータ設定を保存する為の領域
        private clsImgAggrPrj.stCalibrationParam BEFORE_AGGPRC_PARAM = new clsImgAggrPrj.stCalibrationParam();

        /// <summary>
        /// Holds a mouse-button value; the default enum value is MouseButtons.None.
        /// </summary>
        private MouseButtons m_mbMouseBotton;
        private bool ADD_RANGE_FLG;

        /// <summary>
        /// Public, so code outside this form can read or replace the grid reference.
        /// </summary>
        public DataGridView DG_EDIT;

        #endregion

        #region ALL

        // 選択範囲入力
        private List<clsImgAggrPrj.clsRangeSpecification> ARR_RANGE_LIST = new List<clsImgAggrPrj.clsRangeSpecification>();
        /// <summary>
        /// Created empty.
        /// </summary>
        private List<string> ARR_ALL_FILE = new List<string>();

        #endregion


        /// <summary>
        /// Null until a remote trace object is created.
        /// </summary>
        clsRemoteTraceFunc m_cRemote = null;                   // 2021-01-18

        #region ToolStripMenuItem
        /// <summary>
        /// Null until the tool menu items are built.
        /// </summary>
        private ToolStripMenuItem[] toolsMenuItem = null;
        #endregion

        #region PointPick
        /// <summary>
        /// Null until allocated; holds process ids as ints.
        /// </summary>
        private int[] m_arrToolMenuItemPid;
        #endregion


        #region Average

        /// <summary>
        /// The averaging info, autorun info and parameter objects are all created at construction,
        /// so they are never null.
        /// </summary>
        stAveragingInfo m_stAveragingInfo = new stAveragingInfo();

        /// <summary>
        /// Starts at 0.
        /// </summary>
        private double m_dAvePixPitch = 0;

        stAverageAutorunInfo m_stAutorunInfo = new stAverageAutorunInfo();

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool m_bAutoStartNg = false;

        /// <summary>
        /// Empty string until a monitoring key is assigned.
        /// </summary>
        private string m_sMonitorKey = "";                              // Averageのファイル監視用Key
        /// <summary>
        /// Image file extensions as an array; null until set.
        /// </summary>
        private string[] m_sDetcImgExtension;


        /// <summary>
        /// The four automatic-run file lists are created empty, so they can be added to and counted
        /// without null checks.
        /// </summary>
        private List<string> m_arrAutoSendFile = new List<string>();
        private List<string> m_arrAutoAveFile = new List<string>();
        private List<string> m_arrAutoSubFile = new List<string>();
        private List<string> m_arrAutoSubSampleErr = new List<string>();

        // 2021-01-18
        private bool m_bLinkage = false;
        /// <summary>
        /// Copy of the constructor's args reference; the array itself is not duplicated.
        /// </summary>
        private string[] m_arrArgs;
        /// <summary>
        /// Starts at None before any linkage work runs.
        /// </summary>
        private emLinkageStatus m_emLinkageStatus = emLinkageStatus.None;

        // 2021-02-02
        private int m_iConfigSettingPid = -1;
        /// <summary>
        /// Kept separate from m_iConfigSettingPid so the two external programs are tracked
        /// independently.
        /// </summary>
        private int m_iPointPickViewerPid = -1;

        // 2021-04-12
        private string m_sStatusMsg = "";               // Status Message

        /// <summary>
        /// Starts at -1, below the first DataGridView row index of 0, so the initial value never
        /// equals a real row.
        /// </summary>
        private int m_iBefIndexDatagridview = -1;

        // 2020-08-05 追加（コールバックの無効化用フラグ）
        private bool m_bLinkageTimeoutEnabled = true;

        // 2020-08-05 追加（コールバックの無効化用フラグ）
        private bool m_bLinkageIntervalEnabled = true;
        #endregion

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool m_bDebugOmitCalibration = false;

        #region Subtract

        // ダークカウント０用の背景色
        public Color COLOR_DGV_COUNTER_NON = Color.FromArgb(255, 119, 102);
        /// <summary>
        /// These public colour fields can be read by the child user controls that receive this form
        /// in their constructors.
        /// </summary>
        public Color COLOR_SETTING_STRING = Color.DarkViolet;        // 入力文字色
        public Color COLOR_BACKGROUND = Color.MistyRose;        // Form color
        public Color COLOR_INFO_BACK = Color.LavenderBlush;        // Form color
        /// <summary>
        /// COLOR_IMG_BACK is RGB 175, 156, 156.
        /// </summary>
        public Color COLOR_IMG_BACK = Color.FromArgb(175, 156, 156);  // WinFormの背景色
        public Color COLOR_INDIV_ICON = Color.Orange;        // 個別操作用のIconColor
        public Color COLOR_AVEALL_ICON = Color.Green;        // 一括操作用のIconColor

        /// <summary>
        /// Created at construction, unlike m_cAutorunBaseSample, which starts null.
        /// </summary>
        clsCategoryDataAll m_cCategoryData = new clsCategoryDataAll();

        List<clsCategoryDataInfo> m_arrCategorySample = new List<clsCategoryDataInfo>();

        clsCategoryDataInfo m_cAutorunBaseSample = null;

        // ダークカウント選択用コンボボックスのアイテム名
        private string[] CMBITEM_SUBDARK = { "None", "I (Dark)" };


        // 入力ファイル
        List<string> m_arrCounterFile = new List<string>();

        /// <summary>
        /// Both subtract-condition objects start null.
        /// </summary>
        clsSubtractCondition1Info m_cAutoSubtract1Cond = null;

        clsSubtractCondition3Info m_cAutoSubtract3Cond = null;


        /// <summary>
        /// Created empty.
        /// </summary>
        private List<string> m_arrDarkFile = new List<string>();

        /// <summary>
        /// Starts at -1 rather than 0.
        /// </summary>
        private double m_dDarkCountAverage = -1;

        #endregion



        #region ステータスコンボボックスの項目保持用構造体
        /**
         * @brief ステータスコンボボックスの項目保持用構造体
         *
         */
        private stBeforeCmbValue m_stBeforeCmbValueArr = new stBeforeCmbValue();
        #endregion

        #region Calibration Detector
        /// <summary>
        /// Created at construction.
        /// </summary>
        stSetDetector m_stCalibrationDetector = new stSetDetector();
        #endregion

        #region Tab名管理テーブル

        // Formのtabページ数分内包する
        // Tabページの名称、Tabページに表示させる文字 
        private stTabPageItem[] m_stTabPageInfo = new stTabPageItem[]{
        new stTabPageItem("tbpDetector", "Detector")
        ,new stTabPageItem("tbpMask", "Mask")
        ,new stTabPageItem("tbpCalibration", "Cal")
        ,new stTabPageItem("tbpAveraging", "Ave")
        ,new stTabPageItem("tbpSubtract1", "Subtract_1")
        ,new stTabPageItem("tbpSubtract2", "Subtract_2")
        ,new stTabPageItem("tbpSubtract3", "Subtract_3")
        ,new stTabPageItem("tbpAnalysis", "Analysis")
    };
        #endregion

        #region コントロール
        /// <summary>
        /// Declared without a value; null until assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionToolStripMenuItem;
        /// <summary>
        /// Declared here but constructed in the form constructor rather than by
        /// InitializeComponent.
        /// </summary>
        private uclPictBox uclPict;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tbpMask;
        private System.Windows.Forms.TabPage tbpCalibration;
        private System.Windows.Forms.TabPage tbpAveraging;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configCustomToolStripMenuItem;
        /// <summary>
        /// Each Timer here is a System.Windows.Forms.Timer, so its Tick handler runs on the UI
        /// thread.
        /// </summary>
        private System.Windows.Forms.Timer tmMemory;
        /// <summary>
        /// Also constructed in the form constructor, like uclPict.
        /// </summary>
        private uclPlot uclPlt;
        private System.Windows.Forms.Panel pnlInformation;
        private System.Windows.Forms.Button btnInfoClose;
        private System.Windows.Forms.Panel pnlAuto;
        private System.Windows.Forms.Label lblAutoStatus;
        private System.Windows.Forms.Timer tmAutoShow;
        private System.Windows.Forms.ToolStripMenuItem configSettingToolStripMenuItem;
        private System.Windows.Forms.Timer tmAuto;
        private System.Windows.Forms.TabPage tbpSubtract1;
        private System.Windows.Forms.TabPage tbpAnalysis;
        private System.Windows.Forms.ToolTip ttpBtn;
        /// <summary>
        /// Not created in the constructor; its BackColor is set there, so it must already exist by
        /// then.
        /// </summary>
        private uclAnaLst uclAna;
        private System.Windows.Forms.StatusStrip sttStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsMem;
        private System.Windows.Forms.ToolStripProgressBar tsProgress;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        /// <summary>
        /// The linkage interval and timeout timers are separate instances and can be started and
        /// stopped independently.
        /// </summary>
        private System.Windows.Forms.Timer tmLinkageInterval;
        private System.Windows.Forms.Timer tmLinkageTimeout;
        private System.Windows.Forms.TabPage tbpDetector;
        private System.Windows.Forms.PictureBox pbxBack;
        private System.Windows.Forms.TabPage tbpSubtract2;
        private System.Windows.Forms.Panel pnlDetcBack;
        private System.Windows.Forms.Button btnDetcSet;
        private System.Windows.Forms.GroupBox grpDetc;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.ComboBox cmbDetcFileType;
        private System.Windows.Forms.Label lblDetcPxSize;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.ComboBox cmbDetcName;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Panel pnlDetcCustom;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.NumericUpDown ntbDetcHeight;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.NumericUpDown ntbDetcWidth;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.ComboBox cmbDetcModel;
        private System.Windows.Forms.Panel pnlMskBack;
        private System.Windows.Forms.GroupBox grpMsk;
        private System.Windows.Forms.Button btnMskDraw;
        private System.Windows.Forms.GroupBox grpMskSetting;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lblMskDetcFileType;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label lblMskDetcName;
        private System.Windows.Forms.Label lblMskDetcModel;
        private System.Windows.Forms.Button btnMskMaskClear;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Panel pnlMskMsk;
        private System.Windows.Forms.Button btnMskMaskBrowse;
        private System.Windows.Forms.TextBox txtMskMaskFile;
        private System.Windows.Forms.Panel pnlMskImg;
        private System.Windows.Forms.Button btnMskImgBrowse;
        private System.Windows.Forms.TextBox txtMskImgFile;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox grpMskValue;
        private System.Windows.Forms.Button btnMskPaint;
        private System.Windows.Forms.Panel pnlMskInc;
        private System.Windows.Forms.Label lblMskIncRight;
        private System.Windows.Forms.Label lblMskIncLeft;
        private System.Windows.Forms.CheckBox ckbMskInclude0;
        private System.Windows.Forms.NumericUpDown ntbMskGreater;
        private System.Windows.Forms.CheckBox ckbMskGreater;
        private System.Windows.Forms.Panel pnlMskRange;
        private System.Windows.Forms.Button btnMskModRange;
        /// <summary>
        /// Grid for mask range entries; the add and modify buttons sit beside it.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvMskRange;
        private System.Windows.Forms.GroupBox grpMskRange;
        private System.Windows.Forms.Panel pnlMskRangeLt;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown ntbMskRightY;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown ntbMskRightX;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel pnlMskRangeSt;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown ntbMskLeftY;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown ntbMskLeftX;
        private System.Windows.Forms.PictureBox pbxMsk;
        private System.Windows.Forms.Button btnMskAddRange;
        private System.Windows.Forms.CheckBox ckbMskRange;
        private System.Windows.Forms.CheckBox ckbMskLess0;
        private System.Windows.Forms.Button btnMskSet;
        private System.Windows.Forms.Button btnMskSave;
        private System.Windows.Forms.Panel pnlAveBack;
        private System.Windows.Forms.GroupBox grpI_pUnit;
        private System.Windows.Forms.GroupBox grpPrcRange;
        private System.Windows.Forms.DataGridView dgvAveRangeList;
        /// <summary>
        /// The range list grid has five columns: number, file, an individual checkbox, an average
        /// checkbox, and name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colAveRangeNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAveRangeFile;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colAveRangeIndiv;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colAveRangeAve;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAveRangeName;
        private System.Windows.Forms.Button btnRangeListDel;
        private System.Windows.Forms.Button btnRangeListClear;
        private System.Windows.Forms.Label lblAveFileNum;
        private System.Windows.Forms.ListBox lstAveRangeItem;
        private System.Windows.Forms.Button btnAddRange;
        private System.Windows.Forms.GroupBox grpPrcAll;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel pnlPrcAllAve;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtPrcAllAve;
        private System.Windows.Forms.CheckBox ckbPrcAllAve;
        private System.Windows.Forms.CheckBox ckbPrcAllIndiv;
        private System.Windows.Forms.Button btnAveAuto;
        private System.Windows.Forms.GroupBox grpAveOutput;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox ckbNormlize;
        private System.Windows.Forms.Panel pnlAveOutput;
        private System.Windows.Forms.Button btnAveOutBrowse;
        private System.Windows.Forms.TextBox txtAveOutputPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbAveOutCol;
        private System.Windows.Forms.GroupBox grpAveNormlize;
        private System.Windows.Forms.RadioButton rdbUseFile;
        private System.Windows.Forms.RadioButton rdbUseFactor;
        private System.Windows.Forms.GroupBox grpUseFile;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox cmbFacility;
        private System.Windows.Forms.Panel pnlAveStdFactor;
        private System.Windows.Forms.Panel pnlNonOrDark;
        private System.Windows.Forms.RadioButton rdbNonDark;
        private System.Windows.Forms.RadioButton rdbUseDark;
        private System.Windows.Forms.NumericUpDown ntbAveAbsAverage;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbSubDark;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.ComboBox cmbNormCol;
        private System.Windows.Forms.NumericUpDown ntbMultipleFactor;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel pnlUseFactor;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown ntbUseFactor;
        private System.Windows.Forms.GroupBox grpAveInput;
        private System.Windows.Forms.GroupBox grpAveData;
        private System.Windows.Forms.Panel pnlAveMaskFile;
        private System.Windows.Forms.Button btnAveMaskBrowse;
        private System.Windows.Forms.TextBox txtAveMaskFile;
        private System.Windows.Forms.CheckBox ckbAveMask;
        private System.Windows.Forms.Panel pnlAveInput;
        private System.Windows.Forms.Button btnAveInBrowse;
        private System.Windows.Forms.TextBox txtAveInputPath;
        private System.Windows.Forms.Button btnAveRun;
        private System.Windows.Forms.Panel pnlCalBack;
        private System.Windows.Forms.Panel pnlParamHistory;
        /// <summary>
        /// The calibration history grid has eight columns: number, centre X, centre Y, wavelength,
        /// distance, horizontal, vertical, and match.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvCalParamHistory;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHisNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHisCenterX;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHisCenterY;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHisWavelength;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHisDistance;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHisHorizontal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHisVertical;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHisMatch;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Button btnHistoryClear;
        private System.Windows.Forms.Button btnParamSet;
        private System.Windows.Forms.GroupBox grpCalFile;
        private System.Windows.Forms.TextBox txtCalLoadFile;
        private System.Windows.Forms.Button btnCalLoad;
        private System.Windows.Forms.Panel pnlRefine;
        private System.Windows.Forms.PictureBox pbxCalMatch;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label lblCalMatch;
        private System.Windows.Forms.Label label37;
        /// <summary>
        /// Numeric input placed next to btnRefine in the refine panel.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ntbSector;
        private System.Windows.Forms.Button btnRefine;
        private System.Windows.Forms.Button btnCalSave;
        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.GroupBox grpCalDetector;
        private System.Windows.Forms.Label lblCalDetcFileType;
        private System.Windows.Forms.Label lblCalDetcName;
        private System.Windows.Forms.Label lblCalDetcModel;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.GroupBox grpCalSetting;
        private System.Windows.Forms.CheckBox ckbRefSurveyPoint;
        private System.Windows.Forms.Button btnCalMaskClear;
        private System.Windows.Forms.Button btnRefRedraw;
        private System.Windows.Forms.CheckBox ckbRefBC;
        private System.Windows.Forms.CheckBox ckbRefWL;
        private System.Windows.Forms.CheckBox ckbRefTilts;
        private System.Windows.Forms.CheckBox ckbRefDisplay;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button btnCalDraw;
        private System.Windows.Forms.Panel pnlCalImg;
        private System.Windows.Forms.Button btnCalImgBrowse;
        private System.Windows.Forms.TextBox txtCalImgFile;
        private System.Windows.Forms.Panel pnlCalMask;
        private System.Windows.Forms.Button btnCalMaskBrowse;
        private System.Windows.Forms.TextBox txtCalMaskFile;
        private System.Windows.Forms.GroupBox grpCalWLSD;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlInput01;
        private System.Windows.Forms.NumericUpDown ntbDistance;
        private System.Windows.Forms.NumericUpDown ntbWaveLength;
        private System.Windows.Forms.RadioButton rdbDistance;
        private System.Windows.Forms.RadioButton rdbWavelength;
        private System.Windows.Forms.GroupBox grpRefTilts;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.NumericUpDown ntbVertical;
        private System.Windows.Forms.NumericUpDown ntbHorizontal;
        private System.Windows.Forms.GroupBox grpCalBC;
        private System.Windows.Forms.Panel pnlCalRefBC;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.NumericUpDown ntbCenterY;
        private System.Windows.Forms.NumericUpDown ntbCenterX;
        private System.Windows.Forms.GroupBox grpCalCalibrant;
        private System.Windows.Forms.Button btnCalibLoad;
        /// <summary>
        /// Scroll bar for the calibrant checkbox area.
        /// </summary>
        private System.Windows.Forms.VScrollBar vsbChb;
        private System.Windows.Forms.Panel pnlCalAdd;
        private System.Windows.Forms.NumericUpDown ntbD_AddN;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown ntbD_AddW;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown ntbD_Add;
        private System.Windows.Forms.CheckBox ckbAdd;
        private System.Windows.Forms.Panel pnlD;
        private System.Windows.Forms.ComboBox cmbCalibrant;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lblAutoTitle;
        private System.Windows.Forms.ToolTip ttpCounterFile;
        private System.Windows.Forms.DataGridView dgvInfoItem;
        private System.Windows.Forms.Label lblInfoTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn clInfoNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clInfoItem;
        private uclSub2Control uclSub2;
        private System.Windows.Forms.Label lblCounterFileNum;
        private System.Windows.Forms.Button btnCounterFile;
        private System.Windows.Forms.ComboBox cmbAveCounterFile;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.NumericUpDown ntbSampleThickness;
        private System.Windows.Forms.DataGridView dgvCategory;
        private System.Windows.Forms.ListBox lstImageFile;
        private uclSub1Control uclSub1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblAveHSampleThickness;
        private System.Windows.Forms.ComboBox cmbAveMulti;
        private System.Windows.Forms.Label lblAvePixcel;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lblAvePitch;
        /// <summary>
        /// The category grid has four columns: a checkbox followed by three text columns.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn clCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn clStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn clPastern;
        private System.Windows.Forms.DataGridViewTextBoxColumn clLast;
        private uclAnaControl uclCtrlAna;
        private System.Windows.Forms.Panel pnlPointPickViewerState;
        private System.Windows.Forms.Label lblAutoUri;
        private System.Windows.Forms.Label lblH_Uri;
        private System.Windows.Forms.Label lblAutoPid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tbpSubtract3;
        private uclSub3Control uclSub3;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pointPickViewerToolStripMenuItem;
        /// <summary>
        /// The averaging grid has five columns: a category text cell, a file button, a file text
        /// cell, a counter combo box, and an average text cell.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAveColCategory;
        private System.Windows.Forms.DataGridViewButtonColumn dgAveColFileBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAveColFile;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgAveColCounter;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAveColAverage;
        #endregion
    }
}

/*
 * A Windows Forms user control that shows plotted results on two tabs, a main chart and an excerpt
 * chart, together with a checkable file list, scale readouts and panels for settings and formulas.
 * The constructor records the designer sizes of both charts and keeps the owning form. init must
 * run next, because it reads colours from that form and lays out every panel before it calls
 * initMain and initExcerpt. getPlotMode turns a plot type into a mode and subtract type, and
 * setGrpMode shows the matching calculation group above the chart. Scroll limits come from the
 * stored data ranges scaled by 100, and setMainScaleParam turns the log-space capture points
 * MS_CAP_1 and MS_CAP_2 back into real values for the scale labels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime;

using System.Windows.Forms.DataVisualization.Charting;

using clsImgAggrPrj;
using WAngler.Properties;

namespace WAngler
{
    public partial class uclPlot : UserControl
    {

        #region Parameter

        /// <summary>
        /// init fixes the whole control at this size.
        /// </summary>
        private const int MINE_WIDTH = 635;
        private const int MINE_HEIGHT = 660;
        /// <summary>
        /// init uses this as the width of tabPlot, and that width also sets the widths of pnlInfo
        /// and its groups.
        /// </summary>
        private const int PANEL_GRAPHDETAILS_WIDTH = 606;
        private const int PANEL_GRAPHDETAILS_HEIGHT = 90;

        /// <summary>
        /// setGrpMode puts the chart back to this height and to the NON_TOP positions below each
        /// time the mode changes.
        /// </summary>
        private const int CHTMAIN_HEIGHT = 330;
        private const int GRPAVECAL_HEIGHT = 63;
        private const int CHTMAIN_TOP = 96;
        private const int CHTMAIN_NON_TOP = 33;
        private const int PNLCHTRANGE_TOP = 69;
        private const int PNLCHTRANGE_NON_TOP = 3;
        private const int GRPINFO_LEFT = 6;
        private const int GRPINFO_TOP = 2;
        /// <summary>
        /// These tops are used only when the Subtract_1 group shows a formula on two lines.
        /// </summary>
        private const int SUB1_FORMULA1_TOP = 19;
        private const int SUB1_FORMULA2_TOP = 39;

        /// <summary>
        /// setSub1Formula shows this text in lblFormula1, but only for Subtract_1.
        /// </summary>
        private const string SUB1_FORMULA = "I(export) = [ I(Sample) * Multi ] - [ I(Background) * Multi ]";
        private const string SUB2_FORMULA_1 = "deltaI = [ ( I sample&&cell / T sample&&cell ) - ( I cell / T cell ) ]";
        private const string SUB2_FORMULA_2 = "- Phi [ ( I background&&cell / T background&&cell ) - ( I cell / T cell ) ]";
        private const string SUB2_ANNOTATION = "* T = Transmittance";
        private const string SUB3_FORMULA1 = "I(export) = [ I(Samp) * Multi / T(Samp) ] - [ I(Back) * Multi / T(Back) ]";
        private const string SUB3_FORMULA2 = "* T = Transmittance";



        private bool m_bGraphDetailsOpen = false;       //ｸﾞﾗの詳細画面開状態
        private clsSetup CLS_SETUP;
        /// <summary>
        /// Besides the animation step count, initMain uses this value as a 10 px right margin when
        /// it sizes the setting labels.
        /// </summary>
        private const int PANEL_OPENCLOSE_ANIMATION_SEC = 150;
        private const int PANEL_OPENCLOSE_ANIMATION_NUM = 10;
        /// <summary>
        /// The scroll bars start with the range 0..PLOT_MAX and get their real limits only in
        /// resetMainScroll.
        /// </summary>
        private const int PLOT_MAX = 100;
        /// <summary>
        /// Placeholder shown in all four scale labels when no capture point exists
        /// (setMainScaleParam with scene 0).
        /// </summary>
        private const string DEF_STR = "---";
        private const int DEF_FONT_SIZE = 9;
        private const int ACT_FONT_SIZE = 12;
        private const double DBL_MIN = 1e-15;
        private const double PLOT_SCALE_MIN = 1d;
        private const double PLOT_SCALE_MAX = System.Double.MaxValue;

        private const int PLOT_EX_VIEW = 20;

        


        #endregion

        #region Member

        //部品
        private Color BTN_ACTIVE = Color.Tomato;
        private Color BTN_PASSIVE = Color.Transparent;


        
        private bool m_bAutorun;
        private emPlotMode m_emPlotMode;
        private emSubtractType m_emSubType;
        private bool FLG_MOUSE_CAP;
        private Point LAST_MOUSE_POS;
        private Point START_MS_CAP_POS;

        /// <summary>
        /// When true, X values are held as log10 values: setMainScaleParam raises 10 to them and
        /// resetMainScrollHorizontal scales them by 100. Y is always handled this way, whatever
        /// this flag says.
        /// </summary>
        private bool LOG_MODE_X = true;

        /// <summary>
        /// Set in the constructor from the chart sizes given by the designer, before init changes
        /// any layout.
        /// </summary>
        private PointF PLOT_MAIN_AREA;
        private PointF PLOT_EXCERPT_AREA;

        /// <summary>
        /// Capture points in axis units, that is log10 for Y and also for X when LOG_MODE_X is set;
        /// setMainScaleParam reads them for scene 1 and scene 2.
        /// </summary>
        private PointF MS_CAP_1;
        private PointF MS_CAP_2;
        private PointF MAIN_PLT_AREA_PX_ST;
        private PointF MAIN_PLT_AREA_PX_LT;
        private PointF EXCERPT_PLT_AREA_PX_ST;
        private PointF EXCERPT_PLT_AREA_PX_LT;

        private clsImgAggrPrj.clsColorFunc CLS_COLORTABLE = new clsImgAggrPrj.clsColorFunc();
        private double EXCERPT_SCL_AREA_VL_ST;
        private double EXCERPT_SCL_AREA_VL_LT;

        /// <summary>
        /// Scroll bar limits in hundredths of an axis unit, rounded from the stored data ranges by
        /// resetMainScroll.
        /// </summary>
        private double MAIN_SCRL_MIN_X;
        private double MAIN_SCRL_MAX_X;
        private double MAIN_SCRL_MIN_Y;
        private double MAIN_SCRL_MAX_Y;

        private double m_dMainScrolWidth;
        private double m_dMainScrolHeight;

        private double m_dMainIntervalAveX;
        private double m_dMainIntervalAveY;
        private double m_dMainIntervalSubX;
        private double m_dMainIntervalSubY;

        private double m_dPlotAveExcerpt;
        private double m_dPlotSubExcerpt;

        //平均ｸﾞﾗﾌ範囲
        private clsDblRange MAIN_ALL_VAL_X = new clsDblRange(System.Double.NaN, System.Double.NaN);
        private clsDblRange MAIN_ALL_VAL_Y = new clsDblRange(System.Double.NaN, System.Double.NaN);

        public clsPlot PLOT_MAIN_AVE = new clsPlot();
        public clsPlot PLOT_MAIN_SUB = new clsPlot();
        public clsPlotEx PLOT_EX_AVE = new clsPlotEx();
        public clsPlotEx PLOT_EX_SUB = new clsPlotEx();
        
        private fmMain FORM_MAIN;
        private bool PLOT_PNL_SCALE;

        /// <summary>
        /// -999 lies outside the 0..PLOT_MAX range the scroll bars get at start, and initMain sets
        /// it back to this value.
        /// </summary>
        private int m_iMainScrolBeforeHoriValue = -999;
        private int m_iMainScrolBeforeVertValue = -999;

        private bool m_bInsert;
        
        /// <summary>
        /// Index of the tab now shown (main or excerpt), read straight from tabPlot.
        /// </summary>
        public int PlotTabSelectIndex
        {
            get { return tabPlot.SelectedIndex; }
        }
        /// <summary>
        /// Read-only view of the current plot mode; it has no setter.
        /// </summary>
        public emPlotMode PlotMode
        {
            get { return m_emPlotMode; }
        }
        public emSubtractType SubType
        {
            get { return m_emSubType; }
        }
        private bool m_bDebug;

        /// <summary>
        /// The average and subtract plots each keep their own chart-area state.
        /// </summary>
        private stChartAreaInfo m_stMainScrolAreaAve = new stChartAreaInfo();
        private stChartAreaInfo m_stMainScrolAreaSub = new stChartAreaInfo();

        /// <summary>
        /// -1 is the starting value of the open/close animation counter.
        /// </summary>
        private int m_iOpenCloseAnimationNow = -1;

        private bool m_bAreaZoomAve;
        private bool m_bAreaZoomSub;

        private bool m_bMoveDetails;
        private Point m_pMoveDetails = new Point();

        private System.ComponentModel.IContainer components;
        private Button btnListClear;
        private Panel pnlAction;
        private Label label16;
        private Label lblPercent;
        private Label lblPltScale;
        private Panel pnlInformation;
        private Button btnInfoClose;
        private TextBox txtInfomation;
        private Button btnListRedraw;
        private Button btnChecked;
        private Button btnUnchecked;
        private TabControl tabPlot;
        private TabPage tabMain;
        private Label lblLog;
        private Label lblSet1col;
        private Label label5;
        private CheckBox ckbPlotLog;
        private Chart chtMain;
        private TabPage tabExcerpt;
        private Label lblExSet1col;
        private Label label10;
        private Chart chtExcerpt;
        private NumericUpDown ntbExcVal;
        private Label label9;
        private Button btnExPlot;
        private Label lblExcerpt;
        private Label label12;
        private ToolTip ttip_chkBtn;
        private Panel pnlPltScale;
        private GroupBox grpScaleY;
        private GroupBox grpScaleX;
        private Label lblScaleMaxY;
        private Label label24;
        private Label lblScaleMinY;
        private Label lblScaleMaxX;
        private Label label15;
        private Label lblScaleMinX;
        private HScrollBar sclhPlot;
        private VScrollBar sclvPlot;
        private DataGridView dgvPlotFile;
        private Button btnExOutput;
        private Panel pnlGraphDetails;
        private GroupBox grpSetting;
        private Panel pnlHidden;
        private Panel pnlDatAve;
        private Label lblAveFiles;
        private Label lblFileNum;
        private Label label25;
        private Panel pnlSubtract;
        private Label lblSmpMulti;
        private Label lblBackMulti;
        private Label lblSmpConc;
        private Label lblSmpFile;
        private Label lblPsv;
        private Label lblBackFile;
        private Label label23;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label19;
        private Label label11;
        private PictureBox pbxColorLine;
        private Label lblColor;
        private Label label13;
        private Label lblSetTilts;
        private Label lblSetDistance;
        private Label label8;
        private Label label7;
        private Label lblSetWL;
        private Label lblSetCenter;
        private Label label4;
        private Label label3;
        private Label lblSet2col;
        private Label lblSetDate;
        private Label lblSetFile;
        private Label label6;
        private Label label2;
        private Label label1;
        private Button btnDetClose;
        private System.Windows.Forms.Timer tmOpenClose;
        private Panel pnlDummy;
        private Panel pnlChartRange;
        private Label lblMainRangeY;
        private Label lblMainHeadY;
        private Label lblMainRangeX;
        private Label lblMainHeadX;
        private Panel pnlInfo;
        private GroupBox grpAveCal;
        private Label label18;
        private Label label26;
        private Label label27;
        private Label label28;
        private Label label29;
        private Label label30;
        private Label lblDetectorName;
        private Label lblCenter;
        private Label lblTilts;
        private Label lblDetectorModel;
        private Label lblDistance;
        private Label lblWavelength;
        private Button btnLineDetails;
        private GroupBox grpSub2;
        private PictureBox pbxFormula;
        private Label lblCellMulti;
        private Label lblCellFile;
        private Label label33;
        private Label label34;
        private Label label31;
        private Label lblPhi;
        private Label label32;
        private GroupBox grpExSetting;
        private Label lblExId;
        private Label label14;
        private Label lblExY;
        private Label label17;
        private Label lblExX;
        private Label lblExXHead;
        private Label lblExName;
        private Label lblExFile;
        private Label lbl14;
        private Label lbl17;
        private Label lblFileName;
        private Label lblConversionFactor;
        private Label label36;
        private GroupBox grpSub1;
        private Label lblFormula1;
        private DataGridViewCheckBoxColumn clCheck;
        private DataGridViewTextBoxColumn clFile;
        private Label lblFormula2;
        #endregion

        #region Methods

        #region UI

        /// <summary>
        /// InitializeComponent must run first so that both charts exist before their sizes are
        /// stored. The cast throws InvalidCastException if frm is not an fmMain. A null frm passes
        /// the cast, but init then fails when it reads FORM_MAIN colours.
        /// </summary>
        public uclPlot(Form frm)
        {
            this.InitializeComponent();
            this.PLOT_MAIN_AREA.X = (float)this.chtMain.Width;
            this.PLOT_MAIN_AREA.Y = (float)this.chtMain.Height;

            this.PLOT_EXCERPT_AREA.X = (float)this.chtExcerpt.Width;
            this.PLOT_EXCERPT_AREA.Y = (float)this.chtExcerpt.Height;

            //凡用内部情報取得
            this.FORM_MAIN = (fmMain)frm;
        }
        /// <summary>
        /// Finalizer that disposes the two picture-box images and the grid, then drops the
        /// references to the colour table, the setup and the main form.
        /// </summary>
        ~uclPlot() {
            if (pbxColorLine.Image != null) {
                pbxColorLine.Image.Dispose();
                pbxColorLine.Image = null;
            }
            if (pbxFormula.Image != null) {
                pbxFormula.Image.Dispose();
                pbxFormula.Image = null;
            }
            if (dgvPlotFile != null) {
                dgvPlotFile.Dispose();
                dgvPlotFile = null;
            }

            this.CLS_COLORTABLE = null;
            this.CLS_SETUP = null;
            this.FORM_MAIN = null;
        }
        /// <summary>
        /// Must be called once after the constructor. The order matters: colours come from
        /// FORM_MAIN first, then layout, events, z-order and tab order, then the main and excerpt
        /// tabs. Last, the grid is cleared, the scale labels are reset to the placeholder and the
        /// scale buttons are updated. debug is only stored.
        /// </summary>
        public void init(clsSetup cSetUp, bool debug = false)
        {
            m_bDebug = debug;
            this.CLS_SETUP = cSetUp;

            this.Width = MINE_WIDTH;
            this.Height = MINE_HEIGHT;

            //情報ﾊﾟﾈﾙ
            this.pnlInfo.BackColor = FORM_MAIN.COLOR_INFO_BACK;

            //ｼｽﾃﾑ色初期化処理
            this.initStringColor();
            
            //色表初期化処理
            clsImgAggrPrj.clsColorInfo clrTop = new clsImgAggrPrj.clsColorInfo(0xff, 0x00, 0x00, 0xff);
            // Builds the colour table from the given top colour using the Red2Blue mode.
            this.CLS_COLORTABLE.createColorTable(24, 0, clrTop, null, null, null, clsImgAggrPrj.emColorTableMode.Red2Blue, false, false);

            // grpExSetting is given the same bounds as grpSetting so the two sit on top of each
            // other, and both start hidden.
            this.tabPlot.Width = PANEL_GRAPHDETAILS_WIDTH;
            this.grpSetting.Width = 525;
            this.grpSetting.Height = 120;
            this.grpExSetting.Width = this.grpSetting.Width;
            this.grpExSetting.Height = this.grpSetting.Height;
            this.grpExSetting.Left = this.grpSetting.Left;
            this.grpExSetting.Top = this.grpSetting.Top;
            this.grpSetting.Visible = false;
            this.grpExSetting.Visible = false;

            this.pnlInfo.Width = this.tabPlot.Width;
            this.grpAveCal.Left = GRPINFO_LEFT;
            this.grpAveCal.Top = GRPINFO_TOP;
            // ACT_FONT_SIZE serves here as a 12 px margin: with pnlInfo 606 wide, grpAveCal is 594
            // wide.
            this.grpAveCal.Width = this.pnlInfo.Width - ACT_FONT_SIZE;

            // grpSub1 and grpSub2 share grpAveCal's place and width, and setGrpMode shows at most
            // one of the three.
            this.grpSub1.Left = this.grpAveCal.Left;
            this.grpSub1.Top = this.grpAveCal.Top;
            this.grpSub1.Width = this.grpAveCal.Width;
            this.grpSub2.Left = this.grpAveCal.Left;
            this.grpSub2.Top = this.grpAveCal.Top;
            this.grpSub2.Width = this.grpAveCal.Width;

            this.grpAveCal.Visible = false;
            this.grpSub1.Visible = false;
            this.grpSub2.Visible = false;

            this.pnlPltScale.BackColor = this.BackColor;

            // Centres pnlAction over chtMain in control coordinates. For example, a chart at Left
            // 10, 500 wide, and a panel 200 wide give 10 + 150, added to tabPlot.Left.
            this.pnlAction.Left = this.tabPlot.Left + this.chtMain.Left + (this.chtMain.Width - this.pnlAction.Width) / 2;
            this.pnlAction.Top = this.tabPlot.Top + this.chtMain.Top + (this.chtMain.Height - this.pnlAction.Height) / 2;
            this.pnlAction.Visible = false;
            // Centres the information panel horizontally. It starts empty, hidden and disabled.
            this.pnlInformation.Left = (this.Width - this.pnlInformation.Width) / 2;
            this.pnlInformation.Top = (this.Width - this.pnlInformation.Height) / 2;
            this.txtInfomation.Text = "";
            this.pnlInformation.Visible = false;
            this.pnlInformation.Enabled = false;

            this.pnlPltScale.Left = 8;
            this.pnlPltScale.Top = 395;

            // pnlSubtract, pnlDatAve and pnlHidden share one spot. Only pnlHidden starts visible;
            // it takes pnlSubtract's width and is 15 px taller.
            this.pnlSubtract.Left = 2;
            this.pnlSubtract.Top = ACT_FONT_SIZE;
            this.pnlSubtract.Visible = false;
            this.pnlDatAve.Left = 2;
            this.pnlDatAve.Top = ACT_FONT_SIZE;
            this.pnlDatAve.Visible = false;
            this.pnlHidden.Left = 2;
            this.pnlHidden.Top = ACT_FONT_SIZE;
            this.pnlHidden.Width = this.pnlSubtract.Width;
            this.pnlHidden.Height = this.pnlSubtract.Height + 15;
            this.pnlHidden.Visible = true;

            this.pnlPltScale.Visible = false;
            this.pnlPltScale.Enabled = false;

            // Fixed grid placement with no row or column headers, and the first (check) column
            // can't be resized.
            this.dgvPlotFile.Left = 13;
            this.dgvPlotFile.Top = 503;
            this.dgvPlotFile.Width = 540;
            this.dgvPlotFile.Height = 121;
            dgvPlotFile.RowHeadersVisible = false;
            dgvPlotFile.ColumnHeadersVisible = false;
            dgvPlotFile.Columns[0].Resizable = DataGridViewTriState.False;
            // Tooltip delays are in milliseconds: 1 s before showing and 10 s before hiding.
            this.ttip_chkBtn.InitialDelay = 1000;
            this.ttip_chkBtn.ReshowDelay = 1000;
            this.ttip_chkBtn.AutoPopDelay = 10 * 1000;
            this.ttip_chkBtn.ShowAlways = true;
            this.ttip_chkBtn.SetToolTip(this.btnChecked, "All checked");
            this.ttip_chkBtn.SetToolTip(this.btnUnchecked, "All unchecked");
            this.ttip_chkBtn.SetToolTip(this.btnDetClose, "Close details");
            // Events are wired only after the controls above have their starting state.
            this.initEvent();

            this.setCtrl_ZOrder();   //コントロールの大小関係
            this.setTabIndex();

            this.initMain();
            this.initExcerpt();
            // lblPltScale is placed after initMain so that it ends 3 px to the left of lblPercent.
            lblPltScale.Left = lblPercent.Left - (lblPltScale.Width + 3);
            dgvPlotFile_Clear();

            // Scene 0 shows the placeholder in all four scale labels.
            setMainScaleParam(0);
            setBtnScaleEnabled();
        }
        /// <summary>
        /// Gives all the value labels on the control the setting-string colour from the main form,
        /// so FORM_MAIN must be set before this runs.
        /// </summary>
        private void initStringColor() {
            this.lblSet1col.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;

            this.lblScaleMaxX.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblScaleMinX.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblScaleMaxY.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblScaleMinY.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;

            //Condition
            this.lblDetectorName.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblDetectorModel.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblCenter.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblTilts.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblDistance.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblWavelength.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;

            //ｸﾞﾗﾌの詳細
            this.lblSetFile.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblSetCenter.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblSetTilts.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblSetWL.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblSetDistance.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblSet2col.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblSetDate.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblColor.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblCellFile.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblCellMulti.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblPhi.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblPsv.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblConversionFactor.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblBackFile.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblBackMulti.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblSmpFile.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblSmpMulti.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblSmpConc.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblFileNum.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
                                           
            this.lblExId.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblExName.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblExFile.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblExX.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblExY.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblExSet1col.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
            this.lblExcerpt.ForeColor = this.FORM_MAIN.COLOR_SETTING_STRING;
 
            
        }
        /// <summary>
        /// Prepares the main tab: plot objects, log label and check box, scroll bars, chart range
        /// and the graph details panel. Log mode is fixed here, because the check box is disabled
        /// and hidden.
        /// </summary>
        private void initMain()
        {
            this.initPlot();
            lblLog.Visible = LOG_MODE_X;
            ckbPlotLog.Checked = LOG_MODE_X;
            ckbPlotLog.Enabled = false;
            ckbPlotLog.Visible = false;

            // Scroll bar sizes follow the chart size. For a chart 500 wide, w = 455 and l = 50, so
            // the bar starts 36 px right of chtMain.Left.
            double w = Math.Round(this.chtMain.Width * 0.91);
            double h = Math.Round(this.chtMain.Height * 0.97);
            double l = Math.Round(this.chtMain.Width * 0.1);
            sclhPlot.Width = (int) w;
            sclhPlot.Left = chtMain.Left + (int)l - 14;
            sclvPlot.Height = (int) h;

            // Once the scroll bars are reset, both remembered previous positions go back to the
            // -999 marker.
            initMainScroll();
            this.setMainRangeXY(true);
            m_iMainScrolBeforeHoriValue = -999;
            m_iMainScrolBeforeVertValue = -999;

            // Each label stretches to the right edge of grpSetting, less a 10 px margin. For
            // example, with grpSetting 525 wide and a label at Left 100, the width is 415.
            this.lblSetFile.Width = this.grpSetting.Width - (this.lblSetFile.Left + PANEL_OPENCLOSE_ANIMATION_NUM);
            this.lblSet2col.Width = this.grpSetting.Width - (this.lblSet2col.Left + PANEL_OPENCLOSE_ANIMATION_NUM);
            this.lblSet2col.Height = 36;
            this.lblCellFile.Width = this.grpSetting.Width - (this.lblCellFile.Left + PANEL_OPENCLOSE_ANIMATION_NUM);
            this.lblBackFile.Width = this.grpSetting.Width - (this.lblBackFile.Left + PANEL_OPENCLOSE_ANIMATION_NUM);
            this.lblSmpFile.Width = this.grpSetting.Width - (this.lblSmpFile.Left + PANEL_OPENCLOSE_ANIMATION_NUM);

            // The close button sits 3 px right of grpSetting. The details panel wraps both with a
            // 4 px right margin and a 5 px bottom margin.
            this.btnDetClose.Left = this.grpSetting.Left + this.grpSetting.Width + 3;
            this.btnDetClose.Top = 2;
            this.pnlGraphDetails.Width = this.btnDetClose.Width + this.btnDetClose.Left + 4;
            this.pnlGraphDetails.Height = this.grpSetting.Top + this.grpSetting.Height + 5;

            pnlChartRange.Visible = true;
            // The details panel is right-aligned with tabPlot at pnlInfo's top and starts hidden.
            this.pnlGraphDetails.Left = this.tabPlot.Left + this.tabPlot.Width - this.pnlGraphDetails.Width;
            this.pnlGraphDetails.Top = this.pnlInfo.Top;
            this.pnlGraphDetails.Visible = false;

            //設定値ﾊﾟﾈﾙ開閉ﾎﾞﾀﾝ
            this.pnlDummy.Top = this.pnlGraphDetails.Top;
            // pnlDummy is aligned with the details panel first, because initGraphDetails runs
            // after that alignment.
            this.initGraphDetails();
        }
        private void initMainScroll()
        {
            initMainScrollHorizontal();
            initMainScrollVertical();
        }
        /// <summary>
        /// Starting state before any data: range 0..100, step 2, thumb at the minimum, bar hidden
        /// and disabled.
        /// </summary>
        private void initMainScrollHorizontal()
        {
            sclhPlot.Minimum = 0;
            sclhPlot.Maximum = PLOT_MAX;
            sclhPlot.SmallChange = 2;
            sclhPlot.Value = sclhPlot.Minimum;
            sclhPlot.Visible = false;
            sclhPlot.Enabled = false;            
        }
        private void initMainScrollVertical()
        {
            sclvPlot.Minimum = 0;
            sclvPlot.Maximum = PLOT_MAX;
            sclvPlot.SmallChange = 2;
            sclvPlot.Value = sclvPlot.Minimum;
            sclvPlot.Visible = false;
            sclvPlot.Enabled = false;
        }
        /// <summary>
        /// The excerpt value accepts any non-negative decimal with 7 decimal places. Both stored
        /// excerpt values go back to 0, and the output button stays disabled until it is turned on
        /// again.
        /// </summary>
        private void initExcerpt() {
            ntbExcVal.Maximum = decimal.MaxValue;
            ntbExcVal.Minimum = new decimal(0);
            ntbExcVal.DecimalPlaces = 7;
            ntbExcVal.Value = new decimal(0);

            m_dPlotAveExcerpt = 0d;
            m_dPlotSubExcerpt = 0d;
            btnExOutput_SetEnabled(false);

            initPlotEx();
        }
        /// <summary>
        /// Fills the four scale labels. Scene 0 or a negative scene shows the placeholder. Scene 1
        /// shows the single point MS_CAP_1, and scene 2 shows the box spanned by both captures,
        /// ordered as min/max. Any other scene leaves all values at 0, so the labels show 10^0 = 1
        /// for the log axes.
        /// </summary>
        private void setMainScaleParam(int iScene)
        {
            string strMinX = DEF_STR;
            string strMaxX = DEF_STR;
            string strMinY = DEF_STR;
            string strMaxY = DEF_STR;
            if (iScene > 0)
            {
                double dMinX = 0d;
                double dMaxX = 0d;
                double dMinY = 0d;
                double dMaxY = 0d;
                if (iScene == 1)
                {
                    dMinX = this.MS_CAP_1.X;
                    dMaxX = this.MS_CAP_1.X;
                    dMinY = this.MS_CAP_1.Y;
                    dMaxY = this.MS_CAP_1.Y;
                }
                else if (iScene == 2)
                {
                    dMinX = this.MS_CAP_1.X;
                    dMaxX = this.MS_CAP_2.X;
                    dMinY = this.MS_CAP_1.Y;
                    dMaxY = this.MS_CAP_2.Y;
                    // Drag direction doesn't matter. For example, MS_CAP_1.X = 2 and MS_CAP_2.X =
                    // 1 still give min 1 and max 2.
                    if (dMinX > dMaxX)
                    {
                        dMinX = this.MS_CAP_2.X;
                        dMaxX = this.MS_CAP_1.X;
                    }
                    if (dMinY > dMaxY)
                    {
                        dMinY = this.MS_CAP_2.Y;
                        dMaxY = this.MS_CAP_1.Y;
                    }
                }
                // Values go back from log space to real values. X = 1..2 gives 10..100, and Y =
                // -1..0.5 gives 0.1..3.162. Y is always treated as log.
                if (LOG_MODE_X)
                {
                    dMinX = System.Math.Pow(10d, dMinX);
                    dMaxX = System.Math.Pow(10d, dMaxX);
                }
                dMinY = System.Math.Pow(10d, dMinY);
                dMaxY = System.Math.Pow(10d, dMaxY);
                strMinX = getStrMainPlotValue(true, dMinX);
                strMaxX = getStrMainPlotValue(true, dMaxX);
                strMinY = getStrMainPlotValue(false, dMinY);
                strMaxY = getStrMainPlotValue(false, dMaxY);
            }
            lblScaleMinX.Text = strMinX;
            lblScaleMaxX.Text = strMaxX;
            lblScaleMinY.Text = strMinY;
            lblScaleMaxY.Text = strMaxY;
        }
        /// <summary>
        /// Sets the scroll limits from the data ranges, then puts each thumb at its minimum and
        /// hides and disables both bars.
        /// </summary>
        private void resetMainScroll()
        {
            resetMainScrollHorizontal();
            resetMainScrollVartical();
            sclhPlot.Value = sclhPlot.Minimum;
            sclhPlot.Visible = false;
            sclhPlot.Enabled = false;
            sclvPlot.Value = sclvPlot.Minimum;
            sclvPlot.Visible = false;
            sclvPlot.Enabled = false;
        }
        /// <summary>
        /// In log mode the X range is scaled by 100 so that hundredths of a decade become integer
        /// scroll steps. For example, 0.5..3.2 gives 50..320. In linear mode the raw values are
        /// only rounded.
        /// </summary>
        private void resetMainScrollHorizontal()
        {
            double dMin = this.MAIN_ALL_VAL_X.Min;
            double dMax = this.MAIN_ALL_VAL_X.Max;
            if (LOG_MODE_X)
            {
                dMin = dMin * 100d;
                dMax = dMax * 100d;
            }
            MAIN_SCRL_MIN_X = Math.Round(dMin);
            MAIN_SCRL_MAX_X = Math.Round(dMax);
            sclhPlot.Minimum = (int)MAIN_SCRL_MIN_X;
            sclhPlot.Maximum = (int)MAIN_SCRL_MAX_X;
        }
        /// <summary>
        /// Y is always scaled by 100. For example, -1.234..2.5 gives -123..250.
        /// </summary>
        private void resetMainScrollVartical()
        {
            double dMin = this.MAIN_ALL_VAL_Y.Min * 100d;
            double dMax = this.MAIN_ALL_VAL_Y.Max * 100d;
            MAIN_SCRL_MIN_Y = Math.Round(dMin);
            MAIN_SCRL_MAX_Y = Math.Round(dMax);
            sclvPlot.Minimum = (int)MAIN_SCRL_MIN_Y;
            sclvPlot.Maximum = (int)MAIN_SCRL_MAX_Y;
        }
        /// <summary>
        /// Starts from None/None. ImgAverage gives Average. DatAverage gives Subtract with the
        /// DatAverage subtype. Subtract gives Subtract with subtype None, so the caller has to
        /// supply the real subtract type. Any other type stays None/None.
        /// </summary>
        private void getPlotMode(emPlotType emType, ref emPlotMode retMode, ref emSubtractType retSubType)
        {
            retMode = emPlotMode.None;
            retSubType = emSubtractType.None;
            switch (emType)
            {
                case emPlotType.ImgAverage:
                    retMode = emPlotMode.Average;
                    break;
                case emPlotType.DatAverage:
                    retMode = emPlotMode.Subtract;
                    retSubType = emSubtractType.DatAverage;
                    break;
                case emPlotType.Subtract:
                    retMode = emPlotMode.Subtract;
                    break;
            }
        }
        /// <summary>
        /// Puts the chart back to its fixed top and height, hides all three groups and then shows
        /// at most one. Subtract with a None subtype shows none of them. The vertical scroll bar is
        /// matched to the chart, and the grid selection is cleared.
        /// </summary>
        private void setGrpMode(emPlotMode emMode, emSubtractType emSubType)
        {
            pnlChartRange.Top = PNLCHTRANGE_NON_TOP;
            chtMain.Top = CHTMAIN_NON_TOP;
            chtMain.Height = CHTMAIN_HEIGHT;
            bool bAve = false;
            bool bSub1 = false;
            bool bSub2and3 = false;
            string titleSub1 = "";
            grpAveCal.Visible = false;
            grpSub1.Visible = false;
            grpSub2.Visible = false;
            switch (emMode)
            {
                case emPlotMode.Average:
                    bAve = true;
                    break;
                case emPlotMode.Subtract:
                    switch (emSubType)
                    {
                        case emSubtractType.DatAverage:
                        case emSubtractType.Subtract_1:
                            bSub1 = true;
                            titleSub1 = emSubType.ToString();
                            setSub1Formula(emSubType);
                            break;
                        case emSubtractType.Subtract_2:
                        case emSubtractType.Subtract_3:
                            bSub2and3 = true;
                            // The old formula image is disposed before the resource image for
                            // Subtract_2 or Subtract_3 takes its place, so the earlier bitmap is
                            // released.
                            clsGuiUtil.BeginUpdate(pbxFormula);
                            if (pbxFormula.Image != null) {
                                pbxFormula.Image.Dispose();
                                pbxFormula.Image = null;
                            }
                            if (emSubType.Equals(emSubtractType.Subtract_2)) {
                                pbxFormula.Image = Properties.Resources.formula_w_sub2;
                            } else if (emSubType.Equals(emSubtractType.Subtract_3)) {
                                pbxFormula.Image = Properties.Resources.formula_w_sub3;
                            }
                            clsGuiUtil.EndUpdate(pbxFormula);
                            break;
                    }
                    break;
            }
            grpAveCal.Visible = bAve;
            grpSub1.Text = titleSub1;
            grpSub1.Visible = bSub1;
            // grpSub2's title is set from the subtype even when the group stays hidden.
            grpSub2.Text = emSubType.ToString();
            grpSub2.Visible = bSub2and3;
            sclvPlot.Top = chtMain.Top;
            sclvPlot.Height = chtMain.Height;
            dgvPlotFile.CurrentCell = null;
            dgvPlotFile.ClearSelection();
        }
        /// <summary>
        /// Only Subtract_1 gets formula text; DatAverage leaves lblFormula1 visible but empty. With
        /// one line, the label is centred vertically and moved down 5 px. For example, a group 63
        /// high and a label 13 high give a top of 25 + 5 = 30.
        /// </summary>
        private void setSub1Formula(emSubtractType emSubType)
        {
            string strFormula1 = "";
            string strFormula2 = "";
            lblFormula1.Visible = false;
            lblFormula2.Visible = false;
            switch (emSubType)
            {
                case emSubtractType.Subtract_1:
                    strFormula1 = SUB1_FORMULA;
                    break;
            }
            lblFormula1.Text = strFormula1;
            lblFormula2.Text = strFormula2;
            lblFormula1.Visible = true;
            if (lblFormula2.Text.Length == 0)
            {
                lblFormula2.Visible = false;
                int topF1 = ((grpSub1.Height - lblFormula1.Height) / 2) + 5;
                lblFormula1.Top = topF1;
            }
            else
            {
                // With two lines, the fixed tops apply, and the second line is right-aligned under
                // the first by matching their right edges.
                lblFormula2.Visible = true;
                lblFormula1.Top = SUB1_FORMULA1_TOP;
                lblFormula2.Top = SUB1_FORMULA2_TOP;
                lblFormula2.Left = lblFormula1.Left + lblFormula1.Width - lblFormula2.Width;
            }
        }
        #endregion


        #endregion

    }
}

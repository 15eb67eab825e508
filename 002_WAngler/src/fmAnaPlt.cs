/*
 * Builds and lays out the analysis-and-plot window. The constructor stores the log, setup, linkage
 * definition, main form and plot object, creates an output helper from the main form's name and
 * version, sets up tooltips, and then runs fInit. fInit sizes the form to 1280×720, resets labels
 * to "---", colors the result labels, wires events, prepares the chart and status bar, and sets
 * the memory-timer interval. fInitPlacement arranges the split containers for a given mode:
 * Guinier keeps the three-slot result area, while Log and Krat collapse it. The Shown handler
 * starts the memory timer, and FormClosed stops it and drops every collaborator reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using clsImgAggrPrj;
using System.Collections.Generic;

namespace WAngler
{
    /// <summary>
    /// 解析＆プロットフォーム
    /// </summary>
    public partial class fmAnaPlt : System.Windows.Forms.Form
    {
        /// <summary>
        /// クラス　列挙型
        /// </summary>
        public emAnaPltMode PlotMode
        {
            // Reads the mode from the form-info object created when this field is initialized, so
            // the getter does not return null-dependent data unless m_cAnaFrmData is reassigned
            // elsewhere.
            get { return m_cAnaFrmData.emClass; }
        }
        /// <summary>
        /// 既定文字
        /// </summary>
        private const string DEF_STR = "---";

        /// <summary>
        /// フォーム幅
        /// </summary>
        private const int FORM_WIDTH = 1280;

        /// <summary>
        /// フォーム高さ
        /// </summary>
        private const int FORM_HEIGHT = 720;

        /// <summary>
        /// メモリー使用量の更新タイム
        /// </summary>
        private const int TOTALMEMORY_UPDATE = 3000;

        /// <summary>
        /// 画面右座標
        /// </summary>
        /// <remarks>折りたたみ時に動かしているので定数で指定</remarks>
        private const int PNL_GUIRES_WIDTH = 450;

        /// <summary>
        /// Guinier result canvasの最大分表示出来ているか
        /// </summary>
        private const int GUI_RESULT_SHOW = 3;

        /// <summary>
        /// linkage definitionの登録名：autorg_kek
        /// </summary>
        private const string APP_AUTORG_KEK = @"autorg_kek\autorg_kek_client.bat";

        /// <summary>
        /// 解析クラス
        /// </summary>
        private string[] AUTORG_APP = { "", "autorg", "autorg_kek" };

        /// <summary>
        /// autorg の対象 (-1: 全ファイル、他: Auto で選んだ m_arrAnalysisList の添字)
        /// </summary>
        private int m_iAutorgIdx = -1;

        /// <summary>
        /// デバックモード
        /// </summary>
        private bool m_bDebug;

        /// <summary>
        /// TRACE
        /// </summary>
        private clsLog CLS_LOG = null;

        /// <summary>
        /// SET
        /// </summary>
        private clsSetup CLS_SETUP = null;

        /// <summary>
        /// Analyses Plot
        /// </summary>
        private clsAnalysisPlot CLS_ANAPLT = null;

        /// <summary>
        /// Output File
        /// </summary>
        private clsAnalysisOutput CLS_OUTPUT = null;

        /// <summary>
        /// Main Form
        /// </summary>
        private fmMain FORM_MAIN = null;

        /// <summary>
        /// Result表示
        /// </summary>
        private bool m_bShowRight;

        /// <summary>
        /// プロット－ポイント数値表示
        /// </summary>
        private bool m_bChartPointVal;

        /// <summary>
        /// プロット－Zoom有り
        /// </summary>
        private bool m_bChtZoomLimit;

        /// <summary>
        /// フォーム情報
        /// </summary>
        public clsSettingInfo m_cSettingInfo;

        /// <summary>
        /// Designer-generated component container that holds non-control components such as the
        /// tooltip and timer created by InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ポインター上に表示されるtool-tipを発動させる
        /// </summary>
        private System.Windows.Forms.ToolTip ttpBtn;

        /// <summary>
        /// プロット表示値保持
        /// </summary>
        private double[] m_arrDataRange;

        /// <summary>
        /// プロット上に数値ラベル
        /// </summary>
        private bool m_bPltMark;

        /// <summary>
        /// プロットズームモード
        /// </summary>
        private bool PLOT_ZOOM;

        /// <summary>
        /// マウスドラッグフラグ
        /// </summary>
        private bool FLG_MOUSE_CAP;

        /// <summary>
        /// プロット情報
        /// </summary>
        private stLinkageExternalExe m_stLinkageExe = new stLinkageExternalExe();

        //右クリックメニューの挿入フラグ
        private bool m_bInsert;

        //Rightメニュー　Result表示　→　Tool メニュー
        private MenuStrip mnsTools;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem outputToolStripMenuItem;
        private ToolStripMenuItem outputFileToolStripMenuItem;
        private ToolStripMenuItem captureImageToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem standerdizationToolStripMenuItem;
        private ToolStripMenuItem scaleToolStripMenuItem;
        private ToolStripMenuItem cNormToolStripMenuItem;
        private ToolStripMenuItem resetToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem rangeSpecificationToolStripMenuItem;
        /// <summary>
        /// Outer split. fInitPlacement sizes it between the menu strip and status strip and places
        /// the hide button and processing panel relative to its Panel1.
        /// </summary>
        private SplitContainer spcnBkHorizontal;
        private Panel pnlMsCap;
        private Label lblCaption;
        private Panel pnlAction;
        private Chart chtMain;
        private Button btnAnaHideR;
        private DataGridView dgPltFileList;
        /// <summary>
        /// Second grid that fInitPlacement moves to -1024,-1024, hides and disables; FormClosed
        /// disposes it together with the visible file list.
        /// </summary>
        private DataGridView dgPltHideList;
        private ToolStripMenuItem inputToolStripMenuItem;
        private ToolStripMenuItem inputDatFileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private Panel pnlPointInfo;
        private GroupBox grpPointDetails;
        private Label lblPltYHeader;
        private Label lblPltY;
        private Label lblPltX;
        private Label lblPltXHeader;
        private Label lblPltFile;
        private Label label1;
        private Button btnUnChecked;
        private Button btnChecked;
        private Button btnChtDraw;
        private Button btnListDelete;
        private GroupBox groupBox2;
        private Label lblScaleMaxY;
        private Label label24;


        private Label lblScaleMinY;
        private GroupBox groupBox1;
        private Label lblScaleMaxX;
        private Label label15;

        private Label lblScaleMinX;

        /// <summary>
        /// Memory-display timer: its interval is set to TOTALMEMORY_UPDATE (3000 ms) in fInit, it
        /// is enabled in the Shown handler, and it is disabled first thing in FormClosed.
        /// </summary>
        private Timer tmMemory;
        private DataGridViewTextBoxColumn clH_Id;
        private DataGridViewImageColumn clH_Std;
        private DataGridViewImageColumn clH_Clr;
        private DataGridViewTextBoxColumn clH_File;
        private DataGridViewTextBoxColumn clH_Factor;
        private DataGridViewTextBoxColumn clH_Conc;
        private Panel pnlGuiResult;
        private Panel pnlFileList;
        /// <summary>
        /// First of three result slots; fInitPlacement stacks them at tops 1, 92 and 183 (91 px
        /// apart), and fInit starts all three hidden.
        /// </summary>
        private Panel pnlGuiRes_0;
        private Label lblGuiResI0PerC_0;
        private Label lblGuiRes_HI0PerC_0;
        private Label lblGuiResI0_0;
        private Label lblGuiRes_HI0_0;
        private Label lblGuiResRg_0;
        private Label lblGuiRes_HRg_0;
        private Label lblGuiResLimit_0;
        private Label lblGuiRes_HLimit_0;
        private Label lblGuiResRngQ2_0;
        private Label lblGuiRes_HRngQ2_0;
        /// <summary>
        /// Vertical result scroller: LargeChange equals GUI_RESULT_SHOW (3), so one page step moves
        /// by the three visible slots; it starts hidden.
        /// </summary>
        private VScrollBar sbvGuiResult;
        private HScrollBar sbhGuiResult;
        /// <summary>
        /// Right-hand vertical split. Its Panel2 is fixed in height and cannot be dragged, and it
        /// is collapsed entirely in any mode other than Guinier.
        /// </summary>
        private SplitContainer spcnRightVertical;
        private Panel pnlGuiRes_2;
        private Label lblGuiResI0PerC_2;
        private Label lblGuiRes_HI0PerC_2;
        private Label lblGuiResI0_2;
        private Label lblGuiRes_HI0_2;
        private Label lblGuiResRg_2;
        private Label lblGuiRes_HRg_2;
        private Label lblGuiResLimit_2;
        private Label lblGuiRes_HLimit_2;
        private Label lblGuiResRngQ2_2;
        private Label lblGuiRes_HRngQ2_2;
        private Panel pnlGuiRes_1;
        private Label lblGuiResI0PerC_1;
        private Label lblGuiRes_HI0PerC_1;
        private Label lblGuiResI0_1;
        private Label lblGuiRes_HI0_1;
        private Label lblGuiResRg_1;
        private Label lblGuiRes_HRg_1;
        private Label lblGuiResLimit_1;
        private Label lblGuiRes_HLimit_1;
        private Label lblGuiResRngQ2_1;
        private Label lblGuiRes_HRngQ2_1;
        private Label lblGuiResFile_2;
        private Label lblGuiRes_HFile_2;
        private Label lblGuiResFile_1;
        private Label lblGuiRes_HFile_1;
        private Label lblGuiResFile_0;
        private Label lblGuiRes_HFile_0;
        private ContextMenuStrip cntMnGuiAna;
        private ToolStripMenuItem cntMnManualToolStripMenuItem;
        private ToolStripMenuItem cntMnAutoToolStripMenuItem;
        private DataGridViewCheckBoxColumn clChk;
        private DataGridViewTextBoxColumn clId;
        private DataGridViewImageColumn clStd;
        private DataGridViewImageColumn clColor;
        private DataGridViewTextBoxColumn clName;
        private DataGridViewTextBoxColumn clFactor;
        private DataGridViewTextBoxColumn clMulti;
        private DataGridViewTextBoxColumn clConc;
        /// <summary>
        /// Created along with the form and set to null in FormClosed, so nothing may use it after
        /// the form closes.
        /// </summary>
        private clsImgAggrPrj.clsColorFunc CLS_COLORTABLE = new clsImgAggrPrj.clsColorFunc();
        /// <summary>
        /// Fixed array of ten ints, allocated when the form is constructed.
        /// </summary>
        private int[] m_arrI_ResultCtrlLeft = new int[10];
        private Label lblGuiResRngQ_0;
        private Label lblGuiRes_HRngQ_0;
        private Label lblGuiResRngQ_2;
        private Label lblGuiRes_HRngQ_2;
        private Label lblGuiResRngQ_1;
        private Label lblGuiRes_HRngQ_1;
        private Label lblGuiRes_HAggr_2;
        private Label lblGuiRes_Quality_2;
        private Label lblGuiRes_HQuality_2;
        private Label lblGuiRes_HAggr_1;
        private Label lblGuiRes_Quality_1;
        private Label lblGuiRes_HQuality_1;
        private Label lblGuiRes_HAggr_0;
        private Label lblGuiRes_Quality_0;
        private Label lblGuiRes_HQuality_0;
        /// <summary>
        /// Starts as NaN rather than 0, so a real zero can be told apart from "no value stored
        /// yet".
        /// </summary>
        private double m_dBefValueDatagrid = double.NaN;
        private ToolStripMenuItem cntMnAllAutoautorgToolStripMenuItem;
        private StatusStrip sttAnalysis;
        private ToolStripStatusLabel tsStatus;
        private ToolStripProgressBar tsProgress;
        private ToolStripStatusLabel tsMem;
        private ToolStripMenuItem cntMnAutoautorgkekToolStripMenuItem;
        private ToolStripMenuItem cntMnAllAutoautorgkekToolStripMenuItem;
        private Label lblGuiRes_Autorg_0;
        private Label lblGuiRes_Autorg_1;
        private Label lblGuiRes_Autorg_2;

        /// <summary>
        /// Log Plot
        /// </summary>
        private CheckBox ckbLogPlot;
        /// <summary>
        /// Reset to false in fInit each time the screen is initialized.
        /// </summary>
        private bool m_bDoubleLog;

        //表示のGraph
        private SeriesChartType m_emPltType = SeriesChartType.Line;

        /// <summary>
        /// ステータスメッセージ
        /// </summary>
        private string m_sStatusMsg = "";

        //処理工程
        private string[] CAPTION_MSG = { "Drawing...", "Loading...", "Processing..." };

        /// <summary>
        /// These three labels receive the shared setting-string color in fInitStringColor, like the
        /// other per-slot result labels.
        /// </summary>
        private Label lblGuiRes_Aggr_2;
        private Label lblGuiRes_Aggr_1;
        private Label lblGuiRes_Aggr_0;

        /// <summary>
        /// 解析対象画像情報
        /// </summary>
        private System.Collections.Generic.List<clsAnalysisInfo> m_arrAnalysisList = new System.Collections.Generic.List<clsAnalysisInfo>();

        /// <summary>
        /// 解析結果
        /// </summary>
        private clsAnaOutput m_cOutput = new clsAnaOutput();

        /// <summary>
        /// フォーム情報
        /// </summary>
        private clsAnaFrmInfo m_cAnaFrmData = new clsAnaFrmInfo();
        
        /// <summary>
        /// フォームタイトル
        /// </summary>
        private string m_sFormTitle = "";

        /// <summary>
        /// ファイルリスト選択行
        /// </summary>
        private int m_iFileListSelectIndex = -1;

        //プロットFORM内座標
        private PointF MS_CAP_1 = new PointF();
        /// <summary>
        /// Paired with MS_CAP_1 as the two corner points of a mouse-capture rectangle within the
        /// plot.
        /// </summary>
        private PointF MS_CAP_2 = new PointF();

        //プロット領域座標
        private PointF PLT_AREA_PX_ST = new PointF();

        //プロット領域座標
        private PointF PLT_AREA_PX_LT = new PointF();

        //プロット全数値範囲
        private PointF PLT_ALL_VAL_MIN = new PointF();

        //プロット全数値範囲
        private PointF PLT_ALL_VAL_MAX = new PointF();

        //プロット現行数値範囲
        private PointF PLT_SHOW_VAL_MIN = new PointF();

        //プロット現行数値範囲
        private PointF PLT_SHOW_VAL_MAX = new PointF();

        //PlotMouseDown位置
        private Point LAST_MOUSE_POS = new Point();

        //Plot領域保存
        private Point START_MS_CAP_POS = new Point();

        /// <summary>
        /// 出力データラベル
        /// </summary>
        private string m_sChartLabelX = "";

        /// <summary>
        /// 出力データラベル
        /// </summary>
        private string m_sChartLabelY = "";

        //出力データラベル
        private string m_sChartLabelXUnit = "";

        /// <summary>
        /// 出力データラベル
        /// </summary>
        private string[] OUTPUT_INDIV_LABEL =
            {
                "X, I, SigI, X1, LogI, LogI_Sig, X_nm, I_nm, SigI_nm, X1_nm, LogI_nm, LogI_Sig_nm",
                "X, I, SigI, X1, I*Q2, I*Q2_Sig, X_nm, I_nm, SigI_nm, X1_nm, I*Q2_nm, I*Q2_Sig_nm",
                "X, I, SigI, X_sqd, LnI, LnI_Sig, X_nm, I_nm, SigI_nm, X_sqd_nm, LnI_nm, LnI_Sig_nm"
            };

        /// <summary>
        /// 出力データラベル
        /// </summary>
        private string[] OUTPUT_RESULT_LABEL =
            {
                "Conc.",
                "Rg",
                "dRg",
                "I(0)",
                "dI(0)",
                "I(0)/C",
                "dI(0)/C"
            };

        /// <summary>
        /// 出力データラベル
        /// </summary>
        private string[] ARR_IMG_TYPE =
            {
                ".jpg",
                ".png",
                ".bmp"
            };

        /// <summary>
        /// 出力データラベル
        /// </summary>
        private string[] ARR_INFO_SPACE =
            {
                "Top",
                "Bottom"
            };

        /// <summary>
        /// 出力データラベル
        /// </summary>
        private string[] ARR_OUTPUT_FILE_CLASS =
            {
                "_log",
                "_kra",
                "_gui"
            };

        /// <summary>
        /// 出力データラベル
        /// </summary>
        private string[] ARR_OUTPUT_X_LABEL =
            {
                "X axis",
                "X squared",
                ""
            };



        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="cLog">TRACE</param>
        /// <param name="cSet">SET</param>
        /// <param name="stLinkage">Linkage Definition</param>
        /// <param name="frm">FORM</param>
        /// <param name="cPlt">Analysis Plot</param>
        /// <param name="debug">デバックモード</param>
        public fmAnaPlt(clsLog cLog, clsSetup cSet, stLinkageExternalExe stLinkage, fmMain frm, clsAnalysisPlot cPlt,
            bool debug)
        {
            // Must run first: every later line touches designer-created controls such as ttpBtn
            // and the buttons, which are null until this call.
            this.InitializeComponent();

            //メンバー情報を保存する
            CLS_LOG = cLog;
            CLS_SETUP = cSet;
            m_bDebug = debug;
            //External App　Linkage main ini section
            m_stLinkageExe = stLinkage;

            //呼び出し元
            FORM_MAIN = frm;

            // FORM_MAIN is assigned above because the output helper built next reads its AppName
            // and Version; a null frm would throw there.
            CLS_ANAPLT = cPlt;

            //Outputクラス
            CLS_OUTPUT = new clsAnalysisOutput(cSet, FORM_MAIN.AppName, FORM_MAIN.Version, m_bDebug);

            // Delays are in milliseconds; giving ReshowDelay the same 1000 ms as InitialDelay
            // means moving between buttons waits as long as the first hover.
            ttpBtn.InitialDelay = 1000;
            ttpBtn.ReshowDelay = 1000;
            //allow the tool-tip to appear 1[s] after the last mouse movement.
            ttpBtn.AutoPopDelay = 10000;
            //let the tool-tip appear for 10[s].
            ttpBtn.ShowAlways = true;
            //display regardless of whether the parent system is active or inactive.

            //ポインター上に表示される内容を決定
            ttpBtn.SetToolTip(this.btnChecked, "All checked");

            ttpBtn.SetToolTip(this.btnUnChecked, "All unchecked");

            // ToolTip keeps the string passed here, so if the hide button's meaning changes later,
            // SetToolTip has to be called again to update it.
            ttpBtn.SetToolTip(this.btnAnaHideR, this.fGetMsgOnttpBtn());

            //画面初期化
            this.fInit();
        }

        /// <summary>
        /// フォーム開いた時一回。
        /// </summary>
        private void fmAnaPlt_Shown(object sender, EventArgs e)
        {
            //背面に隠れないように
            this.Activate();
            // Setting TopMost to true and straight back to false raises the window above others
            // once without leaving it pinned on top.
            this.TopMost = true;
            this.TopMost = false;

            //メモリー表示開始
            this.tmMemory.Enabled = true;
        }

        /// <summary>
        /// Resize　START
        /// </summary>
        private void fmAnaPlt_ResizeBegin(object sender, EventArgs e)
        {
            // Layout is suspended for the whole drag; the matching ResumeLayout in ResizeEnd must
            // run, or the form stays frozen.
            this.SuspendLayout();
        }

        /// <summary>
        /// Resize　End
        /// </summary>
        private void fmAnaPlt_ResizeEnd(object sender, EventArgs e)
        {
            // Repaints the whole form once after the drag instead of on every intermediate size.
            this.Invalidate();
            //コントロール配置
            this.PerformLayout();

            // Resumes after the forced PerformLayout above, so the anchored controls are placed
            // once at the final size.
            this.ResumeLayout();
        }

        /// <summary>
        /// フォームが閉じられた時
        /// </summary>
        private void fmAnaPlt_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // The timer stops first so that a Tick cannot run against the references released
            // below.
            this.tmMemory.Enabled = false;
            //メモリーのリリース
            this.m_arrAnalysisList.Clear();
            // After this line the list field is null, so fDelArrAnaListInfo and any later handler
            // run without it.
            this.m_arrAnalysisList = null;
            fDelArrAnaListInfo();

            // Drops the references to the main form, plot, setup, log, color table and output
            // helper; any code that runs after close must not use them.
            this.FORM_MAIN = null;
            this.CLS_ANAPLT = null;
            this.CLS_SETUP = null;
            this.CLS_LOG = null;
            this.CLS_COLORTABLE = null;
            this.CLS_OUTPUT = null;

            // The two grids are disposed here explicitly, each after a null check.
            if (this.dgPltFileList != null)
            {
                this.dgPltFileList.Dispose();
            }

            if (this.dgPltHideList != null)
            {
                this.dgPltHideList.Dispose();
            }

            // Forces a collection right away so the memory of the released lists and grids is
            // reclaimed when the window closes.
            GC.Collect();
        }

        #region 「配置初期化」
        /// <summary>
        /// GUIデザイン作り込み
        /// </summary>
        /// <param name="emMode"></param>
        private void fInitPlacement(emAnaPltMode emMode)
        {
            // Suspends drawing for the whole rearrangement; the matching EndUpdate is the last
            // statement of this method.
            clsGuiUtil.BeginUpdate(this);

            //プロット枠
            this.spcnBkHorizontal.Left = 0;
            // Sits 3 px below the menu strip.
            this.spcnBkHorizontal.Top = this.mnsTools.Height + 3;
            // Leaves 16 px of form width unused on the right.
            this.spcnBkHorizontal.Width = this.Width - 16;
            // Removes the menu, the 3 px gap, the status strip and a further 40 px. For example,
            // with a 720 px form, a 24 px menu and a 22 px status strip: 720 - (24+3+22+40) = 631.
            this.spcnBkHorizontal.Height = this.Height - (this.mnsTools.Height + 3 + this.sttAnalysis.Height + 40);

            this.spcnBkHorizontal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Gives Panel2 500 px. With the 1280 px form width set in fInit, Width is 1264, so the
            // splitter sits at 764.
            this.spcnBkHorizontal.SplitterDistance = this.spcnBkHorizontal.Width - 500;           //プロットのグラフサイズ

            //定位置
            this.pnlPointInfo.Dock = DockStyle.Bottom;

            //右側の2つのパネルのコンテナ
            this.spcnRightVertical.Left = 0;
            this.spcnRightVertical.Top = 0;
            this.spcnRightVertical.Width = this.spcnBkHorizontal.Panel2.Width - 2;
            // Leaves room for the point-info panel docked at the bottom of the same area.
            this.spcnRightVertical.Height = this.spcnBkHorizontal.Panel2.Height - this.pnlPointInfo.Height;
            this.spcnRightVertical.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            //右側の上段
            this.pnlFileList.Dock = DockStyle.Fill;

            //右側の下段
            this.pnlGuiResult.Dock = DockStyle.Fill;

            //スプリット初期設定
            this.spcnRightVertical.SplitterDistance = spcnRightVertical.Height - (279 + this.sbhGuiResult.Height);
            // The splitter distance above leaves 279 px plus the scrollbar height for the result
            // area. Fixing Panel2 keeps that height when the window resizes, so only the file list
            // grows, and the user cannot drag the splitter.
            this.spcnRightVertical.FixedPanel = FixedPanel.Panel2;
            this.spcnRightVertical.IsSplitterFixed = true;

            // The two scrollbars shorten each other by their thickness plus 3 px, so they meet at
            // the bottom-right corner without overlapping.
            this.sbhGuiResult.Width = this.pnlGuiResult.Width - (this.sbvGuiResult.Width + 3);
            this.sbvGuiResult.Height = this.pnlGuiResult.Height - (this.sbhGuiResult.Height + 3);

            this.sbhGuiResult.Left = 1;
            // Sits 1 px above the bottom edge of the result panel.
            this.sbhGuiResult.Top = this.pnlGuiResult.Height - (this.sbhGuiResult.Height + 1);

            this.sbvGuiResult.Top = 1;
            this.sbvGuiResult.Left = this.pnlGuiResult.Width - (this.sbvGuiResult.Width + 1);

            this.sbhGuiResult.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Not anchored to the top, so the vertical bar keeps its height and only moves on
            // resize.
            this.sbvGuiResult.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            //スクロールバー
            this.sbhGuiResult.Minimum = 0;
            this.sbhGuiResult.Value = 0;

            this.sbvGuiResult.Minimum = 0;
            // A page step equals GUI_RESULT_SHOW (3), the number of result slots on screen at
            // once.
            this.sbvGuiResult.LargeChange = GUI_RESULT_SHOW;
            this.sbvGuiResult.Value = 0;

            //リザルト
            this.pnlGuiRes_0.Left = 1;
            this.pnlGuiRes_0.Top = 1;
            // Slot width follows the horizontal scrollbar, so the slots end where the vertical bar
            // begins.
            this.pnlGuiRes_0.Width = this.sbhGuiResult.Width;

            this.pnlGuiRes_1.Left = this.pnlGuiRes_0.Left;
            // The slots are 91 px apart (1, 92, 183), which fits three of them within the fixed
            // 279 px result height.
            this.pnlGuiRes_1.Top = 92;
            this.pnlGuiRes_1.Width = this.pnlGuiRes_0.Width;

            this.pnlGuiRes_2.Left = this.pnlGuiRes_0.Left;
            this.pnlGuiRes_2.Top = 183;
            this.pnlGuiRes_2.Width = this.pnlGuiRes_0.Width;

            //動的変更　Guiの場合
            if (emMode.Equals(emAnaPltMode.Guinier))
            {
                // In Guinier mode the slots stretch with the panel on all four sides; in other
                // modes the whole area is collapsed, so these anchors have no effect there.
                this.pnlGuiRes_0.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.pnlGuiRes_1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.pnlGuiRes_2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                //結果表示最大分
                this.sbhGuiResult_SetMaximum();
            }
            else
            {
                //動的変更　Log, Krat
                //解析結果パネル非表示
                this.spcnRightVertical.Panel2Collapsed = true;
            }

            // Hidden and disabled by default for every mode.
            this.ckbLogPlot.Visible = false;
            this.ckbLogPlot.Enabled = false;
            // Only Visible is set here, so in Log mode the checkbox appears but stays disabled as
            // set above.
            if (emMode.Equals(emAnaPltMode.Log))
            {
                //ln-I vs X^2プロットを標準に、常にLog-Log表示を選択できるように
                this.ckbLogPlot.Visible = true;
            }

            //ファイルリスト
            this.btnChtDraw.Top = this.pnlFileList.Height - (this.btnChtDraw.Height + 5);
            // The draw button sits in the bottom-right corner of the file-list panel with a 5 px
            // margin.
            this.btnChtDraw.Left = this.pnlFileList.Width - (this.btnChtDraw.Width + 5);

            this.btnListDelete.Top = this.btnChtDraw.Top;
            // The delete button sits immediately left of the draw button with a 1 px gap, on the
            // same row.
            this.btnListDelete.Left = this.btnChtDraw.Left - (this.btnListDelete.Width + 1);

            // The checked and unchecked buttons share the draw button's row, starting at the left
            // edge and 1 px apart.
            this.btnChecked.Left = 3; ;
            this.btnChecked.Top = this.btnChtDraw.Top;
            this.btnUnChecked.Left = this.btnChecked.Left + this.btnChecked.Width + 1;
            this.btnUnChecked.Top = this.btnChtDraw.Top;

            // Bottom anchors keep the button row at the panel's foot when the list grows or
            // shrinks.
            this.btnChtDraw.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnListDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnChecked.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnUnChecked.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            this.dgPltFileList.Left = 0;
            this.dgPltFileList.Top = 0;
            this.dgPltFileList.Width = this.pnlFileList.Width;
            // The grid fills the panel except for the button row plus 10 px.
            this.dgPltFileList.Height = this.pnlFileList.Height - (this.btnUnChecked.Height + 10);
            this.dgPltFileList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // The hidden grid is moved off-screen and, below, also made invisible and disabled, so
            // it never shows or takes focus.
            this.dgPltHideList.Left = -1024;
            this.dgPltHideList.Top = -1024;

            this.dgPltHideList.Visible = false;
            this.dgPltHideList.Enabled = false;

            //プロット
            this.chtMain.Dock = DockStyle.Fill;

            //非表示ボタン
            this.btnAnaHideR.Left = this.spcnBkHorizontal.Panel1.Width - this.btnAnaHideR.Width + 1;
            // The hide button sits at the top-right corner of the plot area, 1 px above and past
            // the edge.
            this.btnAnaHideR.Top = -1;

            //処理工程
            this.pnlAction.Left = (this.spcnBkHorizontal.Panel1.Width - this.pnlAction.Width) / 2;
            // The processing panel is centered in Panel1 by halving the size differences, and
            // stays hidden until it is needed.
            this.pnlAction.Top = (this.spcnBkHorizontal.Panel1.Height - this.pnlAction.Height) / 2;

            this.pnlAction.Visible = false;

            // Closes the BeginUpdate at the top of this method; an early exit between the two
            // would leave drawing suspended.
            clsGuiUtil.EndUpdate(this);
        }
        #endregion

        #region 「初期表示処理」
        /// <summary>
        /// 初期表示処理
        /// </summary>
        private void fInit()
        {

            // All three result slots and the vertical scroller start hidden.
            this.pnlGuiRes_0.Visible = false;
            this.pnlGuiRes_1.Visible = false;
            this.pnlGuiRes_2.Visible = false;
            this.sbvGuiResult.Visible = false;

            // Reads FORM_MAIN, so the constructor must assign it before calling fInit.
            this.pnlMsCap.BackColor = FORM_MAIN.COLOR_BACKGROUND;

            // Wraps the remaining setup so it is drawn once, and is closed by the EndUpdate at the
            // end of this method.
            clsGuiUtil.BeginUpdate(this);

            //FORM枠の初期化
            this.Width = FORM_WIDTH;
            // Starts at FORM_WIDTH × FORM_HEIGHT (1280 × 720) whatever size the designer gave.
            this.Height = FORM_HEIGHT;

            //上下コントロールのZOrder
            this.fSetCtrl_ZOrder();

            //上下コントロールのTabIndex
            this.fSetCtrl_TabIndex();

            //解析ファイルリスト情報
            this.m_arrAnalysisList.Clear();

            //stringカラーの一括定義
            this.fInitStringColor();

            //Result領域初期値
            this.pnlGuiResult_SetTop(0);
            // Each of the three result slots gets its own top position, indexed 0 to 2.
            this.pnlGuiResult_SetTop(1);
            this.pnlGuiResult_SetTop(2);

            //Result領域領域
            this.pnlGuiResult_SetHeaderLeft(0);
            // Positions the header labels of each slot, again indexed 0 to 2.
            this.pnlGuiResult_SetHeaderLeft(1);
            this.pnlGuiResult_SetHeaderLeft(2);

            //初期値
            this.lblGuiRes_HRng_SetText("");

            //専用FORM領域
            this.MinimumSize = new Size(500, this.pnlPointInfo.Height + pnlGuiResult.Height + 150);

            //処理工程
            this.pnlMsCap.Visible = false;

            //プロット領域整数値
            this.lblScaleMinX.Text = DEF_STR;
            // Scale readouts show "---" until a plot range is available.
            this.lblScaleMaxX.Text = DEF_STR;
            this.lblScaleMinY.Text = DEF_STR;
            this.lblScaleMaxY.Text = DEF_STR;

            //Result 表示状態
            this.btnAnaHideR_Click(null, null);

            //マウスポインターが乗った時
            this.grpPointDetails.Width = this.pnlPointInfo.Width - (this.grpPointDetails.Left + 5);
            // The details group spans the point-info panel, leaving 5 px on the right, and
            // stretches sideways on resize.
            this.grpPointDetails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            //ファイル表示
            this.lblPltFile.Width = this.grpPointDetails.Width - (this.lblPltFile.Left + 5);
            // The file label fills the details group, keeping 5 px on the right.
            this.lblPltFile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // The point readout is cleared to "---" for the file and NaN for both coordinates,
            // which lblPlt_SetValue receives as "no point".
            this.lblPltFile.Text = DEF_STR;
            this.lblPltHeader_Init(true);
            this.lblPlt_SetValue(double.NaN, double.NaN);

            //イベントの付加
            this.fInitEvent();

            //プロットのプロパティを設定
            this.fInitChart();

            //ステータスバーの設定
            this.fSetStatuslbl("");
            // The memory label shows "---" until the first timer tick, which cannot come before
            // the form is shown.
            this.fSetTotalMem(DEF_STR);
            this.tsProgress_Visible(false);

            //ファイルリストの列方向リサイズ
            this.dgPltFileList.Columns[0].Resizable = DataGridViewTriState.False;
            // Only the first three file-list columns are locked against user resizing.
            this.dgPltFileList.Columns[1].Resizable = DataGridViewTriState.False;
            this.dgPltFileList.Columns[2].Resizable = DataGridViewTriState.False;

            //dgPltHideListのフォントの設定
            this.dgPltHideList.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular);

            //メモリーチェック処理
            this.tmMemory.Interval = TOTALMEMORY_UPDATE;

            //ln I(0) - X^2表示制御用：初期値
            this.m_bDoubleLog = false;

            // Closes the BeginUpdate above; the layout changes made since then are painted here in
            // one pass.
            clsGuiUtil.EndUpdate(this);
        }

        /// <summary>
        /// 表示stringカラーの一括定義
        /// </summary>
        private void fInitStringColor()
        {
            //Result
            this.lblGuiResFile_0.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            // The same setting-string color is applied to each label in all three result slots
            // (suffixes 0 to 2).
            this.lblGuiResFile_1.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResFile_2.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblGuiResRngQ2_0.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResRngQ2_1.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResRngQ2_2.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblGuiResRngQ_0.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResRngQ_1.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResRngQ_2.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblGuiResLimit_0.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResLimit_1.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResLimit_2.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblGuiResRg_0.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResRg_1.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResRg_2.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblGuiResI0_0.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResI0_1.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResI0_2.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblGuiResI0PerC_0.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResI0PerC_1.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiResI0PerC_2.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblGuiRes_Quality_0.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiRes_Quality_1.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiRes_Quality_2.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblGuiRes_Aggr_0.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiRes_Aggr_1.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiRes_Aggr_2.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblGuiRes_Autorg_0.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiRes_Autorg_1.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblGuiRes_Autorg_2.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            //プロット
            this.lblPltX.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            // The pointer readouts for X and Y use the same color as the results.
            this.lblPltY.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            // The min and max scale labels for both axes also use that color.
            this.lblScaleMinX.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblScaleMaxX.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;

            this.lblScaleMinY.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblScaleMaxY.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
        }
        #endregion
    }
}

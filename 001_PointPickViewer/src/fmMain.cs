/*
 * Main window of a point-pick viewer. The constructor first reads key=value command-line arguments
 * into fields. For an external launch it can then start a remote trace server and place the window
 * at a given screen point. fInit builds a color table, configures the controls from those parsed
 * flags, fixes tab and stacking order, wires events and charts, logs the startup settings and
 * shows the form. Parsing must happen before fSetControl, because debug mode, server state and
 * process names are read there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using clsImgAggrPrj;
using System.Drawing.Drawing2D;
namespace PointPickViewer
{
  //==========================================

  public partial class fmMain : Form
  {
    /// <summary>
    /// Filled once in fInit by createColorTable, before any control setup runs.
    /// </summary>
    private clsImgAggrPrj.clsColorFunc CLS_COLORTABLE = new clsImgAggrPrj.clsColorFunc();
    private Color COLOR_SETTING_STRING = Color.MediumBlue;
    private Color COLOR_HOVER_STRING = Color.Tomato;
    private Color COLOR_DEF_STRING = System.Drawing.SystemColors.WindowText;
    /// <summary>
    /// Placeholder text for labels and the debug combo box when no real value exists, for example
    /// the process URI when no server is running.
    /// </summary>
    private const string DEF_STR = "---";
    /// <summary>
    /// A value of -1 means no main chart channel is selected; fSetControl resets it to -1 before
    /// calling fSetMainInfo.
    /// </summary>
    private int m_iShowMainChIndex = -1;
    //
    private const int FORM_WIDTH = 820;
    private const int FORM_HEIGHT = 720;
    /// <summary>
    /// Used as the interval, in milliseconds, for both tmDraw and tmMonitor in fSetControl.
    /// </summary>
    private const int TIME_DRAW_INTERVAL = 1000;
    /// <summary>
    /// Interval, in milliseconds, for tmMemory, which is the only timer fSetControl always enables.
    /// </summary>
    private const int TIM_TOTALMEMORY_UPDATE = 3000;
    private const int NUM_CHT_MAIN_MAX = 300;
    private const int NUM_CHT_MAIN_STEP = 10;
    /// <summary>
    /// Interval, in milliseconds, for tmBtnClick, which starts disabled.
    /// </summary>
    private const int TIM_BTNCLICK_INTERVAL = 300;
    private const int CHART_MAIN_GAPDEPTH = 700;
    private const int CHART_MAIN_DEPTH = 300;
    private const int CHAR_DEF_INCLINATION = 8;
    private const int CHAR_DEF_ROTATION = 9;
    //
    private const string APPLICATION = "PointPickViewer";
    private const string VERSION = "1.0.7";
    /// <summary>
    /// Built in fSetControl from APPLICATION and VERSION joined by a space; fSetTitleStatus appends
    /// status and debug markers to it.
    /// </summary>
    private string m_sAppTitle = "";
    /// <summary>
    /// Stays null unless a MonitorPath, Extension or Prefix argument is given; whichever of these
    /// comes first creates it, so readers such as fSetLogStartMode must check for null.
    /// </summary>
    private clsMonitorDirectryFunc CLS_MONITOR;
    /// <summary>
    /// Set only by a Debug=true argument; it switches on the resizable border, the debug group, the
    /// URI labels, memory display and the monitor timer.
    /// </summary>
    private bool m_bDebug = false;
    /// <summary>
    /// Set only by External=true; it decides between server start-up plus manual placement and a
    /// centered window.
    /// </summary>
    private bool m_bExternal = false;
    private bool m_bLogShow = false;
    /// <summary>
    /// Becomes true only when a MonitorPath argument is present.
    /// </summary>
    private bool m_bOnMonitor = false;
    private int m_iMainPlotMax;
    /// <summary>
    /// Both ends start as NaN, and lblRangeX_SetText receives the range in that state during
    /// fSetControl.
    /// </summary>
    private clsDblRange m_cMainXRange = new clsDblRange(double.NaN, double.NaN);
    private clsDblRange m_cMainYRange = new clsDblRange(double.NaN, double.NaN);
    private clsDblRange m_cMainColorRange = new clsDblRange(double.NaN, double.NaN);
    private bool m_bLogX = false;
    private bool m_bLogY = false;
    private Point m_posMouseCapture = new Point(0, 0);
    private bool m_bMouseOn = false;
    private int m_iOnInclination = 0;
    private int m_iOnRotation = 0;
    private double m_dPoint = 0d;
    private double m_dEntryPoint = 0d;
    private Point m_pLocation = new Point(0, 0);
    //
    private emOutputType m_emOutputType = emOutputType.NONE;
    private stFileInfo m_stLastOutput = new stFileInfo("", "");
    // OnTrace中のファイル名
    private List<string> m_arrOnTraceFile = new List<string>();
    //
    private bool m_bMonitorStop = false;
    //
    private string[] m_arrDoneFile;
    //
    private double m_dMainPlotColorStdDiv = 0d;
    private string m_sStatusMsg = "";
    private string m_sProcessName = "";
    private string m_sProcessMarshal = "";
    //
    private emGraphSwitch m_emGraphSwitch;
    private bool m_bTransmittanceEnable = false;
    //
    private int m_iDrawInterval = 10;
    private int m_iSelectIndex = -1;
    private int m_iSelectBefIndex = -1;
    //
    private clsPlotPointData m_cPointData = new clsPlotPointData();
    private List<clsPlotData> m_arrPlotData = new List<clsPlotData>();

    /// <summary>
    /// Null until fStartServer runs, which happens only for an external launch with both Process
    /// and Marshal given.
    /// </summary>
    private RemoteTrance.clsRemoteTraceServer CLS_SERVER = null;

    // 描画回数判定
    private int m_iDrawCount = 0;

    //
    private bool m_bSelectPlotOn = false;
    //
    private bool m_bRowEnter = false;
    private int m_iStepInclination = 0;
    private int m_iStepRotation = 0;
    private int m_iSlopeOnCount = 0;
    private bool m_bSlopeOn = false;
    private bool m_bPrcAction = false;
    private bool m_bAction = false;
    private bool m_bTrace = false;
    private bool m_bMonitor = false;
    //
    private PointF POINTPICK_PLT_AREA_PX_ST;
    private PointF POINTPICK_PLT_AREA_PX_LT;

    // 画面部品
    private IContainer components;
    private System.Windows.Forms.Timer tmDraw;
    private StatusStrip sttStatus;
    private ToolStripStatusLabel tsStatus;
    private ToolStripProgressBar tsProgress;
    private ToolStripStatusLabel tsMem;
    private System.Windows.Forms.Timer tmMemory;
    private System.Windows.Forms.Timer tmMonitor;
    private System.Windows.Forms.Timer tmBtnClick;
    private MenuStrip menuSt;
    private ToolStripMenuItem fileToolStripMenuItem;
    private ToolStripMenuItem openToolStripMenuItem;
    private ToolStripMenuItem outputToolStripMenuItem;
    private ToolStripMenuItem outputPointPickDataToolStripMenuItem;
    private ToolStripMenuItem closeToolStripMenuItem;
    private Panel pnlBack;
    private Panel pnlMainSetting;
    private Button btnCloseSetting;
    private NumericUpDown ntbRangeLast;
    private Label label7;
    private NumericUpDown ntbRangeStart;
    private Label label6;
    private Button btnSetSetting;
    private NumericUpDown ntbPlotMax;
    private Label label8;
    private GroupBox grpDebug;
    private DataGridView dgvColorTable;
    private DataGridViewImageColumn clClr;
    private DataGridViewTextBoxColumn clR;
    private DataGridViewTextBoxColumn clG;
    private DataGridViewTextBoxColumn clB;
    private TextBox txtDebug;
    private Label label4;
    private NumericUpDown ntbDebugPoint;
    private Label label3;
    private Label lblDebugFileNum;
    private DataGridView dgvDebugSendData;
    private DataGridViewTextBoxColumn clDbNo;
    private DataGridViewTextBoxColumn clDbFile;
    private Label label2;
    private Button btnDebugSend;
    private ComboBox cmbDebugCommand;
    private Panel pnlChart;
    private SplitContainer splitChart;
    private CheckBox ckbLogX;
    private Label lblRangeX;
    private Label label10;
    private Button btnOpenSetting;
    private Label lblPlotMax;
    private Label label11;
    private Panel pnlSlope;
    private Label lblTotalPoint;
    private Button btnRight;
    private Button btnLeft;
    private Button btnDown;
    private Button btnUp;
    private Label lblInclination;
    private Label lblRotation;
    private Label lblMainNext;
    private Label lblMainPrev;
    private Label lblMainTitle;
    private Chart chtMain;
    private Panel pnlPointSet;
    private Button btnOutput;
    private NumericUpDown ntbPoint;
    private Label label9;
    private Button btnSetPoint;
    private Chart chtPointPick;
    private Label lblPoint;
    private Label lblH_Point;
    private Button btnLog;
    private Panel pnlInfo;
    private Label lblH_Pid;
    private Label lblPid;
    private Label lblH_DrawCount;
    private Label lblDrawCount;
    private Label lblH_ProcessUri;
    private Label lblProcessUri;
    private Label lblOutputType;
    private Label lblH_OutputType;
    private Label lblFileNum;
    private Button btnLogClear;
    private Label label1;
    private TextBox txtLog;
    private GroupBox grpDetail;
    private Label lblFileId;
    private Label lblFile;
    private Label lblH_I;
    private Label lblI;
    private Label lblH_Q;
    private Label lblQ;
    private Panel pnlAction;
    private Label lblActionMessage;
    private DataGridView dgvFileList;
    private DataGridViewTextBoxColumn clNo;
    private DataGridViewTextBoxColumn clFile;
    private Button btnResetRange;
    private Panel pnlAtention;
    private Button btnAtentionClose;
    private Label lblAtention;
    private DataGridView dgvAtentionItem;
    private DataGridViewTextBoxColumn dgInfoFile;
    private CheckBox ckbLogY;
    private Panel pnlGraphSwitch;
    private CheckBox ckbSwitchTransmittance;
    private CheckBox ckbSwitchPointPick;
    private Label lblH_Transmittance;
    private Label lblTransmittance;
    private Button btnReset;
    private ToolStripMenuItem output3dPlotDataToolStripMenuItem;
    private Button btn3dOutput;

    public fmMain(string[] args)
    {
      // Must run first, since every later step reads or changes designer-created controls.
      InitializeComponent();

      // パラメータ処理
      if (args.Length != 0)
      {
        // Parsed before anything else so that m_bExternal, m_bDebug, the process names and the
        // monitor settings are known to the steps below.
        fSetStartingMode(args);
      }

      if (m_bExternal)
      {
        // The server needs both values; if either argument is missing or empty, no server is
        // created and CLS_SERVER stays null.
        if (m_sProcessName.Length > 0 && m_sProcessMarshal.Length > 0)
        {
          fStartServer(m_sProcessName, m_sProcessMarshal);
        }

      
        //
        // Windows のレイアウトでスクリーン座標を基準にしている可能性があるので
        // スクリーン座標のまま表示位置に使う
        Point pClient = m_pLocation;
        // The Location argument is taken as screen coordinates and assigned to Location as is.
        // Moving this after fInit, which calls Show, would make
        // the form appear at the default position first.
        StartPosition = FormStartPosition.Manual;
        this.Location = pClient;
      }
      else
      {
        // Without External=true, any parsed Location argument is ignored and the window is
        // centered.
        StartPosition = FormStartPosition.CenterScreen;
      }

      // fInit ends by showing the form, so StartPosition and Location must already be set by this
      // point.
      fInit();
    }
    //----- End of PointPickViewer::fmMain::fmMain() ----- 




    /// <summary>
    /// PointPick座標サーバ開始
    /// </summary>
    /// <param name="sProcess"></param>
    /// <param name="sMarshal"></param>
    private void fStartServer(string sProcess, string sMarshal)
    {
      // A second call keeps the existing server and its single event subscription.
      if (CLS_SERVER != null)
      {
        return;
      }
      CLS_SERVER = new RemoteTrance.clsRemoteTraceServer(sProcess, sMarshal);
      // Removing before adding ensures the handler is attached exactly once; removing a handler
      // that is not attached does nothing.
      CLS_SERVER.FileInfo.OnTrance -= clsFileInfo_OnTrance;
      CLS_SERVER.FileInfo.OnTrance += clsFileInfo_OnTrance;
    }
    //----- End of PointPickViewer::fmMain::fStartServer() -----






    /// <summary>
    /// 初期化
    /// </summary>
    private void fInit()
    {
      clsColorInfo cMin = new clsColorInfo(255, 255, 255, 0);
      clsColorInfo cMax = new clsColorInfo(255, 255, 0, 25);
      clsColorInfo cAvg = new clsColorInfo(255, 100, 100, 100);
      // The three clsColorInfo objects are passed in the order cMin, cMax, cAvg, together with the
      // table mode Type09.
      CLS_COLORTABLE.createColorTable(20, 15, cMin, cMax, cAvg, null, emColorTableMode.Type09, false, false);

      // 
      fSetControl();

      // TabIndex 再設定
      fSetTabIndex();

      // ZOrder 制御
      fSetCtrlZOrder();

      // イベント処理追加
      fInitEvent();

      //----------------------------
      fInitChartMain();
      // Both charts are initialized after fInitEvent, so their setup runs with event handlers
      // already attached.
      fInitChartPointPick();


      // 起動時ログ表示
      fSetLogStartMode();

      // 傾斜表示
      lblSlope_SetText();

      // Action 非表示
      pnlAction_SetVisible(false, "");

      // Attention 非表示
      pnlAtention_SetVisible(false, "", null);


      // Show is called from inside the constructor, so the window is visible before the
      // constructor returns.
      ShowInTaskbar = true;
      Show();
      Activate();        // フォーカスを強制的に移す。

      return;
    }
    //----- End of PointPickViewer::fmMain::fInit() -----




    /// <summary>
    /// パラメータ設定
    /// </summary>
    /// <param name="args"></param>
    private void fSetStartingMode(string[] args)
    {
      // Both flags are reset first, so an External or Debug argument with any value other than
      // "true" leaves them false.
      string sWk = "";
      m_bDebug = false;
      //
      m_bExternal = false;
      //
      foreach (string s in args)
      {
        // Keys are matched at the start of each argument and are case-sensitive; unknown arguments
        // are skipped, and a repeated key overwrites the earlier value.
        if (Regex.IsMatch(s, @"^External="))
        {
          sWk = s.Replace("External=", "").Trim();
          // The value is lowercased before comparison, so "External=TRUE" also enables external
          // mode.
          sWk = sWk.ToLower();
          if (sWk.Equals("true"))
          {
            m_bExternal = true;
          }
        }
        else if (Regex.IsMatch(s, @"^Process="))
        {
          sWk = s.Replace("Process=", "").Trim();
          m_sProcessName = sWk;
        }
        else if (Regex.IsMatch(s, @"^Marshal="))
        {
          sWk = s.Replace("Marshal=", "").Trim();
          m_sProcessMarshal = sWk;
        }
        else if (Regex.IsMatch(s, @"^Location="))
        {
          sWk = s.Replace("Location=", "").Trim();
          // fGetLocation turns "X,Y" into a Point, for example "100,200" becomes (100,200).
          m_pLocation = fGetLocation(sWk);
        }
        else if (Regex.IsMatch(s, @"^Interval="))
        {
          sWk = s.Replace("Interval=", "").Trim();
          if (!int.TryParse(sWk, out m_iDrawInterval))
          {
            m_iDrawInterval = -1;
          }
        }
        else if (Regex.IsMatch(s, @"^MonitorPath="))
        {
          sWk = s.Replace("MonitorPath=", "").Trim();
          if (CLS_MONITOR == null)
          {
            // Created lazily so that the MonitorPath, Extension and Prefix arguments can arrive in
            // any order and still share one monitor object.
            CLS_MONITOR = new clsMonitorDirectryFunc();
          }
          CLS_MONITOR.MonitorPath = sWk;
          m_bOnMonitor = true;
        }
        else if (Regex.IsMatch(s, @"^Extension="))
        {
          sWk = s.Replace("Extension=", "").Trim();
          // The list is split on commas without trimming each entry, so "bmp,png" yields two
          // entries and "bmp, png" keeps the leading space on the second.
          var arr = sWk.Split(',');
          if (CLS_MONITOR == null)
          {
            CLS_MONITOR = new clsMonitorDirectryFunc();
          }
          CLS_MONITOR.setFileExtension(arr);
        }
        else if (Regex.IsMatch(s, @"^Prefix="))
        {
          sWk = s.Replace("Prefix=", "").Trim();
          var arr = sWk.Split(',');
          if (CLS_MONITOR == null)
          {
            CLS_MONITOR = new clsMonitorDirectryFunc();
          }
          CLS_MONITOR.setFilePrefix(arr);
        }
        else if (Regex.IsMatch(s, @"^Debug="))
        {
          sWk = s.Replace("Debug=", "").Trim();
          sWk = sWk.ToLower();
          if (sWk.Equals("true"))
          {
            m_bDebug = true;
          }
        }
      }
    }
    //----- End of PointPickViewer::fmMain::fSetStartingMode() -----




    /// <summary>
    /// 起動メッセージ出力
    /// </summary>
    private void fSetLogStartMode()
    {
      // Builds a multi-line summary of the parsed arguments and appends it to the log; fInit calls
      // it after fSetControl has cleared txtLog, so the summary is what remains.
      string sMonitorPath = "";
      string sMonitorPrefix = "";
      string sMonitorExtension = "";
      if (CLS_MONITOR != null)
      {
        sMonitorPath = CLS_MONITOR.MonitorPath;
        if (CLS_MONITOR.Extension.Length != 0)
        {
          // Joins entries with commas, for example {"bmp","png"} becomes "bmp,png"; an empty array
          // leaves an empty string.
          foreach (string s in CLS_MONITOR.Extension)
          {
            if (sMonitorExtension.Length > 0)
            {
              sMonitorExtension += ",";
            }
            sMonitorExtension += s;
          }
        }
        if (CLS_MONITOR.Prefix.Length != 0)
        {
          foreach (string s in CLS_MONITOR.Prefix)
          {
            if (sMonitorPrefix.Length > 0)
            {
              sMonitorPrefix += ",";
            }
            sMonitorPrefix += s;
          }
        }
      }
      string s_mes = "Start --> \r\n";
      s_mes += " -External=" + m_bExternal.ToString() + ", ";
      s_mes += "Location=" + m_pLocation.ToString() + "\r\n";
      s_mes += " -Process=" + m_sProcessName + ", ";
      s_mes += "Marshal=" + m_sProcessMarshal + "\r\n";
      s_mes += " -MonitorPath=" + sMonitorPath + "\r\n";
      s_mes += " -Extension=" + sMonitorExtension + ", ";
      s_mes += "Prefix=" + sMonitorPrefix + "\r\n";
      s_mes += " -Intarval=" + m_iDrawInterval.ToString() + ", ";
      s_mes += "Debug=" + m_bDebug.ToString() + "\r\n";
      txtLog_SetLog(s_mes);
    }
    //----- End of PointPickViewer::fmMain::fSetLogStartMode() -----




    // デバッグモード時コントロール設定
    private void fSetControlDebug()
    {
      // The setting changes are bracketed by BeginUpdate and EndUpdate from clsGuiUtil, called on
      // the form itself.
      clsImgAggrPrj.clsGuiUtil.BeginUpdate(this);

      fSetTitleStatus("");

      FormBorderStyle = FormBorderStyle.Sizable;
      grpDebug.Enabled = true;
      dgvDebugSendData.AllowDrop = true;
      dgvDebugSendData.Enabled = true;

      lblH_ProcessUri.Visible = true;
      lblProcessUri.Visible = true;

      tsMem.Visible = true;

      tmMonitor.Enabled = true;

      clsImgAggrPrj.clsGuiUtil.EndUpdate(this);
    }
    //----- End of PointPickViewer::fmMain::fSetControlDebug() -----





    /// <summary>
    /// 表題情報表示
    /// </summary>
    /// <param name="sStatus">
    /// 状態表示
    /// 空文字なら状態表示なし
    /// </param>
    private void fSetTitleStatus(string sStatus = "")
    {
      // For example, a status of "Busy" in debug mode produces "PointPickViewer 1.0.7 [Busy] -
      // DEBUG"; an empty status adds no brackets.
      string sWk = m_sAppTitle;
      if (sStatus.Length > 0)
      {
        sWk += " [" + sStatus + "]";
      }
      if (m_bDebug)
      {
        sWk += " - DEBUG";
      }
      this.Text = sWk;
      // Repaints immediately, so the new title appears even while a long operation blocks the
      // message loop.
      this.Refresh();            // リフレッシュ
    }
    //----- End of PointPickViewer::fmMain::fSetTitleStatus() -----
    



    /// <summary>
    /// コントロール設定
    /// </summary>
    private void fSetControl()
    {
      // アプリケーションタイトル
      m_sAppTitle = APPLICATION + " " + VERSION;
      // The application title has to be built just above, before this call, or the title bar would
      // show only the status parts.
      fSetTitleStatus("");

      // 文字列色初期化
      fInitStringColor();

      // ログ表示は初期値ON
      m_bLogShow = true;
      form_ShowLog();

      //
      FormBorderStyle = FormBorderStyle.FixedSingle;
      // デバッグ時変更
      if (m_bDebug)
      {
        // FixedSingle is the default; debug mode alone allows resizing.
        FormBorderStyle = FormBorderStyle.Sizable;
      }

      //
      // pnlAction 位置初期化
      pnlAction.Left = (this.Width - pnlAction.Width) / 2;
      // Centers the panel horizontally on the form and vertically over splitChart; for example, a
      // form width of 820 and a panel width of 400 give Left = 210.
      pnlAction.Top = splitChart.Top + (splitChart.Height - pnlAction.Height) / 2;
      lblActionMessage.Top = (pnlAction.Height - lblActionMessage.Height) / 2;

      //
      // pnlAtention 位置初期化
      pnlAtention.Left = this.Width - 30 - pnlAtention.Width;
      pnlAtention.Top = this.Height - 150 - pnlAtention.Height;
      btnAtentionClose.Left = (pnlAtention.Width - btnAtentionClose.Width) / 2;
      btnAtentionClose.Top = pnlAtention.Height - 5 - btnAtentionClose.Height;

      
      //
      lblTotalPoint.Text = "";
      lblTotalPoint.Visible = true;
      lblOutputType.Left = lblH_OutputType.Left + lblH_OutputType.Width + 2;
      lblPoint.Left = lblH_Point.Left + lblH_Point.Width + 2;
      // Starts the pick information with output type NONE and value 0.
      fSetPickInfo(emOutputType.NONE, 0d, true);

      //
      // ファイル一覧の見出し設定
      dgvFileList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

      //
      // Point 取得時の設定
      ntbPoint.DecimalPlaces = 7;                                       //少数点以下の桁数の設定
      // With decimal.MaxValue as the maximum, the only range rule left is that values cannot be
      // negative.
      ntbPoint.Maximum = decimal.MaxValue;                              //入力できる最大値の設定
      ntbPoint.Minimum = 0M;                                            //入力できる最小値の設定
      // The step is built from the decimal constructor's four-int bit layout rather than a
      // literal.
      ntbPoint.Increment = new decimal(new int[] { 1, 0, 0, 131072 });  // インクリメントの設定
      ntbPoint.Value = 0M;

      // Point デバッグ送信時の設定
      ntbDebugPoint.DecimalPlaces = 7;                                       //少数点以下の桁数の設定
      ntbDebugPoint.Maximum = decimal.MaxValue;                              //入力できる最大値の設定
      ntbDebugPoint.Minimum = 0M;                                            //入力できる最小値の設定
      ntbDebugPoint.Value = 0M;


      // Main グラフ設定
      ntbPlotMax.DecimalPlaces = 0;
      ntbPlotMax.Maximum = decimal.MaxValue;                              //入力できる最大値の設定
      ntbPlotMax.Minimum = 0M;                                            //入力できる最小値の設定
      ntbPlotMax.Increment = new decimal(new int[] { 1, 0, 0, 0 });       // インクリメントの設定
      // The initial value of 300 is read back into m_iMainPlotMax further below, so the field and
      // the control start in agreement.
      ntbPlotMax.Value = 300;
      
      //
      ntbRangeStart.DecimalPlaces = 5;
      ntbRangeStart.Maximum = decimal.MaxValue;                              //入力できる最大値の設定
      ntbRangeStart.Minimum = 0M;                                            //入力できる最小値の設定
      ntbRangeStart.Increment = new decimal(new int[] { 1, 0, 0, 131072 });  // インクリメントの設定
      ntbRangeStart.Value = 0M;
      //
      ntbRangeLast.DecimalPlaces = 5;
      ntbRangeLast.Maximum = decimal.MaxValue;                              //入力できる最大値の設定
      ntbRangeLast.Minimum = 0M;                                            //入力できる最小値の設定
      ntbRangeLast.Increment = new decimal(new int[] { 1, 0, 0, 131072 });  // インクリメントの設定
      ntbRangeLast.Value = 0M;

      //
      // Action パネル表示
      pnlAction_SetVisible(true, ""); // 未取得メッセージ表示


      // ファイル一覧表示開始
      dgvFileList.AllowDrop = true;
      dgvFileList.Enabled = true;

      //
      string sUri = DEF_STR;
      // The server's URI is used when one exists; otherwise the placeholder stays. When a process
      // name is set, "/" and the marshal name are appended, so with no server the label reads
      // "---/" followed by the marshal name.
      if ((CLS_SERVER != null) && (CLS_SERVER.ProcessUri.Length > 0))
      {
        sUri = CLS_SERVER.ProcessUri;
      }
      if (m_sProcessName.Length > 0)
      {
        sUri = sUri + "/" + m_sProcessMarshal;
      }
      lblProcessUri.Text = sUri;
      lblH_ProcessUri.Visible = m_bDebug;
      lblProcessUri.Visible = m_bDebug;

      // Main グラフ設定
      m_iMainPlotMax = (int)(ntbPlotMax.Value);
      lblPlotMax_SetText(m_iMainPlotMax);
      lblRangeX_SetText(m_cMainXRange, true);


      // メモリー使用量表示は初期値非表示
      tsMem.Visible = m_bDebug;

      // デバッグ送信情報リセット
      grpDebug.Enabled = m_bDebug;
      clsImgAggrPrj.clsGuiUtil.dgv_Clear(dgvDebugSendData);
      clsImgAggrPrj.clsGuiUtil.lblFileNum_SetText(lblDebugFileNum, 0, true);

      // プロセス情報
      Process proc = Process.GetCurrentProcess();
      // Only the process id is kept; the Process object is released right away.
      string sProcessId = proc.Id.ToString();
      proc.Close();
      proc.Dispose();
      lblPid.Text = sProcessId;


      // デバッグコマンド情報リセット
      cmbDebugCommand_SetItem();
      // Clearing the selection and showing the placeholder means no debug command is chosen at
      // start-up.
      cmbDebugCommand.SelectedIndex = -1;
      cmbDebugCommand.Text = DEF_STR;
      lblDrawCount_Set(0, true);


      // ステータス表示リセット
      fSetStatuslbl("");
      fSetTotalMem(DEF_STR);
      tsProgress_Visible(false);

      // デバッグ送信一覧リセット
      clsImgAggrPrj.clsGuiUtil.dgv_Clear(dgvDebugSendData);

      // インターバル指定によるタイマー設定
      tmDraw.Interval = TIME_DRAW_INTERVAL;
      tmDraw.Enabled = false;
      tmMemory.Interval = TIM_TOTALMEMORY_UPDATE;
      tmMemory.Enabled = true;
      tmMonitor.Interval = TIME_DRAW_INTERVAL;
      tmMonitor.Enabled = m_bDebug;
      tmBtnClick.Interval = TIM_BTNCLICK_INTERVAL;
      tmBtnClick.Enabled = false;


      // 座標取得情報リセット
      clsImgAggrPrj.clsGuiUtil.lblFileNum_SetText(lblFileNum, dgvFileList, 0, true);
      lblH_Q_SetText(emOutputType.NONE, true);

      fSetDetailInfo(-1);
      lblMainPrev.Cursor = Cursors.Hand;
      lblMainNext.Cursor = Cursors.Hand;


      // Reset to "no channel" before fSetMainInfo, so the main info is shown for an empty
      // selection.
      m_iShowMainChIndex = -1;
      fSetMainInfo();
      pnlSlope_SetVisible(false);
      // The check boxes are synchronized with the log-scale flags, which both start false.
      ckbLogX.Checked = m_bLogX;
      ckbLogY.Checked = m_bLogY;

      // 操作表示テキスト
      txtLog.Text = "";
      txtDebug.Text = "";

      // 色テーブル情報
      dgvColorTable_SetAll();

      // Both check boxes start checked, and the enum is set to Both to match them.
      ckbSwitchPointPick.Checked = true;
      ckbSwitchTransmittance.Checked = true;
      m_emGraphSwitch = emGraphSwitch.Both;
    }
    //----- End of PointPickViewer::fmMain::fSetControl() -----




    // TabIndex 制御設定を再定義
    private void
    fSetTabIndex()
    {
      // Each block restarts at 0 because TabIndex orders a control only among the siblings of its
      // own parent container.
      int itab = 0;
      // 最前面
      btn3dOutput.TabIndex = itab++;
      btnLog.TabIndex = itab++;
      splitChart.TabIndex = itab++;
      ckbLogY.TabIndex = itab++;
      btnOpenSetting.TabIndex = itab++;
      pnlSlope.TabIndex = itab++;
      pnlMainSetting.TabIndex = itab++;
      ckbLogX.TabIndex = itab++;
      pnlGraphSwitch.TabIndex = itab++;
      pnlPointSet.TabIndex = itab++;
      dgvFileList.TabIndex = itab++;
      grpDebug.TabIndex = itab++;
      // 傾斜操作
      itab = 0;
      btnUp.TabIndex = itab++;
      btnLeft.TabIndex = itab++;
      btnDown.TabIndex = itab++;
      btnRight.TabIndex = itab++;
      btnReset.TabIndex = itab++;
      // メイン設定
      itab = 0;
      btnCloseSetting.TabIndex = itab++;
      ntbPlotMax.TabIndex = itab++;
      ntbRangeStart.TabIndex = itab++;
      ntbRangeLast.TabIndex = itab++;
      btnResetRange.TabIndex = itab++;
      btnSetSetting.TabIndex = itab++;
      // グラフ切り替え
      itab = 0;
      ckbSwitchPointPick.TabIndex = itab++;
      ckbSwitchTransmittance.TabIndex = itab++;
      // ポイントピック設定
      itab = 0;
      ntbPoint.TabIndex = itab++;
      btnSetPoint.TabIndex = itab++;
      btnOutput.TabIndex = itab++;
      // デバッグ設定
      itab = 0;
      cmbDebugCommand.TabIndex = itab++;
      btnDebugSend.TabIndex = itab++;
      ntbDebugPoint.TabIndex = itab++;
      dgvDebugSendData.TabIndex = itab++;
    }
    //----- End of PointPickViewer::fmMain::fSetTabIndex() -----




    // 表示位置の取得
    private Point fGetLocation(string sLocation)
    {
      // "X,Y" 文字列から座標への変換
      string[] arr = sLocation.Split(',');
      // Missing or unparsable parts default to 0, for example "100" gives (100,0) and "abc,50"
      // gives (0,50).
      int iX = 0;
      int iY = 0;
      int iWk = 0;
      // Split always returns at least one element, so arr[0] exists even for an empty string,
      // which then fails to parse and leaves X at 0.
      if (int.TryParse(arr[0], out iWk) == true)
      {
        iX = iWk;
      }
      if (arr.Length > 1 && int.TryParse(arr[1], out iWk) == true)
      {
        iY = iWk;
      }
      return new Point(iX, iY);
    }
    //----- End of PointPickViewer::fmMain::fGetLocation() -----;



    // Z成分制御
    private void
    fSetCtrlZOrder()
    {
      // 前面にしたいものは、ここで記述
      pnlMainSetting.BringToFront();
      pnlAtention.BringToFront();
      pnlAction.BringToFront();
      
      // 背面にしたいものは、画面デザイン上で操作
    }
    //----- End of PointPickViewer::fmMain::fSetCtrlZOrder() -----
  }
}

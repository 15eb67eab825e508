namespace PointPickViewer
{
  partial class fmMain
  {
    #region Windows フォーム デザイナーで生成されたコード

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。
    /// Events are wired in fInitEvent, not here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.menuSt = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.outputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.outputPointPickDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.output3dPlotDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.sttStatus = new System.Windows.Forms.StatusStrip();
      this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
      this.tsMem = new System.Windows.Forms.ToolStripStatusLabel();
      this.pnlBack = new System.Windows.Forms.Panel();
      this.pnlChart = new System.Windows.Forms.Panel();
      this.splitChart = new System.Windows.Forms.SplitContainer();
      this.lblMainTitle = new System.Windows.Forms.Label();
      this.lblMainPrev = new System.Windows.Forms.Label();
      this.lblMainNext = new System.Windows.Forms.Label();
      this.chtMain = new System.Windows.Forms.DataVisualization.Charting.Chart();
      this.btnOpenSetting = new System.Windows.Forms.Button();
      this.label11 = new System.Windows.Forms.Label();
      this.lblPlotMax = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.lblRangeX = new System.Windows.Forms.Label();
      this.ckbLogX = new System.Windows.Forms.CheckBox();
      this.ckbLogY = new System.Windows.Forms.CheckBox();
      this.pnlSlope = new System.Windows.Forms.Panel();
      this.btnUp = new System.Windows.Forms.Button();
      this.btnDown = new System.Windows.Forms.Button();
      this.btnLeft = new System.Windows.Forms.Button();
      this.btnRight = new System.Windows.Forms.Button();
      this.btnReset = new System.Windows.Forms.Button();
      this.lblInclination = new System.Windows.Forms.Label();
      this.lblRotation = new System.Windows.Forms.Label();
      this.lblTotalPoint = new System.Windows.Forms.Label();
      this.chtPointPick = new System.Windows.Forms.DataVisualization.Charting.Chart();
      this.lblH_Point = new System.Windows.Forms.Label();
      this.lblPoint = new System.Windows.Forms.Label();
      this.pnlPointSet = new System.Windows.Forms.Panel();
      this.label9 = new System.Windows.Forms.Label();
      this.ntbPoint = new System.Windows.Forms.NumericUpDown();
      this.btnSetPoint = new System.Windows.Forms.Button();
      this.btnOutput = new System.Windows.Forms.Button();
      this.pnlGraphSwitch = new System.Windows.Forms.Panel();
      this.ckbSwitchPointPick = new System.Windows.Forms.CheckBox();
      this.ckbSwitchTransmittance = new System.Windows.Forms.CheckBox();
      this.pnlMainSetting = new System.Windows.Forms.Panel();
      this.label8 = new System.Windows.Forms.Label();
      this.ntbPlotMax = new System.Windows.Forms.NumericUpDown();
      this.label6 = new System.Windows.Forms.Label();
      this.ntbRangeStart = new System.Windows.Forms.NumericUpDown();
      this.label7 = new System.Windows.Forms.Label();
      this.ntbRangeLast = new System.Windows.Forms.NumericUpDown();
      this.btnResetRange = new System.Windows.Forms.Button();
      this.btnSetSetting = new System.Windows.Forms.Button();
      this.btnCloseSetting = new System.Windows.Forms.Button();
      this.btn3dOutput = new System.Windows.Forms.Button();
      this.btnLog = new System.Windows.Forms.Button();
      this.pnlInfo = new System.Windows.Forms.Panel();
      this.lblH_OutputType = new System.Windows.Forms.Label();
      this.lblOutputType = new System.Windows.Forms.Label();
      this.lblH_Pid = new System.Windows.Forms.Label();
      this.lblPid = new System.Windows.Forms.Label();
      this.lblH_DrawCount = new System.Windows.Forms.Label();
      this.lblDrawCount = new System.Windows.Forms.Label();
      this.lblH_ProcessUri = new System.Windows.Forms.Label();
      this.lblProcessUri = new System.Windows.Forms.Label();
      this.lblFileNum = new System.Windows.Forms.Label();
      this.dgvFileList = new System.Windows.Forms.DataGridView();
      this.clNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.clFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.grpDetail = new System.Windows.Forms.GroupBox();
      this.lblFileId = new System.Windows.Forms.Label();
      this.lblFile = new System.Windows.Forms.Label();
      this.lblH_Q = new System.Windows.Forms.Label();
      this.lblQ = new System.Windows.Forms.Label();
      this.lblH_I = new System.Windows.Forms.Label();
      this.lblI = new System.Windows.Forms.Label();
      this.lblH_Transmittance = new System.Windows.Forms.Label();
      this.lblTransmittance = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.btnLogClear = new System.Windows.Forms.Button();
      this.txtLog = new System.Windows.Forms.TextBox();
      this.grpDebug = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.cmbDebugCommand = new System.Windows.Forms.ComboBox();
      this.btnDebugSend = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.ntbDebugPoint = new System.Windows.Forms.NumericUpDown();
      this.label4 = new System.Windows.Forms.Label();
      this.lblDebugFileNum = new System.Windows.Forms.Label();
      this.dgvDebugSendData = new System.Windows.Forms.DataGridView();
      this.clDbNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.clDbFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.txtDebug = new System.Windows.Forms.TextBox();
      this.dgvColorTable = new System.Windows.Forms.DataGridView();
      this.clClr = new System.Windows.Forms.DataGridViewImageColumn();
      this.clR = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.clG = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.clB = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.pnlAction = new System.Windows.Forms.Panel();
      this.lblActionMessage = new System.Windows.Forms.Label();
      this.pnlAtention = new System.Windows.Forms.Panel();
      this.lblAtention = new System.Windows.Forms.Label();
      this.dgvAtentionItem = new System.Windows.Forms.DataGridView();
      this.dgInfoFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnAtentionClose = new System.Windows.Forms.Button();
      this.tmDraw = new System.Windows.Forms.Timer(this.components);
      this.tmMemory = new System.Windows.Forms.Timer(this.components);
      this.tmMonitor = new System.Windows.Forms.Timer(this.components);
      this.tmBtnClick = new System.Windows.Forms.Timer(this.components);
      this.menuSt.SuspendLayout();
      this.sttStatus.SuspendLayout();
      this.pnlBack.SuspendLayout();
      this.pnlChart.SuspendLayout();
      this.pnlSlope.SuspendLayout();
      this.pnlPointSet.SuspendLayout();
      this.pnlGraphSwitch.SuspendLayout();
      this.pnlMainSetting.SuspendLayout();
      this.pnlInfo.SuspendLayout();
      this.grpDetail.SuspendLayout();
      this.grpDebug.SuspendLayout();
      this.pnlAction.SuspendLayout();
      this.pnlAtention.SuspendLayout();
      this.splitChart.Panel1.SuspendLayout();
      this.splitChart.Panel2.SuspendLayout();
      this.splitChart.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ntbPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ntbPlotMax)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ntbRangeStart)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ntbRangeLast)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvFileList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ntbDebugPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvDebugSendData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvColorTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvAtentionItem)).BeginInit();
      this.SuspendLayout();
      // 
      // menuSt
      // 
      this.menuSt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
      this.menuSt.Location = new System.Drawing.Point(0, 0);
      this.menuSt.Name = "menuSt";
      this.menuSt.Size = new System.Drawing.Size(804, 24);
      this.menuSt.Text = "menuSt";
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.outputToolStripMenuItem,
            this.closeToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Text = "&File";
      // 
      // openToolStripMenuItem
      // 
      this.openToolStripMenuItem.Name = "openToolStripMenuItem";
      this.openToolStripMenuItem.Text = "&Open...";
      // 
      // outputToolStripMenuItem
      // 
      this.outputToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.outputPointPickDataToolStripMenuItem,
            this.output3dPlotDataToolStripMenuItem});
      this.outputToolStripMenuItem.Name = "outputToolStripMenuItem";
      this.outputToolStripMenuItem.Text = "O&utput";
      // 
      // outputPointPickDataToolStripMenuItem
      // 
      this.outputPointPickDataToolStripMenuItem.Name = "outputPointPickDataToolStripMenuItem";
      this.outputPointPickDataToolStripMenuItem.Text = "Point pick data...";
      // 
      // output3dPlotDataToolStripMenuItem
      // 
      this.output3dPlotDataToolStripMenuItem.Name = "output3dPlotDataToolStripMenuItem";
      this.output3dPlotDataToolStripMenuItem.Text = "3D plot data...";
      // 
      // closeToolStripMenuItem
      // 
      this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
      this.closeToolStripMenuItem.Text = "&Close";
      // 
      // sttStatus
      // 
      this.sttStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatus,
            this.tsProgress,
            this.tsMem});
      this.sttStatus.Location = new System.Drawing.Point(0, 668);
      this.sttStatus.Name = "sttStatus";
      this.sttStatus.Size = new System.Drawing.Size(804, 22);
      this.sttStatus.Text = "sttStatus";
      // 
      // tsStatus
      // 
      this.tsStatus.Name = "tsStatus";
      this.tsStatus.Spring = true;
      this.tsStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.tsStatus.Size = new System.Drawing.Size(480, 17);
      // 
      // tsProgress
      // 
      this.tsProgress.Name = "tsProgress";
      this.tsProgress.Size = new System.Drawing.Size(150, 16);
      // 
      // tsMem
      // 
      this.tsMem.Name = "tsMem";
      this.tsMem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.tsMem.Size = new System.Drawing.Size(150, 17);
      // 
      // pnlBack
      // 
      this.pnlBack.Controls.Add(this.pnlAction);
      this.pnlBack.Controls.Add(this.pnlAtention);
      this.pnlBack.Controls.Add(this.pnlMainSetting);
      this.pnlBack.Controls.Add(this.pnlChart);
      this.pnlBack.Controls.Add(this.btn3dOutput);
      this.pnlBack.Controls.Add(this.btnLog);
      this.pnlBack.Controls.Add(this.pnlInfo);
      this.pnlBack.Controls.Add(this.lblFileNum);
      this.pnlBack.Controls.Add(this.dgvFileList);
      this.pnlBack.Controls.Add(this.grpDetail);
      this.pnlBack.Controls.Add(this.label1);
      this.pnlBack.Controls.Add(this.btnLogClear);
      this.pnlBack.Controls.Add(this.txtLog);
      this.pnlBack.Controls.Add(this.grpDebug);
      this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBack.Location = new System.Drawing.Point(0, 24);
      this.pnlBack.Name = "pnlBack";
      this.pnlBack.Size = new System.Drawing.Size(804, 644);
      // 
      // pnlChart
      // 
      this.pnlChart.Controls.Add(this.splitChart);
      this.pnlChart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlChart.Location = new System.Drawing.Point(5, 5);
      this.pnlChart.Name = "pnlChart";
      this.pnlChart.Size = new System.Drawing.Size(555, 634);
      // 
      // splitChart
      // 
      this.splitChart.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitChart.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitChart.Location = new System.Drawing.Point(0, 0);
      this.splitChart.Name = "splitChart";
      this.splitChart.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitChart.Panel1
      // 
      this.splitChart.Panel1.Controls.Add(this.pnlSlope);
      this.splitChart.Panel1.Controls.Add(this.lblTotalPoint);
      this.splitChart.Panel1.Controls.Add(this.lblMainPrev);
      this.splitChart.Panel1.Controls.Add(this.lblMainNext);
      this.splitChart.Panel1.Controls.Add(this.lblMainTitle);
      this.splitChart.Panel1.Controls.Add(this.btnOpenSetting);
      this.splitChart.Panel1.Controls.Add(this.label11);
      this.splitChart.Panel1.Controls.Add(this.lblPlotMax);
      this.splitChart.Panel1.Controls.Add(this.label10);
      this.splitChart.Panel1.Controls.Add(this.lblRangeX);
      this.splitChart.Panel1.Controls.Add(this.ckbLogX);
      this.splitChart.Panel1.Controls.Add(this.ckbLogY);
      this.splitChart.Panel1.Controls.Add(this.chtMain);
      // 
      // splitChart.Panel2
      // 
      this.splitChart.Panel2.Controls.Add(this.lblH_Point);
      this.splitChart.Panel2.Controls.Add(this.lblPoint);
      this.splitChart.Panel2.Controls.Add(this.pnlPointSet);
      this.splitChart.Panel2.Controls.Add(this.pnlGraphSwitch);
      this.splitChart.Panel2.Controls.Add(this.chtPointPick);
      this.splitChart.Size = new System.Drawing.Size(553, 632);
      this.splitChart.SplitterDistance = 390;
      // 
      // btnOpenSetting
      // 
      this.btnOpenSetting.Location = new System.Drawing.Point(5, 3);
      this.btnOpenSetting.Name = "btnOpenSetting";
      this.btnOpenSetting.Size = new System.Drawing.Size(22, 22);
      this.btnOpenSetting.Text = "...";
      this.btnOpenSetting.UseVisualStyleBackColor = true;
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(32, 8);
      this.label11.Name = "label11";
      this.label11.Text = "Plot max:";
      // 
      // lblPlotMax
      // 
      this.lblPlotMax.AutoSize = true;
      this.lblPlotMax.Location = new System.Drawing.Point(88, 8);
      this.lblPlotMax.Name = "lblPlotMax";
      this.lblPlotMax.Text = "---";
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(130, 8);
      this.label10.Name = "label10";
      this.label10.Text = "Range X:";
      // 
      // lblRangeX
      // 
      this.lblRangeX.AutoSize = true;
      this.lblRangeX.Location = new System.Drawing.Point(183, 8);
      this.lblRangeX.Name = "lblRangeX";
      this.lblRangeX.Text = "---";
      // 
      // ckbLogX
      // 
      this.ckbLogX.AutoSize = true;
      this.ckbLogX.Location = new System.Drawing.Point(420, 6);
      this.ckbLogX.Name = "ckbLogX";
      this.ckbLogX.Text = "Log X";
      this.ckbLogX.UseVisualStyleBackColor = true;
      // 
      // ckbLogY
      // 
      this.ckbLogY.AutoSize = true;
      this.ckbLogY.Location = new System.Drawing.Point(482, 6);
      this.ckbLogY.Name = "ckbLogY";
      this.ckbLogY.Text = "Log Y";
      this.ckbLogY.UseVisualStyleBackColor = true;
      // 
      // lblMainTitle
      // 
      this.lblMainTitle.Location = new System.Drawing.Point(0, 28);
      this.lblMainTitle.Name = "lblMainTitle";
      this.lblMainTitle.Size = new System.Drawing.Size(553, 16);
      this.lblMainTitle.Text = "";
      this.lblMainTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblMainPrev
      // 
      this.lblMainPrev.AutoSize = true;
      this.lblMainPrev.Location = new System.Drawing.Point(8, 30);
      this.lblMainPrev.Name = "lblMainPrev";
      this.lblMainPrev.Text = "<< Prev";
      // 
      // lblMainNext
      // 
      this.lblMainNext.AutoSize = true;
      this.lblMainNext.Location = new System.Drawing.Point(495, 30);
      this.lblMainNext.Name = "lblMainNext";
      this.lblMainNext.Text = "Next >>";
      // 
      // chtMain
      // 
      this.chtMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.chtMain.Location = new System.Drawing.Point(0, 46);
      this.chtMain.Name = "chtMain";
      this.chtMain.Size = new System.Drawing.Size(553, 344);
      this.chtMain.Text = "chtMain";
      // 
      // pnlSlope
      // 
      this.pnlSlope.Controls.Add(this.btnUp);
      this.pnlSlope.Controls.Add(this.btnLeft);
      this.pnlSlope.Controls.Add(this.btnDown);
      this.pnlSlope.Controls.Add(this.btnRight);
      this.pnlSlope.Controls.Add(this.btnReset);
      this.pnlSlope.Controls.Add(this.lblInclination);
      this.pnlSlope.Controls.Add(this.lblRotation);
      this.pnlSlope.Location = new System.Drawing.Point(420, 318);
      this.pnlSlope.Name = "pnlSlope";
      this.pnlSlope.Size = new System.Drawing.Size(130, 70);
      this.pnlSlope.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      // 
      // btnUp
      // 
      this.btnUp.Location = new System.Drawing.Point(26, 2);
      this.btnUp.Name = "btnUp";
      this.btnUp.Size = new System.Drawing.Size(24, 22);
      this.btnUp.Text = "▲";
      this.btnUp.UseVisualStyleBackColor = true;
      // 
      // btnLeft
      // 
      this.btnLeft.Location = new System.Drawing.Point(2, 24);
      this.btnLeft.Name = "btnLeft";
      this.btnLeft.Size = new System.Drawing.Size(24, 22);
      this.btnLeft.Text = "◀";
      this.btnLeft.UseVisualStyleBackColor = true;
      // 
      // btnDown
      // 
      this.btnDown.Location = new System.Drawing.Point(26, 46);
      this.btnDown.Name = "btnDown";
      this.btnDown.Size = new System.Drawing.Size(24, 22);
      this.btnDown.Text = "▼";
      this.btnDown.UseVisualStyleBackColor = true;
      // 
      // btnRight
      // 
      this.btnRight.Location = new System.Drawing.Point(50, 24);
      this.btnRight.Name = "btnRight";
      this.btnRight.Size = new System.Drawing.Size(24, 22);
      this.btnRight.Text = "▶";
      this.btnRight.UseVisualStyleBackColor = true;
      // 
      // btnReset
      // 
      this.btnReset.Location = new System.Drawing.Point(78, 44);
      this.btnReset.Name = "btnReset";
      this.btnReset.Size = new System.Drawing.Size(50, 22);
      this.btnReset.Text = "Reset";
      this.btnReset.UseVisualStyleBackColor = true;
      // 
      // lblInclination
      // 
      this.lblInclination.AutoSize = true;
      this.lblInclination.Location = new System.Drawing.Point(78, 6);
      this.lblInclination.Name = "lblInclination";
      this.lblInclination.Text = "Inc: 8";
      // 
      // lblRotation
      // 
      this.lblRotation.AutoSize = true;
      this.lblRotation.Location = new System.Drawing.Point(78, 24);
      this.lblRotation.Name = "lblRotation";
      this.lblRotation.Text = "Rot: 9";
      // 
      // lblTotalPoint
      // 
      this.lblTotalPoint.AutoSize = true;
      this.lblTotalPoint.Location = new System.Drawing.Point(300, 8);
      this.lblTotalPoint.Name = "lblTotalPoint";
      this.lblTotalPoint.Text = "";
      // 
      // lblH_Point
      // 
      this.lblH_Point.AutoSize = true;
      this.lblH_Point.Location = new System.Drawing.Point(5, 9);
      this.lblH_Point.Name = "lblH_Point";
      this.lblH_Point.Text = "Point:";
      // 
      // lblPoint
      // 
      this.lblPoint.AutoSize = true;
      this.lblPoint.Location = new System.Drawing.Point(45, 9);
      this.lblPoint.Name = "lblPoint";
      this.lblPoint.Text = "---";
      // 
      // pnlPointSet
      // 
      this.pnlPointSet.Controls.Add(this.label9);
      this.pnlPointSet.Controls.Add(this.ntbPoint);
      this.pnlPointSet.Controls.Add(this.btnSetPoint);
      this.pnlPointSet.Controls.Add(this.btnOutput);
      this.pnlPointSet.Location = new System.Drawing.Point(140, 2);
      this.pnlPointSet.Name = "pnlPointSet";
      this.pnlPointSet.Size = new System.Drawing.Size(285, 28);
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(2, 7);
      this.label9.Name = "label9";
      this.label9.Text = "Point";
      // 
      // ntbPoint
      // 
      this.ntbPoint.Location = new System.Drawing.Point(38, 4);
      this.ntbPoint.Name = "ntbPoint";
      this.ntbPoint.Size = new System.Drawing.Size(110, 19);
      this.ntbPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // btnSetPoint
      // 
      this.btnSetPoint.Location = new System.Drawing.Point(152, 2);
      this.btnSetPoint.Name = "btnSetPoint";
      this.btnSetPoint.Size = new System.Drawing.Size(55, 24);
      this.btnSetPoint.Text = "Set";
      this.btnSetPoint.UseVisualStyleBackColor = true;
      // 
      // btnOutput
      // 
      this.btnOutput.Location = new System.Drawing.Point(210, 2);
      this.btnOutput.Name = "btnOutput";
      this.btnOutput.Size = new System.Drawing.Size(70, 24);
      this.btnOutput.Text = "Output";
      this.btnOutput.UseVisualStyleBackColor = true;
      // 
      // pnlGraphSwitch
      // 
      this.pnlGraphSwitch.Controls.Add(this.ckbSwitchPointPick);
      this.pnlGraphSwitch.Controls.Add(this.ckbSwitchTransmittance);
      this.pnlGraphSwitch.Location = new System.Drawing.Point(428, 2);
      this.pnlGraphSwitch.Name = "pnlGraphSwitch";
      this.pnlGraphSwitch.Size = new System.Drawing.Size(125, 28);
      // 
      // ckbSwitchPointPick
      // 
      this.ckbSwitchPointPick.AutoSize = true;
      this.ckbSwitchPointPick.Location = new System.Drawing.Point(2, 6);
      this.ckbSwitchPointPick.Name = "ckbSwitchPointPick";
      this.ckbSwitchPointPick.Text = "I";
      this.ckbSwitchPointPick.UseVisualStyleBackColor = true;
      // 
      // ckbSwitchTransmittance
      // 
      this.ckbSwitchTransmittance.AutoSize = true;
      this.ckbSwitchTransmittance.Location = new System.Drawing.Point(36, 6);
      this.ckbSwitchTransmittance.Name = "ckbSwitchTransmittance";
      this.ckbSwitchTransmittance.Text = "Trans.";
      this.ckbSwitchTransmittance.UseVisualStyleBackColor = true;
      // 
      // chtPointPick
      // 
      this.chtPointPick.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.chtPointPick.Location = new System.Drawing.Point(0, 32);
      this.chtPointPick.Name = "chtPointPick";
      this.chtPointPick.Size = new System.Drawing.Size(553, 206);
      this.chtPointPick.Text = "chtPointPick";
      // 
      // pnlMainSetting
      // 
      this.pnlMainSetting.Controls.Add(this.btnCloseSetting);
      this.pnlMainSetting.Controls.Add(this.label8);
      this.pnlMainSetting.Controls.Add(this.ntbPlotMax);
      this.pnlMainSetting.Controls.Add(this.label6);
      this.pnlMainSetting.Controls.Add(this.ntbRangeStart);
      this.pnlMainSetting.Controls.Add(this.label7);
      this.pnlMainSetting.Controls.Add(this.ntbRangeLast);
      this.pnlMainSetting.Controls.Add(this.btnResetRange);
      this.pnlMainSetting.Controls.Add(this.btnSetSetting);
      this.pnlMainSetting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlMainSetting.Location = new System.Drawing.Point(15, 50);
      this.pnlMainSetting.Name = "pnlMainSetting";
      this.pnlMainSetting.Size = new System.Drawing.Size(210, 140);
      this.pnlMainSetting.BackColor = System.Drawing.SystemColors.Control;
      this.pnlMainSetting.Visible = false;
      // 
      // btnCloseSetting
      // 
      this.btnCloseSetting.Location = new System.Drawing.Point(184, 2);
      this.btnCloseSetting.Name = "btnCloseSetting";
      this.btnCloseSetting.Size = new System.Drawing.Size(22, 22);
      this.btnCloseSetting.Text = "×";
      this.btnCloseSetting.UseVisualStyleBackColor = true;
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(6, 32);
      this.label8.Name = "label8";
      this.label8.Text = "Plot max";
      // 
      // ntbPlotMax
      // 
      this.ntbPlotMax.Location = new System.Drawing.Point(90, 30);
      this.ntbPlotMax.Name = "ntbPlotMax";
      this.ntbPlotMax.Size = new System.Drawing.Size(110, 19);
      this.ntbPlotMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(6, 58);
      this.label6.Name = "label6";
      this.label6.Text = "Range start";
      // 
      // ntbRangeStart
      // 
      this.ntbRangeStart.Location = new System.Drawing.Point(90, 56);
      this.ntbRangeStart.Name = "ntbRangeStart";
      this.ntbRangeStart.Size = new System.Drawing.Size(110, 19);
      this.ntbRangeStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(6, 84);
      this.label7.Name = "label7";
      this.label7.Text = "Range last";
      // 
      // ntbRangeLast
      // 
      this.ntbRangeLast.Location = new System.Drawing.Point(90, 82);
      this.ntbRangeLast.Name = "ntbRangeLast";
      this.ntbRangeLast.Size = new System.Drawing.Size(110, 19);
      this.ntbRangeLast.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // btnResetRange
      // 
      this.btnResetRange.Location = new System.Drawing.Point(6, 110);
      this.btnResetRange.Name = "btnResetRange";
      this.btnResetRange.Size = new System.Drawing.Size(70, 24);
      this.btnResetRange.Text = "Reset";
      this.btnResetRange.UseVisualStyleBackColor = true;
      // 
      // btnSetSetting
      // 
      this.btnSetSetting.Location = new System.Drawing.Point(130, 110);
      this.btnSetSetting.Name = "btnSetSetting";
      this.btnSetSetting.Size = new System.Drawing.Size(70, 24);
      this.btnSetSetting.Text = "Set";
      this.btnSetSetting.UseVisualStyleBackColor = true;
      // 
      // btn3dOutput
      // 
      this.btn3dOutput.Location = new System.Drawing.Point(565, 5);
      this.btn3dOutput.Name = "btn3dOutput";
      this.btn3dOutput.Size = new System.Drawing.Size(110, 25);
      this.btn3dOutput.Text = "3D Output";
      this.btn3dOutput.UseVisualStyleBackColor = true;
      // 
      // btnLog
      // 
      this.btnLog.Location = new System.Drawing.Point(685, 5);
      this.btnLog.Name = "btnLog";
      this.btnLog.Size = new System.Drawing.Size(110, 25);
      this.btnLog.Text = "Log";
      this.btnLog.UseVisualStyleBackColor = true;
      // 
      // pnlInfo
      // 
      this.pnlInfo.Controls.Add(this.lblH_OutputType);
      this.pnlInfo.Controls.Add(this.lblOutputType);
      this.pnlInfo.Controls.Add(this.lblH_Pid);
      this.pnlInfo.Controls.Add(this.lblPid);
      this.pnlInfo.Controls.Add(this.lblH_DrawCount);
      this.pnlInfo.Controls.Add(this.lblDrawCount);
      this.pnlInfo.Controls.Add(this.lblH_ProcessUri);
      this.pnlInfo.Controls.Add(this.lblProcessUri);
      this.pnlInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlInfo.Location = new System.Drawing.Point(565, 35);
      this.pnlInfo.Name = "pnlInfo";
      this.pnlInfo.Size = new System.Drawing.Size(230, 76);
      // 
      // lblH_OutputType
      // 
      this.lblH_OutputType.AutoSize = true;
      this.lblH_OutputType.Location = new System.Drawing.Point(3, 4);
      this.lblH_OutputType.Name = "lblH_OutputType";
      this.lblH_OutputType.Text = "Output type:";
      // 
      // lblOutputType
      // 
      this.lblOutputType.AutoSize = true;
      this.lblOutputType.Location = new System.Drawing.Point(80, 4);
      this.lblOutputType.Name = "lblOutputType";
      this.lblOutputType.Text = "---";
      // 
      // lblH_Pid
      // 
      this.lblH_Pid.AutoSize = true;
      this.lblH_Pid.Location = new System.Drawing.Point(3, 21);
      this.lblH_Pid.Name = "lblH_Pid";
      this.lblH_Pid.Text = "PID:";
      // 
      // lblPid
      // 
      this.lblPid.AutoSize = true;
      this.lblPid.Location = new System.Drawing.Point(80, 21);
      this.lblPid.Name = "lblPid";
      this.lblPid.Text = "---";
      // 
      // lblH_DrawCount
      // 
      this.lblH_DrawCount.AutoSize = true;
      this.lblH_DrawCount.Location = new System.Drawing.Point(3, 38);
      this.lblH_DrawCount.Name = "lblH_DrawCount";
      this.lblH_DrawCount.Text = "Next draw:";
      // 
      // lblDrawCount
      // 
      this.lblDrawCount.AutoSize = true;
      this.lblDrawCount.Location = new System.Drawing.Point(80, 38);
      this.lblDrawCount.Name = "lblDrawCount";
      this.lblDrawCount.Text = "---";
      // 
      // lblH_ProcessUri
      // 
      this.lblH_ProcessUri.AutoSize = true;
      this.lblH_ProcessUri.Location = new System.Drawing.Point(3, 55);
      this.lblH_ProcessUri.Name = "lblH_ProcessUri";
      this.lblH_ProcessUri.Text = "URI:";
      // 
      // lblProcessUri
      // 
      this.lblProcessUri.AutoSize = true;
      this.lblProcessUri.Location = new System.Drawing.Point(80, 55);
      this.lblProcessUri.Name = "lblProcessUri";
      this.lblProcessUri.Text = "---";
      // 
      // lblFileNum
      // 
      this.lblFileNum.AutoSize = true;
      this.lblFileNum.Location = new System.Drawing.Point(740, 118);
      this.lblFileNum.Name = "lblFileNum";
      this.lblFileNum.Text = "0 files";
      // 
      // dgvFileList
      // 
      this.dgvFileList.AllowUserToAddRows = false;
      this.dgvFileList.AllowUserToDeleteRows = false;
      this.dgvFileList.AllowUserToResizeRows = false;
      this.dgvFileList.MultiSelect = false;
      this.dgvFileList.RowHeadersVisible = false;
      this.dgvFileList.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dgvFileList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvFileList.ColumnHeadersHeight = 20;
      this.dgvFileList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNo,
            this.clFile});
      this.dgvFileList.Location = new System.Drawing.Point(565, 134);
      this.dgvFileList.Name = "dgvFileList";
      this.dgvFileList.ReadOnly = true;
      this.dgvFileList.RowTemplate.Height = 20;
      this.dgvFileList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvFileList.Size = new System.Drawing.Size(230, 330);
      // 
      // clNo
      // 
      this.clNo.HeaderText = "No";
      this.clNo.Name = "clNo";
      this.clNo.ReadOnly = true;
      this.clNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.clNo.Width = 45;
      // 
      // clFile
      // 
      this.clFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.clFile.HeaderText = "File";
      this.clFile.Name = "clFile";
      this.clFile.ReadOnly = true;
      this.clFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // grpDetail
      // 
      this.grpDetail.Controls.Add(this.lblFileId);
      this.grpDetail.Controls.Add(this.lblFile);
      this.grpDetail.Controls.Add(this.lblH_Q);
      this.grpDetail.Controls.Add(this.lblQ);
      this.grpDetail.Controls.Add(this.lblH_I);
      this.grpDetail.Controls.Add(this.lblI);
      this.grpDetail.Controls.Add(this.lblH_Transmittance);
      this.grpDetail.Controls.Add(this.lblTransmittance);
      this.grpDetail.Location = new System.Drawing.Point(565, 470);
      this.grpDetail.Name = "grpDetail";
      this.grpDetail.Size = new System.Drawing.Size(230, 165);
      this.grpDetail.Text = "Detail";
      // 
      // lblFileId
      // 
      this.lblFileId.AutoSize = true;
      this.lblFileId.Location = new System.Drawing.Point(8, 18);
      this.lblFileId.Name = "lblFileId";
      this.lblFileId.Text = "---";
      // 
      // lblFile
      // 
      this.lblFile.Location = new System.Drawing.Point(8, 36);
      this.lblFile.Name = "lblFile";
      this.lblFile.Size = new System.Drawing.Size(215, 42);
      this.lblFile.Text = "---";
      // 
      // lblH_Q
      // 
      this.lblH_Q.AutoSize = true;
      this.lblH_Q.Location = new System.Drawing.Point(8, 84);
      this.lblH_Q.Name = "lblH_Q";
      this.lblH_Q.Text = "---";
      // 
      // lblQ
      // 
      this.lblQ.AutoSize = true;
      this.lblQ.Location = new System.Drawing.Point(60, 84);
      this.lblQ.Name = "lblQ";
      this.lblQ.Text = "---";
      // 
      // lblH_I
      // 
      this.lblH_I.AutoSize = true;
      this.lblH_I.Location = new System.Drawing.Point(8, 106);
      this.lblH_I.Name = "lblH_I";
      this.lblH_I.Text = "I:";
      // 
      // lblI
      // 
      this.lblI.AutoSize = true;
      this.lblI.Location = new System.Drawing.Point(60, 106);
      this.lblI.Name = "lblI";
      this.lblI.Text = "---";
      // 
      // lblH_Transmittance
      // 
      this.lblH_Transmittance.AutoSize = true;
      this.lblH_Transmittance.Location = new System.Drawing.Point(8, 128);
      this.lblH_Transmittance.Name = "lblH_Transmittance";
      this.lblH_Transmittance.Text = "Transmittance:";
      // 
      // lblTransmittance
      // 
      this.lblTransmittance.AutoSize = true;
      this.lblTransmittance.Location = new System.Drawing.Point(100, 128);
      this.lblTransmittance.Name = "lblTransmittance";
      this.lblTransmittance.Text = "---";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(810, 10);
      this.label1.Name = "label1";
      this.label1.Text = "Log";
      // 
      // btnLogClear
      // 
      this.btnLogClear.Location = new System.Drawing.Point(1120, 5);
      this.btnLogClear.Name = "btnLogClear";
      this.btnLogClear.Size = new System.Drawing.Size(70, 25);
      this.btnLogClear.Text = "Clear";
      this.btnLogClear.UseVisualStyleBackColor = true;
      // 
      // txtLog
      // 
      this.txtLog.Location = new System.Drawing.Point(810, 34);
      this.txtLog.Multiline = true;
      this.txtLog.Name = "txtLog";
      this.txtLog.ReadOnly = true;
      this.txtLog.BackColor = System.Drawing.SystemColors.Window;
      this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtLog.Size = new System.Drawing.Size(380, 290);
      // 
      // grpDebug
      // 
      this.grpDebug.Controls.Add(this.label2);
      this.grpDebug.Controls.Add(this.cmbDebugCommand);
      this.grpDebug.Controls.Add(this.btnDebugSend);
      this.grpDebug.Controls.Add(this.label3);
      this.grpDebug.Controls.Add(this.ntbDebugPoint);
      this.grpDebug.Controls.Add(this.label4);
      this.grpDebug.Controls.Add(this.lblDebugFileNum);
      this.grpDebug.Controls.Add(this.dgvDebugSendData);
      this.grpDebug.Controls.Add(this.txtDebug);
      this.grpDebug.Controls.Add(this.dgvColorTable);
      this.grpDebug.Location = new System.Drawing.Point(810, 330);
      this.grpDebug.Name = "grpDebug";
      this.grpDebug.Size = new System.Drawing.Size(380, 305);
      this.grpDebug.Text = "Debug";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(8, 23);
      this.label2.Name = "label2";
      this.label2.Text = "Command";
      // 
      // cmbDebugCommand
      // 
      this.cmbDebugCommand.FormattingEnabled = true;
      this.cmbDebugCommand.Location = new System.Drawing.Point(70, 20);
      this.cmbDebugCommand.Name = "cmbDebugCommand";
      this.cmbDebugCommand.Size = new System.Drawing.Size(105, 20);
      // 
      // btnDebugSend
      // 
      this.btnDebugSend.Location = new System.Drawing.Point(180, 18);
      this.btnDebugSend.Name = "btnDebugSend";
      this.btnDebugSend.Size = new System.Drawing.Size(60, 24);
      this.btnDebugSend.Text = "Send";
      this.btnDebugSend.UseVisualStyleBackColor = true;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(8, 51);
      this.label3.Name = "label3";
      this.label3.Text = "Point";
      // 
      // ntbDebugPoint
      // 
      this.ntbDebugPoint.Location = new System.Drawing.Point(70, 48);
      this.ntbDebugPoint.Name = "ntbDebugPoint";
      this.ntbDebugPoint.Size = new System.Drawing.Size(105, 19);
      this.ntbDebugPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(180, 51);
      this.label4.Name = "label4";
      this.label4.Text = "Files";
      // 
      // lblDebugFileNum
      // 
      this.lblDebugFileNum.AutoSize = true;
      this.lblDebugFileNum.Location = new System.Drawing.Point(210, 51);
      this.lblDebugFileNum.Name = "lblDebugFileNum";
      this.lblDebugFileNum.Text = "0 files";
      // 
      // dgvDebugSendData
      // 
      this.dgvDebugSendData.AllowUserToAddRows = false;
      this.dgvDebugSendData.AllowUserToDeleteRows = false;
      this.dgvDebugSendData.AllowUserToResizeRows = false;
      this.dgvDebugSendData.MultiSelect = false;
      this.dgvDebugSendData.RowHeadersVisible = false;
      this.dgvDebugSendData.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dgvDebugSendData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvDebugSendData.ColumnHeadersHeight = 20;
      this.dgvDebugSendData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clDbNo,
            this.clDbFile});
      this.dgvDebugSendData.Location = new System.Drawing.Point(8, 75);
      this.dgvDebugSendData.Name = "dgvDebugSendData";
      this.dgvDebugSendData.ReadOnly = true;
      this.dgvDebugSendData.RowTemplate.Height = 20;
      this.dgvDebugSendData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvDebugSendData.Size = new System.Drawing.Size(232, 105);
      // 
      // clDbNo
      // 
      this.clDbNo.HeaderText = "No";
      this.clDbNo.Name = "clDbNo";
      this.clDbNo.ReadOnly = true;
      this.clDbNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.clDbNo.Width = 40;
      // 
      // clDbFile
      // 
      this.clDbFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.clDbFile.HeaderText = "File";
      this.clDbFile.Name = "clDbFile";
      this.clDbFile.ReadOnly = true;
      this.clDbFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // txtDebug
      // 
      this.txtDebug.Location = new System.Drawing.Point(8, 186);
      this.txtDebug.Multiline = true;
      this.txtDebug.Name = "txtDebug";
      this.txtDebug.ReadOnly = true;
      this.txtDebug.BackColor = System.Drawing.SystemColors.Window;
      this.txtDebug.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtDebug.Size = new System.Drawing.Size(232, 112);
      // 
      // dgvColorTable
      // 
      this.dgvColorTable.AllowUserToAddRows = false;
      this.dgvColorTable.AllowUserToDeleteRows = false;
      this.dgvColorTable.AllowUserToResizeRows = false;
      this.dgvColorTable.MultiSelect = false;
      this.dgvColorTable.RowHeadersVisible = false;
      this.dgvColorTable.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dgvColorTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvColorTable.ColumnHeadersHeight = 20;
      this.dgvColorTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clClr,
            this.clR,
            this.clG,
            this.clB});
      this.dgvColorTable.Location = new System.Drawing.Point(245, 20);
      this.dgvColorTable.Name = "dgvColorTable";
      this.dgvColorTable.ReadOnly = true;
      this.dgvColorTable.RowTemplate.Height = 20;
      this.dgvColorTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvColorTable.Size = new System.Drawing.Size(128, 278);
      // 
      // clClr
      // 
      this.clClr.HeaderText = "";
      this.clClr.Name = "clClr";
      this.clClr.ReadOnly = true;
      this.clClr.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.clClr.Width = 28;
      // 
      // clR
      // 
      this.clR.HeaderText = "R";
      this.clR.Name = "clR";
      this.clR.ReadOnly = true;
      this.clR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.clR.Width = 26;
      // 
      // clG
      // 
      this.clG.HeaderText = "G";
      this.clG.Name = "clG";
      this.clG.ReadOnly = true;
      this.clG.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.clG.Width = 26;
      // 
      // clB
      // 
      this.clB.HeaderText = "B";
      this.clB.Name = "clB";
      this.clB.ReadOnly = true;
      this.clB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.clB.Width = 26;
      // 
      // pnlAction
      // 
      this.pnlAction.Controls.Add(this.lblActionMessage);
      this.pnlAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlAction.Location = new System.Drawing.Point(280, 280);
      this.pnlAction.Name = "pnlAction";
      this.pnlAction.Size = new System.Drawing.Size(240, 60);
      this.pnlAction.BackColor = System.Drawing.Color.LightYellow;
      // 
      // lblActionMessage
      // 
      this.lblActionMessage.AutoSize = true;
      this.lblActionMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
      this.lblActionMessage.Location = new System.Drawing.Point(70, 20);
      this.lblActionMessage.Name = "lblActionMessage";
      this.lblActionMessage.Text = "Drawing ...";
      // 
      // pnlAtention
      // 
      this.pnlAtention.Controls.Add(this.lblAtention);
      this.pnlAtention.Controls.Add(this.dgvAtentionItem);
      this.pnlAtention.Controls.Add(this.btnAtentionClose);
      this.pnlAtention.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlAtention.Location = new System.Drawing.Point(490, 390);
      this.pnlAtention.Name = "pnlAtention";
      this.pnlAtention.Size = new System.Drawing.Size(300, 180);
      this.pnlAtention.BackColor = System.Drawing.Color.MistyRose;
      // 
      // lblAtention
      // 
      this.lblAtention.Location = new System.Drawing.Point(5, 5);
      this.lblAtention.Name = "lblAtention";
      this.lblAtention.Size = new System.Drawing.Size(288, 28);
      this.lblAtention.Text = "AtentionMessage";
      // 
      // dgvAtentionItem
      // 
      this.dgvAtentionItem.AllowUserToAddRows = false;
      this.dgvAtentionItem.AllowUserToDeleteRows = false;
      this.dgvAtentionItem.AllowUserToResizeRows = false;
      this.dgvAtentionItem.MultiSelect = false;
      this.dgvAtentionItem.RowHeadersVisible = false;
      this.dgvAtentionItem.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dgvAtentionItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvAtentionItem.ColumnHeadersHeight = 20;
      this.dgvAtentionItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgInfoFile});
      this.dgvAtentionItem.Location = new System.Drawing.Point(5, 36);
      this.dgvAtentionItem.Name = "dgvAtentionItem";
      this.dgvAtentionItem.ReadOnly = true;
      this.dgvAtentionItem.RowTemplate.Height = 20;
      this.dgvAtentionItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvAtentionItem.Size = new System.Drawing.Size(288, 104);
      // 
      // dgInfoFile
      // 
      this.dgInfoFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dgInfoFile.HeaderText = "File";
      this.dgInfoFile.Name = "dgInfoFile";
      this.dgInfoFile.ReadOnly = true;
      this.dgInfoFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // btnAtentionClose
      // 
      this.btnAtentionClose.Location = new System.Drawing.Point(112, 148);
      this.btnAtentionClose.Name = "btnAtentionClose";
      this.btnAtentionClose.Size = new System.Drawing.Size(75, 25);
      this.btnAtentionClose.Text = "Close";
      this.btnAtentionClose.UseVisualStyleBackColor = true;
      // 
      // fmMain
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(804, 690);
      this.Controls.Add(this.pnlBack);
      this.Controls.Add(this.sttStatus);
      this.Controls.Add(this.menuSt);
      this.MainMenuStrip = this.menuSt;
      this.MaximizeBox = false;
      this.Name = "fmMain";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "PointPickViewer";
      ((System.ComponentModel.ISupportInitialize)(this.ntbPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ntbPlotMax)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ntbRangeStart)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ntbRangeLast)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvFileList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ntbDebugPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvDebugSendData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvColorTable)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvAtentionItem)).EndInit();
      this.splitChart.Panel1.ResumeLayout(false);
      this.splitChart.Panel1.PerformLayout();
      this.splitChart.Panel2.ResumeLayout(false);
      this.splitChart.Panel2.PerformLayout();
      this.splitChart.ResumeLayout(false);
      this.pnlAtention.ResumeLayout(false);
      this.pnlAtention.PerformLayout();
      this.pnlAction.ResumeLayout(false);
      this.pnlAction.PerformLayout();
      this.grpDebug.ResumeLayout(false);
      this.grpDebug.PerformLayout();
      this.grpDetail.ResumeLayout(false);
      this.grpDetail.PerformLayout();
      this.pnlInfo.ResumeLayout(false);
      this.pnlInfo.PerformLayout();
      this.pnlMainSetting.ResumeLayout(false);
      this.pnlMainSetting.PerformLayout();
      this.pnlGraphSwitch.ResumeLayout(false);
      this.pnlGraphSwitch.PerformLayout();
      this.pnlPointSet.ResumeLayout(false);
      this.pnlPointSet.PerformLayout();
      this.pnlSlope.ResumeLayout(false);
      this.pnlSlope.PerformLayout();
      this.pnlChart.ResumeLayout(false);
      this.pnlChart.PerformLayout();
      this.pnlBack.ResumeLayout(false);
      this.pnlBack.PerformLayout();
      this.sttStatus.ResumeLayout(false);
      this.sttStatus.PerformLayout();
      this.menuSt.ResumeLayout(false);
      this.menuSt.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}

namespace WAngler
{
    partial class uclPlot
    {
        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnListClear = new System.Windows.Forms.Button();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.lblPercent = new System.Windows.Forms.Label();
            this.lblPltScale = new System.Windows.Forms.Label();
            this.pnlInformation = new System.Windows.Forms.Panel();
            this.btnInfoClose = new System.Windows.Forms.Button();
            this.txtInfomation = new System.Windows.Forms.TextBox();
            this.btnListRedraw = new System.Windows.Forms.Button();
            this.tabPlot = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.pnlChartRange = new System.Windows.Forms.Panel();
            this.lblMainRangeY = new System.Windows.Forms.Label();
            this.lblMainHeadY = new System.Windows.Forms.Label();
            this.lblMainRangeX = new System.Windows.Forms.Label();
            this.lblMainHeadX = new System.Windows.Forms.Label();
            this.sclvPlot = new System.Windows.Forms.VScrollBar();
            this.sclhPlot = new System.Windows.Forms.HScrollBar();
            this.lblLog = new System.Windows.Forms.Label();
            this.lblSet1col = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ckbPlotLog = new System.Windows.Forms.CheckBox();
            this.chtMain = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabExcerpt = new System.Windows.Forms.TabPage();
            this.btnExOutput = new System.Windows.Forms.Button();
            this.lblExcerpt = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.ntbExcVal = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.btnExPlot = new System.Windows.Forms.Button();
            this.lblExSet1col = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.chtExcerpt = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ttip_chkBtn = new System.Windows.Forms.ToolTip(this.components);
            this.pnlPltScale = new System.Windows.Forms.Panel();
            this.grpScaleY = new System.Windows.Forms.GroupBox();
            this.lblScaleMaxY = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblScaleMinY = new System.Windows.Forms.Label();
            this.grpScaleX = new System.Windows.Forms.GroupBox();
            this.lblScaleMaxX = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblScaleMinX = new System.Windows.Forms.Label();
            this.dgvPlotFile = new System.Windows.Forms.DataGridView();
            this.clCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlGraphDetails = new System.Windows.Forms.Panel();
            this.grpExSetting = new System.Windows.Forms.GroupBox();
            this.lblExId = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblExY = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblExX = new System.Windows.Forms.Label();
            this.lblExXHead = new System.Windows.Forms.Label();
            this.lblExName = new System.Windows.Forms.Label();
            this.lblExFile = new System.Windows.Forms.Label();
            this.lbl14 = new System.Windows.Forms.Label();
            this.lbl17 = new System.Windows.Forms.Label();
            this.btnDetClose = new System.Windows.Forms.Button();
            this.grpSetting = new System.Windows.Forms.GroupBox();
            this.pnlHidden = new System.Windows.Forms.Panel();
            this.pnlDatAve = new System.Windows.Forms.Panel();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblAveFiles = new System.Windows.Forms.Label();
            this.lblFileNum = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.pnlSubtract = new System.Windows.Forms.Panel();
            this.lblConversionFactor = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lblPhi = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lblCellMulti = new System.Windows.Forms.Label();
            this.lblCellFile = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lblSmpMulti = new System.Windows.Forms.Label();
            this.lblBackMulti = new System.Windows.Forms.Label();
            this.lblSmpConc = new System.Windows.Forms.Label();
            this.lblSmpFile = new System.Windows.Forms.Label();
            this.lblPsv = new System.Windows.Forms.Label();
            this.lblBackFile = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pbxColorLine = new System.Windows.Forms.PictureBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblSetTilts = new System.Windows.Forms.Label();
            this.lblSetDistance = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblSetWL = new System.Windows.Forms.Label();
            this.lblSetCenter = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSet2col = new System.Windows.Forms.Label();
            this.lblSetDate = new System.Windows.Forms.Label();
            this.lblSetFile = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tmOpenClose = new System.Windows.Forms.Timer(this.components);
            this.pnlDummy = new System.Windows.Forms.Panel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.grpSub1 = new System.Windows.Forms.GroupBox();
            this.lblFormula2 = new System.Windows.Forms.Label();
            this.lblFormula1 = new System.Windows.Forms.Label();
            this.grpSub2 = new System.Windows.Forms.GroupBox();
            this.pbxFormula = new System.Windows.Forms.PictureBox();
            this.grpAveCal = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblDetectorName = new System.Windows.Forms.Label();
            this.lblCenter = new System.Windows.Forms.Label();
            this.lblTilts = new System.Windows.Forms.Label();
            this.lblDetectorModel = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.lblWavelength = new System.Windows.Forms.Label();
            this.btnLineDetails = new System.Windows.Forms.Button();
            this.btnUnchecked = new System.Windows.Forms.Button();
            this.btnChecked = new System.Windows.Forms.Button();
            this.pnlAction.SuspendLayout();
            this.pnlInformation.SuspendLayout();
            this.tabPlot.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.pnlChartRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chtMain)).BeginInit();
            this.tabExcerpt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbExcVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtExcerpt)).BeginInit();
            this.pnlPltScale.SuspendLayout();
            this.grpScaleY.SuspendLayout();
            this.grpScaleX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlotFile)).BeginInit();
            this.pnlGraphDetails.SuspendLayout();
            this.grpExSetting.SuspendLayout();
            this.grpSetting.SuspendLayout();
            this.pnlDatAve.SuspendLayout();
            this.pnlSubtract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxColorLine)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.grpSub1.SuspendLayout();
            this.grpSub2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFormula)).BeginInit();
            this.grpAveCal.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnListClear
            // 
            this.btnListClear.Location = new System.Drawing.Point(564, 600);
            this.btnListClear.Name = "btnListClear";
            this.btnListClear.Size = new System.Drawing.Size(55, 23);
            this.btnListClear.TabIndex = 6;
            this.btnListClear.Text = "Clear";
            this.btnListClear.UseVisualStyleBackColor = true;
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAction.Controls.Add(this.label16);
            this.pnlAction.Location = new System.Drawing.Point(895, 610);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(247, 55);
            this.pnlAction.TabIndex = 25;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label16.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label16.Location = new System.Drawing.Point(71, 17);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(102, 21);
            this.label16.TabIndex = 22;
            this.label16.Text = "Drawing...";
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new System.Drawing.Point(1288, 487);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(11, ACT_FONT_SIZE);
            this.lblPercent.TabIndex = 27;
            this.lblPercent.Text = "%";
            // 
            // lblPltScale
            // 
            this.lblPltScale.AutoSize = true;
            this.lblPltScale.Location = new System.Drawing.Point(1227, 487);
            this.lblPltScale.Name = "lblPltScale";
            this.lblPltScale.Size = new System.Drawing.Size(59, ACT_FONT_SIZE);
            this.lblPltScale.TabIndex = 28;
            this.lblPltScale.Text = "9999x9999";
            this.lblPltScale.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlInformation
            // 
            this.pnlInformation.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInformation.Controls.Add(this.btnInfoClose);
            this.pnlInformation.Controls.Add(this.txtInfomation);
            this.pnlInformation.Location = new System.Drawing.Point(1193, 518);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(450, 242);
            this.pnlInformation.TabIndex = 7;
            // 
            // btnInfoClose
            // 
            this.btnInfoClose.Location = new System.Drawing.Point(192, 211);
            this.btnInfoClose.Name = "btnInfoClose";
            this.btnInfoClose.Size = new System.Drawing.Size(75, 23);
            this.btnInfoClose.TabIndex = 1;
            this.btnInfoClose.Text = "Close";
            this.btnInfoClose.UseVisualStyleBackColor = true;
            // 
            // txtInfomation
            // 
            this.txtInfomation.Location = new System.Drawing.Point(ACT_FONT_SIZE, 13);
            this.txtInfomation.Multiline = true;
            this.txtInfomation.Name = "txtInfomation";
            this.txtInfomation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfomation.Size = new System.Drawing.Size(420, 192);
            this.txtInfomation.TabIndex = 0;
            this.txtInfomation.TabStop = false;
            // 
            // btnListRedraw
            // 
            this.btnListRedraw.Location = new System.Drawing.Point(564, 577);
            this.btnListRedraw.Name = "btnListRedraw";
            this.btnListRedraw.Size = new System.Drawing.Size(55, 23);
            this.btnListRedraw.TabIndex = 5;
            this.btnListRedraw.Text = "Redraw";
            this.btnListRedraw.UseVisualStyleBackColor = true;
            // 
            // tabPlot
            // 
            this.tabPlot.Controls.Add(this.tabMain);
            this.tabPlot.Controls.Add(this.tabExcerpt);
            this.tabPlot.Location = new System.Drawing.Point(13, 73);
            this.tabPlot.Name = "tabPlot";
            this.tabPlot.SelectedIndex = 0;
            this.tabPlot.Size = new System.Drawing.Size(777, 428);
            this.tabPlot.TabIndex = 1;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.pnlChartRange);
            this.tabMain.Controls.Add(this.sclvPlot);
            this.tabMain.Controls.Add(this.sclhPlot);
            this.tabMain.Controls.Add(this.lblLog);
            this.tabMain.Controls.Add(this.lblSet1col);
            this.tabMain.Controls.Add(this.label5);
            this.tabMain.Controls.Add(this.ckbPlotLog);
            this.tabMain.Controls.Add(this.chtMain);
            this.tabMain.Location = new System.Drawing.Point(4, 22);
            this.tabMain.Name = "tabMain";
            this.tabMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabMain.Size = new System.Drawing.Size(769, 402);
            this.tabMain.TabIndex = 0;
            this.tabMain.Text = "Main";
            this.tabMain.UseVisualStyleBackColor = true;
            // 
            // pnlChartRange
            // 
            this.pnlChartRange.Controls.Add(this.lblMainRangeY);
            this.pnlChartRange.Controls.Add(this.lblMainHeadY);
            this.pnlChartRange.Controls.Add(this.lblMainRangeX);
            this.pnlChartRange.Controls.Add(this.lblMainHeadX);
            this.pnlChartRange.Location = new System.Drawing.Point(271, 3);
            this.pnlChartRange.Name = "pnlChartRange";
            this.pnlChartRange.Size = new System.Drawing.Size(300, 36);
            this.pnlChartRange.TabIndex = 60;
            // 
            // lblMainRangeY
            // 
            this.lblMainRangeY.AutoSize = true;
            this.lblMainRangeY.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMainRangeY.ForeColor = System.Drawing.Color.Gray;
            this.lblMainRangeY.Location = new System.Drawing.Point(59, 16);
            this.lblMainRangeY.Name = "lblMainRangeY";
            this.lblMainRangeY.Size = new System.Drawing.Size(37, 11);
            this.lblMainRangeY.TabIndex = SUB1_FORMULA2_TOP;
            this.lblMainRangeY.Text = "label28";
            // 
            // lblMainHeadY
            // 
            this.lblMainHeadY.AutoSize = true;
            this.lblMainHeadY.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMainHeadY.ForeColor = System.Drawing.Color.Gray;
            this.lblMainHeadY.Location = new System.Drawing.Point(4, 16);
            this.lblMainHeadY.Name = "lblMainHeadY";
            this.lblMainHeadY.Size = new System.Drawing.Size(13, 11);
            this.lblMainHeadY.TabIndex = 38;
            this.lblMainHeadY.Text = "Y:";
            // 
            // lblMainRangeX
            // 
            this.lblMainRangeX.AutoSize = true;
            this.lblMainRangeX.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMainRangeX.ForeColor = System.Drawing.Color.Gray;
            this.lblMainRangeX.Location = new System.Drawing.Point(59, 4);
            this.lblMainRangeX.Name = "lblMainRangeX";
            this.lblMainRangeX.Size = new System.Drawing.Size(37, 11);
            this.lblMainRangeX.TabIndex = 37;
            this.lblMainRangeX.Text = "label26";
            // 
            // lblMainHeadX
            // 
            this.lblMainHeadX.AutoSize = true;
            this.lblMainHeadX.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMainHeadX.ForeColor = System.Drawing.Color.Gray;
            this.lblMainHeadX.Location = new System.Drawing.Point(4, 4);
            this.lblMainHeadX.Name = "lblMainHeadX";
            this.lblMainHeadX.Size = new System.Drawing.Size(14, 11);
            this.lblMainHeadX.TabIndex = 36;
            this.lblMainHeadX.Text = "X:";
            // 
            // sclvPlot
            // 
            this.sclvPlot.Location = new System.Drawing.Point(574, 30);
            this.sclvPlot.Name = "sclvPlot";
            this.sclvPlot.Size = new System.Drawing.Size(17, CHTMAIN_HEIGHT);
            this.sclvPlot.TabIndex = 31;
            // 
            // sclhPlot
            // 
            this.sclhPlot.Location = new System.Drawing.Point(4, 361);
            this.sclhPlot.Name = "sclhPlot";
            this.sclhPlot.Size = new System.Drawing.Size(570, 17);
            this.sclhPlot.TabIndex = 30;
            // 
            // lblLog
            // 
            this.lblLog.AutoSize = true;
            this.lblLog.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLog.ForeColor = System.Drawing.Color.Red;
            this.lblLog.Location = new System.Drawing.Point(549, 382);
            this.lblLog.Name = "lblLog";
            this.lblLog.Size = new System.Drawing.Size(26, 14);
            this.lblLog.TabIndex = 29;
            this.lblLog.Text = "log";
            // 
            // lblSet1col
            // 
            this.lblSet1col.AutoSize = true;
            this.lblSet1col.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSet1col.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSet1col.Location = new System.Drawing.Point(332, 382);
            this.lblSet1col.Name = "lblSet1col";
            this.lblSet1col.Size = new System.Drawing.Size(53, 13);
            this.lblSet1col.TabIndex = 28;
            this.lblSet1col.Text = "label10";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(240, 382);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 27;
            this.label5.Text = "Output type:";
            // 
            // ckbPlotLog
            // 
            this.ckbPlotLog.AutoSize = true;
            this.ckbPlotLog.Location = new System.Drawing.Point(185, 382);
            this.ckbPlotLog.Name = "ckbPlotLog";
            this.ckbPlotLog.Size = new System.Drawing.Size(42, 16);
            this.ckbPlotLog.TabIndex = 2;
            this.ckbPlotLog.Text = "Log";
            this.ckbPlotLog.UseVisualStyleBackColor = true;
            // 
            // chtMain
            // 
            this.chtMain.BorderlineColor = System.Drawing.Color.Transparent;
            this.chtMain.Location = new System.Drawing.Point(4, 30);
            this.chtMain.Name = "chtMain";
            this.chtMain.Size = new System.Drawing.Size(570, CHTMAIN_HEIGHT);
            this.chtMain.TabIndex = 1;
            this.chtMain.Text = "chart1";
            // 
            // tabExcerpt
            // 
            this.tabExcerpt.Controls.Add(this.btnExOutput);
            this.tabExcerpt.Controls.Add(this.lblExcerpt);
            this.tabExcerpt.Controls.Add(this.label12);
            this.tabExcerpt.Controls.Add(this.ntbExcVal);
            this.tabExcerpt.Controls.Add(this.label9);
            this.tabExcerpt.Controls.Add(this.btnExPlot);
            this.tabExcerpt.Controls.Add(this.lblExSet1col);
            this.tabExcerpt.Controls.Add(this.label10);
            this.tabExcerpt.Controls.Add(this.chtExcerpt);
            this.tabExcerpt.Location = new System.Drawing.Point(4, 22);
            this.tabExcerpt.Name = "tabExcerpt";
            this.tabExcerpt.Padding = new System.Windows.Forms.Padding(3);
            this.tabExcerpt.Size = new System.Drawing.Size(769, 402);
            this.tabExcerpt.TabIndex = 1;
            this.tabExcerpt.Text = "Point pick";
            this.tabExcerpt.UseVisualStyleBackColor = true;
            // 
            // btnExOutput
            // 
            this.btnExOutput.Location = new System.Drawing.Point(517, 28);
            this.btnExOutput.Name = "btnExOutput";
            this.btnExOutput.Size = new System.Drawing.Size(75, 23);
            this.btnExOutput.TabIndex = 35;
            this.btnExOutput.Text = "Output";
            this.btnExOutput.UseVisualStyleBackColor = true;
            // 
            // lblExcerpt
            // 
            this.lblExcerpt.AutoSize = true;
            this.lblExcerpt.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblExcerpt.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblExcerpt.Location = new System.Drawing.Point(56, PLOT_EX_VIEW);
            this.lblExcerpt.Name = "lblExcerpt";
            this.lblExcerpt.Size = new System.Drawing.Size(53, 13);
            this.lblExcerpt.TabIndex = 34;
            this.lblExcerpt.Text = "label10";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label12.Location = new System.Drawing.Point(4, PLOT_EX_VIEW);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(46, 13);
            this.label12.TabIndex = CHTMAIN_NON_TOP;
            this.label12.Text = "Point:";
            // 
            // ntbExcVal
            // 
            this.ntbExcVal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.ntbExcVal.Location = new System.Drawing.Point(412, 7);
            this.ntbExcVal.Name = "ntbExcVal";
            this.ntbExcVal.Size = new System.Drawing.Size(PANEL_GRAPHDETAILS_HEIGHT, SUB1_FORMULA1_TOP);
            this.ntbExcVal.TabIndex = 1;
            this.ntbExcVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(334, PANEL_OPENCLOSE_ANIMATION_NUM);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(73, ACT_FONT_SIZE);
            this.label9.TabIndex = 32;
            this.label9.Text = "Picking point:";
            // 
            // btnExPlot
            // 
            this.btnExPlot.Location = new System.Drawing.Point(517, 5);
            this.btnExPlot.Name = "btnExPlot";
            this.btnExPlot.Size = new System.Drawing.Size(75, 23);
            this.btnExPlot.TabIndex = 2;
            this.btnExPlot.Text = "Set/Plot";
            this.btnExPlot.UseVisualStyleBackColor = true;
            // 
            // lblExSet1col
            // 
            this.lblExSet1col.AutoSize = true;
            this.lblExSet1col.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblExSet1col.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblExSet1col.Location = new System.Drawing.Point(CHTMAIN_TOP, 5);
            this.lblExSet1col.Name = "lblExSet1col";
            this.lblExSet1col.Size = new System.Drawing.Size(53, 13);
            this.lblExSet1col.TabIndex = 30;
            this.lblExSet1col.Text = "label10";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(4, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 13);
            this.label10.TabIndex = 29;
            this.label10.Text = "Output type:";
            // 
            // chtExcerpt
            // 
            this.chtExcerpt.Location = new System.Drawing.Point(4, 37);
            this.chtExcerpt.Name = "chtExcerpt";
            this.chtExcerpt.Size = new System.Drawing.Size(590, 364);
            this.chtExcerpt.TabIndex = 3;
            this.chtExcerpt.Text = "chart1";
            // 
            // pnlPltScale
            // 
            this.pnlPltScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPltScale.Controls.Add(this.grpScaleY);
            this.pnlPltScale.Controls.Add(this.grpScaleX);
            this.pnlPltScale.Location = new System.Drawing.Point(670, 540);
            this.pnlPltScale.Name = "pnlPltScale";
            this.pnlPltScale.Size = new System.Drawing.Size(110, 125);
            this.pnlPltScale.TabIndex = 55;
            // 
            // grpScaleY
            // 
            this.grpScaleY.Controls.Add(this.lblScaleMaxY);
            this.grpScaleY.Controls.Add(this.label24);
            this.grpScaleY.Controls.Add(this.lblScaleMinY);
            this.grpScaleY.Location = new System.Drawing.Point(3, 61);
            this.grpScaleY.Name = "grpScaleY";
            this.grpScaleY.Size = new System.Drawing.Size(PLOT_MAX, 55);
            this.grpScaleY.TabIndex = 11;
            this.grpScaleY.TabStop = false;
            this.grpScaleY.Text = "Y";
            // 
            // lblScaleMaxY
            // 
            this.lblScaleMaxY.AutoSize = true;
            this.lblScaleMaxY.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblScaleMaxY.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblScaleMaxY.Location = new System.Drawing.Point(9, 15);
            this.lblScaleMaxY.Name = "lblScaleMaxY";
            this.lblScaleMaxY.Size = new System.Drawing.Size(49, 11);
            this.lblScaleMaxY.TabIndex = 5;
            this.lblScaleMaxY.Text = "0.012345";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label24.Location = new System.Drawing.Point(SUB1_FORMULA1_TOP, 27);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(7, 9);
            this.label24.TabIndex = 4;
            this.label24.Text = "|";
            // 
            // lblScaleMinY
            // 
            this.lblScaleMinY.AutoSize = true;
            this.lblScaleMinY.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblScaleMinY.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblScaleMinY.Location = new System.Drawing.Point(9, 40);
            this.lblScaleMinY.Name = "lblScaleMinY";
            this.lblScaleMinY.Size = new System.Drawing.Size(49, 11);
            this.lblScaleMinY.TabIndex = 3;
            this.lblScaleMinY.Text = "0.012345";
            // 
            // grpScaleX
            // 
            this.grpScaleX.Controls.Add(this.lblScaleMaxX);
            this.grpScaleX.Controls.Add(this.label15);
            this.grpScaleX.Controls.Add(this.lblScaleMinX);
            this.grpScaleX.Location = new System.Drawing.Point(3, 3);
            this.grpScaleX.Name = "grpScaleX";
            this.grpScaleX.Size = new System.Drawing.Size(PLOT_MAX, 55);
            this.grpScaleX.TabIndex = PANEL_OPENCLOSE_ANIMATION_NUM;
            this.grpScaleX.TabStop = false;
            this.grpScaleX.Text = "X";
            // 
            // lblScaleMaxX
            // 
            this.lblScaleMaxX.AutoSize = true;
            this.lblScaleMaxX.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblScaleMaxX.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblScaleMaxX.Location = new System.Drawing.Point(9, 15);
            this.lblScaleMaxX.Name = "lblScaleMaxX";
            this.lblScaleMaxX.Size = new System.Drawing.Size(49, 11);
            this.lblScaleMaxX.TabIndex = 2;
            this.lblScaleMaxX.Text = "0.012345";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label15.Location = new System.Drawing.Point(SUB1_FORMULA1_TOP, 27);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(7, 9);
            this.label15.TabIndex = 1;
            this.label15.Text = "|";
            // 
            // lblScaleMinX
            // 
            this.lblScaleMinX.AutoSize = true;
            this.lblScaleMinX.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblScaleMinX.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblScaleMinX.Location = new System.Drawing.Point(9, 40);
            this.lblScaleMinX.Name = "lblScaleMinX";
            this.lblScaleMinX.Size = new System.Drawing.Size(49, 11);
            this.lblScaleMinX.TabIndex = 0;
            this.lblScaleMinX.Text = "0.012345";
            // 
            // dgvPlotFile
            // 
            this.dgvPlotFile.AllowDrop = true;
            this.dgvPlotFile.AllowUserToAddRows = false;
            this.dgvPlotFile.AllowUserToDeleteRows = false;
            this.dgvPlotFile.AllowUserToResizeColumns = false;
            this.dgvPlotFile.AllowUserToResizeRows = false;
            this.dgvPlotFile.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPlotFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPlotFile.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPlotFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPlotFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPlotFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clCheck,
            this.clFile});
            this.dgvPlotFile.GridColor = System.Drawing.SystemColors.Control;
            this.dgvPlotFile.Location = new System.Drawing.Point(13, 507);
            this.dgvPlotFile.MultiSelect = false;
            this.dgvPlotFile.Name = "dgvPlotFile";
            this.dgvPlotFile.RowHeadersVisible = false;
            this.dgvPlotFile.RowTemplate.Height = PLOT_EX_VIEW;
            this.dgvPlotFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPlotFile.Size = new System.Drawing.Size(540, 120);
            this.dgvPlotFile.TabIndex = 56;
            // 
            // clCheck
            // 
            this.clCheck.HeaderText = "";
            this.clCheck.Name = "clCheck";
            this.clCheck.Width = 25;
            // 
            // clFile
            // 
            this.clFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clFile.HeaderText = "File";
            this.clFile.Name = "clFile";
            this.clFile.ReadOnly = true;
            this.clFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clFile.Width = 495;
            // 
            // pnlGraphDetails
            // 
            this.pnlGraphDetails.BackColor = System.Drawing.SystemColors.Control;
            this.pnlGraphDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGraphDetails.Controls.Add(this.grpExSetting);
            this.pnlGraphDetails.Controls.Add(this.btnDetClose);
            this.pnlGraphDetails.Controls.Add(this.grpSetting);
            this.pnlGraphDetails.Location = new System.Drawing.Point(809, 106);
            this.pnlGraphDetails.Name = "pnlGraphDetails";
            this.pnlGraphDetails.Size = new System.Drawing.Size(935, 279);
            this.pnlGraphDetails.TabIndex = 57;
            // 
            // grpExSetting
            // 
            this.grpExSetting.Controls.Add(this.lblExId);
            this.grpExSetting.Controls.Add(this.label14);
            this.grpExSetting.Controls.Add(this.lblExY);
            this.grpExSetting.Controls.Add(this.label17);
            this.grpExSetting.Controls.Add(this.lblExX);
            this.grpExSetting.Controls.Add(this.lblExXHead);
            this.grpExSetting.Controls.Add(this.lblExName);
            this.grpExSetting.Controls.Add(this.lblExFile);
            this.grpExSetting.Controls.Add(this.lbl14);
            this.grpExSetting.Controls.Add(this.lbl17);
            this.grpExSetting.Location = new System.Drawing.Point(176, 193);
            this.grpExSetting.Name = "grpExSetting";
            this.grpExSetting.Size = new System.Drawing.Size(525, 79);
            this.grpExSetting.TabIndex = 28;
            this.grpExSetting.TabStop = false;
            this.grpExSetting.Text = "Point details";
            // 
            // lblExId
            // 
            this.lblExId.AutoSize = true;
            this.lblExId.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblExId.Location = new System.Drawing.Point(28, 15);
            this.lblExId.Name = "lblExId";
            this.lblExId.Size = new System.Drawing.Size(23, ACT_FONT_SIZE);
            this.lblExId.TabIndex = 73;
            this.lblExId.Text = DEF_STR;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(9, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(21, ACT_FONT_SIZE);
            this.label14.TabIndex = 72;
            this.label14.Text = "No:";
            // 
            // lblExY
            // 
            this.lblExY.AutoSize = true;
            this.lblExY.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblExY.Location = new System.Drawing.Point(264, 58);
            this.lblExY.Name = "lblExY";
            this.lblExY.Size = new System.Drawing.Size(41, ACT_FONT_SIZE);
            this.lblExY.TabIndex = 71;
            this.lblExY.Text = "label10";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(252, 58);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(PANEL_OPENCLOSE_ANIMATION_NUM, ACT_FONT_SIZE);
            this.label17.TabIndex = 70;
            this.label17.Text = "I:";
            // 
            // lblExX
            // 
            this.lblExX.AutoSize = true;
            this.lblExX.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblExX.Location = new System.Drawing.Point(49, 58);
            this.lblExX.Name = "lblExX";
            this.lblExX.Size = new System.Drawing.Size(41, ACT_FONT_SIZE);
            this.lblExX.TabIndex = PNLCHTRANGE_TOP;
            this.lblExX.Text = "label10";
            // 
            // lblExXHead
            // 
            this.lblExXHead.AutoSize = true;
            this.lblExXHead.Location = new System.Drawing.Point(9, 58);
            this.lblExXHead.Name = "lblExXHead";
            this.lblExXHead.Size = new System.Drawing.Size(CHTMAIN_NON_TOP, ACT_FONT_SIZE);
            this.lblExXHead.TabIndex = 68;
            this.lblExXHead.Text = "Head:";
            // 
            // lblExName
            // 
            this.lblExName.AutoSize = true;
            this.lblExName.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblExName.Location = new System.Drawing.Point(111, 15);
            this.lblExName.Name = "lblExName";
            this.lblExName.Size = new System.Drawing.Size(34, ACT_FONT_SIZE);
            this.lblExName.TabIndex = 67;
            this.lblExName.Text = "Name";
            // 
            // lblExFile
            // 
            this.lblExFile.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblExFile.Location = new System.Drawing.Point(76, 30);
            this.lblExFile.Name = "lblExFile";
            this.lblExFile.Size = new System.Drawing.Size(443, 28);
            this.lblExFile.TabIndex = 65;
            this.lblExFile.Text = "Actualfile";
            // 
            // lbl14
            // 
            this.lbl14.AutoSize = true;
            this.lbl14.Location = new System.Drawing.Point(70, 15);
            this.lbl14.Name = "lbl14";
            this.lbl14.Size = new System.Drawing.Size(36, ACT_FONT_SIZE);
            this.lbl14.TabIndex = 64;
            this.lbl14.Text = "Name:";
            // 
            // lbl17
            // 
            this.lbl17.AutoSize = true;
            this.lbl17.Location = new System.Drawing.Point(9, 30);
            this.lbl17.Name = "lbl17";
            this.lbl17.Size = new System.Drawing.Size(57, ACT_FONT_SIZE);
            this.lbl17.TabIndex = 62;
            this.lbl17.Text = "Image file:";
            // 
            // btnDetClose
            // 
            this.btnDetClose.Image = global::WAngler.Properties.Resources.ico_close;
            this.btnDetClose.Location = new System.Drawing.Point(14, 248);
            this.btnDetClose.Name = "btnDetClose";
            this.btnDetClose.Size = new System.Drawing.Size(16, 16);
            this.btnDetClose.TabIndex = 27;
            this.btnDetClose.UseVisualStyleBackColor = true;
            // 
            // grpSetting
            // 
            this.grpSetting.BackColor = System.Drawing.SystemColors.Control;
            this.grpSetting.Controls.Add(this.pnlHidden);
            this.grpSetting.Controls.Add(this.pnlDatAve);
            this.grpSetting.Controls.Add(this.pnlSubtract);
            this.grpSetting.Controls.Add(this.pbxColorLine);
            this.grpSetting.Controls.Add(this.lblColor);
            this.grpSetting.Controls.Add(this.label13);
            this.grpSetting.Controls.Add(this.lblSetTilts);
            this.grpSetting.Controls.Add(this.lblSetDistance);
            this.grpSetting.Controls.Add(this.label8);
            this.grpSetting.Controls.Add(this.label7);
            this.grpSetting.Controls.Add(this.lblSetWL);
            this.grpSetting.Controls.Add(this.lblSetCenter);
            this.grpSetting.Controls.Add(this.label4);
            this.grpSetting.Controls.Add(this.label3);
            this.grpSetting.Controls.Add(this.lblSet2col);
            this.grpSetting.Controls.Add(this.lblSetDate);
            this.grpSetting.Controls.Add(this.lblSetFile);
            this.grpSetting.Controls.Add(this.label6);
            this.grpSetting.Controls.Add(this.label2);
            this.grpSetting.Controls.Add(this.label1);
            this.grpSetting.Location = new System.Drawing.Point(4, 4);
            this.grpSetting.Name = "grpSetting";
            this.grpSetting.Size = new System.Drawing.Size(722, 238);
            this.grpSetting.TabIndex = 26;
            this.grpSetting.TabStop = false;
            this.grpSetting.Text = "Graph details";
            // 
            // pnlHidden
            // 
            this.pnlHidden.Location = new System.Drawing.Point(528, 55);
            this.pnlHidden.Name = "pnlHidden";
            this.pnlHidden.Size = new System.Drawing.Size(61, 18);
            this.pnlHidden.TabIndex = 65;
            // 
            // pnlDatAve
            // 
            this.pnlDatAve.Controls.Add(this.lblFileName);
            this.pnlDatAve.Controls.Add(this.lblAveFiles);
            this.pnlDatAve.Controls.Add(this.lblFileNum);
            this.pnlDatAve.Controls.Add(this.label25);
            this.pnlDatAve.Location = new System.Drawing.Point(521, 93);
            this.pnlDatAve.Name = "pnlDatAve";
            this.pnlDatAve.Size = new System.Drawing.Size(515, PANEL_GRAPHDETAILS_HEIGHT);
            this.pnlDatAve.TabIndex = 64;
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(7, 3);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(508, 28);
            this.lblFileName.TabIndex = 43;
            this.lblFileName.Text = "File:";
            // 
            // lblAveFiles
            // 
            this.lblAveFiles.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAveFiles.Location = new System.Drawing.Point(15, 53);
            this.lblAveFiles.Name = "lblAveFiles";
            this.lblAveFiles.Size = new System.Drawing.Size(500, 30);
            this.lblAveFiles.TabIndex = 42;
            this.lblAveFiles.Text = "lblAveFiles";
            // 
            // lblFileNum
            // 
            this.lblFileNum.AutoSize = true;
            this.lblFileNum.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblFileNum.Location = new System.Drawing.Point(38, 36);
            this.lblFileNum.Name = "lblFileNum";
            this.lblFileNum.Size = new System.Drawing.Size(59, ACT_FONT_SIZE);
            this.lblFileNum.TabIndex = 41;
            this.lblFileNum.Text = "lblFileNum";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(7, 36);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(26, ACT_FONT_SIZE);
            this.label25.TabIndex = 40;
            this.label25.Text = "File:";
            // 
            // pnlSubtract
            // 
            this.pnlSubtract.Controls.Add(this.lblConversionFactor);
            this.pnlSubtract.Controls.Add(this.label36);
            this.pnlSubtract.Controls.Add(this.label31);
            this.pnlSubtract.Controls.Add(this.lblPhi);
            this.pnlSubtract.Controls.Add(this.label32);
            this.pnlSubtract.Controls.Add(this.lblCellMulti);
            this.pnlSubtract.Controls.Add(this.lblCellFile);
            this.pnlSubtract.Controls.Add(this.label33);
            this.pnlSubtract.Controls.Add(this.label34);
            this.pnlSubtract.Controls.Add(this.lblSmpMulti);
            this.pnlSubtract.Controls.Add(this.lblBackMulti);
            this.pnlSubtract.Controls.Add(this.lblSmpConc);
            this.pnlSubtract.Controls.Add(this.lblSmpFile);
            this.pnlSubtract.Controls.Add(this.lblPsv);
            this.pnlSubtract.Controls.Add(this.lblBackFile);
            this.pnlSubtract.Controls.Add(this.label23);
            this.pnlSubtract.Controls.Add(this.label22);
            this.pnlSubtract.Controls.Add(this.label21);
            this.pnlSubtract.Controls.Add(this.label20);
            this.pnlSubtract.Controls.Add(this.label19);
            this.pnlSubtract.Controls.Add(this.label11);
            this.pnlSubtract.Location = new System.Drawing.Point(11, 137);
            this.pnlSubtract.Name = "pnlSubtract";
            this.pnlSubtract.Size = new System.Drawing.Size(515, PANEL_GRAPHDETAILS_HEIGHT);
            this.pnlSubtract.TabIndex = GRPAVECAL_HEIGHT;
            // 
            // lblConversionFactor
            // 
            this.lblConversionFactor.AutoSize = true;
            this.lblConversionFactor.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblConversionFactor.Location = new System.Drawing.Point(379, 16);
            this.lblConversionFactor.Name = "lblConversionFactor";
            this.lblConversionFactor.Size = new System.Drawing.Size(41, ACT_FONT_SIZE);
            this.lblConversionFactor.TabIndex = PNLCHTRANGE_TOP;
            this.lblConversionFactor.Text = "label10";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(355, 16);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(22, ACT_FONT_SIZE);
            this.label36.TabIndex = 68;
            this.label36.Text = "CF:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(336, 16);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(9, ACT_FONT_SIZE);
            this.label31.TabIndex = 67;
            this.label31.Text = ")";
            // 
            // lblPhi
            // 
            this.lblPhi.AutoSize = true;
            this.lblPhi.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblPhi.Location = new System.Drawing.Point(184, 16);
            this.lblPhi.Name = "lblPhi";
            this.lblPhi.Size = new System.Drawing.Size(41, ACT_FONT_SIZE);
            this.lblPhi.TabIndex = 66;
            this.lblPhi.Text = "label10";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(160, 16);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(23, ACT_FONT_SIZE);
            this.label32.TabIndex = 65;
            this.label32.Text = "Phi:";
            // 
            // lblCellMulti
            // 
            this.lblCellMulti.AutoSize = true;
            this.lblCellMulti.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCellMulti.Location = new System.Drawing.Point(67, 16);
            this.lblCellMulti.Name = "lblCellMulti";
            this.lblCellMulti.Size = new System.Drawing.Size(41, ACT_FONT_SIZE);
            this.lblCellMulti.TabIndex = 64;
            this.lblCellMulti.Text = "label10";
            // 
            // lblCellFile
            // 
            this.lblCellFile.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCellFile.Location = new System.Drawing.Point(60, 1);
            this.lblCellFile.Name = "lblCellFile";
            this.lblCellFile.Size = new System.Drawing.Size(490, ACT_FONT_SIZE);
            this.lblCellFile.TabIndex = GRPAVECAL_HEIGHT;
            this.lblCellFile.Text = "label10";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(7, 1);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(50, ACT_FONT_SIZE);
            this.label33.TabIndex = 62;
            this.label33.Text = "Cell File:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(7, 16);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(56, ACT_FONT_SIZE);
            this.label34.TabIndex = 61;
            this.label34.Text = "Cell Multi:";
            // 
            // lblSmpMulti
            // 
            this.lblSmpMulti.AutoSize = true;
            this.lblSmpMulti.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSmpMulti.Location = new System.Drawing.Point(84, 76);
            this.lblSmpMulti.Name = "lblSmpMulti";
            this.lblSmpMulti.Size = new System.Drawing.Size(41, ACT_FONT_SIZE);
            this.lblSmpMulti.TabIndex = 60;
            this.lblSmpMulti.Text = "label10";
            // 
            // lblBackMulti
            // 
            this.lblBackMulti.AutoSize = true;
            this.lblBackMulti.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblBackMulti.Location = new System.Drawing.Point(106, 46);
            this.lblBackMulti.Name = "lblBackMulti";
            this.lblBackMulti.Size = new System.Drawing.Size(41, ACT_FONT_SIZE);
            this.lblBackMulti.TabIndex = 59;
            this.lblBackMulti.Text = "label10";
            // 
            // lblSmpConc
            // 
            this.lblSmpConc.AutoSize = true;
            this.lblSmpConc.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSmpConc.Location = new System.Drawing.Point(313, 76);
            this.lblSmpConc.Name = "lblSmpConc";
            this.lblSmpConc.Size = new System.Drawing.Size(41, ACT_FONT_SIZE);
            this.lblSmpConc.TabIndex = 58;
            this.lblSmpConc.Text = "label10";
            // 
            // lblSmpFile
            // 
            this.lblSmpFile.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSmpFile.Location = new System.Drawing.Point(78, 61);
            this.lblSmpFile.Name = "lblSmpFile";
            this.lblSmpFile.Size = new System.Drawing.Size(490, ACT_FONT_SIZE);
            this.lblSmpFile.TabIndex = 57;
            this.lblSmpFile.Text = "label10";
            // 
            // lblPsv
            // 
            this.lblPsv.AutoSize = true;
            this.lblPsv.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblPsv.Location = new System.Drawing.Point(278, 16);
            this.lblPsv.Name = "lblPsv";
            this.lblPsv.Size = new System.Drawing.Size(41, ACT_FONT_SIZE);
            this.lblPsv.TabIndex = 56;
            this.lblPsv.Text = "label10";
            // 
            // lblBackFile
            // 
            this.lblBackFile.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblBackFile.Location = new System.Drawing.Point(102, 31);
            this.lblBackFile.Name = "lblBackFile";
            this.lblBackFile.Size = new System.Drawing.Size(490, ACT_FONT_SIZE);
            this.lblBackFile.TabIndex = 55;
            this.lblBackFile.Text = "label10";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(7, 76);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(73, ACT_FONT_SIZE);
            this.label23.TabIndex = 5;
            this.label23.Text = "Sample Multi:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(235, 76);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(74, ACT_FONT_SIZE);
            this.label22.TabIndex = 4;
            this.label22.Text = "Sample Conc:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(7, 61);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(67, ACT_FONT_SIZE);
            this.label21.TabIndex = 3;
            this.label21.Text = "Sample File:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(7, 31);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(PANEL_GRAPHDETAILS_HEIGHT, ACT_FONT_SIZE);
            this.label20.TabIndex = 2;
            this.label20.Text = "Background File:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(7, 46);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(CHTMAIN_TOP, ACT_FONT_SIZE);
            this.label19.TabIndex = 1;
            this.label19.Text = "Background Multi:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(244, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(CHTMAIN_NON_TOP, ACT_FONT_SIZE);
            this.label11.TabIndex = 0;
            this.label11.Text = "(PSV:";
            // 
            // pbxColorLine
            // 
            this.pbxColorLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxColorLine.Location = new System.Drawing.Point(323, 102);
            this.pbxColorLine.Name = "pbxColorLine";
            this.pbxColorLine.Size = new System.Drawing.Size(30, ACT_FONT_SIZE);
            this.pbxColorLine.TabIndex = 62;
            this.pbxColorLine.TabStop = false;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblColor.Location = new System.Drawing.Point(273, 103);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(44, ACT_FONT_SIZE);
            this.lblColor.TabIndex = 61;
            this.lblColor.Text = "lblColor";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(237, 103);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(34, ACT_FONT_SIZE);
            this.label13.TabIndex = 60;
            this.label13.Text = "Color:";
            // 
            // lblSetTilts
            // 
            this.lblSetTilts.AutoSize = true;
            this.lblSetTilts.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSetTilts.Location = new System.Drawing.Point(267, 43);
            this.lblSetTilts.Name = "lblSetTilts";
            this.lblSetTilts.Size = new System.Drawing.Size(57, ACT_FONT_SIZE);
            this.lblSetTilts.TabIndex = 59;
            this.lblSetTilts.Text = "lblSetTilts";
            // 
            // lblSetDistance
            // 
            this.lblSetDistance.AutoSize = true;
            this.lblSetDistance.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSetDistance.Location = new System.Drawing.Point(99, 73);
            this.lblSetDistance.Name = "lblSetDistance";
            this.lblSetDistance.Size = new System.Drawing.Size(79, ACT_FONT_SIZE);
            this.lblSetDistance.TabIndex = 58;
            this.lblSetDistance.Text = "lblSetDistance";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(237, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, ACT_FONT_SIZE);
            this.label8.TabIndex = 57;
            this.label8.Text = "Tilts:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, ACT_FONT_SIZE);
            this.label7.TabIndex = 56;
            this.label7.Text = "Camera distance:";
            // 
            // lblSetWL
            // 
            this.lblSetWL.AutoSize = true;
            this.lblSetWL.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSetWL.Location = new System.Drawing.Point(80, 58);
            this.lblSetWL.Name = "lblSetWL";
            this.lblSetWL.Size = new System.Drawing.Size(49, ACT_FONT_SIZE);
            this.lblSetWL.TabIndex = 55;
            this.lblSetWL.Text = "lblSetWL";
            // 
            // lblSetCenter
            // 
            this.lblSetCenter.AutoSize = true;
            this.lblSetCenter.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSetCenter.Location = new System.Drawing.Point(81, 43);
            this.lblSetCenter.Name = "lblSetCenter";
            this.lblSetCenter.Size = new System.Drawing.Size(139, ACT_FONT_SIZE);
            this.lblSetCenter.TabIndex = 54;
            this.lblSetCenter.Text = "1234567890 x 1234567890";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, ACT_FONT_SIZE);
            this.label4.TabIndex = 53;
            this.label4.Text = "Wavelength:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, ACT_FONT_SIZE);
            this.label3.TabIndex = 52;
            this.label3.Text = "BeamCenter:";
            // 
            // lblSet2col
            // 
            this.lblSet2col.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSet2col.Location = new System.Drawing.Point(255, 73);
            this.lblSet2col.Name = "lblSet2col";
            this.lblSet2col.Size = new System.Drawing.Size(55, ACT_FONT_SIZE);
            this.lblSet2col.TabIndex = 41;
            this.lblSet2col.Text = "lblSet2col";
            // 
            // lblSetDate
            // 
            this.lblSetDate.AutoSize = true;
            this.lblSetDate.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSetDate.Location = new System.Drawing.Point(42, 103);
            this.lblSetDate.Name = "lblSetDate";
            this.lblSetDate.Size = new System.Drawing.Size(58, ACT_FONT_SIZE);
            this.lblSetDate.TabIndex = 40;
            this.lblSetDate.Text = "lblSetDate";
            // 
            // lblSetFile
            // 
            this.lblSetFile.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSetFile.Location = new System.Drawing.Point(76, 13);
            this.lblSetFile.Name = "lblSetFile";
            this.lblSetFile.Size = new System.Drawing.Size(503, 28);
            this.lblSetFile.TabIndex = SUB1_FORMULA2_TOP;
            this.lblSetFile.Text = "lblActualfile";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(237, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, ACT_FONT_SIZE);
            this.label6.TabIndex = 36;
            this.label6.Text = "2nd Column:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, ACT_FONT_SIZE);
            this.label2.TabIndex = CHTMAIN_NON_TOP;
            this.label2.Text = "Date:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, ACT_FONT_SIZE);
            this.label1.TabIndex = 32;
            this.label1.Text = "Image file:";
            // 
            // pnlDummy
            // 
            this.pnlDummy.BackColor = System.Drawing.SystemColors.Control;
            this.pnlDummy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDummy.Location = new System.Drawing.Point(811, 486);
            this.pnlDummy.Name = "pnlDummy";
            this.pnlDummy.Size = new System.Drawing.Size(200, PLOT_MAX);
            this.pnlDummy.TabIndex = 58;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.grpSub1);
            this.pnlInfo.Controls.Add(this.grpSub2);
            this.pnlInfo.Controls.Add(this.grpAveCal);
            this.pnlInfo.Location = new System.Drawing.Point(13, 4);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(1227, GRPAVECAL_HEIGHT);
            this.pnlInfo.TabIndex = 61;
            // 
            // grpSub1
            // 
            this.grpSub1.Controls.Add(this.lblFormula2);
            this.grpSub1.Controls.Add(this.lblFormula1);
            this.grpSub1.Location = new System.Drawing.Point(1020, 16);
            this.grpSub1.Name = "grpSub1";
            this.grpSub1.Size = new System.Drawing.Size(572, 60);
            this.grpSub1.TabIndex = GRPAVECAL_HEIGHT;
            this.grpSub1.TabStop = false;
            this.grpSub1.Text = "Substract_1";
            // 
            // lblFormula2
            // 
            this.lblFormula2.AutoSize = true;
            this.lblFormula2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFormula2.Location = new System.Drawing.Point(15, SUB1_FORMULA2_TOP);
            this.lblFormula2.Name = "lblFormula2";
            this.lblFormula2.Size = new System.Drawing.Size(358, ACT_FONT_SIZE);
            this.lblFormula2.TabIndex = 1;
            this.lblFormula2.Text = "I(export) = [{ I(Sample) * Multi } - { I(Background) * Multi }]";
            // 
            // lblFormula1
            // 
            this.lblFormula1.AutoSize = true;
            this.lblFormula1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFormula1.Location = new System.Drawing.Point(14, SUB1_FORMULA1_TOP);
            this.lblFormula1.Name = "lblFormula1";
            this.lblFormula1.Size = new System.Drawing.Size(466, 16);
            this.lblFormula1.TabIndex = 0;
            this.lblFormula1.Text = "I(export) = [{ I(Sample) * Multi } - { I(Background) * Multi }]";
            // 
            // grpSub2
            // 
            this.grpSub2.Controls.Add(this.pbxFormula);
            this.grpSub2.Location = new System.Drawing.Point(6, 2);
            this.grpSub2.Name = "grpSub2";
            this.grpSub2.Size = new System.Drawing.Size(572, 60);
            this.grpSub2.TabIndex = 62;
            this.grpSub2.TabStop = false;
            this.grpSub2.Text = "Subtract_2";
            // 
            // pbxFormula
            // 
            this.pbxFormula.Location = new System.Drawing.Point(6, ACT_FONT_SIZE);
            this.pbxFormula.Name = "pbxFormula";
            this.pbxFormula.Size = new System.Drawing.Size(575, 45);
            this.pbxFormula.TabIndex = 0;
            this.pbxFormula.TabStop = false;
            // 
            // grpAveCal
            // 
            this.grpAveCal.Controls.Add(this.label18);
            this.grpAveCal.Controls.Add(this.label26);
            this.grpAveCal.Controls.Add(this.label27);
            this.grpAveCal.Controls.Add(this.label28);
            this.grpAveCal.Controls.Add(this.label29);
            this.grpAveCal.Controls.Add(this.label30);
            this.grpAveCal.Controls.Add(this.lblDetectorName);
            this.grpAveCal.Controls.Add(this.lblCenter);
            this.grpAveCal.Controls.Add(this.lblTilts);
            this.grpAveCal.Controls.Add(this.lblDetectorModel);
            this.grpAveCal.Controls.Add(this.lblDistance);
            this.grpAveCal.Controls.Add(this.lblWavelength);
            this.grpAveCal.Location = new System.Drawing.Point(595, 3);
            this.grpAveCal.Name = "grpAveCal";
            this.grpAveCal.Size = new System.Drawing.Size(572, 60);
            this.grpAveCal.TabIndex = 61;
            this.grpAveCal.TabStop = false;
            this.grpAveCal.Text = "Setting";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Location = new System.Drawing.Point(284, 13);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(85, ACT_FONT_SIZE);
            this.label18.TabIndex = CHTMAIN_NON_TOP;
            this.label18.Text = "Detector model:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label26.Location = new System.Drawing.Point(11, 13);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(82, ACT_FONT_SIZE);
            this.label26.TabIndex = 32;
            this.label26.Text = "Detector name:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label27.Location = new System.Drawing.Point(284, 28);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(30, ACT_FONT_SIZE);
            this.label27.TabIndex = 31;
            this.label27.Text = "Tilts:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label28.Location = new System.Drawing.Point(11, 28);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(70, ACT_FONT_SIZE);
            this.label28.TabIndex = 30;
            this.label28.Text = "BeamCenter:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label29.Location = new System.Drawing.Point(11, 43);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(95, ACT_FONT_SIZE);
            this.label29.TabIndex = 29;
            this.label29.Text = "Camera Distance:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label30.Location = new System.Drawing.Point(284, 43);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(65, ACT_FONT_SIZE);
            this.label30.TabIndex = 28;
            this.label30.Text = "Wavelength:";
            // 
            // lblDetectorName
            // 
            this.lblDetectorName.AutoSize = true;
            this.lblDetectorName.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblDetectorName.Location = new System.Drawing.Point(95, 13);
            this.lblDetectorName.Name = "lblDetectorName";
            this.lblDetectorName.Size = new System.Drawing.Size(23, ACT_FONT_SIZE);
            this.lblDetectorName.TabIndex = 27;
            this.lblDetectorName.Text = DEF_STR;
            // 
            // lblCenter
            // 
            this.lblCenter.AutoSize = true;
            this.lblCenter.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCenter.Location = new System.Drawing.Point(85, 28);
            this.lblCenter.Name = "lblCenter";
            this.lblCenter.Size = new System.Drawing.Size(23, ACT_FONT_SIZE);
            this.lblCenter.TabIndex = 26;
            this.lblCenter.Text = DEF_STR;
            // 
            // lblTilts
            // 
            this.lblTilts.AutoSize = true;
            this.lblTilts.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblTilts.Location = new System.Drawing.Point(315, 28);
            this.lblTilts.Name = "lblTilts";
            this.lblTilts.Size = new System.Drawing.Size(23, ACT_FONT_SIZE);
            this.lblTilts.TabIndex = 25;
            this.lblTilts.Text = DEF_STR;
            // 
            // lblDetectorModel
            // 
            this.lblDetectorModel.AutoSize = true;
            this.lblDetectorModel.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblDetectorModel.Location = new System.Drawing.Point(370, 13);
            this.lblDetectorModel.Name = "lblDetectorModel";
            this.lblDetectorModel.Size = new System.Drawing.Size(23, ACT_FONT_SIZE);
            this.lblDetectorModel.TabIndex = 24;
            this.lblDetectorModel.Text = DEF_STR;
            // 
            // lblDistance
            // 
            this.lblDistance.AutoSize = true;
            this.lblDistance.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblDistance.Location = new System.Drawing.Point(108, 43);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(23, ACT_FONT_SIZE);
            this.lblDistance.TabIndex = 23;
            this.lblDistance.Text = DEF_STR;
            // 
            // lblWavelength
            // 
            this.lblWavelength.AutoSize = true;
            this.lblWavelength.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblWavelength.Location = new System.Drawing.Point(357, 43);
            this.lblWavelength.Name = "lblWavelength";
            this.lblWavelength.Size = new System.Drawing.Size(23, ACT_FONT_SIZE);
            this.lblWavelength.TabIndex = 22;
            this.lblWavelength.Text = DEF_STR;
            // 
            // btnLineDetails
            // 
            this.btnLineDetails.Location = new System.Drawing.Point(564, 554);
            this.btnLineDetails.Name = "btnLineDetails";
            this.btnLineDetails.Size = new System.Drawing.Size(55, 23);
            this.btnLineDetails.TabIndex = 62;
            this.btnLineDetails.Text = "Details";
            this.btnLineDetails.UseVisualStyleBackColor = true;
            // 
            // btnUnchecked
            // 
            this.btnUnchecked.Image = global::WAngler.Properties.Resources.ico_uncheck_02;
            this.btnUnchecked.Location = new System.Drawing.Point(589, 505);
            this.btnUnchecked.Name = "btnUnchecked";
            this.btnUnchecked.Size = new System.Drawing.Size(30, 23);
            this.btnUnchecked.TabIndex = 4;
            this.btnUnchecked.UseVisualStyleBackColor = true;
            // 
            // btnChecked
            // 
            this.btnChecked.Image = global::WAngler.Properties.Resources.ico_check_03;
            this.btnChecked.Location = new System.Drawing.Point(558, 505);
            this.btnChecked.Name = "btnChecked";
            this.btnChecked.Size = new System.Drawing.Size(30, 23);
            this.btnChecked.TabIndex = 3;
            this.btnChecked.UseVisualStyleBackColor = true;
            // 
            // uclPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnLineDetails);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlDummy);
            this.Controls.Add(this.pnlGraphDetails);
            this.Controls.Add(this.dgvPlotFile);
            this.Controls.Add(this.pnlPltScale);
            this.Controls.Add(this.tabPlot);
            this.Controls.Add(this.btnUnchecked);
            this.Controls.Add(this.btnChecked);
            this.Controls.Add(this.btnListRedraw);
            this.Controls.Add(this.pnlInformation);
            this.Controls.Add(this.lblPltScale);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.pnlAction);
            this.Controls.Add(this.btnListClear);
            this.Name = "uclPlot";
            this.Size = new System.Drawing.Size(1538, MINE_HEIGHT);
            this.pnlAction.ResumeLayout(false);
            this.pnlAction.PerformLayout();
            this.pnlInformation.ResumeLayout(false);
            this.pnlInformation.PerformLayout();
            this.tabPlot.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabMain.PerformLayout();
            this.pnlChartRange.ResumeLayout(false);
            this.pnlChartRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chtMain)).EndInit();
            this.tabExcerpt.ResumeLayout(false);
            this.tabExcerpt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbExcVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtExcerpt)).EndInit();
            this.pnlPltScale.ResumeLayout(false);
            this.grpScaleY.ResumeLayout(false);
            this.grpScaleY.PerformLayout();
            this.grpScaleX.ResumeLayout(false);
            this.grpScaleX.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlotFile)).EndInit();
            this.pnlGraphDetails.ResumeLayout(false);
            this.grpExSetting.ResumeLayout(false);
            this.grpExSetting.PerformLayout();
            this.grpSetting.ResumeLayout(false);
            this.grpSetting.PerformLayout();
            this.pnlDatAve.ResumeLayout(false);
            this.pnlDatAve.PerformLayout();
            this.pnlSubtract.ResumeLayout(false);
            this.pnlSubtract.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxColorLine)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.grpSub1.ResumeLayout(false);
            this.grpSub1.PerformLayout();
            this.grpSub2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxFormula)).EndInit();
            this.grpAveCal.ResumeLayout(false);
            this.grpAveCal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

namespace WAngler
{
    public partial class fmAnaPlt : System.Windows.Forms.Form
    {
        #region  Windows フォーム デザイナによって生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。 
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmAnaPlt));
            this.spcnBkHorizontal = new System.Windows.Forms.SplitContainer();
            this.ckbLogPlot = new System.Windows.Forms.CheckBox();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.chtMain = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnAnaHideR = new System.Windows.Forms.Button();
            this.spcnRightVertical = new System.Windows.Forms.SplitContainer();
            this.pnlFileList = new System.Windows.Forms.Panel();
            this.btnListDelete = new System.Windows.Forms.Button();
            this.dgPltFileList = new System.Windows.Forms.DataGridView();
            this.clChk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clStd = new System.Windows.Forms.DataGridViewImageColumn();
            this.clColor = new System.Windows.Forms.DataGridViewImageColumn();
            this.clName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clConc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnUnChecked = new System.Windows.Forms.Button();
            this.btnChecked = new System.Windows.Forms.Button();
            this.btnChtDraw = new System.Windows.Forms.Button();
            this.pnlGuiResult = new System.Windows.Forms.Panel();
            this.pnlGuiRes_2 = new System.Windows.Forms.Panel();
            this.lblGuiRes_Aggr_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_Autorg_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_HAggr_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_Quality_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_HQuality_2 = new System.Windows.Forms.Label();
            this.lblGuiResRngQ_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_HRngQ_2 = new System.Windows.Forms.Label();
            this.lblGuiResFile_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_HFile_2 = new System.Windows.Forms.Label();
            this.lblGuiResI0PerC_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_HI0PerC_2 = new System.Windows.Forms.Label();
            this.lblGuiResI0_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_HI0_2 = new System.Windows.Forms.Label();
            this.lblGuiResRg_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_HRg_2 = new System.Windows.Forms.Label();
            this.lblGuiResLimit_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_HLimit_2 = new System.Windows.Forms.Label();
            this.lblGuiResRngQ2_2 = new System.Windows.Forms.Label();
            this.lblGuiRes_HRngQ2_2 = new System.Windows.Forms.Label();
            this.pnlGuiRes_1 = new System.Windows.Forms.Panel();
            this.lblGuiRes_Aggr_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_Autorg_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_HAggr_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_Quality_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_HQuality_1 = new System.Windows.Forms.Label();
            this.lblGuiResRngQ_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_HRngQ_1 = new System.Windows.Forms.Label();
            this.lblGuiResFile_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_HFile_1 = new System.Windows.Forms.Label();
            this.lblGuiResI0PerC_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_HI0PerC_1 = new System.Windows.Forms.Label();
            this.lblGuiResI0_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_HI0_1 = new System.Windows.Forms.Label();
            this.lblGuiResRg_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_HRg_1 = new System.Windows.Forms.Label();
            this.lblGuiResLimit_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_HLimit_1 = new System.Windows.Forms.Label();
            this.lblGuiResRngQ2_1 = new System.Windows.Forms.Label();
            this.lblGuiRes_HRngQ2_1 = new System.Windows.Forms.Label();
            this.sbvGuiResult = new System.Windows.Forms.VScrollBar();
            this.sbhGuiResult = new System.Windows.Forms.HScrollBar();
            this.pnlGuiRes_0 = new System.Windows.Forms.Panel();
            this.lblGuiRes_Aggr_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_Autorg_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_HAggr_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_Quality_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_HQuality_0 = new System.Windows.Forms.Label();
            this.lblGuiResRngQ_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_HRngQ_0 = new System.Windows.Forms.Label();
            this.lblGuiResFile_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_HFile_0 = new System.Windows.Forms.Label();
            this.lblGuiResI0PerC_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_HI0PerC_0 = new System.Windows.Forms.Label();
            this.lblGuiResI0_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_HI0_0 = new System.Windows.Forms.Label();
            this.lblGuiResRg_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_HRg_0 = new System.Windows.Forms.Label();
            this.lblGuiResLimit_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_HLimit_0 = new System.Windows.Forms.Label();
            this.lblGuiResRngQ2_0 = new System.Windows.Forms.Label();
            this.lblGuiRes_HRngQ2_0 = new System.Windows.Forms.Label();
            this.pnlPointInfo = new System.Windows.Forms.Panel();
            this.grpPointDetails = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPltYHeader = new System.Windows.Forms.Label();
            this.lblPltY = new System.Windows.Forms.Label();
            this.lblPltX = new System.Windows.Forms.Label();
            this.lblPltXHeader = new System.Windows.Forms.Label();
            this.lblPltFile = new System.Windows.Forms.Label();
            this.pnlMsCap = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblScaleMaxY = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblScaleMinY = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblScaleMaxX = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblScaleMinX = new System.Windows.Forms.Label();
            this.ttpBtn = new System.Windows.Forms.ToolTip(this.components);
            this.mnsTools = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inputDatFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.captureImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.standerdizationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cNormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rangeSpecificationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dgPltHideList = new System.Windows.Forms.DataGridView();
            this.clH_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clH_Std = new System.Windows.Forms.DataGridViewImageColumn();
            this.clH_Clr = new System.Windows.Forms.DataGridViewImageColumn();
            this.clH_File = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clH_Factor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clH_Conc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tmMemory = new System.Windows.Forms.Timer(this.components);
            this.cntMnGuiAna = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntMnManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cntMnAutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cntMnAllAutoautorgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cntMnAutoautorgkekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cntMnAllAutoautorgkekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sttAnalysis = new System.Windows.Forms.StatusStrip();
            this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tsMem = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.spcnBkHorizontal)).BeginInit();
            this.spcnBkHorizontal.Panel1.SuspendLayout();
            this.spcnBkHorizontal.Panel2.SuspendLayout();
            this.spcnBkHorizontal.SuspendLayout();
            this.pnlAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chtMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcnRightVertical)).BeginInit();
            this.spcnRightVertical.Panel1.SuspendLayout();
            this.spcnRightVertical.Panel2.SuspendLayout();
            this.spcnRightVertical.SuspendLayout();
            this.pnlFileList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPltFileList)).BeginInit();
            this.pnlGuiResult.SuspendLayout();
            this.pnlGuiRes_2.SuspendLayout();
            this.pnlGuiRes_1.SuspendLayout();
            this.pnlGuiRes_0.SuspendLayout();
            this.pnlPointInfo.SuspendLayout();
            this.grpPointDetails.SuspendLayout();
            this.pnlMsCap.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.mnsTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPltHideList)).BeginInit();
            this.cntMnGuiAna.SuspendLayout();
            this.sttAnalysis.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcnBkHorizontal
            // 
            this.spcnBkHorizontal.Location = new System.Drawing.Point(0, 40);
            this.spcnBkHorizontal.Name = "spcnBkHorizontal";
            // 
            // spcnBkHorizontal.Panel1
            // 
            this.spcnBkHorizontal.Panel1.Controls.Add(this.ckbLogPlot);
            this.spcnBkHorizontal.Panel1.Controls.Add(this.pnlAction);
            this.spcnBkHorizontal.Panel1.Controls.Add(this.chtMain);
            this.spcnBkHorizontal.Panel1.Controls.Add(this.btnAnaHideR);
            // 
            // spcnBkHorizontal.Panel2
            // 
            this.spcnBkHorizontal.Panel2.Controls.Add(this.spcnRightVertical);
            this.spcnBkHorizontal.Panel2.Controls.Add(this.pnlPointInfo);
            this.spcnBkHorizontal.Size = new System.Drawing.Size(872, 521);
            this.spcnBkHorizontal.SplitterDistance = 427;
            this.spcnBkHorizontal.SplitterWidth = 2;
            this.spcnBkHorizontal.TabIndex = 0;
            // 
            // ckbLogPlot
            // 
            this.ckbLogPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbLogPlot.AutoSize = true;
            this.ckbLogPlot.Location = new System.Drawing.Point(353, 500);
            this.ckbLogPlot.Name = "ckbLogPlot";
            this.ckbLogPlot.Size = new System.Drawing.Size(42, 16);
            this.ckbLogPlot.TabIndex = 27;
            this.ckbLogPlot.Text = "Log";
            this.ckbLogPlot.UseVisualStyleBackColor = true;
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAction.Controls.Add(this.lblCaption);
            this.pnlAction.Location = new System.Drawing.Point(195, 205);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(247, 55);
            this.pnlAction.TabIndex = 26;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCaption.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCaption.Location = new System.Drawing.Point(71, 17);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(102, 21);
            this.lblCaption.TabIndex = 22;
            this.lblCaption.Text = "Drawing...";
            // 
            // chtMain
            // 
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelAutoFitMaxFontSize = 15;
            chartArea1.AxisX.LabelAutoFitMinFontSize = 12;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 15;
            chartArea1.AxisY.LabelAutoFitMinFontSize = 12;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            chartArea1.Name = "ChartArea1";
            this.chtMain.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chtMain.Legends.Add(legend1);
            this.chtMain.Location = new System.Drawing.Point(24, 25);
            this.chtMain.Name = "chtMain";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chtMain.Series.Add(series1);
            this.chtMain.Size = new System.Drawing.Size(300, 300);
            this.chtMain.TabIndex = 1;
            this.chtMain.Text = "chart1";
            // 
            // btnAnaHideR
            // 
            this.btnAnaHideR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnaHideR.Location = new System.Drawing.Point(414, -1);
            this.btnAnaHideR.Name = "btnAnaHideR";
            this.btnAnaHideR.Size = new System.Drawing.Size(14, 30);
            this.btnAnaHideR.TabIndex = 0;
            this.btnAnaHideR.UseVisualStyleBackColor = true;
            // 
            // spcnRightVertical
            // 
            this.spcnRightVertical.Location = new System.Drawing.Point(5, 6);
            this.spcnRightVertical.Name = "spcnRightVertical";
            this.spcnRightVertical.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcnRightVertical.Panel1
            // 
            this.spcnRightVertical.Panel1.Controls.Add(this.pnlFileList);
            // 
            // spcnRightVertical.Panel2
            // 
            this.spcnRightVertical.Panel2.Controls.Add(this.pnlGuiResult);
            this.spcnRightVertical.Size = new System.Drawing.Size(422, 411);
            this.spcnRightVertical.SplitterDistance = 277;
            this.spcnRightVertical.TabIndex = 9;
            // 
            // pnlFileList
            // 
            this.pnlFileList.Controls.Add(this.btnListDelete);
            this.pnlFileList.Controls.Add(this.dgPltFileList);
            this.pnlFileList.Controls.Add(this.btnUnChecked);
            this.pnlFileList.Controls.Add(this.btnChecked);
            this.pnlFileList.Controls.Add(this.btnChtDraw);
            this.pnlFileList.Location = new System.Drawing.Point(12, 10);
            this.pnlFileList.Name = "pnlFileList";
            this.pnlFileList.Size = new System.Drawing.Size(366, 244);
            this.pnlFileList.TabIndex = 7;
            // 
            // btnListDelete
            // 
            this.btnListDelete.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnListDelete.Location = new System.Drawing.Point(276, 214);
            this.btnListDelete.Name = "btnListDelete";
            this.btnListDelete.Size = new System.Drawing.Size(55, 23);
            this.btnListDelete.TabIndex = 9;
            this.btnListDelete.Text = "Delete";
            this.btnListDelete.UseVisualStyleBackColor = true;
            // 
            // dgPltFileList
            // 
            this.dgPltFileList.AllowDrop = true;
            this.dgPltFileList.AllowUserToAddRows = false;
            this.dgPltFileList.AllowUserToDeleteRows = false;
            this.dgPltFileList.AllowUserToResizeRows = false;
            this.dgPltFileList.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dgPltFileList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgPltFileList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgPltFileList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgPltFileList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPltFileList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clChk,
            this.clId,
            this.clStd,
            this.clColor,
            this.clName,
            this.clFactor,
            this.clMulti,
            this.clConc});
            this.dgPltFileList.GridColor = System.Drawing.SystemColors.Control;
            this.dgPltFileList.Location = new System.Drawing.Point(6, 3);
            this.dgPltFileList.MultiSelect = false;
            this.dgPltFileList.Name = "dgPltFileList";
            this.dgPltFileList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgPltFileList.RowHeadersVisible = false;
            this.dgPltFileList.RowTemplate.Height = 21;
            this.dgPltFileList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPltFileList.Size = new System.Drawing.Size(472, 205);
            this.dgPltFileList.TabIndex = 0;
            // 
            // clChk
            // 
            this.clChk.HeaderText = "";
            this.clChk.Name = "clChk";
            this.clChk.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clChk.Width = 20;
            // 
            // clId
            // 
            this.clId.HeaderText = "Id";
            this.clId.Name = "clId";
            this.clId.ReadOnly = true;
            this.clId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clId.Visible = false;
            this.clId.Width = 25;
            // 
            // clStd
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = "null";
            this.clStd.DefaultCellStyle = dataGridViewCellStyle2;
            this.clStd.HeaderText = "STD";
            this.clStd.Name = "clStd";
            this.clStd.ReadOnly = true;
            this.clStd.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clStd.Width = 30;
            // 
            // clColor
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "null";
            this.clColor.DefaultCellStyle = dataGridViewCellStyle3;
            this.clColor.HeaderText = "Clr";
            this.clColor.Name = "clColor";
            this.clColor.ReadOnly = true;
            this.clColor.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clColor.Width = 30;
            // 
            // clName
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.clName.DefaultCellStyle = dataGridViewCellStyle4;
            this.clName.HeaderText = "File";
            this.clName.Name = "clName";
            this.clName.ReadOnly = true;
            this.clName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clName.Width = 240;
            // 
            // clFactor
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clFactor.DefaultCellStyle = dataGridViewCellStyle5;
            this.clFactor.HeaderText = "Factor";
            this.clFactor.Name = "clFactor";
            this.clFactor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clFactor.Width = 75;
            // 
            // clMulti
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clMulti.DefaultCellStyle = dataGridViewCellStyle6;
            this.clMulti.HeaderText = "Multi.";
            this.clMulti.Name = "clMulti";
            this.clMulti.ReadOnly = true;
            this.clMulti.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clMulti.Visible = false;
            this.clMulti.Width = 50;
            // 
            // clConc
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clConc.DefaultCellStyle = dataGridViewCellStyle7;
            this.clConc.HeaderText = "Conc.";
            this.clConc.Name = "clConc";
            this.clConc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clConc.Width = 75;
            // 
            // btnUnChecked
            // 
            this.btnUnChecked.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUnChecked.Image = global::WAngler.Properties.Resources.ico_uncheck_02;
            this.btnUnChecked.Location = new System.Drawing.Point(48, 214);
            this.btnUnChecked.Name = "btnUnChecked";
            this.btnUnChecked.Size = new System.Drawing.Size(37, 23);
            this.btnUnChecked.TabIndex = 8;
            this.btnUnChecked.UseVisualStyleBackColor = true;
            // 
            // btnChecked
            // 
            this.btnChecked.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnChecked.Image = global::WAngler.Properties.Resources.ico_check_03;
            this.btnChecked.Location = new System.Drawing.Point(10, 214);
            this.btnChecked.Name = "btnChecked";
            this.btnChecked.Size = new System.Drawing.Size(37, 23);
            this.btnChecked.TabIndex = 7;
            this.btnChecked.UseVisualStyleBackColor = true;
            // 
            // btnChtDraw
            // 
            this.btnChtDraw.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnChtDraw.Location = new System.Drawing.Point(331, 214);
            this.btnChtDraw.Name = "btnChtDraw";
            this.btnChtDraw.Size = new System.Drawing.Size(55, 23);
            this.btnChtDraw.TabIndex = 6;
            this.btnChtDraw.Text = "Redraw";
            this.btnChtDraw.UseVisualStyleBackColor = true;
            // 
            // pnlGuiResult
            // 
            this.pnlGuiResult.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.pnlGuiResult.Controls.Add(this.pnlGuiRes_2);
            this.pnlGuiResult.Controls.Add(this.pnlGuiRes_1);
            this.pnlGuiResult.Controls.Add(this.sbvGuiResult);
            this.pnlGuiResult.Controls.Add(this.sbhGuiResult);
            this.pnlGuiResult.Controls.Add(this.pnlGuiRes_0);
            this.pnlGuiResult.Location = new System.Drawing.Point(0, 0);
            this.pnlGuiResult.Name = "pnlGuiResult";
            this.pnlGuiResult.Size = new System.Drawing.Size(422, 294);
            this.pnlGuiResult.TabIndex = 8;
            // 
            // pnlGuiRes_2
            // 
            this.pnlGuiRes_2.BackColor = System.Drawing.SystemColors.Window;
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_Aggr_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_Autorg_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_HAggr_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_Quality_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_HQuality_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiResRngQ_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_HRngQ_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiResFile_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_HFile_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiResI0PerC_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_HI0PerC_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiResI0_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_HI0_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiResRg_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_HRg_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiResLimit_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_HLimit_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiResRngQ2_2);
            this.pnlGuiRes_2.Controls.Add(this.lblGuiRes_HRngQ2_2);
            this.pnlGuiRes_2.Location = new System.Drawing.Point(4, 187);
            this.pnlGuiRes_2.Name = "pnlGuiRes_2";
            this.pnlGuiRes_2.Size = new System.Drawing.Size(415, 90);
            this.pnlGuiRes_2.TabIndex = 4;
            // 
            // lblGuiRes_Aggr_2
            // 
            this.lblGuiRes_Aggr_2.AutoSize = true;
            this.lblGuiRes_Aggr_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_Aggr_2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiRes_Aggr_2.Location = new System.Drawing.Point(243, 4);
            this.lblGuiRes_Aggr_2.Name = "lblGuiRes_Aggr_2";
            this.lblGuiRes_Aggr_2.Size = new System.Drawing.Size(39, 13);
            this.lblGuiRes_Aggr_2.TabIndex = 21;
            this.lblGuiRes_Aggr_2.Text = "label2";
            // 
            // lblGuiRes_Autorg_2
            // 
            this.lblGuiRes_Autorg_2.AutoSize = true;
            this.lblGuiRes_Autorg_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_Autorg_2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiRes_Autorg_2.Location = new System.Drawing.Point(329, 73);
            this.lblGuiRes_Autorg_2.Name = "lblGuiRes_Autorg_2";
            this.lblGuiRes_Autorg_2.Size = new System.Drawing.Size(45, 13);
            this.lblGuiRes_Autorg_2.TabIndex = 17;
            this.lblGuiRes_Autorg_2.Text = "label3";
            // 
            // lblGuiRes_HAggr_2
            // 
            this.lblGuiRes_HAggr_2.AutoSize = true;
            this.lblGuiRes_HAggr_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HAggr_2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGuiRes_HAggr_2.Location = new System.Drawing.Point(245, 73);
            this.lblGuiRes_HAggr_2.Name = "lblGuiRes_HAggr_2";
            this.lblGuiRes_HAggr_2.Size = new System.Drawing.Size(71, 13);
            this.lblGuiRes_HAggr_2.TabIndex = 19;
            this.lblGuiRes_HAggr_2.Text = "Aggr score:";
            // 
            // lblGuiRes_Quality_2
            // 
            this.lblGuiRes_Quality_2.AutoSize = true;
            this.lblGuiRes_Quality_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_Quality_2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiRes_Quality_2.Location = new System.Drawing.Point(180, 66);
            this.lblGuiRes_Quality_2.Name = "lblGuiRes_Quality_2";
            this.lblGuiRes_Quality_2.Size = new System.Drawing.Size(49, 13);
            this.lblGuiRes_Quality_2.TabIndex = 18;
            this.lblGuiRes_Quality_2.Text = "123456";
            // 
            // lblGuiRes_HQuality_2
            // 
            this.lblGuiRes_HQuality_2.AutoSize = true;
            this.lblGuiRes_HQuality_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HQuality_2.Location = new System.Drawing.Point(121, 66);
            this.lblGuiRes_HQuality_2.Name = "lblGuiRes_HQuality_2";
            this.lblGuiRes_HQuality_2.Size = new System.Drawing.Size(49, 13);
            this.lblGuiRes_HQuality_2.TabIndex = 17;
            this.lblGuiRes_HQuality_2.Text = "Quality:";
            // 
            // lblGuiResRngQ_2
            // 
            this.lblGuiResRngQ_2.AutoSize = true;
            this.lblGuiResRngQ_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResRngQ_2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResRngQ_2.Location = new System.Drawing.Point(268, 19);
            this.lblGuiResRngQ_2.Name = "lblGuiResRngQ_2";
            this.lblGuiResRngQ_2.Size = new System.Drawing.Size(232, 13);
            this.lblGuiResRngQ_2.TabIndex = 15;
            this.lblGuiResRngQ_2.Text = "123456789012345 - 123456789012345";
            // 
            // lblGuiRes_HRngQ_2
            // 
            this.lblGuiRes_HRngQ_2.AutoSize = true;
            this.lblGuiRes_HRngQ_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HRngQ_2.Location = new System.Drawing.Point(143, 19);
            this.lblGuiRes_HRngQ_2.Name = "lblGuiRes_HRngQ_2";
            this.lblGuiRes_HRngQ_2.Size = new System.Drawing.Size(100, 13);
            this.lblGuiRes_HRngQ_2.TabIndex = 14;
            this.lblGuiRes_HRngQ_2.Text = "2Theta^2 Range:";
            // 
            // lblGuiResFile_2
            // 
            this.lblGuiResFile_2.AutoSize = true;
            this.lblGuiResFile_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResFile_2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResFile_2.Location = new System.Drawing.Point(55, 3);
            this.lblGuiResFile_2.Name = "lblGuiResFile_2";
            this.lblGuiResFile_2.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResFile_2.TabIndex = 11;
            this.lblGuiResFile_2.Text = "label3";
            // 
            // lblGuiRes_HFile_2
            // 
            this.lblGuiRes_HFile_2.AutoSize = true;
            this.lblGuiRes_HFile_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HFile_2.Location = new System.Drawing.Point(22, 3);
            this.lblGuiRes_HFile_2.Name = "lblGuiRes_HFile_2";
            this.lblGuiRes_HFile_2.Size = new System.Drawing.Size(30, 13);
            this.lblGuiRes_HFile_2.TabIndex = 10;
            this.lblGuiRes_HFile_2.Text = "File:";
            // 
            // lblGuiResI0PerC_2
            // 
            this.lblGuiResI0PerC_2.AutoSize = true;
            this.lblGuiResI0PerC_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResI0PerC_2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResI0PerC_2.Location = new System.Drawing.Point(66, 63);
            this.lblGuiResI0PerC_2.Name = "lblGuiResI0PerC_2";
            this.lblGuiResI0PerC_2.Size = new System.Drawing.Size(46, 13);
            this.lblGuiResI0PerC_2.TabIndex = 9;
            this.lblGuiResI0PerC_2.Text = "label19";
            // 
            // lblGuiRes_HI0PerC_2
            // 
            this.lblGuiRes_HI0PerC_2.AutoSize = true;
            this.lblGuiRes_HI0PerC_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HI0PerC_2.Location = new System.Drawing.Point(22, 63);
            this.lblGuiRes_HI0PerC_2.Name = "lblGuiRes_HI0PerC_2";
            this.lblGuiRes_HI0PerC_2.Size = new System.Drawing.Size(36, 13);
            this.lblGuiRes_HI0PerC_2.TabIndex = 8;
            this.lblGuiRes_HI0PerC_2.Text = "I0/C:";
            // 
            // lblGuiResI0_2
            // 
            this.lblGuiResI0_2.AutoSize = true;
            this.lblGuiResI0_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResI0_2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResI0_2.Location = new System.Drawing.Point(274, 48);
            this.lblGuiResI0_2.Name = "lblGuiResI0_2";
            this.lblGuiResI0_2.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResI0_2.TabIndex = 7;
            this.lblGuiResI0_2.Text = "label3";
            // 
            // lblGuiRes_HI0_2
            // 
            this.lblGuiRes_HI0_2.AutoSize = true;
            this.lblGuiRes_HI0_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HI0_2.Location = new System.Drawing.Point(244, 48);
            this.lblGuiRes_HI0_2.Name = "lblGuiRes_HI0_2";
            this.lblGuiRes_HI0_2.Size = new System.Drawing.Size(20, 13);
            this.lblGuiRes_HI0_2.TabIndex = 6;
            this.lblGuiRes_HI0_2.Text = "I0:";
            // 
            // lblGuiResRg_2
            // 
            this.lblGuiResRg_2.AutoSize = true;
            this.lblGuiResRg_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResRg_2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResRg_2.Location = new System.Drawing.Point(50, 48);
            this.lblGuiResRg_2.Name = "lblGuiResRg_2";
            this.lblGuiResRg_2.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResRg_2.TabIndex = 5;
            this.lblGuiResRg_2.Text = "label3";
            // 
            // lblGuiRes_HRg_2
            // 
            this.lblGuiRes_HRg_2.AutoSize = true;
            this.lblGuiRes_HRg_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HRg_2.Location = new System.Drawing.Point(22, 48);
            this.lblGuiRes_HRg_2.Name = "lblGuiRes_HRg_2";
            this.lblGuiRes_HRg_2.Size = new System.Drawing.Size(24, 13);
            this.lblGuiRes_HRg_2.TabIndex = 4;
            this.lblGuiRes_HRg_2.Text = "Rg:";
            // 
            // lblGuiResLimit_2
            // 
            this.lblGuiResLimit_2.AutoSize = true;
            this.lblGuiResLimit_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResLimit_2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResLimit_2.Location = new System.Drawing.Point(92, 33);
            this.lblGuiResLimit_2.Name = "lblGuiResLimit_2";
            this.lblGuiResLimit_2.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResLimit_2.TabIndex = 3;
            this.lblGuiResLimit_2.Text = "label3";
            // 
            // lblGuiRes_HLimit_2
            // 
            this.lblGuiRes_HLimit_2.AutoSize = true;
            this.lblGuiRes_HLimit_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HLimit_2.Location = new System.Drawing.Point(22, 33);
            this.lblGuiRes_HLimit_2.Name = "lblGuiRes_HLimit_2";
            this.lblGuiRes_HLimit_2.Size = new System.Drawing.Size(61, 13);
            this.lblGuiRes_HLimit_2.TabIndex = 2;
            this.lblGuiRes_HLimit_2.Text = "QRg limit:";
            // 
            // lblGuiResRngQ2_2
            // 
            this.lblGuiResRngQ2_2.AutoSize = true;
            this.lblGuiResRngQ2_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResRngQ2_2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResRngQ2_2.Location = new System.Drawing.Point(88, 18);
            this.lblGuiResRngQ2_2.Name = "lblGuiResRngQ2_2";
            this.lblGuiResRngQ2_2.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResRngQ2_2.TabIndex = 1;
            this.lblGuiResRngQ2_2.Text = "label3";
            // 
            // lblGuiRes_HRngQ2_2
            // 
            this.lblGuiRes_HRngQ2_2.AutoSize = true;
            this.lblGuiRes_HRngQ2_2.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HRngQ2_2.Location = new System.Drawing.Point(22, 18);
            this.lblGuiRes_HRngQ2_2.Name = "lblGuiRes_HRngQ2_2";
            this.lblGuiRes_HRngQ2_2.Size = new System.Drawing.Size(69, 13);
            this.lblGuiRes_HRngQ2_2.TabIndex = 0;
            this.lblGuiRes_HRngQ2_2.Text = "--- Range:";
            // 
            // pnlGuiRes_1
            // 
            this.pnlGuiRes_1.BackColor = System.Drawing.SystemColors.Window;
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_Aggr_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_Autorg_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_HAggr_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_Quality_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_HQuality_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiResRngQ_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_HRngQ_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiResFile_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_HFile_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiResI0PerC_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_HI0PerC_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiResI0_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_HI0_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiResRg_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_HRg_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiResLimit_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_HLimit_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiResRngQ2_1);
            this.pnlGuiRes_1.Controls.Add(this.lblGuiRes_HRngQ2_1);
            this.pnlGuiRes_1.Location = new System.Drawing.Point(6, 98);
            this.pnlGuiRes_1.Name = "pnlGuiRes_1";
            this.pnlGuiRes_1.Size = new System.Drawing.Size(413, 90);
            this.pnlGuiRes_1.TabIndex = 3;
            // 
            // lblGuiRes_Aggr_1
            // 
            this.lblGuiRes_Aggr_1.AutoSize = true;
            this.lblGuiRes_Aggr_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_Aggr_1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiRes_Aggr_1.Location = new System.Drawing.Point(241, 4);
            this.lblGuiRes_Aggr_1.Name = "lblGuiRes_Aggr_1";
            this.lblGuiRes_Aggr_1.Size = new System.Drawing.Size(39, 13);
            this.lblGuiRes_Aggr_1.TabIndex = 20;
            this.lblGuiRes_Aggr_1.Text = "label2";
            // 
            // lblGuiRes_Autorg_1
            // 
            this.lblGuiRes_Autorg_1.AutoSize = true;
            this.lblGuiRes_Autorg_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_Autorg_1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiRes_Autorg_1.Location = new System.Drawing.Point(329, 73);
            this.lblGuiRes_Autorg_1.Name = "lblGuiRes_Autorg_1";
            this.lblGuiRes_Autorg_1.Size = new System.Drawing.Size(45, 13);
            this.lblGuiRes_Autorg_1.TabIndex = 17;
            this.lblGuiRes_Autorg_1.Text = "label3";
            // 
            // lblGuiRes_HAggr_1
            // 
            this.lblGuiRes_HAggr_1.AutoSize = true;
            this.lblGuiRes_HAggr_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HAggr_1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGuiRes_HAggr_1.Location = new System.Drawing.Point(244, 73);
            this.lblGuiRes_HAggr_1.Name = "lblGuiRes_HAggr_1";
            this.lblGuiRes_HAggr_1.Size = new System.Drawing.Size(71, 13);
            this.lblGuiRes_HAggr_1.TabIndex = 19;
            this.lblGuiRes_HAggr_1.Text = "Aggr score:";
            // 
            // lblGuiRes_Quality_1
            // 
            this.lblGuiRes_Quality_1.AutoSize = true;
            this.lblGuiRes_Quality_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_Quality_1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiRes_Quality_1.Location = new System.Drawing.Point(179, 66);
            this.lblGuiRes_Quality_1.Name = "lblGuiRes_Quality_1";
            this.lblGuiRes_Quality_1.Size = new System.Drawing.Size(49, 13);
            this.lblGuiRes_Quality_1.TabIndex = 18;
            this.lblGuiRes_Quality_1.Text = "123456";
            // 
            // lblGuiRes_HQuality_1
            // 
            this.lblGuiRes_HQuality_1.AutoSize = true;
            this.lblGuiRes_HQuality_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HQuality_1.Location = new System.Drawing.Point(120, 66);
            this.lblGuiRes_HQuality_1.Name = "lblGuiRes_HQuality_1";
            this.lblGuiRes_HQuality_1.Size = new System.Drawing.Size(49, 13);
            this.lblGuiRes_HQuality_1.TabIndex = 17;
            this.lblGuiRes_HQuality_1.Text = "Quality:";
            // 
            // lblGuiResRngQ_1
            // 
            this.lblGuiResRngQ_1.AutoSize = true;
            this.lblGuiResRngQ_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResRngQ_1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResRngQ_1.Location = new System.Drawing.Point(265, 15);
            this.lblGuiResRngQ_1.Name = "lblGuiResRngQ_1";
            this.lblGuiResRngQ_1.Size = new System.Drawing.Size(232, 13);
            this.lblGuiResRngQ_1.TabIndex = 15;
            this.lblGuiResRngQ_1.Text = "123456789012345 - 123456789012345";
            // 
            // lblGuiRes_HRngQ_1
            // 
            this.lblGuiRes_HRngQ_1.AutoSize = true;
            this.lblGuiRes_HRngQ_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HRngQ_1.Location = new System.Drawing.Point(140, 15);
            this.lblGuiRes_HRngQ_1.Name = "lblGuiRes_HRngQ_1";
            this.lblGuiRes_HRngQ_1.Size = new System.Drawing.Size(100, 13);
            this.lblGuiRes_HRngQ_1.TabIndex = 14;
            this.lblGuiRes_HRngQ_1.Text = "2Theta^2 Range:";
            // 
            // lblGuiResFile_1
            // 
            this.lblGuiResFile_1.AutoSize = true;
            this.lblGuiResFile_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResFile_1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResFile_1.Location = new System.Drawing.Point(55, 3);
            this.lblGuiResFile_1.Name = "lblGuiResFile_1";
            this.lblGuiResFile_1.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResFile_1.TabIndex = 11;
            this.lblGuiResFile_1.Text = "label3";
            // 
            // lblGuiRes_HFile_1
            // 
            this.lblGuiRes_HFile_1.AutoSize = true;
            this.lblGuiRes_HFile_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HFile_1.Location = new System.Drawing.Point(22, 3);
            this.lblGuiRes_HFile_1.Name = "lblGuiRes_HFile_1";
            this.lblGuiRes_HFile_1.Size = new System.Drawing.Size(30, 13);
            this.lblGuiRes_HFile_1.TabIndex = 10;
            this.lblGuiRes_HFile_1.Text = "File:";
            // 
            // lblGuiResI0PerC_1
            // 
            this.lblGuiResI0PerC_1.AutoSize = true;
            this.lblGuiResI0PerC_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResI0PerC_1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResI0PerC_1.Location = new System.Drawing.Point(66, 63);
            this.lblGuiResI0PerC_1.Name = "lblGuiResI0PerC_1";
            this.lblGuiResI0PerC_1.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResI0PerC_1.TabIndex = 9;
            this.lblGuiResI0PerC_1.Text = "label3";
            // 
            // lblGuiRes_HI0PerC_1
            // 
            this.lblGuiRes_HI0PerC_1.AutoSize = true;
            this.lblGuiRes_HI0PerC_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HI0PerC_1.Location = new System.Drawing.Point(22, 63);
            this.lblGuiRes_HI0PerC_1.Name = "lblGuiRes_HI0PerC_1";
            this.lblGuiRes_HI0PerC_1.Size = new System.Drawing.Size(36, 13);
            this.lblGuiRes_HI0PerC_1.TabIndex = 8;
            this.lblGuiRes_HI0PerC_1.Text = "I0/C:";
            // 
            // lblGuiResI0_1
            // 
            this.lblGuiResI0_1.AutoSize = true;
            this.lblGuiResI0_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResI0_1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResI0_1.Location = new System.Drawing.Point(274, 48);
            this.lblGuiResI0_1.Name = "lblGuiResI0_1";
            this.lblGuiResI0_1.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResI0_1.TabIndex = 7;
            this.lblGuiResI0_1.Text = "label3";
            // 
            // lblGuiRes_HI0_1
            // 
            this.lblGuiRes_HI0_1.AutoSize = true;
            this.lblGuiRes_HI0_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HI0_1.Location = new System.Drawing.Point(244, 48);
            this.lblGuiRes_HI0_1.Name = "lblGuiRes_HI0_1";
            this.lblGuiRes_HI0_1.Size = new System.Drawing.Size(20, 13);
            this.lblGuiRes_HI0_1.TabIndex = 6;
            this.lblGuiRes_HI0_1.Text = "I0:";
            // 
            // lblGuiResRg_1
            // 
            this.lblGuiResRg_1.AutoSize = true;
            this.lblGuiResRg_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResRg_1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResRg_1.Location = new System.Drawing.Point(50, 48);
            this.lblGuiResRg_1.Name = "lblGuiResRg_1";
            this.lblGuiResRg_1.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResRg_1.TabIndex = 5;
            this.lblGuiResRg_1.Text = "label3";
            // 
            // lblGuiRes_HRg_1
            // 
            this.lblGuiRes_HRg_1.AutoSize = true;
            this.lblGuiRes_HRg_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HRg_1.Location = new System.Drawing.Point(22, 48);
            this.lblGuiRes_HRg_1.Name = "lblGuiRes_HRg_1";
            this.lblGuiRes_HRg_1.Size = new System.Drawing.Size(24, 13);
            this.lblGuiRes_HRg_1.TabIndex = 4;
            this.lblGuiRes_HRg_1.Text = "Rg:";
            // 
            // lblGuiResLimit_1
            // 
            this.lblGuiResLimit_1.AutoSize = true;
            this.lblGuiResLimit_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResLimit_1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResLimit_1.Location = new System.Drawing.Point(92, 33);
            this.lblGuiResLimit_1.Name = "lblGuiResLimit_1";
            this.lblGuiResLimit_1.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResLimit_1.TabIndex = 3;
            this.lblGuiResLimit_1.Text = "label3";
            // 
            // lblGuiRes_HLimit_1
            // 
            this.lblGuiRes_HLimit_1.AutoSize = true;
            this.lblGuiRes_HLimit_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HLimit_1.Location = new System.Drawing.Point(22, 33);
            this.lblGuiRes_HLimit_1.Name = "lblGuiRes_HLimit_1";
            this.lblGuiRes_HLimit_1.Size = new System.Drawing.Size(61, 13);
            this.lblGuiRes_HLimit_1.TabIndex = 2;
            this.lblGuiRes_HLimit_1.Text = "QRg limit:";
            // 
            // lblGuiResRngQ2_1
            // 
            this.lblGuiResRngQ2_1.AutoSize = true;
            this.lblGuiResRngQ2_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResRngQ2_1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResRngQ2_1.Location = new System.Drawing.Point(88, 18);
            this.lblGuiResRngQ2_1.Name = "lblGuiResRngQ2_1";
            this.lblGuiResRngQ2_1.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResRngQ2_1.TabIndex = 1;
            this.lblGuiResRngQ2_1.Text = "label3";
            // 
            // lblGuiRes_HRngQ2_1
            // 
            this.lblGuiRes_HRngQ2_1.AutoSize = true;
            this.lblGuiRes_HRngQ2_1.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HRngQ2_1.Location = new System.Drawing.Point(22, 18);
            this.lblGuiRes_HRngQ2_1.Name = "lblGuiRes_HRngQ2_1";
            this.lblGuiRes_HRngQ2_1.Size = new System.Drawing.Size(69, 13);
            this.lblGuiRes_HRngQ2_1.TabIndex = 0;
            this.lblGuiRes_HRngQ2_1.Text = "--- Range:";
            // 
            // sbvGuiResult
            // 
            this.sbvGuiResult.LargeChange = 3;
            this.sbvGuiResult.Location = new System.Drawing.Point(404, 1);
            this.sbvGuiResult.Name = "sbvGuiResult";
            this.sbvGuiResult.Size = new System.Drawing.Size(14, 80);
            this.sbvGuiResult.TabIndex = 2;
            // 
            // sbhGuiResult
            // 
            this.sbhGuiResult.Location = new System.Drawing.Point(3, 277);
            this.sbhGuiResult.Name = "sbhGuiResult";
            this.sbhGuiResult.Size = new System.Drawing.Size(80, 14);
            this.sbhGuiResult.TabIndex = 1;
            // 
            // pnlGuiRes_0
            // 
            this.pnlGuiRes_0.BackColor = System.Drawing.SystemColors.Window;
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_Aggr_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_Autorg_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_HAggr_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_Quality_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_HQuality_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiResRngQ_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_HRngQ_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiResFile_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_HFile_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiResI0PerC_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_HI0PerC_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiResI0_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_HI0_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiResRg_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_HRg_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiResLimit_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_HLimit_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiResRngQ2_0);
            this.pnlGuiRes_0.Controls.Add(this.lblGuiRes_HRngQ2_0);
            this.pnlGuiRes_0.Location = new System.Drawing.Point(3, 3);
            this.pnlGuiRes_0.Name = "pnlGuiRes_0";
            this.pnlGuiRes_0.Size = new System.Drawing.Size(398, 90);
            this.pnlGuiRes_0.TabIndex = 0;
            // 
            // lblGuiRes_Aggr_0
            // 
            this.lblGuiRes_Aggr_0.AutoSize = true;
            this.lblGuiRes_Aggr_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_Aggr_0.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiRes_Aggr_0.Location = new System.Drawing.Point(250, 73);
            this.lblGuiRes_Aggr_0.Name = "lblGuiRes_Aggr_0";
            this.lblGuiRes_Aggr_0.Size = new System.Drawing.Size(32, 13);
            this.lblGuiRes_Aggr_0.TabIndex = 18;
            this.lblGuiRes_Aggr_0.Text = "Aggr";
            // 
            // lblGuiRes_Autorg_0
            // 
            this.lblGuiRes_Autorg_0.AutoSize = true;
            this.lblGuiRes_Autorg_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_Autorg_0.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiRes_Autorg_0.Location = new System.Drawing.Point(329, 73);
            this.lblGuiRes_Autorg_0.Name = "lblGuiRes_Autorg_0";
            this.lblGuiRes_Autorg_0.Size = new System.Drawing.Size(45, 13);
            this.lblGuiRes_Autorg_0.TabIndex = 17;
            this.lblGuiRes_Autorg_0.Text = "label3";
            // 
            // lblGuiRes_HAggr_0
            // 
            this.lblGuiRes_HAggr_0.AutoSize = true;
            this.lblGuiRes_HAggr_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HAggr_0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGuiRes_HAggr_0.Location = new System.Drawing.Point(198, 73);
            this.lblGuiRes_HAggr_0.Name = "lblGuiRes_HAggr_0";
            this.lblGuiRes_HAggr_0.Size = new System.Drawing.Size(71, 13);
            this.lblGuiRes_HAggr_0.TabIndex = 16;
            this.lblGuiRes_HAggr_0.Text = "Aggr score:";
            // 
            // lblGuiRes_Quality_0
            // 
            this.lblGuiRes_Quality_0.AutoSize = true;
            this.lblGuiRes_Quality_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_Quality_0.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiRes_Quality_0.Location = new System.Drawing.Point(82, 73);
            this.lblGuiRes_Quality_0.Name = "lblGuiRes_Quality_0";
            this.lblGuiRes_Quality_0.Size = new System.Drawing.Size(98, 13);
            this.lblGuiRes_Quality_0.TabIndex = 15;
            this.lblGuiRes_Quality_0.Text = "1234567890123";
            // 
            // lblGuiRes_HQuality_0
            // 
            this.lblGuiRes_HQuality_0.AutoSize = true;
            this.lblGuiRes_HQuality_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HQuality_0.Location = new System.Drawing.Point(23, 73);
            this.lblGuiRes_HQuality_0.Name = "lblGuiRes_HQuality_0";
            this.lblGuiRes_HQuality_0.Size = new System.Drawing.Size(49, 13);
            this.lblGuiRes_HQuality_0.TabIndex = 14;
            this.lblGuiRes_HQuality_0.Text = "Quality:";
            // 
            // lblGuiResRngQ_0
            // 
            this.lblGuiResRngQ_0.AutoSize = true;
            this.lblGuiResRngQ_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResRngQ_0.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResRngQ_0.Location = new System.Drawing.Point(147, 31);
            this.lblGuiResRngQ_0.Name = "lblGuiResRngQ_0";
            this.lblGuiResRngQ_0.Size = new System.Drawing.Size(232, 13);
            this.lblGuiResRngQ_0.TabIndex = 13;
            this.lblGuiResRngQ_0.Text = "123456789012345 - 123456789012345";
            // 
            // lblGuiRes_HRngQ_0
            // 
            this.lblGuiRes_HRngQ_0.AutoSize = true;
            this.lblGuiRes_HRngQ_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HRngQ_0.Location = new System.Drawing.Point(22, 31);
            this.lblGuiRes_HRngQ_0.Name = "lblGuiRes_HRngQ_0";
            this.lblGuiRes_HRngQ_0.Size = new System.Drawing.Size(31, 13);
            this.lblGuiRes_HRngQ_0.TabIndex = 12;
            this.lblGuiRes_HRngQ_0.Text = "---:";
            // 
            // lblGuiResFile_0
            // 
            this.lblGuiResFile_0.AutoSize = true;
            this.lblGuiResFile_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResFile_0.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResFile_0.Location = new System.Drawing.Point(64, 3);
            this.lblGuiResFile_0.Name = "lblGuiResFile_0";
            this.lblGuiResFile_0.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResFile_0.TabIndex = 11;
            this.lblGuiResFile_0.Text = "label3";
            // 
            // lblGuiRes_HFile_0
            // 
            this.lblGuiRes_HFile_0.AutoSize = true;
            this.lblGuiRes_HFile_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HFile_0.Location = new System.Drawing.Point(22, 3);
            this.lblGuiRes_HFile_0.Name = "lblGuiRes_HFile_0";
            this.lblGuiRes_HFile_0.Size = new System.Drawing.Size(30, 13);
            this.lblGuiRes_HFile_0.TabIndex = 10;
            this.lblGuiRes_HFile_0.Text = "File:";
            // 
            // lblGuiResI0PerC_0
            // 
            this.lblGuiResI0PerC_0.AutoSize = true;
            this.lblGuiResI0PerC_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResI0PerC_0.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResI0PerC_0.Location = new System.Drawing.Point(264, 59);
            this.lblGuiResI0PerC_0.Name = "lblGuiResI0PerC_0";
            this.lblGuiResI0PerC_0.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResI0PerC_0.TabIndex = 9;
            this.lblGuiResI0PerC_0.Text = "label3";
            // 
            // lblGuiRes_HI0PerC_0
            // 
            this.lblGuiRes_HI0PerC_0.AutoSize = true;
            this.lblGuiRes_HI0PerC_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HI0PerC_0.Location = new System.Drawing.Point(220, 59);
            this.lblGuiRes_HI0PerC_0.Name = "lblGuiRes_HI0PerC_0";
            this.lblGuiRes_HI0PerC_0.Size = new System.Drawing.Size(36, 13);
            this.lblGuiRes_HI0PerC_0.TabIndex = 8;
            this.lblGuiRes_HI0PerC_0.Text = "I0/C:";
            // 
            // lblGuiResI0_0
            // 
            this.lblGuiResI0_0.AutoSize = true;
            this.lblGuiResI0_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResI0_0.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResI0_0.Location = new System.Drawing.Point(54, 59);
            this.lblGuiResI0_0.Name = "lblGuiResI0_0";
            this.lblGuiResI0_0.Size = new System.Drawing.Size(105, 13);
            this.lblGuiResI0_0.TabIndex = 7;
            this.lblGuiResI0_0.Text = "0.00000(0.00000)";
            // 
            // lblGuiRes_HI0_0
            // 
            this.lblGuiRes_HI0_0.AutoSize = true;
            this.lblGuiRes_HI0_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HI0_0.Location = new System.Drawing.Point(24, 59);
            this.lblGuiRes_HI0_0.Name = "lblGuiRes_HI0_0";
            this.lblGuiRes_HI0_0.Size = new System.Drawing.Size(20, 13);
            this.lblGuiRes_HI0_0.TabIndex = 6;
            this.lblGuiRes_HI0_0.Text = "I0:";
            // 
            // lblGuiResRg_0
            // 
            this.lblGuiResRg_0.AutoSize = true;
            this.lblGuiResRg_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResRg_0.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResRg_0.Location = new System.Drawing.Point(244, 45);
            this.lblGuiResRg_0.Name = "lblGuiResRg_0";
            this.lblGuiResRg_0.Size = new System.Drawing.Size(63, 13);
            this.lblGuiResRg_0.TabIndex = 5;
            this.lblGuiResRg_0.Text = "0.00(0.00)";
            // 
            // lblGuiRes_HRg_0
            // 
            this.lblGuiRes_HRg_0.AutoSize = true;
            this.lblGuiRes_HRg_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HRg_0.Location = new System.Drawing.Point(220, 45);
            this.lblGuiRes_HRg_0.Name = "lblGuiRes_HRg_0";
            this.lblGuiRes_HRg_0.Size = new System.Drawing.Size(24, 13);
            this.lblGuiRes_HRg_0.TabIndex = 4;
            this.lblGuiRes_HRg_0.Text = "Rg:";
            // 
            // lblGuiResLimit_0
            // 
            this.lblGuiResLimit_0.AutoSize = true;
            this.lblGuiResLimit_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResLimit_0.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResLimit_0.Location = new System.Drawing.Point(95, 46);
            this.lblGuiResLimit_0.Name = "lblGuiResLimit_0";
            this.lblGuiResLimit_0.Size = new System.Drawing.Size(39, 13);
            this.lblGuiResLimit_0.TabIndex = 3;
            this.lblGuiResLimit_0.Text = "label3";
            // 
            // lblGuiRes_HLimit_0
            // 
            this.lblGuiRes_HLimit_0.AutoSize = true;
            this.lblGuiRes_HLimit_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HLimit_0.Location = new System.Drawing.Point(22, 45);
            this.lblGuiRes_HLimit_0.Name = "lblGuiRes_HLimit_0";
            this.lblGuiRes_HLimit_0.Size = new System.Drawing.Size(61, 13);
            this.lblGuiRes_HLimit_0.TabIndex = 2;
            this.lblGuiRes_HLimit_0.Text = "QRg limit:";
            // 
            // lblGuiResRngQ2_0
            // 
            this.lblGuiResRngQ2_0.AutoSize = true;
            this.lblGuiResRngQ2_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiResRngQ2_0.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGuiResRngQ2_0.Location = new System.Drawing.Point(150, 17);
            this.lblGuiResRngQ2_0.Name = "lblGuiResRngQ2_0";
            this.lblGuiResRngQ2_0.Size = new System.Drawing.Size(232, 13);
            this.lblGuiResRngQ2_0.TabIndex = 1;
            this.lblGuiResRngQ2_0.Text = "123456789012345 - 123456789012345";
            // 
            // lblGuiRes_HRngQ2_0
            // 
            this.lblGuiRes_HRngQ2_0.AutoSize = true;
            this.lblGuiRes_HRngQ2_0.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGuiRes_HRngQ2_0.Location = new System.Drawing.Point(22, 17);
            this.lblGuiRes_HRngQ2_0.Name = "lblGuiRes_HRngQ2_0";
            this.lblGuiRes_HRngQ2_0.Size = new System.Drawing.Size(31, 13);
            this.lblGuiRes_HRngQ2_0.TabIndex = 0;
            this.lblGuiRes_HRngQ2_0.Text = "---:";
            // 
            // pnlPointInfo
            // 
            this.pnlPointInfo.Controls.Add(this.grpPointDetails);
            this.pnlPointInfo.Location = new System.Drawing.Point(0, 423);
            this.pnlPointInfo.Name = "pnlPointInfo";
            this.pnlPointInfo.Size = new System.Drawing.Size(445, 95);
            this.pnlPointInfo.TabIndex = 6;
            // 
            // grpPointDetails
            // 
            this.grpPointDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPointDetails.Controls.Add(this.label1);
            this.grpPointDetails.Controls.Add(this.lblPltYHeader);
            this.grpPointDetails.Controls.Add(this.lblPltY);
            this.grpPointDetails.Controls.Add(this.lblPltX);
            this.grpPointDetails.Controls.Add(this.lblPltXHeader);
            this.grpPointDetails.Controls.Add(this.lblPltFile);
            this.grpPointDetails.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpPointDetails.Location = new System.Drawing.Point(5, 5);
            this.grpPointDetails.Name = "grpPointDetails";
            this.grpPointDetails.Size = new System.Drawing.Size(430, 84);
            this.grpPointDetails.TabIndex = 9;
            this.grpPointDetails.TabStop = false;
            this.grpPointDetails.Text = "Point details";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(10, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "File :";
            // 
            // lblPltYHeader
            // 
            this.lblPltYHeader.AutoSize = true;
            this.lblPltYHeader.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPltYHeader.Location = new System.Drawing.Point(10, 68);
            this.lblPltYHeader.Name = "lblPltYHeader";
            this.lblPltYHeader.Size = new System.Drawing.Size(49, 13);
            this.lblPltYHeader.TabIndex = 5;
            this.lblPltYHeader.Text = "12345 :";
            // 
            // lblPltY
            // 
            this.lblPltY.AutoSize = true;
            this.lblPltY.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPltY.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblPltY.Location = new System.Drawing.Point(56, 68);
            this.lblPltY.Name = "lblPltY";
            this.lblPltY.Size = new System.Drawing.Size(129, 13);
            this.lblPltY.TabIndex = 4;
            this.lblPltY.Text = "0.1234567890123456";
            // 
            // lblPltX
            // 
            this.lblPltX.AutoSize = true;
            this.lblPltX.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPltX.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblPltX.Location = new System.Drawing.Point(56, 54);
            this.lblPltX.Name = "lblPltX";
            this.lblPltX.Size = new System.Drawing.Size(129, 13);
            this.lblPltX.TabIndex = 3;
            this.lblPltX.Text = "0.1234567890123456";
            // 
            // lblPltXHeader
            // 
            this.lblPltXHeader.AutoSize = true;
            this.lblPltXHeader.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPltXHeader.Location = new System.Drawing.Point(10, 54);
            this.lblPltXHeader.Name = "lblPltXHeader";
            this.lblPltXHeader.Size = new System.Drawing.Size(49, 13);
            this.lblPltXHeader.TabIndex = 2;
            this.lblPltXHeader.Text = "12345 :";
            // 
            // lblPltFile
            // 
            this.lblPltFile.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPltFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPltFile.Location = new System.Drawing.Point(50, 19);
            this.lblPltFile.Name = "lblPltFile";
            this.lblPltFile.Size = new System.Drawing.Size(372, 30);
            this.lblPltFile.TabIndex = 0;
            this.lblPltFile.Text = "lblPltFile";
            // 
            // pnlMsCap
            // 
            this.pnlMsCap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMsCap.Controls.Add(this.groupBox2);
            this.pnlMsCap.Controls.Add(this.groupBox1);
            this.pnlMsCap.Location = new System.Drawing.Point(885, 284);
            this.pnlMsCap.Name = "pnlMsCap";
            this.pnlMsCap.Size = new System.Drawing.Size(148, 118);
            this.pnlMsCap.TabIndex = 56;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblScaleMaxY);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.lblScaleMinY);
            this.groupBox2.Location = new System.Drawing.Point(3, 56);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(140, 53);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Y";
            // 
            // lblScaleMaxY
            // 
            this.lblScaleMaxY.AutoSize = true;
            this.lblScaleMaxY.Font = new System.Drawing.Font("MS UI Gothic", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblScaleMaxY.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblScaleMaxY.Location = new System.Drawing.Point(5, 34);
            this.lblScaleMaxY.Name = "lblScaleMaxY";
            this.lblScaleMaxY.Size = new System.Drawing.Size(103, 11);
            this.lblScaleMaxY.TabIndex = 22;
            this.lblScaleMaxY.Text = "0.123456789012345";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("MS UI Gothic", 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label24.Location = new System.Drawing.Point(15, 26);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(4, 6);
            this.label24.TabIndex = 21;
            this.label24.Text = "|";
            // 
            // lblScaleMinY
            // 
            this.lblScaleMinY.AutoSize = true;
            this.lblScaleMinY.Font = new System.Drawing.Font("MS UI Gothic", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblScaleMinY.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblScaleMinY.Location = new System.Drawing.Point(5, 14);
            this.lblScaleMinY.Name = "lblScaleMinY";
            this.lblScaleMinY.Size = new System.Drawing.Size(103, 11);
            this.lblScaleMinY.TabIndex = 20;
            this.lblScaleMinY.Text = "0.123456789012345";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblScaleMaxX);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.lblScaleMinX);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(140, 53);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "X";
            // 
            // lblScaleMaxX
            // 
            this.lblScaleMaxX.AutoSize = true;
            this.lblScaleMaxX.Font = new System.Drawing.Font("MS UI Gothic", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblScaleMaxX.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblScaleMaxX.Location = new System.Drawing.Point(5, 34);
            this.lblScaleMaxX.Name = "lblScaleMaxX";
            this.lblScaleMaxX.Size = new System.Drawing.Size(103, 11);
            this.lblScaleMaxX.TabIndex = 18;
            this.lblScaleMaxX.Text = "0.123456789012345";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("MS UI Gothic", 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label15.Location = new System.Drawing.Point(15, 26);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(4, 6);
            this.label15.TabIndex = 17;
            this.label15.Text = "|";
            // 
            // lblScaleMinX
            // 
            this.lblScaleMinX.AutoSize = true;
            this.lblScaleMinX.Font = new System.Drawing.Font("MS UI Gothic", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblScaleMinX.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblScaleMinX.Location = new System.Drawing.Point(5, 14);
            this.lblScaleMinX.Name = "lblScaleMinX";
            this.lblScaleMinX.Size = new System.Drawing.Size(103, 11);
            this.lblScaleMinX.TabIndex = 16;
            this.lblScaleMinX.Text = "0.123456789012345";
            // 
            // mnsTools
            // 
            this.mnsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.viewToolStripMenuItem});
            this.mnsTools.Location = new System.Drawing.Point(0, 0);
            this.mnsTools.Name = "mnsTools";
            this.mnsTools.Size = new System.Drawing.Size(1584, 24);
            this.mnsTools.TabIndex = 59;
            this.mnsTools.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inputToolStripMenuItem,
            this.outputToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // inputToolStripMenuItem
            // 
            this.inputToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inputDatFileToolStripMenuItem});
            this.inputToolStripMenuItem.Name = "inputToolStripMenuItem";
            this.inputToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.inputToolStripMenuItem.Text = "Input";
            // 
            // inputDatFileToolStripMenuItem
            // 
            this.inputDatFileToolStripMenuItem.Name = "inputDatFileToolStripMenuItem";
            this.inputDatFileToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.inputDatFileToolStripMenuItem.Text = "Input dat file";
            // 
            // outputToolStripMenuItem
            // 
            this.outputToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.outputFileToolStripMenuItem,
            this.captureImageToolStripMenuItem});
            this.outputToolStripMenuItem.Name = "outputToolStripMenuItem";
            this.outputToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.outputToolStripMenuItem.Text = "Output";
            // 
            // outputFileToolStripMenuItem
            // 
            this.outputFileToolStripMenuItem.Name = "outputFileToolStripMenuItem";
            this.outputFileToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.outputFileToolStripMenuItem.Text = "Output data file";
            // 
            // captureImageToolStripMenuItem
            // 
            this.captureImageToolStripMenuItem.Name = "captureImageToolStripMenuItem";
            this.captureImageToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.captureImageToolStripMenuItem.Text = "Capture image";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(109, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.closeToolStripMenuItem.Text = "Close";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.standerdizationToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // standerdizationToolStripMenuItem
            // 
            this.standerdizationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scaleToolStripMenuItem,
            this.cNormToolStripMenuItem,
            this.toolStripSeparator1,
            this.resetToolStripMenuItem});
            this.standerdizationToolStripMenuItem.Name = "standerdizationToolStripMenuItem";
            this.standerdizationToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.standerdizationToolStripMenuItem.Text = "Normalization";
            // 
            // scaleToolStripMenuItem
            // 
            this.scaleToolStripMenuItem.Name = "scaleToolStripMenuItem";
            this.scaleToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.scaleToolStripMenuItem.Text = "Scale";
            // 
            // cNormToolStripMenuItem
            // 
            this.cNormToolStripMenuItem.Name = "cNormToolStripMenuItem";
            this.cNormToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.cNormToolStripMenuItem.Text = "Concentration";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(146, 6);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.resetToolStripMenuItem.Text = "Reset";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rangeSpecificationToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // rangeSpecificationToolStripMenuItem
            // 
            this.rangeSpecificationToolStripMenuItem.Name = "rangeSpecificationToolStripMenuItem";
            this.rangeSpecificationToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.rangeSpecificationToolStripMenuItem.Text = "Graph settings";
            // 
            // dgPltHideList
            // 
            this.dgPltHideList.AllowUserToAddRows = false;
            this.dgPltHideList.AllowUserToDeleteRows = false;
            this.dgPltHideList.AllowUserToResizeRows = false;
            this.dgPltHideList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgPltHideList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgPltHideList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.GrayText;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgPltHideList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgPltHideList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPltHideList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clH_Id,
            this.clH_Std,
            this.clH_Clr,
            this.clH_File,
            this.clH_Factor,
            this.clH_Conc});
            this.dgPltHideList.Enabled = false;
            this.dgPltHideList.EnableHeadersVisualStyles = false;
            this.dgPltHideList.Location = new System.Drawing.Point(1241, 69);
            this.dgPltHideList.Name = "dgPltHideList";
            this.dgPltHideList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgPltHideList.RowHeadersVisible = false;
            this.dgPltHideList.RowTemplate.Height = 21;
            this.dgPltHideList.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgPltHideList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPltHideList.Size = new System.Drawing.Size(481, 429);
            this.dgPltHideList.TabIndex = 64;
            this.dgPltHideList.Visible = false;
            // 
            // clH_Id
            // 
            this.clH_Id.HeaderText = "ID";
            this.clH_Id.Name = "clH_Id";
            this.clH_Id.ReadOnly = true;
            this.clH_Id.Visible = false;
            this.clH_Id.Width = 23;
            // 
            // clH_Std
            // 
            this.clH_Std.HeaderText = "STD";
            this.clH_Std.Name = "clH_Std";
            this.clH_Std.ReadOnly = true;
            this.clH_Std.Width = 36;
            // 
            // clH_Clr
            // 
            this.clH_Clr.HeaderText = "Clr";
            this.clH_Clr.Name = "clH_Clr";
            this.clH_Clr.ReadOnly = true;
            this.clH_Clr.Width = 29;
            // 
            // clH_File
            // 
            this.clH_File.HeaderText = "File";
            this.clH_File.Name = "clH_File";
            this.clH_File.ReadOnly = true;
            this.clH_File.Width = 51;
            // 
            // clH_Factor
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clH_Factor.DefaultCellStyle = dataGridViewCellStyle9;
            this.clH_Factor.HeaderText = "Factor";
            this.clH_Factor.Name = "clH_Factor";
            this.clH_Factor.ReadOnly = true;
            this.clH_Factor.Width = 68;
            // 
            // clH_Conc
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clH_Conc.DefaultCellStyle = dataGridViewCellStyle10;
            this.clH_Conc.HeaderText = "Conc.";
            this.clH_Conc.Name = "clH_Conc";
            this.clH_Conc.ReadOnly = true;
            this.clH_Conc.Width = 64;
            // 
            // cntMnGuiAna
            // 
            this.cntMnGuiAna.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntMnManualToolStripMenuItem,
            this.cntMnAutoToolStripMenuItem,
            this.cntMnAllAutoautorgToolStripMenuItem,
            this.cntMnAutoautorgkekToolStripMenuItem,
            this.cntMnAllAutoautorgkekToolStripMenuItem});
            this.cntMnGuiAna.Name = "cntMnGuiAna";
            this.cntMnGuiAna.Size = new System.Drawing.Size(185, 114);
            // 
            // cntMnManualToolStripMenuItem
            // 
            this.cntMnManualToolStripMenuItem.Name = "cntMnManualToolStripMenuItem";
            this.cntMnManualToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.cntMnManualToolStripMenuItem.Text = "Manual";
            // 
            // cntMnAutoToolStripMenuItem
            // 
            this.cntMnAutoToolStripMenuItem.Name = "cntMnAutoToolStripMenuItem";
            this.cntMnAutoToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.cntMnAutoToolStripMenuItem.Text = "Auto (autorg)";
            // 
            // cntMnAllAutoautorgToolStripMenuItem
            // 
            this.cntMnAllAutoautorgToolStripMenuItem.Name = "cntMnAllAutoautorgToolStripMenuItem";
            this.cntMnAllAutoautorgToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.cntMnAllAutoautorgToolStripMenuItem.Text = "All auto (autorg)";
            // 
            // cntMnAutoautorgkekToolStripMenuItem
            // 
            this.cntMnAutoautorgkekToolStripMenuItem.Name = "cntMnAutoautorgkekToolStripMenuItem";
            this.cntMnAutoautorgkekToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.cntMnAutoautorgkekToolStripMenuItem.Text = "Auto (autorg_kek)";
            // 
            // cntMnAllAutoautorgkekToolStripMenuItem
            // 
            this.cntMnAllAutoautorgkekToolStripMenuItem.Name = "cntMnAllAutoautorgkekToolStripMenuItem";
            this.cntMnAllAutoautorgkekToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.cntMnAllAutoautorgkekToolStripMenuItem.Text = "All auto (autorg_kek)";
            // 
            // sttAnalysis
            // 
            this.sttAnalysis.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatus,
            this.tsProgress,
            this.tsMem});
            this.sttAnalysis.Location = new System.Drawing.Point(0, 573);
            this.sttAnalysis.Name = "sttAnalysis";
            this.sttAnalysis.Size = new System.Drawing.Size(1584, 23);
            this.sttAnalysis.TabIndex = 65;
            this.sttAnalysis.Text = "statusStrip1";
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
            this.tsMem.Size = new System.Drawing.Size(1328, 18);
            this.tsMem.Spring = true;
            this.tsMem.Text = "TotalMemory:";
            this.tsMem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fmAnaPlt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1584, 596);
            this.Controls.Add(this.sttAnalysis);
            this.Controls.Add(this.dgPltHideList);
            this.Controls.Add(this.spcnBkHorizontal);
            this.Controls.Add(this.pnlMsCap);
            this.Controls.Add(this.mnsTools);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnsTools;
            this.Name = "fmAnaPlt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "fmAnaLn";
            this.spcnBkHorizontal.Panel1.ResumeLayout(false);
            this.spcnBkHorizontal.Panel1.PerformLayout();
            this.spcnBkHorizontal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcnBkHorizontal)).EndInit();
            this.spcnBkHorizontal.ResumeLayout(false);
            this.pnlAction.ResumeLayout(false);
            this.pnlAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chtMain)).EndInit();
            this.spcnRightVertical.Panel1.ResumeLayout(false);
            this.spcnRightVertical.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcnRightVertical)).EndInit();
            this.spcnRightVertical.ResumeLayout(false);
            this.pnlFileList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPltFileList)).EndInit();
            this.pnlGuiResult.ResumeLayout(false);
            this.pnlGuiRes_2.ResumeLayout(false);
            this.pnlGuiRes_2.PerformLayout();
            this.pnlGuiRes_1.ResumeLayout(false);
            this.pnlGuiRes_1.PerformLayout();
            this.pnlGuiRes_0.ResumeLayout(false);
            this.pnlGuiRes_0.PerformLayout();
            this.pnlPointInfo.ResumeLayout(false);
            this.grpPointDetails.ResumeLayout(false);
            this.grpPointDetails.PerformLayout();
            this.pnlMsCap.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.mnsTools.ResumeLayout(false);
            this.mnsTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPltHideList)).EndInit();
            this.cntMnGuiAna.ResumeLayout(false);
            this.sttAnalysis.ResumeLayout(false);
            this.sttAnalysis.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

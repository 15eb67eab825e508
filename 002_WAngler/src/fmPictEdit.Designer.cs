namespace WAngler
{
    partial class fmPictEdit
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmPictEdit));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpTool = new System.Windows.Forms.GroupBox();
            this.pbxToolBright = new System.Windows.Forms.PictureBox();
            this.pbxToolReset = new System.Windows.Forms.PictureBox();
            this.pbxToolSquare = new System.Windows.Forms.PictureBox();
            this.pbxToolPolygon = new System.Windows.Forms.PictureBox();
            this.pbxToolCircle = new System.Windows.Forms.PictureBox();
            this.pbxToolLine = new System.Windows.Forms.PictureBox();
            this.pbxToolPen = new System.Windows.Forms.PictureBox();
            this.sttStatus = new System.Windows.Forms.StatusStrip();
            this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsMem = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRegist = new System.Windows.Forms.Button();
            this.ttip_pbx = new System.Windows.Forms.ToolTip(this.components);
            this.tmMemory = new System.Windows.Forms.Timer(this.components);
            this.pnlDebug = new System.Windows.Forms.Panel();
            this.lblBrightReversal = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lblBrightScale = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lblBrightMaxValue = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lblBrightMinValue = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblReEditVertex = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblScaleCenter = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lblBrightAveSplit = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblBrightAveValue = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblPhase = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lblSubPos = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblTopLeft = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblMode = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblMainPos = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlScale = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ntbScale = new System.Windows.Forms.NumericUpDown();
            this.tbScale = new System.Windows.Forms.TrackBar();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.ckbDetReversal = new System.Windows.Forms.CheckBox();
            this.btnDetErase = new System.Windows.Forms.Button();
            this.grpDetPoint = new System.Windows.Forms.GroupBox();
            this.dgDetPoint = new System.Windows.Forms.DataGridView();
            this.clNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clPosX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clPosY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpDetShape = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.ntbLastY = new System.Windows.Forms.NumericUpDown();
            this.ntbLastX = new System.Windows.Forms.NumericUpDown();
            this.lblHeaderLast = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ntbStartY = new System.Windows.Forms.NumericUpDown();
            this.ntbStartX = new System.Windows.Forms.NumericUpDown();
            this.lblHeaderStart = new System.Windows.Forms.Label();
            this.btnDetCancel = new System.Windows.Forms.Button();
            this.btnDetEnter = new System.Windows.Forms.Button();
            this.pnlLayer = new System.Windows.Forms.Panel();
            this.btnNewLayer = new System.Windows.Forms.Button();
            this.pnlLayerNewMask = new System.Windows.Forms.Panel();
            this.lblLayerNewMask = new System.Windows.Forms.Label();
            this.pbxLayerNewMask = new System.Windows.Forms.PictureBox();
            this.ckbLayerNewMask = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlLayerBack = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.pbxLayerBack = new System.Windows.Forms.PictureBox();
            this.ckbLayerBack = new System.Windows.Forms.CheckBox();
            this.pnlLayerDefMask = new System.Windows.Forms.Panel();
            this.lblLayerDefMask = new System.Windows.Forms.Label();
            this.pbxLayerDefMask = new System.Windows.Forms.PictureBox();
            this.ckbLayerDefMask = new System.Windows.Forms.CheckBox();
            this.pnlImgInfo = new System.Windows.Forms.Panel();
            this.lblOrgSize = new System.Windows.Forms.Label();
            this.pnlDataInfo = new System.Windows.Forms.Panel();
            this.lblDataIntensity = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblActPos = new System.Windows.Forms.Label();
            this.pbxSub = new System.Windows.Forms.PictureBox();
            this.pbxMain = new System.Windows.Forms.PictureBox();
            this.pnlBright = new System.Windows.Forms.Panel();
            this.btnB_Cancel = new System.Windows.Forms.Button();
            this.ckbBrightReversal = new System.Windows.Forms.CheckBox();
            this.ntbB_Bright = new System.Windows.Forms.NumericUpDown();
            this.ntbB_Ave = new System.Windows.Forms.NumericUpDown();
            this.ntbB_Low = new System.Windows.Forms.NumericUpDown();
            this.ntbB_High = new System.Windows.Forms.NumericUpDown();
            this.btnB_Reset = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.btnB_Draw = new System.Windows.Forms.Button();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.grpTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolBright)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolSquare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolPolygon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolCircle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolPen)).BeginInit();
            this.sttStatus.SuspendLayout();
            this.pnlDebug.SuspendLayout();
            this.pnlScale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbScale)).BeginInit();
            this.pnlDetail.SuspendLayout();
            this.grpDetPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetPoint)).BeginInit();
            this.grpDetShape.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbLastY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbLastX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbStartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbStartX)).BeginInit();
            this.pnlLayer.SuspendLayout();
            this.pnlLayerNewMask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLayerNewMask)).BeginInit();
            this.pnlLayerBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLayerBack)).BeginInit();
            this.pnlLayerDefMask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLayerDefMask)).BeginInit();
            this.pnlImgInfo.SuspendLayout();
            this.pnlDataInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMain)).BeginInit();
            this.pnlBright.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbB_Bright)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbB_Ave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbB_Low)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbB_High)).BeginInit();
            this.pnlAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpTool
            // 
            this.grpTool.Controls.Add(this.pbxToolBright);
            this.grpTool.Controls.Add(this.pbxToolReset);
            this.grpTool.Controls.Add(this.pbxToolSquare);
            this.grpTool.Controls.Add(this.pbxToolPolygon);
            this.grpTool.Controls.Add(this.pbxToolCircle);
            this.grpTool.Controls.Add(this.pbxToolLine);
            this.grpTool.Controls.Add(this.pbxToolPen);
            this.grpTool.Location = new System.Drawing.Point(3, -4);
            this.grpTool.Name = "grpTool";
            this.grpTool.Size = new System.Drawing.Size(948, 47);
            this.grpTool.TabIndex = 0;
            this.grpTool.TabStop = false;
            // 
            // pbxToolBright
            // 
            this.pbxToolBright.Image = global::WAngler.Properties.Resources.ico_ToolBright1;
            this.pbxToolBright.ImageLocation = "";
            this.pbxToolBright.Location = new System.Drawing.Point(9, 14);
            this.pbxToolBright.Name = "pbxToolBright";
            this.pbxToolBright.Size = new System.Drawing.Size(25, 25);
            this.pbxToolBright.TabIndex = 7;
            this.pbxToolBright.TabStop = false;
            // 
            // pbxToolReset
            // 
            this.pbxToolReset.Image = ((System.Drawing.Image)(resources.GetObject("pbxToolReset.Image")));
            this.pbxToolReset.Location = new System.Drawing.Point(462, 14);
            this.pbxToolReset.Name = "pbxToolReset";
            this.pbxToolReset.Size = new System.Drawing.Size(25, 25);
            this.pbxToolReset.TabIndex = 6;
            this.pbxToolReset.TabStop = false;
            // 
            // pbxToolSquare
            // 
            this.pbxToolSquare.Image = global::WAngler.Properties.Resources.ico_ToolSquare;
            this.pbxToolSquare.Location = new System.Drawing.Point(139, 14);
            this.pbxToolSquare.Name = "pbxToolSquare";
            this.pbxToolSquare.Size = new System.Drawing.Size(25, 25);
            this.pbxToolSquare.TabIndex = 5;
            this.pbxToolSquare.TabStop = false;
            // 
            // pbxToolPolygon
            // 
            this.pbxToolPolygon.Image = ((System.Drawing.Image)(resources.GetObject("pbxToolPolygon.Image")));
            this.pbxToolPolygon.Location = new System.Drawing.Point(168, 14);
            this.pbxToolPolygon.Name = "pbxToolPolygon";
            this.pbxToolPolygon.Size = new System.Drawing.Size(25, 25);
            this.pbxToolPolygon.TabIndex = 3;
            this.pbxToolPolygon.TabStop = false;
            // 
            // pbxToolCircle
            // 
            this.pbxToolCircle.Image = ((System.Drawing.Image)(resources.GetObject("pbxToolCircle.Image")));
            this.pbxToolCircle.Location = new System.Drawing.Point(110, 14);
            this.pbxToolCircle.Name = "pbxToolCircle";
            this.pbxToolCircle.Size = new System.Drawing.Size(25, 25);
            this.pbxToolCircle.TabIndex = 2;
            this.pbxToolCircle.TabStop = false;
            // 
            // pbxToolLine
            // 
            this.pbxToolLine.Image = ((System.Drawing.Image)(resources.GetObject("pbxToolLine.Image")));
            this.pbxToolLine.Location = new System.Drawing.Point(81, 14);
            this.pbxToolLine.Name = "pbxToolLine";
            this.pbxToolLine.Size = new System.Drawing.Size(25, 25);
            this.pbxToolLine.TabIndex = 1;
            this.pbxToolLine.TabStop = false;
            // 
            // pbxToolPen
            // 
            this.pbxToolPen.Image = global::WAngler.Properties.Resources.ico_ToolDot;
            this.pbxToolPen.Location = new System.Drawing.Point(52, 14);
            this.pbxToolPen.Name = "pbxToolPen";
            this.pbxToolPen.Size = new System.Drawing.Size(25, 25);
            this.pbxToolPen.TabIndex = 0;
            this.pbxToolPen.TabStop = false;
            // 
            // sttStatus
            // 
            this.sttStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatus,
            this.tsMem});
            this.sttStatus.Location = new System.Drawing.Point(0, 499);
            this.sttStatus.Name = "sttStatus";
            this.sttStatus.Size = new System.Drawing.Size(1623, 22);
            this.sttStatus.TabIndex = 2;
            this.sttStatus.Text = "statusStrip1";
            // 
            // tsStatus
            // 
            this.tsStatus.Name = "tsStatus";
            this.tsStatus.Size = new System.Drawing.Size(39, 17);
            this.tsStatus.Text = "Status";
            // 
            // tsMem
            // 
            this.tsMem.Name = "tsMem";
            this.tsMem.Size = new System.Drawing.Size(1569, 17);
            this.tsMem.Spring = true;
            this.tsMem.Text = "TotalMemory:";
            this.tsMem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(876, 468);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnRegist
            // 
            this.btnRegist.Location = new System.Drawing.Point(801, 468);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(75, 23);
            this.btnRegist.TabIndex = 5;
            this.btnRegist.Text = "Regist";
            this.btnRegist.UseVisualStyleBackColor = true;
            // 
            // pnlDebug
            // 
            this.pnlDebug.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDebug.Controls.Add(this.lblBrightReversal);
            this.pnlDebug.Controls.Add(this.label34);
            this.pnlDebug.Controls.Add(this.lblBrightScale);
            this.pnlDebug.Controls.Add(this.label32);
            this.pnlDebug.Controls.Add(this.lblBrightMaxValue);
            this.pnlDebug.Controls.Add(this.label31);
            this.pnlDebug.Controls.Add(this.lblBrightMinValue);
            this.pnlDebug.Controls.Add(this.label33);
            this.pnlDebug.Controls.Add(this.lblReEditVertex);
            this.pnlDebug.Controls.Add(this.label22);
            this.pnlDebug.Controls.Add(this.lblScaleCenter);
            this.pnlDebug.Controls.Add(this.label21);
            this.pnlDebug.Controls.Add(this.lblBrightAveSplit);
            this.pnlDebug.Controls.Add(this.label20);
            this.pnlDebug.Controls.Add(this.lblBrightAveValue);
            this.pnlDebug.Controls.Add(this.label19);
            this.pnlDebug.Controls.Add(this.lblPhase);
            this.pnlDebug.Controls.Add(this.label27);
            this.pnlDebug.Controls.Add(this.lblSubPos);
            this.pnlDebug.Controls.Add(this.label26);
            this.pnlDebug.Controls.Add(this.lblTopLeft);
            this.pnlDebug.Controls.Add(this.label7);
            this.pnlDebug.Controls.Add(this.lblMode);
            this.pnlDebug.Controls.Add(this.label5);
            this.pnlDebug.Controls.Add(this.lblMainPos);
            this.pnlDebug.Controls.Add(this.label2);
            this.pnlDebug.Location = new System.Drawing.Point(1303, 183);
            this.pnlDebug.Name = "pnlDebug";
            this.pnlDebug.Size = new System.Drawing.Size(292, 130);
            this.pnlDebug.TabIndex = 9;
            // 
            // lblBrightReversal
            // 
            this.lblBrightReversal.AutoSize = true;
            this.lblBrightReversal.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblBrightReversal.Location = new System.Drawing.Point(62, 76);
            this.lblBrightReversal.Name = "lblBrightReversal";
            this.lblBrightReversal.Size = new System.Drawing.Size(35, 12);
            this.lblBrightReversal.TabIndex = 31;
            this.lblBrightReversal.Text = "xxxxx";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(5, 76);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(52, 12);
            this.label34.TabIndex = 30;
            this.label34.Text = "Reversal:";
            // 
            // lblBrightScale
            // 
            this.lblBrightScale.AutoSize = true;
            this.lblBrightScale.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblBrightScale.Location = new System.Drawing.Point(217, 60);
            this.lblBrightScale.Name = "lblBrightScale";
            this.lblBrightScale.Size = new System.Drawing.Size(35, 12);
            this.lblBrightScale.TabIndex = 29;
            this.lblBrightScale.Text = "xxxxx";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(145, 61);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(66, 12);
            this.label32.TabIndex = 28;
            this.label32.Text = "BrightScale:";
            // 
            // lblBrightMaxValue
            // 
            this.lblBrightMaxValue.AutoSize = true;
            this.lblBrightMaxValue.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblBrightMaxValue.Location = new System.Drawing.Point(238, 46);
            this.lblBrightMaxValue.Name = "lblBrightMaxValue";
            this.lblBrightMaxValue.Size = new System.Drawing.Size(35, 12);
            this.lblBrightMaxValue.TabIndex = 27;
            this.lblBrightMaxValue.Text = "xxxxx";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(144, 46);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(88, 12);
            this.label31.TabIndex = 26;
            this.label31.Text = "BrightMaxValue:";
            // 
            // lblBrightMinValue
            // 
            this.lblBrightMinValue.AutoSize = true;
            this.lblBrightMinValue.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblBrightMinValue.Location = new System.Drawing.Point(96, 46);
            this.lblBrightMinValue.Name = "lblBrightMinValue";
            this.lblBrightMinValue.Size = new System.Drawing.Size(35, 12);
            this.lblBrightMinValue.TabIndex = 25;
            this.lblBrightMinValue.Text = "xxxxx";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(4, 46);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(85, 12);
            this.label33.TabIndex = 24;
            this.label33.Text = "BrightMinValue:";
            // 
            // lblReEditVertex
            // 
            this.lblReEditVertex.AutoSize = true;
            this.lblReEditVertex.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblReEditVertex.Location = new System.Drawing.Point(80, 107);
            this.lblReEditVertex.Name = "lblReEditVertex";
            this.lblReEditVertex.Size = new System.Drawing.Size(11, 12);
            this.lblReEditVertex.TabIndex = 23;
            this.lblReEditVertex.Text = "0";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(4, 107);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(75, 12);
            this.label22.TabIndex = 22;
            this.label22.Text = "ReEditVertex:";
            // 
            // lblScaleCenter
            // 
            this.lblScaleCenter.AutoSize = true;
            this.lblScaleCenter.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblScaleCenter.Location = new System.Drawing.Point(80, 92);
            this.lblScaleCenter.Name = "lblScaleCenter";
            this.lblScaleCenter.Size = new System.Drawing.Size(71, 12);
            this.lblScaleCenter.TabIndex = 21;
            this.lblScaleCenter.Text = "xxxxx, xxxxx";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(4, 92);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(69, 12);
            this.label21.TabIndex = 20;
            this.label21.Text = "ScaleCenter:";
            // 
            // lblBrightAveSplit
            // 
            this.lblBrightAveSplit.AutoSize = true;
            this.lblBrightAveSplit.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblBrightAveSplit.Location = new System.Drawing.Point(203, 76);
            this.lblBrightAveSplit.Name = "lblBrightAveSplit";
            this.lblBrightAveSplit.Size = new System.Drawing.Size(35, 12);
            this.lblBrightAveSplit.TabIndex = 19;
            this.lblBrightAveSplit.Text = "xxxxx";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(146, 76);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 18;
            this.label20.Text = "SplitNum:";
            // 
            // lblBrightAveValue
            // 
            this.lblBrightAveValue.AutoSize = true;
            this.lblBrightAveValue.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblBrightAveValue.Location = new System.Drawing.Point(96, 61);
            this.lblBrightAveValue.Name = "lblBrightAveValue";
            this.lblBrightAveValue.Size = new System.Drawing.Size(35, 12);
            this.lblBrightAveValue.TabIndex = 17;
            this.lblBrightAveValue.Text = "xxxxx";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(4, 61);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(87, 12);
            this.label19.TabIndex = 16;
            this.label19.Text = "BrightAveValue:";
            // 
            // lblPhase
            // 
            this.lblPhase.AutoSize = true;
            this.lblPhase.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblPhase.Location = new System.Drawing.Point(140, 4);
            this.lblPhase.Name = "lblPhase";
            this.lblPhase.Size = new System.Drawing.Size(41, 12);
            this.lblPhase.TabIndex = 15;
            this.lblPhase.Text = "label25";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(94, 4);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(38, 12);
            this.label27.TabIndex = 14;
            this.label27.Text = "Phase:";
            // 
            // lblSubPos
            // 
            this.lblSubPos.AutoSize = true;
            this.lblSubPos.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSubPos.Location = new System.Drawing.Point(136, 18);
            this.lblSubPos.Name = "lblSubPos";
            this.lblSubPos.Size = new System.Drawing.Size(59, 12);
            this.lblSubPos.TabIndex = 13;
            this.lblSubPos.Text = "xxxx, xxxx";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(104, 18);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(26, 12);
            this.label26.TabIndex = 12;
            this.label26.Text = "Sub:";
            // 
            // lblTopLeft
            // 
            this.lblTopLeft.AutoSize = true;
            this.lblTopLeft.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblTopLeft.Location = new System.Drawing.Point(61, 31);
            this.lblTopLeft.Name = "lblTopLeft";
            this.lblTopLeft.Size = new System.Drawing.Size(71, 12);
            this.lblTopLeft.TabIndex = 5;
            this.lblTopLeft.Text = "xxxxx, xxxxx";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "Top-Left:";
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblMode.Location = new System.Drawing.Point(40, 4);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(35, 12);
            this.lblMode.TabIndex = 3;
            this.lblMode.Text = "label4";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "Mode:";
            // 
            // lblMainPos
            // 
            this.lblMainPos.AutoSize = true;
            this.lblMainPos.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblMainPos.Location = new System.Drawing.Point(36, 18);
            this.lblMainPos.Name = "lblMainPos";
            this.lblMainPos.Size = new System.Drawing.Size(59, 12);
            this.lblMainPos.TabIndex = 1;
            this.lblMainPos.Text = "xxxx, xxxx";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "Main:";
            // 
            // pnlScale
            // 
            this.pnlScale.Controls.Add(this.label15);
            this.pnlScale.Controls.Add(this.label8);
            this.pnlScale.Controls.Add(this.label17);
            this.pnlScale.Controls.Add(this.label11);
            this.pnlScale.Controls.Add(this.label9);
            this.pnlScale.Controls.Add(this.label3);
            this.pnlScale.Controls.Add(this.label23);
            this.pnlScale.Controls.Add(this.label6);
            this.pnlScale.Controls.Add(this.label1);
            this.pnlScale.Controls.Add(this.ntbScale);
            this.pnlScale.Controls.Add(this.tbScale);
            this.pnlScale.Location = new System.Drawing.Point(977, 321);
            this.pnlScale.Margin = new System.Windows.Forms.Padding(1);
            this.pnlScale.Name = "pnlScale";
            this.pnlScale.Padding = new System.Windows.Forms.Padding(1);
            this.pnlScale.Size = new System.Drawing.Size(520, 31);
            this.pnlScale.TabIndex = 10;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label15.Location = new System.Drawing.Point(426, 2);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(25, 9);
            this.label15.TabIndex = 23;
            this.label15.Text = "7000";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(365, 2);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(25, 9);
            this.label8.TabIndex = 22;
            this.label8.Text = "6000";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label17.Location = new System.Drawing.Point(306, 2);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(25, 9);
            this.label17.TabIndex = 21;
            this.label17.Text = "5000";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label11.Location = new System.Drawing.Point(245, 2);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(25, 9);
            this.label11.TabIndex = 19;
            this.label11.Text = "4000";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(185, 2);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(25, 9);
            this.label9.TabIndex = 18;
            this.label9.Text = "3000";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(123, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 9);
            this.label3.TabIndex = 16;
            this.label3.Text = "2000";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label23.Location = new System.Drawing.Point(64, 2);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(25, 9);
            this.label23.TabIndex = 14;
            this.label23.Text = "1000";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(11, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 9);
            this.label6.TabIndex = 12;
            this.label6.Text = "100";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(505, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "%";
            // 
            // ntbScale
            // 
            this.ntbScale.Location = new System.Drawing.Point(453, 7);
            this.ntbScale.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.ntbScale.Name = "ntbScale";
            this.ntbScale.Size = new System.Drawing.Size(50, 19);
            this.ntbScale.TabIndex = 10;
            this.ntbScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbScale.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // tbScale
            // 
            this.tbScale.AutoSize = false;
            this.tbScale.LargeChange = 50;
            this.tbScale.Location = new System.Drawing.Point(7, 7);
            this.tbScale.Margin = new System.Windows.Forms.Padding(1);
            this.tbScale.Maximum = 5000;
            this.tbScale.Minimum = 50;
            this.tbScale.Name = "tbScale";
            this.tbScale.Size = new System.Drawing.Size(440, 20);
            this.tbScale.SmallChange = 10;
            this.tbScale.TabIndex = 9;
            this.tbScale.TickFrequency = 50;
            this.tbScale.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.tbScale.Value = 5000;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Controls.Add(this.ckbDetReversal);
            this.pnlDetail.Controls.Add(this.btnDetErase);
            this.pnlDetail.Controls.Add(this.grpDetPoint);
            this.pnlDetail.Controls.Add(this.grpDetShape);
            this.pnlDetail.Controls.Add(this.btnDetCancel);
            this.pnlDetail.Controls.Add(this.btnDetEnter);
            this.pnlDetail.Location = new System.Drawing.Point(958, 41);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(365, 260);
            this.pnlDetail.TabIndex = 11;
            // 
            // ckbDetReversal
            // 
            this.ckbDetReversal.AutoSize = true;
            this.ckbDetReversal.Location = new System.Drawing.Point(30, 158);
            this.ckbDetReversal.Name = "ckbDetReversal";
            this.ckbDetReversal.Size = new System.Drawing.Size(69, 16);
            this.ckbDetReversal.TabIndex = 9;
            this.ckbDetReversal.Text = "Reversal";
            this.ckbDetReversal.UseVisualStyleBackColor = true;
            // 
            // btnDetErase
            // 
            this.btnDetErase.Location = new System.Drawing.Point(26, 176);
            this.btnDetErase.Name = "btnDetErase";
            this.btnDetErase.Size = new System.Drawing.Size(55, 23);
            this.btnDetErase.TabIndex = 8;
            this.btnDetErase.Text = "Erase";
            this.btnDetErase.UseVisualStyleBackColor = true;
            // 
            // grpDetPoint
            // 
            this.grpDetPoint.Controls.Add(this.dgDetPoint);
            this.grpDetPoint.Location = new System.Drawing.Point(12, 5);
            this.grpDetPoint.Name = "grpDetPoint";
            this.grpDetPoint.Size = new System.Drawing.Size(190, 150);
            this.grpDetPoint.TabIndex = 4;
            this.grpDetPoint.TabStop = false;
            this.grpDetPoint.Text = "Polygon";
            // 
            // dgDetPoint
            // 
            this.dgDetPoint.AllowUserToAddRows = false;
            this.dgDetPoint.AllowUserToDeleteRows = false;
            this.dgDetPoint.AllowUserToResizeRows = false;
            this.dgDetPoint.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgDetPoint.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgDetPoint.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgDetPoint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDetPoint.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNo,
            this.clPosX,
            this.clPosY});
            this.dgDetPoint.Location = new System.Drawing.Point(17, 18);
            this.dgDetPoint.Name = "dgDetPoint";
            this.dgDetPoint.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgDetPoint.RowHeadersVisible = false;
            this.dgDetPoint.RowTemplate.Height = 21;
            this.dgDetPoint.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgDetPoint.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDetPoint.Size = new System.Drawing.Size(155, 126);
            this.dgDetPoint.TabIndex = 0;
            // 
            // clNo
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.clNo.HeaderText = "No";
            this.clNo.Name = "clNo";
            this.clNo.ReadOnly = true;
            this.clNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clNo.Width = 30;
            // 
            // clPosX
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clPosX.DefaultCellStyle = dataGridViewCellStyle3;
            this.clPosX.HeaderText = "X";
            this.clPosX.Name = "clPosX";
            this.clPosX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clPosX.Width = 50;
            // 
            // clPosY
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clPosY.DefaultCellStyle = dataGridViewCellStyle4;
            this.clPosY.HeaderText = "Y";
            this.clPosY.Name = "clPosY";
            this.clPosY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clPosY.Width = 50;
            // 
            // grpDetShape
            // 
            this.grpDetShape.Controls.Add(this.label13);
            this.grpDetShape.Controls.Add(this.label14);
            this.grpDetShape.Controls.Add(this.ntbLastY);
            this.grpDetShape.Controls.Add(this.ntbLastX);
            this.grpDetShape.Controls.Add(this.lblHeaderLast);
            this.grpDetShape.Controls.Add(this.label12);
            this.grpDetShape.Controls.Add(this.label10);
            this.grpDetShape.Controls.Add(this.ntbStartY);
            this.grpDetShape.Controls.Add(this.ntbStartX);
            this.grpDetShape.Controls.Add(this.lblHeaderStart);
            this.grpDetShape.Location = new System.Drawing.Point(222, 101);
            this.grpDetShape.Name = "grpDetShape";
            this.grpDetShape.Size = new System.Drawing.Size(190, 100);
            this.grpDetShape.TabIndex = 2;
            this.grpDetShape.TabStop = false;
            this.grpDetShape.Text = "Circle";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(102, 70);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(14, 12);
            this.label13.TabIndex = 9;
            this.label13.Text = "Y:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(20, 70);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(14, 12);
            this.label14.TabIndex = 8;
            this.label14.Text = "X:";
            // 
            // ntbLastY
            // 
            this.ntbLastY.Location = new System.Drawing.Point(121, 67);
            this.ntbLastY.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ntbLastY.Name = "ntbLastY";
            this.ntbLastY.Size = new System.Drawing.Size(50, 19);
            this.ntbLastY.TabIndex = 7;
            this.ntbLastY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbLastY.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // ntbLastX
            // 
            this.ntbLastX.Location = new System.Drawing.Point(37, 67);
            this.ntbLastX.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ntbLastX.Name = "ntbLastX";
            this.ntbLastX.Size = new System.Drawing.Size(50, 19);
            this.ntbLastX.TabIndex = 6;
            this.ntbLastX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbLastX.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // lblHeaderLast
            // 
            this.lblHeaderLast.AutoSize = true;
            this.lblHeaderLast.Location = new System.Drawing.Point(6, 52);
            this.lblHeaderLast.Name = "lblHeaderLast";
            this.lblHeaderLast.Size = new System.Drawing.Size(75, 12);
            this.lblHeaderLast.TabIndex = 5;
            this.lblHeaderLast.Text = "Bottom-Right";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(102, 33);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(14, 12);
            this.label12.TabIndex = 4;
            this.label12.Text = "Y:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(20, 33);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(14, 12);
            this.label10.TabIndex = 3;
            this.label10.Text = "X:";
            // 
            // ntbStartY
            // 
            this.ntbStartY.Location = new System.Drawing.Point(121, 30);
            this.ntbStartY.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ntbStartY.Name = "ntbStartY";
            this.ntbStartY.Size = new System.Drawing.Size(50, 19);
            this.ntbStartY.TabIndex = 2;
            this.ntbStartY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbStartY.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // ntbStartX
            // 
            this.ntbStartX.Location = new System.Drawing.Point(37, 30);
            this.ntbStartX.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ntbStartX.Name = "ntbStartX";
            this.ntbStartX.Size = new System.Drawing.Size(50, 19);
            this.ntbStartX.TabIndex = 1;
            this.ntbStartX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ntbStartX.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // lblHeaderStart
            // 
            this.lblHeaderStart.AutoSize = true;
            this.lblHeaderStart.Location = new System.Drawing.Point(6, 15);
            this.lblHeaderStart.Name = "lblHeaderStart";
            this.lblHeaderStart.Size = new System.Drawing.Size(50, 12);
            this.lblHeaderStart.TabIndex = 0;
            this.lblHeaderStart.Text = "Top-Left";
            // 
            // btnDetCancel
            // 
            this.btnDetCancel.Location = new System.Drawing.Point(136, 176);
            this.btnDetCancel.Name = "btnDetCancel";
            this.btnDetCancel.Size = new System.Drawing.Size(55, 23);
            this.btnDetCancel.TabIndex = 1;
            this.btnDetCancel.Text = "Cancel";
            this.btnDetCancel.UseVisualStyleBackColor = true;
            // 
            // btnDetEnter
            // 
            this.btnDetEnter.Location = new System.Drawing.Point(81, 176);
            this.btnDetEnter.Name = "btnDetEnter";
            this.btnDetEnter.Size = new System.Drawing.Size(55, 23);
            this.btnDetEnter.TabIndex = 0;
            this.btnDetEnter.Text = "Apply";
            this.btnDetEnter.UseVisualStyleBackColor = true;
            // 
            // pnlLayer
            // 
            this.pnlLayer.Controls.Add(this.btnNewLayer);
            this.pnlLayer.Controls.Add(this.pnlLayerNewMask);
            this.pnlLayer.Controls.Add(this.label4);
            this.pnlLayer.Controls.Add(this.pnlLayerBack);
            this.pnlLayer.Controls.Add(this.pnlLayerDefMask);
            this.pnlLayer.Location = new System.Drawing.Point(759, 279);
            this.pnlLayer.Name = "pnlLayer";
            this.pnlLayer.Size = new System.Drawing.Size(200, 161);
            this.pnlLayer.TabIndex = 12;
            // 
            // btnNewLayer
            // 
            this.btnNewLayer.Image = global::WAngler.Properties.Resources.ico_newlayer;
            this.btnNewLayer.Location = new System.Drawing.Point(10, 137);
            this.btnNewLayer.Name = "btnNewLayer";
            this.btnNewLayer.Size = new System.Drawing.Size(23, 23);
            this.btnNewLayer.TabIndex = 6;
            this.btnNewLayer.UseVisualStyleBackColor = true;
            // 
            // pnlLayerNewMask
            // 
            this.pnlLayerNewMask.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLayerNewMask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLayerNewMask.Controls.Add(this.lblLayerNewMask);
            this.pnlLayerNewMask.Controls.Add(this.pbxLayerNewMask);
            this.pnlLayerNewMask.Controls.Add(this.ckbLayerNewMask);
            this.pnlLayerNewMask.Location = new System.Drawing.Point(9, 18);
            this.pnlLayerNewMask.Name = "pnlLayerNewMask";
            this.pnlLayerNewMask.Size = new System.Drawing.Size(180, 40);
            this.pnlLayerNewMask.TabIndex = 3;
            // 
            // lblLayerNewMask
            // 
            this.lblLayerNewMask.AutoSize = true;
            this.lblLayerNewMask.Location = new System.Drawing.Point(76, 13);
            this.lblLayerNewMask.Name = "lblLayerNewMask";
            this.lblLayerNewMask.Size = new System.Drawing.Size(58, 12);
            this.lblLayerNewMask.TabIndex = 2;
            this.lblLayerNewMask.Text = "New Mask";
            // 
            // pbxLayerNewMask
            // 
            this.pbxLayerNewMask.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pbxLayerNewMask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxLayerNewMask.Location = new System.Drawing.Point(26, 4);
            this.pbxLayerNewMask.Name = "pbxLayerNewMask";
            this.pbxLayerNewMask.Size = new System.Drawing.Size(30, 30);
            this.pbxLayerNewMask.TabIndex = 1;
            this.pbxLayerNewMask.TabStop = false;
            // 
            // ckbLayerNewMask
            // 
            this.ckbLayerNewMask.AutoSize = true;
            this.ckbLayerNewMask.Location = new System.Drawing.Point(5, 13);
            this.ckbLayerNewMask.Name = "ckbLayerNewMask";
            this.ckbLayerNewMask.Size = new System.Drawing.Size(15, 14);
            this.ckbLayerNewMask.TabIndex = 0;
            this.ckbLayerNewMask.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "Layer";
            // 
            // pnlLayerBack
            // 
            this.pnlLayerBack.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLayerBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLayerBack.Controls.Add(this.label28);
            this.pnlLayerBack.Controls.Add(this.pbxLayerBack);
            this.pnlLayerBack.Controls.Add(this.ckbLayerBack);
            this.pnlLayerBack.Location = new System.Drawing.Point(9, 96);
            this.pnlLayerBack.Name = "pnlLayerBack";
            this.pnlLayerBack.Size = new System.Drawing.Size(180, 40);
            this.pnlLayerBack.TabIndex = 1;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(76, 13);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 2;
            this.label28.Text = "Background";
            // 
            // pbxLayerBack
            // 
            this.pbxLayerBack.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pbxLayerBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxLayerBack.Location = new System.Drawing.Point(26, 4);
            this.pbxLayerBack.Name = "pbxLayerBack";
            this.pbxLayerBack.Size = new System.Drawing.Size(30, 30);
            this.pbxLayerBack.TabIndex = 1;
            this.pbxLayerBack.TabStop = false;
            // 
            // ckbLayerBack
            // 
            this.ckbLayerBack.AutoSize = true;
            this.ckbLayerBack.Location = new System.Drawing.Point(5, 13);
            this.ckbLayerBack.Name = "ckbLayerBack";
            this.ckbLayerBack.Size = new System.Drawing.Size(15, 14);
            this.ckbLayerBack.TabIndex = 0;
            this.ckbLayerBack.UseVisualStyleBackColor = true;
            // 
            // pnlLayerDefMask
            // 
            this.pnlLayerDefMask.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLayerDefMask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLayerDefMask.Controls.Add(this.lblLayerDefMask);
            this.pnlLayerDefMask.Controls.Add(this.pbxLayerDefMask);
            this.pnlLayerDefMask.Controls.Add(this.ckbLayerDefMask);
            this.pnlLayerDefMask.Location = new System.Drawing.Point(9, 57);
            this.pnlLayerDefMask.Name = "pnlLayerDefMask";
            this.pnlLayerDefMask.Size = new System.Drawing.Size(180, 40);
            this.pnlLayerDefMask.TabIndex = 0;
            // 
            // lblLayerDefMask
            // 
            this.lblLayerDefMask.AutoSize = true;
            this.lblLayerDefMask.Location = new System.Drawing.Point(76, 13);
            this.lblLayerDefMask.Name = "lblLayerDefMask";
            this.lblLayerDefMask.Size = new System.Drawing.Size(32, 12);
            this.lblLayerDefMask.TabIndex = 2;
            this.lblLayerDefMask.Text = "Mask";
            // 
            // pbxLayerDefMask
            // 
            this.pbxLayerDefMask.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pbxLayerDefMask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxLayerDefMask.Location = new System.Drawing.Point(26, 4);
            this.pbxLayerDefMask.Name = "pbxLayerDefMask";
            this.pbxLayerDefMask.Size = new System.Drawing.Size(30, 30);
            this.pbxLayerDefMask.TabIndex = 1;
            this.pbxLayerDefMask.TabStop = false;
            // 
            // ckbLayerDefMask
            // 
            this.ckbLayerDefMask.AutoSize = true;
            this.ckbLayerDefMask.Location = new System.Drawing.Point(5, 13);
            this.ckbLayerDefMask.Name = "ckbLayerDefMask";
            this.ckbLayerDefMask.Size = new System.Drawing.Size(15, 14);
            this.ckbLayerDefMask.TabIndex = 0;
            this.ckbLayerDefMask.UseVisualStyleBackColor = true;
            // 
            // pnlImgInfo
            // 
            this.pnlImgInfo.Controls.Add(this.lblOrgSize);
            this.pnlImgInfo.Location = new System.Drawing.Point(1267, 465);
            this.pnlImgInfo.Name = "pnlImgInfo";
            this.pnlImgInfo.Size = new System.Drawing.Size(98, 30);
            this.pnlImgInfo.TabIndex = 13;
            // 
            // lblOrgSize
            // 
            this.lblOrgSize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblOrgSize.Location = new System.Drawing.Point(3, 3);
            this.lblOrgSize.Name = "lblOrgSize";
            this.lblOrgSize.Size = new System.Drawing.Size(86, 18);
            this.lblOrgSize.TabIndex = 16;
            this.lblOrgSize.Text = "99999 x 99999";
            this.lblOrgSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlDataInfo
            // 
            this.pnlDataInfo.Controls.Add(this.lblDataIntensity);
            this.pnlDataInfo.Controls.Add(this.label16);
            this.pnlDataInfo.Controls.Add(this.lblActPos);
            this.pnlDataInfo.Location = new System.Drawing.Point(1007, 461);
            this.pnlDataInfo.Name = "pnlDataInfo";
            this.pnlDataInfo.Size = new System.Drawing.Size(243, 30);
            this.pnlDataInfo.TabIndex = 14;
            // 
            // lblDataIntensity
            // 
            this.lblDataIntensity.AutoSize = true;
            this.lblDataIntensity.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblDataIntensity.Location = new System.Drawing.Point(171, 5);
            this.lblDataIntensity.Name = "lblDataIntensity";
            this.lblDataIntensity.Size = new System.Drawing.Size(59, 12);
            this.lblDataIntensity.TabIndex = 20;
            this.lblDataIntensity.Text = "999999999";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(114, 5);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(51, 12);
            this.label16.TabIndex = 19;
            this.label16.Text = "Intensity:";
            // 
            // lblActPos
            // 
            this.lblActPos.AutoSize = true;
            this.lblActPos.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblActPos.Location = new System.Drawing.Point(4, 5);
            this.lblActPos.Name = "lblActPos";
            this.lblActPos.Size = new System.Drawing.Size(93, 12);
            this.lblActPos.TabIndex = 18;
            this.lblActPos.Text = "[X=xxxx, Y=xxxx]";
            // 
            // pbxSub
            // 
            this.pbxSub.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pbxSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxSub.Location = new System.Drawing.Point(752, 49);
            this.pbxSub.Name = "pbxSub";
            this.pbxSub.Size = new System.Drawing.Size(200, 200);
            this.pbxSub.TabIndex = 3;
            this.pbxSub.TabStop = false;
            // 
            // pbxMain
            // 
            this.pbxMain.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pbxMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxMain.Location = new System.Drawing.Point(3, 49);
            this.pbxMain.Name = "pbxMain";
            this.pbxMain.Size = new System.Drawing.Size(729, 430);
            this.pbxMain.TabIndex = 1;
            this.pbxMain.TabStop = false;
            // 
            // pnlBright
            // 
            this.pnlBright.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBright.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBright.Controls.Add(this.btnB_Cancel);
            this.pnlBright.Controls.Add(this.ckbBrightReversal);
            this.pnlBright.Controls.Add(this.ntbB_Bright);
            this.pnlBright.Controls.Add(this.ntbB_Ave);
            this.pnlBright.Controls.Add(this.ntbB_Low);
            this.pnlBright.Controls.Add(this.ntbB_High);
            this.pnlBright.Controls.Add(this.btnB_Reset);
            this.pnlBright.Controls.Add(this.label24);
            this.pnlBright.Controls.Add(this.label18);
            this.pnlBright.Controls.Add(this.label25);
            this.pnlBright.Controls.Add(this.label29);
            this.pnlBright.Controls.Add(this.btnB_Draw);
            this.pnlBright.Location = new System.Drawing.Point(1368, 41);
            this.pnlBright.Name = "pnlBright";
            this.pnlBright.Size = new System.Drawing.Size(360, 90);
            this.pnlBright.TabIndex = 54;
            // 
            // btnB_Cancel
            // 
            this.btnB_Cancel.Location = new System.Drawing.Point(275, 54);
            this.btnB_Cancel.Name = "btnB_Cancel";
            this.btnB_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btnB_Cancel.TabIndex = 8;
            this.btnB_Cancel.Text = "Cancel";
            this.btnB_Cancel.UseVisualStyleBackColor = true;
            // 
            // ckbBrightReversal
            // 
            this.ckbBrightReversal.AutoSize = true;
            this.ckbBrightReversal.Location = new System.Drawing.Point(15, 58);
            this.ckbBrightReversal.Name = "ckbBrightReversal";
            this.ckbBrightReversal.Size = new System.Drawing.Size(69, 16);
            this.ckbBrightReversal.TabIndex = 5;
            this.ckbBrightReversal.Text = "Reversal";
            this.ckbBrightReversal.UseVisualStyleBackColor = true;
            // 
            // ntbB_Bright
            // 
            this.ntbB_Bright.Location = new System.Drawing.Point(279, 25);
            this.ntbB_Bright.Name = "ntbB_Bright";
            this.ntbB_Bright.Size = new System.Drawing.Size(64, 19);
            this.ntbB_Bright.TabIndex = 4;
            this.ntbB_Bright.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ntbB_Ave
            // 
            this.ntbB_Ave.Location = new System.Drawing.Point(183, 25);
            this.ntbB_Ave.Name = "ntbB_Ave";
            this.ntbB_Ave.Size = new System.Drawing.Size(64, 19);
            this.ntbB_Ave.TabIndex = 3;
            this.ntbB_Ave.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ntbB_Low
            // 
            this.ntbB_Low.Location = new System.Drawing.Point(95, 25);
            this.ntbB_Low.Name = "ntbB_Low";
            this.ntbB_Low.Size = new System.Drawing.Size(64, 19);
            this.ntbB_Low.TabIndex = 2;
            this.ntbB_Low.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ntbB_High
            // 
            this.ntbB_High.Location = new System.Drawing.Point(8, 25);
            this.ntbB_High.Name = "ntbB_High";
            this.ntbB_High.Size = new System.Drawing.Size(64, 19);
            this.ntbB_High.TabIndex = 1;
            this.ntbB_High.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnB_Reset
            // 
            this.btnB_Reset.Location = new System.Drawing.Point(123, 54);
            this.btnB_Reset.Name = "btnB_Reset";
            this.btnB_Reset.Size = new System.Drawing.Size(75, 23);
            this.btnB_Reset.TabIndex = 6;
            this.btnB_Reset.Text = "Reset";
            this.btnB_Reset.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(181, 7);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(28, 12);
            this.label24.TabIndex = 42;
            this.label24.Text = "AVE";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(93, 7);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(25, 12);
            this.label18.TabIndex = 41;
            this.label18.Text = "MIN";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 7);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(29, 12);
            this.label25.TabIndex = 39;
            this.label25.Text = "MAX";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(277, 7);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(50, 12);
            this.label29.TabIndex = 37;
            this.label29.Text = "Bright[%]";
            // 
            // btnB_Draw
            // 
            this.btnB_Draw.Location = new System.Drawing.Point(199, 54);
            this.btnB_Draw.Name = "btnB_Draw";
            this.btnB_Draw.Size = new System.Drawing.Size(75, 23);
            this.btnB_Draw.TabIndex = 7;
            this.btnB_Draw.Text = "Draw";
            this.btnB_Draw.UseVisualStyleBackColor = true;
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAction.Controls.Add(this.label30);
            this.pnlAction.Location = new System.Drawing.Point(1014, 375);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(247, 55);
            this.pnlAction.TabIndex = 56;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label30.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label30.Location = new System.Drawing.Point(71, 17);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(102, 21);
            this.label30.TabIndex = 22;
            this.label30.Text = "Drawing...";
            // 
            // fmPictEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1623, 521);
            this.Controls.Add(this.pnlAction);
            this.Controls.Add(this.pnlBright);
            this.Controls.Add(this.pnlDataInfo);
            this.Controls.Add(this.pnlImgInfo);
            this.Controls.Add(this.pnlLayer);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.pnlScale);
            this.Controls.Add(this.pnlDebug);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pbxSub);
            this.Controls.Add(this.sttStatus);
            this.Controls.Add(this.pbxMain);
            this.Controls.Add(this.grpTool);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fmPictEdit";
            this.Text = "Mask Drawer";
            this.grpTool.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolBright)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolSquare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolPolygon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolCircle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxToolPen)).EndInit();
            this.sttStatus.ResumeLayout(false);
            this.sttStatus.PerformLayout();
            this.pnlDebug.ResumeLayout(false);
            this.pnlDebug.PerformLayout();
            this.pnlScale.ResumeLayout(false);
            this.pnlScale.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbScale)).EndInit();
            this.pnlDetail.ResumeLayout(false);
            this.pnlDetail.PerformLayout();
            this.grpDetPoint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDetPoint)).EndInit();
            this.grpDetShape.ResumeLayout(false);
            this.grpDetShape.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbLastY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbLastX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbStartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbStartX)).EndInit();
            this.pnlLayer.ResumeLayout(false);
            this.pnlLayer.PerformLayout();
            this.pnlLayerNewMask.ResumeLayout(false);
            this.pnlLayerNewMask.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLayerNewMask)).EndInit();
            this.pnlLayerBack.ResumeLayout(false);
            this.pnlLayerBack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLayerBack)).EndInit();
            this.pnlLayerDefMask.ResumeLayout(false);
            this.pnlLayerDefMask.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLayerDefMask)).EndInit();
            this.pnlImgInfo.ResumeLayout(false);
            this.pnlDataInfo.ResumeLayout(false);
            this.pnlDataInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMain)).EndInit();
            this.pnlBright.ResumeLayout(false);
            this.pnlBright.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbB_Bright)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbB_Ave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbB_Low)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbB_High)).EndInit();
            this.pnlAction.ResumeLayout(false);
            this.pnlAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpTool;
        private System.Windows.Forms.PictureBox pbxMain;
        private System.Windows.Forms.StatusStrip sttStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsMem;
        private System.Windows.Forms.PictureBox pbxSub;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.PictureBox pbxToolPolygon;
        private System.Windows.Forms.PictureBox pbxToolCircle;
        private System.Windows.Forms.PictureBox pbxToolLine;
        private System.Windows.Forms.PictureBox pbxToolPen;
        private System.Windows.Forms.ToolTip ttip_pbx;
        private System.Windows.Forms.Timer tmMemory;
        private System.Windows.Forms.Panel pnlDebug;
        private System.Windows.Forms.Label lblTopLeft;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblMainPos;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlScale;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown ntbScale;
        private System.Windows.Forms.TrackBar tbScale;
        private System.Windows.Forms.Panel pnlDetail;
        private System.Windows.Forms.GroupBox grpDetShape;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown ntbLastY;
        private System.Windows.Forms.NumericUpDown ntbLastX;
        private System.Windows.Forms.Label lblHeaderLast;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown ntbStartY;
        private System.Windows.Forms.NumericUpDown ntbStartX;
        private System.Windows.Forms.Label lblHeaderStart;
        private System.Windows.Forms.Button btnDetCancel;
        private System.Windows.Forms.Button btnDetEnter;
        private System.Windows.Forms.GroupBox grpDetPoint;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblSubPos;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lblPhase;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel pnlLayer;
        private System.Windows.Forms.Panel pnlLayerBack;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.PictureBox pbxLayerBack;
        private System.Windows.Forms.CheckBox ckbLayerBack;
        private System.Windows.Forms.Panel pnlLayerDefMask;
        private System.Windows.Forms.Label lblLayerDefMask;
        private System.Windows.Forms.PictureBox pbxLayerDefMask;
        private System.Windows.Forms.CheckBox ckbLayerDefMask;
        private System.Windows.Forms.PictureBox pbxToolSquare;
        private System.Windows.Forms.Panel pnlImgInfo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pbxToolReset;
        private System.Windows.Forms.Label lblOrgSize;
        private System.Windows.Forms.DataGridView dgDetPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clPosX;
        private System.Windows.Forms.DataGridViewTextBoxColumn clPosY;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pnlDataInfo;
        private System.Windows.Forms.Label lblDataIntensity;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblActPos;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox ckbDetReversal;
        private System.Windows.Forms.Button btnDetErase;
        private System.Windows.Forms.Panel pnlLayerNewMask;
        private System.Windows.Forms.Label lblLayerNewMask;
        private System.Windows.Forms.PictureBox pbxLayerNewMask;
        private System.Windows.Forms.CheckBox ckbLayerNewMask;
        private System.Windows.Forms.Button btnNewLayer;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblBrightAveValue;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblBrightAveSplit;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblScaleCenter;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblReEditVertex;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.PictureBox pbxToolBright;
        private System.Windows.Forms.Panel pnlBright;
        private System.Windows.Forms.Button btnB_Cancel;
        private System.Windows.Forms.CheckBox ckbBrightReversal;
        private System.Windows.Forms.NumericUpDown ntbB_Bright;
        private System.Windows.Forms.NumericUpDown ntbB_Ave;
        private System.Windows.Forms.NumericUpDown ntbB_Low;
        private System.Windows.Forms.NumericUpDown ntbB_High;
        private System.Windows.Forms.Button btnB_Reset;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button btnB_Draw;
        private System.Windows.Forms.Label lblBrightScale;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lblBrightMaxValue;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblBrightMinValue;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblBrightReversal;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Label label30;
    }
}

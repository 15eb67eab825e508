namespace WAngler
{
    partial class uclSub2Control
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uclSub2Control));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSubtract = new System.Windows.Forms.Button();
            this.grpBase = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pbxAllAve = new System.Windows.Forms.PictureBox();
            this.pbxIndiv = new System.Windows.Forms.PictureBox();
            this.grpCounter = new System.Windows.Forms.GroupBox();
            this.lblCounterFileNum = new System.Windows.Forms.Label();
            this.btnCounterFile = new System.Windows.Forms.Button();
            this.cmbColI1 = new System.Windows.Forms.ComboBox();
            this.label76 = new System.Windows.Forms.Label();
            this.cmbColI0 = new System.Windows.Forms.ComboBox();
            this.label75 = new System.Windows.Forms.Label();
            this.cmbFacility = new System.Windows.Forms.ComboBox();
            this.label74 = new System.Windows.Forms.Label();
            this.pnlPsvFactor = new System.Windows.Forms.Panel();
            this.pbxPhi = new System.Windows.Forms.PictureBox();
            this.pnlUsePsv = new System.Windows.Forms.Panel();
            this.lblPhi = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.lblConc = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.ntbPsv = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.ntbFactor = new System.Windows.Forms.NumericUpDown();
            this.rdbUseFactor = new System.Windows.Forms.RadioButton();
            this.rdbUsePsv = new System.Windows.Forms.RadioButton();
            this.grpFile = new System.Windows.Forms.GroupBox();
            this.btnSampleFileClear = new System.Windows.Forms.Button();
            this.btnSampleFileBrowse = new System.Windows.Forms.Button();
            this.dgvSampleFile = new System.Windows.Forms.DataGridView();
            this.clId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clUnit = new System.Windows.Forms.DataGridViewImageColumn();
            this.clFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clConc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnBackgroundFileClear = new System.Windows.Forms.Button();
            this.btnBackgroundFileBrowse = new System.Windows.Forms.Button();
            this.dgvBackgroundFile = new System.Windows.Forms.DataGridView();
            this.clBkId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clBkUnit = new System.Windows.Forms.DataGridViewImageColumn();
            this.clBkFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clBkConc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clBkMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCellFileClear = new System.Windows.Forms.Button();
            this.btnCellFileBrowse = new System.Windows.Forms.Button();
            this.dgvCellFile = new System.Windows.Forms.DataGridView();
            this.clCellId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clCellUnit = new System.Windows.Forms.DataGridViewImageColumn();
            this.clCellFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clCellConc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clCellMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlCategoryFile = new System.Windows.Forms.Panel();
            this.btnAverage = new System.Windows.Forms.Button();
            this.btnCategoryDelete = new System.Windows.Forms.Button();
            this.btnCategoryClear = new System.Windows.Forms.Button();
            this.dgvCategory = new System.Windows.Forms.DataGridView();
            this.dgSub2ColCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgSub2ColFileBtn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgSub2ColFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgSub2ColCounter = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgSub2ColAveI0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgSub2ColAveI1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgSub2ColAveI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgSub2ColTransmittance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblImageFileNum = new System.Windows.Forms.Label();
            this.lstImageFile = new System.Windows.Forms.ListBox();
            this.label73 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.pnlOutput = new System.Windows.Forms.Panel();
            this.btnOutputBrowse = new System.Windows.Forms.Button();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.ttpBtn = new System.Windows.Forms.ToolTip(this.components);
            this.ttpCounterFile = new System.Windows.Forms.ToolTip(this.components);
            this.grpBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAllAve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIndiv)).BeginInit();
            this.grpCounter.SuspendLayout();
            this.pnlPsvFactor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPhi)).BeginInit();
            this.pnlUsePsv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbPsv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbFactor)).BeginInit();
            this.grpFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSampleFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBackgroundFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCellFile)).BeginInit();
            this.pnlCategoryFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategory)).BeginInit();
            this.pnlOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSubtract
            // 
            this.btnSubtract.Location = new System.Drawing.Point(480, 577);
            this.btnSubtract.Name = "btnSubtract";
            this.btnSubtract.Size = new System.Drawing.Size(75, 23);
            this.btnSubtract.TabIndex = 82;
            this.btnSubtract.Text = "Subtract";
            this.btnSubtract.UseVisualStyleBackColor = true;
            // 
            // grpBase
            // 
            this.grpBase.Controls.Add(this.label3);
            this.grpBase.Controls.Add(this.label2);
            this.grpBase.Controls.Add(this.pbxAllAve);
            this.grpBase.Controls.Add(this.pbxIndiv);
            this.grpBase.Controls.Add(this.grpCounter);
            this.grpBase.Controls.Add(this.pnlPsvFactor);
            this.grpBase.Controls.Add(this.grpFile);
            this.grpBase.Controls.Add(this.pnlCategoryFile);
            this.grpBase.Controls.Add(this.label69);
            this.grpBase.Controls.Add(this.pnlOutput);
            this.grpBase.Location = new System.Drawing.Point(7, 7);
            this.grpBase.Name = "grpBase";
            this.grpBase.Size = new System.Drawing.Size(548, 570);
            this.grpBase.TabIndex = 81;
            this.grpBase.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(478, 488);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 12);
            this.label3.TabIndex = 128;
            this.label3.Text = "AllAverage";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(399, 488);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 127;
            this.label2.Text = "Indivisual";
            // 
            // pbxAllAve
            // 
            this.pbxAllAve.Location = new System.Drawing.Point(463, 488);
            this.pbxAllAve.Name = "pbxAllAve";
            this.pbxAllAve.Size = new System.Drawing.Size(11, 11);
            this.pbxAllAve.TabIndex = 126;
            this.pbxAllAve.TabStop = false;
            // 
            // pbxIndiv
            // 
            this.pbxIndiv.Location = new System.Drawing.Point(384, 488);
            this.pbxIndiv.Name = "pbxIndiv";
            this.pbxIndiv.Size = new System.Drawing.Size(11, 11);
            this.pbxIndiv.TabIndex = 125;
            this.pbxIndiv.TabStop = false;
            // 
            // grpCounter
            // 
            this.grpCounter.Controls.Add(this.lblCounterFileNum);
            this.grpCounter.Controls.Add(this.btnCounterFile);
            this.grpCounter.Controls.Add(this.cmbColI1);
            this.grpCounter.Controls.Add(this.label76);
            this.grpCounter.Controls.Add(this.cmbColI0);
            this.grpCounter.Controls.Add(this.label75);
            this.grpCounter.Controls.Add(this.cmbFacility);
            this.grpCounter.Controls.Add(this.label74);
            this.grpCounter.Location = new System.Drawing.Point(6, 37);
            this.grpCounter.Name = "grpCounter";
            this.grpCounter.Size = new System.Drawing.Size(537, 38);
            this.grpCounter.TabIndex = 102;
            this.grpCounter.TabStop = false;
            this.grpCounter.Text = "Counter file";
            // 
            // lblCounterFileNum
            // 
            this.lblCounterFileNum.AutoSize = true;
            this.lblCounterFileNum.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCounterFileNum.Location = new System.Drawing.Point(254, 17);
            this.lblCounterFileNum.Name = "lblCounterFileNum";
            this.lblCounterFileNum.Size = new System.Drawing.Size(38, 12);
            this.lblCounterFileNum.TabIndex = 96;
            this.lblCounterFileNum.Text = "I0 cnt.:";
            // 
            // btnCounterFile
            // 
            this.btnCounterFile.Location = new System.Drawing.Point(149, 11);
            this.btnCounterFile.Name = "btnCounterFile";
            this.btnCounterFile.Size = new System.Drawing.Size(105, 23);
            this.btnCounterFile.TabIndex = 95;
            this.btnCounterFile.Text = "CounterFile entry";
            this.btnCounterFile.UseVisualStyleBackColor = true;
            // 
            // cmbColI1
            // 
            this.cmbColI1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColI1.FormattingEnabled = true;
            this.cmbColI1.Location = new System.Drawing.Point(456, 13);
            this.cmbColI1.Name = "cmbColI1";
            this.cmbColI1.Size = new System.Drawing.Size(75, 20);
            this.cmbColI1.TabIndex = 92;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(415, 17);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(38, 12);
            this.label76.TabIndex = 91;
            this.label76.Text = "I1 cnt.:";
            // 
            // cmbColI0
            // 
            this.cmbColI0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColI0.FormattingEnabled = true;
            this.cmbColI0.Location = new System.Drawing.Point(337, 13);
            this.cmbColI0.Name = "cmbColI0";
            this.cmbColI0.Size = new System.Drawing.Size(75, 20);
            this.cmbColI0.TabIndex = 90;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(296, 17);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(38, 12);
            this.label75.TabIndex = 89;
            this.label75.Text = "I0 cnt.:";
            // 
            // cmbFacility
            // 
            this.cmbFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFacility.FormattingEnabled = true;
            this.cmbFacility.Location = new System.Drawing.Point(51, 13);
            this.cmbFacility.Name = "cmbFacility";
            this.cmbFacility.Size = new System.Drawing.Size(95, 20);
            this.cmbFacility.TabIndex = 88;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(3, 17);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(45, 12);
            this.label74.TabIndex = 87;
            this.label74.Text = "Facility:";
            // 
            // pnlPsvFactor
            // 
            this.pnlPsvFactor.Controls.Add(this.pbxPhi);
            this.pnlPsvFactor.Controls.Add(this.pnlUsePsv);
            this.pnlPsvFactor.Controls.Add(this.ntbFactor);
            this.pnlPsvFactor.Controls.Add(this.rdbUseFactor);
            this.pnlPsvFactor.Controls.Add(this.rdbUsePsv);
            this.pnlPsvFactor.Location = new System.Drawing.Point(6, 511);
            this.pnlPsvFactor.Name = "pnlPsvFactor";
            this.pnlPsvFactor.Size = new System.Drawing.Size(535, 55);
            this.pnlPsvFactor.TabIndex = 78;
            // 
            // pbxPhi
            // 
            this.pbxPhi.Image = global::WAngler.Properties.Resources.phi;
            this.pbxPhi.Location = new System.Drawing.Point(0, 8);
            this.pbxPhi.Name = "pbxPhi";
            this.pbxPhi.Size = new System.Drawing.Size(16, 13);
            this.pbxPhi.TabIndex = 83;
            this.pbxPhi.TabStop = false;
            // 
            // pnlUsePsv
            // 
            this.pnlUsePsv.Controls.Add(this.lblPhi);
            this.pnlUsePsv.Controls.Add(this.label77);
            this.pnlUsePsv.Controls.Add(this.lblConc);
            this.pnlUsePsv.Controls.Add(this.label30);
            this.pnlUsePsv.Controls.Add(this.ntbPsv);
            this.pnlUsePsv.Controls.Add(this.label8);
            this.pnlUsePsv.Location = new System.Drawing.Point(106, 4);
            this.pnlUsePsv.Name = "pnlUsePsv";
            this.pnlUsePsv.Size = new System.Drawing.Size(426, 23);
            this.pnlUsePsv.TabIndex = 82;
            // 
            // lblPhi
            // 
            this.lblPhi.AutoSize = true;
            this.lblPhi.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblPhi.Location = new System.Drawing.Point(373, 6);
            this.lblPhi.Name = "lblPhi";
            this.lblPhi.Size = new System.Drawing.Size(35, 12);
            this.lblPhi.TabIndex = 90;
            this.lblPhi.Text = "99999";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(3, 6);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(143, 12);
            this.label77.TabIndex = 89;
            this.label77.Text = "1 - ( Conc. * PSV / 1000 )";
            // 
            // lblConc
            // 
            this.lblConc.AutoSize = true;
            this.lblConc.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblConc.Location = new System.Drawing.Point(196, 6);
            this.lblConc.Name = "lblConc";
            this.lblConc.Size = new System.Drawing.Size(35, 12);
            this.lblConc.TabIndex = 88;
            this.lblConc.Text = "99999";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(245, 6);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(29, 12);
            this.label30.TabIndex = 86;
            this.label30.Text = "PSV:";
            // 
            // ntbPsv
            // 
            this.ntbPsv.Location = new System.Drawing.Point(278, 2);
            this.ntbPsv.Name = "ntbPsv";
            this.ntbPsv.Size = new System.Drawing.Size(80, 19);
            this.ntbPsv.TabIndex = 85;
            this.ntbPsv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(158, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 12);
            this.label8.TabIndex = 84;
            this.label8.Text = "Conc.:";
            // 
            // ntbFactor
            // 
            this.ntbFactor.Location = new System.Drawing.Point(108, 30);
            this.ntbFactor.Name = "ntbFactor";
            this.ntbFactor.Size = new System.Drawing.Size(80, 19);
            this.ntbFactor.TabIndex = 81;
            this.ntbFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rdbUseFactor
            // 
            this.rdbUseFactor.AutoSize = true;
            this.rdbUseFactor.Location = new System.Drawing.Point(24, 32);
            this.rdbUseFactor.Name = "rdbUseFactor";
            this.rdbUseFactor.Size = new System.Drawing.Size(80, 16);
            this.rdbUseFactor.TabIndex = 80;
            this.rdbUseFactor.TabStop = true;
            this.rdbUseFactor.Text = "Use Factor";
            this.rdbUseFactor.UseVisualStyleBackColor = true;
            // 
            // rdbUsePsv
            // 
            this.rdbUsePsv.AutoSize = true;
            this.rdbUsePsv.Location = new System.Drawing.Point(24, 7);
            this.rdbUsePsv.Name = "rdbUsePsv";
            this.rdbUsePsv.Size = new System.Drawing.Size(69, 16);
            this.rdbUsePsv.TabIndex = 78;
            this.rdbUsePsv.TabStop = true;
            this.rdbUsePsv.Text = "Use PSV";
            this.rdbUsePsv.UseVisualStyleBackColor = true;
            // 
            // grpFile
            // 
            this.grpFile.Controls.Add(this.btnSampleFileClear);
            this.grpFile.Controls.Add(this.btnSampleFileBrowse);
            this.grpFile.Controls.Add(this.dgvSampleFile);
            this.grpFile.Controls.Add(this.btnBackgroundFileClear);
            this.grpFile.Controls.Add(this.btnBackgroundFileBrowse);
            this.grpFile.Controls.Add(this.dgvBackgroundFile);
            this.grpFile.Controls.Add(this.btnCellFileClear);
            this.grpFile.Controls.Add(this.btnCellFileBrowse);
            this.grpFile.Controls.Add(this.dgvCellFile);
            this.grpFile.Location = new System.Drawing.Point(7, 285);
            this.grpFile.Name = "grpFile";
            this.grpFile.Size = new System.Drawing.Size(535, 200);
            this.grpFile.TabIndex = 76;
            this.grpFile.TabStop = false;
            // 
            // btnSampleFileClear
            // 
            this.btnSampleFileClear.Location = new System.Drawing.Point(475, 160);
            this.btnSampleFileClear.Name = "btnSampleFileClear";
            this.btnSampleFileClear.Size = new System.Drawing.Size(55, 23);
            this.btnSampleFileClear.TabIndex = 73;
            this.btnSampleFileClear.Text = "Clear";
            this.btnSampleFileClear.UseVisualStyleBackColor = true;
            // 
            // btnSampleFileBrowse
            // 
            this.btnSampleFileBrowse.Location = new System.Drawing.Point(475, 137);
            this.btnSampleFileBrowse.Name = "btnSampleFileBrowse";
            this.btnSampleFileBrowse.Size = new System.Drawing.Size(55, 23);
            this.btnSampleFileBrowse.TabIndex = 72;
            this.btnSampleFileBrowse.Text = "Browse";
            this.btnSampleFileBrowse.UseVisualStyleBackColor = true;
            // 
            // dgvSampleFile
            // 
            this.dgvSampleFile.AllowDrop = true;
            this.dgvSampleFile.AllowUserToAddRows = false;
            this.dgvSampleFile.AllowUserToDeleteRows = false;
            this.dgvSampleFile.AllowUserToResizeRows = false;
            this.dgvSampleFile.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSampleFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSampleFile.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle30.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle30.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle30.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle30.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle30.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle30.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSampleFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle30;
            this.dgvSampleFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSampleFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clId,
            this.clUnit,
            this.clFile,
            this.clConc,
            this.clMulti});
            this.dgvSampleFile.GridColor = System.Drawing.SystemColors.Control;
            this.dgvSampleFile.Location = new System.Drawing.Point(7, 137);
            this.dgvSampleFile.MultiSelect = false;
            this.dgvSampleFile.Name = "dgvSampleFile";
            this.dgvSampleFile.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvSampleFile.RowHeadersVisible = false;
            this.dgvSampleFile.RowTemplate.Height = 21;
            this.dgvSampleFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSampleFile.Size = new System.Drawing.Size(461, 58);
            this.dgvSampleFile.TabIndex = 71;
            // 
            // clId
            // 
            this.clId.HeaderText = "Id";
            this.clId.Name = "clId";
            this.clId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clId.Visible = false;
            // 
            // clUnit
            // 
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle31.NullValue = resources.GetObject("dataGridViewCellStyle31.NullValue");
            dataGridViewCellStyle31.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle31.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clUnit.DefaultCellStyle = dataGridViewCellStyle31;
            this.clUnit.HeaderText = "";
            this.clUnit.Name = "clUnit";
            this.clUnit.ReadOnly = true;
            this.clUnit.Width = 20;
            // 
            // clFile
            // 
            dataGridViewCellStyle32.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle32.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clFile.DefaultCellStyle = dataGridViewCellStyle32;
            this.clFile.HeaderText = "Sample file";
            this.clFile.Name = "clFile";
            this.clFile.ReadOnly = true;
            this.clFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clFile.Width = 308;
            // 
            // clConc
            // 
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle33.Format = "N3";
            dataGridViewCellStyle33.NullValue = "0";
            dataGridViewCellStyle33.SelectionBackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle33.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clConc.DefaultCellStyle = dataGridViewCellStyle33;
            this.clConc.HeaderText = "Conc.";
            this.clConc.Name = "clConc";
            this.clConc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clConc.Width = 65;
            // 
            // clMulti
            // 
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle34.Format = "N3";
            dataGridViewCellStyle34.NullValue = "0";
            dataGridViewCellStyle34.SelectionBackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle34.SelectionForeColor = System.Drawing.Color.Black;
            this.clMulti.DefaultCellStyle = dataGridViewCellStyle34;
            this.clMulti.HeaderText = "Multi.";
            this.clMulti.Name = "clMulti";
            this.clMulti.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clMulti.Width = 65;
            // 
            // btnBackgroundFileClear
            // 
            this.btnBackgroundFileClear.Location = new System.Drawing.Point(475, 97);
            this.btnBackgroundFileClear.Name = "btnBackgroundFileClear";
            this.btnBackgroundFileClear.Size = new System.Drawing.Size(55, 23);
            this.btnBackgroundFileClear.TabIndex = 70;
            this.btnBackgroundFileClear.Text = "Clear";
            this.btnBackgroundFileClear.UseVisualStyleBackColor = true;
            // 
            // btnBackgroundFileBrowse
            // 
            this.btnBackgroundFileBrowse.Location = new System.Drawing.Point(475, 74);
            this.btnBackgroundFileBrowse.Name = "btnBackgroundFileBrowse";
            this.btnBackgroundFileBrowse.Size = new System.Drawing.Size(55, 23);
            this.btnBackgroundFileBrowse.TabIndex = 69;
            this.btnBackgroundFileBrowse.Text = "Browse";
            this.btnBackgroundFileBrowse.UseVisualStyleBackColor = true;
            // 
            // dgvBackgroundFile
            // 
            this.dgvBackgroundFile.AllowDrop = true;
            this.dgvBackgroundFile.AllowUserToAddRows = false;
            this.dgvBackgroundFile.AllowUserToDeleteRows = false;
            this.dgvBackgroundFile.AllowUserToResizeRows = false;
            this.dgvBackgroundFile.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvBackgroundFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvBackgroundFile.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle35.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle35.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle35.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle35.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle35.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle35.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBackgroundFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle35;
            this.dgvBackgroundFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBackgroundFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clBkId,
            this.clBkUnit,
            this.clBkFile,
            this.clBkConc,
            this.clBkMulti});
            this.dgvBackgroundFile.GridColor = System.Drawing.SystemColors.Control;
            this.dgvBackgroundFile.Location = new System.Drawing.Point(7, 74);
            this.dgvBackgroundFile.MultiSelect = false;
            this.dgvBackgroundFile.Name = "dgvBackgroundFile";
            this.dgvBackgroundFile.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvBackgroundFile.RowHeadersVisible = false;
            this.dgvBackgroundFile.RowTemplate.Height = 21;
            this.dgvBackgroundFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvBackgroundFile.Size = new System.Drawing.Size(461, 58);
            this.dgvBackgroundFile.TabIndex = 68;
            // 
            // clBkId
            // 
            this.clBkId.HeaderText = "Id";
            this.clBkId.Name = "clBkId";
            this.clBkId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clBkId.Visible = false;
            // 
            // clBkUnit
            // 
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle36.NullValue = resources.GetObject("dataGridViewCellStyle36.NullValue");
            dataGridViewCellStyle36.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle36.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clBkUnit.DefaultCellStyle = dataGridViewCellStyle36;
            this.clBkUnit.HeaderText = "";
            this.clBkUnit.Name = "clBkUnit";
            this.clBkUnit.ReadOnly = true;
            this.clBkUnit.Width = 20;
            // 
            // clBkFile
            // 
            dataGridViewCellStyle37.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle37.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clBkFile.DefaultCellStyle = dataGridViewCellStyle37;
            this.clBkFile.HeaderText = "Background file";
            this.clBkFile.Name = "clBkFile";
            this.clBkFile.ReadOnly = true;
            this.clBkFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clBkFile.Width = 308;
            // 
            // clBkConc
            // 
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle38.NullValue = "---";
            dataGridViewCellStyle38.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle38.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clBkConc.DefaultCellStyle = dataGridViewCellStyle38;
            this.clBkConc.HeaderText = "Conc.";
            this.clBkConc.Name = "clBkConc";
            this.clBkConc.ReadOnly = true;
            this.clBkConc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clBkConc.Width = 65;
            // 
            // clBkMulti
            // 
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle39.Format = "N3";
            dataGridViewCellStyle39.NullValue = "0";
            dataGridViewCellStyle39.SelectionBackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle39.SelectionForeColor = System.Drawing.Color.Black;
            this.clBkMulti.DefaultCellStyle = dataGridViewCellStyle39;
            this.clBkMulti.HeaderText = "Multi.";
            this.clBkMulti.Name = "clBkMulti";
            this.clBkMulti.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clBkMulti.Width = 65;
            // 
            // btnCellFileClear
            // 
            this.btnCellFileClear.Location = new System.Drawing.Point(475, 35);
            this.btnCellFileClear.Name = "btnCellFileClear";
            this.btnCellFileClear.Size = new System.Drawing.Size(55, 23);
            this.btnCellFileClear.TabIndex = 67;
            this.btnCellFileClear.Text = "Clear";
            this.btnCellFileClear.UseVisualStyleBackColor = true;
            // 
            // btnCellFileBrowse
            // 
            this.btnCellFileBrowse.Location = new System.Drawing.Point(475, 12);
            this.btnCellFileBrowse.Name = "btnCellFileBrowse";
            this.btnCellFileBrowse.Size = new System.Drawing.Size(55, 23);
            this.btnCellFileBrowse.TabIndex = 66;
            this.btnCellFileBrowse.Text = "Browse";
            this.btnCellFileBrowse.UseVisualStyleBackColor = true;
            // 
            // dgvCellFile
            // 
            this.dgvCellFile.AllowDrop = true;
            this.dgvCellFile.AllowUserToAddRows = false;
            this.dgvCellFile.AllowUserToDeleteRows = false;
            this.dgvCellFile.AllowUserToResizeRows = false;
            this.dgvCellFile.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCellFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCellFile.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle40.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle40.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle40.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle40.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle40.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle40.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCellFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle40;
            this.dgvCellFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCellFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clCellId,
            this.clCellUnit,
            this.clCellFile,
            this.clCellConc,
            this.clCellMulti});
            this.dgvCellFile.GridColor = System.Drawing.SystemColors.Control;
            this.dgvCellFile.Location = new System.Drawing.Point(7, 12);
            this.dgvCellFile.MultiSelect = false;
            this.dgvCellFile.Name = "dgvCellFile";
            this.dgvCellFile.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvCellFile.RowHeadersVisible = false;
            this.dgvCellFile.RowTemplate.Height = 21;
            this.dgvCellFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCellFile.Size = new System.Drawing.Size(461, 58);
            this.dgvCellFile.TabIndex = 65;
            // 
            // clCellId
            // 
            this.clCellId.HeaderText = "Id";
            this.clCellId.Name = "clCellId";
            this.clCellId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clCellId.Visible = false;
            // 
            // clCellUnit
            // 
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle41.NullValue = resources.GetObject("dataGridViewCellStyle41.NullValue");
            dataGridViewCellStyle41.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle41.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clCellUnit.DefaultCellStyle = dataGridViewCellStyle41;
            this.clCellUnit.HeaderText = "";
            this.clCellUnit.Name = "clCellUnit";
            this.clCellUnit.ReadOnly = true;
            this.clCellUnit.Width = 20;
            // 
            // clCellFile
            // 
            dataGridViewCellStyle42.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle42.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clCellFile.DefaultCellStyle = dataGridViewCellStyle42;
            this.clCellFile.HeaderText = "Cell file";
            this.clCellFile.Name = "clCellFile";
            this.clCellFile.ReadOnly = true;
            this.clCellFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clCellFile.Width = 308;
            // 
            // clCellConc
            // 
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle43.NullValue = "---";
            dataGridViewCellStyle43.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle43.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clCellConc.DefaultCellStyle = dataGridViewCellStyle43;
            this.clCellConc.HeaderText = "Conc.";
            this.clCellConc.Name = "clCellConc";
            this.clCellConc.ReadOnly = true;
            this.clCellConc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clCellConc.Width = 65;
            // 
            // clCellMulti
            // 
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle44.Format = "N3";
            dataGridViewCellStyle44.NullValue = "0";
            dataGridViewCellStyle44.SelectionBackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle44.SelectionForeColor = System.Drawing.Color.Black;
            this.clCellMulti.DefaultCellStyle = dataGridViewCellStyle44;
            this.clCellMulti.HeaderText = "Multi.";
            this.clCellMulti.Name = "clCellMulti";
            this.clCellMulti.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clCellMulti.Width = 65;
            // 
            // pnlCategoryFile
            // 
            this.pnlCategoryFile.Controls.Add(this.btnAverage);
            this.pnlCategoryFile.Controls.Add(this.btnCategoryDelete);
            this.pnlCategoryFile.Controls.Add(this.btnCategoryClear);
            this.pnlCategoryFile.Controls.Add(this.dgvCategory);
            this.pnlCategoryFile.Controls.Add(this.lblImageFileNum);
            this.pnlCategoryFile.Controls.Add(this.lstImageFile);
            this.pnlCategoryFile.Controls.Add(this.label73);
            this.pnlCategoryFile.Location = new System.Drawing.Point(6, 74);
            this.pnlCategoryFile.Name = "pnlCategoryFile";
            this.pnlCategoryFile.Size = new System.Drawing.Size(537, 215);
            this.pnlCategoryFile.TabIndex = 75;
            // 
            // btnAverage
            // 
            this.btnAverage.Location = new System.Drawing.Point(478, 91);
            this.btnAverage.Name = "btnAverage";
            this.btnAverage.Size = new System.Drawing.Size(55, 23);
            this.btnAverage.TabIndex = 87;
            this.btnAverage.Text = "Average";
            this.btnAverage.UseVisualStyleBackColor = true;
            // 
            // btnCategoryDelete
            // 
            this.btnCategoryDelete.Location = new System.Drawing.Point(464, 44);
            this.btnCategoryDelete.Name = "btnCategoryDelete";
            this.btnCategoryDelete.Size = new System.Drawing.Size(55, 23);
            this.btnCategoryDelete.TabIndex = 82;
            this.btnCategoryDelete.Text = "Detele";
            this.btnCategoryDelete.UseVisualStyleBackColor = true;
            // 
            // btnCategoryClear
            // 
            this.btnCategoryClear.Location = new System.Drawing.Point(464, 21);
            this.btnCategoryClear.Name = "btnCategoryClear";
            this.btnCategoryClear.Size = new System.Drawing.Size(55, 23);
            this.btnCategoryClear.TabIndex = 81;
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
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle45.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle45.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle45.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle45.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle45.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle45.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCategory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle45;
            this.dgvCategory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgSub2ColCategory,
            this.dgSub2ColFileBtn,
            this.dgSub2ColFile,
            this.dgSub2ColCounter,
            this.dgSub2ColAveI0,
            this.dgSub2ColAveI1,
            this.dgSub2ColAveI,
            this.dgSub2ColTransmittance});
            this.dgvCategory.GridColor = System.Drawing.SystemColors.Control;
            this.dgvCategory.Location = new System.Drawing.Point(4, 2);
            this.dgvCategory.MultiSelect = false;
            this.dgvCategory.Name = "dgvCategory";
            this.dgvCategory.RowHeadersVisible = false;
            this.dgvCategory.RowHeadersWidth = 35;
            this.dgvCategory.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvCategory.RowTemplate.Height = 21;
            this.dgvCategory.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dgvCategory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCategory.Size = new System.Drawing.Size(458, 143);
            this.dgvCategory.TabIndex = 80;
            // 
            // dgSub2ColCategory
            // 
            this.dgSub2ColCategory.HeaderText = "Type";
            this.dgSub2ColCategory.Name = "dgSub2ColCategory";
            this.dgSub2ColCategory.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgSub2ColCategory.Width = 40;
            // 
            // dgSub2ColFileBtn
            // 
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle46.BackColor = System.Drawing.SystemColors.Control;
            this.dgSub2ColFileBtn.DefaultCellStyle = dataGridViewCellStyle46;
            this.dgSub2ColFileBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dgSub2ColFileBtn.HeaderText = "File";
            this.dgSub2ColFileBtn.Name = "dgSub2ColFileBtn";
            this.dgSub2ColFileBtn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSub2ColFileBtn.Width = 40;
            // 
            // dgSub2ColFile
            // 
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dgSub2ColFile.DefaultCellStyle = dataGridViewCellStyle47;
            this.dgSub2ColFile.HeaderText = "Num";
            this.dgSub2ColFile.Name = "dgSub2ColFile";
            this.dgSub2ColFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgSub2ColFile.Width = 35;
            // 
            // dgSub2ColCounter
            // 
            dataGridViewCellStyle48.BackColor = System.Drawing.Color.White;
            this.dgSub2ColCounter.DefaultCellStyle = dataGridViewCellStyle48;
            this.dgSub2ColCounter.HeaderText = "Counter file";
            this.dgSub2ColCounter.Name = "dgSub2ColCounter";
            this.dgSub2ColCounter.Width = 75;
            // 
            // dgSub2ColAveI0
            // 
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dgSub2ColAveI0.DefaultCellStyle = dataGridViewCellStyle49;
            this.dgSub2ColAveI0.HeaderText = "I0";
            this.dgSub2ColAveI0.Name = "dgSub2ColAveI0";
            this.dgSub2ColAveI0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgSub2ColAveI0.Width = 60;
            // 
            // dgSub2ColAveI1
            // 
            dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dgSub2ColAveI1.DefaultCellStyle = dataGridViewCellStyle50;
            this.dgSub2ColAveI1.HeaderText = "I1";
            this.dgSub2ColAveI1.Name = "dgSub2ColAveI1";
            this.dgSub2ColAveI1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgSub2ColAveI1.Width = 60;
            // 
            // dgSub2ColAveI
            // 
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dgSub2ColAveI.DefaultCellStyle = dataGridViewCellStyle51;
            this.dgSub2ColAveI.HeaderText = "I1/I0";
            this.dgSub2ColAveI.Name = "dgSub2ColAveI";
            this.dgSub2ColAveI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgSub2ColAveI.Width = 65;
            // 
            // dgSub2ColTransmittance
            // 
            this.dgSub2ColTransmittance.HeaderText = "Transmittance";
            this.dgSub2ColTransmittance.Name = "dgSub2ColTransmittance";
            this.dgSub2ColTransmittance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgSub2ColTransmittance.Width = 80;
            // 
            // lblImageFileNum
            // 
            this.lblImageFileNum.AutoSize = true;
            this.lblImageFileNum.Location = new System.Drawing.Point(481, 133);
            this.lblImageFileNum.Name = "lblImageFileNum";
            this.lblImageFileNum.Size = new System.Drawing.Size(50, 12);
            this.lblImageFileNum.TabIndex = 79;
            this.lblImageFileNum.Text = "NN Files";
            // 
            // lstImageFile
            // 
            this.lstImageFile.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstImageFile.FormattingEnabled = true;
            this.lstImageFile.HorizontalScrollbar = true;
            this.lstImageFile.ItemHeight = 12;
            this.lstImageFile.Location = new System.Drawing.Point(29, 148);
            this.lstImageFile.Name = "lstImageFile";
            this.lstImageFile.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstImageFile.Size = new System.Drawing.Size(453, 64);
            this.lstImageFile.TabIndex = 78;
            this.lstImageFile.TabStop = false;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(3, 148);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(26, 12);
            this.label73.TabIndex = 76;
            this.label73.Text = "File:";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(6, 19);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(41, 12);
            this.label69.TabIndex = 54;
            this.label69.Text = "Output:";
            // 
            // pnlOutput
            // 
            this.pnlOutput.Controls.Add(this.btnOutputBrowse);
            this.pnlOutput.Controls.Add(this.txtOutput);
            this.pnlOutput.Location = new System.Drawing.Point(50, 13);
            this.pnlOutput.Name = "pnlOutput";
            this.pnlOutput.Size = new System.Drawing.Size(495, 25);
            this.pnlOutput.TabIndex = 52;
            // 
            // btnOutputBrowse
            // 
            this.btnOutputBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnOutputBrowse.Image")));
            this.btnOutputBrowse.Location = new System.Drawing.Point(457, 1);
            this.btnOutputBrowse.Name = "btnOutputBrowse";
            this.btnOutputBrowse.Size = new System.Drawing.Size(35, 23);
            this.btnOutputBrowse.TabIndex = 2;
            this.btnOutputBrowse.UseVisualStyleBackColor = true;
            // 
            // txtOutput
            // 
            this.txtOutput.AllowDrop = true;
            this.txtOutput.BackColor = System.Drawing.SystemColors.Window;
            this.txtOutput.Location = new System.Drawing.Point(3, 3);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(450, 19);
            this.txtOutput.TabIndex = 1;
            // 
            // uclSub2Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnSubtract);
            this.Controls.Add(this.grpBase);
            this.Name = "uclSub2Control";
            this.Size = new System.Drawing.Size(978, 623);
            this.grpBase.ResumeLayout(false);
            this.grpBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAllAve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIndiv)).EndInit();
            this.grpCounter.ResumeLayout(false);
            this.grpCounter.PerformLayout();
            this.pnlPsvFactor.ResumeLayout(false);
            this.pnlPsvFactor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPhi)).EndInit();
            this.pnlUsePsv.ResumeLayout(false);
            this.pnlUsePsv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbPsv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbFactor)).EndInit();
            this.grpFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSampleFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBackgroundFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCellFile)).EndInit();
            this.pnlCategoryFile.ResumeLayout(false);
            this.pnlCategoryFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategory)).EndInit();
            this.pnlOutput.ResumeLayout(false);
            this.pnlOutput.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSubtract;
        private System.Windows.Forms.GroupBox grpBase;
        private System.Windows.Forms.Panel pnlPsvFactor;
        private System.Windows.Forms.PictureBox pbxPhi;
        private System.Windows.Forms.Panel pnlUsePsv;
        private System.Windows.Forms.Label lblPhi;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label lblConc;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.NumericUpDown ntbPsv;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown ntbFactor;
        private System.Windows.Forms.RadioButton rdbUseFactor;
        private System.Windows.Forms.RadioButton rdbUsePsv;
        private System.Windows.Forms.GroupBox grpFile;
        private System.Windows.Forms.Button btnSampleFileClear;
        private System.Windows.Forms.Button btnSampleFileBrowse;
        private System.Windows.Forms.DataGridView dgvSampleFile;
        private System.Windows.Forms.Button btnBackgroundFileClear;
        private System.Windows.Forms.Button btnBackgroundFileBrowse;
        private System.Windows.Forms.DataGridView dgvBackgroundFile;
        private System.Windows.Forms.Button btnCellFileClear;
        private System.Windows.Forms.Button btnCellFileBrowse;
        private System.Windows.Forms.DataGridView dgvCellFile;
        private System.Windows.Forms.Panel pnlCategoryFile;
        private System.Windows.Forms.Button btnAverage;
        private System.Windows.Forms.Button btnCategoryDelete;
        private System.Windows.Forms.Button btnCategoryClear;
        private System.Windows.Forms.DataGridView dgvCategory;
        private System.Windows.Forms.Label lblImageFileNum;
        private System.Windows.Forms.ListBox lstImageFile;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Panel pnlOutput;
        private System.Windows.Forms.Button btnOutputBrowse;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.ToolTip ttpBtn;
        private System.Windows.Forms.ToolTip ttpCounterFile;
        private System.Windows.Forms.GroupBox grpCounter;
        private System.Windows.Forms.Label lblCounterFileNum;
        private System.Windows.Forms.Button btnCounterFile;
        private System.Windows.Forms.ComboBox cmbColI1;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.ComboBox cmbColI0;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.ComboBox cmbFacility;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pbxAllAve;
        private System.Windows.Forms.PictureBox pbxIndiv;
        private System.Windows.Forms.DataGridViewTextBoxColumn clId;
        private System.Windows.Forms.DataGridViewImageColumn clUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn clFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn clConc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clMulti;
        private System.Windows.Forms.DataGridViewTextBoxColumn clBkId;
        private System.Windows.Forms.DataGridViewImageColumn clBkUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn clBkFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn clBkConc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clBkMulti;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCellId;
        private System.Windows.Forms.DataGridViewImageColumn clCellUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCellFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCellConc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCellMulti;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgSub2ColCategory;
        private System.Windows.Forms.DataGridViewButtonColumn dgSub2ColFileBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgSub2ColFile;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgSub2ColCounter;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgSub2ColAveI0;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgSub2ColAveI1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgSub2ColAveI;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgSub2ColTransmittance;
    }
}

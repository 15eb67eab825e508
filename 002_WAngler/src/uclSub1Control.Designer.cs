namespace WAngler
{
	partial class uclSub1Control
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uclSub1Control));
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
			this.grpSubtraction = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pbxAllAve = new System.Windows.Forms.PictureBox();
			this.pbxIndiv = new System.Windows.Forms.PictureBox();
			this.label54 = new System.Windows.Forms.Label();
			this.pnlSubOutput = new System.Windows.Forms.Panel();
			this.btnSubOutputBrowse = new System.Windows.Forms.Button();
			this.txtSubOutput = new System.Windows.Forms.TextBox();
			this.grpBackground = new System.Windows.Forms.GroupBox();
			this.btnBackgroundClear = new System.Windows.Forms.Button();
			this.btnBackgroundBrowse = new System.Windows.Forms.Button();
			this.dgvBackground = new System.Windows.Forms.DataGridView();
			this.clBkId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clBkUnit = new System.Windows.Forms.DataGridViewImageColumn();
			this.clBkFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clBkConc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clBkMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.grpSample = new System.Windows.Forms.GroupBox();
			this.lblSampleNum = new System.Windows.Forms.Label();
			this.btnSampleBrowse = new System.Windows.Forms.Button();
			this.btnSampleAdd = new System.Windows.Forms.Button();
			this.dgvSample = new System.Windows.Forms.DataGridView();
			this.clId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clUnit = new System.Windows.Forms.DataGridViewImageColumn();
			this.clFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clConc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnSampleClear = new System.Windows.Forms.Button();
			this.btnSampleDel = new System.Windows.Forms.Button();
			this.btnSubtract = new System.Windows.Forms.Button();
			this.grpDatAverage = new System.Windows.Forms.GroupBox();
			this.label52 = new System.Windows.Forms.Label();
			this.pnlAveInput = new System.Windows.Forms.Panel();
			this.btnAveInputBrowse = new System.Windows.Forms.Button();
			this.txtAveInput = new System.Windows.Forms.TextBox();
			this.pnlAveOutput = new System.Windows.Forms.Panel();
			this.btnAveOutputBrowse = new System.Windows.Forms.Button();
			this.txtAveOutput = new System.Windows.Forms.TextBox();
			this.label53 = new System.Windows.Forms.Label();
			this.btnDatAverage = new System.Windows.Forms.Button();
			this.grpSubAveArea = new System.Windows.Forms.GroupBox();
			this.dgvAverageList = new System.Windows.Forms.DataGridView();
			this.colSubAveNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSubAveFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSubAveName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnAverageDel = new System.Windows.Forms.Button();
			this.lstAverageItem = new System.Windows.Forms.ListBox();
			this.lblAveFileNum = new System.Windows.Forms.Label();
			this.btnAverageAdd = new System.Windows.Forms.Button();
			this.btnAverageClear = new System.Windows.Forms.Button();
			this.ttpBtn = new System.Windows.Forms.ToolTip(this.components);
			this.grpSubtraction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxAllAve)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxIndiv)).BeginInit();
			this.pnlSubOutput.SuspendLayout();
			this.grpBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvBackground)).BeginInit();
			this.grpSample.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvSample)).BeginInit();
			this.grpDatAverage.SuspendLayout();
			this.pnlAveInput.SuspendLayout();
			this.pnlAveOutput.SuspendLayout();
			this.grpSubAveArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvAverageList)).BeginInit();
			this.SuspendLayout();
			// 
			// grpSubtraction
			// 
			this.grpSubtraction.Controls.Add(this.label3);
			this.grpSubtraction.Controls.Add(this.label2);
			this.grpSubtraction.Controls.Add(this.pbxAllAve);
			this.grpSubtraction.Controls.Add(this.pbxIndiv);
			this.grpSubtraction.Controls.Add(this.label54);
			this.grpSubtraction.Controls.Add(this.pnlSubOutput);
			this.grpSubtraction.Controls.Add(this.grpBackground);
			this.grpSubtraction.Controls.Add(this.grpSample);
			this.grpSubtraction.Controls.Add(this.btnSubtract);
			this.grpSubtraction.Location = new System.Drawing.Point(7, 260);
			this.grpSubtraction.Name = "grpSubtraction";
			this.grpSubtraction.Size = new System.Drawing.Size(548, 335);
			this.grpSubtraction.TabIndex = 5;
			this.grpSubtraction.TabStop = false;
			this.grpSubtraction.Text = "Subtraction";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(104, 303);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 12);
			this.label3.TabIndex = 124;
			this.label3.Text = "AllAverage";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(25, 303);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 123;
			this.label2.Text = "Indivisual";
			// 
			// pbxAllAve
			// 
			this.pbxAllAve.Location = new System.Drawing.Point(89, 303);
			this.pbxAllAve.Name = "pbxAllAve";
			this.pbxAllAve.Size = new System.Drawing.Size(11, 11);
			this.pbxAllAve.TabIndex = 122;
			this.pbxAllAve.TabStop = false;
			// 
			// pbxIndiv
			// 
			this.pbxIndiv.Location = new System.Drawing.Point(10, 303);
			this.pbxIndiv.Name = "pbxIndiv";
			this.pbxIndiv.Size = new System.Drawing.Size(11, 11);
			this.pbxIndiv.TabIndex = 121;
			this.pbxIndiv.TabStop = false;
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(6, 19);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(41, 12);
			this.label54.TabIndex = 59;
			this.label54.Text = "Output:";
			// 
			// pnlSubOutput
			// 
			this.pnlSubOutput.Controls.Add(this.btnSubOutputBrowse);
			this.pnlSubOutput.Controls.Add(this.txtSubOutput);
			this.pnlSubOutput.Location = new System.Drawing.Point(50, 13);
			this.pnlSubOutput.Name = "pnlSubOutput";
			this.pnlSubOutput.Size = new System.Drawing.Size(495, 25);
			this.pnlSubOutput.TabIndex = 58;
			// 
			// btnSubOutputBrowse
			// 
			this.btnSubOutputBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnSubOutputBrowse.Image")));
			this.btnSubOutputBrowse.Location = new System.Drawing.Point(457, 1);
			this.btnSubOutputBrowse.Name = "btnSubOutputBrowse";
			this.btnSubOutputBrowse.Size = new System.Drawing.Size(35, 23);
			this.btnSubOutputBrowse.TabIndex = 2;
			this.btnSubOutputBrowse.UseVisualStyleBackColor = true;
			// 
			// txtSubOutput
			// 
			this.txtSubOutput.AllowDrop = true;
			this.txtSubOutput.BackColor = System.Drawing.SystemColors.Window;
			this.txtSubOutput.Location = new System.Drawing.Point(3, 3);
			this.txtSubOutput.Name = "txtSubOutput";
			this.txtSubOutput.Size = new System.Drawing.Size(450, 19);
			this.txtSubOutput.TabIndex = 1;
			// 
			// grpBackground
			// 
			this.grpBackground.Controls.Add(this.btnBackgroundClear);
			this.grpBackground.Controls.Add(this.btnBackgroundBrowse);
			this.grpBackground.Controls.Add(this.dgvBackground);
			this.grpBackground.Location = new System.Drawing.Point(6, 64);
			this.grpBackground.Name = "grpBackground";
			this.grpBackground.Size = new System.Drawing.Size(536, 81);
			this.grpBackground.TabIndex = 54;
			this.grpBackground.TabStop = false;
			this.grpBackground.Text = "Background file";
			// 
			// btnBackgroundClear
			// 
			this.btnBackgroundClear.Location = new System.Drawing.Point(474, 38);
			this.btnBackgroundClear.Name = "btnBackgroundClear";
			this.btnBackgroundClear.Size = new System.Drawing.Size(55, 23);
			this.btnBackgroundClear.TabIndex = 7;
			this.btnBackgroundClear.Text = "Clear";
			this.btnBackgroundClear.UseVisualStyleBackColor = true;
			// 
			// btnBackgroundBrowse
			// 
			this.btnBackgroundBrowse.Location = new System.Drawing.Point(474, 15);
			this.btnBackgroundBrowse.Name = "btnBackgroundBrowse";
			this.btnBackgroundBrowse.Size = new System.Drawing.Size(55, 23);
			this.btnBackgroundBrowse.TabIndex = 3;
			this.btnBackgroundBrowse.Text = "Browse";
			this.btnBackgroundBrowse.UseVisualStyleBackColor = true;
			// 
			// dgvBackground
			// 
			this.dgvBackground.AllowDrop = true;
			this.dgvBackground.AllowUserToAddRows = false;
			this.dgvBackground.AllowUserToDeleteRows = false;
			this.dgvBackground.AllowUserToResizeRows = false;
			this.dgvBackground.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvBackground.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvBackground.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvBackground.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvBackground.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvBackground.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.clBkId,
			this.clBkUnit,
			this.clBkFile,
			this.clBkConc,
			this.clBkMulti});
			this.dgvBackground.GridColor = System.Drawing.SystemColors.Control;
			this.dgvBackground.Location = new System.Drawing.Point(7, 15);
			this.dgvBackground.MultiSelect = false;
			this.dgvBackground.Name = "dgvBackground";
			this.dgvBackground.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dgvBackground.RowHeadersVisible = false;
			this.dgvBackground.RowTemplate.Height = 21;
			this.dgvBackground.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgvBackground.Size = new System.Drawing.Size(461, 58);
			this.dgvBackground.TabIndex = 0;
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
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.NullValue = null;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.clBkUnit.DefaultCellStyle = dataGridViewCellStyle2;
			this.clBkUnit.HeaderText = "";
			this.clBkUnit.Name = "clBkUnit";
			this.clBkUnit.ReadOnly = true;
			this.clBkUnit.Width = 20;
			// 
			// clBkFile
			// 
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.clBkFile.DefaultCellStyle = dataGridViewCellStyle3;
			this.clBkFile.HeaderText = "Background file";
			this.clBkFile.Name = "clBkFile";
			this.clBkFile.ReadOnly = true;
			this.clBkFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clBkFile.Width = 290;
			// 
			// clBkConc
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.NullValue = "---";
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.clBkConc.DefaultCellStyle = dataGridViewCellStyle4;
			this.clBkConc.HeaderText = "Conc.";
			this.clBkConc.Name = "clBkConc";
			this.clBkConc.ReadOnly = true;
			this.clBkConc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clBkConc.Width = 65;
			// 
			// clBkMulti
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle5.Format = "N3";
			dataGridViewCellStyle5.NullValue = "0";
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LemonChiffon;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
			this.clBkMulti.DefaultCellStyle = dataGridViewCellStyle5;
			this.clBkMulti.HeaderText = "Multi.";
			this.clBkMulti.Name = "clBkMulti";
			this.clBkMulti.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clBkMulti.Width = 65;
			// 
			// grpSample
			// 
			this.grpSample.Controls.Add(this.lblSampleNum);
			this.grpSample.Controls.Add(this.btnSampleBrowse);
			this.grpSample.Controls.Add(this.btnSampleAdd);
			this.grpSample.Controls.Add(this.dgvSample);
			this.grpSample.Controls.Add(this.btnSampleClear);
			this.grpSample.Controls.Add(this.btnSampleDel);
			this.grpSample.Location = new System.Drawing.Point(6, 148);
			this.grpSample.Name = "grpSample";
			this.grpSample.Size = new System.Drawing.Size(536, 151);
			this.grpSample.TabIndex = 3;
			this.grpSample.TabStop = false;
			this.grpSample.Text = "Sample file";
			// 
			// lblSampleNum
			// 
			this.lblSampleNum.AutoSize = true;
			this.lblSampleNum.Location = new System.Drawing.Point(470, 129);
			this.lblSampleNum.Name = "lblSampleNum";
			this.lblSampleNum.Size = new System.Drawing.Size(35, 12);
			this.lblSampleNum.TabIndex = 11;
			this.lblSampleNum.Text = "label1";
			// 
			// btnSampleBrowse
			// 
			this.btnSampleBrowse.Location = new System.Drawing.Point(474, 15);
			this.btnSampleBrowse.Name = "btnSampleBrowse";
			this.btnSampleBrowse.Size = new System.Drawing.Size(55, 23);
			this.btnSampleBrowse.TabIndex = 10;
			this.btnSampleBrowse.Text = "Browse";
			this.btnSampleBrowse.UseVisualStyleBackColor = true;
			// 
			// btnSampleAdd
			// 
			this.btnSampleAdd.Enabled = false;
			this.btnSampleAdd.Location = new System.Drawing.Point(475, 99);
			this.btnSampleAdd.Name = "btnSampleAdd";
			this.btnSampleAdd.Size = new System.Drawing.Size(55, 23);
			this.btnSampleAdd.TabIndex = 9;
			this.btnSampleAdd.TabStop = false;
			this.btnSampleAdd.Text = "Add";
			this.btnSampleAdd.UseVisualStyleBackColor = true;
			this.btnSampleAdd.Visible = false;
			// 
			// dgvSample
			// 
			this.dgvSample.AllowDrop = true;
			this.dgvSample.AllowUserToAddRows = false;
			this.dgvSample.AllowUserToDeleteRows = false;
			this.dgvSample.AllowUserToResizeRows = false;
			this.dgvSample.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvSample.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvSample.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.dgvSample.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSample.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.clId,
			this.clUnit,
			this.clFile,
			this.clConc,
			this.clMulti});
			this.dgvSample.GridColor = System.Drawing.SystemColors.Control;
			this.dgvSample.Location = new System.Drawing.Point(7, 15);
			this.dgvSample.MultiSelect = false;
			this.dgvSample.Name = "dgvSample";
			this.dgvSample.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dgvSample.RowHeadersVisible = false;
			this.dgvSample.RowTemplate.Height = 21;
			this.dgvSample.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvSample.Size = new System.Drawing.Size(461, 126);
			this.dgvSample.TabIndex = 8;
			// 
			// clId
			// 
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.clId.DefaultCellStyle = dataGridViewCellStyle7;
			this.clId.HeaderText = "No";
			this.clId.Name = "clId";
			this.clId.ReadOnly = true;
			this.clId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clId.Visible = false;
			this.clId.Width = 30;
			// 
			// clUnit
			// 
			this.clUnit.HeaderText = "";
			this.clUnit.Name = "clUnit";
			this.clUnit.ReadOnly = true;
			this.clUnit.Width = 20;
			// 
			// clFile
			// 
			this.clFile.HeaderText = "Sample file";
			this.clFile.Name = "clFile";
			this.clFile.ReadOnly = true;
			this.clFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clFile.Width = 290;
			// 
			// clConc
			// 
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle8.Format = "N3";
			dataGridViewCellStyle8.NullValue = "0";
			this.clConc.DefaultCellStyle = dataGridViewCellStyle8;
			this.clConc.HeaderText = "Conc.";
			this.clConc.Name = "clConc";
			this.clConc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clConc.Width = 65;
			// 
			// clMulti
			// 
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle9.Format = "N3";
			dataGridViewCellStyle9.NullValue = "0";
			this.clMulti.DefaultCellStyle = dataGridViewCellStyle9;
			this.clMulti.HeaderText = "Multi.";
			this.clMulti.Name = "clMulti";
			this.clMulti.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clMulti.Width = 65;
			// 
			// btnSampleClear
			// 
			this.btnSampleClear.Location = new System.Drawing.Point(474, 38);
			this.btnSampleClear.Name = "btnSampleClear";
			this.btnSampleClear.Size = new System.Drawing.Size(55, 23);
			this.btnSampleClear.TabIndex = 6;
			this.btnSampleClear.Text = "Clear";
			this.btnSampleClear.UseVisualStyleBackColor = true;
			// 
			// btnSampleDel
			// 
			this.btnSampleDel.Location = new System.Drawing.Point(474, 61);
			this.btnSampleDel.Name = "btnSampleDel";
			this.btnSampleDel.Size = new System.Drawing.Size(55, 23);
			this.btnSampleDel.TabIndex = 3;
			this.btnSampleDel.Text = "Delete";
			this.btnSampleDel.UseVisualStyleBackColor = true;
			// 
			// btnSubtract
			// 
			this.btnSubtract.Location = new System.Drawing.Point(467, 303);
			this.btnSubtract.Name = "btnSubtract";
			this.btnSubtract.Size = new System.Drawing.Size(75, 23);
			this.btnSubtract.TabIndex = 4;
			this.btnSubtract.Text = "Subtract";
			this.btnSubtract.UseVisualStyleBackColor = true;
			// 
			// grpDatAverage
			// 
			this.grpDatAverage.Controls.Add(this.label52);
			this.grpDatAverage.Controls.Add(this.pnlAveInput);
			this.grpDatAverage.Controls.Add(this.pnlAveOutput);
			this.grpDatAverage.Controls.Add(this.label53);
			this.grpDatAverage.Controls.Add(this.btnDatAverage);
			this.grpDatAverage.Controls.Add(this.grpSubAveArea);
			this.grpDatAverage.Location = new System.Drawing.Point(7, 7);
			this.grpDatAverage.Name = "grpDatAverage";
			this.grpDatAverage.Size = new System.Drawing.Size(548, 249);
			this.grpDatAverage.TabIndex = 4;
			this.grpDatAverage.TabStop = false;
			this.grpDatAverage.Text = "dat Data Average";
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(6, 47);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(41, 12);
			this.label52.TabIndex = 54;
			this.label52.Text = "Output:";
			// 
			// pnlAveInput
			// 
			this.pnlAveInput.Controls.Add(this.btnAveInputBrowse);
			this.pnlAveInput.Controls.Add(this.txtAveInput);
			this.pnlAveInput.Location = new System.Drawing.Point(50, 13);
			this.pnlAveInput.Name = "pnlAveInput";
			this.pnlAveInput.Size = new System.Drawing.Size(495, 25);
			this.pnlAveInput.TabIndex = 51;
			// 
			// btnAveInputBrowse
			// 
			this.btnAveInputBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnAveInputBrowse.Image")));
			this.btnAveInputBrowse.Location = new System.Drawing.Point(457, 1);
			this.btnAveInputBrowse.Name = "btnAveInputBrowse";
			this.btnAveInputBrowse.Size = new System.Drawing.Size(35, 23);
			this.btnAveInputBrowse.TabIndex = 2;
			this.btnAveInputBrowse.UseVisualStyleBackColor = true;
			// 
			// txtAveInput
			// 
			this.txtAveInput.AllowDrop = true;
			this.txtAveInput.BackColor = System.Drawing.SystemColors.Window;
			this.txtAveInput.Location = new System.Drawing.Point(3, 3);
			this.txtAveInput.Name = "txtAveInput";
			this.txtAveInput.Size = new System.Drawing.Size(450, 19);
			this.txtAveInput.TabIndex = 1;
			// 
			// pnlAveOutput
			// 
			this.pnlAveOutput.Controls.Add(this.btnAveOutputBrowse);
			this.pnlAveOutput.Controls.Add(this.txtAveOutput);
			this.pnlAveOutput.Location = new System.Drawing.Point(50, 41);
			this.pnlAveOutput.Name = "pnlAveOutput";
			this.pnlAveOutput.Size = new System.Drawing.Size(495, 25);
			this.pnlAveOutput.TabIndex = 52;
			// 
			// btnAveOutputBrowse
			// 
			this.btnAveOutputBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnAveOutputBrowse.Image")));
			this.btnAveOutputBrowse.Location = new System.Drawing.Point(457, 1);
			this.btnAveOutputBrowse.Name = "btnAveOutputBrowse";
			this.btnAveOutputBrowse.Size = new System.Drawing.Size(35, 23);
			this.btnAveOutputBrowse.TabIndex = 2;
			this.btnAveOutputBrowse.UseVisualStyleBackColor = true;
			// 
			// txtAveOutput
			// 
			this.txtAveOutput.AllowDrop = true;
			this.txtAveOutput.BackColor = System.Drawing.SystemColors.Window;
			this.txtAveOutput.Location = new System.Drawing.Point(3, 3);
			this.txtAveOutput.Name = "txtAveOutput";
			this.txtAveOutput.Size = new System.Drawing.Size(450, 19);
			this.txtAveOutput.TabIndex = 1;
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(6, 19);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(32, 12);
			this.label53.TabIndex = 53;
			this.label53.Text = "Input:";
			// 
			// btnDatAverage
			// 
			this.btnDatAverage.Location = new System.Drawing.Point(467, 222);
			this.btnDatAverage.Name = "btnDatAverage";
			this.btnDatAverage.Size = new System.Drawing.Size(75, 23);
			this.btnDatAverage.TabIndex = 5;
			this.btnDatAverage.Text = "Average";
			this.btnDatAverage.UseVisualStyleBackColor = true;
			// 
			// grpSubAveArea
			// 
			this.grpSubAveArea.Controls.Add(this.dgvAverageList);
			this.grpSubAveArea.Controls.Add(this.btnAverageDel);
			this.grpSubAveArea.Controls.Add(this.lstAverageItem);
			this.grpSubAveArea.Controls.Add(this.lblAveFileNum);
			this.grpSubAveArea.Controls.Add(this.btnAverageAdd);
			this.grpSubAveArea.Controls.Add(this.btnAverageClear);
			this.grpSubAveArea.Location = new System.Drawing.Point(6, 64);
			this.grpSubAveArea.Name = "grpSubAveArea";
			this.grpSubAveArea.Size = new System.Drawing.Size(536, 152);
			this.grpSubAveArea.TabIndex = 4;
			this.grpSubAveArea.TabStop = false;
			// 
			// dgvAverageList
			// 
			this.dgvAverageList.AllowUserToAddRows = false;
			this.dgvAverageList.AllowUserToDeleteRows = false;
			this.dgvAverageList.AllowUserToResizeRows = false;
			this.dgvAverageList.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvAverageList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvAverageList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvAverageList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
			this.dgvAverageList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvAverageList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colSubAveNo,
			this.colSubAveFile,
			this.colSubAveName});
			this.dgvAverageList.GridColor = System.Drawing.SystemColors.Control;
			this.dgvAverageList.Location = new System.Drawing.Point(7, 11);
			this.dgvAverageList.MultiSelect = false;
			this.dgvAverageList.Name = "dgvAverageList";
			this.dgvAverageList.ReadOnly = true;
			this.dgvAverageList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dgvAverageList.RowHeadersVisible = false;
			this.dgvAverageList.RowTemplate.Height = 21;
			this.dgvAverageList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvAverageList.Size = new System.Drawing.Size(461, 60);
			this.dgvAverageList.TabIndex = 11;
			// 
			// colSubAveNo
			// 
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colSubAveNo.DefaultCellStyle = dataGridViewCellStyle11;
			this.colSubAveNo.HeaderText = "No";
			this.colSubAveNo.Name = "colSubAveNo";
			this.colSubAveNo.ReadOnly = true;
			this.colSubAveNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colSubAveNo.Width = 30;
			// 
			// colSubAveFile
			// 
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.colSubAveFile.DefaultCellStyle = dataGridViewCellStyle12;
			this.colSubAveFile.HeaderText = "File";
			this.colSubAveFile.Name = "colSubAveFile";
			this.colSubAveFile.ReadOnly = true;
			this.colSubAveFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colSubAveFile.Width = 35;
			// 
			// colSubAveName
			// 
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.colSubAveName.DefaultCellStyle = dataGridViewCellStyle13;
			this.colSubAveName.HeaderText = "Name";
			this.colSubAveName.Name = "colSubAveName";
			this.colSubAveName.ReadOnly = true;
			this.colSubAveName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colSubAveName.Width = 375;
			// 
			// btnAverageDel
			// 
			this.btnAverageDel.Location = new System.Drawing.Point(474, 34);
			this.btnAverageDel.Name = "btnAverageDel";
			this.btnAverageDel.Size = new System.Drawing.Size(55, 23);
			this.btnAverageDel.TabIndex = 10;
			this.btnAverageDel.Text = "Delete";
			this.btnAverageDel.UseVisualStyleBackColor = true;
			// 
			// lstAverageItem
			// 
			this.lstAverageItem.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lstAverageItem.FormattingEnabled = true;
			this.lstAverageItem.HorizontalScrollbar = true;
			this.lstAverageItem.ItemHeight = 12;
			this.lstAverageItem.Location = new System.Drawing.Point(7, 75);
			this.lstAverageItem.Name = "lstAverageItem";
			this.lstAverageItem.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.lstAverageItem.Size = new System.Drawing.Size(412, 64);
			this.lstAverageItem.TabIndex = 9;
			this.lstAverageItem.TabStop = false;
			// 
			// lblAveFileNum
			// 
			this.lblAveFileNum.AutoSize = true;
			this.lblAveFileNum.Location = new System.Drawing.Point(425, 78);
			this.lblAveFileNum.Name = "lblAveFileNum";
			this.lblAveFileNum.Size = new System.Drawing.Size(41, 12);
			this.lblAveFileNum.TabIndex = 8;
			this.lblAveFileNum.Text = "label48";
			// 
			// btnAverageAdd
			// 
			this.btnAverageAdd.Location = new System.Drawing.Point(474, 122);
			this.btnAverageAdd.Name = "btnAverageAdd";
			this.btnAverageAdd.Size = new System.Drawing.Size(55, 23);
			this.btnAverageAdd.TabIndex = 7;
			this.btnAverageAdd.Text = "Add";
			this.btnAverageAdd.UseVisualStyleBackColor = true;
			// 
			// btnAverageClear
			// 
			this.btnAverageClear.Location = new System.Drawing.Point(474, 11);
			this.btnAverageClear.Name = "btnAverageClear";
			this.btnAverageClear.Size = new System.Drawing.Size(55, 23);
			this.btnAverageClear.TabIndex = 6;
			this.btnAverageClear.Text = "Clear";
			this.btnAverageClear.UseVisualStyleBackColor = true;
			// 
			// uclSub1Control
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.grpSubtraction);
			this.Controls.Add(this.grpDatAverage);
			this.Name = "uclSub1Control";
			this.Size = new System.Drawing.Size(922, 653);
			this.grpSubtraction.ResumeLayout(false);
			this.grpSubtraction.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxAllAve)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxIndiv)).EndInit();
			this.pnlSubOutput.ResumeLayout(false);
			this.pnlSubOutput.PerformLayout();
			this.grpBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvBackground)).EndInit();
			this.grpSample.ResumeLayout(false);
			this.grpSample.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvSample)).EndInit();
			this.grpDatAverage.ResumeLayout(false);
			this.grpDatAverage.PerformLayout();
			this.pnlAveInput.ResumeLayout(false);
			this.pnlAveInput.PerformLayout();
			this.pnlAveOutput.ResumeLayout(false);
			this.pnlAveOutput.PerformLayout();
			this.grpSubAveArea.ResumeLayout(false);
			this.grpSubAveArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvAverageList)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpSubtraction;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Panel pnlSubOutput;
		private System.Windows.Forms.Button btnSubOutputBrowse;
		private System.Windows.Forms.TextBox txtSubOutput;
		private System.Windows.Forms.GroupBox grpBackground;
		private System.Windows.Forms.Button btnBackgroundClear;
		private System.Windows.Forms.Button btnBackgroundBrowse;
		private System.Windows.Forms.DataGridView dgvBackground;
		private System.Windows.Forms.GroupBox grpSample;
		private System.Windows.Forms.Button btnSampleBrowse;
		private System.Windows.Forms.Button btnSampleAdd;
		private System.Windows.Forms.DataGridView dgvSample;
		private System.Windows.Forms.DataGridViewTextBoxColumn clId;
		private System.Windows.Forms.DataGridViewImageColumn clUnit;
		private System.Windows.Forms.DataGridViewTextBoxColumn clFile;
		private System.Windows.Forms.DataGridViewTextBoxColumn clConc;
		private System.Windows.Forms.DataGridViewTextBoxColumn clMulti;
		private System.Windows.Forms.Button btnSampleClear;
		private System.Windows.Forms.Button btnSampleDel;
		private System.Windows.Forms.Button btnSubtract;
		private System.Windows.Forms.GroupBox grpDatAverage;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Panel pnlAveInput;
		private System.Windows.Forms.Button btnAveInputBrowse;
		private System.Windows.Forms.TextBox txtAveInput;
		private System.Windows.Forms.Panel pnlAveOutput;
		private System.Windows.Forms.Button btnAveOutputBrowse;
		private System.Windows.Forms.TextBox txtAveOutput;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Button btnDatAverage;
		private System.Windows.Forms.GroupBox grpSubAveArea;
		private System.Windows.Forms.DataGridView dgvAverageList;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSubAveNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSubAveFile;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSubAveName;
		private System.Windows.Forms.Button btnAverageDel;
		private System.Windows.Forms.ListBox lstAverageItem;
		private System.Windows.Forms.Label lblAveFileNum;
		private System.Windows.Forms.Button btnAverageAdd;
		private System.Windows.Forms.Button btnAverageClear;
		private System.Windows.Forms.ToolTip ttpBtn;
		private System.Windows.Forms.Label lblSampleNum;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pbxAllAve;
		private System.Windows.Forms.PictureBox pbxIndiv;
		private System.Windows.Forms.DataGridViewTextBoxColumn clBkId;
		private System.Windows.Forms.DataGridViewImageColumn clBkUnit;
		private System.Windows.Forms.DataGridViewTextBoxColumn clBkFile;
		private System.Windows.Forms.DataGridViewTextBoxColumn clBkConc;
		private System.Windows.Forms.DataGridViewTextBoxColumn clBkMulti;
	}
}

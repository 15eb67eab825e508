namespace WAngler
{
    partial class uclSub3Control
    {
        /// <summary>
        /// コンポーネント デザイナで使用されます。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uclSub3Control));
            this.ttpBtn = new System.Windows.Forms.ToolTip(this.components);
            this.ttpCounterFile = new System.Windows.Forms.ToolTip(this.components);
            this.grpBase = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.grpFile = new System.Windows.Forms.GroupBox();
            this.btnBackgroundClear = new System.Windows.Forms.Button();
            this.btnBackgroundBrowse = new System.Windows.Forms.Button();
            this.dgvBackground = new System.Windows.Forms.DataGridView();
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
            this.label2 = new System.Windows.Forms.Label();
            this.pnlCategory = new System.Windows.Forms.Panel();
            this.btnCategoryDelete = new System.Windows.Forms.Button();
            this.btnCategoryClear = new System.Windows.Forms.Button();
            this.dgvCategory = new System.Windows.Forms.DataGridView();
            this.dgAbsColCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgAbsColSetBtn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgAbsFileNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgAbsColCounter = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgAbsColI0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgAbsColI1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgAbsColAveValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgAbsColTransmittance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblFileNum = new System.Windows.Forms.Label();
            this.lstImageFile = new System.Windows.Forms.ListBox();
            this.lblFileHeader = new System.Windows.Forms.Label();
            this.pbxAllAve = new System.Windows.Forms.PictureBox();
            this.grpSample = new System.Windows.Forms.GroupBox();
            this.lblSampleNum = new System.Windows.Forms.Label();
            this.cmbSampleCounter = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSampleBrowse = new System.Windows.Forms.Button();
            this.dgvSample = new System.Windows.Forms.DataGridView();
            this.clId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clUnit = new System.Windows.Forms.DataGridViewImageColumn();
            this.clFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clConc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clAverage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmTrancmittance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSampleClear = new System.Windows.Forms.Button();
            this.btnSampleDel = new System.Windows.Forms.Button();
            this.pbxIndiv = new System.Windows.Forms.PictureBox();
            this.grpCounter = new System.Windows.Forms.GroupBox();
            this.cmbColI1 = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.cmbColI0 = new System.Windows.Forms.ComboBox();
            this.label71 = new System.Windows.Forms.Label();
            this.lblCounterFileNum = new System.Windows.Forms.Label();
            this.btnCounterFile = new System.Windows.Forms.Button();
            this.label68 = new System.Windows.Forms.Label();
            this.cmbFacility = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.pnlOutput = new System.Windows.Forms.Panel();
            this.btnOutputBrowse = new System.Windows.Forms.Button();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.btnSubtract = new System.Windows.Forms.Button();
            this.grpBase.SuspendLayout();
            this.grpFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCellFile)).BeginInit();
            this.pnlCategory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAllAve)).BeginInit();
            this.grpSample.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIndiv)).BeginInit();
            this.grpCounter.SuspendLayout();
            this.pnlOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBase
            // 
            this.grpBase.Controls.Add(this.label3);
            this.grpBase.Controls.Add(this.grpFile);
            this.grpBase.Controls.Add(this.label2);
            this.grpBase.Controls.Add(this.pnlCategory);
            this.grpBase.Controls.Add(this.pbxAllAve);
            this.grpBase.Controls.Add(this.grpSample);
            this.grpBase.Controls.Add(this.pbxIndiv);
            this.grpBase.Controls.Add(this.grpCounter);
            this.grpBase.Controls.Add(this.label54);
            this.grpBase.Controls.Add(this.pnlOutput);
            this.grpBase.Location = new System.Drawing.Point(7, 7);
            this.grpBase.Name = "grpBase";
            this.grpBase.Size = new System.Drawing.Size(548, 570);
            this.grpBase.TabIndex = 87;
            this.grpBase.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(479, 549);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 12);
            this.label3.TabIndex = 120;
            this.label3.Text = "AllAverage";
            // 
            // grpFile
            // 
            this.grpFile.Controls.Add(this.btnBackgroundClear);
            this.grpFile.Controls.Add(this.btnBackgroundBrowse);
            this.grpFile.Controls.Add(this.dgvBackground);
            this.grpFile.Controls.Add(this.btnCellFileClear);
            this.grpFile.Controls.Add(this.btnCellFileBrowse);
            this.grpFile.Controls.Add(this.dgvCellFile);
            this.grpFile.Location = new System.Drawing.Point(6, 266);
            this.grpFile.Name = "grpFile";
            this.grpFile.Size = new System.Drawing.Size(536, 135);
            this.grpFile.TabIndex = 116;
            this.grpFile.TabStop = false;
            // 
            // btnBackgroundClear
            // 
            this.btnBackgroundClear.Location = new System.Drawing.Point(473, 96);
            this.btnBackgroundClear.Name = "btnBackgroundClear";
            this.btnBackgroundClear.Size = new System.Drawing.Size(55, 23);
            this.btnBackgroundClear.TabIndex = 79;
            this.btnBackgroundClear.Text = "Clear";
            this.btnBackgroundClear.UseVisualStyleBackColor = true;
            // 
            // btnBackgroundBrowse
            // 
            this.btnBackgroundBrowse.Location = new System.Drawing.Point(473, 73);
            this.btnBackgroundBrowse.Name = "btnBackgroundBrowse";
            this.btnBackgroundBrowse.Size = new System.Drawing.Size(55, 23);
            this.btnBackgroundBrowse.TabIndex = 78;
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
            this.dgvBackground.Location = new System.Drawing.Point(6, 73);
            this.dgvBackground.MultiSelect = false;
            this.dgvBackground.Name = "dgvBackground";
            this.dgvBackground.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvBackground.RowHeadersVisible = false;
            this.dgvBackground.RowTemplate.Height = 21;
            this.dgvBackground.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvBackground.Size = new System.Drawing.Size(461, 58);
            this.dgvBackground.TabIndex = 77;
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
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "---";
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clBkFile.DefaultCellStyle = dataGridViewCellStyle3;
            this.clBkFile.HeaderText = "Background file";
            this.clBkFile.Name = "clBkFile";
            this.clBkFile.ReadOnly = true;
            this.clBkFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clBkFile.Width = 308;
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
            // btnCellFileClear
            // 
            this.btnCellFileClear.Location = new System.Drawing.Point(473, 35);
            this.btnCellFileClear.Name = "btnCellFileClear";
            this.btnCellFileClear.Size = new System.Drawing.Size(55, 23);
            this.btnCellFileClear.TabIndex = 76;
            this.btnCellFileClear.Text = "Clear";
            this.btnCellFileClear.UseVisualStyleBackColor = true;
            // 
            // btnCellFileBrowse
            // 
            this.btnCellFileBrowse.Location = new System.Drawing.Point(473, 12);
            this.btnCellFileBrowse.Name = "btnCellFileBrowse";
            this.btnCellFileBrowse.Size = new System.Drawing.Size(55, 23);
            this.btnCellFileBrowse.TabIndex = 75;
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
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCellFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvCellFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCellFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clCellId,
            this.clCellUnit,
            this.clCellFile,
            this.clCellConc,
            this.clCellMulti});
            this.dgvCellFile.GridColor = System.Drawing.SystemColors.Control;
            this.dgvCellFile.Location = new System.Drawing.Point(5, 12);
            this.dgvCellFile.MultiSelect = false;
            this.dgvCellFile.Name = "dgvCellFile";
            this.dgvCellFile.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvCellFile.RowHeadersVisible = false;
            this.dgvCellFile.RowTemplate.Height = 21;
            this.dgvCellFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCellFile.Size = new System.Drawing.Size(461, 58);
            this.dgvCellFile.TabIndex = 74;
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
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.NullValue = null;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clCellUnit.DefaultCellStyle = dataGridViewCellStyle7;
            this.clCellUnit.HeaderText = "";
            this.clCellUnit.Name = "clCellUnit";
            this.clCellUnit.ReadOnly = true;
            this.clCellUnit.Width = 20;
            // 
            // clCellFile
            // 
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clCellFile.DefaultCellStyle = dataGridViewCellStyle8;
            this.clCellFile.HeaderText = "Cell file";
            this.clCellFile.Name = "clCellFile";
            this.clCellFile.ReadOnly = true;
            this.clCellFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clCellFile.Width = 308;
            // 
            // clCellConc
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.NullValue = "---";
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.clCellConc.DefaultCellStyle = dataGridViewCellStyle9;
            this.clCellConc.HeaderText = "Conc.";
            this.clCellConc.Name = "clCellConc";
            this.clCellConc.ReadOnly = true;
            this.clCellConc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clCellConc.Width = 65;
            // 
            // clCellMulti
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "N3";
            dataGridViewCellStyle10.NullValue = "0";
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            this.clCellMulti.DefaultCellStyle = dataGridViewCellStyle10;
            this.clCellMulti.HeaderText = "Multi.";
            this.clCellMulti.Name = "clCellMulti";
            this.clCellMulti.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clCellMulti.Width = 65;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(400, 549);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 119;
            this.label2.Text = "Indivisual";
            // 
            // pnlCategory
            // 
            this.pnlCategory.Controls.Add(this.btnCategoryDelete);
            this.pnlCategory.Controls.Add(this.btnCategoryClear);
            this.pnlCategory.Controls.Add(this.dgvCategory);
            this.pnlCategory.Controls.Add(this.lblFileNum);
            this.pnlCategory.Controls.Add(this.lstImageFile);
            this.pnlCategory.Controls.Add(this.lblFileHeader);
            this.pnlCategory.Location = new System.Drawing.Point(6, 77);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(537, 194);
            this.pnlCategory.TabIndex = 113;
            // 
            // btnCategoryDelete
            // 
            this.btnCategoryDelete.Location = new System.Drawing.Point(464, 44);
            this.btnCategoryDelete.Name = "btnCategoryDelete";
            this.btnCategoryDelete.Size = new System.Drawing.Size(55, 23);
            this.btnCategoryDelete.TabIndex = 118;
            this.btnCategoryDelete.Text = "Detele";
            this.btnCategoryDelete.UseVisualStyleBackColor = true;
            // 
            // btnCategoryClear
            // 
            this.btnCategoryClear.Location = new System.Drawing.Point(464, 21);
            this.btnCategoryClear.Name = "btnCategoryClear";
            this.btnCategoryClear.Size = new System.Drawing.Size(55, 23);
            this.btnCategoryClear.TabIndex = 117;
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
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCategory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvCategory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgAbsColCategory,
            this.dgAbsColSetBtn,
            this.dgAbsFileNum,
            this.dgAbsColCounter,
            this.dgAbsColI0,
            this.dgAbsColI1,
            this.dgAbsColAveValue,
            this.dgAbsColTransmittance});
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
            this.dgvCategory.Size = new System.Drawing.Size(458, 122);
            this.dgvCategory.TabIndex = 116;
            // 
            // dgAbsColCategory
            // 
            this.dgAbsColCategory.HeaderText = "Type";
            this.dgAbsColCategory.Name = "dgAbsColCategory";
            this.dgAbsColCategory.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAbsColCategory.Width = 40;
            // 
            // dgAbsColSetBtn
            // 
            this.dgAbsColSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dgAbsColSetBtn.HeaderText = "File";
            this.dgAbsColSetBtn.Name = "dgAbsColSetBtn";
            this.dgAbsColSetBtn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAbsColSetBtn.Width = 40;
            // 
            // dgAbsFileNum
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N3";
            dataGridViewCellStyle12.NullValue = "0";
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.Black;
            this.dgAbsFileNum.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgAbsFileNum.HeaderText = "Num";
            this.dgAbsFileNum.Name = "dgAbsFileNum";
            this.dgAbsFileNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAbsFileNum.Width = 35;
            // 
            // dgAbsColCounter
            // 
            this.dgAbsColCounter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.dgAbsColCounter.HeaderText = "Counter file";
            this.dgAbsColCounter.Name = "dgAbsColCounter";
            this.dgAbsColCounter.Width = 75;
            // 
            // dgAbsColI0
            // 
            this.dgAbsColI0.HeaderText = "I0";
            this.dgAbsColI0.Name = "dgAbsColI0";
            this.dgAbsColI0.ReadOnly = true;
            this.dgAbsColI0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAbsColI0.Width = 60;
            // 
            // dgAbsColI1
            // 
            this.dgAbsColI1.HeaderText = "I1";
            this.dgAbsColI1.Name = "dgAbsColI1";
            this.dgAbsColI1.ReadOnly = true;
            this.dgAbsColI1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAbsColI1.Width = 60;
            // 
            // dgAbsColAveValue
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAbsColAveValue.DefaultCellStyle = dataGridViewCellStyle13;
            this.dgAbsColAveValue.HeaderText = "I1/I0";
            this.dgAbsColAveValue.Name = "dgAbsColAveValue";
            this.dgAbsColAveValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAbsColAveValue.Width = 65;
            // 
            // dgAbsColTransmittance
            // 
            this.dgAbsColTransmittance.HeaderText = "Transmittance";
            this.dgAbsColTransmittance.Name = "dgAbsColTransmittance";
            this.dgAbsColTransmittance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgAbsColTransmittance.Width = 80;
            // 
            // lblFileNum
            // 
            this.lblFileNum.AutoSize = true;
            this.lblFileNum.Location = new System.Drawing.Point(486, 126);
            this.lblFileNum.Name = "lblFileNum";
            this.lblFileNum.Size = new System.Drawing.Size(50, 12);
            this.lblFileNum.TabIndex = 115;
            this.lblFileNum.Text = "NN Files";
            // 
            // lstImageFile
            // 
            this.lstImageFile.FormattingEnabled = true;
            this.lstImageFile.ItemHeight = 12;
            this.lstImageFile.Location = new System.Drawing.Point(29, 127);
            this.lstImageFile.Name = "lstImageFile";
            this.lstImageFile.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstImageFile.Size = new System.Drawing.Size(453, 64);
            this.lstImageFile.TabIndex = 114;
            this.lstImageFile.TabStop = false;
            // 
            // lblFileHeader
            // 
            this.lblFileHeader.AutoSize = true;
            this.lblFileHeader.Location = new System.Drawing.Point(3, 126);
            this.lblFileHeader.Name = "lblFileHeader";
            this.lblFileHeader.Size = new System.Drawing.Size(26, 12);
            this.lblFileHeader.TabIndex = 113;
            this.lblFileHeader.Text = "File:";
            // 
            // pbxAllAve
            // 
            this.pbxAllAve.Location = new System.Drawing.Point(464, 549);
            this.pbxAllAve.Name = "pbxAllAve";
            this.pbxAllAve.Size = new System.Drawing.Size(11, 11);
            this.pbxAllAve.TabIndex = 118;
            this.pbxAllAve.TabStop = false;
            // 
            // grpSample
            // 
            this.grpSample.Controls.Add(this.lblSampleNum);
            this.grpSample.Controls.Add(this.cmbSampleCounter);
            this.grpSample.Controls.Add(this.label1);
            this.grpSample.Controls.Add(this.btnSampleBrowse);
            this.grpSample.Controls.Add(this.dgvSample);
            this.grpSample.Controls.Add(this.btnSampleClear);
            this.grpSample.Controls.Add(this.btnSampleDel);
            this.grpSample.Location = new System.Drawing.Point(6, 401);
            this.grpSample.Name = "grpSample";
            this.grpSample.Size = new System.Drawing.Size(536, 144);
            this.grpSample.TabIndex = 105;
            this.grpSample.TabStop = false;
            this.grpSample.Text = "Sample file";
            // 
            // lblSampleNum
            // 
            this.lblSampleNum.AutoSize = true;
            this.lblSampleNum.Location = new System.Drawing.Point(430, 20);
            this.lblSampleNum.Name = "lblSampleNum";
            this.lblSampleNum.Size = new System.Drawing.Size(35, 12);
            this.lblSampleNum.TabIndex = 97;
            this.lblSampleNum.Text = "label2";
            // 
            // cmbSampleCounter
            // 
            this.cmbSampleCounter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSampleCounter.FormattingEnabled = true;
            this.cmbSampleCounter.Location = new System.Drawing.Point(78, 13);
            this.cmbSampleCounter.Name = "cmbSampleCounter";
            this.cmbSampleCounter.Size = new System.Drawing.Size(75, 20);
            this.cmbSampleCounter.TabIndex = 96;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 12);
            this.label1.TabIndex = 95;
            this.label1.Text = "Counter file:";
            // 
            // btnSampleBrowse
            // 
            this.btnSampleBrowse.Location = new System.Drawing.Point(471, 35);
            this.btnSampleBrowse.Name = "btnSampleBrowse";
            this.btnSampleBrowse.Size = new System.Drawing.Size(55, 23);
            this.btnSampleBrowse.TabIndex = 10;
            this.btnSampleBrowse.Text = "Browse";
            this.btnSampleBrowse.UseVisualStyleBackColor = true;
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
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSample.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvSample.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSample.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clId,
            this.clUnit,
            this.clFile,
            this.clConc,
            this.clMulti,
            this.clAverage,
            this.cmTrancmittance});
            this.dgvSample.GridColor = System.Drawing.SystemColors.Control;
            this.dgvSample.Location = new System.Drawing.Point(4, 35);
            this.dgvSample.MultiSelect = false;
            this.dgvSample.Name = "dgvSample";
            this.dgvSample.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvSample.RowHeadersVisible = false;
            this.dgvSample.RowTemplate.Height = 21;
            this.dgvSample.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSample.Size = new System.Drawing.Size(461, 105);
            this.dgvSample.TabIndex = 8;
            // 
            // clId
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clId.DefaultCellStyle = dataGridViewCellStyle15;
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
            this.clFile.Width = 145;
            // 
            // clConc
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "N3";
            dataGridViewCellStyle16.NullValue = "0";
            this.clConc.DefaultCellStyle = dataGridViewCellStyle16;
            this.clConc.HeaderText = "Conc.";
            this.clConc.Name = "clConc";
            this.clConc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clConc.Width = 65;
            // 
            // clMulti
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "N3";
            dataGridViewCellStyle17.NullValue = "0";
            this.clMulti.DefaultCellStyle = dataGridViewCellStyle17;
            this.clMulti.HeaderText = "Multi.";
            this.clMulti.Name = "clMulti";
            this.clMulti.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clMulti.Width = 65;
            // 
            // clAverage
            // 
            this.clAverage.HeaderText = "I1/I0";
            this.clAverage.Name = "clAverage";
            this.clAverage.ReadOnly = true;
            this.clAverage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clAverage.Width = 65;
            // 
            // cmTrancmittance
            // 
            this.cmTrancmittance.HeaderText = "Transmittance";
            this.cmTrancmittance.Name = "cmTrancmittance";
            this.cmTrancmittance.ReadOnly = true;
            this.cmTrancmittance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cmTrancmittance.Width = 80;
            // 
            // btnSampleClear
            // 
            this.btnSampleClear.Location = new System.Drawing.Point(471, 58);
            this.btnSampleClear.Name = "btnSampleClear";
            this.btnSampleClear.Size = new System.Drawing.Size(55, 23);
            this.btnSampleClear.TabIndex = 6;
            this.btnSampleClear.Text = "Clear";
            this.btnSampleClear.UseVisualStyleBackColor = true;
            // 
            // btnSampleDel
            // 
            this.btnSampleDel.Location = new System.Drawing.Point(471, 81);
            this.btnSampleDel.Name = "btnSampleDel";
            this.btnSampleDel.Size = new System.Drawing.Size(55, 23);
            this.btnSampleDel.TabIndex = 3;
            this.btnSampleDel.Text = "Delete";
            this.btnSampleDel.UseVisualStyleBackColor = true;
            // 
            // pbxIndiv
            // 
            this.pbxIndiv.Location = new System.Drawing.Point(385, 549);
            this.pbxIndiv.Name = "pbxIndiv";
            this.pbxIndiv.Size = new System.Drawing.Size(11, 11);
            this.pbxIndiv.TabIndex = 117;
            this.pbxIndiv.TabStop = false;
            // 
            // grpCounter
            // 
            this.grpCounter.Controls.Add(this.cmbColI1);
            this.grpCounter.Controls.Add(this.label70);
            this.grpCounter.Controls.Add(this.cmbColI0);
            this.grpCounter.Controls.Add(this.label71);
            this.grpCounter.Controls.Add(this.lblCounterFileNum);
            this.grpCounter.Controls.Add(this.btnCounterFile);
            this.grpCounter.Controls.Add(this.label68);
            this.grpCounter.Controls.Add(this.cmbFacility);
            this.grpCounter.Location = new System.Drawing.Point(6, 37);
            this.grpCounter.Name = "grpCounter";
            this.grpCounter.Size = new System.Drawing.Size(537, 38);
            this.grpCounter.TabIndex = 104;
            this.grpCounter.TabStop = false;
            this.grpCounter.Text = "Counter file";
            // 
            // cmbColI1
            // 
            this.cmbColI1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColI1.FormattingEnabled = true;
            this.cmbColI1.Location = new System.Drawing.Point(456, 13);
            this.cmbColI1.Name = "cmbColI1";
            this.cmbColI1.Size = new System.Drawing.Size(75, 20);
            this.cmbColI1.TabIndex = 96;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(415, 17);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(38, 12);
            this.label70.TabIndex = 95;
            this.label70.Text = "I1 cnt.:";
            // 
            // cmbColI0
            // 
            this.cmbColI0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColI0.FormattingEnabled = true;
            this.cmbColI0.Location = new System.Drawing.Point(337, 13);
            this.cmbColI0.Name = "cmbColI0";
            this.cmbColI0.Size = new System.Drawing.Size(75, 20);
            this.cmbColI0.TabIndex = 94;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(296, 17);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(38, 12);
            this.label71.TabIndex = 93;
            this.label71.Text = "I0 cnt.:";
            // 
            // lblCounterFileNum
            // 
            this.lblCounterFileNum.AutoSize = true;
            this.lblCounterFileNum.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCounterFileNum.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCounterFileNum.Location = new System.Drawing.Point(254, 17);
            this.lblCounterFileNum.Name = "lblCounterFileNum";
            this.lblCounterFileNum.Size = new System.Drawing.Size(40, 12);
            this.lblCounterFileNum.TabIndex = 86;
            this.lblCounterFileNum.Text = "Target:";
            // 
            // btnCounterFile
            // 
            this.btnCounterFile.Location = new System.Drawing.Point(149, 11);
            this.btnCounterFile.Name = "btnCounterFile";
            this.btnCounterFile.Size = new System.Drawing.Size(105, 23);
            this.btnCounterFile.TabIndex = 85;
            this.btnCounterFile.Text = "CounterFile entry";
            this.btnCounterFile.UseVisualStyleBackColor = true;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(3, 17);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(45, 12);
            this.label68.TabIndex = 78;
            this.label68.Text = "Facility:";
            // 
            // cmbFacility
            // 
            this.cmbFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFacility.FormattingEnabled = true;
            this.cmbFacility.Location = new System.Drawing.Point(51, 13);
            this.cmbFacility.Name = "cmbFacility";
            this.cmbFacility.Size = new System.Drawing.Size(95, 20);
            this.cmbFacility.TabIndex = 77;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(6, 19);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(41, 12);
            this.label54.TabIndex = 61;
            this.label54.Text = "Output:";
            // 
            // pnlOutput
            // 
            this.pnlOutput.Controls.Add(this.btnOutputBrowse);
            this.pnlOutput.Controls.Add(this.txtOutput);
            this.pnlOutput.Location = new System.Drawing.Point(50, 13);
            this.pnlOutput.Name = "pnlOutput";
            this.pnlOutput.Size = new System.Drawing.Size(495, 25);
            this.pnlOutput.TabIndex = 60;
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
            // btnSubtract
            // 
            this.btnSubtract.Location = new System.Drawing.Point(480, 577);
            this.btnSubtract.Name = "btnSubtract";
            this.btnSubtract.Size = new System.Drawing.Size(75, 23);
            this.btnSubtract.TabIndex = 88;
            this.btnSubtract.Text = "Subtract";
            this.btnSubtract.UseVisualStyleBackColor = true;
            // 
            // uclSub3Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnSubtract);
            this.Controls.Add(this.grpBase);
            this.Name = "uclSub3Control";
            this.Size = new System.Drawing.Size(1057, 739);
            this.grpBase.ResumeLayout(false);
            this.grpBase.PerformLayout();
            this.grpFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCellFile)).EndInit();
            this.pnlCategory.ResumeLayout(false);
            this.pnlCategory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAllAve)).EndInit();
            this.grpSample.ResumeLayout(false);
            this.grpSample.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIndiv)).EndInit();
            this.grpCounter.ResumeLayout(false);
            this.grpCounter.PerformLayout();
            this.pnlOutput.ResumeLayout(false);
            this.pnlOutput.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip ttpBtn;
        private System.Windows.Forms.ToolTip ttpCounterFile;
        private System.Windows.Forms.GroupBox grpBase;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Panel pnlOutput;
        private System.Windows.Forms.Button btnOutputBrowse;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.GroupBox grpSample;
        private System.Windows.Forms.Button btnSampleBrowse;
        private System.Windows.Forms.DataGridView dgvSample;
        private System.Windows.Forms.Button btnSampleClear;
        private System.Windows.Forms.Button btnSampleDel;
        private System.Windows.Forms.GroupBox grpCounter;
        private System.Windows.Forms.ComboBox cmbColI1;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.ComboBox cmbColI0;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label lblCounterFileNum;
        private System.Windows.Forms.Button btnCounterFile;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.ComboBox cmbFacility;
        private System.Windows.Forms.Button btnSubtract;
        private System.Windows.Forms.ComboBox cmbSampleCounter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlCategory;
        private System.Windows.Forms.Button btnCategoryDelete;
        private System.Windows.Forms.Button btnCategoryClear;
        private System.Windows.Forms.DataGridView dgvCategory;
        private System.Windows.Forms.Label lblFileNum;
        private System.Windows.Forms.ListBox lstImageFile;
        private System.Windows.Forms.Label lblFileHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn clId;
        private System.Windows.Forms.DataGridViewImageColumn clUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn clFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn clConc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clMulti;
        private System.Windows.Forms.DataGridViewTextBoxColumn clAverage;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmTrancmittance;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAbsColCategory;
        private System.Windows.Forms.DataGridViewButtonColumn dgAbsColSetBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAbsFileNum;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgAbsColCounter;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAbsColI0;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAbsColI1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAbsColAveValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgAbsColTransmittance;
        private System.Windows.Forms.GroupBox grpFile;
        private System.Windows.Forms.Button btnBackgroundClear;
        private System.Windows.Forms.Button btnBackgroundBrowse;
        private System.Windows.Forms.DataGridView dgvBackground;
        private System.Windows.Forms.Button btnCellFileClear;
        private System.Windows.Forms.Button btnCellFileBrowse;
        private System.Windows.Forms.DataGridView dgvCellFile;
        private System.Windows.Forms.Label lblSampleNum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pbxAllAve;
        private System.Windows.Forms.PictureBox pbxIndiv;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCellId;
        private System.Windows.Forms.DataGridViewImageColumn clCellUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCellFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCellConc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCellMulti;
        private System.Windows.Forms.DataGridViewTextBoxColumn clBkId;
        private System.Windows.Forms.DataGridViewImageColumn clBkUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn clBkFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn clBkConc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clBkMulti;
    }
}

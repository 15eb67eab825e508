namespace WAngler
{
    partial class uclAnaLst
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

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstvForm = new System.Windows.Forms.ListView();
            this.clName = new System.Windows.Forms.ColumnHeader();
            this.clId = new System.Windows.Forms.ColumnHeader();
            this.clFileNum = new System.Windows.Forms.ColumnHeader();
            this.grpFrmDetail = new System.Windows.Forms.GroupBox();
            this.lblIdHeader = new System.Windows.Forms.Label();
            this.lblId = new System.Windows.Forms.Label();
            this.lblHwndHeader = new System.Windows.Forms.Label();
            this.lblHwnd = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAnaFileNum = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblAnaClass = new System.Windows.Forms.Label();
            this.lblAnaName = new System.Windows.Forms.Label();
            this.lstFile = new System.Windows.Forms.ListBox();
            this.cntspAnaMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.plotLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plotKratkyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plotGuinierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closePlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpFrmDetail.SuspendLayout();
            this.cntspAnaMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstvForm
            // 
            this.lstvForm.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clName,
            this.clId,
            this.clFileNum});
            this.lstvForm.Location = new System.Drawing.Point(16, 18);
            this.lstvForm.MultiSelect = false;
            this.lstvForm.Name = "lstvForm";
            this.lstvForm.Size = new System.Drawing.Size(604, 349);
            this.lstvForm.TabIndex = 0;
            this.lstvForm.UseCompatibleStateImageBehavior = false;
            // 
            // clName
            // 
            this.clName.DisplayIndex = 1;
            this.clName.Text = "Name";
            this.clName.Width = 100;
            // 
            // clId
            // 
            this.clId.DisplayIndex = 0;
            this.clId.Text = "Id";
            this.clId.Width = 35;
            // 
            // clFileNum
            // 
            this.clFileNum.Text = "File";
            this.clFileNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.clFileNum.Width = 50;
            // 
            // grpFrmDetail
            // 
            this.grpFrmDetail.Controls.Add(this.lblIdHeader);
            this.grpFrmDetail.Controls.Add(this.lblId);
            this.grpFrmDetail.Controls.Add(this.lblHwndHeader);
            this.grpFrmDetail.Controls.Add(this.lblHwnd);
            this.grpFrmDetail.Controls.Add(this.label1);
            this.grpFrmDetail.Controls.Add(this.lblAnaFileNum);
            this.grpFrmDetail.Controls.Add(this.label3);
            this.grpFrmDetail.Controls.Add(this.lblAnaClass);
            this.grpFrmDetail.Controls.Add(this.lblAnaName);
            this.grpFrmDetail.Controls.Add(this.lstFile);
            this.grpFrmDetail.Location = new System.Drawing.Point(17, 373);
            this.grpFrmDetail.Name = "grpFrmDetail";
            this.grpFrmDetail.Size = new System.Drawing.Size(603, 250);
            this.grpFrmDetail.TabIndex = 1;
            this.grpFrmDetail.TabStop = false;
            this.grpFrmDetail.Text = "Details";
            // 
            // lblIdHeader
            // 
            this.lblIdHeader.AutoSize = true;
            this.lblIdHeader.Location = new System.Drawing.Point(272, 22);
            this.lblIdHeader.Name = "lblIdHeader";
            this.lblIdHeader.Size = new System.Drawing.Size(18, 12);
            this.lblIdHeader.TabIndex = 9;
            this.lblIdHeader.Text = "ID:";
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblId.Location = new System.Drawing.Point(294, 22);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(35, 12);
            this.lblId.TabIndex = 8;
            this.lblId.Text = "label2";
            // 
            // lblHwndHeader
            // 
            this.lblHwndHeader.AutoSize = true;
            this.lblHwndHeader.Location = new System.Drawing.Point(342, 21);
            this.lblHwndHeader.Name = "lblHwndHeader";
            this.lblHwndHeader.Size = new System.Drawing.Size(42, 12);
            this.lblHwndHeader.TabIndex = 7;
            this.lblHwndHeader.Text = "Handle:";
            // 
            // lblHwnd
            // 
            this.lblHwnd.AutoSize = true;
            this.lblHwnd.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblHwnd.Location = new System.Drawing.Point(393, 21);
            this.lblHwnd.Name = "lblHwnd";
            this.lblHwnd.Size = new System.Drawing.Size(35, 12);
            this.lblHwnd.TabIndex = 6;
            this.lblHwnd.Text = "label2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "File:";
            // 
            // lblAnaFileNum
            // 
            this.lblAnaFileNum.AutoSize = true;
            this.lblAnaFileNum.Location = new System.Drawing.Point(550, 43);
            this.lblAnaFileNum.Name = "lblAnaFileNum";
            this.lblAnaFileNum.Size = new System.Drawing.Size(35, 12);
            this.lblAnaFileNum.TabIndex = 4;
            this.lblAnaFileNum.Text = "label4";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(479, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "Class:";
            // 
            // lblAnaClass
            // 
            this.lblAnaClass.AutoSize = true;
            this.lblAnaClass.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblAnaClass.Location = new System.Drawing.Point(521, 21);
            this.lblAnaClass.Name = "lblAnaClass";
            this.lblAnaClass.Size = new System.Drawing.Size(35, 12);
            this.lblAnaClass.TabIndex = 2;
            this.lblAnaClass.Text = "label2";
            // 
            // lblAnaName
            // 
            this.lblAnaName.AutoSize = true;
            this.lblAnaName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAnaName.Location = new System.Drawing.Point(13, 18);
            this.lblAnaName.Name = "lblAnaName";
            this.lblAnaName.Size = new System.Drawing.Size(52, 16);
            this.lblAnaName.TabIndex = 1;
            this.lblAnaName.Text = "label1";
            // 
            // lstFile
            // 
            this.lstFile.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstFile.FormattingEnabled = true;
            this.lstFile.HorizontalScrollbar = true;
            this.lstFile.Location = new System.Drawing.Point(15, 58);
            this.lstFile.Name = "lstFile";
            this.lstFile.Size = new System.Drawing.Size(572, 173);
            this.lstFile.TabIndex = 0;
            // 
            // cntspAnaMenu
            // 
            this.cntspAnaMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plotLogToolStripMenuItem,
            this.plotKratkyToolStripMenuItem,
            this.plotGuinierToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closePlotToolStripMenuItem});
            this.cntspAnaMenu.Name = "cntspAnaMenu";
            this.cntspAnaMenu.Size = new System.Drawing.Size(153, 120);
            // 
            // plotLogToolStripMenuItem
            // 
            this.plotLogToolStripMenuItem.Name = "plotLogToolStripMenuItem";
            this.plotLogToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.plotLogToolStripMenuItem.Text = "Plot Log";
            // 
            // plotKratkyToolStripMenuItem
            // 
            this.plotKratkyToolStripMenuItem.Name = "plotKratkyToolStripMenuItem";
            this.plotKratkyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.plotKratkyToolStripMenuItem.Text = "Plot Kratky";
            // 
            // plotGuinierToolStripMenuItem
            // 
            this.plotGuinierToolStripMenuItem.Name = "plotGuinierToolStripMenuItem";
            this.plotGuinierToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.plotGuinierToolStripMenuItem.Text = "Plot Guinier";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // closePlotToolStripMenuItem
            // 
            this.closePlotToolStripMenuItem.Name = "closePlotToolStripMenuItem";
            this.closePlotToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.closePlotToolStripMenuItem.Text = "Close Plot";
            // 
            // uclAnaLst
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpFrmDetail);
            this.Controls.Add(this.lstvForm);
            this.Name = "uclAnaLst";
            this.Size = new System.Drawing.Size(650, 660);
            this.grpFrmDetail.ResumeLayout(false);
            this.grpFrmDetail.PerformLayout();
            this.cntspAnaMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lstvForm;
        private System.Windows.Forms.GroupBox grpFrmDetail;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblAnaClass;
        private System.Windows.Forms.Label lblAnaName;
        private System.Windows.Forms.ListBox lstFile;
        private System.Windows.Forms.Label lblAnaFileNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader clId;
        private System.Windows.Forms.ColumnHeader clName;
        private System.Windows.Forms.ColumnHeader clFileNum;
        private System.Windows.Forms.Label lblHwndHeader;
        private System.Windows.Forms.Label lblHwnd;
        private System.Windows.Forms.Label lblIdHeader;
        private System.Windows.Forms.Label lblId;
        private System.Windows.Forms.ContextMenuStrip cntspAnaMenu;
        private System.Windows.Forms.ToolStripMenuItem plotLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plotKratkyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plotGuinierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closePlotToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    }
}

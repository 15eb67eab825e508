namespace WAngler
{
    partial class uclAnaControl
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
            this.grpAnaFile = new System.Windows.Forms.GroupBox();
            this.lstAnaFile = new System.Windows.Forms.ListBox();
            this.btnAnaFileAdd = new System.Windows.Forms.Button();
            this.btnAnaFileDel = new System.Windows.Forms.Button();
            this.btnAnaFileClear = new System.Windows.Forms.Button();
            this.lblAnaFileNum = new System.Windows.Forms.Label();
            this.lblOutputTypeHeader = new System.Windows.Forms.Label();
            this.lblOutputType = new System.Windows.Forms.Label();
            this.grpAnaPlot = new System.Windows.Forms.GroupBox();
            this.rdbAnaLog = new System.Windows.Forms.RadioButton();
            this.rdbAnaKratky = new System.Windows.Forms.RadioButton();
            this.rdbAnaGuinier = new System.Windows.Forms.RadioButton();
            this.btnAnaPlot = new System.Windows.Forms.Button();
            this.lblNotice = new System.Windows.Forms.Label();
            this.grpAnaFile.SuspendLayout();
            this.grpAnaPlot.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAnaFile
            // 
            this.grpAnaFile.Controls.Add(this.lstAnaFile);
            this.grpAnaFile.Controls.Add(this.btnAnaFileAdd);
            this.grpAnaFile.Controls.Add(this.btnAnaFileDel);
            this.grpAnaFile.Controls.Add(this.btnAnaFileClear);
            this.grpAnaFile.Controls.Add(this.lblAnaFileNum);
            this.grpAnaFile.Controls.Add(this.lblOutputTypeHeader);
            this.grpAnaFile.Controls.Add(this.lblOutputType);
            this.grpAnaFile.Location = new System.Drawing.Point(16, 16);
            this.grpAnaFile.Name = "grpAnaFile";
            this.grpAnaFile.Size = new System.Drawing.Size(530, 430);
            this.grpAnaFile.TabIndex = 0;
            this.grpAnaFile.TabStop = false;
            this.grpAnaFile.Text = "Dat file";
            // 
            // lstAnaFile
            // 
            this.lstAnaFile.AllowDrop = true;
            this.lstAnaFile.HorizontalScrollbar = true;
            this.lstAnaFile.Location = new System.Drawing.Point(16, 24);
            this.lstAnaFile.Name = "lstAnaFile";
            this.lstAnaFile.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAnaFile.Size = new System.Drawing.Size(400, 360);
            this.lstAnaFile.TabIndex = 0;
            // 
            // btnAnaFileAdd
            // 
            this.btnAnaFileAdd.Location = new System.Drawing.Point(428, 24);
            this.btnAnaFileAdd.Name = "btnAnaFileAdd";
            this.btnAnaFileAdd.Size = new System.Drawing.Size(85, 25);
            this.btnAnaFileAdd.TabIndex = 1;
            this.btnAnaFileAdd.Text = "Add...";
            this.btnAnaFileAdd.UseVisualStyleBackColor = true;
            // 
            // btnAnaFileDel
            // 
            this.btnAnaFileDel.Location = new System.Drawing.Point(428, 56);
            this.btnAnaFileDel.Name = "btnAnaFileDel";
            this.btnAnaFileDel.Size = new System.Drawing.Size(85, 25);
            this.btnAnaFileDel.TabIndex = 2;
            this.btnAnaFileDel.Text = "Delete";
            this.btnAnaFileDel.UseVisualStyleBackColor = true;
            // 
            // btnAnaFileClear
            // 
            this.btnAnaFileClear.Location = new System.Drawing.Point(428, 88);
            this.btnAnaFileClear.Name = "btnAnaFileClear";
            this.btnAnaFileClear.Size = new System.Drawing.Size(85, 25);
            this.btnAnaFileClear.TabIndex = 3;
            this.btnAnaFileClear.Text = "Clear";
            this.btnAnaFileClear.UseVisualStyleBackColor = true;
            // 
            // lblAnaFileNum
            // 
            this.lblAnaFileNum.Location = new System.Drawing.Point(316, 392);
            this.lblAnaFileNum.Name = "lblAnaFileNum";
            this.lblAnaFileNum.Size = new System.Drawing.Size(100, 20);
            this.lblAnaFileNum.TabIndex = 4;
            this.lblAnaFileNum.Text = "---";
            this.lblAnaFileNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOutputTypeHeader
            // 
            this.lblOutputTypeHeader.Location = new System.Drawing.Point(16, 392);
            this.lblOutputTypeHeader.Name = "lblOutputTypeHeader";
            this.lblOutputTypeHeader.Size = new System.Drawing.Size(90, 20);
            this.lblOutputTypeHeader.TabIndex = 5;
            this.lblOutputTypeHeader.Text = "Output type:";
            this.lblOutputTypeHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutputType
            // 
            this.lblOutputType.Location = new System.Drawing.Point(106, 392);
            this.lblOutputType.Name = "lblOutputType";
            this.lblOutputType.Size = new System.Drawing.Size(150, 20);
            this.lblOutputType.TabIndex = 6;
            this.lblOutputType.Text = "---";
            this.lblOutputType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpAnaPlot
            // 
            this.grpAnaPlot.Controls.Add(this.rdbAnaLog);
            this.grpAnaPlot.Controls.Add(this.rdbAnaKratky);
            this.grpAnaPlot.Controls.Add(this.rdbAnaGuinier);
            this.grpAnaPlot.Controls.Add(this.btnAnaPlot);
            this.grpAnaPlot.Location = new System.Drawing.Point(16, 456);
            this.grpAnaPlot.Name = "grpAnaPlot";
            this.grpAnaPlot.Size = new System.Drawing.Size(530, 60);
            this.grpAnaPlot.TabIndex = 1;
            this.grpAnaPlot.TabStop = false;
            this.grpAnaPlot.Text = "Plot";
            // 
            // rdbAnaLog
            // 
            this.rdbAnaLog.Checked = true;
            this.rdbAnaLog.Location = new System.Drawing.Point(16, 24);
            this.rdbAnaLog.Name = "rdbAnaLog";
            this.rdbAnaLog.Size = new System.Drawing.Size(80, 24);
            this.rdbAnaLog.TabIndex = 0;
            this.rdbAnaLog.TabStop = true;
            this.rdbAnaLog.Text = "Log";
            this.rdbAnaLog.UseVisualStyleBackColor = true;
            // 
            // rdbAnaKratky
            // 
            this.rdbAnaKratky.Location = new System.Drawing.Point(106, 24);
            this.rdbAnaKratky.Name = "rdbAnaKratky";
            this.rdbAnaKratky.Size = new System.Drawing.Size(80, 24);
            this.rdbAnaKratky.TabIndex = 1;
            this.rdbAnaKratky.Text = "Kratky";
            this.rdbAnaKratky.UseVisualStyleBackColor = true;
            // 
            // rdbAnaGuinier
            // 
            this.rdbAnaGuinier.Location = new System.Drawing.Point(196, 24);
            this.rdbAnaGuinier.Name = "rdbAnaGuinier";
            this.rdbAnaGuinier.Size = new System.Drawing.Size(80, 24);
            this.rdbAnaGuinier.TabIndex = 2;
            this.rdbAnaGuinier.Text = "Guinier";
            this.rdbAnaGuinier.UseVisualStyleBackColor = true;
            // 
            // btnAnaPlot
            // 
            this.btnAnaPlot.Location = new System.Drawing.Point(428, 22);
            this.btnAnaPlot.Name = "btnAnaPlot";
            this.btnAnaPlot.Size = new System.Drawing.Size(85, 25);
            this.btnAnaPlot.TabIndex = 3;
            this.btnAnaPlot.Text = "Plot";
            this.btnAnaPlot.UseVisualStyleBackColor = true;
            // 
            // lblNotice
            // 
            this.lblNotice.Location = new System.Drawing.Point(16, 524);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(530, 20);
            this.lblNotice.TabIndex = 2;
            this.lblNotice.Text = "---";
            // 
            // uclAnaControl
            // 
            this.Controls.Add(this.grpAnaFile);
            this.Controls.Add(this.grpAnaPlot);
            this.Controls.Add(this.lblNotice);
            this.Name = "uclAnaControl";
            this.Size = new System.Drawing.Size(1141, 629);
            this.grpAnaFile.ResumeLayout(false);
            this.grpAnaPlot.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpAnaFile;
        private System.Windows.Forms.ListBox lstAnaFile;
        private System.Windows.Forms.Button btnAnaFileAdd;
        private System.Windows.Forms.Button btnAnaFileDel;
        private System.Windows.Forms.Button btnAnaFileClear;
        private System.Windows.Forms.Label lblAnaFileNum;
        private System.Windows.Forms.Label lblOutputTypeHeader;
        private System.Windows.Forms.Label lblOutputType;
        private System.Windows.Forms.GroupBox grpAnaPlot;
        private System.Windows.Forms.RadioButton rdbAnaLog;
        private System.Windows.Forms.RadioButton rdbAnaKratky;
        private System.Windows.Forms.RadioButton rdbAnaGuinier;
        private System.Windows.Forms.Button btnAnaPlot;
        private System.Windows.Forms.Label lblNotice;
    }
}

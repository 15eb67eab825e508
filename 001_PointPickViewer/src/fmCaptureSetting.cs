/*
 * Builds a fixed-size modal dialog in code that collects an image width, height, axis-label font
 * size and output file for saving a chart picture. The constructor takes width and height from a
 * size the caller passes in. It takes the font size from the first chart area's X-axis label font,
 * then lays out each row with two small helper factories. The caller reads CaptureSize, FontSize
 * and SaveFile after the dialog closes with OK. OK is set only once a non-empty file path exists,
 * and the save dialog is opened first if none was typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using clsImgAggrPrj;

namespace PointPickViewer
{
    /// <summary>
    /// グラフ画像出力の設定 (画像サイズ, 文字サイズ, 保存ファイル)
    /// </summary>
    public class fmCaptureSetting : Form
    {
        private Label lblWidth;
        private NumericUpDown ntbWidth;
        private Label lblHeight;
        private NumericUpDown ntbHeight;
        private Label lblFontSize;
        private NumericUpDown ntbFontSize;
        private Label lblFile;
        private TextBox txtFile;
        private Button btnFile;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 画像サイズ (X = 幅, Y = 高さ)
        /// </summary>
        public Point CaptureSize
        {
            // The casts lose nothing because a NumericUpDown has zero decimal places by default,
            // and each value lies in 1..10000.
            get { return new Point((int)ntbWidth.Value, (int)ntbHeight.Value); }
        }

        /// <summary>
        /// 保存ファイル (.jpg / .png / .bmp)
        /// </summary>
        public string SaveFile
        {
            // Trimmed so that a path of only spaces counts as empty, which btnOK_Click relies on.
            get { return txtFile.Text.Trim(); }
        }

        /// <summary>
        /// 軸ラベルの文字サイズ
        /// </summary>
        public int FontSize
        {
            get { return (int)ntbFontSize.Value; }
        }

        /// <param name="defaultSize">初期画像サイズ (グラフの現在サイズ)</param>
        /// <param name="cht">出力するグラフ (文字サイズの初期値)</param>
        public fmCaptureSetting(Point defaultSize, Chart cht)
        {
            // This default is used when there is no chart, no chart area or no X-axis label font.
            // Otherwise the size is rounded to even, so 8.5 gives 8, and 0.4 gives 0, which
            // Math.Max lifts to 1.
            int iFont = 7;
            if (cht != null && cht.ChartAreas.Count > 0 && cht.ChartAreas[0].AxisX.LabelStyle.Font != null)
            {
                iFont = Math.Max(1, (int)Math.Round(cht.ChartAreas[0].AxisX.LabelStyle.Font.Size));
            }

            lblWidth = fNewLabel("lblWidth", "Width (px):", 20);
            // A default outside 1..10000 is clamped by fNewNumeric, so a zero-width chart starts
            // at 1 px.
            ntbWidth = fNewNumeric("ntbWidth", 20, 10000, defaultSize.X);
            lblHeight = fNewLabel("lblHeight", "Height (px):", 50);
            ntbHeight = fNewNumeric("ntbHeight", 50, 10000, defaultSize.Y);
            lblFontSize = fNewLabel("lblFontSize", "Font size:", 80);
            ntbFontSize = fNewNumeric("ntbFontSize", 80, 72, iFont);
            lblFile = fNewLabel("lblFile", "File:", 110);

            txtFile = new TextBox();
            txtFile.Name = "txtFile";
            txtFile.Location = new Point(100, 108);
            txtFile.Size = new Size(250, 20);

            btnFile = new Button();
            btnFile.Name = "btnFile";
            btnFile.Text = "...";
            btnFile.Location = new Point(355, 107);
            btnFile.Size = new Size(30, 22);
            btnFile.Click += new EventHandler(btnFile_Click);

            btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Location = new Point(220, 145);
            btnOK.Size = new Size(75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(305, 145);
            btnCancel.Size = new Size(75, 25);
            // Cancel closes through its DialogResult directly. OK has none, so btnOK_Click can
            // refuse to close.
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { lblWidth, ntbWidth, lblHeight, ntbHeight, lblFontSize, ntbFontSize,
                lblFile, txtFile, btnFile, btnOK, btnCancel });

            Text = "Capture setting";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(400, 185);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Places an auto-sized label at x=20, two pixels below the top of its row's input control
        /// at x=100.
        /// </summary>
        private Label fNewLabel(string sName, string sText, int iTop)
        {
            Label lbl = new Label();
            lbl.Name = sName;
            lbl.Text = sText;
            lbl.AutoSize = true;
            lbl.Location = new Point(20, iTop + 2);
            return lbl;
        }

        private NumericUpDown fNewNumeric(string sName, int iTop, int iMax, int iValue)
        {
            NumericUpDown ntb = new NumericUpDown();
            ntb.Name = sName;
            ntb.Location = new Point(100, iTop);
            ntb.Size = new Size(80, 20);
            ntb.Minimum = 1;
            ntb.Maximum = iMax;
            // The value is clamped first because setting a NumericUpDown value outside
            // Minimum..Maximum throws. For example, a default of 12000 becomes 10000 and a default
            // of 0 becomes 1.
            ntb.Value = Math.Min(iMax, Math.Max(1, iValue));
            return ntb;
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            // Only a non-empty result replaces the text box, so an empty return keeps any path
            // typed before.
            string sFile = clsGuiUtil.getSaveFile("jpg file(*.jpg)|*.jpg|png file(*.png)|*.png|bmp file(*.bmp)|*.bmp", "jpg", "Save plot image");
            if (sFile.Length > 0)
            {
                txtFile.Text = sFile;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A file is needed; without one the save dialog is opened first.
            if (SaveFile.Length == 0)
            {
                btnFile_Click(sender, e);
                if (SaveFile.Length == 0)
                {
                    return;
                }
            }
            // Setting DialogResult on a modal form closes it, and SaveFile is non-empty at this
            // point.
            DialogResult = DialogResult.OK;
        }
    }
}

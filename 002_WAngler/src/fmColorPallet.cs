/*
 * Colour picker laid out as a grid of flat buttons, one per colour-table entry, eight per row. The
 * constructor writes the current index into the shared clsColorFunc, and the button at that index
 * is drawn with a thick border. Clicking a button stores its Tag index in m_iSelectIndex and
 * closes with OK, so the caller reads the choice from the colour table object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// 色選択画面: one button per colour of the colour table. The chosen index is written to
    /// clsColorFunc.m_iSelectIndex and the dialog closes with OK.
    /// </summary>
    public partial class fmColorPallet : Form
    {
        /// <summary>
        /// Buttons sit on a 32-pixel pitch (28 + 4 gap); for example, index 10 lands in column 2,
        /// row 1, at (72, 40).
        /// </summary>
        private const int BTN_SIZE = 28;
        private const int BTN_COLS = 8;

        private clsLog CLS_LOG;
        private clsSetup CLS_SETUP;
        private clsColorFunc CLS_COLORTABLE;
        private bool m_bDebug;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cLog">ログ</param>
        /// <param name="cSetup">設定</param>
        /// <param name="cColor">カラーテーブル</param>
        /// <param name="bOption">(not used)</param>
        /// <param name="iColorIdx">現在の色インデックス</param>
        /// <param name="debug">デバッグ</param>
        public fmColorPallet(clsLog cLog, clsSetup cSetup, clsColorFunc cColor, bool bOption, int iColorIdx, bool debug)
        {
            this.CLS_LOG = cLog;
            this.CLS_SETUP = cSetup;
            this.CLS_COLORTABLE = cColor;
            this.m_bDebug = debug;
            // Closing without a click leaves this value as the selection.
            this.CLS_COLORTABLE.m_iSelectIndex = iColorIdx;

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            int iCount = this.CLS_COLORTABLE.m_arrColorIndex.Length;
            for (int i = 0; i < iCount; i++)
            {
                clsColorInfo cInfo = this.CLS_COLORTABLE.getColorInfo(i);
                Button btn = new Button();
                btn.Name = "btnColor" + i.ToString();
                btn.Tag = i;
                btn.Location = new Point(8 + (i % BTN_COLS) * (BTN_SIZE + 4), 8 + (i / BTN_COLS) * (BTN_SIZE + 4));
                btn.Size = new Size(BTN_SIZE, BTN_SIZE);
                btn.FlatStyle = FlatStyle.Flat;
                btn.BackColor = Color.FromArgb(cInfo.Alpha, cInfo.R, cInfo.G, cInfo.B);
                // 現在の色は太枠
                btn.FlatAppearance.BorderSize = (i == this.CLS_COLORTABLE.m_iSelectIndex) ? 3 : 1;
                btn.Click += new EventHandler(this.btnColor_Click);
                this.Controls.Add(btn);
            }
            int iRows = (iCount + BTN_COLS - 1) / BTN_COLS;
            this.ClientSize = new Size(16 + BTN_COLS * (BTN_SIZE + 4), 16 + Math.Max(1, iRows) * (BTN_SIZE + 4));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "fmColorPallet";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Color";
            this.ResumeLayout(false);
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            this.CLS_COLORTABLE.m_iSelectIndex = (int)((Button)sender).Tag;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

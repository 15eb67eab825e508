/*
 * Shows an About dialog with the application name, a version made from the first three
 * dot-separated parts of a version string, and memo lines. The memo lines go in a read-only
 * rich-text box where text wrapped in an italic font tag is shown in italics and URLs are
 * clickable. The constructor runs the designer setup, stores its inputs, lays out the controls,
 * wires the events and logs the opening. Closing the form logs again and drops the log reference.
 * Layout is computed in code: labels are centred after their text is set, and the memo box and
 * form heights follow the number of memo lines.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WAngler
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    public partial class fmAbout : Form
    {
        /// <summary>
        /// バージョン文字列
        /// </summary>
        private string[] VERSION;
        /// <summary>
        /// アプリケーション名
        /// </summary>
        private string APPLICATION = "";
        /// <summary>
        /// メモ文字列
        /// </summary>
        private string[] MEMO;

        /// <summary>
        /// ログクラス
        /// </summary>
        private clsLog CLS_LOG;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cLog"></param>
        public fmAbout(clsLog cLog, Color clr, string app, string ver, string[] memo)
        {
            // Controls must exist before fInit positions them.
            InitializeComponent();

            this.CLS_LOG = cLog;

            this.APPLICATION = app;
            this.VERSION = ver.Split('.');
            this.MEMO = memo;

            // The log must be set before fLoad writes to it.
            fInit(clr);
            fLoad();
        }

        #region イベント
        /// <summary>
        /// フォームクローズ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fmAbout_FormClosing(object sender, FormClosingEventArgs e)
        {
            CLS_LOG.HandleMessage("<<About Close.>>",false,true,false);
            CLS_LOG=null;
            GC.Collect();
        }
        #endregion

        #region 共通
        #region 画面レイアウト関連
        private void fInit(Color clrString)
        {
            //TabIndex整備
            fSetTabIndex();

            //フォント色を決める
            lblApplication.ForeColor = clrString;
            lblVersion.ForeColor = clrString;

            //アプリケーション名を中央揃えにする
            lblApplication.Text = APPLICATION;
            // Text is set first so the auto-sized label already has its final width when it is
            // centred. The icon is then placed 15 pixels left of the label.
            lblApplication.Left = (this.Width - lblApplication.Width) / 2;

            //アイコンを「アプリケーション名の左隣」に配置する
            pbxIcon.Left = lblApplication.Left - (pbxIcon.Width + 15);

            //バージョン情報を中央揃えにする
            lblVersion.Text = "Ver. " + VERSION[0] + "." + VERSION[1] + "." + VERSION[2];
            // Centred the same way, after its text is set.
            lblVersion.Left = (this.Width - lblVersion.Width) / 2;

            rtxtMemo.Left = 15;
            rtxtMemo.Top = 85;
            rtxtMemo.Width = this.Width - 50;
            // Alignment is set before the text goes in, and fSetText sets it again for each line.
            rtxtMemo.SelectionAlignment = HorizontalAlignment.Center;
            rtxtMemo.Clear();
            fSetText(MEMO);
            // This enables links, which the LinkClicked handler wired in fInitEvent opens.
            rtxtMemo.DetectUrls = true;
            // Height grows with the line count. For example, 5 lines in a 9-point font give
            // 5*9*2+20 = 110 pixels.
            rtxtMemo.Height = (int)(MEMO.Length * rtxtMemo.Font.Size * 2f + 20f);

            // The button sits 10 pixels below the memo box, and the form height is taken from it
            // at the end of fInit.
            btnClose.Top = rtxtMemo.Top + rtxtMemo.Height+10;
            btnClose.Left = (this.Width - btnClose.Width) / 2;

            //イベント
            fInitEvent();
            this.Height = btnClose.Top + btnClose.Height + 50;
        }

        private void fInitEvent() {
            btnClose.Click += new EventHandler(btnClose_Click);
            rtxtMemo.LinkClicked+=new LinkClickedEventHandler(rtxtMemo_LinkClicked);
            this.Shown += new EventHandler(fmAbout_Shown);
            this.FormClosing += new FormClosingEventHandler(fmAbout_FormClosing);
        }

        private void fSetTabIndex(){
            int iTabIndex = 0;
            // Only the Close button gets an explicit tab index, 0.
            btnClose.TabIndex = iTabIndex++;           // 0
        }
        #endregion

        #region 画面ロード
        /// <summary>
        /// ロード
        /// </summary>
        private void fLoad()
        {
            CLS_LOG.HandleMessage("<<About Open.>>", false, true, false);
        }

        #endregion

        #region メモ

        private void fSetText(string[] arrMemo) {

            // Each line is appended at the caret, with its tags removed, then its italic words are
            // styled.
            for (int i = 0; i < arrMemo.Length; i++) {
                rtxtMemo.SelectionAlignment = HorizontalAlignment.Center;
                string sItalic = arrMemo[i];
                string[] arrItalic = fGetItalicWord(ref sItalic);
                rtxtMemo.SelectedText = sItalic + "\r\n";
                if (arrItalic.Length > 0) {
                    for (int ii = 0; ii < arrItalic.Length; ii++) {
                        int iSelStart = rtxtMemo.SelectionStart;
                        int iSelLen = rtxtMemo.SelectionLength;
                        int iStart = 0;
                        while (true) {
                            // Find searches the whole box from iStart and selects the match, so
                            // the font change below applies to that selection. Matches in earlier
                            // lines with the same word are styled too.
                            iStart = rtxtMemo.Find(arrItalic[ii], iStart, RichTextBoxFinds.None);
                            if (iStart < 0) {
                                break;
                            }
                            Font font = rtxtMemo.SelectionFont;
                            Font fontBold = new Font(font.FontFamily, font.Size, font.Style | FontStyle.Italic);
                            rtxtMemo.SelectionFont = fontBold;
                            font.Dispose();
                            fontBold.Dispose();

                            // Moving one past the match start lets the next Find reach later
                            // occurrences.
                            iStart++;
                        }
                        // Restores the caret saved before the search so the next line is appended
                        // at the end.
                        rtxtMemo.Select(iSelStart, iSelLen);
                    }
                }
            }
        }

        /// <summary>
        /// Italic部分を抽出
        /// </summary>
        /// <param name="retText"></param>
        /// <returns></returns>
        private string[] fGetItalicWord(ref string retText) {

            List<string> arrList = new List<string>();

            arrList.Clear();
            // Collects the inner text of each font tag whose attributes end in "italic". For
            // example, "a <font style=italic>b</font> c" yields ["b"].
            System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(retText,
                @"<font\s+[^>]*italic>(?<italic>.*?)</font>",
                System.Text.RegularExpressions.RegexOptions.Singleline
                | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach (System.Text.RegularExpressions.Match m in mc) {
                arrList.Add(m.Groups["italic"].Value);
            }
            // Then every tag is stripped from the caller's text, turning the example into "a b c",
            // so the collected words can be found in the box.
            retText = System.Text.RegularExpressions.Regex.Replace(retText, @"<.*?>", string.Empty);

            return arrList.ToArray();
        }

        #endregion
        #endregion

        #region "クリックイベント"

        /// <summary>
        /// btnCloseクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e) {
            // Setting DialogResult closes the form when it is shown as a dialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// リンクへジャンプ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rtxtMemo_LinkClicked(object sender, LinkClickedEventArgs e) {
            // Opens the link text with the system's default handler.
            Process.Start(e.LinkText);
        }

        #endregion

        private void fmAbout_Shown(object sender, EventArgs e) {
            // This puts the initial focus on Close once the form is visible.
            this.btnClose.Focus();
        }

    }
}

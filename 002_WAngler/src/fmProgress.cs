/*
 * Runs a caller-supplied DoWork handler on a background worker once the dialog is on screen, and
 * turns the worker's progress reports into caption, bar and percent updates. The constructor wires
 * every event, Shown starts the worker, ProgressChanged parses each report, and RunWorkerCompleted
 * picks the DialogResult and closes the form. FormClosing holds the form open while the worker is
 * still busy. Two fields carry state across reports: the percent flag and the error text, which
 * can turn a normal finish into Abort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WAngler
{
    /// <summary>
    /// 進捗画面: runs the given DoWork handler on a BackgroundWorker and shows its progress.
    /// The worker reports tab-separated tags as user state: "&lt;cap&gt;text" (caption),
    /// "&lt;max&gt;N" (bar maximum), "&lt;vis&gt;" / "&lt;notvis&gt;" / "&lt;novis&gt;" (bar shown or hidden),
    /// "&lt;percent&gt;" (percent shown). An untagged text is the worker's error message.
    /// DialogResult: OK = done, Cancel = cancelled (e.Cancel), Abort = error (ErrMsg).
    /// </summary>
    public partial class fmProgress : Form
    {
        private BackgroundWorker bwWork;
        private Label lblCaption;
        private Label lblPercent;
        private ProgressBar pgbProgress;
        private Button btnCancel;

        /// <summary>
        /// Set by the "&lt;percent&gt;" tag and never reset, so once requested the percent label
        /// stays enabled for the life of the dialog.
        /// </summary>
        private bool m_bPercent = false;
        /// <summary>
        /// Filled either by an untagged report or by the worker's exception; when non-empty, a
        /// worker that returns normally still ends as Abort.
        /// </summary>
        private string m_sErrMsg = "";

        /// <summary>
        /// エラー文字列 (DialogResult.Abort)
        /// </summary>
        public string ErrMsg
        {
            get { return m_sErrMsg; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="caption">初期キャプション</param>
        /// <param name="work">DoWork処理</param>
        public fmProgress(string caption, DoWorkEventHandler work)
        {
            InitializeComponent();

            this.lblCaption.Text = caption;
            this.bwWork.DoWork += work;
            this.bwWork.ProgressChanged += new ProgressChangedEventHandler(this.bwWork_ProgressChanged);
            this.bwWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwWork_RunWorkerCompleted);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // Starting from Shown calls RunWorkerAsync on the UI thread after the window exists,
            // so progress and completion events come back on that thread and can touch the
            // controls.
            this.Shown += new EventHandler(this.fmProgress_Shown);
            this.FormClosing += new FormClosingEventHandler(this.fmProgress_FormClosing);
        }

        private void InitializeComponent()
        {
            this.bwWork = new BackgroundWorker();
            this.lblCaption = new Label();
            this.lblPercent = new Label();
            this.pgbProgress = new ProgressBar();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // bwWork
            // 
            this.bwWork.WorkerReportsProgress = true;
            this.bwWork.WorkerSupportsCancellation = true;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoEllipsis = true;
            this.lblCaption.Location = new Point(12, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(300, 20);
            // 
            // lblPercent
            // 
            this.lblPercent.Location = new Point(318, 38);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new Size(50, 20);
            this.lblPercent.TextAlign = ContentAlignment.MiddleRight;
            this.lblPercent.Visible = false;
            // 
            // pgbProgress
            // 
            this.pgbProgress.Location = new Point(12, 38);
            this.pgbProgress.Name = "pgbProgress";
            this.pgbProgress.Size = new Size(300, 20);
            this.pgbProgress.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(293, 68);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // fmProgress
            // 
            this.ClientSize = new Size(380, 100);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.pgbProgress);
            this.Controls.Add(this.btnCancel);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private void fmProgress_Shown(object sender, EventArgs e)
        {
            this.bwWork.RunWorkerAsync();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only raises CancellationPending; the DoWork handler must check it and
            // set e.Cancel for the dialog to end as Cancel.
            this.btnCancel.Enabled = false;
            this.bwWork.CancelAsync();
        }

        private void fmProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form closes only after the worker has ended.
            if (this.bwWork.IsBusy)
            {
                // Keeps the form open and turns the close attempt into a cancel request; the real
                // close comes from RunWorkerCompleted, when the worker is no longer busy.
                e.Cancel = true;
                this.bwWork.CancelAsync();
            }
        }

        private void bwWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string sState = e.UserState as string;
            if (sState != null)
            {
                // Items apply in order, so "<max>200\t<vis>\t<cap>Reading" sets the maximum to
                // 200, shows the bar, then sets the caption to "Reading".
                foreach (string sItem in sState.Split('\t'))
                {
                    if (sItem.StartsWith("<cap>"))
                    {
                        this.lblCaption.Text = sItem.Substring(5);
                    }
                    else if (sItem.StartsWith("<max>"))
                    {
                        int iMax = 0;
                        // A non-numeric or non-positive value is ignored and the previous maximum
                        // stays, which also keeps the divisor in the percent calculation above
                        // zero.
                        if (int.TryParse(sItem.Substring(5), out iMax) && iMax > 0)
                        {
                            this.pgbProgress.Maximum = iMax;
                        }
                    }
                    else if (sItem == "<vis>")
                    {
                        this.pgbProgress.Visible = true;
                    }
                    else if (sItem == "<notvis>" || sItem == "<novis>")
                    {
                        this.pgbProgress.Visible = false;
                    }
                    else if (sItem == "<percent>")
                    {
                        this.m_bPercent = true;
                    }
                    else if (sItem.Trim().Length > 0)
                    {
                        // 未タグの文字列はエラー
                        this.m_sErrMsg = sItem;
                        // Blank or whitespace-only items are skipped; if one report has several
                        // untagged items, the last one wins.
                        this.lblCaption.Text = sItem;
                    }
                }
            }

            // ProgressPercentage is used as a raw bar position against Maximum and is clamped into
            // range: with Maximum 200, 250 becomes 200 and -5 becomes 0.
            this.pgbProgress.Value = Math.Max(this.pgbProgress.Minimum, Math.Min(this.pgbProgress.Maximum, e.ProgressPercentage));
            this.lblPercent.Visible = this.m_bPercent && this.pgbProgress.Visible;
            // Integer math: Value 50 and Maximum 200 give 5000 / 200 = 25, shown as "25%".
            this.lblPercent.Text = (this.pgbProgress.Value * 100 / this.pgbProgress.Maximum).ToString() + "%";
        }

        private void bwWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Checked in order: an exception first, then cancellation, then error text reported
            // during the run, and OK only if none applies.
            if (e.Error != null)
            {
                // The exception message replaces any error text reported earlier.
                this.m_sErrMsg = e.Error.Message;
                this.DialogResult = DialogResult.Abort;
            }
            else if (e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (this.m_sErrMsg.Length > 0)
            {
                this.DialogResult = DialogResult.Abort;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }
    }
}

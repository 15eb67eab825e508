/*
 * Dialog for picking files from one folder into an ordered entry list. The constructor shows or
 * hides the process and name controls according to emDatType and wires the events. The entries and
 * the folder list are loaded by an fSetInit* method, and the folder list is refreshed again only
 * by browsing. Add, delete and up/down edit m_arrEntry and then redraw lstEntry from it, so the
 * box mirrors that list. On OK, the Average and DatAverage modes write the checkbox bits and the
 * name into the copied info list, which callers read through ARR_ENTRY_INFO.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// ファイル一覧選択画面: files of a folder (left) are added to the entry list (right) in order.
    /// Average mode also edits process (Individual/Average) and name, DatAverage mode the name.
    /// Results: ARR_LIST_ENTRY (full paths) and ARR_ENTRY_INFO (the info list given at init,
    /// with the edited values).
    /// </summary>
    public partial class fmFileList : Form
    {
        private clsLog CLS_LOG;
        private emDatType m_emType;
        private string[] m_arrExt;
        private bool m_bDebug;
        /// <summary>
        /// When set, folder files whose name matches a File in m_arrItems are not listed.
        /// </summary>
        private bool m_bSubAveList;

        /// <summary>
        /// Full paths in the user's order; this list is the source for ARR_LIST_ENTRY.
        /// </summary>
        private List<string> m_arrEntry = new List<string>();
        /// <summary>
        /// Copy of the info strings given at init. It stays empty in Abs mode.
        /// </summary>
        private List<string> m_arrInfo = new List<string>();
        private List<stFileListInfo> m_arrItems = new List<stFileListInfo>();

        private TextBox txtPath;
        private Button btnPathBrowse;
        private ListBox lstFolder;
        private ListBox lstEntry;
        private Button btnAdd;
        private Button btnDel;
        private Button btnUp;
        private Button btnDown;
        private CheckBox ckbIndiv;
        private CheckBox ckbAverage;
        private Label lblName;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 登録ファイル (フルパス)
        /// </summary>
        public string[] ARR_LIST_ENTRY
        {
            // Returns a new array on each read, so callers cannot change the internal list.
            get { return m_arrEntry.ToArray(); }
        }

        /// <summary>
        /// 登録情報 Average: [Idx, Process, Name] / DatAverage: [Idx, Name]
        /// </summary>
        public string[] ARR_ENTRY_INFO
        {
            get { return m_arrInfo.ToArray(); }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cLog">ログ</param>
        /// <param name="emType">Abs: file list only, Average: image range, DatAverage: dat average</param>
        /// <param name="clrBack">背景色</param>
        /// <param name="sPath">フォルダ</param>
        /// <param name="arrExt">対象拡張子</param>
        /// <param name="debug">デバッグ</param>
        /// <param name="bPathChange">フォルダ変更可否</param>
        /// <param name="BD_SUBAVELIST_FLAG">他のAverage出力ファイルを一覧から除く</param>
        public fmFileList(clsLog cLog, emDatType emType, Color clrBack, string sPath, string[] arrExt,
                          bool debug, bool bPathChange = false, bool BD_SUBAVELIST_FLAG = false)
        {
            this.CLS_LOG = cLog;
            this.m_emType = emType;
            this.m_arrExt = arrExt;
            this.m_bDebug = debug;
            this.m_bSubAveList = BD_SUBAVELIST_FLAG;

            InitializeComponent();

            this.BackColor = clrBack;
            this.txtPath.Text = sPath;
            // The path can change only through the browse button, which is enabled only when
            // bPathChange is true.
            this.txtPath.ReadOnly = true;
            this.btnPathBrowse.Enabled = bPathChange;
            // The process checkboxes exist for Average only; the name field is shown for Average
            // and DatAverage.
            bool bAve = emType.Equals(emDatType.Average);
            bool bDatAve = emType.Equals(emDatType.DatAverage);
            this.ckbIndiv.Visible = bAve;
            this.ckbAverage.Visible = bAve;
            this.lblName.Visible = bAve || bDatAve;
            this.txtName.Visible = bAve || bDatAve;

            this.btnPathBrowse.Click += new EventHandler(this.btnPathBrowse_Click);
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // Double-clicking the folder list adds the selection, just like ">>".
            this.lstFolder.DoubleClick += new EventHandler(this.btnAdd_Click);
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // Cancel needs no handler, because its DialogResult closes the form.
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        private void InitializeComponent()
        {
            this.txtPath = new TextBox();
            this.btnPathBrowse = new Button();
            this.lstFolder = new ListBox();
            this.lstEntry = new ListBox();
            this.btnAdd = new Button();
            this.btnDel = new Button();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.ckbIndiv = new CheckBox();
            this.ckbAverage = new CheckBox();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.txtPath.Location = new Point(12, 12);
            this.txtPath.Size = new Size(520, 20);
            this.btnPathBrowse.Location = new Point(538, 10);
            this.btnPathBrowse.Size = new Size(30, 23);
            this.btnPathBrowse.Text = "...";

            this.lstFolder.Location = new Point(12, 42);
            this.lstFolder.Size = new Size(250, 300);
            this.lstFolder.SelectionMode = SelectionMode.MultiExtended;
            this.lstFolder.HorizontalScrollbar = true;
            this.btnAdd.Location = new Point(268, 150);
            this.btnAdd.Size = new Size(44, 23);
            this.btnAdd.Text = ">>";
            this.btnDel.Location = new Point(268, 180);
            this.btnDel.Size = new Size(44, 23);
            this.btnDel.Text = "<<";
            this.lstEntry.Location = new Point(318, 42);
            this.lstEntry.Size = new Size(250, 300);
            this.lstEntry.SelectionMode = SelectionMode.MultiExtended;
            this.lstEntry.HorizontalScrollbar = true;
            this.btnUp.Location = new Point(574, 150);
            this.btnUp.Size = new Size(44, 23);
            this.btnUp.Text = "Up";
            this.btnDown.Location = new Point(574, 180);
            this.btnDown.Size = new Size(44, 23);
            this.btnDown.Text = "Down";

            this.ckbIndiv.Location = new Point(12, 352);
            this.ckbIndiv.Size = new Size(90, 20);
            this.ckbIndiv.Text = "Individual";
            this.ckbAverage.Location = new Point(108, 352);
            this.ckbAverage.Size = new Size(80, 20);
            this.ckbAverage.Text = "Average";
            this.lblName.Location = new Point(200, 354);
            this.lblName.Size = new Size(40, 20);
            this.lblName.Text = "Name";
            this.txtName.Location = new Point(244, 352);
            this.txtName.Size = new Size(200, 20);

            this.btnOK.Location = new Point(462, 382);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(543, 382);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";

            this.ClientSize = new Size(630, 415);
            this.Controls.AddRange(new Control[] {
                this.txtPath, this.btnPathBrowse, this.lstFolder, this.btnAdd, this.btnDel, this.lstEntry,
                this.btnUp, this.btnDown, this.ckbIndiv, this.ckbAverage, this.lblName, this.txtName,
                this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmFileList";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 初期設定

        /// <summary>
        /// 初期化: 登録ファイルのみ
        /// </summary>
        public void fSetInitOther(List<string> arrFile)
        {
            fSetEntry(arrFile);
            fSetFolderList();
        }

        /// <summary>
        /// 初期化: 画像Average (info: Idx, Process, Name)
        /// </summary>
        public void fSetInitAverage(List<string> arrInfo, List<string> arrFile, List<stFileListInfo> arrRange)
        {
            // Copies are taken, so edits on OK do not change the caller's lists. arrInfo must hold
            // at least 3 items, since indexes 1 and 2 are read below.
            m_arrInfo = new List<string>(arrInfo);
            m_arrItems = new List<stFileListInfo>(arrRange);
            int iProcess = 0;
            // The process value is a bit set: 1 = Individual, 2 = Average. For example, "3" checks
            // both boxes, and an unparsable value gives 0.
            int.TryParse(m_arrInfo[1], out iProcess);
            this.ckbIndiv.Checked = (iProcess & 1) > 0;
            this.ckbAverage.Checked = (iProcess & 2) > 0;
            this.txtName.Text = m_arrInfo[2];
            fSetEntry(arrFile);
            fSetFolderList();
        }

        /// <summary>
        /// 初期化: datAverage (info: Idx, Name)
        /// </summary>
        public void fSetInitDatAverage(List<string> arrInfo, List<string> arrFile, List<stFileListInfo> arrItems)
        {
            m_arrInfo = new List<string>(arrInfo);
            m_arrItems = new List<stFileListInfo>(arrItems);
            // arrInfo must hold at least 2 items; index 1 is the name.
            this.txtName.Text = m_arrInfo[1];
            fSetEntry(arrFile);
            fSetFolderList();
        }

        private void fSetEntry(List<string> arrFile)
        {
            m_arrEntry.Clear();
            foreach (string sFile in arrFile)
            {
                // A bare file name belongs to the current folder.
                m_arrEntry.Add(Path.Combine(this.txtPath.Text.Trim(), sFile));
            }
            lstEntry_Set();
        }

        #endregion

        #region 一覧

        /// <summary>
        /// Path.GetExtension includes the dot, so an extension entry must match that form (for
        /// example ".dat"). Blank entries are ignored and case does not matter.
        /// </summary>
        private bool fChkExtension(string sFile)
        {
            string sExt = Path.GetExtension(sFile);
            return m_arrExt.Any(x => x.Trim().Length > 0 && string.Equals(x.Trim(), sExt, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// フォルダ内の対象ファイル一覧
        /// </summary>
        private void fSetFolderList()
        {
            // Cleared first, so a blank or missing folder leaves the list empty rather than stale.
            this.lstFolder.Items.Clear();
            string sPath = this.txtPath.Text.Trim();
            if (sPath.Length == 0 || !Directory.Exists(sPath))
            {
                return;
            }
            List<string> arrName = new List<string>();
            foreach (string sFile in Directory.GetFiles(sPath))
            {
                string sName = Path.GetFileName(sFile);
                if (!fChkExtension(sName))
                {
                    continue;
                }
                // SubAveリスト: 他のAverage出力ファイルは表示しない
                if (m_bSubAveList && m_arrItems.Any(x => x.File == sName || x.File == Path.GetFileNameWithoutExtension(sName)))
                {
                    continue;
                }
                arrName.Add(sName);
            }
            // Ordinal sort is case-sensitive by character code, so "B.dat" comes before "a.dat".
            arrName.Sort(StringComparer.Ordinal);
            this.lstFolder.Items.AddRange(arrName.ToArray());
        }

        private void lstEntry_Set()
        {
            this.lstEntry.Items.Clear();
            foreach (string sFile in m_arrEntry)
            {
                // Only the file name is shown, so entries from different folders with the same
                // name look identical.
                this.lstEntry.Items.Add(Path.GetFileName(sFile));
            }
        }

        #endregion

        #region イベント

        private void btnPathBrowse_Click(object sender, EventArgs e)
        {
            string sPath = "";
            clsGuiUtil.selectFolder(this.txtPath.Text.Trim(), ref sPath);
            // Existing entries keep the full paths of their original folders.
            this.txtPath.Text = sPath;
            fSetFolderList();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string sPath = this.txtPath.Text.Trim();
            foreach (object item in this.lstFolder.SelectedItems)
            {
                string sFile = Path.Combine(sPath, (string)item);
                // Duplicates are skipped by exact path string, so the same file is never entered
                // twice.
                if (!m_arrEntry.Contains(sFile))
                {
                    m_arrEntry.Add(sFile);
                }
            }
            lstEntry_Set();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // Indices are removed from highest to lowest, so earlier removals do not shift the
            // ones still to go; for example, selected 1 and 3 removes 3, then 1.
            List<int> arrIdx = this.lstEntry.SelectedIndices.Cast<int>().OrderByDescending(x => x).ToList();
            foreach (int idx in arrIdx)
            {
                m_arrEntry.RemoveAt(idx);
            }
            lstEntry_Set();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            fMoveEntry(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            fMoveEntry(1);
        }

        /// <summary>
        /// 選択した1件を上下に移動
        /// </summary>
        private void fMoveEntry(int iStep)
        {
            // Moving works only with exactly one selected entry.
            if (this.lstEntry.SelectedIndices.Count != 1)
            {
                return;
            }
            int idx = this.lstEntry.SelectedIndex;
            int iNew = idx + iStep;
            // Moving past either end does nothing.
            if (iNew < 0 || iNew >= m_arrEntry.Count)
            {
                return;
            }
            string sFile = m_arrEntry[idx];
            m_arrEntry.RemoveAt(idx);
            m_arrEntry.Insert(iNew, sFile);
            lstEntry_Set();
            // The moved item is reselected, so repeated presses keep moving the same entry.
            this.lstEntry.SelectedIndex = iNew;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A range or dat average needs at least one file.
            if (m_arrEntry.Count == 0 && !m_emType.Equals(emDatType.Abs))
            {
                clsCommonUtil.showMsg("Please select the file.");
                return;
            }
            string sName = this.txtName.Text.Trim();
            if (m_emType.Equals(emDatType.Average))
            {
                int iIdx = 0;
                // m_arrInfo[0] is this entry's own Id, used to exclude it from the name check.
                // Unparsable text gives 0.
                int.TryParse(m_arrInfo[0], out iIdx);
                // 他のRangeと同じ名前は不可
                if (sName.Length > 0 && m_arrItems.Any(x => x.Id != iIdx && x.File == sName))
                {
                    clsCommonUtil.showMsg("The name is already used.");
                    return;
                }
                // Inverse of the init decoding. For example, both boxes checked gives 3; neither
                // gives 0, which is accepted.
                int iProcess = (this.ckbIndiv.Checked ? 1 : 0) + (this.ckbAverage.Checked ? 2 : 0);
                m_arrInfo[1] = iProcess.ToString();
                m_arrInfo[2] = sName;
            }
            else if (m_emType.Equals(emDatType.DatAverage))
            {
                // DatAverage stores only the name; its index 0 is left as given.
                m_arrInfo[1] = sName;
            }
            // Abs mode reaches here even with no entries and writes nothing to the info list.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion
    }
}

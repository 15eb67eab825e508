/*
 * Lets the user build a list of counter files, either by typing or browsing a path and pressing
 * Add, or by dropping files onto the grid. The only list state is m_arrCounterFile. Each add or
 * delete re-sorts it through fSortCounterFile, then dgvCounterFile_AllSet rebuilds the grid rows
 * from it and lblFileNum_SetText shows the count. The constructor must run InitializeComponent
 * before the fields are stored, and must seed the list before fInit wires events and draws it.
 * Entry closes with DialogResult.OK only when the list is non-empty, after which the caller reads
 * CounterFiles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using clsImgAggrPrj;

namespace WAngler
{
    //==============================================================================
    /// <summary>
    /// カウンターファイル選択Form。
    ///     初期化時にファイル拡張子を指定しておく必要がある。
    /// </summary>
    public partial class fmCounterFile : Form
    {
        #region constant
        //------------------------------
        private const string DEF_STR = "---";
        //------------------------------
        #endregion

        #region enumrate
        //------------------------------
        private enum emCounterColumn
        {
            /// <summary>
            /// Column positions in the grid, used as indexes into Columns and Cells; the order must
            /// match the designer's AddRange order (clNo first, then clCounterFile).
            /// </summary>
            No = 0,
            FileName,
        }
        //------------------------------
        #endregion

        #region var
        //------------------------------
        private string m_sFileExtension = "";
        private Color m_clrBackgroundColor = Color.Empty;
        /// <summary>
        /// Master list of chosen paths; grid row i always shows element i, so a grid row index can
        /// be used directly as a list index.
        /// </summary>
        private List<string> m_arrCounterFile = new List<string>();
        private bool m_bDebug;
        //------------------------------
        #endregion

        #region property
        //------------------------------
        public string[] CounterFiles
        {
            // ToArray hands out a new array, so callers can read the result without changing the
            // form's list.
            get { return m_arrCounterFile.ToArray(); }
        }
        //------------------------------
        #endregion

        //--------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sFileExtension">ファイル拡張子</param>
        /// <param name="arrAlreadyFile">初期表示ファイル</param>
        /// <param name="clrBack">背景色</param>
        public fmCounterFile(string sFileExtension, string[] arrAlreadyFile, Color clrBack, bool bDebug)
        {
            // Controls must exist before fInit touches them, so this call comes first.
            InitializeComponent();
            m_sFileExtension = sFileExtension;
            m_clrBackgroundColor = clrBack;
            m_bDebug = bDebug;
            // Seeding before fInit lets the first dgvCounterFile_AllSet and count label show the
            // initial files.
            fSetAlreadyFile(arrAlreadyFile);
            fInit();
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// Form初期化処理
        /// </summary>
        private void fInit()
        {
            this.BackColor = m_clrBackgroundColor;
            lblFileExtension.Text = "FileExt: " + m_sFileExtension;
            // The extension label is only shown when the form was opened in debug mode.
            lblFileExtension.Visible = m_bDebug;

            //----------
            // TextAlignの設定が効かないため、自力で！？
            dgvCounterFile.Columns[(int)emCounterColumn.No].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            //----------

            fSetCtrl_TabIndex();
            // Handlers are attached here rather than in the designer; fInit is only called from
            // the constructor, and calling it again would attach every handler twice.
            fInitEvent();
            // dgvCounterFile_AllSet sets FileName cells, which raises CellValueChanged, so the
            // handlers must already be attached for long paths to widen the column.
            dgvCounterFile_AllSet();
            lblFileNum_SetText(m_arrCounterFile.Count);
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// コントロールTabIndex設定
        /// </summary>
        private void fSetCtrl_TabIndex()
        {
            // Tab order runs from the path panel through Add, grid, Clear, Delete, Entry and
            // Cancel.
            int idx = 0;
            pnlCntFile.TabIndex = idx++; 
            btnAddFile.TabIndex = idx++;
            dgvCounterFile.TabIndex = idx++;
            btnClearFile.TabIndex = idx++;
            btnDelFile.TabIndex = idx++;
            btnEntry.TabIndex = idx++;
            btnCancel.TabIndex = idx++;
            // Tab order is per container, so the panel's own children are numbered again from 0.
            idx = 0;
                txtCntFile.TabIndex = idx++;
                btnCntBrowse.TabIndex = idx++;
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// (Form) イベント初期化
        /// </summary>
        private void fInitEvent()
        {
            // Shared enter and leave handlers from clsGuiUtil for the path text box.
            txtCntFile.Enter += new EventHandler(clsGuiUtil.control_Enter);
            txtCntFile.Leave += new EventHandler(clsGuiUtil.control_Leave);

            btnCntBrowse.Click += new EventHandler(btnCntBrowse_Click);
            btnAddFile.Click += new EventHandler(btnAddFile_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnEntry.Click += new EventHandler(btnEntry_Click);
            btnClearFile.Click += new EventHandler(btnClearFile_Click);
            btnDelFile.Click += new EventHandler(btnDelFile_Click);

            // Fires whenever dgvCounterFile_Set writes a cell, which drives the FileName column
            // width.
            dgvCounterFile.CellValueChanged += new DataGridViewCellEventHandler(dgvCounterFile_CellValueChanged);
            dgvCounterFile.DragDrop += new DragEventHandler(dgvCounterFile_DragDrop);
            dgvCounterFile.DragEnter += new DragEventHandler(dgvCounterFile_DragEnter);
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// 初期カウンターファイルをセット
        /// </summary>
        public void fSetCounterFileInit(string[] arrCounter)
        {
            // Replaces the list with a copy of the given paths in the given order without sorting,
            // then redraws the grid and count.
            m_arrCounterFile = new List<string>(arrCounter);
            dgvCounterFile_AllSet();
            lblFileNum_SetText(m_arrCounterFile.Count);
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// カウンターファイルをチェック
        /// </summary>
        private bool fChkAddCounterFile(string sFile, ref string retErr)
        {
            // Checks stop at the first failure in this order: empty text, file not found, path
            // already listed; retErr carries the message and is empty on success.
            retErr = "";
            bool bRet = true;

            if (sFile.Length == 0)
            {
                retErr = "Please entry the file.";
                return (false);
            }
            if (clsCommonUtil.chkFileExists(sFile) == false)
            {
                retErr = "The file is Invalid.";
                return (false);
            }
            // IndexOf uses the default string comparison, so paths that differ only in case count
            // as different files.
            int idx = m_arrCounterFile.IndexOf(sFile);
            if (idx >= 0)
            {
                retErr = "The same name already exists.";
                return (false);
            }
            return (bRet);
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// カウンターファイルを登録
        /// </summary>
        private void fSetAlreadyFile(string[] arrFile)
        {
            // An empty array leaves the empty list from the field initializer; the copy keeps the
            // caller's array separate from the form's list.
            if (arrFile.Length > 0)
            {
                m_arrCounterFile = new List<string>(arrFile);
            }
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// 配列をソート
        /// </summary>
        private string[] fSortCounterFile(string[] arrFile)
        {
            // Sorts the current m_arrCounterFile, not the arrFile argument; callers pass that same
            // list, so the effect is the same.
            string sErr = "";
            List<string> lstReturn = new List<string>();
            if (clsCommonUtil.sortList(m_arrCounterFile.ToArray(), ref lstReturn, ref sErr) == false)
            {
                // On sort failure the message is shown and an empty array is returned, so every
                // caller that assigns the result replaces the list with an empty one.
                clsCommonUtil.showMsg(sErr);
                lstReturn.Clear();
            }
            return (lstReturn.ToArray());
        }
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        //==========================================================================
        /// <summary>
        /// (Button) カウンターファイル選択Click
        /// </summary>
        private void btnCntBrowse_Click(object sender, EventArgs e)
        {
            // With an extension such as ".abc" the filter becomes "counter file(*.abc)|*.abc".
            string sFilter = "counter file(*";
            string sInDir = txtCntFile.Text.Trim();
            string sErr;

            // An empty extension would produce an unusable filter, so the dialog is not opened.
            if (m_sFileExtension.Length == 0)
            {
                sErr = "Err: No file extension.";
                clsCommonUtil.showMsg(sErr);
                return;
            }
            sFilter += m_sFileExtension + ")|*" + m_sFileExtension;

            if (sInDir.Length > 0)
            {
                // The dialog starts in the folder of the path already typed, if any.
                sInDir = clsCommonUtil.getDirectoryName(sInDir);
            }

            OpenFileDialog f = new OpenFileDialog();
            f.InitialDirectory = sInDir;
            f.Filter = sFilter;
            f.Title = "Select the Counter file.";
            f.CheckFileExists = true;
            f.CheckPathExists = true;
            // Cancelling the dialog leaves the text box unchanged; a chosen file is only placed in
            // the box and still needs Add.
            if (f.ShowDialog() == DialogResult.OK)
            {
                txtCntFile.Text = f.FileName;
            }
            f.Dispose();
            f = null;

            // Returning focus to the text box lets Add follow straight away.
            txtCntFile.Focus();
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// (Button) カウンターファイルを追加
        /// </summary>
        private void btnAddFile_Click(object sender, EventArgs e)
        {
            string sFile = txtCntFile.Text.Trim();
            string sMsg = "";

            // On failure the typed text is kept so the user can correct it.
            if (fChkAddCounterFile(sFile, ref sMsg) == false)
            {
                clsCommonUtil.showMsg(sMsg);
                return;
            }
            // The new path is appended and the whole list is re-sorted, so its grid row depends on
            // sort order, not on when it was added.
            m_arrCounterFile.Add(sFile);
            m_arrCounterFile = new List<string>(fSortCounterFile(m_arrCounterFile.ToArray()));
            dgvCounterFile_AllSet();
            lblFileNum_SetText(m_arrCounterFile.Count);

            // The box is cleared only after a successful add.
            txtCntFile.Text = "";
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// (Button) 設定
        /// </summary>
        private void btnEntry_Click(object sender, EventArgs e)
        {
            // With no files the user is asked whether to close anyway; any answer but Yes keeps
            // the form open.
            if (m_arrCounterFile.Count == 0)
            {
                string sMsg = "No entry file. Close?";
                if (clsCommonUtil.showMsg(sMsg, 3) != DialogResult.Yes)
                {
                    return;
                }
            }
            // A confirmed empty close goes through Cancel, so the caller sees DialogResult.Cancel
            // rather than OK with no files.
            if (m_arrCounterFile.Count > 0)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                btnCancel_Click(sender, e);
            }
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// (Button) 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.Cancel;
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// (Button) Clear
        /// </summary>
        private void btnClearFile_Click(object sender, EventArgs e)
        {
            // Nothing to clear, so no confirmation is shown.
            if (m_arrCounterFile.Count == 0)
            {
                return;
            }

            string sMsg = "Entry files clear?";
            if (clsCommonUtil.showMsg(sMsg, 3) != DialogResult.Yes)
            {
                return;
            }

            // The empty list draws an empty grid and a zero count.
            m_arrCounterFile.Clear();
            dgvCounterFile_AllSet();
            lblFileNum_SetText(m_arrCounterFile.Count);
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// (Button) 選択Fileを削除
        /// </summary>
        private void btnDelFile_Click(object sender, EventArgs e)
        {
            // With no current row, as after the selection is cleared, delete does nothing.
            if (dgvCounterFile.CurrentRow == null)
            {
                return;
            }
            // The row index is the list index because the grid is always rebuilt from the list in
            // order.
            int iCrtIdx = dgvCounterFile.CurrentRow.Index;
            if (iCrtIdx < 0 || m_arrCounterFile.Count == 0)
            {
                return;
            }

            string sMsg = "Delete the counter file?\r\n\r\n";
            // The confirmation names the path being removed.
            sMsg += " - " + m_arrCounterFile[iCrtIdx] + "\r\n";
            if (clsCommonUtil.showMsg(sMsg, 3) != DialogResult.Yes)
            {
                return;
            }
            
            m_arrCounterFile.RemoveAt(iCrtIdx);
            // Removing from a sorted list keeps it sorted; the re-sort passes it through the same
            // fSortCounterFile step as the other changes.
            m_arrCounterFile = new List<string>(fSortCounterFile(m_arrCounterFile.ToArray()));
            dgvCounterFile_AllSet();
            lblFileNum_SetText(m_arrCounterFile.Count);
        }
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        /// <summary>
        /// (Form) Close
        /// </summary>
        private void fmCounterFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_arrCounterFile.Clear();
            m_arrCounterFile = null;
            GC.Collect();
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// FileNumエリア更新
        /// </summary>
        private void lblFileNum_SetText(int iFileNum)
        {
            // The value is replaced on the next line by the count text from
            // clsCommonUtil.getFileNumStr.
            string sMsg = DEF_STR;

            sMsg = clsCommonUtil.getFileNumStr(iFileNum); 

            lblFileNum.Text = sMsg;
            // Right-aligns the auto-sized label to the grid's right edge: with the grid at Left 4
            // and Width 462 and a label 40 wide, Left becomes 426; the text is set first so Width
            // already matches it.
            lblFileNum.Left = dgvCounterFile.Left + dgvCounterFile.Width - lblFileNum.Width;
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// (DataGridView) DragDrop
        /// </summary>
        private void dgvCounterFile_DragDrop(object sender, DragEventArgs e)
        {
            // Only dropped file paths are handled; other dragged data is ignored.
            List<string> arrAddFile = new List<string>();
            arrAddFile.Clear();

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] FilePaths;
                string sMsg = "";
                FilePaths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                foreach (string sFileName in FilePaths)
                {
                    // Dropped files are accepted on extension alone: unlike the Add button, there
                    // is no existence check, and paths already listed are skipped without a
                    // message.
                    if (clsCommonUtil.checkFileExtension(sFileName, m_sFileExtension))
                    {
                        int idx = m_arrCounterFile.IndexOf(sFileName);
                        if (idx < 0)
                        {
                            m_arrCounterFile.Add(sFileName);
                        }
                    }
                    else
                    {
                        // Rejected paths are collected into one message rather than shown one at a
                        // time.
                        sMsg += "- " + sFileName + "\r\n";
                    }
                }
                if (sMsg.Length > 0)
                {
                    sMsg = "Invalid file has been selected.\r\n\r\n" + sMsg;
                    clsCommonUtil.showMsg(sMsg);
                }

                // Accepted files are sorted into place and the grid redrawn.
                m_arrCounterFile = new List<string>(fSortCounterFile(m_arrCounterFile.ToArray()));
                dgvCounterFile_AllSet();
            }
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// (DataGridView) DragEnter
        /// </summary>
        private void dgvCounterFile_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag is accepted on entry; filtering happens in the drop handler.
            e.Effect = DragDropEffects.All;
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// DataGridViewにカウンターファイルをセット
        /// </summary>
        private void dgvCounterFile_AllSet()
        {
            // Updates are suspended while the grid is rebuilt, so it is redrawn once rather than
            // per row.
            clsGuiUtil.BeginUpdate(dgvCounterFile);

            // The grid is always rebuilt from scratch, so its rows never drift from the list.
            dgvCounterFile.Rows.Clear();
            for (int i = 0; i < m_arrCounterFile.Count; i++)
            {
                dgvCounterFile_Set(i, m_arrCounterFile[i]);
            }
            // Selection is cleared after the rebuild, so CurrentRow may be null until the user
            // picks a row, which btnDelFile_Click checks.
            clsGuiUtil.dgv_ClearSelection(dgvCounterFile);

            clsGuiUtil.EndUpdate(dgvCounterFile);
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// DataGridViewの指定行にカウンターファイルをセット
        /// </summary>
        /// <param name="idx">行番号</param>
        /// <param name="sFileName">ファイル名</param>
        private void dgvCounterFile_Set(int idx, string sFileName)
        {
            string sIdx = "";

            // Rows are added until row idx exists; called from dgvCounterFile_AllSet with rows
            // cleared and i rising from 0, this adds one row per call.
            while (dgvCounterFile.Rows.Count <= idx)
            {
                dgvCounterFile.Rows.Add();
            }

            // The shown number is 1-based: row index 0 passes "1" with a "0" pad and width 2.
            sIdx = clsCommonUtil.getDisitNumPadding((idx + 1).ToString(), "0", 2);
            dgvCounterFile.Rows[idx].Cells[(int)emCounterColumn.No].Value = sIdx;
            dgvCounterFile.Rows[idx].Cells[(int)emCounterColumn.FileName].Value = sFileName;
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// (dgvCounterFile) FileName(File Path)がLongの時はColumnWidthをautoにする
        /// </summary>
        private void dgvCounterFile_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Because each FileName cell written by dgvCounterFile_AllSet fires this in turn, the
            // mode left after a rebuild follows the last row's path length.
            if (e.ColumnIndex == (int)emCounterColumn.FileName)
            {
                string sVal = dgvCounterFile.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                // Paths longer than 67 characters let the column grow to fit all cells; shorter
                // ones restore the designer width.
                const int CNT_LMT = 67;
                if (sVal.Length > CNT_LMT)
                {
                    dgvCounterFile.Columns[(int)emCounterColumn.FileName].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
                else
                {
                    //(*) デフォルト（シートが空の時）AutoSizeModeだけのセットでは幅が戻らないため。
                    dgvCounterFile.Columns[(int)emCounterColumn.FileName].Width = 410;
                    // The width of 410 matches clCounterFile's designer width.
                    dgvCounterFile.Columns[(int)emCounterColumn.FileName].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }
            }
        }
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
    }
    //==============================================================================
}

/*
 * Handles the main form's button, grid and list box events for the averaging range list, the
 * mask-range grid and the parameter history grid, and pushes facility, column, counter file and
 * category data out to uclSub2 and uclSub3. ARR_RANGE_LIST is shared by several handlers and is
 * kept in the same order as the rows of dgvAveRangeList; dgvAveRangeList_Set renumbers each
 * entry's Id from its position so rows can be matched back after sorting. ADD_RANGE_FLG blocks
 * row-enter handling and new edit sessions while a range is being entered. Facility changes can
 * clear the counter files through fSendCounterFileToOtherControl, and both paths end in
 * fSendCategoryDataToOtherControl, which rebuilds the category grid and the dark file list and
 * notifies both sub-controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using clsImgAggrPrj;
using System.IO;

namespace WAngler
{
    public partial class fmMain : clsInvisibleForm
    {
        #region Event(Button)
        /// <summary>
        /// Builds a file filter from the selected facility's extension and opens a single-file
        /// picker that starts in the folder of the paired text box's current path. The chosen path
        /// is written back to that text box. Only the two average-tab buttons read the facility, so
        /// any other sender keeps an empty name and stops at the facility warning.
        /// </summary>
        private void btnCounterBrowse_Click(object sender, EventArgs e)  // カウンタファイル選択ボタン
        {
            string sFileFilter = "counter file(*";
            string sFacilityName = "";

            Button btn = (Button)sender;

            switch (btn.Name)
            {
                case "btnAveStdCntBrowse":  // 平均Tab
                case "btnAveDarkCntBrowse":  // 平均Tab
                    // SelectedIndex is -1 when no facility is chosen, which leaves the name empty
                    // and triggers the warning below.
                    if (cmbFacility.SelectedIndex >= 0)
                    {
                        sFacilityName = cmbFacility.SelectedItem.ToString();
                    }
                    break;
                default:
                    break;
            }

            string sMsg = "";
            if (sFacilityName.Length == 0)
            {
                sMsg = "Please select the Facility.";
                clsCommonUtil.showMsg(sMsg, emMsgBtn.バツのみ表示);
                return;
            }

            clsFacility facility = new clsFacility();
            // If the facility lookup fails, the handler returns without showing any message.
            if (!CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(sFacilityName, emFacilitySearch.Name, ref facility))
            {
                return;
            }

            // If Extension were ".abc", the filter becomes "counter file(*.abc)|*.abc", which is a
            // single display-text and pattern pair.
            sFileFilter += facility.Extension + ")|*" + facility.Extension;

            // A null result means this button has no paired text box, so there is nothing to fill.
            TextBox tb = fGetPairedWithTextbox(btn);
            if (tb == null)
            {
                return;
            }

            string sTextboxText = tb.Text.Trim();
            string sDefPath = "";
            // When the text box is blank, an empty default path is passed to the picker.
            if (sTextboxText.Length > 0)
            {
                sDefPath = clsCommonUtil.getDirectoryName(sTextboxText);
            }

            string sFilterIndex = "";
            string sSelectedPath = "";
            // The text box is overwritten and focused only when selectFileOne returns true.
            // Otherwise the old path stays.
            if (clsGuiUtil.selectFileOne(sFileFilter, sDefPath, ref sSelectedPath, ref sFilterIndex))
            {
                tb.Text = sSelectedPath;
                tb.Focus();
            }
        }
        /// <summary>
        /// Empties the range list after a confirmation and resets the edit flag and the Range
        /// button's passive colours. When the grid has no rows, it returns without asking.
        /// </summary>
        private void btnRangeListClear_Click(object sender, EventArgs e)  // リストクリアボタン（平均）
        {
            if (dgvAveRangeList.Rows.Count == 0)
            {
                return;
            }
            if (clsCommonUtil.showMsg("Range list clear?", emMsgBtn.はいいいえ) == DialogResult.No)
            {
                return;
            }

            // The backing list is cleared first, before the grid, file list and count label, so
            // that all four show the same empty state.
            ARR_RANGE_LIST.Clear();

            clsGuiUtil.dgv_Clear(dgvAveRangeList);
            lstAveRangeItem.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblAveFileNum, 0, true);
            // Clearing the flag lets dgvAveRangeList_RowEnter and dgvAveRangeList_Entry respond
            // again after an unfinished range entry.
            ADD_RANGE_FLG = false;
            btnAddRange.BackColor = BTN_PASSIVE;
            btnAddRange.ForeColor = BTN_PASSIVE_STR;
        }

        /// <summary>
        /// Deletes the selected range row. If the user answers No in the confirmation, the same row
        /// is reselected and focused so the selection is not lost.
        /// </summary>
        private void btnRangeListDel_Click(object sender, EventArgs e)  // 選択行削除ボタン（平均）
        {
            if (!btnRangeListCheck())
            {
                return;
            }
            int index = -1;

            // btnRangeListCheck has already confirmed that SelectedRows holds at least one row.
            index = dgvAveRangeList.SelectedRows[0].Index;

            if (!dgvAveRangeList_Delete(index))
            {
                dgvAveRangeList.Rows[index].Selected = true;
                dgvAveRangeList.Focus();
            }
        }

        /// <summary>
        /// Returns true only when the grid has rows and a selected row with a non-negative index.
        /// Callers rely on this before reading SelectedRows[0].
        /// </summary>
        bool btnRangeListCheck()
        {
            int index = -1;

            if (dgvAveRangeList.Rows.Count == 0)
            {
                return false;
            }
            if (dgvAveRangeList.SelectedRows.Count == 0)
            {
                return false;
            }
            index = dgvAveRangeList.SelectedRows[0].Index;
            if (index == -1)
            {
                return false;
            }
            return true;
        }

        private void btnAddRange_Click(object sender, EventArgs e)  // Rangeボタン（平均）
        {
            // Passing the current Count makes fEntryRange work on a new slot after the last range;
            // with 3 ranges, fEntryRange(3) is called.
            int index = ARR_RANGE_LIST.Count;
            fEntryRange(index);
        }
        #endregion

        #region Event(cmbAveOutCol)
        private void cmbAveOutCol_SelectedIndexChanged(object sender, EventArgs e)  // 出力対象列リスト（平均）
        {
            // A cleared selection also blanks the combo box text.
            if (cmbAveOutCol.SelectedIndex == -1)
            {
                cmbAveOutCol.Text = "";
                return;
            }
            int iIndex = cmbAveOutCol.SelectedIndex;
            string sText = cmbAveOutCol.SelectedItem.ToString();
        }
        #endregion

        #region Event(データグリットビュー)
        /// <summary>
        /// Loads the mask range at the entered row's position into the edit fields, then moves
        /// focus to the left X field.
        /// </summary>
        private void dgvMskRange_RowEnter(object sender, DataGridViewCellEventArgs e)  // データグリットビュー
        {
            string sDbgMsg = "";

            // Both the grid and ARR_MASK_RANGE must be non-empty, and the entered row index must be
            // within ARR_MASK_RANGE, because the grid rows map to the list by position.
            if ((dgvMskRange.Rows.Count == 0) || (ARR_MASK_RANGE.Count == 0))
            {
                sDbgMsg = "Err dgvMskRange_RowEnter: No data.";
                Console.WriteLine(sDbgMsg);
                return;
            }

            int index = -1;
            index = e.RowIndex;
            if ((index < 0) || (index >= ARR_MASK_RANGE.Count))
            {
                sDbgMsg = "Err dgvMskRange_RowEnter: Data num is Invalid.";
                Console.WriteLine(sDbgMsg);
                return;
            }

            // Grid row index and list index are the same value here, so the grid rows must be kept
            // in ARR_MASK_RANGE order.
            fSetDataMskRange(ARR_MASK_RANGE[index]);

            ntbMskLeftX.Focus();
        }
        /// <summary>
        /// Writes one mask-range row at iIndex, which must already exist. Column 0 is an editable
        /// check box; columns 1 to 3 are read-only text for the start point, a dash and the last
        /// point. For example, pStart (10,20) and pLast (30,40) give "(10,20)", "-", "(30,40)".
        /// </summary>
        private void dgvMskRange_Set(int iIndex, bool bCheck, stRangePoint stRange)
        {
            string sLeftUp = "";
            string sRightDown = "";

            sLeftUp = "(" + stRange.pStart.X.ToString() + "," + stRange.pStart.Y.ToString() + ")";
            sRightDown = "(" + stRange.pLast.X.ToString() + "," + stRange.pLast.Y.ToString() + ")";

            dgvMskRange.Rows[iIndex].Cells[0].Value = bCheck;
            dgvMskRange.Rows[iIndex].Cells[0].ReadOnly = false;

            dgvMskRange.Rows[iIndex].Cells[1].Value = sLeftUp;
            dgvMskRange.Rows[iIndex].Cells[1].ReadOnly = true;

            dgvMskRange.Rows[iIndex].Cells[2].Value = "-";
            dgvMskRange.Rows[iIndex].Cells[2].ReadOnly = true;

            dgvMskRange.Rows[iIndex].Cells[3].Value = sRightDown;
            dgvMskRange.Rows[iIndex].Cells[3].ReadOnly = true;
        }

        /// <summary>
        /// Switches the mask grid between enabled and disabled looks. The disabled look uses gray
        /// text and lighter grid lines, and the background keeps the Window colour in both states.
        /// </summary>
        private void dgvMskRange_SetEnable(bool bEnable)
        {
            Color colDGVBack = SystemColors.Window;
            Color colDGVLine = SystemColors.Control;
            Color colDGVHeader = SystemColors.ButtonFace;
            Color colDGVStr = SystemColors.WindowText;
            Color colDGVAltBack = Color.Empty;
            Color colDGVSelectBack = Color.Empty;

            if (!bEnable)
            {
                colDGVBack = SystemColors.Window;
                colDGVLine = SystemColors.ControlLight;
                colDGVHeader = SystemColors.ScrollBar;
                colDGVStr = SystemColors.GrayText;
            }

            dgvMskRange.Enabled = bEnable;
            // Header visual styles are turned off because WinForms ignores custom header colours
            // while they are on.
            dgvMskRange.EnableHeadersVisualStyles = false;
            dgvMskRange.BackgroundColor = colDGVBack;
            dgvMskRange.GridColor = colDGVLine;
            dgvMskRange.ColumnHeadersDefaultCellStyle.BackColor = colDGVBack;
            dgvMskRange.ColumnHeadersDefaultCellStyle.ForeColor = colDGVStr;
            dgvMskRange.DefaultCellStyle.BackColor = colDGVBack;
            dgvMskRange.DefaultCellStyle.ForeColor = colDGVStr;
        }
        #endregion

        #region Event(dgvMskRange)
        private void dgvMskRange_CellValueChanged(object sender, DataGridViewCellEventArgs e)  // dgvMskRange
        {
        }
        private void dgvMskRange_CurrentCellDirtyStateChanged(object sender, EventArgs e)  // dgvMskRange
        {
            // Commits a check box edit in column 0 straight away, so CellValueChanged fires on the
            // click instead of only when the cell loses focus.
            if ((dgvMskRange.CurrentCellAddress.X == 0) && dgvMskRange.IsCurrentCellDirty)
            {
                dgvMskRange.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        #endregion

        #region Event(平均)
        /// <summary>
        /// Starts editing the selected range. ADD_RANGE_FLG is set and the grid is disabled before
        /// fEntryRange, so row-enter events and further entry requests are ignored until the flag
        /// is cleared, for example by btnRangeListClear_Click.
        /// </summary>
        private void dgvAveRangeList_Entry()  // 平均加算対象スペクトルリストのデータグリットビューの修正を行う
        {
            if (ADD_RANGE_FLG)
            {
                return;
            }

            if (dgvAveRangeList.Rows.Count == 0)
            {
                return;
            }
            // SelectedRows[0] is read whenever the grid has rows, so a selected row is expected at
            // that point.
            int iIndex = dgvAveRangeList.SelectedRows[0].Index;
            if (iIndex == -1)
            {
                return;
            }

            ADD_RANGE_FLG = true;

            dgvAveRangeList.Enabled = false;
            fEntryRange(iIndex);
        }

        /// <summary>
        /// Asks for confirmation with a summary of the range's processes and files. On Yes it
        /// removes entry idx and rebuilds the grid; on No it returns false and nothing changes.
        /// </summary>
        private bool dgvAveRangeList_Delete(int idx)  // 平均加算対象スペクトルリスト-リスト削除
        {
            clsRangeSpecification clsRange = ARR_RANGE_LIST[idx];

            string sConfm = "Are you sure you want to delete?\r\n\r\n";
            sConfm += "- Prc: ";
            string sPrc = "";
            // Both process flags can hold at once, giving a line such as "Individual.
            // Average[name]. ". If neither is set, the line reads "None. ".
            if (CLS_SETUP.CLS_CONF_PRC.getPrcIndiv(clsRange.Process))
            {
                sPrc += "Individual. ";
            }
            if (CLS_SETUP.CLS_CONF_PRC.getPrcAverage(clsRange.Process))
            {
                sPrc += "Average[" + clsRange.Name + "]. ";
            }
            if (sPrc.Length == 0)
            {
                sPrc = "None. ";
            }
            sConfm += sPrc + "\r\n";

            sConfm += "- File: ";
            string sFile = "";
            // Only the first file is named. With 5 items the text is the first file name, then "
            // ... ", then the string getFileNumStr returns for 5.
            if (clsRange.RangeItem.Count > 0)
            {
                sFile = clsRange.RangeItem[0].FileName;
                if (clsRange.RangeItem.Count > 1)
                {
                    sFile += " ... " + clsCommonUtil.getFileNumStr(clsRange.RangeItem.Count);
                }
            }
            else
            {
                sFile = "None.";
            }
            sConfm += sFile;

            if (clsCommonUtil.showMsg(sConfm, emMsgBtn.はいいいえ) == DialogResult.No)
            {
                return false;
            }

            // Removing an entry shifts every later range down one place. dgvAveRangeList_Set below
            // renumbers their Ids to match.
            ARR_RANGE_LIST.RemoveAt(idx);

            // The value-changed handler is detached while the grid is refilled. Otherwise every
            // written cell would run the name checks and fChgAverageListAll.
            dgvAveRangeList.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAveRangeList_CellValueChanged);
            dgvAveRangeList_Set();
            dgvAveRangeList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAveRangeList_CellValueChanged);

            // Clearing the selection leaves no row selected after the rebuild.
            clsGuiUtil.dgv_ClearSelection(dgvAveRangeList);

            return true;
        }
        /// <summary>
        /// Rebuilds the range grid and clears the file list and count label. Each entry's Id is set
        /// to its position p, padded with "0" to width 3, and is also stored back in
        /// ARR_RANGE_LIST. This keeps Ids equal to list positions, so dgvAveRangeList_RowEnter can
        /// find the entry for a row even after the grid is sorted.
        /// </summary>
        private void dgvAveRangeList_Set()  // 平均加算対象スペクトルリスト-データグリットビューセット
        {
            clsGuiUtil.dgv_Clear(dgvAveRangeList);
            lstAveRangeItem.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblAveFileNum, 0, true);

            string sRangeName = "";

            bool bPrcIndiv = false;
            bool bPrcAverage = false;
            bool bPrcAverage_ReadOnly = false;

            clsGuiUtil.BeginUpdate(dgvAveRangeList);
            for (int p = 0; p < ARR_RANGE_LIST.Count; p++)
            {
                clsRangeSpecification spcRange = ARR_RANGE_LIST[p];

                spcRange.Id = clsCommonUtil.getDisitNumPadding(p.ToString(), "0", 3);

                // Removing and reinserting at the same position writes spcRange back into slot p.
                // The count does not change, so the loop bound stays valid.
                ARR_RANGE_LIST.RemoveAt(p);
                ARR_RANGE_LIST.Insert(p, spcRange);

                // 2:Indiv
                bPrcIndiv = CLS_SETUP.CLS_CONF_PRC.getPrcIndiv(spcRange.Process);

                // 3:Avg
                bPrcAverage = CLS_SETUP.CLS_CONF_PRC.getPrcAverage(spcRange.Process);
                bPrcAverage_ReadOnly = bPrcAverage;

                // 4:Name
                sRangeName = "";
                if (spcRange.Name.Length > 0)
                {
                    sRangeName = spcRange.Name;
                }

                // The grid was cleared above and rows are appended in order, so Rows[p] is the row
                // just added.
                dgvAveRangeList.Rows.Add();
                dgvAveRangeList.Rows[p].Cells[0].Value = spcRange.Id;
                dgvAveRangeList.Rows[p].Cells[2].Value = bPrcIndiv;
                dgvAveRangeList.Rows[p].Cells[3].Value = bPrcAverage;
                dgvAveRangeList.Rows[p].Cells[1].Value = spcRange.RangeItem.Count.ToString();
                dgvAveRangeList.Rows[p].Cells[4].Value = sRangeName;
                // The name cell is editable only when Average is on, the same rule
                // dgvAveRangeList_CellValueChanged applies when column 3 changes.
                dgvAveRangeList.Rows[p].Cells[4].ReadOnly = !bPrcAverage_ReadOnly;
            }
            clsGuiUtil.EndUpdate(dgvAveRangeList);
        }
        #endregion

        #region Event(dgvAveRangeList)
        /// <summary>
        /// A left double-click opens the entry editor for the selected range, but only when
        /// btnRangeListCheck passes.
        /// </summary>
        private void dgvAveRangeList_MouseDoubleClick(object sender, MouseEventArgs e)  // dgvAveRangeList
        {
            if (e.Button == MouseButtons.Left)
            {
                if (btnRangeListCheck())
                {
                    int index = dgvAveRangeList.SelectedRows[0].Index;
                    fEntryRange(index);
                }
            }
        }

        /// <summary>
        /// Shows the files of the entered range in lstAveRangeItem and updates the file count
        /// label. While a range is being entered it does nothing. An empty grid or a row index of
        /// -1 clears the list, the label and the remembered row index.
        /// </summary>
        private void dgvAveRangeList_RowEnter(object sender, DataGridViewCellEventArgs e)  // dgvAveRangeList
        {
            if (ADD_RANGE_FLG)
            {
                return;
            }

            int index = 0;
            bool bChk = false;

            if (dgvAveRangeList.Rows.Count == 0)
            {
                bChk = true;
            }

            index = e.RowIndex;  // e.RowIndexは空/削除の時に-1で来る
            if (index == -1)
            {
                bChk = true;
            }

            if (bChk)
            {
                lstAveRangeItem.Items.Clear();

                m_iBefIndexDatagridview = -1;
                clsGuiUtil.lblFileNum_SetText(lblAveFileNum, 0, true);
                return;
            }

            if (m_iBefIndexDatagridview != index)  // DataGridViewのDataBinding時に2回RowEnterが走るので
            {
                lstAveRangeItem.Items.Clear();

                // The remembered index is updated only when the Id cell holds a value, so a row
                // with no Id is tried again on the next enter.
                if (dgvAveRangeList.Rows[index].Cells[0].Value != null)
                {
                    m_iBefIndexDatagridview = index;

                    string sId;
                    sId = dgvAveRangeList.Rows[index].Cells[0].Value.ToString();  // ソート時にリストの順が変わるので一度index取得

                    int index2 = -1;
                    // The entry is found by a linear search on Id, not by row index. If no Id
                    // matches, index2 stays -1 and lstAveRangeItem_SetList only clears the list.
                    for (int i = 0; i < ARR_RANGE_LIST.Count; i++)
                    {
                        clsRangeSpecification spcRange = ARR_RANGE_LIST[i];
                        if (sId.Equals(spcRange.Id))
                        {
                            index2 = i;
                            break;
                        }
                    }

                    lstAveRangeItem_SetList(index2);
                }
            }
        }
        private void dgvAveRangeList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)  // dgvAveRangeList
        {
            // Return opens the entry editor for the selected row. Delete runs the same path as the
            // delete button, including its confirmation.
            if (e.KeyCode == Keys.Return)
            {
                if (btnRangeListCheck())
                {
                    int index = dgvAveRangeList.SelectedRows[0].Index;
                    fEntryRange(index);
                    return;
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                btnRangeListDel_Click(sender, e);
            }
        }
        /// <summary>
        /// Keeps the Avg and Name columns consistent after an edit. Unchecking Avg clears the name
        /// and locks it. A new name is checked for duplicates and then with chkSaveFile, and is
        /// cleared after a message if either check fails. Edits to columns 2 to 4 then call
        /// fChgAverageListAll.
        /// </summary>
        private void dgvAveRangeList_CellValueChanged(object sender, DataGridViewCellEventArgs e)  // dgvAveRangeList
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            // The handler is detached while it writes back into cells, so clearing the name does
            // not re-enter it. It is reattached after the column checks, whatever column was
            // edited.
            dgvAveRangeList.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAveRangeList_CellValueChanged);

            // Column 2 (Indiv) skips both checks below and only reaches fChgAverageListAll.
            if ((e.ColumnIndex == 2) || (e.ColumnIndex == 3) || (e.ColumnIndex == 4))  // 3:Avg, 4:Name
            {
                bool bReadOnly = false;
                string sNameTmp = "";

                // Avgチェック
                if (e.ColumnIndex == 3)
                {
                    // A null Avg value leaves bReadOnly false, so the name cell stays editable.
                    if (dgvAveRangeList[3, e.RowIndex].Value != null)
                    {
                        if ((bool)dgvAveRangeList[3, e.RowIndex].Value)  // Avgが真
                        {
                            bReadOnly = false;
                        }
                        else
                        {
                            dgvAveRangeList[4, e.RowIndex].Value = "";  // クリア
                            bReadOnly = true;
                        }
                    }

                    dgvAveRangeList[4, e.RowIndex].ReadOnly = bReadOnly;
                }

                // Nameチェック
                if (e.ColumnIndex == 4)
                {
                    if (dgvAveRangeList[4, e.RowIndex].Value != null)
                    {
                        sNameTmp = dgvAveRangeList[4, e.RowIndex].Value.ToString();
                    }
                    // An empty name is accepted without any check.
                    if (sNameTmp.Length > 0)
                    {
                        string sMsg = "";
                        bool bNameOk = dgvAreRangeList_CheckName(e.RowIndex, sNameTmp, ref sMsg);
                        if (bNameOk)
                        {
                            sMsg = "";
                            // This check runs only after the duplicate check passes; its message
                            // replaces the empty one.
                            if (!clsCommonUtil.chkSaveFile(sNameTmp, ref sMsg))
                            {
                                bNameOk = false;
                            }
                        }

                        if (!bNameOk)
                        {
                            clsCommonUtil.showMsg(sMsg, emMsgBtn.バツのみ表示);
                            dgvAveRangeList[4, e.RowIndex].Value = "";
                        }
                    }
                }

                fChgAverageListAll();
            }

            dgvAveRangeList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAveRangeList_CellValueChanged);
        }
        /// <summary>
        /// Scans every other row that has Avg checked and a non-null name. It fails on an exact,
        /// case-sensitive match with sCheckName, or when that other row's own name fails
        /// chkSaveFile; the first failure found sets retErr and stops the scan. For example, if row
        /// 0 has Avg on and name "A", checking "A" for row 1 returns false with the duplicate
        /// message.
        /// </summary>
        private bool dgvAreRangeList_CheckName(int index, string sCheckName, ref string retErr)
        {
            bool bRtn = true;
            string sTmp = "";

            retErr = "";

            for (int p = 0; p < dgvAveRangeList.Rows.Count; p++)
            {
                if (p != index)
                {
                    // Rows with Avg unchecked or null are skipped, even if a name is still stored
                    // in them.
                    if (dgvAveRangeList[3, p].Value != null)
                    {
                        if ((bool)dgvAveRangeList[3, p].Value)  // Avgチェック
                        {
                            if (dgvAveRangeList[4, p].Value != null)  // 別行のName
                            {
                                sTmp = dgvAveRangeList[4, p].Value.ToString();
                                if (sTmp.Equals(sCheckName))
                                {
                                    retErr = "- The same name already exists.\r\n";
                                    bRtn = false;
                                    break;
                                }

                                string sTmpNG = "";
                                if (!clsCommonUtil.chkSaveFile(sTmp, ref sTmpNG))
                                {
                                    retErr = "- " + sTmpNG + "\r\n";
                                    bRtn = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return bRtn;
        }
        private void dgvAveRangeList_CurrentCellDirtyStateChanged(object sender, EventArgs e)  // dgvAveRangeList
        {
            System.Drawing.Point currCell = dgvAveRangeList.CurrentCellAddress;
            // Commits check box edits in columns 2 and 3 immediately, so CellValueChanged runs the
            // Avg and name logic on the click itself.
            if ((currCell.X == 2) || (dgvAveRangeList.CurrentCellAddress.X == 3))
            {
                if (dgvAveRangeList.IsCurrentCellDirty)
                {
                    dgvAveRangeList.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }
        #endregion

        #region Event(リストボックス)
        /// <summary>
        /// Lists the file names of range iIndex, taken from each item's FileName through
        /// getFileName, and shows the count. An index outside the list, including -1, leaves the
        /// list empty and does not change the label.
        /// </summary>
        private void lstAveRangeItem_SetList(int iIndex)  // 平均加算対象スペクトルの属するファイルリスト-リストセット
        {
            lstAveRangeItem.Items.Clear();
            if ((iIndex < 0) || (iIndex >= ARR_RANGE_LIST.Count))
            {
                return;
            }

            clsRangeSpecification spcRange = ARR_RANGE_LIST[iIndex];

            for (int p = 0; p < spcRange.RangeItem.Count; p++)
            {
                lstAveRangeItem.Items.Add(clsCommonUtil.getFileName(spcRange.RangeItem[p].FileName));
            }
            clsGuiUtil.lblFileNum_SetText(lblAveFileNum, spcRange.RangeItem.Count, false);
        }
        /// <summary>
        /// Refills the dark file list from m_cCategoryData.DarkData. The BeginUpdate and EndUpdate
        /// pair holds repainting until all items are added.
        /// </summary>
        private void lstImageFile_SetItem()  // Dark-ファイルリストセット
        {
            clsGuiUtil.BeginUpdate(lstImageFile);

            lstImageFile.Items.Clear();
            if (m_cCategoryData.DarkData.FileCount > 0)
            {
                lstImageFile.Items.AddRange(m_cCategoryData.DarkData.Files);
            }

            clsGuiUtil.EndUpdate(lstImageFile);
        }
        /// <summary>
        /// Sets the dark file list's enabled state together with its back colour.
        /// </summary>
        private void lstImageFile_SetEnable(bool bEnable)
        {
            Color colBack = SystemColors.Window;
            if (!bEnable)
            {
                colBack = SystemColors.Window;
            }

            lstImageFile.Enabled = bEnable;
            lstImageFile.BackColor = colBack;
        }
        #endregion

        #region Event(パラメータ履歴)
        /// <summary>
        /// Rebuilds the parameter history grid with one row per entry, numbered from "01". Center,
        /// wavelength, distance and angles use a five-place format. The match value is shown as a
        /// percentage with one decimal: dMatch 0.98765 gives 98.765, rounded to 98.8, shown as
        /// "98.8". Math.Round here uses the default midpoint-to-even rounding.
        /// </summary>
        private void dgvCalParamHistory_Set()  // Cell・Backgndの中心点計算結果を表示
        {
            clsGuiUtil.BeginUpdate(dgvCalParamHistory);

            dgvCalParamHistory.Rows.Clear();

            int p;
            double dTmp;

            for (p = 0; p < ARR_PARAM_HISTORY.Count; p++)
            {
                dgvCalParamHistory.Rows.Add();
                dgvCalParamHistory.Rows[p].Cells[0].Value = (p + 1).ToString("00");
                dgvCalParamHistory.Rows[p].Cells[1].Value = ARR_PARAM_HISTORY[p].pfCenter.X.ToString(clsCommonUtil.getFormatToString(5));
                dgvCalParamHistory.Rows[p].Cells[2].Value = ARR_PARAM_HISTORY[p].pfCenter.Y.ToString(clsCommonUtil.getFormatToString(5));
                dgvCalParamHistory.Rows[p].Cells[3].Value = ARR_PARAM_HISTORY[p].dWaveLength.ToString(clsCommonUtil.getFormatToString(5));
                dgvCalParamHistory.Rows[p].Cells[4].Value = ARR_PARAM_HISTORY[p].dDistance.ToString(clsCommonUtil.getFormatToString(5));
                dgvCalParamHistory.Rows[p].Cells[5].Value = ARR_PARAM_HISTORY[p].dHorizontal.ToString(clsCommonUtil.getFormatToString(5));
                dgvCalParamHistory.Rows[p].Cells[6].Value = ARR_PARAM_HISTORY[p].dVertical.ToString(clsCommonUtil.getFormatToString(5));
                dTmp = Math.Round((ARR_PARAM_HISTORY[p].dMatch * 100), 1);
                dgvCalParamHistory.Rows[p].Cells[7].Value = dTmp.ToString("#0.0");
            }
            if (ARR_PARAM_HISTORY.Count > 0)
            {
                int idx = 0;
                // Scrolls so the newest row sits near the bottom rather than the top. With 10
                // entries idx = 9 - 2 = 7; with 3 or fewer entries the difference is not above 0,
                // so idx stays 0.
                if (((ARR_PARAM_HISTORY.Count - 1) - 2) > 0)
                {
                    idx = (ARR_PARAM_HISTORY.Count - 1) - 2;  // 表示後に2行程度余っているのが見た目がしっくり
                }

                dgvCalParamHistory.FirstDisplayedScrollingRowIndex = idx;

                // The last row, the newest entry, is selected.
                dgvCalParamHistory.Rows[ARR_PARAM_HISTORY.Count - 1].Selected = true;
            }

            clsGuiUtil.EndUpdate(dgvCalParamHistory);
            tabMain.Refresh();  // チラつき防止
        }
        #endregion

        #region DataGridView
        /// <summary>
        /// Copies or pastes only in columns 2 and 3 of DG_EDIT's current cell, which must not be
        /// null. Copy puts the cell text on the clipboard only when it is non-empty;
        /// Convert.ToString turns a null value into "". Paste writes the clipboard text into the
        /// cell even when it is empty.
        /// </summary>
        private void dg_CopySet(bool bCopy)
        {
            string sCopy = "";
            if ((DG_EDIT.CurrentCell.ColumnIndex == 2) || (DG_EDIT.CurrentCell.ColumnIndex == 3))
            {
                if (bCopy)
                {
                    sCopy = Convert.ToString(DG_EDIT.CurrentCell.Value);
                    if (sCopy.Length > 0)
                    {
                        Clipboard.SetText(sCopy);
                        Console.WriteLine("Copy: " + sCopy);
                    }
                }
                else
                {
                    sCopy = Clipboard.GetText();
                    DG_EDIT.CurrentCell.Value = sCopy;
                }
            }
        }
        private void dgvCategory_CounterFileSet(emCategoryMode emMode)
        {
            DataGridViewComboBoxColumn dgvccCounter = null;
            DataGridView dgv = null;
            int iCounterIdx = -1;
            if (dgv != null)
            {
                dgvccCounter = fGetDgvCmbColumn(emMode);
                dgv.Columns.RemoveAt(iCounterIdx);
                dgv.Columns.Insert(iCounterIdx, dgvccCounter);

                dgv = null;
            }
        }
        private DataGridViewComboBoxColumn fGetDgvCmbColumn(emCategoryMode emMode)
        {
            DataGridViewComboBoxColumn dgvCounter;
            dgvCounter = new DataGridViewComboBoxColumn();

            DataGridView dgv = null;
            string[] arrTmp = null;
            int iCounterIdx = -1;
            int iCounterWidth = 0;
            switch (emMode)
            {
                case emCategoryMode.Average:
                    arrTmp = m_arrCounterFile.ToArray();
                    break;
            }
            if (dgv != null)
            {
                if (arrTmp.Length > 0)
                {
                    for (int p = 0; p < arrTmp.Length; p++)
                    {
                        // Combo items are 1-based numbers padded with "0" to width 2; three
                        // counter files would give "01", "02", "03".
                        dgvCounter.Items.Add(clsCommonUtil.getDisitNumPadding((p + 1).ToString(), "0", 2));
                    }
                }

                dgvCounter.Name = dgv.Columns[iCounterIdx].Name;
                dgvCounter.Width = iCounterWidth;
                dgvCounter.HeaderText = dgv.Columns[iCounterIdx].HeaderText;
                dgvCounter.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                dgvCounter.DisplayStyleForCurrentCellOnly = true;
                dgvCounter.DataPropertyName = "CounterFile";
                dgvCounter.ReadOnly = false;
                dgvCounter.Resizable = DataGridViewTriState.False;
            }
            return dgvCounter;
        }
        /// <summary>
        /// Subtract_2 and Average both use m_cCategoryData. Only the category mapped to grid row 0
        /// is looked up, and its no-file list is cleared only when it has entries.
        /// </summary>
        private void fSetClearNoCounterFileListCategoryAll(emCategoryMode emMode)
        {
            clsCategoryDataAll cCategoryAll = null;
            switch (emMode)
            {
                case emCategoryMode.Subtract_2:
                    cCategoryAll = m_cCategoryData;
                    break;
                case emCategoryMode.Average:
                    cCategoryAll = m_cCategoryData;
                    break;
            }


            // fileカテゴリだけ
            emFileCategory emFc = fGetFileCategoryToDgvRow(0);

            clsCategoryDataInfo cCatInfo = cCategoryAll.getCategoryDataInfo(emFc);
            if (cCatInfo.NoFiles.Length > 0)
            {
                cCatInfo.setNoFileList(null);
            }

        }

        /// <summary>
        /// Returns a copy of the no-file names of the category mapped to grid row 0, or an empty
        /// array when there are none.
        /// </summary>
        private string[] fGetNoCounterFileListCategoryAll()
        {
            List<string> lstArrNoFiles = new List<string>();
            clsCategoryDataAll cCatAll = m_cCategoryData;

            // fileカテゴリだけ
            emFileCategory emFc = fGetFileCategoryToDgvRow(0);

            clsCategoryDataInfo cCatInfo = cCatAll.getCategoryDataInfo(emFc);
            if (cCatInfo.NoFiles.Length > 0)
            {
                lstArrNoFiles.AddRange(cCatInfo.NoFiles);
            }

            return lstArrNoFiles.ToArray();
        }
        /// <summary>
        /// Combines the no-entry files from m_cCategoryData with the NoFiles of every sample
        /// category, in that order. Duplicates are kept, and the result is an empty array when both
        /// sources are empty.
        /// </summary>
        private string[] fGetNoCounterFile()
        {
            List<string> lstKeys = new List<string>();

            string[] arrGetNoFiles = m_cCategoryData.getNoEntryFileAll();
            List<string> lstArrFiles = new List<string>();
            for (int p = 0; p < m_arrCategorySample.Count; p++)
            {
                if (m_arrCategorySample[p].NoFiles.Length > 0)
                {
                    lstArrFiles.AddRange(m_arrCategorySample[p].NoFiles);
                }
            }

            if ((arrGetNoFiles.Length > 0) || (lstArrFiles.Count > 0))
            {
                if (arrGetNoFiles.Length > 0)
                {
                    lstKeys.AddRange(arrGetNoFiles);
                }
                if (lstArrFiles.Count > 0)
                {
                    lstKeys.AddRange(lstArrFiles.ToArray());
                }
            }

            return lstKeys.ToArray();
        }
        #endregion

        #region Event(他のUserControlに変更を設定する)
        /// <summary>
        /// Stores the file and multiplier on Cell or Background to match the category. Other
        /// categories change no local state, but every call still forwards the file and category to
        /// both sub-controls.
        /// </summary>
        public void fSendCategoryFileToOtherControl(string sFile, double dMulti, emFileCategory emCategory, emTabMainIndex emIndex)
        {
            switch (emCategory)
            {
                case emFileCategory.Cell:
                    Cell.File = sFile;
                    Cell.Multi = dMulti;
                    break;
                case emFileCategory.Background:
                    Background.File = sFile;
                    Background.Multi = dMulti;
                    break;
                default:
                    break;
            }

            uclSub2.recieveCategoryFileToOtherControl(sFile, emCategory);
            uclSub3.recieveCategoryFileToOtherControl(sFile, emCategory);
        }
        /// <summary>
        /// Applies a facility chosen elsewhere. If the lookup fails, nothing changes. Otherwise the
        /// combo box, FacilityName, both sub-controls and m_cCategoryData are updated, and counter
        /// files are dropped when their extension no longer matches.
        /// </summary>
        public void fSendFacilityToOtherControl(string sFacilityName, emTabMainIndex emIndex)
        {
            clsFacility facility = null;
            if (!CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(sFacilityName, emFacilitySearch.Name, ref facility))
            {
                return;
            }

            int iIdx = -1;
            // Matches combo items by exact name. If the name is not found, iIdx stays -1 and
            // assigning it clears the combo selection.
            for (int p = 0; p < cmbFacility.Items.Count; p++)
            {
                if (sFacilityName.Equals(cmbFacility.Items[p].ToString()))
                {
                    iIdx = p;
                    break;
                }
            }

            // The index is assigned only when it differs from the current one.
            if (cmbFacility.SelectedIndex != iIdx)
            {
                cmbFacility.SelectedIndex = iIdx;
            }

            FacilityName = sFacilityName;
            uclSub2.recieveFacilityToOtherControl(facility);
            uclSub3.recieveFacilityToOtherControl(facility);
            m_cCategoryData.setFacility(facility);

            if (m_arrCounterFile.Count > 0)
            {
                // Only the first counter file's extension is compared. For example, a facility
                // with extension ".abc" against a stored "x.xyz" clears the whole list.
                string sCntExt = clsCommonUtil.getFileExtension(m_arrCounterFile[0]);
                string sFacExt = facility.Extension;

                if (!sFacExt.Equals(sCntExt))
                {
                    m_arrCounterFile.Clear();
                    // Passing an empty array sets the rebuild flag in
                    // fSendCounterFileToOtherControl, so the cleared list is forwarded and
                    // category data is reset from here too.
                    fSendCounterFileToOtherControl(m_arrCounterFile.ToArray(), emTabMainIndex.Averaging);
                }
            }
            // The category data is refreshed whether or not the counter files were cleared.
            fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);
        }
        /// <summary>
        /// Flag 0 sets Col0Name and flag 1 sets Col1Name; other flag values are only forwarded. The
        /// change is forwarded to the sub-controls other than the tab named by emIndex, and
        /// Averaging sends it to both.
        /// </summary>
        public void fSendColToOtherControl(int iColFlg, string sColName, emTabMainIndex emIndex)
        {
            if (iColFlg == 0)
            {
                Col0Name = sColName;
            }
            else if (iColFlg == 1)
            {
                Col1Name = sColName;
            }
            switch (emIndex)
            {
                case emTabMainIndex.Subtract_2:
                    uclSub3.recieveColToOtherControl(iColFlg, sColName);
                    break;
                case emTabMainIndex.Subtract_3:
                    uclSub2.recieveColToOtherControl(iColFlg, sColName);
                    break;
                case emTabMainIndex.Averaging:
                    uclSub2.recieveColToOtherControl(iColFlg, sColName);
                    uclSub3.recieveColToOtherControl(iColFlg, sColName);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Replaces the counter file list only when it has changed. A change means a new file is
        /// missing from the current list, the new array is empty, or the counts differ. For
        /// example, current [a, b] and new [b, a] count as unchanged, while new [a] is a change
        /// because the counts differ.
        /// </summary>
        public void fSendCounterFileToOtherControl(string[] arrCounterFile, emTabMainIndex emIndex)
        {
            bool bChanged = false;
            for (int p = 0; p < arrCounterFile.Length; p++)
            {
                int iIdx = -1;
                iIdx = Array.IndexOf(m_arrCounterFile.ToArray(), arrCounterFile[p]);

                if (iIdx < 0)
                {
                    bChanged = true;
                    break;
                }
            }
            if ((arrCounterFile.Length == 0) || (arrCounterFile.Length != m_arrCounterFile.Count))
            {
                bChanged = true;
            }
            if (bChanged)
            {
                // The new list is a copy of the array. Old counter data items are cleared before
                // the new file info is set.
                m_arrCounterFile = new List<string>(arrCounterFile);

                m_cCategoryData.clearCounterDataItem();
                m_cCategoryData.setCounterFileInfo(m_arrCounterFile.ToArray());

                // The facility-dependent average controls are updated only when a facility is
                // selected and its lookup succeeds.
                if (cmbFacility.SelectedIndex >= 0)
                {
                    clsFacility facility = null;
                    if (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(cmbFacility.SelectedItem.ToString(), emFacilitySearch.Name, ref facility))
                    {
                        fSetControlAveCounterFile(facility);
                    }
                }
            }

            // Both sub-controls receive the current list even when nothing changed, and the
            // category data is always refreshed afterwards.
            uclSub2.recieveCounterFileToOtherControl(m_arrCounterFile);
            uclSub3.recieveCounterFileToOtherControl(m_arrCounterFile);

            fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);
        }
        /// <summary>
        /// Merges cCat into m_cCategoryData under its own category when one is given; a null cCat
        /// only refreshes. It then rebuilds the category grid and the dark file list and passes the
        /// shared category data to both sub-controls.
        /// </summary>
        public void fSendCategoryDataToOtherControl(clsCategoryDataInfo cCat, emTabMainIndex emIndex)
        {
            if (cCat != null)
            {
                m_cCategoryData.setCategoryDataInfo(cCat.Category, cCat, 0);
            }

            dgvCategory_Set();

            clsGuiUtil.lstFile_SetItem(lstImageFile, m_cCategoryData.DarkData.Files, true);

            uclSub2.recieveCategoryDataToOtherControl(m_cCategoryData);
            uclSub3.recieveCategoryDataToOtherControl(m_cCategoryData);
        }
        #endregion
    }

}

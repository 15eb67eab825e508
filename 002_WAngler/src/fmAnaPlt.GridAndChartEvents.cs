/*
 * Event handlers for a WinForms plot window: the analysis-file grid, the chart, and the menus and
 * context menus that act on them. The selected grid row index is used directly as an index into
 * m_arrAnalysisList, and on delete also into m_cAnaFrmData.arrFile, so the three must stay in the
 * same order. Mouse zoom uses shared fields in a fixed order: MouseDown sets FLG_MOUSE_CAP and
 * START_MS_CAP_POS, MouseMove updates LAST_MOUSE_POS and MS_CAP_2, Paint draws the drag rectangle
 * while the flag is set, and MouseUp applies the zoom and clears the state. Most redraws follow
 * the same sequence: show the busy panel, suspend chart updates, plot, draw the Guinier line,
 * rescale, then resume.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using System.Linq;
using System.Drawing.Drawing2D;

using clsImgAggrPrj;

namespace WAngler
{
    public partial class fmAnaPlt : System.Windows.Forms.Form
    {
        /// <summary>
        /// dgPltFileListコントロールの選択変更時処理
        /// </summary>
        private void dgPltFileList_SelectionChanged(object sender, System.EventArgs e)
        {
            // With no selected row, the tracked index is set back to -1 and the Guinier result
            // panel is cleared by passing an empty id.
            if (dgPltFileList.SelectedRows.Count == 0)
            {
                this.m_iFileListSelectIndex = -1;
                this.pnlGuiResult_Select("");
                return;
            }

            int iSelectRowsIndex = this.dgPltFileList.SelectedRows[0].Index;
            // A negative row index leaves both the tracked index and the result panel unchanged.
            if (iSelectRowsIndex < 0)
            {
                return;
            }

            // The result panel is reloaded only when the selection moves to a different row, so
            // selecting the same row again does no work. The row index doubles as the list index,
            // so grid rows must match m_arrAnalysisList order.
            if (this.m_iFileListSelectIndex != iSelectRowsIndex)
            {
                this.m_iFileListSelectIndex = this.dgPltFileList.SelectedRows[0].Index;
                this.pnlGuiResult_Select(this.m_arrAnalysisList[this.m_iFileListSelectIndex].sId);
            }
        }

        /// <summary>
        /// dgPltFileListコントロールの右クリック処理
        /// </summary>
        private void dgPltFileList_MouseClick(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The context menu is offered only for a right click and only in Guinier mode; other
            // modes ignore the click.
            if (e.Button.Equals(System.Windows.Forms.MouseButtons.Right))
            {
                if (!this.m_cAnaFrmData.emClass.Equals((Object)(emAnaPltMode.Guinier)))
                {
                    return;
                }

                int iRowIndex = -1;
                // Clicks on headers or empty grid space return false here, so no menu appears.
                if (!this.dgPltFileList_CheckSelect(sender, e, ref iRowIndex))
                {
                    return;
                }

                if (iRowIndex < 0)
                {
                    return;
                }

                // The selection moves to the clicked row before the menu opens, so menu actions
                // apply to the row under the cursor. Changing the selection also raises
                // SelectionChanged, which loads that row's result panel.
                clsGuiUtil.BeginUpdate(this.dgPltFileList);
                clsGuiUtil.dgv_ClearSelection(this.dgPltFileList);
                this.dgPltFileList.Rows[iRowIndex].Selected = true;
                clsGuiUtil.EndUpdate(this.dgPltFileList);

                // Menu items are enabled from the external program availability before the menu is
                // shown.
                this.cntMnGuiAna_SetMenu();

                // Cursor.Position is in screen coordinates, which is what
                // ContextMenuStrip.Show(Point) expects.
                Point p = System.Windows.Forms.Cursor.Position;
                this.cntMnGuiAna.Show(p);
            }
        }

        /// <summary>
        /// dgPltFileListコントロールのクリック位置のセル判定
        /// </summary>
        private bool dgPltFileList_CheckSelect(System.Object sender, System.Windows.Forms.MouseEventArgs e, ref int retRowIndex)
        {
            bool ret = false;
            retRowIndex = -1;

            // The click coordinates are relative to the grid's client area, as HitTest requires.
            System.Windows.Forms.DataGridView dgv = (DataGridView)sender;
            System.Windows.Forms.DataGridView.HitTestInfo hti = dgv.HitTest(e.X, e.Y);

            System.Windows.Forms.DataGridViewHitTestType btype = hti.Type;
            // Only a hit on a data cell counts. Row headers, column headers and blank areas return
            // false, with retRowIndex left at -1.
            if (btype == System.Windows.Forms.DataGridViewHitTestType.Cell)
            {
                ret = true; // 通常のクリック
                retRowIndex = hti.RowIndex;
            }
            return ret;
        }

        /// <summary>
        /// dgPltFileListコントロールのキー押下処理
        /// </summary>
        private void dgPltFileList_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
        {
            // 選択行の削除
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key uses the same path as the delete button, including the
                // confirmation dialog.
                this.btnListDelete_Click(sender, (EventArgs)e);
                return;
            }

            // ctrl + v ： 数値貼り付け処理
            if (e.Control && e.KeyCode == Keys.V)
            {
                // Ctrl+V needs a current cell to know where pasting starts.
                if (this.dgPltFileList.CurrentCell == null)
                {
                    return;
                }
                int iColmIndex = this.dgPltFileList.CurrentCell.ColumnIndex;
                // Only columns 5, 6 and 7 accept pasted numbers; a paste into any other column is
                // ignored and nothing is redrawn.
                if (iColmIndex != 7 && iColmIndex != 6 && iColmIndex != 5)
                {
                    return;
                }

                if (this.dgPltFileList.Rows.Count > 0)
                {
                    int iRowsIndex = this.dgPltFileList.CurrentCell.RowIndex;

                    // クリップボード内容取得(Tabを含む1行コピー可能)
                    string[] strClipboardDataList = clsGuiUtil.getClipboardTextSingle();
                    // Clipboard values fill successive rows downward from the current row, all in
                    // the current column.
                    if (strClipboardDataList.Length > 0)
                    {
                        clsGuiUtil.BeginUpdate(this.dgPltFileList);
                        for (int i = 0; i < strClipboardDataList.Length; i++)
                        {
                            // Values past the last row are dropped. With 10 rows, current row 8
                            // and 4 clipboard values, rows 8 and 9 are filled and 2 values are
                            // discarded.
                            if (iRowsIndex + i >= this.dgPltFileList.Rows.Count)
                            {
                                break;
                            }

                            // If TryParse fails, dc stays 0, so non-numeric clipboard text is
                            // written as zero in the format from getFormatToString(7).
                            double dc = 0;
                            double.TryParse(strClipboardDataList[i], out dc);
                            this.dgPltFileList.Rows[iRowsIndex + i].Cells[iColmIndex].Value = dc.ToString(clsCommonUtil.getFormatToString(7));
                        }
                        clsGuiUtil.EndUpdate(this.dgPltFileList);
                    }
                }
                // The chart is redrawn after the paste so the pasted values show in the plot. The
                // redraw does nothing when the analysis list is empty.
                this.btnChtDraw_Click(null, null);
            }
        }

        /// <summary>
        /// Asks for confirmation, naming the file. Only Yes removes the entry from
        /// m_arrAnalysisList and recomputes the data range; No or Cancel returns false and changes
        /// nothing. The grid itself is not touched here; the caller rebuilds it.
        /// </summary>
        private bool dgPltFileList_Delete(int idx)
        {
            bool ret = false;
            clsAnalysisInfo _clsAnaInfo = this.m_arrAnalysisList[idx];
            string str = "Are you sure you want to delete?\r\n\r\n";
            str = str + "[" + _clsAnaInfo.sFileName + "]";

            DialogResult result = clsCommonUtil.showMsg(str, MessageBoxButtons.YesNoCancel);

            if (result != DialogResult.Yes)
            {
                return false;
            }

            // The entry is removed before fUpdateDataRange so the recomputed range no longer
            // includes the deleted file.
            this.m_arrAnalysisList.RemoveAt(idx);
            this.fUpdateDataRange();
            ret = true;
            return ret;
        }

        private void dgTextBox_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Accepts digits, backspace (char 8), '.' and '-'. Every other key is marked Handled
            // so the grid text box drops it. The check looks at each key alone, not at where '.'
            // or '-' appear in the text.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8 || e.KeyChar == '.' || e.KeyChar == '-')
            {
            }
            else
            {
                //押されたキーが数字以外であれば、イベントをキャンセル
                e.Handled = true;
            }
        }
        /// <summary>
        /// 処理中パネルを中央に配置する
        /// </summary>
        private void spcnBkHorizontal_Panel1_Resize(System.Object sender, System.EventArgs e)
        {
            // Centers the processing panel in Panel1 using integer division. A panel wider or
            // taller than Panel1 gets a negative offset.
            this.pnlAction.Left = (spcnBkHorizontal.Panel1.Width - this.pnlAction.Width) / 2;
            this.pnlAction.Top = (spcnBkHorizontal.Panel1.Height - this.pnlAction.Height) / 2;
        }

        private void spcnBkHorizontal_Panel2_Resize(System.Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 解析ファイルリスト展開ボタンクリック処理
        /// </summary>
        private void btnAnaHideR_Click(Object sender, EventArgs e)
        {
            // Toggles the right pane and swaps the button icon between left and right to match the
            // new state.
            if (this.m_bShowRight)
            {
                this.m_bShowRight = false;
                this.btnAnaHideR.Image = Properties.Resources.ico_left;
            }
            else
            {
                this.m_bShowRight = true;
                this.btnAnaHideR.Image = Properties.Resources.ico_right;
            }
            // Panel2Collapsed is set from the flag so the pane and m_bShowRight stay in step; the
            // tooltip text is then refreshed.
            this.spcnBkHorizontal.Panel2Collapsed = !this.m_bShowRight;

            this.ttpBtn.SetToolTip(this.btnAnaHideR, this.fGetMsgOnttpBtn());
        }

        /// <summary>
        /// プロットボタンクリック処理
        /// </summary>
        private void btnChtDraw_Click(Object sender, EventArgs e)
        {
            // With no files loaded there is nothing to plot, and the busy panel is never shown.
            if (m_arrAnalysisList.Count == 0)
            {
                return;
            }

            this.pnlAction_Show(true);

            clsGuiUtil.BeginUpdate(this.chtMain);
            // Grid values are transferred first, then the plot, Guinier line and axis scale are
            // rebuilt in that order. Suspending chart updates makes the result appear in one
            // repaint.
            fSetArrAnalysisListToDG();
            this.fDrawPlot();
            this.fDrawGuinierLine();
            this.fSetScaleArea();
            clsGuiUtil.EndUpdate(this.chtMain);
            this.chtMain.Refresh();

            this.pnlAction_Show(false);
        }

        /// <summary>
        /// 解析ファイルリスト削除ボタンクリック処理
        /// </summary>
        private void btnListDelete_Click(Object sender, EventArgs e)
        {
            int iRowsIndex = -1;
            string delFileName = "";
            // The first selected row is the target. Its file name is read before removal so the
            // log can still name it.
            if (this.dgPltFileList.Rows.Count > 0)
            {
                if (this.dgPltFileList.SelectedRows.Count > 0)
                {   // 選択行のインデックス取得
                    iRowsIndex = this.dgPltFileList.SelectedRows[0].Index;
                    delFileName = this.m_arrAnalysisList[iRowsIndex].sFileName;
                }
            }

            if (iRowsIndex < 0)
            {
                return;
            }

            // Stops if the user declined in the confirmation dialog; the grid, frame data and log
            // stay as they were.
            if (!this.dgPltFileList_Delete(iRowsIndex))
            {
                return;
            }

            // In Guinier mode the result panel is refilled at the current scroll position, and the
            // scroll maximum is recomputed for the shorter list.
            if (this.m_cAnaFrmData.emClass.Equals(emAnaPltMode.Guinier))
            {
                this.pnlGuiResult_SetDataAll(this.sbvGuiResult.Value);
                this.sbvGuiResult_SetMaximum();
            }

            // Removes the file from the frame data at the same index as the grid row, so arrFile
            // must share the grid's order. The analysis list info is then updated from the changed
            // frame data.
            CLS_ANAPLT.delFileToFrmInfo(this.m_cAnaFrmData.arrFile[iRowsIndex], ref this.m_cAnaFrmData);
            CLS_ANAPLT.updateArrAnaListInfo(this.m_cAnaFrmData);

            // The main form's list of plot windows is refreshed, then the grid is rebuilt from the
            // remaining entries before the chart is redrawn.
            FORM_MAIN.fUpdateAnaPltList();

            dgPltFileList_Set();

            this.pnlAction_Show(true);

            clsGuiUtil.BeginUpdate(this.chtMain);
            this.fDrawPlot();
            this.fDrawGuinierLine();
            this.fSetScaleArea();
            clsGuiUtil.EndUpdate(this.chtMain);

            this.pnlAction_Show(false);
            this.Refresh();

            // One log record naming the deleted file is written after the redraw.
            List<string> strLogInfoList = new List<string>();
            strLogInfoList.Clear();
            fSetDelFileLog(delFileName, ref strLogInfoList);
            CLS_LOG.Write(strLogInfoList.ToArray(), true);
        }

        /// <summary>
        /// プロット対象選択ボタンクリック処理
        /// </summary>
        private void btnChecked_Click(Object sender, EventArgs e)
        {
            this.fSetdgAnaFileListAllChecked(true);
        }

        /// <summary>
        /// プロット非対象選択ボタンクリック処理
        /// </summary>
        private void btnUnChecked_Click(Object sender, EventArgs e)
        {
            this.fSetdgAnaFileListAllChecked(false);
        }

        /// <summary>
        /// Both arguments default to NaN. Any value that fails checkDoubleValueEnable shows
        /// DEF_STR, so calling this with no arguments resets both readout labels.
        /// </summary>
        private void lblPlt_SetValue(double dX = double.NaN, double dY = double.NaN)
        {
            String strX = DEF_STR;
            String strY = DEF_STR;
            if (clsCommonUtil.checkDoubleValueEnable(dX))
            {
                strX = dX.ToString();
            }
            if (clsCommonUtil.checkDoubleValueEnable(dY))
            {
                strY = dY.ToString();
            }
            this.lblPltX.Text = strX;
            this.lblPltY.Text = strY;
        }

        /// <summary>
        /// With bDef true both headers show DEF_STR. Otherwise the X header gets a "Log" prefix in
        /// double-log mode. Both then get " : ", and the value labels are placed 5 px to the right
        /// of their headers.
        /// </summary>
        private void lblPltHeader_Init(bool bDef)
        {
            this.lblPltXHeader.Text = DEF_STR;
            this.lblPltYHeader.Text = DEF_STR;

            string str = "";
            if (this.m_bDoubleLog)
            {
                str = "Log";
            }

            if (!bDef)
            {
                this.lblPltXHeader.Text = str + this.m_sChartLabelX;
                this.lblPltYHeader.Text = this.m_sChartLabelY;
            }
            this.lblPltXHeader.Text += " : ";
            this.lblPltYHeader.Text += " : ";

            this.lblPltX.Left = this.lblPltXHeader.Left + this.lblPltXHeader.Width + 5;
            this.lblPltY.Left = this.lblPltYHeader.Left + this.lblPltYHeader.Width + 5;
        }

        private void chtMain_Resize(Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Draws custom major and minor grid lines over the chart, then the drag-zoom rectangle.
        /// Nothing is drawn without data.
        /// </summary>
        private void chtMain_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            //グリッド描画
            if (!this.fChkDataCount())
            {
                return;
            }

            int iPixel = 0;
            double dMin, dMax, dValue, dStart, dLast;
            int iSt, iLt = 0;
            double dMajorGrid, dMinorGrid;

            // Major lines use semi-transparent gray and minor lines semi-transparent silver, both
            // at alpha 100.
            Pen cFillPen = new Pen(Color.FromArgb(100, Color.Gray));
            Pen cFillPenSlv = new Pen(Color.FromArgb(100, Color.Silver));
            // Refreshes PLT_AREA_PX_ST and PLT_AREA_PX_LT, the pixel bounds that clip every line
            // below.
            this.fGetPlotAreaSize();

            // Y軸グリッド
            dMin = this.chtMain.ChartAreas[0].AxisY.ScaleView.ViewMinimum;
            dMax = this.chtMain.ChartAreas[0].AxisY.ScaleView.ViewMaximum;
            // An axis whose visible range is not a valid number gets no grid lines.
            if (clsCommonUtil.checkDoubleValueEnable(dMin) && clsCommonUtil.checkDoubleValueEnable(dMax))
            {
                dMajorGrid = this.chtMain.ChartAreas[0].AxisY.MajorGrid.Interval;
                dMinorGrid = this.chtMain.ChartAreas[0].AxisY.MinorGrid.Interval;
                // Y軸最小最大点の決定
                iSt = (int)this.PLT_AREA_PX_ST.Y;
                iLt = (int)this.PLT_AREA_PX_LT.Y;

                // Loops over whole multiples of the interval inside the view. For example, with
                // min 0.15, max 1.0 and interval 0.2, i runs from 1 to 5, giving lines at 0.2,
                // 0.4, 0.6, 0.8 and 1.0.
                dStart = Math.Ceiling(dMin / dMajorGrid);
                dLast = Math.Floor(dMax / dMajorGrid);
                for (double i = dStart; i <= dLast; i++)
                {
                    dValue = i;
                    iPixel = (int)this.chtMain.ChartAreas[0].AxisY.ValueToPixelPosition(dValue * dMajorGrid);
                    // Only pixels strictly between the two plot-area edges are drawn, so no line
                    // lands on the plot border.
                    if (iSt < iPixel && iPixel < iLt)
                    {
                        e.Graphics.DrawLine(cFillPen, (int)this.PLT_AREA_PX_ST.X, iPixel, (int)this.PLT_AREA_PX_LT.X, iPixel);
                    }
                }

                dStart = Math.Ceiling(dMin / dMinorGrid);
                dLast = Math.Floor(dMax / dMinorGrid);
                for (double i = dStart; i <= dLast; i++)
                {
                    // Skips minor positions that coincide with a major line. With a minor interval
                    // of 0.05 and a major interval of 0.2, i = 4 gives 0.2 % 0.2 = 0, so it is
                    // skipped.
                    double dTest = i * dMinorGrid % dMajorGrid;
                    if (dTest != 0)
                    {
                        dValue = i;
                        iPixel = (int)this.chtMain.ChartAreas[0].AxisY.ValueToPixelPosition(dValue * dMinorGrid);
                        if (iSt < iPixel && iPixel < iLt)
                        {
                            e.Graphics.DrawLine(cFillPenSlv, (int)this.PLT_AREA_PX_ST.X, iPixel, (int)this.PLT_AREA_PX_LT.X, iPixel);
                        }
                    }
                }
            }

            // X軸グリッド
            dMin = this.chtMain.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
            // The X axis repeats the Y logic, drawing vertical lines between the plot area's top
            // and bottom edges.
            dMax = this.chtMain.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
            if (clsCommonUtil.checkDoubleValueEnable(dMin) && clsCommonUtil.checkDoubleValueEnable(dMax))
            {
                dMajorGrid = this.chtMain.ChartAreas[0].AxisX.MajorGrid.Interval;
                dMinorGrid = this.chtMain.ChartAreas[0].AxisX.MinorGrid.Interval;
                // X軸最小最大点の決定
                iSt = (int)this.PLT_AREA_PX_ST.X;
                iLt = (int)this.PLT_AREA_PX_LT.X;

                dStart = Math.Ceiling(dMin / dMajorGrid);
                dLast = Math.Floor(dMax / dMajorGrid);
                for (double i = dStart; i <= dLast; i++)
                {
                    dValue = i;
                    iPixel = (int)this.chtMain.ChartAreas[0].AxisX.ValueToPixelPosition(dValue * dMajorGrid);
                    if (iSt < iPixel && iPixel < iLt)
                    {
                        e.Graphics.DrawLine(cFillPen, iPixel, (int)this.PLT_AREA_PX_ST.Y, iPixel, (int)this.PLT_AREA_PX_LT.Y);
                    }
                }

                dStart = Math.Ceiling(dMin / dMinorGrid);
                dLast = Math.Floor(dMax / dMinorGrid);
                for (double i = dStart; i <= dLast; i++)
                {
                    double dTest = i * dMinorGrid % dMajorGrid;
                    if (dTest != 0)
                    {
                        dValue = i;
                        iPixel = (int)this.chtMain.ChartAreas[0].AxisX.ValueToPixelPosition(dValue * dMinorGrid);
                        if (iSt < iPixel && iPixel < iLt)
                        {
                            e.Graphics.DrawLine(cFillPenSlv, iPixel, (int)this.PLT_AREA_PX_ST.Y, iPixel, (int)this.PLT_AREA_PX_LT.Y);
                        }
                    }
                }
            }
            // Both pens are disposed only after both axes have been drawn.
            cFillPen.Dispose();
            cFillPenSlv.Dispose();
            cFillPen = null;
            cFillPenSlv = null;

            // マウスキャプチャ描画
            if (FLG_MOUSE_CAP)
            {
                Point iShowStart = new Point();
                int iShowWidth = 0;
                int iShowHeight = 0;

                // The rectangle's origin and size come from the drag start point and the latest
                // pointer position.
                this.fGetScaleShowArea(START_MS_CAP_POS, LAST_MOUSE_POS, ref iShowStart, ref iShowWidth, ref iShowHeight);

                Rectangle rRect = new Rectangle(iShowStart.X, iShowStart.Y, iShowWidth, iShowHeight);
                // The rectangle is filled with semi-transparent gray so the plot stays visible
                // underneath.
                SolidBrush cBrush = new System.Drawing.SolidBrush(Color.FromArgb(100, 125, 125, 125));
                e.Graphics.FillRectangle(cBrush, rRect);
                cBrush.Dispose();
            }

            System.GC.Collect();
        }

        private void chtMain_MouseCaptureChanged(object sender, System.EventArgs e)
        {
            // If the form loses mouse capture during a drag, the drag is cancelled: the flag is
            // cleared, the info panel is hidden and the capture values are reset.
            if (!this.Capture && FLG_MOUSE_CAP)
            {
                FLG_MOUSE_CAP = false;
                pnlMsCap.Visible = FLG_MOUSE_CAP;
                pnlMsCap.Enabled = FLG_MOUSE_CAP;
                this.fResetMsCapVal();
            }
        }

        private void chtMain_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_arrAnalysisList.Count == 0)
            {
                return;
            }

            // ズームをリセット
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // A right click anywhere on the chart resets the zoom to the full range.
                fDrawScaleArea(true);
            }
        }

        /// <summary>
        /// ドラッグズーム開始
        /// </summary>
        private void chtMain_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_arrAnalysisList.Count == 0)
            {
                return;
            }

            // Only a left press starts a drag, and only when no drag is active and the press is
            // inside the plot area.
            if (e.Button == MouseButtons.Left)
            {
                if (FLG_MOUSE_CAP)
                {
                    return;
                }

                if (!this.fChkPlotArea(e.Location))
                {
                    return;
                }

                START_MS_CAP_POS = e.Location;
                LAST_MOUSE_POS = e.Location;
                // MS_CAP_1 holds the start point in data coordinates. All four scale labels start
                // at this point because the rectangle has no size yet.
                MS_CAP_1 = fGetMainPixelPositionToValue(e.Location.X, e.Location.Y);

                // キャプチャ矩形表示
                if (FLG_MOUSE_CAP == false)
                {
                    FLG_MOUSE_CAP = true;
                    this.lblScaleMinX.Text = MS_CAP_1.X.ToString();
                    this.lblScaleMinY.Text = MS_CAP_1.Y.ToString();
                    this.lblScaleMaxX.Text = MS_CAP_1.X.ToString();
                    this.lblScaleMaxY.Text = MS_CAP_1.Y.ToString();
                }
                clsGuiUtil.BeginUpdate(this);
                this.pnlMsCap_SetPosition();
                this.pnlMsCap.Visible = FLG_MOUSE_CAP;
                this.pnlMsCap.Enabled = FLG_MOUSE_CAP;
                clsGuiUtil.EndUpdate(this);

                if (FLG_MOUSE_CAP)
                {
                    // The cross cursor lasts for the drag; MouseUp sets it back to the default.
                    this.chtMain.Cursor = System.Windows.Forms.Cursors.Cross;
                }
            }
        }

        private void chtMain_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_arrAnalysisList.Count == 0)
            {
                return;
            }

            if (!this.fChkPlotArea(e.Location))
            {
                return;
            }

            // m_bChtZoomLimit holds the last wheel-zoom check result. While it is false, moves do
            // nothing: no focus change, no drag update and no point readout.
            if (!this.m_bChtZoomLimit)
            {
                return;
            }

            // マウスが動いたらチャートに入力フォーカス
            this.chtMain.Focus();

            // During a drag, the end point and the info panel follow the pointer. Otherwise the
            // point readout is updated, but only while the pointer is over the chart.
            if (FLG_MOUSE_CAP)
            {
                LAST_MOUSE_POS = e.Location;
                MS_CAP_2 = fGetMainPixelPositionToValue(e.Location.X, e.Location.Y);

                clsGuiUtil.BeginUpdate(this);
                this.pnlMsCap_SetPosition();
                this.fSetPnlMsCapNowParam();
                clsGuiUtil.EndUpdate(this);
            }
            else
            {
                if (m_bChartPointVal)
                {
                    fGetChtPointData(e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// Places the drag info panel at the pointer, on the side the drag is heading, converting
        /// chart coordinates to form coordinates through the split container and Panel1 offsets.
        /// For example, start (100,100), pointer (60,150) and panel width 120 give _x = -60 and _y
        /// = 150.
        /// </summary>
        private void pnlMsCap_SetPosition()
        {
            clsGuiUtil.BeginUpdate(this);

            int _x = 0;
            int _y = 0;

            // 移動距離
            int _moveX = LAST_MOUSE_POS.X - START_MS_CAP_POS.X;
            int _moveY = LAST_MOUSE_POS.Y - START_MS_CAP_POS.Y;

            // XとYを決める
            if (_moveX >= 0) // 右
            {
                _x = LAST_MOUSE_POS.X;
            }
            else // 左
            {
                _x = LAST_MOUSE_POS.X - pnlMsCap.Width;
            }
            
            if (_moveY >= 0) // 下
            { 
                _y = LAST_MOUSE_POS.Y; 
            }
            else // 上
            {
                _y = LAST_MOUSE_POS.Y - pnlMsCap.Height;
            }

            pnlMsCap.Left = this.spcnBkHorizontal.Left + this.spcnBkHorizontal.Panel1.Left + _x;
            pnlMsCap.Top = this.spcnBkHorizontal.Top + this.spcnBkHorizontal.Panel1.Top + _y;

            // 左外側外れ
            if (pnlMsCap.Left < 0)
            {
                pnlMsCap.Left = this.spcnBkHorizontal.Left + this.spcnBkHorizontal.Panel1.Left + this.START_MS_CAP_POS.X;
            }
            // 上外側外れ
            if (pnlMsCap.Top < 0)
            {
                // If the panel would go past the top edge, it is placed at the drag start Y
                // instead.
                pnlMsCap.Top = this.spcnBkHorizontal.Top + this.spcnBkHorizontal.Panel1.Top + this.START_MS_CAP_POS.Y;
            }
            else
            {
                // 下外側外れ
                int iHeight = pnlMsCap.Top + pnlMsCap.Height;
                // Keeps the panel's bottom edge at least 40 px above the form's height.
                if (iHeight > this.Height - 40)
                {
                    pnlMsCap.Top = this.Height - 40 - pnlMsCap.Height;
                }
            }

            clsGuiUtil.EndUpdate(this);
            // Refresh repaints the chart so Paint draws the updated rectangle.
            this.Refresh();
        }

        /// <summary>
        /// ドラッグズーム
        /// </summary>
        private void chtMain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_arrAnalysisList.Count == 0)
            {
                return;
            }

            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            if (!FLG_MOUSE_CAP)
            {
                return;
            }

            // A release outside the plot area keeps the last in-area end point.
            if (this.fChkPlotArea(e.Location))
            {
                LAST_MOUSE_POS = e.Location;
                MS_CAP_2 = fGetMainPixelPositionToValue(e.Location.X, e.Location.Y);
            }

            this.fSetPnlMsCapNowParam();

            PointF cMinPoint = new PointF();
            PointF cMaxPoint = new PointF();
            string strMsg = "";

            // If the check fails with an empty message, the drag is dropped silently. X is stored
            // as log10 in double-log mode, so it is converted back with 10^x; for example, 0.5
            // becomes about 3.162. Y is used as is.
            if (this.fChkScaleParamMsCap(ref cMinPoint, ref cMaxPoint, ref strMsg))
            {
                double dMinX = cMinPoint.X;
                double dMaxX = cMaxPoint.X;
                if (m_bDoubleLog)
                {
                    dMinX = Math.Pow(10, dMinX);
                    dMaxX = Math.Pow(10, dMaxX);
                }
                // false sets the minimum corner and true the maximum corner; fDrawScaleArea(false)
                // then applies the zoom rather than resetting it.
                this.set_PLT_SHOW_VAL(false, dMinX, cMinPoint.Y);
                this.set_PLT_SHOW_VAL(true, dMaxX, cMaxPoint.Y);
                this.fDrawScaleArea(false);
            }
            else if(strMsg.Length>0)
            {
                clsCommonUtil.showMsg(strMsg, MessageBoxButtons.OK);
            }

            // Cleanup runs whether the zoom was applied or rejected.
            this.fResetMsCapVal();

            FLG_MOUSE_CAP = false;
            this.pnlMsCap.Visible = FLG_MOUSE_CAP;
            this.pnlMsCap.Enabled = FLG_MOUSE_CAP;
            this.Refresh();
            this.chtMain.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void chtMain_MouseWheel(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_arrAnalysisList.Count == 0)
            {
                return;
            }

            // チャート外のホイール操作は無視
            Point pp = e.Location;
            // Wheel events outside the chart's bounds are ignored.
            if (pp.X < 0 || (pp.X > this.chtMain.Width) || pp.Y < 0 || (pp.Y > this.chtMain.Height))
            {
                return;
            }

            clsGuiUtil.BeginUpdate(this.chtMain);
            double dMinusVal = 0.0;

            // ズームアウト
            if (e.Delta < 0)
            {   //e.Delta<0の場合はホイールを下方向に移動
                this.PLOT_ZOOM = false;
                this.fSetChartZoomReset();
            }

            // Wheel up narrows each axis to two thirds of its current span, centered on the
            // cursor. For example, an X view of 0 to 9 gives xZoomRange 3, so a cursor at 4 yields
            // 1 to 7.
            if (e.Delta > 0)
            {
                double dAxisMinNow = this.chtMain.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                double dAxisMaxNow = this.chtMain.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
                double yAxisMinNow = this.chtMain.ChartAreas[0].AxisY.ScaleView.ViewMinimum;
                double yAxisMaxNow = this.chtMain.ChartAreas[0].AxisY.ScaleView.ViewMaximum;
                // In double-log mode the view's X limits are log10 values. They are converted to
                // linear values so they compare with PLT_ALL_VAL_MIN and PLT_ALL_VAL_MAX.
                if (m_bDoubleLog)
                {
                    dAxisMinNow = Math.Pow(10, dAxisMinNow);
                    dAxisMaxNow = Math.Pow(10, dAxisMaxNow);
                }

                PointF cPoint = fGetMainPixelPositionToValue(e.Location.X, e.Location.Y);

                float fX = cPoint.X;
                if (m_bDoubleLog)
                {
                    fX = (float)Math.Pow(10, fX);
                }

                // MIN未満、MAX以上はズームしない
                if (fX > this.PLT_ALL_VAL_MAX.X ||
                     fX < this.PLT_ALL_VAL_MIN.X ||
                     cPoint.Y > this.PLT_ALL_VAL_MAX.Y ||
                     cPoint.Y < this.PLT_ALL_VAL_MIN.Y)
                {
                    clsGuiUtil.EndUpdate(this.chtMain);
                    this.chtMain.Refresh();
                    this.fSetPnlMsCapParam();
                    return;
                }

                double xZoomRange = (dAxisMaxNow - dAxisMinNow) / 3;
                double yZoomRange = (yAxisMaxNow - yAxisMinNow) / 3;

                // ズーム値
                double dStartX = fX - xZoomRange; // カーソル位置を中心にズーム開始位置
                double dLastX = fX + xZoomRange; // カーソル位置を中心にズーム終了位置
                double dStartY = cPoint.Y - yZoomRange;
                double dLastY = cPoint.Y + yZoomRange;

                // MIN以下はズームしない
                dMinusVal = 0;
                if (dStartX < this.PLT_ALL_VAL_MIN.X)
                {
                    dMinusVal = this.PLT_ALL_VAL_MIN.X - dStartX;
                }
                else if (dLastX > this.PLT_ALL_VAL_MAX.X)
                {
                    dMinusVal = this.PLT_ALL_VAL_MAX.X - dLastX;
                }
                dStartX += dMinusVal;
                dLastX += dMinusVal;

                dMinusVal = 0;
                if (dStartY < this.PLT_ALL_VAL_MIN.Y)
                {
                    dMinusVal = this.PLT_ALL_VAL_MIN.Y - dStartY;
                }
                else if (dLastY > this.PLT_ALL_VAL_MAX.Y)
                {
                    dMinusVal = this.PLT_ALL_VAL_MAX.Y - dLastY;
                }
                dStartY += dMinusVal;
                dLastY += dMinusVal;

                // fChkChartScale decides whether the new window is allowed. Its result also gates
                // MouseMove until it is next set.
                this.m_bChtZoomLimit = fChkChartScale(dStartX, dStartY, dLastX, dLastY);
                if (!this.m_bChtZoomLimit)
                {
                    clsGuiUtil.EndUpdate(this.chtMain);
                    this.chtMain.Refresh();
                    return;
                }

                this.set_PLT_SHOW_VAL(false, dStartX, dStartY);
                this.set_PLT_SHOW_VAL(true, dLastX, dLastY);

                this.fSetScaleArea();
                // PLOT_ZOOM is true after a wheel zoom-in and false after a wheel-down reset.
                this.PLOT_ZOOM = true;
            }

            clsGuiUtil.EndUpdate(this.chtMain);
            this.chtMain.Refresh();
            this.fSetPnlMsCapParam();
        }

        private void chtMain_MouseEnter(object sender, System.EventArgs e)
        {
            // The point readout is active only while the pointer is over the chart. Leaving the
            // chart clears the file and value labels.
            m_bChartPointVal = true;
        }

        private void chtMain_MouseLeave(object sender, System.EventArgs e)
        {
            this.lblPltFile.Text = DEF_STR;
            this.lblPlt_SetValue();
            m_bChartPointVal = false;
        }

        private void pnlMsCap_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Passing the panel handle to movePanel lets the user drag the info panel itself.
            clsGuiUtil.movePanel(pnlMsCap.Handle);
        }

        private void closeToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 表示範囲切替の2Dグラフ（Plot）で使用
        /// </summary>
        private void rangeSpecificationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.fShowSettingForm(emSettingMode.Range);
        }

        private void inputDatFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!this.fChkDataCount())
            {
                return;
            }

            string strInitialDirectory = clsCommonUtil.getDirectoryName(m_arrAnalysisList[0].sFileName);
            if (strInitialDirectory.Length > 0)
            {
                strInitialDirectory = clsCommonUtil.chkPathEnd(strInitialDirectory);
            }
            string strFilter = "dat file(*.dat)|*.dat";
            String[] strFileListPath = null;

            if (this.fSelectFile(strFilter, strInitialDirectory, true, ref strFileListPath))
            {
                fSetCtrl_Enabled(false);
                this.fEntryAnaFileList(strFileListPath);

                this.pnlAction_Show(true, 0);

                clsGuiUtil.BeginUpdate(this.chtMain);
                this.fDrawPlot();
                this.fDrawGuinierLine();
                this.fSetScaleArea();
                clsGuiUtil.EndUpdate(this.chtMain);

                this.pnlAction_Show(false);
                fSetCtrl_Enabled(true);

                this.Refresh();
            }
        }

        /// <summary>
        /// ファイル出力メニュークリック処理
        /// </summary>
        private void outputFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.fShowSettingForm(emSettingMode.OutData);
        }

        /// <summary>
        /// 結果出力（ローカル）クリック処理
        /// </summary>
        private void outputResultDataToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.fShowSettingForm(emSettingMode.OutResult);
        }

        /// <summary>
        /// 画像ファイル出力クリック処理
        /// </summary>
        private void captureImageToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.fShowSettingForm(emSettingMode.Capture);
        }

        private void scaleToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Scaling needs at least two files. The state is set to Scale after the setting form
            // returns, and the title is updated to show it.
            if (this.fGetDataCount() <= 1)
            {
                clsCommonUtil.showMsg("Cannot scaling in a single file.", MessageBoxButtons.OK);
                return;
            }
            this.fShowSettingForm(emSettingMode.Scale);
            this.m_cAnaFrmData.emState = emStdState.Scale;
            fmAnaPlt_SetTitle();
        }

        /// <summary>
        /// Concentration Normalization メニュークリック処理
        /// </summary>
        private void cNormToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            if (!this.fChkDataCount())
            {
                return;
            }

            // Factors are set from concentrations. The state becomes CNorm and the title and
            // status bar are updated to match.
            this.fSetFactorToConc();
            this.m_cAnaFrmData.emState = emStdState.CNorm;
            fmAnaPlt_SetTitle();
            fSetStatuslbl("Concentration settings.");
        }

        /// <summary>
        /// 初期値（1.0）処理
        /// </summary>
        private void resetToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (!this.fChkDataCount())
            {
                return;
            }

            // Factors are reset, the state goes back to None, and the title and status bar are
            // updated to match.
            this.fResetFactorValue();
            this.m_cAnaFrmData.emState = emStdState.None;
            fmAnaPlt_SetTitle();
            fSetStatuslbl("Normalization reset.");
        }

        /// <summary>
        /// Returns false, after showing a message, if the list is empty or the user answers
        /// anything but Yes; only Yes returns true.
        /// </summary>
        private bool fChkAnalysisList()
        {
            bool ret = false;
            string strMsg = "";
            if (this.m_arrAnalysisList.Count == 0)
            {
                strMsg = "There is no target file.";
                clsCommonUtil.showMsg(strMsg, MessageBoxButtons.OK);
                return ret;
            }

            strMsg = "Are you sure that you want to get the Rg value of all files in the list?\r\n";
            if (clsCommonUtil.showMsg(strMsg, MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
            {
                strMsg = "Processing was interrupted.\r\n";
                clsCommonUtil.showMsg(strMsg, MessageBoxButtons.OK);
                return ret;
            }
            ret = true;
            return ret;
        }

        private void allAutoautorgToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // The KEK variant is chosen by which menu item raised the event. The KEK item's
            // handler forwards its own sender, so one method serves both.
            bool bKek = sender == this.cntMnAllAutoautorgkekToolStripMenuItem;
            if (!this.fChkAnalysisList())
            {
                return;
            }
            this.fSetArrAnalysisListToDG();
            fSetStatuslbl("Autorg all list files...");

            List<string> strLogInfoList = new List<string>();
            strLogInfoList.Clear();
            // The log record is written before the run starts.
            this.fSetAllAutorgLog(bKek, ref strLogInfoList);
            CLS_LOG.Write(strLogInfoList.ToArray(), true);

            this.pnlAction_Show(true, 2);

            if (bKek) { this.fAutorgKekAllPrc(); } else { this.fAutorgAllPrc(); }
            // The scroll handler is called with nulls to refresh the result panel with the new
            // values.
            this.sbvGuiResult_Scroll(null, null);

            clsGuiUtil.BeginUpdate(this.chtMain);
            this.fDrawGuinierLine();
            clsGuiUtil.EndUpdate(this.chtMain);

            this.pnlAction_Show(false, 0);
            fSetStatuslbl("Autorg all list files...Done.");
        }

        private void cntMnAllAutoautorgkekToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.allAutoautorgToolStripMenuItem_Click(sender, e);
        }

        private void autoautorgToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Runs on the selected file only. fChkGuinierAnalysis must succeed first; otherwise
            // its message is shown and nothing runs.
            bool bKek = sender == this.cntMnAutoautorgkekToolStripMenuItem;
            string strMsg = "";
            if (!this.fChkGuinierAnalysis(ref strMsg))
            {
                clsCommonUtil.showMsg(strMsg, MessageBoxButtons.OK);
                return;
            }
            this.fSetArrAnalysisListToDG();
            fSetStatuslbl("Autorg...");
            this.pnlAction_Show(true, 2);

            // The run goes through the all-files worker with only the selected entry as target.
            this.m_iAutorgIdx = this.m_iFileListSelectIndex;
            bool bRet = bKek ? this.fAutorgKekAllPrc() : this.fAutorgAllPrc();
            // The index is set back to -1 so later all-files runs cover every entry again.
            this.m_iAutorgIdx = -1;

            int iPid = 0;
            string sVersion = "";
            // Runs the chosen executable with "--version" and keeps the first line of trimmed
            // output for the log. If no output comes back, the split yields one empty string, so
            // an empty version is logged.
            clsCommonUtil.startProcess(bKek ? APP_AUTORG_KEK : CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe, "--version", true, ref iPid, ref sVersion, ref strMsg);
            List<string> strLogInfoList = new List<string>();
            this.fSetAutorgLog(this.m_arrAnalysisList[this.m_iFileListSelectIndex].sFileName, bRet, bKek, sVersion.Trim().Split('\n')[0], ref strLogInfoList);
            CLS_LOG.Write(strLogInfoList.ToArray(), true);

            this.sbvGuiResult_Scroll(null, null);
            clsGuiUtil.BeginUpdate(this.chtMain);
            this.fDrawGuinierLine();
            clsGuiUtil.EndUpdate(this.chtMain);

            this.pnlAction_Show(false, 0);
            fSetStatuslbl("Autorg...Done.");
        }

        private void cntMnAutoautorgkekToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.autoautorgToolStripMenuItem_Click(sender, e);
        }

        private void cntMnGuiAna_SetMenu()
        {
            // The Autorg items are enabled from the bLinkageAtsas flag; the KEK items only when
            // the APP_AUTORG_KEK file exists.
            this.cntMnAutoToolStripMenuItem.Enabled = this.m_stLinkageExe.bLinkageAtsas;
            this.cntMnAllAutoautorgToolStripMenuItem.Enabled = this.m_stLinkageExe.bLinkageAtsas;

            bool bChk = clsCommonUtil.chkFileExists(APP_AUTORG_KEK);
            this.cntMnAllAutoautorgkekToolStripMenuItem.Enabled = bChk;
            this.cntMnAutoautorgkekToolStripMenuItem.Enabled = bChk;
        }

        private void tmMemory_Tick(object sender, EventArgs e)
        {
            // Each timer tick refreshes the memory display.
            this.fSetTotalMem("");
        }

        private void pnlGuiResult_Load()
        {
            // The range label uses the chart X label. The left panel is then initialized and its
            // entries 0 to 2 are set with 0.
            this.lblGuiRes_HRng_SetText(this.m_sChartLabelX + " Range:");
            pnlGuiResult_InitLeft();

            //左へと右へのパネル情報の配置
            pnlGuiResult_SetLeft(0, 0);
            pnlGuiResult_SetLeft(1, 0);
            pnlGuiResult_SetLeft(2, 0);
        }
    }
}

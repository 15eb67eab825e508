/*
 * Handles the main form's buttons, check boxes, menus and timers for loading files, setting the
 * pick point, drawing the main and point-pick charts and exporting results. Shared flags guard the
 * handlers from each other. m_bAction marks a draw or setting pass in progress, m_bTrace marks a
 * trace command being handled, and m_bSlopeOn with m_bPrcAction control the repeating chart-tilt
 * buttons. Handlers that redraw usually show the action panel, lock the controls and, where the
 * grid is touched, detach dgvFileList_RowEnter so row changes made during the update do not start
 * a second pass. tmDraw counts ticks and only redraws, and optionally rereads the monitor folder,
 * every m_iDrawInterval ticks.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using clsImgAggrPrj;
using RemoteTrance;
using RemoteTranceObject;

namespace PointPickViewer
{
    public partial class fmMain : Form
    {
        //========================================
        //--- Control Event ---------------

        //--- 設定 ---
        private void btnSetPoint_Click(object sender, EventArgs e)
        {
            // The value is read back through its text form into a double; only an exact zero is
            // turned away with a message and leaves the current point unchanged.
            double dSet = Double.Parse(this.ntbPoint.Value.ToString());
            if (dSet == 0.0)
            {
                clsCommonUtil.showMsg("Please enter a value greater than 0.");
                return;
            }

            // The overlay and control lock are applied before any work and released in reverse
            // order at the end, so the user cannot start another action while the data is rebuilt.
            pnlAction_SetVisible(true, "Drawing ...");
            fLockControl(true);

            // The current point and the entry point both take the new value, so they are equal
            // right after a manual set.
            this.m_dPoint = (double)dSet;
            this.m_dEntryPoint = (double)dSet;

            //数据Grid当前选项事件拔掉
            // SelectdRowのイベントを除く
            this.dgvFileList.RowEnter -= dgvFileList_RowEnter;

            // Both the point data step and the chart step run while RowEnter is detached, so grid
            // rows they select or change do not fire dgvFileList_RowEnter in the middle of the
            // update.
            fSetPointData(); // set data

            fSetData(); // set pt and chart

            // SelectdRowのイベントを戻す
            this.dgvFileList.RowEnter += dgvFileList_RowEnter;

            fLockControl(false);
            pnlAction_SetVisible(false, "");

            //--- set Log ---
            string sLog = "";
            // For a point of 2.5 with three loaded files, the log line is "SetPoint --> Pt=2.5,
            // File=3" followed by a line break.
            sLog = "SetPoint --> ";
            sLog += "Pt=" + this.m_dPoint.ToString() + ", ";
            sLog += "File=" + this.m_arrPlotData.Count.ToString() + "\r\n";
            txtLog_SetLog(sLog);
        }

        //--- 3D出力（同上） ---
        private void btn3dOutput_Click(object sender, EventArgs e)
        {
            // Passes null sender and args to the menu handler, which reads neither, so the button
            // gets the same m_bMonitor check and output dialog as the menu item.
            mnOutput3dPlotDataToolStripMenuItem_Click(null, null);
        }

        //--- ファイル出力 ---
        private void btnOutput_Click(object sender, EventArgs e)
        {
            fOutputData();
        }
        
        //--- Log表示 ---
        private void btnLog_Click(object sender, EventArgs e)
        {
            clsGuiUtil.BeginUpdate(this);
            // The flag is flipped before form_ShowLog so the new width is computed from the new
            // state; the BeginUpdate/EndUpdate pair keeps the resize from repainting step by step.
            this.m_bLogShow = !this.m_bLogShow;
            form_ShowLog();
            clsGuiUtil.EndUpdate(this);
        }

        //--- Log Clear ---
        private void btnLogClear_Click(object sender, EventArgs e)
        {
            this.txtLog.Text = "";
        }

        //--- Main設定 ---
        private void btnOpenSetting_Click(object sender, EventArgs e)
        {
            // The settings panel is placed relative to the chart splitter and the open button each
            // time, so it follows the layout after a resize.
            this.pnlMainSetting.Left = this.splitChart.Left + NUM_CHT_MAIN_STEP;
            this.pnlMainSetting.Top = this.splitChart.Top + this.btnOpenSetting.Top + this.btnOpenSetting.Width + 15;

            //--- set Data ---
            this.ntbPlotMax.Value = this.m_iMainPlotMax; // fileデータ中に表示する最大のグラフ数
            // Range ends that clsCommonUtil.checkDoubleValueEnable rejects count as 0, and when
            // both ends are 0 the boxes are filled from the full X extent of the data instead.
            double dCurrentStart = 0;
            double dCurrentLast = 0;
            if (clsCommonUtil.checkDoubleValueEnable(this.m_cMainXRange.Min))
            {
                dCurrentStart = this.m_cMainXRange.Min;
            }
            if (clsCommonUtil.checkDoubleValueEnable(this.m_cMainXRange.Max))
            {
                dCurrentLast = this.m_cMainXRange.Max;
            }
            // A stored range of exactly 0 to 0 is treated the same as no range.
            if (dCurrentStart == 0 && dCurrentLast == 0)
            {
                ntbRange_Reset();
            }
            else
            {
                this.ntbRangeStart.Value = (decimal)dCurrentStart;
                this.ntbRangeLast.Value = (decimal)dCurrentLast;
            }

            pnlMainSetting.Visible = true;
            btnOpenSetting.Enabled = false;
        }
        private void btnCloseSetting_Click(object sender, EventArgs e)
        {
            pnlMainSetting.Visible = false;
            btnOpenSetting.Enabled = true;
        }
        private void btnSetSetting_Click(object sender, EventArgs e)
        {
            //--- check ---
            string sErrMsg = "";
            // Validation runs before any field is written, so a rejected entry leaves the plot
            // count, the range and the charts unchanged.
            if (!fCheckEntrySetting(ref sErrMsg))
            {
                clsCommonUtil.showMsg(sErrMsg);
                return;
            }

            //--- set Data ---
            this.m_iMainPlotMax = (int)this.ntbPlotMax.Value; // fileデータ中に表示する最大のグラフ数
            double dMinX = (double)this.ntbRangeStart.Value;
            double dMaxX = (double)this.ntbRangeLast.Value;
            // The X range is replaced only when the last value is above 0. Start 0 and last 0 keep
            // the previous m_cMainXRange, while start 10 and last 200 store the new range 10 to
            // 200.
            if (dMaxX > 0)
            {
                this.m_cMainXRange = new clsDblRange(dMinX, dMaxX);
            }

            pnlMainSetting.Visible = false;
            btnOpenSetting.Enabled = true;

            // SelectdRowのイベントを除く
            this.dgvFileList.RowEnter -= dgvFileList_RowEnter;

            // The grid handler is detached before the overlay is shown and reattached only after
            // both charts end their update, so the redraw cannot re-enter through a row change.
            pnlAction_SetVisible(true, "Setting ...");
            fLockControl(true);

            // The two chart updates are nested and closed in reverse order, so each BeginUpdate
            // has its matching EndUpdate.
            clsGuiUtil.BeginUpdate(this.chtMain);
            clsGuiUtil.BeginUpdate(this.chtPointPick);

            // The selection is cleared before and after the redraw, so whatever fDrawMain or
            // fSetMainInfo selects does not stay highlighted.
            clsGuiUtil.dgv_ClearSelection(this.dgvFileList);
            fDrawMain();
            fSetMainInfo();
            clsGuiUtil.dgv_ClearSelection(this.dgvFileList);

            clsGuiUtil.EndUpdate(this.chtPointPick);
            clsGuiUtil.EndUpdate(this.chtMain);

            // SelectdRowのイベントを戻す
            this.dgvFileList.RowEnter += dgvFileList_RowEnter;

            fLockControl(false);
            pnlAction_SetVisible(false, "");
        }
        private void btnResetRange_Click(object sender, EventArgs e)
        {
            ntbRange_Reset();
        }

        //--- Debug ---
        private void btnDebugSend_Click(object sender, EventArgs e)
        {
            // Nothing happens when no debug command is selected.
            if (this.cmbDebugCommand.SelectedIndex >= 0)
            {
                //--- Server ---
                if (this.cmbDebugCommand.SelectedItem.ToString().Equals("Trace Start"))
                {
                    // "Trace Start" is not a command value and is handled here on its own. An
                    // empty process name or marshal name falls back to the fixed defaults
                    // "Process" and "marshal" before fStartServer is called.
                    string sProcessName = "Process";
                    if (this.m_sProcessName.Length > 0)
                    {
                        sProcessName = this.m_sProcessName;
                    }

                    string sMarshal = "marshal";
                    if (this.m_sProcessMarshal.Length > 0)
                    {
                        sMarshal = this.m_sProcessMarshal;
                    }

                    fStartServer(sProcessName, sMarshal);
                    return;
                }

                // The other entries are the enum names added in cmbDebugCommand_SetItem, mapped
                // back to a command, and text that maps to Non is ignored.
                emRemoteTraceCommand emCommand = this.CLS_SERVER.getCommandToString(this.cmbDebugCommand.SelectedItem.ToString());
                if (!emCommand.Equals(emRemoteTraceCommand.Non))
                {
                    // Only OutputData sends the debug point and a file list; every other command
                    // goes out with point 0 and an empty file array.
                    double dPoint = 0;
                    string[] arrSendFile = { };
                    if (emCommand.Equals(emRemoteTraceCommand.OutputData))
                    {
                        dPoint = (double)this.ntbDebugPoint.Value;
                        arrSendFile = fGetDebugSendFile();
                    }

                    clsFileInfo.clsFileInfoEventArg e1 = new clsFileInfo.clsFileInfoEventArg((int)emCommand, arrSendFile, dPoint);
                    // The command is routed through the same handler used for incoming trace
                    // events, so debug sends follow the same logging and flag handling.
                    clsFileInfo_OnTrance(e1);
                }
            }
        }

        //--- チャート傾き ---
        private void btnSlope_Click(object sender, EventArgs e)
        {
            // A click only writes a console line; the actual tilting is done by the MouseDown and
            // MouseUp handlers and the tmBtnClick timer.
            Console.WriteLine("-->btnSlope_Click");
        }

        //--- チャート傾き標準 ---
        private void btnReset_Click(object sender, EventArgs e)
        {
            Console.WriteLine("-->btnReset_Click");
            clsGuiUtil.BeginUpdate(this.chtMain);
            // Resets the 3D view to inclination 8 and rotation 9, then refreshes the Inc/Rot
            // labels to show the new angles.
            this.chtMain.ChartAreas[0].Area3DStyle.Inclination = 8;
            this.chtMain.ChartAreas[0].Area3DStyle.Rotation = 9;
            clsGuiUtil.EndUpdate(this.chtMain);
            lblSlope_SetText();
        }

        //--- チャート傾き操作 ---
        private void btnSlope_MouseDown(object sender, MouseEventArgs e)
        {
            Console.WriteLine("-->btnSlope_MouseDown");

            // A press is ignored while a draw or setting pass runs, or while another slope button
            // is still held.
            if (this.m_bAction)
            {
                return;
            }
            if (this.m_bSlopeOn)
            {
                return;
            }

            this.m_bSlopeOn = true;
            // m_bPrcAction stays true during the first step, so a pending tmBtnClick tick returns
            // without moving the chart a second time.
            this.m_bPrcAction = true;

            // Each arrow button maps to one axis. Up gives inclination -1, Down +1, Left gives
            // rotation +1 and Right -1. Any other button name leaves the steps as they were, which
            // is 0 after a MouseUp.
            switch (((Button)sender).Name)
            {
                case "btnUp":
                    this.m_iStepInclination = -1;
                    this.m_iStepRotation = 0;
                    break;
                case "btnDown":
                    this.m_iStepInclination = +1;
                    this.m_iStepRotation = 0;
                    break;
                case "btnLeft":
                    this.m_iStepInclination = 0;
                    this.m_iStepRotation = +1;
                    break;
                case "btnRight":
                    this.m_iStepInclination = 0;
                    this.m_iStepRotation = -1;
                    break;
            }
            Console.WriteLine("m_bSlopeOn = true");

            Console.WriteLine("Step: Inc= " + this.m_iStepInclination.ToString() + " Rot=" + this.m_iStepRotation.ToString());

            Console.WriteLine("tmBtnClick Start");
            // The first step is applied at once on press; the timer repeats it only while the
            // button stays down.
            fSetChartMainSlope(this.m_iStepInclination, this.m_iStepRotation);
            Console.WriteLine("Finish: fSetChtMainSlope");

            this.m_bPrcAction = false;
            // The repeat timer is armed only if the press is still active when the first step
            // ends.
            if (this.m_bSlopeOn)
            {
                // The tick count restarts for each press, so the faster step is reached again from
                // the start every time.
                this.m_iSlopeOnCount = 0;
                this.tmBtnClick.Enabled = true;
                this.tmBtnClick.Start();
            }
        }
        private void btnSlope_MouseUp(object sender, MouseEventArgs e)
        {
            Console.WriteLine("-->btnSlope_MouseUp");
            // Releasing the button stops the timer and clears the steps and the count, so the next
            // press starts again at a step of 1.
            this.tmBtnClick.Stop();
            this.m_bSlopeOn = false;
            this.m_iStepInclination = 0;
            this.m_iStepRotation = 0;
            this.m_iSlopeOnCount = 0;
        }

        //--- AtentionCloseButton---
        private void btnAtentionClose_Click(object sender, EventArgs e)
        {
            Console.WriteLine("-->btnAtentionClose_Click");
            pnlAtention_SetVisible(false, "", null);
        }
        
        //--- Event ---
        private void clsFileInfo_OnTrance(clsFileInfo.clsFileInfoEventArg e)
        {
            // m_bTrace stays set for the whole command, so tmDraw_Tick and the log-axis check
            // boxes return early until fReceiveCommand finishes.
            this.m_bTrace = true;

            string sLog = "";
            // For an OutputData command with point 1.5 and two files the log reads "OnTrace -->
            // Cmd=…, Pt=1.5, File=2", with the command text from fGetCommandString.
            string sCommand = fGetCommandString(e.Command);
            sLog = "OnTrace --> ";
            sLog += "Cmd=" + sCommand + ", ";
            sLog += "Pt=" + e.Point.ToString() + ", ";
            sLog += "File=" + e.FileList.Length.ToString() + "\r\n";

            // The log write is sent to the UI thread through Invoke and waits for it to finish.
            // When called from btnDebugSend_Click the code is already on the UI thread, and Invoke
            // runs the delegate directly.
            Invoke(new RemoteTraceDelegate(() => txtLog_SetLog(sLog)));

            fReceiveCommand(e.Command, e.Point, e.FileList);

            this.m_bTrace = false; 
        }

        //--- set cmbomit-----
        private void cmbDebugCommand_SetItem()
        {
            // The items are the enum names as text, which is the form getCommandToString receives
            // back in btnDebugSend_Click, plus the extra "Trace Start" entry that is handled
            // separately.
            clsGuiUtil.BeginUpdate(this.cmbDebugCommand);
            this.cmbDebugCommand.Items.Clear();
            this.cmbDebugCommand.Items.Add(emRemoteTraceCommand.CheckFile.ToString());
            this.cmbDebugCommand.Items.Add(emRemoteTraceCommand.OutputData.ToString());
            this.cmbDebugCommand.Items.Add(emRemoteTraceCommand.DrawClosed.ToString());
            this.cmbDebugCommand.Items.Add(emRemoteTraceCommand.DrawStart.ToString());
            this.cmbDebugCommand.Items.Add(emRemoteTraceCommand.DrawStop.ToString());
            this.cmbDebugCommand.Items.Add(emRemoteTraceCommand.Stop.ToString());
            this.cmbDebugCommand.Items.Add(emRemoteTraceCommand.Start.ToString());
            this.cmbDebugCommand.Items.Add("Trace Start");
            clsGuiUtil.EndUpdate(this.cmbDebugCommand);
        }

        //--- CheckBox Log axis X ---
        private void ckbLogX_CheckedChanged(object sender, EventArgs e)
        {
            // Changes are ignored during a trace or an action. The redraw also runs only when the
            // box differs from m_bLogX, so setting the box to match the field does nothing.
            if (this.m_bTrace)
            {
                return;
            }
            if (this.m_bAction)
            {
                return;
            }

            if (this.m_bLogX != this.ckbLogX.Checked)
            {
                this.m_bLogX = this.ckbLogX.Checked;

                pnlAction_SetVisible(true, "Setting ...");
                fLockControl(true);

                fDrawMain();
                fSetMainInfo();

                fLockControl(false);
                pnlAction_SetVisible(false, "");
            }
        }
        //--- CheckBox Log axis Y ---
        private void ckbLogY_CheckedChanged(object sender, EventArgs e)
        {
            // Follows the same guards and redraw steps as the X-axis box, for m_bLogY.
            if (this.m_bTrace)
            {
                return;
            }
            if (this.m_bAction)
            {
                return;
            }

            if (this.m_bLogY != this.ckbLogY.Checked)
            {
                this.m_bLogY = this.ckbLogY.Checked;

                pnlAction_SetVisible(true, "Setting ...");
                fLockControl(true);

                fDrawMain();
                fSetMainInfo();

                fLockControl(false);
                pnlAction_SetVisible(false, "");
            }
        }

        //--- CheckBox-GraphSwitch ---
        private void ckbGraphSwitch_CheckedChanged(object sender, EventArgs e)
        {
            // The flag values are added up from None, so ticking both boxes gives PointPick plus
            // Transmittance. That combined value is what ckbGraphSwitch_Set reads back with its &
            // tests.
            int iSwitch = (int)emGraphSwitch.None;
            if (this.ckbSwitchPointPick.Checked)
            {
                iSwitch += (int)emGraphSwitch.PointPick;
            }
            if (this.ckbSwitchTransmittance.Checked)
            {
                iSwitch += (int)emGraphSwitch.Transmittance;
            }
            this.m_emGraphSwitch = (emGraphSwitch)iSwitch;
            // The point-pick chart is redrawn at once for every box change, with no lock or
            // overlay.
            fDrawPointPick();
        }
        private void ckbGraphSwitch_Set(emGraphSwitch emSwitch)
        {
            // Both handlers are detached while the boxes are set in code, so syncing them does not
            // call fDrawPointPick or recompute m_emGraphSwitch.
            this.ckbSwitchPointPick.CheckedChanged -= ckbGraphSwitch_CheckedChanged;
            this.ckbSwitchTransmittance.CheckedChanged -= ckbGraphSwitch_CheckedChanged;

            clsGuiUtil.BeginUpdate(this.pnlGraphSwitch);

            // Both boxes are cleared first and then ticked from the bits of m_emGraphSwitch, so a
            // bit that is not set always ends unchecked.
            this.ckbSwitchPointPick.Checked = false;
            this.ckbSwitchTransmittance.Checked = false;
            if ((this.m_emGraphSwitch & emGraphSwitch.PointPick) > 0)
            {
                this.ckbSwitchPointPick.Checked = true;
            }
            if ((this.m_emGraphSwitch & emGraphSwitch.Transmittance) > 0)
            {
                this.ckbSwitchTransmittance.Checked = true;
            }

            clsGuiUtil.EndUpdate(this.pnlGraphSwitch);

            this.ckbSwitchPointPick.CheckedChanged += ckbGraphSwitch_CheckedChanged;
            this.ckbSwitchTransmittance.CheckedChanged += ckbGraphSwitch_CheckedChanged;
        }

        //========================================
        // mainChart prev/next
        //----------------------------------------
        #region main chart Prev/Next Event
        private void lblMainPrevNext_MouseEnter(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = this.COLOR_HOVER_STRING;
        }
        private void lblMainPrevNext_MouseLeave(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = this.COLOR_DEF_STRING;
        }
        /// <summary>
        /// Moves the first shown plot by one page of m_iMainPlotMax and clamps it to 0 through
        /// Count-1. With max 10 and 25 files, Next goes 0, 10, 20, then 24, and Prev from 24 goes
        /// to 14. With no data the upper clamp gives -1 and the lower clamp makes it 0.
        /// </summary>
        private void lblMainPrevNext_Click(object sender, EventArgs e)
        {
            int iChIndex = this.m_iShowMainChIndex;
            int iValue = 0;

            fSetStatuslbl("Plot draw ...");

            // A label with any other name leaves the step at 0, so the same page is redrawn.
            switch (((Label)sender).Name)
            {
                case "lblMainPrev":
                    iValue = -1 * this.m_iMainPlotMax;
                    break;
                case "lblMainNext":
                    iValue = this.m_iMainPlotMax;
                    break;
            }

            iChIndex += iValue;
            if (iChIndex >= this.m_arrPlotData.Count)
            {
                iChIndex = this.m_arrPlotData.Count - 1;
            }
            if (iChIndex < 0)
            {
                iChIndex = 0;
            }

            // The index is stored before drawing, because fDrawMain and fSetMainInfo work from
            // m_iShowMainChIndex.
            this.m_iShowMainChIndex = iChIndex;

            pnlAction_SetVisible(true, "Loading ...");

            fDrawMain();
            fSetMainInfo();

            pnlAction_SetVisible(false, "");

            fSetStatuslbl("");
        }
        #endregion

        private void ntbRange_Reset()
        {
            double dMin = 0;
            double dMax = 0;
            // Fills the range boxes with the smallest and largest X across all loaded data, as
            // returned by fGetAllRangeX.
            fGetAllRangeX(ref dMin, ref dMax); // Xの最大最小を取得

            this.ntbRangeStart.Value = (decimal)dMin;
            this.ntbRangeLast.Value = (decimal)dMax;
        }

        //--- Slope set label Text ---
        private void lblSlope_SetText()
        {
            clsGuiUtil.BeginUpdate(this.pnlSlope);
            // The labels show the chart's current angles, so they match the view after each reset
            // or tilt step.
            this.lblInclination.Text = "Inc: " + this.chtMain.ChartAreas[0].Area3DStyle.Inclination.ToString();
            this.lblRotation.Text = "Rot: " + this.chtMain.ChartAreas[0].Area3DStyle.Rotation.ToString();
            clsGuiUtil.EndUpdate(this.pnlSlope);
        }

        //--- total label Text ---
        private void lblTotalPoint_SetText(int iPoint = 0)
        {
            // The value is shown with thousands separators. 1234567 is shown as "Total: 1,234,567"
            // and 0 as "Total: 0", because of the final 0 in the format.
            string sTotalPoint = "Total: " + iPoint.ToString("#,###,###,##0");
            this.lblTotalPoint.Text = sTotalPoint;
        }

        //--- Form size、log 表示設定 ---
        private void form_ShowLog()
        {
            clsGuiUtil.BeginUpdate(this);

            // The form width is FORM_WIDTH, plus the log box width and a 20-pixel gap when the log
            // is shown.
            int iWidth = FORM_WIDTH;
            if (this.m_bLogShow)
            {
                iWidth += this.txtLog.Width + 20;
            }
            this.Width = iWidth;

            // The action overlay is centered across the new form width and vertically within the
            // chart splitter.
            this.pnlAction.Left = (this.Width - this.pnlAction.Width) / 2;
            this.pnlAction.Top = this.splitChart.Top + (this.splitChart.Height - this.pnlAction.Height) / 2;
            this.btnLogClear.Enabled = this.m_bLogShow;

            // The attention panel is pinned 30 pixels from the right edge and 150 pixels above the
            // bottom, so it follows the width change.
            this.pnlAtention.Left = this.Width - 30 - this.pnlAtention.Width;
            this.pnlAtention.Top = this.Height - 150 - this.pnlAtention.Height;

            clsGuiUtil.EndUpdate(this);
        }

        //--- ドキュメント「開く」---
        private void mnOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // File opening is blocked while monitoring.
            if (this.m_bMonitor)
                return;

            string[] arrFile_Sel = null;
            string sErrMsg = "";
            // A successful pick with no files does nothing. A failed pick shows a message only
            // when the selector returned error text, and otherwise returns silently.
            if (clsGuiUtil.selectFileMulti("dat file(*.dat)|*.dat", "", ref arrFile_Sel, ref sErrMsg))
            {
                if (arrFile_Sel.Length == 0)
                {
                    return;
                }
                fSetFileList(arrFile_Sel);
            }
            else if (sErrMsg.Length > 0)
            {
                clsCommonUtil.showMsg(sErrMsg);
            }
        }

        //--- ドキュメント「出力」---
        private void mnOutput3dPlotDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_bMonitor)
                return;

            string sMsg = "";
            if (this.m_arrPlotData.Count > 0)
            {
                int iSelectMode = 0;
                fmOutputSetting fmOutSet = new fmOutputSetting();
                fmOutSet.Text = "Output 3D data";
                fmOutSet.StartPosition = FormStartPosition.CenterParent;

                // If the dialog is not accepted, iSelectMode stays 0, neither output runs and no
                // message is shown.
                if (fmOutSet.ShowDialog() == DialogResult.OK)
                {
                    iSelectMode = fmOutSet.OutputMode;
                }
                fmOutSet.Dispose();
                fmOutSet = null;

                string sOutMsg = "";
                bool bOutput = false;
                // The Graph and Data bits are checked on their own, so either or both outputs can
                // run, each adding its own messages.
                if ((iSelectMode & (int)fmOutputSetting.emSelectMode.Graph) > 0)
                {
                    bOutput = fOutputPlot(ref sOutMsg);
                    if (sOutMsg.Length > 0)
                    {
                        sMsg += sOutMsg;
                    }
                }

                sOutMsg = "";
                bool bOutputData = false;
                if ((iSelectMode & (int)fmOutputSetting.emSelectMode.Data) > 0)
                {
                    bOutputData = fOutput3dData(ref sOutMsg);
                    if (sOutMsg.Length > 0)
                    {
                        sMsg += sOutMsg;
                    }
                }

                // The completion message replaces the gathered messages only when both outputs ran
                // and succeeded; a single selected output shows just its own messages.
                if (bOutput && bOutputData)
                {
                    sMsg = "The output was completed.";
                }
            }
            else
            {
                sMsg = "No data.";
            }

            if (sMsg.Length > 0)
            {
                clsCommonUtil.showMsg(sMsg);
            }
        }
        private void mnOutputPointPickDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_bMonitor)
                return;

            fOutputData();
        }

        //--- ドキュメント→閉じる ---
        private void mnCloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //--- Status Progress set ---
        public void tsProgress_Set(int iMax, int iMin)
        {
            // The progress bar rejects a Value outside Minimum to Maximum, so this range must be
            // set before tsProgress_Update is called with values in it.
            this.tsProgress.Minimum = iMin;
            this.tsProgress.Maximum = iMax;
        }

        //--- Status Progress Visible ---
        private void tsProgress_Visible(bool bVisible)
        {
            this.tsProgress.Visible = bVisible;
        }

        //--- Status Progress Update ---
        private void tsProgress_Update(int iValue)
        {
            this.tsProgress.Value = iValue;
            // Refresh repaints the status strip at once, so progress and status text show while
            // long work keeps the UI thread busy.
            this.sttStatus.Refresh();
        }

        //--- Status Text ---
        private void tsStatus_SetText(string sStatus)
        {
            this.tsStatus.Text = sStatus;
            this.sttStatus.Refresh();
        }

        //--- Timer Dream Start ---
        private void tmDraw_TimeStart()
        {
            if (this.tmDraw.Enabled == false)
            {
                this.tmDraw.Enabled = true;
            }
            this.tmDraw.Start();
        }

        //--- Timer Drwam. ---
        private void tmDraw_Tick(object sender, EventArgs e)
        {
            // An early return during a trace or action happens before Stop, so the timer keeps
            // running and the tick is retried on the next interval.
            bool bDrawStart = true;
            if (this.m_bTrace)
            {
                return;
            }
            if (this.m_bAction)
            {
                return;
            }
            // m_bAction is set and the timer stopped for the whole pass, which also blocks the
            // log-axis boxes and slope buttons until it ends.
            this.m_bAction = true;
            this.tmDraw.Stop();

            // Only every m_iDrawInterval-th tick does the work. With an interval of 5, ticks 1 to
            // 4 only update the count label, and tick 5 draws and resets the count to 0.
            this.m_iDrawCount++;
            lblDrawCount_Set(this.m_iDrawCount);
            if (this.m_iDrawCount.Equals(this.m_iDrawInterval))
            {
                this.m_iDrawCount = 0;
                if (this.m_bOnMonitor && this.CLS_MONITOR != null)
                {
                    // When monitoring is on, the folder files are fed to fReceiveData with the
                    // current point before the draw, so the draw includes them.
                    string[] arrSendFiles = fGetMonitorDirectry();
                    string sMonitor = " -MonitorFile: " + arrSendFiles.Length.ToString();
                    txtLog_SetLog(sMonitor);
                    fReceiveData(this.m_dPoint, arrSendFiles);
                }

                var lstDrawn = this.m_arrOnTraceFile;
                int iCount = lstDrawn.Count;
                fDrawData();

                // The trace file list is cleared only when fDrawData added no entries to it and
                // no new list arrived while drawing. Otherwise the entries stay for the next cycle.
                if (iCount == this.m_arrOnTraceFile.Count && ReferenceEquals(lstDrawn, this.m_arrOnTraceFile))
                {
                    this.m_arrOnTraceFile.Clear();
                }
                lblDrawCount_Set(0, true);

                // Only a drawing tick can stop the timer, when m_bMonitorStop is set; a counting
                // tick always restarts it.
                bDrawStart = !m_bMonitorStop;
            }
            this.m_bAction = false;

            if (bDrawStart)
            {
                tmDraw_TimeStart();
            }
            // The menus are re-enabled after each tick unless monitoring is active.
            if (!this.m_bMonitor)
            {
                fSetMenuEnable(true);
            }
        }
        
        //--- Timer Memory Check ---
        private void tmMemory_Tick(object sender, EventArgs e)
        {
            // Refreshes the memory display on every tick of the memory timer.
            fSetTotalMem("");
        }

        //--- Timer Monitor ---
        private void tmMonitor_Tick(object sender, EventArgs e)
        {
        }

        //--- Timer 傾き送り ---
        private void tmBtnClick_Tick(object sender, EventArgs e)
        {
            // A tick is skipped while a slope step runs. Otherwise the timer is stopped during the
            // step and restarted only if the button is still held, so steps cannot overlap.
            if (this.m_bPrcAction)
            {
                return;
            }
            this.tmBtnClick.Stop();
            this.m_bPrcAction = true;

            Console.WriteLine("tmBtnClick_Tick");

            this.m_iSlopeOnCount += 1;
            // On the fifth repeat the step is multiplied by 5 once and stays there. Holding Up
            // moves inclination by -1 per tick until then and by -5 after.
            if (this.m_iSlopeOnCount == 5)
            {
                this.m_iStepInclination = this.m_iStepInclination * 5;
                this.m_iStepRotation = this.m_iStepRotation * 5;
            }

            fSetChartMainSlope(this.m_iStepInclination, this.m_iStepRotation);

            this.m_bPrcAction = false;
            if (this.m_bSlopeOn)
            {
                tmBtnClick.Start();
            }
        }

        //--- Form Dispose ---
        protected override void Dispose(bool disposing)
        {
            // The designer's components are disposed only on an explicit dispose, and the base
            // form is always disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

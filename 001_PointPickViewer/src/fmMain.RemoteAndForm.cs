/*
 * Receives integer commands from a remote tracing peer and carries out the matching form actions,
 * plus the form-level output, status, grid, label and mouse handling around them. Apart from
 * storing received data, each command action is run through Invoke, so it executes on the form's
 * UI thread; CMD_LOAD_DATA instead writes the point and file list straight into fields that
 * fSetPointData reads later. The three output paths (plot image, average point data and 3D data)
 * share one status pattern: fSetStatuslbl records a base message, and fSetStatusDone or
 * fSetStatusInterrupt appends the outcome to it. The remaining handlers keep grids, labels, panels
 * and chart mouse state in step with m_arrPlotData and m_cPointData. Closing the form offers one
 * last save before its references are released.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Imaging;

using System.Threading;

using System.Windows.Forms.DataVisualization.Charting;

using clsImgAggrPrj;
using RemoteTrance;

namespace PointPickViewer {
    public partial class fmMain : Form {

        //---------------------------------------
        // TcpSendReceive
        //---------------------------------------
        private void fReceiveCommand(int iCommand, double dPoint, string[] arrFile) {

            // The integer is cast straight to the enum, so a value with no matching case falls
            // through the switch and nothing happens. CMD_END_PLOT is accepted but also does
            // nothing.
            switch ((emRemoteTraceCommand)iCommand) {

                case emRemoteTraceCommand.CMD_EXECUTE :
                    // Invoke blocks until the form's UI thread has run Show, so this handler can
                    // be called from a non-UI thread.
                    Invoke(new RemoteTraceDelegate(this.Show));
                    break;

                case emRemoteTraceCommand.CMD_DATA_CLEAR :
                    remoteFormClose();
                    break;

                case emRemoteTraceCommand.CMD_LOAD_DATA :
                    // The data is stored here without Invoke, and the drawing timer is started
                    // only if tmDraw is not already running. This means repeated loads do not
                    // restart monitor mode.
                    fReceiveData(dPoint, arrFile);
                    if (!tmDraw.Enabled) remoteTimerStart();
                    break;

                case emRemoteTraceCommand.CMD_DATA_OUTPUT :
                    remoteDataOutput();
                    break;

                case emRemoteTraceCommand.CMD_DRAW_START :
                    remoteTimerStart();
                    break;

                case emRemoteTraceCommand.CMD_REALTIME_MODE_STOP :
                    remoteTimerStop();
                    break;

                case emRemoteTraceCommand.CMD_DRAW_DATA:
                    remoteDrawData();
                    break;

                case emRemoteTraceCommand.CMD_END_PLOT:
                    break;

            }

        }

        /// <summary>
        /// Returns null when no monitor object exists, so callers must handle a null array as well
        /// as an empty one.
        /// </summary>
        private String[] fGetMonitorDirectry() {
            String[] sDirectry = null;
            if (CLS_MONITOR != null) {
                sDirectry = CLS_MONITOR.getFileList();
            }
            return sDirectry;
        }

        private void fReceiveData(double dPoint, string[] arrFile) {
            // Copies the incoming array into a new list, which then replaces the previous file
            // list as a whole. A null array makes the List constructor throw.
            List<string> arrOnTraceFile = new List<string>(arrFile);

            m_arrOnTraceFile = arrOnTraceFile;
            m_dPoint = dPoint;

        }

        private void fSetPointData() {

            // Nothing is rebuilt when neither a received point nor an entry point has been set.
            if (m_dPoint.Equals(0.0) && m_dEntryPoint.Equals(0.0)) return;

            // A non-zero entry point overrides the received point. For example, m_dPoint 1.0 with
            // m_dEntryPoint 2.5 leaves 2.5 in m_dPoint, and that value later goes to ntbPoint.
            // fMonitorStop resets the entry point to 0.0.
            if (!m_dEntryPoint.Equals(0.0)) m_dPoint = m_dEntryPoint;

            int iDataNum = m_arrPlotData.Count;

            if (0 < iDataNum) {

                String sStatus = "Data analysing ...";
                fSetStatuslbl(sStatus);

                // The progress bar's range is the number of plot entries; it is advanced once per
                // entry and then forced to the full count.
                tsProgress_Set(iDataNum, 0);
                tsProgress_Visible(true);

                m_cPointData.clearData();
                for (int i = 0; i < m_arrPlotData.Count; i++) {
                    // Entries for which fGetPointParam returns null are skipped, so m_cPointData
                    // can end up holding fewer items than m_arrPlotData.
                    clsPlotPointParam cParam = fGetPointParam(m_arrPlotData[i]);
                    if (cParam != null) {
                        m_cPointData.addData(cParam);
                    }
                    tsProgress_Update(i);
                }
                tsProgress_Update(iDataNum);

                m_bTransmittanceEnable = fCheckTransmittanceEnable();
                lblTransmittance_SetVisible(m_bTransmittanceEnable);
                ckbSwitchTransmittance.Enabled = m_bTransmittanceEnable;
                // When transmittance is not available, the switch is also unchecked, so it cannot
                // stay on while disabled.
                if (!m_bTransmittanceEnable) ckbSwitchTransmittance.Checked = false;

                sStatus = "";
                fSetStatuslbl(sStatus);

                tsProgress_Visible(false);

                // The cast from double to decimal throws OverflowException for NaN, infinities or
                // values beyond decimal's range.
                ntbPoint.Value = (decimal)m_dPoint;

            }

        }

        /// <summary>
        /// Appends to the last message set through fSetStatuslbl, so fSetStatuslbl must be called
        /// first. For example, "Data outputting ..." becomes "Data outputting ... interrupted.".
        /// </summary>
        public void fSetStatusInterrupt() {
            String sStatus = m_sStatusMsg + " interrupted.";
            tsStatus_SetText(sStatus);
        }

        public void fSetStatusDone() {
            String sStatus = m_sStatusMsg + " Done.";
            tsStatus_SetText(sStatus);
        }

        /// <summary>
        /// Stores the message as the base that fSetStatusDone and fSetStatusInterrupt append to.
        /// Passing "" clears both the status text and that base.
        /// </summary>
        public void fSetStatuslbl(String sMsg) {
            m_sStatusMsg = sMsg;
            tsStatus_SetText(m_sStatusMsg);
        }

        private void fSetTotalMem(string def = "") {

            tsMem.Text = "TotalMemory: ";

            // An empty argument shows the live memory figure; any other text is shown in its
            // place.
            if (def.Length.Equals(0)) {
                tsMem.Text += clsCommonUtil.getMemoryInfo() + " byte.";
            } else {
                tsMem.Text += def;
            }
            // Outside debug mode the label is always emptied, whatever was built above.
            if (!m_bDebug) tsMem.Text = "";

        }

        private String fGetCommandString(int iCommand) {
            String sCommand = "Unknown";
            emRemoteTraceCommand emCommannd = emRemoteTraceCommand.CMD_UNKNOWN;
            try {
                // Casting an int to an enum does not throw in C#, so an undefined value such as 99
                // returns its digits, "99", rather than "Unknown".
                emCommannd = (emRemoteTraceCommand)iCommand;
                sCommand = emCommannd.ToString();
            } catch (Exception er) {
                Console.WriteLine("Err: fGetCommandString " + er.Message);
            }
            return sCommand;
        }

        /// <summary>
        /// Returns true only when the capture dialog ends with OK and the chart image is saved. On
        /// a cancel or a failure, retErr receives a "[image]"-prefixed line.
        /// </summary>
        private bool fOutputPlot(ref string retErr) {

            bool bRet = false;
            string sRet = "";

            fSetStatuslbl("Plot outputting ...");

            pnlAction_SetVisible(true, "Plot loading...");
            // The dialog is seeded with the chart's current size. The busy panel is shown only
            // while the dialog is constructed and is hidden before the dialog opens.
            fmCaptureSetting fm = new fmCaptureSetting(new Point(chtMain.Size.Width, chtMain.Size.Height), chtMain);
            pnlAction_SetVisible(false);
            DialogResult dlgResult = fm.ShowDialog();
            Point pCaptureSize = new Point();
            string sFile = "";
            int iFontSize = 0;
            bool bCaptuteRealy = false;

            bRet = false;
            if (dlgResult.Equals(DialogResult.OK)) {
                pCaptureSize = new Point(fm.CaptureSize.X, fm.CaptureSize.Y);
                sFile = fm.SaveFile;
                iFontSize = fm.FontSize;
                bCaptuteRealy = true;
            } else {
                sRet += "[image] The output was Interrupted." + Environment.NewLine;
            }
            // The dialog is disposed before capturing; its size, file and font values have already
            // been copied into locals.
            fm.Dispose();
            fm = null;

            if (bCaptuteRealy) {
                String sOutput = "";
                bRet = fCapturePlot(sFile, pCaptureSize, iFontSize, ref sOutput);
                // A capture failure replaces sRet rather than appending to it. Only one error line
                // is ever returned.
                if (!bRet) sRet = "[image] " + sOutput + Environment.NewLine;
            }

            if (bRet) {
                fSetStatusDone();
            } else {
                fSetStatusInterrupt();
            }

            retErr = sRet;

            return bRet;

        }

        /// <summary>
        /// Renders the control at its current size and saves it to the file, choosing the image
        /// format from the file extension.
        /// </summary>
        private void fSaveControlImage(Control c, String file) {

            int width = c.Size.Width;
            int height = c.Size.Height;
            int img_width = 0;
            int img_height = 0;

            ImageFormat format = ImageFormat.Jpeg;
            // An extension that does not exactly match one of the three strings below keeps the
            // JPEG default.
            String ext = clsImgAggrPrj.clsCommonUtil.getFileExtension(file);

            if (ext.Equals(".jpg")) {
                format = ImageFormat.Jpeg;
            } else if (ext.Equals(".png")) {
                format = ImageFormat.Png;
            } else if (ext.Equals(".bmp")) {
                format = ImageFormat.Bmp;
            }

            Bitmap bmp = new Bitmap(width, height);
            // DrawToBitmap paints the control as it currently appears, so the caller must resize
            // the control before calling.
            c.DrawToBitmap(bmp, new Rectangle(0, 0, width, height));
            img_width = bmp.Width;
            img_height = bmp.Height;

            // The snapshot is drawn onto a second bitmap that is first filled with white, so any
            // transparent areas come out white in the saved file. The offset addHeight is 0, so
            // the image is copied at its original position.
            Bitmap img = new Bitmap(img_width, img_height);

            int addHeight = 0;
            using (Graphics g = Graphics.FromImage(img)) {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.FillRectangle(Brushes.White, 0, 0, img_width, img_height);
                g.DrawImage(bmp, 0, addHeight, width, height);
            }

            img.Save(file, format);

            bmp.Dispose();
            img.Dispose();

            bmp = null;
            img = null;

        }

        /// <summary>
        /// Temporarily resizes chtMain and enlarges its axis fonts, saves it through
        /// fSaveControlImage, then restores its layout in finally. Any exception becomes a false
        /// result with the exception's message in retErr.
        /// </summary>
        private bool fCapturePlot(String sFile, Point pSize, int iFontSize, ref String retErr) {

            bool bRet = false;
            String sRet = "";
            int iWidth = chtMain.Size.Width;
            int iHeight = chtMain.Size.Height;
            DockStyle dockTemp = chtMain.Dock;
            Font fTemp = null;

            try {

                // BeginUpdate is inside the try, so the matching EndUpdate in finally runs on both
                // success and failure.
                clsGuiUtil.BeginUpdate(chtMain);

                chtMain.AntiAliasing = AntiAliasingStyles.All;

                // While the chart is docked, its size is controlled by the parent. Undocking lets
                // the explicit Width and Height below take effect.
                chtMain.Dock = System.Windows.Forms.DockStyle.None;
                iWidth = chtMain.Size.Width;
                iHeight = chtMain.Size.Height;
                chtMain.Width = pSize.X;
                chtMain.Height = pSize.Y;

                // The X-axis label font is saved before the new font is created. If the Font
                // constructor throws, for example for a font size of 0, which is not a valid size,
                // the finally block still has a font to restore.
                fTemp = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;

                // The same font object is shared by the labels and titles of both axes.
                chtMain.ChartAreas[0].AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", (float)iFontSize, FontStyle.Regular);
                chtMain.ChartAreas[0].AxisY.LabelStyle.Font = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;
                chtMain.ChartAreas[0].AxisX.TitleFont = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;
                chtMain.ChartAreas[0].AxisY.TitleFont = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;

                fSaveControlImage(chtMain, sFile);

                bRet = true;

            } catch (Exception er) {
                bRet = false;
                sRet = er.Message;
            } finally {

                // The size is restored to the values read before resizing, then Dock is set back.
                chtMain.Width = iWidth;
                chtMain.Height = iHeight;
                chtMain.Dock = dockTemp;

                if (fTemp != null) {
                    chtMain.ChartAreas[0].AxisX.LabelStyle.Font = fTemp;
                    chtMain.ChartAreas[0].AxisY.LabelStyle.Font = fTemp;
                    chtMain.ChartAreas[0].AxisX.TitleFont = fTemp;
                    chtMain.ChartAreas[0].AxisY.TitleFont = fTemp;
                }

                // Anti-aliasing is turned on only for the saved image and switched off afterwards.
                chtMain.AntiAliasing = AntiAliasingStyles.None;

                clsGuiUtil.EndUpdate(chtMain);
            }

            retErr = sRet;

            return bRet;

        }

        /// <summary>
        /// Writes the average point data to a .dat file chosen by the user, and always reports the
        /// outcome in a message box. With no point data it returns before the status text is
        /// touched.
        /// </summary>
        private void fOutputData() {

            if (m_cPointData == null || (0 == m_cPointData.arrData.Length)) {
                clsCommonUtil.showMsg("No data.", MessageBoxButtons.OK);
                return;
            }

            fSetStatuslbl("Data outputting ...");

            bool bOut = true;
            string sDate = "";
            string[] sLine = null;
            string sMsg = "";
            string sOutputErr = "";

            //Save dat
            string sExt = "dat";

            string sFilter = "dat file(*.dat)|*.dat";
            string sTitle = "Save average point pick data";

            string sSaveFile = clsGuiUtil.getSaveFile(sFilter, sExt, sTitle);

            // An empty path from the save dialog counts as a cancel.
            if (0 < sSaveFile.Length) {

                // Transmittance availability is checked again here, just before writing, so its
                // current state is used for this output.
                m_bTransmittanceEnable = fCheckTransmittanceEnable();

                //Date
                sDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");
                //Head
                sLine = fGetOutputHeaderLine(m_cPointData, sDate);
                //Data
                sOutputErr = "";
                if (fSaveOutputData(sSaveFile, sLine, m_cPointData, ref sOutputErr)) {
                    m_stLastOutput = new stFileInfo(sSaveFile, sDate);
                    sMsg = "The output was completed.";
                } else {
                    // The header and data writers report their errors through sOutputErr, and that
                    // text becomes the message shown below.
                    sMsg += sOutputErr + Environment.NewLine;
                    bOut = false;
                }

            } else {
                bOut = false;
                sMsg = "The output was Interrupted.";
            }

            clsCommonUtil.showMsg(sMsg, MessageBoxButtons.OK);

            if (bOut) {
                fSetStatusDone();
            } else {
                fSetStatusInterrupt();
            }

        }

        /// <summary>
        /// Same flow as fOutputData, but the header comes from m_cPointData while the rows come
        /// from every entry in m_arrPlotData. No message box is shown: errors are returned in
        /// retErr with a "[data]" prefix.
        /// </summary>
        private bool fOutput3dData(ref String retErr) {

            bool bRet = false;
            string sRet = "";

            fSetStatuslbl("Data outputting ...");

            // Success is assumed from the start and is cleared on a cancel or a write failure.
            bRet = true;
            string sDate = "";
            string[] sLine = null;
            string sMsg = "";

            //Save dat
            string sExt = "dat";

            string sFilter = "dat file(*.dat)|*.dat";
            string sTitle = "Save 3d plot data";

            string sSaveFile = clsGuiUtil.getSaveFile(sFilter, sExt, sTitle);

            if (0 < sSaveFile.Length) {
                //Date
                sDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");
                //Head
                sLine = fGetOutput3dHeaderLine(m_cPointData, sDate);
                //Data
                sMsg = "";
                if (!fSaveOutput3dData(sSaveFile, sLine, m_arrPlotData.ToArray(), ref sMsg)) {
                    sRet += "[data] " + sMsg + Environment.NewLine;
                    bRet = false;
                }
            } else {
                bRet = false;
                sRet += "[data] The output was Interrupted." + Environment.NewLine;
            }

            if (bRet) {
                fSetStatusDone();
            } else {
                fSetStatusInterrupt();
            }

            retErr = sRet;

            return bRet;
        }

        /// <summary>
        /// The question is shown on the UI thread, and the remote caller waits until the user has
        /// answered.
        /// </summary>
        private void remoteDataOutput() {
            Invoke(new RemoteTraceDelegate(fComfirmOutputData));
        }

        /// <summary>
        /// Asks whether to save only when point data exists. Only Yes starts fOutputData; No and
        /// Cancel both leave without saving.
        /// </summary>
        private void fComfirmOutputData() {
            if (m_cPointData != null && 0 < m_cPointData.arrData.Length) {
                String sDate = DEF_STR;
                String sFileName = DEF_STR;

                // An empty date means nothing has been saved yet, so "none" is shown. A file name
                // is listed only when a previous output recorded one.
                if (0 < m_stLastOutput.sDate.Length) {
                    sDate = m_stLastOutput.sDate;
                    if (0 < m_stLastOutput.sFileName.Length) {
                        sFileName = m_stLastOutput.sFileName;
                    }
                } else {
                    sDate = "none";
                    sFileName = "";
                }

                string sMsg = "Do you want to save it?" + Environment.NewLine + Environment.NewLine;

                sMsg += "- Last output: " + sDate + Environment.NewLine;
                if (0 < sFileName.Length) {
                    sMsg += "- FileName: " + sFileName + Environment.NewLine;
                }

                DialogResult dlgResult = clsCommonUtil.showMsg(sMsg, MessageBoxButtons.YesNoCancel);
                if (dlgResult.Equals(DialogResult.Yes)) {
                    fOutputData();
                }

            }
        }

        private void fCloseForm() {
            Close();
        }

        //remote command
        private void fMonitorStart() {

            m_bMonitorStop = false;

            btnOutput.Enabled = false;
            btn3dOutput.Enabled = false;
            dgvFileList.AllowDrop = false;

            m_bMonitor = true;
            fSetMenuEnable(false);

            fSetTitleStatus("Monitor");

            tmDraw_TimeStart();

        }
        /// <summary>
        /// Re-enables the output buttons and dropping, and clears m_dEntryPoint so that
        /// fSetPointData falls back to the received point.
        /// </summary>
        private void fMonitorStop() {

            m_bMonitorStop = true;
            btnOutput.Enabled = true;
            btn3dOutput.Enabled = true;
            dgvFileList.AllowDrop = true;

            m_bMonitor = false;

            m_dEntryPoint = 0.0;

            fSetTitleStatus("");

        }

        private void fSetMenuEnable(bool bEnable) {

            // IndexOf returns -1 when the item is not in the File menu, so the guard skips missing
            // items instead of throwing.
            int iItemIndex = fileToolStripMenuItem.DropDownItems.IndexOf(openToolStripMenuItem);
            if (0 <= iItemIndex) fileToolStripMenuItem.DropDownItems[iItemIndex].Enabled = bEnable;

            iItemIndex = fileToolStripMenuItem.DropDownItems.IndexOf(outputToolStripMenuItem);
            if (0 <= iItemIndex) fileToolStripMenuItem.DropDownItems[iItemIndex].Enabled = bEnable;

        }

        /// <summary>
        /// Each of these wrappers runs its target through Invoke, which executes it on the UI
        /// thread and blocks the calling thread until it returns.
        /// </summary>
        private void remoteFormClose() {
            Invoke(new RemoteTraceDelegate(fCloseForm));
        }
        private void remoteTimerStart() {
            Invoke(new RemoteTraceDelegate(fMonitorStart));
        }
        private void remoteTimerStop() {
            Invoke(new RemoteTraceDelegate(fMonitorStop));
        }
        private void remoteDrawData() {
            Invoke(new RemoteTraceDelegate(fDrawData));
        }

        private void fmMain_FormClosing(object sender, FormClosingEventArgs e) {

            // The timers are stopped first, so periodic drawing and memory updates do not run
            // while the save question below is open.
            tmDraw.Stop ();
            tmMemory.Stop();

            // The answer only decides whether to save: this handler never sets e.Cancel, so
            // closing continues in every case.
            fComfirmOutputData();

            fSetStatuslbl("Form Closing ...");

        }

        private void fmMain_FormClosed(object sender, FormClosedEventArgs e) {

            String sDebugMsg = "";

            sDebugMsg = "-->fmMain_FormClosed";
            Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + sDebugMsg);

            // Drops the references to the point data and the server and monitor objects, and
            // switches off all three timers, so no timer tick runs against a closed form.
            m_cPointData = null;

            if (CLS_SERVER != null) {
                CLS_SERVER = null;
            }

            tmDraw.Enabled = false;
            tmMemory.Enabled = false;
            tmMonitor.Enabled = false;

            if (dgvDebugSendData != null) {
                // Each grid is disposed and then set to null, so any later code can test it for
                // null before using it.
                dgvDebugSendData.Dispose();
                dgvDebugSendData = null;
            }
            if (dgvColorTable != null) {
                dgvColorTable.Dispose();
                dgvColorTable = null;
            }
            if (dgvFileList != null) {
                dgvFileList.Dispose();
                dgvFileList = null;
            }

            if (CLS_MONITOR != null) {
                CLS_MONITOR = null;
            }
        }

        private void fmMain_Shown(object sender, EventArgs e) {

            pnlAction_SetVisible(false);
            pnlAtention_SetVisible(false);

        }

        private void pnlSlope_SetVisible(bool bVisible) {
            // The slope panel is forced hidden whenever there is no plot data, whatever the caller
            // asked for.
            if (0 == m_arrPlotData.Count) bVisible = false;
            pnlSlope.Visible = bVisible;
            pnlSlope.Enabled = bVisible;
        }

        private void pnlAction_SetVisible(bool bVisible, String sMessage = "") {
            String sMsg = "Drawing ...";
            if (0 < sMessage.Length) sMsg = sMessage;
            lblActionMessage.Text = sMsg;
            // Centres the message label horizontally. For example, a panel 300 wide and a label
            // 100 wide give Left = 100.
            lblActionMessage.Left = (int)((pnlAction.Width - lblActionMessage.Width) / 2);
            pnlAction.Visible = bVisible;
            // DoEvents handles pending window messages so the panel change paints immediately,
            // before the caller's blocking work, such as building the capture dialog, begins.
            Application.DoEvents();
        }

        private void pnlAtention_SetVisible(bool bVisible, String sTitleMsg = "", String[] arrList = null) {
            String sTitle = "AtentionMessage";
            if (!string.IsNullOrEmpty(sTitleMsg)) sTitle = sTitleMsg;
            lblAtention.Text = sTitle;
            // The grid is cleared first, so row i matches arrList[i]. A null list leaves the grid
            // empty.
            clsGuiUtil.dgv_Clear(dgvAtentionItem);
            if (arrList != null) {
                clsGuiUtil.BeginUpdate(dgvAtentionItem);
                for (int i = 0; i < arrList.Length; i++) {
                    dgvAtentionItem.Rows.Add();
                    dgvAtentionItem.Rows[i].Cells[0].Value = arrList[i];
                }
                clsGuiUtil.EndUpdate(dgvAtentionItem);
            }

            // The close button is enabled only while the panel is shown.
            btnAtentionClose.Enabled = bVisible;

            pnlAtention.Visible = bVisible;
            Application.DoEvents();
        }

        /// <summary>
        /// Starts a left-button drag on the main chart. The start position and the current 3D
        /// inclination and rotation are stored as the baseline, and a second press is ignored while
        /// a drag is already active.
        /// </summary>
        private void chtMain_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button.Equals(MouseButtons.Left)) {
                if (m_bMouseOn) return;
                m_bMouseOn = true;
                m_posMouseCapture = new Point(e.Location.X, e.Location.Y);
                m_iOnInclination = chtMain.ChartAreas[0].Area3DStyle.Inclination;
                m_iOnRotation = chtMain.ChartAreas[0].Area3DStyle.Rotation;

                fGetMsMove(e.Location);
            }

        }

        private void chtMain_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button.Equals(MouseButtons.Left)) {
                if (m_bMouseOn) {
                    // Movement is passed on only once the pointer has left the stored start point;
                    // the start point is not updated here.
                    if (!m_posMouseCapture.Equals(e.Location)) {
                        fGetMsMove(e.Location);
                    }
                }
            }
        }

        private void chtMain_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button.Equals(MouseButtons.Left)) {
                if (m_bMouseOn) m_bMouseOn = false;
            }
        }

        /// <summary>
        /// Ends the drag if the chart loses mouse capture without a left-button release, so
        /// m_bMouseOn cannot remain set.
        /// </summary>
        private void chtMain_MouseCaptureChanged(object sender, EventArgs e) {
            if (m_bMouseOn) {
                Console.WriteLine("--> chtMain_MouseCaptureChanged");
                m_bMouseOn = false;
            }
        }

        private void chtPointPick_MouseClick(object sender, MouseEventArgs e) {

            // Clicks are ignored when there is no point data.
            if (0 == m_cPointData.arrData.Length) return;

            chtPointPick.Focus();

            if (e.Button.Equals(MouseButtons.Left)) {
                try {
                    HitTestResult t = chtPointPick.HitTest(e.X, e.Y);
                    if (t.ChartElementType.Equals(ChartElementType.DataPoint)) {
                        // The clicked point's index is used directly as the row index in
                        // dgvFileList, which selects the matching file and drives
                        // fSelectIndexControl.
                        m_iSelectIndex = t.PointIndex;
                        clsGuiUtil.dgv_ClearSelection(dgvFileList);
                        dgvFileList.Rows[m_iSelectIndex].Selected = true;

                        m_bSelectPlotOn = true;

                        fSelectIndexControl(m_iSelectIndex);

                    }
                } catch (Exception ex) {
                    clsCommonUtil.showMsg("Err chtExcerpt_MouseClick: " + ex.Message, MessageBoxButtons.OK);
                }
            }

        }

        private void dgvFileList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            //DEBUGMODE
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt && (Control.ModifierKeys & Keys.Control) == Keys.Control && (e.KeyData & Keys.D) == Keys.D) {
                if (!m_bDebug) {
                    m_bDebug = true;
                    fSetControlDebug();
                    txtLog_SetLog("DebugMode --> " + m_bDebug.ToString());
                }
            }
        }

        private void dgvDebugSendData_SetAll(string[] arrFile) {

            clsGuiUtil.BeginUpdate(dgvDebugSendData);

            clsGuiUtil.dgv_Clear(dgvDebugSendData);
            for (int i = 0; i < arrFile.Length; i++) {
                dgvDebugSendData.Rows.Add();
                // The ID comes from the row count just after the add, so the IDs are 1-based: the
                // first row gets fGetDataId(1) and the second gets fGetDataId(2).
                dgvDebugSendData.Rows[i].Cells[0].Value = fGetDataId(dgvDebugSendData.Rows.Count);
                dgvDebugSendData.Rows[i].Cells[1].Value = arrFile[i];
            }

            clsGuiUtil.dgv_ClearSelection(dgvDebugSendData);
            clsGuiUtil.EndUpdate(dgvDebugSendData);

        }

        private void dgvColorTable_SetAll() {

            clsGuiUtil.BeginUpdate(dgvColorTable);

            clsGuiUtil.dgv_Clear(dgvColorTable);

            // One row is added per colour-table entry: a sample bitmap followed by the R, G and B
            // values as text.
            if (0 < CLS_COLORTABLE.ColorCount) {
                for (int i = 0; i < CLS_COLORTABLE.ColorCount; i++) {
                    dgvColorTable.Rows.Add();
                    clsColorInfo cInfo = CLS_COLORTABLE.getColorInfo(i);
                    dgvColorTable.Rows[i].Cells[0].Value = fGetSampleBmp(i);
                    dgvColorTable.Rows[i].Cells[1].Value = cInfo.R.ToString();
                    dgvColorTable.Rows[i].Cells[2].Value = cInfo.G.ToString();
                    dgvColorTable.Rows[i].Cells[3].Value = cInfo.B.ToString();
                }
                clsGuiUtil.dgv_ClearSelection(dgvColorTable);
            }

            clsGuiUtil.EndUpdate(dgvColorTable);

        }

        private void dgvFileList_SetAll() {

            clsGuiUtil.BeginUpdate(dgvFileList);

            clsGuiUtil.dgv_Clear(dgvFileList);
            if (0 < m_arrPlotData.Count) {
                for (int i = 0; i < m_arrPlotData.Count; i++) {
                    dgvFileList.Rows.Add();
                    // IDs come from each entry's own Id, not from the row position. The file-count
                    // label is updated only when at least one entry exists.
                    dgvFileList.Rows[i].Cells[0].Value = fGetDataId(m_arrPlotData[i].Id);
                    dgvFileList.Rows[i].Cells[1].Value = m_arrPlotData[i].FileName;
                }
                clsGuiUtil.lblFileNum_SetText(lblFileNum, dgvFileList, dgvFileList.Rows.Count);
            }

            clsGuiUtil.EndUpdate(dgvFileList);

            clsGuiUtil.dgv_ClearSelection(dgvFileList);

        }

        private void dgv_DragEnter(object sender, DragEventArgs e) {
            // Every drop effect is accepted on entry. The drop handlers then ignore anything that
            // is not a file drop.
            e.Effect = DragDropEffects.All;
        }

        private void dgvFileList_DragDrop(Object sender, DragEventArgs e) {

            // ドロップされたのがファイルの場合
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {

                string[] strFileList = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                fSetFileList(strFileList);
            }
        }

        private void dgvDebugSendData_DragDrop(Object sender, DragEventArgs e) {
            // ドロップされたのがファイルの場合
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {

                string[] strFileList = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                List<string> lstFile = new List<string>();
                // Only files with a ".dat" extension are kept; every other dropped file is
                // silently skipped.
                for (int i = 0; i < strFileList.Length; i++) {
                    string sExt = clsCommonUtil.getFileExtension(strFileList[i]);
                    if (sExt.Equals(".dat")) {
                        lstFile.Add(strFileList[i]);
                    }
                }

                List<string> arrFile = new List<string>();
                string sErr = "";
                // If sorting fails, the error is shown and the grid keeps its previous contents.
                if (!clsCommonUtil.sortList(lstFile.ToArray(), ref arrFile, ref sErr)) {
                    clsCommonUtil.showMsg(sErr, MessageBoxButtons.OK);
                    return;
                }

                dgvDebugSendData_SetAll(arrFile.ToArray());

                clsGuiUtil.lblFileNum_SetText(lblDebugFileNum, arrFile.Count);
            }

        }
        private void dgvFileList_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            Console.WriteLine("--> dgvFileList_CellContentClick Index: " + e.RowIndex.ToString() + " RowEnter: " + m_bRowEnter.ToString());
            // When RowEnter has just handled the same click, it has set m_bRowEnter, and this
            // handler skips toggling so the plot is not toggled twice. The flag is always reset at
            // the end, so the next click is handled normally.
            if (!m_bRowEnter) {
                // A content click on the current row, where RowEnter does not fire, toggles the
                // highlighted plot on or off.
                if (m_iSelectIndex.Equals(e.RowIndex)) {
                    m_bSelectPlotOn = !m_bSelectPlotOn; //表示反転
                } else {
                    m_bSelectPlotOn = true;
                }
                if (0 < m_cPointData.arrData.Length) fSelectIndexControl(m_iSelectIndex);
            }
            m_bRowEnter = false;

        }

        private void dgvFileList_RowEnter(object sender, DataGridViewCellEventArgs e) {

            Console.WriteLine("--> dgvFileList_RowEnter Index: " + e.RowIndex.ToString());

            if (0 < m_arrPlotData.Count) {

                clsGuiUtil.BeginUpdate(dgvFileList);

                int iFileListSelectIndex = e.RowIndex;
                m_iSelectIndex = iFileListSelectIndex;

                // Entering the same row as the previous selection toggles the highlight; entering
                // a different row always turns it on.
                if (m_iSelectIndex.Equals(m_iSelectBefIndex)) {
                    m_bSelectPlotOn = !m_bSelectPlotOn; //表示、非表示反転
                } else {
                    m_bSelectPlotOn = true;
                }

                if (0 < m_cPointData.arrData.Length) fSelectIndexControl(m_iSelectIndex);

                // Marks that this row change has been handled, for the CellContentClick that may
                // follow.
                m_bRowEnter = true;

                clsGuiUtil.EndUpdate(dgvFileList);

            }

        }

        private void lblDrawCount_Set(int iCount, bool bDef = false) {
            String sCount = DEF_STR;
            // Shows the number of ticks left before the next draw. For example, m_iDrawInterval 10
            // and iCount 3 give 7.0 before formatting. Refresh repaints the panel at once, so the
            // countdown updates while drawing is in progress.
            if (!bDef) sCount = ((double)(m_iDrawInterval) - (double)(iCount)).ToString(clsCommonUtil.getFormatToString(0));
            lblDrawCount.Text = sCount;
            splitChart.Panel2.Refresh();
        }

        private void lblH_Q_SetText(emOutputType emType, bool bDef = false) {
            String sKind = DEF_STR;
            if (!bDef) {
                // An UNKNOWN output type, like bDef, leaves the default text in place.
                if (!emType.Equals(emOutputType.UNKNOWN)) {
                    sKind = fGetOutputTypeString(emType) + ":";
                }
            }
            lblH_Q.Text = sKind;
        }

        private void lblQI_SetText(double dValue, bool bQ, bool bDef = false) {
            String sData = DEF_STR;
            Label lblControl = null;
            Label lblH_Control = null;
            if (bQ) {
                lblControl = lblQ;
                lblH_Control = lblH_Q;
            } else {
                lblControl = lblI;
                lblH_Control = lblH_I;
            }
            if (!bDef) sData = dValue.ToString(clsCommonUtil.getFormatToString(17));
            lblControl.Text = sData;
            // Places the value to the right of its header, separated by NUM_CHT_MAIN_STEP. For
            // example, a header with Left 10 and Width 40 puts the value at 50 plus that step.
            lblControl.Left = lblH_Control.Left + lblH_Control.Width + NUM_CHT_MAIN_STEP;

            lblControl = null;
            lblH_Control = null;
        }

        private void lblTransmittance_SetVisible(bool bVisible) {
            lblH_Transmittance.Visible = bVisible;
            lblTransmittance.Visible = bVisible;
        }
        private void lblTransmittance_SetText(double dTransmittance, bool bDef = false) {
            String sData = DEF_STR;
            if (!bDef) sData = dTransmittance.ToString(clsCommonUtil.getFormatToString(5));
            lblTransmittance.Text = sData;
            lblTransmittance.Left = (lblH_Transmittance.Left + lblH_Transmittance.Width + NUM_CHT_MAIN_STEP);
        }

        private void lblPlotMax_SetText(int iNum) {
            lblPlotMax.Text = iNum.ToString();
        }

        private void lblRangeX_SetText(clsDblRange cRange, bool bDef) {
            String sRange = DEF_STR;
            // The range is shown only when both bounds pass checkDoubleValueEnable; otherwise the
            // default text stays.
            if (!bDef && clsCommonUtil.checkDoubleValueEnable(cRange.Min) && clsCommonUtil.checkDoubleValueEnable(cRange.Max)) {
                sRange = cRange.Min.ToString(clsCommonUtil.getFormatToString(5)) + " - " + cRange.Max.ToString(clsCommonUtil.getFormatToString(5));
            }
            lblRangeX.Text = sRange;
        }

        private void txtLog_SetLog(String sLog) {
            string sTime = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.fff");
            // A newline is added only if the message contains none anywhere, not only at the end.
            // New entries are put in front, so the newest line appears at the top.
            if (sLog.IndexOf(Environment.NewLine) < 0) sLog += Environment.NewLine;
            txtLog.Text = sTime + " " + sLog + txtLog.Text;
        }

        private void txtDebug_SetLog(string sLog) {
            string sTime = "";
            sTime = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.fff");
            // Same prepend rule as txtLog_SetLog, applied to the debug text box.
            if (sLog.IndexOf(Environment.NewLine) < 0) sLog += Environment.NewLine;
            txtDebug.Text = sTime + " " + sLog + txtDebug.Text;
        }

    }
}

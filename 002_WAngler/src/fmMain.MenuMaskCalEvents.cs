/*
 * Handles the main window's menus, tab switching and the Mask and Calibration tab controls.
 * Loading an image through the draw button sizes two boolean mask arrays, indexed [x, y], from the
 * first image: m_bArrMskTmpValueSet, filled from thresholds and rectangles, and
 * m_bArrMskTmpDrawingSet, filled from the paint editor. The set and paint handlers each push both
 * arrays into uclPict and redraw them in gold before the save handler writes the mask out. The
 * rectangle list ARR_MASK_RANGE must stay in the same order as the rows of dgvMskRange. The tools
 * menu starts external programs and keeps their process IDs so a later click can bring an existing
 * window forward, and CLS_SETUP.AUTORUN_ON blocks most menu actions and tab changes.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using clsImgAggrPrj;

namespace WAngler
{
    public partial class fmMain : clsInvisibleForm
    {
        /// <summary>
        /// Shared handler that enables the control tied to a check box or radio button whenever it
        /// is checked and disables it when it is unchecked; it works only for the sender names
        /// listed in the switch, because any other name leaves ctrlEnable null.
        /// </summary>
        private void ckb_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both CheckBox and RadioButton derive from Control, so the name can be read before
            // the concrete type is known and cast in the matching case.
            Control ctrl = (Control)sender;
            Control ctrlEnable=null;
            bool bEnable = false;

            CheckBox cb = null;
            RadioButton rb = null;

            switch (ctrl.Name)
            {
                case "ckbMskLess0":
                    ctrlEnable = pnlMskInc;
                    cb = (CheckBox)ctrl;
                    bEnable = cb.Checked;
                    break;
                case "ckbMskGreater":
                    ctrlEnable = ntbMskGreater;
                    cb = (CheckBox)ctrl;
                    bEnable = cb.Checked;
                    break;
                case "ckbMskRange":
                    ctrlEnable = pnlMskRange;
                    cb = (CheckBox)ctrl;
                    bEnable = cb.Checked;
                    break;
                case "ckbRefDisplay":
                    ctrlEnable = btnRefRedraw;
                    cb = (CheckBox)ctrl;
                    bEnable = cb.Checked;
                    break;
                case "ckbAveMask":
                    ctrlEnable = pnlAveMaskFile;
                    cb = (CheckBox)ctrl;
                    bEnable = cb.Checked;
                    break;
                case "ckbPrcAllAve":
                    ctrlEnable = pnlPrcAllAve;
                    cb = (CheckBox)ctrl;
                    bEnable = cb.Checked;
                    break;
                case "ckbNormlize":
                    ctrlEnable = grpAveNormlize;
                    cb = (CheckBox)ctrl;
                    bEnable = cb.Checked;
                    break;
                // A radio button raises CheckedChanged both when it becomes checked and when it
                // loses the check to its partner, so each radio's own panel follows its state.
                case "rdbUseFactor":
                    ctrlEnable = pnlUseFactor;
                    rb = (RadioButton)ctrl;
                    bEnable = rb.Checked;
                    break;
                case "rdbUseFile":
                    ctrlEnable = grpUseFile;
                    rb = (RadioButton)ctrl;
                    bEnable = rb.Checked;
                    break;
            }
            ctrlEnable.Enabled = bEnable;
        }

        /// <summary>
        /// The shared handler runs first so grpAveNormlize already has its new Enabled state when
        /// ctrlAveDark_SetEnabled re-evaluates the dark controls.
        /// </summary>
        private void ckbNormlize_CheckedChanged(object sender, EventArgs e)
        {
            ckb_CheckedChanged(sender, e);
            ctrlAveDark_SetEnabled();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<String> list = new List<String>();
            String sTmp = "";

            sTmp = "Created by Example Developers ";
            list.Add(sTmp);

            sTmp = "Copyright (C) Example Research Lab, 2015 - ";
            list.Add(sTmp);
            
            // The about dialog receives the log, colour setting, application name, version and the
            // credit lines as an array.
            fmAbout f = new fmAbout(CLS_LOG, COLOR_SETTING_STRING, APPLICATION, VERSION, list.ToArray());
            f.Text = "About";
            f.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly.
            f.Dispose();
        }

        /// <summary>
        /// Starts or brings forward the custom tool whose slot number is the numeric suffix of the
        /// menu item name; that number indexes both m_arrToolMenuItemPid and the CustomFunc list in
        /// the system configuration.
        /// </summary>
        private void toolsMenuItem_Click(object sender, EventArgs e)
        {
            // During automatic runs the tool menu does nothing.
            if (CLS_SETUP.AUTORUN_ON)
            {
                return;
            }

            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            String tsmiName = tsmi.Name;
            // For example, "toolsMenuItem2" leaves "2", which parses to index 2; a suffix that
            // does not parse as a number skips all the work below.
            String strIndex = tsmiName.Replace("toolsMenuItem", "");
            int iIndex = -1;

            if (Int32.TryParse(strIndex, out iIndex))
            {
                bool bStartFlg = false;
                
                // A stored PID reported as running still needs a Process object; when getProcess
                // returns null the tool is treated as gone and started again, otherwise its main
                // window is activated instead of starting a second copy.
                if (clsCommonUtil.checkProcessByPid(m_arrToolMenuItemPid[iIndex]))
                {
                    Process p = clsCommonUtil.getProcess(m_arrToolMenuItemPid[iIndex]);
                    if (p == null)
                    {
                        bStartFlg = true;
                    }
                    else
                    {
                        clsCommonUtil.activeProcess(p.MainWindowHandle);
                    }
                }
                else
                {
                    bStartFlg = true;
                }

                if (bStartFlg)
                {
                    Point pStart = this.Location;
                    String sStartupPath = clsCommonUtil.chkPathEnd(Application.StartupPath);
                    String sArg = "";
                    String exe = "";

                    // The executable is resolved relative to the application's startup folder,
                    // with chkPathEnd applied to that folder before the name is appended.
                    sArg = CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.CustomFunc[iIndex].Args;
                    exe = CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.CustomFunc[iIndex].Exe;

                    CLS_LOG.WriteOneLine("-->> " + exe + " Start.", true);

                    String sErrMsg = "";
                    String sGetOut = "";

                    // startProcess writes the new process ID into this slot by reference, which is
                    // what lets the next click find and activate the running tool; on failure its
                    // error text is shown and nothing else changes.
                    if (!(clsCommonUtil.startProcess(sStartupPath + exe, sArg, false, ref m_arrToolMenuItemPid[iIndex], ref sGetOut, ref sErrMsg)))
                    {
                        clsCommonUtil.showMsg(sErrMsg, 0);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same start-or-activate pattern as the custom tools, but for a single viewer whose ID is
        /// kept in m_iPointPickViewerPid.
        /// </summary>
        private void pointPickViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CLS_SETUP.AUTORUN_ON)
            {
                return;
            }

            bool bStartFlg = false;

            if (clsCommonUtil.checkProcessByPid(m_iPointPickViewerPid))
            {
                Process p = clsCommonUtil.getProcess(m_iPointPickViewerPid);
                if (p == null)
                {
                    bStartFlg = true;
                }
                else
                {
                    clsCommonUtil.activeProcess(p.MainWindowHandle);
                }
            }
            else
            {
                bStartFlg = true;
            }

            if (bStartFlg)
            {
                Point pStart = this.Location;
                String sStartupPath = clsCommonUtil.chkPathEnd(Application.StartupPath);
                String sArg = "";

                // The argument string is, for example, "External=false Debug=False" when debugging
                // is off, because bool.ToString yields "True" or "False".
                sArg = "External=false";
                sArg += " Debug=" + m_bDebug.ToString();


                CLS_LOG.WriteOneLine("-->> PointPickViewer.exe Start.", true);

                String sErrMsg = "";
                String sGetOut = "";

                if (!(clsCommonUtil.startProcess(sStartupPath + APP_POINTPICKVIEWER, sArg, false, ref m_iPointPickViewerPid, ref sGetOut, ref sErrMsg)))
                {
                    clsCommonUtil.showMsg(sErrMsg, 0);
                    return;
                }
            }

        }

        /// <summary>
        /// Unlike the viewer and the custom tools, this launcher does not check for a running copy:
        /// every click starts a new process and overwrites m_iConfigSettingPid.
        /// </summary>
        private void configCustomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CLS_SETUP.AUTORUN_ON)
            {
                return;
            }

            String sStartupPath = clsCommonUtil.chkPathEnd(Application.StartupPath);
            String sArg = "";
            CLS_LOG.WriteOneLine("-->> ConfigCustom.exe Start.", true);

            // The only argument passed is "debug", and only in debug mode; otherwise the program
            // starts with an empty argument string.
            if(m_bDebug)
            {
                sArg = "debug";
            }

            String sErrMsg = "";
            String sGetOut = "";

            if (!(clsCommonUtil.startProcess(sStartupPath + APP_CONFIG_CUSTOM, sArg, false, ref m_iConfigSettingPid, ref sGetOut, ref sErrMsg)))
            {
                clsCommonUtil.showMsg(sErrMsg, 0);
                return;
            }
        }

        /// <summary>
        /// Opens the modal configuration dialog on the shared setup and log objects; the analysis
        /// notice text and the linkage flags are refreshed only when the dialog returns OK, so a
        /// cancel leaves the window as it was.
        /// </summary>
        private void configSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CLS_SETUP.AUTORUN_ON)
            {
                return;
            }

            fmConf f = new fmConf(CLS_SETUP, CLS_LOG);
            f.Text = "Config Setting";
            DialogResult ret = f.ShowDialog(this);
            f.Dispose();

            if (ret == DialogResult.OK)
            {
                uclCtrlAna.setNoticeText(CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AnalysisMaxPlot);
                fSetLinkageFlg();
            }
        }

        /// <summary>
        /// Runs when the Option menu is clicked, so every entry in its drop-down is enabled or
        /// disabled to match the automatic-run flag at that moment.
        /// </summary>
        private void optionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for(int i = 0 ; i < optionToolStripMenuItem.DropDownItems.Count ; i++)
            {
                optionToolStripMenuItem.DropDownItems[i].Enabled = !CLS_SETUP.AUTORUN_ON;
            }
        }

        private void toolsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first entry of the Tools drop-down follows the automatic-run flag; the
            // other entries keep their current Enabled state.
            toolsToolStripMenuItem.DropDownItems[0].Enabled = !CLS_SETUP.AUTORUN_ON;
        }

        /// <summary>
        /// Switches the visible work area: every back panel and user control is hidden first, then
        /// the setup routine for the chosen tab shows what that tab needs, all between BeginUpdate
        /// and EndUpdate on tabMain.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            String sLogMsg = "tabMain_SelectedIndexChanged --> ";
            clsGuiUtil.BeginUpdate(tabMain);

            pnlDetcBack.Visible = false;
            pnlMskBack.Visible = false;
            pnlCalBack.Visible = false;
            pnlAveBack.Visible = false;

            uclSub1.Visible = false;
            uclSub2.Visible = false;
            uclSub3.Visible = false;
            uclCtrlAna.Visible = false;

            uclPict.Visible = false;
            uclPlt.Visible = false;
            uclAna.Visible = false;
            

            // The selected index is recorded before the per-tab setup runs.
            this.SelectTabIndex = tabMain.SelectedIndex;

            switch (tabMain.SelectedIndex)
            {
                case (int)emTabMainIndex.Detector:
                    fSetTab_Detector();
                    break;

                // Mask and Calibration share one setup routine, which receives the index to tell
                // them apart; the four averaging and subtraction tabs do the same below.
                case (int)emTabMainIndex.Mask:
                case (int)emTabMainIndex.Calibration:
                    fSetTab_MaskCalibration(tabMain.SelectedIndex);
                    break;

                case (int)emTabMainIndex.Averaging:
                case (int)emTabMainIndex.SubAverage:
                case (int)emTabMainIndex.PostSub1:
                case (int)emTabMainIndex.PostSub2:
                    fSetTab_AveSub(tabMain.SelectedIndex);
                    break;

                case (int)emTabMainIndex.Analysis:
                    fSetTab_Analysis();
                    break;

            }

            clsGuiUtil.EndUpdate(tabMain);
            this.Refresh();

            // Casting the index to emTabMainIndex logs the tab's name, for example
            // "tabMain_SelectedIndexChanged --> Mask"; an index with no enum member is logged as
            // its number.
            sLogMsg += ((emTabMainIndex)tabMain.SelectedIndex).ToString();
            CLS_LOG.HandleMessage(sLogMsg, false, true, true);
        }

        /// <summary>
        /// Cancelling the Selecting event keeps the current tab during automatic runs, so
        /// SelectedIndexChanged and its panel rebuilding never fire then.
        /// </summary>
        private void tabMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if(CLS_SETUP.AUTORUN_ON)
            {
                e.Cancel = true;
                return;
            }
        }


        /// <summary>
        /// Saves the current mask after the entry check passes and the user confirms the prompt; a
        /// No answer or a failed check returns before the status label changes.
        /// </summary>
        private void btnMskSave_Click(object sender, EventArgs e)
        {
            String sErrMsg = "";

            if (!fChkMskSaveEntry(ref sErrMsg))
            {
                return;
            }

            if (clsCommonUtil.showMsg("Save Mask Data?", 3) == DialogResult.No)
            {
                return;
            }

            fSetStatuslbl("Mask data saving...");

            String sFilter = "mask file(*.mask)|*.mask";
            String sExtension = "mask";
            String sFileNameParent = txtMskMaskFile.Text;

            // With no mask file named, the default file name comes from the image path passed
            // through getFileNameWithoutExtension with ".mask" appended.
            if (sFileNameParent.Length == 0)
            {
                sFileNameParent = clsCommonUtil.getFileNameWithoutExtension(txtMskImgFile.Text) + ".mask";
            }

            fSaveFile(sender, e, sFilter, sExtension, sFileNameParent);

            fSetStatusDone();
        }
        /// <summary>
        /// Shared by the Mask and Calibration tabs: the sender's name selects which image and mask
        /// text boxes are read, then the image is loaded into uclPict while the buttons and picture
        /// control are locked.
        /// </summary>
        private void btnMskDraw_Click(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            String sImgFile = "";
            String sMaskFile = "";

            TextBox txtImgFile = null;
            String sErrMsg = "";
            // arrExtension stays null and is passed that way to fChkDrawImage.
            String[] arrExtension = null;

            if (ctrl.Name.Equals("btnMskDraw"))
            {
                sImgFile = txtMskImgFile.Text.Trim();
                sMaskFile = txtMskMaskFile.Text.Trim();
                txtImgFile = txtMskImgFile;
            }
            else if (ctrl.Name.Equals("btnCalDraw"))
            {
                sImgFile = txtCalImgFile.Text.Trim();
                sMaskFile = txtCalMaskFile.Text.Trim();
                txtImgFile = txtCalImgFile;
            }

            if (!fChkDrawImage(sImgFile, sMaskFile, this.m_stCalibrationDetector, arrExtension, ref sErrMsg))
            {
                clsCommonUtil.showMsg(sErrMsg, 0);
                return;
            }

            fLockBtn(false, false);

            uclPict.control_Lock(false);

            this.Refresh();
            List<string> list = new List<string>();
            list.Add(sImgFile);

            // The loader takes category data, so the single image path is wrapped in a fresh
            // clsCategoryDataInfo built from a null parent.
            clsCategoryDataInfo cCategory = new clsCategoryDataInfo((clsCategoryDataInfo)null);

            cCategory.setFile(list.ToArray());

            // The reference display check boxes stay disabled while the image loads and are
            // re-enabled only after a successful load with a calibrant selected.
            this.ckbRefDisplay.Enabled      = false;
            this.ckbRefSurveyPoint.Enabled  = false;

            if (!fLoadImage(cCategory, sMaskFile))
            {
                clsCommonUtil.showMsg(CLS_SETUP.CLS_IMG_OPE.ErrMsg, 0);
                // On a failed load the error comes from the image operation object and focus
                // returns to the image path box of the tab that was used.
                txtImgFile.Focus();
            }
            else
            {
                fSetDramImgInfo(sImgFile, sMaskFile);

                //表示確認でならないように、展開終了したら「測定点表示のチェックボックス」を解放します。
                if (cmbCalibrant.SelectedIndex >= 0)
                {
                    this.ckbRefDisplay.Enabled = true;
                    this.ckbRefSurveyPoint.Enabled = true;
                }


                // The geometry fields are reset to black text after a successful load.
                ntbCenterX.ForeColor       = Color.Black;
                ntbCenterY.ForeColor       = Color.Black;
                ntbWaveLength.ForeColor    = Color.Black;
                ntbDistance.ForeColor      = Color.Black;
                ntbHorizontal.ForeColor    = Color.Black;
                ntbVertical.ForeColor      = Color.Black;


                
                fSetMatch(0, true);

                // The first loaded image fixes the mask dimensions; both arrays are recreated
                // here, so any threshold, rectangle or painted mask from a previous image is
                // discarded.
                Int32 iWidth = (Int32)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0].Width;
                Int32 iHeight = (Int32)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0].Height;

                m_bArrMskTmpValueSet = new bool[iWidth, iHeight];
                m_bArrMskTmpDrawingSet = new bool[iWidth, iHeight];

            }

            // Buttons and the picture control are unlocked whether or not the load succeeded.
            fLockBtn(true, false);

            uclPict.control_Lock(true);

            this.Refresh();

        }

        /// <summary>
        /// Lets the user pick an image file for the Mask or Calibration tab, filtered by the
        /// detector's image extension; without a non-empty extension it shows an error instead of
        /// the dialog.
        /// </summary>
        private void btnImgBrowse_Click(object sender, EventArgs e)
        {
            String sTitle = "";
            Button btn = (Button)sender;
            TextBox txtFile = null;
            bool bAllowed = false;

            if (this.m_stCalibrationDetector.sImgExtension == null)
            {
                bAllowed = false;
            }
            else if (this.m_stCalibrationDetector.sImgExtension.Length == 0)
            {
                bAllowed = false;
            }
            else
            {
                bAllowed = true;
            }

            if (bAllowed)
            {
                switch (btn.Name)
                {
                    case "btnMskImgBrowse":
                        txtFile = txtMskImgFile;
                        break;
                    case "btnCalImgBrowse":
                        txtFile = txtCalImgFile;
                        break;
                }

                String sDir = "";

                // The dialog opens in the directory of the path already in the box; an empty box
                // leaves the start directory empty.
                if (txtFile != null)
                {
                    sDir = txtFile.Text.Trim();

                    if (sDir.Length > 0)
                    {
                        sDir = clsCommonUtil.getDirectoryName(sDir);
                    }
                }

                String sExtension = "";
                sExtension = m_stCalibrationDetector.sImgExtension.Trim();

                // An extension of ".tif" produces the filter "tif file(*.tif)|*.tif"; Replace
                // drops every dot only in the label part.
                sTitle = sExtension.Replace(".", "") + " file(*" + sExtension + ")|*" + sExtension;

                String sFile = "";
                String sGetPath = "";

                // The text box is changed only when the user confirms a file; cancelling keeps the
                // old path.
                if (clsGuiUtil.selectFileOne(sTitle, sDir, ref sFile, ref sGetPath))
                {
                    if (txtFile != null)
                    {
                        txtFile.Text = sFile;
                        txtFile.Focus();
                    }
                }
            }
            else
            {
                String sErrMsg = "Please SET the Detector's information.";
                clsCommonUtil.showMsg(sErrMsg, 0);
            }
            btn = null;
            txtFile = null;
        }

        /// <summary>
        /// Picks a .mask file for the Mask, Calibration or Averaging tab, starting in the folder of
        /// the current path; an unknown sender still opens the dialog but writes the result
        /// nowhere.
        /// </summary>
        private void btnMaskBrowse_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            TextBox txtFile = null;
            switch (btn.Name)
            {
                case "btnMskMaskBrowse":
                    txtFile = txtMskMaskFile;
                    break;
                case "btnCalMaskBrowse":
                    txtFile = txtCalMaskFile;
                    break;
                case "btnAveMaskBrowse":
                    txtFile = txtAveMaskFile;
                    break;
            }

            String sTitle = "mask file(*.mask)|*.mask";
            String sDir = "";

            if (txtFile != null)
            {
                sDir = txtFile.Text.Trim();

                if (sDir.Length > 0)
                {
                    sDir = clsCommonUtil.getDirectoryName(sDir);
                }
            }

            String sFile = "";
            String sGetPath = "";

            if (clsGuiUtil.selectFileOne(sTitle, sDir, ref sFile, ref sGetPath))
            {
                if (txtFile != null)
                {
                    txtFile.Text = sFile;
                    txtFile.Focus();
                }
            }
            btn = null;
            txtFile = null;
        }
        /// <summary>
        /// Empties the mask path for the Mask or Calibration tab; the Averaging tab's mask box is
        /// not handled by this handler.
        /// </summary>
        private void btnMaskClear_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            TextBox txtFile = null;
            switch (btn.Name)
            {
                case "btnMskMaskClear":
                    txtFile = txtMskMaskFile;
                    break;
                case "btnCalMaskClear":
                    txtFile = txtCalMaskFile;
                    break;
            }

            if (txtFile != null)
            {
                txtFile.Text = "";
            }
            btn = null;
            txtFile = null;
        }

        /// <summary>
        /// Clears the Mask tab's mask path; a box holding only spaces trims to length zero and is
        /// left unchanged.
        /// </summary>
        private void btnMskMaskClear_Click(object sender, EventArgs e)
        {
            String sFile = txtMskMaskFile.Text.Trim();

            if (sFile.Length > 0)
            {
                txtMskMaskFile.Text = "";
            }
        }

        /// <summary>
        /// Rebuilds the threshold-and-rectangle mask from the current settings and shows it with
        /// the painted mask in gold; the entry check must pass first and its message is shown on
        /// failure.
        /// </summary>
        private void btnMskSet_Click(object sender, EventArgs e)
        {


            String sErrMsg = "";
            if (!fChkMskSetEntry(ref sErrMsg))
            {
                clsCommonUtil.showMsg(sErrMsg, 0);
                return;
            }
            
            uclPict.pnlAction_Show(true);
            MSK_MAIN_IMG = PBX_IMG;
            Int32 iWidth = (Int32)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0].Width;
            Int32 iHeight = (Int32)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0].Height;
            // A new array replaces the previous value mask, so turning a threshold or rectangle
            // off and pressing Set removes its pixels.
            m_bArrMskTmpValueSet = new bool[iWidth, iHeight];
            uclPict.clearTempMask();

            // -999 marks a threshold as off; the below-zero option uses 0 as its limit and passes
            // whether zero itself is included as a separate flag.
            double dMskLess0 = -999;
            double dMskGreater = -999;
            bool bMskSetLess0 = false;

            if (ckbMskLess0.Checked)
            {
                dMskLess0 = 0;
                bMskSetLess0 = ckbMskInclude0.Checked;
            }

            if (ckbMskGreater.Checked)
            {
                dMskGreater = Decimal.ToDouble(ntbMskGreater.Value);
            }

            // makeMaskData is called only when at least one threshold is on, and it fills the
            // array through the ref parameter.
            if (!dMskLess0.Equals(-999) || !dMskGreater.Equals(-999))
            {
                CLS_SETUP.makeMaskData(dMskLess0, dMskGreater, bMskSetLess0, ref m_bArrMskTmpValueSet);
            }

            if (ckbMskRange.Checked)
            {

                // Row i of the grid describes ARR_MASK_RANGE[i], so only rows whose first-column
                // check box is ticked add their rectangle.
                for (Int32 i = 0; i < this.dgvMskRange.Rows.Count; i++)
                {
                    bool bColChk = false;
                    if (this.dgvMskRange[0, i].Value != null) 
                    { 
                        // Writes each row's check cell value to the console when it has one.
                        Console.WriteLine("{0}: {1}", i, this.dgvMskRange[0, i].Value.ToString());    
                    }
                    if (dgvMskRange.Rows[i].Cells[0].Value != null)
                    {
                        // A check cell that was never set holds null and counts as unticked.
                        bColChk = (bool)dgvMskRange.Rows[i].Cells[0].Value;
                    }
                    if (bColChk)
                    {
                        Int32 iCellStX = ARR_MASK_RANGE[i].pStart.X;
                        Int32 iCellStY = ARR_MASK_RANGE[i].pStart.Y;
                        Int32 iCellLastX = ARR_MASK_RANGE[i].pLast.X;
                        Int32 iCellLastY = ARR_MASK_RANGE[i].pLast.Y;
                        Int32 iWidthSamp = (Int32)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0].Width;
                        Int32 iHeightSamp = (Int32)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0].Height;

                        // A range end at or past the image edge is pulled back to the last pixel
                        // (for example, a 1024-wide image with an end X of 1024 or 1100 becomes
                        // 1023). The start point is never clamped.
                        if (iCellLastX >= iWidthSamp)
                        {
                            iCellLastX = iWidthSamp - 1;
                        }
                        if (iCellLastY >= iHeightSamp)
                        {
                            iCellLastY = iHeightSamp - 1;
                        }

                        // Both ends are inclusive and the array is indexed [x, y]; a start of (10,
                        // 20) and end of (12, 21) marks 3 × 2 = 6 pixels.
                        for (Int32 j = iCellStY; j <= iCellLastY; j++)
                        {
                            for (Int32 k = iCellStX; k <= iCellLastX; k++)
                            {
                                m_bArrMskTmpValueSet[k, j] = true;
                            }
                        }
                    }
                }
            }
            // The value mask is added before the painted mask; the painted mask is added only once
            // it exists.
            uclPict.addMaskData(m_bArrMskTmpValueSet);
            if (m_bArrMskTmpDrawingSet != null)
            {
                uclPict.addMaskData(m_bArrMskTmpDrawingSet);
            }

            uclPict.FLG_PROCESS = true;
            uclPict.PROCESS_COLOR = Color.FromArgb(255, System.Drawing.Color.Gold);

            // The gold colour is stored as the process colour and also passed to drawImg before
            // the picture is reloaded.
            uclPict.drawImg(Color.FromArgb(255, System.Drawing.Color.Gold));
            uclPict.loadImage();

            uclPict.pnlAction_Show(false);

        }
        /// <summary>
        /// Opens the paint editor on an unscaled copy of the displayed image with the current
        /// painted mask, and on OK replaces the painted mask with the editor's result and redraws
        /// both masks; errors are logged rather than thrown.
        /// </summary>
        private void btnMskPaint_Click(object sender, EventArgs e)
        {
            fmPictEdit f = null;
            clsShowImg cShowImgCopy = null;
            clsMaskData cMaskData = null;
            String sErrMsg = "";

            try
            {
                // The clone is reset to scale 1 at its base size and its bitmap rebuilt, so the
                // editor works in image pixels, not screen zoom.
                cShowImgCopy = this.uclPict.PBX_MAIN.Clone();
                cShowImgCopy.ShowScale = 1;
                cShowImgCopy.Width = cShowImgCopy.WidthBase;
                cShowImgCopy.Height = cShowImgCopy.HeightBase;
                cShowImgCopy.makeBitmap(System.Drawing.Color.Empty, false, null);

                // The editor edits cMaskData, which starts from the current painted mask; its
                // result is read back from m_arrMaskData after the dialog closes.
                cMaskData = new clsMaskData((int)cShowImgCopy.Width, (int)cShowImgCopy.Height, m_bArrMskTmpDrawingSet);

                f = new fmPictEdit(this.CLS_LOG, this.CLS_SETUP, cShowImgCopy.CLS_DATAINTENSITY, cShowImgCopy.bmpOriginal, cShowImgCopy.Width, cShowImgCopy.Height, cMaskData, this.m_bDebug);
                DialogResult ret = f.ShowDialog();

                if (ret == DialogResult.OK)
                {
                    uclPict.pnlAction_Show(true);

                    uclPict.clearTempMask();
                    // The new array is sized from uclPict's process array, with dimension 0 as x
                    // and dimension 1 as y, matching the [x, y] layout used elsewhere.
                    m_bArrMskTmpDrawingSet = new bool[this.uclPict.IMG_PROCESS_ARR.GetLength(0), this.uclPict.IMG_PROCESS_ARR.GetLength(1)];

                    for (Int32 j = 0; j < this.uclPict.IMG_PROCESS_ARR.GetLength(1); j++)
                    {
                        for (Int32 k = 0; k < this.uclPict.IMG_PROCESS_ARR.GetLength(0); k++)
                        {
                            // Element-by-element copy into the freshly allocated array.
                            m_bArrMskTmpDrawingSet[k, j] = cMaskData.m_arrMaskData[k, j];
                        }
                    }

                    // The value mask may not exist yet if Set was never pressed, so it is added
                    // only when present, and before the painted mask.
                    if (this.m_bArrMskTmpValueSet != null)
                    {
                        uclPict.addMaskData(m_bArrMskTmpValueSet);
                    }
                    uclPict.addMaskData(this.m_bArrMskTmpDrawingSet);
                    uclPict.FLG_PROCESS = true;
                    uclPict.PROCESS_COLOR = Color.FromArgb(255, System.Drawing.Color.Gold);

                    uclPict.drawImg(Color.FromArgb(255, System.Drawing.Color.Gold));
                    uclPict.loadImage();

                    uclPict.pnlAction_Show(false);
                }
            }
            catch (Exception eErr)
            {
                // The message is prefixed with the handler name before it goes to the log.
                sErrMsg = "Err btnMskPaint_Click: " + eErr.Message;
                this.CLS_LOG.HandleMessage(sErrMsg, true, true, true);
            }
            finally
            {
                // The editor form is disposed in every path, including after an exception.
                if (f != null)
                {
                    f.Dispose();
                    f = null;
                }

                if (cShowImgCopy != null)
                {
                    cShowImgCopy = null;
                }

                if (cMaskData != null)
                {
                    cMaskData = null;
                }
            }
        }

        /// <remarks>
        /// 「コピーして新規ファイル」追加の場合、最終行に追加する。
        /// 「データ変更」変更の場合、Indexは挿入対象。
        /// </remarks>
        private void btnMskAddRange_Click(object sender, EventArgs e)
        {
            // Add appends a new ticked row at the end; Modify overwrites the selected row in place
            // and keeps its tick state. An unknown sender leaves the index at -1 and returns.
            Int32 iIndex = -1;
            bool bColChk = false;
            String sErrMsg = "";

            switch (((Button)sender).Name)
            {
                case "btnMskAddRange":
                    //「コピーして新規ファイル」追加の場合、最終行に追加する。
                    iIndex = this.dgvMskRange.Rows.Count;
                    bColChk = true;
                    break;
                case "btnMskModRange":
                    //「データ変更」変更の場合、Indexは挿入対象。
                    iIndex = dgvMskRange.SelectedRows[0].Index;
                    break;
            }

            if (iIndex < 0)
            {
                return;
            }

            stRangePoint sValue;

            sValue = new stRangePoint();
            sValue.pStart = new Point((Int32)ntbMskLeftX.Value, (Int32)ntbMskLeftY.Value);
            sValue.pLast = new Point((Int32)ntbMskRightX.Value, (Int32)ntbMskRightY.Value);

            // An invalid rectangle stops here; a failed check with an empty message returns
            // without a message box.
            if (!(fChkMskRangeEntry(sValue.pStart, sValue.pLast, ref sErrMsg)))
            {
                if (sErrMsg.Length > 0)
                {
                    clsCommonUtil.showMsg(sErrMsg, 0);
                }
                return;
            }

            if (bColChk)
            {
                // The list entry and the grid row are added together so their indexes stay
                // matched.
                ARR_MASK_RANGE.Add(sValue);
                dgvMskRange.Rows.Add(1);
            }
            else
            {
                // RemoveAt followed by Insert at the same index replaces the entry without
                // changing the list's length or order.
                ARR_MASK_RANGE.RemoveAt(iIndex);
                ARR_MASK_RANGE.Insert(iIndex, sValue);
                if (dgvMskRange.Rows[iIndex].Cells[0].Value != null)
                {
                    bColChk = (bool)dgvMskRange.Rows[iIndex].Cells[0].Value;
                }
            }

            // dgvMskRange_Set fills the row's cells from the rectangle and the tick state worked
            // out above.
            dgvMskRange_Set(iIndex, bColChk, sValue);

            fSetEnableMskModRange();

            Int32 iTop = dgvMskRange.FirstDisplayedScrollingRowIndex;

            // The grid is scrolled only when the row lies outside the five rows from the top
            // visible row; with a top row of 3, row 9 is at or past 8, so it scrolls to 9.
            if (iTop > iIndex || iIndex >= iTop + 5)
            {
                dgvMskRange.FirstDisplayedScrollingRowIndex = iIndex;
            }
            dgvMskRange.Rows[iIndex].Selected = true;
        }

        /// <summary>
        /// Draws or removes the sample rectangle, enables the range panel through the shared
        /// handler, enables the grid and moves focus to the first coordinate when turned on.
        /// </summary>
        private void ckbMskRange_CheckedChanged(object sender, EventArgs e)
        {
            fDrawMskSampleRange(ckbMskRange.Checked);
            ckb_CheckedChanged(sender, e);
            dgvMskRange_SetEnable(ckbMskRange.Checked);
            if (ckbMskRange.Checked)
            {
                ntbMskLeftX.Focus();
            }
        }

        /// <summary>
        /// Enables the upper-limit value only while its check box is ticked.
        /// </summary>
        private void ckbMskGreater_CheckedChanged(object sender, EventArgs e)
        {
            this.ntbMskGreater.Enabled = this.ckbMskGreater.Checked;
        }

        /// <summary>
        /// Enables the zero-inclusion options only while the below-zero option is ticked.
        /// </summary>
        private void ckbMskLess0_CheckedChanged(object sender, EventArgs e)
        {
            pnlMskInc.Enabled = ckbMskLess0.Checked;
        }

        /// <summary>
        /// Saves calibration parameters after a validation check and user confirmation;
        /// fSetCalibration runs before the save dialog, and no default file name is proposed.
        /// </summary>
        private void btnCalSave_Click(object sender, EventArgs e)
        {
            String sErrMsg = "";
            if (!fChkRegistCalibration(ref sErrMsg))
            {
                clsCommonUtil.showMsg(sErrMsg, 0);
                return;
            }

            if (clsCommonUtil.showMsg("Save Calibration File?", 3) == DialogResult.No)
            {
                return;
            }
            fSetStatuslbl("Calibration file saving...");
            fSetCalibration();

            String sFilter = "calibration file(*.cal)|*.cal";
            String sExtension = "cal";
            fSaveFile(sender, e, sFilter, sExtension, "");

            fSetStatusDone();
        }

        /// <summary>
        /// Returns true only when all three fields match the loaded calibration configuration: sId
        /// against FileType, sModel against DetectorType and sImgExtension against ImgExtension;
        /// every comparison runs, and any mismatch gives false.
        /// </summary>
        private Boolean fChkChangeDetectorInfo()
        {
            bool bRes = true;

            if (!(m_stCalibrationDetector.sId.Equals(CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.FileType)))
            {
                bRes = false;
            }

            if (!(m_stCalibrationDetector.sModel.Equals(CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.DetectorType)))
            {
                bRes = false;
            }

            if (!(m_stCalibrationDetector.sImgExtension.Equals(CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.ImgExtension)))
            {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Loads a calibration file chosen in a dialog that requires an existing file; cancelling
        /// leaves the path empty and returns before anything is logged or loaded.
        /// </summary>
        private void btnCalLoad_Click(object sender, EventArgs e)
        {
            String sFile = "";
            String sErrMsg = "";

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "calibration file(*.cal)|*.cal";
            dlg.Title = "Select the calibration file.";
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                sFile = dlg.FileName;
            }
            dlg.Dispose();
            dlg = null;

            if (sFile.Length == 0)
            {
                return;
            }

            CLS_LOG.WriteOneLine("-->> Calibration file load Start.", true);
            fSetStatuslbl("Calibration file loading...");

            // On a load failure the error is logged with the configuration's message and the rest
            // of the setup is skipped, leaving the load path box unchanged.
            if (!(CLS_SETUP.CLS_CONF_PRC.loadCalibration(sFile)))
            {
                sErrMsg = "Err LoadCalibrationFile: " + CLS_SETUP.CLS_CONF_PRC.getErrMsg();
                fSetStatuslbl("Calibration file loading...Err");
                CLS_LOG.HandleMessage(sErrMsg, true, true, true);
                return;
            }
            else
            {
                this.txtCalLoadFile.Text = sFile;
            }

            fSetCalInfoData();
        }

        /// <summary>
        /// Applies the loaded calibration: the configuration is updated first, then the calibration
        /// and input fields are reloaded from it.
        /// </summary>
        private void fSetCalInfoData()
        {
            CLS_SETUP.CLS_CONF_PRC.setConfCali();

            fLoadConfCali();
            fLoadInput();

            fSetStatusDone();
            CLS_LOG.WriteOneLine("<<-- Calibration file load End.", true);

            // Only with an image loaded are the picture centre restored to BEFORE_CENTER and the
            // image redrawn, with Color.Empty instead of the gold used for masks.
            if (CLS_SETUP.CLS_IMG_OPE.m_ImgData != null)
            {
                uclPict.pnlAction_Show(true);
                this.uclPict.setCenter(BEFORE_CENTER.X, BEFORE_CENTER.Y);
                uclPict.drawImg(Color.Empty);
                uclPict.loadImage();
                uclPict.pnlAction_Show(false);
            }
        }

        /// <summary>
        /// Clears the Calibration tab's mask path; a box holding only spaces trims to length zero
        /// and is left unchanged.
        /// </summary>
        private void btnCalMskClear_Click(object sender, EventArgs e)
        {
            String sFile = this.txtCalMaskFile.Text.Trim();

            if (sFile.Length > 0)
            {
                this.txtCalMaskFile.Text = "";
            }
        }

        /// <summary>
        /// Restores the parameters from the one selected history row and registers them; with zero
        /// or several rows selected it does nothing.
        /// </summary>
        private void btnParamSet_Click(object sender, EventArgs e)
        {
            if (dgvCalParamHistory.SelectedRows.Count != 1) { return; }

            int iRowIndex = dgvCalParamHistory.SelectedRows[0].Index;
            // A row index greater than ARR_PARAM_HISTORY.Count returns early.
            if (iRowIndex > ARR_PARAM_HISTORY.Count) { return; }

            fSetCalitrationToHistory(iRowIndex);
            fRegistCalibrationParam();
        }

        /// <summary>
        /// Stores which button was released so the double-click handler can tell a left
        /// double-click from others.
        /// </summary>
        private void dgvCalParamHistory_MouseUp(object sender, MouseEventArgs e)
        {
            m_mbMouseBotton = e.Button;
        }

        private void dgvCalParamHistory_DoubleClick(object sender, EventArgs e)
        {
            // Only a left-button double-click applies the row; the stored button is reset to None
            // so the next double-click needs a fresh left MouseUp.
            if (m_mbMouseBotton == System.Windows.Forms.MouseButtons.Left)
            {
                btnParamSet_Click(sender, e);
                m_mbMouseBotton = System.Windows.Forms.MouseButtons.None;
            }
        }
        
        /// <summary>
        /// Resets the category grid to a single empty row, which the button handler below writes
        /// to; the transparent selection colour keeps a selected cell looking unselected.
        /// </summary>
        private void dgvCategory_Init()
        {
            clsGuiUtil.BeginUpdate(dgvCategory);
            clsGuiUtil.dgv_Clear(dgvCategory);
            dgvCategory.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvCategory.DefaultCellStyle.SelectionBackColor = Color.Transparent;
            dgvCategory.DefaultCellStyle.SelectionForeColor = Color.Black;
            dgvCategory.Rows.Add();
            clsGuiUtil.EndUpdate(dgvCategory);
        }

        /// <summary>
        /// Lets the user choose dark image files, then shows their count in row 0, column 2, fills
        /// the file list and, when fGetDarkCountAverage succeeds, sends the category data on to the
        /// Averaging tab.
        /// </summary>
        private void dgvCategoryColButton_Click()
        {
            bool bRes = false;
            bRes = entryImageFile();

            if (m_cCategoryData.DarkData != null)
            {
                if (bRes)
                {
                    dgvCategory.Rows[0].Cells[2].Value = m_cCategoryData.DarkData.Files.Length.ToString();
                    clsGuiUtil.lstFile_SetItem(lstImageFile, m_cCategoryData.DarkData.Files, true);

                    if (fGetDarkCountAverage())
                    {
                        fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for dark files through entryCategoryFile, starting in the folder of the first dark
        /// file already set, and on success replaces the dark file list with the new selection at
        /// position 0.
        /// </summary>
        private bool entryImageFile()
        {
            bool bRet = false;
            List<string> list = new List<string>();
            String sDir = "";


            // Each part of this test guards the next, so the directory is taken only from a
            // non-empty first path; otherwise the start directory stays empty.
            if (m_cCategoryData.DarkData != null &&
                              this.m_cCategoryData.DarkData.Files != null &&
                              this.m_cCategoryData.DarkData.Files.Length > 0 &&
                              this.m_cCategoryData.DarkData.Files[0].Length > 0)
            {
                sDir = clsCommonUtil.getDirectoryName(m_cCategoryData.DarkData.Files[0]);
            }

            // The current dark files are passed in and the chosen paths come back through the
            // list; the category data is changed only when this returns true.
            bRet = entryCategoryFile(emFileCategory.Dark, sDir, m_cCategoryData.DarkData.Files, true, ref list);

            if (bRet)
            {
                m_cCategoryData.setFile(emFileCategory.Dark, list.ToArray(), 0);
            }

            return bRet;
        }
    }
}

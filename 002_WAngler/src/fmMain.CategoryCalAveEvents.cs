/*
 * Event handlers and helpers for the main form's averaging and calibration tabs: they respond to
 * grid, button and combo events, check inputs, and open modal dialogs (file list, counter file,
 * autorun settings, progress). Each dialog is shown with ShowDialog, its result properties are
 * copied into the form's fields, and only then is it disposed. Most handlers share state held on
 * the form, chiefly m_arrCounterFile, m_cCategoryData and m_stAutorunInfo, and the configuration
 * reached through CLS_SETUP.CLS_CONF_PRC. After changing that state, a handler pushes the new
 * facility, counter files or category data to the other controls through the
 * fSend...ToOtherControl calls. The autorun button is a toggle on CLS_SETUP.AUTORUN_ON: one branch
 * checks, collects and confirms settings and then starts processing, and the other pauses the
 * timer and asks before stopping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using clsImgAggrPrj;

namespace WAngler
{
    public partial class fmMain : clsInvisibleForm
    {
        /// <summary>
        /// カテゴリファイル登録(fmFileListを呼び出し)
        /// </summary>
        /// <param name="emCat"></param>
        /// <param name="sPath"></param>
        /// <param name="arrFiles"></param>
        /// <param name="bPathChange"></param>
        /// <param name="retFiles"></param>
        /// <returns></returns>
        private bool entryCategoryFile(emFileCategory emCat, string sPath, string[] arrFiles,
                                        bool bPathChange, ref List<string> retFiles)
        {
            // The result is false unless the dialog returns OK. retFiles must be non-null, because
            // Clear is called on it before anything else, so the caller's list is emptied in
            // place.
            bool ret = false;
            retFiles.Clear();
            // A non-empty arrFiles replaces retFiles with a new list holding those names. If the
            // dialog is then cancelled, that copy is what the caller gets back.
            if (arrFiles != null && arrFiles.Length > 0)
            {
                retFiles = new List<string>(arrFiles);
            }

            // The file filter holds a single extension: the image extension of the calibration
            // detector.
            string[] sExtension = new string[] { 
                m_stCalibrationDetector.sImgExtension };
            // The dialog is always opened with emDatType.Abs. The caller's sPath and bPathChange
            // are passed through unchanged.
            fmFileList fmF = new fmFileList(CLS_LOG, emDatType.Abs, 
                COLOR_BACKGROUND, sPath, sExtension, m_bDebug, bPathChange);
            string sCat = emCat.ToString();
            // The title comes from the enum name. For example, emFileCategory.Sample gives "Sample
            // image file select".
            fmF.Text = sCat + " image file select";
            // The dialog is preloaded with the current list, so it opens showing the files already
            // registered.
            fmF.fSetInitOther(retFiles);
            DialogResult dgRet = fmF.ShowDialog(this);
            if (dgRet == DialogResult.OK)
            {
                // ARR_LIST_ENTRY has to be copied here because the dialog is disposed a few lines
                // below.
                retFiles = new List<string>(fmF.ARR_LIST_ENTRY);
                ret = true;
            }
            fmF.Dispose(); fmF = null;

            return ret;
        }

        /// <summary>
        /// dgvCategory #preview　key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCategory_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// dgvCategory #contents click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCategory_CellContentClick(object sender, 
            DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Column 1 is the "Entry" button column that dgvCategory_Set fills. A click there
            // first goes through fChkAddCategoryFile. If the check fails, its message is shown and
            // no file entry starts.
            if (e.ColumnIndex == 1)
            {
                string sMes = "";
                if (!fChkAddCategoryFile(ref sMes))
                {
                    clsCommonUtil.showMsg(sMes);
                    return;
                }
                dgvCategoryColButton_Click();
            }
        }

        /// <summary>
        /// dgvCategory #cell Value changed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCategory_CellValueChanged(object sender,
                            DataGridViewCellEventArgs e)
        {
            // Value changes are handled only while the Averaging tab is selected. On any other tab
            // the event returns at once.
            if (SelectTabIndex != (int)emTabMainIndex.Averaging) { return; }
            Console.WriteLine("-->Averaging.dgvCategory_CellValueChanged()");
            // CounterFile
            if (e.ColumnIndex == 3)
            {
                // Column 3 holds the counter file combo. Changing it recomputes the dark count
                // average. The category data is sent to the other controls only when that
                // succeeds, but the dark controls' enabled state is refreshed in both cases.
                if (fGetDarkCountAverage())
                {
                    fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);
                }
                ctrlAveDark_SetEnabled();
            }
        }

        /// <summary>
        /// カテゴリダーク平均初期化
        /// </summary>
        private void dgvCategory_Set()
        {
            // Row 0 of dgvCategory is filled from m_cCategoryData.DarkData. The columns are 0
            // category, 1 Entry button, 2 file count, 3 counter number and 4 channel average. Each
            // value starts as DEF_STR, so a missing item still shows the default text.
            string sCat = DEF_STR;
            string sCnt = DEF_STR;
            string sChs = DEF_STR;
            string sCnNo = DEF_STR;
            Color iCol = Color.Red;
            int iChAlign = (int)DataGridViewContentAlignment.MiddleCenter;

            sCat = m_cCategoryData.DarkData.getCategoryStr(false, true);
            sCnt = m_cCategoryData.DarkData.FileCount.ToString();
            sCnNo = m_cCategoryData.DarkData.CounterNo;
            if (m_cCategoryData.DarkData.CounterNo.Length > 0)
            {
                iCol = Color.White;
            }

            // The channel average is shown only when dark files exist and a normalisation column
            // is selected. -1.0 acts as the "no value" marker: it survives when cmbNormCol has no
            // selection and is rejected together with values that fail checkDoubleValueEnable.
            if (m_cCategoryData.DarkData.Files != null &&
                m_cCategoryData.DarkData.Files.Length > 0)
            {
                double dTmpCh = -1.0d;
                if (cmbNormCol.SelectedItem != null)
                {
                    dTmpCh = m_cCategoryData.DarkData.ChAve.getCh(cmbNormCol.SelectedItem.ToString()).dCh;
                }

                if (clsCommonUtil.checkDoubleValueEnable(dTmpCh) &&
                   dTmpCh != -1.0d)
                {
                    // "#0" rounds to a whole number. For example, 1234.6 is shown as "1235" and
                    // right-aligned, while a rejected value keeps DEF_STR centred.
                    sChs = dTmpCh.ToString("#0");
                    iChAlign = (int)DataGridViewContentAlignment.MiddleRight;
                }
            }
            
            // data set
            dgvCategory.Rows[0].Cells[1].Value = "Entry";
            // Columns 0, 2 and 4 are made read-only. Column 3, the counter number, stays editable
            // so the user can choose a counter, and editing it raises the CellValueChanged handler
            // above.
            dgvCategory.Rows[0].Cells[0].Value = sCat;
            dgvCategory.Rows[0].Cells[0].ReadOnly = true;
            dgvCategory.Rows[0].Cells[2].Value = sCnt;
            dgvCategory.Rows[0].Cells[2].ReadOnly = true;
            dgvCategory.Rows[0].Cells[3].Value = sCnNo;
            dgvCategory.Rows[0].Cells[4].Value = sChs;
            dgvCategory.Rows[0].Cells[4].Style.Alignment = 
                (DataGridViewContentAlignment)iChAlign;
            dgvCategory.Rows[0].Cells[4].ReadOnly = true;
        }

        /// <summary>
        /// dgvCategoryの制御
        /// </summary>
        /// <param name="bEnable"></param>
        private void dgvCategory_SetEnable(bool bEnable)
        {
            // The enabled-state colours are the defaults, and the disabled branch switches to grey
            // grid, button and text colours. The background is SystemColors.Window in both states.
            Color cBackColor = SystemColors.Window;
            Color cGridColor = SystemColors.Control;
            Color cButtonCellColor = SystemColors.ButtonFace;
            Color cButtonCellFontColor = SystemColors.WindowText;
            Color cCounterColor = Color.Empty;
            Color cCounterButtonColor = Color.Empty;
                        
            if (!bEnable)
            {
                cBackColor = SystemColors.Window;
                cGridColor = SystemColors.ControlLight;
                cButtonCellColor = SystemColors.ScrollBar;
                cButtonCellFontColor = SystemColors.GrayText;
            }

            dgvCategory.Enabled = bEnable;
            dgvCategory.EnableHeadersVisualStyles = false;
            dgvCategory.BackgroundColor = cBackColor;
            dgvCategory.GridColor = cGridColor;
            dgvCategory.ColumnHeadersDefaultCellStyle.BackColor = cBackColor;
            dgvCategory.ColumnHeadersDefaultCellStyle.ForeColor = cButtonCellFontColor;
            dgvCategory.DefaultCellStyle.BackColor = cBackColor;
            dgvCategory.DefaultCellStyle.ForeColor = cButtonCellFontColor;
            dgvCategory.Columns[1].DefaultCellStyle.BackColor = cButtonCellColor;
            dgvCategory.Columns[1].DefaultCellStyle.ForeColor = cButtonCellFontColor;
            // The counter cell in column 3 is coloured row by row. An empty cell gets
            // COLOR_DGV_COUNTER_NON with a ScrollBar-coloured button, and a cell holding any text
            // gets Window and Control colours.
            for (int iR = 0; iR < dgvCategory.Rows.Count; iR++)
            {
                cCounterColor = COLOR_DGV_COUNTER_NON;
                cCounterButtonColor = SystemColors.ScrollBar;

                // counterFile
                if (dgvCategory.Rows[iR].Cells[3].Value != null &&
                    dgvCategory.Rows[iR].Cells[3].Value.ToString().Length > 0)
                {
                    cCounterColor = SystemColors.Window;
                    cCounterButtonColor = SystemColors.Control;
                }
                clsGuiUtil.dgv_setBackColorToEnabled(dgvCategory.Rows[iR].Cells[3],
                                                    bEnable, cCounterColor, cCounterButtonColor);
            }

        }

        /// <summary>
        /// Replaces the form's counter file list with the selection from fmCounterFile, filtered by
        /// the selected facility's file extension.
        /// </summary>
        private void btnCounterFile_Click(object sender, EventArgs e)
        {
            string sExtName = "";
            string sMsg;
            // A facility has to be selected first, because the file extension comes from it.
            if (cmbFacility.SelectedIndex == -1)
            {
                sMsg = "Please select the Facility.";
                clsCommonUtil.showMsg(sMsg);
                return;
            }

            clsFacility cF = new clsFacility();
            // If the facility lookup by name fails, the handler returns silently.
            if (!CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(cmbFacility.SelectedItem.ToString(),
                emFacilitySearch.NAME, ref cF)) 
            {  return; }
            
            sExtName = cF.Extension;
            // The current counter file list is passed in, so the dialog opens with the existing
            // choice.
            fmCounterFile fmCF = new fmCounterFile(sExtName, m_arrCounterFile.ToArray(), 
                                                    COLOR_BACKGROUND, m_bDebug);
            fmCF.Text = "Counter file select";
            DialogResult dgRet = fmCF.ShowDialog(this);
            if (dgRet == DialogResult.OK)
            {
                // Order matters: the new list is stored, the category counter items are cleared,
                // the averaging controls are updated for the facility, and only then are the files
                // sent to the other controls.
                m_arrCounterFile = new List<string>(fmCF.CounterFiles);
                // 非表示カウンタファイルはなしとする
                m_cCategoryData.clearCounterDataItem();
                fSetControlAveCounterFile(cF);
                fSendCounterFileToOtherControl(m_arrCounterFile.ToArray(), emTabMainIndex.Averaging);
            }

            fmCF.Dispose(); fmCF = null;

        }

        /// <summary>
        /// dgvCategory counterFileItems Set
        /// </summary>
        private void dgvCategory_CounterFileSet()
        {
            // Combo items for column 3 come from m_arrCounterFile. The cells turn Silver while the
            // grid is disabled and COLOR_DGV_COUNTER_NON while it is enabled.
            string[] sCF = clsGuiUtil.getCounterCmbItemArr(m_arrCounterFile.ToArray());
            Color cBackColor = Color.Silver;
            if (dgvCategory.Enabled)
            {
                cBackColor = COLOR_DGV_COUNTER_NON;
            }
            clsGuiUtil.dgv_setCmbItem(dgvCategory, sCF, 3, "CounterFile", 75, cBackColor);
        }

        /// <summary>
        /// CounterFile
        /// </summary>
        private void cmbAveCounterFile_SetItem()
        {
            clsGuiUtil.BeginUpdate(cmbAveCounterFile);
            // The selection is kept by position, not by text. If the rebuilt list is shorter, the
            // index resets to -1. For example, index 4 with only 3 new items gives no selection.
            int iSelectIndex = cmbAveCounterFile.SelectedIndex;
            cmbAveCounterFile.Items.Clear();

            string[] sCounter = clsGuiUtil.getCounterCmbItemArr(m_arrCounterFile.ToArray());
            cmbAveCounterFile.Items.AddRange(sCounter);

            if (iSelectIndex >= cmbAveCounterFile.Items.Count)
            {
                iSelectIndex = -1;
            }
            cmbAveCounterFile.SelectedIndex = iSelectIndex;
            clsGuiUtil.EndUpdate(cmbAveCounterFile);
        }
        
        /// <summary>
        /// historyクリアボタン(プロセスパラメータ一時保存メモリ)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHistoryClear_Click(object sender, EventArgs e)
        {
            // Nothing happens when the history is empty. Otherwise a Yes answer is required before
            // the list is cleared, the history grid is rebuilt and the tab is repainted.
            if (ARR_PARAM_HISTORY.Count == 0) { return; }
            string sMes = "Clear the Calibration history data ?";
            if (clsCommonUtil.showMsg(sMes, 3) != DialogResult.Yes) { return; }
            ARR_PARAM_HISTORY.Clear();
            dgvCalParamHistory_Set();
            tabMain.Refresh();
        }

        /// <summary>
        /// Refersh Redraw Ringボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefRedraw_Click(object sender, EventArgs e)
        {
            this.Refresh();
            Console.WriteLine("btnRefRedraw_Click");
            double dRefX = (double)ntbCenterX.Value;
            double dRefY = (double)ntbCenterY.Value;
            double dRefWave = (double)ntbWaveLength.Value;
            // The distance and both pixel sizes are multiplied by 10^7 before fSetRangeInfo. For
            // example, a distance value of 0.2 is passed as 2,000,000.
            double dRefDist = (double)ntbDistance.Value * Math.Pow(10, 7);
            double dRefPixWidth = m_stCalibrationDetector.dPxWidth * Math.Pow(10, 7);
            double dRefPixHeight = m_stCalibrationDetector.dPxHeight * Math.Pow(10, 7);
            double dRefHoriz = (double)ntbHorizontal.Value;
            double dRefVert = (double)ntbVertical.Value;
            // If fSetRangeInfo fails, the reference display box is unchecked and nothing is drawn.
            // Unchecking a checked box raises ckbRefDisplay_CheckedChanged.
            bool bRet = fSetRangeInfo(dRefX, dRefY, dRefWave, dRefDist, dRefPixWidth, dRefPixHeight, dRefHoriz, dRefVert);
            if (!bRet)
            {
                ckbRefDisplay.Checked = false;
                return;
            }
            // After a successful range set, the centre and the ring flags are applied, and the
            // drawing is done by reusing btnMskDraw_Click with btnCalDraw as the sender.
            uclPict.setCenter(dRefX, dRefY);
            uclPict.RangeRingFlg = true;
            uclPict.SurveyCircleFlg = ckbRefSurveyPoint.Checked;
            btnMskDraw_Click(btnCalDraw, e);
        }
       

        /// <summary>
        /// calibration paramter config load
        /// </summary>
        private void btnCalibLoad_Click(object sender, EventArgs e)
        {
            // Calibrant configuration is loaded from the application's startup folder, with the
            // path ending normalised by chkPathEnd. On failure the error and ERR_MSG are logged
            // and the combo keeps its old items.
            string sPath = clsCommonUtil.chkPathEnd(Application.StartupPath);
            string sMes = "";

            if (!CLS_SETUP.CLS_CONF_PRC.loadCalibrant(sPath))
            {
                sMes = "Err CALIBRANT ConfigFile load: " + CLS_SETUP.CLS_CONF_PRC.ERR_MSG;
                CLS_LOG.HandleMessage(sMes, true, true, true);
                return;
            }

            // Refilling the combo clears its text and selection, so the user has to pick a
            // calibrant again. The item counts are then refreshed.
            cmbCalibrant_Set();
            fSetCaliItemCount();
        }

        /// <summary>
        /// refine parameter button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefine_Click(object sender, EventArgs e)
        {
            Console.WriteLine("btnRefine_Click");
            string sMes = "";
            // Validation runs before the confirmation prompt, so a failed check never asks "Run
            // refinement?".
            if (!fChkRefineCalibration(ref sMes))
            {
                clsCommonUtil.showMsg(sMes);
                return;
            }

            List<string> arrLog = new List<string>();
            arrLog.Clear();

            if (clsCommonUtil.showMsg("Run refinement?", 3) == DialogResult.No)
            {
                return;
            }

            m_bDebugOmitCalibration = true;
            // 実行前の設定を記録
            string sImageFile = txtCalImgFile.Text.Trim();
            string sMaskFile = txtCalMaskFile.Text.Trim();
            int iSector = (int)ntbSector.Value;
            fSetStatuslbl("Refine parameters...");
            fSetConfigControl();

            // Buttons stay locked while the refinement runs and are unlocked after the progress
            // dialog closes, whatever its result.
            fLockBtn(false);
            fSetMatch(0, true);

            bool bRet = false;
            fSetRefCalibrationInfo();
            uclPict.SurveyCircleFlg = ckbRefSurveyPoint.Checked;
            fSetRefCaliSettingLog(sImageFile, sMaskFile, iSector, ref arrLog);
            CLS_LOG.Write(arrLog.ToArray());
            CLS_LOG.WriteOneLine("-->> RefineParameters Start.");
            sMes = "";

            // The progress dialog runs bwRefCalibration_DoWork. Cancel means the user interrupted
            // it, Abort takes the dialog's ErrMsg, and any other result counts as success.
            fmProgress f = new fmProgress("", bwRefCalibration_DoWork);
            f.Text = "Refine Parameters";
            DialogResult ret = f.ShowDialog(this);
            if (ret == DialogResult.Cancel)
            {
                sMes = "Refine was interrupted.";
            }
            else if (ret == DialogResult.Abort)
            {
                sMes = f.ErrMsg;
            }
            else 
            { bRet = true; }
            // Dispose comes only after ErrMsg has been read from the dialog.
            f.Dispose();
            fLockBtn(true);
            fSetStatusDone();

            // On success the refined parameters are applied between BeginUpdate and EndUpdate. The
            // image centre moves to AFTER_CALI_PARAM, and BEFORE_CENTER takes the configured
            // centre.
            if (bRet)
            {
                clsGuiUtil.BeginUpdate(tabMain);
                fSetRefineCaliParam();
                uclPict.pnlAction_Show(true);
                uclPict.setCenter(AFTER_CALI_PARAM.pfCenter.X, AFTER_CALI_PARAM.pfCenter.Y);
                BEFORE_CENTER.X = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X;
                BEFORE_CENTER.Y = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y;
                // When the reference display is on, the ring range is computed again with the same
                // 10^7 scaling as btnRefRedraw. Here the return value of fSetRangeInfo is not
                // checked.
                if (ckbRefDisplay.Checked)
                {
                    double dRefX = (double)ntbCenterX.Value;
                    double dRefY = (double)ntbCenterY.Value;
                    double dRefWave = (double)ntbWaveLength.Value;
                    double dRefDist = (double)ntbDistance.Value * Math.Pow(10, 7);
                    double dRefPixWidth = m_stCalibrationDetector.dPxWidth * Math.Pow(10, 7);
                    double dRefPixHeight = m_stCalibrationDetector.dPxHeight * Math.Pow(10, 7);
                    double dRefHoriz = (double)ntbHorizontal.Value;
                    double dRefVert = (double)ntbVertical.Value;
                    fSetRangeInfo(dRefX, dRefY, dRefWave, dRefDist, dRefPixWidth, dRefPixHeight, dRefHoriz, dRefVert);
                }
                clsGuiUtil.EndUpdate(tabMain);
                // The image is redrawn and reloaded only after EndUpdate, so it picks up the new
                // centre and range.
                uclPict.drawImg(Color.Empty);
                uclPict.loadImage();
                uclPict.pnlAction_Show(false);
            }
            else
            {
                clsCommonUtil.showMsg(sMes);
                CLS_LOG.WriteOneLine("Err RefineParameter.");
            }
            CLS_LOG.WriteOneLine("<<-- RefineParameters End.");
            this.Refresh();
        }

        /// <summary>
        /// regist parameter button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            string sMes = "";
            // Registration needs a successful fChkRegistCalibration and a "Yes" to the prompt;
            // either failure returns without registering.
            if (!fChkRegistCalibration(ref sMes))
            {
                clsCommonUtil.showMsg(sMes);
                return;
            }

            if (clsCommonUtil.showMsg("Do you want to register?", 3)
                == DialogResult.No)
            { return; }

            fRegistCalibrationParam();
        }

        /// <summary>
        /// refine display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckbRefDisplay_CheckedChanged(object sender, EventArgs e)
        {
            this.Refresh();
            Console.WriteLine("ckbRefDisplay_CheckedChanged");
            // The shared checkbox handler runs first, and then the refine ring is drawn or removed
            // to match the new checked state.
            ckb_CheckedChanged(sender, e);
            fDrawRefineRing(ckbRefDisplay.Checked);
        }

        //=====================
        // Theta/2Theta・Calibration

        /// <summary>
        /// calibrationchb
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCalibrant_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Item counts are refreshed on every change. The two reference checkboxes are disabled
            // and re-enabled only when an image is loaded. With no selection (-1) they are left as
            // they were.
            fSetCaliItemCount();
            if (cmbCalibrant.SelectedIndex >= 0)
            {          
                // image 依存
                ckbRefDisplay.Enabled = false;
                ckbRefSurveyPoint.Enabled = false;

                if (CLS_SETUP.CLS_IMG_OPE.m_ImgData != null)
                {
                    ckbRefDisplay.Enabled = true; 
                    ckbRefSurveyPoint.Enabled = true;
                }

            }
        }

        /// <summary>
        /// calibrationchb Leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCalibrant_Leave(object sender, EventArgs e)
        {
            clsGuiUtil.control_Leave(sender, e);
            // Leaving the combo with no item chosen resets its text to DEF_STR, removes every
            // control from pnlD and hides and disables vsbChb.
            if (cmbCalibrant.SelectedIndex == -1)
            {
                cmbCalibrant.Text = DEF_STR;
                clsGuiUtil.BeginUpdate(pnlD);
                pnlD.Controls.Clear();
                vsbChb.Visible = false;
                vsbChb.Enabled = false;
                clsGuiUtil.EndUpdate(pnlD);
                pnlD.Refresh();
            }
        }

        /// <summary>
        /// calibrationconfig items set
        /// </summary>
        private void cmbCalibrant_Set()
        {
            // Items and text are cleared first, so any earlier selection is lost. The names are
            // added in configuration order, so item i matches Calibrant[i].
            cmbCalibrant.Items.Clear(); cmbCalibrant.Text = DEF_STR;
            cmbCalibrant.BeginUpdate();
            for (int i = 0; i < CLS_SETUP.CLS_CONF_PRC.CALIBRANT_INFO.Calibrant.Count; i++)
            {
                string sCaliName = CLS_SETUP.CLS_CONF_PRC.CALIBRANT_INFO.Calibrant[i].Name;
                cmbCalibrant.Items.Add(sCaliName);
            }
            cmbCalibrant.EndUpdate();
        }

        /// <summary>
        /// fecilityコンボボックス変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFacility_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On every facility change, including a change to no selection, the normalisation
            // column selection and the dark file list are reset.
            cmbNormCol.SelectedIndex = -1;
            m_arrDarkFile.Clear();

            if (cmbFacility.SelectedIndex != -1)
            {
                clsFacility cF = null;
                // If the lookup by name fails, the handler stops before cmbNormCol is filled.
                // cmbNormCol is then left with no selection.
                if (!CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(cmbFacility.SelectedItem.ToString(),
                    emFacilitySearch.NAME, ref cF))
                { return; }
                // The normalisation columns are filled for the new facility before the facility is
                // sent to the other controls and the dark count average is recomputed.
                CLS_SETUP.cmbCol_SetItem(cmbNormCol, cmbFacility.SelectedItem.ToString(), false);
                fSendFacilityToOtherControl(cmbFacility.SelectedItem.ToString(), emTabMainIndex.Averaging);
                ctrlAveDark_SetEnabled();
                if (fGetDarkCountAverage())
                {
                    fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);
                }
            }
        }

        /// <summary>
        /// btnAveAuto background_click
        /// </summary>
        /// <param name="Active"></param>
         private void btnAveAuto_BackColorSet(bool Active)
        {
            // Active selects the BTN_ACTIVE colour pair and inactive selects BTN_PASSIVE, for both
            // background and text.
            if (Active)
            {
                btnAveAuto.BackColor = BTN_ACTIVE;
                btnAveAuto.ForeColor = BTN_ACTIVE_STR;
            }
            else
            {
                btnAveAuto.BackColor = BTN_PASSIVE;
                btnAveAuto.ForeColor = BTN_PASSIVE_STR;
            }
        }
         /// <summary>
         /// autoボタン
         /// </summary>
         /// <param name="sender"></param>
         /// <param name="e"></param>
         private void btnAveAuto_Click(object sender, EventArgs e)
         {
             string sMes = "";
             List<string> arrLog = new List<string>();

             // While autorun is off, this branch validates, collects settings through
             // fmAutorunSetting, asks for confirmation and starts. The else branch below handles
             // stopping.
             if (!CLS_SETUP.AUTORUN_ON)
             {
                 // 加算処理に必要なパラメータのチェック
                 if (!fChkProcessParam(true, ref sMes))
                 {
                     clsCommonUtil.showMsg(sMes);
                     return;   // ここで終わり
                 }

                 emAutorunMode emAutorunM = emAutorunMode.None;
                 string sFacilId = "";
                 string sCountId = "";
                 string sCountId1 = "";
                 bool bRes = false;

                // A positive ConversionFactor is written both to the configuration here and to
                // m_stAutorunInfo below. Zero or a negative value leaves both unchanged.
                if (ConversionFactor > 0)
                {
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor = ConversionFactor;
                }

                // counterfiles
                if (m_arrCounterFile.Count == 0 
                    && CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count > 0)
                {
                    for (int iC = 0; iC < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count; iC++)
                    {
                        m_arrCounterFile.Add(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles[iC].File);
                    }
                }

                if (ConversionFactor > 0)
                {
                    m_stAutorunInfo.dConversionFactor = ConversionFactor;
                    m_stAutorunInfo.emConversionFactorType = ConversionFactorType;
                }

                // modeはconfigから取得
                emAutorunM = (emAutorunMode)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.Mode;

                // facility col0 col1 ：config　categorydata
                clsFacility cF = new clsFacility();
                // Facility and column IDs are looked up only when FacilityName is non-empty.
                // Otherwise sFacilId, sCountId and sCountId1 stay empty when passed to the dialog.
                if(FacilityName.Length > 0)
                {
                if (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(FacilityName.ToString(), 
                    emFacilitySearch.NAME, ref cF)) 
                { sFacilId = cF.Id; }
                if (Col0Name.Length > 0)
                {
                    sCountId = CLS_SETUP.CLS_CONF_PRC.getCounterFileId(cF.Id, Col0Name);
                }
                if (Col1Name.Length > 0)
                {
                    sCountId1 = CLS_SETUP.CLS_CONF_PRC.getCounterFileId(cF.Id, Col1Name);
                }
                }
                
                // samplecounter
                m_cAutorunBaseSample = new clsCategoryDataInfo(null);
                // A fresh sample base is created here and filled with the sample counter settings
                // only after the dialog returns OK.
                m_cAutorunBaseSample.Category = emFileCategory.Sample;

                fmAutorunSetting fRun = new fmAutorunSetting(this, 
                                            CLS_SETUP, CLS_LOG, m_stCalibrationDetector, 
                                            emAutorunM, m_cCategoryData,
                                            m_stAutorunInfo.dPoint,
                           m_stAutorunInfo.sOutputPath, 
                           Cell.File, Background.File,  
                           m_stAutorunInfo.dConversionFactor,
                                                (emAbsBaseType)m_stAutorunInfo.emConversionFactorType,
                           m_stAutorunInfo.sPrefix, m_stAutorunInfo.sSampleCounterNo,     // autoでの登録ファイル,
                                                m_arrCounterFile.ToArray(),
                                                sFacilId, sCountId, sCountId1,
                                                m_bDebug
                                                );
                // On OK, every output is copied from the dialog into the form's fields before fRun
                // is disposed. Cell and Background are rebuilt from the chosen files and
                // multipliers.
                if (fRun.ShowDialog() == DialogResult.OK)
                {
                    // 下記出力パラメータをプロパティ経由でゲット
                    m_stAutorunInfo.emMode = fRun.AutorunMode;
                    m_stAutorunInfo.dPoint = fRun.Point;
                    m_stAutorunInfo.sOutputPath = fRun.OutputPath;

                    Cell = new clsSubtractFile(fRun.CellFile, 0, fRun.CellMulti );
                    m_stAutorunInfo.sCellFile = fRun.CellFile;
                    m_stAutorunInfo.dCellMulti = fRun.CellMulti;
                    Background = new clsSubtractFile(fRun.BackgroundFile, 0, fRun.BackgroundMulti);
                    m_stAutorunInfo.sBackgroundFile = fRun.BackgroundFile;
                    m_stAutorunInfo.dBackgroundMulti = fRun.BackgroundMulti;
                    m_stAutorunInfo.dConversionFactor = fRun.ConversionFactor;
                    m_stAutorunInfo.emConversionFactorType = fRun.ConversionFactorType;
                    m_stAutorunInfo.sSampleCounterNo = fRun.SampleCounterNo;
                    m_stAutorunInfo.sFacilityId = fRun.FacilityId;
                    m_stAutorunInfo.sCol0Id = fRun.Col0Id;
                    m_stAutorunInfo.sCol1Id = fRun.Col1Id;
                    m_arrCounterFile = new List<string>(fRun.CounterFiles);
                    // The category data is replaced with the Clone() of the dialog's CategoryData
                    // rather than the dialog's own object.
                    m_cCategoryData = fRun.CategoryData.Clone();

                    emRefineMode emRef = fRun.RefineMode;
                    m_stAutorunInfo.sPrefix = fRun.RefinePrefix;
                    ConversionFactor = fRun.ConversionFactor;
                    // The dialog's factor is kept, but ConversionFactorType is set back to NON on
                    // the form.
                    ConversionFactorType = emAbsBaseType.NON;

                    // f-id --> facility
                   
                    cF = null;
                    // The returned facility ID is turned back into a name with an ID search,
                    // because the other controls are given the facility by name.
                    if (m_stAutorunInfo.sFacilityId.Length > 0 
                        && (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(m_stAutorunInfo.sFacilityId, 
                            emFacilitySearch.ID, ref cF)))
                    {
                        fSendFacilityToOtherControl(cF.Name, emTabMainIndex.Averaging);
                    }

                    // counterfilesがあらたに更新されるかもしれない
                    fSendCounterFileToOtherControl(fRun.CounterFiles, emTabMainIndex.Averaging);

                    // 加算画面Ave
                    fSendCategoryFileToOtherControl(Cell.File, Cell.Multi, emFileCategory.Cell, emTabMainIndex.Averaging);
                    // Cell and Background, which were just rebuilt from the dialog, are sent with
                    // their files and multipliers to the averaging controls, followed by the whole
                    // category data.
                    fSendCategoryFileToOtherControl(Background.File, Background.Multi, emFileCategory.Background, emTabMainIndex.Averaging);

                    fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);

                    clsCounterFile cC = null;

                    // col0
                    if (m_stAutorunInfo.sCol0Id.Length > 0)
                    {
                        cC = null;
                        // Each non-empty column ID is resolved to its counter file name and sent
                        // as column 0 or column 1. A failed lookup skips that column.
                        if (CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(m_stAutorunInfo.sCol0Id,
                            emCounterFileSearch.ID, ref cC))
                        {
                            fSendColToOtherControl(0, cC.Name, emTabMainIndex.Averaging);
                        }
                    }
                    if (m_stAutorunInfo.sCol1Id.Length > 0)
                    {
                        cC = null;
                        if (CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(
                            m_stAutorunInfo.sCol1Id, emCounterFileSearch.ID, ref cC))
                        {
                            fSendColToOtherControl(1, cC.Name, emTabMainIndex.Averaging);
                        }
                    }

                    // The chosen counter files, facility ID and column IDs are written back to the
                    // configuration's autorun settings.
                    fSetConfigAutorunSetting(m_arrCounterFile.ToArray(),
                        m_stAutorunInfo.sFacilityId, m_stAutorunInfo.sCol0Id, m_stAutorunInfo.sCol1Id);

                    // sampleのカウンタ
                    #region save sample autorun
                    
                    string sCounterFile = "";
                    int iSel = -1;
                    // The dialog's counter number is 1-based text, so it is turned into a 0-based
                    // list index. For example, "2" selects m_arrCounterFile[1]. A value outside
                    // the list leaves sCounterFile empty.
                    if(int.TryParse(m_stAutorunInfo.sSampleCounterNo, out iSel))
                    {
                        iSel--;
                    }
                    if (iSel >= 0 && iSel < m_arrCounterFile.Count)
                    {
                        sCounterFile = m_arrCounterFile[iSel];
                    }

                    // The sample entry gets the counter number and the resolved file, with an
                    // empty file list, and a clone of it is stored in the category data.
                    m_cAutorunBaseSample.CounterNo = m_stAutorunInfo.sSampleCounterNo;
                    m_cAutorunBaseSample.CounterFile = sCounterFile;
                    m_cAutorunBaseSample.setFile(new string[0]);
                    m_cCategoryData.setCategoryDataInfo(emFileCategory.Sample,
                         m_cAutorunBaseSample.Clone(), 0);
                    m_cCategoryData.setCounterFile(emFileCategory.Sample, m_stAutorunInfo.sSampleCounterNo, sCounterFile);
                    // bRes becomes true only on this OK path, so a cancelled dialog ends the
                    // handler right after dispose.
                    bRes = true;
                    #endregion

                   
                }
                fRun.Dispose(); fRun = null;

                if (!bRes) { return; }
                fSetAveragingInfo();

                // A confirmation message built from the collected settings gives the last chance
                // to cancel before anything starts.
                sMes = fSetAutorunConfirmMsg();
                if (clsCommonUtil.showMsg(sMes, 3) == DialogResult.No)
                { return; }

                // The auto-send list is cleared and the settings are logged before the timers are
                // set.
                m_arrAutoSendFile.Clear();
                sMes = "-->> Autorun-mode Start.";
                CLS_LOG.WriteOneLine(sMes);
                arrLog.Clear();
                fSetAveSettingLog(ref arrLog);
                CLS_LOG.Write(arrLog.ToArray());

                // tmAutoShow uses AUTORUN_STR_HIDE and the autorun cycle uses the configured
                // AutoCycle.
                tmAutoShow.Interval = AUTORUN_STR_HIDE;
                tmAuto.Interval = CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutoCycle;
                fSetConfAverage();
                // AUTORUN_PRC_FLG stays true from here through fAutoProcess and is reset right
                // after it returns.
                CLS_SETUP.AUTORUN_PRC_FLG = true;
                // The point-pick viewer is started only for PointPick, BackSubtract1 and
                // BackSubtract3. m_cRemote is created once and reused on later starts.
                if (m_stAutorunInfo.emMode == emAutorunMode.PointPick
                    || m_stAutorunInfo.emMode == emAutorunMode.BackSubtract1
                    || m_stAutorunInfo.emMode == emAutorunMode.BackSubtract3)
                {
                    if (m_cRemote == null) 
                    {
                        m_cRemote = new clsRemoteTraceFunc();
                    }
                    fStartPointPickViewer();
                }
                fSetAutorunMode(true);
                fAutoProcess();

                CLS_SETUP.AUTORUN_PRC_FLG = false;

            }
            else
            {
                // 動いていたら停める

                tmAuto.Stop();
                // The autorun timer is stopped before the prompt, so no cycle runs while it is
                // open. Answering No restarts the timer and shows the Waiting status.
                fSetStatuslbl("[Autorun-mode]...Pause.");
                sMes = "Autorun-mode stop?";
                if (clsCommonUtil.showMsg(sMes, 3) == DialogResult.No)
                {
                    tmAuto.Start();
                    fSetStatuslbl("[Autorun-mode] Waiting...");
                    return;
                }

                // Stopping logs the event, turns off the file watcher, clears the processing flag
                // and the processed-file list, and leaves autorun mode.
                CLS_LOG.WriteOneLine("<<-- Autorun-mode stop.");
                fSetFileWatcher(false);
                CLS_SETUP.AUTORUN_PRC_FLG = false;
                CLS_SETUP.AUTORUN_PRCED_FILE.Clear();
                fSetStatuslbl("[Autorun-mode]...Stop.");
                fSetAutorunMode(false);
            }
        }

        /// <summary>
        /// manualボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAveRun_Click(object sender, EventArgs e)
        {
            string sMes = "";
            List<string> arrLog = new List<string>();
            // The averaging lists are refreshed before validation. fChkProcessParam is called with
            // false here and with true on the autorun path.
            fChgAverageListAll();

            if (!fChkProcessParam(false, ref sMes))
            {
                clsCommonUtil.showMsg(sMes);
                return;   // ここで終わり
            }

            sMes = "Are you ready?";
            if (clsCommonUtil.showMsg(sMes, 3) == DialogResult.No) { return; }

            fSetStatuslbl("Averaging...");

            fSetAveragingInfo();
            // The autorun settings are reset to None with empty values, so a manual run carries no
            // autorun configuration.
            fSetAverageAutorunInfo(emAutorunMode.None, 0, "", "", "",
                                        emAbsBaseType.NON, 0, "", "", "", "");
            fSetConfAverage();
            arrLog.Clear();
            fSetAveSettingLog(ref arrLog);
            CLS_LOG.Write(arrLog.ToArray());
            fLockBtn(false);

            // Buttons are unlocked whether or not averaging succeeds. Only a success redraws the
            // plots and reports the collected non-standard counter information, which is cleared
            // after it is shown.
            if (prcAveraging())
            {
                uclPlt.setPlotColor();
                uclPlt.drawPlotFileList(uclPlt.PlotTabSelectIndex);
                if (CLS_SETUP.ARR_NO_STANDARD_INFO != null)
                {
                    fSetInformation(emInformationMode.CounterFile, "", CLS_SETUP.ARR_NO_STANDARD_INFO.ToArray());
                    CLS_SETUP.ARR_NO_STANDARD_INFO.Clear();
                }
            }
            fLockBtn(true);
            fSetStatusDone();
        }

        /// <summary>
        /// Input Folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAveInBrowse_Click(object sender, EventArgs e)
        {
            string sDir = "";
            // The folder dialog starts from the current text, and the text box then takes whatever
            // selectFolder leaves in sDir.
            clsGuiUtil.selectFolder(txtAveInputPath.Text.Trim(), ref sDir);
            txtAveInputPath.Text = sDir;
            txtAveInputPath.Focus();
        }

        /// <summary>
        /// Output Folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAveOutBrowse_Click(object sender, EventArgs e)
        {
            string sDir = "";
            // Same as the input folder, but for the output path.
            clsGuiUtil.selectFolder(txtAveOutputPath.Text.Trim(), ref sDir);
            txtAveOutputPath.Text = sDir;
            txtAveOutputPath.Focus();
        }

        /// <summary>
        /// BASE Extension Folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAveBrowse_Click(object sender, EventArgs e)
        {
            // The filter is built from the facility's extension. For example, an extension of
            // ".txt" gives "counter file(*.txt)|*.txt".
            string sExt = "counter file(*";
            string sBaseFile = "";
            string sMes;
            if (cmbFacility.SelectedIndex == -1)
            {
                sMes = "Please select the Facility.";
                clsCommonUtil.showMsg(sMes);
                return;
            }
            clsFacility cF = new clsFacility();
            if (!CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(cmbFacility.SelectedItem.ToString(),
                emFacilitySearch.NAME, ref cF)) { return; }
            sExt = sExt + cF.Extension + ")|*" + cF.Extension;
            
            // The text box to fill is found from the clicked button. Without a paired box the
            // handler returns.
            TextBox tBox = fGetPairedWithTextbox((Button)sender);
            if (tBox == null) { return; }
            sBaseFile = tBox.Text.Trim();
            // The dialog starts in the directory of the current file name. An empty box passes an
            // empty start path.
            if (sBaseFile.Length > 0)
            {
                sBaseFile = clsCommonUtil.getDirectoryName(sBaseFile);
            }
            string sFile = "";
            string sPath = "";
            // The text box is updated only when selectFileOne reports that a file was chosen.
            if (clsGuiUtil.selectFileOne(sExt, sBaseFile, ref sFile, ref sPath))
            {
                tBox.Text = sFile;
                tBox.Focus();
            }
            tBox = null;
        }

    }
}

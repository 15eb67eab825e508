/*
 * Copies settings between the main form's controls and the shared configuration in
 * CLS_SETUP.CLS_CONF_PRC, rebuilds the averaging range list, and runs the averaging and
 * subtraction jobs. For averaging, fSetAveragingInfo reads the controls into m_stAveragingInfo,
 * fSetConfAverage copies that struct into CONFIG_INFO, and it then calls
 * fSetConfigToCommonToControl to resolve facility and counter names to ids and refresh counter
 * files, categories, cell and background. The three prc methods each run a background DoWork
 * handler inside a modal fmProgress dialog and turn a Cancel or Abort result into a message and a
 * false return. The calibration methods move values between AFTER_CALI_PARAM, BEFORE_CALI_PARAM,
 * ARR_PARAM_HISTORY, the numeric controls and CALIBRATION_INFO or CONFIG_INFO, marking refined
 * values that changed in red.
 */
using clsImgAggrPrj;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using WAngler;

namespace WAngler
{
    public partial class fmMain : clsInvisibleForm
    {
        #region Form control Event
        /// <summary>
        /// Creates or rebuilds one averaging range: an idx equal to ARR_RANGE_LIST.Count appends a
        /// new entry, and any other idx rewrites the entry at that position. arrInfo must hold at
        /// least three strings (number, process count, name), and arrFile becomes the range's file
        /// list in order.
        /// </summary>
        private void fChgAverageList(int idx, string path, List<string> arrInfo, List<string> arrFile)
        {
            path = clsCommonUtil.chkPathEnd(path);
            clsRangeSpecification rng = null;
            // A new object is made only when idx is one past the last entry; any other idx must be
            // a valid index, or the list indexer throws.
            if (idx == ARR_RANGE_LIST.Count)
            {
                rng = new clsRangeSpecification();
            }
            else
            {
                rng = ARR_RANGE_LIST[idx];
            }

            int iChk;
            // TryParse leaves the value at 0 when the text is not an integer, so a bad entry still
            // gets an id and a process count of 0 instead of throwing.
            int.TryParse(arrInfo[0], out iChk);

            int iPrcNum;

            int.TryParse(arrInfo[1], out iPrcNum);

            rng.Id = clsCommonUtil.getDisitNumPadding(iChk.ToString(), "0", 3);
            rng.Process = iPrcNum;
            rng.Name = arrInfo[2];
            // Clearing first makes a rebuild replace the old file list rather than add to it.
            rng.RangeItem.Clear();

            // ファイル一覧画面作成
            for (int i = 0; i < arrFile.Count; i++)
            {
                clsFileItem fi = new clsFileItem();
                // File numbers are zero-based, so the first file is numbered from index 0.
                fi.No = clsCommonUtil.getDisitNumPadding(i.ToString(), "0", 3);
                fi.FileName = arrFile[i];
                rng.RangeItem.Add(fi);
            }

            // 新規作成場合リストに追加、再作成場合上書き
            if (idx == ARR_RANGE_LIST.Count)
            {
                ARR_RANGE_LIST.Add(rng);
            }
            else
            {
                // Removing and reinserting at the same index keeps the range in its place, so
                // later ranges keep their positions.
                ARR_RANGE_LIST.RemoveAt(idx);
                ARR_RANGE_LIST.Insert(idx, rng);
            }

            // 画面再表示
            clsGuiUtil.BeginUpdate(this.tabMain);
            // The grid is refilled from ARR_RANGE_LIST before scrolling and selecting, because
            // Rows[idx] must already exist for the new entry.
            dgvAveRangeList_Set();

            // 移動
            int iCntIdx = 0;
            // Scrolls so the edited row sits about two rows below the top: idx 5 makes row 3 the
            // first displayed, while idx 0 to 2 leaves the grid at row 0.
            if (idx > 2)
            {
                iCntIdx = idx - 2;
            }
            this.dgvAveRangeList.FirstDisplayedScrollingRowIndex = iCntIdx;
            this.dgvAveRangeList.Rows[idx].Selected = true;

            // The file list of the edited range is shown while updates on tabMain are still
            // suspended, so the grid and list redraw together at EndUpdate.
            lstAveRangeItem_SetList(idx);
            clsGuiUtil.EndUpdate(this.tabMain);
        }

        /// <summary>
        /// Turns autorun on or off as a whole: the setup flag, the button color, the button locks
        /// (passed the inverse of active), the plot control, both timers and the autorun panel all
        /// follow the same value.
        /// </summary>
        private void fSetAutorunMode(bool active)
        {
            CLS_SETUP.AUTORUN_ON = active;

            btnAveAuto_BackColorSet(active);
            fLockBtn(!active, true);

            uclPlt.setAutorunMode(active);

            this.tmAutoShow.Enabled = active;
            this.tmAuto.Enabled = active;

            pnlAuto.Visible = active;
            pnlAuto.Enabled = active;

            // Monitor point picking is switched only when a remote object exists and its server
            // check returns true; otherwise it is left as it is.
            if (null != m_cRemote)
            {
                if (m_cRemote.checkServerExe())
                {
                    fMonitorPointPick(active);
                }
            }
        }

        #endregion

        #region Processing

        /// <summary>
        /// Runs bwAveraging_DoWork in a modal progress dialog and returns false only when the
        /// dialog closes with Cancel or Abort; any other result counts as success.
        /// </summary>
        private bool prcAveraging()
        {
            bool bRet = true;
            string sMsg = "";

            CLS_LOG.WriteOneLine("-->> Averaging Start.");

            fmProgress fm = new fmProgress("", this.bwAveraging_DoWork);
            fm.Text = "Averaging";
            DialogResult dr = fm.ShowDialog(this);

            if (dr == System.Windows.Forms.DialogResult.Cancel)
            {
                sMsg = "Processing was interrupted.";
                bRet = false;
            }
            else if (dr == System.Windows.Forms.DialogResult.Abort)
            {
                // On Abort the message comes from the dialog's ErrMsg, which is read here before
                // the dialog is disposed.
                sMsg = fm.ErrMsg;
                bRet = false;
            }

            fm.Dispose();

            if (!bRet)
            {
                // A failure while autorun is on also switches autorun off and adds a note to the
                // same message, so one dialog reports both.
                if (CLS_SETUP.AUTORUN_ON)
                {
                    sMsg += "\r\n\r\n";
                    sMsg += "Stop the Autorun-mode.";
                    fSetAutorunMode(false);
                }

                clsCommonUtil.showMsg(sMsg, 0);
                CLS_LOG.WriteOneLine("Err prcAveraging.");
            }

            CLS_LOG.WriteOneLine("<<-- Averaging End.");
            return bRet;
        }

        /// <summary>
        /// Same flow as prcAveraging with bwAutoSubtract1_DoWork, except that a failure only shows
        /// the message and leaves autorun mode unchanged.
        /// </summary>
        private bool prcAutoSubtract1()
        {
            bool bRet = true;
            string sMsg = "";

            CLS_LOG.WriteOneLine("-->> Subtraction Start.");

            fmProgress fm = new fmProgress("", this.bwAutoSubtract1_DoWork);
            fm.Text = "Subtraction";
            DialogResult dr = fm.ShowDialog(this);

            if (dr == System.Windows.Forms.DialogResult.Cancel)
            {
                sMsg = "Subtracting was interrupted.";
                bRet = false;
            }
            else if (dr == System.Windows.Forms.DialogResult.Abort)
            {
                sMsg = fm.ErrMsg;
                bRet = false;
            }

            fm.Dispose();

            if (!bRet)
            {
                clsCommonUtil.showMsg(sMsg, 0);
                CLS_LOG.WriteOneLine("Err fSubtractionPrc.");
            }

            CLS_LOG.WriteOneLine("<<-- Subtraction End.");

            return bRet;
        }

        /// <summary>
        /// Same flow as prcAutoSubtract1, but the dialog runs bwAutoSubtract3_DoWork.
        /// </summary>
        private bool prcAutoSubtract3()
        {
            bool bRet = true;
            string sMsg = "";

            CLS_LOG.WriteOneLine("-->> Subtraction Start.");

            fmProgress fm = new fmProgress("", this.bwAutoSubtract3_DoWork);
            fm.Text = "Subtraction";
            DialogResult dr = fm.ShowDialog(this);

            if (dr == System.Windows.Forms.DialogResult.Cancel)
            {
                sMsg = "Subtracting was interrupted.";
                bRet = false;
            }
            else if (dr == System.Windows.Forms.DialogResult.Abort)
            {
                sMsg = fm.ErrMsg;
                bRet = false;
            }

            fm.Dispose();

            if (!bRet)
            {
                clsCommonUtil.showMsg(sMsg, 0);
                CLS_LOG.WriteOneLine("Err fSubtractionPrc.");
            }

            CLS_LOG.WriteOneLine("<<-- Subtraction End.");

            return bRet;
        }

        #endregion

        #region Calibration

        /// <summary>
        /// Applies the refined calibration in AFTER_CALI_PARAM to the controls and to CONFIG_INFO,
        /// one group per checked option. If any refined value is NaN it only shows a message and
        /// changes nothing. Values that differ from BEFORE_CALI_PARAM are written to their control
        /// and shown in red, while CONFIG_INFO takes the refined value for every applied group.
        /// </summary>
        private void fSetRefineCaliParam()
        {
            if (float.IsNaN(AFTER_CALI_PARAM.pfCenter.X)
                || float.IsNaN(AFTER_CALI_PARAM.pfCenter.Y)
                || double.IsNaN(AFTER_CALI_PARAM.dDistance)
                || double.IsNaN(AFTER_CALI_PARAM.dWaveLength)
                || double.IsNaN(AFTER_CALI_PARAM.dHorizontal)
                || double.IsNaN(AFTER_CALI_PARAM.dVertical)
                )
            {
                clsCommonUtil.showMsg(
                    "Calibration cannot be carried out with accuracy by using this data.",
                    0);
                return;
            }

            List<string> arrLog = new List<string>();
            string sLog = "Reflect refine result.";
            arrLog.Add(sLog);

            // A non-empty calibration mask file is also switched on as the averaging mask, in both
            // the config and the averaging controls.
            if (0 < txtCalMaskFile.Text.Trim().Length)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFlg = 1;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFile = this.txtCalMaskFile.Text.Trim();
                ckbAveMask.Checked = true;
                txtAveMaskFile.Text = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFile;
            }

            if (ckbRefBC.Checked)
            {
                // When the value is unchanged the control keeps its current value and color, but
                // the config still receives the refined value.
                if (AFTER_CALI_PARAM.pfCenter.X != BEFORE_CALI_PARAM.pfCenter.X)
                {
                    ntbCenterX.ForeColor = Color.Red;
                    ntbCenterX.Value = (decimal)AFTER_CALI_PARAM.pfCenter.X;
                }
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center = AFTER_CALI_PARAM.pfCenter;
                if (AFTER_CALI_PARAM.pfCenter.Y != BEFORE_CALI_PARAM.pfCenter.Y)
                {
                    ntbCenterY.ForeColor = Color.Red;
                    ntbCenterY.Value = (decimal)AFTER_CALI_PARAM.pfCenter.Y;
                }

                sLog = " - BC: X=" + AFTER_CALI_PARAM.pfCenter.X.ToString() + " Y=" + AFTER_CALI_PARAM.pfCenter.Y.ToString();
                arrLog.Add(sLog);
            }

            if (ckbRefWL.Checked)
            {
                // Distance and wavelength are mutually exclusive here: only the one chosen by the
                // radio buttons is applied, and nothing is applied when neither is checked.
                if (rdbDistance.Checked)
                {
                    if (AFTER_CALI_PARAM.dDistance != BEFORE_CALI_PARAM.dDistance)
                    {
                        ntbDistance.ForeColor = Color.Red;
                        ntbDistance.Value = (decimal)AFTER_CALI_PARAM.dDistance;
                    }
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Distance = AFTER_CALI_PARAM.dDistance;

                    sLog = " - Distance: " + AFTER_CALI_PARAM.dDistance.ToString();
                    arrLog.Add(sLog);
                }
                else if (rdbWavelength.Checked)
                {
                    if (AFTER_CALI_PARAM.dWaveLength != BEFORE_CALI_PARAM.dWaveLength)
                    {
                        ntbWaveLength.ForeColor = Color.Red;
                        ntbWaveLength.Value = (decimal)AFTER_CALI_PARAM.dWaveLength;
                    }
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.WaveLength = AFTER_CALI_PARAM.dWaveLength;

                    sLog = " - Wavelength: " + AFTER_CALI_PARAM.dWaveLength.ToString();
                    arrLog.Add(sLog);
                }
            }

            if (ckbRefTilts.Checked)
            {
                if (AFTER_CALI_PARAM.dHorizontal != BEFORE_CALI_PARAM.dHorizontal)
                {
                    ntbHorizontal.ForeColor = Color.Red;
                    ntbHorizontal.Value = (decimal)AFTER_CALI_PARAM.dHorizontal;
                }
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeH = AFTER_CALI_PARAM.dHorizontal;

                if (AFTER_CALI_PARAM.dVertical != BEFORE_CALI_PARAM.dVertical)
                {
                    ntbVertical.ForeColor = Color.Red;
                    ntbVertical.Value = (decimal)AFTER_CALI_PARAM.dVertical;
                }
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeV = AFTER_CALI_PARAM.dVertical;

                sLog = " - Tilts: H=" + AFTER_CALI_PARAM.dHorizontal.ToString() + " V=" + AFTER_CALI_PARAM.dVertical.ToString();
                arrLog.Add(sLog);
            }

            fSetMatch(AFTER_CALI_PARAM.dMatch, false);
            // The match value is a fraction logged as a percentage: 0.9234 becomes 92.34, rounds
            // to 92.3 and is logged as "92.3 %".
            double dVal = AFTER_CALI_PARAM.dMatch * 100;
            sLog = " - Match: " + Math.Round(dVal, 1).ToString("##0.0") + " %";
            arrLog.Add(sLog);

            CLS_LOG.Write(arrLog.ToArray());

            // Reloads the input and refills the history grid, then selects the row at the highest
            // history index when the history is not empty.
            fLoadInput();

            dgvCalParamHistory_Set();

            if (0 < ARR_PARAM_HISTORY.Count)
            {
                dgvCalParamHistory.Rows[ARR_PARAM_HISTORY.Count - 1].Selected = true;
            }
        }

        /// <summary>
        /// Loads one history entry into the calibration controls, resets their colors to black
        /// (clearing red marks left by fSetRefineCaliParam), clears the match display and clears
        /// the survey points. An index at or past the end does nothing, and a negative index
        /// throws.
        /// </summary>
        private void fSetCalitrationToHistory(int iIndex)
        {
            if (iIndex >= ARR_PARAM_HISTORY.Count)
            {
                return;
            }

            // Casting to decimal throws OverflowException for NaN or out-of-range values, so
            // history entries need finite values.
            ntbCenterX.Value = (decimal)ARR_PARAM_HISTORY[iIndex].pfCenter.X;
            ntbCenterY.Value = (decimal)ARR_PARAM_HISTORY[iIndex].pfCenter.Y;
            ntbWaveLength.Value = (decimal)ARR_PARAM_HISTORY[iIndex].dWaveLength;
            ntbDistance.Value = (decimal)ARR_PARAM_HISTORY[iIndex].dDistance;
            ntbHorizontal.Value = (decimal)ARR_PARAM_HISTORY[iIndex].dHorizontal;
            ntbVertical.Value = (decimal)ARR_PARAM_HISTORY[iIndex].dVertical;

            ntbCenterX.ForeColor = Color.Black;
            ntbCenterY.ForeColor = Color.Black;
            ntbWaveLength.ForeColor = Color.Black;
            ntbDistance.ForeColor = Color.Black;
            ntbHorizontal.ForeColor = Color.Black;
            ntbVertical.ForeColor = Color.Black;
            fSetMatch(0, true);

            uclPict.clearSurveyPointData();
        }

        /// <summary>
        /// Locks the buttons, saves the control values to the config, reloads the input and redraws
        /// the image centered on the stored center, then unlocks. The redraw comes after the save
        /// so it uses the stored center.
        /// </summary>
        private void fRegistCalibrationParam()
        {
            fLockBtn(false, false);

            // 設定ファイルに保存
            fSetConfigControl();
            fLoadInput();

            uclPict.pnlAction_Show(true);

            uclPict.setCenter(
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X,
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y);
            uclPict.drawImg(Color.Empty);
            uclPict.loadImage();
            uclPict.pnlAction_Show(false);

            fLockBtn(true, false);
        }

        // 現在のコントロールのデータをCALI情報取得用変数に保存し、CLS_CONF_PRCクラス変数に転送
        private void fSetCalibration()
        {
            int iSector = 0;

            double dVal;
            // Each numeric control is read as decimal and converted to double; the center is
            // narrowed further to float.
            dVal = (double)ntbCenterX.Value;
            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.Center.X = (float)dVal;
            dVal = (double)ntbCenterY.Value;
            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.Center.Y = (float)dVal;
            dVal = (double)ntbWaveLength.Value;
            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.WaveLength = dVal;
            dVal = (double)ntbDistance.Value;
            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.Distance = dVal;

            // The calibrant combo must have a selection, because a SelectedIndex of -1 makes this
            // indexer throw.
            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.Calibrant = CLS_SETUP.CLS_CONF_PRC.CALIBRANT_INFO.Calibrant[this.cmbCalibrant.SelectedIndex].Id;

            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.Center.X = (float)((float)ntbCenterX.Value);
            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.Center.Y = (float)((float)ntbCenterY.Value);

            // File type and pixel sizes are copied only when the detector has a non-empty id;
            // otherwise the earlier values stay.
            if (m_stCalibrationDetector.sId.Length > 0)
            {
                CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.FileType = m_stCalibrationDetector.sId;
                CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.PixWidth = m_stCalibrationDetector.dPxWidth;
                CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.PixHeight = m_stCalibrationDetector.dPxHeight;
            }

            // Image width and height reset to 0 when the detector has no model, unlike the id and
            // extension fields, which keep their earlier values.
            long lImgWidth = 0;
            long lImgHeight = 0;
            if (m_stCalibrationDetector.sModel.Length > 0)
            {
                CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.DetectorType = m_stCalibrationDetector.sModel;
                lImgWidth = m_stCalibrationDetector.lWidth;
                lImgHeight = m_stCalibrationDetector.lHeight;
            }
            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.ImgWidth = lImgWidth;
            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.ImgHeight = lImgHeight;

            if (m_stCalibrationDetector.sImgExtension.Length > 0)
            {
                CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.ImgExtension = m_stCalibrationDetector.sImgExtension;
            }

            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.SlopeH = (double)ntbHorizontal.Value;
            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.SlopeV = (double)ntbVertical.Value;

            // Casting the sector value to int drops any fractional part.
            iSector = (int)ntbSector.Value;

            CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.Sector = iSector;
        }

        /// <summary>
        /// Loads the calibration settings and then sets the sector control from the stored Sector
        /// value.
        /// </summary>
        private void fLoadConfCali()
        {
            fLoadCalibration();

            this.ntbSector.Value = (decimal)CLS_SETUP.CLS_CONF_PRC.CALIBRATION_INFO.Sector;
        }

        #endregion

        #region ConfigData
        //####################################################################
        // CounterFileを取得
        private string[] fSetCounterFile(emCategoryMode emMode)
        {
            // arrList stays null unless the grid branch below runs.
            string[] arrList = null;
            string sId = "";
            int iId = -1;

            string[] arrFile = null;
            DataGridView dgvCountFile = null;

            List<string> arrFiles = new List<string>();
            arrFiles.Clear();

            int iCol = 0;

            // Only Average mode supplies a file array; every other mode clears the grid, the
            // column and the file array.
            switch (emMode)
            {
                case emCategoryMode.Average:
                    arrFile = m_arrCounterFile.ToArray();
                    break;
                default:
                    dgvCountFile = null;
                    iCol = -1;
                    arrFile = null;
                    break;
            }

            // Each grid row holds a 1-based id that picks a file from arrFile: id 2 picks
            // arrFile[1]. Blank, non-numeric or out-of-range ids are skipped, and a file already
            // collected is added only once.
            if (null != dgvCountFile)
            {
                for (int i = 0; i < dgvCountFile.Rows.Count; i++)
                {
                    sId = "";
                    if (null != dgvCountFile.Rows[i].Cells[iCol].Value)
                    {
                        sId = dgvCountFile.Rows[i].Cells[iCol].Value.ToString();
                        sId = sId.Trim();
                    }
                    if (0 < sId.Length)
                    {
                        if (int.TryParse(sId, out iId))
                        {
                            iId--;
                            if (0 <= iId && iId < arrFile.Length)
                            {
                                sId = arrFile[iId];

                                int iIdx = arrFiles.IndexOf(sId);
                                if (-1 == iIdx)
                                {
                                    arrFiles.Add(sId);
                                }
                            }
                        }
                    }
                }
                arrList = new string[arrFiles.Count];
                arrFiles.ToArray().CopyTo(arrList, 0);
                dgvCountFile = null;
            }

            return arrList;
        }

        /// <summary>
        /// Numbers counter files from 1 with at least two digits: the first is "01", the tenth "10"
        /// and the hundredth "100". An empty array gives an empty result.
        /// </summary>
        private clsCounterFileItem[] fGetCounterFileList(string[] arrCounterFiles)
        {
            List<clsCounterFileItem> arr = new List<clsCounterFileItem>();

            if (0 < arrCounterFiles.Length)
            {
                for (int i = 0; i < arrCounterFiles.Length; i++)
                {
                    clsCounterFileItem fi = new clsCounterFileItem();
                    fi.No = string.Format("{0:00}", i + 1);
                    fi.File = arrCounterFiles[i];
                    arr.Add(fi);
                }
            }

            return arr.ToArray();
        }

        /// <summary>
        /// Rebuilds the category list in the order Dark, Air, Cell, Background, leaving out any
        /// category that has no files.
        /// </summary>
        private void fSetConfigCategoryData()
        {
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories = new List<clsCategoryItem>();

            clsCategoryItem ci = m_cCategoryData.getConfCategoryItemToCategoryInfo(emFileCategory.Dark);
            if (0 < ci.File.Count)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories.Add(ci);
            }
            ci = m_cCategoryData.getConfCategoryItemToCategoryInfo(emFileCategory.Air);
            if (0 < ci.File.Count)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories.Add(ci);
            }
            ci = m_cCategoryData.getConfCategoryItemToCategoryInfo(emFileCategory.Cell);
            if (0 < ci.File.Count)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories.Add(ci);
            }
            ci = m_cCategoryData.getConfCategoryItemToCategoryInfo(emFileCategory.Background);
            if (0 < ci.File.Count)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories.Add(ci);
            }
        }

        /// <summary>
        /// Writes common settings into CONFIG_INFO. The facility block runs only when sFacilityName
        /// is non-empty, and its lookup uses the facility combo's selected item rather than the
        /// parameter. If that lookup fails, the method returns before the counter-file, category,
        /// cell and background updates.
        /// </summary>
        public void fSetConfigToCommonToControl(string sFacilityName, string sCol0Name, string sCol1Name)
        {
            if (0 < sFacilityName.Length)
            {
                string sFacilityId = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId;
                string sCol0 = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col0;
                string sCol1 = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col1;
                // Facility
                clsFacility fi = null;
                if (!CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(cmbFacility.SelectedItem.ToString(), emFacilitySearch.Name, ref fi))
                {
                    return;
                }
                // facilityID
                sFacilityId = fi.Id;
                // Counter
                clsCounterFile cf = null;
                // A column id changes only when its name is non-empty and found; otherwise the id
                // already in the config stays.
                if ((0 < sCol0Name.Length) && CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(sCol0Name, emCounterFileSearch.Name, ref cf))
                {
                    sCol0 = cf.Id;
                }

                // cf is cleared so that a failed second lookup cannot leave the first column's
                // file in it.
                cf = null;

                if ((0 < sCol1Name.Length) && CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(sCol1Name, emCounterFileSearch.Name, ref cf))
                {
                    sCol1 = cf.Id;
                }

                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId = sFacilityId;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col0 = sCol0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col1 = sCol1;
            }
            // COUNTERFILES
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles = new List<clsCounterFileItem>(fGetCounterFileList(m_arrCounterFile.ToArray()));
            // CLASSIFICATION
            fSetConfigCategoryData();
            // CELL
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell = new clsSubtractFile(this.Cell.File, this.Cell.Conc, this.Cell.Multi);
            //BACKGROUND
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background = new clsSubtractFile(this.Background.File, this.Background.Conc, this.Background.Multi);
        }
        //####################################################################
        //
        private void fSetConfAverage()
        {
            int iFlag = 0;
            string sFolder = "";

            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.InputFolder = m_stAveragingInfo.sInputPath;
            CLS_SETUP.FILE_PATH = m_stAveragingInfo.sInputPath;

            iFlag = 0;
            sFolder = "";
            // With the mask off, MaskFlg is 0 and MaskFile is empty, whatever mask path the struct
            // holds.
            if (m_stAveragingInfo.bMaskFlg)
            {
                iFlag = 1;
                sFolder = m_stAveragingInfo.sMaskFile;
            }
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFlg = iFlag;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFile = sFolder;

            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ProcessAll = m_stAveragingInfo.iProcessAll;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ProcessAllName = m_stAveragingInfo.sPrcAllAveName;

            iFlag = 0;

            // The stored ranges are replaced, not merged. arrRange must not be null, because
            // AddRange throws on null.
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range.Clear();
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range.AddRange(m_stAveragingInfo.arrRange);

            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.OutputFolder = m_stAveragingInfo.sOutputPath;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.OutputType = (int)m_stAveragingInfo.emOutputType;

            int iNormFlg = 0;
            if (m_stAveragingInfo.bNormlize)
            {
                iNormFlg = 1;
            }
            int iFacType = 0;
            if (m_stAveragingInfo.bUseFactor)
            {
                iFacType = 1;
            }
            else
            {
                iFacType = 0;
            }
            int iSubDrk = 0;
            if (m_stAveragingInfo.bSubtractDark)
            {
                iSubDrk = 1;
            }
            int iDrkAveType = 0;
            if (m_stAveragingInfo.bDarkCount)
            {
                iDrkAveType = 1;
            }
            double dDarkFactor = m_stAveragingInfo.dDarkFactor;
            string sNorm = "";
            string sSample = "";
            if (null != m_stAveragingInfo.cFacility)
            {
                sNorm = m_stAveragingInfo.cFacility.Id;
            }

            // The sample counter number is the 1-based, two-digit position of the counter file in
            // m_arrCounterFile, matching fGetCounterFileList numbering: the third file gives "03".
            // An empty name or a file not found leaves it empty.
            if (0 < m_stAveragingInfo.sCounterFile.Length)
            {
                int ii = System.Array.IndexOf(m_arrCounterFile.ToArray(), m_stAveragingInfo.sCounterFile);
                if (0 <= ii)
                {
                    sSample = string.Format("{0:00}", ii + 1);
                }
            }
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.NormFlg = iNormFlg;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.UseFactor = iFacType;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.Multiplier = m_stAveragingInfo.dMultiplier;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.SampleThickness = m_stAveragingInfo.dSampleThickness;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.SubDark = iSubDrk;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.UseDarkCount = iDrkAveType;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.DarkFactor = dDarkFactor;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.SampleCounterNo = sSample;

            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.NormCol = m_stAveragingInfo.sColNo;

            // Empty column names keep Col0 and Col1 unchanged. Without a facility, the counter
            // files, categories, cell and background are not refreshed by this method.
            if (null != m_stAveragingInfo.cFacility)
            {
                fSetConfigToCommonToControl(m_stAveragingInfo.cFacility.Name, "", "");
            }
        }
        //####################################################################
        //
        private void fSetAveragingInfo()
        {
            int iVal = 0;
            string sStr = "";

            // AveInputData
            m_stAveragingInfo.arrRange = null;
            m_stAveragingInfo.bDarkCount = false;
            m_stAveragingInfo.bMaskFlg = false;
            m_stAveragingInfo.bNormlize = false;
            m_stAveragingInfo.bSubtractDark = false;
            m_stAveragingInfo.bUseFactor = false;
            m_stAveragingInfo.dDarkFactor = 0;
            m_stAveragingInfo.dMultiplier = 0;
            m_stAveragingInfo.dSampleThickness = 0.1;
            m_stAveragingInfo.emOutputType = emOutputType.Error;
            m_stAveragingInfo.iProcessAll = 0;
            m_stAveragingInfo.sColNo = "";
            m_stAveragingInfo.iColIndex = -1;
            m_stAveragingInfo.sCounterFile = "";
            m_stAveragingInfo.sDarkCounterFile = "";
            m_stAveragingInfo.sInputPath = "";
            m_stAveragingInfo.sMaskFile = "";
            m_stAveragingInfo.sOutputPath = "";
            m_stAveragingInfo.sPrcAllAveName = "";
            m_stAveragingInfo.dPixPitch = 0d;
            m_stAveragingInfo.cFacility = null;

            sStr = this.txtAveInputPath.Text.Trim();
            sStr = clsCommonUtil.chkPathEnd(sStr);
            m_stAveragingInfo.sInputPath = sStr;

            string sMFile = "";
            m_stAveragingInfo.bMaskFlg = this.ckbAveMask.Checked;
            if (this.ckbAveMask.Checked)
            {
                sMFile = this.txtAveMaskFile.Text.Trim();
            }
            m_stAveragingInfo.sMaskFile = sMFile;

            iVal = 0;
            string sAllAve = "";
            // iProcessAll is a bit set: 1 for individual processing and 2 for the all-files
            // average, so both give 3. The average name is kept only when bit 2 is set.
            if (this.ckbPrcAllIndiv.Checked)
            {
                iVal += 1;
            }

            if (this.ckbPrcAllAve.Checked)
            {
                iVal += 2;
                sAllAve = this.txtPrcAllAve.Text.Trim();
            }
            m_stAveragingInfo.iProcessAll = iVal;
            m_stAveragingInfo.sPrcAllAveName = sAllAve;

            double dVal = 0;

            iVal = 0;
            System.Collections.Generic.List<clsRangeSpecification> lstRange = new System.Collections.Generic.List<clsRangeSpecification>();
            lstRange.Clear();
            // Only ranges with a process count above 0 are passed on, so ranges whose count text
            // did not parse are left out.
            for (int i = 0; i < ARR_RANGE_LIST.Count; i++)
            {
                clsRangeSpecification rg = ARR_RANGE_LIST[i];
                if (0 < rg.Process)
                {
                    lstRange.Add(rg);
                }
            }
            m_stAveragingInfo.arrRange = lstRange.ToArray();

            sStr = this.txtAveOutputPath.Text.Trim();
            sStr = clsCommonUtil.chkPathEnd(sStr);
            m_stAveragingInfo.sOutputPath = sStr;

            // The pixel pitch stays 0 when nothing is selected in the multiplier combo.
            if (-1 != this.cmbAveMulti.SelectedIndex)
            {
                m_stAveragingInfo.dPixPitch = m_stArrAvePixPitch[cmbAveMulti.SelectedIndex].dValue;
            }

            iVal = 0;
            double dMulti = 0;
            double dAir = 0;
            string sNorm = "";
            bool bSubtmDark = false;

            double dThickness = 0.100;
            string sCounter = "";
            int iIndex = -1;

            clsCounterFile cDrkCFl = new clsCounterFile();

            m_stAveragingInfo.bNormlize = this.ckbNormlize.Checked;
            m_stAveragingInfo.bUseFactor = this.rdbUseFactor.Checked;
            m_stAveragingInfo.bDarkCount = this.rdbUseDark.Checked;

            // With normalization on, either the factor alone is used, or, in file mode, thickness,
            // multiplier, dark subtraction, dark factor, facility column, counter file and dark
            // counter file are read. With normalization off, the defaults stay: multiplier 0,
            // thickness 0.100, dark factor 0, empty column and index -1.
            if (this.ckbNormlize.Checked)
            {
                if (this.rdbUseFactor.Checked)
                {
                    dVal = (double)this.ntbUseFactor.Value;
                    dMulti = dVal;
                }
                else
                {
                    if (this.rdbUseFile.Checked)
                    {
                        dVal = (double)this.ntbSampleThickness.Value;
                        dThickness = dVal;
                        dMulti = (double)this.ntbMultipleFactor.Value;

                        iVal = this.cmbSubDark.SelectedIndex;
                        // Index 0 of the dark combo means no dark subtraction; any other selection
                        // turns it on.
                        if (0 == iVal)
                        {
                            bSubtmDark = false;
                        }
                        else
                        {
                            bSubtmDark = true;
                        }
                        if (this.rdbUseDark.Checked)
                        {
                            // The dark count average is recomputed first, so the factor taken from
                            // m_dDarkCountAverage is current.
                            fGetDarkCountAverage();
                            dAir = m_dDarkCountAverage;
                        }
                        else if (this.rdbNonDark.Checked)
                        {
                            dAir = (double)this.ntbAveAbsAverage.Value;
                        }

                        // The facility found here is stored directly in cFacility. The chosen
                        // column name must exist in that facility's counter files, because the
                        // index lookup result is used as a list index.
                        if (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(cmbFacility.SelectedItem.ToString(), emFacilitySearch.Name, ref m_stAveragingInfo.cFacility))
                        {
                            sCounter = cmbNormCol.SelectedItem.ToString();
                            iIndex = m_stAveragingInfo.cFacility.indexOfCounterFileToName(sCounter);
                            sNorm = m_stAveragingInfo.cFacility.CounterFile[iIndex].Id;
                        }

                        sCounter = cmbAveCounterFile.SelectedItem.ToString();
                        string sName = "";
                        m_stAveragingInfo.sCounterFile = fGetCounterFile(sCounter, ref sName);

                        // The dark counter file comes from column 3 of the first category row, so
                        // the category grid needs at least one row.
                        int ii = 0;
                        if (null != this.dgvCategory.Rows[ii].Cells[3].Value)
                        {
                            sCounter = this.dgvCategory.Rows[ii].Cells[3].Value.ToString();
                            sName = "";
                            m_stAveragingInfo.sDarkCounterFile = fGetCounterFile(sCounter, ref sName);
                        }
                    }
                }
            }
            else
            {
                // Turning normalization off also empties the dark file list.
                m_arrDarkFile.Clear();
            }

            m_stAveragingInfo.bSubtractDark = bSubtmDark;

            m_stAveragingInfo.dMultiplier = dMulti;
            m_stAveragingInfo.dSampleThickness = dThickness;
            m_stAveragingInfo.dDarkFactor = dAir;
            m_stAveragingInfo.sColNo = sNorm;
            m_stAveragingInfo.iColIndex = iIndex;

            // The output-type combo index is cast straight to the enum, so the combo items must
            // follow the enum order. No selection gives the value -1.
            m_stAveragingInfo.emOutputType = (emOutputType)this.cmbAveOutCol.SelectedIndex;
        }
        #endregion
    }
}

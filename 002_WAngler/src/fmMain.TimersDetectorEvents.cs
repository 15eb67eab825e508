/*
 * Event handlers and helpers for the main form: timers that drive autorun, its blinking status
 * label, memory display and file-linkage timeouts; detector selection combos and labels;
 * calibration match display; the information panel; the averaging dark controls; drag-and-drop
 * onto text boxes; and the close and shutdown sequence. Most handlers read or write the shared
 * CLS_SETUP.CLS_CONF_PRC configuration, so the order of combo updates and of the save on close
 * decides what ends up on disk. Closing saves the configuration unless the form runs in linkage
 * mode, and FormClosed then releases the log, debug, remote and image resources.
 */
using clsImgAggrPrj;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WAngler
{
    public partial class fmMain : clsInvisibleForm
    {
        /// <summary>
        /// Clears the parts of CONFIG_INFO that the given setting type does not cover, section by
        /// section, so only the kept sections survive into the saved file. A value of 255 leaves
        /// everything untouched. The file-type block is tested against
        /// SYSTEM_INFO.PreviousSettingType rather than the argument. Each later block checks the
        /// argument against one emSettingType flag and resets strings to "", numbers to 0 and lists
        /// or objects to null.
        /// </summary>
        private void fResetConfigData(int iSettingType)
        {
            if (iSettingType == 255)
            {
                return;
            }

            // 前回の設定種別にファイルタイプが無いなら、ファイルタイプエリアを初期化する。
            if (CLS_SETUP.CLS_CONF_PRC.checkSettingType(
                CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.PreviousSettingType, emSettingType.FileType) == false)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col0 = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col1 = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles = null;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories = null;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DetectorType = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FileType = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgExtension = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell = null;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background = null;
            }

            // 設定種別にマスクが無いなら、マスク、較正エリアを初期化する。
            if (CLS_SETUP.CLS_CONF_PRC.checkSettingType(
                iSettingType, emSettingType.Mask) == false)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFlg = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFile = "";

                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.WaveLength = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Distance = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Calibrant = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center = new PointF(0, 0);
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeH = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeV = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixHeight = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixWidth = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgWidth = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ProcessAll = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ProcessAllName = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range = null;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.OutputFolder = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize = null;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.NormCol = "";
            }

            // 設定種別に処理が無いなら、処理エリアを初期化する。
            if (CLS_SETUP.CLS_CONF_PRC.checkSettingType(
                iSettingType, emSettingType.Subtract1) == false)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DatAverageInputFolder = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DatAverageOutputFolder = "";

                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Background = null;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1OutputFolder = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples = null;
            }

            // 設定種別に差配が無いなら、差配エリアを初期化する。
            if (CLS_SETUP.CLS_CONF_PRC.checkSettingType(
                iSettingType, emSettingType.Sequential) == false)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub2OutputFolder = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.UsePsv = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Phi = 0;
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Psv = 0;
            }

            // 設定種別に差分が無いなら、差分エリアを初期化する。
            if (CLS_SETUP.CLS_CONF_PRC.checkSettingType(
                iSettingType, emSettingType.Sub3) == false)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3OutputFolder = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3SampleCounterNo = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples = null;
            }

            // 設定種別に絶水が無いなら、絶水エリアを初期化する。
            if (CLS_SETUP.CLS_CONF_PRC.checkSettingType(
                iSettingType, emSettingType.AbsW) == false)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.AbsWCellFile = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.AbsWWaterFile = "";
            }

            // 設定種別に絶g_cが無いなら、絶g_cエリアを初期化する。
            if (CLS_SETUP.CLS_CONF_PRC.checkSettingType(
                iSettingType, emSettingType.AbsGC) == false)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.AbsGcAirFile = "";
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.AbsGcGcFile = "";
            }

            // 設定種別にオートランが無いなら、オートランエリアを初期化する。
            if (CLS_SETUP.CLS_CONF_PRC.checkSettingType(
                iSettingType, emSettingType.Autorun) == false)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun = null;
            }
        }
        private void btnInfoClose_Click(object sender, EventArgs e)
        {
            pnlInformation_SetVisible(false);
        }
        /// <summary>
        /// Each tick refreshes the memory display through fSetTotalMem.
        /// </summary>
        private void tmMemory_Tick(object sender, EventArgs e)
        {
            fSetTotalMem();
        }
        /// <summary>
        /// AUTORUN_PRC_FLG acts as a reentrancy guard: a tick that arrives while an earlier autorun
        /// pass is still running returns at once. The timer is stopped for the pass and restarted
        /// only when fAutoProcess returns true, so a false result leaves autorun polling stopped
        /// until something else starts tmAuto.
        /// </summary>
        private void tmAuto_Tick(object sender, EventArgs e)
        {
            bool bFlg = true;

            // 前回の正规化 順次処理 オートランが終了していない場合はスキップする。
            if (CLS_SETUP.AUTORUN_PRC_FLG)
            {
                return;
            }
            CLS_SETUP.AUTORUN_PRC_FLG = true;

            tmAuto.Stop();
            pnlInformation_SetVisible(false);
            // Refresh forces the hidden information panel to repaint before the blocking
            // fAutoProcess call holds the UI thread.
            this.Refresh();

            bFlg = fAutoProcess();

            CLS_SETUP.AUTORUN_PRC_FLG = false;
            if (bFlg == true)
            {
                // OK 再処理あり
                tmAuto.Start();
            }
        }
        /// <summary>
        /// Makes the autorun status label blink. The label takes the current AUTORUN_SHOW state,
        /// the interval for that state is chosen (AUTORUN_STR_SHOW while visible, AUTORUN_STR_HIDE
        /// while hidden), and then the flag is inverted, so the next tick shows the opposite state
        /// for its own duration.
        /// </summary>
        private void tmAutoShow_Tick(object sender, EventArgs e)
        {
            lblAutoStatus.Visible = AUTORUN_SHOW;
            if (AUTORUN_SHOW == true)
            {
                tmAutoShow.Interval = AUTORUN_STR_SHOW;
            }
            else
            {
                tmAutoShow.Interval = AUTORUN_STR_HIDE;
            }
            AUTORUN_SHOW = (AUTORUN_SHOW == true) ? false : true;
        }
        /// <summary>
        /// In linkage mode only the two linkage timers are stopped and nothing is saved. Otherwise
        /// the running state of the three timers is remembered so a Cancel can restore it. An
        /// autorun confirmation may veto the close. The user then chooses whether to keep previous
        /// settings: Yes keeps only the sections fResetConfigData allows, No (or no previous
        /// setting) replaces the whole config with a fresh clsConfig, and Cancel aborts. The result
        /// is saved to the startup folder.
        /// </summary>
        private void fmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            string sMsg = "";
            string sMsg2 = "";
            bool bRet = false;

            if (m_bLinkage == true)
            {
                // 設定情報を変えずに終了する。
                tmLinkageInterval.Enabled = false;
                tmLinkageTimeout.Enabled = false;
            }
            else
            {
                bool bMemoryOn = tmMemory.Enabled;
                bool bAutoShowOn = tmAutoShow.Enabled;
                bool bAutoOn = tmAuto.Enabled;
                if (CLS_SETUP.AUTORUN_ON == true)
                {
                    if (tmAuto.Enabled == true)
                    {
                        tmAuto.Stop();
                    }
                    // Answering No restarts tmAuto and cancels the close before any timer is
                    // disabled or any config is touched.
                    if (clsCommonUtil.showMsg(
                            "In autorun mode waiting, quit?",
                            (int)clsCommonUtil.emShowMsg.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        tmAuto.Start();
                        e.Cancel = true;
                        return;
                    }
                }

                // All timers are stopped before the dialogs and the save, so no tick can run
                // autorun or change config while the file is written.
                tmMemory.Enabled = false;
                tmAutoShow.Enabled = false;
                tmAuto.Enabled = false;

                string sDirPath = clsCommonUtil.chkPathEnd(Application.StartupPath);

                // settingTypeがNoneではない場合は、以前に設定したことがあるので、以前の設定を残しておくかどうかメッセージを出す。
                bool bClearFlg = true;
                // The prompt appears only when PreviousSetting is above zero. At zero or below,
                // bClearFlg stays true and the config is reset without asking.
                if (CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.PreviousSetting > 0)
                {
                    string sWkMsg = "Do you want to save the previous settings?";
                    System.Windows.Forms.DialogResult stResult = clsCommonUtil.showMsg(
                            sWkMsg, (int)clsCommonUtil.emShowMsg.YesNoCancel);

                    // Cancel puts each timer back to the exact enabled state captured on entry,
                    // not simply on.
                    if (stResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        tmMemory.Enabled = bMemoryOn;
                        tmAutoShow.Enabled = bAutoShowOn;
                        tmAuto.Enabled = bAutoOn;
                        e.Cancel = true;
                        return;
                    }
                    else if (stResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        bClearFlg = false;
                    }
                }

                if (bClearFlg == true)
                {
                    // 前回の保存結果を削除する。(Config.txtのみ削除。計数済みファイルは削除しない)
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO = new clsImgAggrPrj.clsConfig();
                }
                else
                {
                    fResetConfigData(CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.PreviousSettingType);
                }

                sMsg2 = " - SaveConfig ...";
                CLS_LOG.WriteOneLine("-->> SaveConfig Start.");
                // A failed save is reported and logged as NG, but the close still goes ahead.
                bRet = CLS_SETUP.CLS_CONF_PRC.saveConfig(sDirPath);
                if (!bRet)
                {
                    sMsg = "failed to save the configuration file.\r\n";
                    sMsg += "[" + CLS_SETUP.CLS_CONF_PRC.getErrMsg() + "]";
                    clsCommonUtil.showMsg(sMsg, (int)clsCommonUtil.emShowMsg.Err);
                    CLS_LOG.WriteOneLine(sMsg2 + "NG.");
                }
                else
                {
                    CLS_LOG.WriteOneLine(sMsg2 + "OK.");
                }
                CLS_LOG.WriteOneLine("<<-- SaveConfig End.");
            }

            // This call runs in both the linkage and the normal branch.
            clsCommonUtil.chkProcess(APP_AUTORG_KEK);

            // Every cancel path has already returned, so any Cancel that is still set here is
            // cleared and the form always closes from this point.
            if (e.Cancel != false)
            {
                e.Cancel = false;
            }
        }
        /// <summary>
        /// Releases resources once the form is gone: the log and debug writers are closed, disposed
        /// and nulled, the remote server process is closed, and the three picture boxes drop and
        /// dispose their images. CLS_SETUP is released last and a full collection is forced.
        /// </summary>
        private void fmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            PBX_IMG = null;

            if (CLS_LOG != null)
            { CLS_LOG.Close(); CLS_LOG.Dispose(); CLS_LOG = null; }
            if (CLS_DEBUG != null)
            { CLS_DEBUG.Close(); CLS_DEBUG.Dispose(); CLS_DEBUG = null; }
            if (m_cRemote != null)
            { m_cRemote.closeServerExe(); m_cRemote = null; }

            if (pbxMsk.Image != null)
            { 
                pbxMsk.Image.Dispose();
                pbxMsk.Image = null;
            }
            if (pbxBack.Image != null)
            {
                pbxBack.Image.Dispose();
                pbxBack.Image = null;
            }
            if (pbxCalMatch.Image != null)
            {
                pbxCalMatch.Image.Dispose();
                pbxCalMatch.Image = null;
            }

            CLS_SETUP = null;
            GC.Collect();
        }
        /// <summary>
        /// In linkage mode the form closes immediately when auto start failed. Otherwise it starts
        /// file monitoring by setting the status to CheckDirectory and enabling both the polling
        /// timer and the overall timeout timer. Outside linkage mode nothing happens here.
        /// </summary>
        private void fmMain_Shown(object sender, EventArgs e)
        {
            if (m_bLinkage == true)
            {
                if (m_bAutoStartNg == true)
                {
                    Close();
                    return;
                }

                // ファイル連携開始
                m_emLinkageStatus = emLinkageStatus.CheckDirectory;
                tmLinkageInterval.Enabled = true;
                tmLinkageTimeout.Enabled = true;
            }
        }
        /// <summary>
        /// Minimum is set before Maximum. Later tsProgress_Update values must stay inside this
        /// range, because a progress bar Value outside Minimum..Maximum throws.
        /// </summary>
        public void tsProgress_Set(int iMax, int iMin)
        {
            tsProgress.Minimum = iMin;
            tsProgress.Maximum = iMax;
        }
        private void tsProgress_Visible(bool bVisible)
        {
            tsProgress.Visible = bVisible;
        }
        /// <summary>
        /// Sets the value, repaints at once and then blocks the UI thread for 200 ms on each call,
        /// so a run of N updates adds about N × 0.2 s.
        /// </summary>
        private void tsProgress_Update(int iValue)
        {
            tsProgress.Value = iValue;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
        }
        /// <summary>
        /// The timeout never fires while an autorun pass is in progress: the timer is re-armed for
        /// 2 seconds and checked again. Otherwise both linkage timers stop, the timeout is logged
        /// and the form closes; because m_bLinkage is set, FormClosing then skips the configuration
        /// save.
        /// </summary>
        private void tmLinkageTimeout_Tick(object sender, EventArgs e)
        {
            Console.WriteLine("tmLinkageTimeout_Tick");

            if (CLS_SETUP.AUTORUN_PRC_FLG == true)
            {
                tmLinkageTimeout.Interval = 2000;   // 2秒
                tmLinkageTimeout.Start();
                return;
            }

            tmLinkageInterval.Enabled = false;
            tmLinkageTimeout.Enabled = false;
            string sMsg = "FileMonitor is timeout.";
            CLS_LOG.HandleMessage(sMsg);
            Close();
        }
        /// <summary>
        /// Shared worker for the model combo. Width and height are zeroed first so that a cleared
        /// selection (-1) leaves 0 x 0. When a model is selected, its default size is read from
        /// DETECTOR_INFO.FileType[name].DetectorType[model], which needs a valid name index. The
        /// size panel becomes editable only for a custom detector type. The model index is recorded
        /// afterwards so the event handler can skip repeats.
        /// </summary>
        private void cmbDetectorModel_SelectedIndexChanged()
        {
            ntbDetcWidth.Value = 0;
            ntbDetcHeight.Value = 0;

            if (cmbDetcModel.SelectedIndex != -1)
            {
                int iNameIdx = cmbDetcName.SelectedIndex;
                int iModelIdx = cmbDetcModel.SelectedIndex;

                clsDetectorType detectorType = CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[iNameIdx].DetectorType[iModelIdx];
                ntbDetcWidth.Value = (decimal)detectorType.Width;
                ntbDetcHeight.Value = (decimal)detectorType.Height;

                // コントロールを最初はDisable
                pnlDetcCustom.Enabled = false;

                // カスタムの場合はサイズ変更可能にする。
                if (CLS_SETUP.CLS_CONF_PRC.checkDetectorTypeCustom(detectorType.Id))
                {
                    pnlDetcCustom.Enabled = true;
                }
            }

            m_stBeforeCmbValueArr.iModel = cmbDetcModel.SelectedIndex;
        }
        /// <summary>
        /// Runs only when the name index really changes, because combo initialisation also raises
        /// this event. For a new name it shows that file type's pixel pitch (PixWidth 0.1 and
        /// PixHeight 0.1 give "(0.1 x 0.1 [mm/px])"), reloads the model and file-type lists, and
        /// clears both selections. The model worker is then called directly so the size boxes go
        /// back to 0, and the cached model and file-type indexes are set to -1.
        /// </summary>
        private void cmbDetcName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 選択が変わっていない場合は、飛ばす。
            // ComboBoxのInitで選択処理が行われる。
            if (m_stBeforeCmbValueArr.iName != cmbDetcName.SelectedIndex)
            {
                if (cmbDetcName.SelectedIndex != -1)
                {
                    // comboの選択番号でDetcTableのどの行かを判断
                    int iNameIdx = cmbDetcName.SelectedIndex;

                    // 指定したNameの最大最小幅を表示する。
                    string sWkMsg = "(";
                    sWkMsg +=
                        CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[iNameIdx].PixWidth.ToString() + " x ";
                    sWkMsg +=
                        CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[iNameIdx].PixHeight.ToString();
                    sWkMsg += " [mm/px])";
                    lblDetcPxSize.Text = sWkMsg;

                    // Detector Modelリストをセット。
                    fInitDetectorModel(iNameIdx);

                    // Setting the index here can raise cmbDetcModel_SelectedIndexChanged against
                    // the old cached iModel. iModel is then forced to -1 and the worker is called
                    // directly, so the reset happens whatever that event did.
                    cmbDetcModel.SelectedIndex = -1;

                    m_stBeforeCmbValueArr.iModel = -1;
                    cmbDetectorModel_SelectedIndexChanged();

                    // detector fyletypeリストをセット
                    fInitDetectorFileType(iNameIdx);
                    cmbDetcFileType.SelectedIndex = -1;

                    m_stBeforeCmbValueArr.iFileType = -1;
                }

                // The name index is cached even when it is -1, so a later reselection of the same
                // item counts as a change.
                m_stBeforeCmbValueArr.iName = cmbDetcName.SelectedIndex;
            }
        }
        /// <summary>
        /// Calls the shared worker only when the index differs from the cached one, which filters
        /// out the events raised while the lists are rebuilt.
        /// </summary>
        private void cmbDetcModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 選択が変わっていない場合は、飛ばす。
            // ComboBoxのInitで選択処理が行われる。
            if (m_stBeforeCmbValueArr.iModel != cmbDetcModel.SelectedIndex)
            {
                cmbDetectorModel_SelectedIndexChanged();  // サイズ指定を可能にする。
            }
        }
        /// <summary>
        /// Only records the selection. The chosen file type is read later from
        /// cmbDetcFileType.SelectedIndex when the detector is set.
        /// </summary>
        private void cmbDetcFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_stBeforeCmbValueArr.iFileType != cmbDetcFileType.SelectedIndex)
            {
                m_stBeforeCmbValueArr.iFileType = cmbDetcFileType.SelectedIndex;
            }
        }
        /// <summary>
        /// Builds the two detector strings for the averaging panel and sends them through
        /// uclPlt.setAverageSetting. Any null field aborts without an update, and an empty field
        /// leaves its part as DEF_STR. Example: extension ".img" with a known model at 1024 x 1024
        /// gives a name of "&lt;type name&gt; (img file)" and a model of "&lt;model name&gt; (1024
        /// x 1024 [px])". A model id that is not found gives "Unknown" without a size.
        /// </summary>
        private void fSetDetectorToAveSetting(stSetDetector stDetector)
        {
            string sName = DEF_STR;
            string sModel = DEF_STR;
            string sFileTypeMsg = DEF_STR;

            if (stDetector.sId == null || stDetector.sModel == null || stDetector.sImgExtension == null)
            {
                return;
            }

            if (stDetector.sId.Length > 0)
            {
                clsFileType stDetFileType = CLS_SETUP.CLS_CONF_PRC.getFileType(
                    stDetector.sId, clsImgAggrPrj.emFileTypeSearch.Id);

                sName = stDetFileType.Name;
            }

            if (stDetector.sImgExtension.Length > 0)
            {
                string sWkMsg = stDetector.sImgExtension;
                // Every dot is removed, so ".tif" becomes "tif".
                sWkMsg = sWkMsg.Replace(".", "");
                sFileTypeMsg = sWkMsg + " file";
            }

            if (stDetector.sModel.Length > 0)
            {
                clsDetectorType detType = CLS_SETUP.CLS_CONF_PRC.getDetectorType(stDetector.sModel);
                if (detType == null)
                {
                    sModel = "Unknown";
                }
                else
                {
                    sModel = detType.Name;
                    string sWkMsg = sModel;

                    sModel = sWkMsg + " (" + stDetector.lWidth.ToString()
                        + " x " + stDetector.lHeight.ToString() + " [px])";
                }
            }

            m_stAveParam.sDetectorName = sName + " (" + sFileTypeMsg + ")";
            m_stAveParam.sDetectorModel = sModel;

            uclPlt.setAverageSetting(m_stAveParam);
        }
        /// <summary>
        /// Unlike the averaging path, an extension without any dot yields "" here. ".tif" gives
        /// "tif file", while "tif" or "" gives "".
        /// </summary>
        private string fGetDetectorFileType(string sImgExtension)
        {
            string sFileTypeMsg = "";

            if (sImgExtension.Length > 0)
            {
                string sWkMsg = sImgExtension;
                if (sWkMsg.IndexOf(".") >= 0)
                {
                    sWkMsg = sWkMsg.Replace(".", "");
                    sFileTypeMsg = sWkMsg + " file";
                }
            }

            return sFileTypeMsg;
        }
        private void lblDetector_SetText(emSelectTab emSelect, stSetDetector stDetector)
        {
            lblDetector_SetText(
                    emSelect, stDetector.sId, stDetector.sModel, stDetector.lWidth, stDetector.lHeight, stDetector.sImgExtension);
        }
        /// <summary>
        /// Fills the detector name, model and file-type labels of the Mask or Calibration tab. A
        /// null or empty id or extension returns without touching any label. The Averaging tab and
        /// any other tab value are accepted but write nothing, although the lookups still run.
        /// </summary>
        private void lblDetector_SetText(emSelectTab emSelect, string sFileTypeId, string sDetectorTypeId,
            long lWidth, long lHeight, string sImgExtension)
        {
            string sDetType = DEF_STR;
            string sDetField = "";
            string sDetModel = DEF_STR;
            string sDetFileType = DEF_STR;

            // 引数がヌルなら何もしない。
            if (sFileTypeId == null || sDetectorTypeId == null || sImgExtension == null)
            {
                return;
            }
            if (sFileTypeId.Length == 0 || sDetectorTypeId.Length == 0 || sImgExtension.Length == 0)
            {
                return;
            }

            CLS_SETUP.getDetectorName(sFileTypeId, ref sDetType, ref sDetField);
            sDetFileType = fGetDetectorFileType(sImgExtension);
            sDetModel = CLS_SETUP.getDetectorModel(sDetectorTypeId, lWidth, lHeight);

            switch (emSelect)
            {
                case emSelectTab.Mask:
                    // マスク
                    lblMskDetcName.Text = sDetType + " " + sDetField;
                    lblMskDetcModel.Text = sDetModel;
                    lblMskDetcFileType.Text = sDetFileType;
                    break;
                case emSelectTab.Calibration:
                    // 較正
                    lblCalDetcName.Text = sDetType + " " + sDetField;
                    lblCalDetcModel.Text = sDetModel;
                    lblCalDetcFileType.Text = sDetFileType;
                    break;
                case emSelectTab.Averaging:
                    // 积算
                    break;
            }
        }
        /// <summary>
        /// Replaces the match indicator with a new bitmap filled in one color. With bDef set it
        /// uses the default control color; otherwise a match below 0.5 is OrangeRed, 0.5 up to but
        /// not including 0.8 is Gold, and 0.8 or more is MediumSeaGreen (0.75 gives Gold). A NaN
        /// match fails all three tests and keeps the default color. The old image is disposed first
        /// so its GDI handle is released.
        /// </summary>
        private void pbxCalMatch_SetColor(double dMatch, bool bDef)
        {
            // 現在のイメージを破棄する。
            if (pbxCalMatch.Image != null)
            {
                pbxCalMatch.Image.Dispose();
                pbxCalMatch.Image = null;
            }

            Bitmap bmp = new Bitmap(pbxCalMatch.Width, pbxCalMatch.Height);
            Color color = SystemColors.Control;
            Graphics g = Graphics.FromImage(bmp);
            string sWkMsg = "";

            try
            {
                // bDefがTrueなら、デフォルト値
                if (bDef == false)
                {
                    // matchによってcolorを変化させる。

                    if (dMatch < 0.5)
                    {
                        // クリティカルマッチ
                        color = Color.OrangeRed;
                    }
                    else if (dMatch >= 0.5 && dMatch < 0.8)
                    {
                        // ワーニングマッチ
                        color = Color.Gold;
                    }
                    else if (dMatch >= 0.8)
                    {
                        // 成功マッチ
                        color = Color.MediumSeaGreen;
                    }
                }

                g.FillRectangle(
                    new SolidBrush(color),
                    0, 0, bmp.Width, bmp.Height);
            }
            catch (Exception ex)
            {
                sWkMsg = "Err pbxCalMatch_SetColor: " + ex.Message;
                CLS_LOG.HandleMessage(sWkMsg);
                return;
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                    g = null;
                }

                // This runs in finally, so the new bitmap is attached even when the fill failed
                // and the catch returned early.
                pbxCalMatch.Image = bmp;
            }
        }
        /// <summary>
        /// Shows the match as a percentage with one decimal: 0.8734 × 100 = 87.34, rounded to 87.3,
        /// gives "87.3 %". With bDef set it shows DEF_STR followed by " %".
        /// </summary>
        private void lblCalMatch_SetText(double dMatch, bool bDef)
        {
            string sWkMsg = DEF_STR;

            // bDefがTrueならDefを表示。
            if (bDef == false)
            {
                dMatch = dMatch * 100;
                double match = Math.Round(dMatch, 1);
                sWkMsg = match.ToString("##0.0");
            }

            lblCalMatch.Text = sWkMsg + " %";
        }
        /// <summary>
        /// Validates the detector inputs and asks for confirmation, then builds
        /// m_stCalibrationDetector from the name, model and file-type selections and the size
        /// boxes. It writes the result into the config, refreshes the tab labels, and updates the
        /// averaging pixel pitch and detector strings. The pixel pitch is read from CONFIG_INFO
        /// after fSetConfDetector has run.
        /// </summary>
        private void btnDetcSet_Click(object sender, EventArgs e)
        {
            // 入力値チェック
            string sErrMsg = "";
            if (!fChkDetectorEntry(ref sErrMsg))
            {
                clsCommonUtil.showMsg(sErrMsg, (int)clsCommonUtil.emShowMsg.Err);
                return;
            }

            if (clsCommonUtil.showMsg(
                "Set as the initial value?", (int)clsCommonUtil.emShowMsg.YesNo)
                == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            // 設定ファイルに設定する際は、各番号を変換してDetectorInfoのStructに値を格納しておく。
            var fileType = CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[cmbDetcName.SelectedIndex];
            m_stCalibrationDetector.sId = fileType.Id;
            m_stCalibrationDetector.dPxWidth = fileType.PixWidth;
            m_stCalibrationDetector.dPxHeight = fileType.PixHeight;
            m_stCalibrationDetector.sModel = fileType.DetectorType[cmbDetcModel.SelectedIndex].Id;
            m_stCalibrationDetector.lWidth = (long)ntbDetcWidth.Value;
            m_stCalibrationDetector.lHeight = (long)ntbDetcHeight.Value;
            // The file-type index selects from m_sDetcImgExtension, which must stay aligned item
            // for item with the cmbDetcFileType list.
            m_stCalibrationDetector.sImgExtension = m_sDetcImgExtension[cmbDetcFileType.SelectedIndex];

            // ConfigにInit値を格納する
            fSetConfDetector(m_stCalibrationDetector);

            // 各コントロールに表示
            fSetDetectorInfoToControl(m_stCalibrationDetector);
            fSetAvePixPitch(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixWidth, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixHeight);

            fSetDetectorToAveSetting(m_stCalibrationDetector);
        }
        /// <summary>
        /// Pushes one detector to every tab label set. The Averaging and AbsW calls pass through
        /// lblDetector_SetText without writing any label.
        /// </summary>
        private void fSetDetectorInfoToControl(stSetDetector stDetec)
        {
            // コントロールに、stDetectorから検出器情報をセットする。
            lblDetector_SetText(emSelectTab.Mask, stDetec);
            lblDetector_SetText(emSelectTab.Calibration, stDetec);
            lblDetector_SetText(emSelectTab.Averaging, stDetec);
            lblDetector_SetText(emSelectTab.AbsW, stDetec);
        }
        /// <summary>
        /// The sizing rule applies to the whole message column and is decided by the last cell that
        /// changed. Text over 73 characters switches the column to fit all cells; shorter text
        /// fixes it at 453 px.
        /// </summary>
        private void dgvInfoItem_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            const int COL_MESSAGE = 1; // 0:No, 1:Message
            const int COL_WIDTH = 453;

            if (e.ColumnIndex == COL_MESSAGE)
            {
                string sMsg = dgvInfoItem.Rows[e.RowIndex].Cells[COL_MESSAGE].Value.ToString();

                // LENGTHが73より長いならオートサイズで表示。
                if (sMsg.Length > 73)
                {
                    dgvInfoItem.Columns[COL_MESSAGE].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    return;
                }

                dgvInfoItem.Columns[COL_MESSAGE].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvInfoItem.Columns[COL_MESSAGE].Width = COL_WIDTH;
            }
        }
        /// <summary>
        /// Replaces the grid contents with one row per message, numbered with three digits ("001",
        /// "002", ...). A null list leaves the grid as it is, which is how hiding the panel keeps
        /// its rows. Rows are indexed from 0, so the grid must be empty after dgv_Clear.
        /// </summary>
        private void dgvInfoItem_Set(string[] arrList = null)
        {
            // Information
            if (arrList != null)
            {
                clsGuiUtil.BeginUpdate(dgvInfoItem);
                clsGuiUtil.dgv_Clear(dgvInfoItem);

                for (int i = 0; i < arrList.Length; i++)
                {
                    dgvInfoItem.Rows.Add();
                    dgvInfoItem.Rows[i].Cells[0].Value
                        = clsCommonUtil.getDisitNumPadding((i + 1).ToString(), "0", 3);
                    dgvInfoItem.Rows[i].Cells[1].Value = arrList[i];
                }
                clsGuiUtil.EndUpdate(dgvInfoItem);

                dgvInfoItem.ScrollBars = ScrollBars.Both;
            }
        }
        /// <summary>
        /// The double is cast to decimal, which throws for NaN or infinity, and the control also
        /// rejects values outside its own minimum and maximum.
        /// </summary>
        public void ntbStandard_SetValue(double dValue)
        {
            ntbMultipleFactor.Value = (decimal)dValue;
            this.Refresh();
        }
        /// <summary>
        /// The absolute average box is editable only for the non-dark choice. Once the dark-count
        /// average has been computed, the category data is sent again so the averaging tab reflects
        /// the new dark handling.
        /// </summary>
        private void rdbDarkOrNonDark_CheckedChanged(object sender, EventArgs e)
        {
            ctrlAveDark_SetEnabled();

            // NonDarkならTrue
            if (rdbNonDark.Checked == true)
            {
                ntbAveAbsAverage.Enabled = true;
            }
            else
            {
                ntbAveAbsAverage.Enabled = false;
            }

            // DARK積算
            bool bFlg = fGetDarkCountAverage();

            // 計数済みならば、
            if (bFlg == true)
            {
                // 選択しているディレクトリの計数済みを再読み込みして、
                // dateTimeを比較してダーククリアをセット。
                fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);
            }
        }

        /// <summary>
        /// Shows DEF_STR when bDef is set; otherwise it formats the value with the given format
        /// string.
        /// </summary>
        private void lbl_SetTextDouble(Label lbl, double dValue, string sFormat, bool bDef)
        {
            string sWkMsg = DEF_STR;

            // デフォルトフラグがFalseならデータを設定。
            if (bDef == false)
            {
                sWkMsg = dValue.ToString(sFormat);
            }

            lbl.Text = sWkMsg;
        }

        /// <summary>
        /// The title falls back to "Information" when none is given. Enabled and Visible always
        /// change together, and the list is passed straight to dgvInfoItem_Set, so a call without a
        /// list changes only title and visibility.
        /// </summary>
        private void pnlInformation_SetVisible(bool bVisible, string sTitleMsg = "", string[] arrList = null)
        {
            string sWkMsg = "Information";
            if (sTitleMsg.Length > 0)
            {
                sWkMsg = sTitleMsg;
            }
            lblInfoTitle.Text = sWkMsg;

            pnlInformation.Enabled = bVisible;
            pnlInformation.Visible = bVisible;

            dgvInfoItem_Set(arrList);
        }

        /// <summary>
        /// Reacts only to a real selection; a cleared combo (-1) does nothing.
        /// </summary>
        private void cmbNormCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 選択されているなら、DARK積算値を計算して、コントロールに送る。
            if (cmbNormCol.SelectedIndex != -1)
            {
                bool bFlg = fGetDarkCountAverage();
                if (bFlg == true)
                {
                    fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);
                }
            }
        }
        /// <summary>
        /// The combo index selects from m_stArrAvePixPitch, which must hold one entry for each
        /// combo item; the pitch is shown with five decimals.
        /// </summary>
        private void cmbAveMulti_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbAveMulti.SelectedIndex >= 0)
            {
                lblAvePitch.Text
                    = m_stArrAvePixPitch[cmbAveMulti.SelectedIndex].dValue.ToString(clsCommonUtil.getFormatToString(5));
            }
        }
        /// <summary>
        /// Refreshes the dependent controls first, then recomputes the dark average and resends the
        /// category data only when that succeeds.
        /// </summary>
        private void cmbSubDark_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctrlAveDark_SetEnabled();
            bool bFlg = fGetDarkCountAverage();
            if (bFlg == true)
            {
                // 選択しているディレクトリの計数済みを再読み込みして、
                // DarkAverageをセット。
                fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);
            }
        }
        /// <summary>
        /// The category grid and image list are enabled only when normalize is checked and the file
        /// option is selected and either the dark option is selected or the dark combo index is at
        /// or past dkAveSub1. Any other combination disables both.
        /// </summary>
        private void ctrlAveDark_SetEnabled()
        {
            bool bNorm = ckbNormlize.Checked;
            bool bUseFile = rdbUseFile.Checked;
            bool bUseDark = rdbUseDark.Checked;
            int iIdx = cmbSubDark.SelectedIndex;
            bool bFlg = false;

            if (bNorm == true)
            {
                if (bUseFile == true)
                {
                    if (bUseDark == true || iIdx >= (int)emSubDarkItem.dkAveSub1)
                    {
                        bFlg = true;
                    }
                }
            }

            dgvCategory_SetEnable(bFlg);
            lstImageFile_SetEnable(bFlg);
        }
        /*
		 Drag Drop
*/
        private void txtCalLoadFile_DragDrop(object sender, DragEventArgs e)
        {
            // The dropped files are filtered to .cal, and whatever text the box then holds is
            // loaded. A failed load is reported, the status is set and the box is cleared, so no
            // half-loaded path stays on screen. Calibration data is shown only after a successful
            // load.
            const string EXTENSION = ".cal";
            string sFileName = "";
            string sErrMsg = "";
            string[] strCell = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            clsGuiUtil.txtFile_DragDrop(txtCalLoadFile, strCell, EXTENSION);

            sFileName = txtCalLoadFile.Text.Trim();
            bool bRet = CLS_SETUP.CLS_CONF_PRC.loadCalibration(sFileName);
            if (!bRet)
            {
                sErrMsg = "Err LoadCalibrationFile: " + CLS_SETUP.CLS_CONF_PRC.getErrMsg();

                fSetStatuslbl("Calibration file loading...Err");
                CLS_LOG.HandleMessage(sErrMsg, true, true, true);
                txtCalLoadFile.Text = "";

                return;
            }
            fSetCalInfoData();
        }
        /// <summary>
        /// Picks the required extension from the text box name. Image boxes use the extension of
        /// the detector last set with btnDetcSet_Click, and mask boxes use ".mask". Any other box
        /// passes an empty extension.
        /// </summary>
        private void txtFile_DragDrop(object sender, DragEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            string sExtension = "";

            // マスク画像、較正画像は検出器画像ファイルの情報を備える
            switch (txt.Name)
            {
                case "txtMskImgFile":
                case "txtCalImgFile":
                    sExtension = m_stCalibrationDetector.sImgExtension;
                    break;
                case "txtMskMaskFile":
                case "txtCalMaskFile":
                case "txtAveMaskFile":
                    sExtension = ".mask";
                    break;
                default:
                    break;
            }

            string[] strCell = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            clsGuiUtil.txtFile_DragDrop(txt, strCell, sExtension);
        }
        /// <summary>
        /// Directory drops go to a separate helper that takes no extension filter.
        /// </summary>
        private void txtDir_DragDrop(object sender, DragEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            string[] strCell = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            clsGuiUtil.txtDir_DragDrop(txt, strCell);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only for an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

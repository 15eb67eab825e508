/*
 * Startup code for the main form. fInitSetting builds CLS_SETUP and CLS_LOG, loads the system,
 * facility, detector, calibrant and user config files, sets the debug and logging modes, and
 * resolves the selected calibrant's d value. fInit then lays out the window from the FORM_* and
 * UCL_* constants, creates the image helpers, runs the per-tab initializers and wires every event
 * last through fInitEvent and its per-tab helpers. fInit reads CLS_SETUP and m_bDebug, which
 * fInitSetting fills. Inside fInit, fInitControlMenu must run before fInitEvent because fInitEvent
 * subscribes to the custom menu items that fInitControlMenu creates.
 */
namespace WAngler
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Drawing.Drawing2D;
    using clsImgAggrPrj;
    using System.Drawing.Printing;

    using System.Windows.Forms.DataVisualization.Charting;

    public partial class fmMain : clsInvisibleForm
    {
        /// <summary>
        /// 初期化(Setup情報取得)
        /// </summary>
        /// <param name="sPath"></param>
        private void fInitSetting(string sPath)
        {
            // A fresh setup object receives every load below. The log object is created from the
            // linkage flag before any load, so later load failures can go through HandleMessage.
            CLS_SETUP = new clsSetup();
            string sLogPath = "";
            string sMsg;

            CLS_LOG = new clsLog(m_bLinkage);
            // A failed fixSpell only shows a warning. Execution continues and the loads below
            // still use the same sPath.
            if (!CLS_SETUP.CLS_CONF_PRC.fixSpell(sPath))
            {
                sMsg = CLS_SETUP.CLS_CONF_PRC.ERR_MSG;
                clsCommonUtil.showMsg(sMsg, (int)clsCommonUtil.enumMessageBoxStyleEx.OK_IconWarning);
            }

            // A system-config failure is also only a warning, prefixed with [SYSTEM]. SYSTEM_INFO
            // values read below are whatever loadSystem left behind.
            if (!CLS_SETUP.CLS_CONF_PRC.loadSystem(sPath))
            {
                sMsg = "[SYSTEM] " + CLS_SETUP.CLS_CONF_PRC.ERR_MSG;
                clsCommonUtil.showMsg(sMsg, (int)clsCommonUtil.enumMessageBoxStyleEx.OK_IconWarning);
            }

            // These calls run before the autorg check, which reads
            // LINKAGE_EXTERNAL_EXE.bLinkageAtsas.
            fAdjustmentSystemPath();
            fSetLinkageFlg();


            // An autorg.exe path may be configured while bLinkageAtsas is false. In that case the
            // user is warned and AutorgExe is cleared, so the rest of the program sees an empty
            // path.
            if (CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe.Length > 0 &&
                LINKAGE_EXTERNAL_EXE.bLinkageAtsas == false)
            {
                sMsg = "\"autorg.exe\" was not found.\r\n";
                sMsg += "Please set up the place of \"autorg.exe\"\r\n";
                sMsg += "at [Option] – [ConfigSetting] if you need.";
                clsCommonUtil.showMsg(sMsg, (int)clsCommonUtil.enumMessageBoxStyleEx.OK_IconWarning);
                CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe = "";
            }

            // DEBUGフラグ取得
            if (CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.Debug.Length > 0)
            {
                // Debug must parse as an integer. "1" or "5" turns debug on. "0", "-3" or "abc"
                // leave m_bDebug as it was. Only an empty Debug setting sets it to false
                // explicitly.
                int iDebug = -1;
                if (int.TryParse(CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.Debug, out iDebug))
                {
                    if (iDebug > 0)
                    {
                        m_bDebug = true;
                    }
                }
            }
            else
            {
                m_bDebug = false;
            }

            // ログ機能初期化
            if (m_bLinkage)
            {
                // In linkage mode logging starts through setTempStart and LOGMODE is turned on
                // without consulting SysLogPath.
                CLS_LOG.setTempStart();
                LOGMODE = true;
            }
            else
            {
                if (CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogPath.Length > 0)
                {
                    // chkPathEnd normalizes the end of the configured folder. When SysLogPath is
                    // empty, sLogPath stays "" and LOGMODE is not set by this branch.
                    sLogPath = clsCommonUtil.chkPathEnd(CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogPath);
                }

                if (sLogPath.Length > 0)
                {
                    // Logフォルダ存在チェックは、Trace機能側で実施
                    Process CurrentProcess = System.Diagnostics.Process.GetCurrentProcess();
                    int iPid = CurrentProcess.Id;
                    CurrentProcess.Close();
                    CurrentProcess.Dispose();

                    // LOGMODE turns on only if setPath succeeds. On failure the log's error
                    // message is shown in a warning box.
                    if (CLS_LOG.setPath(sLogPath, iPid))
                    {
                        LOGMODE = true;
                    }
                    else
                    {
                        clsCommonUtil.showMsg(CLS_LOG.ErrMsg, (int)clsCommonUtil.enumMessageBoxStyleEx.OK_IconWarning);
                    }
                }
            }

            if (LOGMODE)
            {
                // The startup line is logged with mbForce set. With linkage and debug both on it
                // reads "Version: 1.0.0 LINKAGE DEBUG mode".
                sMsg = "Version: 1.0.0";

                if (m_bLinkage)
                {
                    sMsg += " LINKAGE";
                }

                if (m_bDebug)
                {
                    sMsg += " DEBUG mode";
                }

                CLS_LOG.HandleMessage(sMsg, mbEvent: false, mbErr: true, mbForce: true);

                // 古いログファイル削除
                if (!m_bLinkage)
                {
                    // Old-log cleanup runs only in standalone mode, and only after logging has
                    // been set up.
                    fDeleteLogFile();
                }
            }

            // Facility, detector and calibrant load failures are written to the log as forced
            // error events instead of message boxes. Each failure still lets the next file load.
            if (!CLS_SETUP.CLS_CONF_PRC.loadFacility(sPath))
            {
                sMsg = "Err FACILITY ConfigFile load: " + CLS_SETUP.CLS_CONF_PRC.ERR_MSG;
                CLS_LOG.HandleMessage(sMsg, mbEvent: true, mbErr: true, mbForce: true);
            }

            if (!CLS_SETUP.CLS_CONF_PRC.loadDetector(sPath))
            {
                sMsg = "Err DETECTOR ConfigFile load: " + CLS_SETUP.CLS_CONF_PRC.ERR_MSG;
                CLS_LOG.HandleMessage(sMsg, mbEvent: true, mbErr: true, mbForce: true);
            }

            if (!CLS_SETUP.CLS_CONF_PRC.loadCalibrant(sPath))
            {
                sMsg = "Err CALIBRANT ConfigFile load: " + CLS_SETUP.CLS_CONF_PRC.ERR_MSG;
                CLS_LOG.HandleMessage(sMsg, mbEvent: true, mbErr: true, mbForce: true);
            }

            // 連携の場合、次のファイルは存在しないので、読み込まない
            if (m_bLinkage)
            {
                // Linkage mode returns here, so loadConfig and the calibrant d lookup are skipped
                // and CONFIG_INFO.d is not written by this method.
                return;
            }

            if (!CLS_SETUP.CLS_CONF_PRC.loadConfig(sPath))
            {
                sMsg = "Err UserConfigFile load: " + CLS_SETUP.CLS_CONF_PRC.ERR_MSG;
                CLS_LOG.HandleMessage(sMsg, mbEvent: true, mbErr: true, mbForce: true);
            }

            //// 選択中キャリブラントの d 値設定
            double dVal;
            // dVal stays 0 when no calibrant is selected, when the calibrant list is empty or when
            // no Id matches.
            dVal = 0;

            int iCnt;

            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Calibrant.Length > 0 &&
                CLS_SETUP.CLS_CONF_PRC.CALIBRANT_INFO.Calibrant.Count > 0)
            {
                for (iCnt = 0; iCnt < CLS_SETUP.CLS_CONF_PRC.CALIBRANT_INFO.Calibrant.Count; iCnt++)
                {
                    // string.Equals is an ordinal, case-sensitive comparison, and the loop breaks
                    // on the first match. If two entries share the selected Id, the earlier
                    // entry's d is used.
                    if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Calibrant.Equals(CLS_SETUP.CLS_CONF_PRC.CALIBRANT_INFO.Calibrant[iCnt].Id))
                    {
                        dVal = CLS_SETUP.CLS_CONF_PRC.CALIBRANT_INFO.Calibrant[iCnt].d;
                        break;
                    }
                }
            }

            // d is always assigned on this path, so a failed match replaces any previous value
            // with 0.
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.d = dVal;
        }

        private void fDeleteLogFile()
        {
            // Debris logs are removed on every call, and a failure only warns. Age-based deletion
            // follows only when SysLogDelFlg is positive, with SysLogDelDays passed to
            // deleteLogFile.
            if (!CLS_LOG.deleteDebrisLog())
            {
                clsCommonUtil.showMsg(CLS_LOG.ErrMsg, (int)clsCommonUtil.enumMessageBoxStyleEx.OK_IconWarning);
            }

            if (CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogDelFlg > 0)
            {
                if (!CLS_LOG.deleteLogFile(CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogDelDays))
                {
                    clsCommonUtil.showMsg(CLS_LOG.ErrMsg, (int)clsCommonUtil.enumMessageBoxStyleEx.OK_IconWarning);
                }
            }
        }

        /// <summary>
        /// 初期化(Autorun情報取得)
        /// </summary>
        /// <param name="sPath"></param>
        private void fInitAuto(string sPath)
        {
        }

        /// <summary>
        /// Form初期化
        /// </summary>
        private void fInit()
        {
            // DoubleBufferの有効
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // Together these three styles make the form paint through an off-screen buffer, inside
            // WM_PAINT only.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // 計算、画像処理機能
            PBX_IMG = new clsShowImg(CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.ImgMarginWidth, CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.ImgMarginHeight);

            // Window情報設定
            string sDebug = "";
            if (m_bDebug)
            {
                sDebug = " - DEBUG";
            }

            // Window情報設定
            Text = "WAngler 1.0.0" + sDebug;
            // The form is sized from the FORM_WIDTH and FORM_HEIGHT constants and cannot be
            // maximized. The positions computed below from the same constants rely on this.
            Width = FORM_WIDTH;
            Height = FORM_HEIGHT;

            MaximizeBox = false;

            // TabControlサイズ
            tabMain.Width = 574;
            tabMain.Height = UCL_LEFT;

            // divide pattern
            int iLeft = 630;
            // The picture, plot and analysis viewers all get this same origin and the UCL size, so
            // they overlap one another. All three are hidden and disabled further down.
            int iTop = 29;

            // Z-order and tab order are set before the viewers are positioned.
            fSetControl_ZOrder();

            fSetTabIndex();

            // 画像、プロットViewer (非表示)

            // PictWindow
            uclPict.Height = UCL_HEIGHT;
            uclPict.Width = UCL_WIDTH;
            uclPict.Left = iLeft;
            uclPict.Top = iTop;
            uclPict.Debug = m_bDebug;
            // uclPict receives its Debug flag before init. uclPlt and uclAna get their settings as
            // init arguments and are sized after init.
            uclPict.init();

            // PlotWindow
            uclPlt.init(CLS_SETUP, m_bDebug);
            uclPlt.Height = UCL_HEIGHT;
            uclPlt.Width = UCL_WIDTH;
            uclPlt.Left = iLeft;
            uclPlt.Top = iTop;

            // AnalysisWindow
            uclAna.init(CLS_ANAPLT, this, m_bDebug);
            uclAna.Height = UCL_HEIGHT;
            uclAna.Width = UCL_WIDTH;
            uclAna.Left = iLeft;
            uclAna.Top = iTop;

            // Window、TabControlリサイズ時の再配置について
            // ← 右上固定
            uclPict.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            uclPlt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            uclAna.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            // ← 右下固定
            pbxBack.Width = 350;
            pbxBack.Height = 350;
            // This places the 350x350 picture near the bottom-right corner. If FORM_WIDTH were
            // 1300, Left would be 1300 - (350 + 30) = 920. Top subtracts the status bar, menu
            // strip and POINTPICKVIEWER_INTERVAL as well as the picture height.
            pbxBack.Left = (FORM_WIDTH - (pbxBack.Width + 30));
            pbxBack.Top = (FORM_HEIGHT - (pbxBack.Height + sttStatus.Height + menuStrip1.Height + POINTPICKVIEWER_INTERVAL));
            pbxBack.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

            // The background image is loaded only after pbxBack has been sized and anchored.
            fLoadBackImage();

            // The image aggregator is built from the configuration loaded earlier and stored on
            // CLS_SETUP for other code to share.
            CLS_SETUP.CLS_IMG_OPE = new clsImgAggr(CLS_SETUP.CLS_CONF_PRC, m_bDebug);

            // Information (非表示)
            pnlInformation.Left = (FORM_WIDTH - pnlInformation.Width) / 2;
            // Both coordinates centre the information panel on the form. The close button is
            // centred horizontally inside it.
            pnlInformation.Top = (FORM_HEIGHT - pnlInformation.Height) / 2;
            btnInfoClose.Left = (pnlInformation.Width - btnInfoClose.Width) / 2;

            lblInfoTitle.Text = DEF_STR;
            dgvInfoItem.ScrollBars = ScrollBars.Both;

            // The information panel starts hidden, with an empty title and no data.
            pnlInformation_SetVisible(false, "", null);

            // Autorun-mode (非表示)
            pnlAuto.BackColor = Color.Tomato;
            lblAutoTitle.ForeColor = Color.White;
            lblAutoStatus.ForeColor = Color.White;

            pnlAuto.Left = (FORM_WIDTH - pnlAuto.Width) / 2;
            // Dividing by 15 keeps the autorun panel near the top. A form height of 900 and a
            // panel height of 150 give Top = 50.
            pnlAuto.Top = (FORM_HEIGHT - pnlAuto.Height) / 15;
            pnlAuto.Visible = false;
            // The autorun panel starts both hidden and disabled, so it cannot take input until
            // something shows it.
            pnlAuto.Enabled = false;
            fSetAutoTitle("[Autorun-mode]");

            // 処理経過、Totalメモリ、プロ(非表示)
            fSetStatuslbl("");
            fSetTotalMem(DEF_STR);
            tsProgress_Visible(false);

            ttpBtn.InitialDelay = 1000;
            ttpBtn.ReshowDelay = 1000;
            ttpBtn.AutoPopDelay = 10000;
            ttpBtn.ShowAlways = true;

            // The counter-file tooltip waits AUTORUN_STR_HIDE milliseconds before showing and
            // stays up for 30 s, against 10 s for the button tooltip.
            ttpCounterFile.InitialDelay = AUTORUN_STR_HIDE;
            ttpCounterFile.ReshowDelay = 1000;
            ttpCounterFile.AutoPopDelay = 30000;
            ttpCounterFile.ShowAlways = true;

            // Menu情報の更新
            fInitControlMenu();
            FacilityName = "";
            Col0Name = "";
            Col1Name = "";
            ConversionFactorType = clsImgAggrPrj.emAbsBaseType.Absolute;
            // Facility and column names are reset, and the conversion factor starts as Absolute
            // with a value of 1.
            ConversionFactor = 1;

            // 構成ファイルで指定した文言でController設定
            fSetTabPage();

            fInitDetector();
            fInitMask();
            fInitCalibration();
            fInitAveraging();
            fInitSubtraction_1();
            fInitSubtraction_2();
            fInitSubtraction_3();
            fInitAnalysis();

            // The memory timer is enabled here, but its Tick handler is attached later in
            // fInitEvent.
            tmMemory.Interval = TOTALMEMORY_UPDATE;
            tmMemory.Enabled = true;

            // All three overlapping viewers start hidden and disabled once their layout is done.
            uclPict.Visible = false;
            uclPict.Enabled = false;
            uclPlt.Visible = false;
            uclPlt.Enabled = false;
            uclAna.Visible = false;
            uclAna.Enabled = false;

            // Calib情報初期化
            m_stCalibrationDetector.sId = "";
            // The calibration detector record is cleared to empty strings and zero sizes.
            m_stCalibrationDetector.sModel = "";
            m_stCalibrationDetector.sImgExtension = "";
            m_stCalibrationDetector.lWidth = 0;
            m_stCalibrationDetector.lHeight = 0;
            m_stCalibrationDetector.dPxWidth = 0;
            m_stCalibrationDetector.dPxHeight = 0;

            // Events are wired last, so none of the property changes made above run the handlers
            // attached in fInitEvent.
            fInitEvent();
        }

        /// <summary>
        /// カスタム機能メニューの動的作成
        /// </summary>
        private void fInitControlMenu()
        {
            // With no custom functions, toolsMenuItem and m_arrToolMenuItemPid are not created.
            // fInitEvent checks the same count before touching them.
            if (CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.CustomFunc.Count == 0)
            {
                return;
            }

            // Layout is suspended on both the form and the menu while items are added, and resumed
            // in reverse order.
            this.SuspendLayout();
            menuStrip1.SuspendLayout();

            // These two arrays run in parallel by index: menu item i pairs with PID slot i, and
            // each slot starts at -1.
            toolsMenuItem = new ToolStripMenuItem[CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.CustomFunc.Count];
            m_arrToolMenuItemPid = new int[CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.CustomFunc.Count];

            for (int iCnt = 0; iCnt < CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.CustomFunc.Count; iCnt++)
            {
                this.toolsMenuItem[iCnt] = new ToolStripMenuItem();
                this.toolsMenuItem[iCnt].Name = "toolsMenuItem" + iCnt.ToString();
                this.toolsMenuItem[iCnt].Size = new System.Drawing.Size(159, 22);
                this.toolsMenuItem[iCnt].Text = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.CustomFunc[iCnt].Menu;
                this.m_arrToolMenuItemPid[iCnt] = -1;
            }

            // A separator is added before the custom items. Three custom functions therefore add
            // four entries to the Tools drop-down.
            this.toolsToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
            this.toolsToolStripMenuItem.DropDownItems.AddRange(toolsMenuItem);

            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Tabタイトル設定
        /// </summary>
        private void fSetTabPage()
        {
            // The loop covers indexes 0 to TabCount-1 and copies each sDisplay caption in order.
            for (int i = 0; i <= tabMain.TabCount - 1; i++)
            {
                tabMain.TabPages[i].Text = m_stTabPageInfo[i].sDisplay;
            }
        }

        /// <summary>
        /// イベント初期化
        /// </summary>
        private void fInitEvent()
        {
            // Every subscription uses +=, so calling fInitEvent a second time would make each
            // handler run twice per event.
            closeToolStripMenuItem.Click += closeToolStripMenuItem_Click;

            toolsToolStripMenuItem.Click += toolsToolStripMenuItem_Click;
            pointPickViewerToolStripMenuItem.Click += pointPickViewerToolStripMenuItem_Click;
            // This guard matches the early return in fInitControlMenu, which leaves toolsMenuItem
            // unset when no custom functions exist.
            if (CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.CustomFunc.Count > 0)
            {
                for (int iCnt = 0; iCnt < CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.CustomFunc.Count; iCnt++)
                {
                    // All custom items share one handler, so the sender is the only thing that
                    // tells them apart.
                    this.toolsMenuItem[iCnt].Click += toolsMenuItem_Click;
                }
            }
            optionToolStripMenuItem.Click += optionToolStripMenuItem_Click;
            configSettingToolStripMenuItem.Click += configSettingToolStripMenuItem_Click;
            configCustomToolStripMenuItem.Click += configCustomToolStripMenuItem_Click;
            aboutToolStripMenuItem1.Click += aboutToolStripMenuItem_Click;

            tabMain.SelectedIndexChanged += tabMain_SelectedIndexChanged;
            tabMain.Selecting += tabMain_Selecting;

            // AUTORUN
            tmMemory.Tick += tmMemory_Tick;
            tmAutoShow.Tick += tmAutoShow_Tick;
            tmAuto.Tick += tmAuto_Tick;
            tmLinkageTimeout.Tick += tmLinkageTimeout_Tick;

            // anothers
            FormClosing += fmMain_FormClosing;
            FormClosed += fmMain_FormClosed;
            Shown += fmMain_Shown;

            dgvInfoItem.CellValueChanged += dgvInfoItem_CellValueChanged;
            btnInfoClose.Click += btnInfoClose_Click;

            // Tab-specific wiring is split into these helpers. They run after the form-level
            // events.
            fInitEventDetector();
            fInitEventMask();
            fInitEventCalibration();
            fInitEventAveraging();
        }

        private void fInitEventDetector()
        {
            // 計算・設定
            btnDetcSet.Click += btnDetcSet_Click;
            cmbDetcFileType.SelectedIndexChanged += cmbDetcFileType_SelectedIndexChanged;
            cmbDetcName.SelectedIndexChanged += cmbDetcName_SelectedIndexChanged;
            cmbDetcModel.SelectedIndexChanged += cmbDetcModel_SelectedIndexChanged;
            // The width and height boxes use the shared clsGuiUtil Enter and Leave handlers.
            ntbDetcWidth.Enter += clsGuiUtil.control_Enter;
            ntbDetcWidth.Leave += clsGuiUtil.ntb_Leave;
            ntbDetcHeight.Enter += clsGuiUtil.control_Enter;
            ntbDetcHeight.Leave += clsGuiUtil.ntb_Leave;
        }

        private void fInitEventMask()
        {
            // ボタンクリック
            btnMskDraw.Click += btnMskDraw_Click;
            // The clear, browse and draw handlers on this tab are the same methods used by the
            // matching calibration-tab buttons.
            btnMskMaskClear.Click += btnMaskClear_Click;
            btnMskMaskBrowse.Click += btnMaskBrowse_Click;
            btnMskImgBrowse.Click += btnImgBrowse_Click;
            btnMskPaint.Click += btnMskPaint_Click;
            // The modify-range and add-range buttons both call btnMskAddRange_Click.
            btnMskModRange.Click += btnMskAddRange_Click;
            btnMskAddRange.Click += btnMskAddRange_Click;
            btnMskSet.Click += btnMskSet_Click;
            btnMskSave.Click += btnMskSave_Click;

            // テキストボックス
            txtMskMaskFile.Enter += clsGuiUtil.control_Enter;
            txtMskMaskFile.Leave += clsGuiUtil.control_Leave;
            txtMskImgFile.Enter += clsGuiUtil.control_Enter;
            txtMskImgFile.Leave += clsGuiUtil.control_Leave;
            txtMskImgFile.DragEnter += clsGuiUtil.control_DragEnter;
            // Both file boxes accept drops. DragEnter uses the shared utility, and the drop is
            // handled by txtFile_DragDrop.
            txtMskImgFile.DragDrop += txtFile_DragDrop;
            txtMskMaskFile.DragEnter += clsGuiUtil.control_DragEnter;
            txtMskMaskFile.DragDrop += txtFile_DragDrop;

            // 数値カット
            ntbMskGreater.Enter += clsGuiUtil.control_Enter;
            ntbMskGreater.Leave += clsGuiUtil.ntb_Leave;
            ntbMskRightY.Enter += clsGuiUtil.control_Enter;
            ntbMskRightY.Leave += clsGuiUtil.ntb_Leave;
            ntbMskRightX.Enter += clsGuiUtil.control_Enter;
            ntbMskRightX.Leave += clsGuiUtil.ntb_Leave;
            ntbMskLeftY.Enter += clsGuiUtil.control_Enter;
            ntbMskLeftY.Leave += clsGuiUtil.ntb_Leave;
            ntbMskLeftX.Enter += clsGuiUtil.control_Enter;
            ntbMskLeftX.Leave += clsGuiUtil.ntb_Leave;

            // データグリッド
            dgvMskRange.RowEnter += dgvMskRange_RowEnter;
            // The range grid reacts both to committed cell values and to changes in the dirty
            // state of the current cell.
            dgvMskRange.CellValueChanged += dgvMskRange_CellValueChanged;
            dgvMskRange.CurrentCellDirtyStateChanged += dgvMskRange_CurrentCellDirtyStateChanged;

            // チェックボックス
            ckbMskGreater.CheckedChanged += ckb_CheckedChanged;
            ckbMskRange.CheckedChanged += ckbMskRange_CheckedChanged;
            ckbMskLess0.CheckedChanged += ckb_CheckedChanged;
        }

        private void fInitEventCalibration()
        {
            // データグリッド
            dgvCalParamHistory.DoubleClick += dgvCalParamHistory_DoubleClick;
            dgvCalParamHistory.MouseUp += dgvCalParamHistory_MouseUp;

            // ボタン
            btnHistoryClear.Click += btnHistoryClear_Click;
            btnParamSet.Click += btnParamSet_Click;
            btnCalLoad.Click += btnCalLoad_Click;
            btnRefine.Click += btnRefine_Click;
            btnCalSave.Click += btnCalSave_Click;
            btnRegist.Click += btnRegist_Click;
            btnCalMaskClear.Click += btnMaskClear_Click;
            btnRefRedraw.Click += btnRefRedraw_Click;
            btnCalDraw.Click += btnMskDraw_Click;
            btnCalImgBrowse.Click += btnImgBrowse_Click;
            btnCalMaskBrowse.Click += btnMaskBrowse_Click;
            btnCalibLoad.Click += btnCalibLoad_Click;

            // 数値ボックス
            ntbSector.Enter += clsGuiUtil.control_Enter;
            ntbSector.Leave += clsGuiUtil.ntb_Leave;
            ntbD_AddN.Enter += clsGuiUtil.control_Enter;
            ntbD_AddN.Leave += clsGuiUtil.ntb_Leave;
            ntbD_AddW.Enter += clsGuiUtil.control_Enter;
            ntbD_AddW.Leave += clsGuiUtil.ntb_Leave;
            ntbD_Add.Enter += clsGuiUtil.control_Enter;
            ntbD_Add.Leave += clsGuiUtil.ntb_Leave;

            // These six calibration boxes use form-specific Enter and Leave handlers instead of
            // the clsGuiUtil ones used by the sector and d boxes.
            ntbCenterX.Enter += ntbCheckValue_Enter;
            ntbCenterY.Enter += ntbCheckValue_Enter;
            ntbWaveLength.Enter += ntbCheckValue_Enter;
            ntbDistance.Enter += ntbCheckValue_Enter;
            ntbHorizontal.Enter += ntbCheckValue_Enter;
            ntbVertical.Enter += ntbCheckValue_Enter;

            ntbCenterX.Leave += ntbCalibration_Leave;
            ntbCenterY.Leave += ntbCalibration_Leave;
            ntbWaveLength.Leave += ntbCalibration_Leave;
            ntbDistance.Leave += ntbCalibration_Leave;
            ntbHorizontal.Leave += ntbCalibration_Leave;
            ntbVertical.Leave += ntbCalibration_Leave;

            // チェックボックス
            ckbRefDisplay.CheckedChanged += ckbRefDisplay_CheckedChanged;

            // コンボボックス
            cmbCalibrant.SelectedIndexChanged += cmbCalibrant_SelectedIndexChanged;
            cmbCalibrant.Enter += clsGuiUtil.control_Enter;

            // スクロールバー
            vsbChb.Scroll += vsbChb_Scroll;

            // テキストボックス
            txtCalImgFile.Enter += clsGuiUtil.control_Enter;
            txtCalImgFile.Leave += clsGuiUtil.control_Leave;
            txtCalImgFile.DragEnter += clsGuiUtil.control_DragEnter;
            txtCalImgFile.DragDrop += txtFile_DragDrop;

            txtCalMaskFile.Enter += clsGuiUtil.control_Enter;
            txtCalMaskFile.Leave += clsGuiUtil.control_Leave;
            txtCalMaskFile.DragEnter += clsGuiUtil.control_DragEnter;
            txtCalMaskFile.DragDrop += txtFile_DragDrop;

            // The calibration load box only accepts drag-and-drop, with its own drop handler, and
            // has no Enter or Leave handlers.
            txtCalLoadFile.DragEnter += clsGuiUtil.control_DragEnter;
            txtCalLoadFile.DragDrop += txtCalLoadFile_DragDrop;
        }

        private void fLoadBackImage()
        {
            // The bitmap matches the resource image's size, so the redrawn copy maps pixel for
            // pixel.
            Bitmap bmp = new Bitmap(global::WAngler.Properties.Resources.img_back.Width, global::WAngler.Properties.Resources.img_back.Height);
            Graphics g = Graphics.FromImage(bmp);
            ColorMatrix cm = new ColorMatrix();
            cm.Matrix00 = 1;
            cm.Matrix11 = 1;
            cm.Matrix22 = 1;
            // Matrix33 scales only alpha. A fully opaque pixel with alpha 255 is drawn at about
            // 51, roughly 20% opacity, while RGB is passed through unchanged.
            cm.Matrix33 = 0.2f;
            cm.Matrix44 = 1;
            ImageAttributes ia = new ImageAttributes();
            ia.SetColorMatrix(cm);
            g.DrawImage(WAngler.Properties.Resources.img_back,
                new Rectangle(0, 0, WAngler.Properties.Resources.img_back.Width, WAngler.Properties.Resources.img_back.Height),
                0, 0, WAngler.Properties.Resources.img_back.Width, WAngler.Properties.Resources.img_back.Height,
                GraphicsUnit.Pixel, ia);
            // Only the Graphics object is disposed. The bitmap stays alive as pbxBack.Image.
            g.Dispose();
            pbxBack.Image = bmp;
        }
    }
}

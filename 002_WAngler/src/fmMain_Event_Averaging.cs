/*
 * Sets up the main form's controls for the detector, mask, calibration, averaging, subtraction and
 * analysis tabs. It wires the averaging tab's event handlers, fixes the stacking order and tab
 * order of controls, and puts each tab's inputs into their starting state. fSetControl_ZOrder and
 * fSetTabIndex handle the outer controls first and then call per-tab helpers. The per-tab init
 * methods clear texts, grids and lists, set numeric ranges and size each tab's background panel.
 * For the averaging tab they also build the list of pixel-pitch divisors behind cmbAveMulti. The
 * subtraction and analysis inits pass the shared setup, log and plot objects to their user
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WAngler
{
    public partial class fmMain : clsInvisibleForm
    {
        #region "EventHandler"

        /// <summary>
        /// Subscribes with +=, so each call adds another subscription. It must run once per form,
        /// or every handler below fires once per extra call on each event.
        /// </summary>
        private void fInitEventAveraging()
        {
            this.btnRangeListDel.Click += btnRangeListDel_Click;
            this.btnRangeListClear.Click += btnRangeListClear_Click;
            this.btnAddRange.Click += btnAddRange_Click;

            this.btnAveRun.Click += btnAveRun_Click;
            this.btnAveAuto.Click += btnAveAuto_Click;
            this.btnAveInBrowse.Click += btnAveInBrowse_Click;
            // The mask browse button shares btnMaskBrowse_Click, while the input and output browse
            // buttons have handlers of their own.
            this.btnAveMaskBrowse.Click += btnMaskBrowse_Click;
            this.btnAveOutBrowse.Click += btnAveOutBrowse_Click;
            this.btnCounterFile.Click += btnCounterFile_Click;

            //DATAGRIDVIEWコントロールイベント
            this.dgvAveRangeList.CurrentCellDirtyStateChanged += dgvAveRangeList_CurrentCellDirtyStateChanged;
            this.dgvAveRangeList.RowEnter += dgvAveRangeList_RowEnter;
            this.dgvAveRangeList.MouseDoubleClick += dgvAveRangeList_MouseDoubleClick;
            this.dgvAveRangeList.PreviewKeyDown += dgvAveRangeList_PreviewKeyDown;


            this.dgvCategory.CellContentClick += dgvCategory_CellContentClick;
            // The category grid's Leave goes to the shared static dgv_Leave helper, not to a form
            // method.
            this.dgvCategory.Leave += clsImgAggrPrj.clsGuiUtil.dgv_Leave;
            this.dgvCategory.PreviewKeyDown += dgvCategory_PreviewKeyDown;
            this.dgvCategory.CellValueChanged += dgvCategory_CellValueChanged;


            //コントロールイベント
            this.txtPrcAllAve.Enter += clsImgAggrPrj.clsGuiUtil.control_Enter;
            this.txtPrcAllAve.Leave += clsImgAggrPrj.clsGuiUtil.control_Leave;

            // txtAveOutputPath gets Enter/Leave here and its drag handlers further down. Both it
            // and txtAveInputPath take folders through txtDir_DragDrop, while txtAveMaskFile takes
            // a file through txtFile_DragDrop.
            this.txtAveOutputPath.Enter += clsImgAggrPrj.clsGuiUtil.control_Enter;
            this.txtAveOutputPath.Leave += clsImgAggrPrj.clsGuiUtil.control_Leave;

            this.txtAveMaskFile.Enter += clsImgAggrPrj.clsGuiUtil.control_Enter;
            this.txtAveMaskFile.Leave += clsImgAggrPrj.clsGuiUtil.control_Leave;
            this.txtAveMaskFile.DragEnter += clsImgAggrPrj.clsGuiUtil.control_DragEnter;
            this.txtAveMaskFile.DragDrop += txtFile_DragDrop;

            this.txtAveInputPath.Enter += clsImgAggrPrj.clsGuiUtil.control_Enter;
            this.txtAveInputPath.Leave += clsImgAggrPrj.clsGuiUtil.control_Leave;
            this.txtAveInputPath.DragEnter += clsImgAggrPrj.clsGuiUtil.control_DragEnter;
            this.txtAveInputPath.DragDrop += txtDir_DragDrop;

            this.txtAveOutputPath.DragEnter += clsImgAggrPrj.clsGuiUtil.control_DragEnter;
            this.txtAveOutputPath.DragDrop += txtDir_DragDrop;

            // ckbPrcAllAve, ckbAveMask and, below, rdbUseFactor share ckb_CheckedChanged;
            // ckbNormlize and rdbUseFile have their own handlers.
            this.ckbPrcAllAve.CheckedChanged += ckb_CheckedChanged;
            this.ckbNormlize.CheckedChanged += ckbNormlize_CheckedChanged;
            this.ckbAveMask.CheckedChanged += ckb_CheckedChanged;


            this.rdbUseFile.CheckedChanged += rdbUseFile_CheckedChanged;
            this.rdbUseFactor.CheckedChanged += ckb_CheckedChanged;
            // Both dark-mode radio buttons share one handler. When they sit in one container,
            // switching fires it twice: once for the button turning on and once for the one
            // turning off.
            this.rdbNonDark.CheckedChanged += rdbDarkOrNonDark_CheckedChanged;
            this.rdbUseDark.CheckedChanged += rdbDarkOrNonDark_CheckedChanged;



            // Numeric boxes leave through ntb_Leave rather than control_Leave, but enter through
            // the same control_Enter as the text boxes.
            this.ntbAveAbsAverage.Enter += clsImgAggrPrj.clsGuiUtil.control_Enter;
            this.ntbAveAbsAverage.Leave += clsImgAggrPrj.clsGuiUtil.ntb_Leave;
            this.ntbMultipleFactor.Enter += clsImgAggrPrj.clsGuiUtil.control_Enter;
            this.ntbMultipleFactor.Leave += clsImgAggrPrj.clsGuiUtil.ntb_Leave;
            this.ntbSampleThickness.Enter += clsImgAggrPrj.clsGuiUtil.control_Enter;
            this.ntbSampleThickness.Leave += clsImgAggrPrj.clsGuiUtil.ntb_Leave;
            this.ntbUseFactor.Enter += clsImgAggrPrj.clsGuiUtil.control_Enter;
            this.ntbUseFactor.Leave += clsImgAggrPrj.clsGuiUtil.ntb_Leave;


            this.cmbFacility.SelectedIndexChanged += cmbFacility_SelectedIndexChanged;
            this.cmbSubDark.SelectedIndexChanged += cmbSubDark_SelectedIndexChanged;
            this.cmbNormCol.SelectedIndexChanged += cmbNormCol_SelectedIndexChanged;
            this.cmbAveMulti.SelectedIndexChanged += cmbAveMulti_SelectedIndexChanged;
        }

        #endregion "EventHandler"



        #region "ZOrder"

        private void fSet_tabMain_ZOrder() {
            fSet_Calibration_ZOrder();
            fSet_Averaging_ZOrder();
            fSet_Subtraction_1_ZOrder();
        }
        /// <summary>
        /// Group boxes and panels are raised first and the three ckbRef* checkboxes last, so each
        /// checkbox ends in front of the controls raised before it within the same parent.
        /// </summary>
        private void fSet_Calibration_ZOrder() {
            grpCalBC.BringToFront();
            grpCalWLSD.BringToFront();
            grpRefTilts.BringToFront();

            pnlParamHistory.BringToFront();
            pnlRefine.BringToFront();

            ckbRefBC.BringToFront();
            ckbRefWL.BringToFront();
            ckbRefTilts.BringToFront();
        }
        /// <summary>
        /// Each toggle is raised right after its group (ckbNormlize after grpAveNormlize,
        /// rdbUseFile after grpUseFile), so the toggle is drawn over the group box.
        /// </summary>
        private void fSet_Averaging_ZOrder() {
            grpAveInput.BringToFront();
            grpAveOutput.BringToFront();
            grpAveNormlize.BringToFront();
            ckbNormlize.BringToFront();
            grpUseFile.BringToFront();
            rdbUseFile.BringToFront();

            pnlNonOrDark.BringToFront();
        }

        private void fSet_Subtraction_1_ZOrder()
        {
            uclSub1.BringToFront();
        }

        #endregion "ZOrder"



        #region "Other"

        /// <summary>
        /// BringToFront moves a control to the top of its parent's z-order, so the last call wins.
        /// Among siblings, pnlAuto ends frontmost, then pnlInformation and sttStatus, all above the
        /// background, tab and view controls raised earlier.
        /// </summary>
        private void fSetControl_ZOrder()
        {
            this.pbxBack.BringToFront();
            this.tabMain.BringToFront();
            this.uclPlt.BringToFront();
            this.uclPict.BringToFront();
            this.uclAna.BringToFront();

            fSet_tabMain_ZOrder();

            this.sttStatus.BringToFront();
            this.pnlInformation.BringToFront();
            this.pnlAuto.BringToFront();
        }
        /// <summary>
        /// TabIndex orders focus only among controls sharing a parent. Here the top-level controls
        /// get 0 to 5 (menuStrip1 through uclAna), then each tab's helper numbers its own controls.
        /// </summary>
        private void fSetTabIndex()
        {
            int i = 0;
            this.menuStrip1.TabIndex = i++;
            this.tabMain.TabIndex = i++;
            this.pnlInformation.TabIndex = i++;
            this.uclPict.TabIndex = i++;
            this.uclPlt.TabIndex = i++;
            this.uclAna.TabIndex = i++;

            fSetTabIdx_Detector();
            fSetTabIdx_Mask();
            fSetTabIdx_Calibration();
            fSetTabIdx_Averaging();
            fSetTabIdx_Subtraction_1();
            fSetTabIdx_Subtraction_2();
            fSetTabIdx_Analysis();
        }
        /// <summary>
        /// Each i = 0 starts the numbering of the next group of controls. For example, grpMsk gets
        /// 0 and btnMskSave 1, then btnMskDraw restarts at 0 and grpMskValue continues that run at
        /// 5.
        /// </summary>
        private void fSetTabIdx_Mask()
        {
            int i = 0;
            this.grpMsk.TabIndex = i++;
            this.btnMskSave.TabIndex = i++;

            i = 0;
            this.btnMskDraw.TabIndex = i++;
            this.grpMskSetting.TabIndex = i++;
            this.pnlMskImg.TabIndex = i++;
            this.pnlMskMsk.TabIndex = i++;
            this.btnMskMaskClear.TabIndex = i++;

            this.grpMskValue.TabIndex = i++;

            i = 0;
            this.txtMskImgFile.TabIndex = i++;
            this.btnMskImgBrowse.TabIndex = i++;

            i = 0;
            this.txtMskMaskFile.TabIndex = i++;
            this.btnMskMaskBrowse.TabIndex = i++;

            i = 0;
            this.ckbMskLess0.TabIndex = i++;
            this.pnlMskInc.TabIndex = i++;
            this.ckbMskGreater.TabIndex = i++;
            this.ntbMskGreater.TabIndex = i++;
            this.ckbMskRange.TabIndex = i++;
            this.pnlMskRange.TabIndex = i++;
            this.btnMskPaint.TabIndex = i++;
            this.btnMskSet.TabIndex = i++;

            i = 0;
            this.ckbMskInclude0.TabIndex = i++;

            i = 0;
            this.dgvMskRange.TabIndex = i++;

            this.grpMskRange.TabIndex = i++;
            this.btnMskModRange.TabIndex = i++;
            this.btnMskAddRange.TabIndex = i++;

            i = 0;
            this.pnlMskRangeSt.TabIndex = i++;
            this.pnlMskRangeLt.TabIndex = i++;

            i = 0;
            this.ntbMskLeftX.TabIndex = i++;
            this.ntbMskLeftY.TabIndex = i++;

            i = 0;
            this.ntbMskRightX.TabIndex = i++;
            this.ntbMskRightY.TabIndex = i++;
        }
        /// <summary>
        /// Same scheme for the calibration tab, where one run can cover several controls:
        /// rdbWavelength 0, ntbWaveLength 1, rdbDistance 2, ntbDistance 3.
        /// </summary>
        private void fSetTabIdx_Calibration()
        {
            int i = 0;
            this.grpCalFile.TabIndex = i++;
            this.grpCalDetector.TabIndex = i++;
            this.grpCalSetting.TabIndex = i++;
            this.pnlRefine.TabIndex = i++;
            this.pnlParamHistory.TabIndex = i++;
            this.btnRegist.TabIndex = i++;
            this.btnCalSave.TabIndex = i++;

            i = 0;
            this.btnCalLoad.TabIndex = i++;


            i = 0;
            this.btnCalDraw.TabIndex = i++;
            this.pnlCalImg.TabIndex = i++;
            this.pnlCalMask.TabIndex = i++;
            this.btnCalMaskClear.TabIndex = i++;

            this.grpCalBC.TabIndex = i++;
            this.grpCalWLSD.TabIndex = i++;
            this.grpRefTilts.TabIndex = i++;

            this.ckbRefSurveyPoint.TabIndex = i++;
            this.ckbRefDisplay.TabIndex = i++;
            this.btnRefRedraw.TabIndex = i++;

            this.grpCalCalibrant.TabIndex = i++;

            i = 0;
            this.ckbRefBC.TabIndex = i++;
            this.pnlCalRefBC.TabIndex = i++;

            i = 0;
            this.ntbCenterX.TabIndex = i++;
            this.ntbCenterY.TabIndex = i++;

            i = 0;
            this.ckbRefWL.TabIndex = i++;
            this.pnlInput01.TabIndex = i++;

            i = 0;
            this.rdbWavelength.TabIndex = i++;
            this.ntbWaveLength.TabIndex = i++;

            this.rdbDistance.TabIndex = i++;
            this.ntbDistance.TabIndex = i++;

            i = 0;
            this.ckbRefTilts.TabIndex = i++;
            this.ntbHorizontal.TabIndex = i++;
            this.ntbVertical.TabIndex = i++;


            i = 0;
            this.cmbCalibrant.TabIndex = i++;
            this.btnCalibLoad.TabIndex = i++;
            this.pnlD.TabIndex = i++;

            this.vsbChb.TabIndex = i++;
            this.pnlCalAdd.TabIndex = i++;

            i = 0;
            this.ckbAdd.TabIndex = i++;
            this.ntbD_Add.TabIndex = i++;
            this.ntbD_AddN.TabIndex = i++;
            this.ntbD_AddW.TabIndex = i++;

            i = 0;
            this.ntbSector.TabIndex = i++;
            this.btnRefine.TabIndex = i++;

            i = 0;
            this.dgvCalParamHistory.TabIndex = i++;

            this.btnHistoryClear.TabIndex = i++;
            this.btnParamSet.TabIndex = i++;
        }
        /// <summary>
        /// Gives the averaging tab's outer controls 0 to 4 (grpAveInput through btnAveRun) and then
        /// restarts at 0 for each inner group, such as the input path box and its browse button.
        /// </summary>
        private void fSetTabIdx_Averaging()
        {
            int i = 0;
            this.grpAveInput.TabIndex = i++;
            this.grpAveOutput.TabIndex = i++;
            this.grpI_pUnit.TabIndex = i++;
            this.btnAveAuto.TabIndex = i++;
            this.btnAveRun.TabIndex = i++;

            i = 0;
            this.grpAveData.TabIndex = i++;

            i = 0;
            this.pnlAveInput.TabIndex = i++;
            this.ckbAveMask.TabIndex = i++;
            this.pnlAveMaskFile.TabIndex = i++;

            i = 0;
            this.txtAveInputPath.TabIndex = i++;
            this.btnAveInBrowse.TabIndex = i++;

            i = 0;
            this.txtAveMaskFile.TabIndex = i++;
            this.btnAveMaskBrowse.TabIndex = i++;

            i = 0;
            this.grpPrcAll.TabIndex = i++;
            this.grpPrcRange.TabIndex = i++;

            i = 0;
            this.ckbPrcAllIndiv.TabIndex = i++;
            this.ckbPrcAllAve.TabIndex = i++;
            this.pnlPrcAllAve.TabIndex = i++;

            i = 0;
            this.txtPrcAllAve.TabIndex = i++;

            i = 0;
            this.dgvAveRangeList.TabIndex = i++;
            this.btnRangeListClear.TabIndex = i++;
            this.btnRangeListDel.TabIndex = i++;
            this.btnAddRange.TabIndex = i++;

            i = 0;
            this.pnlAveOutput.TabIndex = i++;
            this.cmbAveOutCol.TabIndex = i++;
            this.cmbAveMulti.TabIndex = i++;
            this.ckbNormlize.TabIndex = i++;
            this.grpAveNormlize.TabIndex = i++;

            i = 0;
            this.txtAveOutputPath.TabIndex = i++;
            this.btnAveOutBrowse.TabIndex = i++;

            i = 0;
            this.rdbUseFactor.TabIndex = i++;
            this.pnlUseFactor.TabIndex = i++;
            this.rdbUseFile.TabIndex = i++;
            this.grpUseFile.TabIndex = i++;

            i = 0;
            this.cmbFacility.TabIndex = i++;
            this.btnCounterFile.TabIndex = i++;
            this.cmbAveCounterFile.TabIndex = i++;
            this.pnlAveStdFactor.TabIndex = i++;


            i = 0;
            this.cmbSubDark.TabIndex = i++;
            this.cmbNormCol.TabIndex = i++;
            this.pnlNonOrDark.TabIndex = i++;
            this.ntbSampleThickness.TabIndex = i++;
            this.ntbMultipleFactor.TabIndex = i++;

            i = 0;
            this.rdbUseDark.TabIndex = i++;
            this.rdbNonDark.TabIndex = i++;
            this.ntbAveAbsAverage.TabIndex = i++;

            i = 0;
            this.cmbAveOutCol.TabIndex = i++;
        }

        /// <summary>
        /// Each of these tabs holds one user control, which gets TabIndex 0 and orders its own
        /// children.
        /// </summary>
        private void fSetTabIdx_Subtraction_1()
        {
            int i = 0;
            this.uclSub1.TabIndex = i++;
        }

        private void fSetTabIdx_Subtraction_2()
        {
            int i = 0;
            this.uclSub2.TabIndex = i++;
        }

        private void fSetTabIdx_Subtraction_3()
        {
            int i = 0;
            this.uclSub3.TabIndex = i++;
        }

        private void fSetTabIdx_Analysis()
        {
            int i = 0;
            this.uclCtrlAna.TabIndex = i++;
        }

        /// <summary>
        /// Detector tab: grpDetc and btnDetcSet get 0 and 1, then the name, file type, model and
        /// custom panel, then width and height inside the custom panel.
        /// </summary>
        private void fSetTabIdx_Detector()
        {
            int i = 0;
            this.grpDetc.TabIndex = i++;
            this.btnDetcSet.TabIndex = i++;

            i = 0;
            this.cmbDetcName.TabIndex = i++;
            this.cmbDetcFileType.TabIndex = i++;
            this.cmbDetcModel.TabIndex = i++;
            this.pnlDetcCustom.TabIndex = i++;

            i = 0;
            this.ntbDetcWidth.TabIndex = i++;
            this.ntbDetcHeight.TabIndex = i++;
        }

        /// <summary>
        /// Loads detector names, then disables the custom-size panel and resets width and height to
        /// whole numbers from 0 up to int.MaxValue.
        /// </summary>
        private void fInitDetector()
        {
            fInitDetectorName(emSelectTab.Detector);

            pnlDetcCustom.Enabled = false;
            this.ntbDetcWidth.Maximum = int.MaxValue;
            this.ntbDetcWidth.Minimum = 0;
            this.ntbDetcWidth.DecimalPlaces = 0;
            this.ntbDetcWidth.Increment = 1;
            this.ntbDetcWidth.Value = 0;

            this.ntbDetcHeight.Maximum = int.MaxValue;
            this.ntbDetcHeight.Minimum = 0;
            this.ntbDetcHeight.DecimalPlaces = 0;
            this.ntbDetcHeight.Increment = 1;
            this.ntbDetcHeight.Value = 0;

            // Shows placeholder dashes until a pixel size is known.
            lblDetcPxSize.Text = "(--- [mm/px])";

            // -1 is the same value a ComboBox uses for no selection, so all three remembered
            // selections start out as none.
            m_stBeforeCmbValueArr.iName = -1;
            m_stBeforeCmbValueArr.iModel = -1;
            m_stBeforeCmbValueArr.iFileType = -1;

            // Every tab's background panel is sized 568 by 605 in its init method.
            pnlDetcBack.Width = 568;
            pnlDetcBack.Height = 605;
        }

        /// <summary>
        /// Clears both file paths, hides the modify-range button and resets every threshold box to
        /// 0, with no upper limit and no negatives.
        /// </summary>
        private void fInitMask()
        {
            txtMskImgFile.Text = "";
            txtMskMaskFile.Text = "";

            btnMskModRange.Visible = false;
            btnMskModRange.Enabled = false;

            lblMskDetcName.ForeColor = COLOR_SETTING_STRING;
            lblMskDetcModel.ForeColor = COLOR_SETTING_STRING;
            lblMskDetcFileType.ForeColor = COLOR_SETTING_STRING;
            lblMskDetcName.Text = DEF_STR;
            lblMskDetcModel.Text = DEF_STR;
            lblMskDetcFileType.Text = DEF_STR;

            ntbMskLeftX.Maximum = decimal.MaxValue;
            ntbMskLeftX.Minimum = 0;
            ntbMskLeftX.Value = 0;

            ntbMskLeftY.Maximum = decimal.MaxValue;
            ntbMskLeftY.Minimum = 0;
            ntbMskLeftY.Value = 0;

            ntbMskRightX.Maximum = decimal.MaxValue;
            ntbMskRightX.Minimum = 0;
            ntbMskRightX.Value = 0;

            ntbMskRightY.Maximum = decimal.MaxValue;
            ntbMskRightY.Minimum = 0;
            ntbMskRightY.Value = 0;

            ntbMskGreater.Maximum = decimal.MaxValue;
            ntbMskGreater.Minimum = 0;
            ntbMskGreater.Value = 0;

            ckbMskLess0.Checked = false;
            ckbMskRange.Checked = false;
            ckbMskGreater.Checked = false;
            ckbMskInclude0.Checked = false;

            // All threshold checkboxes start unchecked, so their dependent controls start disabled
            // to match.
            pnlMskInc.Enabled = false;

            pnlMskBack.Width = 568;
            pnlMskBack.Height = 605;


            ntbMskGreater.Enabled = false;
            pnlMskRange.Enabled = false;
            // Passes the panel's Enabled value, just set to false, so the range grid follows the
            // panel. The backing ARR_MASK_RANGE list is cleared with it.
            dgvMskRange_SetEnable(pnlMskRange.Enabled);
            ARR_MASK_RANGE.Clear();

            // Grid columns 0 and 2 keep a fixed width; the other columns stay resizable.
            this.dgvMskRange.Columns[0].Resizable = DataGridViewTriState.False;
            this.dgvMskRange.Columns[2].Resizable = DataGridViewTriState.False;


            ttpBtn.SetToolTip(this.btnMskImgBrowse, "Browse");
            ttpBtn.SetToolTip(this.btnMskMaskBrowse, "Browse");

            fDrawMskSampleRange(false);
        }

        /// <summary>
        /// Resets the calibration labels to the placeholder, loads calibrants and sets ranges for
        /// the geometry inputs.
        /// </summary>
        private void fInitCalibration() {
            lblCalDetcName.ForeColor = COLOR_SETTING_STRING;
            lblCalDetcModel.ForeColor = COLOR_SETTING_STRING;
            lblCalDetcFileType.ForeColor = COLOR_SETTING_STRING;
            lblCalDetcName.Text = DEF_STR;
            lblCalDetcModel.Text = DEF_STR;
            lblCalDetcFileType.Text = DEF_STR;

            fInitCalibrant();

            // Beam-centre coordinates may take any sign and size, with 5 decimal places.
            ntbCenterX.Maximum = decimal.MaxValue;
            ntbCenterX.Minimum = decimal.MinValue;
            ntbCenterX.DecimalPlaces = 5;

            ntbCenterY.Maximum = decimal.MaxValue;
            ntbCenterY.Minimum = decimal.MinValue;
            ntbCenterY.DecimalPlaces = 5;

            // Tilt angles are limited to -89 to 89 with 5 decimal places.
            ntbHorizontal.Maximum = 89;
            ntbHorizontal.Minimum = -89;
            ntbHorizontal.DecimalPlaces = 5;

            ntbVertical.Maximum = 89;
            ntbVertical.Minimum = -89;
            ntbVertical.DecimalPlaces = 5;

            ntbD_Add.Maximum = decimal.MaxValue;
            ntbD_Add.Minimum = 0;
            ntbD_Add.Value = 0;

            ntbD_AddN.Maximum = decimal.MaxValue;
            ntbD_AddN.Minimum = 0;
            ntbD_AddN.Value = 0;

            ntbD_AddW.Maximum = decimal.MaxValue;
            ntbD_AddW.Minimum = 0;
            ntbD_AddW.Value = 0;

            ntbDistance.Maximum = decimal.MaxValue;
            ntbDistance.Minimum = 0;
            ntbDistance.DecimalPlaces = 5;

            ntbWaveLength.Maximum = decimal.MaxValue;
            ntbWaveLength.Minimum = 0;
            ntbWaveLength.DecimalPlaces = 5;

            // The sector count is a whole number from 0 up and starts at CALIBRATION_SECTOR_DEF.
            ntbSector.Maximum = int.MaxValue;
            ntbSector.Minimum = 0;
            ntbSector.Value = CALIBRATION_SECTOR_DEF;

            // pnlRefine is placed at fixed coordinates (152, 446) within its parent.
            pnlRefine.Location = new System.Drawing.Point(152, 446);

            pnlCalBack.Width = 568;
            pnlCalBack.Height = 605;

            txtCalLoadFile.Text = "";

            // The survey-point checkbox stays visible but disabled and unchecked. The display
            // checkbox and redraw button start disabled as well.
            grpRefTilts.Enabled = true;
            ckbRefSurveyPoint.Enabled = false;
            ckbRefSurveyPoint.Checked = false;
            ckbRefSurveyPoint.Visible = true;

            ckbRefDisplay.Enabled = false;
            btnRefRedraw.Enabled = false;

            // The register button exists only in debug mode: it is both hidden and disabled
            // otherwise.
            btnRegist.Visible = m_bDebug;
            btnRegist.Enabled = m_bDebug;

            // The history grid and ARR_PARAM_HISTORY are cleared together so the grid and its list
            // stay in step.
            clsImgAggrPrj.clsGuiUtil.dgv_Clear(this.dgvCalParamHistory);
            ARR_PARAM_HISTORY.Clear();
            fSetMatch(0, true);
            this.lblCalMatch.Visible = true;


            ttpBtn.SetToolTip(this.btnCalImgBrowse, "Browse");
            ttpBtn.SetToolTip(this.btnCalMaskBrowse, "Browse");
        }

        /// <summary>
        /// Parses a comma list such as "4,-2" into m_stArrAvePixPitch. A non-negative entry sets
        /// how many divisors 1/1 to 1/n to offer, and each negative entry removes divisor |entry|.
        /// Entries that don't parse as integers are skipped. Each kept slot gets a display name and
        /// the value 1/n. sPitch must not be null, since Split is called on it directly.
        /// </summary>
        private void fInitAveCmbMulti(string sPitch) {
            string[] arrSPitch = sPitch.Split(',');

            List<int> lstExclude = new List<int>();
            lstExclude.Clear();
            int iPitchCount = -1;

            for (int i = 0; i < arrSPitch.Length; i++)
            {
                int iPitch = -1;
                // int.TryParse accepts surrounding spaces, so "4, -2" parses the same as "4,-2".
                if (int.TryParse(arrSPitch[i], out iPitch))
                {
                    // lstExclude collects the negative (excluded) entries and iPitchCount holds the
                    // count.
                    if (iPitch < 0)
                    {
                        lstExclude.Add(iPitch);
                        continue;
                    }
                    else
                    {
                        // Each later non-negative entry overwrites the earlier one, so "4,2"
                        // offers only 1/1 and 1/2. With no non-negative entry the count stays -1
                        // and the array ends up empty.
                        iPitchCount = iPitch;
                    }
                }
            }

            // One slot per divisor up to the count, trimmed below to the divisors that survive.
            // For example, "4,-2" keeps 3 slots: 1/1, 1/3 and 1/4.
            m_stArrAvePixPitch = new stComboInfo[Math.Max(iPitchCount, 0)];

            int iPitchNum = 0;
            // Tests the divisors 1 to iPitchCount; for a count of 0 or -1 the loop does not run.
            for (int i = 0; i < iPitchCount; i++)
            {
                // iJudgeFlag counts the exclusions that didn't match i + 1. It reaches
                // lstExclude.Count only when no exclusion matched, so only then is the divisor
                // kept.
                int iJudgeFlag = 0;
                for (int j = 0; j < lstExclude.Count; j++)
                {
                    int iPitch = Math.Abs(lstExclude[j]);
                    // An exclusion only matches its own divisor. One above the count, such as -9
                    // with count 4, removes nothing.
                    if (i + 1 == iPitch)
                    {
                        break;
                    }
                    else
                    {
                        iJudgeFlag += 1;
                    }
                }

                // With no exclusions the count is 0, so 0 >= 0 keeps every divisor.
                if (iJudgeFlag >= lstExclude.Count)
                {
                    m_stArrAvePixPitch[iPitchNum] = new stComboInfo();
                    // For i = 2 this stores the name "1 / 3" and the value 0.333….
                    m_stArrAvePixPitch[iPitchNum].sName = "1 / " + (i + 1).ToString();
                    m_stArrAvePixPitch[iPitchNum].dValue = 1.0 / (i + 1);

                    iPitchNum += 1;
                }
            }

            // Trims the array to the slots filled. For "4,-2", iPitchNum is 3, so three entries
            // remain.
            Array.Resize(ref m_stArrAvePixPitch, iPitchNum);
        }

        /// <summary>
        /// Resets the averaging tab: clears combos, grids and paths, sets numeric ranges, rebuilds
        /// the category grid and the pitch-divisor combo, and hides debug-only panels.
        /// </summary>
        private void fInitAveraging()
        {
            lblCounterFileNum.ForeColor = COLOR_SETTING_STRING;


            cmbFacility.Items.Clear();
            // Facility entries come from the setup object after the list is emptied.
            CLS_SETUP.setFacilityCmbBox(cmbFacility);
            cmbFacility.Text = DEF_STR;
            cmbFacility.SelectedIndex = -1;

            cmbAveCounterFile.Items.Clear();
            cmbAveCounterFile.Text = DEF_STR;
            cmbAveCounterFile.SelectedIndex = -1;

            cmbNormCol.Text = DEF_STR;
            cmbNormCol.Items.Clear();
            cmbNormCol.SelectedIndex = -1;

            // The range grid and lstAveRangeItem are cleared together so the grid and its item
            // list stay in step.
            clsImgAggrPrj.clsGuiUtil.dgv_Clear(dgvAveRangeList);
            lstAveRangeItem.Items.Clear();

            clsImgAggrPrj.clsGuiUtil.lblFileNum_SetText(this.lblAveFileNum, 0, true);

            txtAveInputPath.Text = "";

            ckbAveMask.Checked = false;
            pnlAveMaskFile.Enabled = false;
            txtAveMaskFile.Text = "";

            ckbPrcAllIndiv.Checked = false;
            ckbPrcAllAve.Checked = false;

            cmbAveOutCol.Text = DEF_STR;
            cmbAveOutCol.SelectedIndex = -1;

            txtAveOutputPath.Text = "";


            lblAveHSampleThickness.Text = "Sample\r\nThickness [cm]";

            // The absolute average is a whole number of any sign starting at 0. The multiplier and
            // the use-factor take 7 decimal places and start at 1.
            ntbAveAbsAverage.Maximum = decimal.MaxValue;
            ntbAveAbsAverage.Minimum = decimal.MinValue;
            ntbAveAbsAverage.DecimalPlaces = 0;
            ntbAveAbsAverage.Value = 0;

            ntbMultipleFactor.Maximum = decimal.MaxValue;
            ntbMultipleFactor.Minimum = decimal.MinValue;
            ntbMultipleFactor.DecimalPlaces = 7;
            ntbMultipleFactor.Increment = 1;
            ntbMultipleFactor.Value = 1;

            // Sample thickness starts at 0.1 and steps by 0.1, matching the [cm] unit in its
            // label.
            ntbSampleThickness.Maximum = decimal.MaxValue;
            ntbSampleThickness.Minimum = decimal.MinValue;
            ntbSampleThickness.DecimalPlaces = 7;
            ntbSampleThickness.Increment = 0.1M;
            ntbSampleThickness.Value = 0.1M;

            ntbUseFactor.Maximum = decimal.MaxValue;
            ntbUseFactor.Minimum = decimal.MinValue;
            ntbUseFactor.DecimalPlaces = 7;
            ntbUseFactor.Increment = 1;
            ntbUseFactor.Value = 1;

            // Each option toggle is placed at fixed coordinates and starts unchecked with its
            // dependent group disabled: rdbUseFile at (13, 38) with grpUseFile, ckbNormlize at
            // (13, 64) with grpAveNormlize.
            rdbUseFactor.Checked = false;
            pnlUseFactor.Enabled = false;
            rdbUseFile.Top = 38;
            rdbUseFile.Left = 13;
            rdbUseFile.Checked = false;
            grpUseFile.Enabled = false;

            ckbNormlize.Top = 64;
            ckbNormlize.Left = 13;
            ckbNormlize.Checked = false;
            grpAveNormlize.Enabled = false;

            ckbPrcAllIndiv.Checked = false;
            ckbPrcAllAve.Checked = false;
            pnlPrcAllAve.Enabled = false;
            txtPrcAllAve.Text = "";

            // Output column choices come from the setup configuration.
            this.cmbAveOutCol.Items.AddRange(CLS_SETUP.CLS_CONF_PRC.CONFIG_OUTPUT_TYPE);

            this.cmbSubDark.Items.Clear();
            // Items are added before SelectedIndex = 0. On an empty ComboBox, index 0 would be out
            // of range and throw.
            this.cmbSubDark.Items.AddRange(CMBITEM_SUBDARK);
            this.cmbSubDark.SelectedIndex = 0;

            // Range-list columns 2 and 3 keep a fixed width.
            this.dgvAveRangeList.Columns[2].Resizable = DataGridViewTriState.False;
            this.dgvAveRangeList.Columns[3].Resizable = DataGridViewTriState.False;

            // The dark-file list is emptied and the dark count average is reset to -1 at the same
            // point.
            m_arrDarkFile.Clear();
            m_dDarkCountAverage = -1;



            ttpBtn.SetToolTip(this.ntbSampleThickness, "Samp. Thickness [cm]");
            ttpBtn.SetToolTip(this.ntbMultipleFactor, "Multiplier");


            // dgvCategory_Init must create at least five columns, because columns 0 to 4 are then
            // addressed by index. Only column 3 is editable, and only column 4 can be resized.
            dgvCategory_Init();
            this.dgvCategory.AutoGenerateColumns = false;

            this.dgvCategory.Columns[1].Resizable = DataGridViewTriState.False;
            this.dgvCategory.Columns[1].ReadOnly = true;

            this.dgvCategory.Columns[0].Resizable = DataGridViewTriState.False;
            this.dgvCategory.Columns[0].ReadOnly = true;

            this.dgvCategory.Columns[2].Resizable = DataGridViewTriState.False;
            this.dgvCategory.Columns[2].ReadOnly = true;

            this.dgvCategory.Columns[4].Resizable = DataGridViewTriState.True;
            this.dgvCategory.Columns[4].ReadOnly = true;

            this.dgvCategory.Columns[3].Resizable = DataGridViewTriState.False;
            this.dgvCategory.Columns[3].ReadOnly = false;

            dgvCategory_Set();
            clsImgAggrPrj.clsGuiUtil.dgv_ClearSelection(dgvCategory);

            // The counter-file names become the choices for column 3, labelled "CounterFile" with
            // width 75 and the no-counter colour.
            string[] arrCmbCounter = clsImgAggrPrj.clsGuiUtil.getCounterCmbItemArr(m_arrCounterFile.ToArray());
            clsImgAggrPrj.clsGuiUtil.dgv_setCmbItem(dgvCategory, arrCmbCounter, 3, "CounterFile", 75, COLOR_DGV_COUNTER_NON);


            lstImageFile.Items.Clear();

            // Runs after the dark-related fields above are reset.
            ctrlAveDark_SetEnabled();

            pnlAveBack.Width = 568;
            pnlAveBack.Height = 605;


            ttpBtn.SetToolTip(this.btnAveInBrowse, "Browse");
            ttpBtn.SetToolTip(this.btnAveMaskBrowse, "Browse");
            ttpBtn.SetToolTip(this.btnAveOutBrowse, "Browse");

            clsImgAggrPrj.clsGuiUtil.lblFileNum_SetText(this.lblCounterFileNum, 0, true);

            // The divisor array must be built before cmbAveMulti_SetItem runs. Selecting index 0
            // afterwards needs at least one item in the combo.
            fInitAveCmbMulti(CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.PixPitch);
            cmbAveMulti_SetItem();
            cmbAveMulti.SelectedIndex = 0;
            lblAvePixcel.Text = DEF_STR;
            lblAvePitch.Text = "1.00000";
            // Each control is placed by the left edge and width of the one before it, with a
            // 15-pixel gap before the combo. The label texts are set first so the widths used are
            // the current ones.
            lblAvePitch.Left = lblAvePixcel.Left + lblAvePixcel.Width;
            cmbAveMulti.Left = lblAvePitch.Left + lblAvePitch.Width + 15;

            // The point-pick viewer state panel is shown only in debug mode.
            pnlPointPickViewerState.Visible = m_bDebug;

            lblAutoPid.Text = DEF_STR;
            lblAutoUri.Text = DEF_STR;

            lblAutoPid.ForeColor = COLOR_SETTING_STRING;
            lblAutoUri.ForeColor = COLOR_SETTING_STRING;
        }

        /// <summary>
        /// The control is hidden while init runs and while it is moved to (0, 0), then shown in its
        /// final state.
        /// </summary>
        private void fInitSubtraction_1()
        {
            uclSub1.Visible = false;
            uclSub1.init(this, uclPlt, CLS_SETUP, CLS_LOG, m_bDebug);
            uclSub1.Left = 0;
            uclSub1.Top = 0;
            uclSub1.Visible = true;
        }

        private void fInitSubtraction_2()
        {
            uclSub2.Visible = false;
            // m_cCategoryData and m_arrCounterFile are passed by ref, so init can replace the
            // form's own fields and not just change their contents.
            uclSub2.init(this, uclPlt, CLS_SETUP, CLS_LOG, m_bDebug, ref m_cCategoryData, ref m_arrCounterFile);
            uclSub2.Left = 0;
            uclSub2.Top = 0;
            uclSub2.Visible = true;
        }

        private void fInitSubtraction_3()
        {
            uclSub3.Visible = false;
            uclSub3.init(this, uclPlt, CLS_SETUP, CLS_LOG, m_bDebug, ref m_cCategoryData, ref m_arrCounterFile);
            uclSub3.Left = 0;
            uclSub3.Top = 0;
            uclSub3.Visible = true;
        }


        /// <summary>
        /// Unlike the subtraction controls, the analysis control gets CLS_ANAPLT instead of uclPlt,
        /// plus the LINKAGE_EXTERNAL_EXE value.
        /// </summary>
        private void fInitAnalysis()
        {
            uclCtrlAna.Visible = false;
            uclCtrlAna.init(this, CLS_ANAPLT, CLS_SETUP, CLS_LOG, LINKAGE_EXTERNAL_EXE, m_bDebug);
            uclCtrlAna.Left = 0;
            uclCtrlAna.Top = 0;
            uclCtrlAna.Visible = true;
        }
        #endregion "Other"
    }
}

/*
 * Runs the Subtract_2 tab. The user sets an output folder, a facility with its I0 and I1 counter
 * columns, and counter files. There are image files for five category rows (Dark, Air, Cell,
 * Background, Sample), a background and a sample .dat file, an optional cell .dat file, and either
 * PSV or a fixed factor. init must run once before load; load copies the stored config into
 * m_cSubtraction and then into the controls. Edits go out to other tabs through FORM_MAIN's fSend
 * calls, and outside changes come in through the public recieve methods. btnSubtract_Click
 * validates the input, copies the controls into m_cSubtraction, runs funcSubtract on a worker
 * inside fmProgress to average, subtract, write and plot, and then saves the config.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using clsImgAggrPrj;
namespace WAngler
{
    /// <summary>
    /// Subtraction2 control(Sub2)
    /// </summary>
    public partial class uclSub2Control : UserControl
    {
        /// <summary>
        /// Placeholder text for empty combo boxes and for dgvCategory cells whose value is not
        /// computed. dgvCategory_CellValueChanged ignores a counter number equal to it, and the
        /// Conc column of the cell and background file grids shows it because those files carry no
        /// concentration.
        /// </summary>
        const string DEF_STR = "---";
        /// <summary>
        /// Starting PSV put into ntbPsv by init. load then overwrites it with the configured value
        /// through setControlToCondition, so this only shows until load runs.
        /// </summary>
        const double SUBTRACT_PSV_DEF = 0.734;
        /// <summary>
        /// Extension a dropped or browsed file must have before setCategoryDataAndSendMainForm
        /// inspects it and before the drag-drop handler accepts it; anything else is listed as
        /// invalid.
        /// </summary>
        const string EXTENSION_DAT = ".dat";

        /// <summary>
        /// Number of rows created in dgvCategory and number of categories walked by the clear and
        /// no-file loops. It must match emCategoryRow.Count (5), because row indexes are turned
        /// into categories through getFileCategoryToDgvRow.
        /// </summary>
        const int CATEGORY_COUNT = 5;

        #region Enum
        /// <summary>
        /// Column indexes of dgvCategory, in the order the designer adds the columns to the grid.
        /// Reordering the designer columns without changing these numbers makes every read of a
        /// counter number, average or transmittance hit the wrong cell.
        /// </summary>
        private enum emCategoryColumn
        {
            Category = 0,
            Button = 1,
            FileNum = 2,
            CounterFile = 3,
            I0 = 4,
            I1 = 5,
            Average = 6,
            Transmittance = 7
        }
        /// <summary>
        /// Row order of dgvCategory, also used as the index into m_arrDgvRowEnable and
        /// m_arrDgvRowResultVisible. Count is 5 and sizes those per-row arrays.
        /// </summary>
        private enum emCategoryRow
        {
            Dark,
            Air,
            Cell,
            Background,
            Sample,
            Count,
        }
        #endregion

        #region Field
        /// <summary>
        /// Main form, used to broadcast changes to the other tabs, to read shared colours, app name
        /// and version, and to check which tab is selected.
        /// </summary>
        private fmMain FORM_MAIN;
        /// <summary>
        /// Category data shared with the other tabs. It is set by init and replaced by
        /// recieveCategoryDataToOtherControl, and it feeds the Dark, Air, Cell and Background rows;
        /// the Sample row is fed from m_cCategorySample instead.
        /// </summary>
        private clsCategoryDataAll CategoryData;
        /// <summary>
        /// Counter file paths. The counter numbers typed in dgvCategory are 1-based indexes into
        /// this list, so "02" selects CounterFiles[1]. recieveCounterFileToOtherControl replaces
        /// the whole list reference.
        /// </summary>
        private List<string> CounterFiles;

        private clsSetup CLS_SETUP;
        private clsLog CLS_LOG;
        private uclPlot UCL_PLOT;
        private string m_sBeforeEnter = "";
        /// <summary>
        /// Value captured when the sample Conc cell or ntbPsv is entered. Leave and value-changed
        /// handlers compare against it so that Phi is recomputed only when the value really
        /// changed; NaN means there is nothing to compare.
        /// </summary>
        private double m_dBeforeEnter = 0;
        /// <summary>
        /// Row of the last current cell in dgvCategory, stored by dgvCategory_CurrentCellChanged
        /// and used by btnCategoryDelete_Click. It stays -1 until a cell becomes current.
        /// </summary>
        private int m_iBeforeEnterIndex = -1;
        private bool m_bDebug = false;
        private clsImgAggrPrj.emAbsBaseType m_emConversionFactorType;

        /// <summary>
        /// Category data for the Sample row, kept here rather than in CategoryData. It is rebuilt
        /// by setCategorySample and cleared to an empty Sample category by btnCategoryClear_Click.
        /// </summary>
        private clsCategoryDataInfo m_cCategorySample;

        /// <summary>
        /// Per-row enable flags indexed by emCategoryRow. A flag becomes false when
        /// checkCategoryDataEnableRow finds that the row's .dat is an average file whose counter
        /// file is already in CounterFiles. A disabled row is drawn grey and made read-only, and
        /// its Entry button does nothing.
        /// </summary>
        private bool[] m_arrDgvRowEnable = { true, true, true, true, true };
        /// <summary>
        /// Per-row flags that let dgvCategory_Set show Average and Transmittance; bDef must also be
        /// false. All flags are reset to false before a subtraction and set to true once its output
        /// has been written.
        /// </summary>
        private bool[] m_arrDgvRowResultVisible = new bool[(int)emCategoryRow.Count];

        /// <summary>
        /// The subtraction condition. setConditionToConfig fills it from the config,
        /// setSubtraction2Data fills it from the controls, funcSubtract reads it on the worker, and
        /// setConfigToCondition writes it back to the config.
        /// </summary>
        private clsSubtractCondition2Info m_cSubtraction = new clsSubtractCondition2Info();
        /// <summary>
        /// Sample files whose subtraction reported "The number of data is different.". The list is
        /// cleared at the start of each subtraction and handed to the main form afterwards.
        /// </summary>
        List<string> m_arrSubtractSampeErr = new List<string>();

        /// <summary>
        /// Facility id, I0/I1 column ids, names and channel indexes, and counter files for
        /// averaging. setAverageInfo builds it, funcAverage reads it, and a failed build resets it
        /// to empty values and -1.
        /// </summary>
        private stAverageInfo m_stCategoryAverage = new stAverageInfo();
        /// <summary>
        /// Detector settings from setDetectorInfo. Its image extension is the only filter in the
        /// image picker, and an empty extension blocks the Entry button through
        /// checkAddCategoryFile.
        /// </summary>
        private stSetDetector m_stCalibrationDetector = new stSetDetector();
        #endregion


        #region Constructor
        /// <summary>
        /// Only builds the designer controls. Every other field such as FORM_MAIN or CLS_SETUP
        /// stays null until init is called.
        /// </summary>
        public uclSub2Control()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Drops the references handed in by init, then disposes the four grids and the images held
        /// by the three picture boxes, nulling each afterwards.
        /// </summary>
        ~uclSub2Control()
        {
            FORM_MAIN = null;
            CategoryData = null;
            CounterFiles = null;
            CLS_SETUP = null;
            CLS_LOG = null;
            UCL_PLOT = null;

            if (this.pbxPhi.Image != null)
            {
                this.pbxPhi.Image.Dispose();
                this.pbxPhi.Image = null;
            }

            this.dgvBackgroundFile.Dispose();
            this.dgvBackgroundFile = null;

            this.dgvCategory.Dispose();
            this.dgvCategory = null;

            this.dgvCellFile.Dispose();
            this.dgvCellFile = null;

            this.dgvSampleFile.Dispose();
            this.dgvSampleFile = null;

            if (this.pbxIndiv.Image != null)
            {
                this.pbxIndiv.Image.Dispose();
                this.pbxIndiv.Image = null;
            }
            if (this.pbxAllAve.Image != null)
            {
                this.pbxAllAve.Image.Dispose();
                this.pbxAllAve.Image = null;
            }
        }
        #endregion

        #region Main process
        /// <summary>
        /// One-time setup. It stores the shared objects, resets every input control to its default,
        /// builds the five category rows and their counter combo, sets tooltips, tab and z-order,
        /// and attaches all event handlers. Because initEvent adds handlers with +=, a second call
        /// would attach each handler twice.
        /// </summary>
        public void init(Form frm, uclPlot uclPlt, clsSetup cSet, clsLog cLog, bool bDebug, ref clsCategoryDataAll retCatAll, ref List<string> retCounterFiles)
        {
            this.FORM_MAIN = (fmMain)frm;
            this.CLS_SETUP = cSet;
            this.CLS_LOG = cLog;
            this.UCL_PLOT = uclPlt;

            // Only the references are stored, so CategoryData and CounterFiles are the same
            // objects the caller holds until a recieve method replaces them.
            this.CategoryData = retCatAll;
            this.CounterFiles = retCounterFiles;
            this.m_bDebug = bDebug;
            // Narrows the control to 575 pixels from the designer's 978, leaving room for the
            // 548-wide group box plus margins.
            this.Width = 575;
            this.grpBase.Width = 548;


            // All three combo boxes start empty with "---" and no selection. setFacilityCmbBox
            // then fills only the facility list; the I0 and I1 lists are filled in
            // recieveFacilityToOtherControl once a facility is known.
            cmbFacility.Items.Clear();
            cmbFacility.Text = DEF_STR;
            cmbFacility.SelectedIndex = -1;

            cmbColI0.Items.Clear();
            cmbColI0.Text = DEF_STR;
            cmbColI0.SelectedIndex = -1;

            cmbColI1.Items.Clear();
            cmbColI1.Text = DEF_STR;
            cmbColI1.SelectedIndex = -1;

            this.CLS_SETUP.setFacilityCmbBox(cmbFacility);


            // Shows zero image files and zero counter files before anything is loaded. The image
            // count label is positioned from the list's right edge (Left + Width).
            clsGuiUtil.lblFileNum_SetText(lblImageFileNum, this.lstImageFile.Left + this.lstImageFile.Width, 0, true);
            clsGuiUtil.lblFileNum_SetText(lblCounterFileNum, 0, true);

            this.txtOutput.Text = "";
            // PSV accepts -99.999 to 999.999 with three decimals and a 0.1 step. Values assigned
            // later from config must lie in this range, because NumericUpDown throws
            // ArgumentOutOfRangeException for anything outside Minimum and Maximum.
            ntbPsv.Maximum = (decimal)999.999;
            ntbPsv.Minimum = -99.999m;
            ntbPsv.DecimalPlaces = 3;
            ntbPsv.Increment = 0.1m;
            ntbPsv.Value = (decimal)SUBTRACT_PSV_DEF;

            // Factor uses the same range and precision as PSV and starts at 1.000, so switching to
            // factor mode without typing leaves the result unscaled.
            ntbFactor.Maximum = (decimal)999.999;
            ntbFactor.Minimum = -99.999m;
            ntbFactor.DecimalPlaces = 3;
            ntbFactor.Increment = 0.1m;
            ntbFactor.Value = (decimal)1.000;
            
            // Conc and Phi labels start at zero. They are updated only when the sample Conc cell
            // or ntbPsv changes.
            clsGuiUtil.lbl_SetTextDouble(lblConc, 0, "", true);
            clsGuiUtil.lbl_SetTextDouble(lblPhi, 0, "", true);

            // PSV mode is the default. The panel and factor box are first disabled and then
            // enabled to match the radios, so pnlUsePsv ends enabled and ntbFactor disabled.
            // Handlers are not attached yet, so rdbPsvFactor_CheckedChange does not run here.
            this.pnlUsePsv.Enabled = false;
            this.ntbFactor.Enabled = false;
            this.rdbUsePsv.Checked = true;
            this.rdbUseFactor.Checked = false;
            this.pnlUsePsv.Enabled = this.rdbUsePsv.Checked;
            this.ntbFactor.Enabled = this.rdbUseFactor.Checked;

            // Rows are created before the column flags are set. Only the CounterFile column is
            // left editable, since every other cell is computed or is the Entry button.
            dgvCategory_Init();
            dgvCategory.AutoGenerateColumns = false;
            dgvCategory.Columns[(int)emCategoryColumn.Category].Resizable = DataGridViewTriState.False;
            dgvCategory.Columns[(int)emCategoryColumn.Category].ReadOnly = true;
            dgvCategory.Columns[(int)emCategoryColumn.Button].Resizable = DataGridViewTriState.False;
            dgvCategory.Columns[(int)emCategoryColumn.Button].ReadOnly = true;
            dgvCategory.Columns[(int)emCategoryColumn.FileNum].Resizable = DataGridViewTriState.False;
            dgvCategory.Columns[(int)emCategoryColumn.FileNum].ReadOnly = true;
            dgvCategory.Columns[(int)emCategoryColumn.I0].Resizable = DataGridViewTriState.True;
            dgvCategory.Columns[(int)emCategoryColumn.I0].ReadOnly = true;
            dgvCategory.Columns[(int)emCategoryColumn.I1].Resizable = DataGridViewTriState.True;
            dgvCategory.Columns[(int)emCategoryColumn.I1].ReadOnly = true;
            dgvCategory.Columns[(int)emCategoryColumn.Average].Resizable = DataGridViewTriState.True;
            dgvCategory.Columns[(int)emCategoryColumn.Average].ReadOnly = true;
            dgvCategory.Columns[(int)emCategoryColumn.Transmittance].Resizable = DataGridViewTriState.True;
            dgvCategory.Columns[(int)emCategoryColumn.Transmittance].ReadOnly = true;
            dgvCategory.Columns[(int)emCategoryColumn.CounterFile].Resizable = DataGridViewTriState.False;
            dgvCategory.Columns[(int)emCategoryColumn.CounterFile].ReadOnly = false;
            // Fills each row with bDef false. m_arrDgvRowResultVisible is still all false at this
            // point, so no averages appear. This call also creates a missing category for any row,
            // so later code can read every row's data.
            dgvCategory_SetAll();
            clsGuiUtil.dgv_ClearSelection(dgvCategory);

            // The counter combo in every row gets one item per entry of CounterFiles. Cells
            // without a choice are coloured with COLOR_DGV_COUNTER_NON.
            string[] arrNo = clsGuiUtil.getCounterCmbItemArr(CounterFiles.ToArray());
            clsGuiUtil.dgv_setCmbItem(dgvCategory,
                                    arrNo,
                                    (int)emCategoryColumn.CounterFile,
                                    "CounterFile",
                                    75,
                                    this.FORM_MAIN.COLOR_DGV_COUNTER_NON);

            this.lstImageFile.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblImageFileNum, this.lstImageFile.Left + this.lstImageFile.Width, 0, true);

            // Setting colours are applied after the designer's MediumBlue, overriding it with
            // COLOR_SETTING_STRING from the main form.
            initStringColor();

            // Tooltip timings are in milliseconds. The counter-file tooltip stays up 30 seconds
            // because it can list many paths.
            this.ttpCounterFile.InitialDelay = 500;
            this.ttpCounterFile.ReshowDelay = 1000;
            this.ttpCounterFile.AutoPopDelay = 30000;
            this.ttpCounterFile.ShowAlways = true;

            this.ttpBtn.InitialDelay = 1000;
            this.ttpBtn.ReshowDelay = 1000;
            this.ttpBtn.AutoPopDelay = 10000;
            this.ttpBtn.ShowAlways = true;
            this.ttpBtn.SetToolTip(this.btnOutputBrowse, "Browse");
            this.ttpBtn.SetToolTip(this.btnCategoryClear, "Clear");
            this.ttpBtn.SetToolTip(this.btnCellFileBrowse, "Browse");
            this.ttpBtn.SetToolTip(this.btnCellFileClear, "Clear");
            this.ttpBtn.SetToolTip(this.btnBackgroundFileBrowse, "Browse");
            this.ttpBtn.SetToolTip(this.btnBackgroundFileClear, "Clear");
            this.ttpBtn.SetToolTip(this.btnSampleFileBrowse, "Browse");
            this.ttpBtn.SetToolTip(this.btnSampleFileClear, "Clear");
            this.ttpBtn.SetToolTip(this.pbxPhi, "Phi:" );

            // Handlers are attached last so that none of the property changes above fire them
            // during setup.
            setCtrlZOrder();
            setTabIndex();
            initEvent();

            // The Average button is hidden and disabled. Averaging happens as the first step of
            // funcSubtract through funcCategoryAverageData, not as a separate user action.
            this.btnAverage.Visible = false;
            this.btnAverage.Enabled = false;

            // Draws the small legend icons. The rectangle (1,1,14,14) is larger than the 11×11
            // bitmaps and is clipped, so the fill covers all but the top row and left column of
            // pixels.
            this.pbxIndiv.Image = new Bitmap(pbxIndiv.Width, pbxIndiv.Height);
            using (Graphics G = Graphics.FromImage(this.pbxIndiv.Image))
            {
                G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                SolidBrush sb = new SolidBrush(this.FORM_MAIN.COLOR_INDIV_ICON);
                G.FillRectangle(sb, new Rectangle(1, 1, 14, 14));
            }
            this.pbxAllAve.Image = new Bitmap(pbxAllAve.Width, pbxAllAve.Height);
            using (Graphics G = Graphics.FromImage(this.pbxAllAve.Image))
            {
                G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                SolidBrush sb = new SolidBrush(this.FORM_MAIN.COLOR_AVEALL_ICON);
                G.FillRectangle(sb, new Rectangle(1, 1, 14, 14));
            }
            // The delete button is hidden and disabled, so btnCategoryDelete_Click can only run if
            // this is changed.
            this.btnCategoryDelete.Enabled = false;
            this.btnCategoryDelete.Visible = false;
        }
        /// <summary>
        /// Applies the main form's setting-string colour to the three value labels.
        /// </summary>
        void initStringColor()
        {
            this.lblCounterFileNum.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblConc.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
            this.lblPhi.ForeColor = FORM_MAIN.COLOR_SETTING_STRING;
        }
        /// <summary>
        /// Each BringToFront puts its control on top, so the last call wins. pnlCategoryFile (y 74
        /// to 289) overlaps both grpCounter (ending at 75) and grpFile (starting at 285), and it is
        /// drawn above both.
        /// </summary>
        private void setCtrlZOrder()
        {
            this.grpCounter.BringToFront();
            this.pnlOutput.BringToFront();
            this.grpFile.BringToFront();
            this.pnlCategoryFile.BringToFront();
        }
        /// <summary>
        /// TabIndex is relative to the parent container, so the counter restarts at 0 for each
        /// container: base level, grpBase, output panel, counter group, file group, category panel,
        /// PSV panel and the PSV sub-panel.
        /// </summary>
        private void setTabIndex()
        {
            int iIndex = 0;

            grpBase.TabIndex = iIndex++;
            btnSubtract.TabIndex = iIndex++;

            iIndex = 0;
            pnlOutput.TabIndex = iIndex++;
            grpCounter.TabIndex = iIndex++;
            pnlCategoryFile.TabIndex = iIndex++;
            grpFile.TabIndex = iIndex++;
            pnlPsvFactor.TabIndex = iIndex++;

            iIndex = 0;
            txtOutput.TabIndex = iIndex++;
            btnOutputBrowse.TabIndex = iIndex++;

            iIndex = 0;
            cmbFacility.TabIndex = iIndex++;
            btnCounterFile.TabIndex = iIndex++;
            cmbColI0.TabIndex = iIndex++;
            cmbColI1.TabIndex = iIndex++;

            iIndex = 0;
            dgvCellFile.TabIndex = iIndex++;
            btnCellFileBrowse.TabIndex = iIndex++;
            btnCellFileClear.TabIndex = iIndex++;
            dgvBackgroundFile.TabIndex = iIndex++;
            btnBackgroundFileBrowse.TabIndex = iIndex++;
            btnBackgroundFileClear.TabIndex = iIndex++;

            iIndex = 0;
            dgvCategory.TabIndex = iIndex++;
            lstImageFile.TabIndex = iIndex++;
            btnCategoryClear.TabIndex = iIndex++;
            btnCategoryDelete.TabIndex = iIndex++;
            btnAverage.TabIndex = iIndex++;

            iIndex = 0;
            rdbUsePsv.TabIndex = iIndex++;
            pnlUsePsv.TabIndex = iIndex++; 
            rdbUseFactor.TabIndex = iIndex++;
            ntbFactor.TabIndex = iIndex++;

            iIndex = 0;
            ntbPsv.TabIndex = iIndex++;
        }
        /// <summary>
        /// The Clear and Browse buttons of the three file grids share one handler each, and the
        /// three grids share formatting, parsing, editing and drop handlers. All of these tell the
        /// senders apart by control Name, so renaming a control in the designer silently bypasses
        /// its switch case.
        /// </summary>
        private void initEvent()
        {
            this.btnCellFileClear.Click += btnCategoryFileClear_Click;
            this.btnCellFileBrowse.Click += btnCategoryFileBrowse_Click;
            this.btnBackgroundFileClear.Click += btnCategoryFileClear_Click;
            this.btnBackgroundFileBrowse.Click += btnCategoryFileBrowse_Click;
            this.btnSampleFileClear.Click += btnCategoryFileClear_Click;
            this.btnSampleFileBrowse.Click += btnCategoryFileBrowse_Click;

            this.btnCounterFile.Click += btnCounterFile_Click;
            this.btnCategoryClear.Click += btnCategoryClear_Click;
            this.btnOutputBrowse.Click += btnOutputFileBrowse_Click;
            this.btnSubtract.Click += btnSubtract_Click;
            this.btnAverage.Click += btnAverage_Click;

            this.ntbPsv.Leave += ntbPsv_Leave;
            this.ntbPsv.Enter += ntbCheckValue_Enter;
            this.ntbFactor.Enter += clsGuiUtil.control_Enter;
            ntbFactor.Leave+= clsGuiUtil.ntb_Leave;

            this.cmbFacility.SelectedIndexChanged += cmbFacility_SelectedIndexChanged;
            this.cmbColI0.SelectedIndexChanged += cmbCol_SelectedIndexChanged;
            this.cmbColI1.SelectedIndexChanged += cmbCol_SelectedIndexChanged;

            this.rdbUseFactor.CheckedChanged += rdbPsvFactor_CheckedChange;
            this.rdbUsePsv.CheckedChanged += rdbPsvFactor_CheckedChange;

            // Only the sample grid has its own CellEnter and CellValueChanged, because its Conc
            // column drives the Conc and Phi labels. The cell and background grids use
            // dgvCategoryFile_CellValueChanged, which handles Multi only.
            this.dgvSampleFile.CellEnter += dgvSampleFile_CellEnter;
            this.dgvSampleFile.CellFormatting += dgvEdit_CellFormatting;
            this.dgvSampleFile.CellParsing += dgvEdit_CellParsing;
            this.dgvSampleFile.CellValueChanged += dgvSampleFile_CellValueChanged;

            this.dgvSampleFile.EditingControlShowing += dgvFile_EditingControlShowing;

            this.dgvSampleFile.DragDrop += dgvCategoryFile_DragDrop;
            this.dgvSampleFile.DragEnter += clsGuiUtil.dgv_DragEnter;

            this.dgvSampleFile.Leave += clsGuiUtil.dgv_Leave;

            this.dgvBackgroundFile.CellFormatting += dgvEdit_CellFormatting;
            this.dgvBackgroundFile.CellParsing += dgvEdit_CellParsing;

            this.dgvBackgroundFile.EditingControlShowing += dgvFile_EditingControlShowing;

            this.dgvBackgroundFile.DragDrop += dgvCategoryFile_DragDrop;
            this.dgvBackgroundFile.DragEnter += clsGuiUtil.dgv_DragEnter;

            this.dgvBackgroundFile.Leave += clsGuiUtil.dgv_Leave;
            this.dgvBackgroundFile.CellValueChanged += this.dgvCategoryFile_CellValueChanged;

            this.dgvCellFile.CellFormatting += dgvEdit_CellFormatting;
            this.dgvCellFile.CellParsing += dgvEdit_CellParsing;
            this.dgvCellFile.EditingControlShowing += dgvFile_EditingControlShowing;

            this.dgvCellFile.DragDrop += dgvCategoryFile_DragDrop;
            this.dgvCellFile.DragEnter += clsGuiUtil.dgv_DragEnter;

            this.dgvCellFile.Leave += clsGuiUtil.dgv_Leave;

            this.dgvCellFile.CellValueChanged +=this.dgvCategoryFile_CellValueChanged;
            this.dgvCategory.CellContentClick += dgvCategory_CellContentClick;

            this.dgvCategory.CurrentCellChanged += dgvCategory_CurrentCellChanged;

            this.dgvCategory.Leave += clsGuiUtil.dgv_Leave;
            this.dgvCategory.CellValueChanged += dgvCategory_CellValueChanged;

            this.txtOutput.Enter += clsGuiUtil.control_Enter;
            this.txtOutput.Leave += clsGuiUtil.control_Leave;
            this.txtOutput.DragEnter += clsGuiUtil.control_DragEnter;
            this.txtOutput.DragDrop += txtDir_DragDrop;
        }

        /// <summary>
        /// Order matters: the config must be copied into m_cSubtraction before
        /// setControlToCondition reads it back into the controls.
        /// </summary>
        public void load()
        {
            setConditionToConfig();
            setControlToCondition();
        }
        /// <summary>
        /// Pushes m_cSubtraction into the controls and file grids. Each combo is set by matching
        /// item text to the stored name. When no item matches, the index stays -1 and the selection
        /// is cleared. When the stored object is null, the combo is not touched.
        /// </summary>
        private void setControlToCondition()
        {
            int iSel = -1;

            if (m_cSubtraction.Facility != null)
            {

                for (int i = 0; i < cmbFacility.Items.Count; i++)
                {
                    if (m_cSubtraction.Facility.Name.Equals(cmbFacility.Items[i].ToString()))
                    {
                        iSel = i;
                        break;
                    }
                }

                // Setting the index fires cmbFacility_SelectedIndexChanged, which broadcasts only
                // when the Subtract_2 tab is the selected main tab.
                cmbFacility.SelectedIndex = iSel;
            }

            iSel = -1;
            if (m_cSubtraction.ColCounter0 != null)
            {
                for (int i = 0; i < cmbColI0.Items.Count; i++)
                {
                    if (m_cSubtraction.ColCounter0.Name.Equals(cmbColI0.Items[i].ToString()))
                    {
                        iSel = i;
                        break;
                    }
                }

                this.cmbColI0.SelectedIndex = iSel;
            }
            iSel = -1;
            if (m_cSubtraction.ColCounter1 != null)
            {
                for (int i = 0; i < cmbColI1.Items.Count; i++)
                {
                    if (m_cSubtraction.ColCounter1.Name.Equals(cmbColI1.Items[i].ToString()))
                    {
                        iSel = i;
                        break;
                    }
                }

                this.cmbColI1.SelectedIndex = iSel;
            }
            // Counter combos are rebuilt and invalid numbers are dropped before the file rows are
            // checked.
            setControlToCounterFileData();

            // Handlers are attached by now, so assigning the radios runs
            // rdbPsvFactor_CheckedChange, which enables the PSV panel or the factor box to match.
            rdbUsePsv.Checked =  m_cSubtraction.PsvFlg;
            rdbUseFactor.Checked = !m_cSubtraction.PsvFlg;
            // Both values come from the config and must lie within -99.999 to 999.999, or
            // NumericUpDown throws.
            ntbPsv.Value = (decimal)m_cSubtraction.Psv;
            ntbFactor.Value = (decimal)m_cSubtraction.Phi;

            this.txtOutput.Text = this.m_cSubtraction.Output;

            string sErr = "";
            bool bRet = true;

            clsCategoryDataInfo cCat = null;
            // A configured cell file is shown in its grid, and its row is enabled or locked by
            // checkCategoryDataEnableRow. If the .dat is an average file, the category built from
            // it is broadcast when it does not compare Equal to the shared one for that category.
            if (this.m_cSubtraction.Cell != null && this.m_cSubtraction.Cell.File.Length > 0)
            {
                this.dgvCategoryFile_Set(dgvCellFile, emFileCategory.Cell, this.m_cSubtraction);

                sErr = "";
                cCat = null;
                bRet = checkCategoryDataEnableRow(this.m_cSubtraction.Cell.File, emFileCategory.Cell, ref cCat, ref sErr);
                this.m_arrDgvRowEnable[(int)emCategoryRow.Cell] = bRet;
                if (cCat != null)
                {
                    if (!this.CategoryData.getCategoryDataInfo(cCat.Category).Equals(cCat))
                    {
                        this.FORM_MAIN.fSendCategoryDataToOtherControl(cCat, clsImgAggrPrj.emTabMainIndex.Subtract_2);
                    }
                }
            }
            // Same handling as the cell file for the configured background file. The sample file
            // is not restored from config here.
            if (this.m_cSubtraction.Background != null && this.m_cSubtraction.Background.File.Length > 0)
            {

                this.dgvCategoryFile_Set(dgvBackgroundFile, emFileCategory.Background, this.m_cSubtraction);
                sErr = "";
                cCat = null;
                bRet = checkCategoryDataEnableRow(this.m_cSubtraction.Background.File, emFileCategory.Background, ref cCat, ref sErr);
                this.m_arrDgvRowEnable[(int)emCategoryRow.Background] = bRet;
                if (cCat != null)
                {
                    if (!this.CategoryData.getCategoryDataInfo(cCat.Category).Equals(cCat))
                    {
                        this.FORM_MAIN.fSendCategoryDataToOtherControl(cCat, clsImgAggrPrj.emTabMainIndex.Subtract_2);
                    }
                }
            }

            // Rows are redrawn with bDef true, so averages and transmittances stay hidden until a
            // subtraction runs. Enable colours are then applied from m_arrDgvRowEnable.
            this.dgvCategory_SetAll(true);
            this.dgvCategory_SetEnable();
        }
        /// <summary>
        /// Rebuilds the counter combo items from CounterFiles while keeping each row's chosen
        /// number if it is still valid. With three counter files, "02" is kept but "05" becomes
        /// empty, as does any non-numeric text. The current values are copied out before the items
        /// are rebuilt and written back afterwards.
        /// </summary>
        private void setControlToCounterFileData()
        {
            // Grid drawing is suspended between BeginUpdate and EndUpdate so that the five rows
            // are rewritten without repainting in between.
            clsGuiUtil.BeginUpdate(this.dgvCategory);
            dgvCategory_CounterFileSet();

            string[] arrDummy = new string[this.dgvCategory.Rows.Count];
            for (int i = 0; i < dgvCategory.Rows.Count; i++)
            {
                arrDummy[i] = "";
                if (dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value != null)
                {
                    arrDummy[i] = dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                }
            }

            for (int i = 0; i < this.dgvCategory.Rows.Count; i++)
            {
                string sDummy = "";
                if (arrDummy[i].Length > 0 && checkCounterFileNo(arrDummy[i]))
                {
                    sDummy = arrDummy[i];
                }
                this.dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value = sDummy;
            }
            clsGuiUtil.lblFileNum_SetText(lblCounterFileNum, this.CounterFiles.Count, false);
            clsGuiUtil.EndUpdate(this.dgvCategory);

            // Tooltip on the counter-file button is rebuilt so it lists the current files.
            setCounterFileInTtp();
        }
        /// <summary>
        /// Maps a dgvCategory row index to its category in emCategoryRow order. Any index outside
        /// 0..4 gives emFileCategory.None.
        /// </summary>
        private emFileCategory getFileCategoryToDgvRow(int iIndex)
        {
            emFileCategory emRet = emFileCategory.None;

            switch (iIndex)
            {
                case ((int)emCategoryRow.Dark):
                    {
                        emRet = emFileCategory.Dark;
                        break;
                    }
                case ((int)emCategoryRow.Air):
                    {
                        emRet = emFileCategory.Air;
                        break;
                    }
                case ((int)emCategoryRow.Cell):
                    {
                        emRet = emFileCategory.Cell;
                        break;
                    }
                case ((int)emCategoryRow.Background):
                    {
                        emRet = emFileCategory.Background;
                        break;
                    }
                case ((int)emCategoryRow.Sample):
                    {
                        emRet = emFileCategory.Sample;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return emRet;
        }
        /// <summary>
        /// Returns the data behind a row: m_cCategorySample for the Sample row, CategoryData for
        /// the others. It can return null when no category has been created yet, and
        /// dgvCategory_SetAll creates one in that case.
        /// </summary>
        private clsCategoryDataInfo getCategoryDataToDgvRow(int iIndex)
        {
            clsCategoryDataInfo cRet = null;
            emFileCategory emCat = emFileCategory.None;

            emCat = getFileCategoryToDgvRow(iIndex);
            if (emCat.Equals(emFileCategory.Sample))
            {
                cRet = this.m_cCategorySample;
            }
            else
            {
                cRet = this.CategoryData.getCategoryDataInfo(emCat);
            }

            return cRet;
        }
        #endregion

        #region BackgroundWorker
        /// <summary>
        /// DoWork handler handed to fmProgress by prcAverage. funcAverage reports failure through
        /// e.Cancel, and its return value is not used here.
        /// </summary>
        private void bwAverage_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = (BackgroundWorker)sender;

            funcAverage(sender, e);
        }
        /// <summary>
        /// DoWork handler handed to fmProgress by prcSubtract. funcSubtract signals failure through
        /// e.Cancel.
        /// </summary>
        private void bwSubtraction_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = (BackgroundWorker)sender;

            funcSubtract(sender, e);
        }
        #endregion

        #region checker
        /// <summary>
        /// Accepts a 1-based counter number that exists in CounterFiles. With three files, "01" to
        /// "03" pass, while "0", "4" and text that does not parse fail.
        /// </summary>
        private bool checkCounterFileNo(string sNo)
        {
            bool bRet = false;
            int iNo = 0;

            if (int.TryParse(sNo, out iNo))
            {
                if (iNo > 0 && this.CounterFiles.Count >= iNo)
                {
                    bRet = true;
                }
            }

            return bRet;
        }
        /// <summary>
        /// The image picker filters only by the detector's image extension, so an empty extension
        /// is rejected before the picker opens.
        /// </summary>
        private bool checkAddCategoryFile(ref string retErr)
        {
            bool bRet = true;
            retErr = "";

            if (this.m_stCalibrationDetector.sImgExtension.Length == 0)
            {
                bRet = false;
                retErr += "- Please entry the detector setting.\r\n";
            }

            return bRet;
        }
        /// <summary>
        /// 各カテゴリに対して適切なCounterFileNo.が設定されているかチェックする
        /// </summary>
        /// <param name="bCell"></param>
        /// <param name="retErr">エラー文字列</param>
        /// <returns></returns>
        private bool checkCounterFile(bool bCell, ref string retErr)
        {
            bool bRet = true;
            retErr = "";

            emFileCategory emCat = emFileCategory.None;

            List<string> arrNoFlgErrName = new List<string>();
            List<string> arrFileNoneErrMsg = new List<string>();
            string sNo = "";
            int iNo = -1;
            string sCat = "";

            bool bNoFlgErr = false;
            for (int i = 0; i < dgvCategory.Rows.Count; i++)
            {
                emCat = getFileCategoryToDgvRow(i);
                if (emCat.Equals(emFileCategory.Cell) && !bCell)
                {
                    continue;
                }
                sCat = CategoryData.getCategoryStr(emCat, false, true);
                if (dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value == null)
                {
                    bNoFlgErr = true;
                    arrNoFlgErrName.Add(sCat);
                    continue;
                }
                sNo = dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                if (sNo.Length == 0)
                {
                    bNoFlgErr = true;
                    arrNoFlgErrName.Add(sCat);
                    continue;
                }
                if (!int.TryParse(sNo, out iNo))
                {
                    bNoFlgErr = true;
                    arrNoFlgErrName.Add(sCat);
                    continue;
                }
                // Converts the 1-based number to a list index, so "1" reads CounterFiles[0].
                iNo--;
                if (iNo < 0 || iNo >= CounterFiles.Count)
                {
                    bNoFlgErr = true;
                    arrNoFlgErrName.Add(sCat);
                    continue;
                }
                sNo = CounterFiles[iNo];
                if (!clsCommonUtil.chkFileExists(sNo))
                {
                    bNoFlgErr = true;
                    arrFileNoneErrMsg.Add(sCat);
                    continue;
                }
            }

            // The two messages are built separately, so one check can report, for example, "-
            // Please entry the counter file.[Dark, Air]" followed by "- The counter file does not
            // exist.[Sample]".
            if (bNoFlgErr)
            {
                string sErr = "";
                if (arrNoFlgErrName.Count > 0)
                {
                    sErr = "- Please entry the counter file.[";
                    for (int i = 0; i < arrNoFlgErrName.Count; i++)
                    {
                        if (i > 0)
                        {
                            sErr += ", ";
                        }
                        sErr += arrNoFlgErrName[i];
                    }
                    sErr += "]\r\n";
                }
                retErr += sErr;

                sErr = "";
                if (arrFileNoneErrMsg.Count > 0)
                {
                    sErr = "- The counter file does not exist.[";
                    for (int i = 0; i < arrFileNoneErrMsg.Count; i++)
                    {
                        if (i > 0)
                        {
                            sErr += ", ";
                        }
                        sErr += arrFileNoneErrMsg[i];
                    }
                    sErr += "]\r\n";
                }
                retErr += sErr;

                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// Every row whose category is checked must hold at least one image file. The Cell row is
        /// skipped without a cell file. All empty rows are joined into one message, for example
        /// "[Air, Sample]".
        /// </summary>
        private bool checkCategoryImageFileEntry(bool bCell, ref string retErr)
        {
            bool bRet = true;
            retErr = "";

            bool bImageFileErr = false;
            string sNo = "";
            string sCat = "";
            string sErr = "";
            for (int i = 0; i < ((int)emCategoryRow.Count); i++)
            {
                emFileCategory emCat = getFileCategoryToDgvRow(i);
                if (emCat.Equals(emFileCategory.Cell) && !bCell)
                {
                    continue;
                }
                clsCategoryDataInfo cCat = null;
                if (emCat.Equals(emFileCategory.Sample))
                {
                    cCat = this.m_cCategorySample;
                }
                else
                {
                    cCat = this.CategoryData.getCategoryDataInfo(emCat);
                }

                // Assumes each category object exists; dgvCategory_SetAll creates missing ones
                // first, the sample row's in m_cCategorySample.
                sCat = cCat.getCategoryStr(false, true);
                // FileCount of zero adds the row's name; the row names are joined with ", ".
                if (cCat.FileCount == 0)
                {
                    bImageFileErr = true;

                    if (sErr.Length > 0)
                    {
                        sErr += ", ";
                    }
                    sErr += sCat;
                }
            }
            if (bImageFileErr)
            {
                retErr += "- Please entry the image file.[" + sErr + "]\r\n";
                bRet = false;
            }

            return bRet;
        }
        private bool checkAverageEntry(ref string retErr)
        {
            bool bRet = true;
            retErr = "";

            return bRet;
        }
        /// <summary>
        /// Collects every problem into retErr instead of stopping at the first, so the user sees
        /// them all at once. The output folder must exist. Background and sample files are
        /// required, and the cell file is optional (an empty cell grid means no cell). File grid
        /// cells are 2 for the path, 3 for Conc and 4 for Multi.
        /// </summary>
        private bool checkSubtractEntry(ref string retErr)
        {
            retErr = "";
            bool bRet = true;
            string sDummy = "";
            double dDub = -1;
            string sErr = "";

            //Output check
            sDummy = txtOutput.Text.Trim();
            // An empty output box and a folder that does not exist produce different messages.
            if (sDummy.Length == 0)
            {
                retErr += "- Please enter the [Output path].\r\n";
                bRet = false;
            }
            else
            {
                if (!clsCommonUtil.chkDirExists(sDummy))
                {
                    bRet = false;
                    retErr += "- Input the [Output path] is invalid.\r\n";
                }
            }
            bool bUseCell = false;
            if (dgvCellFile.Rows.Count > 0)
            {
                bUseCell = true;
            }
            if (bUseCell)
            {
                //Cell check
                sDummy = dgvCellFile.Rows[0].Cells[2].Value.ToString();
                // Rows exist only after dgvCategoryFile_Set, which fills all five cells, so the
                // path and Multi values are present when a row is there.
                if (!clsCommonUtil.chkFileExists(sDummy))
                {
                    bRet = false;
                    retErr += "- Input the [Cell file] is invalid.\r\n";
                }
                // Multi must parse and must not be zero.
                if (!double.TryParse(dgvCellFile.Rows[0].Cells[4].Value.ToString(), out dDub))
                {
                    bRet = false;
                    retErr += "- Input the  [Cell Multi] is invalid.\r\n";
                }
                else
                {
                    if (dDub == 0)
                    {
                        bRet = false;
                        retErr += "- Input the  [Cell Multi] is invalid.\r\n";
                    }
                }
            }

            //Background check
            if (dgvBackgroundFile.Rows.Count == 0)
            {
                // Background is required even though the cell is optional.
                bRet = false;
                retErr += "- Please entry the [Background file].\r\n";
            }
            else
            {
                sDummy = dgvBackgroundFile.Rows[0].Cells[2].Value.ToString();
                if (!clsCommonUtil.chkFileExists(sDummy))
                {
                    bRet = false;
                    retErr += "- Input the [Background file] is invalid.\r\n";
                }
                if (!double.TryParse(dgvBackgroundFile.Rows[0].Cells[4].Value.ToString(), out dDub))
                {
                    bRet = false;
                    retErr += "- Input the  [Background Multi] is invalid.\r\n";
                }
                else
                {
                    if (dDub == 0)
                    {
                        bRet = false;
                        retErr += "- Input the  [Background Multi] is invalid.\r\n";
                    }
                }
            }
            //Sample check
            if (dgvSampleFile.Rows.Count == 0)
            {
                // Sample is required. Its Conc must parse and be non-zero as well as its Multi,
                // because Conc enters the Phi formula 1 - Conc*PSV/1000.
                bRet = false;
                retErr += "- Please entry the [Sample file].\r\n";
            }
            else
            {
                sDummy = dgvSampleFile.Rows[0].Cells[2].Value.ToString();
                if (!clsCommonUtil.chkFileExists(sDummy))
                {
                    bRet = false;
                    retErr += "- Input the [Sample file] is invalid.\r\n";
                }
                if (!double.TryParse(dgvSampleFile.Rows[0].Cells[3].Value.ToString(), out dDub))
                {
                    bRet = false;
                    retErr += "- Input the  [Sample Conc] is invalid.\r\n";
                }
                else
                {
                    if (dDub == 0)
                    {
                        bRet = false;
                        retErr += "- Input the  [Sample Conc] is invalid.\r\n";
                    }
                }
                if (!double.TryParse(dgvSampleFile.Rows[0].Cells[4].Value.ToString(), out dDub))
                {
                    bRet = false;
                    retErr += "- Input the  [Sample Multi] is invalid.\r\n";
                }
                else
                {
                    if (dDub == 0)
                    {
                        bRet = false;
                        retErr += "- Input the  [Sample Multi] is invalid.\r\n";
                    }
                }
            }
            #region　ファシリティ・COL選択者チェック
            sErr = "";
            // Facility and both counter columns must be chosen; clsGuiUtil builds the message.
            if (!clsGuiUtil.checkFacilityColEntry(cmbFacility, cmbColI0, cmbColI1, ref sErr))
            {
                retErr += sErr;

                bRet = false;
            }
            #endregion


            //カウンタファイルnoチェック
            sErr = "";
            // Counter and image checks get bUseCell so that the Cell row is required only when a
            // cell file is entered.
            if (!checkCounterFile(bUseCell, ref sErr))
            {
                bRet = false;
                retErr += sErr;
            }

            //画像ファイルの有無チェック
            sErr = "";
            if (!checkCategoryImageFileEntry(bUseCell, ref sErr))
            {
                bRet = false;
                retErr += sErr;
            }
            // Only the active mode's value is checked: a PSV of zero fails in PSV mode, and a
            // factor of zero fails in factor mode.
            if (!rdbUsePsv.Checked && !rdbUseFactor.Checked)
            {
                bRet = false;
                retErr += "- Please select \"Use PSV\" or \"Use Factor\".\r\n";
            }
            else
            {
                if (rdbUsePsv.Checked)
                {
                    if (ntbPsv.Value == 0)
                    {
                        retErr += "- Please enter the V.\r\n";
                        bRet = false;
                    }
                }
                if (rdbUseFactor.Checked)
                {
                    if (ntbFactor.Value == 0)
                    {
                        bRet = false;
                        retErr += "- Please enter the Factor.\r\n";
                    }
                }
            }


            return bRet;
        }
        /// <summary>
        /// 入力可・不可の判定を行ない、cCatを取得
        /// </summary>
        /// <param name="sFile">ファイル名 </param>
        /// <param name="emCat">カテゴリ</param>
        /// <param name="retCat">カテゴリデータ（返却用）</param>
        /// <param name="retErr">エラーメッセージ（返却用）</param>
        /// <returns>true;入力可、false;入力不可</returns>
        private bool checkCategoryDataEnableRow(string sFile, emFileCategory emCat, ref clsCategoryDataInfo retCat, ref string retErr)
        {
            bool bRet = true;
            retErr = "";
            retCat = null;

            clsDatFile cDat = new clsDatFile();
            if (cDat.loadDatFile(sFile))
            {
                if (cDat.Type.Equals(emDatType.Average))
                {
                    // The Sample category comes from m_cCategorySample, since CategoryData does
                    // not hold the sample row.
                    clsCategoryDataInfo cDum = null;
                    if (emCat.Equals(emFileCategory.Sample))
                    {
                        cDum = this.m_cCategorySample;
                    }
                    else
                    {
                        cDum = CategoryData.getCategoryDataInfo(emCat);
                    }
                    if (cDum != null)
                    {
                        retCat = new clsCategoryDataInfo(null);
                        retCat.Id = cDum.Id;
                        retCat.Category = cDum.Category;
                        retCat.UnitName = cDum.UnitName;
                        retCat.setFile(cDat.ImageFiles);
                        retCat.CounterFile = cDat.CounterFile;
                        retCat.setChAveInfo(cDat.Ch);
                        clsCounterFileInfo cCnt = this.CategoryData.getCounterFileInfo(cDat.CounterFile, clsImgAggrPrj.emCounterFileSearch.FilePath);
                        if (cCnt == null)
                        {
                            retCat.CounterFile = "";
                        }
                        else
                        {
                            retCat.CounterNo = cCnt.No;
                        }

                        int iIdx = -1;
                        iIdx = CounterFiles.IndexOf(cDat.CounterFile);
                        if (iIdx >= 0)
                        {
                            bRet = false;
                        }
                    }
                }
                else
                {
                    retErr = "This file is [" + cDat.Type.ToString() + "] dat file.";
                }
            }
            return bRet;
        }
        #endregion

        #region setter
        /// <summary>
        /// Stores the detector settings used by the image picker and by checkAddCategoryFile.
        /// </summary>
        public void setDetectorInfo(stSetDetector stDetecInfo)
        {
            this.m_stCalibrationDetector = stDetecInfo;
        }
        /// <summary>
        /// Builds m_stCategoryAverage for averaging. It first writes each row's counter number and
        /// resolved file into CategoryData, then looks up the facility by the selected name and
        /// both column ids. Any failed lookup resets every field to empty or -1 and returns false,
        /// so funcAverage never sees half-filled data. A facility and both column combos must have
        /// a selection.
        /// </summary>
        private bool setAverageInfo()
        {
            bool bRet = true;
            this.m_stCategoryAverage.dAverage = double.NaN;
            this.m_stCategoryAverage.arrCounterFile = setCounterFile();

            string sNo = "";
            string sFile = "";
            for (int i = 0; i < this.dgvCategory.Rows.Count; i++)
            {
                emFileCategory emCat = getFileCategoryToDgvRow(i);
                // Every row's counter cell must hold a value, because ToString is called on it
                // directly.
                sNo = dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                sFile = getCounterFile(sNo);
                this.CategoryData.setCounterFile(emCat, sNo, sFile);
            }

            clsFacility cFct = null;
            string sFct = this.cmbFacility.SelectedItem.ToString();
            if (this.CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(sFct, emFacilitySearch.Name, ref cFct))
            {
                this.m_stCategoryAverage.sFacilityId = cFct.Id;
            }
            else
            {
                bRet = false;
            }

            string sCol0 = this.cmbColI0.SelectedItem.ToString();
            string sCol1 = this.cmbColI1.SelectedItem.ToString();

            string sColI0Id = "";
            string sColI1Id = "";

            // Column ids are looked up under the facility id found above. An empty id counts as
            // not found.
            sColI0Id = this.CLS_SETUP.CLS_CONF_PRC.getCounterFileId(this.m_stCategoryAverage.sFacilityId, sCol0);
            sColI1Id = this.CLS_SETUP.CLS_CONF_PRC.getCounterFileId(this.m_stCategoryAverage.sFacilityId, sCol1);

            int iIndex0 = this.CategoryData.getIndexToFacilityColName(sCol0);
            int iIndex1 = this.CategoryData.getIndexToFacilityColName(sCol1);

            if (sColI0Id.Length > 0)
            {
                this.m_stCategoryAverage.sCol0Id = sColI0Id;
                this.m_stCategoryAverage.sCol0Name = sCol0;
                this.m_stCategoryAverage.iCol0Index = iIndex0;
            }
            else
            {
                bRet = false;
            }
            if (sColI1Id.Length > 0)
            {
                this.m_stCategoryAverage.sCol1Id = sColI1Id;
                this.m_stCategoryAverage.sCol1Name = sCol1;
                this.m_stCategoryAverage.iCol1Index = iIndex1;
            }
            else
            {
                bRet = false;
            }

            if (!bRet)
            {
                this.m_stCategoryAverage.arrCounterFile = null;
                this.m_stCategoryAverage.sFacilityId = "";

                this.m_stCategoryAverage.sCol0Id = "";
                this.m_stCategoryAverage.sCol0Name = "";
                this.m_stCategoryAverage.iCol0Index = -1;

                this.m_stCategoryAverage.sCol1Id = "";
                this.m_stCategoryAverage.sCol1Name = "";
                this.m_stCategoryAverage.iCol1Index = -1;
            }

            return bRet;
        }
        /// <summary>
        /// Copies the controls into m_cSubtraction before a run. If the facility or a column lookup
        /// fails, it returns early and keeps the earlier values. Only the active mode's number is
        /// kept: PSV mode stores Phi 0, and factor mode stores Psv 0. The conversion factor is
        /// fixed at 1 with type None.
        /// </summary>
        private void setSubtraction2Data()
        {
            double dDub = 0;
            double dConc = 0;
            string sDummy = "";

            string sPath = "";
            sPath = clsCommonUtil.chkPathEnd(txtOutput.Text.Trim());

            clsFacility cFct = null;
            clsCounterFile cCount0 = null;
            clsCounterFile cCount1 = null;


            string sCount0Name = "";
            string sCount1Name = "";

            string sFct = this.cmbFacility.SelectedItem.ToString();
            if (!this.CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(sFct, emFacilitySearch.Name, ref cFct))
            {
                return;
            }
            this.m_cSubtraction.Facility = cFct;

            // A column name is taken only when the selected index is above 0.
            if (this.cmbColI0.SelectedIndex > 0)
            {
                sCount0Name = this.cmbColI0.SelectedItem.ToString();
            }
            if (this.cmbColI1.SelectedIndex > 0)
            {
                sCount1Name = this.cmbColI1.SelectedItem.ToString();
            }

            if (sCount0Name.Length > 0)
            {
                if (!this.CLS_SETUP.CLS_CONF_PRC.getCounterFileInfoToColName(cFct.Id, sCount0Name, ref cCount0))
                {
                    return;
                }
                this.m_cSubtraction.ColCounter0 = cCount0;
            }
            if (sCount1Name.Length > 0)
            {
                if (!this.CLS_SETUP.CLS_CONF_PRC.getCounterFileInfoToColName(cFct.Id, sCount1Name, ref cCount1))
                {
                    return;
                }
                this.m_cSubtraction.ColCounter1 = cCount1;
            }

            this.m_cSubtraction.Output = clsCommonUtil.chkPathEnd(txtOutput.Text.Trim());
            this.m_cSubtraction.PsvFlg = rdbUsePsv.Checked;
            double dPsv = 0;
            double dFactor = 0;

            if (this.m_cSubtraction.PsvFlg)
            {
                dPsv = (double)this.ntbPsv.Value;
            }
            else
            {
                dFactor = (double)this.ntbFactor.Value;
            }

            this.m_cSubtraction.Psv = dPsv;
            this.m_cSubtraction.Phi = dFactor;
            this.m_cSubtraction.ConversionFactor = 1;
            this.m_cSubtraction.ConversionFactorType = emAbsBaseType.None;

            bool bUseCell = false;
            sDummy = "";
            dDub = 0;
            if (dgvCellFile.Rows.Count > 0)
            {
                bUseCell = true;
            }
            if (bUseCell)
            {
                // emCategoryColumn.FileNum is 2, which in the file grids is the path column; cell
                // 4 is Multi and cell 3 is Conc.
                sDummy = dgvCellFile.Rows[0].Cells[(int)emCategoryColumn.FileNum].Value.ToString().Trim();
                double.TryParse(dgvCellFile.Rows[0].Cells[4].Value.ToString(), out dDub);
            }
            // With no cell row, setCell gets an empty path and Multi 0. funcSubtract then sees an
            // empty Cell.File and skips the cell.
            this.m_cSubtraction.setCell(sDummy, dDub);
            sDummy = dgvBackgroundFile.Rows[0].Cells[(int)emCategoryColumn.FileNum].Value.ToString().Trim();
            double.TryParse(dgvBackgroundFile.Rows[0].Cells[4].Value.ToString(), out dDub);
            this.m_cSubtraction.setBackground(sDummy, dDub);
            #region Sample file
            // The sample list is rebuilt with one entry, Id 0. Its output file is the checked
            // output folder plus the file name without extension plus SubtractFileExtension, so
            // "abc.dat" becomes "<folder>abc" followed by that extension.
            sDummy = dgvSampleFile.Rows[0].Cells[(int)emCategoryColumn.FileNum].Value.ToString().Trim();
            double.TryParse(dgvSampleFile.Rows[0].Cells[4].Value.ToString(), out dDub);
            double.TryParse(dgvSampleFile.Rows[0].Cells[3].Value.ToString(), out dConc);
            this.m_cSubtraction.Samples = null;
            List<clsSubtractSample> arrSample = new List<clsSubtractSample>();
            arrSample.Clear();
            clsSubtractSample cSample = new clsSubtractSample();
            cSample.Id = 0;
            cSample.File = sDummy;
            cSample.Conc = dConc;
            cSample.Multi = dDub;
            cSample.Output = sPath + clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(sDummy)) + CLS_SETUP.SubtractFileExtension;
            arrSample.Add(cSample);
            this.m_cSubtraction.Samples = arrSample.ToArray();
            #endregion

            #region カテゴリデータ更新
            // Stores the distinct counter files actually chosen in the rows, not the whole
            // CounterFiles list.
            this.m_cSubtraction.setCounterFiles(setCounterFile());


            // An existing facility in CategoryData is left as it is; only a missing one is set.
            if (!this.CategoryData.checkFacility())
            {
                this.CategoryData.setFacility(cFct);
            }
            this.CategoryData.setCounterFileInfo(this.CounterFiles.ToArray());

            string sNo = "";
            string sFile = "";
            // Writes each row's counter number and file into the category data. The Cell row gets
            // empty values when no cell is used. The Sample row updates m_cCategorySample and has
            // its channel counts recomputed through setChCount.
            for (int i = 0; i < this.dgvCategory.Rows.Count; i++)
            {
                emFileCategory emCat = getFileCategoryToDgvRow(i);

                sNo = "";
                sFile = "";
                if (emCat.Equals(emFileCategory.Cell) && !bUseCell)
                {
                }
                else
                {
                    sNo = dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                    sFile = getCounterFile(sNo);
                }

                if (emCat.Equals(emFileCategory.Sample))
                {
                    m_cCategorySample.CounterNo = sNo;
                    m_cCategorySample.CounterFile = sFile;
                    m_cCategorySample = this.CategoryData.setChCount(m_cCategorySample);
                }
                else
                {
                    CategoryData.setCounterFile(emCat, sNo, sFile);
                }
            }
            #endregion
            
        }
        /// <summary>
        /// Saves the finished condition into the config after a run. The cell and background
        /// entries are copied as new objects so that later edits of m_cSubtraction do not change
        /// the config. UsePsv is stored as 1 or 0. Facility and both counter columns must be set,
        /// since their names are passed to the main form.
        /// </summary>
        private void setConfigToCondition()
        {
            if (this.m_cSubtraction.Cell != null)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell = new clsSubtractFile(
                                                        this.m_cSubtraction.Cell.File,
                                                        this.m_cSubtraction.Cell.Conc,
                                                        this.m_cSubtraction.Cell.Multi
                                                        );
            }
            if (this.m_cSubtraction.Background != null)
            {
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background = new clsSubtractFile(
                                                        this.m_cSubtraction.Background.File,
                                                        this.m_cSubtraction.Background.Conc,
                                                        this.m_cSubtraction.Background.Multi
                                                        );
            }

            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub2OutputFolder = this.m_cSubtraction.Output;
            int iDummy = 0;
            if (this.m_cSubtraction.PsvFlg)
            {
                iDummy = 1;
            }
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.UsePsv = iDummy;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Psv = this.m_cSubtraction.Psv;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Phi = this.m_cSubtraction.Phi;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor = this.m_cSubtraction.ConversionFactor;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType = (int)this.m_cSubtraction.ConversionFactorType;


            FORM_MAIN.fSetConfigToCommonToControl(this.m_cSubtraction.Facility.Name, 
                                                this.m_cSubtraction.ColCounter0.Name,
                                                this.m_cSubtraction.ColCounter1.Name);
        }

        /// <summary>
        /// Writes the settings to the log lines. In PSV mode, setPhi is called on m_cSubtraction
        /// before Phi is logged. This runs after setSubtraction2Data and before prcSubtract, so the
        /// worker uses the Phi left by that call.
        /// </summary>
        private void setSubtractionLog(ref List<string> retArrLog)
        {
            retArrLog.Clear();
            string sDatStr = "";

            retArrLog.Add("Subtraction Setting.");
            retArrLog.Add(" - Output: " + this.m_cSubtraction.Output);
            retArrLog.Add(" - CF: " + this.m_cSubtraction.ConversionFactor.ToString(clsCommonUtil.getFormatToString(5)));
            if (this.m_cSubtraction.PsvFlg)
            {
                sDatStr = " - Cell: " + this.m_cSubtraction.Cell.File;
                sDatStr += " Multi=" + this.m_cSubtraction.Cell.Multi.ToString(clsCommonUtil.getFormatToString(7));
                retArrLog.Add(sDatStr);
            }

            sDatStr = " - Background: " + this.m_cSubtraction.Background.File;
            sDatStr += " Multi=" + this.m_cSubtraction.Background.Multi.ToString(clsCommonUtil.getFormatToString(7));
            retArrLog.Add(sDatStr);

            // Sample count and then one line per sample with Conc and Multi to seven decimals.
            retArrLog.Add(" - Sample: " + clsCommonUtil.getFileNumStr(m_cSubtraction.Samples.Length));
            for (int i = 0; i < m_cSubtraction.Samples.Length; i++)
            {
                sDatStr = " -- " + m_cSubtraction.Samples[i].File;
                sDatStr += " Conc=" + m_cSubtraction.Samples[i].Conc.ToString(clsCommonUtil.getFormatToString(7));
                sDatStr += " Multi=" + m_cSubtraction.Samples[i].Multi.ToString(clsCommonUtil.getFormatToString(7));
                retArrLog.Add(sDatStr);
            }


            #region Subtraction2情報
            sDatStr = "Subtraction2 Setting.";
            retArrLog.Add(sDatStr);
            sDatStr = " - Facility: " + m_cSubtraction.Facility.Name;
            retArrLog.Add(sDatStr);
            sDatStr = " - I0: " + m_cSubtraction.ColCounter0.Name + ", I1: " + m_cSubtraction.ColCounter1.Name;
            retArrLog.Add(sDatStr);
            sDatStr = " - CounterFile: " + this.m_cSubtraction.CounterFile.Length.ToString();
            retArrLog.Add(sDatStr);
            for (int i = 0; i < m_cSubtraction.CounterFile.Length; i++)
            {
                sDatStr = " -- " + m_cSubtraction.CounterFile[i];
                retArrLog.Add(sDatStr);
            }

            if (this.m_cSubtraction.PsvFlg)
            {
                this.m_cSubtraction.setPhi();
                sDatStr = " - Psv=" + this.m_cSubtraction.Psv.ToString(clsCommonUtil.getFormatToString(3)) +
                        ", Phi=" + this.m_cSubtraction.Phi.ToString(clsCommonUtil.getFormatToString(5));
            }
            else
            {
                sDatStr = " - Phi=" + this.m_cSubtraction.Phi.ToString(clsCommonUtil.getFormatToString(5));
            }
            retArrLog.Add(sDatStr);
            #endregion
        }

        /// <summary>
        /// Clears the no-file list of every row's category after the list has been shown. Every row
        /// must have category data, which dgvCategory_SetAll ensures.
        /// </summary>
        private void setClearNoCounterFileListCategoryAll()
        {
            clsCategoryDataInfo cCat = null;

            for (int i = 0; i < CATEGORY_COUNT; i++)
            {
                cCat = getCategoryDataToDgvRow(i);
                if (cCat.NoFiles.Length > 0)
                {
                    cCat.setNoFileList(null);
                }
            }
        }


        /// <summary>
        /// Sampleデータクラスの生成
        /// </summary>
        /// <param name="sDatFile"></param>
        private void setCategorySample(string sDatFile)
        {
            this.m_cCategorySample = new clsCategoryDataInfo(null);
            this.m_cCategorySample.Category = emFileCategory.Sample;

            clsDatFile cDat = new clsDatFile();
            string sDummy = "";
            if (cDat.loadDatFile(sDatFile))
            {
                this.m_cCategorySample.setFile(cDat.ImageFiles);
                clsCounterFileInfo cCnt = CategoryData.getCounterFileInfo(cDat.CounterFile, emCounterFileSearch.FilePath);
                if (cCnt != null)
                {
                    this.m_cCategorySample.CounterNo = cCnt.No;
                    this.m_cCategorySample.CounterFile = cCnt.FileName;
                }
                else
                {
                    sDummy = "";
                    string sNo = "";
                    if (this.dgvCategory.Rows[(int)emCategoryRow.Sample].Cells[3].Value != null)
                    {
                        sNo = this.dgvCategory.Rows[(int)emCategoryRow.Sample].Cells[3].Value.ToString();
                        int iNo = -1;
                        if (int.TryParse(sNo, out iNo))
                        {
                            iNo--;
                            if (iNo >= 0 && iNo < this.CounterFiles.Count)
                            {
                                sDummy = this.CounterFiles[iNo];
                            }
                        }
                    }
                    this.m_cCategorySample.CounterNo = sNo;
                    this.m_cCategorySample.CounterFile = sDummy;
                }

                if (cDat.Ch != null)
                {
                    if (cDat.Ch.ChCount > 0)
                    {
                        stChCount[] arrDum = cDat.Ch.getChAll();
                        m_cCategorySample.setAverageChInfo(arrDum);
                    }
                }
                else
                {
                    if (CategoryData.checkFacility())
                    {
                        m_cCategorySample = CategoryData.setChCount(m_cCategorySample);
                    }
                }
            }
        }
        #endregion

        #region FormMain to Yield curve
        /// <summary>
        /// Selects the I0 (flag 0) or I1 (flag 1) column by its text, matching the flag
        /// cmbCol_SelectedIndexChanged sends. A name not in the list clears the selection to -1.
        /// </summary>
        public void recieveColToOtherControl(int iColFlg, string sColName)
        {
            ComboBox cmbBase = null;
            int iSel = -1;
            switch (iColFlg)
            {
                case ((int)emSetColI.I0):
                    {
                        cmbBase = this.cmbColI0;
                        break;
                    }
                case ((int)emSetColI.I1):
                    {
                        cmbBase = this.cmbColI1;
                        break;
                    }
            }

            int iFor = 0;
            for (iFor = 0; iFor < cmbBase.Items.Count; iFor++)
            {
                if (sColName.Equals(cmbBase.Items[iFor].ToString()))
                {
                    iSel = iFor;
                    break;
                }
            }
            cmbBase.SelectedIndex = iSel;
            cmbBase = null;
        }
        /// <summary>
        /// Applies a facility chosen on another tab. A null facility is ignored. The index changes
        /// only when it differs. Both column combos are then cleared, refilled with that facility's
        /// columns and set to their first item, or left empty when the name was not found.
        /// </summary>
        public void recieveFacilityToOtherControl(clsFacility cFacility)
        {
            if (cFacility == null)
            {
                return;
            }

            int iSel = -1;
            for (int i = 0; i < cmbFacility.Items.Count; i++)
            {
                if (cFacility.Name.Equals(cmbFacility.Items[i].ToString()))
                {
                    iSel = i;
                    break;
                }
            }

            if (this.cmbFacility.SelectedIndex != iSel)
            {
                this.cmbFacility.SelectedIndex = iSel;
            }

            this.cmbColI0.SelectedIndex = -1;
            this.cmbColI1.SelectedIndex = -1;
            if (this.cmbFacility.SelectedIndex != -1)
            {
                string sSel = cmbFacility.SelectedItem.ToString();
                CLS_SETUP.cmbCol_SetItem(this.cmbColI0, sSel, true);
                CLS_SETUP.cmbCol_SetItem(this.cmbColI1, sSel, true);

                this.cmbColI0.SelectedIndex = 0;
                this.cmbColI1.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Takes over a new counter file list, pushes it into CategoryData, and refreshes the
        /// tooltip, the count label and the combo items. Rows are redrawn with bDef true, so
        /// averages are hidden.
        /// </summary>
        public void recieveCounterFileToOtherControl(List<string> retCounterFile)
        {
            this.CounterFiles = retCounterFile;
            this.CategoryData.setCounterFileInfo(this.CounterFiles.ToArray());

            setCounterFileInTtp();
            clsGuiUtil.lblFileNum_SetText(lblCounterFileNum, CounterFiles.Count, false);

            dgvCategory_CounterFileSet();
            dgvCategory_SetAll(true);
        }
        /// <summary>
        /// Takes over category data from another tab. Averages stay hidden unless this tab is the
        /// selected one. The image list is cleared because the selected row's files may have
        /// changed.
        /// </summary>
        public void recieveCategoryDataToOtherControl(clsCategoryDataAll retCatAll)
        {
            bool bDef = true;

            if (this.FORM_MAIN.SelectTabIndex.Equals((int)emTabMainIndex.Subtract_2))
            {
                bDef = false;
            }

            this.CategoryData = retCatAll;

            this.dgvCategory_SetAll(bDef);
            this.lstImageFile.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblImageFileNum, this.lstImageFile, 0, true);
            this.dgvCategory_SetEnable();
        }
        /// <summary>
        /// Applies a cell, background or sample .dat chosen on any tab. setCategoryFile stores it
        /// in m_cSubtraction with Multi 1, and for the sample also Conc 1, whatever multiplier the
        /// sender used. The sample category is rebuilt, the grid refilled, and the row's enable
        /// flag recomputed. An empty path leaves the grid empty, and for the sample an empty list.
        /// </summary>
        public void recieveCategoryFileToOtherControl(string sFile, emFileCategory emCategory)
        {
            DataGridView cDgvEdit = null;
            int iIdx = -1;

            switch (emCategory)
            {
                case emFileCategory.Cell:
                    {
                        cDgvEdit = this.dgvCellFile;
                        iIdx = (int)emCategoryRow.Cell;
                        break;
                    }
                case emFileCategory.Background:
                    {
                        cDgvEdit = this.dgvBackgroundFile;
                        iIdx = (int)emCategoryRow.Background;
                        break;
                    }
                case emFileCategory.Sample:
                    {
                        cDgvEdit = this.dgvSampleFile;
                        iIdx = (int)emCategoryRow.Sample;
                        break;
                    }
            }

            this.setCategoryFile(sFile, emCategory);

            if (emCategory.Equals(emFileCategory.Sample))
            {
                this.setCategorySample(sFile);
            }

            this.dgvCategoryFile_Set(cDgvEdit, emCategory, this.m_cSubtraction);
            
            if (iIdx >= 0 && iIdx < this.m_arrDgvRowEnable.Length)
            {
                string sErr = "";
                clsCategoryDataInfo cCat = null;
                bool bRet = this.checkCategoryDataEnableRow(sFile, emCategory, ref cCat, ref sErr);
                this.m_arrDgvRowEnable[iIdx] = bRet;
            }
        }
        /// <summary>
        /// Sets one row's enable flag from another tab and redraws that row.
        /// </summary>
        public void recieveDgvRowEnable(emFileCategory emCat, bool bEnable)
        {
            int iRow = -1;
            switch (emCat)
            {
                case emFileCategory.Dark:
                    {
                        iRow = (int)emCategoryRow.Dark;
                        break;
                    }
                case emFileCategory.Air:
                    {
                        iRow = (int)emCategoryRow.Air;
                        break;
                    }
                case emFileCategory.Cell:
                    {
                        iRow = (int)emCategoryRow.Cell;
                        break;
                    }
                case emFileCategory.Background:
                    {
                        iRow = (int)emCategoryRow.Background;
                        break;
                    }
                case emFileCategory.Sample:
                    {
                        iRow = (int)emCategoryRow.Sample;
                        break;
                    }
            }
            if (iRow >= 0 && iRow < this.m_arrDgvRowEnable.Length)
            {
                this.m_arrDgvRowEnable[iRow] = bEnable;
            }
            dgvCategory_SetEnable(iRow, this.m_arrDgvRowEnable[iRow]);
        }
        #endregion

        #region CounterFile
        /// <summary>
        /// Tooltip text with one line per counter file, numbered to match the combo, for example
        /// "[01] path" followed by "[02] path".
        /// </summary>
        private void setCounterFileInTtp()
        {
            string sTtp = "";
            for (int i = 0; i < CounterFiles.Count; i++)
            {
                if (sTtp.Length > 0)
                {
                    sTtp += "\r\n";
                }
                sTtp += "[" + clsCommonUtil.getDisitNumPadding((i + 1).ToString(), "0", 2) + "] ";
                sTtp += CounterFiles[i];
            }

            ttpCounterFile.SetToolTip(this.btnCounterFile, sTtp);
        }
        #endregion

        /// <summary>
        /// Returns the distinct counter file paths chosen in the rows, in row order. Rows "01",
        /// "01", "02" give two paths. Empty, non-numeric or out-of-range cells are skipped.
        /// </summary>
        private string[] setCounterFile()
        {
            string[] arrRet = null;
            string sDummy = "";
            int iDummy = -1;

            List<string> arrFiles = new List<string>();
            arrFiles.Clear();

            for (int iFor = 0; iFor < this.dgvCategory.Rows.Count; iFor++)
            {
                sDummy = "";
                if (this.dgvCategory.Rows[iFor].Cells[(int)emCategoryColumn.CounterFile].Value != null)
                {
                    sDummy = dgvCategory.Rows[iFor].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                    sDummy = sDummy.Trim();
                }
                if (sDummy.Length > 0 && int.TryParse(sDummy, out iDummy))
                {
                    iDummy -= 1;
                    if (iDummy >= 0 && iDummy < CounterFiles.Count)
                    {
                        sDummy = CounterFiles[iDummy];

                        int iIndex = arrFiles.IndexOf(sDummy);
                        if (iIndex < 0)
                        {
                            arrFiles.Add(sDummy);
                        }
                    }
                }
            }
            arrRet = new string[arrFiles.Count];
            arrFiles.ToArray().CopyTo(arrRet, 0);

            return arrRet;
        }
        /// <summary>
        /// Default values for a newly chosen file: Multi 1 for every category, Conc 0 for cell and
        /// background, Conc 1 for the sample. Other categories fall through with zeros.
        /// </summary>
        private void setCategoryFile(string sFile, emFileCategory emCategory)
        {
            double dConc = 0.0;
            double dMulti = 0.0;

            switch (emCategory)
            {
                case emFileCategory.Cell:
                    {
                        dConc = 0.0;
                        dMulti = 1.0;
                        break;
                    }
                case emFileCategory.Background:
                    {
                        dConc = 0.0;
                        dMulti = 1.0;
                        break;
                    }
                case emFileCategory.Sample:
                    {
                        dConc = 1.0;
                        dMulti = 1.0;
                        break;
                    }
            }

            setCategoryFileData(emCategory, sFile, dConc, dMulti);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="emCat"></param>
        /// <param name="sFile"></param>
        /// <param name="dConc"></param>
        /// <param name="dMulti"></param>
        private void setCategoryFileData(emFileCategory emCat, string sFile, double dConc, double dMulti)
        {
            switch (emCat)
            {
                case emFileCategory.Cell:
                    {
                        m_cSubtraction.setCell(sFile, dMulti);
                        break;
                    }
                case emFileCategory.Background:
                    {
                        m_cSubtraction.setBackground(sFile, dMulti);
                        break;
                    }
                case emFileCategory.Sample:
                    {
                        List<clsSubtractSample> arrSample = new List<clsSubtractSample>();
                        arrSample.Clear();
                        if (sFile.Length > 0)
                        {
                            string sPath = "";
                            sPath = clsCommonUtil.chkPathEnd(txtOutput.Text.Trim());

                            clsSubtractSample cSample = new clsSubtractSample();
                            cSample.Id = arrSample.Count;
                            cSample.File = sFile;
                            cSample.Output = sPath + clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(sFile)) + CLS_SETUP.SubtractFileExtension;
                            cSample.Conc = dConc;
                            cSample.Multi = dMulti;
                            arrSample.Add(cSample);
                        }
                        this.m_cSubtraction.Samples = arrSample.ToArray();

                        break;
                    }
            }
        }
        /// <summary>
        /// Fills in whichever half of a counter entry is missing. Number "2" with no file gives
        /// CounterFiles[1]. A file with no number gives its 1-based position formatted "{0:00}",
        /// for example "02". The result is true only when both end up non-empty. When both are
        /// given, they are left unchanged and not checked against each other.
        /// </summary>
        private bool getCounterFileInfoToArray(ref string retNo, ref string retFile)
        {
            bool bRet = false;

            if (retFile.Length == 0 && retNo.Length > 0)
            {
                int iNo = -1;
                if (int.TryParse(retNo, out iNo))
                {
                    if (iNo > 0 && iNo <= CounterFiles.Count)
                    {
                        retFile = CounterFiles[iNo - 1];
                    }
                }
            }

            if (retFile.Length > 0 && retNo.Length == 0)
            {
                int iIdx = System.Array.IndexOf(CounterFiles.ToArray(), retFile);
                if (iIdx >= 0)
                {
                    retNo = string.Format("{0:00}", iIdx + 1);
                }
            }

            if (retFile.Length > 0 && retNo.Length > 0)
            {
                bRet = true;
            }

            return bRet;
        }
        /// <summary>
        /// Completes the category's counter number and file in place. retChange is true only when
        /// one of them actually changed, so callers broadcast only real changes.
        /// </summary>
        private bool entryCounterFile(ref bool retChange, ref clsCategoryDataInfo retCategory)
        {
            bool bRet = false;
            retChange = false;

            string sNo = retCategory.CounterNo;
            string sFile = retCategory.CounterFile;

            if (getCounterFileInfoToArray(ref sNo, ref sFile))
            {
                if (!sNo.Equals(retCategory.CounterNo) || !sFile.Equals(retCategory.CounterFile))
                {
                    retCategory.CounterNo = sNo;
                    retCategory.CounterFile = sFile;
                    retChange = true;
                }

                bRet = true;
            }

            return bRet;
        }
        /// <summary>
        /// Opens the image picker at the folder of the first current file, or with no folder when
        /// there are none. On OK it replaces the category's files and reports a change; on cancel
        /// the category is untouched.
        /// </summary>
        private bool entryImageFile(ref bool retChange, ref clsCategoryDataInfo retCat)
        {
            bool bRet = false;
            retChange = false;

            List<string> retFiles = new List<string>();
            string sPath = "";
            if (retCat.Files != null && retCat.Files.Length > 0)
            {
                if (retCat.Files[0].Length > 0)
                {
                    sPath = clsCommonUtil.getDirectoryName(retCat.Files[0]);
                }
            }

            bRet = entryCategoryFile(retCat.Category, sPath, retCat.Files, true, ref retFiles);
            if (bRet)
            {
                retCat.setFile(retFiles.ToArray());
                retChange = true;
            }

            return bRet;
        }
        /// <summary>
        /// Modal picker filtered by the detector image extension, seeded with the current files. On
        /// OK, retFiles receives the dialog's list. On cancel it keeps the current files and false
        /// is returned. The dialog is disposed in both cases.
        /// </summary>
        private bool entryCategoryFile(emFileCategory emCat, string sPath, string[] arrFiles, bool bPathChange, ref List<string> retFiles)
        {
            bool bRet = false;
            retFiles.Clear();

            if (arrFiles != null && arrFiles.Length > 0)
            {
                retFiles = new List<string>(arrFiles);
            }

            string[] arrExtFilter = {this.m_stCalibrationDetector.sImgExtension};

            fmFileList frmDlg = new fmFileList(this.CLS_LOG, emDatType.Abs, this.FORM_MAIN.COLOR_BACKGROUND, sPath, arrExtFilter, m_bDebug, bPathChange);
            string sCat = emCat.ToString();
            frmDlg.Text = sCat + " image file select";
            frmDlg.fSetInitOther(retFiles);

            DialogResult dRet = frmDlg.ShowDialog(this);
            if (dRet == DialogResult.OK)
            {
                retFiles = new List<string>(frmDlg.ARR_LIST_ENTRY);
                bRet = true;
            }
            frmDlg.Dispose();
            frmDlg = null;

            return bRet;
        }
        /// <summary>
        /// Phi = 1 - Conc*PSV/1000, the formula shown on label77. With Conc 5 and PSV 0.734:
        /// 5*0.734 = 3.67, divided by 1000 gives 0.00367, and Phi is 0.99633.
        /// </summary>
        private double getPhi(double dConc, double dPsv)
        {
            double dRet = 0;

            double dDub = dConc * dPsv;
            double dPhi = dDub / 1000.0;
            dRet = 1 - dPhi;

            return dRet;
        }

        /// <summary>
        /// Gathers every row's no-file entries into one list for the information panel. Every row
        /// must have category data.
        /// </summary>
        private string[] getNoCounterFileListCategoryAll()
        {
            List<string> arrRet = new List<string>();
            clsCategoryDataInfo cCat = null;

            for (int i = 0; i < CATEGORY_COUNT; i++)
            {
                cCat = getCategoryDataToDgvRow(i);
                if (cCat.NoFiles.Length > 0)
                {
                    arrRet.AddRange(cCat.NoFiles);
                }
            }

            return arrRet.ToArray();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="iIndex"></param>
        /// <returns></returns>
        /// <remarks>
        /// 0：I0、
        /// 1：I1、
        /// </remarks>
        private double getAverage(int iIndex)
        {
            double dRet = double.NaN;
            int iMChIdx = -1;

            if (iIndex == 0)
            {
                iMChIdx = m_stCategoryAverage.iCol0Index;
            }
            else if (iIndex == 1)
            {
                iMChIdx = m_stCategoryAverage.iCol1Index;
            }

            dRet = CategoryData.DarkData.ChAve.getCh(iMChIdx).dCh;
            dRet = Math.Round(dRet, 0);

            return dRet;
        }
        /// <summary>
        /// Turns a 1-based counter number into its path. Anything unparsable or out of range gives
        /// "".
        /// </summary>
        private string getCounterFile(string sNo)
        {
            string sRet = "";

            int iIdx = -1;

            if (int.TryParse(sNo, out iIdx))
            {
                iIdx -= 1;
                if (iIdx >= 0 && iIdx < CounterFiles.Count)
                {
                    sRet = CounterFiles[iIdx];
                }
            }

            return sRet;
        }
        /// <summary>
        /// DATファイル選択ダイアログ
        /// </summary>
        /// <param name="sPath"></param>
        /// <param name="bMulti"></param>
        /// <param name="retFiles"></param>
        /// <param name="retErr"></param>
        /// <returns></returns>
        private bool getDatFileToDialogBox(string sPath, bool bMulti, ref string[] retFiles, ref string retErr)
        {
            bool bRet = false;
            string sType = "dat file(*.dat)|*.dat";
            retFiles = null;

            bRet = selectFile(sType, sPath, bMulti, ref retFiles);

            return bRet;
        }
        /// <summary>
        /// Shows an open-file dialog that requires existing files. Exceptions are logged and give
        /// false. The dialog is disposed in finally whether or not it succeeded.
        /// </summary>
        private bool selectFile(string filter, string path, bool multi, ref string[] retFiles)
        {
            OpenFileDialog ofdFile = new OpenFileDialog();
            bool ret = false;
            try
            {
                ofdFile.Filter = filter;
                ofdFile.Title = "select the file.";
                ofdFile.Multiselect = multi;
                if (path.Length > 0)
                {
                    ofdFile.InitialDirectory = path;
                }
                ofdFile.CheckFileExists = true;
                ofdFile.CheckPathExists = true;

                if (ofdFile.ShowDialog() == DialogResult.OK)
                {
                    ret = true;
                    retFiles = ofdFile.FileNames;
                }
            }
            catch (Exception eEI)
            {
                string sMsg = "Err selectFile: " + eEI.Message;
                CLS_LOG.HandleMessage(sMsg, true, true, true);
            }
            finally
            {
                if (ofdFile != null)
                {
                    ofdFile.Dispose();
                    ofdFile = null;
                }
            }

            return ret;
        }
        /// <summary>
        /// Log lines for averaging: counter files, facility and column ids, then one line per
        /// category that holds image files. The sample line comes from m_cCategorySample.
        /// </summary>
        private void setAveragingLog(ref List<string> retArrLog)
        {
            retArrLog.Clear();

            string sInfo = "";

            retArrLog.Add("Subtract_2 Averaging.");
            retArrLog.Add(" - CounterFile:");
            for (int i = 0; i < this.m_stCategoryAverage.arrCounterFile.Length; i++)
            {
                retArrLog.Add(" -- " + m_stCategoryAverage.arrCounterFile[i]);
            }
            retArrLog.Add(" - FacislityID: " + this.m_stCategoryAverage.sFacilityId);
            retArrLog.Add(" - I0ID: " + this.m_stCategoryAverage.sCol0Id + " I1ID:" + this.m_stCategoryAverage.sCol1Id);
            if (CategoryData.DarkData != null && CategoryData.DarkData.Files.Length > 0)
            {
                sInfo = " - " + CategoryData.DarkData.getIdAlphabetStr(true) + " " + CategoryData.DarkData.getCategoryStr(false, false);
                sInfo += " Image: " + clsCommonUtil.getFileNumStr(CategoryData.DarkData.Files.Length) + ".";
                retArrLog.Add(sInfo);
            }
            if (CategoryData.AirData != null && CategoryData.AirData.Files.Length > 0)
            {
                sInfo = " - " + CategoryData.AirData.getIdAlphabetStr(true) + " " + CategoryData.AirData.getCategoryStr(false, false);
                sInfo += " Image: " + clsCommonUtil.getFileNumStr(CategoryData.AirData.Files.Length) + ".";
                retArrLog.Add(sInfo);
            }
            if (CategoryData.CellData != null && CategoryData.CellData.Files.Length > 0)
            {
                sInfo = " - " + CategoryData.CellData.getIdAlphabetStr(true) + " " + CategoryData.CellData.getCategoryStr(false, false);
                sInfo += " Image: " + clsCommonUtil.getFileNumStr(CategoryData.CellData.Files.Length) + ".";
                retArrLog.Add(sInfo);
            }
            if (CategoryData.BackgroundData != null && CategoryData.BackgroundData.Files.Length > 0)
            {
                sInfo = " - " + CategoryData.BackgroundData.getIdAlphabetStr(true) + " " + CategoryData.BackgroundData.getCategoryStr(false, false);
                sInfo += " Image: " + clsCommonUtil.getFileNumStr(CategoryData.BackgroundData.Files.Length) + ".";
                retArrLog.Add(sInfo);
            }
            if (this.m_cCategorySample != null)
            {
                clsCategoryDataInfo cCat = this.m_cCategorySample;
                if (cCat.Files.Length > 0)
                {
                    sInfo = " - " + cCat.getIdAlphabetStr(true) + " " + cCat.getCategoryStr(false, false);
                    sInfo += " Image: " + clsCommonUtil.getFileNumStr(cCat.Files.Length) + ".";
                    retArrLog.Add(sInfo);
                }
            }
        }

        /// <summary>
        /// 平均処理 プロセス
        /// </summary>
        /// <returns></returns>
        private bool prcAverage()
        {
            bool ret = true;
            string errMsg = "";

            CLS_LOG.WriteOneLine("-->> Subtract2 Averaging Start.", true);

            fmProgress f = new fmProgress("", bwAverage_DoWork);
            f.Text = "Average";
            DialogResult rt = f.ShowDialog(this);

            if (rt == DialogResult.Cancel)
            {
                errMsg = "Processing was interrupted.";
                ret = false;
            }
            else if (rt == DialogResult.Abort)
            {
                errMsg = f.ErrMsg;
                ret = false;
            }
            f.Dispose();

            if (!ret)
            {
                clsCommonUtil.showMsg(errMsg, 0);
                CLS_LOG.WriteOneLine("Err prcAverage.", true);
            }

            CLS_LOG.WriteOneLine("<<-- Subtract2 Averaging End.", true);

            return ret;
        }
        /// <summary>
        /// 減算処理 プロセス 
        /// </summary>
        /// <returns></returns>
        private bool prcSubtract()
        {
            bool ret = true;
            string errMsg = "";

            CLS_LOG.WriteOneLine("-->> Subtraction_2 Start.", true);

            fmProgress f = new fmProgress("", bwSubtraction_DoWork);
            f.Text = "Subtraction";
            DialogResult rt = f.ShowDialog(this);

            if (rt == DialogResult.Cancel)
            {
                errMsg = "Subtracting was interrupted.";
                ret = false;
            }
            else if (rt == DialogResult.Abort)
            {
                errMsg = f.ErrMsg;
                ret = false;
            }
            f.Dispose();

            if (!ret)
            {
                clsCommonUtil.showMsg(errMsg, 0);
                CLS_LOG.WriteOneLine("Err prcSubtraction.", true);
            }

            CLS_LOG.WriteOneLine("<<-- Subtraction_2 End.", true);

            return ret;
        }

        /// <summary>
        /// 計算処理
        /// </summary>
        /// <returns></returns>
        private bool funcCategoryAverageData(object sender, DoWorkEventArgs e, bool bCell, string[] arrCounterFile, clsFacility cFacility, clsCounterFile cCount0, clsCounterFile cCount1)
        {
            bool bRet = false;
            string sDate = "";
            BackgroundWorker bgWorker = (BackgroundWorker)sender;

            #region 中断チェック
            if (!clsGuiUtil.checkRunProcCancel(bgWorker, e))
            {
                return bRet;
            }
            #endregion

            // Progress text uses tab-separated tags; <max> sets the step count to 5, one per row.
            sDate = "<max>" + ((int)emCategoryRow.Count).ToString() + "\t<cap>Category Processing...\t<vis>\t<percent>";
            bgWorker.ReportProgress(0, sDate);

            if (!this.CategoryData.checkFacility())
            {
                this.CategoryData.setFacility(cFacility);
            }
            this.CategoryData.setCounterFileInfo(arrCounterFile);

            //カウンタファイルが設定されているカテゴリは、平均化情報を更新
            clsCategoryDataInfo cCategory = CategoryData.getCategoryDataInfo(emFileCategory.Dark);
            // Categories without a counter file are left as they are.
            if (cCategory.CounterFile.Length > 0)
            {
                CategoryData.setCategoryDataInfo(emFileCategory.Dark, cCategory, 0);
            }
            cCategory = CategoryData.getCategoryDataInfo(emFileCategory.Air);
            if (cCategory.CounterFile.Length > 0)
            {
                CategoryData.setCategoryDataInfo(emFileCategory.Air, cCategory, 0);
            }
            cCategory = CategoryData.getCategoryDataInfo(emFileCategory.Cell);
            if (cCategory.CounterFile.Length > 0)
            {
                CategoryData.setCategoryDataInfo(emFileCategory.Cell, cCategory, 0);
            }
            cCategory = CategoryData.getCategoryDataInfo(emFileCategory.Background);
            if (cCategory.CounterFile.Length > 0)
            {
                CategoryData.setCategoryDataInfo(emFileCategory.Background, cCategory, 0);
            }

            cCategory = this.m_cCategorySample;
            if (cCategory.CounterFile.Length > 0)
            {
                CategoryData.setCategoryDataInfo(emFileCategory.Sample, cCategory, 0);
            }

            sDate = "<cap>Category Process Done !\t<vis>\t<percent>";
            bgWorker.ReportProgress(5, sDate);

            bRet = true;

            return bRet;
        }
        /// <summary>
        /// Average計算
        /// </summary>
        /// <returns></returns>
        private bool funcAverage(object sender, DoWorkEventArgs e)
        {
            bool bRet = false;
            BackgroundWorker bgWorker = (BackgroundWorker)sender;
            string sLog = "";
            string sDate = "";


            List<clsPlotParam> arrPlotInfo = new List<clsPlotParam>();

            sDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " -->> Subtract_2 Averaging start.";
            Console.WriteLine(sDate);

            List<string> arrCounterFile = new List<string>();

            bool bCell = false;
            if (this.m_cSubtraction.Cell.File.Length > 0)
            {
                bCell = true;
            }

            #region 中断チェック
            if (!clsGuiUtil.checkRunProcCancel(bgWorker, e))
            {
                return bRet;
            }
            #endregion
            sLog = "<cap>CounterFile load...";
            bgWorker.ReportProgress(0, sLog);

            clsFacility cFacility = null;
            if (!this.CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(this.m_stCategoryAverage.sFacilityId, emFacilitySearch.Id, ref cFacility))
            {
                e.Cancel = true;
                return bRet;
            }

            clsCounterFile cCount0 = null;
            clsCounterFile cCount1 = null;

            if (!this.CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(this.m_stCategoryAverage.sCol0Id, emCounterFileSearch.Id, ref cCount0))
            {
                e.Cancel = true;
                return bRet;
            }
            if (!this.CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(this.m_stCategoryAverage.sCol1Id, emCounterFileSearch.Id, ref cCount1))
            {
                e.Cancel = true;
                return bRet;
            }

            bRet = funcCategoryAverageData(sender, e, bCell, this.CounterFiles.ToArray(), cFacility, cCount0, cCount1);
            if (!bRet)
            {
                e.Cancel = true;
                return bRet;
            }

            sDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " <<-- Subtract_2 Averaging End.";
            Console.WriteLine(sDate);

            sLog = "<cap>All Complete !\t<vis>";
            bgWorker.ReportProgress(5, sLog);
            System.Threading.Thread.Sleep(250);

            bRet = true;

            return bRet;
        }
        /// <summary>
        /// 減算＆結果ファイル 作成
        /// </summary>
        /// <returns></returns>
        private bool funcSubtract(object sender, DoWorkEventArgs e)
        {
            bool bRet = false;
            BackgroundWorker bgWorker = (BackgroundWorker)sender;
            string sLog = "";
            string sDate = "";

            List<string> arrCounterFile = new List<string>();
            List<clsPlotParam> arrPlotInfo = new List<clsPlotParam>();

            arrCounterFile.Clear();
            sDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " --> Subtraction_2 Start";
            Console.WriteLine(sDate);


            // Channel indexes of the I0 and I1 columns, used for every transmittance and category
            // result below.
            int iI0 = CategoryData.getIndexToFacilityColName(m_cSubtraction.ColCounter0.Name);
            int iI1 = CategoryData.getIndexToFacilityColName(m_cSubtraction.ColCounter1.Name);

            //平均化
            bool bCell = false;
            if (this.m_cSubtraction.Cell.File.Length > 0)
            {
                bCell = true;
            }
            if (!funcCategoryAverageData(sender, e, 
                                            bCell, 
                                            this.CounterFiles.ToArray(), 
                                            this.m_cSubtraction.Facility, 
                                            this.m_cSubtraction.ColCounter0, 
                                            this.m_cSubtraction.ColCounter1))
            {
                e.Cancel = true;
                return bRet;
            }

            #region 減算
            clsSubtractCondition2Info cSubCond = new clsSubtractCondition2Info();

            clsSubtractFileInfo cCellInfo = null;
            clsSubtractFileInfo cBackgroundInfo = null;

            //Cell
            if (bCell)
            {
                // Cell data is loaded into a temporary condition and cloned. An empty Data array
                // cancels the run because there would be nothing to subtract.
                sLog = "<cap>CellFile Loading...\t";
                bgWorker.ReportProgress(0, sLog);
                cSubCond.setCell(this.m_cSubtraction.Cell.File, this.m_cSubtraction.Cell.Multi);
                if (cSubCond.Cell.Data.Length == 0)
                {
                    cSubCond = null;
                    e.Cancel = true;
                    return bRet;
                }
                else
                {
                    cCellInfo = (clsSubtractFileInfo)cSubCond.Cell.Clone();
                }
            }
            //Background
            sLog = "<cap>BackgroundFile Loading...\t";
            // The background is always required. Its clone is kept, and its OutputType becomes the
            // base type passed to clsSubtract2Func.
            bgWorker.ReportProgress(0, sLog);
            cSubCond.setBackground(this.m_cSubtraction.Background.File, this.m_cSubtraction.Background.Multi);
            if (cSubCond.Background.Data.Length == 0)
            {
                cSubCond = null;
                e.Cancel = true;
                return bRet;
            }
            cBackgroundInfo = (clsSubtractFileInfo)cSubCond.Background.Clone();
            cSubCond = null;

            #region 中断チェック
            if (!clsGuiUtil.checkRunProcCancel(bgWorker, e))
            {
                return bRet;
            }
            #endregion

            sLog = "<cap>Subtracting...\t";
            bgWorker.ReportProgress(0, sLog);
            // Error list is cleared here so it holds only this run's samples.
            m_arrSubtractSampeErr.Clear();

            clsSubtract2Func cSubFnc = null;
            {
                cSubFnc = new clsSubtract2Func(m_cSubtraction.ConversionFactorType,
                                                  cBackgroundInfo.OutputType,
                                                  this.m_cSubtraction.ConversionFactor,
                                                  this.m_cSubtraction.PsvFlg,
                                                  this.m_cSubtraction.Psv,
                                                  this.m_cSubtraction.Phi);
                cSubFnc.Background = cBackgroundInfo.Clone();
                // Without a cell, its transmittance is passed as 0 and UseCell is false.
                cSubFnc.TransmittanceBack = CategoryData.getTransmittance(emFileCategory.Background, iI0, iI1);
                if (cCellInfo != null)
                {
                    cSubFnc.UseCell = true;
                    cSubFnc.Cell = cCellInfo.Clone();
                    cSubFnc.TransmittanceCell = CategoryData.getTransmittance(emFileCategory.Cell, iI0, iI1);
                }
                else
                {
                    cSubFnc.UseCell = false;
                    cSubFnc.TransmittanceCell = 0.0;
                }
                double dSamTra = 0;
                dSamTra = CategoryData.getTransmittance(this.m_cCategorySample, iI0, iI1);

                #region 減算処理
                // A sample whose error message reads "The number of data is different." is
                // recorded and nothing is written for it, even when subtractSample returns true. A
                // sample with any other error writes nothing and is not recorded.
                if (cSubFnc.subtractSample(m_cSubtraction.Samples[0].File, m_cSubtraction.Samples[0].Conc, m_cSubtraction.Samples[0].Multi, dSamTra))
                {
                    if (cSubFnc.ErrMsg.Equals("The number of data is different."))
                    {
                        m_arrSubtractSampeErr.Add(m_cSubtraction.Samples[0].File);
                    }
                    else
                    {
                        #region 結果出力
                        // Output carries the conditions (cell and background with Conc -1, the
                        // sample with its Conc), PSV, Phi, output type and factor, the data, the
                        // facility and columns, and each category's result and transmittance. The
                        // Cell entries are added only when a cell is used.
                        clsOutputSubtract2 cOut = new clsOutputSubtract2(FORM_MAIN.AppName, FORM_MAIN.Version);
                        cOut.setCategoryCondition(emFileCategory.Cell, this.m_cSubtraction.Cell.File, this.m_cSubtraction.Cell.Multi, -1);
                        cOut.setCategoryCondition(emFileCategory.Background, this.m_cSubtraction.Background.File, this.m_cSubtraction.Background.Multi, -1);
                        cOut.setCategoryCondition(emFileCategory.Sample, m_cSubtraction.Samples[0].File, m_cSubtraction.Samples[0].Multi, m_cSubtraction.Samples[0].Conc);
                        cOut.PSV = this.m_cSubtraction.Psv;
                        cOut.Phi = this.m_cSubtraction.Phi;
                        cOut.OutputType = cSubFnc.Sample.OutputType;
                        cOut.CalbrationFactor = this.m_cSubtraction.ConversionFactor;
                        cOut.setOutputFile(this.m_cSubtraction.Output, m_cSubtraction.Samples[0].File);
                        cOut.setData(cSubFnc.Data);

                        cOut.setFacilityInfo(this.m_cSubtraction.Facility.Id, this.m_cSubtraction.Facility.Name);
                        cOut.setColInfo(true, this.m_cSubtraction.ColCounter0.Id, this.m_cSubtraction.ColCounter0.Name);
                        cOut.setColInfo(false, this.m_cSubtraction.ColCounter1.Id, this.m_cSubtraction.ColCounter1.Name);

                        stCategoryOutputResult cOutRst = CategoryData.getOutputCategoryResult(emFileCategory.Dark, iI0, iI1);
                        cOut.setOutputCategoryResult(emFileCategory.Dark, cOutRst, 0);
                        cOutRst = CategoryData.getOutputCategoryResult(emFileCategory.Air, iI0, iI1);
                        cOut.setOutputCategoryResult(emFileCategory.Air, cOutRst, 0);
                        cOut.TransmittanceAir = CategoryData.getTransmittance(emFileCategory.Air, iI0, iI1);
                        if (bCell)
                        {
                            cOutRst = CategoryData.getOutputCategoryResult(emFileCategory.Cell, iI0, iI1);
                            cOut.setOutputCategoryResult(emFileCategory.Cell, cOutRst, 0);
                            cOut.TransmittanceCell = CategoryData.getTransmittance(emFileCategory.Cell, iI0, iI1);
                        }
                        cOutRst = CategoryData.getOutputCategoryResult(emFileCategory.Background, iI0, iI1);
                        cOut.setOutputCategoryResult(emFileCategory.Background, cOutRst, 0);
                        cOut.TransmittanceBackground = CategoryData.getTransmittance(emFileCategory.Background, iI0, iI1);

                        cOutRst = CategoryData.getOutputCategoryResult(this.m_cCategorySample, iI0, iI1);
                        cOut.setOutputCategoryResult(emFileCategory.Sample, cOutRst, 0);
                        cOut.TransmittanceSample = dSamTra;

                        bRet = cOut.outputData();

                        cOut = null;
                        if (!bRet)
                        {
                            e.Cancel = true;
                            return bRet;
                        }
                        #endregion

                        #region Plotグラフ用判定処理
                        // All five rows are flagged so that dgvCategory_Set shows their averages
                        // and transmittances once the grid is redrawn with bDef false.
                        this.m_arrDgvRowResultVisible = new bool[] { true , true , true , true , true };

                        //プロットデータを取得
                        arrPlotInfo = new List<clsPlotParam>();
                        string sColT = "";
                        string sColV = "";
                        // Reads the new output file into plot parameters. Plot data is reset only
                        // when a value column was found, and parameters are set only when there
                        // are any.
                        UCL_PLOT.setPlotFile(m_cSubtraction.Samples[0].Output, ref arrPlotInfo, ref sColT, ref sColV);
                        if (sColV.Length > 0)
                        {
                            UCL_PLOT.initPlotData();
                        }
                        //グラフに表示するデータのヘッダー情報設定
                        if (arrPlotInfo.Count > 0)
                        {
                            UCL_PLOT.setPlotDataParam(arrPlotInfo.ToArray());
                        }

                        //Excerpt時にValueのコンボボックスに表示する、項目情報を設定
                        if (UCL_PLOT.checkExcerptValueType(emPlotType.Subtract))
                        {
                            UCL_PLOT.setExcerptPlotParam();
                        }
                        #endregion
                    }
                }
                else
                {
                    if (cSubFnc.ErrMsg.Equals("The number of data is different."))
                    {
                        m_arrSubtractSampeErr.Add(m_cSubtraction.Samples[0].File);
                    }
                }
                #endregion
            }
            cSubFnc = null;

            sLog = "<cap>All Complete!";
            // Final progress is reported as the sample count, followed by a short pause.
            bgWorker.ReportProgress(m_cSubtraction.Samples.Length, sLog);
            System.Threading.Thread.Sleep(250);
            #endregion


            bRet = true;
            return bRet;
        }
        /// <summary>
        /// Fills m_cSubtraction from the stored config. Cell and background stay as they are when
        /// the config has none. The facility is looked up by id, and the counter columns only when
        /// that lookup succeeds and their ids are non-empty.
        /// </summary>
        private void setConditionToConfig()
        {

            this.m_cSubtraction.Output = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub2OutputFolder;

            bool bPsvFlg = false;
            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.UsePsv > 0)
            {
                bPsvFlg = true;
            }
            this.m_cSubtraction.PsvFlg = bPsvFlg;
            this.m_cSubtraction.Psv = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Psv;
            this.m_cSubtraction.Phi = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Phi;

            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell != null)
            {
                this.m_cSubtraction.Cell = new clsSubtractFileInfo(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.File,
                                                                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.Conc,
                                                                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.Multi);
            }
            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background != null)
            {
                this.m_cSubtraction.Background = new clsSubtractFileInfo(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.File,
                                                                        CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.Conc,
                                                                        CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.Multi);
            }

            this.m_cSubtraction.ConversionFactor = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor;
            this.m_cSubtraction.ConversionFactorType = (emAbsBaseType)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType;

            //Facilityに情報設定
            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId.Length > 0)
            {
                //クラス生成して、CountFileも作る
                clsFacility cFacility = null;
                if (CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId, emFacilitySearch.Id, ref cFacility))
                {
                    this.m_cSubtraction.Facility = cFacility;
                    clsCounterFile cCount = null;
                    if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col0.Length > 0)
                    {
                        if (CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col0, emCounterFileSearch.Id, ref cCount))
                        {
                            this.m_cSubtraction.ColCounter0 = cCount;
                        }
                    }
                    cCount = null;
                    if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col1.Length > 0)
                    {
                        if (CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col1, emCounterFileSearch.Id, ref cCount))
                        {
                            this.m_cSubtraction.ColCounter1 = cCount;
                        }
                    }
                }
            }

            // Stored counter file paths are copied into the condition, but not into CounterFiles.
            if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles != null && CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count > 0)
            {
                List<string> arrNo = new List<string>();
                for (int i = 0; i < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count; i++)
                {
                    arrNo.Add(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles[i].File);
                }
                m_cSubtraction.setCounterFiles(arrNo.ToArray());
            }
        }

        #region クリックイベント
        /// <summary>
        /// 出力先規定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOutputFileBrowse_Click(object sender, EventArgs e)
        {
            string sRet = "";
            clsGuiUtil.selectFolder(this.txtOutput.Text.Trim(), ref sRet);
            this.txtOutput.Text = sRet;
            this.txtOutput.Focus();
        }
        /// <summary>
        /// カテゴリファイル清算
        /// </summary>
        private void btnCategoryClear_Click(object sender, EventArgs e)
        {
            DialogResult dRet = clsCommonUtil.showMsg("Clear data all?", 3);

            if (dRet == DialogResult.No)
            {
                return;
            }

            clsCategoryDataInfo cCategory = null;
            clsCategoryDataInfo c = null;
            for (int i = 0; i < CATEGORY_COUNT; i++)
            {
                cCategory = getCategoryDataToDgvRow(i);
                c = new clsCategoryDataInfo(null);
                c.Id = cCategory.Id;
                c.Category = cCategory.Category;
                if (cCategory.Category.Equals(emFileCategory.Sample))
                {
                    this.m_cCategorySample = c;
                }
                else
                {
                    this.CategoryData.setCategoryDataInfo(cCategory.Category, c, 0);
                }
            }
            this.m_arrDgvRowEnable = new bool[] { true, true, true, true, true };
            this.m_arrDgvRowResultVisible = new bool[(int)emCategoryRow.Count];

            setCategoryDataAndSendMainForm("", 1.0, emFileCategory.Cell);
            setCategoryDataAndSendMainForm("", 1.0, emFileCategory.Background);
            setCategoryDataAndSendMainForm("", 1.0, emFileCategory.Sample);

            clsGuiUtil.BeginUpdate(this.dgvCategory);
            this.dgvCategory_SetAll(true);
            this.dgvCategory_SetEnable();
            clsGuiUtil.EndUpdate(this.dgvCategory);

            lstImageFile.Items.Clear();
            clsGuiUtil.lblFileNum_SetText(lblImageFileNum, this.lstImageFile.Left + this.lstImageFile.Width, 0, true);

            clsGuiUtil.dgv_ClearSelection(this.dgvCategory);
            Refresh();
        }
        /// <summary>
        /// カテゴリファイル削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCategoryDelete_Click(object sender, EventArgs e)
        {
            if (this.m_iBeforeEnterIndex >= 0)
            {
                if (this.m_arrDgvRowEnable[this.m_iBeforeEnterIndex])
                {
                    int iRow = this.m_iBeforeEnterIndex;
                    if (iRow < 0 || iRow >= 5)
                    {
                        return;
                    }

                    clsCategoryDataInfo cCategory = null;
                    cCategory = getCategoryDataToDgvRow(iRow);

                    string sCat;
                    sCat = cCategory.getCategoryStr(false, false);

                    string sDelMsg = "Detelte the [" + sCat + "] data?";
                    DialogResult dRet = clsCommonUtil.showMsg(sDelMsg, 3);

                    if (dRet == DialogResult.No)
                    {
                        return;
                    }

                    this.CategoryData.initCategoryDataInfo(cCategory.Category, 0);
                    cCategory = this.CategoryData.getCategoryDataInfo(cCategory.Category);

                    dgvCategory_Set(iRow, cCategory, true);

                    this.lstImageFile.Items.Clear();
                    clsGuiUtil.lblFileNum_SetText(lblImageFileNum, this.lstImageFile, 0, true);

                    Refresh();
                }
            }
        }
        /// <summary>
        /// カテゴリファイル清算
        /// </summary>
        /// <param name="e"></param>
        private void btnCategoryFileClear_Click(object sender, EventArgs e)
        {
            Button cBtn = (Button)sender;
            emFileCategory emCat = emFileCategory.None;
            DataGridView cDgv = null;

            string sCat = "";
            string sMsg = "";

            switch (cBtn.Name)
            {
                case "btnCellFileClear":
                    {
                        emCat = emFileCategory.Cell;
                        cDgv = dgvCellFile;
                        break;
                    }
                case "btnBackgroundFileClear":
                    {
                        emCat = emFileCategory.Background;
                        cDgv = dgvBackgroundFile;
                        break;
                    }
                case "btnSampleFileClear":
                    {
                        emCat = emFileCategory.Sample;
                        cDgv = dgvSampleFile;
                        break;
                    }
            }

            sCat = CategoryData.getCategoryStr(emCat, false, false);

            if (cDgv == null)
            {
                return;
            }
            if (cDgv.Rows.Count == 0)
            {
                return;
            }

            sMsg = sCat + " file clear?";
            DialogResult dRet = clsCommonUtil.showMsg(sMsg, 3);

            if (dRet == DialogResult.Yes)
            {
                switch (emCat)
                {
                    case emFileCategory.Cell:
                        {
                            m_cSubtraction.setCell("", 0);
                            break;
                        }
                    case emFileCategory.Background:
                        {
                            m_cSubtraction.setBackground("", 0);
                            break;
                        }
                    case emFileCategory.Sample:
                        {
                            m_cSubtraction.Samples = null;
                            break;
                        }
                }

                setCategoryDataAndSendMainForm("", 0, emCat);

            }
        }
        /// <summary>
        /// セルファイル・バックグラウンドファイル・サンプルファイル選択
        /// </summary>
        /// <param name="e"></param>
        private void btnCategoryFileBrowse_Click(object sender, EventArgs e)
        {
            Button cBtn = (Button)sender;
            string sErr = "";
            string[] arrFile = null;
            string sPath = "";
            emFileCategory emCat = emFileCategory.None;

            if (getDatFileToDialogBox(sPath, false, ref arrFile, ref sErr))
            {
                switch (cBtn.Name)
                {
                    case "btnCellFileBrowse":
                        {
                            emCat = emFileCategory.Cell;
                            break;
                        }
                    case "btnBackgroundFileBrowse":
                        {
                            emCat = emFileCategory.Background;
                            break;
                        }
                    case "btnSampleFileBrowse":
                        {
                            if (this.m_cSubtraction.Samples != null && this.m_cSubtraction.Samples.Length > 0)
                            {
                                this.m_cSubtraction.Samples = null;
                            }

                            emCat = emFileCategory.Sample;
                            break;
                        }
                }

                setCategoryDataAndSendMainForm(arrFile[0], 1.0, emCat);
            }
        }
        /// <summary>
        /// カウンタファイル選択
        /// </summary>
        /// <param name="e"></param>
        private void btnCounterFile_Click(object sender, EventArgs e)
        {
            string sExt = "";
            if (cmbFacility.SelectedIndex == -1)
            {
                string sErr = "Please select the Facility.";
                clsCommonUtil.showMsg(sErr, 0);
                return;
            }
            else
            {
                clsFacility fct = new clsFacility();
                if (!CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(cmbFacility.SelectedItem.ToString(), emFacilitySearch.Name, ref fct))
                {
                    return;
                }
                sExt = fct.Extension;
            }

            fmCounterFile fm = new fmCounterFile(sExt,
                                                    this.CounterFiles.ToArray(),
                                                    this.FORM_MAIN.COLOR_BACKGROUND,
                                                    m_bDebug);
            fm.Text = "Counter file select";
            DialogResult dRet = fm.ShowDialog(this);
            if (dRet == DialogResult.OK)
            {
                FORM_MAIN.fSendCounterFileToOtherControl(fm.CounterFiles, emTabMainIndex.Subtract_2);
                this.dgvCategory_CounterFileSet();
            }
            fm.Dispose();
            fm = null;
        }


        /// <summary>
        /// 平均化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAverage_Click(object sender, EventArgs e)
        {
            List<string> arrLog = new List<string>();
            string sErr = "";

            #region 押下条件チェック
            if (!checkAverageEntry(ref sErr))
            {
                clsCommonUtil.showMsg(sErr, 0);
                return;
            }
            DialogResult dRet = clsCommonUtil.showMsg("Averaging?", 3);

            if (dRet == DialogResult.No)
            {
                return;
            }
            Refresh();
            #endregion

            if (!setAverageInfo())
            {
                clsCommonUtil.showMsg("Err: setAverageInfo", 0);
                return;
            }
            FORM_MAIN.fSetStatuslbl("Averaging...");
            arrLog.Clear();

            clsGuiUtil.dgv_ClearSelection(dgvCategory);
            setAveragingLog(ref arrLog);
            CLS_LOG.Write(arrLog.ToArray(), true);

            FORM_MAIN.fLockBtn(false, false);
            if (prcAverage())
            {
                clsGuiUtil.BeginUpdate(this.dgvCategory);
                this.dgvCategory_SetAll(false);
                clsGuiUtil.EndUpdate(this.dgvCategory);

                Refresh();
                string[] arrNo = getNoCounterFileListCategoryAll();
                if (arrNo.Length > 0)
                {
                    FORM_MAIN.fSetInformation(emInformationMode.CounterFile, "", arrNo);
                    setClearNoCounterFileListCategoryAll();
                }
            }
            FORM_MAIN.fLockBtn(true, false);

            FORM_MAIN.fSetStatusDone();
        }
        /// <summary>
        /// 減算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubtract_Click(object sender, EventArgs e)
        {
            #region 押下条件チェック
            string sErr = "";
            if (!checkSubtractEntry(ref sErr))
            {
                clsCommonUtil.showMsg(sErr, 0);
                return;
            }

            string sMsg = "Do you want to start the Subtraction process?";
            DialogResult dRet = clsCommonUtil.showMsg(sMsg, 3);

            if (dRet == DialogResult.No)
            {
                return;
            }
            #endregion

            setSubtraction2Data();

            FORM_MAIN.fSetStatuslbl("Subtraction...");
            this.m_arrDgvRowResultVisible = new bool[(int)emCategoryRow.Count];
            this.dgvCategory_SetAll(true);

            List<string> arrLog = new List<string>();
            arrLog.Clear();
            setSubtractionLog(ref arrLog);

            CLS_LOG.Write(arrLog.ToArray(), true);

            FORM_MAIN.fLockBtn(false, false);
            Refresh();
            if (prcSubtract())
            {
                //最低限実行は正常に終了している
                //Config情報を更新
                this.setConfigToCondition();

                // Plot colours and the file list are refreshed from the plot tab's current
                // selection.
                UCL_PLOT.setPlotColor();
                UCL_PLOT.drawPlotFileList(UCL_PLOT.PlotTabSelectIndex, false);

                clsGuiUtil.BeginUpdate(this.dgvCategory);
                this.dgvCategory_SetAll(false);
                clsGuiUtil.EndUpdate(this.dgvCategory);
                string[] arrNo = getNoCounterFileListCategoryAll();

                if (arrNo.Length > 0)
                {
                    FORM_MAIN.fSetInformation(emInformationMode.CounterFile, "", arrNo);
                    setClearNoCounterFileListCategoryAll();
                }

                FORM_MAIN.fSetInformation(emInformationMode.Subtraction, "", m_arrSubtractSampeErr.ToArray());
            }

            FORM_MAIN.fLockBtn(true, false);
            FORM_MAIN.fSetStatusDone();
        }
        #endregion


        #region ...
        /// <summary>
        /// Works out whether the category's row should be enabled. Only an existing .dat file is
        /// inspected, and the row stays enabled for any other file or an empty path. Its result
        /// flag is reset. The file and the derived category are then broadcast; the category is
        /// null unless the file is an average .dat. This method does not itself fill the file grid
        /// or m_cSubtraction.
        /// </summary>
        private void setCategoryDataAndSendMainForm(string sFile, double dMulti, emFileCategory emCat)
        {
            bool bEnable = true;
            bool bResult = false;

            int iRow = -1;
            switch (emCat)
            {
                case emFileCategory.Cell:
                    {
                        iRow = (int)emCategoryRow.Cell;
                        break;
                    }
                case emFileCategory.Background:
                    {
                        iRow = (int)emCategoryRow.Background;
                        break;
                    }
                case emFileCategory.Sample:
                    {
                        iRow = (int)emCategoryRow.Sample;
                        break;
                    }
            }

            clsCategoryDataInfo cCat = null;
            if (sFile.Length > 0)
            {
                if (clsCommonUtil.chkFileExists(sFile))
                {
                    if (clsCommonUtil.checkFileExtension(sFile, EXTENSION_DAT))
                    {
                        string sErr = "";
                        bEnable = checkCategoryDataEnableRow(sFile, emCat, ref cCat, ref sErr);
                        if (sErr.Length > 0)
                        {
                            clsCommonUtil.showMsg(sErr, 0);
                        }
                    }
                }
            }
            else
            {
                //指定ファイルが未設定の場合
                bEnable = true;
            }

            this.m_arrDgvRowEnable[iRow] = bEnable;
            this.m_arrDgvRowResultVisible[iRow] = bResult;

            FORM_MAIN.fSendCategoryFileToOtherControl(sFile, dMulti, emCat, emTabMainIndex.Subtract_2);

            FORM_MAIN.fSendCategoryDataToOtherControl(cCat, emTabMainIndex.Subtract_2);
        }
        /// <summary>
        /// Keeps m_cSubtraction's Multi in step with column 4 of the cell and background grids. The
        /// update happens only when the grid's path still matches the stored file and the value
        /// differs. Text that does not parse becomes 0. The handler does nothing during autorun.
        /// </summary>
        private void dgvCategoryFile_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            #region 自動実行中は無視
            if (this.CLS_SETUP.AUTORUN_ON)
            {
                return;
            }
            #endregion

            DataGridView cDgv = (DataGridView)sender;
            if (cDgv.CurrentCell == null)
            {
                return;
            }

            if (e.ColumnIndex == 4)
            {
                double dCurr = 0;
                double.TryParse(cDgv.CurrentCell.Value.ToString(), out dCurr);

                string sFile = cDgv.Rows[e.RowIndex].Cells[2].Value.ToString();
                switch (cDgv.Name)
                {
                    case "dgvCellFile":
                        {
                            if (m_cSubtraction.Cell.File.Equals(sFile)
                                && m_cSubtraction.Cell.Multi != dCurr)
                            {
                                System.Console.WriteLine("Cell Bef:[Multi]=" + m_cSubtraction.Cell.Multi.ToString() + "->" + dCurr.ToString());
                                this.m_cSubtraction.setCell(m_cSubtraction.Cell.File, dCurr);
                            }
                            break;
                        }
                    case "dgvBackgroundFile":
                        {
                            if (m_cSubtraction.Background.File.Equals(sFile)
                                && m_cSubtraction.Background.Multi != dCurr)
                            {
                                System.Console.WriteLine("Bk Bef:[Multi]=" + m_cSubtraction.Background.Multi.ToString() + "->" + dCurr.ToString());
                                this.m_cSubtraction.setBackground(m_cSubtraction.Background.File, dCurr);
                            }
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Accepts one dropped file per grid. More than one shows a message, and a non-.dat file is
        /// listed as invalid. Dropping the path already shown does nothing; a new .dat is broadcast
        /// for the grid's category with Multi 1. The handler does nothing during autorun.
        /// </summary>
        private void dgvCategoryFile_DragDrop(object sender, DragEventArgs e)
        {
            #region 自動実行中は無視
            if (this.CLS_SETUP.AUTORUN_ON)
            {
                return;
            }
            #endregion

            DataGridView cDgv = (DataGridView)sender;
            emFileCategory emCat = emFileCategory.None;

            List<string> arrAddFile = new List<string>();
            arrAddFile.Clear();

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                if (files.Length > 1)
                {
                    clsCommonUtil.showMsg("Multiple file has been specified.", 0);
                    return;
                }

                string sArryCat = "";
                foreach (string file in files)
                {
                    if (clsCommonUtil.checkFileExtension(file, EXTENSION_DAT))
                    {
                        string sOrg = "";
                        if (cDgv.Rows.Count > 0)
                        {
                            if (cDgv.Rows[0].Cells[2].Value != null)
                            {
                                sOrg = cDgv.Rows[0].Cells[2].Value.ToString();
                            }
                        }
                        if (sOrg.Equals(file))
                        {

                        }
                        else
                        {
                            switch (cDgv.Name)
                            {
                                case "dgvCellFile":
                                    {
                                        emCat = emFileCategory.Cell;
                                        break;
                                    }
                                case "dgvBackgroundFile":
                                    {
                                        emCat = emFileCategory.Background;
                                        break;
                                    }
                                case "dgvSampleFile":
                                    {
                                        emCat = emFileCategory.Sample;
                                        break;
                                    }
                            }
                            setCategoryDataAndSendMainForm(file, 1.0, emCat);
                        }
                    }
                    else
                    {
                        sArryCat += "- " + file + "\r\n";
                    }
                }

                if (sArryCat.Length > 0)
                {
                    clsCommonUtil.showMsg("Invalid file has been selected.\r\n\r\n" + sArryCat, 0);
                }
            }
        }


        /// <summary>
        /// Clears the grid and adds one row when a file is set: hidden id "000", unit icon, path,
        /// Conc and Multi. Conc is "---" for cell and background and has three decimals for the
        /// sample. cSub.Cell and cSub.Background must not be null when their grid is filled.
        /// </summary>
        private void dgvCategoryFile_Set(DataGridView dgv, emFileCategory emCat, clsSubtractCondition2Info cSub)
        {
            clsGuiUtil.dgv_Clear(dgv);

            #region EditParam情報設定
            string sAbsPath = "";
            string sMulti = "";
            string sDummy = "";
            string sConc = "";
            emProcessUnit emUnit = emProcessUnit.None;
            Bitmap cIcon;

            switch (emCat)
            {
                case emFileCategory.Cell:
                    {
                        sAbsPath = cSub.Cell.File;
                        sDummy = DEF_STR;
                        double dDum = cSub.Cell.Multi;
                        sMulti = dDum.ToString(clsCommonUtil.getFormatToString(3));
                        break;
                    }
                case emFileCategory.Background:
                    {
                        sAbsPath = cSub.Background.File;
                        sDummy = DEF_STR;
                        double dDum = cSub.Background.Multi;
                        sMulti = dDum.ToString(clsCommonUtil.getFormatToString(3));
                        break;
                    }
                case emFileCategory.Sample:
                    {
                        if (cSub.Samples != null && cSub.Samples.Length > 0)
                        {
                            sAbsPath = cSub.Samples[0].File;
                            double dDum = cSub.Samples[0].Conc;
                            sDummy = dDum.ToString(clsCommonUtil.getFormatToString(3));
                            sMulti = cSub.Samples[0].Multi.ToString(clsCommonUtil.getFormatToString(3));
                        }
                        break;
                    }
            }
            cIcon = new Bitmap(13, 13);
            if (sAbsPath.Length > 0)
            {
                emUnit = clsDatUtil.getUnitToDatFile(sAbsPath);
                cIcon = FORM_MAIN.fGetUnitIcon(cIcon, emUnit);
                dgv.Rows.Add();
                dgv.Rows[0].Cells[0].Value = "000";
                dgv.Rows[0].Cells[1].Value = cIcon;
                dgv.Rows[0].Cells[2].Value = sAbsPath;
                dgv.Rows[0].Cells[3].Value = sDummy;
                dgv.Rows[0].Cells[4].Value = sMulti;
            }
            #endregion
        }
        /// <summary>
        /// Creates the five empty category rows in emCategoryRow order with no visible selection
        /// colour.
        /// </summary>
        private void dgvCategory_Init()
        {
            clsGuiUtil.BeginUpdate(this.dgvCategory);
            clsGuiUtil.dgv_Clear(this.dgvCategory);

            this.dgvCategory.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvCategory.DefaultCellStyle.SelectionBackColor = Color.Transparent;
            dgvCategory.DefaultCellStyle.SelectionForeColor = Color.Black;

            for (int i = 0; i < CATEGORY_COUNT; i++)
            {
                this.dgvCategory.Rows.Add();
            }
            clsGuiUtil.EndUpdate(this.dgvCategory);
        }
        /// <summary>
        /// Opens the image picker for the row's category. On OK it redraws the row and lists its
        /// files, then broadcasts the category.
        /// </summary>
        private void dgvCategoryColButton_Click(int iIndex)
        {
            bool bRet = false;
            bool bChange = false;
            clsCategoryDataInfo cCategory = getCategoryDataToDgvRow(iIndex);

            if (cCategory != null)
            {
                bRet = entryImageFile(ref bChange, ref cCategory);
                if (bChange)
                {
                    if (cCategory.Equals(emFileCategory.Sample))
                    {
                        this.m_cCategorySample = cCategory.Clone();
                        cCategory = null;
                    }
                }
                else
                {
                    cCategory = null;
                }

                if (bRet)
                {
                    dgvCategory_Set(iIndex, cCategory, true);

                    clsGuiUtil.lstFile_SetItem(lstImageFile, cCategory.Files, true);
                    clsGuiUtil.lblFileNum_SetText(lblImageFileNum, this.lstImageFile, cCategory.Files.Length, false);
                }
            }
            FORM_MAIN.fSendCategoryDataToOtherControl(cCategory, emTabMainIndex.Subtract_2);
        }
        private void dgvCategory_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }
        /// <summary>
        /// Remembers the current row and shows its image files. With no category data, the label
        /// gets its alternate (true) form and a count of zero.
        /// </summary>
        void dgvCategory_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.dgvCategory.CurrentCell != null)
            {
                lstImageFile.Items.Clear();
                int iIdx = dgvCategory.CurrentCell.RowIndex;
                m_iBeforeEnterIndex = iIdx;

                clsCategoryDataInfo cCat = null;
                cCat = getCategoryDataToDgvRow(iIdx);

                bool bTyb = true;
                int iNum = 0;
                if (cCat != null)
                {
                    bTyb = false;
                    if (cCat.Files != null)
                    {
                        iNum = cCat.Files.Length;
                        clsGuiUtil.lstFile_SetItem(lstImageFile, cCat.Files, true);
                    }
                }
                
                clsGuiUtil.lblFileNum_SetText(lblImageFileNum,
                    this.lstImageFile.Left + this.lstImageFile.Width, iNum, bTyb);
            }
        }

        /// <summary>
        /// Only clicks on the Entry button column (1) of an enabled row open the picker, and only
        /// when a detector extension is set.
        /// </summary>
        void dgvCategory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView c = (DataGridView)sender;
            int iRow = e.RowIndex;

            if (e.ColumnIndex == 1 && iRow >= 0)
            {
                if (this.m_arrDgvRowEnable[iRow])
                {
                    string sErr = "";
                    if (!checkAddCategoryFile(ref sErr))
                    {
                        clsCommonUtil.showMsg(sErr, 0);
                        return;
                    }
                    dgvCategoryColButton_Click(iRow); 
                }
            }
        }
        /// <summary>
        /// Runs only while this tab is selected. A new counter number recolours the cell, clears
        /// the category's counter file so entryCounterFile resolves it from the number, and
        /// broadcasts the category only if something changed. Empty values and "---" are skipped.
        /// </summary>
        private void dgvCategory_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.FORM_MAIN.SelectTabIndex != ((int)emTabMainIndex.Subtract_2))
            {
                return;
            }
            System.Console.WriteLine("-->Sub2.dgvCategory_CellValueChanged()");

            int iChk = (int)emCategoryColumn.CounterFile;
            if (e.ColumnIndex == iChk)
            {
                clsGuiUtil.dgv_setBackColorToValue(dgvCategory[e.ColumnIndex, e.RowIndex],
                    Color.White,
                    this.FORM_MAIN.COLOR_DGV_COUNTER_NON);

                if (dgvCategory.Rows[e.RowIndex].Cells[iChk].Value != null)
                {
                    string sNo = dgvCategory.Rows[e.RowIndex].Cells[iChk].Value.ToString();
                    if (sNo.Length > 0 && !sNo.Equals(DEF_STR))
                    {
                        bool bChange = false;
                        clsCategoryDataInfo cCat = getCategoryDataToDgvRow(e.RowIndex);
                        cCat.CounterNo = sNo;
                        cCat.CounterFile = "";
                        if (entryCounterFile(ref bChange, ref cCat))
                        {
                            if (bChange)
                            {
                                FORM_MAIN.fSendCategoryDataToOtherControl(cCat, emTabMainIndex.Subtract_2);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Writes one row. The Dark row shows its own I0 and I1 channel averages. Other rows show
        /// an average and transmittance only when bDef is false, the row's result flag is set and
        /// the row has image files. Computed values are right-aligned and "---" stays centred.
        /// col1, col2, col3 and col0 hold the alignment of I0, I1, Average and Transmittance.
        /// </summary>
        private void dgvCategory_Set(int iRowIdx, clsCategoryDataInfo cCategory, bool bDef = false)
        {
            if (iRowIdx < 0 || iRowIdx >= this.dgvCategory.Rows.Count)
            {
                return;
            }

            string sCat = DEF_STR;
            string sCnt = DEF_STR;
            string sI0 = DEF_STR;
            string sI1 = DEF_STR;
            string sAve = DEF_STR;
            string sTra = DEF_STR;
            string sNo = "";

            int col0 = (int)DataGridViewContentAlignment.MiddleCenter;
            int col1 = col0;
            int col2 = col0;
            int col3 = col0;

            sCat = cCategory.getCategoryStr(false, true);
            sCnt = cCategory.FileCount.ToString();
            if (cCategory.CounterNo.Length > 0)
            {
                sNo = cCategory.CounterNo;
            }

            int iI0MChIdx = -1;
            int iI1MChIdx = -1;
            // Channel indexes stay -1 when a column combo has no selection.
            if (this.cmbColI0.SelectedIndex != -1)
            {
                iI0MChIdx = this.CategoryData.getIndexToFacilityColName(cmbColI0.SelectedItem.ToString());
            }
            if (this.cmbColI1.SelectedIndex != -1)
            {
                iI1MChIdx = this.CategoryData.getIndexToFacilityColName(cmbColI1.SelectedItem.ToString());
            }

            if (cCategory.Category.Equals(emFileCategory.Dark))
            {
                if (cCategory.Files != null && cCategory.Files.Length > 0)
                {
                    double dCh0 = -1;
                    double dCh1 = -1;
                    if (cCategory.ChAve != null)
                    {
                        dCh0 = cCategory.ChAve.getCh(iI0MChIdx).dCh;
                        if (dCh0 >= 0)
                        {
                            // "#0" rounds to a whole number, so 1234.6 shows as "1235". A negative
                            // channel value keeps "---".
                            sI0 = dCh0.ToString("#0");
                            col1 = (int)DataGridViewContentAlignment.MiddleRight;
                        }
                        dCh1 = cCategory.ChAve.getCh(iI1MChIdx).dCh;
                        if (dCh1 >= 0)
                        {
                            sI1 = dCh1.ToString("#0");
                            col2 = (int)DataGridViewContentAlignment.MiddleRight;
                        }
                    }
                }
            }
            else
            {
                if (cCategory.FileCount > 0)
                {
                    if (!bDef)
                    {
                        if (this.m_arrDgvRowResultVisible[iRowIdx])
                        {
                            double dAve = cCategory.getAverageCh(this.CategoryData.DarkData, iI0MChIdx, iI1MChIdx);
                            if (dAve >= 0)
                            {
                                sAve = dAve.ToString(clsCommonUtil.getFormatToString(3));
                                col3 = (int)DataGridViewContentAlignment.MiddleRight;
                                // A NaN transmittance keeps "---" even when the average is shown.
                                double dTra = CategoryData.getTransmittance(cCategory, iI0MChIdx, iI1MChIdx);
                                if (!double.IsNaN(dTra))
                                {
                                    sTra = dTra.ToString(clsCommonUtil.getFormatToString(5));
                                    col0 = (int)DataGridViewContentAlignment.MiddleRight;
                                }
                            }
                        }
                    }
                }
            }

            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Button].Value = "Entry";
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Category].Value = sCat;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Category].ReadOnly = true;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.FileNum].Value = sCnt;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.FileNum].ReadOnly = true;
            
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I0].Value = sI0;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I0].Style.Alignment = (DataGridViewContentAlignment)col1;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I0].ReadOnly = true;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I1].Value = sI1;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I1].Style.Alignment = (DataGridViewContentAlignment)col2;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.I1].ReadOnly = true;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Average].Value = sAve;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Average].Style.Alignment = (DataGridViewContentAlignment)col3;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Average].ReadOnly = true;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Transmittance].Value = sTra;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Transmittance].Style.Alignment = (DataGridViewContentAlignment)col0;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.Transmittance].ReadOnly = true;
            this.dgvCategory.Rows[iRowIdx].Cells[(int)emCategoryColumn.CounterFile].Value = sNo;
        }


        /// <summary>
        /// Colours one row as enabled or greyed and makes it read-only when disabled. The counter
        /// cell's back colour also depends on whether a number is chosen: an empty cell gets
        /// COLOR_DGV_COUNTER_NON when enabled.
        /// </summary>
        private void dgvCategory_SetEnable(int iRow, bool bEnable)
        {
            System.Drawing.Color enableBackColor = System.Drawing.SystemColors.Window;
            System.Drawing.Color enableFaceColor = System.Drawing.SystemColors.Control;
            System.Drawing.Color unableFaceColor = System.Drawing.SystemColors.ButtonFace;
            System.Drawing.Color enableForeColor = System.Drawing.SystemColors.WindowText;
            System.Drawing.Color col = System.Drawing.Color.Empty;
            System.Drawing.Color unableFaceColorSkip = System.Drawing.Color.Empty;

            if (bEnable == false)
            {
                enableBackColor = System.Drawing.SystemColors.Control;
                enableFaceColor = System.Drawing.SystemColors.ControlLight;
                unableFaceColor = System.Drawing.SystemColors.ScrollBar;
                enableForeColor = System.Drawing.SystemColors.GrayText;
            }

            col = this.FORM_MAIN.COLOR_DGV_COUNTER_NON;
            unableFaceColorSkip = System.Drawing.SystemColors.ScrollBar;

            this.dgvCategory.Rows[iRow].ReadOnly = !bEnable;

            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Category].Style.BackColor = enableBackColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Category].Style.ForeColor = enableForeColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Button].Style.BackColor = unableFaceColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Button].Style.ForeColor = enableForeColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.FileNum].Style.BackColor = enableBackColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.FileNum].Style.ForeColor = enableForeColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.I0].Style.BackColor = enableBackColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.I0].Style.ForeColor = enableForeColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.I1].Style.BackColor = enableBackColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.I1].Style.ForeColor = enableForeColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Average].Style.BackColor = enableBackColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Average].Style.ForeColor = enableForeColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Transmittance].Style.BackColor = enableBackColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.Transmittance].Style.ForeColor = enableForeColor;
            this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile].Style.ForeColor = enableForeColor;

            if (dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile].Value != null)
            {
                string sDummy = dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile].Value.ToString();
                if (sDummy.Length > 0)
                {
                    col = System.Drawing.SystemColors.Window;
                    unableFaceColorSkip = System.Drawing.SystemColors.Control;
                }
            }

            clsGuiUtil.dgv_setBackColorToEnabled(this.dgvCategory.Rows[iRow].Cells[(int)emCategoryColumn.CounterFile],
                bEnable, col, unableFaceColorSkip);
        }
        /// <summary>
        /// Enables or disables the whole category grid, recolouring its background, grid lines and
        /// headers before the per-row colours.
        /// </summary>
        private void dgvCategory_SetEnable(bool bEnable)
        {
            System.Drawing.Color enableBackColor = System.Drawing.SystemColors.Window;
            System.Drawing.Color enableFaceColor = System.Drawing.SystemColors.Control;
            System.Drawing.Color unableFaceColor = System.Drawing.SystemColors.ButtonFace;
            System.Drawing.Color enableForeColor = System.Drawing.SystemColors.WindowText;
            System.Drawing.Color col = System.Drawing.Color.Empty;
            System.Drawing.Color unableFaceColorSkip = System.Drawing.Color.Empty;

            if (bEnable == false)
            {
                enableBackColor = System.Drawing.SystemColors.Control;
                enableFaceColor = System.Drawing.SystemColors.ControlLight;
                unableFaceColor = System.Drawing.SystemColors.ScrollBar;
                enableForeColor = System.Drawing.SystemColors.GrayText;
            }

            col = this.FORM_MAIN.COLOR_DGV_COUNTER_NON;
            unableFaceColorSkip = System.Drawing.SystemColors.ScrollBar;

            this.dgvCategory.Enabled = bEnable;
            this.dgvCategory.EnableHeadersVisualStyles = false;
            this.dgvCategory.BackgroundColor = enableBackColor;
            this.dgvCategory.GridColor = enableFaceColor;
            this.dgvCategory.ColumnHeadersDefaultCellStyle.BackColor = enableBackColor;
            this.dgvCategory.ColumnHeadersDefaultCellStyle.ForeColor = enableForeColor;

            dgvCategory_SetEnable(0, bEnable);
            dgvCategory_SetEnable(1, bEnable);
            dgvCategory_SetEnable(2, bEnable);
            dgvCategory_SetEnable(3, bEnable);
        }
        /// <summary>
        /// Applies each row's flag from m_arrDgvRowEnable.
        /// </summary>
        private void dgvCategory_SetEnable()
        {
            for (int i = 0; i < this.dgvCategory.Rows.Count; i++)
            {
                dgvCategory_SetEnable(i, this.m_arrDgvRowEnable[i]);
            }
        }
        /// <summary>
        /// Redraws every row from its category data; bDef true hides averages and transmittances.
        /// </summary>
        private void dgvCategory_SetAll(bool bDef = false)
        {
            clsCategoryDataInfo cCategory = null;

            clsGuiUtil.BeginUpdate(this.dgvCategory);
            for (int i = 0; i < this.dgvCategory.Rows.Count; i++)
            {
                cCategory = getCategoryDataToDgvRow(i);
                // Creates and stores a missing category so later code can rely on every row having
                // data; the sample row's goes to m_cCategorySample, as CategoryData keeps none.
                if (cCategory == null)
                {
                    emFileCategory emCat = getFileCategoryToDgvRow(i);
                    cCategory = new clsCategoryDataInfo(emCat);
                    this.CategoryData.setCategoryDataInfo(emCat, cCategory, 0);
                    if (emCat.Equals(emFileCategory.Sample))
                    {
                        this.m_cCategorySample = cCategory;
                    }
                }
                dgvCategory_Set(i, cCategory, bDef);
            }
            clsGuiUtil.EndUpdate(this.dgvCategory);
        }
        /// <summary>
        /// Empties every row's counter choice.
        /// </summary>
        private void dgvCategory_ConterFileClear()
        {
            for (int i = 0; i < this.dgvCategory.Rows.Count; i++)
            {
                this.dgvCategory.Rows[i].Cells[(int)emCategoryColumn.CounterFile].Value = "";
            }
        }
        /// <summary>
        /// Rebuilds the counter combo items in every row from the current CounterFiles.
        /// </summary>
        private void dgvCategory_CounterFileSet()
        {
            string[] arrNo = clsGuiUtil.getCounterCmbItemArr(CounterFiles.ToArray());

            clsGuiUtil.dgv_setCmbItem(this.dgvCategory,
                                    arrNo,
                                    (int)emCategoryColumn.CounterFile,
                                    "CounterFile",
                                    75,
                                    this.FORM_MAIN.COLOR_DGV_COUNTER_NON);
        }
        /// <summary>
        /// Highlights the current cell in the editable columns: Conc (3) and Multi (4) for the
        /// sample grid, and only Multi for the cell and background grids, whose Conc is read-only.
        /// </summary>
        private void dgvEdit_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            int iEditColM = 3;
            int iEditColC = 4;

            switch (dgv.Name)
            {
                case "dgvCellFile":
                case "dgvBackgroundFile":
                    {
                        iEditColM = -1;
                        break;
                    }
            }
            if (dgv[e.ColumnIndex, e.RowIndex].Equals(dgv.CurrentCell))
            {
                if (dgv.CurrentCell.ColumnIndex == iEditColM
                    || dgv.CurrentCell.ColumnIndex == iEditColC)
                {
                    e.CellStyle.SelectionBackColor = Color.LemonChiffon;
                    e.CellStyle.SelectionForeColor = Color.Black;
                }
            }
        }
        /// <summary>
        /// Rounds an edited Conc or Multi to three decimals before it is stored. "1.23456" becomes
        /// Math.Round(1234.56)/1000 = 1.235. Text that does not parse is stored as 0.
        /// </summary>
        private void dgvEdit_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            int iEditColM = 3;
            int iEditColC = 4;

            switch (dgv.Name)
            {
                case "dgvCellFile":
                case "dgvBackgroundFile":
                    {
                        iEditColM = -1;
                        break;
                    }
            }

            if (dgv.Columns[e.ColumnIndex].Index == iEditColM || dgv.Columns[e.ColumnIndex].Index == iEditColC)
            {
                double dVal = 0;
                double.TryParse(e.Value.ToString(), out dVal);
                dVal = Math.Round(dVal * 1000.0) / 1000.0;
                string sVal = dVal.ToString(clsCommonUtil.getFormatToString(3));
                e.Value = sVal;
                e.ParsingApplied = true;
            }
        }

        /// <summary>
        /// The grid reuses its text editing control, so the key filter is removed before it is
        /// added. Without that it would be attached once more per edit. Only the Conc and Multi
        /// columns get the filter.
        /// </summary>
        private void dgvFile_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dgv = (DataGridView)sender;
                FORM_MAIN.DG_EDIT = dgv;

                DataGridViewTextBoxEditingControl tb =
                        (DataGridViewTextBoxEditingControl)e.Control;
                tb.KeyDown -= dgTextBox_KeyDown;

                if (dgv.CurrentCell.OwningColumn.Index == 3 || dgv.CurrentCell.OwningColumn.Index == 4)
                {
                    tb.KeyDown += dgTextBox_KeyDown;
                }
            }
        }

        /// <summary>
        /// Key filter for Conc and Multi edits. Allowed are digits (48-57 on the main row, 96-105
        /// on the keypad), backspace, delete, decimal point, minus, arrows, Home and End. With Ctrl
        /// only C and V pass, and with Shift only Home, End, Left and Right. Any other key sets
        /// Handled.
        /// </summary>
        private void dgTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            bool bHandle = false;

            if ((e.Modifiers & Keys.Control) == Keys.Control)
            {
                if (e.KeyCode != Keys.C && e.KeyCode != Keys.V)
                {
                    bHandle = true;
                }
            }
            else if ((e.Modifiers & Keys.Shift) == Keys.Shift)
            {
                if (e.KeyCode != Keys.Home &&
                        e.KeyCode != Keys.End &&
                        e.KeyCode != Keys.Left &&
                        e.KeyCode != Keys.Right)
                {
                    bHandle = true;
                }
            }
            else if (((int)e.KeyCode < 48 || (int)e.KeyCode > 57) && 
                    ((int)e.KeyCode < 96 || (int)e.KeyCode > 105))
            {
                if (e.KeyCode != Keys.Back &&
                        e.KeyCode != Keys.Decimal &&
                        e.KeyCode != Keys.Subtract &&
                        e.KeyCode != Keys.OemPeriod &&
                        e.KeyCode != Keys.OemMinus &&
                        e.KeyCode != Keys.Delete &&
                        e.KeyCode != Keys.Left &&
                        e.KeyCode != Keys.Right &&
                        e.KeyCode != Keys.Home &&
                        e.KeyCode != Keys.End
                        )
                {
                    bHandle = true;
                }
            }
            e.Handled = bHandle;
        }
        /// <summary>
        /// Stores the sample Conc before editing so the value-changed handler can tell whether it
        /// changed. An unparsable value stores -1.
        /// </summary>
        private void dgvSampleFile_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvSampleFile.Rows.Count != 1)
            {
                return;
            }

            if (e.ColumnIndex == 3)
            {
                if (!double.TryParse(dgvSampleFile.Rows[0].Cells[3].Value.ToString(), out m_dBeforeEnter))
                {
                    m_dBeforeEnter = -1;
                }
            }
        }
        /// <summary>
        /// When the sample Conc really changes, shows it and recomputes Phi with the current PSV.
        /// Conc 5 and PSV 0.734 show 5.000 and 0.99633.
        /// </summary>
        private void dgvSampleFile_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvSampleFile.Rows.Count != 1)
            {
                return;
            }

            if (e.ColumnIndex == 3)
            {
                double dDub = 0;
                if (double.TryParse(dgvSampleFile.Rows[0].Cells[3].Value.ToString(), out dDub))
                {
                    if (m_dBeforeEnter != dDub)
                    {
                        clsGuiUtil.lbl_SetTextDouble(this.lblConc, dDub, "0.000", false);
                        double dPsv = Decimal.ToDouble(ntbPsv.Value);
                        clsGuiUtil.lbl_SetTextDouble(this.lblPhi, getPhi(dDub, dPsv), "0.00000", false);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the PSV value on entry so ntbPsv_Leave can spot a change. Any other box stores
        /// NaN, which skips the comparison.
        /// </summary>
        private void ntbCheckValue_Enter(object sender, EventArgs e)
        {
            clsGuiUtil.control_Enter(sender, e);

            NumericUpDown n = (NumericUpDown)sender;
            switch (n.Name)
            {
                case "ntbPsv":
                case "ntbConversionFactor":
                    {
                        m_dBeforeEnter = Decimal.ToDouble(n.Value);
                        break;
                    }
                default:
                    {
                        m_dBeforeEnter = double.NaN;
                        break;
                    }
            }
        }
        /// <summary>
        /// On leaving PSV with a changed value, recomputes Phi from the sample grid's Conc, if
        /// there is a sample row with a parsable Conc.
        /// </summary>
        private void ntbPsv_Leave(object sender, EventArgs e)
        {
            clsGuiUtil.ntb_Leave(sender, e);

            double dDub = Decimal.ToDouble(ntbPsv.Value);
            if (!double.IsNaN(m_dBeforeEnter))
            {
                if (m_dBeforeEnter != dDub)
                {
                    double dConc = 0;
                    if (dgvSampleFile.Rows.Count > 0)
                    {
                        if (double.TryParse(dgvSampleFile.Rows[0].Cells[3].Value.ToString(), out dConc))
                        {
                            clsGuiUtil.lbl_SetTextDouble(this.lblPhi, getPhi(dConc, dDub), "0.00000", false);
                        }
                    }
                }
            }
        }
        #endregion

        #region 共通
        /// <summary>
        /// Broadcasts the facility only while this tab is selected. Selections applied from other
        /// tabs are then not sent back out.
        /// </summary>
        private void cmbFacility_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FORM_MAIN.SelectTabIndex != ((int)emTabMainIndex.Subtract_2))
            {
                return;
            }

            FORM_MAIN.fSendFacilityToOtherControl(cmbFacility.SelectedItem.ToString(), emTabMainIndex.Subtract_2);
        }
        /// <summary>
        /// Broadcasts the chosen column as flag 0 for I0 or 1 for I1, the same numbering
        /// recieveColToOtherControl expects.
        /// </summary>
        private void cmbCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox c = (ComboBox)sender;
            if (c.SelectedItem != null)
            {
                string sSel = c.SelectedItem.ToString();

                int iFlg = 0;
                if (c.Name.Equals("cmbColI1"))
                {
                    iFlg = 1;
                }
                FORM_MAIN.fSendColToOtherControl(iFlg, sSel, emTabMainIndex.Subtract_2);
            }
        }
        /// <summary>
        /// Enables the PSV panel or the factor box to match the radio that changed.
        /// </summary>
        private void rdbPsvFactor_CheckedChange(object sender, EventArgs e)
        {
            RadioButton o = (RadioButton)sender;

            Control cContol = null;
            switch (o.Name)
            {
                case "rdbUsePsv":
                    {
                        cContol = this.pnlUsePsv;
                        break;
                    }
                case "rdbUseFactor":
                    {
                        cContol = this.ntbFactor;
                        break;
                    }
            }
            clsGuiUtil.rdb_CheckedChanged(o, cContol);
        }

        /// <summary>
        /// 入力欄へのドラッグ＆ドロップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDir_DragDrop(object sender, DragEventArgs e)
        {
            TextBox t = (TextBox)sender;
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            clsGuiUtil.txtDir_DragDrop(t, files);
        }
        #endregion
    }
}

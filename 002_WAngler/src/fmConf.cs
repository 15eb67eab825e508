/*
 * Runs a modal settings dialog that edits the system configuration held in the shared clsSetup
 * object's CLS_CONF_PRC.SYSTEM_INFO. The constructor builds the controls, then fInit sets value
 * ranges, defaults, visibility and event handlers, and fLoad copies the stored SYSTEM_INFO values
 * into the controls. Save validates the entries, writes them back into SYSTEM_INFO with
 * fSetSystemConf, persists them through saveSystem and logs the result, while Cancel just closes.
 * A single CheckedChanged handler enables the panel that belongs to each option checkbox. Opening
 * and closing are each logged as one line through the shared clsLog.
 */
namespace WAngler
{
    using clsImgAggrPrj;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class fmConf : Form
    {
        /// <summary>
        /// Shared setup object whose CLS_CONF_PRC.SYSTEM_INFO is read by fLoad and changed in place
        /// by fSetSystemConf, so changes are visible to the caller's object even before they are
        /// persisted.
        /// </summary>
        private clsSetup CLS_SETUP;
        /// <summary>
        /// Log writer used for open, save and close lines; it is set to null in fmConf_FormClosing,
        /// so nothing may log through it after the form closes.
        /// </summary>
        private clsLog CLS_LOG;
        private IContainer components;
        private GroupBox grpMain;
        private GroupBox grpAveraging;
        private CheckBox ckbPrevSetting;
        private GroupBox grpSystem;
        private Label label1;
        private Button btnSave;
        private Label label2;
        private Panel pnlSysLog;
        private Button btnSysLogBrowse;
        private TextBox txtSysLogFolder;
        private Label lblSysLog;
        /// <summary>
        /// Fallback log folder, built in fInit as the startup folder plus "system\"; it is used
        /// whenever the folder text box is empty, on load, on browse and on save.
        /// </summary>
        private string DEF_SYSLOG_PATH = "";
        private Button btnCancel;
        private NumericUpDown ntbAutoCycle;
        private Label label4;
        private Label label3;
        private Label label5;
        private Panel pnlDelSysStart;
        private Label label7;
        private NumericUpDown ntbDelSys;
        private Label lblDelSysStart;
        private CheckBox ckbDelSysStart;
        private Label label8;
        private ToolTip ttpBtn;
        private Panel pnlLinkageAtsas;
        private Label label16;
        private Button btnAutorgPathBrowse;
        private TextBox txtAutorgPath;
        private Label lblLinkageAtsas;
        private CheckBox ckbLinkageAtsas;
        private GroupBox grpAnalysis;
        private Label lblGuiAnaMinPtFooter;
        private NumericUpDown ntbGuiAnaMinPt;
        private Label lblGuiAnaMinPtHeader;
        private Label label15;
        private NumericUpDown ntbAnaMaxPlot;
        private Label label17;
        private Label lblGuiAnaViewFormulaHeader;
        private NumericUpDown ntbGuiAnaViewMin;
        private Label lblGuiAnaViewRangeHeader;
        private NumericUpDown ntbGuiAnaViewMax;
        private Label lblGuiAnaViewMinus;
        private Panel pnlAdoptionData;
        private Label label6;
        private NumericUpDown ntbThreshold;
        private Label label9;
        private CheckBox ckbAdoptionData;
        private CheckBox ckbAdoptionDetail;
        private Panel pnlPrevSetting;
        private CheckBox ckbSettingCommon;
        private CheckBox ckbSettingAbsGc;
        private CheckBox ckbSettingAbsW;
        private CheckBox ckbSettingSubtract3;
        private CheckBox ckbSettingSubtract2;
        private CheckBox ckbSettingSubtract1;
        private CheckBox ckbSettingAveraging;
        private CheckBox ckbSettingAutorun;
        /// <summary>
        /// Order matters: InitializeComponent must create the controls before fInit sets their
        /// ranges, and fInit must run before fLoad because fLoad assigns values that only fit the
        /// ranges fInit sets.
        /// </summary>
        public fmConf(clsSetup cSetup, clsLog cLog)
        {
            InitializeComponent();
            this.CLS_SETUP = cSetup;
            this.CLS_LOG = cLog;
            // 0x3e8 is 1000 ms before a tooltip appears or reappears, and 0x2710 keeps it shown
            // for 10000 ms.
            this.ttpBtn.InitialDelay = 0x3e8;
            this.ttpBtn.ReshowDelay = 0x3e8;
            this.ttpBtn.AutoPopDelay = 0x2710;
            this.ttpBtn.ShowAlways = true;
            this.ttpBtn.SetToolTip(this.btnSysLogBrowse, "Browse");
            this.ttpBtn.SetToolTip(this.btnAutorgPathBrowse, "Browse");
            this.fInit();
            this.fLoad();
        }

        /// <summary>
        /// Collects every validation failure into retErr, one line each, instead of stopping at the
        /// first; for example an interval of 0 together with a checked, empty autorg path gives two
        /// lines and a false result.
        /// </summary>
        private bool fChkEntryData(ref string retErr)
        {
            retErr = "";
            bool flag = true;
            string txt = "";
            // The control has no decimal places and a minimum of 0, so 0 is the only rejected
            // interval.
            int num = (int)this.ntbAutoCycle.Value;
            if (num == 0)
            {
                retErr = retErr + "- Please enter a numbers greater than zero.[AutorunInterval]\r\n";
                flag = false;
            }
            if (this.ckbLinkageAtsas.Checked)
            {
                txt = this.txtAutorgPath.Text.Trim();
                if (txt.Length == 0)
                {
                    retErr = retErr + "- Please enter the \"autorg.exe\".[autorgPath]\r\n";
                    flag = false;
                }
            }
            double num2 = (double)this.ntbGuiAnaViewMin.Value;
            double num3 = (double)this.ntbGuiAnaViewMax.Value;
            // Equal bounds also fail, so the range must have positive width; with fLoad's defaults
            // of 0 and 0.005 the check passes.
            if (num3 <= num2)
            {
                retErr = retErr + "- Please enter the guinier graph range.\r\n";
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Builds the lines logged after a successful save from SYSTEM_INFO itself, so it shows the
        /// values fSetSystemConf stored rather than the raw control contents.
        /// </summary>
        private void fSetSystemConfLog(ref List<string> retArrLog)
        {
            retArrLog.Clear();
            string str = "";
            retArrLog.Add("Save SystemConfig parameters.");
            retArrLog.Add(" - SystemPath: " + this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogPath);
            str = "None.";
            // A zero flag or zero threshold is logged as "None." because fSetSystemConf stores 0
            // for any option whose checkbox was cleared.
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogDelFlg > 0)
            {
                int num = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogDelDays;
                str = num.ToString();
            }
            retArrLog.Add(" - RemoveLog: " + str);
            str = "None.";
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.PreviousSetting > 0)
            {
                str = "Save.";
            }
            retArrLog.Add(" - LastTime Setting: " + str);
            retArrLog.Add(" - AutorunInterval: " + this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutoCycle.ToString());
            str = "None.";
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AdoptionThreshold > 0.0)
            {
                str = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AdoptionThreshold.ToString(clsCommonUtil.getFormatToString(3));
            }
            retArrLog.Add(" - Data Adoption Threshold: " + str);
            // The autorg path line is omitted entirely when no path is stored.
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe.Length > 0)
            {
                retArrLog.Add(" - AutorgPath: " + this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe);
            }
            retArrLog.Add(" - AnalysisMaxPlot: " + this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AnalysisMaxPlot.ToString());
            retArrLog.Add(" - GuinierAnalysisMinPoints: " + this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierMinPt.ToString());
        }

        /// <summary>
        /// Sets ranges and neutral defaults before any stored value is loaded; the Checked=false
        /// assignments run before fInitEvent wires the handlers, so the panels are disabled here
        /// explicitly.
        /// </summary>
        private void fInit()
        {
            this.fSetTabIndex();
            this.txtSysLogFolder.Text = "";
            this.ckbPrevSetting.Checked = false;
            // chkPathEnd is applied to the startup path before "system\" is appended, and the
            // result is shown in brackets as the default location.
            this.DEF_SYSLOG_PATH = clsCommonUtil.chkPathEnd(Application.StartupPath);
            this.DEF_SYSLOG_PATH = this.DEF_SYSLOG_PATH + @"system\";
            this.lblSysLog.Text = "[" + this.DEF_SYSLOG_PATH + "]";
            // Each NumericUpDown gets its Maximum before its Value is set, since a Value outside
            // Minimum..Maximum is rejected by the control; the default Maximum of 100 would not
            // hold fLoad's default plot count of 300.
            this.ntbAutoCycle.Maximum = 0x7fffffff;
            this.ntbAutoCycle.Minimum = ((decimal) (0));
            this.ntbAutoCycle.DecimalPlaces = 0;
            this.ntbAutoCycle.Increment = ((decimal) (1));
            this.ntbAutoCycle.Value = ((decimal) (0));
            this.ntbDelSys.Maximum = 0x7fffffff;
            this.ntbDelSys.Minimum = ((decimal) (0));
            this.ntbDelSys.DecimalPlaces = 0;
            this.ntbDelSys.Increment = ((decimal) (1));
            this.ntbDelSys.Value = ((decimal) (0));
            this.ckbDelSysStart.Checked = false;
            this.pnlDelSysStart.Enabled = false;
            this.ckbLinkageAtsas.Checked = false;
            this.pnlLinkageAtsas.Enabled = false;
            this.txtAutorgPath.Text = "";
            this.ckbAdoptionData.Checked = false;
            this.ckbAdoptionDetail.Checked = false;
            this.pnlAdoptionData.Enabled = false;
            this.ntbAnaMaxPlot.Minimum = ((decimal) (1));
            this.ntbAnaMaxPlot.Maximum = 0x7fffffff;
            this.ntbAnaMaxPlot.DecimalPlaces = 0;
            this.ntbAnaMaxPlot.Increment = ((decimal) (1));
            this.ntbAnaMaxPlot.Value = ((decimal) (1));
            this.ntbGuiAnaMinPt.Minimum = ((decimal) (1));
            this.ntbGuiAnaMinPt.Maximum = 0x7fffffff;
            this.ntbGuiAnaMinPt.DecimalPlaces = 0;
            this.ntbGuiAnaMinPt.Increment = ((decimal) (1));
            this.ntbGuiAnaMinPt.Value = ((decimal) (1));
            this.ntbGuiAnaViewMin.Minimum = ((decimal) (0));
            // This decimal is decimal.MaxValue, so the guinier range has no practical upper limit;
            // the Increment below is 0.001 while 7 decimal places are shown.
            this.ntbGuiAnaViewMin.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
            this.ntbGuiAnaViewMin.DecimalPlaces = 7;
            this.ntbGuiAnaViewMin.Increment = new decimal(new int[] { 1, 0, 0, 0x30000 });
            this.ntbGuiAnaViewMin.Value = ((decimal) (0));
            this.ntbGuiAnaViewMax.Minimum = ((decimal) (0));
            this.ntbGuiAnaViewMax.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
            this.ntbGuiAnaViewMax.DecimalPlaces = 7;
            this.ntbGuiAnaViewMax.Increment = new decimal(new int[] { 1, 0, 0, 0x30000 });
            this.ntbGuiAnaViewMax.Value = ((decimal) (0));
            // Threshold runs from 0.001 to 1 in steps of 0.001, starting at 0.1, which matches
            // fLoad's default when no threshold is stored.
            this.ntbThreshold.Minimum = new decimal(new int[] { 1, 0, 0, 0x30000 });
            this.ntbThreshold.Maximum = ((decimal) (1));
            this.ntbThreshold.DecimalPlaces = 3;
            this.ntbThreshold.Increment = new decimal(new int[] { 1, 0, 0, 0x30000 });
            this.ntbThreshold.Value = new decimal(new int[] { 1, 0, 0, 0x10000 });
            // The ATSAS linkage row and the guinier minimum-point and view-range rows are hidden
            // and disabled, yet their values are still loaded, validated and saved.
            this.lblLinkageAtsas.Visible = false;
            this.ckbLinkageAtsas.Visible = false;
            this.ckbLinkageAtsas.Enabled = false;
            this.pnlLinkageAtsas.Visible = false;
            this.lblGuiAnaMinPtHeader.Visible = false;
            this.ntbGuiAnaMinPt.Visible = false;
            this.ntbGuiAnaMinPt.Enabled = false;
            this.lblGuiAnaMinPtFooter.Visible = false;
            this.lblGuiAnaViewRangeHeader.Visible = false;
            this.lblGuiAnaViewFormulaHeader.Visible = false;
            this.ntbGuiAnaViewMin.Visible = false;
            this.ntbGuiAnaViewMin.Enabled = false;
            this.lblGuiAnaViewMinus.Visible = false;
            this.ntbGuiAnaViewMax.Visible = false;
            this.ntbGuiAnaViewMax.Enabled = false;
            this.fInitEvent();
        }

        /// <summary>
        /// Wired after fInit's resets and before fLoad, so the Checked assignments in fLoad do fire
        /// ckb_CheckedChanged and enable the matching panels.
        /// </summary>
        private void fInitEvent()
        {
            this.ntbGuiAnaViewMax.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbGuiAnaViewMax.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.ntbGuiAnaViewMin.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbGuiAnaViewMin.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.ntbAnaMaxPlot.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbAnaMaxPlot.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.ntbGuiAnaMinPt.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbGuiAnaMinPt.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.ntbAutoCycle.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbAutoCycle.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.ntbDelSys.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbDelSys.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.ntbThreshold.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbThreshold.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.btnAutorgPathBrowse.Click += new EventHandler(this.btnAutorgPathBrowse_Click);
            this.btnSysLogBrowse.Click += new EventHandler(this.btnSysLogBrowse_Click);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.txtAutorgPath.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.txtAutorgPath.Leave += new EventHandler(clsGuiUtil.control_Leave);
            this.txtAutorgPath.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
            this.txtAutorgPath.DragDrop += new DragEventHandler(this.txtFile_DragDrop);
            this.txtSysLogFolder.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.txtSysLogFolder.Leave += new EventHandler(clsGuiUtil.control_Leave);
            this.txtSysLogFolder.DragEnter += new DragEventHandler(clsGuiUtil.control_DragEnter);
            this.txtSysLogFolder.DragDrop += new DragEventHandler(this.txtDir_DragDrop);
            this.ckbLinkageAtsas.CheckedChanged += new EventHandler(this.ckb_CheckedChanged);
            this.ckbDelSysStart.CheckedChanged += new EventHandler(this.ckb_CheckedChanged);
            this.ckbAdoptionData.CheckedChanged += new EventHandler(this.ckb_CheckedChanged);
            this.ckbPrevSetting.CheckedChanged += new EventHandler(this.ckb_CheckedChanged);
            this.FormClosing += new FormClosingEventHandler(this.fmConf_FormClosing);
        }

        /// <summary>
        /// Copies stored settings into the controls, substituting defaults where a stored value is
        /// zero or empty, then logs that the dialog opened.
        /// </summary>
        private void fLoad()
        {
            string sysLogPath = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogPath;
            // An empty stored log path is shown as the default folder, so saving without edits
            // stores the default explicitly.
            if (sysLogPath.Length == 0)
            {
                sysLogPath = this.DEF_SYSLOG_PATH;
            }
            this.txtSysLogFolder.Text = sysLogPath;
            sysLogPath = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe;
            // A non-empty stored autorg path checks the linkage box; this is the only way the
            // hidden box becomes checked, and fSetSystemConf keeps the path only while it is
            // checked.
            if (sysLogPath.Length > 0)
            {
                this.ckbLinkageAtsas.Checked = true;
            }
            this.txtAutorgPath.Text = sysLogPath;
            // Checking this box fires ckb_CheckedChanged, which checks all eight type boxes; the
            // stored type flags assigned further down then overwrite that, so this must stay
            // before them.
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.PreviousSetting > 0)
            {
                this.ckbPrevSetting.Checked = true;
            }
            bool stBasic = false;
            bool stAveraging = false;
            bool stSubTract1 = false;
            bool stSubtract2 = false;
            bool stSubtract3 = false;
            bool stAbsW = false;
            bool stAbsGc = false;
            bool stAutorun = false;
            int prevSetType = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.PreviousSettingType;
            // 0xff is the sum of all eight flag values written by fSetSystemConf (1 through 0x80)
            // and is handled as all types selected without consulting checkSettingType.
            if (prevSetType == 0xff)
            {
                stBasic = true;
                stAveraging = true;
                stSubTract1 = true;
                stSubtract2 = true;
                stSubtract3 = true;
                stAbsW = true;
                stAbsGc = true;
                stAutorun = true;
            }
            else
            {
                if (this.CLS_SETUP.CLS_CONF_PRC.checkSettingType(prevSetType, emSettingType.STTYPE_BASIC))
                {
                    stBasic = true;
                }
                if (this.CLS_SETUP.CLS_CONF_PRC.checkSettingType(prevSetType, emSettingType.STTYPE_AVERAGINGS))
                {
                    stAveraging = true;
                }
                if (this.CLS_SETUP.CLS_CONF_PRC.checkSettingType(prevSetType, emSettingType.STTYPE_SUBTRACT1))
                {
                    stSubTract1 = true;
                }
                if (this.CLS_SETUP.CLS_CONF_PRC.checkSettingType(prevSetType, emSettingType.STTYPE_SUBTRACT2))
                {
                    stSubtract2 = true;
                }
                if (this.CLS_SETUP.CLS_CONF_PRC.checkSettingType(prevSetType, emSettingType.STTYPE_SUBTRACT3))
                {
                    stSubtract3 = true;
                }
                if (this.CLS_SETUP.CLS_CONF_PRC.checkSettingType(prevSetType, emSettingType.STTYPE_ABS_W))
                {
                    stAbsW = true;
                }
                if (this.CLS_SETUP.CLS_CONF_PRC.checkSettingType(prevSetType, emSettingType.STTYPE_ABS_GC))
                {
                    stAbsGc = true;
                }
                if (this.CLS_SETUP.CLS_CONF_PRC.checkSettingType(prevSetType, emSettingType.STTYPE_AUTORUN))
                {
                    stAutorun = true;
                }
            }
            this.ckbSettingCommon.Checked = stBasic;
            this.ckbSettingAveraging.Checked = stAveraging;
            this.ckbSettingSubtract1.Checked = stSubTract1;
            this.ckbSettingSubtract2.Checked = stSubtract2;
            this.ckbSettingSubtract3.Checked = stSubtract3;
            this.ckbSettingAbsW.Checked = stAbsW;
            this.ckbSettingAbsGc.Checked = stAbsGc;
            this.ckbSettingAutorun.Checked = stAutorun;
            double num2 = 0.0;
            // Stored interval is in milliseconds and shown in whole seconds; for example 2500
            // becomes 2.5 and Math.Round's default round-half-to-even gives 2, which saves back as
            // 2000.
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutoCycle > 0)
            {
                num2 = Math.Round((double) (((double) this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutoCycle) / 1000.0));
            }
            this.ntbAutoCycle.Value = (decimal) num2;
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogDelFlg > 0)
            {
                this.ckbDelSysStart.Checked = true;
                // The stored day count must lie within the 0..int.MaxValue range fInit gave the
                // control, or the assignment is rejected.
                this.ntbDelSys.Value = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogDelDays;
            }
            // 300 plots and 10 points are used whenever the stored value is zero or negative.
            int num3 = 300;
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AnalysisMaxPlot > 0)
            {
                num3 = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AnalysisMaxPlot;
            }
            this.ntbAnaMaxPlot.Value = num3;
            int num4 = 10;
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierMinPt > 0)
            {
                num4 = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierMinPt;
            }
            this.ntbGuiAnaMinPt.Value = num4;
            double guinierViewMin = 0.0;
            // Each guinier bound falls back to its default separately, so a stored maximum of 0
            // still shows 0.005.
            double guinierViewMax = 0.005;
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierViewMin > 0.0)
            {
                guinierViewMin = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierViewMin;
            }
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierViewMax > 0.0)
            {
                guinierViewMax = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierViewMax;
            }
            this.ntbGuiAnaViewMin.Value = (decimal) guinierViewMin;
            this.ntbGuiAnaViewMax.Value = (decimal) guinierViewMax;
            bool flag = false;
            double num7 = 0.1;
            // A positive stored threshold means adoption is enabled; otherwise the box stays
            // unchecked and the control shows 0.1.
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AdoptionThreshold > 0.0)
            {
                flag = true;
                num7 = this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AdoptionThreshold;
            }
            this.ckbAdoptionData.Checked = flag;
            this.ntbThreshold.Value = (decimal) num7;
            flag = false;
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AdoptionDetailOutput > 0)
            {
                flag = true;
            }
            this.ckbAdoptionDetail.Checked = flag;
            this.CLS_LOG.WriteOneLine("<<ConfigSetting Open.>>", true);
        }

        /// <summary>
        /// Writes every control back into SYSTEM_INFO, storing 0 or an empty string for options
        /// whose checkbox is cleared, which is how fLoad later recognises them as off.
        /// </summary>
        private void fSetSystemConf()
        {
            string path = this.txtSysLogFolder.Text.Trim();
            if (path.Length == 0)
            {
                path = this.DEF_SYSLOG_PATH;
            }
            // chkPathEnd is applied to whatever path is stored, typed or default.
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogPath = clsCommonUtil.chkPathEnd(path);
            int previousSetting = 0;
            if (this.ckbPrevSetting.Checked)
            {
                previousSetting = 1;
            }
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.PreviousSetting = previousSetting;
            // Sums one bit per checked type box; for example Common, Subtract_2 and Autorun give 1
            // + 8 + 0x80 = 137. When the previous-setting option is off the type is stored as 0
            // regardless of the boxes.
            previousSetting = 0;
            if (this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.PreviousSetting > 0)
            {
                if (this.ckbSettingCommon.Checked)
                {
                    previousSetting++;
                }
                if (this.ckbSettingAveraging.Checked)
                {
                    previousSetting += 2;
                }
                if (this.ckbSettingSubtract1.Checked)
                {
                    previousSetting += 4;
                }
                if (this.ckbSettingSubtract2.Checked)
                {
                    previousSetting += 8;
                }
                if (this.ckbSettingSubtract3.Checked)
                {
                    previousSetting += 0x10;
                }
                if (this.ckbSettingAbsW.Checked)
                {
                    previousSetting += 0x20;
                }
                if (this.ckbSettingAbsGc.Checked)
                {
                    previousSetting += 0x40;
                }
                if (this.ckbSettingAutorun.Checked)
                {
                    previousSetting += 0x80;
                }
            }
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.PreviousSettingType = previousSetting;
            // Converts the seconds shown back to milliseconds, the unit fLoad divides by 1000.
            int num3 = ((int) this.ntbAutoCycle.Value) * 0x3e8;
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutoCycle = num3;
            int num4 = 0;
            int num5 = 0;
            // Flag and day count are stored together: both 0 when the option is off, otherwise 1
            // and the chosen days.
            if (this.ckbDelSysStart.Checked)
            {
                num4 = 1;
                num5 = (int) this.ntbDelSys.Value;
            }
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogDelDays = num5;
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.SysLogDelFlg = num4;
            string str2 = "";
            str2 = "";
            // Path text is trimmed and stored only while linkage is checked; otherwise an empty
            // path is stored, which the log and fLoad treat as no linkage.
            if (this.ckbLinkageAtsas.Checked)
            {
                str2 = this.txtAutorgPath.Text.Trim();
            }
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe = str2;
            int num6 = (int) this.ntbAnaMaxPlot.Value;
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AnalysisMaxPlot = num6;
            int num7 = (int) this.ntbGuiAnaMinPt.Value;
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierMinPt = num7;
            double guinierViewMin = (double) this.ntbGuiAnaViewMin.Value;
            double guinierViewMax = (double) this.ntbGuiAnaViewMax.Value;
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierViewMin = guinierViewMin;
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierViewMax = guinierViewMax;
            // A cleared adoption box stores a threshold of 0, so the value in the threshold
            // control is kept only while the box is checked.
            double num10 = 0.0;
            if (this.ckbAdoptionData.Checked)
            {
                num10 = (double) this.ntbThreshold.Value;
            }
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AdoptionThreshold = num10;
            int num11 = 0;
            if (this.ckbAdoptionDetail.Checked)
            {
                num11 = 1;
            }
            this.CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AdoptionDetailOutput = num11;
        }

        /// <summary>
        /// Single-file picker: returns the chosen path, or an empty string when the dialog is
        /// cancelled; an empty sDefFolder leaves the dialog's own starting folder.
        /// </summary>
        private string fSelectFile(string filter, string sDefFolder = "")
        {
            string str = "";
            OpenFileDialog dialog = new OpenFileDialog {
                Filter = filter,
                InitialDirectory = sDefFolder,
                Title = "Select the data file.",
                CheckFileExists = true,
                CheckPathExists = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                str = dialog.FileName;
            }
            dialog.Dispose();
            dialog = null;
            return str;
        }

        /// <summary>
        /// Multi-capable picker: returns true and fills retFiles only when the user confirms; any
        /// exception is shown as a message and yields false, and the dialog is disposed in every
        /// case.
        /// </summary>
        private bool fSelectFile(string filter, string path, bool multi, ref string[] retFiles)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            bool flag = false;
            try
            {
                dialog.Filter = filter;
                dialog.Title = "select the file.";
                dialog.Multiselect = multi;
                if (path.Length > 0)
                {
                    dialog.InitialDirectory = path;
                }
                dialog.CheckFileExists = true;
                dialog.CheckPathExists = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    flag = true;
                    retFiles = dialog.FileNames;
                }
            }
            catch (Exception exception)
            {
                clsCommonUtil.showMsg(exception.Message, 0);
            }
            finally
            {
                if (dialog != null)
                {
                    dialog.Dispose();
                    dialog = null;
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns the chosen folder, or an empty string on cancel, so callers keep their current
        /// text when nothing is picked.
        /// </summary>
        private string fSelectFolder(string sDefault = "")
        {
            string str = "";
            FolderBrowserDialog dialog = new FolderBrowserDialog {
                SelectedPath = sDefault,
                Description = "Select the data folder.",
                ShowNewFolderButton = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                str = dialog.SelectedPath;
            }
            dialog.Dispose();
            dialog = null;
            return str;
        }

        /// <summary>
        /// Logs the close line and drops the log reference; this runs for both Save and Cancel
        /// closes, after which CLS_LOG is null.
        /// </summary>
        private void fmConf_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.CLS_LOG.WriteOneLine("<<ConfigSetting Close.>>", true);
            this.CLS_LOG = null;
        }

        /// <summary>
        /// Sets all eight type boxes at once, including the hidden ABS_W and ABS_GC boxes, so
        /// toggling the previous-setting option selects or clears every type bit.
        /// </summary>
        private void fSetSettingTypeAll(bool bChecked)
        {
            this.ckbSettingCommon.Checked = bChecked;
            this.ckbSettingAveraging.Checked = bChecked;
            this.ckbSettingSubtract1.Checked = bChecked;
            this.ckbSettingSubtract2.Checked = bChecked;
            this.ckbSettingSubtract3.Checked = bChecked;
            this.ckbSettingAbsW.Checked = bChecked;
            this.ckbSettingAbsGc.Checked = bChecked;
            this.ckbSettingAutorun.Checked = bChecked;
        }

        /// <summary>
        /// Orders tabbing within each container; the counter restarts at 0 per parent because
        /// TabIndex is only compared among siblings. These values replace the TabIndex numbers set
        /// in InitializeComponent.
        /// </summary>
        private void fSetTabIndex()
        {
            int num = 0;
            this.grpMain.TabIndex = num++;
            this.btnSave.TabIndex = num++;
            this.btnCancel.TabIndex = num++;
            num = 0;
            this.grpSystem.TabIndex = num++;
            this.grpAveraging.TabIndex = num++;
            this.grpAnalysis.TabIndex = num++;
            num = 0;
            this.pnlSysLog.TabIndex = num++;
            this.ckbDelSysStart.TabIndex = num++;
            this.pnlDelSysStart.TabIndex = num++;
            this.ckbLinkageAtsas.TabIndex = num++;
            this.pnlLinkageAtsas.TabIndex = num++;
            this.ckbPrevSetting.TabIndex = num++;
            this.pnlPrevSetting.TabIndex = num++;
            num = 0;
            this.ckbSettingCommon.TabIndex = num++;
            this.ckbSettingAveraging.TabIndex = num++;
            this.ckbSettingSubtract1.TabIndex = num++;
            this.ckbSettingSubtract2.TabIndex = num++;
            this.ckbSettingSubtract3.TabIndex = num++;
            this.ckbSettingAbsW.TabIndex = num++;
            this.ckbSettingAbsGc.TabIndex = num++;
            this.ckbSettingAutorun.TabIndex = num++;
            num = 0;
            this.ckbPrevSetting.TabIndex = num++;
            this.ntbAutoCycle.TabIndex = num++;
            this.ckbAdoptionData.TabIndex = num++;
            this.pnlAdoptionData.TabIndex = num++;
            num = 0;
            this.ntbThreshold.TabIndex = num++;
            this.ckbAdoptionDetail.TabIndex = num++;
            num = 0;
            this.txtSysLogFolder.TabIndex = num++;
            this.btnSysLogBrowse.TabIndex = num++;
            num = 0;
            this.txtAutorgPath.TabIndex = num++;
            this.btnAutorgPathBrowse.TabIndex = num++;
            num = 0;
            this.ntbAnaMaxPlot.TabIndex = num++;
            this.ntbGuiAnaMinPt.TabIndex = num++;
            this.ntbGuiAnaViewMin.TabIndex = num++;
            this.ntbGuiAnaViewMax.TabIndex = num++;
        }

        /// <summary>
        /// Validates first and shows all errors without closing; a valid entry then asks for
        /// confirmation, where any answer other than No goes on to save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string retErr = "";
            bool flag = false;
            List<string> retArrLog = new List<string>();
            if (!this.fChkEntryData(ref retErr))
            {
                clsCommonUtil.showMsg(retErr, 0);
            }
            else if (clsCommonUtil.showMsg("Do you want to save?", 3) != DialogResult.No)
            {
                // SYSTEM_INFO is changed here before saveSystem runs, so the shared object holds
                // the new values even if saving fails and the dialog stays open.
                this.fSetSystemConf();
                string chkPath = clsCommonUtil.chkPathEnd(Application.StartupPath);
                string str3 = " - SaveSystemConfig...";
                this.CLS_LOG.WriteOneLine("-->> SaveSystemConfig Start.", true);
                // Persists through CLS_CONF_PRC using the application startup folder, independent
                // of the log folder chosen in this dialog.
                flag = this.CLS_SETUP.CLS_CONF_PRC.saveSystem(chkPath);
                if (!flag)
                {
                    // On failure the error text comes from the config object and is both reported
                    // to the user and marked NG in the log.
                    retErr = this.CLS_SETUP.CLS_CONF_PRC.getErrMsg();
                    this.CLS_LOG.WriteOneLine(str3 + "NG.", true);
                    clsCommonUtil.showMsg(retErr, 0);
                }
                else
                {
                    this.CLS_LOG.WriteOneLine(str3 + "OK.", true);
                    retArrLog.Clear();
                    // Detail lines are written only after a successful save, bracketed by the
                    // Start and End lines.
                    this.fSetSystemConfLog(ref retArrLog);
                    this.CLS_LOG.Write(retArrLog.ToArray(), true);
                }
                this.CLS_LOG.WriteOneLine("<<-- SaveSystemConfig End.", true);
                if (flag)
                {
                    // DialogResult is set only on a successful save, after the End line is logged:
                    // under Mono it closes the modal form at once, and the close log line comes last.
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
            }
        }

        /// <summary>
        /// Opens the folder picker at the typed folder, or at the default when the box is empty; a
        /// cancelled dialog leaves the text unchanged.
        /// </summary>
        private void btnSysLogBrowse_Click(object sender, EventArgs e)
        {
            string path = this.txtSysLogFolder.Text.Trim();
            if (path.Length == 0)
            {
                path = this.DEF_SYSLOG_PATH;
            }
            string str2 = this.fSelectFolder(path);
            if (str2.Length > 0)
            {
                this.txtSysLogFolder.Text = str2;
            }
        }

        /// <summary>
        /// Starts the file picker in the folder of the current path, if any; an empty box passes an
        /// empty folder and the dialog chooses its own start.
        /// </summary>
        private void btnAutorgPathBrowse_Click(object sender, EventArgs e)
        {
            string path = this.txtAutorgPath.Text.Trim();
            if (path.Length > 0)
            {
                path = clsCommonUtil.getDirectoryName(path);
            }
            // Restricts the picker to .exe files, matching the extension the drag-and-drop handler
            // passes to clsGuiUtil.
            string filter = "exe file(*.exe)|*.exe";
            string str3 = this.fSelectFile(filter, path);
            if (str3.Length > 0)
            {
                this.txtAutorgPath.Text = str3;
            }
        }

        /// <summary>
        /// Closes without touching SYSTEM_INFO; the closing handler still logs the close line.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// One handler serves four option checkboxes, enabling the panel that holds each option's
        /// details to match the box's state.
        /// </summary>
        private void ckb_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox box = (CheckBox) sender;
            Control control = null;
            // Matches on the Name strings assigned in InitializeComponent, so renaming a control
            // there silently stops its panel from toggling.
            switch (box.Name)
            {
                case "ckbDelSysStart":
                    control = this.pnlDelSysStart;
                    break;
                case "ckbLinkageAtsas":
                    control = this.pnlLinkageAtsas;
                    break;
                case "ckbPrevSetting":
                    control = this.pnlPrevSetting;
                    // This case also sets every type box to the new state before enabling or
                    // disabling their panel.
                    this.fSetSettingTypeAll(box.Checked);
                    break;
                case "ckbAdoptionData":
                    control = this.pnlAdoptionData;
                    break;
            }
            if (control != null)
            {
                // Boxes not listed above leave control null, so they change nothing here.
                control.Enabled = box.Checked;
            }
            control = null;
            box = null;
        }

        /// <summary>
        /// Disposes the container that owns the tooltip before the base form disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls; the Name values set here drive ckb_CheckedChanged,
        /// while TabIndex values are later overwritten by fSetTabIndex and the lblSysLog
        /// placeholder by fInit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fmConf));
            this.grpMain = new GroupBox();
            this.grpAnalysis = new GroupBox();
            this.ntbGuiAnaViewMax = new NumericUpDown();
            this.lblGuiAnaViewMinus = new Label();
            this.lblGuiAnaViewFormulaHeader = new Label();
            this.ntbGuiAnaViewMin = new NumericUpDown();
            this.lblGuiAnaViewRangeHeader = new Label();
            this.label15 = new Label();
            this.ntbAnaMaxPlot = new NumericUpDown();
            this.label17 = new Label();
            this.lblGuiAnaMinPtFooter = new Label();
            this.ntbGuiAnaMinPt = new NumericUpDown();
            this.lblGuiAnaMinPtHeader = new Label();
            this.grpAveraging = new GroupBox();
            this.pnlAdoptionData = new Panel();
            this.ckbAdoptionDetail = new CheckBox();
            this.label6 = new Label();
            this.ntbThreshold = new NumericUpDown();
            this.label9 = new Label();
            this.ckbAdoptionData = new CheckBox();
            this.label5 = new Label();
            this.ntbAutoCycle = new NumericUpDown();
            this.label4 = new Label();
            this.grpSystem = new GroupBox();
            this.pnlPrevSetting = new Panel();
            this.ckbSettingAutorun = new CheckBox();
            this.ckbSettingCommon = new CheckBox();
            this.ckbSettingAbsGc = new CheckBox();
            this.ckbSettingAbsW = new CheckBox();
            this.ckbSettingSubtract3 = new CheckBox();
            this.ckbSettingSubtract2 = new CheckBox();
            this.ckbSettingSubtract1 = new CheckBox();
            this.ckbSettingAveraging = new CheckBox();
            this.pnlLinkageAtsas = new Panel();
            this.label16 = new Label();
            this.btnAutorgPathBrowse = new Button();
            this.txtAutorgPath = new TextBox();
            this.lblLinkageAtsas = new Label();
            this.ckbLinkageAtsas = new CheckBox();
            this.label8 = new Label();
            this.label3 = new Label();
            this.pnlDelSysStart = new Panel();
            this.label7 = new Label();
            this.ntbDelSys = new NumericUpDown();
            this.ckbPrevSetting = new CheckBox();
            this.lblDelSysStart = new Label();
            this.ckbDelSysStart = new CheckBox();
            this.lblSysLog = new Label();
            this.label2 = new Label();
            this.pnlSysLog = new Panel();
            this.btnSysLogBrowse = new Button();
            this.txtSysLogFolder = new TextBox();
            this.label1 = new Label();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.ttpBtn = new ToolTip(this.components);
            this.grpMain.SuspendLayout();
            this.grpAnalysis.SuspendLayout();
            this.ntbGuiAnaViewMax.BeginInit();
            this.ntbGuiAnaViewMin.BeginInit();
            this.ntbAnaMaxPlot.BeginInit();
            this.ntbGuiAnaMinPt.BeginInit();
            this.grpAveraging.SuspendLayout();
            this.pnlAdoptionData.SuspendLayout();
            this.ntbThreshold.BeginInit();
            this.ntbAutoCycle.BeginInit();
            this.grpSystem.SuspendLayout();
            this.pnlPrevSetting.SuspendLayout();
            this.pnlLinkageAtsas.SuspendLayout();
            this.pnlDelSysStart.SuspendLayout();
            this.ntbDelSys.BeginInit();
            this.pnlSysLog.SuspendLayout();
            base.SuspendLayout();
            this.grpMain.Controls.Add(this.grpAnalysis);
            this.grpMain.Controls.Add(this.grpAveraging);
            this.grpMain.Controls.Add(this.grpSystem);
            this.grpMain.Location = new Point(6, 2);
            this.grpMain.Name = "grpMain";
            this.grpMain.Size = new Size(0x434, 0x1d9);
            this.grpMain.TabIndex = 1;
            this.grpMain.TabStop = false;
            this.grpAnalysis.Controls.Add(this.ntbGuiAnaViewMax);
            this.grpAnalysis.Controls.Add(this.lblGuiAnaViewMinus);
            this.grpAnalysis.Controls.Add(this.lblGuiAnaViewFormulaHeader);
            this.grpAnalysis.Controls.Add(this.ntbGuiAnaViewMin);
            this.grpAnalysis.Controls.Add(this.lblGuiAnaViewRangeHeader);
            this.grpAnalysis.Controls.Add(this.label15);
            this.grpAnalysis.Controls.Add(this.ntbAnaMaxPlot);
            this.grpAnalysis.Controls.Add(this.label17);
            this.grpAnalysis.Controls.Add(this.lblGuiAnaMinPtFooter);
            this.grpAnalysis.Controls.Add(this.ntbGuiAnaMinPt);
            this.grpAnalysis.Controls.Add(this.lblGuiAnaMinPtHeader);
            this.grpAnalysis.Location = new Point(540, 0x9a);
            this.grpAnalysis.Name = "grpAnalysis";
            this.grpAnalysis.Size = new Size(0x210, 100);
            this.grpAnalysis.TabIndex = 3;
            this.grpAnalysis.TabStop = false;
            this.grpAnalysis.Text = "Analysis";
            this.ntbGuiAnaViewMax.Location = new Point(0x197, 0x47);
            this.ntbGuiAnaViewMax.Name = "ntbGuiAnaViewMax";
            this.ntbGuiAnaViewMax.Size = new Size(0x55, 0x13);
            this.ntbGuiAnaViewMax.TabIndex = 0x10;
            this.ntbGuiAnaViewMax.TextAlign = HorizontalAlignment.Right;
            this.lblGuiAnaViewMinus.AutoSize = true;
            this.lblGuiAnaViewMinus.Location = new Point(0x185, 0x4a);
            this.lblGuiAnaViewMinus.Name = "lblGuiAnaViewMinus";
            this.lblGuiAnaViewMinus.Size = new Size(11, 12);
            this.lblGuiAnaViewMinus.TabIndex = 15;
            this.lblGuiAnaViewMinus.Text = "-";
            this.lblGuiAnaViewFormulaHeader.AutoSize = true;
            this.lblGuiAnaViewFormulaHeader.Location = new Point(0x102, 0x4a);
            this.lblGuiAnaViewFormulaHeader.Name = "lblGuiAnaViewFormulaHeader";
            this.lblGuiAnaViewFormulaHeader.Size = new Size(0x22, 12);
            this.lblGuiAnaViewFormulaHeader.TabIndex = 14;
            this.lblGuiAnaViewFormulaHeader.Text = "Q^2 =";
            this.ntbGuiAnaViewMin.Location = new Point(0x129, 0x47);
            this.ntbGuiAnaViewMin.Name = "ntbGuiAnaViewMin";
            this.ntbGuiAnaViewMin.Size = new Size(0x55, 0x13);
            this.ntbGuiAnaViewMin.TabIndex = 13;
            this.ntbGuiAnaViewMin.TextAlign = HorizontalAlignment.Right;
            this.lblGuiAnaViewRangeHeader.AutoSize = true;
            this.lblGuiAnaViewRangeHeader.Location = new Point(11, 0x4a);
            this.lblGuiAnaViewRangeHeader.Name = "lblGuiAnaViewRangeHeader";
            this.lblGuiAnaViewRangeHeader.Size = new Size(0xd3, 12);
            this.lblGuiAnaViewRangeHeader.TabIndex = 12;
            this.lblGuiAnaViewRangeHeader.Text = "- The default range of the guinier graph.";
            this.label15.AutoSize = true;
            this.label15.Location = new Point(390, 0x11);
            this.label15.Name = "label15";
            this.label15.Size = new Size(30, 12);
            this.label15.TabIndex = 11;
            this.label15.Text = "plots";
            this.ntbAnaMaxPlot.Location = new Point(0x150, 14);
            this.ntbAnaMaxPlot.Name = "ntbAnaMaxPlot";
            this.ntbAnaMaxPlot.Size = new Size(50, 0x13);
            this.ntbAnaMaxPlot.TabIndex = 10;
            this.ntbAnaMaxPlot.TextAlign = HorizontalAlignment.Right;
            this.label17.AutoSize = true;
            this.label17.Location = new Point(11, 0x11);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x131, 12);
            this.label17.TabIndex = 9;
            this.label17.Text = "- The maximum number that can be displayed at one time.";
            this.lblGuiAnaMinPtFooter.AutoSize = true;
            this.lblGuiAnaMinPtFooter.Location = new Point(390, 0x2d);
            this.lblGuiAnaMinPtFooter.Name = "lblGuiAnaMinPtFooter";
            this.lblGuiAnaMinPtFooter.Size = new Size(0x24, 12);
            this.lblGuiAnaMinPtFooter.TabIndex = 8;
            this.lblGuiAnaMinPtFooter.Text = "points";
            this.ntbGuiAnaMinPt.Location = new Point(0x150, 0x2a);
            this.ntbGuiAnaMinPt.Name = "ntbGuiAnaMinPt";
            this.ntbGuiAnaMinPt.Size = new Size(50, 0x13);
            this.ntbGuiAnaMinPt.TabIndex = 7;
            this.ntbGuiAnaMinPt.TextAlign = HorizontalAlignment.Right;
            this.lblGuiAnaMinPtHeader.AutoSize = true;
            this.lblGuiAnaMinPtHeader.Location = new Point(11, 0x2d);
            this.lblGuiAnaMinPtHeader.Name = "lblGuiAnaMinPtHeader";
            this.lblGuiAnaMinPtHeader.Size = new Size(0xc9, 12);
            this.lblGuiAnaMinPtHeader.TabIndex = 6;
            this.lblGuiAnaMinPtHeader.Text = "- Minimum points by guinier analysis. ";
            this.grpAveraging.Controls.Add(this.pnlAdoptionData);
            this.grpAveraging.Controls.Add(this.label9);
            this.grpAveraging.Controls.Add(this.ckbAdoptionData);
            this.grpAveraging.Controls.Add(this.label5);
            this.grpAveraging.Controls.Add(this.ntbAutoCycle);
            this.grpAveraging.Controls.Add(this.label4);
            this.grpAveraging.Location = new Point(540, 20);
            this.grpAveraging.Name = "grpAveraging";
            this.grpAveraging.Size = new Size(0x210, 0x74);
            this.grpAveraging.TabIndex = 2;
            this.grpAveraging.TabStop = false;
            this.grpAveraging.Text = "Averaging";
            this.pnlAdoptionData.Controls.Add(this.ckbAdoptionDetail);
            this.pnlAdoptionData.Controls.Add(this.label6);
            this.pnlAdoptionData.Controls.Add(this.ntbThreshold);
            this.pnlAdoptionData.Location = new Point(0x24, 0x54);
            this.pnlAdoptionData.Name = "pnlAdoptionData";
            this.pnlAdoptionData.Size = new Size(0x1dc, 0x1b);
            this.pnlAdoptionData.TabIndex = 0x39;
            this.ckbAdoptionDetail.AutoSize = true;
            this.ckbAdoptionDetail.Location = new Point(0xd7, 5);
            this.ckbAdoptionDetail.Name = "ckbAdoptionDetail";
            this.ckbAdoptionDetail.Size = new Size(0x62, 0x10);
            this.ckbAdoptionDetail.TabIndex = 0x38;
            this.ckbAdoptionDetail.Text = "Output details.";
            this.ckbAdoptionDetail.UseVisualStyleBackColor = true;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(5, 6);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x39, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "Threshold:";
            this.ntbThreshold.Location = new Point(0x49, 3);
            this.ntbThreshold.Name = "ntbThreshold";
            this.ntbThreshold.Size = new Size(60, 0x13);
            this.ntbThreshold.TabIndex = 0;
            this.ntbThreshold.TextAlign = HorizontalAlignment.Right;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(11, 0x44);
            this.label9.Name = "label9";
            this.label9.Size = new Size(11, 12);
            this.label9.TabIndex = 0x38;
            this.label9.Text = "-";
            this.ckbAdoptionData.AutoSize = true;
            this.ckbAdoptionData.Location = new Point(0x18, 0x43);
            this.ckbAdoptionData.Name = "ckbAdoptionData";
            this.ckbAdoptionData.Size = new Size(0xbc, 0x10);
            this.ckbAdoptionData.TabIndex = 0x37;
            this.ckbAdoptionData.Text = "Use threshold for data adoption.";
            this.ckbAdoptionData.UseVisualStyleBackColor = true;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x121, 0x2c);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x59, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "seconds interval";
            this.ntbAutoCycle.Location = new Point(0xeb, 0x29);
            this.ntbAutoCycle.Name = "ntbAutoCycle";
            this.ntbAutoCycle.Size = new Size(50, 0x13);
            this.ntbAutoCycle.TabIndex = 4;
            this.ntbAutoCycle.TextAlign = HorizontalAlignment.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(11, 0x2b);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0xd9, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "- Processing cycle time of autorun mode.";
            this.grpSystem.Controls.Add(this.pnlPrevSetting);
            this.grpSystem.Controls.Add(this.pnlLinkageAtsas);
            this.grpSystem.Controls.Add(this.lblLinkageAtsas);
            this.grpSystem.Controls.Add(this.ckbLinkageAtsas);
            this.grpSystem.Controls.Add(this.label8);
            this.grpSystem.Controls.Add(this.label3);
            this.grpSystem.Controls.Add(this.pnlDelSysStart);
            this.grpSystem.Controls.Add(this.ckbPrevSetting);
            this.grpSystem.Controls.Add(this.lblDelSysStart);
            this.grpSystem.Controls.Add(this.ckbDelSysStart);
            this.grpSystem.Controls.Add(this.lblSysLog);
            this.grpSystem.Controls.Add(this.label2);
            this.grpSystem.Controls.Add(this.pnlSysLog);
            this.grpSystem.Controls.Add(this.label1);
            this.grpSystem.Location = new Point(6, 0x12);
            this.grpSystem.Name = "grpSystem";
            this.grpSystem.Size = new Size(0x210, 0x1c1);
            this.grpSystem.TabIndex = 1;
            this.grpSystem.TabStop = false;
            this.grpSystem.Text = "System";
            this.pnlPrevSetting.Controls.Add(this.ckbSettingAutorun);
            this.pnlPrevSetting.Controls.Add(this.ckbSettingCommon);
            this.pnlPrevSetting.Controls.Add(this.ckbSettingAbsGc);
            this.pnlPrevSetting.Controls.Add(this.ckbSettingAbsW);
            this.pnlPrevSetting.Controls.Add(this.ckbSettingSubtract3);
            this.pnlPrevSetting.Controls.Add(this.ckbSettingSubtract2);
            this.pnlPrevSetting.Controls.Add(this.ckbSettingSubtract1);
            this.pnlPrevSetting.Controls.Add(this.ckbSettingAveraging);
            this.pnlPrevSetting.Location = new Point(0x1d, 0x10d);
            this.pnlPrevSetting.Name = "pnlPrevSetting";
            this.pnlPrevSetting.Size = new Size(0x1d8, 0x2e);
            this.pnlPrevSetting.TabIndex = 6;
            this.ckbSettingAutorun.AutoSize = true;
            this.ckbSettingAutorun.Location = new Point(0x166, 0x1b);
            this.ckbSettingAutorun.Name = "ckbSettingAutorun";
            this.ckbSettingAutorun.Size = new Size(0x40, 0x10);
            this.ckbSettingAutorun.TabIndex = 7;
            this.ckbSettingAutorun.Text = "Autorun";
            this.ckbSettingAutorun.UseVisualStyleBackColor = true;
            this.ckbSettingCommon.AutoSize = true;
            this.ckbSettingCommon.Location = new Point(14, 5);
            this.ckbSettingCommon.Name = "ckbSettingCommon";
            this.ckbSettingCommon.Size = new Size(0x44, 0x10);
            this.ckbSettingCommon.TabIndex = 6;
            this.ckbSettingCommon.Text = "Common";
            this.ckbSettingCommon.UseVisualStyleBackColor = true;
            this.ckbSettingAbsGc.AutoSize = true;
            this.ckbSettingAbsGc.Enabled = false;
            this.ckbSettingAbsGc.Location = new Point(0xba, 0x1b);
            this.ckbSettingAbsGc.Name = "ckbSettingAbsGc";
            this.ckbSettingAbsGc.Size = new Size(0x43, 0x10);
            this.ckbSettingAbsGc.TabIndex = 5;
            this.ckbSettingAbsGc.Text = "ABS_GC";
            this.ckbSettingAbsGc.UseVisualStyleBackColor = true;
            this.ckbSettingAbsGc.Visible = false;
            this.ckbSettingAbsW.AutoSize = true;
            this.ckbSettingAbsW.Enabled = false;
            this.ckbSettingAbsW.Location = new Point(100, 0x1b);
            this.ckbSettingAbsW.Name = "ckbSettingAbsW";
            this.ckbSettingAbsW.Size = new Size(60, 0x10);
            this.ckbSettingAbsW.TabIndex = 4;
            this.ckbSettingAbsW.Text = "ABS_W";
            this.ckbSettingAbsW.UseVisualStyleBackColor = true;
            this.ckbSettingAbsW.Visible = false;
            this.ckbSettingSubtract3.AutoSize = true;
            this.ckbSettingSubtract3.Location = new Point(0x166, 5);
            this.ckbSettingSubtract3.Name = "ckbSettingSubtract3";
            this.ckbSettingSubtract3.Size = new Size(0x4d, 0x10);
            this.ckbSettingSubtract3.TabIndex = 3;
            this.ckbSettingSubtract3.Text = "Subtract_3";
            this.ckbSettingSubtract3.UseVisualStyleBackColor = true;
            this.ckbSettingSubtract2.AutoSize = true;
            this.ckbSettingSubtract2.Location = new Point(0x110, 5);
            this.ckbSettingSubtract2.Name = "ckbSettingSubtract2";
            this.ckbSettingSubtract2.Size = new Size(0x4d, 0x10);
            this.ckbSettingSubtract2.TabIndex = 2;
            this.ckbSettingSubtract2.Text = "Subtract_2";
            this.ckbSettingSubtract2.UseVisualStyleBackColor = true;
            this.ckbSettingSubtract1.AutoSize = true;
            this.ckbSettingSubtract1.Location = new Point(0xba, 5);
            this.ckbSettingSubtract1.Name = "ckbSettingSubtract1";
            this.ckbSettingSubtract1.Size = new Size(0x4d, 0x10);
            this.ckbSettingSubtract1.TabIndex = 1;
            this.ckbSettingSubtract1.Text = "Subtract_1";
            this.ckbSettingSubtract1.UseVisualStyleBackColor = true;
            this.ckbSettingAveraging.AutoSize = true;
            this.ckbSettingAveraging.Location = new Point(100, 5);
            this.ckbSettingAveraging.Name = "ckbSettingAveraging";
            this.ckbSettingAveraging.Size = new Size(0x4b, 0x10);
            this.ckbSettingAveraging.TabIndex = 0;
            this.ckbSettingAveraging.Text = "Averaging";
            this.ckbSettingAveraging.UseVisualStyleBackColor = true;
            this.pnlLinkageAtsas.Controls.Add(this.label16);
            this.pnlLinkageAtsas.Controls.Add(this.btnAutorgPathBrowse);
            this.pnlLinkageAtsas.Controls.Add(this.txtAutorgPath);
            this.pnlLinkageAtsas.Location = new Point(13, 0xb6);
            this.pnlLinkageAtsas.Name = "pnlLinkageAtsas";
            this.pnlLinkageAtsas.Size = new Size(0x1f0, 0x2d);
            this.pnlLinkageAtsas.TabIndex = 0x3d;
            this.label16.AutoSize = true;
            this.label16.Location = new Point(10, 4);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0xf8, 12);
            this.label16.TabIndex = 10;
            this.label16.Text = "Please specify the location of the \"autorg.exe\".";
            this.btnAutorgPathBrowse.Image = Properties.Resources.ico_folder01;
            this.btnAutorgPathBrowse.Location = new Point(0x1ca, 15);
            this.btnAutorgPathBrowse.Name = "btnAutorgPathBrowse";
            this.btnAutorgPathBrowse.Size = new Size(0x23, 0x17);
            this.btnAutorgPathBrowse.TabIndex = 9;
            this.btnAutorgPathBrowse.UseVisualStyleBackColor = true;
            this.txtAutorgPath.AllowDrop = true;
            this.txtAutorgPath.BackColor = SystemColors.Window;
            this.txtAutorgPath.Location = new Point(12, 0x11);
            this.txtAutorgPath.Name = "txtAutorgPath";
            this.txtAutorgPath.Size = new Size(0x1bc, 0x13);
            this.txtAutorgPath.TabIndex = 8;
            this.lblLinkageAtsas.AutoSize = true;
            this.lblLinkageAtsas.Location = new Point(11, 0xa8);
            this.lblLinkageAtsas.Name = "lblLinkageAtsas";
            this.lblLinkageAtsas.Size = new Size(11, 12);
            this.lblLinkageAtsas.TabIndex = 60;
            this.lblLinkageAtsas.Text = "-";
            this.ckbLinkageAtsas.AutoSize = true;
            this.ckbLinkageAtsas.Location = new Point(0x18, 0xa7);
            this.ckbLinkageAtsas.Name = "ckbLinkageAtsas";
            this.ckbLinkageAtsas.Size = new Size(0xac, 0x10);
            this.ckbLinkageAtsas.TabIndex = 0x3b;
            this.ckbLinkageAtsas.Text = "Linked \"ATSAS\" to analysis.";
            this.ckbLinkageAtsas.UseVisualStyleBackColor = true;
            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.Red;
            this.label8.Location = new Point(0x15, 0x5c);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x86, 12);
            this.label8.TabIndex = 0x37;
            this.label8.Text = "* Effect after the restart.";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(11, 250);
            this.label3.Name = "label3";
            this.label3.Size = new Size(11, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "-";
            this.pnlDelSysStart.Controls.Add(this.label7);
            this.pnlDelSysStart.Controls.Add(this.ntbDelSys);
            this.pnlDelSysStart.Location = new Point(0x24, 0x80);
            this.pnlDelSysStart.Name = "pnlDelSysStart";
            this.pnlDelSysStart.Size = new Size(0x1d4, 30);
            this.pnlDelSysStart.TabIndex = 0x36;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(60, 6);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x43, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "days before.";
            this.ntbDelSys.Location = new Point(4, 4);
            this.ntbDelSys.Name = "ntbDelSys";
            this.ntbDelSys.Size = new Size(50, 0x13);
            this.ntbDelSys.TabIndex = 0;
            this.ntbDelSys.TextAlign = HorizontalAlignment.Right;
            this.ckbPrevSetting.AutoSize = true;
            this.ckbPrevSetting.Location = new Point(0x18, 0xf9);
            this.ckbPrevSetting.Name = "ckbPrevSetting";
            this.ckbPrevSetting.Size = new Size(0xcb, 0x10);
            this.ckbPrevSetting.TabIndex = 1;
            this.ckbPrevSetting.Text = "Save the settings for the last time.";
            this.ckbPrevSetting.UseVisualStyleBackColor = true;
            this.lblDelSysStart.AutoSize = true;
            this.lblDelSysStart.Location = new Point(11, 0x70);
            this.lblDelSysStart.Name = "lblDelSysStart";
            this.lblDelSysStart.Size = new Size(11, 12);
            this.lblDelSysStart.TabIndex = 0x35;
            this.lblDelSysStart.Text = "-";
            this.ckbDelSysStart.AutoSize = true;
            this.ckbDelSysStart.Location = new Point(0x18, 0x6f);
            this.ckbDelSysStart.Name = "ckbDelSysStart";
            this.ckbDelSysStart.Size = new Size(0xd8, 0x10);
            this.ckbDelSysStart.TabIndex = 0x34;
            this.ckbDelSysStart.Text = "Remove the previous files on startup.";
            this.ckbDelSysStart.UseVisualStyleBackColor = true;
            this.lblSysLog.AutoSize = true;
            this.lblSysLog.Location = new Point(30, 0x4d);
            this.lblSysLog.Name = "lblSysLog";
            this.lblSysLog.Size = new Size(0x1f, 12);
            this.lblSysLog.TabIndex = 0x33;
            this.lblSysLog.Text = "[xxx]";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x15, 0x3e);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0xb1, 12);
            this.label2.TabIndex = 50;
            this.label2.Text = "* It looks like this: If it is not set.";
            this.pnlSysLog.Controls.Add(this.btnSysLogBrowse);
            this.pnlSysLog.Controls.Add(this.txtSysLogFolder);
            this.pnlSysLog.Location = new Point(12, 30);
            this.pnlSysLog.Name = "pnlSysLog";
            this.pnlSysLog.Size = new Size(0x1f1, 0x1d);
            this.pnlSysLog.TabIndex = 1;
            this.btnSysLogBrowse.Image = Properties.Resources.ico_folder01;
            this.btnSysLogBrowse.Location = new Point(0x1ca, 3);
            this.btnSysLogBrowse.Name = "btnSysLogBrowse";
            this.btnSysLogBrowse.Size = new Size(0x23, 0x17);
            this.btnSysLogBrowse.TabIndex = 2;
            this.btnSysLogBrowse.UseVisualStyleBackColor = true;
            this.txtSysLogFolder.AllowDrop = true;
            this.txtSysLogFolder.BackColor = SystemColors.Window;
            this.txtSysLogFolder.Location = new Point(7, 5);
            this.txtSysLogFolder.Name = "txtSysLogFolder";
            this.txtSysLogFolder.Size = new Size(0x1c1, 0x13);
            this.txtSysLogFolder.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xf8, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "- Save the system log in the following location.";
            this.btnSave.Location = new Point(0x39e, 0x1e1);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(0x4b, 0x17);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new Point(0x3ef, 0x1e1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            base.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(0x43f, 0x1ff);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.grpMain);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "fmConf";
            base.StartPosition = FormStartPosition.CenterParent;
            this.grpMain.ResumeLayout(false);
            this.grpAnalysis.ResumeLayout(false);
            this.grpAnalysis.PerformLayout();
            this.ntbGuiAnaViewMax.EndInit();
            this.ntbGuiAnaViewMin.EndInit();
            this.ntbAnaMaxPlot.EndInit();
            this.ntbGuiAnaMinPt.EndInit();
            this.grpAveraging.ResumeLayout(false);
            this.grpAveraging.PerformLayout();
            this.pnlAdoptionData.ResumeLayout(false);
            this.pnlAdoptionData.PerformLayout();
            this.ntbThreshold.EndInit();
            this.ntbAutoCycle.EndInit();
            this.grpSystem.ResumeLayout(false);
            this.grpSystem.PerformLayout();
            this.pnlPrevSetting.ResumeLayout(false);
            this.pnlPrevSetting.PerformLayout();
            this.pnlLinkageAtsas.ResumeLayout(false);
            this.pnlLinkageAtsas.PerformLayout();
            this.pnlDelSysStart.ResumeLayout(false);
            this.pnlDelSysStart.PerformLayout();
            this.ntbDelSys.EndInit();
            this.pnlSysLog.ResumeLayout(false);
            this.pnlSysLog.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Drop handler for the log folder box; the dropped paths are read as a string array and
        /// handed to clsGuiUtil with the target box.
        /// </summary>
        private void txtDir_DragDrop(object sender, DragEventArgs e)
        {
            TextBox box = (TextBox) sender;
            // FileDrop data is cast directly to string[]; the DragEnter handler in clsGuiUtil
            // decides what may be dropped.
            string[] data = (string[]) e.Data.GetData(DataFormats.FileDrop, false);
            clsGuiUtil.txtDir_DragDrop(box, data);
        }

        /// <summary>
        /// Drop handler for the autorg path box; it passes ".exe" so clsGuiUtil can check the
        /// dropped file's extension.
        /// </summary>
        private void txtFile_DragDrop(object sender, DragEventArgs e)
        {
            TextBox box = (TextBox) sender;
            string fileExt = ".exe";
            string[] data = (string[]) e.Data.GetData(DataFormats.FileDrop, false);
            clsGuiUtil.txtFile_DragDrop(box, data, fileExt);
        }
    }
}

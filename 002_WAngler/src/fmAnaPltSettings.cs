/*
 * Modal settings dialog whose rows are built in code for a single emSettingMode. The constructor
 * stores its arguments, then InitializeComponent creates only that mode's controls. Each add*
 * helper places a control at m_iTop and moves it down, so the OK/Cancel buttons and the client
 * height follow the last row. On OK, fSetSettingInfo validates the inputs and writes them into
 * m_cSetInfo. Only when it succeeds is that object assigned to the parent's m_cSettingInfo and the
 * dialog closed with OK; otherwise a message is shown and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// Analysis Plot 詳細設定画面. Shows the items of one emSettingMode (Range, Scale, OutData,
    /// OutResult, Capture), edits the given clsSettingInfo and on OK hands it to the parent as
    /// fmAnaPlt.m_cSettingInfo; the parent then runs the setting.
    /// </summary>
    public partial class fmAnaPltSettings : Form
    {
        private fmAnaPlt FORM_PARENT;
        private emSettingMode m_emMode;
        private clsSettingInfo m_cSetInfo;
        /// <summary>
        /// X values offered by the Scale combos, assumed ascending so that index order matches
        /// value order in the min/max check.
        /// </summary>
        private double[] m_arrDataRange;
        private bool m_bDoubleLog;
        private bool m_bDebug;

        /// <summary>
        /// Y of the next row. Each add* call lays its control here and advances it by 28 pixels.
        /// </summary>
        private int m_iTop = 12;

        // Range
        private ComboBox cmbPltType;
        private CheckBox ckbPltMark;
        private TextBox txtXMin, txtXMax, txtYMin, txtYMax;
        // Scale
        private RadioButton rdbSclPeak, rdbSclRange;
        private ComboBox cmbSclMin, cmbSclMax;
        // OutData / OutResult
        private TextBox txtOutPath;
        private CheckBox ckbOutIndiv, ckbOutCollect;
        private TextBox txtOutCollect;
        // Capture
        private TextBox txtCapFile;
        private CheckBox ckbCapInfo;
        private ComboBox cmbCapInfoSpace;
        private NumericUpDown nudCapWidth, nudCapHeight;

        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="frm">親画面</param>
        /// <param name="emMode">表示モード</param>
        /// <param name="cSetInfo">設定情報(編集用コピー)</param>
        /// <param name="arrDataRange">データのX値(昇順)</param>
        /// <param name="sXLabel">X軸ラベル</param>
        /// <param name="bDoubleLog">両対数表示</param>
        /// <param name="debug">デバッグ</param>
        public fmAnaPltSettings(fmAnaPlt frm, emSettingMode emMode, clsSettingInfo cSetInfo, double[] arrDataRange,
                                string sXLabel, bool bDoubleLog, bool debug)
        {
            this.FORM_PARENT = frm;
            this.m_emMode = emMode;
            this.m_cSetInfo = cSetInfo;
            // A null array becomes an empty one, so the Select in the Scale setup and fGetNearIdx
            // can run without a null check.
            this.m_arrDataRange = (arrDataRange == null) ? new double[0] : arrDataRange;
            this.m_bDoubleLog = bDoubleLog;
            this.m_bDebug = debug;

            // InitializeComponent reads the mode, settings and data range, so the fields above
            // must be set first.
            InitializeComponent(sXLabel);
        }

        /// <summary>
        /// Controls of other modes are never created and stay null. The handlers and
        /// fSetSettingInfo touch only the controls of the current mode.
        /// </summary>
        private void InitializeComponent(string sXLabel)
        {
            this.SuspendLayout();
            switch (m_emMode)
            {
                case emSettingMode.Range:
                    this.Text = "Graph settings";
                    cmbPltType = addCombo("Plot type", new string[] { "Line", "Point" });
                    cmbPltType.SelectedIndex = m_cSetInfo.emRngPltType.Equals(SeriesChartType.Point) ? 1 : 0;
                    ckbPltMark = addCheck("Line with point", m_cSetInfo.bRngPltMark);
                    txtXMin = addText(sXLabel + " min", fmt(m_cSetInfo.cRngStart.X));
                    txtXMax = addText(sXLabel + " max", fmt(m_cSetInfo.cRngLast.X));
                    txtYMin = addText("Y min", fmt(m_cSetInfo.cRngStart.Y));
                    txtYMax = addText("Y max", fmt(m_cSetInfo.cRngLast.Y));
                    addButton("Reset", btnReset_Click);
                    break;

                case emSettingMode.Scale:
                    this.Text = "Scale";
                    rdbSclPeak = addRadio("Peak fitting", m_cSetInfo.iSclFitMode == 0);
                    rdbSclRange = addRadio("Range fitting", m_cSetInfo.iSclFitMode == 1);
                    string[] arrItem = m_arrDataRange.Select(x => fmt(x)).ToArray();
                    cmbSclMin = addCombo(sXLabel + " min", arrItem);
                    cmbSclMax = addCombo(sXLabel + " max", arrItem);
                    cmbSclMin.SelectedIndex = fGetNearIdx(m_cSetInfo.cSclRange.Min);
                    cmbSclMax.SelectedIndex = fGetNearIdx(m_cSetInfo.cSclRange.Max);
                    break;

                case emSettingMode.OutData:
                case emSettingMode.OutResult:
                    this.Text = m_emMode.Equals(emSettingMode.OutData) ? "Output data" : "Output result";
                    txtOutPath = addText("Output folder", m_cSetInfo.sOutPath);
                    addButton("Browse...", btnOutPath_Click);
                    if (m_emMode.Equals(emSettingMode.OutData))
                    {
                        ckbOutIndiv = addCheck("Individual files", m_cSetInfo.bOutIndiv);
                        ckbOutCollect = addCheck("One file", m_cSetInfo.bOutCollect);
                        txtOutCollect = addText("File name", m_cSetInfo.sOutCollect);
                    }
                    break;

                case emSettingMode.Capture:
                    this.Text = "Capture image";
                    txtCapFile = addText("File (png/bmp/jpg)", m_cSetInfo.sCapFile);
                    addButton("Browse...", btnCapFile_Click);
                    ckbCapInfo = addCheck("Add information", m_cSetInfo.bCapInfo);
                    cmbCapInfoSpace = addCombo("Information position", new string[] { "Top", "Bottom" });
                    cmbCapInfoSpace.SelectedIndex = (m_cSetInfo.iCapInfoSpace == 1) ? 1 : 0;
                    nudCapWidth = addNumeric("Width [pixel]", m_cSetInfo.iCapImgWidth);
                    nudCapHeight = addNumeric("Height [pixel]", m_cSetInfo.iCapImgHeight);
                    break;
            }

            this.btnOK = new Button();
            this.btnOK.Location = new Point(182, m_iTop + 8);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel = new Button();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(263, m_iTop + 8);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(350, m_iTop + 42);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmAnaPltSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #region 画面部品

        /// <summary>
        /// Invariant culture writes '.' as the decimal point, matching the invariant parsing in
        /// fSetSettingInfo, so values round-trip on any locale.
        /// </summary>
        private static string fmt(double d)
        {
            return d.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Overload for the float X/Y of the PointF range values.
        /// </summary>
        private static string fmt(float f)
        {
            return f.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Draws only the label; the row position is advanced by addRow, not here. The +3 offset
        /// lines the text up with the control.
        /// </summary>
        private void addRowLabel(string sLabel)
        {
            Label lbl = new Label();
            lbl.Location = new Point(12, m_iTop + 3);
            lbl.Size = new Size(130, 20);
            lbl.Text = sLabel;
            this.Controls.Add(lbl);
        }

        /// <summary>
        /// A null label gives a control-only row: checkboxes, radios and buttons carry their own
        /// text but still start at x = 148.
        /// </summary>
        private T addRow<T>(string sLabel, T ctrl) where T : Control
        {
            if (sLabel != null)
            {
                addRowLabel(sLabel);
            }
            ctrl.Location = new Point(148, m_iTop);
            ctrl.Size = new Size(190, 20);
            this.Controls.Add(ctrl);
            // Row pitch 28 = 20-pixel control height plus spacing.
            m_iTop += 28;
            return ctrl;
        }

        private TextBox addText(string sLabel, string sValue)
        {
            TextBox txt = addRow(sLabel, new TextBox());
            txt.Text = sValue;
            return txt;
        }

        private ComboBox addCombo(string sLabel, string[] arrItem)
        {
            ComboBox cmb = addRow(sLabel, new ComboBox());
            // DropDownList allows only listed items. SelectedIndex stays -1 until set.
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Items.AddRange(arrItem);
            return cmb;
        }

        private CheckBox addCheck(string sText, bool bChecked)
        {
            CheckBox ckb = addRow(null, new CheckBox());
            ckb.Text = sText;
            ckb.Checked = bChecked;
            return ckb;
        }

        private RadioButton addRadio(string sText, bool bChecked)
        {
            RadioButton rdb = addRow(null, new RadioButton());
            rdb.Text = sText;
            rdb.Checked = bChecked;
            return rdb;
        }

        /// <summary>
        /// Allowed values are 1 to 10000.
        /// </summary>
        private NumericUpDown addNumeric(string sLabel, int iValue)
        {
            NumericUpDown nud = addRow(sLabel, new NumericUpDown());
            nud.Minimum = 1;
            nud.Maximum = 10000;
            // Clamped before assignment, because NumericUpDown throws for a Value outside its
            // limits. For example, 0 becomes 1 and 20000 becomes 10000.
            nud.Value = Math.Max(1, Math.Min(10000, iValue));
            return nud;
        }

        private void addButton(string sText, EventHandler handler)
        {
            Button btn = addRow(null, new Button());
            // Overrides the 20-pixel height set by addRow.
            btn.Height = 23;
            btn.Text = sText;
            btn.Click += handler;
        }

        /// <summary>
        /// 指定値に最も近いデータ値のインデックス
        /// </summary>
        private int fGetNearIdx(double dValue)
        {
            // With no data, -1 leaves the combo unselected, and OK then rejects the Scale input.
            if (m_arrDataRange.Length == 0)
            {
                return -1;
            }
            if (double.IsNaN(dValue))
            {
                // A NaN setting falls back to the first item.
                return 0;
            }
            int iRet = 0;
            for (int i = 1; i < m_arrDataRange.Length; i++)
            {
                // Strict <, so ties keep the lower index. For example, data 0.01, 0.02, 0.04 and
                // value 0.03 give distances 0.02, 0.01, 0.01, and index 1 wins.
                if (Math.Abs(m_arrDataRange[i] - dValue) < Math.Abs(m_arrDataRange[iRet] - dValue))
                {
                    iRet = i;
                }
            }
            return iRet;
        }

        #endregion

        #region イベント

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Only refills the boxes; the values reach m_cSetInfo when OK passes validation.
            txtXMin.Text = fmt(m_cSetInfo.cDefResetRangeStart.X);
            txtXMax.Text = fmt(m_cSetInfo.cDefResetRangeLast.X);
            txtYMin.Text = fmt(m_cSetInfo.cDefResetRangeStart.Y);
            txtYMax.Text = fmt(m_cSetInfo.cDefResetRangeLast.Y);
        }

        private void btnOutPath_Click(object sender, EventArgs e)
        {
            string sPath = "";
            // The box takes whatever selectFolder leaves in sPath.
            clsGuiUtil.selectFolder(txtOutPath.Text.Trim(), ref sPath);
            txtOutPath.Text = sPath;
        }

        private void btnCapFile_Click(object sender, EventArgs e)
        {
            string sFile = clsGuiUtil.getSaveFile("PNG (*.png)|*.png|BMP (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg", "png", "Capture image");
            // An empty result keeps the previous file name.
            if (sFile.Length > 0)
            {
                txtCapFile.Text = sFile;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string sErr = "";
            // On failure the dialog stays open with the user's input intact.
            if (!fSetSettingInfo(ref sErr))
            {
                clsCommonUtil.showMsg(sErr);
                return;
            }
            // The parent receives the edited object itself.
            this.FORM_PARENT.m_cSettingInfo = m_cSetInfo;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 画面の値を設定情報に格納する
        /// </summary>
        private bool fSetSettingInfo(ref string retErr)
        {
            switch (m_emMode)
            {
                case emSettingMode.Range:
                    float fXMin, fXMax, fYMin, fYMax;
                    // NumberStyles.Float accepts surrounding whitespace, a sign, a decimal point
                    // and an exponent such as "1e-3".
                    if (!float.TryParse(txtXMin.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fXMin)
                        || !float.TryParse(txtXMax.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fXMax)
                        || !float.TryParse(txtYMin.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fYMin)
                        || !float.TryParse(txtYMax.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fYMax))
                    {
                        retErr = "Please enter numbers in the range.";
                        return false;
                    }
                    // Equal bounds are rejected too; for example, X min 0.5 with X max 0.5.
                    if (fXMin >= fXMax || fYMin >= fYMax)
                    {
                        retErr = "The minimum must be smaller than the maximum.";
                        return false;
                    }
                    // Written only after every check has passed, so a rejected Range input leaves
                    // these settings unchanged.
                    m_cSetInfo.emRngPltType = (cmbPltType.SelectedIndex == 1) ? SeriesChartType.Point : SeriesChartType.Line;
                    m_cSetInfo.bRngPltMark = ckbPltMark.Checked;
                    m_cSetInfo.cRngStart = new PointF(fXMin, fYMin);
                    m_cSetInfo.cRngLast = new PointF(fXMax, fYMax);
                    break;

                case emSettingMode.Scale:
                    // Min must be chosen, and Max may not come before it. Equal indices are
                    // accepted and give Min == Max.
                    if (cmbSclMin.SelectedIndex < 0 || cmbSclMax.SelectedIndex < cmbSclMin.SelectedIndex)
                    {
                        retErr = "Please select the range.";
                        return false;
                    }
                    // Range fitting → 1; otherwise 0 (peak fitting).
                    m_cSetInfo.iSclFitMode = rdbSclRange.Checked ? 1 : 0;
                    // The range is taken from the data values themselves, not from the combo text.
                    m_cSetInfo.cSclRange = new clsDblRange(m_arrDataRange[cmbSclMin.SelectedIndex], m_arrDataRange[cmbSclMax.SelectedIndex]);
                    break;

                case emSettingMode.OutData:
                case emSettingMode.OutResult:
                    // Directory.Exists is false for an empty string, so a blank folder is rejected
                    // here.
                    if (!System.IO.Directory.Exists(txtOutPath.Text.Trim()))
                    {
                        retErr = "Please select the output folder.";
                        return false;
                    }
                    // Stored before the OutData checks below, so it is already written if one of
                    // them fails.
                    m_cSetInfo.sOutPath = txtOutPath.Text.Trim();
                    if (m_emMode.Equals(emSettingMode.OutData))
                    {
                        // At least one output mode must be chosen.
                        if (!ckbOutIndiv.Checked && !ckbOutCollect.Checked)
                        {
                            retErr = "Please select the output mode.";
                            return false;
                        }
                        // A collected file needs a name; individual-only output does not.
                        if (ckbOutCollect.Checked && txtOutCollect.Text.Trim().Length == 0)
                        {
                            retErr = "Please enter the file name.";
                            return false;
                        }
                        m_cSetInfo.bOutIndiv = ckbOutIndiv.Checked;
                        m_cSetInfo.bOutCollect = ckbOutCollect.Checked;
                        // The name is stored even when "One file" is unchecked.
                        m_cSetInfo.sOutCollect = txtOutCollect.Text.Trim();
                    }
                    break;

                case emSettingMode.Capture:
                    // Only emptiness is checked; the extension is not validated here.
                    if (txtCapFile.Text.Trim().Length == 0)
                    {
                        retErr = "Please enter the file name.";
                        return false;
                    }
                    m_cSetInfo.sCapFile = txtCapFile.Text.Trim();
                    m_cSetInfo.bCapInfo = ckbCapInfo.Checked;
                    // 0 = Top, 1 = Bottom. Always set, because the combo was given a selection in
                    // InitializeComponent.
                    m_cSetInfo.iCapInfoSpace = cmbCapInfoSpace.SelectedIndex;
                    // The decimal is already limited to 1–10000 by the control, so the cast cannot
                    // overflow.
                    m_cSetInfo.iCapImgWidth = (int)nudCapWidth.Value;
                    m_cSetInfo.iCapImgHeight = (int)nudCapHeight.Value;
                    break;
            }
            return true;
        }

        #endregion
    }
}

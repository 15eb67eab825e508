/*
 * Lays out, fills and scrolls a block of three result panels, each showing one Guinier fit entry
 * from m_arrAnalysisList. The vertical scroll bar picks the first list entry shown. Its handler
 * refills all three panels through pnlGuiResult_SetDataAll and then marks the selected entry again
 * through pnlGuiResult_Select. The horizontal scroll bar shifts every header and value label left
 * by its Value, using value offsets that pnlGuiResult_InitLeft must already have stored in
 * m_arrI_ResultCtrlLeft. Lookup methods map a panel index of 0 to 2 onto the designer labels, and
 * the part also holds progress-bar helpers, the log-plot toggle and Dispose.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;

using clsImgAggrPrj;

namespace WAngler
{
    public partial class fmAnaPlt : Form
    {
        #region [pnlGuiResult]
        /// <summary>
        /// Stores each value column's x position as 10 pixels past the right edge of its header in
        /// panel 0, so a header at Left 22 with Width 60 puts its value at 92. Slot 9 (program) has
        /// no header and sits 100 pixels right of slot 8. Only panel 0 is measured, and the same
        /// offsets are used for all three panels. This must run before pnlGuiResult_SetLeft reads
        /// the array.
        /// </summary>
        private void pnlGuiResult_InitLeft()
        {
            m_arrI_ResultCtrlLeft[0] = lblGuiRes_HFile_0.Left + lblGuiRes_HFile_0.Width + 10;
            m_arrI_ResultCtrlLeft[1] = lblGuiRes_HRngQ2_0.Left + lblGuiRes_HRngQ2_0.Width + 10;
            m_arrI_ResultCtrlLeft[2] = lblGuiRes_HRngQ_0.Left + lblGuiRes_HRngQ_0.Width + 10;
            m_arrI_ResultCtrlLeft[3] = lblGuiRes_HLimit_0.Left + lblGuiRes_HLimit_0.Width + 10;
            m_arrI_ResultCtrlLeft[4] = lblGuiRes_HRg_0.Left + lblGuiRes_HRg_0.Width + 10;
            m_arrI_ResultCtrlLeft[5] = lblGuiRes_HI0_0.Left + lblGuiRes_HI0_0.Width + 10;
            m_arrI_ResultCtrlLeft[6] = lblGuiRes_HI0PerC_0.Left + lblGuiRes_HI0PerC_0.Width + 10;
            m_arrI_ResultCtrlLeft[7] = lblGuiRes_HQuality_0.Left + lblGuiRes_HQuality_0.Width + 10;
            m_arrI_ResultCtrlLeft[8] = lblGuiRes_HAggr_0.Left + lblGuiRes_HAggr_0.Width + 10;
            m_arrI_ResultCtrlLeft[9] = m_arrI_ResultCtrlLeft[8] + 100;
        }

        /// <summary>
        /// Puts the header labels of panel idx back at fixed x positions. First-column headers go
        /// to 22. The Rg and I0/C headers go to 220, because they share a row with the limit and
        /// I0. The aggregation header goes to 150 on the quality row. An idx outside 0 to 2 makes
        /// the getters return null, so the first assignment throws and the catch shows the message
        /// instead of passing the exception on.
        /// </summary>
        private void pnlGuiResult_SetHeaderLeft(int idx)
        {
            Label oLbl = null;
            try
            {
                oLbl = this.lblGuiRes_HFile_Get(idx);
                oLbl.Left = 22;
                oLbl = lblGuiRes_HRangeQ2_Get(idx);
                oLbl.Left = 22;
                oLbl = lblGuiRes_HRangeQ_Get(idx);
                oLbl.Left = 22;
                oLbl = lblGuiRes_HLimit_Get(idx);
                oLbl.Left = 22;
                oLbl = lblGuiRes_HRg_Get(idx);
                oLbl.Left = 220;
                oLbl = lblGuiRes_HI0_Get(idx);
                oLbl.Left = 22;
                oLbl = lblGuiRes_HI0perC_Get(idx);
                oLbl.Left = 220;
                oLbl = lblGuiRes_HQuality_Get(idx);
                oLbl.Left = 22;
                oLbl = lblGuiRes_HAggr_Get(idx);
                oLbl.Left = 150;
            }
            catch (Exception ex)
            {
                clsCommonUtil.showMsg("Err: " + ex.Message, 0);
            }
            oLbl = null;
        }

        /// <summary>
        /// Shifts every label of panel idx left by iValue, the horizontal scroll position. Headers
        /// use the same fixed bases as pnlGuiResult_SetHeaderLeft, and values use the stored
        /// offsets. For example, iValue 30 moves the file header to -8 and the file value to
        /// m_arrI_ResultCtrlLeft[0] - 30. An iValue of 0 gives the unscrolled layout.
        /// </summary>
        private void pnlGuiResult_SetLeft(int idx, int iValue)
        {
            Label oLbl = null;
            try
            {
                oLbl = this.lblGuiRes_HFile_Get(idx);
                oLbl.Left = 22 - iValue;
                oLbl = this.lblGuiResFile_Get(idx);
                oLbl.Left = m_arrI_ResultCtrlLeft[0] - iValue;
                
                oLbl = lblGuiRes_HRangeQ2_Get(idx);
                oLbl.Left = 22 - iValue;
                oLbl = lblGuiResRangeQ2_Get(idx);
                oLbl.Left = m_arrI_ResultCtrlLeft[1] - iValue;
                
                oLbl = lblGuiRes_HRangeQ_Get(idx);
                oLbl.Left = 22 - iValue;
                oLbl = lblGuiResRangeQ_Get(idx);
                oLbl.Left = m_arrI_ResultCtrlLeft[2] - iValue;

                oLbl = lblGuiRes_HLimit_Get(idx);
                oLbl.Left = 22 - iValue;
                oLbl = lblGuiResLimit_Get(idx);
                oLbl.Left = m_arrI_ResultCtrlLeft[3] - iValue;

                oLbl = lblGuiRes_HRg_Get(idx);
                oLbl.Left = 220 - iValue;
                oLbl = lblGuiResRg_Get(idx);
                oLbl.Left = m_arrI_ResultCtrlLeft[4] - iValue;

                oLbl = lblGuiRes_HI0_Get(idx);
                oLbl.Left = 22 - iValue;
                oLbl = lblGuiResI0_Get(idx);
                oLbl.Left = m_arrI_ResultCtrlLeft[5] - iValue;

                oLbl = lblGuiRes_HI0perC_Get(idx);
                oLbl.Left = 220 - iValue;
                oLbl = lblGuiResI0perC_Get(idx);
                oLbl.Left = m_arrI_ResultCtrlLeft[6] - iValue;

                oLbl = lblGuiRes_HQuality_Get(idx);
                oLbl.Left = 22 - iValue;
                oLbl = lblGuiResQuality_Get(idx);
                oLbl.Left = m_arrI_ResultCtrlLeft[7] - iValue;

                oLbl = lblGuiRes_HAggr_Get(idx);
                oLbl.Left = 150 - iValue;
                oLbl = lblGuiResAggregate_Get(idx);
                oLbl.Left = m_arrI_ResultCtrlLeft[8] - iValue;

                // The program label has no header of its own; it follows the aggregation value
                // through slot 9.
                oLbl = lblGuiResAutorg_Get(idx);
                oLbl.Left = m_arrI_ResultCtrlLeft[9] - iValue;
            }
            catch (Exception ex)
            {
                clsCommonUtil.showMsg("Err: " + ex.Message, 0);
            }
            oLbl = null;
        }

        /// <summary>
        /// Places the rows 14 pixels apart starting at 3: file, then Q^2 range, then Q range. Row
        /// 45 holds limit and Rg, row 59 holds I0 and I0/C, and row 73 holds quality, aggregation
        /// and program. A bad idx is reported in the same way as in pnlGuiResult_SetLeft.
        /// </summary>
        private void pnlGuiResult_SetTop(int idx)
        {
            Label oLbl = null;
            try
            {
                oLbl = lblGuiRes_HFile_Get(idx);
                oLbl.Top = 3;
                oLbl = this.lblGuiResFile_Get(idx);
                oLbl.Top = 3;

                oLbl = lblGuiRes_HRangeQ2_Get(idx);
                oLbl.Top = 17;
                oLbl = lblGuiResRangeQ2_Get(idx);
                oLbl.Top = 17;

                oLbl = lblGuiRes_HRangeQ_Get(idx);
                oLbl.Top = 31;
                oLbl = lblGuiResRangeQ_Get(idx);
                oLbl.Top = 31;

                oLbl = lblGuiRes_HLimit_Get(idx);
                oLbl.Top = 45;
                oLbl = lblGuiResLimit_Get(idx);
                oLbl.Top = 45;
                oLbl = lblGuiRes_HRg_Get(idx);
                oLbl.Top = 45;
                oLbl = lblGuiResRg_Get(idx);
                oLbl.Top = 45;

                oLbl = lblGuiRes_HI0_Get(idx);
                oLbl.Top = 59;
                oLbl = lblGuiResI0_Get(idx);
                oLbl.Top = 59;
                oLbl = lblGuiRes_HI0perC_Get(idx);
                oLbl.Top = 59;
                oLbl = lblGuiResI0perC_Get(idx);
                oLbl.Top = 59;

                oLbl = lblGuiRes_HQuality_Get(idx);
                oLbl.Top = 73;
                oLbl = lblGuiResQuality_Get(idx);
                oLbl.Top = 73;
                oLbl = lblGuiRes_HAggr_Get(idx);
                oLbl.Top = 73;
                oLbl = lblGuiResAggregate_Get(idx);
                oLbl.Top = 73;
                oLbl = lblGuiResAutorg_Get(idx);
                oLbl.Top = 73;
            }
            catch (Exception ex)
            {
                clsCommonUtil.showMsg("Err: " + ex.Message, 0);
            }
            oLbl = null;
        }

        /// <summary>
        /// The horizontal scroll range depends on panel 0's width, so it is recomputed on every
        /// resize.
        /// </summary>
        private void pnlGuiRes_0_Resize(object sender, EventArgs e)
        {
            this.sbhGuiResult_SetMaximum();
        }

        private void pnlGuiResult_Select(string sId)
        {
            // Panel idx shows the entry sbvGuiResult.Value + idx. An empty id (no selection, also
            // while the closing form disposes its grid) marks no panel and reads neither the list
            // nor the main form.
            Panel[] arrPnl = { this.pnlGuiRes_0, this.pnlGuiRes_1, this.pnlGuiRes_2 };
            // arrPnl holds three panels, so GUI_RESULT_SHOW must not exceed three.
            for (int idx = 0; idx < GUI_RESULT_SHOW; idx++)
            {
                int ii = sbvGuiResult.Value + idx;
                // The count check keeps a panel with no list entry from reading the list, and
                // string.Equals compares the ids ordinally.
                bool bSel = sId.Length > 0 && ii < m_arrAnalysisList.Count && m_arrAnalysisList[ii].sId.Equals(sId);
                // Every panel is written on each call, so the previously marked panel returns to
                // the window color.
                arrPnl[idx].BackColor = bSel ? FORM_MAIN.COLOR_BACKGROUND : System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// Fills the panels with list entries iStartIdx to iStartIdx + 2. A panel without an entry
        /// is hidden. An entry without a Guinier result shows its file name and DEF_STR in every
        /// other field. The three format strings are built once per call from the CLS_OUTPUT digit
        /// settings.
        /// </summary>
        private void pnlGuiResult_SetDataAll(int iStartIdx)
        {
            string sRng = clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitRange);
            string sRg = clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitRg);
            string sI0 = clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitI0);
            Panel[] arrPnl = { this.pnlGuiRes_0, this.pnlGuiRes_1, this.pnlGuiRes_2 };
            for (int idx = 0; idx < GUI_RESULT_SHOW; idx++)
            {
                int ii = iStartIdx + idx;
                clsAnalysisInfo cInfo = (ii < m_arrAnalysisList.Count) ? m_arrAnalysisList[ii] : null;
                clsGuinierResult cRes = (cInfo == null) ? null : cInfo.cGuiResult;
                // A panel shows only while it has a list entry.
                arrPnl[idx].Visible = cInfo != null;
                // File, Q^2 range, Q range, QRg limit, Rg, I0, I0/C, quality, aggregation score, program
                string[] arrText = Enumerable.Repeat(DEF_STR, 10).ToArray();
                if (cInfo != null)
                {
                    arrText[0] = clsCommonUtil.getFileName(cInfo.sFileName);
                }
                if (cRes != null)
                {
                    // iFirst and iLast are 1-based point numbers in cOrgData.arrData, so iFirst 5
                    // reads arrData[4]. Both range texts come from these two points: dFirstSq for
                    // the Q^2 range and dFirst for the Q range.
                    stAnalysisData stFirst = cInfo.cOrgData.arrData[cRes.iFirst - 1];
                    stAnalysisData stLast = cInfo.cOrgData.arrData[cRes.iLast - 1];
                    arrText[1] = stFirst.dFirstSq.ToString(sRng) + " - " + stLast.dFirstSq.ToString(sRng);
                    arrText[2] = stFirst.dFirst.ToString(sRng) + " - " + stLast.dFirst.ToString(sRng);
                    // The limit is the last fit point's dFirst times Rg; for example, 0.05 times
                    // 26 gives 1.3, formatted with the DigitSrgLimit setting.
                    arrText[3] = (stLast.dFirst * cRes.dRg).ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitSrgLimit));
                    // Rg and I0 are shown as value(sigma), each using the digit setting of its own
                    // column.
                    arrText[4] = cRes.dRg.ToString(sRg) + "(" + cRes.dRgSigma.ToString(sRg) + ")";
                    arrText[5] = cRes.dI0.ToString(sI0) + "(" + cRes.dI0Sigma.ToString(sI0) + ")";
                    arrText[6] = cRes.dI0PerC.ToString(sI0);
                    // Quality is a fraction turned into a whole percent: 0.876 becomes
                    // Math.Round(87.6) = 88, shown as "88%". Math.Round rounds midpoints to even,
                    // so 0.125 gives 12.
                    arrText[7] = Math.Round(cRes.dQuality * 100).ToString() + "%";
                    // The aggregation score uses a fixed digit count of 2 rather than a CLS_OUTPUT
                    // setting.
                    arrText[8] = cRes.dAggr.ToString(clsCommonUtil.getFormatToString(2));
                    // iAutorg indexes the AUTORG_APP text table.
                    arrText[9] = AUTORG_APP[cRes.iAutorg];
                }
                // Labels are written even on hidden panels, so stale values from an earlier,
                // longer list are reset to DEF_STR.
                lblGuiResFile_Get(idx).Text = arrText[0];
                lblGuiResRangeQ2_Get(idx).Text = arrText[1];
                lblGuiResRangeQ_Get(idx).Text = arrText[2];
                lblGuiResLimit_Get(idx).Text = arrText[3];
                lblGuiResRg_Get(idx).Text = arrText[4];
                lblGuiResI0_Get(idx).Text = arrText[5];
                lblGuiResI0perC_Get(idx).Text = arrText[6];
                lblGuiResQuality_Get(idx).Text = arrText[7];
                lblGuiResAggregate_Get(idx).Text = arrText[8];
                lblGuiResAutorg_Get(idx).Text = arrText[9];
            }
        }

        /// <summary>
        /// Sets the caption from CAPTION_MSG[iMsgIndex] and centers it using its current width plus
        /// 10 pixels. For example, a panel 400 wide and a label 180 wide give Left = (400 - 190) /
        /// 2 = 105. Text and position change even when the panel is being hidden. Refresh repaints
        /// at once, so the message appears while the calling thread keeps working.
        /// </summary>
        private void pnlAction_Show(bool bVisible, int iMsgIndex = 0)
        {
            lblCaption.Text = CAPTION_MSG[iMsgIndex];
            lblCaption.Left = (pnlAction.Width - (lblCaption.Width + 10)) / 2;
            pnlAction.Visible = bVisible;
            this.Refresh();
        }

        /// <summary>
        /// This and the getters below map panel index 0, 1 or 2 to that panel's label for one
        /// column, with "_H" getters returning headers. Any other index returns null, which makes
        /// the layout methods throw into their catch.
        /// </summary>
        private Label lblGuiRes_HFile_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_HFile_0; break;
                case 1: oLbl = this.lblGuiRes_HFile_1; break;
                case 2: oLbl = this.lblGuiRes_HFile_2; break;
            }
            return oLbl;
        }

        private Label lblGuiResFile_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiResFile_0; break;
                case 1: oLbl = this.lblGuiResFile_1; break;
                case 2: oLbl = this.lblGuiResFile_2; break;
            }
            return oLbl;
        }

        private Label lblGuiRes_HRangeQ2_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_HRngQ2_0; break;
                case 1: oLbl = this.lblGuiRes_HRngQ2_1; break;
                case 2: oLbl = this.lblGuiRes_HRngQ2_2; break;
            }
            return oLbl;
        }

        private Label lblGuiResRangeQ2_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiResRngQ2_0; break;
                case 1: oLbl = this.lblGuiResRngQ2_1; break;
                case 2: oLbl = this.lblGuiResRngQ2_2; break;
            }
            return oLbl;
        }

        private Label lblGuiRes_HRangeQ_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_HRngQ_0; break;
                case 1: oLbl = this.lblGuiRes_HRngQ_1; break;
                case 2: oLbl = this.lblGuiRes_HRngQ_2; break;
            }
            return oLbl;
        }

        private Label lblGuiResRangeQ_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiResRngQ_0; break;
                case 1: oLbl = this.lblGuiResRngQ_1; break;
                case 2: oLbl = this.lblGuiResRngQ_2; break;
            }
            return oLbl;
        }
        
        private Label lblGuiRes_HLimit_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_HLimit_0; break;
                case 1: oLbl = this.lblGuiRes_HLimit_1; break;
                case 2: oLbl = this.lblGuiRes_HLimit_2; break;
            }
            return oLbl;
        }

        private Label lblGuiResLimit_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiResLimit_0; break;
                case 1: oLbl = this.lblGuiResLimit_1; break;
                case 2: oLbl = this.lblGuiResLimit_2; break;
            }
            return oLbl;
        }

        private Label lblGuiRes_HRg_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_HRg_0; break;
                case 1: oLbl = this.lblGuiRes_HRg_1; break;
                case 2: oLbl = this.lblGuiRes_HRg_2; break;
            }
            return oLbl;
        }

        private Label lblGuiResRg_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiResRg_0; break;
                case 1: oLbl = this.lblGuiResRg_1; break;
                case 2: oLbl = this.lblGuiResRg_2; break;
            }
            return oLbl;
        }

        private Label lblGuiRes_HI0_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_HI0_0; break;
                case 1: oLbl = this.lblGuiRes_HI0_1; break;
                case 2: oLbl = this.lblGuiRes_HI0_2; break;
            }
            return oLbl;
        }

        private Label lblGuiResI0_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiResI0_0; break;
                case 1: oLbl = this.lblGuiResI0_1; break;
                case 2: oLbl = this.lblGuiResI0_2; break;
            }
            return oLbl;
        }

        private Label lblGuiRes_HI0perC_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_HI0PerC_0; break;
                case 1: oLbl = this.lblGuiRes_HI0PerC_1; break;
                case 2: oLbl = this.lblGuiRes_HI0PerC_2; break;
            }
            return oLbl;
        }

        private Label lblGuiResI0perC_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiResI0PerC_0; break;
                case 1: oLbl = this.lblGuiResI0PerC_1; break;
                case 2: oLbl = this.lblGuiResI0PerC_2; break;
            }
            return oLbl;
        }

        private Label lblGuiRes_HQuality_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_HQuality_0; break;
                case 1: oLbl = this.lblGuiRes_HQuality_1; break;
                case 2: oLbl = this.lblGuiRes_HQuality_2; break;
            }
            return oLbl;
        }

        private Label lblGuiResQuality_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_Quality_0; break;
                case 1: oLbl = this.lblGuiRes_Quality_1; break;
                case 2: oLbl = this.lblGuiRes_Quality_2; break;
            }
            return oLbl;
        }

        private Label lblGuiRes_HAggr_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_HAggr_0; break;
                case 1: oLbl = this.lblGuiRes_HAggr_1; break;
                case 2: oLbl = this.lblGuiRes_HAggr_2; break;
            }
            return oLbl;
        }

        private Label lblGuiResAutorg_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_Autorg_0; break;
                case 1: oLbl = this.lblGuiRes_Autorg_1; break;
                case 2: oLbl = this.lblGuiRes_Autorg_2; break;
            }
            return oLbl;
        }

        private Label lblGuiResAggregate_Get(int idx)
        {
            Label oLbl = null;
            switch (idx)
            {
                case 0: oLbl = this.lblGuiRes_Aggr_0; break;
                case 1: oLbl = this.lblGuiRes_Aggr_1; break;
                case 2: oLbl = this.lblGuiRes_Aggr_2; break;
            }
            return oLbl;
        }
        #endregion //[pnlGuiResult]

        #region [sbhGuiResult]
        /// <summary>
        /// The scroll range is the part of PNL_GUIRES_WIDTH beyond panel 0's current width, so 900
        /// - 700 gives a Maximum of 200. When the panel is at least that wide (iMax below 1),
        /// Maximum becomes 0 and the bar is hidden and disabled.
        /// </summary>
        private void sbhGuiResult_SetMaximum()
        {
            bool bEnb = true;

            int iMax = PNL_GUIRES_WIDTH - pnlGuiRes_0.Width;
            if (iMax < 1)
            {
                iMax = 0;
                bEnb = false;
            }

            sbhGuiResult.Maximum = iMax;
            sbhGuiResult.Visible = bEnb;
            sbhGuiResult.Enabled = bEnb;
        }

        /// <summary>
        /// The same offset is applied to all three panels, so their columns stay lined up while
        /// scrolling.
        /// </summary>
        private void sbhGuiResult_Scroll(object sender, ScrollEventArgs e)
        {
            int iValue = sbhGuiResult.Value;
            this.pnlGuiResult_SetLeft(0, iValue);
            this.pnlGuiResult_SetLeft(1, iValue);
            this.pnlGuiResult_SetLeft(2, iValue);
        }
        #endregion //[sbhGuiResult]

        #region [sbvGuiResult]

        /// <summary>
        /// Value is the list index shown in panel 0. After the refill the highlight must be applied
        /// again, because different entries now sit under the panels. It is only marked again when
        /// m_iFileListSelectIndex points to an entry.
        /// </summary>
        private void sbvGuiResult_Scroll(object sender, ScrollEventArgs e)
        {
            int iStartIdx = sbvGuiResult.Value;
            this.pnlGuiResult_SetDataAll(iStartIdx);
            if (m_iFileListSelectIndex >= 0)
            {
                clsAnalysisInfo oInfo = m_arrAnalysisList[m_iFileListSelectIndex];
                this.pnlGuiResult_Select(oInfo.sId);
            }
        }

        /// <summary>
        /// Maximum is the last list index, so 5 entries give 4. With an empty list both Maximum and
        /// Value are forced to 0, so a later refill starts at the top. The bar is shown and enabled
        /// only for more than 3 entries, since three panels already show up to three.
        /// </summary>
        private void sbvGuiResult_SetMaximum()
        {
            bool bEnb = false;
            int cnt = m_arrAnalysisList.Count;
            if (cnt > 0)
            {
                sbvGuiResult.Maximum = cnt - 1;
            }
            else
            {
                sbvGuiResult.Maximum = 0;
                sbvGuiResult.Value = 0;
            }
            if (cnt > 3)
            {
                bEnb = true;
            }
            sbvGuiResult.Visible = bEnb;
            sbvGuiResult.Enabled = bEnb;
        }

        #endregion //[sbvGuiResult]

        #region ToolStripProgressBar

        /// <summary>
        /// Takes the maximum first and then the minimum, the reverse of the order in which they are
        /// assigned.
        /// </summary>
        private void tsProgress_Set(int iMax, int iMin)
        {
            this.tsProgress.Minimum = iMin;
            this.tsProgress.Maximum = iMax;
        }

        private void tsProgress_Visible(bool bVisible)
        {
            this.tsProgress.Visible = bVisible;
        }

        /// <summary>
        /// The value must lie between Minimum and Maximum, or the progress bar throws
        /// ArgumentOutOfRangeException. Refresh repaints the form at once, and Thread.Sleep then
        /// blocks the calling thread for 200 ms on each update.
        /// </summary>
        private void tsProgress_Update(int iValue)
        {
            this.tsProgress.Value = iValue;
            this.Refresh();
            Thread.Sleep(200);
        }
        #endregion //ToolStripProgressBar

        /// <summary>
        /// Log scale is refused when the x display minimum or maximum is zero or negative. The
        /// handler is detached while the box is unchecked so that change does not run this method
        /// again, and it is attached again before the message. The early return leaves m_bDoubleLog
        /// and the plot unchanged.
        /// </summary>
        private void ckbLogPlot_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbLogPlot.Checked)
            {
                if (PLT_SHOW_VAL_MAX.X <= 0 || PLT_SHOW_VAL_MIN.X <= 0)
                {
                    this.ckbLogPlot.CheckedChanged -= new System.EventHandler(ckbLogPlot_CheckedChanged);
                    this.ckbLogPlot.Checked = false;
                    this.ckbLogPlot.CheckedChanged += new System.EventHandler(ckbLogPlot_CheckedChanged);
                    clsCommonUtil.showMsg("X-axis could not be displayed in Log scale because of the negative number or zero.", 0);
                    return;
                }             
            }

            // plot result
            m_bDoubleLog = ckbLogPlot.Checked;
            // Each BeginUpdate is paired with EndUpdate on the same control. The point-detail
            // headers are reset and repainted before the chart is redrawn with the new
            // m_bDoubleLog value.
            clsGuiUtil.BeginUpdate(this.grpPointDetails);
            this.lblPltHeader_Init(false);
            grpPointDetails.Refresh();
            clsGuiUtil.EndUpdate(this.grpPointDetails);

            clsGuiUtil.BeginUpdate(this.chtMain);
            this.fUpdatePlot();
            clsGuiUtil.EndUpdate(this.chtMain);
        }

        #region Form event
        /// <summary>
        /// When called with disposing true, releases the designer's components container if it
        /// exists, then lets the base Form dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion //from event
    }
}

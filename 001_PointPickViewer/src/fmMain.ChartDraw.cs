/*
 * Builds and scales the two charts of the main form: chtMain, which shows one series per plot
 * channel in the current window, and chtPointPick, which shows the point-pick data and, when
 * enabled, a transmittance series on a second Y axis. fDrawMain resets the main axes, settles the
 * X range, computes the Y range into m_cMainYRange through fGetDataMaxMinValue, adds the series,
 * and only then calls fSetChartMainLabel, which rounds the axis bounds and writes custom labels.
 * fDrawPointPick adds the series selected by the m_emGraphSwitch flags, then
 * fSetChartPointPickLabel picks 1-2-5 step intervals and calls fSetPointPickLabelY to label each Y
 * axis. All of these read and write shared form fields such as m_arrPlotData, m_cPointData,
 * m_cMainXRange, m_cMainYRange and the log flags, and fLockControl enables or disables the input
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using clsImgAggrPrj;

using System.Windows.Forms.DataVisualization.Charting;


namespace PointPickViewer
{
    public partial class fmMain : Form
    {
        #region Main ChartLabelメソッド
        /// <summary>
        /// グラフ文字設定
        /// </summary>
        private void fSetChartMainLabel()
        {
            double dblMax = 0;
            double dblMin = 0;
            double dblInterval = double.NaN;
            double dblDesPlases = 0;
            double dblFrom = 0;
            double dblTo = 0;

            // Only the channel at m_iShowMainChIndex is read for the X bounds; the two ref
            // arguments receive the maximum and then the minimum, the same order
            // fGetDataMaxMinValue relies on.
            m_arrPlotData[m_iShowMainChIndex].getMaxMinValue(m_bLogX, true, m_cMainXRange, ref dblTo, ref dblFrom);
            //X

            dblDesPlases = fGetDecimalPlases(dblFrom);
            // Multiplying by the factor from fGetDecimalPlases, flooring, and dividing back rounds
            // the minimum down at that resolution, e.g. with factor 10, 1.234 becomes 1.2; the
            // maximum below is rounded up the same way (1.234 becomes 1.3), so the axis encloses
            // the data.
            dblMin = System.Math.Floor(dblFrom * dblDesPlases) / dblDesPlases;

            dblDesPlases = fGetDecimalPlases(dblTo);
            dblMax = System.Math.Ceiling(dblTo * dblDesPlases) / dblDesPlases;
            dblInterval = clsCommonUtil.getIntervalMaxMin(dblMax, dblMin);

            chtMain.ChartAreas[0].AxisX.Minimum = dblMin;
            chtMain.ChartAreas[0].AxisX.Maximum = dblMax;
            chtMain.ChartAreas[0].AxisX.Interval = dblInterval;

            // The value getOffsetValue derives from the interval and the rounded minimum is
            // applied negated as IntervalOffset, moving where the tick sequence starts relative to
            // the minimum.
            double dblOffset = clsCommonUtil.getOffsetValue(chtMain.ChartAreas[0].AxisX.Interval
                                , chtMain.ChartAreas[0].AxisX.Minimum);

            chtMain.ChartAreas[0].AxisX.IntervalOffset = -dblOffset;

            // The Y bounds come from m_cMainYRange, which fDrawMain fills through
            // fGetDataMaxMinValue just before calling this method, so this method must not run
            // before that step.
            dblDesPlases = fGetDecimalPlases(m_cMainYRange.Min);
            dblMin = System.Math.Floor(m_cMainYRange.Min * dblDesPlases) / dblDesPlases;

            dblDesPlases = fGetDecimalPlases(m_cMainYRange.Max);
            dblMax = System.Math.Ceiling(m_cMainYRange.Max * dblDesPlases) / dblDesPlases;
            dblInterval = clsCommonUtil.getIntervalMaxMin(dblMax, dblMin);

            chtMain.ChartAreas[0].AxisY.Minimum = dblMin;
            chtMain.ChartAreas[0].AxisY.Maximum = dblMax;
            chtMain.ChartAreas[0].AxisY.Interval = dblInterval;

            dblOffset = clsCommonUtil.getOffsetValue(chtMain.ChartAreas[0].AxisY.Interval
                                , chtMain.ChartAreas[0].AxisY.Minimum);

            chtMain.ChartAreas[0].AxisY.IntervalOffset = -dblOffset;
            // Setting Crossing to the Y minimum draws the X axis along the bottom of the plot
            // rather than at Y = 0, which matters when the range does not include zero.
            chtMain.ChartAreas[0].AxisY.Crossing = chtMain.ChartAreas[0].AxisY.Minimum;

            // Both label builders read the Minimum, Maximum and Interval just assigned, so they
            // must run after the axis setup above.
            fSetChartMainLabelX();
            fSetChartMainLabelY();
        }

        /// <summary>
        /// 最終地点を選択するX方向グラフ文字設定
        /// </summary>
        private void fSetChartPointPickLabel()
        {
            double dblMax = 0;
            double dblMin = 0;
            double dblInterval = double.NaN;
            double dblDesPlases = 0;
            double dblFrom = 0;
            double dblTo = 0;

            bool bRetFlg = true;
            // Candidate steps are 1, 2 and 5 times a power of ten, tried in increasing order until
            // one is coarse enough.
            int[] c_iParam = { 1, 2, 5 };

            int iParamPos = 0;
            int iKeta = 0;


            double dblTmp = 0;

            bRetFlg = true;
            // Stops at the first step that leaves at most 10 ticks over the point count, e.g. 73
            // points: 1, 2 and 5 give 73, 36.5 and 14.6 ticks, then 10 gives 7.3, so the X
            // interval is 10.
            while (bRetFlg)
            {
                dblTmp = c_iParam[iParamPos] * Math.Pow(10, iKeta);
                dblTmp = clsCommonUtil.correctErrorValue(dblTmp);

                if (m_cPointData.arrData.Length / dblTmp > 10)
                {
                    iParamPos++;
                    if (iParamPos >= c_iParam.Length)
                    {
                       // 数を多くする場合は、１０の位を増加
                        iParamPos = 0;
                        iKeta++;
                    }
                }
                else
                {
                    // ループを止める
                    dblInterval = dblTmp;
                    bRetFlg = false;
                }
            }

            //10程度に収まる間隔値
            chtPointPick.ChartAreas[0].AxisX.Interval = dblInterval;

            //Y最大値の修正
            m_cPointData.getMaxMinValue(false, ref dblFrom, ref dblTo);

            // Multiplying the factor by 10 makes this rounding ten times finer than in
            // fSetChartMainLabel; here dblTo is rounded down as the minimum and dblFrom rounded up
            // as the maximum.
            dblDesPlases = fGetDecimalPlases(dblTo) * 10;
            dblMin = System.Math.Floor(dblTo * dblDesPlases) / dblDesPlases;

            dblDesPlases = fGetDecimalPlases(dblFrom) * 10;
            dblMax = System.Math.Ceiling(dblFrom * dblDesPlases) / dblDesPlases;
            dblInterval = clsCommonUtil.getIntervalMaxMin(dblMax, dblMin);

            dblTmp = dblInterval;
            iParamPos = 0;
            iKeta = 0;

            bRetFlg = true;
            // The base interval from getIntervalMaxMin is enlarged by 1, 2, 5, 10, 20… until the
            // span holds at most 5 steps, e.g. span 8 with base 1: step 1 gives 8, step 2 gives 4,
            // so the interval is 2.
            while (bRetFlg)
            {
                dblTmp = dblInterval * c_iParam[iParamPos] * Math.Pow(10, iKeta);
                dblTmp = clsCommonUtil.correctErrorValue(dblTmp);

                if ((clsCommonUtil.correctErrorValue((dblMax - dblMin) / dblTmp) > 5))
                {
                    iParamPos++;
                    if (iParamPos >= c_iParam.Length)
                    {
                        // 数を多くする場合は、１０の位を増加
                        iParamPos = 0;
                        iKeta++;
                    }
                }
                else
                {
                    // ループを止める
                    dblInterval = dblTmp;
                    bRetFlg = false;
                }
            }

            chtPointPick.ChartAreas[0].AxisY.Interval = dblInterval;

            // dbl用途未定 is the number of extra intervals added above the rounded maximum: 2
            // normally, but 1 when the span holds fewer than 3 intervals, e.g. span 4 with
            // interval 2 gives 2, so one interval of headroom is added.
            double dbl用途未定 = 2;
            if (((dblMax - dblMin) / dblInterval) < 3)
            {
                dbl用途未定 = 1;
            }


            chtPointPick.ChartAreas[0].AxisY.Minimum = dblMin;
            chtPointPick.ChartAreas[0].AxisY.Maximum = dblMax + (dblInterval * dbl用途未定);
            chtPointPick.ChartAreas[0].AxisY.Crossing = chtPointPick.ChartAreas[0].AxisY.Minimum;

            double dblOffset = clsCommonUtil.getOffsetValue(chtPointPick.ChartAreas[0].AxisY.Interval
                                , chtPointPick.ChartAreas[0].AxisY.Minimum);


            chtPointPick.ChartAreas[0].AxisY.IntervalOffset = -dblOffset;

            // Y軸の目盛りを実数に補正
            chtPointPick.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
            // The check uses the axis Maximum, which already includes the headroom; if fewer than
            // two whole major intervals fit, a minor grid at one fifth of the interval is turned
            // on so the axis still shows several gridlines.
            if ((int)((chtPointPick.ChartAreas[0].AxisY.Maximum - chtPointPick.ChartAreas[0].AxisY.Minimum) / dblInterval) < 2)
            {
                chtPointPick.ChartAreas[0].AxisY.MinorGrid.Enabled = true;
                chtPointPick.ChartAreas[0].AxisY.MinorGrid.Interval = chtPointPick.ChartAreas[0].AxisY.Interval / 5;

                dblOffset = clsCommonUtil.getOffsetValue(chtPointPick.ChartAreas[0].AxisY.MinorGrid.Interval
                                    , chtPointPick.ChartAreas[0].AxisY.Minimum);

                chtPointPick.ChartAreas[0].AxisY.MinorGrid.IntervalOffset = -dblOffset;
            }
            // Labels for the primary Y axis are built from the Minimum, Maximum and Interval set
            // above, so this call must come after them.
            fSetPointPickLabelY(false);

            // The second Y axis is configured only when transmittance is enabled, with the same
            // 1-2-5 search, headroom and minor-grid rules as the primary axis.
            if (m_bTransmittanceEnable)
            {
                // 透過率計算
                m_cPointData.getMaxMinTransmittance(ref dblFrom, ref dblTo);

                // The rounding resolution comes from the spread between the two values rather than
                // from each bound, so both bounds are rounded at the same scale; dblFrom is
                // treated as the maximum.
                double dblDiff = dblFrom - dblTo;

                dblDesPlases = fGetDecimalPlases(dblDiff);
                dblMin = Math.Floor(dblTo * dblDesPlases) / dblDesPlases;
                dblMax = Math.Ceiling(dblFrom * dblDesPlases) / dblDesPlases;
                dblInterval = clsCommonUtil.getIntervalMaxMin(dblMax, dblMin);

                dblTmp = dblInterval;
                iParamPos = 0;
                iKeta = 0;

                bRetFlg = true;
                while (bRetFlg)
                {
                    dblTmp = dblInterval * c_iParam[iParamPos] * Math.Pow(10, iKeta);
                    dblTmp = clsCommonUtil.correctErrorValue(dblTmp);

                    if ((dblMax - dblMin) / dblTmp > 5)
                    {
                        iParamPos++;
                        if (iParamPos >= c_iParam.Length)
                        {
                            // 数を多くする場合は、１０の位を増加
                            iParamPos = 0;
                            iKeta++;
                        }
                    }
                    else
                    {
                        // ループを止める
                        dblInterval = dblTmp;
                        bRetFlg = false;
                    }
                }
                dbl用途未定 = 2;
                if (((dblMax - dblMin) / dblInterval) < 3)
                {
                    dbl用途未定 = 1;
                }

                // Interval is written before Minimum and Maximum here, whereas the primary axis
                // receives its interval before its bounds as well, so getOffsetValue below sees
                // the final values for both axes.
                chtPointPick.ChartAreas[0].AxisY2.Interval = dblInterval;
                chtPointPick.ChartAreas[0].AxisY2.Minimum = dblMin;
                chtPointPick.ChartAreas[0].AxisY2.Maximum = dblMax + (dblInterval * dbl用途未定);
                chtPointPick.ChartAreas[0].AxisY2.Crossing = chtPointPick.ChartAreas[0].AxisY2.Minimum;

                dblOffset = clsCommonUtil.getOffsetValue(chtPointPick.ChartAreas[0].AxisY2.Interval
                    , chtPointPick.ChartAreas[0].AxisY2.Minimum);


                chtPointPick.ChartAreas[0].AxisY2.IntervalOffset = -dblOffset;

                // Y軸の目盛りを実数に補正
                chtPointPick.ChartAreas[0].AxisY2.MinorGrid.Enabled = false;
                if ((int)((chtPointPick.ChartAreas[0].AxisY2.Maximum - chtPointPick.ChartAreas[0].AxisY2.Minimum) / dblInterval) < 2)
                {
                    chtPointPick.ChartAreas[0].AxisY2.MinorGrid.Enabled = true;
                    chtPointPick.ChartAreas[0].AxisY2.MinorGrid.Interval = chtPointPick.ChartAreas[0].AxisY2.Interval / 5;

                    dblOffset = clsCommonUtil.getOffsetValue(chtPointPick.ChartAreas[0].AxisY2.MinorGrid.Interval
                                        , chtPointPick.ChartAreas[0].AxisY2.Minimum);

                    chtPointPick.ChartAreas[0].AxisY2.MinorGrid.IntervalOffset = -dblOffset;
                }
                // Passing true makes fSetPointPickLabelY label AxisY2 and set its title.
                fSetPointPickLabelY(true);
            }
        }
        #endregion

        #region コントロールロックメソッド
        /// <summary>
        /// ロックの有無でコントロールの有効状態切替
        /// </summary>
        /// <param name="bLock">ロックON/OFF</param>
        private void fLockControl(bool bLock)
        {
            // Every control gets the negation of bLock, so true disables input and false restores
            // it.
            pnlMainSetting.Enabled = !bLock;
            pnlSlope.Enabled = !bLock;
            btnOpenSetting.Enabled = !bLock;
            ckbLogX.Enabled = !bLock;
            ckbLogY.Enabled = !bLock;
            btnSetPoint.Enabled = !bLock;
            ntbPoint.Enabled = !bLock;
            pnlGraphSwitch.Enabled = !bLock;
            // The two output buttons are only toggled when m_bMonitor is false; while monitoring,
            // their enabled state is left as it was.
            if (!m_bMonitor)
            {
                btnOutput.Enabled = !bLock;
                btn3dOutput.Enabled = !bLock;
            }
            dgvFileList.Enabled = !bLock;
            lblMainNext.Enabled = !bLock;
            lblMainPrev.Enabled = !bLock;
            chtPointPick.Enabled = !bLock;

            // Refresh repaints the form at once so the new enabled states show before any long
            // work that follows.
            Refresh();
        }
        #endregion

        #region Main ラベルメソッド
        /// <summary>
        /// グラフX方向ラベルセット
        /// </summary>
        private void fSetChartMainLabelX()
        {
            chtMain.ChartAreas[0].AxisX.CustomLabels.Clear();

            double dblMin = chtMain.ChartAreas[0].AxisX.Minimum;
            double dblMax = chtMain.ChartAreas[0].AxisX.Maximum;
            double dblInterval = chtMain.ChartAreas[0].AxisX.Interval;
            string strTxt = "";
            CustomLabel clsCLabel = null;

            double dblFrom = 0;
            double dblTo = 0;

            // Casting to int truncates toward zero, e.g. min 0.5, max 10.5, interval 2 gives
            // indexes 0 to 5 and labels 0, 2, 4, 6, 8, 10.
            int iBgnChIndex = (int)(dblMin / dblInterval);
            int iEndChIndex = (int)(dblMax / dblInterval);

            for (int ilop = iBgnChIndex; ilop <= iEndChIndex; ilop++)
            {
                // In log mode the text and position are the raw index, not the index times the
                // interval, so labels fall on whole axis values.
                if (m_bLogX)
                {
                    strTxt = ilop.ToString();
                    dblFrom = ilop - 0.5;
                    dblTo = ilop + 0.5;
                }
                else
                {
                    strTxt = (ilop * dblInterval).ToString();
                    // Each label spans a fixed ±0.5 around its value in axis units, not a width
                    // based on the interval.
                    dblFrom = ((ilop * dblInterval) - 0.5);
                    dblTo = ((ilop * dblInterval) + 0.5);
                }

                clsCLabel = new CustomLabel();

                clsCLabel.Text = strTxt;
                clsCLabel.FromPosition = dblFrom;        // ラベルの定位置左側
                clsCLabel.ToPosition = dblTo;          // ラベルの定位置右側
                clsCLabel.RowIndex = 0;
                clsCLabel.LabelMark = LabelMarkStyle.None;

                chtMain.ChartAreas[0].AxisX.CustomLabels.Add(clsCLabel);
            }
        }

        /// <summary>
        /// グラフY方向ラベルセット
        /// </summary>
        private void fSetChartMainLabelY()
        {

            chtMain.ChartAreas[0].AxisY.CustomLabels.Clear();

            double dblMin = chtMain.ChartAreas[0].AxisY.Minimum;
            double dblMax = chtMain.ChartAreas[0].AxisY.Maximum;

            // The interval is recomputed from the rounded bounds instead of being read from
            // AxisY.Interval, so label spacing follows getIntervalMaxMin directly.
            double dblInterval = clsCommonUtil.getIntervalMaxMin(dblMax, dblMin);

            // Ceiling at the start and Floor at the end keep every label inside the axis range,
            // e.g. min -3, max 12, interval 5 gives indexes 0 to 2 and labels 0, 5, 10.
            int iBgnChIndex = (int)Math.Ceiling(dblMin / dblInterval);
            int iEndChIndex = (int)Math.Floor(dblMax / dblInterval);

            string strTxt = "";
            CustomLabel clsCLabel = null;

            for (int ilop = iBgnChIndex; ilop <= iEndChIndex; ilop++)
            {
                // 表示数字の決定
                strTxt = "";

                double dblTmptxt = ilop * dblInterval;
                strTxt = dblTmptxt.ToString();
                // ラベルの登録

                clsCLabel = new CustomLabel();

                clsCLabel.Text = strTxt;
                clsCLabel.FromPosition = (dblTmptxt - 0.5);
                clsCLabel.ToPosition = (dblTmptxt + 0.5);
                clsCLabel.RowIndex = 0; ;
                clsCLabel.LabelMark = LabelMarkStyle.None;

                chtMain.ChartAreas[0].AxisY.CustomLabels.Add(clsCLabel);
            }
        }
        #endregion
        #region 最終地点を選択するメソッド
        /// <summary>
        /// 最終地点を選択するY方向グラフ文字設定
        /// </summary>
        private void fSetPointPickLabelY(bool bY2)
        {
            double dblMin = 0;
            double dblMax = 0;
            double dblInterval = 0;
            string strTitle = "";
            // One method serves both axes; bY2 selects AxisY2 titled Transmittance, otherwise
            // AxisY titled I.
            if (bY2)
            {
                chtPointPick.ChartAreas[0].AxisY2.CustomLabels.Clear();
                dblMin = chtPointPick.ChartAreas[0].AxisY2.Minimum;
                dblMax = chtPointPick.ChartAreas[0].AxisY2.Maximum;
                dblInterval = chtPointPick.ChartAreas[0].AxisY2.Interval;
                strTitle = "Transmittance";
            }
            else
            {
                chtPointPick.ChartAreas[0].AxisY.CustomLabels.Clear();
                dblMin = chtPointPick.ChartAreas[0].AxisY.Minimum;
                dblMax = chtPointPick.ChartAreas[0].AxisY.Maximum;
                dblInterval = chtPointPick.ChartAreas[0].AxisY.Interval;
                strTitle = "I";
            }

            int iBgnChIndex = (int)(dblMin / dblInterval);
            int iEndChIndex = (int)(dblMax / dblInterval);

            // 表示数字の決定
            string strTxt = "";
            string strTxtFormat = "";
            double dblTmptxt = 0;
            // The number of decimals shown is taken from the interval's decimal place, so a step
            // of 0.05 gives labels with enough digits to show it.
            int iIntervalKeta = (int)Math.Abs(clsCommonUtil.getDecimalPlaceToValue(dblInterval));
            strTxtFormat = clsCommonUtil.getFormatToString(iIntervalKeta);

            // The loop counts from zero to the index span and adds iBgnChIndex back, so it covers
            // the same truncated indexes as in fSetChartMainLabelX.
            for (int ilop = 0; ilop <= (iEndChIndex - iBgnChIndex); ilop++)
            {
                dblTmptxt = (ilop + iBgnChIndex) * dblInterval;
                // correctErrorValue is applied to the product before formatting so the label text
                // comes from the corrected value.
                dblTmptxt = clsCommonUtil.correctErrorValue(dblTmptxt);

                strTxt = dblTmptxt.ToString(strTxtFormat);

                // ラベルの登録
                CustomLabel clsCLabel = new CustomLabel();

                clsCLabel.Text = strTxt;
                // Unlike the main chart, each label spans exactly one interval centred on its
                // value, so neighbouring labels meet without overlapping.
                clsCLabel.FromPosition = (dblTmptxt - dblInterval / 2);
                clsCLabel.ToPosition = (dblTmptxt + dblInterval / 2);
                clsCLabel.RowIndex = 0; ;
                clsCLabel.LabelMark = LabelMarkStyle.None;

                if (bY2)
                {
                    chtPointPick.ChartAreas[0].AxisY2.CustomLabels.Add(clsCLabel);
                    // The title is assigned inside the loop, so it is set only when at least one
                    // label is created.
                    chtPointPick.ChartAreas[0].AxisY2.Title = strTitle;
                }
                else
                {
                    chtPointPick.ChartAreas[0].AxisY.CustomLabels.Add(clsCLabel);
                    chtPointPick.ChartAreas[0].AxisY.Title = strTitle;
                }
            }
        }
        #endregion
        #region グラフ表示エリア動作メソッド

        #region 全体設定メソッド
        /// <summary>
        /// 指定Lineの選択
        /// </summary>
        /// <param name="iIdx">表示Line番号</param>
        /// <param name="bSelectOn">選択状態</param>
        private void fSelectPlot(int iIdx, bool bSelectOn)
        {
        }

        /// <summary>
        /// 間引き値
        /// </summary>
        /// <param name="iRange"></param>
        /// <returns></returns>
        private int fGetRamdomInt(int iRange = 0)
        {
            int iRetVal = 0;
            // A range of 0 falls back to NUM_CHT_MAIN_STEP.
            if (iRange == 0)
            {
                iRetVal = NUM_CHT_MAIN_STEP;
            }
            else
            {
                iRetVal = iRange;
            }

            Random cRnd = new Random();
            int iRnd = 0;
            // Sums iRetVal random remainders and reduces the sum modulo iRetVal, so the result
            // lies from 0 up to iRetVal minus 1; with a range of 1 it is always 0.
            for (int ilop = 0; ilop < iRetVal; ilop++)
            {
                int j = (int)Math.Abs(cRnd.Next() % (double)iRetVal);
                iRnd += j;
            }
            return (int)Math.Abs((iRnd % (double)iRetVal));
        }

        /// <summary>
        /// 表示数と間引き幅の取得
        /// </summary>
        /// <param name="iLineCount">Line総数</param>
        /// <param name="iShowPlot">表示数</param>
        /// <param name="retX">X間引き幅</param>
        /// <param name="retZ">Z間引き幅</param>
        private void fGetThinningOutParam(int iLineCount, int iShowPlot
            , ref int retX, ref int retZ)
        {
            // Both steps are fixed at 1 here, so in fDrawMain the test ilop % 1 == 0 passes for
            // every channel and no channel is skipped.
            retX = 1;
            retZ = 1;
        }
        #endregion

        #region 全体描画メソッド
        private void fDrawMain()
        {
            // With no plot data, the chart is left untouched, and only the check boxes and the
            // range and count labels below are updated.
            if (m_arrPlotData.Count > 0)
            {
                clsGuiUtil.BeginUpdate(chtMain);

                // クリア
                chtMain.Series.Clear();

                // Setting NaN puts the axis bounds and interval back to automatic, so stale values
                // from the previous draw do not constrain the new series.
                chtMain.ChartAreas[0].AxisX.Maximum = double.NaN;
                chtMain.ChartAreas[0].AxisX.Minimum = double.NaN;
                chtMain.ChartAreas[0].AxisX.Interval = double.NaN;
                chtMain.ChartAreas[0].AxisY.Maximum = double.NaN;
                chtMain.ChartAreas[0].AxisY.Minimum = double.NaN;
                chtMain.ChartAreas[0].AxisY.Interval = double.NaN;

                try
                {
                    int iBgnPlotNum = m_iShowMainChIndex;
                    int iEndPlotNum = m_iShowMainChIndex + m_iMainPlotMax;

                    // The window is m_iMainPlotMax channels from m_iShowMainChIndex, with the end
                    // used as an exclusive bound and clamped to the channel count, e.g. start 8,
                    // max 5, 10 channels gives channels 8 and 9.
                    if (iEndPlotNum >= m_arrPlotData.Count)
                    {
                        iEndPlotNum = m_arrPlotData.Count;
                    }

                    int iDataCount = m_arrPlotData[0].arrData.Length;

                    // If either X bound is not a usable number, the full X extent is fetched; the
                    // range is replaced only when fGetAllRangeX reports success.
                    if (!clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Min) ||
                        !clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Max))
                    {

                        double dblMin = 0;
                        double dblMax = 0;
                        if (fGetAllRangeX(ref dblMin, ref dblMax))
                        {
                            m_cMainXRange = new clsDblRange(dblMin, dblMax);
                        }
                    }

                    if (clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Min) &&
                        clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Max))
                    {
                        // The point count defaults to the full length of channel 0 and is narrowed
                        // to the points inside the X range whenever that range is valid.
                        iDataCount = m_arrPlotData[0].getCountRangeX(m_cMainXRange);
                    }

                    // This fills m_cMainYRange, which fSetChartMainLabel reads later, so it has to
                    // run before the series and labels are built.
                    fGetDataMaxMinValue(iBgnPlotNum, iEndPlotNum, m_cMainXRange, ref m_cMainYRange);

                    // 間引き処理必要なら実行
                    int iThinningOutX = 1;
                    int iThinningOutZ = 1;
                    int iShowPlot = iEndPlotNum - iBgnPlotNum;
                    fGetThinningOutParam(iDataCount, iShowPlot, ref iThinningOutX, ref iThinningOutZ);

                    int iGraphDepthSetting = 300;
                    int iGraphGapDepthSetting = CHART_MAIN_GAPDEPTH;

                    chtMain.ChartAreas[0].Area3DStyle.PointDepth = iGraphDepthSetting;
                    chtMain.ChartAreas[0].Area3DStyle.PointGapDepth = iGraphGapDepthSetting;

                    // One random offset is drawn for the whole channel loop, and each kept channel
                    // draws its own offset for thinning its points.
                    int iRand = fGetRamdomInt(iThinningOutZ);
                    bool bIrregularValueMax = false;

                    List<string> arrIrregularGraphName = new List<string>();

                    int iTotalRecord = 0;

                    // Channels are added from the last to the first in the window, so the series
                    // order in chtMain is the reverse of the channel order.
                    for (int ilop = iEndPlotNum - 1; ilop >= iBgnPlotNum; ilop--)
                    {
                        if (ilop % iThinningOutZ == iRand)
                        {
                            int iRand2 = fGetRamdomInt(iThinningOutX);
                            bool bIrregularValue = false;
                            int iCntVal = 0;
                            Series objSeries = fGetSeriesMainData(ilop
                                                              , m_bLogX, m_bLogY
                                                              , iRand2, iThinningOutX
                                                              , ref bIrregularValue
                                                              , ref iCntVal
                                );

                            chtMain.Series.Add(objSeries);
                            if (bIrregularValue)
                            {
                                bIrregularValueMax = bIrregularValue;
                                arrIrregularGraphName.Add(objSeries.Name);
                            }
                            // DoEvents lets the form process pending messages while each series is
                            // built, keeping the window responsive during long draws.
                            System.Windows.Forms.Application.DoEvents();
                            iTotalRecord += iCntVal;
                        }
                    }

                    // The attention panel is shown once, listing the name of every series that
                    // reported irregular values.
                    if (bIrregularValueMax)
                    {
                        string strMsg = "These graphs contain many invalid data.";

                        pnlAtention_SetVisible(true, strMsg, arrIrregularGraphName.ToArray());
                    }

                    fSetChartMainLabel();

                    lblTotalPoint_SetText(iTotalRecord);
                }
                catch (Exception ex)
                {
                    // On any failure the partly built series are removed and the error is logged
                    // together with the window start and channel count.
                    chtMain.Series.Clear();

                    string strMsg = "fDrawMain Err: ";
                    strMsg += ex.Message;
                    txtLog_SetLog(strMsg);

                    strMsg = " - m_iShowMainChIndex: " + m_iShowMainChIndex.ToString();
                    txtLog_SetLog(strMsg);
                    strMsg = " - m_arrPlotData.Count: " + m_arrPlotData.Count.ToString();
                    txtLog_SetLog(strMsg);
                }

                // EndUpdate sits outside the try block, so it is paired with BeginUpdate whether
                // or not drawing failed.
                clsGuiUtil.EndUpdate(chtMain);

            }

            if (m_bLogX != ckbLogX.Checked)
            {
                // The handler is detached while the check box is synced to the flag, so the change
                // does not trigger ckbLogX_CheckedChanged again; the Y check box below is handled
                // the same way.
                ckbLogX.CheckedChanged -= ckbLogX_CheckedChanged;
                ckbLogX.Checked = m_bLogX;
                ckbLogX.CheckedChanged += ckbLogX_CheckedChanged;
            }

            if (m_bLogY != ckbLogY.Checked)
            {
                ckbLogY.CheckedChanged -= ckbLogY_CheckedChanged;
                ckbLogY.Checked = m_bLogY;
                ckbLogY.CheckedChanged += ckbLogY_CheckedChanged;
            }
            lblRangeX_SetText(m_cMainXRange, false);
            lblPlotMax_SetText(m_iMainPlotMax);
        }

        /// <summary>
        /// 全最終地点を選択描画
        /// </summary>
        private void fDrawPointPick()
        {
            // A null data object returns before anything is cleared, leaving the previous chart as
            // it is.
            if (m_cPointData == null)
            {
                return;
            }

            // クリア
            chtPointPick.Series.Clear();

            chtPointPick.Legends.Clear();

            chtPointPick.ChartAreas[0].AxisY.Maximum = double.NaN;
            chtPointPick.ChartAreas[0].AxisY.Minimum = double.NaN;
            chtPointPick.ChartAreas[0].AxisY.Interval = double.NaN;

            // Empty data returns after the series, legends and Y bounds have been cleared, so the
            // chart shows nothing; this happens before BeginUpdate, so no EndUpdate is needed.
            if (m_cPointData.arrData.Length == 0)
            {
                return;
            }

            clsGuiUtil.BeginUpdate(chtPointPick);
            {
                try
                {
                    // m_emGraphSwitch is a bit set: each flag present adds its series
                    // independently, so either series, both, or neither may be drawn.
                    if ((m_emGraphSwitch & emGraphSwitch.CONSTRAINED_FOCAL_POINT) > 0)
                    {
                        // 最終地点
                        Series objSeries = fGetSeriesPointPickData(m_cPointData);
                        objSeries.IsVisibleInLegend = true;
                        chtPointPick.Series.Add(objSeries);
                    }


                    if ((m_emGraphSwitch & emGraphSwitch.TRANSMITTANCE) > 0)
                    {
                        // 位相透過率
                        Series objSeries = fGetSeriesTransmittance(m_cPointData);
                        objSeries.IsVisibleInLegend = true;
                        chtPointPick.Series.Add(objSeries);
                    }

                    // X軸用調整
                    fSetChartPointPickLabel();
                    fGetPlotExAreaSize();

                    for (int ilop = 0; ilop < chtPointPick.Series.Count; ilop++)
                    {
                        // One legend is created per series, named after it and docked to the first
                        // chart area.
                        Legend objLeg = new Legend(chtPointPick.Series[ilop].Name);
                        objLeg.Position.Auto = true;
                        objLeg.DockedToChartArea = chtPointPick.ChartAreas[0].Name;
                        objLeg.TableStyle = LegendTableStyle.Wide;
                        chtPointPick.Legends.Add(objLeg);
                    }
                }
                catch (Exception ex)
                {
                    clsCommonUtil.showMsg(ex.Message, 0);
                }
            }
            clsGuiUtil.EndUpdate(chtPointPick);
        }

        /// <summary>
        /// グラフのYの最大最小値
        /// </summary>
        /// <param name="iStartIndex">開始番号</param>
        /// <param name="iLastIndex">終了番号</param>
        /// <param name="cRangeX">X範囲</param>
        /// <param name="retRangeY">Y範囲</param>
        private bool fGetDataMaxMinValue(int iStartIndex, int iLastIndex, clsDblRange cRangeX
            , ref clsDblRange retRangeY)
        {
            bool bRetFlg = false;

            // The Y range is reset to NaN first, so a failed search returns false with a NaN range
            // rather than a stale one.
            retRangeY = new clsDblRange(double.NaN, double.NaN);

            if (m_arrPlotData.Count > 0)
            {
                double dblTmpMax = double.MinValue;
                double dblTmpMin = double.MaxValue;

                // The end index is exclusive and clamped to the channel count, matching the window
                // used in fDrawMain.
                if (iLastIndex > m_arrPlotData.Count)
                {
                    iLastIndex = m_arrPlotData.Count;
                }

                for (int ilop = iStartIndex; ilop < iLastIndex; ilop++)
                {
                    double dblMax = 0;
                    double dblMin = 0;
                    double dblXMax = 0;
                    double dblXMin = 0;
                    m_arrPlotData[ilop].getMaxMinValue(m_bLogY, false, cRangeX, ref dblMax, ref dblMin);
                    m_arrPlotData[ilop].getMaxMinValue(false, false, cRangeX, ref dblXMax, ref dblXMin);

                    if (clsCommonUtil.checkDoubleValueEnable(dblMax) && dblTmpMax < dblMax)
                    {
                        dblTmpMax = dblMax;
                    }

                    if (clsCommonUtil.checkDoubleValueEnable(dblMin) && dblTmpMin > dblMin)
                    {
                        dblTmpMin = dblMin;
                    }
                }

                // The MinValue and MaxValue sentinels detect the case where no channel yielded a
                // usable maximum or minimum; the range is then left as NaN.
                if (clsCommonUtil.checkDoubleValueEnable(dblTmpMax) &&
                    clsCommonUtil.checkDoubleValueEnable(dblTmpMin) &&
                    !dblTmpMax.Equals(double.MinValue) && !dblTmpMin.Equals(double.MaxValue))
                {
                    if (!m_bLogY)
                    {
                        // On a linear scale the minimum is forced to 0, so the Y axis and the
                        // color range start at zero even when all values are positive.
                        dblTmpMin = 0;
                        m_cMainColorRange = new clsDblRange(dblTmpMin, dblTmpMax);
                    }
                    else
                    {
                        // On a log scale the values are exponents, so the color range is converted
                        // back with a power of ten while the returned Y range stays in log units.
                        m_cMainColorRange = new clsDblRange(Math.Pow(10, dblTmpMin), Math.Pow(10, dblTmpMax));
                    }

                    retRangeY = new clsDblRange(dblTmpMin, dblTmpMax);
                    bRetFlg = true;
                }
            }
            return bRetFlg;
        }
        #endregion
        #endregion
    }
}

/*
 * Draws and drives the two charts of this plot control: the main chart plots each loaded data
 * entry as a line of X (linear Col1 or LogCol1, chosen by LOG_MODE_X) against LogCol2, and the
 * excerpt chart plots, for each flagged entry, the Col2 of the point whose Col1 lies nearest an
 * excerpt value. Files are read into clsPlotParam objects by setPlotFile, the grid is filled by
 * setListPlotFile, and drawPlotFileList then calls drawPlot for tab 0 or drawPlotEx for tab 1. The
 * data both charts read is fetched through getMainPlotDataMode and getExcerptPlotDataMode for the
 * current m_emPlotMode. drawPlotEx draws nothing until setExcerptPlotParam has filled the excerpt
 * list. MAIN_ALL_VAL_X and MAIN_ALL_VAL_Y hold the full main-chart range that drawPlot keeps and
 * later view checks compare against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Text.RegularExpressions;

using clsImgAggrPrj;


namespace WAngler
{
    public partial class uclPlot : UserControl
    {
        #region ExcerptMain
        /// <summary>
        /// 【Excerpt】グラフポイント選択
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="retErr"></param>
        private void selectPlotExPoint(int idx, ref string retErr)
        {
            // Cleared first so an early return below leaves the caller with an empty error string.
            retErr = "";

            // Each of these early returns also leaves the five detail labels untouched, because
            // they are only written at the end of the method.
            clsPlotEx cParam = this.getExcerptPlotDataMode(m_emPlotMode);
            if (cParam == null) { return; }
            if (cParam.arrParam.Count == 0) { return; }

            // Only whether the count is nonzero matters; with no flagged entry there is no point
            // to highlight.
            int iPlotCnt = 0;
            for (int i = 0; i < cParam.arrParam.Count; i++)
            {
                if (cParam.arrParam[i].bPlot) { iPlotCnt++; }
            }
            if (iPlotCnt == 0) { return; }


            string sId = DEF_STR;
            string sName = DEF_STR;
            string sFile = DEF_STR;
            string sValueX = DEF_STR;
            string sValueY = DEF_STR;

            double dValueX = 0;
            double dValueY = 0;
            // Matches getExcerptSeriesData, which puts the k-th plotted entry (0-based) at X = k +
            // 1; for example idx 2 puts the marker at X = 3.
            double pointX = (idx + 1);

            try
            {
                getPltExParam(idx, ref sId, ref sName, ref sFile, ref dValueX, ref dValueY);

                // Series 0 is the excerpt line added by drawPlotEx and index 1 is the previous
                // highlight, so removing it keeps at most one marker on the chart.
                if (chtExcerpt.Series.Count > 1)
                {
                    chtExcerpt.Series.RemoveAt(1);
                }
                // A one-point series with a large lime circle acts as the highlight; because it is
                // added after the excerpt line it is drawn on top of it.
                Series srsPlot = new Series();
                srsPlot.Name = "Active";
                srsPlot.Color = Color.Lime;
                srsPlot.Points.AddXY(pointX, dValueY);
                srsPlot.ChartType = SeriesChartType.Line;
                srsPlot.MarkerStyle = MarkerStyle.Circle;
                srsPlot.MarkerSize = 10;

                chtExcerpt.Series.Add(srsPlot);

                //パラメータ設定
                sValueX = dValueX.ToString();
                // The numeric values are turned into label text here, before the empty-id check
                // can swap them out for DEF_STR.
                sValueY = dValueY.ToString();
                // An empty id from getPltExParam means no entry was found, so every label falls
                // back to DEF_STR instead of showing zeros; the marker added above stays on the
                // chart.
                if (sId.Length == 0)
                {
                    sId = DEF_STR;
                    sName = DEF_STR;
                    sFile = DEF_STR;
                    sValueX = DEF_STR;
                    sValueY = DEF_STR;
                }
            }
            catch (Exception ex)
            {
                // On failure the message goes back through retErr, and the labels below show
                // whatever values had been set before the throw, DEF_STR otherwise.
                retErr = ex.Message;
            }
            // Runs on both the success and the failure path.
            this.lblExId.Text = sId;
            this.lblExName.Text = sName;
            this.lblExFile.Text = sFile;
            this.lblExX.Text = sValueX;
            this.lblExY.Text = sValueY;
        }
        #endregion

        #region Main
        /// <summary>
        /// 【Main】グラフポイント選択
        /// </summary>
        /// <param name="idx"></param>
        private void selectPlot(int idx)
        {
            // Redraws the main chart with the entry at idx drawn thicker and last, so it sits on
            // top of the other series.
            clsPlot cParam = this.getMainPlotDataMode(this.m_emPlotMode);
            if (cParam == null) { return; }
            if (cParam.Params.Length == 0) { return; }

            //表示対象チェック
            int iPlotCnt = 0;
            // The count covers only entries that are flagged and also pass checkMainPlotData; if
            // it is zero the chart is left as it was.
            try
            {
                for (int i = 0; i < cParam.Params.Length; i++)
                {
                    if (cParam.Params[i].PlotFlg)
                    {
                        if (this.checkMainPlotData(cParam.Params[i]))
                        {
                            iPlotCnt++;
                        }
                    }
                }
                if (iPlotCnt == 0) { return; }

                //前処理
                Series srsPlot = null;
                // Every series is removed and added again so that the selected one can be added
                // last, which puts it on top in drawing order.
                this.chtMain.Series.Clear();

                // idx -1 means no selection, so every flagged series is drawn at normal width; a
                // selected entry whose PlotFlg is off gets no emphasis either.
                if (idx != -1)
                {
                    if (cParam.Params[idx].PlotFlg)
                    {
                        // The thicker border marks the selection; drawPlot builds the same series
                        // at the default width.
                        srsPlot = this.getMainSeriesData(idx, LOG_MODE_X);
                        srsPlot.BorderWidth = 3;
                    }
                }

                for (int i = 0; i < cParam.Params.Length; i++)
                {
                    // The selected index is skipped here because its series is added after this
                    // loop.
                    if (idx != i)
                    {
                        if (cParam.Params[i].PlotFlg)
                        {
                            Series srs = this.getMainSeriesData(i, LOG_MODE_X);
                            this.chtMain.Series.Add(srs);
                        }
                    }
                }

                if (srsPlot != null)
                {
                    this.chtMain.Series.Add(srsPlot);
                }
                // Refreshing the whole control repaints the chart with the new series order.
                this.Refresh();
            }
            catch (Exception ex)
            {
                // Errors are reported to the user through clsCommonUtil.showMsg rather than
                // returned.
                clsCommonUtil.showMsg(ex.Message);
            }
        }

        /// <summary>
        /// 抜粋プロット
        /// </summary>
        private void drawPlotEx()
        {
            // Builds the excerpt chart: one line through the flagged excerpt entries, with a Y
            // axis scaled to their rounded min and max.
            clsPlotEx cParam = this.getExcerptPlotDataMode(m_emPlotMode);
            if (cParam == null)
            {
                return;
            }
            // Setting Maximum, Minimum and Interval to NaN returns the Chart axis to automatic
            // scaling, so an axis left unset below scales itself.
            this.chtExcerpt.Series.Clear();

            //スケール未設定状態に戻す
            this.chtExcerpt.ChartAreas[0].AxisY.Maximum = double.NaN;
            this.chtExcerpt.ChartAreas[0].AxisY.Minimum = double.NaN;
            this.chtExcerpt.ChartAreas[0].AxisY.Interval = double.NaN;
            // Returning after the reset leaves an empty, auto-scaled chart when the list has no
            // entries.
            if (cParam.arrParam.Count == 0) { return; }

            // The action panel is shown while drawing and hidden at the end; the hide sits after
            // the catch, so it also runs when drawing fails.
            this.pnlAction.Visible = true;
            this.Refresh();
            try
            {
                // The excerpt value is shown in lblExcerpt with the shared number format.
                double dVal = this.getExcerptValue(this.m_emPlotMode);
                this.lblExSet1col.Text = cParam.s1stCol;
                this.lbl_SetDouble(this.lblExcerpt, dVal, clsCommonUtil.getFormatToString(), false);

                this.lblExXHead.Text = cParam.s1stCol + ":";
                // lblExX is moved to 5 px right of its header, because the header width changes
                // with the first-column name.
                this.lblExX.Left = this.lblExXHead.Left + this.lblExXHead.Width + 5;

                //グラフを描画
                System.Windows.Forms.DataVisualization.Charting.Series srs = this.getExcerptSeriesData();
                chtExcerpt.Series.Add(srs);

                //Ｙ軸スケール
                double dMax = 0;
                double dMin = 0;
                double iOffset = double.NaN;

                //チャートの高さを１００として見た時の、桁落ち
                double dPlases = getDecimalPlases(cParam.dMaxY - cParam.dMinY);
                dMin = System.Math.Round(cParam.dMinY, (int)(System.Math.Log10(dPlases)) + 1);
                // Flooring the minimum and ceiling the maximum widens the range outward onto the
                // step; for example dMinY 1.234 and dMaxY 1.9 with step 10 give 1.2 and 1.9.
                dMin = System.Math.Floor(cParam.dMinY * dPlases) / dPlases;
                dMax = System.Math.Round(cParam.dMaxY, (int)(System.Math.Log10(dPlases)) + 1);
                dMax = System.Math.Ceiling(cParam.dMaxY * dPlases) / dPlases;

                // When both bounds round to the same value, as with every Y equal to 5 (span 0,
                // step 1, min = max = 5), the axis stays automatic.
                if (dMax > dMin)
                {
                    chtExcerpt.ChartAreas[0].AxisY.Maximum = dMax;
                    chtExcerpt.ChartAreas[0].AxisY.Minimum = dMin;

                    // Crossing at the minimum keeps the X axis along the bottom of the plot, even
                    // when the range holds negative values.
                    chtExcerpt.ChartAreas[0].AxisY.Crossing = chtExcerpt.ChartAreas[0].AxisY.Minimum;

                    iOffset = clsCommonUtil.getIntervalMaxMin(dMax, dMin);
                    chtExcerpt.ChartAreas[0].AxisY.Interval = iOffset;
                }
                //定型の間隔(Ｘ軸間隔5)
                chtExcerpt.ChartAreas[0].AxisX.Interval = 5;
                getPlotExAreaSize();
            }
            catch (Exception ex) {
                clsCommonUtil.showMsg(ex.Message);
            }
            // Hides the action panel that was shown before drawing.
            this.pnlAction.Visible = false;
        }
        #endregion

        #region GUI部
        /// <summary>
        /// 動作パネル表示切替
        /// </summary>
        /// <param name="bVisible"></param>
        public void pnlActionVisible(bool bVisible)
        {
            // Refresh repaints at once, so the panel shows or hides before the caller goes on with
            // the rest of its work.
            this.pnlAction.Visible = bVisible;
            this.Refresh();
        }
        #region Main
        /// <summary>
        /// グラフ1点のデータチェック
        /// ※対数で出力しない場合Xマイナス値を除外
        /// </summary>
        /// <param name="cParam"></param>
        /// <returns></returns>
        private bool checkMainPlotData(clsPlotParam cParam)
        {
            // An entry passes only when PlotFlg is set, both ends of its log Y range pass
            // checkDoubleValueEnable, and both ends of the X range for the current mode do too
            // (log range when LOG_MODE_X is set, linear otherwise); single points are not checked
            // here.
            bool bFlg = false;
            if (cParam.PlotFlg)
            {
                if (clsCommonUtil.checkDoubleValueEnable(cParam.LogMaxMinY.Min) &&
                    clsCommonUtil.checkDoubleValueEnable(cParam.LogMaxMinY.Max))
                {
                    if (this.LOG_MODE_X)
                    {
                        //対数設定
                        if (clsCommonUtil.checkDoubleValueEnable(cParam.LogMaxMinX.Min) &&
                            clsCommonUtil.checkDoubleValueEnable(cParam.LogMaxMinX.Max))
                        {
                            bFlg = true;
                        }
                    }
                    else
                    {
                        if (clsCommonUtil.checkDoubleValueEnable(cParam.MaxMinX.Min) &&
                            clsCommonUtil.checkDoubleValueEnable(cParam.MaxMinX.Max))
                        {
                            bFlg = true;
                        }
                    }
                }
            }
            return bFlg;
        }

        /// <summary>
        ///グラフ作成 
        /// </summary>
        private bool drawPlot(ref string retErr)
        {
            // Returns true only when at least one series was drawn and the axes were set; every
            // failure path puts a message in retErr.
            bool bRes = false;
            retErr = "";
            
            clsPlot cParam = this.getMainPlotDataMode(this.m_emPlotMode);
            if (cParam == null)
            {
                retErr = "Failed to graph drawing.\r\n\r\n - Plot data is invalid.";
                return false;
            }
            if (cParam.Params.Length == 0)
            {
                retErr = retErr = "Failed to graph drawing.\r\n\r\n - Plot data is nothing.";
                return false;
            }
            // setMaxMin and the zoom reset run before the ranges below are read and before any
            // series is added.
            cParam.setMaxMin();
            this.setMainAreaZoomReset();

            this.chtMain.Series.Clear();

            try
            {
                this.lblSet1col.Text = cParam.Col1st;

                //グラフ系列をセット
                bool bPlotFlg = false;
                // Only flagged entries that pass checkMainPlotData become series; bPlotFlg records
                // whether any did.
                for (int i = 0; i < cParam.Params.Length; i++)
                {
                    if (cParam.Params[i].PlotFlg)
                    {
                        bool bChk = this.checkMainPlotData(cParam.Params[i]);
                        if (bChk)
                        {
                            Series srs = this.getMainSeriesData(i, LOG_MODE_X);
                            this.chtMain.Series.Add(srs);
                            bPlotFlg = bChk;
                        }
                    }
                }

                // If no entry qualified, the chart is cleared and an error returned, so a partly
                // filled chart never stays.
                if (!bPlotFlg)
                {
                    this.chtMain.Series.Clear();
                    retErr = "Failed to graph drawing.\r\n\r\n - The value is invalid.";
                    return false;
                }

                //最大最小で表示範囲をセットする
                double dblOrgMaxX = 0;
                double dblOrgMinX = 0;
                double dblLogMaxX = 0;
                double dblLogMinX = 0;
                double dblLogMaxY = 0;
                double dblLogMinY = 0;

                // Each range end is passed to getBuffMaxMin with true for a maximum and false for
                // a minimum.
                dblOrgMaxX = clsCommonUtil.getBuffMaxMin(true, cParam.MaxMinX.Max);
                dblOrgMinX = clsCommonUtil.getBuffMaxMin(false, cParam.MaxMinX.Min);
                dblLogMaxX = clsCommonUtil.getBuffMaxMin(true, cParam.LogMaxMinX.Max);
                dblLogMinX = clsCommonUtil.getBuffMaxMin(false, cParam.LogMaxMinX.Min);
                dblLogMaxY = clsCommonUtil.getBuffMaxMin(true, cParam.LogMaxMinY.Max);
                dblLogMinY = clsCommonUtil.getBuffMaxMin(false, cParam.LogMaxMinY.Min);

                // The X range comes from the log or the linear bounds to match the series data,
                // while Y always uses the log range.
                if (LOG_MODE_X)
                {
                    this.chtMain_SetMaxMin(true, dblLogMaxX, dblLogMinX);
                }
                else
                {
                    this.chtMain_SetMaxMin(true, dblOrgMaxX, dblOrgMinX);
                }
                this.chtMain_SetMaxMin(false, dblLogMaxY, dblLogMinY);


                //全体最大値
                if (this.getAreaZoomFlg())
                {
                    // While zoomed, the stored full range can only widen: a stored X range of
                    // 0..100 with new bounds 10..150 becomes 0..150.
                    double allMaxValX = this.MAIN_ALL_VAL_X.Max;
                    double allMinValX = this.MAIN_ALL_VAL_X.Min;
                    double allMaxValY = this.MAIN_ALL_VAL_Y.Max;
                    double allMinValY = this.MAIN_ALL_VAL_Y.Min;

                    if (LOG_MODE_X)
                    {
                        if (allMaxValX < dblLogMaxX) { allMaxValX = dblLogMaxX; }
                        if (allMinValX > dblLogMinX) { allMinValX = dblLogMinX; }
                    }
                    else
                    {
                        if (allMaxValX < dblOrgMaxX) { allMaxValX = dblOrgMaxX; }
                        if (allMinValX > dblOrgMinX) { allMinValX = dblOrgMinX; }
                    }
                    //ズーム中は全体範囲を広げるのみ
                    this.MAIN_ALL_VAL_X = new clsDblRange(allMinValX, allMaxValX);

                    if (allMaxValY < dblLogMaxY) { allMaxValY = dblLogMaxY; }
                    if (allMinValY > dblLogMinY) { allMinValY = dblLogMinY; }
                    //ズーム中は全体範囲を広げるのみ
                    this.MAIN_ALL_VAL_Y = new clsDblRange(allMinValY, allMaxValY); 
                }
                else
                {
                    //XY共↑で更新済のため未ズーム状態なら全体は(Log)Min-Maxを採用
                    if (LOG_MODE_X)
                    {
                        // When not zoomed, the full range is simply replaced by the new bounds.
                        this.MAIN_ALL_VAL_X = new clsDblRange(dblLogMinX, dblLogMaxX);
                    }
                    else
                    {
                        this.MAIN_ALL_VAL_X = new clsDblRange(dblOrgMinX, dblOrgMaxX); 
                    }
                    this.MAIN_ALL_VAL_Y = new clsDblRange(dblLogMinY, dblLogMaxY); 
                }
                // Scroll, plot-area size and grid intervals are set last, because
                // setMainGridInterval reads the scale view those earlier steps leave.
                this.resetMainScroll();
                this.getPlotAreaSize();
                this.setMainGridInterval(this.m_emPlotMode);
                bRes = true;
            }
            catch (Exception ex)
            {
                // Any exception clears the series, so no half-drawn chart stays, and the message
                // is returned with the standard prefix.
                this.chtMain.Series.Clear();
                retErr = "Failed to graph drawing.\r\n\r\n - " + ex.Message;
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// グラフの目盛を調整する
        /// </summary>
        /// <param name="emMode"></param>
        private void setMainGridInterval(emPlotMode emMode)
        {
            // For each axis the visible view bounds are rounded, an interval is taken from
            // getIntervalMaxMin, and IntervalOffset is set to the negated getOffsetValue of that
            // interval and the view minimum; both intervals then go to setMainPlotInterval.
            double dMax = 0;
            double dMin = 0;

            double dScaleX = 0;
            double dScaleY = 0;

            //X軸
            dMax = System.Math.Round(chtMain.ChartAreas[0].AxisX.ScaleView.ViewMaximum, 8);
            // Rounding to 8 decimals drops floating-point residue, so a view bound of
            // 0.30000000000000004 is used as 0.3.
            dMin = System.Math.Round(chtMain.ChartAreas[0].AxisX.ScaleView.ViewMinimum, 8);
            dScaleX = clsCommonUtil.getIntervalMaxMin(dMax, dMin);
            //グラフ最低区画(Interval)をセット
            this.chtMain.ChartAreas[0].AxisX.Interval = dScaleX;

            double dOffset = clsCommonUtil.getOffsetValue(this.chtMain.ChartAreas[0].AxisX.Interval, dMin);
            chtMain.ChartAreas[0].AxisX.IntervalOffset = -dOffset;

            //Y軸
            dMax = System.Math.Round(chtMain.ChartAreas[0].AxisY.ScaleView.ViewMaximum, 8);
            dMin = System.Math.Round(chtMain.ChartAreas[0].AxisY.ScaleView.ViewMinimum, 8);
            dScaleY = clsCommonUtil.getIntervalMaxMin(dMax, dMin);
            //グラフ最低区画(Interval)をセット
            this.chtMain.ChartAreas[0].AxisY.Interval = dScaleY;

            dOffset = clsCommonUtil.getOffsetValue(this.chtMain.ChartAreas[0].AxisY.Interval, dMin);
            chtMain.ChartAreas[0].AxisY.IntervalOffset = -dOffset;

            //プロット値を設定
            this.setMainPlotInterval(emMode, dScaleX, dScaleY);
        }

        /// <summary>
        /// 対数軸調整(X軸)
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        private void setMainLabelX(double min, double max)
        {
            // Replaces the X labels with one "10^n" label per whole decade n between the bounds;
            // the labels are cleared first, so they stay empty if the method returns early.
            chtMain.ChartAreas[0].AxisX.CustomLabels.Clear();

            double dMin = 0;
            double dMax = 0;
            if (LOG_MODE_X)
            {
                //すでにLog時は対数を使っているため調整は無し
                dMin = min;
                // In log mode the bounds are already log10 values and are used as they are.
                dMax = max;
            }
            else
            {
                //0以下のデータはNgのためスルー
                if (min <= 0 || max <= 0)
                {
                    clsCommonUtil.showMsg("Data is invalid.");
                    return;
                }
                dMin = System.Math.Log10(min);
                dMax = System.Math.Log10(max);
            }
            string sLabel = "";

            System.Windows.Forms.DataVisualization.Charting.CustomLabel cLabel = null;

            // The int casts truncate toward zero: linear bounds 0.5 and 2000 give logs -0.30 and
            // 3.30, hence decades 0 to 3 and the labels 10^0, 10^1, 10^2 and 10^3.
            for (int i = (int)dMin; i <= (int)dMax; i++)
            {
                sLabel = "10^" + i.ToString();
                cLabel = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
                cLabel.Text = sLabel;
                // Each label spans half a unit on each side of i, so its text is centred on
                // position i.
                cLabel.FromPosition = i - 0.5;
                cLabel.ToPosition = i + 0.5;
                cLabel.RowIndex = 0;
                cLabel.LabelMark = System.Windows.Forms.DataVisualization.Charting.LabelMarkStyle.None;
                chtMain.ChartAreas[0].AxisX.CustomLabels.Add(cLabel);
            }
        }

        /// <summary>
        /// 対数軸調整(Y軸)
        /// </summary>
        /// <param name="dMin"></param>
        /// <param name="dMax"></param>
        private void setMainLabelY(double dMin, double dMax)
        {
            // Same decade labels for Y; the bounds are taken as log values already, and -1.7 to
            // 2.9 truncate to -1 and 2, giving 10^-1 through 10^2.
            this.chtMain.ChartAreas[0].AxisY.CustomLabels.Clear();

            for (int i = (int)dMin; i <= (int)dMax; i++)
            {
                string sLabel = "10^" + i.ToString();
                System.Windows.Forms.DataVisualization.Charting.CustomLabel cLabel = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
                cLabel.Text = sLabel;
                cLabel.FromPosition = i - 0.5;
                cLabel.ToPosition = i + 0.5;
                cLabel.RowIndex = 0;
                cLabel.LabelMark = System.Windows.Forms.DataVisualization.Charting.LabelMarkStyle.None;
                chtMain.ChartAreas[0].AxisY.CustomLabels.Add(cLabel);
            }
        }

        /// <summary>
        /// 表示範囲にマウスポイントがあるかチェック
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        private bool checkMainPlotArea(System.Drawing.Point location)
        {
            // Returns true when the point lies inside the rectangle from MAIN_PLT_AREA_PX_ST (low
            // corner) to MAIN_PLT_AREA_PX_LT (high corner); points on an edge count as inside.
            if (location.X > MAIN_PLT_AREA_PX_LT.X || location.X < MAIN_PLT_AREA_PX_ST.X) { return false; }
            if (location.Y > MAIN_PLT_AREA_PX_LT.Y || location.Y < MAIN_PLT_AREA_PX_ST.Y) { return false; }
            return true;
        }
        #endregion

        #region Excerpt
        /// <summary>
        /// 表示範囲にマウスポイントがあるかチェック
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        private bool checkExcerptPlotArea(System.Drawing.Point location)
        {
            // Same inclusive rectangle test, against the excerpt chart's EXCERPT_PLT_AREA_PX_ST
            // and EXCERPT_PLT_AREA_PX_LT corners.
            if (location.X > EXCERPT_PLT_AREA_PX_LT.X || location.X < EXCERPT_PLT_AREA_PX_ST.X) { return false; }
            if (location.Y > EXCERPT_PLT_AREA_PX_LT.Y || location.Y < EXCERPT_PLT_AREA_PX_ST.Y) { return false; }
            return true;
        }

        /// <summary>
        /// 抜粋値データのチェック
        /// </summary>
        /// <param name="emMode"></param>
        /// <returns></returns>
        private bool checkExcerptOutputData(emPlotMode emMode)
        {
            // True when checkExcerptPlotFlg reports at least one flagged excerpt entry.
            bool bFlg = false;
            int iPlotCount = checkExcerptPlotFlg(emMode);
            if (iPlotCount > 0) { bFlg = true; }
            return bFlg;
        }
        #endregion

        #region 一覧
        /// <summary>
        /// 出力対象の一覧を作る
        /// </summary>
        public void setListPlotFile()
        {
            // Fills the file grid from the current main data and syncs the first-column labels on
            // both tabs.
            clsPlot cParam = this.getMainPlotDataMode(m_emPlotMode);
            if (cParam == null) { return; }

            // The details button is enabled only when there is at least one entry.
            btnLineDetails_SetEnabled(false);
            if (cParam.Params.Length > 0) { btnLineDetails_SetEnabled(true); }
            clsGuiUtil.BeginUpdate(this.dgvPlotFile);

            //この呼出ではイベントを抑止する
            dgvPlotFile.CellValueChanged -= new DataGridViewCellEventHandler(this.dgvPlotFile_CellValueChanged);
            // Both handlers are detached while the grid is filled and attached again after, so the
            // fill does not fire them; since -= does nothing when a handler is absent, each ends
            // up attached once if it was attached at most once before.
            dgvPlotFile.RowEnter -= new DataGridViewCellEventHandler(this.dgvPlotFile_RowEnter);
            //grid
            this.dgvPlotFile_SetAll(cParam);

            // Clearing the selection and CurrentCell leaves no row shown as selected after the
            // refill.
            dgvPlotFile.ClearSelection();
            this.dgvPlotFile.CurrentCell = null;

            dgvPlotFile.RowEnter += new DataGridViewCellEventHandler(this.dgvPlotFile_RowEnter);
            dgvPlotFile.CellValueChanged += new DataGridViewCellEventHandler(this.dgvPlotFile_CellValueChanged);
            clsGuiUtil.EndUpdate(this.dgvPlotFile);

            //Col1
            this.lblSet1col.Text = cParam.Col1st;
            // The excerpt tab shows the same first-column name as the main tab.
            this.lblExSet1col.Text = cParam.Col1st;
            //Excerpt
            this.lblExXHead.Text = cParam.Col1st + ":";
            // The same 5 px placement as in drawPlotEx keeps the value label clear of the header
            // text.
            this.lblExX.Left = this.lblExXHead.Left + this.lblExXHead.Width + 5;

        }

        /// <summary>
        /// 現在のファイルにＳ系の色を再設定する
        /// </summary>
        public void setPlotColor()
        {
            // Color indexes cycle through the color table by position: with a 10-entry table,
            // entry 12 gets index 2.
            int iColor = 0;
            clsPlot cParam = this.getMainPlotDataMode(m_emPlotMode);
            if (cParam == null) { return; }

            for (int i = 0; i < cParam.Params.Length; i++)
            {
                iColor = (i % CLS_COLORTABLE.m_arrColorIndex.Length);
                cParam.Params[i].Color = iColor;
            }
        }
        #endregion

        #region Excerpt
        /// <summary>
        /// 抜粋値データをセット
        /// </summary>
        public void setExcerptPlotParam()
        {
            // Rebuilds the excerpt list from the main list, one entry per main entry in the same
            // order, including unflagged ones (bPlot copies PlotFlg), so indexes in both lists
            // match.
            bool bPlot = false;
            clsPlot cMainParam = this.getMainPlotDataMode(m_emPlotMode);
            clsPlotEx cExcerptParam = this.getExcerptPlotDataMode(m_emPlotMode);
            if (cMainParam == null || cExcerptParam == null) { return; }

            // The id counter is reset and the excerpt value read again, so every entry below is
            // matched against the current value.
            cExcerptParam.iId = 0;
            cExcerptParam.dExcerptVal = this.getExcerptValue(this.m_emPlotMode);
            cExcerptParam.s1stCol = cMainParam.Col1st;
            cExcerptParam.arrParam.Clear();
            for (int i = 0; i < cMainParam.Params.Length; i++)
            {
                bPlot = cMainParam.Params[i].PlotFlg;

                clsPlotExParam cTemp = new clsPlotExParam();
                cTemp.bPlot = bPlot;
                int iCount = (cExcerptParam.arrParam.Count + 1);
                // The id comes from the 1-based list position passed to getDisitNumPadding with
                // "0" and 3.
                cTemp.sId = clsCommonUtil.getDisitNumPadding(iCount.ToString(), "0", 3);
                cTemp.arrFile = cMainParam.Params[i].Files.ToArray();
                cTemp.sName = clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(cMainParam.Params[i].FileName));
                cTemp.sFileName = cMainParam.Params[i].FileName;
                // cData gets the point whose Col1 is nearest the excerpt value, as chosen by
                // getMainDataApproxmation.
                getMainDataApproxmation(cExcerptParam.dExcerptVal, i, ref cTemp.cData);

                cExcerptParam.arrParam.Add(cTemp);
            }
            //最大最小値
            this.setExcerptPlotDataMaxMin(ref cExcerptParam);
        }

        /// <summary>
        /// プロットパラメータをExcerptパラメーター化
        /// </summary>
        /// <param name="cParam"></param>
        /// <returns></returns>
        private clsPlotExParam makeExcertPlotDataParam(clsPlotParam cParam)
        {            
            // Builds one excerpt entry as if it were appended next: its id comes from the current
            // list count plus one; without excerpt data a default entry comes back.
            clsPlotExParam cRes = new clsPlotExParam();
            //準備
            clsPlotEx cBase = this.getExcerptPlotDataMode(m_emPlotMode);
            if (cBase != null)
            {
                cRes.bPlot = cParam.PlotFlg;
                int iCount = (cBase.arrParam.Count + 1);
                cRes.sId = clsCommonUtil.getDisitNumPadding(iCount.ToString(), "0", 3);
                cRes.arrFile = cParam.Files.ToArray();
                cRes.sName = clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(cParam.FileName));
                cRes.sFileName = cParam.FileName;
                // The stored dExcerptVal is used, not a fresh read, so the entry matches the list
                // it would join.
                getMainDataApproxmation(cBase.dExcerptVal, cParam, ref cRes.cData);
            }
            return cRes;
        }

        /// <summary>
        /// プロットにデータを設定
        /// </summary>
        /// <param name="file"></param>
        /// <param name="retArrParam"></param>
        /// <param name="retErr"></param>
        /// <param name="retDiff"></param>
        /// <returns></returns>
        public bool setPlotFile(string file, ref List<clsPlotParam> retArrParam, ref string retErr, ref string retDiff)
        {
            // Loads one file and appends it to retArrParam; it returns false only when both
            // loaders fail, with retErr holding the second loader's message.
            bool bRes = false;
            retErr = "";
            retDiff = "";


            string sErr = "";
            clsPlotParam cParam = new clsPlotParam();
            if (!clsDatUtil.loadDatToSAngler(file, ref cParam, ref sErr))
            {
                //Axis系で取得している場合もあるので
                cParam = new clsPlotParam();
                sErr = "";
                if (!clsDatUtil.loadSubtractDataToAxis(file, ref cParam, ref sErr))
                {
                    retErr = sErr;
                    return bRes;
                }
            }

            bool bAdd = true;
            if (retArrParam.Count > 0)
            {
                // A file joins the list only if its Col1st equals the first entry's; a file of
                // another type is left out, named in retDiff, and still returns true.
                if (!retArrParam[0].Col1st.Equals(cParam.Col1st)) { bAdd = false; }
            }
            if (bAdd)
            {
                retArrParam.Add(cParam);
            }
            else
            {
                retDiff = cParam.FileName + " ...Output type: " + cParam.Col1st;
            }

            bRes = true;
            return bRes;
        }

        /// <summary>
        /// プロットにデータを設定
        /// </summary>
        /// <param name="file"></param>
        /// <param name="sOutputType"></param>
        /// <param name="retParam"></param>
        /// <param name="retErr"></param>
        /// <param name="retDiff"></param>
        /// <returns></returns>
        public bool setPlotFile(string file, string sOutputType, ref clsPlotParam retParam, ref string retErr, ref string retDiff)
        {
            // Same two-step load as the other overload; every successful load returns true and a
            // clone of the data, and retDiff is set only when sOutputType is neither DEF_STR nor
            // the file's Col1st.
            bool bRes = false;
            retErr = "";
            retDiff = "";

            string sErr = "";
            clsPlotParam cParam = new clsPlotParam();
            if (!clsDatUtil.loadDatToSAngler(file, ref cParam, ref sErr))
            {
                //Axis系で取得している場合もあるので
                cParam = new clsPlotParam();
                sErr = "";
                if (!clsDatUtil.loadSubtractDataToAxis(file, ref cParam, ref sErr))
                {
                    retErr = sErr;
                    return bRes;
                }
            }

            if (sOutputType.Equals(DEF_STR))
            {
                bRes = true;
            }
            else if (sOutputType.Equals(cParam.Col1st))
            {
                bRes = true;
            }
            else
            {
                bRes = true;
                retDiff = cParam.FileName + " ...Output type: " + cParam.Col1st;
            }
            retParam = cParam.Clone();

            return bRes;
        }
        #endregion
        #endregion

        #region グラフ描画関連
        /// <summary>
        ///グラフ作成 
        /// </summary>
        public void drawPlotFileList(int iSelectTab, bool bMaxView = false)
        {
            // Top-level redraw: refreshes the grid and labels, then draws the main chart for tab 0
            // or the excerpt chart for tab 1, and for any other tab hides both setting groups.
            int iResFlg = 0;
            string sErr = "";

            clsPlot cParam = this.getMainPlotDataMode(m_emPlotMode);
            clsPlotEx cExcerptParam = this.getExcerptPlotDataMode(m_emPlotMode);

            //配列が空なら何もしない
            if (cParam == null || cExcerptParam == null) { return; }
            // With no entries both charts are reset to their initial state and nothing else runs.
            if (cParam.Params.Length == 0)
            {
                //描画初期化
                this.initPlot();
                this.initPlotEx();
                return;
            }


            //準備中
            this.pnlActionVisible(true);

            try
            {
                //各種ラベル等を初期化
                this.dgvPlotFile.RowEnter -= new DataGridViewCellEventHandler(this.dgvPlotFile_RowEnter);
                this.dgvPlotFile.CurrentCell = null;
                this.dgvPlotFile.ClearSelection();
                this.initGraphDetails();
                this.initExPointDetails();

                //status initialize
                iResFlg = checkMainPlotFlg(this.m_emPlotMode);
                Console.WriteLine("Data=" + iResFlg.ToString());
                //現在の描画内容に従って描画ボタン状態
                this.btnExOutput_SetEnabled(false);

                //各描画
                bool bPlotFlg = false;
                bool bExcerptFlg = false;
                //表示範囲の大きさで最大最小を入力する方法
                this.setBtnScaleEnabled();
                this.setListPlotFile();

                // Tab 0 is the main plot and tab 1 the excerpt plot; the flags below decide which
                // settings group is shown.
                switch (iSelectTab)
                {
                    //プロット
                    case 0:
                        bPlotFlg = true;
                        //前回値取得(ズームしている場合と最大にしている場合あり)
                        System.Drawing.PointF startMain = getMainAreaValueStart(this.m_emPlotMode);
                        System.Drawing.PointF lastMain = getMainAreaValueLast(this.m_emPlotMode);

                        clsGuiUtil.BeginUpdate(this.chtMain);

                        this.drawPlot(ref sErr);

                        //描画後
                        if (!getAreaZoomFlg())
                        {   //ズーム前は全体値で初期化
                            // Not zoomed: the full range is shown if there was no previous view
                            // (all four values zero) or the previous view differs from the full
                            // range on any side; otherwise the previous view is kept. While
                            // zoomed, the previous view is restored as it was.
                            if (startMain.X == 0 && startMain.Y == 0 && lastMain.X == 0 && lastMain.Y == 0)
                            {
                                bMaxView = true;
                            }
                            else
                            {
                                if (!startMain.X.Equals(MAIN_ALL_VAL_X.Min) ||
                                    !startMain.Y.Equals(MAIN_ALL_VAL_Y.Min) ||
                                    !lastMain.X.Equals(MAIN_ALL_VAL_X.Max) ||
                                    !lastMain.Y.Equals(MAIN_ALL_VAL_Y.Max))
                                {
                                    bMaxView = true;
                                }
                            }
                            if (bMaxView) { getMainAreaMax(ref startMain, ref lastMain); }
                        }
                        this.setMainPlotArea(startMain.X, startMain.Y, lastMain.X, lastMain.Y);

                        this.showMainPlotArea(false);

                        clsGuiUtil.EndUpdate(this.chtMain);
                        break;
                    case 1:
                        bExcerptFlg = true;
                        // The excerpt chart is cleared, then drawn, and the output button enabled,
                        // only when checkExcerptValueMode accepts the current mode.
                        this.chtExcerpt.Series.Clear();

                        if (checkExcerptValueMode(this.m_emPlotMode))
                        {
                            this.drawPlotEx();

                            //出力が可能な場合は出力ボタоンをオンにする
                            this.btnExOutput_SetEnabled(true);
                        }
                        break;
                    default:
                        break;
                }
                this.grpSetting.Visible = bPlotFlg;
                this.grpExSetting.Visible = bExcerptFlg;

                this.dgvPlotFile.RowEnter -= new DataGridViewCellEventHandler(this.dgvPlotFile_RowEnter);
                // setListPlotFile has already attached RowEnter again, so detaching before the +=
                // keeps a single subscription.
                this.dgvPlotFile.RowEnter += new DataGridViewCellEventHandler(this.dgvPlotFile_RowEnter);
            }
            catch (Exception ex)
            {
                // Errors here go only to the console, and the panel is still hidden below.
                Console.WriteLine("drawPlotFileList: " + ex.Message);
            }
            //準備中
            this.pnlActionVisible(false);
            // Repaints the tab after the action panel is hidden.
            this.tabPlot.Refresh();
        }
        #endregion


        /// <summary>
        /// X軸のプロット点ゼロ点回避策
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private double getLog10Data(double val)
        {
            // Replaces zero or negative values with DBL_MIN so a log can be taken: 0 or -3 become
            // DBL_MIN, while 5 stays 5.
            double dVal = val;
            if (dVal <= 0) { dVal = DBL_MIN; }
            return dVal;
        }

        /// <summary>
        /// 小数点から一の位までの桁数(整数の時も1)
        /// </summary>
        /// <param name="value"></param>
        /// <returns>小数点から一の位までの桁数(整数の時も)</returns>
        private double getDecimalPlases(double value)
        {
            // Returns 10^n, where n counts the places from the decimal point to the first nonzero
            // digit: "0.006" gives 1000 and "6.66E-05" gives 10^5 through the exponent branch.
            // "12.5" gives 1, a whole number such as "666" (no point, so dop is -1) gives 10, and
            // "0" gives 1.
            double dPlases = 0;
            String cnvStr = value.ToString();
            int iresult = 0;

            //科学表記用チェック
            if (Regex.IsMatch(cnvStr,@"E-\d{1,}"))
            {
                int i = cnvStr.IndexOf("E-");
                var s = cnvStr.Substring(i, cnvStr.Length - i);
                s = s.Replace("E-", "");
                Int32.TryParse(s, out iresult);
            }
            else
            {
                int dop = cnvStr.IndexOf(".");
                int temp=0;
                for (int i = 0; i < cnvStr.Length; i++)
                {
                    if(i!=dop)
                    {
                        // Characters that are not digits, such as a minus sign, fail TryParse and
                        // leave temp at 0, so they are skipped like zeros.
                        Int32.TryParse(cnvStr.Substring(i, 1), out temp);
                        if(temp>0){iresult = i; break;}
                    }
                }
                if (iresult > dop) { iresult = iresult - dop; }
            }
            dPlases = Math.Pow(10, iresult);
            return dPlases;
        }


        /// <summary>
        /// Finds the first nonzero digit of val: retDecimal is true when it comes after the decimal
        /// point, and retDicit is its distance from the point. "0.05" gives true and 2, "250"
        /// (point index -1) gives false and 1, and "0" leaves false and 0.
        /// </summary>
        private void getDecimalPlase(String val, ref bool retDecimal, ref int retDicit)
        {
            retDecimal = false;retDicit = 0;
            var dpIdx = val.IndexOf(".");
            int temp = 0;
            for (int i = 0; i < val.Length; i++)
            {
                if (i != dpIdx)
                {
                    Int32.TryParse(val.Substring(i, 1), out temp);
                    if (temp > 0)
                    {
                        if (i > dpIdx) { retDecimal = true; }
                        retDicit = Math.Abs(i - dpIdx);
                        return;
                    }
                }
            }
        } 


        #region data
        /// <summary>
        /// グラフデータを指定の形式で作る
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="bLog"></param>
        /// <returns></returns>
        private System.Windows.Forms.DataVisualization.Charting.Series getMainSeriesData(int idx,bool bLog)
        {
            // Builds one main-chart series named after the entry's FileName; chart series names
            // must be unique, so two entries with the same FileName make the callers' Add throw.
            clsPlot cParam = this.getMainPlotDataMode(this.m_emPlotMode);
            if (cParam == null) { return null; }

            Series srs = new Series(cParam.Params[idx].FileName);
            double X = 0;double Y=0;
            for (int i = 0; i < cParam.Params[idx].Datas.Length; i++)
            {
                //Col2がおかしい場合はスルー
                if (clsCommonUtil.checkDoubleValueEnable(cParam.Params[idx].Datas[i].LogCol2))
                {
                    bool bFlg = false;
                    if (bLog)
                    {
                        if (clsCommonUtil.checkDoubleValueEnable(cParam.Params[idx].Datas[i].LogCol1))
                        {
                            bFlg = true;
                        }
                    }
                    else
                    {
                        if (clsCommonUtil.checkDoubleValueEnable(cParam.Params[idx].Datas[i].Col1))
                        {
                            bFlg = true;
                        }
                    }
                    //Col1がおかしい場合はスルー
                    if (bFlg)
                    {
                        if (bLog)
                        {
                            X = cParam.Params[idx].Datas[i].LogCol1;
                        }
                        else
                        {
                            X = cParam.Params[idx].Datas[i].Col1;
                        }
                        Y = cParam.Params[idx].Datas[i].LogCol2;
                        srs.Points.AddXY(X, Y);
                    }
                }
            }
            // The color comes from the index stored by setPlotColor, and FastLine draws the line
            // without markers.
            srs.Color = this.getPlotColor(cParam.Params[idx].Color);
            srs.ChartType = SeriesChartType.FastLine;
            return srs;
        }

        /// <summary>
        /// グラフデータを指定の形式で作る
        /// </summary>
        /// <returns></returns>
        private System.Windows.Forms.DataVisualization.Charting.Series getExcerptSeriesData()
        {
            // Places the flagged excerpt entries at X = 1, 2, 3 in list order, each labelled with
            // its sId; j tracks the point index separately because unflagged entries are skipped.
            clsPlotEx cParam = this.getExcerptPlotDataMode(m_emPlotMode);
            if (cParam == null) { return null; }

            Series srs = new Series();

            double X = 1;
            int j = 0;
            for (int i = 0; i < cParam.arrParam.Count; i++)
            {
                if (cParam.arrParam[i].bPlot)
                {
                    // Flags true, false, true give two points: X = 1 labelled with the first id
                    // and X = 2 labelled with the third.
                    srs.Points.AddXY(X, cParam.arrParam[i].cData.Col2);
                    srs.Points[j].AxisLabel = cParam.arrParam[i].sId;
                    X++;
                    j++;
                }
            }
            srs.Color = System.Drawing.Color.DarkCyan;
            srs.ChartType = SeriesChartType.Line;
            srs.BorderWidth = 2;
            srs.MarkerSize = 8;
            srs.MarkerStyle = MarkerStyle.Circle; 
            return srs;
        }
        #endregion

        #region excerpt
        /// <summary>
        /// 指定の値に近いプロット点を抜粋値にする
        /// </summary>
        /// <param name="dValue"></param>
        /// <param name="idx"></param>
        /// <param name="retData"></param>
        private void getMainDataApproxmation(double dValue, int idx, ref clsPlotData retData)
        {
            // Looks up the main entry by index and hands it to the overload below; with no main
            // data, retData is left as it was.
            clsPlot cPlotList = this.getMainPlotDataMode(this.m_emPlotMode);
            if (cPlotList == null) { return; }
            clsPlotParam cParam = cPlotList.Params[idx];
            getMainDataApproxmation(dValue, cParam, ref retData);
        }

        /// <summary>
        /// Picks the data point whose Col1 is nearest dValue and returns a clone of its Col1 and
        /// Col2. Ties keep the earlier point because the test is strict, and srcDirc starts at 99,
        /// so points 99 or more away are never chosen; with none closer, retData is a fresh
        /// clsPlotData. For dValue 10 and Col1 values 8, 11 and 12, the point at 11 is chosen.
        /// </summary>
        private void getMainDataApproxmation(double dValue,clsPlotParam cParam ,ref clsPlotData retData)
        {
            clsPlotData cRes = new clsPlotData();
            double srcDirc = 99;
            double dTemp = 0;

            for (int i = 0; i < cParam.Datas.Length; i++)
            {
                dTemp = Math.Abs(cParam.Datas[i].Col1 - dValue);

                if (srcDirc > dTemp)
                {
                    cRes.Col1 = cParam.Datas[i].Col1;
                    cRes.Col2 = cParam.Datas[i].Col2;
                    srcDirc = dTemp;
                }
            }
            retData = cRes.Clone();
        }

        /// <summary>
        /// 2点から表示矩形の位置と大きさを求める
        /// </summary>
        /// <param name="start"></param>
        /// <param name="last"></param>
        /// <param name="retPos"></param>
        /// <param name="retWidth"></param>
        /// <param name="retHeight"></param>
        private void getScaleShowArea(Point start,Point last,ref System.Drawing.Point retPos,ref int retWidth,ref int retHeight)
        {
            // Turns two corner points, in either order, into a top-left position plus width and
            // height: start (50,80) and last (20,30) give position (20,30), width 30 and height
            // 50.
            retWidth = 0; retHeight = 0;
            int iX = start.X;int iY = start.Y;
            if (start.X > last.X) { iX = last.X; }
            if (start.Y > last.Y) { iY = last.Y; }
            retWidth = Math.Abs(last.X - start.X);retHeight = Math.Abs(last.Y - start.Y);
            retPos = new System.Drawing.Point(iX, iY);
        }
        #endregion
    }
}

/*
 * Wires up the mouse, scroll, button, grid and timer events for a control with two charts, chtMain
 * and chtExcerpt, that show plot data for the current m_emPlotMode. Almost every handler first
 * checks that the active mode has data, and most pointer actions also stop while m_bAutorun is
 * true. A rubber-band zoom on chtMain runs in order: MouseDown sets FLG_MOUSE_CAP and both corner
 * points, MouseMove updates the second corner and moves the floating pnlPltScale, Paint fills the
 * rectangle, and MouseUp applies the zoom through setMainPlotArea and showMainPlotArea before
 * clearing the state. The wheel and scroll bars change the same main view values, and the excerpt
 * chart has its own wheel zoom and point picking. A timer animates pnlDummy while the details
 * panel opens or closes, and pnlGraphDetails can be dragged within the control's bounds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;


using clsImgAggrPrj;

using System.Windows.Forms.DataVisualization.Charting;

namespace WAngler
{
    public partial class uclPlot : UserControl
    {
        /// <summary>
        /// A request to enable is turned into false when autorun is on or when the current mode has
        /// no excerpt data, so a count of zero or less always disables the button. A request to
        /// disable always goes through unchanged.
        /// </summary>
        private void btnExOutput_SetEnabled(bool bEnabled)
        {
            if(bEnabled == true)
            {
                if(m_bAutorun == true)
                {
                    bEnabled = false;
                }
                else
                {
                    int iCount = getExcerptPlotDataCount(m_emPlotMode);
                    if (iCount <= 0)
                    {
                        bEnabled = false;
                    }
                }
            }
            btnExOutput.Enabled = bEnabled;
        }

        /// <summary>
        /// Checks the excerpt data, asks for a .dat path through clsGuiUtil.getSaveFile, builds the
        /// header lines with a timestamp, writes the file with saveOutputExData, and then shows
        /// either "Complete!" or the error text that came back by ref.
        /// </summary>
        private void btnExOutput_Click(object sender, EventArgs e)
        {
            if (checkExcerptOutputData(m_emPlotMode) == false)
            {
                return;
            }

            string strFilter = "dat file(*.dat)|*.dat";
            string strDefExt = "dat";
            string strTitle = "Save average point pick data";

            string strFileName = clsGuiUtil.getSaveFile(strFilter, strDefExt, strTitle);
            // An empty file name ends the handler before any header is built or any file is
            // written.
            if (strFileName.Length == 0)
            {
                return;
            }

            // The timestamp is taken once and goes into the header lines, so every header of one
            // save carries the same time.
            string strTime = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");

            // The same clsPlotEx instance feeds both the header builder and the writer.
            clsPlotEx cPlotEx = getExcerptPlotDataMode(m_emPlotMode);

            string[] arrHeadLine = getOutputHeaderLine(cPlotEx, strTime);

            string sRet = "";
            string sRetErr = "";

            bool bRet = saveOutputExData(strFileName, arrHeadLine, cPlotEx, ref sRetErr);
            if (bRet == true)
            {
                sRet = "Complete!";
            }
            else
            {
                sRet = sRetErr;
            }

            clsCommonUtil.showMsg(sRet, clsCommonUtil.emMsgButtonType.OK);
        }

        /// <summary>
        /// Returns the chosen path only when the dialog ends with OK and returns an empty string
        /// otherwise. The dialog is disposed in both cases before returning.
        /// </summary>
        private string getSaveFile(string filter, string defext, string title, string defDir = "", string initfile = "")
        {
            string strFileName = "";

            SaveFileDialog tc_SaveFileDlg = new SaveFileDialog();
            tc_SaveFileDlg.DefaultExt = defext;     // デフォルトの拡張子を設定
            tc_SaveFileDlg.AddExtension = true;     // 拡張子を自動で付加するか
            tc_SaveFileDlg.RestoreDirectory = true; // 現在のディレクトリを記憶して終了する
            tc_SaveFileDlg.Filter = filter;         // ダイアログのフィルタを設定
            tc_SaveFileDlg.FilterIndex = 1;         // デフォルトのファイルタイプ
            tc_SaveFileDlg.InitialDirectory = defDir;   // 初期ディレクトリを設定
            tc_SaveFileDlg.FileName = initfile;         // 初期ファイル名を設定
            tc_SaveFileDlg.Title = title;           // ダイアログのタイトル

            DialogResult result = tc_SaveFileDlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                strFileName = tc_SaveFileDlg.FileName;
            }

            tc_SaveFileDlg.Dispose();
            tc_SaveFileDlg = null;

            return strFileName;
        }

        /// <summary>
        /// One handler serves two buttons and picks its action from the sender's Name. "btnChecked"
        /// checks every row; any other name, including "btnUnchecked", leaves bChecked false and
        /// unchecks every row. Nothing happens when the mode has no plot or no parameters.
        /// </summary>
        private void btnChecked_Click(object sender, EventArgs e)
        {
            clsPlot cPlot = getMainPlotDataMode(m_emPlotMode);
            if(cPlot == null)
            {
                return;
            }
            int iCount = cPlot.Params.Length;
            if(iCount == 0)
            {
                return;
            }
            Control ctrl = (Control)sender;
            bool bChecked = false;
            if (ctrl.Name.Equals("btnChecked") == true)
            {
                bChecked = true;
            }
            else if (ctrl.Name.Equals("btnUnchecked") == true)
            {
                bChecked = false;
            }
            dgvPlotFile_SetAllChecked(bChecked, cPlot);
        }

        /// <summary>
        /// Wheel down resets the view to the full extents from getMainAreaMaxStart and
        /// getMainAreaMaxLast. Wheel up zooms in around the pointer, halving the visible span on
        /// both axes.
        /// </summary>
        private void chtMain_MouseWheel(object sender, MouseEventArgs e)
        {
            int iCountData = getMainPlotDataCount(m_emPlotMode);
            if(iCountData <= 0)
            {
                return;
            }

            // The pointer is tested in pixels against PLOT_MAIN_AREA, so a wheel event outside
            // that box does nothing.
            if (e.Location.X < 0 || e.Location.X > PLOT_MAIN_AREA.X || e.Location.Y < 0 || e.Location.Y > PLOT_MAIN_AREA.Y)
            {
                return;
            }
            if (m_bAutorun == true)
            {
                return;
            }

            string sDebugMsg = "chtMain_MouseWheel: ";

            double dMainSetStX = 0;
            double dMainSetStY = 0;
            double dMainSetLtX = 0;
            double dMainSetLtY = 0;

            PointF pointMai = new PointF();

            bool bUpdate = false;

            if (e.Delta < 0)
            {
                PointF ptMainStart = getMainAreaMaxStart();
                PointF ptMainLast = getMainAreaMaxLast();

                dMainSetStX = ptMainStart.X;
                dMainSetStY = ptMainStart.Y;
                dMainSetLtX = ptMainLast.X;
                dMainSetLtY = ptMainLast.Y;

                bUpdate = true;
            }
            if (e.Delta > 0)
            {
                // The current view bounds are rounded to 8 decimals before the new window is
                // worked out from them.
                double dMainScaleValX = Math.Round(chtMain.ChartAreas[0].AxisX.ScaleView.ViewMinimum, 8);
                double dMainScaleValV = Math.Round(chtMain.ChartAreas[0].AxisX.ScaleView.ViewMaximum, 8);

                double dMainScaleValY = Math.Round(chtMain.ChartAreas[0].AxisY.ScaleView.ViewMinimum, 8);
                double dMainScaleValU = Math.Round(chtMain.ChartAreas[0].AxisY.ScaleView.ViewMaximum, 8);

                pointMai = getMainPixelPositionToValue(e.Location.X, e.Location.Y);
                // The pointer's axis values must pass checkMainWithinValidRange for the current
                // LOG_MODE_X. If they fail, the zoom is dropped and only a debug line is written.
                if(checkMainWithinValidRange(pointMai.X, pointMai.Y, LOG_MODE_X) == false)
                {
                    sDebugMsg += "checkMainWithinValidRange False";
                    Console.WriteLine(sDebugMsg);
                    return;
                }

                double dMainScaleValWid = 0;
                double dMainScaleValHei = 0;

                // A quarter of the span goes on each side of the pointer, which halves the span.
                // For example, X view 0..100 with the pointer at 30 gives 30-25..30+25 = 5..55.
                dMainScaleValWid = (dMainScaleValV - dMainScaleValX) / 4;
                dMainScaleValHei = (dMainScaleValU - dMainScaleValY) / 4;

                dMainSetStX = pointMai.X - dMainScaleValWid;
                dMainSetLtX = pointMai.X + dMainScaleValWid;

                dMainSetStY = pointMai.Y - dMainScaleValHei;
                dMainSetLtY = pointMai.Y + dMainScaleValHei;

                double dSllX = 0;
                double dSllY = 0;

                // On each axis only one side is corrected. A start below the minimum shifts the
                // window up, and otherwise an end above the maximum shifts it down. The span is
                // kept. For example, with min 0, pointer 10 and a quarter span of 25, the window
                // is -15..35, dSllX is +15, and the result is 0..50.
                if (dMainSetStX < MAIN_ALL_VAL_X.Min)
                {
                    dSllX = (MAIN_ALL_VAL_X.Min - dMainSetStX);
                }
                else if (dMainSetLtX > MAIN_ALL_VAL_X.Max)
                {
                    dSllX = (MAIN_ALL_VAL_X.Max - dMainSetLtX);
                }
                if (dMainSetStY < MAIN_ALL_VAL_Y.Min)
                {
                    dSllY = (MAIN_ALL_VAL_Y.Min - dMainSetStY);
                }
                else if (dMainSetLtY > MAIN_ALL_VAL_Y.Max)
                {
                    dSllY = (MAIN_ALL_VAL_Y.Max - dMainSetLtY);
                }
                dMainSetStX = dMainSetStX + dSllX;
                dMainSetLtX = dMainSetLtX + dSllX;
                dMainSetStY = dMainSetStY + dSllY;
                dMainSetLtY = dMainSetLtY + dSllY;

                bUpdate = true;

                // If checkMainScale rejects the new corners, the view is left as it was and the
                // values are only logged.
                if (checkMainScale(dMainSetStX, dMainSetStY, dMainSetLtX, dMainSetLtY) == false)
                {
                    Console.WriteLine("NG: St X=" + dMainSetStX.ToString() + " Y=" + dMainSetStY.ToString());
                    Console.WriteLine("NG: Lt X=" + dMainSetLtX.ToString() + " Y=" + dMainSetLtY.ToString());

                    bUpdate = false;
                }
            }
            if (bUpdate == true)
            {
                setMainPlotArea(dMainSetStX, dMainSetStY, dMainSetLtX, dMainSetLtY);
                showMainPlotArea(false);
            }
        }

        /// <summary>
        /// Stores the horizontal range, then the vertical range, and then recomputes the scale.
        /// Callers follow this with showMainPlotArea so the labels and the scroll state match the
        /// new values.
        /// </summary>
        private void setMainPlotArea(double dStartX, double dStartY, double dLastX, double dLastY)
        {
            setMainAreaValueHorizontal(dStartX, dLastX);
            setMainAreaValueVartical(dStartY, dLastY);
            setMainAreaScale();
        }

        /// <summary>
        /// When bDef is true the axis labels are not rewritten. The digit mode is 0 unless
        /// getMainZoom reports either axis as zoomed, in which case it becomes 2, whatever bDef is.
        /// MouseDown uses mode 1 while a drag is running.
        /// </summary>
        private void showMainPlotArea(bool bDef)
        {
            PointF ptMainStart = getMainAreaValueStart(m_emPlotMode);
            PointF ptMainLast = getMainAreaValueLast(m_emPlotMode);

            bool blgModeX = getMainZoom(true);
            bool blgModeY = getMainZoom(false);

            int iDigitMode = 0;
            if (bDef == true)
            {
                iDigitMode = 0;
            }
            else
            {
                setMainLabelX(ptMainStart.X, ptMainLast.X);
                setMainLabelY(ptMainStart.Y, ptMainLast.Y);
            }

            if (blgModeX == true || blgModeY == true)
            {
                iDigitMode = 2;
            }

            setMainScaleParam(iDigitMode);

            setMainScrolZoom();
            setMainRangeXY(bDef);
        }

        /// <summary>
        /// Wheel down resets the excerpt zoom. Wheel up narrows only the X axis to a third of the
        /// current span, centered on the pointer. For example, view 0..600 with the pointer at 200
        /// gives 200±100 = 100..300.
        /// </summary>
        private void chtExcerpt_MouseWheel(object sender, MouseEventArgs e)
        {
            int iCountData = getExcerptPlotDataCount(m_emPlotMode);
            if (iCountData <= 0)
            {
                return;
            }

            if (e.Location.X < 0 || e.Location.X > PLOT_EXCERPT_AREA.X || e.Location.Y < 0 || e.Location.Y > PLOT_EXCERPT_AREA.Y)
            {
                return;
            }
            if (m_bAutorun == true)
            {
                return;
            }

            if (e.Delta < 0)
            {
                setChartExZoomReset();
            }
            if (e.Delta > 0)
            {
                double dScaleStart = chtExcerpt.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                double dScaleLast = chtExcerpt.ChartAreas[0].AxisX.ScaleView.ViewMaximum;

                PointF ptExValue = getExcerptPixelPositionToValue(e.Location.X, e.Location.Y);
                double dExScaleStart = ptExValue.X - (dScaleLast - dScaleStart) / 6;
                double dExScaleLast = ptExValue.X + (dScaleLast - dScaleStart) / 6;

                // The new bounds are rounded to whole numbers and kept in the EXCERPT_SCL_AREA
                // fields, and setScaleExArea then applies them. No bounds clamp is done at this
                // point.
                EXCERPT_SCL_AREA_VL_ST = Math.Round(dExScaleStart);
                EXCERPT_SCL_AREA_VL_LT = Math.Round(dExScaleLast);

                setScaleExArea();
            }
            // The refresh runs after either branch, and also when Delta is zero.
            chtExcerpt.Refresh();
        }

        /// <summary>
        /// The excerpt chart takes focus whenever the pointer moves over its plot area. WinForms
        /// sends wheel messages to the focused control, so this is what lets chtExcerpt_MouseWheel
        /// receive them.
        /// </summary>
        private void chtExcerpt_MouseMove(object sender, MouseEventArgs e)
        {
            int iCountData = getExcerptPlotDataCount(m_emPlotMode);
            if (iCountData <= 0)
            {
                return;
            }

            if (checkExcerptPlotArea(e.Location) == false)
            {
                return;
            }
            chtExcerpt.Focus();
        }

        private void chtMain_MouseClick(object sender, MouseEventArgs e)
        {
            int iCountData = getMainPlotDataCount(m_emPlotMode);
            if (iCountData <= 0)
            {
                return;
            }

            // A right click returns the main view to its full extents and clears the zoom flag.
            // The view change is bracketed by clsGuiUtil.BeginUpdate and EndUpdate on the chart.
            if (e.Button == MouseButtons.Right)
            {
                clsGuiUtil.BeginUpdate(chtMain);

                PointF ptMainStart = getMainAreaMaxStart();
                PointF ptMainLast = getMainAreaMaxLast();

                setMainPlotArea(ptMainStart.X, ptMainStart.Y, ptMainLast.X, ptMainLast.Y);
                setAreaZoomFlg(false);
                showMainPlotArea(false);

                clsGuiUtil.EndUpdate(chtMain);
            }
        }

        /// <summary>
        /// A left press inside the plot area starts a rubber-band selection. Both pixel corners are
        /// set to the press point, and MS_CAP_1 stores that point as axis values. A press while a
        /// drag is already running is ignored.
        /// </summary>
        private void chtMain_MouseDown(object sender, MouseEventArgs e)
        {
            string sDebugMsg = "";

            int iCountData = getMainPlotDataCount(m_emPlotMode);
            if (iCountData <= 0)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                if (FLG_MOUSE_CAP == true)
                {
                    return;
                }
                if (checkMainPlotArea(e.Location) == false)
                {
                    return;
                }

                START_MS_CAP_POS = e.Location;
                LAST_MOUSE_POS = e.Location;

                MS_CAP_1 = getMainPixelPositionToValue(e.Location.X, e.Location.Y);

                if (FLG_MOUSE_CAP == false)
                {
                    FLG_MOUSE_CAP = true;

                    Console.WriteLine("FLG_MOUSE_CAP = true");
                }

                // The panel is placed before it is made visible, so it first shows up at the press
                // point. Scale digit mode 1 is then used for the values shown during the drag.
                pnlPltScale_SetPosition();
                pnlPltScale.Visible = FLG_MOUSE_CAP;
                pnlPltScale.Enabled = FLG_MOUSE_CAP;

                setMainScaleParam(1);

                if (FLG_MOUSE_CAP == true)
                {
                    chtMain.Cursor = Cursors.Cross;
                }
            }
            // The debug line is written for every button, not only the left one.
            sDebugMsg = "chtMain_MouseDown: Left=" + pnlPltScale.Left.ToString() + " Top=" + pnlPltScale.Top.ToString();

            Console.WriteLine(sDebugMsg);
        }

        /// <summary>
        /// Finishes a left-button drag. The second corner is updated only when the release happens
        /// inside the plot area; otherwise the last value recorded by MouseMove is kept.
        /// </summary>
        private void chtMain_MouseUp(object sender, MouseEventArgs e)
        {
            int iCountData = getMainPlotDataCount(m_emPlotMode);
            if (iCountData <= 0)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (FLG_MOUSE_CAP == false)
            {
                return;
            }
            if (checkMainPlotArea(e.Location) == true)
            {
                LAST_MOUSE_POS = e.Location;

                MS_CAP_2 = getMainPixelPositionToValue(e.Location.X, e.Location.Y);
            }

            PointF ptStart = new PointF();
            PointF ptLast = new PointF();
            // getMainAreaMsCap decides whether the two captured corners make a usable area. Only
            // then is the view zoomed and the zoom flag set.
            if (getMainAreaMsCap(ref ptStart, ref ptLast) == true)
            {
                setMainPlotArea(ptStart.X, ptStart.Y, ptLast.X, ptLast.Y);
                setAreaZoomFlg(true);
                showMainPlotArea(false);
            }
            // The capture state is cleared, the panel is hidden and the cursor is restored whether
            // or not a zoom was applied.
            resetMainMsCapVal();

            FLG_MOUSE_CAP = false;
            pnlPltScale.Visible = FLG_MOUSE_CAP;
            pnlPltScale.Enabled = FLG_MOUSE_CAP;
            this.Refresh();

            chtMain.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Any move inside the plot area gives chtMain focus so it receives wheel events. During a
        /// drag, each move updates the second corner, repositions the panel and refreshes its
        /// values. Moves outside the area are not tracked, so the selection keeps the last point
        /// that was inside.
        /// </summary>
        private void chtMain_MouseMove(object sender, MouseEventArgs e)
        {
            int iCountData = getMainPlotDataCount(m_emPlotMode);
            if (iCountData <= 0)
            {
                return;
            }

            if (checkMainPlotArea(e.Location) == false)
            {
                return;
            }
            chtMain.Focus();

            if (FLG_MOUSE_CAP == false)
            {
                return;
            }

            LAST_MOUSE_POS = e.Location;
            MS_CAP_2 = getMainPixelPositionToValue(e.Location.X, e.Location.Y);

            pnlPltScale_SetPosition();

            setPnlScaleParamMsCap();
        }

        /// <summary>
        /// If the control loses mouse capture while a drag is running, the drag is abandoned: the
        /// flag is cleared, the panel is hidden and the captured values are reset, and no zoom is
        /// applied.
        /// </summary>
        private void chtMain_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (this.Capture == false && FLG_MOUSE_CAP == true)
            {
                FLG_MOUSE_CAP = false;

                pnlPltScale.Visible = FLG_MOUSE_CAP;
                pnlPltScale.Enabled = FLG_MOUSE_CAP;

                resetMainMsCapVal();
            }
        }

        /// <summary>
        /// Does nothing unless both limits pass checkDoubleValueEnable. Otherwise it sets the
        /// chosen axis limits through correctErrorValue and turns off the minor grid.
        /// </summary>
        private void chtMain_SetMaxMin(bool bX, double dMax, double dMin)
        {
            double dRetInterval = double.NaN;
            double dRetOffset = -1;
            if (clsCommonUtil.checkDoubleValueEnable(dMax) == true && clsCommonUtil.checkDoubleValueEnable(dMin) == true)
            {
                dRetInterval = clsCommonUtil.getIntervalMaxMin(dMax, dMin);

                Axis chtArea = null;

                if(bX == true)
                {
                    chtArea = chtMain.ChartAreas[0].AxisX;
                }
                else
                {
                    chtArea = chtMain.ChartAreas[0].AxisY;
                }
                chtArea.Maximum = clsCommonUtil.correctErrorValue(dMax);
                chtArea.Minimum = clsCommonUtil.correctErrorValue(dMin);

                chtArea.MinorGrid.Enabled = false;

                // The major grid interval is set only when the grid is being switched on, so an
                // axis whose major grid is already on keeps its interval.
                if(chtArea.MajorGrid.Enabled == false)
                {
                    chtArea.MajorGrid.Enabled = true;

                    chtArea.MajorGrid.Interval = dRetInterval;
                }

                // The offset comes from the axis Interval and the new Minimum and is applied
                // negated as IntervalOffset.
                dRetOffset = clsCommonUtil.getOffsetValue(chtArea.Interval, chtArea.Minimum);
                chtArea.IntervalOffset = -dRetOffset;

                chtArea = null;
            }
        }

        /// <summary>
        /// Draws the selection rectangle only while a drag is running and only when
        /// checkMainPlotFlg reports a positive value. getScaleShowArea turns the press point and
        /// the current point into a top-left point and a size.
        /// </summary>
        private void chtMain_Paint(object sender, PaintEventArgs e)
        {
            int iCountData = getMainPlotDataCount(m_emPlotMode);
            if (iCountData <= 0)
            {
                return;
            }

            if (checkMainPlotFlg(m_emPlotMode) <= 0)
            {
                return;
            }

            if (FLG_MOUSE_CAP == true)
            {
                Point ptCap = new Point();
                int iCapWid = 0;
                int iCapHei = 0;
                getScaleShowArea(START_MS_CAP_POS, LAST_MOUSE_POS, ref ptCap, ref iCapWid, ref iCapHei);

                Rectangle recScale = new Rectangle(ptCap.X, ptCap.Y, iCapWid, iCapHei);

                // The fill is gray with alpha PLOT_MAX. A new brush is created and disposed on
                // every paint.
                SolidBrush brush = new SolidBrush(Color.FromArgb(PLOT_MAX, 125, 125, 125));

                e.Graphics.FillRectangle(brush, recScale);
                brush.Dispose();
            }
        }

        /// <summary>
        /// A right click redraws the excerpt scale with drawScaleExArea(true). A left click first
        /// removes the series at index 1, if there is one, and resets the point details, and then
        /// hit-tests the click.
        /// </summary>
        private void chtExcerpt_MouseClick(object sender, MouseEventArgs e)
        {
            int iCountData = getExcerptPlotDataCount(m_emPlotMode);
            if (iCountData <= 0)
            {
                return;
            }

            chtExcerpt.Focus();
            if (e.Button == MouseButtons.Right)
            {
                drawScaleExArea(true);
                return;
            }
            else if (e.Button == MouseButtons.Left)
            {
                try
                {
                    if (chtExcerpt.Series.Count > 1)
                    {
                        chtExcerpt.Series.RemoveAt(1);
                        initExPointDetails();
                    }

                    HitTestResult hit = chtExcerpt.HitTest(e.X, e.Y);

                    // Only hits on a data point go further. PointIndex is the point's index within
                    // the series that was hit, and selectPlotExPoint receives it. A non-empty
                    // message from that call is shown to the user.
                    if (hit.ChartElementType == ChartElementType.DataPoint)
                    {
                        int i = hit.PointIndex;

                        string sMsg = "";
                        selectPlotExPoint(i, ref sMsg);

                        if (sMsg.Length > 0)
                        {
                            clsCommonUtil.showMsg(sMsg, clsCommonUtil.emMsgButtonType.OK);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string sMsg1 = "Err chtExcerpt_MouseClick: " + ex.Message;
                    clsCommonUtil.showMsg(sMsg1, clsCommonUtil.emMsgButtonType.OK);
                }
            }
        }

        /// <summary>
        /// Maps idx, counted only over entries whose bPlot is true, to an arrParam entry. For
        /// example, flags [true, false, true] with idx 1 select arrParam[2]. The outputs are
        /// cleared first, so a null data set or an idx with no match returns empty strings and
        /// zeros.
        /// </summary>
        private void getPltExParam(int idx, ref string retId, ref string retName, ref string retFile, ref double retCol1, ref double retCol2)
        {
            retId = "";
            retName = "";
            retFile = "";
            retCol1 = 0;
            retCol2 = 0;

            clsPlotEx cPlotEx = getExcerptPlotDataMode(m_emPlotMode);
            if(cPlotEx == null)
            {
                return;
            }

            int iCountPlot = 0;
            for (int i = 0; i < cPlotEx.arrParam.Count; ++i)
            {
                if (cPlotEx.arrParam[i].bPlot == true)
                {
                    if(idx == iCountPlot)
                    {
                        retId = cPlotEx.arrParam[i].sId;

                        retName = cPlotEx.arrParam[i].sName;

                        string strFile = "";
                        // The entry's own sFileName is used when arrFile is empty; otherwise the
                        // name comes from getParamFile1Low(arrFile, -1).
                        if(cPlotEx.arrParam[i].arrFile.Length == 0)
                        {
                            strFile = cPlotEx.arrParam[i].sFileName;
                        }
                        else
                        {
                            strFile = getParamFile1Low(cPlotEx.arrParam[i].arrFile, -1);
                        }
                        retFile = strFile;
                        retCol1 = cPlotEx.arrParam[i].cData.Col1;
                        retCol2 = cPlotEx.arrParam[i].cData.Col2;
                        return;
                    }
                    iCountPlot++;
                }
            }
        }

        /// <summary>
        /// Deletes one plot entry after the user confirms. The grid is disabled while the prompt is
        /// open and is enabled again after either answer.
        /// </summary>
        private void dgvPlotFile_Delete(int idx)
        {
            clsPlot cPlot = getMainPlotDataMode(m_emPlotMode);
            if(cPlot == null)
            {
                return;
            }
            if(cPlot.Params.Length == 0)
            {
                return;
            }
            // idx must be a valid index into cPlot.Params; only the empty case is checked before
            // this.
            string strFileName = cPlot.Params[idx].FileName;

            string strMsg = "Are you sure you want to delete?\r\n" + "[" + strFileName + "]";

            dgvPlotFile.Enabled = false;
            if(clsCommonUtil.showMsg(strMsg, clsCommonUtil.emMsgButtonType.YESNO) == DialogResult.Yes)
            {
                var plotType = cPlot.Params[idx].PlotType;
                deleteMainPlotDataType(idx, plotType);
                // The type is read from cPlot before the main delete, so the excerpt delete uses
                // the type of the removed entry.
                if (checkExcerptValueType(plotType) == true)
                {
                    deleteExcerptPlotDataType(idx, plotType);
                }

                // The file list is redrawn for the selected tab. Params.Length is then read again:
                // remaining entries lead to resetParam, and none lead to a full re-initialisation
                // with scale digit mode 0.
                drawPlotFileList(tabPlot.SelectedIndex, false);

                if (cPlot.Params.Length > 0)
                {
                    resetParam();
                }
                else
                {
                    initPlotData();
                    initDetailsParam();

                    setMainScaleParam(0);
                }
            }
            dgvPlotFile.Enabled = true;
        }

        /// <summary>
        /// Sets PlotFlg on every parameter and then refreshes the grid through dgvPlotFile_SetAll.
        /// cPlot must not be null, since only its length is checked.
        /// </summary>
        private void dgvPlotFile_SetAllChecked(bool bChecked, clsPlot cPlot)
        {
            if(cPlot.Params.Length == 0)
            {
                return;
            }

            for (int i = 0; i < cPlot.Params.Length; ++i)
            {
                cPlot.Params[i].PlotFlg = bChecked;
            }

            dgvPlotFile_SetAll(cPlot);
        }

        /// <summary>
        /// Clearing the selection and setting CurrentCell to null leaves no highlighted row and no
        /// focused cell.
        /// </summary>
        public void dgvPlotFile_ClearSelection()
        {
            dgvPlotFile.ClearSelection();
            dgvPlotFile.CurrentCell = null;
        }

        /// <summary>
        /// When bDef is true the label shows the DEF_STR placeholder and dValue is ignored;
        /// otherwise the label shows the value formatted with sFormat.
        /// </summary>
        private void lbl_SetDouble(Label lbl, double dValue, string sFormat, bool bDef = false)
        {
            string sValue = DEF_STR;
            if(bDef == false)
            {
                sValue = dValue.ToString(sFormat);
            }
            lbl.Text = sValue;
        }

        /// <summary>
        /// An empty string is replaced by DEF_STR. sText must not be null, because its Length is
        /// read.
        /// </summary>
        private void lbl_SetText(Label lbl, string sText)
        {
            if(sText.Length == 0)
            {
                sText = DEF_STR;
            }

            lbl.Text = sText;
        }

        /// <summary>
        /// Switching tabs resets the graph details and hides both setting groups. A mode with no
        /// parameters re-initialises both charts; otherwise the file list is redrawn for the new
        /// tab. Grid selection is cleared at the end in both cases.
        /// </summary>
        private void tabPlot_SelectedIndexChanged(object sender, EventArgs e)
        {
            initGraphDetails();
            grpSetting.Visible = false;
            grpExSetting.Visible = false;

            clsPlot cPlot = getMainPlotDataMode(m_emPlotMode);
            if (cPlot != null)
            {
                if (cPlot.Params.Length == 0)
                {
                    initPlot();
                    initPlotEx();
                }
                else if (cPlot.Params.Length > 0)
                {
                    drawPlotFileList(tabPlot.SelectedIndex, false);
                    btnLineDetails_SetEnabled(true);
                }
            }
            dgvPlotFile.CurrentCell = null;
            dgvPlotFile.ClearSelection();
        }

        /// <summary>
        /// Each scroll event moves the main view by the change in scroll position, then rescales
        /// and redraws. The work is bracketed by BeginUpdate and EndUpdate on the chart.
        /// </summary>
        private void sclhPlot_Scroll(object sender, ScrollEventArgs e)
        {
            clsGuiUtil.BeginUpdate(chtMain);

            setMainScrlAreaX(sclhPlot.Value);

            setMainAreaScale();
            showMainPlotArea(false);

            clsGuiUtil.EndUpdate(chtMain);
        }

        private void sclvPlot_Scroll(object sender, ScrollEventArgs e)
        {
            clsGuiUtil.BeginUpdate(chtMain);

            setMainScrlAreaY(sclvPlot.Value);

            setMainAreaScale();
            showMainPlotArea(false);

            clsGuiUtil.EndUpdate(chtMain);
        }

        /// <summary>
        /// -999 marks that there is no previous position yet. The first call records the current
        /// value, finds a change of zero and returns. Later calls shift both X bounds by the change
        /// in scroll units.
        /// </summary>
        private void setMainScrlAreaX(int value)
        {
            if(m_iMainScrolBeforeHoriValue == -999)
            {
                m_iMainScrolBeforeHoriValue = value;
            }

            double dDef = (double)value - (double)m_iMainScrolBeforeHoriValue;
            if(dDef == 0)
            {
                return;
            }

            PointF ptStart = getMainAreaValueStart(m_emPlotMode);
            PointF ptLast = getMainAreaValueLast(m_emPlotMode);

            double dPreVal = ptLast.X;
            // In log mode the view value is scaled by 100 to be compared in scroll units, and the
            // change is divided by 100 again before it is applied.
            if(LOG_MODE_X == true)
            {
                dPreVal = dPreVal * 100;
            }
            dPreVal = dPreVal + dDef;

            // The shift is cut so the end stops at MAIN_SCRL_MAX_X. For example, with log mode
            // off, end 90, max 100 and a change of 15, the change becomes 10. In log mode, end 0.9
            // becomes 90, and the cut change of 10 is applied as 0.1. No lower bound is checked
            // here.
            if (dPreVal > MAIN_SCRL_MAX_X)
            {
                double dNow = ptLast.X;
                if (LOG_MODE_X == true)
                {
                    dNow = dNow * 100;
                }

                dDef = MAIN_SCRL_MAX_X - dNow;
            }

            if (LOG_MODE_X == true)
            {
                dDef = dDef / 100;
            }
            setMainAreaValue(true, true, (float)(ptStart.X + dDef));
            setMainAreaValue(false, true, (float)(ptLast.X + dDef));

            m_iMainScrolBeforeHoriValue = value;
        }

        /// <summary>
        /// Uses the same -999 sentinel as the horizontal case. The new end Y comes from
        /// setMainScrollVarticalLtValue, and the start is the end minus m_dMainScrolHeight, worked
        /// out in units scaled by 100.
        /// </summary>
        private void setMainScrlAreaY(int value)
        {
            if (m_iMainScrolBeforeVertValue == -999)
            {
                m_iMainScrolBeforeVertValue = value;
            }

            double dDef = (double)value - (double)m_iMainScrolBeforeVertValue;
            if (dDef == 0)
            {
                return;
            }

            double dPrevVal = setMainScrollVarticalLtValue(value);
            double dSetStVal = 0;

            dPrevVal = dPrevVal * 100;

            // If the start would fall below MAIN_SCRL_MIN_Y, the scroll bar is pulled back by the
            // rounded shortfall and the view and the stored previous value are left unchanged. For
            // example, end 0.5 becomes 50, height 60 and min 0 give -10, so the bar moves back by
            // 10.
            if ((dPrevVal - m_dMainScrolHeight) < MAIN_SCRL_MIN_Y)
            {
                dDef = MAIN_SCRL_MIN_Y - (dPrevVal - m_dMainScrolHeight);
                dDef = Math.Round(dDef);
                sclvPlot.Value = sclvPlot.Value - (int)dDef;

                return;
            }

            dPrevVal = setMainScrollVarticalLtValue(value);
            // Example: end 0.8 with height 60 gives a start of (80-60)/100 = 0.2.
            dSetStVal = (dPrevVal * 100 - m_dMainScrolHeight) / 100;

            setMainAreaValue(true, false, (float)dSetStVal);
            setMainAreaValue(false, false, (float)dPrevVal);

            m_iMainScrolBeforeVertValue = value;

            PointF ptMainStart = getMainAreaValueStart(m_emPlotMode);
            PointF ptMainLast = getMainAreaValueLast(m_emPlotMode);

            Console.WriteLine("AFT ST.Y: " + ptMainStart.Y.ToString());
            Console.WriteLine("AFT LT.Y: " + ptMainLast.Y.ToString());
        }

        private void tmOpenClose_Tick(object sender, EventArgs e)
        {
            tmOpenClose.Stop();

            m_iOpenCloseAnimationNow++;
            if (m_iOpenCloseAnimationNow > PANEL_OPENCLOSE_ANIMATION_NUM)
            {
                pnlDummy.Visible = false;
                m_iOpenCloseAnimationNow = -1;

                showGraphDetails(m_bGraphDetailsOpen);
                this.Refresh();

                return;
            }

            // Each step grows the panel by 60 by 9 pixels when opening, so step 3 is 180 by 27.
            // When closing, these amounts are taken off the full panel size. The right edge is
            // kept level with the details panel's right edge.
            int iDummyWidNow = 60 * m_iOpenCloseAnimationNow;
            int iDummyHeiNow = 9 * m_iOpenCloseAnimationNow;
            if (m_bGraphDetailsOpen == false)
            {
                iDummyWidNow = PANEL_GRAPHDETAILS_WIDTH - iDummyWidNow;
                iDummyHeiNow = PANEL_GRAPHDETAILS_HEIGHT - iDummyHeiNow;
            }
            pnlDummy.Width = iDummyWidNow;
            pnlDummy.Height = iDummyHeiNow;
            pnlDummy.Left = pnlGraphDetails.Left + pnlGraphDetails.Width - pnlDummy.Width;

            this.Refresh();

            tmOpenClose.Start();
        }

        /// <summary>
        /// A left press starts dragging the details panel and records the press point in the
        /// panel's own coordinates.
        /// </summary>
        private void pnlGraphDetails_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            pnlGraphDetails.Cursor = Cursors.Hand;
            m_bMoveDetails = true;
            m_pMoveDetails = e.Location;
        }

        private void pnlGraphDetails_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMoveDetails == false)
            {
                return;
            }

            int p;
            int q;

            // The new location is the old location plus the pointer's move from the press point.
            // For example, a panel at (100,50) pressed at (10,10) with the pointer now at (25,5)
            // moves to (115,45).
            p = pnlGraphDetails.Location.X + e.X - m_pMoveDetails.X;

            q = pnlGraphDetails.Location.Y + e.Y - m_pMoveDetails.Y;

            // Both coordinates are clamped so the panel stays entirely inside this control.
            if (p <= 0)
            {
                p = 0;
            }
            else if (p > this.Width - pnlGraphDetails.Width)
            {
                p = this.Width - pnlGraphDetails.Width;
            }

            if (q <= 0)
            {
                q = 0;
            }
            else if (q > this.Height - pnlGraphDetails.Height)
            {
                q = this.Height - pnlGraphDetails.Height;
            }

            pnlGraphDetails.Location = new Point(p, q);
        }

        /// <summary>
        /// Any button release ends the drag and restores the default cursor.
        /// </summary>
        private void pnlGraphDetails_MouseUp(object sender, MouseEventArgs e)
        {
            pnlGraphDetails.Cursor = Cursors.Default;
            m_bMoveDetails = false;
        }

        /// <summary>
        /// Shows the move cursor while the pointer is over the details panel.
        /// </summary>
        private void pnlGraphDetails_MouseEnter(object sender, EventArgs e)
        {
            pnlGraphDetails.Cursor = Cursors.SizeAll;
        }

        private void pnlGraphDetails_MouseCaptureChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Entering the close button sets the panel's cursor back to default.
        /// </summary>
        private void btnDetClose_MouseEnter(object sender, EventArgs e)
        {
            pnlGraphDetails.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Moving pnlPltScale by mouse is left to clsGuiUtil.movePanel, which is given the panel's
        /// window handle.
        /// </summary>
        private void pnlPltScale_MouseDown(object sender, MouseEventArgs e)
        {
            clsGuiUtil.movePanel(pnlPltScale.Handle);
        }
        /// <summary>
        /// Puts the panel at the current pointer on the side away from the drag start. When
        /// dragging right or down, its top-left corner is at the pointer; when dragging left or up,
        /// its right or bottom edge is at the pointer. Chart pixel coordinates become control
        /// coordinates by adding the offsets of tabPlot, tabMain and chtMain.
        /// </summary>
        private void pnlPltScale_SetPosition()
        {
            string sDebugMsg = "";

            clsGuiUtil.BeginUpdate(this);

            int iLeft = 0;
            int iTop = 0;

            int ptXDef = LAST_MOUSE_POS.X - START_MS_CAP_POS.X;
            int ptYDef = LAST_MOUSE_POS.Y - START_MS_CAP_POS.Y;

            if (ptXDef >= 0)
            {
                iLeft = LAST_MOUSE_POS.X;
            }
            else
            {
                iLeft = LAST_MOUSE_POS.X - pnlPltScale.Width;
            }

            if (ptYDef >= 0)
            {
                iTop = LAST_MOUSE_POS.Y;
            }
            else
            {
                iTop = LAST_MOUSE_POS.Y - pnlPltScale.Height;
            }
            pnlPltScale.Left = tabPlot.Left + tabMain.Left + chtMain.Left + iLeft;
            pnlPltScale.Top = tabPlot.Top + tabMain.Top + chtMain.Top + iTop;

            // A negative Left falls back to the pointer's X, and a Left past the right edge moves
            // the panel left by its own width. For example, with total offsets of 10, a pointer at
            // X 60 and iLeft -20, Left is -10, so it becomes 70. A negative Top falls back to the
            // start point's Y.
            if (pnlPltScale.Left < 0)
            {
                pnlPltScale.Left = tabPlot.Left + tabMain.Left + chtMain.Left + LAST_MOUSE_POS.X;
            }
            else if(pnlPltScale.Left > this.Width - pnlPltScale.Width)
            {
                pnlPltScale.Left = pnlPltScale.Left - pnlPltScale.Width;
            }

            if (pnlPltScale.Top < 0)
            {
                pnlPltScale.Top = tabPlot.Top + tabMain.Top + chtMain.Top + START_MS_CAP_POS.Y;
            }

            clsGuiUtil.EndUpdate(this);
            this.Refresh();

            sDebugMsg = "pnlPltScale_SetPosition: Left=" + pnlPltScale.Left.ToString() + " Top=" + pnlPltScale.Top.ToString();
            Console.WriteLine(sDebugMsg);
        }

        /// <summary>
        /// When called with disposing set to true, this disposes the designer components container
        /// and then always calls the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

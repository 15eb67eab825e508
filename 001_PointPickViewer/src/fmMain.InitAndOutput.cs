/*
 * Wires the form's control events, prepares the point-pick and 3D main charts, writes
 * tab-separated Shift_JIS output files, and runs the draw cycle plus main-chart paging and
 * tilting. fDrawData snapshots m_arrOnTraceFile, registers and plots it, reselects the previous
 * row, and stores the snapshot in m_arrDoneFile so fDeleteOnTraceFile can later drop exactly those
 * files from the queue. fSetMainTitle and fSetMainPrevNext both read m_iShowMainChIndex,
 * m_iMainPlotMax and m_arrPlotData to describe the page of plots shown. Mouse drags reach
 * fGetMsMove, which turns the pixel delta since m_posMouseCapture into angle changes that
 * fSetChartMainSlope adds and clamps. The output writers take header lines built by
 * fGetOutputHeaderLine or fGetOutput3dHeaderLine and append the count, column titles and data
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using clsImgAggrPrj;


namespace PointPickViewer
{
	public partial class fmMain : Form
	{
		#region private methodo

		/// <summary>
		/// イベントハンドラの登録を行います。
		/// </summary>
		private void fInitEvent()
		{
			// Form
			this.FormClosed             += new FormClosedEventHandler(this.fmMain_FormClosed);
			this.FormClosing            += new FormClosingEventHandler(this.fmMain_FormClosing);
			this.Shown                  += new EventHandler(this.fmMain_Shown);

			// 数値入力欄
			this.ntbPoint.Enter         += new EventHandler(clsGuiUtil.control_Enter);
			// Numeric boxes use ntb_Leave on leaving, while the debug combo box further down uses
			// control_Leave; both kinds share control_Enter.
			this.ntbPoint.Leave         += new EventHandler(clsGuiUtil.ntb_Leave);
			this.ntbDebugPoint.Enter    += new EventHandler(clsGuiUtil.control_Enter);
			this.ntbDebugPoint.Leave    += new EventHandler(clsGuiUtil.ntb_Leave);
			this.ntbPlotMax.Enter       += new EventHandler(clsGuiUtil.control_Enter);
			this.ntbPlotMax.Leave       += new EventHandler(clsGuiUtil.ntb_Leave);
			this.ntbRangeStart.Enter    += new EventHandler(clsGuiUtil.control_Enter);
			this.ntbRangeStart.Leave    += new EventHandler(clsGuiUtil.ntb_Leave);
			this.ntbRangeLast.Enter     += new EventHandler(clsGuiUtil.control_Enter);
			this.ntbRangeLast.Leave     += new EventHandler(clsGuiUtil.ntb_Leave);

			// ボタン
			this.btnSetPoint.Click      += new EventHandler(this.btnSetPoint_Click);
			this.btnOutput.Click        += new EventHandler(this.btnOutput_Click);
			this.btn3dOutput.Click      += new EventHandler(this.btn3dOutput_Click);
			this.btnLogClear.Click      += new EventHandler(this.btnLogClear_Click);
			this.btnDebugSend.Click     += new EventHandler(this.btnDebugSend_Click);
			this.btnLog.Click           += new EventHandler(this.btnLog_Click);
			this.btnOpenSetting.Click   += new EventHandler(this.btnOpenSetting_Click);
			this.btnCloseSetting.Click  += new EventHandler(this.btnCloseSetting_Click);
			this.btnSetSetting.Click    += new EventHandler(this.btnSetSetting_Click);
			this.btnResetRange.Click    += new EventHandler(this.btnResetRange_Click);
			// The four direction buttons share one Click handler and one MouseDown/MouseUp pair,
			// so any per-button behavior has to come from the sender argument.
			this.btnUp.Click            += new EventHandler(this.btnSlope_Click);
			this.btnDown.Click          += new EventHandler(this.btnSlope_Click);
			this.btnLeft.Click          += new EventHandler(this.btnSlope_Click);
			this.btnRight.Click         += new EventHandler(this.btnSlope_Click);
			this.btnReset.Click         += new EventHandler(this.btnReset_Click);
			this.btnUp.MouseDown        += new MouseEventHandler(this.btnSlope_MouseDown);
			this.btnUp.MouseUp          += new MouseEventHandler(this.btnSlope_MouseUp);
			this.btnDown.MouseDown      += new MouseEventHandler(this.btnSlope_MouseDown);
			this.btnDown.MouseUp        += new MouseEventHandler(this.btnSlope_MouseUp);
			this.btnLeft.MouseDown      += new MouseEventHandler(this.btnSlope_MouseDown);
			this.btnLeft.MouseUp        += new MouseEventHandler(this.btnSlope_MouseUp);
			this.btnRight.MouseDown     += new MouseEventHandler(this.btnSlope_MouseDown);
			this.btnRight.MouseUp       += new MouseEventHandler(this.btnSlope_MouseUp);
			this.btnAtentionClose.Click += new EventHandler(this.btnAtentionClose_Click);

			// Mainチャート
			this.chtMain.MouseCaptureChanged += new EventHandler(this.chtMain_MouseCaptureChanged);
			this.chtMain.MouseDown           += new MouseEventHandler(this.chtMain_MouseDown);
			this.chtMain.MouseMove           += new MouseEventHandler(this.chtMain_MouseMove);
			this.chtMain.MouseUp             += new MouseEventHandler(this.chtMain_MouseUp);

			// メニュー
			this.openToolStripMenuItem.Click                   += new EventHandler(this.mnOpenToolStripMenuItem_Click);
			this.outputPointPickDataToolStripMenuItem.Click    += new EventHandler(this.mnOutputPointPickDataToolStripMenuItem_Click);
			this.output3dPlotDataToolStripMenuItem.Click       += new EventHandler(this.mnOutput3dPlotDataToolStripMenuItem_Click);
			this.closeToolStripMenuItem.Click                  += new EventHandler(this.mnCloseToolStripMenuItem_Click);
			this.chtPointPick.MouseClick                       += new MouseEventHandler(this.chtPointPick_MouseClick);

			// チェックボックス
			this.ckbLogX.CheckedChanged                 += new EventHandler(this.ckbLogX_CheckedChanged);
			this.ckbLogY.CheckedChanged                 += new EventHandler(this.ckbLogY_CheckedChanged);
			// Both graph-switch check boxes share one handler, so a change to either runs the same
			// code.
			this.ckbSwitchPointPick.CheckedChanged      += new EventHandler(this.ckbGraphSwitch_CheckedChanged);
			this.ckbSwitchTransmittance.CheckedChanged  += new EventHandler(this.ckbGraphSwitch_CheckedChanged);

			// データグリッドビュー
			this.dgvFileList.DragDrop            += new DragEventHandler(this.dgvFileList_DragDrop);
			// Both grids share dgv_DragEnter, but each has its own DragDrop handler.
			this.dgvFileList.DragEnter           += new DragEventHandler(this.dgv_DragEnter);
			this.dgvFileList.RowEnter            += new DataGridViewCellEventHandler(this.dgvFileList_RowEnter);
			this.dgvFileList.PreviewKeyDown      += new PreviewKeyDownEventHandler(this.dgvFileList_PreviewKeyDown);
			this.dgvFileList.CellContentClick    += new DataGridViewCellEventHandler(this.dgvFileList_CellContentClick);
			this.dgvDebugSendData.DragDrop       += new DragEventHandler(this.dgvDebugSendData_DragDrop);
			this.dgvDebugSendData.DragEnter      += new DragEventHandler(this.dgv_DragEnter);

			// コンボボックス
			this.cmbDebugCommand.Enter      +=new EventHandler(clsGuiUtil.control_Enter);
			this.cmbDebugCommand.Leave      +=new EventHandler(clsGuiUtil.control_Leave);

			// タイマー
			this.tmDraw.Tick     += new EventHandler(this.tmDraw_Tick);
			this.tmMemory.Tick   += new EventHandler(this.tmMemory_Tick);
			this.tmMonitor.Tick  += new EventHandler(this.tmMonitor_Tick);
			this.tmBtnClick.Tick += new EventHandler(this.tmBtnClick_Tick);

			// ラベル
			this.lblMainNext.Click         += new EventHandler(this.lblMainPrevNext_Click);
			this.lblMainNext.MouseEnter    += new System.EventHandler(this.lblMainPrevNext_MouseEnter);
			this.lblMainNext.MouseLeave    += new System.EventHandler(this.lblMainPrevNext_MouseLeave);
			this.lblMainPrev.Click         += new EventHandler(this.lblMainPrevNext_Click);
			this.lblMainPrev.MouseEnter    += new System.EventHandler(this.lblMainPrevNext_MouseEnter);
			this.lblMainPrev.MouseLeave    += new System.EventHandler(this.lblMainPrevNext_MouseLeave);
		}

		/// <summary>
		/// Gives the setting labels the common COLOR_SETTING_STRING foreground.
		/// </summary>
		private void fInitStringColor()
		{
			this.lblOutputType.ForeColor   = COLOR_SETTING_STRING;
			this.lblPoint.ForeColor        = COLOR_SETTING_STRING;
			this.lblProcessUri.ForeColor   = COLOR_SETTING_STRING;
			this.lblPid.ForeColor          = COLOR_SETTING_STRING;
			this.lblQ.ForeColor            = COLOR_SETTING_STRING;
			this.lblI.ForeColor            = COLOR_SETTING_STRING;
			this.lblPlotMax.ForeColor      = COLOR_SETTING_STRING;
			this.lblRangeX.ForeColor    = COLOR_SETTING_STRING;
		}

		/// <summary>
		/// チャート共通の初期化を行います。
		/// </summary>
		/// <param name="cht">Chart</param>
		private void fInitChartCommon(Chart cht)
		{
			// Removing every existing series, legend and area before adding this one leaves the
			// new area as the only one, which is why later code can always address ChartAreas[0].
			ChartArea cArea = new ChartArea();

			if (cht.Series.Count > 0) {
				cht.Series.Clear();
			}

			if (cht.Legends.Count > 0) {
				cht.Legends.Clear();
			}

			if(cht.ChartAreas.Count > 0){
				cht.ChartAreas.Clear();
			}

			cht.ChartAreas.Add(cArea);

			// Applied to the primary Y and X axes only; Y2 and the 3D settings are left to the
			// chart-specific initializers.
			Action <Axis> fAxisSet = delegate(Axis axisInfo)
			{
				// Log scaling is switched off here; the ckbLogX/ckbLogY handlers are the place
				// that can turn it on again.
				axisInfo.IsLabelAutoFit = true;
				axisInfo.IsLogarithmic  = false;

				// Setting the same maximum and minimum auto-fit size pins axis labels at 7 points.
				axisInfo.LabelAutoFitMaxFontSize = 7;
				axisInfo.LabelAutoFitMinFontSize = 7;
				axisInfo.LabelStyle.ForeColor    = this.ForeColor;
				axisInfo.TitleForeColor          = this.ForeColor;

				axisInfo.MajorGrid.Enabled  = true;
				axisInfo.MinorGrid.Enabled  = false;

				// In MS Chart, Double.NaN for Interval, Minimum and Maximum means "automatic", so
				// the axes rescale to whatever data is added next.
				axisInfo.Interval = Double.NaN;

				axisInfo.ScrollBar.Size              = 13;
				axisInfo.ScrollBar.LineColor         = Color.Black;
				axisInfo.ScrollBar.ButtonStyle       = ScrollBarButtonStyles.SmallScroll;
				axisInfo.ScrollBar.IsPositionedInside = true;
				axisInfo.ScrollBar.BackColor         = Color.White;
				axisInfo.ScrollBar.ButtonColor       = Color.FromArgb(70, Color.Silver);

				// Zooming is disabled and any earlier zoom is reset, so a re-initialized chart
				// never keeps the previous view.
				axisInfo.ScaleView.Zoomable  = false;
				axisInfo.ScaleView.ZoomReset();

				axisInfo.Maximum = Double.NaN;
				axisInfo.Minimum = Double.NaN;

				// NaN scale-view values drop any stored scroll position or view size from an
				// earlier data set.
				axisInfo.ScaleView.SmallScrollSize = Double.NaN;
				axisInfo.ScaleView.Position        = Double.NaN;
				axisInfo.ScaleView.Size            = Double.NaN;
			};

			fAxisSet(cht.ChartAreas[0].AxisY);
			fAxisSet(cht.ChartAreas[0].AxisX);
		}

		/// <summary>
		/// PointPick Graphの初期化を行います。
		/// </summary>
		private void fInitChartPointPick()
		{
			// Runs the common setup first, so ChartAreas[0] exists before the point-pick specific
			// settings below touch it.
			this.fInitChartCommon(this.chtPointPick);

			this.chtPointPick.ChartAreas[0].AxisX.LabelAutoFitStyle  = LabelAutoFitStyles.StaggeredLabels;
			this.chtPointPick.ChartAreas[0].AxisY.LabelAutoFitStyle  = LabelAutoFitStyles.DecreaseFont;
			this.chtPointPick.ChartAreas[0].CursorX.AutoScroll       = true;
			this.chtPointPick.ChartAreas[0].CursorY.AutoScroll       = true;
			this.chtPointPick.ChartAreas[0].CursorX.IsUserSelectionEnabled = false;  
			this.chtPointPick.ChartAreas[0].CursorY.IsUserSelectionEnabled = false;
			// InnerPlotPosition values are percentages of the chart area: X 10 plus width 83 ends
			// the plot at 93%, and Y 3 plus height 83 ends it at 86%, leaving room for axis
			// labels.
			this.chtPointPick.ChartAreas[0].InnerPlotPosition.Auto = false;
			this.chtPointPick.ChartAreas[0].InnerPlotPosition.Width  = 83;
			this.chtPointPick.ChartAreas[0].InnerPlotPosition.Height = 83;
			this.chtPointPick.ChartAreas[0].InnerPlotPosition.X      = 10;
			this.chtPointPick.ChartAreas[0].InnerPlotPosition.Y      = 3;

			this.chtPointPick.ChartAreas[0].AxisX.Interval = Double.NaN;
			this.chtPointPick.ChartAreas[0].AxisX.MajorGrid.Enabled   = true;
			this.chtPointPick.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Gray;
			this.chtPointPick.ChartAreas[0].AxisX.MinorGrid.Enabled   = false;
			this.chtPointPick.ChartAreas[0].AxisX.MinorGrid.LineColor = Color.Gainsboro;
			this.chtPointPick.ChartAreas[0].AxisY.MajorGrid.Enabled   = true;
			this.chtPointPick.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gray;
			this.chtPointPick.ChartAreas[0].AxisY.MinorGrid.Enabled   = false;
			this.chtPointPick.ChartAreas[0].AxisY.MinorGrid.LineColor = Color.Gainsboro;

			// Y axis 2
			this.chtPointPick.ChartAreas[0].AxisY2.MajorGrid.Enabled   = true;
			this.chtPointPick.ChartAreas[0].AxisY2.MajorGrid.LineColor = Color.Gray;
			this.chtPointPick.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
			this.chtPointPick.ChartAreas[0].AxisY2.MinorGrid.Enabled   = false;
			this.chtPointPick.ChartAreas[0].AxisY2.MinorGrid.LineColor = Color.Gainsboro;
			this.chtPointPick.ChartAreas[0].AxisY2.MinorGrid.LineDashStyle = ChartDashStyle.Dash;

			this.chtPointPick.AntiAliasing = AntiAliasingStyles.None;

			this.chtPointPick.Series.Clear();
			this.chtPointPick.Legends.Clear();
		}

		/// <summary>
		/// Main Graphの初期化を行います。
		/// </summary>
		private void fInitChartMain()
		{
			// Shares the common reset, then adds the 3D view that fSetChartMainSlope later tilts.
			this.fInitChartCommon(this.chtMain);

			this.chtMain.ChartAreas[0].AxisX.LabelAutoFitStyle  = LabelAutoFitStyles.StaggeredLabels;
			this.chtMain.ChartAreas[0].AxisY.LabelAutoFitStyle  = LabelAutoFitStyles.DecreaseFont;
			this.chtMain.ChartAreas[0].CursorX.AutoScroll       = true;
			this.chtMain.ChartAreas[0].CursorY.AutoScroll       = true;
			this.chtMain.ChartAreas[0].CursorX.IsUserSelectionEnabled = false;  
			this.chtMain.ChartAreas[0].CursorY.IsUserSelectionEnabled = false;
			// Fixed inner plot position in percentages of the chart area, as for the point-pick
			// chart.
			this.chtMain.ChartAreas[0].InnerPlotPosition.Auto = false;
			this.chtMain.ChartAreas[0].InnerPlotPosition.Width  = 95;
			this.chtMain.ChartAreas[0].InnerPlotPosition.Height = 88;
			this.chtMain.ChartAreas[0].InnerPlotPosition.X      = 8;
			this.chtMain.ChartAreas[0].InnerPlotPosition.Y      = 0;

			this.chtMain.ChartAreas[0].AxisX.Interval = Double.NaN;
			this.chtMain.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Black;

			// Inclination 8 and Rotation 9 are the starting angles; fSetChartMainSlope adds drag
			// and button deltas to them and clamps them to ±90 and ±180.
			this.chtMain.ChartAreas[0].Area3DStyle.Enable3D = true;
			this.chtMain.ChartAreas[0].Area3DStyle.WallWidth = 1;
			this.chtMain.ChartAreas[0].Area3DStyle.LightStyle = LightStyle.None;
			this.chtMain.ChartAreas[0].Area3DStyle.Inclination = 8;
			this.chtMain.ChartAreas[0].Area3DStyle.Rotation    = 9;
			this.chtMain.ChartAreas[0].Area3DStyle.PointGapDepth = CHART_MAIN_GAPDEPTH;
			this.chtMain.ChartAreas[0].Area3DStyle.PointDepth = 300;

			// Shadows are turned off for the main chart area.
			this.chtMain.ChartAreas[0].ShadowColor = Color.Empty;
			this.chtMain.ChartAreas[0].ShadowOffset = 0;
			this.chtMain.AntiAliasing = AntiAliasingStyles.None;

			this.chtMain.Series.Clear();
			this.chtMain.Legends.Clear();
		}

		/// <summary>
		/// Output headerを取得します。
		/// </summary>
		/// <param name="cData">clsPlotPointData</param>
		/// <param name="sDate">出力日</param>
		/// <returns>retString配列</returns>
		private string[] fGetOutputHeaderLine(clsPlotPointData cData, string sDate)
		{
			// Builds the header in order: date, version, type, output type, picking point, one "#
			// File:" line per entry, then the "##" terminator. fSaveOutputData writes these lines
			// before its own count and column lines.
			List<string> lstHeader = new List<string>();
			string    sWrk = "";

			lstHeader.Clear();

			// Date
			sWrk = "# Date: " + sDate;
			lstHeader.Add(sWrk);

			// Version
			sWrk = "# PointPickViewer Version: 1.0.7";
			lstHeader.Add(sWrk);

			// 出力タイプ
			sWrk = "# Type: Point pick DATA";
			lstHeader.Add(sWrk);

			sWrk = "# Output type: " + fGetOutputTypeString(this.m_emOutputType);
			lstHeader.Add(sWrk);

			// 出力を行ったピックポイントの座標
			sWrk = "# Picking point: " + m_dPoint.ToString(clsCommonUtil.getFormatToString(7));
			// Reads arrData[0], so cData must hold at least one entry; an empty array throws here.
			sWrk = sWrk + " (" + cData.arrData[0].Data.Col1.ToString() + ")";
			lstHeader.Add(sWrk);

			for (int i = 0; i < cData.arrData.Length; i++) {
				// 出力を行ったファイル
				sWrk = "# File: [" + fGetDataId(cData.arrData[i].Id) + "] " + cData.arrData[i].FileName;
				lstHeader.Add(sWrk);
			}

			// Headerの終点出力
			lstHeader.Add("##");

			return lstHeader.ToArray();
		}

		/// <summary>
		/// 三次元グラフ用のheaderデータを取得します。
		/// </summary>
		/// <param name="cData">clsPlotPointData</param>
		/// <param name="sDate">出力日</param>
		/// <returns>retString配列</returns>
		private string[] fGetOutput3dHeaderLine(clsPlotPointData cData, string sDate)
		{
			// Unlike the point-pick header there is no picking-point line; instead two lines
			// describe the column layout that fSaveOutput3dData writes.
			List<string> lstHeader = new List<string>();
			string     sWrk = "";

			lstHeader.Clear();

			// Date
			sWrk = "# Date: " + sDate;
			lstHeader.Add(sWrk);

			// Version
			sWrk = "# PointPickViewer Version: 1.0.7";
			lstHeader.Add(sWrk);

			// 出力タイプ
			sWrk = "# Type: Point pick 3d data";
			lstHeader.Add(sWrk);

			// カラムの説明
			sWrk = "# 1st column: "+ fGetOutputTypeString(this.m_emOutputType);
			lstHeader.Add(sWrk);
			sWrk = "# In the second and subsequent columns, each file information." ;
			lstHeader.Add(sWrk);

			for (int i = 0; i < cData.arrData.Length; i++)
			{
				// 出力を行ったファイル
				sWrk = "# File: [" + fGetDataId(cData.arrData[i].Id) + "] " + cData.arrData[i].FileName;
				lstHeader.Add(sWrk);
			}

			// Headerの終点出力
			lstHeader.Add("##");

			return lstHeader.ToArray();
		}

		/// <summary>
		/// IDを４桁計の文字列で戻します
		/// </summary>
		/// <param name="iId">Index</param>
		/// <returns>４桁IDString</returns>
		private string fGetDataId(int iId)
		{
			// Per the summary the id is returned padded to four characters with "0", e.g. 12
			// becomes "0012".
			return clsCommonUtil.getDisitNumPadding(iId.ToString(), "0", 4);
		}

		/// <summary>
		/// 描画済みリストの削除を行います。
		/// </summary>
		private void fDeleteOnTraceFile()
		{
			// m_arrDoneFile is the snapshot fDrawData plotted; only those names are removed, so
			// files queued while drawing stay in m_arrOnTraceFile for the next draw.
			if (this.m_arrDoneFile != null) {
				int iIdx = -1;

				for (int i = 0; i < this.m_arrDoneFile.Length; i++) {
					iIdx = -1;
					// IndexOf finds the first match only, so each done entry removes one
					// occurrence of that name.
					iIdx = this.m_arrOnTraceFile.IndexOf(this.m_arrDoneFile[i]);
					if (iIdx >= 0) {
						this.m_arrOnTraceFile.RemoveAt(iIdx);
					}
				}

				// Clearing the snapshot makes a second call do nothing until fDrawData stores a
				// new one.
				this.m_arrDoneFile = null;
			}
		}

		private void fSetMainInfo()
		{
			// BeginUpdate and EndUpdate bracket both title and prev/next updates on the panel, and
			// must stay paired.
			clsGuiUtil.BeginUpdate(this.splitChart.Panel1);

				this.fSetMainTitle();

				this.fSetMainPrevNext();

			clsGuiUtil.EndUpdate(this.splitChart.Panel1);
		}

		private void fSetMainPrevNext()
		{
			bool bEnablePrev = false;
			bool bEnableNext = false;

			// A negative index means nothing is shown, so both labels stay hidden.
			if (this.m_iShowMainChIndex >= 0) {
				if (this.m_iShowMainChIndex > 0) {
					bEnablePrev = true;
				}

				// Next appears only when plots remain past the current page: count 25, max 10,
				// index 10 gives 20 < 25 (shown); index 20 gives 30, not < 25 (hidden).
				if (this.m_iShowMainChIndex + this.m_iMainPlotMax < this.m_arrPlotData.Count) {
					bEnableNext = true;
				}
			}

			this.lblMainPrev.Visible = bEnablePrev;
			this.lblMainPrev.Enabled = bEnablePrev;

			this.lblMainNext.Visible = bEnableNext;
			this.lblMainNext.Enabled = bEnableNext;
		}

		private void fSetMainTitle()
		{
			string sTitle       = "";
			string sTitleStart  = "";
			string sTitleEnd    = "";
			int    iWrk         = 0;

			// An empty title is written when nothing is shown.
			if (this.m_iShowMainChIndex >= 0) {
				sTitleStart = this.fGetDataId(
					this.m_arrPlotData[this.m_iShowMainChIndex].Id
					);

				// A range end is added only when at least two plots remain from the start index;
				// with one plot left the title is just the start id.
				if (this.m_arrPlotData.Count - this.m_iShowMainChIndex > 1) {
					// Picks the last index on the page, capped at the last plot: count 25, max 10,
					// index 10 gives 19; index 20 fails 25 >= 30 and gives 24.
					if (this.m_arrPlotData.Count >= 
						this.m_iShowMainChIndex + this.m_iMainPlotMax) 
					{
						iWrk = this.m_iShowMainChIndex + this.m_iMainPlotMax - 1;
					} else {
						iWrk = this.m_arrPlotData.Count - 1;
					}
					sTitleEnd = this.fGetDataId(this.m_arrPlotData[iWrk].Id);
				}

				sTitle = sTitleStart;

				// With m_iMainPlotMax of 1 and more plots after the index, iWrk equals the start
				// index, so the title shows the same id twice.
				if (sTitleEnd.Length > 0) {
					sTitle = sTitle + " - " + sTitleEnd;
				}
			}

			this.lblMainTitle.Text = sTitle;
		}

		/// <summary>
		/// マウスが移動した時のイベント
		/// </summary>
		/// <param name="pMove">移動ポイント</param>
		private void fGetMsMove(Point pMove)
		{
			// Guards against re-entry: Application.DoEvents below and in fSetChartMainSlope can
			// dispatch another MouseMove before this call finishes.
			if (this.m_bPrcAction == true) {
				return;
			}

			this.m_bPrcAction = true;

			// Deltas are taken from the last captured point: capture (100,50), move (90,56) gives
			// iX 10 and iY 6, so dragging left raises rotation and dragging down raises
			// inclination.
			int iX = this.m_posMouseCapture.X - pMove.X;
			int iY = pMove.Y - this.m_posMouseCapture.Y;

			Application.DoEvents();

			int iAddRot = 0;
			int iAddInc = 0;

			/* 念のためデータ描画数毎に変化量を変える様に */
			if (0 <= this.m_arrPlotData.Count && this.m_arrPlotData.Count < 50) {
				iAddRot = iX;
				iAddInc = iY;
			} else if (50 <= this.m_arrPlotData.Count) {
				if (iX != 0) {
					iAddRot = (iX / 5) * 5;
				}

				if (iY != 0) {
					iAddInc = (iY / 5) * 5;
				}
			}

			this.fSetChartMainSlope(iAddInc, iAddRot);

			// The capture point moves even when a delta was truncated to 0, so moves of under 5
			// pixels with 50 or more plots never add up to a rotation.
			this.m_posMouseCapture = new Point(pMove.X, pMove.Y);
			this.m_bPrcAction      = false;
		}
		
		/// <summary>
		/// MainChartの勾配を変更します。
		/// </summary>
		/// <param name="iAddInclination">三次元X軸回転角度</param>
		/// <param name="iAddRotation">三次元Y軸回転角度</param>
		private void fSetChartMainSlope(int iAddInclination, int iAddRotation)
		{
			// New angle = current angle + delta, then clamped rather than wrapped: inclination 8 +
			// 85 = 93 becomes 90, and rotation stops at ±180.
			int iInc = this.chtMain.ChartAreas[0].Area3DStyle.Inclination + iAddInclination;
			int iRot = this.chtMain.ChartAreas[0].Area3DStyle.Rotation    + iAddRotation;

			/* 範囲内チェック */
			if (iInc < -90) { iInc = -90; }
			if (iInc > 90)  { iInc = 90; }
			if (iRot < -180) { iRot = -180; }
			if (iRot > 180)  { iRot = 180; }

			/* 値設定 */
			this.chtMain.ChartAreas[0].Area3DStyle.Inclination = iInc;
			this.chtMain.ChartAreas[0].Area3DStyle.Rotation    = iRot;

			// DoEvents processes pending messages, including the chart's repaint with the new
			// angles, before the slope label is refreshed.
			Application.DoEvents();

			this.lblSlope_SetText();
		}

		/// <summary>
		/// 保存ファイルにヘッダーとデータを出力を行います。
		/// </summary>
		/// <param name="sSaveFile">保存ファイル名</param>
		/// <param name="arrHeader">ヘッダー</param>
		/// <param name="cData">保存データ</param>
		/// <param name="retErrMsg">エラー文言(ret)</param>
		/// <returns>成否</returns>
		private bool fSaveOutputData(string sSaveFile, string[] arrHeader, clsPlotPointData cData, ref string retErrMsg)
		{
			// Overwrites sSaveFile (append is false) in Shift_JIS. It writes the header, "# Number
			// of DATA: n", a column line, then one row per entry: padded id, tab, Col2, plus a
			// transmittance column when enabled.
			bool ret = false;
			StreamWriter sWriter = null;

			retErrMsg = "";

			try {
				string sWork = "";

				sWriter = new StreamWriter(
					sSaveFile,
					false,
					System.Text.Encoding.GetEncoding("shift_jis"));


				// ------------------
				// ヘッダー部
				// ------------------
				for (int i = 0; i < arrHeader.Length; i++) {
					sWriter.WriteLine(arrHeader[i]);
				}

				// ------------------
				// データ部
				// ------------------

				// データ数出力
				sWork = "# Number of DATA: " + cData.arrData.Length.ToString();
				sWriter.WriteLine(sWork);
				
				// カラム
				sWork = "# FileID" + "\t" + "I";
				// The column line and every row test the same m_bTransmittanceEnable flag, which
				// keeps the header and row column counts aligned.
				if (this.m_bTransmittanceEnable == true) {
					sWork += "\t" + "Transmittance";
				}
				sWriter.WriteLine(sWork);
				
				for (int i = 0; i < cData.arrData.Length; i++) {
					sWork = this.fGetDataId(cData.arrData[i].Id) + "\t" + cData.arrData[i].Data.Col2.ToString();

					if (this.m_bTransmittanceEnable == true) {
						sWork += "\t" + cData.arrData[i].Transmittance.ToString(clsCommonUtil.getFormatToString(5));
					}
					
					sWriter.WriteLine(sWork);
				}

				ret = true;

			} catch (Exception e) {
				retErrMsg = e.Message;
			} finally {
				// The finally block closes the writer on both the success and failure paths.
				if (sWriter != null) {
					sWriter.Close();
					sWriter.Dispose();
					sWriter = null;
				}
			}

			return ret;
		}

		/// <summary>
		/// 保存ファイルにヘッダーとデータを出力を行います。
		/// </summary>
		/// <param name="sSaveFile">保存ファイル名</param>
		/// <param name="arrHeader">ヘッダー</param>
		/// <param name="cDatas">保存データ</param>
		/// <param name="retErrMsg">エラー文言(ret)</param>
		/// <returns>成否</returns>
		private bool fSaveOutput3dData(string sSaveFile, string[] arrHeader, clsPlotData[] cDatas, ref string retErrMsg)
		{
			// Writes one row per point of the first data set: its Col1, then Col2 from every data
			// set at the same index. For example, 3 sets of 100 points give 100 rows of 4 columns.
			bool ret = false;
			StreamWriter sWriter = null;

			retErrMsg = "";

			try {
				string sWork = "";

				sWriter = new StreamWriter(
					sSaveFile,
					false,
					System.Text.Encoding.GetEncoding("shift_jis"));


				// ----------------
				// ヘッダー部
				// ----------------
				for (int i = 0; i < arrHeader.Length; i++) {
					sWriter.WriteLine(arrHeader[i]);
				}

				// Row count comes from cDatas[0] alone, so cDatas must be non-empty and every set
				// at least that long; a shorter set throws mid-file and the error is returned
				// through retErrMsg.
				int lCnt = cDatas[0].arrData.Length;

				// データ数出力
				sWork = "# Number of DATA: " + lCnt.ToString();
				sWriter.WriteLine(sWork);

				// カラム説明出力
				sWork = "# " + fGetOutputTypeString(this.m_emOutputType);
				for (int i = 0; i < cDatas.Length; i++) {
					sWork = sWork + "\t" + this.fGetDataId(cDatas[i].Id);
				}

				sWriter.WriteLine(sWork);

				// ----------------
				// データー部
				// ----------------
				for (int i = 0; i < cDatas[0].arrData.Length; i++) {
					sWork = cDatas[0].arrData[i].Col1.ToString();
					for (int j = 0; j < cDatas.Length; j++) {
						sWork = sWork + "\t" + cDatas[j].arrData[i].Col2.ToString();
					}

					sWriter.WriteLine(sWork);
				}

				ret = true;

			} catch (Exception e) {
				retErrMsg = e.Message;
			} finally {
				if (sWriter != null) {
					sWriter.Close();
					sWriter.Dispose();
					sWriter = null;
				}
			}

			return ret;
		}

		private void fDrawData()
		{
			string sErr = "";

			// With an empty trace list nothing is drawn and nothing is logged.
			if (this.m_arrOnTraceFile.Count > 0) {
				try {
					// A negative index (nothing shown yet) starts paging at the first plot.
					if (this.m_iShowMainChIndex < 0) {
						this.m_iShowMainChIndex = 0;
					}
					this.pnlAction_SetVisible(true, "Drawing ...");
					this.fLockControl(true);
					// RowEnter is detached while the grid is refilled and reselected, so those
					// programmatic row changes do not run the row handler; it is attached again
					// after the selection is cleared.
					this.dgvFileList.RowEnter -= new DataGridViewCellEventHandler(this.dgvFileList_RowEnter);

					// The snapshot fixes which files this draw covers; it becomes m_arrDoneFile
					// only after a successful entry.
					string[] tmpList = this.m_arrOnTraceFile.ToArray();

					if (this.fEntryPlotFileList(tmpList) == true) {
						// A page start beyond the new plot count is reset to the first plot.
						if (this.m_iShowMainChIndex >= this.m_arrPlotData.Count) { 
							this.m_iShowMainChIndex = 0;
						}

						this.fSetPointData();
						this.fSetData();

						clsGuiUtil.dgv_ClearSelection(this.dgvFileList);
						this.dgvFileList.RowEnter += new DataGridViewCellEventHandler(this.dgvFileList_RowEnter);

						// The earlier selection is restored only if it still falls inside
						// m_cPointData.arrData; otherwise it is cleared to -1.
						if (this.m_iSelectIndex >= 0) {
							if (m_cPointData.arrData.Length > this.m_iSelectIndex) {
								this.dgvFileList.Rows[this.m_iSelectIndex].Selected = true;
								this.m_bSelectPlotOn = true;
								this.fSelectIndexControl(this.m_iSelectIndex);
							} else {
								this.m_iSelectIndex = -1;
							}
						}

						// The log line reads like "Draw --> Pt=…, File=3, SelectIdx=-1". An
						// exception replaces it with the error text, and a false entry result
						// leaves it empty.
						sErr =  "Draw --> ";
						sErr += "Pt=" + this.m_dPoint.ToString() + ", ";
						sErr += "File=" + tmpList.Length.ToString() + ", ";
						sErr += "SelectIdx=" + this.m_iSelectIndex.ToString() + "\r\n";

						this.m_arrDoneFile = tmpList;
					}

				} catch (Exception e) {
					sErr = "fDrawData Err: " + e.Message;
				}

				// Unlocking and hiding the busy panel run after the try/catch, so they happen
				// whether drawing succeeded or failed.
				this.fLockControl(false);
				this.pnlAction_SetVisible(false, "");

				this.txtLog_SetLog(sErr);
			}
		}

		#endregion
	}
}

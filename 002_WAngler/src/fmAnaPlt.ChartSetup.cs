 /*
  * Sets up the plot form's controls and chart, then loads frame data into it and scales the axes.
  * fInitEvent wires the handlers, the fSetCtrl_ methods fix z-order, tab order and enabled state,
  * and fInitChart builds a single chart area with shared axis styling. fSetData stores a copy of
  * the incoming frame info, sets the caption and builds the file list. fLoad then draws the plots
  * and picks the visible range: a configured X window with Y taken from the data for Guinier
  * output types 0–3, and the whole data extent otherwise. It stores that range through
  * set_PLT_SHOW_VAL and calls fSetScaleArea, which turns PLT_SHOW_VAL_MIN/MAX into axis limits,
  * grid intervals and custom X labels; every step addresses ChartAreas[0], which fInitChart
  * creates.
  */
 using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using CHT = System.Windows.Forms.DataVisualization;

using clsImgAggrPrj;
using System.Diagnostics.CodeAnalysis;

namespace WAngler
{
    /// <summary>
    /// プロットForm
    /// </summary>
    public partial class fmAnaPlt : Form
    {
        #region イベント処理 初期化

        /// <summary>
        /// Subscribes each control, menu, timer and form event to its handler in one place. Each +=
        /// adds one more subscription, so this must run only once; a second call would make every
        /// handler fire twice per event.
        /// </summary>
        private void fInitEvent()
        {
            // コールバック設定
            // マウス処理
            this.chtMain.MouseWheel += new MouseEventHandler(this.chtMain_MouseWheel);
            // pnlMsCap takes MouseDown on its own, separate from the chart; fSetCtrl_ZOrder brings
            // it to the front last, so it ends above the other controls ordered there that share
            // its parent.
            this.pnlMsCap.MouseDown += new MouseEventHandler(this.pnlMsCap_MouseDown);

            // Each side of the splitter has its own Resize handler, so moving the splitter raises
            // a separate event for each panel whose size changed.
            this.spcnBkHorizontal.Panel1.Resize += new EventHandler(this.spcnBkHorizontal_Panel1_Resize);
            this.spcnBkHorizontal.Panel2.Resize += new EventHandler(this.spcnBkHorizontal_Panel2_Resize);
            this.ckbLogPlot.CheckedChanged += new EventHandler(this.ckbLogPlot_CheckedChanged);
            // The chart's Paint, mouse and Resize events are all wired here; fGetPlotAreaSize
            // depends on the chart's current layout for its pixel values.
            this.chtMain.Paint += new PaintEventHandler(this.chtMain_Paint);
            this.chtMain.MouseClick += new MouseEventHandler(this.chtMain_MouseClick);
            this.chtMain.MouseCaptureChanged += new EventHandler(this.chtMain_MouseCaptureChanged);
            this.chtMain.MouseDown += new MouseEventHandler(this.chtMain_MouseDown);
            this.chtMain.MouseEnter += new EventHandler(this.chtMain_MouseEnter);
            this.chtMain.MouseLeave += new EventHandler(this.chtMain_MouseLeave);
            this.chtMain.MouseMove += new MouseEventHandler(this.chtMain_MouseMove);
            this.chtMain.MouseUp += new MouseEventHandler(this.chtMain_MouseUp);
            this.chtMain.Resize += new EventHandler(this.chtMain_Resize);
            this.btnAnaHideR.Click += new EventHandler(this.btnAnaHideR_Click);
            this.btnListDelete.Click += new EventHandler(this.btnListDelete_Click);
            this.btnUnChecked.Click += new EventHandler(this.btnUnChecked_Click);
            this.btnChecked.Click += new EventHandler(this.btnChecked_Click);
            this.btnChtDraw.Click += new EventHandler(this.btnChtDraw_Click);
            this.dgPltFileList.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgPltFileList_CellBeginEdit);
            this.dgPltFileList.CellContentClick += new DataGridViewCellEventHandler(this.dgPltFileList_CellContentClick);
            this.dgPltFileList.CellEndEdit += new DataGridViewCellEventHandler(this.dgPltFileList_CellEndEdit);
            this.dgPltFileList.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgPltFileList_CellFormatting);
            this.dgPltFileList.CellParsing += new DataGridViewCellParsingEventHandler(this.dgPltFileList_CellParsing);
            this.dgPltFileList.CellValueChanged += new DataGridViewCellEventHandler(this.dgPltFileList_CellValueChanged);
            this.dgPltFileList.CurrentCellDirtyStateChanged += new EventHandler(this.dgPltFileList_CurrentCellDirtyStateChanged);
            this.dgPltFileList.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgPltFileList_EditingControlShowing);
            this.dgPltFileList.SelectionChanged += new EventHandler(this.dgPltFileList_SelectionChanged);
            this.dgPltFileList.DragDrop += new DragEventHandler(this.dgPltFileList_DragDrop);
            this.dgPltFileList.DragEnter += new DragEventHandler(this.dgPltFileList_DragEnter);
            this.dgPltFileList.MouseClick += new MouseEventHandler(this.dgPltFileList_MouseClick);
            this.dgPltFileList.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dgPltFileList_PreviewKeyDown);
            this.sbvGuiResult.Scroll += new ScrollEventHandler(this.sbvGuiResult_Scroll);
            this.sbhGuiResult.Scroll += new ScrollEventHandler(this.sbhGuiResult_Scroll);
            this.pnlGuiRes_0.Resize += new EventHandler(this.pnlGuiRes_0_Resize);
            this.inputDatFileToolStripMenuItem.Click += new EventHandler(this.inputDatFileToolStripMenuItem_Click);
            this.outputFileToolStripMenuItem.Click += new EventHandler(this.outputFileToolStripMenuItem_Click);
            this.captureImageToolStripMenuItem.Click += new EventHandler(this.captureImageToolStripMenuItem_Click);
            this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            this.scaleToolStripMenuItem.Click += new EventHandler(this.scaleToolStripMenuItem_Click);
            this.cNormToolStripMenuItem.Click += new EventHandler(this.cNormToolStripMenuItem_Click);
            this.resetToolStripMenuItem.Click += new EventHandler(this.resetToolStripMenuItem_Click);
            this.rangeSpecificationToolStripMenuItem.Click += new EventHandler(this.rangeSpecificationToolStripMenuItem_Click);
            this.cntMnAutoToolStripMenuItem.Click += new EventHandler(this.autoautorgToolStripMenuItem_Click);
            this.cntMnAllAutoautorgToolStripMenuItem.Click += new EventHandler(this.allAutoautorgToolStripMenuItem_Click);
            this.cntMnAutoautorgkekToolStripMenuItem.Click += new EventHandler(this.cntMnAutoautorgkekToolStripMenuItem_Click);
            this.cntMnAllAutoautorgkekToolStripMenuItem.Click += new EventHandler(this.cntMnAllAutoautorgkekToolStripMenuItem_Click);
            this.tmMemory.Tick += new EventHandler(this.tmMemory_Tick);
            this.FormClosed += new FormClosedEventHandler(this.fmAnaPlt_FormClosed);
            this.Shown += new EventHandler(this.fmAnaPlt_Shown);
            this.ResizeBegin += new EventHandler(this.fmAnaPlt_ResizeBegin);
            this.ResizeEnd += new EventHandler(this.fmAnaPlt_ResizeEnd);
        }

        /// <summary>
        /// Builds the caption from m_sFormTitle and the standard name of the current state. The
        /// state part is added only when that name is non-empty, and " - DEBUG Mode" comes last
        /// when m_bDebug is set. For example, a title "[A] run1" with state name "S" in debug mode
        /// gives "[A] run1 / S - DEBUG Mode".
        /// </summary>
        private void fmAnaPlt_SetTitle()
        {
            string sTitle = m_sFormTitle;
            // m_cAnaFrmData must already be assigned here; fSetData sets it before calling this
            // method.
            string sState = CLS_ANAPLT.getStateNameStandard(m_cAnaFrmData.emState);

            if (sState.Length > 0)
            {
                sTitle = sTitle + " / " + sState;
            }

            this.Text = sTitle;

            // The debug suffix is applied after the state part, so it always ends the caption.
            if (m_bDebug)
            {
                this.Text = this.Text + " - DEBUG Mode";
            }
        }

        /// <summary>
        /// Forwards the plot mode to fInitPlacement; fSetData calls this with the incoming frame's
        /// class before the caption and the file list are set up.
        /// </summary>
        private void fmAnaPlt_InitClass(emAnaPltMode emMode)
        {
            // 位置調整
            fInitPlacement(emMode);
        }

        /// <summary>
        /// コントロールのZオーダー初期化
        /// </summary>
        private void fSetCtrl_ZOrder()
        {
            // Each BringToFront moves a control to the top of its parent's order, so the later a
            // call comes, the higher the control ends. Among siblings, sttAnalysis and pnlMsCap
            // therefore finish above the chart, the list and the buttons.
            this.chtMain.BringToFront();
            this.pnlAction.BringToFront();
            this.ckbLogPlot.BringToFront();

            this.btnAnaHideR.BringToFront();

            this.dgPltFileList.BringToFront();
            this.btnChecked.BringToFront();
            this.btnUnChecked.BringToFront();
            this.btnChtDraw.BringToFront();
            this.btnListDelete.BringToFront();

            this.sttAnalysis.BringToFront();
            this.pnlMsCap.BringToFront();
        }
        /// <summary>
        /// コントロールのTabIndex初期化
        /// </summary>
        private void fSetCtrl_TabIndex()
        {
            // The counter restarts at 0 for each group because TabIndex only orders controls
            // within their own parent container. Each group is therefore numbered on its own: the
            // splitter, then the chart side (hide button, log checkbox, chart).
            int iTabIdx = 0;
            this.spcnBkHorizontal.TabIndex = iTabIdx++;

            iTabIdx = 0;
            this.btnAnaHideR.TabIndex = iTabIdx++;
            this.ckbLogPlot.TabIndex = iTabIdx++;
            this.chtMain.TabIndex = iTabIdx++;

            iTabIdx = 0;
            // In the list group the tab order is grid, check, uncheck, delete, draw, which differs
            // from the order used for the z-order above.
            this.dgPltFileList.TabIndex = iTabIdx++;
            this.btnChecked.TabIndex = iTabIdx++;
            this.btnUnChecked.TabIndex = iTabIdx++;
            this.btnListDelete.TabIndex = iTabIdx++;
            this.btnChtDraw.TabIndex = iTabIdx++;
        }
        /// <summary>
        /// 各解析リストのコントロール制御
        /// </summary>
        private void fSetCtrl_Enabled(bool bEnable)
        {
            // Switches the five action buttons together. fSetData turns them off while the file
            // list is being built and back on once it is done.
            this.btnAnaHideR.Enabled = bEnable;
            this.btnChecked.Enabled = bEnable;
            this.btnChtDraw.Enabled = bEnable;
            this.btnListDelete.Enabled = bEnable;
            this.btnUnChecked.Enabled = bEnable;
            // The log checkbox is changed only while it is visible, so a hidden checkbox keeps
            // whatever enabled state it had before.
            if (this.ckbLogPlot.Visible)
            {
                this.ckbLogPlot.Enabled = bEnable;
            }
        }

        /// <summary>
        /// チャートコントロール初期化 グラフ表示初期化
        /// </summary>
        private void fInitChart()
        {
            // 設定TMP
            CHT::Charting.ChartArea tmpCHA;

            // メインチャートエリア
            tmpCHA = new CHT::Charting.ChartArea();
            // 既存のチャートエリアは削除
            this.chtMain.ChartAreas.Clear();
            // 新規のチャートエリアを設定
            this.chtMain.ChartAreas.Add(tmpCHA);

            // 軸共通
            Action<CHT::Charting.Axis> fAction = delegate(CHT::Charting.Axis axisInfo)
            {
                // 軸ラベルの幅を、間隔に合わせて自動調整する
                axisInfo.IsLabelAutoFit = true;
                // 軸ラベルの縮小する最大フォントサイズ
                axisInfo.LabelAutoFitMaxFontSize = 15;
                // 軸ラベルの縮小する最小フォントサイズ
                axisInfo.LabelAutoFitMinFontSize = 12;
                // 軸ラベルの間隔を狭める方法
                axisInfo.LabelAutoFitStyle = CHT::Charting.LabelAutoFitStyles.StaggeredLabels;

                // ラベルスタイル
                axisInfo.LabelStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);
                // Label and title colours copy the form's ForeColor at the moment fInitChart runs.
                // Color is a value type, so a later change to the form colour does not reach the
                // axes unless this runs again.
                axisInfo.LabelStyle.ForeColor = this.ForeColor;
                axisInfo.TitleForeColor = this.ForeColor;
                axisInfo.TitleFont = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);

                // グリッドのスタイルプロパティ
                axisInfo.MajorGrid.Enabled = false;
                // Line colours are set although both grids start disabled, so they take effect
                // whenever the grids are enabled: Silver for major lines, the lighter Gainsboro
                // for minor lines.
                axisInfo.MajorGrid.LineColor = Color.Silver;

                // メジャーの目盛りを表示する
                axisInfo.MajorTickMark.Enabled = false;

                axisInfo.MinorGrid.Enabled = false;
                axisInfo.MinorGrid.LineColor = Color.Gainsboro;

                // 主目盛りの表示間隔を決める
                axisInfo.Interval = 1;
                // The axis interval starts at 1. Grid spacing is computed separately in
                // fSetScaleArea from the shown range, and fSetChtXLavel replaces the X labels with
                // custom ones.
                axisInfo.MinorTickMark.Enabled = false;

                //---- スクロールバーを表示する ----
                axisInfo.ScrollBar.Enabled = false;
                // The scroll bar is styled here even though it is disabled and zooming is off, so
                // only the Enabled and Zoomable flags would need changing to use it.
                axisInfo.ScrollBar.Size = 13;
                axisInfo.ScrollBar.ButtonStyle = CHT::Charting.ScrollBarButtonStyles.SmallScroll;
                axisInfo.ScrollBar.IsPositionedInside = true;
                //---- スクロールバーの色 ----
                axisInfo.ScrollBar.BackColor = Color.White;
                axisInfo.ScrollBar.ButtonColor = Color.FromArgb(70, Color.Silver);
                axisInfo.ScrollBar.LineColor = Color.Black;

                //---- 軸スケールの表示範囲を変更ができる
                axisInfo.ScaleView.Zoomable = false;
                // ズームをリセット
                axisInfo.ScaleView.ZoomReset();

                //---- 軸の最大値を設定する ----
                axisInfo.Maximum = double.NaN;

                //---- 軸の最小値を設定する ----
                axisInfo.Minimum = double.NaN;

                //---- スモールスクロールサイズの設定 ----
                axisInfo.ScaleView.SmallScrollSize = double.NaN;
                // NaN for Minimum, Maximum and the ScaleView values tells the chart to choose them
                // automatically. This lasts until fSetScaleArea assigns real limits.
                axisInfo.ScaleView.Position = double.NaN;
                axisInfo.ScaleView.Size = double.NaN;
            };
            // Y軸
            fAction(this.chtMain.ChartAreas[0].AxisY);
            // X軸
            fAction(this.chtMain.ChartAreas[0].AxisX);

            //---- カーソルを表示する ----
            this.chtMain.ChartAreas[0].CursorX.AutoScroll = false;
            // Cursor auto-scroll is off on both axes, so moving a cursor to the edge of the area
            // does not shift the view.
            this.chtMain.ChartAreas[0].CursorY.AutoScroll = false;

            //---- プロットエリアのサイズをグラフ要素の数値によって自動調整する ----
            this.chtMain.ChartAreas[0].InnerPlotPosition.Auto = true;

            // NaN grid intervals mean automatic spacing until fSetChartAxisXInterval and
            // fSetChartAxisYInterval overwrite them with computed values.
            this.chtMain.ChartAreas[0].AxisX.MajorGrid.Interval = double.NaN;
            this.chtMain.ChartAreas[0].AxisX.MinorGrid.Interval = double.NaN;
            this.chtMain.ChartAreas[0].AxisY.MajorGrid.Interval = double.NaN;
            this.chtMain.ChartAreas[0].AxisY.MinorGrid.Interval = double.NaN;

            // アンチエイリアス無し
            this.chtMain.AntiAliasing = CHT::Charting.AntiAliasingStyles.None;

            // 系列、凡例はクリア
            this.chtMain.Series.Clear();
            // Series and legends are cleared so the chart starts empty; fLoad draws the plot
            // afterwards through fDrawPlot and fDrawGuinierLine.
            this.chtMain.Legends.Clear();
        }

        /// <summary>
        /// Fills the six range labels. The Q2 labels get the text as given; the Q labels get it
        /// with every "^2" removed, so "a^2-b^2" becomes "a-b". Empty text puts DEF_STR on all six.
        /// text must not be null, because its Length is read.
        /// </summary>
        private void lblGuiRes_HRng_SetText(string text)
        {
            string strQ2 = DEF_STR;
            string strQ = DEF_STR;
            if (text.Length > 0)
            {
                strQ2 = text;
                strQ = text.Replace("^2", "");
            }
            this.lblGuiRes_HRngQ2_0.Text = strQ2;
            this.lblGuiRes_HRngQ2_1.Text = strQ2;
            this.lblGuiRes_HRngQ2_2.Text = strQ2;
            this.lblGuiRes_HRngQ_0.Text = strQ;
            this.lblGuiRes_HRngQ_1.Text = strQ;
            this.lblGuiRes_HRngQ_2.Text = strQ;
        }

        #endregion

        #region プロット データ出力処理

        /// <summary>
        /// Keeps the Clone of the frame info in m_cAnaFrmData and builds the caption from it as "["
        /// + class name + "] " + frame name. The steps run in order: placement by class, caption,
        /// and then, only when files exist, the file list and chart labels. The buttons stay
        /// disabled while the list and labels are being built. With an empty file list nothing is
        /// built and the buttons keep their previous state.
        /// </summary>
        public void fSetData(clsAnaFrmInfo cFrm)
        {
            m_cAnaFrmData = cFrm.Clone();
            // The state is reset to None before fmAnaPlt_SetTitle runs, so the first caption
            // reflects the None state rather than the incoming one.
            m_cAnaFrmData.emState = emStdState.None;

            m_sFormTitle = "[" + CLS_ANAPLT.getClassName(cFrm.emClass, false) + "] " + cFrm.sName;

            // Form初期化
            fmAnaPlt_InitClass(cFrm.emClass);

            // Form状態表示
            fmAnaPlt_SetTitle();

            if (m_cAnaFrmData.arrFile.Count > 0)
            {
                // 各コントロール制御
                fSetCtrl_Enabled(false);

                // ファイルリスト生成
                fEntryAnaFileList(m_cAnaFrmData.arrFile.ToArray());

                // fGetChartLabel runs after fEntryAnaFileList, so the file list already holds the
                // entries when the labels are read.
                fGetChartLabel();

                // 各コントロール制御
                fSetCtrl_Enabled(true);
            }
        }

        /// <summary>
        /// 画面描画
        /// </summary>
        public void fLoad()
        {
            // pnlAction_Show(true, 1) here and pnlAction_Show(false, 0) near the end bracket the
            // whole load, including drawing, scaling and the point-info header.
            this.pnlAction_Show(true, 1);

            // IQ0表示部初期コンポーネント生成
            this.pnlGuiResult_Load();

            // Drawing and axis scaling both happen between BeginUpdate and EndUpdate on chtMain;
            // the same pairing is used for pnlPointInfo further down.
            clsGuiUtil.BeginUpdate(chtMain);

            // プロットデータ
            fDrawPlot();
            // Guinier回帰直線
            fDrawGuinierLine();

            // 描画領域
            PointF pfStVal = new PointF();
            PointF pfEdVal = new PointF();
            // For Guinier plots the view window comes from configuration rather than from the data
            // extent. The output type is read from the first analysis entry, so at least one entry
            // must exist at this point.
            if (((object)m_cAnaFrmData.emClass).Equals(emAnaPltMode.Guinier))
            {
                int iOutputType = CLS_ANAPLT.getOutputType(m_arrAnalysisList[0].sOutputType);

                pfStVal = new PointF();
                pfEdVal = new PointF();

                double dStX = 0;
                double dEdX = 0;

                // 単位0,1,2,3
                if (iOutputType >= 0 && iOutputType < 4)
                {
                    // 描画領域を求める
                    double dMinVal = CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierViewMin;
                    double dMaxVal = CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierViewMax;

                    // When both configured limits are 0, the window falls back to 0 to 0.005
                    // before any conversion.
                    if (dMinVal == 0 && dMaxVal == 0)
                    {
                        dMaxVal = 0.005d;
                    }
                    // Each output type converts the configured window with clsCommonUtil helpers.
                    // Type 0 keeps the values as they are, 1 applies convNmToA, 2 applies
                    // convSToQ, and 3 applies convSToQ and then convNmToA to that result.
                    switch (iOutputType)
                    {
                        case 0:    //S(0.002)
                            pfStVal.X = (float)dMinVal;
                            pfEdVal.X = (float)dMaxVal;
                            break;
                        case 1:    //S(20nm)
                            dStX = clsCommonUtil.convNmToA(dMinVal);
                            dEdX = clsCommonUtil.convNmToA(dMaxVal);

                            pfStVal.X = (float)dStX;
                            pfEdVal.X = (float)dEdX;
                            break;
                        case 2:    //Q
                            dStX = clsCommonUtil.convSToQ(dMinVal);
                            dEdX = clsCommonUtil.convSToQ(dMaxVal);

                            pfStVal.X = (float)dStX;
                            pfEdVal.X = (float)dEdX;
                            break;
                        case 3:    //Rg
                            dStX = clsCommonUtil.convSToQ(dMinVal);
                            dEdX = clsCommonUtil.convSToQ(dMaxVal);
                            dStX = clsCommonUtil.convNmToA(dStX);
                            dEdX = clsCommonUtil.convNmToA(dEdX);

                            pfStVal.X = (float)dStX;
                            pfEdVal.X = (float)dEdX;
                            break;
                    }

                    // The converted X window goes to fGetRangeYtoX in Guinier mode, which compares
                    // it with each point's dFirstSq. It returns the smallest and largest dLnI
                    // among the matching points, and both stay NaN when no point falls inside.
                    clsDblRange cRange = new clsDblRange(pfStVal.X, pfEdVal.X);
                    clsDblRange retRange = new clsDblRange(double.NaN, double.NaN);
                    fGetRangeYtoX(cRange, emAnaPltMode.Guinier, ref retRange);

                    // X軸の描画領域に存在するY値の範囲を求める
                    pfStVal.Y = (float)retRange.Min;
                    pfEdVal.Y = (float)retRange.Max;
                }
                else
                {
                    // Output types outside 0–3 get no configured window and show the whole data
                    // extent, as the other plot modes do.
                    pfStVal = new PointF(PLT_ALL_VAL_MIN.X, PLT_ALL_VAL_MIN.Y);
                    pfEdVal = new PointF(PLT_ALL_VAL_MAX.X, PLT_ALL_VAL_MAX.Y);
                }
            }
            else
            {
                // Log and Kratky plots start with the full extent stored in PLT_ALL_VAL_MIN and
                // PLT_ALL_VAL_MAX.
                pfStVal = new PointF(PLT_ALL_VAL_MIN.X, PLT_ALL_VAL_MIN.Y);
                pfEdVal = new PointF(PLT_ALL_VAL_MAX.X, PLT_ALL_VAL_MAX.Y);
            }

            // 0:Min
            set_PLT_SHOW_VAL(false, pfStVal.X, pfStVal.Y);
            // 1:Max
            set_PLT_SHOW_VAL(true, pfEdVal.X, pfEdVal.Y);

            // プロット領域のZOOM限界を解除
            m_bChtZoomLimit = true;
            // 軸最小最大をスケールと関連付け
            fSetScaleArea();

            // EndUpdate comes after fSetScaleArea, so the axis limits, grid intervals and custom
            // labels are all in place before the chart update ends.
            clsGuiUtil.EndUpdate(chtMain);

            // データグリッドビューの選択解除
            clsGuiUtil.dgv_ClearSelection(dgPltFileList);

            clsGuiUtil.BeginUpdate(pnlPointInfo);
            
            // The point-info header is initialised with false inside its own BeginUpdate/EndUpdate
            // pair on pnlPointInfo.
            lblPltHeader_Init(false);

            clsGuiUtil.EndUpdate(pnlPointInfo);

            this.pnlAction_Show(false, 0);

            // Refresh repaints the form after the action panel has been hidden.
            this.Refresh();
        }

        /// <summary>
        /// Y値から取得できるX値の範囲を取得
        /// </summary>
        /// <param name="cRangeX">表示領域</param>
        /// <param name="emMode">プロット用解析モード</param>
        /// <param name="retRangeY">Y値の範囲</param>
        private void fGetRangeYtoX(clsDblRange cRangeX, emAnaPltMode emMode, ref clsDblRange retRangeY)
        {
            // Chooses the Y quantity and the X field to compare by plot mode. Log compares dFirst
            // and collects dLogI, Kratky compares dFirst and collects dIQ2, and Guinier compares
            // dFirstSq and collects dLnI. Any other mode leaves retRangeY as the caller passed it.
            switch (emMode)
            {
                case emAnaPltMode.Log:
                    fGetRangeYtoXforLog(cRangeX, ref retRangeY);
                    break;
                case emAnaPltMode.Kratky:
                    fGetRangeYtoXforKratky(cRangeX, ref retRangeY);
                    break;
                case emAnaPltMode.Guinier:
                    fGetRangeYtoXforGuinier(cRangeX, ref retRangeY);
                    break;
                default:
                    break;
            }
        }

        // プロット線形の場合
        private void fGetRangeYtoXforLog(clsDblRange cX, ref clsDblRange retRangeLogI)
        {
            // Returns the smallest and largest dLogI among all points whose dFirst lies within cX,
            // inclusive, across every analysis list. dMin and dMax start at NaN and are seeded
            // from the first in-range point, the case in which checkDoubleValueEnable reports them
            // as not usable. Example: points (0.1,2),(0.2,5),(0.3,1),(0.4,7) with cX 0.15–0.35
            // give the range 1 to 5.
            bool bFindX = false;
            double dMin = double.NaN;
            double dMax = double.NaN;

            for (int iLstCnt = 0; iLstCnt < m_arrAnalysisList.Count; iLstCnt++)
            {
                // xが範囲内データ発見フラグON
                bFindX = false;
                // The flag is reset per list, so each list's scan stops on its own and cannot stop
                // the next list's scan.
                for (int iDataCnt = 0; iDataCnt < m_arrAnalysisList[iLstCnt].cOrgData.arrData.Count; iDataCnt++)
                {
                    if (cX.Min <= m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dFirst
                        && cX.Max >= m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dFirst)
                    {
                        if (!clsCommonUtil.checkDoubleValueEnable(dMin))
                        {
                            dMin = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLogI;
                        }
                        if (!clsCommonUtil.checkDoubleValueEnable(dMax))
                        {
                            dMax = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLogI;
                        }

                        if (dMin > m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLogI)
                        {
                            dMin = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLogI;
                        }
                        if (dMax < m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLogI)
                        {
                            dMax = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLogI;
                        }
                        bFindX = true;
                    }
                    else if (bFindX)
                    {
                        // After a run of in-range points, the first point outside the window ends
                        // the scan of that list. Only a contiguous in-range run is counted, which
                        // fits data ordered by dFirst; in the example, the point at 0.4 stops the
                        // loop.
                        break;
                    }
                }
            }
            // When no point of any list falls within cX, both ends stay NaN.
            retRangeLogI = new clsDblRange(dMin, dMax);
        }

        // プロットクラツキーの場合
        private void fGetRangeYtoXforKratky(clsDblRange cX, ref clsDblRange retRangeIQ2)
        {
            // Same scan as the log case but over dIQ2: the range of dIQ2 for points whose dFirst
            // lies within cX, inclusive. The scan of each list stops after its first contiguous
            // in-range run, and the result is NaN to NaN when nothing matches.
            bool bFindX = false;
            double dMin = double.NaN;
            double dMax = double.NaN;

            for (int iLstCnt = 0; iLstCnt < m_arrAnalysisList.Count; iLstCnt++)
            {
                // xが範囲内データ発見フラグON
                bFindX = false;
                for (int iDataCnt = 0; iDataCnt < m_arrAnalysisList[iLstCnt].cOrgData.arrData.Count; iDataCnt++)
                {
                    if (cX.Min <= m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dFirst
                        && cX.Max >= m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dFirst)
                    {
                        if (!clsCommonUtil.checkDoubleValueEnable(dMin))
                        {
                            dMin = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dIQ2;
                        }
                        if (!clsCommonUtil.checkDoubleValueEnable(dMax))
                        {
                            dMax = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dIQ2;
                        }

                        if (dMin > m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dIQ2)
                        {
                            dMin = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dIQ2;
                        }
                        if (dMax < m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dIQ2)
                        {
                            dMax = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dIQ2;
                        }
                        bFindX = true;
                    }
                    else if (bFindX)
                    {
                        break;
                    }
                }
            }
            retRangeIQ2 = new clsDblRange(dMin, dMax);
        }

        // プロットギニエの場合
        private void fGetRangeYtoXforGuinier(clsDblRange cXsq, ref clsDblRange retRangeLnI)
        {
            bool bFindX = false;
            double dMin = double.NaN;
            double dMax = double.NaN;

            for (int iLstCnt = 0; iLstCnt < m_arrAnalysisList.Count; iLstCnt++)
            {
                // xが範囲内データ発見フラグON
                bFindX = false;
                for (int iDataCnt = 0; iDataCnt < m_arrAnalysisList[iLstCnt].cOrgData.arrData.Count; iDataCnt++)
                {
                    if (cXsq.Min <= m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dFirstSq
                        && cXsq.Max >= m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dFirstSq)
                    {
                        if (!clsCommonUtil.checkDoubleValueEnable(dMin))
                        {
                            dMin = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLnI;
                        }
                        if (!clsCommonUtil.checkDoubleValueEnable(dMax))
                        {
                            dMax = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLnI;
                        }

                        if (dMin > m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLnI)
                        {
                            dMin = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLnI;
                        }
                        if (dMax < m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLnI)
                        {
                            dMax = m_arrAnalysisList[iLstCnt].cOrgData.arrData[iDataCnt].dLnI;
                        }
                        bFindX = true;
                    }
                    else if (bFindX)
                    {
                        break;
                    }
                }
            }
            retRangeLnI = new clsDblRange(dMin, dMax);
        }

        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "Mistake in prediction")]
        private void fGetPlotAreaSize()
        {
            // Returns without touching PLT_AREA_PX_ST and PLT_AREA_PX_LT when fChkDataCount fails,
            // so they keep their last values.
            if (!fChkDataCount())
            {
                return;
            }
            CHT::Charting.Axis cAxisX = this.chtMain.ChartAreas[0].AxisX;
            CHT::Charting.Axis cAxisY = this.chtMain.ChartAreas[0].AxisY;

            // The pixel positions of the axis limits depend on the chart's current size and
            // layout, so the result has to be taken again after a resize or rescale.
            double dValXMin = cAxisX.ValueToPixelPosition(cAxisX.Minimum);
            double dValXMax = cAxisX.ValueToPixelPosition(cAxisX.Maximum);
            double dValYMin = cAxisY.ValueToPixelPosition(cAxisY.Minimum);
            double dValYMax = cAxisY.ValueToPixelPosition(cAxisY.Maximum);

            // The two X pixels are ordered so that ST holds the left edge and LT the right edge,
            // whichever way the axis runs.
            PLT_AREA_PX_ST.X = (float)dValXMin;
            PLT_AREA_PX_LT.X = (float)dValXMax;
            if (dValXMin > dValXMax)
            {
                PLT_AREA_PX_ST.X = (float)dValXMax;
                PLT_AREA_PX_LT.X = (float)dValXMin;
            }

            // 反転
            PLT_AREA_PX_ST.Y = (float)dValYMin;
            PLT_AREA_PX_LT.Y = (float)dValYMax;
            // Screen Y grows downward, so the axis Minimum usually maps to the larger pixel. If
            // Minimum maps to pixel 400 and Maximum to 20, the swap gives ST.Y = 20 (top) and LT.Y
            // = 400 (bottom).
            if (dValYMin > dValYMax)
            {
                PLT_AREA_PX_ST.Y = (float)dValYMax;
                PLT_AREA_PX_LT.Y = (float)dValYMin;
            }
        }
        /// <summary>
        /// プロット範囲のPixelPositionだけからValueを取得
        /// </summary>
        /// <param name="x">Xピクセル</param>
        /// <param name="y">Yピクセル</param>
        /// <returns>値のPoint</returns>
        [SuppressMessage("Microsoft.Design", "CA1024", Justification = "Design")]
        private PointF fGetMainPixelPositionToValue(int x, int y)
        {
            // Converts a pixel point to axis values. The result is in the axis's own units: when
            // fSetScaleArea has applied the double-log conversion, X comes back as log10 of the
            // data value.
            double dX = this.chtMain.ChartAreas[0].AxisX.PixelPositionToValue(x);
            double dY = this.chtMain.ChartAreas[0].AxisY.PixelPositionToValue(y);
            PointF retF = new PointF((float)dX, (float)dY);
            return retF;
        }
        /// <summary>
        /// X値、Y値の最小、最大値を取得
        /// </summary>
        /// <param name="emCls">解析モード</param>
        /// <param name="retMinX">X最小値</param>
        /// <param name="retMaxX">X最大値</param>
        /// <param name="retMinY">Y最小値</param>
        /// <param name="retMaxY">Y最大値</param>
        private void fGetDataMinMax(emAnaPltMode emCls, ref double retMinX, ref double retMaxX, ref double retMinY, ref double retMaxY)
        {
            // X最小値
            double dMinX = double.NaN;
            // X最大値
            double dMaxX = double.NaN;
            // Y最小値
            double dMinY = double.NaN;
            // Y最大値
            double dMaxY = double.NaN;

            // Finds the overall X and Y extents across all analysis entries from each entry's
            // precomputed show-data ranges. Guinier replaces X with the squared-X range and uses
            // the ln range for Y, while modes without a case leave the Y range NaN. An empty list
            // returns NaN for all four. Example: entries with X ranges 0.1–0.5 and 0.05–0.3 give X
            // from 0.05 to 0.5.
            for (int i = 0; i < m_arrAnalysisList.Count; i++)
            {
                // 取得したX最小値
                double dStX = double.NaN;
                // 取得したX最大値
                double dEdX = double.NaN;
                // 取得したY最小値
                double dStY = double.NaN;
                // 取得したY最大値
                double dEdY = double.NaN;

                dStX = m_arrAnalysisList[i].cShowData.cXMaxMin.Min;
                dEdX = m_arrAnalysisList[i].cShowData.cXMaxMin.Max;
                switch (emCls)
                {
                    case emAnaPltMode.Log:
                        dStY = m_arrAnalysisList[i].cShowData.cLogMaxMin.Min;
                        dEdY = m_arrAnalysisList[i].cShowData.cLogMaxMin.Max;
                        break;

                    case emAnaPltMode.Kratky:
                        dStY = m_arrAnalysisList[i].cShowData.cIQ2MaxMin.Min;
                        dEdY = m_arrAnalysisList[i].cShowData.cIQ2MaxMin.Max;
                        break;

                    case emAnaPltMode.Guinier:
                        dStX = m_arrAnalysisList[i].cShowData.cXSqMaxMin.Min;
                        dEdX = m_arrAnalysisList[i].cShowData.cXSqMaxMin.Max;
                        dStY = m_arrAnalysisList[i].cShowData.cLnMaxMin.Min;
                        dEdY = m_arrAnalysisList[i].cShowData.cLnMaxMin.Max;
                        break;
                    default:
                        break;
                }

                // 最小値、最大値の初期値設定
                if (i == 0)
                {
                    // The first entry seeds all four values; the comparisons below then only widen
                    // the range.
                    dMinX = dStX;
                    dMaxX = dEdX;
                    dMinY = dStY;
                    dMaxY = dEdY;
                }

                // X最小値の比較
                if (dMinX > dStX)
                {
                    dMinX = dStX;
                }
                // X最大値の比較
                if (dMaxX < dEdX)
                {
                    dMaxX = dEdX;
                }

                // Y最小値の比較
                if (dMinY > dStY)
                {
                    dMinY = dStY;
                }
                // Y最大値の比較
                if (dMaxY < dEdY)
                {
                    dMaxY = dEdY;
                }
            }

            // 結果
            retMinX = dMinX;
            // All four results are written together through the ref parameters, so the caller's
            // previous values are always replaced.
            retMaxX = dMaxX;
            retMinY = dMinY;
            retMaxY = dMaxY;
        }

        /// <summary>
        /// 表示データからチャートの表示設定を行う
        /// </summary>
        private void fSetScaleArea()
        {
            // Applies PLT_SHOW_VAL_MIN/MAX to the axes. In double-log mode X is first converted to
            // log10, so 0.01 to 1 becomes -2 to 0 on the axis. Y is always used as stored.
            double MinX = PLT_SHOW_VAL_MIN.X;
            double MaxX = PLT_SHOW_VAL_MAX.X;

            // 変換「ここから」-----
            // 指数グラフの場合
            if (m_bDoubleLog)
            {
                if (MinX > 0 && MaxX > 0)
                {
                    MinX = Math.Log10(MinX);
                    MaxX = Math.Log10(MaxX);
                }
                else
                {
                    // A non-positive limit cannot be converted with log10, so a message is shown
                    // and X falls back to NaN, which lets the chart choose the X range itself.
                    clsCommonUtil.showMsg("fSetScaleArea: Data is invalid.", MessageBoxIcon.None);
                    MinX = double.NaN;
                    MaxX = double.NaN;
                }
            }
            // 変換「ここまで」-----

            // 最小最大をスケールと関連付け
            this.chtMain.ChartAreas[0].AxisX.Minimum = MinX;
            // Y Crossing is set equal to the new Y Minimum right after the limits are assigned, so
            // the X axis lies at the bottom edge of the shown range.
            this.chtMain.ChartAreas[0].AxisX.Maximum = MaxX;
            this.chtMain.ChartAreas[0].AxisY.Minimum = PLT_SHOW_VAL_MIN.Y;
            this.chtMain.ChartAreas[0].AxisY.Maximum = PLT_SHOW_VAL_MAX.Y;
            // ここの設定がないとY軸が少しずれる
            this.chtMain.ChartAreas[0].AxisY.Crossing = this.chtMain.ChartAreas[0].AxisY.Minimum;

            // 目盛りの間隔(主)
            fSetChartAxisXInterval(MaxX, MinX);
            // The grid intervals must be set before the labels, because fSetChtXLavel reads
            // AxisX.MajorGrid.Interval. Both interval helpers take max before min. X uses the
            // possibly log10-converted limits; Y uses the raw shown values.
            fSetChartAxisYInterval(PLT_SHOW_VAL_MAX.Y, PLT_SHOW_VAL_MIN.Y);

            // 座標ラベルの再設定
            fSetChtXLavel(MinX, MaxX);
            fSetChtYLavel(PLT_SHOW_VAL_MIN.Y, PLT_SHOW_VAL_MAX.Y);
        }

        /// <summary>
        /// Sets the X grid from fGetPlotInterval with bAxisX true, so the minor spacing is one
        /// fifth of the major spacing.
        /// </summary>
        private void fSetChartAxisXInterval(double dShowMax, double dShowMin)
        {
            // 目盛り間隔（主目盛）
            double dRetMajor = double.NaN;
            // 目盛り間隔（補助目盛）
            double dRetMinor = double.NaN;
            fGetPlotInterval(dShowMax, dShowMin, true, ref dRetMajor, ref dRetMinor);

            // 目盛り間隔(主)
            this.chtMain.ChartAreas[0].AxisX.MajorGrid.Interval = dRetMajor;
            // 目盛り間隔(補)
            this.chtMain.ChartAreas[0].AxisX.MinorGrid.Interval = dRetMinor;
        }

        /// <summary>
        /// Sets the Y grid from fGetPlotInterval with bAxisX false, so the minor spacing is half
        /// the major spacing.
        /// </summary>
        private void fSetChartAxisYInterval(double dShowMax, double dShowMin)
        {
            // 目盛り間隔（主目盛）
            double dRetMajor = double.NaN;
            // 目盛り間隔（補助目盛）
            double dRetMinor = double.NaN;
            fGetPlotInterval(dShowMax, dShowMin, false, ref dRetMajor, ref dRetMinor);

            // 目盛り間隔(主)
            this.chtMain.ChartAreas[0].AxisY.MajorGrid.Interval = dRetMajor;
            // 目盛り間隔(補)
            this.chtMain.ChartAreas[0].AxisY.MinorGrid.Interval = dRetMinor;
        }

        /// <summary>
        /// 目盛りの数が適切になるように目盛間隔を定める
        /// </summary>
        /// <param name="dShowMax">目盛りの最大値</param>
        /// <param name="dShowMin">目盛りの最小値</param>
        /// <param name="bAxisX">X軸ならtrue、Y軸ならfalse</param>
        /// <param name="retMajor">目盛り間隔（主目盛）</param>
        /// <param name="retMinor">目盛り間隔（補助目盛）</param>
        private void fGetPlotInterval(double dShowMax, double dShowMin, bool bAxisX, ref double retMajor, ref double retMinor)
        {
            // Both outputs are reset to NaN first, so a caller never sees stale values passed in.
            retMajor = double.NaN;
            retMinor = double.NaN;

            // 目盛りの数が一定数を超えないように、間隔を調整する
            double dWk_Int = clsCommonUtil.getIntervalMaxMin(dShowMax, dShowMin);

            // The starting interval from getIntervalMaxMin is multiplied by 10 until at most 20
            // intervals fit in the span. With span 0 to 1000 and a start of 1: 1000 intervals,
            // then 100, then 10, so major = 100 and minor = 20 on X or 50 on Y. A NaN span or
            // interval ends the loop at once, because the comparison is false.
            bool bfor = true;
            while (bfor)
            {
                double dLength = (dShowMax - dShowMin) / dWk_Int;
                if (dLength > 20)
                {
                    dWk_Int = dWk_Int * 10;
                }
                else
                {
                    bfor = false;
                }
            }

            retMajor = dWk_Int;
            // X gets five minor divisions per major step and Y gets two.
            if (bAxisX)
            {
                retMinor = dWk_Int / 5;
            }
            else
            {
                retMinor = dWk_Int / 2;
            }
        }

        /// <summary>
        /// Rebuilds the X-axis custom labels, one per major grid step from min to max. When the
        /// major interval is not a usable value, the labels are cleared and none are added.
        /// </summary>
        private void fSetChtXLavel(double min, double max)
        {
            this.chtMain.ChartAreas[0].AxisX.CustomLabels.Clear();

            // 主目盛り
            double dWk_Int = this.chtMain.ChartAreas[0].AxisX.MajorGrid.Interval;

            // 間隔が無効な値の場合は終了
            if (!clsCommonUtil.checkDoubleValueEnable(dWk_Int)) { return; }

            // カスタム目盛りラベル
            CHT::Charting.CustomLabel cCustLab = null;

            // 表示開始番号
            int iStPos = (int)(min / dWk_Int);
            // 表示終了番号
            int iEdPos = (int)(max / dWk_Int);

            // The label format comes from the decimal places of the interval, made positive with
            // Math.Abs, so every label shows the same number of digits.
            int iPt = clsCommonUtil.getDecimalPlaceToValue(dWk_Int);
            iPt = Math.Abs(iPt);
            string sPoint = clsCommonUtil.getFormatToString(iPt);

            // min～max範囲の目盛りラベルを作る
            for (int i = 0; i <= iEdPos - iStPos; i++)
            {
                // 目盛り
                double dWk_Target = dWk_Int * (i + iStPos);
                // ラベル文字列
                string wkLogStr = "";

                // Each label is centred on its tick and spans half an interval either side. With
                // interval 0.01, min 0.013 and max 0.05, iStPos is 1 and iEdPos is 5, giving
                // labels 0.01 to 0.05; the one for 0.02 covers 0.015 to 0.025. The int cast
                // truncates toward zero, so the first label can fall below min.
                cCustLab = new CHT::Charting.CustomLabel();
                wkLogStr = dWk_Target.ToString(sPoint);
                cCustLab.Text = wkLogStr;

                cCustLab.FromPosition = dWk_Target - (dWk_Int / 2);
                cCustLab.ToPosition = dWk_Target + (dWk_Int / 2);
                cCustLab.RowIndex = 0;
                cCustLab.LabelMark = CHT::Charting.LabelMarkStyle.None;
                this.chtMain.ChartAreas[0].AxisX.CustomLabels.Add(cCustLab);
            }
        }

        #endregion
    }
}

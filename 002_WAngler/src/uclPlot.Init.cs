/*
 * Switches and initialises a plot user control. setPlotMode records the new mode in m_emPlotMode
 * before anything else runs, because the helpers read it: setExcerptParam, setMainRangeXY and the
 * scroll setters all pass m_emPlotMode to the area and excerpt getters. The range labels and
 * scrollbars are filled from the start and last points of the main area, scaled by LOG_MODE_X and
 * a factor of 100, and share the scroll fields and MAIN_* range values with the rest of the class.
 * The init methods rebuild the chart areas of both charts, reset the labels of the details and
 * excerpt panels, clear the data for the current mode, and attach every event handler once.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using clsImgAggrPrj;
using System.Drawing;

namespace WAngler
{
	// グラフ描画用ユーザーコントロールクラス
	public partial class uclPlot : UserControl
	{
		/// <summary>プロットウィンドウ表示モードをセットする</summary>
		/// <param name="emMode">ウィンドウモード</param>
		public void setPlotMode(emPlotMode emMode , emSubtractType emSubType)		// ステップ： 042
		{
			// bSetMainArea becomes true only when the mode switches between Average and a mode
			// that is not Average; only then are the main range labels, excerpt values, scroll
			// position and plot list refreshed.
			bool bSetMainArea = false;
			bool bPreAve = false;
			bool bAveMode = false;

			// 制御を隠す
			grpSetting.Visible = false;
			grpExSetting.Visible = false;

			// プロットモードの取得
			emPlotMode emPlotModePre = m_emPlotMode;
			m_emPlotMode = emMode;
			// m_emPlotMode is updated before this check, so switching to None records None and
			// returns with both setting groups hidden and the other panels left as they were.
			if( emMode == emPlotMode.None ) {
				return;
			}
			// 平均値モードかどうかを返却する
			if( emMode == emPlotMode.Average ) {
				bAveMode = true;
			}
			// 前回の状態を取得する
			if(emPlotModePre == emPlotMode.None ) {
				// From None, bPreAve is set to the opposite of bAveMode, so the XOR below is true
				// and the first real mode after None triggers a refresh. Example: None to Subtract
				// gives bAveMode false and bPreAve true.
				bPreAve = ! bAveMode;
			} else if( emPlotModePre == emPlotMode.Average ) {
				bPreAve = true;
			}
			// 今回のモードとの比較
			if( bPreAve ^ bAveMode ) {
				// Traces: Average to Average gives true^true, so there is no refresh; Subtract to
				// Average leaves bPreAve false against a true bAveMode, so it refreshes; Subtract
				// to Subtract gives false^false, so there is no refresh.
				bSetMainArea = true;
			}

			// グラフの詳細モードを処理する
			pnlGraphDetails.Visible = false;
			// On each switch to a mode other than None, the details panel is closed and its close
			// button disabled, whether or not the main area is refreshed.
			btnDetClose.Enabled = false;

			// グループタイトルのセット(Average or Subtract)
			setGrpMode( emMode , emSubType );

			// リストファイルの更新
			setListPlotFile();

			// 設定モードの変更
			bool bSet = false;
			bool bExSet = false;

			// Tab 0 shows grpSetting and tab 1 shows grpExSetting; any other index leaves both
			// groups hidden.
			if( tabPlot.SelectedIndex == 0 ) {
				bSet = true;
			} else if( tabPlot.SelectedIndex == 1 ) {
				bExSet = true;
			}
			grpSetting.Visible = bSet;
			grpExSetting.Visible = bExSet;

			// メインEX領域の情報更新
			if( bSetMainArea ) {
				// setMainRangeXY(true) writes the range labels with NaN bounds instead of reading
				// the new mode's area, while setExcerptParam(false) reloads the excerpt label and
				// value for the mode just stored.
				setMainRangeXY( true );
				setExcerptParam( false );

				// スクロール制御のリセット
				resetMainScroll();

				// プロットリストの再描画
				drawPlotFileList( tabPlot.SelectedIndex , false );
			}
		}
		#region グラフ座標領域制御用

		/// <summary>
		/// メイン領域の横軸最大値及び最小値をセットする
		/// </summary>
		/// <param name="pos1">いずれかの最大値</param>
		/// <param name="pos2">いずれかの最小値</param>
		private void setMainAreaValueHorizontal( double pos1 , double pos2 )
		{
			// Orders the two inputs so that the smaller one is passed with the first flag true,
			// then rounds both to 5 decimals before casting to float. Example: pos1 3.1234567 and
			// pos2 -1 become -1 and 3.12346.
			double tmp1 = pos1;
			double tmp2 = pos2;

			// 比較チェック
			if( tmp1 > tmp2 ) {
				tmp1 = pos2;
				tmp2 = pos1;
			}

			// 5桁丸め
			tmp1 = System.Math.Round( tmp1 , 5 );
			tmp2 = System.Math.Round( tmp2 , 5 );

			// 情報のセット
			setMainAreaValue( true , true , ( float )tmp1 );
			setMainAreaValue( false , true , ( float )tmp2 );
		}
		/// <summary>
		/// メイン領域の縦軸最大値及び最小値をセットする
		/// </summary>
		/// <param name="pos1">いずれかの最大値</param>
		/// <param name="pos2">いずれかの最小値</param>
		private void setMainAreaValueVartical( double pos1 , double pos2 )
		{
			// Same ordering and rounding as the horizontal version; the only difference is the
			// second argument false, which passes these values as vertical.
			double tmp1 = pos1;
			double tmp2 = pos2;

			// 比較チェック
			if( tmp1 > tmp2 ) {
				tmp1 = pos2;
				tmp2 = pos1;
			}

			// 5桁丸め
			tmp1 = System.Math.Round( tmp1 , 5 );
			tmp2 = System.Math.Round( tmp2 , 5 );

			// 情報のセット
			setMainAreaValue( true , false , ( float )tmp1 );
			setMainAreaValue( false , false , ( float )tmp2 );
		}
		/// <summary>
		/// EXCERPT数値＋単位をセットする
		/// </summary>
		/// <param name="bDef">初期化</param>
		private void setExcerptParam( bool bDef )
		{
			// dParam stays 0.0 when bDef is true, so both the numeric box and lblExcerpt show zero
			// instead of a value from the plot data.
			double dParam = 0.0;

			//----------------------------
			// EXCERPT 1stColをラベルにセット
			//----------------------------
			setExcerpt1stColParam( bDef );

			//----------------------------
			// グラフモードによってEX情報取得
			//----------------------------
			if( ! bDef ) {
				// 前準備
				getExcerptPlotDataMode( m_emPlotMode );
				dParam = getExcerptValue( m_emPlotMode );
			}
			//--------------------
			// EXCERPT数値のセット
			//--------------------
			ntbExcVal.Value = ( decimal )dParam;
			// The label uses the format from getFormatToString(7), whatever the digits shown in
			// ntbExcVal.
			lbl_SetDouble( lblExcerpt , dParam , clsCommonUtil.getFormatToString( 7 ) , false );
		}
		/// <summary>
		/// EXCERPT 1stカラム+単位のセット
		/// </summary>
		/// <param name="bDef">初期化</param>
		private void setExcerpt1stColParam( bool bDef )
		{
			// The label keeps DEF_STR unless three things hold: bDef is false,
			// checkExcerptValueMode accepts the current mode, and the excerpt's s1stCol is
			// non-empty.
			string str1col = DEF_STR;

			// プロットデータが取れる状態かを確認して取得
			if( ! bDef && checkExcerptValueMode( m_emPlotMode ) ) {
				// Excerpt情報を取得する
				clsPlotEx ex = getExcerptPlotDataMode( m_emPlotMode );
				if( ex.s1stCol.Length > 0 ) {
					str1col = ex.s1stCol;
				}
			}
			// The same column text feeds both lblExSet1col and the "text:" header, and lblExX is
			// then placed 5 px to the right of that header's new width.
			lblExSet1col.Text = str1col;

			// [col+単位]の文字をラベルにセットする
			lblExXHead.Text = str1col + ":";

			// UIの座標調整処理
			lblExX.Left = lblExXHead.Left + lblExXHead.Width + 5;
		}

		/// <summary>表示モード毎のメイン領域のX・Y軸の最大値および最小値をセットする</summary>
		/// <param name="bDef">初期化</param>
		private void setMainRangeXY( bool bDef )
		{
			// With bDef true, all four bounds are NaN. Otherwise they come from the PointF start
			// and last of the current mode. X is passed LOG_MODE_X, while Y is always passed true,
			// so Y bounds are treated as powers of ten.
			double dSx = 0.0;
			double dSy = 0.0;
			double dLx = 0.0;
			double dLy = 0.0;

			if( bDef ) {
				dSx = double.NaN;
				dSy = double.NaN;
				dLx = double.NaN;
				dLy = double.NaN;
			} else {
				// グラフ座標最大値と最小値の取得
				PointF start = getMainAreaValueStart( m_emPlotMode );
				PointF last = getMainAreaValueLast( m_emPlotMode );
				dSx = start.X;
				dSy = start.Y;
				dLx = last.X;
				dLy = last.Y;
			}

			// X値の最大・最小値
			setMainRange( true , LOG_MODE_X , dSx , dLx );
			// Y値の最大・最小値
			setMainRange( false , true , dSy , dLy );
		}
		/// <summary>
		/// EXCERPT表示領域のX・Y軸の最大値および最小値をセットする
		/// </summary>
		/// <param name="bFlgX">X軸フラグ(Xならtrue)</param>
		/// <param name="bLog">ログモード</param>
		/// <param name="start">始点</param>
		/// <param name="last">終点</param>
		private void setMainRange( bool bFlgX , bool bLog , double start , double last )
		{
			// Picks the head and range labels of the X or Y axis. The range text stays DEF_STR
			// unless both bounds pass checkDoubleValueEnable.
			double dStart = start;
			double dLast = last;
			string str = DEF_STR;

			// X軸Y軸で変数変換
			Label headLbl = null;
			Label rangeLbl = null;
			if( bFlgX ) {
				headLbl = lblMainHeadX;
				rangeLbl = lblMainRangeX;
			} else {
				headLbl = lblMainHeadY;
				rangeLbl = lblMainRangeY;
			}
			// チェックしてからセット
			if( clsCommonUtil.checkDoubleValueEnable( start ) && clsCommonUtil.checkDoubleValueEnable( last ) ) {
				// 10の乗数で計算
				if( bLog ) {
					// In log mode the stored values are exponents. Example: start -2 and last 1
					// are shown as 0.01 and 10 before formatting by getStrMainPlotValue.
					dStart = System.Math.Pow( 10 , dStart );
					dLast = System.Math.Pow( 10 , dLast );
				}
				// 文字列の生成
				str = "[" + getStrMainPlotValue( bFlgX , dStart ) + "]"
					+ " - "
					+ "[" + getStrMainPlotValue( bFlgX , dLast ) + "]";
			}
			// ラベルにセット
			rangeLbl.Text = str;

			// UIの座標調整処理
			rangeLbl.Left = 300 - rangeLbl.Width;
			// The range label is right-aligned so that its right edge sits at x=300, and the head
			// label is placed 3 px to its left, so both move when the text length changes.
			headLbl.Left = rangeLbl.Left - ( headLbl.Width + 3 );
		}

		/// <summary>スクロールバーのセット</summary>
		private void setMainScroll()
		{
			// Horizontal first, then vertical; each method reads the area bounds on its own and
			// exits alone if they fail the check.
			setMainScrollWidth();
			setMainScrollHeight();
		}
		/// <summary>スクロールバーの横軸の設定</summary>
		private void setMainScrollWidth()
		{
			// グラフ座標最大値と最小値の取得
			PointF start = getMainAreaValueStart( m_emPlotMode );
			PointF last = getMainAreaValueLast( m_emPlotMode );

			// エラーチェック
			if( ! clsCommonUtil.checkDoubleValueEnable( start.X )
			 || ! clsCommonUtil.checkDoubleValueEnable( start.Y )
			 || ! clsCommonUtil.checkDoubleValueEnable( last.X )
			 || ! clsCommonUtil.checkDoubleValueEnable( last.Y ) ) {
				// Returns if any of the four coordinates fails checkDoubleValueEnable, including
				// the Y values, so the scrollbar, m_dMainScrolWidth and the stored previous value
				// keep their old state.
				return;
			}

			// In log mode the exponents become integer hundredths of a decade. Example: start
			// -1.23456 and last 2.5 give -123 and 250, so the width is 373. Without log mode the
			// raw difference is used and rounded only when it is assigned.
			double dStartX = System.Math.Round( start.X , 5 );
			double dLastX = System.Math.Round( last.X , 5 );

			// log10modeだったら値を100倍する
			if( LOG_MODE_X ) {
				dStartX = System.Math.Round( dStartX * 100.0 , 0 );
				dLastX = System.Math.Round( dLastX * 100.0 , 0 );
			}

			// スクロール描画領域（Largeインターバル）の取得
			m_dMainScrolWidth = dLastX - dStartX;
			// A reversed range clamps the width to 0 and logs to the console instead of giving a
			// negative LargeChange.
			if( m_dMainScrolWidth < 0.0 ) {
				m_dMainScrolWidth = 0.0;
				Console.WriteLine( "sclhPlot.LargeChange 0以下!" );
			}

			// The WinForms ScrollBar.Value setter throws when the value is outside
			// Minimum..Maximum. The message is then shown and m_iMainScrolBeforeHoriValue is not
			// updated, because it is set only after a successful assignment.
			try {
				// スクロール描画領域をセット
				sclhPlot.LargeChange = ( int )System.Math.Round( m_dMainScrolWidth );
				// 位置情報にScrollBarの位置情報をセットする
				sclhPlot.Value = getMainScrollHorizontalValue( start.X );
				// 前回値に現在値の情報をセットしておく
				m_iMainScrolBeforeHoriValue = sclhPlot.Value;

			} catch( Exception ex ) {
				clsCommonUtil.showMsg( ex.Message );
			}
		}
		/// <summary>スクロールバーの縦軸の設定</summary>
		private void setMainScrollHeight()
		{
			// グラフ座標最大値と最小値の取得
			PointF start = getMainAreaValueStart( m_emPlotMode );
			PointF last = getMainAreaValueLast( m_emPlotMode );

			// エラーチェック
			if( ! clsCommonUtil.checkDoubleValueEnable( start.X )
			 || ! clsCommonUtil.checkDoubleValueEnable( start.Y )
			 || ! clsCommonUtil.checkDoubleValueEnable( last.X )
			 || ! clsCommonUtil.checkDoubleValueEnable( last.Y ) ) {
				return;
			}

			// The vertical axis is scaled by 100 in every mode. Example: start.Y -3.2 and last.Y
			// 1.5 give -320 and 150.
			double dStartY = System.Math.Round( start.Y , 5 );
			double dLastY = System.Math.Round( last.Y , 5 );

			// 値を100倍する
			dStartY = System.Math.Round( dStartY * 100.0 , 0 );
			dLastY = System.Math.Round( dLastY * 100.0 , 0 );

			// スクロールポジションの入替チェック
			if(sclvPlot.Maximum < dLastY) {
				sclvPlot.Maximum = ( int )dLastY;
			}
			if( sclvPlot.Minimum > dStartY ) {
				sclvPlot.Minimum = ( int )dStartY;
			}

			// スクロール描画領域（Largeインターバル）の取得
			m_dMainScrolHeight = dLastY - dStartY;
			// The same clamp to zero as the horizontal width.
			if( m_dMainScrolHeight < 0.0 ) {
				m_dMainScrolHeight = 0.0;
				Console.WriteLine( "sclvPlot.LargeChange 0以下!" );
			}
			// The vertical position comes from last.Y, not start.Y, because
			// getMainScrollVarticalValue measures downward from MAIN_ALL_VAL_Y.Max.
			try {
				// スクロール描画領域をセット
				sclvPlot.LargeChange = ( int )System.Math.Round( m_dMainScrolHeight );
				// 位置情報にScrollBarの位置情報をセットする
				sclvPlot.Value = getMainScrollVarticalValue( last.Y );
				// 前回値に現在値の情報をセットしておく
				m_iMainScrolBeforeVertValue = sclvPlot.Value;

			} catch( Exception ex ) {
				clsCommonUtil.showMsg( ex.Message );
			}
		}

		/// <summary>横スクロールバーの位置を取得する</summary>
		/// <param name="St">スクロールバーの開始位置情報</param>
		private int getMainScrollHorizontalValue( double St )
		{
			// Rounds to 5 decimals, multiplies by 100 only in log mode, then rounds to an integer.
			// Example: 1.234567 in log mode becomes 1.23457, then 123.457, then 123.
			double dStart = System.Math.Round( St , 5 );

			// log10modeだったら値を100倍する
			if( LOG_MODE_X ) {
				dStart = dStart * 100.0;
			}
			// 四捨五入
			double dMaxPoss = dStart;
			dMaxPoss = System.Math.Round( dMaxPoss , 0 );

			return ( int )( dMaxPoss );
		}
		/// <summary>縦スクロールバーの位置を取得する</summary>
		/// <param name="Lt">スクロールバーの終了位置情報</param>
		private int getMainScrollVarticalValue( double Lt )
		{
			// The position is MAIN_SCRL_MIN_Y plus the distance below MAIN_ALL_VAL_Y.Max in
			// hundredths, so a higher last value gives a smaller position. Example: Max 3, last
			// 1.5 and MIN 0 give 150.
			double dLast = System.Math.Round( Lt , 5 );

			// スクロールバーの情報(dValue範囲を開始点から終了点まで100倍する)
			double dNMaxPoss = MAIN_ALL_VAL_Y.Max - dLast;
			dNMaxPoss = dNMaxPoss * 100.0;

			// シフトした値を加える
			double dMaxPoss = MAIN_SCRL_MIN_Y + dNMaxPoss;

			// 四捨五入
			dMaxPoss = System.Math.Round( dMaxPoss , 0 );

			return ( int )( dMaxPoss );
		}
		/// <summary>縦スクロールバーの位置から最小値を戻す</summary>
		/// <param name="scrlValue">スクロールバーの位置情報</param>
		private double setMainScrollVarticalLtValue( int scrlValue )
		{
			// Removes the MAIN_SCRL_MIN_Y shift, subtracts the result from MAIN_SCRL_MAX_Y and
			// divides by 100. Example: scrlValue 150, MIN 0 and MAX 300 give 1.5.
			double dMaxPoss = scrlValue - MAIN_SCRL_MIN_Y;
			double dNmaxPoss = MAIN_SCRL_MAX_Y - dMaxPoss;
			dNmaxPoss /= 100.0;
			return dNmaxPoss;
		}

		#endregion

		/// <summary>コントロールのZオーダー順を揃える</summary>
		private void setCtrl_ZOrder()
		{
			// 最前列へ寄せていくとタブ順は逆順に
			tabPlot.BringToFront();

			// Each BringToFront puts a control above those moved before it, so the last calls win:
			// the panels and groups are stacked over tabPlot, and the charts and scrollbars over
			// them.
			dgvPlotFile.BringToFront();
			pnlPltScale.BringToFront();
			pnlAction.BringToFront();
			pnlInformation.BringToFront();

			grpAveCal.BringToFront();
			grpSub1.BringToFront();
			grpSub2.BringToFront();

			chtMain.BringToFront();
			sclhPlot.BringToFront();

			sclvPlot.BringToFront();

			pnlChartRange.BringToFront();

			// 詳細表示パネル
			pnlGraphDetails.BringToFront();

			// pnlDummy and pnlHidden are raised last, so they sit above pnlGraphDetails and
			// everything else listed here.
			pnlDummy.BringToFront();
			pnlHidden.BringToFront();
		}
		/// <summary>IsAccessibl=falseではタブが効かないのでTabIndex先頭から並べる</summary>
		private void setTabIndex()
		{
			// 1stPlot
			int Plot1st = 0;
			// Each counter starts at 0 and is post-incremented, so tabPlot gets 0 and btnListClear
			// 8. The main, excerpt and details groups each restart at 0.
			tabPlot.TabIndex = Plot1st++;
			pnlPltScale.TabIndex = Plot1st++;
			pnlInformation.TabIndex = Plot1st++;
			dgvPlotFile.TabIndex = Plot1st++;
			btnChecked.TabIndex = Plot1st++;
			btnUnchecked.TabIndex = Plot1st++;
			btnLineDetails.TabIndex = Plot1st++;
			btnListRedraw.TabIndex = Plot1st++;
			btnListClear.TabIndex = Plot1st++;

			int Main = 0;
			chtMain.TabIndex = Main++;
			ckbPlotLog.TabIndex = Main++;

			int ExPlot = 0;
			ntbExcVal.TabIndex = ExPlot++;
			btnExPlot.TabIndex = ExPlot++;
			btnExOutput.TabIndex = ExPlot++;
			chtExcerpt.TabIndex = ExPlot++;

			int Details = 0;
			btnInfoClose.TabIndex = Details++;
		}

		/// <summary>Plotフォーム部品を初期化する</summary>
		public void initPlot()
		{
			// グラフ型の生成
			ChartArea chtArea = new ChartArea();

			// 以前の描画情報を削除
			if( chtMain.Series.Count > 0 ) {
				// Old series and chart areas are removed before the new area is added, so
				// ChartAreas[0] below is always the area just created.
				chtMain.Series.Clear();
			}
			if( chtMain.ChartAreas.Count > 0 ) {
				chtMain.ChartAreas.Clear();
			}

			// 描画情報を取り付け
			chtMain.ChartAreas.Add( chtArea );

			// 匿名パラメータの生成
			Action<Axis> F_axis = ( Axis axisInfo ) => {
				// One lambda configures both axes alike: labels auto-fit between 6 and 7 points by
				// shrinking the font, grid lines and tick marks are off, and the axis scrollbar is
				// disabled.
				axisInfo.IsLabelAutoFit = true;
				axisInfo.IsLogarithmic = false;
				axisInfo.LabelAutoFitMaxFontSize = 7;
				axisInfo.LabelAutoFitMinFontSize =6;
				axisInfo.LabelAutoFitStyle = LabelAutoFitStyles.DecreaseFont;
				axisInfo.LabelStyle.ForeColor = this.ForeColor;
				axisInfo.TitleForeColor = this.ForeColor;
				axisInfo.MajorGrid.Enabled = false;			// 主目盛
				axisInfo.MajorGrid.Interval = 1;
				axisInfo.MajorGrid.LineColor = Color.Gray;
				axisInfo.MajorTickMark.Enabled = false;
				axisInfo.MinorGrid.Enabled = false;			// 補助目盛
				axisInfo.MinorGrid.LineColor = Color.Gainsboro;
				axisInfo.MinorGrid.Interval = 0.5;
				axisInfo.MinorTickMark.Enabled = false;
				axisInfo.Interval = 1;
				axisInfo.ScrollBar.Enabled = false;
				axisInfo.ScrollBar.Size = 13;
				axisInfo.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;	// ↑とかの形状
				axisInfo.ScrollBar.IsPositionedInside = true;
				axisInfo.ScrollBar.BackColor = Color.White;
				axisInfo.ScrollBar.ButtonColor = Color.FromArgb( 70 , Color.Silver );
				axisInfo.ScrollBar.LineColor = Color.Black;
				// Zoom is disabled on the main chart. ZoomReset runs before the NaN assignments;
				// in MS Chart, NaN for Maximum and Minimum means automatic scaling, and NaN for
				// the view position and size means no fixed view.
				axisInfo.ScaleView.Zoomable = false;
				// ズーム状態をリセットする
				axisInfo.ScaleView.ZoomReset();
				// 無効値にする
				axisInfo.Maximum = double.NaN;
				axisInfo.Minimum = double.NaN;
				axisInfo.ScaleView.SmallScrollSize = double.NaN;
				axisInfo.ScaleView.Position = double.NaN;
				axisInfo.ScaleView.Size = double.NaN;
			};
			// 生成したらすぐに適用
			F_axis.Invoke( chtMain.ChartAreas[0].AxisY );
			F_axis.Invoke( chtMain.ChartAreas[0].AxisX );

			chtMain.ChartAreas[0].CursorX.AutoScroll = false;		// カーソルスクロール
			chtMain.ChartAreas[0].CursorY.AutoScroll = false;		// カーソルスクロール

			// InnerPlotPosition values are percentages of the chart area: an 8% left margin, 90%
			// width, 95% height and no top offset.
			chtMain.ChartAreas[0].InnerPlotPosition.Auto = false;	// 内部グラフプロットの制御を無効化する
			chtMain.ChartAreas[0].InnerPlotPosition.Width = 90;		// 幅
			chtMain.ChartAreas[0].InnerPlotPosition.Height = 95;	// 高さ
			chtMain.ChartAreas[0].InnerPlotPosition.X = 8;			// X座標
			chtMain.ChartAreas[0].InnerPlotPosition.Y = 0;			// Y座標

			// After anti-aliasing is turned off, the series and legends are cleared again and the
			// detail labels are reset through initDetailsParam.
			chtMain.AntiAliasing = AntiAliasingStyles.None;			// アンチエイリアス

			// グラフ上の散布データ
			chtMain.Series.Clear();
			// 値グラフの表示内容
			chtMain.Legends.Clear();

			// プロット詳細パラメータ初期化
			initDetailsParam();
		}
		/// <summary>Plotフォーム部品を初期化する</summary>
		public void initPlotEx()
		{
			// グラフ型の生成
			ChartArea chtArea = new ChartArea();

			// 以前の描画情報を削除
			if( chtExcerpt.Series.Count > 0 ) {
				// The same rebuild as initPlot but for chtExcerpt, which allows zoom, shows major
				// grid lines, uses automatic intervals and a fixed 7 pt label font.
				chtExcerpt.Series.Clear();
			}
			if( chtExcerpt.ChartAreas.Count > 0 ) {
				chtExcerpt.ChartAreas.Clear();
			}

			// 描画情報を取り付け
			chtExcerpt.ChartAreas.Add( chtArea );

			// 匿名パラメータの生成
			Action<Axis> F_axis = ( Axis axisInfo ) => {
				axisInfo.IsLabelAutoFit = true;
				axisInfo.IsLogarithmic = false;
				axisInfo.LabelAutoFitMaxFontSize = 7;
				axisInfo.LabelAutoFitMinFontSize =7;
				axisInfo.LabelStyle.ForeColor = this.ForeColor;
				axisInfo.TitleForeColor = this.ForeColor;
				axisInfo.MajorGrid.Enabled = true;			// 主目盛
				axisInfo.MinorGrid.Enabled = false;			// 補助目盛
				axisInfo.Interval = double.NaN;
				axisInfo.ScrollBar.Size = 13;
				axisInfo.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;	// ↑とかの形状
				axisInfo.ScrollBar.IsPositionedInside = true;
				axisInfo.ScrollBar.BackColor = Color.White;
				axisInfo.ScrollBar.ButtonColor = Color.FromArgb( 70 , Color.Silver );
				axisInfo.ScrollBar.LineColor = Color.Black;
				axisInfo.ScaleView.Zoomable = true;
				// ズーム状態をリセットする
				axisInfo.ScaleView.ZoomReset();
				// 無効値にする
				axisInfo.Maximum = double.NaN;
				axisInfo.Minimum = double.NaN;
				axisInfo.ScaleView.SmallScrollSize = double.NaN;
				axisInfo.ScaleView.Position = double.NaN;
				axisInfo.ScaleView.Size = double.NaN;
			};
			// 生成したらすぐに適用
			F_axis.Invoke( chtExcerpt.ChartAreas[0].AxisY );
			F_axis.Invoke( chtExcerpt.ChartAreas[0].AxisX );

			// X軸とY軸で違う設定をしたいものはここから連続で記述
			chtExcerpt.ChartAreas[0].AxisX.LabelAutoFitStyle = LabelAutoFitStyles.StaggeredLabels;
			chtExcerpt.ChartAreas[0].AxisY.LabelAutoFitStyle = LabelAutoFitStyles.DecreaseFont;

			// The cursor auto-scrolls the view, but user range selection is off on both axes.
			chtExcerpt.ChartAreas[0].CursorX.AutoScroll = true;			// カーソルスクロール
			chtExcerpt.ChartAreas[0].CursorY.AutoScroll = true;			// カーソルスクロール
			chtExcerpt.ChartAreas[0].CursorX.IsUserSelectionEnabled = false;
			chtExcerpt.ChartAreas[0].CursorY.IsUserSelectionEnabled = false;

			// The plot is placed inside the area with a 10% left and 3% top offset, 85% width and
			// 90% height.
			chtExcerpt.ChartAreas[0].InnerPlotPosition.Auto = false;	// 内部グラフプロットの制御を無効化する
			chtExcerpt.ChartAreas[0].InnerPlotPosition.Width = 85;		// 幅
			chtExcerpt.ChartAreas[0].InnerPlotPosition.Height = 90;		// 高さ
			chtExcerpt.ChartAreas[0].InnerPlotPosition.X = 10;			// X座標
			chtExcerpt.ChartAreas[0].InnerPlotPosition.Y = 3;			// Y座標

			chtExcerpt.ChartAreas[0].AxisX.Interval = double.NaN;			// X軸の目盛分解能
			chtExcerpt.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.LightGray;

			chtExcerpt.AntiAliasing = AntiAliasingStyles.None;			// アンチエイリアス

			// グラフ上の散布データ
			chtExcerpt.Series.Clear();
			// 値グラフの表示内容
			chtExcerpt.Legends.Clear();
		}

		/// <summary>ScatterPlotDetailsパネルを初期化</summary>
		private void initGraphDetails()
		{
			// Closes the details panel and its dummy panel, clears the open flag and marks the
			// open/close animation as not running with -1.
			pnlGraphDetails.Visible = false;
			pnlDummy.Visible = false;

			// フラグのOFF
			m_bGraphDetailsOpen = false;
			// アニメーション中を未実施にしておく
			m_iOpenCloseAnimationNow = -1;

			// ダミーパネルを初期化
			pnlDummy.Width = 1;
			// The dummy panel is shrunk to 1x1 so that it starts from its minimum size.
			pnlDummy.Height = 1;

			// プロットリストのフォーカスを解除
			dgvPlotFile.CurrentCell = null;
			// Clearing CurrentCell as well as the selection leaves no row focused in the plot
			// list.
			dgvPlotFile.ClearSelection();
		}

		/// <summary>描画リスト用データを初期化する</summary>
		public void initPlotData()
		{
			// Only the data of the current mode is cleared; None returns at once, and the data of
			// the other mode is left untouched.
			switch( m_emPlotMode ) {
				case emPlotMode.None:
					return;
				case emPlotMode.Average:
					initPlotAveData();
					break;
				case emPlotMode.Subtract:
					initPlotSubData();
					break;
			}
		}
		/// <summary>AveのPlotデータを初期化する</summary>
		private void initPlotAveData()
		{
			// ListPlotFileプロット情報
			PLOT_MAIN_AVE.Clear();
			// Average mode clears both its main and excerpt lists and resets its excerpt value to
			// 0.
			PLOT_EX_AVE.Clear();
			m_dPlotAveExcerpt = 0.0;
		}
		/// <summary>SubのPlotデータを初期化する</summary>
		private void initPlotSubData()
		{
			// ListPlotFileプロット情報
			PLOT_MAIN_SUB.Clear();
			// The same reset as initPlotAveData, applied to the Subtract lists and excerpt value.
			PLOT_EX_SUB.Clear();
			m_dPlotSubExcerpt = 0.0;
		}
		/// <summary>インス文字列+単位名文字列を初期化する</summary>
		private void initDetailsParam()
		{
			///------------
			// ファイル情報
			///------------
			lblSet1col.Text = DEF_STR;
			// Text labels return to DEF_STR, and numeric labels are set to 0.0 through
			// lbl_SetDouble with an empty format.
			lblSet2col.Text = DEF_STR;
			lblSetCenter.Text = DEF_STR;
			lblSetDate.Text = DEF_STR;
			lblSetDistance.Text = DEF_STR;
			lblSetFile.Text = DEF_STR;
			lblSetTilts.Text = DEF_STR;
			lblSetWL.Text = DEF_STR;

			lblCellFile.Text = DEF_STR;
			lblBackFile.Text = DEF_STR;
			lblSmpFile.Text = DEF_STR;
			lbl_SetDouble( lblPhi , 0.0 , "" );
			lbl_SetDouble( lblPsv , 0.0 , "" );
			lbl_SetDouble( lblConversionFactor , 0.0 , "" );
			lbl_SetDouble( lblCellMulti , 0.0 , "" );
			lbl_SetDouble( lblBackMulti , 0.0 , "" );
			lbl_SetDouble( lblSmpMulti , 0.0 , "" );
			lbl_SetDouble( lblSmpConc , 0.0 , "" );
			lblFileName.Text = DEF_STR;
			lblFileNum.Text = DEF_STR;
			lblAveFiles.Text = DEF_STR;

			///------------------
			// ExPlotの情報を初期化
			///------------------
			lblExId.Text = DEF_STR;
			lblExName.Text = DEF_STR;
			lblExFile.Text = DEF_STR;
			// The excerpt header gets a fixed "---:" text, and lblExX is realigned 5 px after it,
			// as setExcerpt1stColParam does.
			lblExXHead.Text = "---:";						// Excerpt Q Value
			lblExX.Text = DEF_STR;
			lblExX.Left = lblExXHead.Left + lblExXHead.Width + 5;
			lblExY.Text = DEF_STR;

			///-------------------
			// ラインの情報を初期化
			///-------------------
			Font fontBase = new Font( "MS UI Gothic" , 9 , FontStyle.Regular );
			// A new 9 pt Font is assigned on every call. The color preview box is aligned to
			// lblColor, 1 px higher, and hidden.
			lblColor.Font = fontBase;
			lblColor.Text = DEF_STR;
			pbxColorLine.Left = lblColor.Left;
			pbxColorLine.Top = lblColor.Top - 1;
			pbxColorLine.Visible = false;
		}
		/// <summary>詳細表示パラメータを初期化する</summary>
		private void resetParam()
		{
			///------------
			// ファイル情報
			///------------
			lblSet2col.Text = DEF_STR;
			// Unlike initDetailsParam, this leaves lblSet1col, lblFileName and all excerpt labels
			// as they are, does not move pbxColorLine, and also hides pnlSubtract.
			lblSetCenter.Text = DEF_STR;
			lblSetDate.Text = DEF_STR;
			lblSetDistance.Text = DEF_STR;
			lblSetFile.Text = DEF_STR;
			lblSetTilts.Text = DEF_STR;
			lblSetWL.Text = DEF_STR;

			lblCellFile.Text = DEF_STR;
			lblBackFile.Text = DEF_STR;
			lblSmpFile.Text = DEF_STR;
			lbl_SetDouble( lblPhi , 0.0 , "" );
			lbl_SetDouble( lblPsv , 0.0 , "" );
			lbl_SetDouble( lblConversionFactor , 0.0 , "" );
			lbl_SetDouble( lblCellMulti , 0.0 , "" );
			lbl_SetDouble( lblBackMulti , 0.0 , "" );
			lbl_SetDouble( lblSmpConc , 0.0 , "" );
			lbl_SetDouble( lblSmpMulti , 0.0 , "" );
			lblFileNum.Text = DEF_STR;
			lblAveFiles.Text = DEF_STR;
			
			///-------------------
			// ラインの情報を初期化
			///-------------------
			Font fontBase = new Font( "MS UI Gothic" , 9 , FontStyle.Regular );
			lblColor.Font = fontBase;
			lblColor.Text = DEF_STR;
			pbxColorLine.Visible = false;

			pnlSubtract.Visible = false;
		}
		/// <summary>プロットパネルのエクセルプロット情報を初期化する</summary>
		private void initExPointDetails()
		{
			// Only the values of the excerpt point are cleared; lblExXHead and the position of
			// lblExX keep their current state.
			lblExId.Text = DEF_STR;
			lblExName.Text = DEF_STR;
			lblExFile.Text = DEF_STR;
			lblExX.Text = DEF_STR;
			lblExY.Text = DEF_STR;
		}

		/// <summary>イベント処理の初期化を行う</summary>
		private void initEvent()
		{
			//------------
			// ボタンクリック
			//------------

			// リストを空にする
			btnListClear.Click += new EventHandler( btnListClear_Click );
			// エクセルプロット情報終了
			btnInfoClose.Click += new EventHandler( btnInfoClose_Click );
			// リストを再描画
			btnListRedraw.Click += new EventHandler( btnListRedraw_Click );
			// EXデータアウトプット
			btnExOutput.Click += new EventHandler( btnExOutput_Click );
			// Excerptプロット描画
			btnExPlot.Click += new EventHandler( btnExPlot_Click );
			// 詳細説明パネルを閉じる
			btnDetClose.Click += new EventHandler( btnDetClose_Click );
			// All handlers are attached with +=, so a second call to initEvent would register each
			// one twice.
			btnDetClose.MouseEnter += new EventHandler( btnDetClose_MouseEnter );
			// ラインの詳細を開く
			btnLineDetails.Click += new EventHandler( btnLineDetails_Click );
			// 全てのプロットリストファイル選択状態をOFF
			btnUnchecked.Click += new EventHandler( btnChecked_Click );
			// 全てのプロットリストファイル選択状態をON
			btnChecked.Click += new EventHandler( btnChecked_Click );

			//------------
			// タブ
			//------------
			tabPlot.SelectedIndexChanged += new EventHandler( tabPlot_SelectedIndexChanged );

			//------------
			// スクロールバー移動
			//------------
			sclvPlot.Scroll += new ScrollEventHandler( sclvPlot_Scroll );
			// The two scrollbars have separate handlers.
			sclhPlot.Scroll += new ScrollEventHandler( sclhPlot_Scroll );

			//------------
			// チェックボックス
			//------------
			ckbPlotLog.CheckedChanged += new EventHandler( ckbPlotLog_CheckedChanged );

			//------------
			// チャート
			//------------
			chtMain.Paint += new PaintEventHandler( chtMain_Paint );

			// chtMain gets the full set of mouse handlers for capture, click, press, move, release
			// and wheel, while chtExcerpt gets only wheel, click and move.
			chtMain.MouseCaptureChanged += new EventHandler( chtMain_MouseCaptureChanged );
			chtMain.MouseClick += new MouseEventHandler( chtMain_MouseClick );
			chtMain.MouseDown += new MouseEventHandler( chtMain_MouseDown );
			chtMain.MouseMove += new MouseEventHandler( chtMain_MouseMove );
			chtMain.MouseUp += new MouseEventHandler( chtMain_MouseUp );
			chtMain.MouseWheel += new MouseEventHandler( chtMain_MouseWheel );
			chtExcerpt.MouseWheel += new MouseEventHandler( chtExcerpt_MouseWheel );

			chtExcerpt.MouseClick += new MouseEventHandler( chtExcerpt_MouseClick );
			chtExcerpt.MouseMove += new MouseEventHandler( chtExcerpt_MouseMove );

			//----------
			// テキストボックス
			//----------
			ntbExcVal.Enter += new EventHandler( clsGuiUtil.control_Enter );
			// The numeric box uses the shared enter and leave handlers from clsGuiUtil instead of
			// handlers of this control.
			ntbExcVal.Leave += new EventHandler( clsGuiUtil.ntb_Leave );

			//------------
			// grvリストイベント
			//------------
			// プロットファイルリストの選択情報の変更
			dgvPlotFile.CellValueChanged += new DataGridViewCellEventHandler( dgvPlotFile_CellValueChanged );
			// チェックボックス更新処理監視用
			dgvPlotFile.CurrentCellDirtyStateChanged += new EventHandler( dgvPlotFile_CurrentCellDirtyStateChanged );
			// Mono's check box cell raises no CurrentCellDirtyStateChanged, so its click is committed here
			dgvPlotFile.CellContentClick += ( s, e ) => { if( e.ColumnIndex == 0 ) { dgvPlotFile.CommitEdit( DataGridViewDataErrorContexts.Commit ); } };
			// 移動したセルの情報を更新
			dgvPlotFile.RowEnter += new DataGridViewCellEventHandler( dgvPlotFile_RowEnter );
			// ドラッグアンドドロップ(引き込み処理)
			dgvPlotFile.DragDrop += new DragEventHandler( dgvPlotFile_DragDrop );
			// The plot list accepts files by drag and drop; DragEnter and DragDrop are both wired
			// here.
			dgvPlotFile.DragEnter += new DragEventHandler( dgvPlotFile_DragEnter );

			//----------
			// マウスボタンが離された時の処理
			//----------
			dgvPlotFile.MouseUp += new MouseEventHandler( dgvPlotFile_MouseUp );

			//----------
			// 詳細説明パネルのイベントハンドラ
			//----------
			// マウス関連
			pnlGraphDetails.MouseCaptureChanged += new EventHandler( pnlGraphDetails_MouseCaptureChanged );
			// The details panel takes mouse capture, press, enter, move and release events.
			pnlGraphDetails.MouseDown += new MouseEventHandler( pnlGraphDetails_MouseDown );
			pnlGraphDetails.MouseEnter += new EventHandler( pnlGraphDetails_MouseEnter );
			pnlGraphDetails.MouseMove += new MouseEventHandler( pnlGraphDetails_MouseMove );
			pnlGraphDetails.MouseUp += new MouseEventHandler( pnlGraphDetails_MouseUp );

			//----------
			// プロット画面ボタン群
			//----------
			pnlPltScale.MouseDown += new MouseEventHandler( pnlPltScale_MouseDown );
			
			//----------
			// タイマーイベント
			//----------
			tmOpenClose.Tick += new EventHandler( tmOpenClose_Tick );
		}
		/// <summary>座標領域情報を初期化する</summary>
		private void initMainAreaValue()
		{
			// Main領域の座標値制御のセット
			setMainAreaValueHorizontal( 0.0 , 0.0 );
			// Both axes are set to the range 0..0 before initMainScroll resets the scrollbars.
			setMainAreaValueVartical( 0.0 , 0.0 );

			// スクロールバーの表示情報を初期化する
			initMainScroll();
		}
		/// <summary>Excerpt領域の表示制御を初期化する</summary>
		private void resetShowExArea()
		{
			// Both limits of the excerpt scroll area are set back to 0.
			EXCERPT_SCL_AREA_VL_ST = 0;
			EXCERPT_SCL_AREA_VL_LT = 0;
		}
		/// <summary>メインプロットのマウス情報を初期化する</summary>
		private void resetMainMsCapVal()
		{
			// new PointF() is (0,0), so both capture points return to the origin.
			MS_CAP_1 = new PointF();
			MS_CAP_2 = new PointF();
		}
		/// <summary>Main領域の表示文字列を取得する</summary>
		/// <param name="flgX">
		/// X軸はtrueが指定される<br/>
		/// Y軸はfalseを指定する</param>
		/// <param name="value">取得する値</param>
		/// <returns>表示文字列を返す</returns>
		private string getStrMainPlotValue( bool flgX , double value )
		{
			// dVolume is the number of decimals kept. It stays 0 for X outside log mode, so 12.7
			// is shown as 13. For Y, a MAIN_ALL_VAL_Y.Min of -2.3 gives floor -3, then -6, and 6
			// decimals.
			string strPlot = "";
			double dVolume = 0.0;

			// 桁数を探すために格納する値
			double dDigit = 0.0;

			if( flgX ) {
				// 対数Modeならvolume値を変更
				if( LOG_MODE_X ) {
					// In log mode the decimals for X come from the minimum of MAIN_ALL_VAL_X in
					// the same way as for Y.
					dVolume = System.Math.Abs( System.Math.Floor( MAIN_ALL_VAL_X.Min ) - 3.0 );
				}
			} else {
				// volume値を変更
				dVolume = System.Math.Abs( System.Math.Floor( MAIN_ALL_VAL_Y.Min ) - 3.0 );
			}

			// 値のセットを始める
			dDigit = System.Math.Round( value * System.Math.Pow( 10 , dVolume ) ) / System.Math.Pow( 10 , dVolume );
	
			// 文字列変換
			strPlot = getScaleStr( dDigit , false);
			return strPlot;
		}
		/// <summary>
		/// 8桁出力で一番すっきりした文字列を作る<br/>
		/// EXCERPTにセットされている1の位をスケール化する情報を渡してサイズの異なるスケール値帯をすっきり表示できるフォーマットを作る
		/// </summary>
		/// <param name="dValue">小数値</param>
		/// <param name="bLog">対数グラフならtrue</param>
		/// <returns>文字列変換としてフォーマットした情報を返す</returns>
		private string getScaleStr( double dValue , bool bLog )
		{
			// iPow stays 0 for zero or negative values, so these use the format for 6 decimals
			// minus 0.
			string strPlot = "";
			int iPow = 0;
			string strFormat = "";

			// 対数modeの時の対応
			if( bLog ) {
				dValue = System.Math.Pow( 10 , dValue );
			}

			// 0以上だったら指数計算
			if( dValue > 0 ) {
				// iPow is the decimal exponent. Example: 123.4 gives log10 2.09, so iPow is 2 and
				// the format comes from getFormatToString(4).
				iPow = ( int )( System.Math.Floor( System.Math.Log10( dValue ) ) );
			}

			// 桁上がり分の動きでフォーマットを変換する
			if( iPow < -5 ) {
				// 指数モードで指定
				strFormat = "G6";
			} else if( iPow >= -5 && iPow < 0 ) {
				// 小数点以下６桁表示
				strFormat = clsCommonUtil.getFormatToString( 6 );
			} else if( 0 <= iPow && iPow < 5 ) {
				// For exponents 0 to 4, the number of decimals shrinks as the integer part grows,
				// which keeps the total width near 7 digits. Exponents below -5 use G6 instead.
				strFormat = clsCommonUtil.getFormatToString( 6 - iPow );
			} else if( iPow > 5 ) {
				strFormat = clsCommonUtil.getFormatToString( 6 );
			}

			// 文字列変換
			strPlot = dValue.ToString( strFormat );

			return strPlot;
		}

		/// <summary>詳細表示パネルの表示を切り替える</summary>
		private void showGraphDetails( bool bOpen )
		{
			// Open状態を表示フラグに
			pnlGraphDetails.Visible = bOpen;
			// ボタンのEnabledはOpen状態と関係なく反映
			btnDetClose.Enabled = bOpen;
			// The line details button is enabled only while the details panel is closed, and the
			// close button only while it is open.
			btnLineDetails_SetEnabled( ! bOpen );
		}
	}
}

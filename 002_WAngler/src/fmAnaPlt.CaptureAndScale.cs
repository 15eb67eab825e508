/*
 * Saves the chart as an image, turns mouse drag corners into zoom ranges, fills the scale panel
 * labels, computes per-entry scale factors and carries out what the settings dialog asks for.
 * fShowSettingForm opens the modal settings dialog, and on OK fProcessSetting sends the mode to
 * one of the fProcEntry methods, each of which reads m_cSettingInfo. For scaling,
 * fSetFactorToScale picks peak fit or range fit, writes each factor into m_arrAnalysisList and
 * grid column 5, then fUpdateFactor replots. The shared state is the chart chtMain, the shown and
 * full value ranges (PLT_SHOW_VAL_*, PLT_ALL_VAL_*) and the drag corners MS_CAP_1/MS_CAP_2. Chart
 * changes are wrapped in clsGuiUtil.BeginUpdate/EndUpdate pairs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using clsImgAggrPrj;

namespace WAngler
{
    public partial class fmAnaPlt : Form
    {
        #region グラフ画像の保存
        /// <summary>プロット部のキャプチャを取得して指定したファイルに保存する</summary>
        /// <param name="sFile">保存ファイル名</param>
        /// <param name="bInfo">プロット部の上に切片、勾配、外挿から求まった半径を表示する true:表示 false:非表示</param>
        /// <param name="iSpace">グラフ部と左欄空白の間のマージン pixel</param>
        /// <param name="width">キャプチャ画像の幅</param>
        /// <param name="height">キャプチャ画像の高さ</param>
        /// <param name="retErr">保存失敗時 エラー内容を格納</param>
        /// <returns>true: 成功 false 失敗</returns>
        private bool fCapturePlot(string sFile, bool bInfo, int iSpace, int width, int height, ref string retErr)
        {
            // Starts as false so that any exception in the try block, including one from building
            // the info bitmap, ends in a false return with retErr set.
            bool bRet = false;
            retErr = "";
            Bitmap bmp = null;

            try
            {
                CLS_LOG.WriteOneLine("-->> Output capture image Start.", true);
                //情報付き画像の作成
                if (bInfo)
                {
                    // The info bitmap is built only when bInfo is set; otherwise bmp stays null
                    // and is passed to saveControlImage as null.
                    bmp = fCreatCaptureInfo();
                }
                // Every chart change between BeginUpdate and EndUpdate is temporary for the
                // capture. The restore steps and EndUpdate run even if saving the image throws.
                clsGuiUtil.BeginUpdate(chtMain);

                //※設定情報はユーザーの指定された設定にする
                chtMain.AntiAliasing = AntiAliasingStyles.All;
                // A control docked with Fill is sized by its parent's layout, so docking is turned
                // off first to let the requested capture width and height take effect.
                chtMain.Dock = DockStyle.None;
                // The on-screen size is saved so the finally block can put the chart back after
                // the capture.
                int iBeforeWidth = chtMain.Width;
                int iBeforeHeight = chtMain.Height;
                chtMain.Width = width;
                chtMain.Height = height;
                // Only the X label font is saved, and the finally block assigns it to all four
                // label and title fonts, so after a capture the Y axis labels and both titles use
                // the X label font.
                Font bsFont = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;
                // A single 24 pt Font object is shared by the X and Y label fonts and both axis
                // titles for the capture.
                chtMain.ChartAreas[0].AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular);
                chtMain.ChartAreas[0].AxisY.LabelStyle.Font = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;
                chtMain.ChartAreas[0].AxisX.TitleFont = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;
                chtMain.ChartAreas[0].AxisY.TitleFont = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;

                //プロット画像保存処理
                try
                {
                // The chart at capture size, the optional info bitmap, the margin in pixels and
                // the target file are passed together, so the image is written while the temporary
                // size and fonts are in place.
                CLS_OUTPUT.saveControlImage(chtMain, bmp, iSpace, sFile);
                }
                finally
                {
                // Runs even if the save throws, so the chart on screen never stays at capture
                // size. The exception still reaches the outer catch.
                chtMain.Width = iBeforeWidth;
                chtMain.Height = iBeforeHeight;
                chtMain.ChartAreas[0].AxisX.LabelStyle.Font = bsFont;
                chtMain.ChartAreas[0].AxisY.LabelStyle.Font = bsFont;

                chtMain.ChartAreas[0].AxisX.TitleFont = bsFont;
                chtMain.ChartAreas[0].AxisY.TitleFont = bsFont;

                // Anti-aliasing is set to None and Dock to Fill, whatever they were before the
                // capture.
                chtMain.AntiAliasing = AntiAliasingStyles.None;
                chtMain.Dock = DockStyle.Fill;
                clsGuiUtil.EndUpdate(chtMain);
                }
                // This end log line and the true result are reached only when the save returned
                // without throwing.
                CLS_LOG.WriteOneLine("<<-- Output capture image End.", true);
                bRet = true;
            }
            catch (Exception ex)
            {
                bRet = false;
                // Only the exception message is passed back. fProcEntryCapture returns it to
                // fProcessSetting, which adds it to the failure dialog.
                retErr = ex.Message;
            }
            finally
            {
                // The info bitmap is disposed only after saveControlImage has finished with it.
                // The null check covers runs without info and failures before it was built.
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                    GC.Collect();
                }
            }
            return bRet;
        }
        #endregion グラフ画像の保存

        #region マウス操作
        /// <summary>
        /// 左クリック、ドラッグ領域の座標を取得する
        /// </summary>
        /// <param name="start">左クリック場所</param>
        /// <param name="last">ドラッグ解除場所</param>
        /// <param name="retPos">枠左上の座標</param>
        /// <param name="retWidth">枠の幅</param>
        /// <param name="retHeight">枠の高さ</param>
        private void fGetScaleShowArea(Point start, Point last, ref Point retPos, ref int retWidth, ref int retHeight)
        {
            // Turns two drag corners into a top-left point plus a positive size. For example,
            // start (50,80) and last (20,100) give position (20,80), width 30 and height 20.
            retWidth = 0;
            retHeight = 0;

            // Each axis starts from the press point and switches to the release point when the
            // drag went left or up.
            int iLeftX = start.X;
            int iLeftY = start.Y;
            if (start.X > last.X)
            {
                iLeftX = last.X;
            }

            if (start.Y > last.Y)
            {
                iLeftY = last.Y;
            }

            retWidth = Math.Abs(last.X - start.X);
            retHeight = Math.Abs(last.Y - start.Y);

            retPos = new Point(iLeftX, iLeftY);
        }

        /// <summary>マウスグラフ領域ズーム用変数をリセット</summary>
        private void fResetMsCapVal()
        {
            // Both corners go back to (0,0). Because the X values are then equal,
            // fChkScaleParamMsCap rejects them until a new drag sets them.
            this.MS_CAP_1 = new PointF();
            this.MS_CAP_2 = new PointF();
        }

        /// <summary>
        /// グラフの選択範囲を拡大表示するとき計算誤差になり拡大を無限にします
        /// ここで制限
        /// </summary>
        /// <param name="startX"></param>
        /// <param name="startY"></param>
        /// <param name="lastX"></param>
        /// <param name="lastY"></param>
        /// <returns>true:オーバースケール false:正常値</returns>
        private bool fChkChartScale(double startX, double startY, double lastX, double lastY)
        {
            // A true result means the span may be shown. fChkScaleParamMsCap treats false as too
            // small and reports an error.
            bool bRet = false;

            // While m_bChtZoomLimit is false this returns false, so every drag zoom is refused.
            // fSetChartZoomReset sets the flag back to true.
            if (m_bChtZoomLimit == false)
            {
                return bRet;
            }

            // Callers pass the corners already sorted, so for a real drag both spans are positive.
            double dX = lastX - startX;
            double dY = lastY - startY;

            // A zero or negative span skips the log test and gives false, because Math.Log10 of
            // zero or a negative number is not finite.
            if (dX > 0 && dY > 0)
            {
                //Log計算し値チェックズームイン8回までの制限
                double dLogX = Math.Log10(dX);
                // Both spans must be above 1e-6. For example, a span of 0.0005 gives log10 ≈ -3.3,
                // which passes, and 1e-7 gives -7, which fails.
                double dLogY = Math.Log10(dY);

                if (dLogX > -6 && dLogY > -6)
                {
                    bRet = true;
                }
            }
            return bRet;
        }
        #endregion マウス操作

        #region マウス操作スケールパネル

        /// <summary>
        /// グラフ描画エリアのグラフ座標のMaxMin値を取得し表示パネルの初期値にする ※parm from GuiSetting_ChartScaleDisp
        /// </summary>
        private void fSetPnlMsCapParam()
        {
            // Copies the current shown range into the four panel labels using default ToString
            // formatting, with no rounding.
            double dMinX = PLT_SHOW_VAL_MIN.X;
            double dMinY = PLT_SHOW_VAL_MIN.Y;
            double dMaxX = PLT_SHOW_VAL_MAX.X;
            double dMaxY = PLT_SHOW_VAL_MAX.Y;

            lblScaleMinX.Text = dMinX.ToString();
            lblScaleMinY.Text = dMinY.ToString();
            lblScaleMaxX.Text = dMaxX.ToString();
            lblScaleMaxY.Text = dMaxY.ToString();
        }

        /// <summary>
        /// グラフ描画エリアのグラフ座標のMaxMin値を取得し表示パネルの値を現在のスケールにする
        /// </summary>
        private void fSetPnlMsCapNowParam()
        {
            PointF retSt = new PointF();
            PointF retLt = new PointF();

            string strErr = "";
            // The labels change only when the drag corners give an ordered rectangle that can be
            // shown. On failure the labels keep their old values and the error text is dropped.
            if (fChkScaleParamMsCap(ref retSt, ref retLt, ref strErr))
            {
                lblScaleMinX.Text = retSt.X.ToString();
                lblScaleMinY.Text = retSt.Y.ToString();
                lblScaleMaxX.Text = retLt.X.ToString();
                lblScaleMaxY.Text = retLt.Y.ToString();
                // Refresh repaints the form at once, so the new values show before any further
                // work.
                this.Refresh();
            }
        }
        #endregion マウス操作スケールパネル

        /// <summary>
        /// 左クリック、ドラッグ開始がプロット内エリアかチェックする。
        /// </summary>
        /// <param name="location">左クリック、ドラッグ開始座標点</param>
        /// <returns>true:プロット内 false:プロット外</returns>
        public bool fChkPlotArea(Point location)
        {
            //チャート座標をPixelに変換した座標値と比較する ※AxisX.PixelPositionToValue(X) は使えない
            if (location.X > this.PLT_AREA_PX_LT.X || location.X < this.PLT_AREA_PX_ST.X)
            {
                // PLT_AREA_PX_ST is treated as the lower pixel corner and PLT_AREA_PX_LT as the
                // upper one. Points exactly on an edge count as inside.
                return false;
            }

            if (location.Y > this.PLT_AREA_PX_LT.Y || location.Y < this.PLT_AREA_PX_ST.Y)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// マウスドラッグから作成したスケールを全体表示に戻す
        /// </summary>
        private void fSetChartZoomReset()
        {
            // The full range is set and applied inside one update bracket, so the chart redraws
            // once rather than after each step.
            clsGuiUtil.BeginUpdate(chtMain);
            // Minimum first, then maximum. Both go through set_PLT_SHOW_VAL, so they are rounded
            // like any other shown range.
            set_PLT_SHOW_VAL(false, PLT_ALL_VAL_MIN.X, PLT_ALL_VAL_MIN.Y);
            set_PLT_SHOW_VAL(true, PLT_ALL_VAL_MAX.X, PLT_ALL_VAL_MAX.Y);
            fSetScaleArea();

            // Clearing the zoom state and setting the limit flag again lets the next drag zoom
            // pass fChkChartScale.
            this.PLOT_ZOOM = false;
            m_bChtZoomLimit = true; //状態解除
            clsGuiUtil.EndUpdate(chtMain);
        }


        #region 実行機能
        /// <summary>
        /// グイニエ解析実行時のチェック
        /// </summary>
        /// <param name="retErr">異常状態メッセージ</param>
        /// <returns>true:正常  false:異常</returns>
        private bool fChkGuinierAnalysis(ref string retErr)
        {
            bool bRet = true;
            retErr = "";
            // An index of -1 means no file row is selected. That is the only condition checked
            // here.
            if (m_iFileListSelectIndex == -1)
            { retErr = "Please select the dat file."; bRet = false; }
            return bRet;
        }
        #endregion 実行機能

        #region 設定値処理
        /// <summary>
        /// 投影軸の最大、最小値のチェック
        /// ※内部計算で使用
        /// </summary>
        /// <param name="retSt">最小値</param>
        /// <param name="retLt">最大値</param>
        /// <param name="retErr">エラー内容</param>
        /// <returns>true：正しい False：正しくない</returns>
        private bool fChkScaleParamMsCap(ref PointF retSt, ref PointF retLt, ref string retErr)
        {
            retErr = "";

            //マウスドラッグ実行後のスケール値を格納
            double dStX = MS_CAP_1.X;
            // The corners are values in the chart's units, taken from the last mouse drag, not
            // pixels.
            double dStY = MS_CAP_1.Y;
            double dLtX = MS_CAP_2.X;
            double dLtY = MS_CAP_2.Y;

            //デフォルト
            if (MS_CAP_1.X > MS_CAP_2.X)
            {
                dStX = MS_CAP_2.X;
                dLtX = MS_CAP_1.X;
            }
            else if (MS_CAP_1.X == MS_CAP_2.X)
            {
                // A zero-width drag (a click with no movement) returns false with retErr still
                // empty, so callers have no message to show.
                return false;
            }

            if (MS_CAP_1.Y > MS_CAP_2.Y)
            {
                dStY = MS_CAP_2.Y;
                dLtY = MS_CAP_1.Y;
            }
            else if (MS_CAP_1.Y == MS_CAP_2.Y)
            {
                // A zero-height drag is refused the same way as a zero-width one.
                return false;
            }

            //x,y軸の表示可能性チェック
            bool bChkChartScale = fChkChartScale(dStX, dStY, dLtX, dLtY);
            if (bChkChartScale == false)
            {
                retErr = "Was over the size that can be displayed.";
                return false;
            }
            // The results are narrowed to float, so very close values may round to the same float
            // even though they passed the double check.
            retSt = new PointF((float)dStX, (float)dStY);
            retLt = new PointF((float)dLtX, (float)dLtY);
            return true;
        }
        #endregion 設定値処理
        #region 解析データ操作
        /// <summary>
        /// データの選択状況チェック状態を一括で変更する 
        /// </summary>
        /// <param name="bChecked">true:すべて選択 false:すべて解除</param>
        private void fSetdgAnaFileListAllChecked(bool bChecked)
        {
            // With an empty list nothing happens, not even a grid refresh or redraw.
            if (m_arrAnalysisList.Count == 0)
            {
                return;
            }

            for (int iLoop = 0; iLoop < m_arrAnalysisList.Count; iLoop++)
            {
                // Only the enable flag changes here. The grid and plot are rebuilt from the list
                // afterwards.
                m_arrAnalysisList[iLoop].bEnable = bChecked;
            }

            // The grid is rebuilt from the list before plotting, so the check boxes match the
            // flags that fDrawPlot reads.
            dgPltFileList_Set();

            //プログレスバー表示
            pnlAction_Show(true, 0);

            //プロット更新
            clsGuiUtil.BeginUpdate(chtMain);
            // The plot is redrawn and the scale area applied inside one update bracket while the
            // progress panel is shown.
            fDrawPlot();
            fSetScaleArea();
            clsGuiUtil.EndUpdate(chtMain);

            //プログレスバー非表示
            pnlAction_Show(false, 0);
            this.Refresh();
        }

        /// <summary>
        /// 解析一覧のファクターをconc値の逆数にする
        /// </summary>
        private void fSetFactorToConc()
        {
            for (int iLoop = 0; iLoop < m_arrAnalysisList.Count; iLoop++)
            {
                double dFactor = 0;
                // The factor is the reciprocal of the concentration. For example, dConc 2.5 gives
                // 0.4. A zero concentration gives infinity, which the next check catches.
                dFactor = 1 / m_arrAnalysisList[iLoop].cShowData.dConc;
                // A zero dConc gives an infinite factor; that entry keeps its old factor, as
                // entries with an unusable value do in the scale fits.
                if (!clsCommonUtil.checkDoubleValueEnable(dFactor)) continue;
                m_arrAnalysisList[iLoop].cShowData.dFactor = dFactor;
                // Grid column 5 holds the factor. The grid row uses the same index as the list
                // entry, and the digit count comes from CLS_OUTPUT.DigitConcFactor.
                dgPltFileList[5, iLoop].Value = dFactor.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
            }

            // Replotting happens once, after every factor has been set.
            fUpdateFactor();
        }

        /// <summary>
        /// スケール比較方法に従ってFactor値を更新 ※ボタン押下で動作
        /// </summary>
        /// <param name="retErr">エラー詳細</param>
        /// <returns>False:エラーあり</returns>
        private bool fSetFactorToScale(ref string retErr)
        {
            retErr = "";

            bool bRet = false;
            string sErr = "";
            // The standard row's index in the analysis list. A negative value means no standard is
            // chosen, and an index past the list end is rejected below.
            int iStdIdx = fGetStdIdxToDgPltFileList();
            string sLog = "";

            if (iStdIdx >= 0 && iStdIdx < m_arrAnalysisList.Count)
            {
                sLog = "Scale: ";
                // iSclFitMode 0 selects peak fit and 1 selects range fit. Any other value leaves
                // bRet false, so the call ends with the generic failure text.
                if (m_cSettingInfo.iSclFitMode == 0)
                {
                    sLog += "peak fit";
                }
                else if (m_cSettingInfo.iSclFitMode == 1)
                {
                    sLog += "range fit";
                }
                CLS_LOG.WriteOneLine("-->> " + sLog + " Start.", true);
                if (m_cSettingInfo.iSclFitMode == 0)
                {
                    // Peak fit divides the standard's peak value by each entry's peak value, both
                    // found within the range cSclRange.
                    bRet = fSetFactorToPeakVal(iStdIdx, m_cSettingInfo.cSclRange, ref sErr);
                }
                else if (m_cSettingInfo.iSclFitMode == 1)
                {
                    bRet = fSetFactorToRange(iStdIdx, m_cSettingInfo.cSclRange, ref sErr);
                }
                if (bRet)
                {
                    // The plot is redrawn only when factors were actually computed. On failure,
                    // any factors already written stay in the list and grid, but the plot is not
                    // redrawn.
                    fUpdateFactor();
                }
                CLS_LOG.WriteOneLine("<<-- " + sLog + " End.", true);
            }
            else if (iStdIdx < 0)
            {
                sErr = "- The standard plot is not set.";
            }
            else if (iStdIdx >= m_arrAnalysisList.Count)
            {
                sErr = "- The standard plot is invalid.";
            }

            if (bRet == false)
            {
                // The generic failure line always comes first, and the detail from the fit or
                // index check is added when there is one.
                retErr = "Cannot get the reference value.\r\n";
                if (sErr.Length > 0)
                {
                    retErr += sErr;
                }
            }
            return bRet;
        }

        #region 比較スケール用データ取得

        /// <summary>範囲内から最頻値を取得する /summary>
        /// <param name="cAna">処理データ</param>
        /// <param name="emCls">プロットグラフのタイプ</param>
        /// <param name="cRange">データ取得範囲</param>
        /// <returns></returns>
        private double fGetPeakValueToRange(clsAnalysisInfo cAna, emAnaPltMode emCls, clsDblRange cRange)
        {
            // NaN is the "no value" result. Callers test it with checkDoubleValueEnable before
            // dividing.
            double dRet = Double.NaN;
            emMaxMinType emType = emMaxMinType.None;
            clsDblRange cGetX = new clsDblRange(Double.NaN, Double.NaN);
            clsDblRange cGetY = new clsDblRange(Double.NaN, Double.NaN);
            switch (emCls)
            {
                case emAnaPltMode.Log:
                    emType = emMaxMinType.I;
                    break;

                case emAnaPltMode.Kratky:
                    emType = emMaxMinType.IQ2;
                    break;

                case emAnaPltMode.Guinier:
                    emType = emMaxMinType.I;
                    break;
            }

            if (emType.Equals(emMaxMinType.None) == false)
            {
                switch (emCls)
                {
                    case emAnaPltMode.Log:
                    case emAnaPltMode.Kratky:
                        // Log and Kratky search the range on the plain X axis, while Guinier uses
                        // the Sq variant of the range search. A failed search leaves NaN.
                        if (cAna.cOrgData.getMaxMinToRangeX(cRange, emType, ref cGetX, ref cGetY))
                        {
                            // The peak is the maximum of the returned Y range within cRange.
                            dRet = cGetY.Max;
                        }
                        break;

                    case emAnaPltMode.Guinier:
                        if (cAna.cOrgData.getMaxMinToRangeXSq(cRange, emType, ref cGetX, ref cGetY))
                        {
                            dRet = cGetY.Max;
                        }
                        break;
                }
            }

            return dRet;
        }

        /// <summary>範囲内から最頻値の位置を取得する /summary>
        /// <param name="cAna">処理データ</param>
        /// <param name="emCls">プロットグラフのタイプ</param>
        /// <param name="cRange">データ取得範囲</param>
        /// <param name="retPeak">ピークの位置 X：X値 Y：I値 計算値 checkSpecialValue = true</param>
        private void fGetPeakLocToRange(clsAnalysisInfo cAna, emAnaPltMode emCls, clsDblRange cRange, ref PointF retPeak)
        {
            // Starts at (0,0), so a mode with no matching search or a failed search returns the
            // zero point. Callers then see Y as 0.
            retPeak = new PointF();

            emMaxMinType emType = emMaxMinType.None;
            clsDblRange cGetX = new clsDblRange(Double.NaN, Double.NaN);
            clsDblRange cGetY = new clsDblRange(Double.NaN, Double.NaN);
            switch (emCls)
            {
                case emAnaPltMode.Log:
                    emType = emMaxMinType.I;
                    break;

                case emAnaPltMode.Kratky:
                    emType = emMaxMinType.IQ2;
                    break;

                case emAnaPltMode.Guinier:
                    emType = emMaxMinType.I;
                    break;
            }

            if (emType.Equals(emMaxMinType.None) == false)
            {
                switch (emCls)
                {
                    case emAnaPltMode.Log:
                    case emAnaPltMode.Kratky:
                        if (cAna.cOrgData.getMaxMinToRangeX(cRange, emType, ref cGetX, ref cGetY))
                        {
                            // Both coordinates are taken as the Max of the returned ranges and
                            // narrowed to float. X is the maximum X bound that the search
                            // returned.
                            retPeak.X = (float)cGetX.Max;
                            retPeak.Y = (float)cGetY.Max;
                        }
                        break;

                    case emAnaPltMode.Guinier:
                        if (cAna.cOrgData.getMaxMinToRangeXSq(cRange, emType, ref cGetX, ref cGetY))
                        {
                            retPeak.X = (float)cGetX.Max;
                            retPeak.Y = (float)cGetY.Max;
                        }
                        break;
                }
            }
        }

        /// <summary>計算データからdX軸の値が近い値を取得する</summary>
        /// <param name="arrStd">基準値</param>
        /// <param name="arrData">一覧</param>
        /// <param name="emCls">プロットグラフのタイプ</param>
        /// <returns>近い値</returns>
        private stAnalysisData fGetStDataToValX(stAnalysisData arrStd, stAnalysisData[] arrData, emAnaPltMode emCls)
        {
            // Finds the data point whose X is nearest the standard's X. Guinier compares squared X
            // (dFirstSq), and Log and Kratky compare dFirst. An empty array returns a default
            // struct.
            stAnalysisData stRet = new stAnalysisData();
            double dStdX = 0;
            switch (emCls)    //プロット別ファクター値取得
            {
                case emAnaPltMode.Log:
                case emAnaPltMode.Kratky:
                    dStdX = arrStd.dFirst;
                    break;

                case emAnaPltMode.Guinier:
                    dStdX = arrStd.dFirstSq;
                    break;
            }

            double d = 0;
            // Starts at Double.MaxValue, so the first element always becomes the first candidate.
            double dSave = Double.MaxValue;
            for (int iLoop = 0; iLoop < arrData.Length; iLoop++)
            {
                double dNowX = 0;
                switch (emCls)    //プロット別ファクター値取得
                {
                    case emAnaPltMode.Log:
                    case emAnaPltMode.Kratky:
                        dNowX = arrData[iLoop].dFirst;
                        break;

                    case emAnaPltMode.Guinier:
                        dNowX = arrData[iLoop].dFirstSq;
                        break;
                }

                d = Math.Abs(dNowX - dStdX);
                // The strict less-than keeps the earliest point on a tie. For example, standard X
                // 0.10 against data X 0.08, 0.11 and 0.12 gives differences 0.02, 0.01 and 0.02,
                // so 0.11 is chosen.
                if (d < dSave)
                {
                    stRet = arrData[iLoop];
                    dSave = d;
                }
            }
            return stRet;
        }
        #endregion 比較スケール用データ取得

        /// <summary>倍率値を取得する /summary>
        /// <param name="stStd">基準データ</param>
        /// <param name="stData">比較データ</param>
        /// <param name="emCls">プロットグラフのタイプ</param>
        /// <param name="retVal">倍率値</param>
        /// <returns>true:取得成功 false:取得失敗</returns>
        private bool fGetMagnificationValue(stAnalysisData stStd, stAnalysisData stData, emAnaPltMode emCls, ref double retVal)
        {
            // Works out a ratio of standard to data in the quantity that matches the plot mode.
            // For any other mode both values stay 0, so the result is false.
            bool bRet = false;
            retVal = 0;
            double dStdVal = 0;
            double dValue = 0;

            switch (emCls)    //プロット別ファクター値取得
            {
                case emAnaPltMode.Log:
                case emAnaPltMode.Guinier:
                    dStdVal = stStd.dI;
                    dValue = stData.dI;
                    break;

                case emAnaPltMode.Kratky:
                    dStdVal = stStd.dIQ2;
                    dValue = stData.dIQ2;
                    break;
            }

            // Both values must be positive. That rules out division by zero and keeps every
            // accepted ratio above 0, which fGetFactorToRange relies on.
            if (dStdVal <= 0 || dValue <= 0)
            {
                bRet = false;
                retVal = 0;
            }
            else
            {
                bRet = true;
                retVal = dStdVal / dValue;
            }
            return bRet;
        }

        /// <summary> Factor値を取得する /summary>
        /// <param name="arrStd">基準値</param>
        /// <param name="arrData">一覧</param>
        /// <param name="emCls">プロットグラフのタイプ</param>
        /// <returns>ファクター値、取得できない場合は0返却</returns>
        private double fGetFactorToRange(List<stAnalysisData> arrStd, List<stAnalysisData> arrData, emAnaPltMode emCls)
        {
            // Averages the standard-to-data ratios over every standard point that has a usable
            // nearest match, and returns 0 when none do.
            double dReVal = 0;
            double tmp = 0;
            string Log = "";
            Log = "i\tStd.X\tStd.Xsq\tStd.I\tData.X\tData.Xsq\tData.I\tSub";
            // Writes a tab-separated trace table to the console: one header, then one row per
            // accepted point.
            Console.WriteLine(Log);

            int count = 0;
            for (int iLoop = 0; iLoop < arrStd.Count; iLoop++)
            {
                stAnalysisData stStd = arrStd[iLoop];
                // For each standard point, the nearest data point is found with a full scan of a
                // fresh array, so the work grows as the standard count times the data count.
                stAnalysisData stData = fGetStDataToValX(stStd, arrData.ToArray(), emCls);
                double dTmp = 0;
                if (fGetMagnificationValue(stStd, stData, emCls, ref dTmp))	//倍率値を取得
                {
                    tmp += dTmp;
                    count++;
                    Log = iLoop + "\t" + arrStd[iLoop].dFirst + "\t" + arrStd[iLoop].dFirstSq + "\t" + arrStd[iLoop].dI;
                    Log += "\t" + stData.dFirst + "\t" + stData.dFirstSq + "\t" + stData.dI + "\t" + dTmp;
                    Console.WriteLine(Log);
                }
            }

            // Every accepted ratio is positive, so a positive sum means count is at least 1. For
            // example, ratios 4, 2 and 3 average to 3.
            if (tmp > 0)
            {
                dReVal = tmp / count;
            }

            return dReVal;
        }

        /// <summary>ディグリーレンジからデータ取得する工程まで </summary>
        /// <param name="iStdIdx">スタンダードとする一覧番号</param>
        /// <param name="cRange">スケール検索値 X軸の最小値から最大値</param>
        /// <param name="retErr">詳細エラー </param>
        /// <returns>True:成功</returns>
        private bool fSetFactorToRange(int iStdIdx, clsDblRange cRange, ref string retErr)
        {
            retErr = "";

            bool bRet = false;
            clsAnalysisInfo Std = m_arrAnalysisList[iStdIdx];
            List<stAnalysisData> arrStd = new List<stAnalysisData>();

            try
            {
                // Gets the standard's points within the range. If there are none, or the call
                // fails, nothing changes and false is returned.
                if (Std.cOrgData.getArrDataToRange(cRange, ref arrStd) && arrStd.Count > 0)
                {
                    for (int iLoop = 0; iLoop < m_arrAnalysisList.Count; iLoop++)
                    {
                        List<stAnalysisData> arrData = new List<stAnalysisData>();
                        // Every entry is processed, including the standard itself, whose ratios to
                        // its own points work out to 1 for each accepted point. An entry with no
                        // points in range keeps its old factor.
                        if (m_arrAnalysisList[iLoop].cOrgData.getArrDataToRange(cRange, ref arrData) && arrData.Count > 0)
                        {
                            // The plot mode comes from each entry's own emClass. The peak-based
                            // methods use the form-wide m_cAnaFrmData.emClass instead.
                            double dFactor = fGetFactorToRange(arrStd, arrData, m_arrAnalysisList[iLoop].emClass);
                            // When no ratio could be formed the factor is 0, and that 0 is still
                            // stored and shown.
                            m_arrAnalysisList[iLoop].cShowData.dFactor = dFactor;
                            dgPltFileList[5, iLoop].Value = dFactor.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
                        }
                    }
                    // True as soon as the standard had points, even if some entries were skipped.
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                retErr = "- " + ex.Message;
                bRet = false;
            }

            return bRet;
        }

        /// <summary>範囲から最頻値の位置でスケール値を求める</summary>
        /// <param name="iStdIdx">スタンダードとする一覧番号</param>
        /// <param name="cRange">スケール検索値 X軸の最小値から最大値</param>
        /// <param name="retErr">詳細エラー </param>
        /// <returns>True:成功</returns>
        private bool fSetFactorToPeakLoc(int iStdIdx, clsDblRange cRange, ref string retErr)
        {
            retErr = "";

            bool bRet = false;
            clsAnalysisInfo Std = m_arrAnalysisList[iStdIdx];
            PointF ptPeak = new PointF();
            try
            {
                // First finds the standard's peak location within the given range, using the
                // form-wide plot mode.
                fGetPeakLocToRange(Std, m_cAnaFrmData.emClass, cRange, ref ptPeak);
                if (clsCommonUtil.checkDoubleValueEnable(ptPeak.Y))
                {
                    // The search range is narrowed to the single X of the peak, so each entry's
                    // value is read at that position rather than over the whole range.
                    cRange = new clsDblRange(ptPeak.X, ptPeak.X);

                    for (int iLoop = 0; iLoop < m_arrAnalysisList.Count; iLoop++)
                    {
                        double dVal = 0;

                        switch (m_cAnaFrmData.emClass)    //プロット別ファクター値取得
                        {
                            case emAnaPltMode.Log:
                            case emAnaPltMode.Kratky:
                                dVal = fGetPeakValueToRange(m_arrAnalysisList[iLoop], m_cAnaFrmData.emClass, cRange);

                                if (clsCommonUtil.checkDoubleValueEnable(dVal))
                                {
                                    // The factor is the standard's peak height divided by the
                                    // entry's value at the same X.
                                    double dFactor = ptPeak.Y / dVal;
                                    m_arrAnalysisList[iLoop].cShowData.dFactor = dFactor;
                                    dgPltFileList[5, iLoop].Value = dFactor.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
                                }
                                break;

                            case emAnaPltMode.Guinier:
                                dVal = fGetPeakValueToRange(m_arrAnalysisList[iLoop], m_cAnaFrmData.emClass, cRange);

                                if (clsCommonUtil.checkDoubleValueEnable(dVal))
                                {
                                    double dFactor = ptPeak.Y / dVal;
                                    m_arrAnalysisList[iLoop].cShowData.dFactor = dFactor;
                                    dgPltFileList[5, iLoop].Value = dFactor.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
                                }
                                break;
                        }
                    }
                    // True once the standard's peak was usable. Entries whose value failed the
                    // check keep their old factors.
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                retErr = "- " + ex.Message;
                bRet = false;
            }

            return bRet;
        }

        /// <summary>範囲から最頻値を求めてスケール値を求める</summary>
        /// <param name="iStdIdx">スタンダードとする一覧番号</param>
        /// <param name="cRange">スケール検索値 X軸の最小値から最大値</param>
        /// <param name="retErr">詳細エラー </param>
        /// <returns>True:成功</returns>
        private bool fSetFactorToPeakVal(int iStdIdx, clsDblRange cRange, ref string retErr)
        {
            retErr = "";

            bool bRet = false;
            clsAnalysisInfo Std = m_arrAnalysisList[iStdIdx];
            double dStd = Double.NaN;

            try
            {
                // The standard's highest value within cRange. If it is NaN, no factor is changed
                // and false is returned.
                dStd = fGetPeakValueToRange(Std, m_cAnaFrmData.emClass, cRange);

                if (clsCommonUtil.checkDoubleValueEnable(dStd))
                {
                    for (int iLoop = 0; iLoop < m_arrAnalysisList.Count; iLoop++)
                    {
                        // Each entry, the standard included, is searched in the same range. The
                        // standard therefore gets a factor of 1.
                        double dVal = fGetPeakValueToRange(m_arrAnalysisList[iLoop], m_cAnaFrmData.emClass, cRange);

                        if (clsCommonUtil.checkDoubleValueEnable(dVal))
                        {
                            // For example, a standard peak of 1200 against an entry peak of 300
                            // gives a factor of 4, which scales that entry up to the standard's
                            // height.
                            double dFactor = dStd / dVal;
                            m_arrAnalysisList[iLoop].cShowData.dFactor = dFactor;
                            dgPltFileList[5, iLoop].Value = dFactor.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
                        }
                    }
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                retErr = "- " + ex.Message;
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 解析一覧のFactorを全部[1]にする
        /// </summary>
        private void fResetFactorValue()
        {
            for (int iLoop = 0; iLoop < m_arrAnalysisList.Count; iLoop++)
            {
                // The grid column is not written here. fUpdateFactor stores the list and replots.
                m_arrAnalysisList[iLoop].cShowData.dFactor = 1.0;
            }
            fUpdateFactor();
        }

        /// <summary>Factor値を反映する </summary>
        private void fUpdateFactor()
        {
            // The list is stored first, so the replot that follows uses the new factors.
            fSetArrAnalysisListToMem();
            clsGuiUtil.BeginUpdate(chtMain);
            fUpdatePlot();
            clsGuiUtil.EndUpdate(chtMain);
        }

        #endregion 解析データ操作
        #region GUI制御
        /// <summary>
        /// グラフのスケール等の詳細設定画面をモード別に表示する
        /// </summary>
        /// <param name="emSet">子画面の表示モード</param>
        private void fShowSettingForm(emSettingMode emSet)
        {
            // The dialog opens only when fChkDataCount passes.
            if (fChkDataCount() == false)
            {
                return;
            }
            // The defaults come from the current screen state. When earlier settings exist, a
            // clone replaces them, so the dialog edits a copy.
            clsSettingInfo cSetInfo = fSetDefSettingInfo();

            //現在値で表示
            if (m_cSettingInfo != null)
            {
                cSetInfo = m_cSettingInfo.Clone();
            }

            string sXLabel = "";
            // In double-log mode the X label gets a Log prefix and no unit. Otherwise the unit is
            // added to the label.
            if (m_bDoubleLog)
            {
                sXLabel = "Log" + m_sChartLabelX;
            }
            else
            {
                sXLabel = m_sChartLabelX + m_sChartLabelXUnit;
            }
            //子画面を表示
            fmAnaPltSettings frm = new fmAnaPltSettings(this, emSet, cSetInfo, m_arrDataRange, sXLabel, m_bDoubleLog, m_bDebug);
            DialogResult dgRet = frm.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once its result has been read.
            frm.Dispose();

            //OKの場合
            if (dgRet == DialogResult.OK)
            {
                //子画面を親で解析して処理を開始する
                fProcessSetting(emSet);
            }
            GC.Collect();
        }

        /// <summary>
        /// 子画面の表示モードをステータスメッセージに変換する
        /// </summary>
        /// <param name="emSet">子画面の表示モード</param>
        /// <returns></returns>
        private string fGetStatusMsg(emSettingMode emSet)
        {
            // An unknown mode returns an empty string.
            string strRet = "";
            switch (emSet)
            {
                case emSettingMode.Range:
                    strRet = "Drawing...";
                    break;

                case emSettingMode.OutData:
                    strRet = "Outputting...";
                    break;

                case emSettingMode.OutResult:
                    strRet = "Outputting result...";
                    break;

                case emSettingMode.Capture:
                    strRet = "Capturing...";
                    break;

                case emSettingMode.Scale:
                    strRet = "Scaling...";
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// 子画面の設定情報を親が受け取って反映する
        /// </summary>
        /// <param name="emSet">子画面の表示モード</param>
        private void fProcessSetting(emSettingMode emSet)
        {
            bool bRet = false;
            // bOpen decides whether success shows a completion message. The Range mode sets it
            // false, so a successful redraw shows no dialog.
            bool bOpen = true;
            string strErr = "";
            string strChildErr = "";

            try
            {
                switch (emSet)
                {
                    case emSettingMode.Range:
                        bRet = fProcEntryRange(ref strChildErr);
                        bOpen = false;
                        break;

                    case emSettingMode.OutData:
                        bRet = fProcEntryOutput(ref strChildErr);
                        break;

                    case emSettingMode.OutResult:
                        bRet = fProcEntryOutResult(ref strChildErr);
                        break;

                    case emSettingMode.Capture:
                        bRet = fProcEntryCapture(ref strChildErr);
                        break;

                    case emSettingMode.Scale:
                        bRet = fProcEntryScale(ref strChildErr);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception text set here is replaced at the failure branch below, so the
                // message box shows the generic line plus any child error text.
                strErr = ex.Message;
                bRet = false;
            }

            if (bRet)
            {
                if (bOpen)
                {
                    strErr = "The operation is completed.\r\n";
                }
            }
            else
            {
                // Any failure, thrown or returned, gets the same lead line. The child's detail
                // follows when there is any.
                strErr = "The operation was failed.\r\n";
                if (strChildErr.Length > 0)
                {
                    strErr += strChildErr;
                }
            }
            if (strErr.Length > 0)
            {
                // A message box appears only when there is text: on failure, or on success in any
                // mode except Range.
                clsCommonUtil.showMsg(strErr, 0);
            }
        }

        /// <summary>設定されたグラフ描画情報と設定から描画設定をする</summary>
        /// <param name="retErr">詳細エラー retErrCode.dispErr</param>
        /// <returns>True:処理終了</returns>
        private bool fProcEntryRange(ref string retErr)
        {
            retErr = "";

            fSetStatuslbl("Graph settings...");
            // The plot type and marker flag are copied from the settings before drawing, because
            // fDrawPlot reads these fields.
            m_emPltType = m_cSettingInfo.emRngPltType;
            m_bPltMark = m_cSettingInfo.bRngPltMark;

            //プログレスバー表示
            pnlAction_Show(true, 0);
            this.Refresh();

            //プロット更新
            clsGuiUtil.BeginUpdate(chtMain);
            fDrawPlot();
            fDrawGuinierLine();
            // The minimum is set before the maximum, both rounded by set_PLT_SHOW_VAL, and
            // fSetScaleArea then applies them to the axes.
            set_PLT_SHOW_VAL(false, m_cSettingInfo.cRngStart.X, m_cSettingInfo.cRngStart.Y);
            set_PLT_SHOW_VAL(true, m_cSettingInfo.cRngLast.X, m_cSettingInfo.cRngLast.Y);
            fSetScaleArea();
            clsGuiUtil.EndUpdate(chtMain);

            //プログレスバー非表示
            pnlAction_Show(false, 0);
            fSetStatusDone();
            this.Refresh();
            // Always returns true, so a successful range change never shows a message.
            return true;
        }

        /// <summary>
        /// XY値の表示範囲を丸めて格納
        /// </summary>
        /// <param name="bMax"></param>
        /// <param name="dX"></param>
        /// <param name="dY"></param>
        private void set_PLT_SHOW_VAL(bool bMax, double dX, double dY)
        {
            double dXr = 0;
            double dYr = 0;
            if (bMax)
            {
                // Maximum values use getRoundNumeric with a third argument of 1, and minimum
                // values use 2, so the two bounds can be rounded differently at the same digit
                // count.
                dXr = clsCommonUtil.getRoundNumeric(dX, CLS_OUTPUT.DigitRange, 1);
                dYr = clsCommonUtil.getRoundNumeric(dY, CLS_OUTPUT.DigitRange, 1);
                // The rounded values are narrowed to float when stored.
                this.PLT_SHOW_VAL_MAX = new PointF((float)dXr, (float)dYr);
            }
            else
            {
                dXr = clsCommonUtil.getRoundNumeric(dX, CLS_OUTPUT.DigitRange, 2);
                dYr = clsCommonUtil.getRoundNumeric(dY, CLS_OUTPUT.DigitRange, 2);
                this.PLT_SHOW_VAL_MIN = new PointF((float)dXr, (float)dYr);
            }
        }

        /// <summary>Factor値を反映する </summary>
        /// <param name="retErr">詳細エラー retErrCode.dispErr</param>
        /// <returns>True:処理終了</returns>
        private bool fProcEntryScale(ref string retErr)
        {
            retErr = "";

            string strMsg = "Scale ";
            // The status text follows the fit mode in the same way fSetFactorToScale chooses its
            // method. Any other mode shows just "Scale ".
            if (m_cSettingInfo.iSclFitMode == 0)
            {
                strMsg += "peak fitting...";
            }
            else if (m_cSettingInfo.iSclFitMode == 1)
            {
                strMsg += "range fitting...";
            }
            fSetStatuslbl(strMsg);

            //プログレスバー表示
            pnlAction_Show(true, 2);
            this.Refresh();

            //ログ情報
            List<string> arrOut = new List<string>();
            arrOut.Clear();

            // The scale settings are written to the log before the fit runs, so they are recorded
            // even if the fit fails.
            fSetScaleLog(ref arrOut);
            CLS_LOG.Write(arrOut.ToArray(),true);

            bool bRet = false;
            // The fit's error text goes straight back through retErr to fProcessSetting.
            bRet = fSetFactorToScale(ref retErr);

            pnlAction_Show(false, 0);
            fSetStatusDone();
            this.Refresh();

            return bRet;
        }

        /// <summary>選択データの出力フォルダの確認とバックアップ処理</summary>
        /// <param name="retErr">詳細エラー retErrCode.dispErr</param>
        /// <returns>True:処理終了</returns>
        private bool fProcEntryOutput(ref string retErr)
        {
            retErr = "";
            bool bRet = false;

            // fSetOutputData is called before the prompt, because the prompt shows
            // m_cOutput.sPath.
            fSetOutputData();
            string sMsg = "";
            sMsg = "Output the data under the following folder?\r\n\r\n";
            sMsg += "[" + m_cOutput.sPath + "]\r\n";

            // Answering No returns false with an interruption note, which fProcessSetting shows as
            // a failed operation.
            if (clsCommonUtil.showMsg(sMsg, 3) == DialogResult.No)
            {
                retErr = "Processing was interrupted.\r\n";
                return false;
            }

            // The analysis list is passed to fSetArrAnalysisListToDG before output starts.
            fSetArrAnalysisListToDG();

            pnlAction_Show(true, 2);
            fSetStatuslbl("Output analysis data...");
            this.Refresh();

            //ログ情報
            List<string> arrOut = new List<string>();
            arrOut.Clear();

            fSetOutputAnalysisLog(emSettingMode.OutData , ref arrOut);
            CLS_LOG.Write(arrOut.ToArray(),true);

            // The output result becomes the return value, and the progress panel is hidden
            // whatever that result is.
            bRet = fOutputAnalysisPrc();

            pnlAction_Show(false, 0);
            fSetStatusDone();
            this.Refresh();
            return bRet;
        }

        /// <summary>選択データの出力フォルダの確認とバックアップ処理</summary>
        /// <param name="retErr">詳細エラー retErrCode.dispErr</param>
        /// <returns>True:処理終了</returns>
        private bool fProcEntryOutResult(ref string retErr)
        {
            retErr = "";
            bool bRet = false;

            // Uses the same path setup and prompt as the data output.
            fSetOutputData();
            string sMsg = "";
            sMsg = "Output the data under the following folder?\r\n\r\n";
            sMsg += "[" + m_cOutput.sPath + "]\r\n";

            if (clsCommonUtil.showMsg(sMsg, 3) == DialogResult.No)
            {
                retErr = "Processing was interrupted.\r\n";
                return false;
            }

            // There is no call to fSetArrAnalysisListToDG in this flow. The log and output start
            // right after the prompt.
            pnlAction_Show(true, 2);
            fSetStatuslbl("Output guinier result data...");
            this.Refresh();

            //ログ情報
            List<string> arrOut = new List<string>();
            arrOut.Clear();

            fSetOutputAnalysisLog(emSettingMode.OutResult, ref arrOut);
            CLS_LOG.Write(arrOut.ToArray(), true);

            //出力プロセス
            bRet = fOutputGuinierResultPrc();

            pnlAction_Show(false, 0);
            fSetStatusDone();
            this.Refresh();
            return bRet;
        }

        /// <summary>プロット画像の保存</summary>
        /// <param name="retErr">詳細エラー retErrCode.dispErr</param>
        /// <returns>True:処理終了</returns>
        private bool fProcEntryCapture(ref string retErr)
        {
            retErr = "";

            //プログレスバー表示
            pnlAction_Show(true, 2);
            fSetStatuslbl("Output capture image...");
            this.Refresh();

            //ログ情報
            List<string> arrOut = new List<string>();
            arrOut.Clear();
            // The capture settings are logged first, then fCapturePlot runs with the stored file,
            // info flag, margin and size.
            fSetCaptureImageLog(ref arrOut);
            CLS_LOG.Write(arrOut.ToArray(),true);
            //プロット画像保存
            bool bRet = fCapturePlot(m_cSettingInfo.sCapFile, m_cSettingInfo.bCapInfo, m_cSettingInfo.iCapInfoSpace, m_cSettingInfo.iCapImgWidth, m_cSettingInfo.iCapImgHeight, ref retErr);
            //プログレスバー非表示
            pnlAction_Show(false, 0);

            // The status and progress panel are reset whether or not the capture succeeded.
            fSetStatusDone();
            this.Refresh();
            return bRet;
        }

        /// <summary>初期値を画面の現在値を初期とする</summary>
        private clsSettingInfo fSetDefSettingInfo()
        {
            clsSettingInfo retInfo = new clsSettingInfo();

            // X bounds are read as double for the scale range, while Y stays float.
            double dMinX = this.PLT_SHOW_VAL_MIN.X;
            double dMaxX = this.PLT_SHOW_VAL_MAX.X;

            //ラング
            retInfo.cRngStart = new PointF((float)dMinX, this.PLT_SHOW_VAL_MIN.Y);
            retInfo.cRngLast = new PointF((float)dMaxX, this.PLT_SHOW_VAL_MAX.Y);
            retInfo.emRngPltType = SeriesChartType.Line;

            //角度
            retInfo.cSclRange = new clsDblRange(dMinX, dMaxX);

            //出力
            retInfo.sOutPath = "";
            retInfo.bOutIndiv = true;
            retInfo.bOutCollect = false;
            retInfo.sOutCollect = "";

            //Capture
            retInfo.bCapInfo = true;
            retInfo.iCapInfoSpace = 0;
            retInfo.bCapScale = true;
            // The capture size defaults to the chart's current on-screen size.
            retInfo.iCapImgWidth = chtMain.Width;
            retInfo.iCapImgHeight = chtMain.Height;
            // The aspect ratio is height over width. For example, 800 wide and 600 high gives
            // 0.75. A zero width gives infinity, or NaN if the height is also zero.
            retInfo.dCapImgRaito = (double)retInfo.iCapImgHeight / (double)retInfo.iCapImgWidth;
            retInfo.sCapFile = "";

            // The reset range stores the full data range, the same one fSetChartZoomReset
            // restores.
            retInfo.cDefResetRangeStart = new PointF((float)this.PLT_ALL_VAL_MIN.X, this.PLT_ALL_VAL_MIN.Y);
            retInfo.cDefResetRangeLast = new PointF((float)this.PLT_ALL_VAL_MAX.X, this.PLT_ALL_VAL_MAX.Y);
            return retInfo;
        }
        #endregion GUI制御
    }
}

/*
 * Draws the analysis plot (Log, Kratky or Guinier) from a list of clsAnalysisInfo entries, each
 * holding the original data (cOrgData) and a scaled copy (cShowData). fEntryAnaFileList loads .dat
 * files into m_arrAnalysisList. It then assigns colours, fills the file grid and logs the files it
 * added. Grid edits flow back through fSetArrAnalysisListToDG, which recomputes the shown data
 * from original × factor. fUpdatePlot then rebuilds the chart series and the axis ranges. Guinier
 * fit lines are added as extra series whose names end in "_GuiLine", and other code uses that
 * suffix to find or skip them.
 */
#region using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Text.RegularExpressions;
using clsImgAggrPrj;
#endregion

namespace WAngler
{
	#region メインフォーム
	/// <summary>
	/// 解析プロットフォーム画面クラス
	/// </summary>
	public partial class fmAnaPlt : Form
	{
		#region 初期化、終了

		/// <summary>
		/// Y軸に補助目盛を表示する
		/// </summary>
		/// <param name="min"></param>
		/// <param name="max"></param>
		private void fSetChtYLavel(double min, double max)
		{
			//バグ対応
			chtMain.ChartAreas[0].AxisY.CustomLabels.Clear();
			// The custom labels are placed at multiples of the current major grid interval. If the
			// interval is not a usable number, the axis is left with no custom labels.
			double majorInt = chtMain.ChartAreas[0].AxisY.MajorGrid.Interval;

			if(!(clsCommonUtil.checkDoubleValueEnable(majorInt))){
				return;
			}
			CustomLabel lbl = null;
			// The integer casts truncate toward zero. For example, with min 0.3, max 2.1 and an
			// interval of 0.5, iMin is 0 and iMax is 4, giving labels 0, 0.5 … 2.0. Each label
			// spans ±0.25 around its value.
			int iMin = (int)(min/majorInt);
			int iMax = (int)(max/majorInt);

			// The number of decimal places in the label format follows the interval's own decimal
			// place, so an interval of 0.5 formats labels with one decimal.
			int digit = clsCommonUtil.getDecimalPlaceToValue(majorInt);
			digit = Math.Abs(digit);

			string sFormat = clsCommonUtil.getFormatToString(digit);

			for (int i = 0; i <= iMax - iMin; i++)
			{
				double dVal = majorInt * (i + iMin);
				string sVal = "";

				lbl = new CustomLabel();
				sVal = dVal.ToString(sFormat);
				lbl.Text = sVal;
				lbl.FromPosition = dVal - (majorInt / 2);
				lbl.ToPosition = dVal + (majorInt / 2);
				lbl.RowIndex = 0;
				lbl.LabelMark = LabelMarkStyle.None;
				chtMain.ChartAreas[0].AxisY.CustomLabels.Add(lbl);
			}
		}

		/// <summary>
		/// Plot画面を再描画する
		/// </summary>
		public void fUpdatePlot()
		{
			// Shows the busy panel and suspends chart repainting while the series and the scale
			// are rebuilt. Repainting resumes before the final Refresh.
			pnlAction_Show(true, 0);

			//一時的に止め
			clsGuiUtil.BeginUpdate(chtMain);

			fDrawPlot();
			fSetScaleArea();

			clsGuiUtil.EndUpdate(chtMain);

			pnlAction_Show(false, 0);
			Refresh();
		}

		/// <summary>
		/// プロットを描画する
		/// </summary>
		public void fDrawPlot()
		{
			//描画用データを削除
			chtMain.Series.Clear();

			// With no entries the chart is left empty, and the axis bounds and the zoom-reset
			// points are not touched.
			if (m_arrAnalysisList.Count == 0)
			{
				return;
			}

			try
			{
				string sNameX = "";
				// In double-log mode the X title drops the unit and gains a "Log" prefix, matching
				// the dLogFirst values fGetSeriesData plots.
				if(m_bDoubleLog){
					sNameX = "Log" + m_sChartLabelX;
				}else{
					sNameX = m_sChartLabelX + m_sChartLabelXUnit;
				}

				chtMain.ChartAreas[0].AxisX.Title = sNameX;
				chtMain.ChartAreas[0].AxisY.Title = m_sChartLabelY;

				//描画データ取得
				for (int i = 0; i < m_arrAnalysisList.Count; i++)
				{
					if (m_arrAnalysisList[i].bEnable)
					{
						// Disabled entries get no series, but they still take part in
						// fGetDataMinMax below.
						Series series = this.fGetSeriesData(i, m_cAnaFrmData.emClass, m_emPltType, m_bPltMark);
						chtMain.Series.Add(series);
					}
				}
				//軸周りの処理
				double xmin = 0, xmax = 0;
				double ymin = 0, ymax = 0;
				fGetDataMinMax(m_cAnaFrmData.emClass, ref xmin, ref xmax, ref ymin, ref ymax);

				// The minimums and maximums are rounded with different mode arguments (2 and 1) at
				// the configured digit range, so the axis bounds enclose rounded values.
				double xminRound = clsCommonUtil.getRoundNumeric(xmin, CLS_OUTPUT.DigitRange, 2);
				double yminRound = clsCommonUtil.getRoundNumeric(ymin, CLS_OUTPUT.DigitRange, 2);
				double xmaxRound = clsCommonUtil.getRoundNumeric(xmax, CLS_OUTPUT.DigitRange, 1);
				double ymaxRound = clsCommonUtil.getRoundNumeric(ymax, CLS_OUTPUT.DigitRange, 1);


				chtMain.ChartAreas[0].AxisX.Minimum = xminRound;
				chtMain.ChartAreas[0].AxisX.Maximum = xmaxRound;
				chtMain.ChartAreas[0].AxisY.Minimum = yminRound;
				chtMain.ChartAreas[0].AxisY.Maximum = ymaxRound;

				// Setting the crossing to the Y minimum draws the X axis along the bottom edge
				// even when the Y range excludes zero.
				chtMain.ChartAreas[0].AxisY.Crossing = chtMain.ChartAreas[0].AxisY.Minimum;

				//ズーム解除用
				PLT_ALL_VAL_MIN = new PointF((float)xminRound, (float)yminRound);
				// These bounds are the full-data view that a zoom reset returns to.
				PLT_ALL_VAL_MAX = new PointF((float)xmaxRound, (float)ymaxRound);
			}
			catch (Exception ex)
			{
				clsCommonUtil.showMsg(ex.Message, System.Windows.Forms.MessageBoxIcon.None);
			}
		}

		/// <summary>
		/// Guinier線画を描画する
		/// </summary>
		public void fDrawGuinierLine()
		{
			// Any previous fit lines are removed first, so repeated calls do not stack duplicate
			// lines.
			fClearSeriesGuiLine();
			for (int i = 0; i < m_arrAnalysisList.Count; i++)
			{
				clsAnalysisInfo cInfo = m_arrAnalysisList[i];
				clsGuinierResult cRes = cInfo.cGuiResult;
				if (!cInfo.bEnable || cRes == null) continue;

				// ln I = ln I0 - Rg^2 q^2 / 3 over the fitted q^2 range, with the shown data's factor
				Series ser = new Series(cInfo.sFileName + "_GuiLine");
				// iFirst and iLast are treated as 1-based point numbers into the shown data. A
				// straight line needs only these two endpoints.
				foreach (int iPt in new int[] { cRes.iFirst, cRes.iLast })
				{
					double dX = cInfo.cShowData.arrData[iPt - 1].dFirstSq;
					// The fitted I0 is multiplied by the entry's current factor, so the line
					// tracks the scaled data rather than the original data.
					ser.Points.AddXY(dX, Math.Log(cRes.dI0 * cInfo.cShowData.dFactor) - cRes.dRg * cRes.dRg * dX / 3);
				}
				ser.ChartType = SeriesChartType.Line;
				ser.Color = Color.Black;
				ser.BorderWidth = 2;
				chtMain.Series.Add(ser);
			}
		}
		#endregion
		#region グラフ系関数
		private void fClearSeriesGuiLine()
		{
			// The loop walks backwards so that RemoveAt does not shift series that have not been
			// checked yet.
			for (int i = chtMain.Series.Count - 1; 0 <= i; i--)
			{
				string sName = chtMain.Series[i].Name;
				if(Regex.IsMatch(sName, "_GuiLine$")){
					chtMain.Series.RemoveAt(i);
				}				
			}
		}

		/// <summary>
		/// ズーム領域を設定
		/// </summary>
		private void fDrawScaleArea(bool reset = false)
		{
			//ロードなしの条件追加
			if (reset)
			{
				// A reset turns the zoom flag off and restores the full view. Otherwise the scale
				// area is applied and the zoom flag is set.
				PLOT_ZOOM = false;
				fSetChartZoomReset();
				return;
			}

			fSetScaleArea();
			PLOT_ZOOM = true;
		}

		/// <summary>
		/// 軸ラベルを取得
		/// </summary>
		private void fGetChartLabel()
		{
			string sX = "";
			string sY = "";
            string sOutFormat = "";

            //Xのラベルを取得して、置換
            sOutFormat = m_arrAnalysisList[0].sOutputType;

            //単位取得用  
            Regex cReg = new Regex(@"\[.+?\]", RegexOptions.IgnoreCase);
            Match cMat = cReg.Match(sOutFormat);
            string sReplace = "";
            if (cMat.Success) {
            	sReplace = sOutFormat.Replace(cMat.Value, "").Trim();
            	m_sChartLabelXUnit = " " + cMat.Value;
            }

            // Without a bracketed unit, sReplace stays empty and the X label falls back to "Q".
            if(sReplace.Length == 0) {
				sX = "Q";
            }else{
            	sX = sReplace;
            }
            
			switch (m_cAnaFrmData.emClass)
			{
				//Guinier
				case emAnaPltMode.Guinier:
					sX += "^2";
					sY = "LnI";
					break;
				//Log
                case emAnaPltMode.Log:
					sY = "LogI";
					break;
				case emAnaPltMode.Kratky:
					// The Kratky Y label reuses the X name. With X "q" it reads "I * q^2".
					sY = "I * " + sX + "^2";
					break;
				default:
					break;
			}
			m_sChartLabelX = sX;
			m_sChartLabelY = sY;
		}

        /// <summary>
        /// 表示用のシリーズを取得
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="emCls"></param>
        /// <param name="emType"></param>
        /// <param name="bMark"></param>
        /// <returns></returns>
        private Series fGetSeriesData(int idx, emAnaPltMode emCls, SeriesChartType emType, bool bMark)
		{
			#region 変数

			//Series
			Series ser = new Series(m_arrAnalysisList[idx].sFileName); 

			//x
			double dX = 0;
			//y
			double dY = 0;
			#endregion
			#region データ設定
			//データビューを取得
            for (int i = 0; i < m_arrAnalysisList[idx].cShowData.arrData.Count; i++)
			{
				switch (emCls)
				{
					case emAnaPltMode.Log: //Log
						if (!(m_arrAnalysisList[idx].cShowData.arrData[i].dI > 0)) continue;

						if(m_bDoubleLog){
							dX = m_arrAnalysisList[idx].cShowData.arrData[i].dLogFirst;
						}else{
							dX = m_arrAnalysisList[idx].cShowData.arrData[i].dFirst;
						}
						dY = m_arrAnalysisList[idx].cShowData.arrData[i].dLogI;
						if (!clsCommonUtil.checkDoubleValueEnable(dY)) continue;

						ser.Points.AddXY(dX, dY);

						break;
					case emAnaPltMode.Kratky:	//Kratky
						dX = m_arrAnalysisList[idx].cShowData.arrData[i].dFirst;
						dY = m_arrAnalysisList[idx].cShowData.arrData[i].dIQ2;
						// Kratky mode adds every point, including zero and negative intensities,
						// since I·q² needs no logarithm.
						ser.Points.AddXY(dX, dY);
						break;
					case emAnaPltMode.Guinier:	//guinier
						if (!(m_arrAnalysisList[idx].cShowData.arrData[i].dI > 0)) continue;
						dX = m_arrAnalysisList[idx].cShowData.arrData[i].dFirstSq;
						dY = m_arrAnalysisList[idx].cShowData.arrData[i].dLnI;
						if (!clsCommonUtil.checkDoubleValueEnable(dY)) continue;

						ser.Points.AddXY(dX, dY);
						break;
					default:
						break;
				}
			}
			#endregion

			//色設定
			ser.Color = fGetPlotColor(m_arrAnalysisList[idx].iColor);

			//点数が多いと遅いので
			//線で、かつ点数が500より多い場合は高速Line
			//点で、かつ点数が500より多い場合は高速点
			if (m_arrAnalysisList[idx].cShowData.arrData.Count > 500)
			{
#region 点数用		
				if (emType.Equals(SeriesChartType.Line) && !bMark)
				{
					emType = SeriesChartType.FastLine;
				}
				else if (emType.Equals(SeriesChartType.Point))
				{
					emType = SeriesChartType.FastPoint;
				}
#endregion
			}
			ser.ChartType = emType;
			ser.BorderWidth = 2;
			if (bMark){
				ser.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;		
			}else{
				ser.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.None;
			}
			ser.MarkerSize = 6;
			return ser;
		}

		/// <summary>
		/// 色テーブルから色を取得
		/// </summary>
		/// <param name="idx"></param>
		/// <returns></returns>
		public Color fGetPlotColor(int idx)
		{
			Color color = Color.Empty;
			// An index of -1 (a new entry before colours are assigned) yields Color.Empty, which
			// leaves the chart to pick a colour. Otherwise the index wraps around the table. For
			// example, index 13 with 12 colours uses colour 1.
			if (idx != -1)
			{
				//色テーブルから取得
				clsColorInfo cInfo = CLS_COLORTABLE.getColorInfo(idx % CLS_COLORTABLE.m_arrColorIndex.Length);
				//Tableから
				color = Color.FromArgb(cInfo.Alpha, cInfo.R, cInfo.G, cInfo.B);
			}

			return color;
		}

		/// <summary>
		/// チャートのポイントを選択
		/// </summary>
		/// <param name="iPosX"></param>
		/// <param name="iPosY"></param>
		/// <returns></returns>
		private void fGetChtPointData(int iPosX, int iPosY)
		{
			HitTestResult cResult = null;

			#region 初期化変数
			//表示用本体 
			string sFileName = DEF_STR;
			string sPointX = DEF_STR;
			string sPointY = DEF_STR;
			#endregion

			try
			{
				//Chartオブジェクトへのクリック座標を指定して、HitTestを実行する
				cResult = chtMain.HitTest(iPosX, iPosY, true);

				//検出したオブジェクトが頂点ならば、
				if (cResult.ChartElementType == ChartElementType.DataPoint)
				{
					//設定しっていのポイントは除外
					if (Regex.IsMatch(cResult.Series.Name, "_GuiLine$"))
					{
						return;
					}
					//選択されたポイント番号を取得
					int iPointIndex = cResult.PointIndex;
					//検出オブジェクトからポイントを検出する
					DataPoint selectPoint = cResult.Series.Points[iPointIndex];

					//インスタンス取得
					sFileName = cResult.Series.Name;
					sPointX = selectPoint.XValue.ToString();
					sPointY = selectPoint.YValues[0].ToString();
				}
			}
			catch (Exception ex)
			{
				clsCommonUtil.showMsg(ex.Message, System.Windows.Forms.MessageBoxIcon.None);
			}
			finally
			{
				cResult = null;
			}

            // A click on anything other than a data point, or an exception, shows the DEF_STR
            // defaults.
            lblPltFile.Text = sFileName;
            lblPltX.Text = sPointX;
            lblPltY.Text = sPointY;
        }


		#endregion
		#region 解析系関数
		/// <summary>
		/// dat拡張子かチェック
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		private bool fChkEntryDat(string file, ref string retErr)
		{
			retErr = "";
			bool bRet = true;

			// Only the first configured save extension is accepted. A mismatch appends a two-line
			// message naming the file and rejects it.
			if(!(clsCommonUtil.getFileExtension(file).Equals(CLS_SETUP.SAVE_FILE_EXTENSION[0]))){
				retErr += " - Not a dat file.\r\n";
				retErr += "  [" + file + "]\r\n";
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// 解析用ファイルリストを集めて、画面に登録
		/// </summary>
		/// <param name="arrFile"></param>
		private void fEntryAnaFileList(string[] arrFile)
		{
			string	sTmp		= "";
			bool	bGuiInc		= false;
			int		iProcCount	= 0;
			List<string> arrIncSample = new List<string>();
			arrIncSample.Clear();

			#region 処理
			List<string> arrSortedFile = new List<string>();
			// The files are sorted first, so entries are added and numbered in sorted order. A
			// sort failure shows its message and loads nothing.
			if(!clsCommonUtil.sortList(arrFile, ref arrSortedFile, ref sTmp)){
				clsCommonUtil.showMsg(sTmp, System.Windows.Forms.MessageBoxIcon.None);
				return;
			}

			//進捗バー
			fSetStatuslbl("dat file loading...");
			tsProgress_Set(arrSortedFile.Count, 0);
			tsProgress_Visible(true);
                        
			foreach (string sFile in arrSortedFile.ToArray())
			{						
				//maxを超える場合は読み込まないように
				if(m_arrAnalysisList.Count >= CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AnalysisMaxPlot){
					sTmp = "- The number of the selected file exceeds the maximum value.(MAX: " + CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AnalysisMaxPlot.ToString() + ")\r\n";
					break;
				}

				sTmp = "";
				if(!(fChkEntryDat(sFile, ref sTmp))){
					iProcCount++;
					tsProgress_Update(iProcCount);
					continue;
				}

				clsAnalysisInfo cAnaInfo = new clsAnalysisInfo();
				//ファイル名は共通化するが、fmでの配置は考える
				cAnaInfo.bEnable = true;
				cAnaInfo.sFileName = sFile;
				cAnaInfo.cOrgData.dFactor = 1;
				cAnaInfo.cOrgData.dConc = 1;

				//ファイル読み込みチェック
				bool bFileLoad = false;
				sTmp = "";
				// Delimiters are tried in order: tab, double space, single space, comma. The first
				// one that loads and yields at least one row wins, and a later attempt runs only
				// when the earlier one loaded zero rows.
				if (clsDatUtil.loadDatLnAnalysisToSAngler(sFile, "\t", m_cAnaFrmData.emClass, ref cAnaInfo, ref sTmp))
				{
					if (cAnaInfo.cOrgData.arrData.Count > 0)
					{
						bFileLoad = true;
					}
					else
					{
						//***.dat形式が失敗っぽい
						sTmp = "";
						if (clsDatUtil.loadDatLnAnalysisToSAngler(sFile, "  ", m_cAnaFrmData.emClass, ref cAnaInfo, ref sTmp))
						{
							if (cAnaInfo.cOrgData.arrData.Count > 0)
							{
								bFileLoad = true;
							}
							else
							{
								//***.dat形式が失敗っぽい
								sTmp = "";
								if (clsDatUtil.loadDatLnAnalysisToSAngler(sFile, " ", m_cAnaFrmData.emClass, ref cAnaInfo, ref sTmp))
								{
									if (cAnaInfo.cOrgData.arrData.Count > 0)
									{
										bFileLoad = true;
									}
									else
									{
										//***.dat形式が失敗っぽい
										sTmp = "";
										if (clsDatUtil.loadDatLnAnalysisToSAngler(sFile, ",", m_cAnaFrmData.emClass, ref cAnaInfo, ref sTmp))
										{
                                            if (cAnaInfo.cOrgData.arrData.Count > 0) bFileLoad = true;
										}
									}
								}
							}
						}
					}
				}

				if (bFileLoad)
				{					
					cAnaInfo.emClass = m_cAnaFrmData.emClass;

					//1つめ なら
					if(m_arrAnalysisList.Count == 0){
						// The first file loaded into an empty list becomes the standard entry.
						cAnaInfo.bStd = true;
					}

					// The file name is appended to the form info's file list before the duplicate
					// check runs.
					CLS_ANAPLT.addFileToFrmInfo(cAnaInfo.sFileName, ref m_cAnaFrmData);

					#region dup チェック関連
					int idx = 0;
					// A file already in the list, matched by exact path, is replaced in place. It
					// keeps its ID and standard flag, so grid rows and the standard choice survive
					// a reload.
					if (fChkDuplicateData(sFile, ref idx))
					{
						cAnaInfo.sId = m_arrAnalysisList[idx].sId;
						cAnaInfo.bStd = m_arrAnalysisList[idx].bStd;
						m_arrAnalysisList.RemoveAt(idx);
						m_arrAnalysisList.Insert(idx, cAnaInfo);
					}
					else
					{
						// A new entry's ID is its two-digit position, so the third entry gets
						// "02". Its colour stays -1 until the colour table is rebuilt below.
						cAnaInfo.sId = m_arrAnalysisList.Count.ToString("00");
						cAnaInfo.iColor = -1;
						m_arrAnalysisList.Add(cAnaInfo);
					}
#endregion					
                    bGuiInc = true;
					arrIncSample.Add(cAnaInfo.sFileName);
				}
				else
				{
					// A file that failed in all four formats reports its error straight away, in
					// addition to the summary after the loop.
					clsCommonUtil.showMsg(sTmp, System.Windows.Forms.MessageBoxIcon.None);
				}
				iProcCount++;
				tsProgress_Update(iProcCount);
			}

            //x範囲を更新
            fUpdateDataRange();

			#region 後処理
			tsProgress_Update(tsProgress.Maximum);
			tsProgress_Visible(false);
			fSetStatusDone();
			// sTmp holds whatever the last iteration left, such as the limit message, so the
			// summary shows at most that one message.
			if (sTmp.Length > 0)
			{
				sTmp = "File load was failed.\r\n\r\n" + sTmp;
				clsCommonUtil.showMsg(sTmp, System.Windows.Forms.MessageBoxIcon.None);
			}

			if (bGuiInc)
			{
				//一応、更新
				if (m_cAnaFrmData.emClass.Equals(emAnaPltMode.Guinier))
				{
					//Guinier用
                    #region DispSAngle
                    //スライドバーの値から
                    pnlGuiResult_SetDataAll(sbvGuiResult.Value);
#endregion
					sbvGuiResult_SetMaximum();
				}

				CLS_ANAPLT.updateArrAnaListInfo(m_cAnaFrmData);

                FORM_MAIN.fUpdateAnaPltList();

				//色合いのバグ対応
				clsColorInfo cClRed = new clsColorInfo(255, 238, 0, 0);
				// The colour table is sized to the number of names in the form info's file list.
				// Every entry then gets its position modulo the table length as its colour index.
				CLS_COLORTABLE.createColorTable(m_cAnaFrmData.arrFile.Count,
					0, cClRed, null, null, null, emColorTableMode.CR_YG_BV_CM, false, false);

				for(int i = 0; i < m_arrAnalysisList.Count; i++){
					m_arrAnalysisList[i].iColor = i % CLS_COLORTABLE.m_arrColorIndex.Length;
				}

				// The change handler is detached while the grid is filled, so filling cells does
				// not run the edit logic.
				dgPltFileList.CellValueChanged -= new DataGridViewCellEventHandler(dgPltFileList_CellValueChanged);
				//データグリッドへのセット
				dgPltFileList_Set();
				dgPltFileList.CellValueChanged += new DataGridViewCellEventHandler(dgPltFileList_CellValueChanged);
								
				//ログ
				List<string> arrLog = new List<string>();
				arrLog.Clear();
				this.fSetAddFileLog(arrIncSample, ref arrLog);
				CLS_LOG.Write(arrLog.ToArray(),true);
			}
			#endregion
			#endregion
		}

        /// <summary>
        /// x範囲設定(比較用)
        /// </summary>
        private void fUpdateDataRange()
        {
            // Collects every distinct X value (q² in Guinier mode, q otherwise) from the original
            // data of all entries and sorts them ascending. Equality is exact, so values differing
            // in the last bit count as distinct.
            m_arrDataRange = null;

            List<double> arrRetRange = new List<double>();
            arrRetRange.Clear();
            for (int i = 0; i < m_arrAnalysisList.Count; i++)
            {
                for (int j = 0; j < m_arrAnalysisList[i].cOrgData.arrData.Count; j++)
                {
					// In any other mode dMax stays 0, so a single 0 is collected.
					double dMax = 0;
					if (m_cAnaFrmData.emClass.Equals(emAnaPltMode.Guinier))
					{
						dMax = m_arrAnalysisList[i].cOrgData.arrData[j].dFirstSq;
					}
					else if (m_cAnaFrmData.emClass.Equals(emAnaPltMode.Log) || m_cAnaFrmData.emClass.Equals(emAnaPltMode.Kratky))
					{
						dMax = m_arrAnalysisList[i].cOrgData.arrData[j].dFirst;
					}

					int k = 0;
					for (; k < arrRetRange.Count; k++)
					{
						if (arrRetRange[k] == dMax) break;
					}
					if (k >= arrRetRange.Count)
					{
						arrRetRange.Add(dMax);
					}
                }
            }

            m_arrDataRange = new double[arrRetRange.Count];
            m_arrDataRange = arrRetRange.ToArray();
            Array.Sort(m_arrDataRange);
        }
		#endregion
       
		
		#region Form操作関連
		/// <summary>
		/// データ数
		/// </summary>
		/// <returns></returns>
		private bool fChkDataCount()
		{
			// Returns true when at least one entry is enabled, and false for an empty list or when
			// all entries are disabled.
			bool bRet = false;
			//なかったら終わり
			if(m_arrAnalysisList.Count == 0){
				bRet = false;
			}

			//有効なしの判定
			for(int i = 0; i < m_arrAnalysisList.Count; i++){
				if(m_arrAnalysisList[i].bEnable){
					bRet = true;
					break;
				}
			}

			return bRet;
		}

		/// <summary>
		/// 有効なのデータ数
		/// </summary>
		/// <returns></returns>
		private int fGetDataCount()
		{
			// Counts enabled entries only; 0 for an empty list.
			int iCount = 0;

			if(m_arrAnalysisList.Count > 0){
				for(int i = 0; i < m_arrAnalysisList.Count; i++){
					if(m_arrAnalysisList[i].bEnable){
						iCount++;
					}
				}
			}
				
			return iCount;
		}
		
		/// <summary>
		/// プロットの一時非表示ボタンのメッセージを作る
		/// </summary>
		/// <returns></returns>
		private string fGetMsgOnttpBtn()
		{
			string sMsg = "";
			// The tooltip text describes the action the button will take, based on whether the
			// right-hand panel is shown.
			if(m_bShowRight){
				sMsg = "Hide the information";
			}else{
				sMsg = "Display the information";
			}

			return sMsg;
		}
		#endregion

        

		#region 小粒共通(->form_ana.cs_関連)
		/// <summary>
		/// リストにて重複チェック
		/// </summary>
		/// <param name="sFile"></param>
		/// <param name="retIndex"></param>
		/// <returns></returns>
		private bool fChkDuplicateData(string sFile, ref int retIndex)
		{
			bool bRet = false;
			// retIndex is 0 when nothing matches, so callers must test the return value before
			// using the index. The comparison is exact and case-sensitive on the stored path.
			retIndex = 0;
			for(int i = 0; i < m_arrAnalysisList.Count; i++){
				if(sFile.Equals(m_arrAnalysisList[i].sFileName)){
					bRet = true;
					retIndex = i;
					break;
				}
			}

			return bRet;
		}
		/// <summary>
		/// 色選択　サンプル用Bitmap取得
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		private Bitmap fGetSampleBmp(int color)
		{
			Color cPlotColor = Color.Empty;
			cPlotColor = fGetPlotColor(color);

			//元のImage作成
			Bitmap cSample = new Bitmap(15, 10);
			//サンプルと同じくらいのRect
			using (System.Drawing.Graphics cg = System.Drawing.Graphics.FromImage(cSample))
			{
				//Brush
				using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(cPlotColor))
				{
					cg.FillRectangle(new System.Drawing.SolidBrush(Color.White), 0, 0, 15, 10);
					cg.FillRectangle(brush, 1, 1, 13, 8);
				}
			}
			return cSample;
		}

		/// <summary>
		/// dgPltFileListにて、CheckStdのあるIndex取得
		/// </summary>
		private int fGetStdIdxToDgPltFileList()
		{
			// Returns the first entry that is both enabled and marked standard. It returns -1 when
			// there is none or when no entry is enabled.
			int iRetIdx = -1;

			//なかったら終わり
			if(fChkDataCount()){
				//有効なしの判定
				for(int i = 0; i < m_arrAnalysisList.Count; i++){
					if(m_arrAnalysisList[i].bEnable && m_arrAnalysisList[i].bStd){
						iRetIdx = i;
						break;
					}
				}
			}

			return iRetIdx;
		}

		/// <summary>
		/// Rgが範囲外にならないSquare範囲を取得
		/// </summary>
		/// <param name="cAna"></param>
		/// <param name="cRangeXSq"></param>
		/// <param name="dRg"></param>
		/// <param name="retLimit"></param>
		/// <returns></returns>
		private bool fGetSRgLimit(clsAnalysisInfo cAna, clsDblRange cRangeXSq, double dRg, ref clsDblRange retLimit)
		{
			bool bRet = false;

			retLimit = new clsDblRange(Double.NaN, Double.NaN);

			//とりあえずNaN設定
			double min = Double.NaN;
			double max = Double.NaN;

			//両端を含む
			double maxPlus = Double.NaN;
			double minMinus = Double.NaN;

			//Indexから範囲を取得
			clsDblRange cIndex = new clsDblRange(Double.NaN, Double.NaN);
			// The q² range is first mapped to a point index range in the original data. A NaN at
			// either end means no points fall in the range, and the result stays NaN with false.
			cAna.cOrgData.getIndexRangeToAxisXSqRange(cRangeXSq, ref cIndex);			

			if(!(clsCommonUtil.checkDoubleValueEnable(cIndex.Min)) || !(clsCommonUtil.checkDoubleValueEnable(cIndex.Max))){
				bRet = false;
			}else{
				min = cAna.cOrgData.arrData[(int)cIndex.Min].dFirst;
				max = cAna.cOrgData.arrData[(int)cIndex.Max].dFirst;

				// The result is (q_min·Rg, q_max·Rg) using the q at the first and last points. For
				// example, Rg 20 with q from 0.01 to 0.065 gives 0.2 to 1.3.
				maxPlus = min * dRg;
				minMinus = max * dRg;

				retLimit = new clsDblRange(maxPlus, minMinus);
				bRet = true;
			}

			return bRet;
		}

		/// <summary>
		/// 引数以外Stdはfalse
		/// </summary>
		/// <param name="idx"></param>
		private void fSetBaseArrList(int idx)
		{
			for(int i = 0; i < m_arrAnalysisList.Count; i++){
				// Exactly one entry is marked standard when idx is in range. An out-of-range idx
				// clears the flag on every entry.
				if(i == idx){
					m_arrAnalysisList[i].bStd = true;
				}else{
					m_arrAnalysisList[i].bStd = false;
				}
			}
		}
		/// <summary>
		/// アナリシス情報を更新(conc.係数、補正など)
		/// </summary>
		/// <param name="retAna"></param>
		private void fUpdateAnaShowData(ref clsAnalysisInfo retAna)
		{
			double calLogMax = double.NaN;
			double calLogMin = double.NaN;
			double calIQMax = double.NaN;
			double calIQMin = double.NaN;
			double calLnMax = double.NaN;
			double calLnMin = double.NaN;

			for(int i = 0; i < retAna.cShowData.arrData.Count; i++){
				stAnalysisData calData = retAna.cShowData.arrData[i];
				calData.dLogI = double.NaN;
				calData.dLogSigma = double.NaN;
				calData.dLnI = double.NaN;
				calData.dLnSigma = double.NaN;

				calData.dI		= retAna.cOrgData.arrData[i].dI * retAna.cShowData.dFactor;
				calData.dSigma	= retAna.cOrgData.arrData[i].dSigma * retAna.cShowData.dFactor;
				calData.dIQ2		= retAna.cOrgData.arrData[i].dIQ2 * retAna.cShowData.dFactor;
				calData.dIQ2Sigma	= retAna.cOrgData.arrData[i].dIQ2Sigma * retAna.cShowData.dFactor;

				//Log
				if(calData.dI > 0){
					calData.dLogI = Math.Log10(calData.dI);
					calData.dLnI = Math.Log(calData.dI);
					
					// NaN seeds are replaced by the first usable value before the comparisons run,
					// because comparisons with NaN are always false.
					if(!clsCommonUtil.checkDoubleValueEnable(calLogMax)){
						calLogMax = calData.dLogI;
					}

					if(!clsCommonUtil.checkDoubleValueEnable(calLogMin)){
						calLogMin = calData.dLogI;
					}

					if(calLogMax < calData.dLogI){
						calLogMax = calData.dLogI;
					}

					if(calLogMin > calData.dLogI){
						calLogMin = calData.dLogI;
					}

					if(!clsCommonUtil.checkDoubleValueEnable(calLnMax)){
						calLnMax = calData.dLnI;
					}

					if(!clsCommonUtil.checkDoubleValueEnable(calLnMin)){
						calLnMin = calData.dLnI;
					}

					if(calLnMax < calData.dLnI){
						calLnMax = calData.dLnI;
					}

					if(calLnMin > calData.dLnI){
						calLnMin = calData.dLnI;
					}
				}

				// The errors are propagated rather than logged: ln error = σ/I and log10 error =
				// σ/(I·ln10). For example, I 100 and σ 5 give 0.05 and about 0.0217.
				if(calData.dSigma > 0 && calData.dI > 0){
					calData.dLogSigma = calData.dSigma / (calData.dI * Math.Log(10));
					calData.dLnSigma = calData.dSigma / calData.dI;
				}

				// The modified element is written back at the same position so that the list holds
				// the recomputed values.
				retAna.cShowData.arrData.RemoveAt(i);
				retAna.cShowData.arrData.Insert(i, calData);
			}

			if(clsCommonUtil.checkDoubleValueEnable(calLogMin)){
				retAna.cShowData.cLogMaxMin.Min = calLogMin;
			}

			if(clsCommonUtil.checkDoubleValueEnable(calLogMax)){
				retAna.cShowData.cLogMaxMin.Max = calLogMax;
			}

			if(clsCommonUtil.checkDoubleValueEnable(calIQMin)){
				retAna.cShowData.cIQ2MaxMin.Min = calIQMin;
			}

			if(clsCommonUtil.checkDoubleValueEnable(calIQMax)){
				retAna.cShowData.cIQ2MaxMin.Max = calIQMax;
			}

			if(clsCommonUtil.checkDoubleValueEnable(calLnMin)){
				retAna.cShowData.cLnMaxMin.Min = calLnMin;
			}

			if(clsCommonUtil.checkDoubleValueEnable(calLnMax)){
				retAna.cShowData.cLnMaxMin.Max = calLnMax;
			}
		}

		/// <summary>
		/// DataGridViewの変数をArrAnalysisListに渡す
		/// 主にファイルを更新するたびに更新する
		/// </summary>
		private void fSetArrAnalysisListToDG()
		{
			// Reads the grid into the list. Column 1 is the ID, 0 the enable check, 7 the
			// concentration and 5 the factor. An empty or unmatched ID stops the whole pass,
			// leaving later rows unsynced.
			for(int i = 0; i < dgPltFileList.Rows.Count; i++){
				clsAnalysisInfo cArrAna = null;

				string sFileId = dgPltFileList[1, i].Value.ToString();
				
				if(sFileId.Length == 0){
					Console.WriteLine("Func: [fSetArrAnalysisListToDG] Err: ID None.");
					return;
				}

				for(int j = 0; j < m_arrAnalysisList.Count; j++){
					if(sFileId.Equals(m_arrAnalysisList[j].sId)){
						cArrAna = m_arrAnalysisList[j];
						break;
					}
				}

				if(cArrAna == null){
					Console.WriteLine("Func: [fSetArrAnalysisListToDG] Err: Data None.");
					return;
				}

				cArrAna.bEnable = (bool)dgPltFileList[0, i].Value;

				//Concの設定
				double d = 0;
				// Unparsable text leaves the stored concentration unchanged.
				if(double.TryParse(dgPltFileList[7, i].Value.ToString(), out d)){
					cArrAna.cShowData.dConc = d;
				}

				d = 0;
				// The shown data is recomputed only when the factor cell parses. A
				// concentration-only change does not rescale here.
				if(double.TryParse(dgPltFileList[5, i].Value.ToString(), out d)){
					cArrAna.cShowData.dFactor = d;
					fUpdateAnaShowData(ref cArrAna);
				}

				// The matched entry is written back at the row's position, so grid rows are
				// expected to be in the same order as the list.
				m_arrAnalysisList.RemoveAt(i);
				m_arrAnalysisList.Insert(i, cArrAna);
			}
		}

		/// <summary>
		/// ArrAnalysisListの変数をDataGridViewに渡す
		/// </summary>
		private void fSetArrAnalysisListToMem()
		{
			// Cells written here must not fire the check-column handler (Mono raises
			// CellValueChanged for an equal value too), which would read back the old factor.
			m_bInsert = true;
			// Writes each entry's enable flag, concentration and factor into the grid row with the
			// same ID. Numbers are formatted to the configured digit count. The shown data is
			// recomputed for every entry whether or not a row matched.
			for(int i = 0; i < m_arrAnalysisList.Count; i++){
				clsAnalysisInfo cArrAna = m_arrAnalysisList[i];
				for(int j = 0; j < dgPltFileList.Rows.Count; j++){
					string sFileId = dgPltFileList[1, j].Value.ToString();
					
					if(sFileId.Length == 0){
						Console.WriteLine("Func: [fSetArrAnalysisListToMem] Err: ID None. ");
						return;
					}

					if(sFileId.Equals(cArrAna.sId)){
						dgPltFileList[0, j].Value = cArrAna.bEnable;
						dgPltFileList[7, j].Value = cArrAna.cShowData.dConc.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
						dgPltFileList[5, j].Value = cArrAna.cShowData.dFactor.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
						break;
					}
				}
				fUpdateAnaShowData(ref cArrAna);
				m_arrAnalysisList.RemoveAt(i);
				m_arrAnalysisList.Insert(i, cArrAna);
			}
			m_bInsert = false;
		}
		#endregion
		#region 解析関連
		/// <summary>
		/// 呼び出し元から固定値を引き渡す
		/// </summary>
		private void fSetConcArrGuiResultData()
		{
			foreach (clsAnalysisInfo cInfo in m_arrAnalysisList)
			{
				if (cInfo.cGuiResult != null)
				{
					// I0 is divided by the shown concentration. For example, I0 12 at
					// concentration 3 gives 4. Entries without a Guinier result are skipped.
					cInfo.cGuiResult.dI0PerC = cInfo.cGuiResult.dI0 / cInfo.cShowData.dConc;
				}
			}
		}
		#endregion
		#region フォルダ選択
		/// <summary>
		/// ファイル選択ダイアログ
		/// </summary>
		/// <param name="filter"></param>
		/// <param name="path"></param>
		/// <param name="multi"></param>
		/// <param name="retFiles"></param>
		/// <returns></returns>
		private bool fSelectFile(string filter, string path, bool multi, ref string[] retFiles)
		{
			bool bRet = false;

			// retFiles is assigned only on OK, so on cancel or error the caller's array is left as
			// it was.
			OpenFileDialog dlgOpen = new OpenFileDialog();

			try
			{
				dlgOpen.Filter = filter;
				dlgOpen.Title = "select the file.";

				//複数
				dlgOpen.Multiselect = multi;

				//ディフォルトフォルダ
				if (path.Length > 0)
				{
					// An empty path leaves the dialog's default starting folder.
					dlgOpen.InitialDirectory = path;
				}

				//存在チェック
				dlgOpen.CheckFileExists = true;
				dlgOpen.CheckPathExists = true;

				if (dlgOpen.ShowDialog() == DialogResult.OK)
				{
					//選択した
					bRet = true;
					retFiles = dlgOpen.FileNames;
				}
			}
			catch (Exception ex)
			{
				clsCommonUtil.showMsg(ex.Message, System.Windows.Forms.MessageBoxIcon.None);
			}
			finally
			{
				//メモリを空ける
				if (dlgOpen != null)
				{
					// The dialog is disposed and collection is forced after every use, whether or
					// not a file was chosen.
					dlgOpen.Dispose();
					dlgOpen = null;

					//ガーベジ コレクターを明示的に呼び出して、破棄用ファイナライザーが呼び出された破棄可能なオブジェクトを解放
					GC.Collect();
				}
			}

			return bRet;
		}

		/// <summary>
		/// フォルダ選択ダイアログ
		/// </summary>
		/// <param name="title"></param>
		/// <param name="defDir"></param>
		/// <param name="retPath"></param>
		/// <returns></returns>
		private bool fSelectFolder(string title, string defDir, ref string retPath)
		{
			retPath = "";
			bool bRet = false;

			FolderBrowserDialog Fbd = new FolderBrowserDialog();
			// retPath is cleared up front, so a cancelled dialog returns an empty path and false.
			Fbd.SelectedPath = defDir;
			Fbd.Description = title;
			Fbd.ShowNewFolderButton = true;

			if (Fbd.ShowDialog() == DialogResult.OK)
			{
				//フォルダ
				retPath = Fbd.SelectedPath;
				bRet = true;
			}

			//メモリを空ける
			Fbd.Dispose();
			Fbd = null;
			//ガーベジ コレクターを明示的に呼び出して、破棄用ファイナライザーが呼び出された破棄可能なオブジェクトを解放
			GC.Collect();

			return bRet;
		}
		#endregion

		#region 共通
		private Bitmap fCreatCaptureInfo()
		{
			Bitmap cBmp = null;

			// The hidden grid is made visible only long enough to fill it and render it.
			// Repainting is suspended around the change and the grid is hidden again afterwards.
			clsGuiUtil.BeginUpdate(dgPltHideList);

			dgPltHideList.Visible = true;
			dgPltHideList.Enabled = true;

			dgPltHideList_Set();
			clsGuiUtil.dgv_ClearSelection(dgPltHideList);

			int iWidth = 0;
			int iHeight = 0;
			// The bitmap size is the sum of the visible column widths by the header height plus
			// every row height. Three and two pixels are added for the border, so nothing is
			// clipped.
			for (int i = 0; i < dgPltHideList.Columns.Count; i++)
			{
				if(dgPltHideList.Columns[i].Visible){
					iWidth += dgPltHideList.Columns[i].Width;
				}
			}
			
			iHeight = dgPltHideList.ColumnHeadersHeight;
			for (int i = 0; i < dgPltHideList.Rows.Count; i++)
			{
				iHeight += dgPltHideList.Rows[i].Height;
			}

			//borderの分
			iWidth += 3;
			iHeight += 2;
			
			dgPltHideList.Width = iWidth;
			dgPltHideList.Height = iHeight;

			//Bitmap作成
			cBmp = new Bitmap(iWidth, iHeight);
			//描画
			dgPltHideList.DrawToBitmap(cBmp, new Rectangle(0, 0, iWidth, iHeight));
			//戻す
			dgPltHideList.Visible = false;
			dgPltHideList.Enabled = false;

			clsGuiUtil.EndUpdate(dgPltHideList);

			// The caller owns the returned bitmap and must dispose of it.
			return cBmp;
		}
		#endregion
	}
	#endregion
}

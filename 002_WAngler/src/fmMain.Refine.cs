/*
 * Refines the calibration geometry (beam center, wavelength, detector distance and tilts) on a
 * BackgroundWorker, starting from BEFORE_CALI_PARAM. fRefCalibrationParam first gets the measured
 * survey points for each calibrant ring. It then runs up to five passes, and each pass does the
 * following: rebuild the theory circles, count the enabled points with fGetDataEnabledNum and
 * fChkDataEnableNum, move the center with fRefineCenter, refine wavelength and distance ring by
 * ring, and optionally refine the tilts. Each pass is accepted or rejected with
 * fCompareDispersion, and fGetCalMatch gives it a match score. ARR_REFINE_CALI_D, the circles in
 * cRef and arrTempParam all share one ring index, and the ring enable flags are rewritten as the
 * passes run. The result goes to AFTER_CALI_PARAM and ARR_PARAM_HISTORY. The smaller helpers map
 * grid rows to file categories, count the active processes in the range list and build the sample
 * category list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using clsImgAggrPrj;

namespace WAngler
{
	public partial class fmMain : clsInvisibleForm
	{
		#region << 校正関数 >>

		/// <summary>
		/// 校正用データ調査
		/// </summary>
		/// <param name="arrParam"></param>
		/// <returns></returns>
		private Boolean fChkDataEnableNum(List<stCalibrationParam> arrParam)
		{
			// Returns true as soon as any entry has at least one enabled point. An empty list, or
			// one where every count is zero, gives false.
			Boolean bRet = false;
			for (Int32 i = 0; i < arrParam.Count; i++)
			{
				if (arrParam[i].iEnableDataNum > 0)
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}

		/// <summary>
		/// 校正用データ取得
		/// </summary>
		/// <param name="cRef"></param>
		/// <param name="retArrParam"></param>
		private void fGetDataEnabledNum(clsRefineCalibration cRef, ref List<stCalibrationParam> retArrParam)
		{
			// Builds one entry per ring, matched by its d value. A matching entry found in the
			// list is updated in place; if none is found, a new entry is appended.
			for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
			{
				stCalibrationParam st;
				st = new stCalibrationParam();
				Int32 p = 0;
				// When no entry matches, p ends equal to Count, and the checks below use that to
				// tell a new entry from an existing one.
				for (p = 0; p < retArrParam.Count; p++)
				{
					if (ARR_REFINE_CALI_D[j].d == retArrParam[p].dD)
					{
						st = retArrParam[p];
						break;
					}
				}
				// A new entry gets only d and n from the ring. Its center, wavelength, distance
				// and tilts keep their default values.
				if (p >= retArrParam.Count)
				{
					st.dD = ARR_REFINE_CALI_D[j].d;
					st.iN = ARR_REFINE_CALI_D[j].n;
				}

				//データカウント
				var cCali = cRef.getCalibrationCircle(j);
				// Only the enabled-point count is refreshed. Wavelength, distance, center and
				// tilts already held in a matched entry are kept, so the caller can call this
				// again after moving the center.
				Int32 iD = cCali.GetEnableDataNum();
				st.iEnableDataNum = iD;
				// The Count == 0 test is already covered by p >= Count, because p is 0 when the
				// list is empty.
				if (retArrParam.Count == 0|| p >= retArrParam.Count)
				{
					retArrParam.Add(st);
				}
				else if (p < retArrParam.Count)
				{
					// Writes the updated copy back at index p, so the entry keeps its position in
					// ring order.
					retArrParam.RemoveAt(p);
					retArrParam.Insert(p, st);
				}

			}

		}

		/// <summary>
		/// フィッティングマッチング値取得
		/// </summary>
		/// <param name="stCondition"></param>
		/// <param name="cRef"></param>
		/// <param name="lImgWidth"></param>
		/// <param name="lImgHeight"></param>
		/// <returns></returns>
		private Double fGetCalMatch(stCalibrationParam stCondition, clsRefineCalibration cRef, Int64 lImgWidth, Int64 lImgHeight)
		{
			Double dRet = 0.0;
			Int32 iAllNum = 0;
			Int32 iMatchNum = 0;

			// Reconfigures every ring's circle to the candidate parameters before comparing its
			// points. The distance is scaled by 10^7, as everywhere else in this file.
			for (Int32 i = 0; i < ARR_REFINE_CALI_D.Count; i++)
			{
				clsCalibrationCircle cCali = cRef.getCalibrationCircle(i);
				cCali.Center = new PointF((Single)stCondition.pfCenter.X, (Single)stCondition.pfCenter.Y);
				cCali.Distance = stCondition.dDistance * Math.Pow(10, 7);
				cCali.Wavelength = stCondition.dWaveLength;
				// The sequence SetTwoTheta, SetDefRadius, then SetTilts is the same one used
				// wherever this file reconfigures a circle.
				cCali.SetTwoTheta();
				cCali.SetDefRadius();
				cCali.SetTilts(stCondition.dHorizontal, stCondition.dVertical);
				for (Int32 j = 0; j < cCali.Count; j++)
				{
					stCalibrationPoint stSur = cCali.GetSurveyPoint(j);
					stCalibrationPoint stThe = cCali.GetTheoryPoint(j);

					// A point pair counts only when both the survey and theory positions lie
					// inside [0, width) by [0, height) and both points are enabled.
					if (stSur.pfPos.X >= 0 && stSur.pfPos.X < lImgWidth
						&& stSur.pfPos.Y >= 0 && stSur.pfPos.Y < lImgHeight
						&& stThe.pfPos.X >= 0 && stThe.pfPos.X < lImgWidth
						&& stThe.pfPos.Y >= 0 && stThe.pfPos.Y < lImgHeight
						&& stSur.bEnable && stThe.bEnable)
					{
						Double dLen = clsSettingUtil.getDistance2Point(stSur.pfPos, stThe.pfPos);
						// A pair matches when getDistance2Point returns at most 1.5. For example,
						// 24 matches among 30 counted pairs gives a score of 0.8.
						if (dLen <= 1.5)
						{
							iMatchNum++;
						}
						iAllNum++;
					}
				}

			}
			// Returns 0.0 when nothing matched or no pair was counted, which also avoids dividing
			// by zero.
			if (iMatchNum > 0 && iAllNum > 0)
			{
				dRet = (Double)iMatchNum / (Double)iAllNum;
			}
			return dRet;

		}

		/// <summary>
		/// 精製中心座標取得
		/// </summary>
		/// <param name="stCondition"></param>
		/// <param name="cRef"></param>
		/// <param name="retReliability"></param>
		/// <param name="retCenter"></param>
		/// <returns></returns>
		private Boolean fRefineCenter(stCalibrationParam stCondition, clsRefineCalibration cRef, ref Double retReliability, ref PointF retCenter)
		{
			Boolean bRet = false;

			// The outputs are reset first, so a false return leaves the center at (0,0) and the
			// reliability at NaN.
			retCenter = new PointF();
			retReliability = Double.NaN;
			PointF pfCenter1 = new PointF(); ;
			PointF pfCenter2 = new PointF();
			Double dReliability1 = Double.NaN;
			Double dReliability2 = Double.NaN;
			Int32 iChk = 0;
			// With iMaxCount at 1 the loop runs once, so the k > 0 step that feeds retCenter back
			// into stCondition never runs.
			Int32 iMaxCount = 1;
			Console.WriteLine("-->fRefineCenter: MaxCount=" + iMaxCount.ToString());
			for (Int32 k = 0; k < iMaxCount; k++)
			{
				if (k > 0)
				{
					stCondition.pfCenter = new PointF(retCenter.X, retCenter.Y);
				}
				// The first estimate comes from the ring with the most enabled points after every
				// circle is set to stCondition. Because the comparison is strict, a tie keeps the
				// earlier index.
				Int32 iCaliMaxIdx = -1;
				Int32 iCaliMaxNum = -1;
				for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
				{
					clsCalibrationCircle cCali = cRef.getCalibrationCircle(j);
					cCali.Center = new PointF((Single)stCondition.pfCenter.X, (Single)stCondition.pfCenter.Y);
					cCali.Distance = stCondition.dDistance * Math.Pow(10, 7);
					cCali.Wavelength = stCondition.dWaveLength;
					cCali.SetTwoTheta();
					cCali.SetDefRadius();
					cCali.SetTilts(stCondition.dHorizontal, stCondition.dVertical);
					Int32 iDataNum = cCali.GetEnableDataNum();
					if (iCaliMaxNum < iDataNum)
					{
						iCaliMaxIdx = j;
						iCaliMaxNum = iDataNum;
					}
				}
				if(iCaliMaxIdx >= 0)
				{
					clsCalibrationCircle cCali = cRef.getCalibrationCircle(iCaliMaxIdx);
					// A successful refinement on that ring adds 1 to iChk.
					if (cCali.RefineCenter(ref pfCenter2, ref dReliability2))
					{
						iChk++;
					}
				}

				// The second estimate comes from the first ring, in index order, that has at least
				// 15 enabled points and refines successfully; it adds 2. This can be the same ring
				// as the first estimate. The circles are not reconfigured here because the loop
				// above already did that.
				for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
				{
					clsCalibrationCircle cCali = cRef.getCalibrationCircle(j);
					Int32 iDataNum = cCali.GetEnableDataNum();
					if (iDataNum >= 15)
					{
						if (cCali.RefineCenter(ref pfCenter1, ref dReliability1))
						{
							iChk += 2;
							break;
						}
					}
				}

				// iChk equals 3 only when both estimates succeeded (1 + 2). The result is their
				// mean; for example, (100,200) and (102,198) give (101,199).
				if (iChk == 3)
				{
					retCenter.X = (pfCenter1.X + pfCenter2.X) / 2.0F;
					retCenter.Y = (pfCenter1.Y + pfCenter2.Y) / 2.0F;
					retReliability = (dReliability1 + dReliability2) / 2.0;
					Console.WriteLine("[" + k.ToString() + "] X=" + retCenter.X.ToString() + " Y=" + retCenter.Y.ToString()
						+ " Reliability=" + retReliability.ToString());
					bRet = true;
				}

			}
			Console.WriteLine("<-- fRefineCenter");

			return bRet;

		}

		/// <summary>
		/// 校正パラメータ精製処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private Boolean fRefCalibrationParam(object sender, DoWorkEventArgs e)
		{
			Boolean bRet = false;
			//--> 引数の取得
			BackgroundWorker bk = (BackgroundWorker)sender;
			//<-- 引数の取得
			String cap = "";
			String sBuf = "";
			String str = "";
			Int32 iBar = 0;
			String sLog = "";
			List<string> arrLog = new List<string>();
			arrLog.Clear();
			String sResult = "";
			String sMsg = "";
			String sErr = "";

			sLog = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " --> Refine Start";
			Console.WriteLine(sLog);
			// Checks for cancellation before any work is done, and returns early if the run was
			// cancelled.
			if (!fChkRunProcCancel(bk, e))
			{
				return bRet;
			}
			// Progress strings are tab-separated, tagged fields such as <cap>, <max>,
			// <vis>/<notvis> and <percent>, which the progress handler reads.
			cap = "<cap>Preparing...\t<notvis>";
			bk.ReportProgress(0, cap);
			
			clsRefineCalibration cRef = new clsRefineCalibration();
			List<stCalibrationParam> arrTempParam = new List<stCalibrationParam>();
			stCalibrationParam stInitP;
			stInitP = new stCalibrationParam();
			stCalibrationParam stFinalP;
			stFinalP = new stCalibrationParam();

			// The image size comes from the first loaded image, and dPix is the mean of the
			// configured pixel width and height. Both are passed to fGetSurveyData.
			UInt64 lWidth = CLS_SETUP.CLS_IMG_OPE.m_ImgData[0].Width;
			UInt64 lHeight = CLS_SETUP.CLS_IMG_OPE.m_ImgData[0].Height;
			Double dPix = (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixWidth + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixHeight) * 0.5;
			arrTempParam.Clear();
			Double[] dArrCali = null;
			Double[] dArrDispersion = new Double[ARR_REFINE_CALI_D.Count];
			Double dDispersionBefore = 0.0;
			Double dDispersionCurrent = 0.0;
			Double dDispersionMean = 0.0;
			Double dReliability = 0.0;
			Boolean bChkRefCali = false;
			Boolean bChkDispersion = false;
			Double dTotalWaveLength = 0.0;
			String sDebugTitle = "";
			List<string> arrCaliLog = new List<string>();

			try
			{
				// dArrCali holds each ring's d value in ARR_REFINE_CALI_D order. That same index
				// order is shared by the cRef circles, arrTempParam and dArrDispersion.
				dArrCali = new Double[ARR_REFINE_CALI_D.Count];
				for (Int32 i = 0; i < ARR_REFINE_CALI_D.Count; i++)
				{
					dArrCali[i] = ARR_REFINE_CALI_D[i].d;
				}

				// The starting point copies the geometry from BEFORE_CALI_PARAM and zeroes the
				// per-ring bookkeeping fields.
				stInitP.dD = 0;
				stInitP.iEnableDataNum = 0;
				stInitP.iN = 0;
				stInitP.dReliability = 0;
				stInitP.pfCenter = new PointF((Single)BEFORE_CALI_PARAM.pfCenter.X, (Single)BEFORE_CALI_PARAM.pfCenter.Y);
				stInitP.dWaveLength = BEFORE_CALI_PARAM.dWaveLength;
				stInitP.dDistance = BEFORE_CALI_PARAM.dDistance;
				stInitP.dHorizontal = BEFORE_CALI_PARAM.dHorizontal;
				stInitP.dVertical = BEFORE_CALI_PARAM.dVertical;
				Int32 iPrCnt = 0;
				// iBarMax is the progress maximum sent in the <max> field; iBar counts up toward
				// it.
				Int32 iBarMax = 11;
				Boolean bExit = false;
				// This loop runs once (k < 1), so the k > 0 carry-over never runs. bExit lets the
				// inner pass loop end the whole loop.
				for (Int32 k = 0; k < 1; k++)
				{
					if (bExit)
					{
						break;
					}
					if (k > 0)
					{
						if (REFINE_CALIBRAION.bCenter)
						{
							stInitP.pfCenter = new PointF(stFinalP.pfCenter.X, stFinalP.pfCenter.Y);
						}
						if (REFINE_CALIBRAION.bWaveLength)
						{
							stInitP.dWaveLength = stFinalP.dWaveLength;
						}
						if (REFINE_CALIBRAION.bDistance)
						{
							stInitP.dDistance = stFinalP.dDistance;
						}
						if (REFINE_CALIBRAION.bTilts)
						{
							stInitP.dHorizontal = stFinalP.dHorizontal;
							stInitP.dVertical = stFinalP.dVertical;
						}
						stFinalP = new stCalibrationParam();
					}

					//--> ピクセル位置算出
					if (!fGetSurveyData(bk, e, lWidth, lHeight, dArrCali, dPix, stInitP, k, 1, ref cRef, ref sErr))
					{
						bRet = false;
						throw new Exception("[Data] Failed.");
					}
					//<-- ピクセル位置算出

					//--> 校正中心、距離調整
					str = "<vis>\t<percent>";
					sBuf = "<max>" + iBarMax.ToString() + "\t";
					sBuf += "<cap>Refine Parameters...";
					sBuf += sResult;
					sBuf += "\t";
					sBuf += str;
					bk.ReportProgress(0, sBuf);
					//バックグラウンドで進捗状況を通知する。
					dDispersionMean = 0.0;
					bk.ReportProgress(iBar++, sBuf);

					sDebugTitle = "Action before...";
					arrCaliLog.Clear();
					// Baseline pass: each circle is set to the starting parameters and its
					// dispersion is measured. A negative value disables the ring and leaves it out
					// of the mean; for example, values 4.0, 6.0 and -1 give dDispersionBefore =
					// 5.0.
					for (Int32 i = 0; i < ARR_REFINE_CALI_D.Count; i++)
					{
						clsCalibrationCircle cCali = cRef.getCalibrationCircle(i);
						cCali.Center = new PointF((Single)stInitP.pfCenter.X, (Single)stInitP.pfCenter.Y);
						cCali.Distance = stInitP.dDistance * Math.Pow(10, 7);
						cCali.Wavelength = stInitP.dWaveLength;
						cCali.SetTwoTheta();
						cCali.SetDefRadius();
						cCali.SetTilts(stInitP.dHorizontal, stInitP.dVertical);
						arrCaliLog.Clear();
						arrCaliLog = cCali.DebugLogDifferencePosition(sDebugTitle);
						if (CLS_DEBUG == null)
						{
							for (Int32 j = 0; j < arrCaliLog.Count; j++)
							{
								Console.WriteLine(arrCaliLog[j]);	//!!!デバッグ用!!!
							}
						}

						Double cDispersion = cCali.GetCircleCenterDispersion();
						stRefineCalibrantInfo stBuf = ARR_REFINE_CALI_D[i];
						if (cDispersion < 0)
						{
							stBuf.bEnable = false;
						}
						else
						{
							stBuf.bEnable = true;
							dDispersionMean += cDispersion;
							iPrCnt++;
						}
						// Writes the updated enable flag back at the same index.
						ARR_REFINE_CALI_D.RemoveAt(i);
						ARR_REFINE_CALI_D.Insert(i, stBuf);
					}
					dDispersionBefore = dDispersionMean / (Double)iPrCnt;

					// Runs up to five refinement passes. An accepted pass continues to the next
					// one, a rejected pass reverts and stops, and a pass with no usable data ends
					// everything with BEFORE_CALI_PARAM.
					for (Int32 i = 0; i < 5; i++)
					{
						if (!fChkRunProcCancel(bk, e))
						{
							bRet = false;
							throw new Exception("[Refine] Interrupted.");
						}
						sBuf = "<cap>Refine Parameters...";
						sBuf += sResult;
						sBuf += "\t";
						sBuf += str;
						bk.ReportProgress(iBar++, sBuf);

						// From the second pass on, the switched-on parameters restart from the
						// previous pass's result. Tilts are not carried over here, so stInitP
						// keeps its tilt values from before the passes.
						if (i > 0)
						{
							if (REFINE_CALIBRAION.bCenter)
							{
								stInitP.pfCenter = new PointF(stFinalP.pfCenter.X, stFinalP.pfCenter.Y);
							}
							if (REFINE_CALIBRAION.bWaveLength)
							{
								stInitP.dWaveLength = stFinalP.dWaveLength;
							}
							if (REFINE_CALIBRAION.bDistance)
							{
								stInitP.dDistance = stFinalP.dDistance;
							}
							stFinalP = new stCalibrationParam();
						}

						// Clearing arrTempParam makes fGetDataEnabledNum rebuild one fresh entry
						// per ring in this pass.
						dArrDispersion = new Double[ARR_REFINE_CALI_D.Count];
						arrTempParam.Clear();

						//--> キャリブレーション
						fCreateTheoryCircles(stInitP, ref cRef);
						//<-- キャリブレーション
						//--> 調査
						fJudgeSurveyData(ref cRef);
						//<-- 調査
						//--> デバッグ用ピクセル出力
						var lstDbg = new List<stDebugSurveyPoint>();
						lstDbg.Clear();
						// Gathers every enabled survey and theory pair, rounds the survey position
						// to whole pixels and numbers the points per ring. The list is handed to
						// uclPict for display.
						for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
						{
							clsCalibrationCircle cCali = cRef.getCalibrationCircle(j);

							Int32 iNo = 0;
							for (Int32 m = 0; m < cCali.Count; m++)
							{
								if (cCali.m_arrSurvey[m].bEnable
									&& cCali.m_arrTheory[m].bEnable)
								{
									Int32 iPosX = (Int32)Math.Round(cCali.m_arrSurvey[m].pfPos.X, 0);
									Int32 iPosY = (Int32)Math.Round(cCali.m_arrSurvey[m].pfPos.Y, 0);
									stDebugSurveyPoint sDbg = new stDebugSurveyPoint();
									sDbg.iIdxD = j;
									sDbg.iNo = iNo;
									sDbg.pos = new Point(iPosX, iPosY);
									lstDbg.Add(sDbg);
									iNo++;
								}
							}
						}
						var arrDbg = new stDebugSurveyPoint[lstDbg.Count];
						arrDbg = lstDbg.ToArray();
						uclPict.setSurveyPointData(arrDbg);
						//<-- デバッグ用ピクセル出力

						//--> 校正データ数取得
						fGetDataEnabledNum(cRef, ref arrTempParam);
						//<-- 校正データ数取得

						//--> データ判定
						Boolean bChk = fChkDataEnableNum(arrTempParam);
						//<-- データ判定

						if (bChk)
						{
							//--> 中心探索
							PointF pfCenterRet = new PointF(stInitP.pfCenter.X, stInitP.pfCenter.Y);
							// When center refinement is off, pfCenterRet stays at the starting
							// center and is used as the final center.
							if (REFINE_CALIBRAION.bCenter)
							{
								Double dReliabilityRet = 0.0;
								// On failure, stFinalP takes stInitP and the pass loop ends. The
								// check after the loop then compares that result against
								// dDispersionBefore.
								if (!fRefineCenter(stInitP, cRef, ref dReliabilityRet, ref pfCenterRet))
								{
									bChkRefCali = false;
									sMsg = "Refine Center Err!";
									Console.WriteLine(sMsg);
									stFinalP = stInitP;
									break;
								}
								// The new center goes into stInitP and into every ring entry. The
								// circles are then rebuilt and the counts recomputed against it,
								// while the other stored entry fields are kept.
								stInitP.pfCenter = new PointF(pfCenterRet.X, pfCenterRet.Y);

								//--> 調整後データ取得
								for (Int32 j = 0; j < arrTempParam.Count; j++)
								{
									var arrBuf = arrTempParam[j];
									arrBuf.pfCenter = new PointF(pfCenterRet.X, pfCenterRet.Y);
									arrTempParam.RemoveAt(j);
									arrTempParam.Insert(j, arrBuf);
								}

								//--> キャリブレーション
								fCreateTheoryCircles(stInitP, ref cRef);
								//<-- キャリブレーション

								//--> 調整後データ取得
								//--> 校正データ数取得
								fGetDataEnabledNum(cRef, ref arrTempParam);
								//<-- 校正データ数取得
								//<-- 調整後データ取得
							}
							//<-- 中心探索

							if (!fChkRunProcCancel(bk, e))
							{
								bRet = false;
								throw new Exception("[Refine] Interrupted.");
							}
							sBuf = "<cap>Refine Parameters...";
							sBuf += sResult;
							sBuf += "\t";
							sBuf += str;
							bk.ReportProgress(iBar++, sBuf);

							//--> 距離・波長調査
							for (int j = 0; j < ARR_REFINE_CALI_D.Count; j++)
							{
								var stBuf = arrTempParam[j];
								clsCalibrationCircle cCali = cRef.getCalibrationCircle(j);
								cCali.Center = new PointF((Single)stInitP.pfCenter.X, (Single)stInitP.pfCenter.Y);
								cCali.Distance = stInitP.dDistance * Math.Pow(10, 7);
								cCali.Wavelength = stInitP.dWaveLength;
								cCali.SetTwoTheta();
								cCali.SetDefRadius();
								cCali.SetTilts(stInitP.dHorizontal, stInitP.dVertical);

								bChkRefCali = true;
								Int32 iDataNum = cCali.GetEnableDataNum();
								// Wavelength and distance are refined only for rings with more
								// than 4 enabled points. Other rings keep their earlier entry and
								// are disabled.
								if (iDataNum > 4)
								{
									// This loop runs once (w < 1), so the restore step for w > 0
									// never runs.
									for (Int32 w = 0; w < 1; w++)
									{
										if (w > 0)
										{
											stInitP.dDistance = stBuf.dDistance;
											stInitP.dWaveLength = stBuf.dWaveLength;
											stInitP.dHorizontal = stBuf.dHorizontal;
											stInitP.dVertical = stBuf.dVertical;
										}

										// With either switch on, the ring's own wavelength and
										// distance are refined into its entry. Otherwise the entry
										// copies the current shared values.
										if (REFINE_CALIBRAION.bDistance || REFINE_CALIBRAION.bWaveLength)
										{
											if (!cCali.RefineWavelengthDistance(REFINE_CALIBRAION, stInitP.dHorizontal,
											stInitP.dVertical, ref stBuf.dWaveLength, ref stBuf.dDistance))
											{
												bChkRefCali = false;
												sMsg = "Refine WavelengthDistance Err!";
												Console.WriteLine(sMsg);
											}
										}
										else
										{
											stBuf.dDistance = stInitP.dDistance;
											stBuf.dWaveLength = stInitP.dWaveLength;
										}

										// The circle is reconfigured with the ring's own
										// wavelength and distance before its dispersion is
										// measured.
										cCali.Distance = stBuf.dDistance * Math.Pow(10, 7);
										cCali.Wavelength = stBuf.dWaveLength;
										cCali.SetTwoTheta();
										cCali.SetDefRadius();
										cCali.SetTilts(stInitP.dHorizontal, stInitP.dVertical);

										arrCaliLog.Clear();
										sDebugTitle = "[" + (w + 1).ToString() + "]Calibration Center & Distance/Wavelength...";
										arrCaliLog = cCali.DebugLogDifferencePosition(sDebugTitle);
										if (CLS_DEBUG == null)
										{
											for (Int32 m = 0; m < arrCaliLog.Count; m++)
											{
												Console.WriteLine(arrCaliLog[m]);   //!!!デバッグ用!!!
											}
										}
									}
									stRefineCalibrantInfo stBufD = ARR_REFINE_CALI_D[j];
									// A ring that succeeded keeps its dispersion and stays
									// enabled. A failed ring has its entry zeroed, is disabled and
									// gets a dispersion of -1.
									if (bChkRefCali)
									{
										dArrDispersion[j] = cCali.GetCircleCenterDispersion();
										stBufD.bEnable = true;
									}
									else
									{
										stBufD.bEnable = false;
										stBuf.dHorizontal = 0;
										stBuf.dVertical = 0;
										stBuf.dWaveLength = 0;
										stBuf.dDistance = 0;
										stBuf.pfCenter = new PointF(0.0F, 0.0F);
										stBuf.dReliability = 0;
										stBuf.iEnableDataNum = 0;
										dArrDispersion[j] = -1;
									}
									ARR_REFINE_CALI_D.RemoveAt(j);
									ARR_REFINE_CALI_D.Insert(j, stBufD);

									arrTempParam.RemoveAt(j);
									arrTempParam.Insert(j, stBuf);

								}
								else
								{
									// Rings with four or fewer enabled points are disabled, and
									// their entries are left as they were.
									stRefineCalibrantInfo stBufD = ARR_REFINE_CALI_D[j];
									stBufD.bEnable = false;
									ARR_REFINE_CALI_D.RemoveAt(j);
									ARR_REFINE_CALI_D.Insert(j, stBufD);
								}
							}
							//<-- 距離・波長調査

							//--> 最終パラメータ確定
							stFinalP = new stCalibrationParam();
							//<-- 最終パラメータ確定
							//--> 波長・距離の確定
							Double dd = 0;
							Double dw = 0;
							Double dh = 0;
							Double dv = 0;
							Double wtime;
							Double dtime;
							Double wMax;
							Double dTotalN;
							Int32 icnt;
							wMax = 0;
							dTotalN = 0;
							dTotalWaveLength = 0;
							// Wavelength and distance are averaged with weights iEnableDataNum ×
							// iN; tilts use weights iN. For example, ring A (20 points, n = 1, λ =
							// 1.00) and ring B (10 points, n = 2, λ = 1.02) each weigh 20, giving
							// λ = 1.01.
							for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
							{
								if (ARR_REFINE_CALI_D[j].bEnable)
								{
									dTotalWaveLength += arrTempParam[j].iEnableDataNum * arrTempParam[j].iN;
									dTotalN += arrTempParam[j].iN;

									if (wMax < arrTempParam[j].iN)
									{
										wMax = arrTempParam[j].iN;
									}
								}
							}
							icnt = 0;
							for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
							{
								if (ARR_REFINE_CALI_D[j].bEnable)
								{
									wtime = arrTempParam[j].iEnableDataNum * arrTempParam[j].iN;
									dtime = arrTempParam[j].iN;
									dw += (Double)arrTempParam[j].dWaveLength * (wtime / dTotalWaveLength);
									dd += (Double)arrTempParam[j].dDistance * (wtime / dTotalWaveLength);
									dh += (Double)arrTempParam[j].dHorizontal * (arrTempParam[j].iN / dTotalN);
									dv += (Double)arrTempParam[j].dVertical * (arrTempParam[j].iN / dTotalN);
									icnt++;
								}
							}
							// stFinalP takes the center, wavelength and distance. The tilt sums
							// computed above are not stored; the branch below sets the tilts.
							stFinalP.pfCenter = new PointF(pfCenterRet.X, pfCenterRet.Y);
							stFinalP.dWaveLength = dw;
							stFinalP.dDistance = dd;

							if (!fChkRunProcCancel(bk, e))
							{
								bRet = false;
								throw new Exception("[Refine] Interrupted.");
							}
							sBuf = "<cap>Refine Parameters...";
							sBuf += sResult;
							sBuf += "\t";
							sBuf += str;
							bk.ReportProgress(iBar++, sBuf);
							//<-- 波長・距離の確定

							if (REFINE_CALIBRAION.bTilts)
							{
								// Each ring refines its tilts from stInitP's tilts, using
								// stFinalP's center, distance and wavelength. The results are then
								// averaged with weights iN over the enabled rings; for example,
								// 0.2 (n = 1) and 0.5 (n = 2) give 0.4.
								var stParamBuf = new stCalibrationParam();
								stParamBuf.pfCenter = new PointF(stFinalP.pfCenter.X, stFinalP.pfCenter.Y);
								stParamBuf.dDistance = stFinalP.dDistance;
								stParamBuf.dWaveLength = stFinalP.dWaveLength;
								stParamBuf.dHorizontal = stInitP.dHorizontal;
								stParamBuf.dVertical = stInitP.dVertical;
								for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
								{
									var stBufd = arrTempParam[j];
									clsCalibrationCircle cCali = cRef.getCalibrationCircle(j);
									cCali.Center = new PointF((Single)stParamBuf.pfCenter.X, (Single)stParamBuf.pfCenter.Y);
									cCali.Distance = stParamBuf.dDistance * Math.Pow(10, 7);
									cCali.Wavelength = stParamBuf.dWaveLength;
									cCali.SetTwoTheta();
									cCali.SetDefRadius();

									// RefineTiltsOne runs on every ring, but only enabled rings
									// enter the average below.
									cCali.RefineTiltsOne((Int64)lWidth, (Int64)lHeight, stParamBuf.dHorizontal,
										stParamBuf.dVertical, ref stBufd.dHorizontal,
										ref stBufd.dVertical);
									arrTempParam.RemoveAt(j);
									arrTempParam.Insert(j, stBufd);
								}
								dTotalWaveLength = 0;
								dTotalN = 0;
								wMax=0;
								for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
								{
									if (ARR_REFINE_CALI_D[j].bEnable)
									{
										dTotalN += arrTempParam[j].iN;
										if (wMax < arrTempParam[j].iN)
										{
											wMax = arrTempParam[j].iN;
										}
									}
								}
								icnt = 0;
								dh = 0; dv = 0;
								for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
								{
									if (ARR_REFINE_CALI_D[j].bEnable)
									{
										dh += (Double)arrTempParam[j].dHorizontal * (arrTempParam[j].iN / dTotalN);
										dv += (Double)arrTempParam[j].dVertical * (arrTempParam[j].iN / dTotalN);
										icnt++;
									}
								}
								stFinalP.dHorizontal = dh;
								stFinalP.dVertical = dv;
							}
							else
							{
								//実測値入力のパラメータを使用
								stFinalP.dHorizontal = stInitP.dHorizontal;
								stFinalP.dVertical = stInitP.dVertical;
							}


							// The match score is stored in stFinalP and written to the console
							// with the other parameters.
							stFinalP.dMatch = fGetCalMatch(stFinalP, cRef, (Int64)lWidth, (Int64)lHeight);
							sDebugTitle = "[" + i.ToString() + "] Param";
							Console.WriteLine(sDebugTitle);
							sDebugTitle = "Center X=" + stFinalP.pfCenter.X.ToString() + " Y=" + stFinalP.pfCenter.Y.ToString();
							sDebugTitle += " Wavelength=" + stFinalP.dWaveLength.ToString() + " Distance=" + stFinalP.dDistance.ToString();
							sDebugTitle += " Tilts H=" + stFinalP.dHorizontal.ToString() + " V=" + stFinalP.dVertical.ToString();
							sDebugTitle += " Match=" + stFinalP.dMatch.ToString();
							Console.WriteLine(sDebugTitle);
							//<-- 最終パラメータ確定

							//--> 最終判定
							dDispersionCurrent = 0.0;
							dDispersionMean = 0.0;
							dTotalWaveLength = 0.0;
							iPrCnt = 0;
							// Re-measures the dispersion under stFinalP. The same rule as the
							// baseline, where a negative value means disabled, resets every ring's
							// enable flag.
							for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
							{
								clsCalibrationCircle cCali = cRef.getCalibrationCircle(j);
								cCali.Center = new PointF((Single)stFinalP.pfCenter.X, (Single)stFinalP.pfCenter.Y);
								cCali.Distance = stFinalP.dDistance * Math.Pow(10, 7);
								cCali.Wavelength = stFinalP.dWaveLength;
								cCali.SetTwoTheta();
								cCali.SetDefRadius();
								cCali.SetTilts(stFinalP.dHorizontal, stFinalP.dVertical);
								Double cDispersion = cCali.GetCircleCenterDispersion();
								var stRefCaliD = ARR_REFINE_CALI_D[j];
								if (cDispersion < 0)
								{
									stRefCaliD.bEnable = false;
								}
								else
								{
									stRefCaliD.bEnable = true;
									dDispersionMean += cDispersion;
									iPrCnt++;
								}
								ARR_REFINE_CALI_D.RemoveAt(j);
								ARR_REFINE_CALI_D.Insert(j, stRefCaliD);
							}
							dDispersionCurrent = dDispersionMean / (Double)iPrCnt;
							sBuf = "[" + i.ToString() + "] Disp Def=" + dReliability.ToString() + " Bef=" + dDispersionBefore.ToString()
								+ " Aft=" + dDispersionCurrent.ToString();
							Console.WriteLine(sBuf);

							// An accepted pass moves dDispersionBefore down to the current value
							// only if it is lower, so later passes compare against the best mean
							// seen so far.
							if (fCompareDispersion(dDispersionBefore, dDispersionCurrent))
							{
								if (dDispersionBefore > dDispersionCurrent)
								{
									dDispersionBefore = dDispersionCurrent;
								}
								continue;
							}

							//--> 非補正のキャリブレーション
							stFinalP = stInitP;
							//<-- 非補正のキャリブレーション
							bChkDispersion = true;
							break;
							//<-- 最終判定

						}
						else
						{
							//幾何パラメータの初期係数は入力値優先
							stFinalP = BEFORE_CALI_PARAM;
							bExit = true;
							break;
						}
					}
					// After all passes were accepted, or after a center failure, the final
					// parameters are checked once more. The result reverts to stInitP if the
					// dispersion grew by more than 100.
					if (!bExit && !bChkDispersion)
					{
						//--> 校正不完全時における最終パラメータ比較チェック
						//--> 最終判定
						dDispersionMean = 0.0;
						iPrCnt = 0;
						for (Int32 j = 0; j < ARR_REFINE_CALI_D.Count; j++)
						{
							clsCalibrationCircle cCali = cRef.getCalibrationCircle(j);
							cCali.Center = new PointF((Single)stFinalP.pfCenter.X, (Single)stFinalP.pfCenter.Y);
							cCali.Distance = stFinalP.dDistance * Math.Pow(10, 7);
							cCali.Wavelength = stFinalP.dWaveLength;
							cCali.SetTwoTheta();
							cCali.SetDefRadius();
							cCali.SetTilts(stFinalP.dHorizontal, stFinalP.dVertical);
							Double cDispersion = cCali.GetCircleCenterDispersion();
							var stRefCaliD = ARR_REFINE_CALI_D[j];
							if (cDispersion < 0)
							{
								stRefCaliD.bEnable = false;
							}
							else
							{
								stRefCaliD.bEnable = true;
								dDispersionMean += cDispersion;
								iPrCnt++;

							}
							ARR_REFINE_CALI_D.RemoveAt(j);
							ARR_REFINE_CALI_D.Insert(j, stRefCaliD);
						}
						dDispersionCurrent = dDispersionMean / (Double)iPrCnt;
						if (!fCompareDispersion(dDispersionBefore, dDispersionCurrent))
						{
							stFinalP = stInitP;
						}

						//<-- 最終判定
						//<-- 校正不完全時における最終パラメータ比較チェック
					}

					//--> 校正後パラメータ取得
					AFTER_CALI_PARAM = stFinalP;
					ARR_PARAM_HISTORY.Add(stFinalP);
					//<-- 校正後パラメータ取得
				}
				//<-- 校正中心、距離調整
				sBuf = "<cap>Refine Parameters...";
				sBuf += sResult;
				sBuf += "\t";
				sBuf += str;
				// Sets the progress bar to its maximum before the result is shown.
				bk.ReportProgress(iBarMax, sBuf);
				//<-- プログレスバー

				System.Threading.Thread.Sleep(AUTORUN_STR_HIDE);

				//--> 進捗状況ラベルに表示する文字列
				arrLog.Clear();
				// fSetRefResultLog fills arrLog from AFTER_CALI_PARAM.
				fSetRefResultLog(AFTER_CALI_PARAM, ref arrLog);
				sResult = "<cap>All Complete!\t<notvis>";
				//<-- 進捗状況ラベルに表示する文字列
			}
			catch (Exception er)
			{
				// Cancellation and data failures also throw inside the try block, so they end up
				// here as message text.
				sResult = "Err fRefCalibrationParam: " + er.Message;
				bRet = false;
			}
			finally
			{
				// The final status is always reported with progress 0, and the debug object is
				// closed and cleared whenever one exists.
				bk.ReportProgress(0, sResult);
				if (CLS_DEBUG != null)
				{
					CLS_DEBUG.Close();
					CLS_DEBUG.Dispose();
					CLS_DEBUG = null;
				}
			}
			return bRet;
		}
		#endregion << 校正関数 >>

		#region << ファイルアノテーション用 >>

		#region << ファイルカテゴリ取得 >>

		/// <summary>
		/// ファイルカテゴリ取得（データグリッドビュー行から）
		/// </summary>
		/// <param name="iIndex"></param>
		/// <returns></returns>
		private emFileCategory fGetFileCategoryToDgvRow(Int32 iIndex)
		{
			// Maps grid row indexes 0 to 4 to Dark, Air, Cell, Background and Sample in that
			// order. Any other index gives None.
			emFileCategory emRet = emFileCategory.None;

			switch (iIndex)
			{
				case 0:
					emRet = emFileCategory.Dark;
					break;
				case 1:
					emRet = emFileCategory.Air;
					break;
				case 2:
					emRet = emFileCategory.Cell;
					break;
				case 3:
					emRet = emFileCategory.Background;
					break;
				case 4:
					emRet = emFileCategory.Sample;
					break;
				default:
					break;
			}

			return emRet;
		}

		/// <summary>
		/// カテゴリデータ情報取得（データグリッドビュー行から）
		/// </summary>
		/// <param name="iIndex"></param>
		/// <param name="emMode"></param>
		/// <returns></returns>
		private clsCategoryDataInfo fGetCategoryDataToDgvRow(Int32 iIndex, emCategoryMode emMode)
		{
			emFileCategory emCategory = emFileCategory.None;
			emCategory = fGetFileCategoryToDgvRow(iIndex);
			clsCategoryDataAll cDataAll;
			cDataAll = null;
			clsCategoryDataInfo cRet;
			cRet = null;

			// Both listed modes read from the same m_cCategoryData collection.
			switch (emMode)
			{
				case emCategoryMode.Subtract_2:
					cDataAll = m_cCategoryData;
					break;
				case emCategoryMode.Average:
					cDataAll = m_cCategoryData;
					break;
			}
			// Looks up the entry for the category that fGetFileCategoryToDgvRow maps from the row
			// index.
			cRet = cDataAll.getCategoryDataInfo(emCategory);
			cDataAll = null;

			return cRet;
		}

		#endregion << ファイルカテゴリ取得 >>

		#endregion << ファイルアノテーション用 >>

		#region << 積分関数 >>

		/// <summary>
		/// 試料データと校正情報データの分散割合を比較する
		/// </summary>
		/// <param name="dBefore">校正前 分散割合</param>
		/// <param name="dCurrent">校正後 分散割合</param>
		/// <returns></returns>
		private Boolean fCompareDispersion(Double dBefore, Double dCurrent)
		{
			Boolean bRet = true;

			String sBuf = "";
			// The threshold is an absolute difference, not a ratio. For example, with a before
			// value of 50, a current value of 160 (difference 110) is rejected and 140 is
			// accepted; any decrease is accepted.
			Double dSerchLev = 100;
			// A positive difference means the dispersion grew. Growth beyond 100 is logged and
			// rejected.
			Double dSearch = dCurrent - dBefore;


			if (dSearch > dSerchLev)
			{
				sBuf = "Higher dispersion!";
				Console.WriteLine(sBuf);
				bRet = false;
			}
			else
			{
				bRet = true;
			}

			return bRet;
		}

		/// <summary>
		/// 積分範囲リスト内の有効処理データ取得
		/// </summary>
		/// <returns></returns>
		private Int32 fGetValidRangeListData()
		{
			Int32 iRet = 0;

			// Each range adds one for individual processing and one for average processing, so a
			// range with both flags set counts 2.
			if (ARR_RANGE_LIST.Count > 0)
			{
				for (Int32 i = 0; i < ARR_RANGE_LIST.Count; i++)
				{
					clsRangeSpecification csBuf = ARR_RANGE_LIST[i];
					if (CLS_SETUP.CLS_CONF_PRC.getPrcIndiv(csBuf.Process))
					{
						iRet++;
					}
					if (CLS_SETUP.CLS_CONF_PRC.getPrcAverage(csBuf.Process))
					{
						iRet++;
					}
				}
			}

			return iRet;
		}

		#endregion << 積分関数 >>

		#region << 平均化処理関数 >>

		/// <summary>
		/// 既存データから中間データを作成する関数
		/// </summary>
		private void fSetCategorySample()
		{
			// Replaces the list on each call and adds one Sample entry per process unit.
			m_arrCategorySample = new List<clsCategoryDataInfo>();
			for (Int32 i = 0; i < CLS_SETUP.ARR_PROCESS_UNIT_ALL.Count; i++)
			{
				String sNo = "";
				Int32 j;
				// The counter number is the 1-based position of the averaging counter file,
				// formatted with two digits (index 2 gives "03"). If the file is not found, the
				// number is empty, and the result is the same for every unit.
				for (j = 0; j < m_arrCounterFile.Count; j++)
				{
					if (m_stAveragingInfo.sCounterFile.Equals(m_arrCounterFile[j]))
					{
						sNo = String.Format("{0:00}", j + 1);
						break;
					}
				}
				clsCategoryDataInfo cBuf = new clsCategoryDataInfo();
				cBuf.Category = emFileCategory.Sample;
				cBuf.CounterNo = sNo;
				cBuf.CounterFile = m_stAveragingInfo.sCounterFile;
				cBuf.setFile(CLS_SETUP.ARR_PROCESS_UNIT_ALL[i].arrFile);

				//--> stChCount算出
				cBuf = m_cCategoryData.setChCount(cBuf);
				m_arrCategorySample.Add(cBuf);
			}
		}

		/// <summary>
		/// 規格化係数取得
		/// </summary>
		/// <param name="arrSampleCh"></param>
		/// <param name="dMultiplier"></param>
		/// <param name="dSampleThickness"></param>
		/// <returns></returns>
		private stChCount[] fGetNormFactorToFile(stChCount[] arrSampleCh,
			Double dMultiplier, Double dSampleThickness)
		{
			// Returns a new array holding arrSampleCh's elements in the same order. dMultiplier
			// and dSampleThickness do not enter the result.
			stChCount[] arrChCountRet = new stChCount[arrSampleCh.Length];
			Array.Copy(arrSampleCh, arrChCountRet, arrSampleCh.Length);
			return arrChCountRet;
		}

		#endregion << 平均化処理関数 >>
	}
}

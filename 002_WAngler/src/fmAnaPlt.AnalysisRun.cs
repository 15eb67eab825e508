/*
 * Runs the form's output and Autorg jobs behind a progress dialog, builds the text lines that
 * describe each operation, and keeps the two file-list grids in step with m_arrAnalysisList. Each
 * of the four *Prc methods opens fmProgress with a DoWork handler. The handler receives the
 * BackgroundWorker as sender and calls fOutputPltAnalysis, fOutputGuinierResult or fAutorgAll,
 * which report tagged progress strings and check cancellation through fChkRunProcCancel.
 * fSetOutputData fills m_cOutput, which both output workers read. The grid methods rebuild rows
 * from the list and dispose the bitmaps held in their cells, and the edit events write values back
 * and redraw the chart.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Data;
using System.ComponentModel.Design;
using System.Threading;

using System.Windows.Forms.DataVisualization.Charting;

using clsImgAggrPrj;

namespace WAngler
{
	public partial class fmAnaPlt : System.Windows.Forms.Form
	{
		#region "Analysis start"
		//Guinier Outout start
		private bool fOutputGuinierResultPrc()
		{
			// bRet stays true for any DialogResult other than Cancel and Abort, so every other way
			// the dialog closes counts as success.
			bool bRet = true;
			string sMsg = "";

			CLS_LOG.WriteOneLine("-->> Output guinier result Start.", true);

			// The dialog is handed the DoWork handler, and ShowDialog blocks here until the job
			// ends and the dialog closes.
			fmProgress frm = new fmProgress("", this.bwOutputGuinierResult_DoWork);

			frm.Text = "Output guinier result";
			DialogResult dlgRet = frm.ShowDialog(this);

			// Cancel gets a fixed interruption text, while Abort takes the error text the dialog
			// holds in ErrMsg.
			if (dlgRet == DialogResult.Cancel)
			{
				sMsg = "Processing was interrupted.";
				bRet = false;
			}
			else if (dlgRet == DialogResult.Abort)
			{
				sMsg = frm.ErrMsg;
				bRet = false;
			}
			// The dialog is disposed before any message box is shown, and the message and error
			// log appear only on failure.
			frm.Dispose();
			if (!bRet)
			{
				clsCommonUtil.showMsg(sMsg, 0);
				CLS_LOG.WriteOneLine("Err fOutputGuinierResultPrc.", true);
			}

			CLS_LOG.WriteOneLine("<<-- Output guinier result End.", true);
			System.GC.Collect();
			return bRet;
		}

		//Autorg_al Start
		private bool fAutorgAllPrc()
		{
			// Same flow as fOutputGuinierResultPrc, but the handler runs fAutorgAll with the
			// standard executable.
			bool bRet = true;
			string sMsg = "";

			CLS_LOG.WriteOneLine("-->> Analysis Autorg all list files Start.", true);

			fmProgress frm = new fmProgress("", this.bwAutorgAll_DoWork);

			frm.Text = "Autorg all list files.";
			DialogResult dlgRet = frm.ShowDialog(this);

			if (dlgRet == DialogResult.Cancel)
			{
				sMsg = "Processing was interrupted.";
				bRet = false;
			}
			else if (dlgRet == DialogResult.Abort)
			{
				sMsg = frm.ErrMsg;
				bRet = false;
			}
			frm.Dispose();
			if (!bRet)
			{
				clsCommonUtil.showMsg(sMsg, 0);
				CLS_LOG.WriteOneLine("Err fAutorgAllPrc.", true);
			}

			CLS_LOG.WriteOneLine("<<-- Analysis Autorg all list files End.", true);
			System.GC.Collect();
			return bRet;
		}

		//Autorg_kek_al Start
		private bool fAutorgKekAllPrc()
		{
			// Same flow again; the handler passes true so fAutorgAll uses APP_AUTORG_KEK and marks
			// results with iAutorg = 2.
			bool bRet = true;
			string sMsg = "";

			CLS_LOG.WriteOneLine("-->> Analysis Autorg_kek all list files Start.", true);

			fmProgress frm = new fmProgress("", this.bwAutorgKekAll_DoWork);

			frm.Text = "Autorg_kek all list files.";
			DialogResult dlgRet = frm.ShowDialog(this);

			if (dlgRet == DialogResult.Cancel)
			{
				sMsg = "Processing was interrupted.";
				bRet = false;
			}
			else if (dlgRet == DialogResult.Abort)
			{
				sMsg = frm.ErrMsg;
				bRet = false;
			}
			frm.Dispose();
			if (!bRet)
			{
				clsCommonUtil.showMsg(sMsg, 0);
				CLS_LOG.WriteOneLine("Err fAutorgKekAllPrc.", true);
			}

			CLS_LOG.WriteOneLine("<<-- Analysis Autorg_kek all list files End.", true);
			System.GC.Collect();
			return bRet;
		}

		//解析結果出力処理
		private bool fOutputAnalysisPrc()
		{
			bool bRet = true;
			string sMsg = "";

			CLS_LOG.WriteOneLine("-->> Output Analysis data Start.", true);

			// Same flow, running fOutputPltAnalysis; m_cOutput must already be filled by
			// fSetOutputData.
			fmProgress frm = new fmProgress("", this.bwOutputAnalysis_DoWork);

			frm.Text = "Output Analysis";
			DialogResult dlgRet = frm.ShowDialog(this);

			if (dlgRet == DialogResult.Cancel)
			{
				sMsg = "Processing was interrupted.";
				bRet = false;
			}
			else if (dlgRet == DialogResult.Abort)
			{
				sMsg = frm.ErrMsg;
				bRet = false;
			}
			frm.Dispose();
			if (!bRet)
			{
				clsCommonUtil.showMsg(sMsg, 0);
				CLS_LOG.WriteOneLine("Err fPltAnalysisPrc.", true);
			}

			CLS_LOG.WriteOneLine("<<-- Output Analysis End.", true);
			System.GC.Collect();
			return bRet;
		}

		private bool fChkRunProcCancel(BackgroundWorker bw, DoWorkEventArgs e)
		{
			// Returns true to go on. When the worker has a pending cancel it sets e.Cancel and
			// returns false, and every caller then returns at once.
			bool bRetStatus = false;
			if (bw.CancellationPending)
			{
				e.Cancel = true;
			}
			else
			{
				bRetStatus = true;
			}
			return bRetStatus;
		}

		//解析DataログをPLOT情報から取得する
		private void fSetOutputAnalysisLog(
			emSettingMode emMode, 
			ref List<string> retArrLog)
		{
			// The list is cleared first, so it holds only this call's lines; every log builder
			// below follows the same pattern.
			retArrLog.Clear();

			string sLog = "";
			string sType = "";
			string sMode = "";

			// Any mode other than OutData or OutResult leaves sType empty, which gives the line
			// "Output .".
			switch (emMode)
			{
				case emSettingMode.OutData:
					sType = "analysis data";
					break;
				case emSettingMode.OutResult:
					sType = "guinier result";
					break;
			}
			sMode = "Output " + sType + ".";
			retArrLog.Add(sMode);
			retArrLog.Add(fGetLogFormInfo());
			//		Output path
			sLog = " - Output: " + m_cOutput.sPath;
			retArrLog.Add(sLog);
			// The single collected-file line is added only when collected output is switched on.
			if (m_cOutput.bCollect)
			{
				sLog = " - One File: " + m_cOutput.sCollectFile;
				retArrLog.Add(sLog);
			}
			//		File list
			sLog = " - File: " + clsCommonUtil.getFileNumStr(m_arrAnalysisList.Count);
			// The count covers every row, enabled or not, while the loop below names only the
			// enabled rows.
			retArrLog.Add(sLog);
			for (int ii = 0; ii < m_arrAnalysisList.Count; ii++)
			{
				if (m_arrAnalysisList[ii].bEnable)
				{
					sLog = " -- " + m_arrAnalysisList[ii].sFileName;
					// Factor and Conc use the DigitConcFactor format, the same one used in the
					// grid cells.
					sLog += " Factor=" + m_arrAnalysisList[ii].cShowData.dFactor.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
					sLog += " Conc=" + m_arrAnalysisList[ii].cShowData.dConc.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
					retArrLog.Add(sLog);
				}
			}
		}

		private void fSetCaptureImageLog(ref List<string> retArrLog)
		{
			retArrLog.Clear();

			string sLog = "";
			retArrLog.Add("Output capture image.");
			retArrLog.Add(fGetLogFormInfo());
			sLog = " - File: " + m_cSettingInfo.sCapFile;
			retArrLog.Add(sLog);
			// Stays "None" when bCapInfo is off, or when iCapInfoSpace is neither 0 (Top) nor 1
			// (Bottom).
			string sInfoAlign = "None";
			if (m_cSettingInfo.bCapInfo)
			{
				if (m_cSettingInfo.iCapInfoSpace == 0)
				{
					sInfoAlign = "Top";
				}
				else if (m_cSettingInfo.iCapInfoSpace == 1)
				{
					sInfoAlign = "Bottom";
				}
			}
			sLog = " - Information: " + sInfoAlign;
			retArrLog.Add(sLog);
			sLog = " - Plot size X=" + m_cSettingInfo.iCapImgWidth.ToString() + " Y=" + m_cSettingInfo.iCapImgHeight.ToString();
			retArrLog.Add(sLog);
			// The plot type text stays empty for chart types other than Line and Point; the
			// "+Point" suffix applies only to Line with markers on.
			sLog = "";
			if (m_emPltType.Equals(SeriesChartType.Line))
			{
				sLog = "Line";
				if (m_bPltMark)
				{
					sLog += "+Point";
				}
			}
			else if (m_emPltType.Equals(SeriesChartType.Point))
			{
				sLog = "Point";
			}
			retArrLog.Add(" - Plot type: " + sLog);
		}

		private void fSetScaleLog(ref List<string> retArrLog)
		{
			retArrLog.Clear();

			string sLog = "";
			// Fit mode 0 is labelled "Peak fit" and 1 "Range fit"; any other value leaves the
			// label empty.
			if (m_cSettingInfo.iSclFitMode == 0)
			{
				sLog = "Peak fit";
			}
			else if (m_cSettingInfo.iSclFitMode == 1)
			{
				sLog = "Range fit";
			}
			retArrLog.Add("Scale: " + sLog);
			retArrLog.Add(fGetLogFormInfo());
			sLog = " - Range: " + m_cSettingInfo.cSclRange.Min.ToString() + " - " + m_cSettingInfo.cSclRange.Max.ToString();
			retArrLog.Add(sLog);
		}

		private void fSetAllAutorgLog(bool bKek, ref List<string> retArrLog)
		{
			string sLog = "";

			// The "_kek" suffix follows the same flag that makes fAutorgAll choose the kek
			// executable.
			sLog = "Analysis all Autorg";
			if (bKek)
			{
				sLog += "_kek";
			}

			retArrLog.Clear();

			retArrLog.Add(sLog);
			retArrLog.Add(fGetLogFormInfo());
			//		File list
			sLog = " - File: " + clsCommonUtil.getFileNumStr(m_arrAnalysisList.Count);
			retArrLog.Add(sLog);
			// Unlike the output log, this lists every row whether or not bEnable is set.
			for (int ii = 0; ii < m_arrAnalysisList.Count; ii++)
			{
				sLog = " -- " + m_arrAnalysisList[ii].sFileName;
				retArrLog.Add(sLog);
			}
		}

		private void fSetAutorgLog(string sFile, bool bSuccess, bool bKek, string sVersion, ref List<string> retArrLog)
		{
			string sLog = "";

			sLog = "Analysis Autorg";
			if (bKek)
			{
				sLog += "_kek";
			}
			// The version text follows a dash, giving for example "Analysis Autorg_kek - "
			// followed by sVersion.
			sLog += " - " + sVersion;

			retArrLog.Clear();

			// The file line ends with " ...OK." on success and " ...NG." otherwise.
			string sMsg = "OK.";
			if (!bSuccess)
			{
				sMsg = "NG.";
			}
			retArrLog.Add(sLog);
			retArrLog.Add(fGetLogFormInfo());
			sLog = " - File: " + sFile + " ..." + sMsg;
			retArrLog.Add(sLog);
		}

		private void fSetAddFileLog(List<string> arrAdd, ref List<string> retArrLog)
		{
			string sLog = "";

			retArrLog.Clear();

			retArrLog.Add("Analysis FileList Add");
			retArrLog.Add(fGetLogFormInfo());

			// Lists each added path under a count line built from arrAdd.Count.
			sLog = " - File: " + clsCommonUtil.getFileNumStr(arrAdd.Count);
			retArrLog.Add(sLog);
			for (int ii = 0; ii < arrAdd.Count; ii++)
			{
				sLog = " -- " + arrAdd[ii];
				retArrLog.Add(sLog);
			}
		}

		private void fSetDelFileLog(string sDelFile, ref List<string> retArrLog)
		{
			string sLog = "";

			retArrLog.Clear();

			retArrLog.Add("Analysis FileList Delete");
			retArrLog.Add(fGetLogFormInfo());

			sLog = " - File: " + sDelFile;
			retArrLog.Add(sLog);
		}

		private string fGetLogFormInfo()
		{
			// This form-identity line is the second line of every log built above: form name,
			// class name from getClassName with false, and window handle.
			string sLog = " - Form: " + m_cAnaFrmData.sName + "/";
			sLog += " Class: " + CLS_ANAPLT.getClassName(m_cAnaFrmData.emClass, false) + "/";
			sLog += " Hwnd: " + m_cAnaFrmData.hwndFrm.ToString();
			return sLog;
		}

		private bool fAutorgAll(object sender, DoWorkEventArgs e, bool bKek = false)
		{
			// Runs an external Guinier tool once per row, parses its CSV output and stores a new
			// clsGuinierResult on that row's cGuiResult.
			bool bRetStatus = false;
			BackgroundWorker bw = (BackgroundWorker)sender;

			// bKek picks APP_AUTORG_KEK; otherwise the executable path comes from the system
			// settings.
			string sExe = bKek ? APP_AUTORG_KEK : CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AutorgExe;
			int iMinPt = CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.GuinierMinPt;
			// The first report carries the row count under <max>; later reports leave it out and
			// send the step number instead.
			string sMap = "<max>" + m_arrAnalysisList.Count.ToString() + "\t<cap>Autorg...\t<vis>";
			bw.ReportProgress(0, sMap);
			for (int ii = 0; ii < m_arrAnalysisList.Count; ii++)
			{
				// Auto (one row) leaves the results of the other files as they are.
				if (m_iAutorgIdx >= 0 && ii != m_iAutorgIdx) { continue; }
				//		CancelCheck
				if (!fChkRunProcCancel(bw, e)) { return bRetStatus; }

				// The loop visits disabled rows too. When m_iAutorgIdx is set, only that row is
				// run.
				clsAnalysisInfo cInfo = m_arrAnalysisList[ii];
				int iPid = 0;
				string sOut = "";
				string sErr = "";
				// The arguments are the quoted file name, --mininterval set to GuinierMinPt and
				// --format=csv. If startProcess fails, its stderr text is thrown out of the
				// worker.
				if (!clsCommonUtil.startProcess(sExe, "\"" + cInfo.sFileName + "\" --mininterval=" + iMinPt.ToString() + " --format=csv", true, ref iPid, ref sOut, ref sErr))
				{
					throw new Exception(sErr);
				}
				// csv: File,Rg,Rg StDev,I(0),I(0) StDev,First point,Last point,Quality,Aggregated
				// (header and one line); the values are read from the end, the file name may hold commas.
				string[] arrLine = sOut.Trim().Split('\n');
				// Only the last output line is used. For example
				// "a,b.dat,2.1,0.1,50,1,3,20,0.9,0.0" splits into 10 fields, so iTop = 10 - 8 = 2;
				// arrVal[2] is Rg and arrVal[9] is Aggregated, even though the name held a comma.
				string[] arrVal = arrLine[arrLine.Length - 1].Trim().Split(',');
				int iTop = arrVal.Length - 8;
				double dRg = 0;
				// iTop below 1 means fewer than 9 fields, so no file column is present. That case,
				// or an Rg that does not parse, is reported as no Guinier range found; the later
				// Parse calls throw on bad text.
				if (iTop < 1 || !double.TryParse(arrVal[iTop], out dRg))
				{
					throw new Exception("No Guinier range of " + iMinPt.ToString() + " points or more was found.\r\n - " + cInfo.sFileName);
				}
				clsGuinierResult cRes = new clsGuinierResult();
				cRes.dRg = dRg;
				cRes.dRgSigma = double.Parse(arrVal[iTop + 1]);
				cRes.dI0 = double.Parse(arrVal[iTop + 2]);
				cRes.dI0Sigma = double.Parse(arrVal[iTop + 3]);
				cRes.iFirst = int.Parse(arrVal[iTop + 4]);
				cRes.iLast = int.Parse(arrVal[iTop + 5]);
				cRes.dQuality = double.Parse(arrVal[iTop + 6]);
				cRes.dAggr = double.Parse(arrVal[iTop + 7]);
				// This is double division, so a dConc of 0 yields infinity or NaN rather than an
				// exception.
				cRes.dI0PerC = cRes.dI0 / cInfo.cShowData.dConc;
				// iAutorg records which tool produced the result: 1 for the standard tool, 2 for
				// kek.
				cRes.iAutorg = bKek ? 2 : 1;
				cInfo.cGuiResult = cRes;

				sMap = "<cap>Autorg...\t<vis>";
				// Reporting ii + 1 means the count shows rows finished; in single-row mode only
				// the chosen row reports.
				bw.ReportProgress(ii + 1, sMap);
			}
			bRetStatus = true;

			return bRetStatus;
		}

		private bool fOutputPltAnalysis(object sender, DoWorkEventArgs e)
		{
			// Checks cancellation once at the start, then writes one file per item in
			// m_cOutput.arrList when bIndiv is set, and then the single collected file when
			// bCollect is set.
			bool bRetStatus = false;
			BackgroundWorker bw = (BackgroundWorker)sender;

			string sMap = "";
			string sMsg = "";
			List<string> arrLog = new List<string>();
			arrLog.Clear();

			string sNow = "";

			sMsg = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " --> Output data Start";
			Console.WriteLine(sMsg);
			//		CancelCheck
			if (!fChkRunProcCancel(bw, e)) { return bRetStatus; }
			//		Individual
			if (m_cOutput.bIndiv)
			{
				// The bar maximum is the number of enabled rows copied into arrList, not the full
				// list.
				sMap = "<max>" + m_cOutput.arrList.Count.ToString() + "\t<cap>Output individual data...\t<vis>";
				bw.ReportProgress(0, sMap);
				for (int ii = 0; ii < m_cOutput.arrList.Count; ii++)
				{
					sNow = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");

					// A false return from the writer sets e.Cancel and stops the job, so a failed
					// write ends it the same way a user cancel does.
					if (!CLS_OUTPUT.outputIndivAnalysisData(
						sNow, 
						m_cOutput.sPath, 
						m_cAnaFrmData.emState, 
						m_cOutput.arrList[ii]))
					{
						e.Cancel = true;
						return bRetStatus;
					}
					sMap = "<cap>Output individual data...\t<vis>";
					// This reports ii after item ii is written, one behind the finished count; the
					// report after the loop brings it up to the full count.
					bw.ReportProgress(ii, sMap);
					// Each step sleeps 250 ms. With 4 files the individual phase sleeps 5 times,
					// which adds at least 1.25 s.
					Thread.Sleep(250);
				}
				sMap = "<cap>Output individual data...\t<vis>";
				bw.ReportProgress(m_cOutput.arrList.Count, sMap);
				Thread.Sleep(250);
			}
			//		Collect
			if (m_cOutput.bCollect)
			{
				sNow = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");

				// The collected output is written once from the whole m_cOutput, after any
				// individual files.
				if (!CLS_OUTPUT.outputCollectAnalysisData(
					sNow,
					m_cOutput.sPath, 
					m_cAnaFrmData.emState, 
					m_cOutput))
				{
					e.Cancel = true;
					return bRetStatus;
				}
				sMap = "<cap>Output collected data...\t<notvis>";
				bw.ReportProgress(0, sMap);
				Thread.Sleep(250);
			}
			sMap = "<cap>All Complete!\t<notvis>";
			bw.ReportProgress(0, sMap);
			Thread.Sleep(250);
			// The result is true even when both bIndiv and bCollect are off; nothing is written,
			// yet "All Complete!" is still shown.
			bRetStatus = true;

			return bRetStatus;
		}

		private bool fOutputGuinierResult(object sender, DoWorkEventArgs e)
		{
			// Only collected output is written here; bIndiv is not consulted.
			bool bRetStatus = false;
			BackgroundWorker bw = (BackgroundWorker)sender;

			string sMap = "";
			string sMsg = "";
			List<string> arrLog = new List<string>();
			arrLog.Clear();

			string sNow = "";

			sMsg = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " --> Output Result Start";
			Console.WriteLine(sMsg);
			//		CancelCheck
			if (!fChkRunProcCancel(bw, e)) { return bRetStatus; }
			//		Collect
			if (m_cOutput.bCollect)
			{
				sNow = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");

				if (!CLS_OUTPUT.outputCollectGuinierResult(
					sNow,
					m_cOutput.sPath,
					m_cOutput))
				{
					e.Cancel = true;
					return bRetStatus;
				}
				sMap = "<cap>Output collected data...\t<notvis>";
				bw.ReportProgress(0, sMap);
				Thread.Sleep(250);
			}
			sMap = "<cap>All Complete!\t<notvis>";
			bw.ReportProgress(0, sMap);
			Thread.Sleep(250);
			bRetStatus = true;

			return bRetStatus;
		}

		//Plotの出力条件をcOutputに入れる(PLOTの情報を入れる)
		private void fSetOutputData()
		{
			string sPath = "";

			// Output workers read m_cOutput, so this fills it ahead of an output run. The path
			// goes through chkPathEnd before it is stored.
			sPath = clsCommonUtil.chkPathEnd(m_cSettingInfo.sOutPath);
			m_cOutput.sPath = sPath;
			m_cOutput.arrList.Clear();
			for (int ii = 0; ii < m_arrAnalysisList.Count; ii++)
			{
				// Only enabled rows go into arrList, in list order.
				if (m_arrAnalysisList[ii].bEnable)
				{
					clsAnalysisInfo cInfo = m_arrAnalysisList[ii];
					m_cOutput.arrList.Add(cInfo);
				}
			}
			m_cOutput.bIndiv = m_cSettingInfo.bOutIndiv;
			m_cOutput.bCollect = m_cSettingInfo.bOutCollect;
			m_cOutput.sCollectFile = "";
			if (m_cSettingInfo.bOutCollect)
			{
				// The collected file name is sOutCollect plus the first entry of
				// SAVE_FILE_EXTENSION; it stays empty when collection is off.
				m_cOutput.sCollectFile = m_cSettingInfo.sOutCollect + CLS_SETUP.SAVE_FILE_EXTENSION[0];
			}
		}

		//自分が管理するAnalysis情報をクリアする
		private void fDelArrAnaListInfo()
		{
			// When the shared registry is empty, nothing is removed and the main list is not
			// refreshed.
			int iCount = CLS_ANAPLT.getCountData();
			if (iCount == 0)
			{
				return;
			}
			// The entry is found by both window handle and form name. A negative or out-of-range
			// index skips the delete, but the main list is still refreshed.
			int idx = CLS_ANAPLT.getIdxAnaListInfo(m_cAnaFrmData.hwndFrm, m_cAnaFrmData.sName);
			if(idx >= 0 && idx < iCount)
			{
				//管理情報をクリアする
				CLS_ANAPLT.delArrAnaListInfo(idx);
			}
			//メインの管理情報を更新する
			FORM_MAIN.fUpdateAnaPltList();
		}

		//Lanel処理
		private void fSetStatusDone()
		{
			// Adds " Done." to the last text set by fSetStatuslbl, for example "Loading" becomes
			// "Loading Done.".
			string sMsg = m_sStatusMsg + " Done.";
			fSetStatus(sMsg);
		}
		private void fSetStatuslbl(string sMsg)
		{
			// The text is kept so that fSetStatusDone can append to it later.
			m_sStatusMsg = sMsg;
			fSetStatus(m_sStatusMsg);
		}
		private void fSetStatus(string status)
		{
			tsStatus.Text = status;
		}

		//総合メモリサイズ表示
		private void fSetTotalMem(string def = "")
		{
			// Without m_bDebug the label is blanked at the end, so the memory text built here is
			// seen only in debug mode.
			tsMem.Text = "TotalMemory: ";
			if (def.Length == 0)
			{
				tsMem.Text += clsCommonUtil.getMemoryInfo() + " byte.";
			}
			else
			{
				tsMem.Text += def;
			}
			if (!m_bDebug)
			{
				tsMem.Text = "";
			}
		}
		#endregion
		#region "Backgroudworker"
		#region "Analysis event"
		//解析データ出力
		private void bwOutputAnalysis_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			fOutputPltAnalysis(sender, e);
		}

		//Guinier result出力
		private void bwOutputGuinierResult_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			fOutputGuinierResult(sender, e);
		}

		//Autorg all処理
		private void bwAutorgAll_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			fAutorgAll(sender, e);
		}

		//Autorg_kek all処理 
		private void bwAutorgKekAll_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			// Same as bwAutorgAll_DoWork, but passes true so the kek executable is used.
			fAutorgAll(sender, e, true);
		}
		#endregion
		#endregion
		#region "Datagrid"

		//標準品設定
		private Bitmap fGetStandardBmp(Bitmap bmp)
		{
			// Draws on a copy: a 13 px white disc at (1,1), then an 11 px tomato disc at (2,2),
			// which leaves a one-pixel white ring. The input bitmap is disposed, so callers must
			// use only the returned one.
			Bitmap bmpReturn = new Bitmap(bmp);
			//GDI描画
			using (Graphics gra = Graphics.FromImage(bmpReturn))
			{
				gra.SmoothingMode = SmoothingMode.HighQuality;
				gra.FillEllipse(new SolidBrush(Color.White), 1, 1, 13, 13);
				gra.FillEllipse(new SolidBrush(Color.Tomato), 2, 2, 11, 11);
			}
			bmp.Dispose();
			bmp = null;
			System.GC.Collect();
			return bmpReturn;
		}

		private void dgPltFileList_Set()
		{
			// BeginUpdate and EndUpdate bracket the whole rebuild.
			clsGuiUtil.BeginUpdate(this.dgPltFileList);

			dgPltList_Clear(dgPltFileList);

			// While m_bInsert is true, the CellValueChanged and dirty-state handlers return early,
			// so filling cells does not trigger redraws.
			m_bInsert = true;

			for (int ii = 0; ii < m_arrAnalysisList.Count; ii++)
			{
				clsAnalysisInfo cInfo = m_arrAnalysisList[ii];

				try
				{
					// Rows[ii] matches item ii because the grid was emptied first and one row is
					// added per item.
					dgPltFileList.Rows.Add();

					dgPltFileList.Rows[ii].Cells[0].Value = cInfo.bEnable;
					dgPltFileList.Rows[ii].Cells[1].Value = cInfo.sId;

					Bitmap bmp = new Bitmap(15, 15);
					if (cInfo.bStd)
					{
						bmp = fGetStandardBmp(bmp);
					}
					// Column 2 gets a fresh 15x15 bitmap per row, blank or with the standard mark;
					// dgPltList_Clear disposes these later.
					dgPltFileList.Rows[ii].Cells[2].Value = bmp;
					dgPltFileList.Rows[ii].Cells[3].Value = fGetSampleBmp(cInfo.iColor);
					dgPltFileList.Rows[ii].Cells[4].Value = cInfo.sFileName;
					dgPltFileList.Rows[ii].Cells[5].Value = cInfo.cShowData.dFactor.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
					dgPltFileList.Rows[ii].Cells[6].Value = cInfo.cShowData.dMulti.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
					dgPltFileList.Rows[ii].Cells[7].Value = cInfo.cShowData.dConc.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
				}
				catch (Exception ex)
				{
					clsCommonUtil.showMsg(ex.Message, 0);
				}
			}

			// -1 means no row is selected.
			m_iFileListSelectIndex = -1;
			//選択を解除する
			clsGuiUtil.dgv_ClearSelection(dgPltFileList);

			m_bInsert = false;

			clsGuiUtil.EndUpdate(this.dgPltFileList);
		}

		private void dgPltHideList_Set()
		{
			dgPltList_Clear(dgPltHideList);

			// iRow counts only added rows; if items 0 and 2 are enabled, they fill rows 0 and 1.
			// This grid has no checkbox column, so the standard mark is in column 1 and the sample
			// image in column 2, which is the column dgPltList_Clear disposes.
			int iRow = 0;
			for (int ii = 0; ii < m_arrAnalysisList.Count; ii++)
			{
				clsAnalysisInfo cInfo = m_arrAnalysisList[ii];

				try
				{
					if (cInfo.bEnable)
					{
						dgPltHideList.Rows.Add();

						dgPltHideList.Rows[iRow].Cells[0].Value = cInfo.sId;

						Bitmap bmp = new Bitmap(15, 15);
						if (cInfo.bStd)
						{
							bmp = fGetStandardBmp(bmp);
						}
						dgPltHideList.Rows[iRow].Cells[1].Value = bmp;
						dgPltHideList.Rows[iRow].Cells[2].Value = fGetSampleBmp(cInfo.iColor);
						dgPltHideList.Rows[iRow].Cells[3].Value = cInfo.sFileName;
						dgPltHideList.Rows[iRow].Cells[4].Value = cInfo.cShowData.dFactor.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
						dgPltHideList.Rows[iRow].Cells[5].Value = cInfo.cShowData.dConc.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
						iRow++;
					}
				}
				catch (Exception ex)
				{
					clsCommonUtil.showMsg(ex.Message, 0);
				}
			}
			clsGuiUtil.dgv_ClearSelection(dgPltHideList);
		}

		private void dgPltFileList_BaseSet()
		{
			// Refreshes only the standard-mark column. Rows[ii] must exist for every list item, so
			// dgPltFileList_Set must have filled the grid first.
			clsGuiUtil.BeginUpdate(dgPltFileList);

			for (int ii = 0; ii < m_arrAnalysisList.Count; ii++)
			{
				try
				{
					Bitmap bmp = new Bitmap(15, 15);
					if (m_arrAnalysisList[ii].bStd)
					{
						bmp = fGetStandardBmp(bmp);
					}
					//同じBitmapは作成できない構成なので削除してから挿入する
					if (dgPltFileList.Rows[ii].Cells[2].Value != null)
					{
						// The old bitmap is disposed before the new one is assigned.
						Bitmap bmpDel = (Bitmap)dgPltFileList.Rows[ii].Cells[2].Value;
						bmpDel.Dispose();
						bmpDel = null;
						System.GC.Collect();
					}
					dgPltFileList.Rows[ii].Cells[2].Value = bmp;
				}
				catch (Exception ex)
				{
					clsCommonUtil.showMsg(ex.Message, 0);
				}
			}
			clsGuiUtil.EndUpdate(dgPltFileList);
		}

		private void dgPltList_Clear(DataGridView dg)
		{
			if (dg.Rows.Count > 0)
			{
				// Rows are removed from the end so the remaining indices stay valid; with 3 rows
				// it removes 2, 1 and then 0.
				for (int ii = dg.Rows.Count - 1; ii >= 0; ii--)
				{
					//Bitmapはcell情報を解除していても保持されているので強制的に削除する
					if (dg.Rows[ii].Cells[2].Value != null)
					{
						// The cast expects a Bitmap in column 2 of whichever grid is passed.
						Bitmap bmp = (Bitmap)dg.Rows[ii].Cells[2].Value;
						bmp.Dispose();
						bmp = null;
						System.GC.Collect();
					}
					dg.Rows.RemoveAt(ii);
				}
			}
		}

		private void dgPltFileList_DragEnter(object sender, DragEventArgs e)
		{
			// Every drag is accepted; the drop handler decides what to do with the data.
			e.Effect = DragDropEffects.All;
		}

		private void dgPltFileList_DragDrop(object sender, DragEventArgs e)
		{
			List<string> arrNullList = new List<string>();
			arrNullList.Clear();
			//		Dragdrop実行の間はControl操作を無効にする
			fSetCtrl_Enabled(false);
			// Only file-drop data is handled; any other drop goes straight to the redraw below.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] sFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);

				//Extensionのチェックは別途行う
				string sErr = "";
				List<string> arrNewFiles = new List<string>();
				// On failure sortList's error is shown, controls are enabled again and the method
				// returns without a redraw.
				if (!clsCommonUtil.sortList(sFiles, ref arrNewFiles, ref sErr))
				{
					clsCommonUtil.showMsg(sErr, 0);
					fSetCtrl_Enabled(true);
					return;
				}

				// fEntryAnaFileList receives the names that sortList produced.
				fEntryAnaFileList(arrNewFiles.ToArray());
			}
			//		Plotは再描画する(ファイルが範囲外にあると落ちるのでそのために必要)
			//プログレスバー表示
			pnlAction_Show(true, 0);
			//描画ストップ
			clsGuiUtil.BeginUpdate(this.chtMain);
			//再描画
			fDrawPlot();
			//Guinier Line
			fDrawGuinierLine();
			//Scaleを分析直線部に集中させる
			fSetScaleArea();
			//描画スタート
			clsGuiUtil.EndUpdate(this.chtMain);
			//プログレスバー非表示
			pnlAction_Show(false, 0);
			//Control操作を有効に戻す
			fSetCtrl_Enabled(true);

			// Refresh runs after the controls are enabled again, so the form repaints in its
			// usable state.
			this.Refresh();
		}

		private void dgPltFileList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (m_arrAnalysisList.Count == 0) { return; }

			//コントロールロード時は、stay係数等を変更理しようとしてもCurrentCellは0のままなので、
			//先に次の行に進む
			if (m_bInsert) { return; }
			//チェックボックスの値を確定させる
			if (this.dgPltFileList.CurrentCellAddress.X == 0 && this.dgPltFileList.IsCurrentCellDirty)
			{
				// Committing the checkbox at once makes CellValueChanged fire on the click, not
				// when the cell later loses focus.
				this.dgPltFileList.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		private void dgPltFileList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (m_arrAnalysisList.Count == 0) { return; }

			if (m_bInsert) { return; }

			// Only the enable checkbox triggers this. fSetArrAnalysisListToDG copies the grid into
			// the list before the chart is redrawn.
			if (e.ColumnIndex == 0)
			{
				//プログレスバー
				pnlAction_Show(true, 0);
				//再描画ストップ
				clsGuiUtil.BeginUpdate(this.chtMain);
				//設定変数をセットする
				fSetArrAnalysisListToDG();

				//再描画
				fDrawPlot();
				//Guinier Line
				fDrawGuinierLine();
				//Scaleを分析直線部に集中させる
				fSetScaleArea();
				//再描画スタート
				clsGuiUtil.EndUpdate(this.chtMain);
				//プログレスバー非表示
				pnlAction_Show(false, 0);
				this.Refresh();
			}
		}

		//選択行の色を変えるだけの関数
		private void dgPltFileList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Only the current cell is restyled, and only when it is in column 5 or 7.
			if (dgPltFileList[e.ColumnIndex, e.RowIndex].Equals(dgPltFileList.CurrentCell))
			{
				if (dgPltFileList.CurrentCell.ColumnIndex == 5 || dgPltFileList.CurrentCell.ColumnIndex == 7)
				{
					e.CellStyle.SelectionBackColor = System.Drawing.Color.LemonChiffon;
					e.CellStyle.SelectionForeColor = System.Drawing.Color.Black;
				}
			}
		}

		private void dgPltFileList_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			if (dgPltFileList.Columns[e.ColumnIndex].Name.Equals("clFactor") ||
				dgPltFileList.Columns[e.ColumnIndex].Name.Equals("clConc"))
			{
				double dVal = 0;
				// Text that does not parse becomes 0. The value is rounded to three places, so
				// "1.23456" gives 1235 / 1000 = 1.235 and is then formatted.
				double.TryParse(e.Value.ToString(), out dVal);

				dVal = Math.Round(dVal * 1000) / 1000;
				String strVal = dVal.ToString(clsCommonUtil.getFormatToString(CLS_OUTPUT.DigitConcFactor));
				e.Value = strVal;
				// ParsingApplied tells the grid to take e.Value as the final parsed value.
				e.ParsingApplied = true;
			}
		}

		private void dgPltFileList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (dgPltFileList.Columns[e.ColumnIndex].Name.Equals("clFactor") ||
				dgPltFileList.Columns[e.ColumnIndex].Name.Equals("clConc"))
			{
				double dVal = 0;

				// If the old value does not parse, m_dBefValueDatagrid keeps whatever was stored
				// by an earlier edit.
				if (double.TryParse(dgPltFileList[e.ColumnIndex, e.RowIndex].Value.ToString(), out dVal))
				{
					m_dBefValueDatagrid = dVal;
				}
			}
		}

		private void dgPltFileList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (dgPltFileList.Columns[e.ColumnIndex].Name.Equals("clFactor"))
			{
				double dVal = 0;

				// Nothing happens unless the factor parses and differs from the value before the
				// edit. A change redraws the plot, sets the state to Factor and updates the title.
				if (double.TryParse(dgPltFileList[e.ColumnIndex, e.RowIndex].Value.ToString(), out dVal) && dVal != m_dBefValueDatagrid)
				{

					//再描画ストップ
					clsGuiUtil.BeginUpdate(this.chtMain);

					fSetArrAnalysisListToDG();
					fUpdatePlot();

					//再描画スタート
					clsGuiUtil.EndUpdate(this.chtMain);

					//Analysisの状態変更
					m_cAnaFrmData.emState = emStdState.Factor;
					fmAnaPlt_SetTitle();
					return;
				}
			}
			else if (dgPltFileList.Columns[e.ColumnIndex].Name.Equals("clConc"))
			{
				double dVal = 0;

				// A concentration change copies the grid into the list but does not redraw the
				// plot. In Guinier mode it updates the result data and refreshes the result view
				// through the scroll handler.
				if (double.TryParse(dgPltFileList[e.ColumnIndex, e.RowIndex].Value.ToString(), out dVal) && dVal != m_dBefValueDatagrid)
				{
					//再描画ストップ
					clsGuiUtil.BeginUpdate(this.chtMain);

					fSetArrAnalysisListToDG();

					//再描画スタート
					clsGuiUtil.EndUpdate(this.chtMain);

					//Consを編集した場合はGuinierResultを編集する
					if (m_cAnaFrmData.emClass.Equals(emAnaPltMode.Guinier))
					{
						fSetConcArrGuiResultData();
						sbvGuiResult_Scroll(null, null);
					}
				}
			}
		}

		private void dgPltFileList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is DataGridViewTextBoxEditingControl)
			{
				DataGridView dgv = (DataGridView)sender;
				DataGridViewTextBoxEditingControl tbox = (DataGridViewTextBoxEditingControl)e.Control;
				//一旦移譲する
				tbox.KeyPress -= new KeyPressEventHandler(dgTextBox_KeyPress);
				//数値セルの入力
				if (dgPltFileList.CurrentCell.OwningColumn.Name.Equals("clFactor") || dgPltFileList.CurrentCell.OwningColumn.Name.Equals("clConc"))
				{
					// The editing control is reused across cells, so the key handler is removed
					// first and added back only for the two numeric columns. This avoids adding it
					// twice and keeps it off other columns.
					tbox.KeyPress += new KeyPressEventHandler(dgTextBox_KeyPress);
				}
			}
		}

		private void dgPltFileList_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks arrive with RowIndex -1 and are ignored.
			if (e.RowIndex < 0)
			{
				return;
			}
			DataGridView dgv = (DataGridView)sender;

			//Std button
			if (dgv.Columns[e.ColumnIndex].Name.Equals("clStd"))
			{
				// After fSetBaseArrList changes the standard row, only the mark column is redrawn.
				fSetBaseArrList(e.RowIndex);
				dgPltFileList_BaseSet();
				return;
			}

			//color button
			if (dgv.Columns[e.ColumnIndex].Name.Equals("clColor"))
			{
				clsAnalysisInfo cInfo = this.m_arrAnalysisList[e.RowIndex];
				// The palette opens on the row's current color; after OK, the chosen index is read
				// from CLS_COLORTABLE.m_iSelectIndex.
				fmColorPallet frm = new fmColorPallet(CLS_LOG, CLS_SETUP, CLS_COLORTABLE, false, cInfo.iColor, m_bDebug);
				DialogResult ret = frm.ShowDialog();
				frm.Dispose();
				frm = null;
				System.GC.Collect();
				if (ret == DialogResult.OK)
				{
					if (cInfo.iColor != CLS_COLORTABLE.m_iSelectIndex)
					{
						cInfo.iColor = CLS_COLORTABLE.m_iSelectIndex;
						// RemoveAt followed by Insert puts the row back at the same index.
						this.m_arrAnalysisList.RemoveAt(e.RowIndex);
						this.m_arrAnalysisList.Insert(e.RowIndex, cInfo);
					}
					//Datagridviewは一度セルのボタンを押して色を変更して、同じセルのボタンを再度押すと
					//なぜか表示されている色が前の色になってるで、色を変えただけでなく、datagridも再構成する
					this.dgPltFileList.CellValueChanged -= new DataGridViewCellEventHandler(dgPltFileList_CellValueChanged);
					dgPltFileList_Set();
					dgPltHideList_Set();
					clsGuiUtil.dgv_ClearSelection(dgPltFileList);
					this.dgPltFileList.CellValueChanged += new DataGridViewCellEventHandler(dgPltFileList_CellValueChanged);
					//Plot書き換え
					btnChtDraw_Click(null, null);
				}
			}
		}
		#endregion
	}
}

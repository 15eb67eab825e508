/*
 * Converts pixel positions on the main and excerpt charts into axis values and keeps separate zoom
 * ("cap") rectangles and excerpt pick values for the Average and Subtract plot modes. It loads
 * plot files into the main plot data and, when a pick value is set, into the excerpt data as well.
 * It keeps both stores in step when entries are added, replaced, removed or checked, and writes
 * excerpt intensities to a tab-separated text file with a "#" header. Most setters act on the mode
 * in m_emPlotMode, while several getters take the mode as an argument, so the current mode must be
 * set before storing values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using clsImgAggrPrj;

namespace WAngler
{
    public partial class uclPlot : UserControl
    {
		// MAIN GRAPH AREA POSITION GET ////////
		private PointF getMainPixelPositionToValue(int x, int y)
		{
			string sLog = "";
			// Maps a pixel offset inside chtMain to a value on the first chart area's axes, so the
			// same pixel gives a different value after the axes are zoomed or rescaled.
			double posX = chtMain.ChartAreas[0].AxisX.PixelPositionToValue(x);
			double posY = chtMain.ChartAreas[0].AxisY.PixelPositionToValue(y);

			PointF POS = new PointF((float)posX, (float)posY);

			sLog = "getMainPixelPositionToValue: x=" + x.ToString() + " y=" + y.ToString();
			sLog += " / PosX=" + posX.ToString() + " PosY=" + posY.ToString();
			// The conversion is only logged to the console; callers receive just the returned
			// point.
			Console.WriteLine(sLog);

			return POS;
		}

		// EXCERPT GRAPH AREA POSITION GET ////////
		private PointF getExcerptPixelPositionToValue(int x, int y)
		{
			// Same conversion as for the main chart, but against chtExcerpt's first chart area and
			// without logging.
			double posX = chtExcerpt.ChartAreas[0].AxisX.PixelPositionToValue(x);
			double posY = chtExcerpt.ChartAreas[0].AxisY.PixelPositionToValue(y);

			PointF POS = new PointF((float)posX, (float)posY);
			
			return POS;
		}

		// OUTPUT FILE HEADER ////////
		private string[] getOutputHeaderLine(clsPlotEx cPltEx, string sDate)
		{
			// Collects the header lines in order: date, application version, data type, output
			// column type, picking point, one line per file, then the "##" break line.
			List<string> lstHeader = new List<string>();
			lstHeader.Clear();
			string sLine = "";

			// Date //
			sLine = "# Date: " + sDate;
			lstHeader.Add(sLine);

			// Version //
			sLine = "# " + FORM_MAIN.AppName + " Version: " + FORM_MAIN.Version;
			lstHeader.Add(sLine);

			// Title //
			sLine = "# Type: Point pick DATA";
			lstHeader.Add(sLine);

			// Data Extent //
			sLine = "# Output type: " + cPltEx.s1stCol;
			lstHeader.Add(sLine);

			// Point Position //
			sLine = "# Picking point: "
						+ cPltEx.dExcerptVal.ToString(clsCommonUtil.getFormatToString(7));
			// Reads arrParam[0], so the caller must pass excerpt data with at least one entry,
			// otherwise the indexer throws before the header is built.
			sLine += " (" + cPltEx.arrParam[0].cData.Col1.ToString() + ")";
			lstHeader.Add(sLine);

			// File List //
			for (int i = 0; i < cPltEx.arrParam.Count; i++)
			{
				// Produces lines such as "# File: [id] name", one per excerpt entry, whether or
				// not the entry is checked for plotting.
				sLine = "# File: [" + cPltEx.arrParam[i].sId + "] " + cPltEx.arrParam[i].sFileName;
				lstHeader.Add(sLine);
			}

			// Header Break //
			lstHeader.Add("##");

			// return //
			return lstHeader.ToArray();
		}

		// OUTPUT FILE SAVE ////////
		private bool saveOutputExData(string sSaveFile, string[] arrHeader, clsPlotEx cPltEx, ref string retErrMsg)
		{
			// Stays false unless every line is written; any exception leaves it false and puts the
			// message in retErrMsg.
			bool bRet = false;
			retErrMsg = "";
			StreamWriter writer = null;
			try
			{
				string sLine = "";
				// The second argument false overwrites an existing file instead of appending, and
				// the text is encoded as Shift_JIS.
				writer = new StreamWriter(sSaveFile, false, Encoding.GetEncoding("shift_jis"));

				// Header lines come first, so the "##" break is followed by the data count and the
				// column title line.
				for (int i = 0; i < arrHeader.Length; i++)
				{
					writer.WriteLine(arrHeader[i]);
				}

				// Number of DATA //
				sLine = "# Number of DATA: " + cPltEx.arrParam.Count.ToString();
				writer.WriteLine(sLine);

				// Title //
				sLine = "# FileID" + "\t" + "I";
				writer.WriteLine(sLine);

				// Intensity //
				for (int i = 0; i < cPltEx.arrParam.Count; i++)
				{
					// Each row is the entry id and its Col2 value separated by a tab, for example
					// "3\t1520.4", for every entry whatever its bPlot flag.
					sLine = cPltEx.arrParam[i].sId + "\t"
								+ cPltEx.arrParam[i].cData.Col2.ToString();
					writer.WriteLine(sLine);
				}

				bRet = true;
			}
			catch (Exception ex)
			{
				// The exception is not rethrown; the file may already be partly written when this
				// returns false.
				retErrMsg = ex.Message;
			}
			finally
			{
				// Runs on success and on failure, so the file handle is released even if a write
				// throws.
				if (writer != null)
				{
					writer.Close();
					writer.Dispose();
					writer = null;
				}
			}

			return bRet;
		}

		// PLOT FILE LIST ENTRY //
		private void entryPlotFileList(string[] arrFile)
		{
			// Variable //
			string sLog = "";
			// Names of files rejected by extension, collected into one message shown after all
			// files are processed.
			string sOutput = "";
			bool bSame = false;
			string sTypeErr = "";
			string sOutputFiles = "";
			// Carries the column type of the last accepted file into setPlotFile, so later files
			// are judged against the type set by earlier ones.
			string getType = DEF_STR;

			// List Init //
			List<clsPlotParam> lstParam = new List<clsPlotParam>();
			lstParam.Clear();

			// Plot Flg //
			bool bPlot = false;

			// File Sort //
			List<string> lstSort = new List<string>();
			// Files are handled in sorted order; if sorting fails, the error is shown and nothing
			// is loaded.
			if (!clsCommonUtil.sortList(arrFile, ref lstSort, ref sLog))
			{
				clsCommonUtil.showMsg(sLog, (int)clsCommonUtil.emMESSAGE_KIND.ST_NO);
				return;
			}
			foreach (string sFile in lstSort.ToArray())
			{
				// File Check //
				if (!checkEntryFile(sFile, ref bSame))
				{
					// A file with the wrong extension is listed and skipped, and processing of the
					// remaining files continues.
					sOutput += "- " + sFile + "\r\n";
					continue;
				}
				if (bSame)
				{
					continue;
				}
				// Cleared for each file so that a report from the previous file is not attributed
				// to this one.
				sLog = "";
				sOutputFiles = "";

				// Get Data //
				clsPlotParam cParam = new clsPlotParam();
				// Only files that setPlotFile accepts are added; the accepted file's Col1st
				// becomes the type passed in for the next file.
				if (setPlotFile(sFile, getType, ref cParam, ref sLog, ref sOutputFiles))
				{
					lstParam.Add(cParam);
					getType = cParam.Col1st;
					bPlot = true;
				}

				// Any file named by setPlotFile here is collected under a single "Different type"
				// heading, which is added only once.
				if (sOutputFiles.Length > 0)
				{
					if (sTypeErr.Length == 0)
					{
						sTypeErr = "Different type of output file has been specified.\r\n\r\n";
					}
					sTypeErr += "  - " + sOutputFiles + "\r\n";
				}
			}

			// Plot Data Set //
			setPlotDataParam(lstParam.ToArray());

			// The invalid-file message appears after valid files have already been stored, so a
			// mixed selection still loads the good files.
			if (sOutput.Length > 0)
			{
				clsCommonUtil.showMsg("Invalid file has been selected.\r\n\r\n"
											+ sOutput, (int)clsCommonUtil.emMESSAGE_KIND.ST_NO);
			}

			// The colour, list, scale buttons and detail panels are refreshed only when at least
			// one file was accepted in this call.
			if (bPlot)
			{
				setPlotColor();
				setListPlotFile();
				setBtnScaleEnabled();

				// Label Init //
				pnlDatAve.Visible = false;
				pnlSubtract.Visible = false;
				pnlHidden.Visible = true;

				// Redraws the plot for the currently selected tab.
				drawPlotFileList(tabPlot.SelectedIndex, false);
			}

			// Type mismatches are reported in the information panel instead of a message box,
			// after the plot has been refreshed.
			if (sTypeErr.Length > 0)
			{
				txtInfomation.Text = sTypeErr;
				pnlInformation.Visible = true;
				pnlInformation.Enabled = true;
			}
		}

		// CENTER GET //
		private void getParamCenter(string line, ref string retCenterX, ref string retCenterY)
		{
			retCenterX = "";
			retCenterY = "";
			// Splits on '/' and takes the text after "X: " or "Y: ", for example "X: 512.0 / Y:
			// 480.5" gives "512.0" and "480.5"; a missing part stays "", and a later matching part
			// overwrites an earlier one.
			string[] arrCenter = line.Split('/');
			for (int i = 0; i < arrCenter.Length; i++)
			{
				if (arrCenter[i].Contains("X: "))
				{
					retCenterX = arrCenter[i].Replace("X: ", "").Trim();
				}
				else if (arrCenter[i].Contains("Y: "))
				{
					retCenterY = arrCenter[i].Replace("Y: ", "").Trim();
				}
			}
		}

		// TILTS GET //
		private void getParamTilts(string line, ref string retHorizontal, ref string retVertical)
		{
			retHorizontal = "";
			retVertical = "";
			// Same parsing as getParamCenter, using the "H: " and "V: " markers; a part containing
			// both markers is read as H only.
			string[] arrTilts = line.Split('/');
			for (int i = 0; i < arrTilts.Length; i++)
			{
				if (arrTilts[i].Contains("H: "))
				{
					retHorizontal = arrTilts[i].Replace("H: ", "").Trim();
				}
				else if (arrTilts[i].Contains("V: "))
				{
					retVertical = arrTilts[i].Replace("V: ", "").Trim();
				}
			}
		}

		// FILE ENTRY TYPE CHECK //
		private bool checkEntryFile(string file, ref bool retSame)
		{
			bool bRet = false;

			retSame = false;
			// Only the extension is checked, with a case-sensitive comparison against the
			// plot-file extension from the setup.
			if (!clsCommonUtil.getFileExtension(file).Equals(CLS_SETUP.SAVE_FILE_EXTENSION[(int)clsSetup.emSETUP_SAVE_FILE.PLOT_FILE]))
			{
				return bRet;
			}

			bRet = true;
			return bRet;
		}

		// PLOT DATA EXCERPT CHECK //
		private int checkExcerptPlotFlg(emPlotMode emMode)
		{
			// Returns -1 when the mode has no excerpt data, otherwise the number of entries whose
			// bPlot is true, which can be 0.
			int iRet = -1;
			clsPlotEx cPlotEx = getExcerptPlotDataMode(emMode);
			if (cPlotEx == null)
			{
				return iRet;
			}

			iRet = 0;
			for (int i = 0; i < cPlotEx.arrParam.Count; i++)
			{
				if (cPlotEx.arrParam[i].bPlot)
				{
					iRet++;
				}
			}

			return iRet;
		}

		// PLOT DATA MAIN CHECK //
		private int checkMainPlotFlg(emPlotMode emMode)
		{
			// Returns -1 when the mode has no main plot data, otherwise the count of entries with
			// PlotFlg set.
			int iRet = -1;
			clsPlot cPlot = getMainPlotDataMode(emMode);
			if (cPlot == null)
			{
				return iRet;
			}

			iRet = 0;
			for (int i = 0; i < cPlot.Params.Length; i++)
			{
				if (cPlot.Params[i].PlotFlg) { iRet++; }
			}

			return iRet;
		}

		// PLOT LIST FLAG SET //
		private void setListPlotFlg()
		{
			// Copies each grid row's checkbox into the main entry and the excerpt entry with the
			// same index, so grid rows must stay in the same order as Params.
			clsPlot cPlot = getMainPlotDataMode(m_emPlotMode);
			clsPlotEx cPlotEx = getExcerptPlotDataMode(m_emPlotMode);
			if (cPlot == null || cPlotEx == null)
			{
				return;
			}
			if (cPlot.Params.Length == 0)
			{
				return;
			}

			bool bPlot = false;
			for (int i = 0; i < cPlot.Params.Length; i++)
			{
				// The cell value is cast directly to bool, so a cell with no value cannot be read
				// here.
				bPlot = (bool)dgvPlotFile[(int)LIST_PLOT_COL.CHK, i].Value;
				cPlot.Params[i].PlotFlg = bPlot;
				// The excerpt list is updated only when it has entries, and it is indexed by the
				// same row number as the main list.
				if (cPlotEx.arrParam.Count > 0)
				{
					cPlotEx.arrParam[i].bPlot = bPlot;
				}
			}
		}

		// AUTORUN MODE //
		public void setAutorunMode(bool flg)
		{
			// Operation Valid / Invalid //
			m_bAutorun = flg;
			// Autorun turns off dropping, chart interaction and every list and output button, and
			// passing false turns them back on.
			dgvPlotFile.AllowDrop = !flg;
			chtMain.Enabled = !flg;
			chtExcerpt.Enabled = !flg;
			btnListClear.Enabled = !flg;
			btnChecked.Enabled = !flg;
			btnUnchecked.Enabled = !flg;
			btnLineDetails_SetEnabled(!flg);
			btnListRedraw.Enabled = !flg;
			btnExPlot.Enabled = !flg;
			btnExOutput_SetEnabled(!flg);
			btnDetClose.Enabled = !flg;
		}


		
		// START GRAPH AREA CAP //
		private PointF getMainAreaValueStart(emPlotMode emMode)
		{
			// Modes other than Average and Subtract return the default point (0, 0).
			PointF pfRet = new PointF();

			switch (emMode)
			{
				case emPlotMode.Average:
					pfRet = new PointF(m_stMainScrolAreaAve.pfStart.X, m_stMainScrolAreaAve.pfStart.Y);
					break;
				case emPlotMode.Subtract:
					pfRet = new PointF(m_stMainScrolAreaSub.pfStart.X, m_stMainScrolAreaSub.pfStart.Y);
					break;
			}

			return pfRet;
		}

		// LAST GRAPH AREA CAP //
		private PointF getMainAreaValueLast(emPlotMode emMode)
		{
			// As with the start point, any other mode returns (0, 0).
			PointF pfRet = new PointF();

			switch (emMode)
			{
				case emPlotMode.Average:
					pfRet = new PointF(m_stMainScrolAreaAve.pfLast.X, m_stMainScrolAreaAve.pfLast.Y);
					break;
				case emPlotMode.Subtract:
					pfRet = new PointF(m_stMainScrolAreaSub.pfLast.X, m_stMainScrolAreaSub.pfLast.Y);
					break;
			}

			return pfRet;
		}

		// START GRAPH AREA CAP
		private void setMainAreaValueStart(PointF pfSt)
		{
			// X and Y are stored separately and always into the rectangle of m_emPlotMode, whereas
			// the getters take the mode as a parameter.
			setMainAreaValue(true, true, pfSt.X);
			setMainAreaValue(true, false, pfSt.Y);
		}

		// LAST GRAPH AREA CAP
		private void setMainAreaValueLast(PointF pfLt)
		{
			setMainAreaValue(false, true, pfLt.X);
			setMainAreaValue(false, false, pfLt.Y);
		}

		// DEFAULT //
		private void setMainAreaDefault(bool bDefault)
		{
			string sLog = "setMainAreaDefault: ";

			switch (m_emPlotMode)
			{
				case emPlotMode.Average:
					sLog += "Ave ";
					m_stMainScrolAreaAve.bDefault = bDefault;
					break;
				case emPlotMode.Subtract:
					sLog += "Sub ";
					m_stMainScrolAreaSub.bDefault = bDefault;
					break;
				default:
					// With no matching mode, the log text is replaced and no flag is stored.
					sLog = "No Mode.";
					break;
			}

			sLog += bDefault.ToString();
			Console.WriteLine(sLog);
		}

		// GET DEFAULT MODE //
		private bool getMainAreaDefault()
		{
			// Returns false for any mode other than Average or Subtract.
			string sLog = "getMainAreaDefault: ";
			bool bRet = false;

			switch (m_emPlotMode)
			{
				case emPlotMode.Average:
					sLog += "Ave ";
					bRet = m_stMainScrolAreaAve.bDefault;
					break;
				case emPlotMode.Subtract:
					sLog += "Sub ";
					bRet = m_stMainScrolAreaSub.bDefault;
					break;
				default:
					sLog = "No Mode.";
					break;
			}

			sLog += bRet.ToString();
			Console.WriteLine(sLog);

			return bRet;
		}
		
		// GRAPH AREA CAP SET //
		private void setMainAreaValue(bool bStart, bool bX, float fValue)
		{
			// round to 7 decimal places //
			double tmpValue = (double)fValue;
			// Rounds to 7 decimal places before storing, so 0.123456789 is kept as about
			// 0.1234568, within float precision.
			tmpValue = Math.Round(tmpValue, 7);
			float rValue = (float)tmpValue;

			// Only the rectangle of the current mode changes; other modes are left as they are.
			switch (m_emPlotMode)
			{
				case emPlotMode.Average:
					if (bStart)
					{
						if (bX) { m_stMainScrolAreaAve.pfStart.X = rValue; }
						else { m_stMainScrolAreaAve.pfStart.Y = rValue; }
					}
					else
					{
						if (bX) { m_stMainScrolAreaAve.pfLast.X = rValue; }
						else { m_stMainScrolAreaAve.pfLast.Y = rValue; }
					}
					break;
				case emPlotMode.Subtract:
					if (bStart)
					{
						if (bX) { m_stMainScrolAreaSub.pfStart.X = rValue; }
						else { m_stMainScrolAreaSub.pfStart.Y = rValue; }
					}
					else
					{
						if (bX) { m_stMainScrolAreaSub.pfLast.X = rValue; }
						else { m_stMainScrolAreaSub.pfLast.Y = rValue; }
					}
					break;
			}
		}

		// EXCERPT VALUE GET //
		public double getExcerptValue(emPlotMode emMode)
		{
			// Returns 0.0 for other modes, which checkExcerptValueMode treats as no pick.
			double dRet = 0.0;

			switch (emMode)
			{
				case emPlotMode.Average:
					dRet = m_dPlotAveExcerpt;
					break;
				case emPlotMode.Subtract:
					dRet = m_dPlotSubExcerpt;
					break;
			}

			return dRet;
		}

		// EXCERPT VALUE SET //
		public void setExcerptValue(emPlotMode emMode, double dValue)
		{
			switch (emMode)
			{
				case emPlotMode.Average:
					m_dPlotAveExcerpt = dValue;
					break;
				case emPlotMode.Subtract:
					m_dPlotSubExcerpt = dValue;
					break;
			}
		}

		// EXCERPT VALUE MODE CHECK //
		public bool checkExcerptValueMode(emPlotMode emMode)
		{
			bool bRet = false;

			switch (emMode)
			{
				case emPlotMode.Average:
					// A positive value means an excerpt pick is active for the mode; zero or a
					// negative value means none.
					if (m_dPlotAveExcerpt > 0.0) { bRet = true; }
					break;
				case emPlotMode.Subtract:
					if (m_dPlotSubExcerpt > 0.0) { bRet = true; }
					break;
			}

			return bRet;
		}

		// EXCERPT VALUE TYPE CHECK //
		public bool checkExcerptValueType(emPlotType emType)
		{
			bool bRet = false;

			switch (emType)
			{
				// ImgAverage uses the Average pick value, while DatAverage and Subtract share the
				// Subtract pick value.
				case emPlotType.ImgAverage:
					if (m_dPlotAveExcerpt > 0.0) { bRet = true; }
					break;
				case emPlotType.DatAverage:
				case emPlotType.Subtract:
					if (m_dPlotSubExcerpt > 0.0) { bRet = true; }
					break;
			}

			return bRet;
		}



		// PLOT AREA SIZE GET // MAIN
		private void getPlotAreaSize()
		{
			Axis AxisX = chtMain.ChartAreas[0].AxisX;
			Axis AxisY = chtMain.ChartAreas[0].AxisY;
			double surfaceX_St = 0.0;
			double surfaceX_Lt = 0.0;
			double surfaceY_St = 0.0;
			double surfaceY_Lt = 0.0;

			try
			{
				// Converts the full data range into pixels, then orders each pair so that ST holds
				// the smaller pixel; on the Y axis, larger values usually map to smaller pixels,
				// for example max 20 px and min 400 px gives ST.Y 20 and LT.Y 400.
				surfaceX_St = AxisX.ValueToPixelPosition(MAIN_ALL_VAL_X.Min);
				surfaceX_Lt = AxisX.ValueToPixelPosition(MAIN_ALL_VAL_X.Max);
				surfaceY_St = AxisY.ValueToPixelPosition(MAIN_ALL_VAL_Y.Min);
				surfaceY_Lt = AxisY.ValueToPixelPosition(MAIN_ALL_VAL_Y.Max);

				MAIN_PLT_AREA_PX_ST.X = (float)surfaceX_St;
				MAIN_PLT_AREA_PX_LT.X = (float)surfaceX_Lt;
				if (surfaceX_St > surfaceX_Lt)
				{
					MAIN_PLT_AREA_PX_ST.X = (float)surfaceX_Lt;
					MAIN_PLT_AREA_PX_LT.X = (float)surfaceX_St;
				}

				MAIN_PLT_AREA_PX_ST.Y = (float)surfaceY_St;
				MAIN_PLT_AREA_PX_LT.Y = (float)surfaceY_Lt;
				if (surfaceY_St > surfaceY_Lt)
				{
					MAIN_PLT_AREA_PX_ST.Y = (float)surfaceY_Lt;
					MAIN_PLT_AREA_PX_LT.Y = (float)surfaceY_St;
				}
			}
			catch (Exception ex)
			{
				// A failed conversion is only logged, and fields set before the failure keep their
				// new values.
				Console.WriteLine("Err getPlotAreaSize: " + ex.Message);
			}
		}

		// PLOT AREA SIZE GET // EXCERPT
		private void getPlotExAreaSize()
		{
			Axis AxisX = chtExcerpt.ChartAreas[0].AxisX;
			Axis AxisY = chtExcerpt.ChartAreas[0].AxisY;
			// Uses the axis limits currently in force rather than the data range.
			double surfaceX_St = AxisX.Minimum;
			double surfaceY_St = AxisY.Minimum;
			double surfaceX_Lt = AxisX.Maximum;
			double surfaceY_Lt = AxisY.Maximum;

			// If any limit fails the check, the method returns and keeps the previous EXCERPT
			// pixel bounds.
			if (!clsCommonUtil.checkDoubleValueEnable(surfaceX_St)
				|| !clsCommonUtil.checkDoubleValueEnable(surfaceX_Lt)
				|| !clsCommonUtil.checkDoubleValueEnable(surfaceY_St)
				|| !clsCommonUtil.checkDoubleValueEnable(surfaceY_Lt))
			{
				return;
			}

			surfaceX_St = AxisX.ValueToPixelPosition(surfaceX_St);
			surfaceX_Lt = AxisX.ValueToPixelPosition(surfaceX_Lt);
			surfaceY_St = AxisY.ValueToPixelPosition(surfaceY_St);
			surfaceY_Lt = AxisY.ValueToPixelPosition(surfaceY_Lt);

			// Ordering works the same way as in getPlotAreaSize, so ST always ends up with the
			// smaller pixel coordinate on each axis.
			EXCERPT_PLT_AREA_PX_ST.X = (float)surfaceX_St;
			EXCERPT_PLT_AREA_PX_LT.X = (float)surfaceX_Lt;
			if (surfaceX_St > surfaceX_Lt)
			{
				EXCERPT_PLT_AREA_PX_ST.X = (float)surfaceX_Lt;
				EXCERPT_PLT_AREA_PX_LT.X = (float)surfaceX_St;
			}

			EXCERPT_PLT_AREA_PX_ST.Y = (float)surfaceY_St;
			EXCERPT_PLT_AREA_PX_LT.Y = (float)surfaceY_Lt;
			if (surfaceY_St > surfaceY_Lt)
			{
				EXCERPT_PLT_AREA_PX_ST.Y = (float)surfaceY_Lt;
				EXCERPT_PLT_AREA_PX_LT.Y = (float)surfaceY_St;
			}
		}

		// PLOT COLOR GET //
		public Color getPlotColor(int idx)
		{
			Color retColor = Color.Empty;
			// An index of -1 gives Color.Empty; other indexes wrap around the colour table, so
			// index 13 with 10 colours uses colour 3.
			if (idx != -1)
			{
				clsColorInfo cInfo = CLS_COLORTABLE.getColorInfo(
										idx % CLS_COLORTABLE.m_arrColorIndex.Length);
				retColor = Color.FromArgb(cInfo.Alpha, cInfo.R, cInfo.G, cInfo.B);
			}
			return retColor;
		}

		// PLOT COLOR INTEGER GET //
		public int getPlotColorIdx()
		{
			// Returns the lowest colour-table index that no main entry uses; for colours {0, 1,
			// 3}, indexes 0 and 1 are skipped and 2 is returned.
			int iRet = 0;
			int chk = 0;
			int cnt = 0;
			clsPlot cPlot = getMainPlotDataMode(m_emPlotMode);
			if (cPlot == null)
			{
				// -1 means no plot data; getPlotColor turns it into Color.Empty.
				return -1;
			}

			for (int i = 0; i < CLS_COLORTABLE.m_arrColorIndex.Length; i++)
			{
				chk = 0;
				for (int j = 0; j < cPlot.Params.Length; j++)
				{
					// chk counts the entries checked before a match, so it reaches Params.Length
					// only when index i is unused.
					if (i.Equals(cPlot.Params[j].Color))
					{
						break;
					}
					chk++;
				}
				if (chk >= cPlot.Params.Length)
				{
					iRet = i;
					break;
				}
				cnt += 1;
			}
			// cnt counts the used indexes that were passed over; when it exceeds PLOT_MAX, the
			// colour of the first entry is reused.
			if (cnt > PLOT_MAX)
			{
				iRet = cPlot.Params[0].Color;
			}

			return iRet;
		}

		// 色見本ラインを描く //
		private void drawSampleLine(int color)
		{
			Color tmpColor = Color.Empty;
			tmpColor = this.getPlotColor(color);

			// A new bitmap the size of the picture box is filled with a single solid colour.
			Bitmap tmpBmp = new Bitmap(pbxColorLine.Width, pbxColorLine.Height);
			using (Graphics g = Graphics.FromImage(tmpBmp))
			{
				SolidBrush sBrs = new SolidBrush(tmpColor);
				g.FillRectangle(sBrs, 0, 0, pbxColorLine.Width, pbxColorLine.Height);

				sBrs.Dispose();
				sBrs = null;
			}

			// The previous image is disposed before it is replaced, so repeated calls do not keep
			// old bitmaps alive.
			if (pbxColorLine.Image != null)
			{
				pbxColorLine.Image.Dispose();
				pbxColorLine.Image = null;
			}

			// 描いた色見本を貼り付け //
			pbxColorLine.Image = tmpBmp;
		}

		// EXCERPT DATA SCALE DRAW //
		private void drawScaleExArea(bool reset = false)
		{
			// With reset, the excerpt zoom is reset and no scale is applied.
			if (reset)
			{
				setChartExZoomReset();
				return;
			}

			setScaleExArea();
		}

		// AVERAGE PLOT LABEL SETTING //
		public void setAverageSetting(stAverageParametor stParam, bool bDef = false)
		{
			// Every label starts at DEF_STR, so a call with bDef true shows DEF_STR everywhere.
			string detectorName = DEF_STR;
			string detectorModel = DEF_STR;
			string wavelength = DEF_STR;
			string distance = DEF_STR;
			string center = DEF_STR;
			string tilts = DEF_STR;

			// Detector Name //
			if (detectorName.Length == 0) { detectorName = DEF_STR; }
			if (detectorModel.Length == 0) { detectorModel = DEF_STR; }

			if (!bDef)
			{
				detectorName = stParam.sDetectorName;
				detectorModel = stParam.sDetectorModel;
				// Values are formatted with 5 decimal digits and given their units, for example
				// "X=512.00000, Y=480.50000 [px]".
				wavelength = stParam.dWavelength.ToString(clsCommonUtil.getFormatToString(5)) + " [A]";
				distance = stParam.dDistance.ToString(clsCommonUtil.getFormatToString(5)) + " [mm]";
				center = "X="
							+ stParam.pfCenter.X.ToString(clsCommonUtil.getFormatToString(5))
							+ ", Y="
							+ stParam.pfCenter.Y.ToString(clsCommonUtil.getFormatToString(5))
							+ " [px]";
				tilts = "H="
							+ stParam.dHorizontal.ToString(clsCommonUtil.getFormatToString(5))
							+ ", V="
							+ stParam.dVertical.ToString(clsCommonUtil.getFormatToString(5))
							+ " [degree]";
			}

			lblDetectorName.Text = detectorName;
			lblDetectorModel.Text = detectorModel;
			lblWavelength.Text = wavelength;
			lblDistance.Text = distance;
			lblCenter.Text = center;
			lblTilts.Text = tilts;
		}

		// PLOT PARAMETOR LABEL SETTING //
		private void setPlotParam(clsPlotParam param)
		{
			string format = "";
			double setVal = 0.0;
			bool bRet = true;

			// Fills the detail panel from a single entry, using the text fields as they are and
			// formatting the numeric fields.
			lblSet2col.Text = param.Col2nd;
			lblSetCenter.Text = "X=" + param.CenterX
								+ "  Y=" + param.CenterY;
			lblSetDate.Text = param.Date;
			lblSetDistance.Text = param.Distance + " [mm]";
			lblSetFile.Text = getParamFile1Low(param.Files, -1);
			lblSetTilts.Text = "H=" + param.Horizontal
								+ "  V=" + param.Vertical;
			lblSetWL.Text = param.Wavelength + " [A]";

			// Each file path is cut to its own character limit (81, 74 or 78) before it is shown.
			lbl_SetText(lblCellFile, clsCommonUtil.getStrCharacterLimit(param.CellFile, 81));
			lbl_SetText(lblBackFile, clsCommonUtil.getStrCharacterLimit(param.BackgroundFile, 74));
			lbl_SetText(lblSmpFile, clsCommonUtil.getStrCharacterLimit(param.SampleFile, 78));
			format = clsCommonUtil.getFormatToString(3);
			lbl_SetDouble(lblCellMulti, param.CellMulti, format, false);
			lbl_SetDouble(lblBackMulti, param.BackgroundMulti, format, false);
			lbl_SetDouble(lblSmpConc, param.SampleConc, format, false);
			lbl_SetDouble(lblSmpMulti, param.SampleMulti, format, false);

			format = "";
			setVal = 0.0;
			bRet = true;
			// With PsvFlg unset, PSV is passed as 0.0 with an empty format and flag true, and the
			// same flag is passed for the conversion factor, so both labels are shown the same
			// way.
			if (param.PsvFlg)
			{
				format = clsCommonUtil.getFormatToString(3);
				setVal = param.Psv;
				bRet = false;
			}
			lbl_SetDouble(lblPsv, setVal, format, bRet);
			lbl_SetDouble(lblPhi, param.Phi, clsCommonUtil.getFormatToString(5), false);
			lbl_SetDouble(lblConversionFactor, param.ConversionFactor,
							clsCommonUtil.getFormatToString(7), bRet);

			lblFileNum.Text = clsCommonUtil.getFileNumStr(param.Files.Length);
			lblFileName.Text = param.FileName;

			string files = "";
			// Shows the first file, cut to 88 characters; when there are more, a second line gives
			// their count padded to 110 characters, for example " ... " plus the count for 4 extra
			// files.
			if (param.Files.Length > 0)
			{
				files = " - " + param.Files[0];
				files = clsCommonUtil.getStrCharacterLimit(files, 88);
				if (param.Files.Length > 1)
				{
					string otherFiles = " ... " + clsCommonUtil.getFileNumStr(param.Files.Length - 1)
											+ " in the addition.";
					files += "\r\n";
					files += clsCommonUtil.getDisitNumPadding(otherFiles, " ", 110);
				}
			}
			lblAveFiles.Text = files;

			// サンプルライン描画 //
			drawSampleLine(param.Color);
			pbxColorLine.Visible = true;

			// Plot Parametor Panel Visible Setting //
			// one type only plot //
			pnlSubtract.Visible = false;
			pnlDatAve.Visible = false;
			pnlHidden.Visible = false;
			// At most one parameter panel becomes visible: Subtract or DatAverage; any other type
			// leaves all three hidden.
			if (param.PlotType.Equals(emPlotType.Subtract))
			{
				pnlSubtract.Visible = true;
			}
			else if (param.PlotType.Equals(emPlotType.DatAverage))
			{
				pnlDatAve.Visible = true;
			}
		}

		// PLOT DATA PARAMETER ADD : MAIN //
		private void addMainPlotData(clsPlotParam param)
		{
			// Looks up the main plot by the entry's plot type, not by the current mode.
			clsPlot cPlot = getMainPlotDataType(param.PlotType);
			if (cPlot == null)
			{
				return;
			}

			// when same filename exist... //
			if (cPlot.Params.Length > 0)
			{
				// Scans backwards so that removing an entry does not shift the entries still to be
				// checked; every entry with the same FileName is replaced.
				for (int i = cPlot.Params.Length - 1; i >= 0; i--)
				{
					if (param.FileName.Equals(cPlot.Params[i].FileName))
					{
						// The type is turned into a mode before deleting, so the index refers to
						// the plot that belongs to that mode.
						deleteMainPlotDataType(i, param.PlotType);
					}
				}
			}

			cPlot.addParam(param);
			// The range is recomputed after each add so that axis scaling includes the new entry.
			cPlot.setMaxMin();
		}

		// PLOT DATA PARAMETER ADD : EXCERPT //
		private void addExcerptPlotData(clsPlotExParam paramEx, emPlotMode emMode)
		{
			clsPlotEx cPlotEx = getExcerptPlotDataMode(emMode);
			if (cPlotEx == null)
			{
				return;
			}

			// when same filename exist... //
			if (cPlotEx.arrParam.Count > 0)
			{
				// Removes entries with the same file name, backwards for the same reason as in the
				// main list.
				for (int i = cPlotEx.arrParam.Count - 1; i >= 0; i--)
				{
					if (paramEx.sFileName.Equals(cPlotEx.arrParam[i].sFileName))
					{
						deleteExcerptPlotDataMode(i, emMode);
					}
				}
			}

			cPlotEx.arrParam.Add(paramEx);
			// setExcerptPlotDataMaxMin counts checked entries for m_emPlotMode, which is the mode
			// setPlotDataParam passes in.
			setExcerptPlotDataMaxMin(ref cPlotEx);
		}

		// PLOT DATA PARAMETOR DELETE BY MODE //
		private void deleteMainPlotDataMode(int idx, emPlotMode emMode)
		{
			deleteMainPlotData(idx, emMode);
		}

		// PLOT DATA PARAMETOR DELETE BY TYPE //
		private void deleteMainPlotDataType(int idx, emPlotType emType)
		{
			// Starts as None; if getMainPlotModeToType leaves it unchanged, the mode lookup
			// decides whether anything is deleted.
			emPlotMode emMode = emPlotMode.None;
			getMainPlotModeToType(emType, ref emMode);

			deleteMainPlotData(idx, emMode);
		}

		// PLOT DATA PARAMETOR DELETE MAIN //
		private void deleteMainPlotData(int idx, emPlotMode emMode)
		{
			clsPlot cPlot = getMainPlotDataMode(emMode);
			if (cPlot == null)
			{
				return;
			}
			if (cPlot.Params.Length == 0)
			{
				return;
			}

			// An index past the end is ignored without error.
			if (idx >= cPlot.Params.Length)
			{
				return;
			}

			cPlot.removeParam(idx);
		}

		// PLOT DATA PARAMETOR DELETE BY TYPE //
		private void deleteExcerptPlotDataType(int idx, emPlotType emType)
		{
			clsPlotEx cPlotEx = getExcerptPlotDataType(emType);
			if (cPlotEx == null)
			{
				return;
			}

			deleteExcerptPlotData(idx, cPlotEx);
		}

		// PLOT DATA PARAMETOR DELETE BY MODE //
		private void deleteExcerptPlotDataMode(int idx, emPlotMode emMode)
		{
			clsPlotEx cPlotEx = getExcerptPlotDataMode(emMode);
			if (cPlotEx == null)
			{
				return;
			}

			deleteExcerptPlotData(idx, cPlotEx);
		}

		// PLOT DATA PARAMETOR DELETE EXCERPT //
		private void deleteExcerptPlotData(int idx, clsPlotEx cPlotEx)
		{
			if (cPlotEx == null)
			{
				return;
			}
			if (idx >= cPlotEx.arrParam.Count)
			{
				return;
			}

			// Removing an entry also recomputes the excerpt Y range.
			cPlotEx.arrParam.RemoveAt(idx);
			setExcerptPlotDataMaxMin(ref cPlotEx);
		}

		// EXCERPT DATA MAX MIN SETTING //
		private void setExcerptPlotDataMaxMin(ref clsPlotEx retPlotEx)
		{
			// Start values that any plotted value replaces; for checked values 5, 2 and 9 the
			// result is max 9 and min 2.
			double dMax = double.MinValue;
			double dMin = PLOT_SCALE_MAX;

			if (retPlotEx == null)
			{
				return;
			}
			// With no checked entries, the method returns early and the previous dMaxY and dMinY
			// stay in place.
			int iCnt = this.checkExcerptPlotFlg(m_emPlotMode);
			if (iCnt == 0)
			{
				return;
			}

			// Set Max Min //
			for (int i = 0; i < retPlotEx.arrParam.Count; i++)
			{
				if (retPlotEx.arrParam[i].bPlot)
				{
					if (dMax < retPlotEx.arrParam[i].cData.Col2)
					{
						dMax = retPlotEx.arrParam[i].cData.Col2;
					}
					if (dMin > retPlotEx.arrParam[i].cData.Col2)
					{
						dMin = retPlotEx.arrParam[i].cData.Col2;
					}
				}
			}
			retPlotEx.dMaxY = dMax;
			retPlotEx.dMinY = dMin;
		}

		// AVERAGE DATA SET //
		public void setPlotDataParam(clsPlotParam[] arrParam)
		{
			// For each entry, finds the main plot for the current mode and the entry's type, and
			// skips entries that have none.
			for (int i = 0; i < arrParam.Length; i++)
			{
				clsPlot cPlot = getMainPlotDataModeType(m_emPlotMode, arrParam[i].PlotType);
				if (cPlot == null)
				{
					continue;
				}

				// Set Plot Parametor //
				if (!cPlot.checkPlotParam(arrParam[i].Col1st) && cPlot.Col1st.Equals(DEF_STR))
				{
					cPlot.Col1st = arrParam[i].Col1st;
					cPlot.Col2nd = arrParam[i].Col2nd;
					cPlot.CenterX = arrParam[i].CenterX;
					cPlot.CenterY = arrParam[i].CenterY;
					cPlot.Wavelength = arrParam[i].Wavelength;
					cPlot.Distance = arrParam[i].Distance;
					cPlot.Horizontal = arrParam[i].Horizontal;
					cPlot.Vertical = arrParam[i].Vertical;
					cPlot.clearParam();
				}

				// Only entries whose column type matches are stored; a full plot first drops index
				// 0, the earliest stored entry.
				if (cPlot.checkPlotParam(arrParam[i].Col1st))
				{
					if (cPlot.Params.Length >= PLOT_MAX)
					{
						deleteMainPlotDataType(0, arrParam[i].PlotType);
					}
					addMainPlotData(arrParam[i]);

					// An excerpt entry is built only when a pick value is active for this plot
					// type, and it follows the same drop-oldest rule.
					if (checkExcerptValueType(arrParam[i].PlotType))
					{
						clsPlotEx cPlotEx = getExcerptPlotDataType(arrParam[i].PlotType);
						cPlotEx.s1stCol = arrParam[i].Col1st;
						clsPlotExParam cPlotExParam = makeExcertPlotDataParam(arrParam[i]);
						if (cPlotEx.arrParam.Count >= PLOT_MAX)
						{
							deleteExcerptPlotDataType(0, arrParam[i].PlotType);
						}
						addExcerptPlotData(cPlotExParam, m_emPlotMode);
					}
				}
			}
		}

		// GRAPH AREA CAP CHECK AND DRAW //
		private void setPnlScaleParamMsCap()
		{
			PointF pfStart = new PointF();
			PointF pfLast = new PointF();
			string sLog = "";

			// The cap scale is applied and the control repainted only when checkMainScaleMsCap
			// accepts the two capture points.
			if (checkMainScaleMsCap(ref pfStart, ref pfLast, ref sLog))
			{
				setMainScaleParam((int)emMAIN_SCAL_PARAM.CAP);
				Refresh();
			}
		}

		// GRAPH AREA CAP CHECK //
		private bool checkMainScale(double startX, double startY, double lastX, double lastY)
		{
			bool bRet = true;
			double value = 0;

			// Y values are compared at two decimals, truncated: 1.234 and 1.239 both become 123,
			// so the area is rejected.
			double Y0 = (int)(startY * 100);
			double Y1 = (int)(lastY * 100);
			value = Y0 - Y1;
			if ((int)value == 0)
			{
				bRet = false;
			}

			// On a log X axis, X is compared the same way; on a linear axis, last minus start must
			// be at least 1e-07, which also rejects reversed points.
			if (LOG_MODE_X)
			{
				double X0 = (int)(startX * 100);
				double X1 = (int)(lastX * 100);
				value = X0 - X1;
				if ((int)value == 0)
				{
					bRet = false;
				}
			}
			else
			{
				double X0 = startX;
				double X1 = lastX;
				value = X1 - X0;
				if (value < 1e-07)
				{
					bRet = false;
				}
			}

			return bRet;
		}

		// GRAPH AREA CAP GET //
		private bool getMainAreaMsCap(ref PointF retStart, ref PointF retLast)
		{
			bool bRet = true;
			// The two capture points are sorted so that start holds the smaller X and Y and last
			// holds the larger.
			float startX = MS_CAP_1.X;
			float startY = MS_CAP_1.Y;
			float lastX = MS_CAP_2.X;
			float lastY = MS_CAP_2.Y;

			// SORT //
			if (MS_CAP_1.X > MS_CAP_2.X)
			{
				startX = MS_CAP_2.X;
				lastX = MS_CAP_1.X;
			}
			else if (MS_CAP_1.X == MS_CAP_2.X)
			{
				// Equal coordinates on either axis return false, but retStart and retLast are
				// still filled in.
				bRet = false;
			}

			if (MS_CAP_1.Y > MS_CAP_2.Y)
			{
				startY = MS_CAP_2.Y;
				lastY = MS_CAP_1.Y;
			}
			else if (MS_CAP_1.Y == MS_CAP_2.Y)
			{
				bRet = false;
			}

			retStart = new PointF(startX, startY);
			retLast = new PointF(lastX, lastY);

			return bRet;
		}
	}
}

/*
 * Supports ring calibration of captured images. init stores the image size, sector count, pixel
 * length and mask. setCalibrationTotal must then create CALI_TOTAL, and setTheoryData builds or
 * updates per-ring clsCalibrationCircle records inside it. For a sampled intensity profile, the
 * class finds a peak centre by fitting ln(value) to a quadratic with least squares; setPointInfo
 * fills ARR_POINT_DATA, SUM_POINT_DATA and DATA_NUM, and calc consumes them through EXP_ITEM, so
 * overlapping fits on one instance would mix those sums. It also writes gnuplot command text for
 * per-ring Gaussian fits, averages parameter sets weighted by reliability, and scores tilt guesses
 * by squared errors between theoretical and surveyed ring points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using System.Security.Principal;

using System.Xml.Serialization;


namespace clsImgAggrPrj
{
    /// <summary>
    /// Errors surface as bool results, ref error strings or the ERR_MSG field. Calls into
    /// CALI_TOTAL need setCalibrationTotal to have run first, because the field stays null until
    /// then.
    /// </summary>
    public class clsRefineCalibration
    {
        /// <summary>
        /// Size of the normal-equation system solved in calc: three unknowns (the x², x and
        /// constant terms of ln y). EXP_ITEM is therefore allocated as an N by N+1 augmented
        /// matrix.
        /// </summary>
        const int N = 3; //!< N = 3
       
        /// <summary>
        /// Created only by setCalibrationTotal. setTheoryData and the circle accessor wrappers
        /// dereference it directly, so they throw if it is still null.
        /// </summary>
        public clsCalibrationTotal CALI_TOTAL;          //!< clsCalibrationTotal

        /// <summary>
        /// Number of sectors per ring, passed on to each new clsCalibrationCircle. init derives
        /// AGGREGATE_AMGLE from it.
        /// </summary>
        private int REFINE_CALI_SECTOR;                 //!< 同心円の分割数
        private double AGGREGATE_AMGLE;                 //!< １サンプリングの角度[°]        
        /// <summary>
        /// Stays 0 until init runs, so reading PIX_LENGTH_A before init yields 0.
        /// </summary>
        private double PIX_LENGTH = 0;                  //!< ピクセルの長さ[mm]
        private UInt64 IMG_WIDTH = 0;                   //!< 撮影画像の横幅[px]
        private UInt64 IMG_HEIGHT = 0;                  //!< 撮影画像の高さ[px]
        /// <summary>
        /// Read as MASK_DATA[x, y] by getMaskData, so the first index is the horizontal pixel
        /// coordinate.
        /// </summary>
        private bool[,] MASK_DATA;                      //!< マスク画像の位置
        public List<clsCalibrationCycleInfo> ARR_THEORY = new List<clsCalibrationCycleInfo>();    //!< 理論値
        public List<clsCalibrationCycleInfo> ARR_SURVEY = new List<clsCalibrationCycleInfo>();    //!< 実測値        
        public List<clsCalibrationData> ARR_DATA = new List<clsCalibrationData>();                 //!< clsCalibrationData
        /// <summary>
        /// Scratch state for one peak fit: setPointInfo clears and refills it, and calc and
        /// calcGaussElimination read it immediately afterwards.
        /// </summary>
        private List<stPointInfo> ARR_POINT_DATA = new List<stPointInfo>();     //!< stPointInfo型配列変数
        /// <summary>
        /// Running sums over ARR_POINT_DATA (Σx, Σx², Σx³, Σx⁴, Σy, Σln y, Σx·ln y, Σx²·ln y).
        /// These are the entries of the least-squares normal equations.
        /// </summary>
        private stPointInfo SUM_POINT_DATA = new stPointInfo();                 //!< stPointInfo型配列変数
        /// <summary>
        /// Augmented 3x4 matrix rebuilt by each calc call. After elimination, column 3 holds the
        /// solved coefficients a, b and c.
        /// </summary>
        private double[,] EXP_ITEM;
        /// <summary>
        /// Count of points kept by setPointInfo. It plays the role of Σ1 in the third normal
        /// equation.
        /// </summary>
        private int DATA_NUM = 0;  //!< 描画した「ガウノ分布」から算出した区画数                                 

        /// <summary>
        /// Gaussian model with peak height a, centre b, width c and offset d. getGnuCommand writes
        /// its own numbered copies of this form for each ring.
        /// </summary>
        private string[] m_arrFitCommand = { "f(x)=a*exp(-(x-b)**2/(2*c**2))+d" }; //!< Gnuplot command

        /// <summary>
        /// Indexed modulo its length in getGnuCommand, so a thirteenth ring reuses the first
        /// colour.
        /// </summary>
        private string[] PLOT_COLOR = //!< Ｐｌｏｔ時の「色」        
        {
             "red", "dark-green", "orange", "dark-turquoise", "dark-magenta", "forest-green",
             "goldenrod", "royalblue", "orange-red", "green", "dark-khaki", "dark-cyan"
        };
        /// <summary>
        /// Overwritten by getMaskData and getPeakToGnuplot when they catch an exception. It is
        /// never cleared, so getErrMsg returns the most recent message even after later successes.
        /// </summary>
        public String ERR_MSG = ""; //!< エラーメッセージ用

        //! 4桁後ろは「<b>1e-07</b>」で表される
        public double PIX_LENGTH_A { get => PIX_LENGTH * Math.Pow(10, 7); }

        /// <summary>
        /// Set by init. It decides whether getPeakToGnuplot names a command file to be saved.
        /// </summary>
        private bool m_bDebug;

        /// <summary>
        /// 初期化設定
        /// </summary>
        /// <param name="width">撮影画像の横幅[px]</param>
        /// <param name="height">撮影画像の高さ[px]</param>
        /// <param name="sector">サンプリング角度[°]</param>
        /// <param name="pix">ピクセルの長さ[mm]</param>
        /// <param name="mask">マスク画像の位置</param>
        public void init(UInt64 width, UInt64 height, int sector, double pix, bool[,] mask, bool debug = false)
        {
            // init must run before setCalibrationTotal and setTheoryData, because both read the
            // image size, sector count and pixel length stored here.
            IMG_WIDTH = width;
            IMG_HEIGHT = height;
            REFINE_CALI_SECTOR = sector;
            // Degrees per sector, for example 36 sectors give 10.0°. The division is in double, so
            // a sector count of 0 yields infinity rather than an exception.
            AGGREGATE_AMGLE = 360.0 / (double)REFINE_CALI_SECTOR;

            PIX_LENGTH = pix;
            MASK_DATA = mask;
            m_bDebug = debug;
        }

        /// <summary>
        /// Replaces CALI_TOTAL with a new object built from these geometry values. Circles added to
        /// the previous object are not carried into the new one.
        /// </summary>
        public void setCalibrationTotal(double wavelength, double distance, double horizontal, double vertical
            , PointF center)
        {
            // clsCalibrationClass.cs
            CALI_TOTAL = new clsCalibrationTotal(wavelength, distance, horizontal, vertical, center, PIX_LENGTH_A, PIX_LENGTH_A);
        }

        /// <summary>
        /// Finds the circle for the pair (d, n) in CALI_TOTAL, or builds one from CALI_TOTAL's
        /// centre, wavelength, distance and pixel size plus this instance's sector count and image
        /// size. It then applies the current tilts and stores the circle. The result is true
        /// whenever the method returns; exceptions from CALI_TOTAL propagate to the caller.
        /// </summary>
        public bool setTheoryData(double d, int n)
        {
            bool bRet = false;
            bool bNew = false;

            clsCalibrationCircle cCircle = CALI_TOTAL.GetCircleData(d, n);
            if (cCircle == null)
            {
                cCircle = new clsCalibrationCircle(CALI_TOTAL.Center, CALI_TOTAL.Wavelength, CALI_TOTAL.Distance
                                , CALI_TOTAL.PxDist, CALI_TOTAL.PxDist
                                , d, n, REFINE_CALI_SECTOR, IMG_WIDTH, IMG_HEIGHT);
                bNew = true;
            }
            // Runs for both new and existing circles, so an existing circle picks up tilt values
            // changed in CALI_TOTAL since it was created.
            cCircle.SetTilts(CALI_TOTAL.Horizontal, CALI_TOTAL.Vertical);

            if (bNew) CALI_TOTAL.AddCircleData(cCircle);
            else
            {
                // An existing circle is written back at its own index, found again by the same (d,
                // n) lookup.
                int iIdx = CALI_TOTAL.GetCircleIndex(d, n);
                CALI_TOTAL.UpdateCircleData(iIdx, cCircle);
            }

            bRet = true;

            return bRet;
        }

        /// <summary>
        /// Returns false instead of throwing when the indices fall outside MASK_DATA or the mask
        /// was never set. In that case bMask stays false and ERR_MSG records the exception text
        /// with the x and y values.
        /// </summary>
        private bool getMaskData(int x, int y, ref bool bMask)
        {
            bool bRet = false;
            bMask = false;

            try
            {
                bMask = MASK_DATA[x, y];
                bRet = true;
            }
            catch (Exception e)
            {
                String sMsg = e.Message + "\r\n";
                sMsg += "x=" + x.ToString() + " y=" + y.ToString();
                ERR_MSG = sMsg;
            }

            return bRet;
        }

        /// <summary>
        /// 有効なデータのみを抽出する
        /// </summary>
        private List<stImageInfo> getArrImgDataEnable(List<stImageInfo> arrImg)
        {
            // Converts to an array and delegates, so both overloads share one filter.
            List<stImageInfo> arrRet = getArrImgDataEnable(arrImg.ToArray());
            return arrRet;
        }

        /// <summary>
        /// Keeps, in their original order, only entries whose bEnabled is true and whose dValue is
        /// finite. An empty or fully disabled input yields an empty list.
        /// </summary>
        private List<stImageInfo> getArrImgDataEnable(stImageInfo[] arrImg)
        {
            List<stImageInfo> arrRet = new List<stImageInfo>();
            arrRet.Clear();

            for (int i = 0; i < arrImg.Length; i++)
            {
                if (arrImg[i].bEnabled == false) continue;

                if (!double.IsNaN(arrImg[i].dValue) && !double.IsInfinity(arrImg[i].dValue))
                {
                    arrRet.Add(arrImg[i]);
                }
            }

            return arrRet;
        }

        /// <summary>
        /// Scans the sample index field i, not list positions. For i values 5, 3 and 9 the result
        /// is max 9 and min 3. An empty list leaves the sentinels -999 and +999.
        /// </summary>
        private void getMinMaxIdxImgInfo(List<stImageInfo> arrImg
            , ref int retMaxIdx, ref int retMinIdx)
        {
            retMaxIdx = -999;
            retMinIdx = +999;

            for (int i = 0; i < arrImg.Count; i++)
            {
                if (i == 0)
                {
                    retMaxIdx = arrImg[i].i;
                    retMinIdx = arrImg[i].i;
                }

                if (retMaxIdx < arrImg[i].i)
                {
                    retMaxIdx = arrImg[i].i;
                }
                else if (retMinIdx > arrImg[i].i)
                {
                    retMinIdx = arrImg[i].i;
                }
            }
        }

        /// <summary>
        /// Returns the list position (not the sample index i) of the largest dValue among enabled
        /// entries; ties keep the first. Both results start at 0, so if every value is 0 or below,
        /// the method reports position 0 with value 0.
        /// </summary>
        private void getMaxValToListImg(List<stImageInfo> arrImg,
            ref double retIdx, ref double retValue)
        {
            retIdx = 0;
            retValue = 0;

            double maxValue = 0.0;
            double maxIdx = 0.0;

            for (int i = 0; i < arrImg.Count; i++)
            {
                if (arrImg[i].bEnabled == false) continue;

                if (maxValue < arrImg[i].dValue)
                {
                    maxValue = arrImg[i].dValue;
                    maxIdx = i;
                }
            }

            retIdx = maxIdx;
            retValue = maxValue;
            return;
        }

        /// <summary>
        /// Produces starting guesses for a Gaussian fit: peak height, list position of the peak,
        /// and a width. The width is derived from the full width at half maximum found by
        /// clsSettingUtil.getHalfValueInfoSurvey around the peak.
        /// </summary>
        private void getDefaultValuToFit(List<stImageInfo> arrImg
            , ref double retPeak, ref double retPkIdx, ref double retHalfDist)
        {
            retPeak = 0;
            retPkIdx = 0;
            retHalfDist = 0;

            int iMinIdx = 0, iMaxIdx = 0;

            getMinMaxIdxImgInfo(arrImg, ref iMaxIdx, ref iMinIdx);

            double fwhm = 0.0;
            getMaxValToListImg(arrImg,
                ref retPkIdx, ref retPeak);

            clsSettingUtil.getHalfValueInfoSurvey(arrImg, retPeak/2.0, (int)retPkIdx, ref fwhm);
            if (fwhm > 0)
            {
                // The width guess is twice the reported half-maximum width, so fwhm 3 gives 6. A
                // non-positive result falls back to 5.0.
                retHalfDist = fwhm * 2.0;
            }
            else
            {
                retHalfDist = 5.0;
            }

            return;
        }

        /// <summary>
        /// Builds a two-column string table (sample index, value) from the usable entries and fills
        /// the fit range and starting guesses. With no usable entries it returns null and leaves
        /// the sentinels -999/+999 and zeros.
        /// </summary>
        private String[,] setStrArrToImgInfo(List<stImageInfo> arrImg
           , ref int retMaxIdx, ref int retMinIdx
            , ref double retPeak, ref double retPkIdx, ref double retHalfDist)
        {
            String[,] strRet = null;
            retMaxIdx = -999;
            retMinIdx = +999;
            retPeak = 0;
            retPkIdx = 0;
            retHalfDist = 0;

            List<stImageInfo> arrEnabledLst = getArrImgDataEnable(arrImg);
            int nDataCnt = arrEnabledLst.Count;
            if (nDataCnt > 0)
            {
                strRet = new String[nDataCnt, 2];

                getMinMaxIdxImgInfo(arrEnabledLst
                    , ref retMaxIdx, ref retMinIdx);
                getDefaultValuToFit(arrEnabledLst
                    , ref retPeak, ref retPkIdx, ref retHalfDist);

                // Converts the peak's list position into its sample index, because the fit's x
                // axis is i. For example, list position 2 holding i = 47 becomes 47.
                retPkIdx = arrEnabledLst[(int)retPkIdx].i;

                for (int i = 0; i < nDataCnt; i++)
                {
                    strRet[i, 0] = arrEnabledLst[i].i.ToString();
                    strRet[i, 1] = arrEnabledLst[i].dValue.ToString();
                }
            }

            return strRet;
        }

        /// <summary>
        /// Same table as the list overload, but the range and guesses are packed into
        /// stGnuFitDefInfo. bEnabled becomes true only when at least one usable entry exists, and
        /// getGnuCommand skips definitions whose bEnabled is false.
        /// </summary>
        private String[,] setStrArrToImgInfo(stImageInfo[] arrImg, ref stGnuFitDefInfo retGnuDef)
        {
            String[,] strRet = null;

            retGnuDef.bEnabled = false;
            retGnuDef.iMaxIdx = -999;
            retGnuDef.iMinIdx = +999;
            retGnuDef.dDefPeak = 0;
            retGnuDef.dDefPkIdx = 0;
            retGnuDef.dDefHalfDist = 0;

            List<stImageInfo> arrEnabledLst = getArrImgDataEnable(arrImg);
            int nDataCnt = arrEnabledLst.Count;
            if (nDataCnt > 0)
            {
                strRet = new String[nDataCnt, 2];

                getMinMaxIdxImgInfo(arrEnabledLst
                    , ref retGnuDef.iMaxIdx, ref retGnuDef.iMinIdx);
                getDefaultValuToFit(arrEnabledLst
                    , ref retGnuDef.dDefPeak, ref retGnuDef.dDefPkIdx, ref retGnuDef.dDefHalfDist);

                // Same list-position to sample-index conversion as in the list overload, applied
                // to the packed peak guess.
                retGnuDef.dDefPkIdx = arrEnabledLst[(int)retGnuDef.dDefPkIdx].i;
                retGnuDef.bEnabled = true;

                for (int i = 0; i < nDataCnt; i++)
                {
                    strRet[i, 0] = arrEnabledLst[i].i.ToString();
                    strRet[i, 1] = arrEnabledLst[i].dValue.ToString();
                }
            }

            return strRet;
        }

        public bool saveDataFile(clsSurveyCalData[] arrImg, String[] arrFile
            , ref stGnuFitDefInfo[] retDefData, ref String[] retCmdPath)
        {
            // Both outputs are sized to the number of file names, one slot per ring, whether or
            // not that ring is enabled.
            retDefData = new stGnuFitDefInfo[arrFile.Length];
            retCmdPath = new string[arrFile.Length];

            bool bRet = false;

            try
            {

                bRet = true;
            }
            catch (Exception e)
            {
                bRet = false;
                Console.WriteLine("SaveDataFile: " + e.Message);
            }

            return bRet;
        }

        /// <summary>
        /// For each enabled definition, emits starting values for a, b and c, a numbered Gaussian
        /// function and a fit command over [iMinIdx:iMaxIdx]. It then optionally adds a plot and
        /// always adds a variable save. Parameter names use the compacted counter k, while file
        /// paths and colours use the original position i, so arrGnuPath must stay aligned with
        /// arrDef.
        /// </summary>
        public void getGnuCommand(stGnuFitDefInfo[] arrDef, String[] arrGnuPath, String sSaveFile, String sCmdFile, bool bPlot
            , ref List<String> retCmd, ref String[] retParam)
        {
            retCmd.Clear();

            String strCmd = "";
            String strPlot = "";
            String strExtra = "";

            int nArrLen = 0;
            for (int i = 0; i < arrDef.Length; i++)
            {
                if (arrDef[i].bEnabled == true)
                {
                    nArrLen += 4;
                }
            }
            // Four parameter names per enabled ring. With three definitions of which two are
            // enabled, retParam holds a0,b0,c0,d0,a1,b1,c1,d1.
            retParam = new String[nArrLen];

            int k = 0;
            for (int i = 0; i < arrDef.Length; i++)
            {
                if (arrDef[i].bEnabled != true) continue;

                String sParA = "a" + k.ToString();
                String sParB = "b" + k.ToString();
                String sParC = "c" + k.ToString();
                String sParD = "d" + k.ToString();

                retParam[k * 4 + 0] = sParA;
                retParam[k * 4 + 1] = sParB;
                retParam[k * 4 + 2] = sParC;
                retParam[k * 4 + 3] = sParD;
                // Only a, b and c get explicit starting values; the offset d is left to gnuplot's
                // handling of a variable with no assigned value.
                strCmd = sParA + "=" + arrDef[i].dDefPeak.ToString() + ";";
                retCmd.Add(strCmd);

                strCmd = sParB + "=" + arrDef[i].dDefPkIdx.ToString() + ";";
                retCmd.Add(strCmd);

                strCmd = sParC + "=" + arrDef[i].dDefHalfDist.ToString() + ";";
                retCmd.Add(strCmd);

                // For k = 0 this yields F0(x)=a0*exp(-(x-b0)**2/(2*c0**2))+d0; which is the model
                // in m_arrFitCommand with numbered parameters.
                strCmd = "F" + k.ToString() 
                    + "(x)=" + sParA + "*exp(-(x-" + sParB + ")**2/(2*" + sParC + "**2))+" + sParD + ";";
                retCmd.Add(strCmd);

                // For range 10..40 and file dat.txt this yields fit [10:40]  F0(x) "dat.txt" using
                // 1:2 via a0,b0,c0,d0; which uses column 1 as x and column 2 as y.
                strCmd = "fit ["
                    + arrDef[i].iMinIdx.ToString() + ":" + arrDef[i].iMaxIdx.ToString()
                    + "] " +
                    " F" + k.ToString() + "(x)"
                    + " \"" + arrGnuPath[i] + "\""
                    + " using 1:2 via " + sParA + "," + sParB + "," + sParC + "," + sParD + ";";
                retCmd.Add(strCmd);

                // Commas go only between data entries. Each curve entry in strPlot already ends
                // with ", ", so the data list can follow it directly.
                if(k > 0)
                {
                    strExtra += ", ";
                }
                strPlot += "F" + k.ToString() + "(x) lt 1 lc rgb \"" 
                    + PLOT_COLOR[i % PLOT_COLOR.Length] + "\" lw 1, ";

                // Data points take the colour one step after their curve's colour, so a ring's
                // points and its fitted curve are drawn in different colours.
                strExtra += "\"" + arrGnuPath[i] + "\" lc rgb \"" + PLOT_COLOR[(i+1) % PLOT_COLOR.Length] + "\" pt 1 ps 1 ";
                k++;
            }
            if (bPlot)
            {
                strCmd = "unset key;";
                retCmd.Add(strCmd);

                // With two enabled rings the line reads plot F0(x) ..., F1(x) ..., "path0" ... ,
                // "path1" ... ; with the curves first and the point sets after.
                strCmd = "plot " + strPlot + strExtra + ";";
                retCmd.Add(strCmd);
            }

            // Backslashes are doubled because gnuplot treats a backslash inside a double-quoted
            // string as an escape. Only the local copy changes; the caller's string is untouched.
            sSaveFile = sSaveFile.Replace("\\", "\\\\");
            strCmd = "save variables \"" +sSaveFile + "\";";
            retCmd.Add(strCmd);

            // The whole session is saved as a command file only when a name is given.
            // getPeakToGnuplot passes a name only in debug mode.
            if (sCmdFile.Length>0)
            {
                sCmdFile = sCmdFile.Replace("\\", "\\\\");
                strCmd = "save \"" + sCmdFile + "\"";
                retCmd.Add(strCmd);

            }
        }

        private void getFindPeak(string[] arrParam, double[] d, clsSurveyCalData[] arrData
            , stGnuFitDefInfo[] arrDef, double dAngle
            , String sSaveFile, ref stSurveyPeak[] retPeak)
        {
        }

        /// <summary>
        /// Prepares one data file name per ring from the angle and the ring's d, leaving the name
        /// empty for rings whose survey data is disabled. It also resets each retPeak entry to "not
        /// found" before calling saveDataFile, and returns false if that call fails. arrSur must be
        /// at least as long as d.
        /// </summary>
        public bool getPeakToGnuplot(double dAngle
            , bool bPlot, double[] d, clsSurveyCalData[] arrSur, ref stSurveyPeak[] retPeak)
        {
            bool bRet = false;

            String[] sArrDataFile = new String[d.Length];
            String[] sArrCmdFile = new String[d.Length];
            retPeak = new stSurveyPeak[d.Length];

            stGnuFitDefInfo[] retGnuDef = new stGnuFitDefInfo[d.Length];
            List<String> containerAllCommand = new List<String>();
            List<String> containerCommand = new List<String>();


            // For dAngle 10 this is sav_10.txt. A ring with d = 2.5 gets dat_10_2.5.txt, and in
            // debug mode the command file is cmd_10.txt.
            String sSavFile = "sav_" + dAngle.ToString() + ".txt";
            String sCmdFile = "";
            if (this.m_bDebug)
            {
                 sCmdFile = "cmd_" + dAngle.ToString() + ".txt";
            }

            containerAllCommand.Clear();

            String strFile = "";
            for (int i = 0; i < d.Length; i++)
            {
                strFile = "";
                if(arrSur[i].bEnabled == true)
                {
                    strFile = "dat_" + dAngle.ToString() + "_" + d[i].ToString() + ".txt";
                }

                sArrDataFile[i] = strFile;

                // Every ring starts with bExist false and an empty peak, so rings that are skipped
                // keep that state.
                retPeak[i].bExist = false;
                retPeak[i].d = d[i];
                retPeak[i].dAngle = dAngle;
                retPeak[i].stPeak = new stImageInfo();
            }
            Console.WriteLine("-- data file name: OK");

            if (saveDataFile(
                arrSur
                , sArrDataFile.ToArray()
                , ref retGnuDef
                , ref sArrCmdFile
                ) == false)
            {
                return bRet;
            }

            DateTime date, time;

            date = DateTime.Today;
            time = DateTime.Now;

            // Uses the date part of Today and the time part of Now, with milliseconds, for the
            // progress log line.
            String strTime = date.ToString("yyyy/MM/dd") + " " + time.ToString("HH:mm:ss fff");
            Console.WriteLine(strTime + " -- output data file: OK");

            containerAllCommand.AddRange(sArrDataFile);
            containerAllCommand.Add(sSavFile);

            try
            {
                bRet = true;
            }
            catch(Exception e)
            {
                ERR_MSG = e.Message;
            }

            return bRet;
        }

        /// <summary>
        /// 頂点（中心値）の位置を求める
        /// </summary>
        public bool getCenterValueInfo(List<stImageInfo> arrWidth, int MaxIdx, ref int retIdx)
        {
            // Repeatedly refits a window centred on the current peak sample index, starting from
            // the sample at list position MaxIdx. It stops once the vertex no longer moves or
            // after COUNT+1 = 4 fits, then converts the final sample index back into a list
            // position. If no entry carries that index, retIdx stays 0 while the method still
            // returns true.
            bool bRet = false;
            int COUNT = 3;
            string sErr = "";

            retIdx = 0;

            int iRetIdx = 0;
            int nPkIdx = arrWidth[MaxIdx].i;

            for (int i = 0; i <= COUNT; i++)
            {
                if (getVertex(nPkIdx, arrWidth, ref iRetIdx, ref sErr) == false)
                {
                    return bRet;
                }
                // Convergence test: the refit vertex lands on the same sample index that defined
                // the window.
                if (nPkIdx == iRetIdx) break;
                nPkIdx = iRetIdx;
            }

            for(int i = 0; i < arrWidth.Count; i++)
            {
                if(arrWidth[i].i == iRetIdx)
                {
                    retIdx = i;
                    break;
                }
            }

            bRet = true;
            return bRet;
        }

        /// <summary>
        /// Restricts the fit to a window symmetric about iCenterIdx, with a half-width equal to the
        /// smaller distance to the two ends of the list. Both distances are positive only when i
        /// decreases from the first entry to the last. For example, first i = 60, last i = 20 and
        /// centre 35 give distances 15 and 25, so the window is [20, 50].
        /// </summary>
        private bool getVertex(int iCenterIdx, List<stImageInfo> arrWidth, ref int retIdx, ref string retErr)
        {
            bool bRet = false;
            retIdx = 0;
            retErr = "";

            int iLen = iCenterIdx - arrWidth[arrWidth.Count - 1].i;
            int iLen2 = arrWidth[0].i - iCenterIdx;
            int iLen3 = iLen;
            if(iLen > iLen2)
            {
                iLen3 = iLen2;
            }

            int iMinIdx = iCenterIdx - iLen3;
            int iMaxIdx = iCenterIdx + iLen3;

            List<stImageInfo> arrRepWidth = new List<stImageInfo>();
            for(int i = 0; i < arrWidth.Count; i++)
            {
                stImageInfo info = arrWidth[i];
                if(info.i < iMinIdx)
                {
                    continue;
                }
                if(info.i > iMaxIdx)
                {
                    continue;
                }
                arrRepWidth.Add(info);
            }

            Point pt = new Point();
            // retIdx receives the sample index of the fitted vertex. Failure is signalled only
            // through a non-empty retErr.
            getVertexInfo(arrRepWidth, ref retIdx, ref pt, ref retErr);
            if(retErr.Length > 0)
            {
                return bRet;
            }

            bRet = true;
            return bRet;
        }

        /// <summary>
        /// 中心値を求めるための計算処理
        /// </summary>
        public void getVertexInfo(List<stImageInfo> arrWidth, ref int retIdx, ref Point retPos, ref string retErr)
        {
            // Fits the points, rounds the vertex position xc to the nearest sample index and
            // requires an entry with that index. If none exists, it tries the neighbour on the
            // other side of xc: for xc = 4.6 it tries 5, then 4. When xc is already an integer, no
            // second candidate exists, so the method fails.
            retErr = "";

            // Must run before calc, which reads only the sums and count that this call stores in
            // instance fields.
            setPointInfo(arrWidth);

            double retXc = 0;
            if (calc(ref retXc) == false)
            {
                retErr = "Err: ";
                return;
            }

            int iX = (int)Math.Round(retXc); //<! retXcを四捨五入して整数に変換

            if (getPosToWidthArr(iX, arrWidth, ref retPos) == false)
            {
                if (iX > retXc)
                {
                    iX--;
                }
                else if (iX < retXc)
                {
                    iX++;
                }
                else
                {
                    retErr = "Err: ";
                    return;
                }

                if (getPosToWidthArr(iX, arrWidth, ref retPos) == false)
                {
                    retErr = "Err: ";
                    return;
                }
            }

            retIdx = iX;
        }

        /// <summary>
        /// 点の情報を設定する
        /// </summary>
        private void setPointInfo(List<stImageInfo> arrWidth)
        {
            this.ARR_POINT_DATA.Clear();
            this.DATA_NUM = 0;
            this.SUM_POINT_DATA = new stPointInfo();
            for (int i = 0; i < arrWidth.Count; i++)
            {
                stImageInfo val = arrWidth[i];
                if ( double.IsNaN(val.dValue) || double.IsInfinity(val.dValue))
                {
                    continue;
                }

                stPointInfo point = new stPointInfo();

                point.dValX = (double)val.i;
                point.dValX2 = Math.Pow(point.dValX, 2);
                point.dValX3 = Math.Pow(point.dValX, 3);
                point.dValX4 = Math.Pow(point.dValX, 4);
                point.dValY = (double)val.dValue;

                double l_log = double.NaN;
                if (point.dValY > 0) l_log = Math.Log(point.dValY);
                point.dValLogY = l_log;
                point.dValX2LogY = point.dValX2 * point.dValLogY;
                point.dValXLogY = point.dValX * point.dValLogY;
                point.pPos = new Point(val.pPos.X, val.pPos.Y);

                this.SUM_POINT_DATA.dValX += point.dValX;
                this.SUM_POINT_DATA.dValX2 += point.dValX2;
                this.SUM_POINT_DATA.dValX3 += point.dValX3;
                this.SUM_POINT_DATA.dValX4 += point.dValX4;
                this.SUM_POINT_DATA.dValX2LogY += point.dValX2LogY;
                this.SUM_POINT_DATA.dValXLogY += point.dValXLogY;
                this.SUM_POINT_DATA.dValY += point.dValY;
                this.SUM_POINT_DATA.dValLogY += point.dValLogY;

                this.ARR_POINT_DATA.Add(point);
            }

            // Kept-point count, used as the Σ1 term by calc.
            this.DATA_NUM = this.ARR_POINT_DATA.Count;
        }

        /// <summary>
        /// Linear search for an entry whose i equals idx. The counter reaches the list length only
        /// when no entry matches, and on a miss retPos is left unchanged.
        /// </summary>
        private bool getPosToWidthArr(int idx, List<stImageInfo> arrWidth, ref Point retPos)
        {
            bool bRet = true;

            int iArrCnt = 0;
            for (int i = 0; i < arrWidth.Count; i++)
            {
                if (idx == arrWidth[i].i)
                {
                    retPos = new Point(arrWidth[i].pPos.X, arrWidth[i].pPos.Y);
                    break;
                }

                iArrCnt++;
            }

            if (iArrCnt >= arrWidth.Count)
            {
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// Builds the normal equations for the least-squares fit of ln y = a·x² + b·x + c. The rows
        /// are [Σx⁴ Σx³ Σx² | Σx²ln y], [Σx³ Σx² Σx | Σx ln y] and [Σx² Σx n | Σln y]. The locals
        /// x4, x3, x2 and y2 are reused as per-row column slots, not as literal powers.
        /// </summary>
        private bool calc(ref double retXc)
        {
            bool bRet = true;

            this.EXP_ITEM = new double[N, N + 1];

            double x4 = 0, x3 = 0, x2 = 0;
            double y2 = 0, y = 0, xy = 0;

            for (int i = 0; i < N; i++)
            {
                switch (i)
                {
                    case 0:
                        x4 = this.SUM_POINT_DATA.dValX4;
                        x3 = this.SUM_POINT_DATA.dValX3;
                        x2 = this.SUM_POINT_DATA.dValX2;
                        y2 = this.SUM_POINT_DATA.dValX2LogY;
                        break;
                    case 1:
                        x4 = this.SUM_POINT_DATA.dValX3;
                        x3 = this.SUM_POINT_DATA.dValX2;
                        x2 = this.SUM_POINT_DATA.dValX;
                        y2 = this.SUM_POINT_DATA.dValXLogY;
                        break;
                    case 2:
                        x4 = this.SUM_POINT_DATA.dValX2;
                        x3 = this.SUM_POINT_DATA.dValX;
                        x2 = (double)this.DATA_NUM;
                        y2 = this.SUM_POINT_DATA.dValLogY;
                        break;
                }

                this.EXP_ITEM[i, 0] = x4;
                this.EXP_ITEM[i, 1] = x3;
                this.EXP_ITEM[i, 2] = x2;
                this.EXP_ITEM[i, 3] = y2;
            }

            retXc = 0.0;
            y = 0.0;
            xy = 0.0;
            // y and xy are placeholders that receive the fitted amplitude and variance. Only retXc
            // is returned to the caller.
            bRet = this.calcGaussElimination(ref retXc, ref y, ref xy);

            return bRet;
        }

        /// <summary>
        /// Solves the 3x4 system in place by forward elimination followed by back substitution,
        /// leaving a, b and c in column 3. Rows are never swapped, so a zero pivot produces
        /// infinity or NaN through double division rather than an exception.
        /// </summary>
        private bool calcGaussElimination(ref double dRetXc, ref double dRetN, ref double dRetSig2)
        {
            double tmp = 0.0;
            bool bRet = true;

            for (int i = 0; i < 2; i++)
            {
                for (int j = i + 1; j < 3; j++)
                {
                    tmp = this.EXP_ITEM[j, i]/ this.EXP_ITEM[i, i];
                    for (int k = i + 1; k <= 3; k++)
                    {
                        this.EXP_ITEM[j, k] -= this.EXP_ITEM[i, k] * tmp;
                    }
                }
            }

            // Back substitution runs from the last row upwards. Each row subtracts the already
            // solved unknowns to its right, then divides by its diagonal.
            for (int i = 2; i >= 0; i--)
            {
                tmp = this.EXP_ITEM[i, 3];
                for (int j = i + 1; j < 3; j++)
                {
                    tmp -= this.EXP_ITEM[i, j] * this.EXP_ITEM[j, 3];
                }
                this.EXP_ITEM[i, 3] = tmp / this.EXP_ITEM[i, i];
            }

            bRet = getInfo(this.EXP_ITEM[0, 3], this.EXP_ITEM[1, 3], this.EXP_ITEM[2, 3]
                , ref dRetXc, ref dRetN, ref dRetSig2);

            Console.WriteLine("Enable: " + bRet.ToString());

            Console.WriteLine("a=" + this.EXP_ITEM[0, 3].ToString()
                + " b=" + this.EXP_ITEM[1, 3].ToString() + " c=" + this.EXP_ITEM[2, 3].ToString());

            Console.WriteLine("Xc=" + dRetXc.ToString()
                + " N=" + dRetN.ToString() + " Sig^2=" + dRetSig2.ToString());

            return bRet;
        }

        /// <summary>
        /// Converts the quadratic into Gaussian terms: with ln y = ln N − (x−xc)²/(2σ²), it follows
        /// that xc = −b/(2a), σ² = −1/(2a) and N = exp(c − b²/(4a)). For example, a = −0.5 and b =
        /// 5 give xc = 5 and σ² = 1. The result is rejected when any value is infinite or σ² is
        /// negative, that is when a &gt; 0 and the parabola has no maximum.
        /// </summary>
        private bool getInfo(double a, double b, double c , ref double dRetXc, ref double dRetN, ref double dRetSig2)
        {
            bool bRet = true;
            dRetXc = 0;
            dRetN = 0;
            dRetSig2 = 0;

            dRetXc = -(b / (2 * a));
            dRetN = Math.Exp(c - (Math.Pow(b, 2) / (4 * a)));
            dRetSig2 = -(1 / (2 * a));

            if(double.IsInfinity(dRetN) || double.IsInfinity(dRetXc) || double.IsInfinity(dRetSig2))
            {
                bRet = false;
            }

            if (dRetSig2 < 0)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// The circle accessors below forward directly to CALI_TOTAL and share its indexing.
        /// </summary>
        public clsCalibrationCircle getCalibrationCircle(int index)
        {
            return CALI_TOTAL.GetCircleData(index);
        }

        public int getCalibrationCircleIndex(int d, int n)
        {
            return CALI_TOTAL.GetCircleIndex(d, n);
        }

        public void updateCalibrationCircle(int index, clsCalibrationCircle cCircle)
        {
            CALI_TOTAL.UpdateCircleData(index, cCircle);
        }

        public void addCalibrationCircle(clsCalibrationCircle cCircle)
        {
            CALI_TOTAL.AddCircleData(cCircle);
        }

        /// <summary>
        /// Averages distance, wavelength and centre over the parameter sets, each weighted by
        /// dReliability, and rounds each result to 5 decimals away from zero through decimal. For
        /// example, distances 100 (reliability 1) and 110 (reliability 3) give (100+330)/4 = 107.5.
        /// An empty array gives NaN distance and wavelength with the centre at (0,0).
        /// </summary>
        public stCalibrationParam RefineCalibrationParam(int iMaxCnt, stRefineCalibrationFlg stFlg, stCalibrationParam[] stArrParam, ref string retErr)
        {
            stCalibrationParam retParam = new stCalibrationParam();
            retErr = "";

            double dtX = 0;
            double dtY = 0;
            double dReliab = 0;
            double dDist = 0;
            double dWavelen = 0;

            try
            {
                if (stArrParam.Length > 0)
                {
                    dtX = 0;
                    dtY = 0;
                    dDist = 0;
                    dWavelen = 0;

                    for (int i = 0; i < stArrParam.Length; i++)
                    {
                        dReliab += stArrParam[i].dReliability;
                        dDist += ((double)(stArrParam[i].dDistance * stArrParam[i].dReliability));
                        dWavelen += ((double)(stArrParam[i].dWaveLength * stArrParam[i].dReliability));
                        dtX += ((double)(stArrParam[i].pfCenter.X * stArrParam[i].dReliability));
                        dtY += ((double)(stArrParam[i].pfCenter.Y * stArrParam[i].dReliability));
                    }

                    // When every reliability and every weighted sum is 0, 0/0 gives NaN, which is
                    // replaced by 0. A non-zero sum over zero total reliability gives infinity
                    // instead, and the decimal conversion then throws, which the catch turns into
                    // NaN results plus retErr.
                    dDist = dDist / dReliab;
                    if (double.IsNaN(dDist)) dDist = 0;
                    retParam.dDistance = (double)Math.Round((decimal)dDist
                        , 5, MidpointRounding.AwayFromZero);

                    dWavelen = dWavelen / dReliab;
                    if (double.IsNaN(dWavelen)) dWavelen = 0;
                    retParam.dWaveLength = (double)Math.Round((decimal)dWavelen
                        , 5, MidpointRounding.AwayFromZero);

                    dtX = dtX / dReliab;
                    if (double.IsNaN(dtX)) dtX = 0;
                    dtY = dtY / dReliab;
                    if (double.IsNaN(dtY)) dtY = 0;
                    retParam.pfCenter.X = (float)Math.Round((decimal)dtX
                        , 5, MidpointRounding.AwayFromZero);
                    retParam.pfCenter.Y = (float)Math.Round((decimal)dtY
                        , 5, MidpointRounding.AwayFromZero);
                } else
                {
                    retParam.pfCenter = new PointF();
                    retParam.dDistance = double.NaN;
                    retParam.dWaveLength = double.NaN;
                }
            }
            catch (Exception e)
            {
                retErr = e.Message;
                retParam.pfCenter = new PointF();
                retParam.dDistance = double.NaN;
                retParam.dWaveLength = double.NaN;
            }


            return retParam;
        }

        /// <summary>
        /// Uses the same reliability-weighted averaging and rounding as the shorter overload. In
        /// addition, it sets the horizontal and vertical tilts to NaN when the input is empty or an
        /// exception occurs.
        /// </summary>
        public stCalibrationParam RefineCalibrationParam(int iMaxCnt, stRefineCalibrationFlg stFlg
            , stCalibrationParam[] stArrParam 
            , double dParPx, long lWidth, long lHeight
            , ref string retErr)
        {
            stCalibrationParam retParam = new stCalibrationParam();
            retErr = "";

            double dtX = 0;
            double dtY = 0;
            double dReliab = 0;
            double dDist = 0;
            double dWavelen = 0;

            try
            {
                if (stArrParam.Length > 0)
                {
                    dtX = 0;
                    dtY = 0;
                    dDist = 0;
                    dWavelen = 0;

                    for (int i = 0; i < stArrParam.Length; i++)
                    {
                        dReliab += stArrParam[i].dReliability;
                        dDist += ((double)(stArrParam[i].dDistance * stArrParam[i].dReliability));
                        dWavelen += ((double)(stArrParam[i].dWaveLength * stArrParam[i].dReliability));
                        dtX += ((double)(stArrParam[i].pfCenter.X * stArrParam[i].dReliability));
                        dtY += ((double)(stArrParam[i].pfCenter.Y * stArrParam[i].dReliability));
                    }

                    dDist = dDist / dReliab;
                    if (double.IsNaN(dDist)) dDist = 0;
                    retParam.dDistance = (double)Math.Round((decimal)dDist
                        , 5, MidpointRounding.AwayFromZero);

                    dWavelen = dWavelen / dReliab;
                    if (double.IsNaN(dWavelen)) dWavelen = 0;
                    retParam.dWaveLength = (double)Math.Round((decimal)dWavelen
                        , 5, MidpointRounding.AwayFromZero);

                    dtX = dtX / dReliab;
                    if (double.IsNaN(dtX)) dtX = 0;
                    dtY = dtY / dReliab;
                    if (double.IsNaN(dtY)) dtY = 0;
                    retParam.pfCenter.X = (float)Math.Round((decimal)dtX
                        , 5, MidpointRounding.AwayFromZero);
                    retParam.pfCenter.Y = (float)Math.Round((decimal)dtY
                        , 5, MidpointRounding.AwayFromZero);
                }
                else
                {
                    retParam.pfCenter = new PointF();
                    retParam.dDistance = double.NaN;
                    retParam.dWaveLength = double.NaN;
                    retParam.dHorizontal = double.NaN;
                    retParam.dVertical = double.NaN;
                }
            }
            catch (Exception e)
            {
                retErr = e.Message;
                retParam.pfCenter = new PointF();
                retParam.dDistance = double.NaN;
                retParam.dWaveLength = double.NaN;
                retParam.dHorizontal = double.NaN;
                retParam.dVertical = double.NaN;
            }


            return retParam;
        }

        /// <summary>
        /// 配列で表される変数で最小要素の位置を返す
        /// </summary>
        private int GetIndexSmallestArrayValue(double[] dBefore)
        {
            int iRet = -1;
            double[] arrAfter = new double[dBefore.Length];
            Array.Copy(dBefore, arrAfter, dBefore.Length);

            // 配列を最小値から並び替え
            Array.Sort(arrAfter);

            double dSmallVal = arrAfter[0];

            int iSmallIdx = Array.IndexOf(dBefore, dSmallVal);
            if (iSmallIdx >= 0)
            {
                iRet = iSmallIdx;
            }
            
            return iRet;
        }
        
        /// <summary>
        /// Sets one tilt to the trial value dTilts and keeps the other, then compares surveyed and
        /// theoretical distances for enabled points inside the image. The trial tilt stays applied
        /// to cCircle after the method returns. m_arrSurvey must be at least as long as
        /// m_arrTheory.
        /// </summary>
        public double GetSubTotalTheorySurvey(bool bHorizontal, clsCalibrationCircle cCircle, double dTilts
            , long lImgWidth, long lImgHeight)
        {
            double dRet = 0;

            // 傾きX
            double dHorizontal = cCircle.Horizontal;
            // 傾きY
            double dVertical = cCircle.Vertical;
            double dLeftAns = 0;    // 左半分の理論曲線vs理論曲線vs実測値
            double dRightAns = 0;   // 右半分の理論曲線vs理論曲線vs実測値
            int iCntOfRightTheory = 0;
            int iCntOfLeftTheory = 0;
            //---- 1.  探った傾きを仮代入する。
            if (bHorizontal)
            {
                dHorizontal = dTilts;
            }
            else
            {
                dVertical = dTilts;
            }

            cCircle.SetTilts(dHorizontal, dVertical);

            for (int i = 0; i < cCircle.m_arrTheory.Length; i++)
            {
                if (cCircle.m_arrSurvey[i].bEnable == false)
                {
                    continue;
                }
                if (cCircle.m_arrTheory[i].pfPos.X < 0 || cCircle.m_arrTheory[i].pfPos.X >= lImgWidth
                    || cCircle.m_arrTheory[i].pfPos.Y < 0 || cCircle.m_arrTheory[i].pfPos.Y >= lImgHeight)
                {
                    continue;
                }
                // The converted angle is compared with multiples of π/2 below to split the ring
                // into two halves.
                double dRadian = clsSettingUtil.getRadianFromDegree(cCircle.m_arrTheory[i].dAngle);
                double dDifVal = cCircle.m_arrSurvey[i].dDistance - cCircle.m_arrTheory[i].dDistance;
                if (bHorizontal)
                {
                    // Horizontal split: [0, π/2) and (3π/2, 2π] form one half, (π/2, 3π/2) the
                    // other. Points at exactly π/2 or 3π/2 count in neither half.
                    if ((dRadian >= 0 && dRadian < Math.PI / 2) || (dRadian > (Math.PI / 2) * 3 && dRadian <= Math.PI * 2))
                    {
                        dRightAns += (Math.Pow(dDifVal, 2));
                        iCntOfRightTheory++;
                    }
                    else if (dRadian > Math.PI / 2 && dRadian < (Math.PI / 2) * 3)
                    {
                        dLeftAns += (Math.Pow(dDifVal, 2));
                        iCntOfLeftTheory++;
                    }
                }
                else
                {
                    // Vertical split: (0, π) against (π, 2π). Points at exactly 0, π or 2π are
                    // left out.
                    if (dRadian > 0 && dRadian < Math.PI)
                    {
                        dRightAns += (Math.Pow(dDifVal, 2));
                        iCntOfRightTheory++;
                    }
                    else if (dRadian > Math.PI && dRadian < Math.PI * 2)
                    {
                        dLeftAns += (Math.Pow(dDifVal, 2));
                        iCntOfLeftTheory++;
                    }
                }
            }
            //----２）『理論曲線vs実測値』の左右それぞれの比較。
            double dLeft = 0;
            double dRight = 0;
            if (iCntOfRightTheory > 0)
            {
                dRight = dRightAns / iCntOfRightTheory;
            }
            if (iCntOfLeftTheory > 0)
            {
                dLeft = dLeftAns / iCntOfLeftTheory;
            }

            // Sum of the two halves' mean squared differences. For example, diffs 1 and 3 on one
            // side give 5, and diff 2 on the other gives 4, so the total is 9. A half with no
            // points contributes 0.
            dRet = dRight + dLeft;
            return dRet;
        }

        /// <summary>
        /// Applies both tilts, then takes, for each enabled in-image point, the squared difference
        /// between the surveyed and theoretical radii measured from the circle centre. It returns
        /// the population variance of those squared errors rather than their mean. The tilts stay
        /// applied to cCircle afterwards.
        /// </summary>
        public double GetSubTotalTheorySurveyAll(double dInHorizontal, double dInVertical, clsCalibrationCircle cCircle
            , long lImgWidth, long lImgHeight)
        {
            double dRet = 0;

            double dAvg = 0;
            double dVal = 0;
            double dSubVal = 0;
            double dSqVal = 0;

            List<double> lstDistSq = new List<double>();
            lstDistSq.Clear();

            cCircle.SetTilts(dInHorizontal, dInVertical);

            for (int cnt = 0; cnt < cCircle.m_arrTheory.Length; cnt++)
            {
                if (cCircle.m_arrSurvey[cnt].bEnable == false)
                {
                    continue;
                }
                if (cCircle.m_arrTheory[cnt].pfPos.X < 0 || cCircle.m_arrTheory[cnt].pfPos.X >= lImgWidth
                    || cCircle.m_arrTheory[cnt].pfPos.Y < 0 || cCircle.m_arrTheory[cnt].pfPos.Y >= lImgHeight)
                {
                    continue;
                }

                // Center から実測点までの距離
                double dRadLine = clsSettingUtil.getDistance2Point(cCircle.Center, cCircle.m_arrSurvey[cnt].pfPos);

                // 理論曲線を用いた場合計算される値
                double dRadTheory = clsSettingUtil.getDistance2Point(cCircle.Center, cCircle.m_arrTheory[cnt].pfPos);

                dSubVal = dRadLine - dRadTheory;

                // 各測定点での誤差の2乗
                dSqVal = Math.Pow(dSubVal, 2);

                dVal += dSqVal;

                lstDistSq.Add(dSqVal);
            }

            if (lstDistSq.Count > 0)
            {
                // Mean of the squared errors, used as the reference in the variance pass below.
                // With no qualifying points the mean stays 0 and the result is 0.
                dAvg = dVal / lstDistSq.Count;
            }

            dVal = 0;

            for (int cnt = 0; cnt < lstDistSq.Count; cnt++)
            {
                // 各測定点での誤差の2乗 - 各測定点での誤差の2乗での平均値
                dSubVal = lstDistSq[cnt] - dAvg;

                // 各測定点での誤差の2乗 - 各測定点での誤差の2乗での平均値を2乗する
                dSqVal = Math.Pow(dSubVal, 2);

                dVal += dSqVal;
            }

            if (lstDistSq.Count > 0)
            {
                // Divides by the count, not the count minus one. For squared errors 1, 4 and 7 the
                // mean is 4 and the deviations squared are 9, 0 and 9, so the result is 18/3 = 6.
                dRet = dVal / lstDistSq.Count;
            }

            return dRet;
        }

        /// <summary>
        /// エラーメッセージの返却
        /// </summary>
        /// <returns>Errorメッセージ</returns>
        public string getErrMsg()
        {
            // Returns the last stored message, which may come from an earlier call, since nothing
            // clears ERR_MSG.
            return ERR_MSG;
        }

    }

}

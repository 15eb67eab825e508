/*
 * Reads text files made of "# Key:" header lines and numeric data rows, and turns them either into
 * plot parameters or into single header values. Each method that takes a file name loads all its
 * lines through clsCommonUtil.getFileContents and then works on the line array, so most helpers
 * come as a file and array pair. loadDatToSAngler asks getPlotType for the first "# Type:" header
 * and sends ImgAverage content to loadAverageDataToSAngler, and DatAverage or Subtract content to
 * loadSubtractDataToSAngler. Both loaders walk the lines once and match prefixes with regular
 * expressions, most of them anchored. Multi-line category blocks are cut out by getCategoryTexts,
 * and the loop index then jumps past them. These methods keep no state of their own; results go
 * only into ref parameters and return values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;

using clsImgAggrPrj;

namespace WAngler
{
    public static partial class clsDatUtil
    {
        /// <summary>
        /// dat to (SAngler)
        /// </summary>
        /// <param name="file"></param>
        /// <param name="retParam"></param>
        /// <param name="retErr"></param>
        /// <returns></returns>
        public static bool loadDatToSAngler(string file, ref clsPlotParam retParam, ref string retErr)
        {
            // trFlg stays false for every type except ImgAverage, DatAverage and Subtract, so
            // AnalysisLn, AbsSubtract and None files return false with retErr still empty; only a
            // read failure fills retErr.
            bool trFlg = false;

            retErr = "";

            // PlotFlg and FileName are written before the file is read, so retParam carries them
            // even when loading fails.
            retParam.PlotFlg = true;
            retParam.FileName = file;

            //Type:
            emPlotType emType = emPlotType.None;

            string[] arrContents = null;
            string sBuf = "";

            // On success arrContents holds the file's lines; on failure sBuf holds the reader's
            // message, which is copied into retErr.
            if (clsCommonUtil.getFileContents(file, ref arrContents, ref sBuf))
            {
                sBuf = "";
                // getPlotType looks only at the first "# Type:" line, and the exact text after the
                // label picks the branch below.
                emType = getPlotType(arrContents, ref sBuf);
                switch (emType)
                {
                    case emPlotType.ImgAverage:
                        // initCategory must run before the average loader, because its "# Dark "
                        // block stores into retParam.CategoryData without a null check; the
                        // subtract loader creates categories itself when a line needs them.
                        retParam.initCategory();
                        loadAverageDataToSAngler(arrContents, ref retParam);
                        trFlg = true;
                        break;

                    case emPlotType.DatAverage:
                    // DatAverage and Subtract share one loader, and emType is passed on so that
                    // the result's PlotType records which of the two was read.
                    case emPlotType.Subtract:
                        loadSubtractDataToSAngler(arrContents, emType, ref retParam);
                        trFlg = true;
                        break;
                }
            }
            else
            {
                retErr = sBuf;
                trFlg = false;
            }
                    
            return trFlg;
        }

        /// <summary>
        /// dat（Average data）の "# Camera distance:" から距離を取得する
        /// </summary>
        /// <param name="sFile"></param>
        /// <returns></returns>
        public static double getDistanceWavelengthToAverageData(string sFile, bool bDistance)
        {
            // NaN is the result whenever the file cannot be read or the chosen header is missing
            // or does not parse, so callers must test with double.IsNaN rather than compare
            // values.
            double dRet = double.NaN;
            string[] arrContents = null;
            string sErr = "";

            if (clsCommonUtil.getFileContents(sFile, ref arrContents, ref sErr))
            {
                // bDistance true reads "# Camera distance:", false reads "# Wavelength:"; both use
                // the same first-match scan.
                if (bDistance)
                {
                    dRet = getDistanceToAverageData(arrContents);
                }
                else
                {
                    dRet = getWavelengthToAverageData(arrContents);
                }
               
            }

            return dRet;
        }
        /// <summary>
        /// Returns the value of the first "# Camera distance:" line, parsed with the current
        /// culture's number rules. Later lines of the same kind are never read, so a first line
        /// that fails to parse gives NaN instead of falling through to the next one.
        /// </summary>
        public static double getDistanceToAverageData(string[] arrContents)
        {
            double dRet = double.NaN;

            foreach (string line in arrContents)
            {
                if (Regex.IsMatch(line, @"^# Camera distance:"))
                {
                    // Replace removes the label and Trim strips the tab or spaces after it, e.g.
                    // "# Camera distance:\t250.5" leaves "250.5".
                    string sData = line.Replace(@"# Camera distance:", @"").Trim();

                    double dBuf = 0;
                    if ( ! double.TryParse(sData, out dBuf))
                    {
                        break;
                    }
                    dRet = dBuf;
                    break;
                }
            }
            return dRet;
        }
        /// <summary>
        /// Same first-match rule as getDistanceToAverageData, applied to "# Wavelength:"; NaN when
        /// the line is absent or does not parse.
        /// </summary>
        public static double getWavelengthToAverageData(string[] arrContents)
        {
            double dRet = double.NaN;

            foreach (string line in arrContents)
            {
                if (Regex.IsMatch(line, @"^# Wavelength:"))
                {
                    string sData = line.Replace(@"# Wavelength:", @"").Trim();

                    double dBuf = 0;
                    if (!double.TryParse(sData, out dBuf))
                    {
                        break;
                    }
                    dRet = dBuf;
                    break;
                }
            }
            return dRet;
        }

        /// <summary>
        /// dat（Average data）の "# Image:" から画像ファイルを取得する
        /// </summary>
        /// <param name="sDatFile"></param>
        /// <returns></returns>
        public static string[] getImageToDatFile(string sDatFile)
        {
            string[] arrContents = null;
            string sErr = "";
            string sData = "";

            // Every "# Image: " line adds one entry in file order, duplicates kept; an unreadable
            // file or one with no such line gives an empty array, not null.
            List<string> lsRet = new List<string>();

            if (clsCommonUtil.getFileContents(sDatFile, ref arrContents, ref sErr))
            {
                foreach (string line in arrContents)
                {
                    // The pattern needs a space after the colon, so a line written as "# Image:"
                    // followed only by a tab is not collected here, although
                    // loadAverageDataToSAngler accepts that form.
                    if (Regex.IsMatch(line, @"^# Image: "))
                    {
                        sData = line.Replace(@"# Image: ", @"").Trim();
                        lsRet.Add(sData);
                    }
                }
            }

            return lsRet.ToArray();
        }
        public static emProcessUnit getUnitToDatFile(string sDatFile)
        {
            // Resolution order: a "# Unit: " header naming one of the emProcessUnit values
            // numbered 0 to 2 wins; otherwise the count of "# Image: " lines decides, one image
            // giving Individual and two or more AllAverage; with neither the result stays None.
            emProcessUnit unRet = emProcessUnit.None;

            string[] arrContents = null;
            string sErr = "";
            string sData = "";

            // lsRet is used here only to count "# Image: " lines for the fallback; the paths
            // themselves are not returned.
            List<string> lsRet = new List<string>();

            if (clsCommonUtil.getFileContents(sDatFile, ref arrContents, ref sErr))
            {
                foreach (string line in arrContents)
                {
                    if (Regex.IsMatch(line, @"^# Unit: "))
                    {
                        sData = line.Replace(@"# Unit: ", @"").Trim();

                        // Compares the header text, case-sensitively, with the names of the
                        // emProcessUnit values 0, 1 and 2; this is the same scan as
                        // getProcessUnit, so a unit whose value lies outside that range is never
                        // recognised.
                        for (int i = 0; i < 3; i++)
                        {
                            if (sData.Equals(((emProcessUnit)i).ToString()))
                            {
                                unRet = (emProcessUnit)i;
                                break;
                            }
                        }
                    }
                    else if (Regex.IsMatch(line, @"^# Image: "))
                    {
                        sData = line.Replace(@"# Image: ", @"").Trim();
                        lsRet.Add(sData);
                    }
                }
            }
            // Fallback example: no usable Unit header and two "# Image: " lines give lsRet.Count
            // 2, so the result is AllAverage.
            if (unRet.Equals(emProcessUnit.None ))
            {
                if (lsRet.Count == 1)
                {
                    unRet = emProcessUnit.Individual;
                }
                else if (lsRet.Count > 1)
                {
                    unRet = emProcessUnit.AllAverage;
                }
            }

            return unRet;
        }

        /// <summary>
        /// dat（Average data）の "# Ch:" 等から Ch 情報を取得する
        /// </summary>
        /// <param name="sDatFile"></param>
        /// <returns></returns>
        public static clsCounterCh getChInfoToDatFile(string sDatFile, int iMode)
        {
            // retRet stays null when the file cannot be read or iMode is not 1, 2 or 3.
            clsCounterCh retRet = null;
            clsCounterCh retCh = null;
            clsCounterCh retCh2 = null;
            clsCounterCh retDarkCh = null;

            string[] arrContents = null;
            string sErr = "";
            string sData = "";

            if (clsCommonUtil.getFileContents(sDatFile, ref arrContents, ref sErr))
            {
                // All three header kinds are collected in one pass; if a kind occurs more than
                // once, the last occurrence wins because each match overwrites its variable.
                foreach (string line in arrContents)
                {
                    if (Regex.IsMatch(line, @"^# Ch: "))
                    {
                        sData = line.Replace(@"# Ch: ", @"").Trim();
                        retCh = getChCount(sData);
                    }
                    else if (Regex.IsMatch(line, @"^# Ch\(SubtractDark\): "))
                    {
                        sData = line.Replace(@"# Ch(SubtractDark): ", @"").Trim();
                        retCh2 = getChCount(sData);
                    }
                    else if (Regex.IsMatch(line, @"^# DarkCh: "))
                    {
                        sData = line.Replace(@"# DarkCh: ", @"").Trim();
                        retDarkCh = getChCount(sData);
                    }
                }

                // iMode 1 selects "# Ch: ", 2 selects "# Ch(SubtractDark): " and 3 selects "#
                // DarkCh: ". The chosen set is handed to clsCounterCh's copy constructor, and it
                // is null there when its header line is missing.
                switch (iMode)
                {
                    case 1:
                        retRet = new clsCounterCh(retCh);
                        break;

                    case 2:
                        retRet = new clsCounterCh(retCh2);
                        break;
                
                    case 3:
                        retRet = new clsCounterCh(retDarkCh);
                        break;
                
                }
            }

            return retRet;
        }

        /// <summary>
        /// Average data を SAngler データにする
        /// </summary>
        /// <param name="arrContents"></param>
        /// <param name="retAverage"></param>
        public static void loadAverageDataToSAngler(string[] arrContents, ref clsPlotParam retAverage)
        {
            // iCnt is also moved inside the loop by the "# Dark " branch, so this is not a plain
            // walk that handles one line at a time.
            for (int iCnt = 0; iCnt < arrContents.Length; iCnt++)
            {
                // Lines are trimmed first, so indented headers still match the patterns anchored
                // with ^.
                string line = arrContents[iCnt].Trim();
                string sData = "";

                if (Regex.IsMatch(line, @"^# Date: "))
                {
                    sData = line.Replace(@"# Date: ", @"").Trim();
                    retAverage.Date = sData;
                }
                else if (Regex.IsMatch(line, @"^# BeamCenter"))
                {
                    //C/Pixel表示中は”XXX.0000”←ここから、 表示するべき C / ピクセル が無いレコード。
                    //C/mm表示中は”XXX.0000 / YYY.0000 （単位: mm）”←ここから、 表示するべき（単位：mm）が無いレコード
                    string sX = "";
                    string sY = "";
                    // The "# BeamCenter" prefix is cut off and getParamCenter splits the rest on
                    // '/' into X and Y texts; they are kept as strings with any unit text still
                    // attached.
                    getParamCenter(line.Replace(@"# BeamCenter", "").Trim(), ref sX, ref sY);
                    retAverage.CenterX = sX;
                    retAverage.CenterY = sY;
                }
                else if (Regex.IsMatch(line, @"^# Wavelength:"))
                {
                    // Wavelength and Distance keep the raw trimmed text;
                    // getWavelengthToAverageData and getDistanceToAverageData parse the same
                    // headers into numbers.
                    retAverage.Wavelength = line.Replace(@"# Wavelength:", @"").Trim();
                }
                else if (Regex.IsMatch(line, @"^# Camera distance:"))
                {
                    retAverage.Distance = line.Replace(@"# Camera distance:", @"").Trim();
                }
                else if (Regex.IsMatch(line, @"# Tilts"))
                {
                    string sH = "";
                    string sV = "";
                    // getParamTilts splits the remainder on '/' and takes the parts that begin
                    // with "H: " and "V: "; a missing part leaves its string empty.
                    getParamTilts(line.Replace(@"# Tilts", "").Trim(), ref sH, ref sV);
                    retAverage.Horizontal = sH;
                    retAverage.Vertical = sV;
                }
                else if (Regex.IsMatch(line, @"^# 1st. Column:"))
                {
                    retAverage.Col1st = line.Replace(@"# 1st. Column:", "").Trim();
                }
                else if (Regex.IsMatch(line, @"^# 2nd. Column: "))
                {
                    retAverage.Col2nd = line.Replace(@"# 2nd. Column:", "").Trim();
                }
                //Image:<tab>\images\DatAverage\DatAverage1.tif
                //Image:<tab>\images\DatAverage\DatAverage2.tif
                else if (Regex.IsMatch(line, @"^# Image:"))
                {
                    string sFile = line.Replace(@"# Image:", "").Trim();
                    // Each "# Image:" path is appended through addFiles in file order.
                    retAverage.addFiles(sFile);
                }
                //Unit:<tab>AllAverage
                else if (Regex.IsMatch(line, @"^# Unit:"))
                {
                    string sUnit = line.Replace(@"# Unit:", "").Trim();
                    // getProcessUnit returns None for a name it does not recognise, and that None
                    // replaces any earlier ProcessUnit value.
                    emProcessUnit emUnit = getProcessUnit(sUnit);
                    retAverage.ProcessUnit = emUnit;
                }
                else if (Regex.IsMatch(line, @"^# Ch: "))
                {
                    sData = line.Replace(@"# Ch: ", @"").Trim();
                    // getChCount builds a clsCounterCh from the tab-separated bracketed tokens
                    // before it is handed to setChCount.
                    clsCounterCh cCh = getChCount(sData);

                    retAverage.setChCount(false, cCh);
                }
                else if (Regex.IsMatch(line, @"^# Facility: "))
                {
                    sData = line.Replace(@"# Facility: ", @"").Trim();
                    retAverage.FacilityName = sData;
                }
                else if (Regex.IsMatch(line, @"^# I0 cnt: "))
                {
                    string sI0 = "";
                    string sI1 = "";
                    // getColName receives the whole line and takes the names from the
                    // comma-separated "I0 cnt: " and "I1 cnt: " parts; a part that is absent
                    // leaves its name empty.
                    getColName(line, ref sI0, ref sI1);
                    retAverage.I0Name = sI0;
                    retAverage.I1Name = sI1;
                }
                //#Dark 21   
                else if (Regex.IsMatch(line, @"^# Dark "))
                {
                    //# Dark 21    
                    //#  - C:\data\SAngler\images\VALIDATION\VALIDATION_000001.tif
                    //#  - C:\data\SAngler\images\VALIDATION\VALIDATION_000002.tif
                    //#  - C:\data\SAngler\images\VALIDATION\VALIDATION_000003.tif
                    //#  - C:\data\SAngler\images\VALIDATION\VALIDATION_000004.tif
                    //#  - C:\data\SAngler\images\VALIDATION\VALIDATION_000005.tif
                    //#  - C:\data\SAngler\images\VALIDATION\VALIDATION_000006.tif
                    //#  - C:\data\SAngler\images\VALIDATION\VALIDATION_000007.tif
                    //#  - C:\data\SAngler\images\VALIDATION\VALIDATION_000008.tif
                    //#  - C:\data\SAngler\images\VALIDATION\VALIDATION_000009.tif
                    //#  - C:\data\SAngler\images\VALIDATION\VALIDATION_000010.tif
                    //#  - (-1)normalize counter file\Average_VALIDATION_000001_0010.txt
                    //#  (-1)normalize 1st.image: C:\data\SAngler\images\VALIDATION\VALIDATION_000001.tif
                    //#  (-1)H&V Average counter file\Average_VALIDATION_000001_0010.txt
                    //#  - This Average counter file: \img\dark\dark_mask_BkGnd(3pix)_Counter.txt
                    //#  (F)This Average 1st.image: \img\dark\dark_mask_BkGnd(3pix).TIF
                    //#  - This Average H/h counter file: \img\dark\Average_dark_mask_BkGnd(3pix)_Counter_B_Counter.txt
                    //#  (F)This Average H/h 1st.image: \img\dark\Average_dark_mask_BkGnd(3pix)_Counter_B.TIF
                    //#  - This H/h to h Average counter file: \img\dark\AD1_Counter_C_Counter.txt
                    //#  (F)This H/h to h 1st.image: \img\dark\AD1_Counter_C.TIF
                    //#  - This H&V Average counter file: \img\dark\Average_dark_mask_BkGnd(3pix)_Counter_B_0001_0010.txt
                    //#  (F)This H&V Average 1st.image: \img\dark\dark_mask_BkGnd(3pix)_0001\datAve_d_k_mask_BkGnd(3pix).tif
                    //#  - This H/h H&V Average counter file: \img\dark\Average_dark_mask_BkGnd(3pix)_Counter_B_Counter_0001_0010.txt
                    //#  (F)This H/h H&V Average 1st.image: \img\dark\Average_dark_mask_BkGnd(3pix)_Counter_B_0001\datAve_A_r_mask_Counter_B.tif
                    //#  - This H/h to h H&V Average counter file: \img\dark\AD1_Counter_C_0000_0010.txt
                    //#  (F)This H/h to h H&V Average 1st.image: \img\dark\AD1_Counter_C_0000\datAve_A_r_mask_Counter_C.tif

                    string sCounterFile = "";
                    // The space after "Dark" in this branch's pattern separates a block header
                    // such as "# Dark 21" from the single-line "# Dark:" average handled below,
                    // which the colon keeps out of this branch.
                    List<string> lsImages = new List<string>();
                    lsImages.Clear();
                    clsCategoryDataInfo cInf = new clsCategoryDataInfo();

                    int iEndIndex = 0;

                    string[] arrTexts = getCategoryTexts(arrContents, iCnt, ref iEndIndex);

                    //ファイルを格納する
                    getCategoryCounterImageFile(arrTexts, ref sCounterFile, ref lsImages);

                    //Chを格納する
                    stChCount[] ch = getDarkChCount(arrTexts);

                    // getDarkChCount takes only the first "# DarkCh: " line in the block and
                    // returns null when there is none, so setAverageChInfo may receive null.
                    cInf.Category = emFileCategory.Dark;
                    cInf.CounterFile = sCounterFile;
                    cInf.setFile(lsImages.ToArray());
                    //CategoryDataInfoにCh情報を格納する
                    cInf.setAverageChInfo(ch);

                    // The block is stored under the Dark category; a second "# Dark " block in the
                    // same file makes the same call with the same category.
                    retAverage.CategoryData.setCategoryDataInfo(emFileCategory.Dark, cInf);

                    // Setting iCnt to the block's last line makes the loop increment land on the
                    // blank or "##" terminator, so the "#  - " image lines and the block's other
                    // lines are not parsed again by the branches above.
                    iCnt = iEndIndex;
                }
                //# Dark:   0 , 2.1331453e+002
                else if (Regex.IsMatch(line, @"^# Dark:"))
                {
                    double dI0 = 0;
                    double dI1 = 0;
                    sData = line.Replace(@"# Dark:", @"").Trim();
                    // getColAverage is given the whole line; it fills dI0 and dI1 only from
                    // comma-separated parts that contain "I0: " or "I1: ", and leaves each at -1
                    // otherwise.
                    getColAverage(line, ref dI0, ref dI1);

                    retAverage.setAverage(emFileCategory.Dark, -1, dI0, dI1);
                }
                else if (Regex.IsMatch(line, @"^\d"))
                {
                    //3.0180001e-002	7.5200994e+000	1.4408667e+001
                    //3.2780000e-002	7.1182578e+000	1.3699037e+001
                    //3.5379999e-002	6.0060527e+000	1.2273652e+001
                    //3.7979997e-002	5.9564532e+000	1.2167048e+001
                    //....
                    clsPlotData datas = new clsPlotData();

                    //1st. Column: Q
                    //2nd. Column: I
                    //3rd. Column: Sigma
                    if (getLineDataValue(line, @"	", ref datas))
                    {
                        // Only rows whose first two tab-separated fields parse as numbers are
                        // added; a third field that parses becomes Se. A row with a non-numeric
                        // first or second field is dropped without any error.
                        retAverage.addDatas(datas);
                    }
                }
            }

            // setMaxMin runs once after every row is in, so the ranges cover the whole data set;
            // PlotFlg and PlotType are set however many rows were read.
            retAverage.setMaxMin();
            retAverage.PlotFlg = true;
            retAverage.PlotType = emPlotType.ImgAverage;
        }

        /// <summary>
        /// Subtract data を SAngler データにする
        /// </summary>
        /// <param name="arrContents"></param>
        /// <param name="retAverage"></param>
        public static void loadSubtractDataToSAngler(string[] arrContents, emPlotType emType, ref clsPlotParam retSubtract)
        {
            //Revs 474 # Type: Subtract 追加
            //Revs 474 11-11-2020 10:49:30
            //Revs 284  # Date: 04-Nov-2020 12:59:18
            //Revs 284  # Class: Subtract_2
            //Revs 284  # OutputType: q_nm
            //Revs 284  # Phi(Factor): 0.357565
            //Revs 284  # CF: 0.817880
            //Revs 284  # CF Type: Water
            //Revs 284  # DarkFile for Cell: \D25MM12\D25MM12\run1050xp\2163_test_solv_4096_0t.TIFF
            //Revs 284  # DarkFile for Background: \D25MM12\D25MM12\run1050xp\2163_test_solv_4096_0t.TIFF
            //Revs 284  # DarkFile for Sample: \D25MM12\D25MM12\run1050xp\2160_dot_4096_0t.TIFF
            //Revs 284  # AirFile for Cell: 
            //Revs 284  # AirFile for Background:
            //Revs 284  # AirFile for Sample:
            //Revs 284  # CellFile: \D25MM12\D25MM12\run1050xp\2161_test_solv_20040901_0002_0000.TIFF
            //Revs 284  # BackgroundFile: \D25MM12\D25MM12\run1050xp\2162_test_solv_20040901_0002_0000.TIFF
            //Revs 284  # SampleFile: \D25MM12\D25MM12\run1050xp\2159_dot_20040901_0004_0000.TIFF
            //Revs 284  # Dark I0: 7.04862e-002, 2.108764e+002
            //Revs 284  # Dark I1: 9.11107e-001 (-1.52750e-003)
            //Revs 284  # Cell I0: -2.590618e+000 (1.13306e-002), 2.168528e+002, (-1.437262e+001)
            //Revs 284  # Cell I1/I0: 8.087240e+000 (1.721054e-001)
            //Revs 284  # Background I0: -2.909251e+000 (1.28113e-002), 1.022009e+002, (-1.058498e+001)
            //Revs 284  # Background I1/I0: 8.432139e+000 (3.431952e-001)
            //Revs 284  # Sample I0: -8.436995e+000 (1.21870e-002), 1.182679e+002, (-4.269713e+000)
            //Revs 284  # Sample I1/I0: 5.534973e+000 (2.764630e-002)
            //Revs 284  # Sample I1 cnt: D-ZSP, I0 cnt: I-Ring
            //Revs 284  # Conc = 10.0 Mult = 1.000000
            //Revs 284  # Conc = 10.0 Mult = 1.000000
            //Revs 284  # Conc = 10.0 Mult = 1.000000
            //Revs 284  # 1st. Column: Q
            //Revs 284  # 2nd. Column: I
            //Revs 284  # 3rd. Column: Sigma
            //Revs 284  2.0079998e-002	3.4243560e-001	5.0758919e+000

            int iCnt = 0;

            // lsImages collects the "# File: " values, which are stored with setAllFile after the
            // loop.
            List<string> lsImages = new List<string>();
            // Both modes default to Subtract_2 and change only when a "# Class: " line is met.
            // emMode is read only when a file block is handled, so a Class line that comes after
            // the blocks does not affect them.
            emCategoryMode emMode = emCategoryMode.Subtract_2;
            emSubtractType emSubType = emSubtractType.Subtract_2;

            for (; iCnt < arrContents.Length; iCnt++)
            {
                string line = arrContents[iCnt].Trim();
                double dValue = 0;
                string sData = "";

                if (Regex.IsMatch(line, @"^# Date: "))
                {
                    //# Date: 11-Nov-2020 11:16:15
                    sData = line.Replace(@"# Date: ", @"").Trim();
                    retSubtract.Date = sData;
                }
                else if (Regex.IsMatch(line, @"^# Class: "))
                {
                    //# Class: Subtract_2
                    sData = line.Replace(@"# Class: ", @"").Trim();
                    // Only the exact texts Subtract_1, Subtract_2 and Subtract_3 change the modes.
                    // Subtract_1 sets emMode to None, which stops file blocks from creating
                    // CategoryData. Any other text keeps the previous values, and those are still
                    // written to SubType.
                    switch (sData)
                    {
                        case "Subtract_1":
                            emMode = emCategoryMode.None;
                            emSubType = emSubtractType.Subtract_1;
                            break;

                        case "Subtract_2":
                            emMode = emCategoryMode.Subtract_2;
                            emSubType = emSubtractType.Subtract_2;
                            break;

                        case "Subtract_3":
                            emMode = emCategoryMode.Subtract_3;
                            emSubType = emSubtractType.Subtract_3;
                            break;

                    }
                    retSubtract.SubType = emSubType;
                }
                else if (Regex.IsMatch(line, @"^# X axis OutputType: "))
                {
                    //# X axis OutputType: q_nm
                    sData = line.Replace(@"# X axis OutputType: ", @"").Trim();
                    // In subtract files the X-axis unit arrives as "# X axis OutputType: " and
                    // goes into Col1st, the same property the average loader fills from "# 1st.
                    // Column:".
                    retSubtract.Col1st = sData;
                }
                else if (Regex.IsMatch(line, @"^# Phi\(Factor\): "))
                {
                    //# Phi(Factor): 0.357565
                    sData = line.Replace(@"# Phi(Factor): ", @"").Trim();
                    dValue = 0;
                    // A Phi that fails to parse becomes NaN, and NaN keeps the PSV-based
                    // calculation after the loop from running, because that calculation needs Phi
                    // to be exactly 0.
                    if (!double.TryParse(sData, out dValue))
                    {
                        dValue = double.NaN;
                    }
                    retSubtract.Phi = dValue;
                }
                else if (Regex.IsMatch(line, @"^# PSV: "))
                {
                    //# PSV:
                    sData = line.Replace(@"# PSV: ", @"").Trim();
                    // PsvFlg records whether the PSV header parsed; only then can Phi be derived
                    // from Psv after the loop.
                    bool bRet = true;
                    dValue = 0;
                    if (!double.TryParse(sData, out dValue))
                    {
                        bRet = false;
                        dValue = double.NaN;
                    }
                    retSubtract.PsvFlg = bRet;
                    retSubtract.Psv = dValue;
                }
                else if (Regex.IsMatch(line, @"^# CF: "))
                {
                    //# CF: 0.817880
                    sData = line.Replace(@"# CF: ", @"").Trim();
                    dValue = 0;
                    // A CF that fails to parse is stored as NaN.
                    if (!double.TryParse(sData, out dValue))
                    {
                        dValue = double.NaN;
                    }
                    retSubtract.ConversionFactor = dValue;
                }
                else if (Regex.IsMatch(line, @"^# CF Type: "))
                {
                    //# CF Type: Water
                    sData = line.Replace(@"# CF Type: ", @"").Trim();
                    switch (sData)
                    {
                        case "Water":
                            break;

                        case "GlassyCarbon":
                            break;
                    }
                }
                else if (Regex.IsMatch(line, @"^# CellFile: "))
                {
                    //# CellFile: \D25MM12\D25MM12\run1050xp\2161_test_solv_20040901_0002_0000.TIFF
                    sData = line.Replace(@"# CellFile: ", @"").Trim();
                    // CellFile, BackgroundFile and SampleFile take the path from the single-line
                    // headers that have a colon; the "... " block forms further down go into
                    // CategoryData instead.
                    retSubtract.CellFile = sData;
                }
                else if (Regex.IsMatch(line, @"^# Cell Multi: ")) 
                {
                    //# Cell Multi: 1.000000
                    sData = line.Replace(@"# Cell Multi: ", @"").Trim();
                    // The Multi and Conc values are assigned only when parsing succeeds, so an
                    // entry that does not parse leaves the property's previous value in place.
                    if (double.TryParse(sData, out dValue))
                    {
                        retSubtract.CellMulti = dValue;
                    }
                }
                else if (Regex.IsMatch(line, @"^# BackgroundFile: "))
                {
                    //# BackgroundFile: \D25MM12\D25MM12\run1050xp\2162_test_solv_20040901_0002_0000.TIFF
                    sData = line.Replace(@"# BackgroundFile: ", @"").Trim();
                    retSubtract.BackgroundFile = sData;
                }
                else if (Regex.IsMatch(line, @"^# Background Multi: "))
                {
                    //# Background Multi: 1.000000
                    sData = line.Replace(@"# Background Multi: ", @"").Trim();
                    if (double.TryParse(sData, out dValue))
                    {
                        retSubtract.BackgroundMulti= dValue;
                    }
                }
                else if (Regex.IsMatch(line, @"^# SampleFile: "))
                {
                    //# SampleFile: \D25MM12\D25MM12\run1050xp\2159_dot_20040901_0004_0000.TIFF
                    sData = line.Replace(@"# SampleFile: ", @"").Trim();
                    retSubtract.SampleFile= sData;
                }
                else if (Regex.IsMatch(line, @"^# Sample Conc: "))
                {
                    //# Sample Conc: 10.0
                    sData = line.Replace(@"# Sample Conc: ", @"").Trim();
                    if (double.TryParse(sData, out dValue))
                    {
                        retSubtract.SampleConc = dValue;
                    }
                }
                else if (Regex.IsMatch(line, @"^# Sample Multi: "))
                {
                    //# Sample Multi: 1.000000
                    sData = line.Replace(@"# Sample Multi: ", @"").Trim();
                    if (double.TryParse(sData, out dValue))
                    {
                        retSubtract.SampleMulti= dValue;
                    }
                }
                else if (Regex.IsMatch(line, @"^# Facility: "))
                {
                    sData = line.Replace(@"# Facility: ", @"").Trim();
                    retSubtract.FacilityName = sData;
                }
                else if (Regex.IsMatch(line, @"^# I0 cnt: "))
                {
                    string sI0 = "";
                    string sI1 = "";
                    getColName(line, ref sI0, ref sI1);
                    retSubtract.I0Name = sI0;
                    retSubtract.I1Name = sI1;
                }
                //# DarkFile for Cell: \D25MM12\D25MM12\run1050xp\2163_test_solv_4096_0t.TIFF
                //# DarkFile for Background: \D25MM12\D25MM12\run1050xp\2163_test_solv_4096_0t.TIFF
                //# DarkFile for Sample: \D25MM12\D25MM12\run1050xp\2160_dot_4096_0t.TIFF
                //# AirFile for Cell: 
                //# AirFile for Background:
                //# AirFile for Sample:
                //# CellFile: \10SGT1\10SGT1\run1080xpn\008_soln_0050c_edta_0001_good_0000.tif
                //# BackgroundFile: \10SGT1\10SGT1\run1080xpn\002_test_phosphate_bound_0001_0005.tif
                //# SampleFile: \10SGT1\10SGT1\run1080xpn\008_soln_0050c_edta_0001_good_0000.tif
                else if (Regex.IsMatch(line, @"^# DarkFile ... ")
                    || Regex.IsMatch(line, @"^# AirFile ... ")
                    || Regex.IsMatch(line, @"^# CellFile ... ")
                    || Regex.IsMatch(line, @"^# BackgroundFile ... ")
                    || Regex.IsMatch(line, @"^# SampleFile ... ")
                    )
                {
                    //CategoryData情報を取得する
                    if (retSubtract.CategoryData == null && emMode != emCategoryMode.None)
                    {
                        // Categories are created only once, on the first block, and only when the
                        // Class is not Subtract_1. When they are not created, the block is still
                        // consumed, but its data is dropped at the null check further down.
                        retSubtract.initCategory();
                    }

                    // In these patterns each '.' matches any character, so "^# DarkFile ... "
                    // means "# DarkFile", a space, any three characters and a space. "# DarkFile
                    // for Cell: x" matches through "for ", while "# CellFile: x" does not, because
                    // a colon follows CellFile; that line is handled by the CellFile branch above.
                    emFileCategory emFileCategory = emFileCategory.None;
                    string sCounterFile = "";
                    List<string> lsCategoryImages = new List<string>();
                    lsCategoryImages.Clear();
                    clsCategoryDataInfo cInf = new clsCategoryDataInfo();

                    if (Regex.IsMatch(line, @"^# DarkFile ... "))
                    {
                        emFileCategory = emFileCategory.Dark;
                    }
                    else if (Regex.IsMatch(line, @"^# AirFile ... "))
                    {
                        emFileCategory = emFileCategory.Air;
                    }
                    else if (Regex.IsMatch(line, @"^# CellFile ... "))
                    {
                        emFileCategory = emFileCategory.Cell;
                    }
                    else if (Regex.IsMatch(line, @"^# BackgroundFile ... "))
                    {
                        emFileCategory = emFileCategory.Background;
                    }
                    else if (Regex.IsMatch(line, @"^# SampleFile ... "))
                    {
                        emFileCategory = emFileCategory.Sample;
                    }

                    int iEndIndex = 0;

                    // Every non-blank line from this header to the next blank or "##" line belongs
                    // to the block. Headers that follow with no blank line between are therefore
                    // taken into this block and skipped by the main loop instead of being parsed
                    // by their own branches.
                    string[] arrTexts = getCategoryTexts(arrContents, iCnt, ref iEndIndex);

                    //ファイルを格納する
                    getCategoryCounterImageFile(arrTexts, ref sCounterFile, ref lsCategoryImages);

                    cInf.Category = emFileCategory;
                    cInf.CounterFile = sCounterFile;
                    // setFile receives the block's "#  - " image list, which may be empty;
                    // CounterFile holds the last "# Counter file: " path in the block, or an empty
                    // string.
                    cInf.setFile(lsCategoryImages.ToArray());

                    if (retSubtract.CategoryData != null)
                    {
                        retSubtract.CategoryData.setCategoryDataInfo(emFileCategory, cInf);
                    }

                    // As in the average loader, the next pass starts at the block terminator.
                    iCnt = iEndIndex;
                }
                //Dark I0: 7.04862e-002, 2.108764e+002
                //Dark I1: 9.11107e-001 (-1.52750e-003)
                //Cell I0: -2.590618e+000 (1.13306e-002), 2.168528e+002, (-1.437262e+001)
                //Cell I1/I0: 8.087240e+000 (1.721054e-001)
                //Background I0: -2.909251e+000 (1.28113e-002), 1.022009e+002, (-1.058498e+001)
                //Background I1/I0: 8.432139e+000 (3.431952e-001)
                //Sample I0: -8.436995e+000 (1.21870e-002), 1.182679e+002, (-4.269713e+000)
                //Sample I1/I0: 5.534973e+000 (2.764630e-002)
                else if (Regex.IsMatch(line, @"^# Dark I0:"))
                {
                    // Unlike the file-block branch, these average branches create CategoryData
                    // whatever the Class mode, so a Subtract_1 file still gets categories once an
                    // average line appears.
                    if (retSubtract.CategoryData == null)
                    {
                        retSubtract.initCategory();
                    }
                    double dI0 = 0;
                    double dI1 = 0;
                    sData = line.Replace(@"# Dark ", @"").Trim();
                    // getColAverage strips "# Dark " and then parses the comma-separated parts: "#
                    // Dark I0: 0.07, 210.8" gives "I0: 0.07" and " 210.8", so dI0 becomes 0.07
                    // while dI1, with no "I1: " part, stays -1.
                    getColAverage(line, ref dI0, ref dI1);

                    retSubtract.setAverage(emFileCategory.Dark, -1, dI0, dI1);
                }
                else if (Regex.IsMatch(line, @"^# Air I1/I0:"))
                {
                    if (retSubtract.CategoryData == null)
                    {
                        retSubtract.initCategory();
                    }
                    dValue = 0;
                    sData = line.Replace(@"# Air I1/I0:", @"").Trim();
                    // double.TryParse sets dValue to 0 on failure, so setAverage receives 0 for
                    // any text that is not a single number.
                    double.TryParse(sData, out dValue);

                    retSubtract.setAverage(emFileCategory.Air, dValue);
                }
                else if (Regex.IsMatch(line, @"^# Cell I1/I0:"))
                {
                    if (retSubtract.CategoryData == null)
                    {
                        retSubtract.initCategory();
                    }
                    dValue = 0;
                    sData = line.Replace(@"# Cell I1/I0:", @"").Trim();
                    double.TryParse(sData, out dValue);

                    retSubtract.setAverage(emFileCategory.Cell, dValue);
                }
                else if (Regex.IsMatch(line, @"^# Background I1/I0:"))
                {
                    if (retSubtract.CategoryData == null)
                    {
                        retSubtract.initCategory();
                    }
                    dValue = 0;
                    sData = line.Replace(@"# Background I1/I0:", @"").Trim();
                    double.TryParse(sData, out dValue);

                    //Backgroundは、Waterにする
                    retSubtract.setAverage(emFileCategory.Water, dValue);
                }
                else if (Regex.IsMatch(line, @"^# Sample I1/I0:"))
                {
                    if (retSubtract.CategoryData == null)
                    {
                        retSubtract.initCategory();
                    }
                    dValue = 0;
                    sData = line.Replace(@"# Sample I1/I0:", @"").Trim();
                    double.TryParse(sData, out dValue);

                    retSubtract.setAverage(emFileCategory.Water, dValue);
                }
                else if (Regex.IsMatch(line, @"^# File: "))
                {
                    sData = line.Replace(@"# File: ", @"").Trim();

                    // Each "# File: " value is kept in file order for setAllFile.
                    lsImages.Add(sData);
                }
                else if (Regex.IsMatch(line, @"^\d"))
                {
                    //3.0180001e-002	7.5200994e+000	1.4408667e+001
                    //3.2780000e-002	7.1182578e+000	1.3699037e+001
                    //3.5379999e-002	6.0060527e+000	1.2273652e+001
                    //3.7979997e-002	5.9564532e+000	1.2167048e+001
                    //....
                    clsPlotData datas = new clsPlotData();

                    //1st. Column: Q
                    //2nd. Column: I
                    //3rd. Column: Sigma
                    if (getLineDataValue(line, @"	", ref datas))
                    {
                        retSubtract.addDatas(datas);
                    }
                }
            }

            // Phi is derived only when PSV parsed and Phi is exactly 0: Phi = 1 - SampleConc * Psv
            // / 1000. Example: SampleConc 10 and Psv 0.74 give 7.4 / 1000 = 0.0074, so Phi becomes
            // 0.9926.
            if (retSubtract.PsvFlg)
            {
                if (retSubtract.Phi == 0)
                {
                    //Cell Concentration (mg/mL)＊Partial Specific Volume (mL/g) / 1000
                    //CSvSample=DilutionSample*PsvSampleDry/1000
                    //PhiSample=1-CSvSample
                    double dConc = retSubtract.SampleConc * retSubtract.Psv;
                    dConc /= 1000.0f;
                    dConc = 1 - dConc;
                    retSubtract.Phi = dConc;
                }
            }
            // These finishing steps run once after parsing: the collected file list, the data
            // ranges from setMaxMin, and the PlotType taken from the caller's emType.
            retSubtract.setAllFile(lsImages.ToArray());
            retSubtract.setMaxMin();
            retSubtract.PlotFlg = true;
            retSubtract.PlotType = emType;
        }

        //---------------------------------
        /// <summary>
        /// DatファイルのTypeを返す変換しかたをしない
        /// </summary>
        /// <param name="emPlot"></param>
        /// <returns></returns>
        public static emDatType convDatTypeToPlotType(emPlotType emPlot)
        {
            // Converts emPlotType to emDatType by underlying integer value alone, so the result is
            // meaningful only where both enums give the same number to corresponding members.
            emDatType emDat = (emDatType)emPlot;
            return emDat;
        }

        /// <summary>
        /// DatファイルのTypeをPlotタイプに変換しかたをしない
        /// </summary>
        /// <param name="emDat"></param>
        /// <returns></returns>
        public static emPlotType convPlotTypeToDatType(emDatType emDat)
        {
            // The reverse numeric cast, from emDatType to emPlotType, with the same dependence on
            // matching underlying values.
            emPlotType emPlot = (emPlotType)emDat;
            return emPlot;
        }

        /// <summary>
        /// Dat / Average ファイルを開いて、プロットタイプを返す
        /// </summary>
        /// <param name="arrContents"></param>
        /// <returns></returns>
        public static emPlotType getPlotType(string[] arrContents, ref string retErr)
        {
            //Average
            //count内 515行
            //ImgAverage
            //DatAverage
            //Subtract
            //Abs

            //モード
            emPlotType emType = emPlotType.None;

            // retErr is always cleared here; a missing Type line shows only as the None result.
            retErr = "";

            string line = "";
            for (int i = 0; i < arrContents.Length; i++)
            {
                line = arrContents[i];
                // Only the first "# Type:" line counts: the break after the switch ends the scan
                // even when the text is unknown, and then the result stays None. Matching is exact
                // and case-sensitive after Trim.
                if (Regex.IsMatch(line, @"^# Type:"))
                {
                    string sType = line.Replace(@"# Type:", @"").Trim();
                    switch (sType)
                    {
                        case "ImgAverage":
                            emType = emPlotType.ImgAverage;
                            break;

                        case "DatAverage":
                            emType = emPlotType.DatAverage;
                            break;

                        case "Subtract":
                            emType = emPlotType.Subtract;
                            break;

                        case "Analysis Log":
                            emType = emPlotType.AnalysisLn;
                            break;

                        case "AbsSubtract":
                            emType = emPlotType.AbsSubtract;
                            break;
                    }
                    break;
                }
            }

            return emType;
        }

        /// <summary>
        /// Dat / Average ファイルを開いて、プロットタイプを返す
        /// </summary>
        /// <param name="arrContents"></param>
        /// <returns></returns>
        public static emPlotType getPlotType(string sFile, ref string retErr)
        {
            emPlotType emType = emPlotType.None;
            retErr = "";

            string sErr = "";
            string[] arrContents = null;

            // A read failure returns None with the reader's message in retErr, so callers can tell
            // it apart from a file that only lacks a Type line, where retErr is empty.
            if (clsCommonUtil.getFileContents(sFile, ref arrContents, ref sErr))
            {
                retErr = "";
                emType = getPlotType(arrContents, ref retErr);
            }
            else
            {
                retErr = sErr;
                emType = emPlotType.None;
            }
            
            return emType;
        }

        /// <summary>
        /// Dat / Average ファイルを開いて、データ型を返す
        /// </summary>
        /// <param name="arrContents"></param>
        /// <returns></returns>
        public static emDatType getDatType(string sFile, ref string retErr)
        {
            // The type is read as emPlotType and then cast; a read failure gives the cast of
            // emPlotType.None.
            emPlotType emPlot = getPlotType(sFile, ref retErr);
            emDatType emDat = convDatTypeToPlotType(emPlot);

            return emDat; 
        }

        /// <summary>
        /// データタイプの名前を返す
        /// </summary>
        /// <param name="emFile"></param>
        /// <returns></returns>
        public static string getTypeNameToDatType(emDatType emType)
        {
            string sName = "";

            // Inverse of getDatTypeToTypeName; the strings are the exact "# Type:" texts that
            // getPlotType recognises, and any other value gives an empty string.
            switch (emType)
            {
                case emDatType.Average:
                    sName = "ImgAverage";
                    break;
                case emDatType.DatAverage:
                    sName = "DatAverage";
                    break;
                case emDatType.Subtract:
                    sName = "Subtract";
                    break;
                case emDatType.Analysis:
                    sName = "Analysis Log";
                    break;
                case emDatType.Abs:
                    sName = "AbsSubtract";
                    break;
            }

            return sName;
        }

        /// <summary>
        /// 型の名前を受け取ってデータ型を返す
        /// </summary>
        /// <param name="sType"></param>
        /// <returns></returns>
        public static emDatType getDatTypeToTypeName(string sType)
        {
            emDatType emType = emDatType.None;

            // Exact, case-sensitive match on the trimmed header text; unknown text gives None.
            switch (sType)
            {
                case "ImgAverage":
                    emType = emDatType.Average;
                    break;
                case "DatAverage":
                    emType = emDatType.DatAverage;
                    break;
                case "Subtract":
                    emType = emDatType.Subtract;
                    break;
                case "Analysis Log":
                    emType = emDatType.Analysis;
                    break;
                case "AbsSubtract":
                    emType = emDatType.Abs;
                    break;
            }

            return emType;
        }

        /// <summary>
        /// 処理名を渡してEnumを返す
        /// </summary>
        /// <param name="sUnit"></param>
        /// <returns></returns>
        public static emProcessUnit getProcessUnit(string sUnit)
        {
            // Tries the names of the emProcessUnit values 0, 1 and 2 in order with case-sensitive
            // equality, and no match keeps None. sUnit must not be null, since Equals is called on
            // it.
            emProcessUnit emUnit = emProcessUnit.None;
            for (int i = 0; i < 3; i++)
            {
                string sName = ((emProcessUnit)i).ToString();
                if (sUnit.Equals(sName))
                {
                    emUnit = (emProcessUnit)i;
                    break;
                }
            }
            return emUnit;
        }

        /// <summary>
        /// Ch文字列からCh情報を取得する
        /// </summary>
        /// <param name="sCount"></param>
        public static clsCounterCh getChCount(string sCount)
        {
            // Each tab-separated token that contains a bracketed part adds one channel. The text
            // inside the first brackets is the name, and the token with its bracketed parts
            // removed is parsed as the count, which is -1 when it does not parse. Example:
            // "5[Trans]" gives name "Trans" and count 5; a token without brackets is ignored.
            clsCounterCh clsRet = new clsCounterCh();

            //# Ch: I-Ring[0]	D-ZSP[3]
            string[] arrCh = sCount.Split('\t');

            //正規表現オブジェクトの作成
            Regex regex = new Regex(@"\[.+?\]");

            foreach (string sCh in arrCh)
            {
                //文字列と正規表現のパターンを突き合わせて、マッチしたら
                Match match = regex.Match(sCh);
                if (match.Success)
                {
                    //マッチ文字列から角かっこ：[]を取り除く
                    Match match1 = System.Text.RegularExpressions.Regex.Match(match.Value, @"\[(?<value>.*?)\]");
                    string sChName = match1.Groups["value"].Value;

                    // Regex.Replace removes every bracketed part of the token, not only the first,
                    // before the remainder is parsed.
                    string sCntValue = Regex.Replace(sCh, @"\[.+?\]", "");

                    double dBuf = -1;
                    double dValue = 0;
                    if (double.TryParse(sCntValue, out dValue))  //VALIDATION_000002.tif[Trans]				0
                    {
                        dBuf = dValue;
                    }
                    clsRet.setCh(sChName, dBuf);
                }
            }

            return clsRet;
        }

        /// <summary>
        /// Ch文字列からCh情報を取得する
        /// </summary>
        /// <param name="sCount"></param>
        public static stChCount[] getChCountArray(string sCount)
        {
            // Uses the same token rule as getChCount, but returns the results as an array in token
            // order, duplicates included, instead of passing them to setCh.
            List<stChCount> lsRet = new List<stChCount>();

            //# Ch: I-Ring[0]	D-ZSP[3]
            string[] arrCh = sCount.Split('\t');

            //正規表現オブジェクトの作成
            Regex regex = new Regex(@"\[.+?\]");

            foreach (string sCh in arrCh)
            {
                //文字列と正規表現のパターンを突き合わせて、マッチしたら
                Match match = regex.Match(sCh);
                if (match.Success)
                {
                    //マッチ文字列から角かっこ：[]を取り除く
                    Match match1 = System.Text.RegularExpressions.Regex.Match(match.Value, @"\[(?<value>.*?)\]");
                    string sChName = match1.Groups["value"].Value;

                    string sCntValue = Regex.Replace(sCh, @"\[.+?\]", "");

                    double dBuf = -1;
                    double dValue = 0;
                    if (double.TryParse(sCntValue, out dValue))  //VALIDATION_000002.tif[Trans]				0
                    {
                        dBuf = dValue;
                    }
                    stChCount cCountBuf = new stChCount(sChName, dBuf);
                    lsRet.Add(cCountBuf);
                }
            }

            return lsRet.ToArray();
        }

        /// <summary>
        /// ファイルを開いて、データ型を検証する
        /// </summary>
        /// <param name="file"></param>
        /// <param name="emType"></param>
        /// <returns></returns>
        public static bool chkDatType(string file, emDatType emType)
        {
            // Returns true only when the file's first "# Type:" text maps, through
            // getDatTypeToTypeName, to the requested emType; a read failure or a missing Type line
            // returns false.
            bool bRet = false;

            string sData = "";
            string sErr = "";
            if (!getDatType(file, ref sData, ref sErr))
            {
                return bRet;
            }
            if (emType.Equals(getDatTypeToTypeName(sData)))
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// ファイル内容から、datタイプを取得する
        /// </summary>
        /// <param name="arrContents"></param>
        /// <returns></returns>
        public static bool getDatType(string[] arrContents, ref string retType, ref string retErr)
        {
            bool bRet = false;

            // retErr starts as "No DatType." and is cleared only when a "# Type:" line is found;
            // retType then holds its trimmed text, not mapped to any enum.
            retType = "";
            retErr = "No DatType.";

            for (int i = 0; i < arrContents.Length; i++)
            {
                string line = arrContents[i];
                if (Regex.IsMatch(line, @"^# Type:"))
                {
                    retType = line.Replace(@"# Type:", "").Trim();
                    bRet = true;
                    retErr = "";
                    break;
                }
            }

            return bRet;
        }

        /// <summary>
        /// dat Average 型を返す
        /// </summary>
        /// <param name="arrContents"></param>
        /// <returns></returns>
        public static bool getDatType(string file, ref string retType, ref string retErr)
        {
            bool bRet = false;

            // A read failure puts the reader's message in retErr and leaves retType empty.
            retErr = "";
            retType = "";

            string[] arrContents = null;
            string sErr = "";

            if (clsCommonUtil.getFileContents(file, ref arrContents, ref sErr))
            {
                //Type:	DatAverage
                bRet = getDatType(arrContents, ref retType, ref retErr);
            }
            else
            {
                retErr = sErr;
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// 出力タイプを返す
        /// </summary>
        /// <param name="arrContents"></param>
        /// <param name="retType"></param>
        /// <param name="retErr"></param>
        /// <returns></returns>
        public static bool getOutputType(string file, ref string retType, ref string retErr)
        {
            // Loads the file and hands the lines to the array overload; on a read failure retErr
            // carries the reader's message.
            bool bRet = false;

            retType = "";
            retErr = "";

            string[] arrContents = null;
            string sErr = "";

            if (clsCommonUtil.getFileContents(file, ref arrContents, ref sErr))
            {
                //Type:	DatAverage
                bRet = getOutputType(arrContents, ref retType, ref retErr);
            }
            else
            {
                retErr = sErr;
                bRet = false;
            }

            return bRet;

        }
        public static bool getOutputType(string[] arrContents, ref string retType, ref string retErr)
        {
            bool bRet = false;

            retType = "";
            // The first line with any of the three header forms wins, whichever of "# 1st.
            // Column:", "# X axis OutputType:" or "# OutputType:" comes earliest in the file; with
            // none, retErr keeps "No OutputType.".
            retErr = "No OutputType.";

            for (int i = 0; i < arrContents.Length; i++)
            {
                string line = arrContents[i];
                if (Regex.IsMatch(line, @"^# 1st. Column:"))
                {
                    retType = line.Replace(@"# 1st. Column:", "").Trim();
                    retErr = "";
                    bRet = true;
                    break;
                }
                else if (Regex.IsMatch(line, @"^# X axis OutputType:"))
                {
                    retType = line.Replace(@"# X axis OutputType:", "").Trim();
                    retErr = "";
                    bRet = true;
                    break;
                }
                else if (Regex.IsMatch(line, @"^# OutputType:"))
                {
                    retType = line.Replace(@"# OutputType:", "").Trim();
                    retErr = "";
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }
        public static emOutputType getOutputTypeToAverageData(string sFile)
        {
            // (emOutputType)(-1) is returned when no output-type header is found or the file
            // cannot be read, so callers have to test for that value.
            emOutputType emRet = (emOutputType)(-1);

            string sType="";
            string sErr="";
            if( getOutputType(sFile, ref sType, ref sErr))
            {
                // clsConfigProcess.getOutputTypeToString turns the header text into emOutputType,
                // and a new instance is made for each call.
                clsConfigProcess cProcess = new clsConfigProcess();
                emRet = cProcess.getOutputTypeToString(sType);
                cProcess = null;
            }

            return emRet;
        }
    
        /// <summary>
        /// Light：□がつくカテゴリーのブロックを返す
        /// </summary>
        /// <param name="arrAll"></param>
        /// <param name="iStartIndex"></param>
        /// <param name="retEndIndex"></param>
        /// <returns></returns>
        private static string[] getCategoryTexts(List<string> arrAll, int iStartIndex, ref int retEndIndex)
        {
            string[] arrRet = null;

            // List overload; it copies the list to an array and uses the same block rules.
            arrRet =  getCategoryTexts(arrAll.ToArray(), iStartIndex, ref retEndIndex);

            return arrRet;
        }
        private static string[] getCategoryTexts(string[] arrAll, int iStartIndex, ref int retEndIndex)
        {
            List<string> lsRet = new List<string>();
            lsRet.Clear();

            // iCnt counts the collected lines from iStartIndex, so retEndIndex ends as the index
            // of the last collected line, or as iStartIndex - 1 when the start line itself is
            // blank or "##".
            retEndIndex = iStartIndex;
            int iCnt = iStartIndex;

            for (int i = iStartIndex; i < arrAll.Length; i++)
            {
                string line = arrAll[i].Trim();

                // The test is on the trimmed line, so a line of only spaces also ends the block,
                // and "##" ends it only when it is the whole line.
                if (line.Length == 0 || line.Equals("##"))
                {
                    //--- 空白行で、ブロック終了
                    break;
                }

                lsRet.Add(line);
                iCnt++;
            }

            retEndIndex = iCnt - 1;

            return lsRet.ToArray();
        }

        private static void getCategoryCounterImageFile(string[] arrTexts, ref string retCounterFile, ref List<string> retImages)
        {
            retCounterFile = "";
            // retImages is cleared first, so the caller's list holds only this block's images.
            retImages.Clear();

            for (int i = 0; i < arrTexts.Length; i++)
            {
                string line = arrTexts[i].Trim();
                string sData = "";

                //# Counter file: \D25MM12\D25MM12\run1050xp\31belt_test_solv_4096_4_0001.TIFF_Counter_B.TIFF_Counter.txt
                if (Regex.IsMatch(line, @"^# Counter file: "))
                {
                    // If several "# Counter file: " lines occur, the last one is kept; the value
                    // needs no further Trim because the line was trimmed already.
                    sData = line.Replace(@"# Counter file: ", "");
                    retCounterFile = sData;
                }
                // #  - \D25MM12\D25MM12\run1050xp\31belt_test_solv_4096_4_0001.TIFF
                // #  - \D25MM12\D25MM12\run1050xp\31belt_test_solv_4096_4_0002.TIFF
                // #  - \D25MM12\D25MM12\run1050xp\31belt_test_solv_4096_4_0003.TIFF
                else if (Regex.IsMatch(line, @"^#  - "))
                {
                    // Only lines that begin with "#  - ", with two spaces after '#', count as
                    // images; Replace also removes any later occurrence of that sequence inside
                    // the path.
                    sData = line.Replace(@"#  - ", "");
                    retImages.Add(sData);
                }
            }
        }

        private static stChCount[] getDarkChCount(string[] arrTexts)
        {
            // null is returned when the block has no "# DarkCh: " line; when there are several,
            // only the first is used.
            stChCount[] arrRet = null;

            for (int i = 0; i < arrTexts.Length; i++)
            {
                string line = arrTexts[i].Trim();
                string sData = "";

                //# DarkCh: I-Ring[0]	D-ZSP[3]
                if (Regex.IsMatch(line, @"^# DarkCh: "))
                {
                    sData = line.Replace(@"# DarkCh: ", "");
                    arrRet = getChCountArray(sData);
                    break;
                }
            }

            return arrRet;

        }

        /// <summary>
        /// # Dark Average ファイルの、I0 cnt, I1 cntから Dark、カウンター名を取得する
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="retI0"></param>
        /// <param name="retI1"></param>
        private static void getColName(string sLine, ref string retI0, ref string retI1)
        {
            //Revs 284 # I0 cnt: I-Ring	 I1 cnt:D-ZSP 
            retI0 = "";
            retI1 = "";

            // Every "# " is removed and the text is split on commas: "# I0 cnt: I-Ring, I1 cnt:
            // D-ZSP" becomes "I0 cnt: I-Ring" and " I1 cnt: D-ZSP", which give I-Ring and D-ZSP.
            sLine = sLine.Replace(@"# ", @"");

            string[] arrData = sLine.Split(',');

            foreach (string sData in arrData)
            {
                string sBuf = "";
                // A part that contains both labels sets only the I0 name, because the I1 test sits
                // in the else branch.
                if (Regex.IsMatch(sData, @"I0 cnt: "))
                {
                    sBuf = sData.Replace(@"I0 cnt: ", "");
                    sBuf = sBuf.Trim();
                    retI0 = sBuf;
                }
                else if (Regex.IsMatch(sData, @"I1 cnt: "))
                {
                    sBuf = sData.Replace(@"I1 cnt: ", "");
                    sBuf = sBuf.Trim();
                    retI1 = sBuf;
                }
            }
        }

        /// <summary>
        /// # Dark Average ファイルの、I0, I1から Dark の平均値を取得する
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="retAve0"></param>
        /// <param name="retAve1"></param>
        private static void getColAverage(string sLine, ref double retAve0, ref double retAve1)
        {
            // Revs 284  # Dark:   0 , 2.1331453e+002
            retAve0 = -1;
            // -1 marks a value that was not found or did not parse.
            retAve1 = -1;

            // Both Replace calls are literal string replacements, not regular expressions; the
            // first removes the exact text "# [a]Dark " and the second "# Dark ".
            sLine = sLine.Replace(@"# [a]Dark ", @"");
            sLine = sLine.Replace(@"# Dark ", @"");

            string[] arrData = sLine.Split(',');

            foreach (string sData in arrData)
            {
                string sBuf = "";
                double dBuf = 0;

                // Labels are found by substring. The part carrying "I0: " is parsed after that
                // label is removed, and parts with neither label, such as a bare second number,
                // are ignored.
                if (Regex.IsMatch(sData, @"I0: "))
                {
                    sBuf = sData.Replace(@"I0: ", "");
                    sBuf = sBuf.Trim();
                    if (double.TryParse(sBuf, out dBuf))
                    {
                        retAve0 = dBuf;
                    }
                }
                else if (Regex.IsMatch(sData, @"I1: "))
                {
                    sBuf = sData.Replace(@"I1: ", "");
                    sBuf = sBuf.Trim();
                    if (double.TryParse(sBuf, out dBuf))
                    {
                        retAve1 = dBuf;
                    }
                }
            }
        }


    }
}

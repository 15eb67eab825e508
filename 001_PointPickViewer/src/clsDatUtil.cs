/*
 * Reads plot data text files into clsPlotData objects and answers questions about their headers.
 * Each file-based method reads the file into lines with clsCommonUtil.getFileContents, then scans
 * those lines with regular expressions. Header lines starting with '#' set properties such as
 * OutputType, SubType or Transmittance. Data rows are split into columns by getLineDataValue and
 * stored in the plot object. loadDatToSAngler picks the average or subtract loader from the '#
 * Type:' header that getPlotType finds, while loadSubtractDataToAxis reads a fixed-width layout
 * whose header follows a dashed separator. The other methods convert between the type header text,
 * emPlotType and emDatType, and read the X-axis output type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using clsImgAggrPrj;

namespace PointPickViewer
{
    /// <summary>
    /// plot data data load
    /// </summary>
    public static class clsDatUtil
    {
        /// <summary>
        /// SAngler plot file load
        /// </summary>
        /// <param name="file">file path</param>
        /// <param name="retParam">plot param</param>
        /// <param name="retErr">error message</param>
        /// <returns>success flag</returns>
        public static bool loadDatToSAngler(string file, ref clsPlotData retParam, ref string retErr)
        {
            bool blRes = false;

            retErr = "";
            // FileName is set before the file is read, so it holds the path even when loading
            // fails; retParam must not be null because it is dereferenced here.
            retParam.FileName = file;

            emPlotType emType = emPlotType.None;
            string[] arrFile = null;
            string sErr = "";
            // A read failure returns false with the reader's message in retErr.
            if (clsCommonUtil.getFileContents(file, ref arrFile, ref sErr))
            {
                sErr = "";

                // getPlotType only looks at the first '# Type:' line and always returns an empty
                // error text, so sErr is not copied to retErr.
                emType = getPlotType(arrFile, ref sErr);

                switch (emType)
                {
                    // None (no type line or unknown text), AnalysisLn and AbsSubtract all end in
                    // false with retErr empty; retParam then only carries the file name.
                    case emPlotType.None:
                        break;
                    case emPlotType.ImgAverage:
                        loadAverageDataToSAngler(arrFile, ref retParam);
                        blRes = true;
                        break;

                    // DatAverage and Subtract files share one loader, which takes SubType from the
                    // '# Class:' line.
                    case emPlotType.DatAverage:
                    case emPlotType.Subtract:
                        loadSubtractDataToSAngler(arrFile, emType, ref retParam);
                        blRes = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                retErr = sErr;
                blRes = false;
            }

            return (blRes);
        }




        /// <summary>
        /// average data load
        /// </summary>
        /// <param name="arrContents">content array</param>
        /// <param name="retAverage">average param</param>
        public static void loadAverageDataToSAngler(string[] arrContents, ref clsPlotData retAverage)
        {
            string sLine = "";
            clsData cData = null;

            // Lines are matched untrimmed, so tags and data rows must start in the first column;
            // the empty branches recognise known tags and ignore them.
            foreach (string lst in arrContents)
            {
                if (Regex.IsMatch(lst, @"^# Date: "))
                {
                }
                else if (Regex.IsMatch(lst, @"^# BeamCenter"))
                {
                }
                else if (Regex.IsMatch(lst, @"^# Wavelength:"))
                {
                }
                else if (Regex.IsMatch(lst, @"^# Camera distance:"))
                {
                }
                else if (Regex.IsMatch(lst, @"# Tilts"))
                {
                }
                else if (Regex.IsMatch(lst, @"^# 1st. Column:"))
                {
                    // The text after the tag, for example 'q' from '# 1st. Column: q', is turned
                    // into the X-axis OutputType by clsConfigProcess.
                    sLine = lst.Replace("# 1st. Column:", "").Trim();

                    clsConfigProcess process = new clsConfigProcess();
                    retAverage.OutputType = process.getOutputTypeToString(sLine);
                    process = null;
                }
                else if (Regex.IsMatch(lst, @"^# 2nd. Column: "))
                {
                }
                else if (Regex.IsMatch(lst, @"^# Image:"))
                {
                }
                else if (Regex.IsMatch(lst, @"^# Facility: "))
                {
                }
                else if (Regex.IsMatch(lst, @"^# I0 cnt: "))
                {
                }
                else if (Regex.IsMatch(lst, @"^# Dark"))
                {
                }
                else if (Regex.IsMatch(lst, @"^# Dark:"))
                {
                }
                else if (Regex.IsMatch(lst, @"^\d"))
                {
                    //data row
                    cData = new clsData();

                    // Columns must be tab-separated: a digit-led line with no tab splits into one
                    // field and is skipped. addData replaces any earlier row that has the same
                    // Col1.
                    if (getLineDataValue(lst, "\t", ref cData))
                    {
                        retAverage.addData(cData);
                    }
                }
            }

            // These flags are set even when no data row was found, so an empty series is still
            // marked for plotting.
            retAverage.PlotFlg = true;
            retAverage.PlotMode = emPlotMode.Average;
            // An average file has no subtraction class, so SubType is cleared.
            retAverage.SubType = emSubtractType.None;
        }

        /// <summary>
        /// subtract data load
        /// </summary>
        /// <param name="arrContents">content array</param>
        /// <param name="emType">plot file tpye</param>
        /// <param name="retSubtract">plot param</param>
        public static void loadSubtractDataToSAngler(string[] arrContents, emPlotType emType, ref clsPlotData retSubtract)
        {
            int iRow = 0;
            string sLine = "";
            string sColumn = "";
            string[] arrColName = null;
            string[] arrColAve = null;
            List<string> listI0Name = new List<string>();
            List<string> listI1Name = new List<string>();
            clsData cData = null;
            // An unrecognised '# Class:' value leaves this default in place, so SubType becomes
            // Subtract_2; with no '# Class:' line at all, SubType is never assigned.
            emSubtractType emSub = emSubtractType.Subtract_2;  //default value.

            for (iRow = 0; iRow < arrContents.Length; iRow++)
            {
                // Unlike the average loader, each line is trimmed at both ends first, so indented
                // tags and rows still match. The date line '12-Sep-2017, 14:26:21' starts with a
                // digit after trimming, but it has no tab, so getLineDataValue rejects it.
                sLine = arrContents[iRow].Trim();
                string sValue = "";
                if (Regex.IsMatch(sLine, @"^# Date: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Class: "))
                {
                    sValue = sLine.Replace("# Class: ", "").Trim();
                    switch (sValue)
                    {
                        case "Subtract_1":
                            emSub = emSubtractType.Subtract_1;
                            break;
                        case "Subtract_2":
                            emSub = emSubtractType.Subtract_2;
                            break;
                        case "Subtract_3":
                            emSub = emSubtractType.Subtract_3;
                            break;
                        default:
                            break;
                    }
                    // Each '# Class:' line assigns SubType again, so the last one in the file
                    // wins.
                    retSubtract.SubType = emSub;
                }
                else if (Regex.IsMatch(sLine, @"^# X axis OutputType: "))
                {
                    // The X-axis output type text, for example 'q', is converted by
                    // clsConfigProcess; a later matching line overwrites it.
                    sValue = sLine.Replace("# X axis OutputType: ", "").Trim();

                    clsConfigProcess process = new clsConfigProcess();
                    retSubtract.OutputType = process.getOutputTypeToString(sValue);
                    process = null;
                }
                else if (Regex.IsMatch(sLine, @"^# Phi(Factor): "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# PSV: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# CF: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# CF Type: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# CellFile: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Cell Multi: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# BackgroundFile: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Background Multi: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# SampleFile: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Sample Conc: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Sample Multi: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Facility: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# I0 cnt: "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# DarkFile ... "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# AirFile ... "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# CellFile ... "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# BackgroundFile ... "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# SampleFile ... "))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Dark I0:"))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Air I1/I0:"))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Cell I1/I0:"))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Background I1/I0:"))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# Sample I1/I0:"))
                {

                }
                else if (Regex.IsMatch(sLine, @"^# T_sample: "))
                {
                    sValue = sLine.Replace("# T_sample: ", "").Trim();
                    double dValue = 0;
                    // For '# T_sample: 0.965' Transmittance becomes 0.965; text that is not a
                    // number leaves the previous value.
                    if (double.TryParse(sValue, out dValue))
                    {
                        retSubtract.Transmittance = dValue;
                    }
                }
                else if (Regex.IsMatch(sLine, @"^# File: "))
                {
                    //skip
                }
                else if (Regex.IsMatch(sLine, @"^\d"))
                {
                    //plot data
                    cData = new clsData();

                    // Rows use the same tab-separated format as the average loader, and addData
                    // keeps one row per Col1 value.
                    if (getLineDataValue(sLine, "\t", ref cData))
                    {
                        retSubtract.addData(cData);
                    }
                }
            }

            // PlotMode is Subtract for DatAverage files too, because both types come through this
            // loader.
            retSubtract.PlotFlg = true;
            retSubtract.PlotMode = emPlotMode.Subtract;
        }

        /// <summary>
        /// file type to plot type
        /// </summary>
        /// <param name="emType">file type</param>
        /// <returns>plot type</returns>
        public static emDatType convDatTypeToPlotType(emPlotType emPlot)
        {
            // This is a plain numeric cast. The result is whichever emDatType member has the same
            // underlying value as emPlot, so the mapping depends on both enums being numbered
            // alike.
            return (emDatType)emPlot;
        }

        public static emPlotType convPlotTypeToDatType(emDatType emDat)
        {
            // This is the reverse cast of convDatTypeToPlotType and uses the same numeric value.
            return (emPlotType)emDat;
        }

        /// <summary>
        /// get Plot file type
        /// </summary>
        /// <param name="arrContents">content array</param>
        /// <param name="retErr">error message</param>
        /// <returns> file type</returns>
        public static emPlotType getPlotType(string[] arrContents, ref string retErr)
        {
            emPlotType emRetType = emPlotType.None;
            // retErr is always empty on return; a missing or unknown type shows only as the None
            // result.
            retErr = "";

            string sLine = "";
            string sType = "";
            int iRow = 0;
            // Only the first line starting with '# Type:' counts. The loop stops there even when
            // the text is unrecognised, which leaves None. The line is not trimmed, so the tag
            // must begin in column zero.
            for (iRow = 0; iRow < arrContents.Length; iRow++)
            {
                sLine = arrContents[iRow];

                if (Regex.IsMatch(sLine, @"^# Type:"))
                {
                    sType = sLine.Replace("# Type:", "").Trim();
                    switch (sType)
                    {
                        case "ImgAverage":
                            emRetType = emPlotType.ImgAverage;
                            break;
                        case "DatAverage":
                            emRetType = emPlotType.DatAverage;
                            break;
                        case "Subtract":
                            emRetType = emPlotType.Subtract;
                            break;
                        case "Analysis Log":
                            emRetType = emPlotType.AnalysisLn;
                            break;
                        case "AbsSubtract":
                            emRetType = emPlotType.AbsSubtract;
                            break;
                        default:
                            break;
                    }
                    break;
                }
            }

            return (emRetType);
        }

        public static emPlotType getPlotType(string sFile, ref string retErr)
        {
            emPlotType emRetType = emPlotType.None;
            retErr = "";

            string sContents = "";
            string[] arrContents = null;
            // On a read failure the reader's message, returned in sContents, becomes retErr and
            // the type is None.
            if (clsCommonUtil.getFileContents(sFile, ref arrContents, ref sContents))
            {
                retErr = "";
                emRetType = getPlotType(arrContents, ref retErr);
            }
            else
            {
                retErr = sContents;
                emRetType = emPlotType.None;
            }

            return (emRetType);
        }

        /// <summary>
        /// get file type
        /// </summary>
        /// <param name="sFile">data file path</param>
        /// <param name="retErr">error message</param>
        /// <returns>plot type</returns>
        public static emDatType getDatType(string sFile, ref string retErr)
        {
            // A missing or unknown type comes back as the emDatType that has the same numeric
            // value as emPlotType.None.
            return (convDatTypeToPlotType(getPlotType(sFile, ref retErr)));
        }

        /// <summary>
        /// file type to class name
        /// </summary>
        /// <param name="emType">file type</param>
        /// <returns>class name</returns>
        public static string getTypeNameToDatType(emDatType emType)
        {
            // This reverses getDatTypeToTypeName: each known member maps to its exact '# Type:'
            // header text, and emDatType.Average pairs with 'ImgAverage'. None and any other value
            // give an empty string.
            string sReturn = "";
            switch (emType)
            {
                case emDatType.Average:
                    sReturn = "ImgAverage";
                    break;
                case emDatType.DatAverage:
                    sReturn = "DatAverage";
                    break;
                case emDatType.Subtract:
                    sReturn = "Subtract";
                    break;
                case emDatType.Analysis:
                    sReturn = "Analysis Log";
                    break;
                case emDatType.Abs:
                    sReturn = "AbsSubtract";
                    break;
                default:
                    break;
            }
            return (sReturn);
        }

        /// <summary>
        /// class name to file type
        /// </summary>
        /// <param name="sType">class name</param>
        /// <returns>file type</returns>
        public static emDatType getDatTypeToTypeName(string sType)
        {
            // The comparison is exact and case-sensitive, so 'subtract' or ' Subtract' give None;
            // the getDatType overloads pass trimmed text.
            emDatType emType = emDatType.None;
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
                default:
                    break;
            }
            return (emType);
        }

        /// <summary>
        /// check to file type
        /// </summary>
        /// <param name="emType">file type</param>
        /// <returns>DatType=file type then = true</returns>
        public static bool checkDatType(string file, emDatType emType)
        {
            bool blRes = false;
            string sType = "";
            string sErr = "";

            // The raw header text is mapped back to emDatType and compared. A file that cannot be
            // read, or has no '# Type:' line, gives false. A file whose type text is unknown maps
            // to None, so it passes only when emType is None.
            if (getDatType(file, ref sType, ref sErr))
            {
                if (emType.Equals(getDatTypeToTypeName(sType)))
                {
                    blRes = true;
                }
            }

            return (blRes);
        }

        public static bool getDatType(string[] arrContents, ref string retType, ref string retErr)
        {
            bool bRes = false;

            // retErr starts as 'No DatType.' and is cleared only when a type line is found, so a
            // false result from this overload always carries that message.
            retType        = "";
            retErr = "No DatType.";
            int i = 0;
            for (i = 0; i < arrContents.Length; i++)
            {
                string sLine = arrContents[i];
                if (Regex.IsMatch(sLine,@"^# Type:"))
                {
                    // The raw remainder of the line is returned without validation or mapping to
                    // an enum.
                    retType = sLine.Replace("# Type:","").Trim();
                    bRes = true;
                    retErr = "";
                    break;
                }
            }

            return (bRes);
        }

        public static bool getDatType(string file, ref string retType, ref string retErr)
        {
            bool blRes = false;
            retErr        = "";
            retType        = "";
            string[] arrContents = null;
            string   sContents   = "";

            // On a read failure retErr holds the reader's message instead of 'No DatType.'.
            if (clsCommonUtil.getFileContents(file, ref arrContents, ref sContents))
            {
                blRes = getDatType(arrContents, ref retType, ref retErr);
            }
            else
            {
                retErr = sContents;
                blRes = false;
            }

            return (blRes);
        }

        /// <summary>
        /// get OutputType
        /// </summary>
        /// <param name="sFile">data file</param>
        /// <returns>OutputType param.(error then is -1)</returns>
        public static emOutputType getOutputType(string file)
        {
            string[] arrContentsList = null;
            string sContents = "";
            // -1 is the error result, and it is returned unchanged when the file cannot be read.
            emOutputType emRet = (emOutputType)(-1);

            if (clsCommonUtil.getFileContents(file, ref arrContentsList, ref sContents))
            {
                emRet = getOutputType(arrContentsList);
            }

            return (emRet);
        }

        public static emOutputType getOutputType(string[] arrContents)
        {
            //header information.
            //         123456..., upto 6 columns.
            //# 1st. Column: q (OutputType)
            //# 2nd. Column: Average Intensity

            int iRow = 0;
            string sLine = "";
            string sType = "";
            emOutputType emRetType = (emOutputType)(-1);

            // The first line that matches any of the three tags wins, in file order rather than
            // tag order. If '# X axis OutputType:' comes before '# 1st. Column:', its text is
            // used.
            for (iRow = 0; iRow < arrContents.Length; iRow++)
            {
                sLine = arrContents[iRow];

                if (Regex.IsMatch(sLine, @"^# 1st. Column:"))
                {
                    sType = sLine.Replace("# 1st. Column:", "").Trim();
                    break;
                }
                else
                {
                    if (Regex.IsMatch(sLine, @"^# X axis OutputType:"))
                    {
                        sType = sLine.Replace("# X axis OutputType:", "").Trim();
                        break;
                    }
                    else
                    {
                        if (Regex.IsMatch(sLine, @"^# OutputType:"))
                        {
                            sType = sLine.Replace("# OutputType:", "").Trim();
                            break;
                        }
                    }
                }
            }

            // A missing tag, or one with empty text, leaves -1; otherwise clsConfigProcess
            // converts the text.
            if (sType.Length > 0)
            {
                clsConfigProcess process = new clsConfigProcess();
                emRetType = process.getOutputTypeToString(sType);
            }

            return (emRetType);
        }


        /// <summary>
        /// get category text list
        /// </summary>
        /// <param name="arrAll">text list</param>
        /// <param name="iStartIndex">start index</param>
        /// <param name="retEndIndex">end index</param>
        /// <returns>category array</returns>
        private static string[] getCategoryTexts(List<string> arrAll, int iStartIndex, ref int retEndIndex)
        {
            // Copies the list to an array and uses the array overload.
            return (getCategoryTexts(arrAll.ToArray(), iStartIndex, ref retEndIndex));
        }

        /// <summary>
        /// Collects trimmed lines from iStartIndex up to, but not including, the first blank line.
        /// If the start line is blank or past the end, the result is empty and retEndIndex is
        /// iStartIndex - 1.
        /// </summary>
        private static string[] getCategoryTexts(string[] arrAll, int iStartIndex, ref int retEndIndex)
        {
            int i = 0;
            string sLine = "";
            List<string> listLine = new List<string>();
            listLine.Clear();

            retEndIndex = iStartIndex;
            int iEndIndex = iStartIndex;
            for (i = iStartIndex; i < arrAll.Length; i++)
            {
                sLine = arrAll[i].Trim();

                if (sLine.Length == 0)
                {
                    //break
                    break;
                }
                else
                {
                    listLine.Add(sLine);
                }

                iEndIndex++;
            }
            retEndIndex = iEndIndex - 1;

            return (listLine.ToArray());
        }

        /// <summary>
        /// get acquisition info
        /// </summary>
        /// <param name="arrTexts">category text</param>
        /// <returns>Counter file name and counter file linked image names</returns>
        private static void getCategoryCounterImageFile(string[] arrTexts, ref string retCounterFile, ref List<string> retImages)
        {
            int i = 0;
            string sLine = "";
            string sTemp = "";
            retCounterFile = "";
            retImages.Clear();

            for (i = 0; i < arrTexts.Length; i++)
            {
                sLine = arrTexts[i].Trim();
                sTemp = "";

                if (Regex.IsMatch(sLine, @"^# Counter file: "))
                {
                    sTemp = sLine.Replace("# Counter file: ", "");
                    retCounterFile = sTemp;
                }
                else if (Regex.IsMatch(sLine, @"^#  - "))
                {
                    sTemp = sLine.Replace("#  - ", "");
                    retImages.Add(sTemp);
                }
            };
        }

        /// <summary>
        /// Reads the I0 and I1 counter names from a comma-separated header line. For '# I0 cnt:
        /// ch1, I1 cnt: ch2' the pieces 'I0 cnt: ch1' and ' I1 cnt: ch2' give retI0 'ch1' and retI1
        /// 'ch2'. A name that is missing stays empty.
        /// </summary>
        private static void getColName(string sLine, ref string retI0, ref string retI1)
        {
            retI0 = "";
            retI1 = "";
            sLine = sLine.Replace("# ", "");

            string[] arrMove = sLine.Split(new Char[] { ','});
            int i = 0;
            string sValue = "";
            for (i = 0; i < arrMove.Length; i++)
            {
                sValue = "";
                string sOne = arrMove[i];
                if (Regex.IsMatch(sOne, @"I0 cnt: "))
                {
                    sValue = sOne.Replace("I0 cnt: ", "");
                    sValue = sValue.Trim();
                    retI0 = sValue;
                }
                else if (Regex.IsMatch(sOne, @"I1 cnt: "))
                {
                    sValue = sOne.Replace("I1 cnt: ", "");
                    sValue = sValue.Trim();
                    retI1 = sValue;
                }
            }
        }

        /// <summary>
        /// Reads the dark I0 and I1 values from a line such as '# Dark I0: 12.5, I1: 3.0', which
        /// gives 12.5 and 3.0. Both outputs start at -1 and keep it when their piece is missing or
        /// not a number.
        /// </summary>
        private static void getColAverage(string sLine, ref double retAve0, ref double retAve1)
        {
            retAve0 = -1;
            retAve1 = -1;
            // Both prefixes are stripped, so '# [a]Dark ' and '# Dark ' lines parse the same way.
            sLine = sLine.Replace("# [a]Dark ", "");
            sLine = sLine.Replace("# Dark ", "");

            string[] arrMove = sLine.Split(new Char[] { ',' });
            int i = 0;
            string sValue = "";
            for (i = 0; i < arrMove.Length; i++)
            {
                double dValue = 0;
                string sOne = arrMove[i];
                if (Regex.IsMatch(sOne, @"I0: "))
                {
                    sValue = sOne.Replace("I0: ", "").Trim();
                    if (double.TryParse(sValue, out dValue))
                    {
                        retAve0 = dValue;
                    }
                }
                else if (Regex.IsMatch(sOne, @"I1: "))
                {
                    sValue = sOne.Replace("I1: ", "").Trim();
                    if (double.TryParse(sValue, out dValue))
                    {
                        retAve1 = dValue;
                    }
                }
            }

        }

        /// <summary>
        /// Reads the fixed-width layout shown below in two phases. Before the first run of five or
        /// more dashes, indented lines are data rows. After it, the loop looks for the first
        /// output-type header and stops there. retErr is always empty on return.
        /// </summary>
        public static bool loadSubtractDataToAxis(string[] arrContents, ref clsPlotData retParam, ref string retErr)
        {
            bool blRes = false;
            retErr = "";

            /* load format
                 *              File_Abs.dat
                 * 12-Sep-2017, 14:26:21
                 * # Type: AbsSubtract
                 * # File: /test/IFCU_sample.dat /test/IcArAr_20170310_EDXRD_air.dat
                 * # Class: Absolute Scale 20170912
                 * # T_sample: 0.965
                 * # OutputType: q
                 * # 1st. Column: q
                 * # 2nd. Column: Subtracted Intensity
                 * 
                 * 
                 *    0.00988     0.00152     0.00014
                 *    0.01060     0.00151     0.00013
                 *    0.01132     0.00149     0.00013
             * 
             */

            List<clsData> listData = new List<clsData>();
            listData.Clear();
            List<string> lstContents = new List<string>();
            lstContents.Clear();

            bool blBreak = false;
            int i = 0;
            for (i = 0; i < arrContents.Length; i++)
            {
                // Only trailing blanks are trimmed here, so the leading-whitespace tests below see
                // the original indentation.
                string sLine = arrContents[i].TrimEnd();
                string sValue = "";

                // In the header phase, dashed lines are passed over. The first '# OutputType: ',
                // '# X axis OutputType: ' or '# 1st. Column: ' line sets OutputType and ends the
                // scan, so later lines are never read.
                if (blBreak)
                {
                    if (Regex.IsMatch(sLine, @"^-{5,}"))
                    {
                        //---------------------------------------------------
                    }
                    else
                    {
                        if (Regex.IsMatch(sLine, @"^# OutputType: "))
                        {
                            sValue = sLine.Replace("# OutputType: ", "");
                            clsConfigProcess process = new clsConfigProcess();
                            retParam.OutputType = process.getOutputTypeToString(sValue);
                            process = null;
                            break;
                        }
                        else if (Regex.IsMatch(sLine, @"^# X axis OutputType: "))
                        {
                            sValue = sLine.Replace("# X axis OutputType: ", "");
                            clsConfigProcess process = new clsConfigProcess();
                            retParam.OutputType = process.getOutputTypeToString(sValue);
                            process = null;
                            break;
                        }
                        else if (Regex.IsMatch(sLine, @"^# 1st. Column: "))
                        {
                            sValue = sLine.Replace("# 1st. Column: ", "");
                            clsConfigProcess process = new clsConfigProcess();
                            retParam.OutputType = process.getOutputTypeToString(sValue);
                            process = null;
                            break;
                        }
                    }
                }
                else
                {
                    // The first line is never treated as data, and the date test here has no
                    // effect on the result.
                    if (i == 0)
                    {
                        //date
                        if (Regex.IsMatch(sLine, @"^ \d{1,2}-[a-zA-Z]{3}-\d{4}"))
                        {

                        }
                    }
                    else
                    {
                        // Lines with a non-blank first character, or one blank and then a
                        // non-blank, followed by two spaces at the set width, are file-name
                        // columns and are skipped. Neither pattern can match a line that starts
                        // with two whitespace characters, so data rows always reach the test
                        // below.
                        if (Regex.IsMatch(sLine, @"^\S{1}.{11}\s{2}"))
                        {
                            //file column
                        }
                        else
                        {
                            if (Regex.IsMatch(sLine, @"^\s{1}\S.{10}\s{2}"))
                            {
                                //file column ( - column)
                            }
                            else
                            {
                                if (Regex.IsMatch(sLine, @"^\s{2}"))
                                {
                                    //data row
                                    //double space --> tab
                                    sLine = sLine.Trim();
                                    // Runs of two or more spaces become one tab, so getLineDataValue can
                                    // split the fixed-width columns; for example "0.00988
                                    // 0.00152" becomes "0.00988\t0.00152".
                                    sLine = Regex.Replace(sLine, @" {2,}", "\t");

                                    //q   inten   se
                                    clsData cData = new clsData();
                                    if (getLineDataValue(sLine, "\t", ref cData))
                                    {
                                        listData.Add(cData);
                                    }
                                }
                                else
                                {
                                    // Any other line in the data phase is ignored, except a run of
                                    // five or more dashes, which switches to the header phase.
                                    if (Regex.IsMatch(sLine,@"^-{5,}"))
                                    {
                                        //---------------------------------------------------
                                        blBreak = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns true only when at least one data row was parsed. setData replaces earlier
            // rows as a whole, without addData's per-Col1 merge. With no rows, retParam's data and
            // flags are left untouched, though OutputType may already have been set.
            if (lstContents.Count > 0 || listData.Count > 0)
            {
                retParam.PlotFlg = true;
                retParam.PlotMode = emPlotMode.Subtract;
                retParam.setData(listData.ToArray());
                blRes = true;
            }

            return (blRes);
        }

        /// <summary>
        /// Reads the file and hands the lines on; FileName is set only after a successful read. A
        /// read failure returns false, and no inner error text is passed back, so retErr is always
        /// empty.
        /// </summary>
        public static bool loadSubtractDataToAxis(string file, ref clsPlotData retParam, ref string retErr)
        {
            bool blRes = false;
            retErr = "";

            string sContents = "";
            string[] arrContents = null;

            if (clsCommonUtil.getFileContents(file, ref arrContents, ref sContents))
            {
                retParam.FileName = file;
                sContents = "";
                blRes = loadSubtractDataToAxis(arrContents, ref retParam, ref sContents);
            }
            return (blRes);
        }

        /// <summary>
        /// get plot line data param
        /// </summary>
        /// <param name="line">line text</param>
        /// <param name="split">split character</param>
        /// <param name="retData">line data param</param>
        /// <returns>success flag</returns>
        private static bool getLineDataValue(string line, string split, ref clsData retData)
        {
            bool blRes = true;
            char[] arrSplitChar = split.ToCharArray();
            string[] arrMove = line.Split(arrSplitChar);
            retData = new clsData();

            double dCol1 = 0;
            double dCol2 = 0;
            double dSe = 0;
            // A line with no separator yields a single field and is rejected.
            if (arrMove.Length < 2)
            {
                blRes = false;
            }
            else
            {
                // double.TryParse uses the current culture, so the file's decimal separator must
                // match it. If one field fails, the other field's values are still set, but the
                // result is false.
                if (double.TryParse(arrMove[0], out dCol1))
                {
                    retData.Col1 = dCol1;
                    // Log10 is taken only for zero or more: zero gives negative infinity, and a
                    // negative value leaves the log field as clsData set it.
                    if (dCol1 >= 0)
                    {
                        retData.LogCol1 = Math.Log10(dCol1);
                    }
                }
                else
                {
                    blRes = false;
                }

                if (double.TryParse(arrMove[1], out dCol2))
                {
                    retData.Col2 = dCol2;
                    if (dCol2 >= 0)
                    {
                        retData.LogCol2 = Math.Log10(dCol2);
                    }
                }
                else
                {
                    blRes = false;
                }

                // Se is optional; a missing or unparsable third field leaves it unset and does not
                // change the result.
                if (arrMove.Length >= 3 && double.TryParse(arrMove[2], out dSe))
                {
                    retData.Se = dSe;
                }
            }
            return (blRes);
        }
    }
}

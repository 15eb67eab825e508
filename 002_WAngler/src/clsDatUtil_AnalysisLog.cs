/*
 * Reads a file for the Ln-C analysis view straight from disk as Shift_JIS text and fills a
 * clsAnalysisInfo. Header lines set the output type, concentration, multiplier and date. Each line
 * that starts with a digit goes through getLineLnAnaDataValue, which also widens six running
 * ranges. After the last line the ranges are copied into cOrgData, and cShowData becomes a clone
 * of cOrgData, so the shown data starts out equal to the original.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

using clsImgAggrPrj;

namespace WAngler
{
    public static partial class clsDatUtil
    {
        //Dat / Averageファイル
        //    1.1172500e-002	9.7651811e+000  1.0858566e+001	(Log表示用)
        //    1.1172500e-002	1.2801582e-002 \t 9.7651811e+000 \t 1.0858566e+001	(Analysis情報付き)

        /// <summary>
        /// LnC解析用ファイルを読み込む
        /// </summary>
        /// <param name="file"></param>
        /// <param name="retParam"></param>
        /// <param name="retErr"></param>
        /// <returns></returns>
        public static bool loadDatLnAnalysisToSAngler(string file, string split, emAnaPltMode emCls, ref clsAnalysisInfo retAna, ref string retErr)
        {
            // Returns true only when the whole file was read. Any exception gives false with its
            // message in retErr, and retAna may then already hold some of the values read before
            // the failure.
            bool trFlg = false;

            retErr = "";

            // getLineLnAnaDataValue fills these six ranges and seeds a bound from the current row
            // whenever checkDoubleValueEnable rejects it.
            clsDblRange dXMaxMin = new clsDblRange();
            clsDblRange dXsqMaxMin = new clsDblRange();
            clsDblRange dIMaxMin = new clsDblRange();
            clsDblRange dLogMaxMin = new clsDblRange();
            clsDblRange dIQ2MaxMin = new clsDblRange();
            clsDblRange dLnMaxMin = new clsDblRange();


            FileStream fs = null;
            StreamReader sr = null;
            clsAnalysisPlot retAnalysisPlot = new clsAnalysisPlot();

            try 
            {
                //file open
                fs = new FileStream(file, System.IO.FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                sr = new StreamReader(fs, Encoding.GetEncoding("Shift_JIS"));

                //EOF までループ
                while (!sr.EndOfStream)
                {
                    //行取得
                    string stSingleFileLine = sr.ReadLine();
                    stSingleFileLine = stSingleFileLine.Trim();

                    double dValue = 0;
                    string sDataBuf = "";

                    // The three output-type headers all write sOutputType and the loop does not
                    // stop on them, so the last one in the file wins; the same holds for "# Conc:"
                    // and "# Sample Conc:", which both write dConc.
                    if (Regex.IsMatch(stSingleFileLine, @"^# OutputType:"))
                    {
                        retAna.sOutputType = stSingleFileLine.Replace(@"# OutputType:", @"").Trim();
                    }
                    else if (Regex.IsMatch(stSingleFileLine, @"^# X axis OutputType:"))
                    {
                        retAna.sOutputType = stSingleFileLine.Replace(@"# X axis OutputType:", @"").Trim();
                    }
                    else if (Regex.IsMatch(stSingleFileLine, @"^# 1st. Column:"))
                    {
                        retAna.sOutputType = stSingleFileLine.Replace(@"# 1st. Column:", @"").Trim();
                    }
                    else if (Regex.IsMatch(stSingleFileLine, @"^# Conc:"))
                    {
                        dValue = 0;
                        sDataBuf = stSingleFileLine.Replace(@"# Conc:", @"").Trim();
                        // A value that fails to parse is stored as 0, since TryParse sets its out
                        // argument to 0 on failure.
                        double.TryParse(sDataBuf, out dValue);
                        retAna.cOrgData.dConc = dValue;
                    }
                    else if (Regex.IsMatch(stSingleFileLine, @"^# Sample Conc:"))
                    {
                        dValue = 0;
                        sDataBuf = stSingleFileLine.Replace(@"# Sample Conc:", @"").Trim();
                        double.TryParse(sDataBuf, out dValue);
                        retAna.cOrgData.dConc = dValue;
                    }
                    else if (Regex.IsMatch(stSingleFileLine, @"^# Sample Multi:"))
                    {
                        dValue = 0;
                        sDataBuf = stSingleFileLine.Replace(@"# Sample Multi:", @"").Trim();
                        double.TryParse(sDataBuf, out dValue);
                        retAna.cOrgData.dMulti = dValue;
                    }
                    else if (Regex.IsMatch(stSingleFileLine, @"^# Date:"))
                    {
                        sDataBuf = stSingleFileLine.Replace(@"# Date:", @"").Trim();
                        retAna.sDate = sDataBuf;
                    }
                    else if (Regex.IsMatch(stSingleFileLine, @"^\d"))   //スペースから始まっているとダメかもだが
                    {
                        stAnalysisData retData = new stAnalysisData();
                        // Rows with fewer than three non-empty fields, or with a non-numeric value
                        // among the first three, are skipped without error; split is the delimiter
                        // set chosen by the caller.
                        if (getLineLnAnaDataValue(stSingleFileLine, split, true, ref retData, ref dXMaxMin, ref dXsqMaxMin, ref dIMaxMin, ref dLogMaxMin, ref dIQ2MaxMin, ref dLnMaxMin))
                        {
                            retAna.cOrgData.arrData.Add( retData );
                        }
                    }
                }
                retAna.cOrgData.cXMaxMin = new clsDblRange(dXMaxMin.Min, dXMaxMin.Max);
                retAna.cOrgData.cXSqMaxMin = new clsDblRange(dXsqMaxMin.Min, dXsqMaxMin.Max);
                retAna.cOrgData.cIMaxMin = new clsDblRange(dIMaxMin.Min, dIMaxMin.Max);
                retAna.cOrgData.cLogMaxMin = new clsDblRange(dLogMaxMin.Min, dLogMaxMin.Max);
                retAna.cOrgData.cIQ2MaxMin = new clsDblRange(dIQ2MaxMin.Min, dIQ2MaxMin.Max);
                retAna.cOrgData.cLnMaxMin = new clsDblRange(dLnMaxMin.Min, dLnMaxMin.Max);

                // The clone is taken after the ranges are set, so cShowData starts with the same
                // rows and ranges as cOrgData.
                retAna.cShowData = retAna.cOrgData.Clone();

                trFlg = true;

            }
            catch (Exception err)
            {
                retErr = err.Message;

                trFlg = false;
            }
            finally 
            {
                // The reader is closed before the stream it wraps; this block runs on success and
                // on failure alike.
                if (sr != null)
                {
                    //close stream
                    sr.Close();

                    //free memory
                    sr.Dispose();
                    sr = null;
                }

                if (fs != null)
                {
                    //close stream
                    fs.Close();

                    //free memory
                    fs.Dispose();
                    fs = null;
                }
            }

            return trFlg;
        }
    }
}

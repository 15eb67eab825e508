/*
 * Writes analysis results for Log, Kratky and Guinier plots as Shift_JIS tab-separated text files,
 * and saves a control snapshot combined with an info bitmap as an image. Both text writers follow
 * the same path: build the file name, create the folder if it is missing, write "#" header lines,
 * write a column-description block from getOutputLabelDescription, write a column-name line from
 * getOutputLabel, then write one data row per point. getOutputClassIndex maps the plot mode to 0,
 * 1 or 2, which indexes the parallel label and suffix arrays, and returns -99 for any other mode.
 * Normalized columns appear only for results whose factor is not 1.0, and the label and data
 * builders apply that same test so names and values line up. Errors are caught and kept in ErrMsg,
 * which each write resets, and the write returns false. clsAnaOutput carries the list of results
 * and the output options passed to the combined writer.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;
using System.Drawing;

using System.IO;

using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// ErrMsg is instance state that each write resets, so it reflects only the most recent call.
    /// The setup object, application name and version are fixed at construction and reused by every
    /// write.
    /// </summary>
    public class clsAnalysisOutput
    {
        private const string OUTPUT_LOGLN_NEGATIVE = "0";
        private const string OUTPUT_GUINIER_NOTLINE = "0";
        private const string OUTPUT_GUINIER_RESULT_NON = "";

        private const int FORM_WIDTH = 1280;
        private const int FORM_HEIGHT = 720;
        private const int TOTALMEMORY_UPDATE = 3000;

        /// <summary>解析結果的濃度表示桁数</summary>
        public int DigitConcFactor
        {
            get { return DIGIT_CONC_FACTOR; }
        }
        /// <summary>解析結果の解析範囲表示桁数</summary>
        public int DigitRange
        {
            get { return DIGIT_RANGE; }
        }
        /// <summary>解析結果のSrgLimit表示桁数</summary>
        public int DigitSrgLimit
        {
            get { return DIGIT_SRGLIMIT; }
        }
        /// <summary>解析結果のRg表示桁数</summary>
        public int DigitRg
        {
            get { return DIGIT_RG; }
        }
        /// <summary>解析結果のI0表示桁数</summary>
        public int DigitI0
        {
            get { return DIGIT_I0; }
        }

        /// <summary>
        /// These digit counts are passed to clsCommonUtil.getFormatToString. Within this class only
        /// DIGIT_CONC_FACTOR is applied, for Factor and Conc.
        /// </summary>
        private const int DIGIT_CONC_FACTOR = 7;
        private const int DIGIT_RANGE = 8;
        private const int DIGIT_SRGLIMIT = 2;
        private const int DIGIT_RG = 2;
        private const int DIGIT_I0 = 5;

        /// <summary>
        /// The setup supplies SAVE_FILE_EXTENSION[0], the extension appended to every text file
        /// name. It also supplies the LinkageAutorg index read for the Guinier header line.
        /// </summary>
        private clsSetup CLS_SETUP;
        private bool m_bDebug;

        /// <summary>
        /// Indexed by the setup's LinkageAutorg value, so that value must be 0 or 1. Any other
        /// value throws inside the writer's try block, and the write returns false.
        /// </summary>
        private string[] AUTORG_APP = { "autorg", "autorg_kek" };
        /// <summary>
        /// This is one of three parallel arrays indexed by getOutputClassIndex: 0 is Log, 1 is
        /// Kratky, 2 is Guinier. These entries are the suffixes inserted before the extension in
        /// individual file names.
        /// </summary>
        private string[] ARR_OUTPUT_FILE_CLASS = { "_log", "_kra", "_gui" };
        private string[] ARR_OUTPUT_X_LABEL = { "X axis", "X squared", "" };
        /// <summary>
        /// Each string holds twelve comma-separated names: six raw columns, then the same six with
        /// "_nm" for normalized values. getOutputLabel drops the last six when the factor is 1.0,
        /// and the data-line builders write values in exactly this order.
        /// </summary>
        private string[] OUTPUT_INDIV_LABEL = {
            "X, I, SigI, X1, LogI, LogI_Sig, X_nm, I_nm, SigI_nm, X1_nm, LogI_nm, LogI_Sig_nm",
            "X, I, SigI, X1, I*Q2, I*Q2_Sig, X_nm, I_nm, SigI_nm, X1_nm, I*Q2_nm, I*Q2_Sig_nm",
            "X, I, SigI, X_sqd, LnI, LnI_Sig, X_nm, I_nm, SigI_nm, X_sqd_nm, LnI_nm, LnI_Sig_nm"
        };

        private string m_sApplication = "";            // アプリケーション名称
        private string m_sVersion = "";                // アプリケーションバージョン

        /// <summary>
        /// Holds the message from the last failed write, either the folder-creation error or the
        /// exception text. It is empty after a successful write.
        /// </summary>
        public string ErrMsg
        {
            get { return m_sErrMsg; }
        }
        private string m_sErrMsg = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cSet">アプリケーション設定クラス</param>
        /// <param name="sAppName">アプリケーション名称</param>
        /// <param name="sVersion">アプリケーションバージョン</param>
        /// <param name="bDebug">デバッグモードフラグ</param>
        public clsAnalysisOutput( clsSetup cSet, string sAppName, string sVersion, bool bDebug = false )
        {
            // Only the reference is kept, and its values are read at write time, so later changes
            // to the setup object affect later output.
            CLS_SETUP = cSet;

            m_sApplication = sAppName;
            m_sVersion = sVersion;

            m_bDebug = bDebug;
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~clsAnalysisOutput()
        {
            // Drops the setup reference when the instance is finalized.
            CLS_SETUP = null;
        }

        /// <summary>
        /// Guinier解析結果の一括出力(出力は行わず、常にfalseを返す)
        /// </summary>
        /// <param name="date">解析日時</param>
        /// <param name="path">ファイル出力先フォルダ名</param>
		/// <param name="cData">解析結果クラス</param>
		/// <returns></returns>
        public bool outputCollectGuinierResult(string date, string path, clsAnaOutput cData)
        {
            // Returns false and writes nothing, whatever the arguments.
            bool br = false;

            return ( br );
        }

        /// <summary>
        /// 指定した解析データをファイルに出力します(複数の解析結果を1つのファイルとして出力する)
        /// </summary>
        /// <param name="date">解析日時</param>
        /// <param name="path">ファイル出力先フォルダ名</param>
        /// <param name="emState">解析種別</param>
		/// <param name="cData">解析結果クラス</param>
		/// <returns></returns>
		public bool outputCollectAnalysisData(string date, string path, emStdState emState, clsAnaOutput cData)
        {
            bool br = false;

            // Cleared first, so that a success leaves ErrMsg empty and a failure shows only this
            // call's message.
            m_sErrMsg = "";
            string sErr = "";
            StreamWriter writer = null;

            try
            {
                string strOutput = "";
                string strFile = "";
                // The plot mode, header fields, row count and column layout all come from the
                // first result, so arrList must not be empty. An empty list throws here, and the
                // method returns false with the exception text in ErrMsg.
                int iClassIdx = getOutputClassIndex(cData.arrList[0].emClass);

                //---------------------------------------------------------
                //	保存ファイル名
                //---------------------------------------------------------
                strFile = clsCommonUtil.chkPathEnd(path);
                // The combined file is named from sCollectFile without its extension, plus the
                // setup's first save extension. Unlike individual output, no plot suffix such as
                // "_log" is added.
                strFile += clsCommonUtil.getFileNameWithoutExtension(cData.sCollectFile);
                strFile += CLS_SETUP.SAVE_FILE_EXTENSION[0];
                //---------------------------------------------------------
                //	出力先フォルダチェック
                //		無ければ、作成する
                //---------------------------------------------------------
                if (clsCommonUtil.chkDirExists(path) == false)
                {
                    // A failed folder creation returns before any writer is opened, so the finally
                    // block has nothing to close.
                    if (clsCommonUtil.createDirectory(path, ref sErr) == false)
                    {
                        m_sErrMsg = sErr;
                        return br;
                    }
                }
                //-------------------------------
                //	ファイル書き込み
                //-------------------------------
                writer = new StreamWriter(strFile, false, System.Text.Encoding.GetEncoding("shift_jis"));
                //	ヘッダ
                writer.WriteLine("# Date: " + date);
                // Header lines start with "#". The file opened above is overwritten rather than
                // appended to.
                writer.WriteLine("# " + m_sApplication + " Version: " + m_sVersion);
                writer.WriteLine("# Type: Analysis Log");
                // The plot type and X output type are taken from the first result only. The other
                // results are not checked against it.
                writer.WriteLine("# Plot Type: " + getClassName(cData.arrList[0].emClass));
                writer.WriteLine("# X axis OutputType: " + cData.arrList[0].sOutputType);

                strOutput = getStateNameStandard(emState);
                writer.WriteLine("# Analysis status: " + strOutput);
                writer.WriteLine("");

                // Only Guinier output records which autorg variant is linked, chosen by the setup
                // index.
                if (cData.arrList[0].emClass == emAnaPltMode.Guinier)
                {
                    writer.WriteLine("# Guinier analysis: " + AUTORG_APP[CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.LinkageAutorg]);
                }
                //	ファイル情報
                writer.WriteLine("# No.\tFile\tFactor\tConc");
                int i = 0;
                // Writes one line per result: a padded 1-based number, the source file name, then
                // Factor and Conc formatted with DIGIT_CONC_FACTOR digits.
                for (i = 0; i < cData.arrList.Count; i++)
                {
                    strOutput = "# " + clsCommonUtil.getDisitNumPadding((i + 1).ToString(), "0", 2);
                    strOutput = strOutput + "\t" + cData.arrList[i].sFileName;
                    strOutput = strOutput + "\t" + cData.arrList[i].cShowData.dFactor.ToString(clsCommonUtil.getFormatToString(DIGIT_CONC_FACTOR));
                    strOutput = strOutput + "\t" + cData.arrList[i].cShowData.dConc.ToString(clsCommonUtil.getFormatToString(DIGIT_CONC_FACTOR));

                    writer.WriteLine(strOutput);
                }
                writer.WriteLine("");
                //---------------------------------------------------------
                //	データ行
                //---------------------------------------------------------
                strOutput = getOutputLabelDescription(cData.arrList[0].emClass, double.NaN);
                writer.WriteLine(strOutput);

                writer.WriteLine("");
                double[] dFactors = new double[cData.arrList.Count];
                // Every Guinier line flag is false here, so no LineX or LineY column names are
                // ever added to a combined file.
                bool[] bLines = new bool[cData.arrList.Count];
                for (i = 0; i < cData.arrList.Count; i++)
                {
                    bool bLine = false;
                    bLines[i] = bLine;
                    dFactors[i] = cData.arrList[i].cShowData.dFactor;
                }
                // Builds one label line covering all results in list order. When there is more
                // than one result, each name is suffixed _01, _02 and so on.
                strOutput = getOutputLabel(cData.arrList[0].emClass, dFactors, bLines, cData.arrList.Count);
                writer.WriteLine(strOutput);
                // The row count comes from the first result's shown data. Every result's original
                // data, and its shown data where the factor is not 1.0, must have at least that
                // many points, or indexing throws and the write fails.
                for (i = 0; i < cData.arrList[0].cShowData.arrData.Count; i++)
                {
                    strOutput = getOutputDataLineCollectFile(i, cData.arrList[0].emClass, cData.arrList);
                    writer.WriteLine(strOutput);
                }
                br = true;
            }
            catch (System.Exception excep)
            {
                // Any exception lands here, including bad indexes, an encoding lookup failure and
                // I/O errors. The method then returns false, but lines already written can remain
                // in the file.
                m_sErrMsg = excep.Message;
            }
            finally
            {
                // Closing in finally flushes buffered lines and releases the file on both success
                // and failure.
                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                    writer = null;

                }
            }
            return (br);
        }
        /// <summary>
        /// 指定した解析データをファイルに出力します(１ファイルに１解析結果)
        /// </summary>
        /// <param name="date">解析日時</param>
        /// <param name="path">ファイル出力先フォルダ名</param>
        /// <param name="emState">解析種別</param>
		/// <param name="cData">解析結果クラス</param>
		/// <returns></returns>
		public bool outputIndivAnalysisData(string date, string path, emStdState emState , clsAnalysisInfo cData)
        {
            bool br = false;

            m_sErrMsg = "";
            string sErr = "";
            StreamWriter writer = null;

            writer = null;
            try
            {
                string strOutput = "";
                string strFile = "";
                string strClass = "";

                // One-element arrays let the single result use the same per-file interface of
                // getOutputLabel as the combined writer.
                double[] dFactors = new double[1];
                dFactors[0] = 0;
                bool[] bLine = new bool[1];
                bLine[0] = false;

                int iClassIdx = getOutputClassIndex(cData.emClass);

                // A mode other than Log, Kratky or Guinier gives -99, so no suffix is added and
                // the file name is just the source name plus the extension.
                if (iClassIdx != -99)
                {
                    strClass = getFileClass(cData.emClass);
                }
                //---------------------------------------------------------
                //	保存ファイル名
                //---------------------------------------------------------
                strFile = clsCommonUtil.chkPathEnd(path);
                // The name is the source file name from getFileNameWithoutExtension, then the plot
                // suffix such as "_kra", then the setup's first save extension, all inside path.
                strFile += clsCommonUtil.getFileNameWithoutExtension(cData.sFileName);
                strFile += strClass + CLS_SETUP.SAVE_FILE_EXTENSION[0];

                //---------------------------------------------------------
                //	出力先フォルダチェック
                //		無ければ、作成する
                //---------------------------------------------------------
                if (clsCommonUtil.chkDirExists(path) == false)
                {
                    sErr = "";
                    if (clsCommonUtil.createDirectory(path, ref sErr) == false)
                    {
                        m_sErrMsg = sErr;
                        return br;
                    }
                }
                //-------------------------------
                //	ファイル書き込み
                //-------------------------------
                writer = new StreamWriter(strFile, false, System.Text.Encoding.GetEncoding("shift_jis"));
                //	ヘッダ
                writer.WriteLine("# Date: " + date);
                writer.WriteLine("# " + m_sApplication + " Version: " + m_sVersion);
                writer.WriteLine("# Type: Analysis Log");
                writer.WriteLine("# Plot Type: " + getClassName(cData.emClass));
                writer.WriteLine("# X axis OutputType: " + cData.sOutputType);

                strOutput = getStateNameStandard(emState);
                writer.WriteLine("# Analysis status: " + strOutput);

                // As in combined output, only Guinier files name the linked autorg variant.
                if (cData.emClass == emAnaPltMode.Guinier)
                {
                    writer.WriteLine("# Guinier analysis: " + AUTORG_APP[CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.LinkageAutorg]);
                }

                //	ファイル情報
                writer.WriteLine("# File: " + cData.sFileName);

                // The factor fixes the layout for the whole file. At exactly 1.0 only six raw
                // columns are written; otherwise six normalized columns follow them.
                dFactors[0] = cData.cShowData.dFactor;
                writer.WriteLine("# Factor: " + cData.cShowData.dFactor.ToString(clsCommonUtil.getFormatToString(DIGIT_CONC_FACTOR)));
                writer.WriteLine("# Conc: " + cData.cShowData.dConc.ToString(clsCommonUtil.getFormatToString(DIGIT_CONC_FACTOR)));
                writer.WriteLine("");

                //---------------------------------------------------------
                //	データ行
                //---------------------------------------------------------
                strOutput = getOutputLabelDescription(cData.emClass, dFactors[0]);
                writer.WriteLine(strOutput);

                bLine[0] = false;
                // A count of 1 means the column names carry no numeric suffix.
                strOutput = getOutputLabel(cData.emClass, dFactors, bLine, 1);
                writer.WriteLine(strOutput);

                // The row count follows the shown data, but each row also reads the original data
                // at the same index, so the original list must be at least as long.
                for (int i = 0; i < cData.cShowData.arrData.Count; i++)
                {
                    strOutput = getOutputDataLineOneFile(i, cData.emClass, dFactors[0], cData.cOrgData, cData.cShowData);
                    writer.WriteLine(strOutput);
                }

                br = true;
            }
            catch (System.Exception excep)
            {
                m_sErrMsg = excep.Message;
               br = false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                    writer = null;

                }
            }
            return (br);
        }
        /// <summary>
        /// データファイル説明行取得
        /// </summary>
        /// <param name="emCls"></param>
        /// <param name="dFactor"></param>
		/// <returns></returns>
		private string getOutputLabelDescription(emAnaPltMode emCls, double dFactor)
        {
            // Builds a multi-line block of "#" notes. General columns come first, then the
            // mode-specific columns, then the normalization note. Each note ends in CRLF, and the
            // caller's WriteLine adds another line break, so a blank line follows the block.
            string sLine = "";
            string sLgLn = "";
            string sGLn = "";
            string sNorm = "";
            string sX = "";

            // Log and Kratky share the X1 column, which repeats X. Their notes differ only in what
            // the fifth and sixth columns hold.
            if (emCls == emAnaPltMode.Log || emCls == emAnaPltMode.Kratky)
            {
                sGLn = ", X1";
                if (emCls == emAnaPltMode.Log)
                {
                    sLgLn += "# LogI: The Common logarithm of \"I\".\r\n";
                    sLgLn += "# LogI_Sig: Standard deviation value of \"LogI\".\r\n";
                }
                else if (emCls == emAnaPltMode.Kratky)
                {
                    sLgLn += "# I*Q2: I * X^2.\r\n";
                    sLgLn += "# I*Q2_Sig: Standard deviation value of \"I*Q2\".\r\n";
                }
            }
            else if (emCls == emAnaPltMode.Guinier)
            {
                // Guinier squares X instead of repeating it and uses the natural log. The note for
                // the fitted line is always included for Guinier, whether or not line columns are
                // written.
                sLgLn += "# X_sqd: The value of the X axis squared value.\r\n";
                sLgLn += "# LnI: The natural logarithm of \"I\".\r\n";
                sLgLn += "# LnI_Sig: Standard deviation value of \"LnI\".\r\n";

                sLgLn += "# Line: The result of Guinier analysis.\r\n";
            }

            // norm
            sNorm = "# * \"_nm\" means the Normalized values.\r\n";
            // The note is removed only for a usable factor of exactly 1. This matches
            // getOutputLabel, which drops the "_nm" columns at that factor.
            if (clsCommonUtil.checkDoubleValueEnable(dFactor))
            {
                if (dFactor == 1) sNorm = "";
            }

            // Log and Kratky produce "# X, X1: X-axis values.", while Guinier and other modes
            // produce "# X: X-axis values.".
            sX = "# X" + sGLn + ": X-axis values.\r\n";
            sX += "# I: Scattering intensity.\r\n";
            sX += "# SigI: Standard deviation value of \"I\".\r\n";

            sLine = sX + sLgLn + sNorm;

            return (sLine);
        }
        /// <summary>
        /// データファイル出力データ項目行取得
        /// </summary>
        /// <param name="emCls">解析モード</param>
        /// <param name="dFactor">係数(1-正規化 1以外-正規化なし)</param>
        /// <param name="bLine">Guinier直線の状態</param>
		/// <param name="iFileMax">出力ファイル数</param>
		/// <returns></returns>
		private string getOutputLabel(emAnaPltMode emCls, double[] dFactor, bool[] bLine, int iFileMax)
        {
            string sLine = "";

            // -99 leaves the result empty, so Normal mode writes an empty label line.
            int iIndex = getOutputClassIndex(emCls);
            string sGuinierLine = "";

            // These extra names are appended per file, and only for Guinier results whose bLine
            // flag is true.
            string[] arrLabelGuinierDraw = new string[2]
            {
                "LineX"
                ,"LineY"
            };

            if (iIndex != -99)
            {
                sLine = "# ";
                for (int i = 0; i < iFileMax; i++)
                {
                    string sNum = "";
                    // Numbering is used only with several files, for example "I_02" for the second
                    // file. A single file keeps bare names.
                    if (iFileMax > 1)
                    {
                        sNum = "_" + clsCommonUtil.getDisitNumPadding((i + 1).ToString(), "0", 2);
                    }

                    string strTemp = OUTPUT_INDIV_LABEL[iIndex];
                    string[] strArr = strTemp.Split(',');
                    for (int j = 0; j < strArr.Length; j++)
                    {
                        bool bOK = true;
                        // Columns 6 to 11 are the "_nm" ones and are skipped at a factor of
                        // exactly 1.0. Example: two Log files with factors 1.0 and 2.0 give six
                        // names ending _01 and twelve ending _02, 18 in total.
                        if (dFactor[i] == 1.0)
                        {
                            if (6 <= j)
                            {
                                bOK = false;
                            }
                        }
                        if (bOK == true)
                        {
                            // A tab precedes every name except the very first, so the line starts
                            // "# X" and has no leading or trailing tab.
                            if (0 < i || 0 < j)
                            {
                                sLine += "\t";
                            }
                            sLine += strArr[j].Trim() + sNum;
                        }
                    }
                    if (emCls == emAnaPltMode.Guinier)
                    {
                        if (bLine[i] == true)
                        {
                            for (int j = 0; j < arrLabelGuinierDraw.Length; j++)
                            {
                                sLine += "\t" + arrLabelGuinierDraw[j].Trim() + sNum;
                            }
                        }
                    }
                }
            }
            return (sLine);
        }
        /// <summary>
        /// データファイル出力データ データ行取得 (Analysis output form用 引数1つのもの)
        /// </summary>
        /// <param name="iIdx">0起算データインデックス</param>
		/// <param name="emCls">解析モード</param>
		/// <returns></returns>
		private string getOutputDataLineOneFile(int iIdx, emAnaPltMode emCls, double dFactor, clsAnalysisData cOrg, clsAnalysisData cShow)
        {
            string sLine = "";

            switch (emCls)
            {
                // Normal mode and unlisted modes return an empty line, which is still written as a
                // blank row.
                case emAnaPltMode.Normal:
                    break;
                case emAnaPltMode.Log:
                    {
                        // The Log order is raw X, I, SigI, X again as X1, then LogI and its sigma
                        // through getStrNumericDouble, matching the label order. Plain doubles use
                        // default ToString formatting, not the digit constants.
                        sLine = cOrg.arrData[iIdx].dFirst + "\t";
                        sLine += cOrg.arrData[iIdx].dI + "\t";
                        sLine += cOrg.arrData[iIdx].dSigma + "\t";

                        sLine += cOrg.arrData[iIdx].dFirst + "\t";
                        sLine += clsCommonUtil.getStrNumericDouble(cOrg.arrData[iIdx].dLogI, "0", "") + "\t";
                        sLine += clsCommonUtil.getStrNumericDouble(cOrg.arrData[iIdx].dLogSigma, "0", "");
                        // Uses the same 1.0 test as getOutputLabel, so the shown (normalized)
                        // values appear exactly when their "_nm" names do.
                        if (dFactor != 1.0)
                        {
                            sLine += "\t";

                            sLine += cShow.arrData[iIdx].dFirst + "\t";
                            sLine += cShow.arrData[iIdx].dI + "\t";
                            sLine += cShow.arrData[iIdx].dSigma + "\t";

                            sLine += cShow.arrData[iIdx].dFirst + "\t";
                            sLine += clsCommonUtil.getStrNumericDouble(cShow.arrData[iIdx].dLogI, "0", "") + "\t";
                            sLine += clsCommonUtil.getStrNumericDouble(cShow.arrData[iIdx].dLogSigma, "0", "");
                        }
                    }
                    break;
                case emAnaPltMode.Kratky:
                    {
                        // Kratky writes I*Q2 and its sigma directly as doubles, without passing
                        // them through getStrNumericDouble.
                        sLine = cOrg.arrData[iIdx].dFirst + "\t";
                        sLine += cOrg.arrData[iIdx].dI + "\t";
                        sLine += cOrg.arrData[iIdx].dSigma + "\t";

                        sLine += cOrg.arrData[iIdx].dFirst + "\t";
                        sLine += cOrg.arrData[iIdx].dIQ2 + "\t";
                        sLine += cOrg.arrData[iIdx].dIQ2Sigma;
                        if (dFactor != 1.0)
                        {
                            sLine += "\t";

                            sLine += cShow.arrData[iIdx].dFirst + "\t";
                            sLine += cShow.arrData[iIdx].dI + "\t";
                            sLine += cShow.arrData[iIdx].dSigma + "\t";

                            sLine += cShow.arrData[iIdx].dFirst + "\t";
                            sLine += cShow.arrData[iIdx].dIQ2 + "\t";
                            sLine += cShow.arrData[iIdx].dIQ2Sigma;
                        }
                    }
                    break;
                case emAnaPltMode.Guinier:
                    {
                        sLine = cOrg.arrData[iIdx].dFirst + "\t";
                        sLine += cOrg.arrData[iIdx].dI + "\t";
                        sLine += cOrg.arrData[iIdx].dSigma + "\t";

                        sLine += cOrg.arrData[iIdx].dFirstSq + "\t";
                        sLine += clsCommonUtil.getStrNumericDouble(cOrg.arrData[iIdx].dLnI, "0", "") + "\t";
                        sLine += clsCommonUtil.getStrNumericDouble(cOrg.arrData[iIdx].dLnSigma, "0", "");
                        if (dFactor != 1.0)
                        {
                            sLine += "\t";

                            sLine += cShow.arrData[iIdx].dFirst + "\t";
                            sLine += cShow.arrData[iIdx].dI + "\t";
                            sLine += cShow.arrData[iIdx].dSigma + "\t";

                            sLine += cShow.arrData[iIdx].dFirstSq + "\t";
                            sLine += clsCommonUtil.getStrNumericDouble(cShow.arrData[iIdx].dLnI, "0", "") + "\t";
                            sLine += clsCommonUtil.getStrNumericDouble(cShow.arrData[iIdx].dLnSigma, "0", "");

                        }
                    }
                    break;
                default:
                    break;
            }
            return (sLine);
        }
        /// <summary>
        /// データファイル出力データ データ行取得 (Analysis output form用 引数複数のもの)
        /// </summary>
        /// <param name="iIdx">0起算データインデックス</param>
        /// <param name="emCls">解析モード(Log/I(k)/Guinier)</param>
		/// <param name="cDatas">解析結果情報</param>
		/// <returns></returns>
		private string getOutputDataLineCollectFile(int iIdx, emAnaPltMode emCls, List<clsAnalysisInfo> cDatas)
        {
            string sLine = "";

            int i = 0;
            // Writes the same columns as getOutputDataLineOneFile, repeated for each result and
            // joined by tabs. Each result's normalized block depends on its own cShowData.dFactor.
            // Example: factors 1.0 and 2.0 give 6 + 12 = 18 values, matching the 18 names.
            switch (emCls)
            {
                case emAnaPltMode.Normal:
                    break;
                case emAnaPltMode.Log:
                    {
						for (i = 0; i < cDatas.Count; i++)
						{
							// A tab separates one result's block from the next, and each block
							// itself ends without a tab.
							if (0 < i)
							{
								sLine += "\t";
							}

							sLine += cDatas[i].cOrgData.arrData[iIdx].dFirst + "\t";
							sLine += cDatas[i].cOrgData.arrData[iIdx].dI + "\t";
							sLine += cDatas[i].cOrgData.arrData[iIdx].dSigma + "\t";

							sLine += cDatas[i].cOrgData.arrData[iIdx].dFirst + "\t";
							sLine += clsCommonUtil.getStrNumericDouble(cDatas[i].cOrgData.arrData[iIdx].dLogI, "0", "") + "\t";
							sLine += clsCommonUtil.getStrNumericDouble(cDatas[i].cOrgData.arrData[iIdx].dLogSigma, "0", "");
							if (cDatas[i].cShowData.dFactor != 1.0)
							{
								sLine += "\t";

								sLine += cDatas[i].cShowData.arrData[iIdx].dFirst + "\t";
								sLine += cDatas[i].cShowData.arrData[iIdx].dI + "\t";
								sLine += cDatas[i].cShowData.arrData[iIdx].dSigma + "\t";

								sLine += cDatas[i].cShowData.arrData[iIdx].dFirst + "\t";
								sLine += clsCommonUtil.getStrNumericDouble(cDatas[i].cShowData.arrData[iIdx].dLogI, "0", "") + "\t";
								sLine += clsCommonUtil.getStrNumericDouble(cDatas[i].cShowData.arrData[iIdx].dLogSigma, "0", "");
							}
						}
					}
                    break;
                case emAnaPltMode.Kratky:
					// The Kratky block follows the same per-result pattern, with I*Q2 values
					// written as plain doubles.
					for (i = 0; i < cDatas.Count; i++)
					{
						if (0 < i)
						{
							sLine += "\t";
						}
						sLine += cDatas[i].cOrgData.arrData[iIdx].dFirst + "\t";
						sLine += cDatas[i].cOrgData.arrData[iIdx].dI + "\t";
						sLine += cDatas[i].cOrgData.arrData[iIdx].dSigma + "\t";

						sLine += cDatas[i].cOrgData.arrData[iIdx].dFirst + "\t";
						sLine += cDatas[i].cOrgData.arrData[iIdx].dIQ2 + "\t";
						sLine += cDatas[i].cOrgData.arrData[iIdx].dIQ2Sigma;
						if (cDatas[i].cShowData.dFactor != 1.0)
						{
							sLine += "\t";

							sLine += cDatas[i].cShowData.arrData[iIdx].dFirst + "\t";
							sLine += cDatas[i].cShowData.arrData[iIdx].dI + "\t";
							sLine += cDatas[i].cShowData.arrData[iIdx].dSigma + "\t";

							sLine += cDatas[i].cShowData.arrData[iIdx].dFirst + "\t";
							sLine += cDatas[i].cShowData.arrData[iIdx].dIQ2 + "\t";
							sLine += cDatas[i].cShowData.arrData[iIdx].dIQ2Sigma;
						}
					}
					break;
                case emAnaPltMode.Guinier:
                    {
						// The Guinier block writes squared X and natural-log values for each
						// result.
						for (i = 0; i < cDatas.Count; i++)
						{
							if (0 < i)
							{
								sLine += "\t";
							}
							sLine += cDatas[i].cOrgData.arrData[iIdx].dFirst + "\t";
							sLine += cDatas[i].cOrgData.arrData[iIdx].dI + "\t";
							sLine += cDatas[i].cOrgData.arrData[iIdx].dSigma + "\t";

							sLine += cDatas[i].cOrgData.arrData[iIdx].dFirstSq + "\t";
							sLine += clsCommonUtil.getStrNumericDouble(cDatas[i].cOrgData.arrData[iIdx].dLnI, "0", "") + "\t";
							sLine += clsCommonUtil.getStrNumericDouble(cDatas[i].cOrgData.arrData[iIdx].dLnSigma, "0", "");
							if (cDatas[i].cShowData.dFactor != 1.0)
							{
								sLine += "\t";

								sLine += cDatas[i].cShowData.arrData[iIdx].dFirst + "\t";
								sLine += cDatas[i].cShowData.arrData[iIdx].dI + "\t";
								sLine += cDatas[i].cShowData.arrData[iIdx].dSigma + "\t";

								sLine += cDatas[i].cShowData.arrData[iIdx].dFirstSq + "\t";
								sLine += clsCommonUtil.getStrNumericDouble(cDatas[i].cShowData.arrData[iIdx].dLnI, "0", "") + "\t";
								sLine += clsCommonUtil.getStrNumericDouble(cDatas[i].cShowData.arrData[iIdx].dLnSigma, "0", "");
							}
						}
					}
                    break;
                default:
                    break;
            }
            return (sLine);
        }
        /// <summary>
        /// 画像ファイル出力:指定コントロールと、指定情報列をイメージファイルとして保存する
        /// </summary>
        /// <param name="c">対象コントロール</param>
        /// <param name="bmpInfo">情報列ビットマップ</param>
        /// <param name="iSpace">情報列位置(0-上 1-下)</param>
        /// <param name="file">ファイルパス</param>
        public void saveControlImage(System.Windows.Forms.Control c, Bitmap bmpInfo, int iSpace, string file)
        {
            int iLeft;			// 作成したビットマップの左側の座標
            int iWidth;			// 作成したビットマップの幅
            int iW = 0;
            int iH = 0;
            int iHeight;		// 作成したビットマップの高さ
            System.Drawing.Imaging.ImageFormat imgFormat;
            string sExt;

            Bitmap bmpOrg1, bmpOrg2;

            // The snapshot keeps the control's full current size, with no scaling.
            iLeft = 0;
            iWidth = c.Size.Width;
            iHeight = c.Size.Height;
            imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;

            // 拡張子をチェックして、イメージフォーマットを格納しておく
            sExt = clsCommonUtil.getFileExtension(file);
            // getFileExtension's result is compared exactly and case-sensitively with ".jpg",
            // ".png" and ".bmp". Anything unmatched is saved as JPEG under the given file name.
            if (sExt.Equals(".jpg"))
            {
                imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
            }
            else if (sExt.Equals(".png"))
            {
                imgFormat = System.Drawing.Imaging.ImageFormat.Png;
            }
            else if (sExt.Equals(".bmp"))
            {
                imgFormat = System.Drawing.Imaging.ImageFormat.Bmp;
            }
            // グラフをビットマップに複写
            bmpOrg1 = new Bitmap(iWidth, iHeight);
            // Renders the control into the first bitmap at its own size.
            c.DrawToBitmap(bmpOrg1, new System.Drawing.Rectangle(0, 0, iWidth, iHeight));

            iW = bmpOrg1.Width;
            iH = bmpOrg1.Height;

            // The canvas is as wide as the wider of the snapshot and the info bitmap, and as tall
            // as their heights plus 15. For example, an 800x600 control and a 700x40 info bitmap
            // give an 800x655 canvas.
            if (bmpInfo != null)
            {
                if (iW < bmpInfo.Width)
                {
                    iW = bmpInfo.Width;
                }
                iH += bmpInfo.Height + 15;
            }
            // コピー先のビットマップ
            bmpOrg2 = new Bitmap(iW, iH);

            // 貼り付け開始位置Y
            int iTop = 0;

            // コピー先Graphicsオブジェクト
            System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(bmpOrg2);

            // 描画
            try
            {
                g2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

                // 白背景で初期化
                g2.FillRectangle(Brushes.White, 0, 0, iW, iH);

                // 情報列パターン描画
                if (bmpInfo != null)
                {
                    // With 0, info is drawn at y 0 and the graph at info height + 10 (50 in the
                    // example, ending at 650). With 1, the graph is drawn at 0 and info at control
                    // height + 15 (615, ending at 655). Any other value enlarges the canvas but
                    // draws no info.
                    if (iSpace == 0)
                    {
                        //情報列 描画
                        g2.DrawImage(bmpInfo, 0, iTop, bmpInfo.Width, bmpInfo.Height);
                        iTop = bmpInfo.Height + 10;
                    }
                    else if (iSpace == 1)
                    {
                        //情報列 描画
                        g2.DrawImage(bmpInfo, 0, bmpOrg1.Height + 15, bmpInfo.Width, bmpInfo.Height);
                        iTop = 0;
                    }
                }
                // 画像書き込み
                g2.DrawImage(bmpOrg1, iLeft, iTop, iWidth, iHeight);
            }
            finally
            {
                // The Graphics object is released even if drawing throws, but the bitmaps are
                // disposed only after a successful save.
                if (g2 != null)
                {
                    g2.Dispose();
                }
            }
            // 解析画面のスクリーンショット画像を保存
            bmpOrg2.Save(file, imgFormat);

            bmpOrg1.Dispose();
            bmpOrg2.Dispose();
            bmpOrg1 = null;
            bmpOrg2 = null;
            // The info bitmap is disposed here, so a caller must not use it after this call.
            if (bmpInfo != null)
            {
                bmpInfo.Dispose();
                bmpInfo = null;
            }
        }
        /// <summary>
        /// 指定した解析モードの出力時データインデックスを取得する
        /// </summary>
        /// <param name="emCls">解析モード</param>
		/// <returns></returns>
		private int getOutputClassIndex(emAnaPltMode emCls)
        {
            // -99 marks Normal and any other unlisted mode. Callers compare against it before
            // indexing the parallel arrays.
            int iRet = -99;

            switch (emCls)
            {
                case emAnaPltMode.Log: iRet = 0; break;
                case emAnaPltMode.Kratky: iRet = 1; break;
                case emAnaPltMode.Guinier: iRet = 2; break;
                default:
                    break;
            }
            return (iRet);
        }
        /// <summary>解析モード名称取得</summary>
        /// <param name="emMode">解析モード</param>
        /// <returns>解析モード名称</returns>
        public string getClassName(emAnaPltMode emMode)
        {
            // Unlisted modes give an empty name, which leaves "# Plot Type: " blank in the header.
            string sGraphName = "";

            switch (emMode)
            {
                case emAnaPltMode.Log: sGraphName = "Log"; break;
                case emAnaPltMode.Kratky: sGraphName = "Kratky"; break;
                case emAnaPltMode.Guinier: sGraphName = "Guinier"; break;
            }
            return (sGraphName);
        }
        /// <summary>
        /// 指定した解析モードの出力ファイルに付与する拡張子を取得
        /// </summary>
        /// <param name="emClass">解析モード</param>
		/// <returns></returns>
		public string getFileClass(emAnaPltMode emClass)
        {
            // Returns "_log", "_kra" or "_gui", or an empty string for other modes.
            string sRet = "";
            int iIndex = getOutputClassIndex(emClass);
            if (iIndex != -99)
            {
                sRet = ARR_OUTPUT_FILE_CLASS[iIndex];
            }
            return (sRet);
        }
        /// <summary>解析時の解析状態を取得</summary>
        /// <param name="emState">解析時に設定された状態</param>
        /// <returns>state_Info</returns>
        private string getStateNameStandard(emStdState emState)
        {
            // Unlisted states give "None" in the "# Analysis status" header.
            string sRet = "None";
            switch (emState)
            {
                case emStdState.Scale: sRet = "Scale"; break;
                case emStdState.CNorm: sRet = "Concentration"; break;
                case emStdState.Factor: sRet = "Factor"; break;
            }
            return (sRet);
        }
    }

    /// <summary>
    /// Carries the output folder, the individual and combined flags, the combined file name and the
    /// results to write. outputCollectAnalysisData reads sCollectFile and arrList.
    /// </summary>
    public class clsAnaOutput : System.ICloneable
    {
        public string sPath = "";
        public bool bIndiv = false;
        public bool bCollect = false;
        public string sCollectFile = "";
        public List<clsAnalysisInfo> arrList = new List<clsAnalysisInfo>();

        public clsAnaOutput Clone()
        {
            clsAnaOutput cThisClone = new clsAnaOutput();

            cThisClone.sPath = this.sPath;
            cThisClone.bIndiv = this.bIndiv; 
            cThisClone.bCollect = this.bCollect;
            cThisClone.sCollectFile = this.sCollectFile;

            // The new list holds the same clsAnalysisInfo objects. Adding or removing items in the
            // clone leaves the original list alone, but changes made through a shared item show in
            // both.
            cThisClone.arrList = new List<clsAnalysisInfo>(this.arrList);

            return cThisClone;
        }
        #region ICloneable メンバ

        object System.ICloneable.Clone()
        {
            // The interface version returns the typed copy, boxed as object.
            return this.Clone();
        }

        #endregion
        public void Clear()
        {
            this.sPath = "";
            this.bIndiv = false;
            this.bCollect = false;
            this.sCollectFile = "";
            // Empties this list in place. Any clone made earlier keeps its own list, which still
            // holds the shared items.
            this.arrList.Clear();
        }
    }
}

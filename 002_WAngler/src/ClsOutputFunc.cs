/*
 * Builds tab-separated text result files and writes them in Shift_JIS. clsOutputBase holds the
 * shared header fields, the line buffer and the output path, and writeLines does the actual file
 * write. Each subclass rebuilds m_arrLines in its outputData and then passes it to writeLines
 * together with m_sOutputFile, so setOutputFile must be called before outputData.
 * clsOutputAveraging is configured through its setters and properties, then writes '#' comment
 * headers split into sections by "##" lines, followed by one line per aggregated point.
 * clsOutputDatAverage writes one line per entry of a cloned clsDatAverageFunc.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

using System.Drawing;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;

using clsImgAggrPrj;

namespace WAngler
{
    /* 出力処理の継承ベース */
    public class clsOutputBase
    {
        /* フィールド */
        protected const string OUTPUT_SPLIT = "\t";

        /// <summary>
        /// Held only while writeLines runs; its finally block closes the writer and resets the
        /// field to null.
        /// </summary>
        protected StreamWriter sw = null;
        protected emOutputDataType m_emType = emOutputDataType.None;

        protected string m_sOutputFile = "";
        protected string m_sDate = "";
        protected string m_sApplication = "";
        protected string m_sVersion = "";
        protected string m_sErrMsg = "";
        protected List<string> m_arrLines = null;

        /* プロパティ */
        public string[] Lines { get { return m_arrLines.ToArray(); } }
        public string ErrMsg { get { return m_sErrMsg; } }
        public string OutputFileName { get { return m_sOutputFile; } }
        public clsImgAggrPrj.emOutputType OutputType { get; set; }

        /* ---------------- */
        /* コンストラクタ */
        /* ---------------- */
        public clsOutputBase(emOutputDataType emType,
            string sApplication, string sVersion)
        {
            m_emType = emType;
            m_sApplication = sApplication;
            m_sVersion = sVersion;
            m_arrLines = new List<string>();
            m_arrLines.Clear();

            OutputType = emOutputType.None;
        }

        /* ---------------- */
        /* デストラクタ     */
        /* ---------------- */
        ~clsOutputBase()
        {
            // リリース
            if (sw != null)
            {
                // sw is normally already null here, because writeLines releases it in its finally
                // block.
                sw.Close();
                sw.Dispose();
                sw = null;
            }
            m_arrLines.Clear();
            m_arrLines = null;

            GC.Collect();
        }

        /* ---------------- */
        /* メソッド         */
        /* ---------------- */
        /* 出力ファイル設定 */
        public void setOutputFile(string sDir, string sFile,
            string sExtension)
        {
            string sPathDir = clsCommonUtil.chkPathEnd(sDir);
            string sReadFile = clsCommonUtil.getFileNameWithoutExtension(sFile);

            // The result is the checked directory, then sFile as returned by
            // getFileNameWithoutExtension, then sExtension.
            m_sOutputFile = sPathDir + sReadFile + sExtension;
        }

        /* 出力行を指定 */
        public void setLine(string sLine)
        {
            m_arrLines.Add(sLine);
        }

        /* 出力行をクリア */
        public void clearLines()
        {
            m_arrLines.Clear();
        }

        /* 行ごとに出力 */
        public bool writeLines(string sFile, string[] arrLines)
        {
            bool bRtn = false;
            try
            {
                // Passing false overwrites any existing file instead of appending to it.
                sw = new StreamWriter(sFile, false, Encoding.GetEncoding("shift_jis"));
                for (int i = 0; i < arrLines.Length; i++)
                {
                    sw.WriteLine(arrLines[i]);
                }
                sw.Flush();

                bRtn = true;
            }
            catch (Exception e)
            {
                // If the failure happens after the file was opened, a partly written file may
                // remain; the message is available through ErrMsg.
                m_sErrMsg = e.Message;
                bRtn = false;
            }
            finally
            {
                // リリース
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
            }
            return bRtn;
        }
        /* 出力種別の文字 */
        public string getOutputString()
        {
            string sRtn = "Unkown";
            clsConfigProcess cConfig = new clsConfigProcess();

            // The initial "Unkown" is replaced by whatever getOutputType returns for the current
            // OutputType.
            sRtn = cConfig.getOutputType(OutputType);

            cConfig = null;
            return sRtn;
        }
    }

    /* 平均処理した出力 */
    public class clsOutputAveraging : clsOutputBase
    {
        /* フィールド */
        private const string FILE_EXTENSION = ".dat";               // 拡張子

        private string[] m_arrFile = null;                          // 入力データ
        private string[] m_arrDarkFile = null;                      // ダークデータ
        private clsCounterCh m_cDarkCh = null;                      // 計測情報
        private clsCounterCh m_cCh = null;                          // 計測情報
        private string[] m_arrImgHeader = null;                     // ヘッダ情報
        private bool m_bDebug;                                      // デバッグ出力フラグ
        private clsResultData m_cData = null;                       // 平均化後のデータ

        private PointF m_pfCenter = new PointF();

        /* プロパティ */
        // 画素サイズ
        public double PixWidth { get; set; }
        // 画素ピッチ
        public double PixPitch { get; set; }
        // 散乱中心
        public PointF Center
        {
            get { return m_pfCenter; }
            // The setter stores a new PointF built from the incoming X and Y.
            set { m_pfCenter = new PointF(value.X, value.Y); }
        }
        // 波長
        public double Wavelength { get; set; }
        // カメラ長さ
        public double Distance { get; set; }
        public double Horizontal { get; set; }
        public double Vertical { get; set; }
        // ダーク差引きフラグ
        public bool SubtractDark { get; set; }
        // 変換フラグ
        public bool Normlize { get; set; }
        // 変換ファクターフラグ
        public bool UseFactor { get; set; }
        // ダーク参照カウンタ
        public double DarkFactor { get; set; }
        // 変換ファクター
        public double Multiplier { get; set; }
        // 試料厚さ値
        public double SampleThickness { get; set; }
        // 正規化カラム名
        public string NormCol { get; set; }
        // 正規化カラムカウンタ名表示
        public string NormColName { get; set; }
        // カウンタファイル
        public string CounterFile { get; set; }
        /// <summary>
        /// ダークカウンタファイル
        /// </summary>
        public string DarkCounterFile { get; set; }
        /// <summary>
        /// 単位系
        /// </summary>
        public emProcessUnit ProcessUnit { get; set; }
        // 集計施設
        public clsFacility Facility { get; set; }
        /// <summary>
        /// 平均化するための採用閾値
        /// </summary>
        public double AdoptionThreshold { get; set; }
        /// <summary>
        /// 画像の生存状態のファイルを出力するか否か
        /// </summary>
        public bool AdoptionDetailOutput { get; set; }

        /* ---------------- */
        /* コンストラクタ   */
        /* ---------------- */
        public clsOutputAveraging(emOutputDataType emType,
            string sApplication, string sVersion, bool bDebug) :
            base(emOutputDataType.ImgAverage, sApplication, sVersion)
        {
            m_bDebug = bDebug;
            init();
        }

        /* ---------------- */
        /* デストラクタ     */
        /* ---------------- */
        ~clsOutputAveraging()
        {

        }

        /* ---------------- */
        /* メソッド         */
        /* ---------------- */
        /* 初期化 */
        private void init()
        {
            PixWidth = 0;
            // PixPitch starts at 1, so the product PixWidth * PixPitch used for the data axis
            // equals PixWidth until the pitch is set.
            PixPitch = 1;
            Wavelength = 0;
            Distance = 0;
            Horizontal = 0;
            Vertical = 0;
            SubtractDark = false;
            Normlize = false;
            UseFactor = false;
            NormCol = "";
            NormColName = "";
            DarkFactor = 0;
            Multiplier = 0;
            SampleThickness = 0;
            OutputType = emOutputType.None;
            CounterFile = "";
            DarkCounterFile = "";
            // A threshold of 0 makes the header report "None." for data adoption.
            AdoptionThreshold = 0;
            AdoptionDetailOutput = false;
            ProcessUnit = emProcessUnit.None;
        }

        /* 出力ファイル設定 */
        public void setOutputFile(string sDir, string sFile)
        {
            string sReadFile = clsCommonUtil.getFileNameWithoutExtension(sFile);
            // Passes the original sFile to the base overload with ".dat" as the extension.
            setOutputFile(sDir, sFile, FILE_EXTENSION);
        }

        /* データ設定 */
        public void setData(clsResultData cResult)
        {
            // A null argument clears any earlier data; a non-null one is stored as a reference,
            // not copied.
            m_cData = null;
            if (cResult != null)
            {
                m_cData = cResult;
            }
        }

        /* 入力ファイル設定 */
        public void setFile(string[] arrFile)
        {
            m_arrFile = null;
            if (arrFile != null)
            {
                // Array.Copy fills a new array, so later changes to the caller's array do not
                // reach this object.
                m_arrFile = new string[arrFile.Length];
                Array.Copy(arrFile, m_arrFile, arrFile.Length);
            }
        }

        /* ダーク入力ファイル設定 */
        public void setDarkFile(string[] arrFile)
        {
            m_arrDarkFile = null;
            if (arrFile != null)
            {
                m_arrDarkFile = new string[arrFile.Length];
                Array.Copy(arrFile, m_arrDarkFile, arrFile.Length);
            }
        }

        /* イメージのヘッダ情報を保持 */
        public void setImgHeader(string[] arrHeader)
        {
            m_arrImgHeader = null;
            if (arrHeader != null)
            {
                m_arrImgHeader = new string[arrHeader.Length];
                Array.Copy(arrHeader, m_arrImgHeader, arrHeader.Length);
            }
        }

        /* カウント情報を保持 */
        public void setChCount(clsCounterCh cDarkCh, clsCounterCh cCh)
        {
            // Unlike setFile, a null argument keeps the counter set earlier instead of clearing
            // it; each non-null one is rebuilt through the clsCounterCh constructor.
            if (cDarkCh != null)
            {
                m_cDarkCh = new clsCounterCh(cDarkCh);
            }

            if (cCh != null)
            {
                m_cCh = new clsCounterCh(cCh);
            }
        }

        /* 対象カウンタ値取得：配列指定 */
        public double getChCount(int iIndex)
        {
            // Returns -1 for an index outside 0..ChCount-1; setChCount must have supplied m_cCh
            // first, or the ChCount read throws.
            double dRtn = -1;
            
            if (iIndex >= 0 && iIndex < m_cCh.ChCount)
            {
                dRtn = m_cCh.getCh(iIndex).dChSubDark;
            }

            return dRtn;
        }

        /* 対象カウンタ値取得， 指定カウンタ名 */
        public double getChCount(string sColName)
        {
            double dRtn = -1;

            // No range or name check is made here, so what happens for an unknown name depends on
            // getCh.
            dRtn = m_cCh.getCh(sColName).dChSubDark;

            return dRtn;
        }

        /* 出力処理 */
        public bool outputData()
        {
            bool bRtn = false;
            string sWork = "";
            string sTotalCh = "";
            string sTotalChSubDark = "";
            // The buffer is cleared first, so every call rebuilds the whole file. m_arrFile and
            // m_cData must already be set, or the loops below throw.
            m_arrLines.Clear();

            // ヘッダ
            string sWriteLine = "";

            m_sDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");
            sWriteLine = "# Date: " + m_sDate;
            m_arrLines.Add(sWriteLine);

            sWriteLine = "# " + m_sApplication + " Version: " + m_sVersion;
            m_arrLines.Add(sWriteLine);

            sWriteLine = "# Type: " + m_emType.ToString();
            m_arrLines.Add(sWriteLine);

            // getFormatToString supplies the format string for the requested number of places (5
            // here) for each header value.
            sWriteLine = "# BeamCenter X: " + m_pfCenter.X.ToString(clsCommonUtil.getFormatToString(5))
                + "/ Y: " + m_pfCenter.Y.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sWriteLine);
            sWriteLine = "# Wavelength: " + Wavelength.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sWriteLine);
            sWriteLine = "# Camera distance: " + Distance.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sWriteLine);
            sWriteLine = "# PixPitch: " + PixWidth.ToString(clsCommonUtil.getFormatToString(3))
                + " * " + PixPitch.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sWriteLine);
            sWriteLine = "# Tilts H: " + Horizontal.ToString(clsCommonUtil.getFormatToString(5))
                + "/ V: " + Vertical.ToString(clsCommonUtil.getFormatToString(5));
            m_arrLines.Add(sWriteLine);

            for (int i = 0; i < m_arrFile.Length; i++)
            {
                sWriteLine = "# Image: " + m_arrFile[i].ToString();
                m_arrLines.Add(sWriteLine);
            }

            sWork = "None.";
            // A threshold of 0 or below is reported as "None."; any positive value is printed with
            // three places.
            if (AdoptionThreshold > 0)
            {
                sWork = AdoptionThreshold.ToString(clsCommonUtil.getFormatToString(3));
            }
            sWriteLine = "# Data adoption threshold: " + sWork;
            m_arrLines.Add(sWriteLine);

            sWriteLine = "# Unit: " + ProcessUnit.ToString();
            m_arrLines.Add(sWriteLine);

            if (CounterFile.Length > 0)
            {
                sWriteLine = "# Counter file: " + CounterFile;
                m_arrLines.Add(sWriteLine);
            }

            // Channel totals are written only when a facility is set and normalisation uses
            // counters rather than a fixed factor; this path also needs m_cCh.
            if (Facility != null && Normlize && !UseFactor)
            {
                sTotalCh = "";
                sTotalChSubDark = "";
                for (int i = 0; i < m_cCh.ChCount; i++)
                {
                    if (i > 0)
                    {
                        sTotalCh += OUTPUT_SPLIT;
                        sTotalChSubDark += OUTPUT_SPLIT;
                    }
                    // Each channel appears as "[name]value", with tabs between channels.
                    sTotalCh += "[" + m_cCh.getCh(i).sColName + "]" + m_cCh.getCh(i).dCh.ToString(clsCommonUtil.getFormatToString(3));
                    sTotalChSubDark += "[" + m_cCh.getCh(i).sColName + "]" + m_cCh.getCh(i).dChSubDark.ToString(clsCommonUtil.getFormatToString(3));
                }

                sWriteLine = "# Ch: " + sTotalCh;
                m_arrLines.Add(sWriteLine);

                // The dark-subtracted channel values appear only in debug output.
                if (m_bDebug)
                {
                    sWriteLine = "# Ch(SubtractDark): " + sTotalChSubDark;
                    m_arrLines.Add(sWriteLine);
                }
            }

            // 以下は１行開けて記載
            m_arrLines.Add("##");

            // 最初の１行はそのまま
            clsConfigProcess cConfig = new clsConfigProcess();
            sWork = cConfig.getOutputType(OutputType);
            cConfig = null;
            sWriteLine = "# 1st. Column: " + sWork;
            m_arrLines.Add(sWriteLine);

            // 第二行はI(export)書き起こし
            sWriteLine = "# 2nd. Column: I(export) = ";

            // 第三行はΔ書き起こし
            string sSeWriteLine = "# 3rd. Column: SE I(export) = ";

            // These two lines describe columns 2 and 3 of the data. The numerator text depends on
            // SubtractDark; the divisor text added below depends on Normlize and UseFactor.
            if (SubtractDark)
            {
                sWriteLine += "( I(ORG) - I(Dark) )";
                sSeWriteLine += "SE Delta";
            }
            else
            {
                sWriteLine += "I(ORG)";
                sSeWriteLine += "SE I(ORG)";
            }

            List<string> arrAddWriteLine = new List<string>();          // ファクター以外の中身
            arrAddWriteLine.Clear();
            string sFactorWriteLine = "";
            if (Normlize)
            {
                string sSub = "";
                // In factor mode the divisor is Multiplier alone, and a single "# Factor:" line is
                // queued for later output.
                if (UseFactor)
                {
                    sSub = " / " + Multiplier.ToString(clsCommonUtil.getFormatToString(7));
                    sFactorWriteLine = "# Factor: " + Multiplier.ToString(clsCommonUtil.getFormatToString(7));
                    arrAddWriteLine.Add(sFactorWriteLine);
                    sFactorWriteLine = "";                  // この値は使われない
                }
                else
                {
                    // Otherwise the divisor reads [( [NormColName] - DarkFactor ) *
                    // SampleThickness * Multiplier]. DarkFactor uses default ToString here but
                    // three places in its DarkCounts line.
                    sSub = " / [( [" + NormColName + "] - " + DarkFactor.ToString() + " ) * ";
                    sSub += SampleThickness.ToString(clsCommonUtil.getFormatToString(7)) + " * "
                        + Multiplier.ToString(clsCommonUtil.getFormatToString(7)) + "]";

                    string sDarkTotalCh = "";
                    // Dark channel values are listed only when setChCount received a dark counter.
                    if (m_cDarkCh != null)
                    {
                        for (int i = 0; i < m_cDarkCh.ChCount; i++)
                        {
                            if (i > 0)
                            {
                                sDarkTotalCh += OUTPUT_SPLIT;
                            }
                            sDarkTotalCh += "[" + m_cDarkCh.getCh(i).sColName + "]" + m_cDarkCh.getCh(i).dCh.ToString(clsCommonUtil.getFormatToString(3));
                        }

                        sFactorWriteLine = "# DarkCh: " + sDarkTotalCh;
                        arrAddWriteLine.Add(sFactorWriteLine);
                    }

                    sFactorWriteLine = "# DarkCounts(Average): " + DarkFactor.ToString(clsCommonUtil.getFormatToString(3));
                    arrAddWriteLine.Add(sFactorWriteLine);
                    sFactorWriteLine = "# SampleThickness[cm]: " + SampleThickness.ToString(clsCommonUtil.getFormatToString(7));
                    arrAddWriteLine.Add(sFactorWriteLine);
                    sFactorWriteLine = "# Multiplier: " + Multiplier.ToString(clsCommonUtil.getFormatToString(7));
                    arrAddWriteLine.Add(sFactorWriteLine);
                }

                // The same divisor text is appended to both column descriptions, so column 2 and
                // its standard error column read alike.
                sWriteLine += sSub;
                sSeWriteLine += sSub;
            }

            m_arrLines.Add(sWriteLine);
            m_arrLines.Add(sSeWriteLine);

            sWriteLine = "# SE = Standard error.";
            m_arrLines.Add(sWriteLine);
            if (SubtractDark)
            {
                sWriteLine = "# Delta = I(ORG) - I(Dark)";
                m_arrLines.Add(sWriteLine);
            }

            // The four extra column descriptions match the four extra fields each data line
            // receives below.
            if (AdoptionDetailOutput)
            {
                sWriteLine = "# 4th. Column: Total intensity.";
                m_arrLines.Add(sWriteLine);
                sWriteLine = "# 5th. Column: Total point number.";
                m_arrLines.Add(sWriteLine);
                sWriteLine = "# 6th. Column: Dead point number.";
                m_arrLines.Add(sWriteLine);
                sWriteLine = "# 7th. Column: Proportion((Total - Dead) / Total).";
                m_arrLines.Add(sWriteLine);
            }

            // ダークファイル名
            if (m_arrDarkFile != null && m_arrDarkFile.Length > 0)
            {
                // getFileNumStr builds the count text for the dark file line from the number of
                // dark files.
                sWork = clsCommonUtil.getFileNumStr(m_arrDarkFile.Length);
                sWriteLine = "# Dark File: " + sWork;
                m_arrLines.Add(sWriteLine);

                for (int i = 0; i < m_arrDarkFile.Length; i++)
                {
                    sWriteLine = "# - " + m_arrDarkFile[i];
                    m_arrLines.Add(sWriteLine);
                }
            }

            // 今までのファクターを含めて出力
            if (arrAddWriteLine.Count > 0)
            {
                // The factor lines were collected earlier, so they come out after the dark file
                // list no matter which branch produced them.
                m_arrLines.AddRange(arrAddWriteLine.ToArray());
                arrAddWriteLine.Clear();
            }

            // 以下はヘッダ情報を記入
            m_arrLines.Add("##");

            // イメージのヘッダ情報
            if (m_arrImgHeader != null)
            {
                // The image header lines are copied in as given, between two "##" separators.
                m_arrLines.AddRange(m_arrImgHeader);
            }

            // 以下はデータを出力
            m_arrLines.Add("##");

            // データを編集して格納
            int iTotalCount = 0;

            // The count printed in the header is also the loop bound, so the header always matches
            // the number of data lines that follow.
            iTotalCount = m_cData.getAggrCnt();   // 格納されている合計を取得
            
            sWriteLine = "# Number of DATA: " + iTotalCount.ToString();
            m_arrLines.Add(sWriteLine);                            // 合計書き込み

            for (int i = 0; i < iTotalCount; i++)
            {
                clsAggregateData cAggr = (clsAggregateData)m_cData.getAggrData(i);
                sWork = "";
                sWriteLine = "";
                double dAxis = 0;
                // For example, with cAggr.Distance 10, PixWidth 1 and PixPitch 1e-5, the value is
                // 10 * 1e-5 * 1e7 = 1000. getOutputTypeValueToR then converts it into the axis
                // value for OutputType, using the camera Distance and the Wavelength.
                double dAreaPixelwidth = cAggr.Distance * (PixWidth * PixPitch) * Math.Pow(10d, 7d);

                dAxis = clsSettingUtil.getOutputTypeValueToR(OutputType, dAreaPixelwidth, Distance, Wavelength);
                sWork = dAxis.ToString();

                // 各項目の値を格納
                string sAdd = "";
                string sAverage = "";
                string sStdDev = "";

                if (AdoptionDetailOutput)
                {
                    // For example, Count 200 and Dead 10 give 190 / 200 = 0.95. Count 0 gives no
                    // exception, only a NaN or infinite double, because the division is done in
                    // double.
                    double dPropa = (double)(cAggr.Count - cAggr.Dead) / (double)cAggr.Count;
                    dPropa = Math.Round(dPropa, 5);
                    sAdd = "\t" + cAggr.Total.ToString();
                    sAdd += "\t" + cAggr.Count.ToString();
                    sAdd += "\t" + cAggr.Dead.ToString();
                    sAdd += "\t" + dPropa.ToString(clsCommonUtil.getFormatToString(5));
                }

                // A value that fails checkDoubleValueEnable is left empty, but its tab remains, so
                // later columns keep their positions.
                if (clsCommonUtil.checkDoubleValueEnable(cAggr.Average))
                {
                    sAverage = cAggr.Average.ToString();
                }

                if (clsCommonUtil.checkDoubleValueEnable(cAggr.StdDev))
                {
                    sStdDev = cAggr.StdDev.ToString();
                }

                // Each line is: axis, average and standard error, then total, count, dead and
                // proportion when detail output is on, all separated by tabs.
                sWriteLine = sWork + "\t" + sAverage + "\t" + sStdDev;
                sWriteLine += sAdd;
                m_arrLines.Add(sWriteLine);
            }

            // 出力
            bRtn = writeLines(m_sOutputFile, m_arrLines.ToArray());

            return bRtn;
        }
    }

    /* D,I,σ以外の平均化処理した出力(注：IQのみ可) */
    public class clsOutputDatAverage : clsOutputBase
    {
        private clsDatAverageFunc m_cData;

        /* ---------------- */
        /* コンストラクタ　 */
        /* ---------------- */
        public clsOutputDatAverage(string sApplication, string sVersion) :
            base(emOutputDataType.DatAverage, sApplication, sVersion)
        {

        }

        /* ---------------- */
        /* デストラクタ     */
        /* ---------------- */
        ~clsOutputDatAverage()
        {

        }

        /* ---------------- */
        /* メソッド         */
        /* ---------------- */
        /* データ設定 */
        public void setData(clsDatAverageFunc cData)
        {
            // Throws NullReferenceException for a null argument; the object kept is whatever
            // cData.Clone() returns.
            m_cData = cData.Clone();
        }

        /* 出力処理 */
        public bool outputData()
        {
            bool bRtn = false;
            m_arrLines.Clear();

            // ヘッダ
            string sWriteLine = "";

            m_sDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");
            sWriteLine = "# Date: " + m_sDate;
            m_arrLines.Add(sWriteLine);

            sWriteLine = "# " + m_sApplication + " Version: " + m_sVersion;
            m_arrLines.Add(sWriteLine);

            sWriteLine = "# Type: " + m_emType.ToString();
            m_arrLines.Add(sWriteLine);

            // OutputType is taken from the data, so the X-axis header and getOutputString describe
            // the data's own axis type.
            OutputType = m_cData.Output;
            sWriteLine = "# X axis OutputType: " + getOutputString();
            m_arrLines.Add(sWriteLine);

            for (int i = 0; i < m_cData.Files.Length; i++)
            {
                sWriteLine = "# File: " + m_cData.Files[i];
                m_arrLines.Add(sWriteLine);
            }

            // 以下は１行開けて記載
            m_arrLines.Add("##");

            sWriteLine = "# Number of DATA: " + m_cData.Datas.Length.ToString();
            m_arrLines.Add(sWriteLine);

            // 中身を出力
            for (int i = 0; i < m_cData.Datas.Length; i++)
            {
                clsDatDataParamEx cData = m_cData.Datas[i];
                double dIQ = 0;
                double dIQ_Sigma = 0;

                // The first column is printed unchanged, followed by a tab.
                sWriteLine = cData.DatData.Col1.ToString() + OUTPUT_SPLIT;

                // Col2 is divided by the entry's Count; for example, Col2 12 with Count 4 gives 3.
                dIQ = cData.DatData.Col2 / cData.Count;
                sWriteLine += dIQ.ToString() + OUTPUT_SPLIT;

                // The third column prints the square root of Col3; for example, Col3 0.04 gives
                // 0.2.
                dIQ_Sigma = Math.Sqrt(cData.DatData.Col3);
                sWriteLine += dIQ_Sigma.ToString();

                m_arrLines.Add(sWriteLine);
            }

            // 出力
            bRtn = writeLines(m_sOutputFile, m_arrLines.ToArray());

            return bRtn;
        }
    }
}

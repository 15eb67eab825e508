/*
 * Loads per-image normalization factors from one or two delimited text files and answers lookups
 * against them. loadStandardInfo reads the dark-counter file and then the counter file into one
 * list. It uses a facility definition for the separator, the image-name column and the column of
 * each counter. Each kept row becomes one entry holding the image name and one absolute factor per
 * counter. getStandardInfo finds the first entry whose image name matches, with or without
 * extension, and returns the factor for a counter id. The other public methods build on it to
 * subtract an offset, average one factor over many files, or average a ratio of two counters, and
 * they list the files they could not resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using clsImgAggrPrj;
using System.Windows.Forms;
using System.IO;


namespace WAngler
{
    /// <summary>
    /// 規格化ファイル情報クラス
    /// </summary>
    public class clsStandardInfo : ICloneable
    {
        /// <summary>
        /// 規格化ファイル名
        /// </summary>
        string m_sCounterFile = "";
        /// <summary>
        /// 規格化ファイル名ゲッター、セッター
        /// </summary>
        public string CounterFile
        {
            // Set the file paths before calling loadStandardInfo, which is the only place they are
            // read.
            get { return m_sCounterFile; }
            set { m_sCounterFile = value; }
        }
        /// <summary>
        /// ダークカウンタ規格化ファイル名
        /// </summary>
        string m_sDarkCounterFile = "";
        /// <summary>
        /// ダークカウンタ規格化ファイル名ゲッター、セッター
        /// </summary>
        public string DarkCounterFile
        {
            // If this names the same path as CounterFile, loadStandardInfo clears it so the file
            // is read once.
            get { return m_sDarkCounterFile; }
            set { m_sDarkCounterFile = value; }
        }
        /// <summary>
        /// 規格化情報保持のリスト
        /// </summary>
        List<clsStandard> m_cStandardList;

        /// <summary>
        /// Supplies the field separator for the facility's split setting.
        /// </summary>
        private clsConfigProcess CLS_CONF_PRC;

        /// <summary>
        /// 読み込んだ施設名
        /// </summary>
        string m_sFacilityId = "";
        /// <summary>
        /// 読み込んだ施設名ゲッター
        /// </summary>
        public string FacilityId
        {
            // Set only after both files have been read without an exception.
            get { return m_sFacilityId; }
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        string m_sErrMsg = "";
        /// <summary>
        /// エラーメッセージゲッター
        /// </summary>
        public string ErrMsg
        {
            // Written when a load or an aggregate method fails, but never cleared, so it may
            // describe an earlier call.
            get { return m_sErrMsg; }
        }
        /// <summary>
        /// 規格化ファイルの情報配列
        /// </summary>
        public clsStandard[] STANDARDINFO_ALL
        {
            // Returns a new array on each call, but the clsStandard objects inside it are the
            // list's own.
            get { return m_cStandardList.ToArray(); }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsStandardInfo()
        {
            m_cStandardList = new List<clsStandard>();
            CLS_CONF_PRC = new clsConfigProcess();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~clsStandardInfo()
        {
            if (m_cStandardList != null)
            {
                m_cStandardList.Clear();
            }
            CLS_CONF_PRC = null;
        }

        /// <summary>
        /// クローニング
        /// </summary>
        /// <returns>クローン</returns>
        public clsStandardInfo Clone()
        {
            // The clone gets its own list but the same clsStandard entries, so edits to an entry's
            // factors show in both. It also gets a new config helper from the constructor.
            return new clsStandardInfo()
            {
                m_sCounterFile = this.m_sCounterFile,
                m_sDarkCounterFile = this.m_sDarkCounterFile,
                m_sFacilityId = this.m_sFacilityId,
                m_cStandardList = new List<clsStandard>(m_cStandardList),
            };
        }
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// 規格化情報を読み込む
        /// </summary>
        /// <param name="cFacility">施設クラス</param>
        /// <returns>成否</returns>
        public bool loadStandardInfo(clsFacility cFacility)
        {
            bool bRet = true;
            StreamReader csv = null;
            //ファイルリスト情報保持していたらリセット
            string sSplit = "";
            char cSplit = '\0';
            //列数
            int iColCount = this.getCounterMaxCol(cFacility);
            // iColCount is the highest configured counter column. For example, counters in columns
            // 3 and 5 give 5, so any row with fewer than five fields is skipped. If the separator
            // cannot be resolved, the method returns false before clearing the list and without
            // setting ErrMsg.
            if (!CLS_CONF_PRC.getCountFileSplit(cFacility.Split, ref sSplit, ref cSplit)) return false;
            //規格化情報保持を領域確保
            if(m_cStandardList == null)
            {
                // The list can be null after a load that threw, so it is recreated here.
                m_cStandardList = new List<clsStandard>();
            }
            //規格化情報リストリセット
            m_cStandardList.Clear();

            // With neither path set, the list stays empty and false is returned.
            if (m_sCounterFile.Length == 0 && m_sDarkCounterFile.Length == 0)
            {
                m_sErrMsg = "no counter file.";
                bRet = false;
            }
            else
            {
                // Equal paths would load every row twice, so the dark path is cleared to keep one
                // copy. This change to DarkCounterFile persists after the call.
                if (m_sCounterFile == m_sDarkCounterFile)
                {
                    m_sDarkCounterFile = "";
                }

                try
                {
                    //トリムしてFILENAME一致していたら追加
                    bool bSuccess = false;
                    bool bSucLine = true;
                    string line = "";
                    string[] arCounterInfo = null;
                    double value = 0.0;
                    // The dark file is read first, so for an image name found in both files its
                    // row comes first in the list. getStandardInfo stops at the first name match,
                    // so it returns the dark-file factors.
                    if(m_sDarkCounterFile.Length > 0)
                    {
                        // Both files are decoded as Shift_JIS.
                        csv = new StreamReader(m_sDarkCounterFile, System.Text.Encoding.GetEncoding("Shift_JIS"));
                        //読み込みできる行がなくなるまでループ
                        while (!csv.EndOfStream)
                        {
                            line = csv.ReadLine();
                            // Only the separator character is used, and fields are not trimmed, so
                            // spaces around an image name become part of the name.
                            arCounterInfo = line.Split(cSplit);
                            value = 0.0;
                            //Indexが変な値はearly
                            if (arCounterInfo.Length >= iColCount)
                            {
                                clsStandard stSt = new clsStandard();
                                // One factor slot per configured counter, in the facility's order.
                                // ImgCol and each Col are 1-based, hence the minus one when
                                // indexing.
                                stSt.stFactor = new stStandardFactor[cFacility.CounterFile.Count];
                                //ファイル名
                                stSt.sImgName = arCounterInfo[cFacility.ImgCol - 1];
                                bSuccess = false;
                                bSucLine = true;
                                for (int i = 0; i < cFacility.CounterFile.Count; i++)
                                {
                                    //倍率*端数情報記録
                                    bSuccess = double.TryParse(arCounterInfo[cFacility.CounterFile[i].Col - 1], out value);
                                    if (bSuccess)
                                    {
                                        // The sign is dropped, so -3.4 is stored as 3.4. Id and
                                        // Name are copied so that lookups can match on Id.
                                        stSt.stFactor[i].dFactor = Math.Abs(value);
                                        stSt.stFactor[i].sId = cFacility.CounterFile[i].Id;
                                        stSt.stFactor[i].sName = cFacility.CounterFile[i].Name;
                                    }
                                    else
                                    {
                                        // One unparsable counter field drops the whole row, not
                                        // just that factor.
                                        bSucLine = false;
                                    }
                                }
                                //リスト入れる
                                if (bSucLine)
                                {
                                    m_cStandardList.Add(stSt);
                                }
                            }
                        }
                    }
                    // The dark-file reader is closed before the counter file is opened, so the
                    // same variable can hold the second reader and the finally block closes
                    // whichever one is still open.
                    if(csv != null)
                    {
                        csv.Close();
                        csv.Dispose();
                        csv = null;
                    }

                    if (m_sCounterFile.Length > 0)
                    {
                        // Counter-file rows are parsed the same way as dark-file rows and appended
                        // after them.
                        csv = new StreamReader(m_sCounterFile, System.Text.Encoding.GetEncoding("Shift_JIS"));
                        //読み込みできる行がなくなるまでループ
                        while (!csv.EndOfStream)
                        {
                            line = csv.ReadLine();
                            arCounterInfo = line.Split(cSplit);
                            value = 0.0;
                            //Indexが変な値はearly
                            if (arCounterInfo.Length >= iColCount)
                            {
                                clsStandard stSt = new clsStandard();
                                stSt.stFactor = new stStandardFactor[cFacility.CounterFile.Count];
                                //ファイル名
                                stSt.sImgName = arCounterInfo[cFacility.ImgCol - 1];
                                bSuccess = false;
                                bSucLine = true;
                                for (int i = 0; i < cFacility.CounterFile.Count; i++)
                                {
                                    //倍率*端数情報記録
                                    bSuccess = double.TryParse(arCounterInfo[cFacility.CounterFile[i].Col - 1], out value);
                                    if (bSuccess)
                                    {
                                        stSt.stFactor[i].dFactor = Math.Abs(value);
                                        stSt.stFactor[i].sId = cFacility.CounterFile[i].Id;
                                        stSt.stFactor[i].sName = cFacility.CounterFile[i].Name;
                                    }
                                    else
                                    {
                                        bSucLine = false;
                                    }
                                }
                                //リスト入れる
                                if (bSucLine)
                                {
                                    m_cStandardList.Add(stSt);
                                }
                            }
                        }
                    }
                    m_sFacilityId = cFacility.Id;
                }
                catch (Exception ex)
                {
                    // After an exception the list is null, so STANDARDINFO_ALL and the lookups
                    // throw until a later loadStandardInfo recreates it.
                    m_cStandardList = null;
                    m_sErrMsg = ex.Message;
                    bRet = false;
                }
                finally
                {
                    if (csv != null)
                    {
                        csv.Close();
                        csv.Dispose();
                        csv = null;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// 施設件数読み込んで、施設定義にあったカウンタファイルの数を総合的に考慮して最大の数を返す
        /// </summary>
        /// <param name="cFalicity">施設クラス</param>
        private int getCounterMaxCol(clsFacility cFalicity)
        {
            //列挙している最大の数を返却
            int iRetMax = 0;

            // A null facility or an empty counter list gives 0.
            if(cFalicity != null)
            {
                for (int j = 0; j < cFalicity.CounterFile.Count; j++)
                {
                    if (iRetMax < cFalicity.CounterFile[j].Col)
                    {
                        iRetMax = cFalicity.CounterFile[j].Col;
                    }
                }

            }

            return iRetMax;
        }


        //========================================================================
        //以下、規格化ファイルに値が記載されているかチェック及びKeyとなるファイル名を返すもの
        //========================================================================
        /// <summary>
        /// 規格化ファイルから目的のファイル名、列IDに合致する情報を返す
        /// </summary>
        /// <param name="sFileName">Key名</param>
        /// <param name="columnNo">列ID</param>
        /// <param name="bExtension">拡張子含む？</param>
        /// <param name="retValue">目的の規格化倍率</param>
        /// <returns>成否</returns>
        public bool getStandardInfo(string sFileName, string columnNo, bool bExtension, ref double retValue)
        {
            bool bRet = false;
            // NaN is what the caller gets when no entry matches.
            retValue = double.NaN;
            
            // Entries are scanned in load order. The loop stops at the first name match even if
            // that entry has no factor with the requested id, so a later entry with the same name
            // is never consulted.
            for (int i = 0; i < m_cStandardList.Count; i++)
            {
                // By default both names are stripped of their extension. With bExtension they are
                // compared whole, so list "a.tif" and key "a.edf" match only when bExtension is
                // false.
                string sListName = clsCommonUtil.getFileNameWithoutExtension(m_cStandardList[i].sImgName);
                string sKeyName = clsCommonUtil.getFileNameWithoutExtension(sFileName);
                if (bExtension)
                {//拡張子含めて比較
                    sListName = m_cStandardList[i].sImgName;
                    sKeyName = sFileName;
                }

                // The comparison is an exact, case-sensitive string match.
                if (sListName.Equals(sKeyName))
                {
                    //ここに来た＝ソースファイルは合致。
                    for (int j = 0; j < m_cStandardList[i].stFactor.Count<stStandardFactor>(); j++)
                    {
                        // columnNo is compared with the counter Id, not with a column number from
                        // the file.
                        if (columnNo.Equals(m_cStandardList[i].stFactor[j].sId))
                        {
                            retValue = m_cStandardList[i].stFactor[j].dFactor;
                            bRet = true;
                            break;
                        }
                    }
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// ファイル名から目的のファイル名、列IDに合致する情報を返す
        /// </summary>
        /// <param name="sFile">Key名</param>
        /// <param name="sColNo">列ID</param>
        /// <param name="dSubtract">差し引く規格化値</param>
        /// <param name="retValue">目的の規格化倍率</param>
        /// <param name="retErr">エラー</param>
        /// <returns>成否</returns>
        public bool getValueConsiderationSubtract(string sFile, string sColNo, double dSubtract, ref double retValue, ref string retErr)
        {
            bool bRet = false;
            retErr = "";
            retValue = 0.0;
            double dContent = double.NaN;

            // Any directory part is removed before the lookup, so only file names are compared.
            sFile = clsCommonUtil.getFileName(sFile);
            //曖昧検索、サブがあるので拡張子つきで見に行っておく
            if (this.getStandardInfo(sFile, sColNo, true, ref dContent))
            {
                // If the found value fails checkDoubleValueEnable, the method still returns false
                // and gives the reason in retErr. With key "a.tif", an entry "a.tif" is preferred
                // over "a.edf", because the extensionless pass runs only when the exact pass finds
                // nothing.
                if (!clsCommonUtil.checkDoubleValueEnable(dContent))
                {
                    retErr = "value is NaN.";
                }
                else
                {
                    // Example: a factor of 1000 with dSubtract 20 returns 980.
                    retValue = dContent - dSubtract;
                    bRet = true;
                }
            }
            else if (this.getStandardInfo(sFile, sColNo, false, ref dContent))
            {
                if (!clsCommonUtil.checkDoubleValueEnable(dContent))
                {
                    retErr = "value is NaN.";
                }
                else
                {
                    retValue = dContent - dSubtract;
                    bRet = true;
                }
            }
            else
            {
                // retValue stays 0.0 on every failure path, unlike the aggregate methods, which
                // leave NaN.
                retErr = "the file not found.";
            }
            return bRet;
        }

        /// <summary>
        /// 規格化ファイルから目的のファイル名、AVS、LASに合致する情報を返す
        /// </summary>
        /// <param name="sImgFileList">ファイルのリスト</param>
        /// <param name="sColNo_0">AVS列ID</param>
        /// <param name="dSubtract_0">AVS差し引く規格化値</param>
        /// <param name="sColNo_1">LAS列ID</param>
        /// <param name="dSubtract_1">LAS差し引く規格化値</param>
        /// <param name="retValue">パーセント</param>
        /// <param name="retErr">エラー</param>
        /// <param name="retNoFileList">データ取得失敗ファイルリスト</param>
        /// <returns>成否</returns>
        public bool getPercentageValue(string[] sImgFileList,
                string sColNo_0, double dSubtract_0,
                string sColNo_1, double dSubtract_1,
                ref double retValue, ref string retErr, 
                ref List<string> retNoFileList)
        {
            bool bRet = false;
            double dTotal = 0.0;
            int n = 0;
            retValue = double.NaN;
            retErr = "";
            // retNoFileList must be non-null, because it is cleared outside the try block.
            retNoFileList.Clear();
            try
            {
                for (int i = 0; i < sImgFileList.Length; i++)
                {
                    double dNumerator = double.NaN;
                    double dDenominatorr = double.NaN;
                    string sErr = "";
                    // Lookups use only the file name, but the unresolved list keeps the original
                    // path.
                    string sImg = clsCommonUtil.getFileName(sImgFileList[i]);
                    bool bNum = false;
                    bool bDen = false;
                    bNum = this.getValueConsiderationSubtract(sImg, sColNo_0, dSubtract_0, ref dNumerator, ref sErr);
                    bDen = this.getValueConsiderationSubtract(sImg, sColNo_1, dSubtract_1, ref dDenominatorr, ref sErr);
                    // A file counts only if both counters resolve. Otherwise its original path
                    // goes to retNoFileList.
                    if (!bNum || !bDen)
                    {
                        retNoFileList.Add(sImgFileList[i]);
                    }
                    else
                    {
                        // The per-file value is the sColNo_1 result divided by the sColNo_0
                        // result, each after its own subtraction. retValue is the mean of these
                        // ratios, not a ratio of sums. Example: 500/1000 = 0.5 and 700/1000 = 0.7
                        // give 0.6.
                        double dResult = dDenominatorr / dNumerator;
                        dTotal += dResult;
                        n++;
                    }
                }
                // If no file is usable, retValue stays NaN but the method still returns true, so
                // callers must check the value as well as the flag.
                if (n > 0)
                {
                    retValue = dTotal / n;
                }

                bRet = true;
            }
            catch (Exception ex)
            {
                // Only an exception gives false. ErrMsg then holds its message and retErr stays
                // empty.
                m_sErrMsg = ex.Message;
                bRet = false;
                retValue = double.NaN;
            }
            return bRet;
        }


        /// <summary>
        /// 規格化ファイルから目的のファイル名、列IDに合致する情報の平均を返す
        /// </summary>
        /// <param name="sImgFileList">ファイルのリスト</param>
        /// <param name="sColNo">列ID</param>
        /// <param name="dSubtract">サブトラクト値</param>
        /// <param name="retAve">平均</param>
        /// <param name="retErr">エラーメッセージ</param>
        /// <param name="retNoFileList">規格化ファイルに名称が無かったファイルリスト</param>
        /// <returns>成否</returns>
        public bool getAverageCellValueSubtract(string[] sImgFileList, string sColNo, double dSubtract,
                                                    ref double retAve, ref string retErr, ref List<string> retNoFileList)
        {
            bool bRet = false;
            double dTotalCellValue = 0.0;
            int iFileCount = 0;
            retAve = double.NaN;
            retErr = "";
            retNoFileList.Clear();
            try
            {
                for (int i = 0; i < sImgFileList.Length; i++)
                {
                    double dCellValue = double.NaN;
                    string sImg = clsCommonUtil.getFileName(sImgFileList[i]);
                    // Uses the same two-pass lookup as getValueConsiderationSubtract: the name
                    // with extension first, then without.
                    if (this.getStandardInfo(sImg, sColNo, true, ref dCellValue))
                    {
                        //数値が取れてなかったらmax値も取れていないのでスルーして良い
                        if (!clsCommonUtil.checkDoubleValueEnable(dCellValue))
                        {
                            retNoFileList.Add(sImgFileList[i]);
                        }
                        else
                        {
                            // The offset is taken from each file before averaging. Example: values
                            // 100 and 120 with dSubtract 10 give (90 + 110) / 2 = 100.
                            dTotalCellValue += dCellValue - dSubtract;
                            iFileCount++;
                        }
                    }
                    else if (this.getStandardInfo(sImg, sColNo, false, ref dCellValue))
                    {
                        //数値が取れてなかったらmax値も取れていないのでスルーして良い
                        if (!clsCommonUtil.checkDoubleValueEnable(dCellValue))
                        {
                            retNoFileList.Add(sImgFileList[i]);
                        }
                        else
                        {
                            dTotalCellValue += dCellValue - dSubtract;
                            iFileCount++;
                        }
                    }
                    else
                    {
                        retNoFileList.Add(sImgFileList[i]);
                    }
                }
                // retAve stays NaN when no file resolved, while the method still returns true.
                if (iFileCount > 0)
                {
                    retAve = dTotalCellValue / iFileCount;
                }

                bRet = true;
            }
            catch (Exception ex)
            {
                m_sErrMsg = ex.Message;
                bRet = false;
                retAve = double.NaN;
            }
            return bRet;
        }

        /// <summary>
        /// 規格化ファイルから目的のファイル名、列IDに合致する情報の平均を返す
        /// </summary>
        /// <param name="sImgFileList">ファイルのリスト</param>
        /// <param name="sColNo">列ID</param>
        /// <param name="retAve">平均</param>
        /// <param name="retErr">エラーメッセージ</param>
        /// <param name="retNoFileList">規格化ファイルに名称が無かったファイルリスト</param>
        /// <returns>成否</returns>
        public bool getAverageCellValue(string[] sImgFileList, string sColNo,
                                            ref double retAve, ref string retErr, ref List<string> retNoFileList)
        {
            bool bRet = false;
            double dTotalCellValue = 0.0;
            int iFileCount = 0;
            retAve = double.NaN;
            retErr = "";
            retNoFileList.Clear();
            try
            {
                for(int i = 0; i < sImgFileList.Length; i++)
                {
                    double dCellValue = double.NaN;
                    string sImg = clsCommonUtil.getFileName(sImgFileList[i]);
                    // Works like getAverageCellValueSubtract with no offset; for example, values
                    // 100 and 120 average to 110.
                    if (this.getStandardInfo(sImg, sColNo, true, ref dCellValue))
                    {
                        //数値が取れてなかったらmax値も取れていないのでスルーして良い
                        if (!clsCommonUtil.checkDoubleValueEnable(dCellValue))
                        {
                            retNoFileList.Add(sImgFileList[i]);
                        }
                        else
                        {
                            dTotalCellValue += dCellValue;
                            iFileCount++;
                        }
                    }
                    else if (this.getStandardInfo(sImg, sColNo, false, ref dCellValue))
                    {
                        //数値が取れてなかったらmax値も取れていないのでスルーして良い
                        if (!clsCommonUtil.checkDoubleValueEnable(dCellValue))
                        {
                            retNoFileList.Add(sImgFileList[i]);
                        }
                        else
                        {
                            dTotalCellValue += dCellValue;
                            iFileCount++;
                        }
                    }
                    else
                    {
                        // Files whose name is absent from both passes are listed by their original
                        // path.
                        retNoFileList.Add(sImgFileList[i]);
                    }
                }
                // retAve stays NaN if nothing resolved, and the return value is still true.
                if (iFileCount > 0)
                {
                    retAve = dTotalCellValue / iFileCount;
                }

                bRet = true;
            }
            catch (Exception ex)
            {
                m_sErrMsg = ex.Message;
                bRet = false;
                retAve = double.NaN;
            }
            return bRet;
        }

    }
}

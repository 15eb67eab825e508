/*
 * Builds aggregate image data for averaging and reads per-image counter values from a CSV counter
 * file. clsAveragingFunc gets a dark aggregate from its constructor or from makeDarkAggrData,
 * which loads the files in DarkUnit; makeImgAggrData then loads the files in AveUnit through
 * clsSetup.loadImgData, passing the first dark image for dark subtraction, applies mask and
 * center, and stores one aggregate distribution per coordinate set. clsCounterFileInfo loads rows
 * of a counter file into clsCounterItemInfo entries, each holding stCounterFactor values keyed by
 * counter id, and answers look-ups, differences and averages by image file name. clsCounterFiles
 * keeps clsCounterFileInfo objects keyed by FileName. Failures are reported as false, and several
 * methods also leave text in ErrMsg.
 */
using clsImgAggrPrj;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;


namespace WAngler
{
    public class clsAveragingFunc
    {
        public string[] ErrFile { get { return (m_arrErrFile.ToArray()); } }

        private List<string> m_arrErrFile = new List<string>();

        public string ErrMsg { get { return (m_sErrMsg); } }

        private string m_sErrMsg = "";

        private stAveragingProcess m_stAveUnit;   //Dark以外のデータ情報

        private stAveragingProcess m_stDarkUnit;   //Dark情報

        private stAveragingInfo m_stAveInfo;       //共通情報

        /// <summary>
        /// Stays null when the constructor got null and makeDarkAggrData has not succeeded;
        /// makeImgAggrData then loads without dark data.
        /// </summary>
        private clsImgAggrPrj.clsImgAggr m_cDarkAggr;   //Darkの集計データ

        private clsImgAggrPrj.clsImgAggr m_cImgAggr;   //画像データを集計したデータ

        private clsCategoryDataAll m_cCategoryData; //画像ファイルに紐づくカテゴリ情報

        private bool m_bDebug;

        private clsSetup CLS_SETUP;

        private clsLog CLS_LOG;

        /// <summary>
        /// Must be set before makeImgAggrData, which reads its arrFile and sProcessName.
        /// </summary>
        public stAveragingProcess AveUnit { set { m_stAveUnit = value; } }

        /// <summary>
        /// Must be set before makeDarkAggrData, which loads its arrFile.
        /// </summary>
        public stAveragingProcess DarkUnit { set { m_stDarkUnit = value; } }

        /// <summary>
        /// Darkの集計データを返却する
        /// </summary>
        public clsImgAggrPrj.clsImgAggr DarkAggr { get { return (m_cDarkAggr); } }

        /// <summary>
        /// 画像データを集計したデータを返却する
        /// </summary>
        public clsImgAggrPrj.clsImgAggr ImgAggr { get { return (m_cImgAggr); } }

        /// <summary>
        /// A null cDarkAggr leaves the dark aggregate unset, so makeDarkAggrData has to run first
        /// when dark subtraction is wanted; stAveInfo supplies the normalization flag, column
        /// index, multiplier, dark factor, thickness and counter file that makeImgAggrData uses.
        /// </summary>
        public clsAveragingFunc(clsSetup cSetup, clsLog cLog, clsCategoryDataAll cCatAll, 
                            stAveragingInfo stAveInfo, clsImgAggrPrj.clsImgAggr cDarkAggr, bool bDebug)
        {
            CLS_SETUP = cSetup;
            CLS_LOG = cLog;
            m_cCategoryData = cCatAll;
            if (cDarkAggr != null)
            {
                m_cDarkAggr = cDarkAggr;
            }
            m_bDebug = bDebug;
            m_stAveInfo = stAveInfo;

            init();
        }

        ~clsAveragingFunc()
        {
            CLS_SETUP = null;
            CLS_LOG = null;
            m_cCategoryData = null;
            m_cDarkAggr = null;

            GC.Collect();
        }

        /// <summary>
        /// 初期化処理。
        /// </summary>
        private void init()
        {
            m_arrErrFile.Clear();
        }
        /// <summary>
        /// Darkの集計データを作成する
        /// </summary>
        /// <returns></returns>
        public bool makeDarkAggrData()
        {
            bool bRetc = false;

            // A fresh aggregator replaces any dark aggregate given to the constructor, even if
            // loading then fails.
            m_cDarkAggr = new clsImgAggrPrj.clsImgAggr(CLS_SETUP.CLS_CONF_PRC, m_bDebug);
            // Darkデータファイルの読込み、集計を行う
            clsCategoryDataInfo[] arrCat = null;
            // Dark files are loaded without normalization, without a dark image, with column index
            // -1 and all three factors 0.
            if (CLS_SETUP.loadImgData(m_stDarkUnit.arrFile, false, m_cCategoryData, m_stDarkUnit.sProcessName,
                null, -1, 0, 0, 0,
                ref m_cDarkAggr, ref arrCat))
            {
                bRetc = true;
                // The mask is applied only after a successful load; on failure the aggregate is
                // set to null, so DarkAggr returns null and makeImgAggrData proceeds without dark
                // data.
                m_cDarkAggr.setMaskData(CLS_SETUP.MASK_DATA);
            }
            else
            {
                m_cDarkAggr = null;
                bRetc = false;
            }

            return (bRetc);
        }
        /// <summary>
        /// 画像ファイルから、集計データを作成する
        /// </summary>
        /// <returns></returns>
        public bool makeImgAggrData()
        {
            bool bRetc = false;
            m_cImgAggr = new clsImgAggrPrj.clsImgAggr(CLS_SETUP.CLS_CONF_PRC, m_bDebug);
            List<clsImgAggrPrj.clsAggregateData> arrAgg = new List<clsAggregateData>();
            // 画像データファイルの読込み、集計を行う。

            // ダーク減算用のデータ(集計データ)を引数とする
            clsImgAggrPrj.clsImgData cImg = null;
            // Only the first image of the dark aggregate is passed on; when no dark aggregate
            // exists, cImg stays null.
            if (m_cDarkAggr != null && m_cDarkAggr.m_ImgData != null)
            {
                cImg = (clsImgAggrPrj.clsImgData)m_cDarkAggr.m_ImgData[0];
            }

            // csvを使う場合の対応
            clsCategoryDataInfo cItem = new clsCategoryDataInfo();
            cItem.Category = emFileCategory.Sample;
            cItem.setFile(m_stAveUnit.arrFile);
            cItem.CounterFile = m_stAveInfo.sCounterFile;

            List<clsCategoryDataInfo> cSrc = new List<clsCategoryDataInfo>();
            cSrc.Add(cItem);
            clsCategoryDataInfo[] arrCat = cSrc.ToArray();

            // Normalization, counter column index, multiplier, dark factor and sample thickness
            // all come from the stAveInfo given to the constructor.
            if (CLS_SETUP.loadImgData(m_stAveUnit.arrFile, m_stAveInfo.bNormlize, m_cCategoryData, m_stAveUnit.sProcessName,
                                        cImg, m_stAveInfo.iColIndex,
                                        m_stAveInfo.dMultiplier, m_stAveInfo.dDarkFactor, m_stAveInfo.dSampleThickness,
                                        ref m_cImgAggr, ref arrCat))
            {
                cSrc = new List<clsCategoryDataInfo>(arrCat);

                // The setup's mask and center are attached to the new aggregator before any
                // distribution is computed; the loop below passes this aggregator's MASK_DATA on
                // to setAggregateDist.
                m_cImgAggr.setMaskData(CLS_SETUP.MASK_DATA);
                m_cImgAggr.setCircleCenter(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y);

                // Clearing first makes a repeated call replace earlier results instead of adding
                // to them. arrFile must hold at least one file here, since its first element is
                // written to the console next.
                m_cImgAggr.RESULT_DATA.clearAggrData();
                //集計情報
                Console.WriteLine(m_stAveUnit.arrFile[0]);

                // Each entry of ARR_COORDINATE is cast to Point[] and aggregated over the first
                // image with a 1-based number (i + 1) and the file count. A set for which
                // setAggregateDist returns false is left out, so the result can hold fewer entries
                // than there are coordinate sets and positions then no longer line up with i.
                for (int i = 0; i < CLS_SETUP.ARR_COORDINATE.Count; i++)
                {
                    Point[] coordinate = (Point[])CLS_SETUP.ARR_COORDINATE[i];

                    clsImgAggrPrj.clsAggregateData cAggData = new clsImgAggrPrj.clsAggregateData();
                    if (cAggData.setAggregateDist(
                        (clsImgAggrPrj.clsImgData)m_cImgAggr.m_ImgData[0],
                            coordinate,
                            m_cImgAggr.MASK_DATA,
                            (i + 1),
                            m_stAveUnit.arrFile.Length,
                            CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AdoptionThreshold))
                    {
                        arrAgg.Add(cAggData); // 集計結果(配列)
                    }
                    cAggData = null;
                }

                // All kept distributions are added in one call after the loop.
                m_cImgAggr.RESULT_DATA.addrangeAggrData(arrAgg.ToArray());

                bRetc = true;
            }
            else
            {
                bRetc = false;
            }

            return (bRetc);
        }
    }

    /// <summary>
    /// Keeps clsCounterFileInfo objects in insertion order and finds them by FileName or by No;
    /// each FileName appears at most once when entries are added through addCounterFileInfo.
    /// </summary>
    public class clsCounterFiles : ICloneable
    {
        private List<clsCounterFileInfo> m_arrCounter;
        private string m_sErrMsg = "";

        public enum emCounterSearchMode
        {
            None = 0,
            No,         //編集カウンター
            FileName,   //画像ファイル名
        }

        public int Count { get { return (m_arrCounter.Count); } }

        public string ErrMsg { get { return (m_sErrMsg); } }

        public clsCounterFiles()
        {
            m_arrCounter = new List<clsCounterFileInfo>();
        }

        ~clsCounterFiles()
        {
            m_arrCounter.Clear();
            m_arrCounter = null;
            GC.Collect();
        }

        /// <summary>
        /// The new list holds the same clsCounterFileInfo objects, so changing an entry through the
        /// copy also changes it in the original; only adding or removing entries is independent,
        /// and ErrMsg is not copied.
        /// </summary>
        public clsCounterFiles Clone()
        {
            return (new clsCounterFiles()
            {
                m_arrCounter = new List<clsCounterFileInfo>(this.m_arrCounter.ToArray())
            });
        }

        object ICloneable.Clone()
        {
            return (this.Clone());
        }

        /// <summary>
        /// カウンターの情報を追加する (削除不可)
        /// </summary>
        /// <param name="cCounter"></param>
        public void addCounterFileInfo(clsCounterFileInfo cCounter)
        {
            // An entry with an equal FileName is replaced at its position instead of added, so the
            // order of first insertion is kept; FileName is compared exactly, case included.
            int iIdx = indexOfToFileName(cCounter.FileName);
            if (iIdx < 0)
            {
                m_arrCounter.Add(cCounter);
            }
            else
            {
                m_arrCounter.RemoveAt(iIdx);
                m_arrCounter.Insert(iIdx, cCounter);
            }
        }
        /// <summary>
        /// 指定した画像ファイルのカウンター情報を入れ替える
        /// </summary>
        /// <param name="cCounter"></param>
        public bool replaceCounterFileInfo(clsCounterFileInfo cCounter)
        {
            bool bRetc = false;

            int iIdx = indexOfToFileName(cCounter.FileName);
            // Unlike addCounterFileInfo, an unknown FileName adds nothing and gives false.
            if (iIdx >= 0 && iIdx < m_arrCounter.Count)
            {
                m_arrCounter.RemoveAt(iIdx);
                m_arrCounter.Insert(iIdx, cCounter);

                bRetc = true;
            }

            return (bRetc);
        }
        /// <summary>
        /// カウンターファイル情報を取得する
        /// </summary>
        /// <param name="sSearch"></param>
        /// <param name="emMode"></param>
        /// <returns></returns>
        public clsCounterFileInfo getCounterFileInfo(string sSearch, clsImgAggrPrj.emCounterFileSearch emMode)
        {
            // Returns the stored object itself, so changes to it change the collection; the
            // one-argument overload returns a clone instead.
            clsCounterFileInfo cCounter = null;

            int iIdx = indexOf(sSearch, emMode);
            if (iIdx >= 0)
            {
                cCounter = m_arrCounter[iIdx];
            }

            return (cCounter);
        }
        /// <summary>
        /// 指定した画像ファイル名が格納されているインデックスを取得
        /// </summary>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        public int indexOfToFileName(string sFileName)
        {
            int iRetc = indexOf(sFileName, clsImgAggrPrj.emCounterFileSearch.FileName);

            return (iRetc);
        }
        /// <summary>
        /// 指定した編集カウンターNOが格納されているインデックスを取得
        /// </summary>
        /// <param name="sNo"></param>
        /// <returns></returns>
        public int indexOfToNo(string sNo)
        {
            int iRetc = indexOf(sNo, clsImgAggrPrj.emCounterFileSearch.No);

            return (iRetc);
        }
        /// <summary>
        /// 指定した列挙体のモードから、指定したキーワードが格納されているインデックスを取得
        /// </summary>
        /// <param name="sSearch"></param>
        /// <param name="emMode"></param>
        /// <returns></returns>
        private int indexOf(string sSearch, clsImgAggrPrj.emCounterFileSearch emMode)
        {
            int iRetc = -1;

            string sCheck = "";
            // A null search text gives -1 without scanning. Mode No compares with each entry's No
            // and mode FileName with its FileName, and the first equal entry wins.
            if (sSearch != null)
            {
                for (int i = 0; i < m_arrCounter.Count; i++)
                {
                    switch (emMode)
                    {
                        case clsImgAggrPrj.emCounterFileSearch.No:
                            sCheck = m_arrCounter[i].No;
                            break;
                        case clsImgAggrPrj.emCounterFileSearch.FileName:
                            sCheck = m_arrCounter[i].FileName;
                            break;
                    }

                    if (sSearch.Equals(sCheck))
                    {
                        iRetc = i;
                        break;
                    }
                }
            }

            return (iRetc);
        }
        /// <summary>
        /// 指定したファイル名からカウンター情報を取得する
        /// </summary>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        public clsCounterFileInfo getCounterFileInfo(string sFileName)
        {
            clsCounterFileInfo cRetc = null;

            int iIdx = indexOfToFileName(sFileName);

            if (iIdx != -1)
            {
                // The clone is a separate clsCounterFileInfo whose item list is new but holds the
                // same clsCounterItemInfo objects; an unknown name gives null.
                cRetc = m_arrCounter[iIdx].Clone();
            }

            return (cRetc);
        }
    }

    /// <summary>
    /// Counterビューワで扱う情報を保持するクラス
    /// </summary>
    public class clsCounterFileInfo : ICloneable
    {
        // filename の配列
        private List<clsCounterItemInfo> m_arrItem;

        /// <summary>
        /// Used only for getCountFileSplit in loadFile; a clone gets a new instance from the
        /// constructor.
        /// </summary>
        private clsImgAggrPrj.clsConfigProcess m_cConfPrc;

        /// <summary>
        /// Image files that getAverageValue could not find, without duplicates; it grows across
        /// calls until clearNoFileList runs, and Clone does not copy it.
        /// </summary>
        private List<string> m_arrNoFileList;
        /// <summary>
        /// 通し番号
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// カウンタ情報
        /// </summary>
        public clsCounterItemInfo[] Items
        {
            // The getter returns a new array each time, so changing that array does not change
            // this object, though the item objects are shared.
            get { return (m_arrItem.ToArray()); }
            set
            {
                // A null value empties the current list; any other array is copied into a new
                // list, so later changes to that array are not seen here.
                if (value == null)
                {
                    m_arrItem.Clear();
                }
                else
                {
                    m_arrItem = new List<clsCounterItemInfo>(value);
                }
            }
        }
        /// <summary>
        /// ないファイルリスト
        /// </summary>
        public string[] NoFileList { get { return(m_arrNoFileList.ToArray()); } }

        public string ErrMsg { get { return (m_sErrMsg); } }

        /// <summary>
        /// Set by loadFile even when reading the file fails, and copied by Clone.
        /// </summary>
        private string m_sFacilityId = "";

        private string m_sErrMsg = "";

        public clsCounterFileInfo()
        {
            m_arrItem = new List<clsCounterItemInfo>();
            m_cConfPrc = new clsImgAggrPrj.clsConfigProcess();
            m_arrNoFileList = new List<string>();
            No = "";
            FileName = "";
        }

        ~clsCounterFileInfo()
        {
            if (m_arrItem != null)
            {
                m_arrItem.Clear();
            }
            m_arrItem = null;
            m_arrNoFileList.Clear();
            m_arrNoFileList = null;
            m_cConfPrc = null;
        }

        /// <summary>
        /// Copies No, FileName, the facility id and a new list of the same item objects; NoFileList
        /// and ErrMsg start empty in the copy.
        /// </summary>
        public clsCounterFileInfo Clone()
        {
            return (new clsCounterFileInfo()
            {
                No = this.No,
                FileName = this.FileName,
                m_sFacilityId = this.m_sFacilityId,
                m_arrItem = new List<clsCounterItemInfo>(this.m_arrItem)
            });
        }

        object ICloneable.Clone()
        {
            return (this.Clone());
        }
        /// <summary>
        /// バッチ設定で指定したカウンター情報を、CSVカウンターファイルより読む込む
        /// </summary>
        /// <param name="cFacility"></param>
        /// <returns></returns>
        public bool loadFile(clsImgAggrPrj.clsFacility cFacility)
        {
            bool bRetc = true;
            string sSplit = "";
            char cSplit = '\0';
            // iMax is the highest zero-based counter column from getCounterMaxCol; a row must have
            // more fields than that to be used.
            int iMax = getCounterMaxCol(cFacility);
            // The delimiter comes from cFacility.Split through getCountFileSplit; if that fails,
            // false is returned before the current items are cleared, leaving them intact.
            if (!(m_cConfPrc.getCountFileSplit(cFacility.Split, ref sSplit, ref cSplit)))
            {
                return (false);
            }

            if (m_arrItem == null)
            {
                m_arrItem = new List<clsCounterItemInfo>();
            }
            // Items from an earlier load are discarded before reading, so a failed read leaves the
            // object with no items.
            m_arrItem.Clear();

            // An empty FileName fails before any file access.
            if (FileName.Length == 0)
            {
                m_sErrMsg = "no counter file.";
                bRetc = false;
            }
            else
            {
                try
                {
                    bool bFlg = false;
                    bool bEnable = true;

                    string[] strary = null;
                    double dValue = 0;

                    string[] arrData = null;
                    string sErrMsg = "";
                    if (clsCommonUtil.getFileContents(FileName, ref arrData, ref sErrMsg))
                    {
                        foreach (string sLine in arrData)
                        {
                            strary = sLine.Split(cSplit);
                            dValue = 0;
                            // A row is used only if it has more fields than iMax and at least
                            // ImgCol fields. For example, counters in columns 3 and 5 with ImgCol
                            // 1 give iMax 4, so a row needs at least five fields; shorter rows are
                            // skipped without any message.
                            if (strary.Length > iMax && strary.Length >= cFacility.ImgCol)
                            {
                                // No is built from the number of rows already kept plus one, so
                                // rows skipped for length or bad numbers leave no gaps in the
                                // numbering.
                                clsCounterItemInfo cItem = new clsCounterItemInfo();
                                // One factor per configured counter, in the order of
                                // cFacility.CounterFile.
                                stCounterFactor[] arrInfo = new stCounterFactor[cFacility.CounterFile.Count];

                                // コリ均一化仕様変更対応で、最後の文字だけだと足りないジェネレーターについて映りの順番につける
                                cItem.No = clsCommonUtil.getDisitNumPadding((m_arrItem.Count + 1).ToString(), "0", 4);

                                // ImgCol and the counter Col values are 1-based column numbers,
                                // hence the minus one.
                                cItem.ImgName = strary[cFacility.ImgCol - 1];
                                bFlg = false;
                                bEnable = true;
                                // Each counter field is parsed as a double and stored as its
                                // absolute value; if any field fails to parse, bEnable turns false
                                // and the whole row is dropped, so a header line with text in
                                // those columns is not kept.
                                for (int i = 0; i < cFacility.CounterFile.Count; i++)
                                {
                                    bFlg = double.TryParse(strary[cFacility.CounterFile[i].Col - 1], out dValue);
                                    if (bFlg)
                                    {
                                        arrInfo[i] = new stCounterFactor(
                                            cFacility.CounterFile[i].Id,
                                            cFacility.CounterFile[i].Name,
                                            Math.Abs(dValue));
                                    }
                                    else
                                    {
                                        bEnable = false;
                                    }
                                }
                                if (bEnable == true)
                                {
                                    cItem.Factors = arrInfo;

                                    m_arrItem.Add(cItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        m_sErrMsg = sErrMsg;
                        bRetc = false;
                    }
                    // The facility id is recorded even when the file could not be read.
                    m_sFacilityId = cFacility.Id;
                }
                catch (Exception ex)
                {
                    // After an exception the item list is set to null rather than emptied, and
                    // false is returned.
                    m_arrItem = null;
                    m_sErrMsg = ex.Message;
                    bRetc = false;
                }
            }

            return (bRetc);
        }
        /// <summary>
        /// 設定ファイルで定義されているカウンター情報の中から、列番号が最大の値を取得する
        /// </summary>
        /// <param name="cFalicity"></param>
        /// <returns></returns>
        private int getCounterMaxCol(clsImgAggrPrj.clsFacility cFalicity)
        {
            // Finds the largest 1-based Col among the configured counters and converts it to a
            // zero-based index; for columns 2 and 7 the result is 6. A null facility gives 0 and
            // an empty counter list gives -1.
            int iRetc = 0;
            if (cFalicity != null)
            {
                for (int i = 0; i < cFalicity.CounterFile.Count; i++)
                {
                    if (iRetc < cFalicity.CounterFile[i].Col)
                    {
                        iRetc = cFalicity.CounterFile[i].Col;
                    }
                }
                iRetc = iRetc - 1; //列番号から配列インデックスに変換する
            }

            return (iRetc);
        }
        /// <summary>
        /// カウンター情報を返却する（ファイル名で検索）
        /// </summary>
        /// <param name="sFileName"></param>
        /// <param name="sColNo"></param>
        /// <param name="retValue"></param>
        /// <returns></returns>
        public bool getCounterInfoPlus(string sFileName, string sColNo, ref double retValue)
        {
            bool bRetc = false;

            // Looks up first by the full name with extension, then by names without extension on
            // both sides. If the first lookup finds the file but not the column, it returns false
            // and the second lookup runs; a value found but rejected by checkDoubleValueEnable
            // gives false with the message value is NaN.
            retValue = double.NaN;
            string sFile = clsCommonUtil.getFileNameWithoutExtension(sFileName);
            if (getCounterInfo(sFileName, sColNo, true, ref retValue)) 
            {
                if (!(clsCommonUtil.checkDoubleValueEnable(retValue)))
                {
                    m_sErrMsg = "value is NaN.";
                }
                else
                {
                    bRetc = true;
                }
            }
            else if (getCounterInfo(sFile, sColNo, false, ref retValue)) 
            {
                if (!(clsCommonUtil.checkDoubleValueEnable(retValue)))
                {
                    m_sErrMsg = "value is NaN.";
                }
                else
                {
                    bRetc = true;
                }
            }
            else
            {
                m_sErrMsg = "the file not found.";
            }

            return (bRetc);
        }
        /// <summary>
        /// ファイル名を指定して、カウンター情報を取得
        /// </summary>
        /// <param name="sFileName"></param>
        /// <param name="columnNo"></param>
        /// <param name="bExtension"></param>
        /// <param name="retValue"></param>
        /// <returns></returns>
        private bool getCounterInfo(string sFileName, string columnNo, bool bExtension, ref double retValue)
        {
            bool bRetc = false;

            retValue = double.NaN;
            // Only the first item whose name matches is checked; if none of its factors has an sId
            // equal to columnNo the search stops there with false, even when a later item has the
            // same name. columnNo is compared with the counter id, not with a column position.
            for (int i = 0; i < m_arrItem.Count; i++)
            {
                string sFile = clsCommonUtil.getFileNameWithoutExtension(m_arrItem[i].ImgName);
                string sCheck = clsCommonUtil.getFileNameWithoutExtension(sFileName);
                // With bExtension the full stored ImgName is compared with the argument; otherwise
                // both have their extensions removed first.
                if (bExtension)
                {
                    sFile = m_arrItem[i].ImgName;
                    sCheck = sFileName;
                }

                if (sFile.Equals(sCheck))
                {
                    for (int j = 0; j < m_arrItem[i].Factors.Length; j++)
                    {
                        if (columnNo.Equals(m_arrItem[i].Factors[j].sId))
                        {
                            retValue = m_arrItem[i].Factors[j].dFactor;
                            bRetc = true;
                            break;
                        }
                    }
                    break;
                }
            }

            return (bRetc);
        }

        public void clearNoFileList()
        {
            m_arrNoFileList.Clear();
        }
        /// <summary>
        /// 指定したファイルの指定したカラムの数値に、残減分の数値を足したものを返却する。
        /// </summary>
        /// <param name="sFile"></param>
        /// <param name="sColNo"></param>
        /// <param name="dSubtract"></param>
        /// <param name="retValue"></param>
        /// <returns></returns>
        public bool getValueConsiderationSubtract(string sFile, string sColNo, double dSubtract, ref double retValue)
        {
            bool bRetc = false;

            retValue = 0;
            double d = double.NaN;
            // The name is passed through getFileName before lookup, and the result is the counter
            // value minus dSubtract, for example 120 - 20 = 100. On failure retValue is 0, not
            // NaN.
            sFile = clsCommonUtil.getFileName(sFile);
            if (getCounterInfoPlus(sFile, sColNo, ref d))
            {
                retValue = d - dSubtract;
                bRetc = true;
            }

            return (bRetc);
        }
        /// <summary>
        /// 指定した複数ファイルの指定したカラムの、平均値を返却する。
        /// </summary>
        /// <param name="sImgFileList"></param>
        /// <param name="sColNo"></param>
        /// <param name="retAve"></param>
        /// <returns></returns>
        public bool getAverageValue(string[] sImgFileList, string sColNo, ref double retAve)
        {
            bool bRetc = false;

            retAve = double.NaN;
            double dValue = 0;
            int iCnt = 0;
            try
            {
                // Files whose value cannot be found are recorded in NoFileList, using the path as
                // given, and left out of both the sum and the count. For example, values 10 and 14
                // found and one file not found give an average of 12 and true.
                for (int i = 0; i < sImgFileList.Length; i++)
                {
                    double d = double.NaN;
                    string sFile = clsCommonUtil.getFileName(sImgFileList[i]);
                    if (getCounterInfoPlus(sFile, sColNo, ref d))
                    {
                        dValue = dValue + d;
                        iCnt++;
                    }
                    else
                    {
                        addNoFileList(sImgFileList[i]);
                    }
                }

                // With no value found the average stays NaN and false is returned.
                if (iCnt > 0)
                {
                    retAve = dValue / iCnt;
                }

                //　CSVファイルやカウント値で不備の場合、Falseを返却する
                //　値がない場合は、溶媒のみのデータとみなす
                if (iCnt > 0)
                {
                    bRetc = true;
                }
                else
                {
                    bRetc = false;
                }
            }
            catch (Exception ex)
            {
                // An exception, such as from a null file list, resets the average to NaN.
                m_sErrMsg = ex.Message;
                bRetc = false;
                retAve = double.NaN;
            }

            return (bRetc);
        }

        /// <summary>
        /// 指定したファイルをグループして管理する
        /// </summary>
        /// <param name="sFile"></param>
        private void addNoFileList(string sFile)
        {
            if (m_arrNoFileList == null)
            {
                m_arrNoFileList = new List<string>();
            }
            // A file already in the list is not added again; the comparison is exact.
            int i = Array.IndexOf(m_arrNoFileList.ToArray(), sFile);
            if (i < 0)
            {
                m_arrNoFileList.Add(sFile);
            }
        }
    }

    /// <summary>
    /// One row of the counter file: the image name, a running No, and one stCounterFactor per
    /// configured counter.
    /// </summary>
    public class clsCounterItemInfo : ICloneable
    {
        public string No { get; set; }
        public string ImgName { get; set; }
        public stCounterFactor[] Factors
        {
            set
            {
                // A null value empties the list; any other array is copied into a new list, and
                // the getter also returns a copy, so edits to a returned array are not stored
                // back.
                if (value == null)
                {
                    m_arrFactor.Clear();
                }
                else
                {
                    m_arrFactor = new List<stCounterFactor>(value);
                }
            }
            get { return (m_arrFactor.ToArray()); }
        }
        /// <summary>
        /// For rows kept by loadFile this equals the number of configured counters.
        /// </summary>
        public int Count { get { return (m_arrFactor.Count); } }

        private List<stCounterFactor> m_arrFactor = new List<stCounterFactor>();

        ~clsCounterItemInfo()
        {
            m_arrFactor.Clear();
            m_arrFactor = null;
        }

        /// <summary>
        /// Copies the factor list; stCounterFactor is a struct, so the copy's factors are
        /// independent values.
        /// </summary>
        public clsCounterItemInfo Clone()
        {
            return (new clsCounterItemInfo()
            {
                No = this.No,
                ImgName = this.ImgName,
                m_arrFactor = new List<stCounterFactor>(this.m_arrFactor)
            });
        }

        object ICloneable.Clone()
        {
            return (this.Clone());
        }
    }
} 

/*
 * Holds the program's configuration and looks values up in it, reading and writing each set as XML
 * through XmlSerializer. clsConfigProcess owns one object per set: general config, facilities,
 * detectors, calibrants, system and calibration, plus linkage settings. The load methods replace
 * the matching object, the save methods write it back as UTF-8 without a byte order mark, and the
 * lookup methods search those lists by id, name or extension. Failures are reported by a false
 * return and a message left in ERR_MSG rather than by exceptions, except where a method notes
 * otherwise. A natural-order string comparer and a min/max pair sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace clsImgAggrPrj
{
    /// <summary>
    /// Compares strings with the Windows shell routine StrCmpLogicalW, which orders runs of digits
    /// by numeric value. Both the generic and non-generic interfaces are implemented, so the same
    /// instance can sort a List&lt;string&gt; or an ArrayList or array through IComparer.
    /// </summary>
    public class LogicalStringComparer : IComparer, IComparer<string>
    {
        /// <summary>
        /// Binds by exact name to the Unicode entry point in shlwapi.dll. The class therefore only
        /// works on Windows, where that library is present.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shlwapi.dll",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode,
            ExactSpelling = true)]
        private static extern int StrCmpLogicalW(String x, String y);

        public int Compare(string x, string y)
        {
            // The result is negative, zero or positive, like any comparer. Digit runs are compared
            // as numbers, so "img9" sorts before "img10", whereas an ordinal comparison would put
            // "img10" first.
            return StrCmpLogicalW(x, y);
        }

        public int Compare(object x, object y)
        {
            // Both arguments must be non-null, because ToString is called on each before
            // delegating to the string overload.
            return Compare(x.ToString(), y.ToString());
        }

    }

    /// <summary>
    /// Pairs a minimum and a maximum double. The fields are public, so values assigned after
    /// construction are not passed through the normalisation the constructor applies.
    /// </summary>
    public class clsDblRange
    {
        public double Min;
        public double Max;

        /// <summary>
        /// 値幅等を管理するクラス
        /// </summary>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        public clsDblRange(double min = double.NaN, double max = double.NaN)
        {
            // The two values go to clsCommonUtil.checkMaxMin by reference only when both pass
            // checkDoubleValueEnable, and that call may rewrite them before they are stored.
            // Otherwise they are stored exactly as passed. Note that max is passed before min.
            if (clsCommonUtil.checkDoubleValueEnable(min) &&
                clsCommonUtil.checkDoubleValueEnable(max))
            {
                clsCommonUtil.checkMaxMin(ref max, ref min);
            }

            Min = min;
            Max = max;
        }
    }

    /// <summary>
    /// Central store for every configuration set. The *_INFO fields are shared by all lookup, load
    /// and save methods, and ERR_MSG carries the text of the most recent failure.
    /// </summary>
    public class clsConfigProcess : System.ICloneable
    {
        /// <summary>
        /// Each file name is appended directly to the directory argument of the load and save
        /// methods with no separator added. The directory must therefore end with one, for example
        /// "conf\\" + "config.xml" gives "conf\\config.xml".
        /// </summary>
        private const string CONFIG_FILE_NAME = "config.xml";
        private const string DETECTOR_FILE_NAME = "detector.xml";
        private const string CALIBRANT_FILE_NAME = "calibrant.xml";
        private const string SYSTEM_FILE_NAME = "system.xml";
        private const string FACILITY_FILE_NAME = "facility.xml";
        /// <summary>
        /// Returned by getCalibrantName when no calibrant id matches.
        /// </summary>
        private const string DEF_STR = "---";

        /// <summary>
        /// Position in this array is the integer value of emOutputType. getOutputType and
        /// getOutputTypeToString convert purely by index, so reordering or inserting entries
        /// changes the mapping for every caller.
        /// </summary>
        public string[] CONFIG_OUTPUT_TYPE;         // 出力用タイプ名
        /// <summary>
        /// Each row is {display name, separator text}. Column 1 is turned into a char with
        /// Convert.ToChar, so every separator entry must be exactly one character long, or that
        /// conversion throws.
        /// </summary>
        public string[,] COUNTERFILE_SPLIT_CHAR;    // Facilityのスプリット文字と数字に変換

        // ファイル内容修正情報
        private stSpellFix[] CONFIG_SPELLFIX;

        /// <summary>
        /// Compared with the last two characters of a detector type id in checkDetectorTypeCustom.
        /// </summary>
        public string CODE_CUSTOM;                  // ユーザー定義

        /// <summary>
        /// The load methods replace these objects wholesale rather than filling them in. A
        /// reference taken before a load keeps pointing at the old data.
        /// </summary>
        public clsConfig CONFIG_INFO;               // コンフィグ
        public clsFacilities FACILITY_INFO;         // ファシリティ
        public clsDetectors DETECTOR_INFO;          // ディテクター
        public clsCalibrants CALIBRANT_INFO;        // キャリブラント
        public clsSystemConfig SYSTEM_INFO;         // システム

        public clsCalibration CALIBRATION_INFO;     // キャリブレーション情報

        public clsLinkageConfig LINKAGE_INFO;       // 連動ダイアログ情報

        /// <summary>
        /// chkFileExists and fixSpell clear this first. The load and save methods only write it on
        /// failure, so after a successful save an earlier message may still be present.
        /// </summary>
        public string ERR_MSG = "";


        public clsConfigProcess()
        {
            // 出力形式
            CONFIG_OUTPUT_TYPE = new string[]{"Q [A-1]", "Q [nm-1]", "S [A-1]", "S [nm-1]", "d [A]", "d [nm]", "2Theta [degree]", "r [mm]"};

            // 文字対応
            COUNTERFILE_SPLIT_CHAR = new string[,]{{"TAB", "\t"}, {"Comma", ","}};

            // ファイル修正情報
            CONFIG_SPELLFIX = new stSpellFix[] { new stSpellFix(){
                                                        // Each entry names a file, a misspelled form and its
                                                        // corrected form. bTag marks the text as an XML
                                                        // element name, so fixSpell matches it only when it
                                                        // follows "<" or "</".
                                                        sFileName = CONFIG_FILE_NAME,
                                                        bTag = true,
                                                        sFix = "img_extension", 
                                                        sMiss = "img_extention"},
                                                new stSpellFix(){
                                                        sFileName = DETECTOR_FILE_NAME,
                                                        bTag = true,
                                                        sFix = "img_extension", 
                                                        sMiss = "img_extention"}
            };

            // Custom登録
            CODE_CUSTOM = "99";

            // All info objects are created here so the fields are non-null before any load method
            // runs.
            ERR_MSG = "";

            CONFIG_INFO = new clsConfig();
            FACILITY_INFO = new clsFacilities();
            DETECTOR_INFO = new clsDetectors();
            CALIBRANT_INFO = new clsCalibrants();
            SYSTEM_INFO = new clsSystemConfig();
            CALIBRATION_INFO = new clsCalibration();
            LINKAGE_INFO = new clsLinkageConfig();
        }

        /// <summary>
        /// When the runtime finalizes this object, every held configuration reference is dropped
        /// and a full garbage collection is requested.
        /// </summary>
        ~clsConfigProcess()
        {
            CONFIG_INFO = null;
            FACILITY_INFO = null;
            DETECTOR_INFO = null;
            CALIBRANT_INFO = null;
            SYSTEM_INFO = null;
            CALIBRATION_INFO = null;
            LINKAGE_INFO = null;
            System.GC.Collect();
        }

        /// <summary>
        /// The new instance gets fresh arrays and CODE_CUSTOM from its constructor. Each info
        /// object is then replaced by that object's own Clone, and ERR_MSG is copied. Changes made
        /// to the source's arrays or CODE_CUSTOM are not carried over.
        /// </summary>
        public clsConfigProcess Clone()
        {
            clsConfigProcess ret = new clsConfigProcess();
            {
                ret.CONFIG_INFO = this.CONFIG_INFO.Clone();
                ret.FACILITY_INFO = this.FACILITY_INFO.Clone();
                ret.DETECTOR_INFO = this.DETECTOR_INFO.Clone();
                ret.CALIBRANT_INFO = this.CALIBRANT_INFO.Clone();
                ret.CALIBRATION_INFO = this.CALIBRATION_INFO.Clone();
                ret.SYSTEM_INFO = this.SYSTEM_INFO.Clone();
                ret.LINKAGE_INFO = this.LINKAGE_INFO.Clone();
                ret.ERR_MSG = this.ERR_MSG;
            }

            return ret;
        }

        /// <summary>
        /// The explicit interface member delegates to the typed Clone, so ICloneable callers get
        /// the same copy, typed as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// 設定ファイル名
        /// </summary>
        public string ConfileName
        {
            get
            {
                return CONFIG_FILE_NAME;
            }
        }

        /// <summary>
        /// Facility用名
        /// </summary>
        public string FacilityName
        {
            get
            {
                return FACILITY_FILE_NAME;
            }
        }

        /// <summary>
        /// Detector設定ファイル名
        /// </summary>
        public string DetectorFileName
        {
            get
            {
                return DETECTOR_FILE_NAME;
            }
        }

        /// <summary>
        /// Calibrant設定ファイル名
        /// </summary>
        public string CalibrantFileName
        {
            get
            {
                return CALIBRANT_FILE_NAME;
            }
        }

        /// <summary>
        /// System設定ファイル名
        /// </summary>
        public string SystemFileName
        {
            get
            {
                return SYSTEM_FILE_NAME;
            }
        }

        /// <summary>
        /// ファイルが存在するかチェックを行う
        /// </summary>
        /// <param name="file">ファイルパス</param>
        /// <returns>結果(true：存在、false:存在しない)</returns>
        private bool chkFileExists(string file)
        {
            // ERR_MSG is cleared before the check, so a true result always leaves it empty. A
            // false result leaves a message that includes the path.
            ERR_MSG = "";
            if (!clsCommonUtil.chkFileExists(file))
            {
                ERR_MSG = "Error: File does not exist.\r\n[" + file + "]";
                return false;
            }

            return true;
        }

        /// <summary>
        /// ファイル種別情報取得
        /// </summary>
        /// <param name="sEqual">検索内容</param>
        /// <param name="emSearch">身元情報</param>
        /// <returns>ファイル種別情報</returns>
        public clsFileType getFileType(string sEqual, emFileTypeSearch emSearch)
        {
            // Scans DETECTOR_INFO.FileType in order and stops at the first entry whose Name or Id
            // equals sEqual. It returns a clone, so editing the result does not alter the stored
            // list, and it returns null when nothing matches. If emSearch is neither Name nor Id,
            // sType stays "" and only an empty sEqual matches.
            clsFileType ret = null;
            for (int i = 0; i < DETECTOR_INFO.FileType.Count; i++)
            {
                string sType = "";
                switch (emSearch)
                {
                    case emFileTypeSearch.Name:
                        sType = DETECTOR_INFO.FileType[i].Name;
                        break;
                    case emFileTypeSearch.Id:
                        sType = DETECTOR_INFO.FileType[i].Id;
                        break;
                }
                if (sType.Equals(sEqual))
                {
                    ret = DETECTOR_INFO.FileType[i].Clone();
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 指定カテゴリー情報取得
        /// </summary>
        /// <param name="sCategoryType">カテゴリータイプ</param>
        /// <returns>カテゴリー情報</returns>
        public clsCategoryItem getCategoryItem(string sCategoryType)
        {
            // Returns the stored category object itself, not a copy, so changes made by the caller
            // show up in CONFIG_INFO. It returns null when no category has that Type.
            clsCategoryItem retCategory = null;

            for (int i = 0; i < CONFIG_INFO.Categories.Count; i++)
            {
                if (sCategoryType.Equals(CONFIG_INFO.Categories[i].Type))
                {
                    retCategory = CONFIG_INFO.Categories[i];
                    break;
                }
            }

            return retCategory;
        }

        /// <summary>
        /// 拡張子取得
        /// </summary>
        /// <param name="sFileType">ファイル種別</param>
        /// <param name="emSearch">検索内容</param>
        /// <returns>拡張子</returns>
        public string[] getImageExtension(string sFileType, emFileTypeSearch emSearch)
        {
            // Resolves the file type through getFileType, then splits its ImgExtension list. For
            // example, ImgExtension "tif, img" yields ["tif", "img"]. An unknown type or an empty
            // extension string yields an empty array, never null.
            List<string> ret = new List<string>();
            ret.Clear();

            clsFileType temp = getFileType(sFileType, emSearch);
            if (null != temp)
            {
                string sTemp = temp.ImgExtension;
                // getImgExtension returns null for an empty string, and the ?? turns that into an
                // empty list.
                ret = new List<string>(getImgExtension(sTemp) ?? new string[0]);
            }

            return ret.ToArray();
        }

        /// <summary>
        /// 取得した拡張子の抽出削り
        /// </summary>
        /// <param name="extensions">変換対象</param>
        /// <returns>整理された拡張子一覧</returns>
        public string[] getImgExtension(string extensions)
        {
            // Splits on commas only and keeps empty pieces. "a,,b" gives "a", "" and "b", while "
            // .tif , .cbf" gives ".tif" and ".cbf" once trimmed.
            string[] temp = null;

            // An empty string gives null, not an empty array. The caller getImageExtension then
            // treats null as no extensions.
            if (extensions.Length > 0)
            {
                temp = extensions.Split(',');
            }

            if (null != temp)
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    // Trimming is done in place in the array that Split returned, which is then
                    // returned as is.
                    temp[i] = temp[i].Trim();
                }
            }

            return temp;
        }

        /// <summary>
        /// ファイル種別から、拡張子のみを取り出す
        /// </summary>
        /// <param name="sFileTypeId">ファイル種別ID</param>
        /// <returns>ファイル拡張子</returns>
        public string getExtensionToFileTypeId(string sFileTypeId)
        {
            // Unlike getImageExtension, this returns the raw comma-separated ImgExtension text,
            // untrimmed and unsplit. It returns "" when no file type has that id.
            string sRet = "";
            for (int i = 0; i < DETECTOR_INFO.FileType.Count; i++)
            {
                if (sFileTypeId.Equals(DETECTOR_INFO.FileType[i].Id))
                {
                    sRet = DETECTOR_INFO.FileType[i].ImgExtension;
                    break;
                }
            }

            return sRet;
        }

        /// <summary>
        /// Facility情報を取得
        /// </summary>
        /// <param name="equal">検索文字列</param>
        /// <param name="flg">検索フラグ(Name、Id、Extension)</param>
        /// <param name="retFacility">Facility情報</param>
        /// <returns>取得結果(true：成功、false：失敗)</returns>
        public bool getFacilityInfo(string equal, emFacilitySearch flg, ref clsFacility retFacility)
        {
            // An empty search string returns false without scanning. On a match, retFacility
            // receives the stored facility object, not a copy. On failure it is left as the caller
            // passed it. A flag other than Name, Id or Extension never matches.
            bool ret = false;
            if (equal.Length > 0)
            {
                for (int i = 0; i < FACILITY_INFO.Facility.Count; i++)
                {
                    bool bRet = false;

                    if (flg == emFacilitySearch.Name)
                    {
                        bRet = equal.Equals(FACILITY_INFO.Facility[i].Name);
                    }
                    else if (flg == emFacilitySearch.Id)
                    {
                        bRet = equal.Equals(FACILITY_INFO.Facility[i].Id);
                    }
                    else if (flg == emFacilitySearch.Extension)
                    {
                        bRet = equal.Equals(FACILITY_INFO.Facility[i].Extension);
                    }

                    if (bRet)
                    {
                        retFacility = FACILITY_INFO.Facility[i];
                        ret = true;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Counterの番号から、Facility情報を取得する
        /// </summary>
        /// <param name="CountId">カウンタの番号</param>
        /// <returns>ファシリティ情報</returns>
        public string getFacilityIdToCount(string CountId)
        {
            string ret = "";
            // A counter id is four characters, and the first two are the facility id: "0312" gives
            // "03". Any other length gives "", which makes getCounterFileInfo skip its second
            // stage.
            if (CountId.Length == 4)
            {
                ret = CountId.Substring(0, 2);
            }

            return ret;
        }

        /// <summary>
        /// Counter情報を取得
        /// </summary>
        /// <param name="sEqual">対象の物</param>
        /// <param name="emSearch">どの情報から検索か否判定</param>
        /// <param name="retCounter">Counter情報</param>
        /// <returns>取得結果(true：成功、false:失敗)</returns>
        public bool getCounterFileInfo(string sEqual, emCounterFileSearch emSearch, ref clsCounterFile retCounter)
        {
            // Works in two stages. The first finds a facility id, either from the first two
            // characters of a counter id or from the first facility that has a counter file with
            // that name. The second fetches that facility through getFacilityInfo and scans its
            // counter files for the full id or the name. When several facilities share a counter
            // name, the earliest one wins.
            bool ret = false;
            string facId = "";
            clsFacility fac = null;

            switch (emSearch)
            {
                case emCounterFileSearch.Id:
                    {
                        facId = getFacilityIdToCount(sEqual);
                    }
                    break;
                case emCounterFileSearch.Name:
                    {
                        bool flg = false;
                        for (int i = 0; i < FACILITY_INFO.Facility.Count; i++)
                        {
                            fac = FACILITY_INFO.Facility[i];
                            for (int j = 0; j < fac.CounterFile.Count; j++)
                            {
                                if (sEqual.Equals(fac.CounterFile[j].Name))
                                {
                                    flg = true;
                                    break;
                                }
                            }
                            if (flg)
                            {
                                facId = fac.Id;
                                break;
                            }
                        }

                        // When no facility contains the name, facId stays "". The second stage is
                        // then skipped and the method returns false.
                        if (!flg) fac = null;
                    }
                    break;
            }

            // The && short-circuits, so getFacilityInfo runs only when a facility id was found. On
            // success it overwrites fac with the facility found by that id.
            if (facId.Length > 0 && getFacilityInfo(facId, emFacilitySearch.Id, ref fac))
            {
                for (int i = 0; i < fac.CounterFile.Count; i++)
                {
                    if (emSearch.Equals(emCounterFileSearch.Id))
                    {
                        // For an id search, the whole counter id is compared, for example "0312",
                        // not just its facility prefix.
                        if (sEqual.Equals(fac.CounterFile[i].Id))
                        {
                            retCounter = fac.CounterFile[i];
                            ret = true;
                            break;
                        }
                    }
                    else if (emSearch.Equals(emCounterFileSearch.Name))
                    {
                        if (sEqual.Equals(fac.CounterFile[i].Name))
                        {
                            retCounter = fac.CounterFile[i];
                            ret = true;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Counterの名前から、Idに変換する
        /// </summary>
        /// <param name="sFacilityId">Facility_ID</param>
        /// <param name="sColName">カラム名</param>
        /// <returns>Id</returns>
        public string getCounterFileId(string sFacilityId, string sColName)
        {
            // Returns the id of the first counter file in that facility whose Name equals
            // sColName. It returns "" when the facility id or the column name is not found.
            string sRet = "";

            clsFacility retFacility = null;
            if (getFacilityInfo(sFacilityId, emFacilitySearch.Id, ref retFacility))
            {
                for (int i = 0; i < retFacility.CounterFile.Count; i++)
                {
                    if (sColName.Equals(retFacility.CounterFile[i].Name))
                    {
                        sRet = retFacility.CounterFile[i].Id;
                        break;
                    }
                }
            }

            return sRet;
        }

        /// <summary>
        /// 指定の対象から、CounterFileの情報を取得
        /// </summary>
        /// <param name="sFacId">Facility_ID</param>
        /// <param name="sColName">カラム名</param>
        /// <param name="retCounter">Counter情報</param>
        /// <returns>取得結果(true：成功、false:失敗)</returns>
        public bool getCounterFileInfoToColName(string sFacId, string sColName, ref clsCounterFile retCounter)
        {
            bool ret = false;
            // The placeholder instance is replaced on success. On failure it is not used, because
            // the loop is skipped.
            clsFacility fac = new clsFacility();

            if(getFacilityInfo(sFacId, emFacilitySearch.Id, ref fac))
            {
                for (int i = 0; i < fac.CounterFile.Count; i++)
                {
                    if (sColName.Equals(fac.CounterFile[i].Name))
                    {
                        retCounter = fac.CounterFile[i];
                        ret = true;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// キャリブレーション情報(名前)を取得
        /// </summary>
        /// <param name="id">検索ID</param>
        /// <returns>名前</returns>
        public string getCalibrantName(string id)
        {
            // The first calibrant with a matching Id supplies the name. With no match, or an empty
            // list, the result is "---".
            string sRet = DEF_STR;
            if (CALIBRANT_INFO.Calibrant.Count > 0)
            {
                for (int i = 0; i < CALIBRANT_INFO.Calibrant.Count; i++)
                {
                    if (id.Equals(CALIBRANT_INFO.Calibrant[i].Id))
                    {
                        sRet = CALIBRANT_INFO.Calibrant[i].Name;
                        break;
                    }
                }
            }
            return sRet;
        }

        /// <summary>
        /// キャリブレーション情報(d)を取得
        /// </summary>
        /// <param name="id">検索ID</param>
        /// <returns>d</returns>
        public double getCalibrantD(string id)
        {
            // Returns 0.0 when no calibrant matches, which cannot be told apart from a calibrant
            // whose stored d is 0.
            double dRet = 0.0;
            if (CALIBRANT_INFO.Calibrant.Count > 0)
            {
                for (int i = 0; i < CALIBRANT_INFO.Calibrant.Count; i++)
                {
                    if (id.Equals(CALIBRANT_INFO.Calibrant[i].Id))
                    {
                        dRet = CALIBRANT_INFO.Calibrant[i].d;
                        break;
                    }
                }
            }
            return dRet;
        }

        /// <summary>
        /// File_Idから配列にあるインデックスを探して返す
        /// </summary>
        /// <param name="FileType">ファイルコード情報</param>
        /// <returns>インデックス番号</returns>
        public int getFileTypeIdx(string FileType)
        {
            // Returns the position in DETECTOR_INFO.FileType, or -1. Positions change after
            // sortFileType, so a stored index is only valid until the list is reordered.
            int iRet = -1;
            for (int i = 0; i < DETECTOR_INFO.FileType.Count; i++)
            {
                if (FileType.Equals(DETECTOR_INFO.FileType[i].Id))
                {
                    iRet = i;
                    break;
                }
            }

            return iRet;
        }

        /// <summary>
        /// カメラ種別情報のインデックスを探して返す
        /// </summary>
        /// <param name="DecType">カメラコード情報</param>
        /// <returns>インデックス番号</returns>
        public int getDetectorTypeIdx(string DecType)
        {
            // A detector type id starts with its two-character file type id. For example, "0305"
            // selects file type "03" and then searches that type's DetectorType list for "0305".
            // DecType must be at least two characters long, or Substring throws.
            int iRet = -1;
            string sFileTypeId = DecType.Substring(0, 2);
            for (int i = 0; i < DETECTOR_INFO.FileType.Count; i++)
            {
                if (sFileTypeId.Equals(DETECTOR_INFO.FileType[i].Id))
                {
                    for (int j = 0; j < DETECTOR_INFO.FileType[i].DetectorType.Count; j++)
                    {
                        if (DecType.Equals(DETECTOR_INFO.FileType[i].DetectorType[j].Id))
                        {
                            // The value is an index within the matched file type's DetectorType
                            // list, not across all detectors.
                            iRet = j;
                            break;
                        }
                    }
                }
            }

            return iRet;
        }

        //------------------------
        /// <summary>
        /// ファイル情報から索引番号を取得
        /// </summary>
        /// <param name="sFileType">ファイル種別ID</param>
        /// <param name="lWidth">width</param>
        /// <param name="lHeight">height</param>
        /// <returns>インデックス番号</returns>
        public int getDetectorTypeIdx(string sFileType, long lWidth, long lHeight)
        {
            // Finds a detector by image size: the first detector type, under file type sFileType,
            // whose Width and Height both equal the given values. The index is relative to that
            // file type's list, and -1 means no size matched.
            int retCode = -1;

            // 種類でループ
            for (int i = 0; i < DETECTOR_INFO.FileType.Count; i++)
            {
                if (sFileType.Equals(DETECTOR_INFO.FileType[i].Id))
                {
                    for (int j = 0; j < DETECTOR_INFO.FileType[i].DetectorType.Count; j++)
                    {
                        if ((DETECTOR_INFO.FileType[i].DetectorType[j].Width == lWidth) &&
                            (DETECTOR_INFO.FileType[i].DetectorType[j].Height == lHeight))
                        {
                            retCode = j;
                            break;
                        }
                    }
                }
            }

            return retCode;
        }

        //------------------------
        /// <summary>
        /// カメラ情報から現在選択されている検出器情報
        /// </summary>
        /// <param name="FileId">ファイルインデックス</param>
        /// <param name="DetecId">カメラインデックス</param>
        /// <returns>カメラ情報</returns>
        public string getDetectorTypeId(int FileId, int DetecId)
        {
            // Both indexes go straight into the lists, so values out of range throw. The
            // detector's full id is then reduced to its last two characters: "0305" gives "05".
            string temp = DETECTOR_INFO.FileType[FileId].DetectorType[DetecId].Id;
            string ret = getDetectorTypeId(temp);

            return ret;
        }

        /// <summary>
        /// カメラ番号(元)からカメラ番号(加工)を取得
        /// </summary>
        /// <param name="type">カメラ情報(元)</param>
        /// <returns>カメラ情報(加工)</returns>
        public string getDetectorTypeId(string type)
        {
            // Keeps the last two characters, so "0399" gives "99". A string shorter than two
            // characters makes Substring throw.
            string ret = type.Substring(type.Length - 2);

            return ret;
        }

        /// <summary>
        /// カメラ情報がカスタムか否を判定
        /// </summary>
        /// <param name="type">判定情報</param>
        /// <returns>判定結果(true:Custom,false:それ以外)</returns>
        public bool checkDetectorTypeCustom(string type)
        {
            // For example, "0399" reduces to "99", which equals CODE_CUSTOM, so the result is
            // true. "0305" gives false.
            bool ret = false;

            string decId = getDetectorTypeId(type);

            // Custom判定
            if (CODE_CUSTOM.Equals(decId))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// カメラ種別コードから種別のみ(Detを除いた部分)を取り出す
        /// </summary>
        /// <param name="type">カメラ種別情報</param>
        /// <returns>種別ID</returns>
        public string getFileTypeIdToDetectorType(string type)
        {
            // Keeps the first two characters, the file type part: "0305" gives "03".
            string ret = type.Substring(0, 2);
            return ret;
        }

        /// <summary>
        /// カメラ種別情報から分類情報取得
        /// </summary>
        /// <param name="type">カメラ種別情報</param>
        /// <returns>分類情報</returns>
        public clsDetectorType getDetectorType(string type)
        {
            // Splits a full id into its first two and last two characters and hands both to the
            // two-string overload, which joins them again. This round-trips only for
            // four-character ids. "0305" becomes "03" and "05", rebuilding "0305", but "03105"
            // would rebuild as "0305" and miss.
            string fileId = getFileTypeIdToDetectorType(type);
            string DetecId = getDetectorTypeId(type);

            clsDetectorType ret = getDetectorType(fileId, DetecId);

            return ret;
        }

        /// <summary>
        /// カメラ番号から、各パラメータを取る
        /// </summary>
        /// <param name="fileId">ファイル情報</param>
        /// <param name="DetecId">カメラ情報</param>
        /// <returns>カメラ情報</returns>
        public clsDetectorType getDetectorType(string fileId, string DetecId)
        {
            // Looks only under the first file type whose Id equals fileId, and the outer break
            // stops the search there even if no detector matched. It compares fileId + DetecId
            // with each detector's full Id and returns a clone, or null when nothing matches.
            clsDetectorType ret = null;

            for (int i = 0; i < DETECTOR_INFO.FileType.Count; i++)
            {
                if (fileId.Equals(DETECTOR_INFO.FileType[i].Id))
                {
                    for (int j = 0; j < DETECTOR_INFO.FileType[i].DetectorType.Count; j++)
                    {
                        // The (string) cast keeps == as a string value comparison of the joined
                        // id, for example "03" + "05" against "0305".
                        if ((string)(fileId + DetecId) == DETECTOR_INFO.FileType[i].DetectorType[j].Id)
                        {
                            ret = DETECTOR_INFO.FileType[i].DetectorType[j].Clone();
                            break;
                        }
                    }
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Processからindivを取得
        /// </summary>
        /// <param name="process">Process</param>
        /// <returns>結果(true:実行、false:行わない)</returns>
        public bool getPrcIndiv(int process)
        {
            // process is a bit set of emProcess flags. The result is true when the Indiv bit is
            // set, regardless of other bits, so getPrcIndiv and getPrcAverage can both be true for
            // the same value.
            bool ret = false;
            if ((process & (int)emProcess.Indiv) > 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// processからaverageを取得
        /// </summary>
        /// <param name="process">process</param>
        /// <returns>結果(true:実行、false:行わない)</returns>
        public bool getPrcAverage(int process)
        {
            // Same bit test as getPrcIndiv, applied to the Average flag.
            bool ret = false;
            if ((process & (int)emProcess.Average) > 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 出力タイプを文字に変換
        /// </summary>
        /// <param name="emtype">出力タイプ</param>
        /// <returns>出力タイプ文字列</returns>
        public string getOutputType(emOutputType emtype)
        {
            // The enum's integer value is used as the array index. A value whose integer is 4
            // gives "d [A]". None, or any value at or beyond the array length, returns the fixed
            // fallback text.
            string ret = "Unkown";
            if (emtype != emOutputType.None)
            {
                if (emtype < (emOutputType)(CONFIG_OUTPUT_TYPE.Count<string>()))
                {
                    ret = CONFIG_OUTPUT_TYPE[(int)emtype];
                }
            }

            return ret;
        }

        /// <summary>
        /// 文字を出力タイプに変換
        /// </summary>
        /// <param name="sOutput">判定文字</param>
        /// <returns>出力タイプ</returns>
        public emOutputType getOutputTypeToString(string sOutput)
        {
            emOutputType emRet = emOutputType.None;

            // Array.IndexOf matches the exact, case-sensitive display text, so "q [A-1]" finds
            // nothing, and -1 leaves the result as None. Otherwise the array position becomes the
            // enum value.
            int iRet = Array.IndexOf(CONFIG_OUTPUT_TYPE, sOutput);

            if (0 <= iRet)
            {
                emRet = (emOutputType)iRet;
            }

            return emRet;
        }

        /// <summary>
        /// 設定情報にある補正情報の情報チェック
        /// </summary>
        /// <param name="iTarget">判定要素</param>
        /// <param name="emType">チェック用(emSettingType)</param>
        /// <returns>判定結果(true:有効、false:無効)</returns>
        public bool checkSettingType(int iTarget, emSettingType emType)
        {
            // The result is true when any bit of emType is also set in iTarget. A flag value made
            // of two bits therefore counts as present when only one of those bits is set.
            bool bRet = false;

            if ((iTarget & (int)emType) > 0)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Count情報の分割文字取得
        /// </summary>
        /// <param name="type">番号</param>
        /// <returns>分割文字</returns>
        public char getCountFileSplitChar(int type)
        {
            // type is a row of COUNTERFILE_SPLIT_CHAR: 0 gives a tab and 1 gives a comma. Any
            // other value throws IndexOutOfRangeException.
            char retChar = Convert.ToChar(COUNTERFILE_SPLIT_CHAR[type, 1]);

            return retChar;
        }

        /// <summary>
        /// Countの情報を取得
        /// </summary>
        /// <param name="id">番号</param>
        /// <param name="retName">名前</param>
        /// <param name="retSplit">分割文字</param>
        /// <returns>取得結果</returns>
        public bool getCountFileSplit(int id, ref string retName, ref char retSplit)
        {
            // Returns true whenever it returns at all. An id outside the table throws
            // IndexOutOfRangeException at the array access instead of producing false.
            bool recRet = false;
            retName = "";
            retSplit = '\0';

            retName = COUNTERFILE_SPLIT_CHAR[id, 0];
            retSplit = Convert.ToChar(COUNTERFILE_SPLIT_CHAR[id, 1]);

            recRet = true;

            return recRet;
        }

        //////////////////////////////////////
        // 設定
        //------------------------
        public bool loadConfig(string path)
        {
            // If the file is missing, chkFileExists has already set ERR_MSG and false is returned
            // without opening anything. CONFIG_INFO is assigned only after Deserialize returns, so
            // a malformed file leaves the previous object in place and puts the exception text in
            // ERR_MSG.
            bool ret = false;

            FileStream fs = null;
            string sPath = path + CONFIG_FILE_NAME;

            // ファイル存在
            if (!chkFileExists(sPath))
            {
                return ret;
            }

            try
            {
                // Read access with FileShare.ReadWrite lets the file be read even while another
                // process has it open for writing.
                fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlSerializer ser = new XmlSerializer(typeof(clsConfig));
                CONFIG_INFO = (clsConfig)ser.Deserialize(fs);

                ret = true;
            }
            catch (Exception e)
            {
                ERR_MSG = e.Message;
            }
            finally
            {
                // The stream is closed whether deserialisation succeeded or threw.
                if (null != fs)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            return ret;
        }

        //------------------------
        public bool saveConfig(string path)
        {
            // The serializer and writer are created inside the try, so a bad directory or a locked
            // file also ends in false with ERR_MSG set. The write replaces the whole file.
            bool ret = false;

            // SJIS:"Shift-jis", UTF-8:"utf-8", UTF8(BOM無し):new System.Text.UTF8Encoding(false)
            XmlSerializer ser = null;
            StreamWriter sw = null;
            try
            {
                ser = new XmlSerializer(typeof(clsConfig));
                // false for the append argument truncates any existing file. UTF8Encoding(false)
                // writes UTF-8 without a byte order mark.
                sw = new System.IO.StreamWriter(path + CONFIG_FILE_NAME, false,
                new System.Text.UTF8Encoding(false));
                ser.Serialize(sw, CONFIG_INFO);

                ret = true;
            }
            catch (Exception e)
            {
                ERR_MSG = e.Message;
            }
            finally
            {
                if (null != sw)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }

                if (null != ser)
                {
                    ser = null;
                }
            }

            return ret;
        }

        ////////////////////
        //------------------------
        public bool loadDetector(string path)
        {
            // Same sequence as loadConfig, but it replaces DETECTOR_INFO from detector.xml.
            // fixSpell can rewrite this same file beforehand.
            bool ret = false;

            FileStream fs = null;
            string sPath = path + DETECTOR_FILE_NAME;

            // ファイル存在
            if (!chkFileExists(sPath))
            {
                return ret;
            }

            try
            {
                fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlSerializer ser = new XmlSerializer(typeof(clsDetectors));
                DETECTOR_INFO = (clsDetectors)ser.Deserialize(fs);

                ret = true;
            }
            catch (Exception e)
            {
                ERR_MSG = e.Message;
            }
            finally
            {
                if (null != fs)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            return ret;
        }

        //------------------------
        public bool saveDetector(string path)
        {
            bool ret = false;

            // SJIS:"Shift-jis", UTF-8:"utf-8", UTF8(BOM無し):new System.Text.UTF8Encoding(false)
            XmlSerializer ser = new XmlSerializer(typeof(clsDetectors));
            // The serializer and writer are created before the try. An error opening the file,
            // such as a missing directory or denied access, therefore reaches the caller as an
            // exception rather than as false.
            StreamWriter sw = new System.IO.StreamWriter(path + DETECTOR_FILE_NAME, false,
                new System.Text.UTF8Encoding(false));
            try
            {
                ser.Serialize(sw, DETECTOR_INFO);

                ret = true;
            }
            catch (Exception e)
            {
                ERR_MSG = e.Message;
            }
            finally
            {
                if (null != sw)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
            }

            return ret;
        }

        ////////////////////
        //------------------------
        public bool loadFacility(string path)
        {
            // Same sequence as loadConfig, but it replaces FACILITY_INFO from facility.xml. Every
            // facility and counter-file lookup reads from that object.
            bool ret = false;

            FileStream fs = null;
            string sPath = path + FACILITY_FILE_NAME;

            // ファイル存在
            if (!chkFileExists(sPath))
            {
                return ret;
            }

            try
            {
                fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlSerializer ser = new XmlSerializer(typeof(clsFacilities));
                FACILITY_INFO = (clsFacilities)ser.Deserialize(fs);

                ret = true;
            }
            catch (Exception e)
            {
                ERR_MSG = e.Message;
            }
            finally
            {
                if (null != fs)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            return ret;
        }

        //------------------------
        public bool saveFacility(string path)
        {
            bool ret = false;

            // SJIS:"Shift-jis", UTF-8:"utf-8", UTF8(BOM無し):new System.Text.UTF8Encoding(false)
            XmlSerializer ser = new XmlSerializer(typeof(clsFacilities));
            // As in saveDetector, the writer is opened outside the try, so errors while opening
            // the file are thrown to the caller. Only errors raised during serialisation are
            // reported through ERR_MSG.
            StreamWriter sw = new System.IO.StreamWriter(path + FACILITY_FILE_NAME, false,
                new System.Text.UTF8Encoding(false));
            try
            {
                ser.Serialize(sw, FACILITY_INFO);

                ret = true;
            }
            catch (Exception e)
            {
                ERR_MSG = e.Message;
            }
            finally
            {
                if (null != sw)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
            }

            return ret;
        }

        ////////////////////
        // システム情報の読込
        public bool loadSystem(string path)
        {
            // Same sequence as loadConfig, but it replaces SYSTEM_INFO from system.xml.
            bool ret = false;

            FileStream fs = null;
            string sPath = path + SYSTEM_FILE_NAME;

            // ファイル存在
            if (!chkFileExists(sPath))
            {
                return ret;
            }

            try
            {
                fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlSerializer ser = new XmlSerializer(typeof(clsSystemConfig));
                SYSTEM_INFO = (clsSystemConfig)ser.Deserialize(fs);

                ret = true;
            }
            catch (Exception e)
            {
                ERR_MSG = e.Message;
            }
            finally
            {
                if (null != fs)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            return ret;
        }

        // システム情報の書込
        public bool saveSystem(string path)
        {
            // Mirrors saveConfig. The writer is created inside the try, so any failure, including
            // one while opening the file, ends in false with ERR_MSG set.
            bool ret = false;

            // SJIS:"Shift-jis", UTF-8:"utf-8", UTF8(BOM無し):new System.Text.UTF8Encoding(false)
            XmlSerializer ser = null;
            StreamWriter sw = null;
            try
            {
                ser = new XmlSerializer(typeof(clsSystemConfig));
                sw = new System.IO.StreamWriter(path + SYSTEM_FILE_NAME, false,
                new System.Text.UTF8Encoding(false));
                ser.Serialize(sw, SYSTEM_INFO);

                ret = true;
            }
            catch (Exception e)
            {
                ERR_MSG = e.Message;
            }
            finally
            {
                if (null != sw)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }

                if (null != ser)
                {
                    ser = null;
                }
            }

            return ret;
        }

        // スペルミス修正
        public bool fixSpell(string sPath)
        {
            // Each listed file is read as Shift_JIS. Only when the misspelled form is found is it
            // replaced and the file rewritten as UTF-8 without a byte order mark. Files without
            // the misspelling keep their content and encoding. A missing file or an exception
            // makes the result false, but processing continues with the remaining entries.
            bool recRet = true;
            ERR_MSG = "";

            if (CONFIG_SPELLFIX.Length > 0)
            {
                StreamReader ser = null;
                StreamWriter sw = null;
                for (int i = 0; i < CONFIG_SPELLFIX.Length; i++)
                {
                    string sFile = sPath + CONFIG_SPELLFIX[i].sFileName;
                    try
                    {
                        if (!chkFileExists(sFile))
                        {
                            recRet = false;// 変更しない
                        }
                        else
                        {
                            // The reader is closed and nulled straight after reading, so the file
                            // is free before it is reopened for writing below.
                            ser = new StreamReader(sFile, System.Text.Encoding.GetEncoding("Shift_JIS"));

                            string sLog = ser.ReadToEnd();
                            ser.Close();
                            ser = null;

                            string sTag = CONFIG_SPELLFIX[i].sMiss;
                            // With bTag, only the opening element name is searched.
                            // "<img_extention" matches the start of a tag but not the same word
                            // inside text content.
                            if (CONFIG_SPELLFIX[i].bTag)
                            {
                                sTag = "<" + sTag;
                            }
                            // 変更有り
                            if (sLog.IndexOf(sTag) > 0)
                            {
                                string sFix = CONFIG_SPELLFIX[i].sFix;
                                if (CONFIG_SPELLFIX[i].bTag)
                                {
                                    sFix = "<" + sFix;
                                }

                                // The first Replace fixes opening tags, and the second handles
                                // closing tags, because "</" does not contain the "<name" pattern.
                                // For example, "<img_extention>tif</img_extention>" becomes
                                // "<img_extension>tif</img_extension>".
                                sLog = sLog.Replace(sTag, sFix);
                                if (CONFIG_SPELLFIX[i].bTag)
                                {
                                    sLog = sLog.Replace("</" + CONFIG_SPELLFIX[i].sMiss, "</" + CONFIG_SPELLFIX[i].sFix);
                                }

                                // After a rewrite, a file read as Shift_JIS is written back as
                                // UTF-8 without a byte order mark, the same encoding the save
                                // methods use.
                                sw = new StreamWriter(sFile, false, new System.Text.UTF8Encoding(false));
                                sw.Write(sLog);
                                sw.Close();
                                sw = null;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Each exception message is appended on its own line with a "- " prefix,
                        // rather than overwriting ERR_MSG.
                        ERR_MSG += "- " + e.Message + "\r\n";
                        recRet = false;
                    }
                    finally
                    {
                        // On success both handles are already null. The finally only closes a
                        // reader or writer that an exception interrupted mid-use.
                        if (null != ser)
                        {
                            ser.Close();
                            ser = null;
                        }

                        if (null != sw)
                        {
                            sw.Close();
                            sw = null;
                        }
                    }
                }
            }

            return recRet;
        }

        /// <summary>
        /// キャリブラント設定情報ロード
        /// </summary>
        /// <param name="path">ファイルのあるパス</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool loadCalibrant(string path)
        {
            // Same sequence as loadConfig, but it replaces CALIBRANT_INFO. getCalibrantName,
            // getCalibrantD and sortCalibrant all read that object.
            bool ret = false;
            FileStream fs = null;

            string sPath = path + CALIBRANT_FILE_NAME;
            // ファイルが存在しない場合は処理を戻す。
            if (!chkFileExists(sPath))
            {
                return ret;
            }

            try
            {
                fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlSerializer ser = new XmlSerializer(typeof(clsCalibrants));
                CALIBRANT_INFO = (clsCalibrants)ser.Deserialize(fs);

                ret = true;
            }
            catch (Exception ex)
            {
                ERR_MSG = ex.Message;
            }
            finally
            {
                if (null != fs)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// キャリブラント設定情報保存
        /// </summary>
        /// <param name="path">ファイルを保存するパス</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool saveCalibrant(string path)
        {
            // The writer is opened before the try, so an error creating the file is thrown to the
            // caller. Only serialisation errors become false with ERR_MSG set.
            bool ret = false;

            XmlSerializer ser = new XmlSerializer(typeof(clsCalibrants));
            StreamWriter sw = new System.IO.StreamWriter(path + CALIBRANT_FILE_NAME, false,
                new System.Text.UTF8Encoding(false));
            try
            {
                ser.Serialize(sw, CALIBRANT_INFO);

                ret = true;
            }
            catch (Exception ex)
            {
                ERR_MSG = ex.Message;
            }
            finally
            {
                if (null != sw)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// Idで並び替えをする
        /// </summary>
        public void sortCalibrant()
        {
            // Orders calibrants by numeric Id, so "2" comes before "10", where a string sort would
            // put "10" first. List.Sort is not stable, so entries with equal ids may swap places.
            // Every Id must parse as an int, or int.Parse throws FormatException.
            CALIBRANT_INFO.Calibrant.Sort(CompareCalibrantByID);
        }

        /// <summary>
        /// CalibrantItemのIDで比較する
        /// </summary>
        /// <param name="a">比較値A</param>
        /// <param name="b">比較値B</param>
        /// <returns>比較結果</returns>
        private static int CompareCalibrantByID(clsCalibrantItem a, clsCalibrantItem b)
        {
            // The sign of the difference gives the order: "3" against "12" gives 3 - 12 = -9, so
            // "3" sorts first.
            int ret = int.Parse(a.Id) - int.Parse(b.Id);

            return ret;
        }

        /// <summary>
        /// Idで並び替えをする
        /// </summary>
        public void sortFileType()
        {
            // Reorders DETECTOR_INFO.FileType in place. Indexes previously returned by
            // getFileTypeIdx, or passed to getDetectorTypeId(int, int), no longer point at the
            // same entries.
            DETECTOR_INFO.FileType.Sort(CompareFileTypeByID);
        }

        /// <summary>
        /// FileTypeのIDで比較する
        /// </summary>
        /// <param name="a">比較値A</param>
        /// <param name="b">比較値B</param>
        /// <returns>比較結果</returns>
        private static int CompareFileTypeByID(clsFileType a, clsFileType b)
        {
            // File type ids are compared as integers, so "03" and "3" count as equal.
            int ret = int.Parse(a.Id) - int.Parse(b.Id);

            return ret;
        }

        /// <summary>
        /// Idで並び替えをする
        /// </summary>
        public void sortDetectorType(int idx)
        {
            // idx is a position in DETECTOR_INFO.FileType, such as the value from getFileTypeIdx.
            // Only that file type's detector list is reordered.
            DETECTOR_INFO.FileType[idx].DetectorType.Sort(CompareDetectorTypeByID);
        }

        /// <summary>
        /// DetectorTypeItemのIDで比較する
        /// </summary>
        /// <param name="a">比較値A</param>
        /// <param name="b">比較値B</param>
        /// <returns>比較結果</returns>
        private static int CompareDetectorTypeByID(clsDetectorType a, clsDetectorType b)
        {
            // Full detector ids are parsed whole, so "0305" becomes 305 and the leading zero has
            // no effect on the order.
            int ret = int.Parse(a.Id) - int.Parse(b.Id);

            return ret;
        }

        /// <summary>
        /// キャリブレーション情報ロード
        /// </summary>
        /// <param name="file">ファイルパス</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool loadCalibration(string file)
        {
            // Unlike the other loaders, this takes a complete file path rather than a directory,
            // and no file name is appended.
            bool ret = false;
            FileStream fs = null;

            // ファイルが存在しない場合は処理を戻す。
            if (!chkFileExists(file))
            {
                return ret;
            }

            try
            {
                fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlSerializer ser = new XmlSerializer(typeof(clsCalibration));
                CALIBRATION_INFO = (clsCalibration)ser.Deserialize(fs);

                ret = true;
            }
            catch (Exception ex)
            {
                ERR_MSG = ex.Message;
            }
            finally
            {
                if (null != fs)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// キャリブレーション情報保存
        /// </summary>
        /// <param name="file">ファイルパス</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool saveCalibration(string file)
        {
            bool ret = false;

            XmlSerializer ser = new XmlSerializer(typeof(clsCalibration));
            // Takes a full file path. The writer is opened before the try, so a failure while
            // opening the file is thrown rather than returned as false.
            StreamWriter sw = new System.IO.StreamWriter(file, false,
                new System.Text.UTF8Encoding(false));
            try
            {
                ser.Serialize(sw, CALIBRATION_INFO);

                ret = true;
            }
            catch (Exception ex)
            {
                ERR_MSG = ex.Message;
            }
            finally
            {
                if (null != sw)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// SaveCalibrationでConfig情報が書き換えができないので
        /// カメラ操作時に変化する情報をCalibration情報で書き換える(無理矢理感は否めない)
        /// </summary>
        public void setConfCali()
        {
            // Seven values copied from CALIBRATION_INFO overwrite those fields on a clone of
            // CONFIG_INFO. The result then goes through the clsConfig copy constructor.
            // CONFIG_INFO becomes a new object, so references to the old one held elsewhere do not
            // see the change.
            clsConfig temp = this.CONFIG_INFO.Clone();
            {
                temp.WaveLength = CALIBRATION_INFO.WaveLength;
                temp.Distance = CALIBRATION_INFO.Distance;
                temp.Calibrant = CALIBRATION_INFO.Calibrant;
                temp.d = CALIBRATION_INFO.d;
                temp.Center = CALIBRATION_INFO.Center;
                temp.SlopeH = CALIBRATION_INFO.SlopeH;
                temp.SlopeV = CALIBRATION_INFO.SlopeV;
            }

            this.CONFIG_INFO = new clsConfig(temp);
        }

        /// <summary>
        /// 変換係数の情報を設定する
        /// </summary>
        /// <param name="iConversionFactorType">変換係数の種別</param>
        /// <param name="dConversionFactor">変換係数</param>
        public void setConversionFactorInfo(int iConversionFactorType, double dConversionFactor)
        {
            // Changes the current CONFIG_INFO in place. Nothing is written to disk until
            // saveConfig is called.
            CONFIG_INFO.ConversionFactorType = iConversionFactorType;
            CONFIG_INFO.ConversionFactor = dConversionFactor;
        }

        /// <summary>
        /// カウンターファイルの設定を変更する
        /// </summary>
        /// <param name="arrCounterFile">カウンターファイル情報</param>
        public void setCounterFile(string[] arrCounterFile)
        {
            // The list is created if absent and always cleared, so the call replaces all counter
            // files rather than appending. An empty array leaves an empty list.
            if (null == CONFIG_INFO.CounterFiles)
            {
                CONFIG_INFO.CounterFiles = new List<clsCounterFileItem>();
            }
            CONFIG_INFO.CounterFiles.Clear();

            for (int i = 0; i < arrCounterFile.Length; i++)
            {
                // Numbering starts at 1 and is zero-padded to at least two digits. Three files get
                // "01", "02" and "03", and a hundredth file would get "100".
                clsCounterFileItem item = new clsCounterFileItem();
                {
                    // Noに番号(1スタート)
                    item.No = String.Format("{0:00}", (i + 1));

                    // Fileにパスの設定
                    item.File = arrCounterFile[i];
                }
                CONFIG_INFO.CounterFiles.Add(item);
            }
        }

        /// <summary>
        /// カテゴリー情報を追加する。既存情報の場合は上書き。
        /// </summary>
        /// <param name="cItem">カテゴリー情報</param>
        public void setCategoryDataItem(clsCategoryItem cItem)
        {
            // Categories are keyed by Type. A new Type is appended, while an existing one is
            // replaced by the passed object itself, not a copy, at the same position.
            if (null == CONFIG_INFO.Categories)
            {
                CONFIG_INFO.Categories = new List<clsCategoryItem>();
            }

            // 対象のカテゴリー情報を検索
            int iIndex = -1;
            for (int i = 0; i < CONFIG_INFO.Categories.Count; i++)
            {
                if (cItem.Type.Equals(CONFIG_INFO.Categories[i].Type))
                {
                    iIndex = i;
                    break;
                }
            }

            // 新規
            if (iIndex < 0)
            {
                CONFIG_INFO.Categories.Add(cItem);
            }
            else // 更新
            {
                // Removing and then inserting at the same index keeps the category's original
                // place in the list.
                CONFIG_INFO.Categories.RemoveAt(iIndex);
                CONFIG_INFO.Categories.Insert(iIndex, cItem);
            }
        }

        /// <summary>
        /// Facility情報を設定する
        /// </summary>
        /// <param name="sFacilityName">Facility名</param>
        /// <param name="sCol0Name">カラム0の名前</param>
        /// <param name="sCol1Name">カラム1の名前</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool setFacilityColInfo(string sFacilityName, string sCol0Name, string sCol1Name)
        {
            // Resolves the facility by name, then both column names to counter ids within that
            // facility. FacilityId, Col0 and Col1 are written only when all three lookups succeed,
            // so a partial failure leaves CONFIG_INFO unchanged. Both column lookups run even if
            // the first one fails.
            bool bRet = true;

            string sFacId = "";
            string sCol0Id = "";
            string sCol1Id = "";

            // Facility_IDの取得
            clsFacility rFac = new clsFacility();
            // The new clsFacility only starts the ref argument. On a match, getFacilityInfo
            // replaces it with the stored facility.
            if (getFacilityInfo(sFacilityName, emFacilitySearch.Name, ref rFac))
            {
                sFacId = rFac.Id;

                clsCounterFile rCounter = null;
                if (getCounterFileInfoToColName(sFacId, sCol0Name, ref rCounter))
                {
                    sCol0Id = rCounter.Id;
                }
                else
                {
                    bRet = false;
                }

                rCounter = null;
                if (getCounterFileInfoToColName(sFacId, sCol1Name, ref rCounter))
                {
                    sCol1Id = rCounter.Id;
                }
                else
                {
                    bRet = false;
                }
            }
            else
            {
                bRet = false;
            }

            // 新規情報の設定
            if (bRet)
            {
                CONFIG_INFO.FacilityId = sFacId;
                CONFIG_INFO.Col0 = sCol0Id;
                CONFIG_INFO.Col1 = sCol1Id;
            }

            return bRet;
        }

        /// <summary>
        /// 最後に設定されたエラーメッセージを出力する
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string getErrMsg()
        {
            // Returns ERR_MSG unchanged. Because successful saves and loads do not clear it, the
            // text may come from an earlier call.
            return ERR_MSG;
        }
    }
}

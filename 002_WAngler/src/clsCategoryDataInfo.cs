/*
 * Keeps, for one file category, the category's data files, a separate duplicate-free list of "No"
 * files, one channel-count record per file and one average record, and turns them into the ratio
 * of two counter columns. Callers work in order: setFile comes first, because it clears the
 * per-file records and resets the average. Then setChInfo runs once per file, and optionally
 * setAverageChInfo or setChAveInfo. getAverageCh uses the average record when it has channels and
 * otherwise averages the per-file ratios, subtracting a dark category's average from both columns.
 * Clone and the copy constructor build copies with their own lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using sImgCommon = clsImgAggrPrj.clsCommonUtil;
using clsImgAggrPrj;

namespace WAngler{
    /// <summary>
    /// Category毎のデータ情報
    /// </summary>
    public class clsCategoryDataInfo : ICloneable{

        #region "Field Value"

        /// <summary>
        /// 未登録時の文字列
        /// </summary>
        private const string DEF_STR = "---";

        /// <summary>
        /// Averageデータ保持用
        /// </summary>
        private clsCounterCh _cChAve   = new clsCounterCh();

        /// <summary>
        /// エラー発生時のメッセージ
        /// </summary>
        private string _sErrMsg = "";

        /// <summary>
        /// カテゴリに設定されたファイル群
        /// </summary>
        private string[]                _arrFiles;

        /// <summary>
        /// カテゴリに設定されたNoファイル群
        /// </summary>
        private List<string>            _arrNoFiles = new List<string>();

        /// <summary>
        /// ファイル毎のカウント数
        /// </summary>
        private List<clsCounterCh>  _arrChInfo;

        #endregion

        #region "Public Property"

        /// <summary>
        /// カテゴリ名称
        /// </summary>
        public emFileCategory Category { get; set; }

        /// <summary>
        /// カテゴリID
        /// </summary>
        public string         Id { get; set; }

        /// <summary>
        /// COUNTER NAME
        /// </summary>
        public string         CounterNo { get; set; }

        /// <summary>
        /// カウンターファイル
        /// </summary>
        public string CounterFile { get; set; }

        /// <summary>
        /// 単位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// カテゴリに設定されたファイル群
        /// </summary>
        public string[] Files{
            // Returns the stored array itself, not a copy. It is null until setFile is called and
            // again after clearFile.
            get{ return _arrFiles; }
        }

        /// <summary>
        /// カテゴリに設定されたNoファイル群
        /// </summary>
        public string[] NoFiles {
            // Builds a new array on each call, so changing the result does not touch the stored
            // list.
            get { return _arrNoFiles.ToArray(); }
        }

        /// <summary>
        /// ファイル数
        /// </summary>
        public int      FileCount{
            // Gives 0 while no files are set, as after construction or clearFile, instead of
            // reading Length from a null array.
            get {
                int iResult = 0;
                if (_arrFiles != null) iResult = _arrFiles.Length;
                return iResult;
            }
        }

        /// <summary>
        /// ch情報数
        /// </summary>
        public int CountCh {
            // Gives 0 while the per-file list is null, which is its state right after either
            // constructor.
            get {
                int iResult = 0;
                if (_arrChInfo != null) iResult = _arrChInfo.Count();
                return iResult;
            }
        }

        /// <summary>
        /// Average情報
        /// </summary>
        public clsCounterCh ChAve {
            // Returns the live average record, so changes made through it affect later
            // getAverageCh results.
            get { return _cChAve; }
        }

        /// <summary>
        /// 最後に発生したエラー
        /// </summary>
        public string ErrMsg {
            get { return _sErrMsg; }
        }
        #endregion

        #region "Public Function"

        /// <summary>
        /// クローン生成
        /// </summary>
        /// <returns></returns>
        public clsCategoryDataInfo Clone() {
            clsCategoryDataInfo cOut = new clsCategoryDataInfo();

            cOut.Id = this.Id;
            cOut.Category   = this.Category;
            cOut.CounterNo    = CounterNo;
            cOut.CounterFile = CounterFile;
            cOut.UnitName   = this.UnitName;

            // setFile copies the array but also clears the per-file list and replaces the average,
            // so both are copied only after this call.
            if (this._arrFiles != null) cOut.setFile(_arrFiles);
            // The new list holds the same clsCounterCh objects as the source, not copies of them.
            if (this._arrChInfo != null) cOut._arrChInfo = new List<clsCounterCh>(_arrChInfo);

            cOut._arrNoFiles.Clear();
            // The average is copied after setFile, as in the copy constructor, so setFile's reset
            // does not empty it.
            if (this._arrNoFiles.Count>0) cOut._arrNoFiles = new List<string>(_arrNoFiles);
            if (this._cChAve != null) cOut._cChAve = new clsCounterCh(_cChAve);
            return cOut;
        }
        /// <summary>
        /// Lets ICloneable callers get the same typed copy.
        /// </summary>
        object ICloneable.Clone() {
            return this.Clone();
        }

        #endregion

        #region "Initialize"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cCat"></param>
        public clsCategoryDataInfo(clsCategoryDataInfo cCat = null){
            // init runs first so every field has its default when the source's lists are empty or
            // null and inheritance skips them.
            init();
            _arrNoFiles.Clear();
            if (cCat != null) inheritance(cCat);
        }

        /// <summary>
        /// コンストラクタ（カテゴリ指定あり）
        /// </summary>
        /// <param name="emCat"></param>
        public clsCategoryDataInfo(emFileCategory emCat){
            init();
            _arrNoFiles.Clear();
            this.Category = emCat;
            int iEnt = (int)emCat;
            // The ID comes from the enum's integer value, passed through
            // sImgCommon.getDisitNumPadding with "0" and 2. getIdAlphabetStr later parses it back
            // as an integer.
            this.Id  = sImgCommon.getDisitNumPadding(iEnt.ToString(),"0",2);
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~clsCategoryDataInfo(){
            _arrFiles   = null;
            _arrChInfo  = null;
            _arrNoFiles.Clear();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void init(){
            this.Id         = "";
            this.Category   = emFileCategory.None;
            this.CounterNo    = "";
            this.CounterFile = "";

            // The list made here is set to null again by clearFile below, so after init the
            // per-file list is null until setChInfo or initChInfo creates it.
            _arrChInfo = new List<clsCounterCh>();

            this.UnitName = "";

            this.clearFile();
        }

        /// <summary>
        /// クローン元からのメンバコピー
        /// </summary>
        /// <param name="cSource"></param>
        private void inheritance(clsCategoryDataInfo cSource){
            // Each list gets a new container so the copy can change independently, while the
            // clsCounterCh entries of the per-file list are shared with the source.
            if (cSource._arrFiles != null) {
                _arrFiles = new string[cSource._arrFiles.Length];
                Array.Copy(cSource._arrFiles, _arrFiles, cSource._arrFiles.Length);
            }

            // An empty source list is not copied, leaving init's state: an empty No-file list and
            // a null per-file list.
            if (cSource._arrNoFiles != null && cSource._arrNoFiles.Count > 0) {
                _arrNoFiles = new List<string>(cSource._arrNoFiles);
            }

            if (cSource._arrChInfo  != null && cSource._arrChInfo.Count  > 0) {
                _arrChInfo = new List<clsCounterCh>(cSource._arrChInfo);
            }

            // Like Clone, this copies the average too.
            if (cSource._cChAve != null) _cChAve = new clsCounterCh(cSource._cChAve);

            this.Category     = cSource.Category;
            this.Id           = cSource.Id;
            this.CounterNo      = cSource.CounterNo;
            this.CounterFile = cSource.CounterFile;
            this.UnitName     = cSource.UnitName;
        }

        #endregion

        #region "Set/Clear"

        /// <summary>
        /// Ch情報の初期化
        /// </summary>
        public void initChInfo() {
            // Leaves a non-null, empty per-file list, so CountCh reports 0 and setChInfo appends
            // from the start.
            if (this._arrChInfo == null) _arrChInfo = new List<clsCounterCh>();
            _arrChInfo.Clear();
        }

        /// <summary>
        /// ファイル群の設定
        /// </summary>
        /// <param name="arrFile"></param>
        public void setFile(string[] arrFile){
            // A null arrFile throws here; clearFile is the way to drop the files. Setting a new
            // file set discards all per-file counts and the average, so they must be registered
            // again after this call.
            _arrFiles = new string[arrFile.Length];
            Array.Copy(arrFile, _arrFiles, arrFile.Length);

            //CH情報削除
            if (this._arrChInfo != null)_arrChInfo.Clear();
            _cChAve = new clsCounterCh();
        }

        /// <summary>
        /// Noファイルのクリア
        /// </summary>
        public void clearNoFile() {
            _arrNoFiles.Clear();
        }

        /// <summary>
        /// Noファイルの設定
        /// </summary>
        /// <param name="sNoFile"></param>
        public void setNoFile(string sNoFile) {
            if (_arrNoFiles == null) _arrNoFiles = new List<string>();

            // Searches for an exact match in an array copy of the list. Adding "a" twice leaves
            // one entry.
            int iFileIndex = Array.IndexOf(_arrNoFiles.ToArray(), sNoFile);
            if (iFileIndex < 0) _arrNoFiles.Add(sNoFile);
        }
        /// <summary>
        /// Noファイル群の設定
        /// </summary>
        /// <param name="arrNoFile"></param>
        public void setNoFileList(string[] arrNoFile) {
            // Null empties the list, while a non-null array is merged into the existing entries
            // without clearing them. For example, {a} plus {a, b} gives {a, b}.
            if (arrNoFile == null) {
                _arrNoFiles.Clear();
                return;
            }
            foreach (string sNoFile in arrNoFile) {
                setNoFile(sNoFile);
            }
        }

        /// <summary>
        /// ファイルのクリア
        /// </summary>
        public void clearFile(){
            // The average record is left as it is, so getAverageCh can still use it after the
            // files are cleared.
            _arrFiles = null;
            _arrNoFiles.Clear();
            _arrChInfo = null;
        }

        #endregion

        #region "単体取得系"

        /// <summary>
        /// カテゴリ文字列の取得
        /// </summary>
        /// <returns></returns>
        public string getCategoryStr(bool bLower, bool bOmit){
            // None, and any value not listed below, give "---". Listed values use the enum name,
            // bOmit shortens three of them, and bLower lowercases last. For example, Background
            // gives "Back" with bOmit and "back" with both flags set.
            string sResult = DEF_STR;
            switch (this.Category){
                case emFileCategory.None:
                    break;
                case emFileCategory.Dark:
                case emFileCategory.Air:
                case emFileCategory.Cell:
                case emFileCategory.Water:
                case emFileCategory.Background:
                case emFileCategory.Sample:
                case emFileCategory.Gc:
                    sResult = Category.ToString();
                    if (bOmit){
                        switch (this.Category) {
                            case emFileCategory.Background: sResult = "Back" ; break;
                            case emFileCategory.Sample    : sResult = "Samp" ; break;
                            case emFileCategory.Gc : sResult = "GC" ; break;
                        }
                    }
                    if (bLower)sResult = sResult.ToLower();
                    break;
            }
            return sResult;
        }

        /// <summary>
        /// ID文字列の取得
        /// </summary>
        /// <param name="bLower"></param>
        /// <returns></returns>
        public string getIdAlphabetStr(bool bLower = false) {
            // An empty or non-numeric Id gives "---". Id "03" parses to 3, which is handed to
            // sImgCommon.getIdAlphabetStr.
            string sResult = DEF_STR;
            if (this.Id.Length <= 0) return sResult;

            int iVal = 0;
            if (!int.TryParse(this.Id, out iVal)) return sResult;

            sResult = sImgCommon.getIdAlphabetStr(iVal, bLower);
            return sResult;
        }

        /// <summary>
        /// Average情報登録
        /// </summary>
        /// <param name="cCh"></param>
        public void setChAveInfo(clsCounterCh cCh) {
            // Stores a copy, so later changes to cCh do not reach this category. A null cCh gives
            // an empty record, which getAverageCh treats as no average.
            _cChAve = new clsCounterCh(cCh);
        }


        /// <summary>
        /// ファイル毎のCount登録
        /// </summary>
        /// <param name="arrCh"></param>
        public void setChInfo(string sFile, stChCount[] arrCh) {

            //RemoveIndexの取得
            int iRemoveIndex = -1;
            // Looks for an existing record with the same file name, using an exact, case-sensitive
            // match.
            if (_arrChInfo == null) {
                _arrChInfo = new List<clsCounterCh>();
            }else {
                for (int i = 0; i < _arrChInfo.Count; i++) {
                    if (sFile.Equals(_arrChInfo[i].File)) {
                        iRemoveIndex = i;
                        break;
                    }
                }
            }

            clsCounterCh cCh = new clsCounterCh(sFile, arrCh);
            // A new file is appended, while a known file's record is replaced at the same index so
            // the list order stays as it was.
            if (iRemoveIndex < 0) {
                _arrChInfo.Add(cCh);
            }else {
                _arrChInfo.RemoveAt(iRemoveIndex);
                _arrChInfo.Insert(iRemoveIndex, cCh);
            }
        }
        /// <summary>
        /// average.csvのCount登録
        /// </summary>
        /// <param name="arrCh"></param>
        public void setAverageChInfo(stChCount[] arrCh) {
            // The record is labelled "Average". A null arrCh gives an empty record, which
            // getAverageCh treats as no average.
            _cChAve = new clsCounterCh("Average", arrCh);
        }


        /// <summary>
        /// CH情報の取得
        /// </summary>
        /// <param name="sFile"></param>
        public clsCounterCh getChInfo(string sFile) {
            // Returns a copy of the matching record, or null when no record has that file name or
            // the list is null.
            clsCounterCh cResult = null;

            if (_arrChInfo != null) {
                for (int i = 0; i < _arrChInfo.Count; i++) {
                    if (sFile.Equals(_arrChInfo[i].File)) {
                        cResult = new clsCounterCh(_arrChInfo[i]);
                        break;
                    }
                }
            }
            return cResult;
        }

        /// <summary>
        /// CH情報の取得
        /// </summary>
        /// <param name="iIndex"></param>
        public clsCounterCh getChInfo(int iIndex) {
            // When the list is null this gives an empty record. Otherwise iIndex must lie between
            // 0 and CountCh-1, or the list indexer throws.
            clsCounterCh cResult = new clsCounterCh();

            if (_arrChInfo != null) {
                cResult = new clsCounterCh(_arrChInfo[iIndex]);
            }
            return cResult;
        }

        /// <summary>
        /// 平均を取得（dI1/dI0を想定）
        /// </summary>
        /// <param name="iCol0Index">カウンター0の列番号</param>
        /// <param name="iCol1Index">カウンター１の列番号</param>
        /// <param name="cDark"></param>
        /// <returns></returns>
        public double getAverageCh(clsCategoryDataInfo cDark, int iCol0Index, int iCol1Index) {

            // Both column arguments are positions in each record's channel list, not names.
            // getCh(int) returns a zero count for an out-of-range position.
            double dResult = 0;

            //ダーク時のI0、I1
            //I0,I1補正のため入力が無い場合は0
            double dDarkI0  = 0;
            double dDarkI1  = 0;
            // Without a dark category both dark values stay 0, so nothing is subtracted.
            if (cDark != null) {
                dDarkI0 = cDark.ChAve.getCh(iCol0Index).dCh;
                dDarkI1 = cDark.ChAve.getCh(iCol1Index).dCh;
            }

            double dSum = 0;
            clsCounterCh cCh = null;
//Average値の取得
            //Averageファイル情報の取得
            dSum = 0;
            // _cChAve is never null (field initialiser, setFile), so an average with no channels
            // counts as none and the per-file counts are averaged instead.
            if (_cChAve != null && _cChAve.ChCount > 0) {
                // For example, an average I0 of 1000 and I1 of 500, with dark values 100 and 50,
                // give (500-50)/(1000-100) = 0.5.
                double dI0 = _cChAve.getCh(iCol0Index).dCh - dDarkI0;
                double dI1 = _cChAve.getCh(iCol1Index).dCh - dDarkI1;
                dResult = (dI1 / dI0);
            }else {//Averageがない場合は強度算定
                // Walks the file list in order and looks up each file's record by name.
                if (this.CountCh > 0) {
                    for (int i = 0; i < _arrFiles.Length; i++) {
                        cCh = getChInfo(_arrFiles[i]);
                        if (cCh != null) {
                            double dI0 = cCh.getCh(iCol0Index).dCh - dDarkI0;
                            double dI1 = cCh.getCh(iCol1Index).dCh - dDarkI1;
                            dSum += (dI1 / dI0);
                        }
                    }
                    // The sum is divided by FileCount. A file with no registered record adds
                    // nothing to the sum but still counts in the divisor. Two files with ratios
                    // 0.4 and 0.6 give 0.5, and a sum of 0 leaves the result at 0.
                    if (dSum != 0) dResult = dSum / _arrFiles.Length;
                }
            }
            return dResult;
        }
        #endregion
    }
}

/*
 * Keeps the settings and working state of an image averaging run and turns them into work lists,
 * image sums and pixel masks. makeArrProcessUnit reads the image files under FILE_PATH into
 * ARR_ALL_FILE, filters them by prefix and fills ARR_PROCESS_UNIT_ALL with per-file and averaged
 * units through getPrcIndividual and getPrcAverage, whose output names come from makeSaveFileName.
 * loadImgData reads a group of image files with the reader chosen by the first file's extension,
 * optionally scales each by getNormlizeFactor, and adds them into one accumulated image. The mask
 * methods fill MASK_DATA from a file after initMaskData allocates it, or build a separate mask
 * from thresholds on the first image of CLS_IMG_OPE. Many methods report failure by returning
 * false and leaving the message in ERR_MSG, which getErrMsg returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// 設定情報保持のクラス
    /// </summary>
    public class clsSetup : ICloneable
    {
        /// <summary>
        /// Separates the entries on one mask file line; setMaskDataLine then splits each entry on a
        /// space into x and y, so a line "3 4&lt;TAB&gt;5 6" marks the points (3,4) and (5,6).
        /// </summary>
        private const char IMG_MASK_SPLIT = '\t';
        /// <summary>
        /// Placeholder shown as combo box text after the fill methods clear it, and added as the
        /// first item by cmbCol_SetItem when bDefAdd is true.
        /// </summary>
        private const string DEF_STR = "---";
        private const string SUBTRACT_FILE_EXTENSION = "_sub.dat";
        private const string SUBTRACT_OUTPUT_SPLIT = "\t";

        #region パブリック宣言

        #region プロパティ
        /// <summary>
        /// Exposes the constant suffix so callers read it without access to the private constant.
        /// </summary>
        public string SubtractFileExtension 
        {
            get
            {
                return SUBTRACT_FILE_EXTENSION;
            }
        }
        /// <summary>
        /// Read-only view of the mode; it changes only through setNormlizeMode or
        /// setNormlizeFactor.
        /// </summary>
        public int NORMLIZE_MODE
        {
            get
            {
                return _NormlizeMode;
            }
        }
        /// <summary>
        /// Read-only view of the factor that getNormlizeFactor returns in mode 2; only
        /// setNormlizeFactor assigns it.
        /// </summary>
        public double ENTER_NORMLIZE_FACTOR
        {
            get
            {
                return _EnterNormlizeFactor;
            }
        }

        #endregion
        #region 変数宣言

        /// <summary>
        /// 解析クラスの格納
        /// </summary>
        public clsImgAggrPrj.clsImgAggr CLS_IMG_OPE;
        /// <summary>
        /// マスクイメージ格納配列
        /// </summary>
        public bool[,] MASK_DATA;
        /// <summary>
        /// 設定クラスの格納
        /// </summary>
        public clsImgAggrPrj.clsConfigProcess CLS_CONF_PRC = new clsImgAggrPrj.clsConfigProcess();
        /// <summary>
        /// Created a Aggregate Process List.
        /// </summary>
        public List<stAveragingProcess> ARR_PROCESS_UNIT_ALL = new List<stAveragingProcess>();
        /// <summary>
        /// Replaced by makeArrProcessUnit only when dark subtraction is on; otherwise it keeps
        /// whatever it held before. It is kept apart from ARR_PROCESS_UNIT_ALL and is never added
        /// to that list.
        /// </summary>
        public stAveragingProcess DARK_UNIT = new stAveragingProcess();
        /// <summary>
        /// オートランにかける場合の有効を表示
        /// </summary>
        public bool AUTORUN_PRC_FLG;
        /// <summary>
        /// オートラン処理開始
        /// </summary>
        public bool AUTORUN_ON;
        /// <summary>
        /// オートラン開始時に、指定したフォルダで既にオートラン処理済みのファイルを格納
        /// </summary>
        public List<string> AUTORUN_PRCED_FILE = new List<string>();
        /// <summary>
        /// Dark等の引算をしている場合にその平均値の格納
        /// </summary>
        public double ABS_AVE_VALUE;
        /// <summary>
        /// 暗電流比較でNoStadardFileが検出された場合に格納する
        /// </summary>
        public List<string> ARR_NO_STANDARD_INFO;
        /// <summary>
        /// 規格化モード格納
        /// 1 カウント値で規格化及びその他
        /// 2 ファクターを入力して規格化
        /// </summary>
        private int _NormlizeMode = 1;
        /// <summary>
        /// Returned as-is by getNormlizeFactor in mode 2; it stays 0.0 until setNormlizeFactor is
        /// called.
        /// </summary>
        private double _EnterNormlizeFactor;
        /// <summary>
        /// 保存時の拡張子格納
        /// </summary>
        public string[] SAVE_FILE_EXTENSION = { ".dat" };
        /// <summary>
        /// SAVE_FILE_EXTENSION の番号
        /// </summary>
        public enum emSETUP_SAVE_FILE { PLOT_FILE = 0 }
        /// <summary>
        /// 選択したフォルダのフルパス情報格納
        /// </summary>
        public string FILE_PATH = "";
        /// <summary>
        /// 対象拡張子の全ファイルを格納
        /// </summary>
        public List<string> ARR_ALL_FILE = new List<string>();
        /// <summary>
        /// クロススキャンの座標格納
        /// </summary>
        public ArrayList ARR_COORDINATE;
        /// <summary>
        /// エラーメッセージ格納
        /// </summary>
        public string ERR_MSG = "";



        #endregion
        #region クラス

        /// <summary>
        /// Leaves CLS_IMG_OPE, MASK_DATA, ARR_NO_STANDARD_INFO and ARR_COORDINATE null; they must
        /// be assigned before the methods that read them are used.
        /// </summary>
        public clsSetup()
        {

        }
        ~clsSetup()
        {
            CLS_IMG_OPE = null;
            CLS_CONF_PRC = null;
        }
        /// <summary>
        /// Cloneメソッド(IClonable)ディープコピー
        /// </summary>
        /// <returns>ディープコピーしたインスタンス(clsSetup)</returns>
        public clsSetup Clone()
        {
            // CLS_IMG_OPE must be set before cloning, since its Clone is called without the null
            // check that guards the mask and the optional lists.
            clsSetup clone = new clsSetup();
            clone.CLS_IMG_OPE = this.CLS_IMG_OPE.Clone();
            if (null != this.MASK_DATA)
            {
                // Array Clone makes a new array holding the same bool values, so editing the
                // copy's mask leaves the original's mask unchanged.
                clone.MASK_DATA = (bool[,])this.MASK_DATA.Clone();
            }
            clone.CLS_CONF_PRC = this.CLS_CONF_PRC.Clone();
            if (null != this.ARR_PROCESS_UNIT_ALL)
            {
                // The copy gets its own list built from the same elements, so adding or removing
                // units in one instance does not change the other's list.
                clone.ARR_PROCESS_UNIT_ALL = new List<stAveragingProcess>(this.ARR_PROCESS_UNIT_ALL);
            }
            if (null != this.ARR_NO_STANDARD_INFO)
            {
                clone.ARR_NO_STANDARD_INFO = new List<string>(this.ARR_NO_STANDARD_INFO);
            }
            if (null != this.ARR_COORDINATE)
            {
                clone.ARR_COORDINATE = new ArrayList(this.ARR_COORDINATE);
            }
            // The array itself is assigned, not copied, so both instances share it and changing an
            // element in one shows in the other.
            clone.SAVE_FILE_EXTENSION = this.SAVE_FILE_EXTENSION;
            clone.FILE_PATH = this.FILE_PATH;
            if (null != this.ARR_ALL_FILE)
            {
                clone.ARR_ALL_FILE = new List<string>(this.ARR_ALL_FILE);
            }
            clone.ERR_MSG = this.ERR_MSG;
            clone._NormlizeMode = this._NormlizeMode;
            clone._EnterNormlizeFactor = this._EnterNormlizeFactor;
            clone.DARK_UNIT = this.DARK_UNIT;
            clone.AUTORUN_PRC_FLG = this.AUTORUN_PRC_FLG;
            clone.AUTORUN_ON = this.AUTORUN_ON;
            if (null != this.AUTORUN_PRCED_FILE)
            {
                clone.AUTORUN_PRCED_FILE = new List<string>(this.AUTORUN_PRCED_FILE);
            }
            return clone;
        }
        /// <summary>
        /// Cloneメソッド(IClonable)ディープコピー
        /// </summary>
        /// <returns>ディープコピーしたインスタンス</returns>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
        /// <summary>
        /// Getメソッド
        /// </summary>
        /// <returns>ERR_MSGプロパティ</returns>
        public string getErrMsg()
        {
            return ERR_MSG;
        }
        /// <summary>
        /// 保存処理時に使用するファイル名を作成
        /// </summary>
        /// <param name="arrFile">製作ファイルリストが格納された構造体.fileListプロパティを渡す</param>
        /// <returns>保存ファイル名（拡張子付き）</returns>
        public string makeSaveFileName(List<string> arrFile)
        {
            // Output name is built from the first and last entries only; with file names "a_01"
            // and "a_05" the file part is "a_01-a_05.dat", and a single entry gives "a_01.dat"
            // with no dash. The list must hold at least one entry, since arrFile[0] is read
            // unconditionally.
            string path = clsImgAggrPrj.clsCommonUtil.chkPathEnd(this.CLS_CONF_PRC.CONFIG_INFO.OutputFolder);
            string file = clsImgAggrPrj.clsCommonUtil.getFileNameWithoutExtension(arrFile[0].ToString());
            if (arrFile.Count > 1)
            {
                file += "-" + clsImgAggrPrj.clsCommonUtil.getFileNameWithoutExtension(arrFile[arrFile.Count - 1].ToString());
            }
            file += this.SAVE_FILE_EXTENSION[0];
            return path + file;
        }
        /// <summary>
        /// 保存処理時に使用するファイル名を作成
        /// </summary>
        /// <param name="_file">作成する製作ファイル</param>
        /// <returns>保存ファイル名（拡張子付き）</returns>
        public string makeSaveFileName(string _file)
        {
            // The given name is used exactly as passed, with no extension stripped, so "s_01"
            // becomes the output folder path plus "s_01.dat".
            string path = clsImgAggrPrj.clsCommonUtil.chkPathEnd(this.CLS_CONF_PRC.CONFIG_INFO.OutputFolder);

            return path + _file + this.SAVE_FILE_EXTENSION[0];
        }
        /// <summary>
        /// Image上のマスク情報を返す
        /// </summary>
        /// <param name="x">ImageのX座標</param>
        /// <param name="y">ImageのY座標</param>
        /// <returns>trueのとき、マスクになっている位置</returns>
        public bool getMaskData(int x, int y)
        {
            // A null mask or out-of-range coordinates raise an exception that is caught here: the
            // message and the coordinates are shown to the user and false (not masked) is
            // returned.
            bool ret = false;
            try
            {
                ret = this.MASK_DATA[x, y];
            }
            catch (Exception e)
            {
                string str = e.Message + "\r\n";
                str += "x=" + x.ToString() + " y=" + y.ToString();
                clsImgAggrPrj.clsCommonUtil.showMsg(str);
            }
            return ret;             
        }

        /// <summary>
        /// 画像検出器名コンボボックスにリストを挿入
        /// </summary>
        /// <param name="cmb">挿入先</param>
        public void setDetectorNameCmbBox(System.Windows.Forms.ComboBox cmb)
        {
            // Items come from the configured file types in their stored order, so a selected index
            // matches the position in DETECTOR_INFO.FileType.
            clsImgAggrPrj.clsGuiUtil.BeginUpdate(cmb);
            cmb.Items.Clear();
            cmb.Text = DEF_STR;
            for (int i = 0; i < this.CLS_CONF_PRC.DETECTOR_INFO.FileType.Count; i++)
            {
                cmb.Items.Add(this.CLS_CONF_PRC.DETECTOR_INFO.FileType[i].Name);
            }
            clsImgAggrPrj.clsGuiUtil.EndUpdate(cmb);
        }
        /// <summary>
        /// 画像検出器タイプコンボボックスにリストを挿入
        /// </summary>
        /// <param name="cmb">挿入先</param>
        public void setDetectorModelCmbBox(System.Windows.Forms.ComboBox cmb, string sEqual, clsImgAggrPrj.emFileTypeSearch emSearch)
        {
            // The box is cleared before the file type lookup, so when no type matches sEqual it is
            // left empty showing only the placeholder text.
            cmb.Items.Clear();
            cmb.Text = DEF_STR;
            clsFileType obj = this.CLS_CONF_PRC.getFileType(sEqual, emSearch);
            if( null != obj ){
                clsGuiUtil.BeginUpdate(cmb);
                for (int i = 0; i < obj.DetectorType.Count; i++)
                {
                    clsDetectorType detectorType = obj.DetectorType[i];
                    // Each item reads as the type name plus its pixel dimensions, for example
                    // "Name (487x195)".
                    string str2 = " (" + detectorType.Width.ToString() + "x" + detectorType.Height.ToString() + ")";
                    string detectorTypeId = this.CLS_CONF_PRC.getDetectorTypeId(detectorType.Id);
                    // Types whose id maps to the custom code have no fixed size, so they are
                    // listed by name alone.
                    if (detectorTypeId.Equals(this.CLS_CONF_PRC.CODE_CUSTOM))
                    {
                        str2 = "";
                    }
                    string item = detectorType.Name + str2;
                    cmb.Items.Add(item);
                }
                clsGuiUtil.EndUpdate(cmb);
            }
        }
        /// <summary>
        /// 施設コンボボックスにリストを挿入
        /// </summary>
        /// <param name="cmb">挿入先</param>
        public void setFacilityCmbBox(System.Windows.Forms.ComboBox cmb)
        {
            clsImgAggrPrj.clsGuiUtil.BeginUpdate(cmb);
            cmb.Items.Clear();
            cmb.Text = DEF_STR;
            for (int i = 0; i < this.CLS_CONF_PRC.FACILITY_INFO.Facility.Count; i++)
            {
                cmb.Items.Add(this.CLS_CONF_PRC.FACILITY_INFO.Facility[i].Name);
            }
            clsImgAggrPrj.clsGuiUtil.EndUpdate(cmb);
        }
        /// <summary>
        /// カウンタ列コンボボックスにリストを挿入
        /// </summary>
        /// <param name="cmb">挿入先</param>
        /// <param name="sFacName">施設名称</param>
        /// <param name="bDefAdd">先頭に既定文字列を追加する場合は「true」</param>
        public void cmbCol_SetItem(System.Windows.Forms.ComboBox cmb, string sFacName, bool bDefAdd)
        {
            // With an empty facility name, or a name the configuration cannot resolve, the box
            // ends up holding only the optional placeholder item. Otherwise the counter names
            // follow CounterFile order, offset by one when bDefAdd adds the placeholder first.
            cmb.BeginUpdate();
            cmb.Items.Clear();
            if (bDefAdd)
            {
                cmb.Items.Add(DEF_STR);
            }
            if (sFacName.Length > 0)
            {
                clsFacility facility = null;
                bool b = this.CLS_CONF_PRC.getFacilityInfo(sFacName, clsImgAggrPrj.emFacilitySearch.bySelectName, ref facility);
                if (b)
                {
                    for (int i = 0; i < facility.CounterFile.Count; i++)
                    {
                        cmb.Items.Add(facility.CounterFile[i].Name);
                    }

                }
            }
            cmb.EndUpdate();
        }
        /// <summary>
        /// 検出器リストから画素サイズを取得する
        /// </summary>
        /// <param name="sFileTypeId">検出器タイプID</param>
        /// <param name="retFileTypeName">検出器名</param>
        /// <param name="retPxSize">画素サイズ</param>
        public void getDetectorName(string sFileTypeId, ref string retFileTypeName, ref string retPxSize)
        {
            // Both outputs are reset first, so an empty id gives two empty strings. A non-empty id
            // must exist in the configuration, because the lookup result is used without a null
            // check. Sizes use the "0.#####" format, so widths of 0.15 print as "(0.15 x 0.15
            // [mm/px])", with at most five decimals and trailing zeros dropped.
            retFileTypeName = "";
            retPxSize = "";
            if (sFileTypeId.Length > 0)
            {
                clsFileType obj = this.CLS_CONF_PRC.getFileType(sFileTypeId, clsImgAggrPrj.emFileTypeSearch.byTypeId);
                retFileTypeName = obj.Name;
                retPxSize = "(" + obj.PixWidth.ToString("0.#####") + " x " + obj.PixHeight.ToString("0.#####") + " [mm/px])";
            }
        }

        /// <summary>
        /// 検出器タイプを取得する
        /// </summary>
        /// <param name="sDetectorTypeId">検出器型式ID</param>
        /// <param name="lWidth">設定する幅</param>
        /// <param name="lHeight">設定する高さ</param>
        /// <returns>検出器型式(xxx[pt] x xxx[pt])</returns>
        public string getDetectorModel(string sDetectorTypeId, long lWidth, long lHeight)
        {
            string retDetectorType = "";
            if (sDetectorTypeId.Length > 0)
            {
                // The pixel size shown comes from the arguments, not from the detector type;
                // "Name" with 1024 by 512 gives "Name (1024 x 512 [px])". The id must exist, as
                // the lookup result is used without a null check.
                clsDetectorType obj = this.CLS_CONF_PRC.getDetectorType(sDetectorTypeId);
                retDetectorType = obj.Name;
                retDetectorType += " (" + lWidth.ToString() + " x " + lHeight.ToString() + " [px])";
            }
            return retDetectorType;
        }

        /// <summary>
        /// ファイル名を分解して検索に必要な情報を取得
        /// </summary>
        /// <param name="file">対象ファイル名</param>
        /// <param name="chkHead">取得ヘッダー文字列</param>
        /// <param name="cycle">取得ファイルナンバー</param>
        /// <param name="img">取得ファイル回数</param>
        /// <returns>成功時は「true」、失敗時は「false」</returns>
        public bool getImgNo(string file, ref string chkHead, ref string cycle, ref string img)
        {
            // chkHead is not reset here, so on failure it keeps the caller's value while cycle and
            // img come back empty. A name without underscores fails. "a_002" gives head "a", an
            // empty cycle and img "002"; "a_01_002" gives head "a", cycle "01" and img "002". All
            // parts stay strings with no numeric parsing.
            cycle = "";
            img = "";
            bool bret = false;
            string _file;
            //parentデイレクトリーを除く
            _file = clsCommonUtil.getFileNameWithoutExtension(file);
            string[] sArr = _file.Split('_');
            if (sArr.Length == 1)
            {
                return bret;
            }
            //ファイル名取得
            img = sArr[sArr.Length - 1];
            //ファイル番号取得
            if (sArr.Length > 2)
            {
                cycle = sArr[sArr.Length - 2];
            }
            //可変ヘッダー取得
            chkHead = sArr[0];
            if (sArr.Length > 3)
            {
                // Every part before the cycle number is joined into the head. For "a_b_c_01_002"
                // this gives head "a_b_c", cycle "01" and img "002".
                for (int i = 1; i < (sArr.Length - 2); i++)
                {
                    chkHead += "_" + sArr[i];
                }
            }
            bret = true;
            return bret;
        }
        /// <summary>
        /// 指定したファイル間のファイルを取得
        /// </summary>
        /// <param name="start">開始ファイル名</param>
        /// <param name="end">終了ファイル名</param>
        /// <param name="arrRet">取得された範囲の配列</param>
        /// <returns>成功時は「true」、失敗時は「false」</returns>
        public bool getTargetFile(string start, string end, ref ArrayList arrRet)
        {
            // The caller's list object is emptied and the caller's variable then set to null; it
            // is replaced by a new list only when at least one file is collected, so callers must
            // check for null even when true is returned. The ArrayList passed in must not be null,
            // since Clear runs before the try block.
            bool bRet = false;
            //配列初期化
            arrRet.Clear();
            //取得配列は、readonlyなので、内部で作ってからコピー
            ArrayList arrAry = new ArrayList();
            ERR_MSG = "";
            int iStart = -1;
            int iEnd = -1;
            arrRet = null;
            try
            {
                //開始ファイル終了ファイルを検索
                for (int i = 0; i < this.ARR_ALL_FILE.Count; i++)
                {
                    // Matching is exact string equality on the full entries of ARR_ALL_FILE. If a
                    // name appears more than once, a later occurrence seen before both names are
                    // found replaces the earlier index.
                    if (start.Equals(this.ARR_ALL_FILE[i]))
                    {
                        iStart = i;
                    }
                    if (end.Equals(this.ARR_ALL_FILE[i]))
                    {
                        iEnd = i;
                    }
                    if (iStart >= 0 && iEnd >= 0)
                    {
                        break;
                    }
                }
                if (iStart >= 0 || iEnd >= 0)
                {
                    // Collects the inclusive range by index: with ARR_ALL_FILE [a,b,c,d], start
                    // "b" and end "d" give [b,c,d].
                    for (int i = iStart; i <= iEnd; i++)
                    {
                        arrAry.Add(this.ARR_ALL_FILE[i]);
                    }
                }
                if (arrAry.Count > 0)
                {
                    arrRet = new System.Collections.ArrayList(arrAry);
                }
                // The result only reports that both names were found; it says nothing about
                // whether any files were collected.
                bRet = (iStart >= 0 && iEnd >= 0);
            }
            catch (Exception e)
            {
                this.ERR_MSG = e.Message;
            }
            return bRet;
        }
        /// <summary>
        /// 平均化処理単位のリストを作成する
        /// </summary>
        /// <param name="stAve">平均化処理の設定</param>
        /// <param name="cDark">Darkデータ</param>
        /// <param name="sPrefix">対象ファイルの接頭文字（カンマ区切り）</param>
        /// <returns>成功時は「true」、失敗時は「false」</returns>
        public bool makeArrProcessUnit(stAveragingInfo stAve, clsCategoryDataInfo cDark, string sPrefix = "")
        {
            // An empty prefix string means no filtering; "x,y" keeps files whose names match
            // either prefix through getFileListPrefix.
            string[] arrPrefix = null;
            if (sPrefix.Length > 0)
            {
                arrPrefix = sPrefix.Split(',');
            }
            bool bRet = false;
            // The list is cleared before any work, so a failure part way through leaves it partly
            // filled with the units built so far.
            this.ARR_PROCESS_UNIT_ALL.Clear();
            string sExt = this.CLS_CONF_PRC.CONFIG_INFO.ImgExtension;
            string[] arrExt = this.CLS_CONF_PRC.getImgExtension(sExt);
            string sErr = "";
            //対象拡張子の全ファイルを取得
            if (!clsCommonUtil.getFileList(this.FILE_PATH, arrExt, false, ref this.ARR_ALL_FILE, ref sErr))
            {
                return bRet;
            }
            List<string> arrTarget = new List<string>(this.ARR_ALL_FILE);
            if (null != arrPrefix)
            {
                arrTarget = new List<string>(clsCommonUtil.getFileListPrefix(arrTarget.ToArray(), arrPrefix));
            }
            //Darkの処理単位
            if (stAve.bSubtractDark)
            {
                // The dark unit copies the first cDark.FileCount names from cDark.Files, so Files
                // must hold at least that many entries.
                this.DARK_UNIT = new stAveragingProcess();
                this.DARK_UNIT.sProcessName = "Dark";
                this.DARK_UNIT.emUnit = emProcessUnit.AllAverage;
                this.DARK_UNIT.arrFile = new string[cDark.FileCount];
                System.Array.Copy(cDark.Files, this.DARK_UNIT.arrFile, cDark.FileCount);
            }
            //全ファイルの処理単位
            if (this.CLS_CONF_PRC.getPrcIndiv(stAve.iProcessAll) && arrTarget.Count > 0)
            {
                List<stAveragingProcess> arrIndiv = new List<stAveragingProcess>();
                if (!this.getPrcIndividual(arrTarget, ref arrIndiv))
                {
                    return bRet;
                }
                this.ARR_PROCESS_UNIT_ALL.AddRange(arrIndiv);
            }
            if (this.CLS_CONF_PRC.getPrcAverage(stAve.iProcessAll) && arrTarget.Count > 0)
            {
                stAveragingProcess cAve = new stAveragingProcess();
                if (!this.getPrcAverage(arrTarget, stAve.sPrcAllAveName, ref cAve))
                {
                    return bRet;
                }
                this.ARR_PROCESS_UNIT_ALL.Add(cAve);
            }
            //範囲指定ごとの処理単位
            for (int i = 0; i < this.CLS_CONF_PRC.CONFIG_INFO.Range.Count; i++)
            {
                clsRangeSpecification cRange = stAve.arrRange[i];
                List<string> arrRangeFile = new List<string>();
                for (int j = 0; j < cRange.RangeItem.Count; j++)
                {
                    // Range files are taken from the range items as listed; the prefix filter
                    // above is not applied to them.
                    arrRangeFile.Add(cRange.RangeItem[j].FileName);
                }
                if (this.CLS_CONF_PRC.getPrcIndiv(cRange.Process) && arrRangeFile.Count > 0)
                {
                    List<stAveragingProcess> arrIndiv = new List<stAveragingProcess>();
                    if (!this.getPrcIndividual(arrRangeFile, ref arrIndiv))
                    {
                        return bRet;
                    }
                    this.ARR_PROCESS_UNIT_ALL.AddRange(arrIndiv);
                }
                if (this.CLS_CONF_PRC.getPrcAverage(cRange.Process) && arrRangeFile.Count > 0)
                {
                    stAveragingProcess cAve = new stAveragingProcess();
                    if (!this.getPrcAverage(arrRangeFile, cRange.Name, ref cAve))
                    {
                        return bRet;
                    }
                    this.ARR_PROCESS_UNIT_ALL.Add(cAve);
                }
            }
            bRet = true;
            return bRet;
        }
        /// <summary>
        /// 画像を加算、Dark等の引算処理を行い、衝突技術を行った結果のクラスを返す
        /// </summary>
        /// <param name="arrFile">画像ファイルのパス・ファイル名の配列</param>
        /// <param name="bNormlize">衝突計数で規格化する場合は「true」</param>
        /// <param name="cCatAll">衝突計数データクラス</param>
        /// <param name="sUnitName">衝突計数データのユニット名　衝突計数データクラスを利用しない場合は空文字を設定</param>
        /// <param name="cDark">Darkイメージクラス　使用しない場合はnullを設定</param>
        /// <param name="iColIndex">規格化に使う衝突計数値の行番号（0始まり）</param>
        /// <param name="dMultiplier">周期回数</param>
        /// <param name="dDarkFactor">非負問題対策の機械的Darkとの差分の係数</param>
        /// <param name="dSampleThickness">サンプルの厚さ</param>
        /// <param name="retImgAggr">衝突技術を得たクラスが返ってくる</param>
        /// <param name="retSample">画像ファイルデータを格納したクラスの配列が返ってくる</param>
        /// <param name="tsProgress">グラフプログレスバーを表示する場合は指定．非表示の場合はnull.</param>
        /// <returns>成功時は「true」、失敗時は「false」</returns>
        public bool loadImgData(string[] arrFile, bool bNormlize, clsCategoryDataAll cCatAll, string sUnitName, clsImgAggrPrj.clsImgData cDark, int iColIndex, double dMultiplier, double dDarkFactor, double dSampleThickness, ref clsImgAggrPrj.clsImgAggr retImgAggr, ref clsCategoryDataInfo[] retSample, ToolStripProgressBar tsProgress = null)
        {
            List<clsCategoryDataInfo> arrSample = new List<clsCategoryDataInfo>();
            if (null != retSample)
            {
                // A null retSample is treated as an empty sample list.
                arrSample = new List<clsCategoryDataInfo>(retSample);
            }
            clsCategoryDataInfo tmpDark = cCatAll.DarkData;
            bool bRet = false;
            // Both result fields are reset before the try block, so retImgAggr must not be null.
            retImgAggr.bMaskArr = null;
            retImgAggr.m_ImgData = null;

            clsImgAggrPrj.clsImgAggr cImgAve = null;
            clsImgAggrPrj.clsPilatusTif cPilatusAve=null;
            clsImgAggrPrj.clsPilatusTif cPilatus=null;
            clsImgAggrPrj.clsPilatusCbf cPilatusCbfAve = null;
            clsImgAggrPrj.clsPilatusCbf cPilatusCbf = null;
            clsImgAggrPrj.clsRaxisImg cRaxisAve = null;
            clsImgAggrPrj.clsRaxisImg cRaxis = null;
            try
            {
                retImgAggr.m_ImgData = new List<clsImgData>();
                //平均化処理用の配列初期化
                retImgAggr.m_ImgData.Clear();
                cImgAve = new clsImgAggrPrj.clsImgAggr(null, false, null);

                double dFactor;

                //規格化オンなら
                if (bNormlize)
                {
                    //カウント値データを読込
                    for (int i = 0; i < arrSample.Count; i++)
                    {
                        // Each sample is replaced at the same index by the object setChCount
                        // returns, so the list order is kept. The replacement is named after its
                        // only file, or "Average" when it covers several files;
                        // getCategorySampleToUnit later matches image file names against these
                        // names.
                        clsCategoryDataInfo tmp = cCatAll.setChCount(arrSample[i]);
                        string co = "";

                        // ディレクトリの各ファイルを規格化するか、
                        // 指定されたファイル（カテゴリファイル？）を規格化するか
                        if (arrSample[i].FileCount == 1)
                        {
                            co = clsCommonUtil.getFileNameWithoutExtension(arrSample[i].Files[0]);
                        }
                        else
                        {
                            co = "Average";
                        }
                        tmp.UnitName = co;
                        arrSample.RemoveAt(i);
                        arrSample.Insert(i, tmp);
                    }
                }

                clsCategoryDataInfo tmpSample = null;
                // The reader type is chosen from the first file alone, so every file in arrFile
                // must share that format. The extension is compared by exact string equality, and
                // any other extension adds nothing to m_ImgData yet still ends with true.
                string fileExt = clsCommonUtil.getFileExtension(arrFile[0]);

                if (fileExt.Equals(".tif"))
                {
                    cPilatusAve = new clsPilatusTif();
                    for (int i = 0; i < arrFile.Length; i++)
                    {
                        string tmpStr = clsCommonUtil.getFileNameWithoutExtension(arrFile[i]);
                        // Looks up the sample whose unit name or one of whose file names equals
                        // this image's name without extension; normalization fails with false when
                        // none matches.
                        tmpSample = this.getCategorySampleToUnit(arrSample.ToArray(), tmpStr);

                        // Each per-file reader is disposed at the end of its iteration, after its
                        // data has been added to the accumulator.
                        using (cPilatus = new clsPilatusTif())
                        {
                            //画像情報ファイル読込
                            if (!cPilatus.setImageFile(arrFile[i]))
                            {
                                return bRet;
                            };

                            if (bNormlize)
                            {
                                if (null == tmpSample)
                                {
                                    return bRet;
                                }
                                string sFileName = clsCommonUtil.getFileName(arrFile[i]);
                                // The factor is computed for each file from its own sample's
                                // counts, so files in one group can be scaled differently before
                                // they are summed.
                                dFactor = getNormlizeFactor(tmpSample, iColIndex, dMultiplier, dSampleThickness);
                                if (!cPilatus.adjustStdData(cDark, dFactor))
                                {
                                    return bRet;
                                }
                            }
                            //画像情報構造体加算処理
                            if (!cPilatusAve.sumImgData(cPilatus))
                            {
                                this.ERR_MSG = cPilatusAve.ErrMsg;
                                return bRet;
                            }
                        }
                    }
                    // A single accumulated image holding the data of every file in arrFile is the
                    // only entry added.
                    retImgAggr.m_ImgData.Add(cPilatusAve);
                }
                else if (fileExt.Equals(".stl"))
                {
                    // ".stl" and ".osc" files both go through clsRaxisImg with the same steps as
                    // the other formats.
                    cRaxisAve = new clsImgAggrPrj.clsRaxisImg();
                    for (int i = 0; i < arrFile.Length; i++)
                    {
                        string tmpStr = clsCommonUtil.getFileNameWithoutExtension(arrFile[i]);
                        tmpSample = this.getCategorySampleToUnit(arrSample.ToArray(), tmpStr);

                        using (cRaxis = new clsRaxisImg())
                        {
                            //画像情報ファイル読込
                            if (!cRaxis.setImageFile(arrFile[i]))
                            {
                                return bRet;
                            };
                            if (bNormlize)
                            {
                                if (null == tmpSample)
                                {
                                    return bRet;
                                }
                                string sFileName = clsCommonUtil.getFileName(arrFile[i]);
                                dFactor = getNormlizeFactor(tmpSample, iColIndex, dMultiplier, dSampleThickness);
                                if (!cRaxis.adjustStdData(cDark, dFactor))
                                {
                                    return bRet;
                                }
                            }
                            //画像情報構造体加算処理
                            if (!cRaxisAve.sumImgData(cRaxis))
                            {
                                this.ERR_MSG = cRaxisAve.ErrMsg;
                                return bRet;
                            }
                        }
                    }
                    retImgAggr.m_ImgData.Add(cRaxisAve);
                }
                else if (fileExt.Equals(".osc"))
                {
                    cRaxisAve = new clsImgAggrPrj.clsRaxisImg();
                    for (int i = 0; i < arrFile.Length; i++)
                    {
                        string tmpStr = clsCommonUtil.getFileNameWithoutExtension(arrFile[i]);
                        tmpSample = this.getCategorySampleToUnit(arrSample.ToArray(), tmpStr);

                        using (cRaxis = new clsRaxisImg())
                        {
                            //画像情報ファイル読込
                            if (!cRaxis.setImageFile(arrFile[i]))
                            {
                                return bRet;
                            };
                            if (bNormlize)
                            {
                                if (null == tmpSample)
                                {
                                    return bRet;
                                }
                                string sFileName = clsCommonUtil.getFileName(arrFile[i]);
                                dFactor = getNormlizeFactor(tmpSample, iColIndex, dMultiplier, dSampleThickness);
                                if (!cRaxis.adjustStdData(cDark, dFactor))
                                {
                                    return bRet;
                                }
                            }
                            //画像情報構造体加算処理
                            if (!cRaxisAve.sumImgData(cRaxis))
                            {
                                this.ERR_MSG = cRaxisAve.ErrMsg;
                                return bRet;
                            }
                        }
                    }
                    retImgAggr.m_ImgData.Add(cRaxisAve);
                }
                else if (fileExt.Equals(".cbf"))
                {
                    // CBF files use clsPilatusCbf but otherwise follow the same read, optional
                    // adjust and sum steps.
                    cPilatusCbfAve = new clsPilatusCbf();
                    for (int i = 0; i < arrFile.Length; i++)
                    {
                        string tmpStr = clsCommonUtil.getFileNameWithoutExtension(arrFile[i]);
                        tmpSample = this.getCategorySampleToUnit(arrSample.ToArray(), tmpStr);

                        using (cPilatusCbf = new clsPilatusCbf())
                        {
                            //画像情報ファイル読込
                            if (!cPilatusCbf.setImageFile(arrFile[i]))
                            {
                                return bRet;
                            };
                            if (bNormlize)
                            {
                                if (null == tmpSample)
                                {
                                    return bRet;
                                }
                                string sFileName = clsCommonUtil.getFileName(arrFile[i]);
                                dFactor = getNormlizeFactor(tmpSample, iColIndex, dMultiplier, dSampleThickness);
                                if (!cPilatusCbf.adjustStdData(cDark, dFactor))
                                {
                                    return bRet;
                                }
                            }
                            //画像情報構造体加算処理
                            if (!cPilatusCbfAve.sumImgData(cPilatusCbf))
                            {
                                this.ERR_MSG = cPilatusCbfAve.ErrMsg;
                                return bRet;
                            }
                        }
                    }
                    retImgAggr.m_ImgData.Add(cPilatusCbfAve);
                }
                bRet = true;
            }
            catch (System.Exception e)
            {
                this.ERR_MSG = e.Message;
                System.Console.WriteLine(this.ERR_MSG);
            }
            if (null != cImgAve)
            {
                cImgAve.Dispose();
                cImgAve = null;
            }
            // Reached only after normal completion or a caught exception; an early return inside
            // the try leaves the caller's retSample as it was, without the renamed samples.
            retSample = arrSample.ToArray();
            return bRet;
        }
        /// <summary>
        /// マスクイメージIR生成で使うマスクファイルを読み込む
        /// </summary>
        /// <param name="file">マスクファイルのパス</param>
        /// <param name="width">用意した画像サイズ横幅</param>
        /// <param name="height">用意した画像サイズ高さ</param>
        /// <returns>成功時は「true」、失敗時は「false」</returns>
        public bool loadMaskData(string file, int width, int height)
        {
            bool bRet = false;
            string[] arrRet ; 
            string sErr ;
            arrRet = null;
            sErr = "";
            // Reports true whenever the file could be read; entries that fail to parse are
            // reported only through ERR_MSG by setMaskData. MASK_DATA must already be allocated by
            // initMaskData, and existing true points are kept, so the file adds to the current
            // mask.
            if (clsCommonUtil.getFileContents(file, ref arrRet, ref sErr))
            {
                System.Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "hh:mm:ss.fff") + " --> loadMaskData");
                var po = new System.Threading.Tasks.ParallelOptions();
                // Lines are processed on up to four threads; writes only ever set points to true,
                // so the order in which lines finish does not change the result.
                po.MaxDegreeOfParallelism = 4;
                System.Threading.Tasks.Parallel.ForEach(arrRet, po, sLine =>
                    {
                        // Lines starting with '#' are comments and skipped.
                        if (!System.Text.RegularExpressions.Regex.IsMatch(sLine, "^#"))
                        {
                            string[] arrItem = sLine.Split(IMG_MASK_SPLIT);
                            this.setMaskData(arrItem, width, height);
                        }
                    });
                System.Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "hh:mm:ss.fff") + " <-- loadMaskData");
                bRet = true;
            }
            else
            {
                this.ERR_MSG = sErr;
            }
            return bRet;
        }
        /// <summary>
        /// マスクイメージ作成時の判定
        /// </summary>
        /// <param name="x">イメージX座標</param>
        /// <param name="y">イメージY座標</param>
        /// <param name="dGreater">下限値checkbox checked value dGreater(value) : none =-999</param>
        /// <param name="dLess">上限値 checkbox checked value dLess(value) : none =-999</param>
        /// <param name="bIncludeZero">ineffective checkbox includeZero(value) checked:less limit  value is zero included (else is excluded)</param>
        /// <returns>成功時は「true」、失敗時は「false」</returns>
        private bool judgeMaskData(int x, int y, double dGreater, double dLess, bool bIncludeZero)
        {
            // Masks a point when its value on the first image is above dGreater or below dLess;
            // either bound is switched off by passing exactly -999. With dGreater 1000 and dLess
            // 0, a value of 1500 is masked, 500 is not, and 0 is masked only when bIncludeZero
            // makes the upper test inclusive.
            bool bRet = false;

            // The value comes from the first image held by CLS_IMG_OPE, which must hold at least
            // one image.
            double dVal = ((clsImgData)CLS_IMG_OPE.m_ImgData[0]).getImgData(x, y);
            //下限値
            if (!dGreater.Equals(-999))
            {
                if (dGreater < dVal)
                {
                    bRet = true;
                }
            }
            //上限値
            if (!dLess.Equals(-999))
            {
                if (true == bIncludeZero)
                {
                    if (dVal <= dLess)
                    {
                        bRet = true;
                    }
                }
                else
                {
                    if (dVal < dLess)
                    {
                        bRet = true;
                    }
                }
            }
            return bRet;

        }
        /// <summary>
        /// マスクイメージ作成
        /// </summary>
        /// <param name="less">上限値</param>
        /// <param name="greater">下限値</param>
        /// <param name="include0">上限値と等しい値もマスクする場合は「true」</param>
        /// <param name="retArr">マスクイメージ作成結果</param>
        /// <returns>成功時は「true」、失敗時は「false」</returns>
        public bool makeMaskData(double less, double greater, bool include0, ref bool[,] retArr)
        {
            bool bRet = false;
            bool[,] arrRet = null;

            try
            {
                // The mask is sized [width, height] and indexed [x, y], matching MASK_DATA. Each
                // parallel task fills one row y, so no two tasks write the same element.
                int iLoop = (int)((clsImgData)CLS_IMG_OPE.m_ImgData[0]).Height;
                int iOpen = (int)((clsImgData)CLS_IMG_OPE.m_ImgData[0]).Width;

                arrRet = new bool[iOpen, iLoop];
                System.Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "hh:mm:ss.fff") + " --> makeMaskData");
                var po = new System.Threading.Tasks.ParallelOptions();
                po.MaxDegreeOfParallelism = 4;
                System.Threading.Tasks.Parallel.For(0, iLoop, po, i =>
                    {
                        for (int ii = 0; ii < iOpen; ii++)
                        {
                            arrRet[ii, i] = this.judgeMaskData(ii, i, greater, less, include0);
                        }
                    });

                // The result goes only to retArr; MASK_DATA is not touched. On an exception retArr
                // keeps its previous value and ERR_MSG gets the message.
                retArr = arrRet.Clone() as bool[,];
                System.Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "hh:mm:ss.fff") + " <-- makeMaskData");
                bRet = true;
            }
            catch (System.Exception e)
            {
                this.ERR_MSG = e.Message;
            }
            return bRet;
        }
        /// <summary>
        /// マスクADD
        /// </summary>
        /// <param name="width">画像の横幅</param>
        /// <param name="height">画像の高さ</param>
        public void initMaskData(int width, int height)
        {
            // Replaces any previous mask with a new all-false array of the given size;
            // loadMaskData then only sets points to true.
            MASK_DATA = new bool[width, height];
            for (int i = 0; i < height; i++)
            {
                for (int ii = 0; ii < width; ii++)
                {
                    MASK_DATA[ii, i] = false;
                }
            }
        }
        /// <summary>
        /// An entry must be "x y" with one space: "10 20" on a 100 by 100 image sets
        /// MASK_DATA[10,20], "150 20" is ignored as out of range, and "10  20" or "10" throws
        /// because the second part is empty or missing.
        /// </summary>
        private void setMaskDataLine(string sLine, int iMaxWidth, int iMaxHeight)
        {
            int width = 0;
            int height = 0;
            string[] arrRet = sLine.Split(' ');
            width = int.Parse(arrRet[0]);
            height = int.Parse(arrRet[1]);
            if (0 <= width && width < iMaxWidth && 0 <= height && height < iMaxHeight)
            {
                this.MASK_DATA[width, height] = true;
            }


        }
        /// <summary>
        /// マスクイメージ値の追加登録
        /// </summary>
        /// <param name="maskArr">設定済みの配列</param>
        /// <param name="width">用意した画像サイズ横幅</param>
        /// <param name="height">用意した画像サイズ高さ</param>
        /// <returns>成功時は「true」、失敗時は「false」</returns>
        public bool setMaskData(string[] maskArr, int width, int height)
        {
            // The first entry that throws stops the line; entries before it remain set, those
            // after it are skipped, and the message goes to ERR_MSG.
            bool bRet = false;

            try
            {
                for (int i = 0; i < maskArr.Length; i++)
                {
                    this.setMaskDataLine(maskArr[i], width, height);
                }

                bRet = true;
            }
            catch (System.Exception e)
            {
                this.ERR_MSG = e.Message;
            }
            return bRet;
        }
        /// <summary>
        /// 規格化の係数を返すメソッド
        /// </summary>
        /// <param name="cSample">厚さ・カウント値が格納された配列</param>
        /// <param name="iColIndex">規格化に使う衝突計数値の行番号（0始まり）</param>
        /// <param name="dMultiplier">周期回数</param>
        /// <param name="dSampleThickness">サンプルの厚さ</param>
        /// <returns>規格化の係数</returns>
        public double getNormlizeFactor(clsCategoryDataInfo cSample, int iColIndex, double dMultiplier, double dSampleThickness)
        {
            // Mode 1 multiplies the multiplier, the thickness and the dark-subtracted count of
            // channel iColIndex: 2 * 0.5 * 10000 gives 10000. Mode 2 returns the entered factor,
            // and any other mode returns 1.0. The sample must hold at least one file, since the
            // log line reads Files[0].
            double dFactor = 1.0;
            double dCount = 0.0;
            string dummy = "";

            if (1 == this._NormlizeMode)
            {
                dCount = cSample.ChAve.getCh(iColIndex).dChSubDark;
                //規格化
                dFactor = dMultiplier * dSampleThickness * dCount;
            }
            else if (2 == this._NormlizeMode)
            {
                dFactor = _EnterNormlizeFactor;
            }
            dummy = String.Format("getNormlizeFactor[{0}] NormMode: {1}\tChCnt: {2}\tReturn: {3}", cSample.Files[0], this._NormlizeMode, dCount, dFactor);
            System.Console.WriteLine(dummy);
            return dFactor;
        }
        /// <summary>
        /// 規格化の値を設定
        /// </summary>
        /// <param name="factor">規格化の係数</param>
        public void setNormlizeFactor(double factor)
        {
            // Setting a factor also switches to mode 2; calling setNormlizeMode(1) returns to
            // count-based factors.
            this._NormlizeMode = 2;
            this._EnterNormlizeFactor = factor;
        }
        /// <summary>
        /// 規格化のモードを設定する
        /// 1:カウント値で規格化 2:規格化値を直接入力 
        /// </summary>
        /// <param name="iMode">規格化モード</param>
        public void setNormlizeMode(int iMode)
        {
            this._NormlizeMode = iMode;
        }
        /// <summary>
        /// カウンタファイルにリストにあるMax列数を返す
        /// </summary>
        /// <returns>最大列番号（0始まり）</returns>
        private int getCounterMaxCol(clsFacility cFalicity)
        {
            // Returns the highest Col minus one, turning it into a zero-based index: columns 2, 5
            // and 3 give 4, and an empty counter list gives -1.
            int iMax = 0;
            for (int i = 0; i < cFalicity.CounterFile.Count; i++)
            {
                if (iMax < cFalicity.CounterFile[i].Col)
                {
                    iMax = cFalicity.CounterFile[i].Col;
                }
            }
            return iMax - 1;
        }
        /// <summary>
        /// 平均化処理方法ごとの処理範囲生成（連続データの処理）
        /// </summary>
        /// <returns>成功時は「true」、失敗時は「false」</returns>
        public bool getPrcIndividual(List<string> arrFile, ref List<stAveragingProcess> retList)
        {
            // Builds one unit per file in arrFile order, each holding one full path and named with
            // the output path from makeSaveFileName.
            retList.Clear();
            string sUseFile = "";
            string path = clsCommonUtil.chkPathEnd(this.FILE_PATH);

            bool bRet = true;
            try
            {
                for (int i = 0; i < arrFile.Count; i++)
                {
                    List<string> arrWk = new List<string>();
                    stAveragingProcess cAve = new stAveragingProcess();
                    cAve.sProcessName = this.makeSaveFileName(clsCommonUtil.getFileNameWithoutExtension(arrFile[i]));
                    cAve.emUnit = emProcessUnit.Individual;

                    sUseFile = arrFile[i];
                    // A name with no directory separator is treated as relative and gets FILE_PATH
                    // prepended; a name that already contains a path is used as it is.
                    if (-1 == sUseFile.IndexOf(System.IO.Path.DirectorySeparatorChar))
                    {
                        sUseFile = path + sUseFile;
                    }

                    // During autorun, a file whose full path already appears in AUTORUN_PRCED_FILE
                    // gets no unit; the test is exact string equality on the path built above.
                    if (this.AUTORUN_ON)
                    {
                        int iIndex = this.AUTORUN_PRCED_FILE.IndexOf(sUseFile);
                        if (-1 < iIndex)
                        {
                            sUseFile = "";
                        }
                    }
                    if (0 < sUseFile.Length)
                    {
                        arrWk.Add(sUseFile);
                        cAve.arrFile = new string[arrWk.Count];
                        Array.Copy(arrWk.ToArray(), cAve.arrFile, arrWk.Count);
                        retList.Add(cAve);
                    }
                }

            }
            catch (System.Exception e)
            {
                this.ERR_MSG = e.Message;
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// 平均化処理方法ごとの処理範囲生成
        /// </summary>
        /// <param name="arrFile">ファイルリスト配列</param>
        /// <param name="name">名称</param>
        /// <param name="retAve">返り値格納変数</param>
        /// <returns>成功時は「true」、失敗時は「false」</returns>
        public bool getPrcAverage(List<string> arrFile, string name, ref stAveragingProcess retAve)
        {
            // All files go into one unit, and unlike getPrcIndividual there is no autorun
            // filtering. An empty list still succeeds with an empty file array.
            string sUseFile = "";
            string path = clsCommonUtil.chkPathEnd(this.FILE_PATH);

            bool bRet = true;
            try
            {
                List<string> arrWk = new List<string>();
                retAve = new stAveragingProcess();
                retAve.sProcessName = this.makeSaveFileName(name);
                retAve.emUnit = emProcessUnit.AllAverage;

                for (int i = 0; i < arrFile.Count; i++)
                {
                    sUseFile = arrFile[i];
                    if (-1 == sUseFile.IndexOf(System.IO.Path.DirectorySeparatorChar))
                    {
                        sUseFile = path + sUseFile;
                    }

                    arrWk.Add(sUseFile);
                }
                retAve.arrFile = new string[arrWk.Count];
                System.Array.Copy(arrWk.ToArray(), retAve.arrFile, arrWk.Count);
            }
            catch (System.Exception e)
            {
                this.ERR_MSG = e.Message;
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// 指定したユニット名のユニット構造体を取得する
        /// </summary>
        /// <param name="arrSample">検索対象の配列</param>
        /// <param name="sUnit">ユニット名</param>
        private clsCategoryDataInfo getCategorySampleToUnit(clsCategoryDataInfo[] arrSample, string sUnit)
        {
            // Returns null when no sample matches, which loadImgData treats as a failure when
            // normalizing.
            clsCategoryDataInfo retWk = null;
            int index = IndexOfSampleToUnit(arrSample, sUnit);
            if (-1 < index)
            {
                retWk = arrSample[index];
            }
            return retWk;
        }
        /// <summary>
        /// A UnitName match ends the search at once; a file-name match records the index and moves
        /// on to the next sample, so a later sample that matches either way replaces it. A null
        /// array or no match gives -1.
        /// </summary>
        private int IndexOfSampleToUnit(clsCategoryDataInfo[] arrSample, string sUnit)
        {
            int retIndex = -1;
            if (null != arrSample)
            {
                for (int i = 0; i < arrSample.Length; i++)
                {
                    if (sUnit.Equals(arrSample[i].UnitName))
                    {
                        retIndex = i;
                        break;
                    }
                    for (int j = 0; j < arrSample[i].FileCount; j++)
                    {
                        if (sUnit.Equals(clsCommonUtil.getFileNameWithoutExtension(arrSample[i].Files[j])))
                        {
                            retIndex = i;
                            break;
                        }
                    }
                }
            }

            return retIndex;
        }
        #endregion
        #endregion
    }
}

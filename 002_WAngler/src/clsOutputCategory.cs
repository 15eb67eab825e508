/*
 * Keeps the aggregated result of each image category (Dark, Air, Cell, Background, Water, Gc,
 * Sample), along with transmittance values and the header text for the facility and the two
 * counter columns, so that derived writers can put them into a data file. Callers store a category
 * through setOutputCategoryResult and read it back through getOutputCategoryResult. Both methods
 * pick one of seven fields with a switch and build a new result from the field values.
 * getOutputCounterFileInfo reads a stored category through that getter and turns it into
 * '#'-prefixed header lines, using getCategoryString for the title. The shared state lives in
 * protected fields that subclasses read directly when they write their headers.
 */
namespace WAngler
{
    using System.Collections.Generic;
    using clsImgAggrPrj;

    public class clsOutputCategory : clsOutputBase
    {

        /// <summary>
        /// The transmittance values are plain settable numbers that nothing in this class computes,
        /// so derived writers print whatever the caller assigned before output.
        /// </summary>
        public double TransmittanceAir { get; set; }

        public double TransmittanceCell { get; set; }

        public double TransmittanceWater { get; set; }

        public double TransmittanceBackground { get; set; }

        public double TransmittanceSample { get; set; }

        public double TransmittanceGc { get; set; }

        /// <summary>
        /// Facility id and name, filled by setFacilityInfo; both start as empty strings.
        /// </summary>
        protected string m_sFacilityId = "";
        protected string m_sFacility = "";

        /// <summary>
        /// Id and label for the first counter column, the b0 == true branch of setColInfo; the
        /// m_sCol1 pair below holds the second column.
        /// </summary>
        protected string m_sCol0Id = "";
        protected string m_sCol0 = "";

        protected string m_sCol1Id = "";
        protected string m_sCol1 = "";

        // 各画像カテゴリの集計結果
        protected stCategoryOutputResult _stDark = new stCategoryOutputResult();
        /// <summary>
        /// Each category field starts as a default-constructed result, so a category that is never
        /// set still reads back with the defaults of stCategoryOutputResult.
        /// </summary>
        protected stCategoryOutputResult _stAir = new stCategoryOutputResult();
        protected stCategoryOutputResult _stCell = new stCategoryOutputResult();
        protected stCategoryOutputResult _stBack = new stCategoryOutputResult();
        protected stCategoryOutputResult _stWater = new stCategoryOutputResult();
        protected stCategoryOutputResult _stGc = new stCategoryOutputResult();
        protected stCategoryOutputResult _stSample = new stCategoryOutputResult();

        // 透過率計算における標準試料カテゴリ
        protected emFileCategory m_emTransmittanceStandardCategory = emFileCategory.Air;

        /// <summary>
        /// Only forwards the output type, application name and version to clsOutputBase; the
        /// category results, header fields and transmittances all keep their initial values.
        /// </summary>
        public clsOutputCategory(emOutputDataType emType, string sApplication, string sVersion)
            : base(emType, sApplication, sVersion)
        {
        }

        ~clsOutputCategory() { }


        // カテゴリー(画像グループ)集計結果(ヘッダ部)への情報セット
        public void setFacilityInfo(string sFacilityId, string sFacility)
        {
            // Overwrites both values on every call and stores them as given, with no checks.
            this.m_sFacilityId = sFacilityId;
            this.m_sFacility = sFacility;
        }

        /// <summary>
        /// b0 picks which counter column to fill: true writes the m_sCol0 pair and false writes the
        /// m_sCol1 pair, so setting both columns takes two calls; derived writers print m_sCol0 as
        /// the I0 counter and m_sCol1 as the I1 counter.
        /// </summary>
        public void setColInfo(bool b0, string sColId, string sCol)
        {
            if (b0)
            {
                this.m_sCol0Id = sColId;
                this.m_sCol0 = sCol;
            }
            else
            {
                this.m_sCol1Id = sColId;
                this.m_sCol1 = sCol;
            }
        }


        // カテゴリー(画像グループ)集計結果の取得
        public bool getOutputCategoryResult(emFileCategory emCat, ref stCategoryOutputResult retResult)
        {
            // bRet ends false only when emCat is none of the seven stored categories.
            bool bRet = false;

            // Resetting retResult first means an unmatched category hands back a newly constructed
            // default result rather than whatever the caller's ref argument held.
            retResult = new stCategoryOutputResult();

            switch (emCat)
            {
                case emFileCategory.Dark:
                    {
                        // The returned value is built from the stored field's six members through
                        // the constructor, so assigning a new value to the caller's variable later
                        // does not replace _stDark; the same pattern repeats for each category
                        // below.
                        retResult = new stCategoryOutputResult(this._stDark.emCat,
                                                                this._stDark.sCounterFile,
                                                                this._stDark.arrFiles,
                                                                this._stDark.dAverage,
                                                                this._stDark.dI0Average,
                                                                this._stDark.dI1Average);
                        bRet = true;
                    }
                    break;

                case emFileCategory.Air:
                    {
                        retResult = new stCategoryOutputResult(this._stAir.emCat,
                                                                this._stAir.sCounterFile,
                                                                this._stAir.arrFiles,
                                                                this._stAir.dAverage,
                                                                this._stAir.dI0Average,
                                                                this._stAir.dI1Average);
                        bRet = true;
                    }
                    break;

                case emFileCategory.Cell:
                    {
                        retResult = new stCategoryOutputResult(this._stCell.emCat,
                                                                this._stCell.sCounterFile,
                                                                this._stCell.arrFiles,
                                                                this._stCell.dAverage,
                                                                this._stCell.dI0Average,
                                                                this._stCell.dI1Average);
                        bRet = true;
                    }
                    break;

                case emFileCategory.Background:
                    {
                        retResult = new stCategoryOutputResult(this._stBack.emCat,
                                                                this._stBack.sCounterFile,
                                                                this._stBack.arrFiles,
                                                                this._stBack.dAverage,
                                                                this._stBack.dI0Average,
                                                                this._stBack.dI1Average);
                        bRet = true;
                    }
                    break;

                case emFileCategory.Water:
                    {
                        retResult = new stCategoryOutputResult(this._stWater.emCat,
                                                                this._stWater.sCounterFile,
                                                                this._stWater.arrFiles,
                                                                this._stWater.dAverage,
                                                                this._stWater.dI0Average,
                                                                this._stWater.dI1Average);
                        bRet = true;
                    }
                    break;

                case emFileCategory.Gc:
                    {
                        retResult = new stCategoryOutputResult(this._stGc.emCat,
                                                                this._stGc.sCounterFile,
                                                                this._stGc.arrFiles,
                                                                this._stGc.dAverage,
                                                                this._stGc.dI0Average,
                                                                this._stGc.dI1Average);
                        bRet = true;
                    }
                    break;

                case emFileCategory.Sample:
                    {
                        retResult = new stCategoryOutputResult(this._stSample.emCat,
                                                                this._stSample.sCounterFile,
                                                                this._stSample.arrFiles,
                                                                this._stSample.dAverage,
                                                                this._stSample.dI0Average,
                                                                this._stSample.dI1Average);
                        bRet = true;
                    }
                    break;

                // Categories outside the seven above land here and leave bRet false.
                default:
                    break;
            }

            return bRet;
        }

        // カテゴリー(画像グループ)集計結果のセット
        public void setOutputCategoryResult(emFileCategory emCat, stCategoryOutputResult stResult, int iIndex = 0)
        {
            // Stores stResult in the field that matches emCat by rebuilding it from its six
            // members. The stored emCat member comes from stResult, not from the emCat argument. A
            // second call for the same category replaces the earlier result.
            switch (emCat)
            {
                case emFileCategory.Dark:
                    {
                        this._stDark = new stCategoryOutputResult(stResult.emCat,
                                                                    stResult.sCounterFile,
                                                                    stResult.arrFiles,
                                                                    stResult.dAverage,
                                                                    stResult.dI0Average,
                                                                    stResult.dI1Average);
                    }
                    break;

                case emFileCategory.Air:
                    {
                        this._stAir = new stCategoryOutputResult(stResult.emCat,
                                                                    stResult.sCounterFile,
                                                                    stResult.arrFiles,
                                                                    stResult.dAverage,
                                                                    stResult.dI0Average,
                                                                    stResult.dI1Average);
                    }
                    break;

                case emFileCategory.Cell:
                    {
                        this._stCell = new stCategoryOutputResult(stResult.emCat,
                                                                    stResult.sCounterFile,
                                                                    stResult.arrFiles,
                                                                    stResult.dAverage,
                                                                    stResult.dI0Average,
                                                                    stResult.dI1Average);
                    }
                    break;

                case emFileCategory.Background:
                    {
                        this._stBack = new stCategoryOutputResult(stResult.emCat,
                                                                    stResult.sCounterFile,
                                                                    stResult.arrFiles,
                                                                    stResult.dAverage,
                                                                    stResult.dI0Average,
                                                                    stResult.dI1Average);
                    }
                    break;

                case emFileCategory.Water:
                    {
                        this._stWater = new stCategoryOutputResult(stResult.emCat,
                                                                    stResult.sCounterFile,
                                                                    stResult.arrFiles,
                                                                    stResult.dAverage,
                                                                    stResult.dI0Average,
                                                                    stResult.dI1Average);
                    }
                    break;

                case emFileCategory.Gc:
                    {
                        this._stGc = new stCategoryOutputResult(stResult.emCat,
                                                                    stResult.sCounterFile,
                                                                    stResult.arrFiles,
                                                                    stResult.dAverage,
                                                                    stResult.dI0Average,
                                                                    stResult.dI1Average);
                    }
                    break;

                case emFileCategory.Sample:
                    {
                        this._stSample = new stCategoryOutputResult(stResult.emCat,
                                                                    stResult.sCounterFile,
                                                                    stResult.arrFiles,
                                                                    stResult.dAverage,
                                                                    stResult.dI0Average,
                                                                    stResult.dI1Average);
                    }
                    break;

                // Any other category leaves every stored result unchanged.
                default:
                    break;
            }
        }


        // ファイルカテゴリの標準文字列取得
        protected string getCategoryString(emFileCategory emCat, bool bOmit)
        {
            // Builds the label used in output headers, by default the enum member name; for
            // example, emFileCategory.Water gives "Water", while Gc is written in capitals as
            // "GC".
            string sRet = "";

            if (emCat.Equals(emFileCategory.Gc))
            {
                sRet = "GC";
            }
            else
            {
                sRet = emCat.ToString();
            }

            // With bOmit the longer names are shortened: Background becomes "Back" and Sample
            // becomes "Samp", Gc stays "GC", and Dark, Air, Cell and Water keep their full names.
            if (bOmit)
            {
                switch (emCat)
                {
                    case emFileCategory.Background:
                        sRet = "Back";
                        break;
                    case emFileCategory.Sample:
                        sRet = "Samp";
                        break;
                    case emFileCategory.Gc:
                        sRet = "GC";
                        break;
                    default:
                        break;
                }
            }

            return sRet;
        }

        // カウンタファイル及び画像ファイルの出力文字列リスト取得
        protected string[] getOutputCounterFileInfo(emFileCategory emCat, int iIndex = 0)
        {
            // Returns the header block for one category; if emCat is not one of the seven stored
            // categories, the getter returns false and an empty array comes back, so the caller
            // adds no lines.
            List<string> arrLines = new List<string>();

            // カウンタファイル及びカウンタファイルに所属するすべての画像ファイルのリストを出力する。
            stCategoryOutputResult stCat = new stCategoryOutputResult();
            if (this.getOutputCategoryResult(emCat, ref stCat))
            {
                string sLine = "";
                string sCategory = this.getCategoryString(emCat, false);
                // bNoFile stays true when the counter file name is null or empty, and both cases
                // print "None".
                bool bNoFile = true;
                string sCounterFile = "";
                if(stCat.sCounterFile != null)
                {
                    sCounterFile = stCat.sCounterFile;
                    if(sCounterFile.Length != 0)
                    {
                        bNoFile = false;
                    }
                }
                if (bNoFile)
                {
                    // カウンタファイルが存在しない場合の対応（画像がひとつだけあるとき）
                    sCounterFile = "None";
                }

                // カウンタファイル
                sLine = "# " + sCategory;
                // Worked example: Air with an empty counter file and two image files yields "#
                // Air", "# Counter file: None", "# File ... " followed by the text of
                // clsCommonUtil.getFileNumStr(2), one "#  - " line per file, and "##".
                arrLines.Add(sLine);
                sLine = "# Counter file: " + sCounterFile;
                arrLines.Add(sLine);
                // The count line and the file list are skipped when arrFiles is null or empty, so
                // that block holds only the title, the counter file line and the closing "##".
                if (stCat.arrFiles != null && stCat.arrFiles.Length > 0)
                {
                    int iLength = stCat.arrFiles.Length;
                    string sNum = clsCommonUtil.getFileNumStr(iLength);
                    sLine = "# File ... " + sNum;
                    arrLines.Add(sLine);

                    for (int ii = 0; ii < iLength; ii++)
                    {
                        // 画像ファイル
                        sLine = "#  - " + stCat.arrFiles[ii];
                        arrLines.Add(sLine);
                    }
                }

                // Every block produced here ends with "##", which separates consecutive category
                // blocks when a caller appends several in a row.
                arrLines.Add("##");
            }

            return arrLines.ToArray();
        }

        /// <summary>
        /// Passes the enum's numeric value plus one to clsCommonUtil.getIdAlphabetStr, so a
        /// category whose underlying value is 0 is sent as 1; bLower is forwarded unchanged.
        /// </summary>
        private string getIdAlphabetStr(emFileCategory emCat, bool bLower)
        {
            int iSize = ((int)emCat) + 1;
            string sRet = clsCommonUtil.getIdAlphabetStr(iSize, bLower);
            return sRet;
        }

    }
}

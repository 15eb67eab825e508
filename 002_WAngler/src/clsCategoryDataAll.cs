/*
 * Holds four category slots (Dark, Air, Cell, Background), each a clsCategoryDataInfo with an
 * image file list, a counter file reference and per-file and averaged channel values. The slots
 * can be filled from configuration items and converted back into them. Counter files are loaded
 * against a facility, and dark-subtracted channel values and transmittance ratios are computed
 * from them. setFacility must come before setCounterFileInfo, which otherwise returns false.
 * setCounterFileInfo builds the counter file collection that setChCount searches. Dark is
 * recomputed first so that the other slots subtract its fresh averages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clsImgAggrPrj;

namespace WAngler
{
    public class clsCategoryDataAll : ICloneable
    {
        /// <summary>
        /// Text that getCategoryStr returns when the requested category has no slot.
        /// </summary>
        const string DEF_STR = "---";

        /// <summary>
        /// Collection built by setCounterFileInfo and null until then. getCounterFileInfo checks it
        /// for null, but setChCount searches it directly.
        /// </summary>
        clsCounterFiles m_cCounterFiles;
        emCategoryMode m_emMode;
        /// <summary>
        /// Starts as an empty string and is copied by Clone.
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// The four category slots. setCategoryDataInfo replaces a slot with a new object built
        /// from the one passed in, so a reference taken earlier from DarkData and the like no
        /// longer points at the stored slot after that.
        /// </summary>
        clsCategoryDataInfo _cDark;
        clsCategoryDataInfo _cAir;
        clsCategoryDataInfo _cCell;
        clsCategoryDataInfo _cBack;

        /// <summary>
        /// Holds the clone made by setFacility. Without it, setCounterFileInfo refuses to load and
        /// setChCount skips the channel calculation.
        /// </summary>
        clsImgAggrPrj.clsFacility m_cFacility;
        /// <summary>
        /// Set when a counter file fails to load and when setChCount finds no counter file. No
        /// method here resets it, so it can still hold a message from an earlier call.
        /// </summary>
        string m_sErrMsg = "";
        public string ErrMsg
        {
            get { return m_sErrMsg; }
        }

        /// <summary>
        /// Category whose ratio divides the target ratio in getTransmittance. It starts as Air and
        /// is changed only through setTransmittanceStandardCategory.
        /// </summary>
        emFileCategory m_emTransmittanceStandardCatagory = emFileCategory.Air;

        /// <summary>
        /// Each slot getter returns its field, or null when the field is null.
        /// </summary>
        public clsCategoryDataInfo DarkData
        {
            get
            {
                clsCategoryDataInfo cRes = null;
                if (_cDark != null)
                {
                    cRes = _cDark;
                }
                return cRes;
            }
        }
        public clsCategoryDataInfo AirData
        {
            get
            {
                clsCategoryDataInfo cRes = null;
                if (_cAir != null)
                {
                    cRes = _cAir;
                }
                return cRes;
            }
        }
        public clsCategoryDataInfo CellData
        {
            get
            {
                clsCategoryDataInfo cRes = null;
                if (_cCell != null)
                {
                    cRes = _cCell;
                }
                return cRes;
            }
        }
        public clsCategoryDataInfo BackgroundData
        {
            get
            {
                clsCategoryDataInfo cRes = null;
                if (_cBack != null)
                {
                    cRes = _cBack;
                }
                return cRes;
            }
        }

        /// <summary>
        /// Creates all four slots up front, so the getters and getCategoryDataInfo return non-null
        /// slots until a slot is replaced.
        /// </summary>
        public clsCategoryDataAll()
        {
            _cDark = new clsCategoryDataInfo(emFileCategory.Dark);
            _cAir = new clsCategoryDataInfo(emFileCategory.Air);
            _cCell = new clsCategoryDataInfo(emFileCategory.Cell);
            _cBack = new clsCategoryDataInfo(emFileCategory.Background);
            Date = "";
        }

        ~clsCategoryDataAll()
        {
            m_cCounterFiles = null;
            m_cFacility = null;

            _cDark = null;
            _cAir = null;
            _cCell = null;
            _cBack = null;

            GC.Collect();
        }

        #region "ICloneable Members"
        /// <summary>
        /// Each slot gets its own object through the copy constructor, and the counter files
        /// through their own Clone. m_cFacility is assigned by reference, so the clone and the
        /// original share one facility object.
        /// </summary>
        public clsCategoryDataAll Clone()
        {
            clsCategoryDataAll cClone = new clsCategoryDataAll();

            cClone.m_emTransmittanceStandardCatagory = this.m_emTransmittanceStandardCatagory;
            cClone.m_cFacility = this.m_cFacility;
            if(m_cCounterFiles != null)
            {
                cClone.m_cCounterFiles = this.m_cCounterFiles.Clone();
            }
            cClone.Date = this.Date;

            if(_cDark != null)
            {
                cClone._cDark = new clsCategoryDataInfo(_cDark);
            }
            if (_cAir != null)
            {
                cClone._cAir = new clsCategoryDataInfo(_cAir);
            }
            if (_cCell != null)
            {
                cClone._cCell = new clsCategoryDataInfo(_cCell);
            }
            if (_cBack != null)
            {
                cClone._cBack = new clsCategoryDataInfo(_cBack);
            }

            return cClone;
        }

        /// <summary>
        /// Explicit ICloneable implementation that forwards to the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
        #endregion

        /// <summary>
        /// Chooses which category's dark-subtracted ratio serves as the reference (denominator) in
        /// getTransmittance.
        /// </summary>
        public void setTransmittanceStandardCategory(emFileCategory emCat)
        {
            m_emTransmittanceStandardCatagory = emCat;
        }

        /// <summary>
        /// Returns null when no counter files are loaded or the collection is empty. Otherwise the
        /// search goes by number or by file name, as emSearch selects.
        /// </summary>
        public clsCounterFileInfo getCounterFileInfo(string sSearch, clsImgAggrPrj.emCounterFileSearch emSearch)
        {
            clsCounterFileInfo cRes = null;

            if (m_cCounterFiles != null && m_cCounterFiles.Count > 0)
            {
                cRes = m_cCounterFiles.getCounterFileInfo(sSearch, emSearch);
            }

            return cRes;
        }

        /// <returns>-1:error</returns>
        public double getTransmittance(clsCategoryDataInfo cCat, int iCol0Index, int iCol1Index)
        {
            // Each ratio is (col1 - dark col1) / (col0 - dark col0), and the result is the target
            // ratio divided by the standard ratio. Example: dark (100, 50), target (1100, 550)
            // gives 500/1000 = 0.5, and standard (2100, 2050) gives 2000/2000 = 1.0, so the result
            // is 0.5. The result stays -1 when there is no Dark slot or when either ratio fails
            // checkDoubleValueEnable.
            double dTransmittance = -1;

            // When the configured standard is not one of the four slot categories, this returns
            // null, dStdAve stays 0, and the result remains -1 unless checkDoubleValueEnable
            // accepts 0.
            clsCategoryDataInfo cStdCat = getCategoryDataInfo(m_emTransmittanceStandardCatagory);   //Default:Air
            clsCategoryDataInfo cDark = getCategoryDataInfo(emFileCategory.Dark);

            if (cDark != null)
            {
                // Get Dark data
                clsCounterCh cDarkCh = cDark.ChAve;

                double dStdSum = 0;
                double dStdAve = 0;
                double dAve = 0;

                clsCounterCh cStdCh = null;
                double dStandardNumerator = 0, dStandardDenominator = 0;
                double dDenominator;
                double dNumerator;

                // Calculate the average of the standard
                if (cStdCat != null)
                {
                    dStdSum = 0;
                    // Each standard file's own ratio is summed. Files whose channel info is null
                    // or empty are skipped, but the divisor below is still FileCount. Example:
                    // three files with ratios 1.0, 0.8 and one skipped give 1.8 / 3 = 0.6.
                    for (int i = 0; i < cStdCat.FileCount; i++)
                    {
                        cStdCh = cStdCat.getChInfo(cStdCat.Files[i]);
                        if (cStdCh != null && cStdCh.ChCount > 0)
                        {
                            dStandardNumerator = cStdCh.getCh(iCol0Index).dCh;
                            dStandardNumerator -= cDarkCh.getCh(iCol0Index).dCh;

                            dStandardDenominator = cStdCh.getCh(iCol1Index).dCh;
                            dStandardDenominator -= cDarkCh.getCh(iCol1Index).dCh;

                            dStdSum += dStandardDenominator / dStandardNumerator;
                        }
                    }
                    // When FileCount is 0, this divides 0.0 by 0 in double arithmetic and yields
                    // NaN rather than throwing. The validity check below then decides the outcome.
                    dStdAve = dStdSum / cStdCat.FileCount;
                }

                // Target Data
                if (cCat != null)
                {
                    // When the target has averaged channels, they give the ratio directly.
                    // Otherwise per-file ratios are averaged, in the same way as for the standard.
                    if (cCat.ChAve != null)
                    {
                        dNumerator = cCat.ChAve.getCh(iCol0Index).dCh;
                        dNumerator -= cDarkCh.getCh(iCol0Index).dCh;

                        dDenominator = cCat.ChAve.getCh(iCol1Index).dCh;
                        dDenominator -= cDarkCh.getCh(iCol1Index).dCh;

                        dAve = dDenominator / dNumerator;
                    }
                    else
                    {
                        dStdSum = 0;
                        for (int i = 0; i < cCat.FileCount; i++)
                        {
                            cStdCh = cCat.getChInfo(cCat.Files[i]);
                            if (cStdCh.ChCount > 0)
                            {
                                dNumerator = cStdCh.getCh(iCol0Index).dCh;
                                dNumerator -= cDarkCh.getCh(iCol0Index).dCh;

                                dDenominator = cStdCh.getCh(iCol1Index).dCh;
                                dDenominator -= cDarkCh.getCh(iCol1Index).dCh;

                                dStdSum += dDenominator / dNumerator;
                            }
                        }
                        // As for the standard, the divisor counts every file, including those
                        // skipped for having no channels.
                        dAve = dStdSum / cCat.FileCount;
                    }
                }

                // Both ratios must pass the validity check, or the -1 error value is returned.
                if(clsImgAggrPrj.clsCommonUtil.checkDoubleValueEnable(dAve) && clsImgAggrPrj.clsCommonUtil.checkDoubleValueEnable(dStdAve))
                {
                    dTransmittance = dAve/dStdAve;
                }
            }
            return dTransmittance;
        }

        /// <summary>
        /// Only Air, Cell and Background are computed. Dark and any other value return -1 without a
        /// lookup.
        /// </summary>
        public double getTransmittance(emFileCategory emCat, int iCol0Index, int iCol1Index)
        {
            double dRes = -1;

            if (emCat.Equals(emFileCategory.Air) || emCat.Equals(emFileCategory.Cell) || emCat.Equals(emFileCategory.Background))
            {
                clsCategoryDataInfo cCat = getCategoryDataInfo(emCat);
                dRes = getTransmittance(cCat, iCol0Index, iCol1Index);
            }

            return dRes;
        }

        /// <summary>
        /// Clears each slot's counter number, counter file and channel info but keeps its image
        /// file list. initCategoryDataInfo(emCat) also clears the files.
        /// </summary>
        public void clearCounterDataItem()
        {
            if (_cDark != null)
            {
                _cDark.CounterFile = "";
                _cDark.CounterNo = "";
                _cDark.initChInfo();
            }
            if (_cAir != null)
            {
                _cAir.CounterFile = "";
                _cAir.CounterNo = "";
                _cAir.initChInfo();
            }
            if (_cCell != null)
            {
                _cCell.CounterFile = "";
                _cCell.CounterNo = "";
                _cCell.initChInfo();
            }
            if (_cBack != null)
            {
                _cBack.CounterFile = "";
                _cBack.CounterNo = "";
                _cBack.initChInfo();
            }
        }

        /// <summary>
        /// Stores a clone, so later changes to the caller's facility are not seen here. A null
        /// argument keeps the previous facility.
        /// </summary>
        public void setFacility(clsImgAggrPrj.clsFacility cFacility)
        {
            if (cFacility != null)
            {
                m_cFacility = cFacility.Clone();
            }
        }

        public bool checkFacility()
        {
            bool bRes = true;
            if (m_cFacility == null)
            {
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Replaces any earlier collection with a new one, numbering files by position. On the
        /// first load failure it stops, records the error and returns false. Files loaded before
        /// the failure stay in the collection, and the slot recalculation below still runs.
        /// </summary>
        public bool setCounterFileInfo(string[] arrFile)
        {
            if( m_cFacility == null )
            {
                return false;
            }

            bool bRes = true;

            m_cCounterFiles = new clsCounterFiles();

            for (int i = 0; i < arrFile.Length; i++)
            {
                // Load counter file
                clsCounterFileInfo cCounterFile = new clsCounterFileInfo();

                // Two-digit, 1-based numbering: index 0 becomes "01" and index 11 becomes "12".
                // From 100 files on, the numbers become three digits.
                cCounterFile.No = string.Format("{0:00}", (i + 1));
                cCounterFile.FileName = arrFile[i];
                if (!cCounterFile.loadFile(m_cFacility))
                {
                    m_sErrMsg = cCounterFile.ErrMsg;
                    bRes = false;
                    break;
                }
                m_cCounterFiles.addCounterFileInfo(cCounterFile);
            }

            // Dark is recomputed before the others because setChCount for Air, Cell and Background
            // reads Dark's averaged channels for subtraction. clearNoFile runs on every slot,
            // while setChCount runs only on slots that still have files.
            if (_cDark != null)
            {
                _cDark.clearNoFile();
                if (_cDark.FileCount > 0)
                {
                    _cDark = setChCount(_cDark);
                }
            }
            if (_cAir != null)
            {
                _cAir.clearNoFile();
                if (_cAir.FileCount > 0)
                {
                    _cAir = setChCount(_cAir);
                }
            }
            if (_cCell != null)
            {
                _cCell.clearNoFile();
                if (_cCell.FileCount > 0)
                {
                    _cCell = setChCount(_cCell);
                }
            }
            if (_cBack != null)
            {
                _cBack.clearNoFile();
                if (_cBack.FileCount > 0)
                {
                    _cBack = setChCount(_cBack);
                }
            }

            return bRes;
        }

        /// <summary>
        /// Returns -1 when no facility is set. Otherwise the facility resolves the counter column
        /// name.
        /// </summary>
        public int getIndexToFacilityColName(string sName)
        {
            int iRes = -1;
            if (m_cFacility != null)
            {
                iRes = m_cFacility.indexOfCounterFileToName(sName);
            }
            return iRes;
        }

        /// <summary>
        /// For each of the four categories, the first config item with a matching Type supplies the
        /// counter number and file list. The counter number is resolved against the loaded counter
        /// files. When it is not found, the slot's counter fields keep their old values. Categories
        /// missing from arrCategory are left untouched, and channel values are not computed here.
        /// </summary>
        public void setAllDataToConfig(clsImgAggrPrj.clsCategoryItem[] arrCategory)
        {
            clsImgAggrPrj.clsCategoryItem cCatItem;
            clsCounterFileInfo cCounter;
            clsCategoryDataInfo cCatInfo;

            cCatItem = getCategoryItem(emFileCategory.Dark, arrCategory);
            if (cCatItem != null)
            {
                _cDark.Category = emFileCategory.Dark;
                cCounter = getCounterFileInfo(cCatItem.CounterNo, clsImgAggrPrj.emCounterFileSearch.Number);
                if (cCounter != null)
                {
                    _cDark.CounterNo = cCounter.No;
                    _cDark.CounterFile = cCounter.FileName;
                }
                // The slot's file list is set from the config even when the counter lookup failed.
                _cDark.setFile(cCatItem.File.ToArray());
            }

            cCatItem = null;
            cCatItem = getCategoryItem(emFileCategory.Air, arrCategory);
            if (cCatItem != null)
            {
                _cAir.Category = emFileCategory.Air;
                cCounter = getCounterFileInfo(cCatItem.CounterNo, clsImgAggrPrj.emCounterFileSearch.Number);
                if (cCounter != null)
                {
                    _cAir.CounterNo = cCounter.No;
                    _cAir.CounterFile = cCounter.FileName;
                }
                _cAir.setFile(cCatItem.File.ToArray());
            }

            cCatItem = null;
            cCatItem = getCategoryItem(emFileCategory.Cell, arrCategory);
            if (cCatItem != null)
            {
                _cCell.Category = emFileCategory.Cell;
                cCounter = getCounterFileInfo(cCatItem.CounterNo, clsImgAggrPrj.emCounterFileSearch.Number);
                if (cCounter != null)
                {
                    _cCell.CounterNo = cCounter.No;
                    _cCell.CounterFile = cCounter.FileName;
                }
                _cCell.setFile(cCatItem.File.ToArray());
            }

            cCatItem = null;
            cCatItem = getCategoryItem(emFileCategory.Background, arrCategory);
            if (cCatItem != null)
            {
                _cBack.Category = emFileCategory.Background;
                cCounter = getCounterFileInfo(cCatItem.CounterNo, clsImgAggrPrj.emCounterFileSearch.Number);
                if (cCounter != null)
                {
                    _cBack.CounterNo = cCounter.No;
                    _cBack.CounterFile = cCounter.FileName;
                }
                _cBack.setFile(cCatItem.File.ToArray());
            }

            return;
        }

        /// <summary>
        /// Linear search that matches the enum name against Type with case-sensitive string
        /// equality. The first match wins, so later duplicates of the same Type are ignored. Null
        /// if none matches.
        /// </summary>
        clsImgAggrPrj.clsCategoryItem getCategoryItem(emFileCategory emCat, clsImgAggrPrj.clsCategoryItem[] arrCategory)
        {
            clsImgAggrPrj.clsCategoryItem cCatItem = null;
            for (int i = 0; i < arrCategory.Length; i++)
            {
                if( emCat.ToString().Equals(arrCategory[i].Type) )
                {
                    cCatItem = arrCategory[i];
                    break;
                }
            }
            return cCatItem;
        }

        /// <summary>
        /// Collects every item whose Type equals the Sample category name, keeping their order in
        /// arrCategory.
        /// </summary>
        clsImgAggrPrj.clsCategoryItem[] getCategoryItemSample(clsImgAggrPrj.clsCategoryItem[] arrCategory)
        {
            List<clsImgAggrPrj.clsCategoryItem> aListCat = new List<clsImgAggrPrj.clsCategoryItem>();
            for (int i = 0; i < arrCategory.Length; i++)
            {
                if (arrCategory[i].Type.Equals(emFileCategory.Sample.ToString()))
                {
                    aListCat.Add(arrCategory[i]);
                }
            }
            return aListCat.ToArray();
        }

        /// <summary>
        /// Checks each slot's counter file reference and sorts failures into two lists: code 1
        /// means the reference is missing or invalid, and code 2 means the file is absent. Any
        /// failure makes the result false. Each non-empty list adds one CRLF-terminated line to
        /// retErr, naming the slots in the form getCategoryStr gives with bOmit set. Example: two
        /// slots with code 1 give "- Please entry the counter file.[A, B]" followed by CRLF.
        /// </summary>
        bool checkCounterFile(string[] arrCounterAll, ref string retErr)
        {
            bool bRes = true;

            // retErr is reset first, so it never carries text from an earlier call.
            retErr = "";

            List<string> listError = new List<string>();
            List<string> listDummy = new List<string>();
            string sName = "";

            int iRes = 0;
            if (_cDark != null)
            {
                sName = getCategoryStr(_cDark.Category, false, true);
                iRes = checkCounterFile(_cDark, arrCounterAll);
                if (iRes > 0)
                {
                    bRes = false;
                    if (iRes == 1)
                    {
                        listError.Add(sName);
                    }
                    else if (iRes == 2)
                    {
                        listDummy.Add(sName);
                    }
                }
            }
            if (_cAir != null)
            {
                sName = getCategoryStr(_cAir.Category, false, true);
                iRes = checkCounterFile(_cAir, arrCounterAll);
                if (iRes > 0)
                {
                    bRes = false;
                    if (iRes == 1)
                    {
                        listError.Add(sName);
                    }
                    else if (iRes == 2)
                    {
                        listDummy.Add(sName);
                    }
                }
            }
            if (_cCell != null)
            {
                sName = getCategoryStr(_cCell.Category, false, true);
                iRes = checkCounterFile(_cCell, arrCounterAll);
                if (iRes > 0)
                {
                    bRes = false;
                    if (iRes == 1)
                    {
                        listError.Add(sName);
                    }
                    else if (iRes == 2)
                    {
                        listDummy.Add(sName);
                    }
                }
            }
            if (_cBack != null)
            {
                sName = getCategoryStr(_cBack.Category, false, true);
                iRes = checkCounterFile(_cBack, arrCounterAll);
                if (iRes > 0)
                {
                    bRes = false;
                    if (iRes == 1)
                    {
                        listError.Add(sName);
                    }
                    else if (iRes == 2)
                    {
                        listDummy.Add(sName);
                    }
                }
            }

            // The entry-error line always comes before the missing-file line. When only one kind
            // of failure occurred, only that line is added.
            if (!bRes)
            {
                // Error list
                string sMsg = "";
                if (listError.Count > 0)
                {
                    sMsg = "- Please entry the counter file.[";
                    for (int i = 0; i < listError.Count; i++)
                    {
                        if (i > 0)
                        {
                            sMsg += ", ";
                        }
                        sMsg += listError[i];
                    }
                    sMsg += "]\x0d\x0a";
                }
                retErr += sMsg;

                // Dummy list
                sMsg = "";
                if (listDummy.Count > 0)
                {
                    sMsg = "- The counter file does not exist.[";
                    for (int i = 0; i < listDummy.Count; i++)
                    {
                        if (i > 0)
                        {
                            sMsg += ", ";
                        }
                        sMsg += listDummy[i];
                    }
                    sMsg += "]\x0d\x0a";
                }
                retErr += sMsg;
            }

            return bRes;
        }

        /// <summary>
        /// Treats CounterFile as a 1-based index into arrCounterAll. It returns 0 when that entry
        /// exists on disk, 2 when the entry is in range but the file does not exist, and 1 when the
        /// text is empty, not an integer, or out of range. Example: "3" selects arrCounterAll[2].
        /// </summary>
        int checkCounterFile(clsCategoryDataInfo cCat, string[] arrCounterAll)
        {
            int iRes = 0;

            string sCounter = "";

            int iIndex = -1;

            sCounter = cCat.CounterFile;
            if (sCounter.Length == 0)
            {
                iRes = 1;
            }
            else if (!Int32.TryParse(sCounter, out iIndex))
            {
                iRes = 1;
            }
            else
            {
                // Converts the 1-based index to 0-based, so "0" becomes -1 and falls into code 1.
                iIndex--;
                if (iIndex < 0 || iIndex >= arrCounterAll.Length)
                {
                    iRes = 1;
                }
                else
                {
                    sCounter = arrCounterAll[iIndex];
                    if (!clsImgAggrPrj.clsCommonUtil.chkFileExists(sCounter))
                    {
                        iRes = 2;
                    }
                }
            }
            return iRes;
        }

        /// <summary>
        /// Fills the output structure with the category, a copy of its file list, its counter file,
        /// the dark-subtracted I0 and I1 averages and their ratio I1/I0. Non-Dark categories
        /// subtract Dark's averaged channels, which must therefore exist.
        /// </summary>
        public stCategoryOutputResult getOutputCategoryResult(clsCategoryDataInfo cCat, int iCol0Index, int iCol1Index)
        {
            stCategoryOutputResult sRes = new stCategoryOutputResult();

            sRes.emCat = cCat.Category;

            // Dark
            double dDarkCh0 = 0, dDarkCh1 = 0;
            clsCategoryDataInfo cDark = null;
            // Dark itself is reported without subtraction, since both dark offsets stay 0.
            if (!cCat.Category.Equals(emFileCategory.Dark))
            {
                cDark = getCategoryDataInfo(emFileCategory.Dark);
                dDarkCh0 = cDark.ChAve.getCh(iCol0Index).dCh;
                dDarkCh1 = cDark.ChAve.getCh(iCol1Index).dCh;
            }

            double dTransmittance = 0;
            double dAve0 = 0, dAve1 = 0, dNum0 = 0, dNum1 = 0;
            clsCounterCh cDarkCh = null;
            double dCullentCh0 = 0, dCullentCh1 = 0;
            // Copies into a new array so that the result does not share the slot's own file array.
            if (cCat.Files != null)
            {
                sRes.arrFiles = new string[cCat.Files.Length];
                cCat.Files.CopyTo(sRes.arrFiles, 0);
            }
            sRes.sCounterFile = cCat.CounterFile;

            // When averaged channels exist, the ratio is that of the averages. Otherwise per-file
            // ratios are averaged. The two can differ: files at (1000, 500) and (2000, 1500) after
            // dark give ratios 0.5 and 0.75, so dAverage is 0.625 and the I0 and I1 averages are
            // 1500 and 1000. The ratio of those averages would be about 0.667.
            if (cCat.ChAve != null)
            {
                dNum0 = cCat.ChAve.getCh(iCol0Index).dCh - dDarkCh0;
                dNum1 = cCat.ChAve.getCh(iCol1Index).dCh - dDarkCh1;
                dAve0 = dNum1 / dNum0;
            }
            else
            {
                if (cCat.Files != null)
                {
                    dTransmittance = 0;
                    double dSum0 = 0, dSum1 = 0;
                    for (int i = 0; i < cCat.Files.Length; i++)
                    {
                        cDarkCh = cCat.getChInfo(cCat.Files[i]);
                        if (cDarkCh.ChCount > 0)
                        {
                            dCullentCh0 = cDarkCh.getCh(iCol0Index).dCh;
                            dNum0 = dCullentCh0 - dDarkCh0;
                            dSum0 += dNum0;
                            dCullentCh1 = cDarkCh.getCh(iCol1Index).dCh;
                            dNum1 = dCullentCh1 - dDarkCh1;
                            dSum1 += dNum1;
                        }
                        else
                        {
                            dCullentCh0 = cCat.ChAve.getCh(iCol0Index).dCh;
                            dNum0 = dCullentCh0 - dDarkCh0;
                            dSum0 += dNum0;
                            dCullentCh1 = cCat.ChAve.getCh(iCol1Index).dCh;
                            dNum1 = dCullentCh1 - dDarkCh1;
                            dSum1 += dNum1;
                        }
                        dTransmittance += (dNum1 / dNum0);
                    }
                    // All three averages divide by the full file count.
                    dAve0 = dTransmittance / cCat.Files.Length;
                    dNum0 = dSum0 / cCat.Files.Length;
                    dNum1 = dSum1 / cCat.Files.Length;
                }
            }
            sRes.dI0Average = dNum0;
            sRes.dI1Average = dNum1;
            sRes.dAverage = dAve0;

            return sRes;
        }

        /// <summary>
        /// Only the four slot categories are computed. Any other value returns a default structure
        /// with every field at its default.
        /// </summary>
        public stCategoryOutputResult getOutputCategoryResult(emFileCategory emCat, int iCol0Index, int iCol1Index)
        {
            stCategoryOutputResult sRes = new stCategoryOutputResult();

            if (emCat.Equals(emFileCategory.Dark) || emCat.Equals(emFileCategory.Air) || emCat.Equals(emFileCategory.Cell) || emCat.Equals(emFileCategory.Background))
            {
                clsCategoryDataInfo cCat = getCategoryDataInfo(emCat);

                sRes = getOutputCategoryResult(cCat, iCol0Index, iCol1Index);
            }

            return sRes;
        }

        /// <summary>
        /// True when the category's slot has at least one file. Categories other than the four
        /// slots give false.
        /// </summary>
        public bool checkEntryImageFile(emFileCategory emCat, int iIndex = 0)
        {
            bool bRes = false;

            clsCategoryDataInfo cCat = null;
            switch (emCat)
            {
                case emFileCategory.Dark:
                    cCat = _cDark;
                    break;
                case emFileCategory.Air:
                    cCat = _cAir;
                    break;
                case emFileCategory.Cell:
                    cCat = _cCell;
                    break;
                case emFileCategory.Background:
                    cCat = _cBack;
                    break;
            }
            if (cCat != null)
            {
                if (cCat.Files != null && cCat.Files.Length > 0)
                {
                    bRes = true;
                }
            }

            return bRes;
        }

        /// <summary>
        /// Replaces all four slots with new empty ones. Counter files, facility, Date and the
        /// transmittance standard stay unchanged.
        /// </summary>
        public void initCategoryDataInfo()
        {
            _cDark = new clsCategoryDataInfo(emFileCategory.Dark);
            _cAir = new clsCategoryDataInfo(emFileCategory.Air);
            _cCell = new clsCategoryDataInfo(emFileCategory.Cell);
            _cBack = new clsCategoryDataInfo(emFileCategory.Background);
        }

        /// <summary>
        /// Clears one slot in place, removing files, counter number, counter file and channels
        /// while keeping the same slot object. Other enum values are ignored.
        /// </summary>
        public void initCategoryDataInfo(emFileCategory emCat, int iIndex = 0)
        {
            if (emCat.Equals(emFileCategory.Dark) || emCat.Equals(emFileCategory.Air) || emCat.Equals(emFileCategory.Cell) || emCat.Equals(emFileCategory.Background))
            {
                clsCategoryDataInfo cCat = getCategoryDataInfo(emCat);
                cCat.clearFile();
                cCat.CounterFile = "";
                cCat.CounterNo = "";
                cCat.initChInfo();
            }
        }

        /// <summary>
        /// Maps a category to its slot through the getters. Any other enum value gives null.
        /// </summary>
        public clsCategoryDataInfo getCategoryDataInfo(emFileCategory emCat)
        {
            clsCategoryDataInfo dRes = null;
            switch (emCat)
            {
                case emFileCategory.Dark:
                    dRes = DarkData;
                    break;
                case emFileCategory.Air:
                    dRes = AirData;
                    break;
                case emFileCategory.Cell:
                    dRes = CellData;
                    break;
                case emFileCategory.Background:
                    dRes = BackgroundData;
                    break;
            }
            return dRes;
        }

        /// <summary>
        /// Builds a config item from a slot, the reverse of setAllDataToConfig. A slot without
        /// files gives an item with default fields. Expects one of the four slot categories.
        /// </summary>
        public clsImgAggrPrj.clsCategoryItem getConfCategoryItemToCategoryInfo(emFileCategory emCat)
        {
            clsImgAggrPrj.clsCategoryItem cCatItem = new clsImgAggrPrj.clsCategoryItem();

            clsCategoryDataInfo cCat = getCategoryDataInfo(emCat);

            if (cCat.FileCount > 0)
            {
                cCatItem.Type = cCat.Category.ToString();
                cCatItem.CounterNo = cCat.CounterNo;
                cCatItem.File = new List<string>(cCat.Files);
            }

            return cCatItem;
        }

        /// <summary>
        /// Sets the file list on the slot and then stores a copy through setCategoryDataInfo.
        /// Channel values are not recomputed here.
        /// </summary>
        public void setFile(emFileCategory emCat, string[] arrFilePath, int iIndex = 0)
        {
            if (emCat.Equals(emFileCategory.Dark) || emCat.Equals(emFileCategory.Air) || emCat.Equals(emFileCategory.Cell) || emCat.Equals(emFileCategory.Background))
            {
                clsCategoryDataInfo cCat = getCategoryDataInfo(emCat);
                if (cCat != null)
                {
                    cCat.setFile(arrFilePath);
                    setCategoryDataInfo(emCat, cCat, iIndex);
                }
                return;
            }
        }

        /// <summary>
        /// Assigns the counter number and path, recomputes channels with setChCount, and stores the
        /// result. A non-empty path makes setChCount search the counter collection by file name.
        /// </summary>
        public void setCounterFile(emFileCategory emCat, string sNo, string sFilePath)
        {
            if (emCat.Equals(emFileCategory.Dark) || emCat.Equals(emFileCategory.Air) || emCat.Equals(emFileCategory.Cell) || emCat.Equals(emFileCategory.Background))
            {
                clsCategoryDataInfo cCat = getCategoryDataInfo(emCat);
                if (cCat != null)
                {
                    cCat.CounterNo = sNo;
                    cCat.CounterFile = sFilePath;
                    cCat = setChCount(cCat);
                    setCategoryDataInfo(emCat, cCat, 0);
                }
                return;
            }
        }

        /// <summary>
        /// Stores a new object built from cCategory rather than cCategory itself, so later changes
        /// to the caller's object do not reach the slot. Other enum values are ignored.
        /// </summary>
        public void setCategoryDataInfo(emFileCategory emCat, clsCategoryDataInfo cCategory, int iIndex = 0)
        {
            switch (emCat)
            {
                case emFileCategory.Dark:
                    _cDark = new clsCategoryDataInfo(cCategory);
                    break;
                case emFileCategory.Air:
                    _cAir = new clsCategoryDataInfo(cCategory);
                    break;
                case emFileCategory.Cell:
                    _cCell = new clsCategoryDataInfo(cCategory);
                    break;
                case emFileCategory.Background:
                    _cBack = new clsCategoryDataInfo(cCategory);
                    break;
            }
        }

        /// <summary>
        /// Returns a recomputed copy of cCat and leaves storing it to the caller. The counter file
        /// is looked up by number when CounterFile is null or empty and CounterNo is set, and by
        /// file name otherwise. Each per-file and averaged channel holds the raw counter average
        /// and that value minus the Dark average of the same column name.
        /// </summary>
        public clsCategoryDataInfo setChCount(clsCategoryDataInfo cCat)
        {
            clsCategoryDataInfo cDark = null;
            // Dark itself is never dark-subtracted, and cDark stays null for it.
            if (!cCat.Category.Equals(emFileCategory.Dark))
            {
                cDark = getCategoryDataInfo(emFileCategory.Dark);
            }

            clsCategoryDataInfo cRes = new clsCategoryDataInfo(cCat);

            clsImgAggrPrj.clsFacility cFacility = m_cFacility;
            clsCounterFileInfo cCounterFile = null;

            bool bEntry = false;
            if (cCat.CounterFile == null)
            {
                bEntry = true;
            }
            else if (cCat.CounterFile.Length == 0)
            {
                bEntry = true;
            }

            // CounterFile
            if (bEntry)
            {
                if (cCat.CounterNo.Length > 0)
                {
                    cCounterFile = m_cCounterFiles.getCounterFileInfo(cCat.CounterNo, clsImgAggrPrj.emCounterFileSearch.Number);
                }
            }
            else
            {
                cCounterFile = m_cCounterFiles.getCounterFileInfo(cCat.CounterFile, clsImgAggrPrj.emCounterFileSearch.FileName);
            }

            // Without a matching counter file, a category that had no averaged channels is reset
            // with an error message. One that already had averages keeps them unchanged in the
            // returned copy.
            if (cCounterFile == null)
            {
                if (cCat.ChAve == null)
                {
                    cRes.initChInfo();
                    m_sErrMsg = "- No Counter file.";
                }
            }else
            {
                // CounterFile
                bEntry = false;
                if (cCat.CounterFile == null)
                {
                    bEntry = true;
                }
                else if (cCat.CounterFile.Length == 0)
                {
                    bEntry = true;
                }
                // When the counter was found by number, its file name is written back into cCat
                // and cCat is stored in its slot. A caller that then stores the returned copy
                // overwrites that slot again.
                if (bEntry)
                {
                    cCat.CounterFile = cCounterFile.FileName;
                    this.setCategoryDataInfo(cCat.Category, cCat);
                }

                if (cCat.FileCount > 0)
                {
                    // The counter file's missing-file list is cleared before the averaging calls
                    // below fill it for this pass.
                    cCounterFile.clearNoFileList();

                    clsCounterCh cChDarkAve = null;
                    if (!cCat.Category.Equals(emFileCategory.Dark))
                    {
                        cChDarkAve = cDark.ChAve;
                    }

                    List<stChCount> aChAve = new List<stChCount>();
                    string sId ="", sName = "";
                    double dAve = -1, dDark = 0;
                    bool bNoFlag = false;

                    // Averaged channels are cleared first, so they are only present afterwards if
                    // the overall pass below produces any.
                    cRes.setChAveInfo(null);
                    if (cFacility != null)
                    {
                        // Calculate the average value of the files
                        for (int i = 0; i < cCat.Files.Length; i++)
                        {
                            string sFile = cCat.Files[i];
                            bool bNoFileAll = false;
                            aChAve.Clear();
                            cRes.setChInfo(cCat.Files[i], null);
                            // Each facility counter column is averaged for this single file. A
                            // value rejected by checkDoubleValueEnable ends the column loop for
                            // that file, keeping only the columns collected before it.
                            for (int j = 0; j < cFacility.CounterFile.Count; j++)
                            {
                                sId = cFacility.CounterFile[j].Id;
                                sName = cFacility.CounterFile[j].Name;
                                dAve = -1;
                                dDark = 0;

                                if (cCounterFile.getAverageValue(new string[] { sFile }, sId, ref dAve))
                                {
                                    if (!clsImgAggrPrj.clsCommonUtil.checkDoubleValueEnable(dAve))
                                    {
                                        break;
                                    }
                                    if (cChDarkAve != null)
                                    {
                                        dDark = cChDarkAve.getCh(sName).dCh;
                                    }

                                    stChCount stWk = new stChCount(sName, dAve, dAve - dDark);
                                    aChAve.Add(stWk);
                                }
                                else
                                {
                                    // A failed average lookup marks the whole file as missing,
                                    // even when other columns for it succeeded.
                                    bNoFileAll = true;
                                }
                            }
                            cRes.setChInfo(cCat.Files[i], aChAve.ToArray());
                            if (bNoFileAll)
                            {
                                cRes.setNoFile(sFile);
                            }
                        }

                        // Calculate the average value of all
                        aChAve.Clear();
                        // The overall pass averages every file at once per column. An invalid
                        // value stops it, sets bNoFlag and leaves the averages partial.
                        for (int j = 0; j < cFacility.CounterFile.Count; j++)
                        {
                            sId = cFacility.CounterFile[j].Id;
                            sName = cFacility.CounterFile[j].Name;
                            dAve = -1;
                            dDark = 0;

                            if (cCounterFile.getAverageValue(cCat.Files, sId, ref dAve))
                            {
                                if (!clsImgAggrPrj.clsCommonUtil.checkDoubleValueEnable(dAve))
                                {
                                    bNoFlag = true;
                                    break;
                                }
                                if (cChDarkAve != null)
                                {
                                    dDark = cChDarkAve.getCh(sName).dCh;
                                }
                                stChCount stWk = new stChCount(sName, dAve, dAve - dDark);
                                aChAve.Add(stWk);
                            }
                        }
                    }
                    List<string> aList = new List<string>(cCounterFile.NoFileList);
                    // When the overall pass hit an invalid value and averaged channels are
                    // present, the first occurrence of the first file's name is removed from the
                    // missing-file list.
                    if (bNoFlag && cRes.ChAve != null && cRes.ChAve.ChCount > 0)
                    {
                        for (int i = 0; i < aList.Count; i++ )
                        {
                            if (cRes.Files[0].Equals(aList[i]))
                            {
                                aList.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    // Averages are set only when at least one column succeeded. Otherwise the
                    // cleared state from above remains.
                    if (aChAve.Count > 0)
                    {
                        cRes.setAverageChInfo(aChAve.ToArray());
                    }
                    cRes.setNoFileList(aList.ToArray());
                }
            }

            return cRes;
        }

        /// <summary>
        /// Normalizes a pair of ids. When both are empty, the result is false. When both are set,
        /// the result is true, and before is emptied if the two are equal. When only one is set, it
        /// ends up in after, before is emptied, and the result is true. Examples: ("A", "") becomes
        /// ("", "A"), ("A", "A") becomes ("", "A"), and ("", "B") stays as it is.
        /// </summary>
        private bool checkColId(ref string sRetBeforeId, ref string sRetAfterId)
        {
            bool bRes = false;

            if (sRetBeforeId.Length > 0 && sRetAfterId.Length > 0)
            {
                if (sRetBeforeId.Equals(sRetAfterId))
                {
                    sRetBeforeId = "";
                }
                bRes = true;
            }
            else if (sRetBeforeId.Length == 0 && sRetAfterId.Length == 0)
            {
                bRes = false;
            }
            else
            {
                if (sRetBeforeId.Length > 0)
                {
                    sRetAfterId = sRetBeforeId;
                    sRetBeforeId = "";
                }
                bRes = true;
            }

            return bRes;
        }

        public emFileCategory getCategoryToString(string sCategory)
        {
            emFileCategory emRes = emFileCategory.None;
            // Compares only against the names of enum values 0 through 6, case-sensitively. Any
            // other string, or a member outside that range, yields None.
            for (int i = 0; i < 7; i++)
            {
                if (sCategory.Equals(((emFileCategory)i).ToString()))
                {
                    emRes = (emFileCategory)i;
                    break;
                }
            }
            return emRes;
        }

        // Get string from given category
        public string getCategoryStr(emFileCategory emCat, bool bLower, bool bOmit)
        {
            // The bLower and bOmit flags are passed unchanged to the slot's own getCategoryStr.
            string sRes = DEF_STR;

            clsCategoryDataInfo cCat = getCategoryDataInfo(emCat);
            if (cCat != null)
            {
                sRes = cCat.getCategoryStr(bLower, bOmit);
            }

            return sRes;
        }

        /// <summary>
        /// Resets the missing-file list of each existing slot by passing null.
        /// </summary>
        public void clearNoEntryAll()
        {
            if(_cDark != null)
            {
                _cDark.setNoFileList(null);
            }
            if(_cAir != null)
            {
                _cAir.setNoFileList(null);
            }
            if(_cCell != null)
            {
                _cCell.setNoFileList(null);
            }
            if(_cBack != null)
            {
                _cBack.setNoFileList(null);
            }
        }

        /// <summary>
        /// Merges the missing files of all four slots in slot order, keeping the first occurrence
        /// of each name. Example: Dark [a, b] and Air [b, c] give [a, b, c].
        /// </summary>
        public string[] getNoEntryFileAll()
        {
            List<string> aListAll = new List<string>();
            List<string> aListUnique = new List<string>();

            if(_cDark != null && _cDark.NoFiles.Length > 0)
            {
                aListAll.AddRange(_cDark.NoFiles);
            }
            if (_cAir != null && _cAir.NoFiles.Length > 0)
            {
                aListAll.AddRange(_cAir.NoFiles);
            }
            if (_cCell != null && _cCell.NoFiles.Length > 0)
            {
                aListAll.AddRange(_cCell.NoFiles);
            }
            if (_cBack != null && _cBack.NoFiles.Length > 0)
            {
                aListAll.AddRange(_cBack.NoFiles);
            }

            for (int i = 0; i < aListAll.Count; i++)
            {
                // The membership test rebuilds an array from the unique list on every iteration,
                // so the cost grows with the square of the number of names.
                int iRes = Array.IndexOf<string>(aListUnique.ToArray(), aListAll[i]);
                if (iRes < 0)
                {
                    aListUnique.Add(aListAll[i]);
                }
            }

            return aListUnique.ToArray();
        }
    }       //Class
}           //Namespace

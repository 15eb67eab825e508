/*
 * Copies settings in both directions between the shared configuration object
 * CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO and the form's working state: m_stAutorunInfo,
 * m_stAveragingInfo, the two subtraction conditions, m_arrCounterFile and m_cCategoryData. The
 * loaders fSetConditionToConfigAveraging and fSetConditionToConfigAutorun read the configuration
 * into that state. fSetAverageAutorunInfo fills m_stAutorunInfo, which fSetSubtraction1Data and
 * fSetSubtraction3Data then need before they build their per-sample conditions.
 * fSetConfAutorunData, fSetConfigAutorunSetting, fSetConfDetector and fSetConfigControl write the
 * state back. The remaining methods build the autorun confirmation text from the loaded state and
 * enable or disable groups of controls while work runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.InteropServices;

using clsImgAggrPrj;

namespace WAngler
{
    public partial class fmMain : clsInvisibleForm
    {
        /// <summary>
        /// Replaces the whole autorun record, so any field not passed in goes back to the new
        /// instance's default, including sSampleCounterNo. The cell and background multipliers are
        /// always reset to 1.0 here, whatever the configuration held.
        /// </summary>
        private void fSetAverageAutorunInfo(emAutorunMode emMode, double dPoint, string sOutput,
            string sCellFile, string sBackgroundFile, clsImgAggrPrj.emAbsBaseType emCfType, double dConversionFactor,
            string sPrefix,
            string sFacilityId, string sCol0Id, string sCol1Id) {
            // clear
            m_stAutorunInfo = new stAverageAutorunInfo();
            m_stAutorunInfo.emMode = emMode;
            m_stAutorunInfo.dPoint = dPoint;
            m_stAutorunInfo.sOutputPath = sOutput;
            m_stAutorunInfo.sCellFile = sCellFile;
            m_stAutorunInfo.dCellMulti = 1.0d;
            m_stAutorunInfo.sBackgroundFile = sBackgroundFile;
            m_stAutorunInfo.dBackgroundMulti = 1.0d;
            m_stAutorunInfo.emConversionFactorType = emCfType;
            m_stAutorunInfo.dConversionFactor = dConversionFactor;
            // Normalize: refine prefix
            m_stAutorunInfo.sPrefix = sPrefix;
            m_stAutorunInfo.sFacilityId = sFacilityId;
            m_stAutorunInfo.sCol0Id = sCol0Id;
            m_stAutorunInfo.sCol1Id = sCol1Id;
            return;
        }

        /// <summary>
        /// Builds the single-background subtraction condition from m_stAutorunInfo, so
        /// fSetAverageAutorunInfo or fSetConditionToConfigAutorun must have filled it first. An
        /// empty sample array yields an empty Samples array, not null.
        /// </summary>
        private void fSetSubtraction1Data(string[] arrSample) {
            // clear
            m_cAutoSubtract1Cond = new clsSubtractCondition1Info();
            //
            m_cAutoSubtract1Cond.Output = m_stAutorunInfo.sOutputPath;
            // The conversion factor and its type are taken as they are; Normal and PointPick runs
            // may already have zeroed the factor in fSetConfigAutorunSetting.
            m_cAutoSubtract1Cond.ConversionFactor = m_stAutorunInfo.dConversionFactor;
            m_cAutoSubtract1Cond.ConversionFactorType = m_stAutorunInfo.emConversionFactorType;
            // Background
            m_cAutoSubtract1Cond.setBackground(m_stAutorunInfo.sBackgroundFile, m_stAutorunInfo.dBackgroundMulti);
            // Sample
            m_cAutoSubtract1Cond.Samples = null;
            //
            List<clsSubtractSample> lstSample = new List<clsSubtractSample>();
            // The list is freshly created, so Clear has no effect here.
            lstSample.Clear();
            // sample
            for (int i = 0; i < arrSample.Length; i++) {
                // one sample
                clsSubtractSample cSample = new clsSubtractSample();
                // Id is the sample's position in arrSample, so ids run 0..n-1 in input order.
                cSample.Id = i;
                // Sample file
                cSample.File = arrSample[i];
                // output file
                string sWorkFile = clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(cSample.File));
                sWorkFile += CLS_SETUP.SubtractFileExtension;
                // Plain string concatenation with no separator added, so sOutputPath must end with
                // a path separator. For sample "C:\in\a.tif" and output "D:\out\", the result is
                // "D:\out\a" followed by SubtractFileExtension.
                cSample.Output = m_stAutorunInfo.sOutputPath + sWorkFile;
                // Thickness, Concentration
                cSample.Conc = 1.0d;
                // Concentration and multiplier start at 1.0 for every sample, so they are neutral
                // until changed elsewhere.
                cSample.Multi = 1.0d;
                // Add item
                lstSample.Add(cSample);
            }
            // All Set
            m_cAutoSubtract1Cond.Samples = lstSample.ToArray();
            return;
        }

        /// <summary>
        /// Same as the single-background builder, but also takes a cell file, all configured
        /// counter files, a facility and two column counters. m_stAutorunInfo must be filled first.
        /// </summary>
        private void fSetSubtraction3Data(string[] arrSample) {
            // clear
            m_cAutoSubtract3Cond = new clsSubtractCondition3Info();
            //
            m_cAutoSubtract3Cond.Output = m_stAutorunInfo.sOutputPath;
            m_cAutoSubtract3Cond.ConversionFactor = m_stAutorunInfo.dConversionFactor;
            m_cAutoSubtract3Cond.ConversionFactorType = m_stAutorunInfo.emConversionFactorType;
            // Input: Cell
            if (0 < m_stAutorunInfo.sCellFile.Length) {
                m_cAutoSubtract3Cond.setCell(m_stAutorunInfo.sCellFile, m_stAutorunInfo.dCellMulti);
            }
            // Input: Background
            m_cAutoSubtract3Cond.setBackground(m_stAutorunInfo.sBackgroundFile, m_stAutorunInfo.dBackgroundMulti);
            // Input: CounterFiles and Dark, Air, Cell, Background
            if (true) {
                //
                string[] arrCounterFile = new string[CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count];
                for (int i = 0; i < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count; i++) {
                    arrCounterFile[i] = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles[i].File;
                }
                m_cAutoSubtract3Cond.setCounterFiles(arrCounterFile);
                // Facility
                clsFacility cFac = new clsFacility();
                // The lookup's return value is not checked, so whatever cFac holds after the call
                // is assigned as the facility.
                CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(m_stAutorunInfo.sFacilityId, emFacilitySearch.Id, ref cFac);
                m_cAutoSubtract3Cond.Facility = cFac;
                // CounterFile (col.0, col.1)
                clsCounterFile cCounterCol0 = new clsCounterFile();
                clsCounterFile cCounterCol1 = new clsCounterFile();
                // Both columns are looked up by counter number with the ids passed to
                // fSetAverageAutorunInfo; here too, results are assigned without checking the
                // return value.
                CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(m_stAutorunInfo.sCol0Id, emCounterFileSearch.CounterNo, ref cCounterCol0);
                CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(m_stAutorunInfo.sCol1Id, emCounterFileSearch.CounterNo, ref cCounterCol1);
                m_cAutoSubtract3Cond.ColCounter0 = cCounterCol0;
                m_cAutoSubtract3Cond.ColCounter1 = cCounterCol1;
            }
            // Sample
            m_cAutoSubtract3Cond.Samples = null;
            //
            List<clsSubtractSample> lstSample = new List<clsSubtractSample>();
            lstSample.Clear();
            // sample
            for (int i = 0; i < arrSample.Length; i++) {
                // one sample
                clsSubtractSample cSample = new clsSubtractSample();
                // Id, output name and the 1.0 defaults follow the same rules as in
                // fSetSubtraction1Data.
                cSample.Id = i;
                // Sample file
                cSample.File = arrSample[i];
                // output file
                string sWorkFile = clsCommonUtil.getFileNameWithoutExtension(clsCommonUtil.getFileName(cSample.File));
                sWorkFile += CLS_SETUP.SubtractFileExtension;
                cSample.Output = m_stAutorunInfo.sOutputPath + sWorkFile;
                // Thickness, Concentration
                cSample.Conc = 1.0d;
                cSample.Multi = 1.0d;
                // Add item
                lstSample.Add(cSample);
            }
            // All Set
            m_cAutoSubtract3Cond.Samples = lstSample.ToArray();
            return;
        }

        /// <summary>
        /// Writes the autorun record, the counter list and both subtraction conditions back into
        /// the shared configuration. A condition that is still null leaves its configuration fields
        /// untouched.
        /// </summary>
        private void fSetConfAutorunData() {
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.Mode = (int)m_stAutorunInfo.emMode;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.Point = m_stAutorunInfo.dPoint;
            // Normalize: refine prefix
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.RefinePrefix = m_stAutorunInfo.sPrefix;
            //
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.OutputFolder = m_stAutorunInfo.sOutputPath;
            //
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor = m_stAutorunInfo.dConversionFactor;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType = (int)m_stAutorunInfo.emConversionFactorType;
            // The counter list is rebuilt from m_arrCounterFile, not from the autorun record, so
            // m_arrCounterFile must be current before this call.
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles = new List<clsCounterFileItem>(fGetCounterFileList(m_arrCounterFile.ToArray()));
            // Counter
            fSetConfigCategoryData();
            //
            if (null != m_cAutoSubtract1Cond) {
                // Output folder
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1OutputFolder = m_cAutoSubtract1Cond.Output;
                // Background
                if (null != m_cAutoSubtract1Cond.Background) {
                    // A new clsSubtractFile is built from File, Conc and Multi, so the
                    // configuration does not hold the condition's own Background object.
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Background = new clsSubtractFile(m_cAutoSubtract1Cond.Background.File, m_cAutoSubtract1Cond.Background.Conc, m_cAutoSubtract1Cond.Background.Multi);
                }
                // Sample
                if (null != m_cAutoSubtract1Cond.Samples) {
                    // The sample list is replaced, not appended to, so the configuration keeps
                    // only the current condition's samples.
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples = new List<clsSubtractFile>();
                    for (int i = 0; i < m_cAutoSubtract1Cond.Samples.Length; i++) {
                        clsSubtractFile item = new clsSubtractFile(m_cAutoSubtract1Cond.Samples[i].File, m_cAutoSubtract1Cond.Samples[i].Conc, m_cAutoSubtract1Cond.Samples[i].Multi);
                        CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub1Samples.Add(item);
                    }
                }
            }

            // For the three-input condition, only the output folder, samples and sample counter
            // number are written back; cell and background are not written here.
            if (null != m_cAutoSubtract3Cond) {
                // Output folder
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3OutputFolder = m_cAutoSubtract3Cond.Output;
                // Sample
                if (null != m_cAutoSubtract3Cond.Samples) {
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples = new List<clsSubtractFile>();
                    for (int i = 0; i < m_cAutoSubtract3Cond.Samples.Length; i++) {
                        clsSubtractFile item = new clsSubtractFile(m_cAutoSubtract3Cond.Samples[i].File, m_cAutoSubtract3Cond.Samples[i].Conc, m_cAutoSubtract3Cond.Samples[i].Multi);
                        CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3Samples.Add(item);
                    }
                }
                //
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Sub3SampleCounterNo = m_cAutoSubtract3Cond.SampleCounterNo;
            }
        }

        /// <summary>
        /// Despite its name, this reads the configuration into m_stAveragingInfo, m_cCategoryData
        /// and m_arrCounterFile; it does not write the configuration.
        /// </summary>
        private void fSetConditionToConfigAveraging() {
            m_stAveragingInfo.sInputPath = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.InputFolder;
            m_stAveragingInfo.sOutputPath = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.OutputFolder;
            m_stAveragingInfo.emOutputType = (clsImgAggrPrj.emOutputType)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.OutputType;
            bool bFlg = false;
            // Integer flags count as set only when greater than zero, so 0 and negative values
            // both mean off.
            if (0 < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFlg) {
                bFlg = true;
            }
            m_stAveragingInfo.bMaskFlg = bFlg;
            m_stAveragingInfo.sMaskFile = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFile;
            m_stAveragingInfo.iProcessAll = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ProcessAll;
            m_stAveragingInfo.sPrcAllAveName = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ProcessAllName;
            // When Range is null, arrRange keeps its previous value instead of being emptied.
            if (null != CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range) {
                List<clsRangeSpecification> lstRange = new List<clsRangeSpecification>();
                for (int i = 0; i < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range.Count; i++) {
                    // Only ranges whose Process value is non-zero are kept, in configuration
                    // order.
                    if (false == CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range[i].Process.Equals(0)) {
                        lstRange.Add(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Range[i]);
                    }
                }
                m_stAveragingInfo.arrRange = lstRange.ToArray();
            }
            //
            clsFacility cFac = null;
            // cFacility changes only when the lookup succeeds; on failure the previous facility
            // stays in m_stAveragingInfo.
            if (false != CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId, emFacilitySearch.Id, ref cFac)) {
                m_stAveragingInfo.cFacility = cFac;
            }
            // Normalize.CounterFiles
            if (null != CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories) {
                // Categories go to the category data before counter files are reloaded, so
                // setCounterFileInfo below works on the newly loaded categories.
                m_cCategoryData.setAllDataToConfig(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Categories.ToArray());
            }
            // Normalize
            m_arrCounterFile.Clear();
            if (null != CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles) {
                for (int i = 0; i < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count; i++) {
                    m_arrCounterFile.Add(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles[i].File);
                }
                // Normalize: In case of Maximize
                for (int i = 0; i < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles.Count; i++) {
                    // Picks the first counter whose No equals the normalization's sample counter
                    // number. If none matches, sCounterFile keeps its old value.
                    if (CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.SampleCounterNo.Equals(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles[i].No)) {
                        m_stAveragingInfo.sCounterFile = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles[i].File;
                        break;
                    }
                }
                //
                if (false == m_cCategoryData.checkFacility() && null != m_stAveragingInfo.cFacility) {
                    m_cCategoryData.setFacility(m_stAveragingInfo.cFacility);
                }
                m_cCategoryData.setCounterFileInfo(m_arrCounterFile.ToArray());
            }
            //
            bFlg = false;
            if (0 < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.NormFlg) {
                bFlg = true;
            }
            // Each normalization switch below follows the same greater-than-zero rule as the mask
            // flag.
            m_stAveragingInfo.bNormlize = bFlg;
            //
            bFlg = false;
            if (0 < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.UseFactor) {
                bFlg = true;
            }
            m_stAveragingInfo.bUseFactor = bFlg;
            //
            bFlg = false;
            if (0 < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.SubDark) {
                bFlg = true;
            }
            m_stAveragingInfo.bSubtractDark = bFlg;
            //
            bFlg = false;
            if (0 < CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.UseDarkCount) {
                bFlg = true;
            }
            m_stAveragingInfo.bDarkCount = bFlg;
            // NormCol
            m_stAveragingInfo.sColNo = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.NormCol;
            //
            m_stAveragingInfo.dMultiplier = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.Multiplier;
            m_stAveragingInfo.dSampleThickness = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.SampleThickness;
            m_stAveragingInfo.dDarkFactor = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Normalize.DarkFactor;
        }

        /// <summary>
        /// Loads the autorun section into m_stAutorunInfo and into the form's Cell, Background and
        /// ConversionFactor properties. Nothing changes when the Autorun section is null.
        /// </summary>
        private void fSetConditionToConfigAutorun() {
            if (null != CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun) {
                //
                m_stAutorunInfo.emMode = (emAutorunMode)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.Mode;
                m_stAutorunInfo.dPoint = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.Point;
                //
                m_stAutorunInfo.sOutputPath = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.OutputFolder;
                //
                m_stAutorunInfo.sCellFile = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.File;
                m_stAutorunInfo.dCellMulti = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.Multi;
                // The Cell and Background properties get new objects; fSetConfigAutorunSetting
                // later copies these same properties back into the configuration.
                this.Cell = new clsSubtractFile(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.File,
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.Conc,
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell.Multi);
                m_stAutorunInfo.sBackgroundFile = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.File;
                m_stAutorunInfo.dBackgroundMulti = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.Multi;
                this.Background = new clsSubtractFile(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.File,
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.Conc,
                    CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background.Multi);
                //
                m_stAutorunInfo.dConversionFactor = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor;
                this.ConversionFactor = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor;
                // The stored integer is cast straight to the enum type, with no range check.
                m_stAutorunInfo.emConversionFactorType = (clsImgAggrPrj.emAbsBaseType)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType;
                this.ConversionFactorType = (clsImgAggrPrj.emAbsBaseType)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType;
                // Normalize: refine prefix
                m_stAutorunInfo.sPrefix = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.RefinePrefix;
                // Normalize: SampleCounterNo(No.1 or No.2 or No.3 or No.4)
                m_stAutorunInfo.sSampleCounterNo = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.SampleCounterNo;
            }

            return;
        }

        /// <summary>
        /// Builds the CRLF-separated text shown before an autorun starts. It reads
        /// m_stAveragingInfo, m_stAutorunInfo and m_cCategoryData as they are, so the loaders
        /// should run first.
        /// </summary>
        private string fSetAutorunConfirmMsg() {
            string sMsg = "";
            string sWork = "";

            //
            string sMask = "None.";
            if (m_stAveragingInfo.bMaskFlg) {
                sMask = m_stAveragingInfo.sMaskFile;
            }

            //
            string sNormPrms = "None.";
            string sParamInfo = "";
            // The normalization text is "None." when normalization is off. With a factor it shows
            // the multiplier. Otherwise it shows the counter file, plus a detail line.
            if (m_stAveragingInfo.bNormlize) {
                if (m_stAveragingInfo.bUseFactor) {
                    sNormPrms = m_stAveragingInfo.dMultiplier.ToString();
                } else {
                    clsCounterFile cCounter = new clsCounterFile();
                    string sWork2 = m_stAveragingInfo.sColNo;
                    // Shows the counter's Name when the column number resolves, otherwise the raw
                    // column number string.
                    if (CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(sWork2, emCounterFileSearch.CounterNo, ref cCounter)) {
                        sWork2 = cCounter.Name;
                    }
                    sNormPrms = m_stAveragingInfo.sCounterFile;
                    sParamInfo = " -- [" + sWork2 + "]";
                    // Each value uses the format from getFormatToString(7), giving a line like "
                    // -- [name]-dark St: thickness Multiplier: multiplier".
                    sParamInfo += "-" + m_stAveragingInfo.dDarkFactor.ToString(clsCommonUtil.getFormatToString(7));
                    sParamInfo += " St: " + m_stAveragingInfo.dSampleThickness.ToString(clsCommonUtil.getFormatToString(7));
                    sParamInfo += " Multiplier: " + m_stAveragingInfo.dMultiplier.ToString(clsCommonUtil.getFormatToString(7));
                }
            }
            //
            sMsg = "Autorun-mode start with the following settings.\r\n\r\n";
            // Setting: Averaging
            //
            sWork = " - Input: " + m_stAveragingInfo.sInputPath;
            sMsg += sWork + "\r\n";
            //
            sWork = " - Mask: " + sMask;
            sMsg += sWork + "\r\n";
            //
            sWork = " - Output: " + m_stAveragingInfo.sOutputPath;
            sMsg += sWork + "\r\n";
            //
            sWork = " - Normalization: " + sNormPrms;
            sMsg += sWork + "\r\n";

            // The detail line is added only in the counter-file normalization case, the only path
            // that fills sParamInfo.
            if (0 < sParamInfo.Length) {
                sMsg += sParamInfo + "\r\n";
            }

            //
            sWork = " - OutputType: " + CLS_SETUP.CLS_CONF_PRC.getOutputType(m_stAveragingInfo.emOutputType);
            sMsg += sWork + "\r\n";

            // Setting: Autorun
            sWork = "";
            // A mode outside the four listed leaves sWork empty, so the line reads " - Mode: "
            // with nothing after it.
            switch (m_stAutorunInfo.emMode) {
                case emAutorunMode.Normal:
                    sWork = "Normal average.";
                    break;
                case emAutorunMode.PointPick:
                    sWork = POINTPICKVIEWER_PROCESS;
                    break;
                case emAutorunMode.BackSubtract1:
                case emAutorunMode.BackSubtract3:
                    sWork = "PointPick and BackSubtract";
                    if (m_stAutorunInfo.emMode == emAutorunMode.BackSubtract1) {
                        sWork += "[Subtract_1]";
                    } else if(m_stAutorunInfo.emMode == emAutorunMode.BackSubtract3) {
                        sWork += "[Subtract_3]";
                    }
                    break;
                default:
                    break;
            }
            sWork = " - Mode: " + sWork;
            sMsg += sWork + "\r\n";
            //
            if (m_stAutorunInfo.emMode == emAutorunMode.PointPick ||
                m_stAutorunInfo.emMode == emAutorunMode.BackSubtract1 ||
                m_stAutorunInfo.emMode == emAutorunMode.BackSubtract3) {
                //
                sWork = " - PickingPoint: " + m_stAutorunInfo.dPoint.ToString(clsCommonUtil.getFormatToString(7));
                sMsg += sWork + "\r\n";
                //
                if (m_stAutorunInfo.emMode == emAutorunMode.BackSubtract1 ||
                    m_stAutorunInfo.emMode == emAutorunMode.BackSubtract3) {
                    //
                    if (0 < m_stAutorunInfo.sCellFile.Length) {
                        sWork = " - Cell file: " + m_stAutorunInfo.sCellFile;
                        sMsg += sWork + "\r\n";
                    }
                    //
                    sWork = " - Background file: " + m_stAutorunInfo.sBackgroundFile;
                    sMsg += sWork + "\r\n";
                    //
                    sWork = " - OutputPath: " + m_stAutorunInfo.sOutputPath;
                    sMsg += sWork + "\r\n";
                    //
                    if (m_stAutorunInfo.emMode == emAutorunMode.BackSubtract3) {
                        // For the three-input mode, each category line appears only when that
                        // category has at least one file.
                        if (0 < m_cCategoryData.DarkData.FileCount) {
                            sWork = " - Dark: " + clsCommonUtil.getFileNumStr(m_cCategoryData.DarkData.FileCount) + " CounterFile: " + m_cCategoryData.DarkData.CounterFile;
                            sMsg += sWork + "\r\n";
                        }
                        if (0 < m_cCategoryData.AirData.FileCount) {
                            sWork = " - Air: " + clsCommonUtil.getFileNumStr(m_cCategoryData.AirData.FileCount) + " CounterFile: " + m_cCategoryData.AirData.CounterFile;
                            sMsg += sWork + "\r\n";
                        }
                        if (0 < m_cCategoryData.CellData.FileCount) {
                            sWork = " - Cell: " + clsCommonUtil.getFileNumStr(m_cCategoryData.CellData.FileCount) + " CounterFile: " + m_cCategoryData.CellData.CounterFile;
                            sMsg += sWork + "\r\n";
                        }
                        if (0 < m_cCategoryData.BackgroundData.FileCount) {
                            sWork = " - Background: " + clsCommonUtil.getFileNumStr(m_cCategoryData.BackgroundData.FileCount) + " CounterFile: " + m_cCategoryData.BackgroundData.CounterFile;
                            sMsg += sWork + "\r\n";
                        }
                        // An unparsable or out-of-range counter number yields an empty path, so
                        // the line still appears but ends after the label.
                        string sCounterPath = fGetCounterFilePath(m_stAutorunInfo.sSampleCounterNo);
                        sWork = " - Sample CounterFile: " + sCounterPath;
                        sMsg += sWork + "\r\n";
                    }
                    //
                    sWork = " - ConversionFactor: " + m_stAutorunInfo.dConversionFactor.ToString(clsCommonUtil.getFormatToString(7));
                    sMsg += sWork + "\r\n";
                }
            }
            //
            sWork = " - Refine: ";
            // sPrefix must not be null; an empty prefix is shown as "None.".
            if (0 < m_stAutorunInfo.sPrefix.Length) {
                sWork += m_stAutorunInfo.sPrefix;
            } else {
                sWork += "None.";
            }
            sMsg += sWork + "\r\n";
            //
            return sMsg;
        }

        /// <summary>
        /// Converts a 1-based counter number string into a path from m_arrCounterFile. For example,
        /// "2" gives index 1 and returns the second entry, while "0", "abc" or a number above the
        /// list's count returns "".
        /// </summary>
        private string fGetCounterFilePath(string sCounterNo) {
            string sGet = "";
            int iNo = -1;
            if (Int32.TryParse(sCounterNo, out iNo)) {
                iNo--;
                if (0 <= iNo && iNo < m_arrCounterFile.Count) {
                    sGet = m_arrCounterFile[iNo];
                }
            }
            return sGet;
        }

        /// <summary>
        /// Unpacks the detector record into the field-by-field overload.
        /// </summary>
        private void fSetConfDetector(stSetDetector stDetector) {
            fSetConfDetector(stDetector.sId, stDetector.sModel, stDetector.sImgExtension,
                stDetector.lWidth, stDetector.lHeight, stDetector.dPxWidth, stDetector.dPxHeight);
            return;
        }

        /// <summary>
        /// Writes detector fields into the live configuration in place. The first parameter goes to
        /// FileType and the model goes to DetectorType.
        /// </summary>
        private void fSetConfDetector(string sName, string sModel, string sImgExtension, long lWidth, long lHeight,
            double dPxWidth, double dPxHeight) {
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FileType = sName;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgExtension = sImgExtension;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixWidth = dPxWidth;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixHeight = dPxHeight;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DetectorType = sModel;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgWidth = lWidth;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight = lHeight;
            return;
        }

        /// <summary>
        /// Copies calibration values from the controls into a clone of the configuration, then
        /// installs a new configuration built from that clone. Fields not set here carry over from
        /// the previous configuration.
        /// </summary>
        private void fSetConfigControl() {
            //
            clsConfig cConf = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Clone();
            //
            double dWave = decimal.ToDouble(ntbWaveLength.Value);
            cConf.WaveLength = dWave;
            //
            double dDistance = decimal.ToDouble(ntbDistance.Value);
            cConf.Distance = dDistance;
            //
            cConf.Calibrant = CLS_SETUP.CLS_CONF_PRC.CALIBRANT_INFO.Calibrant[cmbCalibrant.SelectedIndex].Id;
            //
            cConf.Center = new PointF((float)ntbCenterX.Value, (float)ntbCenterY.Value);
            // Detector fields come from m_stCalibrationDetector, not from the current
            // configuration's detector.
            cConf.FileType = m_stCalibrationDetector.sId;
            cConf.ImgExtension = m_stCalibrationDetector.sImgExtension;
            cConf.PixWidth = m_stCalibrationDetector.dPxWidth;
            cConf.PixHeight = m_stCalibrationDetector.dPxHeight;
            cConf.DetectorType = m_stCalibrationDetector.sModel;
            long lWidth = m_stCalibrationDetector.lWidth;
            long lHeight = m_stCalibrationDetector.lHeight;
            cConf.ImgWidth = lWidth;
            cConf.ImgHeight = lHeight;
            //
            double dSlopeHorizontal = decimal.ToDouble(ntbHorizontal.Value);
            double dSlopeVertical = decimal.ToDouble(ntbVertical.Value);
            cConf.SlopeH = dSlopeHorizontal;
            cConf.SlopeV = dSlopeVertical;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO = new clsConfig(cConf);
            return;
        }

        /// <summary>
        /// Clears the autorun fields the chosen mode does not use, then writes the autorun
        /// settings, cell, background, facility, columns and counter list into the configuration.
        /// </summary>
        private void fSetConfigAutorunSetting(string[] arrCounterFile,
            string sFacilityId, string sCol0Id, string sCol1Id) {
            // Update Autorun-Info
            switch (m_stAutorunInfo.emMode) {
                // The clearing changes m_stAutorunInfo itself, so in Normal mode the point, output
                // path and conversion factor are also lost in memory. In PointPick mode only the
                // output path and factor are cleared.
                case emAutorunMode.Normal:
                    m_stAutorunInfo.dPoint = 0;
                    m_stAutorunInfo.sOutputPath = "";
                    m_stAutorunInfo.dConversionFactor = 0;
                    break;
                case emAutorunMode.PointPick:
                    m_stAutorunInfo.sOutputPath = "";
                    m_stAutorunInfo.dConversionFactor = 0;
                    break;
                case emAutorunMode.BackSubtract1:
                    break;
                case emAutorunMode.BackSubtract3:
                default:
                    break;
            }
            // Update CONFIG
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.Mode = (int)m_stAutorunInfo.emMode;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.Point = m_stAutorunInfo.dPoint;
            // Normalize: refine prefix
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.RefinePrefix = m_stAutorunInfo.sPrefix;
            //
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.OutputFolder = m_stAutorunInfo.sOutputPath;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.SampleCounterNo = m_stAutorunInfo.sSampleCounterNo;
            //
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactor = m_stAutorunInfo.dConversionFactor;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ConversionFactorType = (int)m_stAutorunInfo.emConversionFactorType;
            // Cell and Background must be non-null. New objects are built so that the
            // configuration and the form do not share them.
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Cell = new clsSubtractFile(this.Cell.File, this.Cell.Conc, this.Cell.Multi);
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Background = new clsSubtractFile(this.Background.File, this.Background.Conc, this.Background.Multi);
            //
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FacilityId = sFacilityId;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col0 = sCol0Id;
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Col1 = sCol1Id;
            // As in fSetConfAutorunData, the counter list is built from m_arrCounterFile.
            CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.CounterFiles = new List<clsCounterFileItem>(fGetCounterFileList(m_arrCounterFile.ToArray()));
            // Counter
            fSetConfigCategoryData();
            return;
        }

        /// <summary>
        /// Enables or disables the calibration groups and refinement panels together. The register
        /// button is affected only in debug mode, so outside it that button keeps its state.
        /// </summary>
        private void fLockCalControl(bool bEnable) {
            grpCalBC.Enabled = bEnable;
            ckbRefBC.Enabled = bEnable;
            grpCalWLSD.Enabled = bEnable;
            ckbRefWL.Enabled = bEnable;
            grpRefTilts.Enabled = bEnable;
            ckbRefTilts.Enabled = bEnable;
            grpCalCalibrant.Enabled = bEnable;
            //
            pnlRefine.Enabled = bEnable;
            pnlParamHistory.Enabled = bEnable;
            // Debugmode
            if (m_bDebug) {
                btnRegist.Enabled = bEnable;
            }
            //
            btnCalSave.Enabled = bEnable;
        }

        /// <summary>
        /// Enables or disables the detector, mask, calibration, averaging, category and subtraction
        /// controls together. When auto is true, btnAveAuto keeps its current state, so the autorun
        /// button is not disabled with the rest.
        /// </summary>
        public void fLockBtn(bool flg, bool auto = false) {
            // btnMskSave is set again below without this condition, so it ends up following flg
            // either way.
            if (null != CLS_SETUP.CLS_IMG_OPE.m_ImgData) {
                btnMskSave.Enabled = flg;
            }

            grpDetc.Enabled = flg;
            btnDetcSet.Enabled = flg;
            btnMskSave.Enabled = flg;
            grpMsk.Enabled = flg;

            //source
            btnCalSave.Enabled = flg;
            grpCalFile.Enabled = flg;
            grpCalSetting.Enabled = flg;
            grpCalDetector.Enabled = flg;
            pnlRefine.Enabled = flg;
            pnlParamHistory.Enabled = flg;
            //
            if (m_bDebug) {
                btnRegist.Enabled = flg;
            }
            //
            btnAveRun.Enabled = flg;
            grpAveInput.Enabled = flg;
            grpAveOutput.Enabled = flg;
            //
            grpI_pUnit.Enabled = flg;
            //
            dgvCategory_SetEnable(flg);
            lstImageFile_SetEnable(flg);
            //
            if (fGetDarkCountAverage()) {
                // stop NumericalUpDown update
                fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);
            }
            //
            uclSub1.Enabled = flg;
            uclSub2.Enabled = flg;
            uclSub3.Enabled = flg;
            //
            if (!auto) {
                btnAveAuto.Enabled = flg;
            }
        }

        /// <summary>
        /// Changes only the add-range button, through clsGuiUtil.btn_SetActive.
        /// </summary>
        private void fLockPnlAverage(bool active) {
            clsGuiUtil.btn_SetActive(btnAddRange, active);
        }

        private void fLockSubtract2CountPrc(bool bEnable) {

        }
    }
}

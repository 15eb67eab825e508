/*
 * Checks user input for the calibration, refinement and processing steps, saves the drawn mask to
 * a text file from a background worker, and samples the image along the reference rings of a
 * calibration. Each check method clears its error text and then runs every test, appending one "-
 * ..." line for each failure, so the user sees all problems at once. The survey code works sector
 * by sector. For each ring it takes the theory point, samples pixels across the ring width, picks
 * a peak, and writes the resulting survey point back into that ring's calibration circle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using clsImgAggrPrj;
using static clsImgAggrPrj.clsCommonUtil;
using static clsImgAggrPrj.clsSettingUtil;


namespace WAngler
{
    public partial class fmMain : clsInvisibleForm
    {
        /// <summary>
        /// Validates the inputs needed to register a calibration. These are a loaded image, the
        /// detector id, the model and size, the file type, a positive wavelength and distance, a
        /// chosen calibrant and a nonzero sector count. It returns false if any test fails, and
        /// retErr then holds every message.
        /// </summary>
        private bool fChkRegistCalibration(ref string retErr)
        {
            // retErr is passed by ref, so clearing it here keeps messages from an earlier call out
            // of this result.
            retErr = "";
            bool bRes = true;
            if (CLS_SETUP.CLS_IMG_OPE.m_ImgData == null)
            {
                bRes = false;
                retErr += "- Load an image data.\r\n";
            }
            if (m_stCalibrationDetector.sId == null)
            {
                bRes = false;
                retErr += "- Please select the detector name.\r\n";
            }
            else if (m_stCalibrationDetector.sId.Length == 0)
            {
                bRes = false;
                retErr += "- Please select the detector name.\r\n";
            }
            if (m_stCalibrationDetector.sModel == null)
            {
                bRes = false;
                retErr += "- Please select the detector model.\r\n";
            }
            else if (m_stCalibrationDetector.sModel.Length == 0)
            {
                bRes = false;
                retErr += "- Please select the detector model.\r\n";
            }
            else
            {
                // Width and height are only tested once a model is set, so a missing model reports
                // one message instead of three. Only zero counts as "not entered".
                if (m_stCalibrationDetector.lWidth == 0)
                {
                    bRes = false;
                    retErr += "- Please enter the image width.\r\n";
                }
                if (m_stCalibrationDetector.lHeight == 0)
                {
                    bRes = false;
                    retErr += "- Please enter the image height.\r\n";
                }
            }
            if (m_stCalibrationDetector.sImgExtension == null)
            {
                bRes = false;
                retErr += "- Please select the file tyle.\r\n";
            }
            else if (m_stCalibrationDetector.sImgExtension.Length == 0)
            {
                bRes = false;
                retErr += "- Please select the file tyle.\r\n";
            }
            // Wavelength and distance must be strictly positive, while the sector count below is
            // only required to be nonzero.
            if (ntbWaveLength.Value <= 0)
            {
                bRes = false;
                retErr += "- Please enter the wavelength.\r\n";
            }
            if (ntbDistance.Value <= 0)
            {
                bRes = false;
                retErr += "- Please enter the camera distance.\r\n";
            }
            if (cmbCalibrant.SelectedIndex == -1)
            {
                bRes = false;
                retErr += "- Please select the calibrant.\r\n";
            }
            if (ntbSector.Value == 0)
            {
                bRes = false;
                retErr += "- Please enter the num sector.\r\n";
            }
            return bRes;
        }

        /// <summary>
        /// Drawing rings only needs an image to be loaded. The result is false with a single
        /// message when m_ImgData is null.
        /// </summary>
        private bool fChkCalibDrawRing(ref string retErr)
        {
            retErr = "";
            bool bRes = true;
            if (CLS_SETUP.CLS_IMG_OPE.m_ImgData == null)
            {
                bRes = false;
                retErr += "- Load an image data.\r\n";
            }

            return bRes;
        }

        /// <summary>
        /// Validates a refinement request. It needs a loaded image and at least one refine item. It
        /// also needs a calibrant with at least one usable d-row or a complete added entry, a
        /// detector id and model, a positive wavelength and distance, and a nonzero sector count.
        /// </summary>
        private bool fChkRefineCalibration(ref string retErr)
        {
            retErr = "";
            bool bRes = true;
            if (CLS_SETUP.CLS_IMG_OPE.m_ImgData == null)
            {
                bRes = false;
                retErr += "- Load an image data.\r\n";
            }
            // The refine-wavelength item also needs one of the two radio buttons, so the code
            // knows whether wavelength or distance is refined. This branch is only reached when at
            // least one refine item is checked.
            if (!ckbRefBC.Checked && !ckbRefTilts.Checked && !ckbRefWL.Checked)
            {
                bRes = false;
                retErr += "- Refine item has not been selected.\r\n";
            }
            else if (ckbRefWL.Checked && !rdbDistance.Checked && !rdbWavelength.Checked)
            {
                bRes = false;
                retErr += "- Please select one or the other.[WaveLength/Camera distance]\r\n";
            }
            if (cmbCalibrant.SelectedIndex == -1)
            {
                bRes = false;
                retErr += "- Calibrant has not been selected.\r\n";
            }
            else
            {
                // n counts the rows before the first one that is checked and has a positive width
                // and value. For three rows where row 1 qualifies, n stops at 1. If none
                // qualifies, n reaches 3, the row count. The loop bound comes from myD_Backs, so
                // myD_Ckbs, myD_Widths and myD_Values must be at least as long.
                int n = 0;
                for (int i = 0; i < myD_Backs.Count(); i++)
                {
                    if (myD_Ckbs[i].Checked && myD_Widths[i].Value > 0 && myD_Values[i].Value > 0)
                    {
                        break;
                    }
                    n++;
                }
                // With no usable row, the request is still accepted when the added calibrant box
                // is checked. That entry is then tested on its own below.
                if (n >= myD_Backs.Count() && !ckbAdd.Checked)
                {
                    bRes = false;
                    retErr += "- Please select and setting Calibrant item.\r\n";
                }
                if (ckbAdd.Checked)
                {
                    // The added calibrant entry counts only when all three of its values are
                    // nonzero.
                    if (ntbD_AddN.Value == 0 || ntbD_AddW.Value == 0 || ntbD_Add.Value == 0)
                    {
                        bRes = false;
                        retErr += "- Please check the inputed Calibrant setting.\r\n";
                    }
                }
            }
            // The id check is reported as FileType and the model check as DetectorType. The model
            // is only tested when an id is present.
            if (m_stCalibrationDetector.sId == null || m_stCalibrationDetector.sId.Length == 0)
            {
                bRes = false;
                retErr += "- FileType has not been selected.\r\n";
            }
            else if (m_stCalibrationDetector.sModel == null || m_stCalibrationDetector.sModel.Length == 0)
            {
                bRes = false;
                retErr += "- DetectorType has not been selected.\r\n";
            }
            if (ntbWaveLength.Value <= 0)
            {
                bRes = false;
                retErr += "- Please enter the Wevelength.\r\n";
            }
            if (ntbDistance.Value <= 0)
            {
                bRes = false;
                retErr += "- Please enter the Camera distance.\r\n";
            }
            if (ntbSector.Value == 0)
            {
                bRes = false;
                retErr += "- Please specify Sector.\r\n";
            }
            return bRes;
        }

        /// <summary>
        /// Validates the processing settings in a fixed order: image extension, input folder,
        /// optional mask file, process unit, output folder, normalization and first output column.
        /// When auto is true, only the all-individual unit is allowed, and the output-name and
        /// range-list checks are skipped.
        /// </summary>
        private bool fChkProcessParam(bool auto, ref string retErr)
        {
            retErr = "";
            bool bRes = true;
            string lcInputPath = "";
            string lcAveInputPath = "";
            string lcAveOutputPath = "";
            if (m_stCalibrationDetector.sImgExtension == null)
            {
                retErr += "- Please select the [Image extension].\r\n";
                bRes = false;
            }
            else
            {
                // lcInputPath is reused as a scratch string for several unrelated inputs below.
                // Its value only matters within each block.
                lcInputPath = m_stCalibrationDetector.sImgExtension;
                if (lcInputPath.Length == 0)
                {
                    retErr += "- Please select the [image extension].\r\n";
                    bRes = false;
                }
            }
            lcAveInputPath = txtAveInputPath.Text.Trim();
            // The input folder is normalized with chkPathEnd because the range-list check compares
            // it with plain string equality against folders normalized the same way.
            lcAveInputPath = chkPathEnd(lcAveInputPath);
            if (lcAveInputPath.Length == 0)
            {
                retErr += "- Please enter the [InputDataPath].\r\n";
                bRes = false;
            }
            else if (!chkDirExists(lcAveInputPath))
            {
                retErr += "- Directory does not exist.[InputDataPath]\r\n";
                bRes = false;
            }
            if (ckbAveMask.Checked)
            {
                lcInputPath = txtAveMaskFile.Text.Trim();
                if (lcInputPath.Length == 0)
                {
                    retErr += "- Please enter the [MaskFile].\r\n";
                    bRes = false;
                }
                else if (!chkFileExists(lcInputPath))
                {
                    retErr += "- Input file does not exist.[MaskFile]\r\n";
                    bRes = false;
                }
            }
            // A count of zero valid range-list entries, with both "all" boxes unchecked, means
            // there is nothing to process.
            int iValidRangeList = fGetValidRangeListData();
            if (!ckbPrcAllIndiv.Checked && !ckbPrcAllAve.Checked && iValidRangeList == 0)
            {
                retErr += "- Please specify the [ProcessUnit].\r\n";
                bRes = false;
            }
            else if (auto)
            {
                // In auto mode the range list is counted again. Any averaging unit or any valid
                // range entry is rejected.
                if (ckbPrcAllAve.Checked || fGetValidRangeListData() > 0)
                {
                    retErr += "- In Auto-run mode, You can only select All-individual.\r\n";
                    bRes = false;
                }
            }
            else
            {
                if (ckbPrcAllAve.Checked)
                {
                    // An all-average output name must be present and must pass chkSaveFile. That
                    // call supplies the text of the message on failure.
                    lcInputPath = txtPrcAllAve.Text.Trim();
                    string lcRetSaveFile = "";
                    if (lcInputPath.Length == 0)
                    {
                        retErr += "- Please enter the [ProcessUnit/OutputName]\r\n";
                        bRes = false;
                    }
                    else if (!chkSaveFile(lcInputPath, ref lcRetSaveFile))
                    {
                        retErr += "- " + lcRetSaveFile + "[ProcessUnit/OutputName]\r\n";
                        bRes = false;
                    }
                }
                if (iValidRangeList > 0)
                {
                    // Each range entry's first image must sit in the chosen input folder. The loop
                    // stops at the first failure, so each kind of message appears at most once.
                    // RangeItem[0] requires every entry to hold at least one item.
                    for (int lp = 0; lp < ARR_RANGE_LIST.Count; lp++)
                    {
                        clsRangeSpecification item = ARR_RANGE_LIST[lp];
                        string lcLine = clsCommonUtil.getDirectoryName(item.RangeItem[0].FileName);
                        lcLine = clsCommonUtil.chkPathEnd(lcLine);
                        if (!lcAveInputPath.Equals(lcLine))
                        {
                            retErr += "-- There is no designated image data in the specified folder.[RangeList/ImageFile]\r\n";
                            bRes = false;
                            break;
                        }
                        // Only entries whose process is an averaging one need a name. Other
                        // entries may leave Name empty.
                        if (CLS_SETUP.CLS_CONF_PRC.getPrcAverage(item.Process) && item.Name.Length == 0)
                        {
                            retErr += "- Please enter the average name.[RangeList/AverageName]\r\n";
                            bRes = false;
                            break;
                        }
                    }
                }
            }
            lcInputPath = txtAveOutputPath.Text.Trim();
            if (lcInputPath.Length == 0)
            {
                retErr += "- Please enter the [OutputDataPath].\r\n";
                bRes = false;
            }
            else if (!chkDirExists(lcInputPath))
            {
                retErr += "- Directory does not exist.[OutputDataPath]\r\n";
                bRes = false;
            }
            // With normalization on, either a nonzero factor or the file-based method with all its
            // settings is required. Choosing neither is an error in itself.
            if (ckbNormlize.Checked)
            {
                if (rdbUseFactor.Checked)
                {
                    if (ntbUseFactor.Value == 0)
                    {
                        retErr += "- Please enter the [NormalizationFactor].\r\n";
                        bRes = false;
                    }
                }
                else if (rdbUseFile.Checked)
                {
                    clsFacility fclit = new clsFacility();
                    if (cmbFacility.SelectedIndex == -1)
                    {
                        retErr += "- Please select the [Facility].\r\n";
                        bRes = false;
                    }
                    else if (!CLS_SETUP.CLS_CONF_PRC.getFacilityInfo(cmbFacility.SelectedItem.ToString(),
                        emFacilitySearch.NAME, ref fclit))
                    {
                        retErr += "- Failed to get the configuration file. [Facility].\r\n";
                        bRes = false;
                    }
                    string lcRetCounterFile = "";
                    if (cmbAveCounterFile.SelectedIndex == -1)
                    {
                        retErr += "- Please select the [CounterFile].\r\n";
                        bRes = false;
                    }
                    else
                    {
                        string line2 = cmbAveCounterFile.SelectedItem.ToString();
                        lcAveOutputPath = "";
                        // fGetCounterFile returns the counter file, or an empty string on failure.
                        // lcAveOutputPath is reused here as the buffer for its error text, which
                        // is appended as it is returned.
                        lcRetCounterFile = fGetCounterFile(line2, ref lcAveOutputPath);
                        if (lcRetCounterFile.Length == 0)
                        {
                            bRes = false;
                            retErr += lcAveOutputPath;
                        }
                    }
                    if (cmbSubDark.SelectedIndex == -1)
                    {
                        string lcItems = "";
                        // Builds the list of choices for the message. With two entries A and B,
                        // the result is "A" or "B" followed by a space, giving - Please select "A"
                        // or "B" .
                        for (int n = 0; n < CMBITEM_SUBDARK.Length; n++)
                        {
                            if (lcItems.Length > 0) lcItems += "or ";
                            lcItems += "\"" + CMBITEM_SUBDARK[n] + "\" ";
                        }
                        retErr += "- Please select " + lcItems + ".\r\n";
                        bRes = false;
                    }
                    if (cmbNormCol.SelectedIndex == -1)
                    {
                        retErr += "- Please select the [Column].\r\n";
                        bRes = false;
                    }
                    if (!rdbUseDark.Checked && !rdbNonDark.Checked)
                    {
                        retErr += "- Please select \"Dark_counts\" or DarkFactor.\r\n";
                        bRes = false;
                    }
                    if (rdbUseDark.Checked)
                    {
                        lcAveOutputPath = "";
                        // The dark counter file is read from cell 3 of the first category row, so
                        // that row must exist. A null cell means no file was chosen.
                        if (dgvCategory.Rows[0].Cells[3].Value != null)
                        {
                            lcInputPath = dgvCategory.Rows[0].Cells[3].Value.ToString();
                            if (!fChkEntryCounterFile(lcInputPath, ref lcAveOutputPath))
                            {
                                retErr += lcAveOutputPath;
                                bRes = false;
                            }
                        }
                        else 
                        {
                            retErr += "- Please select the [Dark CounterFile].\r\n";
                            bRes = false;
                        }
                    }
                    // In the file-based method, the multiple factor and the sample thickness must
                    // both be nonzero.
                    if (ntbMultipleFactor.Value == 0)
                    {
                        retErr += "- Please enter the [NormalizationFactor].\r\n";
                        bRes = false;
                    }
                    if (ntbSampleThickness.Value == 0)
                    {
                        retErr += "- Please enter the [SampleThickness].\r\n";
                        bRes = false;
                    }
                }
                else
                {
                    retErr += "- Please select the setting method of Normalization.[Normalization]\r\n";
                    bRes = false;
                }
            }
            if (cmbAveOutCol.SelectedIndex == -1)
            {
                retErr += "- Please enter the [1stColumn].\r\n";
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Runs as background-worker work. It writes the mask of the first loaded image to
        /// MSK_SAVE_FILE in Shift_JIS. The file has three "#" header lines, then one line for each
        /// image row that has masked points. It returns false on an empty file name, a mask read
        /// failure or a cancel. Exceptions are logged and turned into false, and the writer is
        /// closed in finally on every path.
        /// </summary>
        private bool fSaveMaskData(object sender, DoWorkEventArgs e)
        {
            bool bRes = false;
            StreamWriter wt = null;
            BackgroundWorker bw = (BackgroundWorker)sender;
            List<string> lstLOG = new List<string>();
            string lcPrgBar = "";
            try
            {
                // An empty file name ends the save before any file is created.
                if (MSK_SAVE_FILE.Length == 0)
                {
                    return bRes;
                }
                long llH = (long)((clsImgData)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).Height;
                long llW = (long)((clsImgData)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).Width;
                string lcFName = ((clsImgData)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).FileName;
                // The mask array is indexed [x, y], width first, to match what getMaskData fills.
                bool[,] mask = new bool[llW, llH];
                string lcMaskErr = "";
                string line = "";
                // Progress messages are tab-separated tagged fields. <max>100 makes the bar a
                // percentage.
                lcPrgBar = "<cap>Saving...\t<max>100\t<percent>";
                bw.ReportProgress(0, lcPrgBar);
                lstLOG.Add("-->> MaskSave Start.");
                lstLOG.Add(" - MaskFile: " + MSK_SAVE_FILE);
                lstLOG.Add(" - ImgFile: " + lcFName);
                lstLOG.Add(" - Size: W=" + llW.ToString() + " H=" + llH.ToString());
                CLS_LOG.Write(lstLOG.ToArray(), true);
                // The file is created and the header is written before the mask is fetched. A
                // getMaskData failure therefore leaves a file holding only the header lines.
                wt = new StreamWriter(MSK_SAVE_FILE, false, Encoding.GetEncoding("shift_jis"));
                Console.WriteLine("<MaskSave Start> " + clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff"));
                line = "";
                line = "# ImageFile=" + lcFName;
                wt.WriteLine(line);
                line = "# Width=" + llW.ToString();
                wt.WriteLine(line);
                line = "# Height=" + llH.ToString();
                wt.WriteLine(line);
                if (!uclPict.getMaskData(ref mask, ref lcMaskErr))
                {
                    return bRes;
                }
                double rt = 0;
                for (long jj = 0; jj < llH; jj++)
                {
                    if (!fChkRunProcCancel(bw, e))
                    {
                        return bRes;
                    }
                    int iSpc = 0;
                    // Each row becomes "X Y" pairs separated by tabs. Rows with no points write no
                    // line at all, so a reader must go by the coordinates, not by line position.
                    Point[] prArr = uclPict.getMaskData1Line(mask, (int)jj);
                    line = "";
                    for (int ii = 0; ii < prArr.Length; ii++)
                    {
                        if (iSpc > 0) line += "\t";
                        line += prArr[ii].X.ToString() + " " + prArr[ii].Y.ToString();
                        iSpc++;
                    }
                    if (line.Length > 0)
                    {
                        wt.WriteLine(line);
                    }
                    // The percentage is rounded from the rows done. For a height of 1000, after
                    // row index 499 it is (500/1000)*100 = 50.
                    rt = Math.Round(((jj + 1.0) / llH) * 100.0);
                    lcPrgBar = "<cap>Saving...\t<percent>\t<vis>";
                    bw.ReportProgress((int)rt, lcPrgBar);
                }
                lcPrgBar = "<cap>All Complete !\t<vis>\t<percent>";
                // The final report switches the caption to the completion text. There is a short
                // pause before the end is logged.
                bw.ReportProgress((int)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight, lcPrgBar);
                Thread.Sleep(250);
                Console.WriteLine("<MaskSave End> " + clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff"));
                CLS_LOG.WriteOneLine("<<-- MaskSave End.", true);
                bRes = true;
            }
            catch (Exception ex)
            {
                string lcErr = "Err fSaveMaskData: " + ex.Message;
                CLS_LOG.HandleMessage(lcErr, false, false, true);
            }
            finally
            {
                if (wt != null)
                {
                    wt.Close();
                    wt.Dispose();
                    wt = null;
                }
            }
            return bRes;
        }

        /// <summary>
        /// Prints a tab-separated table of the theory points to the console. The header is printed
        /// first, then one row per point in list order.
        /// </summary>
        private void debugWriteConsoleTheory(List<clsCalibrationCycleInfo> arrTheory)
        {
            string lcItem = "";
            lcItem = "Enable\tAngle\tX\tY\tDist\tTheta\tValue";
            Console.WriteLine(lcItem);
            for (int ii = 0; ii < arrTheory.Count; ii++)
            {
                lcItem = arrTheory[ii].bEnable.ToString() + "\t"
                        + arrTheory[ii].dAngle + "\t"
                        + arrTheory[ii].pfPos.X + "\t"
                        + arrTheory[ii].pfPos.Y + "\t"
                        + arrTheory[ii].dDistance + "\t"
                        + arrTheory[ii].dTheta + "\t"
                        + arrTheory[ii].dValue;
                Console.WriteLine(lcItem);
            }
        }

        /// <summary>
        /// Samples the image across a ring at one point. getCoordinate2Distance lays out the sample
        /// positions for the given angle and width. Points outside the image or masked are marked
        /// disabled with a NaN value. The others take their pixel value from the first loaded
        /// image. It returns true if at least one point got a value, and retArr always receives
        /// every point, disabled ones included.
        /// </summary>
        private bool fGetWidthSurveyData(
            PointF pos, double angle, int width, int imgWidth, int imgHeight, ref stImageInfo[] retArr)
        {
            List<stImageInfo> arrNew = new List<stImageInfo>();
            bool bRet = false;
            getCoordinate2Distance(pos, angle, width, ref arrNew);
            // Each changed element is removed and reinserted at the same index. This writes the
            // modified value back while keeping the list's order and length.
            for (int ii = (arrNew.Count - 1); ii >= 0; ii--)
            {
                stImageInfo st = arrNew[ii];
                // The bounds are half-open. For an image 2048 wide, X = 2047 is kept and X = 2048
                // is dropped.
                if (st.pPos.X >= imgWidth || st.pPos.Y >= imgHeight || st.pPos.X < 0 || st.pPos.Y < 0)
                {
                    st.bEnabled = false;
                    st.dValue = double.NaN;
                    arrNew.RemoveAt(ii);
                    arrNew.Insert(ii, st);
                }
                else if (CLS_SETUP.getMaskData( st.pPos.X, st.pPos.Y))
                {
                    st.bEnabled = false;
                    st.dValue = double.NaN;
                    arrNew.RemoveAt(ii);
                    arrNew.Insert(ii, st);
                }
                else
                {
                    // For usable points, only the value is set here. The enable flag stays as
                    // getCoordinate2Distance produced it.
                    double dVal = ((clsImgData)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).getImgData(st.pPos.X, st.pPos.Y);
                    st.dValue = dVal;
                    arrNew.RemoveAt(ii);
                    arrNew.Insert(ii, st);
                    bRet = true;
                }
            }
            retArr = arrNew.ToArray();
            return bRet;
        }

        /// <summary>
        /// Builds the refinement survey. First it initializes retRef with the image size, the
        /// sector count, the pixel distance and the mask. Then it sets the overall calibration
        /// values and registers one theory ring per entry in ARR_REFINE_CALI_D. For each sector it
        /// samples every ring around its theory point and passes the samples to a peak picker. It
        /// returns true only if every sector finishes. A cancel or a picker failure throws, and
        /// retErr gets the message.
        /// </summary>
        private bool fGetSurveyData(BackgroundWorker bw, DoWorkEventArgs e,
            ulong ulWidth, ulong ulHeight, double[] arrD, double dPxDist, stCalibrationParam stParam, int iCount, int iMax,
            ref clsRefineCalibration retRef, ref string retErr)
        {
            bool bRes = false;
            string lcPrgBar = "";
            string lcAdd = "";
            // The distance is scaled by 10^7 before it is passed on. For example, 0.25 becomes
            // 2,500,000.
            double dMillimeter = stParam.dDistance * Math.Pow(10, 7);
            retErr = "";

            try
            {
                if (m_bDebugOmitCalibration)
                {
                    Console.WriteLine("[Debug]Omit GaussianFitting.");
                }
                // init has to come before setCalibrationTotal and setTheoryData. Rings are
                // registered in ARR_REFINE_CALI_D order, and the loops below rely on circle jj
                // matching entry jj.
                retRef.init(ulWidth, ulHeight, REFINE_CALI_SECTOR, dPxDist, CLS_SETUP.MASK_DATA, m_bDebug);
                retRef.setCalibrationTotal(
                      stParam.dWaveLength, dMillimeter, stParam.dHorizontal, stParam.dVertical, stParam.pfCenter);
                for (int ii = 0; ii < ARR_REFINE_CALI_D.Count; ii++)
                {
                    retRef.setTheoryData(ARR_REFINE_CALI_D[ii].d, ARR_REFINE_CALI_D[ii].n);
                }
                lcPrgBar = "<max>" + REFINE_CALI_SECTOR.ToString() + "\t<cap>Peak Fitting...";
                // A batch counter is added to the caption only for multi-image runs. iCount 0 with
                // iMax 3 gives " [1/3] ".
                if (iMax > 1)
                {
                    lcAdd = " [" + (iCount + 1).ToString() + "/" + iMax.ToString() + "] ";
                }
                lcPrgBar += lcAdd;
                lcPrgBar += "\t";
                bw.ReportProgress(0, lcPrgBar);
                Console.WriteLine("Theory: OK");
                int imgWidth = (int)ulWidth;
                int imgHeight = (int)ulHeight;
                // The reporting interval is a tenth of the sector count, kept between 1 and 10.
                // 360 sectors give 36, which is capped to 10. 50 give 5. 5 give 0, which is raised
                // to 1.
                int iInter = REFINE_CALI_SECTOR / 10;
                if (iInter > 10) iInter = 10;
                if (iInter == 0) iInter = 1;
                bool bRunAction = false;
                for (int ii = 0; ii < REFINE_CALI_SECTOR; ii++)     // 基準円の分割数 
                {
                    if (!fChkRunProcCancel(bw, e))
                    {
                        bRes = false;
                        throw new Exception("[Survey] Interrupted.");
                    }
                    // Progress is thinned only in the debug omit mode. Otherwise every sector is
                    // reported.
                    if (m_bDebugOmitCalibration)
                    {
                        if (ii % iInter == 0)   // iInter回に一回だけ、
                        {
                            bRunAction = true;
                        }
                        else
                        {
                            bRunAction = false;
                        }
                    }
                    else
                    {
                        bRunAction = true;
                    }
                    if (bRunAction)
                    {
                        lcPrgBar = "<cap>Peak Fitting...";
                        lcPrgBar += lcAdd;
                        lcPrgBar += "\t<vis>";
                        bw.ReportProgress(ii, lcPrgBar);
                    }
                    // A fresh sample set is built for each sector. Each ring starts disabled and
                    // is enabled only when fGetWidthSurveyData finds at least one usable pixel.
                    clsSurveyCalData[] dSurCal = new clsSurveyCalData[ARR_REFINE_CALI_D.Count];
                    for (int jj = 0; jj < ARR_REFINE_CALI_D.Count; jj++)
                    {
                        dSurCal[jj] = new clsSurveyCalData();
                        dSurCal[jj].d = ARR_REFINE_CALI_D[jj].d;
                        dSurCal[jj].bEnabled = false;
                        clsCalibrationCircle cal = retRef.getCalibrationCircle(jj);
                        stCalibrationPoint theory = cal.GetTheoryPoint(ii);
                        if (fGetWidthSurveyData(theory.pfPos, theory.dAngle, ARR_REFINE_CALI_D[jj].iWidth, 
                            imgWidth, imgHeight, ref dSurCal[jj].stArrData))
                        {
                            dSurCal[jj].bEnabled = true;
                        }
                    }
                    // The debug mode takes the raw maximum. Without gnuplot, the maximum is
                    // refined by getCenterValueInfo. A false result from either throws and ends
                    // the whole survey.
                    if (m_bDebugOmitCalibration)
                    {
                        if (!fGetSurveyDataOmitGaussian(bw, e, ii, arrD, ref retRef, ref dSurCal, ref retErr))
                        {
                            throw new Exception("[Error] OmitGaussianFitting error.");
                        }
                    }
                    else if (!LINKAGE_EXTERNAL_EXE.bLinkageGnuplot)
                    {
                        if (!fGetSurveyDataNoGnuplot(bw, e, ii, arrD, ref retRef, ref dSurCal, ref retErr))
                        {
                            throw new Exception("[Error] NonGnuplot error.");
                        }
                    }
                    // bRes is set in every pass, so a sector count of zero skips the loop and
                    // returns false.
                    bRes = true;
                    Console.WriteLine("[" + ii.ToString() + "]Survey: 準備OK");
                }
            }
            catch (Exception er)
            {
                bRes = false;
                retErr = er.Message;
            }
            return bRes;
        }
        
        /// <summary>
        /// Asks retRef.getPeakToGnuplot for the peaks of all rings at this sector's angle, taken
        /// from circle 0. It then stores each ring's peak as its survey point with position,
        /// distance from the centre, 2θ and value. It returns the result of getPeakToGnuplot.
        /// </summary>
        private bool fGetSurveyDataGnuplot(BackgroundWorker bw, DoWorkEventArgs e,
            int iIndex, double[] arrD, ref clsRefineCalibration retRef, ref clsSurveyCalData[] retSurCal, ref string retErr)
        {
            bool bRes = false;
            retErr = "";
            string lcStatus = "";
            List<string> lstStatus = new List<string>();
            lstStatus.Clear();
            double dDist = 0;
            stSurveyPeak[] stPeak = null;
            clsCalibrationCircle cal = retRef.getCalibrationCircle(0);
            stCalibrationPoint theory = cal.GetTheoryPoint(iIndex);

            bRes = retRef.getPeakToGnuplot(theory.dAngle, false, arrD, retSurCal, ref stPeak);

            for (int jj = 0; jj < ARR_REFINE_CALI_D.Count; jj++)
            {
                stCalibrationPoint set = new stCalibrationPoint();
                cal = retRef.getCalibrationCircle(jj);
                theory = cal.GetTheoryPoint(iIndex);
                dDist = 0;
                set.dAngle = theory.dAngle;
                set.bEnable = stPeak[jj].stPeak.bEnabled;
                set.pfPos = new PointF((float)stPeak[jj].stPeak.pPos.X, (float)stPeak[jj].stPeak.pPos.Y);
                double dbPosX = set.pfPos.X;
                double dbPosY = set.pfPos.Y;
                // The distance is measured from the peak to the circle centre in pixels, and 2θ is
                // derived from it below.
                dDist = clsSettingUtil.getDistance2Point(dbPosX, dbPosY, cal.Center.X, cal.Center.Y);
                set.dDistance = dDist;
                double dDistance = dDist;
                // 2θ is the arctangent of the pixel distance times PxDist over the camera
                // distance, in radians. For example, 100 px × 0.1 / 50 = 0.2 gives about 0.197.
                double dTeta = dDistance * cal.PxDist / cal.Distance;
                set.dTwoTheta = Math.Atan(dTeta);

                set.dValue = stPeak[jj].stPeak.dValue;
                // A missing peak also disables the theory point, so the theory and survey entries
                // for this sector agree.
                if (!set.bEnable)
                {
                    theory.bEnable = false;
                }
                // Changes are made on the circle obtained above and then written back to retRef
                // with updateCalibrationCircle.
                cal.SetSurveyData(iIndex, set);
                cal.SetTheoryData(iIndex, theory);
                retRef.updateCalibrationCircle(jj, cal);
                lcStatus = "D=" + arrD[jj].ToString()
                    + " FLG=" + set.bEnable.ToString() + " Pos X=" + set.pfPos.X.ToString() + " Y=" + set.pfPos.Y.ToString() + " ";
                lcStatus += "Angle=" + set.dAngle.ToString() + " Dist=" + set.dDistance.ToString() + " Val=" + set.dValue.ToString();
                Console.WriteLine(lcStatus);
            }
            return bRes;
        }

        /// <summary>
        /// Picks each ring's peak without gnuplot. getMaxValueInfo fills iPos, and
        /// getCenterValueInfo takes it as its starting index and returns the chosen index. Rings
        /// without samples, or where no index is found, have both their theory and survey points
        /// disabled. It loops over arrD, so arrD must not be longer than retSurCal or the circle
        /// list, and it always returns true.
        /// </summary>
        private bool fGetSurveyDataNoGnuplot(BackgroundWorker bw, DoWorkEventArgs e,
            int iIndex, double[] arrD, ref clsRefineCalibration retRef, ref clsSurveyCalData[] retSurCal, ref string retErr)
        {
            bool bRes = false;
            retErr = "";
            string lcStatus = "";
            int iPos = 0;
            int iIndexMax = 0;
            double dDist = 0;
            for (int jj = 0; jj < arrD.Length; jj++)
            {
                stCalibrationPoint set = new stCalibrationPoint();
                clsCalibrationCircle cal = retRef.getCalibrationCircle(jj);
                stCalibrationPoint theory = cal.GetTheoryPoint(iIndex);
                set.dAngle = theory.dAngle;

                if (retSurCal[jj].bEnabled)
                {
                    // The samples still include the disabled NaN points, so the chosen index
                    // refers to the full sample array.
                    List<stImageInfo> arrValue = new List<stImageInfo>(retSurCal[jj].stArrData);
                    set.bEnable = true;
                    getMaxValueInfo(arrValue, ref iPos);
                    if (retRef.getCenterValueInfo(arrValue, iPos, ref iIndexMax))
                    {
                        set.pfPos = new PointF(arrValue[iIndexMax].pPos.X, arrValue[iIndexMax].pPos.Y);
                        double dbPosX = set.pfPos.X;
                        double dbPosY = set.pfPos.Y;
                        dDist = getDistance2Point(dbPosX, dbPosY, cal.Center.X, cal.Center.Y);
                        set.dDistance = dDist;
                        double dDistance = set.dDistance;
                        // 2θ is derived exactly as in the gnuplot path, from the centre distance,
                        // PxDist and the camera distance.
                        double dTeta = dDistance * cal.PxDist / cal.Distance;
                        set.dTwoTheta = Math.Atan(dTeta);
                        set.dValue = arrValue[iIndexMax].dValue;
                    }
                    else
                    {
                        theory.bEnable = false;
                        set.bEnable = false;
                    }
                }
                else
                {
                    theory.bEnable = false;
                    set.bEnable = false;
                }
                // The theory point is stored along with the survey point because it may have just
                // been disabled.
                cal.SetTheoryData(iIndex, theory);
                cal.SetSurveyData(iIndex, set);
                retRef.updateCalibrationCircle(jj, cal);
                lcStatus = "FLG=" + set.bEnable.ToString() + " X=" + set.pfPos.X.ToString() + " Y=" + set.pfPos.Y.ToString() + " ";
                lcStatus += "Angle=" + set.dAngle.ToString() + " Dist=" + set.dDistance.ToString() + " Val=" + set.dValue.ToString();
                Console.WriteLine(lcStatus);
            }
            bRes = true;
            return bRes;
        }

        /// <summary>
        /// Debug variant of the peak pick. It takes the sample at the index from getMaxValueInfo
        /// directly, with no centre refinement. The stored point, distance, 2θ and value are
        /// derived exactly as in fGetSurveyDataNoGnuplot, and it always returns true.
        /// </summary>
        private bool fGetSurveyDataOmitGaussian(BackgroundWorker bw, DoWorkEventArgs e,
            int iIndex, double[] arrD, ref clsRefineCalibration retRef, ref clsSurveyCalData[] retSurCal, ref string retErr)
        {
            bool bRes = false;
            retErr = "";
            string lcStatus = "";
            int iPos = 0;
            double dDist = 0;
            for (int jj = 0; jj < arrD.Length; jj++)
            {
                stCalibrationPoint set = new stCalibrationPoint();
                clsCalibrationCircle cal = retRef.getCalibrationCircle(jj);
                stCalibrationPoint theory = cal.GetTheoryPoint(iIndex);
                set.dAngle = theory.dAngle;

                if (retSurCal[jj].bEnabled)
                {
                    List<stImageInfo> arrValue = new List<stImageInfo>(retSurCal[jj].stArrData);
                    set.bEnable = true;
                    getMaxValueInfo(arrValue, ref iPos);
                    set.pfPos = new PointF(arrValue[iPos].pPos.X, arrValue[iPos].pPos.Y);
                    // This overload takes the centre and the peak as points, instead of separate X
                    // and Y values.
                    dDist = getDistance2Point(cal.Center, set.pfPos);
                    set.dDistance = dDist;
                    double dDistance = set.dDistance;
                    double dTeta = dDistance * cal.PxDist / cal.Distance;
                    set.dTwoTheta = Math.Atan(dTeta);
                    set.dValue = arrValue[iPos].dValue;
                }
                else
                {
                    // A ring with no usable samples for this sector is disabled in both lists,
                    // keeping them aligned by sector index.
                    theory.bEnable = false;
                    set.bEnable = false;
                }
                cal.SetTheoryData(iIndex, theory);
                cal.SetSurveyData(iIndex, set);
                retRef.updateCalibrationCircle(jj, cal);
                lcStatus = "FLG=" + set.bEnable.ToString() + " X=" + set.pfPos.X.ToString() + " Y=" + set.pfPos.Y.ToString() + " ";
                lcStatus += "Angle=" + set.dAngle.ToString() + " Dist=" + set.dDistance.ToString() + " Val=" + set.dValue.ToString();
                Console.WriteLine(lcStatus);
            }
            bRes = true;
            return bRes;
        }

        /// <summary>
        /// 各検出器点の理論値の座標作成
        /// </summary>
        private void fCreateTheoryCircles(stCalibrationParam stCondition, ref clsRefineCalibration retRef)
        {
            // Every ring builds its theory circle from the same condition. The ring count comes
            // from ARR_REFINE_CALI_D, so it must match the circles registered in fGetSurveyData.
            for (int ii = 0; ii < ARR_REFINE_CALI_D.Count; ii++)
            {
                clsCalibrationCircle cir = retRef.getCalibrationCircle(ii);
                cir.CreateTheoryCircle(stCondition);
            }
            return;
        }

        /// <summary>
        /// 有効な測定値であるか判定
        /// </summary>
        private void fJudgeSurveyData(ref clsRefineCalibration retRef)
        {
            double dWidth = 0;
            for (int ii = 0; ii < ARR_REFINE_CALI_D.Count; ii++)
            {
                // Each ring is judged with its own sampling width, the same iWidth used when its
                // samples were taken.
                dWidth = ARR_REFINE_CALI_D[ii].iWidth;
                clsCalibrationCircle cir = retRef.getCalibrationCircle(ii);
                cir.JudgeEnableData(dWidth);
            }
        }
    }
}

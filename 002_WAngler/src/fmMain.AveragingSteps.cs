/*
 * Runs the averaging pipeline as BackgroundWorker steps and reports progress as tab-separated tag
 * strings such as <max>, <cap> and <vis>. funcAveraging drives the main run. It builds the process
 * units and mask, sets up normalization, then calls funcMakeCoordinate to fill
 * CLS_SETUP.ARR_COORDINATE and funcAggregateDark to get the dark aggregate. It then averages each
 * unit and writes it through funcOutputAve. funcAutoSubtract1 subtracts one background from each
 * sample, and funcCategoryAverageData attaches counter files and channel info to the dark, air,
 * cell and background categories. Every step returns false to stop the run, and some also set
 * e.Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using clsImgAggrPrj;

namespace WAngler
{
    public partial class fmMain : clsInvisibleForm
    {
        /// <summary>
        /// Turns the image geometry into ring coordinates. The number of rings is the
        /// center-to-edge value from getCenterEdge divided by the pixel pitch, rounded down. When
        /// fChkAggPrcParam accepts the parameters, CLS_SETUP.ARR_COORDINATE is rebuilt with one
        /// Point array per ring. Otherwise the existing list is left as it is. It returns false
        /// only when a cancel check stops it; every other path returns true.
        /// </summary>
        private bool funcMakeCoordinate(object sender, DoWorkEventArgs e, stCalibrationParam stNowParam)
        {
            bool bRet = false;
            BackgroundWorker worker = (BackgroundWorker)sender;
            string strRet = "";
            string strTrc = "";
            long lDatLen = 0;

            //------------------------------------------------------------
            // 最大範囲算出 
            //------------------------------------------------------------
            strRet = "<cap>Preparing[Distance]...\t<notvis>";
            worker.ReportProgress(0, strRet);
            // The value returned here depends only on the configured center and image size, so it
            // sets the number of rings before any pitch scaling.
            lDatLen = CLS_SETUP.CLS_IMG_OPE.getCenterEdge(
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X,
                CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y,
                (int)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgWidth,
                (int)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight);
            // Example: a returned value of 1000 with a pitch of 3 gives 333.33, and the floor on
            // the next line gives 333 rings.
            double dLen = lDatLen / m_stAveragingInfo.dPixPitch;
            lDatLen = (long)Math.Floor(dLen);
            if (!clsGuiUtil.checkRunProcCancel(worker, e)) { return bRet; }

            // The time-stamped form goes to the console, and the shorter form without the date
            // goes to the log.
            strTrc = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " Range:0-" + lDatLen.ToString();
            System.Console.WriteLine(strTrc);
            strTrc = " - Range: 0-" + lDatLen.ToString();
            CLS_LOG.WriteOneLine(strTrc, true);

            strRet = "<cap>Complete[Distance].\t<notvis>";
            worker.ReportProgress(0, strRet);

            double dSlopeH = 0;
            double dSlopeV = 0;
            double dTanH, dTanV;

            //------------------------------------------------------------
            // Coordinateの作成  
            //------------------------------------------------------------
            if (fChkAggPrcParam(stNowParam))
            {
                // <max>100 switches the progress bar to a percent scale for the ring loop below.
                strRet = "<max>100\t<cap>Preparing[Coordinate]...\t<vis>\t<percent>";
                worker.ReportProgress(0, strRet);
                CLS_LOG.WriteOneLine("-->> Preparing[Coordinate] Start.", true);

                // The list is replaced rather than appended to, so rings from an earlier run
                // cannot remain. Entry k of the list holds ring k+1.
                CLS_SETUP.ARR_COORDINATE = null;
                CLS_SETUP.ARR_COORDINATE = new System.Collections.ArrayList();

                dSlopeH = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeH;
                dSlopeV = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeV;
                dTanH = clsSettingUtil.getRadianFromDegree(dSlopeH);
                dTanV = clsSettingUtil.getRadianFromDegree(dSlopeV);

                double d, w, h;
                // Distance, pixel width and pixel height are all multiplied by the same factor of
                // 10^7, so their ratios are unchanged when passed to clsSlopeCoordinate.
                d = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Distance * Math.Pow(10, 7);
                w = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixWidth * Math.Pow(10, 7);
                h = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixHeight * Math.Pow(10, 7);

                // One slope object serves every ring. Only the radius changes per iteration.
                clsSlopeCoordinate cSlope = new clsSlopeCoordinate(CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center, d, w, h, m_stAveragingInfo.dPixPitch, dSlopeH, dSlopeV);
                // Rings run from 1 up to and including lDatLen, and ring i uses radius i times the
                // pitch. With a pitch of 2.5, ring 4 uses radius 10. When lDatLen is 0 the loop
                // does not run and the list stays empty.
                for (int i = 1; i <= lDatLen; i++)
                {
                    if (!clsGuiUtil.checkRunProcCancel(worker, e)) { return bRet; }
                   
                    Point[] arrPoints = null;
                    // arrPoints is filled through the ref argument. Its Length is read on the next
                    // line, so the call is expected to always assign it.
                    CLS_SETUP.CLS_IMG_OPE.getAllCoordinatesCircle(cSlope, (int)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgWidth, (int)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight, i * m_stAveragingInfo.dPixPitch, ref arrPoints);
                    System.Console.WriteLine("[" + i.ToString() + "] " + arrPoints.Length.ToString());
                    CLS_SETUP.ARR_COORDINATE.Add(arrPoints);

                    double dPer = Math.Round((double)(i + 1) / lDatLen * 100);
                    strRet = "<cap>Preparing[Coordinate]...\t<vis>\t<percent>";
                    worker.ReportProgress((int)dPer, strRet);
                }
                CLS_LOG.WriteOneLine("<<-- Preparing[Coordinate] End.", true);
            }
            // This trace prints whether or not the coordinates were rebuilt.
            strTrc = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " GetCoordinate: " + lDatLen.ToString();
            System.Console.WriteLine(strTrc);

            strRet = "<cap>Complete[Coordinate].\t<vis>";
            worker.ReportProgress(0, strRet);

            bRet = true;
            return bRet;
        }


        /// <summary>
        /// When dark subtraction is on, builds the dark aggregate with clsAveragingFunc and hands a
        /// clone back through retDark. When it is off, retDark stays null and the method returns
        /// true. A cancel or a failed makeDarkAggrData returns false.
        /// </summary>
        private bool funcAggregateDark(object sender, DoWorkEventArgs e, ref clsImgAggrPrj.clsImgAggr retDark)
        {
            bool bRet = false;
            BackgroundWorker worker = (BackgroundWorker)sender;
            string strRet = "";
            string strTrc = "";
            List<string> arrString = new List<string>();
            clsDebugOutput cbDebug = null;

            // Setting null first means the caller sees null on the no-dark path and on every
            // failure path.
            retDark = null;
            //------------------------------------------------------------
            // ダークフィルファイルあり
            //------------------------------------------------------------
            if (m_stAveragingInfo.bSubtractDark)
            {
                if (!clsGuiUtil.checkRunProcCancel(worker, e)) { return bRet; }
                arrString.Clear();
                strRet = "<cap>Dark File Averaging...\t<notvis>";
                worker.ReportProgress(0, strRet);

                // Null is passed where the dark aggregate would go, because this call produces the
                // dark aggregate itself.
                clsAveragingFunc cImgAve = new clsAveragingFunc(CLS_SETUP, CLS_LOG, m_cCategoryData, m_stAveragingInfo, null, m_bDebug);
                cImgAve.DarkUnit = CLS_SETUP.DARK_UNIT;
                if (!cImgAve.makeDarkAggrData()) 
                { 
                    return bRet; 
                }
                // The caller gets a Clone, and the averaging object is then released.
                retDark = cImgAve.DarkAggr.Clone();
                cImgAve = null;

                strRet = "<cap>Dark File Averaging...\t<notvis>";
                worker.ReportProgress(0, strRet);

                strTrc = "Dark File Averaging ...OK.";
                arrString.Add(strTrc);
                if (cbDebug != null)
                {
                    cbDebug.Close();
                    cbDebug.Dispose();
                    cbDebug = null;
                }
                CLS_LOG.Write(arrString.ToArray(), true);
            }
            bRet = true;
            return bRet;
        }


        /// <summary>
        /// Main averaging run. The order is: build process units, match category samples, prepare
        /// the mask, set up normalization, build ring coordinates, aggregate the dark, average and
        /// output each unit, then store the parameters and clean up. It returns true only when it
        /// reaches the end.
        /// </summary>
        private bool funcAveraging(object sender, DoWorkEventArgs e)
        {
            bool bRet = false;
            BackgroundWorker worker = (BackgroundWorker)sender;
            string strRet = "";
            string strTrc = "";
            List<string> arrString = new List<string>();
            arrString.Clear();
            List<clsPlotParam> arrParam = new List<clsPlotParam>();

            strTrc = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " -->> Averaging start.";
            Console.WriteLine(strTrc);

            List<string> arrLog = new List<string>();
            //------------------------------------------------------------
            // 処理単位を取得
            //------------------------------------------------------------
            if (!clsGuiUtil.checkRunProcCancel(worker, e)) { return bRet; }
            strRet = "<cap>Preparing[TargetFile]...\t<vis>";
            worker.ReportProgress(0, strRet);

            // When the units cannot be built, e.Cancel is set so the worker completes as
            // cancelled.
            if (!CLS_SETUP.makeArrProcessUnit(m_stAveragingInfo, m_cCategoryData.DarkData, m_stAutorunInfo.sPrefix))
            {
                e.Cancel = true;
                return bRet;
            }

            // The averaging loop indexes m_arrCategorySample with the same index as
            // ARR_PROCESS_UNIT_ALL, so the samples are set only after the units exist.
            fSetCategorySample();

            strTrc = " - Preparing[TargetFile]...OK";
            CLS_LOG.WriteOneLine(strTrc, true);

            if (!clsGuiUtil.checkRunProcCancel(worker, e)) { return bRet; }

            // iMax is taken before the loop and later serves as the progress maximum and the final
            // progress value.
            int iMax = CLS_SETUP.ARR_PROCESS_UNIT_ALL.Count;
            int iProg = 0;

            strRet = "<cap>Complete[TargetFile].\t<vis>";
            worker.ReportProgress(0, strRet);

            //------------------------------------------------------------
            // 処理単位を以下ループ
            //------------------------------------------------------------
            string sMaskFile = "";
            // The mask is recreated at the configured image size on every run and initialized
            // before any mask file is loaded over it.
            CLS_SETUP.MASK_DATA = null;
            CLS_SETUP.MASK_DATA = new bool[CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgWidth, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight];
            CLS_SETUP.initMaskData((int)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgWidth, (int)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight);

            if (m_stAveragingInfo.bMaskFlg)
            {
                strRet = "<cap>loading[MaskData]...\t<notvis>";
                worker.ReportProgress(0, strRet);
                sMaskFile = m_stAveragingInfo.sMaskFile;
                // A mask file that fails to load cancels the whole run before any averaging
                // starts.
                if (!CLS_SETUP.loadMaskData(sMaskFile, (int)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgWidth, (int)CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.ImgHeight))
                {
                    e.Cancel = true;
                    return bRet;
                }
            }

            if (m_stAveragingInfo.bNormlize)
            {
                strRet = "<cap>Preparing[Normlization]...\t<notvis>";
                worker.ReportProgress(0, strRet);

                // Normalization uses either a fixed multiplier or the counter files. The
                // counter-file branch sets the facility only when none is set yet and one was
                // supplied.
                if (m_stAveragingInfo.bUseFactor)
                {
                    CLS_SETUP.setNormlizeFactor(m_stAveragingInfo.dMultiplier);
                }
                else
                {
                    if (!m_cCategoryData.checkFacility() && (object)m_stAveragingInfo.cFacility != null) { m_cCategoryData.setFacility(m_stAveragingInfo.cFacility); }
                    m_cCategoryData.setCounterFileInfo(m_arrCounterFile.ToArray());
                }

                strRet = "<cap>Complete[Standardization].\t<notvis>";
                worker.ReportProgress(0, strRet);
            }

            // The parameters read here decide whether the coordinates are rebuilt, and they are
            // written back by fSetAggPrcParam after the loop.
            stCalibrationParam stNowParam = fGetAggPrcParam();
            // A coordinate failure returns false without setting e.Cancel here.
            if (!funcMakeCoordinate(sender, e, stNowParam))
            {
                return false;
            }

            //------------------------------------------------------------
            // ダークアグリゲートファイルを求める
            //------------------------------------------------------------
            clsImgAggrPrj.clsImgAggr cDark = null;
            // A dark failure sets the cancel flag and bRet but does not return here. cDark is then
            // null, and it is passed to every unit below.
            if (!funcAggregateDark(sender, e, ref cDark))
            {
                e.Cancel = true;
                bRet = false;
            }

            //------------------------------------------------------------
            // 以下、平均化処理（自動）
            //------------------------------------------------------------
            arrParam.Clear();
            if (iMax > 0)
            {
                // The bar maximum becomes the unit count, so progress is the index of the unit
                // being processed.
                strRet = "<max>" + iMax.ToString() + "\t<cap>Averaging...\t<vis>";
                worker.ReportProgress(0, strRet);
            }

            // Units are read from this array copy. The live list is cleared after the loop.
            stAveragingProcess[] stAveProc = CLS_SETUP.ARR_PROCESS_UNIT_ALL.ToArray();
            for (int parCnt = 0; parCnt < CLS_SETUP.ARR_PROCESS_UNIT_ALL.Count; parCnt++)
            {
                if (!clsGuiUtil.checkRunProcCancel(worker, e)) { return bRet; }

                //------------------------------------------------------------
                // 平均化実行
                //------------------------------------------------------------
                iProg = parCnt;
                arrLog.Clear();
                strRet = "<cap>Averaging...\t<vis>";
                worker.ReportProgress(iProg, strRet);

                strTrc = "Averaging [" + parCnt.ToString() + "] ...OK.";
                arrLog.Add(strTrc);

                // Units with no files skip averaging, but the autorun bookkeeping below still runs
                // for them.
                if (stAveProc[parCnt].arrFile.Length > 0)
                {
                    clsAveragingFunc cImgAve = new clsAveragingFunc(CLS_SETUP, CLS_LOG, m_cCategoryData, m_stAveragingInfo, cDark, m_bDebug);
                    cImgAve.AveUnit = stAveProc[parCnt];
                    cImgAve.DarkUnit = CLS_SETUP.DARK_UNIT;
                    if (cImgAve.makeImgAggrData())
                    {

                        strTrc = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " [" + parCnt.ToString() + "] Arrgenate";
                        System.Console.WriteLine(strTrc);
                        // Output happens only when this unit's category sample has an empty
                        // NoFiles array. Otherwise the averaged data is not written, and this
                        // unit's log lines are dropped when arrLog is cleared for the next unit.
                        if (m_arrCategorySample[parCnt].NoFiles.Length == 0)
                        {
                            // A failed write cancels the whole run. Units after this one are not
                            // processed.
                            if (!funcOutputAve(sender, e, stAveProc[parCnt], cImgAve, CLS_SETUP.ARR_PROCESS_UNIT_ALL[parCnt].arrFile, m_cCategoryData.DarkData.ChAve, m_arrCategorySample[parCnt].ChAve))
                            {
                                e.Cancel = true;
                                return bRet;
                            }
                            strTrc = " - OutputFile: " + stAveProc[parCnt].sProcessName;
                            arrLog.Add(strTrc);

                            string sPlottCate = "";
                            string sPlottType = "";
                            // The written file is recorded and loaded into the plot control. The
                            // ref arguments return the plot parameters used by the next three
                            // calls.
                            m_arrAutoAveFile.Add(stAveProc[parCnt].sProcessName);
                            uclPlt.setPlotFile(stAveProc[parCnt].sProcessName, ref arrParam, ref sPlottCate, ref sPlottType);
                            if (sPlottType.Length > 0) { uclPlt.initPlotData(); }
                            if (arrParam.Count > 0) { uclPlt.setPlotDataParam(arrParam.ToArray()); }
                            if (uclPlt.checkExcerptValueType(emPlotType.ImgAverage)) { uclPlt.setExcerptPlotParam(); }

                            strTrc = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " [" + parCnt.ToString() + "] Output";
                            System.Console.WriteLine(strTrc);


                            this.CLS_LOG.Write(arrLog.ToArray(), true);

                            // The aggregate is disposed after output on this path only.
                            cImgAve.ImgAggr.Dispose();
                            cImgAve = null;

                            if (this.CLS_DEBUG != null)
                            {
                                this.CLS_DEBUG.Close();
                                this.CLS_DEBUG.Dispose();
                                this.CLS_DEBUG = null;
                            }

                        }
                    }
                }

                //---------------------------------------------------------
                // 2013.07.13 AUTORUN_ON で無い場合は下記処理 
                //---------------------------------------------------------
                if (CLS_SETUP.AUTORUN_ON)
                {
                    // In autorun, the first file of each Individual unit is recorded as processed.
                    // Outside autorun, m_arrAutoAveFile is cleared on every iteration, after any
                    // add, so it ends each run empty.
                    if (((emProcessUnit)stAveProc[parCnt].emUnit).Equals(emProcessUnit.Individual) &&
                        stAveProc[parCnt].arrFile.Length > 0)
                    {
                        CLS_SETUP.AUTORUN_PRCED_FILE.Add(stAveProc[parCnt].arrFile[0]);
                    }
                }
                else
                {
                    m_arrAutoAveFile.Clear();
                }
            }

            // Clearing the units means the next run must build them again through
            // makeArrProcessUnit.
            CLS_SETUP.ARR_PROCESS_UNIT_ALL.Clear();

            // Files without counter information are kept in CLS_SETUP for later steps.
            string[] arrNoCounterFiles = fGetNoCounterFile();
            CLS_SETUP.ARR_NO_STANDARD_INFO = new List<string>(arrNoCounterFiles);

            fSetAggPrcParam(stNowParam);

            strTrc = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " <<-- Averaging End.";
            System.Console.WriteLine(strTrc);

            // The final report sets progress to iMax, and the thread then pauses 250 ms before
            // returning.
            if (iMax > 0)
            {
                strRet = "<cap>All Complete !\t<vis>";
                worker.ReportProgress(iMax, strRet);
                System.Threading.Thread.Sleep(250);
            }

            if (this.CLS_DEBUG != null)
            {
                this.CLS_DEBUG.Close();
                this.CLS_DEBUG.Dispose();
                this.CLS_DEBUG = null;
            }

            // Forces a full garbage collection after the per-unit aggregates have been released.
            GC.Collect();

            bRet = true;
            return bRet;
        }
        /// <summary>
        /// Writes one averaged unit. It copies the geometry from the config, the averaging settings
        /// and the result data into a clsOutputAveraging object and returns the result of
        /// outputData.
        /// </summary>
        private bool funcOutputAve(object sender, DoWorkEventArgs e, stAveragingProcess stAveProc, clsAveragingFunc cImgAve, string[] arrFile, clsCounterCh cDarkCh, clsCounterCh cCh)
        {
            bool bRet = false;
            BackgroundWorker worker = (BackgroundWorker)sender;
            string sOutFile = stAveProc.sProcessName;
            string sDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");

            clsCounterFile cCounter = new clsCounterFile();

            string sNormCol = "";
            // The normalization column name stays empty when no counter file matches sColNo.
            if (CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo(m_stAveragingInfo.sColNo, emCounterFileSearch.Disturbed, ref cCounter)) { sNormCol = cCounter.Name; }

            int iTypeOfFile = 0;
            // The extension of the first file picks the header format: .tif gives 1, .stl and .osc
            // give 2, .cbf gives 3, and anything else gives 0. Equals is case-sensitive, so ".TIF"
            // gives 0. arrFile must be non-empty, which the caller checks before averaging.
            string sExt = clsImgAggrPrj.clsCommonUtil.getFileExtension(stAveProc.arrFile[0]);
            if (sExt.Equals(".tif")) { iTypeOfFile = 1; }
            else if (sExt.Equals(".stl")) { iTypeOfFile = 2; }
            else if (sExt.Equals(".osc")) { iTypeOfFile = 2; }
            else if (sExt.Equals(".cbf")) { iTypeOfFile = 3; }        //2013.10.14変更

            string sFolder = clsCommonUtil.getDirectoryName(sOutFile);
            string sOutName = clsCommonUtil.getFileName(sOutFile);

            List<string> arrHeaderLine = new List<string>();
            arrHeaderLine = cImgAve.ImgAggr.getOutputHeaderLine(iTypeOfFile);

            clsOutputAveraging cOut = new clsOutputAveraging(emOutputDataType.ImgAverage, APPLICATION, VERSION, m_bDebug);
            cOut.Center = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center;
            cOut.Wavelength = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.WaveLength;
            cOut.Distance = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Distance;
            cOut.Horizontal = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeH;
            cOut.Vertical = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeV;

            cOut.PixWidth = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.PixWidth;
            cOut.PixPitch = m_stAveragingInfo.dPixPitch;
            cOut.CounterFile = m_stAveragingInfo.sCounterFile;
            cOut.DarkCounterFile = m_stAveragingInfo.sDarkCounterFile;
            cOut.DarkFactor = m_stAveragingInfo.dDarkFactor;
            cOut.Multiplier = m_stAveragingInfo.dMultiplier;
            cOut.NormCol = m_stAveragingInfo.sColNo;
            cOut.NormColName = sNormCol;
            cOut.Normlize = m_stAveragingInfo.bNormlize;
            cOut.UseFactor = m_stAveragingInfo.bUseFactor;
            cOut.OutputType = m_stAveragingInfo.emOutputType;
            cOut.setOutputFile(sFolder, sOutName);
            cOut.SampleThickness = m_stAveragingInfo.dSampleThickness;
            cOut.SubtractDark = m_stAveragingInfo.bSubtractDark;
            cOut.setImgHeader(arrHeaderLine.ToArray());
            cOut.setData(cImgAve.ImgAggr.RESULT_DATA);
            cOut.setFile(arrFile);
            cOut.setDarkFile(m_cCategoryData.DarkData.Files);

            // AdoptionDetailOutput is stored as a number, and any value above 0 turns detail
            // output on.
            cOut.AdoptionThreshold = CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AdoptionThreshold;
            bool blAdop = false;
            if (CLS_SETUP.CLS_CONF_PRC.SYSTEM_INFO.AdoptionDetailOutput > 0) { blAdop = true; }
            cOut.AdoptionDetailOutput = blAdop;
            cOut.ProcessUnit = stAveProc.emUnit;
            cOut.Facility = m_stAveragingInfo.cFacility;

            // Channel counts are passed only for counter-file normalization. This matches the
            // bUseFactor branch in funcAveraging.
            if (!m_stAveragingInfo.bUseFactor) 
            {
                cOut.setChCount(cDarkCh, cCh);
            }
            bRet = cOut.outputData();
            cOut = null;
            return bRet;
        }

        //Subtractの自動処理
        private bool funcAutoSubtract1(object sender, DoWorkEventArgs e)
        {
            // Loads the background once. Each sample is then subtracted from it, written to file
            // and added to the plot, with progress reported per sample. It returns false on an
            // empty background, a failed write or a cancel, and true otherwise.
            bool bRet = false;
            string strTrc;
            BackgroundWorker worker = (BackgroundWorker)sender;
            string strRet = "";
            List<string> arrString = new List<string>();
            arrString.Clear();
            List<clsPlotParam> arrParam = new List<clsPlotParam>();

            strTrc = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " --> Subtraction Start";
            Console.WriteLine(strTrc);

            strRet = "<cap>BackgroundFile Loading...";
            worker.ReportProgress(0, strRet);

            //------------------------------------------------------------
            // スーパースキャット処理クラスから・・・ 
            //------------------------------------------------------------
            clsSubtractCondition1Info cSSinfo = new clsSubtractCondition1Info();
            clsSubtractFileInfo cSSBack = null;
            cSSinfo.setBackground(m_cAutoSubtract1Cond.Background.File, m_cAutoSubtract1Cond.Background.Multi);
            // A background with no data cancels before any sample is touched.
            if (cSSinfo.Background.Data.Length == 0)
            {
                cSSinfo = null;
                e.Cancel = true;
                return bRet;
            }
            // Only a clone of the background is kept, and the loading object is released.
            cSSBack = cSSinfo.Background.Clone();
            cSSinfo = null;

            if (!clsGuiUtil.checkRunProcCancel(worker, e)) { return bRet; }

            //------------------------------------------------------------
            // 差分処理 
            //------------------------------------------------------------
            strRet = "<max>" + m_cAutoSubtract1Cond.Samples.Length.ToString() + "\t<cap>Subtracting...\t<vis>";
            worker.ReportProgress(0, strRet);
            // Samples whose data count differs from the background are collected here for the
            // current run.
            m_arrAutoSubSampleErr.Clear();
            for (int i = 0; i < m_cAutoSubtract1Cond.Samples.Length; i++)
            {
                strTrc = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");
                clsSubtract1Func oSS = new clsSubtract1Func(
                    m_cAutoSubtract1Cond.ConversionFactorType,
                    cSSBack.OutputType,
                    m_cAutoSubtract1Cond.ConversionFactor
                    );
                // Each sample gets its own Clone of the background rather than the shared copy.
                oSS.Background = cSSBack.Clone();
                if (oSS.subtractSample(
                    m_cAutoSubtract1Cond.Samples[i].File,
                    m_cAutoSubtract1Cond.Samples[i].Conc,
                    m_cAutoSubtract1Cond.Samples[i].Multi))
                {
                    // A data-count mismatch is recorded and the sample is not written, even when
                    // subtractSample returned true.
                    if (oSS.ErrMsg.Equals("The number of data is different."))
                    {
                        m_arrAutoSubSampleErr.Add(m_cAutoSubtract1Cond.Samples[i].File);
                    }
                    else
                    {
                        clsOutputSubtract cOutSS = new clsOutputSubtract(this.AppName, this.Version);
                        cOutSS.setCategoryCondition(emFileCategory.Background, m_cAutoSubtract1Cond.Background.File, m_cAutoSubtract1Cond.Background.Multi);
                        cOutSS.setCategoryCondition(emFileCategory.Sample, m_cAutoSubtract1Cond.Samples[i].File, m_cAutoSubtract1Cond.Samples[i].Multi, m_cAutoSubtract1Cond.Samples[i].Conc);
                        cOutSS.setOutputFile(m_cAutoSubtract1Cond.Output, m_cAutoSubtract1Cond.Samples[i].File);
                        cOutSS.ConversionFactor = m_cAutoSubtract1Cond.ConversionFactor;
                        cOutSS.OutputType = oSS.Sample.OutputType;
                        cOutSS.setData(oSS.Data);
                        bool bOutSS = cOutSS.outputData();
                        cOutSS = null;
                        // A failed write cancels the whole subtraction run.
                        if (!bOutSS)
                        {
                            e.Cancel = true;
                            return bRet;
                        }

                        string sPlottCate = "";
                        string sPlottType = "";
                        // Output paths are collected only in autorun, but the plot is updated in
                        // both modes.
                        if (this.CLS_SETUP.AUTORUN_ON)
                        {
                            m_arrAutoSubFile.Add(m_cAutoSubtract1Cond.Samples[i].Output);
                        }
                        //2013.05.21 プロット追加
                        uclPlt.setPlotFile(m_cAutoSubtract1Cond.Samples[i].Output, ref arrParam, ref sPlottCate, ref sPlottType);
                        if (sPlottType.Length > 0) { uclPlt.initPlotData(); }
                        if (arrParam.Count > 0) { uclPlt.setPlotDataParam(arrParam.ToArray()); }
                        if (uclPlt.checkExcerptValueType(emPlotType.Subtract)) { uclPlt.setExcerptPlotParam(); }
                    }
                }
                else
                {
                    // A failed subtraction is recorded only for the data-count mismatch. Other
                    // failures skip the sample without a record.
                    if (oSS.ErrMsg.Equals("The number of data is different."))
                    {
                        m_arrAutoSubSampleErr.Add(m_cAutoSubtract1Cond.Samples[i].File);
                    }
                }

                if (!clsGuiUtil.checkRunProcCancel(worker, e)) { return bRet; }

                strRet = "<cap>Subtracting...\t<vis>";
                // Progress uses the 0-based index, so the last value inside the loop is Length-1.
                // The report after the loop raises it to Length.
                worker.ReportProgress(i, strRet);

                oSS = null;
            }
            strRet = "<cap>All Complete!";
            worker.ReportProgress(m_cAutoSubtract1Cond.Samples.Length, strRet);
            System.Threading.Thread.Sleep(250);

            cSSBack = null;

            bRet = true;
            return bRet;
        }

        /// <summary>
        /// Sets the facility if none is set, loads the counter file info and looks up the two
        /// counter columns. For the dark, air, cell and background categories it then looks up each
        /// category's counter file. A category is stored back with a unit name only when a counter
        /// file name was found. Cell is handled only when it has files.
        /// </summary>
        private bool funcCategoryAverageData(object sender, DoWorkEventArgs e, bool bCell, string[] arrCounterFile, clsFacility cFacility, clsCounterFile cCount0, clsCounterFile cCount1)
        {
            bool bRet = false;
            string strRet = "";
            BackgroundWorker worker = (BackgroundWorker)sender;
            if (!clsGuiUtil.checkRunProcCancel(worker, e)) { return bRet; }

            //-----------------------------------------------------
            //  データを取得 
            //-----------------------------------------------------
            string strCol, strCol1;
            strCol = ""; strCol1 = "";

            if (!m_cCategoryData.checkFacility()) { m_cCategoryData.setFacility(cFacility); }
            m_cCategoryData.setCounterFileInfo(arrCounterFile);

            if ((object)cCount0 != null)
            {
                string iCol = cCount0.Id;
                strCol = cCount0.Name;
            }
            if ((object)cCount1 != null)
            {
                string iCol1 = cCount1.Id;
                strCol1 = cCount1.Name;
            }

            if (!clsGuiUtil.checkRunProcCancel(worker, e)) { return bRet; }
            strRet = "<cap>Category Processing...\t<novis>";
            worker.ReportProgress(0, strRet);

            // A column name stays empty when its counter argument is null, so the lookup runs with
            // an empty name.
            m_cCategoryData.getIndexToFacilityColName(strCol);
            m_cCategoryData.getIndexToFacilityColName(strCol1);

            clsCounterFileInfo cCounter = null;

            clsCategoryDataInfo cDark = m_cCategoryData.getCategoryDataInfo(emFileCategory.Dark);
            cCounter = m_cCategoryData.getCounterFileInfo(cDark.CounterNo, emCounterFileSearch.Disturbed);
            cDark.CounterFile = cCounter.FileName;
            // When the counter file name is empty, setCategoryDataInfo is not called for this
            // category.
            if (cDark.CounterFile.Length > 0)
            {
                cDark.UnitName = "DarkAve";
                m_cCategoryData.setCategoryDataInfo(emFileCategory.Dark, cDark, 0);
            }

            clsCategoryDataInfo cAir = m_cCategoryData.getCategoryDataInfo(emFileCategory.Air);
            cCounter = m_cCategoryData.getCounterFileInfo(cAir.CounterNo, emCounterFileSearch.Disturbed);
            cAir.CounterFile = cCounter.FileName;
            if (cAir.CounterFile.Length > 0)
            {
                cAir.UnitName = "AirAve";
                m_cCategoryData.setCategoryDataInfo(emFileCategory.Air, cAir, 0);
            }

            clsCategoryDataInfo cCell = m_cCategoryData.getCategoryDataInfo(emFileCategory.Cell);
            if (cCell.FileCount > 0)
            {
                cCounter = m_cCategoryData.getCounterFileInfo(cCell.CounterNo, emCounterFileSearch.Disturbed);
                cCell.CounterFile = cCounter.FileName;
                if (cCell.CounterFile.Length > 0)
                {
                    cCell.UnitName = "CellAve";
                    // Average channel info comes from channel 1 of the autorun cell file and is
                    // set only when that channel has a count above 0.
                    clsCounterCh cCh = clsDatUtil.getChInfoToDatFile(m_stAutorunInfo.sCellFile, 1);
                    clsCounterCh cCh2 = clsDatUtil.getChInfoToDatFile(m_stAutorunInfo.sCellFile, 2);
                    if (cCh != null)
                    {
                        if (cCh.ChCount > 0)
                        {
                            stChCount[] stCh = cCh.getChAll();
                            cCell.setAverageChInfo(stCh);
                        }
                    }
                    m_cCategoryData.setCategoryDataInfo(emFileCategory.Cell, cCell, 0);
                }
            }


            clsCategoryDataInfo cBk = m_cCategoryData.getCategoryDataInfo(emFileCategory.Background);
            cCounter = m_cCategoryData.getCounterFileInfo(cBk.CounterNo, emCounterFileSearch.Disturbed);
            cBk.CounterFile = cCounter.FileName;
            if (cBk.CounterFile.Length > 0)
            {
                cBk.UnitName = "BackAve";
                // Background gets the same channel 1 treatment as the cell category, read from the
                // autorun background file.
                clsCounterCh cCh = clsDatUtil.getChInfoToDatFile(m_stAutorunInfo.sBackgroundFile, 1);
                clsCounterCh cCh2 = clsDatUtil.getChInfoToDatFile(m_stAutorunInfo.sBackgroundFile, 2);
                if (cCh != null)
                {
                    if (cCh.ChCount > 0)
                    {
                        stChCount[] stCh = cCh.getChAll();
                        cBk.setAverageChInfo(stCh);
                    }
                }
                m_cCategoryData.setCategoryDataInfo(emFileCategory.Background, cBk, 0);
            }
            strRet = "<cap>Category Process Done !\t<vis>";
            // The final progress value is the number of category samples.
            worker.ReportProgress(m_arrCategorySample.Count, strRet);

            bRet = true;
            return bRet;
        }
    }
}

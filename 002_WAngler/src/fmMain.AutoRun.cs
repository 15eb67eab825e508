/*
 * Runs the autorun pipeline of the main form: averaging first, then an optional one-input or
 * three-input background subtraction, then passing the resulting files to a separate point-pick
 * viewer process over a remote channel. The three-input subtraction runs on a BackgroundWorker. It
 * loads the cell, background and sample data, takes transmittances from the category averages, and
 * writes one output file per sample while feeding the plot control. Form fields carry results
 * between stages: m_arrAutoAveFile, m_arrAutoSubFile and m_arrAutoSendFile hold file lists, and
 * m_cCategoryData holds the averages. Averaging must therefore fill the averaged list before
 * subtraction reads it. The file also holds Calibration and Refine screen helpers, counter-file
 * checks and the worker DoWork handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using clsImgAggrPrj;
using System.Resources;

namespace WAngler
{
    /// <summary>
    /// メインフォームクラス
    /// </summary>
    public partial class fmMain : clsInvisibleForm
    {
        #region プライベートメソッド
        /// <summary>
        /// SUBTRACTION3Data　Subtract処理
        /// </summary>
        /// <param name="sender">BackgroundWorker</param>
        /// <param name="e">イベント</param>
        /// <returns></returns>
        private bool funcAutoSubtract3(object sender, DoWorkEventArgs e)
        {
            // bRes stays false on every early exit and is set true at the end only after all
            // samples have been handled, so false always pairs with an abort or a cancel.
            bool bRes = false;
            // The sender is the worker that runs this method, used for ReportProgress and for the
            // cancellation checks below.
            BackgroundWorker bw = (BackgroundWorker)sender;

            string sCap = "";
            string sItem = "";
            List<string> arrCell = new List<string>();
            List<clsPlotParam> arrPlot = new List<clsPlotParam>();
            arrCell.Clear();

            // The timestamped start line goes only to the console, not to the progress caption.
            sItem = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss fff") + " --> Subtraction Start";
            Console.WriteLine(sItem);

            #region AverageData
            // Category平均値取得
            bool isCell = false;
            // The cell input is optional and counts as present only when it is configured with a
            // non-empty file path; isCell then controls both loading the cell and writing cell
            // results.
            if (m_cAutoSubtract3Cond.Cell != null && m_cAutoSubtract3Cond.Cell.File.Length > 0)
            {
                isCell = true;
            }

            // Category averages must be computed first, because every getTransmittance and
            // getOutputCategoryResult call below reads them; if averaging fails, the run is
            // cancelled and returns false.
            if (!funcCategoryAverageData(
                        sender,
                        e,
                        isCell,
                        m_cAutoSubtract3Cond.CounterFile,
                        m_cAutoSubtract3Cond.Facility,
                        m_cAutoSubtract3Cond.ColCounter0,
                        m_cAutoSubtract3Cond.ColCounter1
                ))
            {
                e.Cancel = true;
                return bRes;
            }
            #endregion

            #region SUBTRACTION_3Data読込み
            // obj is a temporary holder for the loaded cell and background data; their clones are
            // kept and obj is dropped once both are read.
            clsSubtractCondition3Info obj = new clsSubtractCondition3Info();
            clsSubtractFileInfo objCell = null;
            clsSubtractFileInfo objBackground = null;
            // Both counter columns are looked up by name in the category data, and these two
            // indexes are passed to every transmittance and result query below, so both names must
            // resolve for the results to be meaningful.
            int iIdxCol0 = m_cCategoryData.getIndexToFacilityColName(m_cAutoSubtract3Cond.ColCounter0.Name);
            int iIdxCol1 = m_cCategoryData.getIndexToFacilityColName(m_cAutoSubtract3Cond.ColCounter1.Name);

            clsCategoryDataInfo objCategory = null;

            // Cell
            if (isCell)
            {
                // Progress strings carry tagged fields such as <cap>, <max> and <vis>, separated
                // by tabs, which the progress handler reads.
                sCap = "<cap>CellFile Loading...\t";
                bw.ReportProgress(0, sCap);
                obj.setCell(m_cAutoSubtract3Cond.Cell.File, m_cAutoSubtract3Cond.Cell.Multi);
                // A cell file that yields no data aborts the whole run with Cancel set, before any
                // sample is handled.
                if (obj.Cell.Data.Length == 0)
                {
                    obj = null;
                    e.Cancel = true;
                    return bRes;
                }
                // The cell data is cloned so obj can be released; each sample later receives its
                // own clone of this copy.
                objCell = obj.Cell.Clone();

                objCategory = m_cCategoryData.getCategoryDataInfo(emFileCategory.Cell);
                // The image file list is taken from the loaded cell data only when the category
                // has no files yet, so files already entered are kept.
                if (m_cCategoryData.CellData.FileCount == 0)
                {
                    objCategory.setFile(obj.Cell.ImageFiles);
                }
                // 算出済データから出力信号チャンネル数をセット
                objCategory = m_cCategoryData.setChCount(objCategory);
                // The category info is written back because setChCount returns the object to
                // store, which may differ from the one passed in.
                m_cCategoryData.setCategoryDataInfo(emFileCategory.Cell, objCategory);
            }
            // Background
            sCap = "<cap>BackgroundFile Loading...\t";
            bw.ReportProgress(0, sCap);
            // Unlike the cell, the background is always loaded, and empty background data aborts
            // the run with Cancel.
            obj.setBackground(m_cAutoSubtract3Cond.Background.File, m_cAutoSubtract3Cond.Background.Multi);
            if (obj.Background.Data.Length == 0)
            {
                obj = null;
                e.Cancel = true;
                return bRes;
            }

            objCategory = m_cCategoryData.getCategoryDataInfo(emFileCategory.Background);
            if (m_cCategoryData.BackgroundData.FileCount == 0)
            {
                objCategory.setFile(obj.Background.ImageFiles);
            }
            // 算出済データから出力信号チャンネル数をセット
            objCategory = m_cCategoryData.setChCount(objCategory);
            m_cCategoryData.setCategoryDataInfo(emFileCategory.Background, objCategory);

            // The background is cloned before obj is released, and every sample gets a further
            // clone of this copy.
            objBackground = obj.Background.Clone();
            obj = null;

            // A false result from the cancel check ends the run here with bRes still false.
            if (!clsGuiUtil.checkRunProcCancel(bw, e))
            {
                return bRes;
            }

            // Sample データ
            for (int i = 0; i < m_cAutoSubtract3Cond.Samples.Length; i++)
            {
                // Cancellation is checked before each sample file is read, so a long sample list
                // can be stopped between files.
                if (!clsGuiUtil.checkRunProcCancel(bw, e))
                {
                    return bRes;
                }

                // Each sample .dat file supplies the image file list and counter file for that
                // sample's category info.
                clsDatFile objDatSample = new clsDatFile();
                // m_arrCategorySample is written by index, so it must already hold an entry at
                // position i; when a load fails, that entry keeps its previous content.
                if (objDatSample.loadDatFile(m_cAutoSubtract3Cond.Samples[i].File))
                {
                    // The per-sample info starts from a clone of the base sample template, so the
                    // template itself stays unchanged across samples.
                    objCategory = m_cAutorunBaseSample.Clone();
                    objCategory.setFile(objDatSample.ImageFiles);
                    objCategory.CounterFile = objDatSample.CounterFile;

                    // 算出済データから出力信号チャンネル数をセット
                    objCategory = m_cCategoryData.setChCount(objCategory);
                    m_arrCategorySample[i] = objCategory;
                }
            }
            #endregion

            #region 減算処理
            // <max> sets the progress range to the sample count. For 4 samples the maximum is 4,
            // each loop pass reports its index 0 to 3, and the final report sends 4.
            sCap = "<max>" + m_cAutoSubtract3Cond.Samples.Length.ToString() + "\t<cap>Subtracting...\t<vis>";
            bw.ReportProgress(0, sCap);

            // The error list is rebuilt on every run and collects sample files whose data counts
            // differ from the references; fAutoSubtract3 shows it afterwards.
            m_arrAutoSubSampleErr.Clear();
            for (int i = 0; i < m_cAutoSubtract3Cond.Samples.Length; i++)
            {
                clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");

                // If the sample transmittance fails checkDoubleValueEnable, the sample is skipped
                // entirely: no output file and no error entry.
                double dTransSample = m_cCategoryData.getTransmittance(m_arrCategorySample[i], iIdxCol0, iIdxCol1);

                clsSubtract3Func objFunc3 = null;
                if (clsCommonUtil.checkDoubleValueEnable(dTransSample))
                {
                    // コンストラクタ
                    objFunc3 = new clsSubtract3Func(m_cAutoSubtract3Cond.ConversionFactorType,
                        objBackground.OutputType, m_cAutoSubtract3Cond.ConversionFactor);


                    // Backgroundデータ
                    objFunc3.Background = objBackground.Clone();

                    // Cellデータ
                    if (isCell)
                    {
                        objFunc3.Cell = objCell.Clone();
                    }

                    // Background補正データ
                    objFunc3.TransmittanceBack = m_cCategoryData.getTransmittance(
                                                            emFileCategory.Background, iIdxCol0, iIdxCol1);
                    // UseCell follows whether cell data was loaded, which matches isCell. With no
                    // cell, the cell transmittance is passed as 0.0.
                    if (objCell != null)
                    {
                        // Cell補正データを使用する
                        objFunc3.UseCell = true;
                        objFunc3.Cell = objCell.Clone();
                        objFunc3.TransmittanceCell = m_cCategoryData.getTransmittance(
                                                                emFileCategory.Cell, iIdxCol0, iIdxCol1);
                    }
                    else
                    {
                        // Cell補正データを使用しない
                        objFunc3.UseCell = false;
                        objFunc3.TransmittanceCell = 0.0d;
                    }

                    // 減算処理
                    if (objFunc3.subtractSample(
                        m_cAutoSubtract3Cond.Samples[i].File,
                        m_cAutoSubtract3Cond.Samples[i].Conc,
                        m_cAutoSubtract3Cond.Samples[i].Multi, dTransSample))
                    {
                        // Even when subtractSample reports success, this exact message sends the
                        // sample to the error list instead of producing output, so the text must
                        // match exactly.
                        if (objFunc3.ErrMsg.Equals("The number of data is different."))
                        {
                            m_arrAutoSubSampleErr.Add(m_cAutoSubtract3Cond.Samples[i].File);
                        }
                        else
                        {
                            // 減算後データ出力
                            clsOutputSubtract3 objOutput = new clsOutputSubtract3(AppName, Version);
                            // This test checks only that a Cell condition exists, not that its
                            // file path is non-empty as isCell does, so a configured but empty
                            // cell entry is still written as a condition.
                            if (m_cAutoSubtract3Cond.Cell != null)
                            {
                                objOutput.setCategoryCondition(
                                                emFileCategory.Cell,
                                                m_cAutoSubtract3Cond.Cell.File,
                                                m_cAutoSubtract3Cond.Cell.Multi, -1.0d);
                            }

                            // Background 条件
                            objOutput.setCategoryCondition(
                                            emFileCategory.Background,
                                            m_cAutoSubtract3Cond.Background.File,
                                            m_cAutoSubtract3Cond.Background.Multi, -1.0d);
                            // Sample 条件
                            objOutput.setCategoryCondition(
                                            emFileCategory.Sample,
                                            m_cAutoSubtract3Cond.Samples[i].File,
                                            m_cAutoSubtract3Cond.Samples[i].Multi,
                                            m_cAutoSubtract3Cond.Samples[i].Conc);

                            // 出力ファイル条件
                            objOutput.setOutputFile(m_cAutoSubtract3Cond.Output, m_cAutoSubtract3Cond.Samples[i].File);
                            objOutput.ConversionFactor = m_cAutoSubtract3Cond.ConversionFactor;
                            objOutput.ConversionFactorType = m_cAutoSubtract3Cond.ConversionFactorType;
                            objOutput.OutputType = objFunc3.Sample.OutputType;

                            // 出力データセット
                            objOutput.setData(objFunc3.Data);

                            // Counter 条件
                            objOutput.setFacilityInfo(m_cAutoSubtract3Cond.Facility.Id, m_cAutoSubtract3Cond.Facility.Name);
                            // The boolean selects the column slot: true for counter column 0,
                            // false for counter column 1.
                            objOutput.setColInfo(true, m_cAutoSubtract3Cond.ColCounter0.Id, m_cAutoSubtract3Cond.ColCounter0.Name);
                            objOutput.setColInfo(false, m_cAutoSubtract3Cond.ColCounter1.Id, m_cAutoSubtract3Cond.ColCounter1.Name);

                            // dark
                            stCategoryOutputResult stRes = m_cCategoryData.getOutputCategoryResult(emFileCategory.Dark, iIdxCol0, iIdxCol1);
                            objOutput.setOutputCategoryResult(emFileCategory.Dark, stRes);

                            // air
                            stRes = m_cCategoryData.getOutputCategoryResult(emFileCategory.Air, iIdxCol0, iIdxCol1);
                            objOutput.setOutputCategoryResult(emFileCategory.Air, stRes);
                            objOutput.TransmittanceAir = m_cCategoryData.getTransmittance(emFileCategory.Air, iIdxCol0, iIdxCol1);

                            // cell
                            if (isCell)
                            {
                                stRes = m_cCategoryData.getOutputCategoryResult(emFileCategory.Cell, iIdxCol0, iIdxCol1);
                                objOutput.setOutputCategoryResult(emFileCategory.Cell, stRes);
                                objOutput.TransmittanceCell = m_cCategoryData.getTransmittance(emFileCategory.Cell, iIdxCol0, iIdxCol1);
                            }

                            // background
                            stRes = m_cCategoryData.getOutputCategoryResult(emFileCategory.Background, iIdxCol0, iIdxCol1);
                            objOutput.setOutputCategoryResult(emFileCategory.Background, stRes);
                            objOutput.TransmittanceBackground = m_cCategoryData.getTransmittance(emFileCategory.Background, iIdxCol0, iIdxCol1);

                            // sample
                            stRes = m_cCategoryData.getOutputCategoryResult(m_arrCategorySample[i], iIdxCol0, iIdxCol1);
                            objOutput.setOutputCategoryResult(emFileCategory.Sample, stRes, i);
                            objOutput.TransmittanceSample = m_cCategoryData.getTransmittance(m_arrCategorySample[i], iIdxCol0, iIdxCol1);
                            // Console diagnostics compare the transmittance given to the
                            // subtraction with the value stored on the writer, for background and
                            // then for sample.
                            Console.WriteLine(string.Format("{0} TramsBack:{1} OutputBack:{2}", i,
                                objFunc3.TransmittanceBack, objOutput.TransmittanceBackground));
                            Console.WriteLine(string.Format("{0} TramsSample:{1} OutputSample:{2}", i,
                                dTransSample, objOutput.TransmittanceSample));

                            // 出力
                            bRes = objOutput.outputData();
                            objOutput = null;
                            if (!bRes)
                            {
                                e.Cancel = true;
                                return bRes;
                            }

                            // plot 情報
                            string sPath = "";
                            string sItemName = "";
                            // In autorun mode, each output path is queued in m_arrAutoSubFile, and
                            // fAutoProcess later sends that list to the viewer.
                            if (CLS_SETUP.AUTORUN_ON)
                            {
                                m_arrAutoSubFile.Add(m_cAutoSubtract3Cond.Samples[i].Output);
                            }
                            // setPlotFile fills arrPlot, sPath and sItemName through ref; a
                            // non-empty item name triggers a plot data reset before the parameters
                            // are applied.
                            uclPlt.setPlotFile(m_cAutoSubtract3Cond.Samples[i].Output, ref arrPlot, ref sPath, ref sItemName);
                            if (sItemName.Length > 0)
                            {
                                uclPlt.initPlotData();
                            }
                            if (arrPlot.Count > 0)
                            {
                                uclPlt.setPlotDataParam(arrPlot.ToArray());
                            }
                            // Excerpt plot parameters are set only when the plot control reports
                            // the Subtract excerpt type.
                            if (uclPlt.checkExcerptValueType(emPlotType.Subtract))
                            {
                                uclPlt.setExcerptPlotParam();
                            }
                        }
                    }
                    else
                    {
                        // When subtraction fails, only the data-count mismatch is recorded; other
                        // failures leave no trace in the error list.
                        if (objFunc3.ErrMsg.Equals("The number of data is different."))
                        {
                            m_arrAutoSubSampleErr.Add(m_cAutoSubtract3Cond.Samples[i].File);
                        }
                    }
                }

                // Cancellation is checked again after each sample, so a cancel stops the run
                // before the next sample starts.
                if (!clsGuiUtil.checkRunProcCancel(bw, e))
                {
                    return bRes;
                }
                sCap = "<cap>Subtracting...\t<vis>";
                // The value reported is the zero-based index of the sample just handled.
                bw.ReportProgress(i, sCap);

                objFunc3 = null;
            }
            // The per-sample list is replaced with an empty list, so it must be filled up to the
            // sample count again before the next run indexes into it.
            m_arrCategorySample = new List<clsCategoryDataInfo>();
            #endregion

            #region 終了処理
            sCap = "<cap>All Complete!";
            // The final report sends the full sample count, which fills the range set by <max>.
            bw.ReportProgress(m_cAutoSubtract3Cond.Samples.Length, sCap);
            // The worker thread sleeps 250 ms after the final report, before it returns.
            System.Threading.Thread.Sleep(250);

            objBackground = null;
            bRes = true;
            #endregion
            return bRes;
        }

        /// <summary>
        /// Copies the FileName of each averaging item in order; an empty AveItem list gives an
        /// empty result.
        /// </summary>
        private List<string> fGetDatAveFileList(clsAverageSpecification ave)
        {
            List<string> arrRes = new List<string>();

            arrRes.Clear();
            for(int i=0; i<ave.AveItem.Count; i++)
            {
                string sFile = ave.AveItem[i].FileName;
                arrRes.Add(sFile);
            }

            return arrRes;
        }

        /// <summary>
        /// 処理のキャンセルチェック
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="e"></param>
        /// <returns>true：キャンセルされていない false：キャンセルされた</returns>
        private bool fChkRunProcCancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            // Returns true when work may continue. When a cancel is pending it also sets e.Cancel,
            // so the worker's completion reports the run as cancelled.
            bool bRes = false;

            if (bw.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                bRes = true;
            }
            return bRes;
        }

        private void fSetFileWatcher(bool start)
        {
        }

        /// <summary>
        /// Calibration画面：マッチングを算出する
        /// </summary>
        /// <param name="dC">中心座標差</param>
        /// <param name="dV">検出器サイズ（横,縦の最大値）</param>
        /// <returns>マッチング</returns>
        private double fGetPhi(double dC, double dV)
        {
            // Returns 0 when either input is zero, and otherwise 1 - dC*dV/1000. For example, dC =
            // 2 and dV = 50 give 1 - 100/1000 = 0.9, and any product above 1000 gives a negative
            // value.
            double dRes = 0.0d;

            if (dC == 0.0d || dV == 0.0d)
            {
                return dRes;
            }

            dRes = 1.0d - ((dC * dV) / 1000.0d);

            return dRes;
        }

        /// <summary>
        /// Refine画面ラベル、PictureBoxを更新します。
        /// </summary>
        /// <param name="dMatch">match</param>
        /// <param name="dDef">false：通常 true：未確定</param>
        private void fSetMatch(double dMatch, bool dDef)
        {
            // The label text and the picture box colour are both set from the same match value and
            // flag, then the Refine panel is refreshed so both repaint together.
            lblCalMatch_SetText(dMatch, dDef);
            pbxCalMatch_SetColor(dMatch, dDef);
            pnlRefine.Refresh();
        }

        /// <summary>
        /// 連携用エラー処理
        /// </summary>
        /// <param name="sErrs">エラー配列</param>
        private void fLinkageErrorHandling(string[] sErrs)
        {
            // Every error line is always echoed to the console; it is written to the log only when
            // log mode is on.
            for (int i = 0; i < sErrs.Length; i++)
            {
                Console.WriteLine(sErrs[i]);
            }

            // ログ出力
            if (CLS_LOG.LOG_MODE)
            {
                CLS_LOG.Write(sErrs, true);
            }
        }

        private void fStartPointPickViewer()
        {
            // The viewer path is the application startup folder joined through chkPathEnd with the
            // viewer executable name.
            string pickViewerPath = clsCommonUtil.chkPathEnd(System.Windows.Forms.Application.StartupPath) + APP_POINTPICKVIEWER;
            System.Drawing.Point viewerPoint = new System.Drawing.Point(20, 50);
            string pid = DEF_STR;
            string uri = DEF_STR;

            // When the viewer server is already running, the method returns without starting
            // another one and leaves the PID and URI labels unchanged.
            if (m_cRemote.checkServerExe())
            {
                return;
            }
            // The monitor key is generated once and then reused, so later starts use the same
            // process name, "PointPick_" plus the key.
            if (m_sMonitorKey.Length == 0)
            {
                m_sMonitorKey = clsCommonUtil.generatePassword(5);
            }

            if (clsCommonUtil.chkFileExists(pickViewerPath))
            {
                string process = "PointPick_" + m_sMonitorKey;
                string marshal = POINTPICKVIEWER_MARSHAL;

                // The server and the client channel are started separately. If the server fails,
                // the PID label shows DEF_STR; if the client fails, the URI label shows DEF_STR.
                bool bRes = m_cRemote.startServerExe(pickViewerPath, true, viewerPoint, process, marshal, POINTPICKVIEWER_INTERVAL, m_bDebug);
                bool bCli = m_cRemote.startClientChannel(process, marshal);

                if (bRes)
                {
                    pid = m_cRemote.ServerPid.ToString();

                    List<string> arrW = new List<string>();
                    arrW.Add("--> PointPickViewer Start");
                    arrW.Add(" - Process: " + process);
                    arrW.Add(" - Marshal: " + marshal);
                    CLS_LOG.HandleMessage(arrW.ToArray(), false, true, false);
                }
                if (bCli)
                {
                    uri = m_cRemote.Client.ProcessUri;
                }

                lblAutoPid.Text = pid;
                lblAutoUri.Text = uri;
            }
            else
            {
                // A missing viewer executable is logged together with the expected path.
                string sErr = "PointPickView don't started.";
                List<string> arrErr = new List<string>();
                arrErr.Add(sErr);

                sErr = "- Path: " + pickViewerPath;
                arrErr.Add(sErr);

                CLS_LOG.HandleMessage(arrErr.ToArray(), true, true, true);
            }
        }

        private void fMonitorPointPick(bool bStart)
        {
            // cmd is given a placeholder value and is always replaced with Picking or PickingStop
            // before anything is sent.
            RemoteTrance.emRemoteTraceCommand cmd = (RemoteTrance.emRemoteTraceCommand)(-1);

            if (m_cRemote != null && m_cRemote.checkServerExe())
            {
                if (bStart)
                {
                    cmd = RemoteTrance.emRemoteTraceCommand.ACTION_Picking;
                }
                else
                {
                    cmd = RemoteTrance.emRemoteTraceCommand.ACTION_PickingStop;
                }

                // A failed send is logged with the remote object's error message and is not
                // retried.
                if (!m_cRemote.sendCommand(cmd))
                {
                    CLS_LOG.HandleMessage("fMonitorPointPick Err: " + m_cRemote.ErrMsg, false, true, true);
                }
            }
        }

        /// <summary>
        /// Appends to m_arrAutoSendFile without clearing it, so files accumulate across calls; an
        /// empty array returns false, which stops the send in fAutoProcess.
        /// </summary>
        private bool fSetSendFile(string[] arrFile)
        {
            bool bRes = false;

            if (arrFile.Length > 0)
            {
                m_arrAutoSendFile.AddRange(arrFile);
                bRes = true;
            }

            return bRes;
        }
        #endregion

        /// <summary>
        /// Runs one autorun cycle. Averaging comes first, then the step chosen by the mode, then
        /// the send to the viewer and a plot redraw. A failed averaging stops autorun altogether.
        /// </summary>
        private bool fAutoProcess()
        {
            bool bRes = false;

            bool bBkRdy = false;
            string sMsg = "";
            string sLog = "";

            bBkRdy = fAutoAveraging();
            if (bBkRdy)
            {
                // Only the PointPick and the two BackSubtract modes send files to the viewer; any
                // other mode goes straight to the plot redraw.
                if (m_stAutorunInfo.emMode.Equals(emAutorunMode.PointPick) ||
                    m_stAutorunInfo.emMode.Equals(emAutorunMode.BackSubtract1) ||
                    m_stAutorunInfo.emMode.Equals(emAutorunMode.BackSubtract3))
                {
                    bool bRet = false;

                    if (m_stAutorunInfo.emMode.Equals(emAutorunMode.PointPick))
                    {
                        // PointPick sends the averaged files directly, while both subtraction
                        // modes send the files produced by the subtraction.
                        bRet = fSetSendFile(m_arrAutoAveFile.ToArray());
                    }
                    else if (m_stAutorunInfo.emMode.Equals(emAutorunMode.BackSubtract1))
                    {
                        bBkRdy = fAutoSubtract1();
                        bRet = fSetSendFile(m_arrAutoSubFile.ToArray());
                    }
                    else if (m_stAutorunInfo.emMode.Equals(emAutorunMode.BackSubtract3))
                    {
                        bBkRdy = fAutoSubtract3();
                        bRet = fSetSendFile(m_arrAutoSubFile.ToArray());
                    }

                    if (bRet)
                    {
                        // The whole accumulated send list goes out with the autorun point value; a
                        // false result is logged with the remote error message.
                        bRet = m_cRemote.sendDataCommand(m_stAutorunInfo.dPoint, m_arrAutoSendFile.ToArray());
                        if (bRet)
                        {
                            // The URI label is filled only if it still shows the default text, for
                            // example when the client channel was not ready at viewer start.
                            if (lblAutoUri.Text.Equals(DEF_STR))
                            {
                                string uri = m_cRemote.Client.ProcessUri;
                                lblAutoUri.Text = uri;
                            }
                        }
                        else
                        {
                            CLS_LOG.HandleMessage(m_cRemote.ErrMsg, false, true, true);
                        }
                    }
                }

                // After any successful averaging, whatever the mode, the plot colours are set and
                // the selected plot tab is redrawn.
                uclPlt.setPlotColor();
                uclPlt.drawPlotFileList(uclPlt.PlotTabSelectIndex, true);

                sMsg = "Waiting...";
                sLog = "[Autorun-mode] " + sMsg;
                fSetStatuslbl(sLog);
                fSetAutoStatus(sMsg);
                bRes = true;
            }
            else
            {
                // A failed averaging ends autorun: the processing flag is cleared, the timer stops
                // and the processed-file list is emptied.
                CLS_SETUP.AUTORUN_PRC_FLG = false;
                tmAuto.Stop();
                CLS_SETUP.AUTORUN_PRCED_FILE.Clear();

                sMsg = "Stop.";
                sLog = "[Autorun-mode] " + sMsg;
                CLS_LOG.WriteOneLine("<<-- Autorun-mode stop.", true);
                fSetStatuslbl(sLog);
                fSetAutoStatus(sMsg);
                bRes = false;
            }

            return bRes;
        }

        private bool fAutoAveraging()
        {
            bool bRes = false;
            string sLog = "";
            string sItem = "";

            sItem = "Averaging...";
            sLog = "[Autorun-mode] " + sItem;
            fSetStatuslbl(sLog);
            fSetAutoStatus(sItem);

            // The averaged file list is cleared before averaging, so it holds only this run's
            // files when the later steps read it.
            m_arrAutoAveFile.Clear();
            bRes = prcAveraging();
            if (bRes)
            {
                sItem = "Averaging ...Done.";
            }
            else
            {
                sItem = "Averaging ...Interrupted.";
            }

            // sampleファイルで、条件のファイルがない場合の表示
            if (CLS_SETUP.ARR_NO_STANDARD_INFO != null)
            {
                fSetInformation(emInformationMode.CounterFile, "", CLS_SETUP.ARR_NO_STANDARD_INFO.ToArray());
                CLS_SETUP.ARR_NO_STANDARD_INFO.Clear();
            }

            sLog = "[Autorun-mode] " + sItem;
            fSetStatusDone();
            fSetAutoStatus(sItem);

            return bRes;
        }

        private bool fAutoSubtract1()
        {
            bool bRes = false;
            string sLog = "";
            string sItem = "";

            sItem = "Subtracting...";
            sLog = "[Autorun-mode] " + sItem;
            fSetStatuslbl(sLog);
            fSetAutoStatus(sItem);

            // The averaged files from fAutoAveraging become the subtraction input, and the output
            // list is cleared before the run so it holds only the new files.
            fSetSubtraction1Data(m_arrAutoAveFile.ToArray());
            m_arrAutoSubFile.Clear();
            bRes = prcAutoSubtract1();
            // Sample errors gathered during the subtraction are shown, and the "Done" status
            // appears whatever value bRes has.
            fSetInformation(emInformationMode.Subtraction, "", m_arrAutoSubSampleErr.ToArray());

            sItem = "Subtracting...Done.";
            sLog = "[Autorun-mode] " + sItem;
            fSetStatusDone();
            fSetAutoStatus(sItem);

            return bRes;
        }

        private bool fAutoSubtract3()
        {
            bool bRes = false;
            string sLog = "";
            string sItem = "";

            sItem = "Subtracting...";
            sLog = "[Autorun-mode] " + sItem;
            fSetStatuslbl(sLog);
            fSetAutoStatus(sItem);

            // Same order as fAutoSubtract1: the averaged files are set as input, the output list
            // is cleared, the subtraction runs, and then m_arrAutoSubSampleErr, which
            // funcAutoSubtract3 fills, is displayed.
            fSetSubtraction3Data(m_arrAutoAveFile.ToArray());
            m_arrAutoSubFile.Clear();
            bRes = prcAutoSubtract3();
            fSetInformation(emInformationMode.Subtraction, "", m_arrAutoSubSampleErr.ToArray());

            sItem = "Subtracting...Done.";
            sLog = "[Autorun-mode] " + sItem;
            fSetStatusDone();
            fSetAutoStatus(sItem);

            return bRes;
        }

        private void cmbTarget_SetItem(ComboBox cmb, clsFacility cFacility)
        {
            // A null facility leaves the combo box exactly as it was.
            if (cFacility == null)
            {
                return;
            }

            // BeginUpdate and EndUpdate bracket the refill, so the combo box is redrawn once
            // instead of once per item.
            clsGuiUtil.BeginUpdate(cmb);
            cmb.Items.Clear();

            for(int i=0; i<cFacility.CounterFile.Count; i++)
            {
                cmb.Items.Add(cFacility.CounterFile[i].Name);
            }
            clsGuiUtil.EndUpdate(cmb);
        }

        /// <summary>
        /// Average pixel pitch -> multi項目設定
        /// </summary>
        private void cmbAveMulti_SetItem()
        {
            clsGuiUtil.BeginUpdate(cmbAveMulti);
            cmbAveMulti.Items.Clear();
            // Items follow the order of m_stArrAvePixPitch, so a SelectedIndex maps straight to an
            // index in that array.
            for (int i = 0; i < m_stArrAvePixPitch.Length; i++)
            {
                cmbAveMulti.Items.Add(m_stArrAvePixPitch[i].sName);
            }
            clsGuiUtil.EndUpdate(cmbAveMulti);
        }

        private string fGetCounterFile(string sNo, ref string retErr)
        {
            string sRes = "";
            retErr = "";
            int iNo = -1;

            // sNo is a 1-based number, for example "2" selects m_arrCounterFile[1]. Text that is
            // not a number, 0, or a value above the count returns "" with a message in retErr.
            if (!int.TryParse(sNo, out iNo))
            {
                retErr = retErr + "- The selected file is invalid.\r\n";
                sRes = "";
            }
            else
            {
                if (iNo == 0 || iNo > m_arrCounterFile.Count)
                {
                    retErr = retErr + "- The select file is invalid.\r\n";
                    sRes = "";
                }
                else
                {
                    iNo--;
                    sRes = m_arrCounterFile[iNo];
                    // A number that is in range but points to a file that no longer exists also
                    // returns "" with an error.
                    if (!clsCommonUtil.chkFileExists(sRes))
                    {
                        retErr = retErr + "- Please select the counter file.\r\n";
                        sRes = "";
                    }
                }
            }

            return sRes;
        }

        // エラーチェック：DarkCountAverage
        private bool fChkEntryDarkCountAverage(ref string retErr)
        {
            bool bRes = false;
            retErr = "";
            string sMsg = "";

            // bRes starts true and each failed check sets it false, so all messages are collected.
            // The exception is a missing counter cell, which returns at once.
            bRes = true;
            // Normarize column
            if (this.cmbNormCol.SelectedIndex == -1)
            {
                retErr = retErr + "- Please select the Normalize column.\r\n";
                bRes = false;
            }

            // DarkFile
            if (m_cCategoryData.DarkData.FileCount == 0)
            {
                retErr = retErr + "- Please enter the dark file.\r\n";
                bRes = false;
            }

            // Row 0 of the category grid supplies the counter number; a null or empty cell stops
            // the checks there.
            if (this.dgvCategory.Rows[0].Cells[(int)emCategoryDataHeader.COUNTER].Value == null)
            {
                retErr = retErr + "- Please select the counter file.\r\n";
                bRes = false;
                return bRes;
            }
            string sNo = this.dgvCategory.Rows[0].Cells[(int)emCategoryDataHeader.COUNTER].Value.ToString();
            if (sNo.Length == 0)
            {
                retErr = retErr + "- Please select the counter file.\r\n";
                bRes = false;
                return bRes;
            }

            sMsg = "";
            // The counter number is checked through fGetCounterFile, and its message is appended
            // to the others.
            string sFile = this.fGetCounterFile(sNo, ref sMsg);
            if (sFile.Length == 0)
            {
                retErr = retErr + sMsg;
                bRes = false;
            }

            return bRes;
        }

        // エラーチェック：Counterファイル
        private bool fChkEntryCounterFile(string sNo, ref string retErr)
        {
            bool bRes = true;
            retErr = "";
            string sFile = "";

            int iN = -1;
            // Applies the same 1-based range and file-existence rules as fGetCounterFile, but
            // returns only pass or fail; an empty number fails.
            if (sNo.Length > 0)
            {
                if (!int.TryParse(sNo, out iN))
                {
                    retErr = retErr + "- The selected file is invalid.\r\n";
                    bRes = false;
                }
                else
                {
                    if (iN == 0 || iN > m_arrCounterFile.Count)
                    {
                        retErr = retErr + "- The selected file is invalid.\r\n";
                        bRes = false;
                    }
                    else
                    {
                        iN--;
                        sFile = m_arrCounterFile[iN];
                        // Counterファイル：存在チェック
                        if (!clsCommonUtil.chkFileExists(sFile))
                        {
                            retErr = retErr + "- Please select the counter file.\r\n";
                            bRes = false;
                        }
                    }
                }
            }
            else
            {
                retErr = retErr + "- Please select the counter file.\r\n";
                bRes = false;
            }

            return bRes;
        }

        private List<string> fSetListDarkFile(List<clsFileItem> arrFiles)
        {
            List<string> arrRes = new List<string>();
            arrRes.Clear();
            // Copies each item's FileName in order into a plain list.
            for(int i=0; i<arrFiles.Count; i++)
            {
                string sFile = arrFiles[i].FileName;
                arrRes.Add(sFile);
            }

            return arrRes;
        }

        private List<clsFileItem> fSetFilesDarkFile(List<string> arrFiles)
        {
            List<clsFileItem> arrRes = new List<clsFileItem>();

            arrRes.Clear();
            for(int i=0; i<arrFiles.Count; i++)
            {
                clsFileItem obj = new clsFileItem();
                // Numbers start at zero and are padded to three digits, giving "000", "001" and so
                // on.
                obj.No = clsCommonUtil.getDisitNumPadding(i.ToString(), "0", 3);
                obj.FileName = arrFiles[i];
                arrRes.Add(obj);
            }

            return arrRes;
        }

        // DarkCountcで使用する平均値を取得する
        private bool fGetDarkCountAverage()
        {
            string sErr = "";
            bool bRes = false;

            // The average is reset first, so a failed entry check leaves m_dDarkCountAverage at 0.
            m_dDarkCountAverage = 0.0d;
            if (fChkEntryDarkCountAverage(ref sErr))
            {
                string sNoCol0 = this.dgvCategory.Rows[0].Cells[(int)emCategoryDataHeader.COUNTER].Value.ToString();
                string sCounter = this.fGetCounterFile(sNoCol0, ref sErr);
                // The dark category receives the counter number and file path from row 0 of the
                // grid.
                m_cCategoryData.setCounterFile(emFileCategory.Dark, sNoCol0, sCounter);

                // The channel count is computed only if the dark data has none yet, and the result
                // is written back.
                if (m_cCategoryData.DarkData.CountCh == 0)
                {
                    clsCategoryDataInfo obj = m_cCategoryData.getCategoryDataInfo(emFileCategory.Dark);
                    obj = m_cCategoryData.getCategoryDataInfo(emFileCategory.Dark);
                    obj = m_cCategoryData.setChCount(obj);
                    m_cCategoryData.setCategoryDataInfo(emFileCategory.Dark, obj);
                }
                // The channel is picked by the selected normalize column name and rounded to five
                // decimals; for example, 12.3456789 becomes 12.34568.
                double dV = m_cCategoryData.DarkData.ChAve.getCh(this.cmbNormCol.SelectedItem.ToString()).dCh;
                m_dDarkCountAverage = Math.Round(dV, 5);

                bRes = true;
            }

            return bRes;
        }

        private void fRecieveCategoryDataToControl()
        {
            // Averaging画面
            this.dgvCategory_Set();
            this.lstImageFile_SetItem();
        }

        private void fSetEntryDarkFile(List<string> arrFile)
        {
            string sFiles = "";
            for(int i=0; i<arrFile.Count; i++)
            {
                if (sFiles.Length > 0)
                {
                    sFiles = sFiles + "\r\n";
                }
                sFiles = sFiles + "- " + arrFile[i];
            }
        }

        /// <summary>
        /// Counter file Info画面のToolTipを更新します。
        /// </summary>
        private void fSetCounterFileInTtp()
        {
            // Builds one tooltip line per counter file, such as "[01] path", numbered from 1 and
            // padded to two digits.
            string sCounter = "";

            for(int i=0; i<m_arrCounterFile.Count; i++)
            {
                if (sCounter.Length > 0)
                {
                    sCounter = sCounter + "\r\n";
                }
                sCounter = sCounter + "[" + clsCommonUtil.getDisitNumPadding((i + 1).ToString(), "0", 2) + "] ";
                sCounter = sCounter + m_arrCounterFile[i];
            }

            this.ttpCounterFile.SetToolTip(this.btnCounterFile, sCounter);
        }

        #region コンポーネントイベント
        /// <summary>
        /// Each DoWork handler passes the worker and its arguments to the matching routine; the
        /// routine's return value is dropped, and the outcome reaches the completion handler
        /// through e.Cancel.
        /// </summary>
        private void bwAveraging_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;

            this.funcAveraging(sender, e);
        }

        private void bwAutoSubtract1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;

            this.funcAutoSubtract1(sender, e);
        }

        private void bwAutoSubtract3_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;

            this.funcAutoSubtract3(sender, e);
        }

        private void bwSaveMask_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;

            this.fSaveMaskData(sender, e);
        }

        private void bwRefCalibration_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;

            this.fRefCalibrationParam(sender, e);
        }

        private void control_refineEnter(object sender, EventArgs e)
        {
            // Entering a Refine control resets its text colour and marks the match as
            // undetermined.
            Control con = (Control)sender;
            con.ForeColor = Color.Black;

            clsGuiUtil.control_Enter(sender, e);

            fSetMatch(0.0d, true);
        }

        private void ntbCenter_Leave(object sender, EventArgs e)
        {
            clsGuiUtil.ntb_Leave(sender, e);
            Console.WriteLine("ntbCenter_Leave");
            bool bRes = false;
            double dR = 0.0d;
            System.Windows.Forms.NumericUpDown ntb = (System.Windows.Forms.NumericUpDown)sender;

            // The centre in BEFORE_CENTER is updated only when an image is loaded and the new
            // value differs, stored as float.
            dR = decimal.ToDouble(ntb.Value);
            if (CLS_SETUP.CLS_IMG_OPE.m_ImgData != null)
            {
                if (ntb.Name.Equals("ntbCenterX"))
                {
                    if (BEFORE_CENTER.X != dR)
                    {
                        BEFORE_CENTER.X = (float)dR;
                        bRes = true;
                    }
                }
                else if (ntb.Name.Equals("ntbCenterY"))
                {
                    if (BEFORE_CENTER.Y != dR)
                    {
                        BEFORE_CENTER.Y = (float)dR;
                        bRes = true;
                    }
                }
            }
        }

        private void ntbCheckValue_Enter(object sender, EventArgs e)
        {
            clsGuiUtil.control_Enter(sender, e);
            System.Windows.Forms.NumericUpDown ntb = (System.Windows.Forms.NumericUpDown)sender;
            // The value is recorded on entry for the listed fields; other fields get NaN, which
            // turns off the change test on Leave.
            switch (ntb.Name)
            {
                case "ntbCenterX":
                case "ntbCenterY":
                case "ntbWaveLength":
                case "ntbDistance":
                case "ntbHorizontal":
                case "ntbVertical":
                case "ntbSub2Psv":
                case "ntbSub1CalFactor":
                case "ntbSub2CalFactor":
                    m_dCheckValueBefore = decimal.ToDouble(ntb.Value);
                    break;
                default:
                    m_dCheckValueBefore = double.NaN;
                    break;
            }
        }

        private void ntbCalibration_Leave(object sender, EventArgs e)
        {
            bool bRes = false;
            double dRes = 0.0d;

            clsGuiUtil.ntb_Leave(sender, e);
            System.Windows.Forms.NumericUpDown ntb = (System.Windows.Forms.NumericUpDown)sender;
            // Only these six calibration fields are compared on Leave; any other field, including
            // the Sub fields recorded on entry, never counts as changed.
            switch (ntb.Name)
            {
                case "ntbCenterX":
                case "ntbCenterY":
                case "ntbWaveLength":
                case "ntbDistance":
                case "ntbHorizontal":
                case "ntbVertical":
                    dRes = decimal.ToDouble(ntb.Value);
                    if (!double.IsNaN(m_dCheckValueBefore))
                    {
                        if (m_dCheckValueBefore != dRes)
                        {
                            bRes = true;
                        }
                    }
                    break;
            }

            // A changed calibration value clears the survey points and marks the match as
            // undetermined, because the earlier match no longer applies.
            if (bRes)
            {
                ntb.ForeColor = Color.Black;
                uclPict.clearSurveyPointData();
                fSetMatch(0.0d, true);
            }

            // The recorded value is reset to NaN so a later Leave without a matching Enter does
            // not compare against a stale value.
            m_dCheckValueBefore = double.NaN;
            ntb = null;
        }

        private void rdbUseFile_CheckedChanged(object sender, EventArgs e)
        {
            ckb_CheckedChanged(sender, e);

            // The dark controls' enabled state is updated first; category data is sent to other
            // controls only when the dark average is computed successfully.
            this.ctrlAveDark_SetEnabled();
            if (fGetDarkCountAverage())
            {
                fSendCategoryDataToOtherControl(null, emTabMainIndex.Averaging);
            }
        }

        #endregion コンポーネントイベント
    }
}

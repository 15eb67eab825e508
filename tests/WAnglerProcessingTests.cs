/*
 * Runs WAngler's processing classes in-process on small files written into a fresh temporary
 * folder, which Dispose deletes with everything in it. The averaging test chains setup, category
 * and counter data, mask, radius rings, dark aggregate and one averaging and output pass per
 * process unit, then reads the .dat files back. The other tests write small .dat, axis, counter or
 * log files and check subtraction, rejection of unequal row counts, parsing, output naming, log
 * cleanup, dat averaging and analysis values. writeDat and readI hold the header and read-back
 * steps that several tests share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using clsImgAggrPrj;
using WAngler;
using Xunit;

namespace Tests
{
    /// <summary>
    /// WAngler's processing classes joined as fmMain / uclSub1Control join them.
    /// </summary>
    public class WAnglerProcessingTests : IDisposable
    {
        /// <summary>
        /// Image size shared by every written TIFF, the config's ImgWidth/ImgHeight and the mask
        /// initialisation, so all three must agree.
        /// </summary>
        const int W = 16, H = 16;
        /// <summary>
        /// xUnit builds a new instance for each fact, so each test gets its own folder; the
        /// trailing separator lets paths be built by plain concatenation.
        /// </summary>
        readonly string m_sDir = Path.Combine(Path.GetTempPath(), "wag_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public WAnglerProcessingTests() { Directory.CreateDirectory(m_sDir + "img"); Directory.CreateDirectory(m_sDir + "dark"); }
        public void Dispose() { Directory.Delete(m_sDir, true); }

        static void writeTif(string sFile, Func<int, int, int> fPix) { TestTif.Write(sFile, W, H, fPix); }

        /// <summary>
        /// Loads through clsDatUtil.loadDatToSAngler, fails with its error text, requires exactly
        /// twelve data rows and returns the second column, the intensity.
        /// </summary>
        static double[] readI(string sDat)
        {
            clsPlotParam cParam = new clsPlotParam();
            string sErr = "";
            Assert.True(clsDatUtil.loadDatToSAngler(sDat, ref cParam, ref sErr), sErr);
            Assert.Equal(12, cParam.Datas.Length);
            return cParam.Datas.Select(d => d.Col2).ToArray();
        }

        /// <summary>
        /// Puts the ImgAverage type line and the Q column header in front of the given
        /// tab-separated rows (Q, I, error).
        /// </summary>
        string writeDat(string sName, string sRows)
        {
            File.WriteAllText(m_sDir + sName, "# Type: ImgAverage\n# 1st. Column: Q [A-1]\n" + sRows);
            return m_sDir + sName;
        }

        [Fact]
        public void ImageAveraging_MaskDarkCounterNormalised_WritesDatReadBack()
        {
            // Both samples carry a 1000000 hot pixel at (3,3), and every other pixel is 110 or
            // 130.
            writeTif(m_sDir + "img/s1.tif", (x, y) => x == 3 && y == 3 ? 1000000 : 110);
            writeTif(m_sDir + "img/s2.tif", (x, y) => x == 3 && y == 3 ? 1000000 : 130);
            writeTif(m_sDir + "dark/d1.tif", (x, y) => 10);
            // The mask lists only pixel (3,3), so the hot pixel is left out and the flat values
            // decide each ring.
            File.WriteAllText(m_sDir + "mask.mask", "# Width=16\n3 3\n");
            // Rows are image name then counter, matching ImgCol = 1 and counter Col = 2 below;
            // samples read 1010 and the dark reads 10, so the dark-subtracted counter is 1000.
            File.WriteAllText(m_sDir + "cnt.csv", "s1.tif,1010\ns2.tif,1010\nd1.tif,10\n");

            clsSetup cSet = new clsSetup();
            clsConfig cConf = cSet.CLS_CONF_PRC.CONFIG_INFO;
            cConf.Center = new PointF(8, 8); cConf.ImgWidth = W; cConf.ImgHeight = H;
            // The coordinate rings below are built with these distance and pixel sizes scaled by
            // 1e7.
            cConf.Distance = 1000; cConf.PixWidth = cConf.PixHeight = 0.1; cConf.WaveLength = 1;
            cConf.ImgExtension = ".tif"; cConf.OutputFolder = m_sDir;
            cSet.FILE_PATH = m_sDir + "img";
            clsFacility cFac = new clsFacility { Id = "01", Name = "F", Split = 1, ImgCol = 1, CounterFile = new List<clsCounterFile> { new clsCounterFile { Id = "0101", Name = "I0", Col = 2 } } };

            clsCategoryDataAll cCat = new clsCategoryDataAll();
            cCat.setFile(emFileCategory.Dark, new[] { m_sDir + "dark/d1.tif" });
            cCat.setFacility(cFac);
            Assert.True(cCat.setCounterFileInfo(new[] { m_sDir + "cnt.csv" }));
            // The dark category takes its counter values from the same file as the samples.
            cCat.setCounterFile(emFileCategory.Dark, "01", m_sDir + "cnt.csv");

            stAveragingInfo stAve = new stAveragingInfo
            {
                bMaskFlg = true, bNormlize = true, bSubtractDark = true, dMultiplier = 1, dSampleThickness = 0.1,
                iColIndex = 0, sColNo = "0101", sCounterFile = m_sDir + "cnt.csv", iProcessAll = 3, sPrcAllAveName = "all",
                dPixPitch = 1, cFacility = cFac, arrRange = new clsRangeSpecification[0]
            };
            clsLog cLog = new clsLog();
            // iProcessAll = 3 yields the units s1, s2 and all, as the final assertion on arrOut
            // shows.
            Assert.True(cSet.makeArrProcessUnit(stAve, cCat.DarkData));
            cSet.initMaskData(W, H);
            Assert.True(cSet.loadMaskData(m_sDir + "mask.mask", W, H));

            // funcMakeCoordinate
            cSet.CLS_IMG_OPE = new clsImgAggr(cSet.CLS_CONF_PRC, false);
            // getCenterEdge gives the number of radii to walk from the centre (8,8) of the 16x16
            // image.
            long lLen = cSet.CLS_IMG_OPE.getCenterEdge(8, 8, W, H);
            clsSlopeCoordinate cSlope = new clsSlopeCoordinate(cConf.Center, 1000e7, 0.1e7, 0.1e7, 1, 0, 0);
            cSet.ARR_COORDINATE = new System.Collections.ArrayList();
            // Radius i is added at index i - 1, so ARR_COORDINATE holds the rings in order from
            // radius 1 to lLen.
            for (int i = 1; i <= lLen; i++)
            {
                Point[] arrPts = null;
                cSet.CLS_IMG_OPE.getAllCoordinatesCircle(cSlope, W, H, i, ref arrPts);
                cSet.ARR_COORDINATE.Add(arrPts);
            }

            // funcAggregateDark
            clsAveragingFunc cDarkAve = new clsAveragingFunc(cSet, cLog, cCat, stAve, null, false);
            // The dark is aggregated once and cloned; each image averaging below takes that clone
            // as its dark term.
            cDarkAve.DarkUnit = cSet.DARK_UNIT;
            Assert.True(cDarkAve.makeDarkAggrData());
            clsImgAggr cDark = cDarkAve.DarkAggr.Clone();

            // funcAveraging / funcOutputAve
            var arrOut = new List<string>();
            // Each unit gets its own clsAveragingFunc and clsOutputAveraging, so no result or
            // header carries over from one unit to the next.
            foreach (stAveragingProcess stProc in cSet.ARR_PROCESS_UNIT_ALL)
            {
                clsAveragingFunc cImgAve = new clsAveragingFunc(cSet, cLog, cCat, stAve, cDark, false);
                cImgAve.AveUnit = stProc;
                Assert.True(cImgAve.makeImgAggrData(), cSet.ERR_MSG);
                clsOutputAveraging cOut = new clsOutputAveraging(emOutputDataType.ImgAverage, "WAngler", "1.0.0", false);
                cOut.Center = cConf.Center; cOut.Wavelength = 1; cOut.Distance = 1000; cOut.PixWidth = 0.1; cOut.PixPitch = 1;
                cOut.CounterFile = stAve.sCounterFile; cOut.Normlize = true; cOut.SubtractDark = true; cOut.Facility = cFac;
                cOut.OutputType = emOutputType.Q_A_1;
                // sProcessName is already the full output path, as the arrOut assertion shows, and
                // it names the written file.
                cOut.setOutputFile(cSet.CLS_CONF_PRC.CONFIG_INFO.OutputFolder, stProc.sProcessName);
                cOut.setImgHeader(cImgAve.ImgAggr.getOutputHeaderLine(1).ToArray());
                cOut.setData(cImgAve.ImgAggr.RESULT_DATA);
                cOut.setFile(stProc.arrFile);
                cOut.setDarkFile(cCat.DarkData.Files);
                cOut.ProcessUnit = stProc.emUnit;
                // fSetCategorySample
                clsCategoryDataInfo cSmp = new clsCategoryDataInfo { Category = emFileCategory.Sample, CounterFile = stAve.sCounterFile };
                cSmp.setFile(stProc.arrFile);
                // Dark and sample channel averages feed the normalisation written into the output;
                // the sample category is built from this unit's files only.
                cOut.setChCount(cCat.DarkData.ChAve, cCat.setChCount(cSmp).ChAve);
                Assert.True(cOut.outputData(), cOut.ErrMsg);
                arrOut.Add(stProc.sProcessName);
            }

            // The per-file units come first, in file order, and the all-files unit comes last.
            Assert.Equal(new[] { m_sDir + "s1.dat", m_sDir + "s2.dat", m_sDir + "all.dat" }, arrOut);
            // (110 - 10) / (1 * 0.1 * (1010 - 10)) = 1.0, (130 - 10) / 100 = 1.2; the masked hot pixel is left out.
            Assert.All(readI(m_sDir + "s1.dat"), d => Assert.Equal(1.0, d, 6));
            Assert.All(readI(m_sDir + "s2.dat"), d => Assert.Equal(1.2, d, 6));
            // The combined file holds the mean of 1.0 and 1.2, and its header marks it as an
            // AllAverage unit.
            Assert.All(readI(m_sDir + "all.dat"), d => Assert.Equal(1.1, d, 6));
            Assert.Equal(emProcessUnit.AllAverage, clsDatUtil.getUnitToDatFile(m_sDir + "all.dat"));
        }

        [Fact]
        public void Subtraction1_SampleMinusBackground_DividedByFactor()
        {
            // Background rows run Q 0.01 then 0.02, and the sample rows are in reverse Q order to
            // check the pairing by Q.
            string sBg = writeDat("bg.dat", "0.01\t1\t0.4\n0.02\t2\t0.4\n");
            string sSmp = writeDat("smp.dat", "0.02\t3\t0.3\n0.01\t5\t0.3\n");
            clsSubtractCondition1Info cCond = new clsSubtractCondition1Info();
            cCond.setBackground(sBg, 1);
            // The third constructor argument, 2, is the divisor; the sample multiplier is 2 and
            // the background multiplier is 1.
            clsSubtract1Func cSub = new clsSubtract1Func(emAbsBaseType.None, cCond.Background.OutputType, 2);
            cSub.Background = cCond.Background.Clone();
            Assert.True(cSub.subtractSample(sSmp, 1, 2));
            clsOutputSubtract cOut = new clsOutputSubtract("WAngler", "1.0.0");
            cOut.setCategoryCondition(emFileCategory.Background, sBg, 1, -1);
            cOut.setCategoryCondition(emFileCategory.Sample, sSmp, 2, 1);
            // The output file name is built from the sample's name as smp_sub.dat.
            cOut.setOutputFile(m_sDir, sSmp);
            cOut.OutputType = cSub.Sample.OutputType;
            cOut.setData(cSub.Data);
            Assert.True(cOut.outputData());

            // rows are paired after sorting by Q: (5*2 - 1) / 2, (3*2 - 2) / 2; SE sqrt(0.6^2 + 0.4^2) / 2
            clsPlotParam cParam = new clsPlotParam();
            string sErr = "";
            Assert.True(clsDatUtil.loadDatToSAngler(m_sDir + "smp_sub.dat", ref cParam, ref sErr));
            Assert.Equal(emPlotType.Subtract, cParam.PlotType);
            Assert.Equal(new[] { 4.5, 2.0 }, cParam.Datas.Select(d => Math.Round(d.Col2, 9)));
            // The 0.6 in the standard-error formula is the sample error 0.3 times multiplier 2;
            // the background error 0.4 has multiplier 1.
            Assert.Equal(Math.Sqrt(0.52) / 2, cParam.Datas[0].Se, 9);
        }

        [Fact]
        public void Subtraction1_DifferentPointCount_IsRejected()
        {
            // Two background rows against a one-row sample.
            clsSubtract1Func cSub = new clsSubtract1Func(emAbsBaseType.None, emOutputType.Q_A_1, 1);
            Assert.True(cSub.setBackgroundInfo(writeDat("bg.dat", "0.01\t1\t0\n0.02\t1\t0\n"), 1));
            Assert.False(cSub.subtractSample(writeDat("smp.dat", "0.01\t5\t0\n"), 1, 1));
            Assert.Equal("The number of data is different.", cSub.ErrMsg);
        }

        [Fact]
        public void Subtraction2And3_DifferentPointCountOrNoSample_AreRejected()
        {
            string sBg = writeDat("bg.dat", "0.01\t1\t0\n0.02\t1\t0\n");
            string sShort = writeDat("smp.dat", "0.01\t5\t0\n");
            clsSubtract2Func cSub2 = new clsSubtract2Func(emAbsBaseType.None, emOutputType.Q_A_1, 1, false, 0, 1);
            Assert.True(cSub2.setBackgroundInfo(sBg, 1));
            Assert.False(cSub2.subtractSample(sShort, 1, 1, 1));
            Assert.Equal("The number of data is different.", cSub2.ErrMsg);
            // A missing sample file also returns false.
            Assert.False(cSub2.subtractSample(m_sDir + "none.dat", 1, 1, 1));
            clsSubtract3Func cSub3 = new clsSubtract3Func(emAbsBaseType.None, emOutputType.Q_A_1, 1);
            Assert.True(cSub3.setBackgroundInfo(sBg, 1));
            Assert.False(cSub3.subtractSample(sShort, 1, 1, 1));
            Assert.Equal("The number of data is different.", cSub3.ErrMsg);
            Assert.False(cSub3.subtractSample(m_sDir + "none.dat", 1, 1, 1));
        }

        [Fact]
        public void AxisFile_IndentedRows_LoadWithDateAndBackgroundMultiplier()
        {
            // The first line holds the date, then two Conc/Mult lines; the second Mult, 2.0,
            // becomes BackgroundMulti. The data rows are space-indented and mix E-notation with
            // plain decimals, and the dashed trailer adds no data row.
            File.WriteAllText(m_sDir + "abs.dat", " 12-Sep-2017 10:00:00\nConc = 10.0    Mult = 1.000000\n Conc = 10.0    Mult = 2.000000\n"
                + "   1.327420E-002  7.532406E+000  1.404083E+001\n   0.01500     7.00000     1.30000\n------ s.dat\n");
            clsPlotParam cParam = new clsPlotParam();
            string sErr = "";
            Assert.True(clsDatUtil.loadSubtractDataToAxis(m_sDir + "abs.dat", ref cParam, ref sErr), sErr);
            Assert.Equal(new[] { 7.532406, 7.0 }, cParam.Datas.Select(d => d.Col2));
            Assert.Equal(2.0, cParam.BackgroundMulti);
            Assert.StartsWith("12-Sep-2017", cParam.Date);
        }

        [Fact]
        public void CounterFile_LineShorterThanImageColumn_IsSkipped()
        {
            // The middle line "5" has one column, fewer than ImgCol = 2, so it is skipped; image
            // names come from column 2 and counters from column 1.
            File.WriteAllText(m_sDir + "cnt.csv", "100,a.tif\n5\n200,b.tif\n");
            clsFacility cFac = new clsFacility { Id = "01", Name = "F", Split = 1, ImgCol = 2, CounterFile = new List<clsCounterFile> { new clsCounterFile { Id = "0101", Name = "I0", Col = 1 } } };
            clsCounterFileInfo cInfo = new clsCounterFileInfo { FileName = m_sDir + "cnt.csv" };
            Assert.True(cInfo.loadFile(cFac), cInfo.ErrMsg);
            Assert.Equal(new[] { "a.tif", "b.tif" }, cInfo.Items.Select(c => c.ImgName));
        }

        [Fact]
        public void AveragingOutput_ImageNameWithDots_KeepsWholeName()
        {
            // The name "s.001.dat" is kept whole; none of its dot-separated parts is dropped.
            clsOutputAveraging cOut = new clsOutputAveraging(emOutputDataType.ImgAverage, "WAngler", "1.0.0", false);
            cOut.setOutputFile(m_sDir, "s.001.dat");
            Assert.Equal(m_sDir + "s.001.dat", cOut.OutputFileName);
        }

        [Fact]
        public void StartLogCleanup_OddNamesDoNotStopIt()
        {
            string sLog = m_sDir + "log" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(sLog);
            // a.log and the undated wag_sys_.log must not make either cleanup call fail; only the
            // debris file and the old dated file are checked.
            foreach (string s in new[] { "a.log", "b_debris.log", "wag_sys_.log", "wag_sys_20000101.log" }) File.WriteAllText(sLog + s, "");
            clsLog cLog = new clsLog();
            // The second argument is 0 in this call.
            Assert.True(cLog.setPath(sLog, 0), cLog.ErrMsg);
            Assert.True(cLog.deleteDebrisLog(), cLog.ErrMsg);
            Assert.False(File.Exists(sLog + "b_debris.log"));
            // Seven days is the cutoff, and the log dated 20000101 is older than that.
            Assert.True(cLog.deleteLogFile(7), cLog.ErrMsg);
            Assert.False(File.Exists(sLog + "wag_sys_20000101.log"));
        }

        [Fact]
        public void DatAverage_MeanPerQ_OverTheFilesHavingThatQ()
        {
            // Q 0.01 is in all three files, (2+4+6)/3 = 4; Q 0.02 is in a and b only, (4+8)/2 = 6;
            // Q 0.03 is only in c, giving 1.
            string[] arrDat = {
                writeDat("a.dat", "0.01\t2\t0.1\n0.02\t4\t0.1\n"),
                writeDat("b.dat", "0.01\t4\t0.1\n0.02\t8\t0.1\n"),
                writeDat("c.dat", "0.01\t6\t0.1\n0.03\t1\t0.1\n") };
            clsDatAverageFunc cAve = new clsDatAverageFunc();
            Assert.True(cAve.averageDatFile(arrDat));
            clsOutputDatAverage cOut = new clsOutputDatAverage("WAngler", "1.0.0");
            cOut.setOutputFile(m_sDir, "ave", ".dat");
            cOut.setData(cAve);
            Assert.True(cOut.outputData());

            clsPlotParam cParam = new clsPlotParam();
            string sErr = "";
            Assert.True(clsDatUtil.loadDatToSAngler(m_sDir + "ave.dat", ref cParam, ref sErr));
            Assert.Equal(emPlotType.DatAverage, cParam.PlotType);
            Assert.Equal(new[] { 0.01, 0.02, 0.03 }, cParam.Datas.Select(d => d.Col1));
            Assert.Equal(new[] { 4.0, 6.0, 1.0 }, cParam.Datas.Select(d => d.Col2));
        }

        [Fact]
        public void AnalysisValues_LogGuinierKratky_FromDat()
        {
            // Rows are (Q, I, sigma); the middle row has zero intensity.
            string sDat = writeDat("ana.dat", "0.1\t100\t10\n0.2\t0\t1\n0.3\t50\t5\n");
            clsAnalysisInfo cAna = new clsAnalysisInfo();
            string sErr = "";
            Assert.True(clsDatUtil.loadDatLnAnalysisToSAngler(sDat, "\t", emAnaPltMode.Guinier, ref cAna, ref sErr), sErr);
            Assert.Equal("Q [A-1]", cAna.sOutputType);
            List<stAnalysisData> arr = cAna.cOrgData.arrData;
            Assert.Equal(3, arr.Count);
            // First row: log10(100) = 2, Q^2 = 0.01, I*Q^2 = 100*0.01 = 1, and the log-scale sigma
            // is 10 / (100 ln 10) = 0.1 / ln 10.
            Assert.Equal(2.0, arr[0].dLogI, 9);
            Assert.Equal(Math.Log(100), arr[0].dLnI, 9);
            Assert.Equal(0.01, arr[0].dFirstSq, 9);
            Assert.Equal(1.0, arr[0].dIQ2, 9);
            Assert.Equal(0.1 / Math.Log(10), arr[0].dLogSigma, 9);
            // Third row: 50 * 0.3^2 = 4.5.
            Assert.Equal(4.5, arr[2].dIQ2, 9);
            // zero intensity: no logarithm, and left out of the log / ln ranges
            Assert.True(double.IsNaN(arr[1].dLogI) && double.IsNaN(arr[1].dLnI));
            Assert.Equal(Math.Log10(50), cAna.cOrgData.cLogMaxMin.Min, 9);
            Assert.Equal(Math.Log(50), cAna.cOrgData.cLnMaxMin.Min, 9);
            // The zero-intensity row stays in the linear intensity range, so its minimum is 0,
            // while the log and ln minima come from I = 50.
            Assert.Equal(0.0, cAna.cOrgData.cIMaxMin.Min);
            // The largest Q^2 is 0.3^2 = 0.09.
            Assert.Equal(0.09, cAna.cShowData.cXSqMaxMin.Max, 9);
        }
    }
}

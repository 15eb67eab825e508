/*
 * Tests of the clsImgAggrPrj library: loading and saving of the XML settings, the TIFF and CBF
 * pixel readers, and the ring average over an image. Each test either builds its input in a fresh
 * temporary folder from NewDir or reads the settings files copied beside the test assembly. It
 * then checks the parsed values against numbers set up in the test itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using clsImgAggrPrj;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        private static string NewDir()
        {
            // A GUID-named folder under the temp path keeps tests from sharing files. The trailing
            // separator lets callers append a file name directly. The folder is not removed after
            // the test.
            string sDir = Path.Combine(Path.GetTempPath(), "LibTest_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(sDir);
            return sDir;
        }

        [Fact]
        public void ShippedSettingsLoadAndAgree()
        {
            // The settings files are copied beside the library, as the programs load them from their own folder.
            string sDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // fixSpell runs before any load, so every file is read after the tag correction. Each
            // Assert passes ERR_MSG, so a failed load shows the library's own message.
            clsConfigProcess c = new clsConfigProcess();
            Assert.True(c.fixSpell(sDir), c.ERR_MSG);
            Assert.True(c.loadSystem(sDir), c.ERR_MSG);
            Assert.True(c.loadFacility(sDir), c.ERR_MSG);
            Assert.True(c.loadDetector(sDir), c.ERR_MSG);
            Assert.True(c.loadCalibrant(sDir), c.ERR_MSG);
            Assert.True(c.loadConfig(sDir), c.ERR_MSG);

            // The counter column check follows setFacilityColInfo with I0 and I1 for the first
            // facility; after that, Col1 is expected to resolve to column 3.
            Assert.True(c.setFacilityColInfo(c.FACILITY_INFO.Facility[0].Name, "I0", "I1"));
            clsCounterFile cCol1 = null;
            Assert.True(c.getCounterFileInfo(c.CONFIG_INFO.Col1, emCounterFileSearch.Id, ref cCol1));
            Assert.Equal(3, cCol1.Col);
            Assert.Equal(new[] { ".osc", ".stl" }, c.getImageExtension("03", emFileTypeSearch.Id));
            clsDetectorType cDet = c.getDetectorType(c.CONFIG_INFO.DetectorType);
            // The shipped config must agree with its own detector and file type. Image width and
            // pixel width are compared across the loaded files, not against fixed numbers.
            Assert.Equal(c.CONFIG_INFO.ImgWidth, cDet.Width);
            Assert.Equal(c.getFileType(c.CONFIG_INFO.FileType, emFileTypeSearch.Id).PixWidth, c.CONFIG_INFO.PixWidth);
            Assert.Equal(58.38, c.getCalibrantD(c.CONFIG_INFO.Calibrant));
            Assert.Equal(0.1, c.CONFIG_INFO.Normalize.SampleThickness);
        }

        [Fact]
        public void ConfigAndCalibrationRoundTrip()
        {
            string sDir = NewDir();
            clsConfigProcess c = new clsConfigProcess();
            c.CONFIG_INFO.Normalize.SampleCounterNo = "02";
            c.CONFIG_INFO.Sub1Samples.Add(new clsSubtractFile("s.dat", 0.5, 2.0));
            c.setCounterFile(new[] { "a.csv", "b.csv" });
            c.setCategoryDataItem(new clsCategoryItem { Type = "Dark", CounterNo = "01", File = new List<string> { "d1.tif", "d2.tif" } });
            c.CALIBRATION_INFO.Center = new PointF(490.5f, 520.25f);
            c.CALIBRATION_INFO.Distance = 2000.0;
            c.CALIBRATION_INFO.SlopeH = 0.3;
            // setConfCali is needed before saveConfig, because the reloaded CONFIG_INFO.Center and
            // Distance are checked against the values put on CALIBRATION_INFO. SlopeH comes back
            // only through the calibration file.
            c.setConfCali();
            Assert.True(c.saveConfig(sDir), c.ERR_MSG);
            Assert.True(c.saveCalibration(sDir + "a.cal"), c.ERR_MSG);

            clsConfigProcess r = new clsConfigProcess();
            Assert.True(r.loadConfig(sDir), r.ERR_MSG);
            Assert.True(r.loadCalibration(sDir + "a.cal"), r.ERR_MSG);
            Assert.Equal(new PointF(490.5f, 520.25f), r.CONFIG_INFO.Center);
            Assert.Equal(2000.0, r.CONFIG_INFO.Distance);
            Assert.Equal(0.3, r.CALIBRATION_INFO.SlopeH);
            Assert.Equal("02", r.CONFIG_INFO.Normalize.SampleCounterNo);
            Assert.Equal(2.0, r.CONFIG_INFO.Sub1Samples[0].Multi);
            // setCounterFile pairs the files with counters in order, so the second path answers
            // counter 02.
            Assert.Equal("b.csv", r.CONFIG_INFO.getCounterFilePath("02"));
            Assert.Equal(new[] { "d1.tif", "d2.tif" }, r.getCategoryItem("Dark").File);
        }

        [Fact]
        public void MisspeltExtensionTagIsFixedBeforeLoad()
        {
            string sDir = NewDir();
            // Both files use the misspelt tag img_extention. The value reaches ImgExtension only
            // because fixSpell runs before the loads.
            File.WriteAllText(sDir + "config.xml", "<?xml version=\"1.0\"?>\r\n<config><img_extention>.cbf</img_extention></config>");
            File.WriteAllText(sDir + "detector.xml", "<?xml version=\"1.0\"?>\r\n<detectors><file_type><img_extention>.cbf</img_extention></file_type></detectors>");
            clsConfigProcess c = new clsConfigProcess();
            Assert.True(c.fixSpell(sDir), c.ERR_MSG);
            Assert.True(c.loadConfig(sDir), c.ERR_MSG);
            Assert.True(c.loadDetector(sDir), c.ERR_MSG);
            Assert.Equal(".cbf", c.CONFIG_INFO.ImgExtension);
            Assert.Equal(".cbf", c.DETECTOR_INFO.FileType[0].ImgExtension);
        }

        [Fact]
        public void TifPixelsAreRead()
        {
            // The image is row-major, 3 x 2, with the pixel at (x, y) stored as arrPx[y * 3 + x].
            // So (2, 0) is -1 and (0, 1) is 70000.
            int[] arrPx = { 0, 7, -1, 70000, 5, 3 };
            string sFile = NewDir() + "a.tif";
            TestTif.Write(sFile, 3, 2, (x, y) => arrPx[y * 3 + x]);

            clsPilatusTif cTif = new clsPilatusTif();
            Assert.True(cTif.setImageFile(sFile), cTif.ErrMsg);
            Assert.Equal(3UL, cTif.Width);
            Assert.Equal(2UL, cTif.Height);
            Assert.Equal(-1, cTif.getImgData(2, 0));
            Assert.Equal(70000, cTif.getImgData(0, 1));
            Assert.Equal(70000, cTif.DataMax);
            // The expected minimum, 3, is the smallest positive value, so the reader must leave 0
            // and -1 out of DataMin.
            Assert.Equal(3, cTif.DataMin);

            // the image directory after 100 x 100 pixels, beyond offset 32767
            using (BinaryWriter bw = new BinaryWriter(File.Create(sFile)))
            {
                // This is a little-endian TIFF header followed by the offset of the image
                // directory: 8 + 40000 = 40008 bytes, which lies past the pixels written next.
                bw.Write(new byte[] { 0x49, 0x49, 42, 0 });
                bw.Write(8 + 100 * 100 * 4);
                // Pixel i holds i as a 32-bit value, so (99, 99) reads 99 * 100 + 99 = 9999.
                for (int i = 0; i < 100 * 100; i++) bw.Write(i);
                // There are three directory entries, each made of tag, type 4, count 1 and a
                // value: width (256) = 100, height (257) = 100, and strip offset (273) = 8, where
                // the pixels begin. The final 0 ends the directory chain.
                bw.Write((short)3);
                foreach (int[] t in new[] { new[] { 256, 100 }, new[] { 257, 100 }, new[] { 273, 8 } })
                { bw.Write((short)t[0]); bw.Write((short)4); bw.Write(1); bw.Write(t[1]); }
                bw.Write(0);
            }
            // The same reader object is reused, so a second setImageFile must replace the size and
            // data from the first file.
            Assert.True(cTif.setImageFile(sFile), cTif.ErrMsg);
            Assert.Equal(100UL, cTif.Width);
            Assert.Equal(9999, cTif.getImgData(99, 99));
        }

        [Fact]
        public void CbfByteOffsetPixelsAreRead()
        {
            // Differences from the previous pixel: 1 byte, or 0x80 + 2 bytes, or 0x80 0x0080 + 4 bytes.
            int[] arrPx = { 10, 1010, -99990, 3, 3, 0 };
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write(Encoding.ASCII.GetBytes("###CBF: VERSION 1.5\r\nX-Binary-Size-Fastest-Dimension: 3\r\nX-Binary-Size-Second-Dimension: 2\r\n\r\n"));
            bw.Write(new byte[] { 0x0C, 0x1A, 0x04, 0xD5 });
            int iPrev = 0;
            foreach (int v in arrPx)
            {
                // Each value is stored as its difference from the previous one, starting from 0.
                // The differences are 10 in one byte, 1000 as 0x80 plus a short, and -101000 as
                // 0x80, the short -32768 and an int. Then come 99993 the same way, and 0 and -3 in
                // one byte each.
                int iDiff = v - iPrev;
                iPrev = v;
                if (Math.Abs(iDiff) < 128) { bw.Write((sbyte)iDiff); continue; }
                bw.Write((byte)0x80);
                if (Math.Abs(iDiff) < 32768) { bw.Write((short)iDiff); continue; }
                bw.Write((short)-32768);
                bw.Write(iDiff);
            }
            bw.Write(Encoding.ASCII.GetBytes("\r\n--CIF-BINARY-FORMAT-SECTION----\r\n;\r\n"));
            string sFile = NewDir() + "a.cbf";
            File.WriteAllBytes(sFile, ms.ToArray());

            clsPilatusCbf cCbf = new clsPilatusCbf();
            Assert.True(cCbf.setImageFile(sFile), cCbf.ErrMsg);
            Assert.Equal(3UL, cCbf.Width);
            Assert.Equal(2UL, cCbf.Height);
            for (int i = 0; i < arrPx.Length; i++)
            {
                // Pixel i sits at (i % 3, i / 3), because the fastest dimension is 3.
                Assert.Equal(arrPx[i], cCbf.getImgData(i % 3, i / 3));
            }
        }

        [Fact]
        public void RingMeanFollowsRadius()
        {
            // Each pixel holds its distance from the centre, so the mean over ring r is close to r.
            const int N = 41;
            // The centre (20, 20) of a 41 x 41 grid lets rings up to r = 20 still fit inside the
            // image.
            PointF pfCenter = new PointF(20, 20);
            clsImgData cImg = new clsImgData();
            cImg.createDataArr(N, N);
            cImg.Width = N;
            cImg.Height = N;
            for (int x = 0; x < N; x++)
                for (int y = 0; y < N; y++)
                    cImg.setImgData(x, y, Math.Sqrt((x - 20) * (x - 20) + (y - 20) * (y - 20)));

            // The image list, an all-false mask and the centre are set directly on the aggregator
            // instead of being loaded from files.
            clsImgAggr cAggr = new clsImgAggr(new clsConfigProcess(), false);
            cAggr.m_ImgData = new List<clsImgData> { cImg };
            cAggr.setMaskData(new bool[N, N]);
            cAggr.setCircleCenter(pfCenter.X, pfCenter.Y);
            // Distance and pixel size scaled as 002 does; pixel pitch 1, no tilt.
            clsSlopeCoordinate cSlope = new clsSlopeCoordinate(pfCenter, 100.0 * 1e7, 0.1 * 1e7, 0.1 * 1e7, 1.0, 0, 0);
            for (int r = 1; r <= 20; r++)
            {
                Point[] arrPoints = null;
                // Ring r is averaged with width 1. The 0.3 tolerance allows for ring pixels whose
                // distances are not exactly r.
                Assert.True(cAggr.getAllCoordinatesCircle(cSlope, N, N, r, ref arrPoints), cAggr.ErrMsg);
                clsAggregateData cAgg = new clsAggregateData();
                Assert.True(cAgg.setAggregateDist((clsImgData)cAggr.m_ImgData[0], arrPoints, cAggr.MASK_DATA, r, 1, 0));
                Assert.InRange(cAgg.Average, r - 0.3, r + 0.3);
            }
        }
    }
}

/*
 * Runs PointPickViewer's main form in-process and checks its jobs: opening .dat profiles, paging
 * the plot, picking a point, log axes and rotation, settings checks, file output, remote control
 * and folder monitoring. Every form call goes through Ui.Run onto one long-lived STA thread with a
 * message loop. Private handlers and fields are reached by reflection through Call, Get and Set.
 * Dat writes the input profiles into a per-test folder that Dispose removes, and OnForm wraps
 * creating, using and closing a form. The xUnit collection keeps these tests from running in
 * parallel with the other tests of that collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PointPickViewer;
using RemoteTrance;
using Xunit;

namespace Tests
{
    /// <summary>
    /// PointPickViewer (001) jobs, driven through fmMain's own methods on a form under Xvfb.
    /// </summary>
    [Collection("WinForms")]
    public class PointPickViewerTests : IDisposable
    {
        /// <summary>
        /// Each test gets a fresh folder, since xUnit creates a new class instance for every test.
        /// </summary>
        private readonly string m_sDir = Path.Combine(Path.GetTempPath(), "ppv_" + Guid.NewGuid().ToString("N"));

        public PointPickViewerTests() { Directory.CreateDirectory(m_sDir); }

        /// <summary>
        /// Cleanup errors are swallowed, so a file still held open cannot fail a test that has
        /// already finished.
        /// </summary>
        public void Dispose() { try { Directory.Delete(m_sDir, true); } catch { } }

        // A profile as the programs write it: x = 0.1 .. 0.5, I = scale * (10 - i); with a
        // transmittance it is a Subtract file, otherwise an ImgAverage file.
        private string Dat(string name, double scale, double t = 0, string unit = "Q [nm-1]")
        {
            var sb = new StringBuilder("# Date: 2024/01/01 00:00:00\n# WAngler Version: 1.0\n");
            // T_sample is written only when t > 0, which is how the tests without a transmittance
            // are made.
            sb.Append(t > 0 ? "# Type: Subtract\n# Class: Subtract_2\n# X axis OutputType: " + unit + "\n# T_sample: " + t.ToString(CultureInfo.InvariantCulture) + "\n"
                            : "# Type: ImgAverage\n##\n# 1st. Column: " + unit + "\n");
            sb.Append("##\n# Number of DATA: 5\n");
            // Row i has x = 0.1 * (i + 1) and I = scale * (10 - i). So x = 0.2 gives 9 * scale, x
            // = 0.3 gives 8 * scale, and x = 0.5 gives 6 * scale.
            for (int i = 0; i < 5; i++)
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t0.1\n", 0.1 * (i + 1), scale * (10 - i)));
            string f = Path.Combine(m_sDir, name);
            File.WriteAllText(f, sb.ToString());
            return f;
        }

        private static object Call(object o, string name, params object[] args)
        {
            // The lookup finds instance methods whether public or not. An absent name leaves
            // GetMethod null and Invoke throws. Ref and out arguments are written back into args,
            // which several tests read after the call.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        private static T Get<T>(object o, string name)
        {
            // Only non-public instance fields are searched. The value is cast to T, so T must
            // match the field's type.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
        }

        /// <summary>One UI thread with a message loop for every form of these tests.</summary>
        private static class Ui
        {
            /// <summary>
            /// The field is initialised on first use of Ui. The control's handle belongs to the new
            /// thread, so BeginInvoke on it runs code on that thread.
            /// </summary>
            private static readonly Control s_cMarshal = Start();

            private static Control Start()
            {
                Control c = null;
                var ready = new ManualResetEvent(false);
                // Mono may throw while painting a control of a closed form; such errors are only
                // printed, so no error dialog blocks the loop.
                var t = new Thread(() =>
                {
                    Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
                    // The control gets its handle before ready is set, so BeginInvoke never meets
                    // a handle-less control. Application.Run then pumps messages for the rest of
                    // the process.
                    c = new Control(); c.CreateControl(); ready.Set(); Application.Run();
                });
                // The thread runs in the background, so the loop never keeps the test process
                // alive. It uses STA as WinForms requires.
                t.IsBackground = true;
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                ready.WaitOne();
                return c;
            }

            public static void Run(Action a)
            {
                Exception err = null;
                // Exceptions are caught on the UI thread and rethrown here. That way a failed
                // assertion inside a form call fails the test instead of reaching the message
                // loop.
                IAsyncResult r = s_cMarshal.BeginInvoke((Action)(() => { try { a(); } catch (Exception e) { err = e; } }));
                // The wait lasts up to 120 s, so a handler that hangs fails the test with a
                // timeout message.
                Assert.True(r.AsyncWaitHandle.WaitOne(120000), "UI thread timed out");
                if (err != null) throw new Exception("UI thread: " + err, err);
            }
        }

        /// <summary>Creates the form, runs the body on the UI thread and closes the form.</summary>
        private static void OnForm(string[] args, Action<fmMain> body)
        {
            fmMain fm = null;
            // The form is built on the UI thread, the same thread as all its later calls.
            Ui.Run(() => fm = new fmMain(args));
            try { Ui.Run(() => body(fm)); }
            // No point data left, so closing asks nothing.
            finally { Ui.Run(() => { Set(fm, "m_cPointData", null); fm.Close(); }); }
        }

        private static void Drop(fmMain fm, string[] files)
        {
            // The FileDrop data carries the given paths and is passed straight to the grid's
            // DragDrop handler, as a user drop would be.
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
            Call(fm, "dgvFileList_DragDrop", Get<DataGridView>(fm, "dgvFileList"), e);
        }

        private static System.Windows.Forms.DataVisualization.Charting.Chart Chart(fmMain fm, string name)
        {
            return Get<System.Windows.Forms.DataVisualization.Charting.Chart>(fm, name);
        }

        [Fact]
        public void OpenDatFiles_SortsNaturally_FillsChartGridAndPages()
        {
            // p10 comes after p2 in natural order; files are dropped unsorted.
            var files = Enumerable.Range(1, 12).Select(i => Dat("p" + i + ".dat", i)).Reverse().ToArray();
            OnForm(new string[0], fm =>
            {
                // Plot max 5 is applied before the drop, so the first page shows five series.
                Get<NumericUpDown>(fm, "ntbPlotMax").Value = 5;
                Call(fm, "btnSetSetting_Click", null, EventArgs.Empty);
                Drop(fm, files);

                var data = Get<List<clsPlotData>>(fm, "m_arrPlotData");
                // Natural order puts p2 before p10, even though the files arrive from p12 down.
                Assert.Equal(new[] { "p1.dat", "p2.dat", "p3.dat" }, data.Take(3).Select(d => Path.GetFileName(d.FileName)));
                Assert.Equal("p12.dat", Path.GetFileName(data[11].FileName));
                Assert.Equal(12, Get<DataGridView>(fm, "dgvFileList").Rows.Count);
                Assert.Equal(5, Chart(fm, "chtMain").Series.Count);
                Assert.Equal("0001 - 0005", Get<Label>(fm, "lblMainTitle").Text);

                Label next = Get<Label>(fm, "lblMainNext");
                Assert.True(next.Visible);
                Call(fm, "lblMainPrevNext_Click", next, EventArgs.Empty);
                Assert.Equal("0006 - 0010", Get<Label>(fm, "lblMainTitle").Text);
                // Because files is reversed, files[6] is p6.dat. Page two holds p6 to p10, and its
                // fifth series is p6, since the series run from the last file of the page
                // backwards.
                Assert.Equal(files[6], Chart(fm, "chtMain").Series[4].Name);
            });
        }

        [Fact]
        public void OpenDatFiles_AbsSubtractFileWithIndentedRows_Loads()
        {
            string f = Path.Combine(m_sDir, "abs.dat");
            // The leading timestamp line has no '#', a blank line follows, and the rows are
            // indented with spaces. Only the two data rows may become points, with the second
            // column taken as I.
            File.WriteAllText(f, " 12-Sep-2017, 14:26:21\n# Type: AbsSubtract\n\n   0.00988     0.00152     0.00014\n   0.01060    0.00151    0.00013\n");
            OnForm(new string[0], fm =>
            {
                Drop(fm, new[] { f });
                Assert.Equal(new[] { 0.00152, 0.00151 }, Get<List<clsPlotData>>(fm, "m_arrPlotData").Single().arrData.Select(d => d.Col2));
            });
        }

        [Fact]
        public void OpenDatFiles_SkipsFilesInAnotherUnit()
        {
            // a2 is in 2Theta while the others are in Q. a2 must be left out, and the remaining
            // files keep their order.
            var files = new[] { Dat("a1.dat", 1), Dat("a2.dat", 2, 0, "2Theta [degree]"), Dat("a3.dat", 3) };
            OnForm(new string[0], fm =>
            {
                Drop(fm, files);
                Assert.Equal(new[] { files[0], files[2] }, Get<List<clsPlotData>>(fm, "m_arrPlotData").Select(d => d.FileName));
            });
        }

        [Fact]
        public void PickPoint_GivesNearestIntensityAndTransmittance_RowSelectsFile()
        {
            var files = new[] { Dat("s1.dat", 1, 0.9), Dat("s2.dat", 2, 0.8), Dat("s3.dat", 3, 0.7) };
            OnForm(new string[0], fm =>
            {
                Drop(fm, files);
                Get<NumericUpDown>(fm, "ntbPoint").Value = 0.31M;   // nearest x is 0.3, I = scale * 8
                Call(fm, "btnSetPoint_Click", null, EventArgs.Empty);

                var pick = Get<clsPlotPointData>(fm, "m_cPointData").arrData;
                // The transmittances come from each file's T_sample header line.
                Assert.Equal(new[] { 8d, 16d, 24d }, pick.Select(p => p.Data.Col2));
                Assert.Equal(new[] { 0.9, 0.8, 0.7 }, pick.Select(p => p.Transmittance));
                var cht = Chart(fm, "chtPointPick");
                Assert.Equal(new[] { 8d, 16d, 24d }, cht.Series["PointPick"].Points.Select(p => p.YValues[0]));
                Assert.Equal(3, cht.Series["Transmittance"].Points.Count);

                // Row 1 is the second file, so the path and id labels follow it and the active
                // pick moves to its value, 16.
                Call(fm, "dgvFileList_RowEnter", Get<DataGridView>(fm, "dgvFileList"), new DataGridViewCellEventArgs(0, 1));
                Assert.Equal(files[1], Get<Label>(fm, "lblFile").Text);
                Assert.Equal("0002:", Get<Label>(fm, "lblFileId").Text);
                Assert.Equal(16d, cht.Series["ActivePointPick"].Points[0].YValues[0]);

                // A click on the third point of the lower chart selects the third file.
                var area = cht.ChartAreas[0];
                // The X axis of chtPointPick counts files, so file 3 at I = 24 is converted to
                // pixel coordinates for the click.
                int x = (int)area.AxisX.ValueToPixelPosition(3), y = (int)area.AxisY.ValueToPixelPosition(24);
                Call(fm, "chtPointPick_MouseClick", cht, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                Assert.Equal(files[2], Get<Label>(fm, "lblFile").Text);
            });
        }

        [Fact]
        public void PickPoint_WithoutTransmittance_DisablesTheSwitch()
        {
            // With no transmittance given, Dat writes ImgAverage headers without T_sample, so no
            // file has a transmittance.
            var files = new[] { Dat("i1.dat", 1), Dat("i2.dat", 2) };
            OnForm(new string[0], fm =>
            {
                Drop(fm, files);
                Get<NumericUpDown>(fm, "ntbPoint").Value = 0.1M;
                Call(fm, "btnSetPoint_Click", null, EventArgs.Empty);
                Assert.False(Get<CheckBox>(fm, "ckbSwitchTransmittance").Enabled);
                Assert.Null(Chart(fm, "chtPointPick").Series.FindByName("Transmittance"));
            });
        }

        [Fact]
        public void LogAxesAndRotation_RedrawAndReset()
        {
            var files = new[] { Dat("l1.dat", 1), Dat("l2.dat", 2) };
            OnForm(new string[0], fm =>
            {
                Drop(fm, files);
                var cht = Chart(fm, "chtMain");
                // Checking the box redraws the chart at once. l2 has scale 2, and its largest x is
                // 0.5, where I = 2 * 6 = 12, so the expected log Y is log10 12, checked to 6
                // places.
                Get<CheckBox>(fm, "ckbLogY").Checked = true;
                // Series[0] is the last file; its points run from the largest x down, after a
                // leading (0, NaN) point.
                Assert.Equal(Math.Log10(12), cht.Series[0].Points[1].YValues[0], 6);

                Button up = Get<Button>(fm, "btnUp");
                // One press and release of the up button is one inclination step; the test expects
                // 7 after it.
                Call(fm, "btnSlope_MouseDown", up, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Call(fm, "btnSlope_MouseUp", up, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(7, cht.ChartAreas[0].Area3DStyle.Inclination);
                // Reset restores inclination 8 and rotation 9 and shows them on the labels.
                Call(fm, "btnReset_Click", null, EventArgs.Empty);
                Assert.Equal("Inc: 8", Get<Label>(fm, "lblInclination").Text);
                Assert.Equal("Rot: 9", Get<Label>(fm, "lblRotation").Text);
            });
        }

        [Fact]
        public void MainSetting_RejectsBadEntries_AndSetsRange()
        {
            OnForm(new string[0], fm =>
            {
                Drop(fm, new[] { Dat("r1.dat", 1) });
                Get<NumericUpDown>(fm, "ntbRangeStart").Value = 0.4M;
                Get<NumericUpDown>(fm, "ntbRangeLast").Value = 0.2M;
                Get<NumericUpDown>(fm, "ntbPlotMax").Value = 0;
                // fCheckEntrySetting takes its message by reference, and reflection writes it back
                // into a[0]. Both errors, plot max 0 and a start above the last value, are
                // reported in one call.
                object[] a = { "" };
                Assert.False((bool)Call(fm, "fCheckEntrySetting", a));
                Assert.Contains("Plot max", (string)a[0]);
                Assert.Contains("range value is invalid", (string)a[0]);

                Get<NumericUpDown>(fm, "ntbPlotMax").Value = 10;
                Get<NumericUpDown>(fm, "ntbRangeStart").Value = 0.2M;
                Get<NumericUpDown>(fm, "ntbRangeLast").Value = 0.4M;
                Call(fm, "btnSetSetting_Click", null, EventArgs.Empty);
                // The range label shows both ends with five decimals.
                Assert.Equal("0.20000 - 0.40000", Get<Label>(fm, "lblRangeX").Text);
                Assert.Equal("10", Get<Label>(fm, "lblPlotMax").Text);
            });
        }

        [Fact]
        public void Output_PointPickAnd3dData_AndChartImage()
        {
            var files = new[] { Dat("o1.dat", 1, 0.5), Dat("o2.dat", 2, 0.25) };
            string pick = Path.Combine(m_sDir, "pick.dat"), d3 = Path.Combine(m_sDir, "3d.dat"), img = Path.Combine(m_sDir, "plot.png");
            OnForm(new string[0], fm =>
            {
                Drop(fm, files);
                Get<NumericUpDown>(fm, "ntbPoint").Value = 0.2M;
                Call(fm, "btnSetPoint_Click", null, EventArgs.Empty);
                var pt = Get<clsPlotPointData>(fm, "m_cPointData");
                // This turns the transmittance column on for the output regardless of the
                // checkbox.
                Set(fm, "m_bTransmittanceEnable", true);

                // The pick at x = 0.2 is row i = 1, so I = 9 * scale, giving 9 and 18. The
                // transmittances 0.5 and 0.25 are written with five decimals. The last array slot
                // receives the error message.
                object[] a = { pick, Call(fm, "fGetOutputHeaderLine", pt, "2024/01/01"), pt, "" };
                Assert.True((bool)Call(fm, "fSaveOutputData", a), (string)a[3]);
                // The 3d file has one row per x and one column per file. Its first row, x = 0.1,
                // holds 10 and 20, and the header plus five rows make up the file's last six
                // lines.
                a = new object[] { d3, Call(fm, "fGetOutput3dHeaderLine", pt, "2024/01/01"), Get<List<clsPlotData>>(fm, "m_arrPlotData").ToArray(), "" };
                Assert.True((bool)Call(fm, "fSaveOutput3dData", a), (string)a[3]);
                // a capture that cannot be saved leaves the chart as it was
                var sz = Chart(fm, "chtMain").Size;
                // A target folder that does not exist makes the capture fail. The chart must still
                // have its earlier size afterwards.
                a = new object[] { Path.Combine(m_sDir, "none", "plot.png"), new System.Drawing.Point(300, 200), 9, "" };
                Assert.False((bool)Call(fm, "fCapturePlot", a));
                Assert.Equal(sz, Chart(fm, "chtMain").Size);
                a = new object[] { img, new System.Drawing.Point(300, 200), 9, "" };
                // The Point sets the image size, so the saved PNG must measure 300 x 200.
                Assert.True((bool)Call(fm, "fCapturePlot", a), (string)a[3]);
            });

            // The output files are read only after OnForm has closed the form.
            string[] lines = File.ReadAllLines(pick);
            Assert.Contains("# Picking point: 0.2000000 (0.2)", lines);
            Assert.Contains("# File: [0002] " + files[1], lines);
            Assert.Equal(new[] { "# FileID\tI\tTransmittance", "0001\t9\t0.50000", "0002\t18\t0.25000" }, lines.Skip(lines.Length - 3));
            lines = File.ReadAllLines(d3);
            Assert.Equal(new[] { "# Q [nm-1]\t0001\t0002", "0.1\t10\t20" }, lines.Skip(lines.Length - 6).Take(2));
            using (var bmp = new System.Drawing.Bitmap(img))
                Assert.Equal(new System.Drawing.Size(300, 200), bmp.Size);
        }

        [Fact]
        public void ExternalMode_LoadsAndDrawsFilesSentOverTheChannel()
        {
            var files = new[] { Dat("e1.dat", 1), Dat("e2.dat", 2), Dat("e3.dat", 3) };
            // Object names are process-wide in remoting, so both names are unique to this test.
            string process = "PPVTest_" + Guid.NewGuid().ToString("N").Substring(0, 8), marshal = "msg_" + process;
            fmMain fm = null;
            // This starts external mode with channel names set on the command line. The form is
            // created outside OnForm so the client can talk to it between UI calls.
            Ui.Run(() => fm = new fmMain(new[] { "External=true", "Location=10,10", "Process=" + process, "Marshal=" + marshal, "Interval=20" }));
            try
            {
                var client = new clsRemoteClient(process, marshal);
                Assert.True(client.startClient(), client.ErrMsg);
                // This loads the three files with a pick at x = 0.3 and then draws, so each file's
                // pick should read 8 * scale.
                client.FileInfo.DataTrance((int)emRemoteTraceCommand.CMD_LOAD_DATA, files, 0.3);
                client.FileInfo.DataTrance((int)emRemoteTraceCommand.CMD_DRAW_DATA, new string[0], 0);

                double[] picked = null;
                string title = null;
                Ui.Run(() =>
                {
                    picked = Get<clsPlotPointData>(fm, "m_cPointData").arrData.Select(p => p.Data.Col2).ToArray();
                    title = fm.Text;
                });
                Assert.Equal(new[] { 8d, 16d, 24d }, picked);
                // The title carries the monitor mark while the external feed is active, and
                // CMD_REALTIME_MODE_STOP removes it.
                Assert.EndsWith("[Monitor]", title);

                client.FileInfo.DataTrance((int)emRemoteTraceCommand.CMD_REALTIME_MODE_STOP, new string[0], 0);
                Ui.Run(() => title = fm.Text);
                Assert.DoesNotContain("[Monitor]", title);
            }
            finally
            {
                // Same closing as in OnForm: it runs whether or not the test body failed.
                Ui.Run(() => { Set(fm, "m_cPointData", null); fm.Close(); });
            }
        }

        [Fact]
        public void MonitorPath_IsReadOnTheDrawTimer()
        {
            // Only m1.dat and m2.dat match both Prefix m and Extension .dat: x1.dat fails the
            // prefix and m3.txt fails the extension.
            Dat("m1.dat", 1); Dat("m2.dat", 2); Dat("x1.dat", 5); File.WriteAllText(Path.Combine(m_sDir, "m3.txt"), "");
            fmMain fm = null;
            List<clsPlotData> data = null;
            Ui.Run(() =>
            {
                // The monitor is started on the UI thread, so its draw timer ticks there too.
                fm = new fmMain(new[] { "MonitorPath=" + m_sDir, "Extension=.dat", "Prefix=m", "Interval=1" });
                // The list is fetched once, so polling its Count works only while the form keeps
                // filling this same list object.
                data = Get<List<clsPlotData>>(fm, "m_arrPlotData");
                Call(fm, "fMonitorStart");
            });
            int n = 0;
            // The test polls every 200 ms for at most 50 rounds, about 10 s, until files arrive.
            // Count is read on the UI thread, where the timer changes the list.
            for (int i = 0; i < 50 && n == 0; i++) { Thread.Sleep(200); Ui.Run(() => n = data.Count); }
            string[] names = null;
            Ui.Run(() =>
            {
                Call(fm, "fMonitorStop");
                names = data.Select(d => Path.GetFileName(d.FileName)).ToArray();
                Set(fm, "m_cPointData", null); fm.Close();
            });
            // Both files must be present by the first non-empty poll, in natural order.
            Assert.Equal(new[] { "m1.dat", "m2.dat" }, names);
        }
    }
}

/*
 * Drives the WAngler main form through its private fields, handlers and methods, found by
 * reflection. The tests cover calibration refinement, averaging with dark subtraction and counter
 * normalisation, the pitch divisor list, three auto-run modes and saving the configuration. Each
 * Fact passes a type and the name of a public static body to WAnglerHost.Run; the bodies write
 * synthetic TIFFs into a fresh temp folder, open the form, set controls, click buttons and check
 * the written .dat files and grids. Dialogs are answered by the AnswerBoxes timer, which clicks
 * message boxes and runs the filler each body registered in s_dlg for that dialog's type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in this collection do not run in parallel with any other collection, since they
    /// rewrite a file that every start reads.
    /// </summary>
    [CollectionDefinition("system.xml", DisableParallelization = true)]
    public class SystemXmlCollection { }

    /// <summary>
    /// Calibration, averaging and auto-run driven through fmMain's handlers in a child process
    /// (WAnglerHost). Message boxes are answered Yes/OK by a timer.
    /// </summary>
    public class WAnglerCalAveTests
    {
        /// <summary>
        /// Every image is written at this size through WriteTif.
        /// </summary>
        const int W = 981, H = 1043; // the shipped detector "Pixel 1M"

        /// <summary>
        /// Looks up instance fields only, public or not. A misspelled name makes GetField return
        /// null, so GetValue throws NullReferenceException.
        /// </summary>
        static object Get(object o, string s)
        {
            return o.GetType().GetField(s, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }
        /// <summary>
        /// Casts the field's value, so asking for the wrong control type throws
        /// InvalidCastException.
        /// </summary>
        static T C<T>(WAngler.fmMain f, string s) { return (T)Get(f, s); }
        /// <summary>
        /// Invokes a private or public instance method by name with the given arguments; a name
        /// with several overloads makes GetMethod throw AmbiguousMatchException.
        /// </summary>
        static object Call(object o, string s, params object[] a)
        {
            return o.GetType().GetMethod(s, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, a);
        }

        /// <summary>Fills and closes an open dialog, by form type name.</summary>
        static Dictionary<string, Action<Form>> s_dlg = new Dictionary<string, Action<Form>>();

        /// <summary>Answers every message box with Yes (or OK); the texts go to Console.</summary>
        internal static Timer AnswerBoxes()
        {
            // This is a WinForms timer, so it ticks on the UI thread only while a message loop
            // pumps: inside a modal dialog's loop, Application.DoEvents or WaitFor. That is how it
            // answers boxes that a clicked handler is still waiting on.
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // The list is copied with ToArray because clicking closes the box and changes
                // OpenForms during the loop.
                foreach (Form fm in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToArray())
                {
                    // Yes is preferred; a box without one gets its first button, for example OK.
                    Button b = fm.Controls.OfType<Button>().FirstOrDefault(x => x.Text == "Yes") ?? fm.Controls.OfType<Button>().First();
                    Console.WriteLine("MessageBox: " + Get(fm, "msgbox_text"));
                    b.PerformClick();
                }
                // A null Tag marks a dialog that has not been handed to its filler yet, so each
                // open dialog is filled only once.
                foreach (Form fm in Application.OpenForms.Cast<Form>().Where(x => s_dlg.ContainsKey(x.GetType().Name) && x.Tag == null).ToArray())
                {
                    fm.Tag = "";  // posted, so the dialogs a handler opens are served by the next ticks
                    Form fmDlg = fm;
                    // Posting returns from the tick at once; the filler runs later from the
                    // dialog's own message loop.
                    fm.BeginInvoke(new Action(() => s_dlg[fmDlg.GetType().Name](fmDlg)));
                }
            };
            // Open ignores the returned timer, so it keeps running until the process ends.
            t.Start();
            return t;
        }

        static WAngler.fmMain Open()
        {
            WAngler.fmMain f = new WAngler.fmMain(false, new string[0]);
            f.Show();
            // Lets the form finish showing before the tests touch its controls.
            Application.DoEvents();
            AnswerBoxes();
            return f;
        }

        static string NewDir()
        {
            // The trailing separator lets callers append file names with plain string
            // concatenation.
            string s = Path.Combine(Path.GetTempPath(), "wca_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(s);
            return s;
        }

        static void WriteTif(string sFile, Func<int, int, int> fPix) { TestTif.Write(sFile, W, H, fPix); }

        [Fact]
        public void Calibration_RefineOnRingImage_MovesCentreToTrueOne()
        {
            // The body runs in the child process, and the Fact passes or fails with it.
            WAnglerHost.Run(typeof(WAnglerCalAveTests), nameof(RefineBody));
        }

        public static void RefineBody()
        {
            string sDir = NewDir();
            // silver behenate rings (d = 58.38 / n) at 1 A, 1000 mm, 0.172 mm pixels around (490, 520)
            double[] arrR = Enumerable.Range(1, 4).Select(n => 1000 * Math.Tan(2 * Math.Asin(n / (2 * 58.38))) / 0.172).ToArray();
            // Each ring radius comes from d = 58.38 / n: for n = 1, 2·asin(1 / 116.76) ≈ 0.01713
            // rad, and tan of that times 1000 mm / 0.172 mm gives about 99.6 px.
            WriteTif(sDir + "ring.tif", (x, y) =>
            {
                double r = Math.Sqrt((x - 490) * (x - 490) + (y - 520) * (y - 520));
                // Each ring is a Gaussian peak of 1000 counts over a background of 10; at 2 px
                // from a ring the peak falls to e^-1 of its height, about 368, and the int cast
                // truncates the sum.
                return 10 + (int)arrR.Sum(d => 1000 * Math.Exp(-(r - d) * (r - d) / 4));
            });
            using (WAngler.fmMain f = Open())
            {
                C<TabControl>(f, "tabMain").SelectedIndex = 2;
                C<TextBox>(f, "txtCalImgFile").Text = sDir + "ring.tif";
                C<Button>(f, "btnCalDraw").PerformClick();
                C<ComboBox>(f, "cmbCalibrant").SelectedIndex = 0;
                // The starting centre (484, 525) is √(6² + 5²) ≈ 7.81 px from the true centre
                // (490, 520).
                C<NumericUpDown>(f, "ntbCenterX").Value = 484;
                C<NumericUpDown>(f, "ntbCenterY").Value = 525;
                C<NumericUpDown>(f, "ntbWaveLength").Value = 1;
                C<NumericUpDown>(f, "ntbDistance").Value = 1000;
                C<NumericUpDown>(f, "ntbSector").Value = 36;
                C<CheckBox>(f, "ckbRefBC").Checked = true;
                C<Button>(f, "btnRefine").PerformClick();
                // each pass moves the centre half way from where the rings were surveyed (off by 7.8 px)
                Func<double> fOff = () => Math.Sqrt(Math.Pow((double)C<NumericUpDown>(f, "ntbCenterX").Value - 490, 2)
                    + Math.Pow((double)C<NumericUpDown>(f, "ntbCenterY").Value - 520, 2));
                // One pass halves the 7.81 px offset to about 3.9 px, which the range 3.0 to 4.5
                // accepts.
                Assert.InRange(fOff(), 3.0, 4.5);

                // history: the refined row is recalled into the fields, the rings are drawn, then cleared
                DataGridView dgvHist = C<DataGridView>(f, "dgvCalParamHistory");
                // A single refine leaves exactly one history row.
                Assert.Equal(1, dgvHist.Rows.Count);
                // Spoiling the field makes the check below pass only if btnParamSet restores the
                // row's refined centre; left at 1, the offset would be about 489 px.
                C<NumericUpDown>(f, "ntbCenterX").Value = 1;
                C<Button>(f, "btnParamSet").PerformClick();
                Assert.InRange(fOff(), 3.0, 4.5);
                C<CheckBox>(f, "ckbRefDisplay").Checked = true;
                C<Button>(f, "btnRefRedraw").PerformClick();
                // The Controls indexer finds uclPict by name among the form's direct children; the
                // test expects five entries after the redraw.
                Assert.Equal(5, ((System.Collections.IList)Get(f.Controls["uclPict"], "ARR_RANGERING")).Count);
                C<Button>(f, "btnHistoryClear").PerformClick();
                Assert.Equal(0, dgvHist.Rows.Count);

                // Register keeps the refined values in the config; Save/Load round-trips a .cal
                C<Button>(f, "btnRegist").PerformClick();
                Call(f, "fSetCalibration");
                Assert.True(C<WAngler.clsSetup>(f, "CLS_SETUP").CLS_CONF_PRC.saveCalibration(sDir + "a.cal"));
                // Spoiled again, so the next offset check passes only if loadCalibration and
                // fSetCalInfoData restore the centre from a.cal.
                C<NumericUpDown>(f, "ntbCenterX").Value = 1;
                Assert.True(C<WAngler.clsSetup>(f, "CLS_SETUP").CLS_CONF_PRC.loadCalibration(sDir + "a.cal"));
                Call(f, "fSetCalInfoData");
                Assert.InRange(fOff(), 3.0, 4.5);
            }
        }

        [Fact]
        public void Averaging_DarkCounterNormalisedRun_WritesDatPerImageAndRange()
        {
            WAnglerHost.Run(typeof(WAnglerCalAveTests), nameof(AveragingBody));
        }

        [Fact]
        public void Averaging_PitchSettingExcludingTwice_OffersTheOtherDivisors()
        {
            WAnglerHost.Run(typeof(WAnglerCalAveTests), nameof(PitchBody));
        }

        public static void PitchBody()
        {
            using (WAngler.fmMain f = Open())
            {
                // Called directly so that cmbAveMulti is rebuilt from the new pitch string without
                // restarting the form.
                C<WAngler.clsSetup>(f, "CLS_SETUP").CLS_CONF_PRC.SYSTEM_INFO.PixPitch = "4,-2,-2";
                Call(f, "fInitAveraging");
                Assert.Equal(new[] { "1 / 1", "1 / 3", "1 / 4" }, C<ComboBox>(f, "cmbAveMulti").Items.Cast<string>());
            }
        }

        public static void AveragingBody()
        {
            string sDir = NewDir();
            Directory.CreateDirectory(sDir + "in");
            Directory.CreateDirectory(sDir + "dark");
            WriteTif(sDir + "in/s1.tif", (x, y) => 110);
            WriteTif(sDir + "in/s2.tif", (x, y) => 410);
            WriteTif(sDir + "dark/d1.tif", (x, y) => 10);
            // Each counter row names an image and two counts; the second column is the I0 the
            // expected values below use: 110 and 210 for the samples, 10 for the dark.
            File.WriteAllText(sDir + "cnt.csv", "s1.tif,110,1\ns2.tif,210,1\nd1.tif,10,1\n");
            // fmFileList: adds every listed file (the dark folder, or the input folder for the range "rng")
            s_dlg["fmFileList"] = fm =>
            {
                // Only a dialog that arrives without a path is pointed at the dark folder; one
                // that already has a path lists that folder, which the range "rng" relies on.
                if (((TextBox)Get(fm, "txtPath")).Text.Length == 0)
                {
                    ((TextBox)Get(fm, "txtPath")).Text = sDir + "dark"; // as the folder browser sets it
                    Call(fm, "fSetFolderList");
                }
                ListBox lst = (ListBox)Get(fm, "lstFolder");
                // Every entry is selected, so btnAdd takes all files in the folder.
                for (int i = 0; i < lst.Items.Count; i++) lst.SetSelected(i, true);
                ((Button)Get(fm, "btnAdd")).PerformClick();
                ((CheckBox)Get(fm, "ckbAverage")).Checked = true;
                ((TextBox)Get(fm, "txtName")).Text = "rng";
                ((Button)Get(fm, "btnOK")).PerformClick();
            };
            // Loads cnt.csv into the counter dialog and registers it, so cmbAveCounterFile has an
            // entry for index 0.
            s_dlg["fmCounterFile"] = fm =>
            {
                ((TextBox)Get(fm, "txtCntFile")).Text = sDir + "cnt.csv";
                ((Button)Get(fm, "btnAddFile")).PerformClick();
                ((Button)Get(fm, "btnEntry")).PerformClick();
            };
            using (WAngler.fmMain f = Open())
            {
                SetAveTab(f, sDir);
                // The fmFileList it opens is filled by the filler above, which adds both input
                // images as the averaged range "rng".
                C<Button>(f, "btnAddRange").PerformClick();
                C<ComboBox>(f, "cmbFacility").SelectedIndex = 0;
                C<CheckBox>(f, "ckbNormlize").Checked = true;
                C<RadioButton>(f, "rdbUseFile").Checked = true;
                C<Button>(f, "btnCounterFile").PerformClick();
                C<ComboBox>(f, "cmbNormCol").SelectedItem = "I0";
                C<ComboBox>(f, "cmbAveCounterFile").SelectedIndex = 0;
                C<RadioButton>(f, "rdbUseDark").Checked = true;
                C<ComboBox>(f, "cmbSubDark").SelectedIndex = 1;
                DataGridView dgvCat = C<DataGridView>(f, "dgvCategory");
                // The cell click at column 1, row 0 goes through the private handler directly; the
                // file list it asks for is the dark folder.
                Call(f, "dgvCategory_CellContentClick", dgvCat, new DataGridViewCellEventArgs(1, 0));
                dgvCat.Rows[0].Cells[3].Value = "01";
                C<Button>(f, "btnAveRun").PerformClick();
                // (I - dark) / (thickness 0.1 * (I0 - I0 of dark)) per image; the range uses its mean I0
                var arrExp = new Dictionary<string, double> { { "s1", 10 }, { "s2", 20 }, { "rng", 250 / 15.0 } };
                foreach (var kv in arrExp)
                {
                    // Lines starting with "#" are headers; the second tab-separated column is the
                    // intensity.
                    double[] arrI = File.ReadAllLines(sDir + kv.Key + ".dat").Where(l => !l.StartsWith("#"))
                        .Select(l => double.Parse(l.Split('\t')[1])).ToArray();
                    Assert.Equal(716, arrI.Length);
                    // Every point must match to six decimal places, as the flat images give a flat
                    // result.
                    Assert.All(arrI, d => Assert.Equal(kv.Value, d, 6));
                }
                // One plot row for each written file: s1, s2 and rng.
                Assert.Equal(3, ((DataGridView)Get(f.Controls["uclPlt"], "dgvPlotFile")).Rows.Count);
            }
        }

        /// <summary>Sets the Ave tab for an all-individual run from sDir/in to sDir.</summary>
        static void SetAveTab(WAngler.fmMain f, string sDir)
        {
            clsImgAggrPrj.clsConfig cConf = C<WAngler.clsSetup>(f, "CLS_SETUP").CLS_CONF_PRC.CONFIG_INFO;
            cConf.Center = new System.Drawing.PointF(490, 520);
            cConf.WaveLength = 1;
            cConf.Distance = 1000;
            C<TabControl>(f, "tabMain").SelectedIndex = 3;
            C<TextBox>(f, "txtAveInputPath").Text = sDir + "in";
            C<TextBox>(f, "txtAveOutputPath").Text = sDir;
            C<CheckBox>(f, "ckbPrcAllIndiv").Checked = true;
        }

        static void WaitFor(Func<bool> fDone)
        {
            // Pumping messages keeps the auto-run timer ticking while the test waits; after 60
            // seconds the final assert fails the test.
            DateTime dtEnd = DateTime.Now.AddSeconds(60);
            while (!fDone() && DateTime.Now < dtEnd) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            Assert.True(fDone());
        }

        [Fact]
        public void Autorun_NormalMode_ProcessesNewImageOnTick_AndStops()
        {
            WAnglerHost.Run(typeof(WAnglerCalAveTests), nameof(AutorunNormalBody));
        }

        public static void AutorunNormalBody()
        {
            string sDir = NewDir();
            Directory.CreateDirectory(sDir + "in");
            WriteTif(sDir + "in/s1.tif", (x, y) => 100);
            s_dlg["fmAutorunSetting"] = fm =>
            {
                ((RadioButton)Get(fm, "rdbNormal")).Checked = true;
                ((Button)Get(fm, "btnSet")).PerformClick();
            };
            using (WAngler.fmMain f = Open())
            {
                SetAveTab(f, sDir);
                // AutoCycle is held in milliseconds (ConfBody expects 20 s to be stored as 20000),
                // so this asks for a 300 ms cycle.
                C<WAngler.clsSetup>(f, "CLS_SETUP").CLS_CONF_PRC.SYSTEM_INFO.AutoCycle = 300;
                C<Button>(f, "btnAveAuto").PerformClick();
                // Starting auto-run processes the image already in the folder before the click
                // returns.
                Assert.True(File.Exists(sDir + "s1.dat"));
                Assert.True(C<Timer>(f, "tmAuto").Enabled);

                WriteTif(sDir + "in/s2.tif", (x, y) => 300);
                // The wait needs the value 300 inside s2.dat, not just the file, so it ends only
                // once that tick has written the image's intensity.
                WaitFor(() => File.Exists(sDir + "s2.dat") && File.ReadAllText(sDir + "s2.dat").Contains("\t300\t"));

                // A second click on the same button stops auto-run.
                C<Button>(f, "btnAveAuto").PerformClick();
                Assert.False(C<Timer>(f, "tmAuto").Enabled);
            }
        }

        [Fact]
        public void Autorun_PointPickMode_StartsViewerAndSendsFiles()
        {
            WAnglerHost.Run(typeof(WAnglerCalAveTests), nameof(AutorunPointPickBody));
        }

        public static void AutorunPointPickBody()
        {
            string sDir = NewDir();
            Directory.CreateDirectory(sDir + "in");
            WriteTif(sDir + "in/s1.tif", (x, y) => 100);
            s_dlg["fmAutorunSetting"] = fm =>
            {
                ((RadioButton)Get(fm, "rdbMonitor")).Checked = true;
                ((NumericUpDown)Get(fm, "ntbPoint")).Value = 0.01m;
                ((Button)Get(fm, "btnSet")).PerformClick();
            };
            using (WAngler.fmMain f = Open())
            {
                SetAveTab(f, sDir);
                // In monitor mode, starting auto-run launches the viewer process and queues s1.dat
                // to send to it.
                C<Button>(f, "btnAveAuto").PerformClick();
                WAngler.clsRemoteTraceFunc cRemote = C<WAngler.clsRemoteTraceFunc>(f, "m_cRemote");
                // The viewer process is closed in finally, so a failed assertion does not leave it
                // running.
                try
                {
                    Assert.True(cRemote.checkServerExe());
                    Assert.Equal(new[] { sDir + "s1.dat" }, C<List<string>>(f, "m_arrAutoSendFile"));
                    Assert.True(cRemote.checkClient(), cRemote.ErrMsg);
                    Assert.Equal(cRemote.ServerPid.ToString(), C<Label>(f, "lblAutoPid").Text);

                    C<Button>(f, "btnAveAuto").PerformClick();
                    Assert.False(C<Timer>(f, "tmAuto").Enabled);
                }
                finally { cRemote.closeServerExe(); }
            }
        }

        [Fact]
        public void Autorun_Subtract3Mode_TakesSampleTransmittanceFromSampleCounter()
        {
            WAnglerHost.Run(typeof(WAnglerCalAveTests), nameof(AutorunSubtract3Body));
        }

        public static void AutorunSubtract3Body()
        {
            string sDir = NewDir();
            // cat holds the air, cell and background images, dark the dark image, in the samples
            // that arrive during auto-run, and sub the subtracted output.
            foreach (string s in new[] { "in", "cat", "dark", "sub" }) Directory.CreateDirectory(sDir + s);
            WriteTif(sDir + "cat/a1.tif", (x, y) => 1000);
            WriteTif(sDir + "cat/c1.tif", (x, y) => 20);
            WriteTif(sDir + "cat/b1.tif", (x, y) => 50);
            WriteTif(sDir + "dark/d1.tif", (x, y) => 10);
            WriteTif(sDir + "in/s1.tif", (x, y) => 100);
            WriteTif(sDir + "in/s2.tif", (x, y) => 300);
            // (I1 - dark) / (I0 - dark) over air's 0.8: cell 0.5, background 0.25, s1 0.125, s2 0.2
            File.WriteAllText(sDir + "cnt.csv", "d1.tif,10,10\na1.tif,1010,810\nc1.tif,1010,410\nb1.tif,1010,210\ns1.tif,1010,110\ns2.tif,1010,170\n");
            s_dlg["fmFileList"] = fm =>
            {
                ((TextBox)Get(fm, "txtPath")).Text = sDir + "dark";
                Call(fm, "fSetFolderList");
                ((ListBox)Get(fm, "lstFolder")).SetSelected(0, true);
                ((Button)Get(fm, "btnAdd")).PerformClick();
                ((Button)Get(fm, "btnOK")).PerformClick();
            };
            s_dlg["fmCounterFile"] = fm =>
            {
                ((TextBox)Get(fm, "txtCntFile")).Text = sDir + "cnt.csv";
                ((Button)Get(fm, "btnAddFile")).PerformClick();
                ((Button)Get(fm, "btnEntry")).PerformClick();
            };
            s_dlg["fmAutorunSetting"] = fm =>
            {
                ((RadioButton)Get(fm, "rdbMonitor")).Checked = true;
                ((NumericUpDown)Get(fm, "ntbPoint")).Value = 0.01m;
                ((CheckBox)Get(fm, "ckbAutoSubtract")).Checked = true;
                ((RadioButton)Get(fm, "rdbSubtract3")).Checked = true;
                ((TextBox)Get(fm, "txtOutputPath")).Text = sDir + "sub";
                ((ComboBox)Get(fm, "cmbFacility")).SelectedIndex = 0;
                ((ComboBox)Get(fm, "cmbColI0")).SelectedItem = "I0";
                ((ComboBox)Get(fm, "cmbColI1")).SelectedItem = "I1";
                ((Button)Get(fm, "btnCounterFile")).PerformClick();
                DataGridView dgv = (DataGridView)Get(fm, "dgvCategory");
                // Choosing d1 as dark supplies the 10, 10 counter row that both counts subtract:
                // air (810 − 10) / (1010 − 10) = 0.8, and cell 400 / 1000 = 0.4, which over air's
                // 0.8 gives 0.5.
                Call(fm, "dgvCategory_CellContentClick", dgv, new DataGridViewCellEventArgs(1, 0)); // Dark: d1
                ((TextBox)Get(fm, "txtAirFile")).Text = sDir + "a1.dat";
                ((TextBox)Get(fm, "txtCellFile")).Text = sDir + "c1.dat";
                ((TextBox)Get(fm, "txtBackgroundFile")).Text = sDir + "b1.dat";
                for (int i = 0; i < 4; i++) dgv.Rows[i].Cells[3].Value = "01";
                ((ComboBox)Get(fm, "cmbSampleCounter")).SelectedIndex = 0;
                ((Button)Get(fm, "btnSet")).PerformClick();
            };
            using (WAngler.fmMain f = Open())
            {
                SetAveTab(f, sDir);
                // This first normal run writes a1.dat, b1.dat and c1.dat to sDir, so they exist
                // when the auto-run dialog, opened by the click below, names them as air, cell and
                // background.
                C<TextBox>(f, "txtAveInputPath").Text = sDir + "cat"; // a1, b1, c1.dat for Air, Background, Cell
                C<Button>(f, "btnAveRun").PerformClick();
                C<TextBox>(f, "txtAveInputPath").Text = sDir + "in";
                C<Button>(f, "btnAveAuto").PerformClick();
                // The viewer started in monitor mode is closed in finally, even when an assertion
                // fails.
                try
                {
                    // (I_s / T_s - I_c / T_c) - (I_b / T_b - I_c / T_c): 100 / 0.125 - 50 / 0.25, 300 / 0.2 - 50 / 0.25
                    foreach (var t in new[] { Tuple.Create("s1", "0.12500", 600.0), Tuple.Create("s2", "0.20000", 1300.0) })
                    {
                        // Subtracted results go to the sub folder, one file per sample named with
                        // a _sub suffix.
                        string[] arrLine = File.ReadAllLines(sDir + "sub/" + t.Item1 + "_sub.dat");
                        // The transmittance header is written with five decimals: s1 (110 − 10) /
                        // 1000 = 0.1, which over 0.8 is 0.125.
                        Assert.Contains("# T_sample: " + t.Item2, arrLine);
                        double[] arrI = arrLine.Where(l => !l.StartsWith("#")).Select(l => double.Parse(l.Split('\t')[1])).ToArray();
                        Assert.Equal(716, arrI.Length);
                        Assert.All(arrI, d => Assert.Equal(t.Item3, d, 6));
                    }
                }
                finally { C<WAngler.clsRemoteTraceFunc>(f, "m_cRemote").closeServerExe(); }
            }
        }

        /// <summary>Option > ConfigSetting rewrites system.xml beside the programs, which every start reads, so it runs alone.</summary>
        [Collection("system.xml")]
        public class ConfTests
        {
            [Fact]
            public void ConfigSetting_SaveButton_WritesSystemXmlAndCloses()
            {
                WAnglerHost.Run(typeof(ConfTests), nameof(ConfBody));
            }

            public static void ConfBody()
            {
                // The whole file is kept as bytes and written back in finally, so later runs start
                // from the same settings even if an assertion fails.
                string sXml = Path.Combine(Application.StartupPath, "system.xml");
                byte[] arrKeep = File.ReadAllBytes(sXml);
                Exception exSave = null;
                s_dlg["fmConf"] = fm =>
                {
                    ((NumericUpDown)Get(fm, "ntbAnaMaxPlot")).Value = 7;
                    ((NumericUpDown)Get(fm, "ntbAutoCycle")).Value = 20; // seconds, kept in ms
                    // Closing the dialog on an exception ends its modal loop, so the test fails on
                    // Assert.Null instead of hanging.
                    try { ((Button)Get(fm, "btnSave")).PerformClick(); } catch (Exception ex) { exSave = ex; fm.Close(); }
                };
                try
                {
                    using (WAngler.fmMain f = Open())
                    {
                        // The menu handler is invoked directly; the fmConf it opens is filled by
                        // the entry above.
                        Call(f, "configSettingToolStripMenuItem_Click", null, EventArgs.Empty);
                        Assert.Null(exSave);
                        clsImgAggrPrj.clsConfigProcess cConf = C<WAngler.clsSetup>(f, "CLS_SETUP").CLS_CONF_PRC;
                        // Reset so that a 7 after loadSystem can only come from the saved file.
                        cConf.SYSTEM_INFO.AnalysisMaxPlot = 0;
                        Assert.True(cConf.loadSystem(clsImgAggrPrj.clsCommonUtil.chkPathEnd(Application.StartupPath)));
                        // The 20 seconds typed into ntbAutoCycle come back as 20000 ms.
                        Assert.Equal(new[] { 7, 20000 }, new[] { cConf.SYSTEM_INFO.AnalysisMaxPlot, cConf.SYSTEM_INFO.AutoCycle });
                    }
                }
                finally { File.WriteAllBytes(sXml, arrKeep); }
            }
        }
    }
}

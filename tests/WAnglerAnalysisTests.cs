/*
 * Checks WAngler's analysis windows, plot viewer and Tools menu by calling their private handlers
 * and reading their private fields through reflection, instead of clicking on screen. Each [Fact]
 * only hands a static body to WAnglerHost.Run by name. Most bodies go through withPlot: build the
 * main form, drop synthetic curves on the Analysis control, pick a plot type, open the plot window
 * and run the checks on it. writeGuinierDat makes curves that follow the Guinier law exactly, so
 * each expected value can be worked out by hand from I0, Rg and q.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Tests
{
    /// <summary>
    /// WAngler's analysis windows, plot viewer and menus, driven through their own handlers.
    /// </summary>
    public class WAnglerAnalysisTests
    {
        /// <summary>
        /// Finds an instance method by name, public or not, and invokes it. GetMethod returns null
        /// for an unknown name, so a wrong name fails here with a NullReferenceException; two
        /// overloads of the same name make GetMethod throw.
        /// </summary>
        static object call(object o, string sName, params object[] args)
        {
            return o.GetType().GetMethod(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>
        /// Reads an instance field by name, public or not; the cast throws when the field holds
        /// another type than T.
        /// </summary>
        static T get<T>(object o, string sName)
        {
            return (T)o.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>Subtract-type dat file of I = I0 exp(-q^2 Rg^2 / 3), q = 0.002 .. 0.08.</summary>
        static string writeGuinierDat(double dI0, double dRg, int iPoints = 40)
        {
            // A new Guid in the name gives every call its own file, so curves made in one test
            // never meet each other.
            string sFile = Path.Combine(Path.GetTempPath(), "wan_" + Guid.NewGuid().ToString("N") + ".dat");
            string s = "# Type: Subtract\n# 1st. Column: Q [A-1]\n";
            for (int i = 1; i <= iPoints; i++)
            {
                // q runs 0.002, 0.004 … 0.002 * iPoints (0.08 for 40 points). With Rg = 30, Rg^2 /
                // 3 = 300, which is the factor the tests below use.
                double q = 0.002 * i;
                // "R" writes a value that parses back to the same double, so the expected numbers
                // can be compared to many decimals. Sigma is 0.01 on every row.
                s += q.ToString("R") + "\t" + (dI0 * Math.Exp(-q * q * dRg * dRg / 3)).ToString("R") + "\t0.01\n";
            }
            File.WriteAllText(sFile, s);
            return sFile;
        }

        static DragEventArgs drop(params string[] arrFile)
        {
            // Carries the paths under DataFormats.FileDrop, the format a drop from a file manager
            // has.
            return new DragEventArgs(new DataObject(DataFormats.FileDrop, arrFile), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        }

        /// <summary>Drops made curves (by default one) on the Analysis tab, opens the plot chosen by sRdb and runs act on it.</summary>
        static void withPlot(string sRdb, Action<WAngler.fmAnaPlt> act, params string[] arrFile)
        {
            using (WAngler.fmMain f = new WAngler.fmMain(false, new string[0]))
            {
                // Index 7 is taken to be the Analysis tab; a change in the order of tabs breaks
                // every test that uses withPlot.
                WAngler.uclAnaControl ana = (WAngler.uclAnaControl)((TabControl)f.Controls["tabMain"]).TabPages[7].Controls["uclCtrlAna"];
                // Without files given, one curve with I0 = 100 and Rg = 30 is dropped.
                call(ana, "lstAnaFile_DragDrop", null, drop(arrFile.Length > 0 ? arrFile : new[] { writeGuinierDat(100, 30) }));
                get<RadioButton>(ana, sRdb).Checked = true;
                call(ana, "btnAnaPlot_Click", null, EventArgs.Empty);
                // Single() requires exactly one plot window to be open; the using disposes it
                // after the checks.
                using (WAngler.fmAnaPlt p = Application.OpenForms.OfType<WAngler.fmAnaPlt>().Single())
                {
                    act(p);
                }
            }
        }

        [Fact]
        public void GuinierPlot_ShowsLnIOnLineOfSlopeMinusRg2Over3()
        {
            WAnglerHost.Run(typeof(WAnglerAnalysisTests), nameof(GuinierBody));
        }

        public static void GuinierBody()
        {
            withPlot("rdbAnaGuinier", p =>
            {
                // The Guinier plot has X = q^2 and Y = ln I.
                DataPoint[] pts = get<Chart>(p, "chtMain").Series[0].Points.ToArray();
                Assert.Equal(40, pts.Length);
                // Slope between the 1st and 10th point is -Rg^2 / 3 = -30 * 30 / 3 = -300.
                Assert.Equal(-300.0, (pts[9].YValues[0] - pts[0].YValues[0]) / (pts[9].XValue - pts[0].XValue), 6);
                // Intercept ln I0 = ln 100, so the first point is ln 100 - 300 * 0.002^2.
                Assert.Equal(Math.Log(100) - 300 * pts[0].XValue, pts[0].YValues[0], 6);
            });
        }

        [Fact]
        public void PlotWindow_FileClose_ClosesTheWindow()
        {
            WAnglerHost.Run(typeof(WAnglerAnalysisTests), nameof(CloseBody));
        }

        public static void CloseBody()
        {
            withPlot("rdbAnaLog", p =>
            {
                get<DataGridView>(p, "dgPltFileList").Rows[0].Selected = true; // as on screen
                get<ToolStripMenuItem>(p, "closeToolStripMenuItem").PerformClick();
                Assert.True(p.IsDisposed);
                Assert.Empty(Application.OpenForms.OfType<WAngler.fmAnaPlt>());
            });
        }

        /// <summary>Points the Guinier window at the autorg stand-in copied beside the tests.</summary>
        static void useAutorg(WAngler.fmAnaPlt p)
        {
            // Replaces the configured autorg path with the autorg.exe in the test output
            // directory.
            get<WAngler.clsSetup>(p, "CLS_SETUP").CLS_CONF_PRC.SYSTEM_INFO.AutorgExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "autorg.exe");
        }

        /// <summary>Rg, I0, QRg limit and Q range of result panel i.</summary>
        static string panel(WAngler.fmAnaPlt p, int i)
        {
            // Joins the four label texts with spaces; a panel with no fit reads "--- --- --- ---".
            return string.Join(" ", new[] { "lblGuiResRg_", "lblGuiResI0_", "lblGuiResLimit_", "lblGuiResRngQ_" }.Select(s => get<Label>(p, s + i).Text));
        }

        [Fact]
        public void GuinierAllAuto_FitsEveryFile_FillsResultPanelsAndDrawsFitLines()
        {
            WAnglerHost.Run(typeof(WAnglerAnalysisTests), nameof(AllAutoBody));
        }

        public static void AllAutoBody()
        {
            WAnglerCalAveTests.AnswerBoxes(); // "get the Rg value of all files?"
            string[] arrFile = { writeGuinierDat(100, 30), writeGuinierDat(50, 20), writeGuinierDat(200, 25) };
            // Each range ends at the last q with q * Rg at or under 1.3: for Rg 30, 0.042 * 30 =
            // 1.26 but 0.044 * 30 = 1.32; for Rg 20, 0.064 * 20 = 1.28. The points lie exactly on
            // the line, so every StDev shows 0.00.
            var want = new System.Collections.Generic.Dictionary<string, string> {
                { Path.GetFileName(arrFile[0]), "30.00(0.00) 100.00000(0.00000) 1.26 0.00200000 - 0.04200000" },
                { Path.GetFileName(arrFile[1]), "20.00(0.00) 50.00000(0.00000) 1.28 0.00200000 - 0.06400000" },
                { Path.GetFileName(arrFile[2]), "25.00(0.00) 200.00000(0.00000) 1.25 0.00200000 - 0.05000000" } };
            withPlot("rdbAnaGuinier", p =>
            {
                useAutorg(p);
                get<ToolStripMenuItem>(p, "cntMnAllAutoautorgToolStripMenuItem").PerformClick();
                for (int i = 0; i < 3; i++)
                {
                    // Panels are matched by the file name on them, not by index, since the order
                    // of rows is not fixed.
                    Assert.Equal(want[get<Label>(p, "lblGuiResFile_" + i).Text], panel(p, i));
                    Assert.Equal("autorg", get<Label>(p, "lblGuiRes_Autorg_" + i).Text);
                }
                // each fit line starts on its file's first point and stays on its points
                Chart cht = get<Chart>(p, "chtMain");
                // A fit line is a series named after its data series plus "_GuiLine"; one is
                // expected per file.
                Series[] arrLine = cht.Series.Where(s => s.Name.EndsWith("_GuiLine")).ToArray();
                Assert.Equal(3, arrLine.Length);
                foreach (Series s in arrLine)
                {
                    DataPoint[] pts = cht.Series[s.Name.Replace("_GuiLine", "")].Points.ToArray();
                    Assert.Equal(pts[0].XValue, s.Points[0].XValue, 12);
                    Assert.Equal(pts[0].YValues[0], s.Points[0].YValues[0], 9);
                    // Single() also checks that the line's second X matches exactly one data
                    // point, the end of the fitted range.
                    DataPoint end = pts.Single(d => d.XValue == s.Points[1].XValue);
                    Assert.Equal(end.YValues[0], s.Points[1].YValues[0], 9);
                }
                // Conc 2 on the first row halves its I0/C
                DataGridView dg = get<DataGridView>(p, "dgPltFileList");
                // Column 7 holds the concentration. Setting Value raises no end-of-edit event, so
                // the handler is called by hand next.
                dg[7, 0].Value = "2";
                call(p, "dgPltFileList_CellEndEdit", dg, new DataGridViewCellEventArgs(7, 0));
                // The label reads like "100.00000(0.00000)"; the part before '(' is I0.
                double dI0 = double.Parse(get<Label>(p, "lblGuiResI0_0").Text.Split('(')[0]);
                Assert.Equal((dI0 / 2).ToString("0.00000"), get<Label>(p, "lblGuiResI0PerC_0").Text);
            }, arrFile);
        }

        [Fact]
        public void GuinierAuto_FitsOnlyTheSelectedRow_AndReportsTooFewPoints()
        {
            WAnglerHost.Run(typeof(WAnglerAnalysisTests), nameof(AutoBody));
        }

        public static void AutoBody()
        {
            WAnglerCalAveTests.AnswerBoxes();
            // the second file has 5 points, fewer than GuinierMinPt (10)
            string[] arrFile = { writeGuinierDat(100, 30), writeGuinierDat(50, 20, 5) };
            // Console output is captured so the message for the short file can be checked; finally
            // restores it and echoes what was caught.
            TextWriter outOrg = Console.Out;
            StringWriter sw = new StringWriter();
            Console.SetOut(sw);
            try
            {
                withPlot("rdbAnaGuinier", p =>
                {
                    useAutorg(p);
                    DataGridView dg = get<DataGridView>(p, "dgPltFileList");
                    Func<string, int> auto = sFile =>
                    {
                        // Column 4 holds the file path; the row of a file is looked up because the
                        // rows need not follow arrFile's order.
                        int iRow = Enumerable.Range(0, 2).Single(i => (string)dg[4, i].Value == sFile);
                        dg.ClearSelection();
                        dg.Rows[iRow].Selected = true;
                        get<ToolStripMenuItem>(p, "cntMnAutoToolStripMenuItem").PerformClick();
                        return iRow;
                    };
                    int iFit = auto(arrFile[0]);
                    Assert.Equal("30.00(0.00) 100.00000(0.00000) 1.26 0.00200000 - 0.04200000", panel(p, iFit));
                    // Auto fits only the selected row, so the other panel stays empty.
                    Assert.Equal("--- --- --- ---", panel(p, 1 - iFit));
                    // two entries: two panels shown, the third hidden
                    Assert.True(get<Panel>(p, "pnlGuiRes_1").Visible);
                    Assert.False(get<Panel>(p, "pnlGuiRes_2").Visible);
                    auto(arrFile[1]);
                    // Five points are fewer than ten, so no range is found and only this message
                    // shows it.
                    Assert.Contains("No Guinier range of 10 points or more was found.", sw.ToString());
                    Assert.Equal("--- --- --- ---", panel(p, 1 - iFit));
                    // The failed fit adds no second fit line.
                    Assert.Single(get<Chart>(p, "chtMain").Series.Where(s => s.Name.EndsWith("_GuiLine")));
                }, arrFile);
            }
            finally
            {
                Console.SetOut(outOrg);
                Console.Write(sw.ToString());
            }
        }

        [Fact]
        public void ConcentrationNormalisation_DividesShownIntensityByConc()
        {
            WAnglerHost.Run(typeof(WAnglerAnalysisTests), nameof(ConcBody));
        }

        public static void ConcBody()
        {
            withPlot("rdbAnaLog", p =>
            {
                DataGridView dg = get<DataGridView>(p, "dgPltFileList");
                dg[7, 0].Value = "2";
                call(p, "dgPltFileList_CellEndEdit", dg, new DataGridViewCellEventArgs(7, 0));
                call(p, "cNormToolStripMenuItem_Click", null, EventArgs.Empty);
                // Conc 2 halves I: log10(50 * exp(-0.002^2 * 300)) = log10(50 * exp(-0.0012)).
                Assert.Equal(Math.Log10(50 * Math.Exp(-0.002 * 0.002 * 300)), get<Chart>(p, "chtMain").Series[0].Points[0].YValues[0], 9);
                // Reset brings back the plain intensity of I0 = 100.
                call(p, "resetToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(Math.Log10(100 * Math.Exp(-0.002 * 0.002 * 300)), get<Chart>(p, "chtMain").Series[0].Points[0].YValues[0], 9);
                // conc. 0 keeps the entry's factor
                dg[7, 0].Value = "0";
                call(p, "dgPltFileList_CellEndEdit", dg, new DataGridViewCellEventArgs(7, 0));
                call(p, "cNormToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(Math.Log10(100 * Math.Exp(-0.002 * 0.002 * 300)), get<Chart>(p, "chtMain").Series[0].Points[0].YValues[0], 9);
            });
        }

        [Fact]
        public void OutputData_WritesEachPlotType_WithNormalisedColumns()
        {
            WAnglerHost.Run(typeof(WAnglerAnalysisTests), nameof(OutputBody));
        }

        public static void OutputBody()
        {
            // conc. 2 adds the _nm columns; their last one at q = 0.002 (I, sigma 0.01 halved) is
            // the error of log10 I, of I*q^2 and of ln I
            double dI = 100 * Math.Exp(-0.002 * 0.002 * 300);
            var arrWant = new[] {
                Tuple.Create("rdbAnaLog", "Log", 0.01 / (dI * Math.Log(10))),
                Tuple.Create("rdbAnaKratky", "Kratky", 0.005 * 0.002 * 0.002),
                Tuple.Create("rdbAnaGuinier", "Guinier", 0.01 / dI) };
            foreach (var want in arrWant)
            {
                withPlot(want.Item1, p =>
                {
                    DataGridView dg = get<DataGridView>(p, "dgPltFileList");
                    dg[7, 0].Value = "2";
                    call(p, "dgPltFileList_CellEndEdit", dg, new DataGridViewCellEventArgs(7, 0));
                    call(p, "cNormToolStripMenuItem_Click", null, EventArgs.Empty);
                    string sOut = Path.Combine(Path.GetTempPath(), "wan_out_" + Guid.NewGuid().ToString("N"));
                    // Output goes to a fresh directory, one file per entry.
                    p.m_cSettingInfo = new WAngler.clsSettingInfo { sOutPath = sOut, bOutIndiv = true };
                    // Prepares the output data that fOutputPltAnalysis then writes.
                    call(p, "fSetOutputData");
                    // WorkerReportsProgress is set because ReportProgress throws when it is false.
                    var bw = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };
                    Assert.True((bool)call(p, "fOutputPltAnalysis", bw, new System.ComponentModel.DoWorkEventArgs(null)));
                    // Single() requires exactly one file in the output directory.
                    string[] arrLine = File.ReadAllLines(Directory.GetFiles(sOut).Single());
                    Assert.Contains("# Plot Type: " + want.Item2, arrLine);
                    double[] row = arrLine.First(s => s.StartsWith("0.002\t")).Split('\t').Select(double.Parse).ToArray();
                    // Twelve columns: the plain ones plus the _nm columns that conc. 2 adds; the
                    // last one is checked.
                    Assert.Equal(12, row.Length);
                    Assert.Equal(want.Item3, row[11], 12);
                });
            }
        }

        [Fact]
        public void PlotViewer_ListsDrawsAndExportsDroppedDatFiles()
        {
            WAnglerHost.Run(typeof(WAnglerAnalysisTests), nameof(PlotViewerBody));
        }

        public static void PlotViewerBody()
        {
            using (WAngler.fmMain f = new WAngler.fmMain(false, new string[0]))
            {
                f.Show();
                ((TabControl)f.Controls["tabMain"]).SelectedIndex = 4;
                WAngler.uclPlot u = (WAngler.uclPlot)f.Controls["uclPlt"];
                Chart cht = get<Chart>(u, "chtMain");
                DataGridView dg = get<DataGridView>(u, "dgvPlotFile");
                call(u, "dgvPlotFile_DragDrop", null, drop(writeGuinierDat(100, 30), writeGuinierDat(50, 30)));
                Assert.Equal(2, dg.Rows.Count);
                Assert.Equal(2, cht.Series.Count);
                // a click on the second file's tick box unticks it, and a second one ticks it again;
                // each is followed by the EndEdit that moving the focus elsewhere runs
                System.Drawing.Rectangle r = dg.GetCellDisplayRectangle(0, 1, false);
                MouseEventArgs me = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
                // The protected mouse handlers run in the order a real click raises them; EndEdit
                // commits the tick box and DoEvents runs what the grid queued.
                Action click = () => { call(dg, "OnMouseDown", me); call(dg, "OnClick", me); call(dg, "OnMouseClick", me); call(dg, "OnMouseUp", me); dg.EndEdit(); Application.DoEvents(); };
                click();
                Assert.False((bool)dg[0, 1].Value);
                Assert.Single(cht.Series);
                click();
                Assert.Equal(2, cht.Series.Count);

                // 0.01 is a grid point (i = 5), so the excerpt takes a measured value: I0 *
                // exp(-0.01^2 * 300) = I0 * exp(-0.03).
                get<NumericUpDown>(u, "ntbExcVal").Value = 0.01m;
                call(u, "btnExPlot_Click", null, EventArgs.Empty);
                object cEx = call(u, "getExcerptPlotDataMode", get<object>(u, "m_emPlotMode"));
                string sOut = Path.GetTempFileName();
                // A fixed timestamp string goes into the header line; the trailing "" is the
                // fourth argument saveOutputExData takes.
                object[] args = { sOut, call(u, "getOutputHeaderLine", cEx, "2026/01/01 00:00:00"), cEx, "" };
                Assert.True((bool)u.GetType().GetMethod("saveOutputExData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(u, args));
                string[] arrRow = File.ReadAllLines(sOut).Where(s => !s.StartsWith("#")).ToArray();
                // The dropped files are listed in name order, and their names are random.
                double[] arrI = arrRow.Select(s => double.Parse(s.Split('\t')[1])).OrderByDescending(d => d).ToArray();
                Assert.Equal(100 * Math.Exp(-0.01 * 0.01 * 300), arrI[0], 9);
                Assert.Equal(50 * Math.Exp(-0.01 * 0.01 * 300), arrI[1], 9);
            }
        }

        [Fact]
        public void ToolsPointPickViewer_StartsViewerOnce()
        {
            WAnglerHost.Run(typeof(WAnglerAnalysisTests), nameof(PointPickBody));
        }

        public static void PointPickBody()
        {
            using (WAngler.fmMain f = new WAngler.fmMain(false, new string[0]))
            {
                // Starting the viewer stores its process id in m_iPointPickViewerPid.
                call(f, "pointPickViewerToolStripMenuItem_Click", null, EventArgs.Empty);
                int iPid = get<int>(f, "m_iPointPickViewerPid");
                using (Process p = Process.GetProcessById(iPid))
                {
                    try
                    {
                        string sCmd = "";
                        // Polls /proc for up to about 10 seconds (100 tries, 100 ms apart) until
                        // the process shows the viewer in its command line. This path exists on
                        // Linux only.
                        for (int i = 0; i < 100 && !sCmd.Contains("PointPickViewer"); i++)
                        {
                            System.Threading.Thread.Sleep(100);
                            sCmd = File.ReadAllText("/proc/" + iPid + "/cmdline");
                        }
                        // Arguments in /proc/<pid>/cmdline are separated by NUL characters, hence
                        // the "\0".
                        Assert.Contains("PointPickViewer.exe\0External=false", sCmd);
                        // A second click while the viewer runs must keep the same process, so the
                        // stored id stays unchanged.
                        call(f, "pointPickViewerToolStripMenuItem_Click", null, EventArgs.Empty);
                        Assert.Equal(iPid, get<int>(f, "m_iPointPickViewerPid"));
                    }
                    finally { p.Kill(); }
                }
            }
        }
    }
}

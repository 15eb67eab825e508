using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using clsImgAggrPrj;
using WAngler;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Subtract_1/2/3 tabs of fmMain driven through their own buttons; message boxes are answered Yes/OK.
    /// </summary>
    public class WAnglerSubtractTests
    {
        const BindingFlags BF = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static object get(object o, string s) { return o.GetType().GetField(s, BF).GetValue(o); }
        static object call(object o, string s, params object[] a) { return o.GetType().GetMethod(s, BF).Invoke(o, a); }

        /// <summary>Texts of the message boxes answered so far.</summary>
        static string s_sMsg = "";

        /// <summary>Answers each message box with Yes/OK and prints its text.</summary>
        static Timer answer()
        {
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text == "Yes" || x.Text == "OK");
                    if (f.GetType().Name == "MessageBoxForm" && b != null)
                    {
                        Console.WriteLine("MSG: " + string.Join(" ", f.Controls.Cast<Control>().Select(x => x.Text)));
                        s_sMsg += get(f, "msgbox_text");
                        b.PerformClick();
                    }
                }
            };
            t.Start();
            return t;
        }

        static string dir()
        {
            string s = Path.Combine(Path.GetTempPath(), "wsub_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(s);
            return s;
        }

        static void dat(string sFile, string sHead, params double[] arrI)
        {
            File.WriteAllText(sFile, sHead + "# 1st. Column: Q [A-1]\n" + string.Concat(arrI.Select((d, i) => (0.01 * (i + 1)) + "\t" + d + "\t0.1\n")));
        }

        /// <summary>Column iCol (0-based) of the data rows of a written .dat file, read back as the plot viewer reads it.</summary>
        static double[] readI(string sDat, int iCol = 1)
        {
            clsPlotParam cParam = new clsPlotParam();
            string sErr = "";
            Assert.True(clsDatUtil.loadDatToSAngler(sDat, ref cParam, ref sErr), sErr);
            return File.ReadAllLines(sDat).Where(x => char.IsDigit(x[0])).Select(x => Math.Round(double.Parse(x.Split('\t')[iCol]), 6)).ToArray();
        }

        [Fact]
        public void Sub1_DatAverageThenSubtract_WritesSubDat()
        {
            WAnglerHost.Run(typeof(WAnglerSubtractTests), nameof(Sub1Body));
        }

        public static void Sub1Body()
        {
            string d = dir();
            dat(d + "a1.dat", "# Type: ImgAverage\n", 2, 4);
            dat(d + "a2.dat", "# Type: ImgAverage\n", 4, 8);
            dat(d + "bg.dat", "# Type: ImgAverage\n", 1, 1);
            using (fmMain f = new fmMain(false, new string[0]))
            using (Timer t = answer())
            {
                f.Show();
                ((TabControl)f.Controls["tabMain"]).SelectedIndex = 4;
                uclSub1Control u = (uclSub1Control)get(f, "uclSub1");
                ((TextBox)get(u, "txtAveInput")).Text = d;
                ((TextBox)get(u, "txtAveOutput")).Text = d;
                ((TextBox)get(u, "txtSubOutput")).Text = d;
                // btnAverageAdd after its file list dialog
                call(u, "updateDatAveList", 0, d, new[] { "000", "ave" }, new[] { d + "a1.dat", d + "a2.dat" });
                ((Button)get(u, "btnDatAverage")).PerformClick();
                Assert.Equal(new[] { 3.0, 6.0 }, readI(d + "ave.dat"));

                // btnBackgroundBrowse / btnSampleBrowse after their file dialogs, then the multipliers edited
                ((clsSubtractCondition1Info)get(u, "m_cSubtractCond")).setBackground(d + "bg.dat", 1);
                call(u, "dgvBackground_Set");
                call(u, "entryDatFileSampleList", new object[] { new[] { d + "ave.dat" } });
                DataGridView gBk = (DataGridView)get(u, "dgvBackground"), gSmp = (DataGridView)get(u, "dgvSample");
                gBk.CurrentCell = gBk[4, 0];
                gBk[4, 0].Value = "0.5";
                gSmp[4, 0].Value = 2.0;
                call(u, "dgvFile_CellEndEdit", gSmp, new DataGridViewCellEventArgs(4, 0));
                ((Button)get(u, "btnSubtract")).PerformClick();
                // (3, 6) * 2 - (1, 1) * 0.5, conversion factor 1 on this tab
                Assert.Equal(new[] { 5.5, 11.5 }, readI(d + "ave_sub.dat"));
                DataGridView gPlot = (DataGridView)get(get(f, "uclPlt"), "dgvPlotFile");
                Assert.Contains(gPlot.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()), c => ("" + c.Value).Contains("ave_sub"));
            }
            Directory.Delete(d, true);
        }
    
        /// <summary>Counter file (image, I0, I1) and category dat files; dark 10/10, so I1/I0 after dark is 0.8 for Air.</summary>
        static void sub2Input(string d)
        {
            File.WriteAllText(d + "cnt.csv", "d1.tif,10,10\na1.tif,1010,810\nc1.tif,1010,410\nb1.tif,1010,210\ns1.tif,1010,110\n");
            foreach (var x in new[] { "cell:c1:2:2", "bg:b1:1:2", "smp:s1:8:16" }.Select(x => x.Split(':')))
                dat(d + x[0] + ".dat", "# Type: ImgAverage\n# Image: " + d + x[1] + ".tif\n# Counter file: " + d + "cnt.csv\n", double.Parse(x[2]), double.Parse(x[3]));
        }

        /// <summary>Counter files, facility, I0/I1, Dark/Air images, Cell/Background/Sample dat files as the tab's dialogs set them.</summary>
        static void sub2Setup(fmMain f, UserControl u, string d, int iTab)
        {
            ((TabControl)f.Controls["tabMain"]).SelectedIndex = iTab;
            ((ComboBox)get(u, "cmbFacility")).SelectedIndex = 0;
            ((ComboBox)get(u, "cmbColI0")).SelectedItem = "I0";
            ((ComboBox)get(u, "cmbColI1")).SelectedItem = "I1";
            f.fSendCounterFileToOtherControl(new[] { d + "cnt.csv" }, (emTabMainIndex)iTab);
            // Entry button of the Dark and Air rows after the image file dialog
            for (int i = 0; i < 2; i++)
            {
                clsCategoryDataInfo c = (clsCategoryDataInfo)call(u, "getCategoryDataToDgvRow", i);
                c.setFile(new[] { d + (i == 0 ? "d1.tif" : "a1.tif") });
                f.fSendCategoryDataToOtherControl(c, (emTabMainIndex)iTab);
            }
            ((TextBox)get(u, "txtOutput")).Text = d;
        }

        [Fact]
        public void Sub2_CategoryTransmittanceFactor_WritesSubDatWithHeader()
        {
            WAnglerHost.Run(typeof(WAnglerSubtractTests), nameof(Sub2Body));
        }

        public static void Sub2Body()
        {
            string d = dir();
            sub2Input(d);
            using (fmMain f = new fmMain(false, new string[0]))
            using (Timer t = answer())
            {
                f.Show();
                uclSub2Control u = (uclSub2Control)get(f, "uclSub2");
                sub2Setup(f, u, d, 5);
                // No sample yet: a counter number on its row, then Subtract lists the missing entries, Sample among the image files
                ((DataGridView)get(u, "dgvCategory"))[3, 4].Value = "01";
                ((Button)get(u, "btnSubtract")).PerformClick();
                Assert.Contains("- Please entry the image file.[Back, Samp]", s_sMsg);
                // Cell / Background / Sample browse buttons after the file dialog
                call(u, "setCategoryDataAndSendMainForm", d + "cell.dat", 1.0, emFileCategory.Cell);
                call(u, "setCategoryDataAndSendMainForm", d + "bg.dat", 1.0, emFileCategory.Background);
                call(u, "setCategoryDataAndSendMainForm", d + "smp.dat", 1.0, emFileCategory.Sample);
                DataGridView g = (DataGridView)get(u, "dgvCategory");
                for (int i = 0; i < 5; i++) { g[3, i].Value = "01"; }
                ((RadioButton)get(u, "rdbUseFactor")).Checked = true;
                ((NumericUpDown)get(u, "ntbFactor")).Value = 0.5m;
                ((Button)get(u, "btnSubtract")).PerformClick();
                // T = (I1/I0 after dark) / Air's 0.8: cell 0.5, background 0.25, sample 0.125
                // 8/0.125 - 0.5*1/0.25 + (0.5-1)*2/0.5 = 60; 16/0.125 - 0.5*2/0.25 - 0.5*2/0.5 = 122
                Assert.Equal(new[] { 60.0, 122.0 }, readI(d + "smp_sub.dat"));
                Assert.Contains("# T_sample: 0.12500", File.ReadAllText(d + "smp_sub.dat"));
            }
            Directory.Delete(d, true);
            // a row with counts per file but no overall average shows the mean of the file ratios
            clsCategoryDataInfo cAir = new clsCategoryDataInfo(emFileCategory.Air);
            cAir.setFile(new[] { "a1.tif", "a2.tif" });
            cAir.setChInfo("a1.tif", new[] { new stChCount("I0", 10), new stChCount("I1", 4) });
            cAir.setChInfo("a2.tif", new[] { new stChCount("I0", 10), new stChCount("I1", 6) });
            Assert.Equal(0.5, cAir.getAverageCh(null, 0, 1), 9);
        }

        [Fact]
        public void Sub3_ThreeTermSubtract_ThenCellCategoryDeleted()
        {
            WAnglerHost.Run(typeof(WAnglerSubtractTests), nameof(Sub3Body));
        }

        public static void Sub3Body()
        {
            string d = dir();
            sub2Input(d);
            using (fmMain f = new fmMain(false, new string[0]))
            using (Timer t = answer())
            {
                f.Show();
                uclSub3Control u = (uclSub3Control)get(f, "uclSub3");
                sub2Setup(f, u, d, 6);
                // Cell / Background / Sample browse buttons after the file dialog
                call(u, "setCategoryDataAndSendMainForm", d + "cell.dat", 1.0, emFileCategory.Cell);
                call(u, "setCategoryDataAndSendMainForm", d + "bg.dat", 1.0, emFileCategory.Background);
                call(u, "entryDatFileSampleList", new object[] { new[] { d + "smp.dat" } });
                DataGridView g = (DataGridView)get(u, "dgvCategory");
                for (int i = 0; i < 4; i++) { g[3, i].Value = "01"; }
                // counter number 01 is the first counter file
                Assert.Equal(d + "cnt.csv", ((clsCategoryDataAll)get(u, "CategoryData")).AirData.CounterFile);
                ((ComboBox)get(u, "cmbSampleCounter")).SelectedIndex = 0;
                DataGridView gSmp = (DataGridView)get(u, "dgvSample");
                gSmp[4, 0].Value = 2.0;
                call(u, "dgvFile_CellEndEdit", gSmp, new DataGridViewCellEventArgs(4, 0));
                Button btn = (Button)get(u, "btnSubtract");
                btn.PerformClick();
                // T relative to Air: sample 0.125, background 0.25; (2*S/Ts - C/Tc) - (B/Tb - C/Tc)
                Assert.Equal(new[] { 124.0, 248.0 }, readI(d + "smp_sub.dat"));
                Assert.Contains("0.12500", File.ReadAllText(d + "smp_sub.dat"));

                // Cell category deleted: no cell term in the error any more, sqrt((2*0.1/0.125)^2 + (0.1/0.25)^2)
                ((Button)get(u, "btnCellFileClear")).PerformClick();
                Assert.Equal(0, ((DataGridView)get(u, "dgvCellFile")).Rows.Count);
                btn.PerformClick();
                Assert.Equal(new[] { 124.0, 248.0 }, readI(d + "smp_sub.dat"));
                Assert.Equal(Math.Round(Math.Sqrt(2.72), 6), readI(d + "smp_sub.dat", 2)[0]);
            }
            Directory.Delete(d, true);
        }
    }
}

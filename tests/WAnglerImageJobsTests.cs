/*
 * Drives WAngler's detector setup, masking, paint window and image viewer by calling fmMain's
 * private handlers through reflection, with each test body run in a child process by WAnglerHost.
 * Every body starts from SetDetector, which configures a Custom detector of W x H, so the TIFFs
 * from WriteTif match the configured size. WinForms timers click buttons or call handlers while a
 * modal window's message loop is running. Get, Set, Call and Ctl look up private instance members
 * and controls by name, so renaming a member in WAngler breaks these tests at run time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using clsImgAggrPrj;
using Xunit;

namespace Tests
{
    /// <summary>
    /// WAngler's image jobs (detector, mask, paint window, image viewer) through fmMain's handlers.
    /// The bodies run in a child process (WAnglerHost) beside WAngler.exe.
    /// </summary>
    public class WAnglerImageJobsTests
    {
        /// <summary>
        /// The image size for both the detector config and every test TIFF; the expected pixel sets
        /// in MaskBody and PaintBody are derived from it.
        /// </summary>
        const int W = 40, H = 30;

        /// <summary>
        /// Only the body's name is passed; WAnglerHost loads this assembly in the child process and
        /// invokes that public static method there.
        /// </summary>
        [Fact] public void DetectorSet_CustomModelSize_ReachesConfig() { WAnglerHost.Run(GetType(), nameof(DetectorBody)); }
        [Fact] public void Mask_ThresholdAndRange_SavedMaskLoadsBackSamePixels() { WAnglerHost.Run(GetType(), nameof(MaskBody)); }
        [Fact] public void PaintWindow_SquareRegistered_ReachesMainMask() { WAnglerHost.Run(GetType(), nameof(PaintBody)); }
        [Fact] public void Viewer_ReadoutZoomBrightness() { WAnglerHost.Run(GetType(), nameof(ViewerBody)); }

        static object Get(object o, string sName)
        {
            // Searches only the runtime type's non-public instance fields, so private fields
            // declared on a base class are not found; an unknown name yields null and GetValue
            // then throws.
            return o.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
        static void Set(object o, string sName, object v)
        {
            o.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, v);
        }
        static object Call(object o, string sName, params object[] arr)
        {
            // Matches by name and parameter count only, taking the first hit, so overloads with
            // the same count are not told apart; First throws if nothing matches.
            return o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(m => m.Name == sName && m.GetParameters().Length == arr.Length).Invoke(o, arr);
        }
        static T Ctl<T>(Control f, string sName) where T : Control
        {
            // Searches nested containers too; indexing [0] throws when no control has the name.
            return (T)f.Controls.Find(sName, true)[0];
        }
        /// <summary>Clicks the button with this text in the next message box that opens.</summary>
        static void Answer(string sButton)
        {
            // A Forms timer ticks on the UI thread only while a message loop runs, so Answer must
            // be called before the call that opens the box; the box's own modal loop then pumps
            // the ticks.
            Timer tm = new Timer { Interval = 100 };
            tm.Tick += (s, e) =>
            {
                foreach (Form fm in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Removing '&' lets a mnemonic caption such as "&Yes" match "Yes".
                    Button b = fm.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == sButton);
                    // The timer stops after its first click, so each Answer handles exactly one
                    // modal box.
                    if (fm.Modal && b != null) { tm.Stop(); b.PerformClick(); }
                }
            };
            tm.Start();
        }
        /// <summary>Uncompressed little-endian TIFF, 32-bit signed pixels.</summary>
        static string WriteTif(Func<int, int, int> fPix)
        {
            string sFile = Path.Combine(Path.GetTempPath(), "wij_" + Guid.NewGuid().ToString("N") + ".tif");
            TestTif.Write(sFile, W, H, fPix);
            return sFile;
        }
        /// <summary>Detector tab: TIFF, Custom model sized W x H, Set (answering Yes).</summary>
        static WAngler.fmMain SetDetector()
        {
            WAngler.fmMain f = new WAngler.fmMain(false, new string[0]);
            Ctl<ComboBox>(f, "cmbDetcName").SelectedIndex = 0;
            Ctl<ComboBox>(f, "cmbDetcModel").SelectedIndex = 1;
            Ctl<ComboBox>(f, "cmbDetcFileType").SelectedIndex = 0;
            // The size fields below only count if this model choice enables the custom panel.
            Assert.True(Ctl<Panel>(f, "pnlDetcCustom").Enabled);
            Ctl<NumericUpDown>(f, "ntbDetcWidth").Value = W;
            Ctl<NumericUpDown>(f, "ntbDetcHeight").Value = H;
            // Set shows a confirmation box, so the Yes clicker is armed first.
            Answer("Yes");
            Call(f, "btnDetcSet_Click", Ctl<Button>(f, "btnDetcSet"), EventArgs.Empty);
            return f;
        }
        static clsConfig Config(WAngler.fmMain f)
        {
            return ((WAngler.clsSetup)Get(f, "CLS_SETUP")).CLS_CONF_PRC.CONFIG_INFO;
        }

        public static void DetectorBody()
        {
            using (WAngler.fmMain f = SetDetector())
            {
                clsConfig c = Config(f);
                // Assert.Equal compares the boxed elements with their types, so width and height
                // must be given as long and the pixel width as a double; an int W would not equal
                // the config's long.
                Assert.Equal(new object[] { "01", "0199", ".tif", (long)W, (long)H, 0.172 },
                    new object[] { c.FileType, c.DetectorType, c.ImgExtension, c.ImgWidth, c.ImgHeight, c.PixWidth });
            }
        }

        public static void MaskBody()
        {
            // negative pixels on row 0, high pixels at x = 5, ranges (10,10)-(12,11) and (W-2,H-2)-(W,H)
            string sTif = WriteTif((x, y) => y == 0 ? -1 : x == 5 ? 500 : 100);
            // Expected mask: all 40 pixels of row 0 (value -1), 29 more in column 5 (500 > 200), 6
            // from (10,10)-(12,11), 4 from the clamped corner range (38..39, 28..29), 79 in all.
            using (WAngler.fmMain f = SetDetector())
            {
                Ctl<TextBox>(f, "txtMskImgFile").Text = sTif;
                Call(f, "btnMskDraw_Click", Ctl<Button>(f, "btnMskDraw"), EventArgs.Empty);
                Ctl<CheckBox>(f, "ckbMskLess0").Checked = true;
                Ctl<CheckBox>(f, "ckbMskGreater").Checked = true;
                Ctl<NumericUpDown>(f, "ntbMskGreater").Value = 200;
                Ctl<CheckBox>(f, "ckbMskRange").Checked = true;
                Ctl<NumericUpDown>(f, "ntbMskLeftX").Value = 10;
                Ctl<NumericUpDown>(f, "ntbMskLeftY").Value = 10;
                Ctl<NumericUpDown>(f, "ntbMskRightX").Value = 12;
                Ctl<NumericUpDown>(f, "ntbMskRightY").Value = 11;
                Call(f, "btnMskAddRange_Click", Ctl<Button>(f, "btnMskAddRange"), EventArgs.Empty);
                // a range whose end equals the image size is pulled back to the last pixel
                Ctl<NumericUpDown>(f, "ntbMskLeftX").Value = W - 2;
                Ctl<NumericUpDown>(f, "ntbMskLeftY").Value = H - 2;
                Ctl<NumericUpDown>(f, "ntbMskRightX").Value = W;
                Ctl<NumericUpDown>(f, "ntbMskRightY").Value = H;
                Call(f, "btnMskAddRange_Click", Ctl<Button>(f, "btnMskAddRange"), EventArgs.Empty);
                Call(f, "btnMskSet_Click", Ctl<Button>(f, "btnMskSet"), EventArgs.Empty);

                // btnMskSave_Click after its two dialogs: the save runs through fmProgress
                string sMask = Path.ChangeExtension(sTif, ".mask");
                // Stands in for the path the save dialog would set; bwSaveMask_DoWork writes to
                // this field's file.
                Set(f, "MSK_SAVE_FILE", sMask);
                // fmProgress runs the given DoWork delegate, which forwards the sender and event
                // args to the form's private save handler; an OK result is required.
                using (WAngler.fmProgress p = new WAngler.fmProgress("", (s, e) => Call(f, "bwSaveMask_DoWork", s, e)))
                {
                    Assert.Equal(DialogResult.OK, p.ShowDialog());
                }
                var lstWant = new HashSet<string>();
                for (int y = 0; y < H; y++) for (int x = 0; x < W; x++)
                    if (y == 0 || x == 5 || (x >= 10 && x <= 12 && y >= 10 && y <= 11) || (x >= W - 2 && y >= H - 2)) lstWant.Add(x + " " + y);
                // Comment lines start with '#'; the other lines hold tab-separated "x y" entries,
                // compared after sorting so their order does not matter.
                var lstGot = File.ReadAllLines(sMask).Where(l => !l.StartsWith("#")).SelectMany(l => l.Split('\t'));
                Assert.Equal(lstWant.OrderBy(s => s), lstGot.OrderBy(s => s));

                // load the mask back with the image
                Ctl<TextBox>(f, "txtMskMaskFile").Text = sMask;
                Call(f, "btnMskDraw_Click", Ctl<Button>(f, "btnMskDraw"), EventArgs.Empty);
                // MASK_DATA is indexed [x, y], matching the loop below.
                bool[,] arrMask = ((WAngler.clsSetup)Get(f, "CLS_SETUP")).MASK_DATA;
                for (int y = 0; y < H; y++) for (int x = 0; x < W; x++)
                    Assert.Equal(lstWant.Contains(x + " " + y), arrMask[x, y]);
            }
        }
    
        public static void PaintBody()
        {
            string sTif = WriteTif((x, y) => 100 + x);
            using (WAngler.fmMain f = SetDetector())
            {
                Ctl<TextBox>(f, "txtMskImgFile").Text = sTif;
                Call(f, "btnMskDraw_Click", Ctl<Button>(f, "btnMskDraw"), EventArgs.Empty);
                // in the paint window: Square tool, corners typed in the detail boxes, Enter, Regist
                Timer tm = new Timer { Interval = 200 };
                tm.Tick += (s, e) =>
                {
                    WAngler.fmPictEdit p = Application.OpenForms.OfType<WAngler.fmPictEdit>().FirstOrDefault();
                    // Waits for the window to be shown before using its controls.
                    if (p == null || !p.Visible) return;
                    tm.Stop();
                    Call(p, "pbxTool_MouseClick", Ctl<PictureBox>(p, "pbxToolSquare"), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    // Each value is set between the Enter and Leave handlers, as typing with focus
                    // would do; the square (2,3)-(8,7) covers 7 x 5 = 35 pixels, inclusive.
                    foreach (var t in new[] { Tuple.Create("ntbStartX", 2), Tuple.Create("ntbStartY", 3), Tuple.Create("ntbLastX", 8), Tuple.Create("ntbLastY", 7) })
                    {
                        NumericUpDown ntb = Ctl<NumericUpDown>(p, t.Item1);
                        Call(p, "ntbDetShape_Enter", ntb, EventArgs.Empty);
                        ntb.Value = t.Item2;
                        Call(p, "ntbDetShape_Leave", ntb, EventArgs.Empty);
                    }
                    Call(p, "btnDetail_Click", Ctl<Button>(p, "btnDetEnter"), EventArgs.Empty);
                    // Regist asks for confirmation, so Yes is armed first.
                    Answer("Yes");
                    Call(p, "btnRegist_Click", Ctl<Button>(p, "btnRegist"), EventArgs.Empty);
                };
                tm.Start();
                Call(f, "btnMskPaint_Click", Ctl<Button>(f, "btnMskPaint"), EventArgs.Empty);

                // The registered square must appear in both fmMain's temporary drawing set and the
                // array shown by the picture control.
                bool[,] arrDraw = (bool[,])Get(f, "m_bArrMskTmpDrawingSet");
                bool[,] arrShown = ((WAngler.uclPictBox)f.Controls["uclPict"]).IMG_PROCESS_ARR;
                for (int y = 0; y < H; y++) for (int x = 0; x < W; x++)
                {
                    bool bIn = x >= 2 && x <= 8 && y >= 3 && y <= 7;
                    Assert.True(bIn == arrDraw[x, y] && bIn == arrShown[x, y], x + "," + y);
                }
            }
        }
    
        public static void ViewerBody()
        {
            // Pixel value 10x + y lets the readout be checked from the printed position alone:
            // position 15, 12 must read 162.
            string sTif = WriteTif((x, y) => 10 * x + y);
            using (WAngler.fmMain f = SetDetector())
            {
                Ctl<TextBox>(f, "txtMskImgFile").Text = sTif;
                Call(f, "btnMskDraw_Click", Ctl<Button>(f, "btnMskDraw"), EventArgs.Empty);
                WAngler.uclPictBox u = (WAngler.uclPictBox)f.Controls["uclPict"];
                PictureBox pbx = Ctl<PictureBox>(u, "pbxMain");

                // intensity readout under the mouse
                Call(u, "pbxMain_MouseMove", pbx, new MouseEventArgs(MouseButtons.None, 0, 150, 120, 0));
                // Takes the first two integers of the position label as x then y.
                int[] arrPos = System.Text.RegularExpressions.Regex.Matches(Ctl<Label>(u, "lblPos").Text, @"\d+")
                    .Cast<System.Text.RegularExpressions.Match>().Select(m => int.Parse(m.Value)).ToArray();
                Assert.Equal((10 * arrPos[0] + arrPos[1]).ToString(), Ctl<Label>(u, "lblIntensity").Text);

                // zoom: the scale track bar doubles the scale
                TrackBar tb = Ctl<TrackBar>(u, "tbScale");
                int iScale = tb.Value;
                // Setting the value fires the track bar's handler, which updates the label: 100
                // becomes "200 %".
                tb.Value = iScale * 2;
                Assert.Equal((iScale * 2) + " %", Ctl<Label>(u, "lblScale").Text);

                // brightness: Draw applies the panel values, Cancel leaves them, Reset restores the defaults
                WAngler.clsShowImg cImg = u.PBX_MAIN;
                // Kept so the Reset check can compare the panel's high value with the image's
                // starting maximum.
                long lMax = cImg.MaxValue;
                Call(u, "btnBright_Click", Ctl<Button>(u, "btnBright"), EventArgs.Empty);
                Ctl<NumericUpDown>(u, "ntbB_High").Value = 150;
                Call(u, "btnRedraw_Click", Ctl<Button>(u, "btnB_Draw"), EventArgs.Empty);
                Assert.Equal(150, cImg.MaxValue);
                Ctl<NumericUpDown>(u, "ntbB_High").Value = 300;
                Call(u, "all_btnCancel_Click", Ctl<Button>(u, "btnB_Cancel"), EventArgs.Empty);
                Assert.Equal(150, cImg.MaxValue);
                Call(u, "btnB_Reset_Click", Ctl<Button>(u, "btnB_Reset"), EventArgs.Empty);
                Assert.Equal(lMax, (long)Ctl<NumericUpDown>(u, "ntbB_High").Value);

                // range rings: Silver behenate d1 at 1 A and 100 mm lies about 10 px from the centre
                Func<int> fOrange = () =>
                {
                    // Copies the shown image and counts orange-like pixels (R > 240, 120 < G <
                    // 235, B < 200), the ring colour this test looks for.
                    System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(pbx.Image);
                    int iCnt = 0;
                    for (int y = 0; y < bmp.Height; y++) for (int x = 0; x < bmp.Width; x++)
                    {
                        System.Drawing.Color c = bmp.GetPixel(x, y);
                        if (c.R > 240 && c.G > 120 && c.G < 235 && c.B < 200) iCnt++;
                    }
                    return iCnt;
                };
                // No ring pixels are expected before the ring parameters are set.
                Assert.Equal(0, fOrange());
                Ctl<NumericUpDown>(f, "ntbCenterX").Value = 20;
                Ctl<NumericUpDown>(f, "ntbCenterY").Value = 15;
                Ctl<NumericUpDown>(f, "ntbWaveLength").Value = 1;
                Ctl<NumericUpDown>(f, "ntbDistance").Value = 100;
                f.fDrawRefineRing(true);
                Assert.True(fOrange() > 0);
            }
            // a Bitmap wrapped for pixel access stays the caller's after the wrapper is collected
            System.Drawing.Bitmap bmpOwn = new System.Drawing.Bitmap(2, 2);
            // The wrapper is created inside a lambda so no local keeps it reachable; the
            // collection and finalizer wait then run any finalizer it has, and Width would throw
            // if that had disposed the caller's bitmap.
            new Action(() => new WAngler.BitmapPlus(bmpOwn))();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Equal(2, bmpOwn.Width);
        }
    }
}

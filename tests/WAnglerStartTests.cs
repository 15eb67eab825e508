/*
 * Checks that fmMain, created as Program.Main creates it, lays out its eight main tabs in order
 * along with its picture, plot and analysis viewers; WAnglerHost runs the body in a child process
 * beside WAngler.exe.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class WAnglerStartTests
    {
        [Fact]
        public void MainFormOpensWithTabsAndViewers()
        {
            WAnglerHost.Run(typeof(WAnglerStartTests), nameof(MainFormBody));
        }

        public static void MainFormBody()
        {
            using (WAngler.fmMain f = new WAngler.fmMain(false, new string[0]))
            {
                TabControl t = (TabControl)f.Controls["tabMain"];
                Assert.Equal("Detector,Mask,Cal,Ave,Subtract_1,Subtract_2,Subtract_3,Analysis",
                    string.Join(",", t.TabPages.Cast<TabPage>().Select(x => x.Text)));
                Assert.IsType<WAngler.uclPictBox>(f.Controls["uclPict"]);
                Assert.IsType<WAngler.uclPlot>(f.Controls["uclPlt"]);
                Assert.IsType<WAngler.uclAnaLst>(f.Controls["uclAna"]);
                // Tab index 7 is Analysis, the last tab listed above.
                Assert.IsType<WAngler.uclAnaControl>(t.TabPages[7].Controls["uclCtrlAna"]);
            }
        }
    }
}

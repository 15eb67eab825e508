/*
 * Checks two helpers of clsImgAggrPrj: natural, case-insensitive sorting of file names, and a
 * colour table built from three colours.
 */
using System.Collections.Generic;
using clsImgAggrPrj;
using Xunit;

namespace Tests
{
    public class LibraryUtilTests
    {
        [Fact]
        public void SortListIsNaturalOrder()
        {
            // Goes through LogicalStringComparer and the native libshlwapi.so beside the tests.
            List<string> lst = null;
            string sErr = "";
            // IMG2 lands between img1 and img10 because numbers compare by value and case is
            // ignored. sErr carries the message if sorting fails.
            Assert.True(clsCommonUtil.sortList(new[] { "img10", "IMG2", "img1" }, ref lst, ref sErr), sErr);
            Assert.Equal(new[] { "img1", "IMG2", "img10" }, lst);
        }

        [Fact]
        public void ThreeColorTableOfViewerHasItsColoursAtEndsAndMiddle()
        {
            // The call the viewer makes at start-up (001 fmMain.fInit).
            clsColorFunc cFunc = new clsColorFunc();
            // The table has 20 colours, with the middle colour placed at index 15. Indexes 0, 15
            // and 19 must hold the first, second and third colour, with Alpha, R, G and B in the
            // constructor's order.
            cFunc.createColorTable(20, 15, new clsColorInfo(255, 255, 255, 0), new clsColorInfo(255, 255, 0, 25),
                new clsColorInfo(255, 100, 100, 100), null, emColorTableMode.Type09, false, false);
            Assert.Equal(20, cFunc.ColorCount);
            clsColorInfo c0 = cFunc.getColorInfo(0), c15 = cFunc.getColorInfo(15), c19 = cFunc.getColorInfo(19);
            Assert.Equal(new[] { 255, 255, 255, 0 }, new[] { c0.Alpha, c0.R, c0.G, c0.B });
            Assert.Equal(new[] { 255, 255, 0, 25 }, new[] { c15.Alpha, c15.R, c15.G, c15.B });
            Assert.Equal(new[] { 255, 100, 100, 100 }, new[] { c19.Alpha, c19.R, c19.G, c19.B });
        }
    }
}

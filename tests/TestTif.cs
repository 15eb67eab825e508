using System;
using System.IO;

namespace Tests
{
    /// <summary>Writes the test images: an uncompressed little-endian TIFF, one IFD (width, length, strip
    /// offset 50) and one strip of 32-bit signed pixels, as the detectors write them.</summary>
    static class TestTif
    {
        public static void Write(string sFile, int iW, int iH, Func<int, int, int> fPix)
        {
            using (BinaryWriter bw = new BinaryWriter(File.Create(sFile)))
            {
                bw.Write(new byte[] { 0x49, 0x49, 42, 0, 8, 0, 0, 0 });
                bw.Write((short)3);
                foreach (int[] t in new[] { new[] { 256, iW }, new[] { 257, iH }, new[] { 273, 50 } })
                { bw.Write((short)t[0]); bw.Write((short)4); bw.Write(1); bw.Write(t[1]); }
                bw.Write(0);
                for (int y = 0; y < iH; y++) for (int x = 0; x < iW; x++) bw.Write(fPix(x, y));
            }
        }
    }
}

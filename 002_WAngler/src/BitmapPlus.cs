/*
 * Gives fast per-pixel reads and writes on a Bitmap that the caller owns, by working on its locked
 * bits. BeginAccess locks the whole image as 24-bit RGB and keeps the BitmapData. While that lock
 * is held, GetPixel and SetPixel work on the raw buffer; otherwise they use the Bitmap's own
 * GetPixel and SetPixel. Call EndAccess before the Bitmap is used elsewhere.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace WAngler
{
    public class BitmapPlus
    {
        private Bitmap _bmp;
        private BitmapData _img;

        public BitmapPlus(Bitmap original)
        {
            _bmp = original;
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~BitmapPlus()
        {
            // The wrapped Bitmap is the caller's own object, so the finalizer only drops it; the
            // caller disposes it. It does not unlock the bits.
            if (_bmp != null)
            {
                _bmp = null;
            }

            if (_img != null)
            {
                _img = null;
            }
        }

        /// <summary>
        /// ビットマップデータアクセス開始
        /// </summary>
        public void BeginAccess()
        {
            // Pair every call with EndAccess, because GDI+ will not lock the same bitmap twice at
            // once.
            _img = _bmp.LockBits
                        (
                        new Rectangle(0, 0, _bmp.Width, _bmp.Height),
                        ImageLockMode.ReadWrite,
                        PixelFormat.Format24bppRgb
                        );
        }

        /// <summary>
        /// ビットマップデータアクセス終了
        /// </summary>
        public void EndAccess()
        {
            // The null check makes EndAccess do nothing when no lock is held, and clearing _img
            // sends later pixel calls back to the Bitmap methods.
            if (_img != null)
            {
                _bmp.UnlockBits(_img);
                _img = null;
            }
        }

        /// <summary>
        /// ピクセルの色を取得
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            if (_img == null)
            {
                return _bmp.GetPixel(x, y);
            }

            //BitmapDataオブジェクトの先頭のアドレス
            IntPtr p0 = _img.Scan0;

            // Each 24bpp row is Stride bytes long and each pixel is stored blue, green, red. For
            // example x=2, y=1 and Stride=12 give offset 18. x and y must lie inside the image.
            int pos = x * 3 + _img.Stride * y;
            byte b = Marshal.ReadByte(p0, pos);
            byte g = Marshal.ReadByte(p0, pos + 1);
            byte r = Marshal.ReadByte(p0, pos + 2);

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// ビットマップにピクセル描画
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="col"></param>
        public void SetPixel(int x, int y, Color col)
        {
            if (_img == null)
            {
                _bmp.SetPixel(x, y, col);
                return;
            }

            //BitmapDataオブジェクトの先頭のアドレス
            IntPtr p0 = _img.Scan0;

            int pos = x * 3 + _img.Stride * y;
            // Writes use the same blue, green, red order as GetPixel, and the alpha of col is
            // dropped.
            Marshal.WriteByte(p0, pos, col.B);
            Marshal.WriteByte(p0, pos + 1, col.G);
            Marshal.WriteByte(p0, pos + 2, col.R);
        }
    }
}

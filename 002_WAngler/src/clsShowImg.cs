/*
 * Keeps a rendered display image and the geometry that maps image pixel coordinates to display
 * pixels, and draws overlay marks onto copies of that image. The expected order is setImgData,
 * then setDataIntensityInit, then setImgInfo, then makeBitmap. setImgData stores a setup, and
 * setDataIntensityInit builds the intensity renderer from that setup. setImgInfo fixes the base
 * size, the margin-padded background size and the scale, and makeBitmap has the renderer produce
 * the image, which is stored in bmpOriginal. Each drawing method scales its coordinates by the
 * show scale, takes a fresh copy of bmpOriginal or bmpProcess through getBitmapKind and returns a
 * bitmap with the shape drawn, so the stored bitmaps stay unchanged. getActualValue and
 * getPosition run the mapping the other way, from display units back to image units.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// 表示画像class
    /// </summary>
    public class clsShowImg : ICloneable
    {
        const long PILATUS_MAX_VAL = 1048576;
        const long IMG_DEAD_VAL = -999;
        /// <summary>
        /// m_iStartX and m_iStartY are the image-space origin. The drawLine methods subtract it
        /// before scaling, and getPosition adds it back.
        /// </summary>
        private int m_iStartX;
        private int m_iStartY;

        private ulong m_ulShowWidth;
        private ulong m_ulShowHeight;
        /// <summary>
        /// Scaled image size, computed by setImgInfo from the base size and passed to the renderer
        /// in makeBitmap.
        /// </summary>
        private ulong m_ulWidth;
        private ulong m_ulHeight;
        private ulong m_ulWidthBase;
        private ulong m_ulHeightBase;

        /// <summary>
        /// Base size plus twice the margin, unscaled. For example a base of 487x195 with margins of
        /// 10 gives 507x215.
        /// </summary>
        private ulong m_ulBackWidth;
        private ulong m_ulBackHeight;
        private int m_iMarginWidth;
        private int m_iMarginHeight;

        private double m_dShowScale;
        public Bitmap bmpOriginal;
        public Bitmap bmpProcess;

        private string m_sErrMsg = "";

        public clsSetup CLS_SETUP;
        public clsImagcsDataDispIntensitye CLS_DATAINTENSITY;

        public int MarginWidth { get { return m_iMarginWidth; } }
        public int MarginHeight { get { return m_iMarginHeight; } }

        /// <summary>X原点座標(IN:ピクセル単位)</summary>
        public int StartX
        {
            get { return m_iStartX; }
            set { m_iStartX = value; }
        }
        /// <summary>Y原点座標(IN:ピクセル単位)</summary>
        public int StartY
        {
            get { return m_iStartY; }
            set { m_iStartY = value; }
        }
        /// <summary>表示幅(IN:ピクセル単位)</summary>
        public ulong ShowWidth
        {
            get { return m_ulShowWidth; }
            set { m_ulShowWidth = value; }
        }
        /// <summary>表示高さ(IN:ピクセル単位)</summary>
        public ulong ShowHeight
        {
            get { return m_ulShowHeight; }
            set { m_ulShowHeight = value; }
        }
        /// <summary>画像実サイズ(IN:ピクセル単位)</summary>
        public ulong Width
        {
            get { return m_ulWidth; }
            set { m_ulWidth = value; }
        }
        /// <summary>画像実サイズ(IN:ピクセル単位)</summary>
        public ulong Height
        {
            get { return m_ulHeight; }
            set { m_ulHeight = value; }
        }
        /// <summary>画像表示幅(IN:ピクセル単位)</summary>
        public ulong WidthBase
        {
            get { return m_ulWidthBase; }
            set { m_ulWidthBase = value; }
        }
        /// <summary>画像表示高さ(IN:ピクセル単位)</summary>
        public ulong HeightBase
        {
            get { return m_ulHeightBase; }
            set { m_ulHeightBase = value; }
        }

        /// <summary>表示倍率</summary>
        public double ShowScale
        {
            get { return m_dShowScale; }
            set { m_dShowScale = value; }
        }
        /// <summary>明るさ倍率</summary>
        public double BrightScale
        {
            // BrightScale, MinValue, MaxValue, AveValue and Reversal forward to CLS_DATAINTENSITY,
            // so they throw NullReferenceException until setDataIntensityInit has run.
            get { return CLS_DATAINTENSITY.BrightScale; }
            set { CLS_DATAINTENSITY.BrightScale = value; }
        }
        /// <summary>画像の最小値</summary>
        public long MinValue
        {
            get { return CLS_DATAINTENSITY.MinValue; }
            set { CLS_DATAINTENSITY.MinValue = value; }
        }
        /// <summary>画像の最大値</summary>
        public long MaxValue
        {
            get { return CLS_DATAINTENSITY.MaxValue; }
            set { CLS_DATAINTENSITY.MaxValue = value; }
        }
        /// <summary>画像の平均値</summary>
        public long AveValue
        {
            get { return CLS_DATAINTENSITY.AveValue; }
            set { CLS_DATAINTENSITY.AveValue = value; }
        }

        public bool Reversal
        {
            get { return CLS_DATAINTENSITY.Reversal; }
            set { CLS_DATAINTENSITY.Reversal = value; }
        }

        public string ERR_MSG
        {
            get { return m_sErrMsg; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="iMarginWidth">画像初期サイズと表示幅のマージン</param>
        /// <param name="iMarginHeight">画像初期サイズと表示高さのマージン</param>
        public clsShowImg(int iMarginWidth, int iMarginHeight)
        {

            // The margins are fixed here. setImgInfo reads them to size the background, and
            // drawDot adds them to its coordinates.
            m_sErrMsg = "";
            m_iMarginWidth = iMarginWidth;
            m_iMarginHeight = iMarginHeight;

        }

        /// <summary>
        /// The finalizer releases both bitmaps. Each clone holds its own copies of these bitmaps.
        /// </summary>
        ~clsShowImg()
        {
            // This releases the bitmaps this instance holds; setup and intensity references are
            // only dropped.
            if (bmpOriginal != null)
            {
                bmpOriginal.Dispose();
                bmpOriginal = null;
            }
            if (bmpProcess != null)
            {
                bmpProcess.Dispose();
                bmpProcess = null;
            }

            CLS_SETUP = null;
            CLS_DATAINTENSITY = null;

            GC.Collect();
        }

        /// <summary>
        /// クローニング関数
        /// </summary>
        /// <returns> new　ShowImg</returns>
        public clsShowImg Clone()
        {
            // The clone shares the setup and intensity objects but gets its own copies of the
            // bitmaps.
            clsShowImg clone = (clsShowImg)this.MemberwiseClone();
            if (bmpOriginal != null)
            {
                clone.bmpOriginal = new Bitmap(bmpOriginal);
            }
            if (bmpProcess != null)
            {
                clone.bmpProcess = new Bitmap(bmpProcess);
            }
            return clone;
        }

        #region ICloneable メンバ

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion

        /// <summary>
        /// IntensityClass初期化
        /// </summary>
        public void resetDataIntensity()
        {
            //画像の強度
            CLS_DATAINTENSITY.resetInfo();
        }

        /// <summary>
        /// 設定値
        /// </summary>
        /// <param name="cSetup"></param>
        public void setImgData(clsSetup cSetup)
        {
            // Stores the result of cSetup.Clone(), which setDataIntensityInit later passes to the
            // intensity renderer, so this must be called first.
            CLS_SETUP = cSetup.Clone();
        }

        /// <summary>
        /// 設定値
        /// </summary>
        /// <param name="ulWidth">幅</param>
        /// <param name="ulHeight">高さ</param>
        /// <param name="dShowScale">倍率</param>
        public void setImgInfo(ulong ulWidth, ulong ulHeight, double dShowScale)
        {
            m_ulWidthBase  = ulWidth;
            m_ulHeightBase = ulHeight;

            // The margin is added before scaling and is never multiplied by the show scale.
            m_ulBackWidth  = m_ulWidthBase  + (ulong)(m_iMarginWidth * 2);
            m_ulBackHeight = m_ulHeightBase + (ulong)(m_iMarginHeight * 2);

            m_dShowScale   = dShowScale;

            // The cast truncates. For example 487 × 1.5 = 730.5 becomes 730, while getScaleWidth
            // returns the untruncated 730.5.
            m_ulWidth      = (ulong)(m_ulWidthBase * m_dShowScale);
            m_ulHeight     = (ulong)(m_ulHeightBase * m_dShowScale);

        }

        /// <summary>
        /// 初期設定
        /// </summary>
        /// <param name="lMinValue"></param>
        /// <param name="lMaxValue"></param>
        /// <param name="lAveValue"></param>
        /// <param name="dBrightScale"></param>
        /// <param name="bReversal"></param>
        public void setDataIntensityInit(long lMinValue, long lMaxValue, long lAveValue, double dBrightScale, bool bReversal)
        {
            //画像の強度
            CLS_DATAINTENSITY = new clsImagcsDataDispIntensitye(CLS_SETUP,
                                                                            lMinValue,
                                                                            lMaxValue,
                                                                            lAveValue,
                                                                            dBrightScale,
                                                                            bReversal);
        }

        /// <summary>
        /// 表示用ビットマップ作成
        /// </summary>
        /// <param name="color"></param>
        /// <param name="bDesign"></param>
        /// <returns></returns>
        public bool makeBitmap(System.Drawing.Color color, bool bDesign = false, bool[,] bDesArr = null)
        {
            bool bRes = false;
            Bitmap outBitmap = null;

            // bDesign picks the renderer overload that also takes bDesArr; otherwise bDesArr is
            // ignored.
            if(bDesign)
            {
                bRes = CLS_DATAINTENSITY.makeBitmap(m_ulWidth, m_ulHeight,
                                                    m_ulBackWidth,
                                                    m_ulBackHeight,
                                                    color, bDesArr, ref outBitmap);
            }
            else
            {
                bRes = CLS_DATAINTENSITY.makeBitmap(m_ulWidth, m_ulHeight,
                                                    m_ulBackWidth,
                                                    m_ulBackHeight, ref outBitmap);
            }

            // On success both stored bitmaps are disposed, including bmpProcess, and bmpOriginal
            // becomes the new image. On failure the old bitmaps stay and only the renderer's
            // message is copied into ERR_MSG.
            if (bRes)
            {
                //画像の削除
                if (bmpOriginal != null)
                {
                    bmpOriginal.Dispose();
                    bmpOriginal = null;
                }
                if (bmpProcess != null)
                {
                    bmpProcess.Dispose();
                    bmpProcess = null;
                }
                //バックアップ
                bmpOriginal = new Bitmap(outBitmap);
                outBitmap.Dispose();
                outBitmap = null;

                bRes = true;
            }
            else
            {
                // ERR_MSG keeps the text of the most recent failure; a later success does not
                // change it.
                m_sErrMsg = CLS_DATAINTENSITY.ErrMsg;
            }
            return bRes;
        }

        /// <summary>
        /// ベースビットマップ取得
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        private Bitmap getBitmapKind(int kind)
        {
            // kind 0 copies bmpOriginal and kind 1 copies bmpProcess; any other kind returns null.
            // The returned copy belongs to the caller, which must dispose it or hand it back.
            Bitmap out_bitmap = null;
            if (kind == 0)
            {
                out_bitmap = new Bitmap(bmpOriginal);
            }
            else if (kind == 1)
            {
                out_bitmap = new Bitmap(bmpProcess);
            }
            else
            {
            }
            return out_bitmap;
        }

        #region 画像図形描画ルーチン

        #region Dot描画
        /// <summary>
        /// ドット描画
        /// </summary>
        /// <param name="clr"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="iBitmap"></param>
        /// <returns></returns>
        public Bitmap drawDot(Color clr, int x, int y, int iBitmap, int kind)
        {
            // Unlike drawLine, drawDot adds the margin rather than subtracting the start origin,
            // and then scales. For example x=10, a margin of 5 and a scale of 2 give dX=30.
            double dW = x + MarginWidth;
            double dH = y + MarginHeight;

            double dX = dW * m_dShowScale;
            double dY = dH * m_dShowScale;

            Pen pen = null;
            SolidBrush sbrush = null;

            Bitmap out_bitmap = getBitmapKind(iBitmap);	// overlay or original

            Graphics graphics = Graphics.FromImage(out_bitmap);
            // kind 1 is a 4-pixel circle, 2 is a plus with arms of ±4, 3 is an X with arms of ±5,
            // and 4 fills one scaled image pixel. Any other kind draws nothing and returns the
            // plain copy.
            if (kind == 1)
            {
                pen = new Pen(clr, 2);
                graphics.DrawEllipse(pen, (float)(dX - 2), (float)(dY - 2), 4, 4);
            }
            else if (kind == 2)
            {
                pen = new Pen(clr, 2);
                graphics.DrawLine(pen, ((float)dX - 4.0F), (float)dY, ((float)dX + 4.0F), (float)dY);
                graphics.DrawLine(pen, (float)dX, ((float)dY - 4.0F), (float)dX, ((float)dY + 4.0F));
            }
            else if (kind == 3)
            {
                pen = new Pen(clr, 2);
                graphics.DrawLine(pen, ((float)dX - 5.0F), ((float)dY - 5.0F), ((float)dX + 5.0F), ((float)dY + 5.0F));
                graphics.DrawLine(pen, ((float)dX + 5.0F), ((float)dY - 5.0F), ((float)dX - 5.0F), ((float)dY + 5.0F));
            }
            else if (kind == 4)
            {
                sbrush = new SolidBrush(clr);
                graphics.FillRectangle(sbrush, (float)dX, (float)dY, (float)m_dShowScale, (float)m_dShowScale);
            }
            if (pen != null)
            {
                pen.Dispose();
                pen = null;
            }
            if (sbrush != null)
            {
                sbrush.Dispose();
                sbrush = null;
            }

            graphics.Dispose();
            graphics = null;

            // The copy from getBitmapKind is returned itself, so the caller owns and disposes it.
            return out_bitmap;
        }
        #endregion

        #region Line描画
        /// <summary>
        /// 画像にラインを描画
        /// </summary>
        /// <param name="clr">ラインの色</param>
        /// <param name="x1">始点X</param>
        /// <param name="y1">始点Y</param>
        /// <param name="x2">終点X</param>
        /// <param name="y2">終点Y</param>
        /// <param name="iBitmap">ラインを描画するBitmap</param>
        /// <returns>結果ビットマップ</returns>
        public Bitmap drawLine(Color clr, int x1, int y1, int x2, int y2, int iBitmap)
        {
            //倍率処理
            double dX1 = x1 * m_dShowScale - m_iStartX * m_dShowScale;
            // The start origin is subtracted, then the result is scaled and truncated toward zero.
            // For example x1=120, StartX=100 and a scale of 2 give 40.
            double dY1 = y1 * m_dShowScale - m_iStartY * m_dShowScale;

            double dX2 = x2 * m_dShowScale - m_iStartX * m_dShowScale;
            double dY2 = y2 * m_dShowScale - m_iStartY * m_dShowScale;

            Point pt1 = new Point((int)dX1, (int)dY1);
            Point pt2 = new Point((int)dX2, (int)dY2);

            Bitmap out_bitmap = getBitmapKind(iBitmap);	// overlay or original
            // drawLineMain draws on a second copy, so the copy from getBitmapKind is disposed here
            // and only the second copy is returned.
            Bitmap res_bitmap = drawLineMain(clr, pt1, pt2, out_bitmap);	// redraw line

            out_bitmap.Dispose();
            out_bitmap = null;

            return res_bitmap;	// return redrawn bitmap
        }

        /// <summary>
        /// Same as the integer overload, with the endpoints taken from two Points.
        /// </summary>
        public Bitmap drawLine(Color clr, Point pSt, Point pLt, int iBitmap)
        {
            //倍率処理
            double dX1 = pSt.X * m_dShowScale - m_iStartX * m_dShowScale;
            double dY1 = pSt.Y * m_dShowScale - m_iStartY * m_dShowScale;

            double dX2 = pLt.X * m_dShowScale - m_iStartX * m_dShowScale;
            double dY2 = pLt.Y * m_dShowScale - m_iStartY * m_dShowScale;

            Point pt1 = new Point((int)dX1, (int)dY1);
            Point pt2 = new Point((int)dX2, (int)dY2);

            Bitmap out_bitmap = getBitmapKind(iBitmap);	// overlay or original
            Bitmap res_bitmap = drawLineMain(clr, pt1, pt2, out_bitmap);	// redraw line

            out_bitmap.Dispose();
            out_bitmap = null;

            return res_bitmap;	// return redrawn bitmap
        }

        public Bitmap drawLineX(Color clr, int y, int iBitmap)
        {
            //倍率処理
            double dY = y * m_dShowScale - m_iStartY * m_dShowScale;

            // The horizontal line starts at display x=0, whatever the start origin is.
            System.Drawing.Point pt1 = new System.Drawing.Point(0, (int)dY);
            // The end of the horizontal line uses the scaled base width, and drawLineY uses the
            // base height for its vertical end.
            System.Drawing.Point pt2 = new System.Drawing.Point((int)(m_ulWidthBase * m_dShowScale), (int)dY);

            Bitmap out_bitmap = getBitmapKind(iBitmap);	// overlay or original
            Bitmap res_bitmap = drawLineMain(clr, pt1, pt2, out_bitmap);	// redraw line

            out_bitmap.Dispose();
            out_bitmap = null;

            return res_bitmap;	// return redrawn bitmap
        }

        /// <summary>
        /// Vertical counterpart of drawLineX: it runs from display y=0 to the scaled base height at
        /// column x after the origin shift.
        /// </summary>
        public Bitmap drawLineY(Color clr, int x, int iBitmap)
        {
            //倍率処理
            double dX = x * m_dShowScale - m_iStartX * m_dShowScale;

            System.Drawing.Point pt1 = new System.Drawing.Point((int)dX, 0);
            System.Drawing.Point pt2 = new System.Drawing.Point((int)dX, (int)(m_ulHeightBase * m_dShowScale));

            Bitmap out_bitmap = getBitmapKind(iBitmap);	// overlay or original
            Bitmap res_bitmap = drawLineMain(clr, pt1, pt2, out_bitmap);	// redraw line

            out_bitmap.Dispose();
            out_bitmap = null;

            return res_bitmap;	// return redrawn bitmap
        }

        /// <summary>
        /// ライン描画の本メソッド
        /// </summary>
        /// <param name="clr">ラインの色</param>
        /// <param name="pSt">始点座標</param>
        /// <param name="pLt">終点座標</param>
        /// <param name="bmp">ラインを描画するビットマップ</param>
        /// <returns>線を引いた画像</returns>
        private Bitmap drawLineMain(Color clr, Point pSt, Point pLt, Bitmap bmp)
        {
            // The pen and Graphics are disposed before returning, and the new bitmap belongs to
            // the caller.
            Pen pen = new Pen(clr, 1);
            Bitmap dbBitmap = new Bitmap(bmp);
            Graphics pGra = Graphics.FromImage(dbBitmap);
            pGra.DrawLine(pen, pSt, pLt);

            pen.Dispose();
            pen = null;
            pGra.Dispose();
            pGra = null;

            return dbBitmap;
        }
        #endregion

        #region Square描画
        /// <summary>
        /// 画像に四角形を描画
        /// </summary>
        /// <param name="clr">ラインの色</param>
        /// <param name="rct">始点座標と縦横Size</param>
        /// <param name="iBitmap">ラインを描画するビットマップ</param>
        /// <param name="fill">塗りつぶしの有無(true:有り)</param>
        /// <returns>四角形を描いた画像</returns>
        public Bitmap drawSquare(System.Drawing.Color clr, Rectangle rct, int iBitmap, bool fill)
        {
            //倍率処理
            double dX1 = rct.X * m_dShowScale;
            // No origin or margin is applied here, only the scale. Math.Round uses banker's
            // rounding, so 2.5 becomes 2 and 3.5 becomes 4.
            double dY1 = rct.Y * m_dShowScale;
            double dW1 = rct.Width * m_dShowScale;
            double dH1 = rct.Height * m_dShowScale;

            int iX1 = (int)Math.Round(dX1);
            int iY1 = (int)Math.Round(dY1);
            int iW1 = (int)Math.Round(dW1);
            int iH1 = (int)Math.Round(dH1);

            Rectangle rect = new Rectangle(iX1, iY1, iW1, iH1);
            Bitmap out_bitmap = getBitmapKind(iBitmap);	// overlay or original
            Bitmap res_bitmap = drawSquareMain(clr, rect, out_bitmap, fill);	// redraw line

            out_bitmap.Dispose();
            out_bitmap = null;

            return res_bitmap;	// return redrawn bitmap
        }

        /// <summary>
        /// Same as the Rectangle overload, with the rectangle given as separate values.
        /// </summary>
        public Bitmap drawSquare(System.Drawing.Color clr, int x, int y, int width, int height, int iBitmap, bool fill)
        {
            //倍率処理
            double dX1 = x * m_dShowScale;
            double dY1 = y * m_dShowScale;
            double dW1 = width * m_dShowScale;
            double dH1 = height * m_dShowScale;

            int iX1 = (int)Math.Round(dX1);
            int iY1 = (int)Math.Round(dY1);
            int iW1 = (int)Math.Round(dW1);
            int iH1 = (int)Math.Round(dH1);

            Rectangle rect = new Rectangle(iX1, iY1, iW1, iH1);
            Bitmap out_bitmap = getBitmapKind(iBitmap);	// overlay or original
            Bitmap res_bitmap = drawSquareMain(clr, rect, out_bitmap, fill);	// redraw line

            out_bitmap.Dispose();
            out_bitmap = null;

            return res_bitmap;	// return redrawn bitmap
        }

        private Bitmap drawSquareMain(Color clr, Rectangle rct, Bitmap bmp, bool fill)
        {
            SolidBrush sbrush = null;
            Pen pen = null;

            Bitmap dbBitmap = new Bitmap(bmp);
            Graphics graphics = Graphics.FromImage(dbBitmap);
            // fill chooses a solid fill; otherwise a 1-pixel outline is drawn.
            if (fill)
            {
                sbrush = new SolidBrush(clr);
                graphics.FillRectangle(sbrush, rct);
            }
            else
            {
                pen = new Pen(clr, 1);
                graphics.DrawRectangle(pen, rct);
            }

            if (sbrush != null)
            {
                sbrush.Dispose();
                sbrush = null;
            }
            if (pen != null)
            {
                pen.Dispose();
                pen = null;
            }
            graphics.Dispose();
            graphics = null;

            return dbBitmap;
        }

        #endregion

        #region Ellipse描画
        /// <summary>
        /// 画像に楕円を描画
        /// </summary>
        /// <param name="clr">ラインの色</param>
        /// <param name="x">中心座標</param>
        /// <param name="y">中心座標</param>
        /// <param name="axisX">X方向半径</param>
        /// <param name="axisY">Y方向半径</param>
        /// <param name="linewidth">線の幅</param>
        /// <param name="iBitmap">ラインを描画するビットマップ</param>
        /// <param name="fill">塗りつぶしの有無(true:有り)</param>
        /// <returns>楕円を描いた画像</returns>

        public Bitmap drawEllipse(System.Drawing.Color clr, double x, double y, double axisX, double axisY, int linewidth, int iBitmap, bool fill)
        {
            //倍率処理
            double dX1 = x * m_dShowScale;
            double dY1 = y * m_dShowScale;

            double dAX1 = axisX * m_dShowScale;
            double dAY1 = axisY * m_dShowScale;

            // The bounding box is the centre minus each radius, with a size of twice the radius.
            // For example x=50, axisX=10 and a scale of 2 give ix=80 and idx=40.
            int ix = (int)Math.Round(dX1 - dAX1);
            int iy = (int)Math.Round(dY1 - dAY1);
            int idx = (int)Math.Round(2 * dAX1);
            int idy = (int)Math.Round(2 * dAY1);

            Rectangle rect = new Rectangle(ix, iy, idx, idy);
            Bitmap out_bitmap = getBitmapKind(iBitmap);	// overlay or original

            Bitmap res_bitmap = drawCircleMain(clr, rect, linewidth, out_bitmap, fill);	// redraw line

            out_bitmap.Dispose();
            out_bitmap = null;

            return res_bitmap;
        }

        #endregion

        #region Circle描画
        /// <summary>
        /// 画像に円を描画
        /// </summary>
        /// <param name="clr">ラインの色</param>
        /// <param name="x">中心座標</param>
        /// <param name="y">中心座標</param>
        /// <param name="rad">半径</param>
        /// <param name="linewidth">線の幅</param>
        /// <param name="iBitmap">ラインを描画するビットマップ</param>
        /// <param name="fill">塗りつぶしの有無(true:有り)</param>
        /// <returns>円を描いた画像</returns>

        public Bitmap drawCircle(System.Drawing.Color clr, double x, double y, double rad, int linewidth, int iBitmap, bool fill)
        {
            //倍率処理
            double dX1 = x * m_dShowScale;
            double dY1 = y * m_dShowScale;
            double dR = rad * m_dShowScale;

            // The circle is the equal-radius case of drawEllipse. For example x=30, rad=5 and a
            // scale of 1 give a 10x10 box at 25.
            int ix = (int)Math.Round(dX1 - dR);
            int iy = (int)Math.Round(dY1 - dR);
            int id = (int)Math.Round(2 * dR);

            Rectangle rect = new Rectangle(ix, iy, id, id);	// new circel
            Bitmap out_bitmap = getBitmapKind(iBitmap);	// overlay or original

            Bitmap res_bitmap = drawCircleMain(clr, rect, linewidth, out_bitmap, fill);	// redraw line

            out_bitmap.Dispose();
            out_bitmap = null;

            return res_bitmap;
        }

        public Bitmap drawCircle(System.Drawing.Color clr, Rectangle rct, int linewidth, int iBitmap, bool fill)
        {
            //倍率処理
            double dX1 = rct.X * m_dShowScale;
            double dY1 = rct.Y * m_dShowScale;
            double dW1 = rct.Width * m_dShowScale;
            double dH1 = rct.Height * m_dShowScale;

            // This overload truncates each scaled value instead of rounding it, so results can
            // differ by one pixel from drawCircle(x, y, rad, ...).
            Rectangle rect = new Rectangle((int)dX1, (int)dY1, (int)dW1, (int)dH1);	// new circel
            Bitmap out_bitmap = getBitmapKind(iBitmap);	// overlay or original

            Bitmap res_bitmap = drawCircleMain(clr, rect, linewidth, out_bitmap, fill);	// redraw line

            out_bitmap.Dispose();
            out_bitmap = null;

            return res_bitmap;	// return redrawn bitmap
        }

        /// <summary>
        /// 円,楕円描画関数
        /// </summary>
        /// <param name="clr"></param>
        /// <param name="rct"></param>
        /// <param name="linewidth"></param>
        /// <param name="bmp"></param>
        /// <param name="fill"></param>
        /// <returns></returns>
        private Bitmap drawCircleMain(System.Drawing.Color clr, Rectangle rct, int linewidth, Bitmap bmp, bool fill)
        {
            Pen pen = null;
            SolidBrush sbrush = null;

            Bitmap dbBitmap = new Bitmap(bmp);
            Graphics graphics = Graphics.FromImage(dbBitmap);

            // linewidth only affects the outline; a filled shape ignores it.
            if (fill)
            {
                sbrush = new SolidBrush(clr);
                graphics.FillEllipse(sbrush, rct);
            }
            else
            {
                pen = new System.Drawing.Pen(clr, linewidth);
                graphics.DrawEllipse(pen, rct);
            }

            if (pen != null)
            {
                pen.Dispose();
                pen = null;
            }
            if (sbrush != null)
            {
                sbrush.Dispose();
                sbrush = null;
            }
            graphics.Dispose();
            graphics = null;

            return dbBitmap;
        }

        #endregion

        #region CircleArea描画

        public Bitmap drawCircleArea(System.Drawing.Color clr, double x, double y, double axisX, double axisY, double out_width, double in_width, int iBitmap)
        {
            GraphicsPath path = new GraphicsPath();

            double dX1 = x * m_dShowScale;
            double dY1 = y * m_dShowScale;

            // Both ellipses share the centre and the two axes, and each is widened on every side
            // by its own width (dT1 or dT2).
            double dR1 = axisX * m_dShowScale;       //外円の短軸
            double dR2 = axisY * m_dShowScale;       //外円の長軸

            double dT1 = out_width * m_dShowScale;   //線幅
            double dT2 = in_width * m_dShowScale;    //線幅

            int ix = 0;
            int iy = 0;
            int idx = 0;
            int idy = 0;

            /////////////////////////////
            //大きい方の円
            ix = (int)Math.Round(dX1 - dR1 - dT1);
            iy = (int)Math.Round(dY1 - dR2 - dT1);
            idx = (int)Math.Round(2 * (dR1 + dT1));
            idy = (int)Math.Round(2 * (dR2 + dT1));

            // Both ellipses go into one path. FillPath uses GraphicsPath's default alternate fill
            // mode, so only the ring between them is painted. For example axisX=20 with
            // out_width=5 and in_width=2 at a scale of 1 gives half-widths of 25 and 22, a ring 3
            // pixels thick.
            path.AddEllipse(ix, iy, idx, idy);

            /////////////////////////////
            ix = (int)Math.Round(dX1 - dR1 - dT2);
            iy = (int)Math.Round(dY1 - dR2 - dT2);
            idx = (int)Math.Round(2 * (dR1 + dT2));
            idy = (int)Math.Round(2 * (dR2 + dT2));

            path.AddEllipse(ix, iy, idx, idy);

            Bitmap out_bitmap = getBitmapKind(iBitmap);
            Bitmap res_bitmap = drawCircleAreaMain(clr, path, out_bitmap);

            out_bitmap.Dispose();
            out_bitmap = null;

            return res_bitmap;
        }

        /// <summary>
        /// Fills the given path on a new copy of bmp with a solid brush, and returns that copy.
        /// </summary>
        public Bitmap drawCircleAreaMain(System.Drawing.Color clr, GraphicsPath path, Bitmap bmp)
        {
            Bitmap dbBitmap = new Bitmap(bmp);
            Graphics graphics = Graphics.FromImage(dbBitmap);
            SolidBrush sbrush = null;

            sbrush = new SolidBrush(clr);
            graphics.FillPath(sbrush, path);

            if (sbrush != null)
            {
                sbrush.Dispose();
                sbrush = null;
            }
            graphics.Dispose();
            graphics = null;

            return dbBitmap;
        }
        #endregion

        #region Polygon描画

        public Bitmap drawPolygon(System.Drawing.Color clr, Point[] points, int iBitmap, bool fill)
        {
            Pen pen = null;
            SolidBrush sbrush = null;

            // The shape is drawn straight onto the copy from getBitmapKind, and that same copy is
            // returned for the caller to dispose.
            Bitmap out_bitmap = getBitmapKind(iBitmap);
            Graphics graphics = Graphics.FromImage(out_bitmap);

            Point[] p = new Point[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                // Each point is only scaled and truncated; no origin or margin is applied.
                p[i].X = (int)(points[i].X * m_dShowScale);
                p[i].Y = (int)(points[i].Y * m_dShowScale);
            }

            if (fill)
            {
                sbrush = new SolidBrush(clr);
                graphics.FillPolygon(sbrush, p);
            }
            else
            {
                pen = new Pen(clr, 1);
                graphics.DrawPolygon(pen, p);
            }

            if (pen != null)
            {
                pen.Dispose();
                pen = null;
            }
            if (sbrush != null)
            {
                sbrush.Dispose();
                sbrush = null;
            }

            graphics.Dispose();
            graphics = null;

            return out_bitmap;
        }
        #endregion

        /// <summary>
        /// Maskデータ作成
        /// </summary>
        /// <param name="max">最大値</param>
        /// <param name="min">最小値</param>
        public void makeMaskData(long max, long min)
        {
        }

        /// <summary>
        /// バーの実際に値を求める
        /// </summary>
        /// <param name="val">値が0の時の位置</param>
        /// <returns></returns>
        public double getActualValue(int val)
        {
            // Inverse of the scaling used for drawing. For example 40 display pixels at a scale of
            // 2 are 20 image pixels. A scale of 0 gives infinity or NaN rather than an exception.
            double dVal = (double)val / m_dShowScale;
            return dVal;
        }
        public double getActualValue(double val)
        {
            double dVal = val / m_dShowScale;
            return dVal;
        }

        public int getPosition(int flg, int value)
        {
            int iPos = 0;
            // flg 0 maps along X from StartX, and any other value maps along Y from StartY. For
            // example value=40, a scale of 2 and StartX=100 give 120, which reverses the drawLine
            // mapping apart from truncation.
            if (flg == 0)
            {
                iPos = m_iStartX + (int)getActualValue(value);
            }
            else
            {
                iPos = m_iStartY + (int)getActualValue(value);
            }
            return iPos;
        }

        /// <summary>
        /// バーの実際に値を求める
        /// </summary>
        /// <returns></returns>
        public double getScaleWidth()
        {
            // Returns the scaled base width as a double, without the truncation used for
            // m_ulWidth, which the drawLineX end point then truncates.
            double dVal = m_ulWidthBase * m_dShowScale;
            return dVal;
        }
        /// <summary>
        /// バーの実際に値を求める
        /// </summary>
        /// <returns></returns>
        public double getScaleHeight()
        {
            double dVal = m_ulHeightBase * m_dShowScale;
            return dVal;
        }
        public String getErrMsg()
        {
            return ERR_MSG;
        }
        #endregion
    }
}

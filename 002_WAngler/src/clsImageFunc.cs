/*
 * Keeps a background bitmap, two transparent overlay layers of the same size and a scratch bitmap
 * for unfinished strokes, and draws points, lines, ellipses, rectangles, polygons, curves and
 * masks onto them. A shared Matrix holds the view's zoom and pan. Its scale and offset drive the
 * viewport rectangle painted on the thumbnail and the conversion of mouse positions to image
 * pixels. The layer-number draw methods copy the chosen layer or start a blank scratch bitmap,
 * draw, turn COLOR_ERASE pixels transparent, then either replace the layer or keep the result as
 * the scratch. The overloads that take a Bitmap draw on a copy, return it and dispose the input,
 * some only in the in-progress mode. Masks move between bool arrays and layer pixels painted in
 * COLOR_MASK, offset by the margin around the main region.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WAngler
{
    /// <summary>
    /// 画像処理を行うクラス
    /// </summary>
    public class clsImageFunc : IDisposable
    {
        /// <summary>
        /// サブフレーム描画サイズの定数
        /// </summary>
        public int SUB_FRAME { get { return 2 * PIXEL_FRAME_CENTER; } }
        /// <summary>
        /// Half the side of the corner handle squares drawn around an in-progress ellipse.
        /// SUB_FRAME doubles it to 6, and getSubFrameCoodinate subtracts it from a corner so the 6
        /// by 6 square is centred there. Changing it moves and resizes every handle together.
        /// </summary>
        private const int PIXEL_FRAME_CENTER = 3;

        // 背景バッファ
        private Bitmap m_bmpMainOriginal = null;
        // テクスチャ画像（第１レイヤ）
        private Bitmap m_bmpMainLayer1 = null;
        // テクスチャ画像（第２レイヤ）
        private Bitmap m_bmpMainLayer2 = null;
        // 作業バッファ
        private Bitmap m_bmpMainDraw = null;
        // 基本処理バッファ
        private Bitmap m_bmpAction = null;
        // サムネール画像
        private Bitmap m_bmpThumbOriginal = null;
        // パブリックなサムネール画像
        private Bitmap m_bmpThumbPublic = null;
        // サムネール表示範囲座標
        private Point[] m_posThumbShowArea = new Point[2];
        // サムネールの拡大率
        private double m_dThumbScale = 1.0;

        // 背景サイズ
        private ulong m_ulBackWidth = 0;
        /// <summary>
        /// Background size comes from the bitmap given to the constructor. It sizes every layer,
        /// scratch and in-progress bitmap, so all of them share one pixel grid.
        /// ChangeOriginalBitmap does not update it.
        /// </summary>
        private ulong m_ulBackHeight = 0;
        // テクスチャサイズ
        private ulong m_ulMainWidth = 0;
        /// <summary>
        /// Main size is the inner region placed in the middle of the background, and
        /// MarginWidth/MarginHeight are half the difference. Example: background 1000 by 800 with
        /// main 900 by 700 gives margins 50 and 50. The subtraction is unsigned, so a main size
        /// larger than the background wraps to a huge margin instead of going negative.
        /// </summary>
        private ulong m_ulMainHeight = 0;

        // サムネールサイズ
        private int m_iThumbWidth = 0;
        /// <summary>
        /// Thumbnail pixel size, set by setThumbImage from the main size times m_dThumbScale.
        /// ChangeOriginalBitmap feeds it back in as the limit when rebuilding.
        /// </summary>
        private int m_iThumbHeight = 0;

        // メイン画像の表示サイズ
        private int m_iMainShowWidth = 0;
        /// <summary>
        /// Viewport size in screen pixels, set by setMainShowSize. getAreaPos adds it to the start
        /// offset to find the end corner, so while it is zero the end corner equals the start
        /// corner.
        /// </summary>
        private int m_iMainShowHeight = 0;

        // メイン画像の表示レイヤ
        private int m_iEnableLayer = 0;

        // 表示範囲の反映方法（反転／通常）
        private bool m_bDrawReversal = false;
        // マスク画像準備用
        private bool[,] m_arrDefMask = null;

        // メインの描画色
        private Color COLOR_SHOW_AREA = Color.FromArgb(150, 0, 120, 120);
        // 反転の描画色
        private Color COLOR_SHOW_AREA_REVERSAL = Color.FromArgb(100, 150, 75, 150);
        // 消しゴムの描画色
        private Color COLOR_ERASE = Color.Magenta;
        // マスク画像の描画色
         private Color COLOR_MASK = Color.FromArgb(255, Color.Gold);
        // 作業バッファで使用する描画色
        private Color COLOR_TEMP = Color.Red;
        // サブフレームサイズの描画色
        private Color COLOR_FRAME = Color.FromArgb(200, 110, 110, 255);

        // 周囲の余白があるかどうか
        private bool m_bMargin = false;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_sErrMsg = "";
        /// <summary>
        /// Holds the message of the most recent exception caught by the drawing, thumbnail and mask
        /// methods. Successful calls do not clear it, so an old message can remain after later
        /// calls succeed.
        /// </summary>
        public string ErrMsg { get { return m_sErrMsg; } }

        /// <summary>
        /// コントローラのグラフィックス
        /// </summary>
        public Graphics m_MainGraphics;
        /// <summary>
        /// メイン画像の拡大・移動・回転用の行列オブジェクト
        /// </summary>
        public Matrix m_MainMatrix;

        /// <summary>
        /// サムネール描画用のグラフィックス
        /// </summary>
        public Graphics m_ThumbGraphics;

        /// <summary>
        /// 背景画像の横幅
        /// </summary>
        public ulong BackWidth { get { return m_ulBackWidth; } }
        /// <summary>
        /// 背景画像の縦幅
        /// </summary>
        public ulong BackHeight { get { return m_ulBackHeight; } }

        /// <summary>
        /// 周囲の余白の左右幅
        /// </summary>
        public ulong MarginWidth { get { return (m_ulBackWidth - m_ulMainWidth) / 2; } }
        /// <summary>
        /// 周囲の余白の上下幅
        /// </summary>
        public ulong MarginHeight { get { return (m_ulBackHeight - m_ulMainHeight) / 2; } }

        /// <summary>
        /// メイン画像の横幅
        /// </summary>
        public ulong MainWidth { get { return m_ulMainWidth; } }
        /// <summary>
        /// メイン画像の縦幅
        /// </summary>
        public ulong MainHeight { get { return m_ulMainHeight; } }

        /// <summary>
        /// メイン画像の横の拡大率
        /// </summary>
        public double MainScaleWidth { get { return m_MainMatrix.Elements[0]; } }
        /// <summary>
        /// メイン画像の縦の拡大率
        /// </summary>
        public double MainScaleHeight { get { return m_MainMatrix.Elements[3]; } }
        /// <summary>
        /// メイン画像の縦横の平均拡大率
        /// </summary>
        public double MainScale { get { return (MainScaleWidth + MainScaleHeight) / 2; } }

        /// <summary>
        /// メイン画像の横の拡大率の100倍値
        /// </summary>
        public int MainScaleWidth100 { get { return (int)Math.Round(MainScaleWidth * 100); } }
        /// <summary>
        /// メイン画像の縦の拡大率の100倍値
        /// </summary>
        public int MainScaleHeight100 { get { return (int)Math.Round(MainScaleHeight * 100); } }
        /// <summary>
        /// メイン画像の拡大率の100倍値
        /// </summary>
        public int MainScale100 { get { return (MainScaleWidth100 + MainScaleHeight100) / 2; } }

        /// <summary>
        /// メイン画像の表示のX座標
        /// </summary>
        public float TopLeftX { get { return m_MainMatrix.Elements[4]; } }
        /// <summary>
        /// メイン画像の表示のY座標
        /// </summary>
        public float TopLeftY { get { return m_MainMatrix.Elements[5]; } }

        /// <summary>
        /// サムネールの横幅
        /// </summary>
        public int ThumbWidth { get { return m_iThumbWidth; } }
        /// <summary>
        /// サムネールの縦幅
        /// </summary>
        public int ThumbHeight { get { return m_iThumbHeight; } }

        /// <summary>
        /// サムネール画像
        /// </summary>
        public Bitmap ThumbBitmap { get { return m_bmpThumbPublic; } }

        /// <summary>
        /// 表示するレイヤ
        /// </summary>
        public int EnableLayer
        {
            // Bit flags read by MainBitmap and drawReset: 1 selects layer 1, 2 selects layer 2 and
            // 3 both. Setting the value creates no bitmap. Layer 2 is created by
            // createLayerBitmap(2), or by drawReset when bit 2 is set.
            get
            {
                return m_iEnableLayer;
            }
            set
            {
                m_iEnableLayer = value;
            }
        }

        /// <summary>
        /// クラスの初期化処理
        /// </summary>
        /// <param name="bmp">初期表示を行うビットマップイメージオブジェクト</param>
        /// <param name="ulMainWidth">初期テクスチャ横幅</param>
        /// <param name="ulMainHeight">初期テクスチャ縦幅</param>
        /// <param name="iThumbMaxWidth">画像最大横幅の定数値</param>
        /// <param name="iThumbMaxHeight">画像最大縦幅の定数値</param>
        /// <param name="arrDraw">マスク用の配列オブジェクト</param>
        public clsImageFunc(Bitmap bmp, ulong ulMainWidth, ulong ulMainHeight, int iThumbMaxWidth, int iThumbMaxHeight, bool[,] arrDraw, bool bReversal)
        {
            // 背景画像のバッファを作成
            if (bmp == null)
            {
                // A null bitmap returns before anything is allocated, leaving the matrix, layers
                // and thumbnail null and all sizes zero.
                return;
            }
            // 背景画像のバッファに格納
            m_bmpMainOriginal = new Bitmap(bmp);
            // The copy becomes the background, and its pixel size fixes the size of every layer
            // and scratch bitmap made later.
            m_ulBackWidth = (ulong)bmp.Width;
            m_ulBackHeight = (ulong)bmp.Height;

            // テクスチャ設定値の保存
            m_ulMainWidth = ulMainWidth;
            // These must be set before createBmpDraw and setThumbImage run below, because both
            // read MarginWidth/MarginHeight, which are derived from them.
            m_ulMainHeight = ulMainHeight;
            // メイン画像オブジェクトを作成
            m_MainMatrix = new Matrix();
            
            // 表示範囲の反映方法
            m_bDrawReversal = bReversal;

            // マスク情報を保存
            m_arrDefMask = arrDraw;
            // マスク情報があれば第１レイヤーに指定色で初期描画
            if (m_arrDefMask != null)
            {
                // Layer 1 starts with every true mask cell painted in COLOR_MASK at the margin
                // offset, which getMaskData later reads back. Without a mask it is a blank
                // transparent bitmap. The mask array is kept so drawReset can rebuild the same
                // starting layer.
                m_bmpMainLayer1 = createBmpDraw(COLOR_MASK, (int)m_ulBackWidth, (int)m_ulBackHeight, m_arrDefMask);
            }
            else
            {
                // マスク情報が無ければレイヤーを透過色で空の画像で用意
                m_bmpMainLayer1 = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
            }

            // サムネール画像を用意
            setThumbImage(iThumbMaxWidth, iThumbMaxHeight);
        }
        /// <summary>
        /// インスタンス破棄
        /// </summary>
        public void Dispose()
        {
            // 各バッファを破棄
            if (m_bmpMainOriginal != null)
            {
                // Each resource is disposed once and its field set to null, so a second Dispose
                // call skips everything already released.
                m_bmpMainOriginal.Dispose();
                m_bmpMainOriginal = null;
            }
            if (m_bmpMainDraw != null)
            {
                m_bmpMainDraw.Dispose();
                m_bmpMainDraw = null;
            }
            if (m_bmpAction != null)
            {
                m_bmpAction.Dispose();
                m_bmpAction = null;
            }
            if (m_bmpMainLayer1 != null)
            {
                m_bmpMainLayer1.Dispose();
                m_bmpMainLayer1 = null;
            }
            if (m_bmpMainLayer2 != null)
            {
                m_bmpMainLayer2.Dispose();
                m_bmpMainLayer2 = null;
            }
            if (m_bmpThumbOriginal != null)
            {
                m_bmpThumbOriginal.Dispose();
                m_bmpThumbOriginal = null;
            }
            if (m_bmpThumbPublic != null)
            {
                m_bmpThumbPublic.Dispose();
                m_bmpThumbPublic = null;
            }
            if (m_MainGraphics != null)
            {
                // m_MainGraphics is the object handed to setGraphics, so disposing it here also
                // ends that Graphics for whoever supplied it.
                m_MainGraphics.Dispose();
                m_MainGraphics = null;
            }
            if (m_MainMatrix != null)
            {
                m_MainMatrix.Dispose();
                m_MainMatrix = null;
            }
            if (m_ThumbGraphics != null)
            {
                m_ThumbGraphics.Dispose();
                m_ThumbGraphics = null;
            }
        }
        
        /// <summary>
        /// メイン画像を差し替える場合の捌き
        /// </summary>
        /// <param name="bmp">差し替えるメイン画像のバッファ</param>
        /// <param name="bReversal">反転かどうか</param>
        public void ChangeOriginalBitmap(Bitmap bmp, bool bReversal)
        {
            // A null bitmap changes nothing, including the reversal flag.
            if (bmp == null)
            {
                return;
            }
            m_bmpMainOriginal = new Bitmap(bmp);
            // Only the background bitmap and the reversal flag change. BackWidth/BackHeight are
            // not re-read, so the new bitmap is expected to match the old size. The current
            // thumbnail size is passed back as the limit, which keeps the thumbnail the same size
            // or at most a pixel smaller after truncation.
            m_bDrawReversal = bReversal;
            // サムネールを再生成
            setThumbImage(m_iThumbWidth, m_iThumbHeight);
        }

        /// <summary>
        /// 保存とかに利用するメイン画像のバッファを返す
        /// </summary>
        /// <returns>保存用のメイン画像バッファ</returns>
        public Bitmap MainBitmap()
        {
            Bitmap bmp = null;
            // Returns a new bitmap on each call: a copy of the background with the enabled layers
            // composed over it, leaving the stored bitmaps untouched.
            bmp = new Bitmap(m_bmpMainOriginal);

            // With neither layer bit set, the plain background copy is returned and the scratch
            // bitmap is not drawn either.
            if ((m_iEnableLayer & 1) > 0 || (m_iEnableLayer & 2) > 0)
            {
                // レイヤー有効時だけビットマップ作成
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // レイヤ書き込みを実行
                    if ((m_iEnableLayer & 1) > 0)
                    {
                        // Layers are drawn at background size from the origin, so their pixels
                        // line up one to one with the background, margin included.
                        g.DrawImage(m_bmpMainLayer1, 0, 0, (float)m_ulBackWidth, (float)m_ulBackHeight);
                    }
                    if ((m_iEnableLayer & 2) > 0)
                    {
                        g.DrawImage(m_bmpMainLayer2, 0, 0, (float)m_ulBackWidth, (float)m_ulBackHeight);
                    }
                    // 作業用メインを上に載せる
                    if (m_bmpMainDraw != null)
                    {
                        // An unfinished stroke held in the scratch bitmap is drawn on top, so an
                        // image fetched during drawing includes it.
                        g.DrawImage(m_bmpMainDraw, 0, 0, (float)m_ulBackWidth, (float)m_ulBackHeight);
                    }
                }
            }

            // Forces a garbage collection so large temporary bitmaps are reclaimed promptly. Most
            // drawing methods here end with the same call.
            GC.Collect();
            return bmp;
        }
        /// <summary>
        /// 新たにレイヤを作成する
        /// </summary>
        /// <param name="iLayerNo">作成するレイヤ（レイヤ１は必ず初期化される）</param>
        public void createLayerBitmap(int iLayerNo)
        {
            // Only layer 2 is handled, and any other number does nothing. Layer 1 is made by the
            // constructor and by drawReset.
            if (iLayerNo == 2)
            {
                // 既存レイヤがあれば破棄
                if (m_bmpMainLayer2 != null)
                {
                    // Recreating the layer discards any strokes on layer 2. The replacement is a
                    // blank transparent bitmap the size of the background.
                    m_bmpMainLayer2.Dispose();
                    m_bmpMainLayer2 = null;
                }
                // 新規レイヤを初期化して追加
                m_bmpMainLayer2 = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
            }
        }

        /// <summary>
        /// サムネール画像の用意
        /// </summary>
        /// <param name="iMaxWidth"></param>
        /// <param name="iMaxHeight"></param>
        private void setThumbImage(int iMaxWidth, int iMaxHeight)
        {
            // The thumbnail scale is the smaller of the two ratios, so the result fits both limits
            // and keeps the main region's aspect ratio. Example: main 800 by 600 with limits 200
            // by 200 gives ratios 0.25 and 0.333, so the scale is 0.25 and the thumbnail is 200 by
            // 150.
            double dWScale = (double)iMaxWidth / m_ulMainWidth;
            double dHScale = (double)iMaxHeight / m_ulMainHeight;
            double dScale = dWScale;
            if (dWScale > dHScale)
            {
                dScale = dHScale;
            }
            m_dThumbScale = dScale;
            // The int cast truncates, so a product such as 149.9 becomes 149.
            m_iThumbWidth = (int)(m_ulMainWidth * m_dThumbScale);
            m_iThumbHeight = (int)(m_ulMainHeight * m_dThumbScale);

            // 既存サムネールがあれば破棄
            if (m_bmpThumbOriginal != null)
            {
                m_bmpThumbOriginal.Dispose();
                m_bmpThumbOriginal = null;
            }
            // 最大サイズで作成したサムネール画像を作る
            m_bmpThumbOriginal = new Bitmap(m_iThumbWidth, m_iThumbHeight);
            // m_bmpThumbOriginal is the clean thumbnail. setThumbShowArea copies it each time it
            // paints the viewport rectangle, so the rectangles do not pile up.
            using (Graphics g = Graphics.FromImage(m_bmpThumbOriginal))
            {
                // Nearest-neighbour sampling makes each thumbnail pixel a plain copy of one source
                // pixel, with no blending.
                g.InterpolationMode = InterpolationMode.NearestNeighbor;
                // The source rectangle is the main region at the margin offset, so the margin does
                // not appear in this thumbnail. getThumbnailOrgBitmap differs: it scales the whole
                // background.
                Rectangle rectOrg = new Rectangle((int)MarginWidth, (int)MarginHeight, (int)m_ulMainWidth, (int)m_ulMainHeight);
                Rectangle rectThumb = new Rectangle(0, 0, m_iThumbWidth, m_iThumbHeight);
                g.DrawImage(m_bmpMainOriginal, rectThumb, rectOrg, GraphicsUnit.Pixel);
            }

            // 既存サムネールがあれば破棄
            if (m_bmpThumbPublic != null)
            {
                // ThumbBitmap is an unmarked copy of the clean thumbnail until setThumbShowArea
                // replaces it.
                m_bmpThumbPublic.Dispose();
                m_bmpThumbPublic = null;
            }
            // サムネール画像を作っておく
            m_bmpThumbPublic = new Bitmap(m_bmpThumbOriginal);
        }

        /// <summary>
        /// 第１引数の Graphics オブジェクトをセットする
        /// </summary>
        /// <param name="objGr">グラフィックスオブジェクト</param>
        public void setGraphics(Graphics objGr)
        {
            // 第１引数の Graphics オブジェクトをセットする
            m_MainGraphics = objGr;
            // The matrix is null only when the constructor was given a null bitmap. In that case
            // the Graphics keeps its own transform.
            if (m_MainMatrix != null)
            {
                m_MainGraphics.Transform = m_MainMatrix;
            }

            // サブピクセルにして、アンチエイリアスをしないように
            m_MainGraphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            // Used with nearest-neighbour interpolation, Half pixel offset avoids the half-pixel
            // shift at the top and left edges when zooming, so each image pixel becomes a full
            // square block.
            m_MainGraphics.PixelOffsetMode = PixelOffsetMode.Half;

        }

        /// <summary>
        /// メイン画像表示のスケールを設定する
        /// </summary>
        /// <param name="x">拡大倍率を適用する中心座標X</param>
        /// <param name="y">拡大倍率を適用する中心座標Y</param>
        /// <param name="dScale">拡大倍率</param>
        /// <param name="bAbsolute">拡大するかどうか（false:相対 true:絶対）</param>
        public void setScale(int x, int y, double dScale, bool bAbsolute)
        {
            double dTmpScale = dScale;
            // 絶対値の場合
            if (bAbsolute == true)
            {
                // An absolute scale is turned into a factor relative to the current average scale.
                // Example: current scale 2.0 and requested 3.0 give a factor of 1.5.
                dTmpScale = dScale / MainScale; // 今の倍率に対しての割り合い計算
            }
            int x1, y1;
            x1 = x;
            y1 = y;
            // The matrix is moved so (x, y) sits at the origin, then scaled, then moved back, each
            // step appended after the existing transform. The screen point (x, y) therefore stays
            // fixed while everything else moves around it. Example from identity with (100, 50)
            // and factor 2: image point (100, 50) stays at (100, 50) and the image origin moves to
            // (-100, -50), which becomes TopLeftX/TopLeftY.
            m_MainMatrix.Translate(-x1, -y1, MatrixOrder.Append);
            m_MainMatrix.Scale((float)dTmpScale, (float)dTmpScale, MatrixOrder.Append);
            m_MainMatrix.Translate(x1, y1, MatrixOrder.Append);

        }

        /// <summary>
        /// メイン画像表示を移動させる
        /// </summary>
        /// <param name="iMoveX">移動値X</param>
        /// <param name="iMoveY">移動値Y</param>
        public void movePicture(int iMoveX, int iMoveY)
        {
            // Appending applies the move after the scale, so the offsets are in screen pixels
            // whatever the zoom.
            m_MainMatrix.Translate(iMoveX, iMoveY, MatrixOrder.Append);
        }

        /// <summary>
        /// メイン表示エリアの表示幅と表示高を設定
        /// </summary>
        /// <param name="iShowWidth">表示幅</param>
        /// <param name="iShowHeight">表示高</param>
        public void setMainShowSize(int iShowWidth, int iShowHeight)
        {
            m_iMainShowWidth = iShowWidth;
            m_iMainShowHeight = iShowHeight;
        }

        /// <summary>
        /// サムネールの表示エリア範囲を取得する
        /// </summary>
        /// <param name="retStart">サムネールの表示範囲の始点</param>
        /// <param name="retLast">サムネールの表示範囲の終点</param>
        public void getShowArea(ref Point retStart, ref Point retLast)
        {
            // Both corners are computed independently from the current matrix and viewport size.
            retStart = getAreaPos(true);
            retLast = getAreaPos(false);
        }

        /// <summary>
        /// サムネールの表示エリアの開始位置取得
        /// </summary>
        /// <param name="bStart">true:始点取得 false:終点取得</param>
        public Point getAreaPos(bool bStart)
        {
            double dShowLeftX = 0, dShowTopY = 0;
            double dShowX = 0, dShowY = 0;
            Point posRet = new Point();

            // TopLeftX is where the background origin sits on screen, so its negation is how far
            // the view has scrolled into the background in screen pixels. Subtracting the margin,
            // scaled to screen pixels, makes the offset relative to the main region. Reading
            // Elements as scale and offset holds while the matrix is only scaled and translated,
            // as setScale and movePicture do.
            dShowLeftX = -TopLeftX - MarginWidth * MainScaleWidth;
            dShowTopY = -TopLeftY - MarginHeight * MainScaleHeight;

            // Example: TopLeftX -300, scale 2 and margin 50 give dShowLeftX = 300 - 100 = 200, so
            // the start X is 200 / 2 = 100 in main-region pixels.
            if (bStart == true)
            {
                dShowX = dShowLeftX / MainScaleWidth;
                dShowY = dShowTopY / MainScaleHeight;
            }
            else
            {
                // The end corner adds the viewport size in screen pixels before dividing. With the
                // same numbers and a 400 pixel wide viewport, (200 + 400) / 2 = 300.
                dShowX = (dShowLeftX + m_iMainShowWidth) / MainScaleWidth;
                dShowY = (dShowTopY + m_iMainShowHeight) / MainScaleHeight;
            }

            // AwayFromZero rounds halves outward, 2.5 to 3 and -2.5 to -3, instead of using
            // banker's rounding. Start values go negative when the view shows margin or empty
            // space to the left of or above the main region.
            posRet.X = (int)Math.Round(dShowX, 0, MidpointRounding.AwayFromZero);
            posRet.Y = (int)Math.Round(dShowY, 0, MidpointRounding.AwayFromZero);

            return posRet;
        }

        /// <summary>
        /// サムネールの表示エリアを捉える
        /// </summary>
        public void setThumbShowArea()
        {
            string sDebug="";

            // The viewport rectangle uses a different translucent colour when the reversal flag
            // from the constructor or ChangeOriginalBitmap is set.
            Color clrDraw = COLOR_SHOW_AREA;
            if (m_bDrawReversal)
            {
                clrDraw = COLOR_SHOW_AREA_REVERSAL;
            }

            // サムネールの表示エリア始点・終点座標を取得
            Point posShowStart = new Point();
            Point posShowLast = new Point();
            // The corners come back in main-region pixels and are scaled below into thumbnail
            // pixels.
            getShowArea(ref posShowStart, ref posShowLast);

            // サムネール倍率を乗算する
            double dX1 = posShowStart.X * m_dThumbScale;
            // Example: start (100, 80) and end (300, 230) with thumbnail scale 0.25 give (25, 20)
            // and (75, 57.5), and 57.5 rounds to 58 below.
            double dY1 = posShowStart.Y * m_dThumbScale;
            double dX2 = posShowLast.X * m_dThumbScale;
            double dY2 = posShowLast.Y * m_dThumbScale;

            // サムネールでの座標に変換
            int iX1 = (int)Math.Round(dX1, 0, MidpointRounding.AwayFromZero);
            int iY1 = (int)Math.Round(dY1, 0, MidpointRounding.AwayFromZero);
            int iX2 = (int)Math.Round(dX2, 0, MidpointRounding.AwayFromZero);
            int iY2 = (int)Math.Round(dY2, 0, MidpointRounding.AwayFromZero);

            // 終点と始点が一致していたら、ペイントできないので強制補正する
            if (iX1 == iX2)
            {
                // A rectangle of zero width or height would paint nothing, so a viewport smaller
                // than one thumbnail pixel is widened to one pixel.
                iX2++;
            }
            if (iY1 == iY2)
            {
                iY2++;
            }

            // getMainMsPosToThumb later measures against these stored corners, so that method
            // depends on this one having run for the current view.
            m_posThumbShowArea[0].X = iX1;
            m_posThumbShowArea[0].Y = iY1;
            m_posThumbShowArea[1].X = iX2;
            m_posThumbShowArea[1].Y = iY2;

            // 座標チェック
            sDebug = sDebug + "St X:" + m_posThumbShowArea[0].X.ToString() + " Y:" + m_posThumbShowArea[0].Y.ToString() + " Lt X:" + m_posThumbShowArea[1].X.ToString() + " Y:" + m_posThumbShowArea[1].Y.ToString();
            sDebug = sDebug + " TopLeftX: " + TopLeftX.ToString() + " Y: " + TopLeftY.ToString() ;

            // Writes the corners and the matrix offset to the console on each call.
            Console.WriteLine(sDebug);

            // サムネール画像のコピーを作る
            Bitmap bmp = new Bitmap(m_bmpThumbOriginal);
            // 描画用オブジェクトを作る
            Graphics g = Graphics.FromImage(bmp);
            try
            {
                // Any part of the rectangle outside the thumbnail is clipped by GDI+, so a view
                // scrolled past the edges paints only the visible overlap.
                Rectangle rect = new Rectangle(m_posThumbShowArea[0].X, m_posThumbShowArea[0].Y, 
                    m_posThumbShowArea[1].X - m_posThumbShowArea[0].X, m_posThumbShowArea[1].Y - m_posThumbShowArea[0].Y);
                // 図形の描画
                SolidBrush obj = new SolidBrush(clrDraw);
                g.FillRectangle(obj, rect);
                obj.Dispose();
                obj = null;
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }

            // サムネール表示画像を更新
            if (m_bmpThumbPublic != null)
            {
                m_bmpThumbPublic.Dispose();
                m_bmpThumbPublic = null;
            }
            // The previous public thumbnail is disposed here. A Bitmap obtained earlier through
            // ThumbBitmap must not be used after this call; read the property again.
            m_bmpThumbPublic = bmp;

        }

        /// <summary>
        /// サムネールの表示エリアの始点X座標を取得する
        /// </summary>
        /// <returns>始点X</returns>
        public int getShowStartX()
        {
            // Each call recomputes the start corner from the current matrix; nothing is cached.
            return getAreaPos(true).X;
        }

        /// <summary>
        /// サムネールの表示エリアの始点Y座標を取得する
        /// </summary>
        /// <returns>始点Y</returns>
        public int getShowStartY()
        {
            return getAreaPos(true).Y ;
        }

        /// <summary>
        /// メイン画像に作用するマウスのクリック位置から本来（オリジナルの）のピクセル座標を出す
        /// </summary>
        /// <param name="iMsPosX">マウスのクリック位置</param>
        /// <param name="iMsPosY">マウスのクリック位置</param>
        /// <param name="bConsole">コンソールに座標を表示するか</param>
        /// <returns>本来（オリジナルの）ピクセル座標</returns>
        public Point getActualPositionToMain(int iMsPosX, int iMsPosY, bool bConsole = false)
        {
            string sDebug = "";

            // Mouse coordinates are viewport pixels. Dividing by the scale gives main-region
            // pixels relative to the view's start corner.
            double dPointX = iMsPosX / MainScaleWidth;
            double dPointY = iMsPosY / MainScaleHeight;
            double dStX = getShowStartX();
            double dStY = getShowStartY();
            // Adding the rounded start corner makes the result relative to the main region's
            // origin, margin excluded. Example: mouse (50, 31), scale 2 and start (100, 80) give
            // (125, 95.5), which is floored to (125, 95).
            double dcPointX = dPointX + dStX;
            double dcPointY = dPointY + dStY;

            // Flooring maps a point anywhere inside a pixel to that pixel.
            Point posRet = getActualPosition(dcPointX, dcPointY);

            if (bConsole == true)
            {
                sDebug = "[Main]";
                sDebug = sDebug + " PosX: " + iMsPosX.ToString() + " Y:" + iMsPosY.ToString();
                sDebug = sDebug + " ActPosX: " + dPointX.ToString("#.#") + " Y: " + dPointY.ToString("#.#");
                sDebug = sDebug + " StartX: " + dStX.ToString("#.#") + " Y: " + dStY.ToString("#.#");
                sDebug = sDebug + " ActX: " + dcPointX.ToString("#.#") + " Y: " + dcPointY.ToString("#.#");
                sDebug = sDebug + " retX: " + posRet.X.ToString() + " Y: " + posRet.Y.ToString();
            }
            return posRet;
        }

        /// <summary>
        /// サムネールに作用するマウスのクリック位置から本来（オリジナルの）のピクセル座標を出す
        /// </summary>
        /// <param name="iMsPosX">マウスのクリック位置</param>
        /// <param name="iMsPosY">マウスのクリック位置</param>
        /// <param name="bConsole">コンソールに座標を表示するか</param>
        /// <returns>本来（オリジナルの）ピクセル座標</returns>
        public Point getActualPositionToThumb(int iMsPosX, int iMsPosY, bool bConsole = false)
        {
            string sDebug = "";

            // A thumbnail click needs only the thumbnail scale, because the thumbnail shows the
            // whole main region from its origin. Example: scale 0.25 and click (10, 7) give (40,
            // 28).
            double dPointX = iMsPosX / m_dThumbScale;
            double dPointY = iMsPosY / m_dThumbScale;
            Point posRet = getActualPosition(dPointX, dPointY);

            if (bConsole == true)
            {
                sDebug = "[Thumb]";
                sDebug = sDebug + " PosX: " + iMsPosX.ToString() + " Y: " + iMsPosY.ToString();
                sDebug = sDebug + " ActPosX: " + dPointX.ToString("#.#") + " Y: " + dPointY.ToString("#.#");
                sDebug = sDebug + " retX: " + posRet.X.ToString() + " Y: " + posRet.Y.ToString();
                // Printed only when bConsole is true.
                Console.WriteLine(sDebug);
            }
            return posRet;
        }

        /// <summary>
        /// 描画しているメイン画像の表示領域を取得する
        /// </summary>
        /// <param name="iPbxWidth"></param>
        /// <param name="iPbxHeight"></param>
        /// <param name="retFrom"></param>
        /// <param name="retTo"></param>
        public void getShowAreaToMain( int iPbxWidth, int iPbxHeight, ref PointF retFrom, ref PointF retTo)
        {

            // The start corner is the rounded main-region position. The end corner adds the
            // picture box size converted to image pixels and is not rounded. Example: start (100,
            // 80), box 400 by 300 and scale 2 give (100, 80) to (300, 230).
            Point pos = getAreaPos(true);
            double dPointX = pos.X;
            double dPointY = pos.Y;
            double dTopLeftX1 = dPointX + iPbxWidth / MainScaleWidth;
            double dTopLeftY2 = dPointY + iPbxHeight / MainScaleHeight;

            retFrom = new PointF((float)dPointX, (float)dPointY);
            retTo = new PointF((float)dTopLeftX1, (float)dTopLeftY2);
        }

        /// <summary>
        /// パターンの取得をする
        /// </summary>
        /// <remarks>
        /// 0 ----
        /// 1 -...
        /// 2 --..
        /// 3 ---.
        /// </remarks>
        /// <param name="iPattarn"></param>
        /// <returns></returns>
        private float[] getDashPattarn(int iPattarn)
        {
            float[] arrPattarn = null;

            // Each array alternates dash and gap lengths and totals 12 units. Cases 1 to 3 start
            // the same 4-on, 2-off rhythm one, two and three units into a dash, so stepping
            // through 0 to 3 shifts the dashes by one unit each time.
            switch (iPattarn)
            {
                case 0:
                    arrPattarn = new float[] { 4, 2, 4, 2 };
                    break;
                case 1:
                    arrPattarn = new float[] { 3, 2, 4, 2, 1 };
                    break;
                case 2:
                    arrPattarn = new float[] { 2, 2, 4, 2, 2 };
                    break;
                case 3:
                    arrPattarn = new float[] { 1, 2, 4, 2, 3 };
                    break;
            }

            // Any number outside 0 to 3 returns null.
            return arrPattarn;
        }

        /// <summary>
        /// ピクセル座標の取得
        /// </summary>
        /// <param name="dX">X座標</param>
        /// <param name="dY">Y座標</param>
        /// <returns></returns>
        private Point getActualPosition(double dX, double dY)
        {
            // Math.Floor is used instead of an int cast so that negative positions round down. For
            // example, -0.5 becomes -1, while a plain cast would give 0 and merge two pixels into
            // one.
            dX = Math.Floor(dX);
            dY = Math.Floor(dY);

            Point posRet = new Point((int)dX, (int)dY);

            return posRet;
        }

        /// <summary>
        /// メイン画像座標取得
        /// </summary>
        /// <param name="pThumbPos"></param>
        /// <param name="iPbxWidth"></param>
        /// <param name="iPbxHeight"></param>
        /// <returns></returns>
        public Point getMainMsPosToThumb(Point pThumbPos, int iPbxWidth, int iPbxHeight)
        {
            string sDebug = "";
            // The stored viewport rectangle in thumbnail pixels, taken from the last
            // setThumbShowArea call.
            double dShowRangeX = m_posThumbShowArea[1].X - m_posThumbShowArea[0].X;
            double dShowRangeY = m_posThumbShowArea[1].Y - m_posThumbShowArea[0].Y;

            // Thumbnail pixels per picture-box pixel on each axis, averaged below into one factor.
            double dWSc = dShowRangeX / iPbxWidth;
            double dHSc = dShowRangeY / iPbxHeight;
            double dScale = (dWSc + dHSc) / 2;

            // The point's offset from the viewport rectangle, divided by that factor, gives
            // picture-box coordinates. Example: rectangle (25, 20)-(75, 58) and a 400 by 300 box
            // give factors 0.125 and 0.1267, which average to 0.1258. Thumbnail point (50, 40)
            // then maps to about (198.7, 158.9), rounded to (199, 159).
            double dX = ((double)pThumbPos.X - m_posThumbShowArea[0].X) / dScale;
            double dY = ((double)pThumbPos.Y - m_posThumbShowArea[0].Y) / dScale;

            sDebug = "";

            dX = Math.Round(dX, 0, MidpointRounding.AwayFromZero);
            dY = Math.Round(dY, 0, MidpointRounding.AwayFromZero);

            Point posRet = new Point((int)dX, (int)dY);

            sDebug = "Conv X:" + posRet.X.ToString() + " Y:" + posRet.Y.ToString();
            sDebug = sDebug + " Pos X:" + pThumbPos.X.ToString() + " Y:" + pThumbPos.Y.ToString();
            sDebug = sDebug + " Range X: " + m_posThumbShowArea[0].X.ToString() + " - " + m_posThumbShowArea[1].X.ToString();
            sDebug = sDebug + " Y: " + m_posThumbShowArea[0].Y.ToString() + " - " + m_posThumbShowArea[1].Y.ToString();
            // Traces the converted point, the input point and the rectangle to the console on
            // every call.
            Console.WriteLine(sDebug);

            return posRet;
        }

        /// <summary>
        /// 描画関係のリセット
        /// </summary>
        public void drawReset()
        {
            // レイヤを破棄
            if (m_bmpMainLayer1 != null)
            {
                // Every layer and the scratch bitmap are discarded, so all strokes made since
                // construction are lost.
                m_bmpMainLayer1.Dispose();
                m_bmpMainLayer1 = null;
            }
            if (m_bmpMainLayer2 != null)
            {
                m_bmpMainLayer2.Dispose();
                m_bmpMainLayer2 = null;
            }
            // 作業用ワークを破棄
            if (m_bmpMainDraw != null)
            {
                m_bmpMainDraw.Dispose();
                m_bmpMainDraw = null;
            }
            // マスク情報があるか？
            if (m_arrDefMask != null)
            {
                // Layer 1 is rebuilt from the mask array kept by the constructor. When a mask was
                // given, this restores the initial mask instead of an empty layer.
                m_bmpMainLayer1 = createBmpDraw(COLOR_MASK, (int)m_ulBackWidth, (int)m_ulBackHeight, m_arrDefMask);
            }
            else
            {
                m_bmpMainLayer1 = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
            }
            // 第２レイヤを用意する場合
            if ((m_iEnableLayer & 0x02) > 0)
            {
                // Layer 2 is recreated blank only when EnableLayer has bit 2 set; otherwise it
                // stays null after the reset.
                m_bmpMainLayer2 = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
            }

        }

        /// <summary>
        /// 描画準備関数
        /// </summary>
        /// <param name="iLayerNo">0:作業レイヤ 1:レイヤ1 2:レイヤ2</param>
        /// <param name="bDecision">true:確定 false:途中経過</param>
        /// <returns></returns>
        public Bitmap drawArrangement(int iLayerNo, bool bDecision)
        {
            // Pairs with drawPostProcess: this method hands out a bitmap for the caller to draw
            // on, and drawPostProcess stores the result.
            Bitmap bmp = null;

            // Committed drawing returns a copy of the chosen layer, so new strokes add to its
            // existing pixels. Layer 0 or any other number returns null.
            if (bDecision == true)
            {
                // 確定描画
                switch (iLayerNo)
                {
                    case 0:     // 処理なし
                        break;
                    case 1:     // 第１レイヤ
                        bmp = new Bitmap(m_bmpMainLayer1);
                        break;
                    case 2:     // 第２レイヤ
                        bmp = new Bitmap(m_bmpMainLayer2);
                        break;
                }
            }
            else
            {
                // 途中経過描画
                if (m_bmpMainDraw != null)
                {
                    // 既存途中経過レイヤは破棄する
                    m_bmpMainDraw.Dispose();
                    // In-progress drawing drops the current scratch bitmap and returns a blank
                    // transparent one, so each preview shows only the latest stroke.
                    m_bmpMainDraw = null;
                }
                // 描画レイヤを透明色で初期化
                bmp = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
            }

            return bmp;
        }
        /// <summary>
        /// Stores a bitmap prepared by drawArrangement. Example flow: bmp = drawArrangement(1,
        /// true), draw on it with an overload that takes a Bitmap, then pass the returned bitmap to
        /// drawPostProcess(1, true, ...).
        /// </summary>
        public void drawPostProcess(int iLayerNo, bool bDecision, Bitmap bmp)
        {
            // COLOR_ERASE pixels become transparent first. In committed mode the bitmap is a copy
            // of the layer, so erase strokes clear existing layer content. A null bmp, as
            // drawArrangement returns for layer 0, throws at this step and ends in the catch with
            // ErrMsg set.
            try
            {
                // 透過処理
                bmp.MakeTransparent(COLOR_ERASE);

                // Committed mode replaces the layer with a copy and drops the scratch bitmap,
                // because the preview it held is now part of the layer.
                if (bDecision == true)
                {
                    // 確定描画
                    // 第１レイヤに描画
                    if (iLayerNo == 1)
                    {
                        // The layer is replaced by a copy, so bmp stays separate from the stored
                        // layer.
                        m_bmpMainLayer1.Dispose();
                        m_bmpMainLayer1 = new Bitmap(bmp);
                    }
                    // 第２レイヤに描画
                    else if (iLayerNo == 2)
                    {
                        m_bmpMainLayer2.Dispose();
                        m_bmpMainLayer2 = new Bitmap(bmp);
                    }
                    // 作業用は破棄
                    if (m_bmpMainDraw != null)
                    {
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                }
                else
                {
                    // 途中経過描画
                    m_bmpMainDraw = new Bitmap(bmp);
                }
            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (bmp != null)
                {
                    // 途中経過の書き込みを実行する場合は呼び出し元で破棄する
                    if (bDecision == false)
                    {
                        // Only an in-progress bmp is disposed here, after its copy has been stored
                        // as the scratch bitmap. This method does not dispose a committed bmp.
                        bmp.Dispose();
                    }
                    bmp = null;
                }

                // Runs whether the store succeeded or failed.
                GC.Collect();
            }
        }

        /// <summary>
        /// 点描画（色なし）
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="pos">指定座標</param>
        /// <param name="bCross">描画の交差線タイプ</param>
        /// <param name="iLayerNo">レイヤ番号</param>
        /// <param name="bDecision">確定描画フラグ</param>
        public void drawCrossPoint(Color clr, Point pos, bool bCross, int iLayerNo, bool bDecision)
        {
            // Draws a small marker centred on pos, either a plus sign or a diagonal cross, using
            // the same layer and scratch flow as drawPoint.
            Bitmap bmp = null;
            Pen pen = null;

            Point posSt1 = new Point();
            Point posLast1 = new Point();
            Point posSt2 = new Point();
            Point posLast2 = new Point();
            try
            {
                // 確定なら指定レイヤ
                if (bDecision == true)
                {
                    // Layer 0 leaves bmp null. The FromImage call below then throws, and the catch
                    // records the error in ErrMsg without changing any layer.
                    switch (iLayerNo)
                    {
                        case 0:     // 処理なし
                            break;
                        case 1:     // 第１レイヤ
                            bmp = new Bitmap(m_bmpMainLayer1);
                            break;
                        case 2:     // 第２レイヤ
                            bmp = new Bitmap(m_bmpMainLayer2);
                            break;
                    }
                }
                else
                {
                    // 作業レイヤ利用時
                    if (m_bmpMainDraw != null)
                    {
                        // 既存のレイヤを破棄しておく
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                    // 透過色で新規にビットマップを作っておく
                    bmp = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
                }
                // ペンを作る
                pen = new Pen(clr, 1);
                // 描画オブジェクトを作る
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // 描画座標を格納
                    if (bCross)
                    {
                        // ＋描画
                        posSt1 = new Point(pos.X, pos.Y - 4);
                        // Plus sign: each arm reaches 4 pixels from the centre, a 9 pixel span on
                        // both axes.
                        posLast1 = new Point(pos.X, pos.Y + 4);

                        posSt2 = new Point(pos.X - 4, pos.Y);
                        posLast2 = new Point(pos.X + 4, pos.Y);

                    }
                    else
                    {
                        // ×描画
                        posSt1 = new Point(pos.X - 5, pos.Y - 5);
                        // Diagonal cross: 5 pixels each way along both diagonals, filling an 11 by
                        // 11 box.
                        posLast1 = new Point(pos.X + 5, pos.Y + 5);

                        posSt2 = new Point(pos.X + 5, pos.Y - 5);
                        posLast2 = new Point(pos.X - 5, pos.Y + 5);
                    }

                    // 図形の書き込み（交差２直線）
                    g.DrawLine(pen, posSt1, posLast1);
                    g.DrawLine(pen, posSt2, posLast2);
                }


                // 透過処理
                bmp.MakeTransparent(COLOR_ERASE);

                // In committed mode the layer becomes a copy of the result and the preview is
                // cleared. In progress, the result becomes the scratch bitmap.
                if (bDecision == true)
                {
                    // 確定描画
                    // 第１レイヤに描画
                    if (iLayerNo == 1)
                    {
                        m_bmpMainLayer1.Dispose();
                        m_bmpMainLayer1 = new Bitmap(bmp);
                    }
                    // 第２レイヤに描画
                    else if (iLayerNo == 2)
                    {
                        m_bmpMainLayer2.Dispose();
                        m_bmpMainLayer2 = new Bitmap(bmp);
                    }
                    // 作業用は破棄
                    if (m_bmpMainDraw != null)
                    {
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                }
                else
                {
                    // 途中経過描画
                    m_bmpMainDraw = new Bitmap(bmp);
                }

            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (bmp != null)
                {
                    // 途中経過の書き込みを実行する場合は呼び出し元で破棄する
                    if (bDecision == false)
                    {
                        // The working bitmap is disposed only in the in-progress branch, after its
                        // copy has been stored.
                        bmp.Dispose();
                    }
                    bmp = null;
                }

                GC.Collect();
            }

        }
        /// <summary>
        /// 円形描画
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="pos1">始点座標</param>
        /// <param name="pos2">終点座標</param>
        /// <param name="iPenWidth">ペンの太さ</param>
        /// <param name="bFill">ヌリエツブシ指定</param>
        public Bitmap drawCircle(Color clr, Point pos1, Point pos2, int iPenWidth, bool bFill, Bitmap bmp)
        {
            // The result is a new copy of bmp. The input is disposed in finally, so callers hand
            // it over and use only the returned bitmap. A null bmp throws here, before the try, so
            // that error reaches the caller instead of ErrMsg.
            Bitmap bmpRet = new Bitmap(bmp);
            Pen pen = null;
            SolidBrush brSolid = null;

            try
            {
                // 描画オブジェクトを作る
                using (Graphics g = Graphics.FromImage(bmpRet))
                {
                    // Filled mode paints the ellipse with a brush and ignores the pen width.
                    // Outline mode draws with a pen iPenWidth wide.
                    if (bFill == true)
                    {
                        // ぬりえ有効なら
                        // 図形の描画（楕円）
                        brSolid = new SolidBrush(clr);
                        // The ellipse fits the box from pos1 to pos2. Width and height are pos2
                        // minus pos1, so they are positive when pos2 lies to the right of and
                        // below pos1.
                        g.FillEllipse(brSolid, pos1.X, pos1.Y, pos2.X - pos1.X, pos2.Y - pos1.Y);
                    }
                    else
                    {
                        // ぬりえなし
                        int iPosX = pos1.X;
                        if (pos1.X > pos2.X)
                        {
                            iPosX = pos2.X;
                        }
                        int iPosY = pos1.Y;
                        if (pos1.Y > pos2.Y)
                        {
                            iPosY = pos2.Y;
                        }

                        // ペンを作る
                        pen = new Pen(clr, iPenWidth);

                        // 図形の書き込み（楕円）
                        g.DrawEllipse(pen, pos1.X, pos1.Y, pos2.X - pos1.X, pos2.Y - pos1.Y);
                    }
                }

            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
                if (brSolid != null)
                {
                    brSolid.Dispose();
                    brSolid = null;
                }
                if (bmp != null)
                {
                    // The input is disposed on every path, including after an exception.
                    bmp.Dispose();
                    bmp = null;
                }
                GC.Collect();
            }
            return bmpRet;
        }
        /// <summary>
        /// 円形描画（PointF版）
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="pos1">始点座標</param>
        /// <param name="pos2">終点座標</param>
        /// <param name="iPenWidth">ペンの太さ</param>
        /// <param name="bFill">ヌリエツブシ指定</param>
        public Bitmap drawCircle(Color clr, PointF pos1, PointF pos2, int iPenWidth, bool bFill, Bitmap bmp)
        {
            int iX = 0;
            int iY = 0;

            // Math.Round without a mode uses banker's rounding: 2.5 becomes 2 and 3.5 becomes 4,
            // so half-pixel positions go to the even neighbour.
            iX = (int)Math.Round(pos1.X);
            iY = (int)Math.Round(pos1.Y);

            Point ps1 = new Point(iX, iY);

            iX = (int)Math.Round(pos2.X);
            iY = (int)Math.Round(pos2.Y);
            Point ps2 = new Point(iX, iY);

            return drawCircle(clr, ps1, ps2, iPenWidth, bFill, bmp);
        }

        /// <summary>
        /// 曲線描画
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="arrPoint">指定座標</param>
        /// <param name="iPenWidth">ペンの太さ</param>
        /// <param name="bClose">始点終点の結合指定</param>
        /// <param name="bFill">ヌリエツブシ指定（始点終点の結合対象）</param>
        public Bitmap drawCurve(Color clr, Point[] arrPoint, int iPenWidth, bool bClose, bool bFill, Bitmap bmp)
        {
            // Copy of the input that receives the curve and is returned.
            Bitmap bRetmp = new Bitmap(bmp);
            SolidBrush brSolid = null;
            Pen pen = null;
            GraphicsPath path = null;

            try
            {
                // 描画オブジェクトを作る
                using (Graphics g = Graphics.FromImage(bRetmp))
                {
                    // There are four cases. Fill with close fills a closed cardinal spline through
                    // the points. Fill without close falls back to an open outline. Without fill,
                    // the outline is closed or open according to bClose.
                    if (bFill==true)
                    {
                        // 終点END 始点ST を接続対象＆塗り対象にできる
                        if (bClose == true)
                        {
                            // 存在する範囲をぬりえ
                            path = new GraphicsPath();
                            // Only a closed path can be filled, which is why filling requires
                            // bClose.
                            path.AddClosedCurve(arrPoint);

                            brSolid = new SolidBrush(clr);
                            g.FillPath(brSolid, path);
                        }
                        else
                        {
                            // 閉じていないので、ぬりえ描画は中止
                            // ペンを作る
                            pen = new Pen(clr, iPenWidth);
                            // 図形の書き込み
                            g.DrawCurve(pen, arrPoint);

                        }
                    }
                    else
                    {
                        // ぬりえ無しモードの場合
                        // ペンを作る
                        pen = new Pen(clr, iPenWidth);

                        // 終点END 始点ST を接続対象にできる
                        if (bClose == true)
                        {
                            // 図形の書き込み
                            g.DrawClosedCurve(pen, arrPoint);
                        }
                        else
                        {
                            // 図形の書き込み
                            g.DrawCurve(pen, arrPoint);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;

                // レイヤ情報を差し戻す
                if (bRetmp != null)
                {
                    // On failure the partly drawn copy is replaced with a fresh copy of the input,
                    // so no half-finished curve is returned. This must happen before finally
                    // disposes bmp.
                    bRetmp.Dispose();
                    bRetmp = new Bitmap(bmp);
                }
            }
            finally
            {
                // 後始末
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
                if (brSolid != null)
                {
                    brSolid.Dispose();
                    brSolid = null;
                }
                // The input is disposed on every path, after the restore above when there was a
                // failure.
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                if (path != null)
                {
                    path.Dispose();
                    path = null;
                }

                GC.Collect();
            }
            return bRetmp;
        }
        /// <summary>
        /// 曲線エリア
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="arrInner">内側の指定座標</param>
        /// <param name="arrOuter">外側の指定座標</param>
        public Bitmap drawCurveArea(Color clr, Point[] arrInner, Point[] arrOuter, Bitmap bmp)
        {
            Bitmap bmpRet = new Bitmap(bmp);
            SolidBrush brSolid = null;
            GraphicsPath path = null;

            try
            {
                // 描画オブジェクトを作る
                using (Graphics g = Graphics.FromImage(bmpRet))
                {
                    // 存在する範囲をぬりえ
                    path = new GraphicsPath();
                    // Both closed curves go into one path. With the default alternate fill mode,
                    // an area enclosed by both curves is left unfilled, so an inner curve inside
                    // the outer one gives a ring.
                    path.AddClosedCurve(arrInner);
                    path.AddClosedCurve(arrOuter);

                    brSolid = new SolidBrush(clr);
                    // Filling both curves in one call lets the alternate rule work across them.
                    g.FillPath(brSolid, path);
                }
            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;

                if (bmpRet != null)
                {
                    bmpRet.Dispose();
                    // On failure the returned bitmap is restored to a copy of the input before
                    // finally disposes the input.
                    bmpRet = new Bitmap(bmp);
                }
            }
            finally
            {
                // 後始末
                if (brSolid != null)
                {
                    brSolid.Dispose();
                    brSolid = null;
                }
                // The input is disposed on every path.
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                if (path!=null )
                {
                    path.Dispose();
                    path = null;
                }

                GC.Collect();
            }
            return bmpRet;
        }
        /// <summary>
        /// 点描画
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="posArr">指定座標</param>
        public Bitmap drawDot(Color clr, Point[] posArr, Bitmap bmp)
        {
            // Returns a copy with single pixels set. Unlike drawCurve, a failure here returns null
            // instead of the unchanged copy.
            Bitmap bmpRet = new Bitmap(bmp);

            try
            {
                // A null posArr throws here and ends in the catch, which makes the method return
                // null.
                for (int i = 0; i < posArr.Length; i++)
                {
                    // 範囲外の座標が来た場合は描画は行わない
                    if (posArr[i].X >= 0 && posArr[i].Y >= 0 &&
                        posArr[i].X < (int)m_ulBackWidth && posArr[i].Y < (int)m_ulBackHeight)
                    {
                        // Points outside the background are skipped. With a 640 by 480 background,
                        // (640, 0) and (-1, 5) are ignored, while (639, 479) is set.
                        bmpRet.SetPixel(posArr[i].X, posArr[i].Y, clr);
                    }
                }
            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;

                if (bmpRet != null)
                {
                    // The partly drawn copy is discarded and null is returned.
                    bmpRet.Dispose();
                    bmpRet = null;
                }
            }
            finally
            {
                // 後始末
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                GC.Collect();
            }
            return bmpRet;
        }


        /// <summary>
        /// 指定座標に色を置く
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="posArr">指定座標</param>
        /// <param name="iLayerNo">レイヤ番号</param>
        /// <param name="bDecision">確定描画フラグ</param>
        /// <param name="bErase">消しゴムフラグ</param>
        public void drawPoint(Color clr, Point[] posArr, int iLayerNo, bool bDecision, bool bErase)
        {
            // Draws a freehand stroke through posArr, either onto a layer (committed) or into a
            // fresh scratch bitmap (in progress).
            Bitmap bmp = null;
            Color clrDraw = Color.Empty;

            try
            {
                // 確定なら指定レイヤ
                if (bDecision == true)
                {
                    // Committed drawing starts from a copy of the layer, so the stroke adds to
                    // what is already there. Layer 0 leaves bmp null, and the stroke then fails
                    // into the catch.
                    switch (iLayerNo)
                    {
                        case 0:     // 処理なし
                            break;
                        case 1:     // 第１レイヤ
                            bmp = new Bitmap(m_bmpMainLayer1);
                            break;
                        case 2:     // 第２レイヤ
                            bmp = new Bitmap(m_bmpMainLayer2);
                            break;
                    }
                }
                else
                {
                    // 作業レイヤ利用時
                    if (m_bmpMainDraw != null)
                    {
                        // 既存のレイヤを破棄しておく
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                    // 透過色で新規にビットマップを作っておく
                    bmp = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
                }

                //描画に使う色
                if (bErase == true)
                {
                    // Erasing draws COLOR_ERASE, which MakeTransparent below turns into
                    // transparent pixels.
                    clrDraw = COLOR_ERASE;
                }
                else
                {
                    // In-progress strokes use alpha 250 of 255, slightly translucent. Committed
                    // strokes use the colour as given.
                    if (bDecision == true)
                    {
                        // 確定の場合は透過の必要が無い
                        clrDraw = clr;
                    }
                    else
                    {
                        // 未確定の場合は透かしを入れる
                        clrDraw = Color.FromArgb(250, clr);
                    }
                }

                // ただの点描画
                if (posArr.Length > 1)
                {
                    // 描画オブジェクトを作る
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        Pen pen = new Pen(clrDraw, 1);
                        // Draws the Length - 1 segments joining consecutive points; for example, 4
                        // points give segments 0-1, 1-2 and 2-3. The lock lets only one thread use
                        // g at a time, so the segments are drawn one after another in no fixed
                        // order. A single point is set with SetPixel instead and must lie inside
                        // the bitmap.
                        System.Threading.Tasks.Parallel.For(0, posArr.Length - 1, i =>
                        {
                            lock (g) { g.DrawLine(pen, posArr[i], posArr[i + 1]); }
                        }
                        );
                        pen.Dispose();
                        pen = null;
                    }
                }
                else if (posArr.Length == 1)
                {
                    // 単点描画
                    bmp.SetPixel(posArr[0].X, posArr[0].Y, clrDraw);
                }

                // 透過処理
                bmp.MakeTransparent(COLOR_ERASE);

                // An empty posArr draws nothing but still reaches this step. A committed call then
                // replaces the layer with an unchanged copy and clears the scratch bitmap.
                if (bDecision == true)
                {
                    // 確定描画
                    // 第１レイヤに描画
                    if (iLayerNo == 1)
                    {
                        m_bmpMainLayer1.Dispose();
                        m_bmpMainLayer1 = new Bitmap(bmp);
                    }
                    // 第２レイヤに描画
                    else if (iLayerNo == 2)
                    {
                        m_bmpMainLayer2.Dispose();
                        m_bmpMainLayer2 = new Bitmap(bmp);
                    }
                    // 作業用は破棄
                    if (m_bmpMainDraw != null)
                    {
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                }
                else
                {
                    // 途中経過描画
                    m_bmpMainDraw = new Bitmap(bmp);
                }

            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (bmp != null)
                {
                    // 途中経過の書き込みを実行する場合は呼び出し元で破棄する
                    if (bDecision == false)
                    {
                        // Disposed only in the in-progress branch, once its copy has become the
                        // scratch bitmap.
                        bmp.Dispose();
                    }
                    bmp = null;
                }

                GC.Collect();
            }
        }
        /// <summary>
        /// Bitmap-based version of drawPoint with the same colour and segment rules, drawn onto a
        /// copy of bmp that is returned. No erase transparency is applied, so COLOR_ERASE pixels
        /// stay magenta in the result.
        /// </summary>
        public Bitmap drawPoint(Color clr, Point[] posArr, bool bDecision, bool bErase, Bitmap bmp)
        {
            // A null bmp throws here, before the try.
            Bitmap bmpRet = new Bitmap(bmp);
            Color clrDraw = Color.Empty;

            try
            {
                //描画に使う色
                if (bErase == true)
                {
                    clrDraw = COLOR_ERASE;
                }
                else
                {
                    if (bDecision == true)
                    {
                        // 確定の場合は透過の必要が無い
                        clrDraw = clr;
                    }
                    else
                    {
                        // 未確定の場合は透かしを入れる
                        clrDraw = Color.FromArgb(250, clr);
                    }
                }

                // ただの点描画
                if (posArr.Length > 1)
                {
                    // 描画オブジェクトを作る
                    using (Graphics g = Graphics.FromImage(bmpRet))
                    {
                        Pen pen = new Pen(clrDraw, 1);
                        // The same locked parallel segment loop as the layer version.
                        System.Threading.Tasks.Parallel.For(0, posArr.Length - 1, i =>
                        {
                            lock (g) { g.DrawLine(pen, posArr[i], posArr[i + 1]); }
                        }
                        );
                        pen.Dispose();
                        pen = null;
                    }
                }
                else if (posArr.Length == 1)
                {
                    // 単点描画
                    bmpRet.SetPixel(posArr[0].X, posArr[0].Y, clrDraw);
                }


            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (bmp != null)
                {
                    // 途中経過の書き込みを実行する場合は呼び出し元で破棄する
                    if (bDecision == false)
                    {
                        // The input is disposed only for in-progress calls. For committed calls it
                        // stays valid and belongs to the caller.
                        bmp.Dispose();
                    }
                    bmp = null;
                }

                GC.Collect();
            }
            return bmpRet;
        }


        /// <summary>
        /// 線分描画
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="pos1">指定座標⓵</param>
        /// <param name="pos2">指定座標②</param>
        /// <param name="iLayerNo">レイヤ番号</param>
        /// <param name="bDecision">確定描画フラグ</param>
        /// <param name="bErase">消しゴムフラグ</param>
        public void drawLine(Color clr, Point pos1, Point pos2, int iLayerNo, bool bDecision, bool bErase)
        {
            // Draws a one-pixel straight line between two points, with the same layer, colour and
            // erase rules as drawPoint.
            Pen pen = null;
            Bitmap bmp = null;
            Color clrDraw = Color.Empty;

            try
            {
                // 確定なら指定レイヤ
                if (bDecision == true)
                {
                    switch (iLayerNo)
                    {
                        case 0:     // 処理なし
                            break;
                        case 1:     // 第１レイヤ
                            bmp = new Bitmap(m_bmpMainLayer1);
                            break;
                        case 2:     // 第２レイヤ
                            bmp = new Bitmap(m_bmpMainLayer2);
                            break;
                    }
                }
                else
                {
                    // 作業レイヤ利用時
                    if (m_bmpMainDraw != null)
                    {
                        // 既存のレイヤを破棄しておく
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                    // 透過色で新規にビットマップを作っておく
                    bmp = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
                }

                //描画に使う色
                if (bErase == true)
                {
                    clrDraw = COLOR_ERASE;
                }
                else
                {
                    if (bDecision == true)
                    {
                        // 確定の場合は透過の必要が無い
                        clrDraw = clr;
                    }
                    else
                    {
                        // 未確定の場合は透かしを入れる
                        clrDraw = Color.FromArgb(250, clr);
                    }
                }

                // Equal endpoints set a single pixel instead of drawing a line. That pixel must
                // lie inside the bitmap, or SetPixel throws into the catch.
                if (pos1.Equals(pos2) == false)
                {
                    // 二点が別の位置にあるなら線を引く
                    // ペンを作る
                    pen = new Pen(clrDraw, 1);
                    // 描画オブジェクトを作る
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // 線の書き込み（直線）
                        g.DrawLine(pen, pos1, pos2);
                    }
                }
                else
                {
                    // 二点が一致したので、点を打つ
                    bmp.SetPixel(pos1.X, pos1.Y, clrDraw);
                }

                // 透過処理
                bmp.MakeTransparent(COLOR_ERASE);

                // The same commit or preview step as the other layer-number draw methods.
                if (bDecision == true)
                {
                    // 確定描画
                    // 第１レイヤに描画
                    if (iLayerNo == 1)
                    {
                        m_bmpMainLayer1.Dispose();
                        m_bmpMainLayer1 = new Bitmap(bmp);
                    }
                    // 第２レイヤに描画
                    else if (iLayerNo == 2)
                    {
                        m_bmpMainLayer2.Dispose();
                        m_bmpMainLayer2 = new Bitmap(bmp);
                    }
                    // 作業用は破棄
                    if (m_bmpMainDraw != null)
                    {
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                }
                else
                {
                    // 途中経過描画
                    m_bmpMainDraw = new Bitmap(bmp);
                }

            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (pen != null)
                {
                    // The pen exists only when a line was drawn; the null check covers the
                    // single-pixel case.
                    pen.Dispose();
                    pen = null;
                }
                if (bmp != null)
                {
                    // 途中経過の書き込みを実行する場合は呼び出し元で破棄する
                    if (bDecision == false)
                    {
                        bmp.Dispose();
                    }
                    bmp = null;
                }

                GC.Collect();
            }
        }
        /// <summary>
        /// Bitmap-based drawLine: draws on a copy of bmp and returns it, without the erase
        /// transparency step.
        /// </summary>
        public Bitmap drawLine(Color clr, Point pos1, Point pos2, bool bDecision, bool bErase, Bitmap bmp)
        {
            Pen pen = null;
            Bitmap bmpRet = new Bitmap(bmp);
            Color clrDraw = Color.Empty;

            try
            {
                //描画に使う色
                if (bErase == true)
                {
                    clrDraw = COLOR_ERASE;
                }
                else
                {
                    if (bDecision == true)
                    {
                        // 確定の場合は透過の必要が無い
                        clrDraw = clr;
                    }
                    else
                    {
                        // 未確定の場合は透かしを入れる
                        clrDraw = Color.FromArgb(250, clr);
                    }
                }

                // Point.Equals compares both coordinates, so only identical points take the
                // single-pixel path.
                if (pos1.Equals(pos2) == false)
                {
                    // 二点が別の位置にあるなら線を引く
                    // ペンを作る
                    pen = new Pen(clrDraw, 1);
                    // 描画オブジェクトを作る
                    using (Graphics g = Graphics.FromImage(bmpRet))
                    {
                        // 線の書き込み（直線）
                        g.DrawLine(pen, pos1, pos2);
                    }
                }
                else
                {
                    // 二点が一致したので、点を打つ
                    bmpRet.SetPixel(pos1.X, pos1.Y, clrDraw);
                }
            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
                if (bmp != null)
                {
                    // 途中経過の書き込みを実行する場合は呼び出し元で破棄する
                    if (bDecision == false)
                    {
                        // As in drawPoint's overload, the input is disposed only for in-progress
                        // calls.
                        bmp.Dispose();
                    }
                    bmp = null;
                }

                GC.Collect();
            }
            return bmpRet;
        }

        /// <summary>
        /// 円枠線描画
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="pos1">始点座標</param>
        /// <param name="pos2">終点座標</param>
        /// <param name="iPenWidth">ペンの太さ</param>
        /// <param name="bReversal">範囲選択の反転描画</param>
        /// <param name="iPattarn">線描画タイプ</param>
        /// <param name="iLayerNo">レイヤ番号</param>
        /// <param name="bDecision">確定描画フラグ</param>
        /// <param name="bErase">消しゴムフラグ</param>
        public void drawCircleFrame(Color clr, Point pos1, Point pos2, int iPenWidth, bool bReversal, int iPattarn, int iLayerNo, bool bDecision, bool bErase)
        {
            // Fills an ellipse, or everything outside it when bReversal is set, then outlines it.
            // While in progress it also draws the bounding box and corner handles.
            Bitmap bmp = null;
            Pen pen = null;
            SolidBrush brSolid = null;
            GraphicsPath path = null;
            Color clrDraw = Color.Empty;

            try
            {
                // 確定なら指定レイヤ
                if (bDecision == true)
                {
                    switch (iLayerNo)
                    {
                        case 0:     // 処理なし
                            break;
                        case 1:     // 第１レイヤ
                            bmp = new Bitmap(m_bmpMainLayer1);
                            break;
                        case 2:     // 第２レイヤ
                            bmp = new Bitmap(m_bmpMainLayer2);
                            break;
                    }
                }
                else
                {
                    // 作業レイヤ利用時
                    if (m_bmpMainDraw != null)
                    {
                        // 既存のレイヤを破棄しておく
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                    // 透過色で新規にビットマップを作っておく
                    bmp = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
                }

                //描画に使う色
                if (bErase == true)
                {
                    // Committed and in-progress fills both use the full colour. Only the
                    // in-progress outline gets alpha 250.
                    clrDraw = COLOR_ERASE;
                }
                else
                {
                    clrDraw = clr;
                }

                // 描画オブジェクトを作る
                if (pos1 != pos2)
                {
                    // Equal corners skip all drawing, but the step after this block still commits
                    // or stores the bitmap.
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // 範囲選択の反転描画が有効なら楕円を中抜きする
                        path = new GraphicsPath();
                        brSolid = new SolidBrush(clrDraw);

                        // With bReversal, the whole-image rectangle is added before the ellipse.
                        // The default alternate fill mode then fills the rectangle and leaves the
                        // ellipse empty, which inverts the selection.
                        if (bReversal == true)
                        {
                            Rectangle rectImg = new Rectangle(0, 0, bmp.Width, bmp.Height);
                            path.AddRectangle(rectImg);
                        }
                        // The ellipse's box runs from pos1 to pos2, with size pos2 minus pos1 on
                        // each axis.
                        path.AddEllipse(pos1.X, pos1.Y, pos2.X - pos1.X, pos2.Y - pos1.Y);

                        // One fill covers the rectangle and the ellipse together, so the alternate
                        // rule can cut the ellipse out.
                        g.FillPath(brSolid, path);

                        // 確定描画の場合は枠を残して居なければ、枠を残して描画
                        if (bDecision == true)
                        {
                            // ペンを作る
                            pen = new Pen(clrDraw, 1);
                            // 図形の書き込み（楕円）
                            g.DrawEllipse(pen, pos1.X, pos1.Y, pos2.X - pos1.X, pos2.Y - pos1.Y);
                        }
                        else
                        {
                            // 描画中の場合だけここで処理する
                            // サブフレームサイズを明示する

                            // 半透明になるのは透過色を使いたいから
                            // 楕円の描画
                            double dWidth = Math.Abs(pos2.X - pos1.X);
                            // Width and height are absolute, and the corner takes the smaller
                            // coordinate on each axis, so the box is the same whichever way the
                            // drag went. Example: pos1 (50, 40) and pos2 (10, 70) give corner (10,
                            // 40) and size 40 by 30.
                            double dHeight = Math.Abs(pos2.Y - pos1.Y);
                            int iPosX = pos1.X;
                            if (pos1.X > pos2.X)
                            {
                                iPosX = pos2.X;
                            }
                            int iPosY = pos1.Y;
                            if (pos1.Y > pos2.Y)
                            {
                                iPosY = pos2.Y;
                            }

                            // 半透明の線描画
                            clrDraw = Color.FromArgb(250, clrDraw);
                            // ペンを作る
                            pen = new Pen(clrDraw, 1);
                            // 図形の書き込み（楕円）
                            g.DrawEllipse(pen, pos1.X, pos1.Y, pos2.X - pos1.X, pos2.Y - pos1.Y);

                            // The first pen is released before the variable is reused, so only the
                            // frame pen is left for finally.
                            pen.Dispose();
                            pen = null;

                            // サブフレーム描画用の線色
                            pen = new Pen(COLOR_FRAME, 1);
                            // 長方形のバウンディングボックスを半透明色で描画
                            g.DrawRectangle(pen, iPosX, iPosY, (int)dWidth, (int)dHeight);

                            // サブフレーム範囲描画
                            int iPosStX = 0;
                            int iPosStY = 0;
                            int iWidthSub = 0;
                            int iHeightSub = 0;
                            // 左上
                            getSubFrameCoodinate(iPosX, iPosY, ref iPosStX, ref iPosStY, ref iWidthSub, ref iHeightSub);
                            // Each handle is a 6 by 6 square centred on a corner of the bounding
                            // box. For example, a box corner at (10, 40) gives a square starting
                            // at (7, 37).
                            g.DrawRectangle(pen, iPosStX, iPosStY, iWidthSub, iHeightSub);
                            // 左下
                            getSubFrameCoodinate(iPosX, iPosY + (int)dHeight, ref iPosStX, ref iPosStY, ref iWidthSub, ref iHeightSub);
                            g.DrawRectangle(pen, iPosStX, iPosStY, iWidthSub, iHeightSub);
                            // 右上
                            getSubFrameCoodinate(iPosX + (int)dWidth, iPosY, ref iPosStX, ref iPosStY, ref iWidthSub, ref iHeightSub);
                            g.DrawRectangle(pen, iPosStX, iPosStY, iWidthSub, iHeightSub);
                            // 右下
                            getSubFrameCoodinate(iPosX + (int)dWidth, iPosY + (int)dHeight, ref iPosStX, ref iPosStY, ref iWidthSub, ref iHeightSub);
                            // The right and bottom corners add the truncated width and height to
                            // the top-left corner.
                            g.DrawRectangle(pen, iPosStX, iPosStY, iWidthSub, iHeightSub);
                        }
                    }
                }

                // 透過処理
                bmp.MakeTransparent(COLOR_ERASE);

                // Committed results replace the layer and clear the scratch bitmap. In-progress
                // results become the scratch bitmap.
                if (bDecision == true)
                {
                    // 確定描画
                    // 第１レイヤに描画
                    if (iLayerNo == 1)
                    {
                        m_bmpMainLayer1.Dispose();
                        m_bmpMainLayer1 = new Bitmap(bmp);
                    }
                    // 第２レイヤに描画
                    else if (iLayerNo == 2)
                    {
                        m_bmpMainLayer2.Dispose();
                        m_bmpMainLayer2 = new Bitmap(bmp);
                    }
                    // 作業用は破棄
                    if (m_bmpMainDraw != null)
                    {
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                }
                else
                {
                    // 途中経過描画
                    m_bmpMainDraw = new Bitmap(bmp);
                }

            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
                if (brSolid != null)
                {
                    brSolid.Dispose();
                    brSolid = null;
                }
                if (bmp != null)
                {
                    // Here bmp is disposed in both modes once its copy has been stored, unlike in
                    // the point and line methods.
                    bmp.Dispose();
                    bmp = null;
                }
                if (path != null)
                {
                    path.Dispose();
                    path = null;
                }

                GC.Collect();
            }

        }
        /// <summary>
        /// Bitmap-based drawCircleFrame: the same fill, outline and handle drawing on a copy of
        /// bmp, which is returned. The input is disposed in finally.
        /// </summary>
        public Bitmap drawCircleFrame(Color clr, Point pos1, Point pos2, int iPenWidth, bool bReversal, int iPattarn, bool bDecision, bool bErase, Bitmap bmp)
        {
            Bitmap bmpRet = new Bitmap(bmp);
            Pen pen = null;
            SolidBrush brSolid = null;
            GraphicsPath path = null;
            Color clrDraw = Color.Empty;

            try
            {
                //描画に使う色
                if (bErase == true)
                {
                    clrDraw = COLOR_ERASE;
                }
                else
                {
                    clrDraw = clr;
                }

                // 描画オブジェクトを作る
                if (pos1 != pos2)
                {
                    // Equal corners return an unchanged copy.
                    using (Graphics g = Graphics.FromImage(bmpRet))
                    {
                        // 範囲選択の反転描画が有効なら楕円を中抜きする
                        path = new GraphicsPath();
                        brSolid = new SolidBrush(clrDraw);

                        // The reversal rectangle covers the whole returned bitmap, so the inverted
                        // fill spans its full size.
                        if (bReversal == true)
                        {
                            Rectangle rectImg = new Rectangle(0, 0, bmpRet.Width, bmpRet.Height);
                            path.AddRectangle(rectImg);
                        }
                        path.AddEllipse(pos1.X, pos1.Y, pos2.X - pos1.X, pos2.Y - pos1.Y);

                        // Uses the same alternate-rule fill as the layer version.
                        g.FillPath(brSolid, path);

                        // 確定描画の場合は枠を残して居なければ、枠を残して描画
                        if (bDecision == true)
                        {
                            // ペンを作る
                            pen = new Pen(clrDraw, 1);
                            // 図形の書き込み（楕円）
                            g.DrawEllipse(pen, pos1.X, pos1.Y, pos2.X - pos1.X, pos2.Y - pos1.Y);
                        }
                        else
                        {

                            // 描画中の場合だけここで処理する
                            // サブフレームサイズを明示する

                            // 半透明になるのは透過色を使いたいから
                            // 楕円の描画
                            double dWidth = Math.Abs(pos2.X - pos1.X);
                            // Bounding box and handles for the preview, computed as in the layer
                            // version.
                            double dHeight = Math.Abs(pos2.Y - pos1.Y);
                            int iPosX = pos1.X;
                            if (pos1.X > pos2.X)
                            {
                                iPosX = pos2.X;
                            }
                            int iPosY = pos1.Y;
                            if (pos1.Y > pos2.Y)
                            {
                                iPosY = pos2.Y;
                            }

                            // 半透明の線描画
                            clrDraw = Color.FromArgb(250, clrDraw);
                            // ペンを作る
                            pen = new Pen(clrDraw, 1);
                            // 図形の書き込み（楕円）
                            g.DrawEllipse(pen, pos1.X, pos1.Y, pos2.X - pos1.X, pos2.Y - pos1.Y);

                            pen.Dispose();
                            pen = null;

                            // サブフレーム描画用の線色
                            pen = new Pen(COLOR_FRAME, 1);
                            // 長方形のバウンディングボックスを半透明色で描画
                            g.DrawRectangle(pen, iPosX, iPosY, (int)dWidth, (int)dHeight);

                            // サブフレーム範囲描画
                            int iPosStX = 0;
                            int iPosStY = 0;
                            int iWidthSub = 0;
                            int iHeightSub = 0;
                            // 左上
                            getSubFrameCoodinate(iPosX, iPosY, ref iPosStX, ref iPosStY, ref iWidthSub, ref iHeightSub);
                            // Handle positions are clamped by chkFrameCoodinate against the
                            // background size, not the size of bmp.
                            g.DrawRectangle(pen, iPosStX, iPosStY, iWidthSub, iHeightSub);
                            // 左下
                            getSubFrameCoodinate(iPosX, iPosY + (int)dHeight, ref iPosStX, ref iPosStY, ref iWidthSub, ref iHeightSub);
                            g.DrawRectangle(pen, iPosStX, iPosStY, iWidthSub, iHeightSub);
                            // 右上
                            getSubFrameCoodinate(iPosX + (int)dWidth, iPosY, ref iPosStX, ref iPosStY, ref iWidthSub, ref iHeightSub);
                            g.DrawRectangle(pen, iPosStX, iPosStY, iWidthSub, iHeightSub);
                            // 右下
                            getSubFrameCoodinate(iPosX + (int)dWidth, iPosY + (int)dHeight, ref iPosStX, ref iPosStY, ref iWidthSub, ref iHeightSub);
                            g.DrawRectangle(pen, iPosStX, iPosStY, iWidthSub, iHeightSub);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
                if (brSolid != null)
                {
                    brSolid.Dispose();
                    brSolid = null;
                }
                if (bmp != null)
                {
                    // The input is disposed in every mode.
                    bmp.Dispose();
                    bmp = null;
                }
                if (path != null)
                {
                    path.Dispose();
                    path = null;
                }

                GC.Collect();
            }
            return bmpRet;
        }

        /// <summary>
        /// サブフレーム描画を行うための座標などを取得する
        /// </summary>
        /// <param name="iCenterX">指定座標の中心X</param>
        /// <param name="iCenterY">指定座標の中心Y</param>
        /// <param name="retTopLeftX">表示の始点X座標</param>
        /// <param name="retTopLeftY">表示の始点Y座標</param>
        /// <param name="retWidth">表示の横幅</param>
        /// <param name="retHeight">表示の縦幅</param>
        private void getSubFrameCoodinate(int iCenterX, int iCenterY, ref int retTopLeftX, ref int retTopLeftY, ref int retWidth, ref int retHeight)
        {
            // Example: corner (10, 20) gives top-left (7, 17) and a 6 by 6 rectangle whose outline
            // spans 7 to 13 and 17 to 23.
            retTopLeftX = iCenterX - PIXEL_FRAME_CENTER;
            retTopLeftY = iCenterY - PIXEL_FRAME_CENTER;

            // The size is fixed and only the position is clamped below. A handle near the right or
            // bottom edge can therefore extend past the bitmap, where GDI+ clips it.
            retWidth = SUB_FRAME;
            retHeight = SUB_FRAME;

            // 書き込み範囲を座標オーバーしているならマスクをかける
            retTopLeftX = chkFrameCoodinate(retTopLeftX, true);
            // Clamping keeps the top-left corner inside the background. For example, corner (1, 0)
            // gives (-2, -3), which is clamped to (0, 0).
            retTopLeftY = chkFrameCoodinate(retTopLeftY, false);
            return;
        }
        /// <summary>
        /// サブフレーム描画を行うための補正処理
        /// </summary>
        /// <param name="iPosition">描画位置</param>
        /// <param name="bHorizontal">水平ならtrue</param>
        /// <returns></returns>
        private int chkFrameCoodinate(int iPosition, bool bHorizontal)
        {
            int iRet = iPosition;
            // Negative positions become 0.
            if (iRet < 0)
            {
                iRet = 0;
            }

            // The upper limit is the last pixel index on the matching axis. With a 640 pixel wide
            // background, 700 becomes 639.
            if (bHorizontal == true)
            {
                // 横軸の判定
                if (iRet > (int)m_ulBackWidth - 1)
                {
                    iRet = (int)m_ulBackWidth - 1;
                }
            }
            else
            {
                // 縦軸の判定
                if (iRet > (int)m_ulBackHeight - 1)
                {
                    iRet = (int)m_ulBackHeight - 1;
                }
            }
            return iRet;
        }

        /// <summary>
        /// 四角枠線描画
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="pos1">始点座標</param>
        /// <param name="pos2">終点座標</param>
        /// <param name="bReversal">範囲選択の反転描画</param>
        /// <param name="iPattarn">線描画タイプ</param>
        /// <param name="iLayerNo">レイヤ番号</param>
        /// <param name="bDecision">確定描画フラグ</param>
        /// <param name="bErase">消しゴムフラグ</param>
        public void drawSquare(Color clr, Point pos1, Point pos2, bool bReversal, int iPattarn, int iLayerNo, bool bDecision, bool bErase)
        {
            // Fills a rectangle, or everything outside it when bReversal is set, then outlines it.
            // The outline is translucent while in progress.
            Bitmap bmp = null;
            Pen pen = null;
            SolidBrush brSolid = null;
            GraphicsPath path = null;
            Color clrDraw = Color.Empty;

            try
            {
                // 確定なら指定レイヤ
                if (bDecision == true)
                {
                    switch (iLayerNo)
                    {
                        case 0:     // 処理なし
                            break;
                        case 1:     // 第１レイヤ
                            bmp = new Bitmap(m_bmpMainLayer1);
                            break;
                        case 2:     // 第２レイヤ
                            bmp = new Bitmap(m_bmpMainLayer2);
                            break;
                    }
                }
                else
                {
                    // 作業レイヤ利用時
                    if (m_bmpMainDraw != null)
                    {
                        // 既存のレイヤを破棄しておく
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                    // 透過色で新規にビットマップを作っておく
                    bmp = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
                }

                //描画に使う色
                if (bErase == true)
                {
                    // Erase mode paints COLOR_ERASE for both fill and outline, and that colour is
                    // cleared to transparency before storing.
                    clrDraw = COLOR_ERASE;
                }
                else
                {
                    clrDraw = clr;
                }

                // 描画オブジェクトを作る
                if (pos1.Equals(pos2) != true)
                {
                    // The rectangle is normalised from the two corners so it can be dragged in any
                    // direction. Example: pos1 (50, 40) and pos2 (10, 70) give (10, 40) with size
                    // 40 by 30.
                    double dWidth = Math.Abs(pos2.X - pos1.X);
                    double dHeight = Math.Abs(pos2.Y - pos1.Y);
                    int iPosX = pos1.X;
                    if (pos1.X > pos2.X)
                    {
                        iPosX = pos2.X;
                    }
                    int iPosY = pos1.Y;
                    if (pos1.Y > pos2.Y)
                    {
                        iPosY = pos2.Y;
                    }

                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // 範囲選択の反転描画が有効なら四角形を中抜きする
                        path = new GraphicsPath();
                        brSolid = new SolidBrush(clrDraw);

                        // With bReversal, the default alternate fill mode fills the whole image
                        // except the rectangle.
                        if (bReversal == true)
                        {
                            Rectangle rectImg = new Rectangle(0, 0, bmp.Width, bmp.Height);
                            path.AddRectangle(rectImg);
                        }

                        // 長方形を追加
                        Rectangle rect = new Rectangle(iPosX, iPosY, (int)dWidth, (int)dHeight);
                        path.AddRectangle(rect);
                        // The DrawRectangle call below covers width + 1 by height + 1 pixels, one
                        // row and one column beyond the fill, so the outline closes the right and
                        // bottom edges.
                        g.FillPath(brSolid, path);

                        // Committed outlines are opaque; in-progress outlines use alpha 250.
                        if (bDecision == true)
                        {
                            // ペンを作る
                            pen = new Pen(clrDraw, 1);
                        }
                        else
                        {
                            // 半透明の線描画
                            pen = new Pen(Color.FromArgb(250, clrDraw), 1);
                        }
                        // 図形の書き込み（長方形）
                        g.DrawRectangle(pen, iPosX, iPosY, (int)dWidth, (int)dHeight);
                    }
                }
                else
                {
                    // 二点が一致したので、点を打つ
                    bmp.SetPixel(pos1.X, pos1.Y, clr);
                }

                // 透過処理
                bmp.MakeTransparent(COLOR_ERASE);

                // The same commit or preview step as the other layer-number draw methods.
                if (bDecision == true)
                {
                    // 確定描画
                    // 第１レイヤに描画
                    if (iLayerNo == 1)
                    {
                        m_bmpMainLayer1.Dispose();
                        m_bmpMainLayer1 = new Bitmap(bmp);
                    }
                    // 第２レイヤに描画
                    else if (iLayerNo == 2)
                    {
                        m_bmpMainLayer2.Dispose();
                        m_bmpMainLayer2 = new Bitmap(bmp);
                    }
                    // 作業用は破棄
                    if (m_bmpMainDraw != null)
                    {
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                }
                else
                {
                    // 途中経過描画
                    m_bmpMainDraw = new Bitmap(bmp);
                }

            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
                if (brSolid != null)
                {
                    brSolid.Dispose();
                    brSolid = null;
                }
                if (bmp != null)
                {
                    // Disposed in both modes after its copy has been stored.
                    bmp.Dispose();
                    bmp = null;
                }
                if (path != null)
                {
                    path.Dispose();
                    path = null;
                }

                GC.Collect();
            }

        }
        /// <summary>
        /// Bitmap-based drawSquare: the same fill and outline on a copy of bmp, which is returned.
        /// The input is disposed in finally.
        /// </summary>
        public Bitmap drawSquare(Color clr, Point pos1, Point pos2, bool bReversal, int iPattarn, bool bDecision, bool bErase, Bitmap bmp)
        {
            Bitmap bmpRet = new Bitmap(bmp);
            Pen pen = null;
            SolidBrush brSolid = null;
            GraphicsPath path = null;
            Color clrDraw = Color.Empty;

            try
            {
                //描画に使う色
                if (bErase == true)
                {
                    clrDraw = COLOR_ERASE;
                }
                else
                {
                    clrDraw = clr;
                }

                // 描画オブジェクトを作る
                if (pos1.Equals(pos2) != true)
                {
                    // The same corner normalisation as the layer version.
                    double dWidth = Math.Abs(pos2.X - pos1.X);
                    double dHeight = Math.Abs(pos2.Y - pos1.Y);
                    int iPosX = pos1.X;
                    if (pos1.X > pos2.X)
                    {
                        iPosX = pos2.X;
                    }
                    int iPosY = pos1.Y;
                    if (pos1.Y > pos2.Y)
                    {
                        iPosY = pos2.Y;
                    }

                    // 描画オブジェクトを作る
                    using (Graphics g = Graphics.FromImage(bmpRet))
                    {
                        // 範囲選択の反転描画が有効なら四角形を中抜きする
                        path = new GraphicsPath();
                        brSolid = new SolidBrush(clrDraw);

                        if (bReversal == true)
                        {
                            // The reversal rectangle spans the returned bitmap.
                            Rectangle rectImg = new Rectangle(0, 0, bmpRet.Width, bmpRet.Height);
                            path.AddRectangle(rectImg);
                        }

                        // 長方形を追加
                        Rectangle rect = new Rectangle(iPosX, iPosY, (int)dWidth, (int)dHeight);
                        path.AddRectangle(rect);
                        g.FillPath(brSolid, path);

                        // The outline uses alpha 250 while in progress and is opaque when
                        // committed.
                        if (bDecision == true)
                        {
                            // ペンを作る
                            pen = new Pen(clrDraw, 1);
                        }
                        else
                        {
                            // 半透明の線描画
                            pen = new Pen(Color.FromArgb(250, clrDraw), 1);
                        }
                        // 図形の書き込み（長方形）
                        g.DrawRectangle(pen, iPosX, iPosY, (int)dWidth, (int)dHeight);
                    }
                }
                else
                {
                    // 二点が一致したので、点を打つ
                    bmpRet.SetPixel(pos1.X, pos1.Y, clr);
                }

            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
                if (brSolid != null)
                {
                    brSolid.Dispose();
                    brSolid = null;
                }
                if (bmp != null)
                {
                    // The input is disposed in every mode.
                    bmp.Dispose();
                    bmp = null;
                }
                if (path != null)
                {
                    path.Dispose();
                    path = null;
                }

                GC.Collect();
            }
            return bmpRet;
        }


        /// <summary>
        /// 多角形描画
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="arrPolygon">指定座標</param>
        /// <param name="bReversal">範囲選択の反転描画</param>
        /// <param name="iPattarn">線描画タイプ</param>
        /// <param name="iLayerNo">レイヤ番号</param>
        /// <param name="bDecision">確定描画フラグ</param>
        /// <param name="bErase">消しゴムフラグ</param>
        public void drawPolygon(Color clr, Point[] arrPolygon, bool bReversal, int iPattarn, int iLayerNo, bool bDecision, bool bErase)
        {
            // Fills a polygon, or the image around it when bReversal is set, then outlines it.
            // Fewer than three points are plotted as dots.
            Bitmap bmp = null;
            Pen pen = null;
            SolidBrush brSolid = null;
            GraphicsPath path = null;
            Color clrDraw = Color.Empty;

            try
            {
                // 確定なら指定レイヤ
                if (bDecision == true)
                {
                    switch (iLayerNo)
                    {
                        case 0:     // 処理なし
                            break;
                        case 1:     // 第１レイヤ
                            bmp = new Bitmap(m_bmpMainLayer1);
                            break;
                        case 2:     // 第２レイヤ
                            bmp = new Bitmap(m_bmpMainLayer2);
                            break;
                    }
                }
                else
                {
                    // 作業レイヤ利用時
                    if (m_bmpMainDraw != null)
                    {
                        // 既存のレイヤを破棄しておく
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                    // 透過色で新規にビットマップを作っておく
                    bmp = new Bitmap((int)m_ulBackWidth, (int)m_ulBackHeight);
                }

                //描画に使う色
                if (bErase == true)
                {
                    clrDraw = COLOR_ERASE;
                }
                else
                {
                    clrDraw = clr;
                }

                // An empty array draws nothing, but the bitmap is still committed or stored below.
                if (arrPolygon.Length > 0)
                {
                        // point 3 ==> 線
                        // point 2 ==> 点 ポリゴンではない
                        if (arrPolygon.Length >= 3)
                        {
                            // 描画オブジェクトを作る
                            using (Graphics g = Graphics.FromImage(bmp))
                            {
                                // 範囲選択の反転描画が有効なら四角形を中抜きする
                                path = new GraphicsPath(FillMode.Winding);
                                // The path uses winding fill, so every enclosed part of a
                                // self-intersecting polygon is filled instead of alternating.
                                brSolid = new SolidBrush(clrDraw);

                                // Under winding fill, the polygon is left empty inside the
                                // reversal rectangle only when its points run the opposite way
                                // round to the rectangle. Points running the same way fill both
                                // areas.
                                if (bReversal == true)
                                {
                                    Rectangle rectImg = new Rectangle(0, 0, bmp.Width, bmp.Height);
                                    path.AddRectangle(rectImg);
                                }
                                // 多角形を追加
                                path.AddPolygon(arrPolygon);
                                // One fill covers the rectangle and the polygon together.
                                g.FillPath(brSolid, path);

                                if (bDecision == true)
                                {
                                    // ペンを作る
                                    pen = new Pen(clrDraw, 1);
                                }
                                else
                                {
                                    // 半透明の線描画
                                    pen = new Pen(Color.FromArgb(250, clrDraw), 1);
                                }
                                // 図形の書き込み（線）
                                g.DrawPolygon(pen, arrPolygon);
                            }
                        }
                        else
                        {
                            // Fewer than three points cannot form a polygon, so single pixels are
                            // set instead, with alpha 250.
                            int iStart = 0;
                            int iEnd = arrPolygon.Length - 1;
                            System.Threading.Tasks.Parallel.For(iStart, iEnd, i =>
                            {
                                bmp.SetPixel(arrPolygon[i].X, arrPolygon[i].Y, Color.FromArgb(250, clrDraw));
                            }
                            );
                        }
                }
                // 透過処理
                bmp.MakeTransparent(COLOR_ERASE);

                if (bDecision == true)
                {
                    // 確定描画
                    // 第１レイヤに描画
                    if (iLayerNo == 1)
                    {
                        m_bmpMainLayer1.Dispose();
                        m_bmpMainLayer1 = new Bitmap(bmp);
                    }
                    // 第２レイヤに描画
                    else if (iLayerNo == 2)
                    {
                        m_bmpMainLayer2.Dispose();
                        m_bmpMainLayer2 = new Bitmap(bmp);
                    }
                    // 作業用は破棄
                    if (m_bmpMainDraw != null)
                    {
                        m_bmpMainDraw.Dispose();
                        m_bmpMainDraw = null;
                    }
                }
                else
                {
                    // 途中経過描画
                    m_bmpMainDraw = new Bitmap(bmp);
                }

            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
                if (brSolid != null)
                {
                    brSolid.Dispose();
                    brSolid = null;
                }
                if (bmp != null)
                {
                    // Disposed in both modes after its copy has been stored.
                    bmp.Dispose();
                    bmp = null;
                }
                if (path != null)
                {
                    path.Dispose();
                    path = null;
                }

                GC.Collect();
            }

        }
        /// <summary>
        /// Bitmap-based drawPolygon: the same fill rules on a copy of bmp, which is returned. The
        /// input is disposed in finally.
        /// </summary>
        public Bitmap drawPolygon(Color clr, Point[] arrPolygon, bool bReversal, int iPattarn, bool bDecision, bool bErase, Bitmap bmp)
        {
            Bitmap bmpRet = new Bitmap(bmp);
            Pen pen = null;
            SolidBrush brSolid = null;
            GraphicsPath path = null;
            Color clrDraw = Color.Empty;

            try
            {
                //描画に使う色
                if (bErase == true)
                {
                    clrDraw = COLOR_ERASE;
                }
                else
                {
                    clrDraw = clr;
                }

                // An empty array returns an unchanged copy.
                if (arrPolygon.Length > 0)
                {
                    // point 3 ==> 線
                    // point 2 ==> 点 ポリゴンではない
                    if (arrPolygon.Length >= 3)
                    {
                        // 描画オブジェクトを作る
                        using (Graphics g = Graphics.FromImage(bmpRet))
                        {
                            // 範囲選択の反転描画が有効なら四角形を中抜きする
                            path = new GraphicsPath(FillMode.Winding);
                            // Winding fill as in the layer version, so the reversal hole again
                            // depends on the polygon's point order.
                            brSolid = new SolidBrush(clrDraw);

                            if (bReversal == true)
                            {
                                Rectangle rectImg = new Rectangle(0, 0, bmpRet.Width, bmpRet.Height);
                                path.AddRectangle(rectImg);
                            }
                            // 多角形を追加
                            path.AddPolygon(arrPolygon);
                            g.FillPath(brSolid, path);

                            if (bDecision == true)
                            {
                                // ペンを作る
                                pen = new Pen(clrDraw, 1);
                            }
                            else
                            {
                                // 半透明の線描画
                                pen = new Pen(Color.FromArgb(250, clrDraw), 1);
                            }
                            // 図形の書き込み（線）
                            g.DrawPolygon(pen, arrPolygon);
                        }
                    }
                    else
                    {
                        int iStart=0;
                        int iEnd = arrPolygon.Length-1;
                        System.Threading.Tasks.Parallel.For(iStart, iEnd, i =>
                        {
                            bmpRet.SetPixel(arrPolygon[i].X, arrPolygon[i].Y, Color.FromArgb(250, clrDraw));
                        }
                        );
                    }
                }

            }
            catch (Exception ex)
            {
                // 異常終了時
                Console.WriteLine(ex.Message);
                m_sErrMsg = ex.Message;
            }
            finally
            {
                // 後始末
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
                if (brSolid != null)
                {
                    brSolid.Dispose();
                    brSolid = null;
                }
                if (bmp != null)
                {
                    // The input is disposed in every mode.
                    bmp.Dispose();
                    bmp = null;
                }
                if (path != null)
                {
                    path.Dispose();
                    path = null;
                }

                GC.Collect();
            }
            return bmpRet;
        }

        /// <summary>
        /// サムネール用画像を取得する
        /// </summary>
        /// <param name="iWidth"></param>
        /// <param name="iHeight"></param>
        /// <returns></returns>
        public Bitmap getThumbnailOrgBitmap(int iWidth, int iHeight)
        {
            // Stretches the whole background, margin included, to exactly iWidth by iHeight. The
            // aspect ratio is therefore kept only when the size comes from getThumbnailSize.
            Bitmap bmp = new Bitmap(iWidth, iHeight);

            try
            {
                // 背景画像を更新する
                if (m_bmpMainOriginal != null)
                {
                    // 描画オブジェクトを作る
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.DrawImage(m_bmpMainOriginal, 0, 0, iWidth, iHeight);
                    }
                }

            }
            catch (Exception ex)
            {
                // On failure the error is recorded, and the blank or partly drawn bitmap is still
                // returned.
                m_sErrMsg = ex.Message;
                Console.WriteLine(ex.Message ?? "");
            }

            return bmp;
        }

        /// <summary>
        /// サムネールサイズを取得する
        /// </summary>
        /// <param name="iMaxWidth"></param>
        /// <param name="iMaxHeight"></param>
        /// <param name="iRetWidth"></param>
        /// <param name="iRetHeight"></param>
        public void getThumbnailSize(int iMaxWidth, int iMaxHeight, ref int iRetWidth, ref int iRetHeight)
        {
            // Fits the background, not the main region, inside the limits while keeping its aspect
            // ratio.
            iRetWidth = 0;
            iRetHeight = 0;

            double dWScale = 0;
            double dHScale = 0;
            double dScale = 0;
            // The smaller ratio wins, as in setThumbImage. Example: background 1000 by 750 with
            // limits 160 by 160 gives ratios 0.16 and 0.213, so the result is 160 by 120.
            dWScale = (double)iMaxWidth / m_ulBackWidth;
            dHScale = (double)iMaxHeight / m_ulBackHeight;
            dScale = dWScale;
            if (dWScale > dHScale)
            {
                dScale = dHScale;
            }

            // Unlike setThumbImage, this rounds instead of truncating, so the clamps below keep a
            // rounded-up value from exceeding a limit.
            iRetWidth = (int)Math.Round(m_ulBackWidth * dScale);
            iRetHeight = (int)Math.Round(m_ulBackHeight * dScale);
            if (iRetWidth > iMaxWidth)
            {
                iRetWidth = iMaxWidth;
            }
            if (iRetHeight > iMaxHeight)
            {
                iRetHeight = iMaxHeight;
            }
        }

        /// <summary>
        /// サムネール用の描画情報を取得する
        /// </summary>
        /// <param name="iLayerNo">レイヤ番号</param>
        /// <param name="iWidth"></param>
        /// <param name="iHeight"></param>
        /// <returns></returns>
        public Bitmap getThumbnailDrawBitmap(int iLayerNo, int iWidth, int iHeight)
        {
            // Produces a preview of one layer over a checkerboard, so transparent areas stay
            // visible.
            Bitmap bmp = new Bitmap(iWidth, iHeight);
            // 描画用オブジェクトを作る
            using (Graphics g = Graphics.FromImage(bmp))
            {
                try
                {
                    // Squares are 2 by 2 pixels. The loop counts use integer division, so with an
                    // odd size the last row or column stays transparent; for example, width 101
                    // gives 50 squares covering 0 to 99.
                    int iPxSize = 2;
                    for (int y = 0; y < (iHeight / iPxSize); y++)
                    {
                        for (int x = 0; x < (iWidth / iPxSize); x++)
                        {
                            Color clr = Color.Empty;
                            // Colours alternate by the parity of both square indices, giving a
                            // checkerboard: (0, 0) is dark gray, (1, 0) and (0, 1) are dim gray,
                            // and (1, 1) is dark gray.
                            if (x % 2 == 0)
                            {
                                if (y % 2 == 0)
                                {
                                    clr = Color.DarkGray;
                                }
                                else
                                {
                                    clr = Color.DimGray;
                                }
                            }
                            else
                            {
                                if (y % 2 == 0)
                                {
                                    clr = Color.DimGray;
                                }
                                else
                                {
                                    clr = Color.DarkGray;
                                }

                            }
                            // 手動でグリッド線を描画
                            SolidBrush obj = new SolidBrush(clr);
                            // A brush is created and disposed for each square.
                            g.FillRectangle(obj, (x * iPxSize), (y * iPxSize), iPxSize, iPxSize);
                            obj.Dispose();
                            obj = null;
                        }
                    }

                    // 描画レイヤに書き込む
                    switch (iLayerNo)
                    {
                        // The layer is stretched to the requested size over the checkerboard.
                        // Layer 0 or any other number leaves only the checkerboard.
                        case 1:     // 第１レイヤ
                            g.DrawImage(m_bmpMainLayer1, 0, 0, iWidth, iHeight);
                            break;
                        case 2:     // 第２レイヤ
                            g.DrawImage(m_bmpMainLayer2, 0, 0, iWidth, iHeight);
                            break;
                        case 0:     // 現在処理なし
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are recorded, and the bitmap drawn so far is returned.
                    m_sErrMsg = ex.Message;
                    Console.WriteLine(ex.Message ?? "");
                }

            }
            return bmp;
        }

        /// <summary>
        /// マスク画像作成
        /// </summary>
        /// <param name="clr">指定色</param>
        /// <param name="iWidth"></param>
        /// <param name="iHeight"></param>
        /// <param name="arrDraw"></param>
        /// <returns></returns>
        private Bitmap createBmpDraw(Color clr, int iWidth, int iHeight, bool[,] arrDraw)
        {
            // Paints each true mask cell as one pixel of clr on a transparent bitmap of background
            // size.
            Bitmap bmp = new Bitmap(iWidth, iHeight);

            SolidBrush obj = null;
            // 描画用オブジェクトを作る
            using (Graphics g = Graphics.FromImage(bmp))
            {
                try
                {
                    obj = new SolidBrush(clr);

                    // The array is indexed [x, y]: dimension 0 is the width and dimension 1 the
                    // height, matching getMaskData.
                    for (int y = 0; y < arrDraw.GetLength(1); y++)
                    {
                        for (int x = 0; x < arrDraw.GetLength(0); x++)
                        {
                            // Cells are shifted by the margin so mask cell (0, 0) lands on the
                            // main region's top-left pixel. Example: margins 50 and 40 put cell
                            // (0, 0) at pixel (50, 40). Cells that fall past the bitmap are
                            // clipped.
                            if (arrDraw[x, y] == true)
                            {
                                // 余白分の位置計算
                                g.FillRectangle(obj, x + (int)MarginWidth, y + (int)MarginHeight, 1, 1);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_sErrMsg = ex.Message;
                    Console.WriteLine(ex.Message ?? "");
                }
                finally
                {
                    if (obj != null)
                    {
                        // The brush is released whether or not painting failed.
                        obj.Dispose();
                        obj = null;
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// マスクデータの取得
        /// </summary>
        /// <param name="iEnabledLayer">有効レイヤ</param>
        /// <returns>マスク情報</returns>
        public bool[,] getMaskData(int iEnabledLayer)
        {
            // マスク情報
            bool[,] bRetData = new bool[m_ulMainWidth, m_ulMainHeight];
            // The result has one cell per main-region pixel, indexed [x, y] like the array
            // createBmpDraw reads, so a mask can go through a layer and come back with the same
            // layout.
            Bitmap bmp = null;
            // レイヤ描画
            if ((iEnabledLayer & 0x01) > 0)
            {
                // Layer 1 is copied. Where layer 2 is drawn over the copy, its opaque pixels
                // replace layer 1's colour before the test.
                bmp = new Bitmap(m_bmpMainLayer1);

                // Layer 2 is composited onto the copy instead of being tested separately, so one
                // pass reads the combined image.
                if ((iEnabledLayer & 0x02) > 0)
                {
                    // 描画オブジェクトを作る
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // レイヤ情報が増えても１つのレイヤ情報に合成していく
                        g.DrawImage(m_bmpMainLayer2, 0, 0, m_bmpMainLayer2.Width, m_bmpMainLayer2.Height);
                    }
                }
            }
            else if ((iEnabledLayer & 0x02) > 0)
            {
                // レイヤ１が無くて、レイヤ２が描画対象
                bmp = new Bitmap(m_bmpMainLayer2);
            }

            // 取得済みのイメージからマスクをピックアップ
            if (bmp != null)
            {
                // Pixels are read through BitmapPlus between BeginAccess and EndAccess, and the
                // copy bmp is disposed only after EndAccess.
                BitmapPlus bmpPlus = new BitmapPlus(bmp);
                bmpPlus.BeginAccess();
                // 処理高さ
                int iEndY = bRetData.GetLength(1);
                // 処理幅
                int iEndX = bRetData.GetLength(0);

                System.Threading.Tasks.ParallelOptions objPoption = new System.Threading.Tasks.ParallelOptions();
                // Rows are spread over at most four threads. Each iteration writes only its own
                // row y, so no two threads write the same cell.
                objPoption.MaxDegreeOfParallelism = 4;

                System.Threading.Tasks.Parallel.For(0, iEndY, objPoption, y =>
                {
                    // Each cell reads the pixel at the margin offset, mirroring createBmpDraw.
                    for (int x = 0; x < iEndX; x++)
                    {
                        // 対象座標と色から余白と描画倍率を考慮
                        bRetData[x, y] = getMaskDataToBitmap(x + (int)MarginWidth, y + (int)MarginHeight, bmpPlus);
                    }
                }
                );
                bmpPlus.EndAccess();
                bmpPlus = null;
            }

            //後始末
            if (bmp != null)
            {
                bmp.Dispose();
                bmp = null;
            }


            // With neither layer bit set, bmp is null, no pixel is read and every cell stays
            // false.
            return bRetData;
        }

        /// <summary>
        /// マスク情報を取得する計算
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="bmpPlus"></param>
        /// <returns></returns>
        private bool getMaskDataToBitmap(int x, int y, BitmapPlus bmpPlus)
        {
            // A cell is true only when the pixel's full ARGB value equals COLOR_MASK, alpha
            // included. Gold at alpha 255 counts, while a blended, translucent or differently
            // coloured pixel does not.
            bool bRetData = false;
            // 対象座標の色情報を取得
            if (bmpPlus.GetPixel(x, y).ToArgb().Equals(COLOR_MASK.ToArgb()) == true)
            {
                bRetData = true;
            }
            return bRetData;
        }
    }

}

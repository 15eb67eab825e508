/*
 * Turns a detector image into a grayscale display bitmap. The constructor stores a default
 * minimum, maximum, average and brightness, and resetInfo copies them into the live values that
 * callers may then change through the properties. getMyConvertColor maps one cell value to a color
 * from those live values and the reversal flag. Both makeBitmap overloads call it for every
 * unmasked cell, working on rows in parallel and reading the mask and the first loaded image
 * through the shared setup object. The finished image is drawn centered on a larger background
 * bitmap that is handed back through the ref argument, and failures are reported through the
 * return value and ErrMsg.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// Holds the display-range settings for a view. Clone copies the numeric settings but shares
    /// the same setup object.
    /// </summary>
    public class clsImagcsDataDispIntensitye : ICloneable
    {
        /// <summary>
        /// A cell whose value equals this constant exactly is drawn in PILATUS_OVER_COLOR, and that
        /// test runs before every other color rule in getMyConvertColor.
        /// </summary>
        private const long PILATUS_MAX_VAL = 1048576;

        /// <summary>
        /// Source of the mask flags and the image data read by makeBitmap. If it is null or holds
        /// no image at index 0, the exception that follows ends makeBitmap with false and sets
        /// ErrMsg.
        /// </summary>
        private clsSetup CLS_SETUP;

        /// <summary>
        /// デフォルトのMin値
        /// </summary>
        private long m_lDefMinValue;

        /// <summary>
        /// デフォルトのMax値
        /// </summary>
        private long m_lDefMaxValue;

        /// <summary>
        /// デフォルトの平均値
        /// </summary>
        private long m_lDefAveValue;

        /// <summary>
        /// デフォルトの輝度
        /// </summary>
        private double m_dDefBrightScale;

        /// <summary>
        /// 最小値
        /// </summary>
        private long m_lMinValue;

        /// <summary>
        /// 最小値のゲッター、セッター
        /// </summary>
        public long MinValue
        {
            get { return m_lMinValue; }
            // getMyConvertColor raises a negative minimum to 0 in this field, so a negative value
            // set here does not survive the next conversion.
            set { m_lMinValue = value; }
        }

        /// <summary>
        /// 最大値
        /// </summary>
        private long m_lMaxValue;

        /// <summary>
        /// 最大値のゲッター、セッター
        /// </summary>
        public long MaxValue
        {
            get { return m_lMaxValue; }
            set { m_lMaxValue = value; }
        }

        /// <summary>
        /// 平均値
        /// </summary>
        private long m_lAveValue;

        /// <summary>
        /// 平均値のゲッター、セッター
        /// </summary>
        public long AveValue
        {
            // The average splits the range into two halves, each with its own scale. At brightness
            // 100, values from the minimum to the average fill roughly 0 to 127, and values from
            // the average to the maximum fill 127 to 255.
            get { return m_lAveValue; }
            set { m_lAveValue = value; }
        }

        /// <summary>
        /// 輝度
        /// </summary>
        private double m_dBrightScale;

        /// <summary>
        /// 輝度のゲッター、セッター
        /// </summary>
        public double BrightScale
        {
            // This is a percentage that getMyConvertColor divides by 100. 100 gives the plain
            // scale and 200 doubles every level before the clamp to 255. The default of 0 makes
            // every cell below the maximum black, or white when reversed.
            get { return m_dBrightScale; }
            set { m_dBrightScale = value; }
        }

        /// <summary>
        /// Pilatus Over
        /// </summary>
        private Color PILATUS_OVER_COLOR = Color.Yellow;

        /// <summary>
        /// マスク
        /// </summary>
        private Color MASK_COLOR = Color.SpringGreen;

        /// <summary>
        /// 表示色反転
        /// </summary>
        private bool m_bReversal;

        /// <summary>
        /// 表示色反転ゲッター、セッター
        /// </summary>
        public bool Reversal
        {
            // Not part of the defaults, so resetInfo leaves it unchanged.
            get { return m_bReversal; }
            set { m_bReversal = value; }
        }

        /// <summary>
        /// エラー
        /// </summary>
        private string m_sErrMsg = "";
        /// <summary>
        /// エラーゲッター
        /// </summary>
        public string ErrMsg
        {
            // Written only when a makeBitmap call fails. A later success does not clear it, so it
            // may describe an earlier call.
            get { return m_sErrMsg; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="lMinValue">最小値</param>
        /// <param name="lMaxValue">最大値</param>
        /// <param name="lAveValue">平均値</param>
        /// <param name="dBrightScale">輝度</param>
        /// <param name="bReversal">表示色反転</param>
        public clsImagcsDataDispIntensitye(clsSetup cSet, long lMinValue = 0, long lMaxValue = 0,
            long lAveValue = 0, double dBrightScale = 0, bool bReversal = false)
        {
            CLS_SETUP = cSet;

            // The defaults are kept apart from the live values so that resetInfo can restore them
            // after a caller edits MinValue, MaxValue, AveValue or BrightScale.
            m_lDefMinValue = lMinValue;
            m_lDefMaxValue = lMaxValue;
            m_lDefAveValue = lAveValue;
            m_dDefBrightScale = dBrightScale;

            // Must follow the default assignments, because it copies them into the live fields.
            resetInfo();

            m_bReversal = bReversal;
        }

        ~clsImagcsDataDispIntensitye()
        {
            CLS_SETUP = null;
        }

        /// <summary>
        /// MemberwiseClone copies the numbers and flags by value but shares the same setup object,
        /// so a clone reads the same mask and image data.
        /// </summary>
        public clsImagcsDataDispIntensitye Clone()
        {
            return (clsImagcsDataDispIntensitye)MemberwiseClone();
        }
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// 各情報を初期化
        /// </summary>
        public void resetInfo()
        {
            // Restores only the four range values. The reversal flag and ErrMsg keep their current
            // state.
            m_lMinValue = m_lDefMinValue;
            m_lMaxValue = m_lDefMaxValue;
            m_lAveValue = m_lDefAveValue;
            m_dBrightScale = m_dDefBrightScale;
        }

        /// <summary>
        /// 輝度情報をもとに輝度を変換
        /// </summary>
        /// <param name="value">輝度値</param>
        /// <returns>適用後の輝度値</returns>
        public Color getMyConvertColor(double value)
        {
            //R,G,B
            int retR = 0;
            int retG = 0;
            int retB = 0;

            // Example: a brightness of 150 gives a factor of 1.5 on the scaled levels.
            double dBsc = m_dBrightScale / 100;
            // When reversed, the base color for cells without data (negative values) becomes white
            // instead of black.
            if (m_bReversal)
            {
                retR = 255;
                retG = 255;
                retB = 255;
            }

            // The clamp writes to the live field itself, so the change persists after this call
            // and is visible through MinValue.
            if(m_lMinValue < 0)
            {
                m_lMinValue = 0;
            }

            // Each half gets its own span. Example with min 0, ave 100, max 300 and brightness
            // 100: value 200 gives 127.5 × (1 + 100/200) = 191, and value 50 gives 127.5 × 50/100
            // = 63.
            long lMaxMdif = m_lMaxValue - m_lAveValue;
            long lMinMdif = m_lAveValue - m_lMinValue;
            int colorVal;
            // Values at or below the minimum map to 0, and values at or above the maximum map to
            // 255. The brightness factor is not applied to these two ends, so they stay fixed as
            // brightness changes.
            if (value <= m_lMinValue)
            {
                colorVal = 0x00;
            }
            else if (value >= m_lMaxValue)
            {
                colorVal = 0xFF;
            }
            else if (value >= m_lAveValue)
            {
                if(lMaxMdif == 0)
                {
                    colorVal = 0xFF;
                }
                else
                {
                    // Because value is a double the division keeps its fraction, and only the
                    // final cast truncates toward zero.
                    colorVal = (int)(dBsc * 127.5 * (1 + ((value - m_lAveValue) / lMaxMdif)));
                }
            }
            else
            {
                if(lMinMdif == 0)
                {
                    colorVal = 0;
                }
                else
                {
                    // Below the average the scale starts at 0, so at brightness 100 this half
                    // covers 0 up to just under 127.5.
                    colorVal = (int)(dBsc * 127.5 * (0 + ((value - m_lMinValue) / lMinMdif)));
                }
            }

            // Reversal mirrors the level; for example, 191 becomes 64.
            if(m_bReversal)
            {
                colorVal = 255 - colorVal;
            }

            Color retColor;
            // This exact equality test runs before the no-data and clamp tests, so a cell at
            // PILATUS_MAX_VAL is yellow whatever the range settings are.
            if (value == PILATUS_MAX_VAL)
            {//PILATUSOVER
                retColor = PILATUS_OVER_COLOR;
            }
            else if (value < 0)
            {//If not exist the data
                // Negative values mark cells without data. They get the base color chosen above:
                // black normally, or white when reversed.
                retColor = Color.FromArgb(255, retR, retG, retB);
            }
            else if (colorVal > 0xFF)
            {
                // Levels above 255, which brightness above 100 can produce, are clamped to white.
                retR = 255;
                retG = 255;
                retB = 255;
                retColor = Color.FromArgb(255, retR, retG, retB);
            }
            else if (colorVal < 0)
            {
                // Negative levels are clamped to black.
                retR = 0;
                retG = 0;
                retB = 0;
                retColor = Color.FromArgb(255, retR, retG, retB);
            }
            else
            {//Visible
                // Equal R, G and B values give a fully opaque gray at the computed level.
                retR = colorVal;
                retG = colorVal;
                retB = colorVal;
                retColor = Color.FromArgb(255, retR, retG, retB);
            }
            return retColor;
        }

        /// <summary>
        /// 表示用イメージ作成
        /// </summary>
        /// <param name="ulImgWidth">画像幅</param>
        /// <param name="ulImgHeight">画像高さ</param>
        /// <param name="ulBackWidth">背景幅</param>
        /// <param name="ulBackHeight">背景高さ</param>
        ///  <param name="retBmp">画像オブジェクト</param>
        ///  <returns>成否</returns>
        public bool makeBitmap(UInt64 ulImgWidth, UInt64 ulImgHeight, UInt64 ulBackWidth, UInt64 ulBackHeight,
            ref Bitmap retBmp)
        {
            bool bRet = false;
            // The image is first drawn at its own size into this temporary bitmap, which the
            // finally block disposes.
            Bitmap bmpImg = new Bitmap((int)ulImgWidth, (int)ulImgHeight);
            //画像オブジェクトへのアクセスを容易にするクラス
            BitmapPlus bmpPLS = new BitmapPlus(bmpImg);
            Graphics g = null;
            try
            {
                // All SetPixel calls sit between BeginAccess and EndAccess, and bmpImg is drawn
                // onto the background only after EndAccess.
                bmpPLS.BeginAccess();

                //イメージファイルのデータ幅を確認し、イメージに書き込み
                Parallel.For(0, (int)ulImgHeight, y =>
                {
                    // Rows run in parallel, and each row walks its columns in order. Each task
                    // writes only the pixels of its own row, but all tasks read this object's
                    // range fields through getMyConvertColor.
                    for(int x = 0; x < (int)ulImgWidth; x++)
                    {
                        Color colCell = Color.Empty;
                        // A masked cell gets MASK_COLOR, and its image value is not read.
                        bool bCell = CLS_SETUP.getMaskData(x, y);
                        if (bCell)
                        {
                            colCell = MASK_COLOR;
                        }
                        else
                        {
                            // Only the first loaded image is displayed. Its value goes through
                            // getMyConvertColor, so the current range, brightness and reversal
                            // settings decide the gray.
                            double dImagcellData = ((clsImgData)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).getImgData(x, y);
                            colCell = getMyConvertColor(dImagcellData);
                        }
                        bmpPLS.SetPixel(x, y, colCell);
                    }
                });

                bmpPLS.EndAccess();

                //拡張背景画像Rectangle遷移
                double x0 = (ulBackWidth - ulImgWidth) / 2.0;
                // The offsets center the image. A 1000×800 background with an 800×600 image gives
                // x0 = 100 and y0 = 100. Half-pixel offsets are truncated by the int cast.
                double y0 = (ulBackHeight - ulImgHeight) / 2.0;
                Point pImgPitf = new Point((int)x0, (int)y0);

                //拡張背景画像
                retBmp = new Bitmap((int)ulBackWidth, (int)ulBackHeight);

                //拡張背景用Graphics
                g = Graphics.FromImage(retBmp);

                //指定範囲に描画
                g.DrawImage(bmpImg, (int)x0, (int)y0, (int)ulImgWidth, (int)ulImgHeight);

                // Reached only after the background bitmap has been drawn. Any exception above
                // leaves bRet false.
                bRet = true;
            }
            catch (Exception e)
            {
                // On failure the ref bitmap is disposed and set to null, so the caller does not
                // receive a half-drawn image. This catch also calls EndAccess on bmpPLS before
                // recording the message.
                if (retBmp != null)
                {
                    retBmp.Dispose();
                    retBmp = null;
                }
                if (bmpPLS != null)
                {
                    bmpPLS.EndAccess();
                }
                m_sErrMsg = e.Message;
                bRet = false;
            }
            finally
            {
                // The temporary image and the Graphics object are disposed on both paths. Only
                // retBmp outlives the call, and it belongs to the caller.
                if (bmpImg != null)
                {
                    bmpImg.Dispose();
                    bmpImg = null;
                }
                if (g != null)
                {
                    g.Dispose();
                    g = null;
                }
                bmpPLS = null;

                // A full garbage collection runs after every call, whether it succeeds or fails.
                GC.Collect();
            }
            return bRet;
        }

        /// <summary>
        /// 表示用イメージ作成
        /// </summary>
        /// <param name="ulImgWidth">画像幅</param>
        /// <param name="ulImgHeight">画像高さ</param>
        /// <param name="ulBackWidth">背景幅</param>
        /// <param name="ulBackHeight">背景高さ</param>
        /// <param name="clrDesign">デザインの色</param>
        /// <param name="bDesArr">デザインフラグ</param>
        /// <param name="retBmp">画像オブジェクト</param>
        /// <returns>成否</returns>
        public bool makeBitmap(UInt64 ulImgWidth, UInt64 ulImgHeight, UInt64 ulBackWidth, UInt64 ulBackHeight,
            Color clrDesign, bool[,] bDesArr,
            ref Bitmap retBmp)
        {
            bool bRet = false;
            // The flow matches the other overload, except that a design overlay is checked between
            // the mask and the image value.
            Bitmap bmpImg = new Bitmap((int)ulImgWidth, (int)ulImgHeight);
            //画像オブジェクトへのアクセスを容易にするクラス
            BitmapPlus bmpPLS = new BitmapPlus(bmpImg);
            Graphics g = null;
            try
            {
                bmpPLS.BeginAccess();

                //イメージファイルのデータ幅を確認し、イメージに書き込み
                Parallel.For(0, (int)ulImgHeight, y =>
                {
                    for (int x = 0; x < (int)ulImgWidth; x++)
                    {
                        Color colCell = Color.Empty;
                        bool bCell = CLS_SETUP.getMaskData(x, y);
                        if (bCell)
                        {
                            colCell = MASK_COLOR;
                        }
                        else
                        {
                            // Each cell takes the mask color first, then the design color, then
                            // its image value. Passing Color.Empty turns the overlay off without
                            // reading bDesArr. Otherwise bDesArr is indexed [x, y], so its first
                            // dimension must cover the image width and its second the height.
                            if(!clrDesign.Equals(Color.Empty) && bDesArr[x, y])
                            {
                                colCell = clrDesign;
                            }
                            else
                            {
                                double dImagcellData = ((clsImgData)CLS_SETUP.CLS_IMG_OPE.m_ImgData[0]).getImgData(x, y);
                                colCell = getMyConvertColor(dImagcellData);
                            }
                        }
                        bmpPLS.SetPixel(x, y, colCell);
                    }
                });

                bmpPLS.EndAccess();

                //拡張背景画像Rectangle遷移
                double x0 = (ulBackWidth - ulImgWidth) / 2.0;
                // Centering is the same as in the other overload; for example, a 1000-wide
                // background and an 800-wide image give x0 = 100.
                double y0 = (ulBackHeight - ulImgHeight) / 2.0;

                //拡張背景画像
                retBmp = new Bitmap((int)ulBackWidth, (int)ulBackHeight);

                //拡張背景用Graphics
                g = Graphics.FromImage(retBmp);

                //指定範囲に描画
                g.DrawImage(bmpImg, (int)x0, (int)y0, (int)ulImgWidth, (int)ulImgHeight);

                bRet = true;
            }
            catch (Exception e)
            {
                // Disposes and nulls the ref bitmap, and keeps the exception message for ErrMsg.
                if (retBmp != null)
                {
                    retBmp.Dispose();
                    retBmp = null;
                }
                m_sErrMsg = e.Message;
                bRet = false;
            }
            finally
            {
                if (bmpImg != null)
                {
                    bmpImg.Dispose();
                    bmpImg = null;
                }
                if (g != null)
                {
                    g.Dispose();
                    g = null;
                }
                bmpPLS = null;

                GC.Collect();
            }
            return bRet;
        }


    }
}

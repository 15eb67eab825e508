/*
 * Holds one image as a two-dimensional double array indexed [x, y], together with its size, value
 * range, offset, bytes per pixel and the list of files it came from. Pixel access goes through
 * bounds-checked getImgData and setImgData, which read 0 and ignore writes outside the array.
 * adjustStdData corrects every pixel in place using a dark image and a divisor, running rows in
 * parallel, and records any failure in ErrMsg. The array starts null, so createDataArr or the
 * arrData setter must run before pixel access or adjustStdData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;


namespace clsImgAggrPrj
{
    /// <summary>
    /// Subclasses can reach the protected fields and readAllByte; Dispose only drops the reference
    /// to the pixel array.
    /// </summary>
    public class clsImgData : IDisposable
    {
        // Dead Val
        protected const long IMG_DEAD_VAL = -999;

        // configuration of image
        protected UInt64 m_ulWidth;            // 画像ファイルのHeader情報 (横幅
        protected UInt64 m_ulHeight;           // 画像ファイルのHeader情報 (縦幅
        protected UInt64 m_ulSize;             // 画像ファイルのHeader情報 (データ量
        /// <summary>
        /// Within this class only Clone assigns max and min, so they keep whatever subclasses set.
        /// </summary>
        protected double m_dMax;               // 画像ファイルの輝度MAX
        protected double m_dMin;               // 画像ファイルの輝度MIN

        /// <summary>
        /// The first index is x (width) and the second is y (height), matching getImgData and
        /// createDataArr.
        /// </summary>
        protected double[,] m_dDataArr;   // 画像ファイルデータ

        // Header size -1024*n
        protected Int64 m_lOffset;     // 画像Offset
        // 2D pixel have 2 or 4 byte per pixel
        protected int m_iDataByte;     // データビット数

        public string FileName
        {
            // Returns the first file added, and throws ArgumentOutOfRangeException when no file
            // has been added.
            get { return m_arrFileName[0]; }
        }

        public UInt64 Width
        {
            get { return m_ulWidth; }
            // The setters change the stored size only and do not resize the pixel array, yet
            // adjustStdData loops over m_ulWidth and m_ulHeight.
            set { m_ulWidth = value; }
        }
        public UInt64 Height
        {
            get { return m_ulHeight; }
            set { m_ulHeight = value; }
        }
        public UInt64 Size
        {
            get { return m_ulSize; }
            set { m_ulSize = value; }
        }

        public double DataMax
        {
            get { return m_dMax; }
        }
        public double DataMin
        {
            get { return m_dMin; }
        }
        public Int64 Offset
        {
            get { return m_lOffset; }
        }
        public Int32 DataByte
        {
            get { return m_iDataByte; }
        }

        /// <summary>
        /// 画像データの格納 
        /// </summary>
        public double[,] arrData
        {
            get { return m_dDataArr; }
            set
            {
                // Copies into a new array of the same shape, so later edits to the caller's array
                // do not reach this image; Array.Copy walks both arrays in row-major order.
                m_dDataArr = new double[value.GetLength(0), value.GetLength(1)];
                System.Array.Copy(value, m_dDataArr, value.Length);
            }
        }

        // エラーメッセージ
        public string ErrMsg
        {
            get { return m_sErrMsg; }
        }

        /// <summary>
        /// arrDataのNULL判定
        /// </summary>
        /// <returns>arrData判定結果(true:null,false:値あり)</returns>
        public bool isNullDataArr()
        {
            bool bRet = false;
            if (m_dDataArr == null)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// 対象ファイルの取得
        /// </summary>
        public int FileCount
        {
            get { return m_arrFileName.Count; }
        }

        // ********************
        // protected
        // ********************
        protected List<string> m_arrFileName = new List<string>();  // 対象ファイル群
        // エラーメッセージ
        protected string m_sErrMsg = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsImgData()
        {
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        public void Dispose()
        {
            m_dDataArr = null;
        }

        /// <summary>
        /// データクローン 
        /// </summary>
        /// <returns>クローンした自データ</returns>
        public clsImgData Clone()
        {
            clsImgData rc = new clsImgData();

            rc.m_arrFileName = new List<string>(m_arrFileName.ToArray());

            rc.m_ulWidth = m_ulWidth;
            rc.m_ulHeight = m_ulHeight;
            rc.m_ulSize = m_ulSize;
            rc.m_dMax = m_dMax;
            rc.m_dMin = m_dMin;
            rc.m_sErrMsg = m_sErrMsg;
            rc.m_lOffset = m_lOffset;
            rc.m_iDataByte = m_iDataByte;
            rc.m_dDataArr = new double[m_ulWidth, m_ulHeight];
            // Cloning the array gives the copy its own pixel values, and the file list is also a
            // fresh list.
            rc.m_dDataArr = (double[,])m_dDataArr.Clone();

            return rc;
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="x"></param>
        public double getImgData(int x, int y)
        {
            double dRet = 0;
            // Out-of-range coordinates return 0 instead of throwing.
            if (x >= 0 && x < m_dDataArr.GetLength(0) && y >= 0 && y < m_dDataArr.GetLength(1))
            {
                dRet = m_dDataArr[x, y];
            }

            return dRet;
        }

        /// <summary>
        /// データ設定
        /// </summary>
        /// <param name="x"></param>
        public void setImgData(int x, int y, double value)
        {
            // Writes outside the array are silently dropped.
            if (x >= 0 && x < m_dDataArr.GetLength(0) && y >= 0 && y < m_dDataArr.GetLength(1))
            {
                m_dDataArr[x, y] = value;
            }
        }


        public void createDataArr(int width, int height)
        {
            // The new array is zero-filled and replaces any previous data.
            m_dDataArr = new double[width, height];
        }


        /// <summary>
        /// ファイル配列への拡張
        /// </summary>
        /// <param name="sFile"></param>
        public void addFile(string sFile)
        {
            m_arrFileName.Add(sFile);
        }
        public void clearFile()
        {
            m_arrFileName.Clear();
        }
        /// <summary>
        /// ファイルの全バイトを読み込む
        /// </summary>
        /// <param name="sFile"></param>
        protected byte[] readAllByte(string sFile)
        {
            byte[] buffer = null;

            buffer = File.ReadAllBytes(sFile);

            return buffer;
        }

        /// <summary>
        /// 並列処理を行う処理
        /// </summary>
        /// <param name="iIdxY"></param>
        private void setParallelImgData(clsImgData cDark, int iIdxY, double dFactor)
        {
            // The column count comes from m_ulWidth, not from the array, so columns past the array
            // edge read 0 and their writes are dropped.
            for (int iIdxX = 0; iIdxX < (int)m_ulWidth; iIdxX++)
            {
                double valDark = 0;
                if (cDark != null)
                {
                    valDark = cDark.getImgData(iIdxX, iIdxY);
                    // The dark value is divided by the dark image's file count; e.g. 300 with
                    // three files gives 100, and then data 500 with dFactor 2 becomes (500 - 100)
                    // / 2 = 200. A count of 0 gives infinity or NaN rather than an exception.
                    valDark /= cDark.FileCount;
                }
                double valData = getImgData(iIdxX, iIdxY);


                valData = (valData - valDark) / dFactor;
                setImgData(iIdxX, iIdxY, valData);
            }
        }
        // ダーク減算と係数除算による補正
        public bool adjustStdData(clsImgData cDark, double dFactor)
        {
            bool bRet = false;

            try
            {
                // Each row index runs once on some thread, and each call writes only its own row,
                // so rows never overlap; cDark is only read.
                System.Threading.Tasks.Parallel.For(0, (int)m_ulHeight,
                    y =>
                    {
                        int iIdxY = y;
                        setParallelImgData(cDark, iIdxY, dFactor);
                    });
                bRet = true;
            }
            catch (Exception ex)
            {
                // A failure inside the loop arrives here, typically as an AggregateException. Its
                // message goes to ErrMsg and false is returned, with some rows possibly already
                // corrected.
                m_sErrMsg = ex.Message;
            }

            return bRet;
        }
    }
}

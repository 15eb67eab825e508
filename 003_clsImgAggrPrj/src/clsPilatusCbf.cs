/*
 * Reads a Pilatus CBF image file and decodes its compressed pixel block into the double grid held
 * by the clsImgData base class. A caller runs setImageFile, or setHeaderInfo when only header
 * values are needed: the file bytes go to clsPilatusCbfHeader line by line, and setImgData then
 * uses the parsed Width and Height to size the grid. getImageText and getImageBinary cut the text
 * part and the binary part out of the raw bytes by scanning for byte markers. sumImgData adds
 * another decoded image into this one pixel by pixel; the first call also copies that image's
 * geometry, file list and header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Security.Cryptography;


namespace clsImgAggrPrj
{
    /// <summary>
    /// PilatusのCBFを処理する
    /// </summary>
    public class clsPilatusCbf : clsImgData
    {
        /// <summary>
        /// Filled by setHeaderData and read by setImgData for the grid size, so the header must be
        /// parsed before the pixel data is decoded.
        /// </summary>
        public clsPilatusCbfHeader m_cHeader = new clsPilatusCbfHeader();

        #region プライベートメソッド
        /// <summary>
        /// Decodes the bytes as Shift-JIS text, splits them on '\n' and passes each trimmed line to
        /// m_cHeader.getHeaderItem. Lines that match no header key are ignored, so passing the
        /// whole file, binary part included, is accepted.
        /// </summary>
        private bool setHeaderData(byte[] byData, ref string retErr)
        {
            bool rtBl = false;

            retErr = "";         
            string sData = System.Text.Encoding.GetEncoding("shift_jis").GetString(byData);
            string[] arrLine = sData.Split('\n');
            if (arrLine == null)
            {
                return rtBl;
            }

            // 行の順序に依存する項目があるため順番に処理
            for (int i = 0; i < arrLine.Length; i++)
            {
                // Trim removes the '\r' left by CRLF line ends; without it the parsed values would
                // carry a trailing '\r'.
                m_cHeader.getHeaderItem(arrLine[i].Trim());
            }

            rtBl = true;
            return rtBl;
        }

        public bool setHeaderData(string sFile, ref string retErr)
        {
            retErr = "";
            bool rtBl = false;

            return rtBl;
        }

        /// <summary>
        /// バイナリイメージ部分の読み込み
        /// </summary>
        /// <param name="byArr"></param>
        /// <param name="retErr"></param>
        /// <returns></returns>
        public bool setImgData(byte[] byArr, ref string retErr)
        {
            bool rtBl = false;
            retErr = "";

            // These start at opposite extremes so the first accepted pixel replaces both. If they
            // are unchanged after the loop, no pixel was accepted.
            double dMax = double.MinValue;
            double dMin = double.MaxValue;

            //---- 基本情報取得 ----
            m_ulSize = (ulong)byArr.Length;

            try
            {
                // A dimension that was missing or failed to parse stays 0 in the header. Each
                // missing one is named in retErr, and the method returns false before any grid is
                // allocated.
                if (m_cHeader.Width <= 0 || m_cHeader.Height <= 0)
                {
                    retErr = "It was not possible to get the set value from image data.\r\n\r\n";
                    if (m_cHeader.Width <= 0)
                    {
                        retErr += "- ImageWidth\r\n";
                    }
                    if (m_cHeader.Height <= 0)
                    {
                        retErr += "- ImageLength\r\n";
                    }
                    return rtBl;
                }

                //---- データ配列作成 ----
                byte[] byImgBinArr = null;
                // Gets only the compressed bytes between the start marker and the end marker.
                if (!getImageBinary(byArr, ref byImgBinArr, ref retErr))
                {
                    return rtBl;
                }

                // 各画素は圧縮データ中で最低1バイトを占める
                if (m_cHeader.Width > byImgBinArr.Length / m_cHeader.Height)
                {
                    // Example: Height 100 and 50,000 compressed bytes give 500 bytes per row, so a
                    // Width of 600 is rejected here.
                    retErr = "The image size does not match the binary data.";
                    return rtBl;
                }

                m_ulWidth = (ulong)m_cHeader.Width;
                m_ulHeight = (ulong)m_cHeader.Height;
                // Sets the per-pixel size recorded for the decoded data; the compressed stream
                // uses 1, 2 or 4 bytes per value.
                m_iDataByte = 4;
                m_dDataArr = new double[m_ulWidth, m_ulHeight];


                // Read cursor into byImgBinArr. It moves forward 1, 3 or 7 bytes per pixel,
                // depending on how many escape markers come before the value.
                int iSi = 0;

                // lDiff2 holds the current delta and lRetSum the running total. Each pixel's value
                // is the sum of all deltas so far. Example: bytes 05 then FD give deltas 5 and -3,
                // so the pixel values are 5 and 2.
                long lDiff2 = 0;
                long lRetSum = 0;

                double det = 0;

                // Pixels are decoded row by row with x varying fastest, matching the fastest and
                // second dimensions given in the header.
                for (int y = 0; y < (int)m_ulHeight; y++)
                {
                    for (int x = 0; x < (int)m_ulWidth; x++)
                    {
                        det = 0;
                        if (iSi > byImgBinArr.Length)
                        {
                            break;
                        }

                        // The byte is read as signed, so values run from -128 to 127. -128 is not
                        // a delta; it escapes to a 2-byte delta.
                        lDiff2 = (sbyte)byImgBinArr[iSi];
                        if (lDiff2 > -128)
                        {
                            lRetSum += lDiff2;
                            det += lRetSum;
                            iSi++;
                        }
                        else if (lDiff2 == -128)
                        {
                            // Skips the escape byte. The next two bytes hold a signed 16-bit
                            // delta; -32768 there escapes again to a 4-byte delta.
                            iSi++;

                            //---- 2B の読み込み ----
                            byte[] byWk = new byte[] { byImgBinArr[iSi], byImgBinArr[iSi + 1] };
                            // BitConverter reads the bytes in the platform's byte order. Example:
                            // 2C 01 on a little-endian machine gives 300.
                            lDiff2 = BitConverter.ToInt16(byWk, 0);
                            if (lDiff2 > -32768)
                            {
                                lRetSum += lDiff2;
                                det += lRetSum;
                                iSi += 2;
                            }
                            else if (lDiff2 == -32768)
                            {
                                // Skips the 16-bit escape value. The following four bytes are read
                                // as a signed 32-bit delta.
                                iSi += 2;

                                //---- 4B の読み込み ----
                                byWk = new byte[] { byImgBinArr[iSi], byImgBinArr[iSi + 1], byImgBinArr[iSi + 2], byImgBinArr[iSi + 3] };
                                lDiff2 = BitConverter.ToInt32(byWk, 0);
                                if (Math.Abs(lDiff2) < 2147483648.0)
                                {
                                    lRetSum += lDiff2;
                                    det += lRetSum;
                                    iSi += 4;
                                }
                            }
                        }

                        // Only values accepted by clsCommonUtil.checkDoubleValueEnable are stored
                        // and counted toward the max and min. A rejected pixel keeps its initial 0
                        // in the new grid.
                        if (clsCommonUtil.checkDoubleValueEnable(det))
                        {
                            m_dDataArr[x, y] += det;

                            if (dMax < det)
                            {
                                dMax = det;
                            }
                            // The minimum tracks only positive values, so zero pixels never become
                            // m_dMin.
                            if (dMin > det && det > 0)
                            {
                                dMin = det;
                            }
                        }
                    }
                }

                // When no pixel was accepted, the previous m_dMax and m_dMin are kept.
                if (dMax != double.MinValue)
                {
                    this.m_dMax = dMax;
                }
                if (dMin != double.MaxValue)
                {
                    this.m_dMin = dMin;
                }

                rtBl = true;
            }
            catch (Exception e)
            {
                // Exceptions such as reading past the end of byImgBinArr end the decode. The
                // message is returned in retErr and the method returns false.
                retErr = e.Message;
                this.m_sErrMsg = e.Message;
            }

            return rtBl;
        }


        /// <summary>
        /// イメージデータのテキスト部分のみを取得
        /// </summary>
        /// <param name="byDataArr"></param>
        /// <param name="retTextArr"></param>
        /// <param name="retErr"></param>
        /// <returns></returns>
        private bool getImageText(byte[] byDataArr, ref byte[] retTextArr, ref string retErr)
        {
            bool rtBl = false;
            retErr = "";

            //---- 文字列抽出処理 ----
            byte[] byEndRetTextArr = { 0x0C, 0x1A, 0x04, 0xD5 }; // 12,26,4,213
            // Counts how many marker bytes have matched in a row. A mismatch after a partial match
            // resets the count to 0.
            int iEndStumble = 0;
            bool bEndFlg = false;
            int iHofl1 = -1; // "^L^Z^D"のバイナリエンド位置
            try
            {
                for (int i = 0; i < byDataArr.Length; i++)
                {
                    if (bEndFlg)
                    {
                        // The index just after the last marker byte, so the text part that is
                        // returned ends with the marker itself. If the marker is the file's final
                        // bytes, the loop ends before this is set and the method returns false.
                        iHofl1 = i;
                        break;
                    }

                    if (byDataArr[i] == byEndRetTextArr[iEndStumble])
                    {
                        iEndStumble++;
                        if (iEndStumble == byEndRetTextArr.Length)
                        {
                            iEndStumble = i + 1;
                            bEndFlg = true;
                        }
                    }
                    else if (iEndStumble > 0)
                    {
                        // 途中で一致しないものが現れたらリセット
                        iEndStumble = 0;
                    }
                }

                if (iHofl1 > 0)
                {
                    // Copies bytes 0 through iHofl1-1. retTextArr is set only on success.
                    retTextArr = new byte[iHofl1];
                    int iArrSeq = 0;
                    for (int i = 0; i < iHofl1; i++)
                    {
                        retTextArr[iArrSeq] = byDataArr[i];
                        iArrSeq++;
                    }

                    rtBl = true;
                }
            }
            catch (Exception e)
            {
                retErr = e.Message;
                rtBl = false;
            }

            return rtBl;
        }

        /// <summary>
        /// イメージデータのバイナリ部分のみを取得
        /// </summary>
        /// <param name="byDataArr"></param>
        /// <param name="retByArr"></param>
        /// <param name="retErr"></param>
        /// <returns></returns>
        private bool getImageBinary(byte[] byDataArr, ref byte[] retByArr, ref string retErr)
        {
            bool rtBl = false;
            retErr = "";

            //---- 文字列分割処理 ----
            int iHofs1 = 0; // バイナリのスタート位置
            int iHofl2 = 0; // ファイルサイズ - バイナリスタート位置
            int iNumOfChar = 0; // バイナリの文字数
            bool bPoisFndFlg = false;
            byte[] byBeginRetTextArr = { 12, 26, 4, 213 }; // 12,26,4,213
            byte[] byEndTextArr = { 45, 45, 67, 73, 70, 45, 66, 73, 78, 65, 82, 89 }; // "--CIF-BINARY"
            int iBeginStumble = 0;
            int iEndStumble = 0;

            try
            {
                // The scan has two phases. Until the start marker is complete, it matches
                // byBeginRetTextArr. After that, it matches byEndTextArr, and it stops when the
                // whole end marker has been seen.
                for (int i = 0; i < byDataArr.Length; i++)
                {
                    if (bPoisFndFlg)
                    {
                        // バイナリーデータの最後詰定
                        if (byDataArr[i] == byEndTextArr[iEndStumble])
                        {
                            // 先頭の位置
                            if (iEndStumble == 0)
                            {
                                // Records where a possible end marker begins. The value is cleared
                                // when the match breaks off.
                                iNumOfChar = i;
                            }
                            iEndStumble++;
                            if (iEndStumble == byEndTextArr.Length)
                            {
                                // The binary part ends two bytes before the end marker, and that
                                // index is included in the copy below. Example: a start marker
                                // ending at index 999 gives iHofs1 = 1000; an end marker starting
                                // at 5002 gives iHofl2 = 5000, so bytes 1000 to 5000 are copied
                                // (4001 bytes).
                                iHofl2 = iNumOfChar - 2;
                                bPoisFndFlg = false;
                                break;
                            } // "--CIF-BINARY"の文字列を取れたらブレイク
                        }
                        else if (iEndStumble > 0)
                        {
                            // 途中で一致しないものが現れたら
                            iEndStumble = 0;
                            iNumOfChar = 0;
                        }
                    }
                    else
                    {
                        // バイナリーデータの始め詰定
                        if (byDataArr[i] == byBeginRetTextArr[iBeginStumble])
                        {
                            iBeginStumble++;
                            if (iBeginStumble == byBeginRetTextArr.Length)
                            {
                                // The binary part starts at the first byte after the start marker.
                                iHofs1 = i + 1;
                                bPoisFndFlg = true;
                            }
                        }
                        else if (iBeginStumble > 0)
                        {
                            iBeginStumble = 0;
                        }
                    }

                }

                // If the start marker was found but no end marker followed, the end index is set
                // to the file length.
                if (bPoisFndFlg && iHofl2 == 0)
                {
                    iHofl2 = byDataArr.Length;
                }

                // 不正な文字列の最後詰定
                if (iHofs1 == 0 || iHofl2 == 0 || iHofs1 >= iHofl2)
                {
                    retErr = "This file is no binary data.";
                    rtBl = false;

                }
                else
                {
                    // バイナリーデータのみを抽出
                    retByArr = new byte[iHofl2 - iHofs1 + 1];
                    // Copies the inclusive range iHofs1 to iHofl2. An index past the array raises
                    // an exception, which the catch below turns into a false return.
                    int iArrSeq = 0;
                    for (int i = iHofs1; i <= iHofl2; i++)
                    {
                        retByArr[iArrSeq] = byDataArr[i];
                        iArrSeq++;
                    }

                    rtBl = true;
                }
            }
            catch (Exception e)
            {
                retErr = e.Message;
                rtBl = false;
            }

            return rtBl;
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// ヘッダ情報の取得
        /// </summary>
        /// <param name="sFile"></param>
        /// <returns></returns>
        public bool setHeaderInfo(string sFile)
        {
            bool rtBl = true;
            string sErr = "";
            try
            {
                //---- ファイルデータの読み込み ----
                byte[] byData = new byte[] { };
                string sWk = "";
                // The whole file is read into memory; only its text part is parsed here, and no
                // pixels are decoded.
                byData = readAllByte(sFile);

                //---- 画像データのテキスト部分を取得 ----
                byte[] byTextArr = null;
                // getImageText's error text goes to sWk and is not copied into sErr.
                if (!getImageText(byData, ref byTextArr, ref sWk))
                {
                    return rtBl;
                }

                //---- ヘッダ情報の取得 ----
                if (!setHeaderData(byTextArr, ref sWk))
                {
                    sErr = sWk + "\r\n";
                    rtBl = false;
                }
                // Copies the parsed size into the base-class fields so callers can see the
                // dimensions without decoding pixels.
                m_ulWidth = (ulong)m_cHeader.Width;
                m_ulHeight = (ulong)m_cHeader.Height;
            }
            catch (Exception e)
            {
                this.m_sErrMsg = e.Message;
                rtBl = false;
            }

            this.m_sErrMsg = sErr;
            return rtBl;
        }

        /// <summary>
        /// イメージファイルの取得
        /// </summary>
        /// <param name="sFile"></param>
        /// <returns></returns>
        public bool setImageFile(string sFile)
        {
            bool rtBl = true;
            string sErr = "";

            byte[] byData;
            try
            {
                //---- ファイルデータの読み込み ----
                string sWk = "";
                // The whole file goes to the header parser, and then the same bytes go to
                // setImgData, which cuts out the binary part itself.
                byData = readAllByte(sFile);

                //---- ヘッダ情報の取得 ----
                if (!setHeaderData(byData, ref sWk))
                {
                    sErr = sWk + "\r\n";
                    rtBl = false;
                }

                //---- データ配列処理 ----
                if (setImgData(byData, ref sWk))
                {
                    // The path is recorded only when decoding succeeds. sumImgData later takes
                    // entry 0 of this list as the image's file name.
                    m_arrFileName.Add(sFile);
                }
                else
                {
                    rtBl = false;
                    sErr = sErr + sWk +"\r\n";
                }
            }
            catch (Exception e)
            {
                this.m_sErrMsg = e.Message;
                rtBl = false;
            }

            this.m_sErrMsg = sErr;
            return rtBl;
        }


        /// <summary>
        /// クラスのイメージデータを足しあわせて返却
        /// </summary>
        /// <param name="cImgData"></param>
        /// <returns></returns>
        public bool sumImgData(clsPilatusCbf cImgData)
        {
            bool rtBl = false;

            try
            {
                // An empty grid marks this object as the accumulator's first use. It then takes
                // its size, file list, data byte size and a header copy from the argument, so the
                // first image added sets the geometry for the sum.
                if (isNullDataArr())
                {
                    // 初回のみ処理
                    this.createDataArr((int)cImgData.m_ulWidth, (int)cImgData.m_ulHeight);
                    this.m_ulHeight = cImgData.m_ulHeight;
                    this.m_ulWidth = cImgData.m_ulWidth;
                    this.m_ulSize = cImgData.m_ulSize;
                    // A new list is built so that later Add calls do not change the argument's
                    // list.
                    this.m_arrFileName = new List<string>(cImgData.m_arrFileName.ToArray());
                    this.m_iDataByte = cImgData.m_iDataByte;
                    this.m_cHeader = cImgData.m_cHeader.Clone();
                }
                else // 2回目以降
                {
                    // 足し合わせたファイルのパス
                    this.m_arrFileName.Add(cImgData.m_arrFileName[0]);
                }

                // Each row is handled by one Parallel.For iteration, so no two threads write the
                // same pixel. The loop covers this image's width and height.
                Parallel.For(0, (int)this.m_ulHeight, y =>
                {
                    for (int x = 0; x < (int)this.m_ulWidth; x++)
                    {
                        double dPresent = this.getImgData(x, y);
                        double dNext = cImgData.getImgData(x, y);
                        double dResult = dPresent + dNext;

                        this.setImgData(x, y, dResult);
                    }
                });

                // The extremes are added, not recomputed from the summed grid.
                this.m_dMax += cImgData.m_dMax;
                this.m_dMin += cImgData.m_dMin;

                rtBl = true;
            }
            catch (Exception e)
            {
                // Any exception leaves rtBl false; rows already added stay added.
                this.m_sErrMsg = e.Message;
            }

            return rtBl;
        }



        #endregion
    }
}

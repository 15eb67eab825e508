/*
 * Loads uncompressed TIFF images whose pixels are 4-byte integers into the inherited double grid.
 * It also writes such a grid back as a minimal single-strip TIFF and adds loaded images together
 * pixel by pixel. setHeaderInfo and setImageFile pass the file bytes to setImgData, which has
 * getHeaderInfo walk the first IFD through getIFDInfo into m_arrIFDInfo. setImgData then takes
 * width, height and pixel offset from those entries and, unless only the header is wanted, decodes
 * each pixel with getPixelData. setImgByteData instead rebuilds m_arrIFDInfo with setIFDInfo and
 * serialises it with the pixels. Both directions rely on the IFD_TAG table that the parameterless
 * constructor fills through setIFDTag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace clsImgAggrPrj {
    public class clsPilatusTif :clsImgData {
        /// <summary>
        /// Each index points at the IFD_TAG slot that setIFDTag fills for that tag, so reordering
        /// the cases there changes which TIFF tag these constants pick; for example index 12
        /// selects NewSubfileType, id 254.
        /// </summary>
        private const int IFD_TAG_INDEX_IMGWIDTH = 0;   //Image width
        private const int IFD_TAG_INDEX_IMGHEIGHT = 1;   //Image height
        private const int IFD_TAG_INDEX_BITSPERSAMPLE = 2;   //The number of bits per component.
        private const int IFD_TAG_INDEX_PHOTOMETRICINTERPRETATION = 4;   //Photometric interpretation.
        private const int IFD_TAG_INDEX_OFFSET = 5;   //For each strip, the byte offset of the strip
        private const int IFD_TAG_INDEX_ROWSPERSTRIP = 6;   //The number of rows per strip.
        private const int IFD_TAG_INDEX_STRIPBYTECOUNTS = 7;   //For each strip, the number of bytes in the strip
        private const int IFD_TAG_INDEX_NEWSUBFILETYPE = 12;  //A general indication of the kind of data contained in this subfile.
        private const int IFD_TAG_INDEX_IMAGEDESCRIPTION = 17;  //A string that describes the subject of the image.
        private const int IFD_TAG_INDEX_ARTIST = 29;  //Name of creator of the image.

        /// <summary>
        /// Directory entries in file order: getIFDInfo appends one per parsed entry, setIFDInfo
        /// replaces the list with the entries to write, and sumImgData empties it through
        /// IFDInfoDatas. Parsing does not clear it first, so on a second parse of the same instance
        /// the older entries stay in front and setImgData's scan lets the later values win.
        /// </summary>
        private List<stIFDData> m_arrIFDInfo = new List<stIFDData>();
        //IFD_TAGを作成
        private stIFDTag[] IFD_TAG = new stIFDTag[33];
        /// <summary>
        /// Set to 0 after an II marker and 1 after MM; any other marker leaves the previous value,
        /// and m_sBiteOrder gets a matching label.
        /// </summary>
        private int m_iByteOrder;
        private string m_sBiteOrder = "";
        private string m_sVersion = "";
        /// <summary>
        /// The getter hands out a new array, so changing it does not touch the list; the setter
        /// copies a given array into a fresh list, and null empties the current one.
        /// </summary>
        public stIFDData[] IFDInfoDatas {
            get {
                return m_arrIFDInfo.ToArray();
            }
            set {
                if (value == null) {
                    m_arrIFDInfo.Clear();
                } else {
                    m_arrIFDInfo = new List<stIFDData>(value);
                }
            }
        }

        public int ByteOrder {
            get { return m_iByteOrder; }
        }
        public string BiteOrder {
            get { return m_sBiteOrder; }
        }
        public string Version {
            get { return m_sVersion; }
        }

        public clsPilatusTif() {
            // setIFDTag must run here because getIFDInfo matches ids against IFD_TAG and
            // setIFDInfo copies ids and names out of it.
            m_arrIFDInfo.Clear();

            //基本情報設定
            setIFDTag();
        }

        public clsPilatusTif(clsImgData cBase) {


        }


        /// <summary>
        /// TIFFバイナリデータの基本情報を取得する
        /// </summary>
        /// <param name="sFile"></param>
        /// <returns></returns>
        public bool setHeaderInfo(string sFile) {
            // Header-only load: reads the whole file through the inherited readAllByte, then
            // parses it with bOnlyHeader true, so dimensions and offset are set but no pixel array
            // is built. The file name is recorded only on success; any error text ends up in
            // m_sErrMsg and false is returned.
            bool ret = false;
            string sMsg = "";
            byte[] byArr;
            try {
                byArr = readAllByte(sFile);
                if (setImgData(byArr, true, ref sMsg)) {
                    m_arrFileName.Add(sFile);
                    ret = true;
                } else {
                    m_sErrMsg = sMsg;
                }
            } catch (Exception e) {
                m_sErrMsg = e.Message;
            }

            return ret;
        }


        /// <summary>
        /// Full load: the same path as setHeaderInfo but with bOnlyHeader false, so setImgData also
        /// fills m_dDataArr and the maximum and minimum.
        /// </summary>
        public bool setImageFile(string sFile) {
            bool ret = false;
            string sMsg = "";
            byte[] byArr;
            try {
                byArr = readAllByte(sFile);
                if (setImgData(byArr, false, ref sMsg)) {
                    m_arrFileName.Add(sFile);
                    ret = true;
                } else {
                    m_sErrMsg = sMsg;
                }
            } catch (Exception e) {
                m_sErrMsg = e.Message;
            }

            return ret;
        }


        /// <summary>
        /// TIFFバイナリデータの情報を取得する
        /// </summary>
        /// <param name="byArr"></param>
        /// <param name="bOnlyHeader"></param>
        /// <param name="retErr"></param>
        /// <returns></returns>
        public bool setImgData(byte[] byArr, bool bOnlyHeader ,ref string retErr) {
            // Returns false with retErr explaining why, or true with retErr empty; exceptions are
            // caught and their message copied into both retErr and m_sErrMsg.
            bool ret = false;
            int i;
            stIFDData ifdData;

            retErr = "";
            // The running extremes start at opposite ends so the first accepted pixel replaces
            // both; if they still hold these values afterwards, no pixel was accepted and m_dMax
            // and m_dMin are left as they were.
            double dTmpMax = double.MinValue;
            double dTmpMin = double.MaxValue;
            object objLock = new object();
            // The whole byte length, used below both to bound the pixel block and to derive bytes
            // per pixel.
            m_ulSize = (ulong)byArr.Length;

            try {
                if (!getHeaderInfo(byArr)) {
                    retErr = this.m_sErrMsg;
                    return ret;
                }
                //情報取得
                for (i = 0; i < m_arrIFDInfo.Count; i++) {
                    ifdData = m_arrIFDInfo[i];
                    if (ifdData.stTag.sTag != null) {
                        if (ifdData.stTag.sTag.Equals("ImageWidth")) {
                            m_ulWidth = (ulong)ifdData.iData;
                        }
                        if (ifdData.stTag.sTag.Equals("ImageLength")) {
                            m_ulHeight = (ulong)ifdData.iData;
                        }
                        // The value is taken as the start of one contiguous pixel block covering
                        // the whole image.
                        if (ifdData.stTag.sTag.Equals("StripOffset")) {
                            m_lOffset = ifdData.iData;
                        }
                    }
                }

                // A zero in any of the three fails the load, and the message lists each one that
                // is zero; the check also keeps the division by the height below from dividing by
                // zero.
                if (m_ulWidth == 0 || m_ulHeight == 0 || m_lOffset == 0) {
                    retErr = "It was not possible to get the set value from image data.\r\n\r\n";
                    if (m_ulWidth == 0) {
                        retErr += "- ImageWidth\r\n";
                    }
                    if (m_ulHeight == 0) {
                        retErr += "- ImageLength\r\n";
                    }
                    if (m_lOffset == 0) {
                        retErr += "- StripOffset\r\n";
                    }
                    return ret;
                }

                // The offset must lie inside the data, and at least width times height 4-byte
                // pixels must fit after it. For example, a 24096-byte file with offset 4096 and
                // height 50 gives (24096 - 4096) / 4 / 50 = 100, so a width of 100 passes and 101
                // fails. Dividing rather than multiplying means width times height is never formed
                // here, so it cannot overflow.
                if (bOnlyHeader == false) {
                    //画像サイズがデータ量に収まるか確認
                    if (m_lOffset < 0 || (ulong)m_lOffset >= m_ulSize ||
                        m_ulWidth > ((m_ulSize - (ulong)m_lOffset) / 4) / m_ulHeight) {
                        retErr = "The image size does not match the size of the image data.";
                        return ret;
                    }

                    m_dDataArr = new double[m_ulWidth, m_ulHeight];
                    // Bytes per pixel come from the space after the offset, rounded down: 20000
                    // bytes for 100 x 50 pixels gives 4, and up to 4999 extra trailing bytes still
                    // give 4. getPixelData steps by this value but always reads 4 bytes.
                    m_iDataByte = (int)(((long)m_ulSize - m_lOffset) / (long)(m_ulWidth * m_ulHeight));

                    //各ピクセルデータ設定
                    System.Threading.Tasks.Parallel.For(0, (int)m_ulHeight, (int y) => {
                        int tmpY = y;
                        for (int tmpX = 0; tmpX < (int)m_ulWidth; tmpX++) {
                            double dTmpVal = getPixelData(tmpX, y, byArr);

                            // Values rejected by clsCommonUtil.checkDoubleValueEnable are neither
                            // stored nor counted, so their cells keep the 0 the new array starts
                            // with.
                            if (clsCommonUtil.checkDoubleValueEnable(dTmpVal)) {
                                m_dDataArr[tmpX, tmpY] = dTmpVal;
                                lock (objLock) {
                                    //最高値
                                    if (dTmpMax < dTmpVal) {
                                        dTmpMax = dTmpVal;
                                    }

                                    //最小値
                                    if (dTmpMin > dTmpVal) {
                                        // Only positive values can become the minimum, so zero and
                                        // negative pixels never lower it; an image without a
                                        // positive pixel leaves m_dMin unchanged.
                                        if (dTmpVal > 0) {
                                            dTmpMin = dTmpVal;
                                        }
                                    }
                                }
                            }
                        }
                    });

                    if (dTmpMax != double.MinValue) {
                        m_dMax = dTmpMax;
                    }

                    if (dTmpMin != double.MaxValue) {
                        m_dMin = dTmpMin;
                    }
                }

                ret = true;
            } catch (Exception ex) {
                retErr = ex.Message;
                m_sErrMsg = ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// IFDタグを初期化する
        /// </summary>
        private void setIFDTag() {
            //IFD_TAGを作成
            for (int i = 0; i < this.IFD_TAG.Length; i++) {
                // Slot i gets a TIFF tag number, written in hex or in decimal, plus the name that
                // setImgData and readers of IFDInfoDatas match by; the IFD_TAG_INDEX constants
                // depend on this slot order.
                IFD_TAG[i] = new stIFDTag();
                switch (i) {
                    case 0:
                        IFD_TAG[i].iId = 0x0100;
                        IFD_TAG[i].sTag = "ImageWidth";
                        break;
                    case 1:
                        IFD_TAG[i].iId = 0x0101;
                        IFD_TAG[i].sTag = "ImageLength";
                        break;
                    case 2:
                        IFD_TAG[i].iId = 0x0102;
                        IFD_TAG[i].sTag = "BitsPerSample";
                        break;
                    case 3:
                        IFD_TAG[i].iId = 0x0103;
                        IFD_TAG[i].sTag = "Compression";
                        break;
                    case 4:
                        IFD_TAG[i].iId = 0x0106;
                        IFD_TAG[i].sTag = "PhotometricInterpretation";
                        break;
                    case 5:
                        IFD_TAG[i].iId = 0x0111;
                        IFD_TAG[i].sTag = "StripOffset";
                        break;
                    case 6:
                        IFD_TAG[i].iId = 0x0116;
                        IFD_TAG[i].sTag = "RowsPerStrip";
                        break;
                    case 7:
                        IFD_TAG[i].iId = 0x0117;
                        IFD_TAG[i].sTag = "StripByteCounts";
                        break;
                    case 8:
                        IFD_TAG[i].iId = 0x011A;
                        IFD_TAG[i].sTag = "XResolusion";
                        break;
                    case 9:
                        IFD_TAG[i].iId = 0x011B;
                        IFD_TAG[i].sTag = "YResolusion";
                        break;
                    case 10:
                        IFD_TAG[i].iId = 0x0128;
                        IFD_TAG[i].sTag = "ResolutionUnit";
                        break;
                    case 11:
                        IFD_TAG[i].iId = 320;
                        IFD_TAG[i].sTag = "ColorMap";
                        break;
                    case 12:
                        IFD_TAG[i].iId = 254;
                        IFD_TAG[i].sTag = "NewSubfileType";
                        break;
                    case 13:
                        IFD_TAG[i].iId = 263;
                        IFD_TAG[i].sTag = "Thresholding";
                        break;
                    case 14:
                        IFD_TAG[i].iId = 264;
                        IFD_TAG[i].sTag = "CellWidth";
                        break;
                    case 15:
                        IFD_TAG[i].iId = 265;
                        IFD_TAG[i].sTag = "CellLength";
                        break;
                    case 16:
                        IFD_TAG[i].iId = 266;
                        IFD_TAG[i].sTag = "FillOrder";
                        break;
                    case 17:
                        IFD_TAG[i].iId = 270;
                        IFD_TAG[i].sTag = "ImageDescription";
                        break;
                    case 18:
                        IFD_TAG[i].iId = 271;
                        IFD_TAG[i].sTag = "Make";
                        break;
                    case 19:
                        IFD_TAG[i].iId = 272;
                        IFD_TAG[i].sTag = "Model";
                        break;
                    case 20:
                        IFD_TAG[i].iId = 274;
                        IFD_TAG[i].sTag = "Orientation";
                        break;
                    case 21:
                        IFD_TAG[i].iId = 277;
                        IFD_TAG[i].sTag = "SamplePerPixel";
                        break;
                    case 22:
                        IFD_TAG[i].iId = 280;
                        IFD_TAG[i].sTag = "MinSampleValue";
                        break;
                    case 23:
                        IFD_TAG[i].iId = 281;
                        IFD_TAG[i].sTag = "MaxSampleValue";
                        break;
                    case 24:
                        IFD_TAG[i].iId = 284;
                        IFD_TAG[i].sTag = "PlanarConfiguration";
                        break;
                    case 25:
                        IFD_TAG[i].iId = 290;
                        IFD_TAG[i].sTag = "GrayResponseUnit";
                        break;
                    case 26:
                        IFD_TAG[i].iId = 291;
                        IFD_TAG[i].sTag = "GrayResponseCurve";
                        break;
                    case 27:
                        IFD_TAG[i].iId = 305;
                        IFD_TAG[i].sTag = "Software";
                        break;
                    case 28:
                        IFD_TAG[i].iId = 306;
                        IFD_TAG[i].sTag = "DateTime";
                        break;
                    case 29:
                        IFD_TAG[i].iId = 315;
                        IFD_TAG[i].sTag = "Artist";
                        break;
                    case 30:
                        IFD_TAG[i].iId = 316;
                        IFD_TAG[i].sTag = "HostComputer";
                        break;
                    case 31:
                        IFD_TAG[i].iId = 338;
                        IFD_TAG[i].sTag = "ExtraSamples";
                        break;
                    case 32:
                        IFD_TAG[i].iId = 33432;
                        IFD_TAG[i].sTag = "Copyright";
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces m_arrIFDInfo with nine entries describing one uncompressed 32-bit grey image
        /// stored as a single strip. setImgByteData writes them in the order they are added here.
        /// Data types follow TIFF numbering: 2 is ASCII, 3 is SHORT, 4 is LONG.
        /// </summary>
        public void setIFDInfo(int iWidth, int iHeight, int iOffset, string sImgDescription, int iImgDescriptionLen) {
            stIFDData ifdData;

            this.m_arrIFDInfo.Clear();

            ifdData = new stIFDData();
            ifdData.stTag = new stIFDTag();
            ifdData.stTag.iId = IFD_TAG[IFD_TAG_INDEX_NEWSUBFILETYPE].iId;
            ifdData.stTag.sTag = IFD_TAG[IFD_TAG_INDEX_NEWSUBFILETYPE].sTag;
            ifdData.iDataType = 4;
            ifdData.iDataNum = 1;
            ifdData.iData = 0;
            m_arrIFDInfo.Add(ifdData);

            ifdData = new stIFDData();
            ifdData.stTag = new stIFDTag();
            ifdData.stTag.iId = IFD_TAG[IFD_TAG_INDEX_IMGWIDTH].iId;
            ifdData.stTag.sTag = IFD_TAG[IFD_TAG_INDEX_IMGWIDTH].sTag;
            ifdData.iDataType = 4;
            ifdData.iDataNum = 1;
            ifdData.iData = iWidth;
            m_arrIFDInfo.Add(ifdData);

            ifdData = new stIFDData();
            ifdData.stTag = new stIFDTag();
            ifdData.stTag.iId = IFD_TAG[IFD_TAG_INDEX_IMGHEIGHT].iId;
            ifdData.stTag.sTag = IFD_TAG[IFD_TAG_INDEX_IMGHEIGHT].sTag;
            ifdData.iDataType = 4;
            ifdData.iDataNum = 1;
            ifdData.iData = iHeight;
            m_arrIFDInfo.Add(ifdData);

            ifdData = new stIFDData();
            ifdData.stTag = new stIFDTag();
            ifdData.stTag.iId = IFD_TAG[IFD_TAG_INDEX_BITSPERSAMPLE].iId;
            ifdData.stTag.sTag = IFD_TAG[IFD_TAG_INDEX_BITSPERSAMPLE].sTag;
            ifdData.iDataType = 3;
            ifdData.iDataNum = 1;
            ifdData.iData = 32;
            m_arrIFDInfo.Add(ifdData);

            ifdData = new stIFDData();
            ifdData.stTag = new stIFDTag();
            ifdData.stTag.iId = IFD_TAG[IFD_TAG_INDEX_PHOTOMETRICINTERPRETATION].iId;
            ifdData.stTag.sTag = IFD_TAG[IFD_TAG_INDEX_PHOTOMETRICINTERPRETATION].sTag;
            ifdData.iDataType = 3;
            ifdData.iDataNum = 1;
            // In TIFF, photometric interpretation 1 means a value of zero is black.
            ifdData.iData = 1;
            m_arrIFDInfo.Add(ifdData);

            ifdData = new stIFDData();
            ifdData.stTag = new stIFDTag();
            ifdData.stTag.iId = IFD_TAG[IFD_TAG_INDEX_OFFSET].iId;
            ifdData.stTag.sTag = IFD_TAG[IFD_TAG_INDEX_OFFSET].sTag;
            ifdData.iDataType = 4;
            ifdData.iDataNum = 1;
            ifdData.iData = iOffset;
            m_arrIFDInfo.Add(ifdData);

            ifdData = new stIFDData();
            ifdData.stTag = new stIFDTag();
            ifdData.stTag.iId = IFD_TAG[IFD_TAG_INDEX_ROWSPERSTRIP].iId;
            ifdData.stTag.sTag = IFD_TAG[IFD_TAG_INDEX_ROWSPERSTRIP].sTag;
            ifdData.iDataType = 4;
            ifdData.iDataNum = 1;
            // Rows per strip equal the height, so the whole image is one strip.
            ifdData.iData = iHeight;
            m_arrIFDInfo.Add(ifdData);

            ifdData = new stIFDData();
            ifdData.stTag = new stIFDTag();
            ifdData.stTag.iId = IFD_TAG[IFD_TAG_INDEX_STRIPBYTECOUNTS].iId;
            ifdData.stTag.sTag = IFD_TAG[IFD_TAG_INDEX_STRIPBYTECOUNTS].sTag;
            ifdData.iDataType = 4;
            ifdData.iDataNum = 1;
            // Set to the full output buffer length, e.g. 4096 + 100 * 50 * 4 = 24096 for a 100 x
            // 50 image with offset 4096.
            ifdData.iData = iOffset + iWidth * iHeight * 4;
            m_arrIFDInfo.Add(ifdData);

            ifdData = new stIFDData();
            ifdData.stTag = new stIFDTag();
            ifdData.stTag.iId = IFD_TAG[IFD_TAG_INDEX_IMAGEDESCRIPTION].iId;
            ifdData.stTag.sTag = IFD_TAG[IFD_TAG_INDEX_IMAGEDESCRIPTION].sTag;
            ifdData.iDataType = 2;
            ifdData.iDataNum = iImgDescriptionLen;
            // For the description, iData is the byte position where setImgByteData writes the
            // string, 0x244 (580), and iDataNum is the length passed in.
            ifdData.iData = 0x244;
            ifdData.sData = sImgDescription;
            m_arrIFDInfo.Add(ifdData);
        }

        /// <summary>
        /// Builds a complete file image in memory: an 8-byte header, one IFD at byte 50, the
        /// description at byte 580 and the pixels from iOffset on; bytes not written stay 0. The
        /// buffer holds 4-byte pixels after iOffset, so iOffset must lie past the IFD and the
        /// encoded description, or the pixel loop overwrites them. sImgDescription must not be
        /// null. Unlike the loading methods, this one does not catch errors.
        /// </summary>
        public byte[] setImgByteData(int iWidth, int iHeight, int iOffset, string sImgDescription, double[,] dData) {
            byte[] bySaveData = new byte[iOffset + iWidth * iHeight * 4];
            int iPos = 0;
            int i = 0;
            int iSPos = 0;

            //IFDタグ数の情報を扱う
            this.setIFDInfo(iWidth, iHeight, iOffset, sImgDescription, sImgDescription.Length);

            byte[] byTmpArr = null;

            //バイトオーダーとバージョン
            bySaveData[0] = (byte)'I';
            bySaveData[1] = (byte)'I';
            // Version 42 follows the II marker; BitConverter writes in the machine's byte order,
            // which matches II on a little-endian machine.
            byTmpArr = BitConverter.GetBytes((Int16)42);
            bySaveData[2] = byTmpArr[0];
            bySaveData[3] = byTmpArr[1];

            //IFDの情報位置
            iPos = 50;

            // The offset of the first IFD, 50, goes into bytes 4 to 7. With the nine entries from
            // setIFDInfo, the IFD spans 2 + 9 * 12 = 110 bytes and ends at byte 160. The four zero
            // bytes that follow read as no next IFD.
            byTmpArr = BitConverter.GetBytes(iPos);

            iSPos = 4;
            for (int k = 0; k < byTmpArr.Length; k++) {
                bySaveData[iSPos++] = byTmpArr[k];
            }


            //IFD数
            byTmpArr = BitConverter.GetBytes((Int16)this.m_arrIFDInfo.Count);
            bySaveData[iPos++] = byTmpArr[0];
            bySaveData[iPos++] = byTmpArr[1];


            // Each entry takes 12 bytes: tag id and data type as 2 bytes each, then count and
            // value as 4 bytes each, the same layout getIFDInfo reads.
            for (i = 0; i < m_arrIFDInfo.Count; i++) {
                //TAG情報の書き込み
                byTmpArr = BitConverter.GetBytes((Int16)m_arrIFDInfo[i].stTag.iId);
                bySaveData[iPos++] = byTmpArr[0];
                bySaveData[iPos++] = byTmpArr[1];

                //DataType情報の書き込み
                byTmpArr = BitConverter.GetBytes((Int16)m_arrIFDInfo[i].iDataType);
                bySaveData[iPos++] = byTmpArr[0];
                bySaveData[iPos++] = byTmpArr[1];

                //DataNum情報の
                byTmpArr = BitConverter.GetBytes((int)m_arrIFDInfo[i].iDataNum);
                bySaveData[iPos++] = byTmpArr[0];
                bySaveData[iPos++] = byTmpArr[1];
                bySaveData[iPos++] = byTmpArr[2];
                bySaveData[iPos++] = byTmpArr[3];

                //dataの書き込み
                byTmpArr = BitConverter.GetBytes((int)m_arrIFDInfo[i].iData);
                bySaveData[iPos++] = byTmpArr[0];
                bySaveData[iPos++] = byTmpArr[1];
                bySaveData[iPos++] = byTmpArr[2];
                bySaveData[iPos++] = byTmpArr[3];

                //サブデータ
                if (m_arrIFDInfo[i].sData != null) {
                    iSPos = m_arrIFDInfo[i].iData;
                    byTmpArr = Encoding.GetEncoding(932).GetBytes(m_arrIFDInfo[i].sData);
                    for (int k = 0; k < byTmpArr.Length; k++) {
                        bySaveData[iSPos++] = byTmpArr[k];
                    }
                }
            }

            //画像データ部
            iSPos = iOffset;
            // Pixels are written row by row with x running fastest, matching the stride
            // getPixelData reads. Each double is truncated toward zero to a 4-byte int, so 12.9 is
            // stored as 12.
            for (int j = 0; j < iHeight; j++) {
                for (int k = 0; k < iWidth; k++) {
                    byTmpArr = BitConverter.GetBytes((int)dData[k, j]);
                    for (int l = 0; l < byTmpArr.Length; l++) {
                        bySaveData[iSPos++] = byTmpArr[l];
                    }
                }
            }

            return bySaveData;
        }

        /// <summary>
        /// 該当の座標のピクセルデータを返す
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="byArr"></param>
        /// <returns></returns>
        private double getPixelData(int x, int y, byte[] byArr) {
            // Pixel (x, y) starts at (y * width + x) * bytes per pixel + offset: with width 100, 4
            // bytes per pixel and offset 4096, pixel (3, 2) starts at 800 + 12 + 4096 = 4908.
            Int64 dataPos = 0;
            double dPixelData = 0;

            //該当元の先頭位置を求める
            dataPos = (y * (Int64)m_ulWidth * (Int64)m_iDataByte) + ((Int64)x * (Int64)m_iDataByte) + (Int64)m_lOffset;

            // Exactly 4 bytes are read whatever m_iDataByte is, as a signed 32-bit integer in the
            // machine's byte order, so a stored value above 2147483647 comes back negative. A
            // position past the array end throws, and setImgData's catch turns that into a false
            // return.
            byte[] byVal = new byte[] { byArr[dataPos], byArr[dataPos + 1], byArr[dataPos + 2], byArr[dataPos + 3] };
            //double型に変換
            dPixelData = BitConverter.ToInt32(byVal, 0);

            return dPixelData;
        }

        /// <summary>
        /// ヘッダ情報を取得する
        /// </summary>
        /// <param name="byArr"></param>
        /// <returns></returns>
        private bool getHeaderInfo(byte[] byArr) {
            // Reads only the first IFD: the byte-order marker at bytes 0 to 1, the version at 2 to
            // 3, and the IFD offset at 4 to 7. It then reads the 16-bit entry count at that offset
            // and the entries that follow 12 bytes apart. The next-IFD pointer after the entries
            // is not followed. A read past the end of byArr throws, which becomes a false return
            // with the text in m_sErrMsg.
            bool ret = false;
            byte[] byData;
            string sData;
            int iTmp;
            Int64 iImgFileDirOffset;
            int iIFDCnt;
            Int64 iNextPos;
            Int64 iDirPos;

            try {
                byData = new byte[] { byArr[0], byArr[1] };
                sData = Encoding.ASCII.GetString(byData);
                //バイトオーダーを取得
                if (sData.Equals("II")) {
                    m_iByteOrder = 0;
                    m_sBiteOrder = "Intel";
                } else if (sData.Equals("MM")) {
                    m_iByteOrder = 1;
                    m_sBiteOrder = "Motorola";
                }

                //TIFFバージョンを取得
                byData = new byte[] { byArr[2], byArr[3] };
                iTmp = BitConverter.ToInt16(byData, 0);
                // The version is kept as decimal text, e.g. 42.
                sData = iTmp.ToString();
                this.m_sVersion = sData;


                //IFDポインタの位置を特定
                byData = new byte[] { byArr[4], byArr[5], byArr[6], byArr[7] };
                // The full 4-byte IFD pointer is read as an unsigned value.
                iImgFileDirOffset = BitConverter.ToUInt32(byData, 0);

                //IFDタグ数を取得
                byData = new byte[] { byArr[iImgFileDirOffset], byArr[iImgFileDirOffset + 1] };
                // A count that reads as zero or negative skips the loop and still returns true,
                // leaving m_arrIFDInfo as it was.
                iIFDCnt = BitConverter.ToInt16(byData, 0);

                //IFDタグ位置を設定
                iDirPos = iImgFileDirOffset + 2;
                iNextPos = 0;

                //IFDタグ数分、情報取得
                for (int i = 0; i < iIFDCnt; i++) {
                    // Parsing stops at the first entry that cannot be read; entries already
                    // appended stay in m_arrIFDInfo.
                    if (!this.getIFDInfo(byArr, iDirPos, ref iNextPos)) {
                        return ret;
                    }
                    iDirPos = iNextPos;
                }

                ret = true;
            } catch (Exception e) {
                m_sErrMsg = e.Message;
            }

            return (ret);
        }

        /// <summary>
        /// IFD情報を取得する
        /// </summary>
        /// <param name="byArr"></param>
        /// <param name="startPos"></param>
        /// <param name="nextPos"></param>
        /// <returns></returns>
        private bool getIFDInfo(byte[] byArr, Int64 startPos, ref Int64 nextPos) {
            // Reads one 12-byte entry at startPos (tag id, data type, count and a 4-byte value)
            // and appends it to m_arrIFDInfo even when the id is not in IFD_TAG. nextPos is set
            // only on success, to the start of the following entry.
            bool bRet = false;
            byte[] byTmpArr;
            stIFDData ifdData;
            ifdData = new stIFDData();

            bool bIFD_FLAG = false;

            int iIFDId = 0;

            try {
                byTmpArr = new byte[] { byArr[startPos], byArr[startPos + 1] };
                iIFDId = BitConverter.ToInt16(byTmpArr, 0);

                //知っているIFDIDかチェック
                int iStart = 0;
                // A matching id copies the tag's id and name into the entry; for an unknown id
                // nothing from IFD_TAG is copied.
                for (int i = 0; i < IFD_TAG.Length; i++) {
                    if (iIFDId == IFD_TAG[i].iId) {
                        ifdData.stTag = new stIFDTag();
                        ifdData.stTag.iId = IFD_TAG[i].iId;
                        ifdData.stTag.sTag = IFD_TAG[i].sTag;
                        bIFD_FLAG = true;
                        break;
                    } else {
                        iStart++;
                    }
                }

                byTmpArr = new byte[] { byArr[startPos + 2], byArr[startPos + 3] };
                ifdData.iDataType = (int)BitConverter.ToInt16(byTmpArr, 0);

                byTmpArr = new byte[] { byArr[startPos + 4], byArr[startPos + 5], byArr[startPos + 6], byArr[startPos + 7] };
                ifdData.iDataNum = BitConverter.ToInt32(byTmpArr, 0);

                byTmpArr = new byte[] { byArr[startPos + 8], byArr[startPos + 9], byArr[startPos + 10], byArr[startPos + 11] };
                ifdData.iData = BitConverter.ToInt32(byTmpArr, 0);

                //文字列データ
                if (bIFD_FLAG && ifdData.iDataType == 2) {
                    byTmpArr = new byte[ifdData.iDataNum];
                    Array.Copy(byArr, ifdData.iData, byTmpArr, 0, ifdData.iDataNum);
                    ifdData.sData = Encoding.GetEncoding(932).GetString(byTmpArr);
                }

                m_arrIFDInfo.Add(ifdData);

                nextPos = startPos + 12;

                bRet = true;
            } catch (Exception e) {
                m_sErrMsg = e.Message;
            }

            return bRet;
        }


        public bool sumImgData(clsPilatusTif cImgData) {
            // Adds cImgData into this image pixel by pixel. An image without data first takes over
            // cImgData's size, file names, offset and bytes per pixel, and drops its own IFD
            // entries. Later adds only record cImgData's first file name. The loop follows this
            // image's width and height, so cImgData is read at every coordinate of this image.
            bool ret = false;

            try {
                //null判定
                if (this.isNullDataArr()) {
                    this.createDataArr((int)cImgData.m_ulWidth, (int)cImgData.m_ulHeight);
                    this.m_ulHeight = cImgData.m_ulHeight;
                    this.m_ulWidth = cImgData.m_ulWidth;
                    this.m_ulSize = cImgData.m_ulSize;
                    this.m_arrFileName = new List<string>(cImgData.m_arrFileName.ToArray());
                    this.m_lOffset = cImgData.m_lOffset;
                    this.m_iDataByte = cImgData.m_iDataByte;

                    this.IFDInfoDatas = null;
                } else {
                    // m_arrFileName[0] throws if cImgData holds no file name; the catch turns that
                    // into a false return before any pixel has been added.
                    m_arrFileName.Add(cImgData.m_arrFileName[0]);
                }

                //各ピクセルデータ設定
                System.Threading.Tasks.Parallel.For(0, (int)m_ulHeight, (int y) => {
                    int tmpY = y;
                    for (int tmpX = 0; tmpX < (int)m_ulWidth; tmpX++) {
                        double dTmpVal = this.getImgData(tmpX, tmpY);
                        double dTmpVal2 = cImgData.getImgData(tmpX, tmpY);
                        double dTmpVal3 = dTmpVal + dTmpVal2;
                        this.setImgData(tmpX, tmpY, dTmpVal3);
                    }
                });

                // The extremes are combined by adding, so m_dMax becomes the sum of the two stored
                // maxima, which can exceed the largest summed pixel.
                this.m_dMax += cImgData.m_dMax;
                this.m_dMin += cImgData.m_dMin;

                ret = true;
            } catch (Exception e) {
                m_sErrMsg = e.Message;
            }

            return ret;
        }
    }
}

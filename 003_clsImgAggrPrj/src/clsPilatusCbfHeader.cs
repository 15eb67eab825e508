/*
 * Holds the values parsed from a CBF header and fills them one text line at a time through
 * getHeaderItem. Lines starting with '#' are matched against detector keys; other lines are
 * matched against MIME-style binary section keys such as sizes and byte order. For each matching
 * line, the key text is stripped and the rest is stored, as a string or parsed as a number. Lines
 * that match nothing are ignored, and a later line with the same key overwrites the earlier value.
 * Clone copies every field into a new header; clsPilatusCbf.sumImgData uses it to carry the first
 * image's header into an accumulated sum.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace clsImgAggrPrj
{
    public class clsPilatusCbfHeader : ICloneable
    {
        /// <summary>
        /// Creationg date with offset
        /// Data Name: # 
        /// </summary>
        private string m_sDate = "";

        #region "プロパティ"

        public string Version { get { return m_sVersion; } }
        public string Detector { get { return m_sDetector; } }
        public string Date { get { return m_sDate; } }
        public string PxSize { get { return m_sPxSize; } }
        public string Device { get { return m_sDevice; } }
        public string ExposureTime { get { return m_sExposureTime; } }
        public string ExposurePeriod { get { return m_sExposurePeriod; } }
        public string Tau { get { return m_sTau; } }
        public long CountCutOff { get { return m_lCountCutOff; } }
        public string ThreshouldSetting { get { return m_sThreshouldSetting; } }
        public string GainSetting { get { return m_sGainSetting; } }
        public int N_excudedPixels { get { return m_iN_excudedPixels; } }
        public string ExcludedPixels { get { return m_sExcludedPixels; } }
        public string FlatField { get { return m_sFlatField; } }
        public string TrimFile { get { return m_sTrimFile; } }
        public string ImagePath { get { return m_sImagePath; } }
        public string RatecorrLutDirectory { get { return m_sRatecorrLutDirectory; } }
        public int RetreggerMode { get { return m_iRetreggerMode; } }

        public string ContentType { get { return m_sContentType; } }
        public string ContentTransferEncoding { get { return m_sContentTransferEncoding; } }
        public long BinarySize { get { return m_lBinarySize; } }
        public int BinaryId { get { return m_iBinaryId; } }
        public string BinaryElementType { get { return m_sBinaryElementType; } }
        public int ByteOrder { get { return m_iByteOrder; } }
        public string ContentMD5 { get { return m_sContentMD5; } }
        public long BinaryNumElements { get { return m_lBinaryNumElements; } }
        public long Width { get { return m_lWidth; } }
        public long Height { get { return m_lHeight; } }
        public long BinarySizePadding { get { return m_lBinarySizePadding; } }
        #endregion

        /// <summary>
        /// Field-by-field copy. All fields are strings or numbers, so the copy shares no changeable
        /// state with the source.
        /// </summary>
        public clsPilatusCbfHeader Clone()
        {
            return new clsPilatusCbfHeader()
            {
                m_sVersion = m_sVersion,
                m_sDetector = m_sDetector,
                m_sDate = m_sDate,
                m_sPxSize = m_sPxSize,
                m_sDevice = m_sDevice,
                m_sExposureTime = m_sExposureTime,
                m_sExposurePeriod = m_sExposurePeriod,
                m_sTau = m_sTau,
                m_lCountCutOff = m_lCountCutOff,
                m_sThreshouldSetting = m_sThreshouldSetting,
                m_sGainSetting = m_sGainSetting,
                m_iN_excudedPixels = m_iN_excudedPixels,
                m_sExcludedPixels = m_sExcludedPixels,
                m_sFlatField = m_sFlatField,
                m_sTrimFile = m_sTrimFile,
                m_sImagePath = m_sImagePath,
                m_sRatecorrLutDirectory = m_sRatecorrLutDirectory,
                m_iRetreggerMode = m_iRetreggerMode,

                m_sContentType = m_sContentType,
                m_sContentTransferEncoding = m_sContentTransferEncoding,
                m_lBinarySize = m_lBinarySize,
                m_iBinaryId = m_iBinaryId,
                m_sBinaryElementType = m_sBinaryElementType,
                m_iByteOrder = m_iByteOrder,
                m_sContentMD5 = m_sContentMD5,
                m_lBinaryNumElements = m_lBinaryNumElements,
                m_lWidth = m_lWidth,
                m_lHeight = m_lHeight,
                m_lBinarySizePadding = m_lBinarySizePadding
            };
        }

        /// <summary>
        /// Explicit interface version that returns the typed Clone result as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// 一行ずつ読み込んで各項目を抽出する処理
        /// </summary>
        /// <param name="sLine"></param>
        public void getHeaderItem(string sLine)
        {
            // Empty lines are skipped early. The caller passes lines already trimmed, so
            // whitespace-only lines also end here.
            if (sLine.Length == 0)
            {
                return;
            }

            string sResult = "";
            // Keys are tested in order and only the first match is used. Each key is anchored at
            // the line start, except the date test and the conversions test.
            if (Regex.IsMatch(sLine, "^#"))
            {
                if (Regex.IsMatch(sLine, "^###CBF: "))
                {
                    // Replace removes the key text wherever it occurs in the line. Only the
                    // remainder after the key is meant to be kept.
                    sResult = sLine.Replace("###CBF: ", "");
                    m_sVersion = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Detector: "))
                {
                    sResult = sLine.Replace("# Detector: ", "");
                    m_sDetector = sResult;
                }

                else if (Regex.IsMatch(sLine, "^# Pixel_size "))
                {
                    sResult = sLine.Replace("# Pixel_size ", "");
                    m_sPxSize = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Silicon sensor, "))
                {
                    // Only "# " is removed, so the stored device text keeps its leading "Silicon
                    // sensor, ".
                    sResult = sLine.Replace("# ", "");
                    m_sDevice = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Exposure_time "))
                {
                    sResult = sLine.Replace("# Exposure_time ", "");
                    m_sExposureTime = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Exposure_period "))
                {
                    sResult = sLine.Replace("# Exposure_period ", "");
                    m_sExposurePeriod = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Tau = "))
                {
                    sResult = sLine.Replace("# Tau = ", "");
                    m_sTau = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Count_cutoff "))
                {
                    // The " counts" suffix is removed so that only the number is left to parse.
                    sResult = sLine.Replace("# Count_cutoff ", "");
                    sResult = sResult.Replace(" counts", "");
                    long lResult = 0;
                    // If the text is not a plain integer, TryParse leaves lResult at 0, so a
                    // malformed value reads the same as a missing one.
                    long.TryParse(sResult, out lResult);
                    m_lCountCutOff = lResult;
                }
                else if (Regex.IsMatch(sLine, "^# Threshold_setting: "))
                {
                    sResult = sLine.Replace("# Threshold_setting: ", "");
                    m_sThreshouldSetting = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Gain_setting: "))
                {
                    sResult = sLine.Replace("# Gain_setting: ", "");
                    m_sGainSetting = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# N_excluded_pixels = "))
                {
                    sResult = sLine.Replace("# N_excluded_pixels = ", "");
                    int iResult = 0;
                    int.TryParse(sResult, out iResult);
                    m_iN_excudedPixels = iResult;
                }
                else if (Regex.IsMatch(sLine, "^# Excluded_pixels: "))
                {
                    sResult = sLine.Replace("# Excluded_pixels: ", "");
                    m_sExcludedPixels = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Flat_field: "))
                {
                    sResult = sLine.Replace("# Flat_field: ", "");
                    m_sFlatField = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Trim_file: "))
                {
                    sResult = sLine.Replace("# Trim_file: ", "");
                    m_sTrimFile = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Image_path: "))
                {
                    sResult = sLine.Replace("# Image_path: ", "");
                    m_sImagePath = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Ratecorr_lut_directory: "))
                {
                    sResult = sLine.Replace("# Ratecorr_lut_directory: ", "");
                    m_sRatecorrLutDirectory = sResult;
                }
                else if (Regex.IsMatch(sLine, "^# Retrigger_mode: "))
                {
                    sResult = sLine.Replace("# Retrigger_mode: ", "");
                    int iResult = 0;
                    int.TryParse(sResult, out iResult);
                    m_iRetreggerMode = iResult;
                }
                else if (Regex.IsMatch(sLine, @"^# \d{2,}"))
                {
                    // This test comes last, so any '#' line starting with two or more digits that
                    // matched no named key is taken as the date. The stored value is the line
                    // without "# ".
                    sResult = sLine.Replace("# ", "");
                    m_sDate = sResult;
                }
            }
            else
            {
                // Non-'#' lines come from the MIME-style header of the binary section.
                if (Regex.IsMatch(sLine, "^Content-Type: "))
                {
                    sResult = sLine.Replace("Content-Type: ", "");
                    m_sContentType = sResult;
                }
                else if (Regex.IsMatch(sLine, @"conversions="))
                {
                    // This is matched anywhere in the line and appended to the Content-Type value,
                    // so it relies on the Content-Type line being parsed first. Without that line,
                    // it is appended to an empty string.
                    sResult = sLine.Trim();
                    m_sContentType += sResult;
                }
                else if (Regex.IsMatch(sLine, @"^X-Binary-Size: "))
                {
                    sResult = sLine.Replace("X-Binary-Size: ", "");
                    long lResult = 0;
                    long.TryParse(sResult, out lResult);
                    // A value that fails to parse is stored as 0.
                    m_lBinarySize = lResult;
                }
                else if (Regex.IsMatch(sLine, "^Content-Transfer-Encoding: "))
                {
                    sResult = sLine.Replace("Content-Transfer-Encoding: ", "");
                    m_sContentTransferEncoding = sResult;
                }
                else if (Regex.IsMatch(sLine, "^X-Binary-ID: "))
                {
                    sResult = sLine.Replace("X-Binary-ID: ", "");
                    int iResult = 0;
                    int.TryParse(sResult, out iResult);
                    m_iBinaryId = iResult;
                }
                else if (Regex.IsMatch(sLine, "^X-Binary-Element-Type: "))
                {
                    sResult = sLine.Replace("X-Binary-Element-Type: ", "");
                    m_sBinaryElementType = sResult;
                }
                else if (Regex.IsMatch(sLine, "^X-Binary-Element-Byte-Order: "))
                {
                    sResult = sLine.Replace("X-Binary-Element-Byte-Order: ", "");
                    int iResult = 0;
                    // The test looks at the whole line, ignoring case. Any value other than
                    // LITTLE_ENDIAN, including a misspelled one, is stored as 1.
                    if (Regex.IsMatch(sLine, "LITTLE_ENDIAN", RegexOptions.IgnoreCase))
                    {
                        iResult = 0;// アドレスの小さい方から記録
                    }
                    else
                    {
                        iResult = 1;// アドレスの大きい方から記録
                    }
                    m_iByteOrder = iResult;
                }
                else if (Regex.IsMatch(sLine, "^Content-MD5: "))
                {
                    sResult = sLine.Replace("Content-MD5: ", "");
                    m_sContentMD5 = sResult;
                }
                else if (Regex.IsMatch(sLine, "^X-Binary-Number-of-Elements: "))
                {
                    sResult = sLine.Replace("X-Binary-Number-of-Elements: ", "");
                    long lResult = 0;
                    long.TryParse(sResult, out lResult);
                    m_lBinaryNumElements = lResult;
                }
                else if (Regex.IsMatch(sLine, "^X-Binary-Size-Fastest-Dimension: "))
                {
                    sResult = sLine.Replace("X-Binary-Size-Fastest-Dimension: ", "");
                    long lResult = 0;
                    long.TryParse(sResult, out lResult);
                    // The fastest-changing dimension is used as the image width. clsPilatusCbf
                    // treats a value of 0 or less as missing.
                    m_lWidth = lResult;
                }
                else if (Regex.IsMatch(sLine, "^X-Binary-Size-Second-Dimension: "))
                {
                    sResult = sLine.Replace("X-Binary-Size-Second-Dimension: ", "");
                    long lResult = 0;
                    long.TryParse(sResult, out lResult);
                    // The second dimension is used as the image height; a value that fails to
                    // parse stays 0.
                    m_lHeight = lResult;
                }
                else if (Regex.IsMatch(sLine, "^X-Binary-Size-Padding: "))
                {
                    sResult = sLine.Replace("X-Binary-Size-Padding: ", "");
                    long lResult = 0;
                    long.TryParse(sResult, out lResult);
                    m_lBinarySizePadding = lResult;
                }
            }
        }

        #region "プライベートメンバ"
        private string m_sVersion = ""; // ### CBF versionの必要です。
        private string m_sDetector = "";
        private string m_sPxSize = "";
        private string m_sDevice = "";
        private string m_sExposureTime = "";
        private string m_sExposurePeriod = "";
        private string m_sTau = "";
        private long m_lCountCutOff = 0; // 1048575 counts
        private string m_sThreshouldSetting = "";
        private string m_sGainSetting = "";
        private int m_iN_excudedPixels = 0;
        private string m_sExcludedPixels = "";
        private string m_sFlatField = "";
        private string m_sTrimFile = "";
        private string m_sImagePath = "";
        private string m_sRatecorrLutDirectory = "";
        private int m_iRetreggerMode = 0;

        private string m_sContentType = "";
        private string m_sContentTransferEncoding = "";
        private long m_lBinarySize = 0;
        private int m_iBinaryId = 0;
        private string m_sBinaryElementType = "";
        /// <summary>
        /// 0 means little-endian and 1 means anything else, as set in getHeaderItem.
        /// </summary>
        private int m_iByteOrder = 0;
        private string m_sContentMD5 = "";
        private long m_lBinaryNumElements = 0;
        /// <summary>
        /// Width and height stay 0 until their header lines are parsed. clsPilatusCbf.setImgData
        /// checks for this before it allocates the pixel grid.
        /// </summary>
        private long m_lWidth = 0;
        private long m_lHeight = 0;
        private long m_lBinarySizePadding = 0;
        #endregion
    }
}

/*
 * Loads fixed-layout image files into memory, adds several of them together and computes
 * statistics over chosen pixel sets. clsRaxisImg picks the image geometry from the total file
 * length and hands the same byte array to clsRaxisImgHeader. The header class cuts fields out of
 * that array using the offset, length and kind table RAXIS_INDEX. The image class then decodes
 * 16-bit pixels into the inherited double array, tracking the smallest positive value and the
 * largest value. sumImgData folds one loaded image into an accumulator pixel by pixel; the first
 * image added to an empty accumulator also supplies its geometry and a header clone.
 * clsAggregateData turns a coordinate list, an optional mask and a file count into counts, a mean,
 * a variance and a standard error, and clsResultData keeps a list of those results with a center
 * point.
 */
using System;
using System.Threading.Tasks;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

namespace clsImgAggrPrj
{
    #region RAXIS画像ファイルヘッダ部解析クラス
    /// <summary>
    /// Holds the decoded fixed header of one image file. Only setHeaderData fills it, so a new
    /// instance has null strings and zero numbers until that call.
    /// </summary>
    public class clsRaxisImgHeader : ICloneable
    {
        /// <summary>
        /// Raw ASCII text. Unlike most text fields it keeps any CR or LF characters, because
        /// setHeaderData does not pass it through getStrOmitCHRL.
        /// </summary>
        private string m_sName;
        public string Name
        {
            get { return m_sName; }
        }
        private string m_sVersion;
        public string Version
        {
            get { return m_sVersion; }
        }
        private string m_sCrnm;
        public string Crnm
        {
            get { return m_sCrnm; }
        }
        private string m_sCrsys;
        public string Crsys
        {
            get { return m_sCrsys; }
        }
        /// <summary>
        /// Every numeric field, whether double, long or int, is filled by setHeaderData from
        /// BitConverter.ToInt32, so the doubles here only ever hold whole numbers within the 32-bit
        /// signed range.
        /// </summary>
        private double m_dAlng;
        private double m_dBlng;
        private double m_dClng;
        private double m_dAlfa;
        private double m_dBeta;
        private double m_dGamma;
        private string m_sSpgr;
        public string Spgr
        {
            get { return m_sSpgr; }
        }
        private double m_dMosp;
        private string m_sMemo;
        private string m_sReserve;
        private string m_sDate;
        public string Date
        {
            get { return m_sDate; }
        }
        private string m_sMeasurer;
        public string Measurer
        {
            get { return m_sMeasurer; }
        }
        private string m_sTarget;
        public string Target
        {
            get { return m_sTarget; }
        }
        /// <summary>
        /// ターゲット波長値(Å)
        /// </summary>
        private double m_dWaveLength;
        /// <summary>
        /// Like m_sName, this text is stored without the CR/LF replacement that the other text
        /// fields get.
        /// </summary>
        private string m_sMcro;
        private double m_dM2ta;
        private string m_sColm;
        private string m_sFilt;
        private double m_dCamr;
        private double m_dVltg;
        private double m_dCrnt;
        private string m_sFocs;
        private string m_sOptc;
        private int m_iCshp;
        private double m_dWvib;
        private string m_sRes2;
        private string m_sMnax;
        private string m_sBmax;
        private double m_dPhi0;
        private double m_dPhis;
        private double m_dPhie;
        private long m_lOscn;
        private double m_dFext;
        private double m_dDrtx;
        private double m_dDrtz;
        private double m_dOmga;
        private double m_dFkai;
        private double m_dThta;
        private double m_dMu;
        private string m_sRes3;
        private long m_lXpxl;
        private long m_lZpxl;
        private double m_dXsiz;
        private double m_dZsiz;
        private long m_lRlng;
        private long m_lRnum;
        private long m_lIpst;
        private long m_lIpnm;
        private double m_dRato;
        private double m_dFt_1;
        private double m_dFt_2;
        private string m_sHost;
        private string m_sIp;
        private long m_lDr_x;
        private long m_lDr_z;
        private long m_lDrxz;
        private string m_sRes4;
        private string m_sFile;
        private int m_iIext;
        private int m_iReso;
        private int m_iSave;
        private long m_lDint;
        private int m_iByte;
        private string m_sRes5;

        public clsRaxisImgHeader()
        {
        }
        /// <summary>
        /// Copies every field member by member into a fresh instance. Strings are immutable, so
        /// sharing them is harmless. RAXIS_INDEX is not copied; the new object gets its own table
        /// from the field initializer.
        /// </summary>
        public clsRaxisImgHeader Clone()
        {
            clsRaxisImgHeader retHeader = new clsRaxisImgHeader();
            retHeader.m_sName = m_sName;
            retHeader.m_sVersion = m_sVersion;
            retHeader.m_sCrnm = m_sCrnm;
            retHeader.m_sCrsys = m_sCrsys;
            retHeader.m_dAlng = m_dAlng;
            retHeader.m_dBlng = m_dBlng;
            retHeader.m_dClng = m_dClng;
            retHeader.m_dAlfa = m_dAlfa;
            retHeader.m_dBeta = m_dBeta;
            retHeader.m_dGamma = m_dGamma;
            retHeader.m_sSpgr = m_sSpgr;
            retHeader.m_dMosp = m_dMosp;
            retHeader.m_sMemo = m_sMemo;
            retHeader.m_sReserve = m_sReserve;
            retHeader.m_sDate = m_sDate;
            retHeader.m_sMeasurer = m_sMeasurer;
            retHeader.m_sTarget = m_sTarget;
            retHeader.m_dWaveLength = m_dWaveLength;
            retHeader.m_sMcro = m_sMcro;
            retHeader.m_dM2ta = m_dM2ta;
            retHeader.m_sColm = m_sColm;
            retHeader.m_sFilt = m_sFilt;
            retHeader.m_dCamr = m_dCamr;
            retHeader.m_dVltg = m_dVltg;
            retHeader.m_dCrnt = m_dCrnt;
            retHeader.m_sFocs = m_sFocs;
            retHeader.m_sOptc = m_sOptc;
            retHeader.m_iCshp = m_iCshp;
            retHeader.m_dWvib = m_dWvib;
            retHeader.m_sRes2 = m_sRes2;
            retHeader.m_sMnax = m_sMnax;
            retHeader.m_sBmax = m_sBmax;
            retHeader.m_dPhi0 = m_dPhi0;
            retHeader.m_dPhis = m_dPhis;
            retHeader.m_dPhie = m_dPhie;
            retHeader.m_lOscn = m_lOscn;
            retHeader.m_dFext = m_dFext;
            retHeader.m_dDrtx = m_dDrtx;
            retHeader.m_dDrtz = m_dDrtz;
            retHeader.m_dOmga = m_dOmga;
            retHeader.m_dFkai = m_dFkai;
            retHeader.m_dThta = m_dThta;
            retHeader.m_dMu = m_dMu;
            retHeader.m_sRes3 = m_sRes3;
            retHeader.m_lXpxl = m_lXpxl;
            retHeader.m_lZpxl = m_lZpxl;
            retHeader.m_dXsiz = m_dXsiz;
            retHeader.m_dZsiz = m_dZsiz;
            retHeader.m_lRlng = m_lRlng;
            retHeader.m_lRnum = m_lRnum;
            retHeader.m_lIpst = m_lIpst;
            retHeader.m_lIpnm = m_lIpnm;
            retHeader.m_dRato = m_dRato;
            retHeader.m_dFt_1 = m_dFt_1;
            retHeader.m_dFt_2 = m_dFt_2;
            retHeader.m_sHost = m_sHost;
            retHeader.m_sIp = m_sIp;
            retHeader.m_lDr_x = m_lDr_x;
            retHeader.m_lDr_z = m_lDr_z;
            retHeader.m_lDrxz = m_lDrxz;
            retHeader.m_sRes4 = m_sRes4;
            retHeader.m_sFile = m_sFile;
            retHeader.m_iIext = m_iIext;
            retHeader.m_iReso = m_iReso;
            retHeader.m_iSave = m_iSave;
            retHeader.m_lDint = m_lDint;
            retHeader.m_iByte = m_iByte;
            retHeader.m_sRes5 = m_sRes5;

            return retHeader;
        }
        #region ICloneableインタフェースの実装
        /// <summary>
        /// Explicit ICloneable member. It forwards to the typed Clone, so callers holding the
        /// object as ICloneable get the same full copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
        #endregion
        // ヘッダ情報パーサ
        public void setHeaderData(byte[] byArr, int byteOrder)
        {
            // Walks the table one field at a time. Column 0 is the byte offset in byArr, column 1
            // is the byte count and column 2 is the kind. Each entry is copied into its own buffer
            // before it is decoded.
            for (int i = 0; i < RAXIS_INDEX.GetLength(0); i++)
            {
                // The buffer is sized to the field length, so a 4-byte numeric entry gives exactly
                // the 4 bytes that BitConverter.ToInt32 reads at index 0.
                byte[] byTmpVal = new byte[RAXIS_INDEX[i][1]];
                int idx = 0;
                int addVal = 1;
                // Only a kind above zero triggers byte-order handling. Kinds 1, 2 and 3 are all
                // treated the same here, and text fields (kind 0) are always copied in file order.
                if (RAXIS_INDEX[i][2] > 0)
                {
                    if (byteOrder == 0)
                    {   // 逆順コピー
                        // Filling from the end reverses the bytes. For example, file bytes 00 00
                        // 01 2C become 2C 01 00 00, which BitConverter on a little-endian host
                        // reads as 300.
                        idx = RAXIS_INDEX[i][1] - 1;
                        addVal = -1;
                    }
                    else
                    {   // そのままコピー
                        idx = 0;
                        addVal = 1;
                    }
                }
                // The copy has no bounds check. If byArr is shorter than offset plus length, this
                // throws IndexOutOfRangeException, which setHeaderData does not catch;
                // setImgData's catch turns it into an error message.
                for (int j = 0; j < RAXIS_INDEX[i][1]; j++)
                {
                    byTmpVal[idx] = byArr[RAXIS_INDEX[i][0] + j];
                    idx += addVal;
                }
                // The switch is keyed on the same offset used for copying, so each HEADER_INDEX
                // value acts as both identifier and byte position. The compiler rejects duplicate
                // case labels, which keeps the offsets distinct.
                switch (RAXIS_INDEX[i][0])
                {
                    case (int)HEADER_INDEX.NAME:
                        // Encoding.ASCII maps bytes above 127 to '?' and keeps zero bytes as '\0'
                        // characters, so padded fields may carry trailing NULs into these strings.
                        m_sName = Encoding.ASCII.GetString(byTmpVal);
                        break;
                    case (int)HEADER_INDEX.VERSION:
                        // Line breaks inside the text become single spaces, so the value can be
                        // shown on one line.
                        m_sVersion = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.CRNAME:
                        m_sCrnm = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.CRSYS:
                        m_sCrsys = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.ALNG:
                        // The 4 reordered bytes are read as a signed 32-bit integer and widened to
                        // double.
                        m_dAlng = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.BLNG:
                        m_dBlng = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.CLNG:
                        m_dClng = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.ALFA:
                        m_dAlfa = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.BETA:
                        m_dBeta = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.GAMM:
                        m_dGamma = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.SPGR:
                        m_sSpgr = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.MOSP:
                        m_dMosp = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.MEMO:
                        m_sMemo = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.RESERVE:
                        m_sReserve = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.DATE:
                        m_sDate = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.MEASURER:
                        m_sMeasurer = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.TARGET:
                        m_sTarget = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.WAVE:
                        m_dWaveLength = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.MCRO:
                        m_sMcro = Encoding.ASCII.GetString(byTmpVal);
                        break;
                    case (int)HEADER_INDEX.M2TA:
                        m_dM2ta = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.COLM:
                        m_sColm = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.FILT:
                        m_sFilt = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.CAMR:
                        m_dCamr = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.VLTG:
                        m_dVltg = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.CLNG2:
                        m_dCrnt = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.FOCS:
                        m_sFocs = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.OPTC:
                        m_sOptc = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.CSHP:
                        m_iCshp = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.WVIB:
                        m_dWvib = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.RES2:
                        m_sRes2 = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.MNAX:
                        m_sMnax = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.BMAX:
                        m_sBmax = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.PHI0:
                        m_dPhi0 = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.PHIS:
                        m_dPhis = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.PHIE:
                        m_dPhie = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.OSCN:
                        m_lOscn = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.FEXT:
                        m_dFext = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.DRTX:
                        m_dDrtx = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.DRTZ:
                        m_dDrtz = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.OMGA:
                        m_dOmga = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.FKAI:
                        m_dFkai = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.THTA:
                        m_dThta = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.MU:
                        m_dMu = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.RES3:
                        m_sRes3 = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.XPXL:
                        m_lXpxl = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.ZPXL:
                        m_lZpxl = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.XSIZ:
                        m_dXsiz = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.ZSIZ:
                        m_dZsiz = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.RLNG:
                        m_lRlng = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.RNUM:
                        m_lRnum = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.IPST:
                        m_lIpst = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.IPNM:
                        m_lIpnm = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.RATO:
                        m_dRato = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.FT_1:
                        m_dFt_1 = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.FT_2:
                        m_dFt_2 = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.HOST:
                        m_sHost = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.IP:
                        m_sIp = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.DR_X:
                        m_lDr_x = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.DR_Z:
                        m_lDr_z = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.DRXZ:
                        m_lDrxz = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.RES4:
                        m_sRes4 = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.FILE:
                        m_sFile = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    case (int)HEADER_INDEX.IEXT:
                        m_iIext = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.RESO:
                        m_iReso = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.SAVE:
                        m_iSave = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.DINT:
                        m_lDint = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.BYTE:
                        m_iByte = BitConverter.ToInt32(byTmpVal, 0);
                        break;
                    case (int)HEADER_INDEX.RES5:
                        m_sRes5 = getStrOmitCHRL(Encoding.ASCII.GetString(byTmpVal), " ");
                        break;
                    // A table entry whose offset matches no case is still copied, then dropped.
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Replaces "\r\n" first so that a CRLF pair becomes one replacement rather than two. For
        /// example, "A\r\nB" with " " becomes "A B", not "A  B".
        /// </summary>
        private string getStrOmitCHRL(string str, string sReplace)
        {
            string sRet = str;
            sRet = sRet.Replace("\r\n", sReplace);
            sRet = sRet.Replace("\r", sReplace);
            sRet = sRet.Replace("\n", sReplace);
            return sRet;
        }
        /// <summary>
        /// Each row is {byte offset, byte length, kind}. Kind 0 is decoded as text; any positive
        /// kind is a 4-byte integer subject to byte order. The array is public and per-instance, so
        /// editing it changes how that instance parses.
        /// </summary>
        public int[][] RAXIS_INDEX = new int[][]{
            new int[] {(int)HEADER_INDEX.NAME, 10, 0},
            new int[] {(int)HEADER_INDEX.VERSION, 10, 0},
            new int[] {(int)HEADER_INDEX.CRNAME, 20, 0},
            new int[] {(int)HEADER_INDEX.CRSYS, 12, 0},
            new int[] {(int)HEADER_INDEX.ALNG, 4, 1},
            new int[] {(int)HEADER_INDEX.BLNG, 4, 1},
            new int[] {(int)HEADER_INDEX.CLNG, 4, 1},
            new int[] {(int)HEADER_INDEX.ALFA, 4, 1},
            new int[] {(int)HEADER_INDEX.BETA, 4, 1},
            new int[] {(int)HEADER_INDEX.GAMM, 4, 1},
            new int[] {(int)HEADER_INDEX.SPGR, 12, 0},
            new int[] {(int)HEADER_INDEX.MOSP, 4, 1},
            new int[] {(int)HEADER_INDEX.MEMO, 80, 0},
            new int[] {(int)HEADER_INDEX.RESERVE, 84, 0},
            new int[] {(int)HEADER_INDEX.DATE, 12, 0},
            new int[] {(int)HEADER_INDEX.MEASURER, 20, 0},
            new int[] {(int)HEADER_INDEX.TARGET, 4, 0},
            new int[] {(int)HEADER_INDEX.WAVE, 4, 1},
            new int[] {(int)HEADER_INDEX.MCRO, 20, 0},
            new int[] {(int)HEADER_INDEX.M2TA, 4, 1},
            new int[] {(int)HEADER_INDEX.COLM, 20, 0},
            new int[] {(int)HEADER_INDEX.FILT, 4, 0},
            new int[] {(int)HEADER_INDEX.CAMR, 4, 1},
            new int[] {(int)HEADER_INDEX.VLTG, 4, 1},
            new int[] {(int)HEADER_INDEX.CLNG2, 4, 1},
            new int[] {(int)HEADER_INDEX.FOCS, 12, 0},
            new int[] {(int)HEADER_INDEX.OPTC, 80, 0},
            new int[] {(int)HEADER_INDEX.CSHP, 4, 2},
            new int[] {(int)HEADER_INDEX.WVIB, 4, 1},
            new int[] {(int)HEADER_INDEX.RES2, 56, 0},
            new int[] {(int)HEADER_INDEX.MNAX, 4, 0},
            new int[] {(int)HEADER_INDEX.BMAX, 4, 0},
            new int[] {(int)HEADER_INDEX.PHI0, 4, 1},
            new int[] {(int)HEADER_INDEX.PHIS, 4, 1},
            new int[] {(int)HEADER_INDEX.PHIE, 4, 1},
            new int[] {(int)HEADER_INDEX.OSCN, 4, 3},
            new int[] {(int)HEADER_INDEX.FEXT, 4, 1},
            new int[] {(int)HEADER_INDEX.DRTX, 4, 1},
            new int[] {(int)HEADER_INDEX.DRTZ, 4, 1},
            new int[] {(int)HEADER_INDEX.OMGA, 4, 1},
            new int[] {(int)HEADER_INDEX.FKAI, 4, 1},
            new int[] {(int)HEADER_INDEX.THTA, 4, 1},
            new int[] {(int)HEADER_INDEX.MU, 4, 1},
            new int[] {(int)HEADER_INDEX.RES3, 180, 0},
            new int[] {(int)HEADER_INDEX.XPXL, 4, 3},
            new int[] {(int)HEADER_INDEX.ZPXL, 4, 3},
            new int[] {(int)HEADER_INDEX.XSIZ, 4, 1},
            new int[] {(int)HEADER_INDEX.ZSIZ, 4, 1},
            new int[] {(int)HEADER_INDEX.RLNG, 4, 3},
            new int[] {(int)HEADER_INDEX.RNUM, 4, 3},
            new int[] {(int)HEADER_INDEX.IPST, 4, 3},
            new int[] {(int)HEADER_INDEX.IPNM, 4, 3},
            new int[] {(int)HEADER_INDEX.RATO, 4, 1},
            new int[] {(int)HEADER_INDEX.FT_1, 4, 1},
            new int[] {(int)HEADER_INDEX.FT_2, 4, 1},
            new int[] {(int)HEADER_INDEX.HOST, 10, 0},
            new int[] {(int)HEADER_INDEX.IP, 10, 0},
            new int[] {(int)HEADER_INDEX.DR_X, 4, 3},
            new int[] {(int)HEADER_INDEX.DR_Z, 4, 3},
            new int[] {(int)HEADER_INDEX.DRXZ, 4, 3},
            new int[] {(int)HEADER_INDEX.RES4, 180, 0},
            new int[] {(int)HEADER_INDEX.FILE, 16, 0},
            new int[] {(int)HEADER_INDEX.IEXT, 4, 2},
            new int[] {(int)HEADER_INDEX.RESO, 4, 2},
            new int[] {(int)HEADER_INDEX.SAVE, 4, 2},
            new int[] {(int)HEADER_INDEX.DINT, 4, 3},
            new int[] {(int)HEADER_INDEX.BYTE, 4, 2},
            new int[] {(int)HEADER_INDEX.RES5, 956, 0}
        };
    }
    #endregion
    #region RAXIS画像ファイル基底クラス
    /// <summary>
    /// Image loader built on clsImgData. It reads a whole file into memory, derives its dimensions
    /// from the file length, parses the header and optionally decodes every pixel.
    /// </summary>
    public class clsRaxisImg : clsImgData
    {
        /// <summary>
        /// Replaced by a clone of the source header when sumImgData first fills an empty
        /// accumulator.
        /// </summary>
        public clsRaxisImgHeader m_cHeaderData = new clsRaxisImgHeader();

        /// <summary>
        /// Byte-order switch shared by header and pixel decoding. It stays at its default of 0
        /// unless set, and 0 selects the swapped byte order in both places.
        /// </summary>
        private int m_iByteOrder;

        /// <summary>
        /// Each row is {width, height, total file bytes, pixel data offset}. The total equals width
        /// × height × 2 + offset. For example, 1500 × 1500 × 2 + 3000 = 4,503,000, and the offset
        /// is always twice the width.
        /// </summary>
        public long[,] IMG_SIZE = new long[,] { { 1500, 1500, 4503000, 3000 }, { 3000, 3000, 18006000, 6000 }, { 6000, 6000, 72012000, 12000 } };
        public string[] IMG_EXTENSION = new string[] { ".osc", ".stl" };

        public clsRaxisImg()
        { 
        }
        /// <summary>
        /// RAXISヘッダー部のデータの読み込み
        /// </summary>
        /// <param name="sFile">読み込むファイルのパス</param>
        public bool setHeaderInfo(string sFile)
        {
            byte[] byArr;
            bool bRet = false;
            string sRetErr = "";
            try
            {
                // Any exception from reading the file or from parsing ends in the catch below. The
                // message goes to m_sErrMsg and the method returns false.
                byArr = readAllByte(sFile);
                // Header-only parse: geometry and header fields are set, the pixel array is left
                // untouched, and on success the file name is still recorded.
                if (setImgData(byArr, true, ref sRetErr))
                {   // 成功
                    // The path is appended only on success. Loading the same file twice records it
                    // twice.
                    m_arrFileName.Add(sFile);
                    bRet = true;
                }
                else
                {   // 失敗
                    m_sErrMsg = sRetErr;
                }
            }
            catch (Exception ex)
            {
                m_sErrMsg = ex.Message;
            }
            return bRet;
        }
        /// <summary>
        /// Same flow as setHeaderInfo, except that setImgData also decodes every pixel and updates
        /// the min and max.
        /// </summary>
        public bool setImageFile(string sFile)
        {
            byte[] byArr;
            bool bRet = false;
            string sRetErr = "";
            try
            {
                byArr = readAllByte(sFile);
                if (setImgData(byArr, false, ref sRetErr))
                {   // 成功
                    m_arrFileName.Add(sFile);
                    bRet = true;
                }
                else
                {   // 失敗
                    m_sErrMsg = sRetErr;
                }
            }
            catch (Exception ex)
            {
                m_sErrMsg = ex.Message;
            }
            return bRet;
        }
        /// <summary>
        /// RAXISファイルのバイトデータを解析し、データを格納
        /// </summary>
        public bool setImgData(byte[] byArr, bool bOnlyHeader, ref string retErr)
        {
            bool bRet = false;
            retErr = "";
            // Sentinels let the code tell afterwards whether any pixel value was accepted. When
            // none was, the stored min and max are left unchanged.
            double dTmpMin = double.MaxValue, dTmpMax = double.MinValue;
            try
            {
                // The first row whose total byte count equals the file length sets width, height
                // and offset. If no row matches, those fields keep whatever values the instance
                // already had.
                for (int i = 0; i < IMG_SIZE.GetLength(0); i++)
                {
                    if (byArr.Length == IMG_SIZE[i, 2])
                    {   // サイズが同じならイメージサイズが同じ
                        m_ulWidth = (ulong)IMG_SIZE[i, 0];
                        m_ulHeight = (ulong)IMG_SIZE[i, 1];
                        m_lOffset = IMG_SIZE[i, 3];
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
                // ヘッダ情報の格納
                m_cHeaderData.setHeaderData(byArr, m_iByteOrder);
                // m_iDataByte is derived rather than looked up. For example, (4,503,000 − 3000) /
                // (1500 × 1500) = 2. With zero width or height the long division throws and the
                // method returns false.
                m_ulSize = (ulong)byArr.Length;
                m_iDataByte = (int)(((long)m_ulSize - m_lOffset) / (long)(m_ulWidth * m_ulHeight));
                // イメージデータのセット
                if (bOnlyHeader == false)
                {
                    // An existing array is reused as is, so a second decode into the same instance
                    // overwrites cells in place.
                    if (m_dDataArr == null)
                    {
                        // Indexed [x, y], with width as the first dimension, matching the
                        // per-column loop below.
                        m_dDataArr = new double[m_ulWidth, m_ulHeight];
                    }
                    int i = 0;
                    int nArrCnt = (int)m_ulWidth;
                    object oLock = new object();
                    // Each parallel iteration owns one column x, so writes to m_dDataArr never
                    // overlap. Only the shared min and max need the lock.
                    Parallel.For(i, nArrCnt, x => 
                    {
                        for (int y = 0; y < (int)m_ulHeight; y++)
                        {
                            // Pixels are stored row by row after the offset. For example, width
                            // 1500, 2 bytes per pixel, x = 2, y = 1 gives 1 × 1500 × 2 + 2 × 2 +
                            // 3000 = 6004. Only two bytes are read whatever m_iDataByte is.
                            long idx = y * (long)m_ulWidth * m_iDataByte + x * m_iDataByte + m_lOffset;
                            byte[] byData86 = null;
                            double dVal = 0;
                            // With byte order 0 the pair is swapped before BitConverter.ToInt16
                            // reads it, the same rule the header applies to its numeric fields.
                            if (m_iByteOrder == 0)
                            {   // Intelの場合は後から反対向きにコピー
                                byData86 = new byte[] { byArr[idx + 1], byArr[idx] };
                            }
                            else
                            {
                                byData86 = new byte[] { byArr[idx], byArr[idx + 1] };
                            }
                            // The long result is widened to double. Values above 32767 can only
                            // come from the negative branch of getDataValue.
                            dVal = getDataValue(byData86);
                            // Pixels rejected by clsCommonUtil.checkDoubleValueEnable are skipped.
                            // They leave their cell at its previous value and do not touch the min
                            // or max.
                            if (clsCommonUtil.checkDoubleValueEnable(dVal))
                            {
                                m_dDataArr[x, y] = dVal;
                                // The lock is taken per accepted pixel, so the min and max updates
                                // from different columns cannot interleave.
                                lock (oLock)
                                {
                                    if (dTmpMax < dVal) { dTmpMax = dVal; }
                                    // Zero is excluded from the minimum, so an image whose
                                    // accepted values are all zero keeps the MaxValue sentinel and
                                    // m_dMin is not updated.
                                    if (dTmpMin > dVal && dVal > 0) { dTmpMin = dVal; }
                                }
                            }
                        }
                    });
                    if (dTmpMax != double.MinValue) { m_dMax = dTmpMax; }
                    if (dTmpMin != double.MaxValue) { m_dMin = dTmpMin; }
                }
                // Success only means no exception was thrown. A file length matching no IMG_SIZE
                // row can still succeed with previously set dimensions.
                bRet = true;
            }
            catch (Exception ex)
            {
                // The message is kept on the instance and also handed back through retErr, so both
                // setHeaderInfo and setImageFile can report it.
                m_sErrMsg = ex.Message;
                retErr = m_sErrMsg;
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// Decodes one 16-bit sample. Non-negative values 0 to 32767 pass through unchanged. A
        /// negative value has its sign bit cleared and is multiplied by 32, so 0x8001 gives 1
        /// &lt;&lt; 5 = 32, and the largest result is 32767 × 32 = 1,048,544.
        /// </summary>
        private long getDataValue(byte[] data)
        {
            long lRet = 0;
            short sVal = BitConverter.ToInt16(data, 0);
            short iOmitVal = 0;
            if (sVal < 0)
            {
                // Masking with 0x7fff keeps the low 15 bits, giving a non-negative number before
                // the left shift by 5.
                iOmitVal = (short)(sVal & 0x7fff);
                lRet = iOmitVal;
                lRet <<= 5;
            }
            else
            {
                lRet = sVal;
            }
            return lRet;
        }
        /// <summary>
        /// 画像データの加算処理
        /// </summary>
        public bool sumImgData(clsRaxisImg cImgData)
        {
            bool bRet = false;
            try
            {
                // On the first call into an empty accumulator, geometry, file names, offset,
                // sample size and a header clone come from the source, so later sums use its
                // dimensions.
                if (isNullDataArr())
                {   // データ0なら初回のみヘッダーを含めてコピー 
                    createDataArr((int)cImgData.m_ulWidth, (int)cImgData.m_ulHeight);
                    m_ulHeight = cImgData.m_ulHeight;
                    // Width is taken through the source's Width property, while height uses the
                    // field directly.
                    m_ulWidth = cImgData.Width;
                    m_ulSize = cImgData.m_ulSize;
                    // The file list is copied from the first source only. Later calls do not
                    // append their sources' names.
                    m_arrFileName = new List<string>(cImgData.m_arrFileName.ToArray());
                    m_lOffset = cImgData.m_lOffset;
                    m_iDataByte = cImgData.m_iDataByte;
                    // Cloned so that the accumulator's header is independent of the source object.
                    m_cHeaderData = cImgData.m_cHeaderData.Clone();
                }
                int i = 0;
                int nArrCnt = (int)m_ulHeight;
                // Parallel over rows; each iteration reads and writes only its own row's cells.
                // This is the three-argument setImgData overload, not the byte-array parser above.
                Parallel.For(i, nArrCnt, y => 
                {
                    for (int x = 0; x < (int)m_ulWidth; x++)
                    {
                        double dMyVal = getImgData(x, y);
                        double dOthVal = cImgData.getImgData(x, y);
                        double dRetVal = dMyVal + dOthVal;
                        setImgData(x, y, dRetVal);
                    }
                });
                // Min and max are not rescanned from the summed pixels. They accumulate each added
                // image's own min and max.
                m_dMax += cImgData.m_dMax;
                m_dMin += cImgData.m_dMin;
                bRet = true;
            }
            catch (Exception ex)
            {
                // On failure the method returns false, and any rows already added stay in the
                // accumulator.
                m_sErrMsg = ex.Message;
            }
            return bRet;
        }
    }
    #endregion RAXIS画像ファイル基底クラス
    #region 集計データベース・クラス
    /// <summary>
    /// Collects aggregate results, one clsAggregateData per entry, together with a center point.
    /// </summary>
    public class clsResultData
    {
        private List<clsAggregateData> aggrArr;
        private System.Drawing.PointF pfCenter;

        public PointF Center
        {
            get { return pfCenter; }
            // Stores a new PointF built from the value's coordinates.
            set { pfCenter = new PointF(value.X, value.Y); }
        }

        public clsResultData()
        {
            aggrArr = new List<clsAggregateData>();
        }
        /// <summary>
        /// On finalization the list is cleared and released, then a full garbage collection is
        /// requested.
        /// </summary>
        ~clsResultData()
        {
            aggrArr.Clear();
            aggrArr = null;
            GC.Collect();
        }
        public void clearAggrData()
        {   // 全クリア処理
            // Recreates the list if it has been nulled, as the finalizer does, so clearing always
            // leaves an empty usable list.
            if (aggrArr == null)
            {
                aggrArr = new List<clsAggregateData>();
            }
            aggrArr.Clear();
        }
        public void addrangeAggrData(clsAggregateData[] addData)
        {
            // List.AddRange throws ArgumentNullException for a null array. The array's elements
            // may themselves be null.
            aggrArr.AddRange(addData);
        }
        /// <summary>
        /// Returned as object, so callers must cast to clsAggregateData. An index outside 0 to
        /// Count − 1 throws ArgumentOutOfRangeException.
        /// </summary>
        public Object getAggrData(int idx)
        {
            return aggrArr[idx];
        }
        public int getAggrCnt()
        {
            return aggrArr.Count;
        }
    }
    #endregion
    #region 集計データ・クラス
    /// <summary>
    /// Statistics for one set of pixel coordinates: total count, dead (excluded) count, total,
    /// mean, variance, standard error and the number of files summed.
    /// </summary>
    public class clsAggregateData
    {
        private int m_iDistance;
        public int Distance
        {
            get { return m_iDistance; }
        }
        private int m_iDead;
        public int Dead
        {
            get { return m_iDead; }
        }
        private int m_iCount;
        public int Count
        {
            get { return m_iCount; }
        }
        private double m_dTotal;
        public double Total
        {
            get { return m_dTotal; }
        }
        private double m_dAve;
        public double Average
        {
            get { return m_dAve; }
        }
        private double m_dVariance;
        public double Variance
        {
            get { return m_dVariance; }
        }
        private double m_dStdDev;
        public double StdDev
        {
            get { return m_dStdDev; }
        }
        private int m_iFileCount;
        public int FileCount
        {
            get { return m_iFileCount; }
        }
        private string _sErrMsg = "";
        public string ErrMsg
        {
            get { return _sErrMsg; }
        }

        public clsAggregateData()
        {
            m_iDistance = 0;
            m_iDead = 0;
            m_iCount = 0;
            m_dTotal = 0;
            m_dAve = 0;
            m_dVariance = 0;
            m_dStdDev = 0;
            m_iFileCount = 0;
        }
        /// <summary>
        /// Stores precomputed totals and derives the mean from them; variance and StdDev are left
        /// as they were.
        /// </summary>
        public void setAggrData(int dist, int dead, int cnt, double total, int fileCnt)
        {
            m_iDistance = dist;
            m_iDead = dead;
            m_iCount = cnt;
            m_dTotal = total;
            m_iFileCount = fileCnt;

            setAverage();
        }
        private void setAverage()
        {   // 平均値の算出
            // The mean is taken over non-dead entries, for example 300 / (10 − 4) = 50. If count
            // equals dead, the double division yields infinity or NaN rather than throwing.
            double dAve = m_dTotal / (m_iCount - m_iDead);
            m_dAve = dAve;
        }
        /// <summary>
        /// Scans each coordinate in crdArr against the summed image, excluding masked and negative
        /// samples. If the usable share passes dThreshold, it stores the mean, the variance and the
        /// standard error. It returns true only when at least one sample was usable.
        /// </summary>
        public bool setAggregateDist(clsImgData cImgData, System.Drawing.Point[] crdArr, bool[,] arrMaskData,
                                    int dist, int iFileCnt, double dThreshold)
        {
            bool bRet = false;
            try
            {
                // The counters restart on every call. They are updated even when the threshold
                // later rejects the set.
                m_iDead = 0;    // 0クリア
                m_iCount = 0;
                int nCheckedCnt = 0;
                double dTotal = 0;
                // One slot per coordinate. Masked coordinates never write theirs, so those slots
                // stay 0, and the second pass skips them by checking the mask again.
                double [] dDataArr = new double[crdArr.Length];
                for (int i = 0; i < crdArr.Length; i++)
                {
                    bool bCheck = false;
                    // A null mask means nothing is masked. Mask and image are both indexed [X, Y];
                    // an out-of-range coordinate throws, which is caught below.
                    if (arrMaskData != null && arrMaskData[crdArr[i].X, crdArr[i].Y])
                    {   // マスクされている場合
                        bCheck = true;
                    }
                    double dVal = double.MinValue;
                    if (bCheck)
                    {   // マスクされているなら加算しない
                        m_iDead++;
                    }
                    else
                    {
                        // The image holds summed values, so dividing by the file count gives a
                        // per-file mean, for example 600 / 3 = 200. A count of 0 turns this into
                        // infinity or NaN.
                        dVal  = cImgData.getImgData(crdArr[i].X, crdArr[i].Y);
                        // 積算した分ファイル数で返す
                        dVal /= iFileCnt;
                        // A NaN sample fails both tests, so it is counted in neither nCheckedCnt
                        // nor m_iDead.
                        if (dVal >= 0)
                        {   // データ有りの場合
                            dTotal += dVal;
                            nCheckedCnt++;
                        }
                        else if (dVal < 0)
                        {   // -1場合masked
                            m_iDead++;
                        }
                        // The value is stored whether or not it is negative. The variance pass
                        // then keeps only the non-negative ones.
                        dDataArr[i] = dVal;
                    }
                    // Every coordinate counts, masked or not, so m_iCount ends equal to
                    // crdArr.Length.
                    m_iCount++;
                }
                bool bThresholdOk = false;
                // A threshold of exactly 0 accepts any set, a positive one requires a minimum
                // usable share, and a negative one accepts nothing, so the method returns false.
                if (dThreshold == 0.0)
                {   // 無条件で写す
                    bThresholdOk = true;
                }
                else if (dThreshold > 0)
                { 
                    // Usable share: for example, 100 coordinates with 20 dead give 0.8, which
                    // passes a threshold of 0.75 and fails 0.9. With an empty crdArr this is 0 /
                    // 0, which is NaN and fails.
                    double dUtilRate = (double)(m_iCount - m_iDead) / m_iCount;
                    if (dThreshold <= dUtilRate)
                    {
                        bThresholdOk = true;
                    }
                }

                // Distance, total, mean, variance and StdDev change only when the threshold
                // passes. Otherwise they keep their earlier values.
                if (bThresholdOk)
                { 
                    m_iDistance = dist;
                    m_dTotal = dTotal;
                    m_iFileCount = iFileCnt;
                    // The mean divides by count minus dead, which matches nCheckedCnt unless NaN
                    // samples were seen.
                    setAverage();
                    double dAve = m_dAve;
                    double dVarianceVal = 0;
                    double dEachVal = 0;
                    double dTmpVal = 0;
                    // Second pass: it sums squared deviations from the mean over the same
                    // non-masked, non-negative samples that formed the total.
                    for (int i = 0; i < crdArr.Length; i++)
                    {   
                        bool bMasked = false ;
                        if (arrMaskData != null)
                        {
                            bMasked = arrMaskData[crdArr[i].X, crdArr[i].Y];
                        }
                        if (bMasked == false)
                        {
                            dEachVal = dDataArr[i]; 
                            // Negative samples were counted as dead, so they are left out of the
                            // spread.
                            if (dEachVal >= 0)
                            {
                                dTmpVal = Math.Pow(dEachVal - dAve, 2);
                                dVarianceVal += dTmpVal;
                            }                            
                        }
                    }
                    // With no usable sample the method returns false, even though distance, total
                    // and average were already stored above.
                    if (nCheckedCnt == 0)
                    {  // 値がないなら終了
                        bRet= false;
                    }
                    else
                    {
                        // 分散
                        dVarianceVal /= nCheckedCnt;
                        // 標準偏差
                        double dStdDev = Math.Sqrt(dVarianceVal);
                        // 標準誤差、偏差
                        dStdDev = dStdDev / Math.Sqrt(nCheckedCnt);

                        // Population variance, with StdDev holding the standard error. For
                        // example, samples 2, 4 and 6 have mean 4, squared deviations summing to
                        // 8, variance 8/3 ≈ 2.667, standard deviation ≈ 1.633, and stored StdDev
                        // 1.633 / √3 ≈ 0.943.
                        m_dVariance = dVarianceVal;
                        m_dStdDev = dStdDev;
                        bRet = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is exposed through ErrMsg. The method returns false, and the
                // counters keep whatever values they reached before the exception.
                _sErrMsg = ex.Message;
            }
            return bRet;
        }
    }
    #endregion
}

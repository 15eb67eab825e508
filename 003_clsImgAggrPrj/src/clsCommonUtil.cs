using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace clsImgAggrPrj
{
    /// <summary>
    /// Message kinds passed to clsCommonUtil.showMsg (same codes as its int table)
    /// </summary>
    public enum emMsgButtons
    {
        OK = 0,
        YesNo = 3,
    }

    /// <summary>
    /// Message kinds passed to clsCommonUtil.showMsg (same codes as its int table)
    /// </summary>
    public enum emMsgBtn
    {
        バツのみ表示 = 0,
        はいいいえ = 3,
    }

    /// <summary>
    /// Decimal places passed to clsCommonUtil.getFormatToString
    /// </summary>
    public enum emFormatToString
    {
        Format3 = 3,
        Format7 = 7,
    }

    /// <summary>
    /// 共通処理クラス (messages, number formatting, paths, files, processes)
    /// </summary>
    public class clsCommonUtil
    {
        //// ********************************
        //// 定義
        //// ********************************
        // showMsg int codes: 0 = OK/info, 1 = OK/warning, 2 = OK/error, 3 = Yes/No, 4 = Yes/No/Cancel.
        // The enums below are other names for the same codes.
        public enum emShowMsg { Err = 2, YesNo = 3, YesNoCancel = 4 }
        public enum enumMessageBoxStyleEx { OK_IconWarning = 1 }
        public enum MsgBoxKindTypes { YesNo = 3 }
        public enum emMESSAGE_KIND { ST_NO = 0 }
        public enum MSG_TYPE { Caution = 3 }
        public enum MessageBoxType { Info = 0, Error = 2 }
        public enum emMsgButtonType { OK = 0, YESNO = 3 }

        /// <summary>
        /// Decimal places for getFormatToString
        /// </summary>
        public enum FORMAT_TYPE { F5 = 5 }

        // Characters that a Windows file name cannot hold
        private const string INVALID_FILE_CHARS = "\\/:*?\"<>|";

        //// ********************************
        //// DLLインポート
        //// ********************************
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        #region メッセージ
        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="sMsg">message</param>
        /// <param name="iKind">0 = OK/info, 1 = OK/warning, 2 = OK/error, 3 = Yes/No, 4 = Yes/No/Cancel</param>
        /// <returns>the button pressed</returns>
        public static DialogResult showMsg(string sMsg, int iKind = 0)
        {
            MessageBoxButtons btn = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Information;
            switch (iKind)
            {
                case 1: icon = MessageBoxIcon.Warning; break;
                case 2: icon = MessageBoxIcon.Error; break;
                case 3: btn = MessageBoxButtons.YesNo; icon = MessageBoxIcon.Question; break;
                case 4: btn = MessageBoxButtons.YesNoCancel; icon = MessageBoxIcon.Question; break;
            }
            return MessageBox.Show(sMsg, Application.ProductName, btn, icon);
        }

        public static DialogResult showMsg(string sMsg, MessageBoxButtons btn)
        {
            return MessageBox.Show(sMsg, Application.ProductName, btn);
        }

        public static DialogResult showMsg(string sMsg, MessageBoxIcon icon)
        {
            return MessageBox.Show(sMsg, Application.ProductName, MessageBoxButtons.OK, icon);
        }

        public static DialogResult showMsg(string sMsg, MSG_TYPE emType)
        {
            return showMsg(sMsg, (int)emType);
        }

        public static DialogResult showMsg(string sMsg, MessageBoxType emType)
        {
            return showMsg(sMsg, (int)emType);
        }

        public static DialogResult showMsg(string sMsg, emMsgButtonType emType)
        {
            return showMsg(sMsg, (int)emType);
        }

        public static DialogResult showMsg(string sMsg, emMsgBtn emType)
        {
            return showMsg(sMsg, (int)emType);
        }
        #endregion

        #region 数値
        /// <summary>
        /// 書式文字列の取得 (3 → "0.000")
        /// </summary>
        /// <param name="iDigit">decimal places</param>
        public static string getFormatToString(int iDigit = 3)
        {
            if (iDigit <= 0)
            {
                return "0";
            }
            return "0." + new string('0', iDigit);
        }

        public static string getFormatToString(FORMAT_TYPE emType)
        {
            return getFormatToString((int)emType);
        }

        /// <summary>
        /// 有効値チェック (false for NaN and ±Infinity)
        /// </summary>
        public static bool checkDoubleValueEnable(double dValue)
        {
            return !double.IsNaN(dValue) && !double.IsInfinity(dValue);
        }

        /// <summary>
        /// 最大最小値検索の初期値のままか、無効値ならtrue
        /// </summary>
        /// <param name="dValue">search result</param>
        /// <param name="bMin">true: minimum search (starts at double.MaxValue), false: maximum search</param>
        public static bool checkDoubleValueMaxMin(double dValue, bool bMin)
        {
            double dInit = bMin ? double.MaxValue : double.MinValue;
            return dValue == dInit || !checkDoubleValueEnable(dValue);
        }

        /// <summary>
        /// 最大値と最小値を入れ替えて max ≥ min にする
        /// </summary>
        public static void checkMaxMin(ref double dMax, ref double dMin)
        {
            if (dMax < dMin)
            {
                double dTmp = dMax;
                dMax = dMin;
                dMin = dTmp;
            }
        }

        /// <summary>
        /// 浮動小数点の誤差を除く (15 significant digits; 0.30000000000000004 → 0.3)
        /// </summary>
        public static double correctErrorValue(double dValue)
        {
            if (!checkDoubleValueEnable(dValue))
            {
                return dValue;
            }
            return double.Parse(dValue.ToString("G15", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 目盛り間隔の基準値: 10^(floor(log10 span) - 1), e.g. span 3 → 0.1. NaN for an empty or unusable span.
        /// </summary>
        public static double getIntervalMaxMin(double dMax, double dMin)
        {
            double dSpan = Math.Abs(dMax - dMin);
            if (!(dSpan > 0) || !checkDoubleValueEnable(dSpan))
            {
                return double.NaN;
            }
            int iPow = (int)Math.Floor(correctErrorValue(Math.Log10(dSpan)));
            return correctErrorValue(Math.Pow(10, iPow - 1));
        }

        /// <summary>
        /// 最小値の間隔に対する余り (min 0.23, interval 0.1 → 0.03)
        /// </summary>
        public static double getOffsetValue(double dInterval, double dMin)
        {
            if (!(dInterval > 0) || !checkDoubleValueEnable(dInterval) || !checkDoubleValueEnable(dMin))
            {
                return 0;
            }
            double dRatio = correctErrorValue(dMin / dInterval);
            return correctErrorValue((dRatio - Math.Truncate(dRatio)) * dInterval);
        }

        /// <summary>
        /// 先頭桁の小数位 (0.05 → -2); 0 for values of 1 or more and for unusable values
        /// </summary>
        public static int getDecimalPlaceToValue(double dValue)
        {
            if (dValue == 0 || !checkDoubleValueEnable(dValue))
            {
                return 0;
            }
            int iPow = (int)Math.Floor(correctErrorValue(Math.Log10(Math.Abs(dValue))));
            return Math.Min(iPow, 0);
        }

        /// <summary>
        /// 数値の丸め
        /// </summary>
        /// <param name="dValue">value</param>
        /// <param name="iDigit">decimal places</param>
        /// <param name="iMode">0: round, 1: round up, 2: round down</param>
        public static double getRoundNumeric(double dValue, int iDigit = 0, int iMode = 0)
        {
            if (!checkDoubleValueEnable(dValue))
            {
                return dValue;
            }
            double dPow = Math.Pow(10, iDigit);
            double dWk = correctErrorValue(dValue * dPow);
            switch (iMode)
            {
                case 1: dWk = Math.Ceiling(dWk); break;
                case 2: dWk = Math.Floor(dWk); break;
                default: dWk = Math.Round(dWk, MidpointRounding.AwayFromZero); break;
            }
            return correctErrorValue(dWk / dPow);
        }

        /// <summary>
        /// 表示範囲の余白: widens a limit by 5% of its size (up for a maximum, down for a minimum)
        /// </summary>
        public static double getBuffMaxMin(bool bMax, double dValue)
        {
            if (!checkDoubleValueEnable(dValue))
            {
                return dValue;
            }
            double dBuff = Math.Abs(dValue) * 0.05;
            return correctErrorValue(bMax ? dValue + dBuff : dValue - dBuff);
        }

        /// <summary>
        /// 数値の文字列化 (sInvalid for NaN/Infinity)
        /// </summary>
        public static string getStrNumericDouble(double dValue, string sInvalid, string sFormat)
        {
            if (!checkDoubleValueEnable(dValue))
            {
                return sInvalid;
            }
            return dValue.ToString(sFormat);
        }

        /// <summary>
        /// 左詰め (("7", "0", 4) → "0007")
        /// </summary>
        public static string getDisitNumPadding(string sValue, string sPad, int iWidth)
        {
            string sRet = sValue;
            while (sRet.Length < iWidth && sPad.Length > 0)
            {
                sRet = sPad + sRet;
            }
            return sRet;
        }

        /// <summary>
        /// ファイル数の文字列 ("1 file", "n files")
        /// </summary>
        public static string getFileNumStr(int iNum)
        {
            return iNum.ToString() + (iNum == 1 ? " file" : " files");
        }

        /// <summary>
        /// 番号のアルファベット化 (1 → "A", 26 → "Z", 27 → "AA")
        /// </summary>
        public static string getIdAlphabetStr(int iNum, bool bLower)
        {
            string sRet = "";
            while (iNum > 0)
            {
                iNum--;
                sRet = (char)('A' + iNum % 26) + sRet;
                iNum /= 26;
            }
            return bLower ? sRet.ToLower() : sRet;
        }

        /// <summary>
        /// 文字数制限 (cut to at most iMax characters)
        /// </summary>
        public static string getStrCharacterLimit(string sValue, int iMax)
        {
            iMax = Math.Max(iMax, 0);
            return sValue.Length > iMax ? sValue.Substring(0, iMax) : sValue;
        }

        public static double convNmToA(double dValue)
        {
            return clsSettingUtil.convNMToA(dValue);
        }

        public static double convSToQ(double dValue)
        {
            return clsSettingUtil.convSToQ(dValue);
        }
        #endregion

        #region 日付・その他
        /// <summary>
        /// 現在日時 (dateFmt + " " + timeFmt)
        /// </summary>
        public static string getDate(string sDateFormat, string sTimeFormat)
        {
            return DateTime.Now.ToString(sDateFormat + " " + sTimeFormat);
        }

        public static string getDay(string sFormat)
        {
            return DateTime.Now.ToString(sFormat);
        }

        public static string getTime(string sFormat)
        {
            return DateTime.Now.ToString(sFormat);
        }

        /// <summary>
        /// 使用メモリ (bytes, managed heap)
        /// </summary>
        public static string getMemoryInfo()
        {
            return GC.GetTotalMemory(false).ToString("#,0");
        }

        /// <summary>
        /// ランダムな英数字列
        /// </summary>
        public static string generatePassword(int iLength)
        {
            const string CHARS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            Random rnd = new Random();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < iLength; i++)
            {
                sb.Append(CHARS[rnd.Next(CHARS.Length)]);
            }
            return sb.ToString();
        }
        #endregion

        #region パス・ファイル
        /// <summary>
        /// パス末尾に区切り文字を付ける (an empty path stays empty)
        /// </summary>
        public static string chkPathEnd(string sPath)
        {
            if (string.IsNullOrEmpty(sPath) || sPath.EndsWith("\\") || sPath.EndsWith("/"))
            {
                return sPath;
            }
            return sPath + Path.DirectorySeparatorChar;
        }

        public static bool chkFileExists(string sFile)
        {
            // Under Mono (MONO_IOMAP) a path with backslashes, such as "autorg_kek\...", is found only
            // in its full form.
            return File.Exists(sFile != null && sFile.Contains("\\") ? Path.GetFullPath(sFile) : sFile);
        }

        public static bool chkDirExists(string sDir)
        {
            return Directory.Exists(sDir);
        }

        /// <summary>
        /// 保存ファイル名チェック (characters a file name cannot hold)
        /// </summary>
        public static bool chkSaveFile(string sFileName, ref string retErr)
        {
            if (sFileName.IndexOfAny(INVALID_FILE_CHARS.ToCharArray()) >= 0)
            {
                retErr = "The file name contains characters that cannot be used (\\ / : * ? \" < > |).";
                return false;
            }
            return true;
        }

        public static bool createDirectory(string sDir, ref string retErr)
        {
            try
            {
                Directory.CreateDirectory(sDir);
                return true;
            }
            catch (Exception ex)
            {
                retErr = ex.Message;
                return false;
            }
        }

        public static bool deleteFile(string sFile, ref string retErr)
        {
            try
            {
                File.Delete(sFile);
                return true;
            }
            catch (Exception ex)
            {
                retErr = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 入力パスチェック: legal, rooted, and an existing file or folder
        /// </summary>
        public static bool checkEntryPath(string sPath, ref string retErr)
        {
            if (sPath.Trim().Length == 0 || sPath.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || !Path.IsPathRooted(sPath))
            {
                retErr = "- The path is not valid. ";
                return false;
            }
            if (!File.Exists(sPath) && !Directory.Exists(sPath))
            {
                retErr = "- The path does not exist. ";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 拡張子判定 (sExt with its dot, case-insensitive)
        /// </summary>
        public static bool checkFileExtension(string sFile, string sExt)
        {
            return string.Equals(Path.GetExtension(sFile), sExt, StringComparison.OrdinalIgnoreCase);
        }

        public static string getFileName(string sPath)
        {
            return Path.GetFileName(sPath);
        }

        public static string getFileNameWithoutExtension(string sPath)
        {
            return Path.GetFileNameWithoutExtension(sPath);
        }

        public static string getDirectoryName(string sPath)
        {
            return Path.GetDirectoryName(sPath);
        }

        /// <summary>
        /// 拡張子 (with its dot, case kept)
        /// </summary>
        public static string getFileExtension(string sPath)
        {
            return Path.GetExtension(sPath);
        }

        /// <summary>
        /// テキストファイルの全行読込 (Shift_JIS)
        /// </summary>
        public static bool getFileContents(string sFile, ref string[] retLines, ref string retErr)
        {
            try
            {
                retLines = File.ReadAllLines(sFile, Encoding.GetEncoding("Shift_JIS"));
                return true;
            }
            catch (Exception ex)
            {
                retErr = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// フォルダ内の指定拡張子ファイル一覧 (sorted by name)
        /// </summary>
        /// <param name="sDir">folder</param>
        /// <param name="arrExt">extensions with their dot (".log")</param>
        /// <param name="bFullPath">true: full paths, false: file names only</param>
        public static bool getFileList(string sDir, string[] arrExt, bool bFullPath, ref List<string> retList, ref string retErr)
        {
            retList = new List<string>();
            try
            {
                string[] arrFile = Directory.GetFiles(sDir);
                Array.Sort(arrFile, StringComparer.OrdinalIgnoreCase);
                foreach (string sFile in arrFile)
                {
                    if (Array.Exists(arrExt, sExt => checkFileExtension(sFile, sExt)))
                    {
                        retList.Add(bFullPath ? sFile : Path.GetFileName(sFile));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                retErr = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 接頭文字によるファイル絞込 (prefixes joined with "|" into one regex, matched on the file name)
        /// </summary>
        public static string[] getFileListPrefix(string[] arrFile, string[] arrPrefix)
        {
            List<string> lstRet = new List<string>();
            lstRet.Clear();

            //data file name analysys
            string sPrefix = "";
            // The prefixes are joined with "|" into one regex alternation, for example "abc|def".
            // A single prefix is used untrimmed, and each prefix is treated as a regex with no "^"
            // anchor.
            if (arrPrefix.Length == 1)
            {
                sPrefix = arrPrefix[0];
            }
            else
            {
                int i = 0;
                for (i = 0; i < arrPrefix.Length; i++)
                {
                    if (i>=1)
                    {
                        sPrefix += "|";
                    }
                    sPrefix += arrPrefix[i].Trim();
                }
            }

            int iCount = 0;
            for (iCount = 0; iCount < arrFile.Length; iCount++)
            {
                // The match is made against the file name only, not the full path.
                if (Regex.IsMatch(clsCommonUtil.getFileName(arrFile[iCount]), sPrefix))
                {
                    lstRet.Add(arrFile[iCount]);
                }
            }

            return (lstRet.ToArray());
        }

        /// <summary>
        /// 自然順ソート ("img2" before "img10")
        /// </summary>
        public static bool sortList(IEnumerable<string> src, ref List<string> retList, ref string retErr)
        {
            try
            {
                List<string> lstWk = new List<string>(src);
                lstWk.Sort(new LogicalStringComparer());
                retList = lstWk;
                return true;
            }
            catch (Exception ex)
            {
                retErr = ex.Message;
                return false;
            }
        }
        #endregion

        #region プロセス
        /// <summary>
        /// プロセス起動
        /// </summary>
        /// <param name="sExe">executable</param>
        /// <param name="sArgs">arguments</param>
        /// <param name="bWait">true: wait for the end and read its standard output</param>
        /// <param name="retPid">process id</param>
        /// <param name="retOut">standard output (only when bWait)</param>
        /// <param name="retErr">error message</param>
        public static bool startProcess(string sExe, string sArgs, bool bWait, ref int retPid, ref string retOut, ref string retErr)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(sExe.Contains("\\") ? Path.GetFullPath(sExe) : sExe, sArgs);
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = bWait;
                Process p = Process.Start(psi);
                retPid = p.Id;
                if (bWait)
                {
                    retOut = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                }
                return true;
            }
            catch (Exception ex)
            {
                retErr = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// プロセス取得 (null when no such process is running)
        /// </summary>
        public static Process getProcess(int iPid)
        {
            try
            {
                Process p = Process.GetProcessById(iPid);
                return p.HasExited ? null : p;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// プロセス生存チェック
        /// </summary>
        public static bool checkProcessByPid(int iPid)
        {
            return iPid >= 0 && getProcess(iPid) != null;
        }

        /// <summary>
        /// ウィンドウを前面に出す (no window handle: nothing to do)
        /// </summary>
        public static void activeProcess(IntPtr hWnd)
        {
            if (hWnd != IntPtr.Zero)
            {
                SetForegroundWindow(hWnd);
            }
        }

        /// <summary>
        /// プロセス終了
        /// </summary>
        public static void closeProcess(int iPid)
        {
            Process p = getProcess(iPid);
            if (p != null)
            {
                p.Kill();
            }
        }

        /// <summary>
        /// 同名プロセスが残っていれば終了する
        /// </summary>
        /// <param name="sExeName">image name ("xxx.exe")</param>
        /// <returns>true when one was found</returns>
        public static bool chkProcess(string sExeName)
        {
            Process[] arrProc = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(sExeName));
            foreach (Process p in arrProc)
            {
                p.Kill();
            }
            return arrProc.Length > 0;
        }
        #endregion
    }
}

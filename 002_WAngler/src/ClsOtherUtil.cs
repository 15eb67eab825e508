/*
 * Provides a form that can be kept out of sight and a logger that writes timestamped lines to a
 * per-day file through System.Diagnostics.Trace. The logger takes its file name from the startup
 * day. setTempStart may be called first, so that messages are buffered in memory. setPath then
 * creates the trace listener, replays any buffer and ends buffering. Write, WriteOneLine,
 * HandleMessage and the delete methods all go through the private WriteLine, which either buffers
 * or writes to the listener. If setPath cannot use the directory or hits an exception after the
 * listener is obtained, m_bLogMode becomes false and the public write methods stop producing log
 * output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using clsImgAggrPrj;

namespace WAngler
{
    /* 見えないフォームを生成するためのオーバーライドクラス */
    public class clsInvisibleForm : Form
    {
        /* フィールド */
        protected bool m_bInvisible;

        /* コンストラクタ */
        public clsInvisibleForm(bool bInvisible)
        {
            // The flag has to be set before init runs, because init reads it to decide whether to
            // minimise the window.
            m_bInvisible = bInvisible;
            init();
        }

        /* コンストラクタ */
        public clsInvisibleForm()
        {
        }

        /* 初期化 */
        private void init()
        {
            if (m_bInvisible)
            {
                // Minimised and kept off the taskbar, the form stays out of view even if something
                // shows it through the base Show.
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
            }
        }

        /* 表示設定 */
        new public void Show()
        {
            if (m_bInvisible)
            {
                Hide();
            }
            else
            {
                base.Show();
            }
        }
    }

    /* ログ生成クラス */
    public class clsLog : IDisposable
    {
        /* フィールド値 */
        private const string FILE_SPECIFIC_STR = "wag_sys_";                        // 一意な文字
        private const string LOGMODE_ERR_MSG = "Located in the state where the log can not be output.";

        /// <summary>
        /// Only element 0 is used to build the file name; the whole array is handed to getFileList
        /// as its extension list.
        /// </summary>
        private string[] FILE_EXTENSION = new string[] { ".log" };                  // ファイル拡張子
        private bool m_bLogMode = true;                                             // true:ログ出力中 false:ログ未出力
        private string m_sLogPath = "";                                             // ログ出力パス
        private string m_sStartupDay = "";                                          // 起動日
        private string m_sFileName = "";                                            // ファイル名
        private string m_sErrMsg = "";                                              // エラーメッセージ
        private List<string> m_arrTempOutput;                                       // ログ出力要求を貯める場所
        private DateTime m_dtStartup;                                               // プログラムの起動時刻
        private bool m_bLinkage;                                                    // true:リンク機能動作中 false:通常モード動作中
        /// <summary>
        /// While true, WriteLine appends to m_arrTempOutput instead of the listener, and the write
        /// methods skip Flush because LOG_TL may not exist yet.
        /// </summary>
        private bool m_bTempStart;                                                  // 一回目のtrue：関数毎に一回のみtrue
        private TextWriterTraceListener LOG_TL;
        /* プロパティ */
        // ログ状態のプロパティ
        public bool LOG_MODE
        {
            get { return m_bLogMode; }
        }

        // ログ出力パスのプロパティ
        public string LOG_PATH
        {
            get { return m_sLogPath; }
            set { m_sLogPath = value; }
        }

        // 起動日のプロパティ
        public string STARTUP_DAY
        {
            get { return m_sStartupDay; }
            set { m_sStartupDay = value; }
        }
        
        // エラーメッセージのプロパティ
        public string ErrMsg
        {
            get { return m_sErrMsg; }
        }

        /* コンストラクタ */
        public clsLog(bool bLinkage = false)
        {
            // 起動日付を保存する
            m_dtStartup = DateTime.Today;

            // 起動時間(YYYYMMDD)を保持する
            m_sStartupDay = clsCommonUtil.getDay("yyyyMMdd");

            // ファイル名を設定しておく
            m_sFileName = FILE_SPECIFIC_STR + m_sStartupDay + FILE_EXTENSION[0];

            // リンクかフラグ
            m_bLinkage = bLinkage;
        }

        /* 削除 */
        public void Dispose()
        {
            if (LOG_TL != null)
            {
                LOG_TL.Close();
                LOG_TL.Dispose();
                LOG_TL = null;
            }

            if (m_arrTempOutput != null)
            {
                m_arrTempOutput.Clear();
                m_arrTempOutput = null;
            }

            GC.Collect();
        }

        /* ログのみが先走って出力要求された場合 */
        public void setTempStart()
        {
            // Meant to run before setPath. The two opening lines land in the buffer, but only
            // while m_bLogMode is still true, because WriteOneLine returns early otherwise.
            m_bTempStart = true;
            m_arrTempOutput = new List<string>();
            m_arrTempOutput.Clear();

            WriteOneLine("", false);
            WriteOneLine("<<WAngler Open.>>");
        }

        /* ログ出力先パスの設定 */
        public bool setPath(string path,int iHwnd)
        {
            // 初期化
            String sLogPath = clsCommonUtil.chkPathEnd(path); // 対象パス

            // 指定したパスを確認する
            bool bRtn = clsCommonUtil.chkDirExists(sLogPath);
            // No member ever sets m_bLogMode back to true, so after this branch the logger stays
            // silent for its lifetime.
            if (!bRtn)
            {
                // 指定したパスにアクセスできない場合
                m_sErrMsg = "Error: Directory does not exist.\r\n";
                m_sErrMsg += "   [" + path + "]";
                sLogPath = "";

                // こちらのモードに変更
                m_bLogMode = false;
            }
            else
            {
                // ログ出力パスを保存する
                m_sLogPath = sLogPath;

                // 出力ファイルパスを設定する
                m_sFileName = FILE_SPECIFIC_STR + m_sStartupDay;
                m_sFileName += FILE_EXTENSION[0];
            }

            try
            {
                // ログ出力モードの場合
                if (m_bLogMode)
                {
                    // 共通出力先から削除 
                    System.Diagnostics.Trace.Listeners.Remove("Default");

                    // ログ出力リスナー
                    TextWriterTraceListener LTL = new TextWriterTraceListener(m_sLogPath + m_sFileName, "SystemLog");
                    // ログ出力リスナーを追加
                    System.Diagnostics.Trace.Listeners.Add(LTL);
                    LOG_TL = (TextWriterTraceListener)Trace.Listeners["SystemLog"];

                    // ログだけが先走って出力された場合
                    m_bTempStart = false;
                    if (m_arrTempOutput != null)
                    {
                        // ログ書き出し先も書込みに行く
                        Write(m_arrTempOutput.ToArray(), false);
                    }
                    else
                    {
                        // Without an earlier setTempStart, the opening lines are written straight
                        // to the file now.
                        WriteOneLine("", false);
                        WriteOneLine("<<WAngler Open.>>");
                    }
                }
            }
            catch (Exception e)
            {
                // 初期化
                m_sErrMsg = e.Message;

                // ログファイル準備のエラー発生
                if (LOG_TL != null)
                {
                    LOG_TL.Close();     // 出力クラス終了」
                    LOG_TL.Dispose();   // 出力クラスを解放
                    LOG_TL = null;
                    m_bLogMode = false; // ログモードを止める
                }

                // フラグ
                bRtn = false;
            }

            // True only when the directory check passed and the listener setup raised no
            // exception.
            return bRtn;
        }

        /* ログ出力１行 */
        private void WriteLine(string msg, bool bTime = true)
        {
            string sTime = "";

            // 時刻要求の場合
            if (bTime)
            {
                sTime = clsCommonUtil.getTime("HH:mm:ss fff") + " ";
            }

            string sLine = "";
            // Buffering requires the list created by setTempStart; the timestamp is fixed now,
            // when the line is queued, not when it is replayed.
            if (m_bTempStart)
            {
                // 一旦貯める
                sLine = sTime + msg;
                m_arrTempOutput.Add(sLine);
            }
            else
            {
                // ログ出力する
                Byte[] buf = Encoding.UTF8.GetBytes(msg);
                sLine = sTime + Encoding.UTF8.GetString(buf);
                // Needs either a successful setPath or active buffering; with neither, LOG_TL is
                // null and this line throws NullReferenceException.
                LOG_TL.WriteLine(sLine);
            }
        }

        /* ログ出力複数行 */
        public void Write(string[] arrMsg, bool bTime = true)
        {
            // ログ出力モードではない場合
            if (!m_bLogMode)
            {
                // 処理せず抜ける
                return;
            }

            for (int i = 0; i < arrMsg.Length; i++)
            {
                WriteLine(arrMsg[i], bTime);
            }

            // The listener is flushed once after all lines rather than once per line, and not at
            // all while lines are only being buffered.
            if (!m_bTempStart)
            {
                Flush();
            }
        }

        /* ログ出力１行(元メッセージ保持なし) */
        public void WriteOneLine(string msg, bool bTime = true)
        {
            // ログ出力モードではない場合
            if (!m_bLogMode)
            {
                // 処理せず抜ける
                return;
            }

            WriteLine(msg,bTime);

            if (!m_bTempStart)
            {
                Flush();
            }
            
        }

        /* メッセージをログ・コンソール・メッセージボックスへ出力 */
        public void HandleMessage(string sMessage,
            bool mbEvent = false, bool mbErr = true, bool mbForce = false)
        {
            // With the defaults only the log is written; the console needs mbForce and the message
            // box needs mbEvent.
            if (mbErr && m_bLogMode) { WriteOneLine(sMessage, true); }
            if (mbForce) { Console.WriteLine(sMessage); }
            if (mbEvent) { clsCommonUtil.showMsg(sMessage, 0); }
        }

        /* 複数行のメッセージをログ・コンソール・メッセージボックスへ出力 */
        public void HandleMessage(string[] sMessages,
            bool bMsgBox, bool bLog, bool bConsole)
        {
            if (bLog && m_bLogMode) { Write(sMessages, true); }
            if (bConsole)
            {
                foreach (string sConsMessage in sMessages)
                {
                    Console.WriteLine(sConsMessage);
                }
            }
            if (bMsgBox)
            {
                string sMsg = "";
                foreach (string sMsgMessage in sMessages)
                {
                    // Lines are joined with CRLF between them and no leading separator, so ["a",
                    // "b"] becomes "a\r\nb".
                    if (sMsg.Length > 0) { sMsg += "\r\n"; }
                    sMsg += sMsgMessage;
                }
                clsCommonUtil.showMsg(sMsg, 0);
            }
        }

        /* フラッシュ */
        public void Flush()
        {
            // Throws NullReferenceException if called before setPath has created LOG_TL.
            LOG_TL.Flush();
        }

        /* ログ終了処理 */
        public void Close()
        {
            // ログ出力モードではない場合
            if (!m_bLogMode)
            {
                // 処理せず抜ける
                return;
            }

            // Only writes the closing marker; the listener stays open until Dispose closes and
            // releases it.
            WriteOneLine("<<WAngler Close.>>");
        }

        /* 古いログファイルを削除する */
        public bool deleteDebrisLog()
        {
            bool rtn = true;
            List<String> fileList = new List<string>();
            int iCount = 0;
            m_sErrMsg = "";

            string sRtnMsg = "";

            // ログ出力モードではない場合
            if (!m_bLogMode)
            {
                m_sErrMsg = LOGMODE_ERR_MSG;
                return false;
            }

            try
            {
                // 拡張子filterをOFFにして、取得したファイル一覧を格納する
                if (!clsCommonUtil.getFileList(LOG_PATH, FILE_EXTENSION, false, ref fileList , ref sRtnMsg))
                {
                    // ファイル拡張子確認エラー
                    m_sErrMsg = sRtnMsg;
                    return false;
                }

                // ログ出力
                WriteLine("-->> DeleteDebrisLog Start.");

                for (int i = 0; i < fileList.Count; i++)
                {
                    // 仕様上決まった文字列が含まれているか
                    if (fileList[i].StartsWith(FILE_SPECIFIC_STR, StringComparison.Ordinal))
                    {
                        // 一意な文字が含まれているとき、削除しない
                        continue;
                    }

                    Console.WriteLine(LOG_PATH + fileList[i]);

                    // ファイルを削除する
                    sRtnMsg = "";
                    if (clsCommonUtil.deleteFile(LOG_PATH + fileList[i], ref sRtnMsg))
                    {
                        // ログ出力
                        WriteLine("Delete: " + LOG_PATH + fileList[i]);
                        iCount++;
                    }
                    else
                    {
                        // The header is added only for the first failure, and each failed file
                        // then appends its own line, so m_sErrMsg lists every failure.
                        if (m_sErrMsg.Length == 0) { m_sErrMsg = "It was not possible to delete the log file.\r\n"; }
                        m_sErrMsg += "[" + LOG_PATH + fileList[i] + "]..." + sRtnMsg + "\r\n";

                        // ログ出力
                        WriteLine("NotDelete: " + LOG_PATH + fileList[i]);
                        rtn = false;
                    }
                }
            }
            catch (Exception e)
            {
                rtn = false;
                m_sErrMsg = e.Message;
            }

            // This line is also logged when an exception ended the loop before anything was
            // deleted.
            if (iCount == 0)
            {
                // ログ出力
                WriteLine("DeleteDebrisLog 0 File.");
            }

            // ログ出力
            WriteLine("<<-- DeleteDebrisLog End.");

            if (!m_bTempStart)
            {
                Flush();
            }
            return rtn;
        }

        /* 指定日以前のログファイルを削除する */
        public bool deleteLogFile(int days)
        {
            bool rtn = true;
            List<String> fileList = new List<string>();
            String sDate = "";
            int iCount = 0;
            string sRtnMsg = "";
            m_sErrMsg = "";

            // ログ出力モードではない場合
            if (!m_bLogMode)
            {
                m_sErrMsg = LOGMODE_ERR_MSG;
                return false;
            }

            try
            {
                // 拡張子filterをOFFにして、取得したファイル一覧を格納する
                if (!clsCommonUtil.getFileList(LOG_PATH, FILE_EXTENSION, false, ref fileList , ref sRtnMsg))
                {
                    // ファイル拡張子確認エラー
                    m_sErrMsg = sRtnMsg;
                    return false;
                }

                // 日付計算の準備
                TimeSpan tsDay = new TimeSpan(days, 0, 0, 0);                       // 対象日数
                // For example, with days = 7 the cutoff is midnight seven days before startup. A
                // file dated on that day is not earlier than the cutoff and is kept; older files
                // are deleted.
                DateTime DelTargetDay = m_dtStartup - tsDay;                        // 削除対象日

                // ログ出力
                WriteLine("-->> DeleteLog Start.");

                for (int i = 0; i < fileList.Count; i++)
                {
                    // 拡張子あり、年月日部分の文字列を取り出す(YYYYMMDD)
                    if (fileList[i].Length < FILE_SPECIFIC_STR.Length + 8) { continue; }
                    sDate = fileList[i].Substring(FILE_SPECIFIC_STR.Length, 8);

                    // ファイル名の年月日に変換
                    // A name whose date part is not a valid yyyyMMdd date is skipped.
                    DateTime dtDate;
                    if (!DateTime.TryParseExact(sDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtDate)) { continue; }

                    // 指定日数存在していて、既に以前の場合削除する
                    if (dtDate < DelTargetDay)
                    {
                        Console.WriteLine(LOG_PATH + fileList[i]);

                        // ファイルを削除する
                        sRtnMsg = "";
                        if (clsCommonUtil.deleteFile(LOG_PATH + fileList[i], ref sRtnMsg))
                        {
                            // ログ出力
                            WriteLine("Delete: " + LOG_PATH + fileList[i]);
                            iCount++;
                        }
                        else
                        {
                            if (m_sErrMsg.Length == 0) { m_sErrMsg = "It was not possible to delete the log file.\r\n"; }
                            m_sErrMsg += "[" + LOG_PATH + fileList[i] + "]..." + sRtnMsg + "\r\n";

                            // ログ出力
                            WriteLine("NotDelete: " + LOG_PATH + fileList[i]);
                            rtn = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                rtn = false;
                m_sErrMsg = e.Message;
            }

            // 一つも無かった場合
            if (iCount == 0)
            {
                // ログ出力
                WriteLine("DeleteLog 0 File.");
            }

            // ログ出力
            WriteLine("<<-- DeleteLog End.");

            if (!m_bTempStart)
            {
                Flush();
            }
            return rtn;
        }
    }
}

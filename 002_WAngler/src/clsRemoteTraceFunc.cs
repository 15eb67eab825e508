/*
 * Manages a remote trace client and a separate server process. The server executable is launched
 * with a space-separated Key=Value command line, and the launch is retried until the process is
 * seen alive. Commands and file lists are then sent through the client channel. startClientChannel
 * must succeed once so the process name and marshal are stored; sendServer reuses them to rebuild
 * the channel whenever checkClient reports it down. Server state is tracked only through
 * m_iServerPid, where -1 means no known server.
 */
using System;
using System.Linq;
using RemoteTrance;
using clsImgAggrPrj;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Diagnostics;

namespace WAngler
{
    public class clsRemoteTraceFunc
    {
        RemoteTrance.clsRemoteClient m_cClient;
        public RemoteTrance.clsRemoteClient Client { get { return m_cClient; } }

        /// <summary>
        /// Stays -1 until a launch returns a pid, and is reset to -1 by a failed launch or by
        /// closeServerExe. checkServerExe treats any negative value as not running.
        /// </summary>
        private int m_iServerPid = -1;
        public int ServerPid { get { return m_iServerPid; } }
        private string m_sErrMsg = "";
        public string ErrMsg { get { return m_sErrMsg; } }

        /// <summary>
        /// Set only after a successful startClientChannel so sendServer can reconnect with the same
        /// arguments; empty until then.
        /// </summary>
        string m_sProcessName = "";
        string m_sMarshal = "";


        public clsRemoteTraceFunc()
        {
        }
        /// <summary>
        /// Only drops the reference; it does not stop the client channel or close the server
        /// process.
        /// </summary>
        ~clsRemoteTraceFunc()
        {
            if (m_cClient != null)
            {
                m_cClient = null;
            }
        
        }

        // Start channel and client loop.
        // Start connection somewhere else after the process starting.
        public bool startClientChannel(string sProcessName, string sMarshal)
        {
            bool bReturn = false;
            
            if (m_cClient != null)
            {
                m_cClient = null;
            }
            // If startClient fails, the new client is discarded and its error copied to ErrMsg.
            // The stored name and marshal keep their earlier values.
            m_cClient = new clsRemoteClient(sProcessName, sMarshal);
            if (m_cClient.startClient() == false)
            {
                m_sErrMsg = m_cClient.ErrMsg;
                m_cClient = null;
                bReturn = false;
            }
            else
            {
                m_sProcessName = sProcessName;
                m_sMarshal = sMarshal;
                bReturn = true;
            }
            return bReturn;
        }

        private string getStartServerCommand(bool bExternal, Point pLocation, string sProcessName, string sMarshal, int iInterval, bool bDebug)
        {
            string sReturn = "";

            // Example: true, (10,20), "P", "M", 500, false gives "External=True Location=10,20
            // Process=P Marshal=M Interval=500 Debug=False". Values are not quoted.
            sReturn = "External=" + bExternal.ToString();
            sReturn += " Location=" + pLocation.X.ToString() + "," + pLocation.Y.ToString();
            sReturn += " Process=" + sProcessName;
            sReturn += " Marshal=" + sMarshal;
            sReturn += " Interval=" + iInterval.ToString();
            sReturn += " Debug=" + bDebug.ToString();

            return sReturn;
        }


        private bool startExe(string sStartExe, 
            bool bExternal, Point pLocation, string sProcessName, string sMarshal, int iInterval, bool bDebug)
        {
            bool bReturn = false;
            bool bLoop = true;
            string sCommand = getStartServerCommand(bExternal, pLocation, sProcessName, sMarshal, iInterval, bDebug);
            string sReturn = "";
            string sMsg = "";
            // Up to 10 attempts. A launch that returns a pid waits one second, then checks that
            // the pid is still alive. A failed launch shows a message and retries at once without
            // waiting.
            int iMaxLoopCount = 10;
            int iCurrLoopCount = 0;

            while (bLoop)
            {
                // Start the process.
                if(clsCommonUtil.startProcess(sStartExe, sCommand, false, ref m_iServerPid, ref sReturn, ref sMsg) == false)
                {
                    clsCommonUtil.showMsg("Err: PointPickViewer starting error. ---" + sMsg, 0);
                    // Resetting the pid skips the alive check for this attempt.
                    m_iServerPid = -1;
                }
                // Check server process.
                if (m_iServerPid >= 0)
                {
                    System.Threading.Thread.Sleep(1000);
                    // Success.
                    if (clsCommonUtil.checkProcessByPid(m_iServerPid) == true)
                    {
                        // Done.
                        bLoop = false;
                        bReturn = true;
                    }
                }
                iCurrLoopCount++;
                // After 10 attempts the method returns false, but m_iServerPid may still hold the
                // last launched pid even if that process had already exited.
                if (iCurrLoopCount >= iMaxLoopCount)
                {
                    // Error end.
                    bLoop = false;
                }
            }

            return bReturn;
        }

        public bool startServerExe(string sStartExe,
            bool bExternal, Point pLocation, string sProcessName, string sMarshal, int iInterval, bool bDebug)
        {
            bool bReturn = false;
            bool bProcess = true;

            // If a server is already alive, the user is asked whether to restart it. Answering
            // anything but Yes leaves it running and returns false without launching.
            if (checkServerExe() == true)
            {
                if(clsCommonUtil.showMsg("Do you want to restart it?", 3) == DialogResult.Yes)
                {
                    closeServerExe();
                }
                else
                {
                    bProcess = false;
                }
            }
            if (bProcess == true)
            {
                bReturn = startExe(sStartExe, bExternal, pLocation, sProcessName, sMarshal, iInterval, bDebug);
            } 
            return bReturn;
        }

        public void closeServerExe()
        {
            if(checkServerExe() == true)
            {
                // The pid is cleared only when the process was alive; a stale pid of an exited
                // process stays stored.
                clsCommonUtil.closeProcess(m_iServerPid);
                m_iServerPid = -1;
            }
        }

        public bool checkServerExe()
        {
            bool bReturn = false;
            if (m_iServerPid >= 0)
            {
                bReturn = clsCommonUtil.checkProcessByPid(m_iServerPid);
            }
            return bReturn;
        }


        // Check client channel.
        public bool checkClient()
        {
            bool bReturn = true;

            if (m_cClient == null)
            {
                bReturn = false;
            }
            else if(m_cClient.checkClientChannel() == false)
            {
                bReturn = false;
            }

            return bReturn;
        }


        // Send trace message to server.
        private bool sendServer(RemoteTrance.emRemoteTraceCommand emCommand, string[] arrFile, double dPoint)
        {
            Console.WriteLine("-->sendServer " + emCommand.ToString());
            bool bReturn = false;
            string sMsg = "";

            // Reconnects with the saved name and marshal. If that fails, m_cClient stays null, the
            // send is skipped and false is returned, with ErrMsg set by startClientChannel.
            if (checkClient() == false)
            {
                m_cClient = null;
                if (startClientChannel(m_sProcessName, m_sMarshal) == false)
                {
                    bReturn = false;
                }
            }

            if (m_cClient != null)
            {
                try
                {
                    sMsg = "SendServer:";
                    Console.WriteLine(sMsg);
                    sMsg = "-Command: " + emCommand.ToString();
                    Console.WriteLine(sMsg);
                    sMsg = "-Point: " + dPoint.ToString();
                    Console.WriteLine(sMsg);
                    sMsg = "-File: " + arrFile.Length.ToString() + "\r\n";
                    Console.WriteLine(sMsg);

                    // The command enum is sent as its int value. Any exception from the transfer
                    // is caught and its message stored in ErrMsg.
                    m_cClient.FileInfo.DataTrance((int)emCommand, arrFile, dPoint);
                    bReturn = true;
                }
                catch (Exception e)
                {
                    m_sErrMsg = "sendServer Err: Cmd=" + emCommand.ToString() + " Msg=" + e.Message;
                    bReturn = false;
                }
            }

            return bReturn;
        }

        public bool sendDataCommand(double dPoint, string[] arrFile)
        {
            // Always sends embefore_align. ToArray hands sendServer a new array rather than the
            // caller's own.
            bool bReturn = sendServer(emRemoteTraceCommand.embefore_align, arrFile.ToArray(), dPoint);
            return bReturn;
        }
        public bool sendCommand(RemoteTrance.emRemoteTraceCommand emCom)
        {
            // Commands without data are sent with an empty file array and point 0.
            bool bReturn = sendServer(emCom, new string[0], 0);
            return bReturn;
        }
    }
}

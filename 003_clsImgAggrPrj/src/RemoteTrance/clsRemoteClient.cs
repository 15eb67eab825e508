using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using RemoteTranceObject;

namespace RemoteTrance
{
    /// <summary>
    /// Client side (WAngler): a proxy of the clsFileInfo the viewer published at
    /// ipc://process/marshal.
    /// </summary>
    public class clsRemoteClient
    {
        // One client channel serves every client of the process.
        private static IpcClientChannel m_cChannel = null;

        private string m_sProcessName = "";
        private string m_sMarshal = "";

        private clsFileInfo m_cFileInfo = null;
        public clsFileInfo FileInfo { get { return m_cFileInfo; } }

        private string m_sErrMsg = "";
        public string ErrMsg { get { return m_sErrMsg; } }

        public string ProcessUri { get { return "ipc://" + m_sProcessName; } }

        public clsRemoteClient(string sProcessName, string sMarshal)
        {
            m_sProcessName = sProcessName;
            m_sMarshal = sMarshal;
        }

        /// <summary>
        /// Gets the proxy and waits until the server answers. The viewer is started just before
        /// this call and may not have opened its port yet, so it tries for about 5 seconds.
        /// </summary>
        public bool startClient()
        {
            try
            {
                if (m_cChannel == null)
                {
                    m_cChannel = new IpcClientChannel();
                    ChannelServices.RegisterChannel(m_cChannel, false);
                }
                m_cFileInfo = (clsFileInfo)Activator.GetObject(typeof(clsFileInfo), ProcessUri + "/" + m_sMarshal);
            }
            catch (Exception e)
            {
                m_sErrMsg = "startClient Err: " + e.Message;
                return false;
            }

            for (int i = 0; i < 10; i++)
            {
                if (checkClientChannel()) return true;
                Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// True only when the server answers a call.
        /// </summary>
        public bool checkClientChannel()
        {
            try
            {
                m_cFileInfo.GetLifetimeService();
                return true;
            }
            catch (Exception e)
            {
                m_sErrMsg = "checkClientChannel Err: " + e.Message;
                return false;
            }
        }
    }
}

using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using RemoteTranceObject;

namespace RemoteTrance
{
    /// <summary>
    /// Server side (PointPickViewer): opens the IPC port named by the process name and publishes
    /// one clsFileInfo under the marshal name, i.e. at ipc://process/marshal.
    /// </summary>
    public class clsRemoteTraceServer
    {
        private clsFileInfo m_cFileInfo = new clsFileInfo();
        public clsFileInfo FileInfo { get { return m_cFileInfo; } }

        // Channel URI, empty when the server did not start.
        private string m_sProcessUri = "";
        public string ProcessUri { get { return m_sProcessUri; } }

        public clsRemoteTraceServer(string sProcessName, string sMarshal)
        {
            // The viewer calls this in its form constructor without try/catch, so a failure is
            // only logged and leaves ProcessUri empty.
            try
            {
                IpcServerChannel cChannel = new IpcServerChannel(sProcessName, sProcessName);
                ChannelServices.RegisterChannel(cChannel, false);
                RemotingServices.Marshal(m_cFileInfo, sMarshal, typeof(clsFileInfo));
                m_sProcessUri = cChannel.GetChannelUri();
            }
            catch (Exception e)
            {
                Console.WriteLine("Err: clsRemoteTraceServer " + e.Message);
            }
        }

        /// <summary>
        /// Command of the given name; Non when the name is unknown.
        /// </summary>
        public emRemoteTraceCommand getCommandToString(string sName)
        {
            emRemoteTraceCommand emCommand;
            if (!Enum.TryParse(sName, out emCommand))
            {
                emCommand = emRemoteTraceCommand.Non;
            }
            return emCommand;
        }
    }
}

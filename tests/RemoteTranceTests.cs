/*
 * Checks the remote trace link between a client and a server. The server side runs in a second app
 * domain, the client sends one command with two file names and a point, and the test reads what
 * the server's OnTrance event recorded. Two further tests check that a client with no server fails
 * with a message, and how command names map to emRemoteTraceCommand values.
 */
using System;
using System.IO;
using RemoteTrance;
using RemoteTranceObject;
using Xunit;

namespace Tests
{
    public class RemoteTranceTests
    {
        /// <summary>
        /// Runs the viewer's side in its own app domain, which has its own remoting channels.
        /// </summary>
        public class ServerHost : MarshalByRefObject
        {
            private clsRemoteTraceServer m_cServer;
            /// <summary>
            /// Set by the OnTrance handler and read through the cross-domain proxy; it holds only
            /// the most recent event.
            /// </summary>
            public clsFileInfo.clsFileInfoEventArg Last;

            public void Start(string sProcess, string sMarshal)
            {
                m_cServer = new clsRemoteTraceServer(sProcess, sMarshal);
                m_cServer.FileInfo.OnTrance += e => Last = e;
            }
        }

        [Fact]
        public void ClientCommandReachesServerOnTrance()
        {
            // Client and server must be built with the same process name and "message" to meet, so
            // a fresh name per run keeps runs apart.
            string sProcess = "RtTest_" + Guid.NewGuid().ToString("N");
            // Pointing ApplicationBase at the test assembly's folder lets the new domain load
            // ServerHost.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(ServerHost).Assembly.Location) };
            AppDomain domain = AppDomain.CreateDomain("viewer", null, setup);
            ServerHost host = (ServerHost)domain.CreateInstanceAndUnwrap(typeof(ServerHost).Assembly.FullName, typeof(ServerHost).FullName);
            host.Start(sProcess, "message");

            clsRemoteClient client = new clsRemoteClient(sProcess, "message");
            Assert.True(client.startClient(), client.ErrMsg);
            client.FileInfo.DataTrance((int)emRemoteTraceCommand.embefore_align, new[] { "a.dat", "b.dat" }, 2.5);

            // Checked right after DataTrance returns, so the event must already have reached the
            // server's handler; the test expects it to report CMD_LOAD_DATA.
            Assert.Equal((int)emRemoteTraceCommand.CMD_LOAD_DATA, host.Last.Command);
            Assert.Equal(new[] { "a.dat", "b.dat" }, host.Last.FileList);
            Assert.Equal(2.5, host.Last.Point);
            Assert.True(client.checkClientChannel());
        }

        [Fact]
        public void StartClientWithoutServerFails()
        {
            clsRemoteClient client = new clsRemoteClient("RtTest_none_" + Guid.NewGuid().ToString("N"), "message");
            Assert.False(client.startClient());
            Assert.NotEqual("", client.ErrMsg);
        }

        [Fact]
        public void UnknownCommandNameIsNon()
        {
            clsRemoteTraceServer server = new clsRemoteTraceServer("RtTest_" + Guid.NewGuid().ToString("N"), "message");
            Assert.Equal(emRemoteTraceCommand.Non, server.getCommandToString("Trace Start"));
            Assert.Equal(emRemoteTraceCommand.ACTION_Picking, server.getCommandToString("DrawStart"));
        }
    }
}

using System;

namespace RemoteTranceObject
{
    /// <summary>
    /// The object the viewer publishes. The client calls DataTrance through a proxy and the
    /// viewer receives the command in OnTrance.
    /// </summary>
    public class clsFileInfo : MarshalByRefObject
    {
        /// <summary>
        /// Arguments of one received command.
        /// </summary>
        [Serializable]
        public class clsFileInfoEventArg
        {
            private int m_iCommand;
            private string[] m_arrFileList;
            private double m_dPoint;

            public int Command { get { return m_iCommand; } }
            public string[] FileList { get { return m_arrFileList; } }
            public double Point { get { return m_dPoint; } }

            public clsFileInfoEventArg(int command, string[] fileList, double point)
            {
                m_iCommand = command;
                // The receiver reads FileList.Length, so null becomes an empty list.
                m_arrFileList = fileList ?? new string[0];
                m_dPoint = point;
            }
        }

        public delegate void OnTranceHandler(clsFileInfoEventArg e);
        public event OnTranceHandler OnTrance;

        /// <summary>
        /// Called by the client. Raises OnTrance on the channel's thread in the server process.
        /// </summary>
        public void DataTrance(int iCommand, string[] arrFile, double dPoint)
        {
            OnTranceHandler handler = OnTrance;
            if (handler != null)
            {
                handler(new clsFileInfoEventArg(iCommand, arrFile, dPoint));
            }
        }

        /// <summary>
        /// The published object lives as long as the viewer.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}

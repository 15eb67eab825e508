namespace RemoteTrance
{
    /// <summary>
    /// Commands sent from WAngler to PointPickViewer. Only the number crosses the channel, so
    /// names of the three generations that mean the same command share one value.
    /// </summary>
    public enum emRemoteTraceCommand
    {
        Non = 0,
        CMD_UNKNOWN = 0,
        Start = 1,
        CMD_EXECUTE = 1, // show the viewer
        Stop = 2,
        CMD_DATA_CLEAR = 2, // close the viewer
        OutputData = 3,
        CMD_LOAD_DATA = 3, // files and point
        embefore_align = 3,
        CheckFile = 4,
        CMD_DATA_OUTPUT = 4, // save prompt
        DrawStart = 5,
        CMD_DRAW_START = 5, // monitor on
        ACTION_Picking = 5,
        DrawStop = 6,
        CMD_REALTIME_MODE_STOP = 6, // monitor off
        ACTION_PickingStop = 6,
        CMD_DRAW_DATA = 7, // draw the received files now
        DrawClosed = 8,
        CMD_END_PLOT = 8,
    }

    /// <summary>
    /// Parameterless callback used to run a received command on the UI thread.
    /// </summary>
    public delegate void RemoteTraceDelegate();
}

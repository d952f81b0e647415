namespace qualelia.CaptureCAM
{
    public enum CCPlayerCommand
    {
        Stop = 0,
        Live,
        Replay
    }

    public enum CCPlayerStatus
    {
        Stopped = 0,
        Playing,
        NoVideo,
        NotConnected,
        AccessDenied,
        NoRecords,
        ReplayError
    }

    /// <summary>
    /// Live stream choice: Auto picks the alternative stream that fits the control, Main is stream 0,
    /// values above 0 are alternative stream ids.
    /// </summary>
    public enum CCPlayerLiveStream
    {
        Auto = -1,
        Main = 0
    }

    [System.Flags]
    public enum StreamCmdFlags
    {
        None = 0,
        SetTimestamp = 1,
        SetSpeed = 2,
        DoSeekFrame = 4,
        PauseGraph = 8,
        Internal = 16
    }

    public interface ICCExportProgress
    {
        bool UpdateProgress(double pos, long timestamp);
        void Finished(bool bSuccess, string message);
    }

    public interface ICCExportProgress2 : ICCExportProgress
    {
        bool UpdateProgress(double pos, ExportStatus status);
    }
}

using System;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// Options of CCLogger.SafeExecute.
    /// </summary>
    [Flags]
    public enum CCLoggerFlag
    {
        None = 0,
        IgnoreDisposedException = 1,
        MessageOnly = 2
    }
}

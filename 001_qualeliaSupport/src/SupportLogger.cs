/*
 * Sends internal diagnostic messages to one optional reporter assigned by the host; when none is
 * set, messages are dropped.
 */
namespace qualelia.Support
{
    public static class SupportLogger
    {
        public static IReporter? Logger { get; set; }

        internal static void Log(ReportLevel level, string message) => Logger?.Report(level, message);
        internal static void DebugLog(string message) => Log(ReportLevel.Debug, message);
    }
}

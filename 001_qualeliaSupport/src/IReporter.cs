/*
 * The sink the host hands to SupportLogger.Logger; the progress reporter uses it too for status texts.
 */
namespace qualelia.Support
{
    public interface IReporter
    {
        void Report(ReportLevel level, string message);
    }

    public enum ReportLevel
    {
        Debug,
        Info,
        Error
    }
}

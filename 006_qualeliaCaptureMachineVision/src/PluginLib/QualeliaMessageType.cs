/*
 * Names three message kinds, in order: information, warning and error.
 */
namespace qualelia.Capture.MachineVision.PluginLib
{
    public enum QualeliaMessageType
    {
        Information,
        Warning,
        Error,
    }
}

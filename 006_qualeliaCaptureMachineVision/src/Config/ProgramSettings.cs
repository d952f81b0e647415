/*
 * Holds the plug-in settings handed to the constructor and exposes them read-only to the rest of
 * the program.
 */
using qualelia.Capture.MachineVision.PluginLib;

namespace qualelia.Capture.MachineVision.Config
{
    public class ProgramSettings
    {
        public ProgramSettings(PluginSettings pluginSettings)
        {
            PluginSettings = pluginSettings;
        }

        public PluginSettings PluginSettings { get; }
    }
}

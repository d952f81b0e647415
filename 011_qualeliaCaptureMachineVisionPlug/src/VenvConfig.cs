using qualelia.Logging;
using System;
using System.IO;

namespace qualelia.Capture.MachineVision.Plugins.Python
{
    /// <summary>
    /// Simple class to load the venv config and store the relevant data as properties.
    /// </summary>
    internal class VenvConfig
    {
        /// <summary>
        /// The virtual environment directory.
        /// </summary>
        public string VenvDirectory { get; private set; }

        /// <summary>
        /// The home directory (sometimes called the python directory).
        /// </summary>
        public string Home { get; private set; } = null;

        public bool IncludeSystemSitePackages { get; private set; } = false;

        public string Version { get; private set; } = null;

        public string Executable { get; private set; } = null;

        public string Command { get; private set; } = null;

        /// <summary>
        /// Loads the Config of a venv located at the specified path
        /// </summary>
        /// <param name="path">Path of the .cfg file</param>
        /// <returns>the loaded venv config</returns>
        public static VenvConfig Load(string path)
        {
            if (!File.Exists(path))
                return null;

            try
            {
                var config = new VenvConfig();
                // The venv directory is the folder containing pyvenv.cfg, not any value read from
                // inside the file.
                config.VenvDirectory = Path.GetDirectoryName(path);

                foreach (var line in File.ReadLines(path))
                {
                    // Lines without an equals sign are skipped; only the first equals sign splits
                    // a line, so values may contain further equals signs.
                    int keyIndexSplit = line.IndexOf('=');
                    if (keyIndexSplit < 0)
                        continue;
                    string key = line.Substring(0, keyIndexSplit).Trim();
                    string value = line.Substring(keyIndexSplit + 1).Trim();

                    // Keys are matched case-sensitively, and unknown keys are ignored. A key that
                    // appears more than once keeps its last value.
                    switch (key)
                    {
                        case "home":
                            config.Home = value;
                            break;

                        case "include-system-site-packages":
                            // If the value does not parse, it becomes false. bool.TryParse accepts
                            // "true" and "false" in any letter case.
                            bool.TryParse(value, out bool _val);
                            config.IncludeSystemSitePackages = _val;
                            break;

                        case "version":
                            config.Version = value;
                            break;

                        case "executable":
                            config.Executable = value;
                            break;

                        case "command":
                            config.Command = value;
                            break;
                    }
                }

                return config;
            }
            catch(Exception ex)
            {
                // A read error is logged and null is returned, which callers treat the same as
                // having no venv.
                qualeliaLogger.Log(Level.Exception, ex);
            }

            return null;
        }
    }
}

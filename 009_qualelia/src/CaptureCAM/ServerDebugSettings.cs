/*
 * Holds the server's debug switches as one process-wide instance persisted to debugconfig.xml in
 * the server's program data folder. The static constructor loads the file, writes it straight back
 * and watches it, so edits on disk replace Instance. Load falls back to defaults when the file is
 * missing or cannot be parsed. The UI methods map the public properties to DebugSetting entries by
 * reflection and back, saving after each update.
 */
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace qualelia.CaptureCAM
{
    [Serializable]
    public class ServerDebugSettings
    {
        public bool DebugFrameProcTimes { get; set; }
        /// <summary>
        /// The initializer also runs during deserialization, so a file without this element keeps
        /// 5.
        /// </summary>
        public int DebugFrameProcTimesInterval { get; set; } = 5;
        public bool DebugRTSP { get; set; }
        public bool DumpInvalidFrames { get; set; }
        public bool DebugWriterSizeQueues { get; set; }
        public bool DebugCameraObjectId { get; set; }
        public bool DebugTimer { get; set; }
        public DebugMode DebugTimestampCorrectionMode { get; set; }
        public bool BufferpoolStatistics { get; set; }
        public bool SystemMemoryStatusDump { get; set; }
        public bool OldVideoIsDeleted { get; set; }
        public bool DebugOptrisSdkLog { get; set; }
        public bool DebugSocketConnections { get; set; }

        /// <summary>
        /// Stays null in a process whose entry assembly path contains the name tested in the static
        /// constructor, because loading is skipped there.
        /// </summary>
        public static ServerDebugSettings Instance { get; private set; }
        private static readonly string FilePath;
        
        static ServerDebugSettings()
        {
            FilePath = ProgramDataPath.GetAbsolutePath("debugconfig.xml", PathHelper.Application.Server);

            if (!Assembly.GetEntryAssembly().Location.Contains("qualeliaCCManager.exe"))
            {
                Instance = Load();
                // Writing back right after loading adds elements for properties the file lacked
                // and creates the file on first start, which the watcher below depends on.
                Instance?.Save();

                if (File.Exists(FilePath))
                {
                    var watchFile = new FileWatcher(FilePath);
                    // Each reload replaces Instance with a new object; code holding the previous
                    // object keeps the previous values.
                    watchFile.ContentChanged += Watcher_ContentChanged;
                }
            }
        }

        private static void Watcher_ContentChanged(object sender, FileChangedEventArgs e)
        {
            Instance = Load();
        }

        public void Save()
        {
            if (string.IsNullOrWhiteSpace(FilePath))
            {
                qualeliaLogger.Log(Level.Exception, "Server debug settings: invalid file path");
            }
            else
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(ServerDebugSettings));
                    using (var writer = new StreamWriter(FilePath))
                    {
                        serializer.Serialize(writer, this);
                    }
                }
                catch (Exception ex)
                {
                    qualeliaLogger.Log(Level.Exception, "Server debug settings: write error", ex);
                }
            }
        }
        public static ServerDebugSettings Load()
        {
            if (!File.Exists(FilePath))
            {
                qualeliaLogger.Log(Level.Info, "Server debug settings: Initial initization");
                return new ServerDebugSettings();
            }

            try
            {
                var serializer = new XmlSerializer(typeof(ServerDebugSettings));
                using (var reader = new StreamReader(FilePath))
                {
                    return serializer.Deserialize(reader) as ServerDebugSettings;
                }
            }
            catch (Exception)
            {
                //ignore the exception and use the default settings
                qualeliaLogger.Log(Level.Exception, "Server debug settings parse error, backing up the file before creating a new one.");
                try
                {
                    // The unreadable file is renamed so a later Save can write a fresh file
                    // without losing it; if the move fails, the file stays where it is.
                    File.Move(FilePath, FilePath + ".backup");
                }
                catch (Exception)
                {
                    qualeliaLogger.Log(Level.Exception, "Error creating server debug settings backup file");
                }
                return new ServerDebugSettings();
            }
        }

        public List<DebugSetting> ConvertToUiSettings()
        {
            var result = new List<DebugSetting>();
            // Only public instance properties are listed, so the static Instance is left out.
            // Display names come from resources keyed DebugSettings_<name>, falling back to the
            // property name; tooltips may be null.
            foreach (var prop in typeof(ServerDebugSettings).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var propType = prop.PropertyType;
                var niceName = Utility.Properties.Resources.ResourceManager.GetString("DebugSettings_" + prop.Name) ?? prop.Name;
                var toolTipText = Utility.Properties.Resources.ResourceManager.GetString("DebugSettings_Tooltip_" + prop.Name);
                //bool and int need no special conversion
                object propValue = prop.GetValue(this);
                Dictionary<string, string> enumValues = new Dictionary<string, string>();
                // Example: DebugTimestampCorrectionMode set to KeyFramesOnly yields the string
                // "KeyFramesOnly". Its texts are looked up as DebugMode_Disabled,
                // DebugMode_KeyFramesOnly and DebugMode_AllFrames.
                if (propType.IsEnum)
                {
                    enumValues = propType.GetEnumNames().ToDictionary(name => name, name => Utility.Properties.Resources.ResourceManager.GetString(propType.Name + "_" + name));
                    propValue = propValue.ToString();
                }
                result.Add(new DebugSetting(propType, prop.Name, niceName, toolTipText, enumValues, propValue));
            }
            return result;
        }

        public void UpdateFromUiSettings(ICollection<DebugSetting> uiSettings)
        {
            var props = typeof(ServerDebugSettings).GetProperties();
            foreach (var prop in props)
            {
                // Settings are matched by name; properties without an entry keep their value, and
                // among duplicate names the first entry wins.
                var uiSetting = uiSettings.FirstOrDefault(x => x.Name == prop.Name);
                if (uiSetting != null)
                {
                    var newValue = uiSetting.Value;
                    if (prop.PropertyType.IsEnum)
                    {
                        // Enum values arrive as names and are parsed here, outside the try, so
                        // only SetValue failures such as a wrong value type are logged and
                        // skipped.
                        newValue = Enum.Parse(prop.PropertyType, newValue.ToString());
                    }
                    try
                    {
                        prop.SetValue(this, newValue);
                    }
                    catch (Exception)
                    {
                        qualeliaLogger.LogFormat(Level.Exception, "Server debug settings: '{0}' is invalid for the field '{1}'", newValue, prop.Name);
                    }
                }
            }
            // Persists every property, changed or not.
            Save();
        }

        public enum DebugMode
        {
            Disabled,
            KeyFramesOnly,
            AllFrames,
        }
    }
}

/*
 * Writes a log into a folder and prints it back. It then round-trips a settings object through an
 * XML file, and finally parses a thermal-camera layout file and round-trips that through XML too.
 * The log file's path is taken before Close, and the file is read only after Close. CameraSettings
 * marks the properties that XmlHelper saves and loads. The layout part prints each ROI and checks
 * that the raw layout text survives ToXmlString and FromXmlString.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using qualelia.Capture.Utility.ThermalCameras;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;
using qualelia.Logging.Loggers;

namespace example
{
    /// <summary>009: &lt;folder&gt; &lt;optris layout file&gt; — writes an application log and a settings file
    /// into the folder, reads the settings back and parses the thermal-camera layout.</summary>
    internal static class Part009
    {
        /// <summary>A host's settings object: the members marked [XmlSerialized] are saved, in their order.</summary>
        private class CameraSettings : IXmlSerializable
        {
            /// <summary>
            /// The first XmlSerialized argument gives each member's position in the saved order, 0
            /// to 4.
            /// </summary>
            [XmlSerialized(0)] public string Name { get; set; } = "";
            [XmlSerialized(1)] public int Port { get; set; } = 554;
            [XmlSerialized(2)] public bool Enabled { get; set; }
            /// <summary>
            /// Area and FramesPerSecond also pass a name; FramesPerSecond is stored under "Fps",
            /// not its property name, with "25" as a third argument that matches its initializer.
            /// </summary>
            [XmlSerialized(3, "Area")] public RectangleF Area { get; set; }
            [XmlSerialized(4, "Fps", "25")] public double FramesPerSecond { get; set; } = 25;

            public string XmlNodeName => "CameraSettings";
            /// <summary>
            /// Both encryption flags are ignored: saving and loading go straight to XmlHelper with
            /// this object, so the attributes above decide what is written and read.
            /// </summary>
            public void SaveToXml(XmlWriter writer, bool useAesEncryption) => XmlHelper.SaveMembersWithAttribute(this, writer);
            public void LoadFromXml(XmlNode node, bool isReadOnly, bool useAesDecryption) => XmlHelper.LoadMembersWithAttribute(this, node);

            /// <summary>
            /// InvariantCulture makes the output the same on any machine: 12.5 prints as 12.5, not
            /// 12,5, so the saved and reloaded lines compare as text.
            /// </summary>
            public override string ToString() => string.Format(CultureInfo.InvariantCulture,
                "Name={0} Port={1} Enabled={2} Area={3},{4},{5},{6} Fps={7}", Name, Port, Enabled, Area.X, Area.Y, Area.Width, Area.Height, FramesPerSecond);
        }

        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: example.exe 009 <folder> <optris layout file>");
                return 2;
            }
            var folder = Path.GetFullPath(args[0]);
            Directory.CreateDirectory(folder);

            CCLogger.Open(folder, "example009");
            CCLogger.Log(Level.Info, "example 009 started");
            CCLogger.LogFormat(Level.Warning, "layout file: {0}", args[1]);
            // The lambda always throws; the run reaches the next line only because SafeExecute
            // handles the exception.
            CCLogger.SafeExecute(() => throw new InvalidOperationException("handled by SafeExecute"));
            // The cast expects the active logger to be a FileLogger and throws
            // InvalidCastException if it is not.
            Console.WriteLine("SafeExecute logged the exception to " + ((FileLogger)qualeliaLogger.Logger).FilePath);
            var logFile = CCLogger.CurrentLogFile;
            CCLogger.Close();
            Console.WriteLine("log: " + logFile);
            foreach (var line in File.ReadAllLines(logFile))
                Console.WriteLine("  " + line);

            var settings = new CameraSettings { Name = "Gate 3", Port = 8554, Enabled = true, Area = new RectangleF(0.1f, 0.2f, 0.5f, 0.25f), FramesPerSecond = 12.5 };
            var settingsFile = Path.Combine(folder, "settings.xml");
            File.WriteAllText(settingsFile, settings.ToXmlString());
            // Loading into a fresh instance shows that each printed value came back from the file
            // rather than from an initializer; Port, for one, would otherwise read 554.
            var loaded = new CameraSettings().FromXmlString(File.ReadAllText(settingsFile), false, false);
            Console.WriteLine("settings saved: " + settingsFile);
            Console.WriteLine("  saved:    " + settings);
            Console.WriteLine("  reloaded: " + loaded);

            var layout = OptrisLayoutXmlParser.LoadFile(args[1]);
            Console.WriteLine($"layout {args[1]}: {layout.Count} ROI(s)");
            foreach (var roi in layout)
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0}: {1} at {2:0.###},{3:0.###} size {4:0.###}x{5:0.###}, info {6} ({7})",
                    roi.Name, roi.Shape, roi.NormalizedRect.X, roi.NormalizedRect.Y, roi.NormalizedRect.Width, roi.NormalizedRect.Height,
                    roi.IsShowRoiInfoEnabled ? "shown" : "hidden", roi.RoiInfoAlignment));
            // The raw file text is put into RoiFileXml before the round trip, so the comparison
            // below checks that this text survives ToXmlString and FromXmlString unchanged.
            layout.RoiFileXml = File.ReadAllText(args[1]);
            var copy = new RoiLayout().FromXmlString(layout.ToXmlString(), false, false);
            Console.WriteLine($"layout round trip: {copy.Count} ROI(s), layout file kept: {copy.RoiFileXml == layout.RoiFileXml}");
            return 0;
        }
    }
}

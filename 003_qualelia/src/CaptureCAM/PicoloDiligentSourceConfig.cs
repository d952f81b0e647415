/*
 * Describes an analog capture source: connector number, video standard, compression settings and
 * clamped image adjustments. It has XML save and load, import from an attribute-based camera node,
 * and comparison. Setting VideoStandard also sets Width, Height and FrameDuration, so load and
 * import apply the standard through the property rather than the field. If the config is loaded
 * read-only or with a different Version, it keeps its raw XML and saves that instead. InitSource
 * assigns the lowest connector not taken by a PicoloAnalog camera in a given list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public class PicoloDiligentSourceConfig : CameraSourceConfig, IAnalogSource
    {

        /// <summary>
        /// Written on every save; a load that finds a different value switches the config into
        /// read-only raw-XML mode.
        /// </summary>
        private const int Version = 1;

        public int Connector;

        protected string videoStandard;
        public string BitrateControl;
        public int AverageBitRate;
        public int VideoQuality;
        public string GopStructure;
        private int brightness;
        private int contrast;
        private int saturation;
        private int surfaceCount;

        /// <summary>
        /// The defaults go through the property setters, so they pass the clamps and VideoStandard
        /// applies PAL size and timing.
        /// </summary>
        public PicoloDiligentSourceConfig()
        {
            Connector = 1;
            VideoStandard = "PAL";
            BitrateControl = "CBR";
            AverageBitRate = 1500000;
            VideoQuality = 90;
            GopStructure = "IPONLY";
            GopSize = 25;
            Brightness = 0;
            Contrast = 1000;
            Saturation = 1000;
            SurfaceCount = 0;
        }

        public string VideoStandard
        {
            get { return videoStandard; }
            set
            {
                // Only the exact, case-sensitive strings PAL and NTSC are accepted; any other
                // value, including null, leaves the standard, size and frame duration unchanged.
                if(value == "PAL")
                {
                    videoStandard = value;
                    // FrameDuration here uses the same units SNCSourceConfig derives as 10,000,000
                    // / fps, so 400,000 gives 25 frames per second.
                    Width = 704;
                    Height = 576;
                    FrameDuration = 400 * 1000;
                }
                else if (value == "NTSC")
                {
                    videoStandard = value;
                    Width = 704;
                    Height = 488;
                    // By the same formula, 10,000,000 / 333,667 is about 29.97 frames per second.
                    FrameDuration = 333667;
                }
            }
        }

        public int Brightness
        {
            get { return brightness; }
            // Clamped to -250..250; for example 400 becomes 250 and -300 becomes -250.
            set { brightness = Math.Max(-250, Math.Min(250, value)); }
        }

        public int Contrast
        {
            get { return contrast; }
            // Clamped to 0..1990; the default of 1000 lies inside the range.
            set { contrast = Math.Max(0, Math.Min(1990, value)); }
        }

        public int Saturation
        {
            get { return saturation; }
            set { saturation = Math.Max(0, Math.Min(1990, value)); }
        }

        public int SurfaceCount
        {
            get { return surfaceCount; }
            // Clamped to 0..1000.
            set { surfaceCount = Math.Max(0, Math.Min(1000, value)); }
        }

        public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            // A read-only config writes back the XML captured at load time and ignores current
            // property values.
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
                return;
            }
            XmlHelper.AddElement(writer, "Version", Version);

            base.SaveToXml(writer, useAesEncryption);

            XmlHelper.AddElement(writer,"Connector", Connector);
            XmlHelper.AddElement(writer, "VideoStandard", VideoStandard);
            XmlHelper.AddElement(writer, "BitrateControl", BitrateControl);
            XmlHelper.AddElement(writer, "AverageBitRate", AverageBitRate);
            XmlHelper.AddElement(writer, "VideoQuality", VideoQuality);
            XmlHelper.AddElement(writer, "GopStructure", GopStructure);
            XmlHelper.AddElement(writer, "Brightness", Brightness);
            XmlHelper.AddElement(writer, "Contrast", Contrast);
            XmlHelper.AddElement(writer, "Saturation", Saturation);
            XmlHelper.AddElement(writer, "SurfaceCount", SurfaceCount);
        }

        public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            // Read-only mode is settled before the base loader runs, and ReadOnly rather than
            // bIsReadOnly is passed on, so a version mismatch also makes the base part read-only.
            // The fields below are still filled, but SaveToXml will write the captured XML.
            if (bIsReadOnly ||
                XmlHelper.LoadElementInt(root, "Version", Version) != Version)
            {
                ReadOnly = true;
                savedConfig = XmlHelper.Serialize(root);
            }
            base.LoadFromXml(root, ReadOnly, useAesDecryption);

            Connector = XmlHelper.LoadElementInt(root, "Connector", Connector);
            // Goes through the property, so an unrecognised stored string keeps the previous
            // standard and its size.
            VideoStandard = XmlHelper.LoadElementString(root, "VideoStandard", VideoStandard);
            BitrateControl = XmlHelper.LoadElementString(root, "BitrateControl", BitrateControl);
            AverageBitRate = XmlHelper.LoadElementInt(root, "AverageBitRate", AverageBitRate);
            VideoQuality = XmlHelper.LoadElementInt(root, "VideoQuality", VideoQuality);
            GopStructure = XmlHelper.LoadElementString(root, "GopStructure", GopStructure);
            // Stored values outside the allowed ranges are clamped by the setters rather than
            // rejected.
            Brightness = XmlHelper.LoadElementInt(root, "Brightness", Brightness);
            Contrast = XmlHelper.LoadElementInt(root, "Contrast", Contrast);
            Saturation = XmlHelper.LoadElementInt(root, "Saturation", Saturation);
            SurfaceCount = XmlHelper.LoadElementInt(root, "SurfaceCount", SurfaceCount);

        }

        /// <summary>
        /// Reads attribute-style settings from Common and Compressed child nodes; when a node is
        /// missing, its fields are left unchanged.
        /// </summary>
        public override void Import(XmlNode camNode)
        {
            // get common settings
            var commonNode = camNode["Common"];
            if (commonNode != null)
            {
                // The default is built from the current connector, for example VID1, so a missing
                // attribute parses back to the same number.
                var conn = XmlHelper.LoadAttributeString(commonNode, "Connector", "VID" + Connector);
                if (conn.StartsWith("VID"))
                {
                    // Only values starting with VID are parsed, and the rest goes through
                    // int.Parse (for example 3 from VID3), which throws if it is not a number.
                    Connector = int.Parse(conn.Substring(3));
                }
                VideoStandard = XmlHelper.LoadAttributeString(commonNode, "Camera", VideoStandard);
            }

            // get compression settings
            var compressedNode = camNode["Compressed"];
            if (compressedNode != null)
            {
                BitrateControl = XmlHelper.LoadAttributeString(compressedNode, "BitrateControl", BitrateControl);
                AverageBitRate = XmlHelper.LoadAttributeInt(compressedNode, "AverageBitrate", AverageBitRate);
                VideoQuality = XmlHelper.LoadAttributeInt(compressedNode, "VideoQuality", VideoQuality);
                GopStructure = XmlHelper.LoadAttributeString(compressedNode, "GopStructure", GopStructure);
                GopSize = XmlHelper.LoadAttributeInt(compressedNode, "GopSize", GopSize);
            }
        }

        public override UInt32 GetColorFormat()
        {
            return 808802372u;
        }

       public override bool IsSame(CameraSourceConfig newConfig)
        {
            // A null config or one of another type is not the same.
            PicoloDiligentSourceConfig newCamConfig = newConfig as PicoloDiligentSourceConfig;
            if (newCamConfig == null)
                return false;
            if (!base.IsSame(newConfig))
                return false;
            if (Connector != newCamConfig.Connector)
                return false;
            if (VideoStandard != newCamConfig.VideoStandard)
                return false;

            if (BitrateControl != newCamConfig.BitrateControl)
                return false;
            if (AverageBitRate != newCamConfig.AverageBitRate)
                return false;
            if (VideoQuality != newCamConfig.VideoQuality)
                return false;
            if (GopStructure != newCamConfig.GopStructure)
                return false;

            // Both sides hold values already clamped by the setters, so equal inputs compare equal
            // after clamping.
            if (brightness != newCamConfig.Brightness)
                return false;
            if (contrast != newCamConfig.Contrast)
                return false;
            if (saturation != newCamConfig.Saturation)
                return false;
            if (surfaceCount != newCamConfig.SurfaceCount)
                return false;

            return true;
        }

        /// <summary>
        /// Takes the lowest connector number not used by other Picolo cameras.
        /// </summary>
        public void InitSource(List<CameraConfig> cams)
        {
            // find available connector
            int conn = 1;
            // A null list leaves the connector at 1.
            if (cams != null)
            {
                var used = new List<int>();
                foreach (var cam in cams)
                {
                    // Only PicoloAnalog cameras whose Source is this config type are counted; if
                    // this config itself is in the list, its own connector counts as used.
                    if (cam != null && cam.CamType == CameraType.PicoloAnalog)
                    {
                        var desired = cam.Source as PicoloDiligentSourceConfig;
                        if (desired != null)
                            used.Add(desired.Connector);
                    }
                }
                // Counts up from 1 past the used numbers; for example, used {1, 2, 4} gives 3.
                while (used.Contains(conn))
                    ++conn;
            }
             Connector = conn; // value is 1 based
        }
    }
}

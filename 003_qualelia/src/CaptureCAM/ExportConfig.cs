/*
 * Holds the export settings: one overlay settings object and an ordered list of encoding profiles,
 * saved as one XML element with a Version. When the settings are loaded read-only, or with a
 * different version, the node's raw XML is kept. SaveToXml then writes that raw XML back unchanged
 * instead of the objects, until EnableEditing is called. The default constructor adds three
 * standard H264 profiles and a culture-based timestamp format. The copy constructor and CopyTo
 * deep-copy the profiles and the overlay.
 */
using qualelia.Capture.Encoders;
using qualelia.CaptureCAM.Utility;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace qualelia.CaptureCAM
{
    public sealed class ExportConfig : ServerFeatureConfig
    {
        public const string XML_NODE_NAME = "ExportConfig";

        /// <summary>
        /// The value is compared with the stored "Version" element to decide whether loaded data is
        /// read-only.
        /// </summary>
        public int Version => 1;

        /// <summary>
        /// Holds the raw XML text of the loaded node, which SaveToXml writes only while ReadOnly is
        /// set.
        /// </summary>
        private string savedConfig = string.Empty;

        /// <summary>
        /// These properties have no setters, so loading and copying fill the existing instances
        /// instead of replacing them.
        /// </summary>
        public EncodingOverlaySettings OverlaySettings { get; } = new EncodingOverlaySettings();
        public List<EncodingProfile> EncodingProfiles { get; } = new List<EncodingProfile>();

        public ExportConfig()
        {
            this.CreateStandardEncodingProfiles();
        }

        /// <summary>
        /// No standard profiles are added here. The list holds only the profiles found in the node,
        /// and the overlay keeps its initializer defaults unless the node has an overlay element.
        /// </summary>
        public ExportConfig(XmlNode node, bool isReadOnly)
        {
            this.LoadFromXml(node, isReadOnly, false);
        }

        public ExportConfig(ExportConfig config)
        {
            config.CopyTo(this);
        }

        public bool ReadOnly { get; private set; }

        /// <summary>
        /// The saved raw text is kept, but SaveToXml ignores it once ReadOnly is false and writes
        /// the objects instead.
        /// </summary>
        public void EnableEditing() { this.ReadOnly = false; }

        public override void SaveToXml(XmlWriter xmlOut, bool useAesEncryption)
        {
            if (this.ReadOnly)
            {
                // WriteRaw writes the stored text as it is, so the kept XML is written back byte
                // for byte.
                xmlOut.WriteRaw(this.savedConfig);
                return;
            }

            xmlOut.WriteStartElement(XML_NODE_NAME);
            XmlHelper.AddElement(xmlOut, "Version", this.Version);

            EncodingOverlaySettings.SaveToXml(xmlOut, OverlaySettings);

            foreach (EncodingProfile profile in EncodingProfiles)
            {
                profile.SaveToXml(xmlOut, false);
            }

            xmlOut.WriteEndElement();
        }

        public override void LoadFromXml(XmlNode node, bool bIsReadOnly, bool useAesEncryption)
        {
            if (node == null)
                return;

            // 1 is passed as the default Version. A stored version of 2, for example, makes the
            // config read-only. The objects are still parsed afterwards, so the settings can be
            // displayed.
            if (bIsReadOnly || XmlHelper.LoadElementInt(node, "Version", 1) != this.Version)
            {
                this.ReadOnly = true;
                this.savedConfig = XmlHelper.Serialize(node);
            }

            // Only the profiles are cleared. The overlay changes only if an overlay element is
            // present.
            EncodingProfiles.Clear();

            // Only direct children with these two names are read, and profiles keep their document
            // order. Other children, such as Version, are skipped.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name == EncodingProfile.XML_NODE_NAME)
                {
                    EncodingProfile profile = new EncodingProfile();
                    profile.LoadFromXml(childNode, false, false);
                    this.EncodingProfiles.Add(profile);
                }
                else if (childNode.Name == EncodingOverlaySettings.XML_NODE_NAME)
                {
                    // The settings are parsed into a temporary object and copied over, because
                    // OverlaySettings has no setter.
                    EncodingOverlaySettings.LoadFromXml(childNode).CopyTo(this.OverlaySettings);
                }
            }
        }

        public void CopyTo(ExportConfig config)
        {
            // ReadOnly and the raw text are copied too, so the copy writes the same saved XML.
            // Profiles are cloned, so later edits to one config do not change the other.
            config.ReadOnly = this.ReadOnly;
            config.savedConfig = this.savedConfig;
            config.EncodingProfiles.Clear();
            config.EncodingProfiles.AddRange(EncodingProfiles.Select(x => x.Clone()));

            this.OverlaySettings.CopyTo(config.OverlaySettings);
        }

        /// <summary>
        /// Every size, rate and GOP value is -1, so ToStringList shows this profile's values as
        /// Auto or Original.
        /// </summary>
        public static EncodingProfile CreateDefaultEncodingProfile()
        {
            return new EncodingProfile()
            {
                Name = "Default",
                Width = -1,
                Height = -1,
                Codec = Codec.AUTO,
                Encoder = EncoderType.Invalid,
                Bitrate = -1, 
                Framerate = -1,
                GopSize = -1,
                Quality = 10
            };
        }

        private void CreateStandardEncodingProfiles()
        {
            // The three standard profiles differ only in name, width (1920, 1280 or 640) and
            // bitrate (1536, 1024 or 512). Height -1 shows as Auto.
            this.EncodingProfiles.Add(new EncodingProfile
            {
                Name = "Large H264",
                Width = 1920,
                Height = -1,
                Codec = Codec.H264,
                Encoder = EncoderType.Invalid,
                Bitrate = 1536,
                Framerate = -1,
                GopSize = 60,
                Quality = 10
            });
            this.EncodingProfiles.Add(new EncodingProfile
            {
                Name = "Medium H264",
                Width = 1280,
                Height = -1,
                Codec = Codec.H264,
                Encoder = EncoderType.Invalid,
                Bitrate = 1024,
                Framerate = -1,
                GopSize = 60,
                Quality = 10
            });
            this.EncodingProfiles.Add(new EncodingProfile
            {
                Name = "Small H264",
                Width = 640,
                Height = -1,
                Codec = Codec.H264,
                Encoder = EncoderType.Invalid,
                Bitrate = 512,
                Framerate = -1,
                GopSize = 60,
                Quality = 10
            });

            // The first general ('G') pattern of the current UI culture is wrapped as
            // "<CameraName> <dt:pattern>". If the culture returns no pattern,
            // TIMESTAMP_FORMAT_DEFAULT stays.
            var isTimestampFormat = CultureInfo.CurrentUICulture.DateTimeFormat.GetAllDateTimePatterns('G');
            if (isTimestampFormat.FirstOrDefault() != null)
            {
                OverlaySettings.TimestampStringFormat = "<CameraName> <dt:" + isTimestampFormat.FirstOrDefault() + ">";
            }
        }
    }
}

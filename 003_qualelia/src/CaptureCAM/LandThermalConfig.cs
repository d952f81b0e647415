/*
 * Holds settings for a network thermal camera and writes them to XML and reads them back. The
 * settings are an address, a port, two compressed XML strings, a nested connection-info block, an
 * ROI layout and the base settings. Saving writes the flat elements first, then wraps the
 * connection info, the ROI layout and the base settings each in its own named element. Loading
 * reads them back in that same arrangement. If the config is loaded as read-only or with a version
 * mismatch, the whole root is kept as raw XML, and saving then replays it instead of writing the
 * current property values.
 */
using System;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public class LandThermalConfig : BaseThermalConfig, INetworkCameraConfig
    {
        private const int Version = 1;

        public string Address { get; set; } = @"192.168.0.1";
        public int PortNr { get; set; } = 1040;
        public string AddressScheme { get; set; } = Uri.UriSchemeHttp;
        public string PaletteConfigXml { get; set; } = string.Empty;
        public string ImageProConfigXml { get; set; } = string.Empty;

        public string UserName { get; set; }
        public string Password { get; set; }

        public qualelia.Capture.Configs.ThermalCameras.Land.LandConnectionInfo ConnectionInfo { get; set; } =
            new qualelia.Capture.Configs.ThermalCameras.Land.LandConnectionInfo();

        /// <summary>
        /// Replaces the ConnectionInfo set by the property initializer with one preset to a static
        /// infrared imager, on the same default address and port as Address and PortNr.
        /// </summary>
        public LandThermalConfig()
        {
            ConnectionInfo = new qualelia.Capture.Configs.ThermalCameras.Land.LandConnectionInfo
            {
                IPAddress = "192.168.0.1",
                Imager = (int) qualelia.Capture.Configs.ThermalCameras.Land.ImagerType.Infrared,
                IPMode = (int) qualelia.Capture.Configs.ThermalCameras.Land.IPMode.Static,
                Port = 1040,
                MacAddress = "12345",
                SubnetMask = "255.255.0.0",
            };
        }

        public string XmlNodeName => "LandThermalConfig";

        public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            // A read-only config replays the XML captured at load time, so property edits made
            // after loading are never written.
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
                return;
            }

            XmlHelper.AddElement(writer, "Address", Address);
            XmlHelper.AddElement(writer, "PortNr", PortNr);
            // Palette and image-processing XML are stored compressed and LoadFromXml decompresses
            // them, so both methods must keep using the matching StringCompressor pair.
            XmlHelper.AddElement(writer, "PaletteConfigXml", StringCompressor.Compress(PaletteConfigXml));
            XmlHelper.AddElement(writer, "ImageProConfigXml", StringCompressor.Compress(ImageProConfigXml));

            // Nested configs write only their contents, so the wrapping element is opened and
            // closed here under the same name that LoadFromXml looks up.
            writer.WriteStartElement(ConnectionInfo.XmlNodeName);
            ConnectionInfo.SaveToXml(writer, false);
            writer.WriteEndElement();

            writer.WriteStartElement(RoiLayout.XmlNodeName);
            RoiLayout.SaveToXml(writer, false);
            writer.WriteEndElement();

            // base settings
            writer.WriteStartElement(base.XmlNodeName);
            base.SaveToXml(writer, useAesEncryption);
            writer.WriteEndElement();
        }

        public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            Address = XmlHelper.LoadElementString(root, "Address", Address);
            PortNr = XmlHelper.LoadElementInt(root, "PortNr", PortNr);
            PaletteConfigXml = StringCompressor.Decompress(
                XmlHelper.LoadElementString(root, "PaletteConfigXml", PaletteConfigXml));
            ImageProConfigXml = StringCompressor.Decompress(
                XmlHelper.LoadElementString(root, "ImageProConfigXml", ImageProConfigXml));

            // A missing nested element leaves ConnectionInfo or RoiLayout at its current value.
            if (root[ConnectionInfo.XmlNodeName] != null)
            {
                ConnectionInfo.LoadFromXml(root[ConnectionInfo.XmlNodeName], false, false);
            }

            if (root[RoiLayout.XmlNodeName] != null)
            {
                RoiLayout.LoadFromXml(root[RoiLayout.XmlNodeName], false, false);
            }

            // The base settings come from their own child element, matching the wrapper written in
            // SaveToXml.
            base.LoadFromXml(root[base.XmlNodeName], bIsReadOnly, useAesDecryption);

            // After the base loader, which keeps only its own element as the raw XML.
            if (bIsReadOnly ||
                XmlHelper.LoadElementInt(root, "Version", Version) != Version)
            {
                ReadOnly = true;
                savedConfig = XmlHelper.Serialize(root);
            }
        }

        public override bool IsSame(CameraSourceConfig newConfig)
        {
            
            // Any other config type, and null, is never the same.
            if (!(newConfig is LandThermalConfig other))
            {
                return false;
            }
            if (ReferenceEquals(this, newConfig))
                return true;
            if (!base.IsSame(other))
                return false;
            // Beyond reference identity and base equality, the configs must serialize to identical
            // XML, which covers every value SaveToXml writes, including the compressed palette and
            // image-processing strings.
            return ToXmlString() == other.ToXmlString(); 
        }
    }
}

/*
 * Stores RTSP server settings: an on/off switch, a port (8554 by default), and either all cameras
 * or a list of selected camera names, saved under an RTSPServerConfig element. As in the other
 * configs, a read-only or version-mismatched node is kept as raw XML and written back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public class RtspServerConfig
    {
        public const int Version = 1;
        /// <summary>
        /// Unlike the other configs, the setter here is public, so callers can change the flag
        /// directly as well as through EnableEditing and LoadFromXml.
        /// </summary>
        public bool ReadOnly { get; set; }
        private string savedConfig;
        public bool Enabled;
        public int PortNr;
        public bool EnabledAllCameras;
        public List<string> SelectedCameras;

        public RtspServerConfig()
        {
            ReadOnly = false;
            savedConfig = string.Empty;
            Enabled = false;
            PortNr = 8554;
            EnabledAllCameras = true;
            SelectedCameras = new List<string>();
        }

        #region Methods

        public void EnableEditing()
        {
            ReadOnly = false;
        }

        public static void SaveToXml(XmlWriter writer, RtspServerConfig config)
        {
            if (config.ReadOnly)
            {
                writer.WriteRaw(config.savedConfig);
                return;
            }
            writer.WriteStartElement("RTSPServerConfig");
            writer.AddElement("Version", Version);
            writer.AddElement("Enabled", config.Enabled);
            writer.AddElement("PortNr", config.PortNr);
            writer.AddElement("EnabledAllCameras", config.EnabledAllCameras);
            writer.AddElement("SelectedCameras", config.SelectedCameras);
            writer.WriteEndElement();
        }

        public static RtspServerConfig LoadFromXml(XmlNode root, bool bIsReadOnly)
        {
            var config = new RtspServerConfig();
            if (bIsReadOnly || root.LoadElementInt("Version", 1) != Version)
            {
                config.ReadOnly = true;
                config.savedConfig = XmlHelper.Serialize(root);
            }
            config.Enabled = root.LoadElementBool("Enabled", config.Enabled);
            config.PortNr = root.LoadElementInt("PortNr", config.PortNr);
            config.EnabledAllCameras = root.LoadElementBool("EnabledAllCameras", config.EnabledAllCameras);
            // No default is passed, so for a missing element the list is whatever
            // LoadElementStringList returns, not the constructor's empty list.
            config.SelectedCameras = root.LoadElementStringList("SelectedCameras");
            return config;
        }

        public bool IsSame(RtspServerConfig config)
        {
            // A null list equals only another null list. Otherwise SequenceEqual is
            // order-sensitive, so [A, B] and [B, A] count as different.
            return config != null && Enabled == config.Enabled &&
                EnabledAllCameras == config.EnabledAllCameras &&
                PortNr == config.PortNr &&
                ((SelectedCameras == null && config.SelectedCameras == null) ||
                    (SelectedCameras != null && config.SelectedCameras != null && SelectedCameras.SequenceEqual(config.SelectedCameras)));
        }

        #endregion //Methods
    }
}

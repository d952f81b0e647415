/*
 * Holds PTP settings (enable flags, interface name, domain, and the Ap and Ai values) and their
 * XML form, with the same raw-XML preservation for read-only or version-mismatched nodes as the
 * other configs. Only Enabled, the interface name, the domain, Ai and Ap are written.
 * EnabledMaster and UseLayer2 are not part of the XML, so a loaded config keeps their constructor
 * value, false, although IsSame still compares them.
 */
using System;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public class PTPConfig
    {
        private const int Version = 1;

        private string savedConfig;

        public bool ReadOnly { get; private set; }

        public bool Enabled;
        public bool EnabledMaster;
        public string NdisName;
        public int PTPDomain;
        public bool UseLayer2 { get; private set; }

        public float Ap { get; private set; }
        public float Ai { get; private set; }

        public PTPConfig()
        {
            ReadOnly = false;
            savedConfig = string.Empty;
            Enabled = false;
            EnabledMaster = false;
            NdisName = ""; 
            PTPDomain = 0;
            UseLayer2 = false;
            // Ap and Ai are floats but are written as double. Widening is exact (0.02f becomes
            // 0.0199999995529651641845703125), so narrowing the parsed double on load gives back
            // 0.02f as long as the text keeps the full double value.
            Ap = 0.02f;
            Ai = 0.0001f;
        }

        public void EnableEditing()
        {
            ReadOnly = false;
        }

        public static void SaveToXml(XmlWriter xmlOut, PTPConfig config)
        {
            if (config.ReadOnly)
            {
                xmlOut.WriteRaw(config.savedConfig);
                return;
            }
            xmlOut.WriteStartElement("PTPConfig");
            xmlOut.AddElement("Version", Version);
            xmlOut.AddElement("Enabled", config.Enabled);
            // The XML element is NdisInterfaceName while the field is NdisName; LoadFromXml reads
            // the same element name.
            xmlOut.AddElement("NdisInterfaceName", config.NdisName);
            xmlOut.AddElement("Domain", config.PTPDomain);
            xmlOut.AddElement("Ai", (double)config.Ai);
            xmlOut.AddElement("Ap", (double)config.Ap);
            xmlOut.WriteEndElement();
        }

        public static PTPConfig LoadFromXml(XmlNode node, bool bIsReadOnly)
        {
            var config = new PTPConfig();
            if (bIsReadOnly || node.LoadElementInt("Version", 1) != Version)
            {
                config.ReadOnly = true;
                config.savedConfig = XmlHelper.Serialize(node);
            }
            // Missing elements fall back to literal defaults that match the constructor's values.
            config.Enabled = node.LoadElementBool("Enabled", false);
            config.NdisName = node.LoadElementString("NdisInterfaceName", "");
            config.PTPDomain = node.LoadElementInt("Domain", 0);
            config.Ai = (float)node.LoadElementDouble("Ai", config.Ai);
            config.Ap = (float)node.LoadElementDouble("Ap", config.Ap);
            return config;
        }

        public bool IsSame(PTPConfig other)
        {
            if (other == null)
                return false;
            else
            {
                return Enabled == other.Enabled &&
                    EnabledMaster == other.EnabledMaster &&
                    NdisName.Equals(other.NdisName) &&
                    PTPDomain == other.PTPDomain &&
                    UseLayer2 == other.UseLayer2 &&
                    Ai == other.Ai &&
                    Ap == other.Ap;
            }
        }
    }
}

/*
 * Holds the network settings of a Land thermal camera and saves or loads them by handing the whole
 * object to XmlHelper, which works on the members marked with XmlSerialized; each mark carries an
 * index and a name taken by nameof, so renaming a field also renames its stored name.
 */
using qualelia.CaptureCAM.Utility;

namespace qualelia.Capture.Configs.ThermalCameras.Land
{
    public record LandConnectionInfo : IXmlSerializable
    {
        [XmlSerialized(0, nameof(IPAddress))]
        public string IPAddress = string.Empty;

        [XmlSerialized(1, nameof(SubnetMask))]
        public string SubnetMask = string.Empty;

        [XmlSerialized(2, nameof(Port))]
        public int Port = 0;

        [XmlSerialized(3, nameof(IPMode))]
        public int IPMode = 0;

        [XmlSerialized(4, nameof(MacAddress))]
        public string MacAddress = string.Empty;

        [XmlSerialized(5, nameof(Imager))]
        public int Imager = 0;

        /// <summary>
        /// Name of the XML node for this object; SaveToXml and LoadFromXml here neither write nor
        /// check it themselves.
        /// </summary>
        public string XmlNodeName => "LandConnectionInfo";

        public void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption)
        {
            XmlHelper.SaveMembersWithAttribute(this, writer);
        }

        public void LoadFromXml(System.Xml.XmlNode node, bool isReadOnly, bool useAesDecryption)
        {
            XmlHelper.LoadMembersWithAttribute(this, node);
        }
    }
}

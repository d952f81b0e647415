using System.Xml;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// An object that XmlHelper can save into and load from an element named XmlNodeName.
    /// </summary>
    public interface IXmlSerializable
    {
        string XmlNodeName { get; }
        /// <summary>Writes the children into the element the caller opened.</summary>
        void SaveToXml(XmlWriter writer, bool useAesEncryption);
        void LoadFromXml(XmlNode node, bool isReadOnly, bool useAesDecryption);
    }
}

/*
 * Writes and reads text child elements of an XML node.
 */
using System.Xml;

namespace qualelia.Utilities
{
    /// <summary>
    /// Adds and reads plain text child elements.
    /// </summary>
    internal static class XmlHelperWithoutSignalId
    {
        public static XmlNode AddElement(XmlNode parent, string name, string value)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            // A null value is stored as an empty element.
            element.InnerText = value ?? string.Empty;
            parent.AppendChild(element);
            return element;
        }

        public static string LoadElementString(XmlNode parent, string name, string defaultValue)
        {
            // Reads the first child with that name. A missing child gives defaultValue, and an
            // empty one gives an empty string.
            return parent[name]?.InnerText ?? defaultValue;
        }
    }
}

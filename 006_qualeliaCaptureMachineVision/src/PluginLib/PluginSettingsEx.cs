/*
 * Serializes plugin settings to an indented XML string under a Document root, and loads such a
 * string back into an existing settings object through its LoadFromXml.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using qualelia.Capture.MachineVision.PluginLib;

namespace qualelia.Capture.MachineVision.PluginLib
{
    public static class PluginSettingsEx
    {
        public static string ToXmlString(this PluginSettings obj)
        {
            // A null settings object serializes to an empty string instead of throwing.
            if (obj == null)
                return String.Empty;
            using (var writer = new StringWriter())
            using (var xmlWriter = new XmlTextWriter(writer))
            {
                xmlWriter.Formatting = Formatting.Indented;
                XmlWriterSettings settings = 
                    new XmlWriterSettings { Encoding = Encoding.UTF8, Indent = true };

                using (var xmlDoc = XmlWriter.Create(xmlWriter, settings))
                {
                    // Wraps the settings in a "Document" root; FromXmlString hands it to LoadFromXml.
                    xmlDoc.WriteStartElement("Document");
                    obj.SaveToXml(xmlDoc);
                    xmlDoc.WriteEndElement();
                    return writer.ToString();
                }
            }
        }
        
        public static PluginSettings FromXmlString(
            this PluginSettings obj, string xmlString, bool readOnly, bool useAesDecryption)
        {
            XmlDocument doc = new XmlDocument();            
            // Malformed text makes LoadXml throw XmlException before the settings are touched.
            doc.LoadXml(xmlString);
            // LoadFromXml receives the "Document" root that ToXmlString writes; the settings look
            // their values up as its children.
            obj.LoadFromXml(doc.DocumentElement);
            // The same instance that was passed in is returned, now filled from the XML.
            return obj;
        }
    }
}

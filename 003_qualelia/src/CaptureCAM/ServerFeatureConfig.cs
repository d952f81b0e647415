/*
 * Abstract base for configs that serialize themselves to XML: subclasses supply SaveToXml and
 * LoadFromXml, and this class builds string round-tripping, cloning and comparison on top of them.
 * ToXmlString runs SaveToXml into a string with encryption off, and FromXmlString parses a string
 * and hands its first child node to LoadFromXml. Clone chains the two on a fresh instance of the
 * runtime type.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
    /// <summary>
    /// This config class is used for all sorts of Features appearing in ServerConfig.
    /// </summary>
    [DataContract]
    [KnownType(typeof(CameraSourceConfig))]
    public abstract class ServerFeatureConfig : ICCConfiguration
    {

        #region ICCConfiguration implementation

        /// <summary>
        /// Save to an interchangeable XML format
        /// </summary>
        public abstract void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption);

        /// <summary>
        /// Load from an interchangeable XML format
        /// </summary>
        public abstract void LoadFromXml(System.Xml.XmlNode root, bool bIsReadOnly, bool useAesDecryption);

        private bool ReadOnly { get; }

        private int Version { get; }
        #endregion


        public virtual ServerFeatureConfig Clone(bool readOnly)
        {
            // The runtime type needs a public parameterless constructor. The copy is made by
            // saving and reloading, so only what SaveToXml writes is carried over, with decryption
            // off to match the unencrypted save.
            ServerFeatureConfig newConfig = Activator.CreateInstance(this.GetType()) as ServerFeatureConfig;
            if (newConfig == null)
                return newConfig;
            newConfig.FromXmlString( this.ToXmlString(), readOnly,false );
            return newConfig;
        }

        public virtual bool IsSame(ServerFeatureConfig otherConfig)
        {
            // Two configs are the same when their unencrypted XML text is identical, element order
            // and formatting included.
            return string.Equals(ToXmlString(), otherConfig.ToXmlString());
        }

        public string ToXmlString()
        {
            using (StringWriter textWriter = new StringWriter())
            {
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(textWriter))
                {
                    xmlTextWriter.Formatting = Formatting.Indented;

                    XmlWriterSettings settings = new XmlWriterSettings
                    {
                        Encoding = Encoding.UTF8,
                        Indent = true
                    };
                    using (XmlWriter writer = XmlWriter.Create(xmlTextWriter, settings))
                    {
                        // Encryption is always off here, which Clone and IsSame rely on when they
                        // reload or compare the text.
                        SaveToXml(writer, false);
                        return textWriter.ToString();
                    }
                }
            }
        }

        public void FromXmlString(string xmlString, bool readOnly, bool useAesDecryption)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xmlString);
            if (document.ChildNodes.Count == 0) 
                return;
            // Only the first child node is loaded; it is the root element only when nothing, such
            // as an XML declaration, comes before it.
            LoadFromXml(document.ChildNodes[0], readOnly, useAesDecryption);
        }
    }

}

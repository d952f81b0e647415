/*
 * Bundles the parameters of one video export (time range, camera, server, output path, several
 * flags, and nested ExportConfig and EncodingProfile objects) and writes them as one XML element.
 * SaveToXml writes the scalar fields and then has each nested object write its own child element.
 * LoadFromXml reads the scalars back and passes the matching child nodes, with the read-only and
 * AES flags, to the nested objects.
 */
using System;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public class VideoExportParams: IXmlSerializable
    {
        #region fields

        public DateTime BeginDateTime;
        public DateTime EndDateTime;
        public string CameraName;
        public string ServerAddress;
        public string ExportFilePath;
        public bool TranscodingEnabled;
        public bool DrawTimestampEnabled;
        public bool NoRecordEncodingEnabled;
        public bool KeyFramesOnlyEnabled;
        public bool HasPrivacyMask;
        public VideoFormat SourceVideoFormat;
        public string SourceFilePath;
        /// <summary>
        /// These are created inline, so LoadFromXml can call into them on a fresh instance without
        /// null checks.
        /// </summary>
        public ExportConfig ExportConfig = new ExportConfig();
        public EncodingProfile EncodingProfile = new EncodingProfile();

        #endregion

        #region IXmlSerializable interface

        public string XmlNodeName => "VideoExportParams";

        public void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            writer.WriteStartElement(XmlNodeName);
            //
            // Begin params
            //
            writer.AddElement("BeginDateTime", BeginDateTime.ToBinary());
            // DateTime.ToBinary packs ticks and Kind into one 64-bit value, and FromBinary in
            // LoadFromXml restores both, so a timestamp keeps its Kind across a save and load.
            writer.AddElement("EndDateTime", EndDateTime.ToBinary());

            writer.AddElement("CameraName", CameraName);
            writer.AddElement("ServerAddress", ServerAddress);
            writer.AddElement("ExportFilePath", ExportFilePath);
            writer.AddElement("TranscodingEnabled", TranscodingEnabled);
            writer.AddElement("DrawTimestampEnabled", DrawTimestampEnabled);
            writer.AddElement("NoRecordEncodingEnabled", NoRecordEncodingEnabled);
            writer.AddElement("KeyFramesOnlyEnabled", KeyFramesOnlyEnabled);
            writer.AddElement("HasPrivacyMask", HasPrivacyMask);

            //
            // Save input data
            //

            ExportConfig.SaveToXml(writer, useAesEncryption);
            EncodingProfile.SaveToXml(writer, useAesEncryption);

            writer.WriteEndElement();
        }

        public void LoadFromXml(XmlNode node, bool isReadOnly, bool useAesDecryption)
        {
            // A null node leaves every field, including the nested objects, untouched.
            if (node == null)
                return;

            BeginDateTime = DateTime.FromBinary(node.LoadElementInt64("BeginDateTime", BeginDateTime.ToBinary()));
            EndDateTime = DateTime.FromBinary(node.LoadElementInt64("EndDateTime", EndDateTime.ToBinary()));
            // Strings and flags load without explicit fallbacks, so absent elements take the
            // helper's defaults, whereas the timestamps keep their current values.
            CameraName = node.LoadElementString("CameraName");
            ServerAddress = node.LoadElementString("ServerAddress");
            ExportFilePath = node.LoadElementString("ExportFilePath");
            TranscodingEnabled = node.LoadElementBool("TranscodingEnabled");
            DrawTimestampEnabled = node.LoadElementBool("DrawTimestampEnabled");
            NoRecordEncodingEnabled = node.LoadElementBool("NoRecordEncodingEnabled");
            KeyFramesOnlyEnabled = node.LoadElementBool("KeyFramesOnlyEnabled");
            HasPrivacyMask = node.LoadElementBool("HasPrivacyMask");

            ExportConfig.LoadFromXml(node["ExportConfig"], isReadOnly, useAesDecryption);
            EncodingProfile.LoadFromXml(node[EncodingProfile.XmlNodeName], isReadOnly, useAesDecryption);
        }

        #endregion //IXmlSerializable interface
    }
}

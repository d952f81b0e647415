/*
 * Describes an Optris thermal camera for the XML configuration: its connection settings, and a
 * collection of operation modes together with the index of the selected one. Each class hands
 * itself to XmlHelper, which saves or loads the members marked with XmlSerialized under the index
 * and name given in the mark. The collection class first saves or loads its own marked member and
 * then lets SerializableCollection handle the modes, using the same writer or node for both.
 */
using System.Collections.Generic;
using qualelia.CaptureCAM.Utility;

namespace qualelia.Capture.Configs.ThermalCameras.Optris
{
    public record OptrisConnectionInfo : IXmlSerializable
    {
        [XmlSerialized(0, nameof(ConnectionInterface))]
        public string ConnectionInterface = string.Empty;

        /// <summary>
        /// The mark gives the literal name "IpAddress", so the stored name differs in case from the
        /// field and stays fixed if the field is renamed; TargetIPAddress below works the same way
        /// with "TargetIpAddress".
        /// </summary>
        [XmlSerialized(1, "IpAddress")]
        public string IPAddress = string.Empty;

        [XmlSerialized(2, nameof(Port))]
        public int Port = 0;

        [XmlSerialized(3, "TargetIpAddress")]
        public string TargetIPAddress = string.Empty;

        [XmlSerialized(4, nameof(DeviceType))]
        public string DeviceType = string.Empty;

        [XmlSerialized(5, nameof(SerialNumber))]
        public uint SerialNumber = 0;

        public string XmlNodeName => "OptrisConnectionInfo";

        public void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption)
        {
            XmlHelper.SaveMembersWithAttribute(this, writer);
        }

        public void LoadFromXml(System.Xml.XmlNode node, bool isReadOnly, bool useAesDecryption)
        {
            XmlHelper.LoadMembersWithAttribute(this, node);
        }
    }

    public class OptrisOperationModeCollection : SerializableCollection<OptrisOperationMode>
    {
        /// <summary>
        /// Name both constructors pass to SerializableCollection for the list of modes.
        /// </summary>
        private const string collectionXmlName = "OperationModes";

        [XmlSerialized(0, nameof(SelectedIndex))]
        public int SelectedIndex = 0;

        public OptrisOperationModeCollection(List<OptrisOperationMode> collection) : base(collectionXmlName, collection)
        { }

        public OptrisOperationModeCollection() : base(collectionXmlName)
        { }

        public override void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption)
        {
            // SelectedIndex goes into the writer before the base class adds the modes, and
            // LoadFromXml reads both from the one node.
            XmlHelper.SaveMembersWithAttribute(this, writer);
            base.SaveToXml(writer, useAesEncryption);
        }

        public override void LoadFromXml(System.Xml.XmlNode node, bool isReadOnly, bool useAesDecryption)
        {
            XmlHelper.LoadMembersWithAttribute(this, node);
            base.LoadFromXml(node, isReadOnly, useAesDecryption);
        }
    }

    public class OptrisOperationMode : IXmlSerializable
    {
        [XmlSerialized(0, nameof(Index))]
        public int Index = -1; // -1 = invalid

        [XmlSerialized(1, nameof(FieldOfView))]
        public int FieldOfView;

        [XmlSerialized(2, nameof(TemperatureLowerLimit))]
        public double TemperatureLowerLimit;

        [XmlSerialized(3, nameof(TemperatureUpperLimit))]
        public double TemperatureUpperLimit;

        [XmlSerialized(4, nameof(FrameWidth))]
        public int FrameWidth;

        [XmlSerialized(5, nameof(FrameHeight))]
        public int FrameHeight;

        [XmlSerialized(6, nameof(Framerate))]
        public int Framerate;

        public override string ToString()
        {
            return $"FoV: {FieldOfView}°, Range: {TemperatureLowerLimit} ... {TemperatureUpperLimit}°C, Video: {FrameWidth}x{FrameHeight}@{Framerate}Hz";
        }

        public string XmlNodeName => "OptrisOperationMode";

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

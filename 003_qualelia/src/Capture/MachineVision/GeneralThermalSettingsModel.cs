/*
 * Thermal display settings that are saved and loaded by reflection. XmlHelper handles each
 * property tagged with XmlSerialized, so a newly tagged property is persisted without any change
 * to SaveToXml or LoadFromXml.
 */
using System.Xml;

using qualelia.Capture.Utility.ThermalCameras;
using qualelia.CaptureCAM.Utility;

namespace qualelia.Capture.MachineVision
{
    public class GeneralThermalSettingsModel : IXmlSerializable
    {
        [XmlSerialized(0)]
        public bool IsDrawTemperatureScaleEnabled { get; set; }

        /// <summary>
        /// Starts at 64 unless a loaded value replaces it; the other properties start at their type
        /// defaults.
        /// </summary>
        [XmlSerialized(1)]
        public int TemperatureScaleAlignment { get; set; } = 64;

        [XmlSerialized(2)]
        public bool IsShowGlobalHotSpotEnabled { get; set; }

        [XmlSerialized(3)]
        public bool IsShowGlobalColdSpotEnabled { get; set; }

        [XmlSerialized(4)]
        public TemperatureUnit TemperatureUnit { get; set; }

        #region IXmlSerializable

        public string XmlNodeName => nameof(GeneralThermalSettingsModel);

        public void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            XmlHelper.SaveMembersWithAttribute(this, writer);
        }

        public void LoadFromXml(XmlNode node, bool isReadOnly, bool useAesDecryption)
        {
            XmlHelper.LoadMembersWithAttribute(this, node);
        }

        #endregion
    }
}

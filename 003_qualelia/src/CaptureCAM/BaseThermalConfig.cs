/*
 * Holds thermal camera settings, a nested general-settings model and an ROI layout, and moves them
 * to and from XML. Save writes the general settings element, then the ROI layout element, then the
 * attributed members, then the base class data. Load reads the same parts by element name in that
 * order. When loaded read-only, the raw node is kept and written back unchanged on save.
 */
using System.Xml;
using qualelia.Capture.MachineVision;
using qualelia.Capture.Utility.ThermalCameras;
using qualelia.CaptureCAM.Utility;
using qualelia.Utility;

namespace qualelia.CaptureCAM
{
    public abstract class BaseThermalConfig : EmbeddedVisionConfig
    {
        [XmlSerialized(0, "Emissivity")] public double Emissivity { get; set; } = 1.0;

        [XmlSerialized(1, "DeviceImageWidth")] public int DeviceImageWidth { get; set; } = -1;

        [XmlSerialized(2, "DeviceImageHeight")] public int DeviceImageHeight { get; set; } = -1;

        public GeneralThermalSettingsModel GeneralThermalConfig { get; } = new GeneralThermalSettingsModel();

        public RoiLayout RoiLayout { get; set; } = new RoiLayout();

        public string XmlNodeName => nameof(BaseThermalConfig);

        public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            // A read-only config is written back exactly as it was loaded, so changes made in
            // memory are not saved.
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
                return;
            }

            writer.WriteStartElement(GeneralThermalConfig.XmlNodeName);
            GeneralThermalConfig.SaveToXml(writer, useAesEncryption);
            writer.WriteEndElement();

            writer.WriteStartElement(RoiLayout.XmlNodeName);
            RoiLayout.SaveToXml(writer, useAesEncryption);
            writer.WriteEndElement();

            XmlHelper.SaveMembersWithAttribute(this, writer);

            base.SaveToXml(writer, useAesEncryption);
        }

        public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            // Even in read-only mode the nested models and members below are still loaded, so they
            // can be read in memory.
            if (bIsReadOnly)
            {
                ReadOnly = true;
                savedConfig = root.Serialize();
            }

            // A missing child element is skipped, which leaves the current in-memory model as it
            // was.
            var generalSettingsNode = root[GeneralThermalConfig.XmlNodeName];
            if (generalSettingsNode != null)
            {
                GeneralThermalConfig.LoadFromXml(generalSettingsNode, bIsReadOnly, useAesDecryption);
            }

            var roiLayout = root[RoiLayout.XmlNodeName];
            if (roiLayout != null)
            {
                RoiLayout.LoadFromXml(roiLayout, bIsReadOnly, useAesDecryption);
            }

            XmlHelper.LoadMembersWithAttribute(this, root);

            base.LoadFromXml(root, bIsReadOnly, useAesDecryption);
        }
    }
}

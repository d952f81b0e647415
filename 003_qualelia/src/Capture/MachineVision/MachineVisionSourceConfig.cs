/*
 * Source configuration for a machine vision camera stream: frame size and timing, program and
 * camera IDs, the vision service address and ports, the codec and offline options. Saving writes a
 * Version element, then the base fields, then its own fields. On load, a version other than the
 * current one, or a read-only request, marks the object read-only and keeps the raw XML, which
 * SaveToXml then writes back unchanged. IsSame compares the base settings and then each saved
 * field one by one.
 */
using qualelia.Capture.Encoders;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;

namespace qualelia.Capture.MachineVision
{
    public class MachineVisionSourceConfig : CameraSourceConfig
    {
        /// <summary>
        /// Written on save; loaded XML with any other value leaves the object read-only.
        /// </summary>
        private const int Version = 2;

        /// <summary>
        /// These values also act as the load defaults for missing elements, except MVisionVersion.
        /// </summary>
        public MachineVisionSourceConfig()
        {
            Width = 640;
            Height = 480;
            FrameDuration = 40000;
            GopSize = 25;

            ProgramID = 0;
            CameraID = 0;
            Codec = Codec.H264;
            MVisionAddress = string.Empty;
            MVisionControlPort = 7110;
            MVisionDataPort = -1;
            MVisionVersion = 3;
            OfflineProcess = false;
            OfflineSyncCamId = string.Empty;
            UseImageTimestamps = false;
        }

        /// <summary>
        /// HEVC maps to the H265 FourCC; every other codec, H264 included, maps to AVC1.
        /// </summary>
        public override uint GetColorFormat()
        {
            // FOURCC 'HEVC' : 'AVC1'
            return Codec == Codec.HEVC ? FourCC.H265 : FourCC.AVC1;
        }

        public string XmlNodeName => "MachineVisionSourceConfig";
        public uint ProgramID;
        public string ProgramName;
        public ushort CameraID;
        public string CameraName;
        public string MVisionAddress;
        public int MVisionControlPort;
        public int MVisionDataPort;
        public int MVisionVersion;
        public Codec Codec;
        public bool OfflineProcess;
        public bool UseImageTimestamps;
        public string OfflineSyncCamId;

        public override void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption)
        {
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
                return;
            }

            // Written so that LoadFromXml can tell which layout produced the XML.
            XmlHelper.AddElement(writer, nameof(Version), Version);

            base.SaveToXml(writer, useAesEncryption);
            // ProgramID and CameraID are written as text and parsed back as UInt32 and UInt16 on
            // load.
            XmlHelper.AddElement(writer, nameof(ProgramID), ProgramID.ToString());
            XmlHelper.AddElement(writer, nameof(CameraID), CameraID.ToString());
            XmlHelper.AddElement(writer, nameof(MVisionAddress), MVisionAddress);
            XmlHelper.AddElement(writer, nameof(MVisionControlPort), MVisionControlPort);
            XmlHelper.AddElement(writer, nameof(MVisionDataPort), MVisionDataPort);
            XmlHelper.AddElement(writer, nameof(OfflineProcess), OfflineProcess);
            XmlHelper.AddElement(writer, nameof(OfflineSyncCamId), OfflineSyncCamId);
            // The codec is stored as its integer value and cast back to the enum on load.
            XmlHelper.AddElement(writer, nameof(Codec), (int)Codec);
            XmlHelper.AddElement(writer, nameof(UseImageTimestamps), UseImageTimestamps);
            XmlHelper.AddElement(writer, nameof(MVisionVersion), MVisionVersion);
        }

        public override void LoadFromXml(System.Xml.XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            // XML with no Version element reads as 1. For example, 1 differs from 2, so the object
            // becomes read-only and its XML is later saved back unchanged.
            int version = XmlHelper.LoadElementInt(root, nameof(Version), 1);
            if (bIsReadOnly || version != Version)
            {
                ReadOnly = true;
                savedConfig = XmlHelper.Serialize(root);
            }

            // Fields are still loaded in read-only mode so they can be read and compared; only
            // saving is replaced by the stored XML.
            base.LoadFromXml(root, ReadOnly, useAesDecryption);
            ProgramID = XmlHelper.LoadElementUInt32(root, nameof(ProgramID), ProgramID);
            CameraID = XmlHelper.LoadElementUInt16(root, nameof(CameraID), CameraID);
            MVisionAddress = XmlHelper.LoadElementString(root, nameof(MVisionAddress), MVisionAddress);
            MVisionControlPort = XmlHelper.LoadElementInt(root, nameof(MVisionControlPort), MVisionControlPort);
            MVisionDataPort = XmlHelper.LoadElementInt(root, nameof(MVisionDataPort), MVisionDataPort);
            // Falls back to 2, not to the current value, so XML lacking MVisionVersion loads as 2
            // even though a new object holds 3.
            MVisionVersion = XmlHelper.LoadElementInt(root, nameof(MVisionVersion), 2);
            OfflineProcess = XmlHelper.LoadElementBool(root, nameof(OfflineProcess), OfflineProcess);
            OfflineSyncCamId = XmlHelper.LoadElementString(root, nameof(OfflineSyncCamId), OfflineSyncCamId);
            Codec = (Codec)XmlHelper.LoadElementInt(root, nameof(Codec), (int)Codec);
            UseImageTimestamps = XmlHelper.LoadElementBool(root, nameof(UseImageTimestamps), UseImageTimestamps);
        }

        /// <summary>
        /// Returns false for a config of another type, or at the first field that differs after the
        /// base comparison.
        /// </summary>
        public override bool IsSame(CameraSourceConfig newConfig)
        {
            if (!(newConfig is MachineVisionSourceConfig config))
            {
                return false;
            }

            if (!base.IsSame(newConfig))
            {
                return false;
            }

            if (!ProgramID.Equals(config.ProgramID))
            {
                return false;
            }

            if (!CameraID.Equals(config.CameraID))
            {
                return false;
            }

            if (MVisionAddress != config.MVisionAddress)
            {
                return false;
            }

            if (MVisionControlPort != config.MVisionControlPort)
            {
                return false;
            }

            if (MVisionDataPort != config.MVisionDataPort)
            {
                return false;
            }

            if (MVisionVersion != config.MVisionVersion)
            {
                return false;
            }

            if (OfflineProcess != config.OfflineProcess)
            {
                return false;
            }

            if (OfflineSyncCamId != config.OfflineSyncCamId)
            {
                return false;
            }

            if (Codec != config.Codec)
            {
                return false;
            }

            if (UseImageTimestamps != config.UseImageTimestamps)
            {
                return false;
            }

            return true;
        }
    }
}

/*
 * Camera source configuration that joins a machine vision source config, an encoder config and two
 * PDA ports. Width, height, frame duration, GOP size, codec, colour format and the two vision
 * ports are not stored here; they are read from and written to the nested
 * MachineVisionSourceConfig. Saving writes the PDA ports, the base fields and the two nested
 * configs as child elements. Loading reads them back and keeps the defaults for any nested element
 * that is absent. In read-only mode the XML captured at load is written back verbatim.
 */
using qualelia.Capture.Encoders;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;

namespace qualelia.Capture.MachineVision
{
    public class EmbeddedVisionConfig : CameraSourceConfig, IXmlSerializable
    {
        /// <summary>
        /// Created once and never replaced; the forwarding properties depend on it being there.
        /// </summary>
        public MachineVisionSourceConfig MachineVisionSourceConfig { get; } = new MachineVisionSourceConfig();
        public EncoderConfig EncoderConfig { get; }

        public EmbeddedVisionConfig()
        {
            // Default encoder: Intel SDK in hardware, VBR at bitrate 1000 and H.264, with width,
            // height and framerate at -1.
            EncoderConfig = new EncoderConfig
            {
                EncType = EncoderType.Intel_SDK,
                Impl = SdkImplementation.Hardware,
                UseSharedMemory = false,
                BitrateControl = BitrateControlType.VBR,
                Width = -1,
                Height = -1,
                Framerate = -1,
                Bitrate = 1000,
                VideoCodec = Codec.H264
            };
            // Replaces the nested config's defaults, so the control port's 7110 becomes -1 and
            // both vision ports start at -1 like the PDA ports.
            MachineVisionSourceConfig.MVisionControlPort = -1;
            MachineVisionSourceConfig.MVisionDataPort = -1;
            PdaOutputPort = -1;
            PdaInputPort = -1;
        }

        public int PdaOutputPort { get; set; }
        public int PdaInputPort { get; set; }

        public int VideoOutputPort
        {
            get => MachineVisionSourceConfig.MVisionDataPort;
            set => MachineVisionSourceConfig.MVisionDataPort = value;
        }

        public int VisionControlPort
        {
            get => MachineVisionSourceConfig.MVisionControlPort;
            set => MachineVisionSourceConfig.MVisionControlPort = value;
        }

        // GUI needs to be able to set these before applying the whole EncoderConfig
        [System.Runtime.Serialization.DataMember]
        public override int Width
        {
            // Reads and writes go to the nested config, so a value set here is saved inside that
            // config's element.
            get => MachineVisionSourceConfig.Width;
            set => MachineVisionSourceConfig.Width = value;
        }

        [System.Runtime.Serialization.DataMember]
        public override int Height
        {
            get => MachineVisionSourceConfig.Height;
            set => MachineVisionSourceConfig.Height = value;
        }

        [System.Runtime.Serialization.DataMember]
        public override long FrameDuration
        {
            get => MachineVisionSourceConfig.FrameDuration;
            set => MachineVisionSourceConfig.FrameDuration = value;
        }

        [System.Runtime.Serialization.DataMember]
        public override int GopSize
        {
            get => MachineVisionSourceConfig.GopSize;
            set => MachineVisionSourceConfig.GopSize = value;
        }

        public Codec Codec
        {
            get => MachineVisionSourceConfig.Codec;
            set => MachineVisionSourceConfig.Codec = value;
        }

        public override uint GetColorFormat()
        {
            return MachineVisionSourceConfig.GetColorFormat();
        }

        public string XmlNodeName => "EmbeddedVisionConfig";

        public override void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption)
        {
            // A read-only config writes back the XML captured at load unchanged and ignores any
            // edits made since.
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
                return;
            }

            XmlHelper.AddElement(writer, nameof(PdaOutputPort), PdaOutputPort);
            XmlHelper.AddElement(writer, nameof(PdaInputPort), PdaInputPort);

            base.SaveToXml(writer, useAesEncryption);

            writer.WriteStartElement(MachineVisionSourceConfig.XmlNodeName);
            MachineVisionSourceConfig.SaveToXml(writer, useAesEncryption);
            writer.WriteEndElement();

            writer.WriteStartElement(nameof(EncoderConfig));
            EncoderConfig.SaveToXml(writer);
            writer.WriteEndElement();
        }

        public override void LoadFromXml(System.Xml.XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            if (bIsReadOnly)
            {
                ReadOnly = true;
                // The whole node is kept so that SaveToXml can reproduce it exactly.
                savedConfig = XmlHelper.Serialize(root);
            }

            // A missing element keeps the current value, which after construction is -1.
            PdaOutputPort = XmlHelper.LoadElementInt(root, nameof(PdaOutputPort), PdaOutputPort);
            PdaInputPort = XmlHelper.LoadElementInt(root, nameof(PdaInputPort), PdaInputPort);

            if (root[MachineVisionSourceConfig.XmlNodeName] != null)
            {
                MachineVisionSourceConfig.LoadFromXml(root[MachineVisionSourceConfig.XmlNodeName], bIsReadOnly, useAesDecryption);
            }
            // ReadOnly is passed instead of bIsReadOnly, so a flag already set on this object
            // carries into the base load.
            base.LoadFromXml(root, ReadOnly, useAesDecryption);

            if (root[nameof(EncoderConfig)] != null)
            {
                EncoderConfig.LoadFromXml(root[nameof(EncoderConfig)]);
            }
        }

        public override bool IsSame(CameraSourceConfig newConfig)
        {
            if (!(newConfig is EmbeddedVisionConfig config))
            {
                return false;
            }

            if (!base.IsSame(newConfig))
            {
                return false;
            }

            // After the type and base checks, all remaining fields are compared through the
            // serialized XML strings of both configs.
            if (config.ToXmlString() != ToXmlString())
            {
                return false;
            }

            return true;
        }
    }
}

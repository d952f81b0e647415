/*
 * Holds the settings a video encoder is set up with: encoder type, bitrate control, frame size and
 * rate, GOP size, SDK implementation, codec and NVIDIA options. Values come from the default
 * constructor, from the copy constructor, from the DataContract serializer for the marked fields,
 * or from LoadFromXml, which reads the flat elements that SaveToXml writes. IsSame compares only a
 * subset of the settings, which lets callers tell whether two configurations differ in those.
 */
using System.Runtime.Serialization;

namespace qualelia.Capture.Encoders
{
    [DataContract]
    public class EncoderConfig
    {
        /// <summary>
        /// Copies every field, including ConstQP and BayerCtrlFlag, which are neither data members
        /// nor written to XML; a null source throws NullReferenceException at the first read.
        /// </summary>
        public EncoderConfig(EncoderConfig source)
        {
            EncType = source.EncType;
            BitrateControl = source.BitrateControl;
            Width = source.Width;
            Height = source.Height;
            Bitrate = source.Bitrate;
            GOPSize = source.GOPSize;
            Framerate = source.Framerate;
            TargetUsage = source.TargetUsage;
            Color = source.Color;
            AsyncDepth = source.AsyncDepth;
            UseDirect3D = source.UseDirect3D;
            Impl = source.Impl;
            UseSharedMemory = source.UseSharedMemory;
            inputFourCC = source.inputFourCC;

            VideoCodec = source.VideoCodec;

            NvidiaPreset = source.NvidiaPreset;
            NvidiaDeviceId = source.NvidiaDeviceId;
            NvidiaMaxBitrate = source.NvidiaMaxBitrate;
            NvidiaCustomizedPreset = source.NvidiaCustomizedPreset;

            BayerCtrlFlag = source.BayerCtrlFlag;
            ConstQP = source.ConstQP;
        }

        [DataMember]
        public EncoderType EncType;

        [DataMember]
        public BitrateControlType BitrateControl;

        [DataMember]
        public int Width;
        [DataMember]
        public int Height;
        [DataMember]
        public int Bitrate;

        /// <summary>
        /// Not a data member and not written or read by the XML methods, so only the constructors,
        /// the copy and IsSame handle it.
        /// </summary>
        public int ConstQP;

        [DataMember]
        public int GOPSize;
        [DataMember]
        public double Framerate;
        [DataMember]
        public int TargetUsage;
        [DataMember]
        public bool Color;
        [DataMember]
        public int AsyncDepth;
        [DataMember]
        [System.Obsolete]
        public bool UseDirect3D;
        [DataMember]
        public bool UseSharedMemory;

        /// <summary>
        /// Private but marked as a data member, so the contract serializer stores it; the
        /// InputFourCC property only passes the value through.
        /// </summary>
        [DataMember]
        private int inputFourCC;
        public int InputFourCC
        {
            get { return inputFourCC; }
            set { inputFourCC = value; }
        }

        [DataMember]
        public SdkImplementation Impl;

        /// <summary>
        /// The codec is stored as a plain int, so the data contract and the XML hold its number;
        /// VideoCodec casts in both directions, so an int with no matching Codec member still
        /// round-trips unchanged.
        /// </summary>
        [DataMember]
        private int codec;
        public Codec VideoCodec
        {
            get
            { return (Codec)codec; }
            set
            { codec = (int)value; }
        }

        /// <summary>
        /// Backing int for NvidiaPreset, handled like codec: the number itself is serialized and
        /// written as the NVIDIAPreset element.
        /// </summary>
        [DataMember]
        private int preset;
        [DataMember]
        public string NvidiaDeviceId;

        public NvPreset NvidiaPreset
        {
            get { return (NvPreset)preset; }
            set { preset = (int)value; }
        }

        [DataMember]
        public int NvidiaMaxBitrate;

        [DataMember]
        public bool NvidiaCustomizedPreset;

        /// <summary>
        /// Serialized by neither path; Undefined, which the default constructor sets, makes IsBayer
        /// false.
        /// </summary>
        public BayerGrid BayerCtrlFlag;

        public bool IsBayer
        {
            get
            {
                // Any value other than Undefined counts as Bayer, whichever grid it names.
                return BayerCtrlFlag != BayerGrid.Undefined;
            }
        }

        public const SdkImplementation DefaultImpl = SdkImplementation.Hardware;
        public const int DefaultAsyncDepth = 4;

        public const int DefaultTargetUsage = 7;
        public const int DefaultGOPSize = 30;
        public const int DefaultBitrate = 2000;
        public const int DefaultQP = 23;
        public const string DefaultNvDeviceID = "default";
        public const NvPreset DefaultNvPreset = NvPreset.Default;
        public const int DefaultNvBitrate = 2000;
        public const int DefaultIntelBitrate = 2000;
        public const int DefaultNvMaxBitrate = 10000;
        public const BitrateControlType DefaultBitrateControl = BitrateControlType.VBR;

        public const Codec DefaultCodec = Codec.H264;

        /// <summary>
        /// Starts as a 640x480, 25 fps H264 configuration for the Intel SDK in hardware, with
        /// BitrateControl set to Invalid and with UseDirect3D and UseSharedMemory set to true.
        /// </summary>
        public EncoderConfig()
        {
            EncType = EncoderType.Intel_SDK;
            BitrateControl = BitrateControlType.Invalid;
            Width = 640;
            Height = 480;
            Bitrate = DefaultBitrate;
            ConstQP = DefaultQP;
            GOPSize = DefaultGOPSize;
            Framerate = 25;
            TargetUsage = DefaultTargetUsage;
            Color = false;
            AsyncDepth = DefaultAsyncDepth;
            UseDirect3D = true;
            Impl = DefaultImpl;
            UseSharedMemory = true;
            inputFourCC = 0;
            VideoCodec = DefaultCodec;
            BayerCtrlFlag = BayerGrid.Undefined;

            NvidiaDeviceId = DefaultNvDeviceID;
            NvidiaPreset = DefaultNvPreset;
            NvidiaMaxBitrate = DefaultNvMaxBitrate;
            NvidiaCustomizedPreset = false;
        }

        /// <summary>
        /// Writes 19 sibling elements straight into the writer with no wrapping element, so the
        /// caller must open and close the enclosing one; enums are written as ints, and codec and
        /// preset as their raw numbers, while ConstQP and BayerCtrlFlag are not written.
        /// </summary>
        public void SaveToXml(System.Xml.XmlWriter writer)
        {
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "EncType", (int)EncType);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "BitrateControl", (int)BitrateControl);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "Width", Width);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "Height", Height);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "Bitrate", Bitrate);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "GOPSize", GOPSize);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "Framerate", Framerate);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "TargetUsage", TargetUsage);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "Color", Color);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "AsyncDepth", AsyncDepth);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "UseDirect3D", UseDirect3D);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "SdkImpl", (int)Impl);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "UseSharedMemory", UseSharedMemory);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "InputFourCC", inputFourCC);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "Codec", codec);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "NVIDIADeviceId", NvidiaDeviceId);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "NVIDIAPreset", preset);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "NVIDIACustomizedPreset", NvidiaCustomizedPreset);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "NVIDIAMaxBitrate", NvidiaMaxBitrate);
        }

        public void LoadFromXml(System.Xml.XmlNode root)
        {
            // Each read is handed the field's current value, so a fresh object supplies the
            // constructor defaults to XmlHelper; the enum casts are unchecked, so a stored number
            // outside EncoderType or BitrateControlType becomes a value with no named member.
            EncType = (EncoderType) qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "EncType", (int)EncType);
            BitrateControl = (BitrateControlType) qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "BitrateControl", (int)BitrateControl);
            Width = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "Width", Width);
            Height = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "Height", Height);
            Bitrate = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "Bitrate", Bitrate);
            GOPSize = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "GOPSize", GOPSize);
            Framerate = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementDouble(root, "Framerate", Framerate);
            TargetUsage = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "TargetUsage", TargetUsage);
            Color = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementBool(root, "Color", Color);
            AsyncDepth = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "AsyncDepth", AsyncDepth);
            UseDirect3D = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementBool(root, "UseDirect3D", UseDirect3D);
            // Only SdkImpl is checked: a number that is not a defined SdkImplementation member,
            // for example 99, is replaced by Hardware instead of being cast.
            int sdkImpl = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "SdkImpl", (int)Impl);
            if (System.Enum.IsDefined(typeof(SdkImplementation), sdkImpl))
            {
                Impl = (SdkImplementation)sdkImpl;
            }
            else
            {
                Impl = SdkImplementation.Hardware;
            }
            UseSharedMemory = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementBool(root, "UseSharedMemory", UseSharedMemory);
            inputFourCC = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "InputFourCC", inputFourCC);
            // The VideoCodec setter writes codec, and the current codec is the value handed in;
            // NvidiaPreset and preset follow the same pattern.
            VideoCodec = (Codec) qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "Codec", codec);
            NvidiaPreset = (NvPreset) qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "NVIDIAPreset", preset);
            NvidiaDeviceId = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementString(root, "NVIDIADeviceId", NvidiaDeviceId);
            NvidiaCustomizedPreset = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementBool(root, "NVIDIACustomizedPreset", NvidiaCustomizedPreset);
            NvidiaMaxBitrate = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "NVIDIAMaxBitrate", NvidiaMaxBitrate);
        }

        /// <summary>
        /// Compares 14 settings and returns false at the first difference or when other is null;
        /// Width, Height, GOPSize, Framerate, Color, UseSharedMemory and InputFourCC are not
        /// compared, so two configurations that differ only in frame size or rate count as the
        /// same.
        /// </summary>
        public bool IsSame(EncoderConfig other)
        {
            if (other == null) return false;
            if (Impl != other.Impl) return false;
            if (BitrateControl != other.BitrateControl) return false;
            if (Bitrate != other.Bitrate) return false;
            if (ConstQP != other.ConstQP) return false;
            if (TargetUsage != other.TargetUsage) return false;
            if (AsyncDepth != other.AsyncDepth) return false;
            if (UseDirect3D != other.UseDirect3D) return false;
            if (EncType != other.EncType) return false;
            if (VideoCodec != other.VideoCodec) return false;
            if (NvidiaPreset != other.NvidiaPreset) return false;
            // C# compares strings here by value, and two null IDs count as equal.
            if (NvidiaDeviceId != other.NvidiaDeviceId) return false;
            if (NvidiaMaxBitrate != other.NvidiaMaxBitrate) return false;
            if (NvidiaCustomizedPreset != other.NvidiaCustomizedPreset) return false;
            // ConstQP and BayerCtrlFlag are compared even though the XML methods neither save nor
            // load them, so a configuration reloaded from XML can differ in these from the one
            // that was saved.
            if (BayerCtrlFlag != other.BayerCtrlFlag) return false;

            return true;
        }
    }
}

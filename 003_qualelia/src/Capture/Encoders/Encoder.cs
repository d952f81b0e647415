/*
 * Enumerations and constants describing video encoding settings: the codec, Bayer sensor grid
 * order, encoder backend, SDK implementation mode, bitrate control, encoder preset, and FourCC
 * format codes. The DataContract enums serialize the members marked EnumMember by name. Enums
 * without explicit values take theirs from declaration order.
 */
using qualelia.CaptureCAM.Utility;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace qualelia.Capture.Encoders
{
    /// <summary>
    /// Values follow declaration order: H264 is 0, HEVC 1 and AUTO 2.
    /// </summary>
    public enum Codec
    {
        H264,
        HEVC,
        AUTO
    }

    /// <summary>
    /// Undefined is 0, so a default-initialized field reads as no known Bayer order.
    /// </summary>
    public enum BayerGrid
    {
        Undefined = 0,
        GB = 1,
        BG = 2,
        RG = 3,
        GR = 4
    }

    /// <summary>
    /// Invalid at 0 is what an unset field of this type holds.
    /// </summary>
    [DataContract]
    [TypeConverter(typeof(EnumLocalizedDescriptionConverter))]
    public enum EncoderType
    {
        [EnumMember] [Description("Invalid")]
        Invalid = 0,
        [EnumMember] [Description("EncType_Intel")]
        Intel_SDK = 1,
        [EnumMember] [Description("EncType_Dummy")]
        Dummy = 2,
        [EnumMember] [Description("EncType_Nvidia")]
        Nvidia = 3
    }

    [DataContract]
    public enum SdkImplementation
    {
        [EnumMember]
        Auto = 0,
        [EnumMember]
        Software = 1,
        [EnumMember]
        Hardware = 2
    }

    [DataContract]
    [TypeConverter(typeof(EnumLocalizedDescriptionConverter))]
    public enum BitrateControlType
    {
        [EnumMember] [Description("Invalid")]
        Invalid = 0,
        [EnumMember] [Description("Bitrate_Constant")]
        CBR = 1,
        [EnumMember] [Description("Bitrate_Variable")]
        VBR = 2,
        [EnumMember] [Description("Constant_Quality")]
        CQP = 3,
        /// <summary>
        /// VBRConstrained has no Description, unlike the other members.
        /// </summary>
        [EnumMember]
        VBRConstrained = 4
    }
    /// <summary>
    /// This attribute applies to NvPreset despite the blank line after it; NvPreset has no
    /// DataContract, and its values run 0 to 5 in declaration order.
    /// </summary>
    [TypeConverter(typeof(EnumLocalizedDescriptionConverter))]

    public enum NvPreset
    {
        [Description("NvPreset_Default")]
        Default = 0,    //NV_ENC_PRESET_DEFAULT_GUID
        [Description("NvPreset_HQ")]
        HQ,             //NV_ENC_PRESET_HQ_GUID
        [Description("NvPreset_HP")]
        HP,             //NV_ENC_PRESET_HP_GUID
        [Description("NvPreset_LowLatencyHQ")]
        LowLatencyHQ,   //NV_ENC_PRESET_LOW_LATENCY_HQ_GUID
        [Description("NvPreset_LowLatencyHP")]
        LowLatencyHP,   //NV_ENC_PRESET_LOW_LATENCY_HP_GUID
        [Description("NvPreset_Lossless")]
        Lossless,       //NV_ENC_PRESET_LOSSLESS_DEFAULT_GUID
    }

    // fourCC definition (reverse string order because of little endianness)
    public static class FourCC
    {
        /// <summary>
        /// Invalid is 0 while every other code is nonzero, so an unset code never equals a real
        /// format.
        /// </summary>
        public const uint Invalid = 0;
        public const uint YUY2 = 0x32595559;       // YUY2
        public const uint NV12 = 0x3231564E;       // NV12
        public const uint I444 = 0x34343449;       // I444
        public const uint RGBA = 0x41424752;       // RGBA
        public const uint MPEG4 = 0x30355844;      // DX50
        public const uint AVC1 = 0x31435641;       // AVC1
        public const uint H264 = 0x34363248;       // H264
        public const uint H265 = 0x43564548;       // HEVC
        // custom FourCC
        public const uint HMI1 = 0x31494D48;       // 1 channel
        public const uint HMI2 = 0x32494D48;       // 2 channels
    }
}

using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;

namespace qualelia.Capture.GigE
{
    /// <summary>
    /// Provides information about the camera that is used by the diagnostics service to retrieve information about a single camera
    /// </summary>
    [DataContract]
    public class GigECamera
    {
        /// <summary>
        /// Device number relative to devices created by the CAM. Used as an identifier to get extra camera data from the service
        /// </summary>
        [DataMember]
        public int DeviceNr { get; set; }

        /// <summary>
        /// Most of the cam data
        /// </summary>
        [DataMember]
        public GigEStats DeviceData { get; set; }

        /// <summary>
        /// Returns the last stored image. Set to null if unused.
        /// </summary>
        [DataMember]
        public string FileLocation { get; set; }

        /// <summary>
        /// Returns if the source is a file gabber
        /// </summary>
        [DataMember]
        public bool IsFileGabber { get; set; }

        public GigECamera(int deviceNr, GigEStats deviceData)
        {
            DeviceNr = deviceNr;
            DeviceData = deviceData;
            FileLocation = null;
            IsFileGabber = false;
        }
        public GigECamera()
        {
            DeviceNr = -1;
            DeviceData = null;
            FileLocation = null;
        }
    }

    /// <summary>
    /// Provides information about the application as a whole
    /// </summary>
    [DataContract]
    public class GeneralApplicationStats
    {
        /// <summary>
        /// The current SDK
        /// </summary>
        [DataMember]
        public GigESDK Sdk { get; set; }

        /// <summary>
        /// The current version of the underlying SDK
        /// </summary>
        [DataMember]
        public string SdkVersion { get; set; }

        /// <summary>
        /// DLL version of the nvidia module - used for hw accelerated transcode
        /// </summary>
        [DataMember]
        public string NvidiaVersion { get; set; }

        /// <summary>
        /// DLL version of the intel module - used for hw accelerated transcode
        /// </summary>
        [DataMember]
        public string IntelVersion { get; set; }

        /// <summary>
        /// The status of the Manager
        /// </summary>
        [DataMember]
        int StatusInternal;
        public GigEManagerStatus Status
        {
            get => (GigEManagerStatus)StatusInternal;
            set => StatusInternal = (int)value;
        }

        public GeneralApplicationStats()
        {
        }
    }

    [DataContract]
    public class GigEStats
    {
        [DataMember]
        public string CaptureCamName;

        [DataMember]
        public string CameraVendor
        {
            get;
            set;
        }

        [DataMember]
        public string CameraModel
        {
            get;
            set;
        }

        [DataMember]
        public string NetworkAdapter
        {
            get;
            set;
        }

        [DataMember]
        public string IPAddress
        {
            get;
            set;
        }

        [DataMember]
        public string MACAddress
        {
            get;
            set;
        }

        [DataMember]
        public string CameraUsername
        {
            get;
            set;
        }

        [DataMember]
        public string AccessToken
        {
            get;
            set;
        }

        [DataMember]
        public bool ContainsError
        {
            get;
            set;
        }

        [DataMember]
        public string ErrorMessage
        {
            get;
            set;
        }

        [DataMember]
        public bool Connected
        {
            get;
            set;
        }

        [DataMember]
        public bool IsSlave
        {
            get;
            set;
        }

        [DataMember]
        public uint ProcessedFrames;

        [DataMember]
        public uint MissedFrames;

        [DataMember]
        public uint CorruptFrames;

        [DataMember]
        public uint RejectedFrames;

        [DataMember]
        public Encoders.EncoderType EncType;

        [DataMember]
        public ulong EncodedBytes;

        [DataMember]
        public uint EncodedFrames;

        [DataMember]
        public uint InputBufferSize;

        [DataMember]
        public bool UseHwAcceleration;

        [DataMember]
        public uint GrabFrameRate;

        [DataMember]
        public GigEProcessStatus Status;

        public GigEStats()
        {

        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Xml;
using System.ServiceModel;
using qualelia.Logging;
using System.IO;

#if !NO_SNMP
using renviMex;
#endif

#if SERVER

using System.ServiceModel.Description;
#endif

namespace qualelia.CaptureCAM
{
    #region licenseInfo
    [DataContract]
    public class LicenseInfo
    {
        [DataMember]
        public bool DongleAvailable;
        [DataMember]
        public int TimeLimit;
        [DataMember]
        public int DemoTimeLimit;
        [DataMember]
        public string HwID;
        [DataMember]
        public string SerialNr;
        [DataMember]
        public string Location;
        [DataMember]
        public string Customer;
        [DataMember]
        public string DongleType;
        [DataMember]
        public bool LicenseOk;
        [DataMember]
        public string LastErrorMessage;
        [DataMember]
        [Obsolete]
        public int Cameras;
        [DataMember]
        [Obsolete]
        public byte[] Options;
        [DataMember]
        [Obsolete]
        public byte[] DemoOptions;
        [DataMember]
        public List<LicenseOption> WibuOptions;

        [DataMember]
        public int SpareHours;

        [DataMember]
        public int EupCC { get; set; }
        [DataMember]
        [Obsolete]
        public int FrameRate;
        [DataMember]
        [Obsolete]
        public int LiveStreams;
        [DataMember]
        [Obsolete]
        public bool HasServerLicense;
        [DataMember]
        public LicenseUsage LicenseUsage;
        [DataMember]
        public int BuildDays;
        [DataMember]
        [Obsolete]
        public int EupGraceDays;
        [DataMember]
        public int EupState;
        [DataMember]
        [Obsolete]
        public bool EupGraceActive;

        public LicenseInfo()
        {
            HwID = "";
            SerialNr = "";
            Location = "";
            Customer = "";
            DongleType = "";
            LicenseOk = false;
            LastErrorMessage = "";
            Options = new byte[8];
            DemoOptions = new byte[8];
            WibuOptions = new List<LicenseOption>();
        }

        // Helper for controlling location of certain hardware checks
        public bool IsWibu { get { return DongleType.StartsWith("WIBU"); } }

        public LicenseOption GetOption(int id)
        {
            if (IsWibu || WibuOptions.Count > 0)
                return WibuOptions.FirstOrDefault(l => l.Id == id) ?? new LicenseOption(id);

            LicenseOption opt = new LicenseOption(id);
            if (id < 0)
                return opt;
            if (DemoTimeLimit > 0 && DemoOptions != null && id < DemoOptions.Length && DemoOptions[id] != 0)
            {
                opt.Quantity = DemoOptions[id];
                opt.DemoDays = (int)(DateTime.Today - new DateTime(2016, 1, 1)).TotalDays + DemoTimeLimit;
                return opt;
            }
            if (Options != null && id < Options.Length)
                opt.Quantity = Options[id];
            return opt;
        }

        public int GetRecordingCameraLimit()
        {
            if (IsWibu || WibuOptions.Count > 0)
                return GetOption(0).Quantity + GetOption(1).Quantity + GetOption(17/*IV4CaptureLicense.CameraSlotOptrisInt*/).Quantity; // Number of cameras not possible to handle with the option system

            return Cameras;
        }

        public int GetFrameRateLimit()
        {
            if (IsWibu || WibuOptions.Count > 0)
                return GetOption(3).Quantity; // Frame rate not possible to handle with the option system

            return FrameRate;
        }
        public int GetLiveStreamLimit()
        {
            if (IsWibu || WibuOptions.Count > 0)
                return GetOption(6).Quantity; // Live streams not possible to handle with the option system

            return LiveStreams;
        }

        public bool IsMarxDemo()
        {
            if (IsWibu)
                return false; // A Wibu key cannot be equal to a demo license

            var frLicense = WibuOptions.FirstOrDefault(l => l.Id == 3);
            if (frLicense != null)
                return frLicense.DemoDays != 0;


            return DemoTimeLimit >= 0 && 3 < DemoOptions.Length && DemoOptions[3] != 0;
        }

        public bool CheckServerLicense()
        {
            if (IsWibu || WibuOptions.Count > 0)
                return DongleAvailable;

            return HasServerLicense;
        }

#region converters
        public static DateTime DaysToDateTime(int days)
        {
            return new DateTime(2016, 1, 1) + TimeSpan.FromDays(days);
        }

        public static int DateTimeToDays(DateTime dt)
        {
            return (dt.Date - new DateTime(2016, 1, 1)).Days;
        }
#endregion
    }

#region LicenseUsage
    [DataContract]
    public class LicenseUsage
    {
        [DataMember(Order = 1)]
        public int RecLeft;
        [DataMember(Order = 2)]
        public int VirtLeft;
        [DataMember(Order = 3)]
        public int DispLeft;
        [DataMember(Order = 4)]
        public int PdaConnInUse;
        [DataMember(Order = 5)]
        public int GigELeft;
        [DataMember(Order = 6)]
        public int FpsInUse;
        [DataMember(Order = 7)]
        public int GigEFpsInUse;
        [DataMember(Order = 8)]
        public int LiveStreamsInUse;
        [DataMember(Order = 9, IsRequired = false)]
        public int OptrisCamsLeft;


        public LicenseUsage()
        {
        }

        public LicenseUsage(LicenseUsage org)
        {
            if (org == null)
                return;

            RecLeft = org.RecLeft;
            VirtLeft = org.VirtLeft;
            DispLeft = org.DispLeft;
            GigELeft = org.GigELeft;
            PdaConnInUse = org.PdaConnInUse;
            FpsInUse = org.FpsInUse;
            GigEFpsInUse = org.GigEFpsInUse;
            LiveStreamsInUse = org.LiveStreamsInUse;
            OptrisCamsLeft = org.OptrisCamsLeft;
        }

        public bool IsSame(LicenseUsage other)
        {
            return Utility.ReflectionHelper.ArePublicFieldsEqual(this, other);
        }
    }
#endregion
    #endregion

    #region videoFormat

    [DataContract]
    public class VideoFormat : IEquatable<VideoFormat>
    {
        [DataMember]
        public int Width;
        [DataMember]
        public int Height;
        [DataMember]
        public long FrameDuration; //in 100 ns slices
        [DataMember]
        public UInt32 ColorFormat; 
        [DataMember]
        public int GopSize; // GOP size for MPEG streams

        public override string ToString()
        {
            StringBuilder v = new StringBuilder();
            v.AppendFormat("Resolution: {0}x{1}\r\n", Width, Height);
            v.AppendFormat("Period:     {0} ms\r\n", FrameDuration / 10000.0);
            v.AppendFormat("FourCC:     {0}{1}{2}{3}\r\n", (char)(ColorFormat & 0xFF), (char)((ColorFormat >> 8) & 0xFF), 
                (char)((ColorFormat >> 16) & 0xFF), (char)((ColorFormat >> 24) & 0xFF));
            v.AppendFormat("GOP:        {0}", GopSize);
            return v.ToString();
        }

        public bool IsCompatibleWith(VideoFormat vf)
        {
            bool special264 = ColorFormat == vf.ColorFormat;
            if (!special264)
            {
                if ((ColorFormat & qualelia.Capture.Encoders.FourCC.AVC1) == qualelia.Capture.Encoders.FourCC.AVC1
                    || (ColorFormat & qualelia.Capture.Encoders.FourCC.H264) == qualelia.Capture.Encoders.FourCC.H264)
                {
                    if ((vf.ColorFormat & qualelia.Capture.Encoders.FourCC.AVC1) == qualelia.Capture.Encoders.FourCC.AVC1
                        || (vf.ColorFormat & qualelia.Capture.Encoders.FourCC.H264) == qualelia.Capture.Encoders.FourCC.H264)
                        special264 = true;
                }
            }
            return Width == vf.Width && Height == vf.Height && special264;
        }

        #region IEquatable<VideoFormat> Members

        
        public bool Equals(VideoFormat other)
        {
            if (other == null)
                return false;
            return Width == other.Width && 
                Height == other.Height && 
                FrameDuration == other.FrameDuration && 
                GopSize == other.GopSize && 
                ColorFormat == other.ColorFormat;
        }

        public override bool Equals(object other)
        {
            VideoFormat vf = other as VideoFormat;
            return Equals(vf);
        }

        public override int GetHashCode()
        {
            return (Width, Height, FrameDuration, ColorFormat, GopSize).GetHashCode();
        }

        public string GetCodec()
        {
            if ((ColorFormat & qualelia.Capture.Encoders.FourCC.AVC1) == qualelia.Capture.Encoders.FourCC.AVC1
                    || (ColorFormat & qualelia.Capture.Encoders.FourCC.H264) == qualelia.Capture.Encoders.FourCC.H264)
                return "H.264";
            else switch (ColorFormat)
                {
                    case qualelia.Capture.Encoders.FourCC.H265: //'HEVC':
                        return "H.265";
                    case qualelia.Capture.Encoders.FourCC.HMI1: //'HMI1':
                        return "HMI (16-bit)";
                    case qualelia.Capture.Encoders.FourCC.HMI2: //'HMI2':
                        return "HMI (32-bit)";
                    case qualelia.Capture.Encoders.FourCC.MPEG4: //'DX50':
                        return "MPEG4";
                    default:
                        return "??";
                }

        }
        #endregion

#region Server
#if SERVER

        public VideoFormat Clone()
        {
            return new VideoFormat() { Width = Width, Height = Height, FrameDuration = FrameDuration, ColorFormat = ColorFormat, GopSize= GopSize };
        }

        public byte[] ToByteArray() 
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Serialize the instance
                DataContractSerializer ser = new DataContractSerializer(typeof(VideoFormat));
                ser.WriteObject(ms, this);
                // Get this object as an array of Bytes
                byte[] bytes = ms.ToArray();

                return bytes;
            }
        }

        public static VideoFormat FromByteArray(byte[] data)
        {
            try
            {
                if (data == null)
                    return null;
                DataContractSerializer ser = new DataContractSerializer(typeof(VideoFormat));
                using (MemoryStream ms = new MemoryStream(data))
                    return ser.ReadObject(ms) as VideoFormat;
            }
            catch (Exception ex)
            {
                qualeliaLogger.LogFormat(Level.Exception, "Unexpected exception when parsing the videoformat: {0}", ex);
                return null;
            }
        }

#endif //SERVER
#endregion
    }
    #endregion

    #region cameraStatus

    [DataContract]
    public class CameraStatus
    {
        [DataMember]
        public string Id;
        [DataMember]
        public string Name;
        public CameraType Type;
        [DataMember]
        public int typeOnWire;
        [DataMember]
        public List<string> Tags;
        public CameraState State;
        [DataMember]
        int stateOnWire;
        [DataMember]
        public string Error;
        [DataMember]
        public VideoFormat Format;
        [DataMember]
        public float ActualBitRate; //kB/s
        [DataMember]
        public float ActualFps;
        [DataMember]
        public int MaxFrameSize;  //bytes
        [DataMember]
        public float LongTermAvgBitRate; //kB/s
        [DataMember]
        public float LongTermAvgFps;

        [DataMember]
        public float MinFps;
        [DataMember]
        public float MaxFps;
        [DataMember]
        public float MinBitRate;
        [DataMember]
        public float MaxBitRate;
        [DataMember]
        public float StorageInit;
        [DataMember]
        public ulong StorageSize; //kB
        [DataMember]
        public long ContinuousBegin; //\_ added in 4.3
        [DataMember]
        public long ContinuousEnd;    //- >bookmarks
        [DataMember]
        public long StoredContinuousEnd;//\ bookmarks added 3.0.26: end of possibly available stored segments
        [DataMember]
        public long ProtectedBegin;
        [DataMember]
        public long ProtectedEnd;
        [DataMember]
        public int NrSequences;
        [DataMember]
        public int Capabilities;

        [DataMember]
        public CCLiveStreamStatus[] AltLiveStreams;

        public CameraStatus()
        {
            Format = new VideoFormat();
            State = CameraState.Disabled;
            Type = CameraType.Unknown;
        }

        public CameraStatus Clone(bool bForSerialize)
        {
            CameraStatus cs = new CameraStatus()
            {
                Id = Id,
                Name = Name,
                Tags = Tags == null ? null : new List<string>(Tags),
                Format = Format,
                ActualBitRate = ActualBitRate,
                ActualFps = ActualFps,
                MaxFrameSize = MaxFrameSize,
                LongTermAvgBitRate = LongTermAvgBitRate,
                LongTermAvgFps = LongTermAvgFps,
                MinFps = MinFps,
                MaxFps = MaxFps,
                MinBitRate = MinBitRate,
                MaxBitRate = MaxBitRate,
                StorageInit = StorageInit,
                StorageSize = StorageSize,
                ContinuousBegin = ContinuousBegin,
                ContinuousEnd = ContinuousEnd,
                StoredContinuousEnd = StoredContinuousEnd,
                ProtectedBegin = ProtectedBegin,
                ProtectedEnd = ProtectedEnd,
                NrSequences = NrSequences,                
            };
            
            if (bForSerialize)
            {
                cs.stateOnWire = 1 + (int)State;
                if (State == CameraState.RecordingDisabled)
                    cs.State = CameraState.RecordingError;
                else if (State == CameraState.RecordingDisabledLiveAvailable)
                    cs.State = CameraState.Recording;
                else
                    cs.State = State;
                cs.Error = Error;
                cs.typeOnWire = 1 + (int)Type;
                cs.Type = Type;
            }
            else
            {
                cs.State = State;
                cs.Error = Error;
                cs.Type = Type;
            }
            cs.Capabilities = Capabilities;
            cs.AltLiveStreams = AltLiveStreams;
            return cs;
        }

        [OnDeserialized]
        void OnDeserialized(StreamingContext c)
        {
            --stateOnWire;
            CameraState dummy;
            if (Enum.TryParse(stateOnWire.ToString(), out dummy) && (int)dummy < 17)
                State = dummy;
            --typeOnWire;
            CameraType ctdummy;
            if (Enum.TryParse(typeOnWire.ToString(), out ctdummy) && (int)ctdummy < 18)
                Type = ctdummy;
        }
    }

    [DataContract]
    public class CCLiveStreamStatus
    {
        [DataMember]
        public int Id;
        [DataMember]
        int stateOnWire;
        [DataMember]
        public VideoFormat Format;
        [DataMember]
        public float ActualBitRate; //kB/s
        [DataMember]
        public float ActualFps;

        public CameraState State
        {
            get { return (CameraState)stateOnWire; }
            set { stateOnWire = (int)value; }
        }
    }

    #endregion
    #region segments

    [DataContract]
    public class CCSegment
    {
        [DataMember]
        public int Id;
        [DataMember]
        public long Begin; //.NET ticks
        [DataMember]
        public long End;   //.NET ticks
        [DataMember]//belongs to order 3 / 4.2, same what we allready store
        public int BeginFile; //the begin/id of FIRST file containing this segment
        [DataMember]
        public int EndFile;   //the end/id of LAST    file containing this segment
        [DataMember]
        public bool Protected;
        [DataMember]
        public bool Locked;
        [DataMember]
        public bool Removed;

        // UI only properties:
        public int FormatIndex;

        public bool Used
        {
            get { return Begin != 0; } //used, if Begin != 0
        }
    }

    public class CCSegmentComparer : IComparer<CCSegment>
    {
        #region IComparer<CCSegment> Members

        public int Compare(CCSegment x, CCSegment y)
        {
            if (x == null && y == null)
                return 0;

            if (x == null)
                return -1;
            if (y == null)
                return 1;
            long d = x.Begin - y.Begin;
            if (d != 0)
            {
                if (d > 0)
                    return 1;
                else
                    return -1;
            }

            return x.BeginFile - y.BeginFile;
        }

        #endregion
    }

    [DataContract]
    public class SegmentPartition
    {
        [DataMember]
        public long TimeStampTicks;
        [DataMember]
        public List<CCSegment> Segments;
        [DataMember]
        public bool FinalPartition;
    }

    [DataContract]
    public class SegmentChangeList
    {
        [DataMember]
        public long TimeStampTicks;
        [DataMember]
        public List<CCSegment> Segments;
        [DataMember]
        public bool FullRefreshRequired; //the index indicated bookmarks removed (not maintaining out own inf. about changes)
    }
    #endregion

    #region sequence
    [DataContract]
    public class CCSequence
    {
        [DataMember]
        public string Name;
        [DataMember]
        public long Begin;
        [DataMember]
        public long End;
    }
#endregion

    #region connection
    [DataContract]
    public class ClientConnectionInfo
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public string Address { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Type { get; set; } 
        [DataMember]
        public DateTime StartTime { get; set; }
        [DataMember]
        public Single Bps { get; set; }
        [DataMember]
        public int LivePriority { get; set; }
        [DataMember]
        public string ClientName { get; set; }
    }
    #endregion
#region CCSnmp
    [DataContract]
    [Serializable]
    public class CCSnmpDiag
    {
        [DataMember]
        public bool IsRunning;
        [DataMember]
        public int PortNr;
        [DataMember]
        public string ErrorMsg;
        [DataMember]
        public byte[] EngineID;
        [DataMember]
        public List<CCSnmpDiagClient> Clients;
        public CCSnmpDiag()
        {
            Clients = new List<CCSnmpDiagClient>();
        }
    }
    [DataContract]
    [Serializable]
    public class CCSnmpDiagClient
    {
        [DataMember]
        public string Address;
        [DataMember]
        public DateTime LastMessageReceived;
        [DataMember]
        public UInt32 MessageCount;
        [DataMember]
        public int Version;
        public CCSnmpDiagClient(renviMex.QualeliaSnmpDiagClient client)
        {
            Address = client.Address;
            LastMessageReceived = client.LastMessageReceived;
            MessageCount = client.MessageCount;
            Version = (int)client.Version;
        }
    }

    [DataContract]
    [Serializable]
    public class CCSnmpObjectInfo
    {
        [DataMember]
        public string Oid;
        [DataMember]
        public string MibName;
        [DataMember]
        public string MibDataType;
        [DataMember]
        public string MibDescription;
        [DataMember]
        public object Value;
        [DataMember]
        public int ValueType;

        public CCSnmpObjectInfo(renviMex.QualeliaSnmpObjectInfo objectInfo)
        {
            Oid = objectInfo.Oid.ToString();
            MibDataType = objectInfo.MibDataType;
            MibDescription = objectInfo.MibDescription;
            Value = objectInfo.Value;
            ValueType = (int)objectInfo.ValueType;
            MibName = objectInfo.MibName;
        }
    }
#endregion
    #region misc

    [DataContract]
    [Serializable]
    public class CCSnmpMibFiles
    {
        [DataMember]
        public string Error;
        [DataMember]
        public List<string> Files;
        public CCSnmpMibFiles()
        {
            Error = "";
            Files = new List<string>();
        }
        public CCSnmpMibFiles(string error)
        {
            Error = error;
        }
    }
#endregion
}

#if SERVER

#region serverside implementation

#region CCDiagnosticsServer
namespace qualelia.CaptureCAM
{
    public class CCDiagnosticsClient : ClientBase<ICCDiagnostics>, ICCDiagnostics, IDisposable
    {
        public static NetTcpBinding binding;
        public static string endpoint;

        static CCDiagnosticsClient()
        {

            binding = new NetTcpBinding(SecurityMode.None, false);
            binding.OpenTimeout = new TimeSpan(0, 0, 10);
            binding.CloseTimeout = new TimeSpan(0, 0, 5);
            binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
            binding.SendTimeout = new TimeSpan(0, 1, 0);
            binding.MaxReceivedMessageSize = 20971520;		// 20 MB
            binding.MaxBufferSize = 20971520;
            binding.MaxBufferPoolSize = 4194304;
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            binding.MaxConnections = 100;

            endpoint = ("net.tcp://{0}:14809/CCDiagnostics");
        }

        public CCDiagnosticsClient()
            : this("localhost")
        {
        }

        public CCDiagnosticsClient(string address)
            : base(binding, new EndpointAddress(string.Format(endpoint, address)))
        {
            SetMaxItemsInObjectGraph(ChannelFactory, 5000000);
        }

        private void SetMaxItemsInObjectGraph(ChannelFactory factory, int maxItems)
        {
            foreach (OperationDescription opd in factory.Endpoint.Contract.Operations)
            {
                var serializerBehavior = opd.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                if (serializerBehavior != null)
                    serializerBehavior.MaxItemsInObjectGraph = maxItems;
            }
        }

        public void Dispose()
        {
            SafeClose();
        }

        public void SafeClose()
        {
            try
            {
                if (InnerChannel.State != CommunicationState.Faulted)
                    InnerChannel.Close();
                else
                    InnerChannel.Abort();
            }
            catch (CommunicationException)
            {
                InnerChannel.Abort();
            }
            catch (TimeoutException)
            {
                InnerChannel.Abort();
            }
            catch (Exception ex)
            {
                InnerChannel.Abort();
                qualeliaLogger.DebugFormat("Unexpected exception in CCDiagnosticsClient::SafeClose: {0}", ex);
            }
        }


        #region ICCDiagnostics Members

        public string GetConfiguration()
        {
            return Channel.GetConfiguration();
        }

        public List<DebugSetting> GetDebugSettings()
        {
            return Channel.GetDebugSettings();
        }

        public CCStatus GetStatus()
        {
            return Channel.GetStatus();
        }

        public LicenseInfo GetLicenseInfo()
        {
            return Channel.GetLicenseInfo();
        }

        public CameraStatus GetCameraStatus(string cameraId)
        {
            return Channel.GetCameraStatus(cameraId);
        }

        [Obsolete]
        public CCSegment[] GetCameraSegments(string cameraId)
        {
            return Channel.GetCameraSegments(cameraId);
        }

        public SegmentPartition GetCameraSegmentPartition(string cameraId, long fromTimeStamp)
        {
            return Channel.GetCameraSegmentPartition(cameraId, fromTimeStamp);
        }

        public SegmentChangeList GetCameraSegmentsChangeList(string cameraId, long fromTimeStamp)
        {
            return Channel.GetCameraSegmentsChangeList(cameraId, fromTimeStamp);
        }

        [Obsolete]
        public List<CCSequence> GetSequences(string cameraId, string nameFilter, long beginFilter, long endFilter)
        {
            return Channel.GetSequences(cameraId, nameFilter, beginFilter, endFilter);
        }

        public List<ClientConnectionInfo> GetClientConnections()
        {
            return Channel.GetClientConnections();
        }

        public bool CheckUserPasswordV4(LoginData logindata)
        {
            return Channel.CheckUserPasswordV4(logindata);
        }

        public bool HasRightV4(LoginData logindata, string cameraId, uint right)
        {
            return Channel.HasRightV4(logindata, cameraId, right);
        }

        public bool HasRightV5(LoginData loginData, LoginData secondaryLoginData, string cameraId, uint right)
        {
            return Channel.HasRightV5(loginData, secondaryLoginData, cameraId, right);
        }

        public bool CheckUserPassword(string userName, string password)
        {
            return Channel.CheckUserPassword(userName, password);
        }

        public bool HasRight(string userName, string password, string cameraId, uint right)
        {
            return Channel.HasRight(userName, password, cameraId, right);
        }

        public CCVersionUpgrade GetActualVersionUpdateData()
        {
            return Channel.GetActualVersionUpdateData();
        }
        #endregion
    }
}
#endregion

#region qualeliaFileRV reading

namespace qualelia.CaptureCAM
{
    [DataContract]
    public class IndexHeader
    {
        [DataMember]
        public string Version;
        [DataMember]
        public bool IsReady;
        [DataMember]
        public bool IsRebuilding;
        [DataMember]
        public int NrEntries;
        [DataMember]
        public int RebuildNr;
        [DataMember]
        public VideoFormat[] AllowedFormats;

    }

    [DataContract]
    public class IndexFileContent
    {
        [DataMember]
        public IndexHeader Header;
        [DataMember]
        public CCSegment[] Segments;
        [DataMember]
        public string[] Errors; //may be null at first
        [DataMember]
        public int NrAvailableFiles;

    }
}
#endregion

#endregion

#endif

/*
 * Describes HMI camera sources. HMICameraInfo wraps one named source with a data port, a status
 * and an optional HMICameraConfig, and derives display strings from that config. HMICameraConfig
 * holds capture and connection settings, round-trips them through XML and data-contract
 * serialization, and compares two configs field by field. Its static members share process-wide
 * state behind two locks: a list of assigned session ids kept largest first, and a map from camera
 * identity to the session id and capture id currently holding that camera. A config needs a
 * session id from SetSessionId or LoadFromXml before the session methods act on it, since each of
 * them returns early or false while the id is -1.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM.HMI
{
    /// <summary>
    /// Only the fields marked DataMember are serialized, so IsApplied, Dirty, ActLoad and FpsMin
    /// are not part of the data contract.
    /// </summary>
    [DataContract]
    public class HMICameraInfo
    {
        public HMICameraInfo() { }

        /// <summary>
        /// Assigns the fields directly rather than through the properties, so a freshly built info
        /// starts with Dirty false.
        /// </summary>
        public HMICameraInfo(string name, int port)
        {
            srcName = name;
            dataPort = port;
        }

        public bool IsApplied { get; set; }

        /// <summary>
        /// True exactly when a config is attached; DestinationHost and the Str* properties return
        /// an empty string otherwise.
        /// </summary>
        public bool Active
        {
            get { return camConfig != null; }
        }

        public string CameraName
        {
            get { return srcName; }
            // Dirty is raised only on an actual change, and nothing in this class clears it;
            // assigning the same name leaves it as it was.
            set
            {
                if (srcName != value)
                {
                    srcName = value;
                    Dirty = true;
                }
            }
        }

        public int DataPort
        {
            get { return dataPort; }
            // Same change-only rule as CameraName.
            set
            {
                if (dataPort != value)
                {
                    dataPort = value;
                    Dirty = true;
                }
            }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public int CameraIndex
        {
            get { return index; }
            set { index = value; }
        }

        public HMICameraConfig CameraConfig
        {
            get { return camConfig; }
            set { camConfig = value; }
        }

        public bool Dirty { get; set; }

        public string DestinationHost
        {
            get
            {
                if (camConfig != null)
                    return camConfig.DestinationHost;
                return "";
            }
        }

        public string StrCaptureSize
        {
            get
            {
                if (camConfig != null)
                    return camConfig.Width.ToString() + " x " + camConfig.Height.ToString();
                return "";
            }
        }

        public string StrCaptureOffset
        {
            get
            {
                if (camConfig != null)
                    return string.Format("({0},{1})", camConfig.CaptureOffset.X, camConfig.CaptureOffset.Y);
                return "";
            }
        }

        public string StrFramerate
        {
            get
            {
                if (camConfig != null)
                    return (10000000L / camConfig.FrameDuration).ToString();
                return "";
            }
        }

        public int ActLoad
        {
            get { return actLoad; }
            set { actLoad = value; }
        }

        public int FpsMin
        {
            get { return fpsMin; }
            set { fpsMin = value; }
        }

        [DataMember]
        private string srcName;

        [DataMember]
        private int dataPort;

        [DataMember]
        private string status;

        [DataMember]
        private HMICameraConfig camConfig;

        [DataMember]
        private int index;

        /// <summary>
        /// Not DataMember, so these two values are not serialized with the rest of the info.
        /// </summary>
        private int actLoad;
        private int fpsMin;
    }

    [DataContract]
    public class HMICameraConfig : CameraSourceConfig
    {
        /// <summary>
        /// Identity key for currentSessions: camera id, name and HMI address, with the address
        /// compared ignoring case and the name compared with case.
        /// </summary>
        public class CameraIdentifier : IEquatable<CameraIdentifier>
        {
            public int Id;
            public string CameraName;
            public string Address;

            public CameraIdentifier(int id, string cameraName, string address)
            {
                Id = id;
                CameraName = cameraName;
                Address = address;
            }

            public override int GetHashCode()
            {
                // XORs the three hashes, using the case-insensitive comparer for Address so that
                // addresses equal under Equals also hash alike.
                return Id.GetHashCode() ^ CameraName.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(Address);
            }

            public override bool Equals(object obj)
            {
                return this.Equals(obj as CameraIdentifier);
            }

            public bool Equals(CameraIdentifier other)
            {
                // Two identifiers match when their names are equal with case, their addresses are
                // both null or equal ignoring case, and their ids are equal.
                return other != null &&
                       other.CameraName == CameraName &&
                       (other.Address == null && Address == null || other.Address.Equals(Address, StringComparison.OrdinalIgnoreCase)) &&
                       other.Id == Id;
            }
        }

        /// <summary>
        /// Registers a session id for config under sessionIdLock. With id -1 it takes one more than
        /// the largest assigned id, or 0 if none; e.g. with 4 and 1 assigned the list is [4,1] and
        /// the new id is 5. An explicit id is taken only if unused; if it is already in the list,
        /// config.sessionId keeps its previous value and the list is unchanged.
        /// </summary>
        public static void SetSessionId(HMICameraConfig config, int id = -1)
        {
            lock (sessionIdLock)
            {
                int newId = -1;
                if (id == -1)
                    newId = assignedSessionIds.Count == 0 ? 0 : assignedSessionIds[0] + 1;
                else if (!assignedSessionIds.Contains(id))
                    newId = id;

                if (newId != -1)
                {
                    config.sessionId = newId;
                    assignedSessionIds.Add(newId);
                    // Sorting descending keeps the largest id at index 0, which the auto-assign
                    // branch reads.
                    assignedSessionIds.Sort((a, b) => b.CompareTo(a));
                }
            }
        }


        /// <summary>
        /// Reports whether the session recorded for this camera identity belongs to config,
        /// matching either its session id or the caller's capture id.
        /// </summary>
        public static bool IsConnected(string captureId, HMICameraConfig config)
        {
            if (config == null || config.sessionId == -1)
                return false;

            // The key is rebuilt from the config's current id, name and HMI address, so changing
            // any of them after SetCurrentSession makes later lookups miss the stored entry.
            var identifier = new CameraIdentifier(config.HmiCamId, config.CameraName, config.HMIAddress);
            lock (sessionLock)
            {
                if (currentSessions.TryGetValue(identifier, out var sessionInfo))
                {
                    if (sessionInfo.Item1 == config.sessionId || sessionInfo.Item2 == captureId)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Allows a connection when no session is recorded for the camera, when the recorded
        /// session id is at least config's, or when the same capture id holds it. E.g. with (5,
        /// "A") recorded, configs with session 3 or 5 may connect, while one with session 7 may
        /// connect only if captureId is "A".
        /// </summary>
        public static bool CanConnect(string captureId, HMICameraConfig config)
        {
            if (config == null || config.sessionId == -1)
                return false;

            var identifier = new CameraIdentifier(config.HmiCamId, config.CameraName, config.HMIAddress);
            lock (sessionLock)
            {
                if (currentSessions.TryGetValue(identifier, out var sessionInfo))
                {
                    if (sessionInfo.Item1 >= config.sessionId || sessionInfo.Item2 == captureId)
                        return true;
                    return false;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Records config's session id and captureId as the holder of this camera, replacing any
        /// earlier entry without checks, so any ordering rule must come from CanConnect before this
        /// call.
        /// </summary>
        public static void SetCurrentSession(string captureId, HMICameraConfig config)
        {
            if (config == null || config.sessionId == -1)
                return;

            var identifier = new CameraIdentifier(config.HmiCamId, config.CameraName, config.HMIAddress);
            lock (sessionLock)
            {
                currentSessions[identifier] = Tuple.Create(config.sessionId, captureId);
            }
        }

        /// <summary>
        /// Clears the camera's entry only when it was recorded with this session id or this capture
        /// id, so a config cannot remove a session held by another.
        /// </summary>
        public static void RemoveCurrentSession(string captureId, HMICameraConfig config)
        {
            if (config == null || config.sessionId == -1)
                return;

            var identifier = new CameraIdentifier(config.HmiCamId, config.CameraName, config.HMIAddress);
            lock (sessionLock)
            {
                if (currentSessions.TryGetValue(identifier, out var sessionInfo))
                {
                    if (sessionInfo.Item1 == config.sessionId || sessionInfo.Item2 == captureId)
                        currentSessions.Remove(identifier);
                }
            }
        }

        public const int CaptureAllMonitors = 0;
        public const int CaptureCustomRegion = -1;

        [DataMember]
        protected string camName;

        [DataMember]
        protected string destHost;

        [DataMember]
        protected Point capOffset;

        [DataMember]
        protected int serializedCapMode;

        [DataMember]
        protected int lossFactor;

        [DataMember]
        protected int captureMonitor;

        [DataMember]
        protected bool bTCPIP;

        [DataMember]
        protected int bitDepth;

        /// <summary>
        /// Not DataMember: the HMI address, control port and session id are written by SaveToXml
        /// but are not part of the data contract.
        /// </summary>
        protected string hmiAddress;
        protected int hmiControlPort;
        protected int sessionId;

        /// <summary>
        /// Defaults include GOP 30, frame duration 1000000, monitor 1, TCP on, control port 9191
        /// and session id -1, which keeps the session methods inactive until an id is assigned.
        /// </summary>
        public HMICameraConfig() : base()
        {
            GopSize = 30;
            FrameDuration = 1000000;
            camName = String.Empty;
            capOffset = new Point(0, 0);
            CaptureMode = HMICaptureMode.GDIPlus;
            captureMonitor = 1;
            lossFactor = 0;
            destHost = String.Empty;
            hmiAddress = String.Empty;
            hmiControlPort = 9191;
            bTCPIP = true;
            sessionId = -1;
        }



        [DataMember]
        public bool UseId { get; set; }

        [DataMember]
        public int HmiCamId { get; set; }

        public string CameraName
        {
            get { return camName; }
            set { camName = value; }
        }

        /// <summary>
        /// Stored as an int in serializedCapMode so the data contract carries a plain number; the
        /// casts keep any int value, even one with no named HMICaptureMode member.
        /// </summary>
        public HMICaptureMode CaptureMode
        {
            get { return (HMICaptureMode)serializedCapMode; }
            set { serializedCapMode = (int)value; }
        }

        public Point CaptureOffset
        {
            get { return capOffset; }
            set { capOffset = value; }
        }

        public int LossFactor
        {
            get { return lossFactor; }
            set { lossFactor = value; }
        }

        public string DestinationHost
        {
            get { return destHost; }
            set { destHost = value; }
        }

        public bool UseTCP
        {
            get { return bTCPIP; }
            set { bTCPIP = value; }
        }

        public int CaptureMonitor
        {
            get { return captureMonitor; }
            set { captureMonitor = value; }
        }

        public int BitDepth
        {
            get { return bitDepth; }
            set { bitDepth = value; }
        }
        public string HMIAddress
        {
            get { return hmiAddress; }
            set { hmiAddress = value; }
        }

        public int HMIControlPort
        {
            get { return hmiControlPort; }
            set { hmiControlPort = value; }
        }

        /// <summary>
        /// Read-only here; within this class it changes only through SetSessionId or LoadFromXml.
        /// </summary>
        public int SessionId
        {
            get { return sessionId; }
        }

        /// <summary>
        /// Maps BitDepth to a FourCC: 16 gives HMI1, 32 gives HMI2, and any other depth, including
        /// the unset default 0, gives 0.
        /// </summary>
        public override uint GetColorFormat()
        {
            switch (bitDepth)
            {
                case 16: return qualelia.Capture.Encoders.FourCC.HMI1; //'HMI1'
                case 32: return qualelia.Capture.Encoders.FourCC.HMI2; //'HMI2'
                default: return 0;
            }
        }

        [DataMember]
        private string encPassword;

        public string EncryptedPassword
        {
            get { return encPassword; }
        }

        /// <summary>
        /// A null, empty or whitespace value clears the stored password to an empty string instead
        /// of encrypting it; the getter decrypts encPassword on every read.
        /// </summary>
        public string Password
        {
            get { return Crypt.DecryptXor(encPassword); }
            set
            {
                if (!String.IsNullOrWhiteSpace(value))
                    encPassword = Crypt.EncryptXor(value);
                else
                    encPassword = String.Empty;
            }
        }

        /// <summary>
        /// A read-only config writes back the raw XML it was loaded from, so content from a
        /// different Version passes through unchanged. Otherwise it writes Version first, then the
        /// base settings, then these fields; HmiCamId is written only when UseId is set, matching
        /// LoadFromXml, which treats a missing id as -1.
        /// </summary>
        public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
            }
            else
            {
                XmlHelper.AddElement(writer, "Version", Version);

                base.SaveToXml(writer, useAesEncryption);
                XmlHelper.AddElement(writer, "HMIAddress", HMIAddress);
                XmlHelper.AddElement(writer, "HMIControlPort", HMIControlPort);
                XmlHelper.AddElement(writer, "CaptureOffset", CaptureOffset);
                XmlHelper.AddElement(writer, "CaptureMode", (int)CaptureMode);
                XmlHelper.AddElement(writer, "CameraName", CameraName);
                XmlHelper.AddElement(writer, "CaptureMonitor", CaptureMonitor);
                XmlHelper.AddElement(writer, "BitDepth", BitDepth);
                XmlHelper.AddElement(writer, "LossFactor", LossFactor);
                XmlHelper.AddElement(writer, "UseTCP", UseTCP);
                if (UseId)
                    XmlHelper.AddElement(writer, "HmiCamId", HmiCamId);
                XmlHelper.AddElement(writer, "SessionId", sessionId);
                // The stored encPassword, not the decrypted Password, is handed to the writer
                // together with the cipher picked from useAesEncryption.
                writer.AddElementEncryptedString("Password", encPassword, Cipher.GetAesOrNoOpCipher(useAesEncryption));
            }
        }

        /// <summary>
        /// A missing Version reads as 1; if it differs from this class's Version, or the caller
        /// asks for read-only, the raw node is kept for SaveToXml. All fields are still parsed
        /// afterwards, so a read-only config can be read; only its save path is frozen.
        /// </summary>
        public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            if (bIsReadOnly || Version != XmlHelper.LoadElementInt(root, "Version", 1))
            {
                ReadOnly = true;
                savedConfig = XmlHelper.Serialize(root);
            }

            // Passes ReadOnly rather than bIsReadOnly so the base class also treats a version
            // mismatch as read-only.
            base.LoadFromXml(root, ReadOnly, useAesDecryption);

            HMIAddress = XmlHelper.LoadElementString(root, "HMIAddress", HMIAddress);
            HMIControlPort = XmlHelper.LoadElementInt(root, "HMIControlPort", HMIControlPort);
            CaptureOffset = XmlHelper.LoadElementPoint(root, "CaptureOffset", CaptureOffset);
            CaptureMode = (HMICaptureMode)XmlHelper.LoadElementInt(root, "CaptureMode", (int)CaptureMode);
            CameraName = XmlHelper.LoadElementString(root, "CameraName", CameraName);
            CaptureMonitor = XmlHelper.LoadElementInt(root, "CaptureMonitor", CaptureMonitor);
            BitDepth = XmlHelper.LoadElementInt(root, "BitDepth", BitDepth);
            LossFactor = XmlHelper.LoadElementInt(root, "LossFactor", LossFactor);
            UseTCP = XmlHelper.LoadElementBool(root, "UseTCP", UseTCP);
            // A missing or negative HmiCamId turns UseId off but leaves HmiCamId at its old value.
            int id = XmlHelper.LoadElementInt(root, "HmiCamId", -1);
            if (id >= 0)
            {
                UseId = true;
                HmiCamId = id;
            }
            else
            {
                UseId = false;
            }

            // A stored session id is registered again through SetSessionId; if it was already
            // claimed, this config keeps its previous sessionId, which is -1 for a new instance. A
            // missing id resets sessionId to -1 without removing anything from assignedSessionIds.
            int newsesid = XmlHelper.LoadElementInt(root, "SessionId", -1);
            if (newsesid != -1)
                HMICameraConfig.SetSessionId(this, newsesid);
            else
                sessionId = -1;

            encPassword = root.LoadElementEncryptedString("Password", Cipher.GetAesOrNoOpCipher(useAesDecryption), String.Empty);
        }

        /// <summary>
        /// Returns false for null or non-HMI configs, then compares base settings and each field in
        /// turn; UseId, HmiCamId and SessionId are not compared, and passwords are compared after
        /// decryption.
        /// </summary>
        public override bool IsSame(CameraSourceConfig newConfig)
        {
            var config = newConfig as HMICameraConfig;
            if (config == null)
                return false;
            
            if (false == base.IsSame(config))
                return false;
            
            if (HMIAddress != config.HMIAddress)
                return false;
            
            if (HMIControlPort != config.HMIControlPort)
                return false;

            if (CaptureOffset != config.CaptureOffset)
                return false;

            if (CaptureMode != config.CaptureMode)
                return false;

            if (camName != config.CameraName)
                return false;

            if (CaptureMonitor != config.CaptureMonitor)
                return false;

            if (BitDepth != config.BitDepth)
                return false;

            if (LossFactor != config.LossFactor)
                return false;

            if (UseTCP != config.UseTCP)
                return false;

            if (FrameDuration != config.FrameDuration)
                return false;

            if (GopSize != config.GopSize)
                return false;

            if (Password != config.Password)
                return false;

            return true;
        }

        protected int Version = 1;

        /// <summary>
        /// Maps camera identity to the (session id, capture id) pair of its holder; read and
        /// written only under sessionLock.
        /// </summary>
        protected static Dictionary<CameraIdentifier, Tuple<int, string>> currentSessions = new Dictionary<CameraIdentifier, Tuple<int, string>>();
        /// <summary>
        /// Every id handed out by SetSessionId, largest first; guarded by sessionIdLock, which is
        /// separate from sessionLock.
        /// </summary>
        protected static List<int> assignedSessionIds = new List<int>();
        protected static object sessionIdLock = new object();
        protected static object sessionLock = new object();
    }
}

/*
 * Holds the settings for a GigE camera source on top of CameraSourceConfig and moves them between
 * objects, XML and a cached digitizer configuration buffer. The FrameRate setter keeps the
 * inherited FrameDuration in step, and loading derives the rate back from the stored duration.
 * LoadFromXml reads the base fields first. It then reads the eBUS group or the older root fields,
 * reloads the digitizer bytes from the Dataformat file, and reads the Encoder group or the older
 * root encoder values. SaveToXml writes the same element names back unless the config was loaded
 * read-only. IsSame and SettingsContentChanged compare two configs, the latter by digitizer file
 * contents, while three subclasses only choose the SDK value or slave flag and two of them probe
 * the registry for an installed SDK.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    [DataContract]
    public class CGigECamSourceConfig : CameraSourceConfig
    {
        /// <summary>
        /// SaveToXml writes this format number at the top level, and LoadFromXml treats any other
        /// stored value as a foreign layout to keep read-only. A missing Version element defaults
        /// to 1, which matches.
        /// </summary>
        const int Version = 1;

        [DataMember]
        public string CameraName;

        [DataMember]
        public int DeviceNumber;

        [DataMember]
        public UInt64 CameraMAC;

        /// <summary>
        /// Backing field for FrameRate; its setter also rewrites FrameDuration, so assign through
        /// the property.
        /// </summary>
        double frameRate;

        [DataMember]
        public bool IsSlave;

        [DataMember]
        public bool UseDynamicMulticastSettings;

        [DataMember]
        public string MulticastIPAddress;

        [DataMember]
        public int MulticastPort;

        /// <summary>
        /// Stored as int and read as the GigESDK enum through ActiveGigESDK. Only constructors
        /// assign it, and LoadFromXml uses it to decide whether a config without an eBUS element is
        /// converted from the older layout.
        /// </summary>
        [DataMember]
        // SDK for the active GigESource class
        private int activeGigESDK = 0;

        [DataMember]
        public string Dataformat;

        [DataMember]
        public bool LoadDcfOnRemoteClient;

        /// <summary>
        /// Private copy of the bytes of the file named by Dataformat, or null when Dataformat is
        /// empty. It is not a data member and is rebuilt by UpdateDigitizerConfiguration after
        /// loading; SettingsContentChanged compares these bytes.
        /// </summary>
        private byte[] digitizerConfiguration;

        public int MonoBits;


        // Encoder settings
        qualelia.Capture.Encoders.EncoderConfig encConfig;

        [DataMember]
        public int FrameTimeout;

        [DataMember]
        public bool UseTurboDrive;

        public int BitSize;

        public int BandSize;

        public int ColorMode;

        /// <summary>
        /// Initializes default settings
        /// </summary>
        public CGigECamSourceConfig() : base()
        {
            // Created first so EncConfig is set after construction for UpdateEncoderConfig,
            // GetColorFormat and the XML methods.
            encConfig = new qualelia.Capture.Encoders.EncoderConfig();

            CameraName = "";
            DeviceNumber = -1;
            CameraMAC = 0;
            // Assigning through the property also sets FrameDuration: 10000000 / 25 = 400000.
            FrameRate = 25;
            IsSlave = false;
            UseDynamicMulticastSettings = true;
            MulticastIPAddress = "";
            MulticastPort = 0;
            Dataformat = "";

            BitSize = 0;
            BandSize = 0;
            ColorMode = 0;
            MonoBits = 0;

            // settings for compression
            FrameDuration = (long)(10000000 / FrameRate);
            GopSize = 30;

            // FrameDuration / 10000 turns the duration into milliseconds, so the timeout is ten
            // frame times with a floor of 1000: at 25 fps, 10 * 40 = 400, so 1000 is used.
            FrameTimeout = Math.Max(1000, 10 * (int)(FrameDuration / 10000));
            LoadDcfOnRemoteClient = true;
            activeGigESDK = 0;
            UseTurboDrive = false;
        }

        /// <summary>
        /// Initializes settings for SDK
        /// </summary>
        public CGigECamSourceConfig(qualelia.Capture.GigE.GigESDK sdk) : this()
        {
            activeGigESDK = (int)sdk;
        }

        /// <summary>
        /// Deep copy Constructor
        /// </summary>
        /// <param name="source">Sets all values the same as this</param>
        public CGigECamSourceConfig(CGigECamSourceConfig source) : base (source)
        {
            // The encoder settings are built into a new EncoderConfig and the digitizer bytes go
            // into a new array rather than sharing the source's references.
            encConfig = new qualelia.Capture.Encoders.EncoderConfig(source.EncConfig);
            CameraName = source.CameraName;
            DeviceNumber = source.DeviceNumber;
            CameraMAC = source.CameraMAC;
            FrameRate = source.FrameRate;
            IsSlave = source.IsSlave;
            UseDynamicMulticastSettings = source.UseDynamicMulticastSettings;
            MulticastIPAddress = source.MulticastIPAddress;
            MulticastPort = source.MulticastPort;
            Dataformat = source.Dataformat;
            LoadDcfOnRemoteClient = source.LoadDcfOnRemoteClient;
            if (source.digitizerConfiguration != null)
            {
                digitizerConfiguration = new byte[source.digitizerConfiguration.Length];
                Buffer.BlockCopy(source.digitizerConfiguration, 0, digitizerConfiguration, 0, source.digitizerConfiguration.Length);
            }

            BitSize = source.BitSize;
            BandSize = source.BandSize;
            ColorMode = source.ColorMode;
            MonoBits = source.MonoBits;
            FrameTimeout = source.FrameTimeout;
            activeGigESDK = source.activeGigESDK;
            UseTurboDrive = source.UseTurboDrive;
        }


        public qualelia.Capture.GigE.GigESDK ActiveGigESDK
        {
            get
            {
                return (qualelia.Capture.GigE.GigESDK)activeGigESDK;
            }
        }


        /// <summary>
        /// Reloads digitizerConfiguration from the file path in Dataformat and reports whether the
        /// bytes differ from before. An empty Dataformat clears the buffer and returns true only if
        /// one was held. If reading fails, false is returned and the old buffer stays as it is.
        /// </summary>
        public bool UpdateDigitizerConfiguration()
        {
            if (string.IsNullOrEmpty(Dataformat))
            {
                bool bChanged = digitizerConfiguration != null;
                digitizerConfiguration = null;
                return bChanged;
            }
            else
            {
                try
                {
                    byte[] newConfig = System.IO.File.ReadAllBytes(Dataformat);
                    // The comparison runs before the buffer is replaced, so it sees the old bytes
                    // against the new ones.
                    bool bChanged = !ArrayCompare.CompareArray(digitizerConfiguration, newConfig);
                    UpdateDigitizerConfiguration(newConfig);
                    return bChanged;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Stores a private copy so later changes to the caller's array do not reach this config;
        /// null clears it.
        /// </summary>
        public void UpdateDigitizerConfiguration(byte[] buffer)
        {
            if (buffer != null)
            {
                digitizerConfiguration = new byte[buffer.Length];
                Buffer.BlockCopy(buffer, 0, digitizerConfiguration, 0, buffer.Length);
            }
            else
            {
                digitizerConfiguration = null;
            }
        }

        [DataMember]
        public qualelia.Capture.Encoders.EncoderConfig EncConfig
        {
            get
            {
                return encConfig;
            }
            set
            {
                encConfig = value;
            }
        }

        [DataMember]
        public double FrameRate
        {
            get
            {
                return frameRate;
            }
            set
            {
                // Skipping an equal value leaves FrameDuration untouched, which keeps a duration
                // just loaded from XML when the rate it implies is unchanged.
                if (frameRate == value) return;
                frameRate = value;
                // Double division then truncation: 30 fps gives 10000000 / 30 = 333333.33, stored
                // as 333333.
                FrameDuration = (long)(10000000 / FrameRate);
            }
        }

        /// <summary>
        /// Copies the size, GOP length and rate into the encoder settings; call it after changing
        /// those values so the encoder sees them.
        /// </summary>
        public void UpdateEncoderConfig()
        {
            encConfig.Width = Width;
            encConfig.Height = Height;
            encConfig.GOPSize = GopSize;
            encConfig.Framerate = FrameRate;
        }

        public override uint GetColorFormat()
        {
            // HEVC selects the H265 FourCC; every other codec falls back to AVC1.
            if (encConfig.VideoCodec == qualelia.Capture.Encoders.Codec.HEVC)
            {
                return qualelia.Capture.Encoders.FourCC.H265; // FourCC "HEVC"
            }

            return qualelia.Capture.Encoders.FourCC.AVC1; // FourCC "AVC1"
        }

        public void SetFormat(long width, long height)
        {
            try
            {
                Width = (int)width;
                Height = (int)height;
            }
            catch (Exception)
            {
            }
        }

        public override void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption)
        {
            // A read-only config writes back the XML it was loaded from unchanged, so none of the
            // current field values below are emitted.
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
            }
            else
            {
                // Version and the base fields go at the top level, GigE settings into an eBUS
                // element and encoder settings into an Encoder element; LoadFromXml looks for
                // these same names.
                Utility.XmlHelper.AddElement(writer, "Version", Version);
                base.SaveToXml(writer, useAesEncryption);
                writer.WriteStartElement("eBUS");
                Utility.XmlHelper.AddElement(writer, "DeviceNumber", DeviceNumber);
                // The MAC is written as a double; values up to 2^53 convert without loss and are
                // read back by LoadElementUInt64.
                Utility.XmlHelper.AddElement(writer, "CameraMAC", (double)CameraMAC);
                Utility.XmlHelper.AddElement(writer, "Dataformat", Dataformat);
                // The element name differs from the field name; SaveToXml and LoadFromXml both use
                // LoadOnClientRemote.
                Utility.XmlHelper.AddElement(writer, "LoadOnClientRemote", LoadDcfOnRemoteClient);
                Utility.XmlHelper.AddElement(writer, "FrameTimeout", FrameTimeout);
                Utility.XmlHelper.AddElement(writer, "UseTurboDrive", UseTurboDrive);
                Utility.XmlHelper.AddElement(writer, "IsSlave", IsSlave);
                Utility.XmlHelper.AddElement(writer, "UseDynamicMulticastSettings", UseDynamicMulticastSettings);
                Utility.XmlHelper.AddElement(writer, "MulticastIPAddress", MulticastIPAddress);
                Utility.XmlHelper.AddElement(writer, "MulticastPort", MulticastPort);
                writer.WriteEndElement();

                writer.WriteStartElement("Encoder");
                this.encConfig.SaveToXml(writer);
                writer.WriteEndElement();
            }
        }

        public override void LoadFromXml(System.Xml.XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            // An explicit read-only request or a Version other than 1 marks the config ReadOnly
            // and keeps the whole node serialized so SaveToXml can write it back verbatim. Fields
            // are still loaded below, so the object stays readable.
            if(bIsReadOnly || Utility.XmlHelper.LoadElementInt(root, "Version", 1) != Version)
            {
                ReadOnly = true;
                savedConfig = Utility.XmlHelper.Serialize(root);
            }
            // The base reads Width, Height, FrameDuration, GopSize and the PTZ flags before the
            // rate is derived from FrameDuration.
            base.LoadFromXml(root, ReadOnly, useAesDecryption);

            // Long integer division: a FrameDuration of 400000 gives 25, and 333333 gives 30,
            // which the setter turns back into 333333.
            FrameRate = 10000000 / FrameDuration;
            XmlNode eBusNode = root["eBUS"];
            // Each eBUS value falls back to its current field value when its element is missing.
            if (eBusNode != null)
            {
                DeviceNumber = Utility.XmlHelper.LoadElementInt(eBusNode, "DeviceNumber", DeviceNumber);
                CameraMAC = Utility.XmlHelper.LoadElementUInt64(eBusNode, "CameraMAC", CameraMAC);
                Dataformat = Utility.XmlHelper.LoadElementString(eBusNode, "Dataformat", Dataformat);
                LoadDcfOnRemoteClient = Utility.XmlHelper.LoadElementBool(eBusNode, "LoadOnClientRemote", LoadDcfOnRemoteClient);
                FrameTimeout = Utility.XmlHelper.LoadElementInt(eBusNode, "FrameTimeout", FrameTimeout);
                UseTurboDrive = Utility.XmlHelper.LoadElementBool(eBusNode, "UseTurboDrive", UseTurboDrive);
                IsSlave = Utility.XmlHelper.LoadElementBool(eBusNode, "IsSlave", IsSlave);
                UseDynamicMulticastSettings = Utility.XmlHelper.LoadElementBool(eBusNode, "UseDynamicMulticastSettings", UseDynamicMulticastSettings);
                MulticastIPAddress = Utility.XmlHelper.LoadElementString(eBusNode, "MulticastIPAddress", MulticastIPAddress);
                MulticastPort = Utility.XmlHelper.LoadElementInt(eBusNode, "MulticastPort", MulticastPort);
            }
            else if(activeGigESDK == (int)qualelia.Capture.GigE.GigESDK.eBUS)
            {
                //convert the generic config to the eBUS one
                Dataformat = Utility.XmlHelper.LoadElementString(root, "DataFormat", Dataformat);
                // In the older layout an eBUS config reads its format path from the root
                // DataFormat element, with a capital F, and does not load it on remote clients;
                // other SDKs keep their defaults here.
                LoadDcfOnRemoteClient = false;

                //convert the MAC since the old one was wrong
                CameraMAC = ConvertOldToNewMAC(Utility.XmlHelper.LoadElementUInt64(root, "DigitizerMACAddress", 0));
            }

            // Runs after either branch has set Dataformat, so the buffer matches the loaded path;
            // a missing or unreadable file leaves the previous buffer.
            UpdateDigitizerConfiguration();

            XmlNode encNode = root["Encoder"];
            if (encNode != null)
            {
                encConfig.LoadFromXml(encNode);
            }
            else //older configs keep the encoder settings at the root
            {
                // The older layout keeps the bitrate at the root, with the current bitrate as
                // fallback.
                encConfig.Bitrate = Utility.XmlHelper.LoadElementInt(root, "BitRate", encConfig.Bitrate);
                int nRateControlMethod = Utility.XmlHelper.LoadElementInt(root, "RateControlMethod", (int)encConfig.BitrateControl);
                // A stored rate-control number above VBRConstrained is ignored and the current
                // BitrateControl kept.
                if (nRateControlMethod <= (int)qualelia.Capture.Encoders.BitrateControlType.VBRConstrained)
                {
                    encConfig.BitrateControl = (qualelia.Capture.Encoders.BitrateControlType)nRateControlMethod;
                }
            }
        }

        /// <summary>
        /// Reverses bytes 0 to 3 of a legacy MAC value, swaps bytes 4 and 5 and zeroes the top two.
        /// On a little-endian machine 0x060504030201 becomes 0x050601020304.
        /// </summary>
        private static UInt64 ConvertOldToNewMAC(UInt64 oldMac)
        {
            byte[] bytes = BitConverter.GetBytes(oldMac);
            byte[] newBytes = new byte[] { bytes[3], bytes[2], bytes[1], bytes[0], bytes[5], bytes[4], 0, 0 };
            return BitConverter.ToUInt64(newBytes, 0);
        }

        /// <summary>
        /// Equal only when the base checks pass, which first compare digitizer bytes through
        /// SettingsContentChanged, and the other config is a GigE config with matching connection,
        /// multicast, timeout, GOP and encoder settings. A null argument returns false because
        /// SettingsContentChanged reports it as changed.
        /// </summary>
        public override bool IsSame(CameraSourceConfig newConfig)
        {
            if (!base.IsSame(newConfig)) return false;
            CGigECamSourceConfig other = newConfig as CGigECamSourceConfig;
            if (other == null) return false;

            if (CameraMAC != other.CameraMAC) return false;
            if (FrameTimeout != other.FrameTimeout) return false;
            if (UseDynamicMulticastSettings != other.UseDynamicMulticastSettings) return false;
            if (MulticastIPAddress != other.MulticastIPAddress) return false;
            if (MulticastPort != other.MulticastPort) return false;
            if (Dataformat != other.Dataformat) return false;
            if (LoadDcfOnRemoteClient != other.LoadDcfOnRemoteClient) return false;
            if (UseTurboDrive != other.UseTurboDrive) return false;
            if (IsSlave != other.IsSlave) return false;
            if (GopSize != other.GopSize) return false;
            if (!EncConfig.IsSame(other.encConfig)) return false;

            return true;
        }

        /// <summary>
        /// Reports a change when the argument is null, is not a GigE config, or holds different
        /// digitizer bytes. If the other config has no buffer yet, its own Dataformat file is
        /// loaded into it first, which modifies that object.
        /// </summary>
        public override bool SettingsContentChanged(CameraSourceConfig newConfig)
        {
            if (newConfig == null)
                return true;
            CGigECamSourceConfig temp = newConfig as CGigECamSourceConfig;
            if (temp == null)
                return true;
            if (temp.digitizerConfiguration == null)
                temp.UpdateDigitizerConfiguration();
            return !ArrayCompare.CompareArray(digitizerConfiguration, temp.digitizerConfiguration);
        }
    }



    /// <summary>
    /// Uses the base class's data contract name, so a serialized instance carries the same contract
    /// name as a plain CGigECamSourceConfig.
    /// </summary>
    [DataContract(Name = "CGigECamSourceConfig")]
    public class CCvbGigECamSourceConfig : CGigECamSourceConfig
    {
        static bool bIsInstalled;

        public const int MajorNr = 13;
        public const int MinorNr = 1;
        public const int BuildNr = 4;

        /// <summary>
        /// Only a positive result is cached in the static flag; while the check fails, every call
        /// reads the registry again.
        /// </summary>
        public static bool IsCVBInstalled()
        {
            if (bIsInstalled) return true;
            
            if (TryCheckCVBInstallation())
            {
                bIsInstalled = true;
            }
            return bIsInstalled;
        }

        static bool TryCheckCVBInstallation()
        {
            Microsoft.Win32.RegistryKey baseKey = null;
            Microsoft.Win32.RegistryKey toolsKey = null;
            string installedToolsVersion = null;
            try
            {
                baseKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
                toolsKey = baseKey.OpenSubKey(@"SOFTWARE\Common Vision Blox\Installed Tools");
                if (toolsKey == null) return false;

                installedToolsVersion = toolsKey.GetValue("Image Manager") as string;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Both keys are closed whether the lookup succeeded, returned early or threw.
                toolsKey?.Close();
                baseKey?.Close();
            }

            if (string.IsNullOrWhiteSpace(installedToolsVersion)) return false;

            try
            {
                // Parsing a malformed version string throws, and the catch turns that into false.
                return new Version(MajorNr, MinorNr, BuildNr) == new Version(installedToolsVersion);
            }
            catch
            {
                return false;
            }
        }

        public CCvbGigECamSourceConfig() : base(qualelia.Capture.GigE.GigESDK.CVB) { }
    }

    [DataContract(Name = "CGigECamSourceConfig")]
    public class CebusGigECamSourceConfig : CGigECamSourceConfig
    {
        static bool bCheckedInstallation = false;
        static bool bIsInstalled;

        /// <summary>
        /// Unlike the CVB check, the first result, positive or negative, is cached for the life of
        /// the process.
        /// </summary>
        public static bool IsEBUSInstalled()
        {
            if (bCheckedInstallation) return bIsInstalled;

            bCheckedInstallation = true;
            bIsInstalled = TryCheckEBUSInstallation();

            return bIsInstalled;
        }

        /// <summary>
        /// The SDK counts as installed only if its registry key exists in the 64-bit local machine
        /// view; no version is checked.
        /// </summary>
        static bool TryCheckEBUSInstallation()
        {
            try //in case we have no permission with the registry we may throw  an exception
            {
                using (Microsoft.Win32.RegistryKey baseKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                using (Microsoft.Win32.RegistryKey toolsKey = baseKey?.OpenSubKey(@"SOFTWARE\Pleora Technologies Inc\eBUS SDK"))
                {
                    return toolsKey != null;                    
                }
            }
            catch
            {
                return false;
            }
        }

        public CebusGigECamSourceConfig() : base(qualelia.Capture.GigE.GigESDK.eBUS) { }
    }

   /// <summary>
   /// Shares the base data contract name like the other subclasses; the constructor marks the
   /// config as slave on top of the eBUS defaults.
   /// </summary>
   [DataContract(Name = "CGigECamSourceConfig")]
    public class CebusSlaveSourceConfig : CGigECamSourceConfig
    {
        public CebusSlaveSourceConfig() : base(qualelia.Capture.GigE.GigESDK.eBUS)
        {
            IsSlave = true;
        }
    }
}

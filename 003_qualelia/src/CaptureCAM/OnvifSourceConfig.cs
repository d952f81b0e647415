using qualelia.CaptureCAM.Utility;
using System;
using System.Xml;

namespace qualelia.CaptureCAM
{
    ///<summary>Config of an Onvif-camera.</summary>
    ///
    ///<remarks><para>This class holds all configuration data for an Onvif-camera. The data is served to the gui via constructor ///and properties.
    ///Also the constructor creates working default values for a Onvif-camera as far as possible in order to make the setup ///process easier for the user.</para>
    ///
    ///<para>The class also implements a function that returns the colorformat from the actual instance.
    ///Certain functions here serve to store and retrieve the instance from an xml-representation for persistency. Reads and ///writes from and to files is not necessary. The *CaptureApi* handles this keeping and loading for all devices in the setup ///automatically.</para></remarks>
    public class OnvifSourceConfig : CameraSourceConfig, INetworkCameraConfig, IAlternativeLiveSourceConfig, ICCConfiguration
    {
        /// <summary>
        /// Stored as the first element on save; a loaded config whose version differs from this
        /// value is kept read-only and written back unchanged.
        /// </summary>
        private const int Version = 2;
        private bool isAlternative = false;
        private string encoding;
        private string encodingPreciseName;
        private double framerate;

        public OnvifSourceConfig()
        {
            Width = 640;
            Height = 480;
            GopSize = 25;
            framerate = 25; //fps
            // FrameDuration is in 100-nanosecond ticks: 10,000,000 / 25 fps gives 400,000 ticks
            // per frame.
            FrameDuration = (long)(10000000 / framerate);
            TransportProtocol = "UDP";
            // Placeholder so URI is never null; SaveToXml reads URI.AbsoluteUri without a null
            // check.
            URI = new Uri("http://localhost");
            encoding = "H264";
            encodingPreciseName = "H264";
            PortNr = 0;
            KeepAlive = RtspKeepAliveState.Undefined;
        }

        /// <summary>The format of images coming from this device.</summary>
        public override UInt32 GetColorFormat()
        {
            // H264 is the fallback for any Encoding value not matched below, including null or an
            // unknown string.
            uint ret = qualelia.Capture.Encoders.FourCC.H264; // "H264"
            if (Encoding == "H264")
            {
                // AVC1 is chosen only when Encoding is H264; EncodingPrecise is ignored for every
                // other encoding.
                if (encodingPreciseName == "AVC1")
                {
                    ret = qualelia.Capture.Encoders.FourCC.AVC1; // "AVC1"
                }
            }
            else if (Encoding == "MPEG4")
            {
                ret = qualelia.Capture.Encoders.FourCC.MPEG4; // "DX50"
            }
            else if (Encoding == "H265")
            {
                ret = qualelia.Capture.Encoders.FourCC.H265; // "HEVC"
            }
            return ret;
        }

        /// <summary>Indicates that configuration instance will be used for alternative source.</summary>
        public void SetAlternativeFlag()
        {
            this.isAlternative = true;
        }

        /// <summary>Indicates that configuration instance will no longer be used for alternative source.</summary>
        public void RemoveAlternativeFlag()
        {
            this.isAlternative = false;
        }

        /// <summary>The URI for the onvif service.</summary>
        /// <example> <code>"http://192.168.0.200/onvif/device_service"</code> </example>
        public Uri URI { get; set; }
        /// <summary>The scheme for the address to connect. Is probably http.</summary>
        public string AddressScheme { get; set; }
        /// <summary>The IPv4-address of the device to connect or a hostname.</summary>
        public string IPAddress { get; set; }
        /// <summary>The port number the communication can happen on. Usually this is 80.</summary>
        public int PortNr { get; set; }

        /// <summary>The vendor-provided name of the camera.</summary>
        public string CameraName { get; set; }
        /// <summary>Some devices do not need authentication for device contact. This flag indicates the necessity.</summary>
        public bool AuthenticationRequired { get; set; }
        /// <summary>The login name to access the camera at ONVIF-level.</summary>
        public string LoginName { get; set; }
        /// <summary>The according password to the mentioned <see cref="LoginName">login name</see>.</summary>
        public string Password { get; set; }

        /// <summary>If the selected profile was chosen by the user in the user interface, this is the name by which this onvif-profile is identified in the camera.</summary>
        public string ProfileToken { get; set; }

        /// <summary>A humanly readable name written by the user to signify the actual selection.</summary>
        public string ProfileName { get; set; }

        /// <summary>Onvif profile specifications.</summary>
        public OnvifProfile? OnvifProfile { get; set; }

        /// <summary>
        /// Bridges the nullable OnvifProfile enum to XML text; null is written as an empty string.
        /// </summary>
        private string OnvifProfileAsString
        {
            get
            {
                var onvifProfile = OnvifProfile;
                var ret = (onvifProfile?.ToString() ?? "");
                return ret;
            }
            set
            {
                // Empty or whitespace text clears the profile without logging, so configs saved
                // with no profile load quietly.
                if(string.IsNullOrWhiteSpace(value))
                {
                    OnvifProfile = null;
                    return;
                }

                // Enum.TryParse also accepts numeric strings, so a number stored in the XML is
                // taken as an enum value.
                if(Enum.TryParse(value, out OnvifProfile profile))
                {
                    OnvifProfile = profile;
                    return;
                }

                // Unrecognised names are dropped to null and logged rather than thrown, so loading
                // continues.
                OnvifProfile = null;
                Logging.qualeliaLogger.Log(Logging.Level.Exception, $"The Onvif profile '{value}' is not know by qualeliaCapture.");

            }
        }

        /// <summary>The videosource that is attached to the profile.</summary>
        public string ProfileVideoSource { get; set; }

        /// <summary>A device might have more than one video source, the token identifies the video source that is used.</summary>
        public string VideoSourceToken { get; set; }

        /// <summary>A device might have more than one video encoder per <see cref="VideoSourceToken"/>, the token identifies the encoder.</summary>
        public string VideoEncoderToken { get; set; }

        /// <summary>The video quality that will be requested from the <see cref="VideoEncoderToken">video encoder</see>.</summary>
        public float ProfileVideoEncoderQuality { get; set; }

        /// <summary>The video encoding to be used.</summary>
        public string Encoding
        {
            get
            {
                return encoding;
            }
            set
            {
                encoding = value;
            }
        }

        /// <summary>The detailed specification of the <see cref="Encoding"/>.</summary>
        public string EncodingPrecise
        {
            get
            {
                return encodingPreciseName;
            }
            set
            {
                encodingPreciseName = value;
            }
        }

        /// <summary>The actual framerate in fps.</summary>
        public double Framerate
        {
            get
            {
                return framerate;
            }
            set
            {
                framerate = value;
                // A framerate of zero gives an infinite double, and the cast to long then does not
                // yield a meaningful duration.
                FrameDuration = (long)(10000000 / framerate);
            }
        }

        /// <summary>The bitrate limit in kbits/s for the <see cref="VideoEncoderToken">video encoder</see>.</summary>
        public int ProfileVideoEncoderBitrateLimit { get; set; }

        /// <summary>UDP or TCP. Defines the protocol used for RTSP data transport.</summary>
        public string TransportProtocol { get; set; }

        /// <summary>
        /// Saved and compared only through XML; on load a missing element resets it to 0 rather
        /// than keeping the current value.
        /// </summary>
        public int RtspServerKind { get; set; }

        /// <summary>
        /// Defines the way how the keep alive shall be sent to the device
        /// </summary>
        public RtspKeepAliveState KeepAlive { get; set; }

        /// <summary>True if keep alive shall be sent with SKIP_FRAMES.</summary>
        public bool SkipKeepAlive
        {
            get
            {
                return KeepAlive == RtspKeepAliveState.SkipKeepAlive;
            }
        }

        /// <summary>see <see cref="CameraSourceConfig.SaveToXml"/></summary>
        public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            // A read-only instance writes back the exact XML it was loaded from, so settings of
            // another version pass through unchanged.
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
                return;
            }

            // Version must come first and is written for every layout, because LoadFromXml tests
            // it before anything else.
            writer.AddElement("Version", Version);
            base.SaveToXml(writer, useAesEncryption);

            // Three layouts: a full main-source config, an alternative source bound to a profile
            // token, and an alternative source given by URI and credentials.
            if (isAlternative == false)
            {
                writer.AddElement("Profile", ProfileToken);
                writer.AddElement("ProfileName", ProfileName);
                writer.AddElement("Profile_VideoSource", ProfileVideoSource);
                writer.AddElement("OnvifProfile", OnvifProfileAsString);
                writer.AddElement("Profile_VideoSource_Token", VideoSourceToken);
                writer.AddElement("Profile_VideoEncoder_Token", VideoEncoderToken);
                writer.AddElement("Profile_VideoEncoder_Quality", ProfileVideoEncoderQuality);
                writer.AddElement("Profile_VideoEncoder_BitrateLimit", ProfileVideoEncoderBitrateLimit);
                writer.AddElement("Protocol", AddressScheme);
                writer.AddElement("IPAddress", IPAddress);
                writer.AddElement("PortNr", PortNr);
                writer.AddElement("CameraName", CameraName);
                writer.AddElement("AuthenticationRequired", AuthenticationRequired);
                // The login is only AES-encrypted; the password below goes through XOR and then
                // AES, so the two elements must be read back with the matching ciphers.
                writer.AddElementEncryptedString("LoginName", LoginName, Cipher.GetAesOrNoOpCipher(useAesEncryption)); // only aes
                writer.AddElementEncryptedString("Password", Password, Cipher.GetXorAndAesCipher(useAesEncryption)); // first xor then aes
                writer.AddElement("URI", URI.AbsoluteUri);
                writer.AddElement("Encoding", Encoding);
                writer.AddElement("EncodingPrecise", encodingPreciseName);
                writer.AddElement("FrameRate", framerate);
                writer.AddElement("TransportProtocol", TransportProtocol);
                writer.AddElement("RtspServerKind", RtspServerKind);
            }
            else if (!string.IsNullOrEmpty(ProfileToken))
            {
                writer.AddElement("Profile", ProfileToken);
                writer.AddElement("ProfileName", ProfileName);
                writer.AddElement("OnvifProfile", OnvifProfileAsString);
                writer.AddElement("Profile_VideoSource_Token", VideoSourceToken);
                writer.AddElement("Profile_VideoEncoder_Token", VideoEncoderToken);
                writer.AddElement("Profile_VideoSource", ProfileVideoSource);
                writer.AddElement("Profile_VideoEncoder_Quality", ProfileVideoEncoderQuality);
                writer.AddElement("Profile_VideoEncoder_BitrateLimit", ProfileVideoEncoderBitrateLimit);
                writer.AddElement("Encoding", Encoding);
                writer.AddElement("FrameRate", framerate);
            }
            else
            {
                writer.AddElement("AuthenticationRequired", AuthenticationRequired);
                writer.AddElementEncryptedString("LoginName", LoginName, Cipher.GetAesOrNoOpCipher(useAesEncryption)); // only aes
                writer.AddElementEncryptedString("Password", Password, Cipher.GetXorAndAesCipher(useAesEncryption)); // first xor then aes
                writer.AddElement("URI", URI.AbsoluteUri);
                writer.AddElement("TransportProtocol", TransportProtocol);
                writer.AddElement("Encoding", Encoding);
                writer.AddElement("FrameRate", framerate);
                writer.AddElement("ProfileName", ProfileName);
                writer.AddElement("OnvifProfile", OnvifProfileAsString);
            }

            // Undefined is left out so that loading falls back to Undefined through the element's
            // default.
            if (KeepAlive != RtspKeepAliveState.Undefined)
            {
                writer.AddElement("KeepAlive", (int)KeepAlive);
            }
        }

        /// <summary>see <see cref="CameraSourceConfig.LoadFromXml"/></summary>
        public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            // A missing Version element counts as 1 and so also makes the config read-only.
            if (bIsReadOnly || root.LoadElementInt("Version", 1) != Version)
            {
                ReadOnly = true;
                // The raw XML is captured before the base class loads, so SaveToXml can replay it
                // verbatim.
                savedConfig = root.Serialize();
            }

            // ReadOnly is passed rather than bIsReadOnly so the base class also sees a version
            // mismatch.
            base.LoadFromXml(root, ReadOnly, useAesDecryption);

            // isAlternative must be set before loading so the branch matches the layout SaveToXml
            // wrote.
            if (isAlternative == false)
            {
                ProfileToken = root.LoadElementString("Profile", ProfileToken);
                ProfileName = root.LoadElementString("ProfileName", string.IsNullOrEmpty(ProfileName) ? string.Empty : ProfileName);
                OnvifProfileAsString = root.LoadElementString("OnvifProfile", OnvifProfileAsString);
                VideoSourceToken = root.LoadElementString("Profile_VideoSource_Token", string.IsNullOrEmpty(VideoSourceToken) ? string.Empty : VideoSourceToken);
                VideoEncoderToken = root.LoadElementString("Profile_VideoEncoder_Token", string.IsNullOrEmpty(VideoEncoderToken) ? string.Empty : VideoEncoderToken);
                ProfileVideoSource = root.LoadElementString("Profile_VideoSource", string.IsNullOrEmpty(ProfileVideoSource) ? string.Empty : ProfileVideoSource);
                ProfileVideoEncoderQuality = (float)root.LoadElementDouble("Profile_VideoEncoder_Quality", ProfileVideoEncoderQuality);
                ProfileVideoEncoderBitrateLimit = root.LoadElementInt("Profile_VideoEncoder_BitrateLimit", ProfileVideoEncoderBitrateLimit);
                AddressScheme = root.LoadElementString("Protocol", AddressScheme);
                IPAddress = root.LoadElementString("IPAddress", IPAddress);
                PortNr = root.LoadElementInt("PortNr", PortNr);
                CameraName = root.LoadElementString("CameraName", CameraName);
                AuthenticationRequired = root.LoadElementBool("AuthenticationRequired", AuthenticationRequired);
                LoginName = root.LoadElementEncryptedString("LoginName", Cipher.GetAesOrNoOpCipher(useAesDecryption), LoginName);
                Password = root.LoadElementEncryptedString("Password", Cipher.GetXorAndAesCipher(useAesDecryption), Password);
                // A missing URI element yields an empty string, for which the Uri constructor
                // throws; every saved layout except the token one writes URI.
                var uriString = root.LoadElementString("URI", string.Empty);
                URI = new Uri(uriString);
                Encoding = root.LoadElementString("Encoding", Encoding);
                encodingPreciseName = root.LoadElementString("EncodingPrecise", encodingPreciseName);
                // Assigned through the property so FrameDuration is recomputed from the loaded
                // rate.
                Framerate = root.LoadElementDouble("FrameRate", framerate);
                TransportProtocol = root.LoadElementString("TransportProtocol", TransportProtocol);
                RtspServerKind = root.LoadElementInt("RtspServerKind", 0);
            }
            else
            {
                // The token decides which alternative layout was saved; an empty or missing token
                // selects the URI layout.
                var readToken = root.LoadElementString("Profile", ProfileToken);
                if (!string.IsNullOrEmpty(readToken))
                {
                    ProfileToken = readToken;
                    ProfileName = root.LoadElementString("ProfileName", string.IsNullOrEmpty(ProfileName) ? string.Empty : ProfileName);
                    OnvifProfileAsString = root.LoadElementString("OnvifProfile", OnvifProfileAsString);
                    VideoSourceToken = root.LoadElementString("Profile_VideoSource_Token", string.IsNullOrEmpty(VideoSourceToken) ? string.Empty : VideoSourceToken);
                    VideoEncoderToken = root.LoadElementString("Profile_VideoEncoder_Token", string.IsNullOrEmpty(VideoEncoderToken) ? string.Empty : VideoEncoderToken);
                    ProfileVideoSource = root.LoadElementString("Profile_VideoSource", string.IsNullOrEmpty(ProfileVideoSource) ? string.Empty : ProfileVideoSource);
                    ProfileVideoEncoderQuality = (float)root.LoadElementDouble("Profile_VideoEncoder_Quality", ProfileVideoEncoderQuality);
                    ProfileVideoEncoderBitrateLimit = root.LoadElementInt("Profile_VideoEncoder_BitrateLimit", ProfileVideoEncoderBitrateLimit);
                    Encoding = root.LoadElementString("Encoding", Encoding);
                    Framerate = root.LoadElementDouble("FrameRate", framerate);
                }
                else
                {
                    AuthenticationRequired = root.LoadElementBool("AuthenticationRequired", AuthenticationRequired);
                    LoginName = root.LoadElementEncryptedString("LoginName", Cipher.GetAesOrNoOpCipher(useAesDecryption), LoginName);
                    Password = root.LoadElementEncryptedString("Password", Cipher.GetXorAndAesCipher(useAesDecryption), Password);
                    var uriString = root.LoadElementString("URI", string.Empty);
                    URI = new Uri(uriString);
                    Encoding = root.LoadElementString("Encoding", Encoding);
                    Framerate = root.LoadElementDouble("FrameRate", framerate);
                    TransportProtocol = root.LoadElementString("TransportProtocol", TransportProtocol);
                    ProfileName = root.LoadElementString("ProfileName", string.IsNullOrEmpty(ProfileName) ? string.Empty : ProfileName);
                    OnvifProfileAsString = root.LoadElementString("OnvifProfile", OnvifProfileAsString);
                }
            }


            // Numbers outside RtspKeepAliveState fall back to Undefined rather than producing an
            // undefined enum value.
            var keepAliveState = root.LoadElementInt("KeepAlive", (int)RtspKeepAliveState.Undefined);
            if (Enum.IsDefined(typeof(RtspKeepAliveState), keepAliveState))
            {
                KeepAlive = (RtspKeepAliveState)keepAliveState;
            }
            else
            {
                KeepAlive = RtspKeepAliveState.Undefined;
            }
        }

        /// <summary>see <see cref="CameraSourceConfig.IsSame"/></summary>
        public override bool IsSame(CameraSourceConfig newConfig)
        {
            var onvifConfig = newConfig as OnvifSourceConfig;
            if (onvifConfig == null)
                return false;
            if (!base.IsSame(newConfig))
                return false;

            // Uri's != compares by value, not by reference, so two separately parsed equal
            // addresses match.
            if (URI != onvifConfig.URI)
                return false;

            if (IPAddress != onvifConfig.IPAddress)
                return false;

            if (AuthenticationRequired != onvifConfig.AuthenticationRequired)
                return false;

            if (LoginName != onvifConfig.LoginName)
                return false;

            if (Password != onvifConfig.Password)
                return false;

            if (ProfileToken != onvifConfig.ProfileToken)
                return false;

            if (ProfileName != onvifConfig.ProfileName)
                return false;

            if (OnvifProfile != onvifConfig.OnvifProfile)
                return false;

            if (VideoSourceToken != onvifConfig.VideoSourceToken)
                return false;

            if (VideoEncoderToken != onvifConfig.VideoEncoderToken)
                return false;

            if (encoding != onvifConfig.Encoding)
                return false;

            if (encodingPreciseName != onvifConfig.EncodingPrecise)
                return false;

            if (TransportProtocol != onvifConfig.TransportProtocol)
                return false;

            // An Undefined KeepAlive in the new config counts as differing when this one is set;
            // the current value is copied into it before reporting the difference.
            if (onvifConfig.KeepAlive == RtspKeepAliveState.Undefined)
            {
                if (KeepAlive != RtspKeepAliveState.Undefined)
                {
                    onvifConfig.KeepAlive = KeepAlive;
                    return false;
                }
            }
            else
            {
                if (KeepAlive != onvifConfig.KeepAlive)
                    return false;
            }
            // Framerate, port, address scheme, camera name and encoder quality or bitrate are not
            // compared, so changes to them alone report the configs as the same.
            return true;
        }

        #region INetworkCameraConfig members

        /// <summary>
        /// Address and UserName are aliases for IPAddress and LoginName, so both names read and
        /// write the same storage.
        /// </summary>
        public string Address
        {
            get
            {
                return IPAddress;
            }
            set
            {
                IPAddress = value;
            }
        }

        public string UserName
        {
            get
            {
                return LoginName;
            }
            set
            {
                LoginName = value;
            }
        }

        #endregion

    }
}

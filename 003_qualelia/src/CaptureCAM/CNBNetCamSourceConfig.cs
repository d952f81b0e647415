/*
 * Holds the settings of one network camera, checks a login against it, and pushes video and image
 * settings to it. It also reads back the values the camera applied and saves and loads everything
 * as XML. Picking a model from the built-in table also sets its platform. The frame rate,
 * brightness and resolution setters read that platform, so set CameraModel before them. The API
 * helpers build HTTP query URLs from the address and credential fields. UpdateParameters sends the
 * current fields, then overwrites the video fields with what the camera reports.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using qualelia.CaptureCAM.Utility;
using System.Net;
using System.IO;

namespace qualelia.CaptureCAM
{
    /// <summary>
    /// Represents the configuration of a Network Camera
    /// </summary>
    public class CNBNetCamSourceConfig : CameraSourceConfig
    {
        /// <summary>
        /// type holding supported camera's specifications.
        /// </summary>
        private class SUPPORTED_CAMERA
        {
            /// <summary>
            /// constructor to set the properties.
            /// </summary>
            public SUPPORTED_CAMERA(string cameraName, cnbPlatform platform)
            {
                // Pairs a model display name with its platform. A model is only ever looked up by
                // exact name.
                this.CameraName = cameraName;
                this.Platform = platform;
            }

            /// <summary>
            /// Compared with == against CameraModel values, so a match is case-sensitive and must
            /// include every character.
            /// </summary>
            public string CameraName;
            public cnbPlatform Platform;
        }

        /// <summary>
        /// These numbers are written to XML as PlatformType and returned by the PlatformType
        /// property. Renumbering them would change how saved configurations load. AMBA288 is the
        /// value that triggers frame rate rounding, brightness clamping, CIF naming and its own
        /// resolution list.
        /// </summary>
        private enum cnbPlatform
        {
            Unknown = 0,
            DM6441 = 1,
            DM355 = 2,
            AMBA288 = 3
        };

        /// <summary>
        /// These numbers are sent to the camera as video.codec and saved in XML, so they must stay
        /// as they are. GetColorFormat turns them into a FourCC.
        /// </summary>
        private enum cnbVideoCodec
        {
            Mpeg4 = 2,
            h264 = 3,
        };

        /// <summary>
        /// Only stored, saved, loaded and compared. UpdateParameters does not send this value to
        /// the camera.
        /// </summary>
        private enum cnbNetProtocol
        {
            RtpUdp = 0,
            RtpTcp = 1,
            Http = 2
        };

        /// <summary>
        /// These numbers go to the camera as video.resolution and are read back from it by
        /// LoadAppliedParameters. They must match the camera's numbering. QVGA also stands for CIF
        /// on AMBA288: the same value 1 maps to 352x240 there instead of 320x240.
        /// </summary>
        private enum cnbVideoResolution
        {
            QVGA = 1,
            VGA = 2,
            D1   = 3,
            XGA  = 4,
            SXGA = 5,
            hd720p  = 6,
            hd1080p = 7,
        };

        /// <summary>
        /// Maximum brightness supported by the AMBA288 platform.
        /// </summary>
        private const int AMBA288_MAX_BRIGHTNESS = 100;

        /// <summary>
        /// Timeout for the login check in milliseconds.
        /// </summary>
        private const int LOGIN_TIMEOUT_MS = 10000;

        /// <summary>
        /// Timeout for API commands in milliseconds.
        /// </summary>
        private const int COMMAND_TIMEOUT_MS = 5000;

        /// <summary>
        /// The order of this table matters. Entry 0 is the default model, and CameraModels lists
        /// the names in table order.
        /// </summary>
        private SUPPORTED_CAMERA[] supportedCameras;



        /// <summary>
        /// Camera bitrate in Kbit/s
        /// </summary>
        private int videoBitRate;
        /// <summary>
        /// Plain integer sent as condition.brightness. The only upper limit is on AMBA288, where
        /// the setter caps it at AMBA288_MAX_BRIGHTNESS.
        /// </summary>
        private int brightness;

        /// <summary>
        /// IP Address of the Camera
        /// </summary>
        private string address;

        /// <summary>
        /// Name of the user
        /// </summary>
        private string userName;

        /// <summary>
        /// Password of the user.
        /// </summary>
        private string password;

        /// <summary>
        /// Model of network camera supplied by the vendor.
        /// </summary>
        private string cameraModel;

        /// <summary>
        /// Frames per second.
        /// </summary>
        private int framesPerSecond;
               
        /// <summary>
        /// Video resolution.
        /// </summary>
        private cnbVideoResolution videoResolution;

        /// <summary>
        /// Platform used on the given model.
        /// </summary>
        private cnbPlatform platformType;

        /// <summary>
        /// Video Codec.
        /// </summary>
        private cnbVideoCodec videoCodec;
        
        /// <summary>
        /// Network protocol.
        /// </summary>
        private cnbNetProtocol netProtocol;



        /// <summary>
        /// Constructor initializes the default data.
        /// </summary>
        public CNBNetCamSourceConfig()
        {
            // Model names here must match, character for character, the literals tested in
            // AvailableVideoResolutions. Otherwise a model falls through to the VGA-only list.
            this.supportedCameras = new SUPPORTED_CAMERA[] {
                new SUPPORTED_CAMERA("GEUTEBRÜCK EcoBC-1110", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-IGP10xx", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-IxP40xx", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-IxP4000xx", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-INS2000", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-IJBxxxx", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-IBxxxx", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-Xpeed IP", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-IGP1000F", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-IGB1110xF", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-IDB1110x", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-IVB1110x", cnbPlatform.DM6441),
                new SUPPORTED_CAMERA("CNB-T series", cnbPlatform.DM355),
                new SUPPORTED_CAMERA("CNB-IGx2050F", cnbPlatform.AMBA288),
                new SUPPORTED_CAMERA("CNB-IDC4050xx", cnbPlatform.AMBA288),
                new SUPPORTED_CAMERA("CNB-IXC8050IR", cnbPlatform.AMBA288),
                new SUPPORTED_CAMERA("CNB-IVC5050xx", cnbPlatform.AMBA288),
                new SUPPORTED_CAMERA("CNB-IVP5055xx", cnbPlatform.AMBA288),
                new SUPPORTED_CAMERA("CNB-IDP5055xx", cnbPlatform.AMBA288),
                new SUPPORTED_CAMERA("CNB-IXP3055VR", cnbPlatform.AMBA288),
            };

            // video specifications.
            this.framesPerSecond = 24;
            // FrameDuration counts 10,000,000 units per second (100 ns each), with integer
            // division. For example, 10000000 / 24 = 416666.
            this.FrameDuration = 10000000 / this.framesPerSecond;
            this.GopSize = 30;
            this.Width = 640;
            this.Height = 480;
            this.videoResolution = cnbVideoResolution.VGA;
            // Stored as is. Nothing in this class converts between this number and the labels from
            // AvailableBitrates.
            this.videoBitRate = 8;
            // Assigned to the field directly, so the AMBA288 cap does not apply. The default
            // platform is DM6441 in any case.
            this.brightness = 128;

            // network camera specifications.
            this.address = string.Empty;
            this.userName = string.Empty;
            this.password = string.Empty;
            // The model and platform both come from table entry 0, so they start out consistent.
            // The default platform is therefore DM6441.
            this.cameraModel = this.supportedCameras[0].CameraName;
            this.platformType = this.supportedCameras[0].Platform;
            this.videoCodec = cnbVideoCodec.h264;
            this.netProtocol = cnbNetProtocol.RtpUdp;
        }

        #region public properties
        /// <summary>
        /// Gets or sets the IP Address of the camera.
        /// </summary>
        public string Address
        {
            get
            {
                return this.address;
            }

            set
            {
                this.address = value;
            }
        }

        /// <summary>
        /// Gets or sets the User Name for authentication.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                this.userName = value;
            }
        }

        /// <summary>
        /// Gets or sets the Password for authentication.
        /// </summary>
        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                this.password = value;
            }
        }

        public int PlatformType
        {
            get
            {
                return (int)this.platformType;
            }

            set
            {
                // Casts any integer without checking it and leaves cameraModel unchanged, so this
                // can make the platform disagree with the model table.
                this.platformType = (cnbPlatform)value;
            }
        }

        /// <summary>
        /// Gets the camera model names
        /// </summary>
        public string[] CameraModels
        {
            get
            {
                // Builds a new array on each call, so callers can change it without affecting the
                // table.
                string[] cameras = new string[this.supportedCameras.Length];
                int count = 0;
                foreach (SUPPORTED_CAMERA camera in this.supportedCameras)
            {
                    cameras[count++] = camera.CameraName;
                }

                return cameras;
            }
        }
        /// <summary>
        /// Gets or sets the camera model number.
        /// </summary>
        public string CameraModel
        {
            get
            {
                return this.cameraModel;
            }

            set
            {
                // Takes the first entry whose name matches exactly and copies its platform. An
                // unknown name is ignored silently: the model and platform keep their earlier
                // values.
                foreach (SUPPORTED_CAMERA camera in this.supportedCameras)
            {
                    if (camera.CameraName == value)
                    {
                        this.cameraModel = value;
                        this.platformType = camera.Platform;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Frames per second.
        /// </summary>
        public int FramesPerSec
        {
            get
            {
                return this.framesPerSecond;
            }

            set
            {
                // The value is stored unchanged unless the platform is AMBA288. On other platforms
                // it must not be zero, because the division below would throw.
                this.framesPerSecond = value;
                if (this.platformType == cnbPlatform.AMBA288)
                {
                    // frame rate can have 4 values in webUI viz., 30, 15, 5, 1
                    if (value > 20)
                    {
                        this.framesPerSecond = 30;
                }
                    else if (value > 9)
                {
                        this.framesPerSecond = 15;
                    }
                    else if (value > 3)
                    {
                        this.framesPerSecond = 5;
                    }
                    else
                    {
                        this.framesPerSecond = 1;
                    }
                }
                // Recomputed after any rounding, so FrameDuration always matches the stored rate.
                // For example, 30 fps gives 333333.
                this.FrameDuration = 10000000 / this.framesPerSecond;
                }
            }

        /// <summary>
        /// Gets or sets the video bitrate.
        /// </summary>
        public int VideoBitRate
        {
            get
            {
                return this.videoBitRate;
            }

            set
            {
                this.videoBitRate = value;
            }
        }

        public string[] AvailableBitrates()
        {
            // A new array of fixed display labels on each call. It does not depend on model or
            // platform.
            string[] videoBitRates = new string[10] {"128 Kbps",
                                                     "256 Kbps",
                                                     "384 Kbps",
                                                     "512 Kbps",
                                                     "640 Kbps",
                                                     "768 Kbps",
                                                     "896 Kbps",
                                                     "1 Mbps",
                                                     "2 Mbps",
                                                     "3 Mbps",
                                                     };
            return videoBitRates;
        }
        /// <summary>
        /// Gets or sets the Video Codec.
        /// </summary>
        public int VideoCodec
        {
            get
            {
                return (int)this.videoCodec;
            }

            set
            {
                this.videoCodec = (cnbVideoCodec)value;
            }
        }

        public int Brightness
        {
            get
            {
                return this.brightness;
            }
            set
            {
                this.brightness = value;
                // Only values above the cap are clamped. For example, 128 on AMBA288 becomes 100.
                // Changing the model to an AMBA288 one afterwards does not clamp a value that is
                // already stored.
                if (this.platformType == cnbPlatform.AMBA288 && this.brightness > AMBA288_MAX_BRIGHTNESS)
                {
                    this.brightness = AMBA288_MAX_BRIGHTNESS;
                }
            }
        }

        /// <summary>
        /// Gets or sets the network protocol.
        /// </summary>
        public int Protocol
        {
            get
            {
                return (int)this.netProtocol;
            }

            set
            {
                this.netProtocol = (cnbNetProtocol)value;
            }
        }

        /// <summary>
        /// Gets the available video resolutions for this model.
        /// </summary>
        public string[] AvailableVideoResolutions()
        {
            // The platform is checked before any model name, so every AMBA288 model gets this
            // six-entry list whatever its name.
            if (this.platformType == cnbPlatform.AMBA288)
            {
                return new string[] { "CIF", "VGA", "D1", "SXGA", "720p", "1080p" };
            }

            // Contains matches any model whose name includes "EcoBC-1110". The other tests require
            // exact names.
            if (this.cameraModel.Contains("EcoBC-1110") || this.cameraModel == "CNB-IxP4000xx")
            {
                return new string[] { "QVGA", "VGA" };
            }

            if (this.cameraModel == "CNB-IGP10xx" || this.cameraModel == "CNB-IxP40xx")
            {
                return new string[] { "QVGA", "VGA", "XGA", "SXGA" };
            }

            if (this.cameraModel == "CNB-INS2000" || this.cameraModel == "CNB-IJBxxxx" || this.cameraModel == "CNB-Xpeed IP")
            {
                return new string[] { "QVGA", "D1" };
            }

            // Models named in no branch, such as the DM355 "CNB-T series", are offered only VGA.
            return new string[] { "VGA" };
        }
        
        /// <summary>
        /// Gets or sets the video resolution.
        /// </summary>
        public string VideoResolutionString
        {
            get
            {
                // Also the result when videoResolution holds a number outside the enum, because no
                // case then matches.
                string videoResolutionIndex = "VGA";
                switch (this.videoResolution)
                {
                    case cnbVideoResolution.D1:
                        videoResolutionIndex = "D1";
                        break;
                    case cnbVideoResolution.QVGA:
                        // Value 1 is named CIF on AMBA288, which keeps the name in line with
                        // AvailableVideoResolutions for that platform.
                        if (this.platformType == cnbPlatform.AMBA288)
                        {
                            videoResolutionIndex = "CIF";
                        }
                        else
                        {
                            videoResolutionIndex = "QVGA";
                        }

                        break;
                    case cnbVideoResolution.VGA:
                        videoResolutionIndex = "VGA";
                        break;
                    case cnbVideoResolution.XGA:
                        videoResolutionIndex = "XGA";
                        break;
                    case cnbVideoResolution.SXGA:
                        videoResolutionIndex = "SXGA";
                        break;
                    case cnbVideoResolution.hd720p:
                        videoResolutionIndex = "720p";
                        break;
                    case cnbVideoResolution.hd1080p:
                        videoResolutionIndex = "1080p";
                        break;
                }

                return videoResolutionIndex;
            }

            set
            {
                // A string not listed here leaves videoResolution unchanged. The call below then
                // reapplies Width and Height for the current value.
                switch (value)
                {
                    case "D1":
                        this.videoResolution = cnbVideoResolution.D1;
                        break;
                    case "QVGA":
                        this.videoResolution = cnbVideoResolution.QVGA;
                        break;
                    // CIF and QVGA share enum value 1. The resulting size depends on platformType.
                    case "CIF":
                        this.videoResolution = cnbVideoResolution.QVGA;
                        break;
                    case "VGA":
                        this.videoResolution = cnbVideoResolution.VGA;
                        break;
                    case "XGA":
                        this.videoResolution = cnbVideoResolution.XGA;
                        break;
                    case "SXGA":
                        this.videoResolution = cnbVideoResolution.SXGA;
                        break;
                    case "720p":
                        this.videoResolution = cnbVideoResolution.hd720p;
                        break;
                    case "1080p":
                        this.videoResolution = cnbVideoResolution.hd1080p;
                        break;
                }

                // Goes through the integer property so that Width and Height are set from the
                // enum. For example, "CIF" on AMBA288 gives 352x240.
                this.VideoResolution = (int)this.videoResolution;
            }
        }

        /// <summary>
        /// Gets or sets the video resolution index.
        /// </summary>
        public int VideoResolution
        {
            get
            {
                return (int)this.videoResolution;
            }

            set
            {
                // Any integer is stored. One outside 1–7 matches no case, so Width and Height keep
                // their earlier values.
                this.videoResolution = (cnbVideoResolution)value;
                switch (this.videoResolution)
                {
                    case cnbVideoResolution.D1:
                        this.Width = 720;
                        this.Height = 480;
                        break;
                    case cnbVideoResolution.QVGA:
                        // Uses the platform as it is at call time. Changing the model afterwards
                        // does not recompute the size.
                        if (this.platformType == cnbPlatform.AMBA288)
                        {
                            this.Width = 352;
                            this.Height = 240;
                        }
                        else
                        {
                            this.Width = 320;
                            this.Height = 240;
                        }

                        break;
                    case cnbVideoResolution.VGA:
                        this.Width = 640;
                        this.Height = 480;
                        break;
                    case cnbVideoResolution.XGA:
                        this.Width = 1024;
                        this.Height = 768;
                        break;
                    case cnbVideoResolution.SXGA:
                        this.Width = 1280;
                        this.Height = 1024;
                        break;
                    case cnbVideoResolution.hd720p:
                        this.Width = 1280;
                        this.Height = 720;
                        break;
                    case cnbVideoResolution.hd1080p:
                        this.Width = 1920;
                        this.Height = 1080;
                        break;
                }
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Save the camera configuration settings.
        /// </summary>
        /// <param name="writer">XmlTextWriter used to write xml.</param>
        /// <param name="useAesEncryption">whether to use AES encryption for user name and password</param>
        public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            // We need to call the base implementation, so that things like
            // Framerate and GOP size are included into the config.
            base.SaveToXml(writer, useAesEncryption);

            // These element names must match the ones LoadFromXml reads, or saved values come back
            // as the defaults passed there.
            XmlHelper.AddElement(writer, "Address", this.Address);
            // The user name is AES-encrypted only when requested and otherwise passes through the
            // no-op cipher. The password uses a combined XOR and AES cipher.
            XmlExtensions.AddElementEncryptedString(writer, "UserName", this.UserName, Cipher.GetAesOrNoOpCipher(useAesEncryption));
            XmlExtensions.AddElementEncryptedString(writer, "Password", this.Password, Cipher.GetXorAndAesCipher(useAesEncryption));
            XmlHelper.AddElement(writer, "PlatformType", (int)this.platformType);
            XmlHelper.AddElement(writer, "VideoCodec", (int)this.videoCodec);
            XmlHelper.AddElement(writer, "Protocol", (int)this.netProtocol);
            XmlHelper.AddElement(writer, "CameraModel", this.cameraModel);
            XmlHelper.AddElement(writer, "VideoResolution", (int)this.videoResolution);
            XmlHelper.AddElement(writer, "FramesPerSec", this.framesPerSecond);
            XmlHelper.AddElement(writer, "VideoBitRate", this.videoBitRate);
            XmlHelper.AddElement(writer, "Brightness", this.brightness);
        }

        /// <summary>
        /// Load camera config settings from Xml.
        /// </summary>
        /// <param name="root">XmlNode used to read Xml.</param>
        /// <param name="bIsReadOnly">Set to true to load configured settings from file.</param>
        /// <param name="useAesDecryption">whether to use AES encryption for user name and password</param>
        public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            // We need to call the base implementation, so that things like
            // Framerate and GOP size are read from the config.
            base.LoadFromXml(root, bIsReadOnly, useAesDecryption);

            // Each value is read with the current one as its fallback, so a missing element leaves
            // that setting unchanged.
            this.Address = XmlHelper.LoadElementString(root, "Address", this.Address);
            this.UserName = XmlExtensions.LoadElementEncryptedString(root, "UserName", Cipher.GetAesOrNoOpCipher(useAesDecryption), this.UserName);
            this.Password = XmlExtensions.LoadElementEncryptedString(root, "Password", Cipher.GetXorAndAesCipher(useAesDecryption), this.Password);
            // Fields are assigned directly rather than through the properties. The AMBA288
            // rounding, the brightness cap, the model-to-platform lookup and the Width/Height
            // mapping therefore do not run while loading.
            this.platformType = (cnbPlatform)XmlHelper.LoadElementInt(root, "PlatformType", (int)this.platformType);

            this.videoCodec = (cnbVideoCodec)XmlHelper.LoadElementInt(root, "VideoCodec", (int)this.videoCodec);
            this.netProtocol = (cnbNetProtocol)XmlHelper.LoadElementInt(root, "Protocol", (int)this.netProtocol);
            this.cameraModel = XmlHelper.LoadElementString(root, "CameraModel", this.cameraModel);
            this.videoResolution = (cnbVideoResolution)XmlHelper.LoadElementInt(root, "VideoResolution", (int)this.videoResolution);
            this.framesPerSecond = XmlHelper.LoadElementInt(root, "FramesPerSec", this.framesPerSecond);
            this.videoBitRate = XmlHelper.LoadElementInt(root, "VideoBitRate", this.videoBitRate);
            this.brightness = XmlHelper.LoadElementInt(root, "Brightness", this.brightness);
        }

        /// <summary>
        /// Get V4L2 compatible colour format.
        /// </summary>
        /// <returns>Fourcc coded colour format value.</returns>
        public override uint GetColorFormat()
        {
            // MPEG4 is the fallback for any codec value other than the two handled below.
            uint format = qualelia.Capture.Encoders.FourCC.MPEG4;
            switch (this.videoCodec)
            {
                case cnbVideoCodec.Mpeg4:
                    format = qualelia.Capture.Encoders.FourCC.MPEG4;
                    break;
                case cnbVideoCodec.h264:
                    format = qualelia.Capture.Encoders.FourCC.AVC1;
                    break;
            }

            return format;
        }
        #endregion

        #region Network API to configure Camera
        // CNB firmware REST API format.
        // http://<camera IP address>/cgi-bin/Param.cgi?action=<QUERY_TYPE>&<PARAMETER_NAME.1>=<VALUE>&...&<PARAMETER_NAME.n>=<VALUE>.
        // The individual API requests are added at the end of the api strings.
        static string APIReqRestart = @"http://{0}/cnb-cgi/CNBMaintenance?action=restart_system";

        // To read parameters.
        static string APIReqList = @"http://{0}/cgi-bin/Param.cgi?action=list";

        //To update parameters.
        static string APIReqUpdateParam = @"http://{0}/cgi-bin/Param.cgi?action=update";

        #region Restart API
        /// <summary>
        /// Restarts camera server.
        /// </summary>
        /// <returns>string including response from server.</returns>
        public string RestartCameraServer()
        {
            // The address fills the {0} placeholder. The camera's reply, or an exception message,
            // is returned as text by APIRequest.
            string strUrl = string.Format(APIReqRestart, this.address);
            return this.APIRequest(strUrl, this.userName, this.password);
        }
        #endregion

        #region Check Login
        /// <summary>
        /// Send API request to check username and password.
        /// </summary>
        /// <returns>true if login success.</returns>
        public bool CheckLogin()
        {
            // With no address there is nothing to query, so this returns false before building a
            // request.
            if (string.IsNullOrEmpty(this.address))
            {
                return false;
            }

            bool status = false;
            
            // Try getting firmware version from camera.
            string strUrl = string.Format(APIReqList, this.address) + @"&group=firmware";
            // Asks for the firmware group. Any successful response counts as a valid login; the
            // content is not checked.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(strUrl);
            // Credentials are attached only when a user name is set. Otherwise the request is sent
            // without authentication.
            if (!string.IsNullOrEmpty(this.userName))
            {
                req.Credentials = new NetworkCredential(this.userName, this.password);
            }

            // Allows the login check a longer wait (10 s) than ordinary commands (5 s).
            req.Timeout = LOGIN_TIMEOUT_MS;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
            {
                    using (Stream webStream = response.GetResponseStream())
                {
                        // Reading one byte is enough to confirm the response body arrived.
                        // GetResponse throws on HTTP error statuses such as 401, and that leads to
                        // false.
                        webStream.ReadByte();
                        webStream.Close();
                    }

                    response.Close();
                }
                // Reached only if no exception was thrown. Every failure, whether a timeout, a bad
                // address or a rejected login, returns false.
                status = true;
            }
            catch (Exception)
            {
            }
            
            return status;
        }
        #endregion

        #region Camerea update parameters API
        /// <summary>
        /// Update camera video parameters.
        /// </summary>
        /// <returns>The response of the image parameters request.</returns>
        public string UpdateParameters()
        {
            // Video parameters API request.
            string videoApiReq = string.Format(APIReqUpdateParam, this.address);
            // Enum values are sent as their integers, for example VGA as 2 and h264 as 3. The
            // frame rate and bitrate are sent as stored.
            videoApiReq += @"&video.resolution=" + ((int)this.videoResolution).ToString();
            videoApiReq += @"&video.codec=" + ((int)this.videoCodec).ToString();
            videoApiReq += @"&video.framerate=" + this.framesPerSecond.ToString();
            videoApiReq += @"&video.bitrate=" + this.videoBitRate.ToString();
            // The video request's response is discarded. Only the image request's response is
            // returned to the caller.
            this.APIRequest(videoApiReq, this.userName, this.password);

            // Image parameters API request.
            string imgApiReq = string.Format(APIReqUpdateParam, this.address);
            imgApiReq += @"&condition.brightness=" + this.brightness.ToString();
            string rsp = this.APIRequest(imgApiReq, this.userName, this.password);

            // After both updates, the video fields are replaced with the values the camera
            // reports. This includes any value it changed or rejected.
            this.LoadAppliedParameters();

            return rsp;
        }

        private void LoadAppliedParameters()
        {
            // Video parameters API request.
            string getApiReq = string.Format(APIReqList, this.address);
            getApiReq += @"&group=video";
            string rsp = this.APIRequest(getApiReq, this.userName, this.password);
            // Splits on CR and LF with empty entries dropped, so both LF and CRLF line endings
            // give one entry per line.
            string[] lines = rsp.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                // For example, "video.bitrate=512" gives ["video.bitrate", "512"]. A line with no
                // value, or with more than one '=', does not give exactly two parts and is
                // skipped.
                var kvPair = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (kvPair.Length != 2)
                    continue;
                string val = kvPair[1].Trim();
                if (val.Length <= 0)
                    continue;
                int value;
                // Non-numeric values are skipped, so the matching field keeps its current value.
                if (!int.TryParse(val, out value))
                    continue;
                
                // Matches on the line's prefix. The values go into the fields directly, without
                // AMBA288 rounding, FrameDuration recalculation or Width/Height mapping.
                if (line.StartsWith("video.bitrate"))
                {
                    this.videoBitRate = value;
                }
                else if (line.StartsWith("video.framerate"))
                {
                    this.framesPerSecond = value;
                }
                else if (line.StartsWith("video.codec"))
                {
                    this.videoCodec = (cnbVideoCodec)value;
                }
                else if (line.StartsWith("video.resolution"))
                {
                    this.videoResolution = (cnbVideoResolution)value;
                }
            }
            }

        /// <summary>
        /// Update camera image parameters.
        /// </summary>
        /// <returns>The response string from the device.</returns>
        public string UpdateImageAdjustment()
        {
            // Image parameters API request.
            string imgApiReq = string.Format(APIReqUpdateParam, this.address);
            // Sends only brightness, as the second request in UpdateParameters does, but does not
            // read back any parameters afterwards.
            imgApiReq += @"&condition.brightness=" + this.brightness.ToString();
            return this.APIRequest(imgApiReq, this.userName, this.password);
        }
        #endregion

        #region Common.
        /// <summary>
        /// Sends API command to device to get the info requested by the API.
        /// </summary>
        /// <param name="RequestUrl">The API command to get the response for.</param>
        /// <param name="username">username.</param>
        /// <param name="password">password.</param>
        /// <returns>The response string from the device for the given API.</returns>
        private string APIRequest(string RequestUrl, string username, string password)
        {
            // Collects either the body or an exception message. Either way AppendLine adds a
            // trailing newline to the result.
            StringBuilder result = new StringBuilder();
            try
            {
                // Build http(s) request.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(RequestUrl);

                // Set timeout of 5sec
            req.Timeout = COMMAND_TIMEOUT_MS;
            // Credentials are sent only when a user name is given, the same rule CheckLogin uses.
            if (!string.IsNullOrEmpty(username))
            {
                req.Credentials = new NetworkCredential(username, password);
            }

                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
            {
                    using (Stream webStream = response.GetResponseStream())
                {
                        // The body is always decoded as UTF-8, whatever charset the response
                        // declares.
                        Encoding enc = Encoding.GetEncoding(@"utf-8");
                        StreamReader reader = new StreamReader(webStream, enc);

                    // Read the data.
                    result.AppendLine(reader.ReadToEnd());
                    reader.Close();

                        webStream.Close();
                    }

                response.Close();
                    }
                }
            catch (Exception e)
            {
                // Failures are returned as the exception message, not thrown. Callers get text in
                // both cases and cannot tell an error from a reply by type.
                result.AppendLine(e.Message);
            }

            return result.ToString();
        }
        #endregion

        /// <summary>
        /// Determines whether the new configuration is having the same attributes with current configuration.
        /// </summary>
        /// <param name="newConfig">The new configuration to be checked.</param>
        /// <returns>True if the old and new configurations have the same attributes; otherwise, false.</returns>
        public override bool IsSame(CameraSourceConfig newConfig)
        {
            // A configuration of another type is never the same.
            CNBNetCamSourceConfig cnbConfig = newConfig as CNBNetCamSourceConfig;
            if (cnbConfig == null)
            {
                return false;
            }

            // The base comparison runs first, and any difference there ends the check.
            if (!base.IsSame(newConfig))
            {
                return false;
            }
            
            // Strings are compared with ordinal, case-sensitive equality.
            if (this.address != cnbConfig.Address)
            {
                return false;
            }

            if (this.userName != cnbConfig.UserName)
            {
                return false;
            }

            if (this.password != cnbConfig.Password)
            {
                return false;
            }

            // The platform, codec and protocol are compared as integers through the other object's
            // properties.
            if ((int)this.platformType != cnbConfig.PlatformType)
            {
                return false;
            }

            if (this.videoBitRate != cnbConfig.VideoBitRate)
            {
                return false;
            }

            if ((int)this.videoCodec != cnbConfig.VideoCodec)
            {
                return false;
            }

            if (this.brightness != cnbConfig.Brightness)
            {
                return false;
            }

            if ((int)this.netProtocol != cnbConfig.Protocol)
            {
                return false;
            }
            
            // Reached only when every field checked above matches. The camera model, resolution
            // and frame rate are not compared in this method.
            return true;
        }
        #endregion        
    }
}

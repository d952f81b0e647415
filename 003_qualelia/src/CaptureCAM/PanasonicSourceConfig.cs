using qualelia.CaptureCAM.Utility;
using System;
using System.Xml;

namespace qualelia.CaptureCAM
{
    ///<summary>Config of a Panasonic-camera.</summary>
    ///
    ///<remarks><para>This class holds all configuration data for a Panasonic-camera. The data is served to the gui via constructor ///and properties.
    ///Also the constructor creates working default values for a Panasonic-camera as far as possible in order to make the setup ///process easier for the user.</para>
    ///
    ///<para>The class also implements a function that returns the colorformat from the actual instance.
    ///Certain functions here serve to store and retrieve the instance from an xml-representation for persistency. Reads and ///writes from and to files is not necessary. The *CaptureApi* handles this keeping and loading for all devices in the setup ///automatically.</para></remarks>
    public class PanasonicSourceConfig : CameraSourceConfig
    {
        private double fps;
        private string ipAddress;
        private int portNr;
        private string userName;
        private string password;
        private int debugFrames;
        private int videoFormat;
        private int currentVideoResolution;

        public PanasonicSourceConfig()
        {
            // Zero size until a resolution index is set or loaded; LoadFromXml always sets it from
            // the table.
            Width = 0;
            Height = 0;

            fps = 25;
            // 10,000,000 ticks / 25 fps = 400,000 ticks (40 ms) per frame.
            FrameDuration = (long)(10000000 / fps);

            GopSize = 25;

            ipAddress = "";
            portNr = 80;
            userName = "";
            password = "";

            // Index 2 is not listed among the format codes.
            videoFormat = 3;  // 0 - JPEG/ 1 - MPEG-4 / 3 - H.264 / 4 - H.265

            currentVideoResolution = 0;
        }

        /// <summary>
        /// The three tables are parallel and must keep the same length and order; one index selects
        /// the label, width and height.
        /// </summary>
        private static string[] videoResolutionString = {
            "320x240 (QVGA)", "320x180(16:9)",  "640x480 (VGA)",   "640x360(16:9)",  "720×576(D1)",
            "800×600",        "960x720",        "1280x720 (16:9)", "1280x960 (4:3)", "1920x1080(16:9)" };
        private static int[] videoResolution = {
            320,    320,    640,    640,    720,    800,    960,    1280,    1280,   1920 };
        private static int[] videoResolutionHeight = {
            240,    180,    480,    360,    576,
            600,    720,    720,    960,    1080 };

        /// <summary>The number stands for the 10 different resolutions which are selectable</summary>
        public int VideoResolutionIndex
        {
            get
            {
                return currentVideoResolution;
            }
            set
            {
                // Values above the last index are clamped to 9; negative values are not and would
                // throw on the array lookup.
                currentVideoResolution = Math.Min(value, videoResolution.Length-1);
                Width = videoResolution[currentVideoResolution];
                Height = videoResolutionHeight[currentVideoResolution];
            }
        }

        public int VideoResolution
        {
            get
            {
                return videoResolution[currentVideoResolution];
            }
        }

        public string VideoResolutionGUI
        {
            get
            {
                return videoResolutionString[currentVideoResolution];
            }
        }
        public string[] AvailableVideoResolutionsGUI
        {
            get
            {
                return PanasonicSourceConfig.videoResolutionString;
            }
        }


        /// <summary>The format of images coming from this device.</summary>
        public override UInt32 GetColorFormat()
        {
            // Only MPEG-4 maps to DX50; JPEG, H.264, H.265 and any other code all report AVC1.
            if (videoFormat == 1) // 0 - JPEG/ 1 - MPEG-4 / 3 - H.264 / 4 - H.265
            {
                return qualelia.Capture.Encoders.FourCC.MPEG4; // "DX50"
            }
            else
            {
                return qualelia.Capture.Encoders.FourCC.AVC1; // "AVC1"
            }
        }

        public int VideoFormat
        {
            get
            {
                return videoFormat;
            }
            set
            {
                videoFormat = value;
            }
        }

        public double FPS
        {
            get
            {
                return fps;
            }
            set
            {
                fps = value;
                // Zero fps gives an infinite double, and the cast to long then does not yield a
                // meaningful duration.
                FrameDuration = (long)(10000000 / fps);
            }
        }

        public string LoginName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                ipAddress = value;
            }
        }

        public int PortNumber
        {
            get
            {
                return portNr;
            }
            set
            {
                portNr = value;
            }
        }

        public int DebugFrames
        {
            get
            {
                return debugFrames;
            }
            set
            {
                debugFrames = value;
            }
        }

        public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            base.SaveToXml(writer, useAesEncryption);

            writer.AddElement("Address", ipAddress);
            writer.AddElementEncryptedString("Login", userName, Cipher.GetAesOrNoOpCipher(useAesEncryption));
            writer.AddElementEncryptedString("Password", password, Cipher.GetXorAndAesCipher(useAesEncryption));
            writer.AddElement("Port", portNr);
            writer.AddElement("FPS", fps);
            writer.AddElement("VideoFormat", videoFormat);
            writer.AddElement("VideoResolution", currentVideoResolution);
            // DebugFrames is written only when positive, and loading defaults it to 0 when absent.
            if (debugFrames > 0)
            {
                writer.AddElement("DebugFrames", debugFrames);
            }
        }

        public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            base.LoadFromXml(root, bIsReadOnly, useAesDecryption);
           
            ipAddress = root.LoadElementString("Address", ipAddress);
            userName = root.LoadElementEncryptedString("Login", Cipher.GetAesOrNoOpCipher(useAesDecryption), userName);
            password = root.LoadElementEncryptedString("Password", Cipher.GetXorAndAesCipher(useAesDecryption), password);
            portNr = root.LoadElementInt("Port", portNr);
            // Set through the property, so FrameDuration is recomputed from the loaded FPS
            // value.
            FPS = root.LoadElementDouble("FPS", fps);
            videoFormat = root.LoadElementInt("VideoFormat", videoFormat);
            // The stored index is not clamped as VideoResolutionIndex does; a value outside 0..9
            // throws on the table lookup below.
            currentVideoResolution = root.LoadElementInt("VideoResolution", currentVideoResolution);
            this.Width = videoResolution[currentVideoResolution];
            this.Height = videoResolutionHeight[currentVideoResolution];
            debugFrames = root.LoadElementInt("DebugFrames", 0);
        }

        public override bool IsSame(CameraSourceConfig newConfig)
        {
            PanasonicSourceConfig panasState = newConfig as PanasonicSourceConfig;
            if(panasState == null)
                return false;
            if (!base.IsSame(newConfig))
                return false;
            // FPS, resolution and debug frames are not compared, so configs differing only in
            // these count as the same.
            if (videoFormat != panasState.VideoFormat)
                return false;
            if (userName != panasState.LoginName)
                return false;
            if (password != panasState.Password)
                return false;
            if (ipAddress != panasState.IpAddress)
                return false;
            if (portNr != panasState.PortNumber)
                return false;
            return true;

        }

    }

}

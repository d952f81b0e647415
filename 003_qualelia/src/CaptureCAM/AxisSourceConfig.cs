/*
 * Holds the settings of one network camera reached over VAPIX and turns them into XML, stream URLs
 * and device commands. Most stream and image settings have no field here; they are forwarded to
 * the VapixClient instance. Device facts such as model, firmware and camera count come from the
 * AxisCameraCapabilities object, which LoadDefaultValues can replace with data read from the
 * device. Each network call builds its target from FullAddress, UserName and Password at the
 * moment of the call, so address and credentials must be set before login checks, commands or PTZ
 * calls. SaveToXml and LoadFromXml mirror each other element by element, and the alternative flag
 * narrows both to frame rate and resolution.
 */
using System;
using qualelia.CaptureCAM.Utility;
using System.Xml;
using System.Threading;

namespace qualelia.CaptureCAM
{
    public class AxisSourceConfig : CameraSourceConfig, INetworkCameraConfig, IAlternativeLiveSourceConfig, ICCConfiguration
    {
        /// <summary>
        /// PTZ calls are gated on this threshold using System.Version ordering, which compares the
        /// minor numbers as integers. Firmware 5.5 is below it because 5 &lt; 20. Both 5.20 and
        /// 5.20.0 pass, because an unset build component sorts lower than 0.
        /// </summary>
        private readonly Version firmwareVersionRequiredForPTZ = new Version(5, 20);

        /// <summary>
        /// Schema number written as the Version element. LoadFromXml treats any other stored number
        /// as a foreign layout and keeps that XML read-only; a missing element counts as 1.
        /// </summary>
        private const int Version = 5;
        /// <summary>
        /// When set, SaveToXml and LoadFromXml handle only frame rate and resolution, plus the
        /// version. Address, credentials and base settings are left untouched.
        /// </summary>
        private bool isAlternative;
        
        // default values loaded state constants
        private const int DEFAULTS_NOT_LOADED = 0;
        private const int DEFAULTS_LOADING = 1;
        private const int DEFAULTS_LOADED = 2;
        /// <summary>
        /// Moves from NOT_LOADED to LOADING, then to LOADED or back to NOT_LOADED. It is only
        /// written through Interlocked.Exchange, so concurrent LoadDefaultValues calls see each
        /// other's LOADING mark.
        /// </summary>
        private int iDefaultValuesLoadedState;

        /// <summary>
        /// Backing value for NetworkTimeOut. The property raises anything below 1000 to 1000, but
        /// the constructor writes 3000 straight into the field.
        /// </summary>
        private int networkTimeOut;

        /// <summary>
        /// Created once per config and never replaced. It stores most stream, image and overlay
        /// settings, so the forwarding properties below have no fields of their own.
        /// </summary>
        private readonly VapixClient vapixClient;
        /// <summary>
        /// Starts as an empty capabilities object. It is replaced either through the Capabilities
        /// setter, which ignores null, or by reference inside LoadDefaultValues.
        /// </summary>
        private AxisCameraCapabilities capabilities;


        public AxisSourceConfig()
            :base()
        {
            GopSize = 30;
            Width = 640;
            Height = 480;

            UserName = string.Empty;
            Password = string.Empty;
            AddressScheme = Uri.UriSchemeHttp;
            Address = "";
            PortNr = 80;
            StreamingProtocol = NetworkProtocol.UnicastRTP;
            StreamEncoding = "mpeg4";
            networkTimeOut = 3000;

            // The client must exist before FrameDuration is derived from its frame rate a few
            // lines below.
            vapixClient = new VapixClient();
            capabilities = new AxisCameraCapabilities();

            // Worked example: at 25 frames per second this gives 10000000 / 25 = 400000 units,
            // which is 40 ms. The FramesPerSec setter reapplies the same formula.
            FrameDuration = 10000000 / vapixClient.FramesPerSec; //frame length in 100s of nanoseconds

            EnableWatchdog = false;
            WatchdogInterval = 5;
            WatchdogThreshold = 60;
        }

        /// <summary>
        /// Switches this config to the reduced save/load mode. It takes effect on the next
        /// SaveToXml or LoadFromXml call and does not change any stored value.
        /// </summary>
        public void SetAlternativeFlag()
        {
            isAlternative = true;
        }

        public void RemoveAlternativeFlag()
        {
            isAlternative = false;
        }

        #region get-only properties, receiving values from the cameraCapabilities-Object
        /// <summary>
        /// A value of zero or below drops the port from AddressAndPort. UpdateAddress overwrites it
        /// with the parsed or scheme-default port.
        /// </summary>
        public int PortNr { get; set; }
        
        public string CameraModel
        {
            get
            {
                // Returns an empty string rather than null when no capabilities object is present.
                return (capabilities == null) ? string.Empty : capabilities.CameraModel;
            }
        }

        public string CameraFirmware
        {
            get
            {
                return (capabilities == null) ? string.Empty : capabilities.CameraFirmwareString;
            }
        }

        public bool FirmwareVersionAccepted(int MajorVersion, int MinorVersion)
        {
            // Passes the firmware version reported in capabilities and the requested major.minor
            // pair to VapixClient, which does the comparison.
            return vapixClient.FirmwareVersionAccepted(capabilities.Firmware, new Version(MajorVersion, MinorVersion));
        }

        public string AvailableCodingFormats
        {
            get
            {
                // Falls back to the configured StreamEncoding when the device has not reported any
                // formats (null or empty), so a selection list still contains the current choice.
                if (!String.IsNullOrEmpty(capabilities.AvailableCodingFormats))
                    return capabilities.AvailableCodingFormats;
                else
                    return StreamEncoding;
            }
        }

        public string[] AvailableResolutions
        {
            get
            {
                // If the device gave no list, returns a one-element array holding the client's
                // current resolution.
                return capabilities.AvailableResolutions ?? new[] { vapixClient.Resolution };
            }
        }

        #endregion get-only properties, receiving values from the cameraCapabilities-Object

        public string Resolution
        {
            get
            {
                return vapixClient.Resolution;
            }
            set
            {
                // A null value is ignored, which keeps the client resolution, Width and Height
                // unchanged.
                if (value != null)
                {
                    // The value is normalized before storing, so the client and the width/height
                    // parse below see the same string. Import builds the same kind of value as
                    // width x height; for example, Width 1280 and Height 720 become 1280x720.
                    vapixClient.Resolution = AxisCameraCapabilities.NormalizeResolution(value);
                    // update the width and height from vapixClient; if parsing fails, leave the original with & height alone
                    int width = Width;
                    int height = Height;                    
                    AxisCameraCapabilities.GetWidthAndHeight(vapixClient.Resolution, ref width, ref height);
                    Width = width;
                    Height = height;
                }
            }
        }

        public string AvailableRotations
        {
            get
            {
                // Without capabilities only the current rotation is offered. With capabilities but
                // an empty list, the same value is read from the client, which the Rotation
                // property also forwards to.
                if (capabilities == null)
                    return Rotation.ToString();
                if (!string.IsNullOrEmpty(capabilities.AvailableRotations))
                    return capabilities.AvailableRotations;
                else
                    return vapixClient.Rotation.ToString();
            }
        }

        public VapixLoginResult CheckLogin()
        {
            // The address is composed from scheme, host and port at call time, so a changed
            // Address or PortNr takes effect immediately without a reload.
            string fulladdress = FullAddress;
            if (string.IsNullOrEmpty(fulladdress))
            {
                return new VapixLoginResult();
            }

            return vapixClient.CheckLogin(fulladdress, UserName, Password);
        }

        public VapixLoginResult CheckLoginWithTimeout(int timeout)
        {
            // Delegates with CancellationToken.None, so the check ends only on completion or when
            // the timeout runs out.
            return CheckLoginWithTimeout(timeout, CancellationToken.None);
        }

        public VapixLoginResult CheckLoginWithTimeout(int timeout, CancellationToken ct)
        {
            string fulladdress = FullAddress;
            if (string.IsNullOrEmpty(fulladdress))
            {
                return new VapixLoginResult();
            }

            return vapixClient.CheckLoginWithTimeout(fulladdress, UserName, Password, timeout, ct);
        }

        public AxisCameraCapabilities Capabilities
        {
            get
            {
                return capabilities;
            }
            set
            {
                // Null and the already-held instance are both ignored, so reassigning the same
                // object does not rerun the camera check below.
                if (value == null || capabilities == value)
                    return;
                capabilities = value;
                // Keeps the selected camera inside the new device's range. For example, with
                // Camera 3 and CamerasAvailable 2, the selection resets to 1.
                if (vapixClient.Camera > capabilities.CamerasAvailable)
                    vapixClient.Camera = 1;
            }
        }

        #region properties, from the vapixClient-object
        /// <summary>
        /// Exchange writes LOADING and returns the previous state. Only a caller that finds LOADING
        /// already there backs out. A run that has finished with LOADED or NOT_LOADED can therefore
        /// be started again.
        /// </summary>
        public void LoadDefaultValues()
        {
            // make sure default loading will be performed only once
            if (Interlocked.Exchange(ref iDefaultValuesLoadedState, DEFAULTS_LOADING) == DEFAULTS_LOADING)
                return; // another thread has already set the flag

            // Starts false so that an empty address, a failed capabilities read or an exception
            // all reset the state to NOT_LOADED in the finally block.
            bool bSuccess = false; // up to now

            try
            {
                string fulladdress = FullAddress;
                if (string.IsNullOrEmpty(fulladdress))
                    return;

                // get updated data from the CameraCapabilities-object 
                bool bCapabilitiesLoaded;
                // The capabilities field is passed by reference, so the client can replace the
                // object directly. That path bypasses the Capabilities setter and its camera-range
                // check.
                vapixClient.LoadDefaultValues(fulladdress, UserName, Password, ref capabilities, DisablePTZ, out bCapabilitiesLoaded);
                if (bCapabilitiesLoaded)
                {
                    bSuccess = true;
                    // Copies the firmware-based PTZ verdict into the stored SupportedPTZ value,
                    // which PtzSupported falls back to when the firmware is unknown.
                    SupportedPTZ = PtzSupported;
                }
            }
            finally
            {
                // Runs on every exit, including the early return and exceptions, so the LOADING
                // mark cannot remain and block later calls.
                Interlocked.Exchange(ref iDefaultValuesLoadedState, bSuccess ? DEFAULTS_LOADED : DEFAULTS_NOT_LOADED);
            }
        }

        /// <summary>
        /// Property indicating whether the <see cref="LoadDefaultValues"/> method executed successfully.
        /// </summary>
        public bool DefaultsLoaded
        {
            get
            {
                // Reads false both while a load is in progress and after a failed one.
                return iDefaultValuesLoadedState == DEFAULTS_LOADED;
            }
        }

        public string ToString(NetworkProtocol value)
        {
            // Maps the protocol to the short names used in saved XML and passed to the stream URL
            // builder. MulticastRTP shares axrtpu with UnicastRTP, and any value not listed also
            // yields axrtpu.
            var strout = "axrtpu";
            switch (value)
            {
                case NetworkProtocol.MulticastRTP:
                case NetworkProtocol.UnicastRTP: strout = "axrtpu";
                    break;
                case NetworkProtocol.RTPOverRTSP: strout = "axrtsp";
                    break;
                case NetworkProtocol.RTPOverRTSPOverHTTP: strout = "axrtsphttp";
                    break;
                case NetworkProtocol.RTPOverRTSPOverHTTPS: strout = "axrtsphttps";
                    break;
            }
            return strout;
        }

        public NetworkProtocol ToAxisNetworkProtocolEnum(string value)
        {
            // Inverse lookup used by LoadFromXml. Both axrtpm and axrtpu become UnicastRTP, and
            // null or unknown strings also fall back to UnicastRTP instead of throwing.
            var protocolOut = NetworkProtocol.UnicastRTP;
            switch (value)
            {
                case "axrtpm":
                case "axrtpu": protocolOut = NetworkProtocol.UnicastRTP;
                    break;
                case "axrtsp": protocolOut = NetworkProtocol.RTPOverRTSP;
                    break;
                case "axrtsphttp": protocolOut = NetworkProtocol.RTPOverRTSPOverHTTP;
                    break;
                case "axrtsphttps": protocolOut = NetworkProtocol.RTPOverRTSPOverHTTPS;
                    break;
            }
            return protocolOut;
        }

        public string UserName { get; set; }

        public string Password
        {
            get;
            set;
        }

        public string AddressScheme
        {
            get;
            set;
        }

        public string Address
        {
            get;
            set;
        }

        public string FullAddress
        {
            get
            {
                return AddressScheme + Uri.SchemeDelimiter + AddressAndPort;
            }
        }

        public string AddressAndPort
        {
            get
            {
                // SaveToXml stores this host-and-port form, without the scheme, as the Address
                // element. LoadFromXml passes it back through UpdateAddress.
                if (PortNr > 0)
                    return Address + $":{PortNr}";
                return Address;
            }
        }

        public string StreamEncoding { get; set; }

        public string GetStreamingUrl(string camAddress)
        {
            // Sends the caller's address to the client together with this config's protocol short
            // name, encoding and GOP size; the client assembles the URL.
            return vapixClient.StreamingUrl(ToString(StreamingProtocol), camAddress, StreamEncoding, GopSize);
        }

        #region Send commands to Axis
        /// <summary>
        /// These commands each send the current FullAddress and credentials. The returned strings
        /// come straight from VapixClient. TryRestartCameraServer reports its outcome through the
        /// bool result and the error out parameter instead.
        /// </summary>
        public string RestartCameraServer()
        {
            return vapixClient.RestartCameraServer(FullAddress, UserName, Password);
        }
        public bool TryRestartCameraServer(out string error)
        {
            return vapixClient.TryRestartCameraServer(FullAddress, UserName, Password, out error);
        }
        public string UpdateCameraParameters()
        {
            // Sends FrameDuration, which the FramesPerSec setter keeps in step with the frame
            // rate.
            return vapixClient.UpdateCameraParameters(FullAddress, UserName, Password, FrameDuration);
        }
        public string LoadCameraFormat()
        {
            return vapixClient.LoadCameraFormat(FullAddress, UserName, Password);
        }
        public string UpdateImageAdjustment()
        {
            return vapixClient.UpdateImageAdjustment(FullAddress, UserName, Password);
        }

        #endregion Send commands to Axis

        public NetworkProtocol StreamingProtocol { get; set; }

        public int BitRate
        {
            get
            {
                return vapixClient.BitRate;
            }
            set
            {
                vapixClient.BitRate = value;
            }
        }

        //Axis system internal bitrate
        public bool VariableBitrate
        {
            get
            {
                return vapixClient.VariableBitrate;
            }
            set
            {
                vapixClient.VariableBitrate = value;
            }
        }

        public string VideoBitratePriority
        {
            get
            {
                return vapixClient.VideoBitratePriority;
            }
            set
            {
                vapixClient.VideoBitratePriority = value;
            }
        }

        /// <summary>
        /// Stored in XML as its integer value. A missing element loads as mode 0, not as the
        /// current mode.
        /// </summary>
        public VapixBitrateMode BitrateMode
        {
            get
            {
                return vapixClient.BitrateMode;
            }
            set
            {
                vapixClient.BitrateMode = value;
            }
        }

        public int MbrMaxBitrate
        {
            get
            {
                return vapixClient.MbrMaxBitrate;
            }
            set
            {
                vapixClient.MbrMaxBitrate = value;
            }
        }

        public string MbrBitratePriority
        {
            get
            {
                return vapixClient.MbrBitratePriority;
            }
            set
            {
                vapixClient.MbrBitratePriority = value;
            }
        }

        public int AbrTargetBitrate
        {
            get
            {
                return vapixClient.AbrTargetBitrate;
            }
            set
            {
                vapixClient.AbrTargetBitrate = value;
            }
        }

        public int AbrMaxBitrate
        {
            get
            {
                return vapixClient.AbrMaxBitrate;
            }
            set
            {
                vapixClient.AbrMaxBitrate = value;
            }
        }

        public int AbrRetentionTime
        {
            get
            {
                return vapixClient.AbrRetentionTime;
            }
            set
            {
                vapixClient.AbrRetentionTime = value;
            }
        }

        public int Compression
        {
            get
            {
                return vapixClient.Compression;
            }
            set
            {
                vapixClient.Compression = value;
            }
        }

        public int Rotation
        {
            get
            {
                return vapixClient.Rotation;
            }
            set
            {
                vapixClient.Rotation = value;
            }
        }

        public bool HasPerStreamRotationControl
        {
            get { return vapixClient.HasPerStreamRotationControl; }
        }

        public int NetworkTimeOut
        {
            get
            {
                return networkTimeOut;
            }
            set
            {
                // Raises small values: setting 500 stores 1000, while 3000 is kept as is.
                // LoadFromXml assigns through this property, so stored values are raised too.
                networkTimeOut = Math.Max(1000, value);
            }
        }

        //number of the camera in multi-camera products
        public int Camera
        {
            get
            {
                return vapixClient.Camera;
            }
            // Values are not checked against CamerasAvailable here. Only the Capabilities setter
            // resets an out-of-range index.
            set
            {
                vapixClient.Camera = value;
            }
        }

        public int CamerasAvailable
        {
            get
            {
                // Reads the capabilities object, which LoadFromXml also fills from the saved
                // CamerasAvailable element.
                return capabilities.CamerasAvailable;
            }
        }

        public bool ShowTimestamp
        {
            get
            {
                return vapixClient.ShowTimestamp;
            }
            set
            {
                vapixClient.ShowTimestamp = value;
            }
        }

        public bool ShowDate
        {
            get
            {
                return vapixClient.ShowDate;
            }
            set
            {
                vapixClient.ShowDate = value;
            }
        }

        public bool ShowText
        {
            get
            {
                return vapixClient.ShowText;
            }
            set
            {
                vapixClient.ShowText = value;
            }
        }

        public string CameraText
        {
            get
            {
                return vapixClient.CameraText;
            }
            set
            {
                vapixClient.CameraText = value;
            }
        }

        public int Brightness
        {
            get
            {
                return vapixClient.Brightness;
            }
            set
            {
                vapixClient.Brightness = value;
            }
        }

        public int Contrast
        {
            get
            {
                return vapixClient.Contrast;
            }
            set
            {
                vapixClient.Contrast = value;
            }
        }

        public int Saturation
        {
            get
            {
                return vapixClient.Saturation;
            }
            set
            {
                vapixClient.Saturation = value;
            }
        }

        public int FramesPerSec
        {
            get
            {
                return vapixClient.FramesPerSec;
            }
            set
            {
                vapixClient.FramesPerSec = value;
                // Recomputed after the client stores the new rate. With integer division, 30
                // frames per second gives 10000000 / 30 = 333333.
                FrameDuration = 10000000 / vapixClient.FramesPerSec;
            }
        }

        /// <summary>
        /// These three settings are saved, loaded and compared in IsSame, but this class never
        /// sends them to the device.
        /// </summary>
        public bool EnableWatchdog { get; set; }
        public int WatchdogThreshold { get; set; }
        public int WatchdogInterval { get; set; }

        #endregion properties, from the vapixClient-object


        public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            if (ReadOnly)
            {
                // A config loaded as read-only writes back exactly the XML it was loaded from, so
                // data in a foreign version survives a save without conversion.
                writer.WriteRaw(savedConfig);
                return;
            }

            // Written in both full and alternative mode, since LoadFromXml checks it whatever the
            // flag is.
            XmlHelper.AddElement(writer, "Version", Version);

            if (!isAlternative)
            {
                // Base settings are written only in full mode, ahead of the camera data.
                base.SaveToXml(writer, useAesEncryption);

                //camera data
                XmlHelper.AddElement(writer, "Address", AddressAndPort);
                XmlHelper.AddElement(writer, "AddressScheme", AddressScheme);
                // User name and password use different cipher getters, and LoadFromXml reads each
                // one with the matching getter and the same AES flag.
                writer.AddElementEncryptedString("UserName", UserName, Cipher.GetAesOrNoOpCipher(useAesEncryption));
                writer.AddElementEncryptedString("Password", Password, Cipher.GetXorAndAesCipher(useAesEncryption));
                // The protocol is stored as its short name from ToString(NetworkProtocol).
                XmlHelper.AddElement(writer, "Protocol", ToString(StreamingProtocol));
                XmlHelper.AddElement(writer, "Coding", StreamEncoding);
                // Camera and FramesPerSec are read from the client directly; these are the same
                // values the Camera and FramesPerSec properties return.
                XmlHelper.AddElement(writer, "Camera", vapixClient.Camera);
                XmlHelper.AddElement(writer, "FramesPerSec", vapixClient.FramesPerSec);
                XmlHelper.AddElement(writer, "EnableWatchdog", EnableWatchdog);
                XmlHelper.AddElement(writer, "WatchdogThreshold", WatchdogThreshold);
                XmlHelper.AddElement(writer, "WatchdogInterval", WatchdogInterval);

                //advanced settings
                XmlHelper.AddElement(writer, "BitRate", vapixClient.BitRate);
                XmlHelper.AddElement(writer, "VariableBitrate", vapixClient.VariableBitrate);
                XmlHelper.AddElement(writer, "BitratePriority", vapixClient.VideoBitratePriority);
                XmlHelper.AddElement(writer, "BitrateMode", (int)vapixClient.BitrateMode);
                XmlHelper.AddElement(writer, "MbrMaxBitrate", vapixClient.MbrMaxBitrate);
                XmlHelper.AddElement(writer, "MbrBitratePriority", vapixClient.MbrBitratePriority);
                XmlHelper.AddElement(writer, "AbrTargetBitrate", vapixClient.AbrTargetBitrate);
                XmlHelper.AddElement(writer, "AbrMaxBitrate", vapixClient.AbrMaxBitrate);
                XmlHelper.AddElement(writer, "AbrRetentionTime", vapixClient.AbrRetentionTime);


                XmlHelper.AddElement(writer, "Compression", vapixClient.Compression);
                XmlHelper.AddElement(writer, "Rotation", vapixClient.Rotation);
                XmlHelper.AddElement(writer, "NetworkTimeOut", networkTimeOut);
                XmlHelper.AddElement(writer, "Resolution", vapixClient.Resolution);

                //additional display information
                XmlHelper.AddElement(writer, "ShowTimeStamp", vapixClient.ShowTimestamp);
                XmlHelper.AddElement(writer, "ShowDate", vapixClient.ShowDate);
                XmlHelper.AddElement(writer, "ShowText", vapixClient.ShowText);
                XmlHelper.AddElement(writer, "CameraText", vapixClient.CameraText);


                //Video Tools
                XmlHelper.AddElement(writer, "Brightness", vapixClient.Brightness);
                XmlHelper.AddElement(writer, "Contrast", vapixClient.Contrast);
                XmlHelper.AddElement(writer, "Saturation", vapixClient.Saturation);

                //Version
                XmlHelper.AddElement(writer, "VapixVersion", vapixClient.VapixVersion);

                // Saved so that LoadFromXml can restore the camera count into the capabilities
                // object without contacting the device.
                XmlHelper.AddElement(writer, "CamerasAvailable", capabilities.CamerasAvailable);

            }
            else
            {
                // Alternative mode keeps only these two values, matching the reduced branch in
                // LoadFromXml.
                XmlHelper.AddElement(writer, "FramesPerSec", vapixClient.FramesPerSec);
                XmlHelper.AddElement(writer, "Resolution", vapixClient.Resolution);
            }
        }
        public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            // A missing Version element reads as 1. That case, and any stored number other than
            // Version, marks the config read-only and keeps the raw node for SaveToXml to write
            // back. The values below are still loaded for runtime use.
            if (bIsReadOnly || XmlHelper.LoadElementInt(root, "Version", 1) != Version)
            {
                ReadOnly = true;
                savedConfig = XmlHelper.Serialize(root);
            }

            if (!isAlternative)
            {
                // ReadOnly is passed rather than bIsReadOnly, so the base class also treats a
                // version mismatch as read-only.
                base.LoadFromXml(root, ReadOnly, useAesDecryption);

                // AddressScheme must be loaded first. The saved Address holds only host and port,
                // and UpdateAddress prefixes it with this scheme before parsing.
                AddressScheme = XmlHelper.LoadElementString(root, "AddressScheme", AddressScheme);
                UpdateAddress(XmlHelper.LoadElementString(root, "Address", AddressAndPort));
                UserName = root.LoadElementEncryptedString("UserName", Cipher.GetAesOrNoOpCipher(useAesDecryption), UserName);
                Password = root.LoadElementEncryptedString("Password", Cipher.GetXorAndAesCipher(useAesDecryption), Password);
                // The short name is translated back through ToAxisNetworkProtocolEnum, and the
                // current protocol's short name is the default when the element is missing.
                StreamingProtocol = ToAxisNetworkProtocolEnum(XmlHelper.LoadElementString(root, "Protocol", ToString(StreamingProtocol)));
                StreamEncoding = XmlHelper.LoadElementString(root, "Coding", StreamEncoding);
                vapixClient.Camera = XmlHelper.LoadElementInt(root, "Camera", vapixClient.Camera);
                // Assigned through the property so that FrameDuration is recomputed from the
                // loaded rate.
                FramesPerSec = XmlHelper.LoadElementInt(root, "FramesPerSec", vapixClient.FramesPerSec);
                EnableWatchdog = XmlHelper.LoadElementBool(root, "EnableWatchdog", EnableWatchdog);
                WatchdogThreshold = XmlHelper.LoadElementInt(root, "WatchdogThreshold", WatchdogThreshold);
                WatchdogInterval = XmlHelper.LoadElementInt(root, "WatchdogInterval", WatchdogInterval);

                vapixClient.BitRate = XmlHelper.LoadElementInt(root, "BitRate", vapixClient.BitRate);
                vapixClient.VariableBitrate = XmlHelper.LoadElementBool(root, "VariableBitrate", vapixClient.VariableBitrate);
                vapixClient.VideoBitratePriority = XmlHelper.LoadElementString(root, "BitratePriority", vapixClient.VideoBitratePriority);
                // Defaults to 0 rather than the current mode, so data without this element resets
                // the mode.
                vapixClient.BitrateMode = (VapixBitrateMode) XmlHelper.LoadElementInt(root, "BitrateMode", 0);
                vapixClient.MbrMaxBitrate = XmlHelper.LoadElementInt(root, "MbrMaxBitrate", vapixClient.MbrMaxBitrate);
                vapixClient.MbrBitratePriority = XmlHelper.LoadElementString(root, "MbrBitratePriority", vapixClient.MbrBitratePriority);
                vapixClient.AbrTargetBitrate = XmlHelper.LoadElementInt(root, "AbrTargetBitrate", vapixClient.AbrTargetBitrate);
                vapixClient.AbrMaxBitrate = XmlHelper.LoadElementInt(root, "AbrMaxBitrate", vapixClient.AbrMaxBitrate);
                vapixClient.AbrRetentionTime = XmlHelper.LoadElementInt(root, "AbrRetentionTime", vapixClient.AbrRetentionTime);

                vapixClient.Compression = XmlHelper.LoadElementInt(root, "Compression", vapixClient.Compression);
                vapixClient.Rotation = XmlHelper.LoadElementInt(root, "Rotation", vapixClient.Rotation);
                // Assigned through the property, so the 1000 minimum applies to stored values too.
                NetworkTimeOut = XmlHelper.LoadElementInt(root, "NetworkTimeOut", networkTimeOut);
                // Also assigned through the property, which normalizes the string and updates
                // Width and Height from it.
                Resolution = XmlHelper.LoadElementString(root, "Resolution", vapixClient.Resolution);

                vapixClient.ShowDate = XmlHelper.LoadElementBool(root, "ShowDate", vapixClient.ShowDate);
                vapixClient.ShowText = XmlHelper.LoadElementBool(root, "ShowText", vapixClient.ShowText);
                vapixClient.ShowTimestamp = XmlHelper.LoadElementBool(root, "ShowTimeStamp", vapixClient.ShowTimestamp);
                vapixClient.CameraText = XmlHelper.LoadElementString(root, "CameraText", vapixClient.CameraText);

                vapixClient.Brightness = XmlHelper.LoadElementInt(root, "Brightness", vapixClient.Brightness);
                vapixClient.Contrast = XmlHelper.LoadElementInt(root, "Contrast", vapixClient.Contrast);
                vapixClient.Saturation = XmlHelper.LoadElementInt(root, "Saturation", vapixClient.Saturation);

                vapixClient.VapixVersion = XmlHelper.LoadElementInt(root, "VapixVersion", vapixClient.VapixVersion);

                capabilities.CamerasAvailable = XmlHelper.LoadElementInt(root, "CamerasAvailable", capabilities.CamerasAvailable);
            }
            else
            {
                // Only these two settings change in alternative mode. Both go through their
                // properties, so Width, Height and FrameDuration follow.
                Resolution = XmlHelper.LoadElementString(root, "Resolution", vapixClient.Resolution);
                FramesPerSec = XmlHelper.LoadElementInt(root, "FramesPerSec", vapixClient.FramesPerSec);
            }
        }

        /// <summary>
        /// Splits a host, a host:port or a full URI into AddressScheme, Address and PortNr. Null or
        /// empty input leaves all three unchanged.
        /// </summary>
        private void UpdateAddress(string fulladress)
        {
            if (!string.IsNullOrEmpty(fulladress))
            {
                // Input without :// gets the current scheme prefixed, or http when none is set, so
                // that it parses as an absolute URI.
                if (!fulladress.Contains(Uri.SchemeDelimiter))
                {
                    if(string.IsNullOrWhiteSpace(AddressScheme))
                    {
                        AddressScheme = Uri.UriSchemeHttp;
                    }
                    fulladress = AddressScheme + Uri.SchemeDelimiter + fulladress;
                }
                
                Uri uri = new Uri(fulladress);
                AddressScheme = uri.Scheme;
                Address = uri.Host;
                PortNr = uri.Port;
            }
        }
        public override void Import(XmlNode camNode)
        {
            // Settings are read from the attributes of a Stream child element. Without that
            // element, nothing changes.
            XmlNode streamNode = camNode["Stream"];
            if (streamNode != null)
            {
                // With no Server attribute, the current FullAddress is parsed again. That can
                // replace a PortNr of 0 with the scheme's default port.
                UpdateAddress(XmlHelper.LoadAttributeString(streamNode, "Server", FullAddress));

                UserName = XmlHelper.LoadAttributeString(streamNode, "User", UserName);
                Password = XmlHelper.LoadAttributeString(streamNode, "Password", Password);
                // A missing Compression attribute counts as AVC1 and selects h264. XVID and any
                // other value select mpeg4.
                switch (XmlHelper.LoadAttributeString(streamNode, "Compression", "AVC1"))
                {
                    case "AVC1":
                        StreamEncoding = "h264";
                        break;
                    case "XVID":
                        StreamEncoding = "mpeg4";
                        break;
                    default:
                        StreamEncoding = "mpeg4";
                        break;
                }
                GopSize = XmlHelper.LoadAttributeInt(streamNode, "GopSize", GopSize);
                Width = XmlHelper.LoadAttributeInt(streamNode, "Width", Width);
                Height = XmlHelper.LoadAttributeInt(streamNode, "Height", Height);

                // Written to the client directly, which bypasses the Resolution setter's
                // normalization and width/height parse.
                vapixClient.Resolution = Width + "x" + Height;
                // Defaults to 25, not the current rate, when Fps is absent. The property also
                // recomputes FrameDuration.
                FramesPerSec = XmlHelper.LoadAttributeInt(streamNode, "Fps", 25);
            }
        }

        public override uint GetColorFormat()
        {
            uint colorformat = qualelia.Capture.Encoders.FourCC.MPEG4; // FourCC "DX50"
            // An encoding other than the three listed keeps the MPEG4 code set above.
            switch (StreamEncoding)
            {
                case "mpeg4": colorformat = qualelia.Capture.Encoders.FourCC.MPEG4; // FourCC "DX50"
                    break;
                case "h264": colorformat = qualelia.Capture.Encoders.FourCC.AVC1; // FourCC "AVC1"
                    break;
                case "h265": colorformat = qualelia.Capture.Encoders.FourCC.H265; // FourCC "HEVC"
                    break;
            }
            return colorformat;
        }

        public override bool IsSame(CameraSourceConfig newConfig)
        {
            // The as cast yields null for null input or another config type, and both cases return
            // false. Otherwise the base comparison and every listed setting must match, including
            // the credentials and the composed FullAddress.
            var axis = newConfig as AxisSourceConfig;
            if (axis == null)
                return false;
            if (!base.IsSame(newConfig))
                return false;
            return UserName == axis.UserName
                && Password == axis.Password
                && FullAddress == axis.FullAddress
                && StreamEncoding == axis.StreamEncoding
                && StreamingProtocol == axis.StreamingProtocol
                && BitRate == axis.BitRate
                && VariableBitrate == axis.VariableBitrate
                && VideoBitratePriority == axis.VideoBitratePriority
                && BitrateMode == axis.BitrateMode
                && MbrMaxBitrate == axis.MbrMaxBitrate
                && MbrBitratePriority == axis.MbrBitratePriority
                && AbrTargetBitrate == axis.AbrTargetBitrate
                && AbrMaxBitrate == axis.AbrMaxBitrate
                && AbrRetentionTime == axis.AbrRetentionTime
                && Compression == axis.Compression
                && Rotation == axis.Rotation
                && networkTimeOut == axis.NetworkTimeOut
                && Camera == axis.Camera
                && ShowTimestamp == axis.ShowTimestamp
                && ShowDate == axis.ShowDate
                && ShowText == axis.ShowText
                && CameraText == axis.CameraText
                && Brightness == axis.Brightness
                && Contrast == axis.Contrast
                && Saturation == axis.Saturation
                && FramesPerSec == axis.FramesPerSec
                && GopSize == axis.GopSize
                && EnableWatchdog == axis.EnableWatchdog
                && WatchdogInterval == axis.WatchdogInterval
                && WatchdogThreshold == axis.WatchdogThreshold;
        }

        public void PtzAbsoluteMove(float position_x, float position_y, float position_z, float speed_x, float speed_y, float speed_z)
        {
            // Every PTZ member below applies this same firmware gate. Below 5.20, the void calls
            // return without contacting the device and the getters return null.
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzAbsoluteMove(FullAddress, UserName, Password, position_x, position_y, position_z, speed_x, speed_y, speed_z);
        }

        public void PtzActualizeData()
        {
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzActualizeData(FullAddress, UserName, Password);
        }

        public PTZCapabilities PtzCapabilities
        {
            get
            {
                // Unlike PtzStatus and the preset getters, this one passes no address or
                // credentials to the client.
                return capabilities.Firmware >= firmwareVersionRequiredForPTZ
                         ? vapixClient.PtzCapabilities
                         : null;
            }
        }

        public void PtzContinuousMove(float velocity_x, float velocity_y, float velocity_z)
        {
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzContinuousMove(FullAddress, UserName, Password, velocity_x, velocity_y, velocity_z);
        }

        public PTZPreset[] PtzGetPresets()
        {
            // Callers must handle null both from the firmware gate and from whatever the client
            // returns.
            return capabilities.Firmware >= firmwareVersionRequiredForPTZ
                         ? vapixClient.PtzGetPresets(FullAddress, UserName, Password)
                         : null;
        }

        public PTZPreset GetHomePreset()
        {
            return capabilities.Firmware >= firmwareVersionRequiredForPTZ
                         ? vapixClient.GetHomePreset(FullAddress, UserName, Password)
                         : null;
        }

        public void PtzGotoHomePosition(float speed_x, float speed_y, float speed_z)
        {
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzGotoHomePosition(FullAddress, UserName, Password, speed_x, speed_y, speed_z);
        }

        public void PtzGotoPreset(string presetToken, float speed_x, float speed_y, float speed_z)
        {
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzGotoPreset(FullAddress, UserName, Password, presetToken, speed_x, speed_y, speed_z);
        }
        
        public void PtzRelativeMove(float translation_x, float translation_y, float translation_z, float speed_x, float speed_y, float speed_z)
        {
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzRelativeMove(FullAddress, UserName, Password, translation_x, translation_y, translation_z, speed_x, speed_y, speed_z);
        }

        public void PtzRemovePreset(string presetToken)
        {
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzRemovePreset(FullAddress, UserName, Password, presetToken);
        }

        public void PtzSetAutoFocus(bool on)
        {
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzSetAutoFocus(FullAddress, UserName, Password, on);
        }

        public void PtzSetHomePosition()
        {
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzSetHomePosition(FullAddress, UserName, Password);
        }

        public void PtzSetPreset(string presetName, string presetToken)
        {
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzSetPreset(FullAddress, UserName, Password, presetName, presetToken);
        }

        public void PtzSetHomePreset(string presetName, string presetToken)
        {
            // Unlike PtzSetPreset, this goes through the client's PtzSetPosition method with the
            // final flag set to true.
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzSetPosition(FullAddress, UserName, Password, presetName, presetToken, true);
        }

        public PTZStatus PtzStatus
        {
            get
            {
                return capabilities.Firmware >= firmwareVersionRequiredForPTZ
                         ? vapixClient.PtzGetStatus(FullAddress, UserName, Password)
                         : null;
            }
        }

        public void PtzStop(bool bSpeed, bool bZoom)
        {
            if (capabilities.Firmware >= firmwareVersionRequiredForPTZ)
                vapixClient.PtzStop(FullAddress, UserName, Password, bSpeed, bZoom);
        }

        public bool PtzSupported
        {
            get
            {
                // When the firmware is unknown, the stored SupportedPTZ value is returned
                // unchanged. Otherwise both the firmware gate and the client's own PTZ flag must
                // hold. For example, firmware 5.10 yields false even if the client reports PTZ,
                // because minor 10 is below 20.
                if (!capabilities.FirmwareAvailable)
                    return SupportedPTZ;
                return capabilities.Firmware >= firmwareVersionRequiredForPTZ
                         && vapixClient.PtzSupported;
            }
        }
    }
}

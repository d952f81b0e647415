/*
 * Data contracts describing a remote desktop: its monitors, cameras, host, IP, WCF port, version,
 * supported capture modes, virtual screen and bit depth. Only the private DataMember fields are
 * serialized, and the public properties wrap them without checks. Since DataMember names default
 * to the field names, renaming a field changes the wire format.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM.HMI
{
    [DataContract]
    public class MonitorInfo
    {
        [DataMember]
        private Rectangle dimensions;

        [DataMember]
        private int index;

        public MonitorInfo() { }

        /// <summary>
        /// Index identifies the monitor, and x, y, width and height form its Rectangle, for example
        /// (1920, 0, 1920, 1080) for a screen to the right of one 1920 pixels wide.
        /// </summary>
        public MonitorInfo(int index, int x, int y, int width, int height)
	 {
            this.index = index;
            dimensions = new Rectangle(x, y, width, height);
        }
        public Rectangle Dimensions
        {
            get { return dimensions; }
            set { dimensions = value; }
        }
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
    }

     /// <summary>
    /// Connection info container
    /// </summary>
    [DataContract]
    public class DesktopInfo
    {
        [DataMember]
        private List<HMICameraInfo> cameras;

        [DataMember]
        private List<MonitorInfo> monitors;

        [DataMember]
        private string hostname;

        [DataMember]
        private int wcfPort;

        [DataMember]
        private string ipaddress;

        [DataMember]
        private System.Version version;

        /// <summary>
        /// Holds HMICaptureMode as an int, which SupportedModes casts in each direction.
        /// </summary>
        [DataMember]
        private int serializedSupportedModes;

        [DataMember]
        private Rectangle virtualScreen;
        public Rectangle VirtualScreen
        {
            get { return virtualScreen; }
            set { virtualScreen = value; }
        }

        [DataMember]
        private int bitDepth;
        public int BitDepth
        {
            get { return bitDepth; }
            set { bitDepth = value; }
        }

        /// <summary>
        /// Leaves every field at its default, so Cameras and Monitors are null until assigned.
        /// </summary>
        public DesktopInfo()
        {
        }

        /// <summary>
        /// Cameras
        /// </summary>
        public List<HMICameraInfo> Cameras
        {
            get { return cameras; }
            set { cameras = value; }
        }

        /// <summary>
        /// Monitors
        /// </summary>
        public List<MonitorInfo> Monitors
        {
            get { return monitors; }
            set { monitors = value; }
        }

        /// <summary>
        /// Backed by the hostname field.
        /// </summary>
        public string SourceHost
        {
            get { return hostname; }
            set { hostname = value; }
        }
        public int WCFPort
        {
            get { return wcfPort; }
            set { wcfPort = value; }
        }

        public string SourceIP
        {
            get { return ipaddress; }
            set { ipaddress = value; }
        }

        public System.Version Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Any int round-trips through the cast, even one that no HMICaptureMode member names.
        /// </summary>
        public HMICaptureMode SupportedModes
        {
            get { return (HMICaptureMode) serializedSupportedModes; }
            set { serializedSupportedModes = (int)value; }
        }
    }
}

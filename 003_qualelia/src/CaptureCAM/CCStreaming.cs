/*
 * Holds the data contracts and helpers for camera streaming. These cover replies about recorded
 * and live streaming, per-stream format data, color mappings, live session request parameters and
 * user right flags. Live sessions are ordered by LiveStreamAscendingPriorityComparer.
 * CCLiveStreamData sorts formats and scores how well each one fits a requested resolution, so a
 * best match can be picked. Stream identifiers join a camera id and a stream number with a tab,
 * and ParseStreamId splits them back. RightId defines permission bit flags and sorts a single
 * right into the group it belongs to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Remoting;
using System.ServiceModel;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
    /// <summary>
    /// Reply describing streaming for a camera: status, ports, multicast settings and the live
    /// formats offered. IsLicensedForLiveStream is nullable, so an unset value is distinct from
    /// false.
    /// </summary>
    [DataContract]
    public class CCStreamingInfo
    {
        [DataMember]
        public CameraStatus Status;
        [DataMember]
        public String ErrorMessage;
        [DataMember]
        public int StreamPortNr;
        [DataMember]
        public int LiveStreamPortNr;
        [DataMember]
        public bool LiveMulticast;
        [DataMember]
        public string MulticastAddress;
        [DataMember]
        public int MulticastPortNr;
        [DataMember]
        public bool LiveIPv6;
        [DataMember]
        public int ServerVersion;
        [DataMember]
        public bool? IsLicensedForLiveStream;
        [DataMember]
        public int VideoFormatCount;
        [DataMember]
        public CCLiveStreamData[] LiveStreams;
        public CCStreamingInfo() {}
        /// <summary>
        /// Sets only ErrorMessage; every other member keeps its type default, such as port 0 and a
        /// null LiveStreams array.
        /// </summary>
        public CCStreamingInfo(String error)
            : this()
        {
            ErrorMessage = error;
        }
    }

    [DataContract]
    public class CCLiveStreamInfo
    {
        [DataMember]
        public int SessionId;
        [DataMember]
        public CameraStatus Status;
        [DataMember]
        public string ErrorMessage;
        [DataMember]
        public int ErrorCode;
        [DataMember]
        public bool MainstreamAccessDenied;

        public int Priority; // not serialized. Server set this property to detect incoming priority changes

        /// <summary>
        /// Each shorter constructor delegates to the next, so every path ends in the three-argument
        /// one. The defaults are a null error, code 0 and mainstream access not denied; SessionId
        /// and Priority stay 0.
        /// </summary>
        public CCLiveStreamInfo()
            : this((string)null)
        { }
        public CCLiveStreamInfo(string error)
            : this(error, 0)
        { }
        public CCLiveStreamInfo(string error, int errorCode)
            : this(error, errorCode, false)
        { }
        public CCLiveStreamInfo(string error, int errorCode, bool mainstreamAccessDenied)
        {
            ErrorMessage = error;
            ErrorCode = errorCode;
            MainstreamAccessDenied = mainstreamAccessDenied;
        }
    }

    /// <summary>
    /// Puts non-null entries first, then orders by ascending Priority, and within one priority by
    /// descending SessionId. For example, sessions (Priority 1, Id 5), (1, 9) and (0, 3) sort as
    /// (0, 3), (1, 9), (1, 5).
    /// </summary>
    public class LiveStreamAscendingPriorityComparer : IComparer<CCLiveStreamInfo>
    {
        public int Compare(CCLiveStreamInfo x, CCLiveStreamInfo y)
        {
            if (x == null && y == null)
                return 0;
            if (x != null && y == null)
                return -1;
            if (x == null && y != null)
                return 1;

            if (x.Priority < y.Priority)
                return -1;
            else if (x.Priority > y.Priority)
                return 1;
            else
            {
                // we prefer newer sessions, hence they should be put to head => compare descending
                if (x.SessionId > y.SessionId)
                    return -1;
                else if (x.SessionId < y.SessionId)
                    return 1;
                else
                    return 0;
            }
        }
    }

    /// <summary>
    /// Describes one live stream format. Instances sort ascending by Width, then Height, then
    /// FrameDuration, then Id, and any instance sorts after null.
    /// </summary>
    [DataContract]
    public class CCLiveStreamData : IComparable<CCLiveStreamData>
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int Width { get; set; }

        [DataMember]
        public int Height { get; set; }

        [DataMember]
        public long FrameDuration { get; set; }

        public CCLiveStreamData()
        { }

        /// <summary>
        /// Copies size and frame duration from the VideoFormat and attaches the given id; a null
        /// format throws NullReferenceException.
        /// </summary>
        public CCLiveStreamData(int id, VideoFormat format)
        {
            Id = id;
            Width = format.Width;
            Height = format.Height;
            FrameDuration = format.FrameDuration;
        }

        public int CompareTo(CCLiveStreamData other)
        {
            if (other == null)
                return 1;
            int comp = Width.CompareTo(other.Width);
            if (comp != 0)
                return comp;
            comp = Height.CompareTo(other.Height);
            if (comp != 0)
                return comp;
            comp = FrameDuration.CompareTo(other.FrameDuration);
            if (comp != 0)
                return comp;
            return Id.CompareTo(other.Id);
        }

        /// <summary>
        /// True when this stream is at least as large as the request in both dimensions. A zero or
        /// negative requested size never fits.
        /// </summary>
        public bool FitResolution(int width, int height)
        {
            if (width <= 0 || height <= 0)
                return false;
            return Width >= width && Height >= height;
        }

        /// <summary>
        /// Lower is better. A score of 0 means the stream covers the request, and UInt32.MaxValue
        /// marks an invalid request. Real scores are capped one below that, so the two stay
        /// distinct.
        /// </summary>
        public uint ScoreResolutionFit(int width, int height)
        {
            if (width <= 0 || height <= 0)
                return UInt32.MaxValue;
            if (FitResolution(width, height))
                return 0;

            // Otherwise the score is the ratio of the larger to the smaller size gap, times the
            // area covered by only one rectangle. For a 1920x1080 request against a 1280x720
            // stream: x=640, y=360, diff≈1.778, inner=921600,
            // outer=2073600+921600-1843200=1152000, score≈2048000.
            int x = Math.Abs(width - Width);
            int y = Math.Abs(height - Height);

            double diff;
            // When one gap is 0 the ratio has no divisor, so the other gap is divided by 0.000001
            // instead. With equal widths and a height gap of 360, diff is 360000000. Both gaps
            // cannot be 0 here, because an exact match already returned 0.
            if (y > 0 && x > 0)
                diff = (double)Math.Max(y, x) / Math.Min(y, x);
            else
                diff = Math.Max(y, x) / 0.000001;

            // Treats both rectangles as anchored at the same corner. Inner is their overlap, and
            // outer is the sum of both areas minus twice the overlap.
            int inner = Math.Min(width, Width) * Math.Min(Height, height);
            int outer = width * height + Width * Height - 2 * inner;

            // Adding 0.5 makes the cast round to nearest instead of truncating.
            double score = diff * outer + 0.5;
            return score >= UInt32.MaxValue ? UInt32.MaxValue - 1 : (uint)score;
        }

        /// <summary>
        /// Stream numbers of 0 or below yield the bare camera id. A positive number is appended
        /// after a tab, so camera "cam1" with stream 2 gives "cam1\t2".
        /// </summary>
        public static string CreateStreamId(string cameraId, int streamId)
        {
            if (streamId > 0)
                return cameraId + "\t" + streamId.ToString();
            else
                return cameraId;
        }

        /// <summary>
        /// Reverses CreateStreamId: the text before the first tab becomes cameraId, and the text
        /// after it becomes streamId. streamId falls back to 0 when that part is missing or not an
        /// integer, and text after a second tab is ignored. Null or empty input returns false, with
        /// cameraId set to the input.
        /// </summary>
        public static bool ParseStreamId(string id, out string cameraId, out int streamId)
        {
            cameraId = id;
            streamId = 0;

            if (string.IsNullOrEmpty(id))
                return false;

            string[] split = id.Split('\t');
            cameraId = split[0];
            if (split.Length > 1 && !int.TryParse(split[1], out streamId))
                streamId = 0;

            return true;
        }
    }


    /// <summary>
    /// Ordered by ascending ValidationTime. Unlike CCLiveStreamData, CompareTo places null after
    /// every instance.
    /// </summary>
    [DataContract]
    public class ColorMappings : IComparable<ColorMappings>
    {
        [DataMember]
        public long ValidationTime { get; set; }

        [DataMember]
        public List<ColorMap> Mappings { get; set; }

        [DataMember]
        public string Colors { get; set; }

        [DataMember]
        public string Keys { get; set; }

        public int CompareTo(ColorMappings other)
        {
            if (other == null)
                return -1;
            return ValidationTime.CompareTo(other.ValidationTime);
        }

        /// <summary>
        /// Compares only Colors and Keys, ignoring case; Mappings and ValidationTime play no part.
        /// Two null values count as equal.
        /// </summary>
        public bool IsSame(ColorMappings other)
        {
            if (other == null)
                return false;
            if (!String.Equals(Colors, other.Colors, StringComparison.OrdinalIgnoreCase))
                return false;
            if (!String.Equals(Keys, other.Keys, StringComparison.OrdinalIgnoreCase))
                return false;

            return true;
        }
    }

    [DataContract]
    public class ColorMap : IComparable<ColorMap>
    {
        [DataMember]
        public double Key { get; set; }

        [DataMember]
        public int ColorCodeRgb { get; set; }

        /// <summary>
        /// Orders maps by ascending Key and places null after every instance, like ColorMappings.
        /// </summary>
        public int CompareTo(ColorMap other)
        {
            if (other == null)
                return -1;
            return Key.CompareTo(other.Key);
        }
    }

    [DataContract]
    public class StreamInfoParams
    {
        [DataMember]
        public string CameraId;
        [DataMember]
        public DateTime? Start;
        public StreamInfoParams(string cameraId, DateTime? start)
        {
            CameraId = cameraId;
            Start = start;
        }
    }

    /// <summary>
    /// The parameterless constructor leaves every member at its default, so LoginData and
    /// SecondaryLoginData are null until set.
    /// </summary>
    [DataContract]
    public class CCLiveStreamSessionParams
    {
        [DataMember]
        public string CameraId;
        [DataMember]
        public int DestPortNr;
        [DataMember]
        public StreamMode Mode;
        [DataMember]
        public bool KeyFrameOnly;

        // needed to add together to support migration to 6.40!
        [DataMember]
        public LoginData LoginData;

        [DataMember]
        public LoginData SecondaryLoginData;
        [DataMember]
        public bool SupportPrivacyMask;

        public CCLiveStreamSessionParams()
        {
        }
    }

    /// <summary>
    /// Permission bits combined with bitwise OR into one uint. View rights sit in the low byte
    /// covered by ViewRightsMask, and the Do rights start at 0x10000.
    /// </summary>
    public static class RightId
    {
        public const uint ViewNormal_deprecated = 0x01;
        public const uint ViewProtected = 0x02;
        public const uint ViewLocked = 0x04;
        public const uint ViewLive = 0x08;
        public const uint ViewRecorded = 0x10;
        public const uint MainstreamAccess = 0x20;

        public const uint DoExport = 0x10000;
        public const uint DoProtect = 0x20000;
        public const uint DoLock = 0x40000;
        public const uint DoPTZControl = 0x100000;

        public const uint SecurityAdmin = 0x1000000;
        public const uint CanCamConfig = 0x2000000;     // whether the user can change recording settings, etc.
        public const uint LivePrioritiesConfig = 0x4000000; // whether the user can change livestream priorities
        public const uint CanChangePassword = 0x8000000; // whether the user can change his own password
        public const uint DoPanic = 0x80000;            // whether a user could mute recordings

        /// <summary>
        /// Combines six flags: 0x02|0x08|0x10|0x20|0x10000|0x8000000 = 0x801003A.
        /// </summary>
        public const uint DefaultRights = ViewProtected | ViewLive | ViewRecorded | MainstreamAccess | DoExport | CanChangePassword;
        public const uint AdminRights = 0x0f1f003e;
        public const uint AllRights = 0x0f1f003e;

        public const uint ViewRightsMask = 0xff;
        public const uint ActionRightsMask = 0x00f70000; // all actions and rights where the application can define the rightslevel (single camera or all cameras)
        public const uint AllCameraPermissionMask = 0xff080000; 
        public const uint ConfigurationPermissionMask = 0x07000000; 

        // calculate the RightKind to determine which combobox the rightids are displayed on
        public static RightKind GetRightKind(uint right)
        {
            // Tests the masks in this order, and the first mask that contains every set bit wins,
            // so a value mixing groups gets None. DoPanic (0x80000) and SecurityAdmin (0x1000000)
            // give ApplyAllCameras, ViewLive (0x08) gives ViewRights, and DoExport (0x10000) gives
            // ActionRights. ViewLive|DoExport gives None, while 0 passes the first test and gives
            // ApplyAllCameras.
            if ((right & AllCameraPermissionMask) == right)
                return RightKind.ApplyAllCameras;
            if ((right & ViewRightsMask) == right)
                return RightKind.ViewRights;
            if ((right & ActionRightsMask) == right)
                return RightKind.ActionRights;
            return RightKind.None;
        }
    }
}

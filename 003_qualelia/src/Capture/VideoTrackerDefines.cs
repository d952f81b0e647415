/*
 * Protocol constants for the video tracker link: field lengths, discovery and default ports,
 * message IDs, camera status bit masks and result codes.
 */
namespace qualelia.Capture
{
    public static class VideoTrackerDefines
    {
        public const int MAX_CAMERA_NAME = 64;
        public const int MAX_CAMERA_ID = 16;
        public const int MAX_NR_V3_CAMERAS = 16;
        public const int MAX_NR_V4_CAMERAS = 64;
        public const int SEQUENCE_NAME_LENGTH = 256;
        public const int LOGIN_NAME_LENGTH = 32;
        public const int PASSWORD_LENGTH = 32;

        /// <summary>
        /// Discovery uses this multicast group together with the port and GUID below.
        /// </summary>
        public const string VT_DISCOVERY_IP = "238.23.7.78";
        public const int VT_DISCOVERY_PORT = 2378;
        public const string VT_DISCOVERY_GUID = "{D5EDD44D-2AC9-401b-9224-C295ECC6D517}";
        public const int VT_DEFAULT_CONTROL_PORT = 9120;
        public const int VT_DEFAULT_DATA_PORT = 9121;

        public const int VT_INFO_REQUEST_MSG_ID = 1;
        public const int VT_INFO_RESPONSE_MSG_ID = 2;
        /// <summary>
        /// Shares value 2 with VT_INFO_RESPONSE_MSG_ID, so the ID alone does not tell these replies
        /// apart.
        /// </summary>
        public const int VT_DISCOVERY_RESPONSE_MSG_ID = 2;
        public const int VT_STARTSTOP_MSG_ID = 3;
        /// <summary>
        /// Evaluates to 1003.
        /// </summary>
        public const int VT_STARTSTOP_RESPONSE_MSG_ID = 3 + 1000;
        public const int VT_PROTECT_MSG_ID = 4;
        public const int VT_PROTECT_RESPONSE_MSG_ID = 5;
        public const int VT_WATCHDOG_MSG_ID = 6;
        public const int VT_CHANGE_RECORD_STATE_MSG_ID = 7;
        public const int VT_PTZ_ABSOLUTE_MOVE_MSG_ID = 8;
        public const int VT_PTZ_GOTO_PRESET_MSG_ID = 9;
        public const int VT_EVENT_MSG_ID = 10;

        /// <summary>
        /// The low two bits hold one CAM_STATE_* value, and bits 16 to 18 are independent flags;
        /// for example, 0x30001 masks to state 1, video OK, with PTZ available and allowed.
        /// </summary>
        public const int MASK_CAM_STATE = 3;
        public const int MASK_PTZ_AVAILABLE = 1 << 16;
        public const int MASK_PTZ_ALLOWED = 1 << 17;
        public const int MASK_DISPLAY_ONLY = 1 << 18;

        public const int CAM_STATE_UNAVAILABLE = 0;
        public const int CAM_STATE_VIDEO_OK = 1;
        public const int CAM_STATE_NO_VIDEO = 2;
        public const int CAM_STATE_ERROR = 3;

        /// <summary>
        /// Zero means success and failures are negative.
        /// </summary>
        public const int VT_STARTSTOP_OK = 0;
        public const int VT_STARTSTOP_ERROR_DATA_CONNECT_FAILED = -1;
        public const int VT_STARTSTOP_ERROR_NO_LICENSE = -2;

        public const int VT_EVENT_CAMERAS_CHANGED = 1;
    }
}

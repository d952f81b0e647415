namespace qualelia.CaptureCAM
{
    /// <summary>
    /// User rights as stored in the users file; the values are those of <see cref="RightId"/>, since
    /// rights travel as uint.
    /// </summary>
    [System.Flags]
    public enum RIGHTS : uint
    {
        NONE = 0,
        LIVE_VIEW_NORMAL = RightId.ViewNormal_deprecated,
        LIVE_VIEW = RightId.ViewLive,
        DEEPDIVE = RightId.ViewRecorded,
        ADMIN = RightId.SecurityAdmin,
        DEFAULT = RightId.DefaultRights,
        ALL_CAMERA_ON_OFF = RightId.AllCameraPermissionMask,
        // an all-camera bit that no RightId uses
        CAN_OPEN_TREND_VIEW = 0x10000000,
        ALL = RightId.AllRights | CAN_OPEN_TREND_VIEW,
    }

    public enum UserType
    {
        User = 0,
        UserGroup = 1,
    }

    public enum TwoUserRule
    {
        None = 0,
    }
}

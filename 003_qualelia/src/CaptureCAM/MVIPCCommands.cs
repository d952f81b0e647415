/*
 * Enums for diagnose request types, access log output format, and which application a login
 * targets.
 */
using System.ServiceModel;

namespace qualelia.CaptureCAM
{
    /// <summary>
    /// Values come from declaration order starting at 0, so inserting or removing a member shifts
    /// every later code.
    /// </summary>
    public enum CCDiagnoseType
    {
        CameraStatistics,
        CameraStatisticsHistory,
        CameraResetStatistics,
        GigECameraInfo,
        SNMPGetDiag,
        SNMPGetObjectInfo,
        SNMPResetServerDiag,
        SNMPGenerateMibFiles,
        SNMPGetCurrentConfig,
        GetServerCapabilities,
        GetNdisAdapters,
        TimeSync,
        ActivateGracePeriod,
        CacheClientName,
        ReinitializeStorage,
        GetNvDevices,
        CreateSupportFile,
        GetDefaultDisplaySettings,
        IsRemoteConfigDisabled,
        AccessLog,
        RTSPGetDiag,
        ExportConfiguration,
        ContainsFormatChange,
        GetUsbDevices,
    }

    public enum AccessLogFormat
    {
        Default,
        CSV
    }

    public enum ApplicationToLogIn
    {
        Undefined,
        qualeliaCapture,
        ScreenCam
    }
}

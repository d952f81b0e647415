using System;
using System.Collections.Generic;

namespace qualelia.CaptureCAM
{
  #region qualelia qualeliaCaptureMIB
  /// <summary>
  /// Object references to identify object categories for our qualelia qualeliaCapture MIB.
  /// </summary>
  public static class SnmpCaptureObjectCategories
  {
    /// <summary>
    /// Global status.
    /// </summary>
    public const uint Status = 1;

    /// <summary>
    /// Current license usage.
    /// </summary>
    public const uint License = 2;

    /// <summary>
    /// List of cameras streaming by qualeliaCapture.
    /// </summary>
    public const uint CamerasTable = 3;

    /// <summary>
    /// List of connections (live and/or replay).
    /// </summary>
    public const uint Connections = 4;

    /// <summary>
    /// Share name for the <see cref="Status"/> category.
    /// </summary>
    public const string StatusName = "captureStatus";

    /// <summary>
    /// Share name for the <see cref="License"/> category.
    /// </summary>
    public const string LicenseName = "captureLicense";

    /// <summary>
    /// Share name for the <see cref="CamerasTable"/> category.
    /// </summary>
    public const string CamerasTableName = "captureCamerasTable";

    /// <summary>
    /// Share name for the <see cref="Connections"/> category.
    /// </summary>
    public const string ConnectionsName = "captureConnections";

    /// <summary>
    /// Description about the <see cref="Status"/> category.
    /// </summary>
    public const string StatusDescription = "Information about the status.";

    /// <summary>
    /// Description about the <see cref="License"/> category.
    /// </summary>
    public const string LicenseDescription = "Information about the license.";

    /// <summary>
    /// Description about the <see cref="CamerasTable"/> category.
    /// </summary>
    public const string CamerasTableDescription = "Information about the cameras table.";

    /// <summary>
    /// Description about the <see cref="Connections"/> category.
    /// </summary>
    public const string ConnectionsDescription = "Information about the connections.";
  }

  /// <summary>
  /// Object references to identify the type of the objects contained within by the <see cref="SnmpCaptureObjectCategories.Status"/> category.
  /// </summary>
  public static class SnmpStatusObjectType
  {
    /// <summary>
    /// Is recording.
    /// </summary>
    public const uint IsRecording = 1;

    /// <summary>
    /// Panic mode.
    /// </summary>
    public const uint PanicMode = 2;

    /// <summary>
    /// Share name for the <see cref="IsRecording"/> category.
    /// </summary>
    public const string IsRecordingName = "captureIsRecording";

    /// <summary>
    /// Share name for the <see cref="PanicMode"/> category.
    /// </summary>
    public const string PanicModeName = "capturePanicMode";

    /// <summary>
    /// Description about the <see cref="IsRecording"/> category.
    /// </summary>
    public const string IsRecordingDescription = "This will be true in case qualeliaCapture is recording.";

    /// <summary>
    /// Description about the <see cref="PanicMode"/> category.
    /// </summary>
    public const string PanicModeDescription = "This will be true in case qualeliaCapture is in panic mode.";
  }

  /// <summary>
  /// Object references to identify the type of the objects contained within by the <see cref="SnmpCaptureObjectCategories.License"/> category.
  /// </summary>
  public static class SnmpLicenseObjectType
  {
    /// <summary>
    /// Licensed framerate.
    /// </summary>
    public const uint LicensedFramerate = 1;

    /// <summary>
    /// Current framerate.
    /// </summary>
    public const uint CurrentFramerate = 2;

    /// <summary>
    /// Licensed live streams.
    /// </summary>
    public const uint LicensedLiveStreams = 3;

    /// <summary>
    /// Current live streams.
    /// </summary>
    public const uint CurrentLiveStreams = 4;

    /// <summary>
    /// Licensed recording cameras.
    /// </summary>
    public const uint LicensedRecordingCameras = 5;

    /// <summary>
    /// Current recording cameras.
    /// </summary>
    public const uint CurrentRecordingCameras = 6;

    /// <summary>
    /// Licensed virtual cameras.
    /// </summary>
    public const uint LicensedVirtualCameras = 7;

    /// <summary>
    /// Current virtual cameras.
    /// </summary>
    public const uint CurrentVirtualCameras = 8;

    /// <summary>
    /// Licensed display-only cameras.
    /// </summary>
    public const uint LicensedDisplayOnlyCameras = 9;

    /// <summary>
    /// Current display-only cameras.
    /// </summary>
    public const uint CurrentDisplayOnlyCameras = 10;

    /// <summary>
    /// Licensed qualeliaPDA connections.
    /// </summary>
    public const uint LicensedQualeliaPDAConnections = 11;

    /// <summary>
    /// Current qualeliaPDA connections.
    /// </summary>
    public const uint CurrentQualeliaPDAConnections = 12;

    /// <summary>
    /// Licensed GigE cameras
    /// </summary>
    public const uint GigELicense = 13;

    /// <summary>
    /// Current GigE cameras
    /// </summary>
    public const uint UsedGigELicense = 14;

    /// <summary>
    /// Licensed RTSP server
    /// </summary>
    public const uint RTSPLicense = 15;

    /// <summary>
    /// Licensed thermal cameras
    /// </summary>
    public const uint ThermalLicense = 16;

    /// <summary>
    /// Current thermal cameras
    /// </summary>
    public const uint UsedThermalLicense = 17;

    /// <summary>
    /// Share name for the <see cref="LicensedFramerate"/> category.
    /// </summary>
    public const string LicensedFramerateName = "captureLicensedFramerate";

    /// <summary>
    /// Share name for the <see cref="CurrentFramerate"/> category.
    /// </summary>
    public const string CurrentFramerateName = "captureCurrentFramerate";

    /// <summary>
    /// Share name for the <see cref="LicensedLiveStreams"/> category.
    /// </summary>
    public const string LicensedLiveStreamsName = "captureLicensedLiveStreams";

    /// <summary>
    /// Share name for the <see cref="CurrentLiveStreams"/> category.
    /// </summary>
    public const string CurrentLiveStreamsName = "captureCurrentLiveStreams";

    /// <summary>
    /// Share name for the <see cref="LicensedRecordingCameras"/> category.
    /// </summary>
    public const string LicensedRecordingCamerasName = "captureLicensedRecordingCameras";

    /// <summary>
    /// Share name for the <see cref="CurrentRecordingCameras"/> category.
    /// </summary>
    public const string CurrentRecordingCamerasName = "captureCurrentRecordingCameras";

    /// <summary>
    /// Share name for the <see cref="LicensedVirtualCameras"/> category.
    /// </summary>
    public const string LicensedVirtualCamerasName = "captureLicensedVirtualCameras";

    /// <summary>
    /// Share name for the <see cref="CurrentVirtualCameras"/> category.
    /// </summary>
    public const string CurrentVirtualCamerasName = "captureCurrentVirtualCameras";

    /// <summary>
    /// Share name for the <see cref="LicensedDisplayOnlyCameras"/> category.
    /// </summary>
    public const string LicensedDisplayOnlyCamerasName = "captureLicensedDisplay-onlyCameras";

    /// <summary>
    /// Share name for the <see cref="CurrentDisplayOnlyCameras"/> category.
    /// </summary>
    public const string CurrentDisplayOnlyCamerasName = "captureCurrentDisplay-onlyCameras";

    /// <summary>
    /// Share name for the <see cref="LicensedQualeliaPDAConnections"/> category.
    /// </summary>
    public const string LicensedQualeliaPDAConnectionsName = "captureLicensedQualeliaPDAConnections";

    /// <summary>
    /// Share name for the <see cref="CurrentQualeliaPDAConnections"/> category.
    /// </summary>
    public const string CurrentQualeliaPDAConnectionsName = "captureCurrentQualeliaPDAConnections";

    /// <summary>
    /// Share name for the <see cref="GigELicense"/> category.
    /// </summary>
    public const string GigELicenseName = "captureGigELicense";

    /// <summary>
    /// Share name for the <see cref="UsedGigELicense"/> category.
    /// </summary>
    public const string UsedGigELicenseName = "captureUsedGigELicense";

    /// <summary>
    /// Share name for the <see cref="RTSPLicense"/> category.
    /// </summary>
    public const string RTSPLicenseName = "captureRTSPServer";

    /// <summary>
    /// Share name for the <see cref="ThermalLicense"/> category.
    /// </summary>
    public const string ThermalLicenseName = "captureThermalLicense";

    /// <summary>
    /// Share name for the <see cref="UsedThermalLicense"/> category.
    /// </summary>
    public const string UsedThermalLicenseName = "captureUsedThermalLicense";

    /// <summary>
    /// Description about the <see cref="LicensedFramerate"/> category.
    /// </summary>
    public const string LicensedFramerateDescription = "The licensed framerate in fps.";

    /// <summary>
    /// Description about the <see cref="CurrentFramerate"/> category.
    /// </summary>
    public const string CurrentFramerateDescription = "The currently used framerate in fps.";

    /// <summary>
    /// Description about the <see cref="LicensedLiveStreams"/> category.
    /// </summary>
    public const string LicensedLiveStreamsDescription = "The number of licensed live streams.";

    /// <summary>
    /// Description about the <see cref="CurrentLiveStreams"/> category.
    /// </summary>
    public const string CurrentLiveStreamsDescription = "The number of currently used live streams.";

    /// <summary>
    /// Description about the <see cref="LicensedRecordingCameras"/> category.
    /// </summary>
    public const string LicensedRecordingCamerasDescription = "The number of licensed recording cameras.";

    /// <summary>
    /// Description about the <see cref="CurrentRecordingCameras"/> category.
    /// </summary>
    public const string CurrentRecordingCamerasDescription = "The number of currently used recording cameras.";

    /// <summary>
    /// Description about the <see cref="LicensedVirtualCameras"/> category.
    /// </summary>
    public const string LicensedVirtualCamerasDescription = "The number of licensed virtual cameras.";

    /// <summary>
    /// Description about the <see cref="CurrentVirtualCameras"/> category.
    /// </summary>
    public const string CurrentVirtualCamerasDescription = "The number of currently used virtual cameras.";

    /// <summary>
    /// Description about the <see cref="LicensedDisplayOnlyCameras"/> category.
    /// </summary>
    public const string LicensedDisplayOnlyCamerasDescription = "The number of licensed display-only cameras.";

    /// <summary>
    /// Description about the <see cref="CurrentDisplayOnlyCameras"/> category.
    /// </summary>
    public const string CurrentDisplayOnlyCamerasDescription = "The number of currently used display-only cameras.";

    /// <summary>
    /// Description about the <see cref="LicensedQualeliaPDAConnections"/> category.
    /// </summary>
    public const string LicensedQualeliaPDAConnectionsDescription = "The number of licensed qualeliaPDA connections.";

    /// <summary>
    /// Description about the <see cref="CurrentQualeliaPDAConnections"/> category.
    /// </summary>
    public const string CurrentQualeliaPDAConnectionsDescription = "The number of currently used qualeliaPDA connections.";

    /// <summary>
    /// Description about the <see cref="GigELicense"/> category.
    /// </summary>
    public const string GigELicenseDescription = "The number of licensed GigE cameras.";

    /// <summary>
    /// Description about the <see cref="UsedGigELicense"/> category.
    /// </summary>
    public const string UsedGigELicenseDescription = "The number of currently used GigE cameras.";

    /// <summary>
    /// Description about the <see cref="RTSPLicense"/> category.
    /// </summary>
    public const string RTSPLicenseDescription = "This will be true in case qualeliaCapture has an RTSP server license.";

    /// <summary>
    /// Description about the <see cref="ThermalLicense"/> category.
    /// </summary>
    public const string ThermalLicenseDescription = "The number of licensed thermal cameras.";

    /// <summary>
    /// Description about the <see cref="UsedThermalLicense"/> category.
    /// </summary>
    public const string UsedThermalLicenseDescription = "The number of currently used thermal cameras.";
  }

  /// <summary>
  /// Object references to identify the type of the objects contained within by the <see cref="SnmpCaptureObjectCategories.CamerasTable"/> category.
  /// </summary>
  /// <remarks>Differences to official qualelia qualeliaCapture MIB: TimestampOfOldestVideo renamed to TimestampOfOldestVideoName; TimestampOfNewestVideo renamed to TimestampOfNewestVideoName; AverageCurrentBitrate renamed to AverageBitrateName</remarks>
  public static class SnmpCamerasObjectType
  {
    /// <summary>
    /// Camera name.
    /// </summary>
    public const uint Name = 1;

    /// <summary>
    /// Camera status.
    /// </summary>
    public const uint Status = 2;

    /// <summary>
    /// Timestamp of oldest video.
    /// </summary>
    public const uint TimestampOfOldestVideo = 3;

    /// <summary>
    /// Timestamp of newest video.
    /// </summary>
    public const uint TimestampOfNewestVideo = 4;

    /// <summary>
    /// Total recorded video.
    /// </summary>
    public const uint TotalRecordedVideo = 5;

    /// <summary>
    /// Image width.
    /// </summary>
    public const uint Width = 6;

    /// <summary>
    /// Image height.
    /// </summary>
    public const uint Height = 7;

    /// <summary>
    /// Current framerate.
    /// </summary>
    public const uint CurrentFramerate = 8;

    /// <summary>
    /// Minimum framerate.
    /// </summary>
    public const uint MinimumFramerate = 9;

    /// <summary>
    /// Maximum framerate.
    /// </summary>
    public const uint MaximumFramerate = 10;

    /// <summary>
    /// Average framerate.
    /// </summary>
    public const uint AverageFramerate = 11;

    /// <summary>
    /// Current bitrate.
    /// </summary>
    public const uint CurrentBitrate = 12;

    /// <summary>
    /// Minimum bitrate.
    /// </summary>
    public const uint MinimumBitrate = 13;

    /// <summary>
    /// Maximum bitrate.
    /// </summary>
    public const uint MaximumBitrate = 14;

    /// <summary>
    /// Average bitrate.
    /// </summary>
    public const uint AverageBitrate = 15;

    /// <summary>
    /// Share name for the <see cref="Name"/> category.
    /// </summary>
    public const string NameName = "Name";

    /// <summary>
    /// Share name for the <see cref="Status"/> category.
    /// </summary>
    public const string StatusName = "Status";

    /// <summary>
    /// Share name for the <see cref="TimestampOfOldestVideo"/> category.
    /// </summary>
    public const string TimestampOfOldestVideoName = "TimestampOfOldestVideo";

    /// <summary>
    /// Share name for the <see cref="TimestampOfNewestVideo"/> category.
    /// </summary>
    public const string TimestampOfNewestVideoName = "TimestampOfNewestVideo";

    /// <summary>
    /// Share name for the <see cref="TotalRecordedVideo"/> category.
    /// </summary>
    public const string TotalRecordedVideoName = "TotalRecordedVideo";

    /// <summary>
    /// Share name for the <see cref="Width"/> category.
    /// </summary>
    public const string WidthName = "Width";

    /// <summary>
    /// Share name for the <see cref="Height"/> category.
    /// </summary>
    public const string HeightName = "Height";

    /// <summary>
    /// Share name for the <see cref="CurrentFramerate"/> category.
    /// </summary>
    public const string CurrentFramerateName = "CurrentFramerate";

    /// <summary>
    /// Share name for the <see cref="MinimumFramerate"/> category.
    /// </summary>
    public const string MinimumFramerateName = "MinimumFramerate";

    /// <summary>
    /// Share name for the <see cref="MaximumFramerate"/> category.
    /// </summary>
    public const string MaximumFramerateName = "MaximumFramerate";

    /// <summary>
    /// Share name for the <see cref="AverageFramerate"/> category.
    /// </summary>
    public const string AverageFramerateName = "AverageFramerate";

    /// <summary>
    /// Share name for the <see cref="CurrentBitrate"/> category.
    /// </summary>
    public const string CurrentBitrateName = "CurrentBitrate";

    /// <summary>
    /// Share name for the <see cref="MinimumBitrate"/> category.
    /// </summary>
    public const string MinimumBitrateName = "MinimumBitrate";

    /// <summary>
    /// Share name for the <see cref="MaximumBitrate"/> category.
    /// </summary>
    public const string MaximumBitrateName = "MaximumBitrate";

    /// <summary>
    /// Share name for the <see cref="AverageBitrate"/> category.
    /// </summary>
    public const string AverageBitrateName = "AverageBitrate";

    /// <summary>
    /// Description for the <see cref="Name"/> category.
    /// </summary>
    public const string NameDescription = "This column contains the camera names";

    /// <summary>
    /// Description for the <see cref="Status"/> category.
    /// </summary>
    public const string StatusDescription = "This column contains the camera states.";

    /// <summary>
    /// Description for the <see cref="TimestampOfOldestVideo"/> category.
    /// </summary>
    public const string TimestampOfOldestVideoDescription = "This column contains the timestamp of the oldest video recording for each camera.";

    /// <summary>
    /// Description for the <see cref="TimestampOfNewestVideo"/> category.
    /// </summary>
    public const string TimestampOfNewestVideoDescription = "This column contains the timestamp of the newest video recording for each camera.";

    /// <summary>
    /// Description for the <see cref="TotalRecordedVideo"/> category.
    /// </summary>
    public const string TotalRecordedVideoDescription = "This column contains the total length of video recordings for each camera in seconds";

    /// <summary>
    /// Description for the <see cref="Width"/> category.
    /// </summary>
    public const string WidthDescription = "This column contains the width of each camera set-up.";

    /// <summary>
    /// Description for the <see cref="Height"/> category.
    /// </summary>
    public const string HeightDescription = "This column contains the height of each camera set-up.";

    /// <summary>
    /// Description for the <see cref="CurrentFramerate"/> category.
    /// </summary>
    public const string CurrentFramerateDescription = "This column contains the current framerate of each camera in fps.";

    /// <summary>
    /// Description for the <see cref="MinimumFramerate"/> category.
    /// </summary>
    public const string MinimumFramerateDescription = "This column contains the lowest measured framerate of each camera in fps.";

    /// <summary>
    /// Description for the <see cref="MaximumFramerate"/> category.
    /// </summary>
    public const string MaximumFramerateDescription = "This column contains the highest measured framerate of each camera in fps.";

    /// <summary>
    /// Description for the <see cref="AverageFramerate"/> category.
    /// </summary>
    public const string AverageFramerateDescription = "This column contains the average framerate of each camera in fps.";

    /// <summary>
    /// Description for the <see cref="CurrentBitrate"/> category.
    /// </summary>
    public const string CurrentBitrateDescription = "This column contains the current bitrate of each camera in bps.";

    /// <summary>
    /// Description for the <see cref="MinimumBitrate"/> category.
    /// </summary>
    public const string MinimumBitrateDescription = "This column contains the lowest measured bitrate of each camera in bps.";

    /// <summary>
    /// Description for the <see cref="MaximumBitrate"/> category.
    /// </summary>
    public const string MaximumBitrateDescription = "This column contains the highest measured bitrate of each camera in bps.";

    /// <summary>
    /// Description for the <see cref="AverageBitrate"/> category.
    /// </summary>
    public const string AverageBitrateDescription = "This column contains the average bitrate of each camera in bps.";


    /// <summary>
    /// Prefix for the tabe
    /// </summary>
    public const string CamerasTablePrefix = "stCam";
  }

  /// <summary>
  /// Object references to identify the type of the objects contained within by the <see cref="SnmpCaptureObjectCategories.Connections"/> category.
  /// </summary>
  public static class SnmpConnectionsObjectType
  {
    /// <summary>
    /// Total number of connections.
    /// </summary>
    public const uint TotalConnections = 1;

    /// <summary>
    /// Total number of live connections.
    /// </summary>
    public const uint TotalLiveConnections = 2;

    /// <summary>
    /// Total number of replay connections.
    /// </summary>
    public const uint TotalReplayConnections = 3;

    /// <summary>
    /// Total number of qualeliaPDA connections.
    /// </summary>
    public const uint TotalQualeliaPDAConnections = 4;

    /// <summary>
    /// Total throughput.
    /// </summary>
    public const uint TotalThroughput = 5;

    /// <summary>
    /// Share name for the <see cref="TotalConnections"/> category.
    /// </summary>
    public const string TotalConnectionsName = "captureTotalConnections";

    /// <summary>
    /// Share name for the <see cref="TotalLiveConnections"/> category.
    /// </summary>
    public const string TotalLiveConnectionsName = "captureTotalLiveConnections";

    /// <summary>
    /// Share name for the <see cref="TotalReplayConnections"/> category.
    /// </summary>
    public const string TotalReplayConnectionsName = "captureTotalReplayConnections";

    /// <summary>
    /// Share name for the <see cref="TotalQualeliaPDAConnections"/> category.
    /// </summary>
    public const string TotalQualeliaPDAConnectionsName = "captureTotalQualeliaPDAConnections";

    /// <summary>
    /// Share name for the <see cref="TotalThroughput"/> category.
    /// </summary>
    public const string TotalThroughputName = "captureTotalThroughput";

    /// <summary>
    /// Description for the <see cref="TotalConnections"/> category.
    /// </summary>
    public const string TotalConnectionsDescription = "The total number of connections.";

    /// <summary>
    /// Description for the <see cref="TotalLiveConnections"/> category.
    /// </summary>
    public const string TotalLiveConnectionsDescription = "The total number of live connections.";

    /// <summary>
    /// Description for the <see cref="TotalReplayConnections"/> category.
    /// </summary>
    public const string TotalReplayConnectionsDescription = "The total number of replay connections.";

    /// <summary>
    /// Description for the <see cref="TotalQualeliaPDAConnections"/> category.
    /// </summary>
    public const string TotalQualeliaPDAConnectionsDescription = "The total number of qualeliaPDA connections.";

    /// <summary>
    /// Description for the <see cref="TotalThroughput"/> category.
    /// </summary>
    public const string TotalThroughputDescription = "The total throughput of all the connections in bps.";
  }
  #endregion

  #region dongle stuff
  /// <summary>
  /// Object references to identify the type of the objects contained within by the Dongle Plugin category.
  /// </summary>
  public static class SnmpDongleObjectType
  {
    /// <summary>
    /// Dongle is valid (has been found on the server and the password is correct).
    /// </summary>
    public const uint IsValid = 1;

    /// <summary>
    /// Dongle serial number (hex).
    /// </summary>
    public const uint Serial = 2;

    /// <summary>
    /// Dongle hardware id (hex).
    /// </summary>
    public const uint HwId = 3;

    /// <summary>
    /// Dongle type (BAS = BASic, PRO = PROfessional).
    /// </summary>
    public const uint DongleType = 4;

    /// <summary>
    /// Customer.
    /// </summary>
    public const uint Customer = 5;

    /// <summary>
    /// Time limit, empty if there is no valid time limit.
    /// </summary>
    public const uint TimeLimit = 6;

    /// <summary>
    /// Max demo time limit in qualeliaCapture service (start + 60 minutes).
    /// </summary>
    public const uint DemoTimeLimit = 7;

    /// <summary>
    /// Software build date.
    /// </summary>
    public const uint SoftwareBuildDate = 8;

    /// <summary>
    /// EUP date, empty if there is no valid EUP date.
    /// </summary>
    public const uint EUPDate = 9;

    /// <summary>
    /// EUP grace period, empty if there is no valid EUP date.
    /// </summary>
    public const uint EUPGracePeriod = 10;

    /// <summary>
    /// Is EUP grace period active.
    /// </summary>
    public const uint IsEUPGracePeriodActive = 11;
  }
  #endregion
}

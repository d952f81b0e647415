namespace qualelia.CaptureCAM
{
  using System;
  using System.Reflection;
  using System.Collections.Generic;
  using System.Threading;
  using System.Xml;
  using System.ServiceModel;
  using qualelia.Logging;
  using qualelia.Utility;
  
  [Obfuscation]
  public enum RTSPStatus
  {
    Disabled, //rtsp server is disabled
    Running,  //server is up and running, all cameras can be connected
    Stopped,  //server is off (still enabled)
    Error     //error in starting rtsp (most likely port in use)
  }

  /// <summary>
  /// All Camera states
  /// </summary>
  public enum CameraState
  {
    /// <summary>
    /// Members have no explicit values, so each state's number is its position in this list.
    /// Inserting or reordering a state changes the number of every later one. LastCameraState
    /// follows all real states.
    /// </summary>
    Disabled,
    CheckingConfig,
    ConfigError,
    StorageLoadingIndex,
    StorageCreatingVideo,
    StorageInitializeDB,
    StorageError,
    StorageInitialized,
    StartRecording,
    NoVideo,
    Recording,
    RecordingError,
    Stopped,
    NoLicense,
    RecordingDisabled,
    RecordingDisabledLiveAvailable,
    StorageCheckingFiles,
    LastCameraState
  }

  /// <summary>
  /// For disambiguation for Logging
  /// </summary>
  public enum CamviewMessage
  {
    AxisKeypadAccessViolation,
    CamCannotBeMaster
  }

  /// <summary>
  /// Mutually exclusive right kinds.
  /// </summary>
  public enum RightKind
  {
    /// <summary>
    /// No applicable right on the camera.
    /// </summary>
    None,

    /// <summary>
    /// The apply all filter to match all cameras.
    /// </summary>
    ApplyAllCameras,

    /// <summary>
    /// View rights.
    /// </summary>
    ViewRights,

    /// <summary>
    /// Action rights.
    /// </summary>
    ActionRights
  }

  /// <summary>
  /// Onvif profiles
  /// </summary>
  public enum OnvifProfile
  {
    /// <summary>
    /// The letters are used as they stand. The numeric values again follow declaration order.
    /// </summary>
    A,
    C,
    D,
    G,
    M,
    Streaming,
    T
  }

  /// <summary>
  /// Keep alive states of an RTSP connection
  /// </summary>
  public enum RtspKeepAliveState
  {
    /// <summary>
    /// Undefined comes first, so it is also the default value of an unset field of this type.
    /// </summary>
    Undefined,
    DoKeepAlive,
    SkipKeepAlive
  }

  /// <summary>
  /// Log interface for camera sources
  /// </summary>
  public interface ICamviewReporter
  {
    void ReportError(CamviewMessage kind, string message);
  }

  /// <summary>
  /// Configuration that can be saved to and loaded from XML
  /// </summary>
  public interface ICCConfiguration
  {
    /// <summary>
    /// The encryption flag on save and the decryption flag on load belong together. Content written
    /// with one setting must be read back with the matching setting.
    /// </summary>
    void SaveToXml(XmlWriter writer, bool useAesEncryption);
    void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption);
  }

  /// <summary>
  /// Configuration of an alternative live source
  /// </summary>
  public interface IAlternativeLiveSourceConfig : ICCConfiguration
  {
    /// <summary>
    /// Compares against a full CameraSourceConfig, so an alternative source can be checked for
    /// changes against the main configuration.
    /// </summary>
    bool IsSame(CameraSourceConfig newConfig);
    void SetAlternativeFlag();
    void RemoveAlternativeFlag();
    void EnableEditing();
  }

  /// <summary>
  /// Analog camera source
  /// </summary>
  public interface IAnalogSource
  {
    void InitSource(List<CameraConfig> cams);
  }

  /// <summary>
  /// Network camera configuration
  /// </summary>
  public interface INetworkCameraConfig
  {
    string AddressScheme { get; set; }
    string Address { get; set; }
    string UserName { get; set; }
    string Password { get; set; }
    int PortNr { get; set; }
  }

  /// <summary>
  /// Time unit options
  /// </summary>
  public enum StorageDataUnit
  {
    Pct, MB, GB
  }

  /// <summary>
  /// Storage configuration interface
  /// </summary>
  public interface ICameraStorageConfig : ICCConfiguration
  {
    bool ReadOnly{get;}
    int FileSize { get; set; } //MB
    int OriginalFileSize { get; set; }
    int MaxDays { get; set; }
    int MaxDaysProtected { get; set; }
    /// <summary>
    /// Volume and protected amounts always travel with a unit. Get reports the unit back and Set
    /// takes it, so the same amount can mean a share or a size in MB or GB.
    /// </summary>
    double GetVolume(out StorageDataUnit unit);
    double GetProtected(out StorageDataUnit unit);
    void SetVolume(double amount, StorageDataUnit unit);
    void SetProtected(double amount, StorageDataUnit unit);
    string Directory { get; set; }
    string OldDirectory { get; set; }
    string LegacyProtectedDatabase { get; set; } // <Path=.../>
    bool Enabled { get; set; }
    int MaxTimeInWriterQueue { get; set; }
    bool IsSame(ICameraStorageConfig other);
    /// <summary>
    /// Follows the Try pattern: storagebytes is meaningful only when the call returns true;
    /// errorcode explains a false result. forVolume chooses the volume or the protected amount.
    /// </summary>
    bool TryGetStorageBytes(bool forVolume, out UInt64 storagebytes, out int errorcode);
    /// <summary>
    /// only call in validation Thread
    /// </summary>
    void EnableEditing();
  }
}

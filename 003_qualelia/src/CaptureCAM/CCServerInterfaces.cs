namespace qualelia.CaptureCAM
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.ServiceModel;
  using qualelia.Utility;
  
  using CertificateStore;
  
  /// <summary>
  /// Error Codes reported in CCError
  /// </summary>
  public static class CCErrorCodes
  {
    /// <summary>
    /// Invalid Arguments.
    /// </summary>
    public const int InvalidArguments = 2;

    /// <summary>
    /// The requested data is in future.
    /// </summary>
    public const int DataIsInFuture = 3;

    /// <summary>
    /// No video is availble for the provided time stamp.
    /// </summary>
    public const int NoVideoAvailable = 4;

    /// <summary>
    /// The camera wanted cannot be found.
    /// </summary>
    public const int UnavailableCamera = 10;

    /// <summary>
    /// Camera is not recording.
    /// </summary>
    public const int CameraNotRecording = 11;

    /// <summary>
    /// The provided user is not valid.
    /// </summary>
    public const int UserInvalid = 100;

    /// <summary>
    /// Access to the server is denied.
    /// </summary>
    public const int AccessDenied = 101;

    /// <summary>
    /// Access to the server is denied because of panic mode.
    /// </summary>
    public const int AccessDeniedPanic = 102;

    /// <summary>
    /// Access to the server is denied because of secondary account.
    /// Access denied for secondary login if no permission for primary login.
    /// </summary>
    public const int AccessDeniedSecondaryAccount = 103;

    /// <summary>
    /// Service doesn't have method called in XML request
    /// </summary>
    public const int UnknownCommand = 200;

    /// <summary>
    /// License exhausted at requested live stream.
    /// </summary>
    public const int LiveLicenseExhausted = 300;

    /// <summary>
    /// Unexpected server error.
    /// </summary>
    public const int Unexpected = 10000;
  }

  /// <summary>
  /// Message severities reported by the management interface.
  /// </summary>
  public enum CCManagementMessageType
  {
    /// <summary>
    /// Debug position in log
    /// </summary>
    Debug, 

    /// <summary>
    /// Info message.
    /// </summary>
    Info, 

    /// <summary>
    /// Warning message.
    /// </summary>
    Warning, 

    /// <summary>
    /// Error message.
    /// </summary>
    Error, 
  }

  /// <summary>
  /// The server's capabilities.
  /// Must NOT be changed, only append at the end. It is sent over network!
  /// </summary>
  public enum CCServerCapabilities
  {
    /// <summary>
    /// Server supports the RetrieveFile() call on ICCFileRetrieve.
    /// </summary>
    FileRetrieve, //0

    /// <summary>
    /// Server has the SNMP configuration panel.
    /// </summary>
    SNMP, //1

    /// <summary>
    /// Server has live view priorities
    /// </summary>
    LiveViewPriorities, //2

    /// <summary>
    /// Server can do ptp
    /// </summary>
    PTP,    //3

    /// <summary>
    /// Server has a delete video storage button
    /// </summary>
    DeleteVideoStorage, //4

    /// <summary>
    /// Server has a general settings page
    /// </summary>
    GeneralCameraSettings, //5

    /// <summary>
    /// Server knows about auto move storage
    /// </summary>
    AutoMoveVideoStorage, //6

    /// <summary>
    /// Server has global settings for camera
    /// </summary>
    GeneralServerSettings, //7

    /// <summary>
    /// Server can assign pda signals
    /// </summary>
    PDASignalAssignment,

    /// <summary>
    /// Client can query for password change
    /// </summary>
    ChangePassword,

    /// <summary>
    /// Client can query for display settings change
    /// </summary>
    DisplaySettings,

    /// <summary>
    /// Server provides RTSP server settings as well as RTSP/RTP server capabilities
    /// </summary>
    RtspServer,

    /// <summary>
    /// Server provides version 5 logic for live streaming interface.
    /// </summary>
    LiveSessionV5,

    /// <summary>
    /// Server provides features related to segment change lists. This is a major
    /// extension of the CCSegment structure. Requests from clients that are not
    /// aware of this capability may yield unexpected results.
    /// </summary>
    SegmentChangeList,

    /// <summary>
    /// Server can export configuration as a .zip package
    /// </summary>
    ExportConfiguration,

    /// <summary>
    /// Server has debug settings
    /// </summary>
    DebugSettings,
    
    /// <summary>
    /// Server has certificates
    /// </summary>
    Certificates,

    /// <summary>
    /// This must be the last.
    /// </summary>
    EndOfEnum
  }

  /// <summary>
  /// qualeliaCapture server runstate.
  /// </summary>
  public static class CCServerState
  {
    /// <summary>
    /// The server is stopped.
    /// </summary>
    public const int Stopped = 0;

    /// <summary>
    /// The server is starting.
    /// </summary>
    public const int Starting = 1;

    /// <summary>
    /// The server is running.
    /// </summary>
    public const int Running = 2;

    /// <summary>
    /// The server is stopping.
    /// </summary>
    public const int Stopping = 3;
  }

  /// <summary>
  /// The run state of the server.
  /// </summary>
  public enum ServerRunState
  {
    /// <summary>
    /// The server is stopped.
    /// </summary>
    Stopped = 0,

    /// <summary>
    /// The server is starting.
    /// </summary>
    Starting = 1,

    /// <summary>
    /// The server is running.
    /// </summary>
    Running = 2,

    /// <summary>
    /// The server is stopping.
    /// </summary>
    Stopping = 3
  }

  /// <summary>
  /// Flags for the extended server state stuff.
  /// </summary>
  public static class CCServerModeFlags
  {
    /// <summary>
    /// The state is normal.
    /// </summary>
    public const int Normal = 0;

    /// <summary>
    /// The server is in panic mode.
    /// </summary>
    public const int Panic = 1;

    /// <summary>
    /// The server is corrupt. Further all frames reported
    /// as corrupt.
    /// </summary>
    public const int InvalidFrames = 2;
  }

  /// <summary>
  /// Identifiers of the license items.
  /// </summary>
  public static class LicenseId
  {
    /// <summary>
    /// Recording cameras.
    /// </summary>
    public const int CamRec = 0;

    /// <summary>
    /// GigE cameras.
    /// </summary>
    public const int CamGigE = 1;

    /// <summary>
    /// Server frame rate.
    /// </summary>
    public const int ServerFps = 3;

    /// <summary>
    /// Virtual cameras.
    /// </summary>
    public const int CamVirtual = 4;

    /// <summary>
    /// Display-only cameras.
    /// </summary>
    public const int CamDispOnly = 5;

    /// <summary>
    /// Live streams.
    /// </summary>
    public const int LiveStreams = 6;

    /// <summary>
    /// qualeliaPDA connections.
    /// </summary>
    public const int ConnPda = 7;

    /// <summary>
    /// RTSP server.
    /// </summary>
    public const int RTSPServer = 8;

    /// <summary>
    /// Chinese language.
    /// </summary>
    public const int LangChinese = 9;

    /// <summary>
    /// Italian language.
    /// </summary>
    public const int LangItalian = 10;

    /// <summary>
    /// Russian language.
    /// </summary>
    public const int LangRussian = 11;

    /// <summary>
    /// Spanish language.
    /// </summary>
    public const int LangSpanish = 12;

    /// <summary>
    /// Portuguese language.
    /// </summary>
    public const int LangPortuguese = 13;

    /// <summary>
    /// Turkish language.
    /// </summary>
    public const int LangTurkish = 14;

    /// <summary>
    /// Korean language.
    /// </summary>
    public const int LangKorean = 15;

    /// <summary>
    /// Japanese language.
    /// </summary>
    public const int LangJapanese = 16;

    /// <summary>
    /// Thermal cameras.
    /// </summary>
    public const int CamThermal = 17;

    /// <summary>
    /// The highest license id.
    /// </summary>
    public const int MaxId = 17;
  }

  /// <summary>
  /// Reserved license types.
  /// </summary>
  public enum ReservedLicenseType
  {
    /// <summary>
    /// qualeliaPDA connection.
    /// </summary>
    PDAConn = 37
  }

  /// <summary>
  /// Possible return codes of support file status
  /// </summary>
  [System.Reflection.Obfuscation]
  public enum CCServerSupportFileStatus
  {
    /// <summary>
    /// Something went wrong
    /// </summary>
    Error,

    /// <summary>
    /// The Support file is still pending
    /// </summary>
    Pending,

    /// <summary>
    /// Everything is ok
    /// </summary>
    Success
  };

  /// <summary>
  /// Creates a duplex client for the given id.
  /// </summary>
  internal delegate qualeliaDuplexClient DuplexClientCreator(Guid id);

  /// <summary>
  /// Clients implement this interface to be informed about
  /// discovered and removed servers.
  /// </summary>
  public interface IDiscoveryHandler
  {
    /// <summary>
    /// Called when a server has been discovered.
    /// </summary>
    void OnServerDiscovered(CCDiscoverdServer server);

    /// <summary>
    /// Called when a server has been removed.
    /// </summary>
    void OnServerRemoved(CCDiscoverdServer server);
  }

  /// <summary>
  /// Service ICCCommand defines a general purpose interface for
  /// communication between qualeliaCapture clients and server.
  /// </summary>
  [ServiceContract]
  public interface ICCCommand
  {
    /// <summary>
    /// Returns a number identifying the version of the server.
    /// Used to detect older servers and provide backwards
    /// compatibility. The version number is increased by
    /// 1 for each change in the WCF interface.
    /// </summary>
    /// <returns>The version of the server.</returns>
    [OperationContract]
    int GetServerVersion();

    /// <summary>
    /// Performs a command on the server and returns the result.
    /// The result is usually an XML string.
    /// </summary>
    /// <param name="commandId">The command id, CommandIdentifiers.</param>
    /// <param name="cameraId">The id of the camera on which the
    /// command is performed.</param>
    /// <param name="userName">The user name used for authentication.
    /// Not used at the moment, so "guest" should be used.</param>
    /// <param name="password">The password used for authentication.
    /// Not used at the moment, so "guest" should be used.</param>
    /// <param name="commandArg">The command argument. Mostly an XML string,
    /// which defines additional identifiers to allow for more specific
    /// queries.</param>
    /// <param name="begin">Optional parameter used for queries.</param>
    /// <param name="end">Optional parameter used for queries.</param>
    [OperationContract]
    [FaultContract(typeof(CCError))]
    void DoCommand(
      int commandId,
      string cameraId,
      string userName,
      string password,
      string commandArg,
      long begin,
      long end);

    /// <summary>
    /// Performs a command on the server and returns the result.
    /// The result is usually an XML string.
    /// </summary>
    /// <param name="commandId">The command id, CommandIdentifiers.</param>
    /// <param name="cameraId">The id of the camera on which the
    /// command is performed.</param>
    /// <param name="logindata">The passwords and cameras for authentication.</param>
    /// <param name="commandArg">The command argument. Mostly an XML string,
    /// which defines additional identifiers to allow for more specific
    /// queries.</param>
    /// <param name="begin">Optional parameter used for queries.</param>
    /// <param name="end">Optional parameter used for queries.</param>
    [OperationContract]
    [FaultContract(typeof(CCError))]
    void DoCommandV4(
      int commandId,
      string cameraId,
      LoginData logindata,
      string commandArg,
      long begin,
      long end);
  }

  /// <summary>
  /// Service ICCConfigSession defines the interface used
  /// to inform clients of configuration changes.
  /// Clients connect via a duplex channel. This means that the server
  /// includes a client channel to send messages to the clients.
  /// </summary>
  [ServiceContract(
    CallbackContract=typeof(ICCConfigSessionCallback),
    SessionMode=SessionMode.Required)]
  public interface ICCConfigSession
  {
    /// <summary>
    /// This is used to connect to the session. The
    /// client must pass the client id.
    /// </summary>
    [OperationContract]
    int Connect();

    /// <summary>
    /// Connects to the session and opens one, if there is not yet one open.
    /// </summary>
    /// <param name="clientId">The client id as delivered from Connect().</param>
    /// <param name="clientName">The name of the client.</param>
    [OperationContract]
    CCConfigSessionData OpenSession(int clientId, string clientName);

    /// <summary>
    /// The client calls this method when it wants to disconnect.
    /// </summary>
    /// <param name="clientId">The client id as delivered from Connect().</param>
    [OperationContract(IsTerminating = true, IsOneWay = true)]
    void Disconnect(int clientId);

    /// <summary>
    /// Do nothing but keep the service alive.
    /// </summary>
    [OperationContract]
    void Ping();

    /// <summary>
    /// If the client decides to change a session username, call this method.
    /// </summary>
    /// <param name="sessionId">The session id.</param>
    /// <param name="clientName">The new name of the client.</param>
    [OperationContract]
    void ChangeSessionUserName(Guid sessionId, string clientName);
  }

  /// <summary>
  /// The callback interface used by the ICCConfigSession on the
  /// client side.
  /// </summary>
  public interface ICCConfigSessionCallback
  {
    /// <summary>
    /// The server calls this method every second to
    /// reset the server's timer for this client.
    /// </summary>
    /// <returns>The session id associated with this client.</returns>
    [OperationContract]
    Guid KeepSessionAlive();
  }

  /// <summary>
  /// The service description for the management service.
  /// The management service allows a client to take over
  /// the control of the server. This is a one client at a time
  /// feature. It is NEEDED to be able to change the configuration.
  /// </summary>
  [ServiceContract(
    SessionMode = SessionMode.Required,
    CallbackContract = typeof(ICCManagementCallback))]
  public interface ICCManagement
  {
    /// <summary>
    /// Initiating a connection to the server. Blocks
    /// if another client is connected.
    /// </summary>
    /// <param name="clientName">The name of the client (e.g. IP or more, if domain authentication).</param>
    [OperationContract(IsInitiating = true)]
    void Connect(string clientName);

    /// <summary>
    /// Terminating a client connection.
    /// </summary>
    [OperationContract(IsTerminating = true)]
    void Disconnect();

    /// <summary>
    /// Do nothing but keep the service alive.
    /// </summary>
    [OperationContract]
    void Ping();

    /// <summary>
    /// Get the current configuration from the server. This is
    /// allowed while connected or not.
    /// </summary>
    /// <returns>An XML string containing the configuration of the server.</returns>
    [OperationContract]
    string GetConfiguration();

    /// <summary>
    /// This is the only way to change the server's configuration while
    /// the server is running.
    /// </summary>
    /// <param name="newConfiguration">An XML string containing the new configuration.</param>
    /// <param name="callbackId">An id to identify the callbacks.</param>
    /// <param name="sessionId">The session id (from kind of a login procedure).</param>
    [OperationContract]
    void ApplyConfiguration(string newConfiguration, int callbackId, Guid sessionId);

    /// <summary>
    /// Apply debug settings. Returns empty string if everything is ok
    /// otherwise returns an error message.
    /// </summary>
    /// <param name="settings">The debug settings to apply</param>
    /// <param name="sessionId">The session id (from kind of a login procedure).</param>
    /// <returns></returns>
    [OperationContract]
    string ApplyDebugSettings(List<DebugSetting> settings, Guid sessionId);

    /// <summary>
    /// Apply a new camera configuration while the server is running.
    /// Used for dynamical camera devices.
    /// </summary>
    /// <param name="cameraId">The id of the camera concerned.</param>
    /// <param name="camType">The type of the camera concerned.</param>
    /// <param name="camSourceConfig">XML string containing the source configuration.</param>
    /// <param name="sessionId">The session id (from kind of a login procedure).</param>
    [OperationContract]
    CCManagementResult ApplyDynamicCameraConfiguration(string cameraId, CameraType camType, string camSourceConfig, Guid sessionId);

    /// <summary>
    /// Start recording in case the server is not recording. Can fail if server is still initializing or
    /// license count has been reached.
    /// </summary>
    /// <param name="callbackId">An id to identify the callbacks.</param>
    /// <param name="sessionId">The session id (from kind of a login procedure).</param>
    [OperationContract]
    [System.Obsolete("No longer supported")]
    CCManagementResult StartRecording(int callbackId, Guid sessionId);

    /// <summary>
    /// Stop recording in case the server is recording. Camera disposers will be destroyed, so that
    /// no live image is possible.
    /// </summary>
    /// <param name="sessionId">The session id (from kind of a login procedure).</param>
    [OperationContract]
    [System.Obsolete("No longer supported")]
    CCManagementResult StopRecording(Guid sessionId);

    /// <summary>
    /// A way to check whether the logging in was correct.
    /// Returns whether login was successful or not.
    /// </summary>
    /// <param name="username">Username</param>
    /// <param name="password">The plaintext password.</param>
    /// <returns></returns>
    [OperationContract]
    bool Login(string username, string password);

    /// <summary>
    /// A way to check whether the logging in was correct.
    /// Returns whether login was successful or not.
    /// </summary>
    /// <param name="logindata">The passwords for all cameras</param>
    /// <returns></returns>
    [OperationContract]
    bool LoginV4(LoginData logindata);

    /// <summary>
    /// A way to get the port over which GigE gige diagnostics and gige thread dumps can be requested.
    /// Note that this needs to be done in admin mode in most normal cases
    /// </summary>
    /// <returns>The tcp port number of the gige diagnostics.</returns>
    [OperationContract]
    int GetGigEDiagnosticsPort();
  }

  /// <summary>
  /// The callback interface used by the ICCManagement on the
  /// client side.
  /// </summary>
  [ServiceContract]
  public interface ICCManagementCallback
  {
    /// <summary>
    /// Called by the server if an operation is finished.
    /// </summary>
    /// <param name="id">The id of the operation.</param>
    [OperationContract(IsOneWay = true)]
    void OperationFinished(int id);

    /// <summary>
    /// Called by the server to report on messages asynchronously.
    /// </summary>
    /// <param name="id">The id of the operation.</param>
    /// <param name="messages">The messages to display.</param>
    [OperationContract(IsOneWay = true)]
    void Report(int id, ValidationMessage[] messages);

    /// <summary>
    /// A bi-di routine to exchange some minor log files
    /// </summary>
    /// <param name="filepath">the local filepath for the server</param>
    /// <returns></returns>
    [OperationContract(IsOneWay = false)]
    byte[] GetFileContent(string filepath);
  }

  /// <summary>
  /// The monitor we use for sending back feedback to the client.
  /// It can be cancelled or "pinged" to hold the connection alive.
  /// It will be cancelled if the client disconnects while reporting
  /// intermediate results.
  /// The local version of this is used by the ccService to talk to
  /// the queue by finishing a sent event, or failing to do so.
  /// This prevents the errors masked by the queue.
  /// </summary>
  public interface ICCManagementMonitor : IDisposable, ICCVisualManagementMonitor
  {
    /// <summary>
    /// For reporting back to the client
    /// </summary>
    ICCManagementCallback ChannelCallback { get; set; }

    /// <summary>
    /// The id of the client that requested the current thread's work
    /// </summary>
    Guid ClientId { get; set; }

    /// <summary>
    /// The id of the client that requested the current thread's work as <see cref="int"/>
    /// </summary>
    int ClientIdAsInt { get; set; }

    /// <summary>
    /// true during actual work usually
    /// </summary>
    bool IsApplyingConfiguration { get; set; }
    /// <summary>
    /// a string especially holding validation information
    /// </summary>
    string Feedback { get; set; }

    /// <summary>
    /// Access to validation errors gathered during the radar cycle
    /// </summary>
    string[] ValidationErrors { get; }

    /// <summary>
    /// A synchronization object.
    /// </summary>
    System.Threading.ManualResetEvent WaitHandle { get; }

    /// <summary>
    /// To notify of unexpected exception
    /// </summary>
    /// <param name="ex"></param>
    void OnException(Exception ex);

    /// <summary>
    /// To Notify of closed channel
    /// </summary>
    void OnForciblyClosed();
  }

  #region VisualManagementMonitor
  /// <summary>
  /// a visual monitor to be used by clients of the
  /// management interface
  /// </summary>
  public interface ICCVisualManagementMonitor
  {
    /// <summary>
    /// Update to add validation messages,
    /// either in Feedback or in ValidationErrors
    /// </summary>
    /// <param name="messages"></param>
    void AddMessages(ValidationMessage[] messages);

    /// <summary>
    /// Update to notify of already completed
    /// </summary>
    /// <param name="id">The camera ID</param>
    /// <param name="isError">true for error cameras</param>
    void CameraFinished(string id, bool isError);

    /// <summary>
    /// Update to initialize progress amount
    /// </summary>
    /// <param name="amount"></param>
    void ApplyInit(int amount);
  }
  #endregion

  /// <summary>
  /// Service ICCDiagnostics defines the interface used
  /// to request diagnostic information from the server
  /// by a client.
  /// </summary>
  [ServiceContract]
  public interface ICCDiagnostics
  {
    /// <summary>
    /// Gets the server's current configuration as XML string.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    string GetConfiguration();

    /// <summary>
    /// Gets a list of debug settings.
    /// </summary>
    /// <returns>A list of debug settings</returns>
    [OperationContract]
    List<DebugSetting> GetDebugSettings();

    /// <summary>
    /// Gets the server status, which includes the run state 
    /// and whether the server is in panic mode.
    /// </summary>
    /// <returns>The server status structure CCStatus.</returns>
    [OperationContract]
    CCStatus GetStatus();

    /// <summary>
    /// Gets a list of license data including information about
    /// the currently used licenses.
    /// </summary>
    /// <returns>A list of license data.</returns>
    [OperationContract]
    LicenseInfo GetLicenseInfo();

    /// <summary>
    /// Gets the status of a camera with its id.
    /// </summary>
    /// <param name="cameraId"></param>
    [OperationContract]
    CameraStatus GetCameraStatus(string cameraId);

    /// <summary>
    /// Gets the segments of a camera. Only used to query indexfiles
    /// which are no longer available.
    /// </summary>
    /// <param name="cameraId"></param>
    [OperationContract]
    [Obsolete]
    CCSegment[] GetCameraSegments(string cameraId);

    /// <summary>
    /// Returns partial video index information after the given timestamp. 
    /// The structure is CCSegment[], but only partially filled: timestamps and protected flags
    /// The segments are grouped such that segments with same protected flag are packed together.
    /// Timestamps of protected and unprotected segments intersperse each other.
    /// setting fromTimeStamp to 0 returns the order information for the complete video file.
    /// </summary>
    /// <param name="cameraId"></param>
    /// <param name="fromTimeStamp"></param>
    [OperationContract]
    SegmentPartition GetCameraSegmentPartition(string cameraId, long fromTimeStamp);

    /// <summary>
    /// Returns list of deleted indexes, which were destroyed after specified timestamp.
    /// Use for synchronization of PDA segment state.
    /// </summary>
    /// <param name="cameraId"></param>
    /// <param name="fromTimeStamp"></param>
    /// <returns></returns>
    [OperationContract]
    SegmentChangeList GetCameraSegmentsChangeList(string cameraId, long fromTimeStamp);

    /// <summary>
    /// Gets a list of the segment change lists since given UTC timestamp.
    /// </summary>
    /// <param name="cameraId"></param>
    /// <param name="nameFilter">(optional) only detections matching this pattern</param>
    /// <param name="beginFilter">(optional) only detections starting in the given timerange</param>
    /// <param name="endFilter">(optional) only detections starting in the given timerange</param>
    /// <returns>A list of the segment change lists since given timestamp.</returns>
    [OperationContract]
    List<CCSequence> GetSequences(string cameraId, string nameFilter, long beginFilter, long endFilter);

    /// <summary>
    /// Get information about client connections for display.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    List<ClientConnectionInfo> GetClientConnections();

    /// <summary>
    /// Checks the given username / password in the user database.
    /// Applies when the new user management is on.
    /// </summary>
    [OperationContract]
    bool CheckUserPassword(string userName, string password);

    /// <summary>
    /// Checks if the given username/password has the right to view segments from the given camera.
    /// Applies when the new user management is on.
    /// </summary>
    [OperationContract]
    bool HasRight(string userName, string password, string cameraId, uint right);

    /// <summary>
    /// Checks the given logindata (used for display/analysis purposes. No ability to check AD rights)
    /// </summary>
    [OperationContract]
    bool CheckUserPasswordV4(LoginData logindata);

    /// <summary>
    /// Checks if the given logindata has the right to view segments from the given camera.
    /// Applies when the new user management is on.
    /// </summary>
    [OperationContract]
    bool HasRightV4(LoginData logindata, string cameraId, uint right);

    /// <summary>
    /// Checks if the multi level account system right is satisfied.
    /// </summary>
    [OperationContract]
    bool HasRightV5(LoginData loginData, LoginData secondaryLoginData, string cameraId, uint right);

    /// <summary>
    /// Gets the actual version info. Can be used to compare the installed version with this info.
    /// </summary>
    /// <returns>Version update data.</returns>
    [OperationContract]
    CCVersionUpgrade GetActualVersionUpdateData();
  }
  
  /// <summary>
  /// Service ICCFileRetrieve defines the interface used to query for a certain file.
  /// </summary>
  [ServiceContract]
  public interface ICCFileRetrieve
  {
    /// <summary>
    /// Retrieves a certain file.
    /// </summary>
    /// <param name="path">The path of the file.</param>
    [OperationContract]
    Stream RetrieveFile(string path);
  }

  /// <summary>
  /// Service ICCUserManagement handles login/logout/userlist updates and security checks.
  /// </summary>
  [ServiceContract(SessionMode=SessionMode.Required)]
  public interface ICCUserManagement
  {
    /// <summary>
    /// Do nothing but keep the service alive.
    /// </summary>
    [OperationContract]
    void Ping();

    /// <summary>
    /// Checks if the new user management is used.
    /// </summary>
    [OperationContract]
    bool IsUserManagementOn();

    /// <summary>
    /// Performs a login procedure for the user session.
    /// </summary>
    [OperationContract]
    CUserOperationResult Login(string username, string password);

    /// <summary>
    /// Performs a login procedure for the user session.
    /// </summary>
    [OperationContract]
    CUserOperationResult LoginV4(LoginData logindata);

    /// <summary>
    /// Performs a logout procedure for the user session.
    /// </summary>
    [OperationContract]
    void Logout();

    /// <summary>
    /// Receives the raw serialized user list from the server.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    string GetListOfUsers();

    /// <summary>
    /// Client side update of user accounts while in panic mode.
    /// </summary>
    /// <param name="listOfUsers">Serialized raw user list.</param>
    /// <param name="sessionId">The management client session id.</param>
    [OperationContract]
    CUserOperationResult ApplyUsers(string listOfUsers, Guid sessionId);

    /// <summary>
    /// Set the password while in panic mode.
    /// </summary>
    /// <param name="username">The username to modify.</param>
    /// <param name="password">The new password.</param>
    /// <param name="sessionId">The management client session id.</param>
    [OperationContract]
    CUserOperationResult SetPassword(string username, string password, Guid sessionId);

    ///<summary>
    /// Gets list of mapped user account groups 
    ///</summary>
    [OperationContract]
    List<MappedAdGroup> GetMappedAdGroups();
  }

  /// <summary>
  /// Service ICCUserManagement2 handles login/logout/userlist updates and security checks.
  /// </summary>
  [ServiceContract(SessionMode = SessionMode.Required)]
  public interface ICCUserManagement2 : ICCUserManagement
  {
    /// <summary>
    /// Login contribution of qualeliaAnalyzer.
    /// </summary>
    [OperationContract]
    void SendLoginLogging(List<CCUserManagementLog> loggings);
  }

  /// <summary>
  /// Service ICCUserManagement3 handles login/logout/userlist updates and security checks.
  /// </summary>
  [ServiceContract(SessionMode = SessionMode.Required)]
  public interface ICCUserManagement3 : ICCUserManagement2
  {
    /// <summary>
    /// Change own password directly
    /// </summary>
    [OperationContract]
    CUserOperationResult ChangePassword(LoginData logindata);
  }

  /// <summary>
  /// Describes the different versions of the basic streaming interface
  /// </summary>
  public enum NetworkProtocol
  {
    /// <summary>
    /// A multicast RTP stream with automatically determined destination.
    /// </summary>
    MulticastRTP = 0,

    /// <summary>
    /// A unicast UDP RTP stream with a destination specified by the client.
    /// </summary>
    UnicastRTP,

    /// <summary>
    /// RTP over RTSP
    /// </summary>
    RTPOverRTSP,

    /// <summary>
    /// RTP over RTSP over HTTP
    /// </summary>
    RTPOverRTSPOverHTTP,

    /// <summary>
    /// RTP over RTSP over HTTPS
    /// </summary>
    RTPOverRTSPOverHTTPS,

    /// <summary>
    /// RTP over UDP
    /// </summary>
    RTPOverUDP,
  }

  /// <summary>
  /// The mode for the legacy stream session management (still used for display
  /// and analysis).
  /// </summary>
  public enum StreamMode
  {
    /// <summary>
    /// Same as Auto.
    /// </summary>
    Auto=0, 

    /// <summary>
    /// Multicast with automatic detination.
    /// </summary>
    Multicast=1, 

    /// <summary>
    /// Unicast with fixed destination.
    /// </summary>
    Udp=2, 

    /// <summary>
    /// Unicast TCP with fixed destination.
    /// </summary>
    Tcp=3, 

    /// <summary>
    /// Unicast TCP with automatic destination.
    /// </summary>
    TcpActive=4
  }

  /// <summary>
  /// Service ICCStreaming defines the interface used to start and stop live video streams.
  /// </summary>
  [ServiceContract]
  public interface ICCStreaming
  {
    /// <summary>
    /// Gets the streaming information for a certain camera.
    /// Must be called prior to calling StartLiveSession.
    /// </summary>
    /// <param name="cameraId">The string identifier of the camera.</param>
    [OperationContract]
    CCStreamingInfo GetCameraStreamInfo(string cameraId);

    /// <summary>
    /// An extended version of GetCameraStreamInfo for other streaming protocols.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    CCStreamingInfo GetCameraStreamInfoV2(StreamInfoParams parameters);

    /// <summary>
    /// Legacy method as for 5.x only RTP over UDP was possible. Shall not be called
    /// any more, instead state and ports shall be checked in advance by calling
    /// GetCameraStreamInfoV2.
    /// </summary>
    /// <param name="cameraId">The unique name of the camera.</param>
    /// <param name="destPortNr">The destination port.</param>
    /// <param name="mode">Unicast or multicast, see StreamMode.</param>
    /// <param name="bKeyFrameOnly">If true, only key frames are sent over network.</param>
    /// <param name="username">The username to login. Must be "guest" if new user management is off.</param>
    /// <param name="password">The password to login. Must be clear if new user management is off.</param>
    [OperationContract]
    CCLiveStreamInfo StartLiveSession(string cameraId, int destPortNr, StreamMode mode, bool bKeyFrameOnly, string username, string password);

    /// <summary>
    /// Starts a live session. The camera must be in status recording (tested by calling
    /// GetCameraStreamInfo. Returns session id, multicast ip address and port number.
    /// </summary>
    /// <param name="cameraId">The unique name of the camera.</param>
    /// <param name="destPortNr">The destination port.</param>
    /// <param name="mode">Unicast or multicast, see StreamMode.</param>
    /// <param name="bKeyFrameOnly">If true, only key frames are sent over network.</param>
    /// <param name="logindata">The passwords and cameras for authentication.</param>
    [OperationContract]
    CCLiveStreamInfo StartLiveSessionV4(string cameraId, int destPortNr, StreamMode mode, bool bKeyFrameOnly, LoginData logindata);

    /// <summary>
    /// Keeps the session alive, must be called every second.
    /// </summary>
    [OperationContract]
    void KeepSessionAlive(string cameraId, int sessionId, bool bKeyFrameOnly);

    /// <summary>
    /// Ends the live session. This must be called before terminating the 
    /// application. If not, the server will be locked!
    /// </summary>
    [OperationContract]
    void EndSession(string cameraId, int sessionId);
  }

  /// <summary>
  /// Service ICCStreaming2 adds alternative streaming interface ability.
  /// </summary>
  [ServiceContract]
  public interface ICCStreaming2 : ICCStreaming
  {
    /// <summary>
    /// Status of alternative streaming interface for low-bandwidth sources (e.g. H264 or RTSP cameras).
    /// </summary>
    [OperationContract]
    bool IsAlternativeLiveStreamReady(string cameraId);
  }

  /// <summary>
  /// Service ICCStreaming3 adds alternative streaming interface ability of given protocol version.
  /// </summary>
  [ServiceContract]
  public interface ICCStreaming3 : ICCStreaming2, ICCStreaming
  {
    /// <summary>
    /// Start live session on a camera in given streaming mode
    /// </summary>
    [OperationContract]
    CCLiveStreamInfo StartLiveSessionV5(CCLiveStreamSessionParams sessionParams);
  }

  /// <summary>
  /// Service ICCServerBrowse defines the interface for browsing
  /// the file system of the server computer.
  /// </summary>
  [ServiceContract]
  public interface ICCServerBrowse
  {
    /// <summary>
    /// Gets all local hdds of the server computer.
    /// </summary>
    [OperationContract]
    List<ServerDriveInfo> GetDrives();

    /// <summary>
    /// Gets the directories within a certain directory.
    /// </summary>
    /// <param name="path">The path pointing to the directory to look into.</param>
    [OperationContract]
    List<string> GetDirectories(string path);

    /// <summary>
    /// Gets the files within a certain directory.
    /// </summary>
    /// <param name="path">The path pointing to the directory to look into.</param>
    /// <param name="searchPattern"> See Search pattern description in MSDN System.IO.Directory.</param>
    [OperationContract]
    List<ServerFileInfo> GetFilesInFolder(string path, string searchPattern);

    /// <summary>
    /// Checks, whether a certain path/directory exists.
    /// </summary>
    /// <param name="path">The path to check, may be a file or a directort.</param>
    [OperationContract]
    bool DirExists(string path);

    /// <summary>
    /// Gets free disk space at the given path.
    /// </summary>
    /// <param name="location">Path to drive or folder to query. May not be empty</param>
    /// <returns>size in bytes, -1 if arguments are invalid</returns>
    [OperationContract]
    ServerStorageInfo GetStorageInfo(string location);

    /// <summary>
    /// Gets free disk space and video storage size on the given path.
    /// </summary>
    /// <param name="location">Path to drive or folder to query. May not be empty</param>
    /// <returns>sizes in bytes, -1 if arguments are invalid</returns>
    [OperationContract]
    VideoStorageInfo GetVideoStorageInfo(string location);
  }

  /// <summary>
  /// Service ICCPTZ defines the interface for querying and
  /// issuing PTZ commands.
  /// </summary>
  [ServiceContract]
  public interface ICCPTZ
  {
    /// <summary>
    /// Absolute move to the position in pan-tilt field, zoom factor, and speed.
    /// </summary>
    [OperationContract]
    void AbsoluteMove(string cameraId, PanTiltZoomVector position, PanTiltZoomVector speed, string username, string password);

    /// <summary>
    /// Continuous move with given velocity.
    /// </summary>
    [OperationContract]
    void ContinuousMove(string cameraId, PanTiltZoomVector velocity, string username, string password);

    /// <summary>
    /// Sets the preset token with the given name as the home position, does not move the camara.
    /// Returns the home preset name, if set successfully.
    /// </summary>
    [OperationContract]
    string SetHomePreset(string cameraId, string presetName, string presetToken, string username, string password);

    /// <summary>
    /// Goto preset token at given speed.
    /// </summary>
    [OperationContract]
    void Goto(string cameraId, string presetToken, PanTiltZoomVector speed, string username, string password);

    /// <summary>
    /// Goto the preset token at given index at the given speed,
    /// indices are camera specific and are received from a ptz device by GetPresets().
    /// </summary>
    [OperationContract]
    void GotoPreset(string cameraId, int preset_index, PanTiltZoomVector speed, string username, string password);

    /// <summary>
    /// Relative move to the given pan-tilt-zoom position with given speed.
    /// </summary>
    [OperationContract]
    void RelativeMove(string cameraId, PanTiltZoomVector translation, PanTiltZoomVector speed, string username, string password);

    /// <summary>
    /// Removes the given preset token from ptz unit.
    /// </summary>
    [OperationContract]
    void RemovePreset(string cameraId, string presetToken, string username, string password);

    /// <summary>
    /// Sets the focus of the device to automatic (if possible) or back to manual mode.
    /// </summary>
    [OperationContract]
    void SetAutoFocus(string cameraId, bool on, string username, string password);

    /// <summary>
    /// Create preset token with the given name at the specified position.
    /// Returns the preset token and name assigned by the device.
    /// </summary>
    [OperationContract]
    string SetPreset(string cameraId, string presetName, string presetToken, string username, string password);

    /// <summary>
    /// Stop all ptz activities on current ptz unit.
    /// </summary>
    [OperationContract]
    void Stop(string cameraId, string username, string password);

    /// <summary>
    /// Absolute move to the position in pan-tilt field, zoom factor, and speed.
    /// </summary>
    [OperationContract]
    void AbsoluteMoveV4(string cameraId, PanTiltZoomVector position, PanTiltZoomVector speed, LoginData logindata);

    /// <summary>
    /// Continuous move with given velocity.
    /// </summary>
    [OperationContract]
    void ContinuousMoveV4(string cameraId, PanTiltZoomVector velocity, LoginData logindata);

    /// <summary>
    /// Sets the preset token with the given name as the home position, does not move the camara.
    /// Returns the home preset name, if set successfully.
    /// </summary>
    [OperationContract]
    string SetHomePresetV4(string cameraId, string presetName, string presetToken, LoginData logindata);

    /// <summary>
    /// Goto preset token at given speed.
    /// </summary>
    [OperationContract]
    void GotoV4(string cameraId, string presetToken, PanTiltZoomVector speed, LoginData logindata);

    /// <summary>
    /// Goto the preset token at given index at the given speed,
    /// indices are camera specific and are received from a ptz device by GetPresets().
    /// </summary>
    [OperationContract]
    void GotoPresetV4(string cameraId, int presetIndex, PanTiltZoomVector speed, LoginData logindata);

    /// <summary>
    /// Relative move to the given pan-tilt-zoom position with given speed.
    /// </summary>
    [OperationContract]
    void RelativeMoveV4(string cameraId, PanTiltZoomVector translation, PanTiltZoomVector speed, LoginData logindata);

    /// <summary>
    /// Removes the given preset token from ptz unit.
    /// </summary>
    [OperationContract]
    void RemovePresetV4(string cameraId, string presetToken, LoginData logindata);

    /// <summary>
    /// Sets the focus of the device to automatic (if possible) or back to manual mode.
    /// </summary>
    [OperationContract]
    void SetAutoFocusV4(string cameraId, bool on, LoginData logindata);

    /// <summary>
    /// Create preset token with the given name at the specified position.
    /// Returns the preset token and name assigned by the device.
    /// </summary>
    [OperationContract]
    string SetPresetV4(string cameraId, string presetName, string presetToken, LoginData logindata);

    /// <summary>
    /// Stop all ptz activities on current ptz unit.
    /// </summary>
    [OperationContract]
    void StopV4(string cameraId, LoginData logindata);

    /// <summary>
    /// Queries the actual capabilities of the ptz device.
    /// </summary>
    [OperationContract]
    PTZCapabilities GetCapabilities(string cameraId);

    /// <summary>
    /// Queries the preset tokens and names stored in the ptz device.
    /// </summary>
    [OperationContract]
    PTZPreset[] GetPresets(string cameraId);

    /// <summary>
    /// Queries the actual status of the ptz device.
    /// </summary>
    [OperationContract]
    PTZStatus GetStatus(string cameraId);

    /// <summary>
    /// Queries the home position of the ptz device.
    /// </summary>
    [OperationContract]
    PTZPreset GetHomePreset(string cameraId);
  }

  /// <summary>
  /// The camera types supported by qualeliaCapture.
  /// </summary>
  public enum CameraType
  {
    /// <summary>
    /// Unknown Camera Type.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Analog qualelia Picolo 8300, 8500.
    /// </summary>
    PicoloAnalog = 1,

    /// <summary>
    /// Analog qualelia UXB H264.
    /// </summary>
    UxH264Analog = 2,

    /// <summary>
    /// Axis cameras.
    /// </summary>
    Axis = 3,

    /// <summary>
    /// CNB cameras.
    /// </summary>
    CNBNetCam = 4,

    /// <summary>
    /// Sony cameras.
    /// </summary>
    SonyNetCam = 5,

    /// <summary>
    /// GigE Cam
    /// </summary>
    GigE = 6,

    /// <summary>
    /// Panasonic cameras.
    /// </summary>
    PanasonicCam = 7,

    /// <summary>
    /// Onvif cameras.
    /// </summary>
    [Obsolete]
    OnvifCam = 8,

    /// <summary>
    /// RTSP cameras
    /// </summary>
    RTSPCam = 9,
    
    /// <summary>
    /// Hmi cameras
    /// </summary>
    HMICam = 10,

    /// <summary>
    /// Virtual cameras
    /// </summary>
    VirtualMachineVisionCam = 11,
    
    /// <summary>
    /// GigE Cam dynamic
    /// </summary>
    GigE_CVB = 12,

    /// <summary>
    /// GigE Cam dynamic
    /// </summary>
    GigE_eBUS = 13,

    /// <summary>
    /// GigE Cam dynamic
    /// </summary>
    GigE_eBUS_Slave = 14,

    /// <summary>
    /// Embedded vision cameras dynamic
    /// </summary>
    EmbeddedVisionCam = 15,

    /// <summary>
    /// Optris thermal camera dynamic
    /// </summary>
    OptrisThermalCam = 16,

    /// <summary>
    /// Land thermal camera dynamic
    /// </summary>
    LandThermalCam = 17,

    /// <summary>
    /// End of enum. Documents the last camera type, so new types can be added in the future.
    /// </summary>
    LastCameraType = 18
  }

  /// <summary>
  /// Contains extended camera status and statistics information.
  /// Sent from server to client
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
  public struct RawCameraStatistics
  {
    /// <summary>
    /// Gets the current image rate of the camera in fps.
    /// </summary>
    public float CurrentFrameRate;

    /// <summary>
    /// Gets the average image rate in fps.
    /// </summary>
    public float AverageFrameRate;

    /// <summary>
    /// Gets the maximum image rate in fps.
    /// </summary>
    public float MaxFrameRate;

    /// <summary>
    /// Gets the minimum image rate in fps.
    /// </summary>
    public float MinFrameRate;

    /// <summary>
    /// Gets the current bit rate of the camera in Mbps.
    /// </summary>
    public float CurrentBitRate;

    /// <summary>
    /// Gets the average bit rate in Mbps.
    /// </summary>
    public float AverageBitRate;

    /// <summary>
    /// Gets the maximum bit rate in Mbps.
    /// </summary>
    public float MaxBitRate;

    /// <summary>
    /// Gets the minimum bit rate in Mbps.
    /// </summary>
    public float MinBitRate;
  }

  #region Camera settings
  /// <summary>
  /// Time synchronization modes
  /// </summary>
  [System.Reflection.Obfuscation]
  public enum TimeSyncMode
  {
    /// <summary>
    /// Time sync off
    /// </summary>
    None,

    /// <summary>
    /// Uses IEEE 1588 two way time sync for time stamp syncronization
    /// The camera has be configured to use PTP multicast on the network, regular FRI time sync will be used meanwhile.
    /// </summary>
    PTPSlave,

    /// <summary>
    /// Uses PTP master broadcast type
    /// </summary>
    PTPMaster
  }

  /// <summary>
  /// The camera record mode flags.
  /// </summary>
  public enum CameraRecordingMode
  {
    /// <summary>
    /// Default mode: on, recording can not be turned off.
    /// </summary>
    Always,

    /// <summary>
    /// Recording starts with first client connent, can be enabled / disable manually.
    /// </summary>
    DefaultOn,

    /// <summary>
    /// Recording starts upon first client connect, can be enabled / disable manually.
    /// </summary>
    DefaultOff,

    /// <summary>
    /// Same as always, nobody can force record mode change.
    /// </summary>
    Never
  }
  #endregion Camera settings
  
}

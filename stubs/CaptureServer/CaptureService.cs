// Stand-in for the qualeliaCapture server (see Program.cs): user management, diagnostics, diagnose
// requests, commands, management and the configuration lock, answered from the users file, the
// configuration and the calls received.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;

namespace CaptureServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple, MaxItemsInObjectGraph = 5000000)]
    public partial class CaptureService : ICCUserManagement3, ICCDiagnoseProvider, ICCFileRetrieve, ICCPTZ, ICCConfigSession,
        ICCCertificateStore, ICCDiagnostics, ICCManagement, ICCServerBrowse, ICCCommand
    {
        private static readonly Store store = Store.Instance;
        private ClientConnectionInfo connection;

        private static CCUser FindUser(string name, string pwd) => store.Users?.GetLocalUser(name, pwd);

        private static CCUser FindUser(LoginData ld) =>
            ld == null ? null : ld.IsDomainAccount ? store.Users?.GetAdUser(ld) : FindUser(ld.UserName, ld.Pwd);

        // Without a users file user management is off: every login and right check passes.
        private static bool Allowed(CCUser user, string cameraId, uint right) =>
            store.Users == null || (user != null && user.IsAllowed(cameraId, right));

        private static bool Known(CCUser user) => store.Users == null || user != null;

        #region ICCUserManagement3
        public void Ping() { }

        public bool IsUserManagementOn() => store.Users != null;

        public CUserOperationResult Login(string username, string password) => LoginResult(username, Known(FindUser(username, password)));

        public CUserOperationResult LoginV4(LoginData logindata) => LoginResult(logindata?.UserName, Known(FindUser(logindata)));

        private CUserOperationResult LoginResult(string user, bool ok)
        {
            store.Log($"Login {user} {(ok ? "ok" : "refused")}");
            if (ok)
                Connection().Username = user;
            return new CUserOperationResult { Successful = ok, User = user ?? "", Message = ok ? "" : "Unknown user or wrong password" };
        }

        // One entry per user-management session, dropped when its channel closes.
        private ClientConnectionInfo Connection()
        {
            lock (store.Lock)
            {
                if (connection != null) return connection;
                var remote = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                connection = new ClientConnectionInfo { Source = store.Name, Address = remote?.Address, Type = "UserManagement", StartTime = DateTime.UtcNow };
                store.Connections.Add(connection);
                var c = connection;
                OperationContext.Current.Channel.Closed += (s, e) => { lock (store.Lock) store.Connections.Remove(c); };
                return connection;
            }
        }

        public void Logout()
        {
            store.Log("Logout " + connection?.Username);
            lock (store.Lock) store.Connections.Remove(connection);
            connection = null;
        }

        public string GetListOfUsers() => store.Users?.SaveToXml(false) ?? "";

        public CUserOperationResult ApplyUsers(string listOfUsers, Guid sessionId)
        {
            var users = CCSecurityManager.LoadFromXml(listOfUsers);
            store.Log($"ApplyUsers {(users == null ? "invalid" : users.Count + " users")}");
            if (users != null) store.Users = users;
            return new CUserOperationResult { Successful = users != null, Message = users == null ? "Invalid list of users" : "" };
        }

        public CUserOperationResult SetPassword(string username, string password, Guid sessionId)
        {
            var user = store.Users?.GetLocalUser(username);
            store.Log($"SetPassword {username} {(user != null ? "ok" : "unknown user")}");
            if (user != null) user.Password = password;
            return new CUserOperationResult { Successful = user != null, User = username, Message = user == null ? "Unknown user" : "" };
        }

        public CUserOperationResult ChangePassword(LoginData logindata)
        {
            var user = FindUser(logindata?.UserName, logindata?.Pwd);
            store.Log($"ChangePassword {logindata?.UserName} {(user != null ? "ok" : "refused")}");
            if (user != null) user.Password = logindata.NewPwd;
            return new CUserOperationResult { Successful = user != null, User = logindata?.UserName ?? "", Message = user == null ? "Unknown user or wrong password" : "" };
        }

        public List<MappedAdGroup> GetMappedAdGroups() =>
            (store.Users?.DomainGroups ?? new List<CCUser>()).Select(g => new MappedAdGroup { Name = g.Name, Domain = g.Domain, SID = g.SID, Id = g.Id }).ToList();

        public void SendLoginLogging(List<CCUserManagementLog> loggings)
        {
            foreach (var l in loggings ?? new List<CCUserManagementLog>())
                store.Log($"LoginLog {l.TimeStamp:yyyy-MM-dd HH:mm:ss} {l.Message}");
        }
        #endregion

        #region ICCDiagnoseProvider
        public List<byte[]> DoRequest(List<DiagnoseRequest> request)
        {
            store.Log("DoRequest " + string.Join(",", request.Select(r => r.RequestType)));
            return request.Select(r => ObjectSerializer.ObjectToByteArray(r.RequestType == CCDiagnoseType.GetServerCapabilities ? Capabilities() : MediaAnswer(r))).ToList();
        }

        // The capabilities whose contracts this stand-in serves.
        private static bool[] Capabilities()
        {
            var caps = new bool[(int)CCServerCapabilities.EndOfEnum];
            foreach (var c in new[] { CCServerCapabilities.FileRetrieve, CCServerCapabilities.ChangePassword, CCServerCapabilities.SegmentChangeList,
                CCServerCapabilities.DebugSettings, CCServerCapabilities.Certificates, CCServerCapabilities.LiveSessionV5, CCServerCapabilities.DisplaySettings })
                caps[(int)c] = true;
            return caps;
        }
        #endregion

        #region ICCDiagnostics
        public string GetConfiguration() => store.ConfigXml;

        public List<DebugSetting> GetDebugSettings() => store.DebugSettings;

        public CCStatus GetStatus()
        {
            var status = new CCStatus { ServerAlias = store.Name, Cameras = store.Config.Cameras.Select(CameraState).ToArray() };
            status.SetRunStatus(ServerRunState.Running, true);
            status.SetRunStatus(ServerRunState.Running, false);
            return status;
        }

        private static CameraStatus CameraState(CameraConfig c) =>
            new CameraStatus { Id = c.Id, Name = c.Name, Type = c.CamType, Tags = c.Tags ?? new List<string>() }.Clone(true);

        public LicenseInfo GetLicenseInfo() => new LicenseInfo { LicenseOk = false, DongleAvailable = false, LastErrorMessage = "no licence" };

        public CameraStatus GetCameraStatus(string cameraId) => store.Config.Cameras.Where(c => c.Id == cameraId).Select(CameraState).FirstOrDefault();

        public CCSegment[] GetCameraSegments(string cameraId) => new CCSegment[0];

        public SegmentPartition GetCameraSegmentPartition(string cameraId, long fromTimeStamp) =>
            new SegmentPartition { TimeStampTicks = fromTimeStamp, Segments = new List<CCSegment>(), FinalPartition = true };

        public SegmentChangeList GetCameraSegmentsChangeList(string cameraId, long fromTimeStamp) =>
            new SegmentChangeList { TimeStampTicks = fromTimeStamp, Segments = new List<CCSegment>() };

        public List<CCSequence> GetSequences(string cameraId, string nameFilter, long beginFilter, long endFilter) => new List<CCSequence>();

        public List<ClientConnectionInfo> GetClientConnections() { lock (store.Lock) return store.Connections.ToList(); }

        public bool CheckUserPassword(string userName, string password) => Known(FindUser(userName, password));

        public bool HasRight(string userName, string password, string cameraId, uint right) => Allowed(FindUser(userName, password), cameraId, right);

        public bool CheckUserPasswordV4(LoginData logindata) => Known(FindUser(logindata));

        public bool HasRightV4(LoginData logindata, string cameraId, uint right) => Allowed(FindUser(logindata), cameraId, right);

        public bool HasRightV5(LoginData loginData, LoginData secondaryLoginData, string cameraId, uint right) =>
            Allowed(FindUser(loginData), cameraId, right) && (secondaryLoginData == null || Allowed(FindUser(secondaryLoginData), cameraId, right));

        public CCVersionUpgrade GetActualVersionUpdateData() => new CCVersionUpgrade();
        #endregion

        #region ICCCommand
        public int GetServerVersion() => ((store.V4 ? 4 : 3) << 24) | 1;

        public void DoCommand(int commandId, string cameraId, string userName, string password, string commandArg, long begin, long end) =>
            Command(commandId, cameraId, userName, commandArg, begin, end);

        public void DoCommandV4(int commandId, string cameraId, LoginData logindata, string commandArg, long begin, long end) =>
            Command(commandId, cameraId, logindata?.UserName, commandArg, begin, end);

        private static void Command(int commandId, string cameraId, string user, string arg, long begin, long end)
        {
            if (commandId < CCCommandId.Protect || commandId > CCCommandId.ResetInvalidFrameWarning)
                throw new FaultException<CCError>(new CCError(CCErrorCodes.UnknownCommand, "Unknown command " + commandId), "Unknown command " + commandId);
            store.Log($"DoCommand {commandId} camera {cameraId} user {user} arg {arg} {begin}..{end}");
        }
        #endregion

        #region ICCManagement (one-way callbacks only: Mono cannot carry two-way ones)
        public void Connect(string clientName) => store.Log("Connect " + clientName);

        public void Disconnect()
        {
            lock (store.Lock) store.Disconnects++;
            store.Log("Disconnect " + store.Disconnects);
        }

        public void ApplyConfiguration(string newConfiguration, int callbackId, Guid sessionId)
        {
            var callback = OperationContext.Current.GetCallbackChannel<ICCManagementCallback>();
            string text;
            try
            {
                var config = VideoServerConfiguration.DeserializeFromXml(newConfiguration, store.V4);
                lock (store.Lock)
                {
                    store.Config = config;
                    store.ConfigXml = newConfiguration;
                }
                text = $"Configuration applied: {config.Cameras.Count} camera(s)";
            }
            catch (Exception ex)
            {
                text = "Configuration refused: " + ex.Message;
            }
            store.Log("ApplyConfiguration " + text);
            callback.Report(callbackId, new[] { new ValidationMessage((int)ValidationMessageType.FORMATTEDCONTENT, text, 0, false) });
            callback.OperationFinished(callbackId);
        }

        public string ApplyDebugSettings(List<DebugSetting> settings, Guid sessionId)
        {
            store.DebugSettings = settings ?? new List<DebugSetting>();
            store.Log($"ApplyDebugSettings {store.DebugSettings.Count}");
            return "";
        }

        public CCManagementResult ApplyDynamicCameraConfiguration(string cameraId, CameraType camType, string camSourceConfig, Guid sessionId) => NotSupported();

        public CCManagementResult StartRecording(int callbackId, Guid sessionId) => NotSupported();

        public CCManagementResult StopRecording(Guid sessionId) => NotSupported();

        private static CCManagementResult NotSupported() => new CCManagementResult { Succeeded = false, Error = "not supported" };

        bool ICCManagement.Login(string username, string password) => Login(username, password).Successful;

        bool ICCManagement.LoginV4(LoginData logindata) => LoginV4(logindata).Successful;

        public int GetGigEDiagnosticsPort() => store.GigEPort;
        #endregion

        #region ICCConfigSession (KeepSessionAlive is two-way and never called)
        public int Connect()
        {
            lock (store.Lock) return ++store.NextClientId;
        }

        public CCConfigSessionData OpenSession(int clientId, string clientName)
        {
            lock (store.Lock)
            {
                var open = store.ConfigSession;
                store.Log($"OpenSession {clientId} {clientName}{(open == null || open.Value.ClientId == clientId ? "" : " refused, open by " + open.Value.Name)}");
                if (open != null && open.Value.ClientId != clientId)
                    return new CCConfigSessionData { IsSuccess = false, Message = $"The configuration is being edited by {open.Value.Name}" };
                store.ConfigSession = (clientId, clientName, open?.SessionId ?? Guid.NewGuid());
                return new CCConfigSessionData { IsSuccess = true, SessionId = store.ConfigSession.Value.SessionId, Message = "" };
            }
        }

        public void Disconnect(int clientId)
        {
            lock (store.Lock)
                if (store.ConfigSession?.ClientId == clientId)
                    store.ConfigSession = null;
            store.Log("Disconnect client " + clientId);
        }

        public void ChangeSessionUserName(Guid sessionId, string clientName)
        {
            lock (store.Lock)
            {
                var open = store.ConfigSession;
                if (open?.SessionId != sessionId)
                    throw new FaultException("Unknown session " + sessionId);
                store.ConfigSession = (open.Value.ClientId, clientName, sessionId);
            }
            store.Log($"ChangeSessionUserName {sessionId} {clientName}");
        }
        #endregion
    }
}

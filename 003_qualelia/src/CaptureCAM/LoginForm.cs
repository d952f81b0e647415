using qualelia.CaptureCAM.Utility.AD;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public class LoginForm : Form
    {
        private readonly string server;
        private readonly ApplicationToLogIn app;
        /// <summary>
        /// Kept only so InitAuthMode can build loginLogger with the assembly that called the public
        /// constructor.
        /// </summary>
        private Assembly callingAssembly;
        /// <summary>
        /// Created only by InitAuthMode, which the ScreenCam branch of the constructor skips; in
        /// that mode btnLogin_Click returns before any logging.
        /// </summary>
        private CCUserManagementLogging loginLogger;
        /// <summary>
        /// Replaced by a fresh snapshot on every login click, and by the authenticated object when
        /// a background attempt succeeds.
        /// </summary>
        private LoginData _loginData;

        /// <summary>
        /// The getter trims surrounding spaces and the setter stores the value as given, so reading
        /// back may differ from what was set.
        /// </summary>
        public string UserName
        {
            get
            {
                return tbUserName.Text.Trim();
            }
            set
            {
                tbUserName.Text = value;
            }
        }
        public string Password
        {
            get
            {
                return tbPassword.Text;
            }
            set
            {
                tbPassword.Text = value;
            }
        }

        public bool SavePassword
        {
            get
            {
                return ckSave.Checked;
            }
            set
            {
                ckSave.Checked = value;
            }
        }

        /// <summary>
        /// Read only in LoginForm_Load and ReEnableInput, so a change after the form loads takes
        /// effect at the next re-enable.
        /// </summary>
        public bool ShowSavePassword { get; set; } = true;

        public string OKButtonText
        {
            get
            {
                return btLogin.Text;
            }
            set
            {
                btLogin.Text = value;
            }
        }
        public string CancelButtonText
        {
            get
            {
                return btCancel.Text;
            }
            set
            {
                btCancel.Text = value;
            }
        }

        /// <summary>
        /// Filled by UpdateLblDomain from the user name box on every text change, which also
        /// overwrites any value assigned to Domain before then.
        /// </summary>
        public string DomainUserName { get; private set; }
        public string Domain { get; set; }
        /// <summary>
        /// Taken from the "current logged in user" radio button at each login click, just before
        /// the LoginData snapshot is built.
        /// </summary>
        public bool DoWindowsAuth { get; private set; }

        // GetCallingAssembly reports the assembly that called the public constructor, so each one
        // is marked NoInlining to keep the call chain as it is written.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoginForm() : this(null, ApplicationToLogIn.Undefined, Assembly.GetCallingAssembly())
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoginForm(string server) : this(server, ApplicationToLogIn.Undefined, Assembly.GetCallingAssembly())
        {
        }
               
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoginForm(string server, ApplicationToLogIn app) : this(server, app, Assembly.GetCallingAssembly())
        {
        }

        /// <summary>
        /// Every public constructor funnels here. ScreenCam mode only sets a header and labels,
        /// while any other mode also picks the authentication mode and creates the logger.
        /// </summary>
        private LoginForm(string server, ApplicationToLogIn app, Assembly callingAssembly)
        {
            this.callingAssembly = callingAssembly;
            InitializeComponent();
            // A null server becomes "localhost", and that value is used both in the title and for
            // every later service call.
            this.server = server ?? "localhost";
            this.app = app;
            lblDomain.ResetText();
            
            // In ScreenCam mode no authentication mode is initialised, and a click on OK later
            // closes the dialog without contacting a server.
            if (app == ApplicationToLogIn.ScreenCam)
            {
                this.Text = String.Format(Properties.Resources.LoginForm_Text_LoginTo, this.server);
                btLogin.Text = Properties.Resources.LoginForm_OK;
                ShowScreenCamHeader();
            }
            else
            {
                this.Text = String.Format(Properties.Resources.LoginForm_Text_ConnectTo, this.server);
                btLogin.Text = Properties.Resources.LoginForm_Connect;
                InitAuthMode();
            }
                        
            // Ties the domain caption's Enabled state to the user name box, so it greys out with
            // it when Windows login is chosen or while authentication runs.
            lblDomain.DataBindings.Add("Enabled", tbUserName, "Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void ShowScreenCamHeader()
        {
            pbHeader.Image = Properties.Resources.qualeliaCapture_ScreenCam;
            pbHeader.Width = 435;
        }

        /// <summary>
        /// When a user name is already filled in, focus goes to the password box instead.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tbUserName.Text))
            {
                tbUserName.Select();
            }
            else
            {
                tbPassword.Select();
            }
            ckSave.Visible = ShowSavePassword;

        }

        /// <summary>
        /// Picks the initial radio button. The designer starts with "current logged in user"
        /// checked, so the save caption set first matches that choice, and checking the other
        /// button raises rbtQualeliaUser_CheckedChanged, which relabels and re-enables the fields.
        /// </summary>
        private void InitAuthMode()
        {
            ckSave.Text = rbtQualeliaUser.Checked ? Properties.Resources.Login_SavePwd : Properties.Resources.Login_KeepCurrUsr;
            bool isInDomain = false;
            // A principal that starts with the machine name is a local account; for example
            // "PC01\bob" on machine PC01 leaves isInDomain false.
            if (Utility.AD.ADHelper.TryGetCurrentWindowsLogin(out string currentPrincipal, out _))
            {
                isInDomain = !currentPrincipal.StartsWith(Environment.MachineName,
                        StringComparison.CurrentCultureIgnoreCase);
            }

            // GetJoinInfo runs only for a non-local principal, and both it and its isDomain output
            // must be true to keep Windows login selected.
            if (isInDomain && Utility.ADGetInfo.GetJoinInfo(out bool isDomain, out string _) && isDomain)
            {
                rbtCurrentLoggedInUser.Checked = true;
            }
            else
            {
                rbtQualeliaUser.Checked = true;
            }
            loginLogger = new CCUserManagementLogging(callingAssembly, server);
        }

        /// <summary>
        /// Lazily builds a snapshot from the current fields if no login attempt has created one
        /// yet.
        /// </summary>
        public LoginData LoginData => _loginData ?? (_loginData = CreateNewLoginData());

        /// <summary>
        /// Stores the new object in _loginData as well as returning it. The background
        /// authentication therefore works on the same instance that the form later reads through
        /// LoginData.
        /// </summary>
        private LoginData CreateNewLoginData()
        {
            _loginData = new LoginData
            {
                UserName = UserName,
                Pwd = Password,
                Domain = Domain,
                DoWindowsAuth = DoWindowsAuth,
                SavePwd = SavePassword,
                DomainUserName = DomainUserName,
                Succeeded = true
            };
            return _loginData;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // DoWindowsAuth must be set before CreateNewLoginData, because the snapshot copies
                // it.
                DoWindowsAuth = rbtCurrentLoggedInUser.Checked;
                LoginData u = CreateNewLoginData();
                if (app == ApplicationToLogIn.ScreenCam)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }

                // Only domain accounts and Windows logins go to the server. A plain user name
                // closes the dialog right away.
                if (u.IsDomainAccount || u.DoWindowsAuth)
                {
                    loginLogger.AddLog("Domain user login attempt for user <<" +
                                       (u.DoWindowsAuth ? "LOCAL LOGGED IN USER" : u.UserName) + ">>");

                    // The flag goes from 0 to 1 for the first click only. Clicks made while an
                    // attempt is running do nothing, until AuthenticateLoginFinished resets the
                    // flag to 0.
                    if (Interlocked.Exchange(ref iIsAuthenticating, 1) == 0)
                    {
                        // The returned array holds the controls' previous Enabled states, which
                        // travel with the request so that a failure can restore them.
                        bool[] accessFlags = DisableInputForDomainAuthentication(
                            String.Format(Properties.Resources.DomainLogin_Authenticating, u.DomainUserName, u.Domain));
                        CCUserManagementLogging logger = loginLogger;
                        var authenticationRequest = new AuthenticationRequestData
                        {
                            Data = u,
                            VisualFlags = accessFlags,
                            Server = server,
                            SetLoginDataToFormAction = (string name) => { SetLoggedInUser(name); },
                            Logger = logger,
                        };
                        // LongRunning keeps the blocking AD and service calls off the shared pool.
                        // The continuation is not bound to the UI thread, which is why the
                        // handlers it calls use Invoke.
                        Task.Factory.StartNew(() => AuthenticateLogin(authenticationRequest), TaskCreationOptions.LongRunning)
                            .ContinueWith(AuthenticateLoginFinished);
                    }
                }
                else
                {
                    loginLogger.AddLog("Local user login attempt for user <<" + u.UserName + ">>");
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception exc)
            {
                // Exceptions are only logged; the dialog stays open with whatever input state it
                // had.
                loginLogger.AddLog(exc.Message);
            }
        }

        /// <summary>
        /// Returns false with a null task when there is no user name and no Windows login, or when
        /// the name has no user part after a backslash. For example, "corp\alice" is accepted with
        /// domain "corp" and user "alice", while "alice" or "corp\" is rejected.
        /// </summary>
        public static bool AuthenticateAsync(string username, string pwd, bool doWinAuth, bool savePwd,
                                            string serverHostName, out Task<AuthenticationResponseData> loginTask)
        {
            if (String.IsNullOrEmpty(username) && !doWinAuth)
            {
                loginTask = null;
                return false;
            }

            string domain = String.Empty, domainUserName = String.Empty;
            if (!doWinAuth)
            {
                // The caption output is discarded, so the application value passed here has no
                // effect.
                ParseUser(username, ApplicationToLogIn.Undefined, out domain, out _, out domainUserName);
                if (String.IsNullOrEmpty(domainUserName))
                {
                    loginTask = null;
                    return false;
                }
            }

            var u = new LoginData
            {
                UserName = username,
                Pwd = pwd,
                Domain = domain,
                DoWindowsAuth = doWinAuth,
                SavePwd = savePwd,
                DomainUserName = domainUserName,
                Succeeded = true
            };

            // Without visual flags or a form callback, AuthenticateWinUserLogin writes the
            // resolved Windows name straight into the LoginData through SetUser.
            var request = new AuthenticationRequestData
            {
                Data = u,
                VisualFlags = null,
                Server = serverHostName,
                SetLoginDataToFormAction = null,
                Logger = new CCUserManagementLogging("Async Authentication Call", serverHostName),
            };

            // The caller gets the authentication task itself; the continuation only flushes this
            // call's logger.
            loginTask = Task<AuthenticationResponseData>.Factory.StartNew(() => AuthenticateLogin(request), TaskCreationOptions.LongRunning);
            loginTask.ContinueWith(AuthenticateAsyncFinished);

            return true;
        }

        /// <summary>
        /// The logger is flushed only when the task did not fault.
        /// </summary>
        private static void AuthenticateAsyncFinished(Task<AuthenticationResponseData> t)
        {
            if (!t.IsFaulted)
            {
                t.Result.Logger?.FlushAsync();
            }
        }

        /// <summary>
        /// The flag order (Windows radio, app-user radio, password, user name, save box, login
        /// button) must match the indexes that ReEnableInput reads back.
        /// </summary>
        private bool[] DisableInputForDomainAuthentication(string progressMessage)
        {
            bool[] accessFlags = new bool[]
            {
                rbtCurrentLoggedInUser.Enabled,
                rbtQualeliaUser.Enabled,
                tbPassword.Enabled,
                tbUserName.Enabled,
                ckSave.Enabled,
                btLogin.Enabled
            };

            rbtCurrentLoggedInUser.Enabled = false;
            rbtQualeliaUser.Enabled = false;
            tbPassword.Enabled = false;
            tbUserName.Enabled = false;
            ckSave.Enabled = false;
            btLogin.Enabled = false;
            ckSave.Visible = false;

            pb.Visible = true;
            lblProgress.Visible = true;
            lblProgress.Text = progressMessage;
            lblProgress.ForeColor = Color.Black;
            // normalFont is captured only after the first error, so this restores the regular font
            // after an earlier error made the label bold.
            if (normalFont != null)
            {
                lblProgress.Font = normalFont;
            }

            return accessFlags;
        }

        /// <summary>
        /// Restores each control's saved Enabled state by index. It then shows the error in bold
        /// red, or hides the progress label when there is no error.
        /// </summary>
        private void ReEnableInput(bool[] inputAccessFlags, string errorMessage)
        {
            rbtCurrentLoggedInUser.Enabled = inputAccessFlags[0];
            rbtQualeliaUser.Enabled = inputAccessFlags[1];
            tbPassword.Enabled = inputAccessFlags[2];
            tbUserName.Enabled = inputAccessFlags[3];
            ckSave.Enabled = inputAccessFlags[4];
            btLogin.Enabled = inputAccessFlags[5];
            // Visibility follows ShowSavePassword rather than the saved flags, because the flags
            // hold Enabled states only.
            ckSave.Visible = ShowSavePassword;

            pb.Visible = false;
            if (!String.IsNullOrEmpty(errorMessage))
            {
                lblProgress.Text = errorMessage;
                lblProgress.ForeColor = Color.Red;
                // Both fonts are static, so every LoginForm instance shares the normal font taken
                // from the first label that showed an error, along with its bold variant.
                if (normalFont == null) normalFont = lblProgress.Font;
                if (errorFont == null) errorFont = new Font(normalFont, FontStyle.Bold);
                lblProgress.Font = errorFont;
            }
            else
            {
                lblProgress.Visible = false;
                if (normalFont != null)
                {
                    lblProgress.Font = normalFont;
                }
            }
        }

        /// <summary>
        /// Shared by all instances and by AuthenticateAsync. Each uncached attempt overwrites the
        /// entry for its server and credentials with the response and its time, and CheckCache
        /// honours an entry for 15 minutes.
        /// </summary>
        private static readonly ConcurrentDictionary<(string serverName, LoginData data), (AuthenticationResponseData response, DateTime time)>
            loginCache = new(new CachedLoginDataComparer());

        //there can be multiple concurrent requests depending on the time it took to get the cached result (probably intercepted mostly during debug)
        //use a concurrent dictionary with pseudo atomic value updates to make sure only one refresh is started at a time per request
        //this is desirable because the returned value will have silentAD == true and that will be used later
        private static readonly ConcurrentDictionary<(string serverName, LoginData data), bool>
            refreshingCache = new(new CachedLoginDataComparer());

        /// <summary>
        /// Compares the server plus the credential fields only, so SavePwd, Succeeded, the SIDs and
        /// the group lists never split cache entries.
        /// </summary>
        private class CachedLoginDataComparer : IEqualityComparer<(string serverName, LoginData data)>
        {
            public bool Equals((string serverName, LoginData data) x, (string serverName, LoginData data) y)
            {
                return x.serverName == y.serverName &&
                       x.data.DoWindowsAuth == y.data.DoWindowsAuth &&
                       x.data.UserName == y.data.UserName && x.data.Pwd == y.data.Pwd &&
                       x.data.Domain == y.data.Domain && x.data.DomainUserName == y.data.DomainUserName;
            }

            /// <summary>
            /// Adds up the hashes of the same fields that Equals compares, so equal keys get equal
            /// hashes. The sum wraps silently on overflow under C#'s default unchecked arithmetic.
            /// </summary>
            public int GetHashCode((string serverName, LoginData data) x)
            {
                LoginData ld = x.data;
                int hash = ld.DoWindowsAuth.GetHashCode();
                if (ld.UserName != null) hash += ld.UserName.GetHashCode();
                if (ld.Pwd != null) hash += ld.Pwd.GetHashCode();
                if (ld.Domain != null) hash += ld.Domain.GetHashCode();
                if (ld.DomainUserName != null) hash += ld.DomainUserName.GetHashCode();
                if (x.serverName != null) hash += x.serverName.GetHashCode();
                return hash;
            }
        }

        private class AuthenticationRequestData
        {
            public LoginData Data { get; init; }
            public bool[] VisualFlags { get; init; }
            public string Server { get; init; }
            public Action<string> SetLoginDataToFormAction { get; init; }
            public CCUserManagementLogging Logger { get; init; }
            /// <summary>
            /// The background refresh sets this to false, so its own AuthenticateLogin call skips
            /// CheckCache and cannot start another refresh.
            /// </summary>
            public bool UseCache = true;
        }

        /// <summary>
        /// Carries VisualFlags back with the result so the UI thread can restore the controls that
        /// were disabled for the attempt.
        /// </summary>
        public class AuthenticationResponseData
        {
            public CUserOperationResult Result { get; set; }
            public bool[] VisualFlags { get; set; }
            public LoginData AuthenticationData { get; set; }
            public CCUserManagementLogging Logger { get; set; }
        }

        /// <summary>
        /// Returns true when a cached entry is at most 15 minutes old; an entry stored at minute 0
        /// still hits at minute 14 but misses at minute 16. Whether or not it hits, a background
        /// re-authentication starts unless one is already marked as running for the key.
        /// </summary>
        private static bool CheckCache(string server, AuthenticationRequestData request, out CUserOperationResult cachedData)
        {
            LoginData u = request.Data;

            cachedData = null;
            bool cacheHit = false;
            
            //check in cache
            var key = (server, u);
            if (loginCache.TryGetValue(key, out var x) &&
                x.time.AddMinutes(15) >= DateTime.Now)
            {
                request.Logger?.AddLog("Found cached data for <<" + (u.IsDomainAccount ? u.Domain + "\\" + u.DomainUserName : u.UserName) + ">>");
                // The result goes through its Clone method, and the SID array and group lists are
                // copied, so the caller gets new objects rather than the ones stored in the cache.
                cachedData = x.response.Result.Clone();
                request.Data.UserSID = x.response.AuthenticationData.UserSID?.Clone() as byte[];
                request.Data.MappedAdGroupSids = x.response.AuthenticationData.MappedAdGroupSids?.ToList();
                request.Data.MappedAdGroupNames = x.response.AuthenticationData.MappedAdGroupNames?.ToList();
                cacheHit = true;
            }

            //refresh
            bool didRefresh;
            if (!refreshingCache.TryGetValue(key, out didRefresh) || !didRefresh)
            {
                // don't start multiple refreshes
                refreshingCache[key] = true;
                
                request.Logger?.AddLog("Refreshing cache for <<" + (u.IsDomainAccount ? u.Domain + "\\" + u.DomainUserName : u.UserName) + ">>");

                // Runs a full uncached authentication on a fresh LoginData holding only the
                // credential fields. Its finally block in AuthenticateLogin stores a new entry
                // stamped with the current time.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        AuthenticateLogin(new AuthenticationRequestData
                        {
                            Data = new LoginData
                            {
                                UserName = u.UserName,
                                Pwd = u.Pwd,
                                Domain = u.Domain,
                                DoWindowsAuth = u.DoWindowsAuth,
                                SavePwd = u.SavePwd,
                                DomainUserName = u.DomainUserName,
                                Succeeded = u.Succeeded
                            },
                            Server = request.Server,
                            Logger = request.Logger,
                            UseCache = false,
                        });
                    }
                    finally
                    {
                        // Cleared in finally, so a refresh that ends in an exception still lets
                        // the next lookup start another one.
                        refreshingCache[key] = false;
                    }
                }, TaskCreationOptions.LongRunning);
            }

            return cacheHit;
        }

        /// <summary>
        /// Returns a response in every case. For a Windows login or a named domain it loads the
        /// server's mapped groups and hands off to AuthenticateWinUserLogin or
        /// AuthenticateDomainLogin; anything else succeeds locally without a server call.
        /// </summary>
        private static AuthenticationResponseData AuthenticateLogin(AuthenticationRequestData request)
        {
            AuthenticationResponseData result = new AuthenticationResponseData()
            {
                Result = new CUserOperationResult(),
                VisualFlags = request.VisualFlags,
                AuthenticationData = request.Data,
                Logger = request.Logger,
            };

            // This check sits outside the try, so the finally block below, which dereferences
            // request.Data, never runs with null data.
            if (request.Data == null)
            {
                result.Result.Message = Properties.Resources.DomainLogin_NoData;
                return result;
            }

            bool cacheHit = false;

            try
            {
                // Windows logins skip the cache here, because their user name is filled in only
                // inside AuthenticateWinUserLogin, which checks the cache after that step.
                if (!request.Data.DoWindowsAuth && request.UseCache && CheckCache(request.Server, request, out var cachedData))
                {
                    cacheHit = true;
                    result.Result = cachedData;
                    request.Data.IsAuthenticated = result.Result.Successful;
                    return result;
                }


                if (request.Data.DoWindowsAuth || !String.IsNullOrEmpty(request.Data.Domain))
                {
                    var mappedGroups = GetMappedAdGroups(request.Server, result);

                    // A null list means the service call failed, and GetMappedAdGroups has already
                    // written the message into result.
                    if (mappedGroups == null)
                    {
                        return result;
                    }

                    if (request.Data.DoWindowsAuth)
                    {
                        // cacheHit is passed by ref so that a hit found inside stops the finally
                        // block below from overwriting the cached entry with the cached result.
                        return AuthenticateWinUserLogin(request, mappedGroups, result, ref cacheHit);
                    }

                    if (!String.IsNullOrEmpty(request.Data.Domain))
                    {
                        return AuthenticateDomainLogin(request, mappedGroups, result);
                    }
                }

                result.Result.Successful = true;
                return result;
            }
            catch (Exception e)
            {
                Utility.Logging.HandleSilent(e, CCLogger.GetErrorMethodName());
                result.Result.Message = Properties.Resources.DomainLogin_Error;
                return result;
            }
            finally
            {
                // Every outcome that did not come from the cache is stored, including failures and
                // caught exceptions, so a failed attempt is also served from the cache for up to
                // 15 minutes.
                if (!cacheHit)
                {
                    request.Data.IsAuthenticated = result.Result.Successful;
                    loginCache[(request.Server, request.Data)] = (result, DateTime.Now);
                }
            }
        }

        /// <summary>
        /// Logs in against the domain, records the user's SID, then asks the server for the mapped
        /// groups. Failures reported as AdException become user-facing messages, and any other
        /// exception reaches AuthenticateLogin's catch.
        /// </summary>
        private static AuthenticationResponseData AuthenticateDomainLogin(AuthenticationRequestData request, List<MappedAdGroup> mappedGroups, AuthenticationResponseData result)
        {
            try
            {
                Action<string> logAction = null;
                if (request.Logger != null)
                {
                    logAction = (str) => request.Logger.AddLog(str);
                }

                Utility.AD.ADHelper.PerformDomainLogin(request.Data.Domain, request.Data.DomainUserName, request.Data.Pwd, logAction, out SecurityIdentifier sid);

                // The SID is stored in binary form only when the login returned one with a nonzero
                // length.
                if (sid != null && sid.BinaryLength > 0)
                {
                    byte[] sidData = new byte[sid.BinaryLength];
                    sid.GetBinaryForm(sidData, 0);
                    request.Data.UserSID = sidData;
                }
                if (!RetrieveMappedDomainGroups(request.Data, request.Logger, request.Server, mappedGroups, out string errMsg))
                {
                    result.Result.Message = errMsg;
                    return result;
                }
                result.Result.Successful = true;
                return result;
            }
            catch (AdException ex)
            {
                result.Result.Message = GetAdLoginErrorMessage(ex.ErrorCode, ex.JoinedDomain,
                                                               request.Data.Domain, request.Data.DomainUserName);
                result.Result.ErrorCode = (int)ex.ErrorCode;
                return result;
            }
        }

        /// <summary>
        /// Resolves the current Windows principal and rejects local machine accounts. It then
        /// copies the name into the request data, checks the cache with the completed key, and asks
        /// the server for the mapped groups.
        /// </summary>
        private static AuthenticationResponseData AuthenticateWinUserLogin(AuthenticationRequestData request,
                                                                           List<MappedAdGroup> mappedGroups,
                                                                           AuthenticationResponseData result,
                                                                           ref bool cacheHit                                                                           
                                                                          )
        {
            if (!Utility.AD.ADHelper.TryGetCurrentWindowsLogin(out string name, out Exception exc))
            {
                result.Result.Message = Properties.Resources.DomainLogin_WindowsPrincipalError;
                return result;
            }
            // This is the same machine-name prefix test InitAuthMode uses: "PC01\bob" on machine
            // PC01 is treated as not on a domain.
            if (name.StartsWith(Environment.MachineName, StringComparison.CurrentCultureIgnoreCase))
            {
                result.Result.Message = Properties.Resources.DomainLogin_WinUserNotOnDomain;
                return result;
            }

            request.Logger?.AddLog("Found current logged in account <<" + name + ">>");

            // SetLoggedInUser uses Invoke, which blocks until the UI thread has applied the name.
            // The shared LoginData therefore holds it before the cache check below.
            if (request.SetLoginDataToFormAction != null)
            {
                //must modify data on the UI thread
                request.SetLoginDataToFormAction(name);
            }
            else
            {
                request.Data.SetUser(name, request.Data.Pwd);
            }

            if (request.UseCache && CheckCache(request.Server, request, out var cachedData))
            {
                cacheHit = true;
                result.Result = cachedData;
                request.Data.IsAuthenticated = result.Result.Successful;
                return result;
            }
                        
            if (!RetrieveMappedDomainGroups(request.Data, request.Logger, request.Server, mappedGroups, out string errMsg))
            {
                result.Result.Message = errMsg;
                return result;
            }
            result.Result.Successful = true;
            return result;
        }

        /// <summary>
        /// Returns null on failure and leaves the reason in result. ActionNotSupportedException
        /// from the WCF client means the server does not offer the operation, and any other
        /// exception is reported as the server being unavailable.
        /// </summary>
        private static List<MappedAdGroup> GetMappedAdGroups(string serverAddress, AuthenticationResponseData result)
        {
            try
            {
                using CCUserManagementClient client = new CCUserManagementClient(serverAddress);
                return client.GetMappedAdGroups();
            }
            catch (ActionNotSupportedException)
            {
                result.Result.Message = Properties.Resources.AdNotSupported;
            }
            catch (Exception exc)
            {
                Utility.Logging.HandleSilent(exc, CCLogger.GetErrorMethodName());
                result.Result.Message = Properties.Resources.UserManagement_ServerNotAvailable;
            }
            return null;
        }

        /// <summary>
        /// Returns true only when the server reports success. On failure the error code is mapped
        /// to a message, falling back to the server's own message when the mapping returns an empty
        /// string.
        /// </summary>
        private static bool RetrieveMappedDomainGroups(LoginData ld, CCUserManagementLogging logger, string server, List<MappedAdGroup> mappedGroupsOnServer, out string error)
        {
            try
            {
                using CCUserManagementClient client = new CCUserManagementClient(server);
                CUserOperationResult result = client.RetrieveMappedDomainGroups(ld, logger, mappedGroupsOnServer);
                if (result.Successful)
                {
                    error = null;
                    return true;
                }

                error = GetAdLoginErrorMessage((AdHelperErrors)result.ErrorCode, result.User,
                                                ld.Domain,
                                                ld.DomainUserName);
                if (String.IsNullOrEmpty(error))
                {
                    error = result.Message;
                }
                return false;
            }
            catch (Exception exc)
            {
                Utility.Logging.HandleSilent(exc, CCLogger.GetErrorMethodName());
                error = Properties.Resources.UserManagement_ServerNotAvailable;
                return false;
            }
        }

        /// <summary>
        /// 0 means idle and 1 means an attempt is running; it is changed only through Interlocked.
        /// </summary>
        private int iIsAuthenticating;
        /// <summary>
        /// Set in OnFormClosing so that work finishing after the dialog closes skips the UI
        /// updates.
        /// </summary>
        private bool bIsClosed;

        /// <summary>
        /// Runs on a worker thread. It ignores results for a closed form or a faulted task, and it
        /// always resets the authentication flag so that a new attempt can start.
        /// </summary>
        private void AuthenticateLoginFinished(Task<AuthenticationResponseData> t)
        {
            try
            {
                if (bIsClosed || t.IsFaulted)
                {
                    return;
                }

                AuthenticationResponseData r = t.Result;
                if (r.Result.Successful)
                {
                    // Adopts the authenticated object, which for form-started attempts is the same
                    // instance CreateNewLoginData stored.
                    _loginData = r.AuthenticationData;
                    HandleAuthenticateOK(r.Logger);
                }
                else
                {
                    HandleAuthenticateError(r.Result.Message, r.VisualFlags, r.Logger);
                }
            }
            finally
            {
                Interlocked.Exchange(ref iIsAuthenticating, 0);
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread when called from a worker thread. Any exception,
        /// including one from Invoke, is discarded.
        /// </summary>
        private void HandleAuthenticateError(string error, bool[] flags, CCUserManagementLogging logger)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<string, bool[], CCUserManagementLogging>(HandleAuthenticateError),
                           error, flags, logger);
                    return;
                }
                logger?.AddLog("Login Failed: " + error);

                LoginData.IsAuthenticated = false;
                ReEnableInput(flags, error);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Setting DialogResult to OK on the UI thread closes the dialog when it is shown modally.
        /// </summary>
        private void HandleAuthenticateOK(CCUserManagementLogging logger)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<CCUserManagementLogging>(HandleAuthenticateOK),logger);
                    return;
                }
                LoginData.IsAuthenticated = true;
                logger?.AddLog("Login Succeeded");

                DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing once the form is closing, and otherwise applies the Windows name to the
        /// shared LoginData on the UI thread.
        /// </summary>
        private void SetLoggedInUser(string name)
        {
            if (bIsClosed) return;
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<string>(SetLoggedInUser), name);
                    return;
                }
                LoginData.SetUser(name, LoginData.Pwd);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on every user name edit, so Domain, DomainUserName and the caption always follow
        /// the typed text.
        /// </summary>
        private void UpdateLblDomain(string user)
        {
            ParseUser(user, app, out string domain, out string domainName, out string domainUserName);
            lblDomain.Text = domainName;
            Domain = domain;
            DomainUserName = domainUserName;
        }

        /// <summary>
        /// Codes without a mapping return an empty string, which RetrieveMappedDomainGroups relies
        /// on to fall back to the server's message.
        /// </summary>
        private static string GetAdLoginErrorMessage(AdHelperErrors error, string joinedDomain,
                                                     string domain, string username)
        {
            switch (error)
            {
                case AdHelperErrors.DomainAccessError:
                    return Properties.Resources.DomainLogin_ComputerNotJoinedInADomain;
                case AdHelperErrors.PasswordDoesntMatchError:
                    return String.Format(Properties.Resources.DomainLogin_BadLogin,
                                         username, domain);
                case AdHelperErrors.UnknownDomainError:
                    return String.Format(Properties.Resources.DomainLogin_DomainNotFoundFromCurr,
                                         joinedDomain, domain, username);
                case AdHelperErrors.UnknownUserError:
                    return String.Format(Properties.Resources.DomainLogin_UnknownUser, domain);
                case AdHelperErrors.SecurityError:
                    return Properties.Resources.DomainLogin_SecurityError;
                case AdHelperErrors.UnspecifiedError:
                    return String.Format(Properties.Resources.DomainLogin_UnknownError, joinedDomain);
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Splits at the first backslash. For example, "corp\alice" gives domain "corp" and user
        /// "alice", while "\alice" and "alice" give no domain and the local caption. The domain
        /// part is trimmed, but the user part is not, and "corp\" yields an empty user.
        /// </summary>
        private static void ParseUser(string user, ApplicationToLogIn app, out string domain,
                                             out string domainCaption, out string domainUserName)
        {
            int nIndex = user.IndexOf(@"\");
            domain = String.Empty;
            if (nIndex > 0)
            {
                domain = user.Substring(0, nIndex).Trim();
            }
            if (String.IsNullOrEmpty(domain))
            {
                domainCaption = (app == ApplicationToLogIn.ScreenCam) ? Properties.Resources.LocalUserScreenCam : Properties.Resources.LocalUser;
                domainUserName = String.Empty;
                return;
            }

            domainCaption = String.Format(Properties.Resources.DomainUser, domain);
            if (nIndex > 0 && user.Length > nIndex + 1)
            {
                domainUserName = user.Substring(nIndex + 1);
                return;
            }
            domainUserName = String.Empty;
        }

        /// <summary>
        /// The static fonts are shared across instances and are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        static Font errorFont;
        static Font normalFont;

        /// <summary>
        /// bIsClosed is raised after the base handler runs, and pending logs are flushed without
        /// waiting.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            bIsClosed = true;
            loginLogger?.FlushAsync();
        }


        /// <summary>
        /// A user name of "admin" in application-user mode cannot save its password, so the box is
        /// unchecked and locked; any other name unlocks it.
        /// </summary>
        private void tbUserName_TextChanged(object sender, EventArgs e)
        {
            if ("admin".Equals(tbUserName.Text, StringComparison.OrdinalIgnoreCase) && rbtQualeliaUser.Checked)
            {
                ckSave.Enabled = false;
                ckSave.Checked = false;
            }
            else ckSave.Enabled = true;

            UpdateLblDomain(tbUserName.Text.Trim());
        }

        /// <summary>
        /// Both radio buttons are wired to this handler, so switching modes runs it twice with the
        /// same final state. The user fields are editable only in application-user mode.
        /// </summary>
        private void rbtQualeliaUser_CheckedChanged(object sender, EventArgs e)
        {
            tbPassword.Enabled = rbtQualeliaUser.Checked;
            tbUserName.Enabled = rbtQualeliaUser.Checked;
            ckSave.Enabled = !rbtQualeliaUser.Checked || !"admin".Equals(tbUserName.Text, StringComparison.OrdinalIgnoreCase);
            // The &= can only clear the check for "admin"; it never turns saving on.
            ckSave.Checked &= !("admin".Equals(tbUserName.Text, StringComparison.OrdinalIgnoreCase));
            ckSave.Text = rbtQualeliaUser.Checked ? Properties.Resources.Login_SavePwd : Properties.Resources.Login_KeepCurrUsr;
        }

        public void SetAuthMode(bool bUseLocalWindowsLogin)
        {
            if (bUseLocalWindowsLogin)
            {
                rbtCurrentLoggedInUser.Checked = true;
            }
            else
            {
                rbtQualeliaUser.Checked = true;
            }
        }

        /// <summary>
        /// Locks the dialog into application-user mode with a read-only name. Setting the text
        /// raises TextChanged, which updates the domain caption.
        /// </summary>
        public void ForceUserName(string name)
        {
            rbtQualeliaUser.Checked = true;
            rbtCurrentLoggedInUser.Enabled = false;
            rbtQualeliaUser.Enabled = false;
            tbUserName.Text = name;
            tbUserName.ReadOnly = true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls and applies localised resources. "current logged in user" starts
        /// checked, Enter triggers btLogin through AcceptButton, and btCancel closes the dialog
        /// with DialogResult Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginForm));
            this.label1 = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.btLogin = new System.Windows.Forms.Button();
            this.ckSave = new System.Windows.Forms.CheckBox();
            this.rbtCurrentLoggedInUser = new System.Windows.Forms.RadioButton();
            this.rbtQualeliaUser = new System.Windows.Forms.RadioButton();
            this.lblDomain = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pbHeader = new System.Windows.Forms.PictureBox();
            this.pb = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbUserName
            // 
            resources.ApplyResources(this.tbUserName, "tbUserName");
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.TextChanged += new System.EventHandler(this.tbUserName_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btLogin
            // 
            resources.ApplyResources(this.btLogin, "btLogin");
            this.btLogin.Name = "btLogin";
            this.btLogin.UseVisualStyleBackColor = true;
            this.btLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // ckSave
            // 
            resources.ApplyResources(this.ckSave, "ckSave");
            this.ckSave.Name = "ckSave";
            this.ckSave.UseVisualStyleBackColor = true;
            // 
            // rbtCurrentLoggedInUser
            // 
            resources.ApplyResources(this.rbtCurrentLoggedInUser, "rbtCurrentLoggedInUser");
            this.rbtCurrentLoggedInUser.Checked = true;
            this.rbtCurrentLoggedInUser.Name = "rbtCurrentLoggedInUser";
            this.rbtCurrentLoggedInUser.TabStop = true;
            this.rbtCurrentLoggedInUser.UseVisualStyleBackColor = true;
            this.rbtCurrentLoggedInUser.CheckedChanged += new System.EventHandler(this.rbtQualeliaUser_CheckedChanged);
            // 
            // rbtQualeliaUser
            // 
            resources.ApplyResources(this.rbtQualeliaUser, "rbtQualeliaUser");
            this.rbtQualeliaUser.Name = "rbtQualeliaUser";
            this.rbtQualeliaUser.UseVisualStyleBackColor = true;
            this.rbtQualeliaUser.CheckedChanged += new System.EventHandler(this.rbtQualeliaUser_CheckedChanged);
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(239)))));
            this.pnlTop.Controls.Add(this.pbHeader);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // pbHeader
            // 
            resources.ApplyResources(this.pbHeader, "pbHeader");
            this.pbHeader.Image = global::qualelia.CaptureCAM.Properties.Resources.qualeliaCapture;
            this.pbHeader.Name = "pbHeader";
            this.pbHeader.TabStop = false;
            // 
            // pb
            // 
            resources.ApplyResources(this.pb, "pb");
            this.pb.Name = "pb";
            this.pb.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btLogin;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.rbtQualeliaUser);
            this.Controls.Add(this.rbtCurrentLoggedInUser);
            this.Controls.Add(this.ckSave);
            this.Controls.Add(this.btLogin);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btLogin;
        private System.Windows.Forms.CheckBox ckSave;
        private System.Windows.Forms.RadioButton rbtCurrentLoggedInUser;
        private System.Windows.Forms.RadioButton rbtQualeliaUser;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.PictureBox pbHeader;
        private System.Windows.Forms.ProgressBar pb;
        private System.Windows.Forms.Label lblProgress;

        #endregion
    }
}

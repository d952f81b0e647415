/*
 * Wraps a WCF net.tcp channel to the user-management service on port 14809 and keeps it alive with
 * a ping every five seconds. The constructor opens the channel with a shared binding, hooks the
 * channel's Faulted and Closed events and starts the ping timer. A ping failure or a channel close
 * ends in SafeClose, which stops the timer, logs out, closes or aborts the channel and raises
 * OnChannelClosed. iPingState coordinates the timer thread with SafeClose. Successful logins keep
 * their credentials in CurrentUser, so a replacement client built from an old one can log in
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Timers;
using qualelia.CaptureCAM.Properties;
using qualelia.CaptureCAM.Utility;
using qualelia.CaptureCAM.Utility.AD;
using qualelia.Logging;
using Timer = System.Timers.Timer;

namespace qualelia.CaptureCAM
{
    public class CCUserManagementClient : ClientBase<ICCUserManagement3>, ICCUserManagement3, ICCUserManagement2, ICCUserManagement
    {
        /// <summary>
        /// Raised from SafeClose's finally block, so it fires after every SafeClose call, whether
        /// the channel was closed or aborted.
        /// </summary>
        public event EventHandler OnChannelClosed;
        /// <summary>
        /// Set only by a successful Login or LoginV4 and cleared by Logout; the copy constructor
        /// reads it to log the new client in again.
        /// </summary>
        private LoginData CurrentUser { get; set; }
        
        private static readonly NetTcpBinding binding;
        private static readonly string endpoint;

        private Timer tmrPing;
        private const int pingTimerTimeoutMSecs = 5000;
        /// <summary>
        /// Ping coordination state: 0 idle, 1 a ping is running in tmrPing_Elapsed, 2 closing; once
        /// it is 2 the timer handler returns at once and never restarts the timer.
        /// </summary>
        private int iPingState;

        static CCUserManagementClient()
        {
            // Plain TCP with no security and no reliable session; 20*1024*1024 is 20,971,520
            // bytes, used for both the largest message and the buffer, which buffered transfer
            // requires to be equal.
            binding = new NetTcpBinding(SecurityMode.None, false);
            binding.OpenTimeout = TimeSpan.FromSeconds(5);
            binding.SendTimeout = TimeSpan.FromSeconds(20);
            binding.ReceiveTimeout = TimeSpan.FromSeconds(20);
            binding.MaxReceivedMessageSize = 20*1024*1024;
            binding.MaxBufferSize = 20*1024*1024;
            binding.MaxBufferPoolSize = 4 * 1024 * 1024;
            binding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            binding.MaxConnections = 100;

            if (binding.ReliableSession != null) binding.ReliableSession.Enabled = false;

            endpoint = $@"net.tcp://{{0}}:{14809}/CCUserManagement";
        }

        public CCUserManagementClient() : this("localhost")
        { }

        /// <summary>
        /// Set whenever no ping is running; it starts set so SafeClose does not wait when no ping
        /// has happened, and tmrPing_Elapsed resets it for the duration of a ping.
        /// </summary>
        private readonly ManualResetEvent evTimerStopped = new ManualResetEvent(true);

        public CCUserManagementClient(string address) 
            : base(binding, new EndpointAddress(string.Format(endpoint, address)))
        {
            // Raises the serializer's object-graph item limit before the channel is used, so large
            // replies are not rejected by the default limit.
            SetMaxItemsInObjectGraph(this.ChannelFactory, 5000000);

            this.InnerChannel.Faulted += OnChannelClose;
            this.InnerChannel.Closed += OnChannelClose;

            // Elapsed runs on a thread-pool thread; the state check in tmrPing_Elapsed keeps at
            // most one ping running at a time.
            tmrPing = new Timer(pingTimerTimeoutMSecs);
            tmrPing.Elapsed += tmrPing_Elapsed;
            tmrPing.Start();
        }
        
        /// <summary>
        /// Builds a fresh connection to address and, when old is given, logs in with the
        /// credentials the old client last logged in with; a failed login there is only logged by
        /// Reconnect.
        /// </summary>
        public CCUserManagementClient(string address, CCUserManagementClient old) : this(address)
        {
            if (old != null)
                Reconnect(old.CurrentUser);
        }

        /// <summary>
        /// Walks every operation of the contract and sets MaxItemsInObjectGraph on each one that
        /// carries a DataContractSerializerOperationBehavior; operations without one are left
        /// unchanged.
        /// </summary>
        private void SetMaxItemsInObjectGraph(ChannelFactory factory, int maxItems)
        {
            foreach (OperationDescription op in factory.Endpoint.Contract.Operations)
            {
                var dataContractBehavior =
                    op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>()
                        as System.ServiceModel.Description.DataContractSerializerOperationBehavior;
                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = maxItems;
                }
            }
        }

        private void OnChannelClose(object sender, EventArgs e)
        {
            SafeClose();
        }

        public void SafeClose()
        {
            try
            {
                // Marks the client as closing; if a ping was in progress (previous state 1), waits
                // up to 5000 ms for tmrPing_Elapsed to signal before disposing the timer it uses.
                if (Interlocked.Exchange(ref iPingState, 2) == 1)
                    evTimerStopped.WaitOne(pingTimerTimeoutMSecs);

                if (tmrPing != null)
                {
                    tmrPing.Stop();
                    tmrPing.Elapsed -= tmrPing_Elapsed;
                    tmrPing.Dispose();
                    tmrPing = null;
                }

                // The handlers are removed before Close, so the Closed event raised by Close does
                // not call SafeClose a second time.
                this.InnerChannel.Faulted -= OnChannelClose;
                this.InnerChannel.Closed -= OnChannelClose;

                try
                {
                    // Logout clears CurrentUser before the service call, so the credentials are
                    // gone even if the call fails; its exceptions are ignored so that closing
                    // continues.
                    Logout();
                }
                catch (Exception)
                { }

                // A faulted channel cannot be closed gracefully, so it is aborted instead.
                if (this.InnerChannel.State != CommunicationState.Faulted)
                    this.InnerChannel.Close();
                else
                    this.InnerChannel.Abort();

            }
            catch (CommunicationException)
            {
                // Close can throw on a broken connection or a timeout; aborting releases the
                // channel in either case.
                this.InnerChannel.Abort();
            }
            catch (TimeoutException)
            {
                this.InnerChannel.Abort();
            }
            catch (Exception ex)
            {
                this.InnerChannel.Abort();
                qualeliaLogger.DebugFormat("Unexpected exception in CCUserManagementClient::SafeClose: {0}", ex);
            }
            finally
            {
                OnChannelClosed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void tmrPing_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Only the change from 0 to 1 runs a ping; an Elapsed event during a running ping, or
            // any event after SafeClose set state 2, returns immediately.
            if (Interlocked.CompareExchange(ref iPingState, 1, 0) != 0)
                return;

            evTimerStopped.Reset();
            try
            {
                if (iPingState != 1 || tmrPing == null)
                    return;

                tmrPing.Stop();
                Ping();
                
                // Restarts the timer only if the state is still 1; if SafeClose moved it to 2
                // during the ping, the timer stays stopped.
                if (Interlocked.CompareExchange(ref iPingState, 0, 1) == 1)
                    tmrPing.Start();
            }
            catch (Exception ex)
            {
                Utility.Logging.HandleSilent(ex, "CCUserManagementClient tmrPing_Elapsed");
                // Signals before calling SafeClose because the state is still 1 here, so SafeClose
                // would otherwise wait the full 5000 ms on this same event.
                evTimerStopped.Set();
                SafeClose();
            }
            finally
            {
                evTimerStopped.Set();
            }
        }

        #region ICCUserManagement3 members wrapper implementation

        public void Ping()
        {
            this.Channel.Ping();
        }

        public bool IsUserManagementOn()
        {
            return this.Channel.IsUserManagementOn();
        }

        /// <summary>
        /// Stores the credentials only when the service reports success; a null or failed result
        /// leaves the earlier CurrentUser in place.
        /// </summary>
        public CUserOperationResult Login(string username, string password)
        {
            var res = this.Channel.Login(username, password);
            if (res != null && res.Successful)
                this.CurrentUser = new LoginData(username, password);
            return res;
        }

        /// <summary>
        /// Tries LoginV4 first; any exception falls back to Login with the same user name and
        /// password, which on success stores a new LoginData built from those two values instead of
        /// loginData.
        /// </summary>
        public CUserOperationResult LoginV4(LoginData loginData)
        {
            try
            {
                var res = this.Channel.LoginV4(loginData);
                if (res != null && res.Successful)
                    this.CurrentUser = loginData;
                return res;
            }
            catch (Exception) //ICCUser4 not supported
            {
                return Login(loginData.UserName, loginData.Pwd);
            }
        }

        public void Logout()
        {
            this.CurrentUser = null;
            this.Channel.Logout();
        }

        public string GetListOfUsers()
        {
            return this.Channel.GetListOfUsers();
        }

        public CUserOperationResult ApplyUsers(string listOfUsers, Guid sessionId)
        {
            return this.Channel.ApplyUsers(listOfUsers, sessionId);
        }

        public CUserOperationResult SetPassword(string username, string password, Guid sessionId)
        {
            return this.Channel.SetPassword(username, password, sessionId);
        }

        public List<MappedAdGroup> GetMappedAdGroups()
        {
            return this.Channel.GetMappedAdGroups();
        }

        public void SendLoginLogging(List<CCUserManagementLog> loggings)
        {
            this.Channel.SendLoginLogging(loggings);
        }

        public CUserOperationResult ChangePassword(LoginData logindata)
        {
            return this.Channel.ChangePassword(logindata);
        }
        #endregion
        #region Helper methods

        /// <summary>
        /// Does nothing without stored credentials; errors are logged silently so the new client
        /// stays usable.
        /// </summary>
        private void Reconnect(LoginData loginData)
        {
            if (loginData == null) return;

            try
            {
                this.LoginV4(loginData);
            }
            catch (Exception ex)
            {
                Utility.Logging.HandleSilent(ex, "CCUserManagementClient Reconnect");
            }
        }

        /// <summary>
        /// Writes into loginData the SIDs and names of the server's mapped AD groups the user
        /// belongs to. A null server list returns failure with Resources.AdNotSupported, an
        /// AdException becomes a failed result carrying its error code and joined domain, and every
        /// other path, including finding no groups, returns success.
        /// </summary>
        public CUserOperationResult RetrieveMappedDomainGroups(LoginData loginData,
            CCUserManagementLogging logger, List<MappedAdGroup> mappedGroupsOnServer)
        {
            logger?.AddLog($"There exist {mappedGroupsOnServer?.Count ?? 0} AD groups on the server.");
            var identitySids = new List<byte[]>();
            var identityNames = new List<string>();
            if (mappedGroupsOnServer != null)
            {
                try
                {
                    // indexDict keys are used below as positions in mappedGroupsOnServer, so this
                    // list keeps the server list's order.
                    var listOfAdGroups = mappedGroupsOnServer.Select(grp => new ADHelper.ADGroup(grp.Name, grp.Domain, grp.SID)).ToList();
                    System.Action<string> logDelegate = null;
                    if (logger != null)
                        logDelegate = (msg) => { logger.AddLog(msg); };
                    if (ADHelper.TryGetGroupMembership(loginData.Domain, loginData.DomainUserName, loginData.Pwd, listOfAdGroups, logDelegate
                        , out var indexDict, out var allRootDomainGroup))
                    {
                        logger?.AddLog($"{indexDict.Count} mapped groups found");
                        foreach (var idx in indexDict)
                        {
                            byte[] sidBytes = null;
                            var sid = idx.Value;
                            var mappedGroup = mappedGroupsOnServer[idx.Key];
                            // A group whose SID text cannot be converted to bytes is logged and
                            // skipped, so identitySids and identityNames stay the same length and
                            // in step.
                            if (ADHelper.TryGetSidBytes(sid, ref sidBytes))
                            {
                                byte[] allRootDomainSid = null;
                                // UserSID is set from allRootDomainGroup for each group whose SID
                                // parses, so it ends with that value when at least one group SID
                                // parses.
                                if (ADHelper.TryGetSidBytes(allRootDomainGroup, ref allRootDomainSid))
                                    loginData.UserSID = allRootDomainSid;
                                identitySids.Add(sidBytes);
                                identityNames.Add(mappedGroup.Name);
                            }
                            else
                                logger?.AddLog($"Could not parse SID <<{sid}>>");
                        }
                        // Both lists are replaced only when the membership lookup succeeds;
                        // otherwise loginData keeps its previous values.
                        loginData.MappedAdGroupSids = identitySids;
                        loginData.MappedAdGroupNames = identityNames;
                    }
                    else
                        logger?.AddLog("No mapped groups found");

                }
                catch (AdException ex)
                {
                    return new CUserOperationResult
                    {
                        Successful = false,
                        ErrorCode = (int) ex.ErrorCode,
                        Message = null,
                        User = ex.JoinedDomain
                    };
                }
            }
            else
            {
                return new CUserOperationResult
                {
                    Successful = false,
                    Message = Resources.AdNotSupported
                };
            }
            return new CUserOperationResult {Successful = true};
        }
        #endregion
    }
}

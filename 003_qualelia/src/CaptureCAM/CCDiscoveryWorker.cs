/*
 * Finds servers on the local network by UDP multicast through ServiceLocator, in two ways. A
 * long-running search started by SearchCaptureCamServersAsync hands every reply to
 * ServiceDiscovered, which parses it, keeps one entry per host name in ccUdpServers and tells
 * subscribed handlers on thread-pool tasks; SearchCaptureCamServersFinished then clears the
 * running flag and signals evCancel. SearchServers instead runs a blocking one-shot search with
 * its own locator, cancelling any running background search first and starting it again
 * afterwards. Shared state is guarded by asyncUdpStateObject and subscriberLock, taken in that
 * order whenever both are held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
    #region qualeliaHD-PDA.Discovery

    public class CCDiscoveryWorker : IDisposable, IServiceDiscovered
    {
        /// <summary>
        /// Passed with the multicast address, port and timeout to every ServiceLocator this class
        /// creates.
        /// </summary>
        private static readonly Guid DiscoveryGuid = new Guid("{D5EDD44D-2AC9-401b-9224-C295ECC6D517}");
        private static readonly IPAddress DiscoveryIP = new IPAddress(1309087726L); //"238.23.7.78"
        private const int DiscoveryPort = 2378;
		private const int DiscoveryTimeoutInMSeconds = 3000; //this can take some time in multi-network-card-systems

        /// <summary>
        /// An int rather than a bool so Interlocked.CompareExchange can switch it; 1 while a
        /// background search runs, 0 otherwise.
        /// </summary>
        private int bIsUdpDiscovering = 0;
        /// <summary>
        /// Servers found by the current background search; replaced by a new list each time a
        /// search starts, and handed out by reference from GetUdpServers and Subscribe.
        /// </summary>
        private List<CCDiscoverdServer> ccUdpServers = null;

        /// <summary>
        /// Token source of the current background search, replaced under asyncUdpStateObject at
        /// each start and cancelled by CancelUdpSearch.
        /// </summary>
        private CancellationTokenSource cts = null;
        /// <summary>
        /// Stored as the error text after a cancel, so GetUdpServers reports the cancel.
        /// </summary>
        private readonly string cancelMessage;

        public CCDiscoveryWorker(string canceltext)
        {
            cancelMessage = canceltext;
            // This locator is reused by every background search; SearchServers creates its own
            // instead.
            udpServiceLocator = new ServiceLocator(DiscoveryGuid, DiscoveryIP, DiscoveryPort, DiscoveryTimeoutInMSeconds, true, true);
        }

        #region asyncDiscovery

        private readonly object asyncUdpStateObject = new object();

        public bool SearchCaptureCamServersAsync()
        {
            // Only the caller that moves the flag from 0 to 1 starts a search; a call while one
            // runs returns false without touching any state.
            if (Interlocked.CompareExchange(ref bIsUdpDiscovering, 1, 0) == 0)
            {
                qualeliaLogger.DebugFormat("CCDiscoveryWorker SearchCaptureCamServersAsync start");
                ccUdpServers = null;

                try
                {
                    ccUdpServers = new List<CCDiscoverdServer>();
                    errorUdpMsg = "";

                    lock (asyncUdpStateObject)
                    {
                        if (cts != null)
                            cts.Dispose();
                        // The previous token source is disposed before a new one replaces it, so
                        // each search has its own token.
                        cts = new CancellationTokenSource();
                    }
                    // Reset before starting so a later CancelUdpSearch waits until
                    // SearchCaptureCamServersFinished sets it again.
                    evCancel.Reset();
                    udpServiceLocator.LocateServiceAsync(this, SearchCaptureCamServersFinished, -1, cts.Token);
                }
                catch (Exception ex)
                {
                    qualeliaLogger.Log(ex, "CCDiscoveryClient SearchCaptureCamServersAsync");
                    // Clearing the flag here lets a later call try again after a failed start.
                    bIsUdpDiscovering = 0;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The responses argument is not read; servers were already gathered one at a time in
        /// ServiceDiscovered.
        /// </summary>
        private void SearchCaptureCamServersFinished(List<ServiceLocator.HostResponse> responses)
        {
            qualeliaLogger.DebugFormat("CCDiscoveryWorker SearchCaptureCamServersAsync stop");
            bIsUdpDiscovering = 0;
            // Releases any CancelUdpSearch that is waiting for the search to end.
            evCancel.Set();
        }

        /// <summary>
        /// The list returned is the live list, not a copy, so servers found later in the same
        /// search still appear in it until the next search replaces it; error is empty unless the
        /// search was cancelled.
        /// </summary>
        public void GetUdpServers(out string error, out List<CCDiscoverdServer> servers)
        {
            lock (asyncUdpStateObject)
            {
                error = errorUdpMsg;
                servers = this.ccUdpServers;
            }
        }

        private readonly object subscriberLock = new object();
        private List<IDiscoveryHandler> subscribers = new List<IDiscoveryHandler>();
        /// <summary>
        /// A null handler is ignored, and after Dispose has set subscribers to null this does
        /// nothing.
        /// </summary>
        public void Unsubscribe(IDiscoveryHandler handler)
        {
            if (handler == null)
                return;

            lock (this.subscriberLock)
            {
                if (this.subscribers == null)
                    return;
                this.subscribers.Remove(handler);
            }
        }


        /// <summary>
        /// The list is read and the handler added inside asyncUdpStateObject, which
        /// ServiceDiscovered also holds while adding and reporting a server, so each server is
        /// either in the returned list already or reported to the handler later. A null handler,
        /// one already subscribed, or a call after Dispose only returns the list.
        /// </summary>
        public void Subscribe(IDiscoveryHandler handler, out List<CCDiscoverdServer> servers)
        {
            if (handler == null)
            {
                servers = this.ccUdpServers;
                return;
            }
            // The same lock order as ServiceDiscovered, which invokes the subscribers.
            lock (this.asyncUdpStateObject)
            lock (this.subscriberLock)
            {
                if (this.subscribers == null)
                {
                    servers = this.ccUdpServers;
                    return;
                }
                if (this.subscribers.Contains(handler))
                {                   
                    servers = this.ccUdpServers;
                    return;
                }
                lock (this.asyncUdpStateObject)
                {
                    servers = this.ccUdpServers;
                    this.subscribers.Add(handler);
                }
            }
        }

        public void CancelUdpSearch()
        {
            // Cancels and waits up to 6000 ms for the background search to finish.
            CancelUdpSearch(true, 6000);
        }

        public void CancelUdpSearch(bool waitForFinish, int milliSecondsTimeout)
        {
            try
            {
                // Does nothing when no background search is running.
                if (bIsUdpDiscovering == 1 && cts != null)
                {
                    cts.Cancel();
                    // Set after cancelling so GetUdpServers reports the cancel text instead of an
                    // empty error.
                    errorUdpMsg = cancelMessage;
                    if (waitForFinish)
                    {
                        // A negative timeout would make WaitOne wait forever, so it is clamped to
                        // 0, which only checks the event once.
                        if (milliSecondsTimeout < 0)
                        {
                            milliSecondsTimeout = 0;
                        }
                        // The wait ends early when SearchCaptureCamServersFinished sets evCancel;
                        // on timeout the method returns while the search may still be ending.
                        evCancel.WaitOne(milliSecondsTimeout);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not passed on to the caller.
                qualeliaLogger.Log(ex, "CCDiscoveryClient CancelUdpSearch");
            }
        }

        /// <summary>
        /// Blocking search that returns a fresh list: null when the token is cancelled or an error
        /// occurs, an empty list when nothing valid answered. If a background search was running,
        /// it is cancelled first and restarted in finally on every exit path.
        /// </summary>
        public List<CCDiscoverdServer> SearchServers(object state)
        {
            bool wasRunning = bIsUdpDiscovering == 1;
            try
            {
                CancellationToken cancellationToken;
                // Only a boxed CancellationToken is used; null or any other state means the search
                // cannot be cancelled.
                if (state == null || state.GetType() != typeof(CancellationToken))
                {
                    cancellationToken = CancellationToken.None;
                }
                else
                {
                    cancellationToken = (CancellationToken)state;
                }

                if (cancellationToken.IsCancellationRequested)
                    return null;

                if (wasRunning)
                    CancelUdpSearch();

                if (cancellationToken.IsCancellationRequested)
                    return null;

                errorUdpMsg = string.Empty;
                List<CCDiscoverdServer> searchResults = new List<CCDiscoverdServer>();
                List<ServiceLocator.HostResponse> responses = null;
                // A separate locator is created and disposed for this single search.
                using (ServiceLocator oServiceLocator = new ServiceLocator(DiscoveryGuid, DiscoveryIP, DiscoveryPort, DiscoveryTimeoutInMSeconds, true, false))
                {
                    responses = oServiceLocator.LocateService(cancellationToken);
                }

                if (responses != null)
                {
                    foreach (ServiceLocator.HostResponse response in responses)
                    {
                        if (cancellationToken.IsCancellationRequested)
                            return null;

                        // The raw reply bytes come from the RawMessage property; a value that is
                        // not a byte array gives null through as, which ParseRawMessage rejects.
                        byte[] rawMsg = response.EndpointProperties[RawMessagePropName] as byte[];
                        CCDiscoverdServer server = ParseRawMessage(rawMsg, response.IPAddress);
                        // Unlike ServiceDiscovered, replies are not merged by host name here, so
                        // each valid reply adds its own entry.
                        if (server != null)
                            searchResults.Add(server);
                    }
                }

                return searchResults;
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex, "CCDiscoveryClient SearchServers");
                return null;
            }
            finally
            {
                if (wasRunning)
                    SearchCaptureCamServersAsync();
            }
        }

        /// <summary>
        /// Accepts a reply only if it holds at least the 88 bytes of ResponseMessage (six 32-bit
        /// fields plus 64 name characters); longer replies are cut to that size, e.g. 100 bytes use
        /// the first 88, while 80 bytes or null give null.
        /// </summary>
        private CCDiscoverdServer ParseRawMessage(byte[] rawMsg, IPAddress remoteAddress)
        {
            //the receiving of the message
            int nSize = Marshal.SizeOf(typeof(ResponseMessage));
            if (rawMsg != null && nSize <= rawMsg.Length)
            {
                // The bytes go through an unmanaged buffer because PtrToStructure reads from a
                // pointer; the buffer is freed in finally even if marshalling throws.
                IntPtr ptr = Marshal.AllocHGlobal(nSize);
                try
                {
                    Marshal.Copy(rawMsg, 0, ptr, nSize);
                    ResponseMessage response = (ResponseMessage)Marshal.PtrToStructure(ptr, typeof(ResponseMessage));

                    // Both the message type and the message version must pass; any other reply
                    // yields null.
                    if (response.IsValidResponseMessage && response.IsQualeliaServer)
                    {
                        CCDiscoverdServer server = new CCDiscoverdServer(response.Host, response.VersionNr, response.PortNr, remoteAddress);
                        return server;
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
            return null;
        }

        enum HandlerInvokeType
        {
            Discovered,
            Removed
        };
        /// <summary>
        /// Each handler runs on its own thread-pool task, so the caller, which holds
        /// asyncUdpStateObject and subscriberLock, is not held up by slow handlers; tasks may run
        /// in any order and at the same time. The try covers picking and scheduling the handler,
        /// while the handler itself runs later.
        /// </summary>
        private void InvokeSubscribers(CCDiscoverdServer srv, HandlerInvokeType invokeType)
        {
            if (srv == null)
                return;

            lock (this.subscriberLock)
            {
                if (this.subscribers != null && this.subscribers.Count > 0)
                {
                    foreach (IDiscoveryHandler subscriber in this.subscribers)
                    {
                        try
                        {
                            // Null entries in the list are skipped.
                            if (subscriber == null)
                                continue;
                            Action<CCDiscoverdServer> invokeHandler = null;
                            switch (invokeType)
                            {
                                case HandlerInvokeType.Discovered:
                                    invokeHandler = subscriber.OnServerDiscovered;
                                    break;
                                case HandlerInvokeType.Removed:
                                    invokeHandler = subscriber.OnServerRemoved;
                                    break;                                
                            }

                            if (invokeHandler != null)
                                Task.Run(() => { invokeHandler(srv); });
                        }
                        catch (Exception ex)
                        {
                            qualeliaLogger.Log(ex, "CCDiscoveryClient InvokeSubscribers");
                        }
                    }
                }
            }
        }


        #endregion asyncDiscovery
        public void Dispose()
        {
            qualeliaLogger.DebugFormat("CCDiscoveryWorker Dispose");
            // Cancels and waits up to 6000 ms before tearing down, so the locator is not disposed
            // while its search is still being cancelled.
            this.CancelUdpSearch();
            qualeliaLogger.DebugFormat("CCDiscoveryWorker UdpSearch is disposed");

            lock (this.subscriberLock)
            {
                subscribers.Clear();
                // A null list is the marker that Subscribe, Unsubscribe and InvokeSubscribers
                // check, turning them into no-ops after Dispose.
                this.subscribers = null;
            }

            if (this.cts != null)
            {
                cts.Dispose();
            }
            if (this.udpServiceLocator != null)
            {
                this.udpServiceLocator.Dispose();
                this.udpServiceLocator = null;
            }
            qualeliaLogger.DebugFormat("CCDiscoveryWorker UdpSearch is disposed RETURNING");
        }

        /// <summary>
        /// Called for each reply of a background search; a server is added and reported only if no
        /// stored server has the same host name ignoring case, e.g. "CAM1" after "cam1" is dropped.
        /// The name compared is the one after ParseHost, so the local machine appears as localhost.
        /// </summary>
        public void ServiceDiscovered(ServiceLocator.HostResponse host)
        {
            if (host == null)
            {
                return;
            }
            try
            {
                byte[] rawMsg = host.EndpointProperties[RawMessagePropName] as byte[];
                CCDiscoverdServer server = ParseRawMessage(rawMsg, host.IPAddress);
                if (server != null)
                {
                    lock (this.asyncUdpStateObject)
                    {
                        // Recreated if null, e.g. when SearchCaptureCamServersAsync has just
                        // cleared the list and not yet created the new one.
                        if (ccUdpServers == null)
                            ccUdpServers = new List<CCDiscoverdServer>();
                        if (ccUdpServers.All((foundSrv) => { return string.Compare(foundSrv.HostName, server.HostName, true) != 0; }))
                        {
                            ccUdpServers.Add(server);
                            // Subscribers are told while the lock is still held, which keeps
                            // additions and notifications in the order Subscribe relies on.
                            InvokeSubscribers(server, HandlerInvokeType.Discovered);
                        }
                    }
                }               
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex, "CCDiscoveryClient ServiceDiscovered");
            }
        }

        /// <summary>
        /// Sequential ANSI layout mirrors the reply bytes field by field; the bytes are copied
        /// as-is, so the 32-bit values are read in the machine's own byte order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        struct ResponseMessage
        {
            UInt32 size;
            UInt32 msgType;
            UInt32 msgVersion;
            UInt32 softwareVersion;
            UInt32 controlPortNr;
            UInt32 licensedCameras;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            string name;

            public bool IsValidResponseMessage
            {
                // Compared against responseMsgId; any other message type is rejected.
                get { return msgType == responseMsgId; }
            }
            
            public string Host
            {
                // A name that marshals to null becomes an empty string, which CCDiscoverdServer
                // treats as localhost.
                get { return name ?? string.Empty; }
            }

            public int PortNr
            {
                get { return (int)controlPortNr; }
            }

            public string VersionNr
            {
                get
                {
                    return string.Format("{0}.{1}.{2}.{3}",
                            (softwareVersion >> 24) & softwareVersionMask,
                            (softwareVersion >> 16) & softwareVersionMask,
                            (softwareVersion >> 8) & softwareVersionMask,
                            softwareVersion & softwareVersionMask
                        );
                }
            }

            public bool IsQualeliaServer
            {
                get
                {
                    // Message versions 0 and 1 are rejected.
                    return msgVersion > 1;
                }
            }
        }

        /// <summary>
        /// Key of the reply property that holds the raw bytes parsed by ParseRawMessage.
        /// </summary>
        private const string RawMessagePropName = "RawMessage";
        private const string HostNamePropName = "HostName";
        private const string PortNrPropName = "PortNr";
        private const string VersionPropName = "Version";
        private const string IsQualeliaPropName = "IsQualelia";

        private const int responseMsgId = 2;
        private const uint softwareVersionMask = 0xff;
        private const int MaxHostNameLength = 64;
        private ServiceLocator udpServiceLocator = null;

        /// <summary>
        /// Manual-reset event: reset when a background search starts and set when it finishes, so
        /// CancelUdpSearch can wait for the end.
        /// </summary>
        private readonly ManualResetEvent evCancel = new ManualResetEvent(false);

        /// <summary>
        /// Empty unless set to the cancel text; GetUdpServers reads it under asyncUdpStateObject.
        /// </summary>
        private string errorUdpMsg = "";
    }

    public class CCDiscoverdServer
    {
        internal CCDiscoverdServer(string host, string version, int portNr, IPAddress remoteAddress)
        {
            ParseHost(host, remoteAddress);
            this.Version = version;
            this.PortNr = portNr;
        }
        private void ParseHost(string host, IPAddress remoteAddress)
        {
            if (string.IsNullOrEmpty(host))
            {
                this.HostName = "localhost";
                this.IpAddressV4 = "127.0.0.1";
                this.IsParsedSuccess = true;
                return;
            }
            try
            {
                string localName = Environment.MachineName;
                string searchName = host;
                // Testing indexOfDot > 0 keeps a name that starts with a dot whole.
                int indexOfDot = host.IndexOf('.');
                if (indexOfDot > 0)
                    host = host.Substring(0, indexOfDot);

                if (string.Equals(localName, host, StringComparison.OrdinalIgnoreCase))
                {
                    this.HostName = "localhost";
                    this.IpAddressV4 = "127.0.0.1";
                    this.IsParsedSuccess = true;
                    return;
                }

                this.HostName = host;
                string strIpAddress = string.Empty;                
                bool bHasIPv4Address = false;
                bool bHasIPv6Address = false;

                // The sender's IPv4 address is preferred, so DNS is asked only when the reply came
                // over IPv6 or without an address; IpAddressV6 stays unset on this path.
                if (remoteAddress != null && remoteAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    var remoteBytes = remoteAddress.GetAddressBytes();
                    if (remoteBytes.Length == 4)
                    {
                        bHasIPv4Address = true;
                        strIpAddress = $"{remoteBytes[0]}.{remoteBytes[1]}.{remoteBytes[2]}.{remoteBytes[3]}";
                    }
                }

                if (bHasIPv4Address)
                {
                    IpAddressV4 = strIpAddress;
                    IsParsedSuccess = true;
                    return;
                }

                // The lookup uses the full name with its domain and keeps the first IPv4 and the
                // first IPv6 address, stopping once both are found.
                IPHostEntry hostEntry = Dns.GetHostEntry(searchName);
                if (hostEntry == null)
                    throw new Exception(string.Format("Unable to get IPHostEntry for <<{0}>>", host ?? ""));

                foreach (IPAddress ipAdess in hostEntry.AddressList)
                {
                    if (ipAdess == null)
                        continue;
                    if (!bHasIPv4Address && ipAdess.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        this.IpAddressV4 = ipAdess.ToString();
                        bHasIPv4Address = true;
                    }
                    else if (!bHasIPv6Address && ipAdess.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        this.IpAddressV6 = ipAdess.ToString();
                        bHasIPv6Address = true;
                    }
                    if (bHasIPv4Address && bHasIPv6Address)
                        break;
                }
                IsParsedSuccess = true;
            }
            catch (Exception ex)
            {
                // On any failure the short name is kept, both addresses are emptied and
                // IsParsedSuccess is false; the error is logged and not thrown.
                Utility.Logging.HandleSilent(ex, "CCDiscoveredServer ParseHost host <<{0}>>", host);
                this.HostName = host;
                this.IpAddressV4 = string.Empty;
                this.IpAddressV6 = string.Empty;
                this.IsParsedSuccess = false;
            }
        }

        public string HostName { get; set; }
        public string IpAddressV4 { get; set; }
        public string IpAddressV6 { get; set; }
        public bool IsParsedSuccess { get; private set; }
        public string Version { get; set; }
        /// <summary>
        /// Always true for every instance.
        /// </summary>
        public bool IsQualeliaServer
        {
            get
            {
                return true;
            }
        }
        public int PortNr { get; set; }



        /// <summary>
        /// A new Guid per instance, so two objects for the same host still have different ids.
        /// </summary>
        public Guid Id = Guid.NewGuid();
    }
    #endregion qualeliaHD-PDA.Discovery

}

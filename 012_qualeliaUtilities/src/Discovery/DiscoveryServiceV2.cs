/*
 * Implements UDP multicast discovery in two independent halves. Publishing binds a shared socket
 * to the port of the qualeliaAll entry and joins its multicast group on each active Ethernet or
 * Wi-Fi interface. A background thread then answers requests naming this service or the
 * qualeliaAll id with a unicast reply: service Guid, version byte and UTF-8 JSON properties.
 * Locating opens a client on a system-chosen port and sends the Guid and version byte to the
 * group, once or on a repeating timer. A second thread parses the replies and passes them to the
 * callback. Each loop ends when the matching stop method sets its flag and closes its socket;
 * Dispose calls both stop methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.Logging;

namespace qualelia.Utilities.Discovery
{
    internal class DiscoveryServiceV2 : IDisposable
    {
        /// <summary>
        /// Written after the 16-byte Guid in requests and replies. On the locate side the received
        /// byte is passed on, not compared.
        /// </summary>
        private static readonly byte Version = 2;

        /// <summary>
        /// Set by the stop methods on another thread and polled by the receive loops. They are set
        /// before the socket closes, so the resulting receive error is not logged.
        /// </summary>
        private bool PublishStop = false;
        private bool LocateStop = false;

        /// <summary>
        /// Socket for locating; publishers send their replies back to its port.
        /// </summary>
        private System.Net.Sockets.UdpClient? UdpClient;
        /// <summary>
        /// Socket for publishing, bound to the shared discovery port.
        /// </summary>
        private System.Net.Sockets.UdpClient? UdpServer;
        private bool disposedValue;

        private bool IPV6 { get; init; }
        private DiscoverableService Service { get; init; }
        private Microsoft.Extensions.Logging.ILogger? Logger { get; init; }
        private short TTL { get; init; }
        private int TriggerTime { get; init; }
        private int Timeout { get; init; }
        private Thread? LocateThread;
        private Thread? PublishThread;
        /// <summary>
        /// TriggerTimer repeats requests when locating with repeat; TimeoutTimer fires once to end
        /// a single-shot locate.
        /// </summary>
        private Timer? TriggerTimer { get; set; } = null;
        private Timer? TimeoutTimer { get; set; } = null;
        private Interfaces.Discovery.IQualeliaDiscoveryResponseHandler? Callback { get; set; }

        /// <summary>
        /// Cached reply sent for every matching request. It is rebuilt in StartPublish and whenever
        /// a ProvideProperties handler reports a change.
        /// </summary>
        private byte[] responseMsg = [];

        /// <summary>
        /// Group address and port that requests go to, set by StartLocate; RunLocate stops while it
        /// is null.
        /// </summary>
        private System.Net.IPEndPoint? ServerEndpoint;

        internal DiscoveryServiceV2(DiscoverableService service,
                                    bool ipv6,
                                    short ttl,
                                    int triggerTime,
                                    int timeout,
                                    Microsoft.Extensions.Logging.ILogger? logger = null)
        {
            this.IPV6 = ipv6;
            this.Service = service;
            this.Logger = logger;
            this.TTL = ttl;
            this.Timeout = timeout;
            this.TriggerTime = triggerTime;
        }

        /// <summary>
        /// Is invoked when the response is about to be sent out.
        /// Allows the caller to modify the supplied dictionary to provide more information.
        /// </summary>
        public event Func<System.Collections.IDictionary, bool>? ProvideProperties;

        /// <summary>
        /// The properties of this response that are send out if requested.
        /// </summary>
        private QualeliaDiscoveryResponseData? properties { get; set; }
        
        /// <summary>
        /// Creates the response message to be sent out from the specified properties.
        /// </summary>
        /// <param name="properties">The properties to be send out.</param>
        /// <returns>A byte array that contains the formatted message.</returns>
        private byte[] CreateMessageFromProperties(QualeliaDiscoveryResponseData properties)
        {
            // Layout: 16 bytes of service Guid, one version byte, then the JSON text, so the JSON
            // starts at offset 17.
            List<byte> result = new();
            result.AddRange(Service.ServiceId.ToByteArray());
            result.Add(Version);
            result.AddRange(System.Text.Encoding.UTF8.GetBytes(properties.ToJson()));
            return result.ToArray();
        }

        /// <summary>
        /// Helper to invoke the event.
        /// </summary>
        protected bool OnProvideProperties(System.Collections.IDictionary properties)
        {
            // With several subscribers, the invocation returns only the last handler's result.
            // With none, false keeps the cached reply.
            if (ProvideProperties != null && properties != null)
                return ProvideProperties(properties);
            else
                return false;
        }

        /// <summary>
        /// Start publishing the service on the network.
        /// </summary>
        internal void StartPublish(QualeliaDiscoveryResponseData properties)
        {
            // A service equal to the qualeliaAll entry never publishes; it can only locate.
            if (Service.ServiceId != QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].ServiceId)
            {
                // Kept so RunPublish can offer their EndpointProperties to ProvideProperties
                // handlers before each reply.
                this.properties = properties;
                this.responseMsg = CreateMessageFromProperties(properties);
                this.PublishStop = false;

                // Every service binds the same qualeliaAll port on all local addresses; a null
                // port becomes 0, letting the system pick one.
                System.Net.IPEndPoint endpoint = new(IPV6 ? System.Net.IPAddress.IPv6Any : System.Net.IPAddress.Any,
                                                     QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].Port ?? 0);
                this.UdpServer = new(IPV6 ? System.Net.Sockets.AddressFamily.InterNetworkV6 : System.Net.Sockets.AddressFamily.InterNetwork);
                // Address reuse must be set before Bind, so that several publishers on one host
                // can bind the shared port.
                this.UdpServer.ExclusiveAddressUse = false;
                this.UdpServer.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket,
                                                      System.Net.Sockets.SocketOptionName.ReuseAddress,
                                                      true);
                this.UdpServer.Client.Bind(endpoint);
                // Time-to-live for the unicast replies sent from this socket.
                this.UdpServer.Ttl = TTL;

                // Started before the group joins below. As a background thread it does not keep
                // the process alive.
                this.PublishThread = new Thread(this.RunPublish);
                this.PublishThread.IsBackground = true;
                this.PublishThread.Name = QualeliaProductDiscoveryService.PublishThreadName;
                this.PublishThread.Start();

                List<System.Net.IPAddress> addresses = [];
                foreach (var item in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Only Wi-Fi and Ethernet interfaces that are up are used. For each one, the
                    // first unicast address of the chosen family is taken, and the break then
                    // moves on to the next interface.
                    if (item.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211 ||
                        item.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet)
                    {
                        if (item.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                        {
                            foreach (var addr in item.GetIPProperties().UnicastAddresses)
                            {
                                if (addr.Address.AddressFamily == (IPV6 ? System.Net.Sockets.AddressFamily.InterNetworkV6 : System.Net.Sockets.AddressFamily.InterNetwork))
                                {
                                    // The IPv6 join needs the interface index, which is the scope id of the
                                    // interface's link-local address.
                                    addresses.Add(IPV6 ? new System.Net.IPAddress(addr.Address.GetAddressBytes(),
                                        item.GetIPProperties().UnicastAddresses.Select(u => u.Address).FirstOrDefault(a => a.IsIPv6LinkLocal)?.ScopeId ?? 0) : addr.Address);
                                    break;
                                }
                            }
                        }
                    }
                }

                foreach (var address in addresses)
                {
                    try
                    {
                        // Loopback addresses are not joined.
                        if (!System.Net.IPAddress.IsLoopback(address))
                        {
                            if (this.IPV6)
                            {
                                // IPv6 joins by interface index, carried here in the scope id;
                                // IPv4 joins by the interface's local address.
                                UdpServer.JoinMulticastGroup((int)address.ScopeId, QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].AddressV6);
                            }
                            else
                            {
                                UdpServer.JoinMulticastGroup(QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].Address, address);
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        // A failed join is logged at debug level, and the remaining interfaces are
                        // still tried.
                        Logger?.LogDebug($"Error joining multicast for {address}. {ex.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Stop publishing the service.
        /// </summary>
        internal void StopPublish()
        {
            // Set first so RunPublish treats the error from the closing socket as a stop and does
            // not log it.
            PublishStop = true;

            try
            {
                try
                {
                    // Leaving the group may throw on a socket that never joined. That error is
                    // ignored so Close still runs.
                    UdpServer?.DropMulticastGroup(IPV6 ? QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].AddressV6 : QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].Address);
                }
                catch { }
                // Closing unblocks the pending Receive in RunPublish, and the null ends its loop
                // condition.
                UdpServer?.Close();
                UdpServer = null;
            }
            catch { }
        }

        /// <summary>
        /// Run the thread that listens for discovery requests.
        /// </summary>
        internal void RunPublish()
        {
            System.Net.IPEndPoint? remoteEndpoint = null;
            // Only its length is used here: it gives how many leading bytes of a request hold the
            // requested Guid.
            byte[] serviceIdData = Service.ServiceId.ToByteArray();

            while (!PublishStop && UdpServer != null)
            {
                try
                {
                    // Blocks until a datagram arrives and fills remoteEndpoint with its sender,
                    // which is where the reply goes.
                    byte[]? dataIncoming = UdpServer.Receive(ref remoteEndpoint);
                    // A packet must be longer than the 16-byte Guid, so a bare Guid is ignored;
                    // bytes after the Guid are not inspected.
                    if (dataIncoming != null && dataIncoming.Length > serviceIdData.Length)
                    {
                        // Extract service ID from incoming packet
                        ReadOnlySpan<byte> dataIncomingSpan = new ReadOnlySpan<byte>(dataIncoming);
                        ReadOnlySpan<byte> receivedData = dataIncomingSpan[..serviceIdData.Length];
                        Guid receivedGuid = new Guid(receivedData.ToArray());

                        // Answers requests for this service or for the qualeliaAll id, so a locate
                        // with that id reaches every publisher.
                        if (receivedGuid == Service.ServiceId || receivedGuid == QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].ServiceId)
                        {
                            // Handlers may edit the EndpointProperties dictionary. The reply is
                            // rebuilt from the updated properties only when the invocation returns
                            // true.
                            if (properties != null && OnProvideProperties(properties.EndpointProperties))
                            {
                                responseMsg = CreateMessageFromProperties(properties);
                            }
                            // Sent unicast to the requester's address and port, not to the group.
                            UdpServer?.Send(responseMsg, responseMsg.Length, remoteEndpoint);
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Errors after a stop come from the closed socket and are expected, so only
                    // errors while running are logged.
                    if (!PublishStop)
                    {
                        Logger?.LogDebug($"Error publishing discovery: {ex.Message}");
                    }
                }
            }
        }


        /// <summary>
        /// Start sending multicast messages to locate network services.
        /// </summary>
        internal void StartLocate(Interfaces.Discovery.IQualeliaDiscoveryResponseHandler callback, bool repeat = false)
        {
            // Stored before the thread starts; replies reach it from the locate thread, and the
            // done notice from the stop timer.
            Callback = callback;
            this.LocateStop = false;

            // Port 0 lets the system choose a free port; publishers reply to that port because
            // they answer the sender's endpoint.
            UdpClient = new(0, IPV6 ? System.Net.Sockets.AddressFamily.InterNetworkV6 : System.Net.Sockets.AddressFamily.InterNetwork);
            UdpClient.JoinMulticastGroup(IPV6 ? QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].AddressV6 : QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].Address);
            UdpClient.Ttl = this.TTL;

            ServerEndpoint = new System.Net.IPEndPoint(IPV6 ? QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].AddressV6 : QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].Address,
                                                       QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].Port ?? 0);

            LocateThread = new Thread(this.RunLocate);
            LocateThread.IsBackground = true;
            LocateThread.Name = QualeliaProductDiscoveryService.LocateThreadName;
            LocateThread.Start();

            // With repeat, the timer sends a request at once and then every TriggerTime
            // milliseconds until StopLocate, with no timeout. Otherwise one request goes out now,
            // and a one-shot timer ends locating after Timeout milliseconds, since a period of 0
            // makes the timer fire only once.
            if (repeat)
            {
                TriggerTimer = new Timer(this.TriggerLocate, null, 0, this.TriggerTime);
            }
            else
            {
                TriggerLocate(null);
                TimeoutTimer = new Timer(this.StopLocate, null, this.Timeout, 0);
            }
        }

        /// <summary>
        /// Timer callback for the single-shot case: it stops locating, then tells the callback that
        /// locating is done.
        /// </summary>
        private void StopLocate(object? stateInfo)
        {
            StopLocate();
            Callback?.QualeliaDiscoveryLocateDone();
        }

        /// <summary>
        /// Send multicast message to network to tell all interesting services respond.
        /// </summary>
        /// <param name="stateInfo"></param>
        internal void TriggerLocate(object? stateInfo)
        {
            // One request is sent per local address of the chosen family, as resolved through DNS
            // for this host's name.
            var entry = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            List<byte> requestMsg = [];
            // Request layout: the Guid of the service being sought, followed by the version byte,
            // 17 bytes in all.
            requestMsg.AddRange(Service.ServiceId.ToByteArray());
            requestMsg.Add(Version);
            foreach (System.Net.IPAddress ip in entry.AddressList.Where(a => a.AddressFamily == (IPV6 ? System.Net.Sockets.AddressFamily.InterNetworkV6 : System.Net.Sockets.AddressFamily.InterNetwork)))
            {
                try
                {
                    if (UdpClient != null)
                    {
                        if (System.Net.IPAddress.IsLoopback(ip))
                        {
                            // A loopback address gets the request unicast straight to the
                            // discovery port, reaching publishers on this host.
                            UdpClient.Send(requestMsg.ToArray(), requestMsg.Count, new System.Net.IPEndPoint(ip, QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].Port ?? 0));
                        }
                        else
                        {
                            UdpClient.Client.ReceiveBufferSize = 65535;
                            // For IPv4 the outgoing multicast interface is selected by local
                            // address, so the request leaves through the interface owning ip; for
                            // IPv6 no interface is selected here.
                            if (!IPV6)
                                UdpClient.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastInterface, ip.GetAddressBytes());
                            // Multicast TTL limits how many router hops the request can cross.
                            UdpClient.Client.SetSocketOption(IPV6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastTimeToLive, TTL);
                            UdpClient.Send(requestMsg.ToArray(), requestMsg.Count, ServerEndpoint);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A send failure on one address is logged, and the remaining addresses are
                    // still tried.
                    Logger?.LogDebug("Error sending multicast discovery request: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Stop the timers and thread.
        /// </summary>
        internal void StopLocate()
        {
            // Timers are disposed first, so no new request or timeout callback starts while the
            // socket closes.
            TriggerTimer?.Dispose();
            TimeoutTimer?.Dispose();

            // Set before closing so RunLocate does not log the resulting receive error.
            this.LocateStop = true;
            try
            {
                UdpClient?.DropMulticastGroup(IPV6 ? QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].AddressV6 : QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].Address);
                // Closing unblocks the pending Receive in RunLocate, and the null ends its loop.
                UdpClient?.Close();
                UdpClient = null;
            }
            catch { }
        }

        /// <summary>
        /// Run the thread that listens for discovery responses.
        /// </summary>
        internal void RunLocate()
        {
            Logger?.LogDebug($"Locating of DiscoveryServiceV2 has started");    

            // Holds this host's addresses of whichever family IPV6 selects; replies from them are
            // recognised as coming from this machine.
            var ownIPv4Addresses = System.Net.Dns.GetHostAddresses(string.Empty).Where(a => a.AddressFamily == (IPV6 ? System.Net.Sockets.AddressFamily.InterNetworkV6 : System.Net.Sockets.AddressFamily.InterNetwork)).ToArray();
            bool loopbackAdded = false;

            System.Net.IPEndPoint? remoteEndpoint = null;
            byte[] serviceIdData = Service.ServiceId.ToByteArray();
            while (!LocateStop && UdpClient != null && ServerEndpoint != null)
            {
                try
                {
                    // Blocks until a reply arrives; remoteEndpoint then holds the publisher's
                    // address.
                    byte[] dataIncoming = UdpClient.Receive(ref remoteEndpoint);
                    // Remote address (might be Loopback)
                    var remote = remoteEndpoint.Address;

                    Logger?.LogDebug("---------------------");
                    Logger?.LogDebug($"DiscoveryServiceV2: Received packet with remote address = {remote}");
                    if (dataIncoming != null && dataIncoming.Length > 0)
                    {
                        Logger?.LogDebug($"DiscoveryServiceV2: The received packet has {dataIncoming.Length} bytes");

                        bool loopback = false;
                        for (int i = 0; i < ownIPv4Addresses.Length; i++)
                        {
                            if (remote.Equals(ownIPv4Addresses[i]))
                            {
                                loopback = true;
                                break;
                            }
                        }

                        // While loopbackAdded is false, a reply from one of this host's own
                        // addresses is reported with the loopback address. Otherwise the continue
                        // skips it, along with the closing log lines.
                        if(loopback)
                        {
                            if (!loopbackAdded)
                                remote = IPV6 ? System.Net.IPAddress.IPv6Loopback : System.Net.IPAddress.Loopback;
                            else
                                continue;
                        }

                        // Check version
                        int versionIndex = serviceIdData.Length;
                        // A packet needs at least the 16 Guid bytes plus the version byte; shorter
                        // packets are dropped without a log entry.
                        if (dataIncoming.Length >= serviceIdData.Length + 1)
                        {
                            byte[] dataIncomingVersion = new byte[] { dataIncoming[versionIndex] };

                            // Extract service ID from incoming packet
                            ReadOnlySpan<byte> dataIncomingSpan = new ReadOnlySpan<byte>(dataIncoming);
                            ReadOnlySpan<byte> receivedData = dataIncomingSpan[..serviceIdData.Length];
                            ReadOnlySpan<byte> receivedVersion = new ReadOnlySpan<byte>(dataIncomingVersion);

                            Guid receivedGuid = new Guid(receivedData.ToArray());
                            // Accepts a reply with this service's Guid. When this instance uses
                            // the qualeliaAll id, it also accepts a reply from any service in the
                            // known list, so such a locate reports every listed product.
                            if (receivedGuid == Service.ServiceId || (Service.ServiceId == QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaAll].ServiceId && QualeliaProductDiscoveryService.Services.Any(d => d.Value.ServiceId == receivedGuid)))
                            {
                                Logger?.LogDebug($"DiscoveryServiceV2: The service id of the received packet does match.");
                                try
                                {
                                    // Extract the response data from incoming packet
                                    using System.IO.MemoryStream ms = new(dataIncomingSpan[(serviceIdData.Length + 1)..].ToArray(), false);
                                    var responseData = QualeliaDiscoveryResponseData.FromJson(ms);
                                    // A null result from FromJson is logged, and the packet is
                                    // dropped.
                                    if (responseData != null)
                                    {
                                        // The version byte is passed on as an int, so a byte of 2
                                        // becomes 2; the Guid is rebuilt from the received bytes.
                                        QualeliaDiscoveryResponse res = new(remote, responseData.EndpointProperties, Convert.ToInt32(receivedVersion[0]), new Guid(receivedData.ToArray()), responseData);

                                        Logger?.LogDebug($"DiscoveryServiceV2: The callback for the received packet will now be executed.");
                                        // Runs on the locate thread, so a slow handler delays the
                                        // next Receive.
                                        Callback?.QualeliaDiscoveryResponse(res);
                                    }
                                    else
                                    {
                                        Logger?.LogDebug("Error DiscoveryServiceV2 in deserializing response");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger?.LogDebug("Error DiscoveryServiceV2 in deserializing message: " + ex.Message);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Once stopping, the error from the closed socket is expected and not logged.
                    if (!LocateStop)
                    {
                        Logger?.LogDebug("Error DiscoveryServiceV2 during locating message: " + ex.Message);
                    }
                }
                Logger?.LogDebug($"DiscoveryServiceV2: The handling of the received packet was finished.");
                Logger?.LogDebug("---------------------");
            }
        }


        #region IDisposable
        /// <summary>
        /// Stops locating first, then publishing. Both stop methods tolerate sockets that were
        /// never created.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // dispose managed state (managed objects)
                    StopLocate();
                    StopPublish();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable
    }
}

/*
 * Implements UDP service discovery. A locator sends a request holding only a 16-byte service id,
 * and each publisher of that id answers with the same id followed by a serialized property
 * dictionary. StartPublish binds a shared port, joins the multicast group on the host's
 * non-loopback IPv4 interfaces and serves requests in RunPublish on a background thread.
 * StartLocate opens an ephemeral client, runs RunLocate on another background thread and sends
 * requests through TriggerLocate, either once with a timeout or repeatedly on a timer. Answers
 * become QualeliaDiscoveryResponse objects handed to the callback. The Stop methods set a flag and
 * close the socket, which ends the blocking receive loops, and Dispose calls both.
 */
using qualelia.Utilities.Interfaces.Discovery;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace qualelia.Utilities.Discovery
{
    /// <summary>
    /// Holds a publisher side and a locator side for one Service; each side has its own socket,
    /// thread and stop flag, so both can run at the same time.
    /// </summary>
    internal class DiscoveryServiceV1 : IDisposable
    {
        private DiscoverableService Service { get; init; }
        private ILogger? Logger { get; init; }
        /// <summary>
        /// Used both as the Ttl of the publishing socket and as the multicast time-to-live set on
        /// the locating socket before each multicast send.
        /// </summary>
        private short TTL { get; init; }
        /// <summary>
        /// Period in ms of TriggerTimer when locating repeatedly.
        /// </summary>
        private int TriggerTime { get; init; }
        /// <summary>
        /// Delay in ms after a single locate request before locating stops and the callback is told
        /// it is done.
        /// </summary>
        private int Timeout { get; init; }

        private Timer? TriggerTimer { get; set; }
        private Timer? TimeoutTimer { get; set; }

        /// <summary>
        /// Cached reply to matching requests; built in StartPublish and rebuilt in RunPublish only
        /// when a ProvideProperties subscriber returns true.
        /// </summary>
        byte[] responseMsg = Array.Empty<byte>();

        /// <summary>
        /// Set by the Stop methods and polled by the worker loops; once set, the exception caused
        /// by closing the socket under a blocked Receive is no longer logged.
        /// </summary>
        private bool PublishStop = false;
        private bool LocateStop = false;

        /// <summary>
        /// Locating socket on an ephemeral port; StopLocate closes it and sets it to null, which
        /// also ends RunLocate's loop.
        /// </summary>
        private UdpClient? UdpClient = null;
        /// <summary>
        /// Publishing socket bound to Service.Port; StopPublish closes it and sets it to null.
        /// </summary>
        private UdpClient? UdpServer = null;

        private Thread? LocateThread = null;
        private Thread? PublishThread = null;

        /// <summary>
        /// Multicast group address and service port that non-loopback requests are sent to.
        /// </summary>
        private IPEndPoint? ServerEndpoint = null;

        private IQualeliaDiscoveryResponseHandler? Callback { get; set; }
        /// <summary>
        /// Hashtable copy of the properties passed to StartPublish; ProvideProperties subscribers
        /// may change it before each reply.
        /// </summary>
        private System.Collections.IDictionary? properties { get; set; }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="service">Service description.</param>
        /// <param name="ttl">Multicast time-to-live.</param>
        /// <param name="triggerTime">Time interval between triggers, in ms.</param>
        /// <param name="timeout">Time interval until timeout, in ms.</param>
        /// <param name="logger">Optional logger</param>
        internal DiscoveryServiceV1(DiscoverableService service, short ttl, int triggerTime, int timeout, ILogger? logger = null)
        {
            Service = service;
            Logger = logger;
            TTL = ttl;
            Timeout = timeout;
            TriggerTime = triggerTime;
        }

        /// <summary>
        /// Subscribers receive the stored properties dictionary and return true when they changed
        /// it, which makes RunPublish re-serialize the reply.
        /// </summary>
        public event Func<System.Collections.IDictionary, bool>? ProvideProperties;

        /// <summary>
        /// Builds the wire format: the 16 bytes of Guid.ToByteArray for Service.ServiceId, then the
        /// BinaryFormatter serialization of the dictionary. RunLocate reads the same layout by
        /// comparing the first 16 bytes and deserializing the rest.
        /// </summary>
        private byte[] CreateMessageFromProperties(System.Collections.IDictionary properties) {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter Binary = new BinaryFormatter();
                stream.Write(Service.ServiceId.ToByteArray(), 0, 16);
                Binary.Serialize(stream, properties);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Raises ProvideProperties so that subscribers can update the properties.
        /// </summary>
        /// <param name="properties"></param>
        /// <returns>false if it was not possible to set properties</returns>
        protected bool OnProvideProperties(System.Collections.IDictionary properties)
        {
            // With several subscribers, invoking the Func delegate returns only the last
            // subscriber's result.
            if (ProvideProperties != null) {
                if (properties != null) {                    
                    return ProvideProperties(properties);
                }
            }
            return false;
        }


        #region Publish

        /// <summary>
        /// Starts the QualeliaDiscovery service and announces its availability.
        /// </summary>
        internal void StartPublish(System.Collections.IDictionary properties)
        {
            // Without a port and a group address nothing is started and no exception is thrown.
            if (Service.Port.HasValue && Service.Address != null) {
                PublishStop = false;
                // The first reply is built from the caller's dictionary, while later rebuilds use
                // this copy, so later changes to the caller's dictionary are not picked up.
                this.properties = new Hashtable(properties);
                responseMsg = CreateMessageFromProperties(properties);
                var publishEndpoint = new IPEndPoint(IPAddress.Any, Service.Port.Value);
                UdpServer = new UdpClient(AddressFamily.InterNetwork);
                // Address reuse is enabled before Bind so that other processes on the same host
                // can bind the same discovery port.
                UdpServer.ExclusiveAddressUse = false;
                UdpServer.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                UdpServer.Client.Bind(publishEndpoint);
                UdpServer.Ttl = TTL;

                // The receive thread starts before the group is joined, so until the joins finish
                // it sees only unicast requests, such as those TriggerLocate sends to loopback.
                PublishThread = new Thread(RunPublish);
                // A background thread does not keep the process alive if StopPublish is never
                // called.
                PublishThread.IsBackground = true;
                PublishThread.Name = QualeliaProductDiscoveryService.PublishThreadName;
                PublishThread.Start();

                // Joins the group once per non-loopback IPv4 address of the host so multicast
                // requests arrive on each interface; a failure on one interface is logged and the
                // rest are still tried.
                var localEntry = Dns.GetHostEntry(Dns.GetHostName());
                var localAddrs = localEntry.AddressList.Where(a => a.AddressFamily == AddressFamily.InterNetwork);
                foreach (var localAddr in localAddrs) {
                    try {
                        if (!IPAddress.IsLoopback(localAddr)) {
                            UdpServer.JoinMulticastGroup(Service.Address, localAddr);
                        }
                    } catch(Exception ex) {
                        Logger?.LogDebug("Error joining multicast " + ex.Message);
                    }
                }

            }
        }

        /// <summary>
        /// Stops publishing and closes UdpServer.
        /// </summary>
        internal void StopPublish()
        {
            // Setting the flag before Close lets RunPublish treat the exception from its
            // interrupted Receive as expected and leave its loop without logging.
            PublishStop = true;

            try {
                // The inner catch ensures Close still runs when leaving the multicast group fails.
                try {
                    if (Service.Address != null) {
                        UdpServer?.DropMulticastGroup(Service.Address);
                    }
                }
                catch { }
                UdpServer?.Close();
                UdpServer = null;
            }
            catch { }
        }

        /// <summary>
        /// Receives and serves requests from qualeliaDiscovery clients.
        /// </summary>
        internal void RunPublish()
        {
            // Receive fills this with the sender's endpoint, which is where the reply goes.
            IPEndPoint messageEndpoint = null;
            var myServiceIdAsBytes = Service.ServiceId.ToByteArray();

            // Receive blocks, so the loop ends only once StopPublish has closed the socket and the
            // blocked call throws.
            while (!PublishStop && UdpServer != null) {
                try {
                    var request = UdpServer.Receive(ref messageEndpoint);

                    // A request must start with this service's 16 id bytes; anything after them is
                    // ignored, and shorter or foreign packets get no reply.
                    if (request != null && request.Length >= myServiceIdAsBytes.Length) {
                        var requestSpan = new Span<byte>(request);
                        
                        var requestSpanId = requestSpan.Slice(0, myServiceIdAsBytes.Length);

                        if (requestSpanId.SequenceEqual(myServiceIdAsBytes)) {
                            // When no subscriber reports a change, the cached responseMsg is sent
                            // again without re-serializing.
                            if (properties != null && OnProvideProperties(properties)) {
                                responseMsg = CreateMessageFromProperties(properties);
                            }

                            UdpServer?.Send(responseMsg, responseMsg.Length, messageEndpoint);
                        }
                    }

                }
                catch (Exception ex) {

                    // A failure on one request is logged and the loop goes on with the next
                    // packet.
                    if (!PublishStop) {
                        Logger?.LogDebug("Error publishing discovery: " + ex.Message);
                    }
                }
            }
        }

        #endregion

        #region Locate

        /// <summary>
        /// Starts the service discovery and sets the callback function, which will be executed after every response.
        /// </summary>
        internal void StartLocate(IQualeliaDiscoveryResponseHandler callback, bool repeat = false)
        {
            // Callback is stored before the thread starts so the first responses can reach it.
            if (Service.Port.HasValue && Service.Address != null) {
                this.Callback = callback;
                LocateStop = false;

                // Port 0 lets the system pick a free local port; publishers reply to it directly.
                UdpClient = new UdpClient(0, AddressFamily.InterNetwork);
                UdpClient.JoinMulticastGroup(Service.Address);
                UdpClient.Ttl = TTL;
                ServerEndpoint = new IPEndPoint(Service.Address ?? IPAddress.Loopback, Service.Port.Value);

                LocateThread = new Thread(RunLocate);
                LocateThread.IsBackground = true;
                LocateThread.Name = QualeliaProductDiscoveryService.LocateThreadName;
                LocateThread.Start();

                // With repeat, the timer sends a request at once and then every TriggerTime ms,
                // and no timeout is set, so locating runs until StopLocate or Dispose. Without it,
                // one request is sent and TimeoutTimer, whose period of 0 makes it fire once, ends
                // locating after Timeout ms.
                if (repeat)
                {
                    TriggerTimer = new Timer(TriggerLocate, null, 0, TriggerTime);
                }
                else
                {
                    TriggerLocate(null);

                    TimeoutTimer = new Timer(StopLocate, null, Timeout, 0);
                }
            }
        }

        /// <summary>
        /// Timer callback for the single-request case; unlike the public StopLocate, it also tells
        /// the callback that locating is done.
        /// </summary>
        private void StopLocate(object? stateInfo)
        {
            StopLocate();

            Callback?.QualeliaDiscoveryLocateDone();
        }

        /// <summary>
        /// Sends a request to qualelia services and other qualeliaDiscovery clients.
        /// </summary>
        internal void TriggerLocate(object? stateInfo)
        {
            if (Service.Port.HasValue && Service.Address != null) {
                var localEntry = Dns.GetHostEntry(Dns.GetHostName());
                var localAddrs = localEntry.AddressList.Where(a => a.AddressFamily == AddressFamily.InterNetwork);
                // The request payload is only the id; publishers match on it and ignore the rest.
                var myServiceIdAsBytes = Service.ServiceId.ToByteArray();
                foreach (var localAddr in localAddrs) {
                    try {
                        if (UdpClient != null) {
                            if (IPAddress.IsLoopback(localAddr)) {
                                UdpClient.Send(myServiceIdAsBytes, myServiceIdAsBytes.Length, new IPEndPoint(localAddr, Service.Port.Value));
                            }
                            else {
                                UdpClient.Client.ReceiveBufferSize = 65535;
                                UdpClient.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, localAddr.GetAddressBytes());
                                UdpClient.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, (int)TTL);

                                UdpClient.Send(myServiceIdAsBytes, myServiceIdAsBytes.Length, ServerEndpoint);
                            }

                        }

                    }
                    catch (Exception ex) {
                        // A send failure on one interface is logged and the remaining addresses
                        // are still tried.
                        Logger?.LogDebug("Error sending multicast discovery request: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Stops timers and locating, then closes UdpClient.
        /// </summary>
        internal void StopLocate()
        {
            // Timers are disposed first so that no further timed TriggerLocate or timeout calls
            // are started against the socket being closed.
            TriggerTimer?.Dispose();
            TimeoutTimer?.Dispose();

            LocateStop = true;

            try {
                if (Service.Address != null) {
                    UdpClient?.DropMulticastGroup(Service.Address);
                }
                UdpClient?.Close();
                UdpClient = null;
            }
            catch { }
        }

        /// <summary>
        /// Listens and processes service and other qualeliaDiscovery responses.
        /// </summary>
        internal void RunLocate()
        {
            Logger?.LogDebug("Locating of DiscoveryServiceV1 has started");

            // This host's IPv4 addresses, used to recognize packets that come from this machine.
            var localAddrs = Dns.GetHostAddresses(string.Empty).Where(a => a.AddressFamily == AddressFamily.InterNetwork).ToArray();
            // Only the first packet from a local address is accepted, with its sender rewritten to
            // loopback; every later packet from any local address is skipped for the rest of this
            // run.
            bool isOnLoopBack = false;
            IPEndPoint? messageEndpoint = null;
            var myServiceIdAsBytes = Service.ServiceId.ToByteArray();

            while (!LocateStop && UdpClient != null && ServerEndpoint != null) {
                try {
                    var response = UdpClient.Receive(ref messageEndpoint);
                    var remoteAddr = messageEndpoint.Address;

                    Logger?.LogDebug("---------------------");
                    Logger?.LogDebug($"DiscoveryServiceV1: Received packet with remote address = {remoteAddr}");

                    if (response != null && response.Length != 0) {
                        Logger?.LogDebug($"DiscoveryServiceV1: The received packet has {response.Length} bytes");

                        //ignore own messages                        
                        var isOwnAddress = false;
                        for (int i = 0; i < localAddrs.Length; i++) {
                            if (remoteAddr.Equals(localAddrs[i])) {
                                isOwnAddress = true;
                                break;
                            }
                        }
                        if (isOwnAddress) {
                            if (!isOnLoopBack) {
                                remoteAddr = IPAddress.Loopback;
                                isOnLoopBack = true;
                            }
                            else {
                                continue;
                            }
                        }

                        // Packets carrying this service's id hold a property dictionary after the
                        // 16 id bytes; packets without it are handled only for the qualeliaCapture
                        // service below.
                        if (response.Length >= myServiceIdAsBytes.Length) {
                            var responseSpan = new Span<byte>(response);
                            var responseSpanId = responseSpan.Slice(0, myServiceIdAsBytes.Length);
                            if (responseSpanId.SequenceEqual(myServiceIdAsBytes)) {
                                Logger?.LogDebug($"DiscoveryServiceV1: The service id of the received packet does match.");
                                try {
                                    var responseSpanProperties = responseSpan.Slice(myServiceIdAsBytes.Length);
                                    using (MemoryStream stream = new MemoryStream(responseSpanProperties.ToArray()))
                                    {
                                        // Replies for the qualeliaMSAgent service id are read as
                                        // UTF-8 JSON; every other matching reply is deserialized
                                        // with BinaryFormatter, limited to the types
                                        // PropertiesBinder accepts.
                                        if (Service.ServiceId == QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaMSAgent].ServiceId)
                                        {
                                            var receivedDictionary = System.Text.Json.JsonSerializer.Deserialize<System.Collections.IDictionary>(System.Text.Encoding.UTF8.GetString(stream.ToArray()));
                                            if (receivedDictionary is not null)
                                            {
                                                // The version is fixed at 1, and the id is rebuilt
                                                // from the 16 received bytes, which here equal
                                                // Service.ServiceId.
                                                var discoveryResponse = new QualeliaDiscoveryResponse(remoteAddr, receivedDictionary, 1, new Guid(responseSpanId.ToArray()));

                                                Logger?.LogDebug("DiscoveryServiceV1: The callback for the received packet will now be executed (qualeliaMSAgent).");
                                                Callback?.QualeliaDiscoveryResponse(discoveryResponse);
                                            }
                                        }
                                        else
                                        {
                                            BinaryFormatter binFormatter = new BinaryFormatter();
                                            binFormatter.Binder = new PropertiesBinder();
                                            var receivedDictionary = (System.Collections.IDictionary)binFormatter.Deserialize(stream);
                                            var discoveryResponse = new QualeliaDiscoveryResponse(remoteAddr, receivedDictionary, 1, new Guid(responseSpanId.ToArray()));

                                            Logger?.LogDebug("DiscoveryServiceV1: The callback for the received packet will now be executed.");
                                            Callback?.QualeliaDiscoveryResponse(discoveryResponse);
                                        }
                                    }
                                }
                                catch (SerializationException exception) {
                                    //apparently qualeliaDatCo doesn't return anything, but we should create an empty response
                                    Logger?.LogDebug("Error DiscoveryServiceV1 in deserializing message, SerializationException: " + exception.Message);

                                    // Any SerializationException, including a type refused by
                                    // PropertiesBinder or nothing after the id, still yields a
                                    // callback with an empty Hashtable tagged with the
                                    // qualeliaDatCo service id.
                                    var discoveryResponse = new QualeliaDiscoveryResponse(remoteAddr, new System.Collections.Hashtable(), 1, QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaDatCo].ServiceId);
                                    Logger?.LogDebug("DiscoveryServiceV1: The callback for the received packet will now be executed (qualeliaDatCo).");
                                    Callback?.QualeliaDiscoveryResponse(discoveryResponse);
                                }
                                catch (Exception exception) {
                                    // Other failures, such as malformed JSON, are only logged and
                                    // produce no callback.
                                    Logger?.LogDebug("Error DiscoveryServiceV1 in deserializing message, Exception: " + exception.Message);
                                }
                            }
                            else if (Service.ServiceId == QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaCapture].ServiceId) {
                                //well - for qualelia Capture we need that special case as qualelia Capture does not really follow the specification ;-)

                                //first 4 bytes contain the length of the message
                                if (BitConverter.ToUInt32(responseSpan.Slice(0, 4).ToArray(), 0) == response.Length) {
                                    // Reached only when the first four bytes, read as UInt32 in
                                    // machine byte order, equal the packet length, e.g. a 40-byte
                                    // packet whose first bytes read 40; the whole packet is then
                                    // passed on unparsed under RawMessage.
                                    Hashtable table = new Hashtable();
                                    table.Add("RawMessage", response);

                                    var discoveryResponse = new QualeliaDiscoveryResponse(remoteAddr, table, 1, QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaCapture].ServiceId);
                                    Logger?.LogDebug("DiscoveryServiceV1: The callback for the received packet will now be executed (qualeliaCapture).");
                                    Callback?.QualeliaDiscoveryResponse(discoveryResponse);
                                }
                            }
                        }
                    }

                }
                catch (Exception ex) {

                    // A bad packet is logged and the loop continues; after StopLocate the
                    // exception from the closed socket stays silent and the loop condition ends
                    // the run.
                    if (!LocateStop) {
                        Logger?.LogDebug("Error DiscoveryServiceV1 during locating message: " + ex.Message);
                    }
                }
                Logger?.LogDebug("DiscoveryServiceV1: The handling of the received packet was finished.");
                Logger?.LogDebug("---------------------");
            }
        }
        #endregion

        /// <summary>
        /// Restricts the types that may be read from a received properties dictionary: plain values,
        /// enums, and the framework's dictionaries, lists and comparers that an IDictionary handed to
        /// StartPublish is serialized with. Anything else is refused.
        /// </summary>
        private sealed class PropertiesBinder : SerializationBinder
        {
            /// <summary>
            /// Matched against the FullName of the type or, for generics, of its open definition,
            /// so Dictionary`2 admits any Dictionary whose type arguments also pass IsAllowed.
            /// </summary>
            private static readonly System.Collections.Generic.HashSet<string> AllowedNames = new System.Collections.Generic.HashSet<string>
            {
                "System.Object", "System.String", "System.Decimal", "System.DateTime", "System.DateTimeOffset",
                "System.TimeSpan", "System.Guid", "System.Version",
                "System.Collections.Hashtable", "System.Collections.ArrayList", "System.Collections.SortedList",
                "System.Collections.Specialized.ListDictionary", "System.Collections.Specialized.ListDictionary+DictionaryNode",
                "System.Collections.Specialized.HybridDictionary",
                "System.Collections.Comparer", "System.Collections.CaseInsensitiveComparer",
                "System.Collections.CaseInsensitiveHashCodeProvider", "System.OrdinalComparer", "System.CultureAwareComparer",
                "System.Globalization.CompareInfo",
                "System.Collections.Generic.Dictionary`2", "System.Collections.Generic.KeyValuePair`2",
                "System.Collections.Generic.List`1", "System.Collections.Generic.GenericEqualityComparer`1",
                "System.Collections.Generic.ObjectEqualityComparer`1", "System.Collections.Generic.EnumEqualityComparer`1",
            };

            /// <summary>
            /// Resolves the name carried in the stream; an unknown or refused type throws
            /// SerializationException, which RunLocate turns into the empty-properties response.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type? type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && IsAllowed(type)) {
                    return type;
                }
                throw new SerializationException("Type not allowed in discovery response: " + typeName);
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their innermost element type, e.g. string[][] by string.
                while (type.IsArray) {
                    type = type.GetElementType();
                }
                // Primitive and enum types pass from any assembly.
                if (type.IsPrimitive || type.IsEnum) {
                    return true;
                }
                // Only framework types (mscorlib, System) are looked up by name.
                if (type.Assembly != typeof(object).Assembly && type.Assembly != typeof(System.Collections.Specialized.ListDictionary).Assembly) {
                    return false;
                }
                // Dictionary<string, List<int>> passes because Dictionary`2, String and List`1 are
                // listed and int is primitive; a List of a type from another assembly fails on its
                // argument.
                Type definition = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
                return AllowedNames.Contains(definition.FullName) && type.GetGenericArguments().All(IsAllowed);
            }
        }

        #region IDisposable

        /// <summary>
        /// disposedValue makes repeated calls do nothing; both sides are stopped even if only one
        /// was started, since the Stop methods work when their socket is null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue) {
                if (disposing) {
                    StopLocate();
                    StopPublish();
                }

                disposedValue = true;
            }
        }


        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion


    }
}

/*
 * Stand-in for the Samples.Pipeline agent engine that ships with Lextm.SharpSnmpLib, written from the
 * calls of part 002 (renviMex): object store, scalar objects and a UDP agent that answers GET and
 * GETNEXT for SNMP v1, v2c (community) and v3 (USM).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;

namespace Samples.Pipeline
{
    /// <summary>
    /// Both lookups always return null here unless a subclass overrides them. The library's
    /// ObjectStore has an Add method and searches the objects added through it.
    /// </summary>
    public class ObjectStore
    {
        public virtual ScalarObject GetObject(ObjectIdentifier id) => null;
        public virtual ScalarObject GetNextObject(ObjectIdentifier id) => null;
    }

    public abstract class ScalarObject
    {
        protected ScalarObject(ObjectIdentifier id) { Id = id; }
        public ObjectIdentifier Id { get; }
        public abstract ISnmpData Data { get; set; }
        public Variable Variable => new Variable(Id, Data);
    }

    /// <summary>
    /// Declares no members in this stub. The library's context carries the request, the response
    /// and the sender of each message.
    /// </summary>
    public interface ISnmpContext
    {
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(IPEndPoint sender, ISnmpMessage message) { Sender = sender; Message = message; }
        public IPEndPoint Sender { get; }
        public ISnmpMessage Message { get; }
    }

    public sealed class SnmpEngine : IDisposable
    {
        private const int NoSuchName = 2, GenErr = 5;
        private readonly ObjectStore _store;
        private readonly IPEndPoint _binding;
        private readonly byte[] _community, _engineId;
        private readonly int _boots;
        private readonly Dictionary<string, IPrivacyProvider> _users = new Dictionary<string, IPrivacyProvider>();
        private readonly uint[] _usmStats = new uint[7];
        private readonly Stopwatch _clock = new Stopwatch();
        private Socket _socket;

        /// <summary>
        /// The library's SnmpEngine is built from an application factory, a listener and an engine
        /// group. This stub takes the store, the binding, one community and the engine id and boots
        /// directly.
        /// </summary>
        public SnmpEngine(ObjectStore store, IPEndPoint binding, OctetString community, OctetString engineId, int engineBoots)
        {
            _store = store;
            _binding = binding;
            _community = community.Raw;
            _engineId = engineId.Raw;
            _boots = engineBoots;
        }

        public event EventHandler<MessageReceivedEventArgs> MessageReceived;

        public bool Active => _socket != null;

        private int EngineTime => (int)(_clock.ElapsedMilliseconds / 1000);

        public void AddUser(OctetString userName, IPrivacyProvider privacy)
        {
            lock (_users) _users[Convert.ToBase64String(userName.Raw)] = privacy;
        }

        /// <summary>Binds the UDP socket (SocketException when the port is taken) and starts the receive thread.</summary>
        public void Start()
        {
            if (Active) return;
            // Mono turns SO_REUSEADDR on by default, which would let a second agent share the port
            var socket = new Socket(_binding.AddressFamily, SocketType.Dgram, ProtocolType.Udp) { ExclusiveAddressUse = true };
            try { socket.Bind(_binding); }
            catch { socket.Close(); throw; }
            _socket = socket;
            _clock.Restart();
            new Thread(() => Receive(socket)) { IsBackground = true, Name = "SnmpEngine" }.Start();
        }

        public void Stop()
        {
            var socket = _socket;
            _socket = null;
            socket?.Close();
        }

        public void Dispose() => Stop();

        private void Receive(Socket socket)
        {
            var buffer = new byte[65535];
            while (_socket == socket)
            {
                EndPoint from = new IPEndPoint(_binding.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
                int n;
                try { n = socket.ReceiveFrom(buffer, ref from); }
                catch (SocketException) { continue; }
                catch (ObjectDisposedException) { return; }
                try
                {
                    var reply = Handle(buffer.Take(n).ToArray(), (IPEndPoint)from);
                    if (reply != null) socket.SendTo(reply.ToBytes(), from);
                }
                catch (Exception)
                {
                    // undecodable datagrams and failed answers are dropped
                }
            }
        }

        private Msg Handle(byte[] data, IPEndPoint sender)
        {
            Msg m;
            try { m = Msg.Parse(data); }
            catch (Exception) { return null; }
            MessageReceived?.Invoke(this, new MessageReceivedEventArgs(sender, m));
            if (m.Ver != VersionCode.V3)
            {
                if (!m.Community.SequenceEqual(_community)) return null;
                var answer = Answer(m.Pdu, m.Ver == VersionCode.V1);
                return answer == null ? null : new Msg { Ver = m.Ver, Community = m.Community, Pdu = answer };
            }

            // USM checks in the order of RFC 3414 3.2; reports only when the request asks for them
            var time = EngineTime;
            IPrivacyProvider user;
            lock (_users) _users.TryGetValue(Convert.ToBase64String(m.User), out user);
            var level = user == null ? 0 : user.Encrypts ? 3 : 1;
            Msg report = null;
            if (!m.EngineId.SequenceEqual(_engineId)) report = Report(m, 4, null, time);
            else if (user == null) report = Report(m, 3, null, time);
            else if ((m.Flags & 3) != level) report = Report(m, 1, null, time);
            else if (!m.Authenticate(user.AuthenticationProvider)) report = Report(m, 5, null, time);
            else if (m.Boots != _boots || Math.Abs(m.Time - time) > 150) report = Report(m, 2, user, time);
            else
            {
                try { m.Decrypt(user); }
                catch (Exception) { report = Report(m, 6, null, time); }
            }
            if (report != null) return (m.Flags & 4) != 0 ? report : null;

            var pdu = Answer(m.Pdu, false);
            return pdu == null ? null : new Msg
            {
                Ver = VersionCode.V3, MsgId = m.MsgId, Flags = (byte)level, EngineId = _engineId, Boots = _boots, Time = time,
                User = m.User, ContextEngineId = _engineId, ContextName = m.ContextName, Privacy = user, Pdu = pdu,
            };
        }

        /// <summary>A report with one usmStats counter (1.3.6.1.6.3.15.1.1.stat.0); authenticated when user is given.</summary>
        private Msg Report(Msg m, int stat, IPrivacyProvider user, int time)
        {
            var pdu = new Pdu { Type = SnmpType.ReportPdu, RequestId = m.Pdu?.RequestId ?? 0 };
            pdu.Variables.Add(new Variable(new ObjectIdentifier(new uint[] { 1, 3, 6, 1, 6, 3, 15, 1, 1, (uint)stat, 0 }),
                RawData.Counter32(++_usmStats[stat])));
            return new Msg
            {
                Ver = VersionCode.V3, MsgId = m.MsgId, Flags = (byte)(user == null ? 0 : 1), EngineId = _engineId, Boots = _boots,
                Time = time, User = m.User, ContextEngineId = _engineId, ContextName = m.ContextName, Privacy = user, Pdu = pdu,
            };
        }

        /// <summary>The response PDU to GET and GETNEXT; genErr for SET and GETBULK; null for anything else.</summary>
        private Pdu Answer(Pdu request, bool v1)
        {
            var response = new Pdu { Type = SnmpType.ResponsePdu, RequestId = request.RequestId };
            Pdu Error(int status, int index)
            {
                response.ErrorStatus = status;
                response.ErrorIndex = index;
                response.Variables = request.Variables;
                return response;
            }

            var next = request.Type == SnmpType.GetNextRequestPdu;
            // SET and GETBULK always get genErr at index 1 here. The library's pipeline has its
            // own handlers for both request types.
            if (request.Type == SnmpType.SetRequestPdu || request.Type == SnmpType.GetBulkRequestPdu) return Error(GenErr, 1);
            if (request.Type != SnmpType.GetRequestPdu && !next) return null;
            for (var i = 0; i < request.Variables.Count; i++)
            {
                var id = request.Variables[i].Id;
                try
                {
                    var obj = next ? _store.GetNextObject(id) : _store.GetObject(id);
                    if (obj == null && v1) return Error(NoSuchName, i + 1);
                    response.Variables.Add(obj == null ? new Variable(id, new RawData((byte)(next ? 0x82 : 0x80), new byte[0]))
                        : next ? obj.Variable : new Variable(id, obj.Data));
                }
                catch (Exception)
                {
                    return Error(GenErr, i + 1);
                }
            }
            return response;
        }
    }
}

/*
 * Stand-in for Lextm.SharpSnmpLib's messages and messenger (namespace Lextm.SharpSnmpLib.Messaging),
 * written from the calls of part 002 (renviMex): v1 and v2c community messages, SNMPv3 USM messages,
 * traps, informs with their response, engine discovery, all over UDP.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Lextm.SharpSnmpLib.Security;

namespace Lextm.SharpSnmpLib.Messaging
{
    /// <summary>
    /// Only Version and ToBytes are declared here; the library's ISnmpMessage also exposes the
    /// message header, the security parameters, the scope and the privacy provider.
    /// </summary>
    public interface ISnmpMessage
    {
        VersionCode Version { get; }
        byte[] ToBytes();
    }

    /// <summary>A PDU: request/response form, or the v1 Trap-PDU form.</summary>
    internal sealed class Pdu
    {
        internal SnmpType Type;
        internal int RequestId, ErrorStatus, ErrorIndex;
        internal List<Variable> Variables = new List<Variable>();
        internal ObjectIdentifier Enterprise;
        internal byte[] Agent;
        internal int Generic, Specific;
        internal uint Time;

        /// <summary>Notification varbinds: sysUpTime.0, snmpTrapOID.0, then the variables.</summary>
        internal static Pdu Notification(SnmpType type, int requestId, ObjectIdentifier trapOid, uint time, IList<Variable> variables)
        {
            var pdu = new Pdu { Type = type, RequestId = requestId };
            pdu.Variables.Add(new Variable(new ObjectIdentifier(new uint[] { 1, 3, 6, 1, 2, 1, 1, 3, 0 }), new TimeTicks(time)));
            pdu.Variables.Add(new Variable(new ObjectIdentifier(new uint[] { 1, 3, 6, 1, 6, 3, 1, 1, 4, 1, 0 }), trapOid));
            pdu.Variables.AddRange(variables);
            return pdu;
        }

        internal byte[] ToBytes()
        {
            var varbinds = Ber.Seq(Variables.Select(v => v.ToBytes()));
            if (Type == SnmpType.TrapV1Pdu)
                return Ber.Tlv(0xA4, Enterprise.ToBytes(), Ber.Tlv(0x40, Agent), Ber.Int(Generic), Ber.Int(Specific),
                    Ber.UInt(0x43, Time), varbinds);
            return Ber.Tlv((byte)Type, Ber.Int(RequestId), Ber.Int(ErrorStatus), Ber.Int(ErrorIndex), varbinds);
        }

        internal static Pdu Parse(Tlv t)
        {
            if ((t.Tag & 0xE0) != 0xA0) throw new InvalidDataException("PDU expected");
            var pdu = new Pdu { Type = (SnmpType)t.Tag };
            var c = t.Children();
            Tlv varbinds;
            if (pdu.Type == SnmpType.TrapV1Pdu)
            {
                pdu.Enterprise = (ObjectIdentifier)c[0].Data();
                pdu.Agent = c[1].Content;
                pdu.Generic = (int)c[2].Integer();
                pdu.Specific = (int)c[3].Integer();
                pdu.Time = (uint)c[4].Integer();
                varbinds = c[5];
            }
            else
            {
                pdu.RequestId = (int)c[0].Integer();
                pdu.ErrorStatus = (int)c[1].Integer();
                pdu.ErrorIndex = (int)c[2].Integer();
                varbinds = c[3];
            }
            foreach (var vb in varbinds.Children())
            {
                var pair = vb.Children();
                pdu.Variables.Add(new Variable((ObjectIdentifier)pair[0].Data(), pair[1].Data()));
            }
            return pdu;
        }
    }

    /// <summary>Any message: v1/v2c community form or SNMPv3 with USM (RFC 3412, 3414).</summary>
    internal sealed class Msg : ISnmpMessage
    {
        internal VersionCode Ver;
        internal byte[] Community;
        internal int MsgId, MaxSize = 65507, Boots, Time;
        /// <summary>msgFlags: 1 auth, 2 priv, 4 reportable.</summary>
        internal byte Flags;
        internal byte[] EngineId = new byte[0], User = new byte[0], PrivParams = new byte[0];
        internal byte[] ContextEngineId = new byte[0], ContextName = new byte[0];
        internal Pdu Pdu;
        /// <summary>Keys for encoding (auth and priv flags).</summary>
        internal IPrivacyProvider Privacy;
        // decoded v3 message: the datagram, where its digest lies, the still encrypted scoped PDU
        internal byte[] Raw, Encrypted;
        internal int AuthOff, AuthLen;

        public VersionCode Version => Ver;

        public byte[] ToBytes()
        {
            if (Ver != VersionCode.V3)
                return Ber.Seq(Ber.Int((int)Ver), Ber.Octets(Community), Pdu.ToBytes());
            var auth = (Flags & 1) != 0;
            var msgData = Ber.Seq(Ber.Octets(ContextEngineId), Ber.Octets(ContextName), Pdu.ToBytes());
            var privParams = new byte[0];
            if ((Flags & 2) != 0)
                msgData = Ber.Octets(Privacy.Encrypt(msgData, EngineId, Boots, Time, out privParams));
            var security = Ber.Seq(Ber.Octets(EngineId), Ber.Int(Boots), Ber.Int(Time), Ber.Octets(User),
                Ber.Octets(new byte[auth ? Privacy.AuthenticationProvider.DigestLength : 0]), Ber.Octets(privParams));
            var bytes = Ber.Seq(Ber.Int(3), Ber.Seq(Ber.Int(MsgId), Ber.Int(MaxSize), Ber.Octets(new[] { Flags }), Ber.Int(3)),
                Ber.Octets(security), msgData);
            if (auth)
            {
                var parsed = Parse(bytes);
                var digest = Privacy.AuthenticationProvider.ComputeHash(bytes, EngineId);
                Array.Copy(digest, 0, bytes, parsed.AuthOff, parsed.AuthLen);
            }
            return bytes;
        }

        internal static Msg Parse(byte[] data)
        {
            var top = Tlv.Read(data, 0);
            if (top.Tag != 0x30) throw new InvalidDataException("SEQUENCE expected");
            var c = top.Children();
            var m = new Msg { Ver = (VersionCode)c[0].Integer(), Raw = data };
            if (m.Ver == VersionCode.V1 || m.Ver == VersionCode.V2)
            {
                if (c[1].Tag != 0x04) throw new InvalidDataException("community expected");
                m.Community = c[1].Content;
                m.Pdu = Pdu.Parse(c[2]);
                return m;
            }
            if (m.Ver != VersionCode.V3) throw new InvalidDataException("unsupported version");
            var header = c[1].Children();
            m.MsgId = (int)header[0].Integer();
            m.MaxSize = (int)header[1].Integer();
            m.Flags = header[2].Content[0];
            if (header[3].Integer() != 3 || (m.Flags & 3) == 2) throw new InvalidDataException("not a USM message");
            var s = Tlv.Read(data, c[2].Off).Children();
            m.EngineId = s[0].Content;
            m.Boots = (int)s[1].Integer();
            m.Time = (int)s[2].Integer();
            m.User = s[3].Content;
            m.AuthOff = s[4].Off;
            m.AuthLen = s[4].Len;
            m.PrivParams = s[5].Content;
            if ((m.Flags & 2) != 0) m.Encrypted = c[3].Content;
            else m.SetScoped(c[3]);
            return m;
        }

        private void SetScoped(Tlv t)
        {
            var c = t.Children();
            ContextEngineId = c[0].Content;
            ContextName = c[1].Content;
            Pdu = Pdu.Parse(c[2]);
        }

        internal bool Authenticate(IAuthenticationProvider auth)
        {
            if (AuthLen != auth.DigestLength) return false;
            var copy = (byte[])Raw.Clone();
            Array.Clear(copy, AuthOff, AuthLen);
            return auth.ComputeHash(copy, EngineId).SequenceEqual(Raw.Skip(AuthOff).Take(AuthLen));
        }

        /// <summary>Decrypts the scoped PDU; bytes after it (cipher padding) are ignored.</summary>
        internal void Decrypt(IPrivacyProvider privacy)
        {
            if (Encrypted != null)
                SetScoped(Tlv.Read(privacy.Decrypt(Encrypted, EngineId, Boots, Time, PrivParams), 0));
        }
    }

    public sealed class TrapV1Message : ISnmpMessage
    {
        private readonly Msg _m;

        public TrapV1Message(VersionCode version, IPAddress address, OctetString community, ObjectIdentifier enterprise,
            GenericCode generic, int specific, uint time, IList<Variable> variables)
        {
            if (address == null) throw new ArgumentNullException(nameof(address));
            if (address.AddressFamily != AddressFamily.InterNetwork) throw new ArgumentException("IPv4 address expected", nameof(address));
            var pdu = new Pdu { Type = SnmpType.TrapV1Pdu, Enterprise = enterprise, Agent = address.GetAddressBytes(),
                Generic = (int)generic, Specific = specific, Time = time };
            pdu.Variables.AddRange(variables);
            _m = new Msg { Ver = version, Community = community.Raw, Pdu = pdu };
        }

        public VersionCode Version => _m.Ver;
        public byte[] ToBytes() => _m.ToBytes();
    }

    public sealed class TrapV2Message : ISnmpMessage
    {
        private readonly Msg _m;

        public TrapV2Message(VersionCode version, int messageId, int requestId, OctetString userName, ObjectIdentifier enterprise,
            uint time, IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, OctetString engineId,
            int engineBoots, int engineTime)
        {
            if (version != VersionCode.V3) throw new NotSupportedException("only SNMPv3 is supported");
            _m = new Msg
            {
                Ver = version, MsgId = messageId, MaxSize = maxMessageSize, Flags = (byte)(privacy == null ? 0 : privacy.Encrypts ? 3 : 1),
                EngineId = engineId.Raw, Boots = engineBoots, Time = engineTime, User = userName.Raw,
                ContextEngineId = engineId.Raw, Privacy = privacy,
                Pdu = Pdu.Notification(SnmpType.TrapV2Pdu, requestId, enterprise, time, variables),
            };
        }

        public VersionCode Version => _m.Ver;
        public byte[] ToBytes() => _m.ToBytes();
    }

    /// <summary>The report of an authoritative engine: its engine id, boots and time.</summary>
    public sealed class DiscoveryReplyMessage : ISnmpMessage
    {
        private readonly Msg _m;
        private readonly long _arrived = Stopwatch.GetTimestamp();

        internal DiscoveryReplyMessage(Msg m) { _m = m; }

        public VersionCode Version => VersionCode.V3;
        public byte[] ToBytes() => _m.Raw;
        internal byte[] EngineId => _m.EngineId;
        internal int Boots => _m.Boots;
        /// <summary>Engine time now: the reported time plus the seconds since the report came.</summary>
        internal int Time => _m.Time + (int)((Stopwatch.GetTimestamp() - _arrived) / Stopwatch.Frequency);
    }

    public sealed class Discovery
    {
        private readonly int _messageId, _requestId;
        private readonly SnmpType _type;

        internal Discovery(int messageId, int requestId, SnmpType type)
        {
            _messageId = messageId;
            _requestId = requestId;
            _type = type;
        }

        public async Task<DiscoveryReplyMessage> GetResponseAsync(IPEndPoint receiver)
        {
            var request = new Msg { Ver = VersionCode.V3, MsgId = _messageId, Flags = 4, Pdu = new Pdu { Type = _type, RequestId = _requestId } };
            var reply = await Messenger.Exchange(request, receiver,
                m => m.Ver == VersionCode.V3 && m.MsgId == _messageId && m.Pdu?.Type == SnmpType.ReportPdu).ConfigureAwait(false);
            return new DiscoveryReplyMessage(reply);
        }
    }

    public static class SnmpMessageExtension
    {
        /// <summary>Sends one datagram from an ephemeral socket; completes when sent.</summary>
        public static async Task SendAsync(this ISnmpMessage message, EndPoint receiver)
        {
            var ep = (IPEndPoint)receiver;
            var bytes = message.ToBytes();
            using (var udp = new UdpClient(ep.AddressFamily))
                await udp.SendAsync(bytes, bytes.Length, ep).ConfigureAwait(false);
        }
    }

    public static class Messenger
    {
        private static int _requestId = new Random().Next(1, 1 << 24), _messageId = new Random().Next(1, 1 << 24);

        public static int NextRequestId => Next(ref _requestId);

        private static int Next(ref int counter)
        {
            var v = Interlocked.Increment(ref counter) & int.MaxValue;
            return v == 0 ? 1 : v;
        }

        public static Task SendTrapV2Async(int requestId, VersionCode version, EndPoint receiver, OctetString community,
            ObjectIdentifier enterprise, uint timestamp, IList<Variable> variables)
        {
            return new Msg { Ver = version, Community = community.Raw,
                Pdu = Pdu.Notification(SnmpType.TrapV2Pdu, requestId, enterprise, timestamp, variables) }.SendAsync(receiver);
        }

        /// <summary>Sends an InformRequest and completes when its Response comes (5 s at most).</summary>
        public static async Task SendInformAsync(int requestId, VersionCode version, IPEndPoint receiver, OctetString community,
            OctetString contextName, ObjectIdentifier enterprise, uint timestamp, IList<Variable> variables,
            IPrivacyProvider privacy, ISnmpMessage discovery)
        {
            var pdu = Pdu.Notification(SnmpType.InformRequestPdu, requestId, enterprise, timestamp, variables);
            Msg request;
            Func<Msg, bool> accept;
            if (version == VersionCode.V3)
            {
                var engine = (DiscoveryReplyMessage)discovery;
                request = new Msg
                {
                    Ver = version, MsgId = Next(ref _messageId), Flags = (byte)((privacy.Encrypts ? 3 : 1) | 4),
                    EngineId = engine.EngineId, Boots = engine.Boots, Time = engine.Time, User = community.Raw,
                    ContextEngineId = engine.EngineId, ContextName = contextName.Raw, Privacy = privacy, Pdu = pdu,
                };
                accept = m =>
                {
                    if (m.Ver != VersionCode.V3 || m.MsgId != request.MsgId) return false;
                    if ((m.Flags & 1) != 0 && !m.Authenticate(privacy.AuthenticationProvider)) return false;
                    m.Decrypt(privacy);
                    return m.Pdu.Type == SnmpType.ReportPdu || m.Pdu.Type == SnmpType.ResponsePdu && m.Pdu.RequestId == requestId;
                };
            }
            else
            {
                request = new Msg { Ver = version, Community = community.Raw, Pdu = pdu };
                accept = m => m.Ver == version && m.Pdu.RequestId == requestId &&
                              (m.Pdu.Type == SnmpType.ResponsePdu || m.Pdu.Type == SnmpType.ReportPdu);
            }
            var reply = await Exchange(request, receiver, accept).ConfigureAwait(false);
            if (reply.Pdu.Type == SnmpType.ReportPdu)
                throw new InvalidOperationException("report received: " + string.Join(", ", reply.Pdu.Variables.Select(v => v.Id)));
        }

        public static Discovery GetNextDiscovery(SnmpType type) => new Discovery(Next(ref _messageId), NextRequestId, type);

        /// <summary>Sends a request and waits on the same socket for the first reply that accept takes.</summary>
        internal static async Task<Msg> Exchange(ISnmpMessage request, IPEndPoint receiver, Func<Msg, bool> accept)
        {
            var bytes = request.ToBytes();
            using (var udp = new UdpClient(receiver.AddressFamily))
            {
                await udp.SendAsync(bytes, bytes.Length, receiver).ConfigureAwait(false);
                var deadline = Task.Delay(5000);
                while (true)
                {
                    var receive = udp.ReceiveAsync();
                    if (await Task.WhenAny(receive, deadline).ConfigureAwait(false) == deadline)
                    {
                        // closing the socket faults the pending receive; observe that
                        _ = receive.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
                        throw new TimeoutException("no response from " + receiver + " within 5000 ms");
                    }
                    try
                    {
                        var m = Msg.Parse(receive.Result.Buffer);
                        if (accept(m)) return m;
                    }
                    catch (Exception)
                    {
                        // not a reply to this request (or an ICMP error): keep waiting
                    }
                }
            }
        }
    }
}

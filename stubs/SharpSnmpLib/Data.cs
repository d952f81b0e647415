/*
 * Stand-in for Lextm.SharpSnmpLib's data types (namespace Lextm.SharpSnmpLib), written from the calls
 * of part 002 (renviMex): BER-encoded SNMP values, variables and the version/type codes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Lextm.SharpSnmpLib
{
    public interface ISnmpData
    {
        SnmpType TypeCode { get; }
        /// <summary>The whole BER TLV.</summary>
        byte[] ToBytes();
    }

    public enum SnmpType
    {
        /// <summary>
        /// Only these tags are named here, while SharpSnmpLib's SnmpType also lists others such as
        /// Counter64 and Opaque, which here appear only as tag bytes cast to SnmpType.
        /// </summary>
        Integer32 = 0x02, OctetString = 0x04, Null = 0x05, ObjectIdentifier = 0x06, Sequence = 0x30,
        IPAddress = 0x40, Counter32 = 0x41, Gauge32 = 0x42, TimeTicks = 0x43,
        NoSuchObject = 0x80, NoSuchInstance = 0x81, EndOfMibView = 0x82,
        GetRequestPdu = 0xA0, GetNextRequestPdu = 0xA1, ResponsePdu = 0xA2, SetRequestPdu = 0xA3, TrapV1Pdu = 0xA4,
        GetBulkRequestPdu = 0xA5, InformRequestPdu = 0xA6, TrapV2Pdu = 0xA7, ReportPdu = 0xA8,
    }

    public enum VersionCode { V1 = 0, V2 = 1, V2Classic = 2, V3 = 3 }

    /// <summary>
    /// Only LinkUp is defined here, while SharpSnmpLib's GenericCode also has ColdStart, WarmStart,
    /// LinkDown, AuthenticationFailure, EgpNeighborLoss and EnterpriseSpecific, numbered 0 to 6.
    /// </summary>
    public enum GenericCode { LinkUp = 3 }

    public sealed class Integer32 : ISnmpData
    {
        internal readonly int Value;
        public Integer32(int value) { Value = value; }
        public SnmpType TypeCode => SnmpType.Integer32;
        public byte[] ToBytes() => Ber.Int(Value);
        public override string ToString() => Value.ToString();
    }

    public sealed class Gauge32 : ISnmpData
    {
        internal readonly uint Value;
        public Gauge32(uint value) { Value = value; }
        public SnmpType TypeCode => SnmpType.Gauge32;
        public byte[] ToBytes() => Ber.UInt(0x42, Value);
        public override string ToString() => Value.ToString();
    }

    public sealed class TimeTicks : ISnmpData
    {
        internal readonly uint Value;
        public TimeTicks(uint value) { Value = value; }
        public SnmpType TypeCode => SnmpType.TimeTicks;
        public byte[] ToBytes() => Ber.UInt(0x43, Value);
        public override string ToString() => Value.ToString();
    }

    public sealed class Null : ISnmpData
    {
        public SnmpType TypeCode => SnmpType.Null;
        public byte[] ToBytes() => new byte[] { 0x05, 0 };
        public override string ToString() => "Null";
    }

    public sealed class OctetString : ISnmpData
    {
        private readonly byte[] _raw;
        /// <summary>Encoding of strings given as text; ASCII until a host sets another.</summary>
        public static Encoding DefaultEncoding { get; set; } = Encoding.ASCII;
        public OctetString(string text) { _raw = DefaultEncoding.GetBytes(text); }
        public OctetString(byte[] raw) { _raw = (byte[])raw.Clone(); }
        internal byte[] Raw => _raw;
        public SnmpType TypeCode => SnmpType.OctetString;
        public byte[] ToBytes() => Ber.Tlv(0x04, _raw);
        public override string ToString() => DefaultEncoding.GetString(_raw);
    }

    public sealed class ObjectIdentifier : ISnmpData, IEquatable<ObjectIdentifier>
    {
        private readonly uint[] _ids;
        /// <summary>
        /// The arcs are not checked, so an id of one arc encodes as that arc times 40, whereas
        /// SharpSnmpLib rejects identifiers shorter than two arcs.
        /// </summary>
        public ObjectIdentifier(uint[] ids) { _ids = (uint[])ids.Clone(); }
        public uint[] ToNumerical() => (uint[])_ids.Clone();
        public SnmpType TypeCode => SnmpType.ObjectIdentifier;

        public byte[] ToBytes()
        {
            var ms = new MemoryStream();
            // the first two arcs share one sub-id
            var subIds = new List<ulong> { _ids[0] * 40UL + (_ids.Length > 1 ? _ids[1] : 0) };
            subIds.AddRange(_ids.Skip(2).Select(i => (ulong)i));
            foreach (var id in subIds)
            {
                var groups = new Stack<byte>();
                var v = id;
                groups.Push((byte)(v & 0x7F));
                while ((v >>= 7) != 0) groups.Push((byte)(0x80 | (v & 0x7F)));
                foreach (var b in groups) ms.WriteByte(b);
            }
            return Ber.Tlv(0x06, ms.ToArray());
        }

        internal static ObjectIdentifier Decode(byte[] buf, int off, int len)
        {
            var ids = new List<uint>();
            ulong v = 0;
            for (var i = off; i < off + len; i++)
            {
                v = (v << 7) | (uint)(buf[i] & 0x7F);
                if ((buf[i] & 0x80) != 0) continue;
                if (ids.Count == 0)
                {
                    var first = Math.Min(v / 40, 2);
                    ids.Add((uint)first);
                    ids.Add((uint)(v - first * 40));
                }
                else ids.Add((uint)v);
                v = 0;
            }
            return new ObjectIdentifier(ids.ToArray());
        }

        public override string ToString() => string.Join(".", _ids);
        public bool Equals(ObjectIdentifier other) => other != null && _ids.SequenceEqual(other._ids);
        public override bool Equals(object obj) => Equals(obj as ObjectIdentifier);
        public override int GetHashCode() => _ids.Aggregate(17, (h, i) => h * 31 + (int)i);
    }

    public sealed class Variable
    {
        public Variable(ObjectIdentifier id, ISnmpData data) { Id = id; Data = data; }
        public ObjectIdentifier Id { get; }
        public ISnmpData Data { get; }
        internal byte[] ToBytes() => Ber.Seq(Id.ToBytes(), Data.ToBytes());
    }

    /// <summary>Counter32 (usmStats counters in reports) and any other value kept as tag and raw content.</summary>
    internal sealed class RawData : ISnmpData
    {
        internal readonly byte Tag;
        internal readonly byte[] Content;
        internal RawData(byte tag, byte[] content) { Tag = tag; Content = content; }
        internal static RawData Counter32(uint value) => new RawData(0x41, Ber.UInt(0x41, value).Skip(2).ToArray());
        public SnmpType TypeCode => (SnmpType)Tag;
        public byte[] ToBytes() => Ber.Tlv(Tag, Content);
        public override string ToString() => BitConverter.ToString(Content);
    }

    /// <summary>One decoded TLV: tag, content position and length inside Buf.</summary>
    internal sealed class Tlv
    {
        internal byte[] Buf;
        internal byte Tag;
        internal int Start, Off, Len;
        internal int End => Off + Len;
        internal byte[] Content => Buf.Skip(Off).Take(Len).ToArray();
        internal byte[] Whole => Buf.Skip(Start).Take(End - Start).ToArray();

        internal static Tlv Read(byte[] buf, int pos)
        {
            var t = new Tlv { Buf = buf, Start = pos, Tag = buf[pos] };
            int len = buf[pos + 1], p = pos + 2;
            if (len > 0x7F)
            {
                var n = len & 0x7F;
                if (n == 0 || n > 4) throw new InvalidDataException("bad BER length");
                len = 0;
                for (var i = 0; i < n; i++) len = (len << 8) | buf[p++];
            }
            if (len < 0 || p + len > buf.Length) throw new InvalidDataException("BER length beyond data");
            t.Off = p;
            t.Len = len;
            return t;
        }

        internal List<Tlv> Children()
        {
            var list = new List<Tlv>();
            for (var p = Off; p < End;)
            {
                var c = Read(Buf, p);
                if (c.End > End) throw new InvalidDataException("BER child beyond parent");
                list.Add(c);
                p = c.End;
            }
            return list;
        }

        internal long Integer()
        {
            if (Tag != 0x02 && (Tag < 0x40 || Tag > 0x47)) throw new InvalidDataException("integer expected");
            long v = Len > 0 && Tag == 0x02 && (Buf[Off] & 0x80) != 0 ? -1 : 0;
            for (var i = Off; i < End; i++) v = (v << 8) | Buf[i];
            return v;
        }

        internal ISnmpData Data()
        {
            switch (Tag)
            {
                case 0x02: return new Integer32((int)Integer());
                case 0x04: return new OctetString(Content);
                case 0x05: return new Null();
                case 0x06: return ObjectIdentifier.Decode(Buf, Off, Len);
                case 0x42: return new Gauge32((uint)Integer());
                case 0x43: return new TimeTicks((uint)Integer());
                // Counter32, IPAddress and the NoSuchObject, NoSuchInstance and EndOfMibView tags
                // decode to RawData here, while SharpSnmpLib returns its own Counter32, IP,
                // NoSuchObject, NoSuchInstance and EndOfMibView classes.
                default: return new RawData(Tag, Content);
            }
        }
    }

    internal static class Ber
    {
        internal static byte[] Tlv(byte tag, params byte[][] parts)
        {
            var len = parts.Sum(p => p.Length);
            var ms = new MemoryStream();
            ms.WriteByte(tag);
            if (len < 0x80) ms.WriteByte((byte)len);
            else
            {
                var lb = BitConverter.GetBytes(len).Reverse().SkipWhile(b => b == 0).ToArray();
                ms.WriteByte((byte)(0x80 | lb.Length));
                ms.Write(lb, 0, lb.Length);
            }
            foreach (var p in parts) ms.Write(p, 0, p.Length);
            return ms.ToArray();
        }

        internal static byte[] Seq(params byte[][] parts) => Tlv(0x30, parts);

        internal static byte[] Seq(IEnumerable<byte[]> parts) => Tlv(0x30, parts.ToArray());

        /// <summary>Shortest two's complement form.</summary>
        internal static byte[] Int(long value, byte tag = 0x02)
        {
            var b = BitConverter.GetBytes(value).Reverse().ToList();
            while (b.Count > 1 && ((b[0] == 0 && (b[1] & 0x80) == 0) || (b[0] == 0xFF && (b[1] & 0x80) != 0))) b.RemoveAt(0);
            return Tlv(tag, b.ToArray());
        }

        internal static byte[] UInt(byte tag, uint value) => Int(value, tag);

        internal static byte[] Octets(byte[] raw) => Tlv(0x04, raw ?? new byte[0]);
    }
}

/*
 * Holds one discovery reply: the sender's address, its raw property dictionary, the protocol
 * version, the service id and the parsed host data. For a version 1 reply that arrives without
 * parsed data, the constructor matches the service id against the static Services table and builds
 * the data from that product's property keys. The typed lookups TryGetValue and GetValue read one
 * property and convert it through the private GetValue, which sends JsonElement values to
 * GetJsonValue and then to GetString or GetNumber by JSON kind, and sends other values to
 * Convert.ChangeType. Equality uses only the address and the service id, which the discovery
 * service's duplicate filter relies on.
 */
using System;
using System.Collections;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using qualelia.Utilities.Interfaces.Discovery;

namespace qualelia.Utilities.Discovery;

[Serializable]
public class QualeliaDiscoveryResponse : IQualeliaDiscoveryResponse
{
    public int Version { get; init; }
    public IPAddress IPAddress { get; init; }
    public IDictionary EndpointProperties { get; init; }
    public Guid ServiceId { get; init; }
    public IQualeliaDiscoveryResponseData QualeliaDiscoveryResponseData { get; init; }

    public QualeliaDiscoveryResponse(IPAddress address, IDictionary endpointProps, int version, Guid serviceId, IQualeliaDiscoveryResponseData properties = null)
    {
        IPAddress = address;
        EndpointProperties = endpointProps;
        Version = version;
        ServiceId = serviceId;
        QualeliaDiscoveryResponseData = properties;

        // Only version 1 replies without supplied data are parsed here, so in any other case
        // QualeliaDiscoveryResponseData stays exactly as passed, possibly null.
        if (version == 1 && properties is null)
        {
            try
            {
                // The ids are checked in order and the first match wins; PDA and DatCo read the
                // same key names, so either branch gives the same data, and an id matching no
                // branch leaves the data null.
                if (QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaPDA].ServiceId == serviceId)
                {
                    QualeliaDiscoveryResponseData = CreateV1Data("HostName", "Version", "PortNr");
                }
                else if (QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaHD].ServiceId == serviceId)
                {
                    QualeliaDiscoveryResponseData = CreateV1Data("ServerName", "ServerVersion", "ServerPort");
                }
                else if (QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaMSAgent].ServiceId == serviceId)
                {
                    QualeliaDiscoveryResponseData = CreateV1Data("agentName", "agentVersion", "agentPort");
                }
                else if (QualeliaProductDiscoveryService.Services[qualeliaSoftware.qualeliaDatCo].ServiceId == serviceId)
                {
                    QualeliaDiscoveryResponseData = CreateV1Data("HostName", "Version", "PortNr");
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Builds the response data of a version 1 response from its endpoint properties
    /// </summary>
    private QualeliaDiscoveryResponseData CreateV1Data(string hostNameKey, string versionKey, string portKey)
    {
        // A null value, or one the dictionary returns as null, becomes an empty string instead of
        // failing.
        var hostName = EndpointProperties[hostNameKey]?.ToString() ?? string.Empty;
        var version = EndpointProperties[versionKey]?.ToString() ?? string.Empty;
        // "8080" gives 8080 and a null value falls back to "0", giving 0; text such as "abc"
        // throws FormatException, which the constructor catches.
        var port = int.Parse(EndpointProperties[portKey]?.ToString() ?? "0");
        return new QualeliaDiscoveryResponseData(hostName, port, version, EndpointProperties);
    }


    /// <summary>
    /// Takes only the branch whose type equals T exactly and uses the matching TryGet; a number out
    /// of range fails, for example 300 with T as Byte makes TryGetByte false and returns (false,
    /// default).
    /// </summary>
    private (bool, T) GetNumber<T>(JsonElement value) where T : IConvertible
    {
        if (typeof(T) == typeof(Int64) && value.TryGetInt64(out var int64))
        {
            return (true, (T)Convert.ChangeType(int64, typeof(T)));
        }
        else if (typeof(T) == typeof(Int32) && value.TryGetInt32(out var int32))
        {
            return (true, (T)Convert.ChangeType(int32, typeof(T)));
        }
        else if (typeof(T) == typeof(Int16) && value.TryGetInt16(out var int16))
        {
            return (true, (T)Convert.ChangeType(int16, typeof(T)));
        }
        else if (typeof(T) == typeof(UInt64) && value.TryGetUInt64(out var uint64))
        {
            return (true, (T)Convert.ChangeType(uint64, typeof(T)));
        }
        else if (typeof(T) == typeof(UInt32) && value.TryGetUInt32(out var uint32))
        {
            return (true, (T)Convert.ChangeType(uint32, typeof(T)));
        }
        else if (typeof(T) == typeof(UInt16) && value.TryGetUInt16(out var uint16))
        {
            return (true, (T)Convert.ChangeType(uint16, typeof(T)));
        }
        else if (typeof(T) == typeof(Decimal) && value.TryGetDecimal(out var dec))
        {
            return (true, (T)Convert.ChangeType(dec, typeof(T)));
        }
        else if (typeof(T) == typeof(Byte) && value.TryGetByte(out var @byte))
        {
            return (true, (T)Convert.ChangeType(@byte, typeof(T)));
        }
        else if (typeof(T) == typeof(SByte) && value.TryGetSByte(out var sbyte1))
        {
            return (true, (T)Convert.ChangeType(sbyte1, typeof(T)));
        }
        else if (typeof(T) == typeof(Double) && value.TryGetDouble(out var dbl))
        {
            return (true, (T)Convert.ChangeType(dbl, typeof(T)));
        }
        else if (typeof(T) == typeof(Single) && value.TryGetSingle(out var sgl))
        {
            return (true, (T)Convert.ChangeType(sgl, typeof(T)));
        }

        return (false, default);
    }

    /// <summary>
    /// The string branch accepts any JSON string, while DateTime needs text that TryGetDateTime can
    /// parse; a string asked for as a numeric T returns (false, default).
    /// </summary>
    private (bool, T) GetString<T>(JsonElement value) where T : IConvertible
    {
        if (typeof(T) == typeof(Guid) && value.TryGetGuid(out Guid guid))
        {
            return (true, (T)Convert.ChangeType(guid, typeof(T)));
        }
        else if (typeof(T) == typeof(DateTime) && value.TryGetDateTime(out DateTime dbl))
        {
            return (true, (T)Convert.ChangeType(dbl, typeof(T)));
        }
        else if (typeof(T) == typeof(DateTimeOffset) && value.TryGetDateTimeOffset(out DateTimeOffset srg))
        {
            return (true, (T)Convert.ChangeType(srg, typeof(T)));
        }
        else if (typeof(T) == typeof(string))
        {
            return (true, (T)Convert.ChangeType(value.GetString(), typeof(T)));
        }

        return (false, default);
    }


    /// <summary>
    /// Tries to cast a <see cref="JsonElement"/> to <typeparamref name="T"/>
    /// </summary>
    /// <typeparam name="T">Type to cast to</typeparam>
    /// <param name="value"><see cref="JsonElement"/></param>
    /// <returns><i><b>true</b></i> if cast succeeds</returns>
    private (bool, T) GetJsonValue<T>(object value) where T : IConvertible
    {
        // A JSON boolean converts through IConvertible, so T as string gives "False" or "True" and
        // T as Int32 gives 0 or 1.
        if (value is JsonElement { ValueKind: JsonValueKind.False })
            return (true, (T)Convert.ChangeType(false, typeof(T)));

        if (value is JsonElement { ValueKind: JsonValueKind.True })
            return (true, (T)Convert.ChangeType(true, typeof(T)));

        // Converting null gives null for a reference type such as string, but Convert.ChangeType
        // throws for a value type; the public callers catch that.
        if (value is JsonElement { ValueKind: JsonValueKind.Null })
            return (true, (T)Convert.ChangeType(null, typeof(T)));

        if (value is JsonElement { ValueKind: JsonValueKind.Undefined })
            return (true, (T)Convert.ChangeType(null, typeof(T)));

        if (value is JsonElement { ValueKind: JsonValueKind.String } element)
            return GetString<T>(element);

        if (value is JsonElement { ValueKind: JsonValueKind.Number } element1)
            return GetNumber<T>(element1);

        // Object and Array kinds cannot become an IConvertible and report failure.
        return (false, default);
    }

    /// <summary>
    /// Tries to cast a <see cref="JsonElement"/> to <typeparamref name="T"/>
    /// </summary>
    /// <typeparam name="T">Type to cast to</typeparam>
    /// <param name="value"><see cref="JsonElement"/></param>
    /// <returns><i><b>true</b></i> if cast succeeds</returns>
    private (bool, T) GetValue<T>(object value) where T : IConvertible
    {
        if (value is JsonElement element)
        {
            return GetJsonValue<T>(element);
        }

        // A non-JSON value, such as a string in a Hashtable, goes straight to Convert.ChangeType,
        // so "5" becomes 5 for Int32 while "x" throws FormatException into the caller's catch.
        if (value is not null)
        {
            return (true, (T)Convert.ChangeType(value, typeof(T)));
        }

        // A null value, which is also what a missing key or a null dictionary produce, counts as
        // failure.
        return (false, default);
    }

    /// <summary>
    /// Attempt to retrieve the Key as type T
    /// </summary>
    /// <typeparam name="T">Type to retreive as</typeparam>
    /// <param name="key">Key of the property</param>
    /// <param name="result">the result</param>
    /// <returns><i><b>true</b></i> if the retrieval succeeded</returns>
    public bool TryGetValue<T>(string key, out T result) where T : IConvertible
    {
        var success = false;
        result = default;
        try
        {
            // The ?? binds before ?:, so a null dictionary or a missing key yields null instead of
            // indexing; if conversion throws, success stays false and result stays default.
            var value = EndpointProperties?.Contains(key) ?? false ? EndpointProperties[key] : null;
            (success, result) = GetValue<T>(value);
        }
        catch { }

        return success;
    }

    /// <summary>
    /// Attempt to retrieve the Key as type T
    /// </summary>
    /// <typeparam name="T">Type to retreive as</typeparam>
    /// <param name="key">Key of the property</param>
    /// <returns><i><b>true</b></i> if the retrieval succeeded</returns>
    public T GetValue<T>(string key) where T : IConvertible
    {
        var result = default(T);
        try
        {
            // Success is discarded, so a missing or unconvertible property returns default(T),
            // which cannot be told apart from a stored zero; use TryGetValue to tell them apart.
            var value = EndpointProperties?.Contains(key) ?? false ? EndpointProperties[key] : null;
            (_, result) = GetValue<T>(value);
        }
        catch { }

        return result;
    }

    /// <summary>
    /// Version and properties are ignored, so a version 1 and a version 2 reply from the same
    /// address for the same service count as equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is QualeliaDiscoveryResponse r &&
            IPAddress.Equals(r.IPAddress) &&
            ServiceId.Equals(r.ServiceId);
    }

    public override int GetHashCode()
    {
        // Hashes the same two fields Equals compares, so equal replies always share a hash code.
        return IPAddress.GetHashCode() ^ ServiceId.GetHashCode();
    }

    public static bool operator ==(QualeliaDiscoveryResponse a, QualeliaDiscoveryResponse b)
    {
        // Two nulls compare equal and a single null compares unequal, without calling Equals on a
        // null reference.
        if (a is null || b is null)
            return ReferenceEquals(a, b);
        return a.IPAddress.Equals(b.IPAddress) && a.ServiceId.Equals(b.ServiceId);
    }
    public static bool operator !=(QualeliaDiscoveryResponse a, QualeliaDiscoveryResponse b)
    {
        return !(a == b);
    }
}

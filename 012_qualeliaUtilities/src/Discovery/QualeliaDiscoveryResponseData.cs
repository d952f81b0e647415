/*
 * Carries the host name, port, version and raw property dictionary that a publisher announces or a
 * locator receives, with JSON helpers that return null or an empty string on any failure instead
 * of throwing.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.Json;

using qualelia.Utilities.Interfaces.Discovery;

namespace qualelia.Utilities.Discovery;

[Serializable]
public class QualeliaDiscoveryResponseData(string hostName, int port, string version, IDictionary endpointProperties) : IQualeliaDiscoveryResponseData
{
    public int Port { get; init; } = port;
    public string HostName { get; init; } = hostName;
    public string Version { get; init; } = version;
    public IDictionary EndpointProperties { get; init; } = endpointProperties;


    public static QualeliaDiscoveryResponseData FromJson(string json)
    {
        try
        {
            // Any parse or shape error is swallowed and yields null, so callers must check the
            // result.
            return JsonSerializer.Deserialize<QualeliaDiscoveryResponseData>(json);
        }
        catch { }

        return null;
    }

    public static QualeliaDiscoveryResponseData FromJson(Stream stream)
    {
        try
        {
            return JsonSerializer.Deserialize<QualeliaDiscoveryResponseData>(stream);
        }
        catch { }

        return null;
    }

    public string ToJson()
    {
        try
        {
            // A failing serialization returns an empty string rather than throwing.
            return JsonSerializer.Serialize(this);
        }
        catch { }

        return string.Empty;
    }
}

/*
 * Declares the contracts for publishing a product service on the network and for locating hosts
 * that publish it. A publisher announces properties, host name, port and version. A locate run
 * reports each found host to a response handler and ends with QualeliaDiscoveryLocateDone. Each
 * response carries the host's address, service id, published data and typed lookup of properties
 * by key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;

namespace qualelia.Utilities.Interfaces.Discovery
{
    /// <summary>
    /// Receives each located host and the end of a locate run.
    /// </summary>
    public interface IQualeliaDiscoveryResponseHandler
    {
        void QualeliaDiscoveryResponse(IQualeliaDiscoveryResponse response);
        void QualeliaDiscoveryLocateDone();
    }

    public interface IQualeliaDiscoveryResponse
    {
        /// <summary>
        /// This Version is an int, while the Version in the response data is a string.
        /// </summary>
        int Version { get; }
        IPAddress IPAddress { get; }
        IDictionary EndpointProperties { get; }
        Guid ServiceId { get; }
        IQualeliaDiscoveryResponseData QualeliaDiscoveryResponseData { get; }
        bool TryGetValue<T>(string key, out T result) where T : IConvertible;
        T GetValue<T>(string key) where T : IConvertible;
    }

    public interface IQualeliaDiscoveryResponseData
    {
        int Port { get; }
        string HostName { get; }
        string Version { get; }
        IDictionary EndpointProperties { get; }
    }

    public interface IQualeliaProductDiscoveryService
    {
        void StartPublish(IDictionary properties, string serviceHostName, int servicePort, string serviceVersion);
        void StopPublish();
        /// <summary>
        /// repeat defaults to false when the caller leaves it out.
        /// </summary>
        void StartLocate(IQualeliaDiscoveryResponseHandler callback, bool repeat = false);
        void TriggerLocate();
        void StopLocate();
        bool FilterHosts { get; set; }
        IList<IQualeliaDiscoveryResponse> DiscoveredHosts { get; }
        short TTL { get; set; }
        int Timeout { get; set; }
        int TriggerTime { get; set; }
        event Func<IDictionary, bool> ProvideProperties;
    }
}

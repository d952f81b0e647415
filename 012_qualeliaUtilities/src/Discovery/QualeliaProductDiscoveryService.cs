/*
 * Coordinates up to three protocol workers, V1, V2 over IPv4 and V2 over IPv6, chosen by the
 * DiscoveryMode flags, for one DiscoverableService taken directly or from the static Services
 * table. Each worker is created on the first StartPublish or StartLocate and reused afterwards,
 * built with the TTL, TriggerTime and Timeout current at that moment. While locating, the workers
 * report to this instance as their handler, and each reply passes through AddUnique into
 * DiscoveredHosts before it goes to the caller's callback. Completion notices are counted down,
 * and the caller is told when the counter reaches zero. The stop methods act only on workers
 * already created, and Dispose releases them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Microsoft.Extensions.Logging;
using qualelia.Utilities.Interfaces.Discovery;

namespace qualelia.Utilities.Discovery;

/// <summary>
/// Defines a record that holds the multicast settings of a discoverable service
/// </summary>
public record DiscoverableService(int? Port, IPAddress Address, IPAddress AddressV6, Guid ServiceId);

/// <summary>
/// Class to Locate and Publish qualeliaCompany products
/// </summary>
public class QualeliaProductDiscoveryService : IQualeliaProductDiscoveryService, IDisposable, IQualeliaDiscoveryResponseHandler
{
    /// <summary>
    /// These defaults already lie inside the ranges that the TTL, Timeout and TriggerTime setters
    /// clamp to.
    /// </summary>
    private const short TTL_DEFAULT = 5;
    private const int TIMEOUT_DEFAULT = 3000;
    private const int TRIGGER_DEFAULT = 3000;

    /// <summary>
    /// The <see cref="DiscoverableService"/> an instance of <see cref="QualeliaProductDiscoveryService"/> can provide or locate for
    /// </summary>
    private DiscoverableService Service { get; init; }

    /// <summary>
    /// Dictionary containing the services available
    /// </summary>
    public static IDictionary<qualeliaSoftware, DiscoverableService> Services = new Dictionary<qualeliaSoftware, DiscoverableService>()
    {
        {
            qualeliaSoftware.qualeliaAll,
            new DiscoverableService(54321, IPAddress.Parse("224.3.2.1"), IPAddress.Parse("FF05::1ba"), new Guid("294a657c-e463-4e16-8b8b-161ce6621b70"))
        },

        {
            qualeliaSoftware.qualeliaPDA,
            new DiscoverableService(12800, IPAddress.Parse("226.254.92.220"), null, new Guid("6730B7EF-1760-4652-9460-B09B45024B53"))
        },
        {
            qualeliaSoftware.qualeliaHD,
            new DiscoverableService(12880, IPAddress.Parse("226.254.92.221"), null, new Guid("D66CCF00-2C5D-11DF-8A39-0800200C9A66"))
        },
        {
            qualeliaSoftware.qualeliaDatCo,
            new DiscoverableService(12861, IPAddress.Parse("226.254.92.220"), null, new Guid("1CFCC362-DE03-4446-BA8D-44A48EF9A35F"))
        },
        {
            qualeliaSoftware.qualeliaCapture,
            new DiscoverableService(2378, IPAddress.Parse("238.23.7.78"), null, new Guid("D5EDD44D-2AC9-401b-9224-C295ECC6D517"))
        },
        {
            qualeliaSoftware.qualeliaCaptureHmi,
            new DiscoverableService(12801, IPAddress.Parse("226.254.92.220"), null, new Guid("E338DB5D-4DD2-40ea-9588-57AC2353CF27"))
        },
        {
            qualeliaSoftware.qualeliaMSAgent,
            new DiscoverableService(10517, IPAddress.Parse("238.23.7.100"), null, new Guid("FE28D5CC-05C1-47D9-8C00-DCBFFE707789"))
        },
        {
            qualeliaSoftware.qualeliaDaVIS,
            new DiscoverableService(null, null, null, new Guid("B020F291-DBD8-460C-B63C-5CC3DC270965"))
        },
        {
            qualeliaSoftware.qualeliaTest,
            new DiscoverableService(12345, IPAddress.Parse("226.123.123.133"), IPAddress.Parse("FF02::1ba"), new Guid("dd37c2dc-21e7-463d-ae2a-31300c232124"))
        },
        {
            qualeliaSoftware.qualeliaDatCoDataTransfer,
            new DiscoverableService(null, null, null, new Guid("D0A8F4E8-61CC-480D-9B1C-0CD3079344E7"))
        },
    };

    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public QualeliaProductDiscoveryService(DiscoverableService service, DiscoveryMode mode, ILogger logger = null)
    {
        // Only stores settings; no worker exists and nothing is sent until StartPublish or
        // StartLocate is called.
        Service = service;
        Logger = logger;
        DiscoveryMode = mode;
    }
    /// <summary>
    /// Constructor
    /// </summary>
    public QualeliaProductDiscoveryService(qualeliaSoftware qualeliaSoftware, DiscoveryMode mode, ILogger logger = null) : this(Services[qualeliaSoftware], mode, logger)
    {

    }
    #endregion

    #region IQualeliaDiscoveryResponseHandler
    /// <summary>
    /// Receives a response from the underlying discovery services and forwards new hosts to the callback
    /// </summary>
    /// <param name="response"></param>
    public void QualeliaDiscoveryResponse(IQualeliaDiscoveryResponse response)
    {
        // A reply equal to one already listed is forwarded only when FilterHosts is false.
        if (AddUnique(response))
        {
            Callback?.QualeliaDiscoveryResponse(response);
        }
    }
    #endregion

    #region Publish
    /// <summary>
    /// Start publishing this product to the Discoverable Network
    /// </summary>
    /// <param name="serviceHostName">The hostname of the service to discover</param>
    /// <param name="servicePort">The listening port of the service to discover</param>
    /// <param name="serviceVersion">The version of the service to discover</param>
    public void StartPublish(IDictionary properties, string serviceHostName, int servicePort, string serviceVersion)
    {
        if (DiscoveryMode.HasFlag(DiscoveryMode.V1))
        {
            // Settings are passed once at creation, so changing TTL, TriggerTime or Timeout later
            // does not reach a worker that already exists.
            DiscoveryServiceV1 ??= new DiscoveryServiceV1(Service, TTL, TriggerTime, Timeout, Logger);
            // The handler is removed before it is added, so publishing again forwards each request
            // to ProvideProperties only once.
            DiscoveryServiceV1.ProvideProperties -= ProvideProperties;
            // Inside this class ProvideProperties names the event's current delegate, so only
            // handlers subscribed at this moment are attached; handlers added later reach the
            // workers only after StartPublish runs again.
            DiscoveryServiceV1.ProvideProperties += ProvideProperties;
            // V1 publishes the raw dictionary, while both V2 workers receive the host name, port
            // and version wrapped with it.
            DiscoveryServiceV1.StartPublish(properties);
        }
        if (DiscoveryMode.HasFlag(DiscoveryMode.V2IPV4))
        {
            DiscoveryServiceV2Ipv4 ??= new DiscoveryServiceV2(Service, false, TTL, TriggerTime, Timeout, Logger);
            DiscoveryServiceV2Ipv4.ProvideProperties -= ProvideProperties;
            DiscoveryServiceV2Ipv4.ProvideProperties += ProvideProperties;
            DiscoveryServiceV2Ipv4.StartPublish(new QualeliaDiscoveryResponseData(serviceHostName, servicePort, serviceVersion, properties));
        }
        if (DiscoveryMode.HasFlag(DiscoveryMode.V2IPV6))
        {
            DiscoveryServiceV2Ipv6 ??= new DiscoveryServiceV2(Service, true, TTL, TriggerTime, Timeout, Logger);
            DiscoveryServiceV2Ipv6.ProvideProperties -= ProvideProperties;
            DiscoveryServiceV2Ipv6.ProvideProperties += ProvideProperties;
            DiscoveryServiceV2Ipv6.StartPublish(new QualeliaDiscoveryResponseData(serviceHostName, servicePort, serviceVersion, properties));
        }
    }
    /// <summary>
    /// Stop publishing this product to the Discoverable Network
    /// </summary>
    public void StopPublish()
    {
        // Workers never created are skipped, and stopped workers are kept so a later StartPublish
        // reuses them.
        DiscoveryServiceV1?.StopPublish();
        DiscoveryServiceV2Ipv4?.StopPublish();
        DiscoveryServiceV2Ipv6?.StopPublish();
    }
    #endregion

    #region Locate
    public bool FilterHosts { get; set; } = true;
    /// <summary>
    /// List of hosts that have been located
    /// </summary>
    public IList<IQualeliaDiscoveryResponse> DiscoveredHosts { get; set; } = new List<IQualeliaDiscoveryResponse>();
    /// <summary>
    /// Serializes AddUnique so two workers reporting the same host at once cannot both add it.
    /// </summary>
    private readonly object LockObject = new();

    /// <summary>
    /// Uses lock to check contents, and compare responses instead of using <see cref="IList{T}.Contains(T)"/>
    /// </summary>
    private bool AddUnique(IQualeliaDiscoveryResponse host)
    {
        lock (LockObject)
        {
            foreach (var h in DiscoveredHosts)
            {
                // Entries are cast to QualeliaDiscoveryResponse so its address and service id
                // equality decides what a duplicate is.
                if (((QualeliaDiscoveryResponse)h).Equals(host))
                {
                    // A duplicate is never added twice; the return value only decides whether the
                    // callback hears about it again.
                    return !FilterHosts;
                }
            }

            DiscoveredHosts.Add(host);

            return true;
        }
    }
    /// <summary>
    /// Start locating on the network for this product
    /// </summary>
    public void StartLocate(IQualeliaDiscoveryResponseHandler callback, bool repeat = false)
    {
        // Replaces any earlier callback; with a null callback no worker is started.
        Callback = callback;

        var count = 0;
        if (Callback is not null)
        {
            if (DiscoveryMode.HasFlag(DiscoveryMode.V1))
            {
                DiscoveryServiceV1 ??= new DiscoveryServiceV1(Service, TTL, TriggerTime, Timeout, Logger);
                DiscoveryServiceV1.StartLocate(this, repeat);
                // Sends the first request at once instead of waiting for the worker's trigger
                // interval.
                DiscoveryServiceV1.TriggerLocate(null);
                count++;
            }
            if (DiscoveryMode.HasFlag(DiscoveryMode.V2IPV4))
            {
                DiscoveryServiceV2Ipv4 ??= new DiscoveryServiceV2(Service, false, TTL, TriggerTime, Timeout, Logger);
                DiscoveryServiceV2Ipv4.StartLocate(this, repeat);
                DiscoveryServiceV2Ipv4.TriggerLocate(null);
                count++;
            }
            if (DiscoveryMode.HasFlag(DiscoveryMode.V2IPV6))
            {
                DiscoveryServiceV2Ipv6 ??= new DiscoveryServiceV2(Service, true, TTL, TriggerTime, Timeout, Logger);
                DiscoveryServiceV2Ipv6.StartLocate(this, repeat);
                DiscoveryServiceV2Ipv6.TriggerLocate(null);
                count++;
            }

            // For example, V1 with V2IPV4 sets the counter to 2; repeating locates leave it
            // untouched, so each of their done notices drives it to zero or below and is
            // forwarded.
            if (!repeat)
                nbLocatingWithoutRepeat = count;
        }
    }

    int nbLocatingWithoutRepeat = 0;
    public void QualeliaDiscoveryLocateDone()
    {
        // With a counter of 2, the first worker's done leaves 1 and is held back, and the second
        // leaves 0 and is forwarded; Interlocked keeps concurrent notices from losing a decrement.
        if (Interlocked.Decrement(ref nbLocatingWithoutRepeat) <= 0)
        {
            Callback?.QualeliaDiscoveryLocateDone();
        }
    }

    /// <summary>
    /// Trigger repeating locate
    /// </summary>
    public void TriggerLocate()
    {
        // Re-sends a request on every worker already created; before any StartLocate it does
        // nothing.
        DiscoveryServiceV1?.TriggerLocate(null);
        DiscoveryServiceV2Ipv4?.TriggerLocate(null);
        DiscoveryServiceV2Ipv6?.TriggerLocate(null);
    }

    /// <summary>
    /// Will interrupt the current locate action but can be retriggered
    /// </summary>
    public void StopLocate()
    {
        // DiscoveredHosts is not cleared, so hosts found earlier are still treated as duplicates
        // when locating starts again.
        DiscoveryServiceV1?.StopLocate();
        DiscoveryServiceV2Ipv4?.StopLocate();
        DiscoveryServiceV2Ipv6?.StopLocate();
    }
    #endregion

    #region Dispose
    private bool disposedValue;
    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
        // Makes repeated Dispose calls a no-op.
        if (!disposedValue)
        {
            if (disposing)
            {
                DiscoveryServiceV1?.Dispose();
                DiscoveryServiceV2Ipv4?.Dispose();
                DiscoveryServiceV2Ipv6?.Dispose();
            }

            // Cleared whether or not managed disposal was requested.
            DiscoveredHosts.Clear();

            disposedValue = true;
        }
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
    #endregion

    /// <summary>
    /// Thread safe Eventhandler for recieving calls to provide properties
    /// </summary>
    public event Func<IDictionary, bool> ProvideProperties;

    private short ttl = TTL_DEFAULT;
    public short TTL
    {
        get => ttl;
        set
        {
            // Clamps to 1..30; for example 0 becomes 1 and 50 becomes 30.
            ttl = value switch
            {
                < 1 => 1,
                > 30 => 30,
                _ => value,
            };
        }
    }

    private int timeout = TIMEOUT_DEFAULT;
    public int Timeout
    {
        get => timeout;
        set
        {
            // Clamps to 100..7000 milliseconds; for example 50 becomes 100 and 9000 becomes 7000.
            timeout = value switch
            {
                < 100 => 100,
                > 7000 => 7000,
                _ => value,
            };
        }
    }

    private int triggerTime = TRIGGER_DEFAULT;
    public int TriggerTime
    {
        get => triggerTime;
        set
        {
            // Same 100..7000 clamp as Timeout.
            triggerTime = value switch
            {
                < 100 => 100,
                > 7000 => 7000,
                _ => value,
            };
        }
    }
    private ILogger Logger { get; init; }
    private IQualeliaDiscoveryResponseHandler Callback { get; set; }
    private DiscoveryMode DiscoveryMode { get; init; }

    /// <summary>
    /// Each stays null until its mode flag is set and StartPublish or StartLocate first runs.
    /// </summary>
    private DiscoveryServiceV1 DiscoveryServiceV1;
    private DiscoveryServiceV2 DiscoveryServiceV2Ipv4;
    private DiscoveryServiceV2 DiscoveryServiceV2Ipv6;


    public static readonly string LocateThreadName = "QualeliaProductDiscovery Locater";
    public static readonly string PublishThreadName = "QualeliaProductDiscovery Publisher";
}

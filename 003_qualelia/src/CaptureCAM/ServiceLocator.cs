/*
 * Runs a multicast discovery for one service id and gathers the hosts that answer, passing each to
 * an optional sink as it arrives and the whole list to a callback at the end. Each locate call
 * builds a LocateRun that the discovery service calls back with responses and a done signal. The
 * run finishes exactly once, on whichever comes first: done, reaching the response cap, or
 * cancellation. With keepOpen one discovery object is reused across calls and closed by Dispose;
 * otherwise each run creates and disposes its own. LocateService blocks on an event until that
 * finished callback fires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using qualelia.Utilities.Discovery;
using qualelia.Utilities.Interfaces.Discovery;

namespace qualelia.CaptureCAM
{
    public interface IServiceDiscovered
    {
        void ServiceDiscovered(ServiceLocator.HostResponse host);
    }

    /// <summary>
    /// Locates services over the V1 discovery of qualelia.Utilities.
    /// </summary>
    public class ServiceLocator : IDisposable
    {
        public class HostResponse
        {
            public IPAddress IPAddress;
            public IDictionary EndpointProperties;
        }

        private readonly DiscoverableService service;
        private readonly int timeoutMs;
        private readonly bool filterDuplicates;
        private readonly bool keepOpen;
        private QualeliaProductDiscoveryService discovery;

        public ServiceLocator(Guid serviceId, IPAddress multicastAddress, int port, int timeoutMs, bool filterDuplicates, bool keepOpen)
        {
            service = new DiscoverableService(port, multicastAddress, null, serviceId);
            this.timeoutMs = timeoutMs;
            this.filterDuplicates = filterDuplicates;
            this.keepOpen = keepOpen;
        }

        public void LocateServiceAsync(IServiceDiscovered sink, Action<List<HostResponse>> finished, int maxResponses, CancellationToken ct)
        {
            // With keepOpen the cached discovery is created on first use and shared, so clearing
            // DiscoveredHosts drops hosts left from an earlier run.
            QualeliaProductDiscoveryService d = keepOpen ? (discovery ??= Create()) : Create();
            d.DiscoveredHosts.Clear();
            var run = new LocateRun { Owner = this, Discovery = d, Sink = sink, Finished = finished, MaxResponses = maxResponses };
            // Cancelling the token ends the run the same way as the done signal; Finish disposes
            // this registration.
            run.Registration = ct.Register(run.Finish);
            d.StartLocate(run, false);
        }

        public List<HostResponse> LocateService(CancellationToken ct)
        {
            List<HostResponse> result = null;
            using (var done = new ManualResetEvent(false))
            {
                // A maxResponses of -1 means no cap, so the wait ends only on done or
                // cancellation.
                LocateServiceAsync(null, l => { result = l; done.Set(); }, -1, ct);
                done.WaitOne();
            }
            return result;
        }

        private QualeliaProductDiscoveryService Create()
        {
            return new QualeliaProductDiscoveryService(service, DiscoveryMode.V1) { Timeout = timeoutMs, FilterHosts = filterDuplicates };
        }

        public void Dispose()
        {
            discovery?.StopLocate();
            discovery?.Dispose();
            discovery = null;
        }

        private class LocateRun : IQualeliaDiscoveryResponseHandler
        {
            public ServiceLocator Owner;
            public QualeliaProductDiscoveryService Discovery;
            public IServiceDiscovered Sink;
            public Action<List<HostResponse>> Finished;
            public int MaxResponses;
            public CancellationTokenRegistration Registration;
            private readonly List<HostResponse> hosts = new List<HostResponse>();
            /// <summary>
            /// Holds 0 while collecting and 1 once Finish has started; it is swapped atomically so
            /// the finishing work runs once.
            /// </summary>
            private int done;

            public void QualeliaDiscoveryResponse(IQualeliaDiscoveryResponse response)
            {
                var h = new HostResponse { IPAddress = response.IPAddress, EndpointProperties = response.EndpointProperties };
                lock (hosts)
                {
                    // Responses arriving after Finish are dropped rather than added.
                    if (done != 0)
                        return;
                    hosts.Add(h);
                }
                Sink?.ServiceDiscovered(h);
                // With MaxResponses 3 the third response calls Finish; with 0 the first one does.
                if (MaxResponses >= 0 && hosts.Count >= MaxResponses)
                    Finish();
            }

            public void QualeliaDiscoveryLocateDone()
            {
                Finish();
            }

            public void Finish()
            {
                // Only the first caller gets 0 back; later calls from done, the cap or
                // cancellation return at once.
                if (Interlocked.Exchange(ref done, 1) != 0)
                    return;
                // stopped off the discovery threads, which may be the caller here
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    Registration.Dispose();
                    Discovery.StopLocate();
                    // A kept-open discovery stays alive for the next locate call and is disposed
                    // by ServiceLocator.Dispose.
                    if (!Owner.keepOpen)
                        Discovery.Dispose();
                    List<HostResponse> list;
                    // The copy is taken under the lock so Finished gets its own list.
                    lock (hosts)
                        list = new List<HostResponse>(hosts);
                    Finished?.Invoke(list);
                });
            }
        }
    }
}

/*
 * Keeps a process-wide registry of duplex clients keyed by a random Guid, guarded by one lock.
 * Each Init method passes a creator delegate to InitClient, which picks an unused Guid, builds the
 * client under the lock and registers it. Callers later use that Guid with GetClient or
 * ClearClient. Dispose disposes every registered client and sets the registry to null; after that,
 * GetClient and InitClient throw, while Dispose and ClearClient only log or return.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using qualelia.Logging;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public static class DuplexClientFactory
    {
        private static readonly object clientLock = new object();
        /// <summary>
        /// Set to null by Dispose; every method checks for null under clientLock and treats it as
        /// the disposed state.
        /// </summary>
        private static Dictionary<Guid, qualeliaDuplexClient> activeClients = new Dictionary<Guid, qualeliaDuplexClient>();

        public static qualeliaDuplexClient GetClient(Guid clientId)
        {
            lock (clientLock)
            {
                if (activeClients == null)
                    throw new Exception("DuplexClientFactory is disposed");
                qualeliaDuplexClient ret;
                if (activeClients.TryGetValue(clientId, out ret))
                    return ret;
                // An unknown id yields null rather than an exception.
                return null;
            }
        }

        public static void Dispose()
        {
            try
            {
                lock (clientLock)
                {
                    if (activeClients == null)
                        return;
                    // Null entries are skipped so the rest of the clients are still disposed.
                    foreach (var client in activeClients.Values)
                    {
                        if (client != null)
                            client.Dispose();
                    }
                    activeClients.Clear();
                    activeClients = null;
                }
            }
            catch (Exception ex)
            {
                qualelia.CaptureCAM.Utility.Logging.HandleSilent(ex, "DuplexClientFactory Dispose");
            }
        }

        public static Guid InitCCManagementClient(string host, ICCManagementMonitor monitor)
        {
            // The creator runs inside the registry lock and receives the Guid before it is
            // registered, so the monitor can be given both that Guid and the integer callback id.
            return InitClient((Guid guid) =>
            {
                var dcMgmt = new CCManagementDuplexClient(host, monitor);
                dcMgmt.ClientId = CCManagementDuplexClientFactory.GenerateCallbackId();
                if (monitor != null)
                {
                    monitor.ClientId = guid;
                    monitor.ClientIdAsInt = dcMgmt.ClientId;
                }
                return dcMgmt;
            });
        }

        public static Guid InitCCManagementClient(string host, ICCManagementCallback callback)
        {
            return InitClient((Guid guid) =>
            {
                return new CCManagementDuplexClient(host, callback) { ClientId = CCManagementDuplexClientFactory.GenerateCallbackId() };
            });
        }

        public static Guid InitCCConfigSessionClient(string host, ICCConfigSessionCallback callback)
        {
            return InitClient((Guid guid) =>
            {
                return new CCConfigSessionDuplexClient(host, callback);
            });
        }

        private static Guid InitClient(DuplexClientCreator clientCreator)
        {
            Guid g = Guid.Empty;
            lock (clientLock)
            {
                if (activeClients == null)
                    throw new Exception("DuplexClientFactory is disposed");
                // Draws new Guids until one is not already a key; with random Guids this loop
                // normally runs once.
                do
                {
                    g = Guid.NewGuid();
                }
                while (activeClients.ContainsKey(g));

                // If the creator throws, nothing is added and the exception reaches the caller
                // after the lock is released.
                qualeliaDuplexClient client = clientCreator(g);
                activeClients.Add(g, client);
                qualeliaLogger.LogFormat(Level.Info, "Duplex Management client created with id {0} ({1})", g, client.ClientId);
            }
            return g;
        }

        public static void ClearClient(Guid clientid)
        {
            try
            {
                lock (clientLock)
                {
                    // GetClient takes clientLock again, which is allowed because the lock is
                    // reentrant on the same thread. If the factory is disposed, GetClient throws
                    // and the catch below logs it.
                    var client = GetClient(clientid);
                    if (client == null)
                    {
                        qualeliaLogger.LogFormat(Level.Info, "Client with id {0} not found", clientid);
                        return;
                    }
                    // The client is disposed before it is removed, so if Dispose throws, the entry
                    // stays registered and the exception is only logged.
                    client.Dispose();
                    activeClients.Remove(clientid);
                    client = null;
                }
            }
            catch (Exception ex)
            {
                qualelia.CaptureCAM.Utility.Logging.HandleSilent(ex, "DuplexClientFactory ClearClient");
            }
        }
    }
}

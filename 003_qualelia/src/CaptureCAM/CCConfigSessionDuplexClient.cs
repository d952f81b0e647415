/*
 * Client for the duplex "CCConfigSession" endpoint. Its constructor creates the channel and then
 * calls Connect straight away, storing the server-issued int ClientId; closing the channel factory
 * sends Disconnect for that ID. Every interface method is forwarded by name through ExecuteMethod.
 * The static factory finds a client by Guid in DuplexClientFactory and passes the stored ClientId
 * into the session calls.
 */
using System;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
    class CCConfigSessionDuplexClient : qualeliaDuplexClient<ICCConfigSession>, ICCConfigSession
    {
        /// <summary>
        /// Passes the endpoint name and the Ping method name to the base. When channel creation
        /// fails the constructor throws, and Connect throws when it gets no numeric ID, so a
        /// constructed instance has a ClientId.
        /// </summary>
        public CCConfigSessionDuplexClient(string host, ICCConfigSessionCallback callback)
            : base(host, "CCConfigSession", "Ping")
        {
            if (CreateChannel(host, callback))
            {
                ClientId = Connect();
                qualeliaLogger.DebugFormat("CCConfigSessionDuplexClient CONNECTED: {0}", ClientId);

            }
            else
                throw new Exception(string.Format("Could not connect to the service endpoint CCConfigSession  of <<{0}>>",
                    host));

        }

        /// <summary>
        /// The base runs first, then the server is told to drop this ClientId.
        /// </summary>
        protected override void OnChannelFactoryClosing()
        {
            base.OnChannelFactoryClosing();
            Disconnect(ClientId);
        }

        /// <summary>
        /// The reply is parsed through its ToString. A null or non-numeric reply throws, so the
        /// caller never receives a made-up ID.
        /// </summary>
        public int Connect()
        {
            var result = ExecuteMethod("Connect");
            if(result != null &&  int.TryParse(result.ToString(), out int clientId))
            {
                return clientId;
            }
            throw new Exception("Cannot Connect to ConfigSession server");
        }

        public CCConfigSessionData OpenSession(int clientId, string clientName)
        {
            // The `as` cast returns null when the reply is not CCConfigSessionData.
            return ExecuteMethod("OpenSession", clientId, clientName) as CCConfigSessionData;
        }


        public void Disconnect(int clientId)
        {
            ExecuteMethod("Disconnect", clientId);
        }

        public void Ping()
        {
            ExecuteMethod("Ping");
        }

        public void ChangeSessionUserName(Guid sessionId, string clientName)
        {
            ExecuteMethod("ChangeSessionUserName", sessionId, clientName);
        }
    }


    public static class CCConfigSessionDuplexClientFactory
    {
        /// <summary>
        /// The Guid is the local key in DuplexClientFactory, separate from the int ClientId the
        /// server issued. A missing entry, or one of another client type, throws.
        /// </summary>
        public static void Ping(Guid clientId)
        {
            CCConfigSessionDuplexClient client = DuplexClientFactory.GetClient(clientId) as CCConfigSessionDuplexClient;
            if (client == null)
                throw new Exception(string.Format("Client with id {0} not found", clientId));

            client.Ping();
        }

        public static CCConfigSessionData OpenSession(Guid clientId, string clientName)
        {
            CCConfigSessionDuplexClient client = DuplexClientFactory.GetClient(clientId) as CCConfigSessionDuplexClient;
            if (client == null)
                throw new Exception(string.Format("Client with id {0} not found", clientId));

            // The server-issued ClientId stored at construction is used, not the Guid.
            return client.OpenSession(client.ClientId, clientName);
        }

        public static void CloseSession(Guid clientId)
        {
            CCConfigSessionDuplexClient client = DuplexClientFactory.GetClient(clientId) as CCConfigSessionDuplexClient;
            if (client == null)
                throw new Exception(string.Format("Client with id {0} not found", clientId));

            // Sends Disconnect for the stored ClientId through the client found for this Guid.
            client.Disconnect(client.ClientId);
        }

        public static void ChangeUserName(Guid clientId, Guid sessionId, string clientName)
        {
            CCConfigSessionDuplexClient client = DuplexClientFactory.GetClient(clientId) as CCConfigSessionDuplexClient;
            if (client == null)
                throw new Exception(string.Format("Client with id {0} not found", clientId));

            client.ChangeSessionUserName(sessionId, clientName);
        }
    }
}

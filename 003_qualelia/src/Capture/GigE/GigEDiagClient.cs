/*
 * Client for the diagnostics service at a given host and port, built on ClientBase so the
 * framework manages the channel. All instances share one static binding. The constructor raises
 * the serializer's object-graph limit, then pings the service, aborting and rethrowing if there is
 * no answer, so any client that is constructed has already reached the service once. The other
 * methods forward straight to the channel, and SafeClose ends the connection without letting close
 * errors escape.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

using qualelia.Logging;

namespace qualelia.Capture.GigE
{
    public class GigEDiagClient : ClientBase<IGigEWCFDiagService>, IGigEWCFDiagService
    {
        /// <summary>
        /// Built once in the static constructor and reused by every instance.
        /// </summary>
        private static readonly NetTcpBinding tcpBinding;

        #region constructors, Binding initializer
        
        static GigEDiagClient()
        {
            // create and setup binding
            tcpBinding = new NetTcpBinding(SecurityMode.None, false)
            {
                OpenTimeout = TimeSpan.FromSeconds(5),
                SendTimeout = TimeSpan.FromSeconds(20),
                ReceiveTimeout = TimeSpan.FromSeconds(20),
                MaxReceivedMessageSize = 20480,
                MaxBufferSize = 20480,
                MaxBufferPoolSize = 2 * 5120,
                ReaderQuotas = XmlDictionaryReaderQuotas.Max,
                MaxConnections = 10
            };
            // turn off reliable sessions since we are shutting down connections
            if (tcpBinding.ReliableSession != null) tcpBinding.ReliableSession.Enabled = false;
        }

        public GigEDiagClient(string address, int port)
            : base(tcpBinding, new EndpointAddress(String.Format(GigEWCFParams.GigEWCFDiagServiceURI, address, port)))
        {
            SetMaxItemsInObjectGraph(ChannelFactory, 5000000);
            try
            {
                // This first call opens the channel. If it fails, Abort discards the channel and
                // the exception propagates, so no half-open client is returned.
                Ping();
            }
            catch
            {
                Abort();
                throw;
            }
        }

        void SetMaxItemsInObjectGraph(ChannelFactory factory, int maxItems)
        {
            foreach (var op in factory.Endpoint.Contract.Operations)
            {
                var dataContractBehavior =
                    op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = maxItems;
                }
            }
        }
        #endregion

        #region Externally visible methods

        public void SafeClose()
        {
            try
        	{	        
		        // Close would throw on a faulted channel, so that state goes straight to Abort.
		        // Communication and timeout errors during Close also end in Abort, and any other
		        // exception is logged as well.
		        if (InnerChannel.State != CommunicationState.Faulted)
		        {
		            InnerChannel.Close();
		        }
                else
                {
                    InnerChannel.Abort();
                }
        	}
            catch (CommunicationException)
            {
                InnerChannel.Abort();
            }
            catch (TimeoutException)
            {
                InnerChannel.Abort();
            }
            catch (Exception e)
            {
                InnerChannel.Abort();
                qualeliaLogger.DebugFormat("Unexpected exception in GigEDiagClient::SafeClose: {0}", e);
            }
        }

        //kind of useless command that just calls across the wire and returns against (if the channel is unusable it will raise an excpetion)
        public void Ping()
        {
            Channel.Ping();
        }

        /// <summary>
        /// These calls pass any communication exception straight to the caller.
        /// </summary>
        public GigEStats GetGigEStats(int deviceNr)
        {
            return Channel.GetGigEStats(deviceNr);
        }

        public void ResetGigEStats(int deviceNr)
        {
            Channel.ResetGigEStats(deviceNr);
        }

        public List<GigECamera> GetGigECams()
        {
            return Channel.GetGigECams();
        }

        public GeneralApplicationStats GetApplicationStats()
        {
            return Channel.GetApplicationStats();
        }

        public List<Tuple<int, GigEStats>> GetAllGigEStats()
        {
            return Channel.GetAllGigEStats();
        }
        #endregion
    }
}

/*
 * Client for the HMI file WCF service, built the same way as the info client: a static
 * NetTcpBinding, an asynchronous open signaled through evOpen, and a call that first waits up to
 * OpenTimeout. The binding uses streamed transfer with 600 second send and receive timeouts, so
 * GetFile can return a large file as a Stream. Failures are logged and yield null.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;
using qualelia.Logging;

namespace qualelia.CaptureCAM.HMI
{
    public class CCHMIFileClient : IHMICamWCFFileService, IDisposable
    {
        /// <summary>
        /// Equals int.MaxValue and is used as the buffer size limit.
        /// </summary>
        public const int MaximumReceivedMessageSizePlusReserve = 0x7FFFFFFF;

        private static readonly NetTcpBinding tcpBinding;
        private static readonly string ep;

        private readonly ManualResetEvent evOpen = new ManualResetEvent(false);
        private readonly IHMICamWCFFileService proxy;

        static CCHMIFileClient()
        {
            tcpBinding = new NetTcpBinding(SecurityMode.None, false);
            tcpBinding.OpenTimeout = TimeSpan.FromSeconds(5);
            // Ten minutes each way, against 20 seconds in the info client.
            tcpBinding.ReceiveTimeout = TimeSpan.FromSeconds(600);
            tcpBinding.SendTimeout = TimeSpan.FromSeconds(600);
            tcpBinding.MaxReceivedMessageSize = int.MaxValue;
            tcpBinding.MaxBufferSize = MaximumReceivedMessageSizePlusReserve;
            tcpBinding.MaxBufferPoolSize = 4096;
            tcpBinding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            tcpBinding.MaxConnections = 10;
            if (tcpBinding.ReliableSession != null) tcpBinding.ReliableSession.Enabled = false;
            // Streamed mode passes the message body as a stream instead of buffering the whole
            // message, which lets GetFile return a Stream.
            tcpBinding.TransferMode = TransferMode.Streamed;

            ep = @"net.tcp://{0}:{1}/HMICamWCFFileService";
        }

        /// <summary>
        /// Creation or open errors are only logged; proxy may then stay null, and GetFile returns
        /// null after the 5 second wait.
        /// </summary>
        public CCHMIFileClient(string host, int port)
        {
            try
            {
                proxy = ChannelFactory<IHMICamWCFFileService>.CreateChannel(tcpBinding, new EndpointAddress(string.Format(ep, host, port)));

                ((ICommunicationObject)proxy).BeginOpen(OnOpened, proxy);
            }
            catch (Exception e)
            {
                qualeliaLogger.Log(e);
            }
        }

        private void OnOpened(IAsyncResult ar)
        {
            ICommunicationObject obj = (ICommunicationObject)ar.AsyncState;
            try
            {
                obj.EndOpen(ar);
            }
            catch (Exception e)
            {
                qualeliaLogger.Log(e);
            }
            finally
            {
                // Always set, even after a failed open, so GetFile stops waiting.
                evOpen.Set();
            }
        }

        public void Dispose()
        {
            if (proxy is ICommunicationObject mngr)
            {
                // Faulted channels are aborted; others are closed, falling back to Abort if Close
                // throws.
                if (mngr.State != CommunicationState.Faulted)
                {
                    try
                    {
                        mngr.Close();
                    }
                    catch (Exception ex)
                    {
                        qualeliaLogger.DebugFormat("Error calling disconnect on management object {0}", ex.ToString());
                        mngr.Abort();
                    }
                }
                else
                {
                    mngr.Abort();
                }
            }
        }

        #region IHMICamWCFFileService Members

        /// <summary>
        /// Returns null on open timeout or on any exception from the proxy.
        /// </summary>
        public Stream GetFile(string path)
        {
            try
            {
                if (!evOpen.WaitOne(tcpBinding.OpenTimeout))
                    throw new Exception("OpenTimeout reached");

                return proxy.GetFile(path);
            }
            catch (Exception e)
            {
                qualeliaLogger.LogFormat(Level.Exception, "CCHMIFileClient GetFile: {0}", e.Message);
                return null;
            }
        }
        #endregion
    }
}

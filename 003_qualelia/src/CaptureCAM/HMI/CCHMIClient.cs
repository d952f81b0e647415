/*
 * Client for the HMI camera info WCF service on a remote host, implementing the same interface
 * that it calls. Channel settings come from one static NetTcpBinding shared by all instances. The
 * constructor creates the channel and starts opening it asynchronously; OnOpened signals evOpen
 * whether or not the open succeeded, and each service method first waits up to OpenTimeout for
 * that signal before forwarding to the proxy. Every method except IsPasswordValid logs failures
 * and returns null instead of throwing. Dispose closes or aborts the channel.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;

namespace qualelia.CaptureCAM.HMI
{
    /// <summary>
    /// HMI Client interface
    /// </summary>
    public class CCHMIClient: IHMICamWCFInfoService3, IDisposable
    {
        /// <summary>
        /// Configured once in the static constructor; its OpenTimeout also bounds the wait in each
        /// call.
        /// </summary>
        private static readonly NetTcpBinding tcpBinding;
        private static readonly string ep;

        /// <summary>
        /// A manual reset event, so once set it stays signaled and later waits return at once.
        /// </summary>
        private readonly ManualResetEvent evOpen = new ManualResetEvent(false);
        private readonly IHMICamWCFInfoService3 proxy;

        static CCHMIClient()
        {
            // SecurityMode.None turns off transport security, and the false argument leaves
            // reliable sessions off.
            tcpBinding = new NetTcpBinding(SecurityMode.None, false);
            tcpBinding.OpenTimeout = TimeSpan.FromSeconds(5);
            tcpBinding.SendTimeout = TimeSpan.FromSeconds(20);
            tcpBinding.ReceiveTimeout = TimeSpan.FromSeconds(20);
            tcpBinding.MaxReceivedMessageSize = int.MaxValue;
            tcpBinding.MaxBufferSize = int.MaxValue;
            tcpBinding.MaxBufferPoolSize = 4096;
            tcpBinding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            tcpBinding.MaxConnections = 10;
            if (tcpBinding.ReliableSession != null) tcpBinding.ReliableSession.Enabled = false;

            // The host fills {0} and the port fills {1}.
            ep = @"net.tcp://{0}:{1}/HMICamWCFInfoService";
        }

        public CCHMIClient(string host, int port)
        {
            try
            {
                // If creating or opening throws, the error is only logged, evOpen is never set,
                // and each later call waits the full 5 second OpenTimeout before failing.
                proxy = ChannelFactory<IHMICamWCFInfoService3>.CreateChannel(tcpBinding, new EndpointAddress(string.Format(ep, host, port)));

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
                // Set in finally so a failed open releases waiting calls at once; they then call
                // the proxy, and whatever it throws is handled by that method.
                evOpen.Set();
            }
        }

        public void Dispose()
        {
            if (proxy is ICommunicationObject mngr)
            {
                // A faulted channel cannot be closed cleanly, so it is aborted; a Close that
                // throws is also followed by Abort.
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

        #region IHMICamWCFInfoService3 Members

        public DesktopInfo GetDesktopInfo()
        {
            try
            {
                // Waits at most 5 seconds; on timeout the thrown exception is caught below,
                // logged, and null is returned.
                if (!evOpen.WaitOne(tcpBinding.OpenTimeout))
                    throw new Exception("OpenTimeout reached");

                return proxy.GetDesktopInfo();
            }
            catch (Exception e)
            {
                qualeliaLogger.LogFormat(Level.Exception, "CCHMIClient GetDesktopInfo: {0}", e.Message);
                return null;
            }
        }

        public byte[] GetScreenshot()
        {
            try
            {
                if (!evOpen.WaitOne(tcpBinding.OpenTimeout))
                    throw new Exception("OpenTimeout reached");

                return proxy.GetScreenshot();
            }
            catch (Exception e)
            {
                qualeliaLogger.LogFormat(Level.Exception, "CCHMIClient GetScreenshot: {0}", e.Message);
                return null;
            }
        }

        public byte[] DoDiagCommand(HMIDiagCommand command)
        {
            try
            {
                if (!evOpen.WaitOne(tcpBinding.OpenTimeout))
                    throw new Exception("OpenTimeout reached");

                return proxy.DoDiagCommand(command);
            }
            catch (Exception e)
            {
                qualeliaLogger.LogFormat(Level.Exception, "CCHMIClient DoDiagCommand: {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Unlike the other calls this has no catch, so both the timeout exception and proxy
        /// exceptions reach the caller.
        /// </summary>
        public bool IsPasswordValid(string encryptedPassword)
        {
            if (!evOpen.WaitOne(tcpBinding.OpenTimeout))
                throw new Exception("OpenTimeout reached");

            return proxy.IsPasswordValid(encryptedPassword);
        }

        public byte[] GetScreenshotWithPassword(string encryptedPassword)
        {
            try
            {
                if (!evOpen.WaitOne(tcpBinding.OpenTimeout))
                    throw new Exception("OpenTimeout reached");

                return proxy.GetScreenshotWithPassword(encryptedPassword);
            }
            catch (Exception e)
            {
                qualeliaLogger.LogFormat(Level.Exception, "CCHMIClient GetScreenshot: {0}", e.Message);
                return null;
            }
        }
        #endregion
    }
}

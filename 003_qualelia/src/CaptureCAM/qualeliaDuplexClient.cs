/*
 * Wraps a WCF duplex channel to a service on a host, with a base class that holds the shared
 * binding, the connection state and a keep-alive timer. A subclass is constructed with host,
 * endpoint and keep-alive method names, then calls CreateChannel with its callback object. Calls
 * go through ExecuteMethod, which invokes the named channel method by reflection. A fault, a
 * close, a failed call or Dispose runs InternalDisconnect, which tears the factory down once and
 * leaves the state Disposed, so a disconnected or failed instance cannot connect again.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Xml;
using System.Timers;
using System.Threading;
using qualelia.Logging;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public abstract class qualeliaDuplexClient<TChannel> : qualeliaDuplexClient
    {
        protected qualeliaDuplexClient(string host, string serviceEndpointName, string watchdogMethodName)
        {
            // A null or blank host falls back to localhost.
            address = (host ?? "").Trim();
            if (String.IsNullOrEmpty(address))
                address = "localhost";
            endpointName = serviceEndpointName;
            watchdogRPC = watchdogMethodName;
        }

        DuplexChannelFactory<TChannel> dcFactory;
        TChannel channel;

        protected bool CreateChannel(string host, object oCallback)
        {
            // Atomically moves NoConnectionOrFailure to ConnectionInProgress, so only one caller
            // can start connecting; any other state, including Disposed, returns false.
            if (Interlocked.CompareExchange(ref iConnectionState, (int)ConnectionState.ConnectionInProgress, (int)ConnectionState.NoConnectionOrFailure) != (int)ConnectionState.NoConnectionOrFailure)
                return false;
            try
            {
                if (oCallback == null)
                    throw new Exception("NULL referenced implementation object passed");

                string endpointAddress = String.Empty;
                NetTcpBinding binding;
                GetDcConnectionPars(address, endpointName, out binding, out endpointAddress);

                // The callback object is wrapped in an InstanceContext so the service can call
                // back into it over the same channel.
                dcFactory = new DuplexChannelFactory<TChannel>(new InstanceContext(oCallback), binding, new EndpointAddress(endpointAddress));

                channel = dcFactory.CreateChannel();

                // These handlers are attached after the channel exists, and either event tears the
                // connection down as an error.
                dcFactory.Faulted += dcFactory_Faulted;
                dcFactory.Closed += dcFactory_Closed;
                Interlocked.Exchange(ref iConnectionState, (int)ConnectionState.ConnectionMade);

                StartConnectionWatchdog();
                return true;
            }
            catch (Exception ex)
            {
                // A failed attempt still goes through InternalDisconnect, so the state ends as
                // Disposed, not NoConnectionOrFailure.
                qualelia.CaptureCAM.Utility.Logging.HandleSilent(ex, "qualeliaDuplexClient Exception connecting to <<{0}>>: {1}", host, ex.Message);
                InternalDisconnect(true);
                return false;
            }
        }

        /// <summary>
        /// Set to 1 by the first InternalDisconnect and never reset, so teardown runs at most once
        /// per instance.
        /// </summary>
        int iDisconnecting;

        void InternalDisconnect(bool bOriginatedByError)
        {
            if (Interlocked.Exchange(ref iDisconnecting, 1) == 1)
                return;
            qualeliaLogger.LogFormat(Level.Info, "Duplex Management client disposed with id <<{0}>> for endpoint <<{1}>> at server <<{2}>>", ClientId, endpointName, address);
            try
            {
                if (dcFactory != null)
                {
                    // Handlers are removed first so that closing the factory below does not call
                    // back into dcFactory_Closed.
                    dcFactory.Faulted -= dcFactory_Faulted;
                    dcFactory.Closed -= dcFactory_Closed;
                    OnChannelFactoryClosing();
                    Interlocked.Exchange(ref iConnectionState, (int)ConnectionState.Disposed);
                    // A faulted factory can only be aborted, because Close on it would throw.
                    if (dcFactory.State == CommunicationState.Faulted)
                        dcFactory.Abort();
                    else
                        dcFactory.Close();
                    dcFactory = null;
                }
                // Subclasses learn here whether the teardown came from an error or from Dispose.
                OnChannelFactoryClosed(bOriginatedByError);
            }
            catch (Exception ex)
            {
                qualelia.CaptureCAM.Utility.Logging.HandleSilent(ex, "qualeliaDuplexClient Error when disconnecting server {0}: {1}", address, ex.Message);
                dcFactory = null;
                OnChannelFactoryDisconnectError(ex);
            }
            // Runs on both paths, so the error branch also leaves the state Disposed.
            Interlocked.Exchange(ref iConnectionState, (int)ConnectionState.Disposed);
        }

        protected virtual void OnChannelFactoryClosing() { }
        protected virtual void OnChannelFactoryClosed(bool bOriginatedByError) { }
        protected virtual void OnChannelFactoryDisconnectError(Exception ex) { qualelia.Logging.qualeliaLogger.Log(ex, "qualeliaDuplexClient InternalDisconnect"); }

        void dcFactory_Closed(object sender, EventArgs e)
        {
            qualeliaLogger.DebugFormat("Channel closed for server {0}", address);
            InternalDisconnect(true);
        }

        void dcFactory_Faulted(object sender, EventArgs e)
        {
            qualeliaLogger.DebugFormat("Channel faulted for server {0}", address);
            InternalDisconnect(true);
        }

        public override void Dispose()
        {
            base.Dispose();
            InternalDisconnect(false);
        }

        protected object ExecuteMethod(string method, params object[] pars)
        {
            bool isSuccess;
            return ExecuteMethod(method, out isSuccess, pars);
        }

        protected object ExecuteMethod(string method, out bool isSuccess, params object[] pars)
        {
            return ExecuteMethod(-1, method, out isSuccess, pars);
        }

        /// <summary>
        /// Returns null with isSuccess false when the client is not connected or the name is not a
        /// public instance method of TChannel; an empty name returns null with isSuccess true. Any
        /// exception from the call disconnects the client.
        /// </summary>
        protected override object ExecuteMethod(int lockWaitTimeout, string method, out bool isSuccess, params object[] pars)
        {
            try
            {
                if (iConnectionState != (int)ConnectionState.ConnectionMade)
                {
                    isSuccess = false;
                    return null;
                }
                if (String.IsNullOrEmpty(method))
                {
                    isSuccess = true;
                    return null;
                }
                MethodInfo mi = typeof(TChannel).GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
                if (mi == null)
                {
                    isSuccess = false;
                    return null;
                }
                isSuccess = true;
                return mi.Invoke(channel, pars);
            }
            catch (Exception ex)
            {
                qualelia.CaptureCAM.Utility.Logging.HandleSilent(ex, "qualeliaDuplexClient ExecuteMethod method = <<{0}>>", method);
                InternalDisconnect(true);
                isSuccess = false;
                return null;
            }
        }
    }

    /// <summary>Abstract class for managing connection state and client creation from the Duplex Client Factory.
    /// This class should be the only non-template part necessary for accessing the Duplex Client Factory.</summary>
    public abstract class qualeliaDuplexClient : IDisposable
    {
        protected string address = "";
        protected string endpointName = "";
        protected string watchdogRPC = "";
        protected enum ConnectionState
        {
            NoConnectionOrFailure = 0,
            ConnectionInProgress = 1,
            ConnectionMade = 2,
            Disposed = 3,
        }
        /// <summary>
        /// Built on first use and shared by every client in the process. It has no security, a 5 s
        /// open timeout, 20 s send and receive timeouts, and message and buffer limits of 20 * 1024
        /// * 1024 = 20,971,520 bytes.
        /// </summary>
        static NetTcpBinding dcBinding;
        /// <summary>
        /// Holds a ConnectionState value as an int so Interlocked can change it.
        /// </summary>
        protected int iConnectionState = (int)ConnectionState.NoConnectionOrFailure;
        System.Timers.Timer tmrKeepAlive;

        protected abstract object ExecuteMethod(int lockWaitTimeout, string method, out bool isSuccess, params object[] pars);

        protected static void GetDcConnectionPars(string host, string serviceEndpointName, out NetTcpBinding binding, out string epAddress)
        {
            if (dcBinding == null)
            {
                dcBinding = new NetTcpBinding(SecurityMode.None, false);
                dcBinding.OpenTimeout = TimeSpan.FromSeconds(5);
                dcBinding.SendTimeout = TimeSpan.FromSeconds(20);
                dcBinding.ReceiveTimeout = TimeSpan.FromSeconds(20);
                dcBinding.MaxReceivedMessageSize = 20 * 1024 * 1024; //make this large enough for few time charts
                dcBinding.MaxBufferSize = 20 * 1024 * 1024; //make this large enough for few time charts.
                dcBinding.MaxBufferPoolSize = 4 * 1024 * 1024;
                dcBinding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
                dcBinding.MaxConnections = 100;
                if (dcBinding.ReliableSession != null) dcBinding.ReliableSession.Enabled = false;
            }
            binding = dcBinding;
            epAddress = $"net.tcp://{host}:14809/{serviceEndpointName}";
        }

        public string Host { get { return address; } }
        public int ClientId { get; set; }

        /// <summary>
        /// Replaces any previous timer. AutoReset is off, so each 5000 ms tick fires once and the
        /// handler re-arms it only after the keep-alive call returns, which keeps calls from
        /// overlapping.
        /// </summary>
        protected void StartConnectionWatchdog()
        {
            StopConnectionWatchdog();

            tmrKeepAlive = new System.Timers.Timer();
            tmrKeepAlive.AutoReset = false;
            tmrKeepAlive.Interval = 5000;
            tmrKeepAlive.Elapsed += new ElapsedEventHandler(tmrKeepAlive_Elapsed);
            tmrKeepAlive.Start();
        }

        void StopConnectionWatchdog()
        {
            if (tmrKeepAlive != null)
            {
                tmrKeepAlive.Elapsed -= new ElapsedEventHandler(tmrKeepAlive_Elapsed);
                tmrKeepAlive.Dispose();
                tmrKeepAlive = null;
            }
        }

        void tmrKeepAlive_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool ignored;
            // An empty watchdogRPC makes this call a no-op that still counts as success, so the
            // timer keeps running.
            ExecuteMethod(0, watchdogRPC, out ignored);  // cannot travel up the exception handler
            // Copied to a local because StopConnectionWatchdog may set the field to null on
            // another thread. The timer restarts only while still connected, so a failed
            // keep-alive ends the watchdog.
            System.Timers.Timer tmr = tmrKeepAlive;
            if (tmr != null && iConnectionState == (int)ConnectionState.ConnectionMade)
            {
                tmr.Start();
            }

        }
        
        /// <summary>
        /// The generic subclass calls this before disconnecting, so the watchdog is stopped before
        /// the channel is closed.
        /// </summary>
        public virtual void Dispose()
        {
            StopConnectionWatchdog();
        }
    }
}

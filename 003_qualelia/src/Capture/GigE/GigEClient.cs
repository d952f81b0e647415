/*
 * Connects to the local GigE control service over a duplex net.tcp channel and forwards each
 * control call to it. The constructor runs InitChannel, which builds the binding and factory,
 * attaches Faulted and Closed handlers, opens the channel and pings the service. Any failure
 * there, and any later fault or close of the channel, goes through CloseChannel, which releases
 * the channel and factory and clears ChannelIsOpen. After that the forwarding methods throw, so
 * callers should check ChannelIsOpen first. EmptyGigeCallback is a callback that discards every
 * validation message.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;

using qualelia.CaptureCAM;
using qualelia.Logging;

namespace qualelia.Capture.GigE
{
    public class GigEClient : IGigEWCFControlService, IDisposable
    {
        #region Members  

        /// <summary>
        /// Proxy created by the factory. CloseChannel sets it to null, and the forwarding methods
        /// test for that null before each call.
        /// </summary>
        IGigEWCFControlService _channel;
        /// <summary>
        /// Kept so that CloseChannel can close the factory together with the channel.
        /// </summary>
        DuplexChannelFactory<IGigEWCFControlService> _factory;
        /// <summary>
        /// True only after the channel has opened and a Ping has returned; CloseChannel sets it
        /// back to false.
        /// </summary>
        public bool ChannelIsOpen { get; private set; }

        #endregion

        #region Initialization  

        /// <summary>
        /// The callback receives the service's duplex messages. A failed connection does not throw
        /// from here; it leaves ChannelIsOpen false.
        /// </summary>
        public GigEClient(IWCFValidationCallback callback)
        {
            ChannelIsOpen = false;
            InitChannel(callback);
        }

        void InitChannel(IWCFValidationCallback callback)
        {
            try
            {
                EndpointAddress address = new EndpointAddress(GigEWCFParams.GigEWCFControlServiceURI);
                //the timeout is mostly for server stopped, we still need a longer send timeout to allow for 
                //validating functions like cameradiscovery which can take up to 10s
                NetTcpBinding binding = new NetTcpBinding(SecurityMode.None, false)
                {
                    OpenTimeout = TimeSpan.FromSeconds(5),
                    SendTimeout = TimeSpan.FromSeconds(20),
                    ReceiveTimeout = TimeSpan.FromSeconds(60),
                    MaxReceivedMessageSize = 20480,
                    MaxBufferSize = 20480,
                    MaxBufferPoolSize = 4096,
                    ReaderQuotas = XmlDictionaryReaderQuotas.Max,
                    MaxConnections = 10
                };
                // turn off reliable sessions since DC service uses Duplex
                if (binding.ReliableSession != null) binding.ReliableSession.Enabled = false;
                // Wrapping the callback in an InstanceContext lets the service call back over the
                // same connection.
                DuplexChannelFactory<IGigEWCFControlService> factory = new DuplexChannelFactory<IGigEWCFControlService>(new InstanceContext(callback), binding);
                _factory = factory;
                // The limit is set on the factory's operations before CreateChannel, so the
                // channel is built with the larger serializer limit.
                SetMaxItemsInObjectGraph(factory, 5000000);
                _channel = factory.CreateChannel(address);
                var comm = _channel as ICommunicationObject;
                // Handlers are attached before opening, so a fault during or after the open also
                // releases the channel.
                comm.Faulted += OnCommFaulted;
                comm.Closed += OnCommClosed;
                // The channel opens asynchronously so the wait can be capped at OpenTimeout (5 s).
                // If the handle is not signalled in time, the exception thrown lands in the catch
                // below.
                var opening = comm.BeginOpen(null, null);
                if (!opening.AsyncWaitHandle.WaitOne(binding.OpenTimeout, true))
                    throw new Exception();
                comm.EndOpen(opening);
                // An opened channel is not enough; this round trip confirms that the service
                // answers before ChannelIsOpen is set.
                _channel.Ping();
                ChannelIsOpen = true;
            }
            catch (Exception)
            {
                // Releases whatever was created so far, and no exception reaches the caller.
                CloseChannel();
            }
        }

        /// <summary>
        /// For each contract operation that has a DataContractSerializerOperationBehavior, sets its
        /// MaxItemsInObjectGraph; other operations are left as they are.
        /// </summary>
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

        /// <summary>
        /// Any close or fault of the channel releases the client through CloseChannel.
        /// </summary>
        void OnCommClosed(object sender, EventArgs e)
        {
            CloseChannel();
        }

        void OnCommFaulted(object sender, EventArgs e)
        {
            CloseChannel();
        }

        /// <summary>
        /// Can be called repeatedly: the fields are nulled once released, so a second call only
        /// clears ChannelIsOpen.
        /// </summary>
        public void CloseChannel()
        {
            try
            {
                if (_channel != null)
                {
                    var comm = _channel as ICommunicationObject;
                    // Handlers are detached first so that closing here does not raise Closed and
                    // re-enter this method.
                    comm.Faulted -= OnCommFaulted;
                    comm.Closed -= OnCommClosed;
                    try
                    {
                        // A graceful Close with a 5 s limit is tried only on an Opened channel;
                        // other states, such as Faulted, are aborted, and a Close that throws also
                        // falls back to Abort.
                        if (comm.State == CommunicationState.Opened)
                        {
                            try
                            {
                                comm.Close(TimeSpan.FromSeconds(5));
                            }
                            catch (Exception e)
                            {
                                qualeliaLogger.DebugFormat("Error calling disconnect on management object {0}", e.ToString());
                                comm.Abort();
                            }
                        }
                        else
                            comm.Abort();
                    }
                    catch (Exception e)
                    {
                        qualeliaLogger.DebugFormat("ICommunicationObject close failed with error {0}", e.ToString());
                        comm.Abort();
                    }
                    _channel = null;
                }
                if (_factory != null)
                {
                    try
                    {
                        // The factory follows the same pattern: a graceful close capped at 5 s,
                        // and Abort on failure.
                        _factory.Close(TimeSpan.FromSeconds(5));
                    }
                    catch (Exception e)
                    {
                        qualeliaLogger.DebugFormat("Channel factory close failed with error {0}", e.ToString());
                        _factory.Abort();
                    }
                    _factory = null;
                }
            }
            catch (Exception e)
            {
                qualeliaLogger.DebugFormat("Global error when disconnecting server {0}", e.ToString());
            }
            finally
            {
                // Runs even if the cleanup above throws, so the flag never stays true after a
                // close.
                ChannelIsOpen = false;
            }
        }
        #endregion

        #region IDisposable implementation
        public void Dispose()
        {
            CloseChannel();
        }
        #endregion

        #region IGigEWCFControlService Members
        /// <summary>
        /// Each forwarding method throws once CloseChannel has released the proxy; otherwise it
        /// passes the call and its result through unchanged.
        /// </summary>
        public void Ping()
        {
            if (_channel == null)
                throw new Exception("Channel not opened");
            _channel.Ping();
        }
        public GigEValidationReply Validate(CGigECamSourceConfig gigEConfig, int commId)
        {
            if (_channel == null)
                throw new Exception("Channel not opened");
            return _channel.Validate(gigEConfig, commId);
        }
        public bool StartAcquisition(int digitizerId)
        {
            if (_channel == null)
                throw new Exception("Channel not opened");
            return _channel.StartAcquisition(digitizerId);
        }
        public bool StopAcquisition(int digitizerId)
        {
            if (_channel == null)
                throw new Exception("Channel not opened");
            return _channel.StopAcquisition(digitizerId);
        }
        public bool IsMILLoaded()
        {
            if (_channel == null)
                throw new Exception("Channel not opened");
            return _channel.IsMILLoaded();
        }
        public MILLoadReply LoadMILAsync()
        {
            if (_channel == null)
                throw new Exception("Channel not opened");
            return _channel.LoadMILAsync();
        }
        public MILLoadReply UnloadMIL(bool bAsync)
        {
            if (_channel == null)
                throw new Exception("Channel not opened");
            return _channel.UnloadMIL(bAsync);
        }
        public int GetDiagnosticsPort()
        {
            if (_channel == null)
                throw new Exception("Channel not opened");
            return _channel.GetDiagnosticsPort();
        }
        /// <summary>
        /// The null-conditional call turns a missing channel into a null result. That null, or a
        /// null reply from the service, raises the same exception.
        /// </summary>
        public byte[] DoDiagCommand(GigEDiagCommand command)
        {
            byte[] res = _channel?.DoDiagCommand(command);
            if (res == null)
                throw new Exception("Channel not opened");
            return res;
        }
        #endregion
    }

    //callback for testing GigE cameras
    public class EmptyGigeCallback : IWCFValidationCallback
    {
        /// <summary>
        /// Every member of this callback does nothing, so progress and reports from validation are
        /// dropped.
        /// </summary>
        public void EnterContext(bool bShowAlways, string msg, int imageIndex)
        {}
        public void LeaveContext()
        {}
        public void Report(WCFValidationMessageType level, string message)
        {}
    }
}

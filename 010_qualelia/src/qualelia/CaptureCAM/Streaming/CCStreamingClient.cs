/*
 * A WCF client that calls a CCStreaming service over unsecured TCP on port 14809. Every service
 * method forwards to the generated Channel and returns its result unchanged. Open starts an
 * asynchronous open and blocks on openCompleteEvent, which either the completion callback or
 * AbortOpen signals. The shared bAborted flag decides whether Open or the callback calls EndOpen.
 * Dispose closes the channel, aborting it when it is faulted or when closing fails, and then
 * disposes the event.
 */
using System;
using System.Xml;
using System.ServiceModel;
using qualelia.CaptureCAM.Utility;
using System.ServiceModel.Description;
using System.Threading;
using System.Runtime.CompilerServices;

namespace qualelia.CaptureCAM.Streaming
{
    internal partial class CCStreamingClient : ClientBase<ICCStreaming3>, ICCStreaming3, IDisposable
    {
        private static NetTcpBinding binding;

        private static string endpoint;

        private EventHandler openingHandler;
        private EventHandler openedHandler;
        private EventHandler closingHandler;
        private EventHandler closedHandler;
        private EventHandler faultedHandler;

        static CCStreamingClient()
        {
            // The second argument disables reliable sessions. All instances share this one
            // binding.
            binding = new NetTcpBinding(SecurityMode.None, false);
            binding.OpenTimeout = TimeSpan.FromSeconds(10d);
            binding.CloseTimeout = TimeSpan.FromSeconds(5d);
            binding.ReceiveTimeout = TimeSpan.FromSeconds(60d);
            binding.SendTimeout = TimeSpan.FromSeconds(60d);
            // 20971520 bytes is 20 MiB, used for both the largest message and the buffer. The pool
            // is 4 MiB, and reader quotas are raised to their maximum.
            binding.MaxReceivedMessageSize = 20971520;
            binding.MaxBufferSize = 20971520;
            binding.MaxBufferPoolSize = 4194304;
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            // A format template in which {0} takes the host.
            endpoint = "net.tcp://{0}:14809/CCStreaming";
        }

        private void DestroyClient()
        {
            try
            {
                // A faulted channel cannot be closed gracefully, so it is aborted instead.
                if (InnerChannel.State == CommunicationState.Faulted)
                {
                    InnerChannel.Abort();
                }
                else
                {
                    InnerChannel.Close();
                }
            }
            catch (CommunicationException)
            {
                // Close failed, so abort drops the channel without waiting any longer.
                InnerChannel.Abort();
            }
            catch (TimeoutException)
            {
                InnerChannel.Abort();
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Mono: the channel connects when it is created; with the server gone there is no channel to close.
            }
            catch (Exception exception)
            {
                // Other failures also abort the channel and are logged rather than rethrown, so
                // disposal goes on to the event cleanup.
                InnerChannel.Abort();
                CCLogger.DebugFormat("Unexpected exception in CCStreamingClient::~CCStreamingClient: {0}", new object[] { exception });
            }
            try
            {
                // Errors here are swallowed so that Dispose does not throw.
                if (openCompleteEvent != null) { openCompleteEvent.Dispose(); openCompleteEvent = null; }
            }
            catch (Exception)
            {
            }
        }

        public virtual CCStreamingInfo GetCameraStreamInfo(String cameraId)
        {
            // No exception is caught here, so any failure from the channel reaches the caller.
            // GC.KeepAlive keeps this client reachable until the call returns.
            CCStreamingInfo result = Channel.GetCameraStreamInfo(cameraId);
            GC.KeepAlive(this);
            return result;
        }

        public virtual CCStreamingInfo GetCameraStreamInfoV2(StreamInfoParams @params)
        {
            CCStreamingInfo result = Channel.GetCameraStreamInfoV2(@params);
            GC.KeepAlive(this);
            return result;
        }

        public virtual CCLiveStreamInfo StartLiveSession(String cameraId, Int32 destPortNr, StreamMode mode, bool bKeyFrameOnly, String username, String password)
        {
            CCLiveStreamInfo result = Channel.StartLiveSession(cameraId, destPortNr, mode, bKeyFrameOnly, username, password);
            GC.KeepAlive(this);
            return result;
        }

        public virtual CCLiveStreamInfo StartLiveSessionV4(String cameraId, Int32 destPortNr, StreamMode mode, bool bKeyFrameOnly, LoginData logindata)
        {
            CCLiveStreamInfo result = Channel.StartLiveSessionV4(cameraId, destPortNr, mode, bKeyFrameOnly, logindata);
            GC.KeepAlive(this);
            return result;
        }

        public virtual void KeepSessionAlive(String cameraId, Int32 sessionId, bool bKeyFrameOnly)
        {
            Channel.KeepSessionAlive(cameraId, sessionId, bKeyFrameOnly);
            GC.KeepAlive(this);
        }

        public virtual void EndSession(String cameraId, Int32 sessionId)
        {
            Channel.EndSession(cameraId, sessionId);
            GC.KeepAlive(this);
        }

        public virtual bool IsAlternativeLiveStreamReady(String altStreamId)
        {
            bool result = Channel.IsAlternativeLiveStreamReady(altStreamId);
            GC.KeepAlive(this);
            return result;
        }

        public virtual CCLiveStreamInfo StartLiveSessionV5(CCLiveStreamSessionParams @params)
        {
            CCLiveStreamInfo result = Channel.StartLiveSessionV5(@params);
            GC.KeepAlive(this);
            return result;
        }

        public virtual event EventHandler Opening
        {
            // Synchronized locks on this instance, so concurrent adds and removes cannot lose a
            // handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.openingHandler = (EventHandler)System.Delegate.Combine(this.openingHandler, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.openingHandler = (EventHandler)System.Delegate.Remove(this.openingHandler, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Invokes subscribers with the given sender and arguments, and does nothing when none are
        /// attached.
        /// </summary>
        protected virtual void raise_Opening(object sender, EventArgs e)
        {
            EventHandler handler;
            // The field is read once into a local, so a handler removed on another thread between
            // the check and the call cannot cause a null invocation.
            if ((handler = this.openingHandler) != null)
            {
                handler(sender, e);
            }
        }

        public virtual event EventHandler Opened
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.openedHandler = (EventHandler)System.Delegate.Combine(this.openedHandler, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.openedHandler = (EventHandler)System.Delegate.Remove(this.openedHandler, value);
                GC.KeepAlive(this);
            }
        }

        protected virtual void raise_Opened(object sender, EventArgs e)
        {
            EventHandler handler;
            if ((handler = this.openedHandler) != null)
            {
                handler(sender, e);
            }
        }

        public virtual event EventHandler Closing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.closingHandler = (EventHandler)System.Delegate.Combine(this.closingHandler, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.closingHandler = (EventHandler)System.Delegate.Remove(this.closingHandler, value);
                GC.KeepAlive(this);
            }
        }

        protected virtual void raise_Closing(object sender, EventArgs e)
        {
            EventHandler handler;
            if ((handler = this.closingHandler) != null)
            {
                handler(sender, e);
            }
        }

        public virtual event EventHandler Closed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.closedHandler = (EventHandler)System.Delegate.Combine(this.closedHandler, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.closedHandler = (EventHandler)System.Delegate.Remove(this.closedHandler, value);
                GC.KeepAlive(this);
            }
        }

        protected virtual void raise_Closed(object sender, EventArgs e)
        {
            EventHandler handler;
            if ((handler = this.closedHandler) != null)
            {
                handler(sender, e);
            }
        }

        public virtual event EventHandler Faulted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.faultedHandler = (EventHandler)System.Delegate.Combine(this.faultedHandler, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.faultedHandler = (EventHandler)System.Delegate.Remove(this.faultedHandler, value);
                GC.KeepAlive(this);
            }
        }

        protected virtual void raise_Faulted(object sender, EventArgs e)
        {
            EventHandler handler;
            if ((handler = this.faultedHandler) != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Signalled by OnOpenCompleted or AbortOpen to wake Open. It must exist before Open is
        /// called, because Open waits on it without a null check.
        /// </summary>
        private AutoResetEvent openCompleteEvent;
        /// <summary>
        /// Set only by AbortOpen. Once it is true, EndOpen is left to the completion callback.
        /// </summary>
        private bool bAborted;

        /// <summary>
        /// timeout is in milliseconds and bounds the open itself. Returns false when AbortOpen ran
        /// and true after a successful EndOpen.
        /// </summary>
        public bool Open(int timeout)
        {
            AsyncCallback _AsyncCallback = new AsyncCallback(OnOpenCompleted);

            TimeSpan _TimeSpan = TimeSpan.FromMilliseconds((double)timeout);
            IAsyncResult _IAsyncResult = ((ICommunicationObject)this).BeginOpen(_TimeSpan, _AsyncCallback, null);

            // Waits two seconds longer than the open timeout, so 5000 ms gives 7000 ms. The open
            // therefore normally completes or times out and signals first. The result of the wait
            // is not checked.
            openCompleteEvent.WaitOne(timeout + 2000, false);

            // When aborted, Open returns without calling EndOpen so it does not block, and the
            // callback finishes the open instead.
            if (bAborted)
            {
                return false;
            }

            ((ICommunicationObject)this).EndOpen(_IAsyncResult);
            // Reaching this line means EndOpen succeeded; it waits for the open to finish and
            // rethrows any failure.
            return true;
        }

        public void AbortOpen()
        {
            // The flag is set before signalling so that the woken Open sees it.
            bAborted = true;
            if (openCompleteEvent != null) openCompleteEvent.Set();
            GC.KeepAlive(this);
        }

        private void OnOpenCompleted(IAsyncResult asyncRes)
        {
            try
            {
                // Signal first so that Open wakes as soon as the open finishes.
                if (openCompleteEvent != null) openCompleteEvent.Set();

                // Open skips EndOpen after an abort, so the callback calls it here to complete the
                // asynchronous operation. Any exception it throws is swallowed in this callback.
                if (bAborted)
                {
                    ((ICommunicationObject)this).EndOpen(asyncRes);
                }

            }
            catch (Exception)
            {
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // A false disposing argument does nothing.
            if (disposing)
            {
                DestroyClient();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed once the channel has been released.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using qualelia.Capture.Streaming;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.Data;
using qualelia.CaptureCAM.Utility;
using qualelia.CaptureCAM.Filters;
using qualelia.CaptureCAM.Filters.mp4.muxer;
using Microsoft.Win32;

namespace qualelia.CaptureCAM.Streaming
{
    /// <summary>
    /// Sink that manages connections to instances of CReplayStreamProvider.
    /// </summary>
    public partial class CReplayStreamSink : INetworkSink
    {
        private CCPlayer player;
        private int isConnected = 0;

        private CCStreamingInfo info = null;
        private Int64 gotoTimeCode;
        private bool bReversePlay;
        private sbyte speed;
        private bool bKeyFrameOnly;
        private bool bGotoDone = false;
        private bool loggedIn = false;

        // 0 if no command is in progress, 1 if one is
        private int cmdBusy = 0;

        private byte[] sendBuffer;
        private byte[] recvBuffer;
        private int recvOffset;
        private SocketAsyncEventArgs asyncSocket = null;

        private CVideoFramePool framePool = null;
        // current incomplete encoder frame
        private CVideoFrame frame = null;
        private VideoCodingType videoCodingType;
        // Position in frame
        private int framePos = 0;

        // if true, blocks when no frames are available; used to unblock during shutdown
        private bool isBlocking = true;
        // when true: do not accept incoming frames
        private bool isFlushing = false;
        // set to true when a frame has been received that is incompatible with the provider,
        // or EOS has been explicitely requested
        // unblocks all waits on GetNextFrame()
        private bool isEos = false;

        // size of every queue
        private int queueSize;
        // frame queue lock
        private object queueLock = new object();
        // used to signal presence of frame
        private AutoResetEvent frameAvailable;
        // queue containing frames until they are retrieved by the demultiplexer
        private Queue<CVideoFrame> frameQueue;

        private unsafe CReplaySourceFilter* sourceFilter;
        private unsafe Mpeg4Mux* muxFilter = null;

        // only true if we are exporting
        private bool exportMode = false;
        private long endExportTime = 0;

        private LoginData loginData;
        private LoginData secondaryLoginData;

        private bool bWithStreamDebugLog = false;

        public unsafe CReplayStreamSink(CCPlayer player)
        {
            this.player = player;
            this.isConnected = 0;
            this.isBlocking = true;
            this.isFlushing = false;
            this.isEos = false;
            this.sourceFilter = null;
            this.bGotoDone = false;
            this.bReversePlay = false;
            this.speed = 0;
            this.bKeyFrameOnly = false;
            this.cmdBusy = 0;
            this.exportMode = false;
            this.loggedIn = false;
            this.sendBuffer = new byte[1209];
            this.loginData = null;

            bWithStreamDebugLog = false;
        }

        public CCStreamingInfo Info
        {
            get
            {
                return info;
            }
            set
            {
                info = value;
                // Queue depth is one and a half GOPs, rounded up; a GopSize of 25 gives 38 slots.
                // Setting Info replaces the pool, queue and event, so it must not run while frames
                // are in flight.
                int size = (int)Math.Ceiling(value.Status.Format.GopSize * 1.5);
                queueSize = size;
                framePool = new CVideoFramePool(size, 2);
                frameQueue = new Queue<CVideoFrame>(queueSize);
                frameAvailable = new AutoResetEvent(false);
                frame = null;
                framePos = 0;
            }
        }

        public bool IsEos
        {
            get { return isEos; }
        }

        public virtual void Start(CCStreamingInfo info, LoginData loginData, LoginData secondaryLoginData, bool bExportMode)
        {
            exportMode = bExportMode;
            // Info has to be set before the socket is opened, because the receive path and
            // GetNextFrame use the queue and pool it creates.
            Info = info;
            this.loginData = loginData;
            this.secondaryLoginData = secondaryLoginData;

            string strKey = @"Software\qualelia\qualeliaCapture-CAM\Player";
            RegistryKey key = Registry.LocalMachine.OpenSubKey(strKey);

            if (key != null)
            {
                try
                {
                    object valObj = key.GetValue("DebugStreamLog");
                    if (valObj != null)
                    {
                        // Only a value of exactly 1 turns the debug log on. Missing, unreadable or
                        // non-numeric values leave it off, because the exception is swallowed.
                        if (Convert.ToUInt32(valObj) == 1)
                        {
                            bWithStreamDebugLog = true;
                        }
                    }
                }
                catch (Exception)
                {
                }

                key.Close();
            }

            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                ProtocolType.Tcp);
            socket.ReceiveBufferSize = 131072;
            int port = info.StreamPortNr;

            String addr = player.ServerAddress;
            try
            {
                socket.Connect(addr, port);
            }
            catch
            {
                socket.Close();
                throw;
            }
            socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, true);
            this.isConnected = 1;
            recvBuffer = new byte[65536];
            recvOffset = 0;
            asyncSocket = new SocketAsyncEventArgs();
            asyncSocket.UserToken = socket;
            asyncSocket.SetBuffer(recvBuffer, recvOffset, recvBuffer.Length - recvOffset);
            asyncSocket.Completed += OnMessageReceived;
            bool bSendNewCommand = false;
            // The server version decides the login command. The V4 command is sent only when login
            // data is present; older V4 servers without it fall back to the Login command,
            // and servers below 0x03040000 get no login command at all.
            if( (info.ServerVersion >= 0x04000000) && (loginData != null))
            {
                SendCommand(MessageType.LoginV4, 0, false);
                bSendNewCommand = true;
            }
            else if (info.ServerVersion >= 0x03040000)
            {
                SendCommand(MessageType.Login, 0, false);
            }

            if (bWithStreamDebugLog)
            {
                CCLogger.DebugFormat("CReplayStreamSink::Start Send Command finished for login, is V4: {0}", bSendNewCommand);
            }

            // ReceiveAsync returns false when it completed synchronously, and then Completed is
            // not raised. The handler has to be called directly or the first data would never be
            // processed.
            if (!socket.ReceiveAsync(asyncSocket))
            {
                if (bWithStreamDebugLog)
                { 
                    CCLogger.DebugFormat("CReplayStreamSink::Start First Send Command finished synchronously: transferred {0} bytes", asyncSocket.BytesTransferred);
                }

                OnMessageReceived(socket, asyncSocket);
            }

            // The secondary channel command is sent only after the first receive has been posted.
            if (this.secondaryLoginData != null)
            {
                SendCommand(MessageType.SecondaryLogin, 0, false);
            }
        }

        /// <summary>
        /// Checks if the connection between player and this stream sink is still active
        /// </summary>
        public void KeepAlive()
        {
            // isConnected is an int so Disconnect can clear it atomically with
            // Interlocked.Exchange; 0 means closed.
            if (isConnected==0)
                throw new Exception("Replay stream is closed");
        }

        public bool IsConnected()
        {
            return isConnected == 1;
        }

        public void Close()
        {
            // Disconnect comes first so no further receive callbacks add frames while the queue is
            // being cleared.
            Disconnect();

            // unblock if we are blocking
            UnBlock();

            // Close the frame pool and release all frames
            // Malformed frames are in this pool, and destroyed.
            // Frames taken from the pool cannot be freed at this point.
            if (framePool != null)
            {
                framePool.Close();
                framePool = null;
            }
        }

        public virtual void Goto(Int64 gotoTimeCode, bool bReversePlay, double speed, bool bKeyFrameOnly)
        {
            this.gotoTimeCode = gotoTimeCode;
            SetStreamProperties(bReversePlay, speed, bKeyFrameOnly);
            SendCommand(MessageType.GoTo, gotoTimeCode, bKeyFrameOnly);
        }

        public void SetStreamProperties(bool bReversePlay, double speed, bool bKeyFrameOnly)
        {
            this.bReversePlay = bReversePlay;
            this.bKeyFrameOnly = bKeyFrameOnly;
            // Speed is sent as tenths in a signed byte: 1.5 becomes 15 and -0.5 becomes -5. Values
            // outside -12.8 to 12.7 are clamped to the byte's range.
            sbyte speedValue = (sbyte)Math.Max(-128, Math.Min(127, (int)Math.Round(speed * 10)));
            this.speed = speedValue;

            // The sign of the speed must match the direction. A forward or zero speed with reverse
            // play is forced to -1, and a negative speed with forward play is forced to 0.
            if (speedValue >= 0 && bReversePlay)
            {
                this.speed = -1;
            }
            else if (speedValue < 0 && !bReversePlay)
            {
                this.speed = 0;
            }
        }

        public CVideoFrame GetNextFrame(bool preventBlocking)
        {
            while (true)
            {
                if (!isBlocking)
                {
                    // No more blocking. We can return immediately.
                    // Can happen when we Stop or Flush.
                    break;
                }

                using (CLock qLock = new CLock(queueLock))
                {
                    CVideoFrame qFrame = null;
                    if (frameQueue.Count > 0)
                    {
                        qFrame = frameQueue.Dequeue();
                    }

                    int sendCmdIfLower;

                    // set limit for sending goto command 
                    if (bKeyFrameOnly)
                    {
                        sendCmdIfLower = 2;
                    }
                    else
                    {
                        sendCmdIfLower = info.Status.Format.GopSize / 2;
                        if (sendCmdIfLower < 2)
                        {
                            sendCmdIfLower = 2;
                        }
                    }

                    
                    // if stream has been stopped, don't continue, frames would not be valid anyway
                    if (frameQueue.Count < sendCmdIfLower && cmdBusy == 0 && isBlocking && 
                        !isFlushing && !isEos &&
                        // don't request replay continue if last goto has not yet finished
                        bGotoDone &&
                         (player.Command == CCPlayerCommand.Replay ||
                          exportMode))
                    {
                        // no active command at this time,
                        // no pending incoming action
                        // and supported version          
                        try
                        {
                            // A failed Continue is only logged, so the consumer can still receive
                            // frames that are already queued.
                            SendCommand(MessageType.Next, -1, bKeyFrameOnly);
                        }
                        catch (Exception e)
                        {
                            CCLogger.DebugFormat("CReplayStreamSink::GetNextFrame SendCommand threw exception: {0}", e.Message);
                        }
                    }

                    if (qFrame != null)
                    {
                        return qFrame;
                    }

                    if (preventBlocking)
                    {
                        // Return empty frame
                        return null;
                    }

                    // The lock is released before waiting; otherwise AddFrame could never enqueue
                    // and signal. After the wait the loop checks isBlocking again, because UnBlock
                    // also sets the event.
                    qLock.Unlock();
                    frameAvailable.WaitOne();
                }
            }
            
            // while we have decided not to block..
            GC.KeepAlive(this);
            return null;
        }

        public virtual CVideoFrame GetNextFrame()
        {
            return GetNextFrame(false);
        }

        public virtual void UnBlock()
        {
            using (CLock qLock = new CLock(queueLock))
            {
                // Clearing isBlocking makes every current and future GetNextFrame return null
                // until EndFlush sets it again.
                isBlocking = false;
                ClearBuffer();
                frameAvailable.Set();
            }

            GC.KeepAlive(this);
        }

        public virtual void ClearBuffer()
        {
            using (CLock qLock = new CLock(queueLock))
            {
                CCLogger.DebugFormat("Cleared frame queue (size={0}) (replay)", queueSize);
                while (frameQueue.Count > 0)
                {
                    // Release balances the AddRef taken in AddFrame, so queued frames can go back
                    // to the pool.
                    frameQueue.Dequeue().Release();
                }
            }
            GC.KeepAlive(this);
        }

        public void BeginFlush()
        {
            using (CLock qLock = new CLock(queueLock))
            {
                isFlushing = true;
                // Frames still arriving for the old position are dropped by AddFrame while
                // isFlushing is set.
                bGotoDone = false;
                ClearBuffer();
            }
        }

        public void EndFlush()
        {
            int i = 0;
            // This polls every 10 ms for about 5 s, waiting on the in-flight command, then throws.
            // The flags below stay set on timeout.
            if (cmdBusy == 1) // wait for command to finish
            {
                do
                {
                    if (i > 500)
                    {
                        throw new Exception("Timeout waiting for command to finish");
                    } 

                    Thread.Sleep(10);
                    ++i;
                } while (cmdBusy == 1);
            }

            isFlushing = false;
            isBlocking = true;
            isEos = false;
        }

        public void SetExport(bool bExport, long endtime)
        {
            exportMode = bExport;
            endExportTime = endtime;
        }

        public bool InExportMode()
        {
            return exportMode;
        }

        public unsafe void SetMuxFilter(Mpeg4Mux* muxFilter)
        {
            this.muxFilter = muxFilter;
        }

        protected void AddFrame(CVideoFrame frame)
        {
            using (CLock qLock = new CLock(queueLock))
            {
                if (isFlushing)
                {
                    return;
                }

                // A command frame carries a video format. A compatible format is dropped; an
                // incompatible one is queued as end of stream so the consumer can see the change.
                if (frame.Type == FrameType.CCCmd)
                {
                    var format = VideoFormat.FromByteArray(frame.Data);
                    if (info.Status.Format.IsCompatibleWith(format))
                    {
                        GC.KeepAlive(this);
                        return;
                    }

                    // A non-videoframe has been encountered signifying hardware change.
                    // We can no longer accept video.
                    isEos = true;
                }

                frame.AddRef(); // keeps frame from returning to the pool
                frameQueue.Enqueue(frame);
                frameAvailable.Set();
            }

            GC.KeepAlive(this);
        }

        private void OnMessageReceived(object sender, SocketAsyncEventArgs e)
        {
            // A completion that arrives after Disconnect is ignored.
            if (isConnected != 0 && e != null)
            {

                if (e.SocketError == SocketError.Success)
                {
                    // Zero bytes with Success means the server closed the connection gracefully.
                    if (e.BytesTransferred == 0)
                    {
                        CCLogger.DebugFormat("Replay stream of {0} is closed", player);
                        Disconnect();                        
                    }
                    else
                    {
                        int offset = recvOffset;
                        // recvOffset bytes are left over from the previous read and sit ahead of
                        // the new data in the same buffer.
                        int len = e.BytesTransferred + offset;
                        byte[] buffer = e.Buffer;

                        // Decode them!
                        if (!DecodeFrames(buffer, len))
                        {
                            // We encountered an unknown command in the stream.
                            // We cannot continue to decode video!
                            // Exit flow prematurely to avoid a sudden server sent disconnect.
                            // Most likely, someone wants to use a command that is not implemented in this
                            // version.
                            cmdBusy = 0;
                            // This wakes any consumer blocked in GetNextFrame so it can re-check
                            // state after decoding fails.
                            frameAvailable.Set();
                        }
                        // Check if CloseFramePool has been called meanwhile
                        // If it has been, any GetFrame()s will return NULL..
                        // We could still enter the loop otherwise (pool->Full())!
                        if (framePool == null)
                        {
                            // this will hopefully exit this endless loop
                            UnBlock();                            
                        }
                        else if (asyncSocket != null)
                        {
                            try
                            {
                                Socket socket = e.UserToken as Socket;
                                asyncSocket.SetBuffer(recvBuffer, recvOffset, recvBuffer.Length - recvOffset);
                                // The receive is re-armed with the same args object. A synchronous
                                // completion recurses into this handler, so many back-to-back
                                // synchronous reads deepen the stack.
                                if (!socket.ReceiveAsync(asyncSocket))
                                {
                                    try
                                    {
                                        OnMessageReceived(socket, asyncSocket);
                                    }
                                    catch (ObjectDisposedException)
                                    {
                                        // disposed, dont care
                                    }
                                }

                            }
                            catch (Exception e0)
                            {
                                // A failure that happens after Disconnect has already run is not
                                // logged a second time.
                                if (isConnected == 1)
                                {
                                    CCLogger.DebugFormat("Error in ReceiveAsync in replay stream sink of {0}: {1}",
                                        player, e0.Message);
                                    Disconnect();
                                }
                            }
                        }

                    }

                }
                else
                {
                    if (bWithStreamDebugLog)
                    {
                        CCLogger.DebugFormat("CReplayStreamSink::OnMessageReceived: Error received with errorcode <<{0}>>, Last Operation: <<{1}>>", e.SocketError.ToString(), e.LastOperation.ToString());

                        IPEndPoint remEndPoint = e.RemoteEndPoint as System.Net.IPEndPoint;
                        if (remEndPoint != null)
                        {
                            CCLogger.DebugFormat("CReplayStreamSink::OnMessageReceived: Remote endpoint: {0}", remEndPoint.ToString());
                        }
                        else if (e.RemoteEndPoint != null)
                        {
                            CCLogger.DebugFormat("CReplayStreamSink::OnMessageReceived: Remote endpoint is not IPEndpoint: {0}", e.RemoteEndPoint.ToString());
                        }
                        else
                        {
                            CCLogger.DebugFormat("CReplayStreamSink::OnMessageReceived: Remote endpoint is not referenced");
                        }
                    }

                    CCLogger.DebugFormat("Error received in replay stream sink of {0}: {1}",
                         player, new SocketException((int)e.SocketError).Message);

                    Disconnect();
                }
            }
        }



        private void Disconnect()
        {
            // Exchange makes teardown and OnStreamLost run only once, even when the receive path
            // and Close race.
            if (Interlocked.Exchange(ref isConnected, 0) != 0)
            {
                cmdBusy = 0;
                try
                {
                    if (asyncSocket != null)
                    {
                       // The handler is detached before the socket is closed so that the close
                       // does not trigger a completion callback.
                       asyncSocket.Completed -= OnMessageReceived;

                        Socket conn = asyncSocket.UserToken as Socket;
                        try
                        {
                            if (conn.Connected)
                                conn.Shutdown(SocketShutdown.Both);
                            // Close waits up to 2000 ms for unsent data to go out.
                            conn.Close(2000);
                        }
                        catch (Exception) { }

                        if (asyncSocket != null)
                            asyncSocket.Dispose();
                        asyncSocket = null;

                    }
                }
                catch (Exception e)
                {
                    CCLogger.DebugFormat("Error when closing replay socket: {0}", e.ToString());
                }
                player.OnStreamLost();
            }

            GC.KeepAlive(this);
        }
    }
}

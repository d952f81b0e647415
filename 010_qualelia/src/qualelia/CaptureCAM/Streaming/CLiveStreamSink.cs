/*
 * Receives a live video stream over a TCP connection and hands decoded frames to a consumer, and
 * separately picks and waits for alternative live streams that fit the player's size.
 * CLiveStreamSink accepts one incoming connection, then chains asynchronous receives that feed
 * DecodeFrames. A consumer pulls queued frames through GetNextFrame until UnBlock stops it. Close
 * tears things down in order: socket, waiting readers, server session, then frame pool.
 * CCAlternativeLiveStreamPreparer scores or filters the offered streams against the player's
 * display size, and polls the streaming client with a 100 ms one-shot timer until the chosen
 * stream is ready.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Drawing;
using System.Runtime.InteropServices;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.Data;
using qualelia.CaptureCAM.Filters;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM.Streaming
{
	internal partial class CLiveStreamSink : INetworkSink
	{
		private Socket socket;

		private CCPlayer player;
		private int sessionId;
		private int isConnected;

		private int isListening;

		private string sourceName;
		private int streamId;
		private CCStreamingInfo info;

		private SocketAsyncEventArgs asyncListen;
		private byte[] recvBuffer;
		private int recvOffset;
		private SocketAsyncEventArgs asyncSocket;
		private CVideoFramePool framePool;
		private CVideoFrame frame;
		private int framePos;
		private ushort prevMsgNr;
		private bool bDroppedFrames;
		private bool bWaitingForFirstFrame;
		private int nrNonKeyFrames;
		private bool bNetworkErrors;

		private bool isBlocking;
		private int queueSize;
		private object queueLock;
		private AutoResetEvent frameAvailable;
		private Queue<CVideoFrame> frameQueue;
		unsafe private CLiveSourceFilter* sourceFilter;

		public unsafe CLiveStreamSink(CCPlayer player)
		{
			this.player = player;
			this.isConnected = 0;
			this.isListening = 0;
			this.isBlocking = true;
			this.queueLock = new object();
			this.sourceFilter = null;
			this.bWaitingForFirstFrame = true;
			this.bNetworkErrors = false;
		}

		public CCStreamingInfo Info
		{
			get
			{
				return info;
			}
		}

		public int StreamId
		{
			get
			{
				return streamId;
			}
		}

		public void KeepAlive()
		{
			// A sink that is neither listening nor connected is treated as dead, so the caller
			// learns of it here instead of refreshing a session that has no socket.
			if (isConnected == 0 && isListening == 0)
				throw new Exception("Live stream is closed");

			if (bNetworkErrors)
				throw new CNetworkErrorException();

			CCStreamingClient client = player.StreamingClient;
			if (client != null)
				client.KeepSessionAlive(sourceName, sessionId, player.ActualKeyFramesOnly ? true : false);

			GC.KeepAlive(this);
		}

		public void AbortConnect()
		{
			Socket s = socket;
			if(s != null && !s.Connected)
				socket.Close();

			GC.KeepAlive(this);
		}

		public void Close()
		{
			// Disconnect runs first so no further receive callbacks start. UnBlock then wakes any
			// reader stuck in GetNextFrame before the server session is ended.
			Disconnect(false);
			UnBlock();

			try
			{
				CCStreamingClient client = player.StreamingClient;
				if (client != null)
				{
					int id = sessionId;
					// A session id of 0 means no session was opened, so EndSession is skipped.
					// Failures here are only logged, so the frame pool is still closed below.
					if (id != 0)
						client.EndSession(sourceName, id);
				}
			}
			catch (Exception ex)
			{
				CCLogger.DebugFormat("Error ending live session for {0}: {1}", new object[] { sourceName, ex.Message });
			}

			CVideoFramePool pool = framePool;
			if(pool != null)
			{
				pool.Close();
				framePool = null;
			}
		}

		public virtual CVideoFrame GetNextFrame()
		{
			// Once UnBlock clears isBlocking, the loop ends and null is returned, which tells the
			// caller no more frames will come.
			while(isBlocking)
			{
				using (CLock l = new CLock(queueLock))
				{
					if(frameQueue.Count > 0)
					{
						CVideoFrame frame = frameQueue.Dequeue();
						GC.KeepAlive(this);
						return frame;
					}

					// The lock is released before waiting so that other threads can take it to
					// enqueue frames or unblock; waiting while holding it would stall them.
					l.Unlock();
					frameAvailable.WaitOne();
				}
			}

			GC.KeepAlive(this);
			return null;
		}

		public virtual void UnBlock()
		{
			using(CLock l = new CLock(queueLock))
			{
				// resume all Render GetNextFrame
				isBlocking = false;
				// Queued frames are released rather than just dropped, because after isBlocking is
				// false no reader will dequeue them.
				if (frameQueue.Count > 0)
				{
                    do {
						frameQueue.Dequeue().Release();
					} while (frameQueue.Count > 0);
				}
				l.Unlock();
				frameAvailable.Set();
			}
			GC.KeepAlive(this);
		}

		public virtual void ClearBuffer()
		{
			using (CLock l = new CLock(queueLock))
			{
				CCLogger.DebugFormat("Cleared frame queue (size={0})", queueSize);
				// Frames are released one by one under the lock, leaving the queue empty while the
				// sink stays in blocking mode.
				if (frameQueue.Count > 0)
				{
					do
					{
						frameQueue.Dequeue().Release();
					} while (frameQueue.Count > 0);
				}
			}
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool ServerSupportsV5()
		{
			Boolean result = false;
			try
			{
				// The result is read from the first list element as a Boolean array, and index 12
				// decides the answer. An array of 12 or fewer entries, or a null result, gives
				// false. An empty list throws, is logged below and also gives false.
				List<Object> retVal = player.DoDiagnoseRequest(new DiagnoseRequest(CCDiagnoseType.GetServerCapabilities, -1));

				if (retVal != null)
				{
					Boolean[] arrRet = retVal[0] as Boolean[];
					if (arrRet != null && arrRet.Length > 12)
						result = arrRet[12] == true;
				}
			}
			catch (Exception ex)
			{
				String errorMsg = ex.ToString();
				String msg = String.Format("CLiveStreamSink ServerSupportsV5: {0}", errorMsg);
				CCLogger.Log(Logging.Level.Exception, msg);
			}

			GC.KeepAlive(this);
			return result;
		}

		private void OnSocketAccept(object sender, SocketAsyncEventArgs e)
		{
			if (e.SocketError == SocketError.Success)
			{
				try
				{
					Socket socket = e.AcceptSocket;
					// 2 << 16 sets the receive buffer to 131072 bytes.
					socket.ReceiveBufferSize = 2 << 16;
					isConnected = 1;

					asyncSocket = new SocketAsyncEventArgs();
					asyncSocket.UserToken = socket;
					asyncSocket.Completed += new EventHandler<SocketAsyncEventArgs>(OnMessageReceived);
					recvOffset = 0;
					asyncSocket.SetBuffer(recvBuffer, 0, recvBuffer.Length);
					// ReceiveAsync returns false when it finished synchronously; Completed is then
					// not raised, so the handler is called directly.
					if (!socket.ReceiveAsync(asyncSocket))
						OnMessageReceived(socket, asyncSocket);
				}
				catch (Exception ex)
				{
					CCLogger.DebugFormat("Error in OnSocketAccept in live stream sink of {0}: {1}", new object[] { player, ex.Message });
				}
			}
			else
			{
				CCLogger.DebugFormat("Error received in accept of TCP live stream sink of {0}: {1}", new object[] { player, new SocketException((int)e.SocketError).Message });
			}

			// Listening is stopped on success and failure alike, so at most one connection is
			// accepted per listen.
			StopListening();
		}

		private void StopListening()
		{
			// Interlocked.Exchange lets only the first caller that sees isListening == 1 close the
			// listener; later or concurrent calls do nothing.
			if (Interlocked.Exchange(ref isListening, 0) == 1)
			{
				if(asyncListen != null)
				{
					try
					{
						Socket listenSock = asyncListen.UserToken as Socket;

						if(listenSock != null)
						{
							// The handler is detached before the listen socket is closed, so
							// closing it does not re-enter OnSocketAccept.
							asyncListen.Completed -= new EventHandler<SocketAsyncEventArgs>(OnSocketAccept);
							try {
								listenSock.Close(0);
							} catch(Exception) {}
							if(asyncListen != null) asyncListen.Dispose();
							asyncListen = null;
						}
					}
					catch(Exception ex)
					{
						CCLogger.DebugFormat("Error when closing live listen socket: {0}", ex.ToString());
					}
				}
			}
			GC.KeepAlive(this);
		}

		unsafe private void OnMessageReceived(object sender, SocketAsyncEventArgs e)
		{
			if (e.SocketError == SocketError.Success)
			{
				// Zero bytes on a successful receive means the peer closed the connection
				// gracefully.
				if (e.BytesTransferred == 0)
				{
					CCLogger.DebugFormat("Live stream of {0} is closed", new object[] { player });
					Disconnect(false);
				}
				else
				{
					// The new bytes were written after recvOffset, so the valid data spans the
					// start of the buffer up to recvOffset plus the new count. For example, 40
					// bytes kept and 1000 received gives 1040 bytes for DecodeFrames.
					int received = recvOffset + e.BytesTransferred;
					byte[] buffer = e.Buffer;

					DecodeFrames(buffer, received);

					if (isConnected != 0)
					{
						try
						{
							Socket socket = e.UserToken as Socket;
							// The next receive starts at recvOffset, so any bytes kept in front of
							// it stay in place and are joined with the next chunk. Only the
							// remaining space is offered.
							asyncSocket.SetBuffer(recvBuffer, recvOffset, recvBuffer.Length - recvOffset);
							if(!socket.ReceiveAsync(asyncSocket))
								OnMessageReceived(socket, asyncSocket);
						}
						catch(Exception ex)
						{
							CCLogger.DebugFormat("Error in ReceiveAsync in live stream sink of {0}: {1}", new object[] { player, ex.Message });
						}
					}
				}
			}
			else if(e.UserToken != null)
			{
				CCLogger.DebugFormat("Error received in live stream sink of {0}: {1}", new object[] { player, new SocketException((int)e.SocketError).Message });
				Disconnect(false);
			}
            else CCLogger.DebugFormat("What is happening: {0}", new object[] { e.SocketError });

			GC.KeepAlive(this);
		}

		unsafe private void Disconnect([MarshalAs(UnmanagedType.U1)] bool bSkipLost)
		{
			StopListening();

			// Only the call that changes isConnected from nonzero to 0 closes the socket and
			// reports the loss, so OnStreamLost fires at most once per connection.
			if (Interlocked.Exchange(ref isConnected, 0) != 0)
			{
				try
				{
					if(asyncSocket != null)
						asyncSocket.Completed -= new EventHandler<SocketAsyncEventArgs>(OnMessageReceived);

					Socket livesocket = asyncSocket.UserToken as Socket;
					try
					{
						// Shutdown is attempted only on a connected TCP socket; closing follows
						// either way, and errors from both are swallowed.
						if (livesocket.ProtocolType == ProtocolType.Tcp && livesocket.Connected)
						{
							livesocket.Shutdown(SocketShutdown.Both);
						}
						livesocket.Close();
					}
					catch (Exception) { }


                    if (asyncSocket != null)
                    {
                        asyncSocket.Dispose();
                        asyncSocket = null;
                    }
				}
				catch(Exception ex)
				{
					CCLogger.DebugFormat("Error when closing live socket: {0}", new object[] { ex.ToString() });
				}

				// Passing true suppresses the player's stream-lost notification, for teardown the
				// player itself asked for.
				if (!bSkipLost)
					player.OnStreamLost();
			}
			GC.KeepAlive(this);
		}

		void Disconnect()
		{
			Disconnect(false);
		}

		private void OnReceivedVideoLost()
		{
			CCLogger.DebugFormat("Received lost video notification on {0}", new object[] { player });
			player.OnVideoLost();
			// Setting bWaitingForFirstFrame back to true restores the state the constructor starts
			// with after the player hears the video is lost.
			bWaitingForFirstFrame = true;
		}
	}

	/// <summary>
	/// Uses the localized "NetworkErrors" text as its message; KeepAlive throws it when
	/// bNetworkErrors is set.
	/// </summary>
	class CNetworkErrorException : Exception
	{
		public CNetworkErrorException()
			: base(Localizer.GetString("NetworkErrors"))
		{
			GC.KeepAlive(this);
		}
	}

	/// <summary>
	/// Carries the server's error code and the main-stream access-denied flag from the stream info
	/// alongside its message.
	/// </summary>
	class CLiveStreamStartException : Exception
	{
		public int ErrorCode;
		public bool MainstreamAccessDenied;
		public CLiveStreamStartException(CCLiveStreamInfo info)
			: base(info.ErrorMessage)
		{
			this.ErrorCode = info.ErrorCode;
			this.MainstreamAccessDenied = info.MainstreamAccessDenied;
		}
	}

	/// <summary>
	/// Chooses an alternative live stream to match the player's size and reports through
	/// StreamReady once the server says it is ready. Timer and bStopTimer are shared between
	/// callers and the timer thread.
	/// </summary>
	class CCAlternativeLiveStreamPreparer
	{
		public event EventHandler StreamReady;
		protected CCPlayer player;
		protected String streamToWaitFor;

		protected Boolean bStopTimer;
		protected Timer timer;

		public CCAlternativeLiveStreamPreparer(CCPlayer player)
		{
			this.player = player;
			this.timer = null;
			this.bStopTimer = true;
		}

		public void Close()
		{
			Timer timer = this.timer;
			if (timer != null)
			{
				// bStopTimer is set before Dispose so that a callback already running returns
				// without re-arming the timer.
				bStopTimer = true;
				timer.Dispose();
				this.timer = null;
			}
		}

		public Int32 GetCompatibleAlternativeStream(CCLiveStreamData[] liveStreams)
		{
			// With fewer than two streams there is nothing to choose between, and 0 is returned.
			if (liveStreams != null && liveStreams.Length > 1)
			{
				Boolean keepAR = this.player.KeepAspectRatio;
				Int32 destWidth = player.Width;
				Int32 destHeight = player.Height;
				// A zero-sized player, or one without a created parent handle, has no real display
				// size to fit, so 0 is returned.
				if (destWidth != 0 && destHeight != 0 && player.Parent != null && player.Parent.IsHandleCreated)
				{
					List<CCLiveStreamData> sortedList = new List<CCLiveStreamData>(liveStreams);
					// Sorting a copy keeps the caller's array order intact; the comparison comes
					// from CCLiveStreamData. The first stream in sorted order that fits wins.
					sortedList.Sort();

					foreach (CCLiveStreamData data in sortedList)
					{
						if (keepAR)
						{
							VideoFormat srcFormat = new VideoFormat();
							srcFormat.Width = data.Width;
							srcFormat.Height = data.Height;
							Int32 curHeight = player.Height;
							Int32 curWidth = player.Width;
							Rectangle curDestRect = new Rectangle(0, 0, curWidth, curHeight);
							// With aspect ratio kept, the target is the area this stream's format
							// would actually fill inside the player, so it is recomputed for each
							// stream.
							Rectangle destRect = player.DisplayManager.MaintainAspectRatio(curDestRect, srcFormat, false);
							destWidth = destRect.Width;
							destHeight = destRect.Height;
						}
						if (data.FitResolution(destWidth, destHeight))
						{
							Int32 id = data.Id;
							GC.KeepAlive(this);
							return id;
						}
					}

					GC.KeepAlive(this);
					return 0;
				}

				GC.KeepAlive(this);
				return 0;
			}
			else
				return 0;
		}

		public Int32 GetMostCompatibleAlternativeStream(CCLiveStreamData[] liveStreams)
		{
			if (liveStreams != null && liveStreams.Length > 1)
			{
				Boolean keepAR = this.player.KeepAspectRatio;
				Int32 destWidth = player.Width;
				Int32 destHeight = player.Height;
				if (destWidth != 0 && destHeight != 0 && player.Parent != null && player.Parent.IsHandleCreated)
				{
					UInt32 minScore = UInt32.MaxValue;
					Int32 id = 0;

					for (Int32 i = 0; i < liveStreams.Length; i++)
					{
						CCLiveStreamData data = liveStreams[i];
						// Entries with Id 0 are skipped; 0 is also the "nothing found" result.
						if (data.Id == 0) continue;
						
						if (keepAR)
						{
							VideoFormat srcFormat = new VideoFormat();
							srcFormat.Width = data.Width;
							srcFormat.Height = data.Height;
							Int32 curHeight = player.Height;
							Int32 curWidth = player.Width;
							Rectangle curDestRect = new Rectangle(0, 0, curWidth, curHeight);
							Rectangle destRect = player.DisplayManager.MaintainAspectRatio(curDestRect, srcFormat, false);
							destWidth = destRect.Width;
							destHeight = destRect.Height;
						}

						UInt32 score = data.ScoreResolutionFit(destWidth, destHeight);

						// The lowest score wins, and ties keep the earlier stream. Scores of 5, 3,
						// 3 select the second stream.
						if (score < minScore)
						{
							id = data.Id;
							minScore = score;
						}
					}

					GC.KeepAlive(this);
					return id;
				}

				GC.KeepAlive(this);
				return 0;
			}
			else
				return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean IsOtherStreamRequired(CCLiveStreamData[] liveStreams, Int32 currentStream, ref Int32 newStream)
		{
			Boolean keepAR = this.player.KeepAspectRatio;
			Int32 destWidth = player.Width;
			Int32 destHeight = player.Height;
			if (destWidth != 0 && destHeight != 0 && player.Parent != null && player.Parent.IsHandleCreated)
			{
				if (player.StreamingClient == null)
				{
					GC.KeepAlive(this);
					return false;
				}
				if (liveStreams == null)
					return false;

				List<CCLiveStreamData> sortedList = new List<CCLiveStreamData>(liveStreams);
				sortedList.Sort();

				// The first fitting stream in sorted order is the target. If it is the current
				// stream, no switch is needed and false is returned.
				foreach(CCLiveStreamData data in sortedList)
				{
					Int32 curDestWidth = destWidth;
					Int32 curDestHeight = destHeight;
					if (keepAR)
					{
						VideoFormat srcFormat = new VideoFormat();
						srcFormat.Width = data.Width;
						srcFormat.Height = data.Height;
						Rectangle curDestRect = new Rectangle(0, 0, destWidth, destHeight);
						Rectangle destRect = player.DisplayManager.MaintainAspectRatio(curDestRect, srcFormat, false);
						curDestWidth = destRect.Width;
						curDestHeight = destRect.Height;
					}

                    if (data.FitResolution(curDestWidth, curDestHeight))
					{
						newStream = data.Id;
						if (data.Id != currentStream)
						{
							// A switch is reported as required only once the target stream is
							// ready; otherwise polling starts and StreamReady signals later.
							Boolean result = StartCheckingIfStreamIsReady(data.Id);
							GC.KeepAlive(this);
							return result;
						}
						else
						{
							GC.KeepAlive(this);
							return false;
						}
					}
				}

				// no alternative streams were found: 
				newStream = 0;
				// When no stream fits, newStream 0 is returned. A switch is required only if a
				// non-zero stream is in use.
				return currentStream != 0;
			}

			GC.KeepAlive(this);
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean StartCheckingIfStreamIsReady(Int32 streamId)
		{
			try
			{
				// Stream id 0 needs no preparation and counts as ready at once.
				if (streamId == 0)
					return true;

				String newStreamToWaitFor = CCLiveStreamData.CreateStreamId(player.SourceName, streamId);
				// When this stream is already being waited for, its readiness is only queried, so
				// the running timer is neither restarted nor reset.
				if (newStreamToWaitFor == streamToWaitFor)
				{
					Boolean res = player.StreamingClient.IsAlternativeLiveStreamReady(newStreamToWaitFor);
					GC.KeepAlive(this);
					return res;
                }
				
				Timer timer = this.timer;
				if (timer != null)
				{
					// A wait for a different stream is cancelled before the new one is checked, so
					// at most one timer polls at a time.
					bStopTimer = true;
					timer.Dispose();
					this.timer = null;
				}

				if (player.StreamingClient == null)
					return false;
				if(player.StreamingClient.IsAlternativeLiveStreamReady(newStreamToWaitFor))
					return true;

				// start timer
				streamToWaitFor = newStreamToWaitFor;
				bStopTimer = false;
				// A one-shot 100 ms timer; OnTimer re-arms it itself until the stream is ready or
				// polling is stopped.
				this.timer = new Timer(OnTimer, null, 100, 0);
				return false;
			}
			catch(Exception ex)
			{
				CCLogger.DebugFormat("Failed to check alternative live stream {0} ({1}) is ready: {2}", new object[] { player.SourceName, streamId, ex });
			}
			GC.KeepAlive(this);
			return false;
		}

		protected void OnTimer(Object s)
		{
			try
			{
				// These checks let Close or a new StartCheckingIfStreamIsReady call end polling
				// even if a callback was already queued.
				if (bStopTimer) return;
				if (String.IsNullOrEmpty(streamToWaitFor)) return;

				CCStreamingClient streamingClient = player.StreamingClient;
				if (streamingClient != null)
				{
					if (streamingClient.IsAlternativeLiveStreamReady(streamToWaitFor))
					{
						EventHandler handler = StreamReady;
						if (handler != null)
							handler(this, EventArgs.Empty);
						// After StreamReady fires, the timer is not re-armed, so the event is
						// raised once per wait.
						return;
					}
				}

				if (!bStopTimer)
				{
					Timer timer = this.timer;
					// Change(100, 0) schedules a single further tick 100 ms later, so polling
					// continues one tick at a time.
					if (timer != null) 
						timer.Change(100, 0);
				}
			}
			catch (Exception ex)
			{
				CCLogger.DebugFormat("CCAlternativeLiveStreamPreparer::OnTimer for {0} caused error {1}", new Object[] { streamToWaitFor, ex });
			}
			GC.KeepAlive(this);
		}
	}
}

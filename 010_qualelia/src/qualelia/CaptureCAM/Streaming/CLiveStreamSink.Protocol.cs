/*
 * Starts a live session and turns the received bytes into frames. Start listens on a free local
 * TCP port and asks the server to send to it, using the newest session call the server supports.
 * Each message has a 32-byte header with the message number, frame type, begin and end times, full
 * frame size and this message's data length, so one frame can span several messages. The partial
 * frame, its fill position, the last message number and recvOffset carry over between DecodeFrames
 * calls. Finished frames enter a bounded queue under queueLock, and frameAvailable is then set.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using qualelia.Capture.Streaming;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.Data;

namespace qualelia.CaptureCAM.Streaming
{
	internal partial class CLiveStreamSink
	{
		internal void Start(CCStreamingInfo info, string sourceName, int streamId)
		{
			this.info = info;
			this.sourceName = sourceName;
			this.streamId = streamId;
			// Room for one and a half GOPs, at least 2: GopSize 12 gives 18, and GopSize 0 gives
			// 2.
			queueSize = Math.Max(2, (int)Math.Ceiling(info.Status.Format.GopSize * 1.5));
			framePool = new CVideoFramePool(queueSize, 2);
			frameQueue = new Queue<CVideoFrame>(queueSize);
			frameAvailable = new AutoResetEvent(false);
			recvBuffer = new byte[65536];
			recvOffset = 0;

			// The server connects to this port and sends the stream (StreamMode.Tcp).
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			// Port 0 lets the system pick a free port, which is read back below and sent to the
			// server.
			socket.Bind(new IPEndPoint(IPAddress.Any, 0));
			socket.Listen(1);
			asyncListen = new SocketAsyncEventArgs();
			asyncListen.UserToken = socket;
			asyncListen.Completed += OnSocketAccept;
			isListening = 1;
			// A false return means the accept finished at once and Completed will not be raised,
			// so the handler is called here.
			if (!socket.AcceptAsync(asyncListen))
				OnSocketAccept(socket, asyncListen);

			int port = ((IPEndPoint)socket.LocalEndPoint).Port;
			string cameraId = CCLiveStreamData.CreateStreamId(sourceName, streamId);
			bool keyFramesOnly = player.ActualKeyFramesOnly;
			CCStreamingClient client = player.StreamingClient;
			CCLiveStreamInfo result;
			if (ServerSupportsV5())
				result = client.StartLiveSessionV5(new CCLiveStreamSessionParams
				{
					CameraId = cameraId, DestPortNr = port, Mode = StreamMode.Tcp, KeyFrameOnly = keyFramesOnly,
					LoginData = player.LoginData, SecondaryLoginData = player.SecondaryLoginData, SupportPrivacyMask = true
				});
			else if (player.ServerIsV4)
				result = client.StartLiveSessionV4(cameraId, port, StreamMode.Tcp, keyFramesOnly, player.LoginData);
			else
				result = client.StartLiveSession(cameraId, port, StreamMode.Tcp, keyFramesOnly, player.UserName, player.Password);

			// Failure is either an error text or session id 0. Listening stops before the
			// exception so the socket is not left waiting.
			if (!string.IsNullOrEmpty(result.ErrorMessage) || result.SessionId == 0)
			{
				StopListening();
				throw new CLiveStreamStartException(result);
			}
			sessionId = result.SessionId;
		}

		/// <summary>Parses the whole messages in buf (32-byte header, then data); an incomplete tail moves to the start.</summary>
		private void DecodeFrames(byte[] buf, int len)
		{
			int pos = 0;
			while (len - pos >= 32)
			{
				int frameSize = BitConverter.ToInt32(buf, pos + 24);
				int dataLen = BitConverter.ToInt32(buf, pos + 28);
				// Sizes past the limits mean the stream is out of step, so the rest of the buffer
				// is dropped and recvOffset becomes 0.
				if (frameSize > StreamingStructures.CC_MAX_FRAME_SIZE || dataLen > StreamingStructures.CC_LIVE_MAX_DATASIZE)
				{
					bNetworkErrors = true;
					pos = len;
					break;
				}
				if (len - pos < 32 + dataLen)
					break;

				ushort msgNr = BitConverter.ToUInt16(buf, pos + 2);
				// The ushort cast wraps, so 65535 followed by 0 counts as in order. A gap drops
				// the partial frame and waits for a key frame.
				if (msgNr != (ushort)(prevMsgNr + 1))
				{
					bDroppedFrames = true;
					frame?.Release();
					frame = null;
					bWaitingForFirstFrame = true;
				}
				prevMsgNr = msgNr;

				FrameType type = (FrameType)buf[pos + 4];
				// A Live message without data is a status, and error End reports lost video.
				if ((MessageType)buf[pos] == MessageType.Live && dataLen == 0)
				{
					if ((StreamingError)(sbyte)buf[pos + 1] == StreamingError.End)
						OnReceivedVideoLost();
				}
				else if ((MessageType)buf[pos] == MessageType.Live)
				{
					if (frame == null)
					{
						frame = framePool.Allocate(frameSize, type == FrameType.I);
						frame.Begin = BitConverter.ToInt64(buf, pos + 8);
						frame.End = BitConverter.ToInt64(buf, pos + 16);
						frame.Type = type;
						framePos = 0;
					}
					Buffer.BlockCopy(buf, pos + 32, frame.Data, frame.DataOffset + framePos, dataLen);
					framePos += dataLen;
					if (framePos >= frame.DataSize)
					{
						CVideoFrame complete = frame;
						frame = null;
						if (bWaitingForFirstFrame && complete.Type != FrameType.I)
						{
							complete.Release();
							nrNonKeyFrames++;
						}
						else
						{
							bWaitingForFirstFrame = false;
							using (new CLock(queueLock))
							{
								// A full queue releases its oldest frame to make room and marks
								// frames as dropped.
								if (frameQueue.Count >= queueSize)
								{
									frameQueue.Dequeue().Release();
									bDroppedFrames = true;
								}
								frameQueue.Enqueue(complete);
							}
							frameAvailable.Set();
						}
					}
				}
				pos += 32 + dataLen;
			}
			recvOffset = len - pos;
			// The incomplete tail moves to the start. For example, len 100 with pos 64 moves 36
			// bytes, while pos 0 moves nothing.
			if (recvOffset > 0 && pos > 0)
				Buffer.BlockCopy(buf, pos, buf, 0, recvOffset);
		}
	}
}

/*
 * Drives the replay socket. SendCommand writes fixed-size commands, and DecodeFrames parses what
 * comes back. A message that is not Live is a command reply: it clears cmdBusy, marks a GoTo done,
 * and turns its error code into login, end of stream or an error report. Live messages are
 * assembled, possibly across several messages, into a no-records, CCCmd or pooled frame. That
 * frame goes to AddFrame, unless export mode finds it beginning after endExportTime, which ends
 * the stream instead.
 */
using System;
using System.Net.Sockets;
using System.Text;
using qualelia.Capture.Streaming;
using qualelia.CaptureCAM.Data;

namespace qualelia.CaptureCAM.Streaming
{
    public partial class CReplayStreamSink
    {
        /// <summary>Sends one 1209-byte command: type, timestamp, speed in tenths, key frames only, login name and password.</summary>
        private void SendCommand(MessageType type, long timestamp, bool keyFrameOnly)
        {
            // Clearing leaves every unused field, and the tail of a short name or password, at
            // zero, so no bytes from an earlier command remain.
            Array.Clear(sendBuffer, 0, sendBuffer.Length);
            sendBuffer[0] = (byte)type;
            BitConverter.GetBytes(timestamp).CopyTo(sendBuffer, 1);
            sendBuffer[9] = (byte)speed;
            sendBuffer[10] = (byte)(keyFrameOnly ? 1 : 0);
            // Credentials are sent only with SecondaryLogin (secondary data) and with Login or
            // LoginV4 (primary data). Every other command carries empty fields.
            LoginData login = (type == MessageType.SecondaryLogin) ? secondaryLoginData
                : (type == MessageType.Login || type == MessageType.LoginV4) ? loginData : null;
            if (login != null)
            {
                byte[] user = Encoding.UTF8.GetBytes(login.UserName ?? "");
                byte[] pwd = Encoding.UTF8.GetBytes(login.Pwd ?? "");
                // The name starts at byte 11 and the password at byte 610, each at most 599 bytes,
                // for 1209 bytes in all.
                Array.Copy(user, 0, sendBuffer, 11, Math.Min(user.Length, 599));
                Array.Copy(pwd, 0, sendBuffer, 610, Math.Min(pwd.Length, 599));
            }
            // Stays 1 until DecodeFrames reads any reply that is not Live. bGotoDone stays false
            // until a GoTo reply arrives.
            cmdBusy = 1;
            if (type == MessageType.GoTo)
                bGotoDone = false;
            Socket socket = asyncSocket?.UserToken as Socket;
            if (socket == null || !socket.Connected)
                throw new Exception("Replay stream is not connected");
            socket.Send(sendBuffer);
        }

        /// <summary>Parses the whole messages in buf; an incomplete tail moves to the start. False for an unknown message.</summary>
        private bool DecodeFrames(byte[] buf, int len)
        {
            int pos = 0;
            bool known = true;
            while (len - pos >= 32)
            {
                int frameSize = BitConverter.ToInt32(buf, pos + 24);
                int dataLen = BitConverter.ToInt32(buf, pos + 28);
                MessageType msgType = (MessageType)buf[pos];
                // An unknown type or an oversized size drops the rest of the buffer, and the
                // method returns false.
                if (!Enum.IsDefined(typeof(MessageType), msgType) || frameSize > StreamingStructures.CC_MAX_FRAME_SIZE
                    || dataLen > StreamingStructures.CC_LIVE_MAX_DATASIZE)
                {
                    known = false;
                    pos = len;
                    break;
                }
                // Waits until the whole message is in the buffer.
                if (len - pos < 32 + dataLen)
                    break;

                StreamingError error = (StreamingError)(sbyte)buf[pos + 1];

                if (msgType != MessageType.Live)
                {
                    cmdBusy = 0;
                    if (msgType == MessageType.GoTo)
                        bGotoDone = true;
                    // Success on GoTo completes the seek, success on Next changes nothing, and
                    // success on any other reply counts as logged in.
                    if (error == StreamingError.None)
                    {
                        if (msgType == MessageType.GoTo)
                            player.OnGotoComplete();
                        else if (msgType != MessageType.Next)
                            loggedIn = true;
                    }
                    else if (error == StreamingError.End)
                    {
                        // Setting frameAvailable lets a wait on it return and see isEos.
                        isEos = true;
                        frameAvailable.Set();
                    }
                    else
                    {
                        player.OnReplayError(error, null);
                        // After the error is reported, a failed GoTo still completes when
                        // GotoCompleteOnError is set.
                        if (msgType == MessageType.GoTo && player.GotoCompleteOnError)
                            player.OnGotoComplete();
                    }
                }
                else if (dataLen > 0 || (FrameType)buf[pos + 4] == FrameType.NoRecords) // NoData: a NoRecords frame may be empty
                {
                    FrameType type = (FrameType)buf[pos + 4];
                    if (frame == null)
                    {
                        // The first piece picks the frame kind. No-records and CCCmd frames get
                        // their own buffers, and others come from the pool with key frames
                        // flagged.
                        if (type == FrameType.NoRecords)
                            frame = new CNoRecordsVideoFrame(frameSize);
                        else if (type == FrameType.CCCmd)
                            frame = new CVideoFrame(new byte[frameSize], FrameType.CCCmd);
                        else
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
                        (complete as CNoRecordsVideoFrame)?.ParseData();
                        // In export mode, a frame that begins after endExportTime ends the stream
                        // and is not added.
                        if (exportMode && complete.Begin > endExportTime)
                        {
                            isEos = true;
                            frameAvailable.Set();
                        }
                        else
                        {
                            AddFrame(complete);
                        }
                        complete.Release();
                    }
                }
                pos += 32 + dataLen;
            }
            // The incomplete tail moves to the start, and recvOffset holds its length.
            recvOffset = len - pos;
            if (recvOffset > 0 && pos > 0)
                Buffer.BlockCopy(buf, pos, buf, 0, recvOffset);
            return known;
        }
    }
}

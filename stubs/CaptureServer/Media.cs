// Stand-in for the capture server's recordings and its replay stream provider (see Program.cs): the cameras of
// --media (each subfolder a camera, its images in name order its recording, subfolders 1, 2, ... its alternative
// live streams), one replay port per camera on 127.0.0.1 speaking the stream wire format that 010's sinks read.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using qualelia.Capture.Streaming;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Data;

namespace CaptureServer
{
    internal sealed class Camera
    {
        public const long FrameDuration = 400000;
        public const int GopSize = 25;
        private static readonly string[] Extensions = { ".jpg", ".jpeg", ".png", ".bmp" };

        public string Id, Folder;
        public long Start;                       // Begin of frame 0 (CCTimeConverter timestamp)
        public int ReplayPort;
        public Dictionary<int, string[]> Streams = new Dictionary<int, string[]>();   // 0: the recording

        public string[] Recording => Streams[0];

        public static Dictionary<string, Camera> Load(string media, DateTime? start)
        {
            var cameras = new Dictionary<string, Camera>();
            foreach (var dir in Directory.GetDirectories(media).OrderBy(d => d, StringComparer.Ordinal))
            {
                var cam = new Camera { Id = Path.GetFileName(dir), Folder = dir };
                cam.Streams[0] = Images(dir);
                if (cam.Recording.Length == 0)
                    continue;
                foreach (var alt in Directory.GetDirectories(dir))
                    if (int.TryParse(Path.GetFileName(alt), out int n) && n > 0 && Images(alt).Length > 0)
                        cam.Streams[n] = Images(alt);
                cam.Start = CCTimeConverter.ConvertToTimestamp(start ?? File.GetLastWriteTimeUtc(cam.Recording[0]));
                cam.Listen();
                cameras[cam.Id] = cam;
            }
            return cameras;
        }

        private static string[] Images(string dir) =>
            Directory.GetFiles(dir).Where(f => Extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal).ToArray();

        public VideoFormat Format(int stream)
        {
            using (var img = Image.FromFile(Streams[stream][0]))
                return new VideoFormat { Width = img.Width, Height = img.Height, FrameDuration = FrameDuration, GopSize = GopSize, ColorFormat = 0x47504A4D /* 'MJPG' */ };
        }

        public static FrameType TypeOf(int i) => i % GopSize == 0 ? FrameType.I : FrameType.P;

        private void Listen()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ReplayPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() => { while (true) { var s = listener.AcceptSocket(); new Thread(() => Replay(s)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
        }

        // One replay connection: 1209-byte commands in, frames and one reply per command out (gaps 010 §2.8).
        private void Replay(Socket socket)
        {
            var sender = new MessageSender(socket);
            var cmd = new byte[1209];
            int last = -1, count = Recording.Length;
            bool refused = false;
            try
            {
                while (ReadAll(socket, cmd))
                {
                    var type = (MessageType)cmd[0];
                    long ts = BitConverter.ToInt64(cmd, 1);
                    int dir = (sbyte)cmd[9] < 0 ? -1 : 1;
                    bool kf = cmd[10] == 1;
                    var error = StreamingError.None;
                    if (type == MessageType.Login || type == MessageType.LoginV4 || type == MessageType.SecondaryLogin)
                    {
                        string user = Text(cmd, 11), pwd = Text(cmd, 610);
                        bool ok = CaptureService.MayReplay(user, pwd, Id);
                        refused |= !ok;
                        error = ok ? StreamingError.None : StreamingError.UserInvalid;
                        Store.Instance.Log($"Replay {type} {user} camera {Id} {(ok ? "ok" : "refused")}");
                    }
                    else if (refused)
                        error = StreamingError.UserInvalid;
                    else
                    {
                        int i;
                        if (type == MessageType.GoTo)
                        {
                            long d = ts - Start;
                            i = (int)Math.Max(-1, Math.Min(count, Math.Floor(d / (double)FrameDuration)));
                            if (i < 0 && dir > 0)
                            {
                                var noData = new byte[4];   // CNoRecordsVideoFrame data: the reason code NoData
                                sender.Frame(FrameType.NoRecords, ts, Start, noData);
                                i = 0;
                            }
                            if (dir < 0)
                                i = Math.Min(i, count - 1);
                        }
                        else
                            i = last + dir;
                        bool sent = false;
                        for (int n = 0; n < GopSize && i >= 0 && i < count; n++, i += dir)
                        {
                            if (!kf || TypeOf(i) == FrameType.I)
                            {
                                sender.Frame(TypeOf(i), Start + i * FrameDuration, Start + (i + 1) * FrameDuration, File.ReadAllBytes(Recording[i]));
                                sent = true;
                            }
                            last = i;
                        }
                        if (!sent)
                        {
                            error = StreamingError.End;
                            last = i - dir;
                        }
                    }
                    sender.Send(type, error, FrameType.Unknown, 0, 0, 0, new byte[0], 0, 0);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is IOException) { }
            socket.Close();
        }

        private static bool ReadAll(Socket socket, byte[] buf)
        {
            for (int got = 0, n; got < buf.Length; got += n)
                if ((n = socket.Receive(buf, got, buf.Length - got, SocketFlags.None)) == 0)
                    return false;
            return true;
        }

        private static string Text(byte[] buf, int offset) => Encoding.UTF8.GetString(buf, offset, 599).TrimEnd('\0');
    }

    // Writes the server → sink messages: 32-byte header, then at most CC_LIVE_MAX_DATASIZE bytes; numbers from 1.
    internal sealed class MessageSender
    {
        private readonly Socket socket;
        private readonly byte[] buf = new byte[32 + StreamingStructures.CC_LIVE_MAX_DATASIZE];
        private ushort nr;

        public MessageSender(Socket socket) { this.socket = socket; }

        public void Frame(FrameType type, long begin, long end, byte[] data)
        {
            for (int pos = 0; pos < data.Length; pos += StreamingStructures.CC_LIVE_MAX_DATASIZE)
                Send(MessageType.Live, StreamingError.None, type, begin, end, data.Length, data, pos,
                    Math.Min(StreamingStructures.CC_LIVE_MAX_DATASIZE, data.Length - pos));
        }

        public void Send(MessageType msg, StreamingError error, FrameType type, long begin, long end, int size, byte[] data, int pos, int len)
        {
            Array.Clear(buf, 0, 32);
            buf[0] = (byte)msg;
            buf[1] = (byte)(sbyte)error;
            BitConverter.GetBytes(++nr).CopyTo(buf, 2);
            buf[4] = (byte)type;
            BitConverter.GetBytes(begin).CopyTo(buf, 8);
            BitConverter.GetBytes(end).CopyTo(buf, 16);
            BitConverter.GetBytes(size).CopyTo(buf, 24);
            BitConverter.GetBytes(len).CopyTo(buf, 28);
            Buffer.BlockCopy(data, pos, buf, 32, len);
            socket.Send(buf, 0, 32 + len, SocketFlags.None);
        }
    }
}

// Stand-in for the capture server's streaming service /CCStreaming and its live stream sender (see Program.cs),
// and the diagnose requests that read --media: stream information and live sessions of the --media cameras.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using qualelia.Capture.Streaming;
using qualelia.CaptureCAM;

namespace CaptureServer
{
    public partial class CaptureService : ICCStreaming3
    {
        private sealed class LiveSession
        {
            public volatile bool Ended, KeyFramesOnly;
            public DateTime LastAlive = DateTime.UtcNow;
        }

        private static readonly Dictionary<int, LiveSession> sessions = new Dictionary<int, LiveSession>();
        private static int lastSessionId;

        private static Camera FindCamera(string streamId, out int stream)
        {
            CCLiveStreamData.ParseStreamId(streamId, out string id, out stream);
            return store.Cameras.TryGetValue(id ?? "", out var cam) && cam.Streams.ContainsKey(stream) ? cam : null;
        }

        internal static bool MayReplay(string user, string pwd, string cameraId) => Allowed(FindUser(user, pwd), cameraId, RightId.ViewRecorded);

        #region ICCStreaming3
        public CCStreamingInfo GetCameraStreamInfo(string cameraId)
        {
            var cam = FindCamera(cameraId, out int stream);
            if (cam == null)
                return new CCStreamingInfo("Unknown camera " + cameraId);
            return new CCStreamingInfo
            {
                Status = new CameraStatus
                {
                    Id = cam.Id, Name = store.Config.Cameras.FirstOrDefault(c => c.Id == cam.Id)?.Name ?? cam.Id,
                    Tags = new List<string>(), State = qualelia.CaptureCAM.CameraState.Recording, Format = cam.Format(stream),
                }.Clone(true),
                StreamPortNr = cam.ReplayPort, ServerVersion = GetServerVersion(), VideoFormatCount = 1,
                LiveStreams = cam.Streams.Keys.OrderBy(k => k).Select(k => new CCLiveStreamData(k, cam.Format(k))).ToArray(),
            };
        }

        public CCStreamingInfo GetCameraStreamInfoV2(StreamInfoParams parameters) => GetCameraStreamInfo(parameters?.CameraId);

        public CCLiveStreamInfo StartLiveSession(string cameraId, int destPortNr, StreamMode mode, bool bKeyFrameOnly, string username, string password) =>
            StartLive(cameraId, destPortNr, bKeyFrameOnly, FindUser(username, password), null);

        public CCLiveStreamInfo StartLiveSessionV4(string cameraId, int destPortNr, StreamMode mode, bool bKeyFrameOnly, LoginData logindata) =>
            StartLive(cameraId, destPortNr, bKeyFrameOnly, FindUser(logindata), null);

        public CCLiveStreamInfo StartLiveSessionV5(CCLiveStreamSessionParams p) =>
            StartLive(p.CameraId, p.DestPortNr, p.KeyFrameOnly, FindUser(p.LoginData), p.SecondaryLoginData);

        private CCLiveStreamInfo StartLive(string streamId, int port, bool keyFramesOnly, CCUser user, LoginData secondary)
        {
            var cam = FindCamera(streamId, out int stream);
            CCLiveStreamInfo result;
            if (cam == null)
                result = new CCLiveStreamInfo("Unknown camera " + streamId, CCErrorCodes.UnavailableCamera);
            else if (!Known(user))
                result = new CCLiveStreamInfo("Unknown user or wrong password", CCErrorCodes.UserInvalid);
            else if (!Allowed(user, cam.Id, RightId.ViewLive) || secondary != null && !Allowed(FindUser(secondary), cam.Id, RightId.ViewLive))
                result = new CCLiveStreamInfo("Access denied", CCErrorCodes.AccessDenied);
            else
            {
                var session = new LiveSession { KeyFramesOnly = keyFramesOnly };
                int id;
                lock (store.Lock)
                    sessions[id = ++lastSessionId] = session;
                result = new CCLiveStreamInfo { SessionId = id };
                var files = cam.Streams[stream];
                new Thread(() => SendLive(session, files, port)) { IsBackground = true }.Start();
            }
            store.Log($"StartLiveSession {streamId} port {port} {(result.SessionId > 0 ? "session " + result.SessionId : "refused: " + result.ErrorMessage)}");
            return result;
        }

        // Sends the stream's images in a loop at 25 fps, stamped with the current time, from frame 0 (an I frame) on.
        private static void SendLive(LiveSession session, string[] files, int port)
        {
            try
            {
                using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    socket.Connect("127.0.0.1", port);
                    var sender = new MessageSender(socket);
                    var clock = Stopwatch.StartNew();
                    for (long n = 0; !session.Ended && DateTime.UtcNow - session.LastAlive < TimeSpan.FromSeconds(5); n++)
                    {
                        int i = (int)(n % files.Length);
                        if (!session.KeyFramesOnly || Camera.TypeOf(i) == qualelia.CaptureCAM.Data.FrameType.I)
                        {
                            long now = CCTimeConverter.ConvertToTimestamp(DateTime.UtcNow);
                            sender.Frame(Camera.TypeOf(i), now, now + Camera.FrameDuration, File.ReadAllBytes(files[i]));
                        }
                        Thread.Sleep((int)Math.Max(0, (n + 1) * 40 - clock.ElapsedMilliseconds));
                    }
                    socket.Shutdown(SocketShutdown.Both);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException) { }
            store.Log("Live session ended");
        }

        public void KeepSessionAlive(string cameraId, int sessionId, bool bKeyFrameOnly)
        {
            lock (store.Lock)
                if (sessions.TryGetValue(sessionId, out var s))
                {
                    s.LastAlive = DateTime.UtcNow;
                    s.KeyFramesOnly = bKeyFrameOnly;
                }
        }

        public void EndSession(string cameraId, int sessionId)
        {
            lock (store.Lock)
                if (sessions.TryGetValue(sessionId, out var s))
                {
                    s.Ended = true;
                    sessions.Remove(sessionId);
                }
            store.Log($"EndSession {cameraId} {sessionId}");
        }

        public bool IsAlternativeLiveStreamReady(string cameraId) => FindCamera(cameraId, out _) != null;
        #endregion

        // The diagnose requests answered from --media: display.xml of a camera, export.xml, and the access log.
        private static object MediaAnswer(DiagnoseRequest r)
        {
            switch (r.RequestType)
            {
                case CCDiagnoseType.GetDefaultDisplaySettings:
                    return store.Cameras.TryGetValue(r.CameraId ?? "", out var cam) && File.Exists(Path.Combine(cam.Folder, "display.xml"))
                        ? File.ReadAllText(Path.Combine(cam.Folder, "display.xml")) : "";
                case CCDiagnoseType.ExportConfiguration:
                    return store.Media != null && File.Exists(Path.Combine(store.Media, "export.xml")) ? File.ReadAllText(Path.Combine(store.Media, "export.xml")) : "";
                case CCDiagnoseType.AccessLog:
                    store.Log(r.Extra?.ToString());
                    return null;
                default:
                    return null;
            }
        }
    }
}

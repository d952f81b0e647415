using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using qualelia.CaptureCAM;
using qualelia.Tests.CaptureCAM003;
using Xunit;

namespace qualelia.Tests.Player010
{
    /// <summary>
    /// The player against stubs/CaptureServer (127.0.0.1:14809): camera "1" of a --media folder, 100 JPEGs 320×240 from
    /// 2024-05-01 12:00 UTC whose colour codes the frame index, alternative live streams 1 (640×480) and 2 (160×120).
    /// "op" may export and control PTZ on camera 1; "viewer" may export only camera 2 and has no PTZ.
    /// </summary>
    [Collection("010")]
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// One frame's duration in time-code units; the replay test asserts it as FrameDuration, so
        /// frame i sits at T0 + i × D.
        /// </summary>
        private const long D = 400000;
        private static readonly long T0 = CCTimeConverter.ConvertToTimestamp(new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc));
        /// <summary>
        /// xUnit creates a new instance of the class per test, so every test gets its own
        /// directory, which Dispose deletes recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "server010-" + Guid.NewGuid().ToString("N"));
        private readonly string users, log;
        private StandIn server;

        public ServerTests()
        {
            string camera = Path.Combine(dir, "media", "1");
            Jpegs(camera, 100, 320, 240);
            // The subfolders "1" and "2" inside the camera folder hold the alternative streams of
            // 640×480 and 160×120, with three frames each.
            Jpegs(Path.Combine(camera, "1"), 3, 640, 480);
            Jpegs(Path.Combine(camera, "2"), 3, 160, 120);
            // These values, a rotation of 90 and a brightness of 0.5, are what the first test
            // expects the player to pick up from the camera's default display settings.
            File.WriteAllText(Path.Combine(camera, "display.xml"), "<DefaultDisplaySettings><Rotation>90</Rotation><Brightness>0.5</Brightness></DefaultDisplaySettings>");
            // The first test expects the server to list this "Small" profile after a "Default"
            // one.
            File.WriteAllText(Path.Combine(dir, "media", "export.xml"), "<ExportConfig><Version>1</Version><EncodingProfile><Name>Small</Name><Width>160</Width></EncodingProfile></ExportConfig>");
            users = Path.Combine(dir, "users.xml");
            log = Path.Combine(dir, "access.log");
            File.WriteAllText(users, "<users version=\"2\">" +
                "<user admin=\"False\" type=\"0\"><name>op</name><pass>p</pass><rights>" +
                $"<right type=\"{RightId.DoExport}\" all=\"False\"><camera>1</camera></right>" +
                $"<right type=\"{RightId.DoPTZControl}\" all=\"False\"><camera>1</camera></right></rights></user>" +
                "<user admin=\"False\" type=\"0\"><name>viewer</name><pass>v</pass><rights>" +
                $"<right type=\"{RightId.DoExport}\" all=\"False\"><camera>2</camera></right></rights></user></users>");
        }

        public void Dispose()
        {
            server?.Dispose();
            Directory.Delete(dir, true);
        }

        private static void Jpegs(string folder, int count, int width, int height)
        {
            Directory.CreateDirectory(folder);
            for (int i = 0; i < count; i++)
                using (var bmp = new Bitmap(width, height))
                {
                    using (var g = Graphics.FromImage(bmp))
                        g.Clear(Code(i));
                    // Three-digit names such as 007.jpg keep name order equal to frame order for
                    // all 100 frames.
                    bmp.Save(Path.Combine(folder, $"{i:000}.jpg"), ImageFormat.Jpeg);
                }
        }

        /// <summary>
        /// R encodes the units digit and G the tens digit: i = 37 gives R = 7 × 25 + 12 = 187, G =
        /// 3 × 25 + 12 = 87 and B = 128. The +12 places each value mid-way in its 25-wide band, so
        /// JPEG error of up to about 12 still decodes to the same index.
        /// </summary>
        private static Color Code(int i) => Color.FromArgb(i % 10 * 25 + 12, i / 10 * 25 + 12, 128);

        /// <summary>The frame index that the shown image's colour codes; -1 without an image.</summary>
        private static int Index(CCPlayer p)
        {
            using (var image = p.GetCurrentImage())
            {
                if (image == null)
                    return -1;
                // Decoding reverses Code on the centre pixel: 187/25 = 7 and 87/25 = 3 give 7 + 30
                // = 37. The image is disposed on every path.
                Color c = image.GetPixel(image.Width / 2, image.Height / 2);
                return c.R / 25 + 10 * (c.G / 25);
            }
        }

        private void Start(params string[] more)
        {
            server?.Dispose();
            // Extra arguments such as "--v4" are appended after the fixed users, log, media and
            // start arguments.
            server = StandIn.Start("CaptureServer.exe", new[] { "--users", users, "--log", log, "--media", Path.Combine(dir, "media"), "--start", "2024-05-01T12:00:00Z" }.Concat(more).ToArray());
        }

        /// <summary>Kills the stand-in; frames already received may still show for a moment.</summary>
        private void Stop()
        {
            server.Dispose();
            server = null;
            // The 1.5 s pump lets the player notice that the server is gone before the tests check
            // its status.
            Host.Pump(() => false, 1500);
        }

        private static void Open(CCPlayer p, string user, string password)
        {
            p.ServerAddress = "127.0.0.1";
            p.SourceName = "1";
            // Only the address, camera and login are set here; playback starts with a separate
            // command, as in Play.
            p.SetLogin(user, password);
        }

        private static void Play(CCPlayer p, CCPlayerCommand command)
        {
            p.Command = command;
            // A server connection gets 15 s, and the failure message includes the status reached.
            Assert.True(Host.Pump(() => p.Status == CCPlayerStatus.Playing && p.CurrentTimeCode != 0, 15000), "not playing: " + p.Status);
        }

        private static string ErrorText(CCPlayer p)
        {
            Image image = null;
            string text = null;
            p.GetErrorImageAndText(ref image, ref text);
            return text;
        }

        /// <summary>Frame times seen while pumping until done, each once.</summary>
        private static List<long> Watch(CCPlayer p, Func<List<long>, bool> done, int ms = 5000)
        {
            var seen = new List<long>();
            Host.Pump(() =>
            {
                long t = p.CurrentTimeCode;
                // A time is added only when it differs from the last one recorded, so repeats in a
                // row collapse, while a time that comes back later is added again. done sees the
                // list so far, and the list is returned even when the timeout ends the wait.
                if (seen.Count == 0 || seen[seen.Count - 1] != t)
                    seen.Add(t);
                return done(seen);
            }, ms);
            return seen;
        }

        // Server queries, rights, default display settings.
        [Fact]
        public void ServerQueries_RightsPerUser_ExportProfiles_AndTheCamerasDefaultDisplay()
        {
            Assert.False(CCPlayer.IsQualeliaServer("127.0.0.1"));
            Start();
            Assert.True(CCPlayer.IsQualeliaServer("127.0.0.1"));
            using (var host = new Host(320, 240))
            {
                var p = host.Player;
                bool loaded = false;
                p.DefaultDisplayLoaded += (s, e) => loaded = true;
                p.IgnoreDefaultDisplaySettings = false;
                Open(p, "op", "p");
                Assert.True(Host.Pump(() => loaded, 10000), "display.xml");
                Assert.Equal((90, 0.5f), (p.Rotation, p.ImageAdjustment.Brightness.Value));
                Assert.Equal((true, true), (p.IsExportAllowed(), p.IsPTZAllowed()));
                p.SetLogin("viewer", "v");
                Assert.Equal((false, false), (p.IsExportAllowed(), p.IsPTZAllowed()));
                Assert.Equal(new[] { "Default", "Small" }, p.GetExportConfigFromServer().EncodingProfiles.Select(e => e.Name));
            }
        }

        // A wrong password on a V4 server is refused, live and replay; the login button opens LoginForm.
        [Theory]
        [InlineData(CCPlayerCommand.Replay)]
        [InlineData(CCPlayerCommand.Live)]
        public void WrongPassword_OnAV4Server_IsAccessDenied_AndTheLoginButtonOpensLoginForm(CCPlayerCommand command)
        {
            // AccessDenied is expected within 15 s for both live and replay. The Windows Forms
            // timer ticks on the UI thread inside the message loop that runs while the click is
            // handled, so it can find and close a visible LoginForm before PerformClick returns;
            // opened is set only if that happened.
            Start("--v4");
            using (var host = new Host(320, 240))
            {
                var p = host.Player;
                Open(p, "op", "wrong");
                p.GotoTimeCode = T0 + 10 * D;
                p.Command = command;
                Assert.True(Host.Pump(() => p.Status == CCPlayerStatus.AccessDenied, 15000), p.Status.ToString());
                Button login = p.Controls.OfType<CCErrorPresenter>().Single().Controls.OfType<Button>().First(b => b.Visible);
                Form opened = null;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<LoginForm>().FirstOrDefault(f => f.Visible);
                    if (form != null)
                        (opened = form).Close();
                };
                timer.Start();
                login.PerformClick();
                timer.Dispose();
                Assert.NotNull(opened);
            }
        }

        // Replay from the server: goto, frames in order, seek, speed, reverse with forced key frames, key frames only,
        // reconnect, end of the recording.
        [Fact]
        public void Replay_GotoSeekSpeedReverseKeyFrames_Reconnects_AndEndsAfterTheRecording()
        {
            // Paused at frame 10, the 300 ms pump lets the image arrive so that both the time and
            // the decoded index read 10; Seek(1) then moves to 11.
            Start();
            using (var host = new Host(320, 240))
            {
                var p = host.Player;
                bool eos = false;
                p.EosReached += (s, e) => eos = true;
                Open(p, "op", "p");
                p.ReplaySpeed = 0;
                p.GotoTimeCode = T0 + 10 * D;
                Play(p, CCPlayerCommand.Replay);
                Assert.Equal((320, 240, D), (p.ImageWidth, p.ImageHeight, p.FrameDuration));
                Host.Pump(() => false, 300);
                Assert.Equal((T0 + 10 * D, 10), (p.CurrentTimeCode, Index(p)));
                p.Seek(1);
                Assert.True(Host.Pump(() => p.CurrentTimeCode == T0 + 11 * D), "seek");
                Assert.Equal(11, Index(p));

                p.ReplaySpeed = 100;
                var seen = Watch(p, s => s.Count >= 6);
                // At normal speed each step between recorded times must be positive and a whole
                // number of frames, which allows skipped frames but never a backward step.
                Assert.All(seen.Zip(seen.Skip(1), (a, b) => b - a), step => Assert.True(step > 0 && step % D == 0));

                p.ReplaySpeed = 200;
                Host.Pump(() => false, 300);
                long from = p.CurrentTimeCode;
                Host.Pump(() => false, 1000);
                // At 25 frames a second and 2×, one second should advance about 50 frames; 35–65
                // allows for timing jitter.
                Assert.InRange((p.CurrentTimeCode - from) / D, 35, 65);

                // reverse at 4× (100 frames a second at 25 fps) forces key frames only (every 25th)
                p.ReplaySpeed = -400;
                // The first two recorded times are skipped because frames from before the reverse
                // switch may still be shown; every later time must be a multiple of 25 frames from
                // T0, down to T0 itself.
                Assert.True(Host.Pump(() => p.ActualKeyFramesOnly), "forced key frames");
                seen = Watch(p, s => s.Last() == T0);
                Assert.Equal(T0, seen.Last());
                Assert.All(seen.Skip(2), t => Assert.Equal(0, (t - T0) / D % 25));

                p.ReplaySpeed = 200;
                p.KeyFramesOnly = true;
                seen = Watch(p, s => s.Last() >= T0 + 50 * D);
                Assert.All(seen.Skip(2), t => Assert.Equal(0, (t - T0) / D % 25));
                p.KeyFramesOnly = false;

                // Killing the server must drop the status to NotConnected with "No connection".
                // After a restart the player is expected to resume Playing by itself within 20 s,
                // with no new command.
                Stop();
                Assert.True(Host.Pump(() => p.Status == CCPlayerStatus.NotConnected, 10000), "stopped: " + p.Status);
                Assert.Equal("No connection", ErrorText(p));
                Start();
                Assert.True(Host.Pump(() => p.Status == CCPlayerStatus.Playing, 20000), "after restart: " + p.Status);

                // Frame 200 lies past the 100-frame recording, so the player must report
                // EosReached and NoRecords.
                p.GotoTimeCode = T0 + 200 * D;
                Assert.True(Host.Pump(() => eos && p.Status == CCPlayerStatus.NoRecords, 10000), "eos: " + eos + " " + p.Status);
            }
        }

        // Export from the server, logged in its access log.
        [Fact]
        public void Export_FromTheServer_WritesTheRange_AndTheServerLogsIt()
        {
            Start();
            string avi = FilePlayerHost.TempAvi();
            using (var host = new Host(320, 240))
            {
                var p = host.Player;
                Open(p, "op", "p");
                var progress = new ExportProgress();
                // Export returning true means the job was accepted; completion shows as a non-null
                // progress message. The range from frame 10 to frame 30 must give 20 frames at
                // 320×240.
                Assert.True(p.Export(avi, T0 + 10 * D, T0 + 30 * D, progress));
                Assert.True(Host.Pump(() => progress.Message != null, 30000), "export did not finish");
                Assert.True(progress.Success, progress.Message);
                using (var export = new qualelia.CaptureCAM.PlayerComponents.MjpegAviReader(avi))
                    Assert.Equal((320, 240, 20), (export.Width, export.Height, export.FrameCount));
                Assert.True(Host.Pump(() => File.Exists(log) && File.ReadAllText(log).Contains("Info;Export;user;op;") && File.ReadAllText(log).Contains("result;success;"), 5000));
            }
            File.Delete(avi);
        }

        // Live view: frames stamped now, stream selection, Auto in a small control, key frames only, reconnect.
        [Fact]
        public void Live_ShowsFramesStampedNow_SelectsStreams_KeyFramesOnly_AndReconnects()
        {
            Start();
            using (var host = new Host(320, 240))
            {
                var p = host.Player;
                Open(p, "op", "p");
                Play(p, CCPlayerCommand.Live);
                // With a time-code unit of 100 ns (400000 per 40 ms frame), ±20000000 is ±2 s
                // around the current UTC time.
                Assert.InRange(p.CurrentTimeCode, CCTimeConverter.ConvertToTimestamp(DateTime.UtcNow) - 20000000, CCTimeConverter.ConvertToTimestamp(DateTime.UtcNow) + 20000000);
                Assert.Equal(new[] { (0, 320), (1, 640), (2, 160) }, p.LiveStreams.Select(s => (s.Id, s.Width)).OrderBy(s => s.Id));
                // By default, live view uses stream 0 over TCP; the listed streams must be 0, 1
                // and 2 with widths 320, 640 and 160.
                Assert.Equal((0, StreamMode.Tcp), (p.CurrentLiveStream, p.ActualLiveStreamMode));

                // In key-frame mode, every decoded index over 2.5 s must be one of 0, 25, 50 or
                // 75, and at least two distinct ones must be seen. −1, meaning no image yet, is
                // removed before the check.
                p.KeyFramesOnly = true;
                Assert.True(Host.Pump(() => Index(p) % 25 == 0), "key frame");
                var indices = new HashSet<int>();
                Host.Pump(() => { indices.Add(Index(p)); return false; }, 2500);
                indices.Remove(-1);
                Assert.Subset(new HashSet<int> { 0, 25, 50, 75 }, indices);
                Assert.True(indices.Count >= 2, string.Join(",", indices));
                p.KeyFramesOnly = false;

                // A new stream selection is applied by issuing Live again, after which images 640
                // wide must arrive.
                p.LiveStreamSelection = (CCPlayerLiveStream)1;
                Play(p, CCPlayerCommand.Live);
                Assert.Equal(1, p.CurrentLiveStream);
                Assert.True(Host.Pump(() => p.GetCurrentImage()?.Width == 640), "stream 1");

                Stop();
                Assert.True(Host.Pump(() => p.Status == CCPlayerStatus.NotConnected, 10000), "stopped: " + p.Status);
                Start();
                Assert.True(Host.Pump(() => p.Status == CCPlayerStatus.Playing, 20000), "after restart: " + p.Status);
            }
            using (var host = new Host(160, 120))
            {
                var p = host.Player;
                Open(p, "op", "p");
                // In a 160×120 control, Auto is expected to pick stream 2, whose width of 160
                // matches the control.
                p.LiveStreamSelection = CCPlayerLiveStream.Auto;
                Play(p, CCPlayerCommand.Live);
                Assert.Equal(2, p.CurrentLiveStream);
            }
        }
    }
}

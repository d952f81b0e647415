/*
 * Exercises the Axis (VAPIX), Sony (SNC) and CNB camera clients and source configs over HTTP
 * against CameraHttp processes started by StandIn.Start. Each test uses its own fixed loopback
 * port (14840 to 14844), and collection "003" runs these classes one after another. The
 * constructor installs fresh Crypt keys for each test instance before any config saves or loads a
 * password. Each test checks local defaults and an XML round trip, starts the camera process, logs
 * in, loads defaults, then drives PTZ moves or parameter updates. It compares the results with the
 * switches given to the process or with the requests the process logged.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;
using Xunit;

namespace qualelia.Tests.CaptureCAM003
{
    // Axis (VAPIX), Sony (SNC) and CNB cameras, each against stubs/CameraHttp on its own port.
    [Collection("003")]
    public class CameraTests
    {
        /// <summary>
        /// Credentials passed to every CameraHttp process; refused-login checks pass "wrong" as the
        /// password instead of Pwd.
        /// </summary>
        private const string User = "root", Pwd = "pass";

        /// <summary>
        /// Fills n bytes from the platform's cryptographic generator, so each run uses different
        /// key material and no assertion can depend on a fixed ciphertext.
        /// </summary>
        private static byte[] Random(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        // The product's keys are not in the repo: the test, as host, hands in fresh random ones.
        public CameraTests() => Crypt.InitializeKeys(new Crypt.Keys
        {
            KeyAes256 = Random(32),
            KeyRijndael = Convert.ToBase64String(Random(16)),
            SaltRijndael = Random(16),
            KeyXor = Random(16),
            KeyXorCameraView = Random(16),
        });

        /// <summary>
        /// Port and credentials always come first on the command line, followed by the test's own
        /// switches; callers dispose the result at the end of their using block.
        /// </summary>
        private static StandIn Camera(int port, params string[] args) =>
            StandIn.Start("CameraHttp.exe", new[] { "--port", port.ToString(), "--user", User, "--password", Pwd }.Concat(args).ToArray());

        /// <summary>
        /// SaveToXml writes only child elements, so a Fragment writer is used and the Source
        /// element gives them the single root XmlDocument.LoadXml needs; DocumentElement is then
        /// the Source node that LoadFromXml takes.
        /// </summary>
        private static XmlElement SaveAndParse(CameraSourceConfig cfg)
        {
            var sb = new StringBuilder();
            using (var w = XmlWriter.Create(sb, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
            {
                w.WriteStartElement("Source");
                cfg.SaveToXml(w, true);
                w.WriteEndElement();
            }
            var doc = new XmlDocument();
            doc.LoadXml(sb.ToString());
            return doc.DocumentElement;
        }

        // A refused password, the last pair of a preset line, preset zoom 0..1, a name with & and #.
        [Fact]
        public void VapixClient_LoginCapabilitiesPtzPresets()
        {
            // StreamingUrl needs no camera: the port 8080 in the address is not in the expected
            // URL, and the key-frame argument 32 shows up as videokeyframeinterval=32.
            Assert.Equal("rtsp://127.0.0.1/axis-media/media.amp?videocodec=h264&audio=0&camera=1&resolution=640x480&rotation=0&compression=30&fps=25&videokeyframeinterval=32&videobitrate=0&clock=0&date=0&text=0",
                new VapixClient().StreamingUrl("rtsp", "127.0.0.1:8080", "h264", 32));
            using (Camera(14840, "--model", "AXIS P3719", "--firmware", "8.40.1.1", "--sensors", "2", "--ptz", "yes", "--profiles", "hd:videocodec=h264&resolution=1280x720&fps=25"))
            {
                const string addr = "127.0.0.1:14840";
                var client = new VapixClient();
                // A fresh client is used for the wrong password, and the result must have
                // LoginFailed set, not merely Success false.
                Assert.True(new VapixClient().CheckLogin(addr, User, "wrong").LoginFailed);
                Assert.True(client.CheckLogin(addr, User, Pwd).Success);
                var caps = new AxisCameraCapabilities();
                // LoadDefaultValues fills caps by ref and reports success through ok; each
                // expected value matches a switch given to the process: model, firmware, two
                // sensors and PTZ yes.
                client.LoadDefaultValues(addr, User, Pwd, ref caps, false, out bool ok);
                Assert.Equal((true, "AXIS P3719", "8.40.1.1", 2, true), (ok, caps.CameraModel, caps.CameraFirmwareString, caps.CamerasAvailable, caps.SupportsPTZ));

                // Pan 0.5 and zoom 0.5 are sent as floats and compared as doubles, so values are
                // rounded to two places before comparing.
                client.PtzAbsoluteMove(addr, User, Pwd, 0.5f, 0, 0.5f, 0, 0, 0);
                var pos = client.PtzGetStatus(addr, User, Pwd).position;
                Assert.Equal((0.5, 0.5), (Math.Round(pos.x, 2), Math.Round(pos.z, 2)));
                // The preset name holds # and &, which would break a query string if sent raw; it
                // must come back unchanged, stored at the position set above (0.5, 0, 0.5).
                client.PtzSetPreset(addr, User, Pwd, "p #1&2", null);
                var preset = Assert.Single(client.PtzGetPresets(addr, User, Pwd));
                Assert.Equal(("p #1&2", 0.5, 0.0, 0.5), (preset.Name, Math.Round(preset.position.x, 2), Math.Round(preset.position.y, 2), Math.Round(preset.position.z, 2)));

                Assert.True(client.GetStreamProfiles(addr, User, Pwd, out var profiles));
                Assert.Equal(("hd", "h264", 1280, 25), (profiles[0].Name, profiles[0].VideoCodec, profiles[0].Resolution.Width, profiles[0].Framerate));
                // With a wrong password the call must return false and also leave profiles null;
                // the || fails the assert if either condition does not hold.
                Assert.False(client.GetStreamProfiles(addr, User, "wrong", out profiles) || profiles != null);
                Assert.True(client.TryRestartCameraServer(addr, User, Pwd, out _));
            }

            // A camera that never answers: the request is given up after the timeout and its
            // connection closed, so the camera side reads the request and then its end.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint for the
            // address below.
            silent.Start();
            try
            {
                // The accept is started before the login, so the connection is taken as soon as
                // the client connects; nothing is ever written back to it.
                var accepted = silent.AcceptSocketAsync();
                // The fourth argument, 300, is the timeout passed to CheckLogin; the login must
                // report failure instead of waiting for an answer that never comes.
                Assert.False(new VapixClient().CheckLogin("127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port, User, Pwd, 300, CancellationToken.None).Success);
                using (var socket = accepted.Result)
                {
                    // The loop ends only when Receive returns 0, which means the client closed its
                    // end. Without the 3000 ms timeout a client that kept the connection open
                    // would block the test forever; with it, Receive throws and the test fails.
                    socket.ReceiveTimeout = 3000;
                    var buffer = new byte[4096];
                    while (socket.Receive(buffer) > 0) { }
                }
            }
            finally
            {
                // The listener is stopped in finally so its port is released even when an
                // assertion throws.
                silent.Stop();
            }
        }

        // The Axis source settings, through the config as the program holds it.
        [Fact]
        public void AxisSourceConfig_LoginDefaultsPtzAndParameters()
        {
            // GetWidthAndHeight writes the size for a resolution name through ref: "D1 (NTSC)"
            // gives 720x480, while a new AxisSourceConfig starts at 640x480.
            int w = 0, h = 0;
            AxisCameraCapabilities.GetWidthAndHeight("D1 (NTSC)", ref w, ref h);
            var axis = new AxisSourceConfig { Address = "127.0.0.1", PortNr = 14841, UserName = User, Password = Pwd, BitrateMode = VapixBitrateMode.ABR, DisablePTZ = false };
            Assert.Equal((720, 480, 640, 480), (w, h, axis.Width, axis.Height));
            var xml = SaveAndParse(axis);
            // BitrateMode is saved as its numeric value, so ABR appears as "1".
            Assert.Equal("1", xml["BitrateMode"].InnerText);
            var loaded = new AxisSourceConfig();
            // Loading back must restore ABR and the plain Pwd, so the password survives the save
            // and load with the test's keys.
            loaded.LoadFromXml(xml, false, true);
            Assert.Equal((VapixBitrateMode.ABR, Pwd), (loaded.BitrateMode, loaded.Password));

            using (var cam = Camera(14841, "--firmware", "8.40.1.1", "--ptz", "yes", "--image-params", "video", "--videoloss", "no"))
            {
                Assert.True(axis.CheckLogin().Success);
                axis.LoadDefaultValues();
                Assert.Equal((true, new Version(8, 40, 1, 1), true), (axis.DefaultsLoaded, axis.Capabilities.Firmware, axis.PtzSupported));

                // The position (-0.5, 0.5, 1) is stored as home, then the relative move shifts x,
                // so going home must visibly move back to the stored values.
                axis.PtzAbsoluteMove(-0.5f, 0.5f, 1, 0, 0, 0);
                axis.PtzSetHomePreset("home", null);
                axis.PtzRelativeMove(0.25f, 0, 0, 0, 0, 0);
                Assert.NotEqual(-0.5f, axis.PtzStatus.position.x);
                axis.PtzGotoHomePosition(0, 0, 0);
                var pos = axis.PtzStatus.position;
                Assert.Equal(("home", -0.5, 0.5, 1.0), (axis.GetHomePreset().Name, Math.Round(pos.x, 2), Math.Round(pos.y, 2), Math.Round(pos.z, 2)));

                // Brightness is not under ImageSource.I0.Sensor on this camera: the second try (Video) is answered OK.
                axis.Brightness = 70;
                // The result holds one line per step; RegexOptions.Multiline makes ^ match after
                // every newline, so the regex counts lines that begin with OK.
                Assert.Equal(3, Regex.Matches(axis.UpdateImageAdjustment(), "^OK", RegexOptions.Multiline).Count);
                Assert.Equal(2, Regex.Matches(axis.UpdateCameraParameters(), "^OK", RegexOptions.Multiline).Count);
                // cam.Output holds the requests the process logged; this exact line with status
                // 200 shows that Brightness 70 went through the Video group.
                Assert.Contains("GET /axis-cgi/param.cgi?action=update&ImageSource.I0.Video.Brightness=70 200", cam.Output);
            }
        }

        [Fact]
        public void SncSourceConfig_InquiryAndCodecChoice()
        {
            // Each --snc-stream switch describes one stream, and together they form the codec list
            // "mpeg4 h264" checked below.
            using (Camera(14842, "--snc-model", "SNC-EP580", "--snc-firmware", "1.82.00", "--snc-stream", "mpeg4:640x480:15:1", "--snc-stream", "h264:1280x720:30:2"))
            {
                Assert.False(new SNCSourceConfig { Address = "127.0.0.1", Port = 14842, LoginName = User, Password = "wrong" }.CheckCameraAndLoadDefaults());
                var snc = new SNCSourceConfig { Address = "127.0.0.1", Port = 14842, LoginName = User, Password = Pwd };
                // The same camera refuses the config with the wrong password and accepts this one,
                // so the outcome depends only on the password.
                Assert.True(snc.CheckCameraAndLoadDefaults());
                Assert.Equal(("SNC-EP580", "1.82.00", "mpeg4 h264"), (snc.ModelName, snc.FirmWare, string.Join(" ", snc.AvailableVideoCodecs)));
                // Choosing h264 takes its size and rate from the second stream (1280x720 at 30),
                // and a GopSize of 60 is expected.
                snc.VideoCodec = "h264";
                Assert.Equal((1280, 720, 30, 60), (snc.Width, snc.Height, snc.FPS, snc.GopSize));
            }
            // A camera whose inquiry reply names no codec list.
            using (Camera(14844, "--snc-model", "SNC-CH110"))
                Assert.True(new SNCSourceConfig { Address = "127.0.0.1", Port = 14844, LoginName = User, Password = Pwd }.CheckCameraAndLoadDefaults());
        }

        [Fact]
        public void CnbSourceConfig_LoginUpdateRestart()
        {
            // PlatformType 3 with FramesPerSec 24 must end up as 30 frames per second, and
            // FrameDuration 333333 is 10,000,000 / 30 rounded down.
            var cnb = new CNBNetCamSourceConfig { Address = "127.0.0.1:14843", UserName = User, Password = Pwd, PlatformType = 3 /* AMBA288 */, FramesPerSec = 24 };
            Assert.Equal((30, 333333L), (cnb.FramesPerSec, cnb.FrameDuration));
            var loaded = new CNBNetCamSourceConfig();
            // Round trip through the Source-wrapped XML; user name and password must come back
            // unchanged.
            loaded.LoadFromXml(SaveAndParse(cnb), false, true);
            Assert.Equal((User, Pwd), (loaded.UserName, loaded.Password));

            using (Camera(14843, "--param", "firmware.version=2.1.0"))
            {
                // A second config at the same address but with a wrong password must be refused,
                // while cnb with Pwd logs in.
                Assert.False(new CNBNetCamSourceConfig { Address = cnb.Address, UserName = User, Password = "wrong" }.CheckLogin());
                Assert.True(cnb.CheckLogin());
                // "720p" and bitrate 512 are set before the update so the listing below can show
                // what the camera stored.
                cnb.VideoResolutionString = "720p";
                cnb.VideoBitRate = 512;
                Assert.StartsWith("OK", cnb.UpdateParameters());
                // The group is read straight from the camera with a plain WebClient, independently
                // of the config, expecting resolution 6, codec 3, framerate 30 (the clamped
                // FramesPerSec) and bitrate 512.
                using (var web = new WebClient { Credentials = new NetworkCredential(User, Pwd) })
                    Assert.Equal("video.resolution=6\nvideo.codec=3\nvideo.framerate=30\nvideo.bitrate=512\n", web.DownloadString("http://127.0.0.1:14843/cgi-bin/Param.cgi?action=list&group=video"));
                Assert.StartsWith("OK", cnb.RestartCameraServer());
            }
        }
    }
}

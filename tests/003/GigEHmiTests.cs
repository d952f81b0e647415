/*
 * Tests the GigE service clients and HMI clients against GigEService.exe and HmiServer.exe
 * processes started through StandIn. It also tests the HMI camera config's XML round trip and its
 * static session bookkeeping. GigEClient validates a camera config, then starts and stops
 * acquisition by device number, with validation messages coming back through the callback. It also
 * gives the diagnostics port that GigEDiagClient uses to read camera and MIL state. The HMI test
 * writes the test's random keys to a temp file so HmiServer.exe shares them with Crypt here; the
 * XOR password check depends on that.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using qualelia.Capture;
using qualelia.Capture.GigE;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.HMI;
using qualelia.CaptureCAM.Utility;
using Xunit;

namespace qualelia.Tests.CaptureCAM003
{
    [Collection("003")]
    public class GigEHmiTests
    {
        /// <summary>
        /// Device number 2 is the number later passed to StartAcquisition and StopAcquisition and
        /// expected back as DeviceNr.
        /// </summary>
        private static CGigECamSourceConfig Cam1() => new CGigECamSourceConfig { CameraName = "cam1", DeviceNumber = 2, Width = 640, Height = 480 };

        /// <summary>
        /// Collects each report as "level message" and signals Reported, so a test can wait for a
        /// message that arrives after Validate has returned.
        /// </summary>
        private class ReportCallback : IWCFValidationCallback
        {
            public readonly List<string> Lines = new List<string>();
            public readonly ManualResetEventSlim Reported = new ManualResetEventSlim();
            public void EnterContext(bool bShowAlways, string msg, int imageIndex) { }
            public void LeaveContext() { }
            public void Report(WCFValidationMessageType level, string message)
            {
                // Lines is locked both here and in the test, which reads it on another thread.
                lock (Lines) Lines.Add(level + " " + message);
                Reported.Set();
            }
        }

        [Fact]
        public void GigEClient_ValidatesStartsAndStops_NoServiceGivesClosedChannel()
        {
            var callback = new ReportCallback();
            using (StandIn.Start("GigEService.exe", "--diag-port", "14821"))
            using (var client = new GigEClient(callback))
            {
                Assert.True(client.ChannelIsOpen);
                var reply = client.Validate(Cam1(), 1);
                Assert.Equal(GigEValidationStatus.Valid, reply.Status);
                Assert.Equal("cam1", reply.Config.CameraName);
                // Waits up to 5 seconds for a report, then expects an Info line that names cam1.
                Assert.True(callback.Reported.Wait(5000));
                lock (callback.Lines) Assert.Contains(callback.Lines, l => l.StartsWith("Info cam1 "));
                Assert.True(client.StartAcquisition(2));
                // A second start of the same device returns false while it is running; stopping it
                // then returns true.
                Assert.False(client.StartAcquisition(2));
                Assert.True(client.StopAcquisition(2));
                // The port given as --diag-port must come back from the service.
                Assert.Equal(14821, client.GetDiagnosticsPort());
            }
            // Once the service process is gone, a new client reports a closed channel instead of
            // throwing.
            using (var client = new GigEClient(new EmptyGigeCallback()))
                Assert.False(client.ChannelIsOpen);
        }

        [Fact]
        public void GigEDiagClient_ListsStartedCameraAndMilState()
        {
            using (StandIn.Start("GigEService.exe", "--diag-port", "14822"))
            using (var client = new GigEClient(new EmptyGigeCallback()))
            {
                client.Validate(Cam1(), 1);
                client.StartAcquisition(2);
                // The diagnostics client connects on the port the service reported, not on a fixed
                // one.
                var diag = new GigEDiagClient("127.0.0.1", client.GetDiagnosticsPort());
                var cam = Assert.Single(diag.GetGigECams());
                Assert.Equal(2, cam.DeviceNr);
                Assert.Equal("cam1", cam.DeviceData.CaptureCamName);
                Assert.True(cam.DeviceData.Connected);
                client.LoadMILAsync();
                // The status read right after LoadMILAsync is expected to be Loaded already.
                Assert.Equal(GigEManagerStatus.Loaded, diag.GetApplicationStats().Status);
                client.UnloadMIL(false);
                Assert.Equal(GigEManagerStatus.Unloaded, diag.GetApplicationStats().Status);
                diag.SafeClose();
            }
        }

        private static byte[] Random(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        // The product's keys are not in the repo: the test, as host, makes fresh ones (and hands them to the HMI stand-in in a file).
        private readonly Crypt.Keys keys = new Crypt.Keys { KeyAes256 = Random(32), KeyRijndael = Convert.ToBase64String(Random(16)), SaltRijndael = Random(16), KeyXor = Random(16), KeyXorCameraView = Random(16) };

        public GigEHmiTests() => Crypt.InitializeKeys(keys);

        [Fact]
        public void HmiClients_DescribeScreenCheckPasswordAndSendFile()
        {
            string keyFile = Path.GetTempFileName(), dataFile = Path.GetTempFileName();
            // Crypt.Keys is written with XmlSerializer so the server process can read the same
            // keys back.
            using (var f = File.Create(keyFile))
                new XmlSerializer(typeof(Crypt.Keys)).Serialize(f, keys);
            var data = Random(100000);
            File.WriteAllBytes(dataFile, data);
            // The server's monitor and screenshot are expected to match the primary screen size
            // seen by this process.
            var screen = Screen.PrimaryScreen.Bounds.Size;
            try
            {
                using (StandIn.Start("HmiServer.exe", "--port", "14830", "--file-port", "14831", "--camera", "hmi1:5000", "--password", "pw", "--keys", keyFile))
                using (var client = new CCHMIClient("127.0.0.1", 14830))
                using (var files = new CCHMIFileClient("127.0.0.1", 14831))
                {
                    var info = client.GetDesktopInfo();
                    Assert.Equal(Dns.GetHostName(), info.SourceHost);
                    Assert.Equal(screen, Assert.Single(info.Monitors).Dimensions.Size);
                    var cam = Assert.Single(info.Cameras);
                    Assert.Equal(5000, cam.DataPort);
                    // MatchesCam is given "HMI1" for a camera named hmi1 and is still expected to
                    // match, together with the host and control port.
                    Assert.True(new CameraDesktopInfoPair(cam, info).MatchesCam("HMI1", "127.0.0.1", 14830));
                    using (var png = new Bitmap(new MemoryStream(client.GetScreenshot())))
                    {
                        Assert.Equal(ImageFormat.Png, png.RawFormat);
                        Assert.Equal(screen, png.Size);
                    }
                    // The password is XOR-encrypted with the shared key before sending; "pw" is
                    // accepted and "px" refused.
                    Assert.True(client.IsPasswordValid(Crypt.EncryptXor("pw")));
                    Assert.False(client.IsPasswordValid(Crypt.EncryptXor("px")));
                    var received = new MemoryStream();
                    // The file client streams the file by path; the 100000 received bytes must
                    // equal the random data written.
                    using (var s = files.GetFile(dataFile))
                        s.CopyTo(received);
                    Assert.Equal(data, received.ToArray());
                }
            }
            finally
            {
                File.Delete(keyFile);
                // Both temp files are deleted in finally, even when the server fails to start.
                File.Delete(dataFile);
            }
        }

        // The HMI source config; configs that differ only in the case of the address share one current connection.
        [Fact]
        public void HmiCameraConfig_SaveLoadSame_AddressCaseSharesConnection()
        {
            var cfg = new HMICameraConfig { CameraName = "hmi1", HMIAddress = "Host", HMIControlPort = 9200, CaptureOffset = new Point(10, 20), BitDepth = 16, LossFactor = 2, UseId = true, HmiCamId = 3, Width = 800, Height = 600, Password = "pw" };
            var sb = new System.Text.StringBuilder();
            using (var w = XmlWriter.Create(sb, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
            {
                w.WriteStartElement("Source");
                cfg.SaveToXml(w, false);
                w.WriteEndElement();
            }
            var doc = new XmlDocument();
            doc.LoadXml(sb.ToString());
            var loaded = new HMICameraConfig();
            loaded.LoadFromXml(doc.DocumentElement, false, false);
            // After the round trip the loaded config must be the same as cfg and must give back
            // the plain password.
            Assert.True(loaded.IsSame(cfg));
            Assert.Equal("pw", loaded.Password);

            // a and b differ only in the case of HMIAddress.
            var a = new HMICameraConfig { CameraName = "hmi1", HmiCamId = 3, HMIAddress = "Host" };
            var b = new HMICameraConfig { CameraName = "hmi1", HmiCamId = 3, HMIAddress = "host" };
            HMICameraConfig.SetSessionId(a);
            HMICameraConfig.SetSessionId(b);
            HMICameraConfig.SetCurrentSession("capA", a);
            // b counts as connected for capA although only a was registered, so the address is
            // compared ignoring case.
            Assert.True(HMICameraConfig.IsConnected("capA", b));
            // capB cannot connect while capA holds the session.
            Assert.False(HMICameraConfig.CanConnect("capB", b));
            // Removing under capB does not release capA's session; only capA's own removal lets
            // capB connect.
            HMICameraConfig.RemoveCurrentSession("capB", b);
            Assert.False(HMICameraConfig.CanConnect("capB", b));
            HMICameraConfig.RemoveCurrentSession("capA", a);
            Assert.True(HMICameraConfig.CanConnect("capB", b));
        }
    }
}

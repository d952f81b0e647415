/*
 * Integration tests that start the CaptureServer executable through StandIn with a users file
 * written for each test, then drive it over WCF clients on the loopback host and check the
 * answers. Each test gets its own temporary folder from the constructor, and Dispose removes it.
 * Server puts the users file argument in front of any switches a test adds. Every client is closed
 * before the server process is killed at the end of its using block. The tests share collection
 * "003", so xUnit runs them one after another and no two servers run at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;
using Xunit;

namespace qualelia.Tests.CaptureCAM003
{
    /// <summary>Diagnose requests, file retrieval and browsing, PTZ, certificates, diagnostics, commands and WcfExtensions against stubs/CaptureServer.</summary>
    [Collection("003")]
    public class ServerClientTests : IDisposable
    {
        private const string Host = "127.0.0.1";
        /// <summary>
        /// Unique per instance; xUnit builds a new instance for every test, so each test gets a
        /// fresh folder under the temp path.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "server003-" + Guid.NewGuid().ToString("N"));
        private readonly string users;

        // "op" may export and control PTZ on camera 1 only; "viewer" has the default rights (no PTZ).
        public ServerClientTests()
        {
            Directory.CreateDirectory(dir);
            users = Path.Combine(dir, "users.xml");
            // Rights use the RightId enum names as their type, and a camera element limits each
            // right to camera 1; the second user has no rights element.
            File.WriteAllText(users, "<users version=\"2\">" +
                "<user admin=\"False\" type=\"0\"><name>op</name><pass>p</pass><rights>" +
                $"<right type=\"{RightId.DoExport}\" all=\"False\"><camera>1</camera></right>" +
                $"<right type=\"{RightId.DoPTZControl}\" all=\"False\"><camera>1</camera></right></rights></user>" +
                "<user admin=\"False\" type=\"0\"><name>viewer</name><pass>v</pass></user></users>");
        }

        /// <summary>
        /// The recursive delete removes the users file and anything a test created below dir, such
        /// as the files folder.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        private StandIn Server(params string[] args) => StandIn.Start("CaptureServer.exe", new[] { "--users", users }.Concat(args).ToArray());

        // Capabilities, a file of the server's file folder, its folders and files.
        [Fact]
        public void DiagnoseRequests_FileRetrieval_AndBrowse()
        {
            // The folder the server serves: two subfolders and one 2048-byte file, with a second
            // file beside it in dir, outside the served folder.
            var files = Directory.CreateDirectory(Path.Combine(dir, "files")).FullName;
            Directory.CreateDirectory(Path.Combine(files, "a"));
            Directory.CreateDirectory(Path.Combine(files, "b"));
            var content = Enumerable.Range(0, 2048).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(files, "x.txt"), content);
            File.WriteAllText(Path.Combine(dir, "outside.txt"), "secret");
            using (Server("--files", files))
            {
                var diag = new CCDiagnoseProvider(Host);
                // Both requests go in one call, and answers come back in request order as
                // serialized byte arrays.
                var answers = diag.DoRequestAsync(new List<DiagnoseRequest>
                {
                    new DiagnoseRequest(CCDiagnoseType.GetServerCapabilities), new DiagnoseRequest(CCDiagnoseType.GetNdisAdapters),
                }).Result;
                diag.SafeClose();
                // One flag per capability, indexed by the enum, so the array length equals
                // EndOfEnum.
                var caps = (bool[])ObjectSerializer.ByteArrayToObject(answers[0]);
                Assert.Equal((int)CCServerCapabilities.EndOfEnum, caps.Length);
                Assert.True(caps[(int)CCServerCapabilities.ChangePassword] && caps[(int)CCServerCapabilities.FileRetrieve]);
                Assert.False(caps[(int)CCServerCapabilities.SNMP]);
                // The server gives no answer for the adapter request, and it arrives as null.
                Assert.Null(answers[1]);
                // ParseID splits "3:0" at the colon into bus 3 and device 0.
                Assert.True(NvDevice.ParseID("3:0", out int bus, out int device) && bus == 3 && device == 0);

                // Mono serves the streamed endpoint on a port of its own (README, Running on Mono).
                CCFileRetrieveClient.endpoint = "net.tcp://{0}:14819/CCFileRetrieve";
                var retrieve = new CCFileRetrieveClient(Host);
                using (var stream = retrieve.RetrieveFile("x.txt"))
                using (var copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    Assert.Equal(content, copy.ToArray());
                }
                retrieve.SafeClose();
                // Mono's streamed client makes one call per client.
                Assert.ThrowsAny<FaultException>(() => new CCFileRetrieveClient(Host).RetrieveFile("../outside.txt"));

                var browse = new CCServerBrowseClient(Host);
                // GetDirectories returns full paths; they are cut to names and expected in the
                // order a, b.
                Assert.Equal(new[] { "a", "b" }, browse.GetDirectories(files).Select(Path.GetFileName));
                var txt = Assert.Single(browse.GetFilesInFolder(files, "*.txt"));
                // 2048 bytes divided by 1024 gives the "2 Kb" text.
                Assert.Equal(("x.txt", 2048L, "2 Kb"), (txt.FileName, txt.FileSize, txt.FileSizeText));
                Assert.True(browse.DirExists(files));
                Assert.False(browse.DirExists(Path.Combine(files, "none")));
                Assert.True(browse.GetStorageInfo("/").TotalBytesAvailable > 0);
                // The served folder holds only x.txt, so its video storage equals that file's 2048
                // bytes.
                Assert.Equal(2048UL, browse.GetVideoStorageInfo(files).VideoStorageBytes);
                browse.SafeClose();
            }
        }

        // PTZ state kept per camera, refused without DoPTZControl; rights and licence queries.
        [Fact]
        public void Ptz_AndDiagnosticsRights()
        {
            using (Server())
            {
                var ptz = new CCPTZClient(Host);
                // An absolute move as op, who holds DoPTZControl on camera 1; the second vector is
                // passed empty.
                ptz.AbsoluteMove("1", new PanTiltZoomVector { x = 0.5f, y = -0.2f, z = 0.3f }, new PanTiltZoomVector(), "op", "p");
                var pos = ptz.GetStatus("1").position;
                Assert.Equal((0.5f, -0.2f, 0.3f), (pos.x, pos.y, pos.z));
                // SetPreset returns the new preset's token, which must match the one GetPresets
                // lists, along with the position set just before.
                var token = ptz.SetPreset("1", "p1", "", "op", "p");
                var preset = Assert.Single(ptz.GetPresets("1"));
                Assert.Equal((token, 0.5f, -0.2f), (preset.token, preset.position.x, preset.position.y));
                ptz.RelativeMoveV4("1", new PanTiltZoomVector { x = 0.1f }, new PanTiltZoomVector(), new LoginData("op", "p"));
                // After a relative step of 0.1 on x, going to preset index 0, the only preset
                // stored, brings x back to the preset's 0.5.
                ptz.GotoPreset("1", 0, new PanTiltZoomVector(), "op", "p");
                Assert.Equal(0.5f, ptz.GetStatus("1").position.x);
                ptz.ContinuousMove("1", new PanTiltZoomVector { x = 1 }, "op", "p");
                Assert.Equal("MOVING", ptz.GetStatus("1").move_status.PanTilt);
                Assert.ThrowsAny<FaultException>(() => ptz.AbsoluteMove("1", new PanTiltZoomVector(), new PanTiltZoomVector(), "viewer", "v"));
                // op's PTZ right covers camera 1 only, so stopping camera 2 is refused.
                Assert.ThrowsAny<FaultException>(() => ptz.StopV4("2", new LoginData("op", "p")));
                // Five equals the calls accepted above (absolute, preset, relative, goto,
                // continuous), so the two refused calls are expected not to count.
                Assert.Equal(5, ptz.GetStatus("1").NrOfCommands);
                ptz.SafeClose();

                var diag = new CCDiagnosticsClient(Host);
                var op = new LoginData("op", "p");
                Assert.True(diag.HasRightV4(op, "1", RightId.DoExport));
                Assert.False(diag.HasRightV4(op, "2", RightId.DoExport));
                // With no second login the check uses op alone; with viewer as the second login it
                // is expected to fail, although op holds the right.
                Assert.True(diag.HasRightV5(op, null, "1", RightId.DoPTZControl));
                Assert.False(diag.HasRightV5(op, new LoginData("viewer", "v"), "1", RightId.DoPTZControl));
                Assert.True(diag.CheckUserPassword("op", "p"));
                Assert.False(diag.CheckUserPassword("op", "wrong"));
                Assert.False(diag.GetLicenseInfo().LicenseOk);
                Assert.True(diag.GetStatus().CheckRunStatus(ServerRunState.Running, true));
                Assert.Contains("<", diag.GetConfiguration());
                diag.SafeClose();
            }
        }

        // A self-signed certificate made with openssl goes up, is listed as valid, comes back and is removed.
        [Fact]
        public void CertificateStore_UploadDownloadRemove()
        {
            var cer = Path.Combine(dir, "test.cer");
            // A self-signed RSA certificate without a passphrase, written in DER so
            // X509Certificate2 can read it; the key goes into dir.
            var openssl = Process.Start(new ProcessStartInfo("openssl", $"req -x509 -newkey rsa:2048 -nodes -keyout \"{dir}/key.pem\" -subj /CN=server003 -days 2 -outform DER -out \"{cer}\"")
                { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is drained before waiting, so openssl cannot block on a full pipe.
            openssl.StandardError.ReadToEnd();
            Assert.True(openssl.WaitForExit(30000) && openssl.ExitCode == 0);
            var thumbprint = new System.Security.Cryptography.X509Certificates.X509Certificate2(cer).Thumbprint;
            using (Server())
            {
                var store = new CCCertificateStoreClient(Host);
                Assert.True(store.UploadCertificateFile(cer));
                Assert.Equal(new[] { thumbprint }, store.GetValidThumprints());
                Assert.Contains("CN=server003", Assert.Single(store.GetCertificates()));
                // The download writes a temp file on the client whose bytes equal the uploaded DER
                // file.
                Assert.Equal(File.ReadAllBytes(cer), File.ReadAllBytes(store.DownloadToClientTempFile(false)));
                Assert.EndsWith("Export.cer", store.DownloadToClientTempFile(false));
                Assert.True(store.RemoveCertificate(thumbprint));
                // A second removal of the same thumbprint finds nothing and returns false.
                Assert.False(store.RemoveCertificate(thumbprint));
                Assert.Empty(store.GetValidThumprints());
                store.Dispose();
            }
        }

        // The version tells a v4 server from an older one; commands reach the server's log,
        // an unknown one is refused; WcfExtensions answers the version while the server is up, the default after,
        // and a refused command leaves the client of ExecuteWcfOnChannel open.
        [Theory]
        [InlineData(true, 4)]
        [InlineData(false, 3)]
        public void CommandClient_AndWcfExtensions(bool v4, int major)
        {
            // --v4 makes the server report major version 4; without it, the server reports 3.
            using (var server = v4 ? Server("--v4") : Server())
            {
                var client = new CCCommandClient(Host);
                // The major version sits in the top byte, so shifting right by 24 leaves it, for
                // example 0x04000000 >> 24 = 4.
                Assert.Equal(major, client.GetServerVersion() >> 24);
                client.DoCommand(CCCommandId.Protect, "1", "op", "p", "<arg/>", 10, 20);
                client.DoCommandV4(CCCommandId.Lock, "1", new LoginData("op", "p"), "", 0, 0);
                // The test expects the server not to know id 99 and to answer with a typed CCError
                // fault.
                var fault = Assert.Throws<FaultException<CCError>>(() => client.DoCommand(99, "1", "op", "p", "", 0, 0));
                Assert.Equal(CCErrorCodes.UnknownCommand, fault.Detail.ErrorCode);
                client.SafeClose();
                // StandIn's reader threads fill Output while holding a lock on the same list, so
                // the list is locked here while it is searched.
                lock (server.Output)
                {
                    // The first DoCommand must appear with its camera, user, argument and the
                    // 10..20 range; the V4 call is matched by prefix only.
                    Assert.Contains("DoCommand 0 camera 1 user op arg <arg/> 10..20", server.Output);
                    Assert.Contains(server.Output, l => l.StartsWith("DoCommand 2 camera 1 user op"));
                }
                // ExecuteWCF runs the lambda on the client and returns its value, with -1 as the
                // fallback.
                Assert.Equal(major, new CCCommandClient(Host).ExecuteWCF(c => c.GetServerVersion() >> 24, -1));
                client = new CCCommandClient(Host);
                // The refused command inside ExecuteWcfOnChannel must leave client open, because
                // client is queried again right after.
                client.ExecuteWcfOnChannel(c => c.DoCommand(99, "1", "op", "p", "", 0, 0), client);
                Assert.Equal(major, client.GetServerVersion() >> 24);
            }
            // Once the server has been killed the call fails, and ExecuteWCF returns the fallback
            // -1.
            Assert.Equal(-1, new CCCommandClient(Host).ExecuteWCF(c => c.GetServerVersion(), -1));
        }
    }
}

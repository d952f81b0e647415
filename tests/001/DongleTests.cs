/*
 * Exercises the MARX and WIBU dongle readers with no dongle runtime present, both directly and
 * through AddCommonFilesAsync. Whether and how the viewer runs depends on the registered uninstall
 * entry. In some tests the viewer is a shell script written into the test folder, which logs the
 * export switch it was started with. Each instance puts an error-only reporter into the static
 * SupportLogger, and Dispose removes it together with the seeded registry keys and the test
 * folder. Inner opens an archive nested in the support zip and reads it back as a map of names to
 * text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using qualelia.Support;
using qualelia.Support.Collectors;
using Xunit;

namespace qualelia.Tests.Support001
{
    // The MARX viewer, the WIBU archive and WIBU operations with nothing installed:
    // the CodeMeter stand-in answers "no runtime", the viewer and cmu32 stand-ins sit next to the tests.
    public class DongleTests : ZipTestBase
    {
        /// <summary>
        /// Uninstall key whose UninstallString and DisplayVersion decide whether the MARX viewer is
        /// started and with which switches.
        /// </summary>
        private const string ViewerKey = Registry001.Uninstall + "qualeliaDongleViewer";
        /// <summary>
        /// Folder of the test assembly, taken from its CodeBase URI as a local path; the viewer and
        /// CmDust programs these tests rely on sit here.
        /// </summary>
        private static readonly string BinDir = Path.GetDirectoryName(new Uri(typeof(DongleTests).Assembly.CodeBase).LocalPath);
        private readonly Registry001 reg = new Registry001();
        /// <summary>
        /// Collected error messages; tests expect this to stay empty when a tool ran but found
        /// nothing.
        /// </summary>
        private readonly List<string> errors = new List<string>();

        /// <summary>
        /// Keeps only Error-level reports; the lock serializes adds from concurrent reports.
        /// </summary>
        private sealed class Errors : IReporter
        {
            private readonly List<string> list;
            public Errors(List<string> list) => this.list = list;
            public void Report(ReportLevel level, string message) { if (level == ReportLevel.Error) lock (list) list.Add(message); }
        }

        /// <summary>
        /// The logger is static, so each test instance replaces it here, and Dispose sets it back
        /// to null.
        /// </summary>
        public DongleTests() => SupportLogger.Logger = new Errors(errors);

        public override void Dispose()
        {
            SupportLogger.Logger = null;
            reg.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Opens the named entry of the support zip as an archive of its own and returns each inner
        /// entry's full name with its UTF-8 text.
        /// </summary>
        private Dictionary<string, string> Inner(string entry)
        {
            using (var zip = ZipFile.OpenRead(ZipPath))
            using (var inner = new ZipArchive(zip.GetEntry(entry).Open()))
                return inner.Entries.ToDictionary(e => e.FullName, e =>
                {
                    using (var r = new StreamReader(e.Open(), Encoding.UTF8))
                        return r.ReadToEnd();
                });
        }

        [Fact]
        public void Marx_ViewerStandInFindsNoDongle_NoArchiveAndNoTempFiles()
        {
            reg.Set(ViewerKey, "UninstallString", Path.Combine(BinDir, "uninst.exe"), "DisplayVersion", "2.2.3");
            // Existing marx temp files are recorded first, so only files created by this run count
            // at the end.
            var temps = Directory.GetFiles(Path.GetTempPath(), "qualeliaSupport_marx_*");

            // Both export modes return null when the viewer finds no dongle.
            Assert.Null(MarxDongleReader.GetLocalLicenseInformationAsync(false, CancellationToken.None).Result);
            Assert.Null(MarxDongleReader.GetLocalLicenseInformationAsync(true, CancellationToken.None).Result);
            var (result, calls) = Collect(new CommonFileSettings { AddMarxLicenseInformation = true, ProgressPartition = 100 });

            Assert.True(result);
            Assert.Equal(new[] { "caller.txt" }, ReadZip().Keys);
            // Distinct keeps each status once, in first-seen order, so this also fixes the order
            // of the steps.
            Assert.Equal(new[] { "Collecting Marx licenses", "Collecting Marx Json database", "Collecting Marx viewer", "Done" },
                calls.Select(c => c.Status).Distinct());
            // No qualeliaSupport_marx_ temp file may remain after the collection.
            Assert.Empty(Directory.GetFiles(Path.GetTempPath(), "qualeliaSupport_marx_*").Except(temps));
            Assert.Empty(errors); // the viewer ran and answered exit code 1
        }

        // A shell script in the test's folder stands in for the viewer and records which exports were asked for.
        private void FakeViewer(bool answer)
        {
            // The file carries the viewer's executable name but holds a shell script; it sits in
            // the test folder, beside the uninstaller path that the tests register.
            string script = Path.Combine(Dir, "qualeliaDongleViewer.exe");
            // ${1%%:*} cuts the first argument at its first colon, so /json:path is logged as
            // /json. When answering, the json call writes a Serial and a Customer to the path
            // after /json:, and any other call writes vwr to the path after /export:.
            File.WriteAllText(script, "#!/bin/sh\necho \"${1%%:*}\" >> \"" + Dir + "/calls\"\n" + (answer
                ? "case \"$1\" in /json:*) echo '{\"Serial\":\"K-42\",\"Customer\":\"c\"}' > \"${1#/json:}\" ;; *) printf vwr > \"${1#/export:}\" ;; esac\n"
                : "exit 1\n"));
            // chmod +x lets the system start the file through its #! line; waiting for chmod to
            // finish keeps the first viewer start from racing the permission change.
            using (var chmod = Process.Start("chmod", "+x \"" + script + "\""))
                chmod.WaitForExit();
        }

        /// <summary>
        /// Each row gives the uninstaller file name, the DisplayVersion and the switches the script
        /// logged. From 2.2.3 on, both json and export run; a 2.2.3 beta or 2.2.2 runs export only;
        /// 1.6.0 or an uninstaller named setup.exe runs nothing; an empty string means the viewer
        /// never started.
        /// </summary>
        [Theory]
        [InlineData(null, null, "")]
        [InlineData("uninst.exe", "2.2.3", "/json /export")]
        [InlineData("uninstall.exe", "3.0", "/json /export")]
        [InlineData("uninst.exe", "2.2.3 beta", "/export")]
        [InlineData("uninst.exe", "2.2.2", "/export")]
        [InlineData("uninst.exe", "1.6.0", "")]
        [InlineData("setup.exe", "3.0", "")]
        public void Marx_ViewerRuns_OnlyWhenRegisteredAndRecentEnough(string uninstaller, string version, string expected)
        {
            // The script exits with 1, so the readers return null, and only the call log shows
            // what ran.
            FakeViewer(false);
            if (uninstaller != null)
                reg.Set(ViewerKey, "UninstallString", Path.Combine(Dir, uninstaller), "DisplayVersion", version);

            // Both modes are called so that every switch the version allows gets logged.
            Assert.Null(MarxDongleReader.GetLocalLicenseInformationAsync(false, CancellationToken.None).Result);
            Assert.Null(MarxDongleReader.GetLocalLicenseInformationAsync(true, CancellationToken.None).Result);

            string calls = Path.Combine(Dir, "calls");
            // A missing calls file means the viewer never ran.
            Assert.Equal(expected, File.Exists(calls) ? string.Join(" ", File.ReadAllLines(calls)) : "");
        }

        [Fact]
        public void Marx_ViewerExports_NamedAfterTheSerial_WithThisMachineAsLocation()
        {
            FakeViewer(true);
            // Version 2.4 allows both the json and the export switch.
            reg.Set(ViewerKey, "UninstallString", Path.Combine(Dir, "uninst.exe"), "DisplayVersion", "2.4");

            Assert.True(Collect(new CommonFileSettings { AddMarxLicenseInformation = true }).Result);

            var marx = Inner("marx.zip");
            // Both files are named after the Serial K-42 that the script wrote into its json.
            Assert.Equal(new[] { "K-42.json", "K-42.vwr" }, marx.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal("vwr", marx["K-42.vwr"]);
            // The collector adds this machine's name as ContainerLocation and rewrites the json
            // indented, with a space after each colon, keeping the script's Customer value.
            Assert.Contains("\"ContainerLocation\": \"" + Environment.MachineName + "\"", marx["K-42.json"]);
            Assert.Contains("\"Customer\": \"c\"", marx["K-42.json"]);
        }

        [Fact]
        public void Wibu_WithoutRuntime_ArchiveHoldsHostAndVersionOnly()
        {
            var (result, calls) = Collect(new CommonFileSettings { AddWibuLicenseInformation = true, ProgressPartition = 100 });

            Assert.True(result);
            // Every WIBU step still reports its status, in this order, even though only the json
            // summary gets written.
            Assert.Equal(new[] { "Collecting WibuCM licenses", "Collecting WibuCm Json database", "Exporting WibuCM receipts",
                "Collecting WibuCM support", "Collecting WibuCm registry settings", "Collecting WibuCm logs", "Done" },
                calls.Select(c => c.Status).Distinct());
            var wibu = Inner("wibu.zip");
            Assert.Equal(new[] { "wibu.json" }, wibu.Keys);
            // The summary holds the host, Not installed as the CodeMeter version and an empty
            // container list; CRLF is normalized so the comparison works with either newline.
            Assert.Equal("{\n  \"Host\": \"" + Environment.MachineName + "\",\n  \"CodeMeterVersion\": \"Not installed\",\n  \"Containers\": []\n}",
                wibu["wibu.json"].Replace("\r\n", "\n"));
        }

        [Fact]
        public void Wibu_TakesTheServerKeyExport_AndTheCmDustReport()
        {
            const string server = @"SOFTWARE\WIBU-SYSTEMS\CodeMeter\Server";
            // The values cover a string with a backslash and quotes, a DWORD (22350) and a
            // multi-string, the three kinds whose export format is checked below.
            reg.Set(server, "Path", @"C:\Wibu\""cm""", "Port", 22350, "Names", new[] { "a", "b" });
            reg.Set(server + @"\Sub", "Level", 1);
            // Points the CodeMeterCC App Paths entry at the test assembly folder, where the CmDust
            // program used for the report is found.
            reg.Set(@"Software\Microsoft\Windows\CurrentVersion\App Paths\CodeMeterCC.exe", "Path", BinDir);

            Assert.True(Collect(new CommonFileSettings { AddWibuLicenseInformation = true }).Result);

            var wibu = Inner("wibu.zip");
            // Ordinal order sorts the upper-case names before wibu.json.
            Assert.Equal(new[] { "CmDust-Result.log", "CodeMeter.Server.Registry", "wibu.json" }, wibu.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Contains("No CodeMeter runtime installed.", wibu["CmDust-Result.log"]);
            var lines = wibu["CodeMeter.Server.Registry"].Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            // A blank line follows this header, so the server key's section header sits at
            // lines[2].
            Assert.Equal("Windows Registry Editor Version 5.00", lines[0]);
            Assert.Equal(@"[HKEY_LOCAL_MACHINE\" + server + "]", lines[2], ignoreCase: true);
            // Backslashes and quotes inside the string are each escaped with a backslash.
            Assert.Contains(@"""Path""=""C:\\Wibu\\\""cm\""""", lines);
            // 22350 is 0x574E, written as eight hex digits.
            Assert.Contains(@"""Port""=dword:0000574e", lines);
            // hex(7) lists the multi-string as UTF-16LE bytes: a as 61,00, then its terminator
            // 00,00, then b the same way; StartsWith leaves room for the rest of the list.
            Assert.Contains(lines, l => l.StartsWith(@"""Names""=hex(7):61,00,00,00,62,00,00,00"));
            // The subkey follows its parent as a section of its own, found case-insensitively.
            int sub = Array.FindIndex(lines, l => l.Equals(@"[HKEY_LOCAL_MACHINE\" + server + @"\Sub]", StringComparison.OrdinalIgnoreCase));
            Assert.True(sub > 2);
            Assert.Equal(@"""Level""=dword:00000001", lines[sub + 1]);
            Assert.Empty(errors);
        }

        /// <summary>
        /// The format is a box mask, one or more dashes, then a serial. So 3--123456 parses like
        /// 3-123456, while a non-number, an empty id or a box mask of 70000 (above ushort's 65535)
        /// fails and leaves both outputs at 0.
        /// </summary>
        [Theory]
        [InlineData("3-123456", true, 3, 123456u)]
        [InlineData("3--123456", true, 3, 123456u)]
        [InlineData("x-1", false, 0, 0u)]
        [InlineData("", false, 0, 0u)]
        [InlineData("70000-1", false, 0, 0u)]
        public void Wibu_TryParseContainerId(string id, bool ok, int boxMask, uint serial)
        {
            Assert.Equal(ok, WibuDongleReader.TryParseContainerId(id, out ushort mask, out uint number));
            Assert.Equal((ushort)boxMask, mask);
            Assert.Equal(serial, number);
        }

        [Fact]
        public void Wibu_HostOperations_RefuseWithoutRuntime()
        {
            // Without a CodeMeter runtime, the license query returns null, and each host operation
            // returns a failure result with an error message.
            Assert.Null(WibuDongleReader.GetLocalLicenseInformation());

            var receipt = WibuDongleReader.CreateLocalWibuReceiptAsync("3-123456").Result;
            Assert.False(receipt.Success);
            Assert.Null(receipt.BytesReceipt);
            // TrimEnd allows trailing whitespace or newlines after the message.
            Assert.Equal("Error during receipt creation.", receipt.ErrorMessage.TrimEnd());

            var context = WibuDongleReader.CreateLocalWibuContextFileAsync("bad").Result;
            Assert.False(context.Success);
            Assert.Null(context.BytesContextFile);
            // StartsWith leaves room for detail after the fixed text.
            Assert.StartsWith("Error while retrieving container ID.", context.ErrorMessage);

            Assert.Equal((false, "Error during WibuCM license update."),
                WibuDongleReader.UpdateLocalWibuLicenseAsync("3-123456", new byte[] { 1, 2 }).Result);
        }
    }
}

/*
 * Runs AddCommonFilesAsync through the shared Collect helper with one collector flag at a time and
 * checks the entry that flag writes into the support zip. Registry keys are seeded with
 * Registry001 before collecting, and the Program Files environment variables are pointed into the
 * test folder, so each test controls what the collectors find. The event log test puts a recording
 * reporter into the static SupportLogger, and Dispose clears it so later tests do not report into
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using qualelia.Support;
using Xunit;

namespace qualelia.Tests.Support001
{
    public class CollectorTests : ZipTestBase
    {
        /// <summary>
        /// Records every report at any level, in arrival order; the lock serializes Add in case
        /// reports arrive from several threads.
        /// </summary>
        private sealed class Lines : IReporter
        {
            public readonly List<(ReportLevel Level, string Message)> All = new List<(ReportLevel, string)>();
            public void Report(ReportLevel level, string message) { lock (All) All.Add((level, message)); }
        }

        /// <summary>
        /// SupportLogger.Logger is static, so it is reset before the base deletes the folder;
        /// otherwise the reporter set here would keep receiving messages from tests that run
        /// afterwards.
        /// </summary>
        public override void Dispose()
        {
            SupportLogger.Logger = null;
            base.Dispose();
        }

        [Fact]
        public void SystemInfo_FramedByPrefixAndSuffix_HoldsFallbackSections()
        {
            // Prefix and suffix delegates are given so the test can check that they bracket the
            // whole file, not a single section.
            Assert.True(Collect(new CommonFileSettings
            {
                AddSystemInformation = true,
                GetSystemInformationPrefix = () => "PREFIX\r\n",
                GetSystemInformationSuffix = () => "\r\nSUFFIX",
            }).Result);
            string text = ReadZip()["system_info.txt"].Text;

            Assert.StartsWith("PREFIX\r\n", text);
            Assert.EndsWith("\r\nSUFFIX", text);
            // Splitting on LF and then trimming CR accepts either line ending in the file.
            var lines = text.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            Assert.Contains("MachineName: " + Environment.MachineName, lines);
            Assert.Contains($"CurrentUser: {Environment.UserDomainName}\\{Environment.UserName}", lines);
            Assert.Contains("OsVersion: " + Environment.OSVersion, lines);
            Assert.Contains("NumberOfCpus: " + Environment.ProcessorCount, lines);
            Assert.Contains("Partition: Drives", lines);
            // Only ready drives are expected, each as a line starting with its name and a colon.
            foreach (var drive in DriveInfo.GetDrives().Where(d => d.IsReady))
                Assert.Contains(lines, l => l.StartsWith(drive.Name + ": "));
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
                Assert.Contains(lines, l => l.StartsWith(nic.Name + ": "));
            // Each section is written as its title, a row of asterisks, then its content, so the
            // line two below the title holds the text; these three sections are expected to fall
            // back to not available.
            foreach (var title in new[] { "Motherboard", "GPU", "Workgroup" })
                Assert.Equal("not available", lines[lines.IndexOf(title) + 2]);
        }

        [Fact]
        public void SystemInfo_NullDelegatesAddNothing()
        {
            // With no prefix or suffix delegates, the file starts directly with the first section
            // heading and ends with the blank line after the last section.
            Assert.True(Collect(new CommonFileSettings { AddSystemInformation = true }).Result);
            string text = ReadZip()["system_info.txt"].Text;
            Assert.StartsWith("Operating System" + Environment.NewLine + "****************" + Environment.NewLine, text);
            Assert.EndsWith(Environment.NewLine + Environment.NewLine, text);
        }

        [Fact]
        public void SoftwareInfo_ListsSeededUninstallKeys_AndQualeliaProducts()
        {
            // The keys are removed when reg is disposed, which happens after Collect has written
            // software_info.txt, so ReadZip still sees their values.
            using (var reg = new Registry001())
            {
                reg.Set(Registry001.Uninstall + "qualeliaVision_is1", "DisplayVersion", "8.1.0");
                reg.Set(Registry001.Uninstall + "OtherApp", "DisplayName", "Other App", "DisplayVersion", "4.5.6");
                // A key with no DisplayName is left out of the list, so its version 9.8.7 must not
                // appear anywhere in the file.
                reg.Set(Registry001.Uninstall + "NoName", "DisplayVersion", "9.8.7");
                // Server = 1 adds the Server part to the product line, and ExcludeNonQualeliaHW =
                // 0 must leave out the third-party driver note checked below.
                reg.Set(Registry001.Uninstall + "qualeliaPDA", "DisplayVersion", "8.0.0", "Server", 1, "ExcludeNonQualeliaHW", 0);
                Assert.True(Collect(new CommonFileSettings { AddInstalledSoftware = true }).Result);
            }
            string text = ReadZip()["software_info.txt"].Text;

            var lines = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            Assert.Single(lines, "Other App: 4.5.6");
            Assert.DoesNotContain("9.8.7", text);
            Assert.Contains("qualelia Products\r\n************", text);
            Assert.Contains("qualeliaVision: 8.1.0", lines);
            Assert.Contains("qualeliaPDA Server: 8.0.0 (x86)", lines);
            Assert.DoesNotContain("No qualelia driver installed for third-party hardware", text);
            // The general software list comes before the qualelia Products section.
            Assert.True(Array.IndexOf(lines, "Other App: 4.5.6") < Array.IndexOf(lines, "qualeliaVision: 8.1.0"));
        }

        // advapi32 is not there on Linux, so both exports fail and reach the host's logger.
        [Fact]
        public void EventLogs_OnLinux_AddNoEntry_AndReportTwoErrors()
        {
            var log = new Lines();
            SupportLogger.Logger = log;
            Assert.True(Collect(new CommonFileSettings { AddEventLogs = true, ProgressPartition = 100 }).Result);

            // Neither log adds an entry, so only the caller entry is left.
            Assert.Equal(new[] { "caller.txt" }, ReadZip().Keys);
            var errors = log.All.Where(l => l.Level == ReportLevel.Error).Select(l => l.Message).ToList();
            Assert.Equal(2, errors.Count);
            // Application is reported before System.
            Assert.StartsWith("Failed to export Event Viewer log 'Application': ", errors[0]);
            Assert.StartsWith("Failed to export Event Viewer log 'System': ", errors[1]);
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void InstallHistory_TakesEachProgramFilesFile_WhenPresent(bool x86, bool x64)
        {
            // Environment variables are process-wide, so both old values are saved here and
            // restored in finally, even when Collect throws, so that other tests do not read paths
            // inside this test folder.
            string oldX86 = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            string oldX64 = Environment.GetEnvironmentVariable("ProgramW6432");
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", Path.Combine(Dir, "pf86"));
            Environment.SetEnvironmentVariable("ProgramW6432", Path.Combine(Dir, "pf64"));
            try
            {
                if (x86)
                    Write("pf86/qualelia/InstallHistory.txt", "history 32");
                if (x64)
                    Write("pf64/qualelia/InstallHistory.txt", "history 64");
                Assert.True(Collect(new CommonFileSettings { AddInstallationHistory = true }).Result);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ProgramFiles(x86)", oldX86);
                Environment.SetEnvironmentVariable("ProgramW6432", oldX64);
            }

            var zip = ReadZip();
            Assert.Equal(x86, zip.ContainsKey("install_history_x86.txt"));
            Assert.Equal(x64, zip.ContainsKey("install_history_x64.txt"));
            if (x86)
                Assert.Equal("history 32", zip["install_history_x86.txt"].Text);
            if (x64)
                Assert.Equal("history 64", zip["install_history_x64.txt"].Text);
            // One caller entry plus one entry per history file present; with x86 only, that is 2.
            Assert.Equal(1 + (x86 ? 1 : 0) + (x64 ? 1 : 0), zip.Count);
        }
    }
}

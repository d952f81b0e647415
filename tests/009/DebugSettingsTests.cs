/*
 * Checks that the server debug settings create and reload their XML file, and turn their
 * properties into UI descriptions and back. Any check that touches the settings class runs through
 * EntryDomain.Run, which compiles a tiny host executable once, executes it in a fresh AppDomain
 * and then calls the check there. File changes are made with WriteAndWait, which blocks until the
 * shared Instance shows the new value and then lets further watcher events settle. Each check
 * restores the defaults in a finally block by saving a freshly built settings object.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Microsoft.CSharp;
using qualelia.CaptureCAM;
using Xunit;

namespace qualelia.Tests.Utility009
{
    /// <summary>
    /// ServerDebugSettings' static constructor reads Assembly.GetEntryAssembly(), which is null in
    /// the AppDomain where xunit runs the tests. Checks that reach it run in an AppDomain of their
    /// own that has first executed a small host program, as in a real host process.
    /// </summary>
    internal static class EntryDomain
    {
        /// <summary>
        /// Path of the compiled host, built on first use and reused by every later check in the
        /// process.
        /// </summary>
        private static string exe;

        // A fresh domain per check: each starts ServerDebugSettings (and its file watcher) anew.
        public static void Run(CrossAppDomainDelegate check)
        {
            Paths009.Ensure();
            if (exe == null)
            {
                // The host has an empty Main; it only has to exist so the new domain gets an entry
                // assembly.
                exe = Path.Combine(Paths009.Root, "host009.exe");
                var result = new CSharpCodeProvider().CompileAssemblyFromSource(
                    new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe }, "static class Host { static void Main() { } }");
                // A compile failure stops the check here rather than surfacing later as a missing
                // file.
                Assert.Empty(result.Errors);
            }
            // The new domain uses the test directory as its base so it can load the test and
            // product assemblies.
            var domain = AppDomain.CreateDomain("host009", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.ExecuteAssembly(exe);
                // The check is wrapped in a serializable Call so the delegate can be marshalled
                // into the other domain.
                domain.DoCallBack(new Call(check).Run);
            }
            finally
            {
                // Unloading in finally discards the domain's static settings and watcher even when
                // the check fails.
                AppDomain.Unload(domain);
            }
        }

        [Serializable]
        private sealed class Call
        {
            private readonly CrossAppDomainDelegate check;

            public Call(CrossAppDomainDelegate check) => this.check = check;

            // xunit's assertion exceptions cannot cross AppDomains: pass their text on.
            public void Run()
            {
                try
                {
                    check();
                }
                catch (Exception e)
                {
                    throw new Exception(e.ToString());
                }
            }
        }
    }

    public class DebugSettingsTests
    {
        /// <summary>
        /// Full path of the settings file the server folder holds; every check reads or rewrites
        /// this file.
        /// </summary>
        private static readonly string File009;

        static DebugSettingsTests()
        {
            Paths009.Ensure();
            File009 = Path.Combine(Paths009.ServerFolder, "debugconfig.xml");
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms for up to 10 seconds; the final assertion evaluates the condition
            // once more so a timeout fails the test.
            for (var until = DateTime.Now.AddSeconds(10); !condition() && DateTime.Now < until;)
                Thread.Sleep(50);
            Assert.True(condition());
        }

        // Each write raises change events that the watcher handles on its own thread (it reads the
        // file); wait until Instance shows the reload, then let the trailing events pass, so no
        // reload reads the file half-written by the next save.
        private static void WriteAndWait(Action write, Func<ServerDebugSettings, bool> reloaded)
        {
            write();
            WaitFor(() => reloaded(ServerDebugSettings.Instance));
            Thread.Sleep(500);
        }

        [Fact]
        public void Instance_CreatesTheFile_AndReloadsItWhenItChanges() => EntryDomain.Run(InstanceCheck);

        private static void InstanceCheck()
        {
            // Removing the file and its backup forces Instance to write a new one with default
            // values.
            File.Delete(File009);
            File.Delete(File009 + ".backup");
            Assert.NotNull(ServerDebugSettings.Instance);
            // The fresh file is expected to hold 13 setting elements.
            Assert.Equal(13, XDocument.Parse(File.ReadAllText(File009)).Root.Elements().Count());
            var text = File.ReadAllText(File009);
            try
            {
                // Only the DebugRTSP element is flipped to true in the text, and the wait passes
                // once the reloaded Instance shows it.
                WriteAndWait(() => File.WriteAllText(File009, text.Replace("<DebugRTSP>false</DebugRTSP>", "<DebugRTSP>true</DebugRTSP>")), s => s.DebugRTSP);
            }
            finally
            {
                // Saving a new object restores defaults; the wait relies on the default DebugRTSP
                // being false.
                WriteAndWait(() => new ServerDebugSettings().Save(), s => !s.DebugRTSP);
            }
        }

        [Fact]
        public void UiSettings_DescribeEveryProperty_AndUpdateTheFile() => EntryDomain.Run(UiSettingsCheck);

        private static void UiSettingsCheck()
        {
            var settings = new ServerDebugSettings();
            var ui = settings.ConvertToUiSettings();
            // One UI entry is expected per setting, 13 in all, matching the element count of the
            // file.
            Assert.Equal(13, ui.Count);
            var rtsp = ui.Single(s => s.Name == "DebugRTSP");
            Assert.StartsWith("Show high-level information regarding the RTSP connection", rtsp.NiceName);
            Assert.Equal(typeof(bool).FullName, rtsp.TypeName);
            Assert.Equal(false, rtsp.Value);
            Assert.Null(ui.Single(s => s.Name == "DebugSocketConnections").ToolTip);
            var mode = ui.Single(s => s.Name == "DebugTimestampCorrectionMode");
            Assert.Equal("Disabled", mode.Value);
            // Enum settings list their names in declaration order, each with its own description
            // text.
            Assert.Equal(new[] { "Disabled", "KeyFramesOnly", "AllFrames" }, mode.EnumValues.Keys);
            Assert.Equal("This frame will be logged normally.", mode.EnumValues["Disabled"]);

            try
            {
                // The enum value is valid, but "x" cannot be read as an int, so that field must
                // keep its value of 5 and a log line must name it.
                WriteAndWait(() => settings.UpdateFromUiSettings(new[]
                {
                    new DebugSetting(typeof(ServerDebugSettings.DebugMode), "DebugTimestampCorrectionMode", null, null, null, "AllFrames"),
                    new DebugSetting(typeof(int), "DebugFrameProcTimesInterval", null, null, null, "x"),
                }), s => s.DebugTimestampCorrectionMode == ServerDebugSettings.DebugMode.AllFrames);
                Assert.Equal(ServerDebugSettings.DebugMode.AllFrames, settings.DebugTimestampCorrectionMode);
                Assert.Equal(5, settings.DebugFrameProcTimesInterval);
                Assert.Equal("AllFrames", XDocument.Parse(File.ReadAllText(File009)).Root.Element("DebugTimestampCorrectionMode").Value);
                Assert.NotEmpty(GlobalLog.Lines("Server debug settings: 'x' is invalid for the field 'DebugFrameProcTimesInterval'"));
            }
            finally
            {
                // Restores the default Disabled mode so the shared file is left as the other
                // checks expect.
                WriteAndWait(() => new ServerDebugSettings().Save(), s => s.DebugTimestampCorrectionMode == ServerDebugSettings.DebugMode.Disabled);
            }
        }
    }
}

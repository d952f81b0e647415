/*
 * Checks the capture logger: file opening with backups, safe-execution wrappers, message
 * formatting, size limits from the registry and the in-memory grid logger. Each test resets the
 * logger on start and on dispose and writes into its own temporary folder. Wrappers that log
 * without an open capture logger are checked in the shared global log through GlobalLog, using a
 * per-test id so lines from other tests cannot match.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;
using qualelia.Logging.Loggers;
using Xunit;

namespace qualelia.Tests.Utility009
{
    /// <summary>The lines of the 013 global log, where 009 sends what it logs through qualeliaLogger.</summary>
    internal static class GlobalLog
    {
        public static string Text()
        {
            var path = ((FileLogger)qualeliaLogger.Logger).FilePath;
            // The logger keeps the file open, so it is opened with read-write and delete sharing
            // to read it alongside the writer.
            using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var r = new StreamReader(s))
                return r.ReadToEnd();
        }

        /// <summary>
        /// Splits on CRLF and keeps only lines with the given text.
        /// </summary>
        public static string[] Lines(string containing) =>
            Text().Split(new[] { "\r\n" }, StringSplitOptions.None).Where(l => l.Contains(containing)).ToArray();
    }

    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// Fresh temporary folder per test instance, deleted in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "log009_" + Guid.NewGuid().ToString("N"));
        private readonly string id = Guid.NewGuid().ToString("N");

        /// <summary>
        /// Closing and clearing the logger first means no earlier test's logger receives this
        /// test's lines.
        /// </summary>
        public LoggingTests()
        {
            Paths009.Ensure();
            CCLogger.Close();
            CCLogger.SetLogger(null);
        }

        public void Dispose()
        {
            CCLogger.Close();
            CCLogger.SetLogger(null);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// Informational version of the logger assembly, which appears in the log header.
        /// </summary>
        private static string Version =>
            typeof(CCLogger).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

        [Theory]
        [InlineData(null, "test")]
        [InlineData("lay/out", "test_layout")]
        public void Open_WritesHeaderAndVersionLine_AndBacksUpTheLastLogOnReopen(string layout, string name)
        {
            var head = "garreNix player v" + Version + " (64-bit)";
            CCLogger.Open(dir, "test", layout);
            Assert.Equal(Path.Combine(dir, name + ".txt"), CCLogger.CurrentLogFile);
            Assert.True(CCLogger.CurrentLogger.IsOpen);
            CCLogger.Log(Level.Info, "hello");
            CCLogger.LogFormat(Level.Warning, "{0}-{1}", 1, 2);
            CCLogger.DebugFormat("d{0}", 3);
            CCLogger.Close();
            // Logging after Close must write nothing and leave no current logger.
            CCLogger.Log(Level.Info, "after close");
            Assert.Null(CCLogger.CurrentLogger);

            var lines = File.ReadAllLines(Path.Combine(dir, name + ".txt"));
            Assert.Equal(head, lines[0]);
            // Groups capture the level and the message after the timestamp and thread prefix; the
            // header is logged once more at Debug level.
            var prefix = @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} \[(\w+)\] \[\d+: [^\]]*\] : ";
            Assert.Equal(new[] { "Debug " + head, "Info hello", "Warning 1-2", "Debug d3" },
                lines.Skip(1).Select(l => Regex.Match(l, prefix + "(.*)$")).Select(m => m.Groups[1].Value + " " + m.Groups[2].Value));

            // Reopening must move the previous log to the .1 file unchanged, and the new file then
            // holds only the two header lines.
            CCLogger.Open(dir, "test", layout);
            CCLogger.Close();
            Assert.Equal(lines, File.ReadAllLines(Path.Combine(dir, name + ".1.txt")));
            Assert.Equal(2, File.ReadAllLines(Path.Combine(dir, name + ".txt")).Length);
        }

        [Fact]
        public void SafeExecute_LogsToTheGlobalLog_AndNeverThrows()
        {
            // With no capture logger set, the wrappers write to the global log; the id makes each
            // line unique.
            CCLogger.SafeExecute(() => throw new InvalidOperationException("boom" + id));
            Assert.Contains("[Exception]", GlobalLog.Lines("boom" + id).Single());
            // With IgnoreDisposedException set, a disposed exception leaves no line.
            CCLogger.SafeExecute(() => throw new ObjectDisposedException("gone" + id), CCLoggerFlag.IgnoreDisposedException);
            Assert.Empty(GlobalLog.Lines("gone" + id));
            // MessageOnly writes just the prefix and message after the line prefix.
            CCLogger.SafeExecute(() => throw new Exception("short" + id), CCLoggerFlag.MessageOnly, "pre: ");
            Assert.EndsWith("] : pre: short" + id, GlobalLog.Lines("short" + id).Single());

            Assert.Equal(5, CCLogger.SafeExecute(() => 5));
            // A throwing function logs the error and yields the default value, 0.
            Assert.Equal(0, CCLogger.SafeExecute<int>(() => throw new Exception("func" + id)));
            CCLogger.SafeSilentExecute(() => throw new Exception("silent" + id));
            bool ranFinally = false;
            // The finally action runs even though the main action threw.
            CCLogger.SafeExecuteFinally(() => throw new Exception("fin" + id), () => ranFinally = true);
            Assert.True(ranFinally);
            Assert.Single(GlobalLog.Lines("func" + id));
            Assert.Empty(GlobalLog.Lines("silent" + id));
            Assert.Single(GlobalLog.Lines("fin" + id));
        }

        [Theory]
        [InlineData("{0}{1}", new object[] { 1 }, "{0}{1}")]
        [InlineData("{0}-x", new object[] { 1 }, "1-x")]
        [InlineData("{0}", null, "{0}")]
        public void FormatMessage_FallsBackToTheFormat(string format, object[] args, string expected)
        {
            // Too few arguments or null arguments give the format back unchanged.
            Assert.Equal(expected, CaptureCAM.Utility.Logging.FormatMessage(format, args));
        }

        [Fact]
        public void ExceptionStrings_AndHandleSilent_CarryInnerMessages()
        {
            // Inner messages are joined with CRLF; an aggregate gets a heading line first.
            Assert.Equal("a\r\nb", new Exception("a", new Exception("b")).GetExceptionString());
            Assert.Equal("Task inner exceptions;\r\na\r\nb", new AggregateException(new Exception("a"), new Exception("b")).GetTaskExceptionString());
            // HandleSilent logs the formatted context, the outer message, the inner message and
            // the stack trace.
            new InvalidOperationException("outer", new Exception("inner" + id)).HandleSilent("ctx {0}", 5);
            Assert.Contains("[Exception] [", GlobalLog.Lines("Exception occurred: InvalidOperationException in ctx 5").Last());
            Assert.Contains("in ctx 5\r\nMessage: outer\r\ninner" + id + "\r\nStack Trace: ", GlobalLog.Text());
            // The method name comes from the caller, here this test method.
            Assert.Equal("Error in " + GetType().FullName + "." + nameof(ExceptionStrings_AndHandleSilent_CarryInnerMessages) + ": ", CCLogger.GetErrorMethodName());
        }

        // Mono keeps HKLM in files that only root may write; the value is removed again afterwards.
        [Fact]
        public void MaxLogFileSize_FromTheMachineRegistry_KeepsTheLogSmall()
        {
            const string path = @"Software\qualelia\garreNix-CAM";
            bool existed;
            // Records whether the key existed so cleanup only removes a key this test created.
            using (var key = Registry.LocalMachine.OpenSubKey(path))
                existed = key != null;
            using (var key = Registry.LocalMachine.CreateSubKey(path))
                key.SetValue("MaxLogFileSize", 1, RegistryValueKind.DWord);
            try
            {
                CCLogger.Open(dir, "small");
                // Forty 43-character lines are more than the limit allows, so the log must roll
                // over.
                for (int i = 0; i < 40; i++)
                    CCLogger.Log(Level.Info, i.ToString("D3") + new string('x', 40));
                CCLogger.Close();
            }
            finally
            {
                using (var key = Registry.LocalMachine.OpenSubKey(path, true))
                    key.DeleteValue("MaxLogFileSize");
                if (!existed)
                    Registry.LocalMachine.DeleteSubKey(path, false);
            }
            // The live log stays within 1024 bytes, still holds the last line and leaves
            // rolled-over files beside it.
            Assert.InRange(new FileInfo(Path.Combine(dir, "small.txt")).Length, 1, 1024);
            Assert.Contains("039xxx", File.ReadAllText(Path.Combine(dir, "small.txt")));
            Assert.NotEmpty(Directory.GetFiles(dir, "small_*.txt"));
        }

        [Fact]
        public void GridLogger_KeepsTheLastEntries_WithoutDebug()
        {
            // A grid logger keeping 100 entries, with no file behind it.
            var grid = new GridLogger(100);
            int added = 0;
            grid.ItemAdded += (s, e) => added++;
            grid.Open();
            CCLogger.SetLogger(grid);
            Assert.Null(CCLogger.CurrentLogFile);
            // The Debug entry is neither stored nor counted; the 101 Info entries push out m0,
            // leaving m1 first.
            CCLogger.Log(Level.Debug, "debug");
            for (int i = 0; i <= 100; i++)
                CCLogger.Log(Level.Info, "m" + i);
            Assert.Equal(100, grid.Entries.Count);
            Assert.Equal("m1", grid.Entries[0].Message);
            Assert.Equal(1, grid.Entries[0].Type);
            Assert.Equal(101, added);
        }

        [Fact]
        public void GridLogger_WithControl_AddsOnTheControlsThread()
        {
            var grid = new GridLogger(10);
            int eventThread = 0;
            grid.ItemAdded += (s, e) => eventThread = Thread.CurrentThread.ManagedThreadId;
            grid.Open();
            CCLogger.SetLogger(grid);
            using (var control = new Control())
            {
                control.CreateControl();
                // With a control assigned, entries from other threads are added on the control's
                // thread.
                grid.Control = control;
                Task.Run(() => CCLogger.Log(Level.Warning, "w")).Wait();
                // DoEvents pumps messages so the queued add can run on this thread within 10
                // seconds.
                for (var until = DateTime.Now.AddSeconds(10); grid.Entries.Count == 0 && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.Equal("w", grid.Entries.Single().Message);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, eventThread);
            }
            // Once the control is disposed, further messages are not added.
            CCLogger.Log(Level.Warning, "after dispose");
            Assert.Single(grid.Entries);
        }
    }
}

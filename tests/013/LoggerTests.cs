/*
 * Covers the logging layer: the process-wide application log, the file logger's buffering, token
 * formatting, size-based rollover into dated archives, archiving on open, failure to open, level
 * and open-state filtering in a custom Logger subclass, and numbered file backups. Each test
 * instance works in its own temporary directory and writes to a/b.txt through Create, and Dispose
 * removes the directory tree. Create sets "H\r\n" as DailyString, and the assertions expect it at
 * the start of a fresh live file and of each archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using qualelia.Logging;
using qualelia.Logging.Loggers;
using qualelia.Utility;
using Xunit;

namespace qualelia.Tests.Logger013
{
    public class LoggerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "log013_" + Guid.NewGuid().ToString("N"));
        private string A => Path.Combine(dir, "a");
        private string B => Path.Combine(A, "b.txt");
        /// <summary>
        /// Archive names embed the date in this form, as b_&lt;date&gt;.txt.
        /// </summary>
        private static string Day(int offset) => DateTime.Today.AddDays(offset).ToString("yyyy-MM-dd");

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        // The live file is held open for write; read it the way a log viewer does.
        private static string Read(string path)
        {
            // The share flags must admit the writer that already holds the file; Delete sharing
            // also leaves others free to delete or rename it while this handle is open.
            using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var r = new StreamReader(s))
                return r.ReadToEnd();
        }

        private FileLogger Create(string format = "{ts} [{ln}] : {msg}")
        {
            var log = Logger.CreateFileLogger(B, format);
            log.DailyString = "H\r\n";
            return log;
        }

        [Fact]
        public void GlobalLog_WritesEveryFormToTheApplicationLog_AndReopensAfterClose()
        {
            // The global logger is a FileLogger at Log/<entry assembly name>.txt under the base
            // directory, with qualeliaLogger as the name when there is no entry assembly.
            var path = ((FileLogger)qualeliaLogger.Logger).FilePath;
            var app = Assembly.GetEntryAssembly()?.GetName().Name ?? "qualeliaLogger";
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", app + ".txt"), path);
            var id = Guid.NewGuid().ToString("N");
            // The expected thread field is the managed id, a colon and a space, then the name,
            // which is empty when the thread has none.
            var thread = Thread.CurrentThread.ManagedThreadId + ": " + Thread.CurrentThread.Name;
            // Each entry holds the call, the level name expected in the line and the message
            // expected after it: format arguments are filled in, a format string with a stray
            // brace is logged as written, an exception is appended after ": " as its ToString
            // text, and logging after Close reopens the file at Info level.
            var calls = new (Action, string, string)[]
            {
                (() => qualeliaLogger.Log(Level.Info, id + "1 hello"), "Info", id + "1 hello"),
                (() => qualeliaLogger.LogFormat(Level.Warning, id + "2 {0}-{1}", 1, 2), "Warning", id + "2 1-2"),
                (() => qualeliaLogger.LogFormat(Level.Exception, id + "3 a{b", string.Empty), "Exception", id + "3 a{b"),
                (() => qualeliaLogger.Log(new InvalidOperationException("x"), id + "4"), "Exception", id + "4: System.InvalidOperationException: x"),
                (() => { qualeliaLogger.Logger.Close(); qualeliaLogger.Log(id + "5"); }, "Info", id + "5"),
            };
            foreach (var (call, level, text) in calls)
            {
                call();
                // Other parts' tests write into the same log in parallel: find the line by its id.
                var line = Read(path).Split(new[] { "\r\n" }, StringSplitOptions.None).Last(l => l.Contains(text));
                // The line layout is a timestamp to milliseconds, then the level and thread in
                // brackets, then " : " and the message; the pattern is anchored, so nothing may
                // follow the text.
                Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} \[" + level + @"\] \[" + Regex.Escape(thread) + @"\] : " + Regex.Escape(text) + "$", line);
            }
        }

        [Fact]
        public void FileLog_AsCCLoggerOpensIt_QueuesLinesUntilTheTimerOrClose()
        {
            var log = Create();
            log.IsBufferingEnabled = true;
            log.AutoFlushInterval = 300;
            log.Open();
            // Opening writes the header at once, while the three lines below stay queued.
            Assert.Equal("H\r\n", Read(B));
            for (int i = 0; i < 3; i++)
                log.Log(Level.Info, "line" + i);
            Assert.Equal("H\r\n", Read(B));
            // Once the 300 ms timer has fired, the header and the three lines are on disk.
            Thread.Sleep(1000);
            Assert.Equal(4, Read(B).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
            log.Log(Level.Warning, "last");
            // Close flushes the queued "last" line, and a second Close must not throw.
            log.Close();
            log.Close();
            Assert.EndsWith("[Warning] : last\r\n", Read(B));
            Assert.False(log.IsOpen);
        }

        [Theory]
        [InlineData(true, "Info|{0}:worker|{{ts}} ä {{msg}}|{{x}}|{{\r\n")]
        [InlineData(false, "Info|:|{{ts}} ä {{msg}}|{{x}}|{{\r\n")]
        public void FileLog_ReplacesTokensInOnePass_WithTheCallingThread(bool context, string expected)
        {
            // No DailyString is set here, so the file holds only the formatted line; with a
            // 60-second flush interval, only Close writes it.
            var log = Logger.CreateFileLogger(B, "{ln}|{ti}:{tn}|{msg}|{x}|{");
            log.IsContextEnabled = context;
            log.IsBufferingEnabled = true;
            log.AutoFlushInterval = 60000;
            log.Open();
            // The message contains token-like text that the expected output keeps literally, so
            // tokens are replaced in one pass over the format and not again inside the inserted
            // message; unknown tokens such as {x} and a lone brace also stay as written.
            var worker = new Thread(() => log.Log(Level.Info, "{ts} ä {msg}")) { Name = "worker" };
            worker.Start();
            worker.Join();
            log.Close();
            // Doubled braces in the expected text are string.Format escapes, and {0} becomes the
            // worker's id; with context off, the thread id and name are empty. The bytes are
            // compared against UTF-8 without a byte order mark, which also checks how ä is
            // encoded.
            Assert.Equal(new UTF8Encoding(false).GetBytes(string.Format(expected, worker.ManagedThreadId)), File.ReadAllBytes(B));
        }

        [Fact]
        public void FileLog_SizeLimit_RollsIntoDatedArchives_AndKeepsOnlyTheNewest()
        {
            Directory.CreateDirectory(A);
            // These files resemble archives or numbered backups but don't match b_<date>[_n].txt,
            // so they must survive the pruning.
            File.WriteAllText(Path.Combine(A, "b_layout.txt"), "other log");
            File.WriteAllText(Path.Combine(A, "b.1.txt"), "backup");
            var log = Create();
            log.UseMaximumFileSize = true;
            log.MaximumFileSize = 1024;
            log.MakeDailyArchive = true;
            log.MaximumArchiveFiles = 2;
            log.Open();
            // Each line is 75 bytes (a 23-character timestamp, " [Info] : ", a 40-character
            // message and CRLF), so 100 lines come to about 7500 bytes. That is several times the
            // 1024-byte limit, forcing repeated rollovers, and only the two newest archives are
            // kept.
            for (int i = 0; i < 100; i++)
                log.Log(Level.Info, i.ToString("D3") + new string('x', 37));
            log.Close();

            // The live file holds the newest lines and stays within the limit.
            Assert.InRange(new FileInfo(B).Length, 1, 1024);
            Assert.Contains("099xxx", File.ReadAllText(B));
            var archives = Directory.GetFiles(A).Where(f => Regex.IsMatch(Path.GetFileName(f), "^b_" + Day(0) + @"(_\d+)?\.txt$")).ToList();
            Assert.Equal(2, archives.Count);
            Assert.All(archives.Concat(new[] { B }), f => Assert.StartsWith("H\r\n", File.ReadAllText(f)));
            Assert.True(File.Exists(Path.Combine(A, "b_layout.txt")) && File.Exists(Path.Combine(A, "b.1.txt")));
        }

        [Theory]
        [InlineData(true, "H\r\n")]
        [InlineData(false, "H\r\nold\r\n")]
        public void FileLog_OpenArchivesAFileOfAnEarlierDay_WhenDailyArchiveIsOn(bool daily, string live)
        {
            Directory.CreateDirectory(A);
            File.WriteAllText(B, "H\r\nold\r\n");
            // Dating the file to yesterday makes Open treat it as belonging to an earlier day.
            File.SetLastWriteTime(B, DateTime.Now.AddDays(-1));
            var log = Create();
            log.MakeDailyArchive = daily;
            log.Open();
            log.Close();
            // With daily archiving, the old file is moved to b_<yesterday>.txt and a new one
            // starts with the header; without it, the existing file is left as is, with no second
            // header.
            Assert.Equal(live, File.ReadAllText(B));
            var archive = Path.Combine(A, "b_" + Day(-1) + ".txt");
            Assert.Equal(daily, File.Exists(archive));
        }

        [Fact]
        public void FileLog_ThatCannotBeOpened_StaysClosedWithoutThrowing()
        {
            // A directory at the log file's path makes opening fail; Open swallows the error, and
            // the later Log call is dropped without throwing.
            Directory.CreateDirectory(B);
            var log = Create();
            log.Open();
            Assert.False(log.IsOpen);
            log.Log(Level.Exception, "dropped");
        }

        /// <summary>
        /// A minimal Logger that records the events it receives in memory.
        /// </summary>
        private class Sink : Logger
        {
            public readonly List<Event> Events = new List<Event>();

            /// <summary>
            /// An event whose message is "throw" raises an IOException, which shows that a failing
            /// Write does not reach the caller of Log.
            /// </summary>
            protected override void Write(Event e)
            {
                if (e.Message == "throw")
                    throw new IOException();
                Events.Add(e);
            }
        }

        [Fact]
        public void OwnSink_GetsEventsOnlyWhileOpen_AndAtOrAboveItsLevel()
        {
            var sink = new Sink();
            sink.Log(Level.Exception, "not open");
            sink.Open();
            sink.Level = Level.Warning;
            sink.Log(Level.Info, "below");
            sink.Log(Level.Warning, "w");
            // A null message still reaches Write; it prints as nothing after the colon.
            sink.Log(Level.Exception, null);
            // This Write throws and records nothing, and Log must not rethrow.
            sink.Log(Level.Exception, "throw");
            sink.Close();
            sink.Log(Level.Exception, "closed");
            // Only the two events logged while open and at or above Warning were recorded; the
            // calls before Open and after Close, and the Info call, were not.
            Assert.Equal(new[] { "Warning:w", "Exception:" }, sink.Events.Select(e => e.Level.Name + ":" + e.Message));
            // The event carries the same Level instance, plus a timestamp taken at logging time.
            Assert.Same(Level.Warning, sink.Events[0].Level);
            Assert.InRange(sink.Events[0].Timestamp, DateTime.Now.AddSeconds(-5), DateTime.Now);
        }

        [Fact]
        public void Backup_ShiftsTheNumberedBackups_AndDropsTheOldest()
        {
            Directory.CreateDirectory(dir);
            var b = Path.Combine(dir, "b.txt");
            File.WriteAllText(b, "current");
            for (int n = 1; n <= 10; n++)
                File.WriteAllText(Path.Combine(dir, "b." + n + ".txt"), n.ToString());
            // Each b.n moves to b.(n+1), the old b.10 is dropped, and b.txt becomes b.1.txt, which
            // leaves ten backups and no live file.
            FileBackup.Backup(b, dir, "b", 10);
            Assert.False(File.Exists(b));
            Assert.Equal("current", File.ReadAllText(Path.Combine(dir, "b.1.txt")));
            Assert.Equal("1", File.ReadAllText(Path.Combine(dir, "b.2.txt")));
            Assert.Equal("9", File.ReadAllText(Path.Combine(dir, "b.10.txt")));
            Assert.Equal(10, Directory.GetFiles(dir).Length);
        }

        [Theory]
        [InlineData(false, 10)]
        [InlineData(true, 0)]
        public void Backup_WithoutTheFileOrWithNoBackupsAllowed_ChangesNothing(bool fileThere, int maxBackups)
        {
            Directory.CreateDirectory(dir);
            var b = Path.Combine(dir, "b.txt");
            if (fileThere)
                File.WriteAllText(b, "current");
            File.WriteAllText(Path.Combine(dir, "b.1.txt"), "1");
            // In either case b.1.txt stays in place and no b.2.txt is created.
            FileBackup.Backup(b, dir, "b", maxBackups);
            Assert.Equal(fileThere, File.Exists(b));
            Assert.Equal("1", File.ReadAllText(Path.Combine(dir, "b.1.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "b.2.txt")));
        }
    }
}

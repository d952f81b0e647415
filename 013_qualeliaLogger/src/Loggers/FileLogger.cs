/*
 * Writes formatted log lines to a live file and rolls that file into dated archives, with all
 * state guarded by one lock. Write formats each event on the calling thread and queues it. It
 * flushes at once unless buffering is on with a positive interval; in that case the timer started
 * by Open drains the queue. Flush hands each line to WriteLine, which archives the live file by
 * day or size if needed, then appends the line and records its day. Open must succeed before lines
 * reach disk, because Flush discards the queue while no stream exists; Close, also run at process
 * exit and domain unload, flushes and releases the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace qualelia.Logging.Loggers
{
    /// <summary>
    /// Writes one formatted line per event to FilePath (UTF-8, no BOM, "\r\n" line ends), directly or
    /// queued and flushed by a timer. Format tokens: {ts} {ln} {ti} {tn} {msg}; other text is literal.
    /// The live file is archived as &lt;name&gt;_&lt;yyyy-MM-dd&gt;[_&lt;n&gt;]&lt;ext&gt; on a new day
    /// (MakeDailyArchive) or before it would grow past MaximumFileSize (UseMaximumFileSize); only
    /// the newest MaximumArchiveFiles archives are kept (0 keeps all).
    /// </summary>
    public class FileLogger : Logger
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        /// <summary>
        /// Guards the queue, stream, timer and fileDay. Write, Close and the timer all take it, and
        /// Flush re-enters it from inside them because the lock is reentrant.
        /// </summary>
        private readonly object sync = new object();
        private readonly string format;
        private readonly string folder;
        /// <summary>
        /// Each line keeps its event timestamp, so day rollover follows when the event was logged,
        /// not when the timer flushed it.
        /// </summary>
        private readonly Queue<KeyValuePair<DateTime, string>> queue = new Queue<KeyValuePair<DateTime, string>>();
        private FileStream stream;
        private Timer timer;
        private DateTime fileDay;   // day of the live file's last line

        internal FileLogger(string filePath, string format)
        {
            FilePath = filePath;
            this.format = format;
            // Resolving the full path first means a bare file name still gives a folder for
            // CreateDirectory, the archives and archive cleanup.
            folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
        }

        /// <summary>The live file; archives and backups carry other names.</summary>
        public string FilePath { get; }

        public bool IsBufferingEnabled { get; set; }

        /// <summary>Flush period in ms when buffering; 0 or less flushes after every line.</summary>
        public int AutoFlushInterval { get; set; } = 1000;

        /// <summary>When false, {ti} and {tn} are empty.</summary>
        public bool IsContextEnabled { get; set; }

        public bool MakeDailyArchive { get; set; }

        public int MaximumArchiveFiles { get; set; }

        public bool UseMaximumFileSize { get; set; }

        /// <summary>
        /// This default only matters once UseMaximumFileSize is true.
        /// </summary>
        public int MaximumFileSize { get; set; } = int.MaxValue;

        /// <summary>Written as is at the start of every new live file.</summary>
        public string DailyString { get; set; }

        public override void Open()
        {
            lock (sync)
            {
                if (IsOpen)
                    return;
                try
                {
                    Directory.CreateDirectory(folder);
                    var info = new FileInfo(FilePath);
                    // An existing file is dated by its last write, so a file last written on an
                    // earlier day is archived under that day.
                    fileDay = info.Exists ? info.LastWriteTime.Date : DateTime.Today;
                    // An empty or missing file is never archived here.
                    bool archive = MakeDailyArchive && info.Exists && info.Length > 0 && fileDay < DateTime.Today;
                    if (archive)
                        File.Move(FilePath, ArchivePath());
                    OpenStream();
                    if (archive)
                        DeleteOldArchives();
                }
                catch (Exception)
                {
                    // Any failure leaves the logger closed with no stream, so base.Open is skipped
                    // and the base class drops later Log calls.
                    stream?.Dispose();
                    stream = null;
                    return;
                }
                // With no positive interval, no timer is made, and Write flushes after each line
                // instead.
                if (AutoFlushInterval > 0)
                    timer = new Timer(_ => Flush(), null, AutoFlushInterval, AutoFlushInterval);
                // Close removes these handlers, and OnExit calls Close, so queued lines are
                // flushed at process exit.
                AppDomain.CurrentDomain.ProcessExit += OnExit;
                AppDomain.CurrentDomain.DomainUnload += OnExit;
                base.Open();
            }
        }

        public override void Close()
        {
            lock (sync)
            {
                if (!IsOpen)
                    return;
                // Flush runs while the stream is still open; run afterwards, it would find no
                // stream and discard the queue.
                Flush();
                timer?.Dispose();
                timer = null;
                stream?.Dispose();
                stream = null;
                AppDomain.CurrentDomain.ProcessExit -= OnExit;
                AppDomain.CurrentDomain.DomainUnload -= OnExit;
                base.Close();
            }
        }

        protected override void Write(Event e)
        {
            string line = Format(e);
            lock (sync)
            {
                queue.Enqueue(new KeyValuePair<DateTime, string>(e.Timestamp, line));
                if (!IsBufferingEnabled || AutoFlushInterval <= 0)
                    Flush();
            }
        }

        private void OnExit(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Writes the queued lines; a line that meets an IO error is dropped.</summary>
        private void Flush()
        {
            lock (sync)
            {
                // With no stream open, queued lines are discarded rather than kept.
                if (stream == null)
                {
                    queue.Clear();
                    return;
                }
                while (queue.Count > 0)
                {
                    var item = queue.Dequeue();
                    try
                    {
                        WriteLine(item.Key, item.Value);
                    }
                    catch (Exception)
                    {
                    }
                }
                try
                {
                    stream?.Flush();
                }
                catch (Exception)
                {
                }
            }
        }

        private void WriteLine(DateTime timestamp, string line)
        {
            byte[] bytes = Utf8.GetBytes(line);
            // The DailyString header counts as empty, so a file holding only the header is never
            // rotated for size, and a line larger than MaximumFileSize is still written into it.
            long header = DailyString == null ? 0 : Utf8.GetByteCount(DailyString);
            // Example with UseMaximumFileSize and no DailyString: MaximumFileSize 1000, stream 900
            // bytes and a 200-byte line give 1100 > 1000, so the file is archived and the line
            // starts the new one.
            if ((MakeDailyArchive && timestamp.Date > fileDay) ||
                (UseMaximumFileSize && stream.Length > header && stream.Length + bytes.Length > MaximumFileSize))
            {
                stream.Dispose();
                stream = null;
                // OpenStream runs in finally, so a failed move still reopens the live file; the
                // exception then drops this line in Flush and skips archive cleanup.
                try
                {
                    File.Move(FilePath, ArchivePath());
                }
                finally
                {
                    OpenStream();
                }
                DeleteOldArchives();
            }
            stream.Write(bytes, 0, bytes.Length);
            fileDay = timestamp.Date;
        }

        /// <summary>Opens FilePath for append, readable and deletable by others; starts an empty file with DailyString.</summary>
        private void OpenStream()
        {
            stream = new FileStream(FilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
            // Only an empty file gets the header and today's day; appending to an existing file
            // leaves fileDay unchanged.
            if (stream.Length == 0)
            {
                fileDay = DateTime.Today;
                if (DailyString != null)
                {
                    byte[] bytes = Utf8.GetBytes(DailyString);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Flush();
                }
            }
        }

        /// <summary>One pass over the format, so the message itself is never scanned for tokens.</summary>
        private string Format(Event e)
        {
            var sb = new StringBuilder();
            int i = 0;
            while (i < format.Length)
            {
                // Example: "[{ln}] {msg}" with Info and "hi" gives "[Info] hi". An unknown "{x}"
                // stays literal, and in "{{ln}" the first brace is kept while {ln} is replaced.
                int open = format.IndexOf('{', i);
                int close = open < 0 ? -1 : format.IndexOf('}', open);
                if (close < 0)
                {
                    sb.Append(format, i, format.Length - i);
                    break;
                }
                string value = Token(format.Substring(open + 1, close - open - 1), e);
                if (value == null)
                {
                    // For an unknown name, keep the text through this brace and search again from
                    // the next character, so a later brace can still start a token.
                    sb.Append(format, i, open + 1 - i);
                    i = open + 1;
                    continue;
                }
                sb.Append(format, i, open - i).Append(value);
                i = close + 1;
            }
            return sb.Append("\r\n").ToString();
        }

        private string Token(string name, Event e)
        {
            switch (name)
            {
                case "ts": return e.Timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case "ln": return e.Level.Name;
                case "ti": return IsContextEnabled ? e.ThreadId.ToString(CultureInfo.InvariantCulture) : "";
                case "tn": return IsContextEnabled ? e.ThreadName ?? "" : "";
                case "msg": return e.Message;
                default: return null;
            }
        }

        /// <summary>&lt;name&gt;_&lt;day of the live file&gt;&lt;ext&gt;, or with _1, _2, ... when that name is taken.</summary>
        private string ArchivePath()
        {
            // The name uses fileDay, the day of the file's content, not the day it is archived.
            string stem = Path.GetFileNameWithoutExtension(FilePath) + "_" + fileDay.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            string ext = Path.GetExtension(FilePath);
            string path = Path.Combine(folder, stem + ext);
            for (int n = 1; File.Exists(path); n++)
                path = Path.Combine(folder, stem + "_" + n + ext);
            return path;
        }

        /// <summary>Deletes this logger's oldest archives (by last write time) beyond MaximumArchiveFiles.</summary>
        private void DeleteOldArchives()
        {
            if (MaximumArchiveFiles <= 0)
                return;
            // Matches only this logger's archive names, ignoring case: for app.log, app_<day>.log
            // and app_<day>_2.log match, while app.log and other files do not.
            var archive = new Regex("^" + Regex.Escape(Path.GetFileNameWithoutExtension(FilePath)) + @"_\d{4}-\d{2}-\d{2}(_\d+)?" +
                                    Regex.Escape(Path.GetExtension(FilePath)) + "$", RegexOptions.IgnoreCase);
            // Sorted newest first by UTC write time; every file after the first
            // MaximumArchiveFiles is deleted.
            var old = new DirectoryInfo(folder).GetFiles().Where(f => archive.IsMatch(f.Name))
                .OrderByDescending(f => f.LastWriteTimeUtc).Skip(MaximumArchiveFiles);
            foreach (FileInfo file in old)
            {
                try
                {
                    file.Delete();
                }
                catch (IOException)
                {
                }
            }
        }
    }
}

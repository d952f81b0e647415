/*
 * Keeps the most recent non-debug log events in a list of bounded size, for display in a grid.
 * When Control is set, each addition is moved to that control's UI thread, so the list changes and
 * ItemAdded runs only there. Without a control, entries are added on the logging thread.
 */
using qualelia.Logging;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace qualelia.CaptureCAM.Utility
{

    public class LogEntry
    {
        public LogEntry(int type, DateTime stamp, string message)
        {
            Type = type;
            Stamp = stamp;
            Message = message;
        }

        public int Type { get; }

        public DateTime Stamp { get; }

        public string Message { get; }
    }

    public class GridLogger : Logger
    {
        /// <summary>
        /// maxSize must not be negative: the trim count would then exceed the list length. With 0
        /// every entry is removed as soon as it is added.
        /// </summary>
        public GridLogger(int maxSize) : base()
        {
            this.LogList = new List<LogEntry>();
            this.MaxSize = maxSize;
        }
        private List<LogEntry> LogList;
        /// <summary>
        /// Returns the live list, which changes in place on each addition.
        /// </summary>
        public List<LogEntry> Entries { get { return LogList; } }

        public Control Control { set; get; }

        public event EventHandler ItemAdded;
        private readonly int MaxSize;

        /// <summary>
        /// Drops the oldest entries from the front, e.g. with MaxSize 100 and 101 entries index 0
        /// is removed. ItemAdded is raised with a null sender.
        /// </summary>
        private void AddEntryUnsafe(LogEntry entry)
        {
            LogList.Add(entry);
            int diff = LogList.Count - MaxSize;
            if (diff > 0)
                LogList.RemoveRange(0, diff);

            ItemAdded?.Invoke(null, EventArgs.Empty);
        }

        private void AddEntry(LogEntry entry)
        {
            Control ctrl = Control;
            if (ctrl == null)
            {
                AddEntryUnsafe(entry);
                return;
            }

            // Once the control is disposed, new entries are dropped and no event is raised.
            if (ctrl.Disposing || ctrl.IsDisposed)
                return;

            if (ctrl.InvokeRequired)
            {
                // BeginInvoke queues this same method on the UI thread and returns without
                // waiting. That second pass checks for disposal again before adding.
                ctrl.BeginInvoke(new Action<LogEntry>(AddEntry), entry);
                return;
            }

            AddEntryUnsafe(entry);
        }

        protected override void Write(Event e)
        {
            if (e.Level == Level.Debug)
                return;

            // Type holds the numeric ID of the level, not the level object.
            LogEntry le = new LogEntry(e.Level.ID, e.Timestamp, e.Message);
            AddEntry(le);
        }
    }
}

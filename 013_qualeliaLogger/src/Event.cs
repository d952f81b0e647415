using System;

namespace qualelia.Logging
{
    /// <summary>
    /// One Log call. The calling thread is taken at the call, since a buffered logger writes the
    /// line later on its flush thread.
    /// </summary>
    public sealed class Event
    {
        internal Event(Level level, DateTime timestamp, string message, int threadId, string threadName)
        {
            Level = level;
            Timestamp = timestamp;
            Message = message;
            ThreadId = threadId;
            ThreadName = threadName;
        }

        public Level Level { get; }

        /// <summary>Local time of the Log call.</summary>
        public DateTime Timestamp { get; }

        public string Message { get; }

        internal int ThreadId { get; }

        internal string ThreadName { get; }
    }
}

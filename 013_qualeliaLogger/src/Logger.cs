using System;
using System.Threading;
using qualelia.Logging.Loggers;

namespace qualelia.Logging
{
    /// <summary>
    /// Base of all log sinks: passes each Log call made while open and at or above Level on to
    /// Write. Logging never throws into the caller.
    /// </summary>
    public abstract class Logger
    {
        protected Logger()
        {
        }

        /// <summary>Threshold; the default Debug lets everything pass.</summary>
        public Level Level { get; set; } = Level.Debug;

        public bool IsOpen { get; private set; }

        public virtual void Open()
        {
            IsOpen = true;
        }

        public virtual void Close()
        {
            IsOpen = false;
        }

        public void Log(Level level, string message)
        {
            try
            {
                if (!IsOpen || level.ID < Level.ID)
                    return;
                Thread thread = Thread.CurrentThread;
                Write(new Event(level, DateTime.Now, message ?? "", thread.ManagedThreadId, thread.Name));
            }
            catch (Exception)
            {
            }
        }

        public void Log(Exception ex)
        {
            Log(Level.Exception, ex.ToString());
        }

        protected abstract void Write(Event e);

        /// <summary>Returns a new file logger, not yet open.</summary>
        public static FileLogger CreateFileLogger(string filePath, string format)
        {
            return new FileLogger(filePath, format);
        }
    }
}

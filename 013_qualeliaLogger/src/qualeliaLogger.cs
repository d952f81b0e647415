using System;
using System.IO;
using System.Reflection;

namespace qualelia.Logging
{
    /// <summary>
    /// The global log: &lt;application base folder&gt;/Log/&lt;entry assembly name&gt;.txt. Every method is
    /// safe from any thread, never throws, and reopens the log when someone has closed it.
    /// </summary>
    public static class qualeliaLogger
    {
        private const string DefaultFormat = "{ts} [{ln}] [{ti}: {tn}] : {msg}";
        private static readonly object sync = new object();
        private static Logger logger;

        /// <summary>Never null; created and opened on first use.</summary>
        public static Logger Logger
        {
            get
            {
                lock (sync)
                {
                    if (logger == null)
                    {
                        // The application base, not Assembly.Location, so shadow copies don't move the file.
                        Assembly entry = Assembly.GetEntryAssembly();
                        string name = entry != null ? entry.GetName().Name : "qualeliaLogger";
                        var file = Logger.CreateFileLogger(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", name + ".txt"), DefaultFormat);
                        file.IsContextEnabled = true;
                        file.Open();
                        logger = file;
                    }
                    return logger;
                }
            }
        }

        public static void Log(Level level, string message)
        {
            try
            {
                Logger current = Logger;
                if (!current.IsOpen)
                    current.Open();
                current.Log(level, message);
            }
            catch (Exception)
            {
            }
        }

        public static void Log(Level level, string message, Exception ex)
        {
            Log(level, message + ": " + ex);
        }

        public static void Log(Level level, Exception ex)
        {
            Log(level, ex?.ToString());
        }

        public static void Log(Exception ex)
        {
            Log(Level.Exception, ex?.ToString());
        }

        public static void Log(Exception ex, string context)
        {
            Log(Level.Exception, context + ": " + ex);
        }

        public static void Log(string message)
        {
            Log(Level.Info, message);
        }

        /// <summary>Writes string.Format(format, args), or the format as is when formatting fails.</summary>
        public static void LogFormat(Level level, string format, params object[] args)
        {
            string message;
            try
            {
                message = string.Format(format, args);
            }
            catch (Exception)
            {
                message = format;
            }
            Log(level, message);
        }

        public static void DebugFormat(string format, params object[] args)
        {
            LogFormat(Level.Debug, format, args);
        }
    }
}

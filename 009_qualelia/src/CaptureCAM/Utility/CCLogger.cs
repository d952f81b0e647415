/*
 * Wraps one process-wide logger behind static members. Open reads a registry flag that forces
 * extra debug logging, builds the log file path from the executable or a given name plus an
 * optional sanitized layout suffix, then configures, opens and stores a buffered, daily-archived
 * file logger. Log, LogFormat and DebugFormat forward text only while that logger is set and open,
 * so nothing is written before Open. SetLogger swaps in another logger and refreshes
 * CurrentLogFile. The SafeExecute variants run delegates and send exceptions to the shared library
 * logger rather than CurrentLogger.
 */
using System;
using System.Linq;
using System.Text;
using qualelia.Logging;
using qualelia.Logging.Loggers;
using System.IO;
using System.Diagnostics;
using qualelia.Utility;
using System.Reflection;
using Microsoft.Win32;

namespace qualelia.CaptureCAM.Utility
{
    public class CCLogger
    {
        private static bool enableDebugLogging;
        /// <summary>
        /// Open resets this to false and then sets it from the registry. The property setter only
        /// touches enableDebugLogging, so callers can't clear a forced flag.
        /// </summary>
        private static bool forceDebugLogging;
        /// <summary>
        /// Gets or sets whether extra debug logging is enabled. 
        /// This will be true if the enableDebugLogging switch is turned on OR the forceDebugLogging switch is forced by key in registry:
        /// SOFTWARE\qualelia\garreNix-CAM\Player
        ///     EnableDebugLogging = 1
        /// 
        /// For performance reasons, I prefer to cache the value of the registry (even over application restart) since this will be queried alot
        /// </summary>
        public static bool LogExtraDebugInfo
        {
            get
            {
                // The getter ORs the two flags, so setting LogExtraDebugInfo to false still reads
                // true while the registry forces it.
                return forceDebugLogging || enableDebugLogging;
            }
            set
            {
                enableDebugLogging = value;
            }
        }

        public static string CurrentLogFile { get; private set; }

        public static Logger CurrentLogger { get; private set; }

        /// <summary>
        /// Passing the logger that is already set returns early and leaves CurrentLogFile as it is.
        /// Otherwise CurrentLogFile is cleared and refilled only for a FileLogger, so any other
        /// logger type, or null, leaves it null.
        /// </summary>
        public static void SetLogger(Logger newLogger)
        {
            if (CurrentLogger == newLogger)
            {
                return;
            }
            CurrentLogger = newLogger;
            CurrentLogFile = null;
            if (CurrentLogger is FileLogger)
            {
                CurrentLogFile = (CurrentLogger as FileLogger).FilePath;
            }
        }

        /// <summary>
        /// Does nothing while any logger is set, including one given to SetLogger. The registry
        /// flag and these arguments therefore take effect only when no logger is set.
        /// </summary>
        public static void Open(string logPath, string logFileName = null, string layoutFileName = null)
        {
            if (CurrentLogger != null)
                return;

            RegistryKey key = null;
            forceDebugLogging = false;
            try
            {
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\qualelia\garreNix-CAM\Player", false);
                if (key != null)
                {
                    // GetValue returns an object, and a missing value gives the default 0. A value
                    // that isn't a DWORD fails the int cast, and the empty catch leaves the flag
                    // false.
                    forceDebugLogging = ((int)key.GetValue("EnableDebugLogging", 0)) != 0;
                }
            }
            catch
            {
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }

            string fileName = logFileName;
            if (string.IsNullOrEmpty(fileName))
            {
                // Without a given name the executable path is used. For example,
                // C:\Apps\Player.exe becomes Player once the extension is stripped below.
                fileName = Process.GetCurrentProcess().MainModule.FileName;
            }

            fileName = Path.GetFileNameWithoutExtension(fileName);

            //now the logFile is where we're going to create that inside our directory and name       
            string folder = AppDataPath.GetAbsolutePath("Log\\", PathHelper.Application.Player);
            if (!String.IsNullOrEmpty(logPath))
            {
                folder = logPath;
            }

            string fileNameWithLayout;
            if (!string.IsNullOrEmpty(layoutFileName))
            {
                char[] invalidPathChars = Path.GetInvalidPathChars();
                char[] invalidFileChars = Path.GetInvalidFileNameChars();
                StringBuilder sb = new StringBuilder();
                // Keeps only characters valid in both paths and file names. For example, name
                // Player with layout "Main/Cam:1" gives Player_MainCam1.txt. A layout made only of
                // invalid characters still adds the underscore: Player_.txt.
                foreach (char c in layoutFileName)
                {
                    if (Array.IndexOf(invalidPathChars, c) == -1 && Array.IndexOf(invalidFileChars, c) == -1)     // its okay as c is not an invalid chars
                    {
                        sb.Append(c);
                    }                    
                }
                // If building the path with the suffix throws, the plain name without a layout
                // part is used instead.
                try
                {
                    CurrentLogFile = Path.Combine(folder, fileName + "_" + sb.ToString() + ".txt");
                    fileNameWithLayout = fileName + "_" + sb.ToString();
                }
                catch (Exception)
                {
                    CurrentLogFile = Path.Combine(folder, fileName + ".txt");
                    fileNameWithLayout = fileName;
                }
            }
            else
            {
                CurrentLogFile = Path.Combine(folder, fileName + ".txt");
                fileNameWithLayout = fileName;
            }

            // Runs before the new logger is created, so it deals with whatever file already sits
            // at CurrentLogFile.
            FileBackup.Backup(CurrentLogFile, folder, fileNameWithLayout, 10);

            FileLogger newLogger = Logger.CreateFileLogger(CurrentLogFile, "{ts} [{ln}] [{ti}: {tn}] : {msg}");            
            newLogger.IsBufferingEnabled = true; // for performance, log to buffer first
            newLogger.IsContextEnabled = true;
            newLogger.MakeDailyArchive = true; //new file per day 
            newLogger.MaximumArchiveFiles = 10; //only 10 files kept
            newLogger.AutoFlushInterval = 1000; //flush to file each second

            // header to enable using the log-window's 'capture' mode
            bool bIs64bit = (IntPtr.Size == 8);
            // IntPtr.Size is 8 only in a 64-bit process, so the header reports the bitness the
            // process runs in, not the bitness of the OS.
            newLogger.DailyString = "garreNix player v" + AppInfo.GetVersionString() + (bIs64bit ? " (64-bit)" : " (32-bit)") + "\r\n";
            newLogger.Level = Level.Debug;

            // Applies a registry size limit only when the loaded logger assembly is new enough
            // (see Logging.SetMaximumFileSize). That method swallows its own errors.
            newLogger.SetMaximumFileSize("garreNix-CAM");

            // Assigned directly rather than through SetLogger because CurrentLogFile is already
            // set. The logger is opened before the version line is written because Log and Close
            // check IsOpen.
            CurrentLogger = newLogger;
            CurrentLogger.Open();

            CurrentLogger.Log(Level.Debug, "garreNix player v" + AppInfo.GetVersionString() + (bIs64bit ? " (64-bit)" : " (32-bit)")); // to enable check for build
        }

        public static string GetErrorMethodName()
        {
            try
            {
                // Frame 1 is the caller of this method, so the prefix names the calling method,
                // such as "Error in Ns.Type.Method: ". If the frame or its declaring type can't be
                // resolved, the exception is logged and an empty prefix is returned.
                MethodBase mb = new StackFrame(1).GetMethod();
                return "Error in " + mb.DeclaringType.FullName + "." + mb.Name + ": ";
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(Level.Exception, ex);
            }
            return string.Empty;
        }

        public static void Close()
        {
            if (CurrentLogger == null)
                return;
            // Only an open logger is closed and cleared. A logger that is set but not open stays
            // in CurrentLogger, and it still makes Open return early.
            if (!CurrentLogger.IsOpen)
                return;
            CurrentLogger.Close();
            CurrentLogger = null;
        }

        public static void Log(Level level, string msg)
        {
            // Messages are dropped silently when no logger is set or it isn't open.
            if (CurrentLogger == null)
                return;
            if (!CurrentLogger.IsOpen)
                return;

            CurrentLogger.Log(level, msg);
        }

        public static void LogFormat(Level level, string msg, params object[] args)
        {
            // Formatting happens before the open check, so a bad format string throws
            // FormatException even when nothing would be logged.
            string s = string.Format(msg, args);
            Log(level, s);
        }

        /// <summary>
        /// The one-argument overload skips string.Format, so braces in msg need no escaping.
        /// </summary>
        public static void DebugFormat(string msg)
        {
            string s = msg;
            Log(Level.Debug, s);
        }
        public static void DebugFormat(string msg, params object[] args)
        {
            string s = string.Format(msg, args);
            Log(Level.Debug, s);
        }

        /// <summary>
        /// Exceptions never escape. The flags are tested with HasFlag, so they can be combined.
        /// </summary>
        public static void SafeExecute(Action action, CCLoggerFlag option = CCLoggerFlag.None, string messagePrefix = null)
        {
            try
            {
                if (action == null)
                {
                    return;
                }

                action();
            }
            catch (Exception ex)
            {
                // With IgnoreDisposedException, an ObjectDisposedException is dropped without
                // logging, before any message is built.
                if (option.HasFlag(CCLoggerFlag.IgnoreDisposedException))
                {
                    if (ex is ObjectDisposedException)
                    {
                        return;
                    }
                }

                string message;
                // MessageOnly logs just ex.Message. Otherwise ToString adds the type, inner
                // exceptions and stack trace.
                if (option.HasFlag(CCLoggerFlag.MessageOnly))
                {
                    message = ex.Message;
                }
                else
                {
                    message = ex.ToString();
                }

                if (!string.IsNullOrEmpty(messagePrefix))
                {
                    message = messagePrefix + message;
                }
                qualeliaLogger.Log(Level.Exception, message);
            }
        }

        /// <summary>
        /// A null func and a thrown exception both yield default(T), so callers can't tell a
        /// failure from a genuine default result.
        /// </summary>
        public static T SafeExecute<T>(Func<T> func)
        {
            if (func == null)
            {
                return default(T);
            }

            try
            {
                return func();
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex);
            }
            return default(T);
        }

        /// <summary>
        /// Every exception is discarded without any logging.
        /// </summary>
        public static void SafeSilentExecute(Action action)
        {
            try
            {
                if (action == null)
                {
                    return;
                }

                action();
            }
            catch
            {

            }
        }

        /// <summary>
        /// A return inside try still runs finally, so finallyAction runs even when action is null
        /// or throws.
        /// </summary>
        public static void SafeExecuteFinally(Action action, Action finallyAction)
        {
            try
            {
                if (action == null)
                {
                    return;
                }

                action();
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex);
            }
            finally
            {
                // Routed through SafeExecute, so an exception from finallyAction is logged rather
                // than thrown, and a null finallyAction is skipped.
                SafeExecute(finallyAction);
            }
        }
    }
}

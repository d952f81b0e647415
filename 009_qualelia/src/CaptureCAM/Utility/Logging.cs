/*
 * Exception and logger helpers. HandleSilent builds one report from the exception type, a caller
 * message passed through FormatMessage, the message chain from GetExceptionString and the stack
 * trace, and writes it to the shared library logger. FormatMessage falls back to the raw text when
 * formatting fails, and DumpArgs describes the arguments for that case. SetMaximumFileSize checks
 * the version of the loaded logger assembly before SetMaximumFileSizeSafe reads a kilobyte limit
 * from a per-application registry key. HandleSilent, FormatMessage, DumpArgs and
 * SetMaximumFileSize each catch their own failures.
 */
using qualelia.Logging;
using qualelia.Logging.Loggers;
using qualelia.Utility;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace qualelia.CaptureCAM.Utility
{
    public static class Logging
    {
        #region Extensions

        /// <summary>
        /// Extension method which logs Exception.ToString() and given message format as exception
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="messageFormat"></param>
        /// <param name="args"></param>
        public static void HandleSilent(this Exception ex, string messageFormat = "Unknown exception", params object[] args)
        {
            try
            {
                // Produces text such as "Exception occurred: IOException in Saving x" followed by
                // message and stack lines. A null ex throws here, which sends control to the
                // catch.
                string message = string.Format("Exception occurred: {0} in {1}", ex.GetType().Name, FormatMessage(messageFormat, args)) +
                "\r\nMessage: " + GetExceptionString(ex) +
                "\r\nStack Trace: " + ex.StackTrace;

                qualeliaLogger.Log(Level.Exception, message);
            }
            catch (Exception exx)
            {
                // The fallback logs the secondary failure and the original exception as two
                // separate entries.
                qualeliaLogger.DebugFormat("Unable to handle silent exception: {0}", exx);
                qualeliaLogger.Log(ex);
            }
        }

        /// <summary>
        /// Attemps to formats a message with arguments. If formatting fails returns string without formatting.
        /// If no args are given, returns message
        /// </summary>
        /// <param name="messageFormat"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string FormatMessage(string messageFormat, params object[] args)
        {
            // A null or empty format, or no args, returns the text unchanged, so literal braces
            // survive when there is nothing to substitute.
            if (string.IsNullOrEmpty(messageFormat) || args == null || !args.Any())
            {
                return messageFormat;
            }

            try
            {
                // try to format the string, return if success
                return string.Format(messageFormat, args);
            }
            catch (Exception)
            {
                // This branch is reached, for example, by "{1}" with only one argument. The format
                // and each argument are logged at debug level, and the raw format is returned
                // below.
                qualeliaLogger.DebugFormat("Unable to format <<{0}>> with these arguments;\r\n{1}", messageFormat, DumpArgs(args));
            }

            // on failure return the unformatted string
            return messageFormat;
        }

        /// <summary>
        /// Recursive fetching of exception message and inner exceptions
        /// Note; if there is a cyclic chain, you are fucked
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string GetExceptionString(this Exception ex)
        {
            // Walks InnerException depth first, using only Message at each level: outer "A" with
            // inner "B" gives "A\r\nB". A null exception yields the empty string, which also ends
            // the recursion.
            if (ex == null)
            {
                return string.Empty;
            }

            string message = ex.Message;
            if (ex.InnerException != null)
            {
                message = string.Format("{0}\r\n{1}", message, GetExceptionString(ex.InnerException));
            }

            return message;
        }

        /// <summary>
        /// Recursive method which gets all exception messages from the inner exceptions of an aggregrate exception
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string GetTaskExceptionString(this AggregateException ex)
        {
            // After the header line, each inner exception adds its own full chain. An empty
            // InnerExceptions collection returns just the header.
            if (ex == null || ex.InnerExceptions == null)
            {
                return string.Empty;
            }

            string message = "Task inner exceptions;";
            foreach (Exception innerEx in ex.InnerExceptions)
            {
                message = string.Format("{0}\r\n{1}", message, GetExceptionString(innerEx));
            }

            return message;
        }
        #endregion

        /// <summary>
        /// Sets the maximum file size the qualeliaLogger can reach. Note, qualeliaLogger had to be version >= 2.10
        /// </summary>
        /// <param name="fileLogger"></param>
        /// <param name="qualeliaApplicationName"></param>
        public static void SetMaximumFileSize(this FileLogger fileLogger, string qualeliaApplicationName)
        {
            try
            {
                // The packing is Major from bit 16, Minor in bits 8 to 15 and Revision in bits 0
                // to 7. Version 2.10 with revision 0 equals this threshold and passes, while 2.9
                // gives 0x00020900 and does not.
                const uint minLoggerVersionUseMaxFile = 0x00020A00;

                bool useMaxFileSize = false;
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                foreach (Assembly assembly in assemblies)
                {
                    AssemblyName assemblyName = assembly.GetName();
                    // The first loaded assembly whose simple name matches, ignoring case, decides
                    // the outcome. If no such assembly is loaded, no limit is applied.
                    if (assemblyName != null && string.Equals(assemblyName.Name, "qualeliaLogger", StringComparison.OrdinalIgnoreCase))
                    {
                        Version assemblyVersion = assemblyName.Version;
                        uint combinedVersion = ((uint)assemblyVersion.Major) << 16 |
                                               ((uint)assemblyVersion.Minor) << 8 |
                                               ((uint)assemblyVersion.Revision);

                        if (combinedVersion >= minLoggerVersionUseMaxFile)
                        {
                            useMaxFileSize = true;
                        }
                        break;
                    }
                }

                if (useMaxFileSize)
                {
                    SetMaximumFileSizeSafe(fileLogger, qualeliaApplicationName);
                }
            }
            catch (Exception)
            {
            }
        }

        private static void SetMaximumFileSizeSafe(FileLogger fileLogger, string qualeliaApplicationName)
        {
            // Opens the application-named subkey under HKLM read-only and disposes it when done. A
            // missing key leaves the logger's size settings untouched.
            using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                string.Concat(@"Software\qualelia\", qualeliaApplicationName), false))
            {
                if (key == null)
                {
                    return;
                }

                // Default 0 covers a missing value. ToString followed by TryParse accepts both a
                // DWORD and a numeric string.
                object objMaxLogFileSize = key.GetValue("MaxLogFileSize", 0);
                int maxFileSize;
                if (objMaxLogFileSize != null && int.TryParse(objMaxLogFileSize.ToString(), out maxFileSize) && maxFileSize > 0)     // 0 or lower is unlimited
                {
                    fileLogger.UseMaximumFileSize = true;
                    // The value is in kilobytes, so 2048 becomes 2,097,152 bytes. The
                    // multiplication is unchecked, and a product that isn't positive falls back to
                    // int.MaxValue.
                    int size = maxFileSize * 1024;      // to bytes
                    fileLogger.MaximumFileSize = size > 0 ? size : int.MaxValue;        // overflow
                }
            }
        }

        private static string DumpArgs(object[] args)
        {
            try
            {
                if (args == null || args.Length == 0)
                {
                    return "No arguments passed";
                }

                // Writes a count line, then one entry per argument with its value and runtime
                // type. Null entries are marked rather than calling GetType. An argument's
                // ToString can throw; that is caught and reported in the returned text.
                StringBuilder tmpBuilder = new StringBuilder("Amount of arguments: " + args.Length + "\r\n");
                for (int i = 0; i < args.Length; ++i)
                {
                    object obj = args[i];
                    if (obj == null)
                    {
                        tmpBuilder.AppendFormat("\tIndex {0} -> NULL REFERENCED INSTANCE", i);
                        continue;
                    }
                    tmpBuilder.AppendFormat("\tIndex {0} -> value = <<{1}>>, type = {2}", i, obj, obj.GetType());
                }

                return tmpBuilder.ToString();
            }
            catch (Exception ex)
            {
                return "Could not dump arguments: " + ex.Message;
            }
        }
    }
}

/*
 * Collects log entries in memory and sends them in batches through CCUserManagementClient on a
 * background task. AddLog appends under loglock. FlushAsync uses an atomic flag so that only one
 * flush runs at a time, moves the pending entries into a private batch, and starts DoFlush.
 * DoFlush puts a header naming the machine and its domain status at the front of the batch and
 * sends it. The FlushFinished continuation then clears the flag, so the next FlushAsync call can
 * start another flush.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public class CCUserManagementLogging
    {
        private const int iFNotFlushing = 0;

        private const int iFFlushing = 1;

        /// <summary>
        /// Holds iFNotFlushing or iFFlushing and is changed only through Interlocked.Exchange, so
        /// concurrent FlushAsync callers see a consistent value.
        /// </summary>
        private int iFlushState;

        private readonly string server;

        private readonly List<CCUserManagementLog> _logs = new List<CCUserManagementLog>();

        private readonly object loglock = new object();

        public CCUserManagementLogging(Assembly assCalling, string servername)
        {
            server = servername;
            InitLogging(assCalling);
        }

        /// <summary>
        /// The header string becomes the first pending entry.
        /// </summary>
        public CCUserManagementLogging(string header, string servername)
        {
            server = servername;
            _logs.Add(new CCUserManagementLog(header));
        }

        private void InitLogging(Assembly assCalling)
        {
            if (assCalling != null)
            {
                try
                {
                    _logs.Add(new CCUserManagementLog($"Called by assembly: {assCalling.FullName}"));
                }
                catch (Exception e)
                {
                    Utility.Logging.HandleSilent(e, "CCUserManagementLogging InitLogging");
                }
            }
        }

        public void AddLog(string msg)
        {
            var log = new CCUserManagementLog(DateTime.Now, msg);
            lock (loglock)
            {
                _logs.Add(log);
            }
        }

        public bool FlushAsync()
        {
            // Exchange sets the flag to flushing and returns the previous value, so if a flush is
            // already running the call returns false and starts nothing.
            if (Interlocked.Exchange(ref iFlushState, iFFlushing) == iFNotFlushing)
            {
                List<CCUserManagementLog> list = null;
                lock (loglock)
                {
                    if (_logs.Count > 0)
                    {
                        // Entries are copied and cleared together under the lock, so entries added
                        // while the batch is being sent go into the next batch.
                        list = new List<CCUserManagementLog>(_logs);
                        _logs.Clear();
                    }
                }

                // When nothing was pending, list stays null and DoFlush returns at once, but the
                // continuation still runs and resets the flag.
                Task.Factory.StartNew(DoFlush, list)
                    .ContinueWith(FlushFinished);

                return true;
            }
            return false;
        }

        private void DoFlush(object state)
        {
            var logs = state as List<CCUserManagementLog>;
            if (logs == null)
            {
                return;
            }

            try
            {
                using (var client = new CCUserManagementClient(server))
                {
                    string joinedInDomain = string.Empty;
                    var sb = new StringBuilder($"Login attempt was made on machine <<{Environment.MachineName}>>");

                    bool IsJoined = false;
                    // If the join info cannot be read, the header ends after the machine name with
                    // no domain text.
                    if (ADGetInfo.GetJoinInfo(out IsJoined, out joinedInDomain))
                    {
                        if (IsJoined)
                        {
                            sb.Append($", joined in domain <<{joinedInDomain}>>.");
                        }
                        else
                        {
                            sb.Append(", not joined in a domain.");
                        }
                    }

                    logs.Insert(0, new CCUserManagementLog(sb.ToString()));

                    client.SendLoginLogging(logs);
                }
            }
            catch (Exception e)
            {
                // Send errors are handled silently, and this batch's entries are not put back into
                // _logs.
                Utility.Logging.HandleSilent(e, "CCUserManagementLogging.DoFlush");
            }
        }

        private void FlushFinished(Task t)
        {
            Interlocked.Exchange(ref iFlushState, iFNotFlushing);
        }
    }
}

/*
 * A serializable log entry that pairs a message with a timestamp; the parameterless and
 * message-only constructors chain to the two-argument one, supplying an empty message and the
 * current local time.
 */
using System;
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM
{
    [DataContract]
    public class CCUserManagementLog
    {
        [DataMember]
        public DateTime TimeStamp { get; set; }

        [DataMember]
        public string Message { get; set; }

        public CCUserManagementLog() : this(string.Empty)
        {
        }

        public CCUserManagementLog(string msg) : this(DateTime.Now, msg)
        {
        }

        public CCUserManagementLog(DateTime ts, string msg)
        {
            TimeStamp = ts;
            Message = msg;
        }
    }
}

using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Security;

namespace renviMex
{
    /// <summary>
    /// SNMP notification arguments container.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
    internal class QualeliaSnmpNotificationSendArgs
    {
        /// <summary>
        /// The request ID links this send attempt to the RequestId in the finished-event arguments.
        /// </summary>
        public int RequestId { get; set; }
        public IPEndPoint EndPoint { get; set; }
        public OctetString CommunityString {get;set;}

        public ObjectIdentifier Oid { get; set; }
        public uint UpTime { get; set; }
        /// <summary>
        /// The variable bindings sent with the notification.
        /// </summary>
        public System.Collections.Generic.List<Variable> Vars { get; set; }
        /// <summary>
        /// The privacy provider used to send this notification.
        /// </summary>
        public IPrivacyProvider PrivacyProvider { get; set;  }
    }

    /// <summary>
    /// Container class for internal identification of asynchronously sent notification attempts, because
    /// RequestId is not set when just creating a new object.
    /// </summary>
    public class QualeliaSnmpRequestIdContainer
    {
        /// <summary>
        /// The notification's requestId
        /// </summary>
        public int RequestId { get; set; }
    }

    /// <summary>
    /// SNMP notification sending status event arguments.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
    public class QualeliaSnmpNotificationSendFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// The notification's requestId
        /// </summary>
        public int RequestId { get; set; }
        /// <summary>
        /// The notification's OID.
        /// </summary>
        public QualeliaSnmpOid Oid { get; set; }

        /// <summary>
        /// The notification's payload string value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// <b>True</b> if the notification was sent successfuly, <b>false</b> if there was an error
        /// when the notification was being send. The exact error cause is specified in <see cref="Exception"/>
        /// property.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// The exception that indicates what went wrong when the notification was being send. 
        /// <b>null</b> if no error occured.
        /// </summary>
        public Exception Exception { get; set; }
    }
}

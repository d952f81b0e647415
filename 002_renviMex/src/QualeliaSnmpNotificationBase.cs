using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace renviMex
{
    /// <summary>
    /// Base class for v1/v2/v3 SNMP notifications.
    /// </summary>
    public abstract class QualeliaSnmpNotificationBase
    {
        /// <summary>
        /// Milliseconds; each instance starts with this value, because ResetConfig leaves
        /// TimeoutValue untouched.
        /// </summary>
        protected static readonly int DefaultTimeoutValue = 2000;
        protected QualeliaSnmp Lib;
        protected IPAddress LocalIp;

        /// <summary>
        /// Timeout for SendAsync operations. If no response arrives during this time, the request fails.
        /// </summary>
        public int TimeoutValue { get; protected set; }

        /// <summary>
        /// Protocol version of the notifications.
        /// </summary>
        public VersionCode ProtocolVersion { get; protected set; }

        /// <summary>
        /// Default destination IP address and port of the notifications.
        /// </summary>
        public IPEndPoint DestinationEndpoint { get; protected set; }

        /// <summary>
        /// Community string for SNMPv1/v2 notifications.
        /// </summary>
        public string CommunityString { get; protected set; }

        /// <summary>
        /// User for SNMPv3 notifications.
        /// </summary>
        public QualeliaSnmpUserAccount User { get; protected set; }

        /// <summary>
        /// Privacy provider for SNMPv3 notifications.
        /// </summary>
        public IPrivacyProvider PrivacyProvider { get; protected set; }

        /// <summary>
        /// Protection against too many SNMP notifications within a short time (requests during a ban are silently discarded; see overload of <see cref="SendAsync(QualeliaSnmpOid,string,System.Net.IPEndPoint,QualeliaSnmpRequestIdContainer)"/> for details).
        /// </summary>
        public static QualeliaSnmpDosProtection DosProtection { get; } = new QualeliaSnmpDosProtection(100, TimeSpan.FromMilliseconds(200), TimeSpan.FromSeconds(10));

        /// <summary>
        /// Occurs when a SendAsync operation finished.
        /// </summary>
        public event EventHandler<QualeliaSnmpNotificationSendFinishedEventArgs> SendFinished;

        protected QualeliaSnmpNotificationBase(QualeliaSnmp lib)
        {
            // Checked first: every later step and the objects built from this library depend on
            // it.
            Lib = lib ?? throw new ArgumentNullException(nameof(lib));

            // Sets V1, no destination, an empty community and a blank user, so a send before any
            // Config call has no endpoint.
            ResetConfig();
            TimeoutValue = DefaultTimeoutValue;
        }

        /// <summary>
        /// Try to find the first local IP address which has the same address family as <see cref="DestinationEndpoint"/>'s.
        /// </summary>
        private void AutodetectLocalIp()
        {
            // Set before any check, so LocalIp is IPAddress.Any whenever this method throws.
            LocalIp = IPAddress.Any;

            var family = DestinationEndpoint.AddressFamily;
            // Only IPv4 and IPv6 can be matched against local addresses; a null
            // DestinationEndpoint throws NullReferenceException here before this check.
            if (family != AddressFamily.InterNetwork && family != AddressFamily.InterNetworkV6)
            {
                throw new Exception(
                    "Explicit local IP Address was not supplied, and auto-detection failed (Unknown address family)." +
                    " 'LocalIp' was set to 'IPAddress.Any'.");
            }

            // Takes the first host address of the same family; the order is whatever DNS returns,
            // not the interface that routes to the destination.
            foreach (var ip in Dns.GetHostAddresses(Dns.GetHostName()).Where(ip => ip.AddressFamily == family))
            {
                LocalIp = ip;
                return;
            }

            // Reached when the host has no address of that family.
            throw new Exception("Explicit local IP Address was not supplied, and auto-detection failed (Unknown error)." +
                                " 'LocalIp' was set to 'IPAddress.Any'.");
        }

        /// <summary>
        /// Sets the Config to the default state. Note: Does not reset 'TimeoutValue'.
        /// </summary>
        private void ResetConfig()
        {
            ProtocolVersion = VersionCode.V1;
            DestinationEndpoint = null;
            CommunityString = "";
            User = new QualeliaSnmpUserAccount();
            PrivacyProvider = null;
        }

        /// <summary>
        /// Sets the SNMP version 1 protocol configuration.
        /// </summary>
        public virtual void ConfigV1(IPEndPoint destinationEndPoint, string communityString, IPEndPoint localEndPoint=null)
        {
            // Clears every protocol setting first, so nothing from an earlier V3 config (user,
            // privacy provider) carries over into V1.
            ResetConfig();
            ProtocolVersion = VersionCode.V1;
            DestinationEndpoint = destinationEndPoint;
            CommunityString = communityString;
            // An explicit localEndPoint gives LocalIp; without one it is auto-detected.
            if (localEndPoint == null)
                AutodetectLocalIp();
            else LocalIp = localEndPoint.Address;
        }

        /// <summary>
        /// Sets the SNMP version 2c protocol configuration.
        /// </summary>
        public virtual void ConfigV2(IPEndPoint destinationEndPoint, string communityString, IPEndPoint localEndPoint=null)
        {
            ResetConfig();
            ProtocolVersion = VersionCode.V2;
            DestinationEndpoint = destinationEndPoint;
            CommunityString = communityString;
            if (localEndPoint == null)
                AutodetectLocalIp();
            else LocalIp = localEndPoint.Address;
        }

        /// <summary>
        /// Sets the SNMP version 3 protocol configuration.
        /// </summary>
        public virtual void ConfigV3(IPEndPoint destinationEndPoint, QualeliaSnmpUserAccount user, IPEndPoint localEndPoint=null)
        {
            // ResetConfig runs first and then overwrites User, so a null user fails in
            // CreatePrivacyProvider after the old config is already gone.
            ResetConfig();
            ProtocolVersion = VersionCode.V3;
            DestinationEndpoint = destinationEndPoint;
            User = user;
            PrivacyProvider = User.CreatePrivacyProvider();
            if (localEndPoint == null)
                AutodetectLocalIp();
            else LocalIp = localEndPoint.Address;
        }

        /// <summary>
        /// This one calls StartSend() and waits until the task has finished or TimeoutValue milliseconds elapsed.
        /// Throws an exception in either case of error (passed from within StartSend, or TimeoutException).
        /// </summary>
        protected async Task StartSendAndWaitForTimeout(int requestId, ObjectIdentifier oid,
            List<Lextm.SharpSnmpLib.Variable> vars, System.Net.IPEndPoint endPoint)
        {
            // start value send
            var tcs = StartSend(requestId, oid, vars, endPoint);

            // wait either for the task already completes (which might include exceptions), otherwise throw a timeout exception
            var timeoutTask = new Task(WaitForTaskOrThrowTimeout, tcs);
            // The wait runs on a thread-pool thread, so the caller's thread is never blocked by
            // Task.Wait.
            timeoutTask.Start();
            await timeoutTask;
        }

        /// <summary>
        /// Implement here the actual sending.
        /// </summary>
        protected abstract Task StartSend(int requestId, ObjectIdentifier oid, List<Lextm.SharpSnmpLib.Variable> vars, IPEndPoint endPoint);

        /// <summary>
        /// Blocks for up to TimeoutValue ms; a StartSend fault comes out of Wait as an
        /// AggregateException, and a timeout comes out as TimeoutException.
        /// </summary>
        private void WaitForTaskOrThrowTimeout(object state)
        {
            var task = state as Task;
            if (!(state is Task)) throw new ArgumentNullException(nameof(state));
            // On timeout the send task keeps running; only the waiting stops, and its result is
            // then ignored.
            if (!task.Wait(TimeoutValue))
                throw new TimeoutException($"Timeout = {TimeoutValue} ms");
        }

        /// <summary>
        /// The complete proceeding of the notification (from formatting the value to converting to SharpSNMP to sending it to the target).
        /// </summary>
        private async Task<QualeliaSnmpNotificationSendFinishedEventArgs> SendAsyncLowLevel(QualeliaSnmpOid qualeliaOid,
            string value, IPEndPoint endPoint, QualeliaSnmpRequestIdContainer rc = null)
        {
            // RequestId stays 0 if the value conversion throws before an id is assigned.
            var args = new QualeliaSnmpNotificationSendFinishedEventArgs
            {
                RequestId = 0,
                Oid = qualeliaOid,
                Value = value
            };

            // the SharpSNMP variable the value gets converted to
            Lextm.SharpSnmpLib.Variable sharpSnmpVariable;
            // the collection the variable is put in
            List<Lextm.SharpSnmpLib.Variable> sharpSnmpVarCollection;
            // the request id
            int requestId;

            // Convert to SNMP value
            try
            {
                // Every notification value goes out as an OctetString, whatever type the OID has
                // in the MIB.
                sharpSnmpVariable = new Lextm.SharpSnmpLib.Variable(qualeliaOid.LextmOid, new OctetString(value));
            }
            catch (Exception e)
            {
                // This exception leaves the method, so SendFinished is not raised when conversion
                // fails.
                throw new FormatException("Cannot convert given value to SNMP variable", e);
            }

            // create collection for values
            sharpSnmpVarCollection = new List<Lextm.SharpSnmpLib.Variable>(new[] { sharpSnmpVariable });

            // created RequestID
            requestId = Messenger.NextRequestId;
            // Published before sending, so a caller holding rc can link the id to the SendFinished
            // event even if the send fails.
            args.RequestId = requestId;
            if (rc != null)
                rc.RequestId = requestId;

            // start and wait for sending async task
            try
            {
                var task = StartSendAndWaitForTimeout(requestId, qualeliaOid.LextmOid, sharpSnmpVarCollection, endPoint);
                await task;

                // After the await returns normally the task has succeeded, so in practice this
                // branch only guards against a faulted task that did not throw.
                if (task.IsFaulted || task.Exception != null)
                {
                    args.Success = false;
                    args.Exception = task.Exception;
                }
                else
                    args.Success = true;
            }
            catch (AggregateException e) // exception from StartSend() OR from WaitForTaskOrThrowTimeout()
            {
                // Unwrapped when there is exactly one inner exception, so handlers see for example
                // TimeoutException directly; with several inner exceptions the aggregate is kept.
                args.Success = false;
                args.Exception = e;
                // try to adapt args.Exception to throw the original exception ("await" does that by default)
                if (e.InnerExceptions.Count == 1)
                    args.Exception = e.InnerExceptions[0];
            }
            catch (Exception e)  // exception from other methods
            {
                // A timeout thrown by the wait task reaches this branch, because await rethrows
                // the inner exception rather than the AggregateException.
                args.Success = false;
                args.Exception = e;
            }

            // trigger event
            // ReSharper disable once PossibleNullReferenceException
            SendFinished?.Invoke(this, args);

            // Failures are reported through args.Success and args.Exception, not thrown, except
            // for conversion errors.
            return args;
        }

        /// <summary>
        /// Sends value (call is asynchronious and returns immediately).
        /// Returns null when notifications are currently blocked by <see cref="DosProtection"/>.
        /// </summary>
        public Task<QualeliaSnmpNotificationSendFinishedEventArgs> SendAsync(QualeliaSnmpOid oid, string value, IPEndPoint endPoint, QualeliaSnmpRequestIdContainer rc=null)
        {
            // Counts the attempt before the ban check, so calls made during a ban still count
            // toward the flood limit (static: shared by all instances).
            DosProtection.CountAction(); // start ban if too many actions within defined time
            // Callers must handle a null Task here; awaiting it throws NullReferenceException.
            if (DosProtection.IsBanned)
                return null;
            return SendAsyncLowLevel(oid, value, endPoint, rc);
        }

        /// <summary>
        /// Send notification to endpoint which was specified with <see cref="ConfigV1"/>, <see cref="ConfigV2"/> or <see cref="ConfigV3"/> (call is asynchronious and returns immediately). 
        /// </summary>
        /// <param name="oid">OID of the notification variable.</param>
        /// <param name="value">Value of the notification variable.</param>
        /// <param name="rc">This optional parameter returns the internal and globally unique request ID of this SNMP trap. The request ID can be used in SNMPv3, but it gets overwritten by the OS.</param>
        public Task<QualeliaSnmpNotificationSendFinishedEventArgs> SendAsync(QualeliaSnmpOid oid, string value, QualeliaSnmpRequestIdContainer rc = null)
        {
            // If no Config method has run, DestinationEndpoint is null.
            return SendAsync(oid, value, DestinationEndpoint, rc);
        }
    }
}

/*
 * Sends SNMP Inform requests through the SharpSnmpLib Messenger on top of
 * QualeliaSnmpNotificationBase. Version 1 is rejected both in ConfigV1 and in StartSend. Version 2
 * sends directly with the configured community string, while version 3 runs a background task that
 * first gets a discovery report from the destination and then sends with the user name and privacy
 * provider.
 */
namespace renviMex
{
	using Lextm.SharpSnmpLib;
	using Lextm.SharpSnmpLib.Messaging;
	using Lextm.SharpSnmpLib.Security;
	using System;
	using System.Collections.Generic;
	using System.Net;
	using System.Threading.Tasks;

	public class QualeliaSnmpInform : QualeliaSnmpNotificationBase
	{
		public QualeliaSnmpInform(QualeliaSnmp lib) : base(lib) { }

		public override void ConfigV1(IPEndPoint destinationEndPoint, string communityString, IPEndPoint localEndPoint = null)
		{
			throw new NotSupportedException("VersionCode.V1 is not supported for Inform request");
		}

		protected override Task StartSend(int requestId, ObjectIdentifier oid, List<Variable> vars, IPEndPoint endPoint)
		{
			Task task;
			switch (ProtocolVersion)
			{
				case VersionCode.V1:
					throw new NotSupportedException("VersionCode.V1 is not supported for Inform request");
				case VersionCode.V2:
					task = Messenger.SendInformAsync(requestId, Lextm.SharpSnmpLib.VersionCode.V2,
							endPoint, new OctetString(CommunityString),
							new OctetString(string.Empty), oid, Lib.ValueMib2SystemUpTime, vars, null, null);
					break;
				case VersionCode.V3:
					var args = new QualeliaSnmpNotificationSendArgs
					{
						RequestId = requestId,
						CommunityString = new OctetString(User.Username),
						EndPoint = endPoint,
						Oid = oid,
						Vars = vars,
						UpTime = Lib.ValueMib2SystemUpTime,
						PrivacyProvider = PrivacyProvider,
					};
					// Task's state overload passes a single object, hence the packed arguments;
					// the started task is returned so the caller can wait on or observe it.
					task = new Task(DiscoverAndSendV3InformSync, args);
					task.Start();

					break;
				default:
					throw new NotSupportedException();
			}
			return task;
		}

		private static void DiscoverAndSendV3InformSync(object state)
		{
			var args = state as QualeliaSnmpNotificationSendArgs;
			if (args == null) throw new ArgumentNullException();
			// The discovery report must arrive before sending because the V3 send takes it as its
			// last argument; both waits block this worker thread, and a failure in either faults
			// the returned task.
			var report = Messenger.GetNextDiscovery(SnmpType.InformRequestPdu).GetResponseAsync(args.EndPoint);
			report.Wait();

			Messenger.SendInformAsync(args.RequestId, Lextm.SharpSnmpLib.VersionCode.V3,
				args.EndPoint, args.CommunityString,
				new OctetString(string.Empty), args.Oid, args.UpTime, args.Vars, args.PrivacyProvider, report.Result)
				.Wait();
		}

	}
}

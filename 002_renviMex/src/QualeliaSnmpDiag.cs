/*
 * Tracks which remote hosts send SNMP messages to this process, counting messages per address and
 * recording the protocol versions seen and the time of the latest one. QualeliaSnmpDiag keeps one
 * QualeliaSnmpDiagClientInternal per sender address in a dictionary guarded by _diagLock.
 * OnMessageReceived creates or updates that entry, and GetClients hands out copies as serializable
 * QualeliaSnmpDiagClient objects. A one-minute timer drops entries that have been silent for
 * longer than ClientInactivityTime minutes. The timer starts in the constructor, so pruning runs
 * until Dispose is called.
 */
namespace renviMex
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net;
	using System.Timers;
	using Samples.Pipeline;

	//----------------------------------------------------------------------------
	using Timer = System.Timers.Timer;         // Disambiguation: System.Timers or System.Threading
	using TimerEvent = System.Timers.ElapsedEventArgs;
	using ElapsedEventHandler = System.Timers.ElapsedEventHandler;
	using System.Net.NetworkInformation;


	//----------------------------------------------------------------------------
	[Serializable]
	public class QualeliaSnmpDiagClient
	{
		/// <summary>
		/// Textual form of the client's address, produced by IPAddress.ToString in ToClient.
		/// </summary>
		public string Address;
		/// <summary>
		/// Bit flags combined over every message seen, so a client that used both V1 and V3 carries
		/// both flags.
		/// </summary>
		public QualeliaSnmpProtocolVersions Version;
		public uint MessageCount;
		public DateTime LastMessageReceived;
	} //class QualeliaSnmpDiagClient........................................................................
	//----------------------------------------------------------------------------
	class QualeliaSnmpDiag : IDisposable
	{
		//-- construction -------------------------------------------------------
		//-----------------------------------------------------------------------
		private readonly object _diagLock;
		/// <summary>
		/// Keyed by sender address only, so all messages from one host share an entry; read and
		/// written only inside _diagLock because the System.Timers handler runs on a thread-pool
		/// thread.
		/// </summary>
		private readonly Dictionary<IPAddress, QualeliaSnmpDiagClientInternal> _clients;
		private readonly Timer _diagTimer;
		/// <summary>
		/// Threshold read by DiagTimer_Elapsed; with the one-minute tick an entry can outlive this
		/// value by up to about one more minute.
		/// </summary>
		private int _inactivityTime = 60; //minutes
		public QualeliaSnmpDiag()
		{
			_diagLock = new object();
			_clients = new Dictionary<IPAddress, QualeliaSnmpDiagClientInternal>();

			// 60000 ms is one minute, and the timer repeats because AutoReset keeps its default of
			// true.
			_diagTimer = new Timer(60000);    //Intervall = 1 minute
			_diagTimer.Elapsed += DiagTimer_Elapsed;
			_diagTimer.Start();
		}

		//-- public methods -----------------------------------------------------          
		//-----------------------------------------------------------------------
		public List<QualeliaSnmpDiagClient> GetClients()
		{
			lock (_diagLock)
			{
				var list = new List<QualeliaSnmpDiagClient>(_clients.Count);
				// ToClient builds new objects, so the caller can keep or change the list without
				// touching the tracked state or holding the lock.
				list.AddRange(_clients.Values.Select(clientInternal => clientInternal.ToClient()));
				return list;
			}
		}

		//-----------------------------------------------------------------------
		public void Clear()
		{
			lock (_diagLock)
			{
				_clients.Clear();
			}
		}

		//-----------------------------------------------------------------------
		public void Dispose()
		{
			// Unsubscribing first stops further pruning; the tracked clients stay in the
			// dictionary.
			_diagTimer.Elapsed -= DiagTimer_Elapsed;
			_diagTimer.Dispose();
		}

		//-- internal methods ---------------------------------------------------
		//-----------------------------------------------------------------------
		internal void OnMessageReceived(MessageReceivedEventArgs e)
		{
			lock (_diagLock)
			{
				QualeliaSnmpDiagClientInternal clientInternal;
				// A first message from an address creates the entry, whose constructor already
				// stamps the time; the call below then counts it, so the count starts at 1.
				if (!_clients.TryGetValue(e.Sender.Address, out clientInternal))
				{
					clientInternal = new QualeliaSnmpDiagClientInternal(e.Sender.Address);
					_clients.Add(clientInternal.Address, clientInternal);
				}
				clientInternal.OnMessageReceived(e.Message.Version);
			}
		}

		//-- public properties --------------------------------------------------          
		//-----------------------------------------------------------------------
		public int ClientInactivityTime
		{
			get { return _inactivityTime; }
			// Clamped to at least one minute, so setting 0 or -5 stores 1.
			set { _inactivityTime = Math.Max(1, value); }
		}


		///////////////////////////////////////////////////////////////////////////
		//-- handler ------------------------------------------------------------

		//-----------------------------------------------------------------------
		private void DiagTimer_Elapsed(object sender, TimerEvent e)
		{
			// Captured once so every client in a pass is compared against the same instant.
			DateTime now = DateTime.UtcNow;
			lock (_diagLock)
			{
				// Removal waits for a second loop because a Dictionary cannot be modified while
				// its Values are enumerated; the list is allocated only when something expires.
				List<IPAddress> removeList = null;
				foreach (var clientInternal in _clients.Values)
				{
					// With the default 60, a client last heard 61 minutes ago gives 61 > 60 and is
					// removed, while one heard exactly 60 minutes ago stays until a later tick;
					// Math.Abs also expires a timestamp lying far in the future.
					if (Math.Abs((now - clientInternal.LastMessageReceived).TotalMinutes) > ClientInactivityTime)
					{
						if (removeList == null) removeList = new List<IPAddress>();
						removeList.Add(clientInternal.Address);
					}
				}
				if (removeList != null)
				{
					foreach (var clientToRemove in removeList)
					{
						_clients.Remove(clientToRemove);
					}
				}
			}
		}
		//-----------------------------------------------------------------------


	}//class QualeliaSnmpDiag........................................................................
	//----------------------------------------------------------------------------
	class QualeliaSnmpDiagClientInternal
	{
		public IPAddress Address;
		public QualeliaSnmpProtocolVersions Version;
		public uint MessageCount;
		public DateTime LastMessageReceived;

		public QualeliaSnmpDiagClientInternal(IPAddress address)
		{
			Address = address;
			// Set at creation so a new entry counts as active even before its first
			// OnMessageReceived call.
			LastMessageReceived = DateTime.UtcNow;
		}

		public void OnMessageReceived(Lextm.SharpSnmpLib.VersionCode ver)
		{
			LastMessageReceived = DateTime.UtcNow;
			MessageCount++;
			// Version codes not listed leave the flags unchanged, but the message is still
			// counted.
			switch (ver)
			{
				case Lextm.SharpSnmpLib.VersionCode.V1:
					Version |= QualeliaSnmpProtocolVersions.V1;
					break;
				case Lextm.SharpSnmpLib.VersionCode.V2:
				// Both V2 codes are reported as the single V2c flag.
				case Lextm.SharpSnmpLib.VersionCode.V2Classic:
					Version |= QualeliaSnmpProtocolVersions.V2c;
					break;
				case Lextm.SharpSnmpLib.VersionCode.V3:
					Version |= QualeliaSnmpProtocolVersions.V3;
					break;
			}
		}

		//---------------------------------------------------------------------
		public QualeliaSnmpDiagClient ToClient()
		{
			return new QualeliaSnmpDiagClient {Address = Address.ToString(), Version = Version, MessageCount = MessageCount, LastMessageReceived = LastMessageReceived};
		}

	}// class ClientInternal
}

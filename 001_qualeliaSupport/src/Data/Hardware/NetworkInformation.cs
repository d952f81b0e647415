/*
 * Holds network details in two forms: a structured interface list, which starts empty, and raw
 * command results, each kept as command text, its output and split rows. The command-related
 * properties are explicitly null, so null means that part was never filled in.
 */
using System.Collections.Generic;

namespace qualelia.Support.Data.Hardware
{
	public class NetworkInformation
	{
		public List<NetworkInterfaceInformation> NetworkInterfaces { get; set; } = new List<NetworkInterfaceInformation>();

		public string InterfaceInfoCommand { get; set; } = null;
		public string InterfaceInfo { get; set; } = null;
		public List<string[]> CmdInterfaces { get; set; } = null;

		public string IpInfoCommand { get; set; } = null;
		public string IpInfo { get; set; } = null;
		public List<string[]> CmdIpConfigs { get; set; } = null;

		/// <summary>
		/// Only code in this assembly can see this property; it has no initializer, so it is also
		/// null until it is set.
		/// </summary>
		internal string AdvancedAdapterProperties { get; set; }
	}

	public class NetworkInterfaceInformation
	{
		public string Name { get; set; }
		public string Status { get; set; }
		public string InterfaceName { get; set; }

		public string IpConfiguration { get; set; }
	}
}

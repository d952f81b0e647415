using System;
using System.Collections.Generic;
using System.Net;

namespace qualelia.CaptureCAM
{
	/// <summary>
	/// A license that also contains range rules
	/// </summary>
	public abstract class SACExtendedConfig : SACConfig
	{
		/// <summary>
		/// Use a range rule
		/// </summary>
		public bool EnableRangeRules;
		/// <summary>
		/// The ranges to try
		/// </summary>
		public List<SACNetworkRange> Ranges;

		/// <summary>
		/// Constructor
		/// </summary>
		protected SACExtendedConfig()
			: base()
		{
			EnableRangeRules = false;
			Ranges = new List<SACNetworkRange>();
		}


		//returns an SACNetworkRange from ranges if security is enabled and client is found.
		//to improve speed the list should be sorted
		/// <summary>
		/// Utility function used by the server
		/// </summary>
		/// <param name="client"></param>
		/// <returns></returns>
		protected SACNetworkRange GetEnclosingNetworkRange(IPAddress client)
		{
			byte[] ba = client.GetAddressBytes();
			foreach (SACNetworkRange range in Ranges)
			{
				byte[] f = range.From.GetAddressBytes();
				byte[] t = range.To.GetAddressBytes();
				// IPv4 and IPv6 addresses never match each other because the byte counts differ.
				if (ba.Length != f.Length) continue;
				if (ba.Length != t.Length) continue;
				int cf = 0, ct = 0;
				for (int i = 0; i < ba.Length && cf == 0; i++)
					cf = ba[i].CompareTo(f[i]);
				for (int i = 0; i < ba.Length && ct == 0; i++)
					ct = ba[i].CompareTo(t[i]);
				bool bPass = cf >= 0 && ct <= 0;
				// The first range that encloses the client is returned, so list order decides
				// which range is used.
				if (bPass) return range;
			}
			return null;
		}

		/// <summary>
		/// Only to be used in a release. Tests if the config is the same. 
		/// </summary>
		/// <param name="config">The other config to perform a qaulity check on</param>
		/// <returns>True if the configs are the same</returns>
		public override bool IsSame(SACConfig config)
		{
			if (!base.IsSame(config)) return false;
			SACExtendedConfig econfig = config as SACExtendedConfig;
			// A config that is not an extended config never counts as the same, even when the base
			// fields match.
			if (econfig == null) return false;
			if (EnableRangeRules != econfig.EnableRangeRules) return false;
			if (Ranges.Count != econfig.Ranges.Count) return false;
			for (int i = 0; i < Ranges.Count; i++)
				if (!Ranges[i].Equals(econfig.Ranges[i])) return false;
			return true;
		}


	}
}

/*
 * Holds license details for the Marx type: version, serial, hardware id, customer, date, limits,
 * dongle type and options version, plus passwords, EUP product dates and license options. The
 * collections have no initializer and stay null until assigned, and limits and quantities are kept
 * as strings, not numbers.
 */
using System;
using System.Collections.Generic;

namespace qualelia.Support.Data.License
{
	public class MarxLicenseInformation
	{
		public string Version { get; set; }
		public string Serial { get; set; }
		public string HwId { get; set; }
		public string Customer { get; set; }
		public DateTime Date { get; set; }
		public string Limit { get; set; }
		public string DemoLimit { get; set; }
		public string DongleType { get; set; }
		public string LicenseOptionsVersion { get; set; }

		public string ContainerLocation { get; set; }

		public List<string> ActivePasswords { get; set; }
		/// <summary>
		/// EupTrialPeriod is an int, while Limit and DemoLimit beside it are strings.
		/// </summary>
		public int EupTrialPeriod { get; set; }
		public List<MarxEupProduct> EupDates { get; set; }
		public List<MarxLicenseOption> LicenseOptions { get; set; }
	}

	public class MarxEupProduct
	{
		public string Product { get; set; }
		public DateTime Date { get; set; }
	}

	public class MarxLicenseOption
	{
		public string Option { get; set; }
		public string Quantity { get; set; }
		public bool IsDemo { get; set; }
	}
}

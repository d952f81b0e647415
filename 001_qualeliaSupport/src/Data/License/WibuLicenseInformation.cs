using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace qualelia.Support.Data.License
{
	public class WibuLicenseInformation
	{
		/// <summary>
		/// The name of the host the CodeMeter Runtime is installed on.
		/// </summary>
		public string Host { get; set; }

		/// <summary>
		/// The version of the CodeMeter Runtime install on the computer.
		/// </summary>
		public string CodeMeterVersion { get; set; }

		/// <summary>
		/// The connected containers.
		/// </summary>
		public List<WibuContainer> Containers { get; set; } = new List<WibuContainer>();
	}

	public class WibuContainer
	{
		/// <summary>
		/// The Id of the container.
		/// </summary>
		public string ContainerId { get; set; }

		/// <summary>
		/// The type of the container e.g. HardwareCardEx, NetAccess, FileAccess.
		/// </summary>
		public string ContainerType { get; set; }

		/// <summary>
		/// The location where the container is.
		/// </summary>
		public string ContainerLocation { get; set; }

		/// <summary>
		/// The time on the computer the container is connected to.
		/// </summary>
		public DateTime PCTime { get; set; }

		/// <summary>
		/// The time stored in the container.
		/// </summary>
		public DateTime ContainerTime { get; set; }

		/// <summary>
		/// The time stored in the context file the license was updated with.
		/// </summary>
		public DateTime CertifiedTime { get; set; }

		/// <summary>
		/// The entries for the container.
		/// </summary>
		public List<WibuEntry> Entries { get; set; } = new List<WibuEntry>();
	}

	public class WibuEntry
	{
		public WibuEntry()
		{
			this.UnitCounter = -1;
			this.LicenseQuantity = -1;
		}
		/// <summary>
		/// Number that defines this license's product.
		/// </summary>
		public uint ProductCode { get; set; }

		/// <summary>
		/// Text sent to the developer when the license containing this entry is requested by the end user.
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Number that enables and disables certain features of the product set to be licensed with an EUP license.
		/// </summary>
		public uint FeatureMap { get; set; }

		/// <summary>
		/// Date and time when this licensing entry becomes deactivated.
		/// </summary>
		public DateTime ExpirationTime { get; set; }

		/// <summary>
		/// Date and time when the maintenance period ends. New software versions released before this time are functional in most cases.
		/// </summary>
		public DateTime MaintenancePeriodEnd { get; set; }

		/// <summary>
		/// Used units to execute a constraint.
		/// </summary>
		[DefaultValue(-1)]
		public int UnitCounter { get; set; }

		/// <summary>
		/// This properties signs the usable execution for a constraint. The counter will be decreased on every execution until it reaches Zero.
		/// </summary>
		[DefaultValue(-1)]
		public int LicenseQuantity { get; set; }

		/// <summary>
		/// Application specific license information stored in encrypted form.
		/// </summary>
		public string ProtectedData { get; set; }

		/// <summary>
		/// Application specific license information stored in encrypted form.
		/// </summary>
		public List<string> ExtendedProtectedData { get; set; }

		/// <summary>
		/// The COLsI organisation ID stored for this entry.
		/// </summary>
		public string Coli { get; set; }
	}
}

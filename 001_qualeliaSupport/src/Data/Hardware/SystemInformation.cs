/*
 * Describes one computer by manufacturer, role, domain name with a membership flag, and workgroup
 * name.
 */
namespace qualelia.Support.Data.Hardware
{
	public class SystemInformation
	{
		public string Manufacturer { get; set; }

		public string Domain { get; set; }

		public bool PartOfDomain { get; set; }

		public string Workgroup { get; set; }

		public string Role { get; set; }
	}
}

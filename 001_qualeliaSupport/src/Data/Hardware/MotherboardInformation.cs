/*
 * Holds motherboard identification strings. Each property starts as string.Empty rather than null,
 * so reading a field that was never set does not yield null.
 */
namespace qualelia.Support.Data.Hardware
{
	public class MotherboardInformation
	{
		public string Manufacturer { get; set; } = string.Empty;

		public string Model { get; set; } = string.Empty;

		public string Name { get; set; } = string.Empty;

		public string PartNumber { get; set; } = string.Empty;

		public string Product { get; set; } = string.Empty;

		public string SerialNumber { get; set; } = string.Empty;

		public string Sku { get; set; } = string.Empty;

		public string Version { get; set; } = string.Empty;
	}
}

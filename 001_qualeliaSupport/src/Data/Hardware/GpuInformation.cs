/*
 * Describes one graphics adapter by name, device id, adapter RAM, DAC type, driver version and
 * video processor, with no defaults set.
 */
namespace qualelia.Support.Data.Hardware
{
	public class GpuInformation
	{
		public string Name { get; set; }

		public string DeviceId { get; set; }

		public double AdapterRam { get; set; }

		public string AdapterDacType { get; set; }

		public string DriverVersion { get; set; }

		public string VideoProcessor { get; set; }
	}
}

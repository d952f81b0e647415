/*
 * Holds memory totals in gigabytes as doubles; the heap, private-megabyte and handle figures are
 * internal to this assembly.
 */
namespace qualelia.Support.Data.Hardware
{
	public class MemoryInformation
	{
		public double TotalPhysicalMemoryInGb { get; set; }

		public double UsableMemoryInGb { get; set; }

		internal long MbsInAllHeaps { get; set; }

		internal long UsedPrivateMbs { get; set; }

		internal int UsedHandles { get; set; }
	}
}

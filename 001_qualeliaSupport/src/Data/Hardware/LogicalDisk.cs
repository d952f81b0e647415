/*
 * Describes one logical drive: its name, identifier, file system, and total and free size in
 * megabytes as unsigned values.
 */
namespace qualelia.Support.Data.Hardware
{
	public class LogicalDisk
	{
		public string Name { get; set; }

		public string Identifier { get; set; }

		public string FileSystem { get; set; }

		public ulong TotalInMb { get; set; }

		public ulong FreeInMb { get; set; }
	}
}

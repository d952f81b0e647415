/*
 * Describes storage as partitions, each holding its logical disks. Both lists start empty, and
 * Partitions is a public field rather than a property.
 */
using System.Collections.Generic;

namespace qualelia.Support.Data.Hardware
{
	public class StorageInformation
	{
		public List<StoragePartition> Partitions = new List<StoragePartition>();
	}

	public class StoragePartition
	{
		public string Name { get; set; }

		public List<LogicalDisk> LogicalDisks { get; set; } = new List<LogicalDisk>();
	}
}

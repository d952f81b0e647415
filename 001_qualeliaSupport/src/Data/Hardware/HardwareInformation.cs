/*
 * Gathers every hardware section into one object. None of these properties has an initializer, so
 * each stays null until a caller assigns it, and Gpu holds a list of GpuInformation entries rather
 * than a single one.
 */
using System;
using System.Collections.Generic;

namespace qualelia.Support.Data.Hardware
{
	public class HardwareInformation
	{
		public MotherboardInformation Motherboard { get; set; }

		public CpuInformation Cpu { get; set; }

		public List<GpuInformation> Gpu { get; set; }

		public OsInformation Os { get; set; }

		public StorageInformation Storage { get; set; }

		public MemoryInformation Memory { get; set; }

		public WorkgroupInformation Workgroup { get; set; }

		public NetworkInformation Network { get; set; }
	}
}

/*
 * Groups SystemInformation entries; the list has no initializer and starts null.
 */
using System.Collections.Generic;

namespace qualelia.Support.Data.Hardware
{
	public class WorkgroupInformation
	{
		public List<SystemInformation> SystemInfos { get; set; }
	}
}

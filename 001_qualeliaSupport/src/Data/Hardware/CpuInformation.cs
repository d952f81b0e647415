/*
 * Holds processor data: a CPU count and a list of cores, each with a name and identifier; the list
 * starts empty, and nothing here keeps the count equal to its length.
 */
using System.Collections.Generic;
using static System.Text.RegularExpressions.Regex;

namespace qualelia.Support.Data.Hardware
{
	public class CpuCore
	{
		public string Name { get; set; }
		public string Identifier { get; set; }
	}

	public class CpuInformation
	{
		public int NumberOfCpus { get; set; }
		public List<CpuCore> Cpus { get; set; } = new List<CpuCore>();
	}
}

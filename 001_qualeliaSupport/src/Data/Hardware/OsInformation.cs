/*
 * Holds an operating system snapshot: current time, current user, machine name, and OS version,
 * name and language, all as plain settable values.
 */
using System;

namespace qualelia.Support.Data.Hardware
{
	public class OsInformation
	{
		public DateTime CurrentTime { get; set; }

		public string CurrentUser { get; set; }

		public string MachineName { get; set; }

		public string OsVersion { get; set; }

		public string OsName { get; set; }

		public string OsLanguage { get; set; }
	}
}

/*
 * Reserves port numbers in a process-wide set and hands out the next free one, counting up from
 * 9210.
 */
using System.Collections.Generic;

namespace qualelia.Capture.Utility
{
	internal static class PortHelper
	{
		const int DEFAULT_PORT = 9210;
		static int currentPort = DEFAULT_PORT;
		static readonly HashSet<int> usedPorts = new HashSet<int>();

		public static bool TakePort(int portNr)
		{
			return usedPorts.Add(portNr);
		}

		public static bool ReleasePort(int portNr)
		{
			return usedPorts.Remove(portNr);
		}

		public static int FindNextFreePort()
		{
			// Add both tests and reserves; example: 9210 and 9211 taken, currentPort 9210, so 9212
			// is returned and currentPort becomes 9213.
			while (!usedPorts.Add(currentPort))
				++currentPort;
			return currentPort++;
		}

		public static void Reset()
		{
			usedPorts.Clear();
			currentPort = DEFAULT_PORT;
		}
	}
}

using qualelia.Support.Utilities;
using System;

namespace qualelia.Support.Collectors
{
	/// <summary>
	/// Collects relevant Event Viewer information
	/// </summary>
	internal static class EventLogCollector
	{
		/// <summary>
		/// Exports the event viewer log with selected name
		/// </summary>
		/// <param name="eventLogName">The name of the event log. This will be used as the name of the file.</param>
		/// <param name="fileName">Name of the output file.</param>
		/// <returns>The path to the file if the export succeeded, otherwise null.</returns>
		internal static string ExportEventLog(string eventLogName, string fileName)
		{
			var logHandle = IntPtr.Zero;

			try
			{
				logHandle = NativeMethods.OpenEventLog(null, eventLogName);
				if (logHandle == IntPtr.Zero)
					return null;

				bool success = NativeMethods.BackupEventLog(logHandle, fileName);
				if (!success)
					fileName = null;

				NativeMethods.CloseEventLog(logHandle);
				logHandle = IntPtr.Zero;
				return fileName;
			}
			catch (Exception e)
			{
				SupportLogger.Log(ReportLevel.Error, $"Failed to export Event Viewer log '{eventLogName}': {e.Message}");
			}
			finally
			{
				try
				{
					if (logHandle != IntPtr.Zero)
						NativeMethods.CloseEventLog(logHandle);
				}
				catch
				{
					/* ignored */
				}
			}

			return null;
		}
	}
}

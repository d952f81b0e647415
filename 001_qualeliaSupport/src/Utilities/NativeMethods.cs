/*
 * Windows API calls for the event log export (advapi32) and the WOW64 file system redirection
 * (kernel32). Elsewhere each call throws DllNotFoundException or EntryPointNotFoundException,
 * which the callers catch.
 */
using System;
using System.Runtime.InteropServices;

namespace qualelia.Support.Utilities
{
    internal static class NativeMethods
    {
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr OpenEventLog(string uncServerName, string sourceName);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool BackupEventLog(IntPtr eventLog, string backupFileName);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool CloseEventLog(IntPtr eventLog);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool Wow64DisableWow64FsRedirection(ref IntPtr oldValue);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool Wow64RevertWow64FsRedirection(IntPtr oldValue);
    }
}

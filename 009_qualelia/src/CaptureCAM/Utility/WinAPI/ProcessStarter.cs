/*
 * Starts a program with the access token of the process that owns the desktop shell window, so an
 * elevated caller can launch it without administrator rights. RunAsNonElevatedUser first enables
 * the increase-quota privilege in the caller's own token through EnablePrivilege. It then finds
 * the shell window's process, opens it, duplicates its token as a primary token and hands that to
 * CreateProcessWithTokenW. Every step returns false on failure after closing the handles opened so
 * far. On success all five handles are closed and the started process runs on independently. The
 * structs mirror the Win32 layouts used by the imported functions.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace qualelia.CaptureCAM.Utility.WinAPI
{
    public static class ProcessStarter
    {
        /// <summary>
        /// Locally unique identifier that LookupPrivilegeValue returns for a privilege name, low
        /// part first as in the Win32 layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Luid
        {
            public uint LowPart { get; set; }
            public int HighPart { get; set; }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct LuidAndAttributes
        {
            public Luid Luid { get; set; }
            public uint Attributes { get; set; }
        }

        /// <summary>
        /// SizeConst = 1 fixes the array at one entry, so PrivilegeCount must stay 1 and Privileges
        /// must hold exactly one element to marshal.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct TokenPrivileges
        {
            public uint PrivilegeCount { get; set; }

            [field: MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public LuidAndAttributes[] Privileges { get; set; }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ProcessInformation
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public uint dwProcessId;
            public uint dwThreadId;
        }

        /// <summary>
        /// Left zeroed except cb, so no window position, size, title or standard handles are
        /// requested; strings marshal as wide strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct StartupInfo
        {
            public uint cb;
            [MarshalAs(UnmanagedType.LPWStr)] public string lpReserved;
            [MarshalAs(UnmanagedType.LPWStr)] public string lpDesktop;
            [MarshalAs(UnmanagedType.LPWStr)] public string lpTitle;
            public uint dwX;
            public uint dwY;
            public uint dwXSize;
            public uint dwYSize;
            public uint dwXCountChars;
            public uint dwYCountChars;
            public uint dwFillAttribute;
            public uint dwFlags;
            public ushort wShowWindow;
            public ushort cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }



        // Win32 constants
        private const uint PROCESS_QUERY_INFORMATION = 0x0400;

        /// <summary>
        /// Token access rights, combined with | into the masks passed to OpenProcessToken and
        /// DuplicateTokenEx.
        /// </summary>
        private const int TOKEN_ASSIGN_PRIMARY = 0x0001;
        private const int TOKEN_DUPLICATE = 0x0002;
        private const int TOKEN_IMPERSONATE = 0x0004;
        private const int TOKEN_QUERY = 0x0008;
        private const int TOKEN_QUERY_SOURCE = 0x0010;
        private const int TOKEN_ADJUST_PRIVILEGES = 0x0020;
        private const int TOKEN_ADJUST_GROUPS = 0x0040;
        private const int TOKEN_ADJUST_DEFAULT = 0x0080;
        private const int TOKEN_ADJUST_SESSIONID = 0x0100;
        private const uint SE_PRIVILEGE_ENABLED = 0x00000002U;

        private const string SE_INCREASE_QUOTA_NAME = "SeIncreaseQuotaPrivilege";
        private const int ERROR_NOT_ALL_ASSIGNED = 1300;

        /// <summary>
        /// ImpersonationLevel and TokenType values for DuplicateTokenEx; TokenPrimary is needed
        /// because CreateProcessWithTokenW takes a primary token.
        /// </summary>
        private const int SecurityImpersonation = 2;

        private const int TokenPrimary = 1;

        // Method signatures
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(uint dwDesiredAccess, bool bInheritHandle, uint dwProcessId);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, out IntPtr TokenHandle);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr TokenHandle, bool DisableAllPrivileges, ref TokenPrivileges NewState, uint BufferLength, out TokenPrivileges PreviousState, out uint ReturnLength);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LookupPrivilegeValue(string lpSystemName, string lpName, out Luid lpLuid);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DuplicateTokenEx(IntPtr hExistingToken, uint dwDesiredAccess, IntPtr lpTokenAttributes, int ImpersonationLevel, int TokenType, out IntPtr phNewToken);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool CreateProcessWithTokenW(IntPtr hToken, uint dwLogonFlags, string lpApplicationName, string lpCommandLine, uint dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory, ref StartupInfo lpStartupInfo, out ProcessInformation lpProcessInformation);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr GetShellWindow();

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint dwProcessId);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Only FileName, Arguments and WorkingDirectory of si are used, and other ProcessStartInfo
        /// settings have no effect. Returns true once the process is created, without waiting for
        /// it or returning its handle.
        /// </summary>
        public static bool RunAsNonElevatedUser(ProcessStartInfo si)
        {
            if (!EnablePrivilege(SE_INCREASE_QUOTA_NAME))
                return false;

            // The process owning this window supplies the token the new program will run with; no
            // shell window means false.
            IntPtr hShellProcess = GetShellWindow();
            if (hShellProcess == IntPtr.Zero)
                return false;

            // Only the process id is needed, and zero means the window's owner could not be found.
            GetWindowThreadProcessId(hShellProcess, out uint shellPid);
            if (shellPid == 0)
                return false;

            // This is a process handle, opened with query rights only, and it is closed on every
            // later exit path.
            IntPtr hShellProcessToken = OpenProcess(PROCESS_QUERY_INFORMATION, false, shellPid);
            if (hShellProcessToken == IntPtr.Zero)
                return false;

            if (!OpenProcessToken(hShellProcessToken, TOKEN_DUPLICATE, out IntPtr hShellToken))
            {
                CloseHandle(hShellProcessToken);
                return false;
            }

            // Rights requested for the new primary token that is passed to
            // CreateProcessWithTokenW.
            const uint tokenAccess = TOKEN_ASSIGN_PRIMARY | TOKEN_DUPLICATE | TOKEN_QUERY |
                                     TOKEN_ADJUST_DEFAULT | TOKEN_ADJUST_SESSIONID;

            if (!DuplicateTokenEx(hShellToken, tokenAccess, IntPtr.Zero,
                SecurityImpersonation, TokenPrimary, out IntPtr hDuplicatedShellToken))
            {
                CloseHandle(hShellToken);
                CloseHandle(hShellProcessToken);
                return false;
            }

            var startupInfo = new StartupInfo();
            // cb must be set to the marshalled size of the structure, as the Win32 API requires.
            startupInfo.cb = (uint)Marshal.SizeOf(startupInfo);

            // si.FileName names the program and the command line is the quoted si.FileName
            // followed by si.Arguments; logon and creation flags are both 0.
            if (!CreateProcessWithTokenW(hDuplicatedShellToken, 0, si.FileName, "\"" + si.FileName + "\" " + si.Arguments, 0,
                IntPtr.Zero, si.WorkingDirectory, ref startupInfo, out ProcessInformation processInfo))
            {
                CloseHandle(hDuplicatedShellToken);
                CloseHandle(hShellToken);
                CloseHandle(hShellProcessToken);
                return false;
            }

            // Both handles of the new process are closed at once; the process keeps running and
            // the caller gets no handle to it.
            CloseHandle(processInfo.hThread);
            CloseHandle(processInfo.hProcess);
            CloseHandle(hDuplicatedShellToken);
            CloseHandle(hShellToken);
            CloseHandle(hShellProcessToken);
            return true;
        }

        /// <summary>
        /// Enables the named privilege in the current process token. Returns false when opening,
        /// lookup or adjustment fails, or when the token does not hold that privilege at all.
        /// </summary>
        private static bool EnablePrivilege(string privilege)
        {
            var currentProcess = Process.GetCurrentProcess();
            if (!OpenProcessToken(currentProcess.Handle, TOKEN_QUERY | TOKEN_ADJUST_PRIVILEGES, out IntPtr tokenHandle))
                return false;

            try
            {
                if (!LookupPrivilegeValue(null, privilege, out Luid luidPrivilege))
                    return false;

                var tp = new TokenPrivileges
                {
                    PrivilegeCount = 1,
                    Privileges = new LuidAndAttributes[1]
                };
                tp.Privileges[0].Luid = luidPrivilege;
                tp.Privileges[0].Attributes = SE_PRIVILEGE_ENABLED;

                uint returnLength;
                // The buffer length covers the one-entry struct; the previous state is discarded.
                if (!AdjustTokenPrivileges(tokenHandle, false, ref tp, (uint)Marshal.SizeOf(tp), out _, out returnLength))
                    return false;

                // AdjustTokenPrivileges reports success even when nothing was enabled, so the last
                // error must be checked to detect a token lacking the privilege.
                if (Marshal.GetLastWin32Error() == ERROR_NOT_ALL_ASSIGNED)
                    return false;

                return true;
            }
            finally
            {
                // Runs on every path, including the early false returns inside the try.
                CloseHandle(tokenHandle);
            }
        }

    }
}

/*
 * Returns whether the OS is 64-bit, and through the out parameter whether this process is.
 */
using System;

namespace qualelia.CaptureCAM.Utility
{
    internal static class EnvironmentChecker
    {
        public static bool Is64BitPlatform(out bool is64BitProcess)
        {
            is64BitProcess = Environment.Is64BitProcess;
            return Environment.Is64BitOperatingSystem;
        }
    }
}

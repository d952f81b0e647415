/*
 * Resolves the 64-bit and 32-bit Program Files folders through environment variables, independent
 * of the process's own bitness.
 */
using System;

namespace qualelia.Support.Utilities
{
    static class Paths
    {
        internal static string GetProgramFilesX64()
        {
            // A 32-bit system has no 64-bit folder, so callers receive null.
            if (!Environment.Is64BitOperatingSystem)
                return null!;
            return Environment.ExpandEnvironmentVariables("%ProgramW6432%");
        }

        internal static string GetProgramFilesX86()
        {
            // On a 32-bit system the only Program Files folder is the 32-bit one.
            if (!Environment.Is64BitOperatingSystem)
                return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            return Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%");
        }
    }
}

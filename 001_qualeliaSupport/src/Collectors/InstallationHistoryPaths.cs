/*
 * Finds the install history text file under both Program Files roots and returns each path only if
 * that file exists there.
 */
using System.IO;

namespace qualelia.Support.Collectors
{
    internal static class InstallationHistoryPaths
    {
        /// <summary>
        /// A root such as C:\Program Files (x86) becomes C:\Program Files
        /// (x86)\qualelia\InstallHistory.txt, or null if that file is missing. A null or empty root
        /// is passed through unchanged.
        /// </summary>
        internal static void GetInstallHistoryFiles(out string installHistoryX86, out string installHistoryX64)
        {
            installHistoryX86 = Utilities.Paths.GetProgramFilesX86();
            installHistoryX64 = Utilities.Paths.GetProgramFilesX64();

            if (!string.IsNullOrEmpty(installHistoryX86))
            {
                installHistoryX86 = Path.Combine(
                    installHistoryX86,
                    "qualelia",
                    "InstallHistory.txt");

                if (!File.Exists(installHistoryX86))
                    installHistoryX86 = null;
            }

            if (!string.IsNullOrEmpty(installHistoryX64))
            {
                installHistoryX64 = Path.Combine(
                    installHistoryX64,
                    "qualelia",
                    "InstallHistory.txt");

                if (!File.Exists(installHistoryX64))
                    installHistoryX64 = null;
            }
        }
    }
}

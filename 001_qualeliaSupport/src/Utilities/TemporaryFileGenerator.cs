/*
 * Builds a unique path in the user's temp folder from a prefix and a new GUID; no file is created.
 */
using System;
using System.IO;

namespace qualelia.Support.Utilities
{
    static class TemporaryFileGenerator
    {
        internal static string GetTemporaryFileName(string prefix)
        {
            return Path.Combine(Path.GetTempPath(), $"qualeliaSupport_{prefix}_{Guid.NewGuid()}");
        }
    }
}

/*
 * Lists the buffer files in a directory that follow the base-name pattern, and turns a source
 * identifier into a name fragment made only of letters, digits, underscores and hyphens.
 */
using System.Text.RegularExpressions;

namespace qualelia.Utilities.FileBuffer
{
    /// <summary>
    /// Small helpers for working with archiver buffer files.
    /// </summary>
    public static class ArchiverFileBufferHelper
    {
        /// <summary>
        /// Enumerate the buffer files with the given base name in a buffer directory.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<string> EnumerateBufferFiles(
            string bufferDirectory, string fileBaseName)
        {
            // A missing directory gives an empty sequence instead of an exception from
            // EnumerateFiles.
            if (!System.IO.Directory.Exists(bufferDirectory))
                return System.Array.Empty<string>();

            return System.IO.Directory.EnumerateFiles(bufferDirectory, fileBaseName + "_*.buf");
        }

        /// <summary>
        /// Produce a filename-safe sourceId fragment, at most 255 characters long.
        /// </summary>
        public static string SanitizeId(string sourceId)
        {
            // Every other character becomes an underscore, so ids such as a.b and a_b give the
            // same fragment.
            string s = Regex.Replace(sourceId, @"[^a-zA-Z0-9_-]", "_");
            if (s.Length > 255)
                s = s.Substring(0, 255);
            return s;
        }
    }
}

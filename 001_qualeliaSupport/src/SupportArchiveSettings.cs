/*
 * Names the zip archive to write and lists the file extensions to store without compression.
 */
using System.Collections.Generic;

namespace qualelia.Support
{
    public class SupportArchiveSettings
    {
        public string? FileName { get; set; }
        public List<string>? ExtensionsExcludedFromCompression { get; set; }
    }
}

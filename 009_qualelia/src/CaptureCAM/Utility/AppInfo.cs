/*
 * Reads version data from whichever assembly calls these methods and caches each result per
 * assembly in thread-safe dictionaries, so attribute and name lookups happen once per assembly.
 * Three forms are offered: a display string, a packed integer and the full Version.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// Class to get application version information
    /// </summary>
    public static class AppInfo
    {
        /// <summary>
        /// Gets the version string from the "informational version" attribute.
        /// This is basically displayed to the user as-is, so should be in a long-form
        /// format that is meaningful to users.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetVersionString() {
            // NoInlining keeps this method from being folded into its caller, so
            // GetCallingAssembly reports the assembly that actually made the call.
            var asm = Assembly.GetCallingAssembly();
            if (!versionStringsCache.ContainsKey(asm)) {
                try {
                    var attr = asm.GetCustomAttribute(typeof(AssemblyInformationalVersionAttribute))
                                       as AssemblyInformationalVersionAttribute;
                    if (attr != null) {
                        versionStringsCache[asm] = attr.InformationalVersion;
                    } else {
                        versionStringsCache[asm] = asm.GetName().Version.ToString(3);
                    }
                } catch (Exception) {
                    // Any failure caches "?", so later calls return it without retrying the
                    // lookup.
                    versionStringsCache[asm] = "?";
                }
            }
            return versionStringsCache[asm];
        }

        /// <summary>
        /// Gets the version actually used by .NET.
        /// This is an integer of the first 3 version numbers from the full
        /// <see cref="Version"/>, each taking a byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetVersionNumber() {
            var asm = Assembly.GetCallingAssembly();
            if (!versionNumbersCache.TryGetValue(asm, out int num)) {
                var v = asm.GetName().Version;
                // Each part is masked to one byte and shifted, leaving the low byte zero where a
                // revision would go: 1.2.3 gives 0x01020300 (16909056); a part of 256 wraps to 0,
                // and a Major of 128 or more makes the result negative.
                num = ((v.Major & 0xFF) << 24) | ((v.Minor & 0xFF) << 16) | ((v.Build & 0xFF) << 8);
                versionNumbersCache[asm] = num;
            }
            return num;
        }

        /// <summary>
        /// Gets the full version, including the revision number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Version GetVersion() {
            var asm = Assembly.GetCallingAssembly();
            if (!versionCache.TryGetValue(asm, out Version? v)) {
                v = asm.GetName().Version;
                versionCache[asm] = v;
            }
            return v;
        }

        static readonly ConcurrentDictionary<Assembly, string> versionStringsCache
            = new ConcurrentDictionary<Assembly, string>();
        static readonly ConcurrentDictionary<Assembly, int> versionNumbersCache
            = new ConcurrentDictionary<Assembly, int>();
        static readonly ConcurrentDictionary<Assembly, Version> versionCache
            = new ConcurrentDictionary<Assembly, Version>();
    }
}

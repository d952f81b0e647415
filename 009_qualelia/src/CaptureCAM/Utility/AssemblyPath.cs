/*
 * Keeps one root folder, initially the directory of this assembly with a trailing backslash, and
 * converts paths to and from that root by passing it to PathHelper.
 */
using System;
using System.IO;

namespace qualelia.CaptureCAM.Utility {
    /// <summary>
    /// Helper methods to convert to/from paths relative to the assembly /
    /// installation directory
    /// </summary>
    public static class AssemblyPath {
        static string rootPath;

        static AssemblyPath() {
            // NOTE: This copies qualeliaLogger.Core's behavior
            rootPath = Path.GetDirectoryName(typeof(AssemblyPath).Assembly.Location);
            // The root is always stored with a trailing backslash, and SetRootPath keeps that form
            // too.
            rootPath += @"\";
        }

        /// <summary>
        /// Change design/root path. Must be absolute.
        /// This only has effect if this is called before using any of the other
        /// methods.
        /// </summary>
        /// <param name="newRoot">Absolute path to set paths relative to</param>
        public static void SetRootPath(string newRoot) {
            if (!newRoot.EndsWith(@"\"))
                newRoot += @"\";
            // Later calls to GetRelativePath and GetAbsolutePath use the new root; a null argument
            // throws before anything is assigned.
            rootPath = newRoot;
        }

        /// <summary>
        /// Get the path relative to the assembly directory.
        /// </summary>
        /// <param name="absPath">Absolute path</param>
        public static string GetRelativePath(string absPath) {
            // The result depends on whichever root is in effect at the time of the call.
            return PathHelper.GetRelativePath(absPath, rootPath);
        }

        /// <summary>
        /// Get the path absolute to the assembly directory.
        /// </summary>
        /// <param name="relPath">Path relative to the assembly directory</param>
        public static string GetAbsolutePath(string relPath) {
            return PathHelper.GetAbsolutePath(relPath, rootPath);
        }
    }
}

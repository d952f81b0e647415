/*
 * Resolves per-application data folders under one base directory, chosen in this order: a path set
 * by OverrideProgramDataPath, then a process environment variable, then the common application
 * data folder plus a fixed subfolder. GetRootPath caches each application's root, and
 * GetAbsolutePath passes it to PathHelper.GetAbsolutePath. OverrideProgramDataPath creates the
 * directory, stores the path in both the field and this process's environment variable, and clears
 * the cache so later lookups rebuild their roots.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace qualelia.CaptureCAM.Utility
{
    public static class ProgramDataPath
    {
        private const string KeyOverrideProgDataPath = "GarreNixOverrideProgramDataPath";

        private static Dictionary<PathHelper.Application, string> rootPaths;

        static ProgramDataPath()
        {
            rootPaths = new Dictionary<PathHelper.Application, string>();
        }

        private static string CaptureProgramDataPath;

        /// <summary>
        /// Overrides the default program data path
        /// </summary>
        /// <param name="programDataPath">The path to point ProgramData to</param>
        public static void OverrideProgramDataPath(string programDataPath)
        {
            if (!Directory.Exists(programDataPath))
            {
                Directory.CreateDirectory(programDataPath);
            }
            CaptureProgramDataPath = programDataPath;
            Environment.SetEnvironmentVariable(KeyOverrideProgDataPath, programDataPath);
            rootPaths.Clear();
        }

        /// <summary>
        /// Specific method because search in all users is always equal to default
        /// </summary>
        private static string GetProgramDataPath()
        {
            // Once computed, the base path stays in the field, so later changes to the environment
            // variable are not read.
            if (!string.IsNullOrWhiteSpace(CaptureProgramDataPath))
            {
                return CaptureProgramDataPath;
            }

            try
            {
                string environmentVariable = Environment.GetEnvironmentVariable(KeyOverrideProgDataPath);
                if (string.IsNullOrWhiteSpace(environmentVariable))
                {
                    CaptureProgramDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    CaptureProgramDataPath = Path.Combine(CaptureProgramDataPath, "qualelia\\garreNix");
                }
                else
                {
                    CaptureProgramDataPath = environmentVariable;
                }
                return CaptureProgramDataPath;
            }
            catch (Exception ex)
            {
                qualelia.Logging.qualeliaLogger.Log(qualelia.Logging.Level.Exception, "ProgramDataPath.GetRootPath: " + ex.Message);
                // Logged and then rethrown, so callers of GetAbsolutePath still see the failure.
                throw;
            }
        }

        private static string GetRootPath(PathHelper.Application app)
        {
            string path;
            if (rootPaths.TryGetValue(app, out path))
            {
                return path;
            }

            path = GetProgramDataPath();

            string appFolder = PathHelper.GetApplicationFolder(app);
            if (!String.IsNullOrEmpty(appFolder))
            {
                // Application subfolders get a trailing backslash: Player gives <base>\Player\.
                // None and unmapped values keep the bare base path, without a trailing backslash.
                path = Path.Combine(path, appFolder) + "\\";
            }

            //add
            rootPaths[app] = path;

            return path;
        }

        /// <summary>
        /// Append the root path in front of the relative path
        /// </summary>
        /// <param name="relPath">The relative path.</param>
        /// <param name="app">Application</param>
        public static string GetAbsolutePath(string relPath, PathHelper.Application app)
        {
            return PathHelper.GetAbsolutePath(relPath, GetRootPath(app));
        }
    }
}

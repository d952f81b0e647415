/*
 * Checks a configured temporary folder path and turns it into an absolute one. TryGetTemporaryPath
 * first clears the result, then refuses whatever IsSafeTemporaryPath rejects. Accepted absolute
 * paths are returned unchanged. Relative paths go under a Temp folder: ProgramData for the server,
 * AppData for other applications. Any exception, including one from the folder lookups, is logged
 * and turns into false with an empty result.
 */
using System;
using System.IO;

namespace qualelia.CaptureCAM.Utility
{
    public static class TemporaryPath
    {
        /// <summary>
        /// Resolves a path for the temporary folder.
        /// Absolute paths are used as is. Relative paths, with or without a leading single
        /// backward slash, are relative to ProgramData + Temp for the server and to AppData + Temp otherwise.
        /// </summary>
        public static bool TryGetTemporaryPath(string path, ref string tempPath, PathHelper.Application application = PathHelper.Application.Server)
        {
            // Cleared first, so every false return leaves an empty string.
            tempPath = string.Empty;
            
            try
            {
                if (!IsSafeTemporaryPath(path, application))
                {
                    return false;
                }

                // Only absolute paths already inside one of the Temp folders reach this branch,
                // because IsSafeTemporaryPath refuses all other rooted paths.
                if (!path.StartsWith("\\") && Path.IsPathRooted(path))
                {
                    tempPath = path;
                    return true;
                }

                // One leading backslash is dropped, so "\cache" becomes "cache" and then
                // "Temp\cache"; a lone "\" names no folder and is refused.
                if (path.StartsWith("\\"))
                {
                    if (path.Length > 1)
                    {
                        path = path.Substring(1);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (application == PathHelper.Application.Server)
                {
                    tempPath = ProgramDataPath.GetAbsolutePath("Temp\\" + path, application);
                }
                else
                {
                    tempPath = AppDataPath.GetAbsolutePath("Temp\\" + path, application);
                }

                return true;
            }
            catch (Exception exc)
            {
                qualelia.Logging.qualeliaLogger.Log(exc, "TemporaryPath.TryGetTemporaryPath");
                return false;
            }            
        }

        /// <summary>
        /// Validates that the path does not escape temporary directory or point to a network share.
        /// </summary>
        /// <param name="path">The temporary directory path.</param>
        /// <returns>True if the path is safe.</returns>
        private static bool IsSafeTemporaryPath(string path, PathHelper.Application application)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // Reject paths with path traversal attempts.
            if (path.Contains(".."))
            {
                return false;
            }

            // Reject network shares (UNC paths).
            if (path.StartsWith(@"\\"))
            {
                return false;
            }

            // A rooted path counts as local when it starts with either Temp folder, whatever the
            // application. The comparison ignores letter case.
            var isLocalTempPath = path.StartsWith(ProgramDataPath.GetAbsolutePath(@"Temp\", application), StringComparison.OrdinalIgnoreCase) || path.StartsWith(AppDataPath.GetAbsolutePath(@"Temp\", application), StringComparison.OrdinalIgnoreCase);

            // Reject absolute paths outside the temporary directories.
            if (!path.StartsWith("\\") && Path.IsPathRooted(path) && !isLocalTempPath)
            {
                return false;
            }

            return true;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// Class used to hold the folder to use to store data files (e.g. configuration, logging)
    /// Moved for qualeliaCapture Service
    /// </summary>
    public static class AppDataPath
    {
        /// <summary>
        /// Override appdata path with this environment variable to use a custom appdata path
        /// </summary>
        const string KeyOverrideAppDataPath = "QualeliaCaptureOverrideApplicationDataPath";

        //Full folder path， to store per-user application data.
        static string CaptureAppDataPath = null;

        /// <summary>
        /// Set a custom app data path. Not recommended to use outside of WCF because this will not set the path for the service process!
        /// </summary>
        /// <param name="appDataPath">Desired app data path</param>
        public static void OverrideAppDataPath(string appDataPath)
        {
            // The folder is created before the path is stored, so a failure to create it throws
            // and leaves the previous path unchanged.
            if (!Directory.Exists(appDataPath))
            {
                Directory.CreateDirectory(appDataPath);
            }

            CaptureAppDataPath = appDataPath;
            //Store custom app data path to environment variable so it will be inherited by service process when it spawns it.
            //Much easier than handling deadlocks when sending RPC calls back and forth
            Environment.SetEnvironmentVariable(KeyOverrideAppDataPath, appDataPath);
            RootPaths.Clear();
        }

        public static string GetAppDataPath()
        {
            // The first resolved path is cached for the life of the process. A later change to the
            // environment variable is not seen.
            if (!string.IsNullOrEmpty(CaptureAppDataPath))
                return CaptureAppDataPath;
            try
            {
                string overrideAppDataPath = Environment.GetEnvironmentVariable(KeyOverrideAppDataPath);
                // The environment override takes priority, and it is used exactly as given, with
                // no subfolder appended and no directory creation.
                if (!string.IsNullOrWhiteSpace(overrideAppDataPath))
                {
                    CaptureAppDataPath = overrideAppDataPath;
                    return CaptureAppDataPath;
                }
                //normal service uses system32 on XP as home directory for service
                if (Environment.OSVersion.Version.Major >= 6)
                    CaptureAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                else
                    CaptureAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // The trailing backslash means the result always ends with a separator on this
                // path, unlike override values.
                CaptureAppDataPath = Path.Combine(CaptureAppDataPath, @"qualelia\qualeliaCapture\");
            }
            catch (Exception)
            {
                // Any failure while resolving falls back to a fixed folder. The failure is not
                // logged, and the folder is not created here.
                CaptureAppDataPath = @"C:\Log\qualeliaCapture\";
            }

            return CaptureAppDataPath;
        }

        /// <summary>
        /// This cache is not synchronised. Concurrent first calls for one app may compute the path
        /// twice, and the Dictionary is not safe for concurrent writes.
        /// </summary>
        static readonly Dictionary<PathHelper.Application, string> RootPaths = new Dictionary<PathHelper.Application, string>();

        static string GetRootPath(PathHelper.Application app)
        {
            // The root is computed once per application; OverrideAppDataPath clears the cache.
            if (RootPaths.TryGetValue(app, out string rootPath))
                return rootPath;
            
            rootPath = GetAppDataPath();
            string appFolder = PathHelper.GetApplicationFolder(app);
            // An empty application folder means that application uses the base data path directly.
            if (!string.IsNullOrEmpty(appFolder))
                rootPath = Path.Combine(rootPath, appFolder);
            RootPaths[app] = rootPath;
            return rootPath;
        }

        public static string GetAbsolutePath(string relPath, PathHelper.Application app)
        {
            return PathHelper.GetAbsolutePath(relPath, GetRootPath(app));
        }
    }
}

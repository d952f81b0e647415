/*
 * String helpers for paths and file names, used by ProgramDataPath. GetApplicationFolder maps an
 * application to its subfolder name, and GetAbsolutePath and GetRelativePath add or strip a root
 * string. The Remove methods call the matching Find methods in a loop until no invalid character
 * is left. The static constructor builds both character tables once. If a removal method fails, it
 * logs to the shared library logger and returns the string as processed so far.
 */
using qualelia.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace qualelia.CaptureCAM.Utility
{
    public static class PathHelper
    {
        private static char[] invalidPathChars;
        private static char[] invalidFileNameChars;

        static PathHelper()
        {
            invalidPathChars = Path.GetInvalidPathChars();
            invalidFileNameChars = Path.GetInvalidFileNameChars();
            // '?', '*' and '/' are treated as invalid path characters as well
            invalidPathChars = Path.GetInvalidPathChars().Concat(new char[] { '?', '*', '/' }).ToArray();
        }

        /// <summary>
        /// Enum which defines for which application a path is purposed
        /// </summary>
        public enum Application
        {
            None = 0,
            Server,
            Manager,
            ManagerBackup,
            Encoder,
            Support,
            Player,
            ScreenCam
        }

        /// <summary>
        /// None and any unlisted value map to the empty string, which ProgramDataPath treats as "no
        /// subfolder". ManagerBackup gives a nested path containing a forward slash.
        /// </summary>
        public static string GetApplicationFolder(Application app)
        {
            switch (app)
            {
                case Application.Encoder:
                    return "Encoder";
                case Application.Manager:
                    return "Manager";
                case Application.ManagerBackup:
                    return "Manager/Backup";
                case Application.Server:
                    return "Server";
                case Application.Support:
                    return "Support";
                case Application.Player:
                    return "Player";
                case Application.ScreenCam:
                    return "garreNix-ScreenCam";
            }
            return string.Empty;
        }

        /// <summary>
        /// Exclude the root path from absolute path
        /// </summary>
        /// <param name="absolutePath">The absolute path.</param>
        /// <param name="rootPath">The path without the namespace folder.</param>
        internal static string GetRelativePath(string absolutePath, string rootPath)
        {
            if (absolutePath == null)
                return null;
            // Removes the first occurrence of rootPath anywhere in the string, not only as a
            // prefix. For example, C:\Data\Player\a.txt with root C:\Data\ gives Player\a.txt. The
            // search uses culture-sensitive string.IndexOf, and an empty root leaves the input
            // unchanged.
            int index = absolutePath.IndexOf(rootPath);
            if (index > -1)
                return absolutePath.Remove(index, rootPath.Length);
            return absolutePath;
        }

        /// <summary>
        /// Append the root path in front of the relative path
        /// </summary>
        /// <param name="relativePath">The relative path.</param>
        /// <param name="rootPath">The path without the namespace folder.</param>
        internal static string GetAbsolutePath(string relativePath, string rootPath)
        {
            if (relativePath == null)
                return null;

            if (relativePath.Length == 0)
                return rootPath;

            // A colon anywhere or a leading backslash counts as already absolute, so D:\x or \Logs
            // bypasses the root. Otherwise Path.Combine joins them: Log\ under C:\PD\Player\
            // becomes C:\PD\Player\Log\.
            if (relativePath.IndexOf(':') > -1 || relativePath[0] == '\\')
                return relativePath;

            return System.IO.Path.Combine(rootPath, relativePath);
        }

        public static string RemoveInvalidDirectoryChars(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            try
            {
                int i;
                // Each pass keeps everything before the first bad character and deletes every
                // later copy of it. For example, "a?b?c" becomes "abc" in one pass.
                while ((i = FindInvalidCharInDirectoryName(input, 0)) >= 0)
                {
                    input = input.Substring(0, i) +
                            input.Substring(i).Replace(new string(input[i], 1), string.Empty);
                }

                return input;
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex, typeof(PathHelper).FullName + ".RemoveInvalidDirectoryChars: " + input);
                return input;
            }
        }

        public static string RemoveInvalidFileNameChars(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            try
            {
                int i;
                // Each pass deletes the found character and all its later copies, so the loop runs
                // once per distinct invalid character. For example, "a<b>c<" becomes "ab>c" and
                // then "abc".
                while ((i = FindInvalidCharInFileName(input, 0)) >= 0)
                {
                    input = input.Substring(0, i) +
                            input.Substring(i).Replace(new string(input[i], 1), string.Empty);
                }

                return input;
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex, typeof(PathHelper).FullName + ".RemoveInvalidFileNameChars: " + input);
                return input;
            }
        }

        /// <summary>
        /// Only a colon at index 1, as in a drive letter, is allowed, and only if it is the last
        /// colon. startIndex doesn't apply to the colon check. For example, C:\a:b returns 4, and
        /// after removal C:\ab passes the colon test.
        /// </summary>
        public static int FindInvalidCharInDirectoryName(string name, int startIndex)
        {
            //Treat colon(:) separately
            int colonIndex = name.LastIndexOf(':');

            //foo:bar:bar is invalid
            if (colonIndex != -1 && colonIndex != 1)
            {
                return colonIndex;
            }

            return name.IndexOfAny(invalidPathChars, startIndex);
        }

        public static int FindInvalidCharInFileName(string name, int startIndex)
        {
            return name.IndexOfAny(invalidFileNameChars, startIndex);
        }

        public static bool ContainsInvalidPathChars(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // This check uses the framework list only, so '?', '*' and '/' aren't reported here
            // even though FindInvalidCharInDirectoryName treats them as invalid.
            foreach (char i in Path.GetInvalidPathChars())
            {
                if (path.Contains(i))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the signal identifier from file names (v1.0-v1.6.3 CAM creators only)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
		public static string RemoveSignalId(string input)
        {
            if (string.IsNullOrEmpty(input) || !input.StartsWith("[") || !input.Contains("]"))
            {
                return input;
            }

            try
            {
                int i = input.IndexOf("]", StringComparison.InvariantCulture);
                string id = input.Substring(0, i + 1);

                // Brackets without a colon are left in place. For "[cam:1]_clip.mp4", the id is
                // "[cam:1]", and Remove drops it together with the one character after it, giving
                // "clip.mp4". If nothing follows the bracket, Remove runs past the end and throws,
                // and the catch returns the original input.
                if (id.Contains(":"))     //assume it has a valid id
                {
                    //append rest to signal id
                    input = input.Remove(0, id.Length + 1);
                }

                return input;
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex, typeof(PathHelper).FullName + ".RemoveSignalId: " + input);
                return input;
            }
        }
    }
}

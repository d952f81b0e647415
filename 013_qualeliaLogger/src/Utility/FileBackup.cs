using System;
using System.IO;

namespace qualelia.Utility
{
    public static class FileBackup
    {
        /// <summary>
        /// Keeps filePath as &lt;baseName&gt;.1&lt;ext&gt; in backupFolder, after shifting the older backups
        /// up by one and dropping &lt;baseName&gt;.&lt;maxBackups&gt;&lt;ext&gt;. Does nothing without the file;
        /// IO errors are swallowed.
        /// </summary>
        public static void Backup(string filePath, string backupFolder, string baseName, int maxBackups)
        {
            if (maxBackups < 1 || !File.Exists(filePath))
                return;
            try
            {
                Directory.CreateDirectory(backupFolder);
                string ext = Path.GetExtension(filePath);
                Func<int, string> backup = n => Path.Combine(backupFolder, baseName + "." + n + ext);
                File.Delete(backup(maxBackups));
                for (int n = maxBackups - 1; n >= 1; n--)
                {
                    if (File.Exists(backup(n)))
                        File.Move(backup(n), backup(n + 1));
                }
                File.Move(filePath, backup(1));
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}

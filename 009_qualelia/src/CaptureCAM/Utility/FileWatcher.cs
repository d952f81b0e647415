/*
 * Raises ContentChanged when the bytes of one file really change, not just its write time. The
 * constructor requires the file to exist, stores its full path, hashes its content, and then
 * starts a FileSystemWatcher that watches only that file name for last-write changes. Each
 * notification hashes the file again under a lock and raises the event only when the SHA-256 hash
 * differs from the stored one. The event runs on the thread that FileSystemWatcher uses for the
 * notification, not on a UI thread.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading;

namespace qualelia.CaptureCAM.Utility
{
    public class FileChangedEventArgs : EventArgs
    {
        public string FilePath { get; }

        public FileChangedEventArgs(string filePath)
        {
            FilePath = filePath;
        }
    }

    public class FileWatcher : IDisposable
    {
        private readonly FileSystemWatcher Watcher;
        private readonly object Lock = new object();
        private readonly string FilePath;
        /// <summary>
        /// Base64 SHA-256 of the content last reported. After construction it is read and written
        /// only inside the lock in OnChanged.
        /// </summary>
        private string LastHash;

        public FileWatcher(string filePath)
        {
            if (!File.Exists(filePath))
                throw new FileNotFoundException("File not found", filePath);

            FilePath = Path.GetFullPath(filePath);
            // The hash is taken before the watcher starts, so the first notification is compared
            // with the content the file had at construction.
            LastHash = ComputeHash();

            string dir = Path.GetDirectoryName(FilePath);
            string fileName = Path.GetFileName(FilePath);

            Watcher = new FileSystemWatcher(dir)
            {
                Filter = fileName,
                NotifyFilter = NotifyFilters.LastWrite,
                EnableRaisingEvents = true
            };

            Watcher.Changed += OnChanged;
        }

        public event EventHandler<FileChangedEventArgs> ContentChanged;

        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            // An IOException, such as while the file is still open for writing, is retried every
            // 200 ms with no limit on retries, so this handler blocks its thread until the file
            // can be read.
            while (true)
            {
                try
                {
                    lock (Lock)
                    {
                        string newHash = ComputeHash();
                        // A single save often raises several Changed notifications; the later ones
                        // find an equal hash and raise nothing.
                        if (LastHash != newHash)
                        {
                            LastHash = newHash;
                            ContentChanged?.Invoke(this, new FileChangedEventArgs(FilePath));
                        }
                    }
                    break; // success -> exit the loop
                }
                catch (FileNotFoundException)
                {
                    // FileNotFoundException derives from IOException, so this catch must stay
                    // ahead of the IOException one, or a deleted file would be retried forever.
                    ContentChanged?.Invoke(this, new FileChangedEventArgs(FilePath)); // Let it error downstream
                    break;
                }
                catch (IOException)
                {
                    Thread.Sleep(200); // Wait before retrying
                }
            }
        }

        private string ComputeHash()
        {
            using (var sha = SHA256.Create())
            {
                var bytes = File.ReadAllBytes(FilePath);
                return Convert.ToBase64String(sha.ComputeHash(bytes));
            }
        }

        public void Dispose()
        {
            Watcher.Dispose();
        }
    }
}

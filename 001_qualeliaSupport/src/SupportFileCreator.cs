/*
 * Public entry point that wraps one zip archive. Callers add their own files, folders or bytes,
 * then call AddCommonFiles to append the standard diagnostic parts with progress reporting.
 * Dispose releases the archive, and the add methods must not be called after it.
 */
using qualelia.Support.Utilities;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace qualelia.Support
{
    public class SupportFileCreator : IDisposable
    {
        ZipFileCreator zipFileCreator;

        public SupportFileCreator(SupportArchiveSettings settings)
        {
            // FileName is asserted non-null with !, so the settings must supply it.
            zipFileCreator = new ZipFileCreator(settings.FileName!, new ZipFileCreator.Settings 
            { 
                ExcludeFromCompression = settings.ExtensionsExcludedFromCompression 
            });
        }

        public void Dispose()
        {
            if (zipFileCreator != null)
            {
                zipFileCreator.Dispose();
                zipFileCreator = null;
            }
        }

        public void AddFile(string fileName, string? relativeName = null)
        {
            // Without a relative name, the entry takes the file's own name at the archive root.
            zipFileCreator.AddFile(fileName, relativeName ?? Path.GetFileName(fileName));
        }

        public void AddDirectory(string directory, string relativeName, bool includeSubdirectories = true)
        {
            zipFileCreator.AddDirectory(directory, relativeName, includeSubdirectories);
        }

        public void AddBytes(byte[] bytes, string relativeName)
        {
            zipFileCreator.AddBytes(bytes, relativeName);
        }

        public bool AddCommonFiles(CommonFileSettings settings, CancellationToken token)
        {
            // A new reporter is built on each call, so progress restarts at ProgressOffset every
            // time.
            var actReportProgress = new ProgressReporter(settings.ReportProgress, settings.ProgressOffset, settings.ProgressPartition);

            return SupportFileHelper.AddFilesToArchive(zipFileCreator, settings, actReportProgress, token);
        }

        public Task<bool> AddCommonFilesAsync(CommonFileSettings settings, CancellationToken token)
        {
            // Runs the synchronous collection on a thread-pool thread; the same token still
            // cancels it between parts.
            return Task<bool>.Run(() => AddCommonFiles(settings, token));
        }
    }
}

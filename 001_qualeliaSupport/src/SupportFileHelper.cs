/*
 * Collects the standard diagnostic parts into an open archive. AddFilesToArchive runs each
 * selected part in a fixed order (system information, installed software, event logs, installation
 * history, MARX, WIBU), checks the cancellation token before each part and advances the reporter
 * by an equal share after each one. Parts that need an intermediate file write it to a uniquely
 * named temporary path, add it to the archive and delete it in a finally block, and those parts
 * log their failures rather than throw.
 */
using qualelia.Support.Collectors;
using qualelia.Support.Properties;
using qualelia.Support.Utilities;
using System;
using System.IO;
using System.Text;
using System.Threading;
using SystemInformationCollector = qualelia.Support.Collectors.SystemInformationCollector;

namespace qualelia.Support
{
    static class SupportFileHelper
    {
        #region Methods
        private static int CountFileTypes(CommonFileSettings settings)
        {
            int fileTypes = 0;

            if (settings.AddSystemInformation)
                ++fileTypes;
            if (settings.AddInstalledSoftware)
                ++fileTypes;
            if (settings.AddEventLogs)
                ++fileTypes;
            if (settings.AddInstallationHistory)
                ++fileTypes;
            if (settings.AddMarxLicenseInformation) 
                ++fileTypes;
            if (settings.AddWibuLicenseInformation) 
                ++fileTypes;
            return fileTypes;
        }

        /// <summary>
        /// Gives each selected part an equal integer share: with 3 parts the step is 33, so three
        /// steps reach 99 and ReportFinished closes the gap. With no part selected it returns 100,
        /// but no step then runs.
        /// </summary>
        private static int CalcProgressStep(CommonFileSettings settings)
        {
            int fileTypes = CountFileTypes(settings);
            if (fileTypes != 0)
                return 100 / fileTypes;
            return 100;
        }

        /// <summary>
        /// Returns false when cancellation is seen before the first part, between parts or after
        /// the last one; parts already added are not removed here.
        /// </summary>
        public static bool AddFilesToArchive(ZipFileCreator zipFileCreator, CommonFileSettings settings,
                                    ProgressReporter reporter, CancellationToken token)
        {
            int progressStep = CalcProgressStep(settings);

            if (token.IsCancellationRequested)
                return false;

            // System information and installed software have no try/catch of their own, so an
            // exception from either one leaves this method.
            if (settings.AddSystemInformation)
            {
                AddSystemInformation(zipFileCreator, settings, reporter);
                // Each part advances progress once, after it returns, whether or not it added
                // anything.
                reporter.Report(progressStep);
            }

            if (token.IsCancellationRequested)
                return false;

            if (settings.AddInstalledSoftware)
            {
                AddInstalledSoftware(zipFileCreator, reporter);
                reporter.Report(progressStep);
            }

            if (token.IsCancellationRequested)
                return false;

            if (settings.AddEventLogs)
            {
                AddEventLogs(zipFileCreator, reporter, token);
                reporter.Report(progressStep);
            }

            if (token.IsCancellationRequested)
                return false;

            if (settings.AddInstallationHistory)
            {
                AddInstallationHistory(zipFileCreator, reporter, token);
                reporter.Report(progressStep);
            }

            if (token.IsCancellationRequested)
                return false;

            if (settings.AddMarxLicenseInformation)
            {
                AddMarxLicenseInformation(zipFileCreator, reporter, token);
                reporter.Report(progressStep);
            }

            if (token.IsCancellationRequested)
                return false;

            if (settings.AddWibuLicenseInformation)
            {
                AddWibuLicenseInformation(zipFileCreator, settings, reporter, token);
                reporter.Report(progressStep);
            }

            // Reached only when no check returned early, so finish is reported even if the last
            // part was cut short by the token.
            reporter.ReportFinished();

            // A cancel during the WIBU part ends up here: finish has been reported, yet the result
            // is false.
            return !token.IsCancellationRequested;
        }

        private static void AddSystemInformation(ZipFileCreator zipFileCreator, CommonFileSettings settings,
                                                 ProgressReporter reporter)
        {
            // The status is sent before the work starts, so the callback shows which part is
            // running.
            reporter.Report(ReportLevel.Info, Resources.Status_SystemInformation);

            string systemInformation = SystemInformationCollector.GetSystemInformation(settings.GetSystemInformationPrefix, settings.GetSystemInformationSuffix);
            var systemInformationBytes = Encoding.UTF8.GetBytes(systemInformation);
            zipFileCreator.AddBytes(systemInformationBytes, "system_info.txt");
        }

        private static void AddInstalledSoftware(ZipFileCreator zipFileCreator, ProgressReporter reporter)
        {
            reporter.Report(ReportLevel.Info, Resources.Status_InstalledSoftware);

            string softwareInfo = SystemInformationCollector.GetInstalledSoftware();
            var softwareBytes = Encoding.UTF8.GetBytes(softwareInfo);
            zipFileCreator.AddBytes(softwareBytes, "software_info.txt");
        }

        /// <summary>
        /// Exports one named log to a temporary .evtx file and stores it in an EventLog folder
        /// inside the archive. Errors are logged, and the finally block removes the temporary file.
        /// </summary>
        private static void AddEventLog(string eventLogName, ZipFileCreator archiver)
        {
            string entryName = eventLogName + ".evtx";
            string tempFilePath = TemporaryFileGenerator.GetTemporaryFileName("event_log");
            try
            {
                // The exporter returns the path it really wrote, or null; reassigning the variable
                // makes the finally block delete that path, and null means nothing is added.
                tempFilePath = EventLogCollector.ExportEventLog(eventLogName, tempFilePath);
                if (tempFilePath is null)
                    return;
                archiver.AddFile(tempFilePath, Path.Combine("EventLog", entryName));
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Adding Event Viewer log '{eventLogName}' to the archive failed: {ex.Message}");
            }
            finally
            {
                DeleteTemporaryFile(tempFilePath, "Event Viewer log file");
            }
        }

        /// <summary>
        /// Exports Application, then System. A cancel between the two skips System, and the caller
        /// then returns false.
        /// </summary>
        private static void AddEventLogs(ZipFileCreator zipFileCreator, ProgressReporter reporter,
                                         CancellationToken token)
        {
            reporter.Report(ReportLevel.Info, Resources.Status_EventLogs);

            AddEventLog("Application", zipFileCreator);

            if (token.IsCancellationRequested)
            {
                return;
            }

            AddEventLog("System", zipFileCreator);
        }

        private static void AddInstallationHistory(ZipFileCreator zipFileCreator, ProgressReporter reporter,
                                                   CancellationToken token)
        {
            reporter.Report(ReportLevel.Info, Resources.Status_InstallHistory);

            // Either out path may be null, and that history file is then left out.
            InstallationHistoryPaths.GetInstallHistoryFiles(out string installPath32, out string installPath64);

            if (token.IsCancellationRequested)
            {
                return;
            }

            if (installPath32 != null)
                zipFileCreator.AddFile(installPath32, "install_history_x86.txt");

            if (token.IsCancellationRequested)
            {
                return;
            }

            if (installPath64 != null)
                zipFileCreator.AddFile(installPath64, "install_history_x64.txt");
        }

        private static void AddMarxLicenseInformation(ZipFileCreator zipFileCreator, ProgressReporter reporter,
                                                      CancellationToken token)
        {
            reporter.Report(ReportLevel.Info, Resources.Status_MarxLicenses);

            string tempFilePath = TemporaryFileGenerator.GetTemporaryFileName("marx_archive");
            try
            {
                // Wait rethrows a faulted or cancelled task as an AggregateException, which the
                // catch below logs; a null or empty result means no archive was produced.
                var marxArchiveTask = MarxDongleReader.CreateArchiveAsync(tempFilePath, reporter, token);
                marxArchiveTask.Wait();
                string archivePath = marxArchiveTask.Result;
                if (marxArchiveTask.IsFaulted || string.IsNullOrEmpty(archivePath))
                    return;
                zipFileCreator.AddFile(archivePath, "marx.zip");
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Adding MARX license information to the archive failed: {ex.Message}");
            }
            finally
            {
                DeleteTemporaryFile(tempFilePath, "MARX archive");
            }
        }

        private static void AddWibuLicenseInformation(ZipFileCreator zipFileCreator, CommonFileSettings settings,
                                                      ProgressReporter reporter, CancellationToken token)
        {
            reporter.Report(ReportLevel.Info, Resources.Status_WibuLicenses);

            string tempFilePath = TemporaryFileGenerator.GetTemporaryFileName("wibu_archive");
            try
            {
                // Container id and host come from the optional filter and are both null without
                // one; the reader returns the written archive path, or null when there is nothing
                // to add.
                string archivePath = WibuDongleReader.CreateArchive(settings.WibuContainerId?.ContainerId, settings.WibuContainerId?.ContainerHost, tempFilePath, reporter, token);
                if (archivePath is null)
                    return;
                zipFileCreator.AddFile(archivePath, "wibu.zip");
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Adding WIBU license information to the archive failed: {ex.Message}");
            }
            finally
            {
                DeleteTemporaryFile(tempFilePath, "WIBU archive");
            }
        }

        /// <summary>
        /// Missing files and null paths are ignored, and a delete that fails twice is logged at
        /// debug level and swallowed, so callers in finally blocks never see an exception from
        /// here.
        /// </summary>
        public static void DeleteTemporaryFile(string filePath, string fileType)
        {
            if (!File.Exists(filePath))
                return;
            try
            {
                File.Delete(filePath);
            }
            catch (Exception)
            {
                // In some cases, the file might have been used by another process and deleting it directly fails.
                // Wait a second, so that the process might terminate first, and try deleting it a second time.
                Thread.Sleep(1000);
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception e2) 
                { 
                    SupportLogger.Log(ReportLevel.Debug, $"Failed to delete the temporary {fileType}: {e2.Message}"); 
                }
            }
        }
        #endregion
    }
}

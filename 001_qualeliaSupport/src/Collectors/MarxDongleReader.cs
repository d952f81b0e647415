/*
 * Exports license information from an installed dongle viewer program and packs it into a zip
 * archive. The viewer's path and version come from its uninstall registry entry. The viewer is run
 * with a JSON or VWR export argument pointing at a temporary file, whose bytes are read back
 * before the file is deleted. JSON output is parsed and rewritten with the machine name as its
 * container location. CreateArchiveAsync runs the JSON export before the VWR one, so the serial
 * read from the JSON can name both archive entries.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using System.Threading.Tasks;
using qualelia.Support.Data.License;
using qualelia.Support.Utilities;
using Microsoft.Win32;

namespace qualelia.Support.Collectors
{
    public static class MarxDongleReader
    {
        /// <summary>
        /// The lowest installed viewer versions that may be asked for each export format; they are
        /// checked before the viewer is started.
        /// </summary>
        static readonly Version minVersionDongleViewerJson = new(2, 2, 3);
        static readonly Version minVersionDongleViewerVwr = new(1, 6, 1);

        const string uninstallExe = "uninst.exe";
        const string uninstallExePre24 = "uninstall.exe";
        const string dongleViewerExe = "qualeliaDongleViewer.exe";
        /// <summary>
        /// Milliseconds (10 seconds) the viewer may run before waiting for it is cancelled.
        /// </summary>
        const int timeoutExecution = 10_000;

        /// <summary>
        /// Returns filePath if at least one entry was written, an empty string if none was or
        /// anything threw, and null if cancellation is seen between the two exports.
        /// </summary>
        internal static async Task<string> CreateArchiveAsync(
            string filePath, IReporter reporter, CancellationToken token)
        {
            bool bFilesAdded = false;
            try
            {
                using (var zipFile = new ZipFileCreator(filePath, null))
                {
                    // Stays empty unless the JSON export succeeds. A serial of 123 gives entries
                    // 123.json and 123.vwr; otherwise they are marx.json and marx.vwr.
                    string serial = string.Empty;
                    reporter?.Report(ReportLevel.Info,
                        Properties.Resources.Status_MarxJson);
                    var buffer = await GetLocalLicenseInformationAsync(false, token);
                    if (buffer != null)
                    {
                        var lic = JsonSerializer.Deserialize<MarxLicenseInformation>(Encoding.UTF8.GetString(buffer));
                        serial = lic.Serial;
                        lic.ContainerLocation = Environment.MachineName;
                        // Indented output that omits default-valued properties, through both the
                        // ignore condition and the resolver modifier.
                        var options = new JsonSerializerOptions
                        {
                            WriteIndented = true,
                            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
                            TypeInfoResolver = new DefaultJsonTypeInfoResolver
                            {
                                Modifiers = { JsonModifier.ExcludeDefaultValues }
                            }
                        };
                        buffer = JsonSerializer.SerializeToUtf8Bytes(lic, options);
                        zipFile.AddBytes(buffer, (string.IsNullOrEmpty(serial) ? "marx.json" : serial + ".json"));
                        bFilesAdded = true;
                    }
                    // Cancellation is only checked here between exports; the zip creator is
                    // disposed by the using block on return.
                    if (token.IsCancellationRequested)
                        return null;
                    reporter?.Report(ReportLevel.Info,
                        Properties.Resources.Status_MarxVwr);
                    buffer = await GetLocalLicenseInformationAsync(true, token);
                    if (buffer != null)
                    {
                        zipFile.AddBytes(buffer, (string.IsNullOrEmpty(serial) ? "marx.vwr" : serial + ".vwr"));
                        bFilesAdded = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, "MarxDongleReader.CreateArchive failed: " + ex.Message);
                return string.Empty;
            }
            return (bFilesAdded ? filePath : string.Empty);
        }

        /// <summary>
        /// For VWR the viewer's bytes are returned unchanged; for JSON they are parsed and
        /// reserialized with the machine name. Returns null if the viewer is missing or too old,
        /// exits with a nonzero code, times out, or if reading or parsing throws.
        /// </summary>
        public static async Task<byte[]> GetLocalLicenseInformationAsync(bool asVwr, CancellationToken token)
        {
            var fileName = TemporaryFileGenerator.GetTemporaryFileName("marx_export");
            string arguments = asVwr ? $"/export:\"{fileName}\"" : $"/json:\"{fileName}\"";
            var reqVersion = asVwr ? minVersionDongleViewerVwr : minVersionDongleViewerJson;

            try
            {
                if (!await ExecuteDongleViewerAsync(arguments, reqVersion, token))
                    return null;

                var buffer = File.ReadAllBytes(fileName);
                // Only the JSON format is parsed and rewritten; VWR bytes pass straight through.
                if (asVwr || (buffer == null))
                    return buffer;

                var lic = JsonSerializer.Deserialize<MarxLicenseInformation>(Encoding.UTF8.GetString(buffer));
                lic.ContainerLocation = Environment.MachineName;
                JsonSerializerOptions options = new()
                {
                    WriteIndented = true,
                    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
                    TypeInfoResolver = new DefaultJsonTypeInfoResolver
                    {
                        Modifiers = { JsonModifier.ExcludeDefaultValues }
                    }
                };
                return JsonSerializer.SerializeToUtf8Bytes(lic, options);
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, "Reading MARX dongle information failed: " + ex.Message);
                return null;
            }
            finally
            {
                // Runs on every path, including the early null return, so the temporary file is
                // removed even when the viewer never ran.
                SupportFileHelper.DeleteTemporaryFile(fileName, "MARX file");
            }
        }

        /// <summary>
        /// Succeeds only if the uninstall entry's UninstallString can be turned into a path that
        /// contains the viewer executable name.
        /// </summary>
        static bool GetDongleViewerExePathAndVersion(out string exePath, out string version)
        {
            bool bRes = false;
            exePath = string.Empty;
            version = string.Empty;

            try
            {
                var helper = RegistryHelper.CreateRegistryHelperLocalMachine(
                    @"Software\Microsoft\Windows\CurrentVersion\Uninstall\qualeliaDongleViewer", false);
                // If the key cannot be opened or does not exist with the flag false, it is opened
                // again with the flag true.
                if ((helper == null) || !helper.BaseKeyExists())
                {
                    helper?.Dispose();
                    helper = RegistryHelper.CreateRegistryHelperLocalMachine(
                        @"Software\Microsoft\Windows\CurrentVersion\Uninstall\qualeliaDongleViewer", true);
                }
                // if still not found, return false as the version cannot be verified
                if (helper == null)
                    return bRes;

                using (helper)
                {
                    var uninstallString = helper.ReadString("UninstallString", null);
                    version = helper.ReadString("DisplayVersion", string.Empty);
                    if (uninstallString != null)
                    {
                        exePath = uninstallString.Replace(uninstallExe, dongleViewerExe);
                        exePath = exePath.Replace(uninstallExePre24, dongleViewerExe);
                        if (exePath.Contains(dongleViewerExe))
                            bRes = true;
                    }
                }
            }
            catch
            {
            }
            // Registry errors are swallowed and give false; the out values may keep whatever was
            // read before the failure.
            return bRes;
        }

        /// <summary>
        /// True only if the viewer is found, its registry version meets reqVersion, and the process
        /// exits with code 0 before the timeout or caller cancellation.
        /// </summary>
        static async Task<bool> ExecuteDongleViewerAsync(string arguments, Version reqVersion, CancellationToken token)
        {
            if (!GetDongleViewerExePathAndVersion(out string exePath, out string version))
                return false;

            if (!VersionParser.CheckRequiredVersion(reqVersion, version))
                return false;

            Process procDongleViewer = null;
            try
            {
                procDongleViewer = Process.Start(exePath, arguments);
                using (var cts = new CancellationTokenSource())
                {
                    cts.CancelAfter(timeoutExecution);

                    // The linked token fires on either the caller's token or the timeout.
                    // WaitForExitAsync then throws, which is logged below and yields false.
                    using (var ctsLinked = CancellationTokenSource.CreateLinkedTokenSource(token, cts.Token))
                        await procDongleViewer.WaitForExitAsync(ctsLinked.Token);
                }

                return (procDongleViewer.ExitCode == 0);
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, "qualeliaDongleViewer execution failed: " + ex.Message);
                return false;
            }
            finally
            {
                try
                {
                    // A viewer still running after a timeout, cancellation or error is killed so
                    // it does not outlive this call.
                    if (procDongleViewer != null)
                    {
                        if (!procDongleViewer.HasExited)
                            procDongleViewer.Kill();
                    }
                }
                catch (Exception ex)
                {
                    SupportLogger.Log(ReportLevel.Error, "Failed to kill the qualeliaDongleViewer process: " + ex.Message);
                }
                procDongleViewer?.Dispose();
            }
        }
    }
}

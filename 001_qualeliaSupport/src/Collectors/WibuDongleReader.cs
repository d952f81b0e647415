/*
 * Collects CodeMeter license data for one firm code and packs it, with CodeMeter diagnostics, into
 * a zip archive; it also creates receipts and context files for a single container and imports
 * license updates into one. CreateArchive drives the archive. It gathers license information for
 * all containers, or for one when the container id parses. It then adds, in order, a JSON dump, a
 * receipt per container, cmu32 diagnostic output, an export of the CodeMeter server registry key
 * and the CodeMeter log files, checking the cancellation token between steps. CodeMeter calls go
 * through an Api from TryLoadApi and through sessions opened with CmAccess2; access is local-only
 * when the host is empty or is this machine, and network otherwise. Container ids travel as the
 * text "boxMask-serial", which GetContainerLicenseInformation writes and TryParseContainerId reads
 * back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using System.Threading.Tasks;
using CodeMeter;

using qualelia.Support.Data.License;
using qualelia.Support.Properties;
using qualelia.Support.Utilities;

using Microsoft.Win32;

namespace qualelia.Support.Collectors
{
    /// <summary>
    /// Holds no state apart from the two constants; each public entry point builds its own Api and
    /// sessions, and mutable state is shared only through the AccessDetails object passed down
    /// within one query.
    /// </summary>
    public static class WibuDongleReader
    {
        /// <summary>
        /// Firm code used for box content queries, receipt and context-file requests, and item
        /// sessions; entries under other firm codes are not read here.
        /// </summary>
        private const int qualeliaFirmCode = 6000506;   // 0x5B8F7A
        /// <summary>
        /// Bit mask compared against an add-info item's Ctrl in ProcessContainerEntries; when all
        /// its bits are set, the included protected data is also decoded as UTF-8 into the entry's
        /// Coli field.
        /// </summary>
        private const int coli = 16384000; // 0xFA0000

        /// <summary>
        /// Returns filePath only when at least one part was written to the archive. It returns null
        /// when nothing was added, when the token was cancelled at any checkpoint, or when an
        /// exception escaped a step. The zip is a using declaration scoped to the try block, so it
        /// is disposed before the path is returned. If no license information comes back, a minimal
        /// record holding the local CodeMeter version and the machine name is still serialized.
        /// </summary>
        internal static string CreateArchive(string containerId, string containerHost, string filePath, IReporter reporter, CancellationToken token)
        {
            // Set by any step that reports success; each Add step catches its own errors, so one
            // failing part does not stop the later ones.
            bool fileAdded = false;

            try
            {
                // With a null or unparsable containerId this enumerates every container on the
                // host; the result is null when the runtime is missing or, while enumerating, when
                // no session opens or no device for the firm code is found.
                WibuLicenseInformation licenseInformation = GetLicenseInformation(containerId, containerHost);
                if (licenseInformation == null)
                {
                    licenseInformation = new WibuLicenseInformation
                    {
                        CodeMeterVersion = GetLocalCodeMeterVersionAsString(null),
                        Host = Environment.MachineName,
                    };
                }

                // Checked before the ZipFileCreator is constructed for filePath; the later checks
                // return null after some parts have already been written.
                if (token.IsCancellationRequested)
                    return null;

                using ZipFileCreator zipFile = new ZipFileCreator(filePath, null);

                if (reporter != null)
                    reporter.Report(ReportLevel.Info, Resources.Status_WibuJson);
                if (AddJsonToArchive(licenseInformation, zipFile))
                    fileAdded = true;

                if (token.IsCancellationRequested)
                    return null;

                if (reporter != null)
                    reporter.Report(ReportLevel.Info, Resources.Status_WibuReceipts);
                // Receipt creation opens a CodeMeter session per container, which is why it
                // receives the token and checks it inside its loop.
                if (AddLicenseReceipts(licenseInformation, zipFile, token))
                    fileAdded = true;

                if (token.IsCancellationRequested)
                    return null;

                if (reporter != null)
                    reporter.Report(ReportLevel.Info, Resources.Status_WibuCmSupport);
                if (AddCmSupportFileToArchive(zipFile))
                    fileAdded = true;

                if (token.IsCancellationRequested)
                    return null;

                if (reporter != null)
                    reporter.Report(ReportLevel.Info, Resources.Status_WibuCmRegistry);
                if (AddCmRegistrySettings(zipFile))
                    fileAdded = true;

                if (token.IsCancellationRequested)
                    return null;

                if (reporter != null)
                    reporter.Report(ReportLevel.Info, Resources.Status_WibuCmLogs);
                if (AddCmLogs(zipFile))
                    fileAdded = true;
            }
            catch (Exception ex)
            {
                // Each Add step catches its own exceptions, so this handler only sees those from
                // the license query, the version fallback, the ZipFileCreator or the reporter.
                SupportLogger.Log(ReportLevel.Error, $"WibuDongleReader.CreateArchive failed: {ex.Message}");
                return null;
            }

            // Reached after the zip has been disposed; an archive with no entries is reported as
            // null rather than as a path.
            if (!fileAdded)
                return null;

            return filePath;
        }

        /// <summary>
        /// Serializes the license record as indented UTF-8 JSON, and WhenWritingDefault drops
        /// properties holding null, zero or false. The entry is named after the container when
        /// exactly one exists: a single container "3-1234567" gives "3-1234567.json", while zero or
        /// several containers give "wibu.json". Any failure, whether in serialization or in the
        /// zip, is logged and returns false.
        /// </summary>
        private static bool AddJsonToArchive(WibuLicenseInformation licenseInformation, ZipFileCreator zipFile)
        {
            try
            {
                JsonSerializerOptions jsonOptions = new JsonSerializerOptions
                {
                    WriteIndented = true,
                    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
                    TypeInfoResolver = new DefaultJsonTypeInfoResolver
                    {
                        // We do not want to export structs having default values,
                        // otherwise the json file would contain an empty struct
                        Modifiers = { JsonModifier.ExcludeDefaultValues }
                    }
                };

                byte[] data = JsonSerializer.SerializeToUtf8Bytes(licenseInformation, jsonOptions);
                zipFile.AddBytes(data, licenseInformation.Containers.Count == 1
                    ? licenseInformation.Containers[0].ContainerId + ".json"
                    : "wibu.json");
                return true;
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Adding WIBU JSON to the archive failed: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Finds the CodeMeter install directory through the App Paths entry of CodeMeterCC.exe and
        /// runs cmu32.exe from there with --cmdust, writing to a fresh temporary file. The output
        /// is archived only if the process exits within 60 seconds and the file exists; otherwise
        /// the process is killed and false is returned. The temporary file is deleted in finally on
        /// every path, including right after AddFile has returned.
        /// </summary>
        private static bool AddCmSupportFileToArchive(ZipFileCreator zipFile)
        {
            string tempFile = TemporaryFileGenerator.GetTemporaryFileName("cm_support");
            try
            {
                string instDir;
                RegistryHelper helper = RegistryHelper.CreateRegistryHelperLocalMachine("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\CodeMeterCC.exe", false);
                // If the first helper could not be created or its key is absent, the lookup is
                // repeated with the second argument set to true; the first helper is disposed
                // before it is replaced.
                if (helper == null || !helper.BaseKeyExists())
                {
                    helper?.Dispose();
                    helper = RegistryHelper.CreateRegistryHelperLocalMachine("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\CodeMeterCC.exe", true);
                }

                using (helper)
                {
                    // helper may still be null here, in which case instDir becomes null and the
                    // method returns false; a using statement on a null reference is allowed in
                    // C#.
                    instDir = helper?.ReadString("Path", null);
                }

                if (instDir == null)
                    return false;

                string exePath = Path.Combine(instDir, "cmu32.exe");
                if (!File.Exists(exePath))
                    return false;

                ProcessStartInfo psi = new ProcessStartInfo(exePath);
                // The path is quoted directly after -f, with no space, so a temporary path
                // containing spaces stays one argument.
                psi.Arguments = "--cmdust -f\"" + tempFile + "\"";
                // GetTempPath ends with a separator, so GetDirectoryName yields the temp folder
                // itself; for example, "C:\Temp\" becomes "C:\Temp".
                psi.WorkingDirectory = Path.GetDirectoryName(Path.GetTempPath());
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    // A run that finishes but writes no file also takes the Kill branch, just like
                    // a run that exceeds the 60000 ms wait.
                    if (p.WaitForExit(60000) && File.Exists(tempFile))
                    {
                        zipFile.AddFile(tempFile, "CmDust-Result.log");
                        return true;
                    }
                    else
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Adding the CodeMeter support file to the archive failed: {ex.Message}");
            }
            finally
            {
                SupportFileHelper.DeleteTemporaryFile(tempFile, "CodeMeter support file");
            }
            return false;
        }

        /// <summary>
        /// Adds one "&lt;containerId&gt;.WibuCmRaR" entry for each container whose receipt yields
        /// bytes. The container's recorded location is used as host, so a container found on
        /// another machine is reached over the network. Returns true if any receipt was added.
        /// Cancellation returns false even after some were added, and an exception keeps the
        /// entries already written and returns whether there were any.
        /// </summary>
        private static bool AddLicenseReceipts(WibuLicenseInformation licenseInfo, ZipFileCreator zipFile, CancellationToken token)
        {
            bool counter = false;

            try
            {
                foreach (WibuContainer container in licenseInfo.Containers)
                {
                    if (token.IsCancellationRequested)
                        return false;

                    // The error message is discarded here; only the outcome and the bytes matter
                    // for the archive.
                    if (TryCreateWibuFile(container.ContainerId, container.ContainerLocation, true, out byte[] bytesFile, out _))
                    {
                        if (bytesFile != null)
                        {
                            zipFile.AddBytes(bytesFile, container.ContainerId + ".WibuCmRaR");
                            counter = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Adding the WIBU license receipts to the archive failed: {ex.Message}");
            }
            return counter;
        }

        /// <summary>
        /// Exports HKLM\SOFTWARE\WIBU-SYSTEMS\CodeMeter\Server into a temporary file through
        /// RegistryExporter and archives it as "CodeMeter.Server.Registry". On a 64-bit OS the
        /// 64-bit view is chosen, so a 32-bit process reads the native key rather than its
        /// redirected copy. A missing key, a false export result or a missing output file all
        /// return false, and the temporary file is removed in finally.
        /// </summary>
        private static bool AddCmRegistrySettings (ZipFileCreator zipFile)
        {
            string resultFile = TemporaryFileGenerator.GetTemporaryFileName("cm_registry");
            try
            {
                RegistryView registryView = Environment.Is64BitOperatingSystem
                    ? RegistryView.Registry64
                    : RegistryView.Registry32;
                using (RegistryKey localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView))
                using (RegistryKey key = localMachine.OpenSubKey("SOFTWARE\\WIBU-SYSTEMS\\CodeMeter\\Server"))
                {
                    if (key != null
                        && RegistryExporter.ExportRegistry(key, resultFile, true)
                        && File.Exists(resultFile))
                    {
                        zipFile.AddFile(resultFile, "CodeMeter.Server.Registry");
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Adding the CodeMeter registry settings to the archive failed: {ex.Message}");
            }
            finally
            {
                SupportFileHelper.DeleteTemporaryFile(resultFile, "CodeMeter registry settings file");
            }
            return false;
        }

        /// <summary>
        /// Copies every top-level file matching CodeMeter*.log from CodeMeter\Logs under
        /// CommonApplicationData into the archive's Logs\ folder, keeping the file names. A missing
        /// folder returns false. An exception part way through keeps the files already added and
        /// returns true if there was at least one.
        /// </summary>
        private static bool AddCmLogs(ZipFileCreator zipFile)
        {
            bool counter = false;
            try
            {
                string logDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CodeMeter", "Logs");
                if (Directory.Exists(logDir))
                {
                    foreach (string logFilePath in Directory.EnumerateFiles(logDir, "CodeMeter*.log", SearchOption.TopDirectoryOnly))
                    {
                        zipFile.AddFile(logFilePath, "Logs\\" + Path.GetFileName(logFilePath));
                        counter = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Adding the CodeMeter log files to the archive failed: {ex.Message}");
            }
            return counter;
        }

        /// <summary>
        /// Splits the id at '-' and parses the first part as box mask and the second as serial
        /// number, so "3-1234567" gives boxMask 3 and serialNumber 1234567. Empty pieces are
        /// removed and parts after the second are ignored, so "3--1234567" and "3-1234567-9" also
        /// succeed. A box mask above 65535 or fewer than two parts fails. On a false return the
        /// outputs are not reliably zero: if only the serial fails, boxMask keeps its parsed value.
        /// </summary>
        public static bool TryParseContainerId(string containerId, out ushort boxMask, out uint serialNumber)
        {
            boxMask = 0;
            serialNumber = 0;

            if (string.IsNullOrEmpty(containerId))
                return false;
            var containerIdParts = containerId.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            if (containerIdParts.Length < 2)
                return false;
            if (!ushort.TryParse(containerIdParts[0], out boxMask))
                return false;
            if (!uint.TryParse(containerIdParts[1], out serialNumber))
                return false;

            return true;
        }

        /// <summary>
        /// Local-only access is used for a null or empty host and for this machine's own name in
        /// any letter case; any other value, including the text "localhost", goes over the network.
        /// </summary>
        private static CmAccessOption GetAccessOption(string containerHost)
        {
            if (string.IsNullOrEmpty(containerHost) ||
                Environment.MachineName.Equals(containerHost, StringComparison.OrdinalIgnoreCase))
                return CmAccessOption.CM_ACCESS_LOCALONLY;
            return CmAccessOption.CM_ACCESS_NETWORK;
        }

        /// <summary>
        /// Local sessions are always addressed as "localhost", whatever name the caller gave;
        /// network sessions keep the original host.
        /// </summary>
        private static string ConvertContainerHost(CmAccessOption accessOption, string originalContainerHost)
        {
            return accessOption == CmAccessOption.CM_ACCESS_LOCALONLY ? "localhost" : originalContainerHost;
        }

        /// <summary>
        /// Runs receipt creation on the thread pool for this machine, since an empty host means
        /// local-only access; Success is true only when receipt bytes were produced, and
        /// ErrorMessage is null in that case.
        /// </summary>
        public static Task<(bool Success, byte[] BytesReceipt, string ErrorMessage)> CreateLocalWibuReceiptAsync(string containerId)
        {
            return Task.Run(() =>
            {
                bool result = TryCreateWibuFile(containerId, string.Empty, true, out var bytesReceipt, out var error);
                return (result, bytesReceipt, error);
            });
        }

        /// <summary>
        /// Same flow as the receipt variant, but requests a license transfer context file instead
        /// of a receipt.
        /// </summary>
        public static Task<(bool Success, byte[] BytesContextFile, string ErrorMessage)> CreateLocalWibuContextFileAsync(string containerId)
        {
            return Task.Run(() =>
            {
                bool result = TryCreateWibuFile(containerId, string.Empty, false, out var bytesContextFile, out var error);
                return (result, bytesContextFile, error);
            });
        }

        /// <summary>
        /// Shared core of receipt and context-file creation. It parses the id, picks the access
        /// option from the host, loads the API, opens a session on that one box and issues the
        /// request under the fixed firm code. error starts as the generic message with an empty
        /// detail and gains the runtime's last error text and code when the request itself fails.
        /// It is cleared only when bytes come back. A missing runtime, a session that cannot be
        /// opened or an exception all leave the generic message and return false.
        /// </summary>
        private static bool TryCreateWibuFile(string containerId, string containerHost, bool createReceipt, out byte[] bytesFile, out string error)
        {
            bytesFile = null;
            if (!TryParseContainerId(containerId, out var boxMask, out var serialNumber))
            {
                error = Resources.Error_InvalidContainerId;
                return false;
            }

            CmAccessOption accessOption = GetAccessOption(containerHost);

            string errorFormat = createReceipt ? Resources.Error_WibuReceiptCreation : Resources.Error_WibuContextFileCreation;
            // Preset so that every early return below, including the exception path, reports at
            // least the generic failure.
            error = string.Format(errorFormat, string.Empty);

            try
            {
                if (!TryLoadApi(out Api api))
                    return false;

                CmAccess2 cmAccess2 = new CmAccess2
                {
                    BoxMask = boxMask,
                    SerialNumber = serialNumber,
                    Servername = ConvertContainerHost(accessOption, containerHost),
                };

                // The session handle is disposed when this block ends, on success and on failure
                // alike.
                using (var sessionHandle = api.CmAccess2(accessOption, cmAccess2))
                {
                    if (sessionHandle == null)
                        return false;
                    CmLtRequest request = new CmLtRequest
                    {
                        FirmCode = qualeliaFirmCode,
                        Ctrl = CmLtRequest.Option.CM_ACT_LICENSE_CTRL_NONE
                    };
                    if (createReceipt)
                    {
                        if (!TryCreateWibuReceipt(containerId, api, sessionHandle, request, out bytesFile))
                        {
                            error = string.Format(errorFormat, $"{api.CmGetLastErrorText()} ({api.CmGetLastErrorCode2()})");
                            return false;
                        }
                    }
                    else
                    {
                        if (!TryCreateWibuContextFile(containerId, api, sessionHandle, request, out bytesFile))
                        {
                            error = string.Format(errorFormat, $"{api.CmGetLastErrorText()} ({api.CmGetLastErrorCode2()})");
                            return false;
                        }
                    }
                    // A true result from the request helpers is not taken as success unless bytes
                    // came back; otherwise the generic message stays and false is returned.
                    if (bytesFile != null)
                        error = null;
                    return bytesFile != null;
                }
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Failed creating a license {(createReceipt ? "receipt" : "context file")} for WIBU container '{containerId}': {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Requests a license transfer context file with no extra data argument; on failure it logs
        /// the runtime's last error text and code and returns false.
        /// </summary>
        private static bool TryCreateWibuContextFile(string containerId, Api api, HCMSysEntry hCMSysEntry, CmLtRequest request, out byte[] bytesFile)
        {
            if (!api.CmLtCreateContext(hCMSysEntry, CmLtFlags.CM_LICENSETRANSFER_CONTEXT_FILE, request, null, out bytesFile))
            {
                SupportLogger.Log(ReportLevel.Error, $"Failed creating a license context file for WIBU container '{containerId}': {api.CmGetLastErrorText()} ({api.CmGetLastErrorCode2()})");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Requests a receipt with no flags; on failure it logs the last error text and code and
        /// returns false, leaving bytesFile as the API set it.
        /// </summary>
        private static bool TryCreateWibuReceipt(string containerId, Api api, HCMSysEntry hCMSysEntry, CmLtRequest request, out byte[] bytesFile)
        {
            if (!api.CmLtCreateReceipt(hCMSysEntry, CmLtFlags.CM_NONE, request, out bytesFile))
            {
                SupportLogger.Log(ReportLevel.Error, $"Failed creating a license receipt for WIBU container '{containerId}': {api.CmGetLastErrorText()} ({api.CmGetLastErrorCode2()})");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Imports a license update file into a container on this machine, on the thread pool;
        /// ErrorMessage is null on success.
        /// </summary>
        public static Task<(bool Success, string ErrorMessage)> UpdateLocalWibuLicenseAsync(string containerId, byte[] bytesUpdateFile)
        {
            return Task.Run(() =>
            {
                bool result = TryUpdateWibuLicense(containerId, string.Empty, bytesUpdateFile, out var error);
                return (result, error);
            });
        }

        /// <summary>
        /// Uses the same session setup as TryCreateWibuFile, then hands the update bytes to
        /// CmLtImportUpdate as they are. The generic update error is preset for the early returns.
        /// An import failure replaces it with a message carrying the numeric last error code, and
        /// success clears it.
        /// </summary>
        private static bool TryUpdateWibuLicense(string containerId, string containerHost, byte[] bytesUpdateFile, out string error)
        {
            if (!TryParseContainerId(containerId, out var boxMask, out var serialNumber))
            {
                error = Resources.Error_InvalidContainerId;
                return false;
            }

            CmAccessOption accessOption = GetAccessOption(containerHost);

            error = Resources.Error_WibuLicenseUpdate;

            try
            {
                if (!TryLoadApi(out Api api))
                    return false;

                CmAccess2 cmAccess2 = new CmAccess2
                {
                    BoxMask = boxMask,
                    SerialNumber = serialNumber,
                    Servername = ConvertContainerHost(accessOption, containerHost),
                };

                using (var sessionHandle = api.CmAccess2(accessOption, cmAccess2))
                {
                    if (sessionHandle == null)
                        return false;

                    if (!api.CmLtImportUpdate(sessionHandle, CmLtFlags.CM_NONE, bytesUpdateFile))
                    {
                        // The code is read once and reused for both the log entry and the user
                        // message, so both show the same value.
                        var errorCode = (int)api.CmGetLastErrorCode2();
                        SupportLogger.Log(ReportLevel.Error, $"Failed importing a license update file for WIBU container '{containerId}': {api.CmGetLastErrorText()} ({errorCode})");
                        error = String.Format(Resources.Error_WibuLicenseUpdateWithErrorCode, errorCode);
                        return false;
                    }

                    error = null;
                    return true;
                }
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Failed importing a license update file for WIBU container '{containerId}': {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// A null id and host make the query local-only, and because a null id does not parse,
        /// every container on this machine is enumerated.
        /// </summary>
        public static WibuLicenseInformation GetLocalLicenseInformation()
        {
            return GetLicenseInformation(null, null);
        }

        /// <summary>
        /// Builds the AccessDetails for one query. The access option follows the same rule as
        /// GetAccessOption, and a parsable containerId switches to single-container mode with that
        /// box mask and serial. Returns null when the runtime cannot be loaded or when the
        /// enumeration query yields null.
        /// </summary>
        private static WibuLicenseInformation GetLicenseInformation(string containerId, string containerHost)
        {
            if (!TryLoadApi(out Api api))
                return null;

            CmAccessOption accessOption = CmAccessOption.CM_ACCESS_NETWORK;
            if (string.IsNullOrEmpty(containerHost) ||
                Environment.MachineName.Equals(containerHost, StringComparison.OrdinalIgnoreCase))
                accessOption = CmAccessOption.CM_ACCESS_LOCALONLY;

            AccessDetails details = new AccessDetails
            {
                Api = api,
                ServerAddress = ConvertContainerHost(accessOption, containerHost),
                AccessOption = accessOption,
            };

            if (TryParseContainerId(containerId, out ushort boxMask, out uint serialNumber))
            {
                details.QuerySingleContainer = true;
                details.BoxMask = boxMask;
                details.SerialNumber = serialNumber;
            }

            return GetLicenseInformation(details);
        }

        /// <summary>
        /// Returns "Not installed" when no Api was passed and loading one fails, "Unable to get
        /// version" when the runtime returns no version, and the formatted version otherwise;
        /// passing a loaded Api skips the extra probe.
        /// </summary>
        internal static string GetLocalCodeMeterVersionAsString(Api api = null)
        {
            if (api == null && !TryLoadApi(out api))
                return "Not installed";

            Version version = GetLocalCodeMeterVersion(api);
            if (version == null)
                return "Unable to get version";
            return FormatCodeMeterVersion(version);
        }

        /// <summary>
        /// Renders major.minor, then a letter for revisions above 500, then the full four-part
        /// version in parentheses. Revision 501 maps to 'a' and 502 to 'b', so version
        /// 7.60.1234.502 gives "7.60b (7.60.1234.502)". A revision of 500 or less adds no letter.
        /// </summary>
        private static string FormatCodeMeterVersion(Version ver)
        {
            string revString = "";
            if (ver.Revision > 500)
            {
                revString = String.Format("{0}", (char)((int)'a' + (ver.Revision - 501)));
            }
            return ver.ToString(2) + revString + " (" + ver.ToString(4) + ")";
        }

        /// <summary>
        /// Opens a local-only session with the read-version option against "localhost" and asks the
        /// runtime for its version; a new Api is created when none is passed.
        /// </summary>
        private static Version GetLocalCodeMeterVersion(Api api = null)
        {
            if (api == null)
                api = new Api();

            var accessData = new CmAccess2
            {
                Ctrl = CmAccess.Option.CM_ACCESS_READ_VERSION,
                Servername = "localhost",
            };
            using (var sessionHandle = api.CmAccess2(CmAccessOption.CM_ACCESS_LOCALONLY, accessData))
            {
                return api.CmGetVersion(sessionHandle);
            }
        }

        /// <summary>
        /// Probes the runtime with a version query. Only the "no CodeMeter runtime" error makes it
        /// fail, so other errors from the probe still return a usable Api. On failure api is set to
        /// null.
        /// </summary>
        private static bool TryLoadApi(out Api api)
        {
            api = new Api();
            GetLocalCodeMeterVersion(api);
            if (api.CmGetLastErrorCode2() == ErrorCodes2.ERRCM2_NOCODEMETERRUNTIME)
            {
                api = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills in the host name and CodeMeter version, then collects containers either for the
        /// single box in details or for every box the server reports. In enumeration mode it
        /// returns null when the session cannot be opened or no device for the firm code exists. It
        /// returns an empty container list when boxes exist but none yields a container. Containers
        /// that come back null are skipped.
        /// </summary>
        private static WibuLicenseInformation GetLicenseInformation(AccessDetails details)
        {
            Api api = details.Api;

            WibuLicenseInformation wibuLicenseInformation = new WibuLicenseInformation();
            wibuLicenseInformation.Host = Environment.MachineName;
            wibuLicenseInformation.CodeMeterVersion = GetLocalCodeMeterVersionAsString(api);

            List<WibuContainer> wibuContainers = new List<WibuContainer>();

            if (details.QuerySingleContainer)
            {
                WibuContainer container = GetContainerLicenseInformation(details);
                if (container != null)
                    wibuContainers.Add(container);
            }
            else
            {
                // we need to determine all containers
                CmBoxInfo[] boxes;
                bool deviceAvailable = false;
                using (var sessionHandle = api.CmAccess2(details.AccessOption,
                    new CmAccess2
                    {
                        Ctrl = CmAccess.Option.CM_ACCESS_READ_VERSION,
                        Servername = details.ServerAddress,
                    })
                )
                {
                    if (sessionHandle == null)
                        return null;

                    // The host counts as having a device only if box contents for qualeliaFirmCode
                    // are returned with CM_GBCO_PROGRAMDEVICES. If none are found, the whole query
                    // yields null, even when boxes exist.
                    deviceAvailable = api.CmGetBoxContents2(sessionHandle,
                        CmGetBoxContentsOption.CM_GBCO_PROGRAMDEVICES, qualeliaFirmCode, new CmBoxInfo()).Length != 0;

                    // All boxes are listed, not only those carrying the firm code; boxes without
                    // matching entries drop out later when GetContainerLicenseInformation returns
                    // null for them.
                    boxes = api.CmGetBoxes(sessionHandle, CmGetBoxesOption.CM_GBO_ALL_BOXES);
                    api.CmRelease(sessionHandle);
                }

                if (!deviceAvailable)
                    return null;

                // we have an array of containers which need further processing
                foreach (var box in boxes)
                {
                    // details is reused for every box, so BoxMask and SerialNumber must be
                    // overwritten before each call, which reads them as the target of its session.
                    details.BoxMask = box.BoxMask;
                    details.SerialNumber = box.SerialNumber;
                    WibuContainer container = GetContainerLicenseInformation(details);
                    if (container != null)
                        wibuContainers.Add(container);
                }
            }

            // In single-container mode the list is empty when that container could not be opened
            // or has no entries; the result itself is not null then.
            wibuLicenseInformation.Containers = wibuContainers;

            return wibuLicenseInformation;
        }

        /// <summary>
        /// Opens a session on the box named by details and reads its entries for the firm code, its
        /// clock values, location and type, then turns the entries into WibuEntry items. Returns
        /// null when the session cannot be opened.
        /// </summary>
        private static WibuContainer GetContainerLicenseInformation(AccessDetails details)
        {
            CmAccess2 accessData = new CmAccess2
            {
                BoxMask = details.BoxMask,
                SerialNumber = details.SerialNumber,
                Servername = details.ServerAddress,
            };

            Api api = details.Api;
            WibuContainer container = new WibuContainer();

            CmBoxEntry2[] entries = null;

            using (var sessionHandle = api.CmAccess2(details.AccessOption, accessData))
            {
                if (sessionHandle == null)
                    return null;

                entries = api.CmGetBoxContents2(sessionHandle, CmGetBoxContentsOption.CM_GBCO_SHOW_LOW
                    | CmGetBoxContentsOption.CM_GBCO_SHOW_HIGH
                    | CmGetBoxContentsOption.CM_GBCO_CLASS_EFFECTIVE,
                    qualeliaFirmCode,
                    new CmBoxInfo { BoxMask = details.BoxMask, SerialNumber = details.SerialNumber });

                // Without time info, PCTime falls back to the current UTC time, and the box and
                // certified times fall back to DateTime.MinValue.
                CmBoxTime boxTime = api.CmGetInfo(sessionHandle, CmGetInfoOption.CM_GEI_TIME) as CmBoxTime;
                if (boxTime != null)
                {
                    container.PCTime = boxTime.SystemTime.GetDateTime();
                    container.ContainerTime = boxTime.BoxTime.GetDateTime();
                    container.CertifiedTime = boxTime.CertifiedTime.GetDateTime();
                }
                else
                {
                    container.PCTime = DateTime.UtcNow;
                    container.ContainerTime = DateTime.MinValue;
                    container.CertifiedTime = DateTime.MinValue;
                }

                string location = null;
                // Location is the serving computer's name, or its IPv4 address when the name is
                // empty; it stays null when no communication info comes back.
                CmCommunication communication = api.CmGetInfo(sessionHandle, CmGetInfoOption.CM_GEI_EXPANDED
                                                                             | CmGetInfoOption.CM_GEI_COMMUNICATION) as CmCommunication;
                if (communication != null)
                {
                    location = communication.ComputerName;

                    if ((string.IsNullOrEmpty(location)) && (communication.IpV4Address != null))
                        location = communication.IpV4Address;
                }

                container.ContainerLocation = location;
                // Written as "boxMask-serial", the same form TryParseContainerId accepts, so the
                // id can be fed back into the receipt and update calls.
                container.ContainerId = $"{details.BoxMask}-{details.SerialNumber}";
                // Box mask 3 is labelled CmStick and 130 CmActLicense; any other mask is shown by
                // its number, for example "WIBU Container type 5".
                if (details.BoxMask == 3)
                    container.ContainerType = "WIBU CmStick";
                else if (details.BoxMask == 130)
                    container.ContainerType = "WIBU CmActLicense";
                else
                    container.ContainerType = $"WIBU Container type {details.BoxMask}";

                // When box info is available the hardware version is appended, for example "WIBU
                // CmStick v2.4".
                CmBoxInfo info = api.CmGetInfo(sessionHandle, CmGetInfoOption.CM_GEI_BOX_INFO) as CmBoxInfo;
                if (info != null)
                {
                    container.ContainerType += $" v{info.MajorVersion}.{info.MinorVersion}";
                }

                api.CmRelease(sessionHandle);
            } // using sessionHandle

            // Containers that have no entries for qualeliaFirmCode are dropped. This happens even
            // though time, location and type were already read for them.
            if ((entries == null) || (entries.Length == 0))
                return null;

            // Entries are processed after the container session has ended; item queries open
            // sessions of their own.
            container.Entries = ProcessContainerEntries(details, entries);

            return container;
        }

        /// <summary>
        /// Converts each activated box entry into a WibuEntry, copying only the fields whose bits
        /// are set in SetEffectivePios. Fields that are not copied stay at their defaults, and the
        /// JSON options then leave them out. Text and protected data need a separate item session
        /// per product code, opened only when one of those three bits is set. An entry is kept even
        /// when that item session cannot be opened.
        /// </summary>
        private static List<WibuEntry> ProcessContainerEntries(AccessDetails details, CmBoxEntry2[] entries)
        {
            List<WibuEntry> licenseEntries = new List<WibuEntry>();

            foreach (CmBoxEntry2 entry in entries)
            {
                if ((entry.SetEffectivePios & 0x1) == 0)
                    continue; // ignore entries that are not activated

                WibuEntry licEntry = new WibuEntry();
                licEntry.ProductCode = entry.ProductCode;

                // CM_GBCO_CLASS_EFFECTIVE
                if ((entry.SetEffectivePios & 0x00010000) == 0x00010000)
                    licEntry.MaintenancePeriodEnd = entry.MaintenancePeriodEnd.GetDateTime();
                // CM_GBCO_TIME
                if ((entry.SetEffectivePios & 0x00000004) == 0x0000004)
                    licEntry.ExpirationTime = entry.ExpirationTime.GetDateTime();
                // CM_GBCO_UNITCTR
                if ((entry.SetEffectivePios & 0x00000010) == 0x00000010)
                    licEntry.UnitCounter = (int)entry.UnitCounter;
                // CM_GBCO_FLAGS
                if ((entry.SetEffectivePios & 0x00001000) == 0x00001000)
                    licEntry.LicenseQuantity = (int)entry.LicenseQuantity;
                // CM_GBCO_FEATUREMAP
                if ((entry.SetEffectivePios & 0x00000002) == 0x00000002)
                    licEntry.FeatureMap = entry.FeatureMap;

                // merge all item access queries to a single one
                bool getItemText = (entry.SetEffectivePios & 0x00000400) == 0x00000400; // CM_GBCO_USERDATA
                bool getProtectedId = (entry.SetEffectivePios & 0x00000020) == 0x00000020; // CM_GBCO_PBINC
                bool getProtectedData = (entry.SetEffectivePios & 0x00000040) == 0x00000040; // CM_GBCO_PDINC

                if (getItemText || getProtectedId || getProtectedData)
                {
                    CmAccess2 itemAccessData = GenerateItemAccess(details, entry.ProductCode);

                    Api api = details.Api;
                    using (var sessionHandle = api.CmAccess2(details.AccessOption, itemAccessData))
                    {
                        if (sessionHandle != null)
                        {
                            if (getItemText)
                            {
                                string text = api.CmGetInfo(sessionHandle, CmGetInfoOption.CM_GEI_ITEM_TEXT) as string;
                                if (text != null)
                                {
                                    // Only the part after the last NUL is kept, so "abc\0def"
                                    // becomes "def"; text without a NUL is kept whole.
                                    int last = text.LastIndexOf('\0');
                                    if (last >= 0)
                                        text = text.Substring(last + 1);
                                    licEntry.Text = text;
                                }
                            }
                            if (getProtectedId || getProtectedData)
                            {
                                // One add-info query serves both the protected id and the
                                // protected data flags; only the two protected-data kinds are kept
                                // from its items.
                                CmEntryData[] addInfo = api.CmGetInfo(sessionHandle, CmGetInfoOption.CM_GEI_ADDINFO) as CmEntryData[];
                                if (addInfo != null)
                                {
                                    foreach (var entryData in addInfo)
                                    {
                                        var entryOption = CmConvert.ToGlobalEntryOption(entryData.Ctrl);
                                        if ((entryOption == GlobalEntryOption.CM_ENTRY_PROTDATA)
                                            || (entryOption == GlobalEntryOption.CM_ENTRY_PROTDATA_INCLUDE))
                                        {
                                            // Exactly DataLen bytes are copied, and BitConverter's
                                            // dashed uppercase output is compacted, so the bytes
                                            // 0x0A 0xFF become "0AFF".
                                            var data = new byte[entryData.DataLen];
                                            Array.Copy(entryData.Data, data, entryData.DataLen);
                                            string hex = BitConverter.ToString(data).Replace("-", "");
                                            // Plain protected data is a single value, so a later
                                            // item of that kind overwrites an earlier one;
                                            // included data accumulates in order.
                                            if (entryOption == GlobalEntryOption.CM_ENTRY_PROTDATA)
                                                licEntry.ProtectedData = hex;
                                            else if (entryOption == GlobalEntryOption.CM_ENTRY_PROTDATA_INCLUDE)
                                            {
                                                if (licEntry.ExtendedProtectedData == null)
                                                    licEntry.ExtendedProtectedData = new List<string>();
                                                licEntry.ExtendedProtectedData.Add(hex);
                                                // The same raw bytes are also decoded as UTF-8 when
                                                // all bits of coli are set in the item's Ctrl; a
                                                // later match overwrites Coli.
                                                if ((entryData.Ctrl & coli) == coli)
                                                    licEntry.Coli = Encoding.UTF8.GetString(data, 0, data.Length);
                                            }
                                        }
                                    }
                                }
                            }
                            api.CmRelease(sessionHandle);
                        }
                    }
                }

                licenseEntries.Add(licEntry);
            }
            return licenseEntries;
        }

        /// <summary>
        /// Builds access data for one product item on the same box and server as the container
        /// query, using the fixed firm code and the given product code.
        /// </summary>
        private static CmAccess2 GenerateItemAccess(AccessDetails details, uint productCode)
        {
            // We have the data now, so ask item specific stuff
            CmAccess2 itemAccessData = new CmAccess2
            {
                // CM_ACCESS_NOUSERLIMIT (0x000 0100) | CM_ACCESS_STRICT (0x001 0000)
                Ctrl = CmAccess.Option.CM_ACCESS_NOUSERLIMIT
                | CmAccess.Option.CM_ACCESS_STRICT,

                // Item requires a valid firm code, otherwise it can't be accessed
                FirmCode = qualeliaFirmCode,

                ProductCode = productCode,

                BoxMask = details.BoxMask,
                SerialNumber = details.SerialNumber,

                Servername = details.ServerAddress,
            };
            return itemAccessData;
        }

        /// <summary>
        /// Parameter bundle for one license query: the loaded Api, the server address and access
        /// option decided once, and the box being read. It is mutable because enumeration rewrites
        /// BoxMask and SerialNumber for each box.
        /// </summary>
        private sealed class AccessDetails
        {
            internal Api Api { get; set; }

            /// <summary>
            /// Either "localhost" for local-only access or the host as the caller gave it.
            /// </summary>
            internal string ServerAddress { get; set; }

            /// <summary>
            /// Set only when the caller's container id parsed; otherwise every box the server
            /// reports is enumerated.
            /// </summary>
            internal bool QuerySingleContainer { get; set; }

            internal ushort BoxMask { get; set; }

            internal uint SerialNumber { get; set; }

            internal CmAccessOption AccessOption { get; set; }
        }
    }
}

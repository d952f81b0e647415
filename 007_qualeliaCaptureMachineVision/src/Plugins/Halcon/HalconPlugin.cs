/*
 * Registers HALCON as a machine-vision plugin. It finds the HALCON install through environment
 * variables and the configured path, checks the install's version, and loads the HALCON .NET
 * assemblies and native libraries from that install on demand. The static constructor runs once
 * per process: it exports HALCONEXTENSIONS, adds logger extension directories to the DLL search
 * path, and hooks AssemblyResolve to a delegate that can be swapped. ValidatePlugin points that
 * delegate at the current settings, confirms the install, and proves the engine starts by
 * constructing an HDevEngine. HalconPluginSettings stores the paths and debug options as XML,
 * checks them and derives a checksum from them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Xml;

using qualelia.Capture.MachineVision.PluginLib;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;

namespace qualelia.Capture.MachineVision.Plugins.Halcon
{
    public sealed class HalconPlugin : IInternalPlugin, IDisposable
    {
        /// <summary>
        /// This is the lowest file version IsHalconInstalled accepts. An install whose assembly
        /// reports an older version, or whose version cannot be read, counts as not installed.
        /// </summary>
        private static readonly Version minSupportedHalconVersion = new Version(12, 0, 0, 0);
        private const string ENVARNAME_HALCONEXTENSIONS = "HALCONEXTENSIONS";
        private const string ENVARNAME_HALCONROOT = "HALCONROOT";
        private const string ENVARNAME_HALCONARCH = "HALCONARCH";
        private static readonly string halconRootVar;
        private static readonly string halconArchVar;
        private static readonly string halconExtensionsVar;
        private const uint LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 0x00001000;
        /// <summary>
        /// Set after the install's native bin directory has been registered, so
        /// StaticAssemblyResolve registers it at most once per process.
        /// </summary>
        private static bool isHalconBinPathSet = false;

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr AddDllDirectory(string lpPathName);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool SetDefaultDllDirectories(uint directoryFlags);
        
        /// <summary>
        /// HALCONEXTENSIONS is read before the try, so its value is known even if the search-path
        /// calls fail. HALCONROOT and HALCONARCH are read afterwards; here they serve only the
        /// debug log in the instance constructor.
        /// </summary>
        static HalconPlugin()
        {
            halconExtensionsVar = FindHalconEnvVar(ENVARNAME_HALCONEXTENSIONS);
            try
            {
                // Switches the process to the default DLL search directories, which include
                // directories registered with AddDllDirectory. Without this switch, those
                // registrations would not affect plain LoadLibrary lookups.
                SetDefaultDllDirectories(LOAD_LIBRARY_SEARCH_DEFAULT_DIRS);
                if (!string.IsNullOrEmpty(halconExtensionsVar))
                {
                    // The value may come from the user or machine scope rather than the process.
                    // Copying it into the process environment lets code that reads only the
                    // process block see it.
                    Environment.SetEnvironmentVariable(ENVARNAME_HALCONEXTENSIONS, halconExtensionsVar, EnvironmentVariableTarget.Process);

                    // Entries are separated by semicolons. For example, "A;B\qualeliaHalLogger"
                    // yields two entries, and only the second passes the case-insensitive filter
                    // below.
                    string[] extensionDirs = halconExtensionsVar.Split(';');

                    foreach (var dir in extensionDirs)
                    {
                        if (dir.IndexOf("qualeliaHalLogger", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            var libraryPath = Path.Combine(dir, "bin", "x64-win64");
                            IntPtr cookie = AddDllDirectory(libraryPath);
                        
                            // AddDllDirectory returns zero on failure. The Win32 error is logged
                            // and the loop moves on to the next entry.
                            if (cookie == IntPtr.Zero)
                            {
                                int lastError = Marshal.GetLastWin32Error();
                                qualeliaLogger.Log(Level.Exception, $"Error code '{lastError}' while setting Halcon logger directory: '{libraryPath}' ");
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                qualeliaLogger.Log(Level.Exception, string.Format("Could not set environment variable '{0}': {1}",
                    ENVARNAME_HALCONEXTENSIONS, err));
            }

            halconRootVar = FindHalconEnvVar(ENVARNAME_HALCONROOT);
            halconArchVar = FindHalconEnvVar(ENVARNAME_HALCONARCH);

            // The handler is attached once, but it forwards to AssemblyResolveFunc, which
            // ValidatePlugin replaces with a closure over the current settings. While the delegate
            // is null, the handler returns null and resolution proceeds as if unhandled.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                AssemblyResolveFunc?.Invoke(sender, args);
        }
        
        private static Func<object, ResolveEventArgs, Assembly> AssemblyResolveFunc { get; set; }

        public IPluginTypeFactory TypeFactory { get; } = new HalconTypeFactory();

        public string Name { get; }
        public string DisplayName => "MVTec HALCON";
        public string Description => Properties.Resources.PluginDescription;

        public bool IsBroken { get; set; }

        /// <summary>
        /// Name comes from a fresh settings object so that the plugin and its settings report the
        /// same name. The values found by the static constructor are logged, with NONE when a value
        /// is absent.
        /// </summary>
        public HalconPlugin()
        {
            Name = new HalconPluginSettings().Name;
            
            qualeliaLogger.LogFormat(Level.Debug, "Halcon Plugin: 'HALCONROOT' variable: " + 
                (string.IsNullOrEmpty(halconRootVar) ? "NONE" : halconRootVar) + " ", string.Empty);
            
            qualeliaLogger.LogFormat(Level.Debug, "Halcon Plugin: 'HALCONARCH' variable: " + 
                (string.IsNullOrEmpty(halconArchVar) ? "NONE" : halconArchVar) + " ", string.Empty);
        }

        /// <summary>
        /// Looks the variable up in user, machine and process scope, in that order, and returns the
        /// first non-empty value or null. For HALCONROOT, candidates without a supported install
        /// are dropped first. A user value pointing at a removed install therefore falls through to
        /// the machine value.
        /// </summary>
        private static string FindHalconEnvVar(string envVarName)
        {
            IEnumerable<string> envVarCandidates = new[]
            {
                Environment.GetEnvironmentVariable(envVarName, EnvironmentVariableTarget.User),
                Environment.GetEnvironmentVariable(envVarName, EnvironmentVariableTarget.Machine),
                Environment.GetEnvironmentVariable(envVarName, EnvironmentVariableTarget.Process)
            };
            
            // make sure there is an installation of HALCON
            if (envVarName == ENVARNAME_HALCONROOT)
            {
                envVarCandidates = envVarCandidates.Where(x =>
                {
                    Version version;
                    return IsHalconInstalled(x, false, out version);
                });
            }

            // return the first available value, or null if no value is valid
            return envVarCandidates.FirstOrDefault(x => !string.IsNullOrEmpty(x));
        }

        public static string FindHalconRootEnvVar()
        {
            return FindHalconEnvVar(ENVARNAME_HALCONROOT);
        }

        /// <summary>
        /// Accepts a directory only if it exists and contains bin\dotnet35\halcondotnet.dll. This
        /// checks that the file is present, not its version.
        /// </summary>
        private static bool IsHalconRootPathValid(string directory)
        {
            if (string.IsNullOrEmpty(directory))
            {
                return false;
            }
            if (!Directory.Exists(directory))
            {
                return false;
            }
            var halconDotNetBasePath = Path.Combine(directory, Path.Combine("bin", "dotnet35", "halcondotnet.dll"));
            if (!File.Exists(halconDotNetBasePath))
            {
                return false;
            }
            return true;
        }

        public static bool IsHalconInstalled(string halconPath, bool usingHalconXL, out Version version)
        {
            version = new Version();
            try
            {
                if (!string.IsNullOrEmpty(halconPath) && Directory.Exists(halconPath))
                {
                    var pathToAssembly = Path.Combine(halconPath, 
                        usingHalconXL ? Path.Combine("bin", "dotnet35", "halcondotnetxl.dll") : Path.Combine("bin", "dotnet35", "halcondotnet.dll"));
                    var versionInfo = FileVersionInfo.GetVersionInfo(pathToAssembly);
                    version = new Version(versionInfo.FileVersion);
                }
            }
            catch (Exception e)
            {
                qualeliaLogger.DebugFormat("Failed to determine version of {0}: {1}", 
                    (usingHalconXL ? "halcondotnetxl.dll" : "halcondotnet.dll"), e.Message);
            }
            return version >= minSupportedHalconVersion;
        }

        /// <summary>
        /// No minimum requirements are checked: the iterator yields nothing.
        /// </summary>
        public IEnumerable<PluginMessage> CheckMinRequirements(PluginSettings settings)
        {
            yield break;
        }

        // Verifies whether we can correctly start the Halcon engine
        public IEnumerable<PluginMessage> ValidatePlugin(PluginSettings settings)
        {
            // A failed cast leaves halconSettings null. The null path then fails the install
            // check, and the error text shows an empty path.
            var halconSettings = settings as HalconPluginSettings;
            var plm = new List<PluginMessage>();

            // This must be set before CheckHDevEngine runs, because the HALCON types it uses are
            // loaded from the configured install through this delegate. Each call replaces the
            // delegate, so the most recent settings win.
            AssemblyResolveFunc = (sender, args) => {
            	return StaticAssemblyResolve(sender, args, settings);
            };

            // An invalid install returns this single error at once, and the engine is not tried.
            if (!IsHalconInstalled(halconSettings?.HalconInstallPath, halconSettings?.HalconXL ?? false, out _))
            {
                plm.Add(new PluginMessage
                {
                    MessageType = QualeliaMessageType.Error,
                    Text = string.Format(Properties.Resources.ErrorInvalidHalconInstall, halconSettings?.HalconInstallPath)
                });
                return plm;
            }

            if (!CheckHDevEngine(out string hdevError))
            {
                plm.Add(new PluginMessage
                {
                    MessageType = QualeliaMessageType.Error,
                    Text = string.Format(Properties.Resources.ErrorHalconInitialize, hdevError)
                });
            }

            return plm;
        }

        /// <summary>
        /// Resolves only halcondotnet and hdevenginedotnet from the configured install and returns
        /// null for everything else, so the default failure or other handlers apply. Resource
        /// lookups whose names end in "resources" are skipped. With HalconXL set, a request for
        /// hdevenginedotnet loads bin\dotnet35\hdevenginedotnetxl.dll.
        /// </summary>
        private static Assembly StaticAssemblyResolve(object sender, ResolveEventArgs args, PluginSettings settings)
        {
            var assemblyName = new AssemblyName(args.Name);
            var name = assemblyName.Name;

            if (name.EndsWith("resources") ||
                !(name.Contains("halcondotnet") || name.Contains("hdevenginedotnet")))
            {
                return null;
            }

            var halconSettings = settings as HalconPluginSettings;
            string assemblyPath = null;
            var halconDir = halconSettings?.HalconInstallPath;
            if (!string.IsNullOrEmpty(halconDir) && Directory.Exists(halconDir))
            {
                assemblyPath = Path.Combine(halconDir,
                    Path.Combine("bin", "dotnet35", name + (halconSettings.HalconXL ? "xl" : string.Empty) + ".dll"));

                // The native bin directory is registered on the first resolve that has a usable
                // install path. The flag is set even if AddDllDirectory fails, so a failure is
                // logged once and the registration is not retried.
                if (!isHalconBinPathSet)
                {
                    var libraryPath = Path.Combine(halconDir, Path.Combine("bin", "x64-win64"));
                    IntPtr cookie = AddDllDirectory(libraryPath);
                        
                    if (cookie == IntPtr.Zero)
                    {
                        int lastError = Marshal.GetLastWin32Error();
                        qualeliaLogger.Log(Level.Exception, $"Error code '{lastError}' while setting Halcon bin directory: '{libraryPath}' ");
                    }
                    isHalconBinPathSet = true;
                }
            }

            // With no usable path or file the result is null. Load errors below are logged and
            // also become null.
            if (string.IsNullOrEmpty(assemblyPath) || !File.Exists(assemblyPath))
            {
                return null;
            }

            try
            {
                return Assembly.LoadFrom(assemblyPath);
            }
            catch (Exception exSolution)
            {
                qualeliaLogger.DebugFormat("Error loading assembly {0}: {1}", name, exSolution.Message);
            }
            return null;
        }

        /// <summary>
        /// Constructs an HDevEngine and disposes it at once to prove the engine can start. On
        /// failure, errorMessage holds text for the caller; for engine exceptions this text
        /// includes the HALCON error code.
        /// </summary>
        private bool CheckHDevEngine(out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                using (new HalconDotNet.HDevEngine())
                    return true;
            }
            catch (HalconDotNet.HDevEngineException ex)
            {
                errorMessage = string.Format(Properties.Resources.ErrorLoadingHalcon, 
                    ex.HalconError, ex.Message);
                qualeliaLogger.Log(Level.Exception, errorMessage);
            }
            catch (BadImageFormatException)
            {
                // BadImageFormatException means a binary had the wrong format, and it is reported
                // with the bitness message.
                errorMessage = string.Format(Properties.Resources.ErrorLoadingHalconBitness, "64", "32");
                qualeliaLogger.Log(Level.Exception, errorMessage);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                qualeliaLogger.Log(ex);
            }

            return false;
        }

        public void Dispose()
        {
            // nothing to dispose
        }
    }

    /// <summary>
    /// DebugSettings starts out non-null, so SaveToXml and GetChecksum can use it without loading
    /// first.
    /// </summary>
    public sealed class HalconPluginSettings : PluginSettings
    {
        public DebugSettings DebugSettings { get; set; } = new DebugSettings();
        public bool HalconXL { get; set; }
        public string HDevProgramPath { get; set; }
        public string ExternalProcedurePath { get; set; }
        public string HalconInstallPath { get; set; }

        public override void LoadFromXml(XmlNode node)
        {
            HalconXL = XmlHelper.LoadElementBool(node, "UseHalconXL");
            HDevProgramPath = XmlHelper.LoadElementString(node, "HDevProgramPath");
            ExternalProcedurePath = XmlHelper.LoadElementString(node, "ExternalProcedurePath");
            HalconInstallPath = XmlHelper.LoadElementString(node, "HalconInstallPath");
            // The XmlNode indexer returns null when DebugConfiguration is absent, and
            // DebugSettings then falls back to its defaults.
            DebugSettings = new DebugSettings(node["DebugConfiguration"]);
        }

        public override void SaveToXml(XmlWriter xmlOut)
        {
            xmlOut.WriteElementString("UseHalconXL", HalconXL ? "1" : "0");
            xmlOut.WriteElementString("HDevProgramPath", HDevProgramPath);
            xmlOut.WriteElementString("ExternalProcedurePath", ExternalProcedurePath);
            xmlOut.WriteElementString("HalconInstallPath", HalconInstallPath);
            // Debug options are nested in DebugConfiguration, the element that LoadFromXml reads
            // them back from.
            xmlOut.WriteStartElement("DebugConfiguration");
            DebugSettings.SaveToXml(xmlOut);
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// Runs every check and collects all errors, in the order program path, procedure path,
        /// install path. An empty list means the settings are valid.
        /// </summary>
        public override IEnumerable<PluginMessage> ValidateSettings()
        {
            var plm = new List<PluginMessage>();
            CheckHDevProgramPath(plm);
            CheckExternalProcedurePath(plm);
            CheckHalconInstallPath(plm);
            return plm;
        }

        private void CheckExternalProcedurePath(List<PluginMessage> messageList)
        {
            // Valid when empty
            if (!string.IsNullOrWhiteSpace(ExternalProcedurePath))
            {
                var bPathValid = false;
                var errorMessage = string.Empty;
                try
                {
                    // GetFullPath resolves a relative path against the current directory and
                    // throws on malformed input. That exception's message becomes the error
                    // detail.
                    var filePath = Path.GetFullPath(ExternalProcedurePath);
                    if (!string.IsNullOrEmpty(filePath) && Directory.Exists(filePath))
                    {
                        bPathValid = true;
                    }
                    else
                    {
                        errorMessage = Properties.Resources.DirectoryDoesNotExist;
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    qualeliaLogger.DebugFormat("Error constructing full external procedure path: {0}", ex.Message);
                }
                if (!bPathValid)
                {
                    messageList.Add(new PluginMessage
                    {
                        MessageType = QualeliaMessageType.Error,
                        Text = Properties.Resources.ErrorInvalidExternalProcPath + " " + errorMessage
                    });
                }
            }
        }

        /// <summary>
        /// Unlike the procedure path, the program path is required: an empty value reports an error
        /// with no detail text.
        /// </summary>
        private void CheckHDevProgramPath(List<PluginMessage> messageList)
        {
            bool bPathValid = false;
            var errorMessage = string.Empty;
            if (!string.IsNullOrEmpty(HDevProgramPath))
            {
                try
                {
                    string filePath = Path.GetFullPath(HDevProgramPath);
                    if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                    {
                        bPathValid = true;
                    }
                    else
                    {
                        errorMessage = Properties.Resources.ErrorFileDoesNotExist;
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    qualeliaLogger.DebugFormat("Error constructing full path of HALCON program: {0}", ex.Message);
                }
            }
            if (!bPathValid)
            {
                messageList.Add(new PluginMessage
                {
                    MessageType = QualeliaMessageType.Error,
                    Text = Properties.Resources.ErrorInvalidHDevProgPath + " " + errorMessage
                });
            }

        }

        /// <summary>
        /// Checks in two stages. First the path must name an existing directory; then that
        /// directory must hold a supported install for the chosen XL mode. A null or empty path
        /// makes GetFullPath throw, and the exception's message becomes the detail.
        /// </summary>
        private void CheckHalconInstallPath(List<PluginMessage> messageList)
        {
            var bPathValid = false;
            var errorMessage = string.Empty;

            string filePath = null;
            try
            {
                filePath = Path.GetFullPath(HalconInstallPath);
                if (!string.IsNullOrEmpty(filePath) && Directory.Exists(filePath))
                {
                    bPathValid = true;
                }
                else
                {
                    errorMessage = Properties.Resources.DirectoryDoesNotExist;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                qualeliaLogger.DebugFormat("Error constructing full external procedure path: {0}", ex.Message);
            }

            // check whether halcon dot net assemblies are found
            try
            {
                if (bPathValid && !HalconPlugin.IsHalconInstalled(filePath, HalconXL, out _))
                {
                    bPathValid = false;
                    // For an existing directory without a supported install, the resolved path
                    // itself is the detail placed in the error text.
                    errorMessage = filePath;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                qualeliaLogger.DebugFormat("Error verifying HALCON install path: {0}", ex.Message);
            }

            if (!bPathValid)
            {
                messageList.Add(new PluginMessage
                {
                    MessageType = QualeliaMessageType.Error,
                    Text = string.Format(Properties.Resources.ErrorInvalidHalconInstall, errorMessage) ?? ""
                });
            }
        }

        public override int GetChecksum()
        {
            // Every setting feeds one string, so editing any field normally changes the hash. The
            // bool appears as True or False, and the debug checksum as its decimal digits.
            return ((this.HDevProgramPath ?? string.Empty) +
                (this.ExternalProcedurePath ?? string.Empty) +
                HalconXL +
                DebugSettings.GetChecksum() +
                (HalconInstallPath ?? string.Empty)).GetHashCode();
        }
    }
}

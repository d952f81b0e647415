using qualelia.Capture.MachineVision.Plugins.Python.Numpy;
using qualelia.Capture.MachineVision.PluginLib;
using qualelia.Logging;
using Python.Runtime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace qualelia.Capture.MachineVision.Plugins.Python
{
    /// <summary>
    /// Class which initializes the python engine with the correct settings
    /// </summary>
    public static class PythonEngineInitializer
    {
        /// <summary>
        /// The "python3.X" folder that CheckIfValidPythonHomeDirectory found on Unix.
        /// </summary>
        private static string unixPythonVersion;

        /// <summary>
        /// Initializes the engine with the given plugin settings.
        /// </summary>
        /// <param name="pluginSettings">the plugin settings</param>
        /// <param name="outputMessages">The list where output messages should be added to</param>
        public static void Initialize(PythonPluginSettings pluginSettings, List<PluginMessage> outputMessages)
        {
            try
            {
                // The engine can be initialized only once per process, so a second call keeps the
                // first settings even if the plugin settings changed in between.
                if (PythonEngine.IsInitialized)
                    return;

                var scriptDirectory = Path.GetDirectoryName(pluginSettings.ScriptFilePath);
                // A trailing backslash is trimmed so that Directory.GetParent returns the real
                // parent rather than the same folder.
                var pythonDirectory = pluginSettings.PythonEnvironmentPath.TrimEnd('\\');

                // When the folder is a venv, the home entry of pyvenv.cfg replaces it, so every
                // check and path below uses the base installation, not the venv.
                var venvConfig = CheckIfVirtualEnvironment(pythonDirectory);
                if (venvConfig != null)
                {
                    pythonDirectory = venvConfig.Home;
                }

                CheckIfValidPythonHomeDirectory(pythonDirectory);

                //PythonEngine.PythonHome is deprecated from version 3.5 on, but some users need it.
                //The warning is suppressed for this use.
#pragma warning disable 618
                try
                {
                    // PythonHome has to be set before PythonEngine.Initialize, as do the Python
                    // path and the DLL chosen in CheckIfValidPythonHomeDirectory.
                    PythonEngine.PythonHome = pythonDirectory;
                }
                catch (MissingMethodException) { } //The method does not exist in 3.7
#pragma warning restore 618
                SetPythonPath(scriptDirectory, pythonDirectory, venvConfig);
                SetEnvironmentPath(venvConfig, pythonDirectory);

                // With a venv the site module must not run during startup, because sys.prefix is
                // not yet pointing at the venv; site.main is run by hand further down instead.
                if(venvConfig != null)
                    PythonEngine.SetNoSiteFlag();

                PythonEngine.Initialize();
                // This releases the GIL held by the initializing thread, so every later use of
                // Python must acquire it through Py.GIL.
                PythonEngine.BeginAllowThreads();

                if (venvConfig != null)
                {
                    using (Py.GIL()) //Use GIL to import with venv
                    {
                        using (dynamic sys = Py.Import("sys"))
                        {
                            // These values must be in place before site.main runs, since site
                            // builds the site-packages paths from sys.prefix.
                            sys.prefix = venvConfig.VenvDirectory; // from pyvenv.cfg
                            sys.base_prefix = pythonDirectory;     // from pyvenv.cfg
                            sys.executable = Path.Combine(venvConfig.VenvDirectory, "Scripts", "python.exe");

                            using (dynamic site = Py.Import("site"))
                            {
                                // Turning off the user site directory keeps packages from the user
                                // profile out of the venv.
                                site.ENABLE_USER_SITE = false;
                                site.main();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // No error is thrown to the caller; a failure is only logged and added to
                // outputMessages, and the engine stays uninitialized.
                qualeliaLogger.LogFormat(Level.Exception, "Error while trying to initialize Python engine: {0}", ex);
                outputMessages.Add(new PluginMessage
                {
                    MessageType = QualeliaMessageType.Error,
                    Text = Properties.Resources.ErrorPythonEngineCouldNotBeInitialized,
                });
            }
        }

        /// <summary>
        /// Will check if the python home directory is valid and contains the file and folder structure we need
        /// </summary>
        /// <param name="pythonDirectory">the python directory</param>
        private static void CheckIfValidPythonHomeDirectory(string pythonDirectory)
        {
            //Check if python directory exists
            if (!Directory.Exists(pythonDirectory))
                throw new ArgumentException("Python directory does not exist: " + pythonDirectory, nameof(pythonDirectory));
            //Unix (Mono): <home>/lib/python3.X and libpython3.X.so.1.0 in <home>/lib or one of its subfolders
            if (Path.DirectorySeparatorChar == '/')
            {
                CheckIfValidUnixPythonHomeDirectory(pythonDirectory);
                return;
            }
            //Check if DLLs exists
            if (!Directory.Exists(Path.Combine(pythonDirectory, "DLLs")))
                throw new ArgumentException("Python DLLs directory does not exist: " + Path.Combine(pythonDirectory, "DLLs"), nameof(pythonDirectory));
            //Check if Lib exists
            if (!Directory.Exists(Path.Combine(pythonDirectory, "Lib")))
                throw new ArgumentException("Python Lib directory does not exist: " + Path.Combine(pythonDirectory, "Lib"), nameof(pythonDirectory));
            //Check if Lib\site-packages exists
            if (!Directory.Exists(Path.Combine(pythonDirectory, "Lib", "site-packages")))
                throw new ArgumentException("Python site-packages directory does not exist: " + Path.Combine(pythonDirectory, "Lib", "site-packages"), nameof(pythonDirectory));
            //We have to specify the python version for the DLL because if we have for example python 3.4 and 3.5 we might use the 3.5 version with the 3.4 dlls which would casuse a crash
            string pythonDLLContainingDirectory = null;

            // Only the supported minor versions are probed, in ascending order, so if several DLLs
            // are present the lowest one is used, e.g. python38.dll before python39.dll.
            for (int i = PythonPlugin.MinSupportedPythonVersion.Minor; i <= PythonPlugin.MaxSupportedPythonVersion.Minor; i++)
            {
                string path = Path.Combine(pythonDirectory, $"python3{i}.dll");
                if (File.Exists(path))
                {
                    //We have found a lib dir that contains the dll
                    pythonDLLContainingDirectory = path;
                    break;
                }
            }

            if(String.IsNullOrEmpty(pythonDLLContainingDirectory))
            {
                throw new ArgumentException(string.Format(Properties.Resources.ErrorNoSupportedPyhtonExe, pythonDirectory));
            }

            // Runtime.PythonDLL must be set before the engine starts, or Python.NET cannot load
            // the interpreter.
            Runtime.PythonDLL = pythonDLLContainingDirectory;

            //Use the correct python DLL the user wants to use (relevant for python 3.8 in our installer)
            if (Runtime.PythonDLL == null)
            {
                throw new ArgumentException(string.Format(Properties.Resources.ErrorNoSupportedPyhtonExe, pythonDirectory));
            }
        }

        private static void CheckIfValidUnixPythonHomeDirectory(string pythonDirectory)
        {
            string libDirectory = Path.Combine(pythonDirectory, "lib");
            for (int i = PythonPlugin.MinSupportedPythonVersion.Minor; i <= PythonPlugin.MaxSupportedPythonVersion.Minor; i++)
            {
                if (!Directory.Exists(Path.Combine(libDirectory, $"python3.{i}")))
                    continue;
                string library = new[] { libDirectory }.Concat(Directory.GetDirectories(libDirectory))
                    .Select(directory => Path.Combine(directory, $"libpython3.{i}.so.1.0")).FirstOrDefault(File.Exists);
                if (library == null)
                    continue;
                Runtime.PythonDLL = library;
                unixPythonVersion = $"python3.{i}";
                return;
            }
            throw new ArgumentException(string.Format(Properties.Resources.ErrorNoSupportedPyhtonExe, pythonDirectory));
        }

        /// <summary>
        /// Sets the python path based on the scriptDirectory, pythonDirectory and venvConfig.
        /// </summary>
        /// <param name="scriptDirectory">the script directory (where the opertion that should be executed lives)</param>
        /// <param name="pythonDirectory">the python directory</param>
        /// <param name="venvConfig">the venv config or null if no venv is used</param>
        private static void SetPythonPath(string scriptDirectory, string pythonDirectory, VenvConfig venvConfig)
        {
            StringBuilder pathBuilder = new StringBuilder();
            if (Path.DirectorySeparatorChar == '/') //Unix (Mono): the interpreter's lib folders, joined with ':'
            {
                string libDirectory = Path.Combine(pythonDirectory, "lib");
                var entries = new List<string> { Path.Combine(libDirectory, unixPythonVersion), Path.Combine(libDirectory, unixPythonVersion, "lib-dynload") };
                entries.AddRange(new[] { Path.Combine(libDirectory, "python3", "dist-packages"), Path.Combine(libDirectory, unixPythonVersion, "site-packages") }.Where(Directory.Exists));
                entries.Add(scriptDirectory);
                PythonEngine.PythonPath = string.Join(Path.PathSeparator.ToString(), entries);
                return;
            }
            // The entries are separated by semicolons, and the script directory comes last, so
            // modules from the installation take precedence over a script module with the same
            // name.
            pathBuilder.Append(pythonDirectory + @"\DLLs;");
            pathBuilder.Append(pythonDirectory + @"\Lib;");
            if(venvConfig != null)
            {
                // The venv site-packages are placed before the base ones, so packages installed in
                // the venv take precedence.
                pathBuilder.Append(venvConfig.VenvDirectory + @"\Lib\site-packages;");
                if(venvConfig.IncludeSystemSitePackages)
                    pathBuilder.Append(pythonDirectory + @"\Lib\site-packages;");
                Environment.SetEnvironmentVariable("VIRTUAL_ENV", venvConfig.VenvDirectory, EnvironmentVariableTarget.Process);
            }
            else
            {
                pathBuilder.Append(pythonDirectory + @"\Lib\site-packages;");
            }
            
            pathBuilder.Append(scriptDirectory);

            PythonEngine.PythonPath = pathBuilder.ToString();
        }

        /// <summary>
        /// Sets the environment path based on the venvConfig and the pythonDirectory.
        /// Interal Python engine uses  the environment path variable, thus it is important to set it correctly.
        /// </summary>
        /// <param name="venvConfig">the virtual environment config or null if no venv is used</param>
        /// <param name="pythonDirectory">the python directory</param>
        private static void SetEnvironmentPath(VenvConfig venvConfig, string pythonDirectory)
        {
            string environmentPath = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process) ?? String.Empty;
            if (venvConfig?.VenvDirectory != null) //Set venv scrips directory to environment variable
            {
                // The venv Scripts folder is put at the front of PATH so it is searched first,
                // while a plain installation is appended at the end. An empty PATH gets no leading
                // separator.
                environmentPath = Path.Combine(venvConfig.VenvDirectory, "Scripts") + (String.IsNullOrEmpty(environmentPath) ? String.Empty : Path.PathSeparator + environmentPath);
            }
            else //Set python directory to environment variable
            {
                if (!String.IsNullOrEmpty(environmentPath))
                    environmentPath += Path.PathSeparator;
                environmentPath += pythonDirectory;
            }
            Environment.SetEnvironmentVariable("PATH", environmentPath, EnvironmentVariableTarget.Process);
        }

        /// <summary>
        /// Checks if the given directory contains the python executable
        /// If thats the case, its most likely a virtual environment or python is in PATH
        /// Checks if there is a pyvenv.cfg and loads it.
        /// </summary>
        /// <param name="directory">the pythonDirectory which might containt venv</param>
        /// <returns>the correct venv directory which should be used</returns>
        private static VenvConfig CheckIfVirtualEnvironment(string directory)
        {
            try
            {
                string pythonExecutableLocation = Path.Combine(directory, "python.exe");
                if (!File.Exists(pythonExecutableLocation))
                    throw new ArgumentException("Could not locate python.exe in: " + pythonExecutableLocation);

                // A venv keeps python.exe in its Scripts folder and pyvenv.cfg one level up, so
                // the config is looked for in the parent folder.
                string venvDirectory = Directory.GetParent(directory)?.FullName;
                if (String.IsNullOrEmpty(venvDirectory))
                {
                    return null;
                }

                if (!File.Exists(Path.Combine(venvDirectory, "pyvenv.cfg")))
                {
                    return null;
                }

                return VenvConfig.Load(Path.Combine(venvDirectory, "pyvenv.cfg"));
            }
            catch(Exception ex)
            {
                // Any failure, including a missing python.exe, is logged and treated as "no venv",
                // so initialization continues with the directory as given.
                qualeliaLogger.Log(ex);
            }

            return null;
        }
    }
}

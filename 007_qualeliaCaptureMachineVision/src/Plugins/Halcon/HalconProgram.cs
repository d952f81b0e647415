/*
 * Runs a HALCON HDevelop program through an HDevEngine that it creates during validation and owns
 * until disposal. Validate checks the plugin settings, requires HALCON 13 or later when debugging
 * is on, creates the engine with JIT compilation enabled and builds the dev program. Start can
 * then launch the engine's debug server, and Stop shuts it down again.
 */
using System.Runtime.CompilerServices;
using qualelia.Capture.MachineVision.Config;
using qualelia.Logging;
using HalconDotNet;

namespace qualelia.Capture.MachineVision.Plugins.Halcon
{
    public sealed class HalconProgram : MVisionProgram
    {
        /// <summary>
        /// Set only once the engine has been constructed, so Dispose leaves alone an engine that
        /// was never created.
        /// </summary>
        private bool isEngineInitialized;
        private HDevEngine engine;

        /// <summary>
        /// Captured in Validate and read by Start and Stop. Validate must therefore run first for
        /// debugging to take effect.
        /// </summary>
        private DebugSettings debugConfig;

        public override bool Validate(ProgramSettings settings, IWCFValidationCallback cb)
        {
            var halconSettings = settings.PluginSettings as HalconPluginSettings;

            if (!ValidatePluginSetting(halconSettings, cb))
                return false;

            debugConfig = halconSettings.DebugSettings;

            // Debugging requires major version 13. An install reporting 12.x passes the plugin
            // check but fails here.
            if (debugConfig?.Enabled ?? false)
            {
                if (!HalconPlugin.IsHalconInstalled(
                    halconSettings.HalconInstallPath, halconSettings.HalconXL, out var version) || 
                    version.Major < 13)
                {
                    CallbackContext.ReportSafe(cb, WCFValidationMessageType.Error,
                        Properties.Resources.ErrorDebugInvalidVersion);
                    return false;
                }
            }
            
            try
            {
                engine = new HDevEngine();
                engine.SetEngineAttribute("execute_procedures_jit_compiled", "true");
                isEngineInitialized = true;

                var halconPluginSettings = settings.PluginSettings as HalconPluginSettings;

                if (!string.IsNullOrWhiteSpace(halconPluginSettings?.ExternalProcedurePath))
                {
                    engine.SetProcedurePath(halconPluginSettings?.ExternalProcedurePath);
                }
                

                DevProgram = Plugin.TypeFactory.CreateDevProgram(halconPluginSettings);
            }
            catch (HDevEngineException ex)
            {
                CallbackContext.ReportSafe(cb, WCFValidationMessageType.Error, 
                    string.Format(Properties.Resources.ErrorHalconInitialize, ex.Message));
                return false;
            }

            return base.Validate(settings, cb);
        }

        public override bool Start(IWCFValidationCallback cb, long startTime)
        {
            // If the debug server fails to start, Start aborts before the base class runs the
            // program.
            if (debugConfig != null && debugConfig.Enabled && !StartDebugServer())
            {
                return false;
            }

            return base.Start(cb, startTime);
        }

        private bool StartDebugServer()
        {
            try
            {
                // JIT compilation is switched off while the debug server runs; StopDebugServer
                // switches it back on.
                engine.SetEngineAttribute("execute_procedures_jit_compiled", "false");
                engine.SetEngineAttribute("debug_port", debugConfig.Port);
                engine.SetEngineAttribute("debug_password", debugConfig.Password);
                engine.StartDebugServer();
            }
            catch (System.Exception ex)
            {
                qualeliaLogger.LogFormat(Level.Exception, "Error starting the debug server: {0}", ex.Message);
                return false;
            }

            return true;
        }

        public override bool Stop(bool bFullStop)
        {
            // The base stop runs first and the debug server is stopped afterwards. Stop reports
            // success either way.
            base.Stop(bFullStop);

            if (debugConfig != null && debugConfig.Enabled && engine != null)
            {
                StopDebugServer();
            }

            return true;
        }
        
        private void StopDebugServer()
        {
            try
            {
                engine.StopDebugServer();                
                engine.SetEngineAttribute("execute_procedures_jit_compiled", "true");
            }
            catch (System.Exception ex)
            {
                qualeliaLogger.LogFormat(Level.Exception, "Error stopping the debug server: {0}", ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Engine disposal is skipped once the base class marks this object disposed.
            if (!isDisposed && isEngineInitialized)
            {
                DisposeEngine();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisposeEngine()
        {
            // Errors while releasing the engine are logged, so base.Dispose still runs.
            try
            {
                engine?.Dispose();
            }
            catch (System.Exception ex)
            {
                qualeliaLogger.Log(ex);
            }
        }
    }
}

using System;
using qualelia.Capture.MachineVision.PluginLib;

namespace qualelia.Capture.MachineVision.Config
{
    /// <summary>
    /// A program of an internal plug-in, as the host runs it: Plugin is set right after
    /// IPluginTypeFactory.CreateProgram, then Validate, Start, Stop and Dispose.
    /// </summary>
    public abstract class MVisionProgram : IDisposable
    {
        protected bool isDisposed;

        protected MVisionProgram()
        {
        }

        public IInternalPlugin Plugin { get; set; }

        public IMVDevProgram DevProgram { get; protected set; }

        public bool IsRunning { get; private set; }

        /// <summary>
        /// Reports every message of the settings and of the plug-in; false when one is an error or
        /// the settings are missing (null also stands for settings of another plug-in).
        /// </summary>
        protected bool ValidatePluginSetting(PluginSettings settings, IWCFValidationCallback cb)
        {
            if (settings == null)
            {
                CallbackContext.ReportSafe(cb, WCFValidationMessageType.Error, "Plug-in settings are missing or belong to another plug-in.");
                return false;
            }

            bool valid = true;
            foreach (var messages in new[] { settings.ValidateSettings(), Plugin.ValidatePlugin(settings) })
            {
                foreach (PluginMessage message in messages)
                {
                    switch (message.MessageType)
                    {
                        case QualeliaMessageType.Information:
                            CallbackContext.ReportSafe(cb, WCFValidationMessageType.Info, message.Text);
                            break;
                        case QualeliaMessageType.Warning:
                            CallbackContext.ReportSafe(cb, WCFValidationMessageType.Warning, message.Text);
                            break;
                        default:
                            CallbackContext.ReportSafe(cb, WCFValidationMessageType.Error, message.Text);
                            valid = false;
                            break;
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Overrides validate the plug-in settings and load DevProgram first; this checks that a
        /// program is loaded.
        /// </summary>
        public virtual bool Validate(ProgramSettings settings, IWCFValidationCallback cb)
        {
            if (DevProgram != null && DevProgram.IsInitialized())
                return true;

            CallbackContext.ReportSafe(cb, WCFValidationMessageType.Error, "No program is loaded.");
            return false;
        }

        public virtual bool Start(IWCFValidationCallback cb, long startTime)
        {
            if (DevProgram == null)
            {
                CallbackContext.ReportSafe(cb, WCFValidationMessageType.Error, "No program is loaded.");
                return false;
            }
            IsRunning = true;
            return true;
        }

        /// <summary>
        /// A full stop also unloads the program, so Validate must run again before Start.
        /// </summary>
        public virtual bool Stop(bool fullStop)
        {
            IsRunning = false;
            if (fullStop)
            {
                DevProgram?.Dispose();
                DevProgram = null;
            }
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
                return;
            DevProgram?.Dispose();
            isDisposed = true;
        }
    }
}

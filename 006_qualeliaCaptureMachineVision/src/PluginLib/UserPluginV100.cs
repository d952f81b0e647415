/*
 * Base class for version 1.0 user plugins: it names the plugin after its assembly, keeps procedure
 * descriptions by name, and finds the plugin's settings and settings-control types by reflection
 * over the assembly's exported types. Four auto-reset events, created unsignaled, are exposed for
 * signalling changed inputs and retrieved outputs, and are disposed with the plugin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace qualelia.Capture.MachineVision.PluginLib
{
    public abstract class UserPluginV100 : IUserPlugin, IDisposable
    {
        protected bool isDisposed;

        public AutoResetEvent InputsIconicChanged { get; } = new AutoResetEvent(false);
        public AutoResetEvent InputsControlChanged { get; } = new AutoResetEvent(false);
        public AutoResetEvent OutputsIconicRetrieved { get; } = new AutoResetEvent(false);
        public AutoResetEvent OutputsControlRetrieved { get; } = new AutoResetEvent(false);

        /// <summary>
        /// Keyed by procedure name; this class only reads it, through GetProcedure and
        /// GetAllProcedureNames.
        /// </summary>
        public readonly Dictionary<string, ProcedureDescription> Procedures = new Dictionary<string, ProcedureDescription>();

        protected UserPluginV100()
        {
            Name = GetType().Assembly.GetName().Name.Replace("Plugin", string.Empty);
        }

        public string Name { get; }

        public bool IsInitialized { get; protected set; }

        public abstract string Description { get; }

        public abstract string DisplayName { get; }

        public abstract IEnumerable<PluginMessage> Initialize(PluginSettings settings);

        public abstract IEnumerable<PluginMessage> ValidatePluginSettings(PluginSettings settings);

        public virtual PluginSettings CreateSettings()
        {
            // Takes the first exported PluginSettings type that GetExportedTypes yields and needs
            // a public parameterless constructor on it; with no such type settingsType is null and
            // CreateInstance throws ArgumentNullException.
            var settingsType = GetType().Assembly.GetExportedTypes()
                .FirstOrDefault(x => typeof(PluginSettings).IsAssignableFrom(x));

            return Activator.CreateInstance(settingsType) as PluginSettings;
        }

        public virtual PluginSettingsCtrl CreatePluginSettingsControl(PluginSettings settings)
        {
            var settingsControlType =
                GetType().Assembly.GetExportedTypes().FirstOrDefault(x => typeof(PluginSettingsCtrl).IsAssignableFrom(x));

            // The settings object is passed to the control's constructor, so the control type
            // needs a public constructor that accepts it.
            return Activator.CreateInstance(settingsControlType, settings) as PluginSettingsCtrl;
        }

        public virtual IEnumerable<PluginMessage> CheckMinRequirements()
        {
            var result = new List<PluginMessage>();
            try
            {
                PluginSettings settings = CreateSettings();
                CreatePluginSettingsControl(settings);
            }
            catch (Exception e)
            {
                // A failure to create the settings or their control becomes one Error message
                // instead of an exception; an empty list means both succeeded.
                result.Add(new PluginMessage { MessageType = QualeliaMessageType.Error, Text = e.Message });
            }

            return result;
        }

        public virtual ProcedureDescription GetProcedure(string name)
        {
            return Procedures.TryGetValue(name, out var desc) ? desc : null;
        }

        public virtual IEnumerable<string> GetAllProcedureNames()
        {
            // Returns the live key collection, so it reflects later changes to Procedures.
            return Procedures?.Keys;
        }

        public virtual Assembly OnAssemblyResolve(object sender, ResolveEventArgs args, PluginSettings settings)
        {
            return null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                InputsIconicChanged.Dispose();
                InputsControlChanged.Dispose();
                OutputsIconicRetrieved.Dispose();
                OutputsControlRetrieved.Dispose();
            }
            isDisposed = true;
        }

        public void Dispose()
        {
            // A second Dispose does nothing; Dispose(bool) sets the flag too, so the finalizer
            // path also marks the plugin disposed.
            if(isDisposed)
                return;
            Dispose(true);
            GC.SuppressFinalize(this);
            isDisposed = true;
        }

        ~UserPluginV100()
        {
            Dispose(false);
        }
    }
}

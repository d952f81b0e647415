using System;
using System.IO;

namespace qualelia.Tests.Utility009
{
    /// <summary>
    /// Part 009 caches its data roots per process, so the two overrides are set once, here, before
    /// any test touches AppDataPath, ProgramDataPath, TemporaryPath, CCLogger or ServerDebugSettings:
    /// call <see cref="Ensure"/> first. An AppDomain started later (see EntryDomain) finds the
    /// variables set and uses the same folders. ServerDebugSettings creates no folder, so "Server\"
    /// (the name ProgramDataPath builds on Linux) is made here.
    /// </summary>
    internal static class Paths009
    {
        private const string AppDataKey = "QualeliaCaptureOverrideApplicationDataPath";
        private const string ProgramDataKey = "GarreNixOverrideProgramDataPath";

        public static readonly string AppData = Environment.GetEnvironmentVariable(AppDataKey) ??
            Path.Combine(Path.GetTempPath(), "q009_" + Guid.NewGuid().ToString("N"), "appdata");
        public static readonly string Root = Path.GetDirectoryName(AppData);
        public static readonly string ProgramData = Path.Combine(Root, "programdata");
        public static readonly string ServerFolder = Path.Combine(ProgramData, "Server\\");

        static Paths009()
        {
            if (Environment.GetEnvironmentVariable(AppDataKey) != null)
                return;
            Environment.SetEnvironmentVariable(AppDataKey, AppData);
            Environment.SetEnvironmentVariable(ProgramDataKey, ProgramData);
            Directory.CreateDirectory(AppData);
            Directory.CreateDirectory(ServerFolder);
            EventHandler delete = (s, e) =>
            {
                try { Directory.Delete(Root, true); } catch (Exception) { }
            };
            AppDomain.CurrentDomain.DomainUnload += delete;
            AppDomain.CurrentDomain.ProcessExit += delete;
        }

        public static void Ensure()
        {
        }
    }
}

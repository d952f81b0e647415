using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace qualelia.Tests.Support001
{
    // Seeds HKLM keys in Mono's file registry and deletes them on Dispose. The test command exports
    // MONO_REGISTRY_PATH (a folder of its own; Mono reads it once per process), so nothing reaches
    // the machine's store; without it the helper refuses.
    sealed class Registry001 : IDisposable
    {
        public const string Uninstall = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
        private readonly List<string> keys = new List<string>();

        public Registry001()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH")))
                throw new InvalidOperationException("Run the tests with MONO_REGISTRY_PATH=$(mktemp -d) exported (see README).");
        }

        // Set(path, name1, value1, name2, value2, ...): creates the key and writes the values as given.
        public void Set(string path, params object[] namesAndValues)
        {
            keys.Add(path);
            using (var key = Registry.LocalMachine.CreateSubKey(path))
                for (int i = 0; i < namesAndValues.Length; i += 2)
                    key.SetValue((string)namesAndValues[i], namesAndValues[i + 1]);
        }

        public void Dispose()
        {
            foreach (var path in keys)
                Registry.LocalMachine.DeleteSubKeyTree(path, false);
        }
    }
}

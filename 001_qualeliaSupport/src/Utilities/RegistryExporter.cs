/*
 * Writes a registry key in the regedit export format (.reg, "Windows Registry Editor Version 5.00",
 * UTF-16 LE with BOM): the key's [path] header, one line per value, a blank line after each key,
 * and with recursive every subkey the same way, depth first.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace qualelia.Support.Utilities
{
    internal static class RegistryExporter
    {
        /// <summary>
        /// Any failure is logged and returns false. The file is created before the key is walked,
        /// so a failure mid-walk can leave a partial file. A null key fails inside WriteKey and is
        /// caught the same way.
        /// </summary>
        internal static bool ExportRegistry(RegistryKey key, string fileName, bool recursive)
        {
            try
            {
                using (var writer = new StreamWriter(fileName, false, new UnicodeEncoding(false, true)))
                {
                    writer.WriteLine("Windows Registry Editor Version 5.00");
                    writer.WriteLine();
                    WriteKey(writer, key, recursive);
                }
                return true;
            }
            catch (Exception ex)
            {
                SupportLogger.Log(ReportLevel.Error, $"Exporting the registry key '{key?.Name}' failed: {ex.Message}");
                return false;
            }
        }

        private static void WriteKey(TextWriter writer, RegistryKey key, bool recursive)
        {
            writer.WriteLine($"[{key.Name}]");
            foreach (string name in key.GetValueNames())
            {
                // The default value has an empty name and is written as @. Other names are quoted
                // after escaping: a"b\c becomes "a\"b\\c".
                string valueName = string.IsNullOrEmpty(name) ? "@" : $"\"{Escape(name)}\"";
                // DoNotExpandEnvironmentNames keeps text such as %SystemRoot% literal, so hex(2)
                // stores the unexpanded string.
                writer.WriteLine($"{valueName}={FormatValue(key.GetValueKind(name), key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames))}");
            }
            writer.WriteLine();

            if (!recursive)
                return;
            foreach (string subKeyName in key.GetSubKeyNames())
            {
                // Subkeys are opened read-only and disposed after their subtree is written. One
                // that OpenSubKey returns as null is skipped.
                using (RegistryKey subKey = key.OpenSubKey(subKeyName, false))
                {
                    if (subKey != null)
                        WriteKey(writer, subKey, true);
                }
            }
        }

        private static string FormatValue(RegistryValueKind kind, object value)
        {
            switch (kind)
            {
                case RegistryValueKind.String:
                    return $"\"{Escape((string)value)}\"";
                case RegistryValueKind.DWord:
                    // The unchecked cast prints negative values as their 32-bit pattern: -1 gives
                    // dword:ffffffff, and 255 gives dword:000000ff.
                    return "dword:" + unchecked((uint)Convert.ToInt32(value)).ToString("x8");
                case RegistryValueKind.QWord:
                    return "hex(b):" + Hex(BitConverter.GetBytes(Convert.ToInt64(value)));
                case RegistryValueKind.Binary:
                    return "hex:" + Hex((byte[])value);
                case RegistryValueKind.ExpandString:
                    return "hex(2):" + Hex(Encoding.Unicode.GetBytes((string)value + "\0"));
                case RegistryValueKind.MultiString:
                    // Each string gets its own NUL, plus one final NUL. {"a","b"} gives
                    // 61,00,00,00,62,00,00,00,00,00.
                    return "hex(7):" + Hex(Encoding.Unicode.GetBytes(string.Concat(((string[])value).Select(s => s + "\0")) + "\0"));
                default:
                    // Other kinds are labelled with the kind's numeric value. Their data is
                    // written as raw bytes when it is a byte array, and as nothing otherwise.
                    return $"hex({(int)kind}):" + Hex(value as byte[] ?? new byte[0]);
            }
        }

        private static string Escape(string text) => text.Replace("\\", "\\\\").Replace("\"", "\\\"");

        private static string Hex(byte[] bytes) => string.Join(",", bytes.Select(b => b.ToString("x2")));
    }
}

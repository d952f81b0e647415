/*
 * Wraps one open registry root (HKLM in a chosen view, or one hive under HKEY_USERS) plus a base
 * key path, and offers typed read and write helpers addressed by section and entry. A section is a
 * subkey joined to the base path with a backslash, and an empty section means the base key itself.
 * Ints and plain objects are stored as given; longs and ulongs are stored as decimal text, bools
 * as "1"/"0", colours as eight hex ARGB digits and doubles with a dot separator, and the read
 * helpers parse these forms back. A failure to open a key falls back to the default or null
 * instead of throwing, and each instance owns its root key until disposed.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace qualelia.Support.Utilities
{
    class RegistryHelper : IDisposable
    {
        /// <summary>
        /// A shared number format, so doubles are written and parsed with a dot regardless of the
        /// thread culture.
        /// </summary>
        static NumberFormatInfo ni;
        RegistryKey rootKey;
        static RegistryHelper()
        {
            ni = new NumberFormatInfo();
            ni.NumberDecimalSeparator = ".";
        }

        internal static RegistryHelper? CreateRegistryHelperLocalMachine(string baseKey, bool forceView32 = false)
        {
            try
            {
                // Uses the 64-bit view unless forceView32 asks for the 32-bit one.
                var view = forceView32
                    ? RegistryView.Registry32
                    : RegistryView.Registry64;
                var machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view);
                if (machine == null)
                    return null;
                return new RegistryHelper(baseKey, machine);
            }  
            catch  
            {
                // Any failure opening the hive yields null, so callers must check the result.
                return null;
            }
        }

        /// <summary>
        /// Returns one helper per subkey of HKEY_USERS, each owning its own opened subkey, and
        /// skips subkeys that cannot be opened. If enumerating the hive fails, every helper already
        /// created is disposed and an empty list is returned.
        /// </summary>
        internal static List<RegistryHelper> CreateRegistryHelpersUsers(string baseKey, bool forceView32 = false)
        {
            var result = new List<RegistryHelper>();
            try
            {
                using (RegistryKey users = RegistryKey.OpenBaseKey(RegistryHive.Users, forceView32 ? RegistryView.Registry32 : RegistryView.Registry64))
                {
                    foreach (string subkey in users.GetSubKeyNames())
                    {
                        try
                        {
                            var key = users.OpenSubKey(subkey, false);
                            if (key != null)
                            {
                                // The base key is not checked here; BaseKeyExists tells which
                                // users actually have it.
                                var reg = new RegistryHelper(baseKey, key);
                                result.Add(reg);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
                if (result.Count > 0)
                {
                    foreach (var reg in result)
                        reg.Dispose();
                    result.Clear();
                }
            }
            return result;
        }

        readonly string baseKey = "";
        private RegistryHelper(string baseKey, RegistryKey rootKey)
        {
            this.baseKey = baseKey;
            this.rootKey = rootKey;
        }

        /// <summary>
        /// Closes the owned root key; a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (rootKey != null)
            {
                rootKey.Close();
                rootKey = null!;
            }
        }

        // Determines whether the base key exists
        internal bool BaseKeyExists()
        {
            // Opens read-only, so the check never creates the key; a missing path gives null.
            using (var key = GetKey(string.Empty, false))
            {
                return key != null;
            }
        }

        internal void WriteInt(string entry, int val)
        {
            // An empty section writes directly into the base key.
            WriteObject(String.Empty, entry, val);
        }

        internal void WriteInt(string section, string entry, int val)
        {
            WriteObject(section, entry, val);
        }

        /// <summary>
        /// Stored as text, so ReadLong relies on Convert.ToInt64 parsing the string back.
        /// </summary>
        internal void WriteLong(string section, string entry, long val)
        {
            WriteObject(section, entry, val.ToString());
        }

        internal void WriteULong(string section, string entry, ulong val)
        {
            WriteObject(section, entry, val.ToString());
        }

        /// <summary>
        /// Stored as "1"/"0" text; ReadBool treats anything other than "1" as false.
        /// </summary>
        internal void WriteBool(string section, string entry, bool val)
        {
            WriteObject(section, entry, (val ? "1" : "0"));
        }

        internal void WriteColor(string section, string entry, Color cl)
        {
            // Opaque red gives FFFF0000; X8 pads to eight digits, so ReadColor parses the full
            // ARGB value.
            string s = cl.ToArgb().ToString("X8");
            WriteObject(section, entry, s);
        }

        internal void WriteString(string section, string entry, string val)
        {
            WriteObject(section, entry, val);
        }

        internal void WriteDouble(string section, string entry, double val)
        {
            string sVal = val.ToString(ni);
            WriteObject(section, entry, sVal);
        }

        internal void WriteObject(string entry, object val)
        {
            WriteObject(string.Empty, entry, val);
        }

        internal void WriteObject(string section, string entry, object val)
        {
            // Opens the key writable and creates the section if it is missing; when that fails,
            // the write is skipped without an error.
            using (var key = GetKey(section, true))
            {
                if (key == null)
                    return;
                key.SetValue(entry, val);
            }
        }

        internal int ReadInt(string entry, int defaultVal)
        {
            // Convert.ToInt32 accepts both a DWORD value and decimal text; when the key or value
            // is missing, the default comes back unchanged.
            return Convert.ToInt32(ReadObject(string.Empty, entry, defaultVal));
        }

        internal int ReadInt(string section, string entry, int defaultVal)
        {
            return Convert.ToInt32(ReadObject(section, entry, defaultVal));
        }

        internal long ReadLong(string entry, long defaultVal)
        {
            return Convert.ToInt64(ReadObject(string.Empty, entry, defaultVal));
        }

        internal long ReadLong(string section, string entry, long defaultVal)
        {
            return Convert.ToInt64(ReadObject(section, entry, defaultVal));
        }

        internal ulong ReadULong(string entry, ulong defaultVal)
        {
            return Convert.ToUInt64(ReadObject(string.Empty, entry, defaultVal));
        }

        internal ulong ReadULong(string section, string entry, ulong defaultVal)
        {
            return Convert.ToUInt64(ReadObject(section, entry, defaultVal));
        }

        internal bool ReadBool(string section, string entry, bool defaultVal)
        {
            // The cast needs a string value, so a DWORD stored under this entry throws
            // InvalidCastException.
            string str = (string)ReadObject(section, entry, (defaultVal ? "1" : "0"));
            return str == "1";
        }

        internal Color ReadColor(string section, string entry, Color defCl)
        {
            string str = (string)ReadObject(section, entry, string.Empty);
            if (string.IsNullOrEmpty(str))
                return defCl;
            // HexNumber parses the eight digits as a signed ARGB value: FFFF0000 gives -65536,
            // which FromArgb turns back into opaque red.
            return Color.FromArgb(Int32.Parse(str, NumberStyles.HexNumber));
        }

        internal string ReadString(string section, string entry, string defaultVal)
        {
            return (string)ReadObject(section, entry, defaultVal);
        }

        internal string ReadString(string entry, string defaultVal)
        {
            return ReadString(string.Empty, entry, defaultVal);
        }

        internal double ReadDouble(string section, string entry, double defaultVal)
        {
            string str = (string)ReadObject(section, entry, string.Empty);
            if (String.IsNullOrEmpty(str))
                return defaultVal;
            // Parses with the shared dot format, the same one WriteDouble uses.
            return Double.Parse(str, ni);
        }

        internal object ReadObject(string entry, object defaultVal)
        {
            return ReadObject(string.Empty, entry, defaultVal);
        }

        internal object ReadObject(string section, string entry, object defaultVal)
        {
            using (var key = GetKey(section, false))
            {
                if (key == null)
                    return defaultVal;
                // GetValue returns the default when the value is absent, and any exception while
                // reading also falls back to it.
                object val = defaultVal;
                try
                {
                    val = key.GetValue(entry, defaultVal);
                }
                catch
                {
                }
                return val;
            }
        }

        internal string[] GetValueNames(string section)
        {
            try
            {
                string path = baseKey;
                if (!String.IsNullOrEmpty(section))
                    path += (@"\" + section);
                // A missing key or any error gives null, not an empty array.
                using (var key = rootKey.OpenSubKey(path, false))
                {
                    if (key != null)
                        return key.GetValueNames();
                }
            }
            catch (Exception)
            { }
            return null!;
        }

        internal void Delete(string section)
        {
            try
            {
                string path = baseKey;
                if (!String.IsNullOrEmpty(section))
                    path += (@"\" + section);
                // Removes the section with all its subkeys; with an empty section it removes the
                // base key itself. Failures, including a missing key, are ignored.
                rootKey.DeleteSubKeyTree(path);
            }
            catch
            {
            }
        }


        // Retrieves a registry key
        private RegistryKey GetKey(string section, bool writable)
        {
            try
            {
                string path = baseKey;
                if (!String.IsNullOrEmpty(section))
                    path += (@"\" + section);

                RegistryKey key = rootKey.OpenSubKey(path, writable);
                // Only write requests create a missing path; reads just get null.
                if (key == null & writable)
                {
                    key = rootKey.CreateSubKey(path);
                }
                return key;
            }
            catch
            {
            }
            // Any error returns null, which ReadObject turns into the default and WriteObject into
            // a skipped write.
            return null!;
        }
    }
}

/*
 * Stores typed settings as registry values under HKEY_CURRENT_USER, in a base key with optional
 * section subkeys. Every typed Write method ends in WriteProfileObject and every typed Read method
 * in ReadProfileObject. Both go through GetKey, which opens the section key for writing and
 * creates it if it is missing. Ints and string arrays are stored as native registry values.
 * Unsigned 64-bit numbers, booleans, colours, fonts, sizes and doubles are stored as strings and
 * parsed back when read. An optional process-wide cache, switched on by StartCaching and off by
 * StopCaching, holds values by full path, and writes, reads, Delete and DeleteValue all update it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Microsoft.Win32;

namespace qualelia.Utilities
{
    /// <summary>
    /// Keeps no registry handle open between calls; each method opens its key, uses it and closes
    /// it before returning, so instances hold only the base key path and the number format.
    /// </summary>
    public class Profiler : Interfaces.IProfiler
    {
        private readonly string baseKey;
        private readonly NumberFormatInfo ni = new NumberFormatInfo();
        /// <summary>
        /// Static, so one cache is shared by every Profiler instance and keyed by baseKey, section
        /// and entry; it is active only between StartCaching and StopCaching.
        /// </summary>
        private static ConcurrentDictionary<string, object> cacheDict;

        public Profiler(string key, bool isApplicationName)
        {
            // With isApplicationName the key is placed under the qualelia software key; otherwise
            // key is used as a full path below HKEY_CURRENT_USER.
            baseKey = isApplicationName ? (@"Software\qualelia\" + key) : key;
            // WriteProfileDouble and ReadProfileDouble both use this format, so with the fixed '.'
            // separator a stored double such as "1.5" reads back the same under any current
            // culture.
            ni.NumberDecimalSeparator = ".";
        }

        #region IProfiler Member

        #region WriteProfile
        /// <summary>
        /// The int is passed on as an object, so RegistryKey.SetValue writes it as a 32-bit DWORD;
        /// the overload without a section writes into the base key itself.
        /// </summary>
        public void WriteProfileInt(string entry, int val)
        {
            WriteProfileObject(string.Empty, entry, val);
        }

        public void WriteProfileInt(string section, string entry, int val)
        {
            WriteProfileObject(section, entry, val);
        }

        public void WriteProfileUInt64(string section, string entry, ulong val)
        {
            // Stored as a decimal string, e.g. "18446744073709551615"; ReadProfileUInt64 parses it
            // back with Convert.ToUInt64.
            WriteProfileObject(section, entry, val.ToString());
        }

        public void WriteProfileBool(string section, string entry, bool val)
        {
            // ReadProfileBool treats only the exact string "1" as true, so any other stored string
            // reads as false.
            WriteProfileObject(section, entry, val ? "1" : "0");
        }

        public void WriteProfileColor(string section, string entry, Color cl)
        {
            // Eight hex digits of the ARGB value, e.g. Color.Red (0xFFFF0000) is stored as
            // "FFFF0000".
            string value = cl.ToArgb().ToString("X8");
            WriteProfileObject(section, entry, value);
        }

        public void WriteProfileFont(string section, string entry, Font f)
        {
            // Two values are written: the culture-dependent string under entry, and the invariant
            // string with a ";invariant" suffix under entry + "_invariant", which ReadProfileFont
            // checks first.
            FontConverter fc = new FontConverter();
            string val = fc.ConvertToString(f) ?? string.Empty;
            WriteProfileObject(section, entry, val);
            val = fc.ConvertToInvariantString(f) ?? string.Empty;
            WriteProfileObject(section, entry + "_invariant", val + ";invariant");
        }

        public void WriteProfileSize(string section, string entry, Size s)
        {
            SizeConverter sc = new SizeConverter();
            // Written in invariant form because ReadProfileSize parses it with
            // ConvertFromInvariantString.
            string val = sc.ConvertToInvariantString(s) ?? string.Empty;
            WriteProfileObject(section, entry, val);
        }

        public void WriteProfileString(string section, string entry, string val)
        {
            WriteProfileObject(section, entry, val);
        }

        public void WriteProfileMultiString(string section, string entry, string[] val)
        {
            // A string array given to SetValue becomes a multi-string registry value, which
            // ReadProfileMultiString reads back as string[].
            WriteProfileObject(section, entry, val);
        }

        public void WriteProfileDouble(string section, string entry, double val)
        {
            WriteProfileObject(section, entry, val.ToString(ni));
        }

        public void WriteProfileObject(string entry, object val)
        {
            WriteProfileObject(string.Empty, entry, val);
        }
        
        public void WriteProfileObject(string section, string entry, object val)
        {
            // GetKey returns null when the key cannot be opened or created; then nothing is
            // written and the cache stays as it was.
            RegistryKey reg = GetKey(section, true);
            if (reg == null)
                return;
            try
            {
                // Any exception from SetValue is swallowed before the cache line runs, so the
                // cache only ever holds values the registry accepted.
                reg.SetValue(entry, val);
                if (cacheDict != null)
                    cacheDict[CombineSectionAndEntry(section, entry)] = val;
            }
            catch { }
            reg.Close();
        }
        #endregion

        #region ReadProfile
        public int ReadProfileInt(string entry, int defaultVal)
        {
            // Convert.ToInt32 accepts both a stored DWORD and a numeric string; the int default is
            // returned unchanged when the value is absent.
            return Convert.ToInt32(ReadProfileObject(string.Empty, entry, defaultVal));
        }

        public int ReadProfileInt(string section, string entry, int defaultVal)
        {
            return Convert.ToInt32(ReadProfileObject(section, entry, defaultVal));
        }

        public ulong ReadProfileUInt64(string entry, ulong defaultVal)
        {
            return Convert.ToUInt64(ReadProfileObject(string.Empty, entry, defaultVal));
        }

        public ulong ReadProfileUInt64(string section, string entry, ulong defaultVal)
        {
            return Convert.ToUInt64(ReadProfileObject(section, entry, defaultVal));
        }

        public bool ReadProfileBool(string section, string entry, bool defaultVal)
        {
            // The stored value must be a string or absent; a value of another registry type, such
            // as a DWORD, makes this cast throw.
            string val = (string)ReadProfileObject(section, entry, defaultVal ? "1" : "0");
            return val == "1";
        }

        public Color ReadProfileColor(string section, string entry, Color defCl)
        {
            // An absent value and a stored empty string both give the default colour without
            // parsing.
            string val = (string)ReadProfileObject(section, entry, string.Empty) ?? string.Empty;
            if (val == string.Empty)
                return defCl;
            int iVal;
            // Hex parsing wraps into the sign bit, so "FFFF0000" yields -65536, which
            // Color.FromArgb turns back into opaque red.
            if (int.TryParse(val, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out iVal))
                return Color.FromArgb(iVal);
            return defCl;
        }

        public Font ReadProfileFont(string section, string entry, Font defFont)
        {
            // The invariant copy comes first; values written only under the plain entry name are
            // still read through the fallback below.
            string val = (string)ReadProfileObject(section, entry + "_invariant", string.Empty) ?? string.Empty;
            if (val == string.Empty)
                val = (string)ReadProfileObject(section, entry, string.Empty) ?? string.Empty;
            if (val == string.Empty)
                return defFont;

            FontConverter fc = new FontConverter();
            if (val.EndsWith(";invariant"))
            {
                // The ";invariant" suffix is removed before parsing; if the invariant text cannot
                // be parsed, the default font is returned without trying the culture-dependent
                // form.
                try { return (Font)(fc.ConvertFromInvariantString(val.Substring(0, val.Length - ";invariant".Length)) ?? defFont); }
                catch { return defFont; }
            }
            //fallback to conversion from string
            try { return (Font)(fc.ConvertFromString(val) ?? defFont); }
            catch { }
            return defFont;
        }

        public Size ReadProfileSize(string section, string entry, Size defSize)
        {
            string val = (string)ReadProfileObject(section, entry, string.Empty) ?? string.Empty;
            if (val == string.Empty)
                return defSize;
            SizeConverter sc = new SizeConverter();
            // Unlike the font reader, this does not catch exceptions, so a string the converter
            // cannot parse reaches the caller.
            return (Size)(sc.ConvertFromInvariantString(val) ?? defSize);
        }

        public string ReadProfileString(string section, string entry, string defaultVal)
        {
            // A missing value with a null default comes back as an empty string, never null.
            return (string)ReadProfileObject(section, entry, defaultVal) ?? string.Empty;
        }
        
        public string[] ReadProfileMultiString(string section, string entry)
        {
            // Returns null when the value is absent or is not stored as a multi-string.
            return ReadProfileObject(section, entry, null) as string[];
        }

        public double ReadProfileDouble(string section, string entry, double defaultVal)
        {
            string val = (string)ReadProfileObject(section, entry, string.Empty) ?? string.Empty;
            if (val == string.Empty)
                return defaultVal;
            // Parsed with the same '.'-separator format used for writing; a malformed string makes
            // double.Parse throw to the caller.
            return double.Parse(val, ni);
        }

        public object ReadProfileObject(string entry, object defaultVal)
        {
            return ReadProfileObject(string.Empty, entry, defaultVal);
        }
        
        public object ReadProfileObject(string section, string entry, object defaultVal)
        {
            if (cacheDict != null)
            {
                string key = CombineSectionAndEntry(section, entry);
                // A cache hit holding null stands for a value the registry did not have, so the
                // default is returned without opening the key again.
                if (cacheDict.TryGetValue(key, out object cacheObj))
                    return cacheObj ?? defaultVal;
                var regKeyCache = GetKey(section, true);
                object cacheVal = null;
                try { cacheVal = regKeyCache?.GetValue(entry); }
                catch { }
                // The result is cached even when it is null, so later reads of a missing entry
                // skip the registry until a write, delete or StopCaching.
                cacheDict[key] = cacheVal;
                regKeyCache?.Close();
                return cacheVal ?? defaultVal;
            }
            // GetKey opens the key for writing and creates it when it is missing, so a read of an
            // unknown section leaves an empty subkey behind.
            var reg = GetKey(section, true);
            object val = defaultVal;
            // GetValue fills in defaultVal when the entry is missing; if the key is null or the
            // read throws, val keeps defaultVal.
            try { val = reg?.GetValue(entry, defaultVal); }
            catch { }
            reg?.Close();
            return val;
        }

        #endregion

        public string[] GetKeyNames(string section)
        {
            string keyName = baseKey;
            if (section != string.Empty)
                keyName = keyName + "\\" + section;
            // Unlike GetKey, this opens the key read-only and does not create it; a missing key
            // gives an empty array.
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(keyName, false))
            {
                return rk?.GetSubKeyNames() ?? new string[] { };
            }
        }

        public string[] GetValueNames(string section)
        {
            string keyName = baseKey;
            if (section != string.Empty)
                keyName = keyName + "\\" + section;
            // The same read-only open as GetKeyNames, so listing a missing section returns an
            // empty array and creates nothing.
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(keyName, false))
            {
                return rk?.GetValueNames() ?? new string[] { };
            }
        }

        public void Delete(string section)
        {
            string keyName = baseKey;
            if (section != string.Empty)
                keyName = keyName + "\\" + section;
            try
            {
                // Removes the key and all its subkeys; exceptions, for example when the key does
                // not exist, are swallowed and the cache is cleaned anyway.
                Registry.CurrentUser.DeleteSubKeyTree(keyName);
            }
            catch { }
            if (cacheDict != null)
            {
                // Matching keys are collected first and removed after the scan, so the dictionary
                // is not changed during the enumeration.
                List<string> remKeys = new List<string>();
                foreach (string regKey in cacheDict.Keys)
                {
                    // Cache keys are baseKey + "\\" + section + "\\" + entry; an empty section
                    // deletes the whole base key, so every cached value below it goes.
                    if (regKey.StartsWith(section == string.Empty ? baseKey + "\\" : CombineSectionAndEntry(section, string.Empty)))
                        remKeys.Add(regKey);
                }
                foreach (string remKey in remKeys)
                    cacheDict.TryRemove(remKey, out _);
            }
        }
        public void DeleteValue(string section, string entry)
        {
            using (RegistryKey regKey = GetKey(section, true))
            {
                // Passing false means a missing value does not throw; a null key skips the delete
                // but still clears the cache entry.
                regKey?.DeleteValue(entry, false);
            }
            cacheDict?.TryRemove(CombineSectionAndEntry(section, entry), out _);
        }

        #endregion

        /// <summary>
        /// Opens baseKey or baseKey\section under HKEY_CURRENT_USER with the requested access and
        /// falls back to CreateSubKey when it does not exist; any exception gives null, which every
        /// caller checks.
        /// </summary>
        private RegistryKey GetKey(string section, bool bWriteable)
        {
            try
            {
                string keyName = baseKey;
                if (section != string.Empty) 
                    keyName = keyName + "\\" + section;
                RegistryKey reg = Registry.CurrentUser.OpenSubKey(keyName, bWriteable);
                if (reg == null)
                    reg = Registry.CurrentUser.CreateSubKey(keyName);
                return reg;
            }
            catch { }
            return null;
        }

        private string CombineSectionAndEntry(string section, string entry)
        {
            // Cache key; e.g. section "View", entry "Width" gives "<baseKey>\View\Width"; an empty
            // section gives "<baseKey>\\Width".
            return baseKey + "\\" + section + "\\" + entry;
        }

        public static void StartCaching()
        {
            // Every Profiler instance shares this dictionary, and each call starts with an empty
            // cache that drops anything cached before.
            cacheDict = new ConcurrentDictionary<string, object>();
        }

        public static void StopCaching()
        {
            // With the dictionary gone, every instance reads and writes the registry directly
            // again.
            cacheDict = null;
        }
    }
}

/*
 * Reads and writes the program's registry values under one fixed key path. Machine-wide settings
 * go to HKEY_LOCAL_MACHINE, while user settings and remembered message confirmations go to
 * HKEY_CURRENT_USER. Every public static method goes through one shared instance created on first
 * use. Its constructor detects platform and process bitness once, so ReadLocalMachine can pick a
 * 32-bit or 64-bit registry view. A read returns the caller's default when the key or value is
 * missing. Every registry error is logged and swallowed, so callers never get an exception and
 * never learn that a write failed.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace qualelia.CaptureCAM.Utility
{
    public class RegistryHelper
    {
        /// <summary>
        /// Chooses the HKEY_LOCAL_MACHINE view for ReadLocalMachine. Default is the view the
        /// current process already uses; the other two only change anything on a 64-bit platform,
        /// when they differ from the process's own view.
        /// </summary>
        public enum RegView
        {
            Default = 0,
            System32 = 1,
            System64 = 2
        }

        /// <summary>
        /// Each value under this HKEY_CURRENT_USER key is one message: the value name is the
        /// message code and a DWORD holds whether it was accepted.
        /// </summary>
        private const string PersistedMessagesPath = @"Software\qualelia\qualeliaCapture-CAM\Manager\Persisted Messages";

        private const string RegPath = "Software\\qualelia\\qualeliaCapture-CAM\\";

        public const string AllowOnlyOneClientRegEntryName = "AllowOnlyOneClient";

        public const string MaxLogFileSizeRegEntryName = "MaxLogFileSize";

        private static RegistryHelper _helper;

        private readonly bool is64BitProcess;
        private readonly bool is64BitPlatform;

        /// <summary>
        /// Creates the instance on first use and reuses it afterwards, so the bitness detection in
        /// the constructor runs once.
        /// </summary>
        private static RegistryHelper GetHelper()
        {
            if (_helper != null)
            {
                return _helper;
            }

            _helper = new RegistryHelper();
            return _helper;
        }

        /// <summary>
        /// Returns false with null messages only when the key could not be enumerated, for example
        /// when it does not exist; an existing key with no values gives true and an empty list.
        /// </summary>
        public static bool GetPersistedMessages(out List<PersistedMessage> messages)
        {
            var helper = GetHelper();

            var root = Registry.CurrentUser;
            var resultList = helper.EnumerateValues(root, PersistedMessagesPath, false);
            if (resultList == null)
            {
                messages = null;
                return false;
            }

            var msgList = new List<PersistedMessage>(resultList.Count);
            for (var i = 0; i < resultList.Count; i++)
            {
                // note: some crazy implementation details here to create a
                // List<PersistedMessage> from a generic List<RegValue>.
                var msg = new PersistedMessage(resultList[i].ValueName);
                var value = resultList[i].Value;
                // A null value or one whose text is not an integer leaves accepted at 0, so that
                // message counts as not accepted; a stored DWORD 1 becomes "1" and parses as
                // accepted.
                var accepted = 0;
                if (value != null)
                {
                    int.TryParse(value.ToString(), out accepted);
                }

                // "accepted" isn't a reg key string, but a DWORD which is 0 when the msg is not accepted.
                msg.IsAccepted = accepted != 0;
                msgList.Add(msg);
            }

            messages = msgList;
            return true;
        }

        public static void UpdatePersistedMessage(PersistedMessage message)
        {
            if (message == null)
            {
                return;
            }

            var helper = GetHelper();
            // Writes 1 or 0 as a DWORD named by the message code, so the next GetPersistedMessages
            // sees the new state; Registry.SetValue creates the key if it is missing.
            helper.WriteKey(Registry.CurrentUser, PersistedMessagesPath, message.Code, (message.IsAccepted) ? 1 : 0, false, RegistryValueKind.DWord);
        }

        public static int ReadIntRegKey(string name, int defaultVal)
        {
            // Convert.ToInt32 turns the object that was read into an int: a DWORD comes back as an
            // int and a string value as its text; when nothing was read, the boxed default is
            // converted instead.
            return Convert.ToInt32(ReadObjectRegKey(name, defaultVal));
        }

        //uses LocalMachine for reading (non-User keys)
        public static object ReadObjectRegKey(string name, object defaultVal)
        {
            var CCHelper = GetHelper();
            // Reads from the fixed path in the process's own view of HKEY_LOCAL_MACHINE and falls
            // back to defaultVal.
            return CCHelper.ReadKey(Registry.LocalMachine, RegPath, name, false, defaultVal);
        }

        // target: HKEY_CURRENT_USER
        public static int ReadIntUserRegKey(string name, int defaultVal)
        {
            return Convert.ToInt32(ReadObjectUserRegKey(name, defaultVal));
        }

        //uses CurrentUser (user setting keys) for reading
        public static object ReadObjectUserRegKey(string name, object defaultVal)
        {
            var CCHelper = GetHelper();
            return CCHelper.ReadKey(Registry.CurrentUser, RegPath, name, false, defaultVal);
        }

        //uses LocalMachine for writing (non-User keys)
        public static void UpdateIntRegKey(string name, object value)
        {
            UpdateObjectRegKey(name, value, RegistryValueKind.DWord);
        }

        //uses LocalMachine for writing (non-User keys)
        // target: HKEY_LOCAL_MACHINE
        public static void UpdateObjectRegKey(string name, object value, RegistryValueKind type)
        {
            // An empty name or a null value returns without writing anything.
            if ("".Equals(name) || value == null)
                return;

            var CCHelper = GetHelper();
            // Writing under HKEY_LOCAL_MACHINE normally needs administrative rights; a denied
            // write is only logged inside WriteKey.
            CCHelper.WriteKey(Registry.LocalMachine, RegPath, name, value, false, type);
        }

        //uses CurrentUser for writing (user setting keys)
        // target: HKEY_CURRENT_USER
        public static void UpdateIntUserRegKey(string name, object value)
        {
            UpdateObjectUserRegKey(name, value, RegistryValueKind.DWord);
        }

        //uses CurrentUser for writing (user setting keys)
        public static void UpdateObjectUserRegKey(string name, object value, RegistryValueKind type)
        {
            if ("".Equals(name) || value == null)
                return;

            var CCHelper = GetHelper();
            CCHelper.WriteKey(Registry.CurrentUser, RegPath, name, value, false, type);
        }

        /// <summary>
        /// Initialize environment detection.
        /// </summary> 
        private RegistryHelper()
        {
            // The out parameter also fills is64BitProcess; both flags stay fixed for the life of
            // the shared instance.
            is64BitPlatform = EnvironmentChecker.Is64BitPlatform(out is64BitProcess);
        }

        //reads from LocalMachine 
        public static object ReadLocalMachine(string regpath, string regkey)
        {
            var CCHelper = GetHelper();
            // Public reads always use the default view, i.e. the same view Registry.LocalMachine
            // gives this process.
            return CCHelper.ReadLocalMachine(regpath, regkey, RegView.Default);
        }

        /// <summary>
        /// Reads a key from HKEY_LOCAL_MACHINE which allows specifing the registry view on a 64-bit platform.
        /// </summary> 
        private object ReadLocalMachine(string regpath, string regkey, RegView view)
        {
            RegistryKey rootKey;
            // Only a base key opened here for the other view is disposed after the read; the
            // shared Registry.LocalMachine must stay open, so the flag stays false for it.
            bool closeRootAfterRead = false;
            if (!is64BitPlatform)
            {
                rootKey = Registry.LocalMachine;
            }
            else if (is64BitProcess)
            {
                // A 64-bit process already sees the 64-bit view, so only a System32 request needs
                // a separately opened 32-bit base key.
                if (view == RegView.System32)
                {
                    rootKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    closeRootAfterRead = true;
                }
                else
                {
                    rootKey = Registry.LocalMachine;
                }
            }
            else
            {
                // A 32-bit process already sees the 32-bit view, so only a System64 request opens
                // the 64-bit base key.
                if (view == RegView.System64)
                {
                    rootKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    closeRootAfterRead = true;
                }
                else
                {
                    rootKey = Registry.LocalMachine;
                }
            }

            return ReadKey(rootKey, regpath, regkey, closeRootAfterRead);
        }

        private object ReadKey(RegistryKey rootKey, string regpath, string regkey, bool bCloseRoot, object defaultVal = null)
        {
            try
            {
                using RegistryKey key = rootKey.OpenSubKey(regpath.TrimEnd('\\'), false);
                // A missing subkey and a missing value both fall back to defaultVal.
                return key?.GetValue(regkey) ?? defaultVal;
            }
            catch (Exception e)
            {
                Logging.HandleSilent(e, "RegistryHelper Read");
            }
            finally
            {
                // Runs on success and on failure alike, so an opened view key is disposed even
                // when the read throws.
                if (bCloseRoot)
                {
                    rootKey.Dispose();
                }
            }

            return defaultVal;
        }

        private List<RegValue> EnumerateValues(RegistryKey rootKey, string regpath, bool bCloseRoot)
        {
            try
            {
                using RegistryKey key = rootKey.OpenSubKey(regpath, false);
                var resultList = new List<RegValue>();
                // If the subkey does not exist, key is null and this call throws; the catch logs
                // the error and the method returns null, which GetPersistedMessages reports as
                // false.
                var valueNames = key.GetValueNames();
                foreach (var valueName in valueNames)
                {
                    resultList.Add(new RegValue { ValueName = valueName, Value = key.GetValue(valueName) });
                }

                return resultList;
            }
            catch (Exception e)
            {
                Logging.HandleSilent(e, "RegistryHelper EnumerateSubkeys");
            }
            finally
            {
                if (bCloseRoot)
                {
                    rootKey.Dispose();
                }
            }

            return null;
        }

        private class RegValue
        {
            public string ValueName { get; set; }

            public object Value { get; set; }
        }

        private void WriteKey(RegistryKey rootKey, string regpath, string regkey, object value, bool bCloseRoot, RegistryValueKind valuetype)
        {
            try
            {
                // Registry.SetValue takes a full key name, so the root key's name, such as
                // HKEY_CURRENT_USER, is put in front of the path; SetValue opens and closes its
                // own handles.
                Registry.SetValue($"{rootKey}\\{regpath}", regkey, value, valuetype);
            }
            catch (Exception e)
            {
                Logging.HandleSilent(e, "RegistryHelper WriteKey");
            }
            finally
            {
                if (bCloseRoot)
                {
                    rootKey.Dispose();
                }
            }
        }
    }
}

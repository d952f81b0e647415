/*
 * Reports whether Windows time synchronisation through NTP is active, by reading the W32Time
 * service settings under HKEY_LOCAL_MACHINE. It returns true only when four things hold. The
 * service key must exist and its Start value must not be 4, which Windows uses for a disabled
 * service. Parameters\Type must not be NoSync in any letter case. TimeProviders\NtpClient must
 * hold a non-zero integer Enabled value.
 */
using Microsoft.Win32;
using System;

namespace qualelia.CaptureCAM.Utility
{
    public class WindowsNTPInfoProvider
    {
        public bool IsEnabled()
        {
            try
            {
                using (RegistryKey timeRootKey = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\W32Time"))
                {
                    if (timeRootKey == null)
                    {
                        return false;
                    }

                    // A missing or non-integer Start value makes this cast throw, and the catch
                    // turns that into false.
                    var startValue = (int)timeRootKey.GetValue("Start");
                    if (startValue == 4)
                    {
                        return false;
                    }

                    using (RegistryKey timeProvidersSubKey = timeRootKey.OpenSubKey($@"{"Parameters"}"))
                    {
                        // A missing Parameters key or Type value does not count as NoSync.
                        var typeValue = timeProvidersSubKey?.GetValue("Type") as string;
                        if (typeValue?.ToLower() == "nosync")
                        {
                            return false;
                        }
                    }

                    using (RegistryKey timeProvidersSubKey = timeRootKey.OpenSubKey($@"TimeProviders\NtpClient"))
                    {
                        if (timeProvidersSubKey == null)
                        {
                            return false;
                        }

                        var enabled = timeProvidersSubKey.GetValue("Enabled") is int ? (int)timeProvidersSubKey.GetValue("Enabled") : 0;

                        return enabled != 0;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

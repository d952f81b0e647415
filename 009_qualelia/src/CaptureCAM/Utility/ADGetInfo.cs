/*
 * Asks Windows, through NetGetJoinInformation on the local machine, whether the computer is joined
 * to a domain and under which domain or workgroup name. Failures are logged and reported as false,
 * with isInDomain false and joinName null.
 */
using qualelia.Logging;
using System;
using System.Runtime.InteropServices;

namespace qualelia.CaptureCAM.Utility
{
    public static class ADGetInfo
    {
        private enum NetJoinStatus
        {
            NetSetupUnknownStatus = 0,
            NetSetupUnjoined,
            NetSetupWorkgroupName,
            NetSetupDomainName
        }

        [DllImport("Netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern int NetGetJoinInformation(string lpServer, out IntPtr lpNameBuffer, out NetJoinStatus BufferType);

        [DllImport("Netapi32.dll", SetLastError = true)]
        static extern int NetApiBufferFree(IntPtr buffer);

        public static bool GetJoinInfo(out bool isInDomain, out string joinName)
        {
            try
            {
                NetJoinStatus joinStatus = NetJoinStatus.NetSetupUnknownStatus;
                IntPtr pDomain = IntPtr.Zero;
                int rc = NetGetJoinInformation(null, out pDomain, out joinStatus);
                // The name buffer is copied and freed with NetApiBufferFree before the return code
                // is checked.
                if (pDomain != IntPtr.Zero)
                {
                    joinName = Marshal.PtrToStringAuto(pDomain);
                    NetApiBufferFree(pDomain);
                }
                else
                    joinName = null;
                if (rc != 0)
                    throw new Exception("NetGetJoinInformation call failed");
                // A workgroup member yields true, with isInDomain false and the workgroup name in
                // joinName.
                isInDomain = joinStatus == NetJoinStatus.NetSetupDomainName;
                return true;
            }
            catch (Exception ex)
            {
                Logging.HandleSilent(ex, "ADGetInfo GetJoinInfo");
                isInDomain = false;
                joinName = null;
                return false;
            }
        }
    }
}

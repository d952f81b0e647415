/*
 * Offers the public domain entry points, SID conversion and the current Windows login. Each domain
 * method tests the platform first and only then calls into ADDirectory. The SID helpers and
 * TryGetCurrentWindowsLogin report failure through their return value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace qualelia.CaptureCAM.Utility.AD
{
    /// <summary>
    /// Domain login and group lookups. The domain calls run only on Windows (ADDirectory); elsewhere
    /// they fail with AdException(DomainAccessError).
    /// </summary>
    public static class ADHelper
    {
        public class ADGroup
        {
            public ADGroup(string name, string domain, SecurityIdentifier sid)
            {
                Name = name;
                Domain = domain;
                SID = sid;
            }

            public string Name { get; }
            public string Domain { get; }
            public SecurityIdentifier SID { get; }
        }

        /// <summary>
        /// True only when the platform reports Win32NT.
        /// </summary>
        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// On failure it returns false with principalName null and error set, either
        /// PlatformNotSupportedException off Windows or the exception caught.
        /// </summary>
        public static bool TryGetCurrentWindowsLogin(out string principalName, out Exception error)
        {
            principalName = null;
            error = null;
            if (!IsWindows)
            {
                error = new PlatformNotSupportedException();
                return false;
            }
            try
            {
                principalName = WindowsIdentity.GetCurrent().Name;
                return true;
            }
            catch (Exception ex)
            {
                error = ex;
                return false;
            }
        }

        public static void PerformDomainLogin(string domain, string userName, string password, Action<string> log, out SecurityIdentifier sid)
        {
            if (!IsWindows)
                throw new AdException(AdHelperErrors.DomainAccessError);
            ADDirectory.PerformDomainLogin(domain, userName, password, log, out sid);
        }

        /// <summary>
        /// A string the SecurityIdentifier constructor rejects gives false and leaves sidBytes
        /// untouched.
        /// </summary>
        public static bool TryGetSidBytes(string sid, ref byte[] sidBytes)
        {
            try
            {
                return TryGetSidBytes(new SecurityIdentifier(sid), ref sidBytes);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool TryGetSidBytes(SecurityIdentifier sid, ref byte[] sidBytes)
        {
            if (sid == null)
                return false;
            // The buffer is sized to BinaryLength so GetBinaryForm fills it exactly. sidBytes is
            // replaced only once it is filled.
            byte[] bytes = new byte[sid.BinaryLength];
            sid.GetBinaryForm(bytes, 0);
            sidBytes = bytes;
            return true;
        }

        /// <summary>
        /// Passes no log and copies the out results into the ref arguments. Because the inner call
        /// throws instead of returning false, a failure leaves both refs with their previous
        /// values.
        /// </summary>
        public static bool TryGetGroupMembership(string domain, string userName, string password, List<ADGroup> groups,
            ref Dictionary<int, SecurityIdentifier> groupSids, ref SecurityIdentifier userSid)
        {
            bool result = TryGetGroupMembership(domain, userName, password, groups, null, out var sids, out var sid);
            groupSids = sids;
            userSid = sid;
            return result;
        }

        public static bool TryGetGroupMembership(string domain, string userName, string password, List<ADGroup> groups, Action<string> log,
            out Dictionary<int, SecurityIdentifier> groupSids, out SecurityIdentifier userSid)
        {
            // The check comes before any ADDirectory call, so its Windows-only types are never
            // reached off Windows.
            if (!IsWindows)
                throw new AdException(AdHelperErrors.DomainAccessError);
            return ADDirectory.TryGetGroupMembership(domain, userName, password, groups, log, out groupSids, out userSid);
        }
    }
}

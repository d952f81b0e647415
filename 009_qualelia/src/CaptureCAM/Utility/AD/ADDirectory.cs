/*
 * Runs domain logins and group-membership reads through
 * System.DirectoryServices.AccountManagement. Both public methods first look up the computer's
 * joined domain, which throws DomainAccessError when there is none. They then do their directory
 * work inside a try whose catch passes every exception through ToAdException. As a result,
 * failures there surface as AdException tagged with the joined domain. The domain queried is the
 * one passed in, which can differ from the joined one.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Security.Authentication;
using System.Security.Principal;

namespace qualelia.CaptureCAM.Utility.AD
{
    /// <summary>
    /// The Windows half of ADHelper. It names System.DirectoryServices.AccountManagement types, which
    /// Mono lacks, so it is reached only on Windows.
    /// </summary>
    internal static class ADDirectory
    {
        /// <summary>
        /// Checks the password before looking the user up. A wrong password therefore reports
        /// PasswordDoesntMatchError, while a valid login whose account cannot be found reports
        /// UnknownUserError.
        /// </summary>
        public static void PerformDomainLogin(string domain, string userName, string password, Action<string> log, out SecurityIdentifier sid)
        {
            string joinedDomain = GetJoinedDomain();
            try
            {
                log?.Invoke("Validating credentials of " + userName + " in domain " + domain);
                using (var context = new PrincipalContext(ContextType.Domain, domain))
                {
                    if (!context.ValidateCredentials(userName, password))
                        throw new AdException(AdHelperErrors.PasswordDoesntMatchError, joinedDomain);
                    using (var user = UserPrincipal.FindByIdentity(context, userName))
                    {
                        if (user == null)
                            throw new AdException(AdHelperErrors.UnknownUserError, joinedDomain);
                        // sid is set only on this path; on any throw the caller gets no SID.
                        sid = user.Sid;
                    }
                }
                log?.Invoke("Domain login of " + userName + " succeeded");
            }
            catch (Exception ex)
            {
                // An AdException raised above passes through unchanged, keeping its specific code
                // instead of becoming UnspecifiedError.
                throw ToAdException(ex, joinedDomain);
            }
        }

        /// <summary>
        /// Returns true or throws; no path returns false.
        /// </summary>
        public static bool TryGetGroupMembership(string domain, string userName, string password, List<ADHelper.ADGroup> groups, Action<string> log,
            out Dictionary<int, SecurityIdentifier> groupSids, out SecurityIdentifier userSid)
        {
            string joinedDomain = GetJoinedDomain();
            try
            {
                log?.Invoke("Reading group membership of " + userName + " in domain " + domain);
                // A null password means the process's own credentials.
                using (var context = password == null
                    ? new PrincipalContext(ContextType.Domain, domain)
                    : new PrincipalContext(ContextType.Domain, domain, userName, password))
                using (var user = UserPrincipal.FindByIdentity(context, userName))
                {
                    if (user == null)
                        throw new AdException(AdHelperErrors.UnknownUserError, joinedDomain);
                    // The user's SID comes back even when none of the requested groups match.
                    userSid = user.Sid;
                    // Authorization groups include nested memberships.
                    var memberSids = new HashSet<SecurityIdentifier>(user.GetAuthorizationGroups().Select(g => g.Sid).Where(s => s != null));
                    // Keys are indexes into groups, not SIDs. Example: groups A, B, C with the
                    // user in A and C give {0: A, 2: C}.
                    groupSids = new Dictionary<int, SecurityIdentifier>();
                    for (int i = 0; i < groups.Count; i++)
                    {
                        // Groups with a null SID are skipped. The same SID listed at two indexes
                        // yields two entries.
                        if (groups[i].SID != null && memberSids.Contains(groups[i].SID))
                            groupSids[i] = groups[i].SID;
                    }
                    // The logged count is matches out of requested groups, e.g. "2 of 3 groups
                    // matched".
                    log?.Invoke(groupSids.Count + " of " + groups.Count + " groups matched");
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ToAdException(ex, joinedDomain);
            }
        }

        /// <summary>
        /// The joined domain; throws DomainAccessError when the computer is in no domain.
        /// </summary>
        private static string GetJoinedDomain()
        {
            // A failed GetJoinInfo call and a machine outside any domain both throw
            // DomainAccessError, with no joined domain attached.
            if (!ADGetInfo.GetJoinInfo(out bool isInDomain, out string joinName) || !isInDomain)
                throw new AdException(AdHelperErrors.DomainAccessError);
            return joinName;
        }

        /// <summary>
        /// Maps directory failures to codes. A server-down error becomes UnknownDomainError, an
        /// authentication error becomes PasswordDoesntMatchError and a missing principal becomes
        /// UnknownUserError. An access refusal becomes SecurityError, and anything else becomes
        /// UnspecifiedError wrapping the original.
        /// </summary>
        private static AdException ToAdException(Exception ex, string joinedDomain)
        {
            switch (ex)
            {
                case AdException adException:
                    return adException;
                case PrincipalServerDownException _:
                    return new AdException(AdHelperErrors.UnknownDomainError, joinedDomain, ex);
                case AuthenticationException _:
                    return new AdException(AdHelperErrors.PasswordDoesntMatchError, joinedDomain, ex);
                case NoMatchingPrincipalException _:
                    return new AdException(AdHelperErrors.UnknownUserError, joinedDomain, ex);
                case UnauthorizedAccessException _:
                    return new AdException(AdHelperErrors.SecurityError, joinedDomain, ex);
                default:
                    return new AdException(AdHelperErrors.UnspecifiedError, joinedDomain, ex);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

using qualelia.Utility;
using qualelia.Logging;

namespace qualelia.CaptureCAM.Utility
{
    public static class ADScope
    {
        #region structs
        [Flags]
        public enum Scope
        {
            NoScope = 0,

            /// <summary>
            /// The binaries hosting qualeliaCapture are running on a workstation or a standalone server.
            /// Thus no domain controller needed to get user/group info.
            /// </summary>
            TargetComputerLocal = 0x00000001,

            /// <summary>
            /// The binaries hosting qualeliaCapture are running on a computer joined to the domain.
            /// Thus only the local domain controller responsible for this computer needed to get user/group info.
            /// </summary>
            TargetComputerJoinedDomain = 0x00000002,

            TargetComputerEnterpriseDomain = 0x00000004,

            GlobalCatalog = 0x00000008,

            ExternalTrustedDomains = 0x00000010,

            Workgroup = 0x00000020,
            UserEntered = 0x00000040
        }

        [Flags]
        public enum ObjectType
        {
            Nothing = 0,

            Users = 0x00000001,
            Groups = 0x00000002,
            Computers = 0x00000004,
            Contacts = 0x00000008,
            BuiltInGroups = 0x00000010,
            WellKnownPrincipals = 0x00000020,
            ServiceAccounts = 0x00000040,
            PasswordSettings = 0x00000080,
            ShowInAdvancedViewOnly = 0x00000100

        }

        //
        // Scope types; similar to the scope types defined by RAS for querying workstation-specific domain topology.
        //

        /// <summary>Specifies the types of selection box scopes.</summary>
        [Flags]
        private enum DSOP_SCOPE_TYPE
        {
            /// <summary>
            /// The selected object is on the target computer, but is not joined to a Windows NT Server domain. For example, it is not
            /// on the network.
            /// </summary>
            DSOP_SCOPE_TYPE_TARGET_COMPUTER = 0x00000001,

            /// <summary>
            /// The selected object is in the same Windows NT version 5.0 domain as the target computer. The target computer is joined
            /// to this domain. This scope type is identical to the enterprise scope when the target is the enterprise.
            /// </summary>
            DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN = 0x00000002,

            /// <summary>
            /// The selected object is in the same Windows NT version 4.0 domain as the target computer. The target computer is joined
            /// to this domain.
            /// </summary>
            DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN = 0x00000004,

            /// <summary>
            /// The selected object is in a domain in the current computer's forest; therefore, it is located in a Windows 2000 domain.
            /// </summary>
            DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN = 0x00000008,

            /// <summary>The selected object is in the Global Catalog for the current enterprise.</summary>
            DSOP_SCOPE_TYPE_GLOBAL_CATALOG = 0x00000010,

            /// <summary>
            /// The selected object is in a Windows NT version 5.0 domain that is not in the enterprise and has a trust relationship to
            /// the domain containing the target computer.
            /// </summary>
            DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN = 0x00000020,

            /// <summary>
            /// The selected object is in a Windows NT version 4.0 domain that is not in the enterprise and has a trust relationship to
            /// the domain containing the target computer.
            /// </summary>
            DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN = 0x00000040,

            /// <summary>The selected object is in a workgroup owned by the target computer or on the local computer.</summary>
            DSOP_SCOPE_TYPE_WORKGROUP = 0x00000080,

            /// <summary>
            /// The selected object is on a computer that was specified by the user when invoking the selection box. This is not the
            /// same as the DSOP_SE_TARGET_COMPUTER scope type, which refers only to the target computer. The scope of DSOP_SE_TARGET_COMPUTER
            /// is a subset of the DSOP_SE_USER_INPUTNAME_UPLEVEL scope type. DSOP_SE_USER_INPUTNAME_UPLEVEL has the same meaning
            /// as the DSOP_SCOPE_TYPE_TARGET_COMPUTER, except that the target computer is running a Windows NT version 5.0 operating
            /// system. DSOP_SE_USER_INPUTNAME_UPLEVEL is identical to the DSOP_SE_TARGET_COMPUTER scope if the target computer
            /// is running Windows NT version 5.0.
            /// </summary>
            DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE = 0x00000100,

            /// <summary>
            /// The selected object is in a domain whose name was specified by the user. This domain is running Windows NT version 4.0.
            /// </summary>
            DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE = 0x00000200
        }

        /// <summary>Specifies the scopes of the selection box. You can combine these values by using the bitwise OR .</summary>
        [Flags]
        private enum DSOP_SCOPE_FLAG
        {
            /// <summary> Used to indicate the starting scope when initializing a DSOP_SCOPE_INIT_INFO structure.</summary>
            DSOP_SCOPE_FLAG_STARTING_SCOPE = 0x00000001,

            /// <summary> Indicates that the Object Picker should attempt to collect information about objects using the Windows NT 4.0 interface.</summary>
            DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT = 0x00000002,

            /// <summary> Indicates that the Object Picker should attempt to collect information about objects using the LDAP interface.</summary>
            DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP = 0x00000004,

            /// <summary> Indicates that the Object Picker should attempt to collect information about objects from the Global Catalog.</summary>
            DSOP_SCOPE_FLAG_WANT_PROVIDER_GC = 0x00000008,

            /// <summary> Not supported. This flag is ignored.</summary>
            DSOP_SCOPE_FLAG_WANT_SID_PATH = 0x00000010,

            /// <summary>
            /// Indicates that the Object Picker should request information about downlevel objects that are part of the builtin group
            /// to domain local groups. This flag is only valid on downlevel joined scopes.
            /// </summary>
            DSOP_SCOPE_FLAG_WANT_DOWNLEVEL_BUILTIN_PATH = 0x00000020,

            /// <summary>
            /// Set the default filter on users this scope requests at init time. No effect if
            /// DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT is not set. Forces use of the
            /// WinNT provider when searching with constructed paths (joined domains and DS_TARGET_COMPUTER).
            /// </summary>
            DSOP_SCOPE_FLAG_DEFAULT_FILTER_USERS = 0x00000040,

            /// <summary>
            /// Set the default filter on groups this scope requests at init time. No effect if
            /// DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT is not set. Forces use of the
            /// WinNT provider when searching with constructed paths (i.e. Joined domains and DS_TARGET_COMPUTER).
            /// </summary>
            DSOP_SCOPE_FLAG_DEFAULT_FILTER_GROUPS = 0x00000080,

            /// <summary>
            /// Set the default filter on computers this scope requests at init time. No effect if
            /// DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT is not set. Forces use of the
            /// WinNT provider when searching with constructed paths (i.e. Joined domains and DS_TARGET_COMPUTER).
            /// </summary>
            DSOP_SCOPE_FLAG_DEFAULT_FILTER_COMPUTERS = 0x00000100,

            /// <summary>
            /// Set the default filter on contacts this scope requests at init time. No effect if
            /// DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT is not set. Forces use of the
            /// WinNT provider when searching with constructed paths (i.e. Joined domains and DS_TARGET_COMPUTER).
            /// </summary>
            DSOP_SCOPE_FLAG_DEFAULT_FILTER_CONTACTS = 0x00000200,

            /// <summary>
            /// Set the default filter on computers this scope requests at init time. No effect if
            /// DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT is not set. Forces use of the
            /// WinNT provider when searching with constructed paths (i.e. Joined domains and DS_TARGET_COMPUTER).
            /// </summary>
            DSOP_SCOPE_FLAG_DEFAULT_FILTER_SERVICE_ACCOUNTS = 0x00000400,

            /// <summary>
            /// Set the default filter to include password settings objects that this scope requests at init time. 
            /// No effect if DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT is not set. 
            /// Forces use of the WinNT provider when searching with constructed paths (i.e. Joined domains and DS_TARGET_COMPUTER).
            /// </summary>
            DSOP_SCOPE_FLAG_DEFAULT_FILTER_PASSWORDSETTINGS_OBJECTS = 0x00000800
        }

        #endregion

        #region CreateScopeInfos

        public static DSOP_SCOPE_INIT_INFO[] CreateScopeInfos(
           Scope defaultScope, // Scopes for which SE_SCOPE_STARTING_SCOPE is set
           Scope allowedScope, // Allowed scopes. defaultScopes are always allowed
           ObjectType allowedObjects) // Object types (=filter) allowed.
        {
            uint defaultScopeFlag = CreateScopeTypeFlag(defaultScope);
            // The starting scopes are removed from the allowed set so that no scope type appears
            // in both entries. Example: default=Local, allowed=Local|GlobalCatalog produces a
            // starting entry for the target computer and a second entry for the global catalog
            // only.
            uint allowedScopeFlag = CreateScopeTypeFlag(allowedScope & ~defaultScope);

            // Both entries share one object filter. The only difference is that the starting entry
            // carries bit 1, the starting-scope flag, in flScope.
            uint scopeFlag = CreateScopeFlag(allowedObjects, out uint scopeFlagFirst);

            uint downlevelFilterFlag = CreateDownlevelFilterFlag(allowedObjects);
            uint uplevelFilterFlag = CreateUplevelFilterFlag(allowedObjects);
            // This gives one entry per non-empty group, so the count is 0, 1 or 2. When default is
            // empty, the allowed scopes alone form the only entry, and that entry has no
            // starting-scope bit.
            int nScopeInfos =
                ((defaultScopeFlag > 0) ? 1 : 0) +
                 ((allowedScopeFlag > 0) ? 1 : 0);

            DSOP_SCOPE_INIT_INFO[] scopeInfo;
            if (nScopeInfos > 0)
            {
                scopeInfo = new DSOP_SCOPE_INIT_INFO[nScopeInfos];
            }
            else
            {
                // Null, not an empty array, is returned when neither scope set maps to any known
                // bit. Callers must check for null.
                return null;
            }

            int nScope = 0;
            // The starting entry is written first, so when it exists it is always at index 0.
            if (defaultScopeFlag > 0)
            {
                DSOP_SCOPE_INIT_INFO scopeInit = new DSOP_SCOPE_INIT_INFO();
                // cbSize must hold the marshalled size of the struct. It is computed from the type
                // so it follows the layout, including the string pointers, under the current
                // bitness.
                scopeInit.cbSize = (uint)Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO));
                scopeInit.flType = defaultScopeFlag;
                scopeInit.flScope = scopeFlagFirst;
                // The filter is placed in flBothModes, so it applies to both mixed-mode and
                // native-mode domains; the mode-specific fields stay zero.
                scopeInit.FilterFlags.Uplevel.flBothModes = uplevelFilterFlag;
                scopeInit.FilterFlags.flDownlevel = downlevelFilterFlag;
                // Null DC name and ADs path let the picker locate the domain itself.
                scopeInit.pwzDcName = null;
                scopeInit.pwzADsPath = null;
                scopeInit.hr = 0;
                scopeInfo[nScope++] = scopeInit;
            }
            if (allowedScopeFlag > 0)
            {
                DSOP_SCOPE_INIT_INFO scopeInit = new DSOP_SCOPE_INIT_INFO();
                scopeInit.cbSize = (uint)Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO));
                scopeInit.flType = allowedScopeFlag;
                scopeInit.flScope = scopeFlag;
                scopeInit.FilterFlags.Uplevel.flBothModes = uplevelFilterFlag;
                scopeInit.FilterFlags.flDownlevel = downlevelFilterFlag;
                scopeInit.pwzDcName = null;
                scopeInit.pwzADsPath = null;
                scopeInit.hr = 0;
                scopeInfo[nScope++] = scopeInit;
            }
            return scopeInfo;
        }

        /// <summary>
        /// Create Scope Info Type flag for one <see cref="Scope"/> for
        /// <see cref="DSOP_SCOPE_INIT_INFO.flType"/>
        /// </summary>
        /// <param name="scope"><see cref="Scope"/></param>
        /// <returns>Scope type flag for the selected scopes</returns>
        static uint CreateScopeTypeFlag(Scope scope)
        {
            // reset all invalid bits (currently unused to 0)
            Scope validScopes = AllScopes;
            // Undefined Scope bits are masked off before mapping, so unknown high bits in the
            // caller's value are ignored.
            Scope negotiatedScope = scope & validScopes;

            // stop if no scope left:
            if (negotiatedScope == Scope.NoScope) return 0;

            // if all scopes, no more work to do
            if (negotiatedScope == validScopes) return (uint)(DSOP_SCOPE_TYPE_ALL);

            DSOP_SCOPE_TYPE t = 0;

            if ((scope & Scope.TargetComputerLocal) == Scope.TargetComputerLocal)
            {
                t |= DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_TARGET_COMPUTER;
            }
            if ((scope & Scope.TargetComputerJoinedDomain) == Scope.TargetComputerJoinedDomain)
            {
                // The joined domain maps to both the uplevel and the downlevel joined-domain
                // types, so both kinds of domain controller are covered.
                t |= DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN | DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN;
            }
            if ((scope & Scope.TargetComputerEnterpriseDomain) == Scope.TargetComputerEnterpriseDomain)
            {
                t |= DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN;
            }
            if ((scope & Scope.GlobalCatalog) == Scope.GlobalCatalog)
            {
                t |= DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_GLOBAL_CATALOG;
            }
            if ((scope & Scope.ExternalTrustedDomains) == Scope.ExternalTrustedDomains)
            {
                // External trusts likewise cover both uplevel and downlevel trusted domains.
                t |= DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN | DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN;
            }
            if ((scope & Scope.Workgroup) == Scope.Workgroup)
            {
                t |= DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_WORKGROUP;
            }
            if ((scope & Scope.UserEntered) == Scope.UserEntered)
            {
                // The user-entered scope enables both the uplevel and the downlevel variants.
                t |= DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE | DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE;
            }

            return (uint)t;
        }

        /// <summary>
        /// This is the union of every default-filter scope flag. It is used when all object types
        /// are requested.
        /// </summary>
        static DSOP_SCOPE_FLAG DSOP_SCOPE_FLAG_ALL_DEFAULT
        {
            get
            {
                return
                    DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_USERS |
                    DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_GROUPS |
                    DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_COMPUTERS |
                    DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_CONTACTS |
                    DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_SERVICE_ACCOUNTS |
                    DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_PASSWORDSETTINGS_OBJECTS;
            }
        }

        /// <summary>
        /// Returns the complete <see cref="DSOP_SCOPE_TYPE"/> enum as value
        /// </summary>
        /// <returns>All bits set <c>DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_TARGET_COMPUTER |
        /// DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN   |  DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN |  DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN     | DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_GLOBAL_CATALOG  | DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN | DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN | DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_WORKGROUP        | DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE | DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE</c></returns>
        static DSOP_SCOPE_TYPE DSOP_SCOPE_TYPE_ALL
        {
            get
            {
                return
                    DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_TARGET_COMPUTER |
                  DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN |
                  DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN |
                 DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN |
                 DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_GLOBAL_CATALOG |
                 DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN |
                 DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN |
                 DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_WORKGROUP |
                 DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE |
                   DSOP_SCOPE_TYPE.DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE;
            }
        }

        /// <summary>
        /// This must list every Scope member except NoScope. CreateScopeTypeFlag compares against
        /// it to detect "everything", so a new member added only to the enum would be masked away.
        /// </summary>
        public static Scope AllScopes
        {
            get
            {
                return
                    Scope.TargetComputerLocal |
                    Scope.TargetComputerJoinedDomain |
                    Scope.TargetComputerEnterpriseDomain |
                    Scope.GlobalCatalog |
                    Scope.ExternalTrustedDomains |
                    Scope.Workgroup |
                    Scope.UserEntered;
            }
        }

        /// <summary>
        /// This must list every ObjectType member, for the same reason: CreateScopeFlag masks
        /// against it and tests it for the all-types shortcut.
        /// </summary>
        public static ObjectType AllObjectTypes
        {
            get
            {
                return
                    ObjectType.Users |
                    ObjectType.Groups |
                    ObjectType.Computers |
                    ObjectType.Contacts |
                    ObjectType.BuiltInGroups |
                    ObjectType.WellKnownPrincipals |
                    ObjectType.ServiceAccounts |
                    ObjectType.PasswordSettings |
                    ObjectType.ShowInAdvancedViewOnly;
            }
        }
        public static ObjectType ObjectTypeUserPrincipals
        {
            get
            {
                return ObjectType.Users | ObjectType.WellKnownPrincipals;
            }
        }
        public static ObjectType ObjectTypeGroupPrincipals
        {
            get
            {
                return ObjectType.Groups | ObjectType.BuiltInGroups;
            }
        }

        /// <summary>
        /// Create Scope Info Scope flag for <see cref="ObjectType"/>(s) for <see cref="DSOP_SCOPE_INIT_INFO.flScope"/>
        /// And the scope flag for the starting scope (first scope).
        /// </summary>
        /// <param name="objectTypeInScope">User(s) and/or group(s)</param>
        /// <param name="withStartingScopeBitOn">Scope flag for first element of infos (starting scopes)</param>
        /// <returns>Scope flag</returns>
        static uint CreateScopeFlag(ObjectType objectTypeInScope, out uint withStartingScopeBitOn)
        {
            ObjectType allowedObjectType = AllObjectTypes;

            ObjectType negotiatedStuff = objectTypeInScope & allowedObjectType;
            // With no known object types, the scope flags are zero and the starting entry carries
            // only the starting-scope bit (1).
            if (negotiatedStuff == 0)
            {
                withStartingScopeBitOn = 1;
                return 0;
            }
            else
            {
                if (negotiatedStuff == allowedObjectType)
                {
                    // Bit 1 is DSOP_SCOPE_FLAG_STARTING_SCOPE, added only to the copy meant for
                    // the first entry.
                    withStartingScopeBitOn = (uint)DSOP_SCOPE_FLAG_ALL_DEFAULT | 1;
                    return (uint)DSOP_SCOPE_FLAG_ALL_DEFAULT;
                }
            }

            // The ShowInAdvancedViewOnly and Contacts-only checks add no default flag beyond their
            // own mapping. Advanced view has no scope-flag counterpart.
            DSOP_SCOPE_FLAG scopeType = 0;

            // Any user-like type, whether plain users or well-known principals, turns on the
            // default user filter. Any group-like type, whether groups or builtin groups, turns on
            // the default group filter.
            if ((objectTypeInScope & ObjectTypeUserPrincipals) != 0)
            {
                scopeType |= DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_USERS;
            }
            if ((objectTypeInScope & ObjectTypeGroupPrincipals) != 0)
            {
                scopeType |= DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_GROUPS;
            }
            if ((objectTypeInScope & ObjectType.Computers) == ObjectType.Computers)
            {
                scopeType |= DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_COMPUTERS;
            }
            if ((objectTypeInScope & ObjectType.Contacts) == ObjectType.Contacts)
            {
                scopeType |= DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_CONTACTS;
            }
            if ((objectTypeInScope & ObjectType.ServiceAccounts) == ObjectType.ServiceAccounts)
            {
                scopeType |= DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_SERVICE_ACCOUNTS;
            }
            if ((objectTypeInScope & ObjectType.PasswordSettings) == ObjectType.PasswordSettings)
            {
                scopeType |= DSOP_SCOPE_FLAG.DSOP_SCOPE_FLAG_DEFAULT_FILTER_PASSWORDSETTINGS_OBJECTS;
            }

            withStartingScopeBitOn = (uint)scopeType | 1;
            return (uint)scopeType;
        }

        /// <summary>
        /// Every downlevel value includes the high bit 1u&lt;&lt;31, so OR-ing several together
        /// keeps that bit set once. A zero result means no downlevel filter at all.
        /// </summary>
        private enum DSOP_DOWNLEVEL_FILTER : uint
        {
            DSOP_DOWNLEVEL_FILTER_USERS = (1u << 31) | (1 << 0),
            DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS = (1u << 31) | (1 << 1),
            DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS = (1u << 31) | (1 << 2),
            DSOP_DOWNLEVEL_FILTER_COMPUTERS = (1u << 31) | (1 << 3),
            DSOP_DOWNLEVEL_FILTER_WORLD = (1u << 31) | (1 << 4),
            DSOP_DOWNLEVEL_FILTER_AUTHENTICATED_USER = (1u << 31) | (1 << 5),
            DSOP_DOWNLEVEL_FILTER_ANONYMOUS = (1u << 31) | (1 << 6),
            DSOP_DOWNLEVEL_FILTER_BATCH = (1u << 31) | (1 << 7),
            DSOP_DOWNLEVEL_FILTER_CREATOR_OWNER = (1u << 31) | (1 << 8),
            DSOP_DOWNLEVEL_FILTER_CREATOR_GROUP = (1u << 31) | (1 << 9),
            DSOP_DOWNLEVEL_FILTER_DIALUP = (1u << 31) | (1 << 10),
            DSOP_DOWNLEVEL_FILTER_INTERACTIVE = (1u << 31) | (1 << 11),
            DSOP_DOWNLEVEL_FILTER_NETWORK = (1u << 31) | (1 << 12),
            DSOP_DOWNLEVEL_FILTER_SERVICE = (1u << 31) | (1 << 13),
            DSOP_DOWNLEVEL_FILTER_SYSTEM = (1u << 31) | (1 << 14),
            DSOP_DOWNLEVEL_FILTER_EXCLUDE_BUILTIN_GROUPS = (1u << 31) | (1 << 15),
            DSOP_DOWNLEVEL_FILTER_TERMINAL_SERVER = (1u << 31) | (1 << 16),
            DSOP_DOWNLEVEL_FILTER_ALL_WELLKNOWN_SIDS = (1u << 31) | (1 << 17),
            DSOP_DOWNLEVEL_FILTER_LOCAL_SERVICE = (1u << 31) | (1 << 18),
            DSOP_DOWNLEVEL_FILTER_NETWORK_SERVICE = (1u << 31) | (1 << 19),
            DSOP_DOWNLEVEL_FILTER_REMOTE_LOGON = (1u << 31) | (1 << 20),
            DSOP_DOWNLEVEL_FILTER_INTERNET_USER = (1u << 31) | (1 << 21),
            DSOP_DOWNLEVEL_FILTER_OWNER_RIGHTS = (1u << 31) | (1 << 22),
            DSOP_DOWNLEVEL_FILTER_SERVICES = (1u << 31) | (1 << 23)

        }


        static uint CreateDownlevelFilterFlag(ObjectType allowedTypes)
        {
            DSOP_DOWNLEVEL_FILTER filterFlags = 0;
            if ((allowedTypes & ObjectType.Users) == ObjectType.Users)
            {
                filterFlags |= DSOP_DOWNLEVEL_FILTER.DSOP_DOWNLEVEL_FILTER_USERS;
            }
            if ((allowedTypes & ObjectType.Groups) == ObjectType.Groups)
            {
                filterFlags |= DSOP_DOWNLEVEL_FILTER.DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS | DSOP_DOWNLEVEL_FILTER.DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS;
            }
            if ((allowedTypes & ObjectType.Computers) == ObjectType.Computers)
            {
                filterFlags |= DSOP_DOWNLEVEL_FILTER.DSOP_DOWNLEVEL_FILTER_COMPUTERS;
            }
            // The logic is inverted: builtin groups are excluded downlevel unless the caller asks
            // for them. As a result, even ObjectType.Nothing yields a non-zero downlevel filter.
            if ((allowedTypes & ObjectType.BuiltInGroups) == 0)
            {
                filterFlags |= DSOP_DOWNLEVEL_FILTER.DSOP_DOWNLEVEL_FILTER_EXCLUDE_BUILTIN_GROUPS;
            }
            // All well-known SIDs are requested together; individual SIDs such as WORLD or SYSTEM
            // are never set separately here.
            if ((allowedTypes & ObjectType.WellKnownPrincipals) == ObjectType.WellKnownPrincipals)
            {
                filterFlags |= DSOP_DOWNLEVEL_FILTER.DSOP_DOWNLEVEL_FILTER_ALL_WELLKNOWN_SIDS;
            }
            return (uint)filterFlags;
        }

        #region uplevel filter
        // Uplevel Filter flags.
        // The upper 16 bits (specifying 16 additional downlevel filter flags)
        // are reserved for downlevel providers to use in defining custom flags not
        // covered by the base set of downlevel flags.
        [Flags]
        private enum DSOP_FILTER : int
        {
            DSOP_FILTER_INCLUDE_ADVANCED_VIEW = 0x00000001, // Includes objects with mS-DS-ShowInAdvancedViewOnly set to TRUE
            DSOP_FILTER_USERS = 0x00000002,
            DSOP_FILTER_BUILTIN_GROUPS = 0x00000004,
            DSOP_FILTER_WELL_KNOWN_PRINCIPALS = 0x00000008,
            DSOP_FILTER_UNIVERSAL_GROUPS_DL = 0x00000010,
            DSOP_FILTER_UNIVERSAL_GROUPS_SE = 0x00000020,
            DSOP_FILTER_GLOBAL_GROUPS_DL = 0x00000040,
            DSOP_FILTER_GLOBAL_GROUPS_SE = 0x00000080,
            DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL = 0x00000100,
            DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE = 0x00000200,
            DSOP_FILTER_CONTACTS = 0x00000400,
            DSOP_FILTER_COMPUTERS = 0x00000800,
            DSOP_FILTER_SERVICE_ACCOUNTS = 0x00001000,
            DSOP_FILTER_PASSWORDSETTINGS_OBJECTS = 0x00002000
        }

        static uint CreateUplevelFilterFlag(ObjectType allowedTypes)
        {
            DSOP_FILTER flags = 0;

            if ((allowedTypes & ObjectType.Users) == ObjectType.Users)
            {
                flags |= DSOP_FILTER.DSOP_FILTER_USERS;
            }
            if ((allowedTypes & ObjectType.Groups) == ObjectType.Groups)
            {
                // Groups enable every uplevel group kind, in both distribution (DL) and security
                // (SE) forms, for the universal, global and domain-local scopes.
                flags |= DSOP_FILTER.DSOP_FILTER_UNIVERSAL_GROUPS_DL |
                  DSOP_FILTER.DSOP_FILTER_UNIVERSAL_GROUPS_SE |
                  DSOP_FILTER.DSOP_FILTER_GLOBAL_GROUPS_DL |
                  DSOP_FILTER.DSOP_FILTER_GLOBAL_GROUPS_SE |
                  DSOP_FILTER.DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL |
                  DSOP_FILTER.DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE;
            }
            if ((allowedTypes & ObjectType.Computers) == ObjectType.Computers)
            {
                flags |= DSOP_FILTER.DSOP_FILTER_COMPUTERS;
            }
            if ((allowedTypes & ObjectType.Contacts) == ObjectType.Contacts)
            {
                flags |= DSOP_FILTER.DSOP_FILTER_CONTACTS;
            }
            if ((allowedTypes & ObjectType.BuiltInGroups) == ObjectType.BuiltInGroups)
            {
                flags |= DSOP_FILTER.DSOP_FILTER_BUILTIN_GROUPS;
            }
            if ((allowedTypes & ObjectType.WellKnownPrincipals) == ObjectType.WellKnownPrincipals)
            {
                flags |= DSOP_FILTER.DSOP_FILTER_WELL_KNOWN_PRINCIPALS;
            }
            if ((allowedTypes & ObjectType.ServiceAccounts) == ObjectType.ServiceAccounts)
            {
                flags |= DSOP_FILTER.DSOP_FILTER_SERVICE_ACCOUNTS;
            }
            if ((allowedTypes & ObjectType.PasswordSettings) == ObjectType.PasswordSettings)
            {
                flags |= DSOP_FILTER.DSOP_FILTER_PASSWORDSETTINGS_OBJECTS;
            }
            // Objects marked advanced-view-only are shown only when the caller requests them
            // explicitly.
            if ((allowedTypes & ObjectType.ShowInAdvancedViewOnly) == ObjectType.ShowInAdvancedViewOnly)
            {
                flags |= DSOP_FILTER.DSOP_FILTER_INCLUDE_ADVANCED_VIEW;
            }

            return (uint)flags;
        }

        #endregion

        #endregion

        #region types
        /// <summary>
        /// The field order and the 32-bit widths must match the native layout, because the structs
        /// are marshalled sequentially into the picker's init info.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DSOP_UPLEVEL_FILTER_FLAGS
        {
            public uint flBothModes;
            public uint flMixedModeOnly;
            public uint flNativeModeOnly;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DSOP_FILTER_FLAGS
        {
            public DSOP_UPLEVEL_FILTER_FLAGS Uplevel;
            public uint flDownlevel;
        }

#pragma warning disable CS0649
        /// <remarks>Marked as Serializable since the struct can transported over threads</remarks>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DSOP_SCOPE_INIT_INFO
        {
            /// <summary>Available size of this structure to store returned information.</summary>
            public uint cbSize;

            /// <summary>Scope type of this structure. Can set multiple scope type flags.</summary>
            public uint flType;

            /// <summary>Scope flags that modify how this scope is processed.</summary>
            public uint flScope;

            /// <summary>Specifies filters used for uplevel and downlevel scopes.</summary>
            [MarshalAs(UnmanagedType.Struct)]
            public DSOP_FILTER_FLAGS FilterFlags;

            /// <remarks>MarshalAs LPWStr added to query ldap path correctly</remarks>
            /// <summary>
            /// Name of a specific downlevel domain controller if DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT
            /// is set and (<see cref="DSOP_SCOPE_INIT_INFO.flType"/> != DSOP_SCOPE_TYPE_TARGET_COMPUTER ||
            /// the target computer is a downlevel machine.
            /// When this memeber is specified, it overrides the DSOP_SCOPE_INIT_INFO.
            /// <see cref="DSOP_SCOPE_INIT_INFO.pwzADsPath"/> member if that member is specified as well.
            /// For example, if this member is "DC1", the path is formatted as "WinNT://DC1".
            /// If DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT is not set, callers can use this member to pass a DC name
            /// for scopes other than downlevel joined domains and target computers.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzDcName;

            /// <remarks>MarshalAs LPWStr added to query ldap path correctly</remarks>
            /// <summary>
            /// Defines the fully qualified path to the object in the domain to use as the starting scope
            /// when DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP or DSOP_SCOPE_FLAG_WANT_PROVIDER_GC are specified.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzADsPath;

            /// <summary>Used by the user to return an HRESULT for each scope that could not be initialized.</summary>
            public uint hr;
        }
#pragma warning restore CS0649
        #endregion
    }
    #region ActiveDirectoryObject
    /// <summary>
    /// Wraps one directory object chosen in the picker. Domain is resolved from the ADs path to a
    /// NetBIOS short name when the object is constructed.
    /// </summary>
    public class ADObject
    {
        private const int ERROR_SUCCESS = 0;

        /// <summary>
        /// Encapsulate <see cref="DSGETDCNAME_FLAGS"/>.
        /// </summary>
        [Flags]
        enum DSGETDCNAME_FLAGS : uint
        {
            /// <remarks>
            /// The new DC should be forced. It does not matter whether the existing DCs might still be
            /// available.
            /// </remarks>
            DS_FORCE_REDISCOVERY = 0x00000001,

            /// <remarks>
            /// The returned name must be running Active Directory.
            /// </remarks>
            DS_DIRECTORY_SERVICE_REQUIRED = 0x00000010,

            /// <remarks>
            /// The returned name must be running Active Directory or has the potential to run Active Directory in the future.
            /// </remarks>
            DS_DIRECTORY_SERVICE_PREFERRED = 0x00000020,

            /// <remarks>
            /// The returned name must be a GC for the domain tree.
            /// </remarks>
            DS_GC_SERVER_REQUIRED = 0x00000040,

            /// <remarks>
            /// The returned name must be the current PDC.
            /// </remarks>
            DS_PDC_REQUIRED = 0x00000080,

            /// <remarks>
            /// Get the name of a DC Only perform enough of this call to satisfy NetLogonGetDCName
            /// </remarks>
            DS_BACKGROUND_ONLY = 0x00000100,

            /// <remarks>
            /// The returned name must have an IP address.
            /// </remarks>
            DS_IP_REQUIRED = 0x00000200,

            /// <remarks>
            /// The returned name must be responsive at the KDC.
            /// </remarks>
            DS_KDC_REQUIRED = 0x00000400,

            /// <remarks>
            /// The returned name must be running a time service.
            /// </remarks>
            DS_TIMESERV_REQUIRED = 0x00000800,

            /// <remarks>
            /// The returned name must be a writable domain controller.
            /// </remarks>
            DS_WRITABLE_REQUIRED = 0x00001000,

            /// <remarks>
            /// The returned name needs to be running a good time service. If not available, not good is OK.
            /// </remarks>
            DS_GOOD_TIMESERV_PREFERRED = 0x00002000,

            /// <remarks>
            /// Avoid this host as the DC we are trying to locate.
            /// </remarks>
            DS_AVOID_SELF = 0x00004000,

            /// <remarks>
            /// Only ldap servers need be returned.
            /// </remarks>
            DS_ONLY_LDAP_NEEDED = 0x00008000,

            /// <remarks>
            /// The passed domain name is a flat name.
            /// </remarks>
            DS_IS_FLAT_NAME = 0x00010000,

            /// <remarks>
            /// The passed domain name is a dns name.
            /// </remarks>
            DS_IS_DNS_NAME = 0x00020000,

            /// <remarks>
            /// Return the dns name of the DC not its netbios name.
            /// </remarks>
            DS_RETURN_DNS_NAME = 0x40000000,

            /// <remarks>
            /// Return the flat name of the DC not its dns name.
            /// </remarks>
            DS_RETURN_FLAT_NAME = 0x80000000
        }


        /// <summary>
        /// Encapsulates the dump DomainControllerInfo returned by DsGetDcName.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        class DomainControllerInfo
        {
            /// <summary>
            /// Name of the domain controller in "\\&lt;DNS name&gt;" format.
            /// </summary>
            public string DomainControllerName;

            /// <summary>
            /// Extended IP address to the domain controller in "\\&lt;DNS IP&gt;" format.
            /// </summary>
            public string DomainControllerAddress;

            /// <summary>
            /// Type of DomainControllerAddress.  This member will be DS_INET_ADDRESS.
            /// </summary>
            public int DomainControllerAddressType;

            /// <summary>
            /// Unique GUID associated with the domain we have just located.
            /// </summary>
            public Guid DomainGuid;

            /// <summary>
            /// Name of the domain in DNS format.
            /// </summary>
            public string DomainName;

            /// <summary>
            /// Name of the forest belonging to the domain in DNS format.
            /// </summary>
            public string DnsForestName;

            /// <summary>
            /// Flags describing the returned DC.
            /// </summary>
            public int Flags;

            /// <summary>
            /// Name of the site the DC is in.
            /// </summary>
            public string DcSiteName;

            /// <summary>
            /// Name of the site the client is in.
            /// </summary>
            public string ClientSiteName;
        }

        /// <summary>
        /// Determine shorthand netbios name for given domain.
        /// </summary>
        /// <param name="dns">DNS name</param>
        /// <returns>Netbios name</returns>
        private static string GetNetbiosNameForDomain(string dns)
        {
            // query Domain Controller info
            int err = DsGetDcName(null, dns, IntPtr.Zero, null, DSGETDCNAME_FLAGS.DS_IS_DNS_NAME |
                DSGETDCNAME_FLAGS.DS_RETURN_FLAT_NAME, out IntPtr ptr);
            // The finally block frees the buffer on success and on failure alike. The buffer is
            // released with NetApiBufferFree because DsGetDcName allocated it.
            try
            {
                if (err != ERROR_SUCCESS)
                {
                    throw new Win32Exception(err);
                }

                DomainControllerInfo info = new DomainControllerInfo();
                // Fields are copied into managed strings before the finally block frees the native
                // buffer, so info stays valid after return.
                Marshal.PtrToStructure(ptr, info);

                qualeliaLogger.Log(Level.Info, "Successfully queried NetBIOS name " + info.DomainName +
                    " for DNS " + dns);
                return info.DomainName;
            }
            catch (Exception ex)
            {

                // Errors are logged and swallowed, so callers only see an empty string. The code
                // comes from Win32Exception.ErrorCode, which holds the HRESULT form rather than
                // the raw Win32 error.
                string errorcode = "";
                if (ex is Win32Exception)
                {
                    errorcode = (ex as Win32Exception).ErrorCode.ToString();
                }

                qualeliaLogger.Log(Level.Exception, "Failed to retrieve NetBIOS name for DNS " + dns +
                    ": " + ex.Message + " (" + errorcode + ")");
                return string.Empty;
            }
            finally
            {
                // free buffer
                if (ptr != IntPtr.Zero)
                {
                    NetApiBufferFree(ptr);
                }
            }
        }

        [DllImport("Netapi32.dll", EntryPoint = "NetApiBufferFree")]
        static extern int NetApiBufferFree([In] IntPtr buffer);

        [DllImport("Netapi32.dll", EntryPoint = "DsGetDcNameW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int DsGetDcName(
            [In] string computerName,
            [In] string domainName,
            [In] IntPtr domainGuid,
            [In] string siteName,
            [In] DSGETDCNAME_FLAGS flags,
            out IntPtr domainControllerInfo);

        public string Name { get; private set; }
        public string ADsPath { get; private set; }
        public string Class { get; private set; }
        public string UserPrincipalName { get; private set; }
        public string LogonName { get; set; }
        public string Domain { get; private set; }

        #region SID
        /// <summary>
        /// The SID is settable and filled separately; none of the constructors set it.
        /// </summary>
        public byte[] SID { get; set; }
        #endregion

        public ADObject(string name, string adsPath, string objectClass, string upn, string logonName)
        {
            this.Name = name;
            this.ADsPath = adsPath;
            this.Class = objectClass;
            this.UserPrincipalName = upn;
            this.LogonName = logonName;
            Domain = ParseDomain(ADsPath);
        }

        /// <summary>
        /// The logon name is not in the selection, so it starts empty and is set later through its
        /// public setter.
        /// </summary>
        public ADObject(DS_SELECTION odsSelection)
        {
            Name = odsSelection.pwzName;
            ADsPath = odsSelection.pwzADsPath;
            Class = odsSelection.pwzClass;
            UserPrincipalName = odsSelection.pwzUPN;
            LogonName = string.Empty;
            Domain = ParseDomain(ADsPath);
        }

        /// <summary>
        /// This copy constructor does not copy SID, and it reuses the source's Domain rather than
        /// repeating the network lookup.
        /// </summary>
        public ADObject(ADObject source)
        {
            this.Name = source.Name;
            this.ADsPath = source.ADsPath;
            this.Class = source.Class;
            this.UserPrincipalName = source.UserPrincipalName;
            this.LogonName = source.LogonName;
            this.Domain = source.Domain;
        }

        /// <summary>
        /// Create the domain out of ADsPath.
        /// </summary>
        /// <param name="adsPath">ADsPath value</param>
        /// <returns>Domain name</returns>
        private string ParseDomain(string adsPath)
        {
            if (string.IsNullOrWhiteSpace(adsPath))
            {
                return string.Empty;
            }

            var parts = adsPath.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            foreach(var part in parts)
            {
                if (part.StartsWith("DC="))
                {
                    sb.Append(part.Substring(3)).Append('.');
                }
            }

            // Drops the trailing dot after the last label. With no DC= parts there is no domain
            // to look up, so an empty name is returned.
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            else
            {
                return string.Empty;
            }

            // This performs a network lookup through DsGetDcName on every construction from a
            // path with DC= parts, so building many objects costs one call each. A failed lookup yields an empty
            // Domain rather than an exception.
            return GetNetbiosNameForDomain(sb.ToString());
        }
    }
    #endregion
}

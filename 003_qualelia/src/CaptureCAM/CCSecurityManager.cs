/*
 * Holds the set of users and groups allowed to sign in, split into four lists by scope (local or
 * domain) and kind (user or group), all guarded by one lock object. An instance is built from a
 * "users" XML document, which also links local groups to the users that name them, and can be
 * written back to XML with admin and plain unmapped domain users filtered out. Domain users can
 * have their Active Directory group memberships resolved against the configured domain groups, and
 * a login can be turned into a user carrying its mapped group memberships. Further helpers compare
 * two managers, list changed names, and prune camera rights.
 */
using qualelia.CaptureCAM.Utility;
using qualelia.CaptureCAM.Utility.AD;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Xml;
using static qualelia.CaptureCAM.Utility.AD.ADHelper;

namespace qualelia.CaptureCAM
{
    public class CCSecurityManager : IComparable<CCSecurityManager>
    {
        /// <summary>
        /// Written as the "version" attribute by SaveToXml and used as the default when a loaded
        /// document has no such attribute.
        /// </summary>
        public const int Version = 2;
        /// <summary>
        /// One shared instance built by the parameterless constructor, so all four lists start null
        /// and every list getter returns null for it.
        /// </summary>
        public static CCSecurityManager Empty { get; } = new CCSecurityManager();

        /// <summary>
        /// Each list stays null until the first entry of its kind is added; AddOrRemoveUser creates
        /// it on demand, so every reader checks for null.
        /// </summary>
        private List<CCUser> localUsers;
        private List<CCUser> localUserGroups;
        private List<CCUser> domainUsers;
        private List<CCUser> domainUserGroups;

        /// <summary>
        /// Guards all four lists; Monitor locks are reentrant, so public methods that already hold
        /// it can call others that lock again.
        /// </summary>
        private readonly object oLock = new object();

        #region lists
        /// <summary>
        /// copy of local users list
        /// </summary>
        public List<CCUser> LocalUsers
        {
            get
            {
                lock (oLock)
                {
                    // Returns a new list holding the same CCUser objects, so callers can enumerate
                    // or reorder it freely, but changes made to the users themselves still reach
                    // this manager.
                    return localUsers != null ? new List<CCUser>(localUsers) : null;
                }
            }
        }
        /// <summary>
        /// copy of local groups list
        /// </summary>
        public List<CCUser> LocalGroups
        {
            get
            {
                lock (oLock)
                {
                    return localUserGroups != null ? new List<CCUser>(localUserGroups) : null;
                }
            }
        }
        /// <summary>
        /// copy of domain users list
        /// </summary>
        public List<CCUser> DomainUsers
        {
            get
            {
                lock (oLock)
                {
                    return domainUsers != null ? new List<CCUser>(domainUsers) : null;
                }
            }
        }
        /// <summary>
        /// copy of domain groups list
        /// </summary>
        public List<CCUser> DomainGroups
        {
            get
            {
                lock (oLock)
                {
                    return domainUserGroups != null ? new List<CCUser>(domainUserGroups) : null;
                }
            }
        }
        public int Count
        {
            get
            {
                lock (oLock)
                {
                    // A list that was never created counts as zero, so a fresh or Empty manager
                    // reports 0.
                    return (localUsers?.Count ?? 0) + (localUserGroups?.Count ?? 0) + (domainUsers?.Count ?? 0) + (domainUserGroups?.Count ?? 0);
                }
            }
        }
        /// <summary>
        /// returns copy of all users and groups visible from this computer, including remote computers
        /// </summary>
        public List<CCUser> AllUsers
        {
            get
            {
                lock (oLock)
                {
                    // Capacity comes from Count; the locks nest on the same thread, so the count
                    // matches the entries added below. Order is local users, local groups, domain
                    // users, domain groups.
                    List<CCUser> ret = new List<CCUser>(Count);
                    if (localUsers != null) ret.AddRange(localUsers);
                    if (localUserGroups != null) ret.AddRange(localUserGroups);
                    if (domainUsers != null) ret.AddRange(domainUsers);
                    if (domainUserGroups != null) ret.AddRange(domainUserGroups);
                    return ret;
                }
            }
        }

        #endregion

        #region Load / Save
        /// <summary>
        /// create management object from string
        /// </summary>
        /// <param name="config">xml as a string, starting with "users"</param>
        /// <returns></returns>
        public static CCSecurityManager LoadFromXml(string config)
        {
            // Null or empty input yields null rather than an empty manager, and parse errors are
            // logged and also yield null.
            if (string.IsNullOrEmpty(config)) return null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(config);
                return LoadFromXml(doc);
            }
            catch (Exception ex)
            {
                Utility.Logging.HandleSilent(ex, "CCSecurityManager LoadFromXml (string)");
                return null;
            }
        }

        /// <summary>
        /// create management object from XmlDocument
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static CCSecurityManager LoadFromXml(XmlDocument doc)
        {
            try
            {
                // The constructor does not catch, so any exception while reading a user element
                // ends up here and the whole load returns null.
                return new CCSecurityManager(doc);
            }
            catch (Exception ex)
            {
                Utility.Logging.HandleSilent(ex, "CCSecurityManager LoadFromXml (XmlDocument)");
                return null;
            }
        }

        /// <summary>
        /// private Constructor for deserialization, initialize only
        /// </summary>
        private CCSecurityManager()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private CCSecurityManager(XmlDocument doc)
        {
            // Indexing the document by name returns its root element only if that root is named
            // "users"; otherwise construction stops and the result is an empty manager, not null.
            XmlElement configRoot = doc["users"];
            if (configRoot == null) return;
            // The file's version is handed to every CCUser constructor so older layouts can still
            // be read.
            int version = XmlHelper.LoadAttributeInt(configRoot, "version", Version);

            // Only element children are read; comment or text nodes here are skipped.
            foreach (XmlElement xmlUser in configRoot.ChildNodes.OfType<XmlElement>())
            {
                if (xmlUser.Name != "user") continue;
                // Add sorts each user into its list by scope and kind and rejects entries that
                // DiffersSlim reports as equal to one already present.
                CCUser user = new CCUser(version, xmlUser);
                Add(user);
            }

            //look them up in the lists available
            List<CCUser> allLocalUsers = new List<CCUser>();
            // Both local and domain users are candidates, but only local groups are filled here;
            // domain group membership comes from InitAdMembership.
            if (localUsers != null) allLocalUsers.AddRange(localUsers);
            if (domainUsers != null) allLocalUsers.AddRange(domainUsers);

            if (localUserGroups != null && allLocalUsers.Count > 0)
            {
                foreach (CCUser group in localUserGroups)
                {
                    // A user becomes a member when its own data names the group; for example, a
                    // local user naming group "ops" is added to the local group "ops", and groups
                    // with no matching user get an empty list.
                    List<CCUser> containedUsers = allLocalUsers.Where((CCUser usr) => usr.IsMemberOf(group.Name)).ToList();
                    group.AssignUsers(containedUsers);
                }
            }
        }


        /// <summary>
        /// Check and initialize requested users for Active Directory groups
        /// </summary>
        /// <returns>True if the finished Dictionary contains any memberships, false otherwise</returns>
        public bool InitAdMembership(out Dictionary<CCUser, List<CCUser>> registeredGroups)
        {
            // Passing null makes the main overload check every configured domain user.
            return InitAdMembership(null, out registeredGroups);
        }

        /// <summary>
        /// Check and initialize requested users for Active Directory groups
        /// </summary>
        /// <returns>True if the finished Dictionary contains any memberships, false otherwise</returns>
        public bool InitAdMembership(List<CCUser> newUsers, out Dictionary<CCUser, List<CCUser>> registeredGroups)
        {
            List<CCUser> usersToCheck;
            Dictionary<CCUser, List<CCUser>> newMembership;

            lock (oLock)
            {
                // An explicit list replaces the stored domain users; with no domain groups
                // configured there is nothing to match, so it returns false with a null
                // dictionary.
                usersToCheck = newUsers ?? this.domainUsers;
                if (usersToCheck == null || this.domainUserGroups == null)
                {
                    registeredGroups = null;
                    return false;
                }

                newMembership = null;

                foreach (CCUser user in usersToCheck)
                {
                    if (user == null) continue;

                    // Existing memberships are dropped first so a user that no longer belongs to a
                    // group loses it even if the lookup below fails.
                    user.RemoveUserFromGroups(true);

                    string domain = user.Domain;
                    string samName = user.UserPrincipalName;
                    // Users without a domain or principal name cannot be looked up and keep the
                    // empty membership set just cleared.
                    if (string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(samName)) continue;

                    try
                    {
                        // The ADGroup list is built from domainUserGroups in the same order, so a
                        // position returned by the lookup indexes both lists.
                        List<ADGroup> groups = domainUserGroups.Select((CCUser grp) => new ADGroup(grp.Name, grp.Domain, grp.SID)).ToList();
                        SecurityIdentifier identifier = null;
                        Dictionary<int, SecurityIdentifier> sids = null;
                        // On success, sids is keyed by group position; each key picks the matching
                        // CCUser group from domainUserGroups below.
                        if (ADHelper.TryGetGroupMembership(domain, samName, null, groups, ref sids, ref identifier))
                        {
                            // The dictionary is created lazily, so a run where no lookup succeeds
                            // returns null and false.
                            if (newMembership == null) newMembership = new Dictionary<CCUser, List<CCUser>>();

                            List<CCUser> userGroupList;
                            if (!newMembership.TryGetValue(user, out userGroupList))
                            {
                                userGroupList = new List<CCUser>();
                                newMembership.Add(user, userGroupList);
                            }

                            foreach (var pair in sids)
                            {
                                CCUser group = domainUserGroups[pair.Key];

                                userGroupList.Add(group);
                                user.RegisterMemberShip(group);
                            }
                        }
                    }
                    catch(AdException aex)
                    {
                        // A wrong-domain error also logs the domain the machine has joined; either
                        // way the failure is logged and the loop goes on with the next user.
                        string exDetail = (aex.ErrorCode == AdHelperErrors.WRONG_DOMAIN) ? $"error: '{aex.ErrorCode}', joined domain: '{aex.JoinedDomain}'" : $"error: '{aex.ErrorCode}'";
                        string innerExText = (aex.InnerException != null) ? $": {aex.InnerException.Message}" : string.Empty;
                        qualelia.Logging.qualeliaLogger.Log(qualelia.Logging.Level.Exception, $"AdException ({exDetail}) in checking groups for domain user <<{user.Name}>> {innerExText}");
                    }
                    catch(Exception ex)
                    {
                        Utility.Logging.HandleSilent(ex, "Exception in checking groups for domain user <<{0}>>", user.Name);
                    }
                }
                // Holds only users whose lookup succeeded; a user in it can still have an empty
                // list if it belongs to none of the configured groups.
                registeredGroups = newMembership;
                return registeredGroups != null;
            }
        }

        /// <summary>
        /// Do we have any accounts that are not admin, but require stored login credentials?
        /// </summary>
        public bool HasSaveableUsers
        {
            get
            {
                lock (oLock)
                {
                    // Applies the same rule SaveToXml uses to decide what is written: a non-admin
                    // entry counts if it has no domain, is a group, or is mapped. A plain unmapped
                    // domain user never counts.
                    return (localUsers?.Any((CCUser u) => !u.IsAdmin && (string.IsNullOrEmpty(u.Domain) || u.UserKind != UserType.User || u.IsMapped)) ?? false)
                        || (localUserGroups?.Any((CCUser u) => !u.IsAdmin && (string.IsNullOrEmpty(u.Domain) || u.UserKind != UserType.User || u.IsMapped)) ?? false)
                        || (domainUsers?.Any((CCUser u) => !u.IsAdmin && (string.IsNullOrEmpty(u.Domain) || u.UserKind != UserType.User || u.IsMapped)) ?? false)
                        || (domainUserGroups?.Any((CCUser u) => !u.IsAdmin && (string.IsNullOrEmpty(u.Domain) || u.UserKind != UserType.User || u.IsMapped)) ?? false);
                }
            }
        }

        /// <summary>
        /// Saves the config to an XML string
        /// </summary>
        /// <param name="bIncludeAdmin">Include admin account in saving process</param>
        /// <returns>XML as string, starting with "users"</returns>
        public string SaveToXml(bool bIncludeAdmin)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("users");
            // The current Version is always written, whatever version the data was loaded from.
            XmlHelper.AddAttribute(root, "version", Version);
            doc.AppendChild(root);

            lock (oLock)
            {
                // Entries are written in list order, local users first, so a save and reload keeps
                // their order inside each list.
                List<CCUser> allUsers = new List<CCUser>();
                AddUsers(allUsers, localUsers);
                AddUsers(allUsers, localUserGroups);
                AddUsers(allUsers, domainUsers);
                AddUsers(allUsers, domainUserGroups);

                foreach (CCUser user in allUsers)
                {
                    if (!bIncludeAdmin && user.IsAdmin) continue;
                    // Unmapped domain users are skipped; for example, a user with Domain "corp",
                    // kind User and IsMapped false is left out, while a domain group or mapped
                    // domain user is kept.
                    if (!string.IsNullOrEmpty(user.Domain) && user.UserKind == UserType.User && !user.IsMapped) continue;

                    root.AppendChild(user.CreateXmlElement(doc));
                }
            }

            // Only the "users" element is returned, with no XML declaration, which is the form
            // LoadFromXml(string) accepts.
            return doc.OuterXml;
        }

        /// <summary>
        /// Null source lists are skipped, so empty categories add nothing.
        /// </summary>
        private void AddUsers(List<CCUser> lst, List<CCUser> source)
        {
            if (source == null)
                return;

            lst.AddRange(source);
        }

        #endregion

        #region Comparing
        public int CompareTo(CCSecurityManager other)
        {
            // Works as an equality test rather than an ordering: 1 for null, 0 when all four lists
            // match, -1 otherwise.
            if (other == null) return 1;

            lock (oLock)
            {
                // Only this instance's lock is taken; the other manager's lists are read without
                // its lock.
                if (!CompareList(this.localUsers, other.localUsers)) return -1;
                if (!CompareList(this.localUserGroups, other.localUserGroups)) return -1;
                if (!CompareList(this.domainUsers, other.domainUsers)) return -1;
                if (!CompareList(this.domainUserGroups, other.domainUserGroups)) return -1;
            }

            return 0;
        }

        private bool CompareList(List<CCUser> lst, List<CCUser> comparand)
        {
            if (lst == null && comparand == null) return true;
            if (lst == null || comparand == null) return false;

            // Lists must match in length and order: the same users in a different order compare as
            // different.
            if (lst.Count != comparand.Count) return false;

            for (int i = 0; i < lst.Count; i++)
            {
                CCUser userInstance = lst[i];
                CCUser userComparand = comparand[i];

                // Differs is called on the other manager's entry with this one as argument.
                if (userComparand.Differs(userInstance)) return false;
            }

            return true;
        }
        #endregion

        #region User Managment
        /// <summary>
        /// clears all the users and groups if they were not recently updated by the server
        /// </summary>
        public void Clear()
        {
            lock (oLock)
            {
                // Works on copies so the stored lists can be changed while iterating; admins stay
                // in any case because Remove skips them.
                Remove(localUsers?.ToList(), true);
                Remove(domainUsers?.ToList());
                Remove(localUserGroups?.ToList());
                Remove(domainUserGroups?.ToList());
            }
        }

        /// <summary>
        /// Every user goes through the duplicate check under one lock; the result is false if any
        /// entry was rejected, though the rest are still added.
        /// </summary>
        public bool Add(List<CCUser> users)
        {
            if (users == null) return true;
            bool ret = true;
            lock (oLock)
            {
                foreach (CCUser user in users)
                    ret &= AddOrRemoveUser(user, true, true);
            }
            return ret;
        }

        public bool Add(CCUser user)
        {
            // A single add takes the lock itself and also rejects duplicates.
            if (user == null) return false;
            return AddOrRemoveUser(user, true);
        }

        public void Remove(List<CCUser> users, bool bExcludeAdmin = false)
        {
            if (users == null) return;

            lock (oLock)
            {
                foreach (CCUser user in users)
                {
                    // Don't ever remove the Admin account in this manner
                    if (user == null || user.IsAdmin) continue;
                    // The lock is already held, so the call skips taking it again; removals never
                    // check for duplicates.
                    AddOrRemoveUser(user, false, true);
                }
            }
        }

        public void Remove(CCUser user)
        {
            if (user == null) return;
            AddOrRemoveUser(user, false);
        }

        #region private methods
        /// <summary>
        /// bWithLock tells the method the caller already holds oLock; when false it takes the lock
        /// around the whole add or remove.
        /// </summary>
        private bool AddOrRemoveUser(CCUser user, bool bAdd, bool bWithLock = false)
        {
            Action<List<CCUser>, CCUser> userAction = null;

            if (bAdd)
                userAction = (lst, usr) => lst.Add(usr);
            else
                userAction = (lst, usr) => lst.Remove(usr);

            if (!bWithLock)
            {
                lock (oLock)
                {
                    return AddOrRemoveUser(user, bAdd, userAction);
                }
            }

            return AddOrRemoveUser(user, bAdd, userAction);
        }

        private bool AddOrRemoveUser(CCUser user, bool bAdd, Action<List<CCUser>, CCUser> userAction)
        {
            //user is a user or group?
            bool bIsUser = user.UserKind == UserType.User;

            // Any scope other than Local is filed with the domain lists.
            bool bIsLocal = user.SecurityScope == Scope.Local;

            //local only here
            if (bIsLocal)
            {
                bool bRet = false;

                if (bIsUser)
                {
                    // For adds the last argument turns on the duplicate check; for removes it is
                    // off, so removing returns true even when the user was not in the list.
                    bRet = AddOrRemoveUser(ref localUsers, user, userAction, bAdd);
                    if (!bAdd)
                    {
                        //remove user from all user groups
                        user.RemoveUserFromGroups(false);
                    }
                }
                else
                {
                    // Removing a local group empties its member list, so a later re-add of the
                    // same object starts with no members.
                    bRet = AddOrRemoveUser(ref localUserGroups, user, userAction, bAdd);
                    if (!bAdd)
                    {
                        //remove all users from this group - this also handles the case, where the group is later re-added
                        user.ClearAllUsers();
                    }
                }
                return bRet;
            }
            else
            {
                // Domain entries are only added or removed from the list; memberships are left as
                // they are.
                if (bIsUser)
                    return AddOrRemoveUser(ref domainUsers, user, userAction, bAdd);
                else
                    return AddOrRemoveUser(ref domainUserGroups, user, userAction, bAdd);
            }
        }

        private bool AddOrRemoveUser(ref List<CCUser> lst, CCUser user, Action<List<CCUser>, CCUser> userAction, bool bCheckDuplicate)
        {
            if (lst == null)
                lst = new List<CCUser>();

            // An existing entry that DiffersSlim reports as equal blocks the add and returns
            // false; the list is still created first even in that case.
            if (bCheckDuplicate && lst.Any((CCUser usr) => !usr.DiffersSlim(user)))
                return false;

            if (userAction != null)
                userAction(lst, user);

            return true;
        }

        /// <summary>
        /// Remove admin from list.
        /// </summary>
        public void RemoveAdmin()
        {
            lock (oLock)
            {
                if (localUsers == null) return;

                // Removes every admin entry, not just the first.
                localUsers.RemoveAll((CCUser usr) => usr.IsAdmin);
            }
        }

        /// <summary>
        /// Creates the admin user and inserts it as first local user.
        /// </summary>
        /// <param name="pwd">Admin account password</param>
        /// <returns>the create admin user object</returns>
        public CCUser CreateAdminUser(string pwd)
        {
            lock (oLock)
            {
                if (localUsers == null) localUsers = new List<CCUser>();

                CCUser newAdmin = new CCUser("admin", pwd, true);
                // Index 0 keeps the admin first; an existing admin is not removed, and GetAdmin
                // will return the new one because it is found first.
                localUsers.Insert(0, newAdmin);
                return newAdmin;
            }
        }

        /// <summary>
        /// gets the admin user.
        /// </summary>
        public CCUser GetAdmin()
        {
            lock (oLock)
            {
                if (localUsers == null) return null;

                // Returns the first admin in list order, or null if the list is missing or has
                // none.
                return localUsers.FirstOrDefault((CCUser usr) => usr.IsAdmin);
            }
        }

        /// <summary>
        /// gets a local user with specific name (independent of password)
        /// </summary>
        public CCUser GetLocalUser(string name)
        {
            lock (oLock)
            {
                if (localUsers == null) return null;
                return localUsers.FirstOrDefault((CCUser usr) => String.Equals(usr.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// gets a local user with specific name and password
        /// </summary>
        public CCUser GetLocalUser(string name, string pwd)
        {
            lock (oLock)
            {
                if (localUsers == null) return null;
                // Names match case-insensitively, but the password must match exactly with ordinal
                // string equality.
                return localUsers.FirstOrDefault((CCUser usr) => String.Equals(usr.Name, name, StringComparison.OrdinalIgnoreCase) && usr.Password == pwd);
            }
        }

        /// <summary>
        /// Gets a user completed with group membership based on a domain account
        /// </summary>
        /// <param name="logindata">The login data holindg the domain information</param>
        /// <returns>Returns a user with completed group membership information</returns>
        public CCUser GetAdUser(LoginData logindata)
        {
            // Non-domain logins never resolve here, even when a local user of that name exists.
            if (logindata == null || !logindata.IsDomainAccount) return null;

            lock (oLock)
            {
                CCUser retUser = null;

                //find the user in domain user list
                if (domainUsers != null)
                {
                    foreach (CCUser user in domainUsers)
                    {
                        // The login name may match either the stored name or the principal name,
                        // but the domain must also match, all case-insensitively.
                        if ((String.Equals(user.Name, logindata.DomainUserName, StringComparison.OrdinalIgnoreCase)
                            || String.Equals(user.UserPrincipalName, logindata.DomainUserName, StringComparison.OrdinalIgnoreCase))
                            && String.Equals(user.Domain, logindata.Domain, StringComparison.OrdinalIgnoreCase))
                        {
                            retUser = user;
                            break;
                        }
                    }
                }

                //mapped groups to user
                if (logindata.MappedAdGroupSids != null && domainUserGroups != null)
                {
                    foreach (var sidArray in logindata.MappedAdGroupSids)
                    {
                        if (sidArray == null || sidArray.Length == 0) continue;
                        // Each mapped entry is read as a binary SID starting at offset 0; empty or
                        // null entries are skipped.
                        var sid = new SecurityIdentifier(sidArray, 0);
                        // Groups are compared by the SID's string form, and groups without a SID
                        // never match.
                        var matchingUserGroup = domainUserGroups.Find((CCUser usrgrp) => usrgrp.SID != null && usrgrp.SID.Value == sid.Value);
                        if (matchingUserGroup != null)
                        {
                            // A login that is not configured but belongs to a mapped group still
                            // gets a user object, created once for the first matching group and
                            // reused for the rest.
                            if (retUser == null)
                            {
                                SecurityIdentifier extractedSidUser = null;

                                if (logindata.UserSID != null && logindata.UserSID.Length != 0)
                                {
                                    try
                                    {
                                        extractedSidUser = new SecurityIdentifier(logindata.UserSID, 0);
                                    }
                                    catch(Exception ex)
                                    {
                                        Utility.Logging.HandleSilent(ex, "CCUserManagement GetAdUser, could not parse SID for user from byte array");
                                    }
                                }

                                //very likely with user defined in group rights, maping a unknow user to a specific group
                                //create or temporary domain user to be matched with the group
                                retUser = CCUser.CreateDomainObject(logindata.Domain, logindata.UserName, logindata.DomainUserName, false, extractedSidUser, true);
                            }
                            // The user's membership is recorded for each matching group, so the
                            // returned user carries all mapped groups found.
                            retUser.RegisterMemberShip(matchingUserGroup);
                        }
                    }
                }

                // Null when the login was neither configured nor in any mapped group.
                return retUser;
            }
        }
        #endregion

        /// <summary>
        /// gets the user lists (copies)
        /// </summary>
        public void GetUsers(out List<CCUser> locals, out List<CCUser> localgroups, out List<CCUser> domains, out List<CCUser> domaingroups)
        {
            lock (oLock)
            {
                // Copies are shallow in the same way as the list properties; missing lists come
                // back as null.
                locals = localUsers != null ? new List<CCUser>(localUsers) : localUsers;
                localgroups = localUserGroups != null ? new List<CCUser>(localUserGroups) : localUserGroups;
                domains = domainUsers != null ? new List<CCUser>(domainUsers) : domainUsers;
                domaingroups = domainUserGroups != null ? new List<CCUser>(domainUserGroups) : domainUserGroups;
            }
        }

        /// <summary>
        /// gets the names of the users that differ from the passed list (manager)
        /// </summary>
        public List<string> GetChangedUsers(CCSecurityManager newConfig)
        {
            lock (oLock)
            {
                List<string> ret = new List<string>();

                // A null new config makes every current name count as changed.
                GetChangedUsers(localUsers, (newConfig != null ? newConfig.localUsers : null), ref ret);
                GetChangedUsers(localUserGroups, (newConfig != null ? newConfig.localUserGroups : null), ref ret);
                GetChangedUsers(domainUsers, (newConfig != null ? newConfig.domainUsers : null), ref ret);
                GetChangedUsers(domainUserGroups, (newConfig != null ? newConfig.domainUserGroups : null), ref ret);

                return ret;
            }
        }

        private void GetChangedUsers(List<CCUser> currUsers, List<CCUser> newUsers, ref List<string> result)
        {
            // Only names from the current lists are reported; entries present only in the new
            // config are not.
            if (currUsers == null) return;
            if (result == null)
                result = new List<string>();

            // all removed
            if (newUsers == null)
            {
                // Every current name is listed when its whole category is gone from the new
                // config.
                result.AddRange(currUsers.Select((CCUser usr) => usr.Name).ToList());
                return;
            }

            foreach (CCUser currUser in currUsers)
            {
                // Entries are paired by name, case-insensitively; a current user with no match or
                // with differing data is reported.
                CCUser newUser = newUsers.FirstOrDefault((CCUser usr) => String.Equals(usr.Name, currUser.Name, StringComparison.OrdinalIgnoreCase));

                if (newUser == null)
                    result.Add(currUser.Name);
                else if (currUser.Differs(newUser))
                    result.Add(currUser.Name);
            }
        }

        /// <summary>
        /// gets a string representing all the user names in the list(manager).
        /// used only for validating against license
        /// </summary>
        public List<string> GetLocalUserNames(bool bIsUsergroup)
        {
            lock (oLock)
            {
                // Returns null rather than an empty list when the chosen list has never been
                // created.
                if (!bIsUsergroup)
                    return localUsers?.Select((CCUser usr) => usr.Name).ToList();
                else
                    return localUserGroups?.Select((CCUser usr) => usr.Name).ToList();
            }
        }

        /// <summary>
        /// Applies a right to all cameras & groups
        /// </summary>
        /// <param name="user">The user to set the right</param>
        /// <param name="rightId">The right ID</param>
        /// <param name="applyToKind">new value</param>
        public void ApplyRight(CCUser user, uint rightId, CCUserCamerasRights.CameraRightsApply applyToKind)
        {
            if (user == null) return;

            // Updates every right with this ID that the user holds; the manager's lock is not
            // taken.
            user.GetRights(rightId).ForEach((right) => right.CamRightAppliesTo = applyToKind);
        }

        /// <summary>
        /// Applies an allowed cameras list to specified cam right
        /// </summary>
        /// <param name="user">The user to set the right</param>
        /// <param name="rightId">The right ID</param>
        /// <param name="allowedCams">List of allowed cameras (null equal to empty)</param>
        public void ApplyRight(CCUser user, uint rightId, List<string> allowedCams)
        {
            if (user == null) return;

            user.GetRights(rightId).ForEach((right) =>
            {
                right.CamRightAppliesTo = CCUserCamerasRights.CameraRightsApply.List;
                // Null becomes a new empty list, so the right ends up limited to no cameras
                // instead of holding null.
                right.AllowedCamerasList = allowedCams ?? new List<string>();
            });
        }

        public void CloneGroups(CCUser from, CCUser to, bool moveUsers)
        {
            if (from == null || to == null) return;

            List<CCUser> containedGroups;
            List<CCUser> containedUsers;
            List<string> containedRights;
            // The member data of the source account is read once and then applied to the target.
            from.GetMemberLists(out containedGroups, out containedUsers, out containedRights);


            if (moveUsers && containedGroups != null)
            {
                // When moving, the source is taken out of each of its groups before the target is
                // added.
                containedGroups.ForEach((group) => group.RemoveUser(from));
            }

            to.SetMemberLists(containedGroups, containedUsers, containedRights);

            // The target is added to each group the source belonged to, so it gets the same
            // memberships as well as the same lists.
            if (containedGroups != null)
                containedGroups.ForEach((group) => group.AssignUsers(new List<CCUser>(1) { to }));
        }

        public void Clean(List<string> currentCamIDs)
        {
            lock (oLock)
            {
                if (localUserGroups != null)
                {
                    foreach (var user in localUserGroups)
                    {
                        // Each entry in all four lists has its rights pruned against the given
                        // camera IDs, groups before users.
                        user.CleanRights(currentCamIDs);
                    }
                }
                if (domainUserGroups != null)
                {
                    foreach (var user in domainUserGroups)
                    {
                        user.CleanRights(currentCamIDs);
                    }
                }
                if (localUsers != null)
                {
                    foreach (var user in localUsers)
                    {
                        user.CleanRights(currentCamIDs);
                    }
                }
                if (domainUsers != null)
                {
                    foreach (var user in domainUsers)
                    {
                        user.CleanRights(currentCamIDs);
                    }
                }
            }
        }
        #endregion
    }
}

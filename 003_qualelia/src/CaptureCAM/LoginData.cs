using System;
using System.Collections.Generic;
using qualelia.CaptureCAM.Utility;
using System.Xml;
using System.Security.Principal;
using qualelia.CaptureCAM.Utility.AD;
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM
{
    /// <summary>Class containing a Login/Logout status
    /// </summary>
    [DataContract]
    public class LoginData
    {
        /// <summary>
        /// Written by Save; Load treats a missing Version (read as 0) as data whose domain fields
        /// and group SIDs were stored without AES.
        /// </summary>
        const int Version = 1;
        /// <summary>
        /// Saved in place of a real password for Windows-authenticated logins; Load accepts it only
        /// when it is followed by exactly the UserName.
        /// </summary>
        const string WinAuthPwd = "WINDOWS-AUTHENTICATED";
        /// <summary>
        /// Succeeded stays false here; the other constructors set it to true through SetUser,
        /// except the CCUser constructor when it is given null.
        /// </summary>
        public LoginData()
        {
            Succeeded = false;
            RedoDomainAuthentication = false;
            ClientName = Environment.MachineName.ToUpper();
        }

        public LoginData(string username, string pwd)
        {
            SetUser(username, pwd);
            ClientName = Environment.MachineName.ToUpper();
        }

        /// <summary>
        /// A null user leaves only ClientName set. user.Domain is used only when the name had no
        /// domain prefix. A domain account with an empty password is treated as Windows
        /// authentication, and group SIDs that cannot be converted are skipped.
        /// </summary>
        public LoginData(CCUser user)
        {
            ClientName = Environment.MachineName.ToUpper();
            if (user == null)
                return;
            SetUser(user.Name, user.Password);
            if (!String.IsNullOrEmpty(user.Domain) && String.IsNullOrEmpty(Domain))
            {
                Domain = user.Domain;
                DomainUserName = user.Name;
            }

            if (IsDomainAccount)
            {
                IsAuthenticated = true;
                DoWindowsAuth = String.IsNullOrEmpty(Pwd);
                List<CCUser> groups = user.Groups;
                if (groups != null)
                {
                    MappedAdGroupSids = new List<byte[]>();
                    foreach (var group in groups)
                    {
                        byte[] sid = null;
                        if (group != null && ADHelper.TryGetSidBytes(group.SID, ref sid))
                            MappedAdGroupSids.Add(sid);
                    }
                }
            }
        }

        /// <summary>
        /// A non-empty domainName marks the login as authenticated even when the name already had a
        /// prefix. UserName is rewritten only when there was no prefix; for example, domainName
        /// CORP and username alice give UserName CORP\alice.
        /// </summary>
        public LoginData(string username, string pwd, string domainName, IEnumerable<byte[]> mappedGroups)
        {
            ClientName = Environment.MachineName.ToUpper();
            SetUser(username, pwd);
            if (!String.IsNullOrEmpty(domainName))
            {
                if (String.IsNullOrEmpty(Domain))
                {
                    UserName = domainName + "\\" + username;
                    Domain = domainName;
                    DomainUserName = username;
                }
                IsAuthenticated = true;
                if (mappedGroups != null)
                    MappedAdGroupSids = new List<byte[]>(mappedGroups);
            }
        }

        /// <summary>
        /// The name is split at the first backslash only when that backslash is not the first
        /// character and something follows it. CORP\alice gives Domain CORP and DomainUserName
        /// alice, while \alice or CORP\ leave both unset, and earlier values are not cleared.
        /// </summary>
        public void SetUser(string username, string pwd)
        {
            Succeeded = true;
            UserName = username;
            Pwd = pwd;
            if (username != null)
            {
                int i = username.IndexOf(@"\");
                if (i > 0 && username.Length > i + 1)
                {
                    Domain = username.Substring(0, i);
                    DomainUserName = username.Substring(i + 1);
                }
            }
        }

        public bool IsDomainAccount { get { return !String.IsNullOrEmpty(Domain) && !String.IsNullOrEmpty(DomainUserName); } }

        /// <summary>
        /// Set only by Load, where it is true when the loaded login counts as authenticated, and
        /// cleared by RevokeAuthentication.
        /// </summary>
        public bool RedoDomainAuthentication { get; private set; }

        public override string ToString()
        {
            if (IsDomainAccount)
                return String.Format(@"{0}\{1}", Domain, DomainUserName);
            return UserName;
        }

        /// <summary>Login name of the user.</summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>Password of the user.</summary>
        [DataMember]
        public string Pwd { get; set; }

        /// <summary>New password of the user.</summary>
        [DataMember]
        public string NewPwd { get; set; }

        /// <summary>Domain for account</summary>
        [DataMember]
        public string Domain { get; set; }

        /// <summary>Connected user's SID</summary>
        [DataMember]
        public byte[] UserSID { get; set; }

        /// <summary>Account uses Windows authentication</summary>
        [DataMember]
        public bool DoWindowsAuth { get; set; }

        /// <summary>Account is authenticated against domain controller</summary>
        [DataMember]
        public bool IsAuthenticated { get; set; }

        /// <summary>The user groups belonging to the domain account</summary>
        [DataMember]
        public List<byte[]> MappedAdGroupSids { get; set; }

        /// <summary>The user groups belonging to the domain account</summary>
        [DataMember]
        public List<string> MappedAdGroupNames { get; set; }

        /// <summary>The password is saved in the config file for auto login</summary>
        [DataMember]
        public bool SavePwd { get; set; }

        /// <summary>The domain user's username (is empty if it is local qualelia account)</summary>
        [DataMember]
        public string DomainUserName { get; set; }

        /// <summary>
        /// Returns true if Login succeeded. False otherwise.
        /// </summary>
        [DataMember]
        public bool Succeeded { get; set; }

        /// <summary>
        /// Name of client requesting login
        /// </summary>
        [DataMember]
        public string ClientName { get; set; }

        public void Load(XmlNode xmlIn)
        {
            Load(xmlIn, false);
        }

        public void Load(XmlNode xmlIn, bool useAesDecryption)
        {
            // Only version 1 or later data gets AES for Domain, DomainUserName and the group SIDs;
            // UserName and Pwd follow useAesDecryption whatever the version.
            int ver = XmlHelper.LoadElementInt(xmlIn, "Version", 0);
            bool aesFlag = useAesDecryption && ver > 0;
            // load user data.
            DoWindowsAuth = XmlHelper.LoadElementBool(xmlIn, "DoWindowsAuthentication", false);
            UserName = xmlIn.LoadElementEncryptedString("UserName", Cipher.GetAesOrNoOpCipher(useAesDecryption), "");
            Domain = xmlIn.LoadElementEncryptedString("Domain", Cipher.GetAesOrNoOpCipher(aesFlag), "");
            DomainUserName = xmlIn.LoadElementEncryptedString("DomainUserName", Cipher.GetAesOrNoOpCipher(aesFlag), "");
            Pwd = xmlIn.LoadElementEncryptedString("Pwd", Cipher.GetXorAndAesCipher(useAesDecryption), "");
            // For Windows auth, the stored password must be the marker plus this UserName; for
            // example, UserName CORP\alice needs the marker followed by CORP\alice. Any stored
            // password is then cleared, and a mismatch turns Windows auth off.
            if (DoWindowsAuth)
            {
                bool retest = false;
                if (!String.IsNullOrEmpty(Pwd))
                {
                    if (Pwd.Length > WinAuthPwd.Length && Pwd.StartsWith(WinAuthPwd) && Pwd.Substring(WinAuthPwd.Length) == UserName)
                    {
                        IsAuthenticated = true;
                        SavePwd = true;
                        retest = true;
                    }
                    Pwd = String.Empty;
                }
                if (!retest)
                {
                    DoWindowsAuth = false;
                    IsAuthenticated = false;
                    SavePwd = false;
                }
                RedoDomainAuthentication = IsAuthenticated;
            }
            else
            {
                // A stored password counts as an authenticated, saved login, and redoing
                // authentication applies only to domain accounts.
                IsAuthenticated = !String.IsNullOrEmpty(Pwd);
                RedoDomainAuthentication = IsAuthenticated && IsDomainAccount;
                SavePwd = !String.IsNullOrEmpty(Pwd);
            }
            // load domain groups
            var mappedGroups = xmlIn["DomainGroups"];
            // Only GroupSID children are read, and SIDs that do not parse are skipped. Without a
            // DomainGroups element, MappedAdGroupSids keeps its previous value.
            if (mappedGroups != null)
            {
                MappedAdGroupSids = new List<byte[]>();
                foreach (XmlNode group in mappedGroups.ChildNodes)
                {
                    if (group.Name == "GroupSID")
                    {
                        string sid = Cipher.GetAesOrNoOpCipher(aesFlag).Decrypt(group.InnerText);
                        byte[] bSid = null;
                        if (ADHelper.TryGetSidBytes(sid, ref bSid))
                            MappedAdGroupSids.Add(bSid);
                    }
                }
            }

            // Set regardless of the authentication outcome above.
            Succeeded = true;
        }

        /// <summary>
        /// Save the login information in the given traffic-XmlNode.
        /// </summary>
        /// <param name="xmlOut">fragment (of traffic) containing login info.</param>
        public void Save(XmlWriter xmlOut)
        {
            Save(xmlOut, false);
        }

        public void Save(XmlWriter xmlOut, bool useAesEncryption)
        {
            xmlOut.WriteStartElement("LoginData");
            // Always writes the current Version, so a reader applies AES to the domain fields when
            // useAesEncryption is set.
            XmlHelper.AddElement(xmlOut, "Version", Version);
            // Written true only together with SavePwd, because without a saved marker Load would
            // switch Windows auth off.
            XmlHelper.AddElement(xmlOut, "DoWindowsAuthentication", DoWindowsAuth && SavePwd);
            xmlOut.AddElementEncryptedString("UserName", UserName ?? String.Empty, Cipher.GetAesOrNoOpCipher(useAesEncryption));
            // Without SavePwd, the Pwd element is still written, but empty and without a cipher.
            if (SavePwd)
            {
                // A Windows-auth login stores the marker plus UserName instead of a password, and
                // Load checks this on the way back.
                xmlOut.AddElementEncryptedString("Pwd", DoWindowsAuth ? (WinAuthPwd + UserName) : Pwd, Cipher.GetXorAndAesCipher(useAesEncryption));
            }
            else
            {
                XmlHelper.AddElement(xmlOut, "Pwd", String.Empty);
            }
            xmlOut.AddElementEncryptedString("Domain", Domain ?? String.Empty, Cipher.GetAesOrNoOpCipher(useAesEncryption));
            xmlOut.AddElementEncryptedString("DomainUserName", DomainUserName ?? String.Empty, Cipher.GetAesOrNoOpCipher(useAesEncryption));
            if (MappedAdGroupSids != null)
            {
                xmlOut.WriteStartElement("DomainGroups");
                foreach (var groupGid in MappedAdGroupSids)
                {
                    try
                    {
                        // Each SID is stored in its string form; bytes that SecurityIdentifier
                        // rejects are logged and left out rather than stopping the save.
                        xmlOut.AddElementEncryptedString("GroupSID", new SecurityIdentifier(groupGid, 0).ToString(), Cipher.GetAesOrNoOpCipher(useAesEncryption));
                    }
                    catch (Exception ex)
                    {
                        qualelia.CaptureCAM.Utility.Logging.HandleSilent(ex, "LoginData Save");
                    }
                }
                xmlOut.WriteEndElement();
            }
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// Clears the password and flags, so a later Save writes an empty Pwd and
        /// DoWindowsAuthentication as false.
        /// </summary>
        public void RevokeAuthentication()
        {
            IsAuthenticated = false;
            SavePwd = false;
            Pwd = String.Empty;
            RedoDomainAuthentication = false;
        }
    }
}

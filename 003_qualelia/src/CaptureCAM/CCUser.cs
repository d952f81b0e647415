using qualelia.CaptureCAM.Utility;
using qualelia.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Xml;

namespace qualelia.CaptureCAM
{
	[Serializable]
	[Obfuscation]
	public class CCUser : IComparable<CCUser>
	{
		#region Data

		private List<CCUserCamerasRights> rights;

		private List<CCUser> groups;

		private List<CCUser> members;

		private List<string> groupnamesFromXml;


		#endregion

		#region Properties
		
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get; set;
		}
		
		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password.</value>
		public string Password
		{
			get; set;
		}
		
		/// <summary>
		/// Gets or sets a value indicating if this is an admin or not.
		/// </summary>
		/// <value><c>true</c> if this is Admin, otherwise <c>false</c>.</value>
		public bool IsAdmin
		{
			get; set;
		}

		/// <summary>
		/// Get or sets the user rights
		/// </summary>
		/// <value>List of user rights </value>
		public List<CCUserCamerasRights> UserRights
		{
			get
			{
				lock (oLockRights)
				{
					return new List<CCUserCamerasRights>(rights);
				}
			}
			set
			{
				lock (oLockRights)
				{
					rights = value;
				}
			}
		}

		/// <summary>
		/// Gets the scope of the user or group
		/// </summary>
		public Scope SecurityScope { get; private set; }

		/// <summary>
		/// Gets the <see cref="UserType"/> of the user/group
		/// </summary>
		public UserType UserKind { get; private set; }

		/// <summary>
		/// Gets the domain if the scope of the user/group is <see cref="Scope.Domain"/>
		/// </summary>
		public string Domain { get; private set; }

		/// <summary>
		/// Gets the user principal name of the user/group
		/// </summary>
		public string UserPrincipalName { get; private set; }

		/// <summary>
		/// Gets the unique SID of the user/group
		/// </summary>
		public SecurityIdentifier SID { get; private set; }

		/// <summary>
		/// Gets the name of the user / group in domain, or in other words, if the scope is <see cref="Scope.Domain"/>, 
		/// the user principle name is returned otherwise the ordinary name is returned.
		/// </summary>
		public string NameInScope
		{
			get { return (SecurityScope != Scope.Local && !string.IsNullOrEmpty(UserPrincipalName)) ? UserPrincipalName : Name; }
		}

		/// <summary>
		/// Gets or sets whether the user/group is mapped in Capture.CAM or not
		/// </summary>
		public bool IsMapped { get; set; }

		/// <summary>
		/// Gets or sets the unique GUID of the user/group
		/// </summary>
		public Guid Id { get; set; } = Guid.NewGuid();

		#endregion

		#region Locks

		private readonly object oLockRights = new object();

		private readonly object oLockMember = new object(); //lock object for members/groups

		#endregion

		#region Constructor/Reader

		/// <summary>
		/// Constructs a new <see cref="CCUser"/> from an xml element
		/// </summary>
		/// <param name="docVersion">Version of the xml document</param>
		/// <param name="xmlElem">The XmlElement the new <see cref="CCUser"/> should load the values from</param>
		public CCUser(int docVersion, XmlElement xmlElem)
		{
			IsAdmin = false;
			rights = new List<CCUserCamerasRights>();

			if (xmlElem != null) //Aufgeteilt in unabhängige optionale Tags
			{
				IsAdmin =
					XmlHelper.LoadAttributeBoolString(xmlElem, "admin", IsAdmin);

				UserKind = (UserType)XmlHelper.LoadAttributeInt(xmlElem, "type", 0);

				string idString = XmlHelper.LoadElementString(xmlElem, "id");
				if (!string.IsNullOrWhiteSpace(idString))
					Id = Guid.Parse(idString);

				Name =
					XmlHelper.LoadElementString(xmlElem, "name");
				Password =
					XmlHelper.LoadElementString(xmlElem, "pass");

				UserPrincipalName =
					XmlHelper.LoadElementString(xmlElem, "upn", string.Empty);

				string sidString = XmlHelper.LoadElementString(xmlElem, "sid", string.Empty);
				if (!string.IsNullOrEmpty(sidString))
				{
					try
					{
						SID = new SecurityIdentifier(sidString);
					}
					catch (Exception ex)
					{
						Utility.Logging.HandleSilent(ex, "CCUser load SID from SDDL <<{0}>>", sidString);
						SID = null;
					}
				}

				XmlNode scope = xmlElem["scope"];
				if (scope != null)
				{
					SecurityScope =
						(Scope)XmlHelper.LoadAttributeInt(scope, "type", 0);

					string domain = scope.InnerText;
					if (SecurityScope == Scope.Domain)
					{
						if (!string.IsNullOrEmpty(domain))
							Domain = domain;
						else
							SecurityScope = Scope.Local;
					}
				}
				else
				{
					SecurityScope = Scope.Local;
				}

				XmlElement rightsNode = xmlElem["rights"];
				if (rightsNode != null)
				{
					foreach (XmlElement right in rightsNode.ChildNodes.OfType<XmlElement>())
					{
						CCUserCamerasRights toBeAdded = new CCUserCamerasRights(docVersion, right);
						if (toBeAdded.RightID == (uint)RIGHTS.LIVE_VIEW_NORMAL)
						{
							// acquire right is now two rights => update from previous version
							CCUserCamerasRights liveRight = new CCUserCamerasRights(toBeAdded);
							CCUserCamerasRights ddRight = new CCUserCamerasRights(toBeAdded);

							liveRight.UpdateNormalView(true);
							ddRight.UpdateNormalView(false);

							AddRight(liveRight, true);
							AddRight(ddRight, true);
						}
						else if (toBeAdded.RightID == (uint)RIGHTS.CAN_OPEN_TREND_VIEW)
						{
							// new right
							CCUserCamerasRights ctvRight = new CCUserCamerasRights(
								toBeAdded.CamRightAppliesTo == CCUserCamerasRights.CameraRightsApply.None ? CCUserCamerasRights.CameraRightsApply.None : CCUserCamerasRights.CameraRightsApply.All, //quit redundant code but it's OK
								(uint)RIGHTS.CAN_OPEN_TREND_VIEW);

							// Dont do the check now, as CreateRights is called later and this might distort the rights set here
							AddRight(ctvRight, true);
						}
						else
						{
							AddRight(toBeAdded, true);
						}
					}
				}

				XmlElement groupsNode = xmlElem["groups"];
				if (groupsNode != null)
				{
					groupnamesFromXml = new List<string>(groupsNode.ChildNodes.Count);
					foreach (XmlElement groupNode in groupsNode.ChildNodes.OfType<XmlElement>())
					{
						groupnamesFromXml.Add(groupNode.InnerText);
					}
				}
			}

			CreateRights(IsAdmin ? (uint)RIGHTS.ALL : (uint)RIGHTS.DEFAULT, true);

			IsMapped = true;
		}

		/// <summary>
		/// Constructs a new <see cref="CCUser"/> from the specified values
		/// </summary>
		/// <param name="initName">Name of the user to be created</param>
		/// <param name="initPass">Password of the user to be created</param>
		/// <param name="initAdmin"><c>true</c> if the new user shall be an administrator, otherwise <c>false</c></param>
		public CCUser(string initName, string initPass, bool initAdmin)
		{
			Name = initName;
			Password = initPass;
			IsAdmin = initAdmin;
			rights = new List<CCUserCamerasRights>();
			CreateRights(IsAdmin ? (uint)RIGHTS.ALL : (uint)RIGHTS.DEFAULT, false);

			SecurityScope = Scope.Local;
			UserKind = UserType.User;
			IsMapped = true;
		}

		/// <summary>
		/// Constructs a new <see cref="CCUser"/> from the specified values
		/// </summary>
		/// <param name="initName">Name of the user to be created</param>
		public CCUser(string initName)
		{
			Name = initName;
			Password = string.Empty;
			IsAdmin = false;
			rights = new List<CCUserCamerasRights>();
			CreateRights((uint)RIGHTS.NONE, false);
			IsMapped = true;
		}

		/// <summary>
		/// Constructs a new <see cref="CCUser"/> with the specified values
		/// </summary>
		/// <param name="logonName">The logon name of the user to be created</param>
		/// <param name="domain">The domain of the user to be created</param>
		/// <param name="userPrincipalName">The <see cref="System.DirectoryServices.AccountManagement.UserPrincipal.UserPrincipalName"/> of the domain user</param>
		/// <param name="userType">The <see cref="UserType"/> to be used</param>
		private CCUser(string logonName, string domain, string userPrincipalName, UserType userType)
		{
			Name = logonName;
			Password = string.Empty;
			IsAdmin = false;
			Domain = domain;
			UserPrincipalName = userPrincipalName;
			rights = new List<CCUserCamerasRights>();
			CreateRights((uint)RIGHTS.DEFAULT, false);

			SecurityScope = Scope.Domain;
			UserKind = userType;
			IsMapped = true;
		}

		/// <summary>
		/// Creates a new group that doesn't exist in domain
		/// </summary>
		/// <param name="groupname">The name of the group</param>
		/// <returns>The new created group</returns>
		public static CCUser CreateLocalGroup(string groupname)
		{
			return new CCUser(groupname, null, false) { UserKind = UserType.UserGroup };
		}

		/// <summary>
		/// Creates a new domain user or group
		/// </summary>
		/// <param name="domain">Name of the domain (domain part of UPN)</param>
		/// <param name="name">Logon name</param>
		/// <param name="userPrincipalName">User Principal Name (UPN)</param>
		/// <param name="isGroup">Defines if the user is a group (<c>true</c>) or a single user (<c>false</c>)</param>
		/// <param name="sid">The <see cref="SecurityIdentifier"/> of the user or group</param>
		/// <returns>Newly created <see cref="CCUser"/> object.</returns>
		public static CCUser CreateDomainObject(string domain, string name, string userPrincipalName, bool isGroup, SecurityIdentifier sid)
		{
			return CreateDomainObject(domain, name, userPrincipalName, isGroup, sid, false);
		}

		/// <summary>
		/// Creates a new domain user or group
		/// </summary>
		/// <param name="domain">Name of the domain (domain part of UPN)</param>
		/// <param name="name">Logon name</param>
		/// <param name="userPrincipalName">User Principal Name (UPN)</param>
		/// <param name="isGroup">Defines if the user is a group (<c>true</c>) or a single user (<c>false</c>)</param>
		/// <param name="sid">The <see cref="SecurityIdentifier"/> of the user or group</param>
		/// <param name="isEmptyUser">Defines if the user has no rights assigned</param>
		/// <returns>Newly created <see cref="CCUser"/> object.</returns>
		public static CCUser CreateDomainObject(string domain, string name, string userPrincipalName, bool isGroup, SecurityIdentifier sid, bool isEmptyUser)
		{
			if (string.IsNullOrEmpty(name))
				name = userPrincipalName;
			CCUser ccUser = new CCUser(name, domain, userPrincipalName, isGroup ? UserType.UserGroup : UserType.User);
			ccUser.SID = sid;
			if (isEmptyUser)
			{
				ccUser.ClearRights();
				ccUser.CreateRights((uint)RIGHTS.NONE, false);
			}
			return ccUser;
		}

		#endregion

		#region Rights

		private void AddRight(CCUserCamerasRights right, bool bUpdate)
		{
			bool addRight = true;

			if (bUpdate)
			{
				CCUserCamerasRights existingRight = GetRight(right.RightID);

				if (existingRight != null)
				{
					addRight = false;
				}
			}

			if (addRight)
			{
				rights.Add(right);
			}
		}

		private void CreateRights(uint desiredRights, bool bUpdate)
		{
			uint right = 1;
			uint enumerableRights = (uint)(RIGHTS.ALL & ~RIGHTS.ADMIN);

			for (int i = 0; i < 32; i++)
			{
				if ((enumerableRights & right) == right)
				{
					AddRight(new CCUserCamerasRights((desiredRights & right) == right ? CCUserCamerasRights.CameraRightsApply.All : CCUserCamerasRights.CameraRightsApply.None, right), bUpdate);
				}
				right <<= 1;
			}
		}

		/// <summary>
		/// Clears all rights of this user
		/// </summary>
		public void ClearRights()
		{
			rights = new List<CCUserCamerasRights>();
		}

		/// <summary>
		/// Obtains the right with the specified <paramref name="rightId"/> 
		/// </summary>
		/// <param name="rightId">The id of the right</param>
		/// <returns>The right with given id or <c>null</c> if no right with this id existed</returns>
		public CCUserCamerasRights GetRight(uint rightId)
		{
			lock (oLockRights)
			{
				if (rights != null)
				{
					foreach (CCUserCamerasRights right in rights)
					{
						if ((right.RightID & rightId) == right.RightID)
						{
							return right;
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Obtains the rights with the specified values
		/// </summary>
		/// <param name="rightId">The right ID that has to be matched</param>
		/// <returns>List with matching rights</returns>
		public List<CCUserCamerasRights> GetRights(uint rightId)
		{
			List<CCUserCamerasRights> foundRights = new List<CCUserCamerasRights>();
			lock (oLockRights)
			{
				if (rights != null)
				{
					foreach (CCUserCamerasRights right in rights)
					{
						if (right != null && (right.RightID & rightId) == right.RightID)
						{
							foundRights.Add(right);
						}
					}
				}
			}
			return foundRights;
		}

		/// <summary>
		/// Returns the inherited rights
		/// </summary>
		/// <param name="rightId">The right ID that has to be matched</param>
		/// <returns>Dictionary where the key value is the name of the group the rights originate from.</returns>
		public Dictionary<string, CCUserCamerasRights> GetInheritedRight(uint rightId)
		{
			Dictionary<string, CCUserCamerasRights> dict = null;
			lock (oLockMember)
			{
				if (groups?.Any() == true)
				{
					dict = new Dictionary<string, CCUserCamerasRights>();
					foreach (CCUser grouop in groups)
					{
						if (grouop != null && !dict.ContainsKey(grouop.Name))
						{
							dict.Add(grouop.Name, grouop.GetRight(rightId));
						}
					}
				}
			}
			return dict;
		}

		/// <summary>
		/// Returns the inherited rights
		/// </summary>
		/// <param name="rightId">The right ID that has to be matched</param>
		/// <returns>Dictionary where the key value is the name of the group the rights originate from.</returns>
		public Dictionary<string, List<CCUserCamerasRights>> GetInheritedRights(uint rightId)
		{
			Dictionary<string, List<CCUserCamerasRights>> dict = null;
			lock (oLockMember)
			{
				if (groups?.Any() == true)
				{
					dict = new Dictionary<string, List<CCUserCamerasRights>>();
					foreach (CCUser group in groups)
					{
						if (group != null && !dict.ContainsKey(group.Name))
						{
							dict.Add(group.Name, group.GetRights(rightId));
						}
					}
				}
			}
			return dict;
		}

		/// <summary>
		/// Determines if this User is allowed to perform a specific action
		/// </summary>
		/// <param name="rightId">The id of the right the user is tested for</param>
		/// <returns><c>true</c> if the user is allowed to perform this action, otherwise <c>false</c></returns>
		public bool IsAllowed(uint rightId)
		{
			if ((rightId & (uint)RIGHTS.ALL_CAMERA_ON_OFF) != rightId)
			{
				qualeliaLogger.LogFormat(Level.Warning, "The right with id {0} is not defined as a ALL-CAMERA ON/OFF right", rightId);
				return false;
			}
			return IsAllowed(null, rightId, true);
		}

		/// <summary>
		/// Determines if this User is allowed to perform a specific action
		/// </summary>
		/// <param name="cameraId">The camera id the rights have to be tested against</param>
		/// <param name="rightId">The id of the right the user is tested for</param>
		/// <returns><c>true</c> if the user is allowed to perform this action, otherwise <c>false</c></returns>
		public bool IsAllowed(string cameraId, uint rightId)
		{
			return IsAllowed(cameraId, rightId, false);
		}

		/// <summary>
		/// Determines if this User is allowed to perform a specific action
		/// </summary>
		/// <param name="cameraId">The camera id the rights have to be tested against</param>
		/// <param name="rightId">The id of the right the user is tested for</param>
		/// <param name="bOneIsSufficient"><c>true</c> if one allow is sufficient to allow the action in general</param>
		/// <returns><c>true</c> if the user is allowed to perform this action, otherwise <c>false</c></returns>
		public bool IsAllowed(string cameraId, uint rightId, bool bOneIsSufficient)
		{
			if (IsAdmin)
			{
				return true;
			}

			List<CCUserCamerasRights> allUserRights = new List<CCUserCamerasRights>();
			allUserRights.AddRange(GetRights(rightId));

			Dictionary<string, List<CCUserCamerasRights>> memberRights = GetInheritedRights(rightId);
			if (memberRights != null)
			{
				foreach (List<CCUserCamerasRights> rL in memberRights.Values)
					allUserRights.AddRange(rL);
			}

			if ((rightId & (uint)RIGHTS.ALL_CAMERA_ON_OFF) == rightId)
				cameraId = null;

			List<IGrouping<uint, CCUserCamerasRights>> grouppedRights = allUserRights.GroupBy(r => { return r.RightID; }).ToList();

			bool result = false;
			for (int i = 0; i < grouppedRights.Count; i++)
			{
				List<CCUserCamerasRights> rights = grouppedRights[i].ToList();
				rights.Sort();
				CCUserCamerasRights first = rights.FirstOrDefault();
				if (first == null)
					return false;
				if (!string.IsNullOrEmpty(cameraId) && first.CamRightAppliesTo == CCUserCamerasRights.CameraRightsApply.List)
				{
					for (int j = 0; j < rights.Count; ++j)
					{
						if (rights[j].CamRightAppliesTo != CCUserCamerasRights.CameraRightsApply.List)
							break;
						if (rights[j].IsAllowed(cameraId))
						{
							result = true;
							break;
						}
					}
				}
				else
				{
					result = first.CamRightAppliesTo != CCUserCamerasRights.CameraRightsApply.None;
				}
				if (i >= grouppedRights.Count - 1 || (bOneIsSufficient && result) || (!bOneIsSufficient && !result))
					break;
			}

			return result;
		}

		/// <summary>
		/// Cleans the rights entries. 
		/// </summary>
		/// <remarks>
		/// Removes all entries not within defined valid rights that 
		/// are no longer valid, i.e. no camera left that they refer to.
		/// </remarks>
		/// <param name="currentCamIDs">List of all camIds that still exist</param>
		public void CleanRights(List<string> currentCamIDs)
		{
			if (currentCamIDs == null)
				currentCamIDs = new List<string>();

			lock (oLockRights)
			{
				foreach (CCUserCamerasRights right in rights.ToList())
				{
					if ((right.RightID & (uint)(RIGHTS.ALL & ~RIGHTS.ADMIN)) > 0)
					{
						if (right.CamRightAppliesTo == CCUserCamerasRights.CameraRightsApply.List)
						{
							//remove all that are not in the List
							List<string> allCams = right.AllowedCamerasList;
							foreach (string camId in allCams.ToList())
							{
								if (!currentCamIDs.Contains(camId))
									right.AllowedCamerasList.Remove(camId);
							}
							if (right.AllowedCamerasList.Count == currentCamIDs.Count)
							{
								if (currentCamIDs.Count > 0)
								{
									right.CamRightAppliesTo = CCUserCamerasRights.CameraRightsApply.All;
									right.AllowedCamerasList.Clear();
								}
								else
									right.CamRightAppliesTo = (right.RightID & (uint)RIGHTS.DEFAULT) != 0 ? CCUserCamerasRights.CameraRightsApply.All : CCUserCamerasRights.CameraRightsApply.None; //default otherwise admin
							}
							else if (right.AllowedCamerasList.Count <= 0)//list cleaned empty
								right.CamRightAppliesTo = CCUserCamerasRights.CameraRightsApply.None;
						}
					}
					else //delete global right, not present in globals
					{
						rights.Remove(right);
					}
				}
			}
		}

		#endregion

		#region IO

		private void WriteToXml(XmlElement elem)
		{
			XmlHelper.AddAttribute(elem, "admin", IsAdmin);
			XmlHelper.AddAttribute(elem, "type", (int)UserKind);

			XmlHelper.AddElement(elem, "id", Id.ToString());
			XmlHelper.AddElement(elem, "name", Name);

			XmlHelper.AddElement(elem, "pass", Password);

			XmlHelper.AddElement(elem, "upn", UserPrincipalName ?? string.Empty);

			XmlHelper.AddElement(elem, "sid", SID == null ? string.Empty : (SID.Value ?? string.Empty));

			XmlHelper.AddAttribute(XmlHelper.AddElement(elem, "scope", Domain ?? string.Empty), "type", (int)SecurityScope);


			lock (oLockRights)
			{
				XmlElement rightsElement = elem.OwnerDocument.CreateElement("rights");
				elem.AppendChild(rightsElement);
				foreach (CCUserCamerasRights right in rights)
				{
					rightsElement.AppendChild(right.WriteToXml(rightsElement.OwnerDocument.CreateElement("right")));
				}
			}
			lock (oLockMember)
			{
				if (members != null)
				{
					XmlElement membersElem = elem.OwnerDocument.CreateElement("members");
					foreach (CCUser group in members)
					{
						XmlHelper.AddElement(membersElem, "member", group.Name.ToString());
					}
					elem.AppendChild(membersElem);
				}
				if (groups != null)
				{
					XmlElement groupsElem = elem.OwnerDocument.CreateElement("groups");
					foreach (CCUser group in groups)
					{
						XmlHelper.AddElement(groupsElem, "group", group.Name.ToString());
					}
					elem.AppendChild(groupsElem);
				}
			}
		}

		internal XmlElement CreateXmlElement(XmlDocument xmlDoc)
		{
			XmlElement user = xmlDoc.CreateElement("user");
			WriteToXml(user);
			return user;
		}

		/// <summary>
		/// Gets a string that contains the structure of this user
		/// </summary>
		/// <returns>XML formated string</returns>
		public string GetXmlAsString()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement user = doc.CreateElement("user");
			WriteToXml(user);

			doc.AppendChild(user);

			return doc.OuterXml;
		}

		/// <summary>
		/// Determines whether this user differs from the specified user
		/// without checking its rights.
		/// </summary>
		/// <param name="otherUser">The user to compare with this one</param>
		/// <returns><c>true</c> if any of: user name, scope, domain (if scope is Domain) or user kind is different. <c>false</c> otherwise</returns>
		/// <remarks>Sid and UPN are not checked, as they should be derived from domain and user name.</remarks>
		public bool DiffersSlim(CCUser otherUser)
		{
			if (otherUser == null)
				return true;
			if (SecurityScope != otherUser.SecurityScope || UserKind != otherUser.UserKind)
				return true;

			//names are not case sensitive in Win and AD
			return SecurityScope == Scope.Local
							? !string.Equals(otherUser.Name, Name, StringComparison.OrdinalIgnoreCase)
							: (!string.Equals(otherUser.Name, Name, StringComparison.OrdinalIgnoreCase) || !string.Equals(otherUser.Domain, Domain, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Determines whether this user differs from the specified user
		/// or any of his rights.
		/// </summary>
		/// <param name="otherUser">The user to compare with this one</param>
		/// <returns><c>true</c> if any of the properties or rights differs. <c>false</c> otherwise</returns>
		public bool Differs(CCUser otherUser)
		{
			if (DiffersSlim(otherUser))
				return true;

			uint right = 1;
			uint enumerableRights = (uint)(RIGHTS.ALL & ~RIGHTS.ADMIN);

			for (int i = 0; i < 32; i++)
			{
				if ((enumerableRights & right) == right)
				{
					CCUserCamerasRights tR = GetRight(right);
					CCUserCamerasRights mR = otherUser.GetRight(right);
					if (mR == null || tR == null)
					{
						if (mR != tR)
							return true;
						else
						{
							right <<= 1;
							continue;
						}
					}

					if (tR.Differs(mR))
						return true;
				}
				right <<= 1;
			}

			return false;
		}

		#endregion

		#region Membership

		/// <summary>
		/// Assigns a list of users to this group
		/// </summary>
		/// <remarks>Can only be performed for groups, otherwise has no functionality</remarks>
		/// <param name="users">List of users to assign to this group</param>
		/// <returns>Number of users that were added to group</returns>
		public int AssignUsers(List<CCUser> users)
		{
			if (users == null)
				return 0;

			lock (oLockMember)
			{
				if (members == null)
					members = new List<CCUser>();

				int added = 0;
				foreach (CCUser user in users)
				{
					if (user != null && !members.Contains(user))
					{
						members.Add(user);
						user.RegisterMemberShip(this);
						++added;
					}
				}

				return added;
			}
		}

		/// <summary>
		/// Removes the specified user from this group
		/// </summary>
		/// <param name="user">The user to remove from this group</param>
		public void RemoveUser(CCUser user)
		{
			lock (oLockMember)
			{
				if (members == null || user == null)
					return;

				members.Remove(user);
				user.UnregisterMemberShip(this);
			}
		}

		/// <summary>
		/// Clears all users of a group
		/// </summary>
		public void ClearAllUsers()
		{
			lock (oLockMember)
			{
				if (members == null)
					return;

				// when the user is a group --> remove the memberships from the users assigned to the group
				foreach (CCUser user in members)
					user.UnregisterMemberShip(this);

				members.Clear();
			}
		}

		/// <summary>
		/// Registers that this user a member of a certain group
		/// </summary>
		/// <param name="group">The group the user is a member of</param>
		public void RegisterMemberShip(CCUser group)
		{
			if (group == null)
				return;

			lock (oLockMember)
			{
				if (groups == null)
					groups = new List<CCUser> { group };
				else if (!groups.Contains(group))
					groups.Add(group);
			}
		}

		/// <summary>
		/// Unregisters a membership from a user
		/// </summary>
		/// <param name="group">The group this user is not a member of anymore</param>
		private void UnregisterMemberShip(CCUser group)
		{
			if (group == null)
				return;

			lock (oLockMember)
			{
				if (groups == null)
					return;

				groups.Remove(group);
			}
		}

		/// <summary>
		/// Removes the user from all groups he is currently member of
		/// </summary>
		/// <param name="bDomainGroupsOnly">If <c>true</c> only groups with <see cref="Scope.Domain"/> are removed. Otherwise, local groups are removed as well.</param>
		public void RemoveUserFromGroups(bool bDomainGroupsOnly = false)
		{
			List<CCUser> backupGroups;
			lock (oLockMember)
			{
				if (groups == null)
					return;

				IEnumerable<CCUser> tmpGroups = bDomainGroupsOnly
					? groups.Where(grp => grp.UserKind == UserType.UserGroup && grp.SecurityScope == Scope.Domain)
					: groups;

				backupGroups = new List<CCUser>(tmpGroups);
			}
			// Outside this user's lock: RemoveUser takes the group's lock and then this user's, the
			// same order as AssignUsers.
			backupGroups.ForEach(delegate (CCUser group)
			{
				group.RemoveUser(this);
			});
		}

		/// <summary>
		/// Determines if this user is a member of the specified group
		/// </summary>
		/// <param name="groupName">Name of the group the membercheck is about</param>
		/// <returns><c>true</c> if the specified group name was in xml structure, otherwise <c>false</c>.</returns>
		/// <remarks>This is only a preliminary reference until all users have been read. Use <see cref="IsMemberOf(CCUser)"/> for full check</remarks>
		internal bool IsMemberOf(string groupName)
		{
			if (groupnamesFromXml == null)
				return false;

			return groupnamesFromXml.Contains(groupName);
		}

		/// <summary>
		/// Determines if this user is a member of the specified group
		/// </summary>
		/// <param name="group">Group the membercheck is about</param>
		/// <returns><c>true</c> if this user is member of the specified group, otherwise <c>false</c>.</returns>
		public bool IsMemberOf(CCUser group)
		{
			lock (oLockMember)
			{
				if (group == null || groups == null)
					return false;

				return groups.Contains(group);
			}
		}

		/// <summary>
		/// Gets a List of all groups the user is member of
		/// </summary>
		/// <remarks>The List is sorted ascending</remarks>
		public List<string> MemberOfGroupNames
		{
			get
			{
				lock (oLockMember)
				{
					if (groups == null)
						return new List<string>();

					List<string> list = groups.Select(gr => gr.Name).ToList();
					list.Sort();
					return list;
				}
			}
		}

		/// <summary>
		/// Gets a list of all members of this group
		/// </summary>
		/// <remarks>The list is sorted ascending</remarks>
		public List<string> Members
		{
			get
			{
				lock (oLockMember)
				{
					if (members == null)
						return new List<string>();

					List<string> list = members.Select(m => m.Name).ToList();
					list.Sort();
					return list;
				}
			}
		}

		/// <summary>
		/// Gets a list of all groups the user is member of
		/// </summary>
		/// <remarks>The list is sorted ascending</remarks>
		public List<CCUser> Groups
		{
			get
			{
				lock (oLockMember)
				{
					if (groups == null)
						return new List<CCUser>();

					List<CCUser> list = new List<CCUser>(groups);
					list.Sort();
					return list;
				}
			}
		}

		/// <summary>
		/// Gets a list of all members of this group
		/// </summary>
		/// <remarks>The list is sorted ascending</remarks>
		public List<CCUser> MemberList
		{
			get
			{
				lock (oLockMember)
				{
					if (members == null)
						return new List<CCUser>();

					List<CCUser> list = new List<CCUser>(members);
					list.Sort();
					return list;
				}
			}
		}

		internal void GetMemberLists(out List<CCUser> groupList, out List<CCUser> memberList, out List<string> xmlNames)
		{
			lock (oLockMember)
			{
				if (groups != null)
					groupList = new List<CCUser>(groups);
				else
					groupList = null;

				if (members != null)
					memberList = new List<CCUser>(members);
				else
					memberList = null;

				if (groupnamesFromXml != null)
					xmlNames = new List<string>(groupnamesFromXml);
				else
					xmlNames = null;
			}
		}

		internal void SetMemberLists(List<CCUser> groupList, List<CCUser> memberList, List<string> xmlNames)
		{
			lock (oLockMember)
			{
				groups = groupList;
				members = memberList;
				groupnamesFromXml = xmlNames;
			}
		}

		#endregion

		#region IComparable<CCUser> Members

		/// <summary>
		/// Performs a CompareTo operation using the Name (CompareTo)
		/// </summary>
		/// <param name="other">The other user to conmpare to this</param>
		/// <returns>less than zero = other is greater, 0 = same value, greater than zero = other is smaller</returns>
		public int CompareTo(CCUser other)
		{
			if (other == null)
				return -1;
			return Name.CompareTo(other.Name);
		}

		#endregion

		#region ToString

		/// <summary>
		/// Returns a human readable description of this <see cref="CCUser"/>
		/// </summary>
		/// <returns>Name (and Domain if in domain)</returns>
		public override string ToString()
		{
			return SecurityScope == Scope.Local || string.IsNullOrEmpty(Domain)
				? Name
				: (Domain + @"\" + NameInScope);
		}

		#endregion
	}

	#region Right

	/// <summary>
	/// Class representing the rights accorded to a CameraRights instance. A key 
	/// uniquely identifies what rights the holder of this reference has on all 
	/// Cameras that the referring instance applies to.
	/// </summary>
	[Serializable]
	public class CCUserCamerasRights : IComparable<CCUserCamerasRights>
	{
		/// <summary>
		/// The Camera Rights Holder can apply to All Cameras, no Camera (or none in the list).
		/// </summary>
		public enum CameraRightsApply
		{
			All = 0,
			None = 1,
			List = 2
		}

		public CameraRightsApply CamRightAppliesTo { get; set; } = CameraRightsApply.None;

		/// <summary>
		/// Creates a new instance of the <see cref="CCUserCamerasRights"/> with the specified values
		/// </summary>
		/// <param name="docVersion">Version of the document</param>
		/// <param name="xmlElem">The element containing the rights</param>
		public CCUserCamerasRights(int docVersion, XmlElement xmlElem)
		{
			AllowedCamerasList = new List<string>();
			if (xmlElem != null)
			{
				if (XmlHelper.LoadAttributeBoolString(xmlElem, "all", false))
				{
					CamRightAppliesTo = CameraRightsApply.All;
				}
				else
				{
					CamRightAppliesTo = CameraRightsApply.None;
				}

				RightID = XmlHelper.LoadAttributeUInt32(xmlElem, "type", 0);

				if (xmlElem.HasChildNodes)
				{
					CamRightAppliesTo = CameraRightsApply.List;
					foreach (XmlElement elem in xmlElem.ChildNodes.OfType<XmlElement>())
						AllowedCamerasList.Add(elem.InnerText);
				}
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="CCUserCamerasRights"/> with the specified values
		/// </summary>
		/// <param name="newRightsAppliesTo"><see cref="CameraRightsApply"/> defining if the right applies to all cameras or none</param>
		/// <param name="rightId">The id of the right</param>
		public CCUserCamerasRights(CameraRightsApply newRightsAppliesTo, uint rightId)
		{
			CamRightAppliesTo = newRightsAppliesTo;
			AllowedCamerasList = new List<string>();
			RightID = rightId;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="CCUserCamerasRights"/> with the specified values
		/// </summary>
		/// <param name="newAllowedCamerasList">List of all cameras this right applies to</param>
		/// <param name="rightId">The id of the right</param>
		public CCUserCamerasRights(List<string> newAllowedCamerasList, uint rightId)
		{
			CamRightAppliesTo = CameraRightsApply.List;
			RightID = rightId;
			AllowedCamerasList = newAllowedCamerasList;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="org">The original <see cref="CCUserCamerasRights"/> object to copy</param>
		public CCUserCamerasRights(CCUserCamerasRights org)
		{
			if (org != null)
			{
				CamRightAppliesTo = org.CamRightAppliesTo;
				AllowedCamerasList = org.AllowedCamerasList != null ? new List<string>(org.AllowedCamerasList) : null;
				RightID = org.RightID;
			}
		}

		public void UpdateNormalView(bool forLive)
		{
			if (forLive)
				RightID = (uint)RIGHTS.LIVE_VIEW;
			else
				RightID = (uint)RIGHTS.DEEPDIVE;
		}

		/// <summary>
		/// List of unique allowed cameraIDs. ONLY used if the right is set specificly with CamRightAppliesTo
		/// </summary>
		/// <remarks>If all and none exist --> All</remarks>
		public List<string> AllowedCamerasList { get; set; }

		/// <summary>
		/// ID of the Right
		/// </summary>
		public uint RightID { get; set; }

		/// <summary>
		/// Determines weather a camera is in allowedcameraslist
		/// </summary>
		/// <param name="cameraId">ID of camera that gets tested for rights</param>
		/// <returns>true is allowed, otherwise false </returns>
		public bool IsAllowed(string cameraId)
		{
			if (CamRightAppliesTo == CameraRightsApply.All)
				return true;
			if (CamRightAppliesTo == CameraRightsApply.List)
			{
				foreach (string camID in AllowedCamerasList)
				{
					if (camID == cameraId)
					{
						return true;
					}
				}
			}
			return false;
		}

		#region Files

		public XmlElement WriteToXml(XmlElement elem)
		{
			XmlHelper.AddAttribute(elem, "type", RightID);
			if (CamRightAppliesTo == CameraRightsApply.None)
			{
				XmlHelper.AddAttribute(elem, "all", false);
			}
			else if (CamRightAppliesTo == CameraRightsApply.All)
			{
				XmlHelper.AddAttribute(elem, "all", true);
			}
			else
			{
				XmlHelper.AddAttribute(elem, "all", false);
				foreach (string camID in AllowedCamerasList)
				{
					XmlHelper.AddElement(elem, "camera", camID);
				}
			}

			return elem;
		}

		public bool Differs(CCUserCamerasRights otherRight)
		{
			if (otherRight == null)
			{
				return true;
			}
			if (CamRightAppliesTo != otherRight.CamRightAppliesTo)
			{
				return true;
			}
			if (CamRightAppliesTo == CameraRightsApply.List)
			{
				if (AllowedCamerasList == null || otherRight.AllowedCamerasList == null)
				{
					return true;
				}
				if (AllowedCamerasList.Count != otherRight.AllowedCamerasList.Count)
				{
					return true;
				}
				for (int i = 0; i < AllowedCamerasList.Count; i++)
				{
					if (AllowedCamerasList[i] != otherRight.AllowedCamerasList[i])
						return true;
				}
			}
			return false;
		}

		#endregion

		#region IComparable<CCUserCamerasRights> Members

		public int CompareTo(CCUserCamerasRights other)
		{
			if (other == null) //smaller
				return -1;
			switch (CamRightAppliesTo)
			{
				case CameraRightsApply.All:
					if (other.CamRightAppliesTo != CameraRightsApply.All)
						return -1;
					return 0;
				case CameraRightsApply.None:
					if (other.CamRightAppliesTo != CameraRightsApply.None)
						return 1;
					return 0;
				case CameraRightsApply.List:
					if (other.CamRightAppliesTo == CameraRightsApply.All)
						return 1;
					if (other.CamRightAppliesTo == CameraRightsApply.None)
						return -1;
					//the list
					return 0;
				default:
					return 1;
			}
		}

		#endregion
	}

	#endregion Right
}

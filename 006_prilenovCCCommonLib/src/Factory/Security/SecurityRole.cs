using System;
using System.Collections;
using System.Collections.Specialized;
using prileno.vCCAPI;
using prileno.vCCAPI.TabPage;
using prileno.vCCCommonLib.Factory;

namespace prileno.vCCCommonLib.Factory.Security
{
	/// <summary>
	/// A security role: the tools menu entries, preference pages, object types (with their tab
	/// page restriction and allowed data items) and security functions its members may use. A
	/// role that is not stored yet has RoleId 0.
	/// </summary>
	[Serializable()]
	public class SecurityRole : ICloneable
	{
		#region members

		private int m_RoleId;
		private string m_RoleName = string.Empty;
		private string m_RoleDescription = string.Empty;
		private bool m_WorkOffline;
		private ArrayList m_SecurityForToolsMenu;
		private ArrayList m_SecurityForPreferences;
		private ArrayList m_SecurityForObjectTypes;
		private ArrayList m_SecurityForFunctions;

		#endregion members

		#region constructors

		/// <summary>
		/// A new, empty role that allows nothing.
		/// </summary>
		public SecurityRole()
			: this(0, string.Empty, string.Empty, new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList())
		{
		}

		/// <param name="securityForToolsMenu">SecurityToolsMenu entries</param>
		/// <param name="securityForPreferences">unique ids of the preference pages</param>
		/// <param name="securityForObjectTypes">SecurityObjectType entries</param>
		/// <param name="securityForFunctions">SecurityFunction entries</param>
		public SecurityRole(int roleId, string roleName, string roleDescription, ArrayList securityForToolsMenu,
			ArrayList securityForPreferences, ArrayList securityForObjectTypes, ArrayList securityForFunctions)
		{
			m_RoleId = roleId;
			m_RoleName = roleName;
			m_RoleDescription = roleDescription;
			m_SecurityForToolsMenu = securityForToolsMenu;
			m_SecurityForPreferences = securityForPreferences;
			m_SecurityForObjectTypes = securityForObjectTypes;
			m_SecurityForFunctions = securityForFunctions;
		}

		#endregion constructors

		#region properties

		public int RoleId
		{
			get { return m_RoleId; }
			set { m_RoleId = value; }
		}

		public string RoleName
		{
			get { return m_RoleName; }
			set { m_RoleName = value; }
		}

		public string RoleDescription
		{
			get { return m_RoleDescription; }
			set { m_RoleDescription = value; }
		}

		/// <summary>
		/// True until the role has been stored and got its id.
		/// </summary>
		public bool IsNewRole
		{
			get { return m_RoleId <= 0 && !IsPredefined; }
		}

		/// <summary>
		/// True for the roles the modules define (SecurityRolePredefined).
		/// </summary>
		public virtual bool IsPredefined
		{
			get { return false; }
		}

		/// <summary>
		/// The super admin may do everything; only the predefined SuperUser role is one.
		/// </summary>
		public virtual bool IsSuperAdmin
		{
			get { return false; }
		}

		/// <summary>
		/// The role of a user working offline, who works on his own copy of the data and may use
		/// every function.
		/// </summary>
		public bool WorkOffline
		{
			get { return m_WorkOffline; }
			set { m_WorkOffline = value; }
		}

		public ArrayList SecurityForToolsMenu
		{
			get { return m_SecurityForToolsMenu; }
		}

		public ArrayList SecurityForPreferences
		{
			get { return m_SecurityForPreferences; }
		}

		public ArrayList SecurityForObjectTypes
		{
			get { return m_SecurityForObjectTypes; }
		}

		public ArrayList SecurityForFunctions
		{
			get { return m_SecurityForFunctions; }
		}

		#endregion properties

		#region methods

		/// <summary>
		/// True if the role grants the function, directly or as a sub-function of a granted one.
		/// </summary>
		public bool IsAllowedForFunction(string secFunctionUniqueId)
		{
			if (IsSuperAdmin || m_WorkOffline)
				return true;

			foreach (SecurityFunction secFunction in m_SecurityForFunctions)
			{
				if (secFunction.SecFunctionUniqueId == secFunctionUniqueId)
					return true;
				if (secFunction.ChildFunctions != null)
				{
					foreach (SecurityFunction child in secFunction.ChildFunctions)
					{
						if (child.SecFunctionUniqueId == secFunctionUniqueId)
							return true;
					}
				}
			}
			return false;
		}

		public bool IsAllowedForMenuEntry(TopicTypes topicType, string uniqueId)
		{
			if (IsSuperAdmin || m_WorkOffline)
				return true;

			return GetSecurityForTopic(topicType).MenuEntry.Contains(uniqueId);
		}

		public bool IsAllowedForPrefTabPage(string uniqueId)
		{
			if (IsSuperAdmin || m_WorkOffline)
				return true;

			return m_SecurityForPreferences.Contains(uniqueId);
		}

		/// <summary>
		/// Returns the tools menu entries of the topic; a topic without entries gets an empty one,
		/// which is added to the role.
		/// </summary>
		public SecurityToolsMenu GetSecurityForTopic(TopicTypes topicType)
		{
			foreach (SecurityToolsMenu toolsMenu in m_SecurityForToolsMenu)
			{
				if (toolsMenu.ForTopic == topicType)
					return toolsMenu;
			}
			SecurityToolsMenu newToolsMenu = new SecurityToolsMenu(topicType, new StringCollection());
			m_SecurityForToolsMenu.Add(newToolsMenu);
			return newToolsMenu;
		}

		public bool ContainsObjectType(int typeId)
		{
			if (IsSuperAdmin || m_WorkOffline)
				return true;

			foreach (SecurityObjectType objectType in m_SecurityForObjectTypes)
			{
				if (objectType.TypeId == typeId)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the role's settings for the object type, null if the role does not contain it.
		/// The super admin gets unrestricted settings for every type.
		/// </summary>
		public SecurityObjectType GetSecurityForObjectType(ObjectTypes objectType)
		{
			foreach (SecurityObjectType securityObjectType in m_SecurityForObjectTypes)
			{
				if (securityObjectType.TypeId == (int)objectType)
					return securityObjectType;
			}
			if (IsSuperAdmin || m_WorkOffline)
				return new SecurityObjectType((int)objectType);
			return null;
		}

		public SecurityObjectType GetSecurityForObjectType(SecurityObjectType objectType)
		{
			return GetSecurityForObjectType((ObjectTypes)objectType.TypeId);
		}

		public TabPageSecurityTypes GetTabPageRestrictionForObjectType(ObjectTypes objectType)
		{
			// An object type the role does not contain is not shown to its members.
			SecurityObjectType securityObjectType = GetSecurityForObjectType(objectType);
			if (securityObjectType == null)
				return TabPageSecurityTypes.Hide;
			return securityObjectType.TabPageRestriction;
		}

		public TabPageSecurityTypes GetTabPageRestrictionForObjectType(TreeNodeItem item)
		{
			return GetTabPageRestrictionForObjectType(item.ObjectType);
		}

		/// <summary>
		/// Sets the restriction of the item's object type, adding the type to the role if needed.
		/// </summary>
		public void SetTabPageRestrictionForObjectType(TreeNodeItem item, TabPageSecurityTypes restriction)
		{
			foreach (SecurityObjectType securityObjectType in m_SecurityForObjectTypes)
			{
				if (securityObjectType.TypeId == (int)item.ObjectType)
				{
					securityObjectType.TabPageRestriction = restriction;
					return;
				}
			}
			m_SecurityForObjectTypes.Add(new SecurityObjectType((int)item.ObjectType, restriction));
		}

		/// <summary>
		/// A deep copy, so a dialog can edit it and compare it with the stored role.
		/// </summary>
		public virtual object Clone()
		{
			SecurityRole role = new SecurityRole(m_RoleId, m_RoleName, m_RoleDescription, CloneList(m_SecurityForToolsMenu),
				new ArrayList(m_SecurityForPreferences), CloneList(m_SecurityForObjectTypes), new ArrayList(m_SecurityForFunctions));
			role.WorkOffline = m_WorkOffline;
			return role;
		}

		protected static ArrayList CloneList(ArrayList list)
		{
			ArrayList clone = new ArrayList(list.Count);
			foreach (ICloneable item in list)
			{
				clone.Add(item.Clone());
			}
			return clone;
		}

		/// <summary>
		/// Two roles are equal when id, name, description and all their settings are the same.
		/// </summary>
		public override bool Equals(object obj)
		{
			SecurityRole other = obj as SecurityRole;
			if (other == null)
				return false;

			return other.RoleId == m_RoleId
				&& other.RoleName == m_RoleName
				&& other.RoleDescription == m_RoleDescription
				&& SameEntries(other.SecurityForToolsMenu, m_SecurityForToolsMenu)
				&& SameEntries(other.SecurityForPreferences, m_SecurityForPreferences)
				&& SameEntries(other.SecurityForObjectTypes, m_SecurityForObjectTypes)
				&& SameEntries(other.SecurityForFunctions, m_SecurityForFunctions);
		}

		private static bool SameEntries(ArrayList first, ArrayList second)
		{
			if (first.Count != second.Count)
				return false;
			foreach (object item in first)
			{
				if (!second.Contains(item))
					return false;
			}
			foreach (object item in second)
			{
				if (!first.Contains(item))
					return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			return m_RoleId.GetHashCode();
		}

		/// <summary>
		/// The role name, as the role lists show it.
		/// </summary>
		public override string ToString()
		{
			return m_RoleName;
		}

		#endregion methods
	}
}

using System;
using System.Collections;
using prileno.vCCAPI.Modules;

namespace prileno.vCCCommonLib.Factory.Security
{
	/// <summary>
	/// A role a module defines in its structure XML (PredefinedSecurityRoles). It is not stored
	/// in the database and cannot be edited; users are assigned to it by its PredefinedRoles id.
	/// </summary>
	[Serializable()]
	public class SecurityRolePredefined : SecurityRole
	{
		private ModuleTypes m_FromModule;
		private PredefinedRoles m_Role;

		public SecurityRolePredefined(ModuleTypes fromModule, PredefinedRoles role, string roleName, string roleDescription,
			ArrayList securityForToolsMenu, ArrayList securityForPreferences, ArrayList securityForObjectTypes, ArrayList securityForFunctions)
			: base((int)role, roleName, roleDescription, securityForToolsMenu, securityForPreferences, securityForObjectTypes, securityForFunctions)
		{
			m_FromModule = fromModule;
			m_Role = role;
		}

		public ModuleTypes FromModule
		{
			get { return m_FromModule; }
		}

		public PredefinedRoles Role
		{
			get { return m_Role; }
		}

		public override bool IsPredefined
		{
			get { return true; }
		}

		public override bool IsSuperAdmin
		{
			get { return m_Role == PredefinedRoles.SuperUser; }
		}

		public override object Clone()
		{
			SecurityRolePredefined role = new SecurityRolePredefined(m_FromModule, m_Role, RoleName, RoleDescription,
				CloneList(SecurityForToolsMenu), new ArrayList(SecurityForPreferences), CloneList(SecurityForObjectTypes), new ArrayList(SecurityForFunctions));
			role.WorkOffline = WorkOffline;
			return role;
		}
	}
}

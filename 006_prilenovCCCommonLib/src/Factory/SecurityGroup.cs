namespace prileno.vCCCommonLib.Factory
{
	using System.Collections.Generic;
	using prileno.vCCCommonLib.ExceptionHandler;
	using prileno.vCCAPI.Resources;
	using prileno.vCCCommonLib.User;
	using prileno.CommonLib.Provider.Database;
	using prileno.CommonLib.Provider.Directory;

	/// <summary>
	/// This class represents SecurityGroups, which are used to manage the SecurityRights of <see cref="SecurityGroupUser"/>s
	/// </summary>
	public class SecurityGroup
	{
		/// <summary>
		/// ID of SecurityGroup in database
		/// </summary>
		private int m_Id;
		/// <summary>
		/// Name of SecurityGroup
		/// </summary>
		private string m_Groupname;
		/// <summary>
		/// Description of SecurityGroup
		/// </summary>
		private string m_Description;
		/// <summary>
		/// List of <see cref="SecurityGroupUser"/>s, which are assigned to SecurityGroup
		/// </summary>
		private List<SecurityGroupUser> m_GroupUsers;
		/// <summary>
		/// List of SecurityIdents which are assigned to SecurityGroup, the XmlRepresentation is used instead of a list of
		/// <see cref="SecurRuleIdent"/> to provide the handling of SecurityIdents compatible to Desktop
		/// </summary>
		private List<string> m_SecurityIdents;

		/// <summary>
		/// Id of SecurityGroup in database
		/// </summary>
		public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		/// <summary>
		/// Name of SecurityGroup
		/// </summary>
		public string Groupname
		{
			get { return m_Groupname; }
			set { m_Groupname = value; }
		}
		/// <summary>
		/// Description of SecurityGroup
		/// </summary>
		public string Description
		{
			get { return m_Description; }
			set { m_Description = value; }
		}
		/// <summary>
		/// List of <see cref="SecurityGroupUser"/>s, assigned to SecurityGroup
		/// </summary>
		public List<SecurityGroupUser> GroupUsers
		{
			// Neither list is created by this class; both stay null until a caller assigns one.
			get { return m_GroupUsers; }
			set { m_GroupUsers = value; }
		}
		/// <summary>
		/// List of SecurityIdents which are assigned to SecurityGroup
		/// </summary>		
		public List<string> SecurityIdents
		{
			get { return m_SecurityIdents; }
			set { m_SecurityIdents = value; }
		}

		#region Overrides
		/// <summary>
		/// Indicates whether the specified SecurityGroup is equal to the current SecurityGroup
		/// </summary>
		/// <param name="obj">The specified SecurityGroup which should be checked</param>
		/// <returns>true, if the specified SecurityGroup is considered as equal, otherwise false</returns>
		public override bool Equals(object obj)
		{
			// Null and objects of other types are never equal to a group.
			if (!(obj is SecurityGroup))
			{
				return false;
			}
			else
			{
				SecurityGroup group =  (SecurityGroup) obj;
				// Equality rests on Id alone: name, description, users and idents are ignored, so
				// two copies of one database row with different edits compare equal. Two groups
				// whose Id was never set both hold 0 and compare equal as well.
				if (group.Id == this.Id)
				{
					return true;
				}
			}
			return false;
		}	
		#endregion
	}
}

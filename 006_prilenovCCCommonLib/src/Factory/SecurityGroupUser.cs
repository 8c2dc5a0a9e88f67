using System;

namespace prileno.vCCCommonLib.Factory
{
	/// <summary>
	/// Class defining users and user groups
	/// </summary>
	public class SecurityGroupUser
	{
		/// <summary>
		/// Id of group user
		/// </summary>
		public int Id;
		/// <summary>
		/// Group id of group user
		/// </summary>
		public int GroupId;
		/// <summary>
		/// Type of user object
		/// </summary>
		public SecurityGroupUserTypes UserType;
		/// <summary>
		/// User name
		/// </summary>
		public string Username;
		/// <summary>
		/// Domain of user name
		/// </summary>
		public string Domain;
		/// <summary>
		/// SID of group user
		/// </summary>
		public string SID;
	}
}

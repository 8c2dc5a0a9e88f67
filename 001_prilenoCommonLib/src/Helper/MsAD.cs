using System.Collections.Specialized;
using System.Security.Principal;

namespace prileno.CommonLib.Helper
{
	/// <param name="read">flag for set or read the groups</param>
	/// <param name="name">the username</param>
	/// <param name="groups">the string list of nested groups</param>
	/// <param name="nestedCacheTime">cache time for nested groups in sec</param>
	public delegate StringCollection DelegateGroupHandling(bool read, string name, StringCollection groups, int nestedCacheTime);
}

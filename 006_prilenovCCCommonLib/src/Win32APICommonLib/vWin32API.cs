using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security.Principal;

namespace prileno.Win32APICommonLib
{
	/// <summary>
	/// Local accounts of this machine, read through the WinNT provider of Windows. Other systems
	/// (Mono) have no local Windows accounts, so the lists are empty there.
	/// </summary>
	public static class vWin32API
	{
		/// <summary>
		/// All groups of the local machine.
		/// </summary>
		public static LocalGroupInfo[] getAllLocalGroups()
		{
			List<LocalGroupInfo> groups = new List<LocalGroupInfo>();
			foreach (DirectoryEntry entry in GetLocalEntries("Group"))
			{
				groups.Add(new LocalGroupInfo(entry.Name, GetText(entry, "Description"), GetSid(entry)));
			}
			return groups.ToArray();
		}

		/// <summary>
		/// All user accounts of the local machine.
		/// </summary>
		public static LocalUserInfo[] getAllLocalUsers()
		{
			List<LocalUserInfo> users = new List<LocalUserInfo>();
			foreach (DirectoryEntry entry in GetLocalEntries("User"))
			{
				users.Add(new LocalUserInfo(entry.Name, GetText(entry, "FullName"), GetText(entry, "Description"), GetSid(entry)));
			}
			return users.ToArray();
		}

		private static List<DirectoryEntry> GetLocalEntries(string schemaClassName)
		{
			List<DirectoryEntry> entries = new List<DirectoryEntry>();
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return entries;

			DirectoryEntry machine = new DirectoryEntry("WinNT://" + Environment.MachineName + ",computer");
			foreach (DirectoryEntry child in machine.Children)
			{
				if (child.SchemaClassName == schemaClassName)
					entries.Add(child);
			}
			return entries;
		}

		private static string GetText(DirectoryEntry entry, string property)
		{
			object value = entry.Properties[property].Value;
			return value == null ? string.Empty : value.ToString();
		}

		private static string GetSid(DirectoryEntry entry)
		{
			byte[] sid = (byte[])entry.Properties["objectSid"].Value;
			return new SecurityIdentifier(sid, 0).Value;
		}
	}
}

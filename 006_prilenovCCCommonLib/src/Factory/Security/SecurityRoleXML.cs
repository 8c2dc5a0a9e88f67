using System;
using System.Collections;
using System.Collections.Specialized;
using prileno.vCCAPI;

namespace prileno.vCCCommonLib.Factory.Security
{
	/// <summary>
	/// Holds role settings as flat strings so they can be serialized, and turns them back into
	/// security objects. Braces group the inner lists and ';' separates entries, so menu entries,
	/// titles and IDs must not contain ';', '{' or '}'.
	/// </summary>
	public class SecurityRoleXML
	{
		/// <summary>
		/// ArrayList with the value TopicTypes;{MenuEntry1;MenuEntry2;...}
		/// </summary>
		public ArrayList m_SecurityForToolsMenu = new ArrayList();

		/// <summary>
		/// ArrayList with the value TabPageTabTitle1;TabPageTabTitle1;...
		/// </summary>
		public ArrayList m_SecurityForPreferences = new ArrayList();

		/// <summary>
		/// ArrayList with the value ObjectTypeID;TabPageRestriction;{InstanceID+InstanceID+...}
		/// </summary>
		public ArrayList m_SecurityForObjectTypes = new ArrayList();

		/// <summary>
		/// ArrayList with the value FunctionID;{FunctionID+FunctionID+...}
		/// </summary>
		public ArrayList m_SecurityForFunctions = new ArrayList();

		/// <summary>
		/// Shared by writing and reading; the two sides must agree on these characters.
		/// </summary>
		private static char[] Seperator      = new char[]{';'};
		private static char[] SeperatorInner = new char[]{','};

		/// <summary>
		/// Standard Constructor.
		/// </summary>
		public SecurityRoleXML()
		{
		}

		/// <summary>
		/// Requests all role settings objects in role and generates a roleXml itself.
		/// </summary>
		/// <param name="role">SecurityRole object (CreateSecurityRoleObject())</param>
		public void InitializeSecurityRoleXML(SecurityRole role)
		{
			string menuEntries;
			foreach(SecurityToolsMenu secToolMenu in role.SecurityForToolsMenu)
			{
				menuEntries = string.Empty;
				for(int i = 0; i < secToolMenu.MenuEntry.Count; i++)
				{
					menuEntries += secToolMenu.MenuEntry[i];
					if(i+1 < secToolMenu.MenuEntry.Count)
						menuEntries += ";";
				}
				// Example: topic 3 with entries A and B gives "3;{A;B}". With no entries it gives
				// "3;{}".
				m_SecurityForToolsMenu.Add(((int)secToolMenu.ForTopic) + ";{" + menuEntries + "}");
			}
			foreach(string preferencesTabPageTabTitle in role.SecurityForPreferences)
			{
				m_SecurityForPreferences.Add(preferencesTabPageTabTitle);
			}
			string allowedInstanceIDs;
			foreach(SecurityObjectType secObject in role.SecurityForObjectTypes)
			{
				allowedInstanceIDs = string.Empty;
				for(int i = 0; i < secObject.SecurityForDataItemsAll.Count; i++)
				{
					// Each data item becomes "{Id,ExternalIdentifier}", for example "{12,abc}"; an
					// external identifier containing ',' is cut at the comma when read back.
					allowedInstanceIDs += "{" + secObject.SecurityForDataItemsAll[i].Id + "," + secObject.SecurityForDataItemsAll[i].ExternalIdentifier + "}";
					if(i+1 < secObject.SecurityForDataItemsAll.Count)
						allowedInstanceIDs += ";";
				}
				// Example: type 5, restriction 1, items 12 and 13 give "5;1;{{12,a};{13,b}}".
				m_SecurityForObjectTypes.Add(secObject.TypeId + ";" + ((int)secObject.TabPageRestriction) + ";{" + allowedInstanceIDs + "}");
			}
			string allowedFunctions;
			foreach(SecurityFunction secFun in role.SecurityForFunctions)
			{
				allowedFunctions = string.Empty;
				// A function without children is written as "ID;{}".
				if(secFun.ChildFunctions != null)
				{
					for(int i = 0; i < secFun.ChildFunctions.Count; i++)
					{
						allowedFunctions += ((SecurityFunction)secFun.ChildFunctions[i]).SecFunctionUniqueId;
						if(i+1 < secFun.ChildFunctions.Count)
							allowedFunctions += ";";
					}
				}
				m_SecurityForFunctions.Add(secFun.SecFunctionUniqueId + ";{" + allowedFunctions + "}");
			}
		}

		/// <summary>
		/// Method generates entries for the security for the tools menu AFTER the XmlProles got
		/// deserialized.
		/// </summary>
		/// <returns>ArrayList consists of SecurityToolsMenu.</returns>
		public ArrayList GetSecurityForToolsMenu()
		{
			if(m_SecurityForToolsMenu == null)
				return null;

			// Erstellen des ArrayLists
			ArrayList secToolsMenu = new ArrayList();
			string[] tempSec;
			string[] tempMenuEntries;
			StringCollection tempMenu;
			foreach(string t in m_SecurityForToolsMenu)
			{
				// The count of 2 keeps every ';' between the menu entries inside the second part.
				tempSec = t.Split(Seperator, 2);
				// Strips the outer braces. An empty list "{}" produces one empty entry, so the
				// rebuilt menu holds a single empty string rather than nothing.
				tempMenuEntries = tempSec[1].Substring(1, tempSec[1].Length - 2).Split(Seperator);
				tempMenu = new StringCollection();
				tempMenu.AddRange(tempMenuEntries);
				secToolsMenu.Add(new SecurityToolsMenu((TopicTypes)Convert.ToInt32(tempSec[0]), tempMenu));
			}
			return secToolsMenu;
		}

		/// <summary>
		/// Method generates entries for the security for the preferences AFTER the XmlProles got
		/// deserialized.
		/// </summary>
		/// <returns>ArrayList.</returns>
		public ArrayList GetSecurityForPreferences()
		{
			return m_SecurityForPreferences;
		}

		/// <summary>
		/// Method generates entries for the security for the object types AFTER the XmlProles got
		/// deserialized.
		/// </summary>
		/// <returns>ArrayList consists of SecurityObjectType.</returns>
		public ArrayList GetSecurityForObjectTypes()
		{
			if(m_SecurityForObjectTypes == null)
				return null;

			// Create ArrayList
			ArrayList secObjectTypes = new ArrayList();
			SecurityObjectType secObject;
			string[] tempSec;
			string[] objectEntries;
			string[] ids;
			string externalIdentifier;
			foreach(string s in m_SecurityForObjectTypes)
			{
				// The count of 3 keeps the ';' between the item groups inside the third part.
				tempSec = s.Split(Seperator, 3);
				secObject = new SecurityObjectType(Convert.ToInt32(tempSec[0]), (prileno.vCCAPI.TabPage.TabPageSecurityTypes)Convert.ToInt32(tempSec[1]));
				// A length of 2 or less means "{}", which leaves the type with no data items.
				if(tempSec[2].Length > 2)
				{
					objectEntries = tempSec[2].Substring(1, tempSec[2].Length - 2).Split(Seperator);
					foreach(string r in objectEntries)
					{
						// Strips the braces around one "{Id,ExternalIdentifier}" group; an entry
						// without a comma gets an empty external identifier.
						ids = r.Substring(1, r.Length - 2).Split(SeperatorInner);
						if( ids.Length > 1 )
							externalIdentifier = ids[1];
						else
							externalIdentifier = string.Empty;

						secObject.SecurityForDataItemsAll.Add(new SecurityDataItem(Convert.ToInt32(ids[0]), externalIdentifier));
					}
				}
				secObjectTypes.Add(secObject);
			}
			return secObjectTypes;
		}

		/// <summary>
		/// Method generates entries for the security for the functions AFTER the XmlProles got
		/// deserialized.
		/// </summary>
		/// <returns>ArrayList consists of SecurityFunction.</returns>
		public ArrayList GetSecurityForFunctions()
		{
			if(m_SecurityForFunctions == null)
				return null;

			// Create ArrayList
			ArrayList secFunctions = new ArrayList();
			string[] tempSec;
			SecurityFunction secFun;
			string[] functionEntries;
			foreach(string s in m_SecurityForFunctions)
			{
				// The part before the first ';' is the function ID, and the rest is its braced
				// list of child IDs.
				tempSec = s.Split(Seperator, 2);
				secFun = new SecurityFunction(tempSec[0], string.Empty);
				// An empty "{}" adds no children, unlike the tools menu, which adds one empty
				// entry.
				if(tempSec[1].Length > 2)
				{
					functionEntries = tempSec[1].Substring(1, tempSec[1].Length - 2).Split(Seperator);
					secFun.ChildFunctions = new ArrayList();
					foreach(string r in functionEntries)
					{
						secFun.ChildFunctions.Add(new SecurityFunction(r, string.Empty));
					}
				}
				secFunctions.Add(secFun);
			}
			return secFunctions;
		}
	} // End of class SecurityRoleXML
}

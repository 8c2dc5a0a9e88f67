using System;
using System.Collections.Specialized;
using prileno.vCCAPI;

namespace prileno.vCCCommonLib.Factory.Security
{
	/// <summary>
	/// Summary description for SecurityToolsMenu.
	/// </summary>
	[Serializable()]
	public class SecurityToolsMenu : ICloneable 
	{
		#region Members
		
		private TopicTypes  m_ForTopic;
		private StringCollection m_MenuEntry;
		
		#endregion Members
		
		#region Constructor
		
		public SecurityToolsMenu(TopicTypes forTopic, StringCollection menuEntry)
		{
			m_ForTopic = forTopic;
			m_MenuEntry = menuEntry;
		}
		
		#endregion Constructor
     
		#region Properties
		
		/// <summary>Gets the TopicType for the Menu</summary>
		/// <value>The TopicType</value>
		public TopicTypes ForTopic
		{
			get { return m_ForTopic; }
		}

		/// <summary>Gets the MenuEntries for the Menu</summary>
		/// <value>The MenuEntries</value>
		public StringCollection MenuEntry
		{
			get { return m_MenuEntry; }
		}

		#endregion Properties
		
		#region Methods
		
		#region Equals
		
		/// <summary>
		/// Check to quale Class Object
		/// </summary>
		/// <param name="obj">The Class Object to check</param>
		/// <returns>true if the Object is Equal</returns>
		public override bool Equals(object obj)
		{
			// Equality needs the same topic and every entry of the other menu present in this one.
			// It is one-directional: a menu with extra entries still equals a smaller one with a
			// subset of them.
			if (!(obj is SecurityToolsMenu))
				return false;
			
			if (((SecurityToolsMenu)obj).ForTopic != this.ForTopic)
				return false;

            // A null MenuEntry on either side throws here, not a false result.
            foreach (string item in ((SecurityToolsMenu)obj).MenuEntry)
			{
				if (!this.MenuEntry.Contains(item))
					return false;
			}
			return true;
		}
		
		/// <summary>
		/// Calculation of the HashCode
		/// </summary>
		/// <returns>The calculated HashCode</returns>
		public override int GetHashCode()
		{
			// Uses reference identity, so two menus that are Equal can have different hash codes.
			// Hash-based collections will not treat them as the same key.
			return base.GetHashCode();
		}
		
		#endregion GetHashCode
		
		#region Clone
		
		/// <summary>
		/// Clone the Item
		/// </summary>
		public Object Clone()
		{
			StringCollection menu = new StringCollection();
			foreach (string item in this.MenuEntry)
			{
				// Copies the collection so that adding to or removing from the clone's list does
				// not change this menu's list.
				menu.Add((string) item.Clone());
			}
			return new SecurityToolsMenu(this.ForTopic, menu);
		}

		#endregion Clone					

		#endregion Methods
	}

}

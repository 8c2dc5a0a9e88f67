/*
 * Builds, for one topic, the list of administration menu items that the current role may see,
 * keeps that list, and looks items up in it by menu text. Items come from ModuleAccessor and are
 * kept when they are marked with toolbar value 3, marked always-shown, or allowed by the role; an
 * unknown topic yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using prileno.vCCAPI;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.vCCCommonLib.Factory.Security;
using System.Windows.Forms;

namespace prileno.vCCCommonLib.Factory
{
	public class AdministrationMenuItemCollection
	{
        /// <summary>
        /// Array of AdministrationMenuItem-objects
        /// </summary>
		private List<AdministrationMenuItem> m_ItemArray = null;
        private TopicTypes m_TopicType;

		/// <summary>
		/// Contructor for AdministrationMenuItemCollection
		/// </summary>
        public AdministrationMenuItemCollection(TopicTypes topicType)
		{
			m_TopicType = topicType;
			m_ItemArray = GetAdministrationMenuItemsWithSecurity(topicType);
		}
        public void UpdateCultureEntries()
        {
            // Re-reads the items from ModuleAccessor and applies the role filter again against the
            // current principal.
            m_ItemArray = GetAdministrationMenuItemsWithSecurity(m_TopicType);
        }

		/// <summary>
		/// This method returns all administration menu entries that is approved by security
		/// </summary>
        private List<AdministrationMenuItem> GetAdministrationMenuItemsWithSecurity(TopicTypes topicType)
		{
            List<AdministrationMenuItem> itemArray = new List<AdministrationMenuItem>();

			// A topic with no topic object produces an empty list, not null, so ItemArray and
			// GetItem always have a list to work with.
			if(ModuleAccessor.GetTopicObjectFromTopicTypes(topicType) != null)
			{
				prileno.vCCAPI.Modules.ModuleTypes module = ModuleAccessor.GetTopicObjectFromTopicTypes(topicType).FromModule;
				// Assumes Thread.CurrentPrincipal is a vCCPrincipal; any other principal makes the
				// cast throw.
				SecurityRole role = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole;
                
				foreach (AdministrationMenuItem item in ModuleAccessor.GetAdministrationMenuItems(topicType))
				{
					// The three tests run in order, and the role is only asked when the first two
					// fail; each item is added at most once.
					if(item.ShowInToolbar == 3)
					{
						itemArray.Add(item);
					}
					else if(item.ShowAlways)
					{
						itemArray.Add(item);
					}
					else if(role.IsAllowedForMenuEntry(topicType, item.UniqueID))
					{
						itemArray.Add(item);
					}
				}
			}
            return itemArray;
		}

		#region Public Methods
        public List<AdministrationMenuItem> ItemArray
		{
            get { return m_ItemArray; }
		}

		/// <summary>
		/// Returns the item with the corresponding text, if found
		/// </summary>
		public AdministrationMenuItem GetItem(String menuText)
		{
            // Returns the first item whose MenuText equals the argument exactly (ordinal,
            // case-sensitive), or null when there is none.
            foreach (AdministrationMenuItem item in m_ItemArray)
				if(item.MenuText == menuText)
					return item;
			return null;
		}
        #endregion
	}
}

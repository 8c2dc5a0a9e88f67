using System.Collections.Generic;
using System.Globalization;

using prileno.vCCCommonLib;
using prileno.vCCDesktopFrontend.Controls.DatabaseManager;

namespace prileno.vCCDesktopFrontend.Controls
{
	/// <summary>
	/// Class wrapper for deletion list.
	/// </summary>
	internal class DeleteItemsParameterList
	{
		#region private members

		/// <summary>
		/// internal list of properties
		/// </summary>
		private List<DeleteItemsParameter> m_List;

		/// <summary>
		/// The culture to use for localized content
		/// </summary>
		private CultureInfo m_CurrentUICulture;

		#endregion

		#region properties
		/// <summary>
		/// internal list of properties for DeleteItem
		/// </summary>
		internal List<DeleteItemsParameter> List
		{
			get
			{
				// Created lazily on first read, so reading the list never yields null, even after
				// the setter stored null.
				if(m_List == null)
				{
					m_List = new List<DeleteItemsParameter>();
				}

				return m_List;
			}

			set
			{
				// Stores the given instance itself, so later changes by the caller show here; null
				// is allowed and replaced on next read.
				m_List = value;
			}
		}

		/// <summary>
		/// Gets or sets the culture to use for localized content
		/// </summary>
		public CultureInfo CurrentUICulture
		{
			get 
			{
				// No fallback to the thread culture; null until set.
				return m_CurrentUICulture; 
			}
			set 
			{
				m_CurrentUICulture = value; 
			}
		}
		#endregion
	}
}

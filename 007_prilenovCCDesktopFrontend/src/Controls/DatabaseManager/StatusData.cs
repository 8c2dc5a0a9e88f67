using System;
using prileno.vCCCommonLib.Factory;

namespace prileno.vCCDesktopFrontend.Controls.DatabaseManager
{
	/// <summary>
	/// Container class for the Module specific data. Additional data is needed to be collected with module and passed on to the installer and uninstalled.
	/// </summary>
	public class StatusData
	{
		#region private members

		/// <summary>
		/// Module, list positions and version start unset: null for references and 0 for the
		/// indexes, so a 0 index may mean row zero or never assigned.
		/// </summary>
		IModuleComplete m_Module;
		int m_ListViewIndex;
		int m_StatusIndex;
		/// <summary>
		/// Null until assigned; nothing here checks or parses the version format.
		/// </summary>
		string m_InstalledVersion;

		#endregion

		#region public properties

		/// <summary>
		/// Get/Set - Module
		/// </summary>
		public IModuleComplete Module
		{
			get { return m_Module; }
			set { m_Module = value; }
		}

		/// <summary>
		/// Get/Set - List index in list view object
		/// </summary>
		public int ListViewIndex
		{
			get { return m_ListViewIndex; }
			set { m_ListViewIndex = value; }
		}

		/// <summary>
		/// Get/Set - Status index in list view object
		/// </summary>
		public int StatusIndex
		{
			get { return m_StatusIndex; }
			set { m_StatusIndex = value; }
		}

		/// <summary>
		/// Get/Set - Installed version
		/// </summary>
		public string InstalledVersion
		{
			get { return m_InstalledVersion; }
			set { m_InstalledVersion = value; }
		}

		/// <summary>
		/// Get/Set - Exception text
		/// </summary>
		public string ExceptionText
		{
			// Starts as an empty string rather than null, so callers may read or test it without a
			// null check unless null is set explicitly.
			get { return m_ExceptionText; }
			set { m_ExceptionText = value; }
		}
		
		/// <summary>
		/// Failure exception text. Use for detailed message tips if necessary.
		/// </summary>
		private string m_ExceptionText = string.Empty;

		#endregion
	}
}

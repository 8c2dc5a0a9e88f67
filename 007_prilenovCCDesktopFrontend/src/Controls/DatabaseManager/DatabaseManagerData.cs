/*
 * Holds the choices for a database setup step as plain get/set properties, with no validation or
 * change notification. Whoever fills an instance and whoever reads it share the same mutable
 * object. Unset fields keep their language defaults: the connection parameter objects and the
 * license text are null, FeatureSelection is ConnectToDatabase, and the bool flags are false.
 * SqlExprFileLocation starts as an empty string.
 */
using System;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCDesktopFrontend.Controls.DatabaseManager
{
	public class DatabaseManagerData
	{
		/// <summary>
		/// The members take the implicit values 0 to 4, so ConnectToDatabase is what an unassigned
		/// FeatureSelection holds. Reordering the members changes that default.
		/// </summary>
		public enum FeatureSelectionTypes
		{
			ConnectToDatabase,
			CreateDatabase,
			CreateDatabaseWithSqlExpress,
			UpdateDatabase,
			Offline
		}

		/// <summary>
		/// Kept apart from the access parameters, so assigning one leaves the other untouched.
		/// </summary>
		private EnvironmentParams m_CreateConnectionProperties;
		private EnvironmentParams m_AccessConnectionProperties;
		private DatabaseManagerData.FeatureSelectionTypes m_FeatureSelection;
		private bool m_CreateNewDatabase = false;
		private string m_LicenseText;
		private bool m_UpgradeLicense;
		/// <summary>
		/// Starts empty rather than null, but the setter also accepts null.
		/// </summary>
		private string m_SqlExprFileLocation = String.Empty;
		private bool m_Silent;
		private bool m_ConnectDirectly = false;
		private bool m_InstallEval = false;

		#region Public Properties

		public bool UpgradeLicense
		{
			get
			{
				return m_UpgradeLicense;
			}
			set
			{
				m_UpgradeLicense = value;
			}
		}

		public EnvironmentParams CreateConnectionProperties
		{
			get
			{
				return m_CreateConnectionProperties;
			}
			set
			{
				m_CreateConnectionProperties = value;
			}
		}

		public EnvironmentParams AccessConnectionProperties
		{
			get
			{
				return m_AccessConnectionProperties;
			}
			set
			{
				m_AccessConnectionProperties = value;
			}
		}


		public DatabaseManagerData.FeatureSelectionTypes FeatureSelection
		{
			get
			{
				return m_FeatureSelection;
			}
			set
			{
				m_FeatureSelection = value;
			}
		}

		public bool CreateNewDatabase
		{
			get
			{
				return m_CreateNewDatabase;
			}
			set
			{
				m_CreateNewDatabase = value;
			}
		}

		public string LicenseText
		{
			get
			{
				return m_LicenseText;
			}
			set
			{
				m_LicenseText = value;
			}
		}

		public bool InstallEval
		{
			get
			{
				return m_InstallEval;
			}
			set
			{
				m_InstallEval = value;
			}
		}

		public bool Silent
		{
			get
			{
				return m_Silent;
			}
			set
			{
				m_Silent = value;
			}
		}

		public bool ConnectDirectly
		{
			get
			{
				return m_ConnectDirectly;
			}
			set
			{
				m_ConnectDirectly = value;
			}
		}

		public string SqlExprFileLocation
		{
			get
			{
				return m_SqlExprFileLocation;
			}
			set
			{
				m_SqlExprFileLocation = value;
			}
		}

		#endregion
	}
}

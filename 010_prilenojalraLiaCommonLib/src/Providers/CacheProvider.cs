using System.Collections.Generic;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Providers
{
	/// <summary>
	/// Keeps in-memory lists of params, each entry identified by Id. The instances passed in are
	/// stored as they are, so a caller changing an item it got back changes the cached entry
	/// directly.
	/// </summary>
	public class CacheProvider
	{
		#region Public members

		public List<CredentialsParams>  CachedCredentials  = new List<CredentialsParams>();
		public List<FolderParams>       CachedFolders      = new List<FolderParams>();
		public List<ConnectionParams>   CachedConnections  = new List<ConnectionParams>();
		public List<ExternalAppParams>  CachedExternalApps = new List<ExternalAppParams>();
		public List<IconParams> CachedIcons;

		/// <summary>
		/// True if all connections are loaded
		/// </summary>
		public bool     ReadAllSubConnections   ;
		/// <summary>
		/// True if all folders are loaded
		/// </summary>
		public bool     ReadAllSubFoldersApp    ;
		/// <summary>
		/// True if all folders are loaded
		/// </summary>
		public bool     ReadAllSubFoldersConn   ;
		/// <summary>
		/// True if all folders are loaded
		/// </summary>
		public bool     ReadAllSubFoldersCred   ;
		/// <summary>
		/// True if all external apps are loaded
		/// </summary>
		public bool     ReadAllSubExternalApps  ;
		/// <summary>
		/// True if all credentials are loaded
		/// </summary>
		public bool     ReadAllSubCredentials   ;

		/// <summary>
		/// Enable/disable caching
		/// </summary>
		public bool Caching
		{
			get
			{
				return m_Caching;
			}
			set
			{
				m_Caching = value;
			}
		}
		private bool m_Caching = true;
		#endregion

		#region C'tor
		public CacheProvider()
		{
            // The profile value is inverted here: true turns caching off.
            m_Caching = !vCCCommonLib.Configuration.ProfileData.GetValueAsBoolean(vCCCommonLib.Configuration.ProfileKeys.DisableCaching);
		}
		#endregion

		#region Cache methods

		/// <summary>
		/// Clear cache 
		/// </summary>
		public void ClearCache()
		{
			// This runs even when caching is off. The loaded flags are reset together with the
			// lists, so no flag reports a full set over an emptied list.
			ReadAllSubConnections  = false;
			ReadAllSubFoldersApp   = false;
			ReadAllSubFoldersConn  = false;
			ReadAllSubFoldersCred  = false;
			ReadAllSubExternalApps = false;
			ReadAllSubCredentials  = false;

			CachedConnections.Clear();
			CachedCredentials.Clear();
			CachedExternalApps.Clear();
			CachedFolders.Clear();
			// CachedIcons is never created in this class and may still be null.
			if (CachedIcons != null)
			{
				CachedIcons.Clear();
			}
		}

		#region Cache credentials
		/// <summary>
		/// Sets a copy of the credential in the cache (if the same credential exists its replaced)
		/// </summary>
		/// <param name="param"></param>
		public void SetCredentialsInCache(CredentialsParams param)
		{
			// While caching is off nothing is stored, and every getter returns null rather than an
			// empty list.
			if (!m_Caching) return;
			// Replacing removes the old entry and appends the new one, so Ids stay unique and an
			// updated item moves to the end of the list.
			CredentialsParams cp = CachedCredentials.Find(delegate(CredentialsParams cp2) { return cp2.Id == param.Id; });
			if (cp != null)
			{
				CachedCredentials.Remove(cp);
			}
			this.CachedCredentials.Add(param);
		}

		/// <summary>
		/// Return a credential from the cache if exists
		/// </summary>
		/// <param name="itemId"></param>
		/// <returns></returns>
		public CredentialsParams GetCredentialsFromCache(int itemId)
		{
			if (!m_Caching) return null;
			return CachedCredentials.Find(delegate(CredentialsParams cp) { return cp.Id == itemId; });
		}

		/// <summary>
		/// Get a list of credentials that are assigned to the parent (parentId cant be special item disconnected) 
		/// </summary>
		/// <param name="parentId"></param>
		/// <returns></returns>
		public List<CredentialsParams> GetCredentialListFromCache(int parentId)
		{
			if (!m_Caching)
				return null;
			// For -2 the cached list itself is returned, not a copy. Any other parentId gets a new
			// filtered list.
			if (parentId == -2)
			{
				return CachedCredentials;
			}
			return CachedCredentials.FindAll(delegate(CredentialsParams cp) { return cp.ParentId == parentId; });
		}
		#endregion

		#region Cache connections
		/// <summary>
		/// Sets a copy of the connection in the cache (if the same connection exists its replaced)
		/// </summary>
		/// <param name="param"></param>
		public void SetConnectionInCache(ConnectionParams param)
		{
			if (!m_Caching) 
                return;

			ConnectionParams cp = CachedConnections.Find(delegate(ConnectionParams cp2) { return cp2.Id == param.Id; });
			if (cp != null)
			{
				CachedConnections.Remove(cp);
			}
			this.CachedConnections.Add(param);
		}

		/// <summary>
		/// Return a connection from the cache if exists
		/// </summary>
		/// <param name="itemId"></param>
		/// <returns></returns>
		public ConnectionParams GetConnectionFromCache(int itemId)
		{
			if (!m_Caching) return null;
			return CachedConnections.Find(delegate(ConnectionParams cp) { return cp.Id == itemId; });
		}

		/// <summary>
		/// Get a list of connection that are assigned to the parent (parentId cant be special item disconnected) 
		/// </summary>
		/// <param name="parentId"></param>
		/// <returns></returns>
		public List<ConnectionParams> GetConnectionListFromCache(int parentId)
		{
			if (!m_Caching)
				return null;
			if (parentId == -2)
			{
				return CachedConnections;
			}
			return CachedConnections.FindAll(delegate(ConnectionParams cp) { return cp.ParentId == parentId; });
		}
		#endregion

		#region Cache folders
		/// <summary>
		/// Sets a copy of the folder in the cache (if the same folder exists its replaced)
		/// </summary>
		/// <param name="param"></param>
		public void SetFolderInCache(FolderParams param)
		{
			if (!m_Caching) return;
			FolderParams cp = CachedFolders.Find(delegate(FolderParams cp2) { return cp2.Id == param.Id; });
			if (cp != null)
			{
				CachedFolders.Remove(cp);
			}
			this.CachedFolders.Add(param);
		}

		/// <summary>
		/// Return a folder from the cache if exists
		/// </summary>
		/// <param name="itemId"></param>
		/// <returns></returns>
		public FolderParams GetFolderFromCache(int itemId)
		{
			if (!m_Caching) return null;
			return CachedFolders.Find(delegate(FolderParams cp) { return cp.Id == itemId; });
		}

		/// <summary>
		/// Get a list of folders that are assigned to the parent (parentId cant be special item disconnected) 
		/// </summary>
		/// <param name="parentId"></param>
		/// <param name="type">Type of the folder, Connection, App or Cred</param>
		/// <returns></returns>
		public List<FolderParams> GetFolderListFromCache(int parentId, FolderTypes type)
		{
			if (!m_Caching)
				return null;
			if (parentId == -2)
			{
				// Folders with an Id of zero or below are always left out, also for the -2
				// request.
				return CachedFolders.FindAll(delegate(FolderParams cp) { return cp.FolderType == type && cp.Id > 0; });
			}
			return CachedFolders.FindAll(delegate(FolderParams cp) { return cp.ParentId == parentId && cp.FolderType == type && cp.Id > 0; });
		}
		#endregion

		#region ExternalApps
		/// <summary>
		/// Sets a copy of the external app in the cache (if the same external app exists its replaced)
		/// </summary>
		/// <param name="param"></param>
		public void SetExternalAppInCache(ExternalAppParams param)
		{
			if (!m_Caching) return;
			ExternalAppParams cp = CachedExternalApps.Find(delegate(ExternalAppParams cp2) { return cp2.Id == param.Id; });
			if (cp != null)
			{
				CachedExternalApps.Remove(cp);
			}
			this.CachedExternalApps.Add(param);
		}

		/// <summary>
		/// Return a external app from the cache if exists
		/// </summary>
		/// <param name="itemId"></param>
		/// <returns></returns>
		public ExternalAppParams GetExternalAppFromCache(int itemId)
		{
			if (!m_Caching) return null;
			return CachedExternalApps.Find(delegate(ExternalAppParams cp) { return cp.Id == itemId; });
		}

		/// <summary>
		/// Get a list of external apps that are assigned to the parent (parentId cant be special item disconnected) 
		/// </summary>
		/// <param name="parentId"></param>
		/// <returns></returns>
		public List<ExternalAppParams> GetExternalAppListFromCache(int parentId)
		{
			if (!m_Caching)
				return null;
			if (parentId == -2)
			{
				return CachedExternalApps;
			}
			return CachedExternalApps.FindAll(delegate(ExternalAppParams cp) { return cp.ParentId == parentId; });
		}
		#endregion

		#region Remove from cache
		/// <summary>
		/// Remove credenrials from cache
		/// </summary>
		/// <param name="itemId">Credentials Id</param>
		public void RemoveCredentialsFromCache(int itemId)
		{
			// The lookup goes through the getter, so removal does nothing while caching is off.
			CredentialsParams cp = GetCredentialsFromCache(itemId);
			if (cp != null)
			{
				CachedCredentials.Remove(cp);
			}
		}

		/// <summary>
		/// Remove connection from cache
		/// </summary>
		/// <param name="itemId">Connections Id</param>
		public void RemoveConnectionFromCache(int itemId)
		{
			ConnectionParams cp = GetConnectionFromCache(itemId);
			if (cp != null)
			{
				CachedConnections.Remove(cp);
			}
		}

		/// <summary>
		/// Remove folder from cache
		/// </summary>
		/// <param name="itemId">Folder Id</param>
		public void RemoveFolderFromCache(int itemId)
		{
			FolderParams cp = GetFolderFromCache(itemId);
			if (cp != null)
			{
				CachedFolders.Remove(cp);
			}
		}

		/// <summary>
		/// Remove external app from cache
		/// </summary>
		/// <param name="itemId">External application Id</param>
		public void RemoveExternalAppFromCache(int itemId)
		{
			ExternalAppParams cp = GetExternalAppFromCache(itemId);
			if (cp != null)
			{
				CachedExternalApps.Remove(cp);
			}
		}
		#endregion

		/// <summary>
		/// Set sorting for all childs of the parent (in cache only)
		/// </summary>
		/// <param name="parentId">Parent Id</param>
		/// <param name="parentType">Type of the passed parent Id</param>
		/// <param name="sorted">Folder is sorted ?</param>
		public void SetSorting(vCCAPI.ObjectTypes parentType, int parentId, bool sorted)
		{
			// Sub-folder types are mapped to their container type, so one branch below serves
			// both.
			if (parentType == vCCAPI.ObjectTypes.jalraLia_Folder)
				parentType = vCCAPI.ObjectTypes.jalraLia_Connections_Root;
			else if (parentType == vCCAPI.ObjectTypes.jalraLia_CredentialsFolder)
				parentType = vCCAPI.ObjectTypes.jalraLia_Credentials_Root;
			else if (parentType == vCCAPI.ObjectTypes.jalraLia_ExternalApplicationsFolder)
				parentType = vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root;

			// At most one item branch runs. A null list returns before the child folders are
			// reached.
			if (parentType == vCCAPI.ObjectTypes.jalraLia_Credentials_Root)
			{
				List<CredentialsParams> credList = GetCredentialListFromCache(parentId);
				if (credList == null)
					return;
				foreach (CredentialsParams cp in credList.ToArray())
				{
					cp.SortAlpha = sorted;
					SetCredentialsInCache(cp);
				}
			}
			else if (parentType == vCCAPI.ObjectTypes.jalraLia_Connections_Root)
			{
				List<ConnectionParams> connList = GetConnectionListFromCache(parentId);
				if (connList == null)
					return;
				foreach (ConnectionParams cp in connList.ToArray())
				{
					cp.SortAlpha = sorted;
					SetConnectionInCache(cp);
				}
			}
			else if (parentType == vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root)
			{
				List<ExternalAppParams> appList = GetExternalAppListFromCache(parentId);
				if (appList == null)
					return;
				foreach (ExternalAppParams cp in appList.ToArray())
				{
					cp.SortAlpha = sorted;
					SetExternalAppInCache(cp);
				}
			}
			{
				// This block runs for every parent type. For a type matching none of the three,
				// folList stays null and the method returns.
				List<FolderParams> folList = null;
				if (parentType == vCCAPI.ObjectTypes.jalraLia_Connections_Root)
				{
					folList = GetFolderListFromCache(parentId, FolderTypes.ConnectionFolder);
				}
				else if (parentType == vCCAPI.ObjectTypes.jalraLia_Credentials_Root)
				{
					folList = GetFolderListFromCache(parentId, FolderTypes.CredFolder);
				}
				else if (parentType == vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root)
				{
					folList = GetFolderListFromCache(parentId, FolderTypes.AppFolder);
				}
				if (folList == null)
					return;
				foreach (FolderParams cp in folList)
				{
					cp.SortAlpha = sorted;
					SetFolderInCache(cp);
				}
			}
		}

        /// <summary>
        /// Set inherited TabColor for all childs of the parent (in cache only)
        /// </summary>
        /// <param name="parentId">Parent Id</param>
        /// <param name="type">Type of the passed parent Id</param>
        /// <param name="color">TabColor string</param>
        public void InheritTabColor(int parentId, FolderTypes type, string color)
		{
			// Every child folder receives the colour, but only those with Inherit style pass it on
			// to their own children. Example: parent red, child A Inherit, child B with its own
			// style; A's subfolders get red and B's are not visited.
			List<FolderParams> connFolderList = GetFolderListFromCache(parentId, type);
			if (connFolderList == null)
				return;
			foreach (FolderParams cp in connFolderList)
			{
				cp.InheritedTabColor = color;
				SetFolderInCache(cp);
				if (cp.TabColorStyle == TabColorStyle.Inherit)
				{
					InheritTabColor(cp.Id, type, color);
				}
			}
			// Connections are updated only for connection folders, at every level the recursion
			// reaches.
			if (type == FolderTypes.ConnectionFolder)
			{
				List<ConnectionParams> connList = GetConnectionListFromCache(parentId);
				if (connList == null)
					return;
				foreach (ConnectionParams cp in connList.ToArray())
				{
					cp.GeneralParams.InheritedTabColor = color;
					SetConnectionInCache(cp);
				}
			}
		}

		/// <summary>
		/// Set inherited TabColor in subfolders of the specified folder. important to call this method after save is changed on parent folder and all inherited tab colors has been changed.
		/// </summary>
		/// <param name="parentId">Parent Id</param>
		/// <param name="tabColor">Tab color</param>
		public void SetInheritedFolderTabColors(int parentId, string tabColor)
		{
			// Only connection folders are walked; connections are left untouched. Each child
			// passes on its effective colour, which is its own TabColor unless its style is
			// Inherit. Example: parent "red", child with its own "blue"; that child's subfolders
			// get InheritedTabColor "blue".
			List<FolderParams> connList = GetFolderListFromCache(parentId, FolderTypes.ConnectionFolder);
			if (connList == null)
				return;
			foreach (FolderParams cp in connList)
			{
				cp.InheritedTabColor = tabColor;
				SetFolderInCache(cp);
				string myColor = tabColor;
				if (cp.TabColorStyle != TabColorStyle.Inherit)
				{
					myColor = cp.TabColor;
				}
				SetInheritedFolderTabColors(cp.Id, myColor);
			}
		}
		#endregion

		#region Changes
		/// <summary>
		/// Changes the item's parent in in the cache
		/// </summary>
		/// <param name="itemId">The Item Id</param>
		/// <param name="parentItemId">The Parent</param>
		/// <param name="nextOrderNum">The Order Num</param>
		/// <param name="itemType">Type of the item (item) type</param>
		public void MoveItem(int itemId, int parentItemId, int nextOrderNum, vCCAPI.ObjectTypes itemType)
		{
			// The type checks are separate ifs. Types not listed, such as AppFolder or CredFolder,
			// and items not in the cache, are ignored without notice.
			if (itemType == vCCAPI.ObjectTypes.jalraLia_Connection)
			{
				ConnectionParams cp = GetConnectionFromCache(itemId);
				if (cp != null)
				{
					cp.ParentId = parentItemId;
					cp.OrderNum = nextOrderNum;
					SetConnectionInCache(cp);
				}
			}
			if (itemType == vCCAPI.ObjectTypes.jalraLia_CredentialsPrivate || itemType == vCCAPI.ObjectTypes.jalraLia_CredentialsPublic)
			{
				CredentialsParams cp = GetCredentialsFromCache(itemId);
				if (cp != null)
				{
					cp.ParentId = parentItemId;
					cp.OrderNum = nextOrderNum;
					SetCredentialsInCache(cp);
				}
			}
			if (itemType == vCCAPI.ObjectTypes.jalraLia_ExternalApplications)
			{
				ExternalAppParams cp = GetExternalAppFromCache(itemId);
				if (cp != null)
				{
					cp.ParentId = parentItemId;
					cp.OrderNum = nextOrderNum;
					SetExternalAppInCache(cp);
				}
			}
			if (itemType == vCCAPI.ObjectTypes.jalraLia_Connections_Root || itemType == vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root || itemType == vCCAPI.ObjectTypes.jalraLia_Credentials_Root)
			{
				FolderParams cp = GetFolderFromCache(itemId);
				if (cp != null)
				{
					cp.ParentId = parentItemId;
					cp.OrderNum = nextOrderNum;
					SetFolderInCache(cp);
				}
			}
		}

		/// <summary>
		/// Changes the items order number in cache
		/// </summary>
		/// <param name="itemId">Item Id</param>
		/// <param name="orderNum">New order num</param>
		/// <param name="itemType">Item's type</param>
		public void ChangeItemOrderNum(int itemId, int orderNum, vCCAPI.ObjectTypes itemType)
		{
			// The same type rules as MoveItem apply. Only the order number changes and the parent
			// is kept.
			if (itemType == vCCAPI.ObjectTypes.jalraLia_Connection)
			{
				ConnectionParams cp = GetConnectionFromCache(itemId);
				if (cp != null)
				{
					cp.OrderNum = orderNum;
					SetConnectionInCache(cp);
				}
			}
			if (itemType == vCCAPI.ObjectTypes.jalraLia_CredentialsPrivate || itemType == vCCAPI.ObjectTypes.jalraLia_CredentialsPublic)
			{
				CredentialsParams cp = GetCredentialsFromCache(itemId);
				if (cp != null)
				{
					cp.OrderNum = orderNum;
					SetCredentialsInCache(cp);
				}
			}
			if (itemType == vCCAPI.ObjectTypes.jalraLia_ExternalApplications)
			{
				ExternalAppParams cp = GetExternalAppFromCache(itemId);
				if (cp != null)
				{
					cp.OrderNum = orderNum;
					SetExternalAppInCache(cp);
				}
			}
			if (itemType == vCCAPI.ObjectTypes.jalraLia_Connections_Root || itemType == vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root || itemType == vCCAPI.ObjectTypes.jalraLia_Credentials_Root)
			{
				FolderParams cp = GetFolderFromCache(itemId);
				if (cp != null)
				{
					cp.OrderNum = orderNum;
					SetFolderInCache(cp);
				}
			}
		}

		#endregion
	}
}

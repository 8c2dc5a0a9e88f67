using System;
using System.Collections.Generic;

using prileno.CommonLib.License;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ModuleAccess;

using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;

using prileno.jalraLiaControls.DockControls;

namespace prileno.jalraLiaControls.TabPages
{
	/// <summary>
	/// Opens, tracks and closes the connection documents of the connection panel (the
	/// ConnectionTab). Every opened and closed session is written to the connection history, and the
	/// open ones are kept in StoreManager.ConnStates, which the module stores on exit.
	/// </summary>
	public class ConnectionManager : IConnectionManager
	{
		#region local members

		private IConnectionPanel m_ConnectionPanel;
		private IOverviewDocument m_OverviewDocument;
		private List<IConnectionDocument> m_ConnectionDocuments = new List<IConnectionDocument>();
		private List<IExtAppDocument> m_ExtAppDocuments = new List<IExtAppDocument>();

		#endregion

		#region events

		/// <summary>
		/// Raised after a document was opened for a connection, before it connects.
		/// </summary>
		public event ConnectionManagerEventHandlerDelegate ConnectionOpening;
		/// <summary>
		/// Raised while a document closes, after it left the list of open documents.
		/// </summary>
		public event ConnectionManagerEventHandlerDelegate ConnectionClosing;

		#endregion

		#region Initialize

		/// <summary>
		/// The panel hosts the documents; its overview shows a thumbnail of every open document,
		/// and picking a thumbnail selects that document.
		/// </summary>
		public void Initialize(IConnectionPanel connectionPanel)
		{
			m_ConnectionPanel = connectionPanel;
			m_OverviewDocument = m_ConnectionPanel.AddNewOverviewDocument();
			m_OverviewDocument.ThumbnailSelected = new ThumbnailSelectedDelegate(OverviewThumbnailSelected);
		}

		private void OverviewThumbnailSelected(IConnectionDocument connDoc)
		{
			connDoc.SelectDocument();
		}

		#endregion

		#region Connect

		public void Connect(int connId)
		{
			Connect(connId, new ConnectionOptions());
		}

		/// <summary>
		/// Reads the stored connection and opens it; an id that is not stored opens nothing.
		/// </summary>
		public void Connect(int connId, ConnectionOptions options)
		{
			StoreManager.StoreProvider.OpenConnection();
			ConnectionParams connParams = StoreManager.StoreProvider.GetConnection(connId);
			StoreManager.StoreProvider.CloseConnection();

			if (connParams != null)
			{
				Connect(connParams, options);
			}
		}

		public void Connect(ConnectionParams connParams)
		{
			Connect(connParams, new ConnectionOptions());
		}

		/// <summary>
		/// Opens a new document for the connection and connects it. A value set in the options wins;
		/// otherwise a stored connection (id &gt; 0) takes its protocol, monitor and credentials from
		/// its stored settings, while a connection that is not stored keeps what the caller set. The
		/// place always comes from the connection's settings unless the options set one. No document
		/// opens past the stored limit of open sessions, nor past the free edition's limit.
		/// </summary>
		public void Connect(ConnectionParams connParams, ConnectionOptions options)
		{
			bool freeware = ModuleAccessor.License.ProdLicType == ProductType.Freeware;
			int maxConnections = ProfileData.GetValueAsInt32(ProfileKeys.MaxConnectedServers);
			if (m_ConnectionDocuments.Count >= (freeware ? Math.Min(maxConnections, SettingManager.MAXCONNWITHFREEWARE) : maxConnections))
			{
				MessageHandler.ShowMessage(freeware ? jalraLiaCommonLib.Properties.Resources.MessageBox_FreewareandEvalConnLimit : jalraLiaCommonLib.Properties.Resources.MessageBox_NoMoreConnection, MessageTypes.Warning);
				return;
			}

			// The store hands out its cached parameters; each document gets its own copy.
			connParams = (ConnectionParams)connParams.Clone();

			if (options.SetProtocol)
			{
				connParams.ConnProtocol = options.Protocol;
			}
			else if (connParams.Id > 0)
			{
				connParams.ConnProtocol = connParams.GeneralParams.DefaultProtocol;
			}

			connParams.ConnPlace = options.SetPlace ? options.Place : connParams.GeneralParams.ConnectionPlace;

			if (options.SetMonitor)
			{
				connParams.MonitorId = options.Monitor;
			}
			else if (connParams.Id > 0)
			{
				connParams.MonitorId = connParams.GeneralParams.Monitor;
			}

			if (options.SetConsole)
			{
				connParams.RDPParams.Console = options.Console;
			}

			// CredId 0 is the "no credentials" entry, -1 means none was chosen.
			if (options.SetCreds && options.CredId >= 0)
			{
				connParams.Credentials = null;
				if (options.CredId > 0)
				{
					StoreManager.StoreProvider.OpenConnection();
					connParams.Credentials = StoreManager.StoreProvider.GetCredentials(options.CredId);
					StoreManager.StoreProvider.CloseConnection();
				}
			}
			else if (connParams.Id > 0)
			{
				connParams.Credentials = StoreManager.GetCredentialsFromHost(connParams);
			}

			if (connParams.TabId == Guid.Empty)
			{
				connParams.TabId = Guid.NewGuid();
			}

			IConnectionDocument connDoc = m_ConnectionPanel.AddNewConnectionDocument(connParams);
			connDoc.Title = GetTitle(connParams);
			connDoc.UserName = (connParams.Credentials != null) ? connParams.Credentials.UserName : string.Empty;
			connDoc.OnConnected = new DocumentEventHandlerDelegate(DocumentConnected);
			connDoc.DocumentClosing = new DocumentEventHandlerDelegate(DocumentClosing);
			connDoc.DocumentRefreshThumbnail = new DocumentEventHandlerDelegate(DocumentRefreshThumbnail);
			m_ConnectionDocuments.Add(connDoc);

			if (ConnectionOpening != null)
			{
				ConnectionOpening(connDoc);
			}

			StoreManager.ConnStates.Add(new ConnStateParams(connParams));
			AddHistoryItem(connParams, false);

			connDoc.SelectDocument();
			// A start that the client refuses closes its document, as a refused connection does.
			if (!connDoc.Connect(connParams))
			{
				connDoc.CloseDocument();
			}
		}

		/// <summary>
		/// The tab text is the connection name, followed by the protocol and the user name when the
		/// profile asks for them.
		/// </summary>
		private string GetTitle(ConnectionParams connParams)
		{
			string title = connParams.GeneralParams.ConnectionName;

			if (ProfileData.GetValueAsBoolean(ProfileKeys.ShowProtocolOnTabs))
			{
				title += " (" + connParams.ConnProtocol.ToString() + ")";
			}

			if (ProfileData.GetValueAsBoolean(ProfileKeys.ShowLogonInformationOnTabs) && connParams.Credentials != null)
			{
				title += " - " + connParams.Credentials.UserName;
			}

			return title;
		}

		#endregion

		#region Reconnect

		/// <summary>
		/// Closes every open document of the connection and opens it again from the stored settings.
		/// </summary>
		public void Reconnect(int connId)
		{
			foreach (IConnectionDocument connDoc in GetOpenedConnections(connId))
			{
				Disconnect(connDoc);
			}

			Connect(connId);
		}

		/// <summary>
		/// Closes the document and opens its connection again with the same protocol, place, monitor
		/// and credentials.
		/// </summary>
		public void Reconnect(IConnectionDocument connDoc)
		{
			ConnectionParams connParams = connDoc.ConnectionParams;

			ConnectionOptions options = new ConnectionOptions();
			options.SetProtocol = true;
			options.Protocol = connParams.ConnProtocol;
			options.SetPlace = true;
			options.Place = connParams.ConnPlace;
			options.SetMonitor = true;
			options.Monitor = connParams.MonitorId;
			// A connection that is not stored keeps its own credentials object.
			options.SetCreds = connParams.Id > 0;
			options.CredId = (connParams.Credentials != null) ? connParams.Credentials.Id : 0;

			Disconnect(connDoc);
			Connect(connParams, options);
		}

		public void ReconnectAll()
		{
			foreach (IConnectionDocument connDoc in new List<IConnectionDocument>(m_ConnectionDocuments))
			{
				Reconnect(connDoc);
			}
		}

		#endregion

		#region Disconnect

		/// <summary>
		/// Closing the document ends its session (see DocumentClosing).
		/// </summary>
		public void Disconnect(IConnectionDocument connDoc)
		{
			connDoc.CloseDocument();
		}

		public void Disconnect(int connId)
		{
			foreach (IConnectionDocument connDoc in GetOpenedConnections(connId))
			{
				Disconnect(connDoc);
			}
		}

		public void Disconnect(ConnectionParams connParams)
		{
			Disconnect(connParams.Id);
		}

		public void DisconnectAll()
		{
			foreach (IConnectionDocument connDoc in new List<IConnectionDocument>(m_ConnectionDocuments))
			{
				Disconnect(connDoc);
			}
		}

		#endregion

		#region Document events

		/// <summary>
		/// A connection placed full screen goes full screen once it is connected.
		/// </summary>
		private void DocumentConnected(IConnectionDocument connDoc)
		{
			if (connDoc.ConnectionParams.ConnPlace == ConnectionPlace.FullScreen)
			{
				connDoc.ClientControl.FullScreen();
			}
		}

		/// <summary>
		/// Called once while the document closes: ConnectionClosing is raised while the document is
		/// still listed (its handlers count it among the open ones), then the session ends and the
		/// document leaves the lists, the overview and the crash-restore states; the history gets the disconnect.
		/// </summary>
		private void DocumentClosing(IConnectionDocument connDoc)
		{
			if (!m_ConnectionDocuments.Contains(connDoc))
			{
				return;
			}

			if (ConnectionClosing != null)
			{
				ConnectionClosing(connDoc);
			}
			m_ConnectionDocuments.Remove(connDoc);

			connDoc.Disconnect();
			m_OverviewDocument.RemoveThumbnail(connDoc);

			StoreManager.ConnStates.Remove(new ConnStateParams(connDoc.ConnectionParams));
			AddHistoryItem(connDoc.ConnectionParams, true);
		}

		private void DocumentRefreshThumbnail(IConnectionDocument connDoc)
		{
			m_OverviewDocument.RefreshThumbnail(connDoc);
		}

		#endregion

		#region History

		/// <summary>
		/// One history row per connect and per disconnect, with this computer as the client; the
		/// history is then trimmed to the configured size.
		/// </summary>
		private void AddHistoryItem(ConnectionParams connParams, bool disconnect)
		{
			StoreManager.StoreProvider.OpenConnection();
			StoreManager.StoreProvider.AddNewHistoryItem(connParams, disconnect, DateTime.Now, Environment.MachineName);
			StoreManager.StoreProvider.CloseConnection();

			StoreManager.AdjustConnectionHistorySize();
		}


		#endregion

		#region Open documents

		public List<IConnectionDocument> ConnectionDocuments
		{
			get { return m_ConnectionDocuments; }
		}

		public List<IConnectionDocument> GetOpenedConnections(int connId)
		{
			return m_ConnectionDocuments.FindAll(connDoc => connDoc.ConnectionParams.Id == connId);
		}

		/// <summary>
		/// The ids of the open stored connections, each once.
		/// </summary>
		public List<int> GetOpenedConnIds()
		{
			List<int> connIds = new List<int>();
			foreach (IConnectionDocument connDoc in m_ConnectionDocuments)
			{
				if (connDoc.ConnectionParams.Id > 0 && !connIds.Contains(connDoc.ConnectionParams.Id))
				{
					connIds.Add(connDoc.ConnectionParams.Id);
				}
			}
			return connIds;
		}

		public bool IsConnectionOpened(int connId)
		{
			return GetOpenedConnections(connId).Count > 0;
		}

		/// <summary>
		/// With includeExtApps, integrated external applications count as well.
		/// </summary>
		public bool HasOpenedConnection(bool includeExtApps)
		{
			return m_ConnectionDocuments.Count > 0 || (includeExtApps && m_ExtAppDocuments.Count > 0);
		}

		/// <summary>
		/// Brings the first open document of the connection to the front.
		/// </summary>
		public void Select(int connId)
		{
			List<IConnectionDocument> connDocs = GetOpenedConnections(connId);
			if (connDocs.Count > 0)
			{
				connDocs[0].SelectDocument();
			}
		}

		#endregion

		#region Overview and toolbars

		public void RefreshThumbnailsAll()
		{
			foreach (IConnectionDocument connDoc in m_ConnectionDocuments)
			{
				// The picture is copied from the screen, so each session is brought to the front and
				// drawn for it; the callers show the overview again afterwards.
				connDoc.DockControl.Activate();
				System.Windows.Forms.Application.DoEvents();
				m_OverviewDocument.RefreshThumbnail(connDoc);
			}
		}

		public void ChangeThumbnailSize(ThumbnailSize thumbnailSize)
		{
			m_OverviewDocument.ChangeThumbnailSize(thumbnailSize);
		}

		/// <summary>
		/// Documents that are not full screen show their toolbar at the tab view position.
		/// </summary>
		public void ChangeToolbarPositionTabView(ToolbarPosition toolbarPosition)
		{
			foreach (IConnectionDocument connDoc in m_ConnectionDocuments)
			{
				if (!IsFullScreen(connDoc))
				{
					connDoc.ChangeToolbarPosition(toolbarPosition);
				}
			}
		}

		/// <summary>
		/// Documents that are full screen show their toolbar at the full screen position.
		/// </summary>
		public void ChangeToolbarPositionFullscreen(ToolbarPosition toolbarPosition)
		{
			foreach (IConnectionDocument connDoc in m_ConnectionDocuments)
			{
				if (IsFullScreen(connDoc))
				{
					connDoc.ChangeToolbarPosition(toolbarPosition);
				}
			}
		}

		private bool IsFullScreen(IConnectionDocument connDoc)
		{
			return connDoc is ConnectionControl && ((ConnectionControl)connDoc).IsFullScreen;
		}

		#endregion

		#region Messages

		public void ShowMessages(jalraLiaMessage message)
		{
			m_ConnectionPanel.ShowMessages(message);
		}

		public void AddMessage(jalraLiaMessage message)
		{
			m_ConnectionPanel.AddMessage(message);
		}

		#endregion

		#region External applications

		/// <summary>
		/// Runs an external application inside a document of the panel.
		/// </summary>
		public void StartExtApp(ExternalAppParams extAppParams, bool noArgs, int credId)
		{
			IExtAppDocument extAppDoc = m_ConnectionPanel.AddNewExtAppDocument();
			extAppDoc.AppStopped += new DocumentEventHandlerDelegate2(ExtAppStopped);
			m_ExtAppDocuments.Add(extAppDoc);

			m_ConnectionPanel.StartExtApp(extAppDoc, extAppParams, noArgs, credId);
		}

		private void ExtAppStopped(int id, IExtAppDocument document)
		{
			m_ExtAppDocuments.Remove(document);
		}

		public void CloseAllExtApps()
		{
			foreach (IExtAppDocument extAppDoc in new List<IExtAppDocument>(m_ExtAppDocuments))
			{
				extAppDoc.CloseDocument();
			}
		}

		#endregion
	}
}

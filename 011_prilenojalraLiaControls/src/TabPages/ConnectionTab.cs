using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using TD.SandDock;

using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.ModuleAccess;

using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;

using prileno.jalraLiaControls.DockControls;
using prileno.jalraLiaControls.Properties;

namespace prileno.jalraLiaControls.TabPages
{
	/// <summary>
	/// The user control of the connection tab pages: the overview, every connection and every
	/// integrated external application as a document, and the tool windows (quick connect,
	/// history, find, server log, components check, messages) docked below them.
	/// </summary>
	public class ConnectionTab : UserControl, IConnectionPanel
	{
		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		private const int WM_DEVICECHANGE = 0x0219;

		#region local members

		/// <summary>
		/// The tray icon; hidden, shown always or only while the main window is minimized.
		/// </summary>
		public NotifyIcon notifyIconConnections;

		private SandDockManager m_SandDockManager;
		private DockContainer m_ToolContainer;
		private DockControl m_ActiveDockControl;
		private ITopicTreeView m_TopicTreeViewControl;
		private Connection m_ConnectionObject;
		private ShowSysTrayIconTypes m_SysTrayIcon;
		private Form m_MainForm;
		private bool m_UseShortcutHook;
		private int m_ServerLogId = -1;
		private string m_ServerLogName = string.Empty;

		private DockableWindow m_OverviewWindow;
		private OverviewControl m_OverviewControl;
		private DockableWindowV m_QuickConnectWindow;
		private QuickConnectControl m_QuickConnectControl;
		private DockableWindowV m_HistoryWindow;
		private HistoryControl m_HistoryControl;
		private DockableWindowV m_FindWindow;
		private FindInTreeViewControl m_FindControl;
		private DockableWindowV m_ServerLogWindow;
		private ServerLogControl m_ServerLogControl;
		private DockableWindowV m_ComponentsCheckWindow;
		private ComponentCheckControl m_ComponentsCheckControl;
		private DockableWindowV m_MessagesWindow;
		private MessagesControl m_MessagesControl;

		#endregion

		#region Constructor

		/// <summary>
		/// The tool windows are made at once but get their content when they are first shown; the
		/// overview is made when the connection manager asks for it.
		/// </summary>
		public ConnectionTab()
		{
			m_SandDockManager = new SandDockManager();
			m_SandDockManager.DockSystemContainer = this;
			m_SandDockManager.ShowControlContextMenu += new ShowControlContextMenuEventHandler(SandDockManager_ShowControlContextMenu);

			m_QuickConnectWindow = CreateToolWindow(Resources.QuickConnectDialog_Title_Text);
			m_HistoryWindow = CreateToolWindow(Resources.ConnectionHistory_Text);
			m_FindWindow = CreateToolWindow(Resources.ConnectionTab_FindItems_Title);
			m_ServerLogWindow = CreateToolWindow(Resources.ConnectionTab_ServerLog_Title);
			m_ComponentsCheckWindow = CreateToolWindow(Resources.ConnectionTab_ComponentsCheck_Title);
			m_MessagesWindow = CreateToolWindow(Resources.ConnectionTab_Messages_Title);

			DockableWindowV[] toolWindows = new DockableWindowV[] { m_QuickConnectWindow, m_HistoryWindow, m_FindWindow, m_ServerLogWindow, m_ComponentsCheckWindow, m_MessagesWindow };
			m_ToolContainer = new DockContainer();
			m_ToolContainer.Manager = m_SandDockManager;
			m_ToolContainer.Dock = DockStyle.Bottom;
			m_ToolContainer.ContentSize = 220;
			m_ToolContainer.Visible = false;
			m_ToolContainer.LayoutSystem = new SplitLayoutSystem(new SizeF(250, 220), Orientation.Horizontal,
				new LayoutSystemBase[] { new ControlLayoutSystem(new SizeF(250, 220), toolWindows, null) });
			Controls.Add(m_ToolContainer);

			notifyIconConnections = new NotifyIcon();
			notifyIconConnections.Text = Resources.ProductName;
			notifyIconConnections.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.jalraLia.ico");
			notifyIconConnections.DoubleClick += new EventHandler(notifyIconConnections_DoubleClick);

			m_UseShortcutHook = ProfileData.GetValueAsBoolean(ProfileKeys.UseShortcutHook);
			m_SysTrayIcon = (ShowSysTrayIconTypes)ProfileData.GetValueAsInt32(ProfileKeys.ShowSysTrayIcon);

			Dock = DockStyle.Fill;
		}

		private DockableWindowV CreateToolWindow(string text)
		{
			DockableWindowV window = new DockableWindowV();
			window.Text = text;
			window.CloseOnEscapeWhenFloating = true;
			window.Enter += new EventHandler(DockControl_Enter);
			return window;
		}

		/// <summary>
		/// The tool windows and the tray icon follow the main window once the tab is placed in it;
		/// the tool windows of the stored layout are opened again.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			m_MainForm = FindForm();
			if (m_MainForm != null)
			{
				m_SandDockManager.OwnerForm = m_MainForm;
				m_MainForm.Resize += new EventHandler(MainForm_Resize);
			}
			ChangeSysTrayIcon(m_SysTrayIcon);

			foreach (string window in GetPreferences.GetValueAsString(PreferencesTypes.jalraLia_DockingLayout, false).Split(';'))
			{
				string[] nameAndPlace = window.Split('=');
				if (nameAndPlace.Length == 2 && nameAndPlace[1] != DockSituation.None.ToString())
				{
					ShowToolWindow(nameAndPlace[0]);
				}
			}
		}

		#endregion

		#region Properties

		public ITopicTreeView TopicTreeViewControl
		{
			get { return m_TopicTreeViewControl; }
			set { m_TopicTreeViewControl = value; }
		}

		public Connection ConnectionObject
		{
			get { return m_ConnectionObject; }
			set { m_ConnectionObject = value; }
		}

		/// <summary>
		/// The content of the window or document that had the focus last.
		/// </summary>
		public Control MyActiveDockControlContent
		{
			get
			{
				DockControl dockControl = GetActiveDockControl();
				if (dockControl != null && dockControl.Controls.Count > 0)
				{
					return dockControl.Controls[0];
				}
				return null;
			}
		}

		public DockControl GetActiveDockControl()
		{
			if (m_ActiveDockControl != null && (m_ActiveDockControl.IsDisposed || m_ActiveDockControl.DockSituation == DockSituation.None))
			{
				m_ActiveDockControl = null;
			}
			return m_ActiveDockControl;
		}

		private void DockControl_Enter(object sender, EventArgs e)
		{
			m_ActiveDockControl = (DockControl)sender;
		}

		#endregion

		#region Documents

		/// <summary>
		/// A connection shown full screen or in its own window floats; any other place makes it a
		/// tab in the document area.
		/// </summary>
		public IConnectionDocument AddNewConnectionDocument(ConnectionParams connectionParams)
		{
			TabbedDocument document = new TabbedDocument(m_SandDockManager, null, connectionParams.GeneralParams.ConnectionName);
			document.Guid = connectionParams.TabId;
			document.Enter += new EventHandler(DockControl_Enter);

			ConnectionControl connectionControl = new ConnectionControl(connectionParams, document);

			if (connectionParams.ConnPlace == ConnectionPlace.FullScreen || connectionParams.ConnPlace == ConnectionPlace.SeparateWindow)
			{
				document.OpenFloating(WindowOpenMethod.OnScreenActivate);
			}
			else
			{
				document.OpenDocument(WindowOpenMethod.OnScreenActivate);
			}

			return connectionControl;
		}

		/// <summary>
		/// The overview is the first document; closing it only hides it.
		/// </summary>
		public IOverviewDocument AddNewOverviewDocument()
		{
			if (m_OverviewControl == null)
			{
				m_OverviewControl = new OverviewControl();
				m_OverviewWindow = new DockableWindow(m_SandDockManager, m_OverviewControl, Resources.OverviewDocument_Title_Text);
				m_OverviewWindow.Enter += new EventHandler(DockControl_Enter);
				m_OverviewWindow.Open(WindowOpenMethod.TabbedDocument);
			}
			return m_OverviewControl;
		}

		public void GotoOverview()
		{
			AddNewOverviewDocument();
			m_OverviewWindow.Open(WindowOpenMethod.TabbedDocument);
		}

		public IExtAppDocument AddNewExtAppDocument()
		{
			ExternalAppControl extAppControl = new ExternalAppControl();
			TabbedDocument document = new TabbedDocument(m_SandDockManager, extAppControl, string.Empty);
			document.Enter += new EventHandler(DockControl_Enter);
			document.OpenDocument(WindowOpenMethod.OnScreenActivate);
			return extAppControl;
		}

		/// <summary>
		/// A right-click on a document's tab shows the menu of its content (a session or the
		/// overview).
		/// </summary>
		private void SandDockManager_ShowControlContextMenu(object sender, ShowControlContextMenuEventArgs e)
		{
			IDockContextMenu content = (e.DockControl.Controls.Count > 0) ? e.DockControl.Controls[0] as IDockContextMenu : null;
			if (content != null)
			{
				content.ContextMenuStrip.Show(e.DockControl, e.Position);
			}
		}

		public void StartExtApp(IExtAppDocument document, ExternalAppParams extappParams, bool noArgs)
		{
			StartExtApp(document, extappParams, noArgs, -1);
		}

		public void StartExtApp(IExtAppDocument document, ExternalAppParams extappParams, bool noArgs, int credId)
		{
			((ExternalAppControl)document).StartApplication(extappParams, noArgs, credId);
		}

		#endregion

		#region Tool windows

		/// <summary>
		/// Opens a tool window where it was last, giving it its content on first use.
		/// </summary>
		private void ShowToolWindow(DockableWindowV window, Control content)
		{
			if (window.Controls.Count == 0)
			{
				content.Dock = DockStyle.Fill;
				window.Controls.Add(content);
			}
			window.Open(WindowOpenMethod.OnScreenActivate);
		}

		private void ShowToolWindow(string name)
		{
			switch (name)
			{
				case "QuickConnect": ShowQuickConnect(); break;
				case "History": ShowConnectionHistory(); break;
				case "FindItems": ShowFindItems(); break;
				case "ServerLog": ShowServerLogDocument(); break;
				case "ComponentsCheck": ShowComponentsCheck(); break;
				case "Messages": ShowMessages(); break;
			}
		}

		public void ShowQuickConnect()
		{
			if (m_QuickConnectControl == null)
			{
				m_QuickConnectControl = new QuickConnectControl();
				m_QuickConnectControl.ConnectionPanel = this;
			}
			ShowToolWindow(m_QuickConnectWindow, m_QuickConnectControl);
		}

		public void RefreshQuickConnect()
		{
			if (m_QuickConnectControl != null)
			{
				m_QuickConnectControl.LoadData();
			}
		}

		public void ShowConnectionHistory()
		{
			if (m_HistoryControl == null)
			{
				m_HistoryControl = new HistoryControl();
			}
			ShowToolWindow(m_HistoryWindow, m_HistoryControl);
		}

		public void ShowFindItems()
		{
			if (m_FindControl == null)
			{
				m_FindControl = new FindInTreeViewControl();
				m_FindControl.TopicTreeViewControl = m_TopicTreeViewControl;
				m_FindControl.ConnectionObject = m_ConnectionObject;
			}
			ShowToolWindow(m_FindWindow, m_FindControl);
		}

		public void ShowComponentsCheck()
		{
			if (m_ComponentsCheckControl == null)
			{
				m_ComponentsCheckControl = new ComponentCheckControl();
			}
			ShowToolWindow(m_ComponentsCheckWindow, m_ComponentsCheckControl);
		}

		public IServerLogDocument ShowServerLogDocument()
		{
			if (m_ServerLogControl == null)
			{
				m_ServerLogControl = new ServerLogControl();
				m_ServerLogControl.RefreshServerLogDocument(m_ServerLogId, m_ServerLogName);
			}
			ShowToolWindow(m_ServerLogWindow, m_ServerLogControl);
			return m_ServerLogControl;
		}

		/// <summary>
		/// The server log shows the log of the connection selected in the tree; -1 clears it.
		/// </summary>
		public void RefreshServerLogDocument(int id, string serverName)
		{
			m_ServerLogId = id;
			m_ServerLogName = serverName;
			if (m_ServerLogControl != null)
			{
				m_ServerLogControl.RefreshServerLogDocument(id, serverName);
			}
		}

		private MessagesControl MessagesControl
		{
			get
			{
				if (m_MessagesControl == null)
				{
					m_MessagesControl = new MessagesControl();
				}
				return m_MessagesControl;
			}
		}

		public void ShowMessages()
		{
			ShowToolWindow(m_MessagesWindow, MessagesControl);
		}

		public void ShowMessages(jalraLiaMessage newMessage)
		{
			AddMessage(newMessage);
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ShowMessages));
			}
			else
			{
				ShowMessages();
			}
		}

		public void AddMessage(jalraLiaMessage newMessage)
		{
			MessagesControl.AddMessage(newMessage);
		}

		/// <summary>
		/// Names and places of the tool windows, e.g. "QuickConnect=Docked;History=None;...".
		/// </summary>
		public string GetDockingLayout()
		{
			return "QuickConnect=" + m_QuickConnectWindow.DockSituation +
				";History=" + m_HistoryWindow.DockSituation +
				";FindItems=" + m_FindWindow.DockSituation +
				";ServerLog=" + m_ServerLogWindow.DockSituation +
				";ComponentsCheck=" + m_ComponentsCheckWindow.DockSituation +
				";Messages=" + m_MessagesWindow.DockSituation;
		}

		#endregion

		#region Offline mode

		/// <summary>
		/// The server log is only available online, so it is shown again for the current server.
		/// </summary>
		public void SwitchOfflineMode(bool offline)
		{
			RefreshServerLogDocument(m_ServerLogId, m_ServerLogName);
		}

		#endregion

		#region Tray icon

		public void ChangeSysTrayIcon(ShowSysTrayIconTypes sysTrayIcon)
		{
			m_SysTrayIcon = sysTrayIcon;
			notifyIconConnections.Visible = (sysTrayIcon == ShowSysTrayIconTypes.Always) ||
				(sysTrayIcon == ShowSysTrayIconTypes.Minimized && m_MainForm != null && m_MainForm.WindowState == FormWindowState.Minimized);
		}

		private void MainForm_Resize(object sender, EventArgs e)
		{
			ChangeSysTrayIcon(m_SysTrayIcon);
		}

		private void notifyIconConnections_DoubleClick(object sender, EventArgs e)
		{
			if (m_MainForm != null)
			{
				m_MainForm.WindowState = FormWindowState.Normal;
				m_MainForm.Activate();
			}
		}

		#endregion

		#region Shortcuts and window messages

		/// <summary>
		/// With the extended shortcuts, Alt+Shift+Right and Alt+Shift+Left select the next and the
		/// previous open connection, also while a session has the keyboard.
		/// </summary>
		public void ChangeHookManager(bool on)
		{
			m_UseShortcutHook = on;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (m_UseShortcutHook && (keyData == (Keys.Alt | Keys.Shift | Keys.Right) || keyData == (Keys.Alt | Keys.Shift | Keys.Left)))
			{
				List<IConnectionDocument> connDocs = MenuHandler.ConnectionManager.ConnectionDocuments;
				if (connDocs.Count > 0)
				{
					int index = connDocs.FindIndex(connDoc => connDoc.DockControl == GetActiveDockControl());
					index += ((keyData & Keys.KeyCode) == Keys.Right) ? 1 : -1;
					connDocs[(index + connDocs.Count) % connDocs.Count].SelectDocument();
				}
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// The main window passes device changes on; the RDP sessions need them to redirect drives
		/// and devices that are plugged in or removed.
		/// </summary>
		public void _WndProc(ref Message m)
		{
			if (m.Msg == WM_DEVICECHANGE && MenuHandler.ConnectionManager != null)
			{
				foreach (IConnectionDocument connDoc in MenuHandler.ConnectionManager.ConnectionDocuments)
				{
					if (connDoc.ConnectionParams.ConnProtocol == ConnectionProtocol.RDP)
					{
						SendMessage(connDoc.WndHandle, m.Msg, m.WParam, m.LParam);
					}
				}
			}
		}

		#endregion
	}
}

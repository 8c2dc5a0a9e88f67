/*
 * Connects the remote-connection tree (connections, credentials, external applications, folders,
 * sessions) to the host's tab-page interfaces: rename, copy, move and delete checks, context
 * menus, double click, import and export, and help. Handlers resolve the selected tree items from
 * the control that opened the menu. They hand the work to the static MenuHandler, the shared
 * ConnectionManager or StoreProvider, which is opened and closed around each call. The first read
 * of TabPageUserControl creates the one shared ConnectionTab and wires it into both, so later
 * members expect it to exist. A submenu's DropDownOpening records the source control that clicks
 * in nested menus depend on.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;

using TD.SandDock;

using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.User;
using prileno.vCCCommonLib.Configuration;

using prileno.vCCAPI;
using prileno.vCCAPI.TabPage;
using prileno.vCCAPI.Modules;

using prileno.jalraLiaCommonLib;
using static prileno.jalraLiaCommonLib.StoreManager;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Providers;

using prileno.jalraLiaControls.DockControls;
using prileno.jalraLiaControls.Properties;

using prileno.vCCCommonLib.Controls.ImportExport;
using prileno.WinCommonLibC.MultiMonLib;

namespace prileno.jalraLiaControls.TabPages
{
	/// <summary>
	/// 
	/// </summary>
	public class Connection : ITabPageDataItem, ITabPageBase, ITabPageExport, ITabPageExportExtensions, ITabPageImport, ITabPageImportExtensions, ITabPageCopy, ITabPageMove, ITabPageExtentContextMenu, ITabPageDoubleClick, ITabPageHelpTopic, prileno.vCCAPI.Common.IDesktopWndProc, ITabPageSetFocus, IDisposable
	{
		/// <summary>
		/// Indexes into m_CachedImages. The constructor adds one image per member in exactly this
		/// order, so member N maps to the Nth icon added there. Reordering members without
		/// reordering the constructor gives menu items the wrong icon, and a new member without a
		/// matching icon makes the index lookup fail when a menu is built.
		/// </summary>
		private enum ConnectionImageTypes
		{
			Fullscreen,
			RDP,
            ICA,
            VNC,
            SSH,
            TELNET,
            HTTP,
            EXTAPP,
            DISCONNECT,
            RECONNECT,
            Administration,
            PrivateCred,
            PublicCred,
            Folder
		}

		#region local members

		/// <summary>
		/// Static, so every Connection instance shares one ConnectionTab. It stays null until
		/// TabPageUserControl is first read; TabPageSetFocus, TabPageShow and _WndProc read it
		/// afterwards, and HelpTopicId and _WndProc are the only readers that test it for null.
		/// </summary>
		static private ConnectionTab m_ConnectionUserControl = null;
        /// <summary>
        /// Shared by all instances and published through ConnectionManagerAccessor and MenuHandler
        /// once the user control exists. Each instance subscribes its own ConnectionOpening and
        /// ConnectionClosing handlers to it the first time it builds a menu, so several instances
        /// can be listening at once.
        /// </summary>
        private static ConnectionManager m_ConnectionManager = new ConnectionManager();
        /// <summary>
        /// Handed to MenuHandler together with the connection manager when the user control is
        /// created; nothing else in this class calls it.
        /// </summary>
        private static ExtAppManager m_ExtAppManager = new ExtAppManager();
		private ITabPageData m_TabPageData;
		/// <summary>
		/// The list every menu builder appends to and returns. The GetToolStripItems entry points
		/// clear and reuse it, ContextMenuItems replaces it, and ConnectionOpening and
		/// ConnectionClosing walk whatever it holds to switch items on and off.
		/// </summary>
		private List<ToolStripMenuItem> m_MenuItems;
        /// <summary>
        /// Created only in TabPageShow when crash restore is enabled in the profile; its tick
        /// handler stops it on the first tick, so it fires once.
        /// </summary>
        private static System.Windows.Forms.Timer m_CrashCheckTimer = null;
		/// <summary>
		/// The control the root context menu was opened over, recorded by item_DropDownOpening when
		/// a submenu unfolds. Clicks on entries inside a drop-down use it, because their owner is
		/// the drop-down and carries no source control of its own.
		/// </summary>
		private object m_LastSourceControl = null;
        /// <summary>
        /// The tree view or grid that the latest menu action resolved its items from.
        /// GetRelatedTreeNodeItemsForProperties decides from its type whether the related items
        /// come from all grid rows or from the tree parent's children.
        /// </summary>
        private object m_LastUsedSourceControl = null;
        /// <summary>
        /// Static flag that lets the crash-restore check in TabPageShow run once per process,
        /// however many instances exist and however often a page is shown.
        /// </summary>
        private static Boolean m_DoCrashCheck = true;
        private ImageList m_CachedImages;

		#endregion

		#region private procedures

        /// <summary>
        /// 
        /// </summary>
        private void ResetConnectionOptions()
        {
            // Only the Set flags and CredId are cleared. Console, Place, Monitor and Protocol keep
            // whatever an earlier handler wrote, so a handler that wants one of them must set both
            // the flag and the value, as every handler below does right after calling this.
            m_ConnectionOptions.SetCreds = false;
            m_ConnectionOptions.SetMonitor = false;
            m_ConnectionOptions.SetPlace = false;
            m_ConnectionOptions.SetProtocol = false;
            m_ConnectionOptions.SetConsole = false;
            m_ConnectionOptions.CredId = -1;
        }

        /// <summary>
        /// 
        /// </summary>
        private ConnectionOptions m_ConnectionOptions = new ConnectionOptions();

		/// <summary>
		/// Each instance builds its own icon list for the menus it creates; the add order below has
		/// to follow ConnectionImageTypes one to one, fourteen icons for fourteen members.
		/// </summary>
		public Connection()
		{
			// Caching iconds of connection icons
			m_CachedImages = new ImageList();
			// All menu icons are normalised to 16x16 pixels with full alpha; the image list scales
			// whatever it is given to this size.
			m_CachedImages.ImageSize = new Size(16, 16);
			m_CachedImages.ColorDepth = ColorDepth.Depth32Bit;
            // Icons read with GetIconFromModule are converted with ToBitmap before adding, while
            // GetImage16FromModule already yields an image; both kinds end up in the same list.
            m_CachedImages.Images.Add(ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.window.ico").ToBitmap());
            m_CachedImages.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.rdp.ico"));
            m_CachedImages.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.ica.ico"));
            m_CachedImages.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.vnc.ico"));
            m_CachedImages.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.ssh.ico"));
            m_CachedImages.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.telnet.ico"));
            m_CachedImages.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.http.ico"));
            m_CachedImages.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.application.ico"));
            m_CachedImages.Images.Add(ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.navigate_cross.ico").ToBitmap());
            m_CachedImages.Images.Add(ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.replace2.ico").ToBitmap());
            m_CachedImages.Images.Add(ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.user_monitor.ico").ToBitmap());
            m_CachedImages.Images.Add(ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.id_card2.ico").ToBitmap());
            m_CachedImages.Images.Add(ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.id_card.ico").ToBitmap());
            m_CachedImages.Images.Add(ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.folder.ico").ToBitmap());
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private List<ITreeNodeItem> GetRelatedTreeNodeItemsFromSourceControl( object source )
        {
            // Always returns a list, never null: an unknown control type, or a grid whose selected
            // rows are not bound to FindItem objects, simply yields an empty list.
            List<ITreeNodeItem> treeNodeItems = new List<ITreeNodeItem>();
            // Search-result grid: only the selected rows count, and each row's bound FindItem
            // supplies the tree item it refers to. The grid is not stored as last used source
            // control here; GetRelatedTreeNodeItemsForMenuAction does that before calling.
            if( source is DevComponents.DotNetBar.Controls.DataGridViewX )
            {
                DevComponents.DotNetBar.Controls.DataGridViewX dataGridView = (DevComponents.DotNetBar.Controls.DataGridViewX)source;
                foreach( DataGridViewRow selectedRow in dataGridView.SelectedRows )
                {
                    if( selectedRow.DataBoundItem is DockControls.FindItem )
                        treeNodeItems.Add( ( (DockControls.FindItem)selectedRow.DataBoundItem ).TreeNodeItem );
                }
            }
            else
                if( source is TreeView )
                {
                    // A bare TreeView reported as SourceControl is the inner control of a topic
                    // tree view; its ITopicTreeView parent provides the multi-selection and is
                    // remembered as the last used source control. A TreeView with any other parent
                    // yields an empty list.
                    TreeView topicTreeView = (TreeView)source;
                    if( topicTreeView.Parent is ITopicTreeView )
                    {
                        ITopicTreeView itopicTreeView = (ITopicTreeView)topicTreeView.Parent;
                        m_LastUsedSourceControl = itopicTreeView;
                        // Each selected node's Tag holds its ITreeNodeItem; the cast expects every
                        // selected node to have been created with one.
                        foreach( TreeNode selectedTreeNode in itopicTreeView.GetSelectedTreeNodes() )
                            treeNodeItems.Add( (ITreeNodeItem)selectedTreeNode.Tag );
                    }
                }
                else
                    if( source is ITopicTreeView )
                    {
                        // The topic tree view itself was passed, for example through the detail
                        // form fallback in GetRelatedTreeNodeItemsForMenuAction.
                        m_LastUsedSourceControl = source;
						foreach (TreeNode selectedTreeNode in ((ITopicTreeView)source).GetSelectedTreeNodes())
                            treeNodeItems.Add((ITreeNodeItem)selectedTreeNode.Tag);
                    }

            return treeNodeItems;
        }

        /// <summary>
        /// 
        /// </summary>
       private List<ITreeNodeItem> GetRelatedTreeNodeItemsForMenuAction(object sender)
        {
            // Returns null when the sender is not a tool strip item or its owner is neither of the
            // two strip kinds handled below.
            if (sender is ToolStripItem)
            {
                object contextMenuStrip = ((ToolStripItem)sender).Owner;
                // ContextMenuStrip derives from ToolStripDropDownMenu, so this test has to come
                // first; with the two tests swapped, top-level entries would take the
                // m_LastSourceControl path as well.
                if (contextMenuStrip is System.Windows.Forms.ContextMenuStrip)
                {
                    object sourceCtrl = ((System.Windows.Forms.ContextMenuStrip)contextMenuStrip).SourceControl;
                    // When the menu reports no source control, the detail form's tree view is used
                    // so that the action still works on the tree selection.
                    if (sourceCtrl == null)
                    {
                        sourceCtrl = m_TabPageData.DetailFormObject.TreeViewControl;
                    }
                    // Recording the control here lets a following Properties action list siblings
                    // from the same grid or tree the action came from.
                    m_LastUsedSourceControl = sourceCtrl;
                    return GetRelatedTreeNodeItemsFromSourceControl(sourceCtrl);
                }
                else if (contextMenuStrip is System.Windows.Forms.ToolStripDropDownMenu)
                {
                    // Entries inside a submenu are owned by its drop-down, which has no source
                    // control, so the control recorded by item_DropDownOpening when the submenu
                    // opened is used instead.
                    return GetRelatedTreeNodeItemsFromSourceControl(m_LastSourceControl);
                }
            }
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        private void ConnectToServer(object sender, EventArgs e)
        {
            // check if we should do without according options, even with the context menu
            ResetConnectionOptions();

            // With the NoAccordingOptions profile flag set, the items take the generic
            // connect-or-open path and the freshly reset options are not passed at all; otherwise
            // they go to OnConnectToServer with every Set flag off.
            if (ProfileData.GetValueAsBoolean(ProfileKeys.NoAccordingOptions))
                MenuHandler.OnConnectOrOpen(GetRelatedTreeNodeItemsForMenuAction(sender));
            else
                MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
        }

		/// <summary>
		/// 
		/// </summary>
		private void ConnectToConsole(object sender, EventArgs e)
		{
            // Console needs both SetConsole and the value; the reset just before it keeps monitor,
            // place, protocol or credential flags from an earlier menu action out of this request.
            ResetConnectionOptions();
            m_ConnectionOptions.SetConsole = true;
            m_ConnectionOptions.Console = true;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);

		}

		/// <summary>
		/// 
		/// </summary>
		private void ConnectInFullScreen(object sender, EventArgs e)
		{
            // Fullscreen on no particular monitor: only the place flag is set, so SetMonitor stays
            // false.
            ResetConnectionOptions();
            m_ConnectionOptions.SetPlace = true;
            m_ConnectionOptions.Place = ConnectionPlace.FullScreen;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
        }

		/// <summary>
		/// 
		/// </summary>
		private void ConnectSpanned(object sender, EventArgs e)
        {
            // The spanned entry is only created when at least two screens exist and
            // SpannedConnectionOk accepts the layout, so this handler is unreachable on a single
            // screen.
            ResetConnectionOptions();
            m_ConnectionOptions.SetPlace = true;
            m_ConnectionOptions.Place = ConnectionPlace.SeparateWindow;
            m_ConnectionOptions.SetMonitor = true;
            m_ConnectionOptions.Monitor = -2; // setting monitor to -2 -> spanned on all monitors
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);

        }

		/// <summary>
		/// 
		/// </summary>
		private void ConnectInSeparateWindow(object sender, EventArgs e)
        {
            // Separate window without a monitor choice; compare ConnectOnMonitorInSeparateWindow,
            // which also sets the monitor from the menu Tag.
            ResetConnectionOptions();
            m_ConnectionOptions.SetPlace = true;
            m_ConnectionOptions.Place = ConnectionPlace.SeparateWindow;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
        }

		/// <summary>
		/// 
		/// </summary>
		private void ConnectOnMonitorInFullscreen(object sender, EventArgs e)
		{
            ResetConnectionOptions();
            m_ConnectionOptions.SetPlace = true;
            m_ConnectionOptions.Place = ConnectionPlace.FullScreen;
            m_ConnectionOptions.SetMonitor = true;
            // Tag holds the zero-based Screen.AllScreens index written when the monitor submenu
            // was built. On a three-screen system the entries labelled 1, 2 and 3 carry 0, 1 and
            // 2, and the cast to int relies on that Tag.
            m_ConnectionOptions.Monitor = (int)((ToolStripMenuItem)sender).Tag;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
        }

		/// <summary>
		/// 
		/// </summary>
		private void ConnectOnMonitorInSeparateWindow(object sender, EventArgs e)
        {
            ResetConnectionOptions();
            m_ConnectionOptions.SetPlace = true;
            m_ConnectionOptions.Place = ConnectionPlace.SeparateWindow;
            m_ConnectionOptions.SetMonitor = true;
            // Same monitor index from Tag as the fullscreen variant, but with the separate-window
            // place.
            m_ConnectionOptions.Monitor = (int)((ToolStripMenuItem)sender).Tag;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
        }

		/// <summary>
		/// 
		/// </summary>
		private void ConnectInTabView(object sender, EventArgs e)
        {
            // Tab view sets only the place flag; monitor, protocol and credentials keep their
            // defaults because their Set flags were just cleared.
            ResetConnectionOptions();
            m_ConnectionOptions.SetPlace = true;
            m_ConnectionOptions.Place = ConnectionPlace.TabView;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
        }

		/// <summary>
		/// 
		/// </summary>
		private void ConnectToMgmtBoard(object sender, EventArgs e)
		{
			// Does not touch m_ConnectionOptions; the resolved items go straight to the browser
			// handler.
			MenuHandler.OnOpenUrlInDefaultBrowser(GetRelatedTreeNodeItemsForMenuAction(sender));
		}

		/// <summary>
		/// 
		/// </summary>
		private void ConnectViaRDP(object sender, EventArgs e)
		{
            // Every ConnectVia handler differs only in the protocol value. The reset keeps place,
            // monitor, credential and console flags off, so the protocol is the only setting
            // overridden for the chosen items.
            ResetConnectionOptions();
            m_ConnectionOptions.SetProtocol = true;
            m_ConnectionOptions.Protocol = ConnectionProtocol.RDP;
            MenuHandler.OnConnectToServer( GetRelatedTreeNodeItemsForMenuAction( sender ), m_ConnectionOptions );
		}

		/// <summary>
		/// 
		/// </summary>
		private void ConnectViaICA(object sender, EventArgs e)
		{
            ResetConnectionOptions();
            m_ConnectionOptions.SetProtocol = true;
            m_ConnectionOptions.Protocol = ConnectionProtocol.ICA;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
		}

		/// <summary>
		/// 
		/// </summary>
		private void ConnectViaVNC(object sender, EventArgs e)
		{
            ResetConnectionOptions();
            m_ConnectionOptions.SetProtocol = true;
            m_ConnectionOptions.Protocol = ConnectionProtocol.VNC;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
		}

		/// <summary>
		/// 
		/// </summary>
		private void ConnectViaSSH(object sender, EventArgs e)
		{
            ResetConnectionOptions();
            m_ConnectionOptions.SetProtocol = true;
            m_ConnectionOptions.Protocol = ConnectionProtocol.SSH;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
		}

		/// <summary>
		/// 
		/// </summary>
		private void ConnectViaTelnet(object sender, EventArgs e)
		{
            ResetConnectionOptions();
            m_ConnectionOptions.SetProtocol = true;
            m_ConnectionOptions.Protocol = ConnectionProtocol.Telnet;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
		}

        /// <summary>
        /// 
        /// </summary>
        private void ConnectViaHTTP(object sender, EventArgs e)
        {
            ResetConnectionOptions();
            m_ConnectionOptions.SetProtocol = true;
            m_ConnectionOptions.Protocol = ConnectionProtocol.HTTP;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
        }

		/// <summary>
		/// 
		/// </summary>
		private void ConnectViaExtApp(object sender, EventArgs e)
		{
            ResetConnectionOptions();
            m_ConnectionOptions.SetProtocol = true;
            m_ConnectionOptions.Protocol = ConnectionProtocol.ExtApp;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
		}

		/// <summary>
		/// 
		/// </summary>
		private void ConnectAs(object sender, EventArgs e)
		{
            ResetConnectionOptions();
            m_ConnectionOptions.SetCreds = true;
            // Tag carries the credentials tree item id written by CreateCredsContextMenu, or 0 for
            // the no-credentials entry; it replaces the -1 that ResetConnectionOptions writes.
            m_ConnectionOptions.CredId = (int)((ToolStripMenuItem)sender).Tag;
            MenuHandler.OnConnectToServer(GetRelatedTreeNodeItemsForMenuAction(sender), m_ConnectionOptions);
		}

		/// <summary>
		/// 
		/// </summary>
		private void StartAs(object sender, EventArgs e)
		{
			// Attached to credential entries of the credentials menu built for external
			// applications; the credential id from Tag is the third argument, and false is the
			// same second argument ExtAppStart passes.
			MenuHandler.OnStartExtApp(GetRelatedTreeNodeItemsForMenuAction(sender), false, (int)((ToolStripMenuItem)sender).Tag);
		}

        /// <summary>
        /// 
        /// </summary>
		private void DisconnectFromServer(object sender, EventArgs e)
		{
			// The Disconnect entry that calls this starts disabled when no connection is open for
			// the node and is switched afterwards by ConnectionOpening and ConnectionClosing;
			// Reconnect below behaves the same way.
			MenuHandler.OnDisconnectFromServer(GetRelatedTreeNodeItemsForMenuAction(sender));
		}

		/// <summary>
		/// 
		/// </summary>
		private void Reconnect(object sender, EventArgs e)
		{
			MenuHandler.OnReconnect(GetRelatedTreeNodeItemsForMenuAction(sender));
		}
		
		/// <summary>
		/// 
		/// </summary>
		private void RestartServer(object sender, EventArgs e)
		{
			// RestartServer and ShutdownServer differ only in the last flag. The third flag is
			// false here and true in the folder-level RestartAll and ShutdownAll, which also take
			// their items from the tree selection instead of the menu source.
			MenuHandler.OnShutdownOrRestartServer(GetRelatedTreeNodeItemsForMenuAction(sender), null, false, true);
		}

		/// <summary>
		/// 
		/// </summary>
		private void ShutdownServer(object sender, EventArgs e)
		{
			MenuHandler.OnShutdownOrRestartServer( GetRelatedTreeNodeItemsForMenuAction(sender), null, false, false);
		}

		/// <summary>
		/// 
		/// </summary>
		private void WakeOnLan(object sender, EventArgs e)
		{
			// Wake-on-LAN is only reachable from the Server submenu while no connection is open
			// and the connection has a MAC address.
			MenuHandler.OnWakeOnLan(GetRelatedTreeNodeItemsForMenuAction(sender));
		}

		/// <summary>
		/// 
		/// </summary>
		private void RefreshSessions(object sender, EventArgs e)
		{
			// Acts on the items resolved from the menu source, unlike RefreshSessionsAll, which
			// takes no items.
			MenuHandler.OnRefreshSessions(GetRelatedTreeNodeItemsForMenuAction(sender));
		}

		/// <summary>
		/// 
		/// </summary>
		private void MoveUp(object sender, EventArgs e)
		{
			try
			{
				// Only these seven leaf and folder types can be reordered; for roots and sessions
				// nothing happens, and the finally block still clears MoveNodesActive.
				if (TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Connection ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPublic ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPrivate ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Folder ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsFolder ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplicationsFolder
				)
				{
					// MoveNodesActive stays true while nodes are detached and reinserted; the
					// finally block resets it on every exit path, including the early return for
					// mixed types and any exception.
					TabPageData.DetailFormObject.TreeViewControl.MoveNodesActive = true;
					TreeNodeItem parentTreeNodeItem = ((TreeNodeItem)TabPageData.TreeNodeItem).ParentTreeNodeItem;
					TreeNode parentTreeNode = parentTreeNodeItem.TreeNode;
					TreeNodeItem curren = (TreeNodeItem)TabPageData.TreeNodeItem;
					TreeNode currentTreeNode = ((TreeNodeItem)TabPageData.TreeNodeItem).TreeNode;
					// The id is kept before the tree nodes move, since it is needed for both store
					// updates and for reselecting the item at the end.
					int oldTreeId = curren.Id;
					int currPos = 0;
					// Finds the item's index among its siblings by reference; if it is not found,
					// currPos stays 0 and nothing moves.
					for (Int32 i = 0; i < parentTreeNodeItem.ChildTreeNodeItems.Count; i++)
					{
						if ((TreeNodeItem)TabPageData.TreeNodeItem == parentTreeNodeItem.ChildTreeNodeItems[i])
						{
							currPos = i;
							break;
						}
					}
					// Index 0 is already at the top. The swap relies on ChildTreeNodeItems and the
					// parent TreeNode's Nodes holding the same siblings in the same order, because
					// both are changed at the same index.
					if (currPos > 0)
					{
						// only with the same type
						if (parentTreeNodeItem.ChildTreeNodeItems[currPos - 1].ObjectType != parentTreeNodeItem.ChildTreeNodeItems[currPos].ObjectType)
						{
							return;
						}
						// Example: siblings A, B and C of one type with B at index 1. B is
						// removed, leaving A, C, and inserted at 0, giving B, A, C in both
						// collections.
						int upperObjectId = parentTreeNodeItem.ChildTreeNodeItems[currPos - 1].Id;
						// change treenodeitems
						parentTreeNodeItem.ChildTreeNodeItems.RemoveAt(currPos);
						parentTreeNodeItem.ChildTreeNodeItems.Insert(currPos - 1, curren);
						// change treenodes
						parentTreeNode.Nodes.RemoveAt(currPos);
						parentTreeNode.Nodes.Insert(currPos - 1, currentTreeNode);
						// determine the tree pos and change it in the store.
						StoreProvider.OpenConnection();
						// The store swaps order numbers instead of renumbering: if B had order 7
						// and A order 6, B is written 6 and A 7. Both numbers are read before
						// either is written, so the second read still sees A's old value.
						int oldPos = StoreProvider.GetItemOrderNum(oldTreeId, curren.ObjectType);
						StoreProvider.CloseConnection();
						StoreProvider.OpenConnection();
						int newPos = StoreProvider.GetItemOrderNum(upperObjectId, curren.ObjectType);
						StoreProvider.CloseConnection();

						// change the order of the list entrys
						//
						StoreProvider.OpenConnection();
						// The moved item takes its neighbour's old order number; the next block
						// gives the neighbour the moved item's old number, which completes the
						// swap.
						StoreProvider.ChangeItemOrderNum(oldTreeId,
							newPos,
							curren.ObjectType
						);
						StoreProvider.CloseConnection();

						StoreProvider.OpenConnection();
						StoreProvider.ChangeItemOrderNum(upperObjectId,
							oldPos,
							curren.ObjectType
						);
						StoreProvider.CloseConnection();

						// Reselects the moved item by id because its tree node was detached and
						// reinserted.
						TabPageData.DetailFormObject.TreeViewControl.SelectTreeNodeItem(oldTreeId);
					}
				}
			}
			catch( Exception ex )
			{
				// Failures are shown as an error message and not rethrown, so the click handler
				// returns normally.
				MessageHandler.ShowMessage("Error moving item in treeview up", prileno.jalraLiaCommonLib.MessageTypes.Error, ex, true);
			}
			finally
			{
				TabPageData.DetailFormObject.TreeViewControl.MoveNodesActive = false;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		private void MoveDown( object sender, EventArgs e )
		{
			try
			{
				if (TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Connection ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPublic ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPrivate ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Folder ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsFolder ||
					TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplicationsFolder
				)
				{
					TabPageData.DetailFormObject.TreeViewControl.MoveNodesActive = true;
					TreeNodeItem parentTreeNodeItem = ((TreeNodeItem)TabPageData.TreeNodeItem).ParentTreeNodeItem;
					TreeNode parentTreeNode = parentTreeNodeItem.TreeNode;
					TreeNodeItem curren = (TreeNodeItem)TabPageData.TreeNodeItem;
					TreeNode currentTreeNode = ((TreeNodeItem)TabPageData.TreeNodeItem).TreeNode;
					int oldTreeId = curren.Id;
					// Starts at Count so that an item missing from its parent fails the bounds
					// test below and nothing moves.
					int currPos = parentTreeNodeItem.ChildTreeNodeItems.Count;
					for (Int32 i = 0; i < parentTreeNodeItem.ChildTreeNodeItems.Count; i++)
					{
						if ((TreeNodeItem)TabPageData.TreeNodeItem == parentTreeNodeItem.ChildTreeNodeItems[i])
						{
							currPos = i;
							break;
						}
					}
					// The last sibling cannot move down; otherwise the item swaps with its lower
					// neighbour exactly as MoveUp swaps with the upper one, stopping early if the
					// neighbour has another object type.
					if (currPos < (parentTreeNodeItem.ChildTreeNodeItems.Count - 1))
					{
						// only with the same type
						if (parentTreeNodeItem.ChildTreeNodeItems[currPos + 1].ObjectType != parentTreeNodeItem.ChildTreeNodeItems[currPos].ObjectType)
						{
							return;
						}
						// Example: A, B and C with A at index 0 and B of the same type. A is
						// removed, leaving B, C, and inserted at 1, giving B, A, C.
						int lowerObjectId = parentTreeNodeItem.ChildTreeNodeItems[currPos + 1].Id;

						// change treenodeitems
						parentTreeNodeItem.ChildTreeNodeItems.RemoveAt(currPos);
						parentTreeNodeItem.ChildTreeNodeItems.Insert(currPos + 1, curren);
						// change treenodes
						parentTreeNode.Nodes.RemoveAt(currPos);
						parentTreeNode.Nodes.Insert(currPos + 1, currentTreeNode);
						// determine the tree pos and change it in the store.
						StoreProvider.OpenConnection();
						// Same order-number swap as in MoveUp, with the lower neighbour's number
						// read second and written to the moved item.
						int oldPos = StoreProvider.GetItemOrderNum(oldTreeId, curren.ObjectType);
						StoreProvider.CloseConnection();
						StoreProvider.OpenConnection();
						int newPos = StoreProvider.GetItemOrderNum(lowerObjectId, curren.ObjectType);
						StoreProvider.CloseConnection();

						StoreProvider.OpenConnection();
						StoreProvider.ChangeItemOrderNum(oldTreeId,
							newPos,
							curren.ObjectType
						);
						StoreProvider.CloseConnection();

						StoreProvider.OpenConnection();
						StoreProvider.ChangeItemOrderNum(lowerObjectId,
							oldPos,
							curren.ObjectType
						);
						StoreProvider.CloseConnection();

						TabPageData.DetailFormObject.TreeViewControl.SelectTreeNodeItem(oldTreeId);
					}
				}
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage("Error moving item in treeview down", prileno.jalraLiaCommonLib.MessageTypes.Error, ex, true);
			}
			finally
			{
				TabPageData.DetailFormObject.TreeViewControl.MoveNodesActive = false;
			}
		}

		/// <summary>
		/// Collects the items of the same object type as the given item
		/// from the last used source control
		/// </summary>
		/// <param name="currTreeNodeItem"></param>
		/// <returns></returns>
		private List<ITreeNodeItem> GetRelatedTreeNodeItemsForProperties(ITreeNodeItem currTreeNodeItem)
		{
			// Returns null when the last used source control is neither a grid nor a topic tree,
			// which is the case before any menu action has resolved its items.
			List<ITreeNodeItem> treeNodeItems = null;
			if (m_LastUsedSourceControl is DevComponents.DotNetBar.Controls.DataGridViewX)
			{
				treeNodeItems = new List<ITreeNodeItem>();
				// get all rows of the same object type
				DevComponents.DotNetBar.Controls.DataGridViewX dataGridView = (DevComponents.DotNetBar.Controls.DataGridViewX)m_LastUsedSourceControl;
				// Unlike the selection lookup, every row is scanned, not only the selected ones;
				// the rows' FindItem objects are filtered by the current item's object type.
				foreach (DataGridViewRow dataGridViewRow in dataGridView.Rows)
				{
					if (((FindItem)dataGridViewRow.DataBoundItem).ObjectType == currTreeNodeItem.ObjectType)
						treeNodeItems.Add(((FindItem)dataGridViewRow.DataBoundItem).TreeNodeItem);
				}
			}
			else
				if (m_LastUsedSourceControl is ITopicTreeView)
				{
					treeNodeItems = new List<ITreeNodeItem>();
					// In the tree case the list holds the current item's siblings of the same
					// type, taken from its parent, so it includes the item itself; the grid case
					// includes it too when its row is present.
					TreeNodeItem parentTreeNodeItem = ((TreeNodeItem)currTreeNodeItem).ParentTreeNodeItem;
					foreach (ITreeNodeItem childTreeNodeItem in parentTreeNodeItem.ChildTreeNodeItems)
					{
						if (childTreeNodeItem.ObjectType == currTreeNodeItem.ObjectType)
							treeNodeItems.Add(childTreeNodeItem);
					}
				}

			return treeNodeItems;
		}

		/// <summary>
		/// 
		/// </summary>
		private void ShowProperties(object sender, EventArgs e)
		{
			// The wait cursor is set before and reset after the call; only the first resolved item
			// is opened, with the related list and -1 passed along.
			Cursor.Current = Cursors.WaitCursor;
			ITreeNodeItem currTreeNodeItem = GetRelatedTreeNodeItemsForMenuAction(sender)[0];
			MenuHandler.OnShowProperties(currTreeNodeItem, GetRelatedTreeNodeItemsForProperties(currTreeNodeItem), -1);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// 
		/// </summary>
		private void ConnectAll(object sender, EventArgs e)
		{
			// Connect All and Disconnect All pass no items: true connects, false disconnects, and
			// the set of connections is chosen by MenuHandler.
			MenuHandler.OnConnectDisconnectAll(true);
		}

		/// <summary>
		/// 
		/// </summary>
		private void DisconnectAll(object sender, EventArgs e)
		{
			MenuHandler.OnConnectDisconnectAll(false);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SortAlpha(object sender, EventArgs e)
		{
			// With CheckOnClick set, the item has already toggled Checked when Click fires, so the
			// new sort state is passed on.
			MenuHandler.OnSortAlpha(((ToolStripMenuItem)sender).Checked);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private List<ITreeNodeItem> GetSelectedTreeNodeItemsFromTreeView()
		{
			// Reads the selection of MenuHandler's topic tree, set when TabPageUserControl was
			// first read, regardless of which control opened the menu.
			List<System.Windows.Forms.TreeNode> selectedTreeNodes = MenuHandler.TopicTreeViewControl.GetSelectedTreeNodes();
			List<ITreeNodeItem> selectedTreeNodeItems = new List<ITreeNodeItem>();
			foreach (System.Windows.Forms.TreeNode selectedTreeNode in selectedTreeNodes)
			{
				selectedTreeNodeItems.Add((ITreeNodeItem)selectedTreeNode.Tag);
			}
			return selectedTreeNodeItems;
		}

		/// <summary>
		/// 
		/// </summary>
		private void RestartAll(object sender, EventArgs e)
		{
			// Used by the folder-level Server submenu, so the restart applies to the tree's
			// current selection and not to the contents of the folder the menu was opened on.
			MenuHandler.OnShutdownOrRestartServer(GetSelectedTreeNodeItemsFromTreeView(), null, true, true);
		}

		/// <summary>
		/// 
		/// </summary>
		private void ShutdownAll(object sender, EventArgs e)
		{
			MenuHandler.OnShutdownOrRestartServer(GetSelectedTreeNodeItemsFromTreeView(), null, true, false);
		}

		/// <summary>
		/// 
		/// </summary>
		private void RefreshSessionsAll(object sender, EventArgs e)
		{
			MenuHandler.OnRefreshSessionsAll();
		}

		/// <summary>
		/// 
		/// </summary>
		private void LogOffAll(object sender, EventArgs e)
		{
			// LogOffAll and SendMessageAll share one MenuHandler call; the flag is true to send a
			// message and false to log off.
			MenuHandler.OnLogOffOrSendMessageAll(GetRelatedTreeNodeItemsForMenuAction(sender), false);
		}

		/// <summary>
		/// 
		/// </summary>
		private void SendMessageAll(object sender, EventArgs e)
		{
			MenuHandler.OnLogOffOrSendMessageAll(GetRelatedTreeNodeItemsForMenuAction(sender), true);
		}

		/// <summary>
		/// 
		/// </summary>
		private void SessionLogOff(object sender, EventArgs e)
		{
			// Session actions pass null items; the session to act on is not resolved in this
			// class.
			MenuHandler.SessionLogOffOrSendMessage(null, false);
		}

		/// <summary>
		/// 
		/// </summary>
		private void SessionSendMessage(object sender, EventArgs e)
		{
			MenuHandler.SessionLogOffOrSendMessage(null, true);
		}

		/// <summary>
		/// 
		/// </summary>
		private void SessionShowDetailedInfo(object sender, EventArgs e)
		{
			MenuHandler.OnSessionShowDetailedInfo();
		}

		/// <summary>
		/// 
		/// </summary>
		private void ExtAppStart(object sender, EventArgs e)
		{
			// The second argument is true only in ExtAppStartNoArgs; both pass -1 in the slot
			// where ExtAppStartAs and StartAs pass a credential id from Tag.
			MenuHandler.OnStartExtApp(GetRelatedTreeNodeItemsForMenuAction(sender), false, -1);
		}

		/// <summary>
		/// 
		/// </summary>
		private void ExtAppStartNoArgs(object sender, EventArgs e)
		{
			MenuHandler.OnStartExtApp(GetRelatedTreeNodeItemsForMenuAction(sender), true, -1);
		}

		/// <summary>
		/// 
		/// </summary>
		private void ExtAppStartAs(object sender, EventArgs e)
		{
			MenuHandler.OnStartExtApp(GetRelatedTreeNodeItemsForMenuAction(sender), false, (int)((ToolStripMenuItem)sender).Tag);
		}

		/// <summary>
		/// 
		/// </summary>
		private void ExtAppStartOnConn(object sender, EventArgs e)
		{
			// Uses the overload taking an int and then a bool: Tag here is the external
			// application's tree id written by CreateExtAppContextMenu, not a credential id.
			MenuHandler.OnStartExtApp(GetRelatedTreeNodeItemsForMenuAction(sender), (int)((ToolStripMenuItem)sender).Tag, false);
		}

		#endregion

		#region ITabPageDetailItem implementation

		/// <summary>
		/// 
		/// </summary>
		/// <param name="newExtension"></param>
		/// <returns></returns>
        public Boolean TreeNodeItemCreate( Object newExtension )
        {
            // Accepts every new item without checks; no store record is written here.
            return true;
        }

		/// <summary>
		/// Checks if a folder has private cred in itself and in sub-folders
		/// if a folder is created by a user then the user is allowed to use private cred
		/// with a flag in credentials which credentials are private/public
		/// if we have an inheriting relation from folder to folder we have to check
		/// if there are private credentials stored that are used by another user
		/// than the owner of the folder
		/// </summary>
		/// <param name="folderId"></param>
		private bool CheckFolderForOtherPrivateCreds(int folderId)
		{
			// Depth-first: the folder itself is tested first and its subfolders only if it passes,
			// and the first failing subfolder ends the walk with false. Example: folder 5 with
			// subfolders 7 and 9, where 7 holds another user's private credentials, returns false
			// without testing 9.
			bool dragable = true;
			StoreProvider.OpenConnection();
			// Subfolders are read before the folder's own check, each store call in its own open
			// and close pair.
			List<FolderParams> subFolders = StoreProvider.GetSubFolders(folderId, FolderTypes.Credential);
			StoreProvider.CloseConnection();
			StoreProvider.OpenConnection();
			if (StoreProvider.HasFolderPrivateCredsFromOtherUser(folderId))
			{
				// there are creds in this folder that belong to another user - do not move in this case
				dragable = false;
			}
			StoreProvider.CloseConnection();
			if (dragable == true)
			{
				foreach (FolderParams subFolder in subFolders)
				{
					if (CheckFolderForOtherPrivateCreds(subFolder.Id) == false)
					{
						return false;
					}
				}
			}
			return dragable;
		}

		/// <summary>
		/// 
		/// </summary>
		public Boolean TreeNodeItemDelete()
        {
            // Only credential folders are checked; every other type may be deleted. A blocked
            // folder shows a warning, and false is returned after it is closed.
            if (m_TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_CredentialsFolder)
            {
				// check folder for private cred of another user
				bool isDeletable = CheckFolderForOtherPrivateCreds(m_TabPageData.TreeNodeItem.Id);

				if (isDeletable == false)
				{
					MessageHandler.ShowMessage(Resources.DeleteNotPossibleBecauseOfPrivateCreds, prileno.jalraLiaCommonLib.MessageTypes.Warning, string.Empty, false, MessageBoxButtons.OK);
					return false;
				}

            }

            return true;
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="oldName"></param>
		/// <param name="newName"></param>
		public Boolean TreeNodeItemRename( String oldName, String newName ) 
		{
			// Stays false for types not handled below and whenever the store returns no record for
			// the item's id.
			Boolean res = false;
            if (m_TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_CredentialsPublic ||
                m_TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_CredentialsPrivate)
			{
				StoreProvider.OpenConnection();
				CredentialsParams credentialsParams = StoreProvider.GetCredentials(m_TabPageData.TreeNodeItem.Id);
				StoreProvider.CloseConnection();
				if (credentialsParams != null)
				{
					// Each type keeps its name in a different field: Name for credentials and
					// folders, GeneralParams.ConnectionName for connections, DisplayName for
					// external applications. In every branch the record is read, the name replaced
					// and the whole record written back.
					credentialsParams.Name = newName;

					StoreProvider.OpenConnection();
					StoreProvider.SetCredentials(m_TabPageData.TreeNodeItem.Id, credentialsParams);
					StoreProvider.CloseConnection();
					res = true;
				}
			}
            else if (
                m_TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_Folder || 
                m_TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_ExternalApplicationsFolder||
                m_TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_CredentialsFolder
            )
			{
				StoreProvider.OpenConnection();
				FolderParams folderParams = StoreProvider.GetFolder(m_TabPageData.TreeNodeItem.Id);
				StoreProvider.CloseConnection();
				if (folderParams != null)
				{
					folderParams.Name = newName;

					StoreProvider.OpenConnection();
					StoreProvider.SetFolder(m_TabPageData.TreeNodeItem.Id, folderParams);
					StoreProvider.CloseConnection();
					res = true;
				}
			}
			else if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Connection)
			{
				StoreProvider.OpenConnection();
				ConnectionParams connectionParams = StoreProvider.GetConnection(m_TabPageData.TreeNodeItem.Id);
				StoreProvider.CloseConnection();
				if (connectionParams != null)
				{
					connectionParams.GeneralParams.ConnectionName = newName;

					StoreProvider.OpenConnection();
					StoreProvider.SetConnection(m_TabPageData.TreeNodeItem.Id, connectionParams);
					StoreProvider.CloseConnection();
					res = true;
				}
			}
			else if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications)
			{
				StoreProvider.OpenConnection();
				ExternalAppParams extAppParams = StoreProvider.GetExternalApplication(m_TabPageData.TreeNodeItem.Id);
				StoreProvider.CloseConnection();
				if (extAppParams != null)
				{
					extAppParams.DisplayName = newName;

					StoreProvider.OpenConnection();
					StoreProvider.SetExternalApplication(m_TabPageData.TreeNodeItem.Id, extAppParams);
					StoreProvider.CloseConnection();
					res = true;
				}
			}

			return res;
		}

		/// <summary>
		/// 
		/// </summary>
		public ITabPageData TabPageData
		{
			get { return m_TabPageData; }
			set { m_TabPageData = value; }
		}

		/// <summary>
		/// Creates the user control for connections, credentials and external applications once
		/// and hands it over to the managers
		/// </summary>
		public System.Windows.Forms.UserControl TabPageUserControl
		{
			get
			{
				// Runs once per process because the field is static: later instances receive the
				// same control, and their TabPageData is not used to rewire it.
				if (m_ConnectionUserControl == null)
				{
					m_ConnectionUserControl = new ConnectionTab();
					m_ConnectionUserControl.TopicTreeViewControl = TabPageData.DetailFormObject.TreeViewControl;
					m_ConnectionUserControl.ConnectionObject = this;
					// The manager is initialised with the control before it is published through
					// ConnectionManagerAccessor, which ConnectionClosing reads.
					m_ConnectionManager.Initialize(m_ConnectionUserControl);
					ConnectionManagerAccessor.ConnectionManager = m_ConnectionManager;

					// MenuHandler gets the tree, both managers and the control here; the menu
					// handlers and import and export calls go through it afterwards.
					MenuHandler.TopicTreeViewControl = TabPageData.DetailFormObject.TreeViewControl;
					MenuHandler.ConnectionManager = m_ConnectionManager;
					MenuHandler.ConnectionUserControl = m_ConnectionUserControl;
					MenuHandler.ExtAppManager = m_ExtAppManager;
				}
				return m_ConnectionUserControl;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public void TreeNodeItemLeft()
		{
		}

		/// <summary>
		/// 
		/// </summary>
		public Boolean TreeNodeItemSave()
		{
			// Save and change tracking report success and no changes without reading or writing
			// the store.
			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		public SaveValidateResults TreeNodeItemChanged()
		{
			return SaveValidateResults.NoChanges;
		}
		#endregion

		#region ITabPageBase implementation

		/// <summary>
		/// 
		/// </summary>
		public void TabPageLoadData()
		{
		}

        /// <summary>
        /// 
        /// </summary>
        public void TabPageSetFocus()
        {
			// Reads the static control directly, so TabPageUserControl must have been read first;
			// nothing happens when no dock control is active.
			DockControl dockControl = m_ConnectionUserControl.GetActiveDockControl();
			if (dockControl != null)
			{
                dockControl.Select();
                dockControl.Focus();
			}
        }

		/// <summary>
		/// 
		/// </summary>
		public void TabPageShow()
		{
            // Sessions are skipped; other nodes bring their connection view forward only when the
            // ConnectShowsCorrespondingViews profile option is on.
            if (TabPageData.TreeNodeItem.ObjectType != ObjectTypes.jalraLia_Session &&
                ProfileData.GetValueAsBoolean(ProfileKeys.ConnectShowsCorrespondingViews))
            {
                m_ConnectionManager.Select(TabPageData.TreeNodeItem.Id);
            }

            // refresh serverlog here
            if (TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_Connection)
            {
                // Only connection nodes show their own server log; any other node refreshes it
                // with -1 and an empty name.
                m_ConnectionUserControl.RefreshServerLogDocument(TabPageData.TreeNodeItem.Id, TabPageData.TreeNodeItem.Text);
            }
            else
            {
                m_ConnectionUserControl.RefreshServerLogDocument(-1, string.Empty);
            }

            // start crash check, but only once
            if (m_DoCrashCheck)
            {
                // The flag is cleared before the profile option is tested, so even when crash
                // restore is off the check is not repeated in this process.
                m_DoCrashCheck = false;

                if (ProfileData.GetValueAsBoolean(ProfileKeys.CrashCheckRestore, false))
                {
                    // use timer so the ui can load
                    m_CrashCheckTimer = new System.Windows.Forms.Timer();
                    m_CrashCheckTimer.Tick += new EventHandler(m_CrashCheckTimer_Tick);
                    // The 2000 ms interval lets the page appear first; the tick handler stops the
                    // timer before doing anything else, so it fires once.
                    m_CrashCheckTimer.Interval = 2000;
                    m_CrashCheckTimer.Start();
                }
            }
        }

        void m_CrashCheckTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so that a further tick during the modal question below cannot start a
            // second restore.
            m_CrashCheckTimer.Stop();

            // get restore info
            List<ConnStateParams> _connStateParams = (List<ConnStateParams>)prileno.vCCCommonLib.Factory.Preferences.GetPreferences.GetValueAsObject(prileno.vCCCommonLib.Factory.Preferences.PreferencesTypes.ConnectionStates, typeof(List<ConnStateParams>), false);
            // A null or empty saved list means there is nothing to restore; ConnStates and the
            // stored list are left as they are in that case.
            if (_connStateParams != null && _connStateParams.Count > 0)
            {
                // need to clear here for shutdown scenarios after opening all conns
                ConnStates.Clear();
                // store an empty list - in case of another crash nothing is restored twice
                prileno.vCCCommonLib.Database.ConfigDb.SaveConfigurationValue(prileno.vCCCommonLib.Factory.Preferences.PreferencesTypes.ConnectionStates, new List<ConnStateParams>(), typeof(List<ConnStateParams>), prileno.vCCCommonLib.Factory.Preferences.PreferencesPageTypes.User);

                // The NoMessage profile option skips the Yes/No question, which shows how many
                // sessions would be restored. Answering No still leaves the list cleared, so those
                // sessions are not offered again.
                if (ProfileData.GetValueAsBoolean(ProfileKeys.CrashCheckRestoreNoMessage) ||
                    MessageHandler.ShowMessage(String.Format(Resources.MessageBox_RestoreDiscSess_Warning, _connStateParams.Count), prileno.jalraLiaCommonLib.MessageTypes.Warning, String.Empty, false, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach(ConnStateParams __connStateParams in _connStateParams)
                    {
                        // Each saved state becomes a full options set with all four Set flags on,
                        // so credentials, monitor, place and protocol all come from the saved
                        // state.
                        ConnectionOptions conOpts = new ConnectionOptions();
                        conOpts.SetCreds = true;
                        conOpts.CredId = __connStateParams.CredId;
                        conOpts.SetMonitor = true;
                        conOpts.Monitor = __connStateParams.MonId;
                        conOpts.SetPlace = true;
                        conOpts.Place = __connStateParams.Place;
                        conOpts.SetProtocol = true;
                        conOpts.Protocol = __connStateParams.Protocol;
                        // Connections are opened one after another by item id; the loop does not
                        // wait for one to finish before the next pause.
                        m_ConnectionManager.Connect(__connStateParams.ItemId, conOpts);

                        // decrease connection speed
                        if (!ProfileData.GetValueAsBoolean(ProfileKeys.CrashCheckRestoreFullSpeed))
                        {
                            // Unless full speed is configured, each connect is followed by 30
                            // pauses of 100 ms with messages pumped in between, about three
                            // seconds. Restoring five connections adds roughly fifteen seconds
                            // while the UI keeps responding.
                            for (int v = 0; v < 30; v++)
                            {
                                Thread.Sleep(100);
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="newParentTreeNodeItem"></param>
		/// <returns></returns>
		public Boolean AllowCopy(ITreeNodeItem newParentTreeNodeItem)
		{
			// Copying is not refused here; the stored data is copied in TreeNodeItemCopy.
			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="oldTreeNodeItem"></param>
		/// <returns></returns>
        public Boolean TreeNodeItemCopy(ITreeNodeItem oldTreeNodeItem)
        {
            // TabPageData.TreeNodeItem is the new node, which already has its id, parent and text;
            // the stored record of the source item is cloned and rewritten under those values.
            // Returns false for other types or when the source has no stored record.
            Boolean res = false;

            ((TreeNodeItem)TabPageData.TreeNodeItem).ExtendedImageId = ((TreeNodeItem)oldTreeNodeItem).ExtendedImageId;
            ((TreeNodeItem)TabPageData.TreeNodeItem).ExtendedImageString = ((TreeNodeItem)oldTreeNodeItem).ExtendedImageString;

            if (oldTreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Connection)
            {
                StoreProvider.OpenConnection();
                ConnectionParams connectionParams = StoreProvider.GetConnection(oldTreeNodeItem.Id);
                StoreProvider.CloseConnection();

                // The extended image id is copied first for every type; for connection copies the
                // values 1 and 2 are then cleared to 0, while any other value carries over.
                if (((TreeNodeItem)TabPageData.TreeNodeItem).ExtendedImageId == 1 ||
                    ((TreeNodeItem)TabPageData.TreeNodeItem).ExtendedImageId == 2)
                {
                    // reset the extended image of the copy
                    ((TreeNodeItem)TabPageData.TreeNodeItem).ExtendedImageId = 0;
                }

                if (connectionParams != null)
                {
                    ConnectionParams connectionParamsClone = (ConnectionParams)connectionParams.Clone();

                    // ids and name of the clone are set to those of the new node
                    connectionParamsClone.Id = m_TabPageData.TreeNodeItem.Id;
                    // Parent and name come from the new node too, so the copy lands in the folder
                    // it was pasted into under the text the tree gave it.
                    connectionParamsClone.ParentId = m_TabPageData.TreeNodeItem.ParentId;
                    connectionParamsClone.GeneralParams.ConnectionName = m_TabPageData.TreeNodeItem.Text;
                    StoreProvider.OpenConnection();
                    StoreProvider.SetConnection(m_TabPageData.TreeNodeItem.Id, connectionParamsClone);
                    StoreProvider.CloseConnection();

                    jalraLiaCommonLib.Params.CredentialsParams credentialsParams = StoreManager.GetCredentialsFromHost(connectionParamsClone.Id, true);
                    jalraLiaCommonLib.SessionWatcher.Instance.SetConnection(m_TabPageData.TreeNodeItem.Id, connectionParamsClone.GeneralParams.ServerName,
                        credentialsParams != null ? credentialsParams.Domain + (credentialsParams.Domain != "" ? "\\" : "") + credentialsParams.UserName : "",
                        credentialsParams != null ? credentialsParams.Password : null);

                    res = true;
                }
            }
            else
                if (oldTreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPublic ||
                    oldTreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPrivate)
                {
                    StoreProvider.OpenConnection();
                    CredentialsParams credentialsParams = StoreProvider.GetCredentials(oldTreeNodeItem.Id);
                    StoreProvider.CloseConnection();
                    // Credentials follow the connection pattern of clone, then id, parent and name
                    // from the new node; the quick-connect list is refreshed afterwards even when
                    // no record was found.
                    if (credentialsParams != null)
                    {
                        CredentialsParams credentialsParamsClone = (CredentialsParams)credentialsParams.Clone();
                        credentialsParamsClone.Id = m_TabPageData.TreeNodeItem.Id;
                        credentialsParamsClone.ParentId = m_TabPageData.TreeNodeItem.ParentId;
                        credentialsParamsClone.Name = m_TabPageData.TreeNodeItem.Text;

                        StoreProvider.OpenConnection();
                        StoreProvider.SetCredentials(m_TabPageData.TreeNodeItem.Id, credentialsParamsClone);
                        StoreProvider.CloseConnection();
                        res = true;
                    }
					// refresh the credentials list
					MenuHandler.RefreshQuickConnect();
                }
                else
                    if (oldTreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications)
                    {
                        StoreProvider.OpenConnection();
                        ExternalAppParams extAppParams = StoreProvider.GetExternalApplication(oldTreeNodeItem.Id);
                        StoreProvider.CloseConnection();

                        if (extAppParams != null)
                        {
                            // External applications are cloned the same way, with DisplayName
                            // taking the new node's text.
                            ExternalAppParams extAppParamsClone = (ExternalAppParams)extAppParams.Clone();
                            extAppParamsClone.Id = m_TabPageData.TreeNodeItem.Id;
                            extAppParamsClone.ParentId = m_TabPageData.TreeNodeItem.ParentId;
                            extAppParamsClone.DisplayName = m_TabPageData.TreeNodeItem.Text;

                            StoreProvider.OpenConnection();
                            StoreProvider.SetExternalApplication(m_TabPageData.TreeNodeItem.Id, extAppParamsClone);
                            StoreProvider.CloseConnection();
                            res = true;
                        }
                    }

            return res;
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="newParentTreeNodeItem"></param>
		/// <returns></returns>
		public Boolean AllowMove(ITreeNodeItem newParentTreeNodeItem)
		{
			// this is no cut & paste but drag and drop a node in a topictreeview to another folder
            if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Connection ||
                m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Folder ||
                m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplicationsFolder ||
                m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications ||
                m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsFolder ||
                m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPublic ||
                m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPrivate
            )
			{
                StoreProvider.OpenConnection();
				// Only the seven listed types are moved in the store; for any other type nothing
				// is written, yet true is still returned.
				StoreProvider.MoveItem(m_TabPageData.TreeNodeItem.Id, newParentTreeNodeItem.Id, m_TabPageData.TreeNodeItem.ObjectType);
				StoreProvider.CloseConnection();
			}

            if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPublic ||
                m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPrivate)
			{
				// Moved credentials change the credentials tree, so the quick-connect list is
				// refreshed.
				MenuHandler.RefreshQuickConnect(); // refresh the credentials list
            }

            if (m_TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_Connection)
            {
                // set username for getting session data
                StoreProvider.OpenConnection();
                // After a connection moves, its credentials are looked up again and pushed to the
                // SessionWatcher in the same domain-backslash-user form used when copying.
                ConnectionParams conParams = StoreProvider.GetConnection(m_TabPageData.TreeNodeItem.Id);
                StoreProvider.CloseConnection();
                if (conParams != null)
                {
                    jalraLiaCommonLib.Params.CredentialsParams credentialsParams = StoreManager.GetCredentialsFromHost(conParams.Id, true);
                    jalraLiaCommonLib.SessionWatcher.Instance.SetUserNamePassword(m_TabPageData.TreeNodeItem.Id,
                        credentialsParams != null ? credentialsParams.Domain + (credentialsParams.Domain != "" ? "\\" : "") + credentialsParams.UserName : "",
                        credentialsParams != null ? credentialsParams.Password : null);
                }
            }

            return true;
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="oldParentTreeNodeItem"></param>
		public void ItemMoved(ITreeNodeItem oldParentTreeNodeItem)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		private void ConnectionOpening(IConnectionDocument connDoc)
		{
			// Reacts only when the opened connection belongs to the node this instance's menu was
			// built for; items with a non-enum tag, such as monitor entries or Properties, are
			// skipped by the type test.
			if (m_TabPageData.TreeNodeItem.Id == connDoc.ConnectionParams.Id)
			{
				foreach (ToolStripMenuItem menuItem in m_MenuItems)
				{					
					if (menuItem.Tag != null && typeof(ContextMenuItemTags).IsInstanceOfType(menuItem.Tag))
					{
						ContextMenuItemTags cmt = (ContextMenuItemTags)menuItem.Tag;
						// For Disconnect and Reconnect the expression on the next line is true, so
						// both are switched on; all other items keep their state.
						if (cmt == ContextMenuItemTags.Disconnect || cmt == ContextMenuItemTags.Reconnect)
							menuItem.Enabled = (ContextMenuItemTags)menuItem.Tag == ContextMenuItemTags.Disconnect || (ContextMenuItemTags)menuItem.Tag == ContextMenuItemTags.Reconnect;
					}
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		private void ConnectionClosing(IConnectionDocument connDoc)
		{
			// Root menus get their rights-based state back. The other tagged items are switched
			// only when GetOpenedConnections reports exactly one entry for this id, which enables
			// everything except Disconnect and Reconnect; with more entries, or none, they are
			// left unchanged.
			int connID = connDoc.ConnectionParams.Id;
			if (m_TabPageData.TreeNodeItem.Id == connID)
			{
				foreach (ToolStripMenuItem menuItem in m_MenuItems)
				{
					if (menuItem.Tag != null && typeof(ContextMenuItemTags).IsInstanceOfType(menuItem.Tag))
					{
						if ((ContextMenuItemTags)menuItem.Tag == ContextMenuItemTags.ConnectRoot)
						{
                            // The same role check used when the menu was built, so a closing
                            // connection cannot enable a root the user has no right to.
                            menuItem.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaConnectWithOptions.ToString());
						}
						else if ((ContextMenuItemTags)menuItem.Tag == ContextMenuItemTags.ConnectWithProtocolsRoot)
						{
                            menuItem.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaConnectWithProtocols.ToString());
                        }
						else if ((ContextMenuItemTags)menuItem.Tag == ContextMenuItemTags.ConnectAsRoot)
						{
                            menuItem.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaConnectAs.ToString());
						}
						else 
							if (ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(connID).Count == 1)
							{
								// Connect is enabled again and Disconnect and Reconnect are
								// disabled in one expression, based on the item's own tag.
								menuItem.Enabled = (ContextMenuItemTags)menuItem.Tag != ContextMenuItemTags.Disconnect && (ContextMenuItemTags)menuItem.Tag != ContextMenuItemTags.Reconnect;
							}
					}
				}
			}
		}

        /// <summary>
        /// 
        /// </summary>
        private Boolean SpannedConnectionOk()
        {
            // Decides whether the spanned entry is offered; it is only asked after at least two
            // screens were found.
            return MonitorTools.SymetricMonitorSetup();
        }

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public List<ToolStripMenuItem> GetToolStripItemsForConnection( ITreeNodeItem treeNodeItem )
		{
			// Subscribing only while the list is still null keeps this instance's handlers from
			// being attached twice to the static manager; ContextMenuItems uses the same null
			// test, so any of the three entry points can come first.
			if (m_MenuItems == null)
			{
				// Listen für Connection-Übergänge setzen
				m_ConnectionManager.ConnectionOpening += new ConnectionManagerEventHandlerDelegate(ConnectionOpening);
				m_ConnectionManager.ConnectionClosing += new ConnectionManagerEventHandlerDelegate(ConnectionClosing);
				m_MenuItems = new List<ToolStripMenuItem>();
			}
			else
			{
				// The list is created on the first call and cleared on later ones, so the
				// builders can use m_MenuItems directly.
				m_MenuItems.Clear();
			}

			return GetToolStripForConnection( treeNodeItem );
		}

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public List<ToolStripMenuItem> GetToolStripItemsForExtApp(ITreeNodeItem treeNodeItem)
        {
            // Same one-time subscription and list reuse as GetToolStripItemsForConnection.
            if (m_MenuItems == null)
            {
                // Listen für Connection-Übergänge setzen
                m_ConnectionManager.ConnectionOpening += new ConnectionManagerEventHandlerDelegate(ConnectionOpening);
                m_ConnectionManager.ConnectionClosing += new ConnectionManagerEventHandlerDelegate(ConnectionClosing);
                m_MenuItems = new List<ToolStripMenuItem>();
            }
            else
            {
                m_MenuItems.Clear();
            }

            return GetToolStripForExtApp(treeNodeItem);
        }

        /// <summary>
        /// 
        /// </summary>
        private List<ToolStripMenuItem> GetToolStripForExtApp(ITreeNodeItem treeNodeItem)
        {
            // Starten
            ToolStripMenuItem item = new ToolStripMenuItem();
            // Appends to whatever m_MenuItems already holds and returns that same list, which is
            // how ContextMenuItems gets these entries after its Properties item.
            item.Click += new EventHandler(ExtAppStart);
            item.Text = Resources.Connection_MenuExtension_Start;
            m_MenuItems.Add(item);

            // Starten ohne Parameter
            item = new ToolStripMenuItem();
            item.Click += new EventHandler(ExtAppStartNoArgs);
            item.Text = Resources.Connection_MenuExtension_StartWithoutArgs;
            m_MenuItems.Add(item);

            // Starten als...
            item = CreateCredsMenu(Resources.Connection_MenuExtension_StartAs_Root, true, true);
            // CreateCredsMenu never returns null, so the credentials submenu is always added.
            // Passing true for extApp makes its credential entries call StartAs instead of
            // ConnectAs; the tree is always filled here, while Enabled on the root follows the
            // ConnectAs right.
            if (item != null)
            {
                item.Tag = ContextMenuItemTags.ConnectAsRoot;
                item.Enabled = ((prileno.vCCCommonLib.User.vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaConnectAs.ToString());
                item.DropDownOpening += new EventHandler(item_DropDownOpening);
                m_MenuItems.Add(item);
            }
            return m_MenuItems;
        }

		/// <summary>
		/// 
		/// </summary>
		private List<ToolStripMenuItem> GetToolStripForConnection( ITreeNodeItem treeNodeItem )
		{
			// determine the connection params of the treeNodeItem
			StoreProvider.OpenConnection();
			// The connection record is read for the MAC address test on the Wake-on-LAN entry.
			// Whether a connection is already open decides the starting state of Disconnect,
			// Reconnect and Wake-on-LAN.
			ConnectionParams connectionParams = StoreProvider.GetConnection(treeNodeItem.Id);
			StoreProvider.CloseConnection();

			// check if connection exist
			Boolean connectionExists = m_ConnectionManager.IsConnectionOpened(treeNodeItem.Id);

            // Starten
            ToolStripMenuItem item = new ToolStripMenuItem();
			// The plain entry uses ConnectToServer, the same path as a double click on a
			// connection.
			item.Click += new EventHandler(ConnectToServer);
			item.Text = Resources.Connection_MenuExtension_Connect;
			item.Tag = ContextMenuItemTags.Connect;
            m_MenuItems.Add(item);

			// connect root
			ToolStripMenuItem itemRootConnect = new ToolStripMenuItem();
			itemRootConnect.Text = Resources.Connection_MenuExtension_Connect_Root;
			itemRootConnect.Tag = ContextMenuItemTags.ConnectRoot;
			// The submenu entries are only created when the role allows connecting with options;
			// otherwise the root stays an empty, disabled entry.
			itemRootConnect.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaConnectWithOptions.ToString());
            // Every root that unfolds a submenu records the menu's source control on opening, so
            // clicks on nested entries can resolve their tree items.
            itemRootConnect.DropDownOpening += new EventHandler(item_DropDownOpening);
            m_MenuItems.Add(itemRootConnect);

			if (itemRootConnect.Enabled)
			{
				// Starten auf Console (als Administrator) 
				item = new ToolStripMenuItem();
				item.Click += new EventHandler(ConnectToConsole);
				item.Text = Resources.Connection_MenuExtension_ConnectToConsole;
				itemRootConnect.DropDown.Items.Add(item);
				// Starten im Fullscreen
				item = new ToolStripMenuItem();
                item.Click += new EventHandler(ConnectInFullScreen);
                item.Text = Resources.Connection_MenuExtension_ConnectInFullScreen;
                item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.Fullscreen];
                itemRootConnect.DropDown.Items.Add(item);
				// Starten in separatem Fenster
				item = new ToolStripMenuItem();
                item.Click += new EventHandler(ConnectInSeparateWindow);
                item.Text = Resources.Connection_MenuExtension_ConnectInSeparateWindow;
                itemRootConnect.DropDown.Items.Add(item);
				// Starten in TabView
				item = new ToolStripMenuItem();
                item.Click += new EventHandler(ConnectInTabView);
                item.Text = Resources.Connection_MenuExtension_ConnectInTabView;
                itemRootConnect.DropDown.Items.Add(item);

                itemRootConnect.DropDown.Items.Add(new ToolStripSeparator());

				// Per-monitor entries appear only with at least two screens; each gets a
				// fullscreen and a separate-window entry carrying the same screen index in Tag.
				Boolean _2monitorsOrMore = System.Windows.Forms.Screen.AllScreens.Length > 1;
				// monitor config - at least 2 monitors needed
				if (_2monitorsOrMore)
				{
					//Starten auf XYZ-Bildschirm
					for (int i = 0; i < System.Windows.Forms.Screen.AllScreens.Length; i++ )
					{
						item = new ToolStripMenuItem();
						// The label uses the one-based number i + 1 and appends the primary marker
						// for the primary screen, while Tag keeps the zero-based index used by the
						// click handlers.
						item.Text = System.String.Format(Resources.Connection_MenuExtension_ConnectOnMonitor + (System.Windows.Forms.Screen.AllScreens[i].Primary ? " (" + Resources.Connection_MenuExtension_ConnectOnMonitor_Primary + ")" : ""), System.Convert.ToString(i + 1));
						item.Tag = i;

                        //       - Starten im Fullscreen
											ToolStripMenuItem subItem = new ToolStripMenuItem();
                        // Clicking a monitor entry's sub-entry resolves items through
                        // m_LastSourceControl, which was set when the root submenu opened.
                        subItem.Click += new EventHandler(ConnectOnMonitorInFullscreen);
                        subItem.Image = m_CachedImages.Images[(int)ConnectionImageTypes.Fullscreen];
                        subItem.Text = Resources.Connection_MenuExtension_ConnectInFullScreen;
                        subItem.Tag = i;
                        item.DropDown.Items.Add(subItem);
                        //       - Starten in separatem Fenster
                        subItem = new ToolStripMenuItem();
                        subItem.Click += new EventHandler(ConnectOnMonitorInSeparateWindow);
                        subItem.Text = Resources.Connection_MenuExtension_ConnectInSeparateWindow;
                        subItem.Tag = i;
                        item.DropDown.Items.Add(subItem);

                        itemRootConnect.DropDown.Items.Add(item);
					}

                    // The spanned entry follows the monitor list and is left out on layouts
                    // SpannedConnectionOk rejects.
                    if (SpannedConnectionOk())
                    {
                        //       - Starten über alle Monitore (spanned)
                        item = new ToolStripMenuItem();
                        item.Click += new EventHandler(ConnectSpanned);
                        item.Text = Resources.Connection_MenuExtension_ConnectSpanned;
                        itemRootConnect.DropDown.Items.Add(item);
                    }

                    itemRootConnect.DropDown.Items.Add(new ToolStripSeparator());
				}
																
				//      + zum Mgmt Board gehen (http)
				item = new ToolStripMenuItem();
                // Added whenever the root is enabled, also on a single screen.
                item.Click += new EventHandler(ConnectToMgmtBoard);
                item.Text = Resources.Connection_MenuExtension_ConnectToMgmtBoard;
                itemRootConnect.DropDown.Items.Add(item);
                
            }

			// connect with protocols root
			ToolStripMenuItem itemRootConnectProtocols = new ToolStripMenuItem();
			itemRootConnectProtocols.Text = Resources.Connection_MenuExtension_ConnectWithProtocols_Root;
			itemRootConnectProtocols.Tag = ContextMenuItemTags.ConnectWithProtocolsRoot;
            // Protocol entries need their own right, independent of the connect-with-options right
            // above.
            itemRootConnectProtocols.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaConnectWithProtocols.ToString());
            itemRootConnectProtocols.DropDownOpening += new EventHandler(item_DropDownOpening);
			m_MenuItems.Add(itemRootConnectProtocols);

			if (itemRootConnectProtocols.Enabled)
			{
				// Starten über RDP 
				item = new ToolStripMenuItem();
                item.Click += new EventHandler(ConnectViaRDP);
                item.Text = Resources.Connection_MenuExtension_ConnectViaRDP;
                // Each protocol entry takes its icon by ConnectionImageTypes index from this
                // instance's cached list.
                item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.RDP];
                itemRootConnectProtocols.DropDown.Items.Add(item);
				// Starten über ICA 
				item = new ToolStripMenuItem();
				item.Click += new EventHandler(ConnectViaICA);
				item.Text = Resources.Connection_MenuExtension_ConnectViaICA;
                item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.ICA];
                itemRootConnectProtocols.DropDown.Items.Add(item);
                // Starten über VNC 
                item = new ToolStripMenuItem();
                item.Click += new EventHandler(ConnectViaVNC);
                item.Text = Resources.Connection_MenuExtension_ConnectViaVNC;
                item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.VNC];
                itemRootConnectProtocols.DropDown.Items.Add(item);
                // Starten über SSH 
                item = new ToolStripMenuItem();
				item.Click += new EventHandler(ConnectViaSSH);
                item.Text = Resources.Connection_MenuExtension_ConnectViaSSH;
                item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.SSH];
                itemRootConnectProtocols.DropDown.Items.Add(item);
				// Starten über TELNET 
				item = new ToolStripMenuItem();
                item.Click += new EventHandler(ConnectViaTelnet);
                item.Text = Resources.Connection_MenuExtension_ConnectViaTelnet;
                item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.TELNET];
                itemRootConnectProtocols.DropDown.Items.Add(item);
                // Starten über HTTP 
                item = new ToolStripMenuItem();
                item.Click += new EventHandler(ConnectViaHTTP);
                item.Text = Resources.Connection_MenuExtension_ConnectViaHTTP;
                item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.HTTP];
                itemRootConnectProtocols.DropDown.Items.Add(item);
                // Starten über externe Applikation 
                item = new ToolStripMenuItem();
				item.Click += new EventHandler(ConnectViaExtApp);
                item.Text = Resources.Connection_MenuExtension_ConnectViaExtApp;
                item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.EXTAPP];
                itemRootConnectProtocols.DropDown.Items.Add(item);
			}

			// connect as root
			Boolean vCCPrincipalOk = ((prileno.vCCCommonLib.User.vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaConnectAs.ToString());
			// The ConnectAs right is read once and used both to decide whether the credentials
			// tree is filled and to enable the root and its no-credentials entry.
			item = CreateCredsMenu(Resources.Connection_MenuExtension_ConnectAs_Root, vCCPrincipalOk, false);
			if (item != null)
			{
				item.Tag = ContextMenuItemTags.ConnectAsRoot;
				item.Enabled = vCCPrincipalOk;
				item.DropDownOpening += new EventHandler(item_DropDownOpening);
				if (vCCPrincipalOk)
				{
					// Starten als - Keine Credentials benutzen
					if (item.DropDown.Items != null && item.DropDown.Items.Count > 0)
					{
						// A separator goes in only when at least one credential or folder entry
						// exists, so an empty credentials tree shows just the no-credentials
						// entry.
						item.DropDown.Items.Add( new ToolStripSeparator());
					}
					ToolStripMenuItem subItem = new ToolStripMenuItem();

					subItem.Click += new EventHandler(ConnectAs);
					subItem.Text = Resources.Connection_MenuExtension_ConnectAs_NoCredentials;
					subItem.Enabled = item.Enabled;
					// Tag 0 marks the no-credentials choice for ConnectAs.
					subItem.Tag = 0;
					item.DropDown.Items.Add(subItem);
				}
				m_MenuItems.Add(item);
			}

			// Verbindung trennen
			item = new ToolStripMenuItem();
			item.Click += new EventHandler(DisconnectFromServer);
			item.Text = Resources.Connection_MenuExtension_Disconnect;
            item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.DISCONNECT];
            item.Tag = ContextMenuItemTags.Disconnect;
			// Disconnect starts disabled unless a connection for this node is already open; the
			// manager events switch it later.
			item.Enabled = connectionExists;
			m_MenuItems.Add(item);

			// Verbindung neu herstellen
			item = new ToolStripMenuItem();
			item.Click += new EventHandler(Reconnect);
			item.Text = Resources.Connection_MenuExtension_Reconnect;
            item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.RECONNECT];
            item.Tag = ContextMenuItemTags.Reconnect;
			// Reconnect follows the same open-connection state as Disconnect.
			item.Enabled = connectionExists;
			m_MenuItems.Add(item);

            // Server
            item = new ToolStripMenuItem();
            item.Text = Resources.Connection_MenuExtension_Server;
            item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.Administration];
			// The Server root is always listed, but it is disabled and its submenu left empty for
			// roles without computer administration rights.
			Boolean vCCPrincipalOk2 = ((prileno.vCCCommonLib.User.vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaComputerAdministration.ToString());
			item.Enabled = vCCPrincipalOk2;
			item.DropDownOpening += new EventHandler(item_DropDownOpening);
			m_MenuItems.Add(item);

			if (((prileno.vCCCommonLib.User.vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaComputerAdministration.ToString()))
			{
				// neu starten
				ToolStripMenuItem subItem = new ToolStripMenuItem();

                subItem.Click += new EventHandler(RestartServer);
                subItem.Text = Resources.Connection_MenuExtension_Restart;
				subItem.Enabled = item.Enabled;
                item.DropDown.Items.Add(subItem);
				// herunterfahren
				subItem = new ToolStripMenuItem();
				subItem.Click += new EventHandler(ShutdownServer);
				subItem.Text = Resources.Connection_MenuExtension_Shutdown;
				subItem.Enabled = item.Enabled;
				item.DropDown.Items.Add(subItem);
				// WakeOnLan
				subItem = new ToolStripMenuItem();
				subItem.Click += new EventHandler(WakeOnLan);
				subItem.Text = Resources.Connection_MenuExtension_WakeOnLan;
				subItem.Tag = ContextMenuItemTags.WakeOnLan;
				// Wake-on-LAN is offered only while no connection is open and the user has
				// administration rights.
				subItem.Enabled = !connectionExists && item.Enabled;
				// not possible without hardware address
				if (String.IsNullOrEmpty(connectionParams.GeneralParams.MACAddress))
				{
					// Without a MAC address in the connection record the entry is disabled
					// whatever the other conditions say.
					subItem.Enabled = false;
				}
				item.DropDown.Items.Add(subItem);
                // alle abmelden
                subItem = new ToolStripMenuItem();
				subItem.Click += new EventHandler(LogOffAll);
				subItem.Text = Resources.Connection_MenuExtension_LogOffAll;
				subItem.Enabled = item.Enabled;
				item.DropDown.Items.Add(new ToolStripSeparator());
				// Log off all and send message all sit below a separator, apart from the power
				// actions.
				item.DropDown.Items.Add(subItem);
				// Nachricht an alle senden
                subItem = new ToolStripMenuItem();
				subItem.Click += new EventHandler(SendMessageAll);
				subItem.Text = Resources.Connection_MenuExtension_SendMessageAll;
				subItem.Enabled = item.Enabled;
				item.DropDown.Items.Add(subItem);
			}

            // externe Applikation
            item = CreateExtAppMenu();
            // CreateExtAppMenu always returns an entry listing the whole external-application
            // tree; its leaves start the chosen application for this connection through
            // ExtAppStartOnConn.
            if (item != null)
            {
                item.DropDownOpening += new EventHandler(item_DropDownOpening);
                m_MenuItems.Add(item);
            }

			// refresh sessions
			item = new ToolStripMenuItem();
			// Refreshes sessions of the items resolved from the menu source.
			item.Click += new EventHandler(RefreshSessions);
			item.Text = Resources.Connection_MenuExtension_RefreshSessions;
			m_MenuItems.Add(item);

			return m_MenuItems;
		}

		/// <summary>
		/// Expects the opening entry to sit directly on a ContextMenuStrip; the control that menu
		/// was opened over is kept for handlers of nested entries, which see only a drop-down
		/// owner.
		/// </summary>
		private void item_DropDownOpening(object sender, EventArgs e)
		{
			m_LastSourceControl = ((ContextMenuStrip)((ToolStripItem)sender).Owner).SourceControl;
		}

		/// <summary>
		/// 
		/// </summary>
		public ToolStripMenuItem GetToolStripItemForProperties()
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Click += new EventHandler(ShowProperties);
			item.Text = Resources.Connection_MenuExtension_Properties;
            // The string tag sets this entry apart from the enum-tagged ones; ConnectionOpening
            // and ConnectionClosing test the tag type and skip it.
            item.Tag = "PROPERTIES";
            return item;
		}

		/// <summary>
		/// ToolStripItems for tree node context menu
		/// </summary>
		public List<ToolStripMenuItem> ContextMenuItems
		{
			get
			{
				// The null test only decides whether this instance subscribes to the manager's
				// events; in both branches a new list then replaces m_MenuItems, so a list
				// returned earlier is not changed by later builds.
				if (m_MenuItems == null)
				{
					// Listen für Connection-Übergänge setzen
					m_ConnectionManager.ConnectionOpening += new ConnectionManagerEventHandlerDelegate(ConnectionOpening);
					m_ConnectionManager.ConnectionClosing += new ConnectionManagerEventHandlerDelegate(ConnectionClosing);
				}
				else
				{
					m_MenuItems.Clear();
				}
				m_MenuItems = new List<ToolStripMenuItem>();

				ToolStripMenuItem item = null;
				FolderParams parentFolderParams = null;
				// Parent folder params feed the Move Up and Move Down state. Sessions and items
				// with an id of zero or less are skipped, which leaves the params null and both
				// moves disabled.
				if (m_TabPageData.TreeNodeItem.ObjectType != ObjectTypes.jalraLia_Session &&
					m_TabPageData.TreeNodeItem.Id > 0)
				{
					// determine some folder params that are needed for context menu
					StoreProvider.OpenConnection();
					parentFolderParams = StoreProvider.GetFolder(m_TabPageData.TreeNodeItem.ParentId);
					StoreProvider.CloseConnection();
				}
                FolderParams curFolderParams = null;
                // Own folder params are read for roots and folders to preset the Sort Alpha check
                // mark; without a record the mark is off.
                if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Connections_Root ||
                    m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Folder ||
                    m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Credentials_Root ||
                    m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsFolder ||
                    m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root ||
                    m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplicationsFolder
                )
				{
					StoreProvider.OpenConnection();
					curFolderParams = StoreProvider.GetFolder(m_TabPageData.TreeNodeItem.Id);
					StoreProvider.CloseConnection();
				}

                // context menu for connections
                if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Connection)
                {
                    // nearly everything in this menu is from GetToolStripItemsForConnection
                    GetToolStripForConnection(m_TabPageData.TreeNodeItem);
                }

				// connection folder
				if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Connections_Root ||
					m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Folder)
				{
                    // Connect All can be hidden by profile and needs its own right; Disconnect All
                    // and Sort Alpha are listed for every connection root and folder.
                    if (!ProfileData.GetValueAsBoolean(ProfileKeys.HideConnectAll) &&
                        ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaConnectAll.ToString()))
                    {
                        // Connect All
                        item = new ToolStripMenuItem();
                        item.Click += new EventHandler(ConnectAll);
                        item.Text = Resources.Connection_MenuExtension_ConnectAll;
                        m_MenuItems.Add(item);
                    }

					// Disconnect All
					item = new ToolStripMenuItem();
					item.Click += new EventHandler(DisconnectAll);
					item.Text = Resources.Connection_MenuExtension_DisconnectAll;
					m_MenuItems.Add(item);

					// Sort Alpha
					item = new ToolStripMenuItem();
					// CheckOnClick lets the entry flip its own mark, and SortAlpha passes the
					// flipped state on.
					item.Checked = curFolderParams != null ? curFolderParams.Sorted : false;
					item.CheckOnClick = true;
					item.Click += new EventHandler(SortAlpha);
					item.Text = Resources.Connection_MenuExtension_SortAlpha;
					m_MenuItems.Add(item);

					// Server
					item = new ToolStripMenuItem();
					item.Text = Resources.Connection_MenuExtension_Server;
					item.Image = m_CachedImages.Images[(int)ConnectionImageTypes.Administration];
					Boolean vCCPrincipalOk = ((prileno.vCCCommonLib.User.vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaComputerAdministration.ToString());
					item.Enabled = vCCPrincipalOk;
					m_MenuItems.Add(item);

					// The Server submenu here holds only Restart All and Shutdown All, which act
					// on the tree's current selection.
					if (((prileno.vCCCommonLib.User.vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaComputerAdministration.ToString()))
					{
						// neu starten
						ToolStripMenuItem subItem = new ToolStripMenuItem();

						subItem.Click += new EventHandler(RestartAll);
						subItem.Text = Resources.Connection_MenuExtension_RestartAll;
						item.DropDown.Items.Add(subItem);

						// herunterfahren
						subItem = new ToolStripMenuItem();
						subItem.Click += new EventHandler(ShutdownAll);
						subItem.Text = Resources.Connection_MenuExtension_ShutdownAll;
						item.DropDown.Items.Add(subItem);
					}

					// refresh sessions
					item = new ToolStripMenuItem();
					// Refreshes sessions without passing items.
					item.Click += new EventHandler(RefreshSessionsAll);
					item.Text = Resources.Connection_MenuExtension_RefreshSessionsAll;
					m_MenuItems.Add(item);
				}

				// credential and extension folder
				if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Credentials_Root ||
					m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsFolder ||
					m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root ||
					m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplicationsFolder
				)
				{
					// Sort Alpha
					item = new ToolStripMenuItem();
					// Credential and external-application folders and roots get only the sort
					// entry from this block; reordering and properties are added further down.
					item.Checked = curFolderParams != null ? curFolderParams.Sorted : false;
					item.CheckOnClick = true;
					item.Click += new EventHandler(SortAlpha);
					item.Text = Resources.Connection_MenuExtension_SortAlpha;
					m_MenuItems.Add(item);

				}

				// Eigenschaften
				if (m_TabPageData.TreeNodeItem.ObjectType != ObjectTypes.jalraLia_Session &&
					m_TabPageData.TreeNodeItem.ObjectType != prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root &&
					m_TabPageData.TreeNodeItem.ObjectType != prileno.vCCAPI.ObjectTypes.jalraLia_Credentials_Root
				)
				{
					// Properties comes after the connection entries and before the
					// external-application entries and the move entries, so its position depends
					// on the type.
					m_MenuItems.Add(GetToolStripItemForProperties());
				}
	
				// session
				if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Session)
				{
					// abmelden
					item = new ToolStripMenuItem();
					// Session entries have no Properties and no move entries; their handlers pass
					// null items.
					item.Click += new EventHandler(SessionLogOff);
					item.Text = Resources.Connection_MenuExtension_LogOff;
					m_MenuItems.Add(item);
					// Nachricht senden
					item = new ToolStripMenuItem();
					item.Click += new EventHandler(SessionSendMessage);
					item.Text = Resources.Connection_MenuExtension_SendMessage;
					m_MenuItems.Add(item);
					// Alle Nachrichten anzeigen
					item = new ToolStripMenuItem();
					item.Click += new EventHandler(SessionShowDetailedInfo);
					item.Text = Resources.Connection_MenuExtension_ShowDetailedInfo;
					m_MenuItems.Add(item);

				}

				// external application
				if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications)
				{
					// Appends the start entries after Properties.
					GetToolStripForExtApp(m_TabPageData.TreeNodeItem);
                }

				// is this a leaf or folder
				if (m_TabPageData.TreeNodeItem.ObjectType != prileno.vCCAPI.ObjectTypes.jalraLia_Connections_Root &&
					m_TabPageData.TreeNodeItem.ObjectType != prileno.vCCAPI.ObjectTypes.jalraLia_Credentials_Root &&
					m_TabPageData.TreeNodeItem.ObjectType != prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root &&
					m_TabPageData.TreeNodeItem.ObjectType != prileno.vCCAPI.ObjectTypes.jalraLia_Session)
				{
					// Reordering is offered for connections, credentials, external applications
					// and every folder type; a sorted parent, or one the store has no record for,
					// disables both entries.
					TreeNodeItem _treeNodeItem = ((TreeNodeItem)m_TabPageData.TreeNodeItem);
					// Move Up
					item = new ToolStripMenuItem();
					item.Click += new EventHandler(MoveUp);
					item.ShortcutKeys = ( (Keys)( ( (((Keys.LButton | Keys.MButton) | Keys.Back) | Keys.ShiftKey) | Keys.Space) | Keys.F17) | Keys.Control);
					item.ShowShortcutKeys = false;
					item.Text = Resources.Connection_MenuExtension_MoveUp;
					
					// deactivate if folder is sorted
					if (parentFolderParams == null || parentFolderParams.Sorted == true)
					{
						item.Enabled = false;
					}

					m_MenuItems.Add(item);

					// Move Down
					item = new ToolStripMenuItem();
					item.Click += new EventHandler(MoveDown);
					item.ShortcutKeys = ((Keys)((((Keys.LButton | Keys.RButton) | Keys.Back) | Keys.ShiftKey) | Keys.Space | Keys.F17 | Keys.Control));
					item.ShowShortcutKeys = false;
					item.Text = Resources.Connection_MenuExtension_MoveDown;
					// deactivate if folder is sorted
					if (parentFolderParams == null || parentFolderParams.Sorted == true)
					{
						item.Enabled = false;
					}

					m_MenuItems.Add(item);
				}

				return m_MenuItems;
			}
		}

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem CreateCredsMenu(string rootText, Boolean enabled, Boolean extApp)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Text = rootText;
            // With enabled false a bare entry with just the text comes back, so callers can still
            // add and disable it. Otherwise the credentials root is copied from the remote-desktop
            // topic tree and mirrored into nested menu entries.
            if (!enabled) return item;

            prileno.vCCCommonLib.Helper.TreeNodeHelper th = new prileno.vCCCommonLib.Helper.TreeNodeHelper(prileno.vCCAPI.TopicTypes.RemoteDesktop);
            th.InitializeTreeForCopy(prileno.vCCAPI.ObjectTypes.jalraLia_Credentials_Root);
            TreeNode treeViewNode = th.GetTreeNodeCopyFromInternalTree(-2, prileno.vCCAPI.ObjectTypes.jalraLia_Credentials_Root);
            prileno.vCCCommonLib.Factory.NodeObjectTypeCollection colNodeObjTypes = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetNodeObjectTypeCollection(prileno.vCCAPI.TopicTypes.RemoteDesktop);
            CreateCredsContextMenu(treeViewNode.Nodes, item, colNodeObjTypes, extApp);

            return item;
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="item"></param>
        private void CreateCredsContextMenu(TreeNodeCollection nodes, ToolStripMenuItem item, prileno.vCCCommonLib.Factory.NodeObjectTypeCollection nodeColl, Boolean extApp)
		{
			foreach (TreeNode subNode in nodes)
			{
				ToolStripMenuItem _item = new ToolStripMenuItem();
				prileno.vCCCommonLib.Factory.TreeNodeItem treeNodeItem = (prileno.vCCCommonLib.Factory.TreeNodeItem)subNode.Tag;
				_item.Text = treeNodeItem.Text;
				_item.Tag = treeNodeItem.Id;
				// Images come from the topic's node image list by the tree item's ImageIndex, so
				// menu and tree show the same icon.
				_item.Image = nodeColl.Images.Images[treeNodeItem.ImageIndex];

				// Only credential leaves get a click handler; folder entries only open their
				// submenu, although they carry their id in Tag as well.
				if (treeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPrivate ||
                    treeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPublic)
				{
					if (extApp == false)
					{
						_item.Click += new EventHandler(ConnectAs);
					}
					else
					{
						_item.Click += new EventHandler(StartAs);
					}					
				}
				
				item.DropDownItems.Add(_item);
				// Recursion mirrors folders to any depth, each level added under the entry created
				// for its parent node.
				if (subNode.Nodes != null)
				{
                    CreateCredsContextMenu(subNode.Nodes, _item, nodeColl, extApp);
				}
			}
		}

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem CreateExtAppMenu()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Text = Resources.Connection_MenuExtension_ExtApps;
            item.Image = ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.application_network.ico");
            // The root records the source control on opening; GetToolStripForConnection attaches
            // the same handler once more, so it runs twice per opening with the same result.
            item.DropDownOpening += new EventHandler(item_DropDownOpening);

            // The external-application root is copied from the remote-desktop topic tree the same
            // way CreateCredsMenu copies the credentials root.
            prileno.vCCCommonLib.Helper.TreeNodeHelper th = new prileno.vCCCommonLib.Helper.TreeNodeHelper(prileno.vCCAPI.TopicTypes.RemoteDesktop);
            th.InitializeTreeForCopy(prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root);
            TreeNode treeViewNode = th.GetTreeNodeCopyFromInternalTree(-2, prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications_Root);
            prileno.vCCCommonLib.Factory.NodeObjectTypeCollection colNodeObjTypes = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetNodeObjectTypeCollection(prileno.vCCAPI.TopicTypes.RemoteDesktop);
            CreateExtAppContextMenu(treeViewNode.Nodes, item, colNodeObjTypes);

            return item;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="item"></param>
        private void CreateExtAppContextMenu(TreeNodeCollection nodes, ToolStripMenuItem item, prileno.vCCCommonLib.Factory.NodeObjectTypeCollection nodeColl)
        {
            foreach (TreeNode subNode in nodes)
            {
                ToolStripMenuItem _item = new ToolStripMenuItem();
                prileno.vCCCommonLib.Factory.TreeNodeItem treeNodeItem = (prileno.vCCCommonLib.Factory.TreeNodeItem)subNode.Tag;
                _item.Text = treeNodeItem.Text;
                _item.Tag = treeNodeItem.Id;
                _item.Image = nodeColl.Images.Images[treeNodeItem.ImageIndex];

                // Only external-application leaves start something; folder entries just hold their
                // children.
                if (treeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications)
                {
                    _item.Click += new EventHandler(ExtAppStartOnConn);
                }

                item.DropDownItems.Add(_item);
                if (subNode.Nodes != null)
                {
                    CreateExtAppContextMenu(subNode.Nodes, _item, nodeColl);
                }
            }
        }

		#endregion

		#region IExportImportTabPage interface implementation

		public void Dispose()
		{
			throw new Exception("The method or operation is not implemented.");
		}

        /// <summary>
        /// Gets or sets a collection of ImportExportData objects.
        /// </summary>
        public List<ImportExportData> ExportFeatures()
        {
            // initialize import export features
            List<ImportExportData> featureList = new List<ImportExportData>();

            // The position of each feature matters: 0 connection export, 1 CSV export, 2
            // external-application export, 3 backup, and 4 SQL database backup, which exists only
            // with an SQL store. The rights checks below address them by these indices.
            SelectStandardFileControl exportControl = new SelectStandardFileControl();
            exportControl.ExportConfiguration = true;
            exportControl.FileFilter = "jalraLia export files (*.vre)|*.vre|All files (*.*)|*.*";
            featureList.Add(new ImportExportData(Resources.Connections_Export_Text, exportControl));
            
            SelectStandardFileControl csvExportControl = new SelectStandardFileControl();
            csvExportControl.ExportConfiguration = true;
            csvExportControl.FileFilter = "csv files (*.csv)|*.csv";
            featureList.Add(new ImportExportData(Resources.Connections_Export_CSV_Text, csvExportControl));

            SelectStandardFileControl extAppExportControl = new SelectStandardFileControl();
            extAppExportControl.ExportConfiguration = true;
            extAppExportControl.FileFilter = "jalraLia ex. app. export files (*.vra)|*.vra|All files (*.*)|*.*";
            featureList.Add(new ImportExportData(Resources.ExApp_Export_Text, extAppExportControl));

			// default - all disabled
			featureList[0].Enabled = false;
			// Connection and CSV export are enabled for the connections root and folders,
			// external-application export for its root and folders; a credentials folder, for
			// example, gets none of the three.
			featureList[1].Enabled = false;
			featureList[2].Enabled = false;
			if (TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_Connections_Root ||
				TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_Folder)
			{
				featureList[0].Enabled = true;
				featureList[1].Enabled = true;
			}
			if (TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_ExternalApplications_Root ||
				TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_ExternalApplicationsFolder)
			{
				featureList[2].Enabled = true;
			}

            // Backup is added after the type defaults are set, so it starts enabled for every node
            // and is limited only by the backup right below.
            SelectStandardFileControl backupControl = new SelectStandardFileControl();
            backupControl.ExportConfiguration = true;
            backupControl.FileFilter = "jalraLia backup files (*.vrb)|*.vrb|All files (*.*)|*.*";
            featureList.Add(new ImportExportData(Resources.Connections_Backup_Text, backupControl));

            // The database backup entry exists only while the store is an SQLStoreProvider, which
            // is why index 4 is guarded by the same test later.
            if (StoreProvider is SQLStoreProvider)
            {
                SelectStandardFileControl dbBackupControl = new SelectStandardFileControl();
                dbBackupControl.ExportConfiguration = true;
                dbBackupControl.FileFilter = "jalraLia SQL database backup files (*.vrsb)|*.vrsb|All files (*.*)|*.*";
                featureList.Add(new ImportExportData(Resources.Connections_Backup_DB_Text, dbBackupControl));
            }

            // check rights
            if (!((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaExportAndImport.ToString()))
            {
                // Rights only ever disable: a user without the export right loses entries 0 to 2
                // even where the node type enabled them.
                featureList[0].Enabled = false;
                featureList[1].Enabled = false;
                featureList[2].Enabled = false;
            }
            if (!((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaBackupAndRestore.ToString()))
            {
                featureList[3].Enabled = false;
                if (StoreProvider is SQLStoreProvider)
                {
                    // Index 4 is touched only when it was added, which the same SQL store test
                    // guarantees.
                    featureList[4].Enabled = false;
                }
            }

            return featureList;
        }

        /// <summary>
        /// 
        /// </summary>
        public void ExportStart(string featureName, UserControl featureControl)
        {
            // The chosen file's directory is created first; if that fails a warning is shown and
            // no export runs.
            string fileName = ((SelectStandardFileControl)featureControl).FileName;
            try
            {
                FileInfo f = new FileInfo(fileName);
                if (!f.Directory.Exists)
                    f.Directory.Create();
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(Resources.CreateDirFailed, prileno.jalraLiaCommonLib.MessageTypes.Warning, ex, true);
                return;
            }

            // The feature is picked by comparing its caption with the resource texts used in
            // ExportFeatures, so the captions there and here must stay the same.
            if (featureName == Resources.Connections_Export_Text)
            {
                MenuHandler.OnExport(fileName);
                return;
            }
            else if (featureName == Resources.Connections_Export_CSV_Text)
            {
                MenuHandler.OnCSVExport(fileName);
                return;
            }
            else if (featureName == Resources.Connections_Backup_Text)
            {
                // The flag selects file backup (false) or SQL database backup (true).
                MenuHandler.OnBackup(fileName, false);
                return;
            }
            else if (featureName == Resources.Connections_Backup_DB_Text)
            {
                MenuHandler.OnBackup(fileName, true);
                return;
            }
            else if (featureName == Resources.ExApp_Export_Text)
            {
                // External-application export calls the same OnExport as the connection export;
                // only the file filter offered differs.
                MenuHandler.OnExport(fileName);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public List<ImportExportData> ImportFeatures()
        {
            // initialize import export features
            List<ImportExportData> featureList = new List<ImportExportData>();

            // Same index layout as ExportFeatures: 0 import, 1 CSV import, 2 external-application
            // import, 3 restore, 4 SQL restore only with an SQL store. Only the two native imports
            // show the overwrite check box.
            SelectStandardFileControl importControl = new SelectStandardFileControl();
            importControl.ExportConfiguration = false;
            importControl.ShowOverwriteCheckBox = true;
            importControl.FileFilter = "jalraLia export files (*.vre)|*.vre|All files (*.*)|*.*";
            featureList.Add(new ImportExportData(Resources.Connections_Import_Text, importControl));
            
            SelectStandardFileControl csvImportControl = new SelectStandardFileControl();
            csvImportControl.ExportConfiguration = false;
            csvImportControl.ShowOverwriteCheckBox = false;
            csvImportControl.FileFilter = "csv files (*.csv)|*.csv";
            featureList.Add(new ImportExportData(Resources.Connections_Import_CSV_Text, csvImportControl));
            
            SelectStandardFileControl extAppImportControl = new SelectStandardFileControl();
            extAppImportControl.ExportConfiguration = false;
            extAppImportControl.ShowOverwriteCheckBox = true;
            extAppImportControl.FileFilter = "jalraLia ex. app. export files (*.vra)|*.vra|All files (*.*)|*.*";
            featureList.Add(new ImportExportData(Resources.ExApp_Import_Text, extAppImportControl));

			// default - all disabled
			featureList[0].Enabled = false;
			// Defaults and type rules match ExportFeatures, so a node offers the same import
			// entries as export entries.
			featureList[1].Enabled = false;
			featureList[2].Enabled = false;
			if (TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_Connections_Root ||
				TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_Folder)
			{
				featureList[0].Enabled = true;
				featureList[1].Enabled = true;
			}
			if (TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_ExternalApplications_Root ||
				TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_ExternalApplicationsFolder)
			{
				featureList[2].Enabled = true;
			}

            SelectStandardFileControl restoreControl = new SelectStandardFileControl();
            restoreControl.ExportConfiguration = false;
            restoreControl.ShowOverwriteCheckBox = false;
            // Restore accepts the native backup format and also a third-party XML format.
            restoreControl.FileFilter = "jalraLia backup files (*.vrb)|*.vrb|mRemote XML files (*.xml)|*.xml|All files (*.*)|*.*";
            featureList.Add(new ImportExportData(Resources.Connections_Restore_Text, restoreControl));

            if (StoreProvider is SQLStoreProvider)
            {
                SelectStandardFileControl dbRestoreControl = new SelectStandardFileControl();
                dbRestoreControl.ExportConfiguration = false;
                dbRestoreControl.ShowOverwriteCheckBox = false;
                dbRestoreControl.FileFilter = "jalraLia SQL database backup files (*.vrsb)|*.vrsb|All files (*.*)|*.*";
                featureList.Add(new ImportExportData(Resources.Connections_Restore_DB_Text, dbRestoreControl));
            }

            // check rights
            if (!((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaExportAndImport.ToString()))
            {
                // The same rights rules as for export, applied to the import indices.
                featureList[0].Enabled = false;
                featureList[1].Enabled = false;
                featureList[2].Enabled = false;
            }
            if (!((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(prileno.vCCCommonLib.Factory.Security.SecurityFunctionTypes.jalraLiaBackupAndRestore.ToString()))
            {
                featureList[3].Enabled = false;
                if (StoreProvider is SQLStoreProvider)
                {
                    featureList[4].Enabled = false;
                }
            }

            return featureList;
        }

        /// <summary>
        /// 
        /// </summary>
        public void ImportStart(string featureName, UserControl featureControl)
        {
            if (featureName == Resources.Connections_Import_Text)
            {
                // The overwrite choice from the file control goes with the import; both native
                // imports call the same OnImport with true as the last argument.
                MenuHandler.OnImport(((SelectStandardFileControl)featureControl).FileName, ((SelectStandardFileControl)featureControl).OverwriteData, true);
                return;
            }
            else if (featureName == Resources.Connections_Restore_Text)
            {
                // The flag selects file restore (false) or SQL database restore (true), mirroring
                // the backup flag in ExportStart.
                MenuHandler.OnRestore(((SelectStandardFileControl)featureControl).FileName, false);
                return;
            }
            else if (featureName == Resources.Connections_Restore_DB_Text)
            {
                MenuHandler.OnRestore(((SelectStandardFileControl)featureControl).FileName, true);
                return;
            }
            else if (featureName == Resources.Connections_Import_CSV_Text)
            {
                MenuHandler.OnCSVImport(((SelectStandardFileControl)featureControl).FileName);
                return;
            }
            else if (featureName == Resources.ExApp_Import_Text)
            {
                MenuHandler.OnImport(((SelectStandardFileControl)featureControl).FileName, ((SelectStandardFileControl)featureControl).OverwriteData, true);
            }
        }

		#endregion

        #region ITabPageDoubleClick implementation

        public void DoubleClick()
        {
            // A double click does what the plain Connect entry does for connections, the Start
            // entry for external applications and Properties for credentials; any other type is
            // ignored.
            if (m_TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_Connection)
            {
                if (ProfileData.GetValueAsBoolean(ProfileKeys.NoAccordingOptions))
                    MenuHandler.OnConnectOrOpen(new List<prileno.vCCAPI.ITreeNodeItem>() { m_TabPageData.TreeNodeItem });
                else
                {
                    // The shared options are reset so that flags from the last menu action do not
                    // apply to the double click.
                    ResetConnectionOptions();
                    MenuHandler.OnConnectToServer(new List<prileno.vCCAPI.ITreeNodeItem>() { m_TabPageData.TreeNodeItem }, m_ConnectionOptions);
                }
            }
            else if (m_TabPageData.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_ExternalApplications)
            {
                MenuHandler.OnStartExtApp(new List<prileno.vCCAPI.ITreeNodeItem>() { m_TabPageData.TreeNodeItem }, false, -1);
            }
            else if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPublic ||
                m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_CredentialsPrivate)
            {
                // Related items depend on m_LastUsedSourceControl, so the result can be null when
                // no menu action has run yet.
                MenuHandler.OnShowProperties(m_TabPageData.TreeNodeItem, GetRelatedTreeNodeItemsForProperties(m_TabPageData.TreeNodeItem), -1);
            }
        }

        #endregion

        #region ITabPageHelpTopic members

        /// <summary>
        /// 
        /// </summary>
        public Int32 HelpTopicId
        {
            get
            {
                // Maps the active dock content to a help topic; connection, external-application
                // and overview views share one topic.
                if (m_ConnectionUserControl != null && m_ConnectionUserControl.MyActiveDockControlContent != null)
                {
                    if (m_ConnectionUserControl.MyActiveDockControlContent is ConnectionControl)
                    {
                        return (int)HelpTopics.JALRALIA_CONNECTION_OVERVIEW;
                    }
                    else if (m_ConnectionUserControl.MyActiveDockControlContent is ExternalAppControl)
                    {
                        return (int)HelpTopics.JALRALIA_CONNECTION_OVERVIEW;
                    }
                    else if (m_ConnectionUserControl.MyActiveDockControlContent is OverviewControl)
                    {
                        return (int)HelpTopics.JALRALIA_CONNECTION_OVERVIEW;
                    }
                    else if (m_ConnectionUserControl.MyActiveDockControlContent is ServerLogControl)
                    {
                        return (int)HelpTopics.JALRALIA_DIALOG_LOGBOOK;
                    }
                    else if (m_ConnectionUserControl.MyActiveDockControlContent is ComponentCheckControl)
                    {
                        return (int)HelpTopics.JALRALIA_DIALOG_COMPONENTS_CHECK;
                    }
                    else if (m_ConnectionUserControl.MyActiveDockControlContent is FindInTreeViewControl)
                    {
                        return (int)HelpTopics.JALRALIA_FIND;
                    }
                    else if (m_ConnectionUserControl.MyActiveDockControlContent is MessagesControl)
                    {
                        return (int)HelpTopics.JALRALIA_DIALOG_MESSAGES;
                    }
                    else if (m_ConnectionUserControl.MyActiveDockControlContent is HistoryControl)
                    {
                        return (int)HelpTopics.JALRALIA_DIALOG_HISTORY;
                    }
                    else if (m_ConnectionUserControl.MyActiveDockControlContent is QuickConnectControl)
                    {
                        return (int)HelpTopics.JALRALIA_DIALOG_QUICKCONNECT;
                    }
                }
                // Returned when no control exists, no content is active or no type matches.
                return (int)HelpTopics.JALRALIA_DIALOG_COMPONENTS_CHECK;
            }
        }

        #endregion

		#region ITabPageExport implementation

        /// <summary>
        /// 
        /// </summary>
		public Boolean ExportButtonEnabled()
		{
			// Only sessions turn off the export and import buttons; the features offered are
			// filtered further in ExportFeatures and ImportFeatures.
			if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Session)
				return false;
			return true;
		}

        /// <summary>
        /// 
        /// </summary>
		public Boolean ImportButtonEnabled()
		{
			if (m_TabPageData.TreeNodeItem.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_Session)
				return false;
			return true;
		}
		
		#endregion

        #region IDesktopWndProc implementation

        /// <summary>
        /// called for all wndproc messages, used for activating windows
        /// </summary>
        public void _WndProc(ref System.Windows.Forms.Message m)
        {
            // Window messages are forwarded only once the shared user control exists.
            if (m_ConnectionUserControl != null)
            {
                m_ConnectionUserControl._WndProc(ref m);
            }
        }
        #endregion
    }
}

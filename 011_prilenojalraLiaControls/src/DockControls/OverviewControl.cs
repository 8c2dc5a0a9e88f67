/*
 * Shows a live thumbnail for each connection document in a list view and calls a selection
 * callback when a thumbnail is activated. RefreshThumbnail adds or replaces a picture,
 * RemoveThumbnail drops one, and ChangeThumbnailSize rescales them all by swapping in a new image
 * list. Each list item finds its picture through an image key equal to the document's window
 * handle as a string. Toolbar and tab context-menu commands forward to MenuHandler. The
 * constructor applies the stored profile settings and starts a one-minute timer that forces
 * garbage collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaControls.TabPages;

namespace prileno.jalraLiaControls.DockControls
{
    public partial class OverviewControl : UserControl, IOverviewDocument,IFloatExtension, IDockContextMenu 
    {
        /// <summary>
        /// Backing delegate for the ThumbnailSelected property; listView1_ItemActivate invokes it
        /// with the activated item's connection document.
        /// </summary>
        private event ThumbnailSelectedDelegate m_ThumbnailSelected;

        /// <summary>
        /// A Windows Forms timer, so each Tick runs on the UI thread.
        /// </summary>
        private Timer m_GCCollectTimer;

        public OverviewControl()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because it sets text and images on the
            // designer-created menu items.
            LoadResources();

            contextMenuStripListViewItem.Opening += new CancelEventHandler(contextMenuStrip1_Opening);
            m_GCCollectTimer = new Timer();
            m_GCCollectTimer.Tick += new EventHandler(OnGCCollectTimedEvent);
            // 60000 ms, so one forced collection every minute.
            m_GCCollectTimer.Interval = 60000;
            m_GCCollectTimer.Start();

            // Replaces the designer's image list; at construction the list view has no items, so
            // only the size and the new list change. A stored value outside Small, Medium and
            // Large falls back to 192x144.
            ChangeThumbnailSize((ThumbnailSize)ProfileData.GetValueAsInt32(ProfileKeys.ThumbnailSize));
            // A stored value outside None, Bottom and Top leaves the designer's top-docked toolbar
            // unchanged.
            ChangeToolbarPosition((ToolbarPosition)ProfileData.GetValueAsInt32(ProfileKeys.Overview_ToolbarPosition));

            HelpRequested += new HelpEventHandler(OverviewControl_HelpRequested);
        }

        void OverviewControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            vCCCommonLib.Helper.HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_CONNECTION_OVERVIEW);
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // The Disconnect handler reads SelectedItems[0], so Open and Disconnect are enabled
            // only while an item is selected. The hidden Refresh entries are not touched.
            if (lvThumbnails.SelectedItems.Count < 1)
            {
                toolStripMenuItemDisconnect.Enabled = false;
                toolStripMenuItemOpen.Enabled = false;
                return;
            }
            toolStripMenuItemDisconnect.Enabled = true;
            toolStripMenuItemOpen.Enabled = true;
        }

        private void OnGCCollectTimedEvent(object myObject, EventArgs myEventArgs)
        {
            // Forces a full collection on every timer tick.
            GC.Collect();
        }

        private void LoadResources()
        {
            // Tags the disconnect entry with ContextMenuItemTags.Disconnect.
            toolStripMenuItemDisconnect.Tag = ContextMenuItemTags.Disconnect;

            toolStripMenuItemDisconnect.Text = Resources.Connection_MenuExtension_Disconnect;
            toolStripMenuItemOpen.Text = Resources.OverviewDocument_ContextMenu_Open;
            toolStripMenuItemRefresh.Text = Resources.OverviewDocument_ContextMenu_Refresh;
            toolStripMenuItemRefreshAll.Text = Resources.OverviewDocument_ContextMenu_RefreshAll;
            menConnections.Text = Resources.OverviewDocument_ContextMenu_Connections;
            connectionsToolStripMenuItem.Text = Resources.OverviewDocument_ContextMenu_Connections;
            menExtApps.Text = Resources.OverviewDocument_ContextMenu_ExtApps;
            extAppsToolStripMenuItem.Text = Resources.OverviewDocument_ContextMenu_ExtApps;

            btnDisconnectAllActiveSessions.Text = Resources.OverviewDocument_ContextMenu_DisconnectTotal;
            disconnectAllActiveSessionsToolStripMenuItem.Text = Resources.OverviewDocument_ContextMenu_DisconnectTotal;
            btnCloseAllExtApps.Text = Resources.OverviewDocument_ContextMenu_CloseExtAppsTotal;
            closeAllExtAppsToolStripMenuItem.Text = Resources.OverviewDocument_ContextMenu_CloseExtAppsTotal;
            btnLogOffAllActiveSessions.Text = Resources.OverviewDocument_ContextMenu_LogOffTotal;
            logOffAllActiveSessionsToolStripMenuItem.Text = Resources.OverviewDocument_ContextMenu_LogOffTotal;
            btnLogOffMyActiveSessions.Text = Resources.Connection_MenuExtension_LogOffMyActiveSessions;
            logOffMyActiveSessionsToolStripMenuItem.Text = Resources.Connection_MenuExtension_LogOffMyActiveSessions;
            btnReconnectAllActiveSessions.Text = Resources.OverviewDocument_ContextMenu_ReconnectAllActiveSessions;
            reconnectAllActiveSessionsToolStripMenuItem.Text = Resources.OverviewDocument_ContextMenu_ReconnectAllActiveSessions;
            btnRefreshThumbnails.Text = Resources.OverviewDocument_ContextMenu_RefreshThumbnails;
            refreshThumbnailsToolStripMenuItem.Text = Resources.OverviewDocument_ContextMenu_RefreshThumbnails;

            //Images
            menConnections.Image = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.server_small.ico").ToBitmap();
            // The tab context-menu entries reuse the same bitmap objects as the toolbar buttons.
            connectionsToolStripMenuItem.Image = menConnections.Image;
            menExtApps.Image = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.application_small.ico").ToBitmap();
            extAppsToolStripMenuItem.Image = menExtApps.Image;
        }

        private void listView1_ItemActivate(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item can be selected. Activation with nothing
            // selected does nothing.
            if (lvThumbnails.SelectedItems.Count > 0)
            {
                if (m_ThumbnailSelected != null)
                    m_ThumbnailSelected( (IConnectionDocument)lvThumbnails.SelectedItems[0].Tag);

                // deselect the selected item
                foreach (ListViewItem item in lvThumbnails.Items)
                {
                    // Because the selection is cleared after each activation, the next context
                    // menu opens with Open and Disconnect disabled until the user selects again.
                    item.Selected = false;
                }
            }
        }

        public void SetBackColor(Color color)
        {
            BackColor = color;
            // Assumes the control is already hosted, because Parent is dereferenced directly.
            Parent.BackColor = color;
            toolStripMain.Renderer = new jalraLiaCommonLib.Helper.GradientToolStripRenderer(color, Color.White, Color.Black);
        }

        public void RefreshThumbnail(IConnectionDocument connDoc)
        {
            // If the capture returns null, the list stays exactly as it was.
            Image newImage = ScreenCapture.CaptureWindow(connDoc as Control);

            if (newImage == null)
                return;

            foreach (ListViewItem item in lvThumbnails.Items)
            {

                IntPtr wndHandle = ((IConnectionDocument)item.Tag).WndHandle;
                // Handles are compared as strings, the same form used for the image keys.
                if (wndHandle.ToString() == connDoc.WndHandle.ToString())
                {
                    // The old bitmap is disposed before the new capture is stored at the index
                    // found from the item's key. The caption is re-read from the connection params
                    // on every refresh.
                    imageList1.Images[item.ImageKey].Dispose();
                    imageList1.Images[imageList1.Images.IndexOfKey(item.ImageKey)] = newImage;
                    item.Text = connDoc.ConnectionParams.GeneralParams.ConnectionName;
                    lvThumbnails.Refresh();
                    return;
                }
            }

            // No item matched, so this is a new document. Its image is named after the handle's
            // decimal string, e.g. handle 0x1A2B gives key "6699", and the new item refers to its
            // picture by that key.
            int imageIndex = imageList1.Images.Add(newImage, Color.Transparent);

            string key = connDoc.WndHandle.ToString();

            imageList1.Images.SetKeyName(imageIndex, key);

            ListViewItem newItem = new ListViewItem(connDoc.ConnectionParams.GeneralParams.ConnectionName, key);
            newItem.Tag = connDoc;

            lvThumbnails.Items.Add(newItem);
        }

        public void RemoveThumbnail(IConnectionDocument connDoc)
        {
            foreach (ListViewItem item in lvThumbnails.Items)
            {
                IntPtr wndHandle = ((IConnectionDocument)item.Tag).WndHandle;
                if (wndHandle.ToString() == connDoc.WndHandle.ToString())
                {
                    // The key is read before the item is removed, so the matching image can still
                    // be disposed and removed afterwards.
                    string key = item.ImageKey;

                    // Remove the view item from the list view.
                    item.Remove();

                    // Dispose of item in image list
                    imageList1.Images[key].Dispose();

                    // Remove image from image list using the data view item.
                    imageList1.Images.RemoveByKey(key);
                    lvThumbnails.Refresh();

                    return;
                }
            }
        }

        public void ChangeThumbnailSize(ThumbnailSize thumbnailSize)
        {
            // These defaults cover Medium and any unlisted value. All three sizes keep a 4:3
            // ratio.
            int thumbW = 192;
            int thumbH = 144;

            switch (thumbnailSize)
            {
                case ThumbnailSize.Small:
                    thumbW = 128;
                    thumbH = 96;
                    break;
                case ThumbnailSize.Medium:
                    thumbW = 192;
                    thumbH = 144;
                    break;
                case ThumbnailSize.Large:
                    thumbW = 256;
                    thumbH = 192;
                    break;
            }

            // Static capture sizes, so every later ScreenCapture.CaptureWindow call produces
            // thumbnails of the new size.
            ScreenCapture.ThumbWidth = thumbW;
            ScreenCapture.ThumbHeight = thumbH;

            // The new list is added to the components container, so it is disposed together with
            // the control.
            ImageList newImageList = new ImageList(this.components);
            newImageList.ColorDepth = ColorDepth.Depth32Bit;
            newImageList.ImageSize = new Size(thumbW, thumbH);
            newImageList.TransparentColor = Color.Transparent;

            lvThumbnails.LargeImageList = newImageList;

            // refill image list with thumbnails of newly set size
            foreach (ListViewItem item in lvThumbnails.Items)
            {
                // Each existing image is copied into the new list under the same key, so ImageList
                // stores it at the new ImageSize (for example 192x144 becomes 256x192 for Large).
                // The old bitmap is then disposed and the item's key is reassigned so it resolves
                // against the new list.
                string ImageKey = item.ImageKey;
                Image img = imageList1.Images[ImageKey];
                int imageIndex = newImageList.Images.Add(img, Color.Transparent);

                newImageList.Images.SetKeyName(imageIndex, ImageKey);
                imageList1.Images[ImageKey].Dispose();
                item.ImageKey = ImageKey;
            }

            // After the swap, imageList1 points to the new list, so later calls to
            // RefreshThumbnail and RemoveThumbnail act on the resized images.
            imageList1.Images.Clear();
            imageList1 = newImageList;
        }

        public void ChangeToolbarPosition(ToolbarPosition toolbarPosition)
        {
            switch (toolbarPosition)
            {
                // None both hides and disables the toolbar. The list view fills the freed space
                // because it is docked Fill.
                case ToolbarPosition.None:
                    toolStripMain.Dock = DockStyle.None;
                    toolStripMain.Visible = false;
                    toolStripMain.Enabled = false;
                    break;
                case ToolbarPosition.Bottom:
                    toolStripMain.Dock = DockStyle.Bottom;
                    toolStripMain.Visible = true;
                    toolStripMain.Enabled = true;
                    break;
                case ToolbarPosition.Top:
                    toolStripMain.Dock = DockStyle.Top;
                    toolStripMain.Visible = true;
                    toolStripMain.Enabled = true;
                    break;
            }

        }

        public ThumbnailSelectedDelegate ThumbnailSelected
        {
            // Assignment replaces the whole delegate, so only the most recently set callback is
            // invoked.
            set { m_ThumbnailSelected = value; }
            get { return m_ThumbnailSelected; }
        }

        private void toolStripMenuItemOpen_Click(object sender, EventArgs e)
        {
            // Open reuses the activation path with null arguments. That handler ignores both
            // arguments and reads the current selection.
            listView1_ItemActivate(null, null);
        }

        private void toolStripMenuItemDisconnect_Click(object sender, EventArgs e)
        {
            // Relies on the Opening handler, which enables this entry only while an item is
            // selected.
            MenuHandler.OnDisconnectFromServer((IConnectionDocument)lvThumbnails.SelectedItems[0].Tag);
        }

        private void toolStripMenuItemRefresh_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItemRefreshAll_Click(object sender, EventArgs e)
        {

        }

        private void OverviewDockContent_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Both the toolbar button and the matching tab context-menu item are wired to this
        /// handler, as are the handlers below.
        /// </summary>
        private void btnDisconnectAllActiveSessions_Click(object sender, EventArgs e)
        {
            MenuHandler.OnDisconnectTotal();
        }

        private void btnLogOffAllActiveSessions_Click(object sender, EventArgs e)
        {
            MenuHandler.OnLogOffTotal();
        }

        private void btnLogOffMyActiveSessions_Click(object sender, EventArgs e)
        {
            // Passes the connection manager's whole ConnectionDocuments collection, with false as
            // the first argument.
            MenuHandler.OnLogOffOrSendMessageAll(false, MenuHandler.ConnectionManager.ConnectionDocuments);
        }

        private void btnCloseAllExtApps_Click(object sender, EventArgs e)
        {
            MenuHandler.OnCloseExtAppsTotal();
        }

        private void btnRefreshThumbnails_Click(object sender, EventArgs e)
        {
            // Refreshes through MenuHandler with true as the argument, not through this control
            // directly.
            MenuHandler.OnRefreshThumbnails(true);
        }

        private void btnReconnectAllActiveSessions_Click(object sender, EventArgs e)
        {
            MenuHandler.OnReconnectTotal();
        }

        #region IFloatExtension Member

        /// <summary>
        /// Stored only, and returned unchanged by FloatWindowIcon.
        /// </summary>
        private Icon m_OverviewIcon;
        public Icon FloatWindowIcon
        {
            get
            {
                return m_OverviewIcon;
            }
            set
            {
                m_OverviewIcon = value;
            }
        }

        #endregion
        #region IDockContextMenu Member

        ContextMenuStrip IDockContextMenu.ContextMenuStrip
        {
            // Gives the dock tab the tab-actions menu, which repeats the toolbar's Connections and
            // Ext. Apps commands.
            get { return this.contextMenuStripTabActions; }
        }
        #endregion
    }
}

/*
 * Shows one thumbnail per connection document in a docked pane and lets the user act on those
 * connections. RefreshThumbnail captures a connection window and either replaces that connection's
 * image or adds a new list item. RemoveThumbnail drops both the item and its image, and
 * ChangeThumbnailSize rebuilds the image list at new dimensions. Items and images are linked by
 * one key, the text of the connection's window handle, stored as both the item's ImageKey and the
 * image's key name. Activating an item passes the connection document held in its Tag to the
 * ThumbnailSelected delegate. Toolbar and menu commands are forwarded to MenuHandler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Helper;

namespace prileno.jalraLiaControls.TabPages
{
    public partial class OverviewDockContent : DockContent, IOverviewDocument
    {
        /// <summary>
        /// Holds whatever the ThumbnailSelected property assigns; listView1_ItemActivate invokes it
        /// only when it is not null.
        /// </summary>
        private event ThumbnailSelectedDelegate m_ThumbnailSelected;
        /// <summary>
        /// Windows Forms timer, so its Tick runs GC.Collect on the UI thread, between other UI
        /// messages.
        /// </summary>
        private System.Windows.Forms.Timer m_GCCollectTimer;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public OverviewDockContent()
        {
            // Must run first, because every later step in the constructor uses the controls and
            // the components container created here.
            InitializeComponent();
            
            // The module icon is rebuilt at 16x16; DockStateChanged later copies this icon onto
            // the float window.
            this.Icon = new Icon(ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia,
                "prileno.jalraLiaResources.Icons.plasma_tv.ico"), new Size(16, 16));            
            // Replaces the designer's captions and toolbar images with resource strings and module
            // icons.
            this.LoadResources();

            //handle opening context menu
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);

            // Force a garbage collection every minute
            m_GCCollectTimer = new System.Windows.Forms.Timer();
            m_GCCollectTimer.Tick += new EventHandler(OnGCCollectTimedEvent);
            // 60000 ms, so a collection runs once a minute for as long as the timer is started.
            m_GCCollectTimer.Interval = 60000;
            m_GCCollectTimer.Start();

            // Swaps the designer's 192x144 image list for one sized by the saved setting; the list
            // view is still empty here, so no images are copied.
            this.ChangeThumbnailSize(SettingManager.ThumbnailSize);
            this.ChangeToolbarPosition(SettingManager.ToolbarPosition);
        }

        #region Menu Handlers

        /// <summary>
        /// Open and Disconnect both read SelectedItems[0], so they are enabled only while an item
        /// is selected; with nothing selected they stay greyed out.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            //disable item if no item was selected
            if (lvThumbnails.SelectedItems.Count < 1)
            {
                toolStripMenuItemDisconnect.Enabled = false;
                toolStripMenuItemOpen.Enabled = false;
            }
            else
            {
                toolStripMenuItemDisconnect.Enabled = true;
                toolStripMenuItemOpen.Enabled = true;
            }
        }

        #endregion

        private void OnGCCollectTimedEvent(object myObject, EventArgs myEventArgs)
        {
            GC.Collect();
        }

        #region Properties

        ///<summary>Interactionevent with owning Mainwindow</summary>
        public ThumbnailSelectedDelegate ThumbnailSelected
        {
            get { return m_ThumbnailSelected; }
            // Assignment replaces any earlier handler instead of combining with it.
            set { m_ThumbnailSelected = value; }
        }

        /// <summary>
        /// Load Resources
        /// </summary>
        private void LoadResources()
        {
            //labels
            this.TabText = Properties.Resources.OverviewDocument_Title_Text;
            toolStripMenuItemDisconnect.Tag = ContextMenuItemTags.Disconnect;
            toolStripMenuItemDisconnect.Text = Properties.Resources.Connection_MenuExtension_Disconnect;
            toolStripMenuItemOpen.Text = Properties.Resources.OverviewDocument_ContextMenu_Open;
            toolStripMenuItemRefresh.Text = Properties.Resources.OverviewDocument_ContextMenu_Refresh;
            toolStripMenuItemRefreshAll.Text = Properties.Resources.OverviewDocument_ContextMenu_RefreshAll;
            this.menConnections.Text = Properties.Resources.OverviewDocument_ContextMenu_Connections;
            this.menExtApps.Text = Properties.Resources.OverviewDocument_ContextMenu_ExtApps;
            btnDisconnectAllActiveSessions.Text = Properties.Resources.OverviewDocument_ContextMenu_DisconnectTotal;
            btnCloseAllExtApps.Text = Properties.Resources.OverviewDocument_ContextMenu_CloseExtAppsTotal;
            btnLogOffAllActiveSessions.Text = Properties.Resources.OverviewDocument_ContextMenu_LogOffTotal;
            btnLogOffMyActiveSessions.Text = Properties.Resources.Connection_MenuExtension_LogOffMyActiveSessions;
            btnReconnectAllActiveSessions.Text = Properties.Resources.OverviewDocument_ContextMenu_ReconnectAllActiveSessions;
            btnRefreshThumbnails.Text = Properties.Resources.OverviewDocument_ContextMenu_RefreshThumbnails;
            //ico
            this.menConnections.Image = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia,
                "prileno.jalraLiaResources.Icons.server_small.ico").ToBitmap();
            this.menExtApps.Image = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia,
                                                                     "prileno.jalraLiaResources.Icons.application_small.ico").ToBitmap();
        }

        #endregion

        #region Event Handlers
        
        /// <summary>
        /// Set window size and icon on float
        /// </summary>
        private void OverviewDockContent_DockStateChanged(object sender, EventArgs e)
        {
            // Only the Float state is handled; docking back into a document area changes nothing
            // here.
            if (this.DockState == DockState.Float)
            {
                // FloatWindow is cast to Form so its icon, border, bounds and taskbar entry can be
                // set; the window is placed at the screen origin at 500x500.
                Form parent = (Form)this.Pane.FloatWindow;
                parent.Icon = this.Icon;
                parent.WindowState = FormWindowState.Normal;
                parent.FormBorderStyle = FormBorderStyle.Sizable;
                parent.Bounds = new Rectangle(0, 0, 500, 500);
                
                parent.ShowInTaskbar = true;
            }            
        }

        /// <summary>
        /// item was clicked
        /// </summary>
        private void listView1_ItemActivate(object sender, EventArgs e)
        {
            // With OneClick activation, one click raises this; the Open menu item also calls it
            // with null arguments, which are not used.
            if (lvThumbnails.SelectedItems.Count > 0)
            {
                // raise event
                if (m_ThumbnailSelected != null)
                {
                    // Tag holds the connection document stored by RefreshThumbnail, so the cast
                    // gets back the same object.
                    m_ThumbnailSelected((IConnectionDocument)lvThumbnails.SelectedItems[0].Tag);
                }

                // deselect item
                foreach (ListViewItem curItem in lvThumbnails.Items)
                {
                    // Clearing every selection leaves the list showing no selected item after the
                    // event is raised.
                    curItem.Selected = false;
                }
            }
        }

        #endregion
        
        #region "interface functions"

        ///<summary>Refresh the thumbnail of the given connection document</summary>
        public void RefreshThumbnail(IConnectionDocument connDoc)
        {
            // create new image
            Image thumbnail = ScreenCapture.CaptureWindow((Control)connDoc);
            // A failed capture leaves any existing thumbnail and caption unchanged.
            if (thumbnail == null)
                return;

            // add to list
            bool found = false;

            // Linear search; items are matched by the text of the window handle, not by object
            // reference.
            foreach (ListViewItem curItem in lvThumbnails.Items)
            {
                if (((IConnectionDocument)curItem.Tag).WndHandle.ToString() == connDoc.WndHandle.ToString())
                {
                    // remove old image
                    imageList1.Images[curItem.ImageKey].Dispose();
                    // set the new image
                    imageList1.Images[imageList1.Images.IndexOfKey(curItem.ImageKey)] = thumbnail;
                    // The caption is refreshed as well, so a changed connection name shows on the
                    // next refresh.
                    curItem.Text = connDoc.ConnectionParams.GeneralParams.ConnectionName;
                    found = true;
                    // redraw listview
                    lvThumbnails.Refresh();
                    // Only the first match is updated; the handle key is meant to identify one
                    // item.
                    break;
                }
            }

            // Item not found, add to list
            if (!found)
            {
                // create new image
                int index = imageList1.Images.Add(thumbnail, Color.Transparent);
                // The handle text becomes the image key and, through the ListViewItem constructor,
                // the item's ImageKey, which RemoveThumbnail and ChangeThumbnailSize later use to
                // find the image.
                string indexStr = connDoc.WndHandle.ToString();
                imageList1.Images.SetKeyName(index, indexStr);

                // create the new item
                ListViewItem new_item = new ListViewItem(connDoc.ConnectionParams.GeneralParams.ConnectionName, indexStr);
                // Keeps the connection document on the item for activation, disconnect and handle
                // matching.
                new_item.Tag = connDoc;
                lvThumbnails.Items.Add(new_item);
            }
        }

        ///<summary>Remove the thumbnail of the given connection document</summary>
        public void RemoveThumbnail(IConnectionDocument connDoc)
        {
            // When no item carries this handle, nothing is removed.
            foreach (ListViewItem curItem in lvThumbnails.Items)
            {
                if (((IConnectionDocument) curItem.Tag).WndHandle.ToString() == connDoc.WndHandle.ToString())
                {
                    // The key is read before the item is removed so the matching image can still
                    // be found afterwards.
                    string imageKey = curItem.ImageKey;
                    curItem.Remove();
                    // remove thumb from listview
                    imageList1.Images[imageKey].Dispose();
                    // Removing by key keeps the other images' keys valid for their items.
                    imageList1.Images.RemoveByKey(imageKey);
                    // repaint
                    lvThumbnails.Refresh();
                    // end search
                    break;
                }
            }
        }
        ///<summary>Change thumbnail size</summary>
        public void ChangeThumbnailSize(ThumbnailSize thumbnailSize)
        {
            // set thumb sizes
            int width = 192;
            // These defaults equal Medium and also apply to any value that none of the cases
            // match.
            int height = 144;

            switch (thumbnailSize)
            {
                case ThumbnailSize.Small:
                    width = 128;
                    height = 96;
                    break;
                case ThumbnailSize.Medium:
                    width = 192;
                    height = 144;
                    break;
                case ThumbnailSize.Large:
                    width = 256;
                    height = 192;
                    break;
            }

            // Later captures by ScreenCapture use these static sizes, so new thumbnails match the
            // rebuilt list.
            prileno.jalraLiaCommonLib.Helper.ScreenCapture.ThumbWidth = width;
            prileno.jalraLiaCommonLib.Helper.ScreenCapture.ThumbHeight = height;

            // recreate thumbnails
            ImageList new_imageList = new ImageList(this.components);
            new_imageList.ColorDepth = ColorDepth.Depth32Bit;
            // Examples: Small gives 128x96, Medium gives 192x144 and Large gives 256x192.
            new_imageList.ImageSize = new Size(width, height);
            new_imageList.TransparentColor = Color.Transparent;
            // set new imagelist 
            lvThumbnails.LargeImageList = new_imageList;
            
            // recreate images
            foreach (ListViewItem curItem in lvThumbnails.Items)
            {
                string imageKey = curItem.ImageKey;
                Image image = imageList1.Images[imageKey];
                // Each existing image is copied into the new list under the same key, so the
                // item-to-image link survives the resize.
                int index = new_imageList.Images.Add(image, Color.Transparent);
                new_imageList.Images.SetKeyName(index, imageKey);
                imageList1.Images[imageKey].Dispose();
                // Setting the key again makes the item look up its image in the newly assigned
                // list.
                curItem.ImageKey = imageKey;
            }

            // clear old list images
            imageList1.Images.Clear();
            // The field must point at the new list, or later refresh and remove calls would look
            // in the emptied old one.
            imageList1 = new_imageList;
        }

        /// <summary>
        /// Change the position of the toolstrip
        /// </summary>
        public void ChangeToolbarPosition(prileno.jalraLiaCommonLib.ToolbarPosition toolbarPosition)
        {
            // Off hides and disables the toolbar; any value that no case matches leaves its
            // position unchanged.
            switch (toolbarPosition)
            {
                case prileno.jalraLiaCommonLib.ToolbarPosition.Off:
                    this.toolStripMain.Dock = DockStyle.None;
                    this.toolStripMain.Visible = false;
                    this.toolStripMain.Enabled = false;
                    break;
                case prileno.jalraLiaCommonLib.ToolbarPosition.Bottom:
                    this.toolStripMain.Dock = DockStyle.Bottom;
                    this.toolStripMain.Visible = true;
                    this.toolStripMain.Enabled = true;
                    break;
                case prileno.jalraLiaCommonLib.ToolbarPosition.Top:
                    this.toolStripMain.Dock = DockStyle.Top;
                    this.toolStripMain.Visible = true;
                    this.toolStripMain.Enabled = true;
                    break;
            }
        }
        #endregion

        
        private void toolStripMenuItemOpen_Click(object sender, EventArgs e)
        {
            // Reuses the activation path, so Open and a click behave the same.
            listView1_ItemActivate(null,null);
        }

        private void toolStripMenuItemDisconnect_Click(object sender, EventArgs e)
        {
            // Uses the first selected item; the Opening handler keeps this item disabled when
            // nothing is selected.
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
                TabGradient tabActiveGradient = null;

                // The document's own tab skin takes priority; the dock panel's document tab
                // gradient is only the fallback.
                if (this.TabSkin != null && this.TabSkin.ActiveTabGradient != null)
                    tabActiveGradient = this.TabSkin.ActiveTabGradient;
                else if (this.DockPanel != null && this.DockPanel.Skin != null)
                    tabActiveGradient = this.DockPanel.Skin.DockPaneStripSkin.DocumentGradient.ActiveTabGradient;                                
                
                // With no gradient found, the toolbar keeps its default renderer; otherwise the
                // end and start colours are passed to the renderer in that order.
                if (tabActiveGradient != null)
                toolStripMain.Renderer = new prileno.jalraLiaCommonLib.Helper.GradientToolStripRenderer(tabActiveGradient.EndColor,
                                                                                                     tabActiveGradient.StartColor,
                                                                                                     tabActiveGradient.TextColor);
        }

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
            // Passes false together with all connection documents known to MenuHandler's
            // ConnectionManager.
            MenuHandler.OnLogOffOrSendMessageAll(false, MenuHandler.ConnectionManager.ConnectionDocuments);
        }

        private void btnCloseAllExtApps_Click(object sender, EventArgs e)
        {
            MenuHandler.OnCloseExtAppsTotal();
        }

        private void btnRefreshThumbnails_Click(object sender, EventArgs e)
        {
            // Each toolbar command only forwards to MenuHandler; this one passes true.
            MenuHandler.OnRefreshThumbnails(true);
        }

        private void btnReconnectAllActiveSessions_Click(object sender, EventArgs e)
        {
            MenuHandler.OnReconnectTotal();
        }
    }
} 

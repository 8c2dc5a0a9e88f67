namespace prileno.jalraLiaControls.TabPages
{
    partial class OverviewDockContent
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverviewDockContent));
            this.lvThumbnails = new System.Windows.Forms.ListView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.menConnections = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnDisconnectAllActiveSessions = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLogOffAllActiveSessions = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLogOffMyActiveSessions = new System.Windows.Forms.ToolStripMenuItem();
            this.btnReconnectAllActiveSessions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRefreshThumbnails = new System.Windows.Forms.ToolStripMenuItem();
            this.menExtApps = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnCloseAllExtApps = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRefreshAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvThumbnails
            // 
            this.lvThumbnails.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvThumbnails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvThumbnails.ContextMenuStrip = this.contextMenuStrip1;
            this.lvThumbnails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvThumbnails.GridLines = true;
            this.lvThumbnails.LargeImageList = this.imageList1;
            this.lvThumbnails.Location = new System.Drawing.Point(0, 25);
            this.lvThumbnails.MultiSelect = false;
            this.lvThumbnails.Name = "lvThumbnails";
            this.lvThumbnails.Size = new System.Drawing.Size(857, 433);
            this.lvThumbnails.TabIndex = 0;
            this.lvThumbnails.UseCompatibleStateImageBehavior = false;
            this.lvThumbnails.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpen,
            this.toolStripMenuItemDisconnect,
            this.toolStripMenuItemRefresh,
            this.toolStripMenuItemRefreshAll});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(134, 92);
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemOpen.Text = "Open";
            this.toolStripMenuItemOpen.Click += new System.EventHandler(this.toolStripMenuItemOpen_Click);
            // 
            // toolStripMenuItemDisconnect
            // 
            this.toolStripMenuItemDisconnect.Name = "toolStripMenuItemDisconnect";
            this.toolStripMenuItemDisconnect.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemDisconnect.Text = "Disconnect";
            this.toolStripMenuItemDisconnect.Click += new System.EventHandler(this.toolStripMenuItemDisconnect_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(192, 144);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menConnections,
            this.menExtApps});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(857, 25);
            this.toolStripMain.TabIndex = 1;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // menConnections
            // 
            this.menConnections.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDisconnectAllActiveSessions,
            this.btnReconnectAllActiveSessions,
            this.toolStripSeparator2,
            this.btnLogOffAllActiveSessions,
            this.btnLogOffMyActiveSessions,
            this.toolStripSeparator1,
            this.btnRefreshThumbnails});
            this.menConnections.Image = ((System.Drawing.Image)(resources.GetObject("menConnections.Image")));
            this.menConnections.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menConnections.Name = "menConnections";
            this.menConnections.Size = new System.Drawing.Size(103, 22);
            this.menConnections.Text = "Connections";
            // 
            // btnDisconnectAllActiveSessions
            // 
            this.btnDisconnectAllActiveSessions.Name = "btnDisconnectAllActiveSessions";
            this.btnDisconnectAllActiveSessions.Size = new System.Drawing.Size(228, 22);
            this.btnDisconnectAllActiveSessions.Text = "Disconnect all active sessions";
            this.btnDisconnectAllActiveSessions.Click += new System.EventHandler(this.btnDisconnectAllActiveSessions_Click);
            // 
            // btnLogOffAllActiveSessions
            // 
            this.btnLogOffAllActiveSessions.Name = "btnLogOffAllActiveSessions";
            this.btnLogOffAllActiveSessions.Size = new System.Drawing.Size(228, 22);
            this.btnLogOffAllActiveSessions.Text = "Log off all active sessions";
            this.btnLogOffAllActiveSessions.Click += new System.EventHandler(this.btnLogOffAllActiveSessions_Click);
            // 
            // btnLogOffMyActiveSessions
            // 
            this.btnLogOffMyActiveSessions.Name = "btnLogOffMyActiveSessions";
            this.btnLogOffMyActiveSessions.Size = new System.Drawing.Size(228, 22);
            this.btnLogOffMyActiveSessions.Text = "Log off my active sessions";
            this.btnLogOffMyActiveSessions.Click += new System.EventHandler(this.btnLogOffMyActiveSessions_Click);
            // 
            // btnReconnectAllActiveSessions
            // 
            this.btnReconnectAllActiveSessions.Name = "btnReconnectAllActiveSessions";
            this.btnReconnectAllActiveSessions.Size = new System.Drawing.Size(228, 22);
            this.btnReconnectAllActiveSessions.Text = "Reconnect all active sessions";
            this.btnReconnectAllActiveSessions.Click += new System.EventHandler(this.btnReconnectAllActiveSessions_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(225, 6);
            // 
            // btnRefreshThumbnails
            // 
            this.btnRefreshThumbnails.Name = "btnRefreshThumbnails";
            this.btnRefreshThumbnails.Size = new System.Drawing.Size(228, 22);
            this.btnRefreshThumbnails.Text = "Refresh Thumbnails";
            this.btnRefreshThumbnails.Click += new System.EventHandler(this.btnRefreshThumbnails_Click);
            // 
            // menExtApps
            // 
            this.menExtApps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCloseAllExtApps});
            this.menExtApps.Image = ((System.Drawing.Image)(resources.GetObject("menExtApps.Image")));
            this.menExtApps.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menExtApps.Name = "menExtApps";
            this.menExtApps.Size = new System.Drawing.Size(84, 22);
            this.menExtApps.Text = "Ext. Apps";
            // 
            // btnCloseAllExtApps
            // 
            this.btnCloseAllExtApps.Name = "btnCloseAllExtApps";
            this.btnCloseAllExtApps.Size = new System.Drawing.Size(169, 22);
            this.btnCloseAllExtApps.Text = "Close all Ext. Apps";
            this.btnCloseAllExtApps.Click += new System.EventHandler(this.btnCloseAllExtApps_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(225, 6);
            // 
            // toolStripMenuItemRefresh
            // 
            this.toolStripMenuItemRefresh.Name = "toolStripMenuItemRefresh";
            this.toolStripMenuItemRefresh.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemRefresh.Text = "Refresh";
            this.toolStripMenuItemRefresh.Visible = false;
            this.toolStripMenuItemRefresh.Click += new System.EventHandler(this.toolStripMenuItemRefresh_Click);
            // 
            // toolStripMenuItemRefreshAll
            // 
            this.toolStripMenuItemRefreshAll.Name = "toolStripMenuItemRefreshAll";
            this.toolStripMenuItemRefreshAll.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemRefreshAll.Text = "Refresh all";
            this.toolStripMenuItemRefreshAll.Visible = false;
            this.toolStripMenuItemRefreshAll.Click += new System.EventHandler(this.toolStripMenuItemRefreshAll_Click);
            // 
            // OverviewDockContent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(857, 458);
            this.CloseButton = false;
            this.Controls.Add(this.lvThumbnails);
            this.Controls.Add(this.toolStripMain);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "OverviewDockContent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "OverviewDockContent";
            this.Text = "OverviewDockContent";
            this.Shown += new System.EventHandler(this.OverviewDockContent_Shown);
            this.DockStateChanged += new System.EventHandler(this.OverviewDockContent_DockStateChanged);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvThumbnails;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDisconnect;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRefresh;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRefreshAll;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripDropDownButton menConnections;
        private System.Windows.Forms.ToolStripDropDownButton menExtApps;
        private System.Windows.Forms.ToolStripMenuItem btnDisconnectAllActiveSessions;
        private System.Windows.Forms.ToolStripMenuItem btnLogOffAllActiveSessions;
        private System.Windows.Forms.ToolStripMenuItem btnLogOffMyActiveSessions;
        private System.Windows.Forms.ToolStripMenuItem btnCloseAllExtApps;
        private System.Windows.Forms.ToolStripMenuItem btnReconnectAllActiveSessions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem btnRefreshThumbnails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}

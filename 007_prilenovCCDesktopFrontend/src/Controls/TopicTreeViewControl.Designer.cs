using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using prileno.vCCAPI;

namespace prileno.vCCDesktopFrontend.Controls
{
    public partial class TopicTreeViewControl : UserControl, ITopicTreeView
    {
        /// <summary>
        /// Item order in AddRange sets menu order; the debug entry starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_treeViewDataItems = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorLock = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemUnlock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorHistory = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.treeNodeItemInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorkerDeleteItems = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerNewItems = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_treeViewDataItems
            // 
            this.m_treeViewDataItems.AllowDrop = true;
            this.m_treeViewDataItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_treeViewDataItems.ContextMenuStrip = this.contextMenuStrip1;
            this.m_treeViewDataItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeViewDataItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_treeViewDataItems.HideSelection = false;
            this.m_treeViewDataItems.LabelEdit = true;
            this.m_treeViewDataItems.Location = new System.Drawing.Point(0, 0);
            this.m_treeViewDataItems.Name = "m_treeViewDataItems";
            this.m_treeViewDataItems.ShowNodeToolTips = true;
            this.m_treeViewDataItems.Size = new System.Drawing.Size(320, 416);
            this.m_treeViewDataItems.TabIndex = 5;
            this.m_treeViewDataItems.Tag = "TreeViewControl";
            this.m_treeViewDataItems.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_treeViewDataItems_AfterSelect);
            // 
            // contextMenuStrip1
            // 
            // The shortcut is set before the item joins the menu: Mono registers it only then.
            this.treeNodeItemInfoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItemSave,
            this.toolStripMenuItemRename,
            this.toolStripMenuItemDelete,
            this.toolStripSeparator2,
            this.toolStripMenuItemCut,
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemPaste,
            this.toolStripSeparatorLock,
            this.toolStripMenuItemUnlock,
            this.toolStripMenuItemLock,
            this.toolStripSeparatorHistory,
            this.toolStripMenuItemHistory,
            this.toolStripSeparator5,
            this.toolStripMenuItemImport,
            this.toolStripMenuItemExport,
            this.toolStripMenuItemPrint,
            this.treeNodeItemInfoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(202, 342);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.newToolStripMenuItem.Tag = "Always";
            this.newToolStripMenuItem.Text = "New";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(198, 6);
            this.toolStripSeparator1.Tag = "Always";
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemSave.Tag = "Always";
            this.toolStripMenuItemSave.Text = "Save";
            this.toolStripMenuItemSave.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripMenuItemRename
            // 
            this.toolStripMenuItemRename.Name = "toolStripMenuItemRename";
            this.toolStripMenuItemRename.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemRename.Tag = "Always";
            this.toolStripMenuItemRename.Text = "Rename";
            this.toolStripMenuItemRename.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemDelete.Tag = "Always";
            this.toolStripMenuItemDelete.Text = "Delete";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(198, 6);
            this.toolStripSeparator2.Tag = "Always";
            // 
            // toolStripMenuItemCut
            // 
            this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
            this.toolStripMenuItemCut.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemCut.Tag = "Always";
            this.toolStripMenuItemCut.Text = "Cut";
            this.toolStripMenuItemCut.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemCopy.Tag = "Always";
            this.toolStripMenuItemCopy.Text = "Copy";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // toolStripMenuItemPaste
            // 
            this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
            this.toolStripMenuItemPaste.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemPaste.Tag = "Always";
            this.toolStripMenuItemPaste.Text = "Paste";
            this.toolStripMenuItemPaste.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparatorLock
            // 
            this.toolStripSeparatorLock.Name = "toolStripSeparatorLock";
            this.toolStripSeparatorLock.Size = new System.Drawing.Size(198, 6);
            this.toolStripSeparatorLock.Tag = "Always";
            // 
            // toolStripMenuItemUnlock
            // 
            this.toolStripMenuItemUnlock.Name = "toolStripMenuItemUnlock";
            this.toolStripMenuItemUnlock.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemUnlock.Tag = "Always";
            this.toolStripMenuItemUnlock.Text = "Unlock";
            this.toolStripMenuItemUnlock.Click += new System.EventHandler(this.unlockToolStripMenuItem_Click);
            // 
            // toolStripMenuItemLock
            // 
            this.toolStripMenuItemLock.Name = "toolStripMenuItemLock";
            this.toolStripMenuItemLock.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemLock.Tag = "Always";
            this.toolStripMenuItemLock.Text = "Lock";
            this.toolStripMenuItemLock.Click += new System.EventHandler(this.lockToolStripMenuItem_Click);
            // 
            // toolStripSeparatorHistory
            // 
            this.toolStripSeparatorHistory.Name = "toolStripSeparatorHistory";
            this.toolStripSeparatorHistory.Size = new System.Drawing.Size(198, 6);
            this.toolStripSeparatorHistory.Tag = "Always";
            // 
            // toolStripMenuItemHistory
            // 
            this.toolStripMenuItemHistory.Name = "toolStripMenuItemHistory";
            this.toolStripMenuItemHistory.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemHistory.Tag = "Always";
            this.toolStripMenuItemHistory.Text = "History";
            this.toolStripMenuItemHistory.Click += new System.EventHandler(this.toolStripMenuItemHistory_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(198, 6);
            this.toolStripSeparator5.Tag = "Always";
            // 
            // toolStripMenuItemImport
            // 
            this.toolStripMenuItemImport.Name = "toolStripMenuItemImport";
            this.toolStripMenuItemImport.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemImport.Tag = "Always";
            this.toolStripMenuItemImport.Text = "Import";
            this.toolStripMenuItemImport.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // toolStripMenuItemExport
            // 
            this.toolStripMenuItemExport.Name = "toolStripMenuItemExport";
            this.toolStripMenuItemExport.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemExport.Tag = "Always";
            this.toolStripMenuItemExport.Text = "Export";
            this.toolStripMenuItemExport.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // toolStripMenuItemPrint
            // 
            this.toolStripMenuItemPrint.Name = "toolStripMenuItemPrint";
            this.toolStripMenuItemPrint.Size = new System.Drawing.Size(201, 22);
            this.toolStripMenuItemPrint.Tag = "Always";
            this.toolStripMenuItemPrint.Text = "Print";
            this.toolStripMenuItemPrint.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // treeNodeItemInfoToolStripMenuItem
            // 
            this.treeNodeItemInfoToolStripMenuItem.Name = "treeNodeItemInfoToolStripMenuItem";
            this.treeNodeItemInfoToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.treeNodeItemInfoToolStripMenuItem.Tag = "Always";
            this.treeNodeItemInfoToolStripMenuItem.Text = "TreeNodeItem-Info";
            this.treeNodeItemInfoToolStripMenuItem.ToolTipText = "ONLY DEBUG INFO";
            this.treeNodeItemInfoToolStripMenuItem.Visible = false;
            this.treeNodeItemInfoToolStripMenuItem.Click += new System.EventHandler(this.treeNodeItemInfoToolStripMenuItem_Click);
            // 
            // backgroundWorkerDeleteItems
            // 
            this.backgroundWorkerDeleteItems.WorkerReportsProgress = true;
            this.backgroundWorkerDeleteItems.WorkerSupportsCancellation = true;
            // 
            // backgroundWorkerNewItems
            // 
            this.backgroundWorkerNewItems.WorkerReportsProgress = true;
            this.backgroundWorkerNewItems.WorkerSupportsCancellation = true;
            // 
            // TopicTreeViewControl
            // 
            this.Controls.Add(this.m_treeViewDataItems);
            this.Name = "TopicTreeViewControl";
            this.Size = new System.Drawing.Size(320, 416);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

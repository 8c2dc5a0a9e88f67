/*
 * Shows every lock returned by LockDb as a tree, with one node per lock owner and the locked items
 * beneath it, and lets the user release a single lock or all locks of one owner. The constructor
 * wires the events, fills the tree through LoadLockedItems and then applies localized texts and
 * adds the tree images. Image index 0 marks owner nodes and index 1 marks item nodes, and
 * buttonRemove_Click uses that index to tell the two apart. Each item node holds a TreeNodeItem in
 * its Tag with the lock id and object type needed to unlock it. After every release, a change-log
 * entry is written and the tree is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using prileno.vCCAPI;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.CommonLib.Helper;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	public class DialogLockAdministration : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		System.Windows.Forms.Panel panel2;
		System.Windows.Forms.Button buttonClose;
		System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.GroupBox groupBoxTitle;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ImageList imageList1;

		#region Constructor

		public DialogLockAdministration()
		{
			InitializeComponent();
			HelpRequested += new HelpEventHandler(DialogLockAdministration_HelpRequested);
			HelpButtonClicked += new System.ComponentModel.CancelEventHandler(DialogLockAdministration_HelpButtonClicked);
			
			treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
			treeView1.ShowNodeToolTips = true;

			LoadLockedItems();
			UpdateUICulture();
		}

		#endregion Constructor

		#region Help

		private void DialogLockAdministration_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpTopic(1006);
		}

		private void DialogLockAdministration_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// F1 and the title-bar help button open the same topic; passing nulls works because
			// the handler never reads its arguments.
			DialogLockAdministration_HelpButtonClicked(null, null);
		}

		#endregion Help

		/// <summary>
		/// The local dispose method.
		/// </summary>
		/// <param name="disposing">True if this component is disposed.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.groupBoxTitle = new System.Windows.Forms.GroupBox();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.groupBoxTitle.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupBoxTitle
			// 
			this.groupBoxTitle.Controls.Add(this.treeView1);
			this.groupBoxTitle.Controls.Add(this.panel2);
			this.groupBoxTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTitle.Location = new System.Drawing.Point(8, 8);
			this.groupBoxTitle.Name = "groupBoxTitle";
			this.groupBoxTitle.Padding = new System.Windows.Forms.Padding(8);
			this.groupBoxTitle.Size = new System.Drawing.Size(701, 363);
			this.groupBoxTitle.TabIndex = 4;
			this.groupBoxTitle.TabStop = false;
			this.groupBoxTitle.Text = "List of all locked items grouped by user name:";
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(8, 21);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.Size = new System.Drawing.Size(577, 334);
			this.treeView1.TabIndex = 1;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.buttonClose);
			this.panel2.Controls.Add(this.buttonRemove);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(585, 21);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.panel2.Size = new System.Drawing.Size(108, 334);
			this.panel2.TabIndex = 3;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonClose.Location = new System.Drawing.Point(8, 311);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(100, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Close";
			// 
			// buttonRemove
			// 
			this.buttonRemove.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonRemove.Location = new System.Drawing.Point(8, 0);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(100, 23);
			this.buttonRemove.TabIndex = 0;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// DialogLockAdministration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(717, 379);
			this.Controls.Add(this.groupBoxTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogLockAdministration";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.Text = "DialogLockAdministration";
			this.groupBoxTitle.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region UpdateUI

		private void UpdateUICulture()
		{
			this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.document_lock.ico");
			this.Text = GetResources.Res("DialogLockAdministration.Title.Text");
			this.groupBoxTitle.Text = GetResources.Res("DialogLockAdministration.GroupBox.Text");

			this.buttonRemove.Text = GetResources.Res("DialogLockAdministration.Button.Release.Text");
			this.buttonClose.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonClose);

			// The order of these two Add calls sets the indexes: the user image becomes 0 (owner
			// nodes) and the data item image becomes 1 (item nodes), and buttonRemove_Click relies
			// on index 0 to detect an owner node.
			this.imageList1.Images.Add(ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Treeview_User));
			this.imageList1.Images.Add(ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.DataItem));
		}

		#endregion UpdateUI

		#region LoadLockedItems

		/// <summary>
		/// Gets the fullname of a parent with all his parents
		/// </summary>
		/// <param name="id">Id of given item.</param>
		/// <returns>Path name of source folder.</returns>
		private string GetFullNameOfParent(int id)
		{
			// Walks up through ParentId until it reaches 0, putting each ancestor's Text in front
			// with a backslash; for example, "C" under "B" under root "A" gives "A\B\C". An id
			// with no item returns an empty string.
			TreeNodeItem parent = DataItemsDb.GetDataItemById(id);
			if (parent == null) return String.Empty;
			string parentPath = parent.Text;

			while (parent.ParentId != 0)
			{
				parent = DataItemsDb.GetDataItemById(parent.ParentId);
				parentPath = parent.Text + "\\" + parentPath;
			}

			return parentPath;
		}

		/// <summary>
		/// Loads the locked items and fill the treeview
		/// </summary>
		private void LoadLockedItems()
		{
			buttonRemove.Enabled = false;
			treeView1.Nodes.Clear();
			DataSet ds = LockDb.GetAllLockedItems();
			TreeNode userNode = null;
			TreeNode lockedObjectNode;
			string userTmp = "";

			// A new owner node is created only when LockedBy differs from the previous row's
			// value, so grouping depends on rows of one owner arriving one after another.
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				string user = row["LockedBy"].ToString();
				if (user != userTmp)
				{
					userNode = new TreeNode(user, 0, 0);
					treeView1.Nodes.Add(userNode);
					userTmp = user;
				}

				// create special treenode item for selected item, containing object id 
				// and type to unlock object if user chooses delete operation.
				TreeNodeItem tempItem = new TreeNodeItem();
				// This id is later passed to LockDb.UnlockItem and used as the object id of the
				// change-log entry.
				tempItem.Id = Convert.ToInt32(row["LockId"]);
				string toolTip = string.Empty;
				// If it is a master item for example a damage category
				if (Convert.ToInt32(row["LockType"]) == (int)ObjectTypes.MasterItem)
				{
					tempItem.Text = row["Name"].ToString();
					toolTip = GetFullNameOfParent(tempItem.Id);
				}
				// Item for replace definition, where only ID is saved and is no DB
				else if (String.IsNullOrEmpty(Helper.GetStringFromDataRow(row, "ExternalId")))
				{
					tempItem.Text = ModuleAccessor.GetCategoryNameForObjectType((ObjectTypes) Convert.ToInt32(row["LockType"]));
					toolTip = GetFullNameOfParent(tempItem.Id) + "\\" + tempItem.Text;
				}
				// Item for repace definition where it is saved with its path
				else {
					// LockName holds the full path; the node text is the part after the last
					// backslash, so "A\B\C" gives "C". A name without a backslash gives -1 + 1 = 0
					// and keeps the whole string, and if Substring throws, the full string is
					// used.
					toolTip = Helper.GetStringFromDataRow(row, "LockName");
					try { tempItem.Text = toolTip.Substring(toolTip.LastIndexOf('\\')+1); }
					catch (Exception) { tempItem.Text = toolTip; }
				}
				tempItem.ObjectType = (ObjectTypes) Convert.ToInt32(row["LockType"]);

				// Image index 1 marks this as an item node; the label adds the lock time and
				// machine in parentheses after the item text.
				lockedObjectNode = new TreeNode(tempItem.Text + " (" + row["LockedTime"].ToString() + " / " + row["LockedMaschine"] + ")", 1, 1);
				lockedObjectNode.Tag = tempItem;
				lockedObjectNode.ToolTipText = toolTip;
				userNode.Nodes.Add(lockedObjectNode);
			}

			// Clearing and refilling the tree leaves no selection, and Remove stays disabled until
			// the next AfterSelect.
			treeView1.ExpandAll();
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			SecurityRole currentRole = ((vCCPrincipal) System.Threading.Thread.CurrentPrincipal).CurrentRole;
			// Any selection, whether an owner or an item, enables Remove only if the current
			// thread principal's role allows the DocumentLockAdministration function.
			buttonRemove.Enabled = currentRole.IsAllowedForFunction(SecurityFunctionTypes.DocumentLockAdministration.ToString()); ;
		}

		#endregion LoadLockedItems

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			// backup selected node
			TreeNode selectedNode = treeView1.SelectedNode;

			// Owner nodes are the only nodes created with image index 0; item nodes use 1.
			if (treeView1.SelectedNode.ImageIndex == 0) // user was selected
			{
				DialogResult result = MessageBox.Show(this, String.Format(GetResources.Res("DialogLockAdministration.Question.RemoveLockOfUser"),
						treeView1.SelectedNode.Text), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question),
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

				if (result == DialogResult.Yes)
				{
                    string user = treeView1.SelectedNode.Text;
					// Releases every lock of this owner in one call by user name. The loop then
					// writes one change-log entry per item node still shown in the tree, packing
					// item name, owner and the acting user's full name separated by '|'.
					LockDb.UpdateItemUnlockByUser(user);

					foreach (TreeNode node in treeView1.SelectedNode.Nodes)
					{
						int objId = ((TreeNodeItem)node.Tag).Id;
						string objName = ((TreeNodeItem)node.Tag).Text;
                        ChangeLogAccessor.ChangeLog.InsertChangeLog(objId, TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.UnlockAdministration, "ChangeLogActions.LockAdministration.UnlockDataItem", objName + "|" + user + "|" + vCCUser.GetUserIdentity().FullName);
					}
					
					// Rebuilds the tree from the database so the released locks disappear.
					LoadLockedItems();
				}
				else
					treeView1.SelectedNode = selectedNode;
				
				return;
			}

			// otherwise
			DialogResult dialogResult = MessageBox.Show(this, String.Format(GetResources.Res("DialogLockAdministration.Question.RemoveLockOfItem"),
						((TreeNodeItem)treeView1.SelectedNode.Tag).Text, treeView1.SelectedNode.Parent.Text),
						ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Question), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

			// For an item node the parent is always its owner node, so Parent.Text gives the lock
			// owner shown in the question.
			if (dialogResult == DialogResult.Yes)
			{
				int id = ((TreeNodeItem)treeView1.SelectedNode.Tag).Id;
				string user = treeView1.SelectedNode.Parent.Text;
				string objName = ((TreeNodeItem)treeView1.SelectedNode.Tag).Text;
				// Only this one lock is released, identified by its lock id together with its
				// object type.
				LockDb.UnlockItem(id, (int)((TreeNodeItem)treeView1.SelectedNode.Tag).ObjectType);
                ChangeLogAccessor.ChangeLog.InsertChangeLog(id, TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.UnlockAdministration, "ChangeLogActions.LockAdministration.UnlockDataItem", objName + "|" + user + "|" + vCCUser.GetUserIdentity().FullName);
				LoadLockedItems();
			}
			else 
				treeView1.SelectedNode = selectedNode;
			
			return;
		}
	}
}

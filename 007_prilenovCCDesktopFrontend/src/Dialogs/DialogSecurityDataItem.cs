using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.WinCommonLibC.Controls;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	/// <summary>
	/// Lets the user tick the data items of an object type a role may use. The ticked items are
	/// written to the role's security entry of the type; all items ticked means no restriction,
	/// which is stored as an empty list.
	/// </summary>
	public class DialogSecurityDataItem : System.Windows.Forms.Form
	{
		#region Data
		private SecurityObjectType m_SecurityObjectType;
		private TriStateTreeView m_TreeView;
		private System.Windows.Forms.Panel panelTreeView;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		#endregion

		#region Constructor
		/// <param name="dataItems">object[] { TreeNodeItem, image index } of each selectable item</param>
		/// <param name="treeView">the tree to show them in; its image list holds the image of the object type</param>
		/// <param name="securityObjectType">the role's security entry of the object type</param>
		/// <param name="singlePermissionByParentObject">if set, the items are those of this parent object type</param>
		/// <param name="objectType">the object type</param>
		public DialogSecurityDataItem(ArrayList dataItems, TriStateTreeView treeView, SecurityObjectType securityObjectType,
			ObjectTypes singlePermissionByParentObject, ObjectTypes objectType)
		{
			InitializeComponent();

			m_SecurityObjectType = securityObjectType;
			m_TreeView = treeView;
			Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.users2.ico");
			this.Text = ModuleAccessor.GetCategoryNameForObjectType(objectType);
			this.buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);

			List<TreeNodeItem> items = new List<TreeNodeItem>();
			foreach (object[] dataItem in dataItems)
			{
				items.Add((TreeNodeItem)dataItem[0]);
			}
			if (singlePermissionByParentObject != ObjectTypes.None)
			{
				foreach (ITreeNodeItem parentItem in DataItemsDb.GetDataItemsByType(singlePermissionByParentObject))
				{
					items.Add((TreeNodeItem)parentItem);
				}
			}

			foreach (TreeNodeItem item in items)
			{
				// The tree's image list holds only the image of this object type (image 0); its
				// normal (checked) form is image 1.
				TreeNode node = new TreeNode(item.Text, 1, 1);
				node.Tag = item;
				m_TreeView.Nodes.Add(node);
				bool allowed = m_SecurityObjectType.SecurityForDataItemsAll.Count == 0
					|| m_SecurityObjectType.SecurityForDataItemsAll.Contains(new SecurityDataItem(item.Id, item.ExternalIdentifier));
				m_TreeView.SetChecked(node, allowed ? TriCheckState.Checked : TriCheckState.Unchecked);
			}
			m_TreeView.AfterCheck += new TreeViewEventHandler(treeView_AfterCheck);
			panelTreeView.Controls.Add(m_TreeView);
			SetButtons();
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.panelTreeView = new System.Windows.Forms.Panel();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTreeView
			// 
			this.panelTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTreeView.Location = new System.Drawing.Point(8, 8);
			this.panelTreeView.Name = "panelTreeView";
			this.panelTreeView.Size = new System.Drawing.Size(318, 302);
			this.panelTreeView.TabIndex = 0;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonOK);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(8, 310);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(318, 32);
			this.panelButtons.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(150, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(238, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// DialogSecurityDataItem
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(334, 350);
			this.Controls.Add(this.panelTreeView);
			this.Controls.Add(this.panelButtons);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogSecurityDataItem";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Allowed items";
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Event Handler
		/// <summary>
		/// At least one item must stay ticked: no item ticked would read as "no restriction".
		/// </summary>
		private void SetButtons()
		{
			bool anyChecked = false;
			foreach (TreeNode node in m_TreeView.Nodes)
			{
				anyChecked |= TriStateTreeView.GetChecked(node) == TriCheckState.Checked;
			}
			buttonOK.Enabled = anyChecked;
		}

		private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			SetButtons();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			List<SecurityDataItem> allowedItems = new List<SecurityDataItem>();
			bool allChecked = true;
			foreach (TreeNode node in m_TreeView.Nodes)
			{
				TreeNodeItem item = (TreeNodeItem)node.Tag;
				if (TriStateTreeView.GetChecked(node) == TriCheckState.Checked)
				{
					allowedItems.Add(new SecurityDataItem(item.Id, item.ExternalIdentifier));
				}
				else
				{
					allChecked = false;
				}
			}
			if (allChecked)
			{
				allowedItems.Clear();
			}
			m_SecurityObjectType.SecurityForDataItemsAll = allowedItems;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion
	}
}

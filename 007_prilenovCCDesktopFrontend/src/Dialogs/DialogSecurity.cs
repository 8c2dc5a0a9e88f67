/*
 * Edits one security role in a WinForms dialog: its name and description, per-topic item trees
 * with full or read-only tab-page access, per-topic administration menu entries, and a tree of
 * security functions and preference pages. The constructor works on a clone of the given role, or
 * on a new role, and builds every tree before it shows the role's values. From then on, tree, list
 * and text handlers write straight into m_CurrentRole. OK or closing the dialog saves through
 * SecurityDb and the change log, then hands the role to the owning DialogAuthorization, which must
 * be the Owner. Each topic tree's Tag is an object array: slot 0 holds a NodeObjectTypeCollection
 * and slot 1 that topic's CheckedListBox. Each node's Tag holds a TreeNodeItem in slot 0 and an
 * optional List<ITreeNodeItem> in slot 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using prileno.vCCAPI;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Preferences;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.TabPage;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.WinCommonLibC.Controls;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	public class DialogSecurity : Form
	{
		private IContainer components;

		private Panel panel2;

		private Panel panel5;

		private TabControl tabControlSecurity;

		private TabPage tabPageItemSecurity;

		private TabPage tabPageModuleSecurity;

		private Panel panelTreeView;

		private Panel panelAdminMenuItems;

		private ComboBox comboBoxTopics;

		private Button buttonSelectAllowedItems;

		private Button buttonOK;

		private Button buttonCancel;

		private Label labelRoleDescription;

		private Label labelRoleName;

		private Label labelLineSeperator;

		private Label labelSelectAllowedItems;

		private RadioButton radioButtonFullAccess;

		private RadioButton radioButtonReadOnly;

		private TextBox textBoxRoleDescription;

		private TextBox textBoxRoleName;

		/// <summary>
		/// The role being edited. Every event handler changes this object, and SaveCurrentRole
		/// writes it to the database.
		/// </summary>
		private SecurityRole m_CurrentRole;

		/// <summary>
		/// Holds one tree per topic, in the same order as comboBoxTopics.Items, so CurrentTreeView
		/// can index it with the combo's SelectedIndex.
		/// </summary>
		private TriStateTreeView[] m_treeViewsAuth;

		private TriStateTreeView m_treeViewAuthFunctions;

		private Panel panelModulePermission;

		/// <summary>
		/// One disabled list instance, stored in the Tag of every topic tree whose topic has no
		/// administration menu items.
		/// </summary>
		private CheckedListBox m_emptyCheckedListBoxAdminMenu;

		/// <summary>
		/// Set while chkLB_ItemCheck copies a check state into other lists, so the
		/// SetItemCheckState calls it makes do not re-enter the handler.
		/// </summary>
		private bool m_IgnoreCheckEvent;

		/// <summary>
		/// Stays null when GetPreferencesTabPages returns null or an empty list.
		/// </summary>
		private TreeNode m_PreferenceTreeNode;

		private Label labelEditAdministration;

		private Panel panel6;

		private TriStateTreeView CurrentTreeView
		{
			get
			{
				return m_treeViewsAuth[comboBoxTopics.SelectedIndex];
			}
		}

		/// <summary>
		/// The order matters. The trees must exist before ShowSecurityRoleInUI, which locks them
		/// and colours m_PreferenceTreeNode. TextChanged is attached only after the name has been
		/// filled in, so setting the initial text does not run RoleNameAlreadyExists, which reads
		/// the Owner form.
		/// </summary>
		public DialogSecurity(SecurityRole role)
		{
			InitializeComponent();
			base.HelpButtonClicked += DialogSecurity_HelpButtonClicked;
			base.HelpRequested += DialogSecurity_HelpRequested;
			if (role == null)
			{
				m_CurrentRole = new SecurityRole();
			}
			else
			{
				// The dialog edits a clone, so every change goes to the copy and not to the object
				// the caller passed in.
				m_CurrentRole = (SecurityRole)role.Clone();
			}
			CreatePermissionForItemsTabPage();
			CreatePermissionForFunctionTabPage();
			ShowSecurityRoleInUI();
			LocalizeForm();
			// The initial OK state checks only that the name is not empty. The duplicate-name
			// check starts with the first TextChanged.
			if (textBoxRoleName.Text.Length == 0)
			{
				buttonOK.Enabled = false;
			}
			else
			{
				buttonOK.Enabled = true;
			}
			textBoxRoleName.TextChanged += textBoxRoleName_TextChanged;
			base.Closing += DialogSecurity_Closing;
			base.Load += DialogSecurity_Load;
		}

		/// <summary>
		/// F1 opens the same help topic. Passing null arguments skips the Cancel assignment.
		/// </summary>
		private void DialogSecurity_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			DialogSecurity_HelpButtonClicked(null, null);
		}

		/// <summary>
		/// Setting Cancel stops the form's default help-button behaviour after the topic has been
		/// opened.
		/// </summary>
		private void DialogSecurity_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpTopic(1008);
			if (e != null)
			{
				e.Cancel = true;
			}
		}

		private void LocalizeForm()
		{
			base.Icon = ModuleAccessor.GetIconFromModule(prileno.vCCAPI.Modules.ModuleTypes.vCC, "prileno.vCCResources.Icons.shield_red.ico");
			base.Text = GetResources.Res("DialogSecurity.Text");
			tabPageItemSecurity.Text = GetResources.Res("DialogSecurity.tabPageItemSecurity.Text");
			tabPageModuleSecurity.Text = GetResources.Res("DialogSecurity.tabPageModuleSecurity.Text");
			labelRoleName.Text = GetResources.Res("DialogSecurity.labelRoleName.Text");
			labelRoleDescription.Text = GetResources.Res("DialogSecurity.labelRoleDescription.Text");
			radioButtonFullAccess.Text = GetResources.Res("DialogSecurity.radioButtonFullAccess.Text");
			radioButtonReadOnly.Text = GetResources.Res("DialogSecurity.radioButtonReadOnly.Text");
			labelSelectAllowedItems.Text = GetResources.Res("DialogSecurity.labelSelectAllowedItems.Text");
			labelEditAdministration.Text = GetResources.Res("DialogSecurity.labelEditAdministration.Text");
			buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
		}

		/// <summary>
		/// Builds one auth tree and one administration menu list per topic. Each list is stored in
		/// slot 1 of its tree's Tag.
		/// </summary>
		private void CreatePermissionForItemsTabPage()
		{
			ArrayList topics = ModuleAccessor.GetTopics(new TopicCollection());
			comboBoxTopics.DisplayMember = "Name";
			comboBoxTopics.Items.AddRange(topics.ToArray());
			// The index is set before the handler is attached. Otherwise
			// comboBoxTopics_SelectedIndexChanged would run before any tree exists.
			comboBoxTopics.SelectedIndex = 0;
			comboBoxTopics.SelectedIndexChanged += comboBoxTopics_SelectedIndexChanged;
			m_treeViewsAuth = new TriStateTreeView[topics.Count];
			int num = 0;
			m_emptyCheckedListBoxAdminMenu = CreateEmptyCheckedListBox();
			foreach (Topic item in topics)
			{
				m_treeViewsAuth[num] = GetAuthTree(item);
				m_treeViewsAuth[num].Dock = DockStyle.Fill;
				CheckedListBox checkedListBox = new CheckedListBox();
				ArrayList administrationMenuItems = ModuleAccessor.GetAdministrationMenuItems(item.TopicType);
				checkedListBox.Items.AddRange(administrationMenuItems.ToArray());
				if (checkedListBox.Items.Count > 0)
				{
					checkedListBox.DisplayMember = "MenuTextClear";
					checkedListBox.ValueMember = "UniqueID";
					checkedListBox.Dock = DockStyle.Fill;
					checkedListBox.CheckOnClick = true;
					if (m_CurrentRole.IsPredefined)
					{
						checkedListBox.SelectionMode = SelectionMode.None;
					}
					// Items with ShowInToolbar equal to 3 and items marked ShowAlways are taken
					// out, so they never get a check box here. They are collected first and
					// removed afterwards, because removing from Items during the foreach would
					// break the enumeration.
					List<AdministrationMenuItem> list = new List<AdministrationMenuItem>();
					foreach (AdministrationMenuItem item2 in checkedListBox.Items)
					{
						if (item2.ShowInToolbar == 3)
						{
							list.Add(item2);
						}
						else if (item2.ShowAlways)
						{
							list.Add(item2);
						}
					}
					foreach (AdministrationMenuItem item3 in list)
					{
						checkedListBox.Items.Remove(item3);
					}
					// Collects the indexes of the menu entries the role already allows. Example:
					// items A, B, C with only B allowed give list2 = [1], so only B gets checked.
					int num2 = 0;
					List<int> list2 = new List<int>();
					foreach (AdministrationMenuItem item4 in checkedListBox.Items)
					{
						if (m_CurrentRole.IsAllowedForMenuEntry(item.TopicType, item4.UniqueID))
						{
							list2.Add(num2);
						}
						num2++;
					}
					foreach (int item5 in list2)
					{
						checkedListBox.SetItemCheckState(item5, CheckState.Checked);
					}
					// The handler is attached only after the initial checks, so setting up the
					// list does not write back into the role.
					checkedListBox.ItemCheck += chkLB_ItemCheck;
					((object[])m_treeViewsAuth[num].Tag)[1] = checkedListBox;
				}
				else
				{
					((object[])m_treeViewsAuth[num].Tag)[1] = m_emptyCheckedListBoxAdminMenu;
				}
				m_treeViewsAuth[num].AfterSelect += m_treeViewAuth_AfterSelect;
				m_treeViewsAuth[num].AfterCheck += m_treeViewAuth_AfterCheck;
				num++;
			}
			// With no topics, nothing goes into the tree or admin-menu panels.
			if (topics.Count <= 0)
			{
				return;
			}
			panelTreeView.Controls.Add(m_treeViewsAuth[0]);
			panelAdminMenuItems.Controls.Add((CheckedListBox)((object[])m_treeViewsAuth[0].Tag)[1]);
			// Selects the first topic whose root node is checked or partly checked. Example: with
			// topics A, B, C, where A's root is Unchecked and B's is partial, index 1 is chosen.
			// Changing SelectedIndex fires comboBoxTopics_SelectedIndexChanged, which swaps the
			// panel contents.
			comboBoxTopics.SelectedIndex = 0;
			for (num = 0; num < topics.Count; num++)
			{
				TreeNode treeNode = (m_treeViewsAuth[num].Nodes.Count > 0) ? m_treeViewsAuth[num].Nodes[0] : null;
				if (treeNode != null && TriStateTreeView.GetChecked(treeNode) != TriCheckState.Unchecked)
				{
					comboBoxTopics.SelectedIndex = num;
					break;
				}
			}
			// Selecting a node raises AfterSelect, which sets the radio buttons and the
			// select-items button for that node.
			if (CurrentTreeView.Nodes.Count > 0)
			{
				CurrentTreeView.SelectedNode = CurrentTreeView.Nodes[0];
			}
		}

		/// <summary>
		/// Builds the function tree in three levels: category, then function, then child functions.
		/// Preference tab pages follow under one extra category node.
		/// </summary>
		private void CreatePermissionForFunctionTabPage()
		{
			m_treeViewAuthFunctions = new TriStateTreeView();
			m_treeViewAuthFunctions.Dock = DockStyle.Fill;
			ArrayList securityFunctions = ModuleAccessor.GetSecurityFunctions();
			if (securityFunctions != null && securityFunctions.Count > 0)
			{
				foreach (SecurityFunction item in securityFunctions)
				{
					// Each function is wrapped on its own, so a failing function is logged and the
					// remaining ones are still added.
					try
					{
						TreeNode treeNode = new TreeNode(item.DisplayText);
						treeNode.Tag = item;
						if (item.ChildFunctions != null)
						{
							foreach (SecurityFunction childFunction in item.ChildFunctions)
							{
								TreeNode treeNode2 = new TreeNode(childFunction.DisplayText);
								treeNode2.Tag = childFunction;
								treeNode.Nodes.Add(treeNode2);
							}
						}
						// Categories are matched case-insensitively, so "Reports" and "reports"
						// share one category node.
						int num = findNodeIndex(m_treeViewAuthFunctions.Nodes, item.CategoryName);
						if (num >= 0)
						{
							m_treeViewAuthFunctions.Nodes[num].Nodes.Add(treeNode);
						}
						else
						{
							TreeNode treeNode3 = new TreeNode(item.CategoryName);
							treeNode3.Nodes.Add(treeNode);
							m_treeViewAuthFunctions.Nodes.Add(treeNode3);
						}
					}
					catch (Exception ex)
					{
						vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Frontend, "Error on SecurityFunction: " + item.DisplayText, true);
					}
				}
			}
			ArrayList preferencesTabPages = ModuleAccessor.GetPreferencesTabPages();
			if (preferencesTabPages != null && preferencesTabPages.Count > 0)
			{
				m_PreferenceTreeNode = new TreeNode(GetResources.Res("SecurityFunction.Category.Preferences.Text"));
				foreach (PreferencesTabPage item2 in preferencesTabPages)
				{
					// Tab pages marked OnlySysAdmin never appear in this tree.
					if (!item2.OnlySysAdmin)
					{
						// Loads the page's assembly and creates its control only to read Title
						// after LoadPreferences. The instance is not kept.
						Assembly assembly = Assembly.LoadFrom(item2.AssemblyName);
						IPreferencesTabPage preferencesTabPage = (IPreferencesTabPage)(UserControl)assembly.CreateInstance(item2.ControlFullName);
						preferencesTabPage.LoadPreferences();
						string text = GetResources.Res("SecurityFunction.PreText.Preferences.Text") + preferencesTabPage.Title + GetResources.Res("SecurityFunction.PostText.Preferences.Text");
						TreeNode treeNode4 = new TreeNode(text);
						treeNode4.Tag = item2;
						m_PreferenceTreeNode.Nodes.Add(treeNode4);
					}
				}
				m_treeViewAuthFunctions.Nodes.Add(m_PreferenceTreeNode);
			}
			// Every node starts Unchecked. Only existing roles then get their allowed functions
			// checked, so a new role stays fully unchecked.
			m_treeViewAuthFunctions.SetAllNodesCheckState(TriCheckState.Unchecked);
			if (!m_CurrentRole.IsNewRole)
			{
				SetFunctionCheckStateInTree();
			}
			m_treeViewAuthFunctions.ExpandAll();
			// The handler is attached after the initial check state is set, so that setup does not
			// pass through it.
			m_treeViewAuthFunctions.AfterCheck += m_treeViewAuthFunctions_AfterCheck;
			panelModulePermission.Controls.Add(m_treeViewAuthFunctions);
			if (m_treeViewAuthFunctions.Nodes.Count > 0)
			{
				m_treeViewAuthFunctions.Nodes[0].EnsureVisible();
			}
		}

		/// <summary>
		/// Looks exactly two levels below the category nodes. A function node with children is not
		/// checked directly; only its children are tested against the role. Leaf functions and
		/// preference pages are tested themselves.
		/// </summary>
		private void SetFunctionCheckStateInTree()
		{
			foreach (TreeNode node in m_treeViewAuthFunctions.Nodes)
			{
				foreach (TreeNode node2 in node.Nodes)
				{
					if (node2.Tag is SecurityFunction)
					{
						if (node2.Nodes.Count > 0)
						{
							foreach (TreeNode node3 in node2.Nodes)
							{
								SecurityFunction securityFunction = (SecurityFunction)node3.Tag;
								if (m_CurrentRole.IsAllowedForFunction(securityFunction.SecFunctionUniqueId))
								{
									m_treeViewAuthFunctions.SetChecked(node3, TriCheckState.Checked);
								}
							}
						}
						else
						{
							SecurityFunction securityFunction = (SecurityFunction)node2.Tag;
							if (m_CurrentRole.IsAllowedForFunction(securityFunction.SecFunctionUniqueId))
							{
								m_treeViewAuthFunctions.SetChecked(node2, TriCheckState.Checked);
							}
						}
					}
					else if (node2.Tag is PreferencesTabPage)
					{
						PreferencesTabPage preferencesTabPage = (PreferencesTabPage)node2.Tag;
						if (m_CurrentRole.IsAllowedForPrefTabPage(preferencesTabPage.UniqueID))
						{
							m_treeViewAuthFunctions.SetChecked(node2, TriCheckState.Checked);
						}
					}
				}
			}
		}

		/// <summary>
		/// Compares lower-cased texts and returns the Index of the first match, or -1 if none
		/// matches.
		/// </summary>
		private static int findNodeIndex(TreeNodeCollection nodes, string toFind)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Text.ToLower().Equals(toFind.ToLower()))
				{
					return node.Index;
				}
			}
			return -1;
		}

		/// <summary>
		/// A super-admin role gets every node checked. Otherwise the role's object types are marked
		/// first. A predefined role then gets its child items set from the role, while any other
		/// role has every node whose type the role does not hold unchecked.
		/// </summary>
		private TriStateTreeView GetAuthTree(Topic topic)
		{
			TriStateTreeView triStateTreeView = TreeNodeHelper.CreateAuthTriStateTreeView(topic.TopicType);
			triStateTreeView.ExpandAll();
			triStateTreeView.HideSelection = false;
			if (triStateTreeView.Nodes.Count > 0)
			{
				triStateTreeView.Nodes[0].EnsureVisible();
				if (m_CurrentRole.IsSuperAdmin)
				{
					triStateTreeView.SetAllNodesCheckState(TriCheckState.Checked);
				}
				else
				{
					foreach (SecurityObjectType securityForObjectType in m_CurrentRole.SecurityForObjectTypes)
					{
						TreeNodeHelper.SearchAndSetObjectType(triStateTreeView.Nodes, securityForObjectType.TypeId);
					}
					if (m_CurrentRole.IsPredefined)
					{
						foreach (TreeNode node in triStateTreeView.Nodes)
						{
							if (node.Nodes.Count > 0)
							{
								TreeNodeHelper.SetSecurityForChildItems(node.Nodes, m_CurrentRole);
							}
						}
					}
					else
					{
						UncheckNotContainedItems(triStateTreeView.Nodes);
					}
				}
			}
			return triStateTreeView;
		}

		/// <summary>
		/// Descends only into nodes whose TreeNodeItem Id is among the role's object types.
		/// Example: root type 5 is in the role and its child type 7 is not, so the child is
		/// unchecked and its subtree is never visited.
		/// </summary>
		private void UncheckNotContainedItems(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				bool contained = false;
				foreach (SecurityObjectType securityForObjectType in m_CurrentRole.SecurityForObjectTypes)
				{
					if (((TreeNodeItem)((object[])node.Tag)[0]).Id == securityForObjectType.TypeId)
					{
						contained = true;
						break;
					}
				}
				if (!contained)
				{
					((TriStateTreeView)node.TreeView).SetChecked(node, TriCheckState.Unchecked);
				}
				else
				{
					UncheckNotContainedItems(node.Nodes);
				}
			}
		}

		/// <summary>
		/// Predefined roles are shown read-only: the text boxes, trees and radios are locked and
		/// the select-items controls are hidden. Only editable roles get the Leave handlers.
		/// </summary>
		private void ShowSecurityRoleInUI()
		{
			textBoxRoleName.Text = m_CurrentRole.RoleName;
			textBoxRoleDescription.Text = m_CurrentRole.RoleDescription;
			if (!m_CurrentRole.IsPredefined)
			{
				textBoxRoleName.Leave += textBoxRoleName_Leave;
				textBoxRoleDescription.Leave += textBoxRoleDescription_Leave;
				return;
			}
			textBoxRoleName.ReadOnly = true;
			textBoxRoleDescription.ReadOnly = true;
			foreach (TriStateTreeView triStateTreeView in m_treeViewsAuth)
			{
				triStateTreeView.Locked = true;
				CheckedListBox checkedListBox = (CheckedListBox)((object[])triStateTreeView.Tag)[1];
				if (checkedListBox.Items.Count > 0)
				{
					checkedListBox.BackColor = SystemColors.ControlLight;
				}
			}
			comboBoxTopics.BackColor = SystemColors.ControlLight;
			m_PreferenceTreeNode.BackColor = SystemColors.ControlLight;
			m_treeViewAuthFunctions.Locked = true;
			radioButtonFullAccess.Enabled = false;
			radioButtonReadOnly.Enabled = false;
			buttonSelectAllowedItems.Visible = false;
			labelSelectAllowedItems.Visible = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Most positions, sizes and texts come from the form's resources through ApplyResources.
		/// The code here sets the nesting of the controls, the DialogResult of OK and Cancel, and
		/// some event wiring.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(prileno.vCCDesktopFrontend.Dialogs.DialogSecurity));
			this.panel2 = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panel6 = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panel5 = new System.Windows.Forms.Panel();
			this.tabControlSecurity = new System.Windows.Forms.TabControl();
			this.tabPageItemSecurity = new System.Windows.Forms.TabPage();
			this.labelSelectAllowedItems = new System.Windows.Forms.Label();
			this.buttonSelectAllowedItems = new System.Windows.Forms.Button();
			this.panelAdminMenuItems = new System.Windows.Forms.Panel();
			this.labelEditAdministration = new System.Windows.Forms.Label();
			this.comboBoxTopics = new System.Windows.Forms.ComboBox();
			this.panelTreeView = new System.Windows.Forms.Panel();
			this.radioButtonReadOnly = new System.Windows.Forms.RadioButton();
			this.radioButtonFullAccess = new System.Windows.Forms.RadioButton();
			this.tabPageModuleSecurity = new System.Windows.Forms.TabPage();
			this.panelModulePermission = new System.Windows.Forms.Panel();
			this.labelLineSeperator = new System.Windows.Forms.Label();
			this.labelRoleDescription = new System.Windows.Forms.Label();
			this.labelRoleName = new System.Windows.Forms.Label();
			this.textBoxRoleDescription = new System.Windows.Forms.TextBox();
			this.textBoxRoleName = new System.Windows.Forms.TextBox();
			this.panel2.SuspendLayout();
			this.panel5.SuspendLayout();
			this.tabControlSecurity.SuspendLayout();
			this.tabPageItemSecurity.SuspendLayout();
			this.tabPageModuleSecurity.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.buttonOK);
			this.panel2.Controls.Add(this.panel6);
			this.panel2.Controls.Add(this.buttonCancel);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// panel6
			// 
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.tabControlSecurity);
			this.panel5.Controls.Add(this.labelLineSeperator);
			this.panel5.Controls.Add(this.labelRoleDescription);
			this.panel5.Controls.Add(this.labelRoleName);
			this.panel5.Controls.Add(this.textBoxRoleDescription);
			this.panel5.Controls.Add(this.textBoxRoleName);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			// 
			// tabControlSecurity
			// 
			this.tabControlSecurity.Controls.Add(this.tabPageItemSecurity);
			this.tabControlSecurity.Controls.Add(this.tabPageModuleSecurity);
			resources.ApplyResources(this.tabControlSecurity, "tabControlSecurity");
			this.tabControlSecurity.Name = "tabControlSecurity";
			this.tabControlSecurity.SelectedIndex = 0;
			// 
			// tabPageItemSecurity
			// 
			this.tabPageItemSecurity.Controls.Add(this.labelSelectAllowedItems);
			this.tabPageItemSecurity.Controls.Add(this.buttonSelectAllowedItems);
			this.tabPageItemSecurity.Controls.Add(this.panelAdminMenuItems);
			this.tabPageItemSecurity.Controls.Add(this.labelEditAdministration);
			this.tabPageItemSecurity.Controls.Add(this.comboBoxTopics);
			this.tabPageItemSecurity.Controls.Add(this.panelTreeView);
			this.tabPageItemSecurity.Controls.Add(this.radioButtonReadOnly);
			this.tabPageItemSecurity.Controls.Add(this.radioButtonFullAccess);
			resources.ApplyResources(this.tabPageItemSecurity, "tabPageItemSecurity");
			this.tabPageItemSecurity.Name = "tabPageItemSecurity";
			this.tabPageItemSecurity.UseVisualStyleBackColor = true;
			// 
			// labelSelectAllowedItems
			// 
			resources.ApplyResources(this.labelSelectAllowedItems, "labelSelectAllowedItems");
			this.labelSelectAllowedItems.Name = "labelSelectAllowedItems";
			// 
			// buttonSelectAllowedItems
			// 
			resources.ApplyResources(this.buttonSelectAllowedItems, "buttonSelectAllowedItems");
			this.buttonSelectAllowedItems.Name = "buttonSelectAllowedItems";
			this.buttonSelectAllowedItems.Click += new System.EventHandler(this.buttonSelectAllowedItems_Click);
			// 
			// panelAdminMenuItems
			// 
			resources.ApplyResources(this.panelAdminMenuItems, "panelAdminMenuItems");
			this.panelAdminMenuItems.Name = "panelAdminMenuItems";
			// 
			// labelEditAdministration
			// 
			resources.ApplyResources(this.labelEditAdministration, "labelEditAdministration");
			this.labelEditAdministration.Name = "labelEditAdministration";
			// 
			// comboBoxTopics
			// 
			this.comboBoxTopics.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxTopics, "comboBoxTopics");
			this.comboBoxTopics.Name = "comboBoxTopics";
			// 
			// panelTreeView
			// 
			resources.ApplyResources(this.panelTreeView, "panelTreeView");
			this.panelTreeView.Name = "panelTreeView";
			// 
			// radioButtonReadOnly
			// 
			resources.ApplyResources(this.radioButtonReadOnly, "radioButtonReadOnly");
			this.radioButtonReadOnly.Name = "radioButtonReadOnly";
			// 
			// radioButtonFullAccess
			// 
			resources.ApplyResources(this.radioButtonFullAccess, "radioButtonFullAccess");
			this.radioButtonFullAccess.Name = "radioButtonFullAccess";
			// 
			// tabPageModuleSecurity
			// 
			this.tabPageModuleSecurity.Controls.Add(this.panelModulePermission);
			resources.ApplyResources(this.tabPageModuleSecurity, "tabPageModuleSecurity");
			this.tabPageModuleSecurity.Name = "tabPageModuleSecurity";
			this.tabPageModuleSecurity.UseVisualStyleBackColor = true;
			// 
			// panelModulePermission
			// 
			resources.ApplyResources(this.panelModulePermission, "panelModulePermission");
			this.panelModulePermission.Name = "panelModulePermission";
			// 
			// labelLineSeperator
			// 
			this.labelLineSeperator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.labelLineSeperator, "labelLineSeperator");
			this.labelLineSeperator.Name = "labelLineSeperator";
			// 
			// labelRoleDescription
			// 
			resources.ApplyResources(this.labelRoleDescription, "labelRoleDescription");
			this.labelRoleDescription.Name = "labelRoleDescription";
			// 
			// labelRoleName
			// 
			resources.ApplyResources(this.labelRoleName, "labelRoleName");
			this.labelRoleName.Name = "labelRoleName";
			// 
			// textBoxRoleDescription
			// 
			resources.ApplyResources(this.textBoxRoleDescription, "textBoxRoleDescription");
			this.textBoxRoleDescription.Name = "textBoxRoleDescription";
			this.textBoxRoleDescription.TextChanged += new System.EventHandler(this.textBoxRoleDescription_TextChanged);
			// 
			// textBoxRoleName
			// 
			resources.ApplyResources(this.textBoxRoleName, "textBoxRoleName");
			this.textBoxRoleName.Name = "textBoxRoleName";
			// 
			// DialogSecurity
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogSecurity";
			this.ShowInTaskbar = false;
			this.panel2.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.tabControlSecurity.ResumeLayout(false);
			this.tabPageItemSecurity.ResumeLayout(false);
			this.tabPageModuleSecurity.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void textBoxRoleName_Leave(object sender, EventArgs e)
		{
			m_CurrentRole.RoleName = textBoxRoleName.Text;
		}

		private void textBoxRoleDescription_Leave(object sender, EventArgs e)
		{
			m_CurrentRole.RoleDescription = textBoxRoleDescription.Text;
		}

		/// <summary>
		/// Removes the single tree in the panel and adds the newly selected one. Re-selecting a
		/// node that is already selected raises no event, so AfterSelect is called directly to
		/// refresh the radio and button state.
		/// </summary>
		private void comboBoxTopics_SelectedIndexChanged(object sender, EventArgs e)
		{
			panelTreeView.Controls.RemoveAt(0);
			panelTreeView.Controls.Add(CurrentTreeView);
			if (CurrentTreeView.Nodes.Count > 0)
			{
				if (CurrentTreeView.SelectedNode == null)
				{
					CurrentTreeView.SelectedNode = CurrentTreeView.Nodes[0];
				}
				else
				{
					m_treeViewAuth_AfterSelect(null, new TreeViewEventArgs(CurrentTreeView.SelectedNode));
				}
				panelAdminMenuItems.Controls.Clear();
				panelAdminMenuItems.Controls.Add((CheckedListBox)((object[])CurrentTreeView.Tag)[1]);
			}
			else if (!m_CurrentRole.IsPredefined)
			{
				radioButtonFullAccess.Enabled = false;
				radioButtonReadOnly.Enabled = false;
			}
		}

		/// <summary>
		/// Only radioButtonFullAccess is subscribed. Radio buttons in the same container toggle
		/// together, so switching to read-only also raises this event. The chosen value is stored
		/// for the selected node's type and pushed down to every checked descendant.
		/// </summary>
		private void radioButtonTabPageSecurity_CheckedChanged(object sender, EventArgs e)
		{
			TreeNodeItem objectType = (TreeNodeItem)((object[])CurrentTreeView.SelectedNode.Tag)[0];
			m_CurrentRole.SetTabPageRestrictionForObjectType(objectType, radioButtonFullAccess.Checked ? prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL : prileno.vCCAPI.TabPage.TabPageSecurityTypes.READONLY);
			foreach (TreeNode node in CurrentTreeView.SelectedNode.Nodes)
			{
				SetChildSecurityRestriction(node, m_CurrentRole.GetTabPageRestrictionForObjectType(objectType));
			}
		}

		/// <summary>
		/// For editable roles, the radios are enabled only when the node is not Unchecked. The
		/// select-items button is enabled when the node's object type has a non-zero
		/// SinglePermissionByParentObject or the node carries an item list in Tag slot 1.
		/// </summary>
		private void m_treeViewAuth_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (!m_CurrentRole.IsPredefined)
			{
				buttonSelectAllowedItems.Enabled = false;
				if (TriStateTreeView.GetChecked(e.Node) != TriCheckState.Unchecked)
				{
					radioButtonFullAccess.Enabled = true;
					radioButtonReadOnly.Enabled = true;
					TreeNodeItem valuesItem = (TreeNodeItem)((object[])CurrentTreeView.SelectedNode.Tag)[0];
					NodeObjectTypeCollection nodeObjectTypeCollection = (NodeObjectTypeCollection)((object[])CurrentTreeView.Tag)[0];
					if (nodeObjectTypeCollection.GetItem(valuesItem.ObjectType).SinglePermissionByParentObject != 0)
					{
						buttonSelectAllowedItems.Enabled = true;
					}
					else if ((List<ITreeNodeItem>)((object[])e.Node.Tag)[1] != null)
					{
						buttonSelectAllowedItems.Enabled = true;
					}
				}
				else
				{
					radioButtonFullAccess.Enabled = false;
					radioButtonReadOnly.Enabled = false;
				}
			}
			UpdateTabPageSecurityRadioButtons(e.Node);
		}

		/// <summary>
		/// Unchecking a node removes the object types of that node and of all its descendants from
		/// the role. Checking one re-enables the controls for editable roles.
		/// </summary>
		private void m_treeViewAuth_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (TriStateTreeView.GetChecked(e.Node) == TriCheckState.Unchecked)
			{
				if (!m_CurrentRole.IsPredefined)
				{
					radioButtonFullAccess.Enabled = false;
					radioButtonReadOnly.Enabled = false;
					if (e.Node.IsSelected)
					{
						buttonSelectAllowedItems.Enabled = false;
					}
				}
				RemoveChildObjectTypes(e.Node);
			}
			else if (!m_CurrentRole.IsPredefined)
			{
				radioButtonFullAccess.Enabled = true;
				radioButtonReadOnly.Enabled = true;
				if (e.Node.IsSelected && (List<ITreeNodeItem>)((object[])e.Node.Tag)[1] != null)
				{
					buttonSelectAllowedItems.Enabled = true;
				}
			}
			UpdateTabPageSecurityRadioButtons(e.Node);
		}

		/// <summary>
		/// OK is enabled only for a non-empty name that no other role in the owner's list already
		/// uses.
		/// </summary>
		private void textBoxRoleName_TextChanged(object sender, EventArgs e)
		{
			m_CurrentRole.RoleName = textBoxRoleName.Text;
			buttonOK.Enabled = textBoxRoleName.Text.Length > 0 && !RoleNameAlreadyExists();
		}

		/// <summary>
		/// Lines.GetLength(0) is the line count. Three or more lines show a vertical scrollbar, and
		/// two or fewer hide it.
		/// </summary>
		private void textBoxRoleDescription_TextChanged(object sender, EventArgs e)
		{
			m_CurrentRole.RoleDescription = textBoxRoleDescription.Text;
			if (textBoxRoleDescription.Lines.GetLength(0) > 2)
			{
				textBoxRoleDescription.ScrollBars = ScrollBars.Vertical;
			}
			else
			{
				textBoxRoleDescription.ScrollBars = ScrollBars.None;
			}
		}

		/// <summary>
		/// OK is disabled after saving, so DialogSecurity_Closing, which only acts while OK is
		/// enabled, does not prompt a second time. A predefined role is closed without saving.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (!m_CurrentRole.IsPredefined)
			{
				try
				{
					base.Cursor = Cursors.WaitCursor;
					SaveCurrentRole();
					buttonOK.Enabled = false;
					((DialogAuthorization)base.Owner).UpdateListBoxUserDefinedRoles(m_CurrentRole);
				}
				finally
				{
					base.Cursor = Cursors.Default;
				}
			}
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// While OK is enabled, the user is asked about unsaved changes. Choosing Cancel in that
		/// prompt, or having a duplicate name, keeps the dialog open. The owner's list is updated
		/// only when the prompt set DialogResult to OK.
		/// </summary>
		private void DialogSecurity_Closing(object sender, CancelEventArgs e)
		{
			if (buttonOK.Enabled)
			{
				if (SaveChangesWarning())
				{
					if (!m_CurrentRole.IsPredefined && base.DialogResult == DialogResult.OK)
					{
						((DialogAuthorization)base.Owner).UpdateListBoxUserDefinedRoles(m_CurrentRole);
					}
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Places the dialog 24 pixels right of and below its owner, so Owner must be set when the
		/// form is shown.
		/// </summary>
		private void DialogSecurity_Load(object sender, EventArgs e)
		{
			base.Location = new Point(base.Owner.Location.X + 24, base.Owner.Location.Y + 24);
		}

		/// <summary>
		/// The handler is detached while the radios are set from code, so these changes are not
		/// written back into the role, and it is reattached afterwards. Any restriction other than
		/// FULL is shown as read-only.
		/// </summary>
		private void UpdateTabPageSecurityRadioButtons(TreeNode node)
		{
			radioButtonFullAccess.CheckedChanged -= radioButtonTabPageSecurity_CheckedChanged;
			if (m_CurrentRole.IsSuperAdmin)
			{
				radioButtonFullAccess.Checked = true;
			}
			else if (TriStateTreeView.GetChecked(node) == TriCheckState.Unchecked)
			{
				radioButtonFullAccess.Checked = false;
				radioButtonReadOnly.Checked = false;
				RemoveChildObjectTypes(node);
			}
			else
			{
				switch (m_CurrentRole.GetTabPageRestrictionForObjectType((TreeNodeItem)((object[])node.Tag)[0]))
				{
				case prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL:
					radioButtonFullAccess.Checked = true;
					break;
				case prileno.vCCAPI.TabPage.TabPageSecurityTypes.READONLY:
					radioButtonReadOnly.Checked = true;
					break;
				default:
					radioButtonReadOnly.Checked = true;
					break;
				}
			}
			radioButtonFullAccess.CheckedChanged += radioButtonTabPageSecurity_CheckedChanged;
		}

		/// <summary>
		/// Stops at unchecked nodes, so their subtrees keep the values they already had.
		/// </summary>
		private void SetChildSecurityRestriction(TreeNode node, prileno.vCCAPI.TabPage.TabPageSecurityTypes security)
		{
			if (TriStateTreeView.GetChecked(node) != TriCheckState.Unchecked)
			{
				m_CurrentRole.SetTabPageRestrictionForObjectType((TreeNodeItem)((object[])node.Tag)[0], security);
				foreach (TreeNode node2 in node.Nodes)
				{
					SetChildSecurityRestriction(node2, security);
				}
			}
		}

		/// <summary>
		/// Removes the first entry whose TypeId matches the node's Id, then recurses into the
		/// children. The break is needed because the collection changes while the foreach runs.
		/// </summary>
		private void RemoveChildObjectTypes(TreeNode node)
		{
			foreach (SecurityObjectType securityForObjectType in m_CurrentRole.SecurityForObjectTypes)
			{
				if (securityForObjectType.TypeId == ((TreeNodeItem)((object[])node.Tag)[0]).Id)
				{
					m_CurrentRole.SecurityForObjectTypes.Remove(securityForObjectType);
					break;
				}
			}
			foreach (TreeNode node2 in node.Nodes)
			{
				RemoveChildObjectTypes(node2);
			}
		}

		private void DeleteUnnecessaryObjectTypes(TreeNodeCollection nodes, prileno.vCCAPI.TabPage.TabPageSecurityTypes parentSecurity, bool hasParent)
		{
			foreach (TreeNode node in nodes)
			{
				if (TriStateTreeView.GetChecked(node) != TriCheckState.Unchecked)
				{
					if (m_CurrentRole.GetTabPageRestrictionForObjectType((TreeNodeItem)((object[])node.Tag)[0]) == parentSecurity)
					{
						if (hasParent)
						{
							m_CurrentRole.SecurityForObjectTypes.Remove(m_CurrentRole.GetSecurityForObjectType(((TreeNodeItem)((object[])node.Tag)[0]).ObjectType));
						}
						DeleteUnnecessaryObjectTypes(node.Nodes, parentSecurity, hasParent);
					}
					else
					{
						DeleteUnnecessaryObjectTypes(node.Nodes, m_CurrentRole.GetTabPageRestrictionForObjectType((TreeNodeItem)((object[])node.Tag)[0]), hasParent);
					}
				}
			}
		}

		/// <summary>
		/// A new role is inserted and keeps the RoleId that the insert returns. An existing role is
		/// updated and logged only if it differs from the stored copy; the log entry holds the
		/// name, the new state and the old state.
		/// </summary>
		private void SaveCurrentRole()
		{
			if (m_CurrentRole.IsNewRole)
			{
				m_CurrentRole.RoleId = prileno.vCCCommonLib.Database.SecurityDb.InsertNewSecurityRole(m_CurrentRole);
				ChangeLogAccessor.ChangeLog.InsertChangeLog(m_CurrentRole.RoleName, TopicTypes.None, prileno.vCCAPI.Modules.ModuleTypes.vCC, ChangeLogActions.New, "ChangeLogActions.DialogSecurity.NewRole", m_CurrentRole.ToString());
			}
			else
			{
				SecurityRole singleRole = prileno.vCCCommonLib.Database.SecurityDb.GetSingleRole(m_CurrentRole.RoleId);
				if (!singleRole.Equals(m_CurrentRole))
				{
					prileno.vCCCommonLib.Database.SecurityDb.UpdateSecurityRole(m_CurrentRole);
					ChangeLogAccessor.ChangeLog.InsertChangeLog(m_CurrentRole.RoleName, TopicTypes.None, prileno.vCCAPI.Modules.ModuleTypes.vCC, ChangeLogActions.Change, "ChangeLogActions.DialogSecurity.UpdateRole", m_CurrentRole.RoleName + "|" + m_CurrentRole.ToString() + "|" + singleRole.ToString());
				}
			}
		}

		/// <summary>
		/// Returns whether the close may go on. A duplicate name blocks the close without a
		/// message. Yes sets DialogResult to OK and saves, No sets it to Cancel, and any other
		/// answer keeps the dialog open. The prompt appears only for a new role with a name, or for
		/// an existing role that differs from the database copy.
		/// </summary>
		private bool SaveChangesWarning()
		{
			if (m_CurrentRole.IsPredefined)
			{
				return true;
			}
			if (RoleNameAlreadyExists())
			{
				return false;
			}
			SecurityRole securityRole = null;
			if (!m_CurrentRole.IsNewRole)
			{
				securityRole = prileno.vCCCommonLib.Database.SecurityDb.GetSingleRole(m_CurrentRole.RoleId);
			}
			if ((m_CurrentRole.IsNewRole && textBoxRoleName.Text.Length > 0) || (!m_CurrentRole.IsNewRole && !securityRole.Equals(m_CurrentRole)))
			{
				switch (MessageBox.Show(string.Format(ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxDataChangedText), Text), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
				{
				case DialogResult.Yes:
					base.DialogResult = DialogResult.OK;
					SaveCurrentRole();
					return true;
				case DialogResult.No:
					base.DialogResult = DialogResult.Cancel;
					return true;
				default:
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// An empty name never counts as a duplicate. Example: "Admins" against an existing
		/// "ADMINS" with a different RoleId returns true; the role's own entry is skipped through
		/// the RoleId check.
		/// </summary>
		private bool RoleNameAlreadyExists()
		{
			if (textBoxRoleName.Text.Length == 0)
			{
				return false;
			}
			foreach (SecurityRole item in ((DialogAuthorization)base.Owner).ListBoxUserRoles.Items)
			{
				if (item.RoleName.ToUpper().Equals(textBoxRoleName.Text.ToUpper()) && m_CurrentRole.RoleId != item.RoleId)
				{
					return true;
				}
			}
			return false;
		}

		private static CheckedListBox CreateEmptyCheckedListBox()
		{
			return new CheckedListBox
			{
				Dock = DockStyle.Fill,
				Enabled = false,
				BackColor = SystemColors.ControlLight
			};
		}

		/// <summary>
		/// Opens DialogSecurityDataItem for the selected node's object type. Each of the node's
		/// items is passed as a pair of the item and the type's image index, together with the
		/// role's security entry for that type.
		/// </summary>
		private void buttonSelectAllowedItems_Click(object sender, EventArgs e)
		{
			List<ITreeNodeItem> list = (List<ITreeNodeItem>)((object[])CurrentTreeView.SelectedNode.Tag)[1];
			TreeNodeItem treeNodeItem = (TreeNodeItem)((object[])CurrentTreeView.SelectedNode.Tag)[0];
			NodeObjectTypeCollection nodeObjectTypeCollection = (NodeObjectTypeCollection)((object[])CurrentTreeView.Tag)[0];
			NodeObjectType item = nodeObjectTypeCollection.GetItem(treeNodeItem.ObjectType);
			if (list != null || item.SinglePermissionByParentObject != 0)
			{
				ImageList imageList = new ImageList();
				imageList.Images.Add(nodeObjectTypeCollection.Images.Images[nodeObjectTypeCollection.GetItem(treeNodeItem.ObjectType).ImageIndex]);
				ArrayList arrayList = new ArrayList();
				int imageIndex = nodeObjectTypeCollection.GetItem(treeNodeItem.ObjectType).ImageIndex;
				if (list != null)
				{
					foreach (TreeNodeItem item2 in list)
					{
						arrayList.Add(new object[2]
						{
							item2,
							imageIndex
						});
					}
				}
				TriStateTreeView triStateTreeView = new TriStateTreeView(imageList);
				triStateTreeView.Dock = DockStyle.Fill;
				triStateTreeView.Tag = nodeObjectTypeCollection;
				DialogSecurityDataItem dialogSecurityDataItem = new DialogSecurityDataItem(arrayList, triStateTreeView, m_CurrentRole.GetSecurityForObjectType(treeNodeItem.ObjectType), item.SinglePermissionByParentObject, item.ObjectType);
				dialogSecurityDataItem.ShowDialog(this);
			}
		}

		/// <summary>
		/// ItemCheck fires before the state changes, so e.NewValue is the value applied. An item
		/// whose ShowForTopicType is -1 applies to every topic. Example: checking such an item X
		/// with three topics adds X's UniqueID to all three topics' MenuEntry and checks X in every
		/// list that contains it. Any other item changes only the current topic.
		/// </summary>
		private void chkLB_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (!m_IgnoreCheckEvent)
			{
				TopicTypes topicType = ((Topic)comboBoxTopics.SelectedItem).TopicType;
				AdministrationMenuItem administrationMenuItem = (AdministrationMenuItem)((CheckedListBox)sender).Items[e.Index];
				string uniqueID = administrationMenuItem.UniqueID;
				List<SecurityToolsMenu> list = new List<SecurityToolsMenu>();
				List<TopicTypes> list2 = new List<TopicTypes>();
				if (administrationMenuItem.ShowForTopicType == -1)
				{
					foreach (Topic item in comboBoxTopics.Items)
					{
						list.Add(m_CurrentRole.GetSecurityForTopic(item.TopicType));
						list2.Add(item.TopicType);
					}
				}
				else
				{
					list.Add(m_CurrentRole.GetSecurityForTopic(topicType));
				}
				foreach (SecurityToolsMenu item2 in list)
				{
					if (e.NewValue == CheckState.Checked)
					{
						item2.MenuEntry.Add(uniqueID);
					}
					else
					{
						item2.MenuEntry.Remove(uniqueID);
					}
				}
				if (list2.Count == 0)
				{
					return;
				}
				m_IgnoreCheckEvent = true;
				int num = 0;
				while (num < comboBoxTopics.Items.Count)
				{
					CheckedListBox checkedListBox = (CheckedListBox)((object[])m_treeViewsAuth[num].Tag)[1];
					int num2 = 0;
					while (num2 < checkedListBox.Items.Count)
					{
						AdministrationMenuItem administrationMenuItem2 = (AdministrationMenuItem)checkedListBox.Items[num2];
						if (administrationMenuItem.UniqueID == administrationMenuItem2.UniqueID)
						{
							checkedListBox.SetItemCheckState(num2, e.NewValue);
						}
						num2++;
					}
					num++;
				}
				m_IgnoreCheckEvent = false;
			}
		}

		/// <summary>
		/// Category nodes have no Tag and are ignored. Checked and partly checked both count as
		/// allowed. The Contains checks keep the role's function and preference lists free of
		/// duplicates.
		/// </summary>
		private void m_treeViewAuthFunctions_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (e.Node.Tag == null)
			{
				return;
			}
			if (e.Node.Tag is SecurityFunction)
			{
				SecurityFunction securityFunction = (SecurityFunction)e.Node.Tag;
				if (TriStateTreeView.GetChecked(e.Node) == TriCheckState.Unchecked && m_CurrentRole.SecurityForFunctions.Contains(securityFunction))
				{
					m_CurrentRole.SecurityForFunctions.Remove(securityFunction);
				}
				else if (!m_CurrentRole.SecurityForFunctions.Contains(securityFunction) && TriStateTreeView.GetChecked(e.Node) != TriCheckState.Unchecked)
				{
					m_CurrentRole.SecurityForFunctions.Add(securityFunction);
				}
			}
			else if (e.Node.Tag is PreferencesTabPage)
			{
				PreferencesTabPage preferencesTabPage = (PreferencesTabPage)e.Node.Tag;
				if (TriStateTreeView.GetChecked(e.Node) == TriCheckState.Unchecked && m_CurrentRole.SecurityForPreferences.Contains(preferencesTabPage.UniqueID))
				{
					m_CurrentRole.SecurityForPreferences.Remove(preferencesTabPage.UniqueID);
				}
				else if (!m_CurrentRole.SecurityForPreferences.Contains(preferencesTabPage.UniqueID) && TriStateTreeView.GetChecked(e.Node) != TriCheckState.Unchecked)
				{
					m_CurrentRole.SecurityForPreferences.Add(preferencesTabPage.UniqueID);
				}
			}
		}
	}
}

/*
 * Edits a folder's name, description, icon, tab color and credential choice in a WinForms control
 * and copies them back into a FolderParams object. A caller pushes a FolderParams in through the
 * FolderParams setter, which fills the fields and picks a credential radio button, and reads it
 * back through the getter, which writes the control values into that same object. FillCredLists
 * builds the two credential combo trees from the credentials tree, strips private credentials from
 * the default list, and is rerun after the New and Edit delegates report a change. The radio
 * button handlers, SetCredButtons and the current principal's role decide which trees and buttons
 * are enabled. m_ColorSetByCode keeps color changes made by code from switching the tab color
 * style to Custom.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using prileno.jalraLiaCommonLib.Params;
using prileno.vCCAPI;
using prileno.vCCCommonLib.User;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Security;
using prileno.jalraLiaCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Helper;
using prileno.jalraLiaCommonLib.Properties;

using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.AdvTree;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// User control for editing the properties of a new or existing folder.
	/// </summary>
	public class FolderPropertiesControl : UserControl
	{
		#region Events

		///<summary>
		/// Event called when the controlller should create new credentials.
		///</summary>
		///
		private event FolderControlNew_CredentialDelegate m_New_Credential;

		///<summary>
		/// Event called when the controlller should edit existing credentials.
		///</summary>
		///
		private event FolderControlEdit_CredentialDelegate m_Edit_Credential;

		#endregion Events

		#region private fields

		private IContainer components;

		private TextBox m_tbDescription;
		private Label labelName;
		private Label labelDescription;
		public Label labelUsedCred;
		private RadioButton radioButtonInherit;
		private RadioButton radioButtonPersonal;
		private RadioButton radioButtonDefault;
		private CheckBox checkBoxSort;
		private Label labelTabColor;
		private ComboBox comboBoxTabColorStyle;
		private DevComponents.DotNetBar.ColorPickerButton colorPickerButtonTabStyle;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private Panel panelContent;
		private TableLayoutPanel tableLayoutPanel1;
		private DevComponents.DotNetBar.LabelX labelCredentials;
		private DevComponents.DotNetBar.LabelX labelGeneral;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private DevComponents.DotNetBar.LabelX lblTitle;
		private PictureBox pbTitleIcon;
		public TextBox m_tbName;
		private DevComponents.DotNetBar.ButtonX m_bNew;
		private DevComponents.DotNetBar.ButtonX m_bEdit;
		private DevComponents.DotNetBar.Controls.ComboTree comboTreeDefaultCreds;
		private DevComponents.DotNetBar.Controls.ComboTree comboTreePersonalCreds;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExImage;

		/// <summary>
		/// Holds the object passed to the FolderParams setter; the getter writes the control values
		/// back into this same instance and returns it.
		/// </summary>
		private FolderParams m_FolderParams;

		/// <summary>
		/// Set only by the ReadOnly setter; when true, radioButtonDefault_CheckedChanged keeps the
		/// default credentials tree disabled.
		/// </summary>
		private bool m_ReadOnlyForDefaultCred = false;

		/// <summary>
		/// Top-level nodes of the credentials tree copy, kept after FillCredLists has pruned
		/// private credentials from the default list.
		/// </summary>
		private TreeNodeCollection credTreeNodesDefault;
		private TreeNodeCollection credTreeNodesPersonal;

		/// <summary>
		/// Type of the last selected personal credential, private or public; SetCredButtons reads
		/// it to pick which tab page restriction decides the Edit button.
		/// </summary>
		private bool m_SelectedPersonalPrivate = true;
		/// <summary>
		/// Raised while code sets the color picker or style combo, so
		/// colorPickerButtonTabStyle_SelectedColorChanged does not treat the change as a user
		/// choice of Custom.
		/// </summary>
		private bool m_ColorSetByCode = false;

		#endregion private fields

		#region construction

		/// <summary>
		/// Creates a new userProperties control
		/// </summary>
		/// 
		public FolderPropertiesControl()
		{
			InitializeComponent();

			LoadResources();
			m_FolderParams = new FolderParams();
			// In file mode the default-credentials option is hidden. Rows 8 and 9 hold
			// radioButtonDefault and comboTreeDefaultCreds, each 27 high, so collapsing them
			// shrinks the panel by 27 + 27 = 54.
			if (GetXmlConfiguration.FileMode)
			{
				radioButtonDefault.Visible = false;
				comboTreeDefaultCreds.Visible = false;
				tableLayoutPanel1.RowStyles[8].Height = 0;
				tableLayoutPanel1.RowStyles[9].Height = 0;
				panelEx1.Height -= 54;
			}

			// Runs after m_FolderParams exists, because FillCredLists reads and writes its
			// credential ids.
			FillCredLists();

			this.colorPickerButtonTabStyle.SelectedColorChanged += new EventHandler(colorPickerButtonTabStyle_SelectedColorChanged);
			this.colorPickerButtonTabStyle.LocalizeString += new DotNetBarManager.LocalizeStringEventHandler(colorPickerButtonTabStyle_LocalizeString);

			this.comboTreeDefaultCreds.SelectionChanging += new AdvTreeNodeCancelEventHandler(comboTree_SelectionChanging);
			this.comboTreePersonalCreds.SelectionChanging += new AdvTreeNodeCancelEventHandler(comboTree_SelectionChanging);
			this.comboTreePersonalCreds.SelectionChanged += new AdvTreeNodeEventHandler(comboTreePersonalCreds_SelectionChanged);
			this.m_bEdit.Click += new System.EventHandler(this.m_bEdit_Click);
			this.m_bNew.Click += new System.EventHandler(this.m_bNew_Click);
		}

		/// <summary>
		/// Reruns the personal handler so the Edit button follows the newly selected credential's
		/// type and rights.
		/// </summary>
		private void comboTreePersonalCreds_SelectionChanged(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
		{
			radioButtonPersonal_CheckedChanged(null, null);
		}

		/// <summary>
		/// Cancels selection of credential folder nodes in either tree, so only credential entries,
		/// or the None entry, can be picked.
		/// </summary>
		private void comboTree_SelectionChanging(object sender, DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e)
		{
			if (e.Node != null && e.Node.Tag is ITreeNodeItem
				&& ((ITreeNodeItem)e.Node.Tag).ObjectType == ObjectTypes.jalraLia_CredentialsFolder)
			{
				e.Cancel = true;
			}
		}

		private void colorPickerButtonTabStyle_LocalizeString(object sender,
			DevComponents.DotNetBar.LocalizeEventArgs e)
		{
			// Resolves the picker's built-in texts through the application's resources and marks
			// them handled.
			e.LocalizedValue = GetResources.Res(e.Key);
			e.Handled = true;
		}

		/// <summary>
		/// Rebuilds both credential combo trees and reselects the ids stored in m_FolderParams.
		/// Each tree starts with a None entry, followed by the children of the credentials root.
		/// </summary>
		private void FillCredLists()
		{
			// Get the internal tree nodes for the comboTree nodes
			//
			NodeObjectTypeCollection vCCObjektTypeCollection =
				ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);
			int foldImgForComboBox =
				vCCObjektTypeCollection.GetItem(ObjectTypes.jalraLia_Credentials_Root).ImageIndex;

			TreeNodeHelper node = new TreeNodeHelper(TopicTypes.RemoteDesktop);
			node.InitializeTreeForCopy(new List<ObjectTypes>() { ObjectTypes.jalraLia_Credentials_Root });

			// The id is captured before Nodes.Clear and written back after, so
			// SelectItemInComboTree below reselects the value held before the clear.
			int defCredId = m_FolderParams.DefaultCredId;
			comboTreeDefaultCreds.Nodes.Clear();
			m_FolderParams.DefaultCredId = defCredId;

			comboTreeDefaultCreds.ImageList = vCCObjektTypeCollection.Images;
			Node comboItemDefaultCred = new Node(Resources.ComboBox_None_Text);
			comboItemDefaultCred.ImageIndex = foldImgForComboBox;
			comboItemDefaultCred.Tag = new TreeNodeItem();
			comboTreeDefaultCreds.Nodes.Add(comboItemDefaultCred);

			System.Windows.Forms.TreeNode treeRootDefault = node.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_Credentials_Root);
			if (treeRootDefault != null)
			{
				credTreeNodesDefault = treeRootDefault.Nodes;
				// Private credentials are removed only from the default list; the personal list
				// below keeps them selectable.
				RemovePrivateCreds(credTreeNodesDefault);
				NodeCollection commentTreeNodesDefault =
					DotNetBarTreeNodeHelper.ConvertFromTreeNodeCollection(credTreeNodesDefault);
				foreach (Node cn in commentTreeNodesDefault)
				{
					comboTreeDefaultCreds.Nodes.Add(cn);
				}
			}
			DotNetBarTreeNodeHelper.SelectItemInComboTree(m_FolderParams.DefaultCredId, comboTreeDefaultCreds);

			defCredId = m_FolderParams.CredentialsId;
			comboTreePersonalCreds.Nodes.Clear();
			m_FolderParams.CredentialsId = defCredId;

			comboTreePersonalCreds.ImageList = vCCObjektTypeCollection.Images;
			Node comboItem = new Node(Resources.ComboBox_None_Text);
			comboItem.ImageIndex = foldImgForComboBox;
			comboItem.Tag = new TreeNodeItem();
			comboTreePersonalCreds.Nodes.Add(comboItem);

			// Fetched again instead of reusing treeRootDefault, whose nodes were just pruned of
			// private credentials.
			System.Windows.Forms.TreeNode treeRoot = node.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_Credentials_Root);
			if (treeRoot != null)
			{
				credTreeNodesPersonal = treeRoot.Nodes;
				NodeCollection commentTreeNodes =
					DotNetBarTreeNodeHelper.ConvertFromTreeNodeCollection(credTreeNodesPersonal);
				foreach (Node cn in commentTreeNodes)
				{
					comboTreePersonalCreds.Nodes.Add(cn);
				}
			}
			DotNetBarTreeNodeHelper.SelectItemInComboTree(m_FolderParams.CredentialsId, comboTreePersonalCreds);
		}

		/// <summary>
		/// Walks the tree recursively and removes every node tagged as a private credential. A
		/// removed node takes its children with it, so the walk only descends into kept nodes.
		/// </summary>
		private void RemovePrivateCreds(System.Windows.Forms.TreeNodeCollection nodes)
		{
			List<System.Windows.Forms.TreeNode> toRemove = new List<System.Windows.Forms.TreeNode>();
			foreach (System.Windows.Forms.TreeNode treeNode in nodes)
			{
				if (treeNode.Tag is ITreeNodeItem
					&& ((ITreeNodeItem)treeNode.Tag).ObjectType == ObjectTypes.jalraLia_CredentialsPrivate)
				{
					toRemove.Add(treeNode);
				}
				else
				{
					if (treeNode.Nodes != null && treeNode.Nodes.Count > 0)
					{
						RemovePrivateCreds(treeNode.Nodes);
					}
				}
			}
			// Removal happens after the walk so the collection is not changed while it is being
			// enumerated.
			foreach (System.Windows.Forms.TreeNode treeNode in toRemove)
			{
				nodes.Remove(treeNode);
			}
		}

		/// <summary>
		/// Enables Edit only for a selected credential with id &gt; 0 whose type, private or
		/// public, grants FULL rights on its tab page. Offline mode always disables New; this
		/// method never enables New.
		/// </summary>
		private void SetCredButtons()
		{
			//If someone has the rights to read but not to edit credentials then switch the Edit button off
			//
			int nodeID = 0;
			if (comboTreePersonalCreds.SelectedNode != null)
			{
				nodeID = ((ITreeNodeItem)comboTreePersonalCreds.SelectedNode.Tag).Id;
				m_SelectedPersonalPrivate = ((ITreeNodeItem)comboTreePersonalCreds.SelectedNode.Tag).ObjectType == ObjectTypes.jalraLia_CredentialsPrivate;
			}
			// Ids of 0 or below, such as the None entry, leave nothing to edit.
			if (nodeID > 0)
			{
				if (m_SelectedPersonalPrivate)
				{
					m_bEdit.Enabled =
						((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.GetTabPageRestrictionForObjectType(ObjectTypes.jalraLia_CredentialsPrivate) == prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL;
				}
				else
				{
					m_bEdit.Enabled =
						((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.GetTabPageRestrictionForObjectType(ObjectTypes.jalraLia_CredentialsPublic) == prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL;
				}
			}
			else
			{
				m_bEdit.Enabled = false;
			}
			if (GetXmlConfiguration.OfflineMode)
			{
				m_bNew.Enabled = false;
			}
		}

		/// <summary>
		/// Only a true value has an effect. Roles allowed MainWindowInRead get the general fields
		/// disabled, and they keep default-credential editing only with the folder credential admin
		/// function. Any other role gets the whole control disabled.
		/// </summary>
		public bool ReadOnly
		{
			set
			{
				if (value)
				{
					if (((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(
						SecurityFunctionTypes.MainWindowInRead.ToString()))
					{
						m_tbName.Enabled = false;
						m_tbDescription.Enabled = false;
						colorPickerButtonTabStyle.Enabled = false;
						comboBoxTabColorStyle.Enabled = false;
						comboBoxExImage.Enabled = false;
						labelDescription.Enabled = false;
						labelName.Enabled = false;
						labelTabColor.Enabled = false;
						if (((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(
						SecurityFunctionTypes.jalraLiaConnectionFolderCredentialAdmin.ToString()))
						{
							m_ReadOnlyForDefaultCred = false;
						}
						else
						{
							m_ReadOnlyForDefaultCred = true;
						}
					}
					else
					{
						this.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Sets a flag inidicating that this is the Folder dialog for the root folder
		/// </summary>
		public bool RootFolder
		{
			set
			{
				if (value)
				{
					m_tbName.Enabled = false;
					radioButtonInherit.Enabled = false;
					comboBoxExImage.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Apply ressource fields to ui windows elements
		/// </summary>
		private void LoadResources()
		{
			pbTitleIcon.Image = ModuleAccessor.GetImage16FromModule(
				prileno.vCCAPI.Modules.ModuleTypes.jalraLia,
				"prileno.jalraLiaResources.Icons.folder.ico");
			lblTitle.Text = Resources.FolderDialog_Title_Text;
			labelGeneral.Text = Resources.FolderProperties_LabelGeneral;
			labelName.Text = Resources.FolderProperties_LabelName_Text;
			labelDescription.Text = Resources.FolderProperties_LabelDescription_Text;
			labelCredentials.Text = Resources.FolderProperties_GroupBoxCredentials_Text;
			radioButtonInherit.Text = Resources.FolderProperties_InheritCredentials_Text;
			radioButtonPersonal.Text = Resources.ConnectionSecurityProperties_LabelPersonalCreds_Text;
			radioButtonDefault.Text = Resources.ConnectionSecurityProperties_LabelDefaultCreds_Text;
			m_bNew.Text = Resources.FolderProperties_ButtonNew_Text;
			m_bEdit.Text = Resources.FolderProperties_ButtonEdit_Text;
			labelTabColor.Text = Resources.FolderProperties_LabelTabColor_Text;

			// The item order Inherit, Custom, Random must match the TabColorStyle values. The
			// getter casts SelectedIndex to the enum, and the handlers test indices 0, 1 and 2.
			comboBoxTabColorStyle.Items.Clear();
			comboBoxTabColorStyle.Items.Add(Resources.TabColorStyle_Inherit);
			comboBoxTabColorStyle.Items.Add(Resources.TabColorStyle_Custom);
			comboBoxTabColorStyle.Items.Add(Resources.TabColorStyle_Random);

			labelUsedCred.Text = "";
		}

		#endregion Construction

		#region public Properties

		public FolderControlNew_CredentialDelegate New_Credential
		{
			get { return m_New_Credential; }
			set { m_New_Credential = value; }
		}

		public FolderControlEdit_CredentialDelegate Edit_Credential
		{
			get { return m_Edit_Credential; }
			set { m_Edit_Credential = value; }
		}

		/// <summary>
		/// A value of -1 skips the lookup. Any other id shows the name of the credentials returned
		/// for that host, or the None text when there are none.
		/// </summary>
		public int ParentFolderId
		{
			set
			{
				if (value != -1)
				{
					CredentialsParams p = StoreManager.GetCredentialsFromHost(value, false);
					labelUsedCred.Text = (p != null) ? p.Name : Resources.ComboBox_None_Text;
				}
			}
		}

		/// <summary>
		/// Gets or sets the FolderParams object
		/// </summary>
		public FolderParams FolderParams
		{
			// Requires an image item to be selected; the setter ensures this by falling back to
			// index 0. If no radio button is checked, CredentialsUsage keeps its earlier value.
			get
			{
				m_FolderParams.Name = m_tbName.Text;
				m_FolderParams.Description = m_tbDescription.Text;
				m_FolderParams.ImageId =
					((DevComponents.Editors.ComboItem)comboBoxExImage.SelectedItem).Tag.ToString();

				if (radioButtonInherit.Checked)
				{
					m_FolderParams.CredentialsUsage = CredentialsUsage.Inherit;
				}
				else if (radioButtonDefault.Checked)
				{
					m_FolderParams.CredentialsUsage = CredentialsUsage.Default;
				}
				else if (radioButtonPersonal.Checked)
				{
					m_FolderParams.CredentialsUsage = CredentialsUsage.Personal;
				}

				// evaluate selected default creds id
				//
				if (comboTreeDefaultCreds.SelectedNode != null
					&& comboTreeDefaultCreds.SelectedNode.Tag is ITreeNodeItem)
				{
					m_FolderParams.DefaultCredId = ((ITreeNodeItem)comboTreeDefaultCreds.SelectedNode.Tag).Id;
				}
				else
				{
					m_FolderParams.DefaultCredId = 0;
				}

				// evaluate selected personal creds id
				//
				if (comboTreePersonalCreds.SelectedNode != null
					&& comboTreePersonalCreds.SelectedNode.Tag is ITreeNodeItem)
				{
					m_FolderParams.CredentialsId = ((ITreeNodeItem)comboTreePersonalCreds.SelectedNode.Tag).Id;
				}
				else
				{
					m_FolderParams.CredentialsId = 0;
				}

				m_FolderParams.TabColorStyle = (TabColorStyle)comboBoxTabColorStyle.SelectedIndex;
				// The chosen color is stored as an HTML color string.
				m_FolderParams.TabColor = ColorTranslator.ToHtml(colorPickerButtonTabStyle.SelectedColor);

				m_FolderParams.SortAlpha = checkBoxSort.Checked;

				return m_FolderParams;
			}
			set
			{
				// The image list is refilled before matching ImageId against the items' tags
				// further down.
				comboBoxExImage.Items.Clear();
				ImagesForTypeHelper.GetImageListForType(
					comboBoxExImage,
					ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop),
					ObjectTypes.jalraLia_Folder);
				m_FolderParams = value;
				m_tbName.Text = m_FolderParams.Name;
				m_tbDescription.Text = m_FolderParams.Description;

				// Both the picker color and the style index are set with the flag raised, so
				// neither change switches the style to Custom.
				m_ColorSetByCode = true;

				if (m_FolderParams.TabColorStyle == TabColorStyle.Inherit)
				{
					// The "Random" marker is not a color, so the picker is set from an empty
					// string instead of parsing the marker.
					if (m_FolderParams.InheritedTabColor != "Random")
						colorPickerButtonTabStyle.SelectedColor = ColorTranslator.FromHtml(m_FolderParams.InheritedTabColor);
					else
						colorPickerButtonTabStyle.SelectedColor = ColorTranslator.FromHtml(string.Empty);
				}
				else
				{
					colorPickerButtonTabStyle.SelectedColor = ColorTranslator.FromHtml(m_FolderParams.TabColor);
				}

				// Setting the index fires comboBoxTabColorStyle_SelectedIndexChanged, which for
				// Inherit applies the inherited color again.
				comboBoxTabColorStyle.SelectedIndex = (int)m_FolderParams.TabColorStyle;

				m_ColorSetByCode = false;

				if (value.CredentialsUsage == CredentialsUsage.Inherit)
				{
					radioButtonInherit.Checked = true;
				}
				else if (value.CredentialsUsage == CredentialsUsage.Default)
				{
					radioButtonDefault.Checked = true;
				}
				else if (value.CredentialsUsage == CredentialsUsage.Personal)
				{
					radioButtonPersonal.Checked = true;
				}

				DotNetBarTreeNodeHelper.SelectItemInComboTree(value.DefaultCredId, this.comboTreeDefaultCreds);
				DotNetBarTreeNodeHelper.SelectItemInComboTree(value.CredentialsId, this.comboTreePersonalCreds);

				foreach (DevComponents.Editors.ComboItem fp in comboBoxExImage.Items)
				{
					if (fp.Tag.ToString() == m_FolderParams.ImageId)
					{
						comboBoxExImage.SelectedItem = fp;
						break;
					}
				}
				// When no item's tag matches ImageId, the first image is used.
				if (comboBoxExImage.SelectedIndex < 0)
				{
					comboBoxExImage.SelectedIndex = 0;
				}

				// With usage None, the radio button is derived from the ids. A personal id > 0
				// wins, then a default id > 0, else Inherit. For example, CredentialsId 0 and
				// DefaultCredId 7 check Default.
				if (m_FolderParams.CredentialsUsage == CredentialsUsage.None)
				{
					if (value.CredentialsId > 0)
					{
						radioButtonPersonal.Checked = true;
					}
					else if (value.DefaultCredId > 0)
					{
						radioButtonDefault.Checked = true;
					}
					else
					{
						radioButtonInherit.Checked = true;
					}
				}

				checkBoxSort.Checked = value.SortAlpha;
			}
		}

		#endregion public Properties

		#region eventHandler

		/// <summary>
		/// Handles the checked property of the checkbox
		/// </summary>
		private void m_cbInheritCredentials_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonInherit.Checked)
			{
				comboTreePersonalCreds.Enabled = false;
				m_bNew.Enabled = false;
				m_bEdit.Enabled = false;
				labelUsedCred.Visible = true;
			}
			else
			{
				comboTreePersonalCreds.Enabled = true;
				m_bNew.Enabled = true;
				m_bEdit.Enabled = true;
				labelUsedCred.Visible = false;
			}
			SetCredButtons();
		}

		/// <summary>
		/// Handles the new button.
		/// </summary>
		private void m_bNew_Click(object sender, EventArgs e)
		{
			// The delegate returns the new credential id, or 0 when nothing was created. A new id
			// is stored and the lists are rebuilt, so FillCredLists selects it.
			if (m_New_Credential != null)
			{
				int newCredId = m_New_Credential.Invoke(true);
				if (newCredId != 0)
				{
					m_FolderParams.CredentialsId = newCredId;
					FillCredLists();
				}
			}
		}

		/// <summary>
		/// Handles the edit button.
		/// </summary>
		private void m_bEdit_Click(object sender, EventArgs e)
		{
			if (m_Edit_Credential != null)
			{
				// Uses the credential currently selected in the personal tree.
				int editCredId = ((ITreeNodeItem)comboTreePersonalCreds.SelectedNode.Tag).Id;
				// A true result rebuilds the lists and reselects the same id, so the tree shows
				// the edited entry.
				if (m_Edit_Credential.Invoke(editCredId))
				{
					m_FolderParams.CredentialsId = editCredId;
					FillCredLists();
				}
			}
		}

		/// <summary>
		/// Disables both trees, then lets the personal handler, with Personal now unchecked, set
		/// the New and Edit buttons.
		/// </summary>
		private void radioButtonInherit_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonInherit.Checked)
			{
				// uncheck other radiobuttons
				radioButtonDefault.Checked = false;
				radioButtonPersonal.Checked = false;

				comboTreePersonalCreds.Enabled = false;
				comboTreeDefaultCreds.Enabled = false;

				radioButtonPersonal_CheckedChanged(null, null);
			}
		}

		/// <summary>
		/// The default tree is editable only when the control is not read-only for default
		/// credentials and the role holds the folder credential admin function.
		/// </summary>
		private void radioButtonDefault_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonDefault.Checked)
			{
				// uncheck other radiobuttons
				radioButtonPersonal.Checked = false;
				radioButtonInherit.Checked = false;

				comboTreePersonalCreds.Enabled = false;
				if (m_ReadOnlyForDefaultCred ||
					!((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(
					SecurityFunctionTypes.jalraLiaConnectionFolderCredentialAdmin.ToString()))
				{
					comboTreeDefaultCreds.Enabled = false;
				}
				else
				{
					comboTreeDefaultCreds.Enabled = true;
				}

				radioButtonPersonal_CheckedChanged(null, null);
			}
		}

		private void radioButtonPersonal_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonPersonal.Checked)
			{
				// uncheck other radiobuttons
				radioButtonDefault.Checked = false;
				radioButtonInherit.Checked = false;

				comboTreePersonalCreds.Enabled = true;
				comboTreeDefaultCreds.Enabled = false;
				// New and Edit need write access to shared credentials. SetCredButtons below may still
				// disable Edit.
				if (((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.GetTabPageRestrictionForObjectType(
					ObjectTypes.jalraLia_CredentialsPublic) == prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL)
				{
					m_bNew.Enabled = true;
					m_bEdit.Enabled = true;
				}
			}
			else
			{
				m_bNew.Enabled = false;
				m_bEdit.Enabled = false;
			}
			SetCredButtons();
		}

		/// <summary>
		/// Index 0 (Inherit) shows the parent's inherited color, index 1 (Custom) keeps the current
		/// color, and index 2 (Random) clears the picker. The flag stops these code changes from
		/// selecting Custom again.
		/// </summary>
		void comboBoxTabColorStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxTabColorStyle.SelectedIndex == 0)
			{
				m_ColorSetByCode = true;
				if (m_FolderParams.InheritedTabColor != "Random")
					colorPickerButtonTabStyle.SelectedColor = ColorTranslator.FromHtml(m_FolderParams.InheritedTabColor);
				else
					colorPickerButtonTabStyle.SelectedColor = ColorTranslator.FromHtml(string.Empty);

				m_ColorSetByCode = false;
			}
			else if (comboBoxTabColorStyle.SelectedIndex == 1)
			{
				// Custom tab color style
				//
				return;
			}
			// Random tab color style
			else if (comboBoxTabColorStyle.SelectedIndex == 2)
			{
				m_ColorSetByCode = true;
				colorPickerButtonTabStyle.SelectedColor = ColorTranslator.FromHtml(string.Empty);
				m_ColorSetByCode = false;
			}
		}

		/// <summary>
		/// A color picked by the user switches the style to Custom (index 1), unless the change
		/// came from code while m_ColorSetByCode was set.
		/// </summary>
		private void colorPickerButtonTabStyle_SelectedColorChanged(object sender, EventArgs e)
		{
			if (m_ColorSetByCode)
				return;

			if (comboBoxTabColorStyle.SelectedIndex != 1)
				comboBoxTabColorStyle.SelectedIndex = 1;
		}

		/// <summary>
		/// Disposes the designer component container when disposing, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderPropertiesControl));
			this.colorPickerButtonTabStyle = new DevComponents.DotNetBar.ColorPickerButton();
			this.comboBoxTabColorStyle = new System.Windows.Forms.ComboBox();
			this.labelTabColor = new System.Windows.Forms.Label();
			this.checkBoxSort = new System.Windows.Forms.CheckBox();
			this.m_tbDescription = new System.Windows.Forms.TextBox();
			this.m_tbName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.labelDescription = new System.Windows.Forms.Label();
			this.radioButtonPersonal = new System.Windows.Forms.RadioButton();
			this.radioButtonDefault = new System.Windows.Forms.RadioButton();
			this.labelUsedCred = new System.Windows.Forms.Label();
			this.radioButtonInherit = new System.Windows.Forms.RadioButton();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.panelContent = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.labelCredentials = new DevComponents.DotNetBar.LabelX();
			this.labelGeneral = new DevComponents.DotNetBar.LabelX();
			this.m_bNew = new DevComponents.DotNetBar.ButtonX();
			this.m_bEdit = new DevComponents.DotNetBar.ButtonX();
			this.comboTreeDefaultCreds = new DevComponents.DotNetBar.Controls.ComboTree();
			this.comboTreePersonalCreds = new DevComponents.DotNetBar.Controls.ComboTree();
			this.comboBoxExImage = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.lblTitle = new DevComponents.DotNetBar.LabelX();
			this.pbTitleIcon = new System.Windows.Forms.PictureBox();
			this.panelEx1.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panelEx2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbTitleIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// colorPickerButtonTabStyle
			// 
			this.colorPickerButtonTabStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.colorPickerButtonTabStyle.CallBasePaintBackground = true;
			this.colorPickerButtonTabStyle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.colorPickerButtonTabStyle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colorPickerButtonTabStyle.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonTabStyle.Image")));
			this.colorPickerButtonTabStyle.Location = new System.Drawing.Point(372, 65);
			this.colorPickerButtonTabStyle.Name = "colorPickerButtonTabStyle";
			this.colorPickerButtonTabStyle.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerButtonTabStyle.Size = new System.Drawing.Size(69, 21);
			this.colorPickerButtonTabStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerButtonTabStyle.TabIndex = 7;
			this.colorPickerButtonTabStyle.ThemeAware = true;
			// 
			// comboBoxTabColorStyle
			// 
			this.comboBoxTabColorStyle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxTabColorStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTabColorStyle.FormattingEnabled = true;
			this.comboBoxTabColorStyle.Location = new System.Drawing.Point(138, 65);
			this.comboBoxTabColorStyle.Name = "comboBoxTabColorStyle";
			this.comboBoxTabColorStyle.Size = new System.Drawing.Size(228, 21);
			this.comboBoxTabColorStyle.TabIndex = 6;
			this.comboBoxTabColorStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxTabColorStyle_SelectedIndexChanged);
			// 
			// labelTabColor
			// 
			this.labelTabColor.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.labelTabColor, 2);
			this.labelTabColor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelTabColor.Location = new System.Drawing.Point(18, 62);
			this.labelTabColor.Name = "labelTabColor";
			this.labelTabColor.Size = new System.Drawing.Size(114, 27);
			this.labelTabColor.TabIndex = 5;
			this.labelTabColor.Text = "Tab color:";
			this.labelTabColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxSort
			// 
			this.checkBoxSort.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.checkBoxSort, 2);
			this.checkBoxSort.Location = new System.Drawing.Point(18, 119);
			this.checkBoxSort.Name = "checkBoxSort";
			this.checkBoxSort.Size = new System.Drawing.Size(45, 17);
			this.checkBoxSort.TabIndex = 10;
			this.checkBoxSort.Text = "Sort";
			this.checkBoxSort.UseVisualStyleBackColor = true;
			this.checkBoxSort.Visible = false;
			// 
			// m_tbDescription
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.m_tbDescription, 3);
			this.m_tbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tbDescription.Location = new System.Drawing.Point(138, 92);
			this.m_tbDescription.MaxLength = 255;
			this.m_tbDescription.Multiline = true;
			this.m_tbDescription.Name = "m_tbDescription";
			this.tableLayoutPanel1.SetRowSpan(this.m_tbDescription, 2);
			this.m_tbDescription.Size = new System.Drawing.Size(378, 48);
			this.m_tbDescription.TabIndex = 9;
			// 
			// m_tbName
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.m_tbName, 2);
			this.m_tbName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tbName.Location = new System.Drawing.Point(138, 38);
			this.m_tbName.MaxLength = 255;
			this.m_tbName.Name = "m_tbName";
			this.m_tbName.Size = new System.Drawing.Size(303, 20);
			this.m_tbName.TabIndex = 3;
			// 
			// labelName
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.labelName, 2);
			this.labelName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelName.Location = new System.Drawing.Point(18, 35);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(114, 27);
			this.labelName.TabIndex = 2;
			this.labelName.Text = "Name:";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDescription
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.labelDescription, 2);
			this.labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDescription.Location = new System.Drawing.Point(18, 89);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(114, 27);
			this.labelDescription.TabIndex = 8;
			this.labelDescription.Text = "Description:";
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioButtonPersonal
			// 
			this.radioButtonPersonal.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.radioButtonPersonal, 3);
			this.radioButtonPersonal.Location = new System.Drawing.Point(18, 289);
			this.radioButtonPersonal.Name = "radioButtonPersonal";
			this.radioButtonPersonal.Size = new System.Drawing.Size(186, 17);
			this.radioButtonPersonal.TabIndex = 16;
			this.radioButtonPersonal.TabStop = true;
			this.radioButtonPersonal.Text = "Use assigned personal credentials";
			this.radioButtonPersonal.UseVisualStyleBackColor = true;
			this.radioButtonPersonal.CheckedChanged += new System.EventHandler(this.radioButtonPersonal_CheckedChanged);
			// 
			// radioButtonDefault
			// 
			this.radioButtonDefault.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.radioButtonDefault, 3);
			this.radioButtonDefault.Location = new System.Drawing.Point(18, 235);
			this.radioButtonDefault.Name = "radioButtonDefault";
			this.radioButtonDefault.Size = new System.Drawing.Size(178, 17);
			this.radioButtonDefault.TabIndex = 14;
			this.radioButtonDefault.TabStop = true;
			this.radioButtonDefault.Text = "Use assigned default credentials";
			this.radioButtonDefault.UseVisualStyleBackColor = true;
			this.radioButtonDefault.CheckedChanged += new System.EventHandler(this.radioButtonDefault_CheckedChanged);
			// 
			// labelUsedCred
			// 
			this.labelUsedCred.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.labelUsedCred, 2);
			this.labelUsedCred.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelUsedCred.Location = new System.Drawing.Point(35, 205);
			this.labelUsedCred.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.labelUsedCred.Name = "labelUsedCred";
			this.labelUsedCred.Size = new System.Drawing.Size(331, 27);
			this.labelUsedCred.TabIndex = 13;
			this.labelUsedCred.Text = "Used inherited credentials:";
			this.labelUsedCred.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioButtonInherit
			// 
			this.radioButtonInherit.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.radioButtonInherit, 3);
			this.radioButtonInherit.Location = new System.Drawing.Point(18, 181);
			this.radioButtonInherit.Name = "radioButtonInherit";
			this.radioButtonInherit.Size = new System.Drawing.Size(226, 17);
			this.radioButtonInherit.TabIndex = 12;
			this.radioButtonInherit.TabStop = true;
			this.radioButtonInherit.Text = "Use inhertied credentials from parent folder";
			this.radioButtonInherit.UseVisualStyleBackColor = true;
			this.radioButtonInherit.CheckedChanged += new System.EventHandler(this.radioButtonInherit_CheckedChanged);
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx1.Controls.Add(this.panelContent);
			this.panelEx1.Controls.Add(this.panelEx2);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx1.Location = new System.Drawing.Point(8, 8);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Padding = new System.Windows.Forms.Padding(1);
			this.panelEx1.Size = new System.Drawing.Size(537, 392);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 0;
			this.panelEx1.Text = "panelEx1";
			// 
			// panelContent
			// 
			this.panelContent.AutoScroll = true;
			this.panelContent.BackColor = System.Drawing.Color.White;
			this.panelContent.Controls.Add(this.tableLayoutPanel1);
			this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContent.Location = new System.Drawing.Point(1, 35);
			this.panelContent.Name = "panelContent";
			this.panelContent.Padding = new System.Windows.Forms.Padding(8);
			this.panelContent.Size = new System.Drawing.Size(535, 356);
			this.panelContent.TabIndex = 0;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 6;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.tableLayoutPanel1.Controls.Add(this.checkBoxSort, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.radioButtonPersonal, 1, 10);
			this.tableLayoutPanel1.Controls.Add(this.labelCredentials, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.comboBoxTabColorStyle, 3, 2);
			this.tableLayoutPanel1.Controls.Add(this.radioButtonDefault, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this.labelGeneral, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelTabColor, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.radioButtonInherit, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.labelDescription, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.labelName, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_tbName, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.colorPickerButtonTabStyle, 4, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_tbDescription, 3, 3);
			this.tableLayoutPanel1.Controls.Add(this.labelUsedCred, 2, 7);
			this.tableLayoutPanel1.Controls.Add(this.m_bNew, 4, 11);
			this.tableLayoutPanel1.Controls.Add(this.m_bEdit, 5, 11);
			this.tableLayoutPanel1.Controls.Add(this.comboTreeDefaultCreds, 2, 9);
			this.tableLayoutPanel1.Controls.Add(this.comboTreePersonalCreds, 2, 11);
			this.tableLayoutPanel1.Controls.Add(this.comboBoxExImage, 5, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 8);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 12;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(519, 340);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// labelCredentials
			// 
			this.labelCredentials.BackgroundStyle.Class = "";
			this.labelCredentials.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tableLayoutPanel1.SetColumnSpan(this.labelCredentials, 6);
			this.labelCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCredentials.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCredentials.Location = new System.Drawing.Point(3, 146);
			this.labelCredentials.Name = "labelCredentials";
			this.labelCredentials.Size = new System.Drawing.Size(513, 29);
			this.labelCredentials.TabIndex = 11;
			this.labelCredentials.Text = "Credentials";
			// 
			// labelGeneral
			// 
			this.labelGeneral.BackgroundStyle.Class = "";
			this.labelGeneral.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tableLayoutPanel1.SetColumnSpan(this.labelGeneral, 6);
			this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelGeneral.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelGeneral.Location = new System.Drawing.Point(3, 3);
			this.labelGeneral.Name = "labelGeneral";
			this.labelGeneral.Size = new System.Drawing.Size(513, 29);
			this.labelGeneral.TabIndex = 1;
			this.labelGeneral.Text = "General";
			// 
			// m_bNew
			// 
			this.m_bNew.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.m_bNew.CallBasePaintBackground = true;
			this.m_bNew.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.m_bNew.Enabled = false;
			this.m_bNew.Location = new System.Drawing.Point(372, 316);
			this.m_bNew.Name = "m_bNew";
			this.m_bNew.Size = new System.Drawing.Size(69, 21);
			this.m_bNew.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_bNew.TabIndex = 18;
			this.m_bNew.Text = "New";
			// 
			// m_bEdit
			// 
			this.m_bEdit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.m_bEdit.CallBasePaintBackground = true;
			this.m_bEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.m_bEdit.Enabled = false;
			this.m_bEdit.Location = new System.Drawing.Point(447, 316);
			this.m_bEdit.Name = "m_bEdit";
			this.m_bEdit.Size = new System.Drawing.Size(69, 21);
			this.m_bEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_bEdit.TabIndex = 0;
			this.m_bEdit.Text = "Edit";
			// 
			// comboTreeDefaultCreds
			// 
			this.comboTreeDefaultCreds.BackColor = System.Drawing.SystemColors.Window;
			// 
			// 
			// 
			this.comboTreeDefaultCreds.BackgroundStyle.Class = "TextBoxBorder";
			this.comboTreeDefaultCreds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.comboTreeDefaultCreds.ButtonDropDown.Visible = true;
			this.tableLayoutPanel1.SetColumnSpan(this.comboTreeDefaultCreds, 2);
			this.comboTreeDefaultCreds.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboTreeDefaultCreds.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
			this.comboTreeDefaultCreds.Location = new System.Drawing.Point(38, 262);
			this.comboTreeDefaultCreds.Name = "comboTreeDefaultCreds";
			this.comboTreeDefaultCreds.Size = new System.Drawing.Size(328, 21);
			this.comboTreeDefaultCreds.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboTreeDefaultCreds.TabIndex = 15;
			// 
			// comboTreePersonalCreds
			// 
			this.comboTreePersonalCreds.BackColor = System.Drawing.SystemColors.Window;
			// 
			// 
			// 
			this.comboTreePersonalCreds.BackgroundStyle.Class = "TextBoxBorder";
			this.comboTreePersonalCreds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.comboTreePersonalCreds.ButtonDropDown.Visible = true;
			this.tableLayoutPanel1.SetColumnSpan(this.comboTreePersonalCreds, 2);
			this.comboTreePersonalCreds.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboTreePersonalCreds.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
			this.comboTreePersonalCreds.Location = new System.Drawing.Point(38, 316);
			this.comboTreePersonalCreds.Name = "comboTreePersonalCreds";
			this.comboTreePersonalCreds.Size = new System.Drawing.Size(328, 21);
			this.comboTreePersonalCreds.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboTreePersonalCreds.TabIndex = 17;
			// 
			// comboBoxExImage
			// 
			this.comboBoxExImage.DisplayMember = "Text";
			this.comboBoxExImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxExImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExImage.FormattingEnabled = true;
			this.comboBoxExImage.ItemHeight = 16;
			this.comboBoxExImage.Location = new System.Drawing.Point(447, 38);
			this.comboBoxExImage.Name = "comboBoxExImage";
			this.comboBoxExImage.Size = new System.Drawing.Size(69, 22);
			this.comboBoxExImage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboBoxExImage.TabIndex = 4;
			// 
			// panelEx2
			// 
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx2.Controls.Add(this.lblTitle);
			this.panelEx2.Controls.Add(this.pbTitleIcon);
			this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx2.Location = new System.Drawing.Point(1, 1);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new System.Drawing.Size(535, 34);
			this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.TabIndex = 1;
			// 
			// lblTitle
			// 
			this.lblTitle.BackgroundStyle.Class = "";
			this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(46, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.PaddingLeft = 5;
			this.lblTitle.Size = new System.Drawing.Size(489, 34);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Page Title";
			// 
			// pbTitleIcon
			// 
			this.pbTitleIcon.Dock = System.Windows.Forms.DockStyle.Left;
			this.pbTitleIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbTitleIcon.Location = new System.Drawing.Point(0, 0);
			this.pbTitleIcon.Name = "pbTitleIcon";
			this.pbTitleIcon.Size = new System.Drawing.Size(46, 34);
			this.pbTitleIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pbTitleIcon.TabIndex = 0;
			this.pbTitleIcon.TabStop = false;
			// 
			// FolderPropertiesControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panelEx1);
			this.Name = "FolderPropertiesControl";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(553, 411);
			this.panelEx1.ResumeLayout(false);
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panelEx2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbTitleIcon)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion eventHandler
	}
}

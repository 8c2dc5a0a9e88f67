/*
 * A WinForms user control that edits the advanced settings of a remote desktop connection: how a
 * TS Gateway is used, its server name and bypass flag, the gateway credentials, the authentication
 * level, and a program to start on connection. The constructor localizes the captions, fills a
 * drop-down tree of credentials and creates a default params object. The Params setter pushes a
 * params object into the controls, and the getter copies the control state back into that same
 * object. The chosen credentials live in m_SelectedCredId and are resolved through the tree's
 * nodes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;

using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib.Controls
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class ConnectionRDPAdvancedPropertiesControl : UserControl
	{
		private IContainer components;

		private System.Windows.Forms.GroupBox groupBoxTSGateway;
		private System.Windows.Forms.RadioButton m_rbDoNotUseTSG;
		private System.Windows.Forms.RadioButton m_rbUseTheseTSG;
		private System.Windows.Forms.RadioButton m_rbAutoDetectTSG;
		private System.Windows.Forms.CheckBox m_cbBypassTSG;
		private System.Windows.Forms.TextBox m_tbServerName;
		private System.Windows.Forms.Label labelServerName;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBoxSecurity;
		private System.Windows.Forms.ComboBox m_cbAuthentication;
		private System.Windows.Forms.Label labelAuthentication;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox groupBoxLocalResources;
		private System.Windows.Forms.TextBox textBoxStartingFolder;
		private System.Windows.Forms.TextBox textBoxProgramPath;
		private System.Windows.Forms.Label labelStartingFolder;
		private System.Windows.Forms.Label labelProgramPath;
		private System.Windows.Forms.CheckBox checkBoxStartProgram;

		/// <summary>
		/// The object the Params getter fills and returns. It is changed in place, so any reference
		/// a caller already holds also sees later reads.
		/// </summary>
		private prileno.jalraLiaCommonLib.Params.ConnectionRDPAdvancedParams m_Params;

		private System.Windows.Forms.Label labelCredsForTSGateway;
		private Xceed.Editors.WinTextBox winTextBox1;
		private Xceed.Editors.WinButton dropDownButton1;
		private TreeView treeView1;
		/// <summary>
		/// Child nodes of the copied credentials root; stays null when no root is found.
		/// SelectItemInTreeView searches it for positive ids.
		/// </summary>
		private TreeNodeCollection credTreeNodes;
		/// <summary>
		/// 0 stands for the None entry, -1 for the share-credentials entry, and a positive value
		/// for a credential item's Id. It starts at 0.
		/// </summary>
		private int m_SelectedCredId;

		private TreeNodeHelper m_TreeNodeHelper;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void InitializeComponent()
		{
			this.groupBoxTSGateway = new System.Windows.Forms.GroupBox();
			this.labelCredsForTSGateway = new System.Windows.Forms.Label();
			this.m_cbBypassTSG = new System.Windows.Forms.CheckBox();
			this.m_tbServerName = new System.Windows.Forms.TextBox();
			this.labelServerName = new System.Windows.Forms.Label();
			this.m_rbDoNotUseTSG = new System.Windows.Forms.RadioButton();
			this.m_rbUseTheseTSG = new System.Windows.Forms.RadioButton();
			this.m_rbAutoDetectTSG = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBoxSecurity = new System.Windows.Forms.GroupBox();
			this.m_cbAuthentication = new System.Windows.Forms.ComboBox();
			this.labelAuthentication = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBoxLocalResources = new System.Windows.Forms.GroupBox();
			this.textBoxStartingFolder = new System.Windows.Forms.TextBox();
			this.textBoxProgramPath = new System.Windows.Forms.TextBox();
			this.labelStartingFolder = new System.Windows.Forms.Label();
			this.labelProgramPath = new System.Windows.Forms.Label();
			this.checkBoxStartProgram = new System.Windows.Forms.CheckBox();
			this.winTextBox1 = new Xceed.Editors.WinTextBox();
			this.dropDownButton1 = new Xceed.Editors.WinButton();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.groupBoxTSGateway.SuspendLayout();
			this.groupBoxSecurity.SuspendLayout();
			this.groupBoxLocalResources.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.winTextBox1)).BeginInit();
			((System.Windows.Forms.Control)this.winTextBox1).SuspendLayout();
			this.SuspendLayout();
			//
			// groupBoxTSGateway
			//
			this.groupBoxTSGateway.Controls.Add(this.winTextBox1);
			this.groupBoxTSGateway.Controls.Add(this.labelCredsForTSGateway);
			this.groupBoxTSGateway.Controls.Add(this.m_cbBypassTSG);
			this.groupBoxTSGateway.Controls.Add(this.m_tbServerName);
			this.groupBoxTSGateway.Controls.Add(this.labelServerName);
			this.groupBoxTSGateway.Controls.Add(this.m_rbDoNotUseTSG);
			this.groupBoxTSGateway.Controls.Add(this.m_rbUseTheseTSG);
			this.groupBoxTSGateway.Controls.Add(this.m_rbAutoDetectTSG);
			this.groupBoxTSGateway.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxTSGateway.Location = new System.Drawing.Point(8, 8);
			this.groupBoxTSGateway.Name = "groupBoxTSGateway";
			this.groupBoxTSGateway.Size = new System.Drawing.Size(516, 170);
			this.groupBoxTSGateway.TabIndex = 0;
			this.groupBoxTSGateway.TabStop = false;
			this.groupBoxTSGateway.Text = "TS Gateway";
			//
			// labelCredsForTSGateway
			//
			this.labelCredsForTSGateway.AutoSize = true;
			this.labelCredsForTSGateway.Location = new System.Drawing.Point(7, 144);
			this.labelCredsForTSGateway.Name = "labelCredsForTSGateway";
			this.labelCredsForTSGateway.Size = new System.Drawing.Size(62, 13);
			this.labelCredsForTSGateway.TabIndex = 6;
			this.labelCredsForTSGateway.Text = "Credentials:";
			//
			// m_cbBypassTSG
			//
			this.m_cbBypassTSG.AutoSize = true;
			this.m_cbBypassTSG.Location = new System.Drawing.Point(30, 94);
			this.m_cbBypassTSG.Name = "m_cbBypassTSG";
			this.m_cbBypassTSG.Size = new System.Drawing.Size(245, 17);
			this.m_cbBypassTSG.TabIndex = 4;
			this.m_cbBypassTSG.Text = "Bypass TS Gateway server for local addresses";
			this.m_cbBypassTSG.UseVisualStyleBackColor = true;
			//
			// m_tbServerName
			//
			this.m_tbServerName.Location = new System.Drawing.Point(131, 67);
			this.m_tbServerName.Name = "m_tbServerName";
			this.m_tbServerName.Size = new System.Drawing.Size(224, 20);
			this.m_tbServerName.TabIndex = 3;
			//
			// labelServerName
			//
			this.labelServerName.AutoSize = true;
			this.labelServerName.Location = new System.Drawing.Point(27, 70);
			this.labelServerName.Name = "labelServerName";
			this.labelServerName.Size = new System.Drawing.Size(70, 13);
			this.labelServerName.TabIndex = 2;
			this.labelServerName.Text = "Server name:";
			//
			// m_rbDoNotUseTSG
			//
			this.m_rbDoNotUseTSG.AutoSize = true;
			this.m_rbDoNotUseTSG.Location = new System.Drawing.Point(10, 117);
			this.m_rbDoNotUseTSG.Name = "m_rbDoNotUseTSG";
			this.m_rbDoNotUseTSG.Size = new System.Drawing.Size(180, 17);
			this.m_rbDoNotUseTSG.TabIndex = 5;
			this.m_rbDoNotUseTSG.TabStop = true;
			this.m_rbDoNotUseTSG.Text = "Do not use a TS Gateway server";
			this.m_rbDoNotUseTSG.UseVisualStyleBackColor = true;
			this.m_rbDoNotUseTSG.Click += new System.EventHandler(this.m_rbCommon_Click);
			//
			// m_rbUseTheseTSG
			//
			this.m_rbUseTheseTSG.AutoSize = true;
			this.m_rbUseTheseTSG.Location = new System.Drawing.Point(10, 45);
			this.m_rbUseTheseTSG.Name = "m_rbUseTheseTSG";
			this.m_rbUseTheseTSG.Size = new System.Drawing.Size(209, 17);
			this.m_rbUseTheseTSG.TabIndex = 1;
			this.m_rbUseTheseTSG.TabStop = true;
			this.m_rbUseTheseTSG.Text = "Use these TS Gateway server settings:";
			this.m_rbUseTheseTSG.UseVisualStyleBackColor = true;
			this.m_rbUseTheseTSG.Click += new System.EventHandler(this.m_rbCommon_Click);
			//
			// m_rbAutoDetectTSG
			//
			this.m_rbAutoDetectTSG.AutoSize = true;
			this.m_rbAutoDetectTSG.Location = new System.Drawing.Point(10, 22);
			this.m_rbAutoDetectTSG.Name = "m_rbAutoDetectTSG";
			this.m_rbAutoDetectTSG.Size = new System.Drawing.Size(253, 17);
			this.m_rbAutoDetectTSG.TabIndex = 0;
			this.m_rbAutoDetectTSG.TabStop = true;
			this.m_rbAutoDetectTSG.Text = "Automatically detect TS Gateway server settings";
			this.m_rbAutoDetectTSG.UseVisualStyleBackColor = true;
			this.m_rbAutoDetectTSG.Click += new System.EventHandler(this.m_rbCommon_Click);
			//
			// panel1
			//
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(8, 178);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(516, 8);
			this.panel1.TabIndex = 1;
			//
			// groupBoxSecurity
			//
			this.groupBoxSecurity.Controls.Add(this.m_cbAuthentication);
			this.groupBoxSecurity.Controls.Add(this.labelAuthentication);
			this.groupBoxSecurity.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxSecurity.Location = new System.Drawing.Point(8, 186);
			this.groupBoxSecurity.Name = "groupBoxSecurity";
			this.groupBoxSecurity.Size = new System.Drawing.Size(516, 69);
			this.groupBoxSecurity.TabIndex = 2;
			this.groupBoxSecurity.TabStop = false;
			this.groupBoxSecurity.Text = "Security";
			//
			// m_cbAuthentication
			//
			this.m_cbAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbAuthentication.FormattingEnabled = true;
			this.m_cbAuthentication.Location = new System.Drawing.Point(10, 38);
			this.m_cbAuthentication.Name = "m_cbAuthentication";
			this.m_cbAuthentication.Size = new System.Drawing.Size(345, 21);
			this.m_cbAuthentication.TabIndex = 1;
			//
			// labelAuthentication
			//
			this.labelAuthentication.AutoSize = true;
			this.labelAuthentication.Location = new System.Drawing.Point(7, 20);
			this.labelAuthentication.Name = "labelAuthentication";
			this.labelAuthentication.Size = new System.Drawing.Size(78, 13);
			this.labelAuthentication.TabIndex = 0;
			this.labelAuthentication.Text = "Authentication:";
			//
			// panel2
			//
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(8, 255);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(516, 8);
			this.panel2.TabIndex = 3;
			//
			// groupBoxLocalResources
			//
			this.groupBoxLocalResources.Controls.Add(this.textBoxStartingFolder);
			this.groupBoxLocalResources.Controls.Add(this.textBoxProgramPath);
			this.groupBoxLocalResources.Controls.Add(this.labelStartingFolder);
			this.groupBoxLocalResources.Controls.Add(this.labelProgramPath);
			this.groupBoxLocalResources.Controls.Add(this.checkBoxStartProgram);
			this.groupBoxLocalResources.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxLocalResources.Location = new System.Drawing.Point(8, 263);
			this.groupBoxLocalResources.Name = "groupBoxLocalResources";
			this.groupBoxLocalResources.Size = new System.Drawing.Size(516, 136);
			this.groupBoxLocalResources.TabIndex = 4;
			this.groupBoxLocalResources.TabStop = false;
			this.groupBoxLocalResources.Text = "Local Resources";
			//
			// textBoxStartingFolder
			//
			this.textBoxStartingFolder.Location = new System.Drawing.Point(30, 105);
			this.textBoxStartingFolder.Name = "textBoxStartingFolder";
			this.textBoxStartingFolder.Size = new System.Drawing.Size(325, 20);
			this.textBoxStartingFolder.TabIndex = 4;
			//
			// textBoxProgramPath
			//
			this.textBoxProgramPath.Location = new System.Drawing.Point(30, 61);
			this.textBoxProgramPath.Name = "textBoxProgramPath";
			this.textBoxProgramPath.Size = new System.Drawing.Size(325, 20);
			this.textBoxProgramPath.TabIndex = 2;
			//
			// labelStartingFolder
			//
			this.labelStartingFolder.AutoSize = true;
			this.labelStartingFolder.Location = new System.Drawing.Point(27, 89);
			this.labelStartingFolder.Name = "labelStartingFolder";
			this.labelStartingFolder.Size = new System.Drawing.Size(134, 13);
			this.labelStartingFolder.TabIndex = 3;
			this.labelStartingFolder.Text = "Start in the following folder:";
			//
			// labelProgramPath
			//
			this.labelProgramPath.AutoSize = true;
			this.labelProgramPath.Location = new System.Drawing.Point(27, 45);
			this.labelProgramPath.Name = "labelProgramPath";
			this.labelProgramPath.Size = new System.Drawing.Size(136, 13);
			this.labelProgramPath.TabIndex = 1;
			this.labelProgramPath.Text = "Program path and file name";
			//
			// checkBoxStartProgram
			//
			this.checkBoxStartProgram.AutoSize = true;
			this.checkBoxStartProgram.Location = new System.Drawing.Point(10, 19);
			this.checkBoxStartProgram.Name = "checkBoxStartProgram";
			this.checkBoxStartProgram.Size = new System.Drawing.Size(222, 17);
			this.checkBoxStartProgram.TabIndex = 0;
			this.checkBoxStartProgram.Text = "Start the following program on connection";
			this.checkBoxStartProgram.UseVisualStyleBackColor = true;
			this.checkBoxStartProgram.CheckedChanged += new System.EventHandler(this.checkBoxStartProgram_CheckedChanged);
			//
			// winTextBox1
			//
			((System.Windows.Forms.Control)this.winTextBox1).Controls.Add(this.dropDownButton1);
			this.winTextBox1.DropDownAllowFocus = true;
			this.winTextBox1.DropDownButton = this.dropDownButton1;
			this.winTextBox1.DropDownControl = this.treeView1;
			((System.Windows.Forms.Control)this.winTextBox1).Location = new System.Drawing.Point(131, 140);
			((System.Windows.Forms.Control)this.winTextBox1).Name = "winTextBox1";
			((System.Windows.Forms.Control)this.winTextBox1).Size = new System.Drawing.Size(224, 21);
			((System.Windows.Forms.Control)this.winTextBox1).TabIndex = 9;
			((System.Windows.Forms.Control)((Xceed.Editors.WinTextBoxBase)this.winTextBox1).TextBoxArea).Name = "";
			((System.Windows.Forms.TextBoxBase)((Xceed.Editors.WinTextBoxBase)this.winTextBox1).TextBoxArea).ReadOnly = true;
			((System.Windows.Forms.Control)((Xceed.Editors.WinTextBoxBase)this.winTextBox1).TextBoxArea).TabIndex = 0;
			//
			// dropDownButton1
			//
			((System.Windows.Forms.Control)this.dropDownButton1).BackColor = System.Drawing.SystemColors.Control;
			this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.UseAsImageArea, Xceed.Editors.ButtonImageType.ChevronDown1Filled);
			((Xceed.UI.ThemedControl)this.dropDownButton1).CanSelect = false;
			((System.Windows.Forms.Control)this.dropDownButton1).CausesValidation = false;
			this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
			this.dropDownButton1.DropDownAllowFocus = true;
			((System.Windows.Forms.Control)this.dropDownButton1).ForeColor = System.Drawing.SystemColors.ControlText;
			((System.Windows.Forms.Control)this.dropDownButton1).Location = new System.Drawing.Point(204, 0);
			((System.Windows.Forms.Control)this.dropDownButton1).Name = "dropDownButton1";
			((System.Windows.Forms.Control)this.dropDownButton1).Size = new System.Drawing.Size(16, 17);
			((System.Windows.Forms.Control)this.dropDownButton1).TabIndex = 1;
			//
			// treeView1
			//
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(222, 148);
			this.treeView1.TabIndex = 10;
			//
			// ConnectionRDPAdvancedPropertiesControl
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.groupBoxLocalResources);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.groupBoxSecurity);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBoxTSGateway);
			this.Name = "ConnectionRDPAdvancedPropertiesControl";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(532, 405);
			this.groupBoxTSGateway.ResumeLayout(false);
			this.groupBoxTSGateway.PerformLayout();
			this.groupBoxSecurity.ResumeLayout(false);
			this.groupBoxSecurity.PerformLayout();
			this.groupBoxLocalResources.ResumeLayout(false);
			this.groupBoxLocalResources.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.winTextBox1)).EndInit();
			((System.Windows.Forms.Control)this.winTextBox1).ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The helper must be stored before FillCredLists runs, because that method reads it to
		/// copy the credentials tree.
		/// </summary>
		public ConnectionRDPAdvancedPropertiesControl(TreeNodeHelper treeNodeHelper)
		{
			m_TreeNodeHelper = treeNodeHelper;
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

            LoadResources();
            // At this point m_SelectedCredId is still 0, so no credential is preselected.
            FillCredLists();

            // Applies the enabled state of the start-program fields to match the checkbox's
            // initial unchecked value.
            checkBoxStartProgram_CheckedChanged(null, null);

			// Until a caller sets Params, the getter writes into this default object.
			m_Params = new ConnectionRDPAdvancedParams();

			treeView1.KeyDown+=new KeyEventHandler(treeView1_KeyDown);
			treeView1.DoubleClick+=new EventHandler(treeView1_DoubleClick);
		}

		/// <summary>
		/// Rebuilds the drop-down tree: two fixed text-only entries first, then the children of the
		/// copied credentials root, all expanded.
		/// </summary>
		private void FillCredLists()
		{
			NodeObjectTypeCollection coll = 
			ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);

			// Both fixed entries use the image of the credentials root.
			int imgIdx = coll.GetItem(ObjectTypes.jalraLia_Credentials_Root).ImageIndex;

			treeView1.Nodes.Clear();

			//return -1 means that it is the same like parent - share credentials
			treeView1.Nodes.Add(new TreeNode( jalraLiaCommonLib.Properties.Resources.ComboBox_None_Text, imgIdx, imgIdx));
			// These two entries carry no Tag and are recognized later only by their text.
			treeView1.Nodes.Add(new TreeNode( jalraLiaCommonLib.Properties.Resources.Connection_TSGateway_ShareCreds_Text, imgIdx, imgIdx));
		
			TreeNode parentNode = m_TreeNodeHelper.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_Credentials_Root);
			if (parentNode != null)
			{
				credTreeNodes = parentNode.Nodes;
                foreach (TreeNode node in credTreeNodes)
				{
					treeView1.Nodes.Add(node);
				}
			}

			treeView1.ImageList = coll.Images;

			treeView1.ExpandAll();

			//select item
			if (m_SelectedCredId > 0)
			{
				// Only positive ids are reselected, because None and share are not looked up as
				// items.
				SelectItemInTreeView(m_SelectedCredId);
			}
		}

		#region Methods - Tree related
		/// <summary>
		/// Enter and Space commit the highlighted node the same way a double-click does.
		/// </summary>
		private void treeView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == (int)Keys.Enter)
			{
				treeView1_DoubleClick(null, null);
			}
			else if (e.KeyValue == (int)Keys.Space)
			{
				treeView1_DoubleClick(null, null);
			}
		}

		/// <summary>
		/// Commits the selected node to the text area and closes the drop-down. A node whose Tag is
		/// an ITreeNodeItem supplies the item's Id. The two fixed entries are matched by text and
		/// map to 0 or -1. Any other node changes nothing and leaves the drop-down open.
		/// </summary>
		private void treeView1_DoubleClick(object sender, EventArgs e)
		{
			if (treeView1.SelectedNode == null)
			{
				return;
			}

			//object or simply text???
			if (treeView1.SelectedNode.Tag is ITreeNodeItem)
			{
				ITreeNodeItem item = (ITreeNodeItem)treeView1.SelectedNode.Tag;
				winTextBox1.TextBoxArea.Text = item.Text;
				winTextBox1.DroppedDown = false;
				m_SelectedCredId = item.Id;
			}
			else if (treeView1.SelectedNode.Text == jalraLiaCommonLib.Properties.Resources.ComboBox_None_Text)
			{
				winTextBox1.TextBoxArea.Text = jalraLiaCommonLib.Properties.Resources.ComboBox_None_Text;
				winTextBox1.DroppedDown = false;
				m_SelectedCredId = 0;
			}
			else if (treeView1.SelectedNode.Text == jalraLiaCommonLib.Properties.Resources.Connection_TSGateway_ShareCreds_Text)
			{
				winTextBox1.TextBoxArea.Text = jalraLiaCommonLib.Properties.Resources.Connection_TSGateway_ShareCreds_Text;
				winTextBox1.DroppedDown = false;
				m_SelectedCredId = -1;
			}			
		}

		/// <summary>
		/// Shows the credential for an id. A positive id is searched for in credTreeNodes. If that
		/// search finds nothing, or the id is not positive, -1 shows the share entry and every
		/// other value falls back to None. For example, if id 7 is missing, the text shows None and
		/// m_SelectedCredId becomes 0. The tree selection changes only when a node is found.
		/// </summary>
		private void SelectItemInTreeView(int id)
		{
			TreeNode node = null;
			if (id > 0)
			{
				node = TreeNodeHelper.FindTreeNodeItem(credTreeNodes, id);
			}
				if (node == null)
				{
					//nenajdeny - share creds // none
					if (id == -1)
					{
						winTextBox1.TextBoxArea.Text = jalraLiaCommonLib.Properties.Resources.Connection_TSGateway_ShareCreds_Text;
						m_SelectedCredId = -1;
					}
					else	//none creds
					{
						winTextBox1.TextBoxArea.Text = jalraLiaCommonLib.Properties.Resources.ComboBox_None_Text;
						m_SelectedCredId = 0;
					}
				}
				else
				{//objekt nalezen
					winTextBox1.TextBoxArea.Text = node.Text;
					treeView1.SelectedNode = node;
					m_SelectedCredId = ((ITreeNodeItem)node.Tag).Id;
				}
		}

		

		#endregion

		#region Methods publics - private
        /// <summary>
        /// The order of the authentication items must match the 0/1/2 index mapping used in both
        /// parts of Params.
        /// </summary>
        private void LoadResources()
		{
			groupBoxTSGateway.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_GroupBoxTSGateway_Text;
			m_rbAutoDetectTSG.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_RadioButtonAutoDetectTSG_Text;
			m_rbUseTheseTSG.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_RadioButtonUseTheseTSG_Text;
			m_rbDoNotUseTSG.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_RadioButtonDoNotUseTSG_Text;
			labelServerName.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_LabelServerName_Text;
			m_cbBypassTSG.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_CheckBoxBypassTSG_Text;
			labelCredsForTSGateway.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_TSGCredentials_Text;
			groupBoxSecurity.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_GroupBoxSecurity_Text;
			labelAuthentication.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_LabelAuthentication_Text;
			m_cbAuthentication.Items.Clear();
			m_cbAuthentication.Items.Add(jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_Authentication_NoAuth_Text);
			m_cbAuthentication.Items.Add(jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_Authentication_AttemptAuth_Text);
			m_cbAuthentication.Items.Add(jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_Authentication_RequireAuth_Text);
			groupBoxLocalResources.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_StartProgram_GroupBox_Text;
			labelProgramPath.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_StartProgram_StartProgram_Text;
			labelStartingFolder.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_StartProgram_WorkDir_Text;
			checkBoxStartProgram.Text = jalraLiaCommonLib.Properties.Resources.ConnectionRDPAdvancedProperties_StartProgram_UseStartProgram_Text;
		}

		public ConnectionRDPAdvancedParams Params
		{
			get
			{
				// If no radio button is checked, TSGUsageMethod keeps its previous value.
				if (m_rbAutoDetectTSG.Checked)
				{
					m_Params.TSGUsageMethod = TSGUsageMethod.AutoDetect;
				}
				else if (m_rbUseTheseTSG.Checked)
				{
					m_Params.TSGUsageMethod = TSGUsageMethod.UseThese;
				}
				else if (m_rbDoNotUseTSG.Checked)
				{
					m_Params.TSGUsageMethod = TSGUsageMethod.DoNotUse;
				}

				m_Params.TSGServerName = m_tbServerName.Text;
				m_Params.TSGBypass = m_cbBypassTSG.Checked;
				m_Params.TSGCredentialsId = m_SelectedCredId;

				// A SelectedIndex of -1 (nothing chosen) leaves AuthenticationLevel unchanged.
				switch (m_cbAuthentication.SelectedIndex)
				{
					case 0: m_Params.AuthenticationLevel = AuthenticationLevel.NoAuth;
						break;
					case 1: m_Params.AuthenticationLevel = AuthenticationLevel.AttemptAuth;
						break;
					case 2: m_Params.AuthenticationLevel = AuthenticationLevel.RequireAuth;
						break;
				}

				m_Params.UseStartProgram = checkBoxStartProgram.Checked;
				m_Params.StartProgram = textBoxProgramPath.Text;
				m_Params.WorkDir = textBoxStartingFolder.Text;
				
				return m_Params;
			}
			set
			{
				// The caller's object is kept, so later reads of the getter write into it.
				m_Params = value;
				
				if (value.TSGUsageMethod == TSGUsageMethod.AutoDetect)
				{
					m_rbAutoDetectTSG.Checked = true;
				}
				else if (value.TSGUsageMethod == TSGUsageMethod.UseThese)
				{
					m_rbUseTheseTSG.Checked = true;
				}
				else if (value.TSGUsageMethod == TSGUsageMethod.DoNotUse)
				{
					m_rbDoNotUseTSG.Checked = true;
				}
        
				m_tbServerName.Text = value.TSGServerName;
				m_cbBypassTSG.Checked = value.TSGBypass;
				// The credentials go through the tree lookup, so an id missing from the tree ends
				// up as 0, or -1 if it was -1.
				SelectItemInTreeView(value.TSGCredentialsId);

				// A level outside these three cases leaves the combo's current selection in place.
				switch (value.AuthenticationLevel)
				{
					case AuthenticationLevel.NoAuth:
						m_cbAuthentication.SelectedIndex = 0;
						break;
					case AuthenticationLevel.AttemptAuth:
						m_cbAuthentication.SelectedIndex = 1;
						break;
					case AuthenticationLevel.RequireAuth:
						m_cbAuthentication.SelectedIndex = 2;
						break;
				}

				checkBoxStartProgram.Checked = m_Params.UseStartProgram;
				textBoxProgramPath.Text = m_Params.StartProgram;
				textBoxStartingFolder.Text = m_Params.WorkDir;

				// Setting Checked from code does not raise Click, so the gateway fields are
				// enabled or disabled here explicitly.
				m_rbCommon_Click(null, null);
				// CheckedChanged fires only when the value actually changes, so this call also
				// syncs the fields when the value was already equal.
				checkBoxStartProgram_CheckedChanged(null, null);
			}
		}

		/// <summary>
		/// The server name, its label and the bypass checkbox are usable only in the "use these
		/// settings" mode. The credentials picker stays enabled in every mode.
		/// </summary>
		private void m_rbCommon_Click(object sender, EventArgs e)
		{
			labelServerName.Enabled = m_rbUseTheseTSG.Checked;
			m_tbServerName.Enabled = m_rbUseTheseTSG.Checked;
			m_cbBypassTSG.Enabled = m_rbUseTheseTSG.Checked;
		}

		/// <summary>
		/// Enables the program path, the starting folder and their labels only while the
		/// start-program box is checked.
		/// </summary>
		private void checkBoxStartProgram_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxStartProgram.Checked)
			{
				labelStartingFolder.Enabled = true;
				labelProgramPath.Enabled = true;
				textBoxStartingFolder.Enabled = true;
				textBoxProgramPath.Enabled = true;
			}
			else
			{
				labelStartingFolder.Enabled = false;
				labelProgramPath.Enabled = false;
				textBoxStartingFolder.Enabled = false;
				textBoxProgramPath.Enabled = false;
			}
		}

		#endregion
	}
}

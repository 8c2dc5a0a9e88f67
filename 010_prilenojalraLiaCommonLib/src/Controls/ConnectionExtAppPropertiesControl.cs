/*
 * A user control for editing connection settings: the user picks an external application from a
 * tree that drops down under a read-only text box, and enters a port number. The constructor fills
 * the tree with a None entry followed by the child nodes of the external-applications root from
 * the helper. Double-click, Enter or Space commits the selected node into the text box and
 * m_SelectedId. The Params setter selects the matching node and writes the port; the getter writes
 * m_SelectedId and the parsed port back into that same object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using prileno.vCCAPI;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib.Controls
{
    public class ConnectionExtAppPropertiesControl : UserControl
    {
        #region Fields
        private ConnectionExtAppParams m_Params;
        /// <summary>
        /// Last port text that passed validation. It is restored whenever a new entry is rejected.
        /// </summary>
        private String m_previousPort;
        /// <summary>
        /// Child collection of the applications root. It stays null if the helper returns no root,
        /// and SelectItemInTreeView searches it by id.
        /// </summary>
        private TreeNodeCollection appTreeNodes;
        /// <summary>
        /// Id of the committed application; 0 stands for None.
        /// </summary>
        private Int32 m_SelectedId;
        #endregion

        #region Constructors
        public ConnectionExtAppPropertiesControl(TreeNodeHelper treeNodeHelper)
        {
            InitializeComponent();
            LoadResources();
            
            NodeObjectTypeCollection externalAppObjectTypes = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);
            int imageIndex = externalAppObjectTypes.GetItem(ObjectTypes.jalraLia_ExternalApplications).ImageIndex;
            // The None node carries no Tag, so the double-click handler recognises it by its text
            // instead.
            treeView1.Nodes.Add(new TreeNode(Resources.ComboBox_None_Text, imageIndex, imageIndex));

            TreeNode appRootNode = treeNodeHelper.GetTreeNodeCopyFromInternalTree(0,ObjectTypes.jalraLia_ExternalApplications_Root);
            if (appRootNode != null)
            {
                appTreeNodes = appRootNode.Nodes;
                foreach (TreeNode node in appTreeNodes)
                {
                    treeView1.Nodes.Add(node);
                }
            }

            treeView1.ImageList = externalAppObjectTypes.Images;

            treeView1.ExpandAll();
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);

            m_Params = new ConnectionExtAppParams();
        }

        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is Enter. Both keys reuse the double-click logic, which ignores its
            // sender and event arguments, so passing nulls is fine.
            if (e.KeyValue == 13)
            {
                treeView1_DoubleClick(null, null);
            }
            else if (e.KeyValue == 32) // Spacebar        
            {
                treeView1_DoubleClick(null, null);
            }
        }

        /// <summary>
        /// User has doubleclicked on the Treeview
        /// Close the Winpopup (like a ComboBox would do) 
        /// and put the seleced item as the current text 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                return;
            }

            // Only tagged nodes of the external-application type are committed. Other tagged nodes
            // leave the text, the id and the drop-down unchanged.
            if (treeView1.SelectedNode.Tag is ITreeNodeItem)
            {
                ITreeNodeItem item = (ITreeNodeItem)treeView1.SelectedNode.Tag;
                if (item.ObjectType == ObjectTypes.jalraLia_ExternalApplications)
                {
                    winTextBox1.TextBoxArea.Text = item.Text;
                    winTextBox1.DroppedDown = false;

                    m_SelectedId = item.Id;
                }
            } 
            else if (treeView1.SelectedNode.Text == Resources.ComboBox_None_Text)
            {
                winTextBox1.TextBoxArea.Text = Resources.ComboBox_None_Text;
                winTextBox1.DroppedDown = false;
                m_SelectedId = 0;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads Resources 
        /// </summary>
        private void LoadResources()
        {
            // Without a store provider, the group box keeps its designer caption.
            if (StoreManager.StoreProvider != null)
            {
                groupBoxSettings.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MenuProperties);
            }
            this.labelPort.Text = Resources.ConnectionExtAppProperties_LabelPort_Text;
            this.labelExternalApp.Text = Resources.ConnectionExtAppProperties_LabelExtApp_Text;
        }

        /// <summary>
        /// Select the item i the TreeView which has an Id matching the Parameter
        /// otherwise select None
        /// </summary>
        /// <param name="id"></param>
        private void SelectItemInTreeView(Int32 id)
        {
            TreeNode node = null;
            // Ids of zero or below, and ids with no matching node, fall back to None. For example,
            // id 0 shows the None text and sets m_SelectedId to 0.
            if (id > 0)
            {
                node = TreeNodeHelper.FindTreeNodeItem(appTreeNodes, id);
            }

            if (node != null)
            {
                winTextBox1.TextBoxArea.Text = node.Text;
                treeView1.SelectedNode = node;
                // The node found is expected to carry an ITreeNodeItem in its Tag.
                m_SelectedId = ((ITreeNodeItem)node.Tag).Id;
            }
            else
            {
                winTextBox1.TextBoxArea.Text = Resources.ComboBox_None_Text;
                m_SelectedId = 0;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns or sets the ExtAppParams
        /// </summary>
        public ConnectionExtAppParams Params
        {
            get
            {
                // The getter updates and returns the very instance given to the setter, so the
                // caller's object changes too.
                m_Params.ExternalAppId = m_SelectedId;
                try
                {
                    // Empty or non-numeric text yields port 0.
                    m_Params.Port = Convert.ToInt32(textBoxPort.Text);
                }
                catch (Exception)
                {
                    m_Params.Port = 0;
                }
                return m_Params;
            }
            set
            {
                m_Params = value;
                // The tree selection is set before the port text. Writing the port fires
                // TextChanged, so a stored port outside the accepted range (e.g. 0) is reverted to
                // m_previousPort.
                SelectItemInTreeView(value.ExternalAppId);
                textBoxPort.Text = value.Port.ToString();
            }
        }
        #endregion 

        #region Event Handlers
        private void textBoxPort_TextChanged(object sender, EventArgs e)
        {
            // Empty text is accepted but not remembered, so the field can be cleared; the getter
            // then reports 0.
            if ((textBoxPort.Text != null) && (textBoxPort.Text != string.Empty))
            {
                // Check if telnet port is between 1 and 65536
                int value = 0;
                try
                {
                    value = Convert.ToInt32(textBoxPort.Text);
                }
                catch (Exception)
                {
                    textBoxPort.Text = m_previousPort;
                    return;
                }

                // Accepted values are 1 through 65536 inclusive. Typing "70000" restores the
                // previous text.
                if( value > 65536 || value < 1 )
                {
                    textBoxPort.Text = m_previousPort;                
                    return;
                }
                m_previousPort = textBoxPort.Text;
            }
        }

        private void textBoxPort_KeyDown(object sender, KeyEventArgs e)
        {
            // Do not allow the spacebar to be pressed for the "Port" field.
            if (e.KeyCode == Keys.Space)
            {
                // Suppressing the key press keeps the space out of the masked text.
                e.SuppressKeyPress = true;
            }
        }
        #endregion

        public ConnectionExtAppPropertiesControl extAppPropertiesControl;

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.MaskedTextBox textBoxPort;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Label labelExternalApp;
        private Xceed.Editors.WinTextBox winTextBox1;
        private Xceed.Editors.WinButton dropDownButton1;
        private System.Windows.Forms.TreeView treeView1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// treeView1 is never added to Controls; winTextBox1 shows it as its drop-down. Its text
        /// area is read-only, so its text only changes through tree selection. The port mask
        /// "09999" allows one required digit plus up to four optional ones, and the port starts as
        /// "23".
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.winTextBox1 = new Xceed.Editors.WinTextBox();
            this.dropDownButton1 = new Xceed.Editors.WinButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.labelExternalApp = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.MaskedTextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.groupBoxSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winTextBox1)).BeginInit();
            this.winTextBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.winTextBox1);
            this.groupBoxSettings.Controls.Add(this.labelExternalApp);
            this.groupBoxSettings.Controls.Add(this.textBoxPort);
            this.groupBoxSettings.Controls.Add(this.labelPort);
            this.groupBoxSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSettings.Location = new System.Drawing.Point(8, 8);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(506, 79);
            this.groupBoxSettings.TabIndex = 0;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Settings";
            // 
            // winTextBox1
            // 
            this.winTextBox1.Controls.Add(this.dropDownButton1);
            this.winTextBox1.DropDownAllowFocus = true;
            this.winTextBox1.DropDownButton = this.dropDownButton1;
            this.winTextBox1.DropDownControl = this.treeView1;
            this.winTextBox1.DropDownMinSize = new System.Drawing.Size(244, 100);
            this.winTextBox1.Location = new System.Drawing.Point(145, 22);
            this.winTextBox1.Name = "winTextBox1";
            this.winTextBox1.Size = new System.Drawing.Size(242, 21);
            this.winTextBox1.TabIndex = 1;
            // 
            // 
            // 
            this.winTextBox1.TextBoxArea.Name = "";
            this.winTextBox1.TextBoxArea.ReadOnly = true;
            this.winTextBox1.TextBoxArea.TabIndex = 0;
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
            this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
            this.dropDownButton1.CanSelect = false;
            this.dropDownButton1.CausesValidation = false;
            this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dropDownButton1.DropDownAllowFocus = true;
            this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dropDownButton1.Location = new System.Drawing.Point(222, 0);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(16, 17);
            this.dropDownButton1.TabIndex = 1;
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.LineColor = System.Drawing.Color.Empty;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.MinimumSize = new System.Drawing.Size(242, 100);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(242, 150);
            this.treeView1.TabIndex = 2;
            // 
            // labelExternalApp
            // 
            this.labelExternalApp.AutoSize = true;
            this.labelExternalApp.Location = new System.Drawing.Point(9, 25);
            this.labelExternalApp.Name = "labelExternalApp";
            this.labelExternalApp.Size = new System.Drawing.Size(70, 13);
            this.labelExternalApp.TabIndex = 0;
            this.labelExternalApp.Text = "External App:";
            // 
            // textBoxPort
            // 
            this.textBoxPort.HidePromptOnLeave = true;
            this.textBoxPort.Location = new System.Drawing.Point(145, 49);
            this.textBoxPort.Mask = "09999";
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.ResetOnPrompt = false;
            this.textBoxPort.ResetOnSpace = false;
            this.textBoxPort.Size = new System.Drawing.Size(63, 20);
            this.textBoxPort.TabIndex = 3;
            this.textBoxPort.Text = "23";
            this.textBoxPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPort_KeyDown);
            this.textBoxPort.TextChanged += new System.EventHandler(this.textBoxPort_TextChanged);
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(9, 52);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(29, 13);
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "Port:";
            // 
            // ConnectionExtAppPropertiesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBoxSettings);
            this.Name = "ConnectionExtAppPropertiesControl";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(522, 239);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winTextBox1)).EndInit();
            this.winTextBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

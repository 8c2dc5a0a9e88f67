/*
 * Shows a modal quick-connect form that turns a typed or picked server address, a protocol and an
 * optional stored credential into a ConnectionParams object for the caller to read after the
 * dialog closes. The constructor fills the protocol list, a credentials tree with a leading None
 * entry, and the server combo from SettingManager.QuickConnectList, then selects the first saved
 * entry. Edits to the server text keep spaces out and enable Connect only when text is present.
 * Connect builds the parameters from the basic fields, unless the Advanced settings checkbox has
 * already produced them through a full ConnectionDialog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.NewDialog;

using prileno.jalraLiaCommonLib;
using static prileno.jalraLiaCommonLib.StoreManager;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaControls.Dialogs
{

    public partial class QuickConnectDialog : Form
    {

        #region "Attributes"

        private string m_ServerName;
        private ConnectionProtocol m_Protocol;
        /// <summary>
        /// Result handed to the caller through ConnParams; set by GetConnParams or by the advanced
        /// dialog, and reset to null when that dialog is cancelled or rejected.
        /// </summary>
        private ConnectionParams m_ConnParams;
        /// <summary>
        /// Id of the chosen credential, or 0 for None; GetConnParams attaches stored credentials
        /// only when this is above 0.
        /// </summary>
        private int m_SelectedCredId;
        /// <summary>
        /// Credential nodes copied from the store's tree; SelectCredItemInTreeView searches these
        /// to map an id back to a node.
        /// </summary>
        private TreeNodeCollection credTreeNodes;
        #endregion

        #region "Constructors"

        public QuickConnectDialog()
        {
            // Must run first so the controls exist, and LoadResources must fill m_cbProtocol
            // before SelectedIndex 0 is set below.
            InitializeComponent();

            Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.quickconnect.ico");

            LoadResources();

            m_cbProtocol.SelectedIndex = 0;
            TreeNodeHelper helperTreeNode = new TreeNodeHelper(TopicTypes.RemoteDesktop);
            helperTreeNode.InitializeTreeForCopy(new List<ObjectTypes>(new ObjectTypes[] { ObjectTypes.jalraLia_Credentials_Root }));

            // The None entry always sits first with no image; treeView1_DoubleClick recognises it
            // by its text rather than by a Tag.
            treeView1.Nodes.Add(new TreeNode(Properties.Resources.ComboBox_None_Text, -1, -1));
            credTreeNodes = helperTreeNode.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_Credentials_Root).Nodes;
            foreach (TreeNode node in credTreeNodes)
            {
                treeView1.Nodes.Add(node);
            }
            treeView1.ImageList = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop).Images;
            treeView1.ExpandAll();
            treeView1.KeyDown += new KeyEventHandler(treeView1_KeyDown);
            treeView1.DoubleClick += new EventHandler(treeView1_DoubleClick);
            treeView1.HideSelection = false;

            foreach (QuickConnectItem quickConnectItem in SettingManager.QuickConnectList)
            {
                m_cbServerName.Items.Add(quickConnectItem);
            }

            if (m_cbServerName.Items.Count > 0)
            {
                // Selecting the first saved item raises m_cbServerName_SelectedIndexChanged, which
                // also sets the protocol and credential to that item's values.
                m_cbServerName.SelectedIndex = 0;
                m_cbServerName.SelectAll();
            }

            // Seeds the last space-free text so EnableDisableConnectButton has a value to restore.
            m_previousServerName = m_cbServerName.Text;

            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(QuickConnectDialog_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(QuickConnectDialog_HelpRequested);
        }

        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Space both act like a double-click, so a credential can be chosen without
            // the mouse.
            if (e.KeyValue == (Int32)Keys.Enter)
            {
                treeView1_DoubleClick(null, null);
            }
            else if (e.KeyValue == (Int32)Keys.Space)
            {
                treeView1_DoubleClick(null, null);
            }
        }

        private void treeView1_DoubleClick(object sender, EventArgs e)
        {

            // Only public or private credential items are taken; folder nodes, whose Tag may also
            // be an ITreeNodeItem, leave the selection unchanged.
            if (treeView1.SelectedNode.Tag is ITreeNodeItem)
            {
                ITreeNodeItem itn = (ITreeNodeItem)treeView1.SelectedNode.Tag;
                if(itn.ObjectType == ObjectTypes.jalraLia_CredentialsPublic || itn.ObjectType == ObjectTypes.jalraLia_CredentialsPrivate)
                {
                    winTextBoxCreds.TextBoxArea.Text = itn.Text;
                    winTextBoxCreds.DroppedDown = false;
                    m_SelectedCredId = itn.Id;
                }
            }
            else if (treeView1.SelectedNode.Text == Properties.Resources.ComboBox_None_Text)
            {
                winTextBoxCreds.TextBoxArea.Text = Properties.Resources.ComboBox_None_Text;
                winTextBoxCreds.DroppedDown = false;
                m_SelectedCredId = 0;
            }

        }


        #endregion

        #region "Private methods"

        /// <summary>
        /// F1 and the title-bar help button both open the same help topic.
        /// </summary>
        private void QuickConnectDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            QuickConnectDialog_HelpButtonClicked(null, null);
        }

        private void QuickConnectDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_DIALOG_QUICKCONNECT);
        }

        private void LoadResources()
        {
            Text = Properties.Resources.QuickConnectDialog_Title_Text;

            labelServerName.Text = Properties.Resources.QuickConnectDialog_LabelServerName_Text;
            labelProtocol.Text = Properties.Resources.QuickConnectDialog_LabelProtocol_Text;
            labelCred.Text = Properties.Resources.QuickConnectDialog_LabelCred_Text;
            m_chkAdvancedSettings.Text = Properties.Resources.QuickConnectDialog_CheckBoxAdvancedSettings_Text;

            // The order of these items is relied on: SelectedIndex is cast straight to
            // ConnectionProtocol, so index and enum value must line up.
            m_cbProtocol.Items.Add(Properties.Resources.ConnectionProperties_ProtocolText_RDP);
            m_cbProtocol.Items.Add(Properties.Resources.ConnectionProperties_ProtocolText_ICA);
            m_cbProtocol.Items.Add(Properties.Resources.ConnectionProperties_ProtocolText_VNC);
            m_cbProtocol.Items.Add(Properties.Resources.ConnectionProperties_ProtocolText_SSH);
            m_cbProtocol.Items.Add(Properties.Resources.ConnectionProperties_ProtocolText_Telnet);
            m_cbProtocol.Items.Add(Properties.Resources.ConnectionProperties_ProtocolText_Http);

            imageList1.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.id_card2.ico"));
            imageList1.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.id_card.ico"));

            m_bConnect.Text = Properties.Resources.QuickConnectDialog_ButtonConnect_Text;
            m_bCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
        }

        private void m_bConnect_Click(object sender, EventArgs e)
        {
            // When advanced settings are checked and the advanced dialog returned data, that data
            // is kept as it is; otherwise it is rebuilt from the basic fields. The button's
            // DialogResult of OK then closes the form.
            if (m_chkAdvancedSettings.Checked == false || m_ConnParams == null)
            {
                GetConnParams();
            }
        }

        private ConnectionParams GetConnParams()
        {
            m_ConnParams = new ConnectionParams();

            string input = m_cbServerName.Text;
            string serverNameURL;
            string portNumberString = string.Empty;

            if (input != string.Empty)
            {
                int lastIndexOfColon = input.LastIndexOf(':');
                int lastIndexOfSlashes = input.LastIndexOf("//");
                if (lastIndexOfColon == (lastIndexOfSlashes - 1))
                {
                    serverNameURL = input;
                }
                else if (lastIndexOfColon < 0)
                {
                    //no port number is specified
                    serverNameURL = input;
                }
                else
                {
                    serverNameURL = input.Substring(0, lastIndexOfColon);
                    portNumberString = input.Substring(lastIndexOfColon + 1);
                }
            }
            else
            {
                serverNameURL = input;
            }

            // Assumes the combo order matches the ConnectionProtocol values.
            ConnectionProtocol protocol = (ConnectionProtocol)m_cbProtocol.SelectedIndex;
            Int32 credsId = SelectedCredId;

            // The same address serves as connection name, server name and management board URL.
            m_ConnParams.GeneralParams.ConnectionName = serverNameURL;
            m_ConnParams.GeneralParams.ServerName = serverNameURL;
            m_ConnParams.GeneralParams.MgmtBoardUrl = serverNameURL;
            m_ConnParams.ConnProtocol = protocol;
            m_ConnParams.GeneralParams.DefaultProtocol = protocol;

            // populate based on protocol selected
            if (portNumberString != String.Empty)
            {
                // The port goes only into the settings of the chosen protocol; for HTTP it is
                // dropped.
                switch (protocol)
                {
                    case ConnectionProtocol.RDP:
                        m_ConnParams.RDPParams.Port = portNumberString;
                        break;
                    case ConnectionProtocol.ICA:
                        m_ConnParams.ICAParams.Port = portNumberString;
                        break;
                    case ConnectionProtocol.VNC:
                        m_ConnParams.VNCParams.Port = portNumberString;
                        break;
                    case ConnectionProtocol.SSH:
                        m_ConnParams.SSHParams.Port = portNumberString;
                        break;
                    case ConnectionProtocol.Telnet:
                        m_ConnParams.TelnetParams.Port = portNumberString;
                        break;
                    case ConnectionProtocol.ExtApp:
                        m_ConnParams.ExtAppParams.Port = Convert.ToInt32(portNumberString);
                        break;
                    case ConnectionProtocol.HTTP:
                        break;
                    default:
                        break;
                }
            }

            if (credsId > 0)
            {
                // The store connection is opened only for this lookup and closed right after it.
                StoreProvider.OpenConnection();
                m_ConnParams.Credentials = StoreProvider.GetCredentials(credsId);
                StoreProvider.CloseConnection();

                m_ConnParams.SecurityParams.CredentialsId = credsId;
                // A chosen credential is also recorded by id and set to single sign-on use.
                m_ConnParams.SecurityParams.CredentialsUsage = CredentialsUsage.SingleSignOn;
            }

            return m_ConnParams;
        }

        private string m_previousServerName = "";

        private void m_cbServerName_TextChanged(object sender, System.EventArgs e)
        {
            EnableDisableConnectButton();
        }

        private void m_cbServerName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // A plain Space keypress is swallowed so it never reaches the text; Alt or Ctrl
            // combinations still pass.
            if ((e.Alt == false) && (e.Control == false) && (e.KeyCode == System.Windows.Forms.Keys.Space))
            {
                e.SuppressKeyPress = true;
            }
        }

        private void EnableDisableConnectButton()
        {
            //Make sure no "space" are included in the server name
            if (m_cbServerName.Text != null)
            {
                // Spaces that arrive another way, such as by pasting, are undone by restoring the
                // last good text. That assignment raises TextChanged again, and the second pass
                // finds no space and keeps the restored value.
                if (m_cbServerName.Text.IndexOfAny(" ".ToCharArray()) != -1)
                {
                    m_cbServerName.Text = m_previousServerName;
                }
                else
                {
                    m_previousServerName = m_cbServerName.Text;
                }
            }

            // Connect is enabled exactly when the server text is not empty.
            m_bConnect.Enabled = !(m_cbServerName.Text == "");
        }

        #endregion

        #region "Properties"

        public String ServerName
        {
            get
            {
                return m_ServerName;
            }
        }

        public ConnectionProtocol Protocol
        {
            get
            {
                return m_Protocol;
            }
        }

        public ConnectionParams ConnParams
        {
            get
            {
                return m_ConnParams;
            }
        }

        public Int32 SelectedCredId
        {
            get
            {
                return m_SelectedCredId;
            }
        }
        #endregion

        #region "Advanced settings handling"

        /// <summary>
        /// Passed as the advanced dialog's validator; it accepts every input.
        /// </summary>
        private static ValidateResults ShowProperties_PreValidateNewData(NewDialogData data, bool showWarningMessage, bool showCancelButton)
        {
            return ValidateResults.OK;
        }

        /// <summary>
        /// While checked, the basic fields are disabled and a full ConnectionDialog is seeded from
        /// them. If it is accepted, its result replaces m_ConnParams and is copied back into the
        /// basic fields. Cancelling, or choosing the ExtApp protocol, clears the result and
        /// unchecks the box. That uncheck re-enters this handler, which re-enables the group box
        /// before the early return.
        /// </summary>
        private void m_chkAdvancedSettings_CheckedChanged(object sender, EventArgs e)
        {   
            try
            {
                Cursor = Cursors.WaitCursor;

                if (m_chkAdvancedSettings.Checked == true)
                {
                    groupBoxGeneral.Enabled = false;

                    ConnectionDialog dialog = new ConnectionDialog(GetConnParams(), true);
                    dialog.ValidateNewData = new ValidateNewData(ShowProperties_PreValidateNewData);

                    if (dialog.StartDialog() == DialogResult.OK)
                    {
                        m_ConnParams = (ConnectionParams)dialog.NewData.NewExtensionObject;
                        if (m_ConnParams != null)
                        {
                            if (m_ConnParams.GeneralParams.DefaultProtocol == ConnectionProtocol.ExtApp)
                            {
                                MessageBox.Show(Properties.Resources.MessageBox_Warning_QuickConnect_ExtApps, Properties.Resources.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                m_ConnParams = null;
                                m_chkAdvancedSettings.Checked = false;
                                return;
                            }
                            m_ConnParams.ConnProtocol = m_ConnParams.GeneralParams.DefaultProtocol;
                            Int32 credsId = m_ConnParams.SecurityParams.CredentialsId;
                            // With no explicit credential, the default credential id is used when
                            // it is above 0.
                            if (credsId <= 0)
                            {
                                if (m_ConnParams.SecurityParams.DefaultCredId > 0)
                                {
                                    credsId = m_ConnParams.SecurityParams.DefaultCredId;
                                }
                            }
                            SelectCredItemInTreeView(credsId);
                            
                            m_cbServerName.Text = m_ConnParams.GeneralParams.ServerName;
                            m_cbProtocol.SelectedIndex = (Int32)m_ConnParams.GeneralParams.DefaultProtocol;
                            // Falls back to the first protocol when the cast value is negative.
                            if (m_cbProtocol.SelectedIndex < 0)
                            {
                                m_cbProtocol.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        m_ConnParams = null;
                        m_chkAdvancedSettings.Checked = false;
                        return;
                    }
                }
                else
                {
                    groupBoxGeneral.Enabled = true;
                }

                EnableDisableConnectButton();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// An id of 0 or below, or one not found among credTreeNodes, shows None and resets the
        /// selection to 0. A found node is shown, selected in the tree, and its Tag id stored.
        /// </summary>
        private void SelectCredItemInTreeView(Int32 credId)
        {

            TreeNode selecedNode = null;
            if (credId > 0)
            {
                selecedNode = TreeNodeHelper.FindTreeNodeItem(credTreeNodes, credId);
            }
            if (selecedNode == null)
            {
                winTextBoxCreds.TextBoxArea.Text = Properties.Resources.ComboBox_None_Text;
                m_SelectedCredId = 0;
            }
            else
            {
                winTextBoxCreds.TextBoxArea.Text = selecedNode.Text;
                treeView1.SelectedNode = selecedNode;
                m_SelectedCredId = ((ITreeNodeItem)selecedNode.Tag).Id;
            }
           
        }
        #endregion

        #region "Handling the item selection from combo box"

        private void m_cbServerName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Takes the saved entry's protocol and credential, overwriting what the user had set
            // there.
            m_cbProtocol.SelectedIndex = (Int32)((QuickConnectItem)m_cbServerName.SelectedItem).Protocol;
            SelectCredItemInTreeView(((QuickConnectItem)m_cbServerName.SelectedItem).CredId);
            
        }
        #endregion
    }
}

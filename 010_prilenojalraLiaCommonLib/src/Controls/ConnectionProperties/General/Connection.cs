/*
 * Edits the general settings of one connection in a ConnectionGeneralParams object: display name,
 * server name, default protocol, MAC address, web URL, icon and the pre/post external
 * applications. The Params setter loads an object into the controls. The getter copies the control
 * values back into that same object and returns it, and every control's LostFocus runs the getter
 * so the object stays current. The constructor fills the protocol list and both
 * external-application combo trees before any params arrive. Changes go out through three events,
 * and key handlers keep spaces out of the server name and limit the MAC field to hex input.
 */
#region Using

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using prileno.jalraLiaCommonLib.Params;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Helper;
using prileno.jalraLiaCommonLib.Helper;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;

#endregion // Using

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.General
{
    /// <summary>
    /// UserControl which implements the General tab of the ConnectionProperties dialog
    /// </summary>
    public class Connection : UserControl
    {
        #region Delegates

        /// <summary>
        /// Carries the protocol as the ConnectionProtocol value cast from the protocol combo's
        /// SelectedIndex.
        /// </summary>
        public delegate void ProtocolEventHandler(ConnectionProtocol protocol);
        public delegate void DisplayNameEventHandler(string newName);

        #endregion // Delegates

        #region Events

        /// <summary>
        /// Raised on every protocol selection change, including the one caused by the Params
        /// setter, so listeners see the new protocol before focus leaves the combo.
        /// </summary>
        public event ProtocolEventHandler DefaultProtocolChanged;
        /// <summary>
        /// Raised only by the Configure button, with the protocol currently selected.
        /// </summary>
        public event ProtocolEventHandler JumpToProtocol;
        /// <summary>
        /// Raised on every change to the name box, including when the Params setter fills it.
        /// </summary>
        public event DisplayNameEventHandler DisplayNameChanged;

        #endregion // Events

        #region Private Member

        /// <summary>
        /// Shared by the getter and setter of Params: the setter replaces it and the getter writes
        /// into it, so a caller holding the returned object sees later edits too.
        /// </summary>
        private ConnectionGeneralParams m_Params;

        /// <summary>
        /// When true, and until the server box has been entered, typing a name rewrites the server
        /// name.
        /// </summary>
        private bool m_AutoFillServerName;
        private bool m_ServerNameEntered;
        /// <summary>
        /// Appended to the display name by auto-fill; taken from the ServerName of the params
        /// present at construction or last set.
        /// </summary>
        private string m_ServerNameSuffix;

        private bool m_Modify;

        /// <summary>
        /// Children of the external applications root copied for the pre combo; the post combo gets
        /// its own copy from a second call.
        /// </summary>
        private System.Windows.Forms.TreeNodeCollection preAppTreeNodes;
        private System.Windows.Forms.TreeNodeCollection postAppTreeNodes;

        /// <summary>
        /// Stored from the constructor; FillAppLists builds its own helper rather than using this
        /// one.
        /// </summary>
        private TreeNodeHelper m_TreeNodeHelper;
        private bool m_ColorSetByCode;

        #endregion // Private Member

        #region Constructor / Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Connection(TreeNodeHelper treeNodeHelper)
        {
            // InitializeComponent must run before anything below, because the later steps use the
            // designer-created controls.
            m_TreeNodeHelper = treeNodeHelper;

            InitializeComponent();

            LoadResources();
            txtName.Focus();

            txtComputerName.KeyDown += new KeyEventHandler(txtComputerName_KeyDown);
            txtComputerName.Enter += new EventHandler(txtComputerName_Enter);

            // m_Params has to exist before FillAppLists, which reads its PreExtAppId and
            // PostExtAppId to preselect the combo trees.
            m_Params = new ConnectionGeneralParams();
            m_ServerNameSuffix = m_Params.ServerName;

            FillAppLists();

            // Hooks every control after InitializeComponent has added them, so each LostFocus
            // refreshes m_Params through the Params getter.
            RegisterFocusLostHandlers(Controls);

            comboTreePreExtApp.SelectionChanging += new AdvTreeNodeCancelEventHandler(comboTree_SelectionChanging);
            comboTreePostExtApp.SelectionChanging += new AdvTreeNodeCancelEventHandler(comboTree_SelectionChanging);
        }

        // Do not allow the root node to be selected
        private void comboTree_SelectionChanging(object sender, AdvTreeNodeCancelEventArgs e)
        {
            // Cancels a change only when the target node's tag is an ITreeNodeItem of the
            // connections root type; nodes with other or missing tags can be selected.
            if (e.Node != null && e.Node.Tag is ITreeNodeItem && ((ITreeNodeItem)e.Node.Tag).ObjectType == ObjectTypes.jalraLia_Connections_Root)
                e.Cancel = true;
        }

        /// <summary>
        /// Register the focusLost Handlers for recursively all controls
        /// </summary>
        /// <param name="controls">ControlCollection that should be registered</param>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            // Depth-first: each control's children are hooked before the control itself, and
            // container controls such as the layout panel get the handler as well.
            foreach (Control ctrl in controls)
            {
                RegisterFocusLostHandlers(ctrl.Controls);
                ctrl.LostFocus += new EventHandler(ValueChanged);
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            // The value is discarded; reading Params is what matters, because the getter copies
            // all control values into m_Params.
            ConnectionGeneralParams param = Params;
        }
        /// <summary>
        /// Load the resources
        /// </summary>
        private void LoadResources()
        {
            lblOrganization.Text = Properties.Resources.ConnectionGeneralProperties_LabelDisplay_Text;
            lblConnection.Text = Properties.Resources.ConnectionGeneralProperties_GroupBoxConnection_Text;
            lblPrePostAction.Text = Properties.Resources.ConnectionGeneralProperties_LabelPrePostAction_Text;
            lblName.Text = Properties.Resources.ConnectionGeneralProperties_LabelConnectionName_Text;
            lblComputerName.Text = Properties.Resources.ConnectionGeneralProperties_LabelComputerName_Text;
            lblMacAddress.Text = Properties.Resources.ConnectionGeneralProperties_LabelMACAddress_Text;
            lblWebUrl.Text = Properties.Resources.ConnectionGeneralProperties_LabelMgmtBoardUrl_Text;
            lblPreExtApp.Text = Properties.Resources.ConnectionGeneralProperties_LabelPreExtApp_Text;
            lblPostExtApp.Text = Properties.Resources.ConnectionGeneralProperties_LabelPostExtApp_Text;
            lblProtocol.Text = Properties.Resources.ConnectionGeneralProperties_LabelProtocol_Text;
            btnConfigProtocol.Text = Properties.Resources.ConnectionGeneralProperties_ButtonConfigure_Text;


            // The order of these seven items must match the numbering of ConnectionProtocol,
            // because the index and the enum are cast into each other both ways: index 4 is
            // Telnet, index 6 is ExtApp.
            comboBoxExProtocol.Items.Add(new DevComponents.Editors.ComboItem(Properties.Resources.ConnectionProperties_ProtocolText_RDP, ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.rdp.ico")));
            comboBoxExProtocol.Items.Add(new DevComponents.Editors.ComboItem(Properties.Resources.ConnectionProperties_ProtocolText_ICA, ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.ica.ico")));
            comboBoxExProtocol.Items.Add(new DevComponents.Editors.ComboItem(Properties.Resources.ConnectionProperties_ProtocolText_VNC, ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.vnc.ico")));
            comboBoxExProtocol.Items.Add(new DevComponents.Editors.ComboItem(Properties.Resources.ConnectionProperties_ProtocolText_SSH, ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.ssh.ico")));
            comboBoxExProtocol.Items.Add(new DevComponents.Editors.ComboItem(Properties.Resources.ConnectionProperties_ProtocolText_Telnet, ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.telnet.ico")));
            comboBoxExProtocol.Items.Add(new DevComponents.Editors.ComboItem(Properties.Resources.ConnectionProperties_ProtocolText_Http, ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.http.ico")));
            comboBoxExProtocol.Items.Add(new DevComponents.Editors.ComboItem(Properties.Resources.ConnectionProperties_ProtocolText_ExtApp, ModuleAccessor.GetImage16FromModule(prileno.vCCAPI.Modules.ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.application.ico")));
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Enable / Disable controls (used for CSV import)
        /// </summary>
        public bool CsvMode
        {
            // Set-only; true disables name, server, MAC, web URL and protocol, while icon and the
            // external-application trees stay editable.
            set
            {
                txtName.Enabled = !value;
                txtComputerName.Enabled = !value;
                txtMacAddress.Enabled = !value;
                txtWebUrl.Enabled = !value;
                comboBoxExProtocol.Enabled = !value;
            }
        }


        /// <summary>
        /// Enable / Disable controls (used for AD import)
        /// </summary>
        public bool AdMode
        {
            // Unlike CsvMode, this leaves the web URL and protocol enabled.
            set
            {
                txtName.Enabled = !value;
                txtComputerName.Enabled = !value;
                txtMacAddress.Enabled = !value;
            }
        }

        /// <summary>
        /// Gets/Sets if the server name should fill automatically
        /// </summary>
        public bool AutoFillServerName
        {
            get { return m_AutoFillServerName; }
            set { m_AutoFillServerName = value; }
        }


        /// <summary>
        /// Sets if the connection will be modified
        /// </summary>	
        public bool Modify
        {
            set { m_Modify = value; }
        }


        /// <summary>
        /// Get/set the params
        /// </summary>		
        public ConnectionGeneralParams Params
        {
            get
            {
                // Every field is overwritten from the controls, so values set on m_Params directly
                // since the last getter call are replaced.
                m_Params.ConnectionName = txtName.Text;
                m_Params.ServerName = txtComputerName.Text;
                m_Params.MACAddress = txtMacAddress.Text;
                m_Params.MgmtBoardUrl = txtWebUrl.Text;
                m_Params.Private = false;

                // Needs a selected node in each combo tree whose Tag is an ITreeNodeItem; the None
                // node carries an empty TreeNodeItem, so choosing None yields that item's default
                // Id.
                m_Params.PreExtAppId = ((ITreeNodeItem)comboTreePreExtApp.SelectedNode.Tag).Id;
                m_Params.PostExtAppId = ((ITreeNodeItem)comboTreePostExtApp.SelectedNode.Tag).Id;

                // Stores the Tag of the selected image item as a string; an image item must be
                // selected.
                m_Params.IconId = ((DevComponents.Editors.ComboItem)comboBoxExImage.SelectedItem).Tag.ToString();

                m_Params.DefaultProtocol = (ConnectionProtocol)comboBoxExProtocol.SelectedIndex;

                return m_Params;
            }
            set
            {
                m_Params = value;
                // The loaded server name becomes the auto-fill suffix, so with auto-fill on, name
                // "web" and loaded server ".corp" give "web.corp".
                m_ServerNameSuffix = value.ServerName;

                comboBoxExImage.Items.Clear();
                ImagesForTypeHelper.GetImageListForType(comboBoxExImage, ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop), ObjectTypes.jalraLia_Connection);
                // The two calls remove the items that started at positions 1 and 2 of the freshly
                // built list; the list must hold at least three items.
                comboBoxExImage.Items.RemoveAt(1);
                comboBoxExImage.Items.RemoveAt(1);

                txtName.Text = value.ConnectionName;
                txtComputerName.Text = value.ServerName;
                // Records the loaded value as the fallback that txtComputerName_TextChanged
                // restores when a space appears.
                m_previousServerName = value.ServerName;
                txtMacAddress.Text = value.MACAddress;
                txtWebUrl.Text = value.MgmtBoardUrl;

                foreach (DevComponents.Editors.ComboItem comboItem in comboBoxExImage.Items)
                {
                    if (comboItem.Tag.ToString() == m_Params.IconId)
                    {
                        comboBoxExImage.SelectedItem = comboItem;
                        break;
                    }
                }

                // Falls back to the first image when no item's Tag matches IconId.
                if (comboBoxExImage.SelectedIndex < 0)
                    comboBoxExImage.SelectedIndex = 0;


                DotNetBarTreeNodeHelper.SelectItemInComboTree(value.PreExtAppId, comboTreePreExtApp);
                DotNetBarTreeNodeHelper.SelectItemInComboTree(value.PostExtAppId, comboTreePostExtApp);

                // Setting the index raises SelectedIndexChanged if it changes, which fires
                // DefaultProtocolChanged and updates the Configure button.
                comboBoxExProtocol.SelectedIndex = (int)value.DefaultProtocol;
            }
        }

        #endregion // Properties

        #region Private Methods

        /// <summary>
        /// Fill the drop down list with external applications
        /// </summary>
        private void FillAppLists()
        {
            NodeObjectTypeCollection ntc = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);
            // The external applications root's image is reused for both None entries.
            int imageIndexExtAppModule = ntc.GetItem(ObjectTypes.jalraLia_ExternalApplications_Root).ImageIndex;

            // Init the TreeNodeHelper and build the treenodes from vCC
            TreeNodeHelper treeNodeHelper = new TreeNodeHelper(TopicTypes.RemoteDesktop);
            // Only the external applications root is requested, so the copies below come from that
            // subtree.
            treeNodeHelper.InitializeTreeForCopy(new List<ObjectTypes>() { ObjectTypes.jalraLia_ExternalApplications_Root });


            // PreExtApp
            comboTreePreExtApp.Nodes.Clear();
            comboTreePreExtApp.ImageList = ntc.Images;

            // The None entry always comes first, ahead of the converted application nodes.
            DevComponents.AdvTree.Node noneNode = new DevComponents.AdvTree.Node(Properties.Resources.ComboBox_None_Text); // None
            noneNode.ImageIndex = imageIndexExtAppModule;
            noneNode.Tag = new TreeNodeItem();
            comboTreePreExtApp.Nodes.Add(noneNode);

            // Only the root's children are added, not the root node itself; when no root is found,
            // the combo holds just None.
            System.Windows.Forms.TreeNode rootNodeExtAppPre = treeNodeHelper.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_ExternalApplications_Root);
            if (rootNodeExtAppPre != null)
            {
                preAppTreeNodes = rootNodeExtAppPre.Nodes;
                DevComponents.AdvTree.NodeCollection advTreeNodesPre = DotNetBarTreeNodeHelper.ConvertFromTreeNodeCollection(preAppTreeNodes);
                foreach (DevComponents.AdvTree.Node advTreeNode in advTreeNodesPre)
                {
                    comboTreePreExtApp.Nodes.Add(advTreeNode);
                }
            }

            // Uses the ids of m_Params as it stands; during construction these are the defaults of
            // a new ConnectionGeneralParams.
            DotNetBarTreeNodeHelper.SelectItemInComboTree(m_Params.PreExtAppId, comboTreePreExtApp);


            // PostExtApp
            comboTreePostExtApp.Nodes.Clear();
            comboTreePostExtApp.ImageList = ntc.Images;

            DevComponents.AdvTree.Node noneNodePost = new DevComponents.AdvTree.Node(Properties.Resources.ComboBox_None_Text); // None
            noneNodePost.ImageIndex = imageIndexExtAppModule;
            noneNodePost.Tag = new TreeNodeItem();
            comboTreePostExtApp.Nodes.Add(noneNodePost);

            // A separate copy is fetched for the post combo so the two trees never share node
            // instances.
            System.Windows.Forms.TreeNode rootNodeExtAppPost = treeNodeHelper.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_ExternalApplications_Root);
            if (rootNodeExtAppPost != null)
            {
                postAppTreeNodes = rootNodeExtAppPost.Nodes;
                DevComponents.AdvTree.NodeCollection advTreeNodesPost = DotNetBarTreeNodeHelper.ConvertFromTreeNodeCollection(postAppTreeNodes);
                foreach (DevComponents.AdvTree.Node advTreeNode in advTreeNodesPost)
                {
                    comboTreePostExtApp.Nodes.Add(advTreeNode);
                }
            }

            DotNetBarTreeNodeHelper.SelectItemInComboTree(m_Params.PostExtAppId, comboTreePostExtApp);
        }

        /// <summary>
        /// Dont allow Space in KeyDown
        /// </summary>
        private void txtComputerName_KeyDown(object sender, KeyEventArgs e)
        {
            // Space is blocked only when neither Alt nor Ctrl is held; pasted spaces are handled
            // in txtComputerName_TextChanged.
            if (e.Alt == false && e.Control == false && e.KeyCode == Keys.Space)
                e.SuppressKeyPress = true;
        }


        /// <summary>
        /// If enter serverName, then AutoFill ServerName will be stopped
        /// </summary>	
        private void txtComputerName_Enter(object sender, System.EventArgs e)
        {
            m_ServerNameEntered = true;
        }


        /// <summary>
        /// Holds the last server name seen without a space, used to undo any text that brings one
        /// in.
        /// </summary>
        private string m_previousServerName = "";


        private void txtComputerName_TextChanged(object sender, EventArgs e)
        {
            if (txtComputerName.Text != null)
            {
                // Assigning the previous text re-enters this handler with a space-free value,
                // which just records it again and ends the recursion.
                if (txtComputerName.Text.IndexOfAny(new char[] { ' ' }) != -1)
                {
                    txtComputerName.Text = m_previousServerName;
                    return;
                }

                m_previousServerName = txtComputerName.Text;
            }
        }

        /// <summary>
        /// Used for AutoFill ServerName
        /// </summary>		
        private void txtName_TextChanged(object sender, System.EventArgs e)
        {
            // Auto-fill builds the server name as the display name plus the assigned ServerName:
            // "srv01" with ".corp" gives "srv01.corp". It stops for good once the server box has
            // been entered, because nothing shown resets m_ServerNameEntered.
            if (m_AutoFillServerName == true
                && m_ServerNameEntered == false)
                txtComputerName.Text = txtName.Text + m_ServerNameSuffix;

            if (DisplayNameChanged != null)
                DisplayNameChanged(txtName.Text);
        }


        /// <summary>
        /// If we mouse select an item in ComboBox the field is not finished with 
        /// LostFocus event, therefor we send the event manual with the new index that we don't
        /// have to wait till LostFocus is called, that we also have changed TerminalServerParams.
        /// </summary>		
        private void cbProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Listeners are notified before the Configure button state changes.
            if (DefaultProtocolChanged != null)
                DefaultProtocolChanged((ConnectionProtocol)comboBoxExProtocol.SelectedIndex);

            // Telnet disables Configure, and ExtApp leaves it as it was: going from Telnet to
            // ExtApp keeps it disabled, while any other protocol enables it.
            if (comboBoxExProtocol.SelectedIndex == (int)ConnectionProtocol.Telnet)
            {
                btnConfigProtocol.Enabled = false;
            }
            else if (comboBoxExProtocol.SelectedIndex != (int)ConnectionProtocol.ExtApp)
            {
                btnConfigProtocol.Enabled = true;
            }
        }

        private void txtMacAddress_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyCode values for the top-row digits and for A through F equal the character codes,
            // so the cases below match them directly.
            char keyPressed = Convert.ToChar(e.KeyCode);

            switch (keyPressed)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                    break;
                default:
                    // Values 96 to 105 are the numeric keypad digits in the Keys enumeration.
                    if ((int)e.KeyCode >= 96 && (int)e.KeyCode <= 105)
                        break;
                    if (e.KeyCode == Keys.Left
                        || e.KeyCode == Keys.Right
                        || e.KeyCode == Keys.Up
                        || e.KeyCode == Keys.Down
                        || e.KeyCode == Keys.Home
                        || e.KeyCode == Keys.End)
                        break;

                    // Every key not listed, including letters past F, is suppressed here.
                    e.SuppressKeyPress = true;
                    break;
            }
            // Ctrl+V is already suppressed by the default branch; this replaces the whole field
            // with the address found in the clipboard and leaves it unchanged when none is found.
            if (e.Control == true && e.KeyCode == Keys.V)
            {
                e.SuppressKeyPress = true;
                if (Clipboard.ContainsText())
                {
                    string clipboard = Clipboard.GetText();
                    // Colons become dashes first, so "aa:bb:cc:dd:ee:ff" matches the dashed
                    // pattern.
                    string macString = Connection.IsValidMac(clipboard.Replace(":", "-"));
                    if (macString != string.Empty)
                    {
                        txtMacAddress.Clear();
                        txtMacAddress.Text = macString;
                    }

                }
            }
        }
        /// <summary>
        /// Returns the first MAC found anywhere in the text, not only a whole-string match, and
        /// returns the empty string when nothing matches.
        /// </summary>
        public static string IsValidMac(string macAddress)
        {
            string returnString = "";
            System.Text.RegularExpressions.Regex calidate = new System.Text.RegularExpressions.Regex
                ("([0-9a-fA-F][0-9a-fA-F]-){5}([0-9a-fA-F][0-9a-fA-F])", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // A failed match yields an empty Value, so the length test fails and the undashed
            // pattern is tried.
            System.Text.RegularExpressions.Match match = calidate.Match(macAddress);
            returnString = match.Groups[0].Value;
            if (returnString.Length == 17)
            {
                return returnString;
            }
            // Twelve hex digits in a row also match, so "id 001122334455 x" returns
            // "001122334455".
            calidate = new System.Text.RegularExpressions.Regex
                ("([0-9a-fA-F][0-9a-fA-F]){5}([0-9a-fA-F][0-9a-fA-F])", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            match = calidate.Match(macAddress);
            returnString = match.Groups[0].Value;
            // Both branches return the same value: a 12-character match or the empty string from a
            // failed match.
            if (returnString.Length == 12)
            {
                return returnString;
            }
            else
                return returnString;
        }

        /// <summary>
        /// If we press the button, then
        /// we show the ConnectionProperties for the protocol
        /// </summary>
        private void btnConfigProtocol_Click(object sender, EventArgs e)
        {
            // The selected index is cast to ConnectionProtocol under the same order rule as the
            // protocol list.
            if (JumpToProtocol != null)
                JumpToProtocol((ConnectionProtocol)comboBoxExProtocol.SelectedIndex);
        }

        #endregion // Private Methods

        #region Cleanup Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called with disposing set to
            // true.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblPostExtApp;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblPreExtApp;
        private DevComponents.DotNetBar.LabelX lblOrganization;
        private DevComponents.DotNetBar.LabelX lblPrePostAction;
        private DevComponents.DotNetBar.LabelX lblConnection;
        private System.Windows.Forms.Label lblMacAddress;
        private System.Windows.Forms.TextBox txtWebUrl;
        private System.Windows.Forms.Label lblComputerName;
        private System.Windows.Forms.Label lblWebUrl;
        private System.Windows.Forms.TextBox txtComputerName;
        private System.Windows.Forms.Label lblProtocol;
        /// <summary>
        /// Its mask upper-cases input and inserts the dashes, so the key handler only has to let
        /// hex characters through.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox txtMacAddress;
        private DevComponents.DotNetBar.ButtonX btnConfigProtocol;
        /// <summary>
        /// Filled anew each time Params is set, with items whose Tag holds an icon id.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExImage;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExProtocol;
        /// <summary>
        /// The first node is the None entry, followed by the external applications in their tree
        /// order.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboTree comboTreePreExtApp;
        private DevComponents.DotNetBar.Controls.ComboTree comboTreePostExtApp;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblPostExtApp = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblPreExtApp = new System.Windows.Forms.Label();
            this.lblOrganization = new DevComponents.DotNetBar.LabelX();
            this.lblPrePostAction = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblConnection = new DevComponents.DotNetBar.LabelX();
            this.lblMacAddress = new System.Windows.Forms.Label();
            this.txtWebUrl = new System.Windows.Forms.TextBox();
            this.lblComputerName = new System.Windows.Forms.Label();
            this.lblWebUrl = new System.Windows.Forms.Label();
            this.txtComputerName = new System.Windows.Forms.TextBox();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.txtMacAddress = new System.Windows.Forms.MaskedTextBox();
            this.btnConfigProtocol = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxExImage = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboBoxExProtocol = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboTreePreExtApp = new DevComponents.DotNetBar.Controls.ComboTree();
            this.comboTreePostExtApp = new DevComponents.DotNetBar.Controls.ComboTree();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(18, 35);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(104, 27);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPostExtApp
            // 
            this.lblPostExtApp.AutoSize = true;
            this.lblPostExtApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPostExtApp.Location = new System.Drawing.Point(18, 267);
            this.lblPostExtApp.Name = "lblPostExtApp";
            this.lblPostExtApp.Size = new System.Drawing.Size(104, 28);
            this.lblPostExtApp.TabIndex = 17;
            this.lblPostExtApp.Text = "Post Ext. App:";
            this.lblPostExtApp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            this.txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtName.Location = new System.Drawing.Point(128, 38);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(200, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblPreExtApp
            // 
            this.lblPreExtApp.AutoSize = true;
            this.lblPreExtApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPreExtApp.Location = new System.Drawing.Point(18, 240);
            this.lblPreExtApp.Name = "lblPreExtApp";
            this.lblPreExtApp.Size = new System.Drawing.Size(104, 27);
            this.lblPreExtApp.TabIndex = 15;
            this.lblPreExtApp.Text = "Pre Ext. App:";
            this.lblPreExtApp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOrganization
            // 
            this.lblOrganization.BackgroundStyle.Class = "";
            this.lblOrganization.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblOrganization, 4);
            this.lblOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrganization.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrganization.Location = new System.Drawing.Point(3, 3);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(425, 29);
            this.lblOrganization.TabIndex = 0;
            this.lblOrganization.Text = "Organization";
            // 
            // lblPrePostAction
            // 
            this.lblPrePostAction.BackgroundStyle.Class = "";
            this.lblPrePostAction.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblPrePostAction, 4);
            this.lblPrePostAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrePostAction.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrePostAction.Location = new System.Drawing.Point(3, 208);
            this.lblPrePostAction.Name = "lblPrePostAction";
            this.lblPrePostAction.Size = new System.Drawing.Size(425, 29);
            this.lblPrePostAction.TabIndex = 14;
            this.lblPrePostAction.Text = "Pre/Post Action";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPostExtApp, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtName, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPreExtApp, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblOrganization, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPrePostAction, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblConnection, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMacAddress, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtWebUrl, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblComputerName, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblWebUrl, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtComputerName, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblProtocol, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtMacAddress, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnConfigProtocol, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxExImage, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxExProtocol, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboTreePreExtApp, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.comboTreePostExtApp, 2, 9);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 295);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblConnection
            // 
            this.lblConnection.BackgroundStyle.Class = "";
            this.lblConnection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblConnection, 4);
            this.lblConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConnection.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnection.Location = new System.Drawing.Point(3, 65);
            this.lblConnection.Name = "lblConnection";
            this.lblConnection.Size = new System.Drawing.Size(425, 29);
            this.lblConnection.TabIndex = 4;
            this.lblConnection.Text = "Connection";
            // 
            // lblMacAddress
            // 
            this.lblMacAddress.AutoSize = true;
            this.lblMacAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMacAddress.Location = new System.Drawing.Point(18, 178);
            this.lblMacAddress.Name = "lblMacAddress";
            this.lblMacAddress.Size = new System.Drawing.Size(104, 27);
            this.lblMacAddress.TabIndex = 12;
            this.lblMacAddress.Text = "MAC Address:";
            this.lblMacAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtWebUrl
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtWebUrl, 2);
            this.txtWebUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWebUrl.Location = new System.Drawing.Point(128, 154);
            this.txtWebUrl.Name = "txtWebUrl";
            this.txtWebUrl.Size = new System.Drawing.Size(300, 20);
            this.txtWebUrl.TabIndex = 11;
            // 
            // lblComputerName
            // 
            this.lblComputerName.AutoSize = true;
            this.lblComputerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComputerName.Location = new System.Drawing.Point(18, 97);
            this.lblComputerName.Name = "lblComputerName";
            this.lblComputerName.Size = new System.Drawing.Size(104, 27);
            this.lblComputerName.TabIndex = 5;
            this.lblComputerName.Text = "Computer name:";
            this.lblComputerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWebUrl
            // 
            this.lblWebUrl.AutoSize = true;
            this.lblWebUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWebUrl.Location = new System.Drawing.Point(18, 151);
            this.lblWebUrl.Name = "lblWebUrl";
            this.lblWebUrl.Size = new System.Drawing.Size(104, 27);
            this.lblWebUrl.TabIndex = 10;
            this.lblWebUrl.Text = "Web URL:";
            this.lblWebUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtComputerName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtComputerName, 2);
            this.txtComputerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtComputerName.Location = new System.Drawing.Point(128, 100);
            this.txtComputerName.Name = "txtComputerName";
            this.txtComputerName.Size = new System.Drawing.Size(300, 20);
            this.txtComputerName.TabIndex = 6;
            this.txtComputerName.TextChanged += new System.EventHandler(this.txtComputerName_TextChanged);
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProtocol.Location = new System.Drawing.Point(18, 124);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(104, 27);
            this.lblProtocol.TabIndex = 7;
            this.lblProtocol.Text = "Protocol:";
            this.lblProtocol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMacAddress
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtMacAddress, 2);
            this.txtMacAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMacAddress.Location = new System.Drawing.Point(128, 181);
            this.txtMacAddress.Mask = ">AA-AA-AA-AA-AA-AA";
            this.txtMacAddress.Name = "txtMacAddress";
            this.txtMacAddress.Size = new System.Drawing.Size(300, 20);
            this.txtMacAddress.TabIndex = 13;
            this.txtMacAddress.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.txtMacAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMacAddress_KeyDown);
            // 
            // btnConfigProtocol
            // 
            this.btnConfigProtocol.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnConfigProtocol.CallBasePaintBackground = true;
            this.btnConfigProtocol.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnConfigProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConfigProtocol.Location = new System.Drawing.Point(334, 127);
            this.btnConfigProtocol.Name = "btnConfigProtocol";
            this.btnConfigProtocol.Size = new System.Drawing.Size(94, 21);
            this.btnConfigProtocol.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnConfigProtocol.TabIndex = 9;
            this.btnConfigProtocol.Text = "Configure";
            this.btnConfigProtocol.Click += new System.EventHandler(this.btnConfigProtocol_Click);
            // 
            // comboBoxExImage
            // 
            this.comboBoxExImage.DisplayMember = "Text";
            this.comboBoxExImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxExImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExImage.FormattingEnabled = true;
            this.comboBoxExImage.ItemHeight = 16;
            this.comboBoxExImage.Location = new System.Drawing.Point(334, 38);
            this.comboBoxExImage.Name = "comboBoxExImage";
            this.comboBoxExImage.Size = new System.Drawing.Size(94, 22);
            this.comboBoxExImage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxExImage.TabIndex = 3;
            // 
            // comboBoxExProtocol
            // 
            this.comboBoxExProtocol.DisplayMember = "Text";
            this.comboBoxExProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxExProtocol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExProtocol.FormattingEnabled = true;
            this.comboBoxExProtocol.ItemHeight = 16;
            this.comboBoxExProtocol.Location = new System.Drawing.Point(128, 127);
            this.comboBoxExProtocol.Name = "comboBoxExProtocol";
            this.comboBoxExProtocol.Size = new System.Drawing.Size(200, 22);
            this.comboBoxExProtocol.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxExProtocol.TabIndex = 8;
            this.comboBoxExProtocol.SelectedIndexChanged += new System.EventHandler(this.cbProtocol_SelectedIndexChanged);
            // 
            // comboTreePreExtApp
            // 
            this.comboTreePreExtApp.BackColor = System.Drawing.SystemColors.Window;
            this.comboTreePreExtApp.BackgroundStyle.Class = "TextBoxBorder";
            this.comboTreePreExtApp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboTreePreExtApp.ButtonDropDown.Visible = true;
            this.tableLayoutPanel1.SetColumnSpan(this.comboTreePreExtApp, 2);
            this.comboTreePreExtApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboTreePreExtApp.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.comboTreePreExtApp.Location = new System.Drawing.Point(128, 243);
            this.comboTreePreExtApp.Name = "comboTreePreExtApp";
            this.comboTreePreExtApp.Size = new System.Drawing.Size(300, 21);
            this.comboTreePreExtApp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboTreePreExtApp.TabIndex = 16;
            // 
            // comboTreePostExtApp
            // 
            this.comboTreePostExtApp.BackColor = System.Drawing.SystemColors.Window;
            this.comboTreePostExtApp.BackgroundStyle.Class = "TextBoxBorder";
            this.comboTreePostExtApp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboTreePostExtApp.ButtonDropDown.Visible = true;
            this.tableLayoutPanel1.SetColumnSpan(this.comboTreePostExtApp, 2);
            this.comboTreePostExtApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboTreePostExtApp.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.comboTreePostExtApp.Location = new System.Drawing.Point(128, 270);
            this.comboTreePostExtApp.Name = "comboTreePostExtApp";
            this.comboTreePostExtApp.Size = new System.Drawing.Size(300, 22);
            this.comboTreePostExtApp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboTreePostExtApp.TabIndex = 18;
            // 
            // Connection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Connection";
            this.Size = new System.Drawing.Size(431, 295);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

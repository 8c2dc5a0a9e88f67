/*
 * Edits a connection's general settings and moves them to and from a ConnectionGeneralParams
 * object. The Params setter fills the text boxes, display radio buttons, size combos, icon combo,
 * pre/post application pickers and protocol combo from a params object. The getter writes the
 * current control state back into that same object and returns it. The constructor loads the icon
 * list, resource texts, size lists and both application trees before any params arrive, so the
 * lookups in the setter have items to search. The fields track the chosen application ids and
 * whether the server name is still auto-filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaCommonLib.Properties;
using prileno.WinCommonLibC.ImageComboBox;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.jalraLiaCommonLib.Params;
using prileno.vCCCommonLib.Factory;

namespace prileno.jalraLiaCommonLib.Controls
{
    public partial class ConnectionGeneralPropertiesControl : UserControl
    {
        /// <summary>
        /// The object last given to the Params setter; the getter updates it in place and returns
        /// this same reference.
        /// </summary>
        ConnectionGeneralParams m_Params;
        private bool m_AutoFillServerName;
        /// <summary>
        /// Set once the server box gets focus; after that, typing a connection name no longer
        /// overwrites the server name.
        /// </summary>
        private bool m_ServerNameEntered;
        private bool m_Modify;
        List<IconParams> m_IconList;

        /// <summary>
        /// Children of the copied external-applications root shown in treeView1, used to find a
        /// node by id.
        /// </summary>
        private TreeNodeCollection preAppTreeNodes;
        /// <summary>
        /// Id of the chosen pre-connection application; 0 means none.
        /// </summary>
        private int m_SelectedPreId;

        private TreeNodeCollection postAppTreeNodes;
        /// <summary>
        /// Id of the chosen post-connection application; 0 means none.
        /// </summary>
        private int m_SelectedPostId;

        private TreeNodeHelper m_TreeNodeHelper;

        public ConnectionGeneralPropertiesControl(TreeNodeHelper treeNodeHelper)
        {
            m_TreeNodeHelper = treeNodeHelper;
            // Controls must exist before LoadResources sets their texts and fills the combos.
            this.InitializeComponent();

            // Fetched before LoadResources, which builds one icon combo entry per item of this
            // list.
            m_IconList = StoreManager.StoreProvider.GetIcons();
            this.LoadResources();
            this.m_tbServerName.KeyDown += new KeyEventHandler(m_tbServerName_KeyDown);
            m_tbServerName.Enter += new EventHandler(m_tbServerName_Enter);
            m_Params = new ConnectionGeneralParams();

            // Size combos are filled here so SetSizeCombos, run from the Params setter, has items
            // to match against.
            this.FillSizeCombos();
            // At this point both selected ids are still 0, so both trees start with nothing
            // selected.
            this.FillAppLists();
            treeView1.KeyDown += new KeyEventHandler(treeView1_KeyDown);
            treeView1.DoubleClick += new EventHandler(treeView1_DoubleClick);
            treeView2.KeyDown += new KeyEventHandler(treeView2_KeyDown);
            treeView2.DoubleClick += new EventHandler(treeView2_DoubleClick);
        }

        /// <summary>
        /// Write-only switch: true disables name, server, MAC, URL and protocol; false enables them
        /// again.
        /// </summary>
        public bool CsvMode
        {
            set
            {
                this.m_tbConnectionName.Enabled = !value;
                this.m_tbServerName.Enabled = !value;
                this.m_tbMACAddress.Enabled = !value;
                this.m_tbMgmtBoardUrl.Enabled = !value;
                this.m_cbDefaultProtocol.Enabled = !value;
            }
        }

        /// <summary>
        /// Write-only switch covering name, server, description and MAC. It shares three of these
        /// controls with CsvMode, so whichever setter runs last decides their state.
        /// </summary>
        public bool AdMode
        {
            set
            {
                this.m_tbConnectionName.Enabled = !value;
                this.m_tbServerName.Enabled = !value;
                this.m_tbDescription.Enabled = !value;
                this.m_tbMACAddress.Enabled = !value;
            }
        }

        /// <summary>
        /// Builds both drop-down trees: a "None" node first, then the top-level children of a copy
        /// of the external-applications root.
        /// </summary>
        private void FillAppLists()
        {
            NodeObjectTypeCollection appAllCon = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);

            int appImgInd = appAllCon.GetItem(ObjectTypes.jalraLia_ExternalApplications_Root).ImageIndex;

            treeView1.Nodes.Clear();
            // The None node has no Tag, so the double-click handlers recognise it by its text.
            treeView1.Nodes.Add(new TreeNode(Resources.ComboBox_None_Text, appImgInd, appImgInd));
         
            // Each tree gets its own copy of the internal tree, since a TreeNode can belong to
            // only one tree at a time.
            TreeNode node = m_TreeNodeHelper.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_ExternalApplications_Root);

            if (node != null)
            {
                preAppTreeNodes = node.Nodes;

                foreach (TreeNode item in this.preAppTreeNodes)
                {
                    this.treeView1.Nodes.Add(item);
                }
            }

            treeView1.ImageList = appAllCon.Images;
            this.treeView1.ExpandAll();

            if (m_SelectedPreId > 0)
            {
                SelectItemInTreeView(m_SelectedPreId);
            }

            treeView2.Nodes.Clear();
            treeView2.Nodes.Add(new TreeNode(Resources.ComboBox_None_Text, appImgInd, appImgInd));

            TreeNode postNode = m_TreeNodeHelper.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_ExternalApplications_Root);

            if (postNode != null)
            {
                postAppTreeNodes = postNode.Nodes;

                foreach (TreeNode item in this.postAppTreeNodes)
                {
                    this.treeView2.Nodes.Add(item);
                }
            }

            treeView2.ImageList = appAllCon.Images;
            this.treeView2.ExpandAll();

            if (m_SelectedPostId > 0)
            {
                SelectItemInTreeView(m_SelectedPostId);
            }
        }

        /// <summary>
        /// Enter and Space both confirm the highlighted node, the same way a double-click does.
        /// </summary>
        void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
                treeView1_DoubleClick(null, null);
                return;
            }
            if (e.KeyValue == (int)Keys.Space)
            {
                treeView1_DoubleClick(null, null);
            }
        }

        /// <summary>
        /// Accepts only nodes whose ITreeNodeItem is an external application. Any other tagged node
        /// leaves the selection and the open drop-down as they are. The untagged None node clears
        /// the choice to id 0.
        /// </summary>
        void treeView1_DoubleClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                return;
            if (treeView1.SelectedNode.Tag is prileno.vCCAPI.ITreeNodeItem)
            {
                prileno.vCCAPI.ITreeNodeItem item = (prileno.vCCAPI.ITreeNodeItem)treeView1.SelectedNode.Tag;
                if (item.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications)
                {
                    winTextBox1.TextBoxArea.Text = item.Text;
                    winTextBox1.DroppedDown = false;
                    m_SelectedPreId = item.Id;
                }
            }
            else if (treeView1.SelectedNode.Text == Resources.ComboBox_None_Text)
            {
                winTextBox1.TextBoxArea.Text = Resources.ComboBox_None_Text;
                winTextBox1.DroppedDown = false;
                m_SelectedPreId = 0;
            }
        }

        /// <summary>
        /// Shows the pre-application with the given id in winTextBox1. An id of 0 or less, or an id
        /// not found in preAppTreeNodes, falls back to None and resets m_SelectedPreId to 0. The
        /// Params getter then reports 0 for an application that is no longer in the tree.
        /// </summary>
        private void SelectItemInTreeView(int id)
        {
            TreeNode node = null;
            if (id > 0)
            {
                node = TreeNodeHelper.FindTreeNodeItem(preAppTreeNodes, id);
            }
            if (node == null)
            {
                winTextBox1.TextBoxArea.Text = Resources.ComboBox_None_Text;               
                m_SelectedPreId = 0;
            }
            else
            {

                winTextBox1.TextBoxArea.Text = node.Text;
                treeView1.SelectedNode = node;
                m_SelectedPreId = ((prileno.vCCAPI.ITreeNodeItem)node.Tag).Id;
            }
        }

        void treeView2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
                treeView2_DoubleClick(null, null);
                return;
            }
            if (e.KeyValue == (int)Keys.Space)
            {
                treeView2_DoubleClick(null, null);
            }
        }

        /// <summary>
        /// Same rules as treeView1_DoubleClick, applied to the post-application picker and
        /// m_SelectedPostId.
        /// </summary>
        void treeView2_DoubleClick(object sender, EventArgs e)
        {
            if (treeView2.SelectedNode == null)
                return;
            if (treeView2.SelectedNode.Tag is prileno.vCCAPI.ITreeNodeItem)
            {
                prileno.vCCAPI.ITreeNodeItem item = (prileno.vCCAPI.ITreeNodeItem)treeView2.SelectedNode.Tag;
                if (item.ObjectType == prileno.vCCAPI.ObjectTypes.jalraLia_ExternalApplications)
                {
                    winTextBox2.TextBoxArea.Text = item.Text;
                    winTextBox2.DroppedDown = false;
                    m_SelectedPostId = item.Id;
                }
            }
            else if (treeView2.SelectedNode.Text == Resources.ComboBox_None_Text)
            {
                winTextBox2.TextBoxArea.Text = Resources.ComboBox_None_Text;
                winTextBox2.DroppedDown = false;
                m_SelectedPostId = 0;
            }
        }

        /// <summary>
        /// Post-application counterpart of SelectItemInTreeView: a missing id becomes None and 0.
        /// </summary>
        private void SelectItemInPostTreeView(int id)
        {
            TreeNode node = null;
            if (id > 0)
            {
                node = TreeNodeHelper.FindTreeNodeItem(postAppTreeNodes, id);
            }
            if (node == null)
            {
                winTextBox2.TextBoxArea.Text = Resources.ComboBox_None_Text;
                m_SelectedPostId = 0;
            }
            else
            {

                winTextBox2.TextBoxArea.Text = node.Text;
                treeView2.SelectedNode = node;
                m_SelectedPostId = ((prileno.vCCAPI.ITreeNodeItem)node.Tag).Id;
            }
        }

        private void LoadResources()
        {
            this.groupBoxConnection.Text = Resources.ConnectionGeneralProperties_GroupBoxConnection_Text; 
            this.labelConnectionName.Text = Resources.ConnectionGeneralProperties_LabelConnectionName_Text; 
            this.labelComputerName.Text = Resources.ConnectionGeneralProperties_LabelComputerName_Text; 
            this.labelMACAddress.Text = Resources.ConnectionGeneralProperties_LabelMACAddress_Text; 
            this.labelMgmtBoardUrl.Text = Resources.ConnectionGeneralProperties_LabelMgmtBoardUrl_Text; 
            this.labelDescription.Text =  Resources.ConnectionGeneralProperties_LabelDescription_Text; 
            this.labelPreExtApp.Text = Resources.ConnectionGeneralProperties_LabelPreExtApp_Text;
            this.labelPostExtApp.Text = Resources.ConnectionGeneralProperties_LabelPostExtApp_Text; 
            this.groupBoxDisplay.Text = Resources.ConnectionGeneralProperties_GroupBoxDefaultDesktopSize_Text; 
            this.m_rbFullScreen.Text = Resources.ConnectionGeneralProperties_RadioButtonFullScreen_Text; 
            this.m_rbSeparateWindow.Text = Resources.ConnectionGeneralProperties_RadioButtonSeparateWindow_Text; 
            this.m_rbTabView.Text =  Resources.ConnectionGeneralProperties_RadioButtonTabView_Text; 
            this.m_cbAutoSize.Text = Resources.ConnectionGeneralProperties_CheckBoxAutoSize_Text;
            this.buttonCustomizeSizes.Text = Resources.ConnectionGeneralProperties_ButtonCustomizeSizes_Text; 
            this.groupBoxDefaultProtocol.Text = Resources.ConnectionGeneralProperties_GroupBoxDefaultProtocol_Text; 

            // The order of these items must match the ConnectionProtocol values, because both
            // Params accessors and the change event cast between the combo index and the enum.
            m_cbDefaultProtocol.Items.Add(Resources.ConnectionProperties_ProtocolText_RDP);
            m_cbDefaultProtocol.Items.Add(Resources.ConnectionProperties_ProtocolText_ICA);
            m_cbDefaultProtocol.Items.Add(Resources.ConnectionProperties_ProtocolText_VNC);
            m_cbDefaultProtocol.Items.Add(Resources.ConnectionProperties_ProtocolText_SSH);
            m_cbDefaultProtocol.Items.Add(Resources.ConnectionProperties_ProtocolText_Telnet);
            m_cbDefaultProtocol.Items.Add(Resources.ConnectionProperties_ProtocolText_Http);
            m_cbDefaultProtocol.Items.Add(Resources.ConnectionProperties_ProtocolText_ExtApp);

            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(16, 16);
            // Image 0 is the server icon used by the "Default" entry.
            imageList.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.server.ico"));

            // Position 0 is always "Default". Each icon added below lands at position k for
            // m_IconList[k-1], the mapping that both Params accessors rely on.
            ImageComboBoxItem record = new ImageComboBoxItem(0, "Default", 0);
            m_cbIcon.Items.Add(record);
            int i = 1;
            foreach (IconParams param in m_IconList)
            {
                // Each custom icon is drawn as a 16×16 image from the icon's text, its two
                // background colours, its font and its font colour.
                imageList.Images.Add(IconGenerator.CreateImage(param.Text, 16, 16, IconGenerator.ColorFromHex(param.BgColor1), IconGenerator.ColorFromHex(param.BgColor2), param.GetFont16(), IconGenerator.ColorFromHex(param.FontColor)));  
                
                record = new ImageComboBoxItem(i, param.Name, 0);
                m_cbIcon.Items.Add(record);
                i++;
            }
            m_cbIcon.ImageList = imageList;
        }

        /// <summary>
        /// Both combos are cleared and refilled from the same SettingManager.WindowSizes list, so
        /// any custom entry that SetSizeCombos added earlier is dropped.
        /// </summary>
        private void FillSizeCombos()
        {
            this.m_cbSeparateSize.Items.Clear();
            this.m_cbTabSize.Items.Clear();

            foreach (SizeComboItem item in SettingManager.WindowSizes)
            {
                this.m_cbSeparateSize.Items.Add(item);
                this.m_cbTabSize.Items.Add(item);
            }
        }

        public bool AutoFillServerName { get { return m_AutoFillServerName; } set { m_AutoFillServerName = value; } }

        public bool Modify
        {
            set
            {
                m_Modify = value;
            }
        }

        /// <summary>
        /// The getter copies the controls into m_Params and forces Private to false. The setter
        /// replaces m_Params and loads every control from it.
        /// </summary>
        public ConnectionGeneralParams Params
        {
            get
            {
                m_Params.ConnectionName = this.m_tbConnectionName.Text;
                m_Params.ServerName = this.m_tbServerName.Text;
                // With the mask format excluding literals, this yields the twelve characters
                // without dashes, e.g. "00-1A-2B-3C-4D-5E" is stored as "001A2B3C4D5E".
                m_Params.MACAddress = this.m_tbMACAddress.Text;
                m_Params.MgmtBoardUrl = this.m_tbMgmtBoardUrl.Text;
                m_Params.Description = this.m_tbDescription.Text;
                m_Params.Private = false;
                m_Params.PreExtAppId = m_SelectedPreId;
                m_Params.PostExtAppId = m_SelectedPostId;
                // Icon position 0 means the default icon and is stored as an empty id. Position 3
                // stores the id of m_IconList[2].
                if (m_cbIcon.SelectedIndex == 0)
                {
                    m_Params.IconId = string.Empty;
                }
                else
                {
                    m_Params.IconId = m_IconList[m_cbIcon.SelectedIndex -1].Id.ToString();
                }
                
                // If no radio button is checked, ConnectionPlace keeps whatever value m_Params
                // already had.
                if (this.m_rbFullScreen.Checked)
                    m_Params.ConnectionPlace = ConnectionPlace.FullScreen;
                else if (this.m_rbSeparateWindow.Checked)
                    m_Params.ConnectionPlace = ConnectionPlace.SeparateWindow;
                else if (this.m_rbTabView.Checked)
                    m_Params.ConnectionPlace = ConnectionPlace.TabView;

                m_Params.AutoSize = this.m_cbAutoSize.Checked;
                // Requires a selection in both size combos. SetSizeCombos always makes one, so the
                // setter must run before the getter.
                // The connection keeps one desktop size: the one of the chosen window location.
                SizeComboItem size = (SizeComboItem)(m_rbTabView.Checked ? m_cbTabSize.SelectedItem : m_cbSeparateSize.SelectedItem);
                m_Params.ResolutionX = size.ResX;
                m_Params.ResolutionY = size.ResY;

                m_Params.DefaultProtocol = (ConnectionProtocol)this.m_cbDefaultProtocol.SelectedIndex;
                
                return this.m_Params;
            }
            set
            {
                // m_Params is replaced first, so the connection-name TextChanged handler below
                // already sees the new object.
                this.m_Params = value;
                this.m_tbConnectionName.Text = value.ConnectionName;
                // Assigned after the connection name, so it overwrites anything auto-fill wrote
                // when the name changed.
                this.m_tbServerName.Text = value.ServerName;
                // Gives the space-rejection handler a valid value to roll back to.
                m_previousServerName = value.ServerName;
                this.m_tbMACAddress.Text = value.MACAddress;
                this.m_tbMgmtBoardUrl.Text = value.MgmtBoardUrl;
                this.m_tbDescription.Text = value.Description;               

                // A ConnectionPlace matching none of the three leaves the radio buttons as they
                // were.
                if (value.ConnectionPlace == ConnectionPlace.FullScreen)
                    this.m_rbFullScreen.Checked = true;
                else if (value.ConnectionPlace == ConnectionPlace.SeparateWindow)
                    this.m_rbSeparateWindow.Checked = true;
                else if (value.ConnectionPlace == ConnectionPlace.TabView)
                    this.m_rbTabView.Checked = true;

                this.m_cbAutoSize.Checked = value.AutoSize;

                // Starts at Default; an IconId that matches no loaded icon keeps position 0. If
                // IconId matches m_IconList[1], position 2 is selected.
                m_cbIcon.SelectedIndex = 0;
                for (int i = 0; i < this.m_IconList.Count; i++)
                {
                    if (m_IconList[i].Id.ToString() == value.IconId)
                    {
                        this.m_cbIcon.SelectedIndex = i + 1;
                        break;
                    }
                }

                // Runs on the new m_Params, so both size combos end up with a selection before the
                // getter reads them.
                this.SetSizeCombos();
                SelectItemInTreeView(this.m_Params.PreExtAppId);
                SelectItemInPostTreeView(this.m_Params.PostExtAppId);
                // Setting the index raises SelectedIndexChanged, so DefaultProtocolChanged
                // subscribers learn the loaded protocol.
                this.m_cbDefaultProtocol.SelectedIndex = (int)value.DefaultProtocol;
            }
        }

        /// <summary>
        /// Selects the stored resolution in both size combos. A resolution not in the list, e.g.
        /// 1366×768, is appended as a new entry and selected, so each combo always ends with a
        /// selection.
        /// </summary>
        private void SetSizeCombos()
        {
            bool match = false;
            foreach (SizeComboItem item in this.m_cbSeparateSize.Items)
            {
                if (item.ResX == this.m_Params.ResolutionX && item.ResY == this.m_Params.ResolutionY)
                {
                    this.m_cbSeparateSize.SelectedItem = item;
                    match = true;
                    break;
                }
            }

            if (!match)
            {
                int ind = m_cbSeparateSize.Items.Add(new SizeComboItem(
                    this.m_Params.ResolutionX, this.m_Params.ResolutionY));
                this.m_cbSeparateSize.SelectedIndex = ind;
            }

            match = false;
            foreach (SizeComboItem item in this.m_cbTabSize.Items)
            {
                if (item.ResX == this.m_Params.ResolutionX && item.ResY == this.m_Params.ResolutionY)
                {
                    this.m_cbTabSize.SelectedItem = item;
                    match = true;
                    break;
                }
            }

            if (!match)
            {
                int ind = m_cbTabSize.Items.Add(new SizeComboItem(
                    this.m_Params.ResolutionX, this.m_Params.ResolutionY));
                this.m_cbTabSize.SelectedIndex = ind;
            }
        }

        /// <summary>
        /// Auto size locks only the tab-view size combo; the separate-window combo stays editable
        /// either way.
        /// </summary>
        private void m_cbAutoSize_CheckedChanged(object sender, EventArgs e)
        {
            this.m_cbTabSize.Enabled = !this.m_cbAutoSize.Checked;
        }

        /// <summary>
        /// While auto-fill is on and the server box has never had focus, the server name follows
        /// the connection name with m_Params.ServerName appended. For example, if ServerName is
        /// ".example" and the user types "pc1", the server becomes "pc1.example".
        /// </summary>
        private void m_tbConnectionName_TextChanged(object sender, EventArgs e)
        {

            if (m_AutoFillServerName && !m_ServerNameEntered)
            {
                this.m_tbServerName.Text = this.m_tbConnectionName.Text + this.m_Params.ServerName;
            }
        }

        private void m_tbServerName_Enter(object sender, EventArgs e)
        {
            m_ServerNameEntered = true;
        }

        private void m_tbMACAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Alt && !e.Control)
            {
                // neither digit, letter up to "F" nor numpad digit
                if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.F) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
                {
                    e.SuppressKeyPress = true;
                }
            }
        }

        private string m_previousServerName = "";
        /// <summary>
        /// Catches spaces that KeyDown cannot see, such as pasted text. If the last accepted text
        /// was "srv1" and "srv 1" is pasted, the box reverts to "srv1". That assignment raises this
        /// handler again, and this time the check passes.
        /// </summary>
        private void m_tbServerName_TextChanged(object sender, EventArgs e)
        {
            // reject spaces
            if (m_tbServerName.Text != null)
            {
                if (m_tbServerName.Text.IndexOfAny(new char[] { ' ' }) != -1)
                {
                    m_tbServerName.Text = m_previousServerName;
                    return;
                }
                m_previousServerName = m_tbServerName.Text;
            }
        }

        /// <summary>
        /// Blocks a typed space unless Alt or Ctrl is held.
        /// </summary>
        private void m_tbServerName_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Alt && !e.Control && e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true;
                return;
            }
        }

        public delegate void DefaultProtocolChangedEventHandler(ConnectionProtocol protocol);
		public event DefaultProtocolChangedEventHandler DefaultProtocolChanged;
		
        /// <summary>
        /// Forwards the combo index to subscribers, cast to ConnectionProtocol.
        /// </summary>
        private void m_cbDefaultProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            DefaultProtocolChanged((ConnectionProtocol)this.m_cbDefaultProtocol.SelectedIndex);
        }

        /// <summary>
        /// The combos are refreshed only after a saved dialog. The reselection uses the resolution
        /// held in m_Params, so a size picked in the combo but not yet read through Params is
        /// replaced.
        /// </summary>
        private void buttonCustomizeSizes_Click(object sender, EventArgs e)
        {
            Dialogs.CustomizeSizes dlg = new jalraLiaCommonLib.Dialogs.CustomizeSizes();
            dlg.ShowDialog();
            if (dlg.Saved)
            {
                this.FillSizeCombos();
                this.SetSizeCombos();
            }
        }

        /// <summary>
        /// Keys.D0–D9 and Keys.A–F have the same numeric values as the characters '0'–'9' and
        /// 'A'–'F', so only those keys get through. The mask then uppercases letters.
        /// </summary>
        private void m_tbMACAddress_KeyDown_1(object sender, KeyEventArgs e)
        {
            char c = Convert.ToChar(e.KeyCode);
            if (!(c == '0' || c == '1' || c == '2' || c == '3' || c == '4' || c == '5'
                || c == '6' || c == '7' || c == '8' || c == '9' || c == 'A' || c == 'B'
                || c == 'C' || c == 'D' || c == 'E' || c == 'F'))
            {
                e.SuppressKeyPress = true;
                return;
            }
        }
    }
}

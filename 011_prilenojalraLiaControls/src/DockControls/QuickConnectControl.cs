/*
 * Provides a dockable quick-connect panel where the user types a server (optionally host:port),
 * picks protocol, credentials and display, and starts a connection. The constructor fills the
 * fixed protocol and display lists, builds the credentials dropdown from the stored credentials
 * tree, and loads the server history from preferences. Picking a history entry copies its
 * protocol, credentials and display into the other boxes. On Connect, GetConnParams turns the
 * current inputs into a ConnectionParams for the connection manager; the history is then reloaded
 * and the host window may close. With Advanced checked, a full connection dialog edits a kept
 * ConnectionParams that later connects reuse, and its results are written back into the boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using TD.SandDock;

using DevComponents.Editors;
using DevComponents.Editors.IntegerInput;
using DevComponents.Tree;
using DevComponents.AdvTree;

using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Params;
using static prileno.jalraLiaCommonLib.StoreManager;
using prileno.jalraLiaCommonLib.Interfaces;

using prileno.jalraLiaControls.Dialogs;
using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaControls.TabPages;

using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.NewDialog;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;


namespace prileno.jalraLiaControls.DockControls
{
  public class QuickConnectControl : System.Windows.Forms.UserControl, IFloatExtension
  {
    private System.ComponentModel.IContainer components;

    #region Fields 

    private DevComponents.DotNetBar.PanelEx panelEx1;
    private System.Windows.Forms.Panel panelServerName;
    private System.Windows.Forms.Panel panelProtocol;
    private System.Windows.Forms.Panel panelCredentials;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Label labelServerName;
    private System.Windows.Forms.Panel panel6;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.Label labelCred;
    private System.Windows.Forms.Label labelProtocol;

    private DevComponents.DotNetBar.ButtonX buttonXConnect;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXCloseAfterConnect;
    private System.Windows.Forms.Panel panel7;
    private System.Windows.Forms.Panel panel8;

    #endregion Fields 

    #region Constructors 

    public QuickConnectControl()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      // Protocol and display items are added here, so this must run before
      // comboBoxProtocol.SelectedIndex is set below; on an empty list that assignment would throw.
      LoadResources();

      comboBoxProtocol.SelectedIndex = 0;

      // Must be set before LoadData, because InitializeTree reads the credentials-root image index
      // from m_NodeTypes.
      m_NodeTypes = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);

      comboBoxServerName.TextChanged += new EventHandler(m_cbServerName_TextChanged);
      comboBoxServerName.KeyDown += new KeyEventHandler(m_cbServerName_KeyDown);
      // Handlers are attached before LoadData so that its selection of history entry 0 already
      // fires SelectedIndexChanged and fills protocol, credentials and display from that entry.
      comboBoxServerName.SelectedIndexChanged += new EventHandler(m_cbServerName_SelectedIndexChanged);

      comboBoxCredentials.KeyDown += new KeyEventHandler(comboTree1_KeyDown);
      comboBoxCredentials.SelectionChanging += new AdvTreeNodeCancelEventHandler(comboTree1_SelectionChanging);

      comboBoxProtocol.KeyDown += new KeyEventHandler(m_cbProtocol_KeyDown);

      LoadData();

      // Seeds the last space-free text after LoadData has put a history entry into the box, so the
      // first edit containing a space reverts to that text.
      m_previousServerName = comboBoxServerName.Text;

      // The stored value is applied before the CheckedChanged handler is attached, so loading it
      // does not write it straight back to the profile; true is used when nothing is stored.
      checkBoxXCloseAfterConnect.Checked = ProfileData.GetValueAsBoolean(ProfileKeys.QuickConnectCloseAfterConnect, true);

      checkBoxXCloseAfterConnect.CheckedChanged += new EventHandler(checkBoxXCloseAfterConnect_CheckedChanged);

      this.HelpRequested += new HelpEventHandler(QuickConnectControl_HelpRequested);
    }

    #endregion Constructors 

    #region Methods

    #region Methods Private 

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }


    // INFO: is used to load data the first time and to reload data when creds DB has changed
    public void LoadData()
    {
      // The credentials tree is built first because selecting a history entry below calls
      // SelectCredItemInTreeView, which searches credNodes.
      InitializeTree();

      FillServerList();

      if (comboBoxServerName.Items.Count > 0)
      {
        // Items were just cleared, so the index moves from -1 to 0 and SelectedIndexChanged
        // applies that entry's settings.
        comboBoxServerName.SelectedIndex = 0;
        comboBoxServerName.SelectAll();
      }
      else
      {
        // With no history, -1 falls through to the None node at index 0.
        SelectCredItemInTreeView(-1);

        comboBoxDisplay.SelectedIndex = 0;
      }
    }

    private void comboTree1_SelectionChanging(object sender, AdvTreeNodeCancelEventArgs e)
    {
      // Nodes tagged as LIST_ITEM can be shown in the dropdown but never become the selection; any
      // other node, including the untagged None node, can be selected.
      if (e.Node != null && e.Node.Tag is ITreeNodeItem && ((ITreeNodeItem)e.Node.Tag).ObjectType == ObjectTypes.LIST_ITEM)
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Handles the HelpRequested event of the QuickConnectControl control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="hlpevent">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
    void QuickConnectControl_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Opens the quick-connect help topic when F1 or the help button is used on this control.
      HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_DIALOG_QUICKCONNECT);
    }
    
    private void FillServerList()
    {
      // get the servername history
      comboBoxServerName.Items.Clear();

      // load QuickConnectItems
      List<QuickConnectItem> connectionStrings = (List<QuickConnectItem>)GetPreferences.GetValueAsObject(PreferencesTypes.jalraLia_QuickConnectList, typeof(List<QuickConnectItem>), false);

      if (connectionStrings != null)
      {
        foreach (QuickConnectItem item in connectionStrings)
        {
          // QuickConnectItem objects themselves are stored, so the box shows their DisplayText and
          // SelectedIndexChanged can cast SelectedItem back to read protocol, credential id and
          // display.
          comboBoxServerName.Items.Add(item);
        }
      }
    }

    private void InitializeTree()
    {
      // Builds a fresh copy of the stored tree limited to the credentials root, so only credential
      // nodes come back from the copy below.
      TreeNodeHelper internalTree = new TreeNodeHelper(TopicTypes.RemoteDesktop);

      // INFO: initialize tree
      List<ObjectTypes> validObjects = new List<ObjectTypes>();
      validObjects.Add(ObjectTypes.jalraLia_Credentials_Root);
      internalTree.InitializeTreeForCopy(validObjects);

      this.credTreeNodes = internalTree.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_Credentials_Root).Nodes;

      DevComponents.AdvTree.Node noneNode = new DevComponents.AdvTree.Node();
      noneNode.Text = Resources.ComboBox_None_Text;
      noneNode.ImageIndex = m_NodeTypes.GetItem(ObjectTypes.jalraLia_Credentials_Root).ImageIndex;
      comboBoxCredentials.Nodes.Clear();
      // The None node goes in first and so is always index 0; SelectCredItemInTreeView and
      // GetConnParams treat index 0 as "no credentials". It has no Tag, so code reading Tag checks
      // the index or the type first.
      comboBoxCredentials.Nodes.Add(noneNode);
      comboBoxCredentials.ImageList = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop).Images;

      // INFO: insert CredNodes to tree dropdown
      credNodes = DotNetBarTreeNodeHelper.ConvertFromTreeNodeCollection(this.credTreeNodes);
      foreach (DevComponents.AdvTree.Node node in this.credNodes)
      {
        comboBoxCredentials.Nodes.Add(node);
      }
    }

    /// <summary>
    /// Rebuilds the credentials dropdown while keeping the current choice: the selected node's id
    /// is remembered, the tree is reloaded, and the same id is looked up again. If None was
    /// selected, or the credential no longer exists, the selection falls back to None.
    /// </summary>
    public void RefreshCreds()
    {
      int oldSelectedId = -1;
      if (comboBoxCredentials.SelectedNode != null && comboBoxCredentials.SelectedNode.Tag is ITreeNodeItem)
      {
        oldSelectedId = ((ITreeNodeItem)comboBoxCredentials.SelectedNode.Tag).Id;
      }

      this.InitializeTree();

      this.SelectCredItemInTreeView(oldSelectedId);
    }

    #endregion Methods Private

    #endregion Methods

    #region Fields Private 
    
    private DevComponents.DotNetBar.Controls.ComboTree comboBoxCredentials;
    private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxProtocol;
    private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxServerName;
    private ImageList imageListCreds;
    private System.Windows.Forms.Panel panelDisplay;
    private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxDisplay;
    private System.Windows.Forms.Panel panel10;
    private System.Windows.Forms.Label labelDisplay;
    private System.Windows.Forms.Panel panelAdvanced;
    private System.Windows.Forms.Panel panel12;
    private DevComponents.DotNetBar.ButtonX btnChangeAdvancedSettings;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAdvanced;
    private Icon m_Icon;
    /// <summary>
    /// Connection settings from the advanced dialog, kept between calls; GetConnParams reuses them
    /// only while Advanced is checked and otherwise replaces them.
    /// </summary>
    private ConnectionParams m_ConnParams;
    private int m_SelectedCredId;
    /// <summary>
    /// Credential nodes as copied from the stored tree, before conversion into the AdvTree nodes
    /// shown in the dropdown.
    /// </summary>
    private TreeNodeCollection credTreeNodes;
    /// <summary>
    /// The converted credential nodes that are added to the dropdown and searched by id when a
    /// credential is selected.
    /// </summary>
    private NodeCollection credNodes;
    private NodeObjectTypeCollection m_NodeTypes;
    private IConnectionPanel m_ConnectionPanel;

    #endregion Fields Private

    #region Properties 

    public IConnectionPanel ConnectionPanel
    {
      // Only stores and returns the assigned panel; this class does not read it anywhere.
      get
      {
        return m_ConnectionPanel;
      }
      set
      {
        m_ConnectionPanel = value;
      }
    }
    #endregion Properties

    #region Methods
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
      this.panelAdvanced = new System.Windows.Forms.Panel();
      this.btnChangeAdvancedSettings = new DevComponents.DotNetBar.ButtonX();
      this.panel12 = new System.Windows.Forms.Panel();
      this.checkBoxAdvanced = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.panelDisplay = new System.Windows.Forms.Panel();
      this.comboBoxDisplay = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.panel10 = new System.Windows.Forms.Panel();
      this.labelDisplay = new System.Windows.Forms.Label();
      this.panelProtocol = new System.Windows.Forms.Panel();
      this.comboBoxProtocol = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.panel6 = new System.Windows.Forms.Panel();
      this.labelProtocol = new System.Windows.Forms.Label();
      this.panelCredentials = new System.Windows.Forms.Panel();
      this.comboBoxCredentials = new DevComponents.DotNetBar.Controls.ComboTree();
      this.panel5 = new System.Windows.Forms.Panel();
      this.labelCred = new System.Windows.Forms.Label();
      this.panelServerName = new System.Windows.Forms.Panel();
      this.comboBoxServerName = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.panel4 = new System.Windows.Forms.Panel();
      this.labelServerName = new System.Windows.Forms.Label();
      this.buttonXConnect = new DevComponents.DotNetBar.ButtonX();
      this.imageListCreds = new System.Windows.Forms.ImageList(this.components);
      this.checkBoxXCloseAfterConnect = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.panel7 = new System.Windows.Forms.Panel();
      this.panel8 = new System.Windows.Forms.Panel();
      this.panelEx1.SuspendLayout();
      this.panelAdvanced.SuspendLayout();
      this.panel12.SuspendLayout();
      this.panelDisplay.SuspendLayout();
      this.panel10.SuspendLayout();
      this.panelProtocol.SuspendLayout();
      this.panel6.SuspendLayout();
      this.panelCredentials.SuspendLayout();
      this.panel5.SuspendLayout();
      this.panelServerName.SuspendLayout();
      this.panel4.SuspendLayout();
      this.panel7.SuspendLayout();
      this.panel8.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelEx1
      // 
      this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
      this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx1.Controls.Add(this.panelAdvanced);
      this.panelEx1.Controls.Add(this.panelDisplay);
      this.panelEx1.Controls.Add(this.panelProtocol);
      this.panelEx1.Controls.Add(this.panelCredentials);
      this.panelEx1.Controls.Add(this.panelServerName);
      this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelEx1.Location = new System.Drawing.Point(0, 0);
      this.panelEx1.Name = "panelEx1";
      this.panelEx1.Size = new System.Drawing.Size(333, 152);
      // 
      // 
      // 
      this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx1.Style.GradientAngle = 90;
      this.panelEx1.TabIndex = 0;
      // 
      // panelAdvanced
      // 
      this.panelAdvanced.Controls.Add(this.btnChangeAdvancedSettings);
      this.panelAdvanced.Controls.Add(this.panel12);
      this.panelAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelAdvanced.Location = new System.Drawing.Point(0, 117);
      this.panelAdvanced.Name = "panelAdvanced";
      this.panelAdvanced.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
      this.panelAdvanced.Size = new System.Drawing.Size(333, 28);
      this.panelAdvanced.TabIndex = 4;
      // 
      // btnChangeAdvancedSettings
      // 
      this.btnChangeAdvancedSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnChangeAdvancedSettings.CallBasePaintBackground = true;
      this.btnChangeAdvancedSettings.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnChangeAdvancedSettings.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnChangeAdvancedSettings.Enabled = false;
      this.btnChangeAdvancedSettings.Location = new System.Drawing.Point(96, 3);
      this.btnChangeAdvancedSettings.Name = "btnChangeAdvancedSettings";
      this.btnChangeAdvancedSettings.Size = new System.Drawing.Size(231, 22);
      this.btnChangeAdvancedSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.btnChangeAdvancedSettings.TabIndex = 1;
      this.btnChangeAdvancedSettings.Text = "Change advanced settings";
      this.btnChangeAdvancedSettings.Click += new System.EventHandler(this.btnChangeAdvancedSettings_Click);
      // 
      // panel12
      // 
      this.panel12.Controls.Add(this.checkBoxAdvanced);
      this.panel12.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel12.Location = new System.Drawing.Point(6, 3);
      this.panel12.Name = "panel12";
      this.panel12.Padding = new System.Windows.Forms.Padding(0, 3, 6, 3);
      this.panel12.Size = new System.Drawing.Size(90, 22);
      this.panel12.TabIndex = 0;
      // 
      // checkBoxAdvanced
      // 
      // 
      // 
      // 
      this.checkBoxAdvanced.BackgroundStyle.Class = "";
      this.checkBoxAdvanced.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBoxAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxAdvanced.Location = new System.Drawing.Point(0, 3);
      this.checkBoxAdvanced.Name = "checkBoxAdvanced";
      this.checkBoxAdvanced.Size = new System.Drawing.Size(84, 16);
      this.checkBoxAdvanced.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.checkBoxAdvanced.TabIndex = 0;
      this.checkBoxAdvanced.Text = "Advanced";
      this.checkBoxAdvanced.CheckedChanged += new System.EventHandler(this.checkBoxAdvanced_CheckedChanged);
      // 
      // panelDisplay
      // 
      this.panelDisplay.Controls.Add(this.comboBoxDisplay);
      this.panelDisplay.Controls.Add(this.panel10);
      this.panelDisplay.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelDisplay.Location = new System.Drawing.Point(0, 89);
      this.panelDisplay.Name = "panelDisplay";
      this.panelDisplay.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
      this.panelDisplay.Size = new System.Drawing.Size(333, 28);
      this.panelDisplay.TabIndex = 3;
      // 
      // comboBoxDisplay
      // 
      this.comboBoxDisplay.DisplayMember = "Text";
      this.comboBoxDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxDisplay.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboBoxDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxDisplay.FormattingEnabled = true;
      this.comboBoxDisplay.ItemHeight = 14;
      this.comboBoxDisplay.Location = new System.Drawing.Point(96, 3);
      this.comboBoxDisplay.Name = "comboBoxDisplay";
      this.comboBoxDisplay.Size = new System.Drawing.Size(231, 20);
      this.comboBoxDisplay.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.comboBoxDisplay.TabIndex = 1;
      // 
      // panel10
      // 
      this.panel10.Controls.Add(this.labelDisplay);
      this.panel10.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel10.Location = new System.Drawing.Point(6, 3);
      this.panel10.Name = "panel10";
      this.panel10.Size = new System.Drawing.Size(90, 22);
      this.panel10.TabIndex = 0;
      // 
      // labelDisplay
      // 
      this.labelDisplay.AutoSize = true;
      this.labelDisplay.Location = new System.Drawing.Point(1, 4);
      this.labelDisplay.Name = "labelDisplay";
      this.labelDisplay.Size = new System.Drawing.Size(44, 13);
      this.labelDisplay.TabIndex = 0;
      this.labelDisplay.Text = "Display:";
      // 
      // panelProtocol
      // 
      this.panelProtocol.Controls.Add(this.comboBoxProtocol);
      this.panelProtocol.Controls.Add(this.panel6);
      this.panelProtocol.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelProtocol.Location = new System.Drawing.Point(0, 61);
      this.panelProtocol.Name = "panelProtocol";
      this.panelProtocol.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
      this.panelProtocol.Size = new System.Drawing.Size(333, 28);
      this.panelProtocol.TabIndex = 2;
      // 
      // comboBoxProtocol
      // 
      this.comboBoxProtocol.DisplayMember = "Text";
      this.comboBoxProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxProtocol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxProtocol.FormattingEnabled = true;
      this.comboBoxProtocol.ItemHeight = 14;
      this.comboBoxProtocol.Location = new System.Drawing.Point(96, 3);
      this.comboBoxProtocol.Name = "comboBoxProtocol";
      this.comboBoxProtocol.Size = new System.Drawing.Size(231, 20);
      this.comboBoxProtocol.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.comboBoxProtocol.TabIndex = 1;
      // 
      // panel6
      // 
      this.panel6.Controls.Add(this.labelProtocol);
      this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel6.Location = new System.Drawing.Point(6, 3);
      this.panel6.Name = "panel6";
      this.panel6.Size = new System.Drawing.Size(90, 22);
      this.panel6.TabIndex = 0;
      // 
      // labelProtocol
      // 
      this.labelProtocol.AutoSize = true;
      this.labelProtocol.Location = new System.Drawing.Point(1, 4);
      this.labelProtocol.Name = "labelProtocol";
      this.labelProtocol.Size = new System.Drawing.Size(49, 13);
      this.labelProtocol.TabIndex = 0;
      this.labelProtocol.Text = "Protocol:";
      // 
      // panelCredentials
      // 
      this.panelCredentials.Controls.Add(this.comboBoxCredentials);
      this.panelCredentials.Controls.Add(this.panel5);
      this.panelCredentials.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelCredentials.Location = new System.Drawing.Point(0, 34);
      this.panelCredentials.Name = "panelCredentials";
      this.panelCredentials.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
      this.panelCredentials.Size = new System.Drawing.Size(333, 27);
      this.panelCredentials.TabIndex = 1;
      // 
      // comboBoxCredentials
      // 
      this.comboBoxCredentials.BackColor = System.Drawing.SystemColors.Window;
      // 
      // 
      // 
      this.comboBoxCredentials.BackgroundStyle.Class = "TextBoxBorder";
      this.comboBoxCredentials.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.comboBoxCredentials.ButtonDropDown.Visible = true;
      this.comboBoxCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxCredentials.DropDownHeight = 100;
      this.comboBoxCredentials.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.comboBoxCredentials.Location = new System.Drawing.Point(96, 3);
      this.comboBoxCredentials.Name = "comboBoxCredentials";
      this.comboBoxCredentials.Size = new System.Drawing.Size(231, 21);
      this.comboBoxCredentials.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.comboBoxCredentials.TabIndex = 1;
      // 
      // panel5
      // 
      this.panel5.Controls.Add(this.labelCred);
      this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel5.Location = new System.Drawing.Point(6, 3);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(90, 21);
      this.panel5.TabIndex = 0;
      // 
      // labelCred
      // 
      this.labelCred.AutoSize = true;
      this.labelCred.Location = new System.Drawing.Point(1, 6);
      this.labelCred.Name = "labelCred";
      this.labelCred.Size = new System.Drawing.Size(62, 13);
      this.labelCred.TabIndex = 0;
      this.labelCred.Text = "Credentials:";
      // 
      // panelServerName
      // 
      this.panelServerName.Controls.Add(this.comboBoxServerName);
      this.panelServerName.Controls.Add(this.panel4);
      this.panelServerName.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelServerName.Location = new System.Drawing.Point(0, 0);
      this.panelServerName.Name = "panelServerName";
      this.panelServerName.Padding = new System.Windows.Forms.Padding(6, 10, 6, 2);
      this.panelServerName.Size = new System.Drawing.Size(333, 34);
      this.panelServerName.TabIndex = 0;
      // 
      // comboBoxServerName
      // 
      this.comboBoxServerName.DisplayMember = "DisplayText";
      this.comboBoxServerName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxServerName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboBoxServerName.FormattingEnabled = true;
      this.comboBoxServerName.ItemHeight = 14;
      this.comboBoxServerName.Location = new System.Drawing.Point(96, 10);
      this.comboBoxServerName.Name = "comboBoxServerName";
      this.comboBoxServerName.Size = new System.Drawing.Size(231, 20);
      this.comboBoxServerName.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.comboBoxServerName.TabIndex = 1;
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.labelServerName);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel4.Location = new System.Drawing.Point(6, 10);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(90, 22);
      this.panel4.TabIndex = 0;
      // 
      // labelServerName
      // 
      this.labelServerName.AutoSize = true;
      this.labelServerName.Location = new System.Drawing.Point(1, 6);
      this.labelServerName.Name = "labelServerName";
      this.labelServerName.Size = new System.Drawing.Size(72, 13);
      this.labelServerName.TabIndex = 0;
      this.labelServerName.Text = "Server Name:";
      // 
      // buttonXConnect
      // 
      this.buttonXConnect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonXConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonXConnect.CallBasePaintBackground = true;
      this.buttonXConnect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonXConnect.Location = new System.Drawing.Point(9, 5);
      this.buttonXConnect.Name = "buttonXConnect";
      this.buttonXConnect.Size = new System.Drawing.Size(85, 23);
      this.buttonXConnect.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.buttonXConnect.TabIndex = 0;
      this.buttonXConnect.Text = "Connect";
      this.buttonXConnect.Click += new System.EventHandler(this.buttonXConnect_Click);
      // 
      // imageListCreds
      // 
      this.imageListCreds.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imageListCreds.ImageSize = new System.Drawing.Size(16, 16);
      this.imageListCreds.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // checkBoxXCloseAfterConnect
      // 
      this.checkBoxXCloseAfterConnect.AutoSize = true;
      // 
      // 
      // 
      this.checkBoxXCloseAfterConnect.BackgroundStyle.Class = "";
      this.checkBoxXCloseAfterConnect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBoxXCloseAfterConnect.Location = new System.Drawing.Point(8, 8);
      this.checkBoxXCloseAfterConnect.Name = "checkBoxXCloseAfterConnect";
      this.checkBoxXCloseAfterConnect.Size = new System.Drawing.Size(117, 15);
      this.checkBoxXCloseAfterConnect.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.checkBoxXCloseAfterConnect.TabIndex = 0;
      this.checkBoxXCloseAfterConnect.Text = "Close after connect";
      // 
      // panel7
      // 
      this.panel7.Controls.Add(this.buttonXConnect);
      this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel7.Location = new System.Drawing.Point(231, 152);
      this.panel7.Name = "panel7";
      this.panel7.Size = new System.Drawing.Size(102, 34);
      this.panel7.TabIndex = 2;
      // 
      // panel8
      // 
      this.panel8.Controls.Add(this.checkBoxXCloseAfterConnect);
      this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel8.Location = new System.Drawing.Point(0, 152);
      this.panel8.Name = "panel8";
      this.panel8.Size = new System.Drawing.Size(231, 34);
      this.panel8.TabIndex = 1;
      // 
      // QuickConnectControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.panel8);
      this.Controls.Add(this.panel7);
      this.Controls.Add(this.panelEx1);
      this.Name = "QuickConnectControl";
      this.Size = new System.Drawing.Size(333, 186);
      this.panelEx1.ResumeLayout(false);
      this.panelAdvanced.ResumeLayout(false);
      this.panel12.ResumeLayout(false);
      this.panelDisplay.ResumeLayout(false);
      this.panel10.ResumeLayout(false);
      this.panel10.PerformLayout();
      this.panelProtocol.ResumeLayout(false);
      this.panel6.ResumeLayout(false);
      this.panel6.PerformLayout();
      this.panelCredentials.ResumeLayout(false);
      this.panel5.ResumeLayout(false);
      this.panel5.PerformLayout();
      this.panelServerName.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      this.panel7.ResumeLayout(false);
      this.panel8.ResumeLayout(false);
      this.panel8.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion Windows Form Designer generated code

    public Icon FloatWindowIcon
    {
      // Holds the icon given through IFloatExtension; this control stores it and does not use it
      // itself.
      get { return m_Icon; }
      set { m_Icon = value; }
    }

    private void LoadResources()
    {
      this.Text = Resources.QuickConnectDialog_Title_Text;
      labelServerName.Text = prileno.jalraLiaControls.Properties.Resources.QuickConnectDialog_LabelServerName_Text;
      labelProtocol.Text = prileno.jalraLiaControls.Properties.Resources.QuickConnectDialog_LabelProtocol_Text;
      labelCred.Text = prileno.jalraLiaControls.Properties.Resources.QuickConnectDialog_LabelCred_Text;
      labelDisplay.Text = prileno.jalraLiaControls.Properties.Resources.QuickConnectDialog_LabelDisplay_Text;
      checkBoxAdvanced.Text = prileno.jalraLiaControls.Properties.Resources.QuickConnectDialog_CheckBoxAdvancedSettings_Text;
      btnChangeAdvancedSettings.Text = Resources.QuickConnectDialog_ButtonAdvancedSettings_Text;
      buttonXConnect.Text = prileno.jalraLiaControls.Properties.Resources.QuickConnectDialog_ButtonConnect_Text;
      checkBoxXCloseAfterConnect.Text = Resources.QuickConnectDialog_CloseAfterConnect;
      
      // The code casts the protocol box's SelectedIndex to ConnectionProtocol and casts back the
      // other way, so the order of these items is what maps each entry to its enum value.
      comboBoxProtocol.Items.Add(new ComboItem(Resources.ConnectionProperties_ProtocolText_RDP, ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.rdp.ico")));
      comboBoxProtocol.Items.Add(new ComboItem(Resources.ConnectionProperties_ProtocolText_ICA, ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.ica.ico")));
      comboBoxProtocol.Items.Add(new ComboItem(Resources.ConnectionProperties_ProtocolText_VNC, ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.vnc.ico")));
      comboBoxProtocol.Items.Add(new ComboItem(Resources.ConnectionProperties_ProtocolText_SSH, ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.ssh.ico")));
      comboBoxProtocol.Items.Add(new ComboItem(Resources.ConnectionProperties_ProtocolText_Telnet, ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.telnet.ico")));
      comboBoxProtocol.Items.Add(new ComboItem(Resources.ConnectionProperties_ProtocolText_Http, ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.http.ico")));

      // The display index is cast to ConnectionPlace in the same way, so these three entries line
      // up with ConnectionPlace values 0, 1 and 2.
      comboBoxDisplay.Items.Add(new ComboItem(Resources.QuickConnect_Display_Fullscreen));
      comboBoxDisplay.Items.Add(new ComboItem(Resources.QuickConnect_Display_Window));
      comboBoxDisplay.Items.Add(new ComboItem(Resources.QuickConnect_Display_TabView));
      
      imageListCreds.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.id_card2.ico"));
      imageListCreds.Images.Add(ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.id_card.ico"));

    }

    private void m_cbServerName_TextChanged(object sender, EventArgs e)
    {
      // Runs on every text change, including changes made in code, so typed, pasted and
      // programmatically set text all pass the space check.
      EnableDisableConnectButton();
    }

    private void m_cbServerName_KeyDown(object sender, KeyEventArgs e)
    {
      // A plain Space keystroke is dropped because server names may not contain spaces; pasted
      // text with spaces is reverted in EnableDisableConnectButton instead.
      if (!e.Alt && !e.Control && e.KeyCode == Keys.Space)
      {
        e.SuppressKeyPress = true;
      }
      // Enter connects only when the button is enabled, so an empty server name does nothing; null
      // sender and args are passed because the click handler ignores them.
      if (e.KeyValue == (int)Keys.Enter && this.buttonXConnect.Enabled)
      {
        buttonXConnect_Click(null, null);
      }
    }

    private void comboTree1_KeyDown(object sender, KeyEventArgs e)
    {
      // Lets Enter in the credentials dropdown connect just as it does in the server box.
      if (e.KeyValue == (int)Keys.Enter && this.buttonXConnect.Enabled)
      {
        buttonXConnect_Click(null, null);
      }
    }

    private void m_cbProtocol_KeyDown(object sender, KeyEventArgs e)
    {
      // Lets Enter in the protocol box connect just as it does in the server box.
      if (e.KeyValue == (int)Keys.Enter && this.buttonXConnect.Enabled)
      {
        buttonXConnect_Click(null, null);
      }
    }

    private void buttonXConnect_Click(object sender, EventArgs e)
    {
      // Do CONNECT
      MenuHandler.ConnectionManager.Connect(GetConnParams());

      // cb selectedIndexChanged event is only raised if index was changed !!!
      this.FillServerList();

      // if checkBoxXCloseAfterConnect.Checked, close dialog window
      if (this.checkBoxXCloseAfterConnect.Checked)
      {
        ((DockableWindow)this.Parent).Close();
      }
    }

    /// <summary>
    /// Selects the credential node with the given id, or the None node when no match exists;
    /// m_SelectedCredId follows, with 0 for None. Example: id 7 found gives that node and 7; id 0
    /// or -1 skips the search and selects None with 0.
    /// </summary>
    private void SelectCredItemInTreeView(int credId)
    {
      DevComponents.AdvTree.Node selectedNode = null;

      // Ids of 0 or below are never searched, because 0 and negative values mean "no credentials".
      if (credId > 0)
      {
        selectedNode = DotNetBarTreeNodeHelper.FindTreeNodeItem(credNodes, credId);
      }

      if (selectedNode == null)
      {
        this.comboBoxCredentials.SelectedIndex = 0;
        m_SelectedCredId = 0;
        return;
      }

      this.comboBoxCredentials.SelectedNode = selectedNode;
      m_SelectedCredId = ((ITreeNodeItem)selectedNode.Tag).Id;
    }

    /// <summary>
    /// applies protocol, credentials and display of the selected history item
    /// </summary>        
    private void m_cbServerName_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The box is fed only QuickConnectItem objects by FillServerList, so this cast holds for any
      // selected entry.
      QuickConnectItem item = ((QuickConnectItem)this.comboBoxServerName.SelectedItem);

      // Ref #1006
      this.comboBoxProtocol.SelectedIndex = (int)item.Protocol;

      SelectCredItemInTreeView(item.CredId);

      // A negative stored display value is clamped to 0, the first display entry, so the list
      // always gets a valid index.
      int displayIdx = (int)item.ConnectionPlace;
      if (displayIdx < 0)
      {
        displayIdx = 0;
      }
      comboBoxDisplay.SelectedIndex = displayIdx;
    }

    private ConnectionParams GetConnParams()
    {
      // Without Advanced, each connect starts from a new default ConnectionParams, so settings
      // from an earlier advanced session are not carried over.
      if (m_ConnParams == null || checkBoxAdvanced.Checked == false)
      {
        m_ConnParams = new ConnectionParams();
      }

      // for a NEW connection the id must be < 0 
      m_ConnParams.Id = -5;

      string h;
      string port = string.Empty;
      string connectionName = this.comboBoxServerName.Text;
      if (connectionName != "")
      {
        // INFO: if ':' is in the connectionName, we have to split it into hostname and port
        // be careful: URLs with protocol prefix (http://) are also splitted, a simple 
        // LastIndexOf(':') won't do that ...
        int pos = connectionName.LastIndexOf(':');
        int p2 = connectionName.LastIndexOf("//");
        if (pos == (p2 - 1))
        {
          h = connectionName;
        }
        else if (pos < 0)
        {
          // For "host" there is no colon: pos is -1 and p2 is -1, so the first test (-1 == -2)
          // fails and this branch keeps the whole text.
          h = connectionName;
        }
        else
        {
          h = connectionName.Substring(0, pos);
          port = connectionName.Substring(pos + 1);
        }
      }
      else
      {
        h = connectionName;
      }

      // The protocol box's index is cast straight to the enum, relying on the item order set in
      // LoadResources.
      ConnectionProtocol protocolUsed = (ConnectionProtocol)this.comboBoxProtocol.SelectedIndex;

      // INFO: get cred id from selected node in tree
      int selectedCredId = 0;
      // Index 0 is the None node, which has no Tag, so the index test must come first; LIST_ITEM
      // nodes never yield an id.
      if (this.comboBoxCredentials.SelectedIndex > 0 && ((ITreeNodeItem)this.comboBoxCredentials.SelectedNode.Tag).ObjectType != ObjectTypes.LIST_ITEM)
      {
        selectedCredId = ((ITreeNodeItem)this.comboBoxCredentials.SelectedNode.Tag).Id;
      }

      m_ConnParams.GeneralParams.ConnectionName = h;
      m_ConnParams.GeneralParams.ServerName = h;
      // The single host string serves as connection name, server name and management URL alike.
      m_ConnParams.GeneralParams.MgmtBoardUrl = h;
      m_ConnParams.ConnProtocol = protocolUsed;
      m_ConnParams.GeneralParams.DefaultProtocol = protocolUsed;

      // With no display chosen, the connection opens as a tab page.
      if (this.comboBoxDisplay.SelectedIndex < 0)
      {
        m_ConnParams.ConnPlace = ConnectionPlace.TabPage;
        m_ConnParams.GeneralParams.ConnectionPlace = ConnectionPlace.TabPage;
      }
      else
      {
        m_ConnParams.ConnPlace = (ConnectionPlace)this.comboBoxDisplay.SelectedIndex;
        m_ConnParams.GeneralParams.ConnectionPlace = (ConnectionPlace)this.comboBoxDisplay.SelectedIndex;
      }
      int parsedPort;
      // A port that does not parse, such as "abc", leaves Port at its existing value; the raw text
      // is still passed on as QuickConnectPort below.
      if (port != string.Empty && int.TryParse(port, out parsedPort))
      {
        m_ConnParams.Port = parsedPort;
      }

      if (selectedCredId > 0)
      {
        // gets credentials from db
        StoreProvider.OpenConnection();
        m_ConnParams.Credentials = StoreProvider.GetCredentials(selectedCredId);
        StoreProvider.CloseConnection();
        m_ConnParams.SecurityParams.CredentialsId = selectedCredId;
        m_ConnParams.SecurityParams.CredentialsUsage = CredentialsUsage.UseConnectionCred;
      }

      m_ConnParams.QuickConnect = true;
      m_ConnParams.QuickConnectPort = port;

      return m_ConnParams;
    }

    /// <summary>
    /// Enables or disables the Connect button depending on the text
    /// in the ServerName combobox
    /// </summary>        
    private void EnableDisableConnectButton()
    {
      // INFO: space is not allowed in connection name !
      if (comboBoxServerName.Text != null)
      {
        // Text containing a space is replaced with the last space-free text. Setting Text fires
        // TextChanged again, which re-enters this method with that text and stores it, so the
        // revert stops after one step.
        if (comboBoxServerName.Text.IndexOfAny(new char[] { ' ' }) != -1)
        {
          comboBoxServerName.Text = m_previousServerName;
        }
        else
        {
          m_previousServerName = comboBoxServerName.Text;
        }
      }

      // Ref #519
      buttonXConnect.Enabled = ((comboBoxServerName.Text != "" || (!string.IsNullOrEmpty(comboBoxServerName.Text))));
    }

    private void checkBoxXCloseAfterConnect_CheckedChanged(object sender, EventArgs e)
    {
      // Saves the checkbox state to the profile at once, so the constructor restores it the next
      // time.
      ProfileData.SetValue(ProfileKeys.QuickConnectCloseAfterConnect, this.checkBoxXCloseAfterConnect.Checked);
    }

    #endregion Methods Private


    /// <summary>
    /// Last server text without spaces, used by EnableDisableConnectButton to undo text that
    /// contains a space.
    /// </summary>
    private string m_previousServerName = "";

    private void btnChangeAdvancedSettings_Click(object sender, EventArgs e)
    {
      ChangeAdvancedSettings();

    }

    private void checkBoxAdvanced_CheckedChanged(object sender, EventArgs e)
    {
      // The settings button is enabled only while Advanced is checked, and checking it opens the
      // dialog at once; unchecking keeps m_ConnParams, but GetConnParams ignores it from then on.
      this.btnChangeAdvancedSettings.Enabled = this.checkBoxAdvanced.Checked;
      if (this.checkBoxAdvanced.Checked)
      {
        ChangeAdvancedSettings();
      }
    }

    private void ChangeAdvancedSettings()
    {
      try
      {
        // The finally block resets the cursor on every path, including the early returns below.
        this.Cursor = Cursors.WaitCursor;

        if (this.checkBoxAdvanced.Checked)
        {
          // The dialog is given the current inputs built by GetConnParams, which includes earlier
          // advanced edits because Advanced is checked here.
          ConnectionDialog dialog = new ConnectionDialog(GetConnParams(), true);
          // The pre-validation callback always returns OK, so the dialog itself does not reject
          // the data at that step.
          dialog.ValidateNewData = new prileno.vCCAPI.NewDialog.ValidateNewData(ShowProperties_PreValidateNewData);

          if (dialog.StartDialog() == DialogResult.OK)
          {
            m_ConnParams = (ConnectionParams)dialog.NewData.NewExtensionObject;
            if (m_ConnParams != null)
            {
              if (m_ConnParams.GeneralParams.DefaultProtocol == ConnectionProtocol.ExtApp)
              {
                // External-application connections cannot be quick-connected: the result is
                // dropped and Advanced is unchecked, which also disables the settings button
                // through CheckedChanged.
                MessageBox.Show(Resources.MessageBox_Warning_QuickConnect_ExtApps, Resources.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                m_ConnParams = null;
                this.checkBoxAdvanced.Checked = false;
                return;
              }
              else
              {
                m_ConnParams.ConnProtocol = m_ConnParams.GeneralParams.DefaultProtocol;
              }

              // default params to compare the port against
              ConnectionParams originalParams = new ConnectionParams();
              originalParams.ConnProtocol = m_ConnParams.ConnProtocol;
              // Ref #1006
              originalParams.GeneralParams.DefaultProtocol = m_ConnParams.GeneralParams.DefaultProtocol;

              // Setting Text fires TextChanged, so a server name containing a space is reverted at
              // once.
              this.comboBoxServerName.Text = m_ConnParams.GeneralParams.ServerName;
              if (originalParams.Port != m_ConnParams.Port)
              {
                this.comboBoxServerName.Text += m_ConnParams.Port != 0 ? ":" + m_ConnParams.Port : string.Empty;
              }

              // select cred from connection
              int selectedCredId = m_ConnParams.SecurityParams.CredentialsId;
              // The connection's own credentials come first; the default credentials are used only
              // when it has none, and 0 or below selects None.
              if (selectedCredId <= 0)
              {
                if (m_ConnParams.SecurityParams.DefaultCredId > 0)
                {
                  selectedCredId = m_ConnParams.SecurityParams.DefaultCredId;
                }
              }
              this.SelectCredItemInTreeView(selectedCredId);

              // Ref #1006
              this.comboBoxProtocol.SelectedIndex = (int)m_ConnParams.GeneralParams.DefaultProtocol;
              // A protocol value with no matching list entry leaves the index at -1, so it falls
              // back to the first protocol.
              if (this.comboBoxProtocol.SelectedIndex < 0)
              {
                this.comboBoxProtocol.SelectedIndex = 0;
              }
              this.comboBoxDisplay.SelectedIndex = (int)m_ConnParams.GeneralParams.ConnectionPlace;
            }
          }
          else
          {
            // A cancelled dialog drops the advanced settings and unchecks Advanced, so the next
            // connect uses only the visible inputs.
            m_ConnParams = null;
            this.checkBoxAdvanced.Checked = false;
            return;
          }
        }
        // Refreshes the Connect button after the server text may have changed; the early returns
        // above skip this step.
        EnableDisableConnectButton();
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    private static ValidateResults ShowProperties_PreValidateNewData(NewDialogData data,
      bool showWarningMessage, bool showCancelButton)
    {
      // Accepts every result of the advanced dialog; only the external-application check above
      // rejects any.
      return ValidateResults.OK;
    }
  }
}

/*
 * Hosts a tree of connection-settings pages: General, Credentials and one group each for RDP, ICA,
 * VNC, SSH, Telnet and external application. The constructor builds every page once. Assigning
 * ConnectionParams clones the input and binds each page to the matching part of that clone, and
 * the getter returns the clone rather than the caller's object. Selecting a tree node detaches the
 * current page from the content panel and attaches the matching one, with a title and icon taken
 * from the node. The General connection page reports back: a default-protocol change reshapes
 * which protocol group is expanded, a jump request selects a protocol node, and a display-name
 * change is re-raised to the host. The write-only flags (ReadOnly, CsvMode and others) push their
 * value straight into the pages, which works because the constructor has already created them.
 */
#region NameSpaces

using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.jalraLiaCommonLib.Controls.ConnectionProperties.General;
using prileno.jalraLiaCommonLib.Params;

#endregion

namespace prileno.jalraLiaCommonLib.Controls
{
    public partial class ConnectionPropertiesControl : UserControl
    {
        #region Declarations

        /// <summary>
        /// Holds the clone made by the ConnectionParams setter; until the first assignment it is
        /// the empty instance created in the constructor, and no page is bound to it yet.
        /// </summary>
        private ConnectionParams m_ConnectionParams;
        /// <summary>
        /// Built before the pages so that CreateConfigPages can hand this same instance to every
        /// page constructor that takes one.
        /// </summary>
        private TreeNodeHelper m_TreeNodeHelper;
        private ConnectionProperties.General.Connection m_pageGeneralConnection;
        private Display m_pageGeneralDisplay;
        private Organization m_pageGeneralOrganization;
        private ConnectionProperties.Credentials.General m_pageCredentialsGeneral;
        private ConnectionProperties.RDP.Connection m_pageRdpConnection;
        private ConnectionProperties.RDP.Experience m_pageRdpExperience;
        private ConnectionProperties.RDP.LocalResources m_pageRdpResources;
        private ConnectionProperties.RDP.Programs m_pageRdpPrograms;
        private ConnectionProperties.RDP.TsGateway m_pageRdpGateway;
        private ConnectionProperties.ICA.Connection m_pageIcaConnection;
        private ConnectionProperties.ICA.Experience m_pageIcaExperience;
        private ConnectionProperties.ICA.LocalResources m_pageIcaResources;
        private ConnectionProperties.VNC.Connection m_pageVncConnection;
        private ConnectionProperties.VNC.Experience m_pageVncExperience;
        private ConnectionProperties.VNC.LocalResources m_pageVncResources;
        private ConnectionProperties.SSH.Connection m_pageSshConnection;
        private ConnectionProperties.Telnet.Connection m_pageTelnetConnection;
        private ConnectionProperties.ExtApp.Connection m_pageExtAppConnection;

        /// <summary>
        /// Raised from GeneralPage_DisplayNameChanged whenever the General connection page reports
        /// a new display name.
        /// </summary>
        public event Controls.ConnectionProperties.General.Connection.DisplayNameEventHandler DisplayNameChanged;

        /// <summary>
        /// When set, the older SSH and Telnet panels refresh each other's PuTTY session list
        /// through these.
        /// </summary>
        public ConnectionSSHPropertiesControl connectionSSHPropertiesControl;
        public ConnectionTelnetPropertiesControl connectionTelnetPropertiesControl;

        /// <summary>
        /// When true, DefaultProtocolChanged returns at once, so protocol changes, including the
        /// one made at the end of the ConnectionParams setter, leave the expansion of the protocol
        /// groups as it is.
        /// </summary>
        public bool DontChangeProtocolSelection { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Create the control.
        /// </summary>
        public ConnectionPropertiesControl()
        {
            // Initialized for the two listed object types before any page exists, since
            // CreateConfigPages passes it to the page constructors.
            m_TreeNodeHelper = new TreeNodeHelper(TopicTypes.RemoteDesktop);
            m_TreeNodeHelper.InitializeTreeForCopy(
                new System.Collections.Generic.List<ObjectTypes>() { ObjectTypes.jalraLia_Connections_Root, ObjectTypes.jalraLiaConnectionStatic }
            );

            // Must run before LoadResources, which writes text and images onto the tree nodes
            // created here.
            InitializeComponent();
            LoadResources();

            // Gives the getter a non-null value before the first assignment; the pages only
            // receive sub-objects once the setter runs.
            m_ConnectionParams = new ConnectionParams();

            // Every setter below dereferences the page fields, so the pages have to exist before a
            // caller can touch any property.
            CreateConfigPages();

            // Collapses the groups the designer marked as expanded; afterwards only Credentials is
            // open until a protocol change expands one protocol group.
            treeNav.CollapseAll();

            nodeRootCreds.Expand();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the designer captions with localized resource strings, so several child nodes
        /// share one resource, such as the Connection caption. Icons go onto root nodes only, and
        /// SetActiveContent takes the title icon from the root, so each child page shows its
        /// group's icon.
        /// </summary>
        private void LoadResources()
        {
            nodeRootGeneral.Text = Properties.Resources.ConnectionProperties_LabelGeneral_Text;
            nodeGeneralConnection.Text = Properties.Resources.ConnectionProperties_TabPageConnection_Text;
            nodeGeneralDisplay.Text = Properties.Resources.ConnectionProperties_TabPageDisplay_Text;
            nodeGeneralOrganization.Text = Properties.Resources.ConnectionProperties_TabPageMiscellaneous_Text;

            nodeRootCreds.Text = Properties.Resources.ConnectionProperties_TabPageSecurity_Text;
            nodeCredsGeneral.Text = Properties.Resources.ConnectionProperties_TabPageGeneral_Text;

            nodeRootRdp.Text = Properties.Resources.ConnectionProperties_TabPageRDP_Text;
            nodeRdpConnection.Text = Properties.Resources.ConnectionProperties_TabPageConnection_Text;
            nodeRdpExperience.Text = Properties.Resources.ConnectionProperties_TabPageExperience_Text;
            nodeRdpResources.Text = Properties.Resources.ConnectionProperties_TabPageResources_Text;
            nodeRdpStartProgram.Text = Properties.Resources.ConnectionProperties_TabPagePrograms_Text;
            nodeRdpGateway.Text = Properties.Resources.ConnectionRDPAdvancedProperties_GroupBoxTSGateway_Text;

            nodeRootIca.Text = Properties.Resources.ConnectionProperties_TabPageICA_Text;
            nodeIcaConnection.Text = Properties.Resources.ConnectionProperties_TabPageConnection_Text;
            nodeIcaExperience.Text = Properties.Resources.ConnectionProperties_TabPageExperience_Text;
            nodeIcaResources.Text = Properties.Resources.ConnectionProperties_TabPageResources_Text;

            nodeRootVnc.Text = Properties.Resources.ConnectionProperties_TabPageVNC_Text;
            nodeVncConnection.Text = Properties.Resources.ConnectionProperties_TabPageConnection_Text;
            nodeVncExperience.Text = Properties.Resources.ConnectionProperties_TabPageExperience_Text;
            nodeVncResources.Text = Properties.Resources.ConnectionProperties_TabPageResources_Text;

            nodeRootSsh.Text = Properties.Resources.ConnectionProperties_TabPageSSH_Text;
            nodeSshConnection.Text = Properties.Resources.ConnectionProperties_TabPageConnection_Text;

            nodeRootTelnet.Text = Properties.Resources.ConnectionProperties_TabPageTelnet_Text;
            nodeTelnetConnection.Text = Properties.Resources.ConnectionProperties_TabPageConnection_Text;

            nodeRootExtApp.Text = Properties.Resources.ConnectionProperties_TabPageExtApp_Text;
            nodeExtAppConnection.Text = Properties.Resources.ConnectionProperties_TabPageConnection_Text;

            nodeRootGeneral.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.server.ico");
            nodeRootCreds.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.id_card2.ico");
            nodeRootRdp.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.rdp.ico");
            nodeRootIca.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.ica.ico");
            nodeRootVnc.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.vnc.ico");
            nodeRootSsh.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.ssh.ico");
            nodeRootTelnet.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.telnet.ico");
            nodeRootExtApp.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.application.ico");
        }

        /// <summary>
        /// Gets or sets the connection parameters.
        /// </summary>
        public ConnectionParams ConnectionParams
        {
            get { return m_ConnectionParams; }
            set
            {
                // Cloning keeps edits made in the pages away from the caller's object until the
                // caller reads the property back; a null value throws here, before any page is
                // touched.
                m_ConnectionParams = (ConnectionParams)value.Clone();

                // The three General pages are bound to the same GeneralParams object, and the RDP
                // connection page is the only page that receives two sub-objects.
                m_pageGeneralConnection.Params = m_ConnectionParams.GeneralParams;
                m_pageGeneralDisplay.Params = m_ConnectionParams.GeneralParams;
                m_pageGeneralOrganization.Params = m_ConnectionParams.GeneralParams;

                m_pageCredentialsGeneral.Params = m_ConnectionParams.SecurityParams;

                m_pageRdpConnection.RdpParams = m_ConnectionParams.RDPParams;
                m_pageRdpConnection.RdpAdvancedParams = m_ConnectionParams.RDPAdvancedParams;

                m_pageRdpExperience.Params = m_ConnectionParams.RDPParams;
                m_pageRdpPrograms.Params = m_ConnectionParams.RDPAdvancedParams;
                m_pageRdpResources.Params = m_ConnectionParams.RDPParams;
                m_pageRdpGateway.Params = m_ConnectionParams.RDPAdvancedParams;

                m_pageIcaConnection.Params = m_ConnectionParams.ICAParams;
                m_pageIcaExperience.Params = m_ConnectionParams.ICAParams;
                m_pageIcaResources.Params = m_ConnectionParams.ICAParams;

                m_pageVncConnection.Params = m_ConnectionParams.VNCParams;
                m_pageVncExperience.Params = m_ConnectionParams.VNCParams;
                m_pageVncResources.Params = m_ConnectionParams.VNCParams;

                m_pageSshConnection.Params = m_ConnectionParams.SSHParams;

                m_pageTelnetConnection.Params = m_ConnectionParams.TelnetParams;

                m_pageExtAppConnection.Params = m_ConnectionParams.ExtAppParams;

                // Only the first assignment selects a node, which through treeNav_SelectionChanged
                // shows the General connection page; later assignments keep the current selection
                // and the page already shown now works on the new sub-object.
                if (treeNav.SelectedNode == null)
                {
                    treeNav.SelectedNode = nodeGeneralConnection;
                }

                // Expands the group of the stored default protocol, unless
                // DontChangeProtocolSelection is set.
                DefaultProtocolChanged(m_ConnectionParams.GeneralParams.DefaultProtocol);
            }
        }
        
        private void treeNav_SelectionChanged(object sender, EventArgs e)
        {
            // Every selection change, whether made by the user, by the ConnectionParams setter or
            // by JumpToProtocol, goes through SwitchContent.
            SwitchContent();
        }

        private void CreateConfigPages()
        {
            // Only this page has its events subscribed; it drives group expansion, protocol jumps
            // and display-name changes for the whole control.
            m_pageGeneralConnection = new ConnectionProperties.General.Connection(m_TreeNodeHelper);
            m_pageGeneralConnection.DefaultProtocolChanged += DefaultProtocolChanged;
            m_pageGeneralConnection.JumpToProtocol += JumpToProtocol;
            m_pageGeneralConnection.DisplayNameChanged += GeneralPage_DisplayNameChanged;

            m_pageGeneralDisplay = new Display(m_TreeNodeHelper);

            m_pageGeneralOrganization = new Organization(m_TreeNodeHelper);

            m_pageCredentialsGeneral = new ConnectionProperties.Credentials.General(m_TreeNodeHelper);

            m_pageRdpConnection = new ConnectionProperties.RDP.Connection(m_TreeNodeHelper);
            // These pages are created without the shared helper; the others receive
            // m_TreeNodeHelper.
            m_pageRdpExperience = new ConnectionProperties.RDP.Experience();
            m_pageRdpResources = new ConnectionProperties.RDP.LocalResources();
            m_pageRdpPrograms = new ConnectionProperties.RDP.Programs();
            m_pageRdpGateway = new ConnectionProperties.RDP.TsGateway(m_TreeNodeHelper);

            m_pageIcaConnection = new ConnectionProperties.ICA.Connection();
            m_pageIcaExperience = new ConnectionProperties.ICA.Experience();
            m_pageIcaResources = new ConnectionProperties.ICA.LocalResources();

            m_pageVncConnection = new ConnectionProperties.VNC.Connection(m_TreeNodeHelper);
            m_pageVncExperience = new ConnectionProperties.VNC.Experience();
            m_pageVncResources = new ConnectionProperties.VNC.LocalResources();

            m_pageSshConnection = new ConnectionProperties.SSH.Connection();

            m_pageTelnetConnection = new ConnectionProperties.Telnet.Connection();

            m_pageExtAppConnection = new ConnectionProperties.ExtApp.Connection(m_TreeNodeHelper);
        }

        /// <summary>
        /// Switch the active page according to the selected node.
        /// </summary>
        private void SwitchContent()
        {
            // The checks are separate ifs, but each compares the selection against a distinct
            // node, so at most one branch matches. A root node shows the page of its first child,
            // and with no selection nothing matches and the panel keeps its page.
            if (treeNav.SelectedNode == nodeRootGeneral || treeNav.SelectedNode == nodeGeneralConnection)
            {
                SetActiveContent(m_pageGeneralConnection);
            }
            if (treeNav.SelectedNode == nodeGeneralDisplay)
            {
                SetActiveContent(m_pageGeneralDisplay);
            }
            if (treeNav.SelectedNode == nodeGeneralOrganization)
            {
                SetActiveContent(m_pageGeneralOrganization);
            }

            if (treeNav.SelectedNode == nodeRootCreds || treeNav.SelectedNode == nodeCredsGeneral)
            {
                SetActiveContent(m_pageCredentialsGeneral);
            }

            if (treeNav.SelectedNode == nodeRootRdp || treeNav.SelectedNode == nodeRdpConnection)
            {
                SetActiveContent(m_pageRdpConnection);
            }
            if (treeNav.SelectedNode == nodeRdpExperience)
            {
                SetActiveContent(m_pageRdpExperience);
            }
            if (treeNav.SelectedNode == nodeRdpResources)
            {
                SetActiveContent(m_pageRdpResources);
            }
            if (treeNav.SelectedNode == nodeRdpStartProgram)
            {
                SetActiveContent(m_pageRdpPrograms);
            }
            if (treeNav.SelectedNode == nodeRdpGateway)
            {
                SetActiveContent(m_pageRdpGateway);
            }

            if (treeNav.SelectedNode == nodeRootIca || treeNav.SelectedNode == nodeIcaConnection)
            {
                SetActiveContent(m_pageIcaConnection);
            }
            if (treeNav.SelectedNode == nodeIcaExperience)
            {
                SetActiveContent(m_pageIcaExperience);
            }
            if (treeNav.SelectedNode == nodeIcaResources)
            {
                SetActiveContent(m_pageIcaResources);
            }

            if (treeNav.SelectedNode == nodeRootVnc || treeNav.SelectedNode == nodeVncConnection)
            {
                SetActiveContent(m_pageVncConnection);
            }
            if (treeNav.SelectedNode == nodeVncExperience)
            {
                SetActiveContent(m_pageVncExperience);
            }
            if (treeNav.SelectedNode == nodeVncResources)
            {
                SetActiveContent(m_pageVncResources);
            }

            if (treeNav.SelectedNode == nodeRootSsh || treeNav.SelectedNode == nodeSshConnection)
            {
                SetActiveContent(m_pageSshConnection);
            }

            if (treeNav.SelectedNode == nodeRootTelnet || treeNav.SelectedNode == nodeTelnetConnection)
            {
                SetActiveContent(m_pageTelnetConnection);
            }

            if (treeNav.SelectedNode == nodeRootExtApp || treeNav.SelectedNode == nodeExtAppConnection)
            {
                SetActiveContent(m_pageExtAppConnection);
            }
        }

        private void GeneralPage_DisplayNameChanged(String newName)
        {
            // The check is needed because the event is null while no handler is attached.
            if (DisplayNameChanged != null)
            {
                DisplayNameChanged(newName);
            }
        }

        /// <summary>
        /// Default protocol changed.
        /// </summary>
        private void DefaultProtocolChanged(ConnectionProtocol protocol)
        {
            if (DontChangeProtocolSelection)
            {
                return;
            }

            // Collapses every protocol group first, so at most one stays open afterwards; General
            // and Credentials are not touched.
            nodeRootRdp.Collapse();
            nodeRootIca.Collapse();
            nodeRootVnc.Collapse();
            nodeRootSsh.Collapse();
            nodeRootTelnet.Collapse();
            nodeRootExtApp.Collapse();

            // A protocol value without a case leaves all six protocol groups collapsed.
            switch (protocol)
            {
                case ConnectionProtocol.RDP:
                    nodeRootRdp.Expand();
                    break;

                case ConnectionProtocol.ICA:
                    nodeRootIca.Expand();
                    break;

                case ConnectionProtocol.VNC:
                    nodeRootVnc.Expand();
                    break;

                case ConnectionProtocol.SSH:
                    nodeRootSsh.Expand();
                    break;

                case ConnectionProtocol.Telnet:
                    nodeRootTelnet.Expand();
                    break;

                case ConnectionProtocol.ExtApp:
                    nodeRootExtApp.Expand();
                    break;
            }
        }

        /// <summary>
        /// Jump to protocol config page.
        /// </summary>
        private void JumpToProtocol(ConnectionProtocol protocol)
        {
            // Assigning SelectedNode routes through treeNav_SelectionChanged and SwitchContent,
            // which shows that protocol's connection page; a protocol value without a case changes
            // nothing.
            switch (protocol)
            {
                case ConnectionProtocol.RDP:
                    treeNav.SelectedNode = nodeRdpConnection;
                    break;

                case ConnectionProtocol.ICA:
                    treeNav.SelectedNode = nodeIcaConnection;
                    break;

                case ConnectionProtocol.VNC:
                    treeNav.SelectedNode = nodeVncConnection;
                    break;

                case ConnectionProtocol.SSH:
                    treeNav.SelectedNode = nodeSshConnection;
                    break;

                case ConnectionProtocol.Telnet:
                    treeNav.SelectedNode = nodeTelnetConnection;
                    break;

                case ConnectionProtocol.ExtApp:
                    treeNav.SelectedNode = nodeExtAppConnection;
                    break;
            }
        }

        /// <summary>
        /// Gets the active content page.
        /// </summary>
        public Control ActiveContent
        {
            get 
            {
                // SetActiveContent leaves at most one control in the panel, so the first child is
                // the page on show; before the first selection the panel is empty and this returns
                // null.
                if (panelContent.Controls.Count > 0)
                {
                    return panelContent.Controls[0];
                }

                return null;
            }
        }

        /// <summary>
        /// Set the active content page.
        /// </summary>
        private void SetActiveContent(Control ctrl)
        {
            // A root node takes its first child's caption so that the title matches the page
            // SwitchContent picked for it, for example "RDP - Connection"; every root built by the
            // designer has at least one child, so Nodes[0] exists.
            if (treeNav.SelectedNode.Parent == null)
            {
                lblTitle.Text = treeNav.SelectedNode.Text + " - " + treeNav.SelectedNode.Nodes[0].Text;
                pbTitleIcon.Image = treeNav.SelectedNode.Image;
            }
            else
            {
                lblTitle.Text = treeNav.SelectedNode.Parent.Text + " - " + treeNav.SelectedNode.Text;
                pbTitleIcon.Image = treeNav.SelectedNode.Parent.Image;
            }

            // Removing from the end keeps the remaining indexes valid; the pages are only
            // detached, not disposed, so each one is reused with its state on its next selection.
            for (int i = panelContent.Controls.Count - 1; i >= 0; i--)
            {
                panelContent.Controls.RemoveAt(i);
            }

            // Processes pending window messages, such as repainting the emptied panel, before the
            // new page is attached; other event handlers can run during this call.
            Application.DoEvents();

            // Places the page 10 px from the left and 30 px narrower than the panel, for example
            // 498 px for the designer width of 528, keeps the page's own height and anchors it to
            // stretch sideways with the panel.
            ctrl.Location = new System.Drawing.Point(10, 0);
            ctrl.Size = new System.Drawing.Size(panelContent.Width - 30, ctrl.Height);
            ctrl.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;

            panelContent.Controls.Add(ctrl);
        }

        private Controls.ConnectionProperties.Credentials.ConnectionControlNew_CredentialDelegate m_New_Credential;
        /// <summary>
        /// The setter keeps the delegate for the getter and passes it on to the Credentials page.
        /// </summary>
        public Controls.ConnectionProperties.Credentials.ConnectionControlNew_CredentialDelegate New_Credential
        {
            get { return m_New_Credential; }
            set
            {
                m_New_Credential = value;
                m_pageCredentialsGeneral.New_Credential = m_New_Credential;
            }
        }

        private Controls.ConnectionProperties.Credentials.ConnectionControlEdit_CredentialDelegate m_Edit_Credential;
        /// <summary>
        /// The setter keeps the delegate for the getter and passes it on to the Credentials page.
        /// </summary>
        public Controls.ConnectionProperties.Credentials.ConnectionControlEdit_CredentialDelegate Edit_Credential
        {
            get { return m_Edit_Credential; }
            set
            {
                m_Edit_Credential = value;
                m_pageCredentialsGeneral.Edit_Credential = m_Edit_Credential;
            }
        }

        private bool m_AutoFillServerName;
        /// <summary>
        /// Passed on only to the General connection page.
        /// </summary>
        public bool AutoFillServerName
        {
            get { return m_AutoFillServerName; }
            set
            {
                m_AutoFillServerName = value;
                m_pageGeneralConnection.AutoFillServerName = m_AutoFillServerName;
            }
        }

        private bool m_Modify;
        /// <summary>
        /// Write-only; the value is stored and passed on to the General connection page.
        /// </summary>
        public bool Modify
        {
            set
            {
                m_Modify = value;
                m_pageGeneralConnection.Modify = m_Modify;
            }
        }

        /// <summary>
        /// Disables (or enables) all of the controls on the specified page.
        /// </summary>
        private void SetControlsOfPageReadOnly(Control page, bool readOnly)
        {
            // Sets Enabled on the page and its direct children only; deeper controls keep their
            // own Enabled value. While the page itself is disabled they cannot be used either,
            // because WinForms controls inside a disabled parent are disabled too.
            page.Enabled = !readOnly;

            foreach (Control ctrl in page.Controls)
            {
                ctrl.Enabled = !readOnly;
            }
        }

        private bool m_ReadOnly;
        /// <summary>
        /// Sets whether the pages are read-only.
        /// </summary>
        public bool ReadOnly
        {
            set 
            { 
                // Stored but never read here, since the property has only a setter.
                m_ReadOnly = value;

                SetControlsOfPageReadOnly(m_pageGeneralConnection, value);
                SetControlsOfPageReadOnly(m_pageGeneralDisplay, value);
                SetControlsOfPageReadOnly(m_pageGeneralOrganization, value);

                // The principal is cast and queried only when value is true, because &&
                // short-circuits. Then a role with the monitoring default-credential function
                // keeps the Credentials page enabled, and a role lacking the admin function also
                // gets the page's own default-connection restriction applied.
                if(value && ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.RemoteDesktopCredentialsMayUseDefaultCredentialInMonitoring.ToString()))
                {
                    SetControlsOfPageReadOnly(m_pageCredentialsGeneral, false);
                    if(!((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.jalraLiaConnectionDefaultCredAdmin.ToString()))
                    {
                        m_pageCredentialsGeneral.SetReadOnlyForDefaultConnection();
                    }
                }
                else
                    SetControlsOfPageReadOnly(m_pageCredentialsGeneral, value);

                // All protocol pages follow the value directly, with no role check.
                SetControlsOfPageReadOnly(m_pageRdpConnection, value);
                SetControlsOfPageReadOnly(m_pageRdpExperience, value);
                SetControlsOfPageReadOnly(m_pageRdpResources, value);
                SetControlsOfPageReadOnly(m_pageRdpPrograms, value);
                SetControlsOfPageReadOnly(m_pageRdpGateway, value);

                SetControlsOfPageReadOnly(m_pageIcaConnection, value);
                SetControlsOfPageReadOnly(m_pageIcaExperience, value);
                SetControlsOfPageReadOnly(m_pageIcaResources, value);

                SetControlsOfPageReadOnly(m_pageVncConnection, value);
                SetControlsOfPageReadOnly(m_pageVncExperience, value);
                SetControlsOfPageReadOnly(m_pageVncResources, value);

                SetControlsOfPageReadOnly(m_pageSshConnection, value);

                SetControlsOfPageReadOnly(m_pageTelnetConnection, value);

                SetControlsOfPageReadOnly(m_pageExtAppConnection, value);
            }
        }

        private int m_ParentFolderId;
        /// <summary>
        /// Sets the parent folder id.
        /// </summary>
        public int ParentFolderId
        {
            // Write-only and passed on only to the Credentials page.
            set
            {
                m_ParentFolderId = value;
                m_pageCredentialsGeneral.ParentFolderId = m_ParentFolderId;
            }
        }

        private bool m_CsvMode;
        /// <summary>
        /// csv-mode (import / export)
        /// </summary>
        public bool CsvMode
        {
            set
            {
                // Passed on to the General connection page and to the connection pages of RDP,
                // ICA, VNC, SSH and Telnet; the external-application page does not receive it.
                m_CsvMode = value;
                m_pageGeneralConnection.CsvMode = m_CsvMode;
                m_pageRdpConnection.CsvMode = m_CsvMode;
                m_pageIcaConnection.CsvMode = m_CsvMode;
                m_pageVncConnection.CsvMode = m_CsvMode;
                m_pageSshConnection.CsvMode = m_CsvMode;
                m_pageTelnetConnection.CsvMode = m_CsvMode;
            }
        }

        private bool m_AdMode;
        public bool AdMode
        {
            set
            {
                // Write-only and passed on only to the General connection page.
                m_AdMode = value;
                m_pageGeneralConnection.AdMode = m_AdMode;
            }
        }
        #endregion
    }
}

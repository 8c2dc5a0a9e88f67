namespace prileno.jalraLiaCommonLib.Controls
{
    partial class ConnectionPropertiesControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeNav = new DevComponents.AdvTree.AdvTree();
            this.nodeRootGeneral = new DevComponents.AdvTree.Node();
            this.nodeGeneralConnection = new DevComponents.AdvTree.Node();
            this.nodeGeneralDisplay = new DevComponents.AdvTree.Node();
            this.nodeGeneralOrganization = new DevComponents.AdvTree.Node();
            this.nodeRootCreds = new DevComponents.AdvTree.Node();
            this.nodeCredsGeneral = new DevComponents.AdvTree.Node();
            this.nodeRootRdp = new DevComponents.AdvTree.Node();
            this.nodeRdpConnection = new DevComponents.AdvTree.Node();
            this.nodeRdpExperience = new DevComponents.AdvTree.Node();
            this.nodeRdpResources = new DevComponents.AdvTree.Node();
            this.nodeRdpStartProgram = new DevComponents.AdvTree.Node();
            this.nodeRdpGateway = new DevComponents.AdvTree.Node();
            this.nodeRootIca = new DevComponents.AdvTree.Node();
            this.nodeIcaConnection = new DevComponents.AdvTree.Node();
            this.nodeIcaExperience = new DevComponents.AdvTree.Node();
            this.nodeIcaResources = new DevComponents.AdvTree.Node();
            this.nodeRootVnc = new DevComponents.AdvTree.Node();
            this.nodeVncConnection = new DevComponents.AdvTree.Node();
            this.nodeVncExperience = new DevComponents.AdvTree.Node();
            this.nodeVncResources = new DevComponents.AdvTree.Node();
            this.nodeRootSsh = new DevComponents.AdvTree.Node();
            this.nodeSshConnection = new DevComponents.AdvTree.Node();
            this.nodeRootTelnet = new DevComponents.AdvTree.Node();
            this.nodeTelnetConnection = new DevComponents.AdvTree.Node();
            this.nodeRootExtApp = new DevComponents.AdvTree.Node();
            this.nodeExtAppConnection = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.panelContent = new System.Windows.Forms.Panel();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.pbTitleIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.treeNav)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTitleIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // treeNav
            // 
            this.treeNav.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeNav.AllowDrop = true;
            this.treeNav.AllowUserToResizeColumns = false;
            this.treeNav.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeNav.BackColor = System.Drawing.SystemColors.Window;
            this.treeNav.BackgroundStyle.Class = "TreeBorderKey";
            this.treeNav.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeNav.DragDropEnabled = false;
            this.treeNav.DragDropNodeCopyEnabled = false;
            this.treeNav.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.treeNav.Location = new System.Drawing.Point(0, 0);
            this.treeNav.Name = "treeNav";
            this.treeNav.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeRootGeneral,
            this.nodeRootCreds,
            this.nodeRootRdp,
            this.nodeRootIca,
            this.nodeRootVnc,
            this.nodeRootSsh,
            this.nodeRootTelnet,
            this.nodeRootExtApp});
            this.treeNav.NodesConnector = this.nodeConnector1;
            this.treeNav.NodeSpacing = 4;
            this.treeNav.NodeStyle = this.elementStyle1;
            this.treeNav.PathSeparator = ";";
            this.treeNav.Size = new System.Drawing.Size(184, 389);
            this.treeNav.Styles.Add(this.elementStyle1);
            this.treeNav.TabIndex = 1;
            this.treeNav.Text = "advTree1";
            this.treeNav.SelectionChanged += new System.EventHandler(this.treeNav_SelectionChanged);
            // 
            // nodeRootGeneral
            // 
            this.nodeRootGeneral.Expanded = true;
            this.nodeRootGeneral.Name = "nodeRootGeneral";
            this.nodeRootGeneral.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeGeneralConnection,
            this.nodeGeneralDisplay,
            this.nodeGeneralOrganization});
            this.nodeRootGeneral.Text = "General";
            // 
            // nodeGeneralConnection
            // 
            this.nodeGeneralConnection.Name = "nodeGeneralConnection";
            this.nodeGeneralConnection.Text = "Connection";
            // 
            // nodeGeneralDisplay
            // 
            this.nodeGeneralDisplay.Name = "nodeGeneralDisplay";
            this.nodeGeneralDisplay.Text = "Display";
            // 
            // nodeGeneralOrganization
            // 
            this.nodeGeneralOrganization.Name = "nodeGeneralOrganization";
            this.nodeGeneralOrganization.Text = "Organization";
            // 
            // nodeRootCreds
            // 
            this.nodeRootCreds.Expanded = true;
            this.nodeRootCreds.Name = "nodeRootCreds";
            this.nodeRootCreds.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeCredsGeneral});
            this.nodeRootCreds.Text = "Credentials";
            // 
            // nodeCredsGeneral
            // 
            this.nodeCredsGeneral.Name = "nodeCredsGeneral";
            this.nodeCredsGeneral.Text = "General";
            // 
            // nodeRootRdp
            // 
            this.nodeRootRdp.Expanded = true;
            this.nodeRootRdp.Name = "nodeRootRdp";
            this.nodeRootRdp.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeRdpConnection,
            this.nodeRdpExperience,
            this.nodeRdpResources,
            this.nodeRdpStartProgram,
            this.nodeRdpGateway});
            this.nodeRootRdp.Text = "RDP";
            // 
            // nodeRdpConnection
            // 
            this.nodeRdpConnection.Name = "nodeRdpConnection";
            this.nodeRdpConnection.Text = "Connection";
            // 
            // nodeRdpExperience
            // 
            this.nodeRdpExperience.Name = "nodeRdpExperience";
            this.nodeRdpExperience.Text = "Experience";
            // 
            // nodeRdpResources
            // 
            this.nodeRdpResources.Name = "nodeRdpResources";
            this.nodeRdpResources.Text = "Resources";
            // 
            // nodeRdpStartProgram
            // 
            this.nodeRdpStartProgram.Name = "nodeRdpStartProgram";
            this.nodeRdpStartProgram.Text = "Programs";
            // 
            // nodeRdpGateway
            // 
            this.nodeRdpGateway.Name = "nodeRdpGateway";
            this.nodeRdpGateway.Text = "Gateway";
            // 
            // nodeRootIca
            // 
            this.nodeRootIca.Expanded = true;
            this.nodeRootIca.Name = "nodeRootIca";
            this.nodeRootIca.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeIcaConnection,
            this.nodeIcaExperience,
            this.nodeIcaResources});
            this.nodeRootIca.Text = "ICA";
            // 
            // nodeIcaConnection
            // 
            this.nodeIcaConnection.Name = "nodeIcaConnection";
            this.nodeIcaConnection.Text = "Connection";
            // 
            // nodeIcaExperience
            // 
            this.nodeIcaExperience.Name = "nodeIcaExperience";
            this.nodeIcaExperience.Text = "Experience";
            // 
            // nodeIcaResources
            // 
            this.nodeIcaResources.Name = "nodeIcaResources";
            this.nodeIcaResources.Text = "Resources";
            // 
            // nodeRootVnc
            // 
            this.nodeRootVnc.Expanded = true;
            this.nodeRootVnc.Name = "nodeRootVnc";
            this.nodeRootVnc.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeVncConnection,
            this.nodeVncExperience,
            this.nodeVncResources});
            this.nodeRootVnc.Text = "VNC";
            // 
            // nodeVncConnection
            // 
            this.nodeVncConnection.Name = "nodeVncConnection";
            this.nodeVncConnection.Text = "Connection";
            // 
            // nodeVncExperience
            // 
            this.nodeVncExperience.Name = "nodeVncExperience";
            this.nodeVncExperience.Text = "Experience";
            // 
            // nodeVncResources
            // 
            this.nodeVncResources.Name = "nodeVncResources";
            this.nodeVncResources.Text = "Resources";
            // 
            // nodeRootSsh
            // 
            this.nodeRootSsh.Expanded = true;
            this.nodeRootSsh.Name = "nodeRootSsh";
            this.nodeRootSsh.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeSshConnection});
            this.nodeRootSsh.Text = "SSH";
            // 
            // nodeSshConnection
            // 
            this.nodeSshConnection.Name = "nodeSshConnection";
            this.nodeSshConnection.Text = "Connection";
            // 
            // nodeRootTelnet
            // 
            this.nodeRootTelnet.Expanded = true;
            this.nodeRootTelnet.Name = "nodeRootTelnet";
            this.nodeRootTelnet.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeTelnetConnection});
            this.nodeRootTelnet.Text = "Telnet";
            // 
            // nodeTelnetConnection
            // 
            this.nodeTelnetConnection.Name = "nodeTelnetConnection";
            this.nodeTelnetConnection.Text = "Connection";
            // 
            // nodeRootExtApp
            // 
            this.nodeRootExtApp.Expanded = true;
            this.nodeRootExtApp.Name = "nodeRootExtApp";
            this.nodeRootExtApp.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeExtAppConnection});
            this.nodeRootExtApp.Text = "External Application";
            // 
            // nodeExtAppConnection
            // 
            this.nodeExtAppConnection.Name = "nodeExtAppConnection";
            this.nodeExtAppConnection.Text = "Connection";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.panelContent);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Location = new System.Drawing.Point(190, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelEx1.Size = new System.Drawing.Size(530, 389);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 2;
            this.panelEx1.Text = "panelEx1";
            // 
            // panelContent
            // 
            this.panelContent.AutoScroll = true;
            this.panelContent.BackColor = System.Drawing.Color.White;
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(1, 35);
            this.panelContent.Name = "panelContent";
            this.panelContent.Padding = new System.Windows.Forms.Padding(8);
            this.panelContent.Size = new System.Drawing.Size(528, 353);
            this.panelContent.TabIndex = 1;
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
            this.panelEx2.Size = new System.Drawing.Size(528, 34);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 0;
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
            this.lblTitle.Size = new System.Drawing.Size(482, 34);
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
            // ConnectionPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.treeNav);
            this.Name = "ConnectionPropertiesControl";
            this.Size = new System.Drawing.Size(720, 389);
            ((System.ComponentModel.ISupportInitialize)(this.treeNav)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTitleIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.AdvTree.AdvTree treeNav;
        private DevComponents.AdvTree.Node nodeRootGeneral;
        private DevComponents.AdvTree.Node nodeGeneralConnection;
        private DevComponents.AdvTree.Node nodeGeneralDisplay;
        private DevComponents.AdvTree.Node nodeGeneralOrganization;
        private DevComponents.AdvTree.Node nodeRootCreds;
        private DevComponents.AdvTree.Node nodeCredsGeneral;
        private DevComponents.AdvTree.Node nodeRootRdp;
        private DevComponents.AdvTree.Node nodeRdpConnection;
        private DevComponents.AdvTree.Node nodeRdpExperience;
        private DevComponents.AdvTree.Node nodeRdpResources;
        private DevComponents.AdvTree.Node nodeRdpStartProgram;
        private DevComponents.AdvTree.Node nodeRootIca;
        private DevComponents.AdvTree.Node nodeIcaConnection;
        private DevComponents.AdvTree.Node nodeIcaExperience;
        private DevComponents.AdvTree.Node nodeIcaResources;
        private DevComponents.AdvTree.Node nodeRootVnc;
        private DevComponents.AdvTree.Node nodeVncConnection;
        private DevComponents.AdvTree.Node nodeVncExperience;
        private DevComponents.AdvTree.Node nodeVncResources;
        private DevComponents.AdvTree.Node nodeRootSsh;
        private DevComponents.AdvTree.Node nodeSshConnection;
        private DevComponents.AdvTree.Node nodeRootTelnet;
        private DevComponents.AdvTree.Node nodeTelnetConnection;
        private DevComponents.AdvTree.Node nodeRootExtApp;
        private DevComponents.AdvTree.Node nodeExtAppConnection;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.Panel panelContent;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.LabelX lblTitle;
        private System.Windows.Forms.PictureBox pbTitleIcon;
        private DevComponents.AdvTree.Node nodeRdpGateway;
    }
}

/*
 * Shows a diagnostic page that checks the remote-desktop client components and reports system,
 * license and display details. The constructor builds the designer layout, loads four status icons
 * into imageList1 and runs Check. Check fills each row of an eight-row table with an icon and a
 * text, picking icons by index, so it depends on the order those icons were added. Check also
 * decides whether the VNC and SSH Fix buttons show. Each Fix handler repairs its component and
 * then reruns Check so the rows update. The two copy buttons read back whatever text and graphic
 * are in the controls at that moment.
 */
namespace prileno.jalraLiaControls.DockControls
{
	#region NameSpaceRegion
	// #### NameSpaceRegion ####
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Security.Principal;
	using System.IO;
	using System.Reflection;
	using vCCCommonLib.Helper;
	using prileno.vCCAPI.Resources;
	using prileno.jalraLiaCommonLib;
	using System.Linq;
	using prileno.jalraLiaCommonLib.Controls;
	using prileno.vCCCommonLib.Configuration;
	using prileno.vCCCommonLib.ModuleAccess;
	using prileno.CommonLib.License;
	using prileno.CommonLib.Helper;
	using prileno.WinCommonLibC.MultiMonLib;
	using prileno.WinCommonLibC.MultiMonLib.Wmi;
	using System.Text;

	#endregion NameSpaceRegion

	/// <summary>
	/// Summary description for ComponentCheckControl.
	/// </summary>
	public class ComponentCheckControl : System.Windows.Forms.UserControl, IFloatExtension
	{
		#region InitializeComponent
		// #### VARIABLE & CONSTRUCTOR & EVENTHANDLER ####
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Outer panel docked to fill the whole control. It holds the table and the bottom button
		/// strip (panel10), and scrolls when the content is larger than the control.
		/// </summary>
		private DevComponents.DotNetBar.PanelEx panelEx1;
		/// <summary>
		/// Eight rows by two fixed columns: the heading goes in column 0 (150 px wide) and the icon
		/// plus details go in column 1. The rows are, in order, RDP, ICA, VNC, SSH/Telnet, client
		/// OS, jalraLia, support and display configuration. The last row has no fixed height and
		/// takes the remaining space.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevComponents.DotNetBar.LabelX labelXClient;
		private DevComponents.DotNetBar.LabelX labelXICA;
		private DevComponents.DotNetBar.LabelX labelXRDP;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImageRDP;
		private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImageICA;
		private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImageClient;
		private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImageSSH;
		private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImageVNC;
		private DevComponents.DotNetBar.LabelX labelXRDPDetails;
		private DevComponents.DotNetBar.LabelX labelXSSHDetails;
		private DevComponents.DotNetBar.LabelX labelXVNCDetails;
		private DevComponents.DotNetBar.LabelX labelXICADetails;
		/// <summary>
		/// Holds the 32x32 status icons in a fixed order set by the constructor: 0 succeed, 1
		/// warning, 2 error, 3 information. Check selects icons by these indexes.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private DevComponents.DotNetBar.LabelX labelXvRD;
		private System.Windows.Forms.Panel panel6;
		private DevComponents.DotNetBar.LabelX labelXClientDetails;
		private DevComponents.DotNetBar.LabelX labelXSupport;
		private System.Windows.Forms.Panel panel7;
		private DevComponents.DotNetBar.LabelX labelXSupportDetails;
		private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImageSupport;
		private DevComponents.DotNetBar.LabelX labelXvRDDetails;
		private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImagevRD;
		private System.Windows.Forms.Panel panel8;
		private DevComponents.DotNetBar.LabelX labelXSSH;
		/// <summary>
		/// Hidden by the designer. Check shows it only when the SSH row reports a missing client or
		/// a PuTTY that is not the prileno build. It sits in panel8 under labelXSSH, which together
		/// take the place of a plain heading label in row 3.
		/// </summary>
		private DevComponents.DotNetBar.ButtonX buttonXFixSSH;
		private System.Windows.Forms.Panel panel9;
		/// <summary>
		/// Works like the SSH Fix button, but for the VNC row in panel9. It stays hidden until
		/// Check finds no VNC version.
		/// </summary>
		private DevComponents.DotNetBar.ButtonX buttonXFixVNC;
		private DevComponents.DotNetBar.LabelX labelXVNC;
		private System.Windows.Forms.Panel panel10;
		/// <summary>
		/// Copies the heading and details text of all eight rows as plain text.
		/// </summary>
		private DevComponents.DotNetBar.ButtonX buttonXCopyToClipboard;
		private DevComponents.DotNetBar.LabelX labelXDisplayConfig;
		private System.Windows.Forms.Panel panel11;
		private DevComponents.DotNetBar.LabelX labelXDisplayConfigDetails;
		private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImageDisplayConfig;
		private Panel panel12;
		/// <summary>
		/// Draws the monitor layout in the display row. Its current Image is what buttonXCopyImage
		/// puts on the clipboard.
		/// </summary>
		private WinCommonLibC.MultiMonLib.MonitorSetupDisplay monitorSetupDisplay1;
		private DevComponents.DotNetBar.ButtonX buttonXCopyImage;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Owned components, here imageList1, are released only on the explicit dispose path,
			// not from the finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs on both paths so the control's handle and child controls are
			// disposed as well.
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.panel10 = new System.Windows.Forms.Panel();
			this.buttonXCopyImage = new DevComponents.DotNetBar.ButtonX();
			this.buttonXCopyToClipboard = new DevComponents.DotNetBar.ButtonX();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.labelXDisplayConfig = new DevComponents.DotNetBar.LabelX();
			this.panel11 = new System.Windows.Forms.Panel();
			this.monitorSetupDisplay1 = new WinCommonLibC.MultiMonLib.MonitorSetupDisplay();
			this.panel12 = new System.Windows.Forms.Panel();
			this.labelXDisplayConfigDetails = new DevComponents.DotNetBar.LabelX();
			this.reflectionImageDisplayConfig = new DevComponents.DotNetBar.Controls.ReflectionImage();
			this.labelXSupport = new DevComponents.DotNetBar.LabelX();
			this.labelXvRD = new DevComponents.DotNetBar.LabelX();
			this.panel5 = new System.Windows.Forms.Panel();
			this.labelXClientDetails = new DevComponents.DotNetBar.LabelX();
			this.reflectionImageClient = new DevComponents.DotNetBar.Controls.ReflectionImage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.labelXSSHDetails = new DevComponents.DotNetBar.LabelX();
			this.reflectionImageSSH = new DevComponents.DotNetBar.Controls.ReflectionImage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.labelXVNCDetails = new DevComponents.DotNetBar.LabelX();
			this.reflectionImageVNC = new DevComponents.DotNetBar.Controls.ReflectionImage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelXICADetails = new DevComponents.DotNetBar.LabelX();
			this.reflectionImageICA = new DevComponents.DotNetBar.Controls.ReflectionImage();
			this.labelXClient = new DevComponents.DotNetBar.LabelX();
			this.labelXICA = new DevComponents.DotNetBar.LabelX();
			this.labelXRDP = new DevComponents.DotNetBar.LabelX();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelXRDPDetails = new DevComponents.DotNetBar.LabelX();
			this.reflectionImageRDP = new DevComponents.DotNetBar.Controls.ReflectionImage();
			this.panel6 = new System.Windows.Forms.Panel();
			this.labelXvRDDetails = new DevComponents.DotNetBar.LabelX();
			this.reflectionImagevRD = new DevComponents.DotNetBar.Controls.ReflectionImage();
			this.panel7 = new System.Windows.Forms.Panel();
			this.labelXSupportDetails = new DevComponents.DotNetBar.LabelX();
			this.reflectionImageSupport = new DevComponents.DotNetBar.Controls.ReflectionImage();
			this.panel8 = new System.Windows.Forms.Panel();
			this.labelXSSH = new DevComponents.DotNetBar.LabelX();
			this.buttonXFixSSH = new DevComponents.DotNetBar.ButtonX();
			this.panel9 = new System.Windows.Forms.Panel();
			this.labelXVNC = new DevComponents.DotNetBar.LabelX();
			this.buttonXFixVNC = new DevComponents.DotNetBar.ButtonX();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panelEx1.SuspendLayout();
			this.panel10.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel11.SuspendLayout();
			this.panel12.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel9.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.AutoScroll = true;
			this.panelEx1.AutoSize = true;
			this.panelEx1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.tableLayoutPanel1);
			this.panelEx1.Controls.Add(this.panel10);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(838, 759);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 0;
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.buttonXCopyImage);
			this.panel10.Controls.Add(this.buttonXCopyToClipboard);
			this.panel10.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel10.Location = new System.Drawing.Point(0, 704);
			this.panel10.Name = "panel10";
			this.panel10.Padding = new System.Windows.Forms.Padding(15, 7, 0, 7);
			this.panel10.Size = new System.Drawing.Size(838, 55);
			this.panel10.TabIndex = 2;
			// 
			// buttonXCopyImage
			// 
			this.buttonXCopyImage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXCopyImage.CallBasePaintBackground = true;
			this.buttonXCopyImage.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXCopyImage.Location = new System.Drawing.Point(163, 7);
			this.buttonXCopyImage.Name = "buttonXCopyImage";
			this.buttonXCopyImage.Size = new System.Drawing.Size(142, 41);
			this.buttonXCopyImage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonXCopyImage.TabIndex = 8;
			this.buttonXCopyImage.Text = "Copy display graphic to clipboard";
			this.buttonXCopyImage.Click += new System.EventHandler(this.buttonXCopyImage_Click);
			// 
			// buttonXCopyToClipboard
			// 
			this.buttonXCopyToClipboard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXCopyToClipboard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonXCopyToClipboard.CallBasePaintBackground = true;
			this.buttonXCopyToClipboard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXCopyToClipboard.Dock = System.Windows.Forms.DockStyle.Left;
			this.buttonXCopyToClipboard.Location = new System.Drawing.Point(15, 7);
			this.buttonXCopyToClipboard.Name = "buttonXCopyToClipboard";
			this.buttonXCopyToClipboard.Size = new System.Drawing.Size(142, 41);
			this.buttonXCopyToClipboard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonXCopyToClipboard.TabIndex = 1;
			this.buttonXCopyToClipboard.Text = "Copy information to clipboard";
			this.buttonXCopyToClipboard.Click += new System.EventHandler(this.buttonXCopyToClipboard_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.labelXDisplayConfig, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.panel11, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.labelXSupport, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.labelXvRD, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.panel5, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelXClient, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.labelXICA, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelXRDP, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel6, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.panel7, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.panel8, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.panel9, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 8;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(838, 704);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// labelXDisplayConfig
			// 
			// 
			// 
			this.labelXDisplayConfig.BackgroundStyle.Class = "";
			this.labelXDisplayConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXDisplayConfig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXDisplayConfig.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXDisplayConfig.Location = new System.Drawing.Point(4, 521);
			this.labelXDisplayConfig.Name = "labelXDisplayConfig";
			this.labelXDisplayConfig.Size = new System.Drawing.Size(144, 179);
			this.labelXDisplayConfig.TabIndex = 23;
			this.labelXDisplayConfig.Text = "Display Config";
			this.labelXDisplayConfig.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelXDisplayConfig.WordWrap = true;
			// 
			// panel11
			// 
			this.panel11.Controls.Add(this.monitorSetupDisplay1);
			this.panel11.Controls.Add(this.panel12);
			this.panel11.Controls.Add(this.reflectionImageDisplayConfig);
			this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel11.Location = new System.Drawing.Point(155, 521);
			this.panel11.Name = "panel11";
			this.panel11.Padding = new System.Windows.Forms.Padding(8);
			this.panel11.Size = new System.Drawing.Size(679, 179);
			this.panel11.TabIndex = 22;
			// 
			// monitorSetupDisplay1
			// 
			this.monitorSetupDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.monitorSetupDisplay1.BackColor = System.Drawing.Color.Transparent;
			this.monitorSetupDisplay1.Location = new System.Drawing.Point(392, 1);
			this.monitorSetupDisplay1.MultiSelect = false;
			this.monitorSetupDisplay1.Name = "monitorSetupDisplay1";
			this.monitorSetupDisplay1.Size = new System.Drawing.Size(284, 168);
			this.monitorSetupDisplay1.TabIndex = 7;
			// 
			// panel12
			// 
			this.panel12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel12.AutoScroll = true;
			this.panel12.Controls.Add(this.labelXDisplayConfigDetails);
			this.panel12.Location = new System.Drawing.Point(78, 8);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(308, 161);
			this.panel12.TabIndex = 6;
			// 
			// labelXDisplayConfigDetails
			// 
			this.labelXDisplayConfigDetails.AutoSize = true;
			// 
			// 
			// 
			this.labelXDisplayConfigDetails.BackgroundStyle.Class = "";
			this.labelXDisplayConfigDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXDisplayConfigDetails.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelXDisplayConfigDetails.Location = new System.Drawing.Point(0, 0);
			this.labelXDisplayConfigDetails.Name = "labelXDisplayConfigDetails";
			this.labelXDisplayConfigDetails.Size = new System.Drawing.Size(108, 16);
			this.labelXDisplayConfigDetails.TabIndex = 5;
			this.labelXDisplayConfigDetails.Text = "Display Config Details";
			this.labelXDisplayConfigDetails.WordWrap = true;
			// 
			// reflectionImageDisplayConfig
			// 
			// 
			// 
			// 
			this.reflectionImageDisplayConfig.BackgroundStyle.Class = "";
			this.reflectionImageDisplayConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.reflectionImageDisplayConfig.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.reflectionImageDisplayConfig.Dock = System.Windows.Forms.DockStyle.Left;
			this.reflectionImageDisplayConfig.Location = new System.Drawing.Point(8, 8);
			this.reflectionImageDisplayConfig.Name = "reflectionImageDisplayConfig";
			this.reflectionImageDisplayConfig.Size = new System.Drawing.Size(70, 163);
			this.reflectionImageDisplayConfig.TabIndex = 4;
			// 
			// labelXSupport
			// 
			// 
			// 
			// 
			this.labelXSupport.BackgroundStyle.Class = "";
			this.labelXSupport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXSupport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXSupport.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXSupport.Location = new System.Drawing.Point(4, 450);
			this.labelXSupport.Name = "labelXSupport";
			this.labelXSupport.Size = new System.Drawing.Size(144, 64);
			this.labelXSupport.TabIndex = 16;
			this.labelXSupport.Text = "Support";
			this.labelXSupport.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// labelXvRD
			// 
			// 
			// 
			// 
			this.labelXvRD.BackgroundStyle.Class = "";
			this.labelXvRD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXvRD.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXvRD.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXvRD.Location = new System.Drawing.Point(4, 359);
			this.labelXvRD.Name = "labelXvRD";
			this.labelXvRD.Size = new System.Drawing.Size(144, 84);
			this.labelXvRD.TabIndex = 14;
			this.labelXvRD.Text = "jalraLia";
			this.labelXvRD.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// panel5
			// 
			this.panel5.AutoScroll = true;
			this.panel5.Controls.Add(this.labelXClientDetails);
			this.panel5.Controls.Add(this.reflectionImageClient);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(155, 288);
			this.panel5.Name = "panel5";
			this.panel5.Padding = new System.Windows.Forms.Padding(8);
			this.panel5.Size = new System.Drawing.Size(679, 64);
			this.panel5.TabIndex = 13;
			// 
			// labelXClientDetails
			// 
			// 
			// 
			// 
			this.labelXClientDetails.BackgroundStyle.Class = "";
			this.labelXClientDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXClientDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXClientDetails.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelXClientDetails.Location = new System.Drawing.Point(78, 8);
			this.labelXClientDetails.Name = "labelXClientDetails";
			this.labelXClientDetails.Size = new System.Drawing.Size(593, 48);
			this.labelXClientDetails.TabIndex = 5;
			this.labelXClientDetails.Text = "Client Details";
			// 
			// reflectionImageClient
			// 
			// 
			// 
			// 
			this.reflectionImageClient.BackgroundStyle.Class = "";
			this.reflectionImageClient.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.reflectionImageClient.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.reflectionImageClient.Dock = System.Windows.Forms.DockStyle.Left;
			this.reflectionImageClient.Location = new System.Drawing.Point(8, 8);
			this.reflectionImageClient.Name = "reflectionImageClient";
			this.reflectionImageClient.Size = new System.Drawing.Size(70, 48);
			this.reflectionImageClient.TabIndex = 2;
			// 
			// panel4
			// 
			this.panel4.AutoScroll = true;
			this.panel4.Controls.Add(this.labelXSSHDetails);
			this.panel4.Controls.Add(this.reflectionImageSSH);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(155, 217);
			this.panel4.Name = "panel4";
			this.panel4.Padding = new System.Windows.Forms.Padding(8);
			this.panel4.Size = new System.Drawing.Size(679, 64);
			this.panel4.TabIndex = 12;
			// 
			// labelXSSHDetails
			// 
			// 
			// 
			// 
			this.labelXSSHDetails.BackgroundStyle.Class = "";
			this.labelXSSHDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXSSHDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXSSHDetails.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelXSSHDetails.Location = new System.Drawing.Point(78, 8);
			this.labelXSSHDetails.Name = "labelXSSHDetails";
			this.labelXSSHDetails.Size = new System.Drawing.Size(593, 48);
			this.labelXSSHDetails.TabIndex = 3;
			this.labelXSSHDetails.Text = "SSH Details";
			// 
			// reflectionImageSSH
			// 
			// 
			// 
			// 
			this.reflectionImageSSH.BackgroundStyle.Class = "";
			this.reflectionImageSSH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.reflectionImageSSH.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.reflectionImageSSH.Dock = System.Windows.Forms.DockStyle.Left;
			this.reflectionImageSSH.Location = new System.Drawing.Point(8, 8);
			this.reflectionImageSSH.Name = "reflectionImageSSH";
			this.reflectionImageSSH.Size = new System.Drawing.Size(70, 48);
			this.reflectionImageSSH.TabIndex = 2;
			// 
			// panel3
			// 
			this.panel3.AutoScroll = true;
			this.panel3.Controls.Add(this.labelXVNCDetails);
			this.panel3.Controls.Add(this.reflectionImageVNC);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(155, 146);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(8);
			this.panel3.Size = new System.Drawing.Size(679, 64);
			this.panel3.TabIndex = 11;
			// 
			// labelXVNCDetails
			// 
			// 
			// 
			// 
			this.labelXVNCDetails.BackgroundStyle.Class = "";
			this.labelXVNCDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXVNCDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXVNCDetails.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelXVNCDetails.Location = new System.Drawing.Point(78, 8);
			this.labelXVNCDetails.Name = "labelXVNCDetails";
			this.labelXVNCDetails.Size = new System.Drawing.Size(593, 48);
			this.labelXVNCDetails.TabIndex = 3;
			this.labelXVNCDetails.Text = "VNC Details";
			// 
			// reflectionImageVNC
			// 
			// 
			// 
			// 
			this.reflectionImageVNC.BackgroundStyle.Class = "";
			this.reflectionImageVNC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.reflectionImageVNC.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.reflectionImageVNC.Dock = System.Windows.Forms.DockStyle.Left;
			this.reflectionImageVNC.Location = new System.Drawing.Point(8, 8);
			this.reflectionImageVNC.Name = "reflectionImageVNC";
			this.reflectionImageVNC.Size = new System.Drawing.Size(70, 48);
			this.reflectionImageVNC.TabIndex = 2;
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.AutoSize = true;
			this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel2.Controls.Add(this.labelXICADetails);
			this.panel2.Controls.Add(this.reflectionImageICA);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(155, 75);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(8);
			this.panel2.Size = new System.Drawing.Size(679, 64);
			this.panel2.TabIndex = 10;
			// 
			// labelXICADetails
			// 
			// 
			// 
			// 
			this.labelXICADetails.BackgroundStyle.Class = "";
			this.labelXICADetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXICADetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXICADetails.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelXICADetails.Location = new System.Drawing.Point(78, 8);
			this.labelXICADetails.Name = "labelXICADetails";
			this.labelXICADetails.Size = new System.Drawing.Size(593, 48);
			this.labelXICADetails.TabIndex = 2;
			this.labelXICADetails.Text = "ICA Details";
			// 
			// reflectionImageICA
			// 
			// 
			// 
			// 
			this.reflectionImageICA.BackgroundStyle.Class = "";
			this.reflectionImageICA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.reflectionImageICA.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.reflectionImageICA.Dock = System.Windows.Forms.DockStyle.Left;
			this.reflectionImageICA.Location = new System.Drawing.Point(8, 8);
			this.reflectionImageICA.Name = "reflectionImageICA";
			this.reflectionImageICA.Size = new System.Drawing.Size(70, 48);
			this.reflectionImageICA.TabIndex = 1;
			// 
			// labelXClient
			// 
			// 
			// 
			// 
			this.labelXClient.BackgroundStyle.Class = "";
			this.labelXClient.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXClient.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXClient.Location = new System.Drawing.Point(4, 288);
			this.labelXClient.Name = "labelXClient";
			this.labelXClient.Size = new System.Drawing.Size(144, 64);
			this.labelXClient.TabIndex = 8;
			this.labelXClient.Text = "Client";
			this.labelXClient.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// labelXICA
			// 
			// 
			// 
			// 
			this.labelXICA.BackgroundStyle.Class = "";
			this.labelXICA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXICA.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXICA.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXICA.Location = new System.Drawing.Point(4, 75);
			this.labelXICA.Name = "labelXICA";
			this.labelXICA.Size = new System.Drawing.Size(144, 64);
			this.labelXICA.TabIndex = 2;
			this.labelXICA.Text = "ICA";
			this.labelXICA.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// labelXRDP
			// 
			// 
			// 
			// 
			this.labelXRDP.BackgroundStyle.Class = "";
			this.labelXRDP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXRDP.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXRDP.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXRDP.Location = new System.Drawing.Point(4, 4);
			this.labelXRDP.Name = "labelXRDP";
			this.labelXRDP.Size = new System.Drawing.Size(144, 64);
			this.labelXRDP.TabIndex = 0;
			this.labelXRDP.Text = "RDP";
			this.labelXRDP.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.labelXRDPDetails);
			this.panel1.Controls.Add(this.reflectionImageRDP);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(155, 4);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(8);
			this.panel1.Size = new System.Drawing.Size(679, 64);
			this.panel1.TabIndex = 9;
			// 
			// labelXRDPDetails
			// 
			// 
			// 
			// 
			this.labelXRDPDetails.BackgroundStyle.Class = "";
			this.labelXRDPDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXRDPDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXRDPDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXRDPDetails.Location = new System.Drawing.Point(78, 8);
			this.labelXRDPDetails.Name = "labelXRDPDetails";
			this.labelXRDPDetails.Size = new System.Drawing.Size(593, 48);
			this.labelXRDPDetails.TabIndex = 1;
			this.labelXRDPDetails.Text = "RDP Details";
			// 
			// reflectionImageRDP
			// 
			// 
			// 
			// 
			this.reflectionImageRDP.BackgroundStyle.Class = "";
			this.reflectionImageRDP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.reflectionImageRDP.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.reflectionImageRDP.Dock = System.Windows.Forms.DockStyle.Left;
			this.reflectionImageRDP.Location = new System.Drawing.Point(8, 8);
			this.reflectionImageRDP.Name = "reflectionImageRDP";
			this.reflectionImageRDP.Size = new System.Drawing.Size(70, 48);
			this.reflectionImageRDP.TabIndex = 0;
			// 
			// panel6
			// 
			this.panel6.AutoScroll = true;
			this.panel6.AutoSize = true;
			this.panel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel6.Controls.Add(this.labelXvRDDetails);
			this.panel6.Controls.Add(this.reflectionImagevRD);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(155, 359);
			this.panel6.Name = "panel6";
			this.panel6.Padding = new System.Windows.Forms.Padding(8);
			this.panel6.Size = new System.Drawing.Size(679, 84);
			this.panel6.TabIndex = 15;
			// 
			// labelXvRDDetails
			// 
			this.labelXvRDDetails.AutoSize = true;
			// 
			// 
			// 
			this.labelXvRDDetails.BackgroundStyle.Class = "";
			this.labelXvRDDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXvRDDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXvRDDetails.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelXvRDDetails.Location = new System.Drawing.Point(78, 8);
			this.labelXvRDDetails.Margin = new System.Windows.Forms.Padding(0);
			this.labelXvRDDetails.Name = "labelXvRDDetails";
			this.labelXvRDDetails.Size = new System.Drawing.Size(66, 16);
			this.labelXvRDDetails.TabIndex = 6;
			this.labelXvRDDetails.Text = "Client Details";
			// 
			// reflectionImagevRD
			// 
			// 
			// 
			// 
			this.reflectionImagevRD.BackgroundStyle.Class = "";
			this.reflectionImagevRD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.reflectionImagevRD.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.reflectionImagevRD.Dock = System.Windows.Forms.DockStyle.Left;
			this.reflectionImagevRD.Location = new System.Drawing.Point(8, 8);
			this.reflectionImagevRD.Name = "reflectionImagevRD";
			this.reflectionImagevRD.Size = new System.Drawing.Size(70, 68);
			this.reflectionImagevRD.TabIndex = 3;
			// 
			// panel7
			// 
			this.panel7.AutoScroll = true;
			this.panel7.Controls.Add(this.labelXSupportDetails);
			this.panel7.Controls.Add(this.reflectionImageSupport);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel7.Location = new System.Drawing.Point(155, 450);
			this.panel7.Name = "panel7";
			this.panel7.Padding = new System.Windows.Forms.Padding(8);
			this.panel7.Size = new System.Drawing.Size(679, 64);
			this.panel7.TabIndex = 17;
			// 
			// labelXSupportDetails
			// 
			// 
			// 
			// 
			this.labelXSupportDetails.BackgroundStyle.Class = "";
			this.labelXSupportDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXSupportDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXSupportDetails.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelXSupportDetails.Location = new System.Drawing.Point(78, 8);
			this.labelXSupportDetails.Name = "labelXSupportDetails";
			this.labelXSupportDetails.Size = new System.Drawing.Size(593, 48);
			this.labelXSupportDetails.TabIndex = 5;
			this.labelXSupportDetails.Text = "Support Details";
			// 
			// reflectionImageSupport
			// 
			// 
			// 
			// 
			this.reflectionImageSupport.BackgroundStyle.Class = "";
			this.reflectionImageSupport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.reflectionImageSupport.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.reflectionImageSupport.Dock = System.Windows.Forms.DockStyle.Left;
			this.reflectionImageSupport.Location = new System.Drawing.Point(8, 8);
			this.reflectionImageSupport.Name = "reflectionImageSupport";
			this.reflectionImageSupport.Size = new System.Drawing.Size(70, 48);
			this.reflectionImageSupport.TabIndex = 4;
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.labelXSSH);
			this.panel8.Controls.Add(this.buttonXFixSSH);
			this.panel8.Location = new System.Drawing.Point(1, 214);
			this.panel8.Margin = new System.Windows.Forms.Padding(0);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(150, 70);
			this.panel8.TabIndex = 19;
			// 
			// labelXSSH
			// 
			// 
			// 
			// 
			this.labelXSSH.BackgroundStyle.Class = "";
			this.labelXSSH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXSSH.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXSSH.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXSSH.Location = new System.Drawing.Point(0, 0);
			this.labelXSSH.Name = "labelXSSH";
			this.labelXSSH.Size = new System.Drawing.Size(150, 47);
			this.labelXSSH.TabIndex = 19;
			this.labelXSSH.Text = "SSH, Telnet";
			this.labelXSSH.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// buttonXFixSSH
			// 
			this.buttonXFixSSH.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXFixSSH.CallBasePaintBackground = true;
			this.buttonXFixSSH.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXFixSSH.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonXFixSSH.Location = new System.Drawing.Point(0, 47);
			this.buttonXFixSSH.Name = "buttonXFixSSH";
			this.buttonXFixSSH.Size = new System.Drawing.Size(150, 23);
			this.buttonXFixSSH.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonXFixSSH.TabIndex = 18;
			this.buttonXFixSSH.Text = "Fix";
			this.buttonXFixSSH.Visible = false;
			this.buttonXFixSSH.Click += new System.EventHandler(this.buttonXFixSSH_Click);
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.labelXVNC);
			this.panel9.Controls.Add(this.buttonXFixVNC);
			this.panel9.Location = new System.Drawing.Point(1, 143);
			this.panel9.Margin = new System.Windows.Forms.Padding(0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(150, 70);
			this.panel9.TabIndex = 20;
			// 
			// labelXVNC
			// 
			// 
			// 
			// 
			this.labelXVNC.BackgroundStyle.Class = "";
			this.labelXVNC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXVNC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelXVNC.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXVNC.Location = new System.Drawing.Point(0, 0);
			this.labelXVNC.Name = "labelXVNC";
			this.labelXVNC.Size = new System.Drawing.Size(150, 47);
			this.labelXVNC.TabIndex = 5;
			this.labelXVNC.Text = "VNC";
			this.labelXVNC.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// buttonXFixVNC
			// 
			this.buttonXFixVNC.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXFixVNC.CallBasePaintBackground = true;
			this.buttonXFixVNC.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXFixVNC.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonXFixVNC.Location = new System.Drawing.Point(0, 47);
			this.buttonXFixVNC.Name = "buttonXFixVNC";
			this.buttonXFixVNC.Size = new System.Drawing.Size(150, 23);
			this.buttonXFixVNC.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonXFixVNC.TabIndex = 21;
			this.buttonXFixVNC.Text = "Fix";
			this.buttonXFixVNC.Visible = false;
			this.buttonXFixVNC.Click += new System.EventHandler(this.buttonXFixVNC_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ComponentCheckControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.panelEx1);
			this.Name = "ComponentCheckControl";
			this.Size = new System.Drawing.Size(838, 759);
			this.panelEx1.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel11.ResumeLayout(false);
			this.panel12.ResumeLayout(false);
			this.panel12.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Component Designer generated code
		#endregion InitializeComponent

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ComponentCheckControl()
		{
			// Must run first, because it creates imageList1 and the labels used below and in
			// Check. The four icons that follow are added in the index order Check relies on (0 to
			// 3); reordering them would swap the statuses shown.
			InitializeComponent();
			// Succeed icon
			imageList1.Images.Add(ResourcesAccessor.StandardImages.GetStandardImage32(StandardImageTypes.Component_Succeed));
			// Warning icon
			imageList1.Images.Add(ResourcesAccessor.StandardImages.GetStandardImage32(StandardImageTypes.Warning));
			// Error icon
			imageList1.Images.Add(ResourcesAccessor.StandardImages.GetStandardImage32(StandardImageTypes.Component_Error));
			// Info icon
			imageList1.Images.Add(ResourcesAccessor.StandardImages.GetStandardImage32(StandardImageTypes.Information));

			// Resource strings replace the designer's placeholder texts for the two buttons and
			// the display heading. The other headings keep their designer text.
			buttonXCopyToClipboard.Text = prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Button_CopyToClipboard;
			buttonXCopyImage.Text = prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Button_CopyDisplayGraphicToClipboard;
			labelXDisplayConfig.Text = prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_DisplaySetup;

			// Pressing F1 while this control has focus opens the components-check help topic.
			HelpRequested += ComponentCheckControl_HelpRequested;
			
			// Runs the first check at construction so the page is filled as soon as it is created.
			// This works only because the icons are already in imageList1 by this point.
			RefreshCheck();
		}

		private void ComponentCheckControl_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// The enum value is cast to int because OpenHelpTopic takes a numeric topic id.
			HelpFileCaller.OpenHelpTopic((int) HelpTopics.JALRALIA_DIALOG_COMPONENTS_CHECK);
		}

		/// <summary>
		/// Refreshes the check
		/// </summary>
		public void RefreshCheck()
		{
			// The flag returned by Check is dropped here, so callers only see the updated rows.
			Check();
		}
		#endregion Constructor

		#region Member
		/// <summary>
		/// Backing field for FloatWindowIcon. It stays null until a caller sets it.
		/// </summary>
		private Icon m_Icon = null;
		/// <summary>
		/// Icon if control is floated
		/// </summary>
		public Icon FloatWindowIcon
		{
			get { return m_Icon; }
			set { m_Icon = value; }
		}

		#endregion Member

        #region Helper
        /// <summary>
        /// Cuts a device name at its first null character. For example, "DISPLAY1\0\0" gives
        /// "DISPLAY1" and "\0" gives an empty string, while a name with no null comes back
        /// unchanged. A null argument throws.
        /// </summary>
        private static string GetDeviceName(string deviceName)
        {
            int indexOfNameEnd = deviceName.IndexOf('\0');
            if (indexOfNameEnd == -1)
                return deviceName;
            return deviceName.Substring(0, indexOfNameEnd);
        }

        #endregion Helper

        #region Check
        // #### CHECKSUPPORT ####
        /// <summary>
        /// Checks components
        /// </summary>
        private bool Check()
		{
			// True once any RDP, ICA, VNC or SSH row ends up as a warning or error. The rows for
			// OS, jalraLia, support and display are information only and never set it.
			bool returnValue = false;
            // All rows are written inside one try. If something throws, processing stops at the
            // failing row, the rows after it and the Fix buttons keep their previous text and
            // visibility, and MessageHandler reports the exception.
            try
            {
                // The wait cursor shows while the version probes and display queries run. The
                // finally block below resets it even after an exception.
                this.Cursor = Cursors.WaitCursor;

                // Workaround to display SSH/Telnet fix button
                bool bShowSSHFixButton = false;

                // Workaround to display VNC fix button
                bool bShowVNCFixButton = false;

                // #### RDP ####
                string sVersion = RdpClientControl.GetVersion();
                // A null version means no RDP client was found, which gives the error icon and
                // sets the flag.
                if (sVersion != null)
                {
                    // The major version before the first dot is compared. For example,
                    // "6.1.7601", "7.0" and "10.0" give 6, 7 and 10 and pass.
                    int rdpMajor;
                    // If the part before the first dot is not a number, the first character is
                    // compared with '6' instead. Below 6, for example "5.2.3790", gives the
                    // warning icon and sets the flag.
                    if (int.TryParse(sVersion.Split('.')[0], out rdpMajor) ? rdpMajor >= 6 : sVersion[0] >= '6') // RDP6/7 only supports NLA
                    {
                        reflectionImageRDP.Image = imageList1.Images[0];
                        // Both success texts receive the version string as their first format
                        // argument. Only the wording changes, depending on NLA support.
                        if (RdpClientControl.SupportsNLA)
                        {
                            labelXRDPDetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_RDP_Details_SucceedNLA, sVersion);
                        }
                        else
                        {
                            labelXRDPDetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_RDP_Details_SucceedNoNLA, sVersion);
                        }
                    }
                    else
                    {
                        reflectionImageRDP.Image = imageList1.Images[1];
                        labelXRDPDetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_RDP_Details_Warning, sVersion);
                        returnValue = true;
                    }
                }
                else
                {
                    reflectionImageRDP.Image = imageList1.Images[2];
                    labelXRDPDetails.Text = prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_RDP_Details_Error;
                    returnValue = true;
                } 

                // #### ICA ####
                sVersion = ICAClientControl.GetVersion();
                string[] parts = null;
                // A null version leaves parts null, and the test below then treats it like an
                // unreadable version.
                if (sVersion != null)
                {
                    // Split to seperate 
                    parts = sVersion.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                }
                // Supported ICA version is 11 and above only, RTM or newer subversions
                if (parts != null && parts.Length >= 1)
                {
                    // Traces: "10.0.1" gives the error icon, "11.1.0" gives the warning, and
                    // "11.2.0", "11" and "12.0" all succeed. A major part that is not numeric
                    // makes Convert.ToInt32 throw, which ends in the catch at the bottom.
                    if (Convert.ToInt32(parts[0]) < 11)                                           // Major build below 11
                    {
                        reflectionImageICA.Image = imageList1.Images[2];
                        labelXICADetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_ICA_UnsupportedVersion_Error, sVersion);
                        returnValue = true;
                    }
                    else if (Convert.ToInt32(parts[0]) == 11)              // Major build 11, special build check
                    {
                        // With only one part, as in "11", the minor-version test is skipped and
                        // the row counts as succeeded.
                        if (parts.Length >= 2 && Convert.ToInt32(parts[1]) < 2)
                        {
                            reflectionImageICA.Image = imageList1.Images[1];
                            labelXICADetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_ICA_Details_Warning, sVersion);
                            returnValue = true;
                        }
                        else
                        {
                            reflectionImageICA.Image = imageList1.Images[0];
                            labelXICADetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_ICA_Details_Succeed, sVersion);
                            returnValue = false;
                        }
                    }
                    else
                    {
                        reflectionImageICA.Image = imageList1.Images[0];
                        labelXICADetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_ICA_Details_Succeed, sVersion);
                    }
                }
                else
                {
                    // Reached for a null version and for strings that leave no parts after empty
                    // entries are removed, such as "" or "..".
                    reflectionImageICA.Image = imageList1.Images[2];
                    labelXICADetails.Text = prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_ICA_Details_Error;
                    returnValue = true;
                }

                // #### VNC ####
                sVersion = VNCClientControl.GetVersion();
                // Any non-null version counts as success. The version string itself is not shown
                // in the VNC text.
                if (sVersion != null)
                {
                    reflectionImageVNC.Image = imageList1.Images[0];
                    labelXVNCDetails.Text = prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_VNC_Details_Succeed;
                }
                else
                {
                    reflectionImageVNC.Image = imageList1.Images[2];
                    labelXVNCDetails.Text = prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_VNC_Details_Error;
                    returnValue = true;
                    // Only the missing-VNC case shows this Fix button, whose handler registers the
                    // VNC control library again.
                    bShowVNCFixButton = true;
                }

                // #### SSH/Telnet ####
                bool bUseSSHPutty = ProfileData.GetValueAsBoolean(ProfileKeys.UsePuttyForSSH_Telnet);

                // Stays false for the internal client, where the build check is not made.
                bool bSSHPrileNoBuild = false;
                // The profile setting decides which client is probed, PuTTY or the internal one,
                // and whether the build check runs.
                if (bUseSSHPutty)
                {
                    sVersion = SSHTelnetClientControlPutty.GetVersion();
                    bSSHPrileNoBuild = SSHTelnetClientControlPutty.IsPrilenoBuild();
                }
                else
                    sVersion = SSHTelnetClientControl.GetVersion();

                if (sVersion != null)
                {
                    if (bUseSSHPutty)
                    {
                        if (bSSHPrileNoBuild)
                        {
                            reflectionImageSSH.Image = imageList1.Images[0];
                            labelXSSHDetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_SSH_Details_Succeed, sVersion);
                        }
                        else
                        {
                            reflectionImageSSH.Image = imageList1.Images[1];
                            labelXSSHDetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_SSH_Details_Warning, sVersion);
                            returnValue = true;
                            // A PuTTY that is not the prileno build gets the Fix button, which
                            // overwrites putty.exe with the copy embedded in jalraLiaInstall.dll.
                            bShowSSHFixButton = true;
                        }
                    }
                    else
                    {
                        reflectionImageSSH.Image = imageList1.Images[0];
                        // Format is called with no arguments, so the internal client's success
                        // text never shows a version.
                        labelXSSHDetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_SSH_Internal_Details_Succeed);
                    }
                }
                else
                {
                    reflectionImageSSH.Image = imageList1.Images[2];
                    // Both branches set the same text, so the message does not depend on the PuTTY
                    // setting.
                    if (bUseSSHPutty)
                        labelXSSHDetails.Text = prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_SSH_Details_Error;
                    else
                        labelXSSHDetails.Text = prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_SSH_Details_Error;
                    returnValue = true;
                    // A missing SSH client, whether PuTTY or internal, also shows the Fix button,
                    // which writes putty.exe.
                    bShowSSHFixButton = true;
                }

                // #### Client OS ####
                reflectionImageClient.Image = imageList1.Images[3];
                // Information-only row that shows the runtime's OS version string. It never sets
                // the flag.
                labelXClientDetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_ClientOS_Info, Environment.OSVersion.VersionString);

                // #### jalraLia / Client ####
                labelXvRDDetails.Text = String.Format(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_jalraLia_Info,
                            Application.ProductVersion,
                            Files.GetDirectoryFromPath(Application.ExecutablePath),
                            GetXmlConfiguration.ConfigurationFolderUser,
                            GetXmlConfiguration.ConfigurationFolderAll,
                            GetXmlConfiguration.SettingsFilePath);
                // The jalraLia row is information only. Its text lists the product version, the
                // program folder, the user and all-users configuration folders, and the settings
                // file path.
                reflectionImagevRD.Image = imageList1.Images[3];

                // #### Support ####
                reflectionImageSupport.Image = imageList1.Images[3];
                // Cleared first because the lines below append with +=. Without this, a rerun of
                // Check would add to the previous text.
                labelXSupportDetails.Text = "";

                reflectionImageDisplayConfig.Image = imageList1.Images[3];

                labelXSupport.Text = prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Support;
                // Only subscription licenses list customer IDs and maintenance. Each ID is added
                // only when it is non-empty, followed by a line break.
                if (ModuleAccessor.License.ProdLicType == ProductType.Subscription)
                {
                    if (!String.IsNullOrEmpty(ModuleAccessor.License.vCustomerId))
                    {
                        labelXSupportDetails.Text += "vCustomerId: " + ModuleAccessor.License.vCustomerId;
                        labelXSupportDetails.Text += Environment.NewLine;
                    }
                    if (!String.IsNullOrEmpty(ModuleAccessor.License.wCustomerId))
                    {
                        labelXSupportDetails.Text += "wCustomerId: " + ModuleAccessor.License.wCustomerId;
                        labelXSupportDetails.Text += Environment.NewLine;
                    }
                    labelXSupportDetails.Text += prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Maintenance_Info;
                    // An end of DateTime.MaxValue appends nothing after the maintenance text. Any
                    // other end appends the start and end as short dates joined by " - ".
                    labelXSupportDetails.Text += ModuleAccessor.License.MaintenanceEnd != DateTime.MaxValue  ? ModuleAccessor.License.MaintenanceStart.ToShortDateString() + " - " + ModuleAccessor.License.MaintenanceEnd.ToShortDateString() : String.Empty;
                }
                else
                {
                    labelXSupportDetails.Text += prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_NoMaintenance_Info;
                }

                {
                    // The braces limit these locals to the display block. Each format string gets
                    // Environment.NewLine appended before formatting, so every fact ends up on its
                    // own line.
                    StringBuilder strBldr = new StringBuilder();
                    // Read here but used only in the last line. An empty result shows the
                    // "unsupported" text instead.
                    string readableMachineMonitorSetup = MonitorTools.GetMonitorSetupString();
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_TotalMonitors + Environment.NewLine, MonitorTools.GetMonitorCount().ToString());
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_SameBounds + Environment.NewLine, BoolToHumanReadable(MonitorTools.AllMonitorsSameBounds()));
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_SameWorkArea + Environment.NewLine, BoolToHumanReadable(MonitorTools.AllMonitorsSameWorkingArea()));
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_OverallBounds + Environment.NewLine, MonitorTools.GetOverallMonitorBounds().ToString());
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonWithLargestBounds + Environment.NewLine, MonitorTools.GetMonitorNumber(MonitorTools.GetMonitorWithLargestBounds()).ToString());
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonWithSmallestBounds + Environment.NewLine, MonitorTools.GetMonitorNumber(MonitorTools.GetMonitorWithSmallestBounds()).ToString());
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonWithLargestWorkArea + Environment.NewLine, MonitorTools.GetMonitorNumber(MonitorTools.GetMonitorWithLargestWorkingArea()).ToString());
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonWithSmallestWorkArea + Environment.NewLine, MonitorTools.GetMonitorNumber(MonitorTools.GetMonitorWithSmallestWorkingArea()).ToString());
                    Screen[] allScreens = Screen.AllScreens;
                    // Seven lines per screen, in Screen.AllScreens order, each block headed by the
                    // monitor number from MonitorTools.
                    foreach (Screen screen in allScreens)
                    {
                        strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonitorDetails + Environment.NewLine, MonitorTools.GetMonitorNumber(screen).ToString());
                        strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonitorDevicePath + Environment.NewLine, MonitorTools.GetDeviceName(screen));
                        strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonitorDeviceName + Environment.NewLine, MonitorTools.GetRealDeviceName(screen));
                        strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonitorIsPrimary + Environment.NewLine, BoolToHumanReadable(MonitorTools.IsPrimary(screen)));
                        strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonitorResolution + Environment.NewLine, MonitorTools.GetReadableResolution(screen));
                        strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonitorWorkArea + Environment.NewLine, MonitorTools.GetReadableWorkingArea(screen));
                        strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_MonitorColorDepth + Environment.NewLine, MonitorTools.GetReadableColorDepth(screen));
                    }
                    List<Win32_DisplayConfiguration> gfxoverall = MonitorTools.GetGraphicCards();
                    string gfxOverall = string.Empty;
                    // Each card name is followed by "; ", so two cards give "A; B; " with a
                    // trailing separator, and no cards give an empty value.
                    foreach (Win32_DisplayConfiguration item in gfxoverall)
                    {
                        gfxOverall += item.DeviceName + "; ";
                    }
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_GfxCards + Environment.NewLine, gfxOverall);
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_Dpi + Environment.NewLine, MonitorTools.GetDpi().ToString());
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_Theme + Environment.NewLine, MonitorTools.GetThemeName());
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_SymetricMonitorSetup + Environment.NewLine, BoolToHumanReadable(MonitorTools.SymetricMonitorSetup()));
                    strBldr.AppendFormat(prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_YourMonitorSetup + Environment.NewLine, readableMachineMonitorSetup == "" ? prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_Unsupported : readableMachineMonitorSetup);
                    labelXDisplayConfigDetails.Text = strBldr.ToString();
                }

                // Set last, so the buttons change only when every row above completed without an
                // exception.
                buttonXFixVNC.Visible = bShowVNCFixButton; 
                buttonXFixSSH.Visible = bShowSSHFixButton;
            }
            catch (Exception ex)
			{
				// This message uses fixed English text, not a resource string, and passes the
				// exception so its details are shown.
				MessageHandler.ShowMessage("Error reading component informations", MessageTypes.Error, ex, true, true);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
			// True if any RDP, ICA, VNC or SSH step set the flag before the end or before an
			// exception, otherwise false.
			return returnValue;
		}
		#endregion Check

		#region Event "Fix"
		/// <summary>
		/// Maps a flag to the localized yes or no text used in the display lines.
		/// </summary>
		private string BoolToHumanReadable(bool b)
		{
			if (b)
				return prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_Yes;
			return prileno.jalraLiaControls.Properties.Resources.DialogComponentsCheck_Display_No;
		}

		/// <summary>
		/// Event method: Fixes VNC ActiveX
		/// </summary>
		private void buttonXFixVNC_Click(object sender, System.EventArgs e)
		{
			// Check for administrative rights
			WindowsIdentity user = WindowsIdentity.GetCurrent();
			// Registering the library needs administrator rights. Without them only a message is
			// shown and nothing runs.
			WindowsPrincipal principal = new WindowsPrincipal(user);
			if(principal.IsInRole(WindowsBuiltInRole.Administrator))
			{
				// Have administative rights
				// Check if file is there
				string activeXPath = Path.Combine(Application.StartupPath, "scvncctrl.dll");
				
				// The library is expected next to the executable. If it is not there, an error
				// message replaces the registration.
				if (File.Exists(activeXPath))
				{
					// register dll
					System.Diagnostics.Process p = new System.Diagnostics.Process();
					// The path is wrapped in quotes so that a startup folder containing spaces
					// reaches regsvr32 as a single argument.
					System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("regsvr32", @"""" + activeXPath + @"""");
					// With ErrorDialog false, a failure to start regsvr32 throws into the catch
					// below instead of opening a system dialog.
					startInfo.ErrorDialog = false;
					p.StartInfo = startInfo;
					try
					{
						p.Start();
						// Waits at most 10000 ms (10 s). Check runs afterwards even if regsvr32 is
						// still running, so the VNC row can still show the error.
						p.WaitForExit(10000);
						// refresh display
						Check();
					}
					catch (Exception ex)
					{
						// Covers start and wait failures, and also any exception thrown from the
						// Check rerun above.
						MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.MessageBox_ErrorFixingComponentsProblem_Title + "\r\n" + prileno.jalraLiaControls.Properties.Resources.MessageBox_ErrorFixingComponentsProblem_CouldNotStartRegsvr32, MessageTypes.Error, ex, true);
					}
				}
				else
				{
					// Installation broken?
					MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.MessageBox_ErrorFixingComponentsProblem_Title + "\r\n" + prileno.jalraLiaControls.Properties.Resources.MessageBox_ErrorFixingComponentsProblem_ScvncctrlDoesNotExist, MessageTypes.Error, String.Empty, true);
				}
			}
			else
			{
				// No administrative rights
				MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.MessageBox_ErrorFixingComponentsProblem_Title + "\r\n" + prileno.jalraLiaControls.Properties.Resources.MessageBox_ErrorFixingComponentsProblem_NoAdminRights, MessageTypes.Error, String.Empty, true);
			}
		}

		/// <summary>
		/// Event method: Restores the PuTTY executable
		/// </summary>
		private void buttonXFixSSH_Click(object sender, System.EventArgs e)
		{
			// path putty exe
			string puttyPath = Path.Combine(Application.StartupPath, "putty.exe");
			// load from our jalraLia Install assembly
			Stream puttyStream;
			// The stream and the reader are both set in the first try and used in the second. The
			// early return on failure keeps them from being read while unassigned.
			BinaryReader objBinaryReader;
			try
			{
				// load assembly 
				Assembly assembly = Assembly.LoadFrom("jalraLiaInstall.dll");
				// GetManifestResourceStream returns null when no resource has this name. The
				// BinaryReader constructor then throws, and the catch below reports it.
				puttyStream = assembly.GetManifestResourceStream("prileno.jalraLiaInstall.PuttyFiles.putty.exe");
				objBinaryReader = new BinaryReader(puttyStream);
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.MessageBox_ErrorFixingComponentsProblem_Title, MessageTypes.Error, ex, true);
				return;
			}
			try
			{
				// FileMode.Create replaces an existing putty.exe in the startup folder or creates
				// it if none exists.
				FileStream sw = new FileStream(puttyPath, FileMode.Create);
				BinaryWriter objBinaryWriter = new BinaryWriter(sw);

				// Reads the whole resource in one call. Streams longer than int.MaxValue bytes
				// make Convert.ToInt32 throw, which lands in the catch.
				byte[] buffer = objBinaryReader.ReadBytes(Convert.ToInt32(puttyStream.Length));
				objBinaryWriter.Write(buffer);
				objBinaryWriter.Flush();
				objBinaryWriter.Close();

				// The success message comes first, and then Check reruns so the SSH row and its
				// Fix button reflect the new file.
				MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.MessageBox_ComponentsProblemFixed_Title, MessageTypes.Information);
				
				// Check again
				Check();
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.MessageBox_ErrorFixingComponentsProblem_Title + "\r\n" + prileno.jalraLiaControls.Properties.Resources.MessageBox_ErrorFixingComponentsProblem_NoWriteRightPutty, MessageTypes.Error, ex, true);
			}
		}
		#endregion Event "Fix"

		#region Event Buttons
		/// <summary>
		/// Builds one block per row in table order: the heading with a colon, the details, then a
		/// blank line, with no blank line after the last block. It copies the labels exactly as the
		/// last Check run left them.
		/// </summary>
		private void buttonXCopyToClipboard_Click(object sender, System.EventArgs e)
		{
			// Huge copy to clipboard action
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(labelXRDP.Text + ":");
			sb.AppendLine(labelXRDPDetails.Text);
			sb.AppendLine();
			sb.AppendLine(labelXICA.Text + ":");
			sb.AppendLine(labelXICADetails.Text);
			sb.AppendLine();
			sb.AppendLine(labelXVNC.Text + ":");
			sb.AppendLine(labelXVNCDetails.Text);
			sb.AppendLine();
			sb.AppendLine(labelXSSH.Text + ":");
			sb.AppendLine(labelXSSHDetails.Text);
			sb.AppendLine();
			sb.AppendLine(labelXClient.Text + ":");
			sb.AppendLine(labelXClientDetails.Text);
			sb.AppendLine();
			sb.AppendLine(labelXvRD.Text + ":");
			sb.AppendLine(labelXvRDDetails.Text);
			sb.AppendLine();
			sb.AppendLine(labelXSupport.Text + ":");
			sb.AppendLine(labelXSupportDetails.Text);
			sb.AppendLine();
			sb.AppendLine(labelXDisplayConfig.Text + ":");
			sb.AppendLine(labelXDisplayConfigDetails.Text);
			Clipboard.SetText(sb.ToString(), TextDataFormat.Text);
		}

		private void buttonXCopyImage_Click(object sender, EventArgs e)
		{
			// Copies the graphic currently held by monitorSetupDisplay1, not a fresh capture of
			// the screen.
			Clipboard.SetImage(monitorSetupDisplay1.Image);
		}

		#endregion Event Buttons

    } // End of Class ComponentCheckControl
}

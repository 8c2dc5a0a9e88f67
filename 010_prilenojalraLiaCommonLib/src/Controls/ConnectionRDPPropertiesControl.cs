/*
 * A WinForms user control that edits RDP connection settings: the port, the console session,
 * device redirection, desktop experience options, keyboard mode, audio playback and color depth.
 * The constructor builds the controls, replaces their captions and drop-down items with localized
 * resource strings, and creates an empty parameter object. Assigning Params copies a parameter
 * object into the controls and keeps that object. Reading Params writes the control state back
 * into that same object and returns it. The port box's TextChanged handler puts back the last
 * accepted text whenever an entry is not a whole number from 1 to 65535.
 */
using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;
using AxMSTSCLib;

namespace prileno.jalraLiaCommonLib.Controls
{
	public class ConnectionRDPPropertiesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Shared with callers by reference: the Params setter stores the passed instance, and the
		/// getter changes and returns that same instance.
		/// </summary>
		private ConnectionRDPParams m_Params;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBoxExperience;
		private System.Windows.Forms.CheckBox m_cbSmartSizing;
		private System.Windows.Forms.CheckBox m_cbBitmapCaching;
		private System.Windows.Forms.CheckBox m_cbThemes;
		private System.Windows.Forms.CheckBox m_cbWindowDrag;
		private System.Windows.Forms.CheckBox m_cbDesktopBackground;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox groupBoxConnection;
		private System.Windows.Forms.MaskedTextBox m_tbRDPPort;
		private System.Windows.Forms.Label labelRDPPort;
		private System.Windows.Forms.CheckBox m_cbConsole;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.GroupBox groupBoxKeyboard;
		private System.Windows.Forms.Label labelKeyboard;
		private System.Windows.Forms.ComboBox m_cbKeyboard;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.GroupBox groupBoxOptions;
		private System.Windows.Forms.CheckBox m_cbEnableNLA;
		private System.Windows.Forms.CheckBox m_cbSmartCard;
		private System.Windows.Forms.CheckBox m_cbClipboard;
		private System.Windows.Forms.CheckBox m_cbSerial;
		private System.Windows.Forms.CheckBox m_cbPrinter;
		private System.Windows.Forms.CheckBox m_cbLocalDrives;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.GroupBox groupBoxColors;
		private System.Windows.Forms.ComboBox m_cbColorDepth;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.GroupBox groupBoxAudio;
		private System.Windows.Forms.ComboBox m_cbRemoteAudio;
		private System.Windows.Forms.CheckBox checkBoxFontSmoothing;
		/// <summary>
		/// Last port text that passed validation or came in through the Params setter; invalid
		/// edits are reverted to it.
		/// </summary>
		private string	m_previousRDPPort;

		private AxMsRdpClientNotSafeForScripting	axMsRdpClient;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ConnectionRDPPropertiesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//resources
			LoadResources();

			// Gives the Params getter an object to fill even if a caller reads Params before ever
			// assigning it.
			m_Params = new ConnectionRDPParams();
		}

	    /// <summary>
	    /// Write-only. True disables the port box so the port cannot be edited; false enables it
	    /// again. No other control is affected.
	    /// </summary>
	    public bool CsvMode
	    {
	        set
	        {
	            if (value)
	            {
	                m_tbRDPPort.Enabled = false;
	            }
	            else
	            {
	                m_tbRDPPort.Enabled = true;
	            }
	        }
	    }

		/// <summary>
		/// Item order in the three drop-downs matters. The Params accessors treat the audio and
		/// keyboard positions as enum values. They map color depth positions 0 to 4 through a
		/// switch. Reordering or inserting items here changes what gets saved.
		/// </summary>
		private void LoadResources()
		{
			groupBoxConnection.Text = Resources.ConnectionRDPProperties_GroupBoxConnection_Text;
			labelRDPPort.Text = Resources.ConnectionRDPProperties_LabelRDPPort_Text;
			m_cbConsole.Text = Resources.ConnectionRDPProperties_CheckBoxConsole_Text;
			groupBoxOptions.Text = Resources.ConnectionRDPProperties_GroupBoxOptions_Text;
			m_cbClipboard.Text = Resources.ConnectionRDPProperties_CheckBoxClipboard_Text;
			m_cbPrinter.Text = Resources.ConnectionRDPProperties_CheckBoxPrinter_Text;
			m_cbSerial.Text = Resources.ConnectionRDPProperties_CheckBoxSerial_Text;
			m_cbLocalDrives.Text = Resources.ConnectionRDPProperties_CheckBoxLocalDrives_Text;
			m_cbSmartCard.Text = Resources.ConnectionRDPProperties_CheckBoxSmartCard_Text;
			m_cbEnableNLA.Text = Resources.ConnectionRDPProperties_CheckBoxEnableNLA_Text;
			groupBoxAudio.Text = Resources.ConnectionRDPProperties_GroupBoxAudio_Text;
			// Clearing first keeps the list at exactly these items if this method runs more than
			// once.
			m_cbRemoteAudio.Items.Clear();
			m_cbRemoteAudio.Items.Add(Resources.ConnectionRDPProperties_RemoteAudio_Redirect_Text);
			m_cbRemoteAudio.Items.Add(Resources.ConnectionRDPProperties_RemoteAudio_PlayOnServer_Text);
			m_cbRemoteAudio.Items.Add(Resources.ConnectionRDPProperties_RemoteAudio_None_Text);
			groupBoxExperience.Text = Resources.ConnectionRDPProperties_GroupBoxExperience_Text;
			m_cbDesktopBackground.Text = Resources.ConnectionRDPProperties_CheckBoxBackground_Text;
			m_cbWindowDrag.Text = Resources.ConnectionRDPProperties_CheckBoxWindowDrag_Text;
			m_cbThemes.Text = Resources.ConnectionRDPProperties_CheckBoxThemes_Text;
			m_cbBitmapCaching.Text = Resources.ConnectionRDPProperties_CheckBoxBitmapCaching_Text;
			m_cbSmartSizing.Text = Resources.ConnectionRDPProperties_CheckBoxSmartSizing_Text;
			checkBoxFontSmoothing.Text = Resources.ConnectionRDPProperties_CheckBoxFontSmoothing_Text;
			groupBoxKeyboard.Text = Resources.ConnectionRDPProperties_GroupBoxKeyboard_Text;
			labelKeyboard.Text = Resources.ConnectionRDPProperties_LabelKeyboard_Text;
			m_cbKeyboard.Items.Clear();
			m_cbKeyboard.Items.Add(Resources.ConnectionRDPProperties_Keyboard_ApplyLocally_Text  );
			m_cbKeyboard.Items.Add(Resources.ConnectionRDPProperties_Keyboard_ApplyRemote_Text);
			m_cbKeyboard.Items.Add(Resources.ConnectionRDPProperties_Keyboard_OnlyInFullScreen_Text);
			groupBoxColors.Text = Resources.ConnectionRDPProperties_GroupBoxColors_Text;
			m_cbColorDepth.Items.Clear();
			m_cbColorDepth.Items.Add(Resources.ConnectionRDPProperties_ColorDepth_256_Text);
			m_cbColorDepth.Items.Add(Resources.ConnectionRDPProperties_ColorDepth_15Bit_Text);
			m_cbColorDepth.Items.Add(Resources.ConnectionRDPProperties_ColorDepth_16Bit_Text);
			m_cbColorDepth.Items.Add(Resources.ConnectionRDPProperties_ColorDepth_24Bit_Text);
			m_cbColorDepth.Items.Add(Resources.ConnectionRDPProperties_ColorDepth_32Bit_Text);
		}


		public ConnectionRDPParams Params
		{
			get
			{
				// The raw text is stored, so the port can be empty, because the TextChanged
				// handler lets an empty box through.
				m_Params.Port = m_tbRDPPort.Text;
				m_Params.Console = m_cbConsole.Checked;
				m_Params.ClipBoard = m_cbClipboard.Checked;
				m_Params.Printer = m_cbPrinter.Checked;
				m_Params.Serial = m_cbSerial.Checked;
				m_Params.LocalDrives = m_cbLocalDrives.Checked;
				m_Params.SmartCard = m_cbSmartCard.Checked;
				m_Params.DesktopBackground = m_cbDesktopBackground.Checked;
				m_Params.WindowDrag = m_cbWindowDrag.Checked;
				m_Params.Themes = m_cbThemes.Checked;
				m_Params.BitmapCaching = m_cbBitmapCaching.Checked;
				m_Params.SmartSizing = m_cbSmartSizing.Checked;
				m_Params.EnableFontSmoothing = checkBoxFontSmoothing.Checked;
				// The selected position becomes the enum value directly: item 0 gives the enum
				// value 0. With nothing selected, the cast receives -1.
				m_Params.RemoteAudioPlayback = (RDPRemoteAudioPlayback)m_cbRemoteAudio.SelectedIndex;
				m_Params.KeyboardMode = (RDPKeyboardMode)m_cbKeyboard.SelectedIndex;
				// If no case matches, for example SelectedIndex -1, ColorDepth keeps whatever
				// value the shared object already held.
				switch (m_cbColorDepth.SelectedIndex)
				{
					case 0:
						m_Params.ColorDepth = RDPColorDepth.ColorDepth8bpp;
						break;
					case 1:
						m_Params.ColorDepth = RDPColorDepth.ColorDepth15bpp;
						break;
					case 2:
						m_Params.ColorDepth = RDPColorDepth.ColorDepth16bpp;
						break;
					case 3:
						m_Params.ColorDepth = RDPColorDepth.ColorDepth24bpp;
						break;
					case 4:
						m_Params.ColorDepth = RDPColorDepth.ColorDepth32bpp;
						break;
				}
				return m_Params;
			}
			// Setting the port text raises TextChanged, which checks it against the old accepted
			// value. The following line then records the incoming port as the accepted one
			// regardless of that check.
			set
			{
				m_Params = value;
				m_tbRDPPort.Text = value.Port;
				m_previousRDPPort = value.Port;
				m_cbConsole.Checked = value.Console;
				m_cbClipboard.Checked = value.ClipBoard;
				m_cbPrinter.Checked = value.Printer;
				m_cbSerial.Checked = value.Serial;
				m_cbLocalDrives.Checked = value.LocalDrives;
				m_cbSmartCard.Checked = value.SmartCard;
				checkBoxFontSmoothing.Checked = value.EnableFontSmoothing;
				m_cbDesktopBackground.Checked = value.DesktopBackground;
				m_cbWindowDrag.Checked = value.WindowDrag;
				m_cbThemes.Checked = value.Themes;
				m_cbBitmapCaching.Checked = value.BitmapCaching;
				m_cbSmartSizing.Checked = value.SmartSizing;
				// The enum's integer value becomes the selected position. A value outside -1 up to
				// the item count makes ComboBox throw ArgumentOutOfRangeException.
				m_cbRemoteAudio.SelectedIndex = (int)value.RemoteAudioPlayback;
				m_cbKeyboard.SelectedIndex = (int)value.KeyboardMode;
				// A color depth other than these five leaves the current selection unchanged.
				switch (value.ColorDepth)
				{
					case RDPColorDepth.ColorDepth8bpp:
						m_cbColorDepth.SelectedIndex = 0;
						break;
					case RDPColorDepth.ColorDepth15bpp:
						m_cbColorDepth.SelectedIndex = 1;
						break;
					case RDPColorDepth.ColorDepth16bpp:
						m_cbColorDepth.SelectedIndex = 2;
						break;
					case RDPColorDepth.ColorDepth24bpp:
						m_cbColorDepth.SelectedIndex = 3;
						break;
					case RDPColorDepth.ColorDepth32bpp:
						m_cbColorDepth.SelectedIndex = 4;
						break;
				}
			}
		}

		/// <summary>
		/// The mask "09999" allows up to five digits, so out-of-range values such as 0 or 70000 can
		/// reach this check. For example, with "3389" accepted, typing "70000" parses to 70000,
		/// which fails the range test, and the text returns to "3389".
		/// </summary>
		private void m_tbRDPPort_TextChanged(object sender, EventArgs e)
		{
			// An empty box is accepted without updating m_previousRDPPort, so a cleared port stays
			// empty until the user types again.
			if (m_tbRDPPort.Text == null || m_tbRDPPort.Text == String.Empty)
			{
				return;
			}
			int port = 0;
			try
			{
				port = Convert.ToInt32(m_tbRDPPort.Text);
			}
			catch (Exception)
			{
				// Reassigning Text raises this handler again with the previous value, which
				// normally passes and is stored again.
				m_tbRDPPort.Text = m_previousRDPPort;
				return;
			}
			if (port > 65535 || port < 1)
			{
				m_tbRDPPort.Text = m_previousRDPPort;
				return;
			}
			// Only a value within 1 to 65535 becomes the new fallback.
			m_previousRDPPort = m_tbRDPPort.Text;
		}

		/// <summary>
		/// Positions marked 9 in the mask accept spaces, so the Space key is swallowed here to keep
		/// spaces out of the port text.
		/// </summary>
		private void m_tbRDPPort_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
			{
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Wired to the Load event in InitializeComponent but does nothing; all setup happens in
		/// the constructor.
		/// </summary>
		private void ConnectionRDPPropertiesControl_Load(object sender, EventArgs e)
		{
		
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not during
			// finalization; the base class is called in both cases.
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
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBoxExperience = new System.Windows.Forms.GroupBox();
			this.checkBoxFontSmoothing = new System.Windows.Forms.CheckBox();
			this.m_cbSmartSizing = new System.Windows.Forms.CheckBox();
			this.m_cbBitmapCaching = new System.Windows.Forms.CheckBox();
			this.m_cbThemes = new System.Windows.Forms.CheckBox();
			this.m_cbWindowDrag = new System.Windows.Forms.CheckBox();
			this.m_cbDesktopBackground = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBoxConnection = new System.Windows.Forms.GroupBox();
			this.m_cbEnableNLA = new System.Windows.Forms.CheckBox();
			this.m_tbRDPPort = new System.Windows.Forms.MaskedTextBox();
			this.labelRDPPort = new System.Windows.Forms.Label();
			this.m_cbConsole = new System.Windows.Forms.CheckBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.groupBoxKeyboard = new System.Windows.Forms.GroupBox();
			this.labelKeyboard = new System.Windows.Forms.Label();
			this.m_cbKeyboard = new System.Windows.Forms.ComboBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.groupBoxOptions = new System.Windows.Forms.GroupBox();
			this.m_cbSmartCard = new System.Windows.Forms.CheckBox();
			this.m_cbClipboard = new System.Windows.Forms.CheckBox();
			this.m_cbSerial = new System.Windows.Forms.CheckBox();
			this.m_cbPrinter = new System.Windows.Forms.CheckBox();
			this.m_cbLocalDrives = new System.Windows.Forms.CheckBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.groupBoxColors = new System.Windows.Forms.GroupBox();
			this.m_cbColorDepth = new System.Windows.Forms.ComboBox();
			this.panel8 = new System.Windows.Forms.Panel();
			this.groupBoxAudio = new System.Windows.Forms.GroupBox();
			this.m_cbRemoteAudio = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			this.groupBoxExperience.SuspendLayout();
			this.groupBoxConnection.SuspendLayout();
			this.panel4.SuspendLayout();
			this.groupBoxKeyboard.SuspendLayout();
			this.groupBoxOptions.SuspendLayout();
			this.panel7.SuspendLayout();
			this.groupBoxColors.SuspendLayout();
			this.groupBoxAudio.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBoxExperience);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.groupBoxConnection);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(529, 100);
			this.panel1.TabIndex = 6;
			// 
			// groupBoxExperience
			// 
			this.groupBoxExperience.Controls.Add(this.checkBoxFontSmoothing);
			this.groupBoxExperience.Controls.Add(this.m_cbSmartSizing);
			this.groupBoxExperience.Controls.Add(this.m_cbBitmapCaching);
			this.groupBoxExperience.Controls.Add(this.m_cbThemes);
			this.groupBoxExperience.Controls.Add(this.m_cbWindowDrag);
			this.groupBoxExperience.Controls.Add(this.m_cbDesktopBackground);
			this.groupBoxExperience.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxExperience.Location = new System.Drawing.Point(181, 0);
			this.groupBoxExperience.Name = "groupBoxExperience";
			this.groupBoxExperience.Size = new System.Drawing.Size(343, 100);
			this.groupBoxExperience.TabIndex = 1;
			this.groupBoxExperience.TabStop = false;
			this.groupBoxExperience.Text = "Experience";
			// 
			// checkBoxFontSmoothing
			// 
			this.checkBoxFontSmoothing.Location = new System.Drawing.Point(180, 71);
			this.checkBoxFontSmoothing.Name = "checkBoxFontSmoothing";
			this.checkBoxFontSmoothing.Size = new System.Drawing.Size(157, 20);
			this.checkBoxFontSmoothing.TabIndex = 5;
			this.checkBoxFontSmoothing.Text = "Font Smoothing";
			this.checkBoxFontSmoothing.UseVisualStyleBackColor = true;
			// 
			// m_cbSmartSizing
			// 
			this.m_cbSmartSizing.Location = new System.Drawing.Point(8, 71);
			this.m_cbSmartSizing.Name = "m_cbSmartSizing";
			this.m_cbSmartSizing.Size = new System.Drawing.Size(135, 20);
			this.m_cbSmartSizing.TabIndex = 2;
			this.m_cbSmartSizing.Text = "Smart Sizing";
			this.m_cbSmartSizing.UseVisualStyleBackColor = true;
			// 
			// m_cbBitmapCaching
			// 
			this.m_cbBitmapCaching.Location = new System.Drawing.Point(8, 39);
			this.m_cbBitmapCaching.Name = "m_cbBitmapCaching";
			this.m_cbBitmapCaching.Size = new System.Drawing.Size(159, 30);
			this.m_cbBitmapCaching.TabIndex = 1;
			this.m_cbBitmapCaching.Text = "Bitmap caching";
			this.m_cbBitmapCaching.UseVisualStyleBackColor = true;
			// 
			// m_cbThemes
			// 
			this.m_cbThemes.Location = new System.Drawing.Point(8, 17);
			this.m_cbThemes.Name = "m_cbThemes";
			this.m_cbThemes.Size = new System.Drawing.Size(135, 20);
			this.m_cbThemes.TabIndex = 0;
			this.m_cbThemes.Text = "Themes";
			this.m_cbThemes.UseVisualStyleBackColor = true;
			// 
			// m_cbWindowDrag
			// 
			this.m_cbWindowDrag.Location = new System.Drawing.Point(180, 37);
			this.m_cbWindowDrag.Name = "m_cbWindowDrag";
			this.m_cbWindowDrag.Size = new System.Drawing.Size(157, 34);
			this.m_cbWindowDrag.TabIndex = 4;
			this.m_cbWindowDrag.Text = "Show contents of window while dragging";
			this.m_cbWindowDrag.UseVisualStyleBackColor = true;
			// 
			// m_cbDesktopBackground
			// 
			this.m_cbDesktopBackground.Location = new System.Drawing.Point(180, 17);
			this.m_cbDesktopBackground.Name = "m_cbDesktopBackground";
			this.m_cbDesktopBackground.Size = new System.Drawing.Size(157, 20);
			this.m_cbDesktopBackground.TabIndex = 3;
			this.m_cbDesktopBackground.Text = "Desktop background";
			this.m_cbDesktopBackground.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(173, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(8, 100);
			this.panel2.TabIndex = 2;
			// 
			// groupBoxConnection
			// 
			this.groupBoxConnection.Controls.Add(this.m_cbEnableNLA);
			this.groupBoxConnection.Controls.Add(this.m_tbRDPPort);
			this.groupBoxConnection.Controls.Add(this.labelRDPPort);
			this.groupBoxConnection.Controls.Add(this.m_cbConsole);
			this.groupBoxConnection.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxConnection.Location = new System.Drawing.Point(0, 0);
			this.groupBoxConnection.Name = "groupBoxConnection";
			this.groupBoxConnection.Size = new System.Drawing.Size(173, 100);
			this.groupBoxConnection.TabIndex = 0;
			this.groupBoxConnection.TabStop = false;
			this.groupBoxConnection.Text = "Connection";
			// 
			// m_cbEnableNLA
			// 
			this.m_cbEnableNLA.Enabled = false;
			this.m_cbEnableNLA.Location = new System.Drawing.Point(8, 67);
			this.m_cbEnableNLA.Name = "m_cbEnableNLA";
			this.m_cbEnableNLA.Size = new System.Drawing.Size(159, 30);
			this.m_cbEnableNLA.TabIndex = 3;
			this.m_cbEnableNLA.Text = "Enable NLA";
			this.m_cbEnableNLA.UseVisualStyleBackColor = true;
			this.m_cbEnableNLA.Visible = false;
			// 
			// m_tbRDPPort
			// 
			this.m_tbRDPPort.HidePromptOnLeave = true;
			this.m_tbRDPPort.Location = new System.Drawing.Point(79, 19);
			this.m_tbRDPPort.Mask = "09999";
			this.m_tbRDPPort.Name = "m_tbRDPPort";
			this.m_tbRDPPort.ResetOnPrompt = false;
			this.m_tbRDPPort.ResetOnSpace = false;
			this.m_tbRDPPort.Size = new System.Drawing.Size(63, 20);
			this.m_tbRDPPort.TabIndex = 1;
			this.m_tbRDPPort.Text = "3389";
			this.m_tbRDPPort.TextChanged += new System.EventHandler(this.m_tbRDPPort_TextChanged);
			this.m_tbRDPPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbRDPPort_KeyDown);
			// 
			// labelRDPPort
			// 
			this.labelRDPPort.AutoSize = true;
			this.labelRDPPort.Location = new System.Drawing.Point(5, 23);
			this.labelRDPPort.Name = "labelRDPPort";
			this.labelRDPPort.Size = new System.Drawing.Size(54, 13);
			this.labelRDPPort.TabIndex = 0;
			this.labelRDPPort.Text = "RDP port:";
			// 
			// m_cbConsole
			// 
			this.m_cbConsole.AutoSize = true;
			this.m_cbConsole.Location = new System.Drawing.Point(8, 46);
			this.m_cbConsole.Name = "m_cbConsole";
			this.m_cbConsole.Size = new System.Drawing.Size(118, 17);
			this.m_cbConsole.TabIndex = 2;
			this.m_cbConsole.Text = "Connect to console";
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(8, 108);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(529, 8);
			this.panel3.TabIndex = 7;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.groupBoxKeyboard);
			this.panel4.Controls.Add(this.panel5);
			this.panel4.Controls.Add(this.groupBoxOptions);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(8, 116);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(529, 102);
			this.panel4.TabIndex = 8;
			// 
			// groupBoxKeyboard
			// 
			this.groupBoxKeyboard.Controls.Add(this.labelKeyboard);
			this.groupBoxKeyboard.Controls.Add(this.m_cbKeyboard);
			this.groupBoxKeyboard.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxKeyboard.Location = new System.Drawing.Point(266, 0);
			this.groupBoxKeyboard.Name = "groupBoxKeyboard";
			this.groupBoxKeyboard.Size = new System.Drawing.Size(258, 102);
			this.groupBoxKeyboard.TabIndex = 1;
			this.groupBoxKeyboard.TabStop = false;
			this.groupBoxKeyboard.Text = "Keyboard";
			// 
			// labelKeyboard
			// 
			this.labelKeyboard.Location = new System.Drawing.Point(5, 16);
			this.labelKeyboard.Name = "labelKeyboard";
			this.labelKeyboard.Size = new System.Drawing.Size(244, 34);
			this.labelKeyboard.TabIndex = 0;
			this.labelKeyboard.Text = "Apply windows key combinations (for example ALT+TAB)";
			this.labelKeyboard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cbKeyboard
			// 
			this.m_cbKeyboard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbKeyboard.FormattingEnabled = true;
			this.m_cbKeyboard.Location = new System.Drawing.Point(8, 54);
			this.m_cbKeyboard.Name = "m_cbKeyboard";
			this.m_cbKeyboard.Size = new System.Drawing.Size(242, 21);
			this.m_cbKeyboard.TabIndex = 1;
			// 
			// panel5
			// 
			this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel5.Location = new System.Drawing.Point(258, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(8, 102);
			this.panel5.TabIndex = 3;
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.Controls.Add(this.m_cbSmartCard);
			this.groupBoxOptions.Controls.Add(this.m_cbClipboard);
			this.groupBoxOptions.Controls.Add(this.m_cbSerial);
			this.groupBoxOptions.Controls.Add(this.m_cbPrinter);
			this.groupBoxOptions.Controls.Add(this.m_cbLocalDrives);
			this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxOptions.Location = new System.Drawing.Point(0, 0);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new System.Drawing.Size(258, 102);
			this.groupBoxOptions.TabIndex = 0;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "Options";
			// 
			// m_cbSmartCard
			// 
			this.m_cbSmartCard.AutoSize = true;
			this.m_cbSmartCard.Location = new System.Drawing.Point(136, 45);
			this.m_cbSmartCard.Name = "m_cbSmartCard";
			this.m_cbSmartCard.Size = new System.Drawing.Size(78, 17);
			this.m_cbSmartCard.TabIndex = 4;
			this.m_cbSmartCard.Text = "Smart Card";
			// 
			// m_cbClipboard
			// 
			this.m_cbClipboard.AutoSize = true;
			this.m_cbClipboard.Checked = true;
			this.m_cbClipboard.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_cbClipboard.Location = new System.Drawing.Point(8, 45);
			this.m_cbClipboard.Name = "m_cbClipboard";
			this.m_cbClipboard.Size = new System.Drawing.Size(70, 17);
			this.m_cbClipboard.TabIndex = 1;
			this.m_cbClipboard.Text = "Clipboard";
			// 
			// m_cbSerial
			// 
			this.m_cbSerial.AutoSize = true;
			this.m_cbSerial.Location = new System.Drawing.Point(136, 19);
			this.m_cbSerial.Name = "m_cbSerial";
			this.m_cbSerial.Size = new System.Drawing.Size(78, 17);
			this.m_cbSerial.TabIndex = 3;
			this.m_cbSerial.Text = "Serial ports";
			// 
			// m_cbPrinter
			// 
			this.m_cbPrinter.AutoSize = true;
			this.m_cbPrinter.Location = new System.Drawing.Point(8, 19);
			this.m_cbPrinter.Name = "m_cbPrinter";
			this.m_cbPrinter.Size = new System.Drawing.Size(56, 17);
			this.m_cbPrinter.TabIndex = 0;
			this.m_cbPrinter.Text = "Printer";
			// 
			// m_cbLocalDrives
			// 
			this.m_cbLocalDrives.Checked = true;
			this.m_cbLocalDrives.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_cbLocalDrives.Location = new System.Drawing.Point(8, 62);
			this.m_cbLocalDrives.Name = "m_cbLocalDrives";
			this.m_cbLocalDrives.Size = new System.Drawing.Size(242, 37);
			this.m_cbLocalDrives.TabIndex = 2;
			this.m_cbLocalDrives.Text = "Disk drives (Clipboard must also be selected)";
			// 
			// panel6
			// 
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Location = new System.Drawing.Point(8, 218);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(529, 8);
			this.panel6.TabIndex = 9;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.groupBoxColors);
			this.panel7.Controls.Add(this.panel8);
			this.panel7.Controls.Add(this.groupBoxAudio);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(8, 226);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(529, 53);
			this.panel7.TabIndex = 10;
			// 
			// groupBoxColors
			// 
			this.groupBoxColors.Controls.Add(this.m_cbColorDepth);
			this.groupBoxColors.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxColors.Location = new System.Drawing.Point(266, 0);
			this.groupBoxColors.Name = "groupBoxColors";
			this.groupBoxColors.Size = new System.Drawing.Size(258, 53);
			this.groupBoxColors.TabIndex = 1;
			this.groupBoxColors.TabStop = false;
			this.groupBoxColors.Text = "Colors";
			// 
			// m_cbColorDepth
			// 
			this.m_cbColorDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbColorDepth.FormattingEnabled = true;
			this.m_cbColorDepth.Location = new System.Drawing.Point(8, 20);
			this.m_cbColorDepth.Name = "m_cbColorDepth";
			this.m_cbColorDepth.Size = new System.Drawing.Size(242, 21);
			this.m_cbColorDepth.TabIndex = 0;
			// 
			// panel8
			// 
			this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel8.Location = new System.Drawing.Point(258, 0);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(8, 53);
			this.panel8.TabIndex = 4;
			// 
			// groupBoxAudio
			// 
			this.groupBoxAudio.Controls.Add(this.m_cbRemoteAudio);
			this.groupBoxAudio.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBoxAudio.Location = new System.Drawing.Point(0, 0);
			this.groupBoxAudio.Name = "groupBoxAudio";
			this.groupBoxAudio.Size = new System.Drawing.Size(258, 53);
			this.groupBoxAudio.TabIndex = 0;
			this.groupBoxAudio.TabStop = false;
			this.groupBoxAudio.Text = "Remote computer sound";
			// 
			// m_cbRemoteAudio
			// 
			this.m_cbRemoteAudio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbRemoteAudio.FormattingEnabled = true;
			this.m_cbRemoteAudio.Location = new System.Drawing.Point(8, 20);
			this.m_cbRemoteAudio.Name = "m_cbRemoteAudio";
			this.m_cbRemoteAudio.Size = new System.Drawing.Size(242, 21);
			this.m_cbRemoteAudio.TabIndex = 0;
			// 
			// ConnectionRDPPropertiesControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "ConnectionRDPPropertiesControl";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(545, 294);
			this.Load += new System.EventHandler(this.ConnectionRDPPropertiesControl_Load);
			this.panel1.ResumeLayout(false);
			this.groupBoxExperience.ResumeLayout(false);
			this.groupBoxConnection.ResumeLayout(false);
			this.groupBoxConnection.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.groupBoxKeyboard.ResumeLayout(false);
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxOptions.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.groupBoxColors.ResumeLayout(false);
			this.groupBoxAudio.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

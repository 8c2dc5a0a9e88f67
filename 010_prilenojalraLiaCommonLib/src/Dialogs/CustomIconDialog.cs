/*
 * Lets the user edit one icon: its name and either a generated icon (text on two background
 * colours) or an image taken from a file. The constructor copies the icon's font and file fields
 * into a separate preview object. Each change to the icon's look runs UpdatePreview. That method
 * pulls the values from the controls into the preview, draws the 16 and 24 pixel images and
 * decides whether OK may be pressed. m_bOK_Click is the only place that writes the preview's
 * values into the given icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Dialogs
{
	/// <summary>
	/// Edits one custom icon: its name and either the text and background it is drawn from or the
	/// image file it shows. The given icon is changed only when the dialog is closed with OK, and
	/// IconData then returns it.
	/// </summary>
	public class CustomIconDialog : System.Windows.Forms.Form
	{
		#region Private Members

		/// <summary>
		/// Read by the constructor and written only in m_bOK_Click, which is why a cancelled dialog
		/// leaves the caller's icon untouched.
		/// </summary>
		private IconParams m_IconData;
		/// <summary>
		/// Holds the values on screen and draws the preview.
		/// </summary>
		private IconParams m_Preview;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.TextBox m_tbName;
		private System.Windows.Forms.Label labelType;
		private System.Windows.Forms.RadioButton m_rbCustomIcon;
		private System.Windows.Forms.RadioButton m_rbFromFile;
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.TextBox m_tbText;
		private System.Windows.Forms.Label labelBackground;
		private System.Windows.Forms.Button m_bBgColor1;
		private System.Windows.Forms.Button m_bBgColor2;
		private System.Windows.Forms.TextBox m_tbFilename;
		private System.Windows.Forms.Button m_bSelectFile;
		private System.Windows.Forms.Label labelPreview;
		private System.Windows.Forms.PictureBox pictureBox16;
		private System.Windows.Forms.PictureBox pictureBox24;
		private System.Windows.Forms.Button m_bOK;
		private System.Windows.Forms.Button m_bCancel;

		#endregion

		#region Constructors

		public CustomIconDialog(IconParams iconData)
		{
			InitializeComponent();
			// Must follow InitializeComponent because it sets texts on the controls created there,
			// replacing the designer's fixed texts with resource strings.
			LoadResources();

			m_IconData = iconData;

			// Font, font colour and file fields have no control of their own, so they are copied
			// here once. Text and background colours are read back from the controls on every
			// UpdatePreview.
			m_Preview = new IconParams();
			m_Preview.FontColor = iconData.FontColor;
			m_Preview.SetFont16(iconData.GetFont16());
			m_Preview.SetFont24(iconData.GetFont24());
			m_Preview.Filename = iconData.Filename;
			m_Preview.BinaryData = iconData.BinaryData;
			m_Preview.CreateFromPath = iconData.CreateFromPath;

			m_tbName.Text = iconData.Name;
			m_tbText.Text = iconData.Text;
			// The icon keeps background colours as hex strings. While editing, the buttons'
			// BackColor holds them, and UpdatePreview converts them back with ColorToHex.
			m_bBgColor1.BackColor = IconGenerator.ColorFromHex(iconData.BgColor1);
			m_bBgColor2.BackColor = IconGenerator.ColorFromHex(iconData.BgColor2);
			m_tbFilename.Text = iconData.Filename;
			// Whichever button goes from unchecked to checked raises CheckedChanged, which runs
			// Values_Changed and so UpdatePreview.
			m_rbCustomIcon.Checked = iconData.CustomIcon;
			m_rbFromFile.Checked = !iconData.CustomIcon;

			UpdatePreview();
		}

		#endregion

		#region Resources

		private void LoadResources()
		{
			this.Text = Properties.Resources.DialogCustomIcons_Title_Text;
			labelDescription.Text = Properties.Resources.DialogCustomIcons_LabelDescription_Text;
			labelType.Text = Properties.Resources.DialogCustomIcons_LabelType_Text;
			m_rbCustomIcon.Text = Properties.Resources.DialogCustomIcons_CreateCustomIcon_Text;
			m_rbFromFile.Text = Properties.Resources.DialogCustomIcons_SelectFromFile_Text;
			labelText.Text = Properties.Resources.DialogCustomIcons_LabelText_Text;
			labelBackground.Text = Properties.Resources.DialogCustomIcons_LabelBackground_Text;
			labelPreview.Text = Properties.Resources.DialogCustomIcons_LabelPreview_Text;
			m_bOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			m_bCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The icon given to the dialog, with the values entered when it was closed with OK.
		/// </summary>
		public IconParams IconData
		{
			get { return m_IconData; }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Takes the values on screen, enables the fields of the chosen type and draws both sizes.
		/// OK needs an image when the icon comes from a file.
		/// </summary>
		private void UpdatePreview()
		{
			// Only the fields of the chosen type can be edited. The other type's values stay as
			// they are and are still written back on OK.
			m_tbText.Enabled = m_rbCustomIcon.Checked;
			m_bBgColor1.Enabled = m_rbCustomIcon.Checked;
			m_bBgColor2.Enabled = m_rbCustomIcon.Checked;
			m_bSelectFile.Enabled = m_rbFromFile.Checked;

			m_Preview.CustomIcon = m_rbCustomIcon.Checked;
			m_Preview.Text = m_tbText.Text;
			m_Preview.BgColor1 = IconGenerator.ColorToHex(m_bBgColor1.BackColor);
			m_Preview.BgColor2 = IconGenerator.ColorToHex(m_bBgColor2.BackColor);

			// Cleared first so that a failed or skipped draw leaves empty boxes rather than the
			// previous icon.
			pictureBox16.Image = null;
			pictureBox24.Image = null;
			// A file icon is drawn only when it already has image data or CreateFromPath is set
			// because a file was just chosen. Otherwise the boxes stay empty.
			if (m_Preview.CustomIcon || m_Preview.BinaryData != null || m_Preview.CreateFromPath)
			{
				try
				{
					pictureBox16.Image = m_Preview.GetImage16();
					m_Preview.RecreateImage24();
					pictureBox24.Image = m_Preview.GetImage24();
				}
				catch (Exception ex)
				{
					// A file that is no image leaves the icon without one.
					m_Preview.BinaryData = null;
					MessageHandler.ShowMessage(ex.Message, MessageTypes.Warning);
				}
			}
			// A generated icon can always be accepted, but a file icon only once it has image
			// data. Example: a chosen file that fails to load clears BinaryData, so OK stays
			// disabled.
			m_bOK.Enabled = m_Preview.CustomIcon || m_Preview.BinaryData != null;
		}

		#endregion

		#region Event Handlers

		private void Values_Changed(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		private void BgColor_Click(object sender, EventArgs e)
		{
			// Shared by both colour buttons. The sender is the button whose BackColor is edited,
			// and a cancelled colour dialog leaves it unchanged.
			Button button = (Button)sender;
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = button.BackColor;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					button.BackColor = dialog.Color;
					UpdatePreview();
				}
			}
		}

		/// <summary>
		/// The chosen file is read when the preview is drawn.
		/// </summary>
		private void m_bSelectFile_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				// Two filter entries: the image types, and every file.
				dialog.Filter = "Images (*.ico;*.png;*.bmp;*.gif;*.jpg)|*.ico;*.png;*.bmp;*.gif;*.jpg|*.*|*.*";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					m_tbFilename.Text = dialog.FileName;
					m_Preview.Filename = dialog.FileName;
					// Lets UpdatePreview try this file even while BinaryData is still null or
					// holds the previous image.
					m_Preview.CreateFromPath = true;
					UpdatePreview();
				}
			}
		}

		/// <summary>
		/// Writes the values into the given icon and draws its image again.
		/// </summary>
		private void m_bOK_Click(object sender, EventArgs e)
		{
			// Runs before the form closes with the DialogResult.OK that the button carries.
			m_IconData.Name = m_tbName.Text;
			m_IconData.CustomIcon = m_Preview.CustomIcon;
			m_IconData.Text = m_Preview.Text;
			m_IconData.BgColor1 = m_Preview.BgColor1;
			m_IconData.BgColor2 = m_Preview.BgColor2;
			m_IconData.Filename = m_Preview.Filename;
			m_IconData.BinaryData = m_Preview.BinaryData;
			// Not copied from the preview, so the given icon always leaves with CreateFromPath
			// false and with BinaryData as the preview last held it.
			m_IconData.CreateFromPath = false;
			m_IconData.RecreateImage24();
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Values_Changed, BgColor_Click and m_bSelectFile_Click are wired here,
		/// the text is limited to four characters, and OK and Cancel set the dialog result.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelDescription = new System.Windows.Forms.Label();
			this.m_tbName = new System.Windows.Forms.TextBox();
			this.labelType = new System.Windows.Forms.Label();
			this.m_rbCustomIcon = new System.Windows.Forms.RadioButton();
			this.m_rbFromFile = new System.Windows.Forms.RadioButton();
			this.labelText = new System.Windows.Forms.Label();
			this.m_tbText = new System.Windows.Forms.TextBox();
			this.labelBackground = new System.Windows.Forms.Label();
			this.m_bBgColor1 = new System.Windows.Forms.Button();
			this.m_bBgColor2 = new System.Windows.Forms.Button();
			this.m_tbFilename = new System.Windows.Forms.TextBox();
			this.m_bSelectFile = new System.Windows.Forms.Button();
			this.labelPreview = new System.Windows.Forms.Label();
			this.pictureBox16 = new System.Windows.Forms.PictureBox();
			this.pictureBox24 = new System.Windows.Forms.PictureBox();
			this.m_bOK = new System.Windows.Forms.Button();
			this.m_bCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).BeginInit();
			this.SuspendLayout();
			// 
			// labelDescription
			// 
			this.labelDescription.Location = new System.Drawing.Point(8, 11);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(100, 16);
			this.labelDescription.TabIndex = 0;
			this.labelDescription.Text = "Description:";
			// 
			// m_tbName
			// 
			this.m_tbName.Location = new System.Drawing.Point(112, 8);
			this.m_tbName.MaxLength = 255;
			this.m_tbName.Name = "m_tbName";
			this.m_tbName.Size = new System.Drawing.Size(272, 20);
			this.m_tbName.TabIndex = 1;
			// 
			// labelType
			// 
			this.labelType.Location = new System.Drawing.Point(8, 39);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(100, 16);
			this.labelType.TabIndex = 2;
			this.labelType.Text = "Type:";
			// 
			// m_rbCustomIcon
			// 
			this.m_rbCustomIcon.Location = new System.Drawing.Point(112, 36);
			this.m_rbCustomIcon.Name = "m_rbCustomIcon";
			this.m_rbCustomIcon.Size = new System.Drawing.Size(272, 20);
			this.m_rbCustomIcon.TabIndex = 3;
			this.m_rbCustomIcon.Text = "Create a custom icon";
			this.m_rbCustomIcon.CheckedChanged += new System.EventHandler(this.Values_Changed);
			// 
			// m_rbFromFile
			// 
			this.m_rbFromFile.Location = new System.Drawing.Point(112, 118);
			this.m_rbFromFile.Name = "m_rbFromFile";
			this.m_rbFromFile.Size = new System.Drawing.Size(272, 20);
			this.m_rbFromFile.TabIndex = 9;
			this.m_rbFromFile.Text = "Select an icon from a file";
			this.m_rbFromFile.CheckedChanged += new System.EventHandler(this.Values_Changed);
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(130, 65);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(90, 16);
			this.labelText.TabIndex = 4;
			this.labelText.Text = "Text:";
			// 
			// m_tbText
			// 
			this.m_tbText.Location = new System.Drawing.Point(224, 62);
			this.m_tbText.MaxLength = 4;
			this.m_tbText.Name = "m_tbText";
			this.m_tbText.Size = new System.Drawing.Size(60, 20);
			this.m_tbText.TabIndex = 5;
			this.m_tbText.TextChanged += new System.EventHandler(this.Values_Changed);
			// 
			// labelBackground
			// 
			this.labelBackground.Location = new System.Drawing.Point(130, 93);
			this.labelBackground.Name = "labelBackground";
			this.labelBackground.Size = new System.Drawing.Size(90, 16);
			this.labelBackground.TabIndex = 6;
			this.labelBackground.Text = "Background:";
			// 
			// m_bBgColor1
			// 
			this.m_bBgColor1.Location = new System.Drawing.Point(224, 89);
			this.m_bBgColor1.Name = "m_bBgColor1";
			this.m_bBgColor1.Size = new System.Drawing.Size(28, 23);
			this.m_bBgColor1.TabIndex = 7;
			this.m_bBgColor1.Click += new System.EventHandler(this.BgColor_Click);
			// 
			// m_bBgColor2
			// 
			this.m_bBgColor2.Location = new System.Drawing.Point(256, 89);
			this.m_bBgColor2.Name = "m_bBgColor2";
			this.m_bBgColor2.Size = new System.Drawing.Size(28, 23);
			this.m_bBgColor2.TabIndex = 8;
			this.m_bBgColor2.Click += new System.EventHandler(this.BgColor_Click);
			// 
			// m_tbFilename
			// 
			this.m_tbFilename.Location = new System.Drawing.Point(130, 144);
			this.m_tbFilename.Name = "m_tbFilename";
			this.m_tbFilename.ReadOnly = true;
			this.m_tbFilename.Size = new System.Drawing.Size(220, 20);
			this.m_tbFilename.TabIndex = 10;
			// 
			// m_bSelectFile
			// 
			this.m_bSelectFile.Location = new System.Drawing.Point(354, 142);
			this.m_bSelectFile.Name = "m_bSelectFile";
			this.m_bSelectFile.Size = new System.Drawing.Size(30, 23);
			this.m_bSelectFile.TabIndex = 11;
			this.m_bSelectFile.Text = "...";
			this.m_bSelectFile.Click += new System.EventHandler(this.m_bSelectFile_Click);
			// 
			// labelPreview
			// 
			this.labelPreview.Location = new System.Drawing.Point(8, 181);
			this.labelPreview.Name = "labelPreview";
			this.labelPreview.Size = new System.Drawing.Size(100, 16);
			this.labelPreview.TabIndex = 12;
			this.labelPreview.Text = "Preview:";
			// 
			// pictureBox16
			// 
			this.pictureBox16.Location = new System.Drawing.Point(112, 180);
			this.pictureBox16.Name = "pictureBox16";
			this.pictureBox16.Size = new System.Drawing.Size(16, 16);
			this.pictureBox16.TabIndex = 13;
			this.pictureBox16.TabStop = false;
			// 
			// pictureBox24
			// 
			this.pictureBox24.Location = new System.Drawing.Point(140, 176);
			this.pictureBox24.Name = "pictureBox24";
			this.pictureBox24.Size = new System.Drawing.Size(24, 24);
			this.pictureBox24.TabIndex = 14;
			this.pictureBox24.TabStop = false;
			// 
			// m_bOK
			// 
			this.m_bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_bOK.Location = new System.Drawing.Point(228, 212);
			this.m_bOK.Name = "m_bOK";
			this.m_bOK.Size = new System.Drawing.Size(75, 23);
			this.m_bOK.TabIndex = 15;
			this.m_bOK.Text = "OK";
			this.m_bOK.Click += new System.EventHandler(this.m_bOK_Click);
			// 
			// m_bCancel
			// 
			this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_bCancel.Location = new System.Drawing.Point(309, 212);
			this.m_bCancel.Name = "m_bCancel";
			this.m_bCancel.Size = new System.Drawing.Size(75, 23);
			this.m_bCancel.TabIndex = 16;
			this.m_bCancel.Text = "Cancel";
			// 
			// CustomIconDialog
			// 
			this.AcceptButton = this.m_bOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_bCancel;
			this.ClientSize = new System.Drawing.Size(392, 243);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.m_tbName);
			this.Controls.Add(this.labelType);
			this.Controls.Add(this.m_rbCustomIcon);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.m_tbText);
			this.Controls.Add(this.labelBackground);
			this.Controls.Add(this.m_bBgColor1);
			this.Controls.Add(this.m_bBgColor2);
			this.Controls.Add(this.m_rbFromFile);
			this.Controls.Add(this.m_tbFilename);
			this.Controls.Add(this.m_bSelectFile);
			this.Controls.Add(this.labelPreview);
			this.Controls.Add(this.pictureBox16);
			this.Controls.Add(this.pictureBox24);
			this.Controls.Add(this.m_bOK);
			this.Controls.Add(this.m_bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomIconDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CustomIconDialog";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

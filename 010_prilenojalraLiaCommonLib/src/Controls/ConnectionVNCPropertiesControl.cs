/*
 * Binds a ConnectionVNCParams object to the VNC settings controls and back. The Params setter
 * copies each value into the controls and reapplies the enable/disable rules. The getter reads the
 * controls back into the same stored instance and returns it. Proxy credentials come from a copy
 * of the credential tree supplied by the TreeNodeHelper and are shown as a drop-down tree; the
 * chosen node's id is kept in m_SelectedCredId, where 0 means none. Event handlers keep the VNC
 * port in range by reverting to the last accepted text, and they enable or disable dependent
 * controls.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Properties;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
	public partial class ConnectionVNCPropertiesControl : UserControl
	{
		#region members

		/// <summary>
		/// The getter writes the control values into this same instance and returns it, so a caller
		/// holding an earlier result sees it change on the next read.
		/// </summary>
		private prileno.jalraLiaCommonLib.Params.ConnectionVNCParams m_Params;
		/// <summary>
		/// The last port text that passed validation; m_tbVNCPort_TextChanged restores it when new
		/// input is rejected.
		/// </summary>
		private string m_previousVNCPort;

		/// <summary>
		/// Stays null when the helper returns no copy of the credentials root.
		/// </summary>
		private TreeNodeCollection credTreeNodes;
		/// <summary>
		/// A value of 0 means the None entry is selected; any positive value is the Id of the
		/// chosen credential node.
		/// </summary>
		private int m_SelectedCredId = 0;
		private TreeNodeHelper m_TreeNodeHelper;

		#endregion

		#region constructor

		/// <summary>
		/// The helper must be stored before FillCredLists runs. InitializeComponent must come first
		/// because LoadResources and FillCredLists use the controls it creates. m_Params starts as
		/// a fresh default object until the setter replaces it.
		/// </summary>
		public ConnectionVNCPropertiesControl(TreeNodeHelper treeNodeHelper)
		{
			this.m_TreeNodeHelper = treeNodeHelper;
			InitializeComponent();

			LoadResources();

			this.FillCredLists();
			this.treeView1.KeyDown += new KeyEventHandler(this.treeView1_KeyDown);
			this.treeView1.DoubleClick += new EventHandler(this.treeView1_DoubleClick);

			this.m_Params = new prileno.jalraLiaCommonLib.Params.ConnectionVNCParams();
		}

		// will load the cred member lists from the trees
		private void FillCredLists()
		{
			// The type collection supplies both the image index for the None entry and the
			// ImageList for the whole tree.
			NodeObjectTypeCollection typeCol = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);
			int imageIndex = typeCol.GetItem(ObjectTypes.jalraLia_Credentials_Root).ImageIndex;
			this.treeView1.Nodes.Clear();
			// The None entry has no Tag, so treeView1_DoubleClick recognises it by its text
			// instead.
			this.treeView1.Nodes.Add(new TreeNode(Resources.ComboBox_None_Text,imageIndex,imageIndex));

			// The nodes of this copy are added straight into treeView1 and also kept in
			// credTreeNodes. SelectItemInTreeView relies on that when it makes a found node the
			// tree's selection.
			TreeNode copyOfInternalNode = this.m_TreeNodeHelper.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_Credentials_Root);
			if(copyOfInternalNode != null)
			{
				this.credTreeNodes = copyOfInternalNode.Nodes;

				foreach (TreeNode tn in this.credTreeNodes)
				{
					this.treeView1.Nodes.Add(tn);
				}
			}

			this.treeView1.ImageList = typeCol.Images;
			this.treeView1.ExpandAll();

			// During construction the id is still 0, so this step makes no selection.
			if (this.m_SelectedCredId > 0)
			{
				this.SelectItemInTreeView(this.m_SelectedCredId);
			}
		}

		/// <summary>
		/// Enter (key value 13) and Space (key value 32) both act as a double-click, so a
		/// credential can be chosen from the keyboard.
		/// </summary>
		private void treeView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 13) // Enter
			{
				// do the same as in double click
				treeView1_DoubleClick(null,null);
				return;
			}

			if (e.KeyValue == 32) // Space
			{
				// do the same as in double click
				treeView1_DoubleClick(null,null);
			}
		}

		/// <summary>
		/// Only nodes whose items are of the two credential object types, or the None entry, are
		/// accepted. Any other node leaves the drop-down open and the selection unchanged. sender
		/// and e are not read, so the keyboard handler can pass null.
		/// </summary>
		private void treeView1_DoubleClick(object sender, EventArgs e)
		{
			if (this.treeView1.SelectedNode == null)
			{
				return;
			}

			// close the drop down if a credential item is double clicked.
			if (this.treeView1.SelectedNode.Tag is ITreeNodeItem)
			{	
				ITreeNodeItem selNodeItem = (ITreeNodeItem)this.treeView1.SelectedNode.Tag;
				if (selNodeItem.ObjectType == ObjectTypes.jalraLia_CredentialsPublic
					|| selNodeItem.ObjectType == ObjectTypes.vRemoteDeskKey)
				{
					//set and close
					this.winTextBox1.TextBoxArea.Text = selNodeItem.Text;
					this.winTextBox1.DroppedDown = false;
					this.m_SelectedCredId = selNodeItem.Id;
				}
			}
			else 
			{
				if (this.treeView1.SelectedNode.Text == Resources.ComboBox_None_Text)
				{
					//set and close
					this.winTextBox1.TextBoxArea.Text = Resources.ComboBox_None_Text;
					this.winTextBox1.DroppedDown = false;
					this.m_SelectedCredId = 0;
				}
			}
		}

		/// <summary>
		/// An id of 0 or less, or an id not found, resets the display to None and the id to 0. For
		/// example, a stored id of 7 that no longer exists makes the getter later write 0.
		/// </summary>
		private void SelectItemInTreeView(int id)
		{
			TreeNode tn = null;
			if (id > 0)
			{
				tn = TreeNodeHelper.FindTreeNodeItem(this.credTreeNodes,id);
			}

			if (tn == null)
			{
				this.winTextBox1.TextBoxArea.Text = Resources.ComboBox_None_Text;
				this.m_SelectedCredId = 0;
				return;
			}

			this.winTextBox1.TextBoxArea.Text = tn.Text;
			this.treeView1.SelectedNode = tn;
			this.m_SelectedCredId = ((ITreeNodeItem)tn.Tag).Id;
		}
		#endregion


		#region public properties
		/// <summary>
		/// A write-only property: setting it to true disables only the VNC port box.
		/// </summary>
		public bool CsvMode
		{
			set 
			{
				this.m_tbVNCPort.Enabled = !value;
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// Each combo's item order matters because Params casts SelectedIndex to and from the
		/// matching enums. The item at position n stands for enum value n, so reordering or
		/// inserting items changes what is stored.
		/// </summary>
		private void LoadResources()
		{
			this.groupBoxConnection.Text = Resources.ConnectionVNCProperties_GroupBoxConnection_Text;
			this.labelVNCPort.Text = Resources.ConnectionVNCProperties_LabelVNCPort_Text;
			this.labelAuthentication.Text = Resources.ConnectionVNCProperties_LabelAuthentication_Text;
			this.m_cbAuthentication.Items.Clear();
			this.m_cbAuthentication.Items.Add(Resources.ConnectionVNCProperties_Authentication_VNC_Text);
			this.m_cbAuthentication.Items.Add(Resources.ConnectionVNCProperties_Authentication_MSWIN_Text);
			this.labelEncoding.Text = Resources.ConnectionVNCProperties_LabelEncoding_Text;
			this.m_cbEncoding.Items.Clear();
			this.m_cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_RAW_Text);
			this.m_cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_RRE_Text);
			this.m_cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_CORRE_Text);
			this.m_cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_HEXTILE_Text);
			this.m_cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_ZLIB_Text);
			this.m_cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_TIGHT_Text);
			this.m_cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_ZLIBHEX_Text);
			this.m_cbEncoding.Items.Add(Resources.ConnectionVNCProperties_Encoding_ZRLE_Text);
			this.m_cbCopyRect.Text = Resources.ConnectionVNCProperties_CheckBoxCopyRect_Text;
			this.m_cbSharedConnection.Text = Resources.ConnectionVNCProperties_CheckBoxSharedConnection_Text;
			this.m_cbViewOnly.Text = Resources.ConnectionVNCProperties_CheckBoxViewOnly_Text;
			this.groupBoxMouse.Text = Resources.ConnectionVNCProperties_GroupBoxMouse_Text;
			this.labelCursor.Text = Resources.ConnectionVNCProperties_LabelCursor_Text;
			this.m_cbCursor.Items.Clear();
			this.m_cbCursor.Items.Add(Resources.ConnectionVNCProperties_Cursor_TrackLocally_Text);
			this.m_cbCursor.Items.Add(Resources.ConnectionVNCProperties_Cursor_RemoteDeal_Text);
			this.m_cbCursor.Items.Add(Resources.ConnectionVNCProperties_Cursor_DontShow_Text);
			this.labelCursorShape.Text = Resources.ConnectionVNCProperties_LabelCursorShape_Text;
			this.m_cbCursorShape.Items.Clear();
			this.m_cbCursorShape.Items.Add(Resources.ConnectionVNCProperties_CursorShape_NoCursor_Text);
			this.m_cbCursorShape.Items.Add(Resources.ConnectionVNCProperties_CursorShape_DotCursor_Text);
			this.m_cbCursorShape.Items.Add(Resources.ConnectionVNCProperties_CursorShape_NormalCursor_Text);
			this.m_lbAutzoSizeMode.Text = Resources.ConnectionVNCProperties_AutoSizeMode_Text;
			this.m_cbAutoSizeMode.Items.Clear();
			this.m_cbAutoSizeMode.Items.Add(Resources.ConnectionVNCProperties_AutoSizeMode_FreeAutoSize_Text);
			this.m_cbAutoSizeMode.Items.Add(Resources.ConnectionVNCProperties_AutoSizeMode_AspectAutoSize_Text);
			this.m_cbAutoSizeMode.Items.Add(Resources.ConnectionVNCProperties_AutoSizeMode_NoAutoSize_Text);
			this.groupBoxExperience.Text = Resources.ConnectionVNCProperties_GroupBoxExperience_Text;
			this.m_cbCustomCompression.Text = Resources.ConnectionVNCProperties_CheckBoxCustomCompression_Text;
			this.m_cbJPEGCompression.Text = Resources.ConnectionVNCProperties_CheckBoxJPEGCompression_Text;
			this.m_cb8BitColor.Text = Resources.ConnectionVNCProperties_CheckBox8BitColor_Text;
			this.m_cb3Button.Text = Resources.ConnectionVNCProperties_CheckBox3Button_Text;
			this.m_cbSwapButtons.Text = Resources.ConnectionVNCProperties_CheckBoxSwapButtons_Text;
			this.m_cbClipboard.Text = Resources.ConnectionVNCProperties_CheckBoxClipboard_Text;
			// The range labels are taken from the sliders themselves: 1 to 9 for custom
			// compression and 0 to 9 for JPEG.
			this.labelCustomCompressionMin.Text = this.m_tbCustomComp.Minimum.ToString();
			this.labelCustomCompressionMax.Text = this.m_tbCustomComp.Maximum.ToString();
			this.labelJpegCompressionMin.Text = this.m_tbJPEGComp.Minimum.ToString();
			this.labelJpegCompressionMax.Text = this.m_tbJPEGComp.Maximum.ToString();
			this.comboBoxProxyType.Items.Clear();
			this.comboBoxProxyType.Items.Add(Resources.ConnectionVNCProperties_ProxyType_None_Text);
			this.comboBoxProxyType.Items.Add(Resources.ConnectionVNCProperties_ProxyType_SOCKS5_Text);
			this.comboBoxProxyType.Items.Add(Resources.ConnectionVNCProperties_ProxyType_HTTP_Text);
			this.comboBoxProxyType.Items.Add(Resources.ConnectionVNCProperties_ProxyType_ULTRAVNC_Text);
			this.comboBoxDSMKeyStorage.Items.Clear();
			this.comboBoxDSMKeyStorage.Items.Add(Resources.ConnectionVNCProperties_KeyStorage_None_Text);
			this.comboBoxDSMKeyStorage.Items.Add(Resources.ConnectionVNCProperties_KeyStorage_File_Text);
			this.comboBoxDSMKeyStorage.Items.Add(Resources.ConnectionVNCProperties_KeyStorage_Hex_Text);
			this.groupBoxProxySettings.Text = Resources.ConnectionVNCProperties_GroupBoxProxySettings_Text;
			this.labelProxyCredentials.Text = Resources.ConnectionVNCProperties_LabelProxyCredentials_Text;
			this.labelProxyType.Text = Resources.ConnectionVNCProperties_LabelProxyType_Text;
			this.labelProxyIP.Text = Resources.ConnectionVNCProperties_LabelProxyIPAdress_Text;
			this.labelProxyPort.Text = Resources.ConnectionVNCProperties_LabelProxyPort_Text;
			this.groupBoxUltraVNCEncryption.Text = Resources.ConnectionVNCProperties_UltraVNCEncryption_Text;
			this.m_cbDsmEncryption.Text = Resources.ConnectionVNCProperties_DSMEncryptionEnabled;
			this.labelDSMKeyStorage.Text = Resources.ConnectionVNCProperties_KeyStorage_Text;
			this.labelDSMKeyPath.Text = Resources.ConnectionVNCProperties_KeyPath_Text;
			this.labelDSMKeyHex.Text = Resources.ConnectionVNCProperties_KeyHex_Text;

			this.toolTip1.Popup += new PopupEventHandler(this.toolTip1_Popup);
		}

		/// <summary>
		/// Just before the tip shows, this resets its text to the slider's current value; without
		/// it the tip would keep showing the designer's "1".
		/// </summary>
		private void toolTip1_Popup(object sender, PopupEventArgs e)
		{
			if(e.AssociatedControl == this.m_tbJPEGComp)
			{
				this.toolTip1.SetToolTip(this.m_tbJPEGComp, this.m_tbJPEGComp.Value.ToString());
			}
			else if(e.AssociatedControl == this.m_tbCustomComp)
			{
				this.toolTip1.SetToolTip(this.m_tbCustomComp, this.m_tbCustomComp.Value.ToString());
			}
		}

		#endregion

		#region public methods
		public prileno.jalraLiaCommonLib.Params.ConnectionVNCParams Params
		{
			get
			{
				this.m_Params.Port = this.m_tbVNCPort.Text;
				// When a combo has no selection its SelectedIndex is -1, and that value is what
				// gets cast here.
				this.m_Params.Authentication = (prileno.jalraLiaCommonLib.Params.VNCAuthentication)this.m_cbAuthentication.SelectedIndex;
				this.m_Params.Encoding = (prileno.jalraLiaCommonLib.Params.VNCEncoding)this.m_cbEncoding.SelectedIndex;
				this.m_Params.CopyRect = this.m_cbCopyRect.Checked;
				this.m_Params.SharedConnection = this.m_cbSharedConnection.Checked;
				this.m_Params.ViewOnly = this.m_cbViewOnly.Checked;
				this.m_Params.Cursor = (prileno.jalraLiaCommonLib.Params.VNCCursor)this.m_cbCursor.SelectedIndex;
				this.m_Params.CursorShape = (prileno.jalraLiaCommonLib.Params.VNCCursorShape)this.m_cbCursorShape.SelectedIndex;
				this.m_Params.AutoSizeMode = (prileno.jalraLiaCommonLib.Params.VNCAutoSizeMode)this.m_cbAutoSizeMode.SelectedIndex;
				this.m_Params.CustomCompression = this.m_cbCustomCompression.Checked;
				this.m_Params.CustomCompressionValue = this.m_tbCustomComp.Value;
				this.m_Params.JPEGCompression = this.m_cbJPEGCompression.Checked;
				this.m_Params.JPEGCompressionValue = this.m_tbJPEGComp.Value;
				this.m_Params.Enable8BitColor = this.m_cb8BitColor.Checked;
				this.m_Params.Emulate3Button = this.m_cb3Button.Checked;
				this.m_Params.SwapButtons = this.m_cbSwapButtons.Checked;
				this.m_Params.Clipboard = this.m_cbClipboard.Checked;
				this.m_Params.ProxyType = (prileno.jalraLiaCommonLib.Params.VNCProxyType)this.comboBoxProxyType.SelectedIndex;
				int proxyPort;
				// The proxy port is replaced only when the text parses. Empty text leaves the
				// previous ProxyPort in place. The mask limits it to five digits, so the parse
				// cannot overflow.
				if (int.TryParse(this.maskedTextBoxProxyPort.Text, out proxyPort))
				{
					this.m_Params.ProxyPort = proxyPort;
				}
				this.m_Params.ProxyIP = this.textBoxProxyIPAdress.Text;
				this.m_Params.ProxyCredentialsId = this.m_SelectedCredId;
				this.m_Params.DSMKeyPath = this.textBoxDSMKeyPath.Text;
				// The storage mode comes only from the encryption checkbox, File when checked and
				// None otherwise. The key storage combo and the hex box are not read.
				this.m_Params.DSMKeyStorage = this.m_cbDsmEncryption.Checked ? prileno.jalraLiaCommonLib.Params.VNCDSMKeyStorage.File : prileno.jalraLiaCommonLib.Params.VNCDSMKeyStorage.None;

				return this.m_Params;
			}
			set
			{
				this.m_Params = value;
				// Setting Text raises m_tbVNCPort_TextChanged first. The next line then records
				// the loaded port as the accepted value whatever that handler did.
				this.m_tbVNCPort.Text = value.Port;
				this.m_previousVNCPort = value.Port;
				// SelectedIndex throws ArgumentOutOfRangeException for a value past the item list
				// filled in LoadResources, so each enum value must fit its combo's item count.
				this.m_cbAuthentication.SelectedIndex = (int)value.Authentication;
				this.m_cbEncoding.SelectedIndex = (int)value.Encoding;
				this.m_cbCopyRect.Checked = value.CopyRect;
				this.m_cbSharedConnection.Checked = value.SharedConnection;
				this.m_cbViewOnly.Checked = value.ViewOnly;
				this.m_cbCursor.SelectedIndex = (int)value.Cursor;
				this.m_cbCursorShape.SelectedIndex = (int)value.CursorShape;
				this.m_cbAutoSizeMode.SelectedIndex = (int)value.AutoSizeMode;
				this.m_cbCustomCompression.Checked = value.CustomCompression;
				// CheckedChanged fires only when the state actually changes. Calling the switch
				// directly makes sure the slider's enabled state matches even when the loaded
				// value equals the current one.
				this.SwitchCustomCompressionEnabledState();
				// TrackBar.Value throws ArgumentOutOfRangeException outside its range, so the
				// value must be 1 to 9 here and 0 to 9 for the JPEG slider.
				this.m_tbCustomComp.Value = value.CustomCompressionValue;
				this.m_cbJPEGCompression.Checked = value.JPEGCompression;
				this.SwitchJpegCompressionEnabledState();
				this.m_tbJPEGComp.Value = value.JPEGCompressionValue;
				this.m_cb8BitColor.Checked = value.Enable8BitColor;
				this.m_cb3Button.Checked = value.Emulate3Button;
				this.m_cbSwapButtons.Checked = value.SwapButtons;
				this.m_cbClipboard.Checked = value.Clipboard;
				// A change of index raises comboBoxProxyType_SelectedIndexChanged, which enables
				// or disables the proxy fields.
				this.comboBoxProxyType.SelectedIndex = (int)value.ProxyType;
				this.maskedTextBoxProxyPort.Text = value.ProxyPort.ToString();
				this.textBoxProxyIPAdress.Text = value.ProxyIP;
				// An unknown or zero id falls back to None and resets the selected id to 0.
				this.SelectItemInTreeView(value.ProxyCredentialsId);
				this.m_cbDsmEncryption.Checked = value.DSMKeyStorage == prileno.jalraLiaCommonLib.Params.VNCDSMKeyStorage.File;
				this.textBoxDSMKeyPath.Text = value.DSMKeyPath;

				// The switch is called directly for the same reason as the compression switches:
				// assigning the same Checked value raises no event.
				this.SwitchDsmEncryptionEnabledState();
			}
		}
		#endregion

		#region events
		/// <summary>
		/// Empty text is allowed while typing and is not recorded as accepted. A number from 1 to
		/// 65536 becomes the new accepted value. Anything else, including text Convert.ToInt32
		/// rejects, is replaced with m_previousVNCPort. For example, with "5900" accepted, typing
		/// "0" puts back "5900". That raises this handler again, which accepts it.
		/// </summary>
		private void m_tbVNCPort_TextChanged(object sender, EventArgs e)
		{
			// Check if nothing was typed in or when Tab has been pressed.
			if (this.m_tbVNCPort.Text == null || this.m_tbVNCPort.Text == string.Empty)
			{
				return;
			}

			// allow VNC port values from 1 to 65536 only.
			int val=0;
			try
			{
				val = Convert.ToInt32(this.m_tbVNCPort.Text);
				if(val <= 65536 && val >= 1)
				{
					// all ok, save this port.
				}
				else
				{
					this.m_tbVNCPort.Text = this.m_previousVNCPort;
					return;
				}
			}
			catch(Exception)
			{
				this.m_tbVNCPort.Text = this.m_previousVNCPort;
				return;
			}
			this.m_previousVNCPort = this.m_tbVNCPort.Text;
		}

		/// <summary>
		/// Space is swallowed so the mask never fills a position with a blank.
		/// </summary>
		private void m_tbVNCPort_KeyDown(object sender, KeyEventArgs e)
		{
			// no space allowed as a number
			if (e.KeyCode == Keys.Space)
			{
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Index 0 is the None proxy type and disables every proxy field and label, leaving only
		/// the type combo enabled. Any other index, including -1, enables them.
		/// </summary>
		private void comboBoxProxyType_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool enabled = !(this.comboBoxProxyType.SelectedIndex == 0);
			this.labelProxyIP.Enabled = enabled;
			this.labelProxyPort.Enabled = enabled;
			this.labelProxyType.Enabled = enabled;
			this.labelProxyCredentials.Enabled = enabled;
			this.textBoxProxyIPAdress.Enabled = enabled;
			this.maskedTextBoxProxyPort.Enabled = enabled;
			this.winTextBox1.Enabled = enabled;
		}

		private void comboBoxDSMKeyStorage_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void textBoxDSMKeyHex_KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// The slider and its min/max labels follow the checkbox; the same pattern is repeated for
		/// JPEG below.
		/// </summary>
		private void SwitchCustomCompressionEnabledState()
		{
			// enable/disable the controls
			this.m_tbCustomComp.Enabled = this.m_cbCustomCompression.Checked;
			this.labelCustomCompressionMax.Enabled = this.m_cbCustomCompression.Checked;
			this.labelCustomCompressionMin.Enabled = this.m_cbCustomCompression.Checked;
		}

		private void SwitchJpegCompressionEnabledState()
		{
			// enable/disable the controls
			this.m_tbJPEGComp.Enabled = this.m_cbJPEGCompression.Checked;
			this.labelJpegCompressionMax.Enabled = this.m_cbJPEGCompression.Checked;
			this.labelJpegCompressionMin.Enabled = this.m_cbJPEGCompression.Checked;
		}

		/// <summary>
		/// Only the key path label, the key path text box and the browse button follow the
		/// checkbox.
		/// </summary>
		private void SwitchDsmEncryptionEnabledState()
		{
			// enable/disable the controls
			this.labelDSMKeyPath.Enabled = this.m_cbDsmEncryption.Checked;
			this.textBoxDSMKeyPath.Enabled = this.m_cbDsmEncryption.Checked;
			this.buttonBrowse.Enabled = this.m_cbDsmEncryption.Checked;
		}

		private void m_cbCustomCompression_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SwitchCustomCompressionEnabledState();
		}

		private void m_cbJPEGCompression_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SwitchJpegCompressionEnabledState();
		}

		/// <summary>
		/// Any existing path preloads the dialog. A result replaces the path only when OK is
		/// pressed with a non-empty name. RestoreDirectory puts the current directory back once the
		/// dialog closes.
		/// </summary>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
			{
				openFileDialog1.RestoreDirectory = true;
				openFileDialog1.Filter = "RC4 key files (*.key)|*.key|All files (*.*)|*.*";
				if(this.textBoxDSMKeyPath.Text != string.Empty)
				{
					openFileDialog1.FileName = this.textBoxDSMKeyPath.Text;
				}

				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					if(openFileDialog1.FileName != string.Empty)
					{
						this.textBoxDSMKeyPath.Text = openFileDialog1.FileName;
					}
				}
			}
		}

		private void m_cbDsmEncryption_CheckedChanged(object sender, EventArgs e)
		{
			this.SwitchDsmEncryptionEnabledState();
		}

		#endregion
	}
}

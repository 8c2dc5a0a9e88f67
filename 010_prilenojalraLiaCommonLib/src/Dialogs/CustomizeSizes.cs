/*
 * Edits the list of offered desktop sizes in m_Sizes, which is loaded from the user preferences or
 * filled with the default sizes. Add, Remove and Reset change only m_Sizes, and each of them then
 * calls FillList to sort the list and rebuild the list box from it. Selecting an entry copies its
 * width and height into the two number boxes so a similar size can be added. m_bOK_Click writes
 * the whole list back to the user preference page and sets Saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Dialogs
{
	/// <summary>
	/// Edits the list of desktop sizes offered for connections (the user preference
	/// jalraLia_WindowSizes, the default sizes while none is stored). The list is stored only when
	/// the dialog is closed with OK; Saved tells the caller so.
	/// </summary>
	public class CustomizeSizes : System.Windows.Forms.Form
	{
		#region Private Members

		private bool m_Saved;
		/// <summary>
		/// The working list; the list box only mirrors it and is rebuilt from it after every
		/// change.
		/// </summary>
		private List<SizeComboItem> m_Sizes;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox m_lbSizes;
		private System.Windows.Forms.Label labelResX;
		private System.Windows.Forms.NumericUpDown m_nudResX;
		private System.Windows.Forms.Label labelResY;
		private System.Windows.Forms.NumericUpDown m_nudResY;
		private System.Windows.Forms.Button m_bAdd;
		private System.Windows.Forms.Button m_bRemove;
		private System.Windows.Forms.Button m_bReset;
		private System.Windows.Forms.Button m_bOK;
		private System.Windows.Forms.Button m_bCancel;
		private System.Windows.Forms.ToolTip toolTip1;

		#endregion

		#region Constructors

		public CustomizeSizes()
		{
			InitializeComponent();
			LoadResources();

			m_Sizes = (List<SizeComboItem>)GetPreferences.GetValueAsObject(PreferencesTypes.jalraLia_WindowSizes, typeof(List<SizeComboItem>), false);
			if (m_Sizes == null)
			{
				m_Sizes = SizeComboItem.DefaultSizes();
			}
			FillList();
		}

		#endregion

		#region Resources

		private void LoadResources()
		{
			this.Text = Properties.Resources.ConnectionGeneralProperties_CustomSizes_Title;
			labelResX.Text = Properties.Resources.ConnectionGeneralProperties_CustomSizes_ResX_Text;
			labelResY.Text = Properties.Resources.ConnectionGeneralProperties_CustomSizes_ResY_Text;
			m_bAdd.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAdd);
			m_bRemove.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonRemove);
			m_bReset.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Reset);
			m_bOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			m_bCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
			toolTip1.SetToolTip(m_bReset, Properties.Resources.ConnectionGeneralProperties_ResetSizes_Tooltip);
		}

		#endregion

		#region Properties

		/// <summary>
		/// True when the list was stored (the dialog was closed with OK).
		/// </summary>
		public bool Saved
		{
			get { return m_Saved; }
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Shows the sizes sorted by width, then height.
		/// </summary>
		private void FillList()
		{
			// The sort uses SizeComboItem's own comparison. Rebuilding drops the selection, so
			// Remove is disabled until an entry is selected again.
			m_Sizes.Sort();
			m_lbSizes.Items.Clear();
			foreach (SizeComboItem size in m_Sizes)
			{
				m_lbSizes.Items.Add(size);
			}
			m_bRemove.Enabled = false;
		}

		/// <summary>
		/// Adds the size entered, unless the list has it already.
		/// </summary>
		private void m_bAdd_Click(object sender, EventArgs e)
		{
			// The number boxes keep both values between 200 and 8192. Contains relies on
			// SizeComboItem's equality, so adding 1024 x 768 twice keeps one entry. Either way the
			// matching entry is then selected, which enables Remove.
			SizeComboItem size = new SizeComboItem((int)m_nudResX.Value, (int)m_nudResY.Value);
			if (!m_Sizes.Contains(size))
			{
				m_Sizes.Add(size);
				FillList();
			}
			m_lbSizes.SelectedItem = size;
		}

		private void m_bRemove_Click(object sender, EventArgs e)
		{
			// Remove is enabled only while an entry is selected, so SelectedItem holds a size
			// here.
			m_Sizes.Remove((SizeComboItem)m_lbSizes.SelectedItem);
			FillList();
		}

		/// <summary>
		/// Puts the default sizes back in the list.
		/// </summary>
		private void m_bReset_Click(object sender, EventArgs e)
		{
			// Replaces the whole list; like every change, it is stored only on OK.
			m_Sizes = SizeComboItem.DefaultSizes();
			FillList();
		}

		/// <summary>
		/// A selected size can be removed, and its values are shown for editing a new one.
		/// </summary>
		private void m_lbSizes_SelectedIndexChanged(object sender, EventArgs e)
		{
			SizeComboItem size = m_lbSizes.SelectedItem as SizeComboItem;
			m_bRemove.Enabled = (size != null);
			if (size != null)
			{
				// A stored size may lie outside the boxes' range of 200 to 8192, and setting Value
				// out of range throws. Example: a stored width of 10000 shows as 8192.
				m_nudResX.Value = Math.Max(m_nudResX.Minimum, Math.Min(m_nudResX.Maximum, size.ResX));
				m_nudResY.Value = Math.Max(m_nudResY.Minimum, Math.Min(m_nudResY.Maximum, size.ResY));
			}
		}

		private void m_bOK_Click(object sender, EventArgs e)
		{
			// Stores the list in the order the last FillList sorted it. This runs before the form
			// closes with the DialogResult.OK set on the button.
			ConfigDb.SaveConfigurationValue(PreferencesTypes.jalraLia_WindowSizes, m_Sizes, typeof(List<SizeComboItem>), PreferencesPageTypes.User);
			m_Saved = true;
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
		/// components is created first so the tooltip belongs to it and is disposed with the form.
		/// The number boxes start at 1024 x 768.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_lbSizes = new System.Windows.Forms.ListBox();
			this.labelResX = new System.Windows.Forms.Label();
			this.m_nudResX = new System.Windows.Forms.NumericUpDown();
			this.labelResY = new System.Windows.Forms.Label();
			this.m_nudResY = new System.Windows.Forms.NumericUpDown();
			this.m_bAdd = new System.Windows.Forms.Button();
			this.m_bRemove = new System.Windows.Forms.Button();
			this.m_bReset = new System.Windows.Forms.Button();
			this.m_bOK = new System.Windows.Forms.Button();
			this.m_bCancel = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_nudResX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_nudResY)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lbSizes
			// 
			this.m_lbSizes.DisplayMember = "DisplayText";
			this.m_lbSizes.FormattingEnabled = true;
			this.m_lbSizes.Location = new System.Drawing.Point(8, 8);
			this.m_lbSizes.Name = "m_lbSizes";
			this.m_lbSizes.Size = new System.Drawing.Size(160, 225);
			this.m_lbSizes.TabIndex = 0;
			this.m_lbSizes.SelectedIndexChanged += new System.EventHandler(this.m_lbSizes_SelectedIndexChanged);
			// 
			// labelResX
			// 
			this.labelResX.Location = new System.Drawing.Point(176, 10);
			this.labelResX.Name = "labelResX";
			this.labelResX.Size = new System.Drawing.Size(60, 16);
			this.labelResX.TabIndex = 1;
			this.labelResX.Text = "Width";
			// 
			// m_nudResX
			// 
			this.m_nudResX.Location = new System.Drawing.Point(240, 8);
			this.m_nudResX.Maximum = new decimal(new int[] { 8192, 0, 0, 0 });
			this.m_nudResX.Minimum = new decimal(new int[] { 200, 0, 0, 0 });
			this.m_nudResX.Name = "m_nudResX";
			this.m_nudResX.Size = new System.Drawing.Size(75, 20);
			this.m_nudResX.TabIndex = 2;
			this.m_nudResX.Value = new decimal(new int[] { 1024, 0, 0, 0 });
			// 
			// labelResY
			// 
			this.labelResY.Location = new System.Drawing.Point(176, 36);
			this.labelResY.Name = "labelResY";
			this.labelResY.Size = new System.Drawing.Size(60, 16);
			this.labelResY.TabIndex = 3;
			this.labelResY.Text = "Height";
			// 
			// m_nudResY
			// 
			this.m_nudResY.Location = new System.Drawing.Point(240, 34);
			this.m_nudResY.Maximum = new decimal(new int[] { 8192, 0, 0, 0 });
			this.m_nudResY.Minimum = new decimal(new int[] { 200, 0, 0, 0 });
			this.m_nudResY.Name = "m_nudResY";
			this.m_nudResY.Size = new System.Drawing.Size(75, 20);
			this.m_nudResY.TabIndex = 4;
			this.m_nudResY.Value = new decimal(new int[] { 768, 0, 0, 0 });
			// 
			// m_bAdd
			// 
			this.m_bAdd.Location = new System.Drawing.Point(240, 62);
			this.m_bAdd.Name = "m_bAdd";
			this.m_bAdd.Size = new System.Drawing.Size(75, 23);
			this.m_bAdd.TabIndex = 5;
			this.m_bAdd.Text = "Add";
			this.m_bAdd.Click += new System.EventHandler(this.m_bAdd_Click);
			// 
			// m_bRemove
			// 
			this.m_bRemove.Location = new System.Drawing.Point(240, 91);
			this.m_bRemove.Name = "m_bRemove";
			this.m_bRemove.Size = new System.Drawing.Size(75, 23);
			this.m_bRemove.TabIndex = 6;
			this.m_bRemove.Text = "Remove";
			this.m_bRemove.Click += new System.EventHandler(this.m_bRemove_Click);
			// 
			// m_bReset
			// 
			this.m_bReset.Location = new System.Drawing.Point(240, 120);
			this.m_bReset.Name = "m_bReset";
			this.m_bReset.Size = new System.Drawing.Size(75, 23);
			this.m_bReset.TabIndex = 7;
			this.m_bReset.Text = "Reset";
			this.m_bReset.Click += new System.EventHandler(this.m_bReset_Click);
			// 
			// m_bOK
			// 
			this.m_bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_bOK.Location = new System.Drawing.Point(159, 243);
			this.m_bOK.Name = "m_bOK";
			this.m_bOK.Size = new System.Drawing.Size(75, 23);
			this.m_bOK.TabIndex = 8;
			this.m_bOK.Text = "OK";
			this.m_bOK.Click += new System.EventHandler(this.m_bOK_Click);
			// 
			// m_bCancel
			// 
			this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_bCancel.Location = new System.Drawing.Point(240, 243);
			this.m_bCancel.Name = "m_bCancel";
			this.m_bCancel.Size = new System.Drawing.Size(75, 23);
			this.m_bCancel.TabIndex = 9;
			this.m_bCancel.Text = "Cancel";
			// 
			// CustomizeSizes
			// 
			this.AcceptButton = this.m_bOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_bCancel;
			this.ClientSize = new System.Drawing.Size(323, 274);
			this.Controls.Add(this.m_lbSizes);
			this.Controls.Add(this.labelResX);
			this.Controls.Add(this.m_nudResX);
			this.Controls.Add(this.labelResY);
			this.Controls.Add(this.m_nudResY);
			this.Controls.Add(this.m_bAdd);
			this.Controls.Add(this.m_bRemove);
			this.Controls.Add(this.m_bReset);
			this.Controls.Add(this.m_bOK);
			this.Controls.Add(this.m_bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeSizes";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CustomizeSizes";
			((System.ComponentModel.ISupportInitialize)(this.m_nudResX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_nudResY)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}

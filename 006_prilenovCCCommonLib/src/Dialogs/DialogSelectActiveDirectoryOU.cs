/*
 * Shows a modal form where the user picks a node in an Active Directory tree and confirms it with
 * OK or leaves with Cancel. The constructor builds the controls and sets the localized texts. It
 * then passes the OK button and the browser panel to a DialogUsersAndGroupsHelp, which holds the
 * tree. ADTree, LdapSearchFilter and SelectedDirectoryPath all read or write through that helper,
 * and a double-click on the tree acts like OK while OK is enabled.
 */
namespace prileno.vCCCommonLib.Dialogs
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using prileno.vCCAPI.Resources;	
	using prileno.CommonLib.Provider.Directory;
	using commonLib = prileno.CommonLib;

    /// <summary>
    /// DialogSelectActiveDirectoryOU displays a dialog only with the active directory
    /// </summary>
	public class DialogSelectActiveDirectoryOU : Form
	{
		private System.Windows.Forms.Panel panelADBrowser;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label labelHeader;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DialogUsersAndGroupsHelp m_dialogHelp;

        /// <summary>
        /// Constructor of DialogSelectActiveDirectoryOU
        /// </summary>
		public DialogSelectActiveDirectoryOU()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			labelHeader.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogSelectActiveDirectoryOU.LabelHeader.Text");
			buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
			buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
			
			// Must come after InitializeComponent, because the helper receives buttonOK and
			// panelADBrowser, which exist only once the designer code has run.
			m_dialogHelp = new DialogUsersAndGroupsHelp(this, buttonOK, null, panelADBrowser, null, null, null, false, false, ADBrowseType.Computers, null);
			// The handler can only be attached after the helper exists, since the TreeView belongs
			// to the helper's browser.
			m_dialogHelp.m_adBrowser.TreeView.DoubleClick += new EventHandler(this.TreeView_DoubleClick);
		}

		private void TreeView_DoubleClick(object sender, EventArgs e)
		{
			if (this.buttonOK.Enabled)
			{
				// Passing nulls works because buttonOK_Click ignores both of its arguments.
				this.buttonOK_Click(null, null);
			}
		}


		/// <summary>
		/// TreeView for the list of points in the Active Directory
		/// </summary>
		public System.Windows.Forms.TreeView ADTree
		{
			get { return m_dialogHelp.m_adBrowser.TreeView; }
		}

		/// <summary>
		/// The LDAP search filter.
		/// </summary>
		/// <remarks>
		/// Sample: LDAP_OBJECTCATEGORY_GROUP,
		/// </remarks>
		public string LdapSearchFilter
		{
			get { return m_dialogHelp.m_searchFilter; }
			set { m_dialogHelp.m_searchFilter = value; }
		}

		/// <summary>
        /// Name of selection point within the Active Directory
		/// </summary>
		public string SelectedDirectoryPath
		{
			get 
			{
				if (m_dialogHelp.m_adBrowser.TreeView.SelectedNode != null)
				{
					// The cast expects every node's Tag to hold a DirectoryView, and any other Tag
					// throws here.
					DirectoryView dir = (DirectoryView)m_dialogHelp.m_adBrowser.TreeView.SelectedNode.Tag;
					return dir.NodeName;
				}
				else
				{
					// Callers get an empty string, not null, when no node is selected.
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Click buttonOK
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close makes ShowDialog return OK on the double-click
			// path as well as on a button click.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Form-Designer
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogSelectActiveDirectoryOU));
			this.panelADBrowser = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.labelHeader = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelADBrowser
			// 
			this.panelADBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelADBrowser.Location = new System.Drawing.Point(8, 31);
			this.panelADBrowser.Name = "panelADBrowser";
			this.panelADBrowser.Size = new System.Drawing.Size(276, 303);
			this.panelADBrowser.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panelADBrowser);
			this.panel3.Controls.Add(this.labelHeader);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(8);
			this.panel3.Size = new System.Drawing.Size(292, 342);
			this.panel3.TabIndex = 2;
			// 
			// labelHeader
			// 
			this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelHeader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelHeader.Location = new System.Drawing.Point(8, 8);
			this.labelHeader.Name = "labelHeader";
			this.labelHeader.Size = new System.Drawing.Size(276, 23);
			this.labelHeader.TabIndex = 0;
			this.labelHeader.Text = "Select site";
			this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(100, 0);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonOK);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 342);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
			this.panel1.Size = new System.Drawing.Size(292, 31);
			this.panel1.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(188, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(8, 23);
			this.panel2.TabIndex = 2;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(196, 0);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// DialogSelectActiveDirectoryOU
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(292, 373);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogSelectActiveDirectoryOU";
			this.ShowInTaskbar = false;
			this.Text = "Active Directory";
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

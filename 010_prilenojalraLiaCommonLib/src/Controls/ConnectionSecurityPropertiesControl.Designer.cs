namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// Summary description for ConnectionSecurityPropertiesControl.
	/// </summary>
	partial class ConnectionSecurityPropertiesControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_bNew = new System.Windows.Forms.Button();
			this.groupBoxCredentials = new System.Windows.Forms.GroupBox();
			this.panelPersonalCredentials = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.winTextBox2 = new Xceed.Editors.WinTextBox();
			this.dropDownButton2 = new Xceed.Editors.WinButton();
			this.treeView2 = new System.Windows.Forms.TreeView();
			this.m_bEdit = new System.Windows.Forms.Button();
			this.radioButtonPersonal = new System.Windows.Forms.RadioButton();
			this.panelDefaultCredentials = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.winTextBox1 = new Xceed.Editors.WinTextBox();
			this.dropDownButton1 = new Xceed.Editors.WinButton();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.radioButtonDefault = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelUsedCred = new System.Windows.Forms.Label();
			this.radioButtonInherit = new System.Windows.Forms.RadioButton();
			this.groupBoxCredentials.SuspendLayout();
			this.panelPersonalCredentials.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.winTextBox2)).BeginInit();
			this.winTextBox2.SuspendLayout();
			this.panelDefaultCredentials.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.winTextBox1)).BeginInit();
			this.winTextBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_bNew
			// 
			this.m_bNew.Enabled = false;
			this.m_bNew.Location = new System.Drawing.Point( 272, 2 );
			this.m_bNew.Name = "m_bNew";
			this.m_bNew.Size = new System.Drawing.Size( 75, 23 );
			this.m_bNew.TabIndex = 2;
			this.m_bNew.Text = "New";
			this.m_bNew.Click += new System.EventHandler( this.m_bNew_Click );
			// 
			// groupBoxCredentials
			// 
			this.groupBoxCredentials.AutoSize = true;
			this.groupBoxCredentials.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxCredentials.Controls.Add( this.panelPersonalCredentials );
			this.groupBoxCredentials.Controls.Add( this.panelDefaultCredentials );
			this.groupBoxCredentials.Controls.Add( this.panel1 );
			this.groupBoxCredentials.Controls.Add( this.radioButtonInherit );
			this.groupBoxCredentials.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxCredentials.Location = new System.Drawing.Point(8, 8);
			this.groupBoxCredentials.Name = "groupBoxCredentials";
			this.groupBoxCredentials.Padding = new System.Windows.Forms.Padding(10);
			this.groupBoxCredentials.Size = new System.Drawing.Size(506, 188);
			this.groupBoxCredentials.TabIndex = 0;
			this.groupBoxCredentials.TabStop = false;
			this.groupBoxCredentials.Text = "Credentials";
			// 
			// panelPersonalCredentials
			// 
			this.panelPersonalCredentials.Controls.Add( this.panel3 );
			this.panelPersonalCredentials.Controls.Add( this.radioButtonPersonal );
			this.panelPersonalCredentials.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPersonalCredentials.Location = new System.Drawing.Point(10, 119);
			this.panelPersonalCredentials.Name = "panelPersonalCredentials";
			this.panelPersonalCredentials.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.panelPersonalCredentials.Size = new System.Drawing.Size(486, 59);
			this.panelPersonalCredentials.TabIndex = 3;
			// 
			// panel3
			// 
			this.panel3.Controls.Add( this.winTextBox2 );
			this.panel3.Controls.Add( this.m_bEdit );
			this.panel3.Controls.Add( this.m_bNew );
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 22);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(19, 3, 0, 2);
			this.panel3.Size = new System.Drawing.Size(486, 26);
			this.panel3.TabIndex = 3;
			// 
			// winTextBox2
			// 
			this.winTextBox2.Controls.Add( this.dropDownButton2 );
			this.winTextBox2.Dock = System.Windows.Forms.DockStyle.Left;
			this.winTextBox2.DropDownAllowFocus = true;
			this.winTextBox2.DropDownButton = this.dropDownButton2;
			this.winTextBox2.DropDownControl = this.treeView2;
			this.winTextBox2.DropDownMinSize = new System.Drawing.Size(249, 100);
			this.winTextBox2.Location = new System.Drawing.Point(19, 3);
			this.winTextBox2.Name = "winTextBox2";
			this.winTextBox2.Size = new System.Drawing.Size(247, 21);
			this.winTextBox2.TabIndex = 9;
			// 
			// winTextBox2.TextBoxArea
			// 
			this.winTextBox2.TextBoxArea.Name = "";
			this.winTextBox2.TextBoxArea.ReadOnly = true;
			this.winTextBox2.TextBoxArea.TabIndex = 0;
			// 
			// dropDownButton2
			// 
			this.dropDownButton2.BackColor = System.Drawing.SystemColors.Control;
			this.dropDownButton2.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Horizontal, Xceed.Editors.ButtonImageType.DropDownArrow);
			this.dropDownButton2.CanSelect = false;
			this.dropDownButton2.CausesValidation = false;
			this.dropDownButton2.Dock = System.Windows.Forms.DockStyle.Right;
			this.dropDownButton2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dropDownButton2.Location = new System.Drawing.Point(228, 0);
			this.dropDownButton2.Name = "dropDownButton2";
			this.dropDownButton2.Size = new System.Drawing.Size(17, 19);
			this.dropDownButton2.TabIndex = 1;
			// 
			// treeView2
			// 
			this.treeView2.HideSelection = false;
			this.treeView2.LineColor = System.Drawing.Color.Empty;
			this.treeView2.Location = new System.Drawing.Point(0, 0);
			this.treeView2.MinimumSize = new System.Drawing.Size(247, 100);
			this.treeView2.Name = "treeView2";
			this.treeView2.Size = new System.Drawing.Size(247, 148);
			this.treeView2.TabIndex = 10;
			// 
			// m_bEdit
			// 
			this.m_bEdit.Enabled = false;
			this.m_bEdit.Location = new System.Drawing.Point( 353, 2 );
			this.m_bEdit.Name = "m_bEdit";
			this.m_bEdit.Size = new System.Drawing.Size( 75, 23 );
			this.m_bEdit.TabIndex = 3;
			this.m_bEdit.Text = "Edit";
			this.m_bEdit.Click += new System.EventHandler( this.m_bEdit_Click );
			// 
			// radioButtonPersonal
			// 
			this.radioButtonPersonal.AutoSize = true;
			this.radioButtonPersonal.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioButtonPersonal.Location = new System.Drawing.Point(0, 5);
			this.radioButtonPersonal.Name = "radioButtonPersonal";
			this.radioButtonPersonal.Size = new System.Drawing.Size(486, 17);
			this.radioButtonPersonal.TabIndex = 2;
			this.radioButtonPersonal.TabStop = true;
			this.radioButtonPersonal.Text = "Use assigned personal credentials";
			this.radioButtonPersonal.UseVisualStyleBackColor = true;
			this.radioButtonPersonal.CheckedChanged += new System.EventHandler( this.radioButtonPersonal_CheckedChanged );
			// 
			// panelDefaultCredentials
			// 
			this.panelDefaultCredentials.Controls.Add( this.panel2 );
			this.panelDefaultCredentials.Controls.Add( this.radioButtonDefault );
			this.panelDefaultCredentials.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDefaultCredentials.Location = new System.Drawing.Point(10, 68);
			this.panelDefaultCredentials.Name = "panelDefaultCredentials";
			this.panelDefaultCredentials.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.panelDefaultCredentials.Size = new System.Drawing.Size(486, 51);
			this.panelDefaultCredentials.TabIndex = 2;
			// 
			// panel2
			// 
			this.panel2.Controls.Add( this.winTextBox1 );
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 22);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(19, 4, 0, 2);
			this.panel2.Size = new System.Drawing.Size(486, 27);
			this.panel2.TabIndex = 3;
			// 
			// winTextBox1
			// 
			this.winTextBox1.Controls.Add( this.dropDownButton1 );
			this.winTextBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.winTextBox1.DropDownAllowFocus = true;
			this.winTextBox1.DropDownButton = this.dropDownButton1;
			this.winTextBox1.DropDownControl = this.treeView1;
			this.winTextBox1.DropDownMinSize = new System.Drawing.Size(249, 100);
			this.winTextBox1.Location = new System.Drawing.Point(19, 4);
			this.winTextBox1.Name = "winTextBox1";
			this.winTextBox1.Size = new System.Drawing.Size(247, 21);
			this.winTextBox1.TabIndex = 8;
			// 
			// winTextBox1.TextBoxArea
			// 
			this.winTextBox1.TextBoxArea.Name = "";
			this.winTextBox1.TextBoxArea.ReadOnly = true;
			this.winTextBox1.TextBoxArea.TabIndex = 0;
			// 
			// dropDownButton1
			// 
			this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
			this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Horizontal, Xceed.Editors.ButtonImageType.DropDownArrow);
			this.dropDownButton1.CanSelect = false;
			this.dropDownButton1.CausesValidation = false;
			this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
			this.dropDownButton1.DropDownAllowFocus = true;
			this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dropDownButton1.Location = new System.Drawing.Point(228, 0);
			this.dropDownButton1.Name = "dropDownButton1";
			this.dropDownButton1.Size = new System.Drawing.Size(17, 19);
			this.dropDownButton1.TabIndex = 1;
			// 
			// treeView1
			// 
			this.treeView1.HideSelection = false;
			this.treeView1.LineColor = System.Drawing.Color.Empty;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.MinimumSize = new System.Drawing.Size(247, 100);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(247, 148);
			this.treeView1.TabIndex = 9;
			// 
			// radioButtonDefault
			// 
			this.radioButtonDefault.AutoSize = true;
			this.radioButtonDefault.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioButtonDefault.Location = new System.Drawing.Point(0, 5);
			this.radioButtonDefault.Name = "radioButtonDefault";
			this.radioButtonDefault.Size = new System.Drawing.Size(486, 17);
			this.radioButtonDefault.TabIndex = 2;
			this.radioButtonDefault.TabStop = true;
			this.radioButtonDefault.Text = "Use assigned default credentials";
			this.radioButtonDefault.UseVisualStyleBackColor = true;
			this.radioButtonDefault.CheckedChanged += new System.EventHandler( this.radioButtonDefault_CheckedChanged );
			// 
			// panel1
			// 
			this.panel1.Controls.Add( this.labelUsedCred );
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(10, 40);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(17, 6, 0, 10);
			this.panel1.Size = new System.Drawing.Size(486, 28);
			this.panel1.TabIndex = 1;
			// 
			// labelUsedCred
			// 
			this.labelUsedCred.AutoSize = true;
			this.labelUsedCred.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelUsedCred.Location = new System.Drawing.Point(17, 6);
			this.labelUsedCred.Name = "labelUsedCred";
			this.labelUsedCred.Size = new System.Drawing.Size(132, 13);
			this.labelUsedCred.TabIndex = 0;
			this.labelUsedCred.Text = "Used inherited credentials:";
			// 
			// radioButtonInherit
			// 
			this.radioButtonInherit.AutoSize = true;
			this.radioButtonInherit.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioButtonInherit.Location = new System.Drawing.Point(10, 23);
			this.radioButtonInherit.Name = "radioButtonInherit";
			this.radioButtonInherit.Size = new System.Drawing.Size(486, 17);
			this.radioButtonInherit.TabIndex = 5;
			this.radioButtonInherit.TabStop = true;
			this.radioButtonInherit.Text = "Use inhertied credentials from parent folder";
			this.radioButtonInherit.UseVisualStyleBackColor = true;
			this.radioButtonInherit.CheckedChanged += new System.EventHandler( this.radioButtonInherit_CheckedChanged );
			// 
			// ConnectionSecurityPropertiesControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.groupBoxCredentials);
			this.Name = "ConnectionSecurityPropertiesControl";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(522, 239);
			this.groupBoxCredentials.ResumeLayout(false);
			this.groupBoxCredentials.PerformLayout();
			this.panelPersonalCredentials.ResumeLayout(false);
			this.panelPersonalCredentials.PerformLayout();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.winTextBox2)).EndInit();
			this.winTextBox2.ResumeLayout(false);
			this.panelDefaultCredentials.ResumeLayout(false);
			this.panelDefaultCredentials.PerformLayout();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.winTextBox1)).EndInit();
			this.winTextBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Button m_bNew;
		private System.Windows.Forms.GroupBox groupBoxCredentials;
		private System.Windows.Forms.Button m_bEdit;
		public System.Windows.Forms.Label labelUsedCred;
		private System.Windows.Forms.Panel panelPersonalCredentials;
		private System.Windows.Forms.Panel panelDefaultCredentials;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton radioButtonInherit;
		private System.Windows.Forms.RadioButton radioButtonPersonal;
		private System.Windows.Forms.RadioButton radioButtonDefault;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private Xceed.Editors.WinTextBox winTextBox1;
		private Xceed.Editors.WinButton dropDownButton1;
		private Xceed.Editors.WinTextBox winTextBox2;
		private Xceed.Editors.WinButton dropDownButton2;
		private System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.TreeView treeView1;
	}
}

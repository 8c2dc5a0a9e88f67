/*
 * Fills an About box once, in the constructor, with three things: the product name from the
 * configuration plus the entry assembly's version, the licence held by ModuleAccessor, and one row
 * per loaded module with its version. Nothing is refreshed while the dialog stays open.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using prileno.CommonLib.License;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.ModuleAccess;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	/// <summary>
	/// "? > About": the product and its version, the licence the modules were loaded with and the
	/// loaded modules with their versions.
	/// </summary>
	public class DialogInfoAbout : Office2007Form
	{
		#region Designer variables
		private PictureBox pictureBoxProduct;
		private LabelX labelProduct;
		private LabelX labelLicense;
		private ListView listViewModules;
		private ColumnHeader columnHeaderModule;
		private ColumnHeader columnHeaderVersion;
		private ButtonX buttonOK;
		#endregion

		#region Constructor
		public DialogInfoAbout()
		{
			InitializeComponent();

			this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.about.ico");
			// Uses the window icon, so the icon must be loaded before this line.
			this.pictureBoxProduct.Image = this.Icon.ToBitmap();
			this.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.VCCSTANDARD_TITLE_ABOUT);
			this.buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);

			Assembly product = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
			this.labelProduct.Text = GetXmlConfiguration.ApplicationName + " " + product.GetName().Version.ToString();

			// The licence the modules were loaded with: holder, kind and, for a trial, its end.
			LicenseClass license = ModuleAccessor.License;
			if (license != null)
			{
				this.labelLicense.Text = license.Company + Environment.NewLine + license.ProdLicType.ToString();
				if (license.IsTimeBombed)
				{
					this.labelLicense.Text += Environment.NewLine + license.ExpireDate.ToShortDateString();
				}
			}
			else
			{
				// Without a licence the label stays empty rather than showing its designer text.
				this.labelLicense.Text = string.Empty;
			}

			// With no module list the list view simply stays empty.
			if (ModuleAccessor.Modules != null)
			{
				foreach (IModuleComplete module in ModuleAccessor.Modules)
				{
					ListViewItem item = new ListViewItem(module.ModuleName);
					item.SubItems.Add(module.ModuleData.ModuleVersion);
					listViewModules.Items.Add(item);
				}
			}
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pictureBoxProduct = new System.Windows.Forms.PictureBox();
			this.labelProduct = new DevComponents.DotNetBar.LabelX();
			this.labelLicense = new DevComponents.DotNetBar.LabelX();
			this.listViewModules = new System.Windows.Forms.ListView();
			this.columnHeaderModule = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderVersion = new System.Windows.Forms.ColumnHeader();
			this.buttonOK = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxProduct)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxProduct
			// 
			this.pictureBoxProduct.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxProduct.Name = "pictureBoxProduct";
			this.pictureBoxProduct.Size = new System.Drawing.Size(48, 48);
			this.pictureBoxProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxProduct.TabIndex = 0;
			this.pictureBoxProduct.TabStop = false;
			// 
			// labelProduct
			// 
			this.labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelProduct.Location = new System.Drawing.Point(72, 12);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(300, 22);
			this.labelProduct.TabIndex = 1;
			// 
			// labelLicense
			// 
			this.labelLicense.Location = new System.Drawing.Point(72, 36);
			this.labelLicense.Name = "labelLicense";
			this.labelLicense.Size = new System.Drawing.Size(300, 48);
			this.labelLicense.TabIndex = 2;
			this.labelLicense.TextLineAlignment = System.Drawing.StringAlignment.Near;
			this.labelLicense.UseMnemonic = false;
			this.labelLicense.WordWrap = true;
			// 
			// listViewModules
			// 
			this.listViewModules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeaderModule,
				this.columnHeaderVersion});
			this.listViewModules.FullRowSelect = true;
			this.listViewModules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewModules.Location = new System.Drawing.Point(12, 92);
			this.listViewModules.Name = "listViewModules";
			this.listViewModules.Size = new System.Drawing.Size(360, 110);
			this.listViewModules.TabIndex = 3;
			this.listViewModules.UseCompatibleStateImageBehavior = false;
			this.listViewModules.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderModule
			// 
			this.columnHeaderModule.Width = 250;
			// 
			// columnHeaderVersion
			// 
			this.columnHeaderVersion.Width = 90;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(292, 212);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			// 
			// DialogInfoAbout
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(384, 246);
			this.Controls.Add(this.pictureBoxProduct);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.labelLicense);
			this.Controls.Add(this.listViewModules);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogInfoAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxProduct)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}

/*
 * Lists the import/export features in a single-select list and, once one is chosen, tells the
 * wizard template to show only that feature's own page and extended pages and hide those of every
 * other feature. Setting ImportExportFeatures fills the list, tags each item with its feature and
 * greys the disabled ones. Each selection change then updates page visibility and the Next button.
 * While WizardTemplate is null, both page visibility and the Next button are left untouched, so
 * the template should be set before a feature is chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;

namespace prileno.vCCDesktopFrontend.Controls
{
	/// <summary>
	/// First page of the import and export wizards: the user picks one feature, and only the
	/// wizard pages of that feature stay visible.
	/// </summary>
	public class SelectFeature : UserControl, IWizardUserControl, IWizardUserControlAccessParent
	{
		IDialogWizardTemplate m_WizardTemplate;
		List<ImportExportDataExtended> m_ImportExportFeatures;

		private IContainer components;
		private Panel panel3;
		private ListView listViewFeatures;
		private ColumnHeader columnHeaderFeature;

		public SelectFeature()
		{
			InitializeComponent();

			listViewFeatures.SelectedIndexChanged += new EventHandler(listViewFeatures_SelectedIndexChanged);
		}

		public IDialogWizardTemplate WizardTemplate {
			get {
				return m_WizardTemplate;
			}
			set {
				m_WizardTemplate = value;
			}
		}

		/// <summary>
		/// The features to offer; features that are not enabled are shown greyed and cannot be
		/// chosen.
		/// </summary>
		public List<ImportExportDataExtended> ImportExportFeatures
		{
			get { return m_ImportExportFeatures; }
			set
			{
				m_ImportExportFeatures = value;
				listViewFeatures.Items.Clear();
				// The value must not be null; the foreach over it would throw a
				// NullReferenceException.
				foreach (ImportExportDataExtended feature in m_ImportExportFeatures)
				{
					ListViewItem item = new ListViewItem(feature.FeatureName);
					item.Tag = feature;
					if (!feature.Enabled)
					{
						item.ForeColor = SystemColors.GrayText;
					}
					listViewFeatures.Items.Add(item);
				}
				// After Clear nothing is selected, so ValidateDetails is false and Next starts
				// disabled.
				SetButtons();
			}
		}

		/// <summary>
		/// The chosen feature; null while none is chosen.
		/// </summary>
		public ImportExportDataExtended SelectedFeature
		{
			get
			{
				if (listViewFeatures.SelectedItems.Count == 0)
				{
					return null;
				}
				// MultiSelect is false, so there is at most one selected item, and its Tag was set
				// to the feature when the list was filled.
				return (ImportExportDataExtended)listViewFeatures.SelectedItems[0].Tag;
			}
		}

		/// <summary>
		/// Chooses the first feature (used when it is the only one and this page is skipped).
		/// </summary>
		public void SetFirstFeature()
		{
			if (listViewFeatures.Items.Count > 0)
			{
				listViewFeatures.Items[0].Selected = true;
				ShowFeaturePages(SelectedFeature);
			}
		}

		#region IWizardUserControl Members

		public string HeaderDescription {
			get { return GetResources.Res("DialogImportExport.SelectFeature.HeaderDescription.Text"); }
		}

		public string HeaderTitle {
			get { return GetResources.Res("DialogImportExport.SelectFeature.HeaderTitle.Text"); }
		}

		public bool ValidateDetails()
		{
			// Greyed features can still be selected, but they fail here, so Next stays disabled
			// for them.
			return SelectedFeature != null && SelectedFeature.Enabled;
		}

		public bool WelcomePage {
			get {
				return false;
			}
		}

		#endregion

		/// <summary>
		/// Only the pages of the chosen feature are left visible in the wizard.
		/// </summary>
		private void ShowFeaturePages(ImportExportDataExtended selected)
		{
			if (m_WizardTemplate == null || m_ImportExportFeatures == null)
			{
				return;
			}
			foreach (ImportExportDataExtended feature in m_ImportExportFeatures)
			{
				// Example: with A on page 1 (extended pages 4 and 5) and B on page 2, selecting B
				// hides pages 1, 4 and 5 and shows page 2; with selected null, every feature's
				// pages are hidden.
				bool visible = feature == selected;
				m_WizardTemplate.SetPageVisibleState(feature.Page, visible);
				if (feature.ExtendedPages != null)
				{
					foreach (int page in feature.ExtendedPages)
					{
						m_WizardTemplate.SetPageVisibleState(page, visible);
					}
				}
			}
			m_WizardTemplate.SetButtons();
		}

		private void SetButtons()
		{
			// The cast requires the template to be a DialogWizardTemplate; any other
			// implementation throws InvalidCastException here.
			if (m_WizardTemplate != null)
			{
				((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = ValidateDetails();
			}
		}

		void listViewFeatures_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowFeaturePages(SelectedFeature);
			// Runs after ShowFeaturePages, whose template SetButtons call would otherwise decide
			// the Next state; this sets it from ValidateDetails last.
			SetButtons();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panel3 = new Panel();
			this.listViewFeatures = new ListView();
			this.columnHeaderFeature = new ColumnHeader();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.listViewFeatures);
			this.panel3.Dock = DockStyle.Fill;
			this.panel3.Location = new Point(0, 10);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new Padding(25, 2, 25, 2);
			this.panel3.Size = new Size(540, 340);
			this.panel3.TabIndex = 12;
			// 
			// listViewFeatures
			// 
			this.listViewFeatures.Columns.AddRange(new ColumnHeader[] {
				this.columnHeaderFeature});
			this.listViewFeatures.Dock = DockStyle.Fill;
			this.listViewFeatures.FullRowSelect = true;
			this.listViewFeatures.HeaderStyle = ColumnHeaderStyle.None;
			this.listViewFeatures.HideSelection = false;
			this.listViewFeatures.Location = new Point(25, 2);
			this.listViewFeatures.MultiSelect = false;
			this.listViewFeatures.Name = "listViewFeatures";
			this.listViewFeatures.Size = new Size(490, 336);
			this.listViewFeatures.TabIndex = 10;
			this.listViewFeatures.UseCompatibleStateImageBehavior = false;
			this.listViewFeatures.View = View.Details;
			// 
			// columnHeaderFeature
			// 
			this.columnHeaderFeature.Text = "Feature";
			this.columnHeaderFeature.Width = 450;
			// 
			// SelectFeature
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel3);
			this.Name = "SelectFeature";
			this.Padding = new Padding(0, 10, 0, 10);
			this.Size = new Size(540, 360);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

/*
 * Wizard page that lists tab pages for printing as checkboxes, all checked by default, and
 * relabels the wizard's Next button as a print button. Callers assign TabPagesToPrint to fill the
 * list, and reading it back returns the checked entries, matched by index. The item-check handler
 * enables Next only while at least one entry is checked, so the button follows the checks only
 * once WizardTemplate is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using prileno.vCCAPI.TabPage;
using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Helper;

namespace prileno.vCCDesktopFrontend.Controls.Print
{
	public class SelectPrintPages : UserControl, IWizardUserControl, IWizardUserControlAccessParent
	{
		IDialogWizardTemplate m_WizardTemplate;
		/// <summary>
		/// Pages as given by the caller; list item i stands for entry i, so both must keep the same
		/// order.
		/// </summary>
		List<object> m_PrintableTabPages;

		private IContainer components;
		private Panel panel3;
		private ListView listViewTabPages;
		private ColumnHeader columnHeaderTitle;

		public SelectPrintPages()
		{
			InitializeComponent();

			listViewTabPages.ItemCheck += new ItemCheckEventHandler(listViewTabPages_ItemCheck);
		}
		public IDialogWizardTemplate WizardTemplate {
			get {
				return m_WizardTemplate;
			}
			set {
				m_WizardTemplate = value;
			}
		}

		#region IWizardUserControl Members

		public string HeaderDescription {
			get { return GetResources.Res("DialogImportExport.SelectPrintPages.HeaderDescription.Text"); }
		}

		public string HeaderTitle {
			get { return GetResources.Res("DialogImportExport.SelectPrintPages.HeaderTitle.Text"); }
		}

		public bool ValidateDetails()
		{
			return true;
		}
		public bool WelcomePage {
			get {
				return false;
			}
		}

		#endregion

		/// <summary>
		/// The Next button is relabelled only if WizardTemplate was set before Load; the cast
		/// requires the template to be a DialogWizardTemplate.
		/// </summary>
		private void SelectPrintPages_Load(object sender, EventArgs e)
		{
			if (m_WizardTemplate != null)
			{
				((DialogWizardTemplate)m_WizardTemplate).buttonNext.Text = GetResources.Res("DialogPrintTabPages.Print.Button.Text");
			}

		}

		public List<object> TabPagesToPrint
		{
			get { return GetSelectedTabPages(); } 
			set
			{
				m_PrintableTabPages = value;
				this.ShowTabPageList();
			}
		}

		/// <summary>
		/// Returns null rather than an empty list when nothing is checked, so callers must test for
		/// null.
		/// </summary>
		private List<object> GetSelectedTabPages()
		{
			List<object> lstPrintTabPages = null;
			for (int i = 0; i < m_PrintableTabPages.Count; i++)
			{
				if (listViewTabPages.Items[i].Checked)
				{
					if (lstPrintTabPages == null)
					{
						lstPrintTabPages = new List<object>();
					}
					lstPrintTabPages.Add(m_PrintableTabPages[i]);
				}
			}
			return lstPrintTabPages;
		}


		private void ShowTabPageList()
		{
			foreach (ITabPageBase tabPageToPrint in m_PrintableTabPages)
			{

				string sTabPageType = tabPageToPrint.TabPageData.TabPageType.Title;
				// Only pages with a positive template id get a version suffix; for example, title
				// "Report" and cached version "2" give "Report (2)".
				if (tabPageToPrint.TabPageData.TabPageType.TemplateId > 0)
				{
					string sVersion = VersionsInCache.GetVersion(tabPageToPrint.TabPageData.TabPageType.TemplateId);
					if (!string.IsNullOrEmpty(sVersion))
					{
						sTabPageType = sTabPageType + " (" + sVersion + ")";
					}
				}


				ListViewItem oItem = new ListViewItem(sTabPageType);
				oItem.Checked = true;
				listViewTabPages.Items.Add(oItem);
				listViewTabPages.Refresh();
			}
			// Null arguments make the handler count the checks with no adjustment, setting the
			// Next button once the list is filled.
			listViewTabPages_ItemCheck(null, null);
		}

		void listViewTabPages_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			int iCount = 0;
			if (m_PrintableTabPages != null)
			{
				for (int i = 0; i < listViewTabPages.Items.Count; i++)
				{
					if (listViewTabPages.Items[i].Checked)
					{
						iCount++;
					}
				}
			}

			// ItemCheck fires before Checked changes, so the count still holds the old state and
			// is adjusted by the new value: with 3 checked and one being unchecked, 3 becomes 2.
			if (e != null)
			{
				if (e.NewValue == CheckState.Unchecked)
				{
					iCount--;
				}

				if (e.NewValue == CheckState.Checked)
				{
					iCount++;
				}
			}

			if (m_WizardTemplate != null)
			{
				if (iCount > 0)
				{
					((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
				}
				else
				{
					((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
				}
			}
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
			this.listViewTabPages = new ListView();
			this.columnHeaderTitle = new ColumnHeader();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.listViewTabPages);
			this.panel3.Dock = DockStyle.Fill;
			this.panel3.Location = new Point(0, 10);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new Padding(25, 2, 25, 2);
			this.panel3.Size = new Size(540, 340);
			this.panel3.TabIndex = 12;
			// 
			// listViewTabPages
			// 
			this.listViewTabPages.CheckBoxes = true;
			this.listViewTabPages.Columns.AddRange(new ColumnHeader[] {
				this.columnHeaderTitle});
			this.listViewTabPages.Dock = DockStyle.Fill;
			this.listViewTabPages.HeaderStyle = ColumnHeaderStyle.None;
			this.listViewTabPages.Location = new Point(25, 2);
			this.listViewTabPages.MultiSelect = false;
			this.listViewTabPages.Name = "listViewTabPages";
			this.listViewTabPages.Size = new Size(490, 336);
			this.listViewTabPages.TabIndex = 10;
			this.listViewTabPages.UseCompatibleStateImageBehavior = false;
			this.listViewTabPages.View = View.Details;
			// 
			// columnHeaderTitle
			// 
			this.columnHeaderTitle.Text = "TabPage";
			this.columnHeaderTitle.Width = 450;
			// 
			// SelectPrintPages
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel3);
			this.Name = "SelectPrintPages";
			this.Padding = new Padding(0, 10, 0, 10);
			this.Size = new Size(540, 360);
			this.Load += new EventHandler(this.SelectPrintPages_Load);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}
}

/*
 * Shows a connection-properties editor as a wizard page and adapts it to the creation method
 * chosen in the wizard's SelectedMethod. The constructor gives the editor fresh parameters, routes
 * its credential events to MenuHandler and places new items under the wizard's current tree node.
 * When the page is activated, it switches the editor's CSV and AD modes and sets the help topic.
 * When the page is validated, method 1 packs the parameters into the wizard's NewData and runs the
 * wizard's validator, while other methods hand the parameters to Page2 or Page3 to create items.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib.Dialogs;
using prileno.jalraLiaCommonLib.Controls;

namespace prileno.jalraLiaControls.Dialogs
{
	public class ConnectionWizardPage2 : UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivated
	{
		private ConnectionWizard m_ConnectionWizard;
		private prileno.vCCAPI.Wizard.IDialogWizardTemplate m_WizardTemplate;

		private prileno.jalraLiaCommonLib.Controls.ConnectionPropertiesControl m_connectionPropertiesControl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		public ConnectionWizardPage2(ConnectionWizard connectionWizard)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_ConnectionWizard = connectionWizard;

			m_connectionPropertiesControl.ConnectionParams = new prileno.jalraLiaCommonLib.Params.ConnectionParams();
			m_connectionPropertiesControl.AutoFillServerName = true;
			m_connectionPropertiesControl.New_Credential+=new prileno.jalraLiaCommonLib.Controls.ConnectionProperties.Credentials.ConnectionControlNew_CredentialDelegate(prileno.jalraLiaControls.TabPages.MenuHandler.OnNew_Credential);
			m_connectionPropertiesControl.Edit_Credential+=new prileno.jalraLiaCommonLib.Controls.ConnectionProperties.Credentials.ConnectionControlEdit_CredentialDelegate(prileno.jalraLiaControls.TabPages.MenuHandler.OnEdit_Credential);
			// The wizard's CurrentTreeNodeItem must be set before this page is built, because its
			// Id is read here once.
			m_connectionPropertiesControl.ParentFolderId = m_ConnectionWizard.CurrentTreeNodeItem.Id;
		}

		#region IWizardUserControl Members

		public string HeaderTitle
		{
			get
			{
				return Properties.Resources.ConnectionWizardPage2_HeaderTitle;
			}
		}

		public string HeaderDescription
		{
			get
			{
				return Properties.Resources.ConnectionWizardPage2_HeaderDescription;
			}
		}

		public bool WelcomePage
		{
			get
			{
				return false;
			}
		}

		public bool ValidateDetails()
		{
			// Method 1 creates a single connection from the entered values.
			if (m_ConnectionWizard.SelectedMethod == 1)
			{
                m_ConnectionWizard.CreateByList = false;

                prileno.jalraLiaCommonLib.Params.ConnectionParams newParams = m_connectionPropertiesControl.ConnectionParams;

				m_ConnectionWizard.NewData = new NewDialogData();
				m_ConnectionWizard.NewData.NewText = newParams.GeneralParams.ConnectionName;
				m_ConnectionWizard.NewData.NewExtensionObject = newParams;
                m_ConnectionWizard.NewData.ObjectType = prileno.vCCAPI.ObjectTypes.jalraLia_Connection;

				// Returns true only when the validator reports OK. NewData stays assigned to the
				// wizard even when validation fails.
				return (m_ConnectionWizard.ValidateNewData.Validate(m_ConnectionWizard.NewData) == prileno.vCCAPI.NewDialog.ValidateResults.OK);
			}
			else if (m_ConnectionWizard.SelectedMethod == 2)
			{
				return m_ConnectionWizard.Page2.CreateItems(m_connectionPropertiesControl.ConnectionParams);
			}
			else
			{
				// Every SelectedMethod other than 1 or 2 ends here, including unexpected values.
				return m_ConnectionWizard.Page3.CreateItems(m_connectionPropertiesControl.ConnectionParams);
			}
		}


		/// <summary>
		/// The host assigns this, and it must hold a DialogWizardTemplate before activation,
		/// because UserControlActivated casts it to that type.
		/// </summary>
		public prileno.vCCAPI.Wizard.IDialogWizardTemplate WizardTemplate
		{
			set
			{
				m_WizardTemplate = value;
			}
			get
			{
				return m_WizardTemplate;
			}
		}

		/// <summary>
		/// If SelectedMethod is outside 1 to 3, the editor keeps the modes from the previous
		/// activation, but the help topic is still set.
		/// </summary>
		public void UserControlActivated()
		{
			if (m_ConnectionWizard.SelectedMethod == 1)
			{
				// Each branch sets both flags, so a mode left over from an earlier choice is
				// cleared when the user goes back and picks another method.
				m_connectionPropertiesControl.CsvMode = false;
				m_connectionPropertiesControl.AdMode = false;
			}
			else if (m_ConnectionWizard.SelectedMethod == 2)
			{
				m_connectionPropertiesControl.AdMode = false;
				m_connectionPropertiesControl.CsvMode = true;
			}
			else if (m_ConnectionWizard.SelectedMethod == 3)
			{
				m_connectionPropertiesControl.CsvMode = false;
				m_connectionPropertiesControl.AdMode = true;
			}
			((DialogWizardTemplate)m_WizardTemplate).HelpTopicId = (int)vCCCommonLib.Helper.HelpTopics.JALRALIA_DIALOG_CONNECTION_NAME;
		
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose and not during
			// finalization.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_connectionPropertiesControl = new prileno.jalraLiaCommonLib.Controls.ConnectionPropertiesControl();
            this.SuspendLayout();
            // 
            // m_connectionPropertiesControl
            // 
            this.m_connectionPropertiesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_connectionPropertiesControl.Location = new System.Drawing.Point(0, 0);
            this.m_connectionPropertiesControl.Name = "m_connectionPropertiesControl";
            this.m_connectionPropertiesControl.Size = new System.Drawing.Size(530, 265);
            this.m_connectionPropertiesControl.TabIndex = 0;
            // 
            // ConnectionWizardPage2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_connectionPropertiesControl);
            this.Name = "ConnectionWizardPage2";
            this.Size = new System.Drawing.Size(530, 265);
            this.ResumeLayout(false);

		}
		#endregion

	}
}

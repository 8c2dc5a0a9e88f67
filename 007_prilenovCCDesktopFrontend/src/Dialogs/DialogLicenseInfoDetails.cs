/*
 * Modal dialog that shows license contract figures taken from ModuleAccessor.License. The
 * constructor builds the controls, sets the icon, caches ContractDetails and writes the
 * concurrent-user count it is given. ShowTheDialog is the entry point: it bails out with a message
 * if there is no contract data. Otherwise ReadResources fills the localized captions and the
 * maintenance text, ReadLicenseInfos fills the counts, and only then does the dialog show modally.
 * Both fill methods read the cached contract, so they rely on that null check running first.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;

using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.CommonLib.License;

#endregion // Using directives

namespace prileno.vCCDesktopFrontend.Dialogs
{
    public class DialogLicenseInfoDetails : System.Windows.Forms.Form
    {
        #region Variables

        /// <summary>
        /// Snapshot taken in the constructor; ReadResources and ReadLicenseInfos read it, and
        /// neither checks it for null.
        /// </summary>
        private LicenseContractDetails m_ContractDetails;

        private System.Windows.Forms.Label labelDetails;
        private System.Windows.Forms.Label labelServerManagement;
        private System.Windows.Forms.Label labelWorkspaceManagement;
        private System.Windows.Forms.Label labelStandardServer;
        private System.Windows.Forms.Label labelAdvancedServer;
        private System.Windows.Forms.Label labelEnterpriseServer;
        private System.Windows.Forms.Label labelClients;
        private System.Windows.Forms.Label labelCAL;
        private System.Windows.Forms.Label labelStandardServerCount;
        private System.Windows.Forms.Label labelAdvancedServerCount;
        private System.Windows.Forms.Label labelEnterpriseServerCount;
        private System.Windows.Forms.Label labelCALCount;
        private System.Windows.Forms.Label labelClientsCount;
        private System.Windows.Forms.Label labelSLConcurrentUsersCount;
        private System.Windows.Forms.Label labelEnterpriseUsersCount;
        private System.Windows.Forms.Label labelAdvancedUsersCount;
        private System.Windows.Forms.Label labelStandardUsersCount;
        private System.Windows.Forms.Label labelSLConcurrentUsers;
        private System.Windows.Forms.Label labelEnterpriseUsers;
        private System.Windows.Forms.Label labelAdvancedUsers;
        private System.Windows.Forms.Label labelStandardUsers;
        private System.Windows.Forms.Label labelSoftwareMaintenance;
        private System.Windows.Forms.Label labelGeneral;
        private System.Windows.Forms.Button buttonClose;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose's null check skips
        /// it.
        /// </summary>
        private IContainer components = null;

        #endregion // Variables

        #region Constructors / Destructor
        /// <summary>
        /// vSLUsers is the only count not read from the contract, and it is formatted without "N0",
        /// so 1500 shows as "1500" while contract counts show group separators.
        /// </summary>
        public DialogLicenseInfoDetails(Int32 vSLUsers)
        {
            // Must run before any label is touched, because the labels are created here.
            InitializeComponent();

            this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.id_card_information.ico");
            
            // Captured once, so the dialog shows the contract as it was at construction time.
            m_ContractDetails = ModuleAccessor.License.ContractDetails;
            labelSLConcurrentUsersCount.Text = vSLUsers.ToString();
        }

        /// <summary>
        /// Replaces the designer placeholder captions with localized strings and builds the
        /// maintenance line from the cached contract.
        /// </summary>
        private void ReadResources()
        {
            // Server Management
            labelAdvancedServer.Text = GetResources.Res("DialogLicenseInfoDetails.AdvancedServer.Label");
            labelEnterpriseServer.Text = GetResources.Res("DialogLicenseInfoDetails.EnterpriseServer.Label");
            labelStandardServer.Text = GetResources.Res("DialogLicenseInfoDetails.StandardServer.Label");
            labelCAL.Text = GetResources.Res("DialogLicenseInfoDetails.vCAL.Label");
            labelClients.Text = GetResources.Res("DialogLicenseInfoDetails.Clients.Label");

            // Workspace Management
            labelAdvancedUsers.Text = GetResources.Res("DialogLicenseInfoDetails.AdvancedUsers.Label");
            labelEnterpriseUsers.Text = GetResources.Res("DialogLicenseInfoDetails.EnterpriseUsers.Label");
            labelStandardUsers.Text = GetResources.Res("DialogLicenseInfoDetails.StandardUsers.Label");
            labelSLConcurrentUsers.Text = GetResources.Res("DialogLicenseInfoDetails.SLConcurrentUsers.Label");

            // prüfen, ob Wartungsvertag überhaupt vorhanden ist: MaxValue.Date ist default. Wird er bei der Initialisierung im Constructor richtig zugewiesen,
            // kann explizit auf den MaxValue geprüft werden
            labelSoftwareMaintenance.Text = GetResources.Res("DialogLicenseInfoDetails.SoftwareMaintenance.Label");
            // When a contract exists, the format resource receives the start and end dates as
            // arguments 0 and 1, each as a culture-dependent short date.
            if (m_ContractDetails.vMaintenanceStart != DateTime.MaxValue)
            {
                labelSoftwareMaintenance.Text = String.Format(GetResources.Res("DialogLicenseInfoDetails.SoftwareMaintenance.Date.Label"),
                                                              m_ContractDetails.vMaintenanceStart.ToShortDateString(),
                                                              m_ContractDetails.vMaintenanceEnd.ToShortDateString());
            }
            else
            {
                labelSoftwareMaintenance.Text = GetResources.Res("DialogLicenseInfoDetails.SoftwareMaintenance.None.Label");
            }

            labelServerManagement.Text = GetResources.Res("DialogLicenseInfoDetails.ServerManagement.Label");
            labelWorkspaceManagement.Text = GetResources.Res("DialogLicenseInfoDetails.WorkspaceManagement.Label");
            labelGeneral.Text = GetResources.Res("DialogLicenseInfoDetails.General.Label");
            labelDetails.Text = GetResources.Res("DialogLicenseInfoDetails.DetailHeader.Label");
            this.Text = GetResources.Res("DialogLicenseInfoDetails.Title.Text");
            // The button caption comes from the shared standard strings rather than this dialog's
            // resource keys.
            buttonClose.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonClose);
        }

        /// <summary>
        /// Calling ShowDialog directly would skip both fill methods and show designer placeholders
        /// such as "1000".
        /// </summary>
        public void ShowTheDialog()
        {
            // This reads the accessor again rather than the cached field. Without the check,
            // ReadResources would dereference a null contract.
            if (ModuleAccessor.License.ContractDetails == null)
            {
                MessageBox.Show(this, GetResources.Res("DialogLicenseInfoDetails.NoContractData.Text"),
                                ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                this.Close();
                return;
            }
            // Labels are filled before ShowDialog, which blocks until the dialog closes.
            ReadResources();
            ReadLicenseInfos();
            ShowDialog();
        }

        /// <summary>
        /// "N0" gives integers with group separators and no decimals, e.g. 12345 shows as "12,345"
        /// under an English culture.
        /// </summary>
        private void ReadLicenseInfos()
        {
            labelAdvancedServerCount.Text = m_ContractDetails.vSMAdvancedServes.ToString("N0");
            labelEnterpriseServerCount.Text = m_ContractDetails.vSMEnterpriseServers.ToString("N0");
            labelStandardServerCount.Text = m_ContractDetails.vSMStandardServers.ToString("N0");
            labelCALCount.Text = m_ContractDetails.vCALs.ToString("N0");
            // The client count comes from the license itself, not from the contract details.
            labelClientsCount.Text = ModuleAccessor.License.MaxClients.ToString("N0");

            labelAdvancedUsersCount.Text = m_ContractDetails.vWMAdvancedUsers.ToString("N0");
            labelEnterpriseUsersCount.Text = m_ContractDetails.vWMEnterpriseUsers.ToString("N0");
            labelStandardUsersCount.Text = m_ContractDetails.vWMStandardUsers.ToString("N0");
        }

        /// <summary>
        /// buttonClose is both AcceptButton and CancelButton, so Enter, Escape and a click all end
        /// up here or in the Cancel result.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion // Methods

        #region Dispose and InitializeComponent
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the owned container is released here; the controls are released by the base
            // class.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-generated layout. All texts are placeholders that the fill methods overwrite,
        /// and the three empty 8-pixel-high group boxes act as divider lines under the section
        /// headings.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDetails = new System.Windows.Forms.Label();
            this.labelServerManagement = new System.Windows.Forms.Label();
            this.labelWorkspaceManagement = new System.Windows.Forms.Label();
            this.labelStandardServer = new System.Windows.Forms.Label();
            this.labelAdvancedServer = new System.Windows.Forms.Label();
            this.labelEnterpriseServer = new System.Windows.Forms.Label();
            this.labelClients = new System.Windows.Forms.Label();
            this.labelCAL = new System.Windows.Forms.Label();
            this.labelStandardServerCount = new System.Windows.Forms.Label();
            this.labelAdvancedServerCount = new System.Windows.Forms.Label();
            this.labelEnterpriseServerCount = new System.Windows.Forms.Label();
            this.labelCALCount = new System.Windows.Forms.Label();
            this.labelClientsCount = new System.Windows.Forms.Label();
            this.labelSLConcurrentUsersCount = new System.Windows.Forms.Label();
            this.labelEnterpriseUsersCount = new System.Windows.Forms.Label();
            this.labelAdvancedUsersCount = new System.Windows.Forms.Label();
            this.labelStandardUsersCount = new System.Windows.Forms.Label();
            this.labelSLConcurrentUsers = new System.Windows.Forms.Label();
            this.labelEnterpriseUsers = new System.Windows.Forms.Label();
            this.labelAdvancedUsers = new System.Windows.Forms.Label();
            this.labelStandardUsers = new System.Windows.Forms.Label();
            this.labelSoftwareMaintenance = new System.Windows.Forms.Label();
            this.labelGeneral = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // labelDetails
            // 
            this.labelDetails.AutoSize = true;
            this.labelDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDetails.Location = new System.Drawing.Point(12, 9);
            this.labelDetails.Name = "labelDetails";
            this.labelDetails.Size = new System.Drawing.Size(153, 18);
            this.labelDetails.TabIndex = 0;
            this.labelDetails.Text = "Details of your license";
            // 
            // labelServerManagement
            // 
            this.labelServerManagement.AutoSize = true;
            this.labelServerManagement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServerManagement.Location = new System.Drawing.Point(12, 40);
            this.labelServerManagement.Name = "labelServerManagement";
            this.labelServerManagement.Size = new System.Drawing.Size(174, 15);
            this.labelServerManagement.TabIndex = 1;
            this.labelServerManagement.Text = "prileno Server Management";
            // 
            // labelWorkspaceManagement
            // 
            this.labelWorkspaceManagement.AutoSize = true;
            this.labelWorkspaceManagement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWorkspaceManagement.Location = new System.Drawing.Point(12, 200);
            this.labelWorkspaceManagement.Name = "labelWorkspaceManagement";
            this.labelWorkspaceManagement.Size = new System.Drawing.Size(174, 15);
            this.labelWorkspaceManagement.TabIndex = 12;
            this.labelWorkspaceManagement.Text = "prileno Server Management";
            // 
            // labelStandardServer
            // 
            this.labelStandardServer.AutoSize = true;
            this.labelStandardServer.Location = new System.Drawing.Point(30, 69);
            this.labelStandardServer.Name = "labelStandardServer";
            this.labelStandardServer.Size = new System.Drawing.Size(84, 13);
            this.labelStandardServer.TabIndex = 2;
            this.labelStandardServer.Text = "Standard Server";
            // 
            // labelAdvancedServer
            // 
            this.labelAdvancedServer.AutoSize = true;
            this.labelAdvancedServer.Location = new System.Drawing.Point(30, 94);
            this.labelAdvancedServer.Name = "labelAdvancedServer";
            this.labelAdvancedServer.Size = new System.Drawing.Size(90, 13);
            this.labelAdvancedServer.TabIndex = 4;
            this.labelAdvancedServer.Text = "Advanced Server";
            // 
            // labelEnterpriseServer
            // 
            this.labelEnterpriseServer.AutoSize = true;
            this.labelEnterpriseServer.Location = new System.Drawing.Point(30, 119);
            this.labelEnterpriseServer.Name = "labelEnterpriseServer";
            this.labelEnterpriseServer.Size = new System.Drawing.Size(88, 13);
            this.labelEnterpriseServer.TabIndex = 6;
            this.labelEnterpriseServer.Text = "Enterprise Server";
            // 
            // labelClients
            // 
            this.labelClients.AutoSize = true;
            this.labelClients.Location = new System.Drawing.Point(30, 169);
            this.labelClients.Name = "labelClients";
            this.labelClients.Size = new System.Drawing.Size(38, 13);
            this.labelClients.TabIndex = 10;
            this.labelClients.Text = "Clients";
            // 
            // labelCAL
            // 
            this.labelCAL.AutoSize = true;
            this.labelCAL.Location = new System.Drawing.Point(30, 144);
            this.labelCAL.Name = "labelCAL";
            this.labelCAL.Size = new System.Drawing.Size(33, 13);
            this.labelCAL.TabIndex = 8;
            this.labelCAL.Text = "vCAL";
            // 
            // labelStandardServerCount
            // 
            this.labelStandardServerCount.AutoSize = true;
            this.labelStandardServerCount.Location = new System.Drawing.Point(226, 69);
            this.labelStandardServerCount.Name = "labelStandardServerCount";
            this.labelStandardServerCount.Size = new System.Drawing.Size(31, 13);
            this.labelStandardServerCount.TabIndex = 3;
            this.labelStandardServerCount.Text = "1000";
            // 
            // labelAdvancedServerCount
            // 
            this.labelAdvancedServerCount.AutoSize = true;
            this.labelAdvancedServerCount.Location = new System.Drawing.Point(226, 94);
            this.labelAdvancedServerCount.Name = "labelAdvancedServerCount";
            this.labelAdvancedServerCount.Size = new System.Drawing.Size(31, 13);
            this.labelAdvancedServerCount.TabIndex = 5;
            this.labelAdvancedServerCount.Text = "1000";
            // 
            // labelEnterpriseServerCount
            // 
            this.labelEnterpriseServerCount.AutoSize = true;
            this.labelEnterpriseServerCount.Location = new System.Drawing.Point(226, 119);
            this.labelEnterpriseServerCount.Name = "labelEnterpriseServerCount";
            this.labelEnterpriseServerCount.Size = new System.Drawing.Size(31, 13);
            this.labelEnterpriseServerCount.TabIndex = 7;
            this.labelEnterpriseServerCount.Text = "1000";
            // 
            // labelCALCount
            // 
            this.labelCALCount.AutoSize = true;
            this.labelCALCount.Location = new System.Drawing.Point(226, 144);
            this.labelCALCount.Name = "labelCALCount";
            this.labelCALCount.Size = new System.Drawing.Size(31, 13);
            this.labelCALCount.TabIndex = 9;
            this.labelCALCount.Text = "1000";
            // 
            // labelClientsCount
            // 
            this.labelClientsCount.AutoSize = true;
            this.labelClientsCount.Location = new System.Drawing.Point(226, 169);
            this.labelClientsCount.Name = "labelClientsCount";
            this.labelClientsCount.Size = new System.Drawing.Size(31, 13);
            this.labelClientsCount.TabIndex = 11;
            this.labelClientsCount.Text = "1000";
            // 
            // labelSLConcurrentUsersCount
            // 
            this.labelSLConcurrentUsersCount.AutoSize = true;
            this.labelSLConcurrentUsersCount.Location = new System.Drawing.Point(226, 304);
            this.labelSLConcurrentUsersCount.Name = "labelSLConcurrentUsersCount";
            this.labelSLConcurrentUsersCount.Size = new System.Drawing.Size(31, 13);
            this.labelSLConcurrentUsersCount.TabIndex = 20;
            this.labelSLConcurrentUsersCount.Text = "1000";
            // 
            // labelEnterpriseUsersCount
            // 
            this.labelEnterpriseUsersCount.AutoSize = true;
            this.labelEnterpriseUsersCount.Location = new System.Drawing.Point(226, 279);
            this.labelEnterpriseUsersCount.Name = "labelEnterpriseUsersCount";
            this.labelEnterpriseUsersCount.Size = new System.Drawing.Size(31, 13);
            this.labelEnterpriseUsersCount.TabIndex = 18;
            this.labelEnterpriseUsersCount.Text = "1000";
            // 
            // labelAdvancedUsersCount
            // 
            this.labelAdvancedUsersCount.AutoSize = true;
            this.labelAdvancedUsersCount.Location = new System.Drawing.Point(226, 254);
            this.labelAdvancedUsersCount.Name = "labelAdvancedUsersCount";
            this.labelAdvancedUsersCount.Size = new System.Drawing.Size(31, 13);
            this.labelAdvancedUsersCount.TabIndex = 16;
            this.labelAdvancedUsersCount.Text = "1000";
            // 
            // labelStandardUsersCount
            // 
            this.labelStandardUsersCount.AutoSize = true;
            this.labelStandardUsersCount.Location = new System.Drawing.Point(226, 229);
            this.labelStandardUsersCount.Name = "labelStandardUsersCount";
            this.labelStandardUsersCount.Size = new System.Drawing.Size(31, 13);
            this.labelStandardUsersCount.TabIndex = 14;
            this.labelStandardUsersCount.Text = "1000";
            // 
            // labelSLConcurrentUsers
            // 
            this.labelSLConcurrentUsers.AutoSize = true;
            this.labelSLConcurrentUsers.Location = new System.Drawing.Point(30, 304);
            this.labelSLConcurrentUsers.Name = "labelSLConcurrentUsers";
            this.labelSLConcurrentUsers.Size = new System.Drawing.Size(111, 13);
            this.labelSLConcurrentUsers.TabIndex = 19;
            this.labelSLConcurrentUsers.Text = "Concurrent vSL Users";
            // 
            // labelEnterpriseUsers
            // 
            this.labelEnterpriseUsers.AutoSize = true;
            this.labelEnterpriseUsers.Location = new System.Drawing.Point(30, 279);
            this.labelEnterpriseUsers.Name = "labelEnterpriseUsers";
            this.labelEnterpriseUsers.Size = new System.Drawing.Size(84, 13);
            this.labelEnterpriseUsers.TabIndex = 17;
            this.labelEnterpriseUsers.Text = "Enterprise Users";
            // 
            // labelAdvancedUsers
            // 
            this.labelAdvancedUsers.AutoSize = true;
            this.labelAdvancedUsers.Location = new System.Drawing.Point(30, 254);
            this.labelAdvancedUsers.Name = "labelAdvancedUsers";
            this.labelAdvancedUsers.Size = new System.Drawing.Size(86, 13);
            this.labelAdvancedUsers.TabIndex = 15;
            this.labelAdvancedUsers.Text = "Advanced Users";
            // 
            // labelStandardUsers
            // 
            this.labelStandardUsers.AutoSize = true;
            this.labelStandardUsers.Location = new System.Drawing.Point(30, 229);
            this.labelStandardUsers.Name = "labelStandardUsers";
            this.labelStandardUsers.Size = new System.Drawing.Size(80, 13);
            this.labelStandardUsers.TabIndex = 13;
            this.labelStandardUsers.Text = "Standard Users";
            // 
            // labelSoftwareMaintenance
            // 
            this.labelSoftwareMaintenance.AutoSize = true;
            this.labelSoftwareMaintenance.Location = new System.Drawing.Point(30, 366);
            this.labelSoftwareMaintenance.Name = "labelSoftwareMaintenance";
            this.labelSoftwareMaintenance.Size = new System.Drawing.Size(114, 13);
            this.labelSoftwareMaintenance.TabIndex = 22;
            this.labelSoftwareMaintenance.Text = "Software Maintenance";
            // 
            // labelGeneral
            // 
            this.labelGeneral.AutoSize = true;
            this.labelGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGeneral.Location = new System.Drawing.Point(12, 337);
            this.labelGeneral.Name = "labelGeneral";
            this.labelGeneral.Size = new System.Drawing.Size(62, 15);
            this.labelGeneral.TabIndex = 21;
            this.labelGeneral.Text = "Allgemein";
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(248, 401);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 24;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(20, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 8);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(20, 205);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 8);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(20, 341);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(300, 8);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            // 
            // DialogLicenseInfoDetails
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(335, 434);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelSoftwareMaintenance);
            this.Controls.Add(this.labelGeneral);
            this.Controls.Add(this.labelSLConcurrentUsersCount);
            this.Controls.Add(this.labelEnterpriseUsersCount);
            this.Controls.Add(this.labelAdvancedUsersCount);
            this.Controls.Add(this.labelStandardUsersCount);
            this.Controls.Add(this.labelSLConcurrentUsers);
            this.Controls.Add(this.labelEnterpriseUsers);
            this.Controls.Add(this.labelAdvancedUsers);
            this.Controls.Add(this.labelStandardUsers);
            this.Controls.Add(this.labelClientsCount);
            this.Controls.Add(this.labelCALCount);
            this.Controls.Add(this.labelEnterpriseServerCount);
            this.Controls.Add(this.labelAdvancedServerCount);
            this.Controls.Add(this.labelStandardServerCount);
            this.Controls.Add(this.labelClients);
            this.Controls.Add(this.labelCAL);
            this.Controls.Add(this.labelEnterpriseServer);
            this.Controls.Add(this.labelAdvancedServer);
            this.Controls.Add(this.labelStandardServer);
            this.Controls.Add(this.labelWorkspaceManagement);
            this.Controls.Add(this.labelServerManagement);
            this.Controls.Add(this.labelDetails);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogLicenseInfoDetails";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DialogLicenseInfoDetails";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion  // Dispose and InitializeComponent
    }
}

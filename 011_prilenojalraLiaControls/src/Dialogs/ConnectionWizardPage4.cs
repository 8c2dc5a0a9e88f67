/*
 * Wizard page that collects computers in a list view and turns each entry into a connection to be
 * created. Entries arrive through DialogAddComputers and leave through the Remove button. After
 * either change, and whenever the page is activated, ValidateDetails saves the duplicate-warning
 * preference and calls CreateItems. CreateItems rebuilds the wizard's NewDialogDataList from the
 * list and runs the wizard's validator. It drops failing entries from both the list and the data,
 * and leaves Next enabled only if at least one entry remains. The page reads the Suffix settings
 * from the ConnectionWizard and needs WizardTemplate set to a DialogWizardTemplate before
 * activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using prileno.vCCAPI.Wizard;

using prileno.WinCommonLibC.Controls;

using prileno.jalraLiaCommonLib.Params;

using prileno.jalraLiaControls.Properties;

using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Dialogs;

namespace prileno.jalraLiaControls.Dialogs
{
    public partial class ConnectionWizardPage4 : UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivateFinished
    {
        /// <summary>
        /// Wizard state that supplies Suffix and SuffixText and receives CreateByList and
        /// NewDialogDataList.
        /// </summary>
        private ConnectionWizard m_ConnectionWizard;

        /// <summary>
        /// Set through WizardTemplate; cast to DialogWizardTemplate to toggle Next, set the help
        /// topic and own the add dialog.
        /// </summary>
        private IDialogWizardTemplate m_WizardTemplate;

        /// <summary>
        /// List of computers to create connections for; built in code rather than by the designer,
        /// and docked into panel5.
        /// </summary>
        private SecurityListView m_SecListView;

        public ConnectionWizardPage4(ConnectionWizard connectionWizard)
        {
            InitializeComponent();

            // Column titles in the order name, domain, description.
            m_SecListView = new SecurityListView(Properties.Resources.ConnectionWizardPage4_ColTitleName, Resources.ConnectionWizardPage4_ColTitleDomain, Resources.ConnectionWizardPage4_ColTitleDescription);
            panel5.Controls.Add(m_SecListView);
            m_SecListView.Dock = DockStyle.Fill;
            m_SecListView.SelectedIndexChanged += new EventHandler(m_secListView_SelectedIndexChanged);

            LoadResources();
            m_ConnectionWizard = connectionWizard;
        }

        /// <summary>
        /// Button and check box captions come from resources, replacing the designer text.
        /// </summary>
        private void LoadResources()
        {
            cmdAdd.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAdd);
            cmdDelete.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonRemove);

            checkBoxNoWarning.Text = Resources.ConnectionWizard_NoWarningWhenDuplicate_CheckBox;
        }

        #region IWizardUserControl Members

        public string HeaderTitle
        {
            get
            {
                return Properties.Resources.ConnectionWizardPage4_HeaderTitle;
            }
        }

        public string HeaderDescription
        {
            get
            {
                return Properties.Resources.ConnectionWizardPage4_HeaderDescription;
            }
        }

        public bool WelcomePage
        {
            get { return false; }
        }

        /// <summary>
        /// Builds the new item data from the entries of the list and validates it
        /// </summary>
        /// <param name="sourceParams">The connection params to create from, if needed</param>
        public bool CreateItems(ConnectionParams sourceParams)
        {
            ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
            // Next is disabled first and re-enabled only on the success path, so an empty list, or
            // one whose entries all fail validation, leaves it disabled. An empty list also leaves
            // the previous NewDialogDataList untouched.
            if (m_SecListView.Items.Count > 0)
            {
                m_ConnectionWizard.CreateByList = true;
                // The data list is rebuilt from scratch on each call, so results from earlier
                // calls never accumulate.
                m_ConnectionWizard.NewDialogDataList = new List<NewDialogData>();
                foreach (SecurityListViewItem item in m_SecListView.Items)
                {
                    ConnectionParams cp = new ConnectionParams(sourceParams);
                    cp.GeneralParams.ConnectionName = item.Name;
                    // The name and domain are joined with a dot, or the bare name is used when the
                    // domain is empty. For example, srv01 with corp.local gives srv01.corp.local,
                    // and srv01 with an empty domain gives srv01.
                    cp.GeneralParams.ServerName = item.Name + (item.Domain != "" ? "." : "") + item.Domain;
                    cp.GeneralParams.Description = item.Description;

                    NewDialogData data = new NewDialogData();
                    data.NewText = cp.GeneralParams.ConnectionName;
                    data.NewDescription = item.Description;
                    data.NewExtensionObject = cp;
                    data.ObjectType = ObjectTypes.jalraLia_Connection;

                    m_ConnectionWizard.NewDialogDataList.Add(data);
                }

                // Validates the whole batch at once; the third argument is true unless the user
                // ticked the box to drop duplicates without warning.
                ValidateListResult result = m_ConnectionWizard.ValidateNewData.Validate(m_ConnectionWizard.NewDialogDataList, true, !checkBoxNoWarning.Checked, false);

                //If some items are invalid
                if (result.ValidateOK == false)
                {
                    // Each failing entry is removed from the visible list, matched by item text
                    // against NewText, and from the data list.
                    foreach (KeyValuePair<NewDialogData, ValidateResults> keyValPair in result.ValidationList)
                    {
                        //If any item has been found to be invalid
                        if (keyValPair.Value != ValidateResults.OK)
                        {
                            //Remove currently failing items from the Computer List
                            foreach (SecurityListViewItem item in m_SecListView.Items)
                            {
                                //Remove it
                                if (item.Text == keyValPair.Key.NewText)
                                {
                                    m_SecListView.Items.Remove(item);
                                }
                            }

                            m_ConnectionWizard.NewDialogDataList.Remove(keyValPair.Key);
                        }
                    }

                    //If no items left that are not invalid
                    if (m_ConnectionWizard.NewDialogDataList.Count == 0)
                    {
                        // Nothing valid remains: report failure with Next still disabled.
                        return false;
                    }
                }


                //Allow the finish button to be enabled again
                ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the check box state, then reloads preferences so the cached value matches the
        /// database, then rebuilds the items from default params. It is called on activation, add
        /// and remove, so the preference is saved on each of these as well.
        /// </summary>
        public bool ValidateDetails()
        {
            //Save Configuration Enable NoWarning
            prileno.vCCCommonLib.Database.ConfigDb.SaveConfigurationValue(prileno.vCCCommonLib.Factory.Preferences.PreferencesTypes.ConnectionWizard_NoWarningWhenDuplicate, checkBoxNoWarning.Checked.ToString());
            prileno.vCCCommonLib.Factory.Preferences.GetPreferences.LoadConfigurationFromDatabase();

            //Create the items
            return CreateItems(new ConnectionParams());
        }

        public IDialogWizardTemplate WizardTemplate
        {
            get
            {
                return m_WizardTemplate;
            }
            set
            {
                m_WizardTemplate = value;
            }
        }

        #endregion

        #region IWizardUserControlActivateFinished Members

        /// <summary>
        /// Restores the saved preference (false when none is stored). ValidateDetails then writes
        /// it back and recomputes the data and the Next state from whatever the list holds.
        /// </summary>
        public void UserControlActivateFinished()
        {
            //Load Configuration first - default false
            checkBoxNoWarning.Checked = prileno.vCCCommonLib.Factory.Preferences.GetPreferences.GetValueAsBoolean(prileno.vCCCommonLib.Factory.Preferences.PreferencesTypes.ConnectionWizard_NoWarningWhenDuplicate, false);

            ValidateDetails();

            //Update the Context Buttons
            cmdDelete.Enabled = (m_SecListView.SelectedItems.Count > 0);

            ((DialogWizardTemplate)m_WizardTemplate).HelpTopicId = (int)vCCCommonLib.Helper.HelpTopics.JALRALIA_DIALOG_CONNECTION_AD;
        }

        #endregion
        /// <summary>
        /// Opens the computer picker, owned by the wizard dialog. Each chosen item is taken out of
        /// the picker's list and given the stored suffix as its domain when Suffix is on. It is
        /// added here unless ContainsItem already finds it. Any exception is caught and discarded,
        /// so items already moved stay moved.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            try
            {
                DialogAddComputers dlg = new DialogAddComputers(SecurityObjectDisplayType.Computers);

                if (dlg.ShowDialog((DialogWizardTemplate)m_WizardTemplate) == DialogResult.OK)
                {
                    foreach (SecurityListViewItem item in dlg.ListViewSelectedItems.Items)
                    {
                        dlg.ListViewSelectedItems.Items.Remove(item);
                        if (m_ConnectionWizard.Suffix)
                        {
                            // Domain feeds the server name built in CreateItems; the second
                            // sub-item holds the text displayed for it.
                            item.Domain = m_ConnectionWizard.SuffixText;
                            item.SubItems[1].Text = m_ConnectionWizard.SuffixText;
                        }
                        item.ImageIndex = 2;
                        if (!m_SecListView.ContainsItem(item))
                        {
                            m_SecListView.Items.Add(item);
                        }
                    }

                    // Revalidation runs only when the picker returns OK.
                    ValidateDetails();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Removes every selected entry, then revalidates; emptying the list leaves Next disabled.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            foreach (SecurityListViewItem item in m_SecListView.SelectedItems)
            {
                m_SecListView.Items.Remove(item);
            }

            ValidateDetails();
        }

        /// <summary>
        /// Remove is usable only while something is selected.
        /// </summary>
        private void m_secListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmdDelete.Enabled = (m_SecListView.SelectedItems.Count > 0);
        }
    }
}

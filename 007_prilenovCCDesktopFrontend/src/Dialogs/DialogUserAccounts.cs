/*
 * Lists the user names returned by SecurityDb.GetLoginSingleUsernames and resets the selected
 * user's password once the user confirms a warning box. The constructor localizes every caption,
 * fills the list, then runs the selection handler so the reset button matches the selection. Both
 * the title-bar help button and F1 open the same help topic.
 */
using System.ComponentModel;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Helper;

namespace prileno.vCCDesktopFrontend.Dialogs
{
    public partial class DialogUserAccounts : Form
    {
        public DialogUserAccounts()
        {
            InitializeComponent();
            // The close button gets the standard Cancel text and stays the form's CancelButton, so
            // Esc also closes the dialog.
            buttonClose.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
            this.Text = GetResources.Res("DialogUserAccounts.Title");
            this.labelXInfo.Text = GetResources.Res("DialogUserAccounts.Info.Text");
            this.buttonResetPassword.Text = GetResources.Res("DialogUserAccounts.Button.ResetPassword");

            this.HelpButtonClicked += DialogUserAccounts_HelpButtonClicked;
            this.HelpRequested += DialogUserAccounts_HelpRequested;

            foreach (string strUserName in SecurityDb.GetLoginSingleUsernames())
            {
                this.listViewExUsers.Items.Add(new ListViewItem(strUserName));
            }
            this.listViewExUsers.Columns[0].Text = GetResources.Res("DialogUserAccounts.Column.User");

            // Calling the handler directly with null arguments disables the reset button while
            // nothing is selected yet.
            this.listViewExUsers_SelectedIndexChanged(null, null);
        }

        void DialogUserAccounts_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The null event args make the handler skip setting Cancel.
            DialogUserAccounts_HelpButtonClicked(null, null);
        }

        /// <summary>
        /// Handles Help button event.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">parameter.</param>
        void DialogUserAccounts_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpTopic(8917);
            // Cancelling stops the title-bar help button from entering context-help mode. The
            // check is needed because the F1 path passes null.
            if (e != null) e.Cancel = true;
        }

        private void listViewExUsers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // MultiSelect is false, so the count is either 0 or 1.
            if (this.listViewExUsers.SelectedItems.Count < 1)
            {
                this.buttonResetPassword.Enabled = false;
                return;
            }
            this.buttonResetPassword.Enabled = true;
        }

        private void buttonResetPassword_Click(object sender, System.EventArgs e)
        {
            // SelectedItems[0] is safe because the button is enabled only while an item is
            // selected. The selected user name fills the localized message's format placeholder.
            if (System.Windows.Forms.MessageBox.Show(
                string.Format(GetResources.Res("DialogUserAccounts.MsgBox.ResetPwd"), this.listViewExUsers.SelectedItems[0].SubItems[0].Text),
                ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxWarningTitle),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) ==
                System.Windows.Forms.DialogResult.Yes)
            {
                // The reset runs only on Yes. No leaves the account unchanged.
                SecurityDb.ResetPwdOfUser(this.listViewExUsers.SelectedItems[0].SubItems[0].Text);
            }
        }
    }
}

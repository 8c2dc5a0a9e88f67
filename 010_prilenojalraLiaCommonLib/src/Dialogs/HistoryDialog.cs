/*
 * Shows the connection history in a HistoryControl and lets the caller read the selected entry's
 * id, server name and protocol after the dialog closes. Go To and Connect both close the dialog
 * with OK, and Connect also sets ConnectOnly so the caller can tell the two apart. Selection
 * changes reported by the control keep both buttons' enabled state in step, and Clear and Export
 * act on the control directly.
 */
using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Helper;

namespace prileno.jalraLiaCommonLib.Dialogs
{
    public partial class HistoryDialog : Form
    {
        /// <summary>
        /// Stays false unless Connect is clicked. Nothing here resets it afterwards.
        /// </summary>
        private bool m_ConnectOnly;

        public HistoryDialog()
        {
            InitializeComponent();

            Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.history.ico");

            LoadResources();

            // Called once directly so the buttons match the initial selection before any
            // OnSelChanged event arrives.
            m_historyControl_OnSelChanged();

            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.HistoryDialog_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(HistoryDialog_HelpRequested);
        }

        /// <summary>
        /// F1 goes to the same handler as the title-bar help button, so both open the same help
        /// topic.
        /// </summary>
        private void HistoryDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.HistoryDialog_HelpButtonClicked(null, null);
        }

        private void HistoryDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpTopic(8907);
        }
        
        private void LoadResources()
        {
            this.Text = Properties.Resources.HistoryDialog_Title_Text;

            m_bGoto.Text = Properties.Resources.HistoryDialog_Goto_Text;
            m_bConnect.Text = Properties.Resources.HistoryDialog_Connect_Text;
            m_bExport.Text = jalraLiaCommonLib.Properties.Resources.HistoryDialog_Export_Text;
            m_bCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
            m_bClear.Text = Properties.Resources.HistoryDialog_Clear_Text;
        }

        public bool ConnectOnly
        {
            get
            {
                return m_ConnectOnly;
            }
        }

        public int SelectedConnectionId
        {
            get
            {
                return m_historyControl.SelectedConnectionId;
            }
        }

        public string SelectedServerName
        {
            get
            {
                return m_historyControl.SelectedServerName;
            }
        }

        public ConnectionProtocol SelectedProtocol
        {
            get
            {
                return m_historyControl.SelectedProtocol;
            }
        }

        private void m_bConnect_Click(object sender, EventArgs e)
        {
            m_ConnectOnly = true;
        }

        /// <summary>
        /// Go To needs a positive id, but Connect is enabled for any non-zero id. A negative id
        /// therefore allows Connect but not Go To, and 0 disables both.
        /// </summary>
        private void m_historyControl_OnSelChanged()
        {
            m_bGoto.Enabled = m_historyControl.SelectedConnectionId > 0;
            m_bConnect.Enabled = m_historyControl.SelectedConnectionId != 0;        }

        private void m_bClear_Click(object sender, EventArgs e)
        {
            // The history is cleared only after the user confirms with Yes.
            if (MessageBox.Show(Properties.Resources.MessageBox_ClearHistory_Warning,
                Properties.Resources.ProductName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                m_historyControl.ClearHistory();
            }
        }

        private void m_bExport_Click(object sender, EventArgs e)
        {
            // Hands the control's grid and a CSV filter to the shared grid export helper.
            FlexGridHelper.ExportFlexGrid(m_historyControl.FlexGrid, "(*.csv) | *.csv", true, 1);
        }
    }
}

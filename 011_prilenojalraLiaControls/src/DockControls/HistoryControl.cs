/*
 * Shows connection history records in a filterable, sortable grid and lets the user jump to or
 * reopen a connection from a selected row. The constructor loads the full history from the store
 * provider into a cached list. FillHistoryGrid then copies the matching entries into a new bound
 * list whenever a date picker or filter text box changes. Toolbar and context-menu actions read
 * the current row through the Selected* properties. Refresh and Clear replace the cached list and
 * re-run the same filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using prileno.CommonLib.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaControls.Properties;
using static prileno.jalraLiaControls.TabPages.MenuHandler;

namespace prileno.jalraLiaControls.DockControls
{
  public partial class HistoryControl : UserControl, IFloatExtension
  {
    /// <summary>
    /// Keeps FillHistoryGrid from running until the constructor has set both date pickers; it is
    /// cleared between setting the end date and the start date.
    /// </summary>
    private bool m_NotInitialized = true;
    /// <summary>
    /// The unfiltered history from the store provider; the grid only ever shows a filtered copy, so
    /// this list stays intact across filter changes.
    /// </summary>
    private List<HistoryParams> m_History;
    private Icon m_Icon;

    #region IFloatExtension Member

    public Icon FloatWindowIcon
    {
      get { return m_Icon; }
      set { m_Icon = value; }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Needs a current grid row whose bound item is a HistoryParams; the other Selected* properties
    /// read the same row.
    /// </summary>
    public int SelectedConnectionId
    {
      get
      { return ((HistoryParams)dataGridViewX1.CurrentRow.DataBoundItem).Id; }
    }

    public string SelectedServerName
    {
      get
      { return ((HistoryParams)dataGridViewX1.CurrentRow.DataBoundItem).ServerName; }
    }

    public string SelectedConnectionName
    {
      get
      { return ((HistoryParams)dataGridViewX1.CurrentRow.DataBoundItem).ConnectionName; }
    }

    public ConnectionProtocol SelectedProtocol
    {
      get
      {
        return
          ((HistoryParams)dataGridViewX1.CurrentRow.DataBoundItem).
            Protocol;
      }
    }
    #endregion

    #region Construktor

    public HistoryControl()
    {
      InitializeComponent();
      LoadResources();

      // we cannot use FillHistoryGrid or trigger a value changed because
      // of a null pointer exception
      m_endDateTimePicker.Value = DateTime.Today;
      // Fourteen days back from today; for example, if today is the 20th, the start date becomes
      // the 6th.
      var diff = new TimeSpan(14, 00, 00, 00);
      m_NotInitialized = false;
      m_startDateTimePicker.Value = DateTime.Today - diff;

      // With no store provider, m_History stays null and the grid is left unbound.
      if (StoreManager.StoreProvider != null)
      {
        StoreManager.StoreProvider.OpenConnection();
        m_History = StoreManager.StoreProvider.GetHistory();
        StoreManager.StoreProvider.CloseConnection();
        FillHistoryGrid();
      }

      buttonItemFind.CheckedChanged += buttonItemFind_CheckedChanged;

      // Deleting history needs the current user's role to allow the connection-history delete
      // function; every other toolbar action is available to anyone.
      buttonItemDelete.Enabled =
        ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(
          SecurityFunctionTypes.jalraLiaConnectionHistoryDelete.ToString());

      // The change handlers are attached only after the initial values and fill, so the picker
      // assignments above do not trigger them.
      dataGridViewX1.SelectionChanged += dataGridViewX1_SelectionChanged;
      m_startDateTimePicker.ValueChanged += m_startDateTimePicker_ValueChanged;
      m_endDateTimePicker.ValueChanged += m_endDateTimePicker_ValueChanged;
      m_tbConnNameFilter.TextChanged += m_tbConnNameFilter_TextChanged;
      m_tbSrvNameFilter.TextChanged += m_tbSrvNameFilter_TextChanged;
      textBoxXUsername.TextChanged += textBoxXUsername_TextChanged;
      textBoxXClientname.TextChanged += textBoxXClientname_TextChanged;

      HelpRequested += HistoryControl_HelpRequested;
    }

    private void HistoryControl_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_DIALOG_HISTORY);
    }

    #endregion

    public void ResetFilter()
    {
    }

    private void dataGridViewX1_SelectionChanged(object sender, EventArgs e)
    {
      if (dataGridViewX1.SelectedRows.Count > 0)
      {
        buttonItemConnect.Enabled = true;
        buttonItemGoto.Enabled = true;
      }
      else
      {
        buttonItemConnect.Enabled = false;
        buttonItemGoto.Enabled = false;
      }
    }

    private void LoadResources()
    {
      #region set icons

      buttonItemDelete.Image =
        ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Delete);
      // The Connect and Goto icons come from module resources by name, while the others use the
      // shared standard images.
      buttonItemConnect.Image =
        ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia,
          "prileno.jalraLiaResources.Icons.server_to_client.ico");
      buttonItemExport.Image =
        ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Export);
      buttonItemFind.Image =
        ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Find);
      buttonItemGoto.Image =
        ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.arrow_right_blue.png");
      buttonItemPrint.Image =
        ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);
      buttonItemRefresh.Image =
        ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Refresh);

      #endregion

      #region set texts

      buttonItemDelete.Text = Resources.HistoryDialog_DeleteHistory_Text;
      // Strips the "&" mnemonic markers, which are only meaningful in menu text, before the text
      // goes on a toolbar button.
      buttonItemConnect.Text = Resources.HistoryDialog_Connect_Text.Replace("&", string.Empty);
      buttonItemExport.Text = GetResources.Res("Toolbar.Export.ToolTipText");
      buttonItemFind.Text = GetResources.Res("Toolbar.Filter.ToolTipText");
      buttonItemGoto.Text = Resources.HistoryDialog_Goto_Text.Replace("&", string.Empty);
      buttonItemPrint.Text = GetResources.Res("Toolbar.Print.ToolTipText");
      buttonItemRefresh.Text = GetResources.Res("Toolbar.Refresh.ToolTipText");

      labelConnectionName.Text = Resources.History_ConnectionName_Text;
      labelServerName.Text = Resources.History_ComputerName_Text;
      labelFrom.Text = Resources.History_From_Text;
      labelTo.Text = Resources.History_To_Text;
      labelXUsername.Text = Resources.History_Username;
      labelXClientname.Text = Resources.History_Clientname;

      // Columns are looked up by the Name given in the designer, so renaming a designer column
      // breaks these lookups.
      dataGridViewX1.Columns["ConnectionName"].HeaderText = Resources.History_FlexGrid_ConnectionName_Text;
      dataGridViewX1.Columns["ServerName"].HeaderText = Resources.History_FlexGrid_ComputerName_Text;
      dataGridViewX1.Columns["Protocol"].HeaderText = Resources.History_FlexGrid_Protocol_Text;
      dataGridViewX1.Columns["UserName"].HeaderText = Resources.History_FlexGrid_UserName_Text;
      dataGridViewX1.Columns["ConsoleUser"].HeaderText = Resources.History_FlexGrid_ConsoleUser_Text;
      dataGridViewX1.Columns["Operation"].HeaderText = Resources.History_FlexGrid_Operation_Text;
      dataGridViewX1.Columns["ConnectionDate"].HeaderText = Resources.History_FlexGrid_Date_Text;
      dataGridViewX1.Columns["ClientName"].HeaderText = Resources.History_FlexGrid_ClientName_Text;
      #endregion
    }

    /// <summary>
    /// Clears the stored history, then replaces the cache with an empty list so the grid empties
    /// without another store read.
    /// </summary>
    public void ClearHistory()
    {
      StoreManager.StoreProvider.OpenConnection();
      StoreManager.StoreProvider.ClearHistory(0, DateTime.MinValue);
      StoreManager.StoreProvider.CloseConnection();
      m_History = new List<HistoryParams>();
      FillHistoryGrid();
    }

    private void FillHistoryGrid()
    {
      if (m_NotInitialized) { return; }            
      var historyList = new List<HistoryParams>();
      DateTime start, end;

      {
        // Both ends are cut to midnight and the end gets one extra day, giving a half-open range.
        // Picking the 6th to the 20th keeps entries from 6th 00:00 up to, but not including, 21st
        // 00:00, so the whole end day counts.
        start = new DateTime(m_startDateTimePicker.Value.Year,
          m_startDateTimePicker.Value.Month,
          m_startDateTimePicker.Value.Day, 0, 0, 0, 0);

        end = new DateTime(m_endDateTimePicker.Value.Year,
          m_endDateTimePicker.Value.Month,
          m_endDateTimePicker.Value.Day, 0, 0, 0, 0) + new TimeSpan(1, 0, 0, 0);


        if (m_History != null)
        {
          foreach (var h in m_History)
          {
            // Each text filter is a case-insensitive substring match, and an empty box matches
            // every entry; all four text filters and the date range must hold.
            if (h.ConnectionName.IndexOf(m_tbConnNameFilter.Text, StringComparison.OrdinalIgnoreCase) > -1 &&
              h.ServerName.IndexOf(m_tbSrvNameFilter.Text, StringComparison.OrdinalIgnoreCase) > -1 &&              
              h.ClientName.IndexOf(textBoxXClientname.Text, StringComparison.OrdinalIgnoreCase) > -1 &&
              h.UserName.IndexOf(textBoxXUsername.Text, StringComparison.OrdinalIgnoreCase) > -1 &&
              h.ConnectionDate >= start &&
              h.ConnectionDate < end)
            {
              historyList.Add(h);
            }
          }
        }

        if (historyList != null)
        {
          // A new SortableBindingList is bound on each call, so any column sort applied by the
          // user is dropped; Refresh restores it afterwards.
          var source = new SortableBindingList<HistoryParams>(historyList);
          dataGridViewX1.DataSource = source;
        }
        else
        {
          dataGridViewX1.DataSource = null;
        }

        // The console-user column is shown or hidden after every bind, following the current
        // preference, so a changed preference takes effect on the next fill.
        dataGridViewX1.Columns["ConsoleUser"].Visible = GetPreferences.GetValueAsBoolean(PreferencesTypes.jalraLia_LogConsoleUserInConnectionHistory);
        // Syncs the Connect and Goto buttons with the new selection, because rebinding can leave
        // the grid with or without a selected row.
        dataGridViewX1_SelectionChanged(null, null);
      }
    }

    private void m_startDateTimePicker_ValueChanged(object sender, EventArgs e)
    {
      // Keeps start no later than end by pulling the end date forward; that assignment raises the
      // end picker's own ValueChanged, which also refills the grid.
      if (m_startDateTimePicker.Value > m_endDateTimePicker.Value)
        m_endDateTimePicker.Value = m_startDateTimePicker.Value;
      FillHistoryGrid();
    }

    private void m_endDateTimePicker_ValueChanged(object sender, EventArgs e)
    {
      // The mirror rule: when the end moves before the start, the start is pulled back to match.
      if (m_startDateTimePicker.Value > m_endDateTimePicker.Value)
        m_startDateTimePicker.Value = m_endDateTimePicker.Value;
      FillHistoryGrid();
    }

    private void m_tbConnNameFilter_TextChanged(object sender, EventArgs e)
    {
      FillHistoryGrid();
    }

    private void m_tbSrvNameFilter_TextChanged(object sender, EventArgs e)
    {
      FillHistoryGrid();
    }

    private void buttonItemFind_CheckedChanged(object sender, EventArgs e)
    {
      // The filter panel starts hidden in the designer and is shown only while the Find button is
      // checked.
      panelFilter.Visible = buttonItemFind.Checked;
    }

    private void gotoToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The context-menu items pass null sender and args to the toolbar handlers, which ignore
      // both.
      buttonItemGoto_Click(null, null);
    }

    private void connectToolStripMenuItem_Click(object sender, EventArgs e)
    {
      buttonItemConnect_Click(null, null);
    }

    private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
    {
      buttonItemRefresh_Click(null, null);
    }

    #region button event handler

    private void buttonItemGoto_Click(object sender, EventArgs e)
    {
      // Id 0 is treated as "no connection to select", so the tree selection is skipped.
      if (SelectedConnectionId != 0)
      {
        TopicTreeViewControl.SelectTreeNodeItem(SelectedConnectionId);
      }
    }

    private void buttonItemConnect_Click(object sender, EventArgs e)
    {
      if (SelectedConnectionId != 0)
      {
        // Only the name, server and protocol from the history row are carried over; the
        // connection opens as a tab.
        var item = new ConnectionParams();
        item.GeneralParams.ConnectionName = SelectedConnectionName;
        item.GeneralParams.ServerName = SelectedServerName;
        item.ConnPlace = ConnectionPlace.TabView;
        item.ConnProtocol = SelectedProtocol;
        ConnectionManager.Connect(item);
      }
    }

    private void buttonItemRefresh_Click(object sender, EventArgs e)
    {
      // The sort column and direction are captured before reloading, because FillHistoryGrid binds
      // a fresh list that carries no sort. Only the column index is kept for the re-sort after the
      // rebind.
      DataGridViewColumn sortingColumn = dataGridViewX1.SortedColumn;
      SortOrder sortingOrder = dataGridViewX1.SortOrder;

      int sortingIndex = 0;
      if (sortingColumn != null)
        sortingIndex = sortingColumn.Index;

      StoreManager.StoreProvider.OpenConnection();
      m_History = StoreManager.StoreProvider.GetHistory();
      StoreManager.StoreProvider.CloseConnection();
      FillHistoryGrid();

      // Any recorded order other than Ascending is re-applied as Descending.
      if (sortingColumn != null)
        dataGridViewX1.Sort(dataGridViewX1.Columns[sortingIndex],
                            sortingOrder == SortOrder.Ascending
                              ? ListSortDirection.Ascending
                              : ListSortDirection.Descending);
    }

    private void buttonItemDelete_Click(object sender, EventArgs e)
    {
      // History is cleared only when the user answers Yes to the warning.
      if (MessageHandler.ShowMessage(Resources.MessageBox_ClearHistory_Warning, MessageTypes.Warning,
            string.Empty, false, MessageBoxButtons.YesNo) ==
          DialogResult.Yes)
        ClearHistory();
    }

    private void buttonItemExport_Click(object sender, EventArgs e)
    {
      // Exports the grid as it is shown after filtering, offering a CSV file filter.
      DataGridViewXHelper.ExportDataGrid(dataGridViewX1, @"(*.csv) | *.csv", true, 1, null);
    }

    private void buttonItemPrint_Click(object sender, EventArgs e)
    {
    }

    #endregion

    private void textBoxXUsername_TextChanged(object sender, EventArgs e)
    {
      // The user-name and client-name boxes filter the same way as the connection and server
      // boxes; any edit re-runs the full filter over the cached list.
      FillHistoryGrid();
    }

    private void textBoxXClientname_TextChanged(object sender, EventArgs e)
    {
      FillHistoryGrid();
    }
  }
}

/*
 * Shows change-log records in a read-only grid, either every record or only those for one data
 * item, with a find panel, a details box for the selected record, delete-all, CSV export, print
 * and help. Both constructors call InitDialogChangeLog, and its order matters. LoadResources first
 * builds the topic, module and action lookup lists. LoadData then queries LogsDb and binds the
 * rows, and FillFilterComboBox hands those lists to the find control. Export and print use the
 * same lists to turn stored ids back into text. m_DataItemId decides the mode throughout: 0 means
 * all records, a positive id means one item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using prileno.CommonLib.Helper;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.TabPage;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.vCCCommonLib.Factory;

namespace prileno.vCCDesktopFrontend.Dialogs
{
	#region Class DialogChangeLog
	/// <summary>
	/// This is the dialog for ChangeLog
	/// </summary>
	public class DialogChangeLog : System.Windows.Forms.Form
    {
        #region Members
            /// <summary>
            /// Name of the single data item. In item mode it is appended to the title and written
            /// into the change-log entry created by a delete.
            /// </summary>
            private string m_DataItemText = string.Empty;
			private string m_ExternalId = string.Empty;

			/// <summary>
			/// Lookup lists built once in LoadResources. They feed the grid's combo columns, the
			/// find control's list filters, and the id-to-text lookups in export and print.
			/// </summary>
			private List<ListOfValues> topicsList;
			private List<ListOfValues> modulesList;
			private List<ListOfValues> actionsList;
            private prileno.vCCDesktopFrontend.Controls.FindInFlexGridControl findInFlexGrid;

			/// <summary>
			/// 0 selects the all-records mode. Every check in this class tests "&gt; 0", so a
			/// negative id also behaves like all-records.
			/// </summary>
			private int m_DataItemId;
			private int m_DataItemType;

			private System.ComponentModel.IContainer components;
			private System.Windows.Forms.TextBox textBoxDetails;
			private System.Windows.Forms.Button buttonCancel;
			private System.Windows.Forms.ImageList imageListLogs;
			private System.Windows.Forms.MenuItem menuItemHelp1;
			private DevComponents.DotNetBar.PanelEx panelSearch;
			private DevComponents.DotNetBar.Bar bar2;
			private DevComponents.DotNetBar.ButtonItem buttonItemDeleteAll2;
			private DevComponents.DotNetBar.ButtonItem buttonItemFilter2;
			private DevComponents.DotNetBar.ButtonItem buttonItemRefresh2;
			private DevComponents.DotNetBar.ButtonItem buttonItemPrint2;
			private DevComponents.DotNetBar.ButtonItem buttonItemExport2;
			private DevComponents.DotNetBar.ButtonItem buttonItemClose2;
			private DevComponents.DotNetBar.ButtonItem buttonItemHelpHelp2;
			private DevComponents.DotNetBar.Bar bar1;
			private DevComponents.DotNetBar.ButtonItem buttonItemFile;
			private DevComponents.DotNetBar.ButtonItem buttonItemClose;
			private DevComponents.DotNetBar.ButtonItem buttonItemLog;
			private DevComponents.DotNetBar.ButtonItem buttonItemDeleteAll;
			private DevComponents.DotNetBar.ButtonItem buttonItemDelete;
			private DevComponents.DotNetBar.ButtonItem buttonItemExport;
			private DevComponents.DotNetBar.ButtonItem buttonItemPrint;
			private DevComponents.DotNetBar.ButtonItem buttonItemFilter;
			private DevComponents.DotNetBar.ButtonItem buttonItemRefresh;
			private DevComponents.DotNetBar.ButtonItem buttonItemHelp;
			private DevComponents.DotNetBar.ButtonItem buttonItemHelpHelp;
			private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
			private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
			private System.Windows.Forms.DataGridViewTextBoxColumn Id;
			private System.Windows.Forms.DataGridViewTextBoxColumn DataItemName;
			private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn TopicType;
			private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn ModuleType;
			private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn ActionType;
			private System.Windows.Forms.DataGridViewTextBoxColumn Workstation;
			private System.Windows.Forms.DataGridViewTextBoxColumn Username;
			private System.Windows.Forms.DataGridViewTextBoxColumn InsertDate;
			private System.Windows.Forms.DataGridViewTextBoxColumn Parameter;
			private System.Windows.Forms.DataGridViewTextBoxColumn DataItemId;
			private System.Windows.Forms.DataGridViewTextBoxColumn ResourceId;
			private System.Windows.Forms.DataGridViewTextBoxColumn ExternalIdentifier;
			private System.Windows.Forms.DataGridViewTextBoxColumn DataItemType;
			private System.Windows.Forms.DataGridViewTextBoxColumn ResourceText;
			private System.Windows.Forms.DataGridViewTextBoxColumn ResourceTextError;

        	#endregion

        #region Constructors and Destructors
        /// <summary>
		/// Standard constructor
		/// </summary>
		public DialogChangeLog()
        {
            //
            // Required for Windows Form Designer support
            //				
            InitializeComponent();

			// The parameterless constructor always opens the all-records view as a normal taskbar
			// window.
			m_DataItemId = 0;
			this.ShowInTaskbar = true;
			InitDialogChangeLog();
		}

		/// <summary>
		/// Standard constructor for a specific data item
		/// </summary>
		/// <param name="dataItemId"></param>
		/// <param name="dataItemText"></param>
		/// <param name="dataItemType"></param>
		/// <param name="externalId"></param>
		public DialogChangeLog(int dataItemId, string dataItemText, int dataItemType, string externalId)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// WinForms shows the caption help button only when both the maximize and minimize
			// boxes are off, so these three settings go together.
			this.MaximizeBox = false;
			this.MinimizeBox = false;
            this.HelpButton = true;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(DialogChangeLog_HelpButtonClicked);

            // In item mode LoadData adds DataItemId, DataItemType and ExternalId conditions to the
            // query.
            m_DataItemId = dataItemId;
			m_DataItemText = dataItemText;
			m_DataItemType = dataItemType;
			m_ExternalId = externalId;
			// In item mode the window stays out of the taskbar, unlike the all-records
			// constructor.
			this.ShowInTaskbar = false;

			// Every row in item mode belongs to the same object, so the object-name column is
			// hidden; the title shows the name instead.
			this.dataGridViewX1.Columns["DataItemName"].Visible = false;
			InitDialogChangeLog();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components such as the image list, and it exists
            // only after InitializeComponent has run.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void DialogChangeLog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The caption help button opens the same help topic as F1 and the Help menu items.
            ExecuteHelp();

            // Cancelling keeps the form from switching to its context-help cursor after help has
            // been opened.
            if (e != null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Constructor initialization
        /// </summary>
        private void InitDialogChangeLog()
        {
            // initialize find in flexgrid control
            this.findInFlexGrid = new prileno.vCCDesktopFrontend.Controls.FindInFlexGridControl();
            // The find control fills panelSearch, which stays hidden until a filter button is
            // checked. Its Find button reloads the grid with the current filter text.
            this.findInFlexGrid.Dock = DockStyle.Fill;
            this.findInFlexGrid.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.panelSearch.Controls.Add(this.findInFlexGrid);

			// SelectionChanged fills the details box and enables or disables export, print and
			// delete-all whenever the bound rows or the selection change.
			this.dataGridViewX1.SelectionChanged += new System.EventHandler(this.dataGridViewX1_SelectionChanged);
            this.dataGridViewX1.ShowCellToolTips = false;

            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            //HelpButtonClick
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(DialogChangeLog_HelpRequested);

            // set window icon
            this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.scroll_information.ico");

            // resources
            LoadResources();

			// load
			LoadData();

			// fill filter
			FillFilterComboBox();

			// Menu and toolbar copies of each command get the same standard 16-pixel image.
			buttonItemRefresh.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Refresh);
			buttonItemRefresh2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Refresh);
			buttonItemDeleteAll.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.DeleteAll);
			buttonItemDelete.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Delete);
			buttonItemDeleteAll2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.DeleteAll);
			buttonItemPrint.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);
			buttonItemPrint2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);
			buttonItemExport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Export);
			buttonItemExport2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Export);
			buttonItemClose.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Close);
			buttonItemClose2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Close);
			buttonItemHelpHelp.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Help);
			buttonItemHelpHelp2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Help);
			buttonItemFilter.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Find);
			buttonItemFilter2.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Find);

			// Delete-all is only available to roles allowed LogAdmin. The cast requires the
			// thread principal to be a vCCPrincipal, and throws otherwise.
			this.buttonItemDeleteAll.Enabled = ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.LogAdmin.ToString());
			// The toolbar copy of delete-all mirrors the menu item's role check. The selection
			// handler repeats this check each time the selection changes.
			this.buttonItemDeleteAll2.Enabled = buttonItemDeleteAll.Enabled;
		}

        /// <summary>
        /// F1 is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void DialogChangeLog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // F1 (HelpRequested) opens the same topic as the caption help button.
            ExecuteHelp();
        }

        /// <summary>
        /// Loads the resources
        /// </summary>
        private void LoadResources()
        {
            // resources
            this.Text = GetResources.Res("DialogChangeLog.Title.Text");

            // Example: in item mode with m_DataItemText "Report", the title becomes the base
            // title, then the "of" resource text, then "Report".
            if (m_DataItemId > 0)
            {
				this.Text += GetResources.Res("DialogChangeLog.TitleOf.Text");
				this.Text += m_DataItemText;
            }

            this.buttonCancel.Text = GetResources.Res("Cancel.Button.Text");

            // toolbar
            this.buttonItemRefresh2.Tooltip = GetResources.Res("Toolbar.Refresh.ToolTipText");
            this.buttonItemDeleteAll2.Tooltip = GetResources.Res("Toolbar.DeleteAll.ToolTipText");
            this.buttonItemPrint2.Tooltip = GetResources.Res("Toolbar.Print.ToolTipText");
            this.buttonItemExport2.Tooltip = GetResources.Res("Toolbar.Export.ToolTipText");
            this.buttonItemClose2.Tooltip = GetResources.Res("Toolbar.Close.ToolTipText");
            this.buttonItemHelpHelp2.Tooltip = GetResources.Res("Toolbar.Help.ToolTipText");
            // Sets the filter tooltip from the current checked state, which is unchecked when the
            // dialog opens.
            UpdateUIForFilterButton();

            // menu			
            this.buttonItemFile.Text = GetResources.Res("Menu.File.Text");
            this.buttonItemClose.Text = GetResources.Res("Menu.Close.Text");
            this.buttonItemHelp.Text = GetResources.Res("Menu.Help.Text");
            this.buttonItemHelpHelp.Text = GetResources.Res("Menu.HelpHelp.Text");

            this.buttonItemLog.Text = GetResources.Res("Menu.Log.Text");
            this.buttonItemDeleteAll.Text = GetResources.Res("Menu.Delete.Text");
            this.buttonItemRefresh.Text = GetResources.Res("Menu.Refresh.Text");
            this.buttonItemPrint.Text = GetResources.Res("Menu.Print.Text");
            this.buttonItemExport.Text = GetResources.Res("Menu.Export.Text");
            this.buttonItemFilter.Text = GetResources.Res("Menu.Log.Filter.Text");

            // flexgrid	
            this.dataGridViewX1.Columns["Id"].HeaderText = GetResources.Res("DialogLog.FlexGrid.Id.Caption");
            this.dataGridViewX1.Columns["DataItemName"].HeaderText = GetResources.Res("DialogChangeLog.FlexGrid.Object.Caption");
            this.dataGridViewX1.Columns["TopicType"].HeaderText = GetResources.Res("DialogChangeLog.FlexGrid.ThemeId.Caption");
			this.dataGridViewX1.Columns["ModuleType"].HeaderText = GetResources.Res("DialogChangeLog.FlexGrid.ModuleId.Caption");
			// The module column stays bound and keeps its lookup source even though it is hidden.
			// Export and print still output the module text.
			this.dataGridViewX1.Columns["ModuleType"].Visible = false;
			this.dataGridViewX1.Columns["ActionType"].HeaderText = GetResources.Res("DialogChangeLog.FlexGrid.ActionType.Caption");
			this.dataGridViewX1.Columns["ResourceText"].HeaderText = GetResources.Res("DialogChangeLog.FlexGrid.ResourceId.Caption");
			this.dataGridViewX1.Columns["Workstation"].HeaderText = GetResources.Res("DialogChangeLog.FlexGrid.Workstation.Caption");
            this.dataGridViewX1.Columns["InsertDate"].HeaderText = GetResources.Res("General.FlexGrid.InsertDate.Caption");
            this.dataGridViewX1.Columns["Username"].HeaderText = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.FlexGridUserName);

			// Maps each module's enum value (as int) to its name. Unlike the topic list, there is
			// no placeholder entry, so an id not in the list has no matching text.
			modulesList = new List<ListOfValues>();
			List<IModuleComplete> modules = ModuleAccessor.AllModules;
			foreach (IModuleComplete module in modules)
			{
				modulesList.Add(new ListOfValues((int)module.ModuleData.ModuleEnum, module.ModuleData.ModuleOriginal.ModuleName));
			}
			((DataGridViewComboBoxExColumn)this.dataGridViewX1.Columns["ModuleType"]).ValueType = typeof(int);
			((DataGridViewComboBoxExColumn)this.dataGridViewX1.Columns["ModuleType"]).DataSource = ListOfValues.ConvertArrayListToDataTable(modulesList);

			topicsList = new List<ListOfValues>();
			ArrayList topics = ModuleAccessor.GetTopics(new prileno.vCCCommonLib.Factory.TopicCollection());
			// The id -1 entry shows "---" for rows whose topic value is -1. It also appears as a
			// choice in the topic filter list.
			topicsList.Add(new ListOfValues(-1, "---"));
			foreach (prileno.vCCCommonLib.Factory.Topic top in topics)
            {
                topicsList.Add(new ListOfValues((int)top.TopicType, top.Name));
			}
			((DataGridViewComboBoxExColumn)this.dataGridViewX1.Columns["TopicType"]).ValueType = typeof(int);
			((DataGridViewComboBoxExColumn)this.dataGridViewX1.Columns["TopicType"]).DataSource = ListOfValues.ConvertArrayListToDataTable(topicsList);

            actionsList = new List<ListOfValues>();
            ArrayList actions = EnumHelper.SplitEnum(typeof(ChangeLogActions));
            foreach (ListOfValues action in actions)
            {
                // Action names come from resources keyed by enum name. Example: an action whose
                // Text is "Delete" is shown as the resource "Enum.ChangeLogActions.Delete".
                actionsList.Add(new ListOfValues(action.Id, GetResources.Res("Enum.ChangeLogActions." + action.Text)));
            }
			((DataGridViewComboBoxExColumn)this.dataGridViewX1.Columns["ActionType"]).ValueType = typeof(int);
			((DataGridViewComboBoxExColumn)this.dataGridViewX1.Columns["ActionType"]).DataSource = ListOfValues.ConvertArrayListToDataTable(actionsList);

		}

        /// <summary>
        /// Fills the filter fields with the values of the filter text boxes
        /// </summary>
        private void FillFilterComboBox()
        {
            findInFlexGrid.ResetFilterList();

            // fill find text box
            if (m_DataItemId > 0)
            {
				// In item mode only four filter fields are offered, numbered 1 to 4. The id,
				// object and topic fields are left out.
				findInFlexGrid.AddFilterColumnList(1, GetResources.Res("DialogChangeLog.FlexGrid.ActionType.Caption"), "ActionType", actionsList);
				findInFlexGrid.AddFilterColumnText(2, GetResources.Res("DialogChangeLog.FlexGrid.Workstation.Caption"), "Workstation");
				findInFlexGrid.AddFilterColumnText(3, prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.FlexGridUserName), "Username");
				findInFlexGrid.AddFilterColumnDate(4, GetResources.Res("General.FlexGrid.InsertDate.Caption"), "InsertDate");
			}
			else
			{
				// In the all-records mode seven fields are offered, numbered 1 to 7. The numbers
				// run in the same order as the grid columns.
				findInFlexGrid.AddFilterColumnText(1, GetResources.Res("DialogLog.FlexGrid.Id.Caption"), "Id");
				findInFlexGrid.AddFilterColumnText(2, GetResources.Res("DialogChangeLog.FlexGrid.Object.Caption"), "DataItemName");
				findInFlexGrid.AddFilterColumnList(3, GetResources.Res("DialogChangeLog.FlexGrid.ThemeId.Caption"), "ThemeType", topicsList);
				findInFlexGrid.AddFilterColumnList(4, GetResources.Res("DialogChangeLog.FlexGrid.ActionType.Caption"), "ActionType", actionsList);
				findInFlexGrid.AddFilterColumnText(5, GetResources.Res("DialogChangeLog.FlexGrid.Workstation.Caption"), "Workstation");
				findInFlexGrid.AddFilterColumnText(6, prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.FlexGridUserName), "Username");
				findInFlexGrid.AddFilterColumnDate(7, GetResources.Res("General.FlexGrid.InsertDate.Caption"), "InsertDate");
			}

            // The find control is refreshed once, after all entries have been added.
            findInFlexGrid.RefreshFilter();
        }

        /// <summary>
        /// Updates the UI
        /// </summary>
        private void UpdateUIForFilterButton()
        {
            // The tooltip names the action the next click performs: checked shows the "filter off"
            // text, unchecked shows the "filter on" text.
            if (buttonItemFilter.Checked)
                this.buttonItemFilter.Tooltip = GetResources.Res("Toolbar.FilterOff.ToolTipText");
            else
                this.buttonItemFilter.Tooltip = GetResources.Res("Toolbar.FilterOn.ToolTipText");
        }

        /// <summary>
        /// Loads the data
        /// </summary>
        private void LoadData()
        {
            try
            {
                // The wait cursor is reset in the finally block, even when loading fails.
                Cursor = Cursors.WaitCursor;

                // The id of the currently selected row is remembered so the same record can be
                // selected again after rebinding. -1 means nothing to restore.
                int selectedLogId = -1;
                if (dataGridViewX1.SelectedRows.Count > 0)
                {
                    try
                    {
                        // Any exception while reading the previous selection is ignored, and
                        // selectedLogId then stays -1.
                        selectedLogId = ((ErrorLogItem)dataGridViewX1.SelectedRows[0].DataBoundItem).ErrorId;
                    }
                    catch (Exception) { }
                }

                // Layout is suspended while the data source is replaced and resumed right after
                // binding.
                this.dataGridViewX1.SuspendLayout();

                string filterText = string.Empty;
                // The query condition depends on the panel's visibility, not only on the filter
                // buttons. ExecuteFind keeps the two in step.
                if (panelSearch.Visible)
                {
                    filterText = findInFlexGrid.FilterText;
                    // In item mode the item conditions are appended with AND to the find control's
                    // filter text.
                    if (m_DataItemId > 0)
                    {
                        // Example: id 42, type 0 and no external id give " AND
                        // vCCChangeLog.DataItemId = 42  AND vCCChangeLog.DataItemType = 0 ",
                        // without any ExternalId condition.
                        if (m_DataItemType == 0 && string.IsNullOrEmpty(m_ExternalId))
                            filterText += " AND vCCChangeLog.DataItemId = " + m_DataItemId + "  AND vCCChangeLog.DataItemType = 0 ";
                        else
                            filterText += " AND vCCChangeLog.DataItemId = " + m_DataItemId + "  AND vCCChangeLog.DataItemType = " + m_DataItemType + "  AND vCCChangeLog.ExternalId = " + ToSqlStringLiteral(m_ExternalId) + " ";

                    }
                }
                else
                {
                    if (m_DataItemId > 0)
                    {
                        // Without the find panel, item mode builds its own WHERE clause from the
                        // same conditions.
                        if (m_DataItemType == 0 && string.IsNullOrEmpty(m_ExternalId))
                            filterText += " WHERE vCCChangeLog.DataItemId = " + m_DataItemId + "  AND vCCChangeLog.DataItemType = 0 ";
                        else
                            filterText += " WHERE vCCChangeLog.DataItemId = " + m_DataItemId + "  AND vCCChangeLog.DataItemType = " + m_DataItemType + "  AND vCCChangeLog.ExternalId = " + ToSqlStringLiteral(m_ExternalId) + " ";
                    }
                    else
                    {
                        // "WHERE 1=1" gives a valid condition that matches every row.
                        filterText = " WHERE 1=1 ";
                    }
                }

                // LoadsDb receives the assembled condition text and returns the matching
                // change-log items.
                List<ChangeLogItem> errorLogItemList = LogsDb.GetAllChangeLogs(filterText);
                SortableBindingList<ChangeLogItem> predefinedItemListBindingSource = new SortableBindingList<ChangeLogItem>(errorLogItemList);

                // Rebinding replaces every row. Selection, colouring and the details box therefore
                // have to be applied again below.
                this.dataGridViewX1.DataSource = predefinedItemListBindingSource;
				this.dataGridViewX1.ResumeLayout();

				// This runs after ResumeLayout so the rebound rows exist when selection is
				// restored.
				SelectRowById(selectedLogId);

				// colorize rows if resource text has an error
				DataGridViewCellStyle redRowCellStyle = new DataGridViewCellStyle();
				// One style object is shared by every cell of each flagged row.
				redRowCellStyle.ForeColor = Color.Red;
				foreach (DataGridViewRow row in dataGridViewX1.Rows)
				{
					try
					{
						ChangeLogItem item = (ChangeLogItem)row.DataBoundItem;
						string resourceText = item.ResourceText;
						// Rows whose ResourceTextError flag is set are painted red in every cell.
						if (item.ResourceTextError)
						{
							foreach (DataGridViewCell cell in row.Cells)
							{
								cell.Style = redRowCellStyle;
							}
						}
					}
					catch (Exception) { }
				}
            }
            catch (Exception ex)
            {
                // Any load failure is reported through vCCException using the dialog's error title
                // and refresh text resources; the grid keeps whatever it showed before.
                vCCException.LogError(vCCExceptionType.Controlled, ex, vCCExceptionSource.Frontend, GetResources.ResError("DialogChangeLog.Error.Title"), GetResources.ResError("DialogChangeLog.Refresh.Text"), true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the value as a quoted SQL string literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlStringLiteral(string value)
        {
            // Wraps the value in single quotes and doubles any embedded quote; null becomes an
            // empty literal. Example: a'b becomes 'a''b', and null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        private void SelectRowById(int id)
        {
            // -1 is the "nothing selected" value set in LoadData.
            if (id > -1)
            {
                for (int i = 1; i < dataGridViewX1.Rows.Count; i++)
                {
                    if (((ErrorLogItem)dataGridViewX1.Rows[i].DataBoundItem).ErrorId == id)
                    {
                        // Each row whose id matches is selected.
                        this.dataGridViewX1.Rows[i].Selected = true;
                        // The selection handler is called directly with null arguments so the
                        // details box and buttons match the restored selection.
                        dataGridViewX1_SelectionChanged(null, null);
                    }
                }
            }
        }
        #endregion

        #region Event-Handler
        /// <summary>
        /// Closes the dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // buttonCancel is also the form's CancelButton, so Escape closes the dialog as well.
            this.Close();
        }

        /// <summary>
        /// Event handler for selection change inside FlexGrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX1_SelectionChanged(Object sender, System.EventArgs e)
        {
            // With no rows or no selection, the details box is cleared and export, print and
            // delete-all are all disabled.
            if (this.dataGridViewX1.Rows.Count < 1 || this.dataGridViewX1.SelectedRows.Count < 1)
            {
                this.textBoxDetails.Text = "";
                this.buttonItemExport.Enabled = false;
                this.buttonItemExport2.Enabled = false;
                this.buttonItemPrint.Enabled = false;
                this.buttonItemPrint2.Enabled = false;
                this.buttonItemDeleteAll.Enabled = false;
                this.buttonItemDeleteAll2.Enabled = false;
                return;
            }

            this.buttonItemExport.Enabled = true;
            this.buttonItemExport2.Enabled = true;
            this.buttonItemPrint.Enabled = true;
            this.buttonItemPrint2.Enabled = true;
            // Delete-all is enabled again only when the current role is allowed LogAdmin. The cast
            // expects the thread principal to be a vCCPrincipal.
            this.buttonItemDeleteAll.Enabled = ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.LogAdmin.ToString());
            this.buttonItemDeleteAll2.Enabled = buttonItemDeleteAll.Enabled;

            try
            {
                ChangeLogItem selectedLog = (ChangeLogItem)this.dataGridViewX1.SelectedRows[0].DataBoundItem;
                if (!string.IsNullOrEmpty(selectedLog.ResourceText))
                {
                    string storedProcNamesText = selectedLog.ResourceText;
                    // Doubled backslashes are collapsed to one. Bare "\n" becomes "\r\n" because a
                    // multiline TextBox breaks lines only at CRLF.
                    storedProcNamesText = storedProcNamesText.Replace("\\\\", "\\");
                    storedProcNamesText = storedProcNamesText.Replace("\n", "\r\n");
                    this.textBoxDetails.Text = storedProcNamesText;
                }
                else
                {
                    this.textBoxDetails.Text = string.Empty;
                }

            }
            catch (Exception)
            {
                // If the selected row's bound item cannot be read as a ChangeLogItem, the details
                // box is simply cleared.
                this.textBoxDetails.Text = string.Empty;
            }
        }

        /// <summary>
        /// Shows the help
        /// </summary>
        private void ExecuteHelp()
        {
            prileno.vCCCommonLib.Helper.HelpFileCaller.OpenHelpTopic(1001);
        }

        /// <summary>
        /// Show/hide seach panels
        /// </summary>
        /// <param name="showFind"></param>
        private void ExecuteFind(bool showFind)
        {
            // The menu and toolbar filter buttons and the panel are set together so all three stay
            // consistent. The reload then uses or ignores the filter text according to the panel.
            if (showFind)
            {
                buttonItemFilter.Checked = true;
                buttonItemFilter2.Checked = true;
                this.panelSearch.Visible = true;
            }
            else
            {
                buttonItemFilter.Checked = false;
                buttonItemFilter2.Checked = false;
                this.panelSearch.Visible = false;
            }

            UpdateUIForFilterButton();

            // Showing or hiding the panel changes the query, so the grid is reloaded.
            LoadData();
        }

        /// <summary>
        /// Find button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            // Clicking Find in the filter panel reloads with the filter text currently entered.
            LoadData();
        }

        /// <summary>
        /// Clear the log
        /// </summary>
        private void ExecuteDeleteAll()
        {
            try
            {
                // Answering No leaves the log untouched.
                DialogResult result = MessageBox.Show(this, GetResources.Res("ChangeLog.MessageBox.LogDelete.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxWarningTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;
                // With the panel open, only records matching the find filter are deleted. In item
                // mode the delete is scoped by m_DataItemId; in all-records mode 0 is passed.
                if (panelSearch.Visible)
                {
                    LogsDb.DeleteHistoryLogs(LogsDb.LogTypes.ChangeLog, 0, m_DataItemId, findInFlexGrid.FilterText);
                }
                else
                {
                    LogsDb.DeleteHistoryLogs(LogsDb.LogTypes.ChangeLog, 0, m_DataItemId, string.Empty);
                }

                // The deletion is itself recorded as a new change-log entry. In item mode the
                // entry carries the item id and text; otherwise it records a delete-all.
                if (m_DataItemId > 0)
                {
                    ChangeLogAccessor.ChangeLog.InsertChangeLog(m_DataItemId, TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.Delete, "ChangeLogActions.ChangeLog.DeleteDataItem", m_DataItemText);
                }
                else
                {
                    ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.Delete, "ChangeLogActions.ChangeLog.DeleteAll", "");
                }

                // The reload shows the remaining records, including the new deletion entry.
                LoadData();
            }
            catch (Exception ex)
            {
                // Confirmation, deletion or logging failures are all reported here, and the grid
                // is not reloaded.
                vCCException.LogError(vCCExceptionType.Controlled, ex, vCCExceptionSource.Frontend, GetResources.ResError("DialogChangeLog.Error.Title"), GetResources.ResError("DialogChangeLog.DeleteAll.Text"), true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
		/// Exports the grid content to a file
		/// </summary>
		private void ExecuteExport()
        {
            Cursor.Current = Cursors.WaitCursor;
            // split column values with the configured character
            String columnSplitChar = ProfileData.GetValueAsString(ProfileKeys.ImportExportDelimiter, ";");

            List<String> lines = new List<string>();
            String line = "";
            try
            {
                // headers
                line += "Id" + columnSplitChar;
                line += GetResources.Res("DialogChangeLog.FlexGrid.ThemeId.Caption") + columnSplitChar;
                line += GetResources.Res("DialogChangeLog.FlexGrid.ModuleId.Caption") + columnSplitChar;
                line += GetResources.Res("DialogChangeLog.FlexGrid.ActionType.Caption") + columnSplitChar;
                line += GetResources.Res("DialogChangeLog.FlexGrid.ResourceId.Caption") + columnSplitChar;
                line += GetResources.Res("DialogChangeLog.FlexGrid.Workstation.Caption") + columnSplitChar;
                line += ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.FlexGridUserName) + columnSplitChar;
                line += GetResources.Res("General.FlexGrid.InsertDate.Caption");
                lines.Add(line);

                // Only the rows currently loaded into the grid are exported, in their displayed
                // order.
                foreach (DataGridViewRow row in this.dataGridViewX1.Rows)
                {
					ChangeLogItem logItem = (ChangeLogItem)row.DataBoundItem;
					line = string.Empty;
                    line += logItem.Id + columnSplitChar;
					// Topic, module and action ids are written as text from the lookup lists built
					// in LoadResources, not as raw numbers.
					line += ListOfValues.GetStringFromArray(topicsList, logItem.TopicType) + columnSplitChar;
					line += ListOfValues.GetStringFromArray(modulesList, logItem.ModuleType) + columnSplitChar;
					line += ListOfValues.GetStringFromArray(actionsList, logItem.ActionType) + columnSplitChar;
					line += logItem.ResourceText + columnSplitChar;
					line += logItem.Workstation + columnSplitChar;
					line += logItem.Username + columnSplitChar;
					line += logItem.InsertDate + columnSplitChar;

                    // Resource text can contain line breaks, so they are removed to keep each
                    // record on a single output line.
                    line = line.RemoveLineBreaks();
                    lines.Add(line);
                }

                // Writes the collected lines to a file chosen with a .csv file filter. Any failure
                // is logged with the export error text.
                DataGridViewXHelper.ExportLinesToFile(lines, "(*.csv) | *.csv");
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Controlled, ex, vCCExceptionSource.Frontend, GetResources.ResError("DialogLogs.ExportDataFailed.Text"), true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void ExecutePrint()
        {
            Cursor.Current = Cursors.WaitCursor;

            List<TabPagePrintLine> printData = new List<TabPagePrintLine>();

            string theme_id = GetResources.Res("DialogChangeLog.FlexGrid.ThemeId.Caption");
			string module_id = GetResources.Res("DialogChangeLog.FlexGrid.ModuleId.Caption");
			string action_type = GetResources.Res("DialogChangeLog.FlexGrid.ActionType.Caption");
			string resource_id = GetResources.Res("DialogChangeLog.FlexGrid.ResourceId.Caption");
            string work_station = GetResources.Res("DialogChangeLog.FlexGrid.Workstation.Caption");
            string insertDate = GetResources.Res("General.FlexGrid.InsertDate.Caption");
            string userName = ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.FlexGridUserName);

            try
            {
                foreach (DataGridViewRow row in this.dataGridViewX1.Rows)
                {
					ChangeLogItem logItem = (ChangeLogItem)row.DataBoundItem;

					// Each grid row becomes one chapter line followed by seven label/value lines.
					// Example: three rows give 24 lines, plus the title line added below.
					printData.Add(new TabPagePrintLine("ID: " + logItem.Id, TabPagePrintLine.LineOptions.IsChapterLine));
					printData.Add(new TabPagePrintLine(theme_id + ":", ListOfValues.GetStringFromArray(topicsList, logItem.TopicType)));
					printData.Add(new TabPagePrintLine(module_id + ":", ListOfValues.GetStringFromArray(modulesList, logItem.ModuleType)));
					printData.Add(new TabPagePrintLine(action_type + ":", ListOfValues.GetStringFromArray(actionsList, logItem.ActionType)));
					printData.Add(new TabPagePrintLine(resource_id + ":", logItem.ResourceText));
					printData.Add(new TabPagePrintLine(work_station + ":", logItem.Workstation));
					printData.Add(new TabPagePrintLine(insertDate + ":", logItem.InsertDate.ToString()));
					printData.Add(new TabPagePrintLine(userName + ":", logItem.Username));
				}

                // The title line, made of the dialog title and the current time, is inserted at
                // index 0 after the loop so it heads the printout.
                printData.Insert(0, new TabPagePrintLine(this.Text + ", " + DateTime.Now.ToString()));

				// PrintXml receives the finished list of lines and prints them.
				PrintXml printer = new PrintXml();
                printer.PrintDocument(printData);
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Controlled, ex, vCCExceptionSource.Frontend, GetResources.ResError("DialogLogs.PrintDataFailed.Text"), true);
            }
            finally
            {
                // The line list is cleared in the finally block whether printing succeeded or
                // failed.
                printData.Clear();
                printData = null;

                Cursor.Current = Cursors.Default;
            }
        }

        private void DeleteSelectedItem()
        {
		}

        #endregion


		#region Menu and Toolbar Event Handlers
		//file
		private void buttonItemClose_Click(object sender, System.EventArgs e)
        {
            // Menu Close, also reachable with Alt+F4, closes the dialog.
            this.Close();
        }

        //log
        private void buttonItemDeleteAll_Click(object sender, System.EventArgs e)
        {
            // The menu and toolbar delete-all items both go through ExecuteDeleteAll, so the
            // confirmation always applies.
            ExecuteDeleteAll();
        }

        private void buttonItemDelete_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonItemExport_Click(object sender, System.EventArgs e)
        {
            // Export from the menu; the toolbar copy calls the same method.
            ExecuteExport();
        }

        private void buttonItemPrint_Click(object sender, System.EventArgs e)
        {
            // Print from the menu, also reachable with Ctrl+P.
            ExecutePrint();
        }

        private void buttonItemFilter_Click(object sender, System.EventArgs e)
        {
            // Passes the menu button's checked state on; ExecuteFind then sets the toolbar button
            // to the same value.
            ExecuteFind(buttonItemFilter.Checked);
        }

        private void buttonItemRefresh_Click(object sender, System.EventArgs e)
        {
            // Refresh (F5) reloads the grid with the current filter and selection.
            LoadData();
        }

        //help
        private void buttonItemHelpHelp_Click(object sender, System.EventArgs e)
        {
            // The Help menu item (F1) opens the shared help topic.
            ExecuteHelp();
        }

        // toolbar
        private void buttonItemDeleteAll2_Click(object sender, System.EventArgs e)
        {
            // The toolbar delete-all shares its enabled state with the menu item.
            ExecuteDeleteAll();
        }

        private void buttonItemFilter2_Click(object sender, System.EventArgs e)
        {
            // The toolbar filter passes its own checked state; ExecuteFind then syncs the menu
            // item to it.
            ExecuteFind(buttonItemFilter2.Checked);
        }

        private void buttonItemRefresh2_Click(object sender, System.EventArgs e)
        {
            // The toolbar refresh reloads the grid the same way as the menu item.
            LoadData();
        }

        private void buttonItemPrint2_Click(object sender, System.EventArgs e)
        {
            // The toolbar print builds the same printout as the menu item.
            ExecutePrint();
        }

        private void buttonItemExport2_Click(object sender, System.EventArgs e)
        {
            // The toolbar export writes the same CSV as the menu item.
            ExecuteExport();
        }

        private void buttonItemClose2_Click(object sender, System.EventArgs e)
        {
            // The toolbar close button closes the dialog directly.
            this.Close();
        }

        private void buttonItemHelpHelp2_Click(object sender, System.EventArgs e)
        {
            // The toolbar help button opens the same help topic as the menu.
            this.ExecuteHelp();
        }

        #endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.imageListLogs = new System.Windows.Forms.ImageList(this.components);
			this.textBoxDetails = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.menuItemHelp1 = new System.Windows.Forms.MenuItem();
			this.panelSearch = new DevComponents.DotNetBar.PanelEx();
			this.bar2 = new DevComponents.DotNetBar.Bar();
			this.buttonItemDeleteAll2 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemFilter2 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemRefresh2 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemPrint2 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemExport2 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemClose2 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemHelpHelp2 = new DevComponents.DotNetBar.ButtonItem();
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.buttonItemFile = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemClose = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemLog = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemDeleteAll = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemDelete = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemExport = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemPrint = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemFilter = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemRefresh = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemHelp = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItemHelpHelp = new DevComponents.DotNetBar.ButtonItem();
			this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
			this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DataItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TopicType = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
			this.ModuleType = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
			this.ActionType = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
			this.Workstation = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Username = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InsertDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Parameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DataItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ResourceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ExternalIdentifier = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DataItemType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ResourceText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ResourceTextError = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
			this.SuspendLayout();
			// 
			// imageListLogs
			// 
			this.imageListLogs.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListLogs.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListLogs.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// textBoxDetails
			// 
			this.textBoxDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.textBoxDetails.Location = new System.Drawing.Point(0, 464);
			this.textBoxDetails.Multiline = true;
			this.textBoxDetails.Name = "textBoxDetails";
			this.textBoxDetails.ReadOnly = true;
			this.textBoxDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxDetails.Size = new System.Drawing.Size(792, 109);
			this.textBoxDetails.TabIndex = 1;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(478, 206);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(100, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// menuItemHelp1
			// 
			this.menuItemHelp1.Index = -1;
			this.menuItemHelp1.Text = "";
			// 
			// panelSearch
			// 
			this.panelSearch.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelSearch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSearch.Location = new System.Drawing.Point(0, 49);
			this.panelSearch.Name = "panelSearch";
			this.panelSearch.Padding = new System.Windows.Forms.Padding(8);
			this.panelSearch.Size = new System.Drawing.Size(792, 40);
			this.panelSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelSearch.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelSearch.Style.GradientAngle = 90;
			this.panelSearch.TabIndex = 0;
			this.panelSearch.Visible = false;
			// 
			// bar2
			// 
			this.bar2.AntiAlias = true;
			this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
			this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.buttonItemDeleteAll2,
				this.buttonItemFilter2,
				this.buttonItemRefresh2,
				this.buttonItemPrint2,
				this.buttonItemExport2,
				this.buttonItemClose2,
				this.buttonItemHelpHelp2});
			this.bar2.Location = new System.Drawing.Point(0, 24);
			this.bar2.Name = "bar2";
			this.bar2.Size = new System.Drawing.Size(792, 25);
			this.bar2.Stretch = true;
			this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bar2.TabIndex = 22;
			this.bar2.TabStop = false;
			this.bar2.Text = "bar2";
			// 
			// buttonItemDeleteAll2
			// 
			this.buttonItemDeleteAll2.Name = "buttonItemDeleteAll2";
			this.buttonItemDeleteAll2.Click += new System.EventHandler(this.buttonItemDeleteAll2_Click);
			// 
			// buttonItemFilter2
			// 
			this.buttonItemFilter2.AutoCheckOnClick = true;
			this.buttonItemFilter2.BeginGroup = true;
			this.buttonItemFilter2.Name = "buttonItemFilter2";
			this.buttonItemFilter2.Click += new System.EventHandler(this.buttonItemFilter2_Click);
			// 
			// buttonItemRefresh2
			// 
			this.buttonItemRefresh2.Name = "buttonItemRefresh2";
			this.buttonItemRefresh2.Click += new System.EventHandler(this.buttonItemRefresh2_Click);
			// 
			// buttonItemPrint2
			// 
			this.buttonItemPrint2.BeginGroup = true;
			this.buttonItemPrint2.Name = "buttonItemPrint2";
			this.buttonItemPrint2.Click += new System.EventHandler(this.buttonItemPrint2_Click);
			// 
			// buttonItemExport2
			// 
			this.buttonItemExport2.Name = "buttonItemExport2";
			this.buttonItemExport2.Click += new System.EventHandler(this.buttonItemExport2_Click);
			// 
			// buttonItemClose2
			// 
			this.buttonItemClose2.BeginGroup = true;
			this.buttonItemClose2.Name = "buttonItemClose2";
			this.buttonItemClose2.Click += new System.EventHandler(this.buttonItemClose2_Click);
			// 
			// buttonItemHelpHelp2
			// 
			this.buttonItemHelpHelp2.BeginGroup = true;
			this.buttonItemHelpHelp2.Name = "buttonItemHelpHelp2";
			this.buttonItemHelpHelp2.Click += new System.EventHandler(this.buttonItemHelpHelp2_Click);
			// 
			// bar1
			// 
			this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
			this.bar1.AccessibleName = "DotNetBar Bar";
			this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.bar1.AntiAlias = true;
			this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.buttonItemFile,
				this.buttonItemLog,
				this.buttonItemHelp});
			this.bar1.Location = new System.Drawing.Point(0, 0);
			this.bar1.MenuBar = true;
			this.bar1.Name = "bar1";
			this.bar1.Size = new System.Drawing.Size(792, 24);
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bar1.TabIndex = 23;
			this.bar1.TabStop = false;
			this.bar1.Text = "bar1";
			// 
			// buttonItemFile
			// 
			this.buttonItemFile.Name = "buttonItemFile";
			this.buttonItemFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.buttonItemClose});
			this.buttonItemFile.Text = "File";
			// 
			// buttonItemClose
			// 
			this.buttonItemClose.Name = "buttonItemClose";
			this.buttonItemClose.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltF4);
			this.buttonItemClose.Text = "Close";
			this.buttonItemClose.Click += new System.EventHandler(this.buttonItemClose_Click);
			// 
			// buttonItemLog
			// 
			this.buttonItemLog.Name = "buttonItemLog";
			this.buttonItemLog.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.buttonItemDeleteAll,
				this.buttonItemDelete,
				this.buttonItemExport,
				this.buttonItemPrint,
				this.buttonItemFilter,
				this.buttonItemRefresh});
			this.buttonItemLog.Text = "Log";
			// 
			// buttonItemDeleteAll
			// 
			this.buttonItemDeleteAll.Name = "buttonItemDeleteAll";
			this.buttonItemDeleteAll.Text = "Delete All";
			this.buttonItemDeleteAll.Visible = false;
			this.buttonItemDeleteAll.Click += new System.EventHandler(this.buttonItemDeleteAll_Click);
			// 
			// buttonItemDelete
			// 
			this.buttonItemDelete.Name = "buttonItemDelete";
			this.buttonItemDelete.Text = "Delete";
			this.buttonItemDelete.Click += new System.EventHandler(this.buttonItemDelete_Click);
			// 
			// buttonItemExport
			// 
			this.buttonItemExport.BeginGroup = true;
			this.buttonItemExport.Name = "buttonItemExport";
			this.buttonItemExport.Text = "Export";
			this.buttonItemExport.Click += new System.EventHandler(this.buttonItemExport_Click);
			// 
			// buttonItemPrint
			// 
			this.buttonItemPrint.Name = "buttonItemPrint";
			this.buttonItemPrint.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlP);
			this.buttonItemPrint.Text = "Print";
			this.buttonItemPrint.Click += new System.EventHandler(this.buttonItemPrint_Click);
			// 
			// buttonItemFilter
			// 
			this.buttonItemFilter.AutoCheckOnClick = true;
			this.buttonItemFilter.Name = "buttonItemFilter";
			this.buttonItemFilter.Text = "Filter";
			this.buttonItemFilter.Click += new System.EventHandler(this.buttonItemFilter_Click);
			// 
			// buttonItemRefresh
			// 
			this.buttonItemRefresh.BeginGroup = true;
			this.buttonItemRefresh.Name = "buttonItemRefresh";
			this.buttonItemRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
			this.buttonItemRefresh.Text = "Refresh";
			this.buttonItemRefresh.Click += new System.EventHandler(this.buttonItemRefresh_Click);
			// 
			// buttonItemHelp
			// 
			this.buttonItemHelp.Name = "buttonItemHelp";
			this.buttonItemHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.buttonItemHelpHelp});
			this.buttonItemHelp.Text = "Help";
			// 
			// buttonItemHelpHelp
			// 
			this.buttonItemHelpHelp.Name = "buttonItemHelpHelp";
			this.buttonItemHelpHelp.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
			this.buttonItemHelpHelp.Text = "Help";
			this.buttonItemHelpHelp.Click += new System.EventHandler(this.buttonItemHelpHelp_Click);
			// 
			// expandableSplitter1
			// 
			this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.expandableSplitter1.ExpandableControl = this.textBoxDetails;
			this.expandableSplitter1.ExpandActionDoubleClick = true;
			this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
			this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
			this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground;
			this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.expandableSplitter1.Location = new System.Drawing.Point(0, 454);
			this.expandableSplitter1.Name = "expandableSplitter1";
			this.expandableSplitter1.Size = new System.Drawing.Size(792, 10);
			this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
			this.expandableSplitter1.TabIndex = 24;
			this.expandableSplitter1.TabStop = false;
			// 
			// dataGridViewX1
			// 
			this.dataGridViewX1.AllowUserToAddRows = false;
			this.dataGridViewX1.AllowUserToDeleteRows = false;
			this.dataGridViewX1.AllowUserToOrderColumns = true;
			this.dataGridViewX1.AllowUserToResizeRows = false;
			this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.Id,
				this.DataItemName,
				this.TopicType,
				this.ModuleType,
				this.ActionType,
				this.Workstation,
				this.Username,
				this.InsertDate,
				this.Parameter,
				this.DataItemId,
				this.ResourceId,
				this.ExternalIdentifier,
				this.DataItemType,
				this.ResourceText,
				this.ResourceTextError});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewX1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dataGridViewX1.HighlightSelectedColumnHeaders = false;
			this.dataGridViewX1.Location = new System.Drawing.Point(0, 89);
			this.dataGridViewX1.MultiSelect = false;
			this.dataGridViewX1.Name = "dataGridViewX1";
			this.dataGridViewX1.ReadOnly = true;
			this.dataGridViewX1.RowHeadersWidth = 20;
			this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewX1.Size = new System.Drawing.Size(792, 365);
			this.dataGridViewX1.TabIndex = 25;
			// 
			// Id
			// 
			this.Id.DataPropertyName = "Id";
			this.Id.HeaderText = "Id";
			this.Id.Name = "Id";
			this.Id.ReadOnly = true;
			this.Id.Width = 40;
			// 
			// DataItemName
			// 
			this.DataItemName.DataPropertyName = "DataItemName";
			this.DataItemName.HeaderText = "DataItemName";
			this.DataItemName.Name = "DataItemName";
			this.DataItemName.ReadOnly = true;
			// 
			// TopicType
			// 
			this.TopicType.DataPropertyName = "TopicType";
			this.TopicType.DisplayMember = "Text";
			this.TopicType.DropDownHeight = 106;
			this.TopicType.DropDownWidth = 121;
			this.TopicType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.TopicType.HeaderText = "TopicType";
			this.TopicType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.TopicType.IntegralHeight = false;
			this.TopicType.ItemHeight = 13;
			this.TopicType.Name = "TopicType";
			this.TopicType.ReadOnly = true;
			this.TopicType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.TopicType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TopicType.ValueMember = "Id";
			// 
			// ModuleType
			// 
			this.ModuleType.DataPropertyName = "ModuleType";
			this.ModuleType.DisplayMember = "Text";
			this.ModuleType.DropDownHeight = 106;
			this.ModuleType.DropDownWidth = 121;
			this.ModuleType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ModuleType.HeaderText = "ModuleType";
			this.ModuleType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ModuleType.IntegralHeight = false;
			this.ModuleType.ItemHeight = 13;
			this.ModuleType.Name = "ModuleType";
			this.ModuleType.ReadOnly = true;
			this.ModuleType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ModuleType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ModuleType.ValueMember = "Id";
			// 
			// ActionType
			// 
			this.ActionType.DataPropertyName = "ActionType";
			this.ActionType.DisplayMember = "Text";
			this.ActionType.DropDownHeight = 106;
			this.ActionType.DropDownWidth = 121;
			this.ActionType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ActionType.HeaderText = "ActionType";
			this.ActionType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ActionType.IntegralHeight = false;
			this.ActionType.ItemHeight = 13;
			this.ActionType.Name = "ActionType";
			this.ActionType.ReadOnly = true;
			this.ActionType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ActionType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ActionType.ValueMember = "Id";
			// 
			// Workstation
			// 
			this.Workstation.DataPropertyName = "Workstation";
			this.Workstation.HeaderText = "Workstation";
			this.Workstation.Name = "Workstation";
			this.Workstation.ReadOnly = true;
			// 
			// Username
			// 
			this.Username.DataPropertyName = "Username";
			this.Username.HeaderText = "Username";
			this.Username.Name = "Username";
			this.Username.ReadOnly = true;
			// 
			// InsertDate
			// 
			this.InsertDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.InsertDate.DataPropertyName = "InsertDate";
			this.InsertDate.HeaderText = "InsertDate";
			this.InsertDate.Name = "InsertDate";
			this.InsertDate.ReadOnly = true;
			// 
			// Parameter
			// 
			this.Parameter.DataPropertyName = "Parameter";
			this.Parameter.HeaderText = "Parameter";
			this.Parameter.Name = "Parameter";
			this.Parameter.ReadOnly = true;
			this.Parameter.Visible = false;
			// 
			// DataItemId
			// 
			this.DataItemId.DataPropertyName = "DataItemId";
			this.DataItemId.HeaderText = "DataItemId";
			this.DataItemId.Name = "DataItemId";
			this.DataItemId.ReadOnly = true;
			this.DataItemId.Visible = false;
			// 
			// ResourceId
			// 
			this.ResourceId.DataPropertyName = "ResourceId";
			this.ResourceId.HeaderText = "ResourceId";
			this.ResourceId.Name = "ResourceId";
			this.ResourceId.ReadOnly = true;
			this.ResourceId.Visible = false;
			// 
			// ExternalIdentifier
			// 
			this.ExternalIdentifier.DataPropertyName = "ExternalIdentifier";
			this.ExternalIdentifier.HeaderText = "ExternalIdentifier";
			this.ExternalIdentifier.Name = "ExternalIdentifier";
			this.ExternalIdentifier.ReadOnly = true;
			this.ExternalIdentifier.Visible = false;
			// 
			// DataItemType
			// 
			this.DataItemType.DataPropertyName = "DataItemType";
			this.DataItemType.HeaderText = "DataItemType";
			this.DataItemType.Name = "DataItemType";
			this.DataItemType.ReadOnly = true;
			this.DataItemType.Visible = false;
			// 
			// ResourceText
			// 
			this.ResourceText.DataPropertyName = "ResourceText";
			this.ResourceText.HeaderText = "ResourceText";
			this.ResourceText.Name = "ResourceText";
			this.ResourceText.ReadOnly = true;
			this.ResourceText.Visible = false;
			// 
			// ResourceTextError
			// 
			this.ResourceTextError.DataPropertyName = "ResourceTextError";
			this.ResourceTextError.HeaderText = "ResourceTextError";
			this.ResourceTextError.Name = "ResourceTextError";
			this.ResourceTextError.ReadOnly = true;
			this.ResourceTextError.Visible = false;
			// 
			// DialogChangeLog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.dataGridViewX1);
			this.Controls.Add(this.expandableSplitter1);
			this.Controls.Add(this.textBoxDetails);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.panelSearch);
			this.Controls.Add(this.bar2);
			this.Controls.Add(this.bar1);
			this.DoubleBuffered = true;
			this.Name = "DialogChangeLog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ChangeLog";
			((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
    }
	#endregion
}

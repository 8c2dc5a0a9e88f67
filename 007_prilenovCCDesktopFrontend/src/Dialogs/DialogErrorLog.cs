/*
 * Shows stored error-log entries in a read-only grid, with a details pane below it, an optional
 * filter panel, and commands to refresh, filter, print, export and delete. The constructor wires
 * the controls and runs LoadData, which fetches rows from LogsDb, gives each row an icon by its
 * type id, binds them and restores the earlier selection. Each selection change rebuilds the
 * details text through GetDetailInfoFromErrorItem and switches commands on or off. Menu and
 * toolbar items come in pairs that call the same Execute methods. The visibility of panelSearch
 * decides whether loading and deleting use the filter text, and the StackTrace check shapes the
 * details in the pane, the print and the export.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.User;
using prileno.vCCDesktopFrontend.Controls;
using prileno.CommonLib.Helper;
using prileno.vCCAPI.TabPage;
using prileno.vCCCommonLib.Database;
using prileno.vCCAPI.Helper;

namespace prileno.vCCDesktopFrontend.Dialogs
{
    /// <summary>
    /// The menu bar (bar1) and the toolbar (bar2) hold paired items, where the toolbar copy's name
    /// ends in 2. Both items of a pair call the same Execute method, so behaviour changes belong in
    /// those methods rather than in the click handlers.
    /// </summary>
    public class DialogErrorLog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pairs each ErrorLogTypes value with its localized name. The type filter uses it, and
        /// export and print use it to turn ErrorTypeId into text. LoadResources builds it, and it
        /// must exist before FillFilterComboBox runs.
        /// </summary>
        private List<ListOfValues> errorTypeList;

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
        /// <summary>
        /// Created in code rather than by the designer and docked into panelSearch. Its FilterText
        /// replaces the default WHERE clause whenever the panel is visible.
        /// </summary>
        private FindInFlexGridControl findInFlexGrid;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Filled in the constructor in the order Error, Warning, Info. LoadData picks icons by the
        /// indices 0, 1 and 2, so this order must not change.
        /// </summary>
        private System.Windows.Forms.ImageList imageListErrorType;
        private System.Windows.Forms.ImageList imageListLogs;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItemFile;
        private DevComponents.DotNetBar.ButtonItem buttonItemClose;
        private DevComponents.DotNetBar.ButtonItem buttonItemLog;
        private DevComponents.DotNetBar.ButtonItem buttonItemDeleteAll;
        private DevComponents.DotNetBar.ButtonItem buttonItemDelete;
        private DevComponents.DotNetBar.ButtonItem buttonItemExport;
        private DevComponents.DotNetBar.ButtonItem buttonItemPrint;
        private DevComponents.DotNetBar.ButtonItem buttonItemStackTrace;
        private DevComponents.DotNetBar.ButtonItem buttonItemRefresh;
        private DevComponents.DotNetBar.ButtonItem buttonItemHelp;
        private DevComponents.DotNetBar.ButtonItem buttonItemHelpHelp;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.ButtonItem buttonItemDeleteAll2;
        private DevComponents.DotNetBar.ButtonItem buttonItemFilter2;
        private DevComponents.DotNetBar.ButtonItem buttonItemRefresh2;
        private DevComponents.DotNetBar.ButtonItem buttonItemPrint2;
        private DevComponents.DotNetBar.ButtonItem buttonItemExport2;
        private DevComponents.DotNetBar.ButtonItem buttonItemClose2;
        private DevComponents.DotNetBar.ButtonItem buttonItemHelpHelp2;
        private DevComponents.DotNetBar.ButtonItem buttonItemFilter;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxDetails;
        private DevComponents.DotNetBar.PanelEx panelSearch;
        private System.Windows.Forms.DataGridViewTextBoxColumn ErrorId;
        private System.Windows.Forms.DataGridViewImageColumn ErrorTypeImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ErrorCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn Title;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Computer;
        private System.Windows.Forms.DataGridViewTextBoxColumn InsertDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Details;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExceptionStack;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExceptionMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExceptionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ErrorTypeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastUpdateBy;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;


        /// <summary>
        /// Initialization order matters: the designer controls must exist before they are
        /// configured, the icons must be in the image list before LoadData assigns them, and
        /// errorTypeList (built in LoadResources) must exist before FillFilterComboBox hands it to
        /// the filter control.
        /// </summary>
        public DialogErrorLog()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Restores the user's saved stack-trace preference, which defaults to shown when no
            // value is stored. GetDetailInfoFromErrorItem reads this checked state.
            buttonItemStackTrace.Checked = ProfileData.GetValueAsBoolean(ProfileKeys.ErrorLogStackTraceVisibility, true);

            //FlexGrid
            findInFlexGrid = new FindInFlexGridControl();
            findInFlexGrid.Dock = DockStyle.Fill;
            // Find reloads the grid, and LoadData then applies the filter control's current
            // FilterText because the panel is visible at that point.
            findInFlexGrid.buttonFind.Click += new EventHandler(buttonFind_Click);
            panelSearch.Controls.Add(findInFlexGrid);

            // Keeps the command buttons and the details pane in step with the selected row.
            // SelectRowById and the StackTrace handler also call this handler directly.
            dataGridViewX1.SelectionChanged += new EventHandler(dataGridViewX1_SelectionChanged);
            dataGridViewX1.ShowCellToolTips = false;

            //HelpTopics
            this.HelpRequested += new HelpEventHandler(DialogErrorLog_HelpRequested);

            this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.scroll_error.ico");
            // Index 0 is Error, 1 is Warning and 2 is Info. LoadData relies on these positions.
            imageListErrorType.Images.Add(prileno.vCCAPI.Resources.ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Error));
            imageListErrorType.Images.Add(prileno.vCCAPI.Resources.ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Warning));
            imageListErrorType.Images.Add(prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.information2.ico"));


            // The designer starts panelSearch hidden, so this first load runs with the catch-all
            // filter and shows every entry.
            LoadResources();
            LoadData();
            FillFilterComboBox();

            buttonItemRefresh.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Refresh);
            buttonItemRefresh2.Image = buttonItemRefresh.Image;
            buttonItemDeleteAll.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Delete);
            buttonItemDeleteAll2.Image = buttonItemDeleteAll.Image;
            buttonItemPrint.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Print);
            buttonItemPrint2.Image = buttonItemPrint.Image;
            buttonItemExport.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Export);
            buttonItemExport2.Image = buttonItemExport.Image;
            buttonItemClose.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Exit);
            buttonItemClose2.Image = buttonItemClose.Image;
            buttonItemHelpHelp.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.HelpIndex);
            buttonItemHelpHelp2.Image = buttonItemHelpHelp.Image;
            buttonItemFilter.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Find);
            buttonItemFilter2.Image = buttonItemFilter.Image;

            // Both delete commands require the LogAdmin function on the current role. The
            // selection handler evaluates the same rule again each time the selection becomes
            // non-empty.
            buttonItemDeleteAll.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.LogAdmin.ToString());
            buttonItemDeleteAll2.Enabled = buttonItemDeleteAll.Enabled;
            buttonItemDelete.Enabled = buttonItemDeleteAll.Enabled;

            // Moves keyboard focus to the grid so the arrow keys move through entries straight
            // away.
            this.dataGridViewX1.Select();
        }

        /// <summary>
        /// With no rows or no selected row, export, print and delete are disabled and the pane is
        /// cleared. With a selection, export and print are enabled and delete follows the role
        /// permission again.
        /// </summary>
        private void dataGridViewX1_SelectionChanged(object sender, EventArgs e)
        {
            // Export and print work on every grid row, not only the selected one. They are still
            // tied to having a selection, so an empty grid cannot be exported or printed.
            if ((dataGridViewX1.Rows.Count < 1) || (dataGridViewX1.SelectedRows.Count < 1))
            {
                buttonItemExport.Enabled = false;
                buttonItemExport2.Enabled = false;
                buttonItemPrint.Enabled = false;
                buttonItemPrint2.Enabled = false;
                buttonItemDeleteAll.Enabled = false;
                buttonItemDeleteAll2.Enabled = false;
                buttonItemDelete.Enabled = false;
                textBoxDetails.Text = "";
            }
            else
            {
                buttonItemExport.Enabled = true;
                buttonItemExport2.Enabled = true;
                buttonItemPrint.Enabled = true;
                buttonItemPrint2.Enabled = true;
                buttonItemDeleteAll.Enabled = ((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.LogAdmin.ToString());
                buttonItemDeleteAll2.Enabled = buttonItemDeleteAll.Enabled;
                buttonItemDelete.Enabled = buttonItemDeleteAll.Enabled;

                try
                {
                    // The grid binds ErrorLogItem objects, so DataBoundItem can be cast back. If
                    // building the text throws, for example when a string field is null and
                    // Replace fails, the catch leaves the pane empty instead of surfacing the
                    // error.
                    textBoxDetails.Text = GetDetailInfoFromErrorItem((ErrorLogItem)dataGridViewX1.SelectedRows[0].DataBoundItem);
                }
                catch (Exception)
                {
                    textBoxDetails.Text = string.Empty;
                }
                
            }
        }

        private void DialogErrorLog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ExecuteHelp();
        }

        void buttonFind_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Builds the three value-to-label pairs from ErrorLogTypes with localized names. The
        /// integer values are the same ones stored in ErrorLogItem.ErrorTypeId.
        /// </summary>
        private List<ListOfValues> CreateErrorTypeList()
        {
            List<ListOfValues> list = new List<ListOfValues>();

            list.Add(new ListOfValues((int)ErrorLogTypes.Error, GetResources.Res("Enum.ErrorLogTypes.Error")));
            list.Add(new ListOfValues((int)ErrorLogTypes.Warning, GetResources.Res("Enum.ErrorLogTypes.Warning")));
            list.Add(new ListOfValues((int)ErrorLogTypes.Info, GetResources.Res("Enum.ErrorLogTypes.Information")));

            return list;
        }

        /// <summary>
        /// Applies localized text to the form, buttons, menu items and visible grid headers, then
        /// builds errorTypeList. Columns are found by their designer names, so renaming a grid
        /// column needs a matching change here.
        /// </summary>
        private void LoadResources()
        {
            //Forms title
            this.Text = GetResources.Res("DialogErrorLog.Title.Text");

            //Buttons
            this.buttonCancel.Text = GetResources.Res("Cancel.Button.Text");
            this.buttonItemRefresh2.Tooltip = GetResources.Res("Toolbar.Refresh.ToolTipText");
            this.buttonItemDeleteAll2.Tooltip = GetResources.Res("Toolbar.DeleteAll.ToolTipText");
            this.buttonItemPrint2.Tooltip = GetResources.Res("Toolbar.Print.ToolTipText");
            this.buttonItemExport2.Tooltip = GetResources.Res("Toolbar.Export.ToolTipText");
            this.buttonItemClose2.Tooltip = GetResources.Res("Toolbar.Close.ToolTipText");
            this.buttonItemHelpHelp2.Tooltip = GetResources.Res("Toolbar.Help.ToolTipText");

            //Menu
            buttonItemFile.Text = GetResources.Res("Menu.File.Text");
            buttonItemClose.Text = GetResources.Res("Menu.Close.Text");
            buttonItemHelp.Text = GetResources.Res("Menu.Help.Text");
            buttonItemHelpHelp.Text = GetResources.Res("Menu.HelpHelp.Text");
            buttonItemLog.Text = GetResources.Res("Menu.Log.Text");
            buttonItemDeleteAll.Text = GetResources.Res("Menu.Delete.Text");
            buttonItemRefresh.Text = GetResources.Res("Menu.Refresh.Text");
            buttonItemPrint.Text = GetResources.Res("Menu.Print.Text");
            buttonItemExport.Text = GetResources.Res("Menu.Export.Text");
            buttonItemStackTrace.Text = GetResources.Res("Menu.StackTrace.Text");
            buttonItemFilter.Text = GetResources.Res("Menu.Log.Filter.Text");

            //Grid-Header
            this.dataGridViewX1.Columns["ErrorId"].HeaderText = GetResources.Res("DialogLog.FlexGrid.Id.Caption");
            this.dataGridViewX1.Columns["ErrorTypeImage"].HeaderText = GetResources.Res("DialogErrorLog.FlexGrid.ErrorTypeId.Caption");
            this.dataGridViewX1.Columns["ErrorCategory"].HeaderText = GetResources.Res("DialogErrorLog.FlexGrid.ErrorCategory.Caption");
            this.dataGridViewX1.Columns["Title"].HeaderText = GetResources.Res("DialogErrorLog.FlexGrid.Title.Caption");
            this.dataGridViewX1.Columns["UserName"].HeaderText = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.FlexGridUserName);
            this.dataGridViewX1.Columns["Computer"].HeaderText = GetResources.Res("DialogErrorLog.FlexGrid.ServerName.Caption");
            this.dataGridViewX1.Columns["InsertDate"].HeaderText = GetResources.Res("General.FlexGrid.InsertDate.Caption");
            this.dataGridViewX1.Columns["LastUpdateBy"].HeaderText = GetResources.Res("General.FlexGrid.LastUpdateBy.Caption");

            errorTypeList = this.CreateErrorTypeList();
        }

        /// <summary>
        /// Clears the filter control's column list and registers nine filterable fields: eight text
        /// fields and one date field, plus the type field as a pick-list backed by errorTypeList.
        /// The third argument is the field name the control builds FilterText from, and it can
        /// differ from the grid column name, as with ServerName and _InsertDate.
        /// </summary>
        private void FillFilterComboBox()
        {
            findInFlexGrid.ResetFilterList();
            findInFlexGrid.AddFilterColumnText(1, GetResources.Res("DialogLog.FlexGrid.Id.Caption"), "ErrorId");
            findInFlexGrid.AddFilterColumnList(2, GetResources.Res("DialogErrorLog.FlexGrid.ErrorTypeId.Caption"), "ErrorTypeId", errorTypeList);
            findInFlexGrid.AddFilterColumnText(3, GetResources.Res("DialogErrorLog.FlexGrid.ErrorCategory.Caption"), "ErrorCategory");
            findInFlexGrid.AddFilterColumnText(4, GetResources.Res("DialogErrorLog.FlexGrid.Title.Caption"), "Title");
            findInFlexGrid.AddFilterColumnText(5, ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.FlexGridUserName), "UserName");
            findInFlexGrid.AddFilterColumnText(6, GetResources.Res("DialogErrorLog.FlexGrid.ServerName.Caption"), "ServerName");
            findInFlexGrid.AddFilterColumnText(7, GetResources.Res("DialogErrorLog.FlexGrid.MoreDetails.Caption"), "Details");
            findInFlexGrid.AddFilterColumnText(8, GetResources.Res("DialogErrorLog.FlexGrid.StackTrace.Caption"), "ExceptionStack");
            findInFlexGrid.AddFilterColumnDate(9, GetResources.Res("General.FlexGrid.InsertDate.Caption"), "_InsertDate");
            findInFlexGrid.RefreshFilter();
        }

        /// <summary>
        /// The tooltip names the action the next click will perform: while the filter is off it
        /// offers to turn it on, and while on it offers to turn it off.
        /// </summary>
        private void UpdateUIForFilterButton()
        {
            if (!buttonItemFilter.Checked)
            {
                buttonItemFilter.Tooltip = GetResources.Res("Toolbar.FilterOn.ToolTipText");
            }
            else
            {
                buttonItemFilter.Tooltip = GetResources.Res("Toolbar.FilterOff.ToolTipText");
            }
        }

        /// <summary>
        /// Reloads the whole list from the database and keeps the user's place. It remembers the
        /// selected ErrorId, rebinds a fresh sortable list, and then selects the row with that id
        /// again if it is still present.
        /// </summary>
        private void LoadData()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                //Save the ID of the selected row
                int selectedId = -1;
                if (dataGridViewX1.SelectedRows.Count > 0)
                {
                    try
                    {
                        // Falls back to -1 (no reselection) if the current row cannot be read as
                        // an ErrorLogItem.
                        selectedId = ((ErrorLogItem)dataGridViewX1.SelectedRows[0].DataBoundItem).ErrorId;
                    }
                    catch (Exception) { }
                }

                dataGridViewX1.SuspendLayout();

                // A condition that is always true, so without a visible filter panel every
                // error-log row is returned. When the panel is shown, the control's FilterText is
                // passed in its place.
                string filter = " WHERE 1=1 ";
                if (panelSearch.Visible)
                {
                    filter = findInFlexGrid.FilterText;
                }

                List<ErrorLogItem> logList = LogsDb.GetAllErrorLogs(filter);

                // Maps each type id to its icon for the image column. A row with any other type id
                // keeps whatever ErrorTypeImage it already has.
                foreach (ErrorLogItem item in logList)
                {
                    if (item.ErrorTypeId == (int)ErrorLogTypes.Error)
                    {
                        item.ErrorTypeImage = imageListErrorType.Images[0];
                    }
                    if (item.ErrorTypeId == (int)ErrorLogTypes.Warning)
                    {
                        item.ErrorTypeImage = imageListErrorType.Images[1];
                    }
                    if (item.ErrorTypeId == (int)ErrorLogTypes.Info)
                    {
                        item.ErrorTypeImage = imageListErrorType.Images[2];
                    }
                }

                // Wrapping the list in SortableBindingList lets the bound grid sort by clicked
                // column headers. Export and print later walk the rows in this displayed order.
                SortableBindingList<ErrorLogItem> data = new SortableBindingList<ErrorLogItem>(logList);
                dataGridViewX1.DataSource = data;

                // Runs after the rebind, because setting DataSource replaces every row and resets
                // the selection.
                SelectRowById(selectedId);
                
                dataGridViewX1.ResumeLayout();
            }
            catch (Exception ex)
            {
                // Any failure while loading is reported through vCCException with the dialog's
                // error title. The finally block still restores the cursor.
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Frontend, GetResources.ResError("DialogErrorLog.Error.Title"), GetResources.ResError("DialogErrorLog.Refresh.Text"), true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// An id of -1 means nothing was selected before, so no search runs. On a match the row is
        /// selected and the selection handler is called directly, so the buttons and details pane
        /// reflect the restored row.
        /// </summary>
        private void SelectRowById(int id)
        {
            if (id > -1)
            {
                for (int row = 1; row < dataGridViewX1.Rows.Count; row++)
                {
                    if (((ErrorLogItem)dataGridViewX1.Rows[row].DataBoundItem).ErrorId == id)
                    {
                        dataGridViewX1.Rows[row].Selected = true;
                        dataGridViewX1_SelectionChanged(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Composes the details text: Title and Details on separate lines, then ExceptionType and
        /// ExceptionMessage if non-empty, then the stack trace under a banner when the StackTrace
        /// item is checked. Bare "\n" breaks become Environment.NewLine so the multiline TextBox
        /// shows them as line breaks.
        /// </summary>
        private string GetDetailInfoFromErrorItem(ErrorLogItem item)
        {
            string details = item.Title.Replace("\n", Environment.NewLine) + Environment.NewLine + item.Details.Replace("\n", Environment.NewLine);
            string exceptionStack = item.ExceptionStack.Replace("\n", Environment.NewLine);
            string exceptionMsg = item.ExceptionMessage.Replace("\n", Environment.NewLine);
            string exceptionType = item.ExceptionType.Replace("\n", Environment.NewLine);

            string nl = Environment.NewLine;

            if (!exceptionType.Equals(string.Empty))
            {
                details = details + nl + exceptionType;
            }

            if (!exceptionMsg.Equals(string.Empty))
            {
                details = details + nl + exceptionMsg;
            }

            // The stack trace appears only when the menu item is checked, so the pane, the export
            // and the print all follow the user's current choice.
            if (buttonItemStackTrace.Checked && !exceptionStack.Equals(string.Empty))
            {
                details = details + nl + nl + "---------- Stacktrace ----------" + nl + nl;
                details = details + exceptionStack;
            }

            // An empty Title makes the text start with a line break, and this removes that one
            // break. For example, Title "" and Details "Disk full" give "\r\nDisk full", which
            // becomes "Disk full" on Windows.
            if (details.StartsWith(nl)) { details = details.Remove(0, nl.Length); }

            return details;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Keeps the menu and toolbar filter buttons in the same checked state, shows or hides the
        /// search panel, and reloads. Hiding the panel therefore also returns the grid to the
        /// unfiltered list.
        /// </summary>
        private void ExecuteFind(bool showFind)
        {
            if (showFind)
            {
                buttonItemFilter.Checked = true;
                buttonItemFilter2.Checked = true;

                panelSearch.Visible = true;
            }
            else
            {
                buttonItemFilter.Checked = false;
                buttonItemFilter2.Checked = false;

                panelSearch.Visible = false;
            }

            UpdateUIForFilterButton();
            LoadData();
        }

        /// <summary>
        /// Writes a header line and then one line per grid row, with fields joined by the delimiter
        /// from the user profile (";" by default). The details text is flattened with
        /// RemoveLineBreaks so that each entry stays on a single output line.
        /// </summary>
        private void ExecuteExport()
        {
            Cursor.Current = Cursors.WaitCursor;

            List<string> lines = new List<string>();
            string SEP = ProfileData.GetValueAsString(ProfileKeys.ImportExportDelimiter, ";");

            string line = "";
            try
            {
                line += "Id" + SEP;
                line += GetResources.Res("General.FlexGrid.InsertDate.Caption") + SEP;
                line += GetResources.Res("DialogErrorLog.FlexGrid.ErrorTypeId.Caption") + SEP;
                line += GetResources.Res("DialogErrorLog.FlexGrid.ErrorCategory.Caption") + SEP;
                line += GetResources.Res("DialogErrorLog.FlexGrid.Title.Caption") + SEP;
                line += ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.FlexGridUserName) + SEP;
                line += GetResources.Res("DialogErrorLog.FlexGrid.ServerName.Caption") + SEP;
                line += "Details" + SEP;
                lines.Add(line);


                foreach (DataGridViewRow gridViewRow in dataGridViewX1.Rows)
                {
                    ErrorLogItem item = (ErrorLogItem)gridViewRow.DataBoundItem;

                    line = string.Empty;
                    line += item.ErrorId.ToString() + SEP;
                    line += item.InsertDate.ToString() + SEP;
                    // Writes the localized type name looked up from errorTypeList rather than the
                    // raw integer id.
                    line += ListOfValues.GetStringFromArray(errorTypeList, item.ErrorTypeId) + SEP;
                    line += item.ErrorCategory + SEP;
                    line += item.Title + SEP;
                    line += item.UserName + SEP;
                    line += item.Computer + SEP;
                    line += DataGridViewXHelper.RemoveLineBreaks(this.GetDetailInfoFromErrorItem(item));
                    lines.Add(line);
                }

                // Hands the lines to the shared helper with a .csv file-dialog filter. Choosing
                // the file and writing it happen inside that helper.
                DataGridViewXHelper.ExportLinesToFile(lines, "(*.csv) | *.csv");
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Frontend, GetResources.ResError("DialogLogs.ExportDataFailed.Text"), true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds print lines for every grid row in display order: a chapter line with the ID
        /// followed by seven label/value lines. A heading with the form title and the current time
        /// is placed in front, and PrintXml prints the result.
        /// </summary>
        private void ExecutePrint()
        {
            List<TabPagePrintLine> printLines = new List<TabPagePrintLine>();
            string erType = GetResources.Res("DialogErrorLog.FlexGrid.ErrorTypeId.Caption");
            string erCat = GetResources.Res("DialogErrorLog.FlexGrid.ErrorCategory.Caption");
            string title = GetResources.Res("DialogErrorLog.FlexGrid.Title.Caption");
            string userName = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.FlexGridUserName);
            string servName = GetResources.Res("DialogErrorLog.FlexGrid.ServerName.Caption");
            string insrtDate = GetResources.Res("General.FlexGrid.InsertDate.Caption");

            try
            {
                foreach (DataGridViewRow gridViewRow in dataGridViewX1.Rows)
                {
                    ErrorLogItem item = (ErrorLogItem)gridViewRow.DataBoundItem;
                    printLines.Add(new TabPagePrintLine(" ID: " + item.ErrorId.ToString(), TabPagePrintLine.LineOptions.IsChapterLine));
                    printLines.Add(new TabPagePrintLine(insrtDate + ":", item.InsertDate.ToString()));
                    printLines.Add(new TabPagePrintLine(userName + ":", item.UserName));
                    printLines.Add(new TabPagePrintLine(servName + ":", item.Computer));
                    printLines.Add(new TabPagePrintLine(erType + ":", ListOfValues.GetStringFromArray(errorTypeList, item.ErrorTypeId)));
                    printLines.Add(new TabPagePrintLine(erCat + ":", item.ErrorCategory));
                    printLines.Add(new TabPagePrintLine(title + ":", item.Title));
                    printLines.Add(new TabPagePrintLine("Details:", this.GetDetailInfoFromErrorItem(item)));
                }

                // Inserted after the loop at index 0 so that the heading comes before all entries.
                printLines.Insert(0, new TabPagePrintLine(this.Text + ", " + System.DateTime.Now.ToString()));

                PrintXml print = new PrintXml();
                print.PrintDocument(printLines);
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Frontend, GetResources.ResError("DialogLogs.PrintDataFailed.Text"), true);
            }
            finally
            {
                printLines.Clear();
                printLines = null;
            }
        }

        private void ExecuteHelp()
        {
            HelpFileCaller.OpenHelpTopic(1000);
        }

        /// <summary>
        /// Asks for confirmation first, so answering No returns before anything is deleted. The
        /// finally block still resets the cursor. With the filter panel visible, only entries
        /// matching the current FilterText are deleted; otherwise an empty filter is passed. The
        /// deletion is recorded in the change log, and the grid is reloaded.
        /// </summary>
        private void ExecuteDeleteAll()
        {
            try
            {


                if (MessageBox.Show(this, GetResources.Res("ErrorLog.MessageBox.LogDelete.Text"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName),
                     MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;
                if (panelSearch.Visible)
                {
                    LogsDb.DeleteHistoryLogs(LogsDb.LogTypes.ErrorLog, 0, 0, findInFlexGrid.FilterText);
                }
                else
                {
                    LogsDb.DeleteHistoryLogs(LogsDb.LogTypes.ErrorLog, 0, 0, string.Empty);
                }
                ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.Delete, "ChangeLogActions.ErrorLog.DeleteAll", string.Empty);

                textBoxDetails.Text = "";
                LoadData();
            }
            catch (Exception ex)
            {
                vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.Frontend, GetResources.ResError("DialogErrorLog.Error.Title"), GetResources.ResError("DialogErrorLog.DeleteAll.Text"), true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void buttonItemClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonItemClose2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonItemDeleteAll_Click(object sender, EventArgs e)
        {
            ExecuteDeleteAll();
        }

        /// <summary>
        /// The Delete menu item runs the same delete-all routine as the DeleteAll items.
        /// </summary>
        private void buttonItemDelete_Click(object sender, EventArgs e)
        {
            ExecuteDeleteAll();
        }

        private void buttonItemExport_Click(object sender, EventArgs e)
        {
            ExecuteExport();
        }

        private void buttonItemPrint_Click(object sender, EventArgs e)
        {
            ExecutePrint();
        }

        /// <summary>
        /// Saves the checked state to the user profile so it applies the next time the dialog
        /// opens. It then reruns the selection handler so the details pane is rebuilt with or
        /// without the stack trace.
        /// </summary>
        private void buttonItemStackTrace_Click(object sender, EventArgs e)
        {
            ProfileData.SetValue(ProfileKeys.ErrorLogStackTraceVisibility, buttonItemStackTrace.Checked);
            dataGridViewX1_SelectionChanged(null, null);
        }

        private void buttonItemRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void buttonItemHelpHelp_Click(object sender, EventArgs e)
        {
            ExecuteHelp();
        }

        private void buttonItemHelpHelp2_Click(object sender, EventArgs e)
        {
            ExecuteHelp();
        }

        private void buttonItemExport2_Click(object sender, EventArgs e)
        {
            ExecuteExport();
        }

        private void buttonItemPrint2_Click(object sender, EventArgs e)
        {
            ExecutePrint();
        }

        private void buttonItemRefresh2_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void buttonItemFilter2_Click(object sender, EventArgs e)
        {
            // Passes the toolbar button's own checked state, and ExecuteFind copies it onto the
            // menu button.
            ExecuteFind(this.buttonItemFilter2.Checked);
        }

        private void buttonItemFilter_Click(object sender, EventArgs e)
        {
            ExecuteFind(this.buttonItemFilter.Checked);
        }

        private void buttonItemDeleteAll2_Click(object sender, EventArgs e)
        {
            ExecuteDeleteAll();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the components container also disposes both image lists, because the
            // designer creates them with this container.
            if (disposing)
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageListErrorType = new System.Windows.Forms.ImageList(this.components);
            this.imageListLogs = new System.Windows.Forms.ImageList(this.components);
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItemFile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemClose = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemLog = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDeleteAll = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDelete = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemExport = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPrint = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemFilter = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemStackTrace = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemHelp = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemHelpHelp = new DevComponents.DotNetBar.ButtonItem();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.buttonItemDeleteAll2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemFilter2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemRefresh2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPrint2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemExport2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemClose2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemHelpHelp2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxDetails = new System.Windows.Forms.TextBox();
            this.panelSearch = new DevComponents.DotNetBar.PanelEx();
            this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ErrorId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ErrorTypeImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.ErrorCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Computer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InsertDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Details = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExceptionStack = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExceptionMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExceptionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ErrorTypeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastUpdateBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListErrorType
            // 
            this.imageListErrorType.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListErrorType.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListErrorType.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListLogs
            // 
            this.imageListLogs.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListLogs.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListLogs.TransparentColor = System.Drawing.Color.Transparent;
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
            this.bar1.TabIndex = 21;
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
            this.buttonItemStackTrace,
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
            // buttonItemStackTrace
            // 
            this.buttonItemStackTrace.AutoCheckOnClick = true;
            this.buttonItemStackTrace.BeginGroup = true;
            this.buttonItemStackTrace.Name = "buttonItemStackTrace";
            this.buttonItemStackTrace.Text = "StackTrace";
            this.buttonItemStackTrace.Click += new System.EventHandler(this.buttonItemStackTrace_Click);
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
            this.bar2.TabIndex = 0;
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
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(144, 513);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "button1";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxDetails
            // 
            this.textBoxDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxDetails.Location = new System.Drawing.Point(0, 436);
            this.textBoxDetails.Multiline = true;
            this.textBoxDetails.Name = "textBoxDetails";
            this.textBoxDetails.ReadOnly = true;
            this.textBoxDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDetails.Size = new System.Drawing.Size(792, 137);
            this.textBoxDetails.TabIndex = 20;
            // 
            // panelSearch
            // 
            this.panelSearch.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelSearch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearch.Location = new System.Drawing.Point(0, 49);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Padding = new System.Windows.Forms.Padding(6, 9, 6, 9);
            this.panelSearch.Size = new System.Drawing.Size(792, 40);
            this.panelSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelSearch.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelSearch.Style.GradientAngle = 90;
            this.panelSearch.TabIndex = 19;
            this.panelSearch.Visible = false;
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AllowUserToDeleteRows = false;
            this.dataGridViewX1.AllowUserToOrderColumns = true;
            this.dataGridViewX1.AllowUserToResizeRows = false;
            this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ErrorId,
            this.ErrorTypeImage,
            this.ErrorCategory,
            this.Title,
            this.UserName,
            this.Computer,
            this.InsertDate,
            this.Details,
            this.ExceptionStack,
            this.ExceptionMessage,
            this.ExceptionType,
            this.ErrorTypeId,
            this.LastUpdateBy});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.dataGridViewX1.HighlightSelectedColumnHeaders = false;
            this.dataGridViewX1.Location = new System.Drawing.Point(0, 89);
            this.dataGridViewX1.MultiSelect = false;
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.ReadOnly = true;
            this.dataGridViewX1.RowHeadersWidth = 20;
            this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX1.Size = new System.Drawing.Size(792, 337);
            this.dataGridViewX1.TabIndex = 18;
            // 
            // ErrorId
            // 
            this.ErrorId.DataPropertyName = "ErrorId";
            this.ErrorId.HeaderText = "ID";
            this.ErrorId.Name = "ErrorId";
            this.ErrorId.ReadOnly = true;
            this.ErrorId.Width = 60;
            // 
            // ErrorTypeImage
            // 
            this.ErrorTypeImage.DataPropertyName = "ErrorTypeImage";
            this.ErrorTypeImage.HeaderText = "ErrorTypeImage";
            this.ErrorTypeImage.Name = "ErrorTypeImage";
            this.ErrorTypeImage.ReadOnly = true;
            this.ErrorTypeImage.Width = 50;
            // 
            // ErrorCategory
            // 
            this.ErrorCategory.DataPropertyName = "ErrorCategory";
            this.ErrorCategory.HeaderText = "Category";
            this.ErrorCategory.Name = "ErrorCategory";
            this.ErrorCategory.ReadOnly = true;
            // 
            // Title
            // 
            this.Title.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Title.DataPropertyName = "Title";
            this.Title.HeaderText = "Title";
            this.Title.Name = "Title";
            this.Title.ReadOnly = true;
            // 
            // UserName
            // 
            this.UserName.DataPropertyName = "UserName";
            this.UserName.HeaderText = "User Name";
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            this.UserName.Width = 120;
            // 
            // Computer
            // 
            this.Computer.DataPropertyName = "Computer";
            this.Computer.HeaderText = "Computer";
            this.Computer.Name = "Computer";
            this.Computer.ReadOnly = true;
            this.Computer.Width = 120;
            // 
            // InsertDate
            // 
            this.InsertDate.DataPropertyName = "InsertDate";
            this.InsertDate.HeaderText = "Date";
            this.InsertDate.Name = "InsertDate";
            this.InsertDate.ReadOnly = true;
            // 
            // Details
            // 
            this.Details.DataPropertyName = "Details";
            this.Details.HeaderText = "Details";
            this.Details.Name = "Details";
            this.Details.ReadOnly = true;
            this.Details.Visible = false;
            // 
            // ExceptionStack
            // 
            this.ExceptionStack.DataPropertyName = "ExceptionStack";
            this.ExceptionStack.HeaderText = "ExceptionStack";
            this.ExceptionStack.Name = "ExceptionStack";
            this.ExceptionStack.ReadOnly = true;
            this.ExceptionStack.Visible = false;
            // 
            // ExceptionMessage
            // 
            this.ExceptionMessage.DataPropertyName = "ExceptionMessage";
            this.ExceptionMessage.HeaderText = "ExceptionMessage";
            this.ExceptionMessage.Name = "ExceptionMessage";
            this.ExceptionMessage.ReadOnly = true;
            this.ExceptionMessage.Visible = false;
            // 
            // ExceptionType
            // 
            this.ExceptionType.DataPropertyName = "ExceptionType";
            this.ExceptionType.HeaderText = "ExceptionType";
            this.ExceptionType.Name = "ExceptionType";
            this.ExceptionType.ReadOnly = true;
            this.ExceptionType.Visible = false;
            // 
            // ErrorTypeId
            // 
            this.ErrorTypeId.DataPropertyName = "ErrorTypeId";
            this.ErrorTypeId.HeaderText = "ErrorType";
            this.ErrorTypeId.Name = "ErrorTypeId";
            this.ErrorTypeId.ReadOnly = true;
            this.ErrorTypeId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ErrorTypeId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ErrorTypeId.Visible = false;
            this.ErrorTypeId.Width = 30;
            // 
            // LastUpdateBy
            // 
            this.LastUpdateBy.DataPropertyName = "LastUpdateBy";
            this.LastUpdateBy.HeaderText = "LastUpdateBy";
            this.LastUpdateBy.Name = "LastUpdateBy";
            this.LastUpdateBy.ReadOnly = true;
            this.LastUpdateBy.Visible = false;
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.expandableSplitter1.ExpandableControl = this.textBoxDetails;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(57)))), ((int)(((byte)(120)))));
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(57)))), ((int)(((byte)(120)))));
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(246)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(200)))), ((int)(((byte)(103)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(226)))), ((int)(((byte)(135)))));
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(57)))), ((int)(((byte)(120)))));
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(157)))), ((int)(((byte)(189)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(246)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.Location = new System.Drawing.Point(0, 426);
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(792, 10);
            this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter1.TabIndex = 19;
            this.expandableSplitter1.TabStop = false;
            // 
            // DialogErrorLog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.dataGridViewX1);
            this.Controls.Add(this.panelSearch);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.textBoxDetails);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.bar2);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.Name = "DialogErrorLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ErrorLogs";
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}

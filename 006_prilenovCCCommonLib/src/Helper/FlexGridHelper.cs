/*
 * Static helpers for C1FlexGrid. They style a grid with system colours and save or restore column
 * order and widths per user, tab page and grid through UserSettingsDb. They also build subtotal
 * tree grouping and export rows to a delimited text file. Saving and restoring both do nothing
 * unless the SaveGrid profile setting is on. Single-column grouping puts a narrow column named
 * vCC_GROUPING_COLUMN at index 1 to hold the tree. Styling and saving skip that column because it
 * is created at runtime.
 */
namespace prileno.vCCCommonLib.Helper
{
    using C1.Win.C1FlexGrid;
    using prileno.vCCCommonLib.Configuration;
    using prileno.vCCCommonLib.Database;
    using prileno.vCCCommonLib.ExceptionHandler;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Description of FlexGridHelper.
    /// </summary>
    public class FlexGridHelper
    {
        /// <summary>
        /// SetFlexGridGroupingColumn checks this name on column 1 so repeated calls insert the
        /// grouping column only once.
        /// </summary>
        public const string vCC_GROUPING_COLUMN = "vCCGroupingColumn";

        /// <summary>
        /// These colours are properties, so each access reads the current Windows system colour
        /// rather than a value fixed at startup.
        /// </summary>
        public static Color FLEXGRID_FIXED_BACKCOLOR =>
            SystemColors.ControlLight;

        public static Color FLEXGRID_FIXED_FORECOLOR =>
            SystemColors.ControlText;

        public static Color FLEXGRID_FIXED_BORDERCOLOR =>
            SystemColors.ControlDark;

        public static Color FLEXGRID_NORMAL_BACKCOLOR =>
            SystemColors.Window;

        public static Color FLEXGRID_NORMAL_FORECOLOR =>
            SystemColors.WindowText;

        public static Color FLEXGRID_NORMAL_BORDERCOLOR =>
            SystemColors.ControlDark;

        public static Color FLEXGRID_SUBTOTAL0_BACKCOLOR =>
            SystemColors.Info;

        public static Color FLEXGRID_SUBTOTAL0_FORECOLOR =>
            SystemColors.InfoText;

        public static Color FLEXGRID_SUBTOTAL0_BORDERCOLOR =>
            SystemColors.Control;

        /// <summary>Description: General FlexGrid Settings</summary>
        /// <param name="grid">C1FlexGrid</param>
        public static void SetFlexGridStyle(C1FlexGrid grid)
        {
            // Named bold style shared by header row 0, column 0 and the top-left cell.
            CellStyle newStyle = grid.Styles.Add("HEADERROW");

            newStyle.BackColor = SystemColors.Control;
            newStyle.ForeColor = SystemColors.ControlText;
            newStyle.Border.Color = SystemColors.ControlDark;

            Font f = new Font("Tahoma", 8.25F, FontStyle.Bold);
            newStyle.Font = f;

            grid.Rows[0].Style = newStyle;

            // subtotal settings first and second group
            grid.Styles[CellStyleEnum.GrandTotal].BackColor = FLEXGRID_SUBTOTAL0_BACKCOLOR;
            // GrandTotal and Subtotal0 get the same colours. The GrandTotal style is also reused
            // as the cell style of grouping column 1.
            grid.Styles[CellStyleEnum.GrandTotal].ForeColor = FLEXGRID_SUBTOTAL0_FORECOLOR;
            grid.Styles[CellStyleEnum.GrandTotal].Border.Color = FLEXGRID_SUBTOTAL0_BORDERCOLOR;
            grid.Styles[CellStyleEnum.GrandTotal].TextAlign = TextAlignEnum.LeftCenter;

            grid.Styles[CellStyleEnum.Subtotal0].BackColor = FLEXGRID_SUBTOTAL0_BACKCOLOR;
            grid.Styles[CellStyleEnum.Subtotal0].ForeColor = FLEXGRID_SUBTOTAL0_FORECOLOR;
            grid.Styles[CellStyleEnum.Subtotal0].Border.Color = FLEXGRID_SUBTOTAL0_BORDERCOLOR;
            grid.Styles[CellStyleEnum.Subtotal0].TextAlign = TextAlignEnum.LeftCenter;

            // new vCC XP Color Scheme
            grid.Styles["Fixed"].BackColor = FLEXGRID_FIXED_BACKCOLOR;
            grid.Styles["Fixed"].ForeColor = FLEXGRID_FIXED_FORECOLOR;
            grid.Styles["Fixed"].Border.Color = FLEXGRID_FIXED_BORDERCOLOR;
            grid.Styles["Fixed"].TextAlign = TextAlignEnum.LeftCenter;

            grid.Styles["Normal"].BackColor = FLEXGRID_NORMAL_BACKCOLOR;
            grid.Styles["Normal"].ForeColor = FLEXGRID_NORMAL_FORECOLOR;
            grid.Styles["Normal"].Border.Color = FLEXGRID_NORMAL_BORDERCOLOR;
            grid.Styles["Normal"].TextAlign = TextAlignEnum.LeftCenter;

            foreach (Column col in grid.Cols)
            {
                // Read-only columns take the fixed-header colours so they look non-editable, but
                // the grouping column keeps its own style. Columns without their own Style are
                // left unchanged.
                if (col.AllowEditing == false &&
                    col.Name != vCC_GROUPING_COLUMN &&
                    col.Style != null)
                {
                    col.Style.BackColor = FLEXGRID_FIXED_BACKCOLOR;
                    col.Style.ForeColor = FLEXGRID_FIXED_FORECOLOR;
                }

                if (col.Style != null)
                {
                    col.Style.Border.Color = FLEXGRID_NORMAL_BORDERCOLOR;
                }
            }

            grid.ExtendLastCol = true;
            grid.ShowCursor = true;

            // Column 0 becomes a 20-pixel row-header column that the user can neither move nor
            // resize.
            grid.Cols[0].Width = 20;
            grid.Cols[0].Style = grid.Styles["HEADERROW"];
            grid.Cols[0].AllowDragging = false;
            grid.Cols[0].AllowResizing = false;

            // Sets edge cell
            grid.SetCellStyle(0, 0, grid.Styles["HEADERROW"]);
            grid.SelectionMode = SelectionModeEnum.Cell;
        }

        /// <summary>Description: FlexGrid - Saves the graphical properties of the grid</summary>
        /// <param name="grid">C1FlexGrid</param>
        /// <param name="tabPageId">int</param>
        public static void SaveFlexGridProperties(C1FlexGrid grid, int tabPageId)
        {
            if (!ProfileData.GetValueAsBoolean(ProfileKeys.SaveGrid))
            {
                return;
            }

            foreach (Column col in grid.Cols)
            {
                string columnName = col.Name;
                int columnWidth = col.Width;
                // SafeIndex is stored as the column's position, and
                // CustomizeFlexGridWithProperties later moves the column back to it.
                int columnIndex = col.SafeIndex;

                // Only named columns are saved, because restoring looks each column up by name.
                if (columnName != "" && columnName != vCC_GROUPING_COLUMN)
                {
                    // One database call per column, keyed by the current user's full name, tab
                    // page id, grid name and column name.
                    UserSettingsDb.SaveFlexGridProperties(prileno.vCCAPI.User.vCCUser.GetUserIdentity().FullName, tabPageId, grid.Name, columnName, columnWidth, columnIndex);
                }
            }
        }

        /// <summary>Description: FlexGrid - Customize the grid with saved graphical properties</summary>
        /// <param name="grid">C1FlexGrid</param>
        /// <param name="tabPageId">int</param>
        /// <returns>Returns true if some properties have been saved</returns>
        public static bool CustomizeFlexGridWithProperties(C1FlexGrid grid, int tabPageId)
        {
            if (!ProfileData.GetValueAsBoolean(ProfileKeys.SaveGrid))
            {
                return false;
            }

            // Entries are applied in the order UserSettingsDb returns them. Each Move shifts the
            // columns in between, so a later entry can change where an earlier one ended up.
            System.Collections.Generic.List<prileno.vCCCommonLib.Database.FlexGridProperties> properties = UserSettingsDb.GetFlexGridProperties(prileno.vCCAPI.User.vCCUser.GetUserIdentity().FullName, tabPageId, grid.Name);
            foreach (prileno.vCCCommonLib.Database.FlexGridProperties fgp in properties)
            {
                // An exception for one entry is swallowed so the remaining entries are still
                // applied.
                try
                {
                    Column col;

                    // A saved index outside the current column range skips the move, but the width
                    // is still set. For example, index 7 on a 5-column grid only changes the
                    // width.
                    if (fgp.ColumnIndex < grid.Cols.Count)
                    {
                        grid.Cols.Move(grid.Cols[fgp.ColumnName].SafeIndex, fgp.ColumnIndex);
                    }

                    col = grid.Cols[fgp.ColumnName];
                    col.Width = fgp.ColumnWidth;
                }
                catch (Exception)
                {
                }
            }

            // Returns true whenever stored entries exist, even if some of them failed to apply.
            if (properties.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>Description: Sets the grouping column on a flexgrid</summary>
        /// <param name="grid">C1Flexgrid</param>
        /// <param name="columnName">string</param>
        public static void SetFlexGridGroupingColumn(C1FlexGrid grid, string columnName)
        {
            // Reads Cols[1], so the grid needs at least two columns. The new column goes right
            // after row-header column 0: 15 pixels wide, fixed and read-only.
            if (grid.Cols != null && grid.Cols[1].Name != vCC_GROUPING_COLUMN)
            {
                grid.Cols.Insert(1);
                grid.Cols[1].Width = 15;
                grid.Cols[1].AllowResizing = false;
                grid.Cols[1].AllowDragging = false;
                grid.Cols[1].AllowEditing = false;
                grid.Cols[1].Name = vCC_GROUPING_COLUMN;
                grid.Cols[1].Style = grid.Styles[CellStyleEnum.GrandTotal];
            }
        }

        /// <summary>
        /// Description: Sets the grouping column on a flexgrid
        /// </summary>
        /// <param name="grid">C1Flexgrid</param>
        /// <param name="columnName1">string</param>
        /// <param name="columnName2">string</param>
        public static void SetFlexGridGroupingColumns(C1FlexGrid grid, string columnName1, string columnName2)
        {
            if (grid.Cols != null)
            {
                // This version inserts no column. Whatever column sits at index 1 gets the
                // GrandTotal style and becomes the tree column.
                grid.Cols[1].Style = grid.Styles[CellStyleEnum.GrandTotal];

                // Both column names must exist in the grid; their indexes become the grouping keys
                // of levels 0 and 1.
                int col1 = grid.Cols[columnName1].Index;
                int col2 = grid.Cols[columnName2].Index;

                grid.AllowSorting = AllowSortingEnum.SingleColumn;

                grid.Tree.Style = TreeStyleFlags.Lines | TreeStyleFlags.Symbols | TreeStyleFlags.ButtonBar | TreeStyleFlags.Leaf;
                grid.Tree.Column = 1;

                // Clearing first removes existing subtotal rows, so repeated calls don't stack
                // node rows.
                grid.Subtotal(AggregateEnum.Clear);
                // AggregateEnum.None adds node rows without totals. The "{0}" caption shows the
                // group value on each node row.
                grid.Subtotal(AggregateEnum.None, 0, col1, 0, "{0}");
                grid.Subtotal(AggregateEnum.None, 1, col2, 0, "{0}");

                grid.AllowMerging = AllowMergingEnum.Nodes;
            }
        }

        /// <summary>Description: Recalculates the grouping after a data move of the RCT.</summary>
        /// <param name="grid">C1FlexGrid</param>
        /// <param name="columnName">string</param>
        /// <param name="groupingPrefix">string</param>
        public static void SetGroupingAfterDataRefresh(C1FlexGrid grid, string columnName, string groupingPrefix)
        {
            // Node state is keyed by Node.Data (the group value) because Subtotal rebuilds the
            // node rows and their indexes don't survive. Hashtable.Add throws if two node rows
            // carry the same Data value.
            Hashtable hNodesCollapsed = new Hashtable();
            Hashtable hNodesVisible = new Hashtable();

            // Starts at 1 to skip header row 0.
            for (int i = 1; i < grid.Rows.Count; i++)
            {
                Row r = grid.Rows[i];
                if (r.IsNode && r.Node.Data != null)
                {
                    hNodesCollapsed.Add(r.Node.Data, r.Node.Collapsed);

                    if (!r.Visible)
                    {
                        // Only hidden node rows are recorded. Their presence as keys is what
                        // matters, so the stored value is null.
                        hNodesVisible.Add(r.Node.Data, null);
                    }
                }
            }

            int index = grid.Cols[columnName].SafeIndex;

            // Sorting is set to SingleColumn just for this sort, and the caller's setting is
            // restored right after.
            AllowSortingEnum sorting = grid.AllowSorting;
            grid.AllowSorting = AllowSortingEnum.SingleColumn;
            // Sorting ascending puts equal values next to each other, so Subtotal makes one node
            // per value instead of a new node each time the value changes.
            grid.Sort(SortFlags.Ascending, index);
            grid.AllowSorting = sorting;

            // Same tree style as the two-column version but without ButtonBar.
            grid.Tree.Style = TreeStyleFlags.Lines | TreeStyleFlags.Symbols | TreeStyleFlags.Leaf;
            grid.Tree.Column = 1;

            grid.Subtotal(AggregateEnum.Clear);
            // Groups on the single column index and totals nothing. The prefix goes before the
            // value, so prefix "Team: " and value "A" give the caption "Team: A".
            grid.Subtotal(AggregateEnum.None, 0, index, index, 0, groupingPrefix + "{0}");

            grid.AllowMerging = AllowMergingEnum.Nodes;

            // restore the collapsed / visible state
            for (int i = 1; i < grid.Rows.Count; i++)
            {
                Row r = grid.Rows[i];
                if (r.IsNode && r.Node.Data != null)
                {
                    if (hNodesCollapsed.Contains(r.Node.Data))
                    {
                        r.Node.Collapsed = (bool)hNodesCollapsed[r.Node.Data];
                    }

                    if (hNodesVisible.Contains(r.Node.Data))
                    {
                        r.Visible = false;
                    }
                }
            }
        }

        /// <summary>Description: Recalculates the grouping after a data move of the RCT.</summary>
        /// <param name="grid">C1FlexGrid</param>
        /// <param name="columnName">string</param>
        public static void SetGroupingAfterDataRefresh(C1FlexGrid grid, string columnName)
        {
            // Empty prefix, so node captions show just the group value.
            SetGroupingAfterDataRefresh(grid, columnName, "");
        }

        /// <summary>
        /// Writes every visible row, including header row 0 if visible, as one delimited line. Only
        /// columns at index startCol or higher are written. Hidden columns are written too unless
        /// exportOnlyVisible is true. An empty fileName writes nothing, and errors are logged
        /// rather than thrown.
        /// </summary>
        public static void ExportFlexGridWithoutDialog(C1FlexGrid grid, string fileName, bool exportOnlyVisible, int startCol)
        {
            // The delimiter comes from the profile and defaults to ";".
            string szDelimiter = ProfileData.GetValueAsString(ProfileKeys.ImportExportDelimiter, ";");
            string line = "";

            if (fileName != "")
            {
                try
                {
                    FileStream fs;
                    StreamWriter sw;

                    // FileMode.Create replaces any existing file at that path.
                    fs = new FileStream(fileName, FileMode.Create);
                    sw = new StreamWriter(fs, Encoding.Default);

                    foreach (Row row in grid.Rows)
                    {
                        if (row.Visible)
                        {
                            foreach (Column column in grid.Cols)
                            {
                                if (column.Index >= startCol)
                                {
                                    if (column.Visible || exportOnlyVisible == false)
                                    {
                                        string _out = "";
                                        if (grid[row.Index, column.Index] != null)
                                        {
                                            _out = grid[row.Index, column.Index].ToString();
                                        }

                                        // Line breaks inside a cell become spaces so each grid row
                                        // stays one line. "\r\n" is replaced first, so a CRLF
                                        // becomes one space rather than two.
                                        if (_out != null)
                                        {
                                            while (_out.IndexOf("\r\n") > -1)
                                            {
                                                _out = _out.Replace("\r\n", " ");
                                            }
                                            while (_out.IndexOf("\n") > -1)
                                            {
                                                _out = _out.Replace("\n", " ");
                                            }
                                            while (_out.IndexOf(System.Environment.NewLine) > -1)
                                            {
                                                _out = _out.Replace(System.Environment.NewLine, " ");
                                            }
                                        }

                                        // Only a cell whose whole text is exactly "ID" changes;
                                        // "IDs" or "id" are written as they are.
                                        if (_out == "ID")
                                        {
                                            _out = "Id";
                                        }

                                        line = line + _out + szDelimiter;
                                    }
                                }
                            }

                            // TrimEnd removes every trailing copy of the delimiter's first
                            // character, not just the last delimiter. With ";" and cells "a", "",
                            // "" the line "a;;;" becomes "a", so trailing empty cells vanish.
                            line = line.TrimEnd(szDelimiter.ToCharArray()[0]);
                            sw.WriteLine(line);
                            line = "";
                        }
                    }

                    sw.Close();
                }
                catch (Exception error)
                {
                    // The error is logged with vCCException and not rethrown, so the caller can't
                    // tell the export failed.
                    vCCException.LogError(vCCExceptionType.Error, error, vCCExceptionSource.vCC, "Error while exporting the flexgrid", true);
                }
            }
        }

        public static void ExportFlexGrid(C1FlexGrid grid, string filter, bool exportOnlyVisible, int startCol)
        {
            // The filter string uses SaveFileDialog syntax, such as "Text|*.txt". Cancelling
            // disposes the dialog and writes nothing.
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.Reset();
            dlg.Filter = filter;
            dlg.RestoreDirectory = true;

            DialogResult result = dlg.ShowDialog();
            if (result != DialogResult.OK)
            {
                dlg.Dispose();
                return;
            }

            // The name is read before Dispose because the dialog is not used afterwards.
            string fileName = dlg.FileName;
            dlg.Dispose();

            ExportFlexGridWithoutDialog(grid, fileName, exportOnlyVisible, startCol);
        }
    }
}

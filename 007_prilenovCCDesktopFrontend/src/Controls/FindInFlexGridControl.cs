/*
 * Turns a chosen column and an entered value into a SQL WHERE clause string for searching a grid.
 * Callers build the column list with AddFilterColumnText or AddFilterColumnList, then call
 * RefreshFilter to bind it to the column dropdown. Picking a column shows exactly one input
 * editor, chosen by that column's extension object, and FilterText reads whichever editor is
 * visible to decide the comparison. ResetFilterList drops the list so a new set of columns can be
 * built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using prileno.CommonLib.Helper;

namespace prileno.vCCDesktopFrontend.Controls
{
    /// <summary>
    /// Find Panel to FlexGrid
    /// </summary>
    public partial class FindInFlexGridControl : UserControl
    {
        /// <summary>
        /// Stays null until the first column is added; its order must match the column dropdown's
        /// items, because the selection handler indexes it by the dropdown's SelectedIndex.
        /// </summary>
        private System.Collections.Generic.List<ListOfValues> filterList = null;
        public FindInFlexGridControl()
        {
            // Must run first, because the lines below set text on controls it creates.
            this.InitializeComponent();

            
            // set texts
            // Find:
            this.labelFind.Text     = prileno.vCCCommonLib.Configuration.GetResources.Res("Label.LogDialog.Find.Text");
            // like
            this.labelLike.Text     = prileno.vCCCommonLib.Configuration.GetResources.Res("Label.LogDialog.Like.Text");
            this.buttonFind.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("Button.LogDialog.Find.Text");
        }

        private void comboBoxHeaderColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            int id = this.comboBoxHeaderColumns.SelectedIndex;

            // Covers no list, no selection (-1) and an index past the list's end, for example
            // after ResetFilterList but before RefreshFilter; the visible editor then stays as it
            // was.
            if (this.filterList == null || id < 0 || id >= this.filterList.Count)
            {
                return;
            }

            // Wenn gefundene Column eine Extension hat
            if (this.filterList[id].ExtensionObject != null)
            {
                // A List<ListOfValues> extension shows the dropdown bound to that list, any other
                // non-null object shows the date picker, and null shows the text box.
                if (typeof(System.Collections.Generic.List<ListOfValues>).IsInstanceOfType(this.filterList[id].ExtensionObject))
                {
                    this.textBoxFind.Visible    = false;
                    this.comboBoxFind.Visible   = true;
                    this.dateTimeInputFind.Visible = false;
                    this.comboBoxFind.DataSource = this.filterList[id].ExtensionObject;
                }
                else
                {
                    this.textBoxFind.Visible = false;
                    this.comboBoxFind.Visible = false;
                    this.dateTimeInputFind.Visible = true;
                }
            }
            else
            {
                // show textBox input
                this.textBoxFind.Visible = true;
                this.comboBoxFind.Visible = false;
                this.dateTimeInputFind.Visible = false;
            }
        }

        public void        ResetFilterList()
        {
            if (this.filterList != null)
            {
                // Only the field is cleared; the column dropdown keeps its old binding until
                // RefreshFilter runs again.
                this.filterList = null;
            }
        }

        public void AddFilterColumnText(int id, string displayText, string databaseColumn)
        {
            this.AddFilterColumn(id, displayText, databaseColumn, null);
        }

        public void AddFilterColumnDate(int id, string displayText, string databaseColumn)
        {
        }

        public void AddFilterColumnList(int id, string displayText, string databaseColumn, System.Collections.Generic.List<ListOfValues> extension)
        {
            this.AddFilterColumn(id, displayText, databaseColumn, extension);
        }

        private void AddFilterColumn(int id, string displayText, string databaseColumn, Object extension)
        {
            ListOfValues   entry = new ListOfValues(id, displayText, databaseColumn);

            entry.ExtensionObject   = extension;

            // The list is created on the first add, so ResetFilterList followed by new adds starts
            // a fresh list.
            if (this.filterList == null)
            {
                this.filterList     = new List<ListOfValues>();
            }
            this.filterList.Add(entry);
        }

        public void RefreshFilter()
        {
            // Call this after all adds, since a plain List raises no change events and later adds
            // may not show in the dropdown.
            this.comboBoxHeaderColumns.DataSource = this.filterList;
        }

        public string FilterText
        {
            get
            {
                if (this.comboBoxHeaderColumns.SelectedIndex != -1)
                {             
                    // For the text box, "O'Brien" becomes " WHERE <Extension> LIKE '%O''Brien%'",
                    // with quotes doubled; the dropdown yields "= '<Id>'", and the date uses the
                    // current culture's DateTime.ToString().
                    string filterText   = " WHERE ";
                    filterText  += ((CommonLib.Helper.ListOfValues)this.comboBoxHeaderColumns.SelectedItem).Extension;

                    if (this.textBoxFind.Visible)
                    {
                        filterText  += " LIKE '";
                        filterText  = filterText + "%" + this.textBoxFind.Text.Replace("'", "''") + "%'";
                    }
                    else if (this.comboBoxFind.Visible)
                    {
                        filterText  += " = '";
                        filterText  = filterText + ((CommonLib.Helper.ListOfValues)this.comboBoxFind.SelectedItem).Id + "'";
                    }
                    else if (this.dateTimeInputFind.Visible)
                    {
                        filterText  += " = '";
                        filterText  = filterText + this.dateTimeInputFind.Value.ToString() + "'";                        
                    }

                    return filterText;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        private void textBoxFind_TextChanged(object sender, EventArgs e)
        {

        }
    }
}

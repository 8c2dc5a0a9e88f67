/*
 * Manages a table of icon definitions kept in a list of IconParams that is loaded from and saved
 * back to StoreManager.StoreProvider. IconsLoad fills the list and calls ShowIconList, which binds
 * the grid, hides helper columns, sets captions and colors the color cells. Grid events then drive
 * editing: buttons in the color and font cells open the shared color or font dialog, edits to the
 * Text column and row changes refresh the 16 and 24 pixel previews, and Add and Delete change the
 * list and rebuild the grid. Grid row n always matches myList[n - 1], because row 0 is the header.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Helper;
using prileno.vCCAPI.Resources;


namespace prileno.jalraLiaCommonLib.Controls
{
    /// <summary>
    /// user control that offers an icon administration table 
    /// </summary>
    public partial class IconAdministrationControl : UserControl
    {
      /// <summary>
      /// Holds the icons being edited. Every handler finds the current item as myList[RowSel - 1],
      /// so the list order must match the grid rows.
      /// </summary>
      private List<IconParams> myList = new List<IconParams>();

      /// <summary>
      /// constructor
      /// </summary>
        public IconAdministrationControl()
        {
            // The controls must exist before the texts, images and event handlers below are
            // applied to them.
            InitializeComponent();

            this.toolStripButtonAdd.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonAddWithDots);
            this.toolStripButtonDelete.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Delete);

            this.toolStripButtonAdd.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.New);
            this.toolStripButtonDelete.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Remove);

            this.labelPreview.Text = Properties.Resources.IconAdminstration_Label_Preview;
            this.groupBoxIconAdministration.Text = Properties.Resources.IconAdminstration_Groupbox_Common;

            // The handlers look up columns by name ("Text", "BgColor1" and so on). Those columns
            // only exist after ShowIconList has bound the grid to IconParams items.
            this.c1FlexGridIcons.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(c1FlexGridIcons_CellButtonClick);
            this.c1FlexGridIcons.RowColChange += new EventHandler(c1FlexGridIcons_RowColChange);
            this.c1FlexGridIcons.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(c1FlexGridIcons_AfterEdit);
            this.c1FlexGridIcons.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(c1FlexGridIcons_SetupEditor);
        }

        /// <summary>
        /// Only a change to the Text column redraws the preview. Color changes redraw it from the
        /// button handler, and other columns do not affect the image.
        /// </summary>
        private void c1FlexGridIcons_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col == this.c1FlexGridIcons.Cols["Text"].SafeIndex)
            {
                ShowPreview();
            }
        }

        private void c1FlexGridIcons_RowColChange(object sender, EventArgs e)
        {
            // if there is no row selected there is nothing to do
            if (this.c1FlexGridIcons.RowSel < 1)
            {
                this.toolStripButtonDelete.Enabled = false;
                return;
            }

            this.toolStripButtonDelete.Enabled = true;
            ShowPreview();
        }

        /// <summary>
        /// Builds both preview images from the selected item: 16x16 with the 16 font and 24x24 with
        /// the 24 font. pictureBox2 is hidden in the designer, so only the 16 pixel image is
        /// visible.
        /// </summary>
        private void ShowPreview()
        {
            try
            {
                IconParams item = myList[this.c1FlexGridIcons.RowSel - 1];
                // With empty text the method returns early, so the previous preview images stay on
                // screen.
                if (string.IsNullOrEmpty(item.Text)) return; // nothing to do a text needed

                pictureBox1.Image = IconGenerator.CreateImage(item.Text, 16, 16, IconGenerator.ColorFromHex(item.BgColor1), IconGenerator.ColorFromHex(item.BgColor2), item.GetFont16(), IconGenerator.ColorFromHex(item.FontColor));
                pictureBox2.Image = IconGenerator.CreateImage(item.Text, 24, 24, IconGenerator.ColorFromHex(item.BgColor1), IconGenerator.ColorFromHex(item.BgColor2), item.GetFont24(), IconGenerator.ColorFromHex(item.FontColor));
       
            }
            catch (Exception ex)
            {
                prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.ErrorHandled, ex, prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.RemoteDesktop, "Error creating preview of icon", true);
            }
        }

        /// <summary>
        /// Runs when a cell's ellipsis button is pressed. The item is taken from the selected row
        /// rather than e.Row, so both are assumed to be the same row.
        /// </summary>
        private void c1FlexGridIcons_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Row == 0) return;

            IconParams item = myList[this.c1FlexGridIcons.RowSel - 1];

            if (e.Col == this.c1FlexGridIcons.Cols["BgColor1"].SafeIndex)
            {
                try
                {
                    // The dialog opens on the color already stored. A stored value that is not
                    // valid hex throws, and the catch below shows the invalid-color message.
                    this.colorDialog1.Color = IconGenerator.ColorFromHex(item.BgColor1);

                    if (this.colorDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // The new color is written into the bound grid cell as hex text rather
                        // than directly onto the item. SetFlexGridColors then recolors the cells
                        // from the grid values.
                        this.c1FlexGridIcons[e.Row, "BgColor1"] = IconGenerator.ColorToHex(this.colorDialog1.Color);
                        SetFlexGridColors();
                        ShowPreview();
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(this, Properties.Resources.IconAdminstration_Invalid_Color, ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (e.Col == this.c1FlexGridIcons.Cols["BgColor2"].SafeIndex)
            {
                try
                {
                    this.colorDialog1.Color = IconGenerator.ColorFromHex(item.BgColor2);

                    if (this.colorDialog1.ShowDialog() == DialogResult.OK)
                    {
                        this.c1FlexGridIcons[e.Row, "BgColor2"] = IconGenerator.ColorToHex(this.colorDialog1.Color);
                        SetFlexGridColors();
                        ShowPreview();
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(this, Properties.Resources.IconAdminstration_Invalid_Color, ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
             }
            else if (e.Col == this.c1FlexGridIcons.Cols["FontFullName16"].SafeIndex)
            {
                // Fonts are applied directly to the item through SetFont16. No grid cell is
                // written, and there is no try block around these font dialogs.
                this.fontDialog1.Font = item.GetFont16();

                if (this.fontDialog1.ShowDialog() == DialogResult.OK)
                {
                    item.SetFont16(this.fontDialog1.Font);
                    ShowPreview();
                }
            }
            else if (e.Col == this.c1FlexGridIcons.Cols["FontFullName24"].SafeIndex)
            {
                this.fontDialog1.Font = item.GetFont24();

                if (this.fontDialog1.ShowDialog() == DialogResult.OK)
                {
                    item.SetFont24(this.fontDialog1.Font);
                    ShowPreview();
                }
            }
            else if (e.Col == this.c1FlexGridIcons.Cols["FontColor"].SafeIndex)
            {
                try
                {
                    this.colorDialog1.Color = IconGenerator.ColorFromHex(item.FontColor);

                    if (this.colorDialog1.ShowDialog() == DialogResult.OK)
                    {
                        this.c1FlexGridIcons[e.Row, "FontColor"] = IconGenerator.ColorToHex(this.colorDialog1.Color);
                        SetFlexGridColors();
                        ShowPreview();
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(this, Properties.Resources.IconAdminstration_Invalid_Color, ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        /// <summary>
        /// this method show the icon list in the flexgrid
        /// </summary>
        private void ShowIconList()
        {
            this.c1FlexGridIcons.Redraw = false;

            List<IconParams> helpList = new List<IconParams>();

            foreach (IconParams item in myList)
            {
                helpList.Add(item);
            }
            this.c1FlexGridIcons.DataSource = helpList;


            prileno.vCCCommonLib.Helper.FlexGridHelper.SetFlexGridStyle(this.c1FlexGridIcons);

            // Cell buttons are shown for every column that has a ComboList.
            this.c1FlexGridIcons.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;

            // Id column is not visible
            this.c1FlexGridIcons.Cols["Id"].Visible = false;

            // background colors column
            this.c1FlexGridIcons.Cols["BgColor1"].ComboList = "|...";
            this.c1FlexGridIcons.Cols["BgColor2"].ComboList = "|...";

            // font columns
            this.c1FlexGridIcons.Cols["FontFullName16"].ComboList = "...";

            // hide column of icon level 16
            this.c1FlexGridIcons.Cols["FontName16"].Visible = false;
            this.c1FlexGridIcons.Cols["FontSize16"].Visible = false;
            this.c1FlexGridIcons.Cols["FontItalic16"].Visible = false;
            this.c1FlexGridIcons.Cols["FontBold16"].Visible = false;
            this.c1FlexGridIcons.Cols["FontStrikeout16"].Visible = false;
            this.c1FlexGridIcons.Cols["FontUnderline16"].Visible = false;

            this.c1FlexGridIcons.Cols["FontFullName24"].ComboList = "...";

            // hide column of icon level 24
            this.c1FlexGridIcons.Cols["FontFullName24"].Visible = false;
            this.c1FlexGridIcons.Cols["FontName24"].Visible = false;
            this.c1FlexGridIcons.Cols["FontSize24"].Visible = false;
            this.c1FlexGridIcons.Cols["FontItalic24"].Visible = false;
            this.c1FlexGridIcons.Cols["FontBold24"].Visible = false;
            this.c1FlexGridIcons.Cols["FontStrikeout24"].Visible = false;
            this.c1FlexGridIcons.Cols["FontUnderline24"].Visible = false;

            // The font color can also be typed or picked.
            this.c1FlexGridIcons.Cols["FontColor"].ComboList = "|...";

            this.c1FlexGridIcons.Cols["Name"].Caption = prileno.jalraLiaCommonLib.Properties.Resources.IconAdminstration_FlexGrid_Name;
            this.c1FlexGridIcons.Cols["Text"].Caption = prileno.jalraLiaCommonLib.Properties.Resources.IconAdminstration_FlexGrid_Text;
            this.c1FlexGridIcons.Cols["BgColor1"].Caption = prileno.jalraLiaCommonLib.Properties.Resources.IconAdminstration_FlexGrid_BgColor1;
            this.c1FlexGridIcons.Cols["BgColor2"].Caption = prileno.jalraLiaCommonLib.Properties.Resources.IconAdminstration_FlexGrid_BgColor2;
            this.c1FlexGridIcons.Cols["FontFullName16"].Caption = prileno.jalraLiaCommonLib.Properties.Resources.IconAdminstration_FlexGrid_Font16;
            this.c1FlexGridIcons.Cols["FontFullName24"].Caption = prileno.jalraLiaCommonLib.Properties.Resources.IconAdminstration_FlexGrid_Font24;
            this.c1FlexGridIcons.Cols["FontColor"].Caption = prileno.jalraLiaCommonLib.Properties.Resources.IconAdminstration_FlexGrid_FontColor;

            // Runs after binding, because the cell styles are keyed to the bound row and column
            // indexes.
            SetFlexGridColors();

            this.c1FlexGridIcons.Redraw = true;
        }

        private void c1FlexGridIcons_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // use 4 characters to limitate the count of the characters per icon
            int col = this.c1FlexGridIcons.Cols["Text"].SafeIndex;
            if (e.Col == col)
            {
                ((TextBox)this.c1FlexGridIcons.Editor).MaxLength = 4;
            }
            else
            {
                ((TextBox)this.c1FlexGridIcons.Editor).MaxLength = 25;
            }

        }


        /// <summary>
        /// Each data row gets two named styles. For example, row 1 gets "MyStyle1_1" and
        /// "MyStyle2_1". Their back colors come from the two background cells, and both use the
        /// FontColor cell for text, so each color cell previews its background with the font color.
        /// </summary>
        private void SetFlexGridColors()
        {
            int index = 0;

            int colBg1 = this.c1FlexGridIcons.Cols["BgColor1"].SafeIndex;
            int colBg2 = this.c1FlexGridIcons.Cols["BgColor2"].SafeIndex;
            int colFi = this.c1FlexGridIcons.Cols["FontColor"].SafeIndex;

            int colFn = this.c1FlexGridIcons.Cols["FontName16"].SafeIndex;
            int colText = this.c1FlexGridIcons.Cols["Text"].SafeIndex;

            bool firstRow = true;

            foreach (C1.Win.C1FlexGrid.Row row in this.c1FlexGridIcons.Rows)
            {
                // Skips the header row, so index counts data rows starting at 1.
                if (firstRow)
                {
                    firstRow = false;
                    continue;
                }

                index += 1;

                C1.Win.C1FlexGrid.CellStyle myCs = this.c1FlexGridIcons.Styles.Add("MyStyle1_" + index.ToString());
                myCs.BackColor = IconGenerator.ColorFromHex(this.c1FlexGridIcons[row.Index, colBg1].ToString());
                myCs.ForeColor = IconGenerator.ColorFromHex(this.c1FlexGridIcons[row.Index, colFi].ToString());
                this.c1FlexGridIcons.SetCellStyle(row.Index, colBg1, myCs);

                C1.Win.C1FlexGrid.CellStyle myCs2 = this.c1FlexGridIcons.Styles.Add("MyStyle2_" + index.ToString());
                myCs2.BackColor = IconGenerator.ColorFromHex(this.c1FlexGridIcons[row.Index, colBg2].ToString());
                myCs2.ForeColor = IconGenerator.ColorFromHex(this.c1FlexGridIcons[row.Index, colFi].ToString());
                this.c1FlexGridIcons.SetCellStyle(row.Index, colBg2, myCs2);
            }
        }


        /// <summary>
        /// method to receive all icons laded from the datastore
        /// </summary>
        /// <returns>Success</returns>
        public bool IconsLoad()
        {
            // Replaces the whole list with the store's icons, discarding unsaved grid edits, and
            // then rebuilds the grid. The method returns true in every case that does not throw.
            StoreManager.StoreProvider.OpenConnection();
            myList = StoreManager.StoreProvider.GetIcons();
            StoreManager.StoreProvider.CloseConnection();

            ShowIconList();

            return true;
        }

        /// <summary>
        /// method to save the icons to the datastore
        /// </summary>
        /// <returns>Success</returns>
        public bool IconsSave()
        {
            foreach (IconParams item in myList)
            {
                // An empty or null name is replaced with "Icon" before storing, so no saved item
                // has a blank name.
                if (string.IsNullOrEmpty(item.Name)) item.Name = "Icon";
            }

            StoreManager.StoreProvider.OpenConnection();
            StoreManager.StoreProvider.SetIcons(myList);
            StoreManager.StoreProvider.CloseConnection();

            return true;
        }

        /// <summary>
        /// method to predict if there where some iconchanges
        /// </summary>
        /// <returns>has changes</returns>
        public bool IconsHasChanges()
        {
            // Reports no changes in every case, whatever was edited.
            return false;
        }

        private void toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            // A new icon gets a fresh Guid and the default name "Icon". It is appended, so after
            // the rebuild it appears as the last grid row.
            IconParams icon = new IconParams();

            icon.Id = Guid.NewGuid();
            icon.Name = "Icon";

            myList.Add(icon);

            ShowIconList();
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            // Only rows 1 through Count map to list entries. For example, RowSel 3 removes
            // myList[2].
            if (c1FlexGridIcons.RowSel < 1 || c1FlexGridIcons.RowSel > myList.Count) return;

            myList.RemoveAt(c1FlexGridIcons.RowSel -1);

            ShowIconList();
        }
    }
}
